using UnityEngine;

/// <summary>
/// A card (suit * 16 + rank) as the result page writes it: its rank as text and its suit's image.
/// </summary>
public static class GamePokerManager
{
	private static readonly string[] RANK_TEXT = { "", "A", "2", "3", "4", "5", "6", "7", "8", "9", "10", "J", "Q", "K" };

	private static readonly string[] SUIT_NAME = { "D", "H", "C", "S" };

	public static string transToString(int card)
	{
		return UIGame4ChatPage.CARD_TYPE_SHOW[card / 16 % 4] + RANK_TEXT[card % 16];
	}

	public static Sprite getFlushCard(int card)
	{
		return Resources.Load<Sprite>("Poker/flush_" + SUIT_NAME[card / 16 % 4]);
	}
}
