using UnityEngine;

/// <summary>
/// Shows the lobby for the current orientation mode: the vertical lobby or the horizontal one.
/// </summary>
public class CStateHome : ml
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
	}

	public override void yd()
	{
		UIManager.HidePage(UIManager.LobbyPagePath);
	}
}
