using System.Collections.Generic;
using Xunit;

// The lottery (game 40): a country chosen on the lobby's lottery page, its plays at the
// root, the winning numbers with their plays and winners, the slip refused when empty, the bet
// list, the setting (layout), the live draw, the last-amount roll, the way back to
// the lobby. Each test has its own account; the draws a test needs are made on the server.
[Collection("Shared tables, draws and engine")] // LotteryPanelTests draws the same country's lottery
public class LotteryTests
{
	private const string Root = "UIGame40Root/";

	// A new account with coins, logged in, at country 1 of the lottery in its 4D mode A.
	private static List<string> ToCountry(string name)
	{
		lock (GameServer.Server.Sync)
		{
			GameServer.State.AddAccount(name, "pw" + name, 500000).NickName = name;
		}
		string loop = "click DyUIRoot/LobbyPageVertical/mLoopView/40";
		return new List<string> { "until LoginPage/mLoginButton", "wait 30",
			"type DyUIRoot/LoginPage/mUserNameInputField " + name, "type DyUIRoot/LoginPage/mPasswordInputField pw" + name,
			"click DyUIRoot/LoginPage/mLoginButton", "until LobbyPageVertical/mNameText", "wait 30", loop, "wait 30", loop,
			"until LotteryPage/countryBtn/1/Image/TextTotal", "click DyUIRoot/LotteryPage/countryBtn/1", "wait 10",
			"click DyUIRoot/LotteryPage/typeA", "until " + Root + "myCoin" };
	}

	[Fact]
	public void ACountryOpensItsRootAndTheWayBackShowsTheServersBalance()
	{
		string name = Harness.NewName("lotto");
		List<string> lines = ToCountry(name);
		lines.AddRange(new[] { "echo root", "show", "click " + Root + "smallGamePage/returnGame", "until LobbyPageVertical/mNameText", "wait 30", "echo lobby", "show" });
		string screen = Harness.Play(lines.ToArray());
		string root = screen.Substring(screen.IndexOf("root\n"));
		Assert.Contains(Root + "myCoin \"500,000\"", root);
		Assert.Contains(Root + "myName \"" + name + "\"", root);
		string lobby = screen.Substring(screen.IndexOf("lobby\n"));
		Assert.DoesNotContain(Root, lobby);
		Assert.Contains("mNameText \"" + name + "\"", lobby);
	}

	[Fact]
	public void TheWinningNumbersShowADrawWithItsPlays()
	{
		string name = Harness.NewName("lottod");
		GameServer.Lottery.Draw draw;
		lock (GameServer.Server.Sync)
		{
			draw = GameServer.Lottery.DrawNow(1);
		}
		List<string> lines = ToCountry(name);
		lines.AddRange(new[] { "echo root", "show", "click " + Root + "smallGamePage/prizeNum", "until LotteryNumbar/obj/0/mNumberText", "echo numbers", "show",
			"click DyUIRoot/LotteryNumbar/obj/0/mDataButton", "until LotteryNumbarData", "echo plays", "show",
			"click DyUIRoot/LotteryNumbar/obj/0/mWinnerButton", "until Winner\"", "echo winners", "show" });
		string screen = Harness.Play(lines.ToArray());
		string numbers = screen.Substring(screen.IndexOf("numbers\n"));
		Assert.Contains("LotteryNumbar/obj/0/mNumberText \"" + draw.number1st + "\"", numbers);
		string plays = screen.Substring(screen.IndexOf("plays\n"));
		Assert.Contains("\"Number:" + draw.number1st, plays);
		// only the shio play (slot 6) adds the zodiac of the last two digits
		Assert.Equal(draw.number1st, Harness.Shown(plays, "DyUIRoot/LotteryNumbarData/obj/2/mNumberText"));
		Assert.Equal(draw.number1st + " " + (int.Parse(draw.number1st.Substring(2)) % 12 + 1), Harness.Shown(plays, "DyUIRoot/LotteryNumbarData/obj/6/mNumberText"));
		// the country goes by one name on the root and on the winners page
		Assert.Equal("INDOLOTERE 11.30", Harness.Shown(screen.Substring(screen.IndexOf("root\n")), Root + "gamePageS/GameM/TitleData/TextPool"));
		Assert.Contains("\"INDOLOTERE 11.30-" + draw.periode + " Winner\"", screen.Substring(screen.IndexOf("winners\n")));
	}

