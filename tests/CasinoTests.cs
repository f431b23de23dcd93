/*
 * Checks the roulette, oglok and sicbo tables opened from the lobby's number-games room page. A
 * static constructor shortens the server's round phases so that a round ends within a test. Each
 * test creates an account with NewPlayer, logs in through ToRoomPage, places and confirms chips,
 * and waits for the round's result. The balance the server holds is then compared with a payout
 * worked out from the result text parsed off the screen. After cuts the screen at an echoed mark
 * so each assert sees only what followed that step.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

// The number games' tables, roulette (7), oglok (12) and sicbo (13), from the lobby.
public class CasinoTests
{
	private const string Room = "DyUIRoot/NumberGameRoomPage/";
	private const string Roulette = "UIGame7Root/";
	private const string Cells = Roulette + "mTableChipsScp/mTableChipsItem24/";
	private const string Buttons = Roulette + "mTableButtonsScp/";

	/// <summary>
	/// Runs once before the class's first test. The phase lengths are set on the Casino type
	/// itself, so they hold for every table from then on.
	/// </summary>
	static CasinoTests()
	{
		GameServer.Casino.BetSeconds = 4;
		GameServer.Casino.StopSeconds = 0.3;
		GameServer.Casino.DealSeconds = 0.3;
		GameServer.Casino.ResultSeconds = 4;
	}

	// A new player of the server's, with a name and coins.
	private static string NewPlayer(long coin)
	{
		Harness.StartServer();
		string name = Harness.NewName("cas");
		lock (GameServer.Server.Sync)
		{
			GameServer.State.AddAccount(name, "pass1234", coin).NickName = name;
		}
		return name;
	}

	private static long Coin(string name)
	{
		lock (GameServer.Server.Sync)
		{
			return GameServer.State.FindAccount(name).Coin;
		}
	}

	// Logs in and opens the number games' room page from the lobby.
	private static string[] ToRoomPage(string name)
	{
		return new[]
		{
			"until LoginPage/mLoginButton", "wait 45",
			"type DyUIRoot/LoginPage/mUserNameInputField " + name,
			"type DyUIRoot/LoginPage/mPasswordInputField pass1234",
			"click DyUIRoot/LoginPage/mLoginButton",
			"until mNameText \"" + name + "\"", "wait 30",
			"click DyUIRoot/LobbyPageVertical/mLoopView/7", "wait 30",
			"click DyUIRoot/LobbyPageVertical/mLoopView/7", "until 1k-500k",
		};
	}

	/// <summary>
	/// Repeats the same until five times, since the result text comes only after the betting, stop
	/// and deal phases have passed.
	/// </summary>
	private static string[] UntilResult(string text)
	{
		return Enumerable.Repeat("until " + text, 5).ToArray();
	}

	// What the part of the screen after the echoed mark shows.
	private static string After(string screen, string mark)
	{
		// When a mark is echoed more than once the last one wins; when it is missing, LastIndexOf
		// gives -1 and Substring throws.
		return screen.Substring(screen.LastIndexOf(mark));
	}

	[Fact]
	public void RouletteChipsGoOnTheBoardAndComeOffByUndoClearDoubleSameAndConfirm()
	{
		// Places 1k on cell 4 and 1k on cell 5, and undo takes back the 5. Doubling turns the 4
		// into 2k, clear empties the board, and same finds no bets from a last round. A fresh 1k
		// on 4 is then confirmed, so only 1,000 is charged.
		string name = NewPlayer(100000);
		string screen = Harness.Play(Lines.Of(ToRoomPage(name),
			"click " + Room + "mRouletteItems/0", "until Place your bets",
			"click " + Cells + "mTableNumberChipsBtnHorizontal/4", "wait 5",
			"click " + Cells + "mTableNumberChipsBtnHorizontal/5", "wait 5",
			"click " + Buttons + "mUndoButtonH", "wait 5",
			"click " + Buttons + "mBet2xButtonH", "wait 5", "echo doubled", "show",
			"click " + Buttons + "mClearButtonH", "wait 5",
			"click " + Buttons + "mSameButtonH", "wait 5", "echo same", "show",
			"click " + Cells + "mTableNumberChipsBtnHorizontal/4", "wait 5",
			"click " + Buttons + "mConfirmButtonH", "wait 30", "echo confirmed", "show"));
		string doubled = After(screen, "doubled");
		// The doubled cell reads "2k" and the undone cell no longer carries a chip.
		Assert.Contains("mTableNumberChipsBtnHorizontal/4/Text/1 \"2k\"", doubled);
		Assert.DoesNotContain("mTableNumberChipsBtnHorizontal/5/Text \"1k\"", doubled);
		Assert.Contains("mInfoText \"You had no bets last round.\"", After(screen, "same"));
		Assert.Contains("mConfirmBetTextH \"1,000\"", After(screen, "confirmed"));
		Assert.Equal(99000, Coin(name));
	}

	[Fact]
	public void RouletteWheelPaysByItsBallAndThePanelsShowTheRound()
	{
		string name = NewPlayer(100000);
		string screen = Harness.Play(Lines.Of(ToRoomPage(name),
			"click " + Room + "mRouletteItems/1", "until Place your bets",
			"click " + Roulette + "mTableChipsScp/mTableChipsItem36/mTableNumberChipsBtnHorizontal/19", "wait 5",
			"click " + Roulette + "mTableChipsScp/mTableChipsItem36/mTableExternalBtnHorizontal/19", "wait 5",
			"click " + Buttons + "mConfirmButtonH", UntilResult("mBallText"), "wait 15", "echo result", "show",
			"click " + Buttons + "mHistoryButton", "wait 20", "echo history", "show",
			"click " + Buttons + "mStatisticButton", "wait 20", "echo statistic", "show",
			"click " + Buttons + "mPayoutButton", "wait 20", "echo payout", "show"));
		// Reads the ball from the result screen; the payout and lit cells below all follow from
		// it.
		int ball = int.Parse(Regex.Match(After(screen, "result"), "mBallText \"(\\d+)\"").Groups[1].Value);
		// A straight bet on 20 pays 35 to 1 on the 36-ball table, the second dozen (13 to 24) 2 to 1; the ball's cells are lit.
		long won = (ball == 20 ? 36000 : 0) + (ball > 12 && ball <= 24 ? 3000 : 0);
		Assert.Equal(98000 + won, Coin(name));
		// The net result is shown in thousands when positive: ball 20 gives (39000 - 2000) / 1000,
		// shown as "+37k", and ball 15 gives "+1k". Anything outside the dozen shows "-2000".
		Assert.Contains("mWinLoseText \"" + (won > 2000 ? "+" + (won - 2000) / 1000 + "k" : "-2000") + "\"", After(screen, "result"));
		Assert.Contains("mTableChipsItem36/mTableNumberChipsBtnHorizontalForLighting/" + (ball - 1) + "/Neibu", After(screen, "result"));
		// Dozen cells start at index 18: balls 1 to 12 light 18, 13 to 24 light 19 (the cell that
		// was bet), and 25 to 36 light 20.
		Assert.Contains("mTableChipsItem36/mTableExternalBtnHorizontalForLighting/" + (18 + (ball - 1) / 12) + "/Neibu", After(screen, "result"));
		Assert.Contains("/Text/2 \"BET\"", After(screen, "history"));
		Assert.Contains("mHistoryTestsH/0/Text \"" + ball + "\"", After(screen, "statistic"));
		Assert.Contains("/Text/1 \"1 : 35\"", After(screen, "payout"));
	}

	[Fact]
	public void RouletteFiftyBallTablePaysANumberAndAHeadAndLightsTheBallsCells()
	{
		string name = NewPlayer(100000);
		string screen = Harness.Play(Lines.Of(ToRoomPage(name),
			"click " + Room + "mRouletteItems/2", "until Place your bets", "click " + Buttons + "mBetChipsButtonsK/1", "wait 5",
			"click " + Roulette + "mTableChipsScp/mTableChipsItem50/mTableNumberChipsBtnHorizontal/37", "wait 5",
			"click " + Roulette + "mTableChipsScp/mTableChipsItem50/mTableExternalBtnHorizontal/16", "wait 5",
			"click " + Buttons + "mConfirmButtonH", UntilResult("mBallText"), "wait 15", "echo result", "show"));
		// The % 50 turns a shown 50 into 0, the first cell.
		int ball = int.Parse(Regex.Match(After(screen, "result"), "mBallText \"(\\d+)\"").Groups[1].Value) % 50;
		// 5k on 37 pays 49 to 1, 5k on the head of 30 to 39 pays 9 to 1; the cell of 50 is the first, the 0.
		Assert.Equal(90000 + (ball == 37 ? 250000 : 0) + (ball / 10 == 3 ? 50000 : 0), Coin(name));
		Assert.Contains("mTableChipsItem50/mTableNumberChipsBtnHorizontalForLighting/" + ball + "/Neibu", After(screen, "result"));
		// Head cells start at index 13, so the head of 30 to 39 is cell 16, the one that was bet.
		Assert.Contains("mTableChipsItem50/mTableExternalBtnHorizontalForLighting/" + (13 + ball / 10) + "/Neibu", After(screen, "result"));
	}

	[Fact]
	public void RouletteChipPastTheBalanceIsRefused()
	{
		// 3000 coins cannot cover the 5k chip picked next, so the chip must be refused and nothing
		// charged.
		string name = NewPlayer(3000);
		string screen = Harness.Play(Lines.Of(ToRoomPage(name),
			"click " + Room + "mRouletteItems/0", "until Place your bets",
			"click " + Buttons + "mBetChipsButtonsK/1", "wait 5",
			"click " + Cells + "mTableNumberChipsBtnHorizontal/4", "wait 5", "show"));
		Assert.Contains("mInfoText \"You do not have enough coins.\"", screen);
		Assert.DoesNotContain("mTableNumberChipsBtnHorizontal/4/Text/1 \"5k\"", screen);
		Assert.Equal(3000, Coin(name));
	}

	[Fact]
	public void LiveStreamPlaysTheTablesStreamUntilPaused()
	{
		string name = NewPlayer(100000);
		string screen = Harness.Play(Lines.Of(ToRoomPage(name),
			"click " + Room + "mRouletteItems/2", "until Place your bets", "echo playing", "show",
			"click " + Roulette + "m_LiveStream/m_VedioPlayButton", "wait 5", "echo paused", "show"));
		// Only a playing stream pauses on the first tap; paused, the table shows its offline notice.
		Assert.DoesNotContain("m_LiveStream/m_LiveOffInfoGo", After(screen, "playing").Split("paused")[0]);
		Assert.Contains("m_LiveStream/m_LiveOffInfoGo", After(screen, "paused"));
	}

	[Fact]
	public void OglokPaysAFaceOnceForEachDieThatShowsIt()
	{
		string name = NewPlayer(100000);
		string screen = Harness.Play(Lines.Of(ToRoomPage(name),
			"click " + Room + "mOglokButton", "until Place your bets",
			"click UIGame12Root/mTableChipsScp/mTableChipsItem/mAreaButtons/2", "wait 5",
			"click UIGame12Root/mTableButtonsScp/mConfirmButtonH", UntilResult("mResultText \""), "echo result", "show",
			"click UIGame12Root/mTableButtonsScp/m_HistoryButton", "wait 20", "echo history", "show"));
		// The result text is the dice separated by spaces, for example "3 5 3".
		string dice = Regex.Match(After(screen, "result"), "mResultText \"([1-6 ]+)\"").Groups[1].Value;
		int threes = dice.Split(' ').Count(d => d == "3");
		// The 1k stake comes back with 1k for each three, so two threes give 102000 and no three
		// leaves 99000.
		Assert.Equal(threes == 0 ? 99000 : 100000 + 1000 * threes, Coin(name));
		// The history row ends with two spaces and then the same dice text.
		Assert.Contains("  " + dice + "\"", After(screen, "history"));
	}

	[Fact]
	public void SicboSettlesSmallAndAFaceByTheThreeDiceAndItsPanelsShowTheRound()
	{
		string name = NewPlayer(100000);
		string screen = Harness.Play(Lines.Of(ToRoomPage(name),
			"click " + Room + "mSicboPage/mTableBtn", "wait 5",
			"click " + Room + "mSicboPage/mTable1Btn", "until Place your bets",
			"click UIGame13Root/mTableChipsScp/mAreaButtons/0", "wait 5",
			"click UIGame13Root/mTableChipsScp/mAreaButtons/46", "wait 5",
			"click UIGame13Root/mTableButtonsScp/mConfirmButtonH", UntilResult("mSumText"), "echo result", "show",
			"click UIGame13Root/mTableButtonsScp/m_HistoryButton", "wait 20", "echo history", "show",
			"click UIGame13Root/mTableButtonsScp/m_RecordButton", "wait 20", "echo record", "show",
			"click UIGame13Root/mTableButtonsScp/m_PaymentButton", "wait 20", "echo payment", "show"));
		// Reads the three dice from the first history row, shaped as a number, two spaces, the
		// dice, two spaces and a number; Skip(1) drops the whole-match group.
		int[] dice = Regex.Match(After(screen, "history"), "item0/Text \"\\d+  (\\d) (\\d) (\\d)  \\d+\"").Groups.Cast<Group>().Skip(1).Select(g => int.Parse(g.Value)).ToArray();
		int sum = dice.Sum();
		bool triple = dice.Distinct().Count() == 1;
		int ones = dice.Count(d => d == 1);
		// Two 1k chips leave 98000. For dice 1 1 4: the sum 6 is small and not a triple, paying
		// 2000, and two ones pay 1000 + 2000. That totals 5000 and a balance of 103000.
		long back = (!triple && sum <= 10 ? 2000 : 0) + (ones > 0 ? 1000 + 1000 * ones : 0);
		Assert.Equal(98000 + back, Coin(name));
		Assert.Contains("mSumText \"" + sum + "\"", After(screen, "result"));
		Assert.Contains("mKuangkuangRoot/0/Text \"" + sum + "\"", After(screen, "record"));
		// The payment panel lists the bet of 2k and the balance of 98k after it.
		Assert.Contains("  BET  2k  98k\"", After(screen, "payment"));
	}

	[Fact]
	public void LeavingATableShowsTheLobbyWithTheBalanceTheServerHolds()
	{
		string name = NewPlayer(100000);
		// Only one 1k chip is confirmed before leaving, so the lobby must show 99000.
		string screen = Harness.Play(Lines.Of(ToRoomPage(name),
			"click " + Room + "mRouletteItems/0", "until Place your bets",
			"click " + Cells + "mTableNumberChipsBtnHorizontal/4", "wait 5",
			"click " + Buttons + "mConfirmButtonH", "wait 5",
			"click " + Buttons + "mLeaveButton", "wait 5",
			"click " + Roulette + "mBoxInfoScp/mButtonOk", "until mCoinText \"99000\"", "show"));
		// The confirmed chip still plays after the player has left, so only the screen is checked.
		Assert.Contains("DyUIRoot/LobbyPageVertical/mCoinText \"99000\"", screen);
		// After the last coin text, no widget of the roulette table is left on screen.
		Assert.DoesNotContain("UIGame7Root", screen.Substring(screen.LastIndexOf("mCoinText")));
	}
}
