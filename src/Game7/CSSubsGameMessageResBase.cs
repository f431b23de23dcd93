/*
 * Turns a roulette-family game message into a typed reply. The constructor stores the sub-command.
 * When that number equals one of the listed subSub values, it parses privatedata with JsonUtility
 * into the single matching field. The constants mirror the subSub enum as ints so they can serve
 * as case labels against a raw int. Every other field stays null, and an unlisted sub-command
 * leaves only iSubType set. All reply types come from RouletteProto.
 */
using RouletteProto;
using UnityEngine;

namespace Game7
{
    /// <summary>
    /// One game message of a roulette or oglok table, read from its privatedata by its
    /// sub-command; only the field of its kind is set.
    /// </summary>
    public class CSSubsGameMessageResBase
    {
        /// <summary>
        /// Case labels must be constants, so each enum member is cast to a const int. The switch
        /// follows whatever numbers subSub assigns. Two members sharing a number would be rejected
        /// as duplicate case labels.
        /// </summary>
        public const int enSubBet = (int)subSub.enSubBet;
        public const int enSubBetConfirm = (int)subSub.enSubBetConfirm;
        public const int enSubBetUndo = (int)subSub.enSubBetUndo;
        public const int enSubBetClear = (int)subSub.enSubBetClear;
        public const int enSubBetSameGame = (int)subSub.enSubBetSameGame;
        public const int enSubBet2X = (int)subSub.enSubBet2X;
        public const int enSubGameRes = (int)subSub.enSubGameRes;
        public const int enSubGameStart = (int)subSub.enSubGameStart;
        public const int enSubGameStopBet = (int)subSub.enSubGameStopBet;
        public const int enSubGameDealing = (int)subSub.enSubGameDealing;
        public const int enSubRoomBackLobby = (int)subSub.enSubRoomBackLobby;
        public const int enSubHistory = (int)subSub.enSubHistory;
        public const int enSubRowHistory = (int)subSub.enSubRowHistory;
        public const int enSubHistoryDetail = (int)subSub.enSubHistoryDetail;
        public const int enSubBetError = (int)subSub.enSubBetError;

        /// <summary>
        /// The sub-command this object was built from. Read it first, since only the field it
        /// selects can be non-null.
        /// </summary>
        public int iSubType;
        public SC_SUBS_SEND_BET mBet;
        public SC_SUBS_SEND_BET_CONFIRM mBetConfirm;
        public SC_SUBS_SEND_BET_UNDO mBetUndo;
        public SC_SUBS_SEND_BET_CLEAR mBetClear;
        public SC_SUBS_SEND_SAME_GAME mBetSame;
        public SC_SUBS_SEND_BET_2X mBet2X;
        public SC_SUBS_GAME_RESULET mGameResult;
        public SC_SUBS_GAME_START mGameStart;
        public SC_SUBS_GAME_STOP_BET mGameStopBet;
        public SC_SUBS_GAME_DEALING mGameDealing;
        /// <summary>
        /// The back-to-lobby reply is stored under mLeaveBetRoom.
        /// </summary>
        public SC_SUBS_ROOM_BACKLOBBY mLeaveBetRoom;
        public SC_SUBS_QUERY_HISTORY mGameHistory;
        public SC_SUBS_QUERY_ROW_HISTORY mRowHistory;
        public SC_SUBS_QUERY_HISTORY_Detail mHistoryDetail;
        public SC_SUBS_BET_ERROR mBetError;

        public CSSubsGameMessageResBase(int subType, string privatedata)
        {
            iSubType = subType;
            // The raw int is compared with the const values, so no cast to subSub is needed.
            // Values outside the enum fall through without error.
            switch (subType)
            {
                case enSubBet: mBet = JsonUtility.FromJson<SC_SUBS_SEND_BET>(privatedata); break;
                case enSubBetConfirm: mBetConfirm = JsonUtility.FromJson<SC_SUBS_SEND_BET_CONFIRM>(privatedata); break;
                case enSubBetUndo: mBetUndo = JsonUtility.FromJson<SC_SUBS_SEND_BET_UNDO>(privatedata); break;
                case enSubBetClear: mBetClear = JsonUtility.FromJson<SC_SUBS_SEND_BET_CLEAR>(privatedata); break;
                case enSubBetSameGame: mBetSame = JsonUtility.FromJson<SC_SUBS_SEND_SAME_GAME>(privatedata); break;
                case enSubBet2X: mBet2X = JsonUtility.FromJson<SC_SUBS_SEND_BET_2X>(privatedata); break;
                case enSubGameRes: mGameResult = JsonUtility.FromJson<SC_SUBS_GAME_RESULET>(privatedata); break;
                case enSubGameStart: mGameStart = JsonUtility.FromJson<SC_SUBS_GAME_START>(privatedata); break;
                case enSubGameStopBet: mGameStopBet = JsonUtility.FromJson<SC_SUBS_GAME_STOP_BET>(privatedata); break;
                case enSubGameDealing: mGameDealing = JsonUtility.FromJson<SC_SUBS_GAME_DEALING>(privatedata); break;
                case enSubRoomBackLobby: mLeaveBetRoom = JsonUtility.FromJson<SC_SUBS_ROOM_BACKLOBBY>(privatedata); break;
                case enSubHistory: mGameHistory = JsonUtility.FromJson<SC_SUBS_QUERY_HISTORY>(privatedata); break;
                case enSubRowHistory: mRowHistory = JsonUtility.FromJson<SC_SUBS_QUERY_ROW_HISTORY>(privatedata); break;
                case enSubHistoryDetail: mHistoryDetail = JsonUtility.FromJson<SC_SUBS_QUERY_HISTORY_Detail>(privatedata); break;
                case enSubBetError: mBetError = JsonUtility.FromJson<SC_SUBS_BET_ERROR>(privatedata); break;
            }
        }
    }
}
