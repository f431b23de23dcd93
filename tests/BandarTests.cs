/*
 * Builds each test as a script of client steps: type, click, wait, until, show, echo and restart.
 * Harness.Play runs the script and returns the printed screens as text. ToRoomPage creates the
 * account under the server's lock and returns the steps that log in and open a game's room page.
 * Each test appends its table steps, then Until and a final show. The asserts check paths and
 * quoted texts in the printed screens against the balance the server holds.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

// The Bandar games (8 DaDu, 9 Q, 10 ADuQ, 11 Sakong): a table picked in the room page or by
// the quick seat, sitting as a player or as the bandar, the bet, the dice or cards, the result
// against the bandar, the table's pages and the way back to the lobby. Each test has its own account
// and table, as the server keeps both between tests.
public class BandarTests
{
	// A new account with coins, logged in, its lobby showing game gameId's room page.
	private static List<string> ToRoomPage(string name, string gameId)
	{
		// The server runs alongside the test, so its account list is changed only under its lock.
		lock (GameServer.Server.Sync)
		{
			// The expected balances below count from these 500,000 coins, and the password typed
			// at login is "pw" followed by the name.
			GameServer.State.AddAccount(name, "pw" + name, 500000).NickName = name;
		}
		string loop = "click DyUIRoot/LobbyPageVertical/mLoopView/" + gameId;
		// Only the lines are returned; nothing happens until Harness.Play runs them. The game's
		// lobby item is clicked twice, with waits around each click.
		return new List<string> { "until LoginPage/mLoginButton", "wait 45",
			"type DyUIRoot/LoginPage/mUserNameInputField " + name, "type DyUIRoot/LoginPage/mPasswordInputField pw" + name,
			"click DyUIRoot/LoginPage/mLoginButton", "until LobbyPageVertical/mNameText", "wait 30", loop, "wait 30", loop, "wait 30" };
	}

	// Lines that wait (a few seconds of the server's time) until the screen shows text.
	private static IEnumerable<string> Until(string text)
	{
		// Four identical until lines give a slow text up to four times one line's wait before the
		// script goes on.
		return Enumerable.Repeat("until " + text, 4);
	}

	private static long Coin(string name)
	{
		// This is the balance the server holds, which may differ from what the screen printed.
		return GameServer.State.FindAccount(name).Coin;
	}

	[Fact]
	public void DaDuPlayerBetsAndIsPaidAgainstTheBandarsDice()
	{
		string name = Harness.NewName("dadu");
		List<string> lines = ToRoomPage(name, "8");
		// The table's 20,000 buy-in does not appear in the expected balance, so the account's coin
		// still counts the chips at the table.
		lines.AddRange(new[] { "click DyUIRoot/BandarDaDuRoomPage/mContent/8202/mPlayItemButton", "until UIGame8Root/minStakes \"1,000\"",
			"click UIGame8Root/tab8/2/mSitButton", "type DyUIRoot/BandarBuy/mTakeInput 20000", "click DyUIRoot/BandarBuy/mOkButton",
			"until BandarStakes/mBetInput", "type DyUIRoot/BandarStakes/mBetInput 5000", "click DyUIRoot/BandarStakes/mOkButton" });
		lines.AddRange(Until("tab8/2/mResultText"));
		lines.Add("show");
		string screen = Harness.Play(lines.ToArray());
		// Seat 0 is the bandar's, taken by one of the server's bots.
		Assert.Contains("UIGame8Root/tab8/0/mNameText \"Bot", screen);
		Assert.Contains("UIGame8Root/tab8/2/mBetText \"5,000\"", screen);
		// The result is either +5,000 or -5,000. A win gives 500,000 + 5,000 = 505,000, and a loss
		// gives 495,000.
		bool won = screen.Contains("UIGame8Root/tab8/2/mResultText \"+5,000\"");
		Assert.True(won || screen.Contains("UIGame8Root/tab8/2/mResultText \"-5,000\""));
		Assert.Equal(won ? 505000 : 495000, Coin(name));
	}

	[Fact]
	public void QBetPastTheChipsIsRefusedThenTilesAreShownAndSettled()
	{
		string name = Harness.NewName("bdq");
		List<string> lines = ToRoomPage(name, "9");
		// The 8,000 bet is more than the 5,000 taken in, so it is refused and the input still
		// holds it at the first show. The 3,000 bet after it is accepted.
		lines.AddRange(new[] { "click DyUIRoot/BandarQRoomPage/mContent/9201/mPlayItemButton", "until UIGame9Root/roomNum \"9201\"",
			"click UIGame9Root/tab8/1/mSitButton", "type DyUIRoot/BandarQBuy/mTakeInput 5000", "click DyUIRoot/BandarQBuy/mOkButton",
			"until BandarQStakes/mBetInput", "type DyUIRoot/BandarQStakes/mBetInput 8000", "click DyUIRoot/BandarQStakes/mOkButton", "wait 5", "show",
			"type DyUIRoot/BandarQStakes/mBetInput 3000", "click DyUIRoot/BandarQStakes/mOkButton", "until UIGame9Root/HandCard/BigCardBkg",
			"click UIGame9Root/HandCard/BigCardBkg" });
		lines.AddRange(Until("tab8/1/mResultText"));
		lines.Add("show");
		string screen = Harness.Play(lines.ToArray());
		// The first result text comes after the first show, so the text before it holds only that
		// show.
		int result = screen.IndexOf("UIGame9Root/tab8/1/mResultText");
		Assert.Contains("DyUIRoot/BandarQStakes/mBetInput [8000]", screen.Substring(0, result));
		Assert.Contains("UIGame9Root/tab8/1/mBetText \"3,000\"", screen);
		// Each tile's two halves are printed as digit|digit, followed by a one-digit total.
		Assert.Matches("UIGame9Root/tab8/1/mCardText \"\\d\\|\\d \\d\\|\\d = \\d\"", screen);
		// 500,000 plus or minus the 3,000 bet.
		Assert.Contains(Coin(name), new long[] { 497000, 503000 });
	}

	[Fact]
	public void ADuQQuickSeatDealsTilesThatThePlayerSmashes()
	{
		string name = Harness.NewName("aduq");
		List<string> lines = ToRoomPage(name, "10");
		// The nine-seat tab picked before is kept when the quick seat is opened again.
		lines.AddRange(new[] { "until mContent/10201/", "echo rooms", "show", "click DyUIRoot/BandarADuQRoomPage/mQuickSeatButton", "click DyUIRoot/BandarADuQSeat/mPlayerLimitTapBar/1",
			"click DyUIRoot/BandarADuQSeat/mCloseButton", "wait 2", "click DyUIRoot/BandarADuQRoomPage/mQuickSeatButton", "wait 2",
			"click DyUIRoot/BandarADuQSeat/mSearchBtn", "until UIGame10Root/minStakes \"1,000\"",
			"click UIGame10Root/tab9/3/mSitButton", "type DyUIRoot/BandarADuQBuy/mTakeInput 10000", "click DyUIRoot/BandarADuQBuy/mOkButton",
			"until UIGame10Root/HandCard/BigCardBkg", "click UIGame10Root/HandCard/BigCardBkg", "wait 5", "click UIGame10Root/HandCard/BigCardBkg" });
		lines.AddRange(Until("tab9/3/mResultText"));
		lines.Add("show");
		// the program starts again at the table: the stakes are the player's 1,000 (the bandar stakes none)
		lines.AddRange(new[] { "restart", "until LoginPage/mLoginButton", "wait 30", "type DyUIRoot/LoginPage/mUserNameInputField " + name,
			"type DyUIRoot/LoginPage/mPasswordInputField pw" + name, "click DyUIRoot/LoginPage/mLoginButton", "until UIGame10Root/AllStakes \"", "echo back", "show" });
		string screen = Harness.Play(lines.ToArray());
		// a table's row shows its bet limits beside the bandar's buy-in
		string row = "DyUIRoot/BandarADuQRoomPage/mContent/10201/";
		// Harness.Shown reads the quoted text printed for a path, here the three texts of table
		// 10201's row.
		Assert.Equal(("50,000", "1,000", "10,000"), (Harness.Shown(screen, row + "mBounderText"), Harness.Shown(screen, row + "mMinText"), Harness.Shown(screen, row + "mMaxText")));
		Assert.Contains("UIGame10Root/roomNum \"<color=#FFDE00>Beginner</color>    10202\"", screen);
		// The player typed no bet, and the bet shown is 1,000, the table's least stake.
		Assert.Contains("UIGame10Root/tab9/3/mBetText \"1,000\"", screen);
		Assert.Matches("UIGame10Root/tab9/3/mCardText \"\\d\\|\\d \\d\\|\\d = \\d\"", screen);
		Assert.Contains(Coin(name), new long[] { 499000, 501000 });
		// Reading only after the back mark picks the stakes printed after the restart and login.
		Assert.Equal("1,000", Harness.Shown(screen.Substring(screen.IndexOf("back\n")), "UIGame10Root/AllStakes"));
	}

	[Fact]
	public void SakongPlayerSitsAsTheBandarAndSettlesWithTheOtherPlayer()
	{
		string name = Harness.NewName("sak");
		List<string> lines = ToRoomPage(name, "11");
		// The bandar button replaces a typed take-in, and the wait ends when seat 0 shows a 1,000
		// bet.
		lines.AddRange(new[] { "click DyUIRoot/BandarSaKongRoomPage/mContent/11201/mPlayItemButton", "until UIGame11Root/roomNum \"11201\"",
			"click UIGame11Root/tab6/1/imgSit", "click DyUIRoot/SaKongBuy/mBandarButton", "click DyUIRoot/SaKongBuy/mOkButton",
			"until tab6/0/addCoinNum \"1,000\"" });
		lines.AddRange(Until("tab6/1/winOrLoss/Text"));
		lines.Add("show");
		string screen = Harness.Play(lines.ToArray());
		Assert.Contains("UIGame11Root/tab6/1/playerName \"" + name + "\"", screen);
		// No stakes page opens while the player sits as the bandar.
		Assert.DoesNotContain("SaKongStakes", screen);
		Assert.Contains(Coin(name), new long[] { 499000, 501000 });
	}

	[Fact]
	public void TablePagesStakesHistoryRulesAndTheLiveStream()
	{
		string name = Harness.NewName("pages");
		List<string> lines = ToRoomPage(name, "11");
		lines.AddRange(new[] { "click DyUIRoot/BandarSaKongRoomPage/mContent/11202/mPlayItemButton", "until UIGame11Root/roomNum \"11202\"",
			"click UIGame11Root/tab6/3/imgSit", "type DyUIRoot/SaKongBuy/mTakeInput 20000", "click DyUIRoot/SaKongBuy/mOkButton",
			"until SaKongStakes/mRangeText", "show", "click DyUIRoot/SaKongStakes/mOkButton" });
		lines.AddRange(Until("tab6/3/winOrLoss/Text"));
		lines.AddRange(new[] { "click UIGame11Root/history", "until mHistoryObj/mRecordText \"", "click UIGame11Root/rules", "wait 5", "show",
			"click DyUIRoot/SaKongRules/close", "click UIGame11Root/m_LiveStream/m_VedioPlayButton", "wait 5", "show",
			"click UIGame11Root/m_LiveStream/m_VedioPlayButton", "wait 5", "show" });
		// Each printed screen starts with a line reading Camera. After the split, index 0 is the
		// text before the first show, and index n is the nth show.
		string[] screens = Regex.Split(Harness.Play(lines.ToArray()), "^Camera$", RegexOptions.Multiline);
		Assert.Contains("DyUIRoot/SaKongStakes/mRangeText \"1,000 - 10,000\"", screens[1]);
		// Table 11202's history row holds its 1,000 stake.
		Assert.Contains("UIGame11Root/mHistoryObj/mRecordText \"1 11202 1,000", screens[2]);
		Assert.Contains("DyUIRoot/SaKongRules/title1 \"Sakong Rules\"", screens[2]);
		Assert.DoesNotContain("SaKongRules", screens[3]);
		// After the first press of the play button, the network tip shows and the live-off info
		// does not. After the second press, the live-off info shows.
		Assert.Contains("m_LiveStream/m_NetTipsRootGo", screens[3]);
		Assert.DoesNotContain("m_LiveStream/m_LiveOffInfoGo", screens[3]);
		Assert.Contains("m_LiveStream/m_LiveOffInfoGo", screens[4]);
	}

	[Fact]
	public void BackToTheLobbyAfterTheRoundShowsTheCoinsTheServerHolds()
	{
		string name = Harness.NewName("back");
		List<string> lines = ToRoomPage(name, "8");
		// Table 8301's least stake is 10,000. The stakes page is confirmed without typing, and the
		// balance moves by 10,000 either way.
		lines.AddRange(new[] { "click DyUIRoot/BandarDaDuRoomPage/mContent/8301/mPlayItemButton", "until UIGame8Root/minStakes \"10,000\"",
			"click UIGame8Root/tab8/1/mSitButton", "type DyUIRoot/BandarBuy/mTakeInput 40000", "click DyUIRoot/BandarBuy/mOkButton",
			"until BandarStakes/mBetInput", "click DyUIRoot/BandarStakes/mOkButton" });
		lines.AddRange(Until("tab8/1/mResultText"));
		lines.Add("click UIGame8Root/renRoom");
		lines.AddRange(Until("LobbyPageVertical/mCoinText"));
		lines.Add("wait 30");
		lines.Add("show");
		string screen = Harness.Play(lines.ToArray());
		long coin = Coin(name);
		Assert.Contains(coin, new long[] { 490000, 510000 });
		// The lobby prints the coin without thousands separators, so it matches the server's
		// number as written.
		Assert.Contains("DyUIRoot/LobbyPageVertical/mCoinText \"" + coin + "\"", screen);
		// The text after the last lobby name printed must hold no trace of the game's root.
		Assert.DoesNotContain("UIGame8Root", screen.Substring(screen.LastIndexOf("DyUIRoot/LobbyPageVertical/mNameText")));
	}
}
