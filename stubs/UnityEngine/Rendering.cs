// Stand-in for the Unity engine (UnityEngine): cameras, renderers, materials, shaders, textures and meshes keep what is set on them and draw nothing.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		static readonly List<Camera> s_cameras = new List<Camera>();

		public Camera()
		{
			s_cameras.Add(this);
		}

		// The first live, enabled camera tagged "MainCamera".
		public static Camera main
		{
			get
			{
				s_cameras.RemoveAll(c => c == null);
				foreach (Camera c in s_cameras)
				{
					if (c.enabled && (object)c.gameObject != null && c.gameObject.activeInHierarchy && c.CompareTag("MainCamera"))
					{
						return c;
					}
				}
				return null;
			}
		}

		float m_Aspect = -1f;

		public float orthographicSize = 5f;
		public float nearClipPlane = 0.3f;
		public float farClipPlane = 1000f;
		public Color backgroundColor = new Color(0.19f, 0.3f, 0.47f, 0f);
		public RenderTexture targetTexture;

		public int pixelWidth { get { return targetTexture != null ? targetTexture.width : Screen.width; } }
		public int pixelHeight { get { return targetTexture != null ? targetTexture.height : Screen.height; } }

		public float aspect
		{
			get { return m_Aspect > 0f ? m_Aspect : pixelHeight > 0 ? (float)pixelWidth / pixelHeight : 1f; }
			set { m_Aspect = value; }
		}

		// A plain orthographic projection around the camera's position: the view is
		// 2 * orthographicSize high and aspect times that wide.
		public Vector3 WorldToViewportPoint(Vector3 position)
		{
			// Only the camera's position is used, and its rotation is ignored. Unity projects
			// through the full transform.
			Vector3 c = transform.position;
			float h = orthographicSize * 2f;
			return new Vector3((position.x - c.x) / (h * aspect) + 0.5f, (position.y - c.y) / h + 0.5f, position.z - c.z);
		}

		public Vector3 ViewportToWorldPoint(Vector3 position)
		{
			Vector3 c = transform.position;
			float h = orthographicSize * 2f;
			return new Vector3((position.x - 0.5f) * h * aspect + c.x, (position.y - 0.5f) * h + c.y, position.z + c.z);
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 v = WorldToViewportPoint(position);
			return new Vector3(v.x * pixelWidth, v.y * pixelHeight, v.z);
		}

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			return ViewportToWorldPoint(new Vector3(position.x / pixelWidth, position.y / pixelHeight, position.z));
		}

		public void Render()
		{
		}
	}

	public class Renderer : Component
	{
		Material[] m_Materials = new Material[0];

		public int sortingOrder;

		// Like the engine, a renderer always has a material to hand out.
		public Material material
		{
			get
			{
				if (m_Materials.Length == 0)
				{
					m_Materials = new Material[] { new Material() };
				}
				return m_Materials[0];
			}
			set { m_Materials = value == null ? new Material[0] : new Material[] { value }; }
		}

		public Material sharedMaterial
		{
			// material and sharedMaterial are one object here. In Unity, reading material makes a
			// copy for this renderer and leaves the shared one unchanged.
			get { return material; }
			set { material = value; }
		}

		public Material[] materials
		{
			get
			{
				if (m_Materials.Length == 0)
				{
					return new Material[] { material };
				}
				return (Material[])m_Materials.Clone();
			}
			set { m_Materials = value == null ? new Material[0] : (Material[])value.Clone(); }
		}
	}

	public class MeshRenderer : Renderer
	{
	}

	public class SkinnedMeshRenderer : Renderer
	{
	}

	public class LineRenderer : Renderer
	{
		Vector3[] m_Positions = new Vector3[2];

		public void SetPosition(int index, Vector3 position)
		{
			m_Positions[index] = position;
		}
	}

	public class TrailRenderer : Renderer
	{
		public float startWidth = 1f;
		public float endWidth = 1f;
	}

	public class Shader : Object
	{
		static readonly Dictionary<string, Shader> s_shaders = new Dictionary<string, Shader>();

		// No shader files exist here: every name finds a blank shader of that name.
		public static Shader Find(string name)
		{
			Shader s;
			// Unity returns null for a name with no shader. This never returns null.
			if (!s_shaders.TryGetValue(name ?? "", out s))
			{
				s = new Shader();
				s.name = name;
				s_shaders[name ?? ""] = s;
			}
			return s;
		}
	}

	public class Material : Object
	{
		readonly Dictionary<string, object> m_Properties = new Dictionary<string, object>();

		public Shader shader;
		public int renderQueue = 2000;

		public Material()
		{
			name = "Default-Material";
		}

		public Material(Shader shader)
		{
			this.shader = shader;
			name = shader != null ? shader.name : "";
		}

		public Material(Material source)
		{
			shader = source.shader;
			renderQueue = source.renderQueue;
			name = source.name;
			foreach (KeyValuePair<string, object> p in source.m_Properties)
			{
				m_Properties[p.Key] = p.Value;
			}
		}

		public Texture mainTexture
		{
			get { return Get<Texture>("_MainTex", null); }
			set { m_Properties["_MainTex"] = value; }
		}

		public Vector2 mainTextureScale
		{
			get { return Get<Vector2>("_MainTex_ST", Vector2.one); }
			set { m_Properties["_MainTex_ST"] = value; }
		}

		// The stand-in shaders have every property, so what the code sets is kept and can be read back.
		public bool HasProperty(string propertyName)
		{
			// Unity answers false for a property the shader lacks.
			return true;
		}

		public void SetFloat(string propertyName, float value) { m_Properties[propertyName] = value; }
		public float GetFloat(string propertyName) { return Get<float>(propertyName, 0f); }
		public void SetColor(string propertyName, Color value) { m_Properties[propertyName] = value; }
		public void SetTexture(string propertyName, Texture value) { m_Properties[propertyName] = value; }
		public void SetTextureOffset(string propertyName, Vector2 value) { m_Properties[propertyName + "_Offset"] = value; }

		T Get<T>(string key, T fallback)
		{
			object v;
			return m_Properties.TryGetValue(key, out v) && v is T ? (T)v : fallback;
		}
	}

	public class Texture : Object
	{
		public int width;
		public int height;
	}

	public class Texture2D : Texture
	{
	}

	public class RenderTexture : Texture
	{
		public int depth;
		public RenderTextureFormat format;

		public RenderTexture(int width, int height, int depth, RenderTextureFormat format)
		{
			this.width = width;
			this.height = height;
			this.depth = depth;
			this.format = format;
		}

		public bool Create()
		{
			return true;
		}

		public void Release()
		{
		}
	}

	public class Mesh : Object
	{
		/// <summary>
		/// These arrays are shared directly, so editing an element in place changes the mesh.
		/// Unity's getters hand out a copy.
		/// </summary>
		public Vector3[] vertices = new Vector3[0];
		public Vector2[] uv = new Vector2[0];
		public Color[] colors = new Color[0];
		public int[] triangles = new int[0];

		public void RecalculateNormals()
		{
		}

		public void RecalculateBounds()
		{
		}
	}

	public class MeshFilter : Component
	{
		public Mesh mesh;

		public Mesh sharedMesh
		{
			get { return mesh; }
			set { mesh = value; }
		}
	}

	public class Font : Object
	{
	}

	public static class QualitySettings
	{
		public static int vSyncCount = 1;
	}
}
