namespace Game21
{
	/// <summary>
	/// The part of the Birds Party game the board shows; the table's gameStatus numbers it.
	/// </summary>
	public enum GameState
	{
		enGameState_Init = 0,
		enGameState_In_CommonGame = 1,
		enGameState_In_SmallGame = 2,
	}

	/// <summary>
	/// Where the table's player is, as the room-enter reply's playerState numbers it.
	/// </summary>
	internal enum PlayerState
	{
		enPlayerState_Null = 0,
		enPlayerState_Init = 1,
		enPlayerState_Sit = 2,
		enPlayerState_Playing_CommonGame_Show = 3,
		enPlayerState_Playing_Small_Game_Show = 4,
		enPlayerState_OffLine = 5,
	}
}
