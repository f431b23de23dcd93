namespace Game18
{
    /// <summary>
    /// The sub-commands of the Cash Cove game messages (cmd 31, gameid "18").
    /// </summary>
    public enum SUB_GAME
    {
        SUBS_GAME_START = 1,
        SUBS_GAME_SMALLGAME_START = 2,
        SUBS_BROAD_CHANGE_BET = 3,
        SUBS_BROAD_CHANGE_LINE = 4,
        SUBS_SET_AUTO_TIMES = 5,
        SUBS_LEAVE = 6,
        SUBS_REFRESH_BALANCE = 7,
        SUBS_STUFF_OUT_OVER = 8,
    }
}
