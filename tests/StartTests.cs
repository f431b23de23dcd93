/*
 * Starts the client, shows the login page's fields and checks that script lines after quit never
 * run.
 */
using Xunit;

// The program starts and shows the login page.
public class StartTests
{
	[Fact]
	public void StartShowsTheLoginPage()
	{
		string screen = Harness.Play("until LoginPage/mLoginButton", "show", "quit", "echo after quit");
		Assert.Contains("DyUIRoot/LoginPage/mUserNameInputField", screen);
		Assert.Contains("DyUIRoot/LoginPage/mPasswordInputField", screen);
		Assert.Contains("DyUIRoot/LoginPage/mLoginButton", screen);
		// "after quit" contains "quit", so this also proves the echo after quit produced nothing.
		Assert.DoesNotContain("quit", screen);
	}
}
