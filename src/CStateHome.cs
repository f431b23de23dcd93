using UnityEngine;

/// <summary>
/// Shows the lobby for the current orientation mode: the vertical lobby or the horizontal one. A
/// player without a name picks one first on the input-name page over the lobby.
/// </summary>
public class CStateHome : CStateBase
{
	public override void OnStateEnter()
	{
		GameObject page = UIManager.ShowPage(UIManager.LobbyPagePath, false);
		if (page != null)
		{
			if (LoginManager.IsVerticalMode)
			{
				page.GetComponent<UILobbyForVerticalReal>();
			}
			else
			{
				page.GetComponent<UILobby>();
			}
		}
		ClientProto.AccountBaseInfo info = RenteZo<LoginManager>.GetInstance().GetAccountBaseInfo();
		if (info != null && string.IsNullOrEmpty(info.name))
		{
			GameObject namePage = UIManager.ShowPage(UIManager.INPUT_NAME_PAGE_PATH, false);
			if (namePage != null)
			{
				namePage.GetComponent<UIInputNamePage>().OnCreate();
			}
		}
	}

	public override void OnStateExit()
	{
		// The lobby goes with the pages opened over it (settings, mail, the quick seat ...).
		UIManager.HidePageAndAbove(UIManager.LobbyPagePath);
	}
}
