// Part of the Unity stand-in: GameObject with its components, activity and the placeholder rule.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal readonly List<Component> m_Components = new List<Component>();
		internal RectTransform m_Transform;
		internal bool m_ActiveSelf = true;
		internal bool m_IsAsset;        // a loaded prefab: not in the scene, no life cycle
		internal bool m_Placeholder;    // made for a missing prefab: GetComponent adds, Find makes children
		internal bool m_Unnamed;        // a placeholder child made to hold what GetComponentInChildren asked for, not yet named by Find
		internal bool m_DontDestroy;

		public GameObject(string name) : this(name, false) { }
		internal GameObject(string name, bool asset)
		{
			this.name = name;
			m_IsAsset = asset;
			m_Transform = new RectTransform();
			m_Transform.m_GameObject = this;
			m_Components.Add(m_Transform);
			if (!asset) Engine.s_Roots.Add(this);
		}

		public Transform transform { get { return m_Transform; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return m_ActiveSelf; } }
		public bool activeInHierarchy { get { return !m_IsAsset && ActiveInTree; } }
		internal bool ActiveInTree { get { return m_ActiveSelf && (m_Transform.m_Parent == null || m_Transform.m_Parent.gameObject.ActiveInTree); } }

		public void SetActive(bool value)
		{
			if (m_ActiveSelf == value) return;
			bool was = activeInHierarchy;
			m_ActiveSelf = value;
			if (activeInHierarchy != was) Life.ActivityChanged(this, !was);
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type type)
		{
			if (typeof(Transform).IsAssignableFrom(type)) return m_Transform;
			foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
				foreach (Type need in new[] { r.m_Type0, r.m_Type1 })
					if (need != null && GetComponentNoAdd(need) == null) AddComponent(need);
			var c = (Component)Activator.CreateInstance(type, true);
			c.m_GameObject = this;
			m_Components.Add(c);
			if (Placeholders.IsProjectScript(type)) Placeholders.FillFields(c);
			if (c is MonoBehaviour mb)
			{
				if (!m_IsAsset) Life.Register(mb);
				if (activeInHierarchy) Life.Wake(mb);
			}
			return c;
		}

		internal Component GetComponentNoAdd(Type type)
		{
			foreach (Component c in m_Components)
				if (type.IsInstanceOfType(c) && !c.m_Destroyed) return c;
			return null;
		}
		internal Component GetOrAdd(Type type)
		{
			Component c = GetComponentNoAdd(type);
			if (c == null && m_Placeholder && Placeholders.CanAdd(type)) c = AddComponent(type);
			return c;
		}

		public T GetComponent<T>() { return (T)(object)GetOrAdd(typeof(T)); }
		public T[] GetComponents<T>() { return m_Components.Where(c => c is T && !c.m_Destroyed).Cast<T>().ToArray(); }

		public T GetComponentInChildren<T>() { return (T)(object)GetComponentInChildren(typeof(T), false); }
		internal Component GetComponentInChildren(Type type, bool includeInactive)
		{
			Component found = InChildren(type, includeInactive || m_Placeholder).FirstOrDefault();
			// The prefab would hold it on a child: a new one, which the next Find of a missing child names.
			if (found == null && m_Placeholder && Placeholders.CanAdd(type))
			{
				Transform child = Placeholders.Child(m_Transform, type.Name);
				child.gameObject.m_Unnamed = true;
				found = child.gameObject.AddComponent(type);
			}
			return found;
		}
		public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }
		public T[] GetComponentsInChildren<T>(bool includeInactive)
		{
			// The prefab would hold several: a placeholder makes up Engine.PlaceholderCount, each on a child as GetComponentInChildren does.
			if (m_Placeholder && Placeholders.CanAdd(typeof(T)))
				for (int n = InChildren(typeof(T), true).Count(); n < Engine.PlaceholderCount; n++)
				{
					Transform child = Placeholders.Child(m_Transform, typeof(T).Name);
					child.gameObject.m_Unnamed = true;
					child.gameObject.AddComponent(typeof(T));
				}
			return InChildren(typeof(T), includeInactive).Cast<T>().ToArray();
		}
		IEnumerable<Component> InChildren(Type type, bool includeInactive)
		{
			foreach (Transform t in m_Transform.SelfAndDescendants())
			{
				if (!includeInactive && !t.gameObject.ActiveInTree) continue;
				foreach (Component c in t.gameObject.m_Components.ToArray())
					if (type.IsInstanceOfType(c) && !c.m_Destroyed) yield return c;
			}
		}

		public T GetComponentInParent<T>() { return InParent(typeof(T), false).Cast<T>().FirstOrDefault(); }
		internal IEnumerable<Component> InParent(Type type, bool includeInactive)
		{
			for (Transform t = m_Transform; t != null; t = t.m_Parent)
			{
				if (!includeInactive && !t.gameObject.ActiveInTree) continue;
				foreach (Component c in t.gameObject.m_Components.ToArray())
					if (type.IsInstanceOfType(c) && !c.m_Destroyed) yield return c;
			}
		}

		internal void SendMessage(string methodName)
		{
			bool received = false;
			foreach (MonoBehaviour mb in m_Components.OfType<MonoBehaviour>().ToArray())
				received |= Life.CallByName(mb, methodName);
			if (!received) Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		public static GameObject Find(string name)
		{
			if (string.IsNullOrEmpty(name)) return null;
			string path = name.TrimStart('/');
			int slash = path.IndexOf('/');
			if (slash >= 0 || name.StartsWith("/"))
			{
				string first = slash >= 0 ? path.Substring(0, slash) : path;
				foreach (GameObject root in Engine.s_Roots.ToArray())
				{
					if (root.name != first || !root.activeInHierarchy || root.m_Destroyed) continue;
					Transform t = slash >= 0 ? root.transform.Find(path.Substring(slash + 1)) : root.transform;
					if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
				}
				return null;
			}
			foreach (GameObject root in Engine.s_Roots.ToArray())
				foreach (Transform t in root.transform.SelfAndDescendants())
					if (t.name == name && t.gameObject.activeInHierarchy && !t.m_Destroyed) return t.gameObject;
			return null;
		}
	}

	public class Component : Object
	{
		internal GameObject m_GameObject;
		public GameObject gameObject { get { return m_GameObject; } }
		public Transform transform { get { return m_GameObject?.m_Transform; } }
		public override string name { get { return m_GameObject != null ? m_GameObject.name : base.name; } set { if (m_GameObject != null) m_GameObject.name = value; else base.name = value; } }

		public T GetComponent<T>() { return m_GameObject.GetComponent<T>(); }
		public T GetComponentInChildren<T>() { return m_GameObject.GetComponentInChildren<T>(); }
		public T[] GetComponentsInChildren<T>() { return m_GameObject.GetComponentsInChildren<T>(); }
		public T[] GetComponentsInChildren<T>(bool includeInactive) { return m_GameObject.GetComponentsInChildren<T>(includeInactive); }
		public T GetComponentInParent<T>() { return m_GameObject.GetComponentInParent<T>(); }
		public T[] GetComponentsInParent<T>() { return m_GameObject.InParent(typeof(T), false).Cast<T>().ToArray(); }
		public void SendMessage(string methodName) { m_GameObject.SendMessage(methodName); }
	}

	public class Behaviour : Component
	{
		bool m_Enabled = true;
		public bool enabled
		{
			get { return m_Enabled; }
			set
			{
				if (m_Enabled == value) return;
				m_Enabled = value;
				if (this is MonoBehaviour mb) Life.EnabledChanged(mb);
			}
		}
		public bool isActiveAndEnabled { get { return m_Enabled && m_GameObject != null && m_GameObject.activeInHierarchy; } }
	}
}
