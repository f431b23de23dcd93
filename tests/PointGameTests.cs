using System;
using System.IO;
using System.Linq;
using System.Text;
using Xunit;

// The point hall (the domino game's rooms as skin 11 shows them), against the server stand-in.
// Skin 11 is the build's app identifier, which the engine stand-in does not let a run choose: these
// tests run the program in this process (one at a time, in this class) and set the skin its login
// reads from the identifier before the lobby opens.
[Collection("Shared tables, draws and engine")] // the domino tests sit at the same stakes' tables
public class PointGameTests
{
	private const string Hall = "DyUIRoot/PointGameRoomPage";

	// Logs in as a new account with the given coins and opens game 5 from the lobby: the hall, on
	// skin 11, with its first stake's rooms.
	private static Player AtHall(string account, long coin)
	{
		Harness.StartServer();
		lock (GameServer.Server.Sync)
		{
			GameServer.State.AddAccount(account, "pw", coin);
		}
		UnityEngine.Engine.ResourcesPath = Path.Combine(Path.GetTempPath(), "game-tests-" + Environment.ProcessId, "Resources");
		Player player = new Player();
		player.Start();
		player.Until("LoginPage/mLoginButton");
		LoginManager.IsSkin11 = true;
		UnityEngine.Engine.SceneRoots["5"] = new[] { typeof(RootForPointGame) };
		Play(player, "wait 45",
			"type DyUIRoot/LoginPage/mUserNameInputField " + account, "type DyUIRoot/LoginPage/mPasswordInputField pw",
			"click DyUIRoot/LoginPage/mLoginButton", "until LobbyPageVertical/mNameText", "wait 30",
			"click DyUIRoot/LobbyPageVertical/mLoopView/5", "wait 60", "click DyUIRoot/LobbyPageVertical/mLoopView/5",
			"until " + Hall + "/mItemCache/201");
		return player;
	}

	private static string Play(Player player, params string[] lines)
	{
		return string.Concat(lines.Select(line => player.Execute(line) + "\n"));
	}

	[Fact]
	public void TheHallListsARoomOfEachStakeAndEntersTheChosenTable()
	{
		string account = Harness.NewName("pt");
		Player player = AtHall(account, 1000000);
		string screen = Play(player, "show",
			"click " + Hall + "/mRoomTapArray/2", "until " + Hall + "/mItemCache/401", "show",
			"click " + Hall + "/mItemCache/401/mRoomPageItemButton", "until RootForPointGame/mPlayerRoot");
		Assert.Contains(Hall + "/mItemCache/201/mIndexText \"201\"", screen);
		Assert.Contains(Hall + "/mItemCache/201/mBlindText \"100\"", screen);
		Assert.Contains(Hall + "/mItemCache/201/mMinMaxText \"1,000/20,000\"", screen);
		Assert.Contains(Hall + "/mItemCache/401/mBlindText \"1,000\"", screen);
		Assert.DoesNotContain("not shown", screen);
		lock (GameServer.Server.Sync)
		{
			Assert.Equal("D3", GameServer.State.FindAccount(account).Room.Id);
		}
	}

	// The room list carries the balance the server holds (here changed by another of its services,
	// with no push); the lobby shows it when the player goes home.
	[Fact]
	public void HomeFromTheHallShowsTheBalanceTheServerHolds()
	{
		string account = Harness.NewName("pt");
		Player player = AtHall(account, 500000);
		lock (GameServer.Server.Sync)
		{
			GameServer.State.FindAccount(account).Coin = 777000;
		}
		string screen = Play(player, "click " + Hall + "/mRoomTapArray/1", "until " + Hall + "/mItemCache/301",
			"click " + Hall + "/mHomeButton", "wait 10", "show");
		Assert.DoesNotContain(Hall, screen);
		Assert.Contains("LobbyPageVertical/mCoinText \"777000\"", screen);
	}

	private const string Table = "RootForPointGame";
	private const string Confirm = "DyUIRoot/PointGameConfirmPage";

	// Enters the hall's room of the stake tab (a table of its own for each test) and sits at the second
	// seat with the take-in the buy page offers, until the table's action page opens on the player's turn.
	private static string SitAtTheTable(Player player, int tab)
	{
		string room = (tab + 2) + "01";
		return Play(player, "click " + Hall + "/mRoomTapArray/" + tab, "until " + Hall + "/mItemCache/" + room,
			"click " + Hall + "/mItemCache/" + room + "/mRoomPageItemButton", "until " + Table + "/mPlayerRoot", "wait 30",
			"click " + Table + "/mPlayerRoot/PlayerInfo_1 (1)/mSitdownButton", "until TakeCoinPageForVertical/mBuyBtn", "wait 5",
			"click DyUIRoot/TakeCoinPageForVertical/mBuyBtn", "until PointGameConfirmPage/mCheckButton", "wait 10", "show");
	}

