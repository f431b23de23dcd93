// Part of the start (the Unity player's side): what page prefabs hold and blank placeholders don't give.
// The scripts that nothing in the code asks of their pages (Big2's and the five dragons' rules pages, the
// network page, the live app's bank); the profile pages' total coins text stands in a label row of its
// own, a text, which the pages show and hide as the text's parent.
using UnityEngine;
using UnityEngine.UI;

public static class PageLayout
{
	public static void Pages()
	{
		((GameObject)Resources.Load(UIManager.GAME14_RULE_PAGE_PATH)).GetComponent<UIBig2RulePage>();
		((GameObject)Resources.Load("UIGame17NewRulePage")).GetComponent<Game17New.UIGame17NewRulePage>();
		((GameObject)Resources.Load("UIGame17RulePage")).AddComponent(System.Type.GetType("Evrolia.UIGame17RulePage, Game"));
		// the network page's script gives up after 3 s
		((GameObject)Resources.Load(UIManager.NetTipsPage_PATH)).GetComponent<UINetworkPage>();
		// the live app's bank prefab (UIManager.BankPage2Path) holds the vertical Gartaro page
		((GameObject)Resources.Load("Prefabs/Special/BankPage_gartaroVertical")).GetComponent<UIBankGartaroPageForVertical>();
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
