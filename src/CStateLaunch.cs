/// <summary>
/// First state pushed by Boot: it only hands over to the logo state.
/// </summary>
public class CStateLaunch : ml
{
	public override void OnStateEnter()
	{
		StateManager.ChangeState("CStateLogo", false);
	}
}
