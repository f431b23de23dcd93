using System.Collections.Generic;
using System.Linq;
using GameServer;
using Xunit;

// The new five-dragon slot (game 17).
[Collection("Game17")]
public class FiveDragonNewTests
{
	private const string Root = "UIGame17NewRoot/";
	private const string Buttons = Root + "m_GameButtonScp/";

	internal static Account NewPlayer(long coin)
	{
		lock (Server.Sync)
		{
			Account a = State.AddAccount(Harness.NewName("d"), "pw123", coin);
			a.NickName = a.Name;
			return a;
		}
	}

	// Logs in, opens the game's room page from the lobby's slot item and enters the room at that index of its list
	// (1 and 2 count in coins, 3 and 4 in points of 10 coins); ROWS are the next spins' rows (top, middle, bottom).
	private static List<string> Enter(Account a, int room, params string[][] rows)
	{
		return EnterForm(a, "UIRoomFiveDragonNewForVertical", room, Root + "m_GameTextScp/m_RoomIdText", rows);
	}

	// Logs in, opens the five-dragon room form FORM from the lobby's slot item, enters the room at that index and waits
	// until SHOWN shows; ROWS are the next spins' rows.
	internal static List<string> EnterForm(Account a, string form, int room, string shown, params string[][] rows)
	{
		lock (Server.Sync)
		{
			FiveDragonNew.StackedRows.Clear();
			foreach (string[] r in rows)
			{
				FiveDragonNew.StackedRows.Enqueue(new[] { r[0].Split(' '), r[1].Split(' '), r[2].Split(' ') });
			}
		}
		return new List<string>
		{
			"until LoginPage/mLoginButton", "wait 30",
			"type DyUIRoot/LoginPage/mUserNameInputField " + a.Name,
			"type DyUIRoot/LoginPage/mPasswordInputField " + a.Password,
			"click DyUIRoot/LoginPage/mLoginButton", "until LobbyPageVertical/mNameText", "wait 30",
			"click DyUIRoot/LobbyPageVertical/mLoopView/17", "wait 30", "click DyUIRoot/LobbyPageVertical/mLoopView/17",
			"until m_Content/" + room + "/m_PlayButton", "click DyUIRoot/" + form + "/m_Content/" + room + "/m_PlayButton",
			"until " + shown, "wait 10",
		};
	}

	// A spin that pays nothing: each of the first three reels shows a symbol of its own, so no line starts with three alike.
	internal static readonly string[] Loser = { "PH FI KI TU PH", "PH FI KI TU PH", "PH FI KI TU PH" };

	// A spin whose middle row pays three phoenixes (odds 10) on line 1.
	internal static readonly string[] ThreePhoenixes = { "TU FI KI TU FI", "PH PH PH FI KI", "FI KI TU FI KI" };

	// The text a path shows on the screen printed after the mark.
	internal static string Shown(string screen, string mark, string path)
	{
		return Harness.Shown(screen.Substring(screen.LastIndexOf(mark)), path);
	}

	// What the screen printed between the lines of two marks.
	internal static string Between(string screen, string from, string to)
	{
		screen = "\n" + screen;
		int start = screen.IndexOf("\n" + from + "\n");
		return screen.Substring(start, screen.IndexOf("\n" + to + "\n") - start);
	}

	// The server's next draws of a kind, for the test.
	internal static void Stack(Queue<int> queue, params int[] values)
	{
		lock (Server.Sync)
		{
			queue.Clear();
			values.ToList().ForEach(queue.Enqueue);
		}
	}

	internal static long Coin(Account a)
	{
		lock (Server.Sync)
		{
			return a.Coin;
		}
	}