	// Send on the keypad with nothing on the slip: the server refuses it, the root shows why, nothing is taken.
	[Fact]
	public void AnEmptySlipIsRefused()
	{
		string name = Harness.NewName("lottoe");
		List<string> lines = ToCountry(name);
		lines.AddRange(new[] { "click " + Root + "smallGamePage/gameBtn/3", "wait 30", "click " + Root + "gameMiddleS/3(Clone)/numsBtn/0", "wait 5",
			"click " + Root + "keysObjS/confirm", "until The slip is empty", "echo refused", "show" });
		string screen = Harness.Play(lines.ToArray());
		Assert.Contains("TipsPageVertical/mContentText \"The slip is empty\"", screen.Substring(screen.IndexOf("refused\n")));
		lock (GameServer.Server.Sync)
		{
			Assert.Equal(500000, GameServer.State.FindAccount(name).Coin);
		}
	}

	// The bet list of the game page (my bets) shows the slip the server took, waiting on its draw.
	[Fact]
	public void TheBetListShowsTheSlipTheServerHolds()
	{
		string name = Harness.NewName("lottol");
		string screen = Harness.Play(LotteryPanelTests.JituSlip(name, 500000, "100", "until myCoinS \"499,900\"", "click " + Root + "btnBackS", "wait 10",
			"click " + Root + "smallGamePageS/betList", "until LotteryBetList/obj/0/mNumberText", "echo list", "show").ToArray());
		string list = screen.Substring(screen.IndexOf("list\n"));
		Assert.Contains("LotteryBetList/obj/0/mNumberText \"7\"", list);
		Assert.Contains("LotteryBetList/obj/0/mStatusText \"wait\"", list);
		Assert.DoesNotContain("LotteryBetList/obj/1/", list);
	}

	// The setting button of the country page switches the lottery's layout (kept in PlayerPrefs
	// "Screen"): the root then opens in its landscape layout, not the portrait one; the game page's
	// setting button switches it back (the scene's UIWhirlSet over the root's halves).
	[Fact]
	public void TheSettingButtonSwitchesTheLayout()
	{
		List<string> lines = ToCountry(Harness.NewName("lottos"));
		lines.Insert(lines.IndexOf("click DyUIRoot/LotteryPage/countryBtn/1"), "click DyUIRoot/LotteryPage/settingS");
		lines.AddRange(new[] { "wait 10", "echo root", "show", "click " + Root + "smallGamePage/setting", "wait 10", "echo back", "show" });
		string screen = Harness.Play(lines.ToArray());
		string root = screen.Substring(screen.IndexOf("root\n"), screen.IndexOf("back\n") - screen.IndexOf("root\n"));
		Assert.Contains(Root + "RootH/Game/ImageMask", root);
		Assert.DoesNotContain(Root + "RootV/", root);
		string back = screen.Substring(screen.IndexOf("back\n"));
		Assert.DoesNotContain("exception", screen);
		Assert.Contains(Root + "RootV/GamePage/ImageMask", back);
		Assert.DoesNotContain(Root + "RootH/", back);
	}

	// The live draw of the country page: the countries the server shows one of, with the time of
	// the first one's next draw; its close button hides it again.
	[Fact]
	public void TheLiveDrawShowsTheCountriesAndTheNextDraw()
	{
		List<string> lines = ToCountry(Harness.NewName("lottov"));
		lines = lines.GetRange(0, lines.IndexOf("click DyUIRoot/LotteryPage/countryBtn/1"));
		lines.AddRange(new[] { "click DyUIRoot/LotteryPage/openVideoS", "wait 5", "echo live", "show", "click DyUIRoot/LotteryPage/videoObjS/close", "wait 5", "echo closed", "show" });
		string screen = Harness.Play(lines.ToArray());
		string live = screen.Substring(screen.IndexOf("live\n"), screen.IndexOf("closed\n") - screen.IndexOf("live\n"));
		Assert.Contains("LotteryPage/videoObjS/cn1/Text \"INDOLOTERE 11.30\"", live);
		Assert.Contains("LotteryPage/videoObjS/cn2/Text \"KOREA\"", live);
		Assert.Matches("LotteryPage/indoImageS/Image2/Text2 \"\\d\\d:\\d\\d\"", live);
		Assert.DoesNotContain("LotteryPage/videoObjS", screen.Substring(screen.IndexOf("closed\n")));
	}

