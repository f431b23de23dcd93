using System.Collections.Generic;
using Xunit;

// Five Joker poker (game 30): a hand dealt, cards held, the draw, the hand's type and its
// win taken or gambled, a room's big hands, a lost round's record, the way back to the lobby; Nostrum Gems (game 25): the
// spin, auto spin, the multiplier and the rule page. Each test has its own account and machine, as
// the server keeps both between tests; the decks and reels a test needs are stacked on the server.
public class NostrumJokerTests
{
	private const string Root = "UIGame30Root/";

	// Three aces (held: the first two), a win of 2 times the bet.
	private static readonly int[] ThreeAces = { 1, 17, 37, 57, 13, 33, 2, 19 };

	// A new account with coins, logged in, at machine roomId of the game whose room page opens from
	// lobby item gameId; the slot lobby's own lines (its item 25) go between the lobby and the Nostrum
	// Gems room page when it is in.
	private static List<string> ToMachine(string name, string gameId, string page, string join, string roomId, string root)
	{
		string loop = "click DyUIRoot/LobbyPageVertical/mLoopView/" + gameId;
		return ToMachine(name, new[] { loop, "wait 60", loop }, page, join, roomId, root);
	}

	// Logs in, opens the room page by the given lines and sits at machine roomId.
	private static List<string> ToMachine(string name, string[] open, string page, string join, string roomId, string root)
	{
		lock (GameServer.Server.Sync)
		{
			GameServer.State.AddAccount(name, "pw" + name, 500000).NickName = name;
		}
		List<string> lines = new List<string> { "until LoginPage/mLoginButton", "wait 30",
			"type DyUIRoot/LoginPage/mUserNameInputField " + name, "type DyUIRoot/LoginPage/mPasswordInputField pw" + name,
			"click DyUIRoot/LoginPage/mLoginButton", "until LobbyPageVertical/mNameText", "wait 30" };
		lines.AddRange(open);
		lines.AddRange(new[] { "until mItemCatch/" + roomId, "click DyUIRoot/" + page + "/mItemCatch/" + roomId + "/" + join, "until " + root });
		return lines;
	}

	// Five Joker machine roomId (ratio 1, room R1).
	private static List<string> ToJokerTable(string name, string roomId)
	{
		return ToMachine(name, "30", "FiveJokerRoomPage", "mEnterButton", roomId, Root + "textNameS");
	}

	// A deal at the first bet from the start balance (the balance shown comes to 499,900), the given
	// cards held, the draw.
	private static string[] DealHoldDraw(params int[] holds)
	{
		List<string> lines = new List<string> { "click " + Root + "dealOrDrwS", "until DRAW", "until " + Root + "textMoneyS \"499,900\"" };
		foreach (int i in holds)
		{
			lines.Add("click " + Root + "fiveHoldS/" + i);
		}
		lines.AddRange(new[] { "echo held", "show", "click " + Root + "dealOrDrwS", "until " + Root + "saveBtnS" });
		return lines.ToArray();
	}

	private static long Coin(string name)
	{
		return GameServer.State.FindAccount(name).Coin;
	}

	[Fact]
	public void HeldCardsAndTheDrawMakeThreeAcesWhoseWinIsTaken()
	{
		string name = Harness.NewName("joker");
		GameServer.NostrumJoker.StackedDecks.Enqueue(ThreeAces);
		List<string> lines = ToJokerTable(name, "100101");
		lines.AddRange(DealHoldDraw(0, 1));
		lines.AddRange(new[] { "echo drawn", "show", "click " + Root + "saveBtnS", "until " + Root + "textMoneyS \"500,100\"", "echo taken", "show" });
		string screen = Harness.Play(lines.ToArray());
		string held = screen.Substring(screen.IndexOf("held\n"));
		Assert.Contains(Root + "dealOrDrwS/Text \"DRAW\"", held);
		Assert.Contains(Root + "textMoneyS \"499,900\"", held.Substring(0, held.IndexOf("drawn\n")));
		Assert.Contains(Root + "fiveHoldS/0/ImageC", held);
		Assert.DoesNotContain(Root + "fiveHoldS/2/ImageC", held);
		string drawn = screen.Substring(screen.IndexOf("drawn\n"));
		Assert.Contains(Root + "winCardTypeS", drawn);
		Assert.Contains(Root + "cardTypeOddsS/2/Image", drawn);
		Assert.Contains(Root + "cardTypeOddsS/2/num \"200\"", drawn);
		Assert.Contains(Root + "textMoneyS \"500,100\"", screen.Substring(screen.IndexOf("taken\n")));
		Assert.Equal(500100, Coin(name));
	}