	[Fact]
	public void SpinAndAutoSpinPayTheLinesStopWhenTheBalanceIsShortAndBackToTheLobby()
	{
		Account a = NewPlayer(1100);
		List<string> lines = Enter(a, 0, ThreePhoenixes, Loser, Loser, Loser, Loser, Loser);
		lines.AddRange(new[]
		{
			"click " + Buttons + "m_TurboH", "wait 5", "click " + Buttons + "m_SpinButtonH", "until m_WinText \"10\"", "wait 10", "echo spun", "show",
			"click " + Buttons + "m_BetAddButtonH", "wait 5", "click " + Buttons + "m_BetAddButtonH", "wait 5", "click " + Buttons + "m_BetAddButtonH", "wait 5",
			"click " + Buttons + "m_AutoButtonH", "wait 5", "click " + Buttons + "m_AutoSelectRootGoH/m_AutoSelectItemPrefabH(Clone)",
			"until Not enough coins for this bet.", "echo short", "show",
			"click " + Buttons + "m_LeaveButtonH", "until MessageBoxPageVertical/mOkButton", "click DyUIRoot/MessageBoxPageVertical/mOkButton",
			"until LobbyPageVertical/mCoinText", "wait 10", "echo =lobby", "show",
		});
		string screen = Harness.Play(lines.ToArray());
		Assert.Equal("10", Shown(screen, "spun", Root + "m_GameTextScp/m_WinText"));
		// the spin button's turbo image, its spin icon at rest
		Assert.Contains(Buttons + "m_SpinImgGoLstH/2/icon_spin\n", Between(screen, "spun", "short"));
		Assert.Equal("1,085", Shown(screen, "spun", Root + "m_PlayerInfoScp/m_PlayerChipsText"));
		Assert.Contains("combination : PH", Shown(screen, "spun", Root + "m_GameTextScp/m_TestInfoText"));
		Assert.Equal("250", Shown(screen, "short", Root + "m_GameTextScp/m_TotalBetText"));
		Assert.Equal("5", Shown(screen, "short", Root + "m_GameTextScp/m_PeriodText"));
		Assert.Equal("85", Shown(screen, "short", Root + "m_PlayerInfoScp/m_PlayerChipsText"));
		Assert.Equal(85, Coin(a));
		Assert.Equal("85", Shown(screen, "=lobby", "DyUIRoot/LobbyPageVertical/mCoinText"));
	}

	[Fact]
	public void ScattersStartTheFreeGameOfTheDragonChosen()
	{
		Account a = NewPlayer(100000);
		List<string> lines = Enter(a, 1, new[] { "PH FI KI TU PH", "SC SC SC FI KI", "TU PH FI KI TU" },
			ThreePhoenixes, ThreePhoenixes, ThreePhoenixes, ThreePhoenixes, ThreePhoenixes);
		lines.AddRange(new[]
		{
			"click " + Buttons + "m_TurboH", "wait 5", "click " + Buttons + "m_SpinButtonH", "until m_DragonButtons/4", "echo choice", "show",
			"click DyUIRoot/UIGame17NewChoiceDragonPage/m_DragonButtons/4",
			"until m_PlayerChipsText \"100,027\"", "wait 200", "echo done", "show",
		});
		string screen = Harness.Play(lines.ToArray());
		Assert.Contains("combination : SC", Shown(screen, "choice", Root + "m_GameTextScp/m_TestInfoText"));
		Assert.Equal("100,027", Shown(screen, "done", Root + "m_PlayerInfoScp/m_PlayerChipsText"));
		Assert.Equal(100027, Coin(a));
	}

	[Fact]
	public void TheJackpotPaysTheDragonTurnedThreeTimes()
	{
		Account a = NewPlayer(100000);
		List<string> lines = Enter(a, 2, new[] { "PH SC FI KI TU", "FI KI SC TU PH", "TU FI KI SC FI" });
		Stack(FiveDragonNew.StackedJackpots, 4);
		lines.AddRange(new[] { "click " + Buttons + "m_TurboH", "wait 5", "click " + Buttons + "m_SpinButtonH", "until " + Root + "m_JackpotRoot", "wait 30" });
		for (int i = 0; i < 12; i++)
		{
			lines.AddRange(new[] { "click " + Root + "m_JackpotScp/m_ItemRootH/" + i, "wait 20" });
		}
		lines.AddRange(new[] { "wait 200", "echo won", "show" });
		string screen = Harness.Play(lines.ToArray());
		// room 3's mini pool is 10,000 coins (shown as the server sends it); the chips count in points of 10 coins
		Assert.Equal("10,000", Shown(screen, "won", Root + "m_GameTextScp/m_JackpotWinText"));
		Assert.Equal(100000 - 250 + 50 + 10000, Coin(a));
		Assert.Equal("10,980", Shown(screen, "won", Root + "m_PlayerInfoScp/m_PlayerChipsText"));
	}

