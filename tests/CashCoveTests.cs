/*
 * Tests the Cash Cove slot by seating a new account at its first free table on the server and
 * choosing the next spin's grid. NextSpin searches for a seed whose grid fits the test, then
 * leaves a Random with that seed in CashCove.Random. It has to run before Harness.Play so the spin
 * uses that seed. The asserts compare the printed screens with the pay lines CashCove.Evaluate
 * finds and with the coin the server holds.
 */
using System;
using System.Linq;
using GameServer;
using Xunit;

// The Cash Cove slot (game 18): spins, the free game, back to the lobby.
public class CashCoveTests
{
	private const string Game = "UIGame18Root/";
	private const string Spin = "click " + Game + "m_SpinButton";
	/// <summary>
	/// This path is printed only while the free game is on.
	/// </summary>
	private const string FreeGame = "m_FreeGameRootLayer/m_FreeGameRoot";

	// A new player of the server's, still seated at a free Cash Cove table from an earlier visit: logging
	// in takes the player back to it.
	private static string SeatedPlayer(long coin)
	{
		Harness.StartServer();
		string name = Harness.NewName("cc");
		lock (Server.Sync)
		{
			Account a = State.AddAccount(name, "pass1234", coin);
			a.NickName = name;
			// Tables 1 to 5 are tried in order for an empty seat 0. First throws if all five are
			// taken.
			Room table = Enumerable.Range(1, 5).Select(i => State.GetRoom(CashCove.GameId, i.ToString(), 1)).First(r => r.Seats[0] == null);
			// With the seat already taken on the server, logging in goes straight to the table.
			State.SitDown(a, table, 0);
		}
		return name;
	}

	private static long Coin(string name)
	{
		lock (Server.Sync)
		{
			return State.FindAccount(name).Coin;
		}
	}

	/// <summary>
	/// The default wait is for the spin button's SPIN caption at the table. Other callers pass a
	/// lobby or free-game path.
	/// </summary>
	private static string[] LogIn(string name, string shown = "m_TopDesText \"SPIN\"")
	{
		return new[]
		{
			"until LoginPage/mLoginButton", "wait 20",
			"type DyUIRoot/LoginPage/mUserNameInputField " + name,
			"type DyUIRoot/LoginPage/mPasswordInputField pass1234",
			"click DyUIRoot/LoginPage/mLoginButton",
			"until " + shown, "wait 30",
		};
	}

	// Seeds the server's draws so that the next spin comes up as wanted; its cells are returned.
	private static CashCove.Cell[] NextSpin(Func<CashCove.Cell[], bool> wanted)
	{
		// Seeds are tried from 0 upward, and the first grid that fits is used. If no seed ever
		// fits, the loop does not end.
		for (int seed = 0; ; seed++)
		{
			CashCove.Cell[] grid = CashCove.Draw(new Random(seed));
			if (wanted(grid))
			{
				// The Random that drew the grid has already moved on, so a new one from the same
				// seed is stored. It repeats the same grid as long as nothing draws from it before
				// the spin.
				CashCove.Random = new Random(seed);
				return grid;
			}
		}
	}

	[Fact]
	public void SpinTurnsTheReelsPaysTheWinAndChargesTheBet()
	{
		string name = SeatedPlayer(100000);
		// The spin must pay at least one line and must not start the free game.
		CashCove.PayLine[] lines = CashCove.Evaluate(NextSpin(g => CashCove.Evaluate(g).Length > 0 && !CashCove.StartsFreeGame(CashCove.Evaluate(g))));
		long win = lines.Sum(l => l.winScore);
		string screen = Harness.Play(Lines.Of(LogIn(name), Spin, "wait 10", "echo turning", "show",
			"until Symbol Win Pays", "echo settling", "show", Spin, "until PRESS SPIN TO PLAY!", "wait 10", "show"));
		string turning = screen.Substring(screen.IndexOf("turning"));
		Assert.Contains("m_SpinButton/m_TopDesText \"STOP\"", turning);
		Assert.Contains("m_DefeatText \"Playing 243 ways with a bet multiplier of 1...\"", turning);
		string settling = screen.Substring(screen.IndexOf("settling"));
		Assert.Contains("m_SymbolWinText \"Symbol Win Pays " + lines[0].winScore + " x 1\"", settling);
		Assert.Contains("combination : " + lines[0].symbolList[0].Symbol, settling);
		string settled = settling.Substring(settling.IndexOf("PRESS SPIN TO PLAY!"));
		Assert.Contains("m_GameTotalWinText \"" + win.ToString("#,0") + "\"", settled);
		// Each spin costs 10 coins, so with a win of 50 the balance is 100,000 - 10 + 50 =
		// 100,040, shown as "100,040".
		Assert.Equal(100000 - 10 + win, Coin(name));
		Assert.Contains("m_JettonText \"" + (100000 - 10 + win).ToString("#,0") + "\"", settled);
	}

