/*
 * Checks the lobby's pages by logging in through the client with Lobby, which puts the login steps
 * in front of any script and waits until the lobby shows a name. Each test then opens one page and
 * checks both what it shows and what the server records. Some tests use accounts the server
 * already holds; others create fresh ones under Server.Sync so their balances and records start
 * empty. AfterATexasHand plays and folds one Texas hand, leaving a round for the history and
 * record pages to list.
 */
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

// The lobby pages (bank, mail, store, settings, profile, announcements, jackpot, quick
// seat), against the server stand-in.
[Collection("Poker decks")] // its Texas hands would take the deck that PokerTests stacks
public class LobbyPagesTests
{
	/// <summary>
	/// The lines are run only once the lobby shows a name.
	/// </summary>
	private static string[] Lobby(string account, string password, params string[] lines)
	{
		return new[]
		{
			"until LoginPage/mLoginButton", "wait 45",
			"type DyUIRoot/LoginPage/mUserNameInputField " + account,
			"type DyUIRoot/LoginPage/mPasswordInputField " + password,
			"click DyUIRoot/LoginPage/mLoginButton",
			"until LobbyPageVertical/mNameText \"",
		}.Concat(lines).ToArray();
	}

	[Fact]
	public void BankRefusesAnEmptyWithdrawal()
	{
		// The withdrawal is submitted without an amount being typed.
		string screen = Harness.Play(Lobby("alice", "alice123",
			"click DyUIRoot/LobbyPageVertical/mBankButton",
			"until BankPageVertical/mHistoryPageV", "wait 10",
			"click DyUIRoot/BankPageVertical/mWithdrawSubmitV",
			"until must not be empty", "show"));
		Assert.Contains("\"Withdrawal amount must not be empty.\"", screen);
	}

	// The live app's build (LoginManager.NORMAL_APP_LIVE_ID): the lobby's bank is the Gartaro page, whose
	// withdrawal takes the amount typed on its keypad from the coins and lists it among the records.
	[Fact]
	public void TheLiveAppsBankIsTheGartaroPageAndWithdraws()
	{
		// A fresh account, so the balance starts at exactly 100000.
		string account = Harness.NewName("live");
		lock (GameServer.Server.Sync)
		{
			GameServer.State.AddAccount(account, "pw", 100000);
		}
		const string page = "DyUIRoot/BankPage_gartaroVertical";
		string keypad = "click " + page + "/mInputNumPage/";
		// The identifier option makes the client start as the live app's build.
		string screen = Harness.PlayWith("--identifier " + LoginManager.NORMAL_APP_LIVE_ID, Lobby(account, "pw",
			"click DyUIRoot/LobbyPageVertical/mBankButton", "until BankPage_gartaroVertical/mHistoryPageV", "wait 10",
			"click " + page + "/mBankTapArrayV/0", "until mWithdrawBalanceV \"100,000\"",
			"click " + page, // the amount's field, which opens the keypad
			keypad + "mNumberButton/5", keypad + "mNumberButton/0", keypad + "mNumberButton/0", keypad + "mOkBtn",
			"click " + page + "/mWithdrawSubmitV", "until mHistoryItemTemplateV(Clone)/amount \"500\"", "wait 10", "show"));
		Assert.Contains(page + "/mHistoryItemContentV/mHistoryItemTemplateV(Clone)/depositWithdraw \"Withdraw\"", screen);
		// The lobby prints the balance with no thousands separator.
		Assert.Contains("DyUIRoot/LobbyPageVertical/mCoinText \"99500\"", screen);
		Assert.Equal(99500, GameServer.State.FindAccount(account).Coin);
	}

