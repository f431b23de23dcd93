/*
 * Turns one sicbo game message's JSON payload into a typed reply. The constructor keeps the
 * sub-command number and parses privatedata with Unity's JsonUtility into the single field whose
 * case matches. Every other field keeps its default of null. Cases 14 and 15 parse into
 * RouletteProto types, and the others use SICBOProto types. A caller reads msgType and then the
 * one field it selects.
 */
using SICBOProto;
using UnityEngine;

namespace Game13
{
    /// <summary>
    /// One game message of a sicbo table, read from its privatedata by its sub-command (msgType);
    /// only the field of its kind is set. The history replies are the roulette server's.
    /// </summary>
    public class GameMessage
    {
        /// <summary>
        /// Set before the switch, so it is kept even when no case matches. When no reply field is
        /// non-null, the sub-command had no case here.
        /// </summary>
        public int msgType;
        public SC_SUBS_SEND_BET sendBet;
        public SC_SUBS_SEND_BET_CONFIRM betConfirm;
        public SC_SUBS_SEND_BET_UNDO betUndo;
        public SC_SUBS_SEND_BET_CLEAR betClear;
        public SC_SUBS_SEND_SAME_GAME sameGame;
        public SC_SUBS_SEND_BET_2X bet2X;
        public SC_SUBS_GAME_RESULET gameResult;
        public SC_SUBS_GAME_START gameStart;
        public SC_SUBS_GAME_STOP_BET stopBet;
        public SC_SUBS_GAME_DEALING gameDealing;
        public SC_SUBS_ROOM_BACKLOBBY backLobby;
        public SC_SUBS_QUERY_HISTORY queryHistory;
        public RouletteProto.SC_SUBS_QUERY_ROW_HISTORY rowHistory;
        public RouletteProto.SC_SUBS_QUERY_HISTORY_Detail historyDetail;
        public SC_SUBS_QUERY_BALL_HISTORY ballHistory;
        public SC_SUBS_BET_ERROR betError;

        public GameMessage(int type, string privatedata)
        {
            msgType = type;
            // Number 11 has no case, and neither does any value outside 1 to 17, so such a message
            // carries only msgType. Nothing here catches an error from JsonUtility.FromJson, so a
            // parse failure leaves the constructor.
            switch (type)
            {
                case 1: sendBet = JsonUtility.FromJson<SC_SUBS_SEND_BET>(privatedata); break;
                case 2: betConfirm = JsonUtility.FromJson<SC_SUBS_SEND_BET_CONFIRM>(privatedata); break;
                case 3: betUndo = JsonUtility.FromJson<SC_SUBS_SEND_BET_UNDO>(privatedata); break;
                case 4: betClear = JsonUtility.FromJson<SC_SUBS_SEND_BET_CLEAR>(privatedata); break;
                case 5: sameGame = JsonUtility.FromJson<SC_SUBS_SEND_SAME_GAME>(privatedata); break;
                case 6: bet2X = JsonUtility.FromJson<SC_SUBS_SEND_BET_2X>(privatedata); break;
                case 7: gameResult = JsonUtility.FromJson<SC_SUBS_GAME_RESULET>(privatedata); break;
                case 8: gameStart = JsonUtility.FromJson<SC_SUBS_GAME_START>(privatedata); break;
                case 9: stopBet = JsonUtility.FromJson<SC_SUBS_GAME_STOP_BET>(privatedata); break;
                case 10: gameDealing = JsonUtility.FromJson<SC_SUBS_GAME_DEALING>(privatedata); break;
                case 12: backLobby = JsonUtility.FromJson<SC_SUBS_ROOM_BACKLOBBY>(privatedata); break;
                case 13: queryHistory = JsonUtility.FromJson<SC_SUBS_QUERY_HISTORY>(privatedata); break;
                // Row history and history detail are read as roulette types, so their JSON has to
                // follow the roulette field layout.
                case 14: rowHistory = JsonUtility.FromJson<RouletteProto.SC_SUBS_QUERY_ROW_HISTORY>(privatedata); break;
                case 15: historyDetail = JsonUtility.FromJson<RouletteProto.SC_SUBS_QUERY_HISTORY_Detail>(privatedata); break;
                case 16: ballHistory = JsonUtility.FromJson<SC_SUBS_QUERY_BALL_HISTORY>(privatedata); break;
                case 17: betError = JsonUtility.FromJson<SC_SUBS_BET_ERROR>(privatedata); break;
            }
        }
    }
}
