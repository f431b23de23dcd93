using System.Collections;
using System.Collections.Generic;
using Dragons5Proto;
using UnityEngine;
using UnityEngine.UI;

namespace Game17New
{
    /// <summary>
    /// The root's piece that the others call and that was missing: the fields of the table it
    /// keeps (game id, logic sequence, chosen dragon), the game messages taken from the network and
    /// handed to the root as QueueItems (GlobalEventNotify event GAME_MESSAGE_NOTIFY), the start of
    /// the scene, the shows' iterators and the gamble's collect.
    /// </summary>
    internal sealed partial class UIGame17NewRoot : MonoBehaviour
    {
        /// <summary>
        /// Client sub-command of leaving the gamble with its amount (the server answers with
        /// SUBS_GAMBLE_SELECT_CLOSE_WINDOW).
        /// </summary>
        private const int SUB_GAMBLE_LEAVE = 16;

        [SerializeField]
        private Text m_FreeWinCountText;
        [SerializeField]
        private Text m_FreeWinGoldText;
        [SerializeField]
        private UISpriteAnimation m_FreeWinAnimScp;
        [SerializeField]
        private UISpriteAnimation m_FreeWinAnimScpV;

        /// <summary>
        /// The game's id (its messages' gameid).
        /// </summary>
        private string _sGameId = string.Empty;
        /// <summary>
        /// The logic sequence of the table: one more for each request sent, set to what the server's
        /// answers carry.
        /// </summary>
        private int _iCurSeqID;
        /// <summary>
        /// The dragon the free game is played with.
        /// </summary>
        private string _sSelectDragonName = string.Empty;
        private int asn;
        private string _sExtraInfo = string.Empty;
        private string _sGameExcelVer = string.Empty;
        private Coroutine _freeGameShowAniCor;

        private static readonly GameSubCmd[] s_GameSubCmds = (GameSubCmd[])System.Enum.GetValues(typeof(GameSubCmd));

        /// <summary>
        /// The scene's root closes the room page, starts the game and takes its messages.
        /// </summary>
        private void Start()
        {
            UIManager.ScratchClosePage(GameUtility.Game.FiveDragonNew, UIManager.ScratchPageName.RoomPage);
            MyStart();
            for (int i = 0; i < s_GameSubCmds.Length; i++)
            {
                NetManager.AddSubCmdHandler(_getGameId(), (int)s_GameSubCmds[i], OnGameMessageReceived);
            }
        }

        private void OnDisable()
        {
            for (int i = 0; i < s_GameSubCmds.Length; i++)
            {
                NetManager.RemoveSubCmdHandler(_getGameId(), (int)s_GameSubCmds[i], OnGameMessageReceived);
            }
        }

        /// <summary>
        /// A game message of the table, read by its sub-command into a QueueItem and handed on.
        /// </summary>
        private void OnGameMessageReceived(NetPkgMsg msg)
        {
            ClientProto.SC_CMD_GAME_MESSAGE message = msg.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
            string data = message.body.privatedata;
            QueueItem item = new QueueItem();
            item.subCmd = message.subcmd;
            switch ((GameSubCmd)message.subcmd)
            {
                case GameSubCmd.SUBS_GAME_START:
                    item.gameStart = JsonUtility.FromJson<SC_SUBS_GAME_START>(data);
                    break;
                case GameSubCmd.SUBS_GAME_SMALLGAME_START:
                    item.smallGameStart = JsonUtility.FromJson<SC_SUBS_GAME_SMALLGAME_START>(data);
                    break;
                case GameSubCmd.SUBS_UPDATE_JACKPOT_POOL:
                    item.jackpotPool = JsonUtility.FromJson<SC_SUBS_UPDATE_JACKPOT_POOL>(data);
                    break;
                case GameSubCmd.SUBS_GAME_START_JACKPOT:
                    item.startJackpot = JsonUtility.FromJson<SC_SUBS_GAME_START_JACKPOT>(data);
                    break;
                case GameSubCmd.SUBS_GAME_JACKPOT_TURNOVER_DRAGON:
                    item.turnOverDragon = JsonUtility.FromJson<SC_SUBS_GAME_JACKPOT_TURNOVER_DRAGON>(data);
                    break;
                case GameSubCmd.SUBS_GAME_SMALLGAME_SELECT_DRAGON:
                    item.selectDragon = JsonUtility.FromJson<SC_SUBS_GAME_SMALLGAME_SELECT_DRAGON>(data);
                    break;
                case GameSubCmd.SUBS_LEAVE:
                    item.leave = JsonUtility.FromJson<SC_SUBS_LEAVE>(data);
                    break;
                case GameSubCmd.SUBS_BROAD_CHANGE_BET:
                    item.betChange = JsonUtility.FromJson<SC_SUBS_BROAD_CHANGE_BET>(data);
                    break;
                case GameSubCmd.SUBS_GAMBLE_SELECT_START:
                    item.gambleStart = JsonUtility.FromJson<SC_SUBS_GAMBLE_SELECT_START>(data);
                    break;
                case GameSubCmd.SUBS_GAMBLE_SELECT:
                    item.gambleSelect = JsonUtility.FromJson<SC_SUBS_GAMBLE_SELECT>(data);
                    break;
                case GameSubCmd.SUBS_SET_AUTO_TIMES:
                    item.autoTimes = JsonUtility.FromJson<SC_SUBS_SET_AUTO_TIMES>(data);
                    break;
                case GameSubCmd.SUBS_REFRESH_BALANCE:
                    item.refreshBalance = JsonUtility.FromJson<SC_SUBS_REFRESH_BALANCE>(data);
                    break;
            }
            RenteZo<GlobalEventNotify>.GetInstance().FireEvent((int)enGlobalEvents.GAME_MESSAGE_NOTIFY, item);
        }

