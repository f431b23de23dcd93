using System.Linq;
using Xunit;

// The point hall (the domino game's rooms as skin 11 shows them), against the server stand-in.
// Skin 11 is the build's app identifier: the program runs as its build (--identifier), as a user starts it.
[Collection("Shared tables, draws and engine")] // the domino tests sit at the same stakes' tables
public class PointGameTests
{
	// The skin-11 build: the eleventh of LoginManager's skin identifiers.
	private const string Skin11 = "--identifier com.peltalio.sss";

	private const string Hall = "DyUIRoot/PointGameRoomPage";
	private const string Table = "RootForPointGame";
	private const string Confirm = "DyUIRoot/PointGameConfirmPage";
	private const string Seat = Table + "/mPlayerRoot/PlayerInfo_1 (1)/mUIGame4PlayerPokerGame/";

	// A new account with the given coins logs in and opens game 5 from the lobby: the hall, on skin 11,
	// with its first stake's rooms.
	private static string[] AtHall(string account, long coin, params string[] lines)
	{
		Harness.StartServer();
		lock (GameServer.Server.Sync)
		{
			GameServer.State.AddAccount(account, "pw", coin);
		}
		return new[]
		{
			"until LoginPage/mLoginButton", "wait 45",
			"type DyUIRoot/LoginPage/mUserNameInputField " + account, "type DyUIRoot/LoginPage/mPasswordInputField pw",
			"click DyUIRoot/LoginPage/mLoginButton", "until LobbyPageVertical/mNameText", "wait 30",
			"click DyUIRoot/LobbyPageVertical/mLoopView/5", "wait 60", "click DyUIRoot/LobbyPageVertical/mLoopView/5",
			"until " + Hall + "/mItemCache/201",
		}.Concat(lines).ToArray();
	}

	// Enters the hall's room of the stake tab (a table of its own for each test) and sits at the second
	// seat with the take-in the buy page offers, until the table's action page opens on the player's turn.
	private static string[] SitAtTheTable(int tab)
	{
		string room = (tab + 2) + "01";
		return new[]
		{
			"click " + Hall + "/mRoomTapArray/" + tab, "until " + Hall + "/mItemCache/" + room,
			"click " + Hall + "/mItemCache/" + room + "/mRoomPageItemButton", "until " + Table + "/mPlayerRoot", "wait 30",
			"click " + Table + "/mPlayerRoot/PlayerInfo_1 (1)/mSitdownButton", "until TakeCoinPageForVertical/mBuyBtn", "wait 5",
			"click DyUIRoot/TakeCoinPageForVertical/mBuyBtn", "until PointGameConfirmPage/mCheckButton", "wait 10", "show",
		};
	}

	// The player's turn comes (a round may have to start first): the action page opens.
	private static readonly string[] Turn = { "until PointGameConfirmPage/mCheckButton", "until PointGameConfirmPage/mCheckButton", "wait 10" };

	// The player checks when his turn comes.
	private static readonly string[] Check = Turn.Concat(new[] { "click " + Confirm + "/mCheckButton", "wait 30" }).ToArray();

	// Back to the lobby through the table's menu and its message box (the seat is free for the next test).
	private static readonly string[] LeaveTheTable =
	{
		"click " + Table + "/mBackButton", "wait 10",
		"click DyUIRoot/PointGameBackPage/mBackToRoomButton", "until MessageBoxPageVertical/mOkButton", "wait 10",
		"click DyUIRoot/MessageBoxPageVertical/mOkButton", "until LobbyPageVertical/mCoinText", "wait 10", "show",
	};

	private static GameServer.Domino.Table TableOf(string account)
	{
		lock (GameServer.Server.Sync)
		{
			return (GameServer.Domino.Table)GameServer.State.FindAccount(account).Room.Game;
		}
	}