	[Fact]
	public void AWinGambledOnBigIsDoubledAndTaken()
	{
		string name = Harness.NewName("gamble");
		GameServer.NostrumJoker.StackedDecks.Enqueue(ThreeAces);
		GameServer.NostrumJoker.StackedDecks.Enqueue(new[] { 61 });
		List<string> lines = ToJokerTable(name, "100102");
		lines.AddRange(DealHoldDraw(0, 1));
		lines.AddRange(new[] { "click " + Root + "btnGmableS", "until FiveJokerGamble/mAmountText \"200\"",
			"click DyUIRoot/FiveJokerGamble/mBigButton", "until \"WIN\"", "show",
			"click DyUIRoot/FiveJokerGamble/mTakeButton", "until " + Root + "textMoneyS \"500,300\"", "echo taken", "show" });
		string screen = Harness.Play(lines.ToArray());
		Assert.Contains("DyUIRoot/FiveJokerGamble/mAmountText \"400\"", screen);
		string taken = screen.Substring(screen.IndexOf("taken\n"));
		Assert.DoesNotContain("FiveJokerGamble", taken);
		Assert.Equal(500300, Coin(name));
	}

	[Fact]
	public void FourKingsShowInTheRoomsHistoryAndTheLobbyShowsTheBalance()
	{
		string name = Harness.NewName("history");
		GameServer.NostrumJoker.StackedDecks.Enqueue(new[] { 13, 29, 45, 61, 2, 3 });
		List<string> lines = ToJokerTable(name, "100103");
		lines.AddRange(DealHoldDraw(0, 1, 2, 3));
		lines.AddRange(new[] { "click " + Root + "saveBtnS", "until " + Root + "textMoneyS \"501,900\"",
			"click " + Root + "lobbyS", "until mOkButton", "click DyUIRoot/MessageBoxPageVertical/mOkButton",
			"until LobbyPageVertical/mCoinText", "echo lobby", "show",
			"click DyUIRoot/LobbyPageVertical/mLoopView/30", "wait 60", "click DyUIRoot/LobbyPageVertical/mLoopView/30",
			"until mItemCatch/100103", "click DyUIRoot/FiveJokerRoomPage/mItemCatch/100103/mHistoryButton", "until Tipe:", "echo history", "show" });
		string screen = Harness.Play(lines.ToArray());
		Assert.Contains("DyUIRoot/LobbyPageVertical/mCoinText \"501900\"", screen.Substring(screen.IndexOf("lobby\n")));
		string history = screen.Substring(screen.IndexOf("history\n"));
		Assert.Contains("mHistoryIdText \"Room100103 History\"", history);
		Assert.Contains("mPlayerNameText \"" + name + "\"", history);
		Assert.Contains("mTypeText \"Tipe: 4K\"", history);
		Assert.Equal(501900, Coin(name));
	}

	// A hand that makes nothing loses its bet of 100 (1 coin in the record, which counts in hundredths): the
	// account's records open the round, whose hand shows the loss.
	[Fact]
	public void ALostHandsRecordShowsTheLoss()
	{
		string name = Harness.NewName("jokerl");
		GameServer.NostrumJoker.StackedDecks.Enqueue(new[] { 2, 19, 36, 55, 13 });
		List<string> lines = ToJokerTable(name, "100104");
		lines.AddRange(new[] { "click " + Root + "dealOrDrwS", "until DRAW", "until " + Root + "textMoneyS \"499,900\"" });
		for (int i = 0; i < 5; i++)
		{
			lines.Add("click " + Root + "fiveHoldS/" + i);
		}
		lines.AddRange(new[] { "click " + Root + "dealOrDrwS", "wait 60", "show", "click " + Root + "lobbyS", "until mOkButton",
			"click DyUIRoot/MessageBoxPageVertical/mOkButton", "until LobbyPageVertical/mCoinText" });
		string periode = Harness.Shown(Harness.Play(lines.ToArray()), Root + "roomP");
		lock (GameServer.Server.Sync)
		{
			GameServer.LobbyPages.AddRound(GameServer.State.FindAccount(name), false, "Five Joker", "HR" + periode, "100104", periode, 0, 500000, 499900, "");
		}
		const string records = "DyUIRoot/BankRecordPageVertical/", slots = "DyUIRoot/UIRoomSlotMachineInLobby/m_DragonScroll/Viewport/Content/ViewForDragonsItem/25";
		lines = lines.GetRange(0, lines.IndexOf("until LobbyPageVertical/mNameText") + 2);
		lines.AddRange(new[] { "click DyUIRoot/LobbyPageVertical/mLoopView/25", "wait 10", "click DyUIRoot/LobbyPageVertical/mLoopView/25",
			"until m_SlotMachineItemArray/25/m_TotalPlayerText \"", "click " + slots, "wait 10", "click " + slots, "wait 10",
			"click DyUIRoot/NostrumGems/mHistory", "until mTransItemTemplate(Clone)/winlose \"", "click " + records + "mTransItemContent/mTransItemTemplate(Clone)/winlose",
			"until mWlItemTemplate(Clone)/ref \"", "click " + records + "mWlItemContent/mWlItemTemplate(Clone)", "until UIGame30RecordPage/m_WinScoreText \"", "show" });
		string screen = Harness.Play(lines.ToArray());
		Assert.Equal("1 Coin", Harness.Shown(screen, "DyUIRoot/UIGame30RecordPage/m_EndBalanceText"));
		Assert.Equal("1", Harness.Shown(screen, "DyUIRoot/UIGame30RecordPage/m_WinScoreText"));
	}

