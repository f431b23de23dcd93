using System;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

// The slots Super Dragon (19), Super Dragon Deluxe (20) and Birds Party (21). A player the
// server still has at a table comes back to it at login (the room pages that seat a player wait for the
// slot lobby, UIRoomSlotMachine).
public class SuperDragonTests
{
	private const string Dragon = "UIGame19Root/", Deluxe = "UIGame20Root/", Birds = "UIGame21Root/";

	// A new player of the server's, seated at a table of the game.
	private static string SeatedPlayer(string game, string room, long coin)
	{
		Harness.StartServer();
		string name = Harness.NewName("sd");
		lock (GameServer.Server.Sync)
		{
			GameServer.Account a = GameServer.State.AddAccount(name, "pass1234", coin);
			a.NickName = name;
			GameServer.State.SitDown(a, GameServer.State.GetRoom(game, room, 1), 0);
		}
		return name;
	}

	private static long Coin(string name)
	{
		lock (GameServer.Server.Sync)
		{
			return GameServer.State.FindAccount(name).Coin;
		}
	}

	private static string[] AtTable(string name, string root)
	{
		return new[]
		{
			"until LoginPage/mLoginButton", "wait 20",
			"type DyUIRoot/LoginPage/mUserNameInputField " + name,
			"type DyUIRoot/LoginPage/mPasswordInputField pass1234",
			"click DyUIRoot/LoginPage/mLoginButton",
			"until " + root, "wait 30",
		};
	}

	// The symbols a reel cell shows (cell = reel x 3 + row), from the last `show` of the screen.
	private static int Cell(string screen, string root, int cell)
	{
		MatchCollection m = Regex.Matches(screen, Regex.Escape(root + "m_ScrollWhirlScp/m_NewAniForScroll2/m_Cells/" + cell + " <m_SymbolSprites") + "(\\d+)>");
		return int.Parse(m[m.Count - 1].Groups[1].Value);
	}

	// The middle row's win by the odds the table shows: three alike (blue 1, black 2, red 3, gold 5),
	// any three dragons (4), golds with dragons (6).
	private static int WinType(int[] line)
	{
		if (line.Contains(0))
		{
			return 0;
		}
		if (line.All(x => x == line[0]))
		{
			return line[0] == 4 ? 5 : line[0];
		}
		return line.Contains(4) ? 6 : 4;
	}

	private static int Odds(string screen, string root, int winType)
	{
		return int.Parse(Regex.Match(screen, Regex.Escape(root + "m_GameTextScp/m_OddsText/" + winType + "/Text \"x") + "(\\d+)").Groups[1].Value);
	}

	// Spins once; the reels stop on the server's symbols and the server pays what they show, which the lobby shows once the player leaves.
	private static void SpinPaysTheReels(string game, string root)
	{
		string name = SeatedPlayer(game, "101", 100000);
		// after the spin, the bet and auto buttons take clicks again (the bet back to its first for the next player)
		string add = "click " + root + "m_GameButtonScp/m_BetAddButton", sub = "click " + root + "m_GameButtonScp/m_BetSubButton";
		string screen = Harness.Play(Lines.Of(AtTable(name, root), "click " + root + "m_SpinButton", "until m_GameUniqueIdText \"1\"",
			"until " + root + "m_SpinButton/m_TopDesText \"SPIN\"", "wait 10", "show", add, "wait 10", "echo =bet", "show", sub, "wait 10",
			"click " + root + "m_GameButtonScp/m_AutoButton", "wait 5", "echo =auto", "show",
			"click " + root + "m_GameButtonScp/m_BackButton", "click DyUIRoot/MessageBoxPageVertical/mOkButton", "until LobbyPageVertical/mCoinText", "echo =lobby", "show"));
		Assert.DoesNotContain("not interactable", screen);
		Assert.Equal("2 x 1", FiveDragonNewTests.Shown(screen, "=bet", root + "m_GameTextScp/m_BetInfoText"));
		Assert.Contains(root + "m_GameButtonScp/m_AutoMenuRoot", screen.Substring(screen.LastIndexOf("=auto")));
		int[] line = { Cell(screen, root, 1), Cell(screen, root, 4), Cell(screen, root, 7) };
		int winType = WinType(line);
		long win = winType == 0 ? 0 : 100 * Odds(screen, root, winType);
		Assert.Equal(100000 - 100 + win, Coin(name));
		Assert.Contains(root + "m_PlayerInfoScp/m_PlayerChipsText \"" + (Coin(name) / 100).ToString("N0") + "\"", screen);
		string lobby = screen.Substring(screen.LastIndexOf("=lobby"));
		Assert.Contains("DyUIRoot/LobbyPageVertical/mCoinText \"" + Coin(name) + "\"", lobby);
		Assert.DoesNotContain(root, lobby);
	}