	[Fact]
	public void TheHallListsARoomOfEachStakeAndEntersTheChosenTable()
	{
		string account = Harness.NewName("pt");
		string room = null;
		string screen = Harness.PlayWith(Skin11, at => room = TableOf(account).Room.Id, AtHall(account, 1000000, "show",
			"click " + Hall + "/mRoomTapArray/2", "until " + Hall + "/mItemCache/401", "show",
			"click " + Hall + "/mItemCache/401/mRoomPageItemButton", "until RootForPointGame/mPlayerRoot", "!room"));
		Assert.Contains(Hall + "/mItemCache/201/mIndexText \"201\"", screen);
		Assert.Contains(Hall + "/mItemCache/201/mBlindText \"100\"", screen);
		Assert.Contains(Hall + "/mItemCache/201/mMinMaxText \"1,000/20,000\"", screen);
		Assert.Contains(Hall + "/mItemCache/401/mBlindText \"1,000\"", screen);
		Assert.DoesNotContain("not shown", screen);
		Assert.Equal("D3", room);
	}

	// The hall's quick start offers the tables the server keeps open, and takes the player to the
	// table of the stake chosen.
	[Fact]
	public void QuickStartEntersTheTableOfTheChosenStake()
	{
		string account = Harness.NewName("pt");
		string room = null;
		string screen = Harness.PlayWith(Skin11, at => room = TableOf(account).Room.Id, AtHall(account, 1000000,
			"click " + Hall + "/mQuickStartButton", "until QuickSeatPage/mPlayerLimitTapBar/3", "click DyUIRoot/QuickSeatPage/mTableLimitTapBar/1", "wait 5",
			"click DyUIRoot/QuickSeatPage/mSearchBtn", "until RootForPointGame/mPlayerRoot", "!room"));
		Assert.Equal("D2", room);
		Assert.DoesNotContain("exception", screen);
	}

	// The room list carries the balance the server holds (here changed by another of its services,
	// with no push); the lobby shows it when the player goes home.
	[Fact]
	public void HomeFromTheHallShowsTheBalanceTheServerHolds()
	{
		string account = Harness.NewName("pt");
		string screen = Harness.PlayWith(Skin11, at =>
		{
			lock (GameServer.Server.Sync)
			{
				GameServer.State.FindAccount(account).Coin = 777000;
			}
		}, AtHall(account, 500000, "!coin", "click " + Hall + "/mRoomTapArray/1", "until " + Hall + "/mItemCache/301",
			"click " + Hall + "/mHomeButton", "wait 10", "echo ---", "show"));
		screen = screen.Split("---")[1];
		Assert.DoesNotContain(Hall, screen);
		Assert.Contains("LobbyPageVertical/mCoinText \"777000\"", screen);
	}

	[Fact]
	public void SitsAtThePointTableAndChecksOnItsTurn()
	{
		string account = Harness.NewName("pt");
		int seat = -1, turn = -1, stage = 0;
		long coin = 0;
		bool acted = false;
		string screen = Harness.PlayWith(Skin11, at =>
		{
			lock (GameServer.Server.Sync)
			{
				GameServer.Account a = GameServer.State.FindAccount(account);
				GameServer.Domino.Table table = TableOf(account);
				if (at == "!seated")
				{
					(seat, coin, turn, stage) = (a.Seat, a.Coin, table.Turn, table.Stage);
				}
				else
				{
					acted = table.Acted.Contains(1) || table.Stage != stage;
				}
			}
		}, Lines.Of(AtHall(account, 1000000), SitAtTheTable(0), new[] { "!seated", "click " + Confirm + "/mCheckButton", "wait 10", "!checked" }, LeaveTheTable));
		Assert.Contains(Seat + "mNickName \"" + account + "\"", screen);
		Assert.Contains(Seat + "mChipsText \"19,900\"", screen);
		Assert.Contains(Table + "/mPlayerRoot/PlayerInfo_0 (0)/mUIGame4PlayerPokerGame/mNickName \"Bot 1\"", screen);
		Assert.Equal(1, seat);
		Assert.Equal(1000000 - 100, coin); // the coins hold the chips at the table: only the blind went
		Assert.Equal(1, turn);
		Assert.True(acted);
	}

