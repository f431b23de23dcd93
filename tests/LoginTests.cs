/*
 * Drives the game client through scripted lines with Harness.Play and checks the returned screen
 * text for login, registration, remembered accounts, language choice and dropped links. Each test
 * builds a script, often with Lines.Of joining the LogIn helper's lines with extra ones, then
 * asserts on substrings of the text. Lines written with echo put markers into the text, so a test
 * can cut it at a step and check only what came after. The link-drop tests stop and start the
 * server inside their scripts, so they belong to a collection that xUnit runs with no other test
 * alongside.
 */
using Xunit;

// Log in, register and reach the lobby, against the server stand-in.
public class LoginTests
{
	/// <summary>
	/// Register is built on Page, so both sets of paths share the DyUIRoot/LoginPage/ prefix.
	/// </summary>
	private const string Page = "DyUIRoot/LoginPage/";
	private const string Register = Page + "mRegisterPage/";

	/// <summary>
	/// Only builds the lines and runs nothing. It waits for the login button, waits 45, types both
	/// fields and clicks login. Callers add their own lines after these.
	/// </summary>
	private static string[] LogIn(string account, string password)
	{
		return new[]
		{
			"until LoginPage/mLoginButton", "wait 45",
			"type " + Page + "mUserNameInputField " + account,
			"type " + Page + "mPasswordInputField " + password,
			"click " + Page + "mLoginButton",
		};
	}

	[Fact]
	public void RightPasswordShowsTheLobbyWithNameAndCoins()
	{
		// Lines.Of flattens the LogIn array and the two following lines into one script.
		string screen = Harness.Play(Lines.Of(LogIn("alice", "alice123"), "until LobbyPageVertical/mNameText \"alice\"", "show"));
		Assert.Contains("DyUIRoot/LobbyPageVertical/mNameText \"alice\"", screen);
		// Only the opening quote is matched, so any coin value passes.
		Assert.Contains("DyUIRoot/LobbyPageVertical/mCoinText \"", screen);
	}

	[Fact]
	public void WrongPasswordAndEmptyAccountEachGiveTheirMessage()
	{
		string wrong = Harness.Play(Lines.Of(LogIn("alice", "nope"), "until mContentText", "show"));
		Assert.Contains("mContentText \"Wrong account or password\"", wrong);
		Assert.DoesNotContain("LobbyPageVertical", wrong);
		// No field is typed here, so login is clicked with both the account and the password
		// empty.
		string empty = Harness.Play("until LoginPage/mLoginButton", "wait 45", "click " + Page + "mLoginButton", "until mContentText", "show");
		Assert.Contains("mContentText \"Please enter your account and password.\"", empty);
	}

	[Fact]
	public void RegisteredAccountLogsInAndIsRememberedForTheNextStart()
	{
		string name = Harness.NewName("reg");
		string screen = Harness.Play(
			"until LoginPage/mLoginButton", "wait 45", "click " + Page + "mRegisterButton",
			"type " + Register + "mUserNameInputField " + name,
			"type " + Register + "mPasswordInputField pass1234",
			"type " + Register + "mEmailInputField reg@example.com",
			"type " + Register + "mPhoneInputField 0812345678",
			"type " + Register + "mConfirmPasswordInputField pass1234",
			"copy " + Register + "mCodeText " + Register + "mEnterTheCodeShowInputField",
			"click " + Register + "mCreateButton",
			"until LobbyPageVertical/mNameText", "echo registered", "show",
			"restart", "until LobbyPageVertical/mNameText", "show");
		// If the echo marker is missing, IndexOf gives -1 and Substring throws, which fails the
		// test.
		string afterRestart = screen.Substring(screen.IndexOf("registered"));
		// The search starts one past where "restart" is found, so the lobby name must appear after
		// the restart. If "restart" is absent, -1 + 1 gives 0 and the whole text after
		// "registered" is searched.
		Assert.Contains("LobbyPageVertical/mNameText", afterRestart.Substring(afterRestart.IndexOf("restart") + 1));
		// If the server has no such account, FindAccount's result is dereferenced and the test
		// fails with an exception.
		Assert.Equal(name, GameServer.State.FindAccount(name).Name);
	}

	[Fact]
	public void RememberedAccountLogsInByItselfAtTheNextStart()
	{
		string screen = Harness.Play(Lines.Of(
			new[] { "until LoginPage/mLoginButton", "click " + Page + "mRemembermeToggle" },
			LogIn("alice", "alice123"),
			"until LobbyPageVertical/mNameText", "restart", "echo restarted",
			"until LobbyPageVertical/mNameText \"alice\"", "show"));
		// Cutting at the "restarted" marker means the lobby from the first start cannot satisfy
		// this check.
		Assert.Contains("LobbyPageVertical/mNameText \"alice\"", screen.Substring(screen.IndexOf("restarted")));
	}

