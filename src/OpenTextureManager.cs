using UnityEngine;

/// <summary>
/// The textures of the cards that the check-card page bends: a card's face (suit * 16 + rank).
/// </summary>
public static class OpenTextureManager
{
	public static Texture GetCardTexture(int card)
	{
		Sprite sprite = UIGame6Root.GetCardSprite(card);
		return sprite != null ? sprite.texture : null;
	}
}
