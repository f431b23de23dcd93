using UnityEngine;

/// <summary>
/// Shows the download page; its UIDownload checks the game resources and changes to the login
/// state when they are ready.
/// </summary>
public class CStateDownload : CStateBase
{
	public override void OnStateEnter()
	{
		GameObject page = UIManager.ShowPage(UIManager.DOWNLOAD_PAGE, false);
		if (page != null)
		{
			page.GetComponent<UIDownload>();
		}
	}

	public override void OnStateExit()
	{
		UIManager.HidePage(UIManager.DOWNLOAD_PAGE);
	}
}
