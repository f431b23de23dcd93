// Part of the start (the Unity player's side): what the Cash Cove table's prefab holds and blank
// placeholders don't give, for its scene ("18"): the main and free game roots each under a layer of its
// own, as the table shows one game by switching a root's parent on and off.
using UnityEngine;

public class CashCoveLayout : MonoBehaviour
{
	private void Start()
	{
		Transform table = GameObject.Find("UIGame18Root").transform;
		foreach (string root in new[] { "m_MainGameRoot", "m_MainGameRootV", "m_FreeGameRoot", "m_FreeGameRootV" })
		{
			GameObject layer = new GameObject(root + "Layer");
			layer.transform.SetParent(table, false);
			table.Find(root).SetParent(layer.transform, false);
		}
	}
}
