// Part of the Unity stand-in: Transform and RectTransform, a plain hierarchy with composed positions.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component
	{
		internal Transform m_Parent;
		internal readonly List<Transform> m_Children = new List<Transform>();
		Vector3 m_LocalPosition;
		Quaternion m_LocalRotation = Quaternion.identity;
		Vector3 m_LocalScale = Vector3.one;

		internal Transform() { }

		public Vector3 localPosition { get { return m_LocalPosition; } set { m_LocalPosition = value; } }
		public Quaternion localRotation { get { return m_LocalRotation; } set { m_LocalRotation = value; } }
		public Vector3 localScale { get { return m_LocalScale; } set { m_LocalScale = value; } }

		public Vector3 position
		{
			get { return m_Parent == null ? m_LocalPosition : m_Parent.TransformPoint(m_LocalPosition); }
			set { m_LocalPosition = m_Parent == null ? value : m_Parent.InverseTransformPoint(value); }
		}
		public Quaternion rotation
		{
			get { return m_Parent == null ? m_LocalRotation : m_Parent.rotation * m_LocalRotation; }
			set { m_LocalRotation = m_Parent == null ? value : Quaternion.Inverse(m_Parent.rotation) * value; }
		}
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		internal Vector3 lossyScale { get { return m_Parent == null ? m_LocalScale : Vector3.Scale(m_Parent.lossyScale, m_LocalScale); } }

		internal Vector3 TransformPoint(Vector3 p)
		{
			Vector3 v = m_LocalPosition + m_LocalRotation * Vector3.Scale(m_LocalScale, p);
			return m_Parent == null ? v : m_Parent.TransformPoint(v);
		}
		public Vector3 InverseTransformPoint(Vector3 p)
		{
			Vector3 v = m_Parent == null ? p : m_Parent.InverseTransformPoint(p);
			v = Quaternion.Inverse(m_LocalRotation) * (v - m_LocalPosition);
			return new Vector3(Div(v.x, m_LocalScale.x), Div(v.y, m_LocalScale.y), Div(v.z, m_LocalScale.z));
		}
		static float Div(float a, float b) { return b == 0f ? 0f : a / b; }

		public void Rotate(Vector3 eulers) { Rotate(eulers, Space.Self); }
		public void Rotate(Vector3 eulers, Space relativeTo)
		{
			Quaternion q = Quaternion.Euler(eulers);
			if (relativeTo == Space.Self) m_LocalRotation = m_LocalRotation * q;
			else rotation = q * rotation;
		}

		public Transform parent { get { return m_Parent; } set { SetParent(value, true); } }
		public Transform root { get { Transform t = this; while (t.m_Parent != null) t = t.m_Parent; return t; } }
		public int childCount { get { return m_Children.Count; } }
		public Transform GetChild(int index)
		{
			// The prefab would hold it: a placeholder makes blank children up to the index asked for.
			while (gameObject != null && gameObject.m_Placeholder && index >= m_Children.Count && index >= 0) Placeholders.Child(this, m_Children.Count.ToString());
			// An index out of range throws the list's own ArgumentOutOfRangeException, while Unity
			// throws its own exception reporting that the child is out of bounds.
			return m_Children[index];
		}

		public void SetParent(Transform p) { SetParent(p, true); }
		public void SetParent(Transform p, bool worldPositionStays)
		{
			if (p == m_Parent) return;
			Vector3 pos = position; Quaternion rot = rotation; Vector3 scale = lossyScale;
			bool was = gameObject.activeInHierarchy;
			if (m_Parent != null) m_Parent.m_Children.Remove(this);
			else Engine.s_Roots.Remove(gameObject);
			m_Parent = p;
			if (p != null) p.m_Children.Add(this);
			else if (!gameObject.m_IsAsset) Engine.s_Roots.Add(gameObject);
			if (worldPositionStays)
			{
				position = pos; rotation = rot;
				Vector3 ps = p == null ? Vector3.one : p.lossyScale;
				m_LocalScale = new Vector3(Div(scale.x, ps.x), Div(scale.y, ps.y), Div(scale.z, ps.z));
			}
			if (gameObject.activeInHierarchy != was) Life.ActivityChanged(gameObject, !was);
		}

		public int GetSiblingIndex() { return m_Parent == null ? Engine.s_Roots.IndexOf(gameObject) : m_Parent.m_Children.IndexOf(this); }
		public void SetSiblingIndex(int index)
		{
			// A root transform keeps its place here, whereas Unity reorders root objects within
			// the scene.
			if (m_Parent == null) return;
			List<Transform> list = m_Parent.m_Children;
			list.Remove(this);
			list.Insert(Math.Max(0, Math.Min(index, list.Count)), this);
		}
		public void SetAsLastSibling() { SetSiblingIndex(int.MaxValue); }
		public bool IsChildOf(Transform p) { for (Transform t = this; t != null; t = t.m_Parent) if (t == p) return true; return false; }

		public Transform Find(string path)
		{
			Transform t = this;
			foreach (string part in path.Split('/'))
			{
				if (part.Length == 0) continue;
				Transform next = null;
				foreach (Transform c in t.m_Children) if (c.name == part && !c.m_Destroyed) { next = c; break; }
				if (next == null && t.gameObject.m_Placeholder)
				{
					foreach (Transform c in t.m_Children) if (c.gameObject.m_Unnamed && !c.m_Destroyed) { next = c; break; }
					if (next != null) { next.name = part; next.gameObject.m_Unnamed = false; }
					else next = Placeholders.Child(t, part);
				}
				if (next == null) return null;
				t = next;
			}
			return t;
		}

		internal IEnumerable<Transform> SelfAndDescendants()
		{
			yield return this;
			foreach (Transform c in m_Children.ToArray())
				foreach (Transform d in c.SelfAndDescendants()) yield return d;
		}
	}

	// Every GameObject's transform is a RectTransform: anchoredPosition is localPosition.xy (centred anchors).
	public sealed class RectTransform : Transform
	{
		internal RectTransform() { }
		public Vector2 sizeDelta { get; set; } = new Vector2(100f, 100f);
		public Vector2 anchorMin { get; set; } = new Vector2(0.5f, 0.5f);
		public Vector2 anchorMax { get; set; } = new Vector2(0.5f, 0.5f);
		public Vector2 pivot { get; set; } = new Vector2(0.5f, 0.5f);
		public Vector2 anchoredPosition
		{
			get { return new Vector2(localPosition.x, localPosition.y); }
			set { localPosition = new Vector3(value.x, value.y, localPosition.z); }
		}
		public Vector3 anchoredPosition3D { get { return localPosition; } set { localPosition = value; } }
		public Rect rect { get { return new Rect(-pivot.x * sizeDelta.x, -pivot.y * sizeDelta.y, sizeDelta.x, sizeDelta.y); } }
	}

	public enum Space { World, Self }
}