	[Fact]
	public void TheGambleDoublesOnTheColourAndQuadruplesOnTheSuitWithTheBigWinShown()
	{
		Account a = NewPlayer(100000);
		List<string> lines = Enter(a, 3, ThreePhoenixes);
		Stack(FiveDragonNew.StackedSuits, 0, 1);
		const string Gamble = "DyUIRoot/UIGame17NewGamblePage/";
		lines.AddRange(new[]
		{
			"click " + Buttons + "m_TurboH", "wait 5", "click " + Buttons + "m_SpinButtonH", "until m_WinText \"10\"", "wait 10",
			"click " + Buttons + "m_GambleButtonH", "until m_GambleAmountText", "wait 10", "echo gamble", "show",
			"click " + Gamble + "m_GambleRedButton", "wait 90", "echo red", "show",
			// the program starts again in the gamble: the room's scene shows the same payouts
			"restart", "until LoginPage/mLoginButton", "wait 30", "type DyUIRoot/LoginPage/mUserNameInputField " + a.Name,
			"type DyUIRoot/LoginPage/mPasswordInputField " + a.Password, "click DyUIRoot/LoginPage/mLoginButton", "until m_GambleAmountText", "wait 10", "echo =back", "show",
			"click " + Gamble + "m_GambleHongButton", "wait 90", "echo hearts", "show",
			"click " + Gamble + "m_GambleLeaveButton", "wait 30", "echo leave", "show", "wait 300", "echo closed", "show",
		});
		string screen = Harness.Play(lines.ToArray());
		// room 4 counts in points of 10 coins: the spin's 100 coins are 10 points
		Assert.Equal("10", Shown(screen, "gamble", Gamble + "m_GambleAmountText"));
		Assert.Equal("20", Shown(screen, "red", Gamble + "m_GambleAmountText"));
		Assert.Equal("40", Shown(screen, "=back", Gamble + "m_GambleColorToWinText"));
		Assert.Equal("80", Shown(screen, "=back", Gamble + "m_GambleSuitToWinText"));
		Assert.Equal("80", Shown(screen, "hearts", Gamble + "m_GambleAmountText"));
		Assert.Equal("80", Shown(screen, "leave", "DyUIRoot/UIGame17NewBigWinPage/m_WinText"));
		Assert.Null(Shown(screen, "closed", "DyUIRoot/UIGame17NewBigWinPage/m_WinText"));
		Assert.Equal("10,055", Shown(screen, "closed", Root + "m_PlayerInfoScp/m_PlayerChipsText"));
		Assert.Equal(100000 - 250 + 800, Coin(a));
	}

	[Fact]
	public void ThePlayersInfoAndTheRulePageShow()
	{
		Account a = NewPlayer(5000);
		List<string> lines = Enter(a, 0);
		lines.AddRange(new[] { "echo info", "show", "click " + Buttons + "m_RuleBtnH", "wait 30", "echo rule", "show",
			"click DyUIRoot/UIGame17NewRulePage/m_RuleCloseButton", "wait 10", "echo =closed", "show" });
		string screen = Harness.Play(lines.ToArray());
		// the seated player's head and chips (the name shows in their place when it is not the player's turn)
		Assert.Contains(Root + "m_PlayerInfoScp/m_PlayerHeadImg <actor_head_0>", screen);
		Assert.Equal("5,000", Shown(screen, "info", Root + "m_PlayerInfoScp/m_PlayerChipsText"));
		Assert.DoesNotContain("DyUIRoot/UIGame17NewRulePage", screen.Substring(0, screen.LastIndexOf("rule")));
		Assert.Contains("DyUIRoot/UIGame17NewRulePage/m_ViewForDragon/Viewport/Content/ViewForDragonsItem/0\n", Between(screen, "rule", "=closed"));
		Assert.DoesNotContain("DyUIRoot/UIGame17NewRulePage", screen.Substring(screen.LastIndexOf("=closed")));
	}
}
