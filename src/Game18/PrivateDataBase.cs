/*
 * Reads one Cash Cove game message. Parse records the sub-command, casts it to SUB_GAME, and
 * deserializes privatedata with JsonUtility into the one field of that kind. A sub-command without
 * a case still gets an object back, holding only Subcmd, with every reply field null.
 */
using CashCoveProto;
using UnityEngine;

namespace Game18
{
    /// <summary>
    /// A Cash Cove game message read for the table (GlobalEventNotify,
    /// enGlobalEvents.GAME_MESSAGE_NOTIFY): its sub-command and the one reply it carries.
    /// </summary>
    internal class PrivateDataBase
    {
        internal int Subcmd;
        internal SC_SUBS_GAME_START GameStart;
        internal SC_SUBS_GAME_SMALLGAME_START SmallGameStart;
        internal SC_SUBS_BROAD_CHANGE_BET ChangeBet;
        internal SC_SUBS_SET_AUTO_TIMES SetAutoTimes;
        internal SC_SUBS_REFRESH_BALANCE RefreshBalance;
        internal SC_SUBS_LEAVE Leave;

        internal static PrivateDataBase Parse(int subcmd, string privatedata)
        {
            PrivateDataBase data = new PrivateDataBase { Subcmd = subcmd };
            // The int is cast without a range check. A value that names no SUB_GAME member falls
            // through the switch.
            switch ((SUB_GAME)subcmd)
            {
                case SUB_GAME.SUBS_GAME_START:
                    data.GameStart = JsonUtility.FromJson<SC_SUBS_GAME_START>(privatedata);
                    break;
                case SUB_GAME.SUBS_GAME_SMALLGAME_START:
                    data.SmallGameStart = JsonUtility.FromJson<SC_SUBS_GAME_SMALLGAME_START>(privatedata);
                    break;
                case SUB_GAME.SUBS_BROAD_CHANGE_BET:
                    data.ChangeBet = JsonUtility.FromJson<SC_SUBS_BROAD_CHANGE_BET>(privatedata);
                    break;
                case SUB_GAME.SUBS_SET_AUTO_TIMES:
                    data.SetAutoTimes = JsonUtility.FromJson<SC_SUBS_SET_AUTO_TIMES>(privatedata);
                    break;
                case SUB_GAME.SUBS_REFRESH_BALANCE:
                    data.RefreshBalance = JsonUtility.FromJson<SC_SUBS_REFRESH_BALANCE>(privatedata);
                    break;
                case SUB_GAME.SUBS_LEAVE:
                    data.Leave = JsonUtility.FromJson<SC_SUBS_LEAVE>(privatedata);
                    break;
            }
            // An object is returned even when nothing was parsed. Callers therefore test Subcmd,
            // or test the expected field for null, rather than testing the result itself.
            return data;
        }
    }
}
