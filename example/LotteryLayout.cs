// Part of the start (the Unity player's side): what the lottery's prefabs hold and blank placeholders
// don't give, for its scene ("40"): each sub-game's prefab (UIGame40Root's AllGame and AllGameS, by
// room type, the quick bet at 14) with its bet panel. The prefabs are put out of the scene's life, as
// prefabs are; the root's copies of them live.
using System;
using System.Collections.Generic;
using UnityEngine;

public class LotteryLayout : MonoBehaviour
{
	// Room type (the prefab's index) -> the panel its prefab holds; 0 to 2 are the 4D/3D/2D slots.
	public static readonly Dictionary<int, string> Panels = new Dictionary<int, string>
	{
		{ 0, "Game3Combinations" }, { 1, "Game3Combinations" }, { 2, "Game3Combinations" }, { 3, "AddToSlipJituGame" },
		{ 5, "AddToSlipBebas2DGame" }, { 12, "Game14KembangKempis" }, { 13, "Game15Kombinasi" }, { 14, "Game16QuickBet" },
	};

	private void Awake()
	{
		Transform root = GameObject.Find("UIGame40Root").transform;
		foreach (string prefabs in new[] { "AllGame", "AllGameS" })
		{
			root.Find(prefabs).gameObject.SetActive(false);
			foreach (KeyValuePair<int, string> panel in Panels)
			{
				root.Find(prefabs + "/" + panel.Key).gameObject.AddComponent(Type.GetType(panel.Value + ", Game"));
			}
		}
	}

	// The lobby's lottery page (UIManager.GAME40_LOTTERYPAGE_PATH): its prefab holds the live draw's
	// panel on both video objects, hidden until the page's video button, working on the page it stands in.
	public static void LotteryPage()
	{
		GameObject page = (GameObject)Resources.Load("LotteryPage");
		page.GetComponent<UILotteryPage>();
		foreach (string video in new[] { "videoObj", "videoObjS" })
		{
			page.transform.Find(video).gameObject.AddComponent<UILotteryLiveInit>();
			page.transform.Find(video).gameObject.SetActive(false);
		}
	}
}