	[Fact]
	public void MailGoesToTheServiceDeskWhichReadsIt()
	{
		// A unique title lets the desk's inbox find this mail among the mails of earlier runs;
		// Single below throws unless exactly one mail has it.
		string title = Harness.NewName("Question");
		string sent = Harness.Play(Lobby("alice", "alice123",
			"click DyUIRoot/LobbyPageVertical/mMailButton",
			"click DyUIRoot/MailPageVertical/m_SendButtonV",
			"type DyUIRoot/SendMailPageVertical/mTitleInputField " + title,
			"type DyUIRoot/SendMailPageVertical/mContentField Where is my bonus?",
			"click DyUIRoot/SendMailPageVertical/mSendButton",
			"until Your mail has been sent.",
			"click DyUIRoot/MailPageVertical/m_OutboxButtonV",
			"until " + title, "show"));
		Assert.Contains("m_MailItemPrefabV(Clone)/mContentDesText \"" + title + "\"", sent);

		// A second play logs in as the service desk account, which opens the mail and replies to
		// it.
		string read = Harness.Play(Lobby("service", "service123",
			"click DyUIRoot/LobbyPageVertical/mMailButton",
			"until " + title,
			"click DyUIRoot/MailPageVertical/m_RootObjectV/m_MailItemPrefabV(Clone)/mButton",
			"until alice: Where is my bonus?", "wait 30", "show",
			"click DyUIRoot/MailPageVertical/m_ReadPageReplyBtnV",
			"type DyUIRoot/SendMailPageVertical/mTitleInputField Re " + title,
			"type DyUIRoot/SendMailPageVertical/mContentField It is on its way.",
			"click DyUIRoot/SendMailPageVertical/mSendButton", "until Your mail has been sent."));
		Assert.Contains("m_ReadPageTitleV \"" + title + "\"", read);
		GameServer.Account desk = GameServer.State.FindAccount("service");
		// The mail is marked read on the server once the desk has opened it.
		Assert.True(GameServer.LobbyPages.Inbox[desk].Single(m => m.title == title).isReaded);

		// the desk's reply reaches the writer
		string reply = Harness.Play(Lobby("alice", "alice123",
			"click DyUIRoot/LobbyPageVertical/mMailButton", "until Re " + title,
			"click DyUIRoot/MailPageVertical/m_RootObjectV/m_MailItemPrefabV(Clone)/mButton", "until m_ReadPageContentV \"Service:", "show"));
		Assert.Contains("m_ReadPageTitleV \"Re " + title + "\"", reply);
		Assert.Contains("m_ReadPageContentV \"Service: It is on its way.\"", reply);
	}

	[Fact]
	public void StoreListsProductsAndAnUnpaidPurchaseGivesNoCoins()
	{
		// Reads the balance before the purchase so that it can be compared after it.
		long coin = GameServer.State.FindAccount("dave").Coin;
		string screen = Harness.Play(Lobby("dave", "dave123",
			"click DyUIRoot/LobbyPageVertical/mBankButton",
			"until m_BuyButton", "show",
			"click DyUIRoot/StorePage/m_ProductContent/m_ProductItemPrefab(Clone)/m_BuyButton",
			"until Do you want to buy",
			"click DyUIRoot/MessageBoxPageVertical/mOkButton",
			"until Purchase failed", "wait 30", "show"));
		// The product list includes an item of 8,000,000 chips.
		Assert.Contains("m_ChipsValueText \"8,000,000\"", screen);
		Assert.Contains("mTitleText \"Purchase Failed\"", screen);
		Assert.Equal(coin, GameServer.State.FindAccount("dave").Coin);
	}

	[Fact]
	public void SettingsKeepMusicAndSoundChangeLanguageAndLogOut()
	{
		string screen = Harness.Play(Lobby("alice", "alice123",
			"click DyUIRoot/LobbyPageVertical/mSettingButton",
			"click DyUIRoot/SettingPageVertical/mMusicButton",
			"click DyUIRoot/SettingPageVertical/mSoundButton",
			"restart").Concat(Lobby("alice", "alice123",
			"click DyUIRoot/LobbyPageVertical/mSettingButton", "show",
			"click DyUIRoot/SettingPageVertical/mSettingDropdown/mDropDownBtn",
			"click DyUIRoot/SettingPageVertical/mSettingDropdown/mDropDownBtn",
			"click DyUIRoot/SettingPageVertical/mSettingDropdown/mListViewGo/1",
			"wait 5", "show",
			"click DyUIRoot/SettingPageVertical/mLogoutButton",
			"click DyUIRoot/MessageBoxPageVertical/mOkButton",
			"until LoginPage/mLoginButton", "echo out", "show")).ToArray());
		Assert.Contains("SettingPageVertical/mMusicImage <mCloseSprite>", screen);
		Assert.Contains("SettingPageVertical/mSoundImage <mCloseSprite>", screen);
		// The settings title changes to the chosen language's text.
		Assert.Contains("SettingPageVertical/mTitleText \"ตั้งค่า\"", screen);
		// The "out\n" mark is the echo line itself; after it only the login page remains.
		Assert.Contains("DyUIRoot/LoginPage/mLoginButton", screen.Substring(screen.IndexOf("out\n")));
		Assert.DoesNotContain("DyUIRoot/LobbyPageVertical", screen.Substring(screen.IndexOf("out\n")));
		Assert.DoesNotContain("DyUIRoot/SettingPageVertical", screen.Substring(screen.IndexOf("out\n")));
	}

