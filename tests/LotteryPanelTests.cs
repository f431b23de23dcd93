using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The lottery's bet-type panels. The rules their bets rest on, on the engine stand-in in
// this process: a row inside the shown panel of the lottery root, keyed as the keypad keys it.
[Collection("Shared tables, draws and engine")] // its row test runs the engine stand-in in this process, as the point table's tests do; its bets draw the lottery LotteryTests reads
public class LotteryPanelTests
{
	private static T Row<T>() where T : Component
	{
		Engine.Reset();
		UIGame40Root root = new GameObject("UIGame40Root").AddComponent<UIGame40Root>();
		GameObject panel = new GameObject("Panel");
		panel.AddComponent<GameIDManager>();
		((List<GameObject>)typeof(UIGame40Root).GetField("allGame", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(root)).Add(panel);
		T row = new GameObject("Row").AddComponent<T>();
		row.transform.SetParent(panel.transform, false);
		Engine.Step();
		return row;
	}

	private const string Panel = "UIGame40Root/gameMiddleS/3(Clone)/", Keys = "UIGame40Root/keysObjS/", Confirm = "click " + Keys + "confirm";
	private const string Ok = "click DyUIRoot/MessageBoxPageVertical/mOkButton";

	// The panel the game page's button for a play shows (the 4D/3D/2D one is the first prefab's).
	private static string At(string play) { return "UIGame40Root/gameMiddleS/" + play + "(Clone)/"; }

	// A new account with the coins given opens the play given (its button on the country's game page, mode A),
	// then the lines given: "keys D..." presses the keypad's digits, "panel X" clicks X on the shown panel.
	private static List<string> Open(string name, long coin, string play, string panel, params string[] then)
	{
		lock (GameServer.Server.Sync)
		{
			GameServer.State.AddAccount(name, "pw" + name, coin).NickName = name;
			GameServer.Lottery.DrawNow(1); // the country's next draw falls due DrawSeconds on, after the test's own draw
		}
		string loop = "click DyUIRoot/LobbyPageVertical/mLoopView/40";
		List<string> lines = new List<string> { "until LoginPage/mLoginButton", "wait 30", "type DyUIRoot/LoginPage/mUserNameInputField " + name,
			"type DyUIRoot/LoginPage/mPasswordInputField pw" + name, "click DyUIRoot/LoginPage/mLoginButton", "until LobbyPageVertical/mNameText",
			"wait 30", loop, "wait 30", loop, "until LotteryPage/countryBtn/1/Image/TextTotal", "click DyUIRoot/LotteryPage/countryBtn/1", "wait 10",
			"click DyUIRoot/LotteryPage/typeA", "until UIGame40Root/myCoin", "wait 15", "click UIGame40Root/smallGamePage/gameBtn/" + play, "wait 30"
		};
		foreach (string line in then)
		{
			lines.AddRange(line.StartsWith("keys ") ? line.Substring(5).Select(digit => "click " + Keys + "numItems/" + digit)
				: line.StartsWith("panel ") ? new[] { "click " + panel + line.Substring(6) } : new[] { line });
		}
		return lines;
	}

	// Colok Jitu (play 3): 7 on the first place and the stake given, added to the slip and the slip sent; then the lines given.
	internal static List<string> JituSlip(string name, long coin, string stake, params string[] then)
	{
		return Open(name, coin, "3", Panel, new[] { "panel numsBtn/0", "wait 5", "keys 7", "wait 40", "panel payBet", "wait 5", "keys " + stake,
			"wait 5", "echo pick", "show", "click " + Keys + "AddSlip", Confirm }.Concat(then).ToArray());
	}

	// The bet the server took of an account (one), and its settlement at a draw of country 1 by the rule given on
	// the first prize (plays 8 to 13 pay on it alone).
	private static GameServer.Lottery.Bet Settled(string name, System.Func<string, bool> wins)
	{
		lock (GameServer.Server.Sync)
		{
			GameServer.Lottery.Bet bet = GameServer.Lottery.Bets.Single(b => b.Owner.Name == name);
			GameServer.Lottery.Draw draw = GameServer.Lottery.DrawNow(1);
			Assert.Equal(bet.periode, draw.periode);
			Assert.Equal(wins(draw.number1st) ? "win" : "lose", bet.status);
			return bet;
		}
	}

	// A slip past the balance: the server refuses it, the root shows why, and nothing is taken.
	[Fact]
	public void ASlipPastTheBalanceIsRefused()
	{
		string name = Harness.NewName("short");
		string screen = Harness.Play(JituSlip(name, 500, "1000", "until Not enough coins", "echo refused", "show").ToArray());
		Assert.Contains("TipsPageVertical/mContentText \"Not enough coins\"", screen.Substring(screen.IndexOf("refused\n")));
		lock (GameServer.Server.Sync)
		{
			Assert.Equal(500, GameServer.State.FindAccount(name).Coin);
			Assert.DoesNotContain(GameServer.Lottery.Bets, b => b.Owner.Name == name);
		}
	}

	// Colok Jitu (play 3): a digit on a place, a stake, the odds the server gives; the line goes to the
	// slip and the slip to the server, which takes the stake and settles the bet at its draw.
	[Fact]
	public void AJituBetGoesToTheSlipAndTheServerSettlesIt()
	{
		string name = Harness.NewName("jitu");
		string screen = Harness.Play(JituSlip(name, 500000, "100", "until myCoinS \"499,900\"", "echo sent", "show").ToArray());
		string pick = screen.Substring(screen.IndexOf("pick\n"));
		Assert.Contains(Panel + "txtType \"As\"", pick);
		Assert.Contains(Panel + "odds/0/Text \"1.95x\"", pick);
		Assert.Contains(Panel + "objSlip/0/txtNum \"7\"", screen.Substring(screen.IndexOf("sent\n")));
		GameServer.Lottery.Bet bet;
		lock (GameServer.Server.Sync)
		{
			bet = GameServer.Lottery.Bets.Single(b => b.Owner.Name == name);
			Assert.Equal(101, bet.betType);
			Assert.Equal("7", bet.betNumber);
			GameServer.Lottery.Draw draw = GameServer.Lottery.DrawNow(1);
			Assert.Equal(bet.periode, draw.periode);
			// the first prize with a 7 in front pays at its own odds (a prize the play's odds leave at 0 pays nothing)
			int odds = new[] { (draw.number1st, bet.odds), (draw.number2st, bet.odds_1), (draw.number3st, bet.odds_2) }.FirstOrDefault(p => p.Item1[0] == '7').Item2;
			Assert.Equal(odds > 0 ? "win" : "lose", bet.status);
		}
	}

	// A stake below the play's minimum: the panel keeps it off the slip and tells the limits.
	[Fact]
	public void AStakeBelowTheMinimumIsRefused()
	{
		string name = Harness.NewName("low");
		List<string> lines = JituSlip(name, 500000, "50", "wait 5", "echo refused", "show");
		lines.Remove(Confirm);
		string screen = Harness.Play(lines.ToArray());
		string refused = screen.Substring(screen.IndexOf("refused\n"));
		Assert.Contains("TipsPageVertical/mContentText \"The bet Number must be >= 100 and <= 1000000\"", refused);
		Assert.DoesNotContain(Panel + "objSlip/0/txtNum", refused);
	}

	// Colok Bebas 2D (play 5): two digits, each from its own button; the line wins when both stand in the first prize.
	[Fact]
	public void ABebas2DBetTakesTwoDigits()
	{
		string name = Harness.NewName("bebas");
		string bebas = At("5");
		string screen = Harness.Play(Open(name, 500000, "5", bebas, "panel numsBtn/0", "wait 5", "keys 3", "wait 10", "panel numsBtn/1", "wait 5", "keys 8",
			"wait 40", "panel payBet", "wait 5", "keys 100", "wait 5", "echo pick", "show", "click " + Keys + "AddSlip", Confirm, "until myCoinS \"499,900\"").ToArray());
		Assert.Contains(bebas + "odds/0/Text \"2D 1.95x\"", screen.Substring(screen.IndexOf("pick\n")));
		GameServer.Lottery.Bet bet = Settled(name, n => n.IndexOf('3') >= 0 && n.Remove(n.IndexOf('3'), 1).Contains('8'));
		Assert.Equal((5, 301, "38"), (bet.roomType, bet.betType, bet.betNumber));
	}

	// The 4D/3D/2D combinations (the first prefab): four digits with 4D ticked make their 24 orders, each a 4D bet
	// at the stake; the panel asks before it sends them, and the server takes each less the 4D discount.
	[Fact]
	public void CombinationsMakeEveryOrderOfTheDigits()
	{
		string name = Harness.NewName("comb");
		string comb = At("0");
		string screen = Harness.Play(Open(name, 500000, "1", comb, "panel toggleComb/0", "panel numCombination", "wait 5", "keys 1234", "panel curBet", "wait 5",
			"keys 100", "panel generate", "wait 5", "echo pick", "show", Confirm, "wait 20", Ok, "until LotterySendBet/mBalanceText").ToArray());
		string pick = screen.Substring(screen.IndexOf("pick\n"));
		Assert.Contains(comb + "objItem/8/txtNum \"2314\"", pick);
		Assert.Contains(comb + "mContent/allMoney/TextBet \"2,400\"", pick);
		lock (GameServer.Server.Sync)
		{
			List<GameServer.Lottery.Bet> bets = GameServer.Lottery.Bets.Where(b => b.Owner.Name == name).ToList();
			Assert.Equal(24, bets.Select(b => b.betNumber).Distinct().Count(n => n.OrderBy(c => c).SequenceEqual("1234")));
			Assert.All(bets, b => Assert.Equal((1, 100L, 34L), (b.betType, b.betJetton, b.betActualJetton)));
			Assert.Equal(500000 - 24 * 34, GameServer.State.FindAccount(name).Coin);
		}
	}

	// Too few digits for a ticked type (three with 4D): the combination panel makes no orders and says why.
	[Fact]
	public void CombinationsRefuseTooFewDigits()
	{
		string screen = Harness.Play(Open(Harness.NewName("few"), 500000, "1", At("0"), "panel toggleComb/0", "panel numCombination", "wait 5", "keys 123",
			"panel curBet", "wait 5", "keys 100", "panel generate", "wait 5", "echo refused", "show").ToArray());
		string refused = screen.Substring(screen.IndexOf("refused\n"));
		Assert.Contains("TipsPageVertical/mContentText \"Three digits make no 4D number\"", refused);
		Assert.DoesNotContain(At("0") + "objItem/0/txtNum", refused);
	}

	// The quick bet (its own button): a 50-50 row's pick (big on the first place, after another) and a stake in thousands; the
	// page shows the play's discount, the price less it and the payout; the bet goes to the server alone.
	[Fact]
	public void AQuickBetRowIsSentAlone()
	{
		string name = Harness.NewName("quick");
		string quick = At("14");
		string screen = Harness.Play(Open(name, 500000, "0", quick, "panel objItem/0/toogleType/2", "wait 20", "panel objItem/0/toogleType/0", "wait 20", "keys 2", "wait 5", "echo pick", "show", Confirm,
			"until myCoinS \"498,200\"").ToArray());
		string pick = screen.Substring(screen.IndexOf("pick\n"));
		Assert.Contains(quick + "obj50/ImageNmae50/TextSubtotal \"50-50(Disc 10%)\"", pick);
		Assert.Contains(quick + "objItem/0/oddsT/0/Text \"1.950\"", pick);
		Assert.Contains("GameObjectPay/TextPay \"1,800\"", pick);
		Assert.Contains("GameObjectPay/TextPayOut \"5,700\"", pick);
		Assert.DoesNotContain(quick + "objItem/0/toogleType/2/Image", pick); // the pick moved off the first one
		GameServer.Lottery.Bet bet = Settled(name, n => n[0] >= '5');
		Assert.Equal((10, 801, 2000L, 1800L), (bet.roomType, bet.betType, bet.betJetton, bet.betActualJetton));
	}

	// The quick bet's Kembang-Kempis row (odds 2.100) at a stake of 3 (thousands): the payout is the price less the
	// discount (2,700) and the stake at the odds (6,300), though the float product falls just short of a whole number.
	[Fact]
	public void AQuickBetPayoutAtFractionalOdds()
	{
		string quick = At("14");
		string screen = Harness.Play(Open(Harness.NewName("quickkk"), 500000, "0", quick, "panel objItem/9/toogleType/0", "wait 20", "keys 3", "wait 5", "echo pick", "show").ToArray());
		Assert.Contains("GameObjectPay/TextPayOut \"9,000\"", screen.Substring(screen.IndexOf("pick\n")));
		Assert.DoesNotContain("FormatException", Harness.LastErrors);
	}

	// Kembang-Kempis (play 12): a row's stake in thousands, its odds, discount and subtotal; the panel asks before
	// it sends. The first row rises (front pair, first digit below the second). The delete key clears a row whose empty stake blinks.
	[Fact]
	public void AKembangKempisRowIsConfirmedAndSent()
	{
		string name = Harness.NewName("kk");
		string kk = At("12");
		string screen = Harness.Play(Open(name, 500000, "12", kk, "panel objItem/1/payBet", "wait 5", "click " + Keys + "delete", "wait 30", "panel objItem/0/payBet", "wait 20", "keys 2", "wait 5", "echo pick", "show", Confirm, "wait 20", Ok,
			"until myCoinS \"498,200\"").ToArray());
		string pick = screen.Substring(screen.IndexOf("pick\n"));
		Assert.Contains(kk + "txtMultiple \"(x1000)\"", pick);
		Assert.Contains(kk + "objItem/0/txtOdds \"2.100\"", pick);
		Assert.Contains(kk + "objItem/0/txtDiscount \"200\"", pick);
		Assert.Contains(kk + "objAllMoney/TextNum \"2,000\"", pick); // the first row's stake counts in the total
		Assert.DoesNotContain("NullReferenceException", Harness.LastErrors); // the delete key on a blinking empty stake
		GameServer.Lottery.Bet bet = Settled(name, n => n[0] < n[1]);
		Assert.Equal((12, 1001), (bet.roomType, bet.betType));
	}

	// Kombinasi (play 13): two places picked on a row (big on the 1st, even on the 4th) make one bet of both.
	[Fact]
	public void AKombinasiRowTakesTwoPlaces()
	{
		string name = Harness.NewName("kombi");
		string kombi = At("13");
		string screen = Harness.Play(Open(name, 500000, "13", kombi, "type " + kombi + "objItem/0/typeObj/0 2", "type " + kombi + "objItem/0/typeObj/3 1",
			"panel objItem/0/payBet", "wait 20", "keys 2", "wait 5", "echo pick", "show", Confirm, "wait 20", Ok, "until myCoinS \"498,200\"").ToArray());
		string pick = screen.Substring(screen.IndexOf("pick\n"));
		Assert.Contains(kombi + "objItem/0/txtOdds \"3.9x\"", pick);
		Assert.Contains(kombi + "objItem/0/txtSubtotal \"1,800\"", pick);
		Assert.Contains(kombi + "objItem/0/typeObj/0 \"BIG\"", pick);
		Assert.Contains(kombi + "objItem/0/typeObj/3 \"EVEN\"", pick);
		GameServer.Lottery.Bet bet = Settled(name, n => n[0] >= '5' && n[3] % 2 == 0);
		Assert.Equal((13, 2003, 2014), (bet.roomType, bet.betType, bet.betType_2));
	}

	// Game1Item: the digits picked (left to right) give the bet type: 4D 1, 3D 2, 2D front 3, middle 4,
	// rear 5; a pattern of none of these is refused (-1) and the confirm key is turned off.
	[Fact]
	public void DigitPatternGivesTheBetType()
	{
		int[][] patterns = { new[] { 0, 1, 2, 3 }, new[] { 1, 2, 3 }, new[] { 0, 1 }, new[] { 1, 2 }, new[] { 2, 3 }, new[] { 0, 2 } };
		int[] types = { 1, 2, 3, 4, 5, -1 };
		for (int p = 0; p < patterns.Length; p++)
		{
			Game1Item row = Row<Game1Item>();
			foreach (int cell in patterns[p])
			{
				row.transform.Find("numsBtn/" + cell).GetComponent<Button>().onClick.Invoke();
				row.TopNumText(7);
			}
			Assert.Equal(types[p], row.ReturnType());
			Assert.Equal(types[p] != -1, UIGame40Root.GetInstance().ButtonConbet.interactable);
		}
	}
}
