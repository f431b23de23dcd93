using System;
using System.IO;
using System.Linq;
using System.Text;
using Xunit;

// Issue 7: the point hall (the domino game's rooms as skin 11 shows them), against the server stand-in.
// Skin 11 is the build's app identifier, which the engine stand-in does not let a run choose: these
// tests run the program in this process (one at a time, in this class) and set the skin its login
// reads from the identifier before the lobby opens.
[Collection("The domino tables")] // the domino tests sit at the same stakes' tables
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
		for (int i = 0; i < 40; i++)
		{
			bool myTurn;
			lock (GameServer.Server.Sync)
			{
				myTurn = table.Turn == 1;
				if (myTurn && table.GameNum >= 2)
				{
					break;
				}
			}
			Play(player, myTurn ? "click " + Confirm + "/mCheckButton" : "wait 1", "wait 30");
		}
		string screen = Play(player, "wait 10", "show");
		lock (GameServer.Server.Sync)
		{
			Assert.True(table.GameNum >= 2);
			Assert.Contains(Table + "/mPlayerRoot/PlayerInfo_1 (1)/mUIGame4PlayerPokerGame/mChipsText \"" + NumberFormatter.bds(table.Chips[1]) + "\"", screen);
		}
		LeaveTheTable(player);
	}
}
