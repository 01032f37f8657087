// Stand-in for HUD Text (NGUI add-on): keeps the lines added to it and places UI objects over world positions seen by a camera.
using System.Collections.Generic;
using UnityEngine;

public class HUDText : MonoBehaviour
{
	public class Entry
	{
		public string text;
		public Color color;
		public float stay;
		public Vector3 posWorld;
	}

	const int MaxLines = 32;

	public readonly List<Entry> lines = new List<Entry>();

	public void SetActive(bool bActive)
	{
		gameObject.SetActive(bActive);
	}

	public void AddText(string text, Color color, float stayDuration)
	{
		Entry entry = new Entry();
		entry.text = text;
		entry.color = color;
		entry.stay = stayDuration;
		entry.posWorld = transform.position;
		lines.Add(entry);
		if (lines.Count > MaxLines)
		{
			lines.RemoveAt(0);
		}
	}

	public void AddText(string text, Color color, float stayDuration, bool useBackgroundEffect, Camera gameCamera, Camera uiCamera, ref Vector3 posWorld)
	{
		AddText(text, color, stayDuration);
		lines[lines.Count - 1].posWorld = posWorld;
		UpdateVisiblity(gameCamera, uiCamera);
	}

	// Places this object over the world position of the newest line.
	public void UpdateVisiblity(Camera gameCamera, Camera uiCamera)
	{
		if (lines.Count == 0)
		{
			return;
		}
		Vector3 posUI;
		if (CheckVisibility(gameCamera, lines[lines.Count - 1].posWorld, out posUI))
		{
			AdjustPosUI(uiCamera, transform, ref posUI);
		}
	}

	// posUI is the viewport point (0..1 on screen, z in front of the camera).
	public static bool CheckVisibility(Camera gameCamera, Vector3 posWorld, out Vector3 posUI)
	{
		if (gameCamera == null)
		{
			posUI = posWorld;
			return false;
		}
		posUI = gameCamera.WorldToViewportPoint(posWorld);
		return CheckVisibility(gameCamera, ref posUI);
	}

	public static bool CheckVisibility(Camera gameCamera, ref Vector3 posUI)
	{
		return posUI.z > 0f && posUI.x >= 0f && posUI.x <= 1f && posUI.y >= 0f && posUI.y <= 1f;
	}

	// Turns a viewport point into tr's local position under its parent as seen by the UI camera, and moves tr there.
	public static void AdjustPosUI(Camera uiCamera, Transform tr, ref Vector3 posUI)
	{
		if (uiCamera != null)
		{
			posUI = uiCamera.ViewportToWorldPoint(posUI);
		}
		if (tr == null)
		{
			return;
		}
		if (tr.parent != null)
		{
			posUI = tr.parent.InverseTransformPoint(posUI);
		}
		posUI.z = 0f;
		tr.localPosition = posUI;
	}
}
