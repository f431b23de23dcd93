/*
 * Plays Texas Hold'em and seven-card poker tables through scripted client lines and checks both
 * the screen text and the server's state. Helpers build lists of lines: NewPlayer creates the
 * account, LogIn logs it in, EnterTexas reaches a table and SitAtTexas takes seat 2 with the
 * offered buy-in. Until repeats one wait line. Scripts carry "---" lines, and each test splits the
 * returned text on them, so parts[n] holds the text after the nth marker. This file reads and
 * writes server state, including accounts and Poker.StackedDeck, only inside lock(Server.Sync).
 */
using System.Collections.Generic;
using System.Linq;
using GameServer;
using Xunit;

// The poker tables, Texas Hold'em (game 4) and seven-card poker (game 6).
[Collection("Poker decks")] // the server deals the next table's hand from the deck a test stacks
public class PokerTests
{
	// A new player with coins, logged in and in the lobby.
	private static List<string> LogIn(Account a)
	{
		// Ends with a short wait after the lobby name appears, so following lines start from a
		// settled lobby.
		return new List<string>
		{
			"until LoginPage/mLoginButton", "wait 45",
			"type DyUIRoot/LoginPage/mUserNameInputField " + a.Name,
			"type DyUIRoot/LoginPage/mPasswordInputField " + a.Password,
			"click DyUIRoot/LoginPage/mLoginButton", "until LobbyPageVertical/mNameText", "wait 10",
		};
	}

	/// <summary>
	/// The account gets password "pw123" and the given coins, and its nickname is set to its name.
	/// The history check matches a.NickName, and the jackpot check matches a.Name.
	/// </summary>
	private static Account NewPlayer(long coin)
	{
		lock (Server.Sync)
		{
			Account a = State.AddAccount(Harness.NewName("p"), "pw123", coin);
			a.NickName = a.Name;
			return a;
		}
	}

	// From the lobby into Texas table room.
	private static string[] EnterTexas(string room, int roomType)
	{
		// Lobby item 4 opens the Texas game. The room-type button index is roomType - 2, so type 2
		// picks button 0 and type 3 picks button 1. The room string selects the entry in
		// mItemArray.
		return new[]
		{
			"click DyUIRoot/LobbyPageVertical/mLoopView/4", "until Blind:",
			"click DyUIRoot/RoomPageVertical/mRoomTypeButton/" + (roomType - 2), "until RoomPageVertical/mItemArray/" + room + "/mIndexText",
			"click DyUIRoot/RoomPageVertical/mItemArray/" + room + "/mRoomPageItemButton", "until mRoomText", "wait 10",
		};
	}

	// Sits at Texas table room with the whole buy-in the page offers.
	private static List<string> SitAtTexas(Account a, string room, int roomType)
	{
		// The seat is always 2, the seat the tests later read as the player's own.
		List<string> lines = LogIn(a);
		lines.AddRange(EnterTexas(room, roomType));
		lines.AddRange(new[]
		{
			"click UIGame4Root/mPlayerArray/2/mSitdownButton", "wait 10",
			"click DyUIRoot/TakeCoinPageForVertical/mBuyBtn",
		});
		return lines;
	}

	/// <summary>
	/// For example, Until("UIGame4Root/mRaiseButton", 4) yields four identical "until
	/// UIGame4Root/mRaiseButton" lines.
	/// </summary>
	private static IEnumerable<string> Until(string text, int times)
	{
		return Enumerable.Repeat("until " + text, times);
	}

