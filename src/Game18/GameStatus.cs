namespace Game18
{
    /// <summary>
    /// The stage of the Cash Cove table: the main game, or the free game a scatter win starts.
    /// </summary>
    public enum GameStatus
    {
        enGameState_Init = 0,
        enGameState_In_CommonGame = 1,
        enGameState_In_SmallGame = 2,
    }
}