	// Back to the lobby through the table's menu and its message box: the lobby shows the balance the
	// server holds (less the blind of the hand left), and no page of the table stays.
	[Fact]
	public void TheTablesMenuLeadsBackToTheLobbyWithTheServersBalance()
	{
		string account = Harness.NewName("pt");
		string screen = Harness.PlayWith(Skin11, Lines.Of(AtHall(account, 1000000), SitAtTheTable(1), new[] { "echo ---" }, LeaveTheTable)).Split("---")[1];
		long coin;
		lock (GameServer.Server.Sync)
		{
			GameServer.Account a = GameServer.State.FindAccount(account);
			Assert.Null(a.Room);
			coin = a.Coin;
		}
		Assert.Equal(1000000 - 500, coin);
		Assert.Contains("LobbyPageVertical/mCoinText \"" + coin + "\"", screen);
		Assert.DoesNotContain("PointGameConfirmPage", screen);
		Assert.DoesNotContain(Table, screen);
	}

	// The player checks on each turn until the first hand is settled and his turn comes in the next:
	// his seat shows the chips the server settled (the pot to its winner), not the take-in less the blind.
	[Fact]
	public void AHandsResultSettlesTheSeatsChipsAsTheServerDoes()
	{
		string account = Harness.NewName("pt");
		long chips = 0;
		int game = 0;
		string screen = Harness.PlayWith(Skin11, at =>
		{
			lock (GameServer.Server.Sync)
			{
				(chips, game) = (TableOf(account).Chips[1], TableOf(account).GameNum);
			}
		}, Lines.Of(AtHall(account, 1000000), SitAtTheTable(3), Check, Check, Turn, new[] { "!chips", "echo ---", "show", "echo ---" }, LeaveTheTable));
		Assert.Equal(2, game);
		Assert.Equal(NumberFormatter.Format(chips), Harness.Shown(screen.Split("---")[1], Seat + "mChipsText"));
	}

	// On his turn the player drags the raise slider up and confirms: the server takes the amount the
	// page showed from his seat, the table's pot counts up to the server's pot once the others call, and
	// the table's bet box adds up the three bets.
	[Fact]
	public void ADraggedBetIsConfirmedAndTheTableShowsTheServersPot()
	{
		string account = Harness.NewName("pt");
		long bet = 0, pot = 0, chips = 0;
		string screen = Harness.PlayWith(Skin11, at =>
		{
			lock (GameServer.Server.Sync)
			{
				(bet, pot, chips) = (TableOf(account).TotalBet[1], TableOf(account).Pot, TableOf(account).Chips[1]);
			}
		}, Lines.Of(AtHall(account, 10000000), SitAtTheTable(4), new[] { "drag " + Confirm + "/mSlideButton 0 40", "echo ---", "show", "echo ---",
			"click " + Confirm + "/mConfirmButton", "wait 30" }, Turn, new[] { "!pot", "echo ---", "show", "echo ---" }, LeaveTheTable));
		string[] parts = screen.Split("---");
		long shown = long.Parse(Harness.Shown(parts[1], Confirm + "/mTotalText").Replace(",", ""));
		Assert.True(shown > 20000, "the slider moved: " + shown);
		Assert.Equal(20000 + shown, bet);
		Assert.Equal(3 * (20000 + shown), pot);
		Assert.Equal(NumberFormatter.Format(pot), Harness.Shown(parts[3], Table + "/mTableJackPotText"));
		Assert.Equal(NumberFormatter.Format(3 * shown), Harness.Shown(parts[3], Table + "/mSelfBetText"));
		Assert.Equal(NumberFormatter.Format(chips), Harness.Shown(parts[3], Seat + "mChipsText"));
	}