	[Fact]
	public void TheRoomFormListsTheTablesAndPlayEntersOne()
	{
		Harness.StartServer();
		string name = Harness.NewName("cc");
		int row;
		lock (Server.Sync)
		{
			State.AddAccount(name, "pass1234", 100000).NickName = name;
			// The form's rows start at 0, so if table 1 is free the row is 0 and its number shows
			// as 1.
			row = Enumerable.Range(1, 5).First(i => State.GetRoom(CashCove.GameId, i.ToString(), 1).Seats[0] == null) - 1;
		}
		string item = "click DyUIRoot/LobbyPageVertical/mLoopView/18", slot = "click DyUIRoot/UIRoomSlotMachineInLobby/m_DragonScroll/Viewport/Content/ViewForDragonsItem/18";
		string rows = "DyUIRoot/CashCove/m_DataItems/" + row + "/";
		string screen = Harness.Play(Lines.Of(LogIn(name, "LobbyPageVertical/mCoinText"), item, "wait 10", item, "until m_SlotMachineItemArray/18/m_TotalPlayerText \"",
			slot, "wait 10", slot, "until " + rows + "m_NumText \"", "show", "click " + rows + "m_PlayButton", "until m_TopDesText \"SPIN\"", "show"));
		Assert.Contains(rows + "m_NumText \"" + (row + 1) + "\"", screen);
		Assert.Contains(rows + "m_PlayBtnText \"PLAY\"", screen);
		Assert.Contains(Game + "m_PlayerInfoScp/m_JettonText \"100,000\"", screen);
		lock (Server.Sync)
		{
			// The room id is the table number, here the row plus one.
			Assert.Equal((row + 1).ToString(), State.FindAccount(name).Room.Id);
		}
	}

	[Fact]
	public void BetPastTheBalanceIsRefused()
	{
		// 5 coins are less than the 10-coin bet.
		string name = SeatedPlayer(5);
		string screen = Harness.Play(Lines.Of(LogIn(name), Spin, "until mContentText", "show", "hold " + Game + "m_SpinButton 20", "wait 5", "echo held", "show"));
		Assert.Contains("mContentText \"Not enough coins for this bet.\"", screen);
		// A hold turns auto-spin on, and both buttons' captions then tell how to cancel it.
		string held = screen.Substring(screen.IndexOf("held\n"));
		Assert.Contains("m_SpinButton/m_BotDesText \"HOLD TO CANCEL AUTO SPIN\"", held);
		Assert.Contains("m_SpinButtonV/m_BotDesText \"HOLD TO CANCEL AUTO SPIN\"", held);
		// The refused spin leaves the balance at 5.
		Assert.Equal(5, Coin(name));
	}

	[Fact]
	public void ScattersStartTheFreeSpinsWithTheirMultipliers()
	{
		string name = SeatedPlayer(100000);
		// Only the seeding matters here, so the returned grid is not used.
		NextSpin(g => CashCove.StartsFreeGame(CashCove.Evaluate(g)));
		string screen = Harness.Play(Lines.Of(LogIn(name), Spin, "until " + FreeGame, "until WAIT FOR FREE GAME START!", "show", Enumerable.Repeat("until x 1 x", 4).ToArray(), "show",
			Enumerable.Repeat("until m_MainGameRootLayer/m_MainGameRoot", 8).ToArray(), "echo over", "show"));
		// The multiplier after "x 1 x" lies from 1 to 5.
		Assert.Matches("m_SymbolWinText \"Symbol Win Pays \\d+ x 1 x [1-5]\"", screen);
		Assert.Contains("m_DefeatText \"WAIT FOR FREE GAME START!\"", screen);
		string after = screen.Substring(screen.LastIndexOf("over"));
		Assert.DoesNotContain(FreeGame, after);
		Assert.Contains("m_JettonText \"" + Coin(name).ToString("#,0") + "\"", after);
	}

	[Fact]
	public void FreeSpinsGoOnAfterTheProgramRestartsInTheFreeGame()
	{
		string name = SeatedPlayer(100000);
		NextSpin(g => CashCove.StartsFreeGame(CashCove.Evaluate(g)));
		// The player logs in again after the restart and waits for the free-game path, since the
		// server brings the player back into the free game.
		string screen = Harness.Play(Lines.Of(LogIn(name), Spin, "until " + FreeGame, "wait 30", "restart", LogIn(name, FreeGame), "echo back", "show",
			Enumerable.Repeat("until m_MainGameRootLayer/m_MainGameRoot", 8).ToArray(), "echo over", "show"));
		Assert.Contains(FreeGame, screen.Substring(screen.LastIndexOf("back")));
		string after = screen.Substring(screen.LastIndexOf("over"));
		Assert.DoesNotContain(FreeGame, after);
		Assert.Contains("m_JettonText \"" + Coin(name).ToString("#,0") + "\"", after);
	}

	[Fact]
	public void LeavingTheTableShowsTheLobbyWithTheServersBalance()
	{
		string name = SeatedPlayer(100000);
		// The grid must not start the free game, so the win, which may be 0, settles in one spin.
		long win = CashCove.Evaluate(NextSpin(g => !CashCove.StartsFreeGame(CashCove.Evaluate(g)))).Sum(l => l.winScore);
		string screen = Harness.Play(Lines.Of(LogIn(name), Spin, "wait 15", "until PRESS SPIN TO PLAY!", "until PRESS SPIN TO PLAY!",
			"click " + Game + "m_GameButtonScp/m_LeaveButton", "until mOkButton", "click DyUIRoot/MessageBoxPageVertical/mOkButton",
			"until LobbyPageVertical/mCoinText", "show"));
		Assert.Equal(100000 - 10 + win, Coin(name));
		Assert.Contains("DyUIRoot/LobbyPageVertical/mCoinText \"" + Coin(name) + "\"", screen);
		lock (Server.Sync)
		{
			// Leaving through the message box frees the seat on the server.
			Assert.Null(State.FindAccount(name).Room);
		}
	}
}
