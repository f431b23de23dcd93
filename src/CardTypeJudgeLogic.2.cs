/*
 * Classifies a four-card hand into one of four named hand types, or none, and can turn the result
 * into localized text. GetCardType splits each card number into its tens and units digits in the
 * shared static cardInDigit table, then runs the pattern checks in a fixed order. Every check
 * reads only that table, so a check gives a meaningful answer only right after GetCardType has
 * filled it.
 */
using System.Collections.Generic;
using FenbeNex;
using UnityEngine;

public class CardTypeJudgeLogic
{
	private static List<int> cardInts = new List<int>();

	private static List<int> cardsInNum = new List<int>();

	private static List<int> cardNums = new List<int>();

	/// <summary>
	/// One row per card: column 0 holds the tens digit and column 1 the units digit, so card 35
	/// becomes [3, 5].
	/// </summary>
	private static int[,] cardInDigit = new int[4, 2];

	public static string GetLocalCardType(int[] cards)
	{
		if (cards.Length != 4)
		{
			Debug.LogError((object)("CardTypeJudgeLogic : Error cards count: " + cards.Length));
			return string.Empty;
		}
		DominoTextId cardType = GetCardType(cards);	
		if (cardType == DominoTextId.KEY_NONE)
		{
			return string.Empty;
		}
		return RenteZo<LocManager>.GetInstance().GetText(cardType);
	}

	private static bool IsBookTwo()
	{
		for (int i = 0; i < 4; i++)
		{
			if (cardInDigit[i, 0] != cardInDigit[i, 1])
			{
				return false;
			}
		}
		return true;
	}

	/// <summary>
	/// Adds both digits of every card, e.g. cards 12, 34, 56, 66 give 1+2+3+4+5+6+6+6 = 33.
	/// </summary>
	private static int GetTotalNum(bool hasNiu = true)
	{
		int num = 0;
		for (int i = 0; i < 4; i++)
		{
			if (cardInDigit[i, 0] == 0 && cardInDigit[i, 1] == 0 && hasNiu)
			{
				continue;
			}
			else
			{
				num += cardInDigit[i, 0] + cardInDigit[i, 1];
			}
		}
		return num;
	}

	private static bool IsSmallSeries()
	{
		return GetTotalNum(false) <= 9;
	}

	private static bool IsBigSeries()
	{
		return GetTotalNum() >= 39;
	}

	/// <summary>
	/// Every card's two digits must add up to 6, as in 15, 24, 33, 60.
	/// </summary>
	private static bool IsSixGod()
	{
		for (int i = 0; i < 4; i++)
		{
			if (cardInDigit[i, 0] + cardInDigit[i, 1] != 6)
			{
				return false;
			}
		}
		return true;
	}

	public static string GetCardTypeStr(int[] cards)
	{
		if (cards.Length != 4)
		{
			Debug.LogError((object)("CardTypeJudgeLogic : Error cards count: " + cards.Length));
			return string.Empty;
		}
		DominoTextId cardType = GetCardType(cards);
		if (cardType == DominoTextId.KEY_NONE)
		{
			return string.Empty;
		}
		return RenteZo<LocManager>.GetInstance().GetText(cardType);
	}

	public static DominoTextId JudgeCardType(int[] cards)
	{
		return GetCardType(cards);
	}

	public static DominoTextId GetCardType(int[] cards)
	{
		for (int num = 0; num < 4; num++)
		{
			cardInDigit[num, 1] = 0;
			cardInDigit[num, 0] = 0;
		}
		cardInts.Clear();
		cardsInNum.Clear();
		cardNums.Clear();
		if (cards != null)
		{
			for (int num2 = 0; num2 < cards.Length; num2++)
			{
				cardInts.Add(cards[num2]);
			}
		}
		// Only the first four entries are read, so the caller must pass at least four; a card
		// above 99 keeps just its last two digits, 123 giving tens 2 and units 3.
		for (int num3 = 0; num3 < 4; num3++)
		{
			cardInDigit[num3, 1] = cards[num3] % 10;
			cardInDigit[num3, 0] = cards[num3] / 10 % 10;
		}

		// The first match wins, so order matters: 33, 33, 33, 33 passes both the sum-of-six and
		// equal-digits checks and is reported by this first one.
		if (IsSixGod())
		{
			return DominoTextId.KEY_GAME5_WIN_TYPE_SIX_GOD;
		}

		if (IsBookTwo())
		{
			return DominoTextId.KEY_GAME5_WIN_TYPE_TWIN_SERIES;
		}

		if (IsBigSeries())
		{
			return DominoTextId.KEY_GAME5_WIN_TYPE_BIG_SERIES;
		}

		if (IsSmallSeries())
		{
			return DominoTextId.KEY_GAME5_WIN_TYPE_SMALL_SERIES;
		}
		return DominoTextId.KEY_NONE;
	}
}
