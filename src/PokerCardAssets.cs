/*
 * Loads card art and rank text from a card code. Codes fall in four blocks of 13, starting at 1,
 * 17, 33 and 49, sixteen apart. The block picks the suit suffix, and the offset inside it gives
 * the rank 1 to 13. For example, 20 gives 20-16 = 4 with "_red", so the path is "Poker/4_red". The
 * texture, sprite and big-texture lookups share this mapping and differ only in folder and asset
 * type.
 */
using UnityEngine;

public class PokerCardAssets
{
	public static Texture GetBigCardTexture(int card)
	{
		Texture result = null;
		int num = 0;
		string text = string.Empty;
		if (card >= 1 && card <= 13)
		{
			num = card;
			text = "_square";
		}
		else if (card >= 17 && card <= 29)
		{
			num = card - 16;
			text = "_red";
		}
		else if (card >= 33 && card <= 45)
		{
			num = card - 32;
			text = "_blossom";
		}
		else if (card >= 49 && card <= 61)
		{
			num = card - 48;
			text = "_black";
		}
		// Codes outside every block (0, 14 to 16, 30 to 32, 62 and up) leave num at 0, so null is
		// returned without touching Resources.
		if (num == 0 || text.Length == 0)
		{
			return null;
		}
		// The big art uses the same naming as GetCardTexture but lives under the PokerBig folder.
		result = (Resources.Load("PokerBig/" + num + text, typeof(Texture)) as Texture);
		return result;
	}

	public static Texture GetCardTexture(int card)
	{
		Texture result = null;
		int num = 0;
		string text = string.Empty;
		if (card >= 1 && card <= 13)
		{
			num = card;
			text = "_square";
		}
		else if (card >= 17 && card <= 29)
		{
			num = card - 16;
			text = "_red";
		}
		else if (card >= 33 && card <= 45)
		{
			num = card - 32;
			text = "_blossom";
		}
		else if (card >= 49 && card <= 61)
		{
			num = card - 48;
			text = "_black";
		}
		if (num == 0 || text.Length == 0)
		{
			return null;
		}
		result = (Resources.Load("Poker/" + num + text, typeof(Texture)) as Texture);
		return result;
	}

	public static string GetCardRankText(int card)
	{
		string result = string.Empty;
		int num = 0;
		if (card >= 1 && card <= 13)
		{
			num = card;
		}
		else if (card >= 17 && card <= 29)
		{
			num = card - 16;
		}
		else if (card >= 33 && card <= 45)
		{
			num = card - 32;
		}
		else if (card >= 49 && card <= 61)
		{
			num = card - 48;
		}
		// A code outside every block leaves num at 0, which matches no branch, so an empty string
		// is returned.
		if (num == 1)
		{
			result = "A";
		}
		else if (num <= 10 && num > 1)
		{
			result = num.ToString();
		}
		else if (num == 11)
		{
			result = "J";
		}
		else if (num == 12)
		{
			result = "Q";
		}
		else if (num == 13)
		{
			result = "K";
		}
		return result;
	}

	public static Sprite GetCardSprite(int card)
	{
		Sprite result = null;
		int num = 0;
		string text = string.Empty;
		if (card >= 1 && card <= 13)
		{
			num = card;
			text = "_square";
		}
		else if (card >= 17 && card <= 29)
		{
			num = card - 16;
			text = "_red";
		}
		else if (card >= 33 && card <= 45)
		{
			num = card - 32;
			text = "_blossom";
		}
		else if (card >= 49 && card <= 61)
		{
			num = card - 48;
			text = "_black";
		}
		if (num == 0 || text.Length == 0)
		{
			return null;
		}
		// This is the same path as GetCardTexture, loaded as a Sprite rather than a Texture.
		result = (Resources.Load("Poker/" + num + text, typeof(Sprite)) as Sprite);
		return result;
	}

	public static Sprite GetSuitSprite(int card)
	{
		string text = string.Empty;
		if (card >= 1 && card <= 13)
		{
			text = "tips_sign_flush3";
		}
		else if (card >= 17 && card <= 29)
		{
			text = "tips_sign_flush";
		}
		else if (card >= 33 && card <= 45)
		{
			text = "tips_sign_flush4";
		}
		else if (card >= 49 && card <= 61)
		{
			text = "tips_sign_flush2";
		}
		// For a code outside every block the name stays empty, so the path is just "Color/".
		return Resources.Load("Color/" + text, typeof(Sprite)) as Sprite;
	}
}
