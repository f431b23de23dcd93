/*
 * Maps integer card codes to ranks and to sprites and textures loaded with Resources.Load. A code
 * falls in one of four blocks, 1–13, 17–29, 33–45 and 49–61, each 16 apart. The rank is the code
 * minus the block's offset of 0, 16, 32 or 48. Asset names join the rank with a per-block suffix
 * under Poker/ or PokerBig/, and suit icons come from Color/. Each lookup appears twice under
 * different names with the same body.
 */
using Game5;
using UnityEngine;

public class PokerCardHelper
{
	public static Sprite LoadSuitSprite(int card)
	{
		string text = string.Empty;
		// Each block picks its own icon name; a code outside the four blocks matches no branch
		// before the load.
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
		return Resources.Load("Color/" + text, typeof(Sprite)) as Sprite;
	}

	public static Texture GetCardTexture(int card)
	{
		Texture texture = null;
		int num = 0;
		string text = string.Empty;
		// Example: 27 falls in the second block, giving rank 27 - 16 = 11 and suffix _red, so the
		// path is Poker/11_red.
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
		// Inside a block, num is 1–13 and the suffix is set, so this only fires for codes such as
		// 0, 14–16 or 62 and above. These return null without a load.
		if (num == 0 || text.Length == 0)
		{
			return null;
		}
		// The as cast yields null when no asset of that type exists at the path.
		texture = (Resources.Load("Poker/" + num + text, typeof(Texture)) as Texture);
		return texture;
	}

	public static Sprite LoadCardSprite(int card)
	{
		Sprite sprite = null;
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
		// Same path as GetCardTexture, requested as a Sprite.
		sprite = (Resources.Load("Poker/" + num + text, typeof(Sprite)) as Sprite);
		return sprite;
	}

	/// <summary>
	/// Same decoding as GetCardTexture, but from the PokerBig folder.
	/// </summary>
	public static Texture LoadBigCardTexture(int card)
	{
		Texture texture = null;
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
		texture = (Resources.Load("PokerBig/" + num + text, typeof(Texture)) as Texture);
		return texture;
	}

	public static Texture LoadCardTexture(int card)
	{
		Texture texture = null;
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
		texture = (Resources.Load("Poker/" + num + text, typeof(Texture)) as Texture);
		return texture;
	}

	public static Sprite GetCardSprite(int card)
	{
		Sprite sprite = null;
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
		sprite = (Resources.Load("Poker/" + num + text, typeof(Sprite)) as Sprite);
		return sprite;
	}

	/// <summary>
	/// Rank only, without a suffix: 1 gives A, 2–10 their digits, and 11–13 give J, Q and K. For
	/// example, 45 decodes to 45 - 32 = 13, so K. Any code outside the blocks leaves num at 0 and
	/// returns an empty string.
	/// </summary>
	public static string GetCardRank(int card)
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

	/// <summary>
	/// Same as LoadBigCardTexture.
	/// </summary>
	public static Texture GetBigCardTexture(int card)
	{
		Texture texture = null;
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
		texture = (Resources.Load("PokerBig/" + num + text, typeof(Texture)) as Texture);
		return texture;
	}

	/// <summary>
	/// Same mapping as LoadSuitSprite.
	/// </summary>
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
		return Resources.Load("Color/" + text, typeof(Sprite)) as Sprite;
	}

	/// <summary>
	/// Same result as GetCardRank for every code.
	/// </summary>
	public static string GetRankText(int card)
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
}
