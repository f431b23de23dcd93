using UnityEngine;

namespace Evrolia
{
	internal sealed class UIGame17FrameAnimation : MonoBehaviour
	{
		internal enum en_symbol_type
		{
			Bird = 0,
			Fish = 1,
			Lion = 2,
			Tortoise = 3,
			Coin = 4,
			RedBag = 5,
			Dragon = 6,
		}
	}
}
