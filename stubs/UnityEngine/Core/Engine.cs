// Part of the Unity stand-in: the player's side of the engine (not a Unity name): the frame loop and its clock.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Engine
	{
		public const float FrameTime = 1f / 30f;
		public static event Action Tick;
		public static event Action Resetting;
		public static string ResourcesPath = System.IO.Path.Combine(AppContext.BaseDirectory, "Resources");
		public static Dictionary<string, Type[]> SceneRoots = new Dictionary<string, Type[]>();
		public static List<GameObject> Roots { get { return s_Roots; } }
		public static int PlaceholderCount = 13;
		public static Dictionary<string, int> PlaceholderCounts = new Dictionary<string, int>();   // "Type.field" (or "object/field", for the script on that object) -> elements of that placeholder-filled array/list; "Type" -> the T's GetComponentsInChildren<T> makes up
		public static DeviceOrientation DeviceOrientation = DeviceOrientation.Unknown;
		public static string Identifier = "com.DefaultCompany.Game";   // the build's app identifier (Application.identifier)
		public static HashSet<KeyCode> KeysDown = new HashSet<KeyCode>();
		public static bool Verbose;     // LogError and LogException also go to stderr

		internal static readonly List<GameObject> s_Roots = new List<GameObject>();
		internal static float s_Time, s_RealTime;
		internal static int s_FrameCount;
		static readonly List<(Object obj, float due)> s_Destroys = new List<(Object, float)>();
		internal static string s_PendingScene;
		internal static AsyncOperation s_PendingLoad;

		public static void Step(int frames) { for (int i = 0; i < frames; i++) Step(); }
		public static void Step()
		{
			Life.StartPhase();
			Life.UpdatePhase("Update");
			Coroutines.Resume(false);
			Life.InvokePhase();
			Guard(Tick);
			Life.UpdatePhase("LateUpdate");
			Coroutines.Resume(true);
			DestroyDue();
			if (s_PendingScene != null) SceneManagement.SceneManager.Load();
			s_Time += FrameTime * Time.timeScale;
			s_RealTime += FrameTime;
			s_FrameCount++;
			KeysDown.Clear();
		}

		public static void Reset()
		{
			Guard(Resetting);
			foreach (GameObject root in s_Roots.ToArray()) Object.DestroyImmediate(root);
			s_Roots.Clear();
			Life.Clear();
			Coroutines.Clear();
			s_Destroys.Clear();
			s_PendingScene = null;
			s_PendingLoad = null;
			SceneManagement.SceneManager.s_Active = "";
			Resources.s_Cache.Clear();
			s_Time = s_RealTime = 0f;
			s_FrameCount = 0;
			Time.timeScale = 1f;
			Screen.ResetDefaults();
			KeysDown.Clear();
		}

		static void Guard(Action a)
		{
			if (a == null) return;
			foreach (Action d in a.GetInvocationList())
				try { d(); } catch (Exception e) { Debug.LogException(e); }
		}

		internal static void DestroyLater(Object obj, float t)
		{
			if (obj.m_DestroyPending) return;
			obj.m_DestroyPending = true;
			s_Destroys.Add((obj, s_Time + t));
		}
		static void DestroyDue()
		{
			var due = s_Destroys.Where(d => d.due <= s_Time + 1e-4f).ToList();
			s_Destroys.RemoveAll(d => d.due <= s_Time + 1e-4f);
			foreach (var d in due) if (d.obj) DestroyNow(d.obj);
		}

		internal static void DestroyNow(Object obj)
		{
			if (obj is GameObject go)
			{
				Transform[] all = go.transform.SelfAndDescendants().ToArray();
				foreach (Transform t in all) foreach (MonoBehaviour mb in t.gameObject.m_Components.OfType<MonoBehaviour>().ToArray()) Life.Disable(mb);
				foreach (Transform t in all) foreach (MonoBehaviour mb in t.gameObject.m_Components.OfType<MonoBehaviour>().ToArray()) Life.Destroyed(mb);
				Transform tr = go.transform;
				if (tr.m_Parent != null) tr.m_Parent.m_Children.Remove(tr);
				else s_Roots.Remove(go);
				foreach (Transform t in all)
				{
					foreach (Component c in t.gameObject.m_Components) c.m_Destroyed = true;
					t.gameObject.m_Destroyed = true;
				}
			}
			else if (obj is Component c)
			{
				if (c is Transform) { Debug.LogError("Can't destroy Transform component of '" + c.name + "'."); return; }
				if (c is MonoBehaviour mb) { Life.Disable(mb); Life.Destroyed(mb); }
				c.m_Destroyed = true;
				c.m_GameObject?.m_Components.Remove(c);
			}
			else obj.m_Destroyed = true;
		}
	}

	public static class Time
	{
		public static float time { get { return Engine.s_Time; } }
		/// <summary>
		/// deltaTime is always FrameTime times timeScale, a fixed 1/30 s per step at scale 1, while
		/// Unity measures how long the last frame really took.
		/// </summary>
		public static float deltaTime { get { return Engine.FrameTime * timeScale; } }
		/// <summary>
		/// This grows by FrameTime on each Step, unscaled, instead of following wall-clock time as
		/// it does in Unity.
		/// </summary>
		public static float realtimeSinceStartup { get { return Engine.s_RealTime; } }
		public static int frameCount { get { return Engine.s_FrameCount; } }
		public static float timeScale { get; set; } = 1f;
	}
}
