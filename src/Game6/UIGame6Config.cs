using UnityEngine;

/// <summary>
/// Seven-card poker settings: the paths of its pages, the times of its tweens, and the texts and
/// images a card or a round number is shown with.
/// </summary>
public static class UIGame6Config
{
	public const string S_GAME6_TISHIPAGE = "Prefabs/Game6/Game6TishiPage";
	public const string S_GAME6_TIPSPAGE = "Prefabs/Game6/Game6TipsPage";
	public const string S_GAME6_EDITFULPAGE = "Prefabs/Game6/Game6EditFULPage";
	public const string S_GAME6_CHIPSPAGE = "Prefabs/Game6/Game6ButChipsPage";
	public const string S_GAME6_RULERPAGE = "Prefabs/Game6/Game6RulesPage";
	public const string S_GAME6_HISTORYPAGE = "Prefabs/Game6/Game6HistoryPage";

	public const float TWEEN_BUTTON_FLY_TIME = 0.6f;
	public const float TWEEN_FLASHING_TIME_IMG = 0.5f;
	public const float TWEEN_FLASHING_TIME_TEXT = 0.5f;
	public const float TWEEN_JAPPY_TIME_ALL = 3f;
	public const float TWEEN_JPTEXT_TIME = 0.3f;
	public const float TWEEN_PLAY_TIME = 1f;
	public const float TWEEN_SHOWCARD_TIME = 0.3f;
	public const int TWEEN_JAPPY_COUNT = 2;

	public delegate void CountJumpDelegate();

	/// <summary>
	/// The round number as the table shows it, eight digits with leading zeros.
	/// </summary>
	public static string GetPeriodeStr(int uniqueId)
	{
		return uniqueId.ToString().PadLeft(8, '0');
	}

	/// <summary>
	/// The sport view of a card (suit * 16 + rank): the index of its number image (rank 1 to 13
	/// gives 0 to 12), of its suit figure, and its colour, red for diamonds and hearts.
	/// </summary>
	public static void GetSportModeImage(int card, out int rate, out int manRate, out Color color)
	{
		rate = card % 16 - 1;
		manRate = card / 16;
		color = manRate < 2 ? Color.red : Color.black;
	}

	/// <summary>
	/// Cards written as rank and suit letter ("AH", "10S") as the records show them: the suit's
	/// figure before the rank, comma between; empty parts are skipped.
	/// </summary>
	public static string GetPokerString(string[] strCards)
	{
		System.Collections.Generic.List<string> cards = new System.Collections.Generic.List<string>();
		foreach (string card in strCards)
		{
			int suit = string.IsNullOrEmpty(card) ? -1 : "DHCS".IndexOf(card[card.Length - 1]);
			if (suit >= 0)
			{
				cards.Add(UIGame4ChatPage.CARD_TYPE_SHOW[suit] + card.Substring(0, card.Length - 1));
			}
		}
		return "[" + string.Join(",", cards) + "]";
	}
}
