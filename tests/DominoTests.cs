using System.Collections.Generic;
using System.Linq;
using Xunit;

// The domino table (game 5), against the server stand-in: a player of the test's own sits
// at a table of its own stake, with the server's two players.
[Collection("Shared tables, draws and engine")] // the point table's tests sit at the same stakes' tables
public class DominoTests
{
	private const string Seat = "UIGame5Root/mPlayerRoot/PlayerInfo_0 (0)/mUIGame4PlayerPokerGame";

	// The player's clock runs: it is his turn.
	private const string MyTurn = "until " + Seat + "/mTimeCutdown/mCutTimeImage2";

	// Logs in, opens the domino room page from the lobby, takes the table of the stake (1 to 5) and
	// sits down with the take-in the coin page offers.
	private static string[] AtTable(string account, int stake, params string[] lines)
	{
		Harness.StartServer();
		lock (GameServer.Server.Sync)
		{
			GameServer.State.AddAccount(account, "pw", 1000000);
		}
		return new[]
		{
			"until LoginPage/mLoginButton", "wait 45",
			"type DyUIRoot/LoginPage/mUserNameInputField " + account,
			"type DyUIRoot/LoginPage/mPasswordInputField pw",
			"click DyUIRoot/LoginPage/mLoginButton",
			"until LobbyPageVertical/mNameText", "wait 30",
			"click DyUIRoot/LobbyPageVertical/mLoopView/5", "wait 60",
			"click DyUIRoot/LobbyPageVertical/mLoopView/5",
			"until DuominoRoomPageVertical/mHomeButton", "wait 10",
			"click DyUIRoot/DuominoRoomPageVertical/mRoomTypeButtons/" + (stake - 1),
			"until UIGame5Root/mPlayerRoot", "wait 10",
			"click UIGame5Root/mPlayerRoot/PlayerInfo_1 (1)/mSitdownButton",
			"until TakeCoinPageForVertical/mBuyBtn", "wait 5",
			"click DyUIRoot/TakeCoinPageForVertical/mBuyBtn",
			"until " + Seat + "/mNickName",
		}.Concat(lines).ToArray();
	}

	// The player (chair 4 of the seat clicked, dealt after the server's players at chairs 0 and 1)
	// gets 0-6, 1-5, 2-4 and 3-3: six god.
	private static List<int> SixGod()
	{
		return new List<int> { 0, 11, 6, 22, 44, 15, 55, 66, 24, 1, 2, 33 };
	}

	[Fact]
	public void APlayerChecksPeeksHisSixGodGoesAllInWinsAndFoldsTheNextHand()
	{
		string account = Harness.NewName("dom");
		GameServer.Domino.StackedTiles = SixGod();
		string screen = Harness.Play(AtTable(account, 1,
			MyTurn, "click UIGame5Root/mTurnBar/mCheckButton",
			"until " + Seat + "/mCuopai2D/Card", "show",
			"click " + Seat + "/mBigCardGo", "wait 5",
			"click " + Seat + "/mBigCardGo",
			MyTurn, "click UIGame5Root/mTurnBar/mAllInButton",
			"click UIGame5Root/mTurnBar/mConfirmButton",
			"until " + Seat + "/mPlayerResult/mWinTextGameObject", "until Six God", "show",
			"wait 150", MyTurn, "click UIGame5Root/mTurnBar/mFoldButton", "wait 10",
			"click UIGame5Root/mBackButton", "until MessageBoxPageVertical/mOkButton", "wait 10",
			"click DyUIRoot/MessageBoxPageVertical/mOkButton", "until LobbyPageVertical/mCoinText"));
		Assert.Contains(Seat + "/mCuopai2D/Card <mHolderCardSprites1>", screen);
		string result = screen.Substring(screen.LastIndexOf("Camera"));
		Assert.Contains(Seat + "/mCardTypeAndFee \"Six God\"", result);
		Assert.Contains(Seat + "/mPlayerResult/mWinTextImg/4", result);
		Assert.DoesNotContain(Seat + "/mPlayerResult/mWinTextImg/0", result);
		// took 20000 to the table, won the two others' 20000 each, lost the next hand's blind
		Assert.Equal(1000000 + 2 * 20000 - 100, GameServer.State.FindAccount(account).Coin);
	}

	// 1050 taken in, 950 after the blind, three pots (900) bet: the next prompt's least bet (100) is over the
	// 50 left, and the amount offered is those 50, all in.
	[Fact]
	public void AStackBelowTheLeastBetIsOfferedAllIn()
	{
		string account = Harness.NewName("short");
		string[] lines = AtTable(account, 1,
			MyTurn, "click UIGame5Root/mTurnBar/mThreePotButton", "click UIGame5Root/mTurnBar/mConfirmButton", "wait 30",
			MyTurn, "show");
		lock (GameServer.Server.Sync)
		{
			GameServer.State.FindAccount(account).Coin = 1050;
		}
		Assert.Contains("UIGame5Root/mTurnBar/mTotalText \"50\"", Harness.Play(lines));
	}

