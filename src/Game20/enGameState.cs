namespace Game20
{
	/// <summary>
	/// The part of the slot game the screen shows (games 19, 20 and 21).
	/// </summary>
	public enum enGameState
	{
		enGameState_Init = 0,
		enGameState_In_CommonGame = 1,
		enGameState_In_SmallGame = 2,
	}

	/// <summary>
	/// Where the table's player is, as the room-enter reply's playerState numbers it.
	/// </summary>
	public enum enPlayerState
	{
		enPlayerState_Null = 0,
		enPlayerState_Init = 1,
		enPlayerState_Sit = 2,
		enPlayerState_Playing_CommonGame_Show = 3,
		enPlayerState_Playing_Small_Game_Show = 4,
		enPlayerState_OffLine = 5,
	}

	/// <summary>
	/// A reel's symbol; 0 is the blank between the dragons.
	/// </summary>
	internal enum enDragon
	{
		enDragon_EMPTY = 0,
		enDragon_BLUE = 1,
		enDragon_BLACK = 2,
		enDragon_RED = 3,
		enDragon_GOLD = 4,
	}

	/// <summary>
	/// What a line of three won; the odds list of the table holds one entry per win type from 1.
	/// </summary>
	internal enum enWinSuperDragonDeluxeType
	{
		enWinSuperDragonDeluxeType_NONE = 0,
		enWinSuperDragonDeluxeType_BLUE = 1,
		enWinSuperDragonDeluxeType_BLACK = 2,
		enWinSuperDragonDeluxeType_RED = 3,
		enWinSuperDragonDeluxeType_ANY = 4,
		enWinSuperDragonDeluxeType_GOLD = 5,
		enWinSuperDragonDeluxeType_GOLD1_ANY = 6,
	}
}
