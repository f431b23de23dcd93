using System;
using System.Linq;
using GameServer;
using Xunit;

// Issue 10: Big2 (game 14) from the lobby: room, seat, buy-in, the hand, moves, pages, back to the lobby.
public class Big2Tests
{
	private const string Table = "UIGame14Root/";
	private const string Hand = Table + "cardManager/";

	// A player of its own for each test (with a name, so the lobby asks for none), logged in, in room
	// roomId of the first room type, seated at chair 0 with all its coins.
	private static string[] SitDown(string name, int roomId)
	{
		lock (Server.Sync)
		{
			Account a = State.AddAccount(name, "pw", 100000);
			a.NickName = name;
		}
		return new[]
		{
			"until LoginPage/mLoginButton", "wait 45",
			"type DyUIRoot/LoginPage/mUserNameInputField " + name, "type DyUIRoot/LoginPage/mPasswordInputField pw",
			"click DyUIRoot/LoginPage/mLoginButton", "until LobbyPageVertical/mNameText", "wait 30",
			"click DyUIRoot/LobbyPageVertical/mLoopView/14", "wait 30", "click DyUIRoot/LobbyPageVertical/mLoopView/14",
			"until Big2RoomPage/mItemCache/" + roomId + "/mIndexText \"00" + roomId + "\"", "click DyUIRoot/Big2RoomPage/mItemCache/" + roomId + "/mRoomPageItemButton",
			"until " + Table + "mRoomText \"" + roomId + "\"", "click " + Table + "mSeatButtons/0", "until Game14Buy/curMinCoin", "wait 10",
			"click DyUIRoot/Game14Buy/mBuyBtn",
		};
	}

	// Seated, then a round played to its result, the player's turns run out at once.
	private static string[] PlayARound(string name, int roomId)
	{
		Big2.TurnSeconds = 0.1;
		Big2.BotSeconds = 0.05;
		return Lines.Of(SitDown(name, roomId), "until " + Table + "mSeatPlayed/1/Text \"", "until Game14Result/HistoryMy3/myName");
	}

	private static Big2.Table TableOf(string name)
	{
		lock (Server.Sync)
		{
			return State.FindAccount(name).Room.Game as Big2.Table;
		}
	}

	[Fact]
	public void LeadsWithTheFirstCardTheCodeAsksForThenPasses()
	{
		// a deal where the player leads with the 3♦ and holds a straight without it
		int seed = Enumerable.Range(0, 10000).First(i =>
		{
			var hand = Big2.Deal(new Random(i))[0];
			var straights = Combinations(hand).Where(c => Big2.Kind(c).Type == 4).ToArray();
			return hand.Contains(3) && straights.Length > 0 && straights.All(c => !c.Contains(3));
		});
		Big2.TurnSeconds = 20;
		Big2.BotSeconds = 1;
		Big2.Dealer = new Random(seed);
		string name = Harness.NewName("b2p");
		string screen = Harness.Play(Lines.Of(SitDown(name, 1),
			"until " + Hand + "headCD", "echo @lead", "show", "click " + Hand + "pass",
			"click " + Hand + "objButton/Straight", "wait 5", "echo @straight", "show",
			"click " + Hand + "hint", "wait 5", "echo @hint", "show",
			"click " + Hand + "play", "until mSeatPlayed/0/Text \"3♦\"", "echo @played", "show",
			"until " + Hand + "headCD", "click " + Hand + "pass", "until " + Table + "mSeatPass/0", "echo @passed", "show"));
		string lead = screen.Substring(screen.IndexOf("@lead"), screen.IndexOf("@straight") - screen.IndexOf("@lead"));
		Assert.Contains(Hand + "pass/Mask", lead);
		Assert.Contains("not interactable " + Hand + "pass", lead);
		Assert.Contains("mMustCardTitle \"Your first hand must hold the 3♦.\"", lead);
		string straight = screen.Substring(screen.IndexOf("@straight"), screen.IndexOf("@hint") - screen.IndexOf("@straight"));
		Assert.Contains(Hand + "play/Mask", straight);
		Assert.DoesNotContain(Hand + "play/Mask", screen.Substring(screen.IndexOf("@hint"), screen.IndexOf("@played") - screen.IndexOf("@hint")));
		Assert.Contains(Table + "mSeatPlayed/0/Text \"3♦\"", screen.Substring(screen.IndexOf("@played")));
		Big2.Table t = TableOf(name);
		lock (Server.Sync)
		{
			Assert.Equal(12, t.Hands[0].Count);
		}
		Assert.Contains(Table + "mSeatCardCounts/0/Text \"12\"", screen.Substring(screen.IndexOf("@passed")));
	}

