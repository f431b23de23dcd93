// Part of the Unity stand-in: blank placeholders for the missing prefabs, and Instantiate's deep copy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	internal static class Placeholders
	{
		static readonly Assembly s_Engine = typeof(Object).Assembly;
		static int s_Depth;

		internal static bool IsProjectScript(Type t) { return typeof(MonoBehaviour).IsAssignableFrom(t) && t.Assembly != s_Engine; }
		internal static bool CanAdd(Type t)
		{
			return typeof(Component).IsAssignableFrom(t) && !t.IsAbstract && !t.ContainsGenericParameters && !typeof(Transform).IsAssignableFrom(t);
		}

		internal static GameObject NewObject(string name, bool asset)
		{
			return new GameObject(name, asset) { m_Placeholder = true };
		}
		internal static Transform Child(Transform parent, string name)
		{
			GameObject go = NewObject(name, parent.gameObject.m_IsAsset);
			go.transform.SetParent(parent, false);
			return go.transform;
		}

		// The fields Unity serializes: public or [SerializeField], not static, const, readonly or [NonSerialized].
		internal static IEnumerable<FieldInfo> SerializedFields(Type type, Type stopAt)
		{
			for (Type k = type; k != null && k != stopAt && k != typeof(object); k = k.BaseType)
				foreach (FieldInfo f in k.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if ((f.IsPublic || f.IsDefined(typeof(SerializeField), false)) && !f.IsInitOnly && !f.IsDefined(typeof(NonSerializedAttribute), false) && !f.IsDefined(typeof(CompilerGeneratedAttribute), false))
						yield return f;
		}

		// A project script's null object fields get blank children named after the field, as its prefab would hold them;
		// a missing array or list gets Engine.PlaceholderCount of them, children "0", "1", ... of a child named after the
		// field; an array the code sized gets its empty slots filled.
		internal static void FillFields(Component c)
		{
			if (s_Depth > 6) return;
			s_Depth++;
			try
			{
				foreach (FieldInfo f in SerializedFields(c.GetType(), typeof(MonoBehaviour)))
				{
					if (f.DeclaringType.Assembly == s_Engine) continue;
					Type ft = f.FieldType;
					object value = f.GetValue(c);
					if (ft.IsArray && ft.GetArrayRank() == 1 && Fillable(ft.GetElementType()))
					{
						var arr = value as Array ?? Array.CreateInstance(ft.GetElementType(), Count(c, f));
						// a text of an array stands in a box of its own ("<field>/<i>/Text"), which code may show and hide
						bool boxed = ft.GetElementType() == typeof(UI.Text);
						for (int i = 0; i < arr.Length; i++)
							if (!(arr.GetValue(i) is Object o && o)) arr.SetValue(boxed ? Make(c, typeof(UI.Text), "Text", f.Name + "/" + i) : Make(c, ft.GetElementType(), i.ToString(), f.Name), i);
						f.SetValue(c, arr);
					}
					else if (ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>) && Fillable(ft.GetGenericArguments()[0]))
					{
						// a list the code itself makes empty is one it fills at run time; only a missing one, or one whose
						// elements Engine.PlaceholderCounts counts, gets elements
						if (value != null && !Counted(c, f, out _)) continue;
						var list = (IList)Activator.CreateInstance(ft);
						for (int i = 0; i < Count(c, f); i++) list.Add(Make(c, ft.GetGenericArguments()[0], i.ToString(), f.Name));
						f.SetValue(c, list);
					}
					else if (ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>) && value is IList plain
						&& (plain.Count > 0 || HoldsObjects(ft.GetGenericArguments()[0]))
						&& ft.GetGenericArguments()[0].IsClass && ft.GetGenericArguments()[0].IsSerializable && !typeof(Object).IsAssignableFrom(ft.GetGenericArguments()[0]))
					{
						// the prefab's entries of a list the code starts with one of, or of a list of entries that refer to
						// the prefab's objects: blank ones up to Engine.PlaceholderCount, their objects children "<field>/<i>/..."
						while (plain.Count < Engine.PlaceholderCount) plain.Add(Activator.CreateInstance(ft.GetGenericArguments()[0]));
						for (int i = 0; i < plain.Count; i++)
							if (plain[i] != null) FillEntry(Child(Container(c, f.Name), i.ToString()), plain[i]);
					}
					else if (Fillable(ft) && !(value is Object v && v))
						f.SetValue(c, Make(c, ft, f.Name));
				}
			}
			finally { s_Depth--; }
		}

		// A [Serializable] class (not an object) whose fields refer to objects: only a prefab fills it.
		static bool HoldsObjects(Type t)
		{
			return t.IsClass && t.IsSerializable && !typeof(Object).IsAssignableFrom(t) && SerializedFields(t, null).Any(f => Fillable(f.FieldType) || IsObjectList(f.FieldType));
		}

		static bool IsObjectList(Type t)
		{
			return t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>) && Fillable(t.GetGenericArguments()[0]);
		}

		// An entry's null object fields (and missing lists of them) get blank children of the entry's child.
		static void FillEntry(Transform parent, object entry)
		{
			foreach (FieldInfo f in SerializedFields(entry.GetType(), null))
			{
				Type ft = f.FieldType;
				object value = f.GetValue(entry);
				if (Fillable(ft) && !(value is Object o && o))
					f.SetValue(entry, MakeUnder(parent, ft, f.Name));
				else if (IsObjectList(ft) && value == null)
				{
					var list = (IList)Activator.CreateInstance(ft);
					Transform group = NamedChild(parent, f.Name) ?? Child(parent, f.Name);
					for (int i = 0; i < Engine.PlaceholderCount; i++) list.Add(MakeUnder(group, ft.GetGenericArguments()[0], i.ToString()));
					f.SetValue(entry, list);
				}
			}
		}

		static Object MakeUnder(Transform parent, Type t, string name)
		{
			if (t == typeof(GameObject) || typeof(Component).IsAssignableFrom(t))
			{
				Transform child = NamedChild(parent, name) ?? Child(parent, name);
				if (t == typeof(GameObject)) return child.gameObject;
				if (typeof(Transform).IsAssignableFrom(t)) return child;
				return child.gameObject.GetOrAdd(t);
			}
			var asset = (Object)Activator.CreateInstance(t == typeof(Texture) ? typeof(Texture2D) : t, true);
			asset.name = name;
			return asset;
		}

		static bool Fillable(Type t)
		{
			if (!typeof(Object).IsAssignableFrom(t)) return false;
			if (t == typeof(GameObject) || typeof(Component).IsAssignableFrom(t)) return typeof(Transform).IsAssignableFrom(t) || t == typeof(GameObject) || CanAdd(t);
			return t == typeof(Texture) || (!t.IsAbstract && t.GetConstructor(Type.EmptyTypes) != null);
		}

		// The elements a prefab holds of an array or list field: Engine.PlaceholderCounts["object/field"] for the script on
		// that object, else ["Type.field"], else Engine.PlaceholderCount; blank assets (sprites, clips) are no objects of the
		// scene: enough of them for a deck of cards with its jokers and backs.
		static int Count(Component c, FieldInfo f)
		{
			Type t = f.FieldType.IsArray ? f.FieldType.GetElementType() : f.FieldType.GetGenericArguments()[0];
			if (Counted(c, f, out int n)) return n;
			return typeof(Component).IsAssignableFrom(t) || t == typeof(GameObject) ? Engine.PlaceholderCount : 64;
		}

		// The elements Engine.PlaceholderCounts gives the field: for the script on that object ("object/field"), else for the type ("Type.field").
		static bool Counted(Component c, FieldInfo f, out int n)
		{
			return Engine.PlaceholderCounts.TryGetValue(c.name + "/" + f.Name, out n) || Engine.PlaceholderCounts.TryGetValue(f.DeclaringType.Name + "." + f.Name, out n);
		}

		static Transform Container(Component owner, string path)
		{
			return Container(owner.transform, path);
		}

		internal static Transform Container(Transform t, string path)
		{
			foreach (string name in path.Split('/')) t = NamedChild(t, name) ?? Child(t, name);
			return t;
		}

		static Transform NamedChild(Transform parent, string name)
		{
			foreach (Transform ch in parent.m_Children) if (ch.name == name && !ch.m_Destroyed) return ch;
			return null;
		}

		static Object Make(Component owner, Type t, string name, string group = null)
		{
			if (t == typeof(GameObject) || typeof(Component).IsAssignableFrom(t))
			{
				if (IsProjectScript(t))
					for (Transform a = owner.transform; a != null; a = a.m_Parent)
						if (a.gameObject.GetComponentNoAdd(t) is Component found) return found;
				Transform parent = group != null ? Container(owner, group) : owner.transform;
				Transform child = NamedChild(parent, name) ?? Child(parent, name);
				if (t == typeof(GameObject)) return child.gameObject;
				if (typeof(Transform).IsAssignableFrom(t)) return child;
				return child.gameObject.GetOrAdd(t);
			}
			var asset = (Object)Activator.CreateInstance(t == typeof(Texture) ? typeof(Texture2D) : t, true);
			asset.name = group + name;
			return asset;
		}
	}

	// Object.Instantiate: a deep copy of a hierarchy whose inner references point at the copies.
	internal static class Cloner
	{
		static readonly Assembly s_Engine = typeof(Object).Assembly;

		internal static Object Clone(Object original, Transform parent, bool worldSpace)
		{
			if (!original) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject srcGo = original as GameObject ?? (original as Component)?.gameObject;
			if (srcGo == null)
			{
				Object copy = original.Copy();
				copy.name = original.name + "(Clone)";
				copy.m_DestroyPending = false;
				return copy;
			}
			var map = new Dictionary<Object, Object>();
			GameObject root = CopyTree(srcGo, map);
			root.name = srcGo.name + "(Clone)";
			Transform rt = root.transform, st = srcGo.transform;
			if (parent != null) rt.SetParent(parent, false);
			if (parent == null || worldSpace) { rt.position = st.position; rt.rotation = st.rotation; }
			foreach (var pair in map.ToArray())
				if (pair.Key is Component sc && !(sc is Transform)) CopyFields(sc, (Component)pair.Value, map);
			foreach (Transform t in rt.SelfAndDescendants())
				foreach (MonoBehaviour mb in t.gameObject.m_Components.OfType<MonoBehaviour>()) Life.Register(mb);
			if (root.activeInHierarchy) Life.ActivityChanged(root, true);
			return map[original];
		}

		static GameObject CopyTree(GameObject src, Dictionary<Object, Object> map)
		{
			var go = new GameObject(src.name, false) { m_ActiveSelf = src.m_ActiveSelf, m_Placeholder = src.m_Placeholder, m_Unnamed = src.m_Unnamed };
			map[src] = go;
			RectTransform s = src.m_Transform, d = go.m_Transform;
			map[s] = d;
			d.localPosition = s.localPosition; d.localRotation = s.localRotation; d.localScale = s.localScale;
			d.sizeDelta = s.sizeDelta; d.anchorMin = s.anchorMin; d.anchorMax = s.anchorMax; d.pivot = s.pivot;
			foreach (Component c in src.m_Components)
			{
				if (c is Transform || c.m_Destroyed) continue;
				var copy = (Component)Activator.CreateInstance(c.GetType(), true);
				copy.m_GameObject = go;
				if (c is Behaviour b) ((Behaviour)copy).enabled = b.enabled;
				go.m_Components.Add(copy);
				map[c] = copy;
			}
			foreach (Transform child in s.m_Children.ToArray())
				if (!child.m_Destroyed) CopyTree(child.gameObject, map).transform.SetParent(d, false);
			return go;
		}

		// Project scripts copy their serialized fields; the stand-in's own components copy all their state.
		static void CopyFields(object src, object dst, Dictionary<Object, Object> map, int depth = 0)
		{
			for (Type k = src.GetType(); k != null && k != typeof(object) && k != typeof(MonoBehaviour) && k != typeof(Behaviour) && k != typeof(Component); k = k.BaseType)
			{
				bool own = k.Assembly == s_Engine;
				foreach (FieldInfo f in k.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (!own && !(f.IsPublic || f.IsDefined(typeof(SerializeField), false))) continue;
					if (f.IsDefined(typeof(NonSerializedAttribute), false) || (!own && f.IsInitOnly)) continue;
					if (CopyValue(f.GetValue(src), f.FieldType, map, depth, out object v)) f.SetValue(dst, v);
				}
			}
		}

		// False when Unity would not carry the value over (delegates, dictionaries, plain classes): the copy keeps its own.
		static bool CopyValue(object v, Type type, Dictionary<Object, Object> map, int depth, out object result)
		{
			result = v;
			if (typeof(Delegate).IsAssignableFrom(type)) return false;
			if (v == null || type.IsValueType || v is string) return true;
			if (v is Object o) { result = map.TryGetValue(o, out Object m) ? m : o; return true; }
			if (depth > 10) return false;
			if (v is Array arr && type.IsArray)
			{
				Type et = type.GetElementType();
				var copy = Array.CreateInstance(et, arr.Length);
				for (int i = 0; i < arr.Length; i++)
				{
					if (!CopyValue(arr.GetValue(i), et, map, depth + 1, out object e)) return false;
					copy.SetValue(e, i);
				}
				result = copy;
				return true;
			}
			Type vt = v.GetType();
			if (vt.IsGenericType && vt.GetGenericTypeDefinition() == typeof(List<>))
			{
				Type et = vt.GetGenericArguments()[0];
				var copy = (IList)Activator.CreateInstance(vt);
				foreach (object item in (IList)v)
				{
					if (!CopyValue(item, et, map, depth + 1, out object e)) return false;
					copy.Add(e);
				}
				result = copy;
				return true;
			}
			if (vt.IsDefined(typeof(SerializableAttribute), false) && vt.Assembly != typeof(object).Assembly && !typeof(Delegate).IsAssignableFrom(vt))
			{
				object copy = RuntimeHelpers.GetUninitializedObject(vt);
				if (vt.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null)
					copy = Activator.CreateInstance(vt, true);
				CopyFields(v, copy, map, depth + 1);
				result = copy;
				return true;
			}
			return false;
		}
	}
}