	[Fact]
	public void SuperDragonSpinStopsOnTheServersSymbolsAndPaysThem()
	{
		SpinPaysTheReels("19", Dragon);
	}

	[Fact]
	public void DeluxeSpinStopsOnTheServersSymbolsAndPaysThem()
	{
		SpinPaysTheReels("20", Deluxe);
	}

	[Fact]
	public void SuperDragonAutoSpinCountsDown()
	{
		string name = SeatedPlayer("19", "102", 100000);
		string screen = Harness.Play(Lines.Of(AtTable(name, Dragon), "click " + Dragon + "m_GameButtonScp/m_AutoButton",
			"click " + Dragon + "m_GameButtonScp/m_AutoTimesButtons/0", "until m_AutoTimesText \"8\"", "show"));
		Assert.Contains(Dragon + "m_GameButtonScp/m_StopAutoButton", screen);
		Assert.Contains(Dragon + "m_GameTextScp/m_GameUniqueIdText \"2\"", screen);
	}

	// From the lobby's item through the slot list to the game's room form, whose row enters its table.
	[Theory]
	[InlineData("19", "SuperDragon", Dragon)]
	[InlineData("20", "SuperDragonDeluxe", Deluxe)]
	[InlineData("21", "BirdsParty", Birds)]
	public void TheRoomFormListsTheTablesAndEntersOne(string game, string form, string root)
	{
		Harness.StartServer();
		string name = Harness.NewName("sd");
		lock (GameServer.Server.Sync)
		{
			GameServer.State.AddAccount(name, "pass1234", 100000).NickName = name;
		}
		string item = "click DyUIRoot/LobbyPageVertical/mLoopView/" + game, slot = "click DyUIRoot/UIRoomSlotMachineInLobby/m_DragonScroll/Viewport/Content/ViewForDragonsItem/" + game;
		string row = "DyUIRoot/" + form + "/m_DataItems/105/";
		string screen = Harness.Play(Lines.Of(AtTable(name, "LobbyPageVertical/mCoinText"), item, "wait 10", item, "until m_SlotMachineItemArray/" + game + "/m_TotalPlayerText \"",
			slot, "wait 10", slot, "until " + row + "m_RoomIdText", "show", "click " + row + "m_EnterButton", "until " + root + "m_PlayerInfoScp/m_PlayerNameText", "show"));
		Assert.Contains(row + "m_RoomIdText \"105\"", screen);
		Assert.Contains(root + "m_PlayerInfoScp/m_PlayerNameText \"" + name + "\"", screen);
		lock (GameServer.Server.Sync)
		{
			Assert.Equal(game + "/105", GameServer.State.FindAccount(name).Room.GameId + "/" + GameServer.State.FindAccount(name).Room.Id);
		}
	}

	[Fact]
	public void BetPastTheBalanceIsRefused()
	{
		string name = SeatedPlayer("20", "102", 50);
		string screen = Harness.Play(Lines.Of(AtTable(name, Deluxe), "wait 60", "click " + Deluxe + "m_SpinButton",
			"until mContentText \"Not enough coins for this bet.\"", "wait 10", "show"));
		Assert.Contains(Deluxe + "m_GameTextScp/m_GameUniqueIdText \"0\"", screen);
		Assert.Equal(50, Coin(name));
		// Birds Party asks the server, which refuses
		string birds = SeatedPlayer("21", "204", 1);
		screen = Harness.Play(Lines.Of(AtTable(birds, Birds), "wait 60", "click " + Birds + "m_SpinButtonScp", "until mContentText \"Not enough coins for this bet\"", "show"));
		Assert.DoesNotContain("Periode: 1", screen);
		Assert.Equal(1, Coin(birds));
	}