	// Back to the lobby through the table's menu and its message box (the seat is free for the next test).
	private static string LeaveTheTable(Player player)
	{
		return Play(player, "click " + Table + "/mBackButton", "wait 10",
			"click DyUIRoot/PointGameBackPage/mBackToRoomButton", "until MessageBoxPageVertical/mOkButton", "wait 10",
			"click DyUIRoot/MessageBoxPageVertical/mOkButton", "until LobbyPageVertical/mCoinText", "wait 10", "show");
	}

	// The player checks on each of his turns until done (read under the server's lock) holds.
	private static void CheckUntil(Player player, GameServer.Domino.Table table, Func<bool> done)
	{
		for (int i = 0; i < 40; i++)
		{
			bool myTurn;
			lock (GameServer.Server.Sync)
			{
				if (done())
				{
					return;
				}
				myTurn = table.Turn == 1;
			}
			Play(player, myTurn ? "click " + Confirm + "/mCheckButton" : "wait 1", "wait 30");
		}
	}

	[Fact]
	public void SitsAtThePointTableAndChecksOnItsTurn()
	{
		string account = Harness.NewName("pt");
		Player player = AtHall(account, 1000000);
		string screen = SitAtTheTable(player, 0);
		Assert.Contains(Table + "/mPlayerRoot/PlayerInfo_1 (1)/mUIGame4PlayerPokerGame/mNickName \"" + account + "\"", screen);
		Assert.Contains(Table + "/mPlayerRoot/PlayerInfo_1 (1)/mUIGame4PlayerPokerGame/mChipsText \"19,900\"", screen);
		Assert.Contains(Table + "/mPlayerRoot/PlayerInfo_0 (0)/mUIGame4PlayerPokerGame/mNickName \"Bot 1\"", screen);
		GameServer.Domino.Table table;
		int stage;
		lock (GameServer.Server.Sync)
		{
			GameServer.Account a = GameServer.State.FindAccount(account);
			Assert.Equal(1, a.Seat);
			Assert.Equal(1000000 - 20000, a.Coin);
			table = (GameServer.Domino.Table)a.Room.Game;
			Assert.Equal(1, table.Turn);
			stage = table.Stage;
		}
		Play(player, "click " + Confirm + "/mCheckButton", "wait 10");
		lock (GameServer.Server.Sync)
		{
			Assert.True(table.Acted.Contains(1) || table.Stage != stage);
		}
		LeaveTheTable(player);
	}

	// Back to the lobby through the table's menu and its message box: the lobby shows the balance the
	// server holds (the take-in back), and no page of the table stays.
	[Fact]
	public void TheTablesMenuLeadsBackToTheLobbyWithTheServersBalance()
	{
		string account = Harness.NewName("pt");
		Player player = AtHall(account, 1000000);
		SitAtTheTable(player, 1);
		long seated;
		lock (GameServer.Server.Sync)
		{
			seated = GameServer.State.FindAccount(account).Coin;
		}
		string screen = LeaveTheTable(player);
		long coin;
		lock (GameServer.Server.Sync)
		{
			GameServer.Account a = GameServer.State.FindAccount(account);
			Assert.Null(a.Room);
			coin = a.Coin;
		}
		Assert.True(coin > seated, "the take-in back: " + coin);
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
		Player player = AtHall(account, 1000000);
		SitAtTheTable(player, 3);
		GameServer.Domino.Table table;
		lock (GameServer.Server.Sync)
		{
			table = (GameServer.Domino.Table)GameServer.State.FindAccount(account).Room.Game;
		}
		CheckUntil(player, table, () => table.Turn == 1 && table.GameNum >= 2);
		string screen = Play(player, "wait 10", "show");
		lock (GameServer.Server.Sync)
		{
			Assert.True(table.GameNum >= 2);
			Assert.Contains(Table + "/mPlayerRoot/PlayerInfo_1 (1)/mUIGame4PlayerPokerGame/mChipsText \"" + NumberFormatter.bds(table.Chips[1]) + "\"", screen);
		}
		LeaveTheTable(player);
	}

	// On his turn the player drags the raise slider up and confirms: the server takes the amount the
	// page showed from his seat, and the table's pot counts up to the server's pot once the others call.
	[Fact]
	public void ADraggedBetIsConfirmedAndTheTableShowsTheServersPot()
	{
		string account = Harness.NewName("pt");
		Player player = AtHall(account, 10000000);
		SitAtTheTable(player, 4);
		string screen = Play(player, "drag " + Confirm + "/mSlideButton 0 40", "show");
		long bet = long.Parse(Harness.Shown(screen, Confirm + "/mTotalText").Replace(",", ""));
		GameServer.Domino.Table table;
		lock (GameServer.Server.Sync)
		{
			table = (GameServer.Domino.Table)GameServer.State.FindAccount(account).Room.Game;
		}
		Assert.True(bet > 20000, "the slider moved: " + bet);
		Play(player, "click " + Confirm + "/mConfirmButton");
		for (int i = 0; i < 30 && table.Stage != 2; i++)
		{
			Play(player, "wait 10");
		}
		long pot;
		lock (GameServer.Server.Sync)
		{
			Assert.Equal(20000 + bet, table.TotalBet[1]);
			pot = table.Pot;
		}
		screen = Play(player, "until " + Table + "/mTableJackPotText \"" + NumberFormatter.bds(pot) + "\"", "show");
		Assert.Equal(3 * (20000 + bet), pot);
		Assert.Equal(NumberFormatter.bds(table.Chips[1]), Harness.Shown(screen, Table + "/mPlayerRoot/PlayerInfo_1 (1)/mUIGame4PlayerPokerGame/mChipsText"));
		LeaveTheTable(player);
	}