	[Fact]
	public void TexasHandIsPlayedInTurnAndSettledThenTheLobbyShowsTheServersBalance()
	{
		Account a = NewPlayer(10000);
		List<string> lines = SitAtTexas(a, "1", 2);
		lines.AddRange(new[] { "until CheckCardPage", "click UIGame4Root/mPlayerArray/2/mUIGame4PlayerPokerGame/mHeadButton", "wait 10", "show", "--- raise" });
		lines.AddRange(Until("UIGame4Root/mRaiseButton", 4));
		lines.AddRange(new[] { "click UIGame4Root/mRaiseButton", "--- fold" });
		lines.AddRange(Until("UIGame4Root/mFoldButton", 4));
		lines.AddRange(new[] { "click UIGame4Root/mFoldButton", "--- call" });
		lines.AddRange(Until("UIGame4Root/mCallButton", 10));
		lines.AddRange(new[] { "click UIGame4Root/mCallButton", "--- bet" });
		lines.AddRange(Until("UIGame4Root/mRaiseButton", 4));
		lines.AddRange(new[] { "click UIGame4Root/mRaiseButton", "--- all in" });
		lines.AddRange(Until("UIGame4Root/mAllInButton", 4));
		lines.AddRange(new[] { "click UIGame4Root/mAllInButton", "--- result" });
		lines.AddRange(Until("Game4ResultPage/mResultItemArray", 6));
		lines.AddRange(new[]
		{
			"show", "wait 300",
			"click UIGame4Root/mMenuButton", "wait 10", "click DyUIRoot/Game4BackPageForVertical/mStandOprButton", "wait 30",
			"click UIGame4Root/mMenuButton", "wait 10", "click DyUIRoot/Game4BackPageForVertical/mBackToLobbyButton", "wait 10",
			"click DyUIRoot/MessageBoxPageVertical/mOkButton", "until LobbyPageVertical/mCoinText", "wait 10", "show",
		});
		// The markers are raise, fold, call, bet, all in and result, so parts[6] holds everything
		// from the result onward, including the lobby shown at the end.
		string[] parts = Harness.Play(lines.ToArray()).Split("---");
		Assert.Contains("DyUIRoot/CheckCardPageForVertical", parts[0]);
		// The account started with 10,000, so showing 8,000 off the table means 2,000 went to the
		// buy-in.
		Assert.Contains("/mChipsAll \"Total coins: 8,000\"", parts[0]); // the coins held off the table
		Assert.Contains("DyUIRoot/Game4ResultPage/mResultItemArray", parts[6]);
		// The lock keeps a.Room and a.Coin steady while they are compared with the lobby's coin
		// text.
		lock (Server.Sync)
		{
			Assert.Null(a.Room);
			Assert.Contains("DyUIRoot/LobbyPageVertical/mCoinText \"" + a.Coin + "\"", parts[6]);
		}
	}

	[Fact]
	public void LeavingTheTableClosesItsPagesSoTheNextVisitsMenuCloses()
	{
		List<string> lines = LogIn(NewPlayer(10000));
		lines.AddRange(EnterTexas("1", 2));
		lines.AddRange(new[]
		{
			"click UIGame4Root/mMenuButton", "wait 10", "click DyUIRoot/Game4BackPageForVertical/mBackToLobbyButton", "wait 10",
			"click DyUIRoot/MessageBoxPageVertical/mOkButton", "until LobbyPageVertical/mCoinText", "wait 10", "show", "echo ---",
		});
		lines.AddRange(EnterTexas("1", 2));
		lines.AddRange(new[] { "click UIGame4Root/mMenuButton", "wait 10", "click DyUIRoot/Game4BackPageForVertical/mCloseButton", "wait 40", "show" });
		// parts[0] is the lobby after the first visit, and parts[1] is the table after the menu
		// was closed on the second visit.
		string[] parts = Harness.Play(lines.ToArray()).Split("---");
		Assert.DoesNotContain("Game4BackPage", parts[0]);
		// The menu button being listed shows the table is still open after the close click.
		Assert.Contains("UIGame4Root/mMenuButton", parts[1]);
		Assert.DoesNotContain("Game4BackPage", parts[1]);
	}

	[Fact]
	public void TexasJackpotChatAndProfile()
	{
		Account a = NewPlayer(20000);
		lock (Server.Sync)
		{
			// seats 0 and 1 (the server's players) get 2-3 and 4-5 of clubs, the player (seat 2) two aces,
			// the board the other aces: four of a kind wins the table jackpot.
			Poker.StackedDeck = new[] { 34, 35, 36, 37, 1, 17, 33, 49, 13, 29, 45 };
		}
		// Table 3 uses room type 3, which is room-type button 1.
		List<string> lines = SitAtTexas(a, "3", 3);
		lines.AddRange(new[] { "click UIGame4Root/mBuyJackpot/m500Button", "until TipsPage", "show", "--- checks" });
		// One check on each of the four streets. Each check first waits up to four times for the
		// check button.
		for (int street = 0; street < 4; street++)
		{
			lines.AddRange(Until("UIGame4Root/mCheckButton", 4));
			lines.Add("click UIGame4Root/mCheckButton");
		}
		lines.AddRange(Until("WinJackpotPage/mContentText", 6));
		lines.AddRange(new[]
		{
			"wait 90", "show", "--- chat",
			"click UIGame4Root/mChatButton", "wait 10",
			"click DyUIRoot/Game4ChatPageForVertical/ChatPageH/mShorMsgRootObj/mShorMsgPrefabObj(Clone)/mItemButton",
			"until mContentWord", "show", "--- profile",
			"click UIGame4Root/mPlayerArray/0/mUIGame4PlayerPokerGame/mHeadButton", "wait 10", "show",
		});
		// The markers are checks, chat and profile, which give parts[1] to parts[3] after the
		// jackpot-buy text in parts[0].
		string[] parts = Harness.Play(lines.ToArray()).Split("---");
		Assert.Contains("You play the jackpot for 50 each hand.", parts[0]);
		Assert.Contains("DyUIRoot/WinJackpotPage/mContentText \"1000\"", parts[1]);
		lock (Server.Sync)
		{
			// the lobby's winners list: four of a kind (type 3) at table 3
			Assert.Contains(LobbyPages.Jackpots[Poker.Texas], w => w.name == a.Name && w.type == 3 && w.win == 1000 && w.roomId == 3);
		}
		Assert.Contains("mTalk/mContentWord \"Hello everyone!\"", parts[2]);
		// Seat 0 holds one of the server's players, so its profile shows that player's name
		// instead of the account's.
		Assert.Contains("Game4ProfilePageForVertical/mNameText \"Bot 1\"", parts[3]);
	}