	// A jackpot stake the player holds at the table (no page of the point table buys one) and a six god:
	// the result opens the jackpot win page with the stake times 50, paid from the server's jackpot; the
	// page closes after its three seconds.
	[Fact]
	public void ASixGodWinsTheJackpotAndShowsTheWinPage()
	{
		string account = Harness.NewName("pt");
		long pool;
		lock (GameServer.Server.Sync)
		{
			pool = GameServer.PointGame.Jackpot;
			// three tiles to each chair in turn (0, 1, 2), then the fourth: chair 1 gets 0-6, 1-5, 2-4, 3-3
			GameServer.Domino.StackedTiles = new System.Collections.Generic.List<int> { 0, 6, 1, 2, 15, 3, 4, 24, 5, 11, 33, 12 };
		}
		string screen = Harness.PlayWith(Skin11, at =>
		{
			lock (GameServer.Server.Sync)
			{
				TableOf(account).JackpotStake[GameServer.State.FindAccount(account).Id] = 100;
			}
		}, Lines.Of(AtHall(account, 1000000, "click " + Hall + "/mRoomTapArray/4", "until " + Hall + "/mItemCache/601", "echo ---", "show", "echo ---",
			"click " + Hall + "/mRoomTapArray/0", "until " + Hall + "/mItemCache/201"), SitAtTheTable(0), new[] { "!stake" }, Check, Check,
			new[] { "until PointGameWinJackpotPage/mContentText \"5000\"", "echo ---", "show", "echo ---", "wait 100", "echo ---", "show", "echo ---" }, LeaveTheTable));
		string[] parts = screen.Split("---");
		Assert.Equal(NumberFormatter.Format(pool), Harness.Shown(parts[1], Hall + "/mJackpotVlaueText"));
		Assert.Contains("DyUIRoot/PointGameWinJackpotPage/mContentText \"5000\"", parts[3]);
		Assert.DoesNotContain("PointGameWinJackpotPage", parts[5]);
		lock (GameServer.Server.Sync)
		{
			Assert.Equal(pool + 100 - 5000, GameServer.PointGame.Jackpot);
			Assert.Equal(account, GameServer.PointGame.JackpotWinner);
		}
	}

	// A short message of the chat page goes through the server to the table: the player's seat says it.
	[Fact]
	public void AChatLineOfTheChatPageShowsAtThePlayersSeat()
	{
		string account = Harness.NewName("pt");
		string chat = "DyUIRoot/PointGameChatPage/UIPointChatPage/0/mShorMsgRootObj/mShorMsgPrefabObj(Clone)";
		string[] parts = Harness.PlayWith(Skin11, Lines.Of(AtHall(account, 1000000), SitAtTheTable(1), new[]
		{
			"click " + Table + "/mChatButton", "until " + chat + "/mItemText", "wait 15", "echo ---", "show", "echo ---",
			"click " + chat + "/mItemButton", "until PlayerInfo_1 (1)/mTalk/mContentWord", "echo ---", "show", "echo ---",
		}, LeaveTheTable)).Split("---");
		string line = Harness.Shown(parts[1], chat + "/mItemText");
		Assert.False(string.IsNullOrEmpty(line));
		Assert.Equal(line, Harness.Shown(parts[3], Table + "/mPlayerRoot/PlayerInfo_1 (1)/mTalk/mContentWord"));
	}

	// The player's avatar opens the profile page with his name, the chips at his seat and the coins he
	// holds off the table.
	[Fact]
	public void TheSeatsAvatarOpensTheProfileWithThePlayersData()
	{
		string account = Harness.NewName("pt");
		string screen = Harness.PlayWith(Skin11, Lines.Of(AtHall(account, 1000000), SitAtTheTable(1), new[]
		{
			"click " + Seat + "mHeadButton", "until PointGameProfilePage/InfoDetailForPointGame/0/mNameText", "echo ---", "show", "echo ---",
		}, LeaveTheTable)).Split("---")[1];
		string profile = "DyUIRoot/PointGameProfilePage/InfoDetailForPointGame/0/";
		Assert.Equal(account, Harness.Shown(screen, profile + "mNameText"));
		Assert.Equal("99,500", Harness.Shown(screen, Seat + "mChipsText"));
		Assert.Equal("99,500", Harness.Shown(screen, profile + "mChips"));
		// a million coins, 100,000 of them taken to the table
		Assert.Equal("Total coins: 900,000", Harness.Shown(screen, profile + "mChipsAll"));
	}
}
