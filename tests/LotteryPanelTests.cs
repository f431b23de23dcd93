using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Issue 17: the lottery's bet-type panels. The rules their bets rest on, on the engine stand-in in
// this process: a row inside the shown panel of the lottery root, keyed as the keypad keys it.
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

	private const string Panel = "UIGame40Root/gameMiddleS/3(Clone)/", Keys = "UIGame40Root/keysObjS/";

	// A new account with the coins given picks 7 on the first place of Colok Jitu (play 3), stakes the
	// amount given, adds it to the slip and sends the slip; then the lines given.
	internal static List<string> JituSlip(string name, long coin, string stake, params string[] then)
	{
		lock (GameServer.Server.Sync)
		{
			GameServer.State.AddAccount(name, "pw" + name, coin).NickName = name;
		}
		string loop = "click DyUIRoot/LobbyPageVertical/mLoopView/40";
		List<string> lines = new List<string> { "until LoginPage/mLoginButton", "wait 30", "type DyUIRoot/LoginPage/mUserNameInputField " + name,
			"type DyUIRoot/LoginPage/mPasswordInputField pw" + name, "click DyUIRoot/LoginPage/mLoginButton", "until LobbyPageVertical/mNameText",
			"wait 30", loop, "wait 30", loop, "until LotteryPage/countryBtn/1/Image/TextTotal", "click DyUIRoot/LotteryPage/countryBtn/1", "wait 10",
			"click DyUIRoot/LotteryPage/typeA", "until UIGame40Root/myCoin", "click UIGame40Root/smallGamePage/gameBtn/3", "wait 30",
			"click " + Panel + "numsBtn/0", "wait 5", "click " + Keys + "numItems/7", "wait 40", "click " + Panel + "payBet", "wait 5"
		};
		lines.AddRange(stake.Select(digit => "click " + Keys + "numItems/" + digit));
		lines.AddRange(new[] { "wait 5", "echo pick", "show", "click " + Keys + "AddSlip", "click " + Keys + "confirm" });
		lines.AddRange(then);
		return lines;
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
			Assert.NotEqual("wait", bet.status);
			if (draw.periode == bet.periode)
			{
				// the first prize with a 7 in front pays at its own odds (a prize the play's odds leave at 0 pays nothing)
				int odds = new[] { (draw.number1st, bet.odds), (draw.number2st, bet.odds_1), (draw.number3st, bet.odds_2) }.FirstOrDefault(p => p.Item1[0] == '7').Item2;
				Assert.Equal(odds > 0 ? "win" : "lose", bet.status);
			}
		}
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
