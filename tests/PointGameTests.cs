using System;
using System.IO;
using System.Linq;
using System.Text;
using Xunit;

// Issue 7: the point hall (the domino game's rooms as skin 11 shows them), against the server stand-in.
// Skin 11 is the build's app identifier, which the engine stand-in does not let a run choose: these
// tests run the program in this process (one at a time, in this class) and set the skin its login
// reads from the identifier before the lobby opens.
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
}
