/*
 * Each test makes its own account under Server.Sync and builds its script from SitDown, which logs
 * in, opens game 14's room list, picks a room, takes chair 0 and buys in, then passes the script
 * to Harness.Play. Before playing, a test sets the Big2 statics it relies on (turn and bot delays,
 * the Dealer), since they stay set for later tests. echo lines put @markers into the returned
 * text, and the checks slice between markers to read one show's dump. TableOf and the coin checks
 * read server state under the same lock.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using GameServer;
using Xunit;

// Big2 (game 14) from the lobby: room, seat, buy-in, the hand, moves, pages, back to the lobby.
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
			// 100,000 coins and the password pw; the last test's balance check counts from this
			// 100,000.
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
		// TurnSeconds and BotSeconds are statics, so these short delays stay in force until a test
		// sets its own.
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
			// Card 3 is the 3♦ that the first play must hold, so none of this hand's straights can
			// be led, which the masked play button checks below.
			return hand.Contains(3) && straights.Length > 0 && straights.All(c => !c.Contains(3));
		});
		Big2.TurnSeconds = 20;
		Big2.BotSeconds = 1;
		// The test relies on the table dealing from this Random as Deal did in the search, so
		// chair 0 gets the hand found there.
		Big2.Dealer = new Random(seed);
		string name = Harness.NewName("b2p");
		string screen = Harness.Play(Lines.Of(SitDown(name, 1),
			"until " + Hand + "headCD", "echo @lead", "show", "click " + Hand + "pass",
			"click " + Hand + "objButton/Straight", "wait 5", "echo @straight", "show",
			"click " + Hand + "hint", "wait 5", "echo @hint", "show",
			"click " + Hand + "play", "until mSeatPlayed/0/Text \"3♦\"", "echo @played", "show",
			"until " + Hand + "headCD", "click " + Hand + "pass", "until " + Table + "mSeatPass/0", "echo @passed", "show"));
		string lead = screen.Substring(screen.IndexOf("@lead"), screen.IndexOf("@straight") - screen.IndexOf("@lead"));
		// The leader may not pass, so the pass button is masked and dead.
		Assert.Contains(Hand + "pass/Mask", lead);
		Assert.Contains("not interactable " + Hand + "pass", lead);
		Assert.Contains("mMustCardTitle \"Your first hand must hold the 3♦.\"", lead);
		string straight = screen.Substring(screen.IndexOf("@straight"), screen.IndexOf("@hint") - screen.IndexOf("@straight"));
		// The chosen straight lacks the 3♦, so play stays masked; after hint it is not.
		Assert.Contains(Hand + "play/Mask", straight);
		Assert.DoesNotContain(Hand + "play/Mask", screen.Substring(screen.IndexOf("@hint"), screen.IndexOf("@played") - screen.IndexOf("@hint")));
		// The play after hint puts down the 3♦ alone, leaving 13 - 1 = 12 cards in chair 0's hand.
		Assert.Contains(Table + "mSeatPlayed/0/Text \"3♦\"", screen.Substring(screen.IndexOf("@played")));
		Big2.Table t = TableOf(name);
		lock (Server.Sync)
		{
			Assert.Equal(12, t.Hands[0].Count);
		}
		Assert.Contains(Table + "mSeatCardCounts/0/Text \"12\"", screen.Substring(screen.IndexOf("@passed")));
	}

	[Fact]
	public void BeatsAKingHighStraightFlushWithTheRoyalOne()
	{
		// room 4 (the second room type): the player leads the full house 3♦3♥3♣4♦4♥, the next chair
		// answers 9♠-K♠ and the others pass; the player's 10♦-A♦ beats it, the ace on top
		Big2.TurnSeconds = 20;
		Big2.BotSeconds = 1;
		// Chair 0 gets the full house 3, 19, 35, 4, 20 and the royal 10, 11, 12, 13, 1; chair 1
		// the spades 57 to 61; chair 2 the third list; every other card goes to chair 3.
		Big2.Dealer = new Stacked(new[] { 3, 19, 35, 4, 20, 10, 11, 12, 13, 1, 37, 38, 40 },
			new[] { 57, 58, 59, 60, 61, 17, 18, 51, 52, 21, 22, 23, 24 }, new[] { 2, 5, 6, 7, 8, 9, 25, 26, 27, 28, 29, 33, 36 });
		string[] sit = SitDown(Harness.NewName("b2s"), 4);
		// Room 4 is in the second room type, so the lines are cut where SitDown waits for the room
		// list, to wait for room 1's "001" and tap the second type's tab first.
		int list = Array.FindIndex(sit, l => l.StartsWith("until Big2RoomPage/mItemCache/"));
		string screen = Harness.Play(Lines.Of(sit.Take(list).ToArray(), "until Big2RoomPage/mItemCache/1/mIndexText \"001\"", "click DyUIRoot/Big2RoomPage/mRoomTapArray/1",
			sit.Skip(list).ToArray(), "until " + Hand + "headCD", "click " + Hand + "objButton/FullHouse", "wait 5", "click " + Hand + "play",
			"until mSeatPlayed/1/Text \"9♠ 10♠ J♠ Q♠ K♠\"", "until " + Hand + "headCD",
			"click " + Hand + "objButton/SFlush", "wait 5", "echo @sflush", "show", "click " + Hand + "play", "wait 30", "echo @played", "show"));
		Assert.DoesNotContain(Hand + "play/Mask", screen.Substring(screen.IndexOf("@sflush"), screen.IndexOf("@played") - screen.IndexOf("@sflush")));
		Assert.Matches(Table + "mSeatPlayed/0/Text \"(\\S+♦ ?){5}\"", screen.Substring(screen.IndexOf("@played")));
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
		// Each slice runs from its marker to the end, so later dumps are part of it too.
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
		// Bounded by @closed, so only the dump with another chair's profile and the rules page
		// open is checked.
		string other = screen.Substring(screen.IndexOf("@other"), screen.IndexOf("@closed") - screen.IndexOf("@other"));
		Assert.Matches("Game14ProfilePage/mNameText \"Bot\\d+\"", other);
		Assert.Contains("DyUIRoot/Game14Rule/btnClose", other);
		Assert.DoesNotContain("Game14Rule", screen.Substring(screen.IndexOf("@closed")));
	}

	[Fact]
	public void BackToTheLobbyWithTheBalanceTheServerHolds()
	{
		string name = Harness.NewName("b2b");
		string screen = Harness.Play(Lines.Of(PlayARound(name, 3), "echo @result", "show", "click " + Table + "mOptionsButton", "wait 5",
			"click DyUIRoot/Game14Options/mBackToRoomButton", "until MessageBoxPageVertical/mOkButton",
			"click DyUIRoot/MessageBoxPageVertical/mOkButton", "until Big2RoomPage/mHomeButton", "click DyUIRoot/Big2RoomPage/mHomeButton",
			"wait 30", "echo @lobby", "show"));
		// the player's row of the result (chair 0) shows the round's win or loss
		long win = long.Parse(Regex.Match(screen.Substring(screen.IndexOf("@result")), "Game14Result/HistoryMy0/jetton/TextBet \"(-?[\\d,]+)\"").Groups[1].Value.Replace(",", ""));
		long coin;
		lock (Server.Sync)
		{
			coin = State.FindAccount(name).Coin;
		}
		Assert.Equal(100000 + win, coin);
		string lobby = screen.Substring(screen.IndexOf("@lobby"));
		Assert.Contains("LobbyPageVertical/mCoinText \"" + coin + "\"", lobby);
		Assert.DoesNotContain("Big2RoomPage", lobby);
	}

	// A deal of the test's own: each card of the unshuffled deck goes to the chair whose hand holds it,
	// the rest to the last chair; later deals shuffle.
	private sealed class Stacked : Random
	{
		private readonly System.Collections.Generic.Queue<int> chairs = new System.Collections.Generic.Queue<int>();

		public Stacked(params int[][] hands)
		{
			// Walks the 52 cards with c % 16 from 1 to 13 in ascending order and queues the chair
			// whose list holds each (the first list if several do): card 1 to chair 0, card 2 to
			// chair 2, card 57 to chair 1, and card 39, in no list, to chair 3.
			foreach (int card in Enumerable.Range(0, 64).Where(c => c % 16 >= 1 && c % 16 <= 13))
			{
				int chair = Array.FindIndex(hands, h => h.Contains(card));
				chairs.Enqueue(chair < 0 ? 3 : chair);
			}
		}

		public override int Next()
		{
			// Only the parameterless Next answers from the queue, one chair per card, then falls
			// back to Random's own unseeded numbers.
			return chairs.Count > 0 ? chairs.Dequeue() : base.Next();
		}
	}

	private static int[][] Combinations(System.Collections.Generic.List<int> hand)
	{
		// Every bit mask over the hand with exactly five bits set picks one five-card subset: a
		// 13-card hand gives 8192 masks and 1287 subsets.
		return Enumerable.Range(0, 1 << hand.Count).Where(m => System.Numerics.BitOperations.PopCount((uint)m) == 5)
			.Select(m => hand.Where((c, i) => (m >> i & 1) == 1).ToArray()).ToArray();
	}
}
