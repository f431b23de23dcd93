using UnityEngine;

/// <summary>
/// Shows the login page: UILogin connects to the server of the config, UILoginPage takes the
/// account and password.
/// </summary>
public class CStateLogin : CStateBase
{
	public override void OnStateEnter()
	{
		GameObject page = UIManager.ShowPage(UIManager.LOGIN_PAGE, false);
		if (page != null)
		{
			page.GetComponent<UILogin>();
			page.GetComponent<UILoginPage>();
		}
	}

	public override void OnStateExit()
	{
		UIManager.HidePage(UIManager.LOGIN_PAGE);
	}
}
