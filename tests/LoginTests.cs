using Xunit;

// Issue 3: log in, register and reach the lobby, against the server stand-in.
public class LoginTests
{
	[Fact]
	public void RightPasswordShowsTheLobbyWithNameAndCoins()
	{
		string screen = Harness.Play("until LoginPage/mLoginButton", "wait 30",
			"type DyUIRoot/LoginPage/mUserNameInputField alice",
			"type DyUIRoot/LoginPage/mPasswordInputField alice123",
			"click DyUIRoot/LoginPage/mLoginButton",
			"until LobbyPageVertical/mNameText", "show");
		Assert.Contains("DyUIRoot/LobbyPageVertical/mNameText \"alice\"", screen);
		Assert.Contains("DyUIRoot/LobbyPageVertical/mCoinText", screen);
	}
}