	[Fact]
	public void ProfileAvatarShowsInTheLobby()
	{
		string screen = Harness.Play(Lobby("bob", "bob123",
			"click DyUIRoot/LobbyPageVertical/mPlayerInfo/mHeadButton",
			"until ProfilePage/mRootObject/mHeadItemPrefab(Clone)",
			"click DyUIRoot/ProfilePage/mRootObject/mHeadItemPrefab(Clone)/mHeadItemButton",
			"until mPlayerInfo/mHeadImage <actor_head_0>", "show"));
		Assert.Contains("LobbyPageVertical/mPlayerInfo/mHeadImage <actor_head_0>", screen);
		// Picking the first head sets the account's icon to "0" on the server.
		Assert.Equal("0", GameServer.State.FindAccount("bob").Icon);
	}

	[Fact]
	public void AdvertAnnouncementBonusAndTutorialOpenAndClose()
	{
		// Points the ad address at the server's own port so the ad page opens on login; finally
		// clears it again for the tests that follow.
		GameServer.State.Data.adUrl = "http://127.0.0.1:" + GameServer.Server.Port + "/bundles/4";
		try
		{
			string screen = Harness.Play(Lobby("alice", "alice123",
				"until urlAdsPage/mCloseBtn",
				"click DyUIRoot/urlAdsPage/mCloseBtn",
				"click DyUIRoot/LobbyPageVertical/mAnnouncementButton",
				"until AnnouncementPage/mYesButton", "show",
				"click DyUIRoot/AnnouncementPage/mYesButton",
				"click DyUIRoot/LobbyPageVertical/mBonusButton",
				"click DyUIRoot/BonusPage/mBackButton",
				"click DyUIRoot/LobbyPageVertical/mTutorialButton",
				"click DyUIRoot/TutorialPage/mBackButton",
				"wait 5", "echo closed", "show"));
			// The announcement shows the server's rules text.
			Assert.Contains("AnnouncementPage/mContentText \"" + GameServer.State.Data.rules + "\"", screen);
			string closed = screen.Substring(screen.IndexOf("closed"));
			Assert.DoesNotContain("DyUIRoot/urlAdsPage", closed);
			Assert.DoesNotContain("DyUIRoot/AnnouncementPage", closed);
			Assert.DoesNotContain("DyUIRoot/BonusPage", closed);
			Assert.DoesNotContain("DyUIRoot/TutorialPage", closed);
		}
		finally
		{
			GameServer.State.Data.adUrl = "";
		}
	}

	[Fact]
	public void TheLotteryPagesReturnButtonClosesIt()
	{
		string screen = Harness.Play(Lobby("alice", "alice123", "wait 30",
			"click DyUIRoot/LobbyPageVertical/mLoopView/40", "wait 30", "click DyUIRoot/LobbyPageVertical/mLoopView/40",
			"until LotteryPage/countryBtn/1/Image/TextTotal", "click DyUIRoot/LotteryPage/returnCountry", "wait 10", "echo back", "show"));
		string back = screen.Substring(screen.IndexOf("back\n"));
		// The whole screen, not only the part after the mark, must be free of exceptions.
		Assert.DoesNotContain("exception", screen);
		Assert.DoesNotContain("DyUIRoot/LotteryPage", back);
		Assert.Contains("LobbyPageVertical/mNameText \"alice\"", back);
	}

	[Fact]
	public void TheLobbyMarqueeShowsTheServersNews()
	{
		string screen = Harness.Play(Lobby("alice", "alice123", "until mBroadcast/m_ValueTextH \"", "show"));
		// The marquee shows the server's news text.
		Assert.Contains("LobbyPageVertical/mBroadcast/m_ValueTextH \"" + GameServer.State.Data.news + "\"", screen);
	}

