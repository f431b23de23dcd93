using System.Collections.Generic;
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
