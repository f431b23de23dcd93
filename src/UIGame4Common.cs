using UnityEngine;

/// <summary>
/// The Texas table's player heads: whose head was clicked, and the profile page that shows the
/// player's own profile or another's.
/// </summary>
public static class UIGame4Common
{
	private static string sClickedHeadUid = string.Empty;

	public static string getSelfUid()
	{
		return RenteZo<LoginManager>.GetInstance().GetAccountBaseInfo().id;
	}

	public static void setClickedHeadUid(string uid)
	{
		sClickedHeadUid = uid ?? string.Empty;
	}

	public static string getClickedHeadUid()
	{
		return sClickedHeadUid;
	}

	public static GameObject getSelfHeadProfileView()
	{
		return UIManager.ShowPage(UIManager.Game4ProfilePagePath, false);
	}

	/// <summary>
	/// The profile page for another player; it holds the profile script its prefab carries.
	/// </summary>
	public static GameObject getOtherHeadProfileView(string uid, bool fromBundle)
	{
		GameObject page = UIManager.ShowPage(UIManager.Game4ProfilePagePath, fromBundle);
		if (page != null)
		{
			page.GetComponent<UIGame4ProfilePage>();
		}
		return page;
	}
}
