// Stand-in for the Unity engine (UnityEngine): Transform, the position and place in the tree of a GameObject.
// World position is parent position + local position scaled by the parent's scale; rotations are kept, not composed.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component, IEnumerable
	{
		internal Transform m_Parent;
		internal List<Transform> m_Children = new List<Transform>();

		Vector3 m_LocalPosition = new Vector3(0f, 0f, 0f);
		Vector3 m_LocalScale = new Vector3(1f, 1f, 1f);
		Quaternion m_LocalRotation = Quaternion.identity;

		internal Transform()
		{
		}

		public Vector3 localPosition
		{
			get { return m_LocalPosition; }
			set { m_LocalPosition = value; }
		}

		public Vector3 localScale
		{
			get { return m_LocalScale; }
			set { m_LocalScale = value; }
		}

		public Quaternion localRotation
		{
			get { return m_LocalRotation; }
			set { m_LocalRotation = value; }
		}

		public Vector3 localEulerAngles
		{
			get { return m_LocalRotation.eulerAngles; }
			set { localRotation = Quaternion.Euler(value); }
		}

		public Quaternion rotation
		{
			get { return m_LocalRotation; }
			set { localRotation = value; }
		}

		public Vector3 eulerAngles
		{
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler(value); }
		}

		public Vector3 lossyScale
		{
			get
			{
				if ((object)m_Parent == null)
				{
					return m_LocalScale;
				}
				return Mul(m_Parent.lossyScale, m_LocalScale);
			}
		}

		public Vector3 position
		{
			get
			{
				if ((object)m_Parent == null)
				{
					return m_LocalPosition;
				}
				return m_Parent.TransformPoint(m_LocalPosition);
			}
			set
			{
				localPosition = (object)m_Parent == null ? value : m_Parent.InverseTransformPoint(value);
			}
		}

		public Vector3 TransformPoint(Vector3 p)
		{
			Vector3 s = Mul(lossyScale, p);
			Vector3 o = position;
			return new Vector3(o.x + s.x, o.y + s.y, o.z + s.z);
		}

		public Vector3 InverseTransformPoint(Vector3 p)
		{
			Vector3 o = position;
			Vector3 s = lossyScale;
			return new Vector3(Div(p.x - o.x, s.x), Div(p.y - o.y, s.y), Div(p.z - o.z, s.z));
		}

		static Vector3 Mul(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x * b.x, a.y * b.y, a.z * b.z);
		}

		static float Div(float a, float b)
		{
			return b == 0f ? 0f : a / b;
		}

		public Transform parent
		{
			get { return m_Parent; }
			set { SetParent(value, true); }
		}

		public Transform root
		{
			get
			{
				Transform t = this;
				while ((object)t.m_Parent != null)
				{
					t = t.m_Parent;
				}
				return t;
			}
		}

		public void SetParent(Transform parent)
		{
			SetParent(parent, true);
		}

		public void SetParent(Transform parent, bool worldPositionStays)
		{
			if ((object)parent == (object)m_Parent)
			{
				return;
			}
			for (Transform p = parent; (object)p != null; p = p.m_Parent)
			{
				if ((object)p == this)
				{
					return;
				}
			}
			Vector3 world = position;
			Vector3 worldScale = lossyScale;
			bool wasActive = m_GameObject.activeInHierarchy;
			if ((object)m_Parent != null)
			{
				Engine.RemoveRef(m_Parent.m_Children, this);
			}
			m_Parent = parent;
			if ((object)parent != null)
			{
				parent.m_Children.Add(this);
			}
			if (worldPositionStays)
			{
				Vector3 ps = (object)parent == null ? new Vector3(1f, 1f, 1f) : parent.lossyScale;
				m_LocalScale = new Vector3(Div(worldScale.x, ps.x), Div(worldScale.y, ps.y), Div(worldScale.z, ps.z));
				position = world;
			}
			if (wasActive != m_GameObject.activeInHierarchy)
			{
				Engine.ActiveChanged(m_GameObject);
			}
		}

		public int childCount
		{
			get { return m_Children.Count; }
		}

		/// <summary>
		/// An index outside 0 to childCount - 1 throws the list's ArgumentOutOfRangeException,
		/// where Unity throws a UnityException.
		/// </summary>
		public Transform GetChild(int index)
		{
			return m_Children[index];
		}

		public int GetSiblingIndex()
		{
			// A transform with no parent always reports 0 here, whereas Unity gives its index
			// among the scene's root objects.
			return (object)m_Parent == null ? 0 : m_Parent.m_Children.IndexOf(this);
		}

		// Find a child by name or by a path of names ("a/b/c"), looking at direct children at each step.
		// On a placeholder object a missing child is made as a blank placeholder too.
		public Transform Find(string name)
		{
			if (name == null)
			{
				return null;
			}
			Transform t = this;
			foreach (string part in name.Split('/'))
			{
				if (part.Length == 0)
				{
					continue;
				}
				Transform next = null;
				if (part == "..")
				{
					next = t.m_Parent;
				}
				else
				{
					foreach (Transform child in t.m_Children)
					{
						if (child.m_GameObject.name == part && !child.m_Destroyed)
						{
							next = child;
							break;
						}
					}
				}
				if ((object)next == null && t.m_GameObject.m_Placeholder)
				{
					next = Resources.MakePlaceholderChild(t.m_GameObject, part).transform;
				}
				if ((object)next == null)
				{
					return null;
				}
				t = next;
			}
			return t;
		}

		public Transform FindChild(string name)
		{
			return Find(name);
		}

		public IEnumerator GetEnumerator()
		{
			return m_Children.ToArray().GetEnumerator();
		}
	}
}
