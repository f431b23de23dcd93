// Part of the start (the Unity player's side): what page prefabs hold and blank placeholders don't give.
// Big2's rules page holds its script; the profile pages' total coins text stands in a label row of its
// own, a text, which the pages show and hide as the text's parent.
using UnityEngine;
using UnityEngine.UI;

public static class PageLayout
{
	public static void Pages()
	{
		((GameObject)Resources.Load(UIManager.GAME14_RULE_PAGE_PATH)).GetComponent<UIBig2RulePage>();
		Game14ProfilePage big2 = ((GameObject)Resources.Load(UIManager.GAME14_PROFILE_PAGE_PATH)).GetComponent<Game14ProfilePage>();
		Row(big2.transform, "mChipsAll");
		Row(big2.transform, "mChipsAllS");
		foreach (Game5.UIGame5ProfilePage domino in ((GameObject)Resources.Load(UIManager.ProfilePagePath_G5)).GetComponentsInChildren<Game5.UIGame5ProfilePage>())
		{
			Row(domino.transform, "mChipsAll");
		}
	}

	// The page's text FIELD goes under a label row of its own, "<FIELD>Row".
	private static void Row(Transform page, string field)
	{
		Transform text = page.Find(field);
		Transform row = page.Find(field + "Row");
		row.GetComponent<Text>();
		text.SetParent(row, false);
	}
}
