namespace PointGame
{
	/// <summary>
	/// The badge a seat's chips show on the point table; the value indexes the chip display's badge
	/// images and colours (six of each), as Game5.PokerActionType does on the domino table. A raise
	/// shows the all-in badge; NONE shows none (the 3D chips' tag only).
	/// </summary>
	public enum PokerOperationType
	{
		SMALL_BLIND = 0,
		MIN_BLIND = SMALL_BLIND,
		BIG_BLIND = 1,
		CHECK = 2,
		ALLIN = 3,
		RIASE = ALLIN,
		CALL = 4,
		FOLD = 5,
		NONE = 6
	}
}