	[Fact]
	public void SevenPokerRoundsFulPositionHistoryRulesAndBackToTheLobby()
	{
		Account a = NewPlayer(100000);
		lock (Server.Sync)
		{
			// the first round's cards: 2♦ 3♦ 6♦ 8♣, then 9♦ K♦ 5♠, a flush of diamonds
			Poker.StackedDeck = new[] { 2, 3, 6, 40, 9, 13, 53 };
		}
		List<string> lines = LogIn(a);
		lines.AddRange(new[]
		{
			"click DyUIRoot/LobbyPageVertical/mLoopView/6", "wait 60", "click DyUIRoot/LobbyPageVertical/mLoopView/6",
			"until mIdText \"002\"", "until mIdText \"002\"", "click DyUIRoot/SevenPokerRootVertical/mItemCatch/2/mEnterButton",
			"until mRoomIdText", "until mRoomIdText", "wait 30",
			"click UIGame6Root/mUserBar/mConvertButton", "wait 10",
			"click DyUIRoot/Game6ButChipsPage/mAddTenButton", "click DyUIRoot/Game6ButChipsPage/mConfirmButton", "wait 60",
		});
		// Four bet clicks. The first three are followed by a wait of 60 and the last by a wait of
		// 15.
		for (int round = 0; round < 4; round++)
		{
			lines.AddRange(new[] { "click UIGame6Root/mUserBar/mBetButton", round < 3 ? "wait 60" : "wait 15" });
		}
		lines.AddRange(new[] { "show", "until mChipsValueTexts/3/Text \"1\"", "show", "--- FUL" });
		lines.AddRange(new[]
		{
			"until mUniqueIdText \"00000001\"", "until mUniqueIdText \"00000001\"", "until mUniqueIdText \"00000001\"", "click UIGame6Root/mUserBar/mFullHouseBtn", "wait 10", "click DyUIRoot/Game6EditFULPage/mSelectButton/4",
			"click DyUIRoot/Game6EditFULPage/mConfirmButton", "until FUL 4", "show", "--- rules",
			"click UIGame6Root/mRulerButton", "wait 5", "click DyUIRoot/Game6RulesPage/mPage1RightBtn", "show",
			"click DyUIRoot/Game6RulesPage/mCloseButton", "click UIGame6PositionChange/mChangeButton", "wait 30",
			"click UIGame6Root/mExitButton", "wait 5", "click DyUIRoot/Game6TishiPage/mOkButton",
			"until LobbyPageVertical/mCoinText", "wait 10", "show", "--- history",
			"click DyUIRoot/LobbyPageVertical/mLoopView/6", "wait 60", "click DyUIRoot/LobbyPageVertical/mLoopView/6",
			"until mIdText \"002\"", "click DyUIRoot/SevenPokerRootVertical/mItemCatch/2/mHistoryButton",
			"until mPlayerText \"" + a.NickName + "\"", "show",
		});
		// The markers are FUL, rules and history. The lobby shown after leaving the table falls
		// before "--- history", so it lands in parts[2].
		string[] parts = Harness.Play(lines.ToArray()).Split("---");
		Assert.Contains("UIGame6Root/mGameChips/mChipsValueTexts/3/Text \"1\"", parts[0]);
		// Card images 4 to 6 must show the stacked deck's last three cards, in order and on
		// adjacent lines.
		Assert.Contains("UIGame6Root/mCardPoker/mCardImages/4 <9D>\nUIGame6Root/mCardPoker/mCardImages/5 <13D>\nUIGame6Root/mCardPoker/mCardImages/6 <5S>", parts[0]);
		Assert.Contains("UIGame6Root/mGameChips/mTFFULText \"FUL 4\"", parts[1]);
		Assert.Contains("DyUIRoot/Game6RulesPage", parts[2]);
		// The history's bet total is expected to be 4 after the four rounds of bet clicks.
		Assert.Contains("DyUIRoot/Game6HistoryPage/mBetText \"Bet: 4\"", parts[3]);
		lock (Server.Sync)
		{
			Assert.Null(a.Room);
			// parts[2] holds the lobby shown after the exit, so its coin text must equal the
			// server's balance for the account.
			Assert.Contains("DyUIRoot/LobbyPageVertical/mCoinText \"" + a.Coin + "\"", parts[2]);
		}
	}
}