	[Fact]
	public void JackpotAndQuickSeatShowTheServersFigures()
	{
		Harness.StartServer();
		GameServer.Account a;
		lock (GameServer.Server.Sync)
		{
			// Records a jackpot win by an existing account in room 12 with the figure 345678,
			// which the jackpot page must list.
			GameServer.LobbyPages.AddJackpotWin("4", 1, GameServer.State.FindAccount("bob"), 12, 345678);
			a = GameServer.State.AddAccount(Harness.NewName("q"), "pw123", 10000);
			a.NickName = a.Name;
		}
		string screen = Harness.Play(Lobby(a.Name, "pw123",
			"click DyUIRoot/LobbyPageVertical/mJackpotButton",
			"until 345678", "show",
			"click DyUIRoot/JackpotPage/mBackButton",
			"click DyUIRoot/LobbyPageVertical/mQuickSeatButton",
			"until mPlayerLimitTapBar/4/Image", "echo seats", "show",
			"click DyUIRoot/QuickSeatPage/mSearchBtn", "until UIGame4Root/mRoomText \"", "echo table", "show"));
		// The jackpot page's first row shows the winner's nickname, the hand and the room.
		Assert.Contains("mContent/0/name \"bobby\"", screen);
		Assert.Contains("mContent/0/prize \"Royal Flush\"", screen);
		Assert.Contains("mContent/0/roomId \"12\"", screen);
		// The seats part runs from the "seats" mark to the echoed "table" line.
		string seats = screen.Substring(screen.IndexOf("seats"), screen.IndexOf("\ntable\n") - screen.IndexOf("seats"));
		// The smallest Texas tables the server opens seat 6 players (button 4); the search takes the player to such a table.
		Assert.Contains("QuickSeatPage/mPlayerLimitTapBar/4\n", seats);
		Assert.DoesNotContain("QuickSeatPage/mPlayerLimitTapBar/7\n", seats);
		Assert.DoesNotContain("QuickSeatPage/mPlayerLimitTapBar/0\n", seats);
		string table = screen.Substring(screen.IndexOf("\ntable\n"));
		lock (GameServer.Server.Sync)
		{
			// The search seated the player at a Texas table, and its room text gives that table's
			// id with the blinds 10/20.
			Assert.Equal(GameServer.Poker.Texas, a.Room.GameId);
			Assert.Contains("UIGame4Root/mRoomText \"Table " + a.Room.Id + "  10/20\"", table);
		}
		// The quick-seat page has closed once the table opens.
		Assert.DoesNotContain("DyUIRoot/QuickSeatPage", table);
	}

	// A new player folds a hand at Texas table 2 and comes back to the lobby.
	private static string[] AfterATexasHand(out GameServer.Account a, params string[] lines)
	{
		// A fresh account with 10000 coins, so its history and records hold only this hand.
		Harness.StartServer();
		lock (GameServer.Server.Sync)
		{
			a = GameServer.State.AddAccount(Harness.NewName("h"), "pw123", 10000);
			a.NickName = a.Name;
		}
		// Opens beginner table 2 and sits in seat 2, buying in and folding when it is the player's
		// turn. The player then stands up and goes back to the lobby through the table's menu.
		return Lobby(a.Name, "pw123", new[]
		{
			"wait 10", "click DyUIRoot/LobbyPageVertical/mLoopView/4", "until Blind:",
			"click DyUIRoot/RoomPageVertical/mRoomTypeButton/0", "until RoomPageVertical/mItemArray/2/mIndexText",
			"click DyUIRoot/RoomPageVertical/mItemArray/2/mRoomPageItemButton", "until mRoomText", "wait 10",
			"click UIGame4Root/mPlayerArray/2/mSitdownButton", "wait 10",
			"click DyUIRoot/TakeCoinPageForVertical/mBuyBtn",
			"until UIGame4Root/mFoldButton", "until UIGame4Root/mFoldButton", "click UIGame4Root/mFoldButton",
			"until Game4ResultPage/mResultItemArray", "wait 30",
			"click UIGame4Root/mMenuButton", "wait 10", "click DyUIRoot/Game4BackPageForVertical/mStandOprButton", "wait 30",
			"click UIGame4Root/mMenuButton", "wait 10", "click DyUIRoot/Game4BackPageForVertical/mBackToLobbyButton", "wait 10",
			"click DyUIRoot/MessageBoxPageVertical/mOkButton", "until LobbyPageVertical/mCoinText", "wait 10",
		}.Concat(lines).ToArray());
	}