	private const string Gems = "UIGame25Root/";

	// Nostrum Gems' room page opens from the slot lobby.
	private const string SlotLobby = "click DyUIRoot/LobbyPageVertical/mLoopView/18";

	// Nostrum Gems machine roomId (room type x1).
	private static List<string> ToGemsMachine(string name, string roomId)
	{
		string slot = "click DyUIRoot/UIRoomSlotMachineInLobby/m_DragonScroll/Viewport/Content/ViewForDragonsItem/25";
		return ToMachine(name, new[] { SlotLobby, "wait 10", SlotLobby, "until m_SlotMachineItemArray/25/m_TotalPlayerText \"", slot, "wait 10", slot },
			"NostrumGems", "mJoinButton", roomId, Gems + "m_MoneyText");
	}

	[Fact]
	public void ASpinRollsTheReelsAndPaysALineTimesTheMiddleGem()
	{
		string name = Harness.NewName("gems");
		GameServer.NostrumJoker.StackedReels.Enqueue(new[] { new[] { 0, 1, 2 }, new[] { 0, 3, 4 }, new[] { 0, 5, 6 } });
		GameServer.NostrumJoker.StackedGems.Enqueue(new[] { 0, 2, 1 });
		List<string> lines = ToGemsMachine(name, "101");
		lines.AddRange(new[] { "click " + Gems + "ButtonSpin", "wait 10", "echo rolling", "show",
			"until " + Gems + "m_MultipleText \"x3\"", "echo stopped", "show" });
		string screen = Harness.Play(lines.ToArray());
		string rolling = screen.Substring(screen.IndexOf("rolling\n"));
		Assert.Contains(Gems + "m_MoneyText \"499,900\"", rolling);
		Assert.Contains(Gems + "m_WinText \"0\"", rolling);
		string stopped = screen.Substring(screen.IndexOf("stopped\n"));
		Assert.Contains(Gems + "m_WinText \"600\"", stopped);
		Assert.Contains(Gems + "m_MoneyText \"500,500\"", stopped);
		Assert.Contains("<m_Gem2>", stopped);
		Assert.Equal(500500, Coin(name));
	}

	[Fact]
	public void AutoSpinSpinsUntilItIsTurnedOff()
	{
		string name = Harness.NewName("auto");
		for (int i = 0; i < 2; i++)
		{
			GameServer.NostrumJoker.StackedReels.Enqueue(new[] { new[] { 6, 7, 6 }, new[] { 7, 6, 7 }, new[] { 6, 7, 6 } });
			GameServer.NostrumJoker.StackedGems.Enqueue(new[] { 0, 0, 0 });
		}
		List<string> lines = ToGemsMachine(name, "102");
		lines.AddRange(new[] { "click " + Gems + "m_AutoButton", "wait 10", "echo auto", "show",
			"until " + Gems + "m_MoneyText \"499,800\"", "click " + Gems + "m_AutoButton", "until " + Gems + "m_MultipleText \"x1\"",
			"wait 90", "echo off", "show" });
		string screen = Harness.Play(lines.ToArray());
		Assert.Contains(Gems + "m_AutoTip", screen.Substring(screen.IndexOf("auto\n"), screen.IndexOf("off\n") - screen.IndexOf("auto\n")));
		string off = screen.Substring(screen.IndexOf("off\n"));
		Assert.DoesNotContain(Gems + "m_AutoTip", off);
		Assert.Contains(Gems + "m_MoneyText \"499,800\"", off);
		Assert.Equal(499800, Coin(name));
	}

	[Fact]
	public void TheRulePageShowsTheOddsOfEachSymbolOnTwoPages()
	{
		string name = Harness.NewName("rule");
		List<string> lines = ToGemsMachine(name, "103");
		lines.AddRange(new[] { "click " + Gems + "m_RuleButton", "until UIGame25Rule/pageTxt \"1/2\"", "echo rule", "show",
			"click DyUIRoot/UIGame25Rule/nextBtn", "echo next", "show", "click DyUIRoot/UIGame25Rule/returnBtn", "wait 5", "echo back", "show" });
		string screen = Harness.Play(lines.ToArray());
		string rule = screen.Substring(screen.IndexOf("rule\n"));
		Assert.Contains("DyUIRoot/UIGame25Rule/pageTxt \"1/2\"", rule);
		Assert.Contains("DyUIRoot/UIGame25Rule/imgAll/0 <m_BothScrollIcon0>", rule);
		Assert.Contains("DyUIRoot/UIGame25Rule/imgAll/5/TextCoin \"20\"", rule);
		Assert.Contains("DyUIRoot/UIGame25Rule/pageTxt \"2/2\"", screen.Substring(screen.IndexOf("next\n")));
		Assert.DoesNotContain("UIGame25Rule", screen.Substring(screen.IndexOf("back\n")));
	}
}
