// Part of the start (the Unity player's side): what the Cash Cove table's prefab holds and blank
// placeholders don't give, for its scene ("18"): the cells of each reel strip, and the main and free
// game roots each under a layer of its own (the table shows one game by switching a root's parent).
using System;
using UnityEngine;
using UnityEngine.UI;

public class CashCoveLayout : MonoBehaviour
{
	// The cells a reel strip turns through: the three shown and the three coming.
	private const int ReelCells = 6;

	private void Start()
	{
		Transform table = GameObject.Find("UIGame18Root").transform;
		foreach (string root in new[] { "m_MainGameRoot", "m_MainGameRootV", "m_FreeGameRoot", "m_FreeGameRootV" })
		{
			GameObject layer = new GameObject(root + "Layer");
			layer.transform.SetParent(table, false);
			table.Find(root).SetParent(layer.transform, false);
		}
		Type cell = Type.GetType("Game18.UIGame18ScrollWhirlItem, Game", true);
		foreach (ScrollRect reel in table.GetComponentsInChildren<ScrollRect>(true))
		{
			for (int i = reel.content.childCount; i < ReelCells; i++)
			{
				GameObject item = new GameObject("cell" + i);
				item.transform.SetParent(reel.content, false);
				item.AddComponent(cell);
			}
		}
	}
}
