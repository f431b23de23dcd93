// Part of the Unity stand-in: the base object with its "destroyed equals null", Destroy and Instantiate.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		static int s_NextId;
		int m_Id = ++s_NextId;
		internal bool m_Destroyed;
		internal bool m_DestroyPending;
		string m_Name;

		public virtual string name { get { return m_Name ?? ""; } set { m_Name = value; } }

		public int GetInstanceID() { return m_Id; }
		public override int GetHashCode() { return m_Id; }
		public override bool Equals(object other) { return other is Object o ? this == o : other == null && !Alive(this); }
		public override string ToString() { return name + " (" + GetType().FullName + ")"; }

		internal Object Copy() { var o = (Object)MemberwiseClone(); o.m_Id = ++s_NextId; return o; }
		static bool Alive(Object o) { return (object)o != null && !o.m_Destroyed; }

		public static bool operator ==(Object a, Object b)
		{
			if ((object)a == null || (object)b == null) return !Alive(a) && !Alive(b);
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return Alive(o); }

		public static void Destroy(Object obj) { Destroy(obj, 0f); }
		public static void DestroyObject(Object obj) { Destroy(obj, 0f); }
		public static void Destroy(Object obj, float t)
		{
			if (!Alive(obj)) return;
			Engine.DestroyLater(obj, t);
		}
		public static void DestroyImmediate(Object obj) { if (Alive(obj)) Engine.DestroyNow(obj); }

		public static void DontDestroyOnLoad(Object target)
		{
			// A child object here marks its whole root hierarchy, while Unity accepts only root
			// objects or their components and warns for any other.
			GameObject go = target as GameObject ?? (target as Component)?.gameObject;
			if (go != null) go.transform.root.gameObject.m_DontDestroy = true;
		}

		public static Object Instantiate(Object original) { return Cloner.Clone(original, null, false); }
		public static Object Instantiate(Object original, Transform parent) { return Cloner.Clone(original, parent, false); }
		public static Object Instantiate(Object original, Transform parent, bool instantiateInWorldSpace) { return Cloner.Clone(original, parent, instantiateInWorldSpace); }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Instantiate(original, position, rotation, null); }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation, Transform parent)
		{
			Object copy = Cloner.Clone(original, parent, false);
			Transform t = (copy as GameObject)?.transform ?? (copy as Component)?.transform;
			if (t != null) { t.position = position; t.rotation = rotation; }
			return copy;
		}
		public static T Instantiate<T>(T original) where T : Object { return (T)Instantiate((Object)original); }
		public static T Instantiate<T>(T original, Transform parent) where T : Object { return (T)Instantiate((Object)original, parent); }
		public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object { return (T)Instantiate((Object)original, parent, worldPositionStays); }
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object { return (T)Instantiate((Object)original, position, rotation); }
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object { return (T)Instantiate((Object)original, position, rotation, parent); }

		public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }
		public static Object FindObjectOfType(Type type) { return FindObjectsOfType(type).FirstOrDefault(); }
		public static T[] FindObjectsOfType<T>() where T : Object { return FindObjectsOfType(typeof(T)).Cast<T>().ToArray(); }
		static Object[] FindObjectsOfType(Type type)
		{
			var found = new List<Object>();
			foreach (GameObject root in Engine.Roots.ToArray())
				foreach (Transform t in root.transform.SelfAndDescendants())
				{
					if (!t.gameObject.activeInHierarchy) continue;
					if (type.IsInstanceOfType(t.gameObject)) found.Add(t.gameObject);
					foreach (Component c in t.gameObject.m_Components)
						if (type.IsInstanceOfType(c)) found.Add(c);
				}
			return found.ToArray();
		}
	}
}