	// A country's open countdown that ends hides its badge; the other countries' countdowns run on.
	[Fact]
	public void TheOtherCountdownsRunOnWhenOneEnds()
	{
		lock (GameServer.Server.Sync)
		{
			GameServer.Lottery.DrawNow(2);
			GameServer.Lottery.DrawSeconds = 0;
			GameServer.Lottery.DrawNow(1);
			GameServer.Lottery.DrawSeconds = 2; // country 1 is drawn again when the page asks: a second to go
		}
		List<string> lines = ToCountry(Harness.NewName("lottoc"));
		lines = lines.GetRange(0, lines.IndexOf("click DyUIRoot/LotteryPage/countryBtn/1"));
		lines.AddRange(new[] { "wait 90", "echo ended", "show", "wait 90", "echo later", "show" });
		string screen;
		try
		{
			screen = Harness.Play(lines.ToArray());
		}
		finally
		{
			lock (GameServer.Server.Sync)
			{
				GameServer.Lottery.DrawSeconds = 600;
			}
		}
		string ended = screen.Substring(screen.IndexOf("ended\n"), screen.IndexOf("later\n") - screen.IndexOf("ended\n"));
		Assert.DoesNotContain("LotteryPage/countryBtn/1/Image\n", ended);
		string time = "DyUIRoot/LotteryPage/countryBtn/2/Image/TextTime";
		Assert.NotEqual(Harness.Shown(ended, time), Harness.Shown(screen.Substring(screen.IndexOf("later\n")), time));
	}

	// The Jitu panel's type names the 3rd place Head and the 4th Tail (the text table's rows).
	[Fact]
	public void TheJituTypeNamesTheThirdAndFourthPlaces()
	{
		string panel = Root + "gameMiddleS/3(Clone)/";
		List<string> lines = LotteryPanelTests.JituSlip(Harness.NewName("lottoj"), 500000, "100", "wait 5", "panel numsBtn/2", "wait 5", "keys 7", "wait 40",
			"panel payBet", "wait 5", "keys 100", "wait 5", "echo head", "show", "click " + Root + "keysObjS/AddSlip", "wait 5", "panel numsBtn/3", "wait 5",
			"keys 7", "wait 40", "panel payBet", "wait 5", "keys 100", "wait 5", "echo tail", "show");
		lines.Remove("click " + Root + "keysObjS/confirm");
		string screen = Harness.Play(lines.ToArray());
		Assert.Equal("Head", Harness.Shown(screen.Substring(screen.IndexOf("head\n")), panel + "txtType"));
		Assert.Equal("Tail", Harness.Shown(screen.Substring(screen.IndexOf("tail\n")), panel + "txtType"));
	}

	// The quick bet's mask, which the keypad raises over the page, is the page's own: a tap on it after a send
	// drops the stake, so the next one starts anew (3, not 23).
	[Fact]
	public void TheQuickBetsMaskDropsTheStakeAfterASend()
	{
		string row = "click " + Root + "gameMiddleS/14(Clone)/objItem/0/toogleType/0", mask = "click " + Root + "RootV/GamePage/ImageMask";
		string keys = "click " + Root + "keysObjS/numItems/", send = "click " + Root + "keysObjS/confirm";
		List<string> lines = ToCountry(Harness.NewName("lottoq"));
		lines.AddRange(new[] { "wait 15", "click " + Root + "smallGamePage/gameBtn/0", "wait 30", row, "wait 20", keys + "1", send, "until myCoinS \"499,100\"",
			mask, "wait 5", row, "wait 20", keys + "2", send, "until myCoinS \"497,300\"", mask, "wait 5", row, "wait 20", keys + "3", "wait 5", "echo again", "show" });
		string screen = Harness.Play(lines.ToArray());
		Assert.Equal("3", Harness.Shown(screen.Substring(screen.IndexOf("again\n")), Root + "RootV/GamePage/KeyS/GameObjectPay/ButtonBet/TextNum"));
	}