	// A jackpot stake the player holds at the table (no page of the point table buys one) and a six god:
	// the result opens the jackpot win page with the stake times 50, paid from the server's jackpot.
	[Fact]
	public void ASixGodWinsTheJackpotAndShowsTheWinPage()
	{
		string account = Harness.NewName("pt");
		Player player = AtHall(account, 1000000);
		Play(player, "click " + Hall + "/mRoomTapArray/4", "until " + Hall + "/mItemCache/601");
		long pool;
		lock (GameServer.Server.Sync)
		{
			pool = GameServer.PointGame.Jackpot;
		}
		Assert.Contains(Hall + "/mJackpotVlaueText \"" + NumberFormatter.bds(pool) + "\"", player.Show());
		Play(player, "click " + Hall + "/mRoomTapArray/0", "until " + Hall + "/mItemCache/201");
		GameServer.Domino.Table table;
		lock (GameServer.Server.Sync)
		{
			// three tiles to each chair in turn (0, 1, 2), then the fourth: chair 1 gets 0-6, 1-5, 2-4, 3-3
			GameServer.Domino.StackedTiles = new System.Collections.Generic.List<int> { 0, 6, 1, 2, 15, 3, 4, 24, 5, 11, 33, 12 };
		}
		SitAtTheTable(player, 0);
		lock (GameServer.Server.Sync)
		{
			GameServer.Account a = GameServer.State.FindAccount(account);
			table = (GameServer.Domino.Table)a.Room.Game;
			table.JackpotStake[a.Id] = 100;
			pool = GameServer.PointGame.Jackpot;
		}
		CheckUntil(player, table, () => GameServer.PointGame.Jackpot != pool);
		string screen = Play(player, "until PointGameWinJackpotPage/mContentText \"5000\"", "show");
		Assert.Contains("DyUIRoot/PointGameWinJackpotPage/mContentText \"5000\"", screen);
		lock (GameServer.Server.Sync)
		{
			Assert.Equal(pool + 100 - 5000, GameServer.PointGame.Jackpot);
			Assert.Equal(account, GameServer.PointGame.JackpotWinner);
		}
		LeaveTheTable(player);
	}

	// A short message of the chat page goes through the server to the table: the player's seat says it.
	[Fact]
	public void AChatLineOfTheChatPageShowsAtThePlayersSeat()
	{
		string account = Harness.NewName("pt");
		Player player = AtHall(account, 1000000);
		SitAtTheTable(player, 1);
		string chat = "DyUIRoot/PointGameChatPage/UIPointChatPage/0/mShorMsgRootObj/mShorMsgPrefabObj(Clone)";
		string screen = Play(player, "click " + Table + "/mChatButton", "until " + chat + "/mItemText", "wait 15", "show");
		string line = Harness.Shown(screen, chat + "/mItemText");
		Assert.False(string.IsNullOrEmpty(line));
		screen = Play(player, "click " + chat + "/mItemButton", "until PlayerInfo_1 (1)/mTalk/mContentWord", "show");
		Assert.Equal(line, Harness.Shown(screen, Table + "/mPlayerRoot/PlayerInfo_1 (1)/mTalk/mContentWord"));
		LeaveTheTable(player);
	}

	// The player's avatar opens the profile page with his name and the chips at his seat.
	[Fact]
	public void TheSeatsAvatarOpensTheProfileWithThePlayersData()
	{
		string account = Harness.NewName("pt");
		Player player = AtHall(account, 1000000);
		SitAtTheTable(player, 3);
		string screen = Play(player, "click " + Table + "/mPlayerRoot/PlayerInfo_1 (1)/mUIGame4PlayerPokerGame/mHeadButton",
			"until PointGameProfilePage/InfoDetailForPointGame/0/mNameText", "show");
		string profile = "DyUIRoot/PointGameProfilePage/InfoDetailForPointGame/0/";
		Assert.Equal(account, Harness.Shown(screen, profile + "mNameText"));
		Assert.Equal(Harness.Shown(screen, Table + "/mPlayerRoot/PlayerInfo_1 (1)/mUIGame4PlayerPokerGame/mChipsText"), Harness.Shown(screen, profile + "mChips"));
		LeaveTheTable(player);
	}
}
