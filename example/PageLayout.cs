// Part of the start (the Unity player's side): what page prefabs hold and blank placeholders don't give.
// Big2's rules page holds its script.
using UnityEngine;

public static class PageLayout
{
	public static void Pages()
	{
		((GameObject)Resources.Load(UIManager.GAME14_RULE_PAGE_PATH)).GetComponent<UIBig2RulePage>();
	}
}