	// The root's own live video opens and closes again (its streams started with the root).
	[Fact]
	public void TheRootsLiveVideoOpensAndCloses()
	{
		List<string> lines = ToCountry(Harness.NewName("lottow"));
		lines.AddRange(new[] { "click " + Root + "openVideoS", "wait 5", "echo live", "show", "click " + Root + "closeVideoS", "wait 5", "echo closed", "show" });
		string screen = Harness.Play(lines.ToArray());
		Assert.Contains(Root + "videoObjS", screen.Substring(screen.IndexOf("live\n"), screen.IndexOf("closed\n") - screen.IndexOf("live\n")));
		Assert.DoesNotContain(Root + "videoObjS", screen.Substring(screen.IndexOf("closed\n")));
		Assert.DoesNotContain("exception", screen);
	}

	// The keypad's last-amount key (LastAmountManager): with a line of 125 on the slip, the next
	// pick's stake rolls digit by digit to 125 (from the 5 typed: the last digit, which it shares, stays shown).
	[Fact]
	public void TheLastAmountKeyRollsToTheLastStake()
	{
		string panel = Root + "gameMiddleS/3(Clone)/", keys = Root + "keysObjS/";
		List<string> lines = LotteryPanelTests.JituSlip(Harness.NewName("lottor"), 500000, "125", "wait 5", "click " + panel + "numsBtn/1", "wait 5",
			"click " + keys + "numItems/5", "wait 40", "click " + panel + "payBet", "wait 5", "click " + keys + "numItems/5", "click " + keys + "LastAmount", "wait 30", "echo rolled", "show");
		lines.Remove("click " + keys + "confirm");
		string screen = Harness.Play(lines.ToArray());
		string rolled = screen.Substring(screen.IndexOf("rolled\n"));
		Assert.Contains(panel + "lastAmountAni/localBouns/0/mNumText \"1\"", rolled);
		Assert.Contains(panel + "lastAmountAni/localBouns/1/mNumText \"2\"", rolled);
		Assert.Contains(panel + "lastAmountAni/localBouns/2/mNumText \"5\"", rolled);
	}

	// The rolled last amount is the next pick's stake: Add to slip adds the line at 1,250, and the roll goes away.
	// A stake typed while the roll shows stands in its place.
	[Fact]
	public void TheLastAmountIsTheStakeAddToSlipAdds()
	{
		string panel = Root + "gameMiddleS/3(Clone)/", keys = "click " + Root + "keysObjS/";
		List<string> lines = LotteryPanelTests.JituSlip(Harness.NewName("lottoa"), 500000, "1250", "wait 5", "panel numsBtn/0", "wait 5", "keys 8", "wait 40",
			"panel payBet", "wait 5", keys + "LastAmount", "wait 30", keys + "AddSlip", "wait 5", "echo added", "show",
			"panel numsBtn/0", "wait 5", "keys 9", "wait 40", "panel payBet", "wait 5", keys + "LastAmount", "wait 30", "keys 700", keys + "AddSlip", "wait 5", "echo typed", "show");
		lines.Remove(keys + "confirm");
		string screen = Harness.Play(lines.ToArray());
		string added = screen.Substring(screen.IndexOf("added\n"));
		Assert.Contains(panel + "objSlip/1/txtNum \"8\"", added);
		Assert.Contains(panel + "objSlip/1/txtBet \"1,250\"", added);
		Assert.DoesNotContain(panel + "lastAmountAni", added.Substring(0, added.IndexOf("typed\n")));
		string typed = screen.Substring(screen.IndexOf("typed\n"));
		Assert.Contains(panel + "objSlip/2/txtBet \"700\"", typed);
		Assert.DoesNotContain(panel + "lastAmountAni", typed);
	}
}