	[Fact]
	public void DeluxeHeldReelStopsAndIsMarked()
	{
		string name = SeatedPlayer("20", "103", 100000);
		string screen = Harness.Play(Lines.Of(AtTable(name, Deluxe), "click " + Deluxe + "m_SpinButton", "until m_GameUniqueIdText \"1\"",
			"click " + Deluxe + "m_GameButtonScp/m_HoldReelButtons/1", "until m_HoldReelMarks/1", "show"));
		Assert.Contains(Deluxe + "m_GameButtonScp/m_HoldReelMarks/1\n", screen.Replace("\r", ""));
		Assert.DoesNotContain(Deluxe + "m_GameButtonScp/m_HoldReelMarks/0\n", screen.Replace("\r", ""));
	}

	[Theory]
	[InlineData("19", Dragon)]
	[InlineData("20", Deluxe)]
	public void AReelTappedTwiceBeforeTheReplySpinsOnce(string game, string root)
	{
		string name = SeatedPlayer(game, "202", 100000);
		string reel = "click " + root + "m_GameButtonScp/m_HoldReelButtons/0";
		string screen = Harness.Play(Lines.Of(AtTable(name, root), reel, reel, "until m_GameUniqueIdText \"1\"",
			"until " + root + "m_SpinButton/m_TopDesText \"SPIN\"", "wait 30", "show"));
		Assert.Contains("m_GameUniqueIdText \"1\"", screen);
		Assert.DoesNotContain("m_GameUniqueIdText \"2\"", screen);
	}

	[Fact]
	public void BirdsPartyDropPaysItsGroups()
	{
		// no free game (it hides the spin button); a long chain of groups takes up to a minute
		GameServer.SuperDragon.FreeChance = 0;
		string name = SeatedPlayer("21", "201", 100000);
		string spin = "until " + Birds + "m_SpinButtonScp/m_StatusText \"SPIN\"";
		string screen = Harness.Play(Lines.Of(AtTable(name, Birds), "click " + Birds + "m_SpinButtonScp", "until Periode: 1",
			spin, spin, spin, "wait 40", "show"));
		long win = long.Parse(Regex.Match(screen, "m_UIScp/m_WinText \"WIN ([\\d,]+)\"").Groups[1].Value.Replace(",", ""));
		Assert.Equal(100000 - 2 + win * 2, Coin(name));
		Assert.Equal(16, Regex.Matches(screen, Regex.Escape(Birds + "m_MidSpriteScp/m_SpriteImg/") + "\\d+ <m_SpriteRes").Count);
	}

	[Fact]
	public void BirdsPartyLongPressSpinsOn()
	{
		string name = SeatedPlayer("21", "102", 100000);
		string screen = Harness.Play(Lines.Of(AtTable(name, Birds), "hold " + Birds + "m_SpinButtonScp 40", "until Periode: 2", "show"));
		Assert.Contains(Birds + "m_SpinButtonScp/m_StatusText \"AUTO\"", screen);
	}

	[Fact]
	public void RulePagesShowTheTablesOdds()
	{
		string dragon = Harness.Play(Lines.Of(AtTable(SeatedPlayer("19", "103", 100000), Dragon), "click " + Dragon + "m_GameButtonScp/m_RuleButton",
			"wait 5", "show", "click DyUIRoot/UIGame19RulePage/m_RuleCloseButton", "wait 5", "echo closed", "show"));
		// blue pays 50: its digits are the last two images of its number
		Assert.Contains("UIGame19RulePage/m_OddsText/1/m_TextImgChilds/11 <m_TextImageSpts5>", dragon);
		Assert.DoesNotContain("UIGame19RulePage", dragon.Substring(dragon.IndexOf("closed")));
		string deluxe = Harness.Play(Lines.Of(AtTable(SeatedPlayer("20", "104", 100000), Deluxe), "click " + Deluxe + "m_GameButtonScp/m_RuleButton",
			"until UIGame20RulePage/m_OddsText/5", "show"));
		Assert.Contains("UIGame20RulePage/m_OddsText/5/Text \"3 in a row pays x100\"", deluxe);
	}

	[Fact]
	public void TurningTheDeviceSwitchesTheTablesLayout()
	{
		string screen = Harness.Play(Lines.Of(AtTable(SeatedPlayer("21", "103", 100000), Birds), "echo turned", "rotate", "wait 5", "show"));
		string after = screen.Substring(screen.IndexOf("turned"));
		Assert.Contains(Birds + "m_WhrilScp/m_VerticalGo", after);
		Assert.DoesNotContain(Birds + "m_WhrilScp/m_HorizontalGo", after);
	}
}