	[Fact]
	public void ABoughtJackpotPaysASixGodAndShowsTheWinPage()
	{
		string account = Harness.NewName("jack");
		GameServer.Domino.StackedTiles = SixGod();
		string screen = Harness.Play(AtTable(account, 2,
			"click UIGame5Root/mJackpotButton",
			"until Game5JackpotPage/mBuyJackpot/m500Button", "wait 10",
			"click DyUIRoot/Game5JackpotPage/mBuyJackpot/m500Button",
			"until Jackpot bought: 500 each round.", "show",
			MyTurn, "click UIGame5Root/mTurnBar/mCheckButton", "wait 30",
			MyTurn, "click UIGame5Root/mTurnBar/mCheckButton",
			"until Game5WinJackpotPage/mContentText \"25000\"", "show"));
		Assert.Contains("Jackpot bought: 500 each round.", screen);
		Assert.Contains("DyUIRoot/Game5WinJackpotPage/mContentText \"25000\"", screen);
		// the coins hold the chips at the table: won the two others' blinds, paid the stake, won the jackpot
		Assert.Equal(1000000 + 2 * 500 - 500 + 25000, GameServer.State.FindAccount(account).Coin);
		lock (GameServer.Server.Sync)
		{
			// the lobby's winners list: a six god (type 1)
			Assert.Contains(GameServer.LobbyPages.Jackpots["5"], w => w.type == 1 && w.win == 25000);
		}
	}

	[Fact]
	public void TheTablesChatProfileRulesAndHistoryPagesOpen()
	{
		string account = Harness.NewName("page");
		string screen = Harness.Play(AtTable(account, 3,
			"click UIGame5Root/mChatButton",
			"until mShorMsgPrefabObj(Clone)/mItemText", "wait 10",
			"click DyUIRoot/Game5ChatPageForVertical/UIGame5ChatPage/0/mShorMsgRootObj/mShorMsgPrefabObj(Clone)/mItemButton",
			"until PlayerInfo_0 (0)/mTalk/mContentWord", "show",
			"click " + Seat + "/mHeadButton",
			"until Game5ProfilePage/mNameText", "wait 10",
			"click UIGame5Root/mMenuButton",
			"until Game5BackPageForVertical/mRulesButton", "wait 10",
			"click DyUIRoot/Game5BackPageForVertical/mRulesButton",
			"until Game5RulesPageForVertical/mPage1RightBtn",
			MyTurn, "click UIGame5Root/mTurnBar/mFoldButton",
			"until mPlayerResult/mWinTextGameObject", "wait 30",
			"click UIGame5Root/mHistoryButton",
			"until Game5HistoryPage/mGameNumText \"1\"", "show"));
		Assert.Contains("UIGame5Root/mPlayerRoot/PlayerInfo_0 (0)/mTalk/mContentWord", screen);
		Assert.Contains("DyUIRoot/Game5ProfilePage/UIGame5ProfilePage/0/mNameText \"" + account + "\"", screen);
		Assert.Contains("DyUIRoot/Game5ProfilePage/UIGame5ProfilePage/0/mChipsAllRow/mChipsAll \"800,000\"", screen); // the coins off the table
		Assert.Contains("DyUIRoot/Game5RulesPageForVertical/mPage1RightBtn", screen);
		Assert.Contains("DyUIRoot/Game5HistoryPage/mGameNumText \"1\"", screen);
	}

	// The player checks and leaves while his chips count up: the count's end finds the seat gone, which
	// the tween library takes care of.
	[Fact]
	public void BackToTheLobbyShowsTheBalanceTheServerHolds()
	{
		string account = Harness.NewName("back");
		string screen = Harness.Play(AtTable(account, 4,
			MyTurn, "click UIGame5Root/mTurnBar/mCheckButton", "wait 3",
			"click UIGame5Root/mBackButton",
			"until MessageBoxPageVertical/mOkButton", "wait 10",
			"click DyUIRoot/MessageBoxPageVertical/mOkButton",
			"until LobbyPageVertical/mCoinText", "wait 30", "show"));
		long coin = GameServer.State.FindAccount(account).Coin;
		Assert.Equal(1000000 - 5000, coin);
		Assert.Contains("DyUIRoot/LobbyPageVertical/mCoinText \"" + coin + "\"", screen);
		Assert.DoesNotContain("Exception", Harness.LastErrors);
		Assert.Null(GameServer.State.FindAccount(account).Room);
	}

	[Fact]
	public void HandTypesAreJudgedFromTheTilesHalves()
	{
		Assert.Equal(DominoTextId.KEY_GAME5_WIN_TYPE_SIX_GOD, CardTypeJudgeLogic.JudgeCardType(new[] { 6, 15, 24, 33 }));
		Assert.Equal(DominoTextId.KEY_GAME5_WIN_TYPE_TWIN_SERIES, CardTypeJudgeLogic.JudgeCardType(new[] { 0, 11, 44, 66 }));
		Assert.Equal(DominoTextId.KEY_GAME5_WIN_TYPE_BIG_SERIES, CardTypeJudgeLogic.JudgeCardType(new[] { 66, 56, 55, 34 }));
		Assert.Equal(DominoTextId.KEY_GAME5_WIN_TYPE_SMALL_SERIES, CardTypeJudgeLogic.JudgeCardType(new[] { 1, 12, 2, 3 }));
		Assert.Equal(DominoTextId.KEY_NONE, CardTypeJudgeLogic.JudgeCardType(new[] { 1, 25, 36, 46 }));
	}
}
