namespace Game18
{
    /// <summary>
    /// What the player at the Cash Cove table is doing, as the room-enter reply tells it; the two
    /// Playing states carry the scene to show (TableInfo.sceneInfo).
    /// </summary>
    public enum PlayerStatus
    {
        enPlayerState_None = 0,
        enPlayerState_Init = 1,
        enPlayerState_Sit = 2,
        enPlayerState_Playing_CommonGame_Show = 3,
        enPlayerState_Playing_Small_Game_Show = 4,
        enPlayerState_OffLine = 5,
    }
}
