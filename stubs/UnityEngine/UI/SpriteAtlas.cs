// Part of the Unity stand-in: UnityEngine.U2D.SpriteAtlas. Art is missing, so an atlas holds blank sprites named as asked.
using System.Collections.Generic;

namespace UnityEngine.U2D
{
	public class SpriteAtlas : Object
	{
		readonly Dictionary<string, Sprite> sprites = new Dictionary<string, Sprite>();

		public int spriteCount { get { return Engine.PlaceholderCount; } }

		public Sprite GetSprite(string name)
		{
			if (!sprites.TryGetValue(name, out Sprite sprite)) sprites[name] = sprite = new Sprite { name = name };
			return sprite;
		}
	}
}
