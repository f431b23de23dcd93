using Dragons5Proto;

namespace Game17New
{
    /// <summary>
    /// One game message of the table, read by its sub-command (GameSubCmd) into the field of its
    /// type; the root applies it in the order the messages came.
    /// </summary>
    internal sealed class QueueItem
    {
        internal int subCmd;
        internal SC_SUBS_GAME_START gameStart;
        internal SC_SUBS_GAME_SMALLGAME_START smallGameStart;
        internal SC_SUBS_UPDATE_JACKPOT_POOL jackpotPool;
        internal SC_SUBS_GAME_START_JACKPOT startJackpot;
        internal SC_SUBS_GAME_JACKPOT_TURNOVER_DRAGON turnOverDragon;
        internal SC_SUBS_GAME_SMALLGAME_SELECT_DRAGON selectDragon;
        internal SC_SUBS_LEAVE leave;
        internal SC_SUBS_BROAD_CHANGE_BET betChange;
        internal SC_SUBS_GAMBLE_SELECT_START gambleStart;
        internal SC_SUBS_GAMBLE_SELECT gambleSelect;
        internal SC_SUBS_SET_AUTO_TIMES autoTimes;
        internal SC_SUBS_REFRESH_BALANCE refreshBalance;
    }
}
