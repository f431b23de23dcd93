/*
 * Drives the old five-dragon slot through Harness.PlayWith with the --five-dragons-old option.
 * Each test makes an account with a set balance through FiveDragonNewTests.NewPlayer and builds
 * the login-and-entry lines with Enter, passing the reel rows its spins will stop on. It then
 * appends clicks, waits and echo/show marks. The program's whole printout comes back as one
 * string: FiveDragonNewTests.Shown reads a path's text under a given echo mark, and Coin reads the
 * server's balance, so each test checks both the screen and the account. Tests that raise the bet
 * cut it back to 25 at their end, because the room keeps its bet for the next player.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;
using GameServer;
using Xunit;

// The old five-dragon slot (game 17, Evrolia), in a build with CyveraConst.NewVersionFourDragon off.
[Collection("Game17")]
public class FiveDragonTests
{
	private const string Root = "UIGame17Root/";

	// Logs in, opens the old room form from the lobby's slot item and enters the room at that index; ROWS are the
	// next spins' rows (top, middle, bottom).
	private static List<string> Enter(Account a, int room, params string[][] rows)
	{
		// The form opened is named SlotMachine, and entry is done once the player's name text
		// under this game's root appears.
		return FiveDragonNewTests.EnterForm(a, "SlotMachine", room, Root + "m_PlayerInfoScp/m_NameText", rows);
	}

	[Fact]
	public void SpinStopsOnTheServersSymbolsPaysTheLineAndBackToTheLobby()
	{
		Account a = FiveDragonNewTests.NewPlayer(1100);
		List<string> lines = Enter(a, 1, FiveDragonNewTests.ThreePhoenixes);
		// At the opening bet of 25, three phoenixes pay 10, so the balance goes 1,100 − 25 + 10 =
		// 1,085. The lines wait for that text, then 300 more, so the reels stop before the marks
		// are read.
		lines.AddRange(new[] { "echo room", "show", "click " + Root + "m_GameButtonScp/m_SpinButton", "until m_JettonText \"1,085\"", "wait 300", "echo spun", "show",
			"click " + Root + "m_GameButtonScp/m_LeaveButton", "until LobbyPageVertical/mCoinText", "wait 10", "echo lobby", "show" });
		string screen = Harness.PlayWith("--five-dragons-old", lines.ToArray());
		Assert.Equal("1,100", FiveDragonNewTests.Shown(screen, "room", Root + "m_PlayerInfoScp/m_JettonText"));
		// Room index 1 is shown to the player as ROOM 2.
		Assert.Equal("ROOM 2", FiveDragonNewTests.Shown(screen, "room", Root + "m_GameTextScp/m_GameRoomIDText"));
		Assert.Equal("1,085", FiveDragonNewTests.Shown(screen, "spun", Root + "m_PlayerInfoScp/m_JettonText"));
		Assert.Equal("10", FiveDragonNewTests.Shown(screen, "spun", Root + "m_GameTextScp/m_GameTotalWinText"));
		Assert.Equal("10", FiveDragonNewTests.Shown(screen, "spun", Root + "m_GameTextScp/m_JackpotTotalWinText"));
		Assert.Equal(1085, FiveDragonNewTests.Coin(a));
		// The lobby shows the same balance without the thousands separator.
		Assert.Equal("1085", FiveDragonNewTests.Shown(screen, "lobby", "DyUIRoot/LobbyPageVertical/mCoinText"));
	}

	[Fact]
	public void ASpinPastTheBalanceIsRefused()
	{
		Account a = FiveDragonNewTests.NewPlayer(1000);
		List<string> lines = Enter(a, 1, FiveDragonNewTests.Loser, FiveDragonNewTests.Loser, FiveDragonNewTests.Loser, FiveDragonNewTests.Loser);
		string add = "click " + Root + "m_GameButtonScp/m_BetAddButton";
		// Three bet-up clicks raise the total bet from 25 to 250, so a balance of 1000 covers
		// exactly four spins, ending at 750, 500, 250 and 0.
		lines.AddRange(new[] { add, "wait 10", add, "wait 10", add, "until m_GameTotalBetText \"250\"" });
		foreach (string left in new[] { "750", "500", "250", "0" })
		{
			lines.AddRange(new[] { "click " + Root + "m_GameButtonScp/m_SpinButton", "until m_JettonText \"" + left + "\"", "wait 300" });
		}
		string cut = "click " + Root + "m_GameButtonScp/m_BetCutButton";
		// The fifth spin, at 250 with a balance of 0, is the one refused. The cut clicks are built
		// earlier but queued only after it.
		lines.AddRange(new[] { "click " + Root + "m_GameButtonScp/m_SpinButton", "wait 60", "echo refused", "show" });
		// the room's bet back to its first (the table keeps it for the next player)
		lines.AddRange(new[] { cut, "wait 10", cut, "wait 10", cut, "until m_GameTotalBetText \"25\"" });
		string screen = Harness.PlayWith("--five-dragons-old", lines.ToArray());
		Assert.Equal("0", FiveDragonNewTests.Shown(screen, "refused", Root + "m_PlayerInfoScp/m_JettonText"));
		// The tips page is searched for only after the last refused mark, so output from before
		// the refusal can't satisfy the check.
		Assert.Contains("DyUIRoot/TipsPageVertical", screen.Substring(screen.LastIndexOf("refused")));
		Assert.Equal(0, FiveDragonNewTests.Coin(a));
	}

	[Fact]
	public void TheGambleAfterAWinDoublesOnTheColour()
	{
		Account a = FiveDragonNewTests.NewPlayer(3000);
		List<string> lines = Enter(a, 1, FiveDragonNewTests.ThreePhoenixes);
		FiveDragonNewTests.Stack(FiveDragonNew.StackedSuits, 0);
		const string Gamble = "DyUIRoot/UIGame17GamblePage/";
		lines.AddRange(new[]
		{
			"click " + Root + "m_GameButtonScp/m_SpinButton", "until m_JettonText \"2,985\"", "wait 300",
			"click " + Root + "m_GameButtonScp/m_GambleButton", "until m_GambleAmountText", "wait 10", "echo gamble", "show",
			"click " + Gamble + "m_GambleRedButton", "wait 90", "echo red", "show",
			// the program starts again in the gamble: the room's scene shows the same payouts
			"restart", "until LoginPage/mLoginButton", "wait 30", "type DyUIRoot/LoginPage/mUserNameInputField " + a.Name,
			"type DyUIRoot/LoginPage/mPasswordInputField " + a.Password, "click DyUIRoot/LoginPage/mLoginButton", "until m_GambleAmountText", "wait 10", "echo =back", "show",
			"click " + Gamble + "m_GambleLeaveButton", "wait 10", "click " + Gamble + "m_GambleLeaveButton", "wait 90", "echo leave", "show",
		});
		string screen = Harness.PlayWith("--five-dragons-old", lines.ToArray());
		// The win of 10 doubles to 20 on red. After the restart the page offers 40 for colour and
		// 80 for suit, twice and four times the 20 held. Leaving keeps the 20, so the balance ends
		// at 3000 − 25 + 20.
		Assert.Equal("10", FiveDragonNewTests.Shown(screen, "gamble", Gamble + "m_GambleAmountText"));
		Assert.Equal("20", FiveDragonNewTests.Shown(screen, "red", Gamble + "m_GambleAmountText"));
		Assert.Equal("40", FiveDragonNewTests.Shown(screen, "=back", Gamble + "m_GambleColorToWinText"));
		Assert.Equal("80", FiveDragonNewTests.Shown(screen, "=back", Gamble + "m_GambleSuitToWinText"));
		Assert.Equal(3000 - 25 + 20, FiveDragonNewTests.Coin(a));
	}

	[Fact]
	public void AutoSpinsRunUntilStoppedOrShort()
	{
		Account a = FiveDragonNewTests.NewPlayer(1100);
		List<string> lines = Enter(a, 1, FiveDragonNewTests.Loser, FiveDragonNewTests.Loser, FiveDragonNewTests.Loser, FiveDragonNewTests.Loser);
		string add = "click " + Root + "m_GameButtonScp/m_BetAddButton", cut = "click " + Root + "m_GameButtonScp/m_BetCutButton";
		string auto = "click " + Root + "m_GameButtonScp/m_AutoButton", fifty = "click " + Root + "m_GameButtonScp/m_Auto50Button";
		// At a bet of 250, 1100 pays for four spins: 850 after the one auto spin that is stopped,
		// then 600, 350 and 100 in the second run, whose fourth spin can't be paid.
		lines.AddRange(new[] { add, "wait 10", add, "wait 10", add, "until m_GameTotalBetText \"250\"" });
		// fifty auto spins, stopped by the auto button after the first
		lines.AddRange(new[] { auto, "wait 5", fifty, "until m_JettonText \"850\"", auto, "wait 400", "echo stopped", "show" });
		// fifty again: three spins and the balance is short
		lines.AddRange(new[] { auto, "wait 5", fifty, "until m_JettonText \"100\"", "until TipsPageVertical/mContentText", "echo short", "show", "wait 300" });
		lines.AddRange(new[] { cut, "wait 10", cut, "wait 10", cut, "until m_GameTotalBetText \"25\"" });
		string screen = Harness.PlayWith("--five-dragons-old", lines.ToArray());
		Assert.Equal("850", FiveDragonNewTests.Shown(screen, "stopped", Root + "m_PlayerInfoScp/m_JettonText"));
		// The auto button's text reading AUTO again shows the run has stopped.
		Assert.Equal("AUTO", FiveDragonNewTests.Shown(screen, "stopped", Root + "m_GameButtonScp/m_AutoButton/Text"));
		Assert.Equal("100", FiveDragonNewTests.Shown(screen, "short", Root + "m_PlayerInfoScp/m_JettonText"));
		Assert.Equal("Not enough coins for this bet.", FiveDragonNewTests.Shown(screen, "short", "DyUIRoot/TipsPageVertical/mContentText"));
		Assert.Equal(100, FiveDragonNewTests.Coin(a));
	}

	[Fact]
	public void ScattersGiveTheFreeGameOfTheDragonChosen()
	{
		Account a = FiveDragonNewTests.NewPlayer(100000);
		string[] p = FiveDragonNewTests.ThreePhoenixes;
		// The first spin's middle row holds three scatters on the first three reels, which brings
		// up the dragon choice. The five ThreePhoenixes rows are then the spins that follow the
		// choice.
		List<string> lines = Enter(a, 1, new[] { "PH FI KI TU PH", "SC SC SC FI KI", "TU PH FI KI TU" }, p, p, p, p, p);
		lines.AddRange(new[] { "click " + Root + "m_GameButtonScp/m_SpinButton", "until UIGame17ChoiceDragonPage/m_ChoiceDragonButton/4",
			"click DyUIRoot/UIGame17ChoiceDragonPage/m_ChoiceDragonButton/4", "wait 60" });
		for (int i = 0; i < 5; i++)
		{
			lines.AddRange(new[] { "click " + Root + "m_GameButtonScp/m_SpinButton", "wait 300" });
		}
		lines.AddRange(new[] { "echo done", "show" });
		string screen = Harness.PlayWith("--five-dragons-old", lines.ToArray());
		// The five later spins' wins total 50, and the balance ends 27 above the starting 100,000.
		Assert.Equal("100,027", FiveDragonNewTests.Shown(screen, "done", Root + "m_PlayerInfoScp/m_JettonText"));
		Assert.Equal("50", FiveDragonNewTests.Shown(screen, "done", Root + "m_GameTextScp/m_GameTotalWinText"));
		Assert.Equal(100027, FiveDragonNewTests.Coin(a));
		// back in the main game the free game's lotus is gone
		Assert.DoesNotContain(Root + "m_FreeLianhuaRoot", screen.Substring(screen.LastIndexOf("done")));
	}

	[Fact]
	public void TheJackpotPaysTheDragonTurnedThreeTimes()
	{
		Account a = FiveDragonNewTests.NewPlayer(100000);
		List<string> lines = Enter(a, 1, new[] { "PH SC FI KI TU", "FI KI SC TU PH", "TU FI KI SC FI" }, FiveDragonNewTests.ThreePhoenixes);
		FiveDragonNewTests.Stack(FiveDragonNew.StackedJackpots, 4);
		lines.AddRange(new[] { "click " + Root + "m_GameButtonScp/m_SpinButton", "wait 300" });
		// Each of the twelve jackpot buttons is clicked in turn, with a wait of 20 after each.
		for (int i = 0; i < 12; i++)
		{
			lines.AddRange(new[] { "click " + Root + "m_JackpotScp/m_JackpotBtn/" + i, "wait 20" });
		}
		lines.AddRange(new[] { "wait 200", "echo won", "show", "click " + Root + "m_GameButtonScp/m_SpinButton", "wait 300", "echo next", "show" });
		string screen = Harness.PlayWith("--five-dragons-old", lines.ToArray());
		// The jackpot round shows 1,005 won, so the balance is 100,000 − 25 + 1,005 = 100,980. The
		// next spin on three phoenixes gives 100,980 − 25 + 10 = 100,965.
		Assert.Equal("1,005", FiveDragonNewTests.Shown(screen, "won", Root + "m_GameTextScp/m_GameTotalWinText"));
		Assert.Equal("100,980", FiveDragonNewTests.Shown(screen, "won", Root + "m_PlayerInfoScp/m_JettonText"));
		Assert.Equal("100,965", FiveDragonNewTests.Shown(screen, "next", Root + "m_PlayerInfoScp/m_JettonText"));
		Assert.Equal(100965, FiveDragonNewTests.Coin(a));
	}

	// The gamble shows only once the reels rest on a win: not at entry, nor while they turn (a gamble then would stop
	// them for good), nor on the next spin.
	[Fact]
	public void TheGambleShowsOnlyOnceTheReelsRestOnAWin()
	{
		Account a = FiveDragonNewTests.NewPlayer(3000);
		List<string> lines = Enter(a, 1, FiveDragonNewTests.ThreePhoenixes, FiveDragonNewTests.Loser);
		string spin = "click " + Root + "m_GameButtonScp/m_SpinButton", gamble = "click " + Root + "m_GameButtonScp/m_GambleButton";
		// The first gamble click comes before any spin, and the second right after the balance
		// shows the win while the reels still turn; both must find no gamble button. The loser
		// spin then takes 25 more, down to 2,960.
		lines.AddRange(new[] { gamble, spin, "until m_JettonText \"2,985\"", gamble, "wait 300", "echo =won", "show",
			spin, "until m_JettonText \"2,960\"", "wait 300", "echo =lost", "show" });
		string screen = Harness.PlayWith("--five-dragons-old", lines.ToArray());
		// The multiline anchors count only whole lines reporting the missing gamble button, one
		// for each of the two early clicks.
		Assert.Equal(2, Regex.Matches(screen, "^no active object " + Root + "m_GameButtonScp/m_GambleButton$", RegexOptions.Multiline).Count);
		// A show lists each active object's path on its own line, so the path followed by a
		// newline means the button was on screen.
		Assert.Contains(Root + "m_GameButtonScp/m_GambleButton\n", FiveDragonNewTests.Between(screen, "=won", "=lost"));
		Assert.DoesNotContain(Root + "m_GameButtonScp/m_GambleButton\n", screen.Substring(screen.LastIndexOf("=lost")));
		Assert.Equal(2960, FiveDragonNewTests.Coin(a));
	}

	[Fact]
	public void TheRulePageShowsItsPagesAndCloses()
	{
		// No rows are passed, because this test never spins.
		List<string> lines = Enter(FiveDragonNewTests.NewPlayer(1000), 1);
		lines.AddRange(new[] { "click " + Root + "m_GameButtonScp/m_RuleOpenButton", "until UIGame17RulePage/m_RuleCloseButton", "echo =rule", "show",
			"click DyUIRoot/UIGame17RulePage/m_RuleCloseButton", "wait 10", "echo =closed", "show" });
		string screen = Harness.PlayWith("--five-dragons-old", lines.ToArray());
		Assert.Contains("DyUIRoot/UIGame17RulePage/m_ViewForDragon/Viewport/Content/ViewForDragonsItem/0\n", FiveDragonNewTests.Between(screen, "=rule", "=closed"));
		// Closing removes the whole rule page from the later show, not only its close button.
		Assert.DoesNotContain("DyUIRoot/UIGame17RulePage", screen.Substring(screen.LastIndexOf("=closed")));
	}
}
