// Part of the start (the Unity player's side): what the lottery's prefabs hold and blank placeholders
// don't give, for its scene ("40"): each sub-game's prefab (UIGame40Root's AllGame and AllGameS, by
// room type, the quick bet at 14) with its bet panel. The prefabs are put out of the scene's life, as
// prefabs are; the root's copies of them live. The root's halves (RootH, RootV) hold the keypad's masks
// and stand under the scene's UIWhirlSet.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class LotteryLayout : MonoBehaviour
{
	// Room type (the prefab's index) -> the panel its prefab holds; 0 to 2 are the 4D/3D/2D slots.
	public static readonly Dictionary<int, string> Panels = new Dictionary<int, string>
	{
		{ 0, "Game3Combinations" }, { 1, "Game3Combinations" }, { 2, "Game3Combinations" }, { 3, "AddToSlipJituGame" },
		{ 5, "AddToSlipBebas2DGame" }, { 12, "Game14KembangKempis" }, { 13, "Game15Kombinasi" }, { 14, "Game16QuickBet" },
	};

	// The quick bet's rows (Game16QuickBet.objItem), by index: 50-50 0-3, Dasar 4, Tengah Tepi 5, Silang Homo 6-8, Kembang Kempis 9-11.
	public static readonly string[] QuickRows = { "Game16Item1", "Game16Item1", "Game16Item1", "Game16Item1", "Game16Item2", "Game16Item3",
		"Game16Item4", "Game16Item4", "Game16Item4", "Game16Item5", "Game16Item5", "Game16Item5" };

	private void Awake()
	{
		Transform root = GameObject.Find("UIGame40Root").transform;
		// The keypad's masks (imgMask, imgMaskS) are the halves' ImageMask, which the quick bet hides.
		Point(root.GetComponent<UIGame40Root>(), "imgMask", root.Find("RootH/Game/ImageMask"));
		Point(root.GetComponent<UIGame40Root>(), "imgMaskS", root.Find("RootV/GamePage/ImageMask"));
		// The scene's UIWhirlSet over the root's halves, which the layout buttons switch. Its OnEnable takes a
		// layout not yet kept ("Screen") for landscape: until one is kept it stays off, and the root opens in portrait.
		GameObject whirl = new GameObject("UIWhirlSet");
		whirl.SetActive(false);
		UIWhirlSet set = whirl.AddComponent<UIWhirlSet>();
		Point(set, "m_HorizontalGo", root.Find("RootH"));
		Point(set, "m_VerticalGo", root.Find("RootV"));
		set.enabled = PlayerPrefs.GetInt("Screen") != 0;
		whirl.SetActive(true);
		foreach (string prefabs in new[] { "AllGame", "AllGameS" })
		{
			root.Find(prefabs).gameObject.SetActive(false);
			foreach (KeyValuePair<int, string> panel in Panels)
			{
				root.Find(prefabs + "/" + panel.Key).gameObject.AddComponent(Type.GetType(panel.Value + ", Game"));
			}
			for (int i = 0; i < QuickRows.Length; i++)
			{
				root.Find(prefabs + "/14/objItem/" + i).gameObject.AddComponent(Type.GetType(QuickRows[i] + ", Game"));
			}
			// The Jitu and Bebas 2D panels' last-amount roll starts hidden: the last-amount key shows it.
			foreach (int slot in new[] { 3, 5 })
			{
				root.Find(prefabs + "/" + slot + "/lastAmountAni").gameObject.SetActive(false);
			}
			// The combination panels' arrangement rows start hidden: generating shows them one by one.
			foreach (int slot in new[] { 0, 1, 2 })
			{
				Transform rows = root.Find(prefabs + "/" + slot + "/objItem");
				for (int i = 0; i < rows.childCount; i++)
				{
					rows.GetChild(i).gameObject.SetActive(false);
				}
			}
			// The Kombinasi rows' places: odd, even, big, small and the unpicked "guess", which they start on.
			for (int i = 0; i < Engine.PlaceholderCount; i++)
			{
				Transform row = root.Find(prefabs + "/13/objItem/" + i);
				row.gameObject.AddComponent(Type.GetType("Game15Item, Game"));
				for (int j = 0; j < row.Find("typeObj").childCount; j++)
				{
					UnityEngine.UI.Dropdown place = row.Find("typeObj").GetChild(j).GetComponent<UnityEngine.UI.Dropdown>();
					place.options.AddRange(new[] { "", "", "", "", "" }.Select(text => new UnityEngine.UI.Dropdown.OptionData(text)));
					place.value = 4;
				}
			}
		}
	}

	// A reference the prefab holds: the script's field points at the object given, not at its blank placeholder.
	private static void Point(Component script, string field, Transform to)
	{
		System.Reflection.FieldInfo f = script.GetType().GetField(field, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
		Destroy((GameObject)f.GetValue(script));
		f.SetValue(script, to.gameObject);
	}

	// The lobby's lottery page (UIManager.GAME40_LOTTERYPAGE_PATH): its prefab holds the live draw's
	// panel on both video objects, hidden until the page's video button, working on the page it stands in.
	public static void LotteryPage()
	{
		GameObject page = (GameObject)Resources.Load("LotteryPage");
		page.GetComponent<UILotteryPage>(); // the placeholder takes the page's script first, as the real prefab holds it
		foreach (string video in new[] { "videoObj", "videoObjS" })
		{
			page.transform.Find(video).gameObject.AddComponent<UILotteryLiveInit>();
			page.transform.Find(video).gameObject.SetActive(false);
		}
	}
}