	[Fact]
	public void ChosenLanguageChangesTheLoginPageTexts()
	{
		const string dropdown = Page + "mSettingDropdown/";
		// Item 1 of mListViewGo is the second entry in the list. Login is then clicked with empty
		// fields, so the message shown is in the chosen language.
		string screen = Harness.Play("until LoginPage/mLoginButton", "wait 45",
			"click " + dropdown + "mDropDownBtn", "click " + dropdown + "mDropDownBtn",
			"click " + dropdown + "mListViewGo/1",
			"click " + Page + "mLoginButton", "until mContentText", "show");
		Assert.Contains("mCurText \"ภาษาไทย\"", screen);
		Assert.DoesNotContain("Please enter your account and password.", screen);
		// The pattern requires the message's first character to be in the Thai Unicode block,
		// U+0E00 to U+0E7F.
		Assert.Matches("mContentText \"[\u0E00-\u0E7F]", screen);
	}
}

public static class Lines
{
	/// <summary>
	/// Each part that is a string[] is spread into the result. Any other part is cast to string, so
	/// a part of another type throws InvalidCastException. For example, Of(new[]{"a","b"}, "c")
	/// gives {"a","b","c"}.
	/// </summary>
	public static string[] Of(params object[] parts)
	{
		System.Collections.Generic.List<string> lines = new System.Collections.Generic.List<string>();
		foreach (object part in parts)
		{
			if (part is string[] many)
			{
				lines.AddRange(many);
			}
			else
			{
				lines.Add((string)part);
			}
		}
		return lines.ToArray();
	}
}

// The server goes down while the player is in the lobby; no other test runs meanwhile.
[CollectionDefinition("server down", DisableParallelization = true)]
public class ServerDownCollection
{
}

/// <summary>
/// Joining the collection keeps this class's server stop from overlapping any other test.
/// </summary>
[Collection("server down")]
public class LinkDropTests
{
	[Fact]
	public void NetworkPageShowsAndTheClientReconnectsWhenTheServerIsBack()
	{
		string screen = Harness.Play(
			"until LoginPage/mLoginButton", "wait 45",
			"type DyUIRoot/LoginPage/mUserNameInputField alice",
			"type DyUIRoot/LoginPage/mPasswordInputField alice123",
			"click DyUIRoot/LoginPage/mLoginButton",
			"until LobbyPageVertical/mNameText", "!stop",
			"until DyUIRoot/NetTipsPage", "echo dropped", "!start",
			"wait 150", "echo back", "show");
		Assert.Contains("dropped", screen);
		// The until on the network page must not have left a "not shown" line for it.
		Assert.DoesNotContain("not shown: DyUIRoot/NetTipsPage", screen);
		// Only the text after the "back" marker counts, so the network page seen earlier does not
		// fail the next check.
		string back = screen.Substring(screen.IndexOf("back"));
		Assert.DoesNotContain("DyUIRoot/NetTipsPage", back);
		Assert.Contains("LobbyPageVertical/mNameText \"alice\"", back);
	}

	[Fact]
	public void ALinkDroppedOnTheLoginPageDialsAgainAtTheNextLogin()
	{
		string screen = Harness.Play(
			"until LoginPage/mLoginButton", "wait 45",
			"type DyUIRoot/LoginPage/mUserNameInputField alice",
			"type DyUIRoot/LoginPage/mPasswordInputField alice123", "!stop",
			"until Cannot connect to the server.", "!start", "wait 30",
			"click DyUIRoot/LoginPage/mLoginButton", "wait 5", "echo dialled", "show",
			"wait 120", "echo given up", "show",
			"click DyUIRoot/LoginPage/mLoginButton", "until LobbyPageVertical/mNameText", "wait 30", "echo lobby", "show");
		// The markers are matched with their surrounding newlines, so only the echoed line matches
		// and not the same word inside other text.
		string dialled = screen.Substring(screen.IndexOf("\ndialled\n"));
		string givenUp = screen.Substring(screen.IndexOf("\ngiven up\n"));
		string lobby = screen.Substring(screen.IndexOf("\nlobby\n"));
		// This slice runs from "dialled" up to "given up", so the network page must show during
		// the redial.
		Assert.Contains("DyUIRoot/NetTipsPage", dialled.Substring(0, dialled.IndexOf("\ngiven up\n")));
		// The "given up" slice runs to the end and includes the lobby, so the network page must
		// stay gone through the second login as well.
		Assert.DoesNotContain("DyUIRoot/NetTipsPage", givenUp);
		Assert.Contains("LobbyPageVertical/mNameText \"alice\"", lobby);
		Assert.DoesNotContain("DyUIRoot/waitTipsPage", lobby);
	}
}