	[Fact]
	public void PlayHistoryListsTheTexasHandPlayed()
	{
		string screen = Harness.Play(AfterATexasHand(out GameServer.Account a,
			"click DyUIRoot/LobbyPageVertical/mHistoryButton", "until mDateText \"", "show"));
		lock (GameServer.Server.Sync)
		{
			// Exactly one hand is recorded for this account on the server.
			Assert.Single(GameServer.LobbyPages.TexasHands[a]);
		}
		// the player's own seat comes first, the hand's blinds and table beside the board
		Assert.Contains("HistoryPage/mGame4PlayerAray/0/mUIGame4PlayerPokerGame/mNickName \"" + a.Name + "\"", screen);
		Assert.Contains("HistoryPage/mRoomInfoValueText \"10/20\"", screen);
		// The table id shows the beginner room and table 2, padded to three digits.
		Assert.Contains("HistoryPage/mRoomInfoIDText \"TableBeginner 002\"", screen);
		Assert.Contains("HistoryPage/mPublicPokerArray/4 <", screen);
		Assert.Contains("HistoryPage/mHistoryPageItemArray/0/mDateText", screen);
		// One hand gives one history row and no second.
		Assert.DoesNotContain("HistoryPage/mHistoryPageItemArray/1/mDateText", screen);
	}

	[Fact]
	public void RecordsListTheDayAndItsRounds()
	{
		const string page = "DyUIRoot/BankRecordPageVertical/";
		const string slots = "DyUIRoot/UIRoomSlotMachineInLobby/m_DragonScroll/Viewport/Content/ViewForDragonsItem/25";
		string screen = Harness.Play(AfterATexasHand(out GameServer.Account a,
			"click DyUIRoot/LobbyPageVertical/mLoopView/25", "wait 10", "click DyUIRoot/LobbyPageVertical/mLoopView/25",
			"until m_SlotMachineItemArray/25/m_TotalPlayerText \"", "click " + slots, "wait 10", "click " + slots, "wait 10",
			"click DyUIRoot/NostrumGems/mHistory", "until mTransItemTemplate(Clone)/winlose \"", "show", "echo rounds",
			"click " + page + "mTransItemContent/mTransItemTemplate(Clone)/winlose", "until mWlItemTemplate(Clone)/ref \"", "show"));
		GameServer.LobbyPages.Round round;
		lock (GameServer.Server.Sync)
		{
			// Single throws unless the fresh account has exactly one round.
			round = GameServer.LobbyPages.Rounds[a].Single();
		}
		string rounds = screen.Substring(screen.IndexOf("rounds\n"));
		// The round's change appears both on its day row and in the total.
		Assert.Contains(page + "mTransItemContent/mTransItemTemplate(Clone)/winlose \"" + round.change + "\"", screen);
		Assert.Contains(page + "mBottleTotal/winlose \"" + round.change + "\"", screen);
		// The round's reference is "PK" followed by its periode.
		Assert.Contains(page + "mWlItemContent/mWlItemTemplate(Clone)/ref \"PK" + round.periode + "\"", rounds);
		Assert.Contains(page + "mWlItemContent/mWlItemTemplate(Clone)/card \"Community Cards: [", rounds);
		Assert.Contains(page + "pageShowText \"Page 1/1\"", rounds);
	}

	[Fact]
	public void SlotListShowsTheServersGamesAndOpensTheChosenRoomPage()
	{
		const string list = "DyUIRoot/UIRoomSlotMachineInLobby/";
		string screen = Harness.Play(Lobby("bob", "bob123", "wait 10",
			"click DyUIRoot/LobbyPageVertical/mLoopView/18", "wait 10", "click DyUIRoot/LobbyPageVertical/mLoopView/18",
			"until m_SlotMachineItemArray/25/m_TotalPlayerText \"", "show", "echo chosen",
			"click " + list + "m_DragonScroll/Viewport/Content/ViewForDragonsItem/17", "wait 10",
			"click " + list + "m_DragonScroll/Viewport/Content/ViewForDragonsItem/17", "until m_Content/0/m_NumText", "show"));
		string chosen = screen.Substring(screen.IndexOf("chosen"));
		// The screen is cut at "chosen": the list part comes before it and the room page after it.
		screen = screen.Substring(0, screen.IndexOf("chosen"));
		foreach (string game in new[] { "17", "18", "19", "20", "21", "25" })
		{
			// listed with its players (other tests may sit at its tables), not yet downloaded
			Assert.Matches(Regex.Escape(list + "m_SlotMachineItemArray/" + game + "/m_TotalPlayerText \"") + "\\d+\"", screen);
			// The two download roots show for every listed game.
			Assert.Contains(list + "m_SlotMachineItemArray/" + game + "/m_DownloadNeedRootGo\n", screen);
			Assert.Contains(list + "m_SlotMachineItemArray/" + game + "/m_DownloadUIRootGo\n", screen);
		}
		// a game the server does not offer stays hidden
		Assert.Contains(list + "m_SlotMachineItemArray/16/m_NoGameAndHideRoot\n", screen);
		// the five dragons' room page with the server's rooms
		Assert.Contains("DyUIRoot/FiveDragonNew/m_Content/0/m_NumText \"1\"", chosen);
		// The games list has closed once the chosen room page opens.
		Assert.DoesNotContain(list + "m_GameListRoot\n", chosen);
	}
}

