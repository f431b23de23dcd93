using UnityEngine;

/// <summary>
/// Shows the logo page, whose UILogo reads the app config. The state moves on to the download
/// check only once GameManager holds an accepted config; a refused config keeps it here.
/// </summary>
public class CStateLogo : CStateBase
{
	public override void OnStateEnter()
	{
		GameObject page = UIManager.ShowPage(UIManager.LOGO_PAGE, false);
		if (page != null)
		{
			page.GetComponent<UILogo>();
		}
	}

	public override void OnStateUpdate()
	{
		if (RenteZo<GameManager>.GetInstance().ConfigData != null)
		{
			StateManager.ChangeState("CStateDownload", false);
		}
	}

	public override void OnStateExit()
	{
		UIManager.HidePage(UIManager.LOGO_PAGE);
	}
}
