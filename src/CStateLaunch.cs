/// <summary>
/// First state pushed by Boot: it only hands over to the logo state.
/// </summary>
public class CStateLaunch : CStateBase
{
	public override void OnStateEnter()
	{
		StateManager.ChangeState("CStateLogo", false);
	}
}