// The account's records open a five-dragon round's record (it shares the five dragons' tables with their tests).
[Collection("Game17")]
public class LobbyPagesRoundRecordTests
{
	[Fact]
	public void ARecordRowOpensTheFiveDragonRoundsRecord()
	{
		GameServer.Account a;
		Harness.StartServer();
		lock (GameServer.Server.Sync)
		{
			a = GameServer.State.AddAccount(Harness.NewName("r"), "pw123", 5000);
			a.NickName = a.Name;
			// Clears any rows other tests stacked, so the spin below draws normally.
			GameServer.FiveDragonNew.StackedRows.Clear();
		}
		const string buttons = "UIGame17NewRoot/m_GameButtonScp/";
		const string slots = "DyUIRoot/UIRoomSlotMachineInLobby/m_DragonScroll/Viewport/Content/ViewForDragonsItem/25";
		string[] login = { "until LoginPage/mLoginButton", "wait 30", "type DyUIRoot/LoginPage/mUserNameInputField " + a.Name,
			"type DyUIRoot/LoginPage/mPasswordInputField pw123", "click DyUIRoot/LoginPage/mLoginButton", "until LobbyPageVertical/mNameText", "wait 30" };
		string screen = Harness.Play(login.Concat(new[]
		{
			"click DyUIRoot/LobbyPageVertical/mLoopView/17", "wait 30", "click DyUIRoot/LobbyPageVertical/mLoopView/17",
			"until m_Content/1/m_PlayButton", "click DyUIRoot/UIRoomFiveDragonNewForVertical/m_Content/1/m_PlayButton",
			"until UIGame17NewRoot/m_GameTextScp/m_RoomIdText", "wait 10",
			"click " + buttons + "m_TurboH", "wait 5", "click " + buttons + "m_SpinButtonH", "wait 60",
			"click " + buttons + "m_LeaveButtonH", "until MessageBoxPageVertical/mOkButton", "click DyUIRoot/MessageBoxPageVertical/mOkButton",
			"until LobbyPageVertical/mCoinText", "wait 10",
			"click DyUIRoot/LobbyPageVertical/mLoopView/25", "wait 10", "click DyUIRoot/LobbyPageVertical/mLoopView/25",
			"until m_SlotMachineItemArray/25/m_TotalPlayerText \"", "click " + slots, "wait 10", "click " + slots, "wait 10",
			"click DyUIRoot/NostrumGems/mHistory", "until mTransItemTemplate(Clone)/winlose \"",
			"click DyUIRoot/BankRecordPageVertical/mTransItemContent/mTransItemTemplate(Clone)/winlose", "until mWlItemTemplate(Clone)/ref \"",
			"click DyUIRoot/BankRecordPageVertical/mWlItemContent/mWlItemTemplate(Clone)", "until m_PlayerNameText \"", "show",
		}).ToArray());
		GameServer.LobbyPages.Round round;
		lock (GameServer.Server.Sync)
		{
			round = GameServer.LobbyPages.Rounds[a].Single();
		}
		// The record page shows the round's periode as its id and the balance after the round.
		Assert.Contains("UIGame17NewRecordPage/m_UniqueIdText \"" + round.periode + "\"", screen);
		Assert.Contains("UIGame17NewRecordPage/m_PlayerNameText \"" + a.Name + "\"", screen);
		Assert.Contains("UIGame17NewRecordPage/m_EndBalanceText \"" + round.after + "\"", screen);
		// The round's total bet is the default 25.
		Assert.Contains("UIGame17NewRecordPage/m_TotalBetText \"25 coin\"", screen);
		Assert.Contains("BankRecordPageVertical/mWlItemContent/mWlItemTemplate(Clone)/card \"Click for details\"", screen);
	}
}