	[Fact]
	public void MovesRoundHistoryChatOptionsAndProfile()
	{
		string name = Harness.NewName("b2h");
		string screen = Harness.Play(Lines.Of(PlayARound(name, 2), "echo @result", "show",
			"click " + Table + "mChatButton", "click DyUIRoot/Game14ChatPage/mTapBarGameMove", "wait 20", "echo @moves", "show",
			"click DyUIRoot/Game14ChatPage/mTapBarChat", "click DyUIRoot/Game14ChatPage/mShorMsgRootObj/mShorMsgPrefabObj(Clone)/mItemButton",
			"until " + Hand + "mTalk/mContentWord", "echo @chat", "show",
			"click " + Table + "mHistoryButton", "wait 5", "click " + Table + "mOptionsButton", "wait 5",
			"click " + Hand + "mHeadButton", "wait 10", "echo @pages", "show",
			"until " + Table + "mSeatHeadButtons/1", "click " + Table + "mSeatHeadButtons/1", "wait 10", "click DyUIRoot/Game14Options/RuleBtn", "wait 10", "echo @other", "show",
			"click DyUIRoot/Game14Rule/btnClose", "wait 5", "echo @closed", "show"));
		string result = screen.Substring(screen.IndexOf("@result"));
		Assert.Contains("Game14Result/HistoryMy0/myName \"" + name + "\"", result);
		string moves = screen.Substring(screen.IndexOf("@moves"));
		Assert.Contains("playMove \"" + name + ": ", moves);
		Assert.Contains(" plays\"", moves);
		Assert.Contains(Hand + "mTalk/mContentWord \"Hello everyone!\"", screen.Substring(screen.IndexOf("@chat")));
		string pages = screen.Substring(screen.IndexOf("@pages"));
		Assert.Contains("Game14HistoryPage/HistoryMy0/myName \"" + name + "\"", pages);
		Assert.Contains("Game14Options/mStandOprText \"Stand up\"", pages);
		Assert.Contains("Game14ProfilePage/mNameText \"" + name + "\"", pages);
		Assert.Contains("Game14ProfilePage/mChipsAllRow \"Total coins: \"", pages);
		string other = screen.Substring(screen.IndexOf("@other"), screen.IndexOf("@closed") - screen.IndexOf("@other"));
		Assert.Matches("Game14ProfilePage/mNameText \"Bot\\d+\"", other);
		Assert.Contains("DyUIRoot/Game14Rule/btnClose", other);
		Assert.DoesNotContain("Game14Rule", screen.Substring(screen.IndexOf("@closed")));
	}

	[Fact]
	public void BackToTheLobbyWithTheBalanceTheServerHolds()
	{
		string name = Harness.NewName("b2b");
		string screen = Harness.Play(Lines.Of(PlayARound(name, 3), "click " + Table + "mOptionsButton", "wait 5",
			"click DyUIRoot/Game14Options/mBackToRoomButton", "until MessageBoxPageVertical/mOkButton",
			"click DyUIRoot/MessageBoxPageVertical/mOkButton", "until Big2RoomPage/mHomeButton", "click DyUIRoot/Big2RoomPage/mHomeButton",
			"wait 30", "echo @lobby", "show"));
				long coin;
		lock (Server.Sync)
		{
			coin = State.FindAccount(name).Coin;
		}
		Assert.NotEqual(100000, coin);
				string lobby = screen.Substring(screen.IndexOf("@lobby"));
		Assert.Contains("LobbyPageVertical/mCoinText \"" + coin + "\"", lobby);
		Assert.DoesNotContain("Big2RoomPage", lobby);
	}

	// The server judges hands as the client's CardDataManager does: singles and pairs by their highest card
	// (A and 2 above K, suits ◆ ♥ ♣ ♠ in the slots 0 2 1 3 of rising strength), five cards by kind, then top card.
	[Fact]
	public void HandsBeatAsTheClientJudgesThemAndTheServersPlayersPlayTheLowest()
	{
		Assert.True(Big2.Beats(new[] { 37, 53 }, new[] { 5, 21 }));     // 5♣5♠ over 5♦5♥
		Assert.False(Big2.Beats(new[] { 5, 21 }, new[] { 37, 53 }));
		Assert.True(Big2.Beats(new[] { 2 }, new[] { 49 }));             // 2♦ over A♠
		Assert.False(Big2.Beats(new[] { 2, 18 }, new[] { 49 }));        // two cards never beat one
		Assert.True(Big2.Beats(new[] { 2, 6, 8, 10, 12 }, new[] { 3, 20, 37, 54, 7 }));       // flush over straight
		Assert.True(Big2.Beats(new[] { 2, 19, 36, 53, 6 }, new[] { 1, 18, 35, 52, 5 }));      // 23456 over A2345
		Assert.True(Big2.Beats(new[] { 4, 20, 36, 5, 21 }, new[] { 2, 6, 8, 10, 12 }));       // full house over flush
		Assert.Equal(new[] { 53 }, Big2.Lowest(new System.Collections.Generic.List<int> { 4, 53, 2 }, new[] { 37 }, -1));
		Assert.Equal(new[] { 3 }, Big2.Lowest(new System.Collections.Generic.List<int> { 3, 4, 20 }, null, 3));
		Assert.Null(Big2.Lowest(new System.Collections.Generic.List<int> { 4, 5 }, new[] { 2 }, -1));
		Big2.Table t = new Big2.Table { MustCard = 3 };
		t.Hands[0].AddRange(new[] { 3, 4, 5, 6, 7, 24 });
		Assert.Equal("You lead: play a hand", Big2.Refusal(t, 0, null));
		Assert.Equal("The first hand must hold the 3♦", Big2.Refusal(t, 0, new[] { 4, 5, 6, 7, 24 }));
		Assert.Null(Big2.Refusal(t, 0, new[] { 3 }));
		t.MustCard = -1;
		t.LastCards = new[] { 24 };
		Assert.Equal("That hand does not beat the table", Big2.Refusal(t, 0, new[] { 7 }));
		Assert.Equal("Those cards are not in your hand", Big2.Refusal(t, 0, new[] { 40 }));
	}

	private static int[][] Combinations(System.Collections.Generic.List<int> hand)
	{
		return Enumerable.Range(0, 1 << hand.Count).Where(m => System.Numerics.BitOperations.PopCount((uint)m) == 5)
			.Select(m => hand.Where((c, i) => (m >> i & 1) == 1).ToArray()).ToArray();
	}
}
