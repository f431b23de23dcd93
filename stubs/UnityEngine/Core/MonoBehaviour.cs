// Part of the Unity stand-in: MonoBehaviour and the life cycle (Awake, OnEnable, Start, Update, LateUpdate, OnDisable, OnDestroy).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		internal bool m_Awoken, m_OnEnabled, m_Started;
		internal bool m_Registered;

		public Coroutine StartCoroutine(IEnumerator routine) { return Coroutines.Start(this, routine); }
		public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }
		public Coroutine StartCoroutine(string methodName, object value)
		{
			MethodInfo m = Life.Find(GetType(), methodName, value != null);
			if (m == null) { Debug.LogError("Coroutine '" + methodName + "' couldn't be started!"); return null; }
			return StartCoroutine((IEnumerator)m.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { value }));
		}
		public void StopCoroutine(Coroutine routine) { Coroutines.Stop(this, c => c == routine); }
		public void StopCoroutine(IEnumerator routine) { Coroutines.Stop(this, c => c.m_Root == routine); }
		public void StopCoroutine(string methodName) { Coroutines.Stop(this, c => c.m_Method == methodName); }
		public void StopAllCoroutines() { Coroutines.Stop(this, c => true); }

		public void Invoke(string methodName, float time) { Life.AddInvoke(this, methodName, time, -1f); }
		public void InvokeRepeating(string methodName, float time, float repeatRate) { Life.AddInvoke(this, methodName, time, repeatRate); }
		public void CancelInvoke() { Life.CancelInvoke(this, null); }
		public void CancelInvoke(string methodName) { Life.CancelInvoke(this, methodName); }
		public bool IsInvoking() { return Life.IsInvoking(this, null); }
		public bool IsInvoking(string methodName) { return Life.IsInvoking(this, methodName); }

		public static void print(object message) { Debug.Log(message); }
	}

	// The life cycle of the scene's scripts, called by GameObject, Behaviour and Engine.Step.
	internal static class Life
	{
		static readonly List<MonoBehaviour> s_All = new List<MonoBehaviour>();
		static readonly Dictionary<(Type, string, bool), MethodInfo> s_Methods = new Dictionary<(Type, string, bool), MethodInfo>();
		class Invocation { public MonoBehaviour owner; public string name; public float due, rate; }
		static readonly List<Invocation> s_Invokes = new List<Invocation>();

		// The method a message reaches: the most derived one of that name, parameterless or taking the one value.
		internal static MethodInfo Find(Type t, string name, bool withArg = false)
		{
			if (s_Methods.TryGetValue((t, name, withArg), out MethodInfo m)) return m;
			for (Type k = t; k != null && m == null; k = k.BaseType)
				m = k.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.Where(x => x.Name == name && !x.IsGenericMethodDefinition && (x.GetParameters().Length == 0 || (withArg && x.GetParameters().Length == 1)))
					.OrderBy(x => withArg ? -x.GetParameters().Length : 0).FirstOrDefault();
			return s_Methods[(t, name, withArg)] = m;
		}

		// Calls a message method by name; an exception is reported as Unity does, and the frame goes on.
		internal static bool CallByName(MonoBehaviour mb, string name, object arg = null, bool withArg = false)
		{
			MethodInfo m = Find(mb.GetType(), name, withArg);
			if (m == null) return false;
			object result = null;
			try { result = m.Invoke(mb, m.GetParameters().Length == 0 ? null : new[] { arg }); }
			catch (TargetInvocationException e) { Debug.LogException(e.InnerException ?? e); }
			catch (Exception e) { Debug.LogException(e); }
			if (name == "Start" && result is IEnumerator routine && mb.gameObject.activeInHierarchy) mb.StartCoroutine(routine);
			return true;
		}

		internal static void Register(MonoBehaviour mb)
		{
			if (mb.m_Registered) return;
			mb.m_Registered = true;
			s_All.Add(mb);
		}

		internal static void Wake(MonoBehaviour mb)
		{
			if (!mb.m_Awoken) { mb.m_Awoken = true; CallByName(mb, "Awake"); }
			if (mb.enabled && !mb.m_OnEnabled && !mb.m_Destroyed && mb.gameObject.activeInHierarchy)
			{
				mb.m_OnEnabled = true;
				CallByName(mb, "OnEnable");
			}
		}
		internal static void Disable(MonoBehaviour mb)
		{
			if (!mb.m_OnEnabled) return;
			mb.m_OnEnabled = false;
			CallByName(mb, "OnDisable");
		}
		internal static void Destroyed(MonoBehaviour mb)
		{
			Coroutines.Stop(mb, c => true);
			s_Invokes.RemoveAll(i => i.owner == (object)mb);
			if (mb.m_Awoken && !mb.m_Destroyed) CallByName(mb, "OnDestroy");
			mb.m_Destroyed = true;
		}

		internal static void ActivityChanged(GameObject go, bool nowActive)
		{
			foreach (Transform t in go.transform.SelfAndDescendants().ToArray())
			{
				if (t.gameObject.activeInHierarchy != nowActive || t.m_Destroyed) continue;
				foreach (MonoBehaviour mb in t.gameObject.m_Components.OfType<MonoBehaviour>().ToArray())
				{
					if (nowActive) { if (mb.m_Registered) Wake(mb); }
					else { Disable(mb); Coroutines.Stop(mb, c => true); }
				}
			}
		}
		internal static void EnabledChanged(MonoBehaviour mb)
		{
			if (mb.m_GameObject == null || !mb.m_Registered || !mb.m_GameObject.activeInHierarchy) return;
			if (mb.enabled) Wake(mb); else Disable(mb);
		}

		internal static void StartPhase()
		{
			s_All.RemoveAll(mb => mb.m_Destroyed);
			foreach (MonoBehaviour mb in s_All.ToArray())
				if (!mb.m_Started && mb.m_OnEnabled && !mb.m_Destroyed)
				{
					mb.m_Started = true;
					CallByName(mb, "Start");
				}
		}
		internal static void UpdatePhase(string name)
		{
			foreach (MonoBehaviour mb in s_All.ToArray())
				if (mb.m_Started && mb.m_OnEnabled && !mb.m_Destroyed) CallByName(mb, name);
		}

		internal static void AddInvoke(MonoBehaviour mb, string name, float delay, float rate)
		{
			s_Invokes.Add(new Invocation { owner = mb, name = name, due = Engine.s_Time + delay, rate = rate });
		}
		internal static void CancelInvoke(MonoBehaviour mb, string name) { s_Invokes.RemoveAll(i => i.owner == (object)mb && (name == null || i.name == name)); }
		internal static bool IsInvoking(MonoBehaviour mb, string name) { return s_Invokes.Any(i => i.owner == (object)mb && (name == null || i.name == name)); }
		internal static void InvokePhase()
		{
			foreach (Invocation i in s_Invokes.ToArray())
			{
				if (i.due > Engine.s_Time + 1e-4f || !s_Invokes.Contains(i)) continue;
				if (i.rate > 0f) i.due += i.rate; else s_Invokes.Remove(i);
				if (i.owner.m_Destroyed) { s_Invokes.Remove(i); continue; }
				// A method name that does not exist is skipped silently here, as CallByName just
				// returns false, while Unity logs an error that the invoked method couldn't be
				// called.
				CallByName(i.owner, i.name);
			}
		}

		internal static void Clear()
		{
			s_All.Clear();
			s_Invokes.Clear();
		}
	}
}
