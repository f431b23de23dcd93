// Part of the Unity stand-in: scenes, which are blank but for the root scripts Engine.SceneRoots names;
// their objects are placeholders, as a missing prefab's are.
using System;

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		internal string m_Name;
		public string name { get { return m_Name ?? ""; } }
	}

	public static class SceneManager
	{
		internal static string s_Active = "";

		public static Scene GetActiveScene() { return new Scene { m_Name = s_Active }; }
		public static void LoadScene(string sceneName) { Engine.s_PendingScene = sceneName; }
		public static AsyncOperation LoadSceneAsync(string sceneName)
		{
			Engine.s_PendingScene = sceneName;
			return Engine.s_PendingLoad = new AsyncOperation();
		}

		// At the end of the frame: every root not kept by DontDestroyOnLoad goes, and the scene's root scripts come.
		internal static void Load()
		{
			string name = Engine.s_PendingScene;
			AsyncOperation op = Engine.s_PendingLoad;
			Engine.s_PendingScene = null;
			Engine.s_PendingLoad = null;
			foreach (GameObject root in Engine.s_Roots.ToArray())
				if (!root.m_DontDestroy) Object.DestroyImmediate(root);
			s_Active = name;
			if (Engine.SceneRoots.TryGetValue(name, out Type[] types))
				foreach (Type t in types) Placeholders.NewObject(t.Name, false).AddComponent(t);
			if (op != null) op.isDone = true;
		}
	}
}
