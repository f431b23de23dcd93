/*
 * Classifies a four-card domino hand into a win-type text id. Each card is read as a two-digit
 * number, tens digit for one half and units digit for the other. The halves go into a static 4x2
 * table, which each predicate then reads. The patterns are tested in a fixed priority order, and
 * KEY_NONE comes back if none match. Because the table is static and shared, every classification
 * overwrites the last one. The two string methods add a card-count check and a localized lookup on
 * top.
 */
using System.Collections.Generic;
using UnityEngine;

public class CardTypeJudgeLogic
{
	private static List<int> mCardList = new List<int>();

	private static List<int> mCacheList1 = new List<int>();

	private static List<int> mCacheList2 = new List<int>();

	/// <summary>
	/// Row per card: column 0 is the tens digit, column 1 the units digit; cleared and refilled on
	/// each classification call.
	/// </summary>
	private static int[,] mCardPoints = new int[4, 2];

	public static DominoTextId JudgeCardType(int[] cards)
	{
		for (int i = 0; i < 4; i++)
		{
			mCardPoints[i, 1] = 0;
			mCardPoints[i, 0] = 0;
		}
		mCardList.Clear();
		mCacheList1.Clear();
		mCacheList2.Clear();
		if (cards != null)
		{
			for (int j = 0; j < cards.Length; j++)
			{
				mCardList.Add(cards[j]);
			}
		}
		// Only the last two digits count: card 25 gives tens 2 and units 5, and 125 gives the same
		// pair since 125 / 10 % 10 is 2.
		for (int k = 0; k < 4; k++)
		{
			mCardPoints[k, 1] = cards[k] % 10;
			mCardPoints[k, 0] = cards[k] / 10 % 10;
		}
		// Order sets priority: four 33 cards are both six-sum and doubles, and they report six god
		// because that test runs first.
		if (IsSixGod())
		{
			return DominoTextId.KEY_GAME5_WIN_TYPE_SIX_GOD;
		}
		if (IsTwinSeries())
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

	[System.Runtime.CompilerServices.SpecialName]
	private static bool IsSixGod()
	{
		for (int i = 0; i < 4; i++)
		{
			// Passes only if every card's halves add to six, for example 24, 51, 33, 60.
			if (mCardPoints[i, 0] + mCardPoints[i, 1] != 6)
			{
				return false;
			}
		}
		return true;
	}

	/// <summary>
	/// Returns empty unless there are exactly four cards (logging the count), and also when no
	/// pattern matches; otherwise returns the localized text for the id.
	/// </summary>
	public static string GetCardTypeText(int[] cards)
	{
		if (cards.Length != 4)
		{
			Debug.LogError("CardTypeJudgeLogic : Error cards count: " + cards.Length);
			return string.Empty;
		}
		DominoTextId cardType = JudgeCardType(cards);
		if (cardType == DominoTextId.KEY_NONE)
		{
			return string.Empty;
		}
		return RenteZo<LocManager>.GetInstance().GetText(cardType);
	}

	[System.Runtime.CompilerServices.SpecialName]
	private static bool IsSmallSeries()
	{
		// Example: cards 10, 01, 20, 11 sum to 1+1+2+2 = 6, which is within the limit of 9.
		return GetPointSum(false) <= 9;
	}

	[System.Runtime.CompilerServices.SpecialName]
	private static bool IsTwinSeries()
	{
		for (int i = 0; i < 4; i++)
		{
			if (mCardPoints[i, 0] != mCardPoints[i, 1])
			{
				return false;
			}
		}
		return true;
	}

	/// <summary>
	/// Adds both halves of all four cards; a blank card (both digits zero) contributes nothing
	/// either way.
	/// </summary>
	private static int GetPointSum(bool skipBlank)
	{
		int num = 0;
		for (int i = 0; i < 4; i++)
		{
			if (mCardPoints[i, 0] == 0 && mCardPoints[i, 1] == 0 && skipBlank)
			{
				num = num;
			}
			else
			{
				num += mCardPoints[i, 0] + mCardPoints[i, 1];
			}
		}
		return num;
	}

	/// <summary>
	/// Runs the same steps as JudgeCardType and returns the id without localizing it.
	/// </summary>
	public static DominoTextId GetCardType(int[] cards)
	{
		for (int i = 0; i < 4; i++)
		{
			mCardPoints[i, 1] = 0;
			mCardPoints[i, 0] = 0;
		}
		mCardList.Clear();
		mCacheList1.Clear();
		mCacheList2.Clear();
		if (cards != null)
		{
			for (int j = 0; j < cards.Length; j++)
			{
				mCardList.Add(cards[j]);
			}
		}
		for (int k = 0; k < 4; k++)
		{
			mCardPoints[k, 1] = cards[k] % 10;
			mCardPoints[k, 0] = cards[k] / 10 % 10;
		}
		if (IsSixGod())
		{
			return DominoTextId.KEY_GAME5_WIN_TYPE_SIX_GOD;
		}
		if (IsTwinSeries())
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

	[System.Runtime.CompilerServices.SpecialName]
	private static bool IsBigSeries()
	{
		// The top possible total is 48 (four 66 cards); for example 66, 65, 55, 64 give
		// 12+11+10+10 = 43, which passes.
		return GetPointSum(true) >= 39;
	}

	/// <summary>
	/// Gives the same result as GetCardTypeText: four cards required, empty on KEY_NONE, localized
	/// text otherwise.
	/// </summary>
	public static string GetCardTypeName(int[] cards)
	{
		if (cards.Length != 4)
		{
			Debug.LogError("CardTypeJudgeLogic : Error cards count: " + cards.Length);
			return string.Empty;
		}
		DominoTextId cardType = JudgeCardType(cards);
		if (cardType == DominoTextId.KEY_NONE)
		{
			return string.Empty;
		}
		return RenteZo<LocManager>.GetInstance().GetText(cardType);
	}
}