        private string _getGameId()
        {
            return _sGameId;
        }

        private int _getCurSeqID()
        {
            return _iCurSeqID;
        }

        /// <summary>
        /// The bet of a line in coins.
        /// </summary>
        private double _ProcessGetBetValueByPoint()
        {
            return _iBetCount * getRoomType();
        }

        /// <summary>
        /// The dragon the free game is played with (one of Game17NewDefine.FiveDargonLevelName).
        /// </summary>
        internal string GetCurSmallLevel()
        {
            return _sSelectDragonName ?? string.Empty;
        }

        /// <summary>
        /// A round's win over this and the bet of a line is its multiple of the total bet.
        /// </summary>
        internal double GetLevelScoreValue()
        {
            return _iLineCount * getRoomType();
        }

        private IEnumerator RunFreeGameStart(bool hasFreeGames)
        {
            return new FreeGameStartRoutine { HasFreeGames = hasFreeGames, Root = this };
        }

        private IEnumerator RunJackpotStart(bool hasGamble)
        {
            return new JackpotStartRoutine { HasGamble = hasGamble, Root = this };
        }

        /// <summary>
        /// A scatter of the middle reels charges: its cell's frame plays.
        /// </summary>
        private void OnPlayRecharged(int reelX, int reelY)
        {
            ShowFrameAniCell(reelX * 3 + reelY);
        }

        /// <summary>
        /// Leaves the gamble with the amount it holds.
        /// </summary>
        internal void SendGambleLeave()
        {
            if (!_bIsMyPlayNow || _curGameStatus != GameState.enGameState_In_GAMBLE)
            {
                return;
            }
            UIManager.SendGameMessage(ServerCmd.CMD_GAME_MESSAGE, _getGameId(), SUB_GAMBLE_LEAVE, JsonUtility.ToJson(new CS_SUBS_GAMBLE_SELECT()));
        }

        /// <summary>
        /// The gamble's amount is paid: the balance counts to the server's.
        /// </summary>
        private void SyncChipsAfterGamble()
        {
            m_PlayerInfoScp.SyncChipsFromServer(true);
        }

        /// <summary>
        /// The lotus's show (EmptyRoutine) as an iterator object: it runs the same steps.
        /// </summary>
        private sealed partial class LianhuaRoutine
        {
            private IEnumerator _steps;

            public bool MoveNext()
            {
                if (IsDisposed)
                {
                    return false;
                }
                if (_steps == null)
                {
                    _steps = Owner.EmptyRoutine();
                }
                bool next = _steps.MoveNext();
                Current = _steps.Current;
                return next;
            }

            public void Reset()
            {
                throw new System.NotSupportedException();
            }

            public void Dispose()
            {
                IsDisposed = true;
                State = -1;
            }

            object IEnumerator<object>.Current
            {
                get { return Current; }
            }
        }
    }
}
