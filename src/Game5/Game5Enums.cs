namespace Game5
{
	/// <summary>
	/// A seat shows a seated player (Game) or waits for one to sit (Watch).
	/// </summary>
	public enum enPlayerMode
	{
		enPlayerMode_Game,
		enPlayerMode_Watch
	}

	/// <summary>
	/// The bet types as the server sends them and the move history reads them.
	/// </summary>
	public enum enBetActionType
	{
		enBetActionType_None = 0,
		enBetActionType_Fold = 1,
		enBetActionType_Check = 2,
		enBetActionType_AllIn = 3,
		enBetActionType_Call = 4,
		enBetActionType_Bet = 5,
		enBetActionType_AddChips = 6,
		enBetActionType_Blind = 7,
		enBetActionType_Raise = 8
	}

	/// <summary>
	/// The badge a seat's chips show; the value indexes the badge images and their colours (six of
	/// each). A raise or all-in shows one badge.
	/// </summary>
	public enum PokerActionType
	{
		SMALL_BLIND = 0,
		MIN_BLIND = SMALL_BLIND,
		BIG_BLIND = 1,
		CHECK = 2,
		ALLIN = 3,
		RIASE = ALLIN,
		CALL = 4,
		FOLD = 5
	}

	/// <summary>
	/// The choices of the action page, sent as the bet type.
	/// </summary>
	public enum OP_TYPE_NUM
	{
		FOLD = 1,
		CHECK = 2,
		CALL = 4,
		RESIDUAL_DROP_RED = 5,
		RESIDUAL_DROP_NOT_RED = 8
	}

	/// <summary>
	/// Events of the domino table raised through GlobalEventNotify.
	/// </summary>
	public static class Game5EventDispatcher
	{
		public const int CONFIRM_PAGE_HIDE = 501;
	}
}
