using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps one object per name for reuse: CreateGameObject makes it from its original the first
/// time and shows the kept one after that; CacheGameObject puts the kept one of a name aside.
/// </summary>
public static class ResManager
{
	private static Dictionary<string, GameObject> s_Objects = new Dictionary<string, GameObject>();

	public static GameObject CreateGameObject(GameObject original)
	{
		GameObject kept;
		if (s_Objects.TryGetValue(original.name, out kept) && kept != null)
		{
			kept.SetActive(true);
			return kept;
		}
		kept = Object.Instantiate(original);
		kept.name = original.name;
		s_Objects[original.name] = kept;
		return kept;
	}

	public static void CacheGameObject(string name)
	{
		GameObject kept;
		if (s_Objects.TryGetValue(name, out kept) && kept != null)
		{
			kept.SetActive(false);
		}
	}
}
