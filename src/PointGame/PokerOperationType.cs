namespace PointGame
{
	/// <summary>
	/// The badge a seat's chips show on the point table; the value indexes the chip display's badge
	/// images and colours (six of each), as Game5.PokerActionType does on the domino table. RIASE and
	/// NONE have no badge (the 3D chips' tags only).
	/// </summary>
	public enum PokerOperationType
	{
		SMALL_BLIND = 0,
		MIN_BLIND = SMALL_BLIND,
		BIG_BLIND = 1,
		CHECK = 2,
		ALLIN = 3,
		RIASE = 7,
		CALL = 4,
		FOLD = 5,
		NONE = 6
	}
}
