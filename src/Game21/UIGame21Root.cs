/*
 * Runs one table of a level-based symbol-drop game as a Unity component, tying its child UI
 * scripts to the server's game messages. Awake publishes the instance and Start calls MyStart,
 * which wires the child-script events and two global listeners and then builds the whole table
 * state from the cached room-enter body. Spin and bet requests go out as JSON game messages, and
 * each one bumps LogicSeq. Replies come back through EventGameMessage, are checked against that
 * sequence, and are dispatched by SeverTypeToUiType. A spin result stores the server's target
 * level and symbol count in the "will" fields and starts the drop animation. When the animation
 * ends, OnDropOver either commits those fields into the "cur" fields directly or first runs a
 * level-change or free-game coroutine. OnDestroy removes every subscription that MyStart added.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using ClientProto;
using UnityEngine;
using GameState = Game20.enGameState;
using PlayerState = Game20.enPlayerState;

namespace Game21
{
    internal class UIGame21Root : MonoBehaviour
    {
        /// <summary>
        /// Optional reference: both MyStart and OnDestroy null-check it before touching
        /// onWhirlChange.
        /// </summary>
        [SerializeField]
        private UIWhirlScp m_WhrilScp;
        [Header("Scripts")]
        [SerializeField]
        private UIGame21ForUI m_UIScp;
        [SerializeField]
        private UIGame21PlayerInfo m_PlayerInfoScp;
        [SerializeField]
        private UIGame21MidSprite m_MidSpriteScp;
        [SerializeField]
        private UIGame21SpinButton m_SpinButtonScp;
        /// <summary>
        /// Second spin button that is initialised, subscribed, shown and enabled in step with
        /// m_SpinButtonScp. Show and clickable status are only ever read from m_SpinButtonScp, so
        /// the two must stay in the same state.
        /// </summary>
        [SerializeField]
        private UIGame21SpinButton m_SpinButtonScpV;

        /// <summary>
        /// Set in Awake, so the most recently awakened table is the one exposed.
        /// </summary>
        internal static UIGame21Root Instance { get; private set; }
        /// <summary>
        /// Client-side message counter. It is loaded from the table info on entry and incremented
        /// by SendInfoOneStep after every outgoing game request. ProcessNeedRevertGame either
        /// adopts the server's value or sets it to -1.
        /// </summary>
        internal int LogicSeq { get; private set; }
        internal string CurGameId { get; private set; }
        /// <summary>
        /// Multiplier for chip changes. On entry it takes the table's roomType, with 0 mapped to 1,
        /// so the bet × PlayType deductions are never zeroed by that path.
        /// </summary>
        internal long PlayType { get; private set; }

        private Coroutine _levelChangeCor;
        private Coroutine _freeGameCor;

        /// <summary>
        /// The cur* fields describe what the board currently shows. The will* fields below hold the
        /// latest server result, and PlayBetAddEffect copies them across once the animations are
        /// done.
        /// </summary>
        private int _curGameSymbolCount;
        private int _curGameSymbolTotal;
        private int _curGameLevel;
        private int _willGameSymbolCount;
        private int _willGameSymbolTotal;
        private int _willGameLevel;

        /// <summary>
        /// Free spins still available, computed in RePlyFree as total minus used. OnDropOver leaves
        /// the free game when this is 0 and no further small game was granted.
        /// </summary>
        private int _freeGameTimes;
        private int _freeGameOverride;
        private int[] _curShowData;
        private int[] _iBetArray;
        private PlayerState _curPlayerStatus;

        /// <summary>
        /// Set from each server result. While true, CheckIfChange blocks bet changes and OnDropOver
        /// enters the free game.
        /// </summary>
        private bool _bHaveSmallGame;

        /// <summary>
        /// Deferred-leave flag set by HandleGetOutResult. OnDropOver checks it after the next drop
        /// finishes and leaves then instead of continuing play.
        /// </summary>
        private bool _bKnickFromServerForGetoutAfterScroll;

        private long _curTotalWin;
        private int _curBetCount;

        /// <summary>
        /// Auto-spin timer. -1 means nothing is scheduled; any other value is the Time.time at
        /// which Update fires the next spin.
        /// </summary>
        private float fAutoNextTime;

        /// <summary>
        /// Non-null while the quit confirmation box is open, which lets OnBackClick toggle the box
        /// instead of stacking a second one.
        /// </summary>
        private GameObject _gTuichuBox;

        private int _curGameSymbol = -1;
        private int _willGameSymbol = -1;
        private GameState _curGameStatus = GameState.enGameState_Init;
        /// <summary>
        /// Replaced on entry by comparing the first member's id with the logged-in account id;
        /// false means this client only watches.
        /// </summary>
        private bool _bIsPlayByMyself = true;

        private string _sKnickReason = string.Empty;

        #region Unitye Mono

        void Awake()
        {
            // Other code reaches this table through the static Instance, so it is assigned as
            // early as the component exists.
            Instance = this;
        }

        /// <summary>
        /// Polls the auto-spin timer once per frame. The timer is reset to -1 before acting, so
        /// each scheduled time fires at most once. In the free game it always sends a free spin.
        /// Outside it, it spins only while the main button is still in LongStatus; otherwise the
        /// scheduled time simply lapses.
        /// </summary>
        void Update()
        {
            if (fAutoNextTime != -1 && fAutoNextTime < Time.time)
            {
                fAutoNextTime = -1;
                if (_curGameStatus == GameState.enGameState_In_SmallGame)
                {
                    OnClickSmallGameSpin();
                }
                else if (m_SpinButtonScp.GetButtonShowStatus() == UIGame21SpinButton.ButtonShowStatus.LongStatus)
                {
                    OnClickSpin();
                }
            }
        }

        /// <summary>
        /// Mirrors every subscription made in MyStart. GetInstanceWithoutCreate is used so that
        /// teardown does not create the notifier singleton just to unregister from it.
        /// </summary>
        void OnDestroy()
        {
            m_MidSpriteScp.onDropOver -= OnDropOver;
            m_MidSpriteScp.onSpriteExplosion -= ProcessExplosionAnimation_MoneyExplosion;
            m_MidSpriteScp.onDropStatusChange -= OnStopClick;
            m_SpinButtonScp.onSortClick -= OnSortClick;
            m_SpinButtonScp.onLongClick -= OnLongPress;
            m_SpinButtonScpV.onSortClick -= OnSortClick;
            m_SpinButtonScpV.onLongClick -= OnLongPress;
            m_UIScp.onBackEvent -= OnBackEvent;
            m_UIScp.onBetChangeByMenuEvent -= OnChangeBet;
            m_UIScp.onBetChangeBySideBtnEvent -= OnChangeBetBySideBtn;
            if (RenteZo<GlobalEventNotify>.GetInstanceWithoutCreate() != null)
            {
                RenteZo<GlobalEventNotify>.GetInstanceWithoutCreate().RemoveListener(9, EventGameMessage);
                RenteZo<GlobalEventNotify>.GetInstanceWithoutCreate().RemoveListener(14, EventRoomEnter);
            }
            if (m_WhrilScp != null)
            {
                m_WhrilScp.onWhirlChange -= OnReturnWhrilMainPanel;
            }
        }

        #endregion Unitye Mono

        /// <summary>
        /// Each child script is initialised before its events are subscribed. The lobby's pending
        /// game-message list is cleared before listener 9 is attached. FromServer_HandlePlayerEnter
        /// runs last, because it relies on all the wiring above.
        /// </summary>
        internal void MyStart()
        {
            m_MidSpriteScp.Init();
            m_MidSpriteScp.onDropOver += OnDropOver;
            m_MidSpriteScp.onSpriteExplosion += ProcessExplosionAnimation_MoneyExplosion;
            m_MidSpriteScp.onDropStatusChange += OnStopClick;
            m_SpinButtonScp.Init();
            m_SpinButtonScp.onSortClick += OnSortClick;
            m_SpinButtonScp.onLongClick += OnLongPress;
            m_SpinButtonScpV.Init();
            m_SpinButtonScpV.onSortClick += OnSortClick;
            m_SpinButtonScpV.onLongClick += OnLongPress;
            m_UIScp.Init();
            m_UIScp.onBackEvent += OnBackEvent;
            m_UIScp.onBetChangeByMenuEvent += OnChangeBet;
            m_UIScp.onBetChangeBySideBtnEvent += OnChangeBetBySideBtn;
            // Set before FromServer_HandlePlayerEnter because ProcessRemainCmd compares the
            // replayed message's gameid with it, and every SendGameMessage call passes it.
            CurGameId = "21";
            RenteZo<LobbyManager>.GetInstance().mGameMessageList.Clear();
            RenteZo<GlobalEventNotify>.GetInstance().AddListener(9, EventGameMessage);
            RenteZo<GlobalEventNotify>.GetInstance().AddListener(14, EventRoomEnter);
            FromServer_HandlePlayerEnter();
            if (m_WhrilScp != null)
            {
                m_WhrilScp.onWhirlChange += OnReturnWhrilMainPanel;
            }
        }

        /// <summary>
        /// Only asks to leave: it switches the current function, shows the wait page and sends the
        /// back-lobby command. The wait page and any open message box are hidden later by
        /// HandleGetOutResult when the matching SUBS_LEAVE reply arrives.
        /// </summary>
        internal void Back2GameHall()
        {
            RenteZo<GameManager>.GetInstance().SetCurrentFunc(FuncType.enFunc_BirdParty);
            UIManager.ShowPage(UIManager.WaitTipsPage_PATH, false);
            ClientProto.CS_CMD_ROOM_BACKLOBBY quitCmd = new ClientProto.CS_CMD_ROOM_BACKLOBBY()
            {
                cmd = 32
            };
            string backStr = JsonUtility.ToJson(quitCmd);
            NetManager.Send(backStr, false);
        }

        /// <summary>
        /// The caller must pass a valid index: OnChangeBet bounds-checks it and
        /// OnChangeBetBySideBtn wraps it. _curBetCount is not changed here. It changes only when
        /// the server's SUBS_BROAD_CHANGE_BET reaches ShowBetAmount.
        /// </summary>
        internal void ClientButtonClickChangeBet(int index)
        {
            var msgBody = new BirdsPartyProto.CS_SUBS_BROAD_CHANGE_BET
            {
                bet = _iBetArray[index]
            };

            string stringData = JsonUtility.ToJson(msgBody);
            int socketType = 10;
            UIManager.SendGameMessage(ServerCmd.CMD_GAME_MESSAGE, CurGameId, socketType, stringData);
            // Incremented after sending so the server's reply sequence falls inside the window
            // accepted by ProcessNeedRevertGame.
            SendInfoOneStep();
        }

        internal void OnBackClick()
        {
            // Leaving is refused during this player's own free game. Spectators can always open
            // the dialog.
            if (_bIsPlayByMyself && _curGameStatus == GameState.enGameState_In_SmallGame)
            {
                ShowTipsInRoom(RenteZo<LocManager>.GetInstance().GetText(FiveDragonTextId.KEY_EVROLIA_FREEGAME_LEAVE_LIMIT));
                return;
            }

            // A second press closes the open box instead of showing another. OK in the box calls
            // Back2GameHall; Cancel hides it through OnConfirmQuitResult.
            if (_gTuichuBox != null)
            {
                UIManager.HidePage(UIManager.MessageBoxPagePath);
                _gTuichuBox = null;
            }
            else
            {
                _gTuichuBox = UIManager.ShowPage(UIManager.MessageBoxPagePath, false);
                UIMessageBoxPage msgBox = _gTuichuBox.GetComponent<UIMessageBoxPage>();
                if (msgBox != null)
                {
                    msgBox.SetMsgBox(enMessageBoxType.enMessageBoxType_OKCANCEL, RenteZo<LocManager>.GetInstance().GetText(GeneralTextId.KEY_NOTICE_TITLE), RenteZo<LocManager>.GetInstance().GetText(GeneralTextId.KEY_BACKPAGE_BACK_MAKESURE), OnConfirmQuitResult);
                }
            }
        }

        internal void ShowTipsInRoom(string tips)
        {
            // Both the page and its UITipsPage component are null-checked, so a missing tips page
            // just shows nothing.
            var tipsTmp = UIManager.ShowPage(UIManager.TipsPagePath, false);
            if (tipsTmp != null)
            {
                UITipsPage tipPage = tipsTmp.GetComponent<UITipsPage>();
                if (tipPage != null)
                {
                    tipPage.OpenTipsPage(tips, 1f);
                }
            }
        }

        #region Private Methods

        /// <summary>
        /// 检查命令是否可用
        /// </summary>
        private bool CheckCmdAvailed(FrameResponse targetData)
        {
            // Returns true when the message must be dropped, meaning its logicSeq did not fit.
            // Only game start, small-game start, change-bet and refresh-balance carry a sequence
            // and are checked. Every other subcommand falls through with false and is dispatched.
            bool bLogicSeqUnmatch = false;

            switch ((GAMESERVER_SUBCMD)targetData.subcmd)
            {
                case GAMESERVER_SUBCMD.SUBS_GAME_START:
                    bLogicSeqUnmatch = ProcessNeedRevertGame(targetData.SC_SUBS_GAME_START.logicSeq);
                    break;

                case GAMESERVER_SUBCMD.SUBS_GAME_SMALLGAME_START:
                    bLogicSeqUnmatch = ProcessNeedRevertGame(targetData.SC_SUBS_GAME_SMALLGAME_START.logicSeq);
                    break;

                case GAMESERVER_SUBCMD.SUBS_LEAVE:

                    break;

                case GAMESERVER_SUBCMD.SUBS_IS_ONLINE:

                    break;

                case GAMESERVER_SUBCMD.SUBS_BROAD_CHANGE_BET:
                    bLogicSeqUnmatch = ProcessNeedRevertGame(targetData.SC_SUBS_BROAD_CHANGE_BET.logicSeq);
                    break;

                case GAMESERVER_SUBCMD.SUBS_SET_AUTO_TIMES:

                    break;

                case GAMESERVER_SUBCMD.SUBS_GM_MESSAGE:

                    break;

                case GAMESERVER_SUBCMD.SUBS_QUERY_ROOM_HISTROY_DETAIL:

                    break;

                case GAMESERVER_SUBCMD.SUBS_REFRESH_BALANCE:
                    bLogicSeqUnmatch = ProcessNeedRevertGame(targetData.SC_SUBS_REFRESH_BALANCE.logicSeq);
                    break;

                case GAMESERVER_SUBCMD.SUBS_STOP_SHOWRESULT:

                    break;
            }

            return bLogicSeqUnmatch;
        }

        /// <summary>
        /// Level-up sequence. Both buttons are locked, an explosion and light animation is played,
        /// and the level light runs from _curGameLevel to _willGameLevel. Only then does
        /// PlayBetAddEffect commit the will* values. ChooiseGameStatus is called again so the
        /// background music follows the new level, and the leaves are redrawn.
        /// </summary>
        private IEnumerator CoroutineForLevelChange()
        {
            // 变身效果
            m_SpinButtonScp.SetSpinEnable(UIGame21SpinButton.IsCanBeClick.CanNotClick);
            m_SpinButtonScpV.SetSpinEnable(UIGame21SpinButton.IsCanBeClick.CanNotClick);
            yield return new WaitForSeconds(BirdsPartyDataManager.WaitTimeBeforeEffect);
            RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(BirdsPartySoundId.BIRDSPARTY_LEVEL_CHANGE));
            // The explosion returns a factor that is scaled by the current level's column count.
            // For example, 0.5 with 6 columns gives 3 for the light animation.
            float curGameSymbolCount = m_MidSpriteScp.SpriteExplosionMove();
            curGameSymbolCount = BirdsPartyDataManager.GetSymbolColumn(_curGameLevel) * curGameSymbolCount;
            yield return m_UIScp.RunLightAni_LevelX(_curGameLevel, curGameSymbolCount);
            yield return m_UIScp.RunLevelLight(_curGameLevel, _willGameLevel);

            PlayBetAddEffect();
            ChooiseGameStatus(_curGameStatus);
            UpdateMidSpriteContent(_curGameLevel, _curGameSymbolCount, _curGameSymbolTotal);
            m_UIScp.ShowRule(_curGameSymbolCount, _curGameSymbolTotal);
            // Only a wrap back to level 1 drops a fresh set of leaves from the top.
            if (_willGameLevel == 1)
            {
                yield return m_MidSpriteScp.LeavesRootDropFromTop();
            }

            SetButtonShowAs(false);

            // Cleared before ResetPlayEffect; otherwise ResetPlayEffect would call StopCoroutine
            // on this coroutine while it is still running.
            _levelChangeCor = null;
            ResetPlayEffect();
        }

        /// <summary>
        /// Handler for the mid sprite's explosion event. arg1 is always shown as the win tween.
        /// Counting happens only when arg2 is above 5 and the board still differs from the server
        /// target.
        /// </summary>
        private void ProcessExplosionAnimation_MoneyExplosion(long arg1, int arg2, int arg3)
        {
            m_UIScp.SetWinTextWithTween(arg1);

            if (arg2 <= 5)
            {
                return;
            }

            if (_curGameLevel == _willGameLevel && _curGameSymbolCount == _willGameSymbolCount)
            {
                return;
            }

            if (_curGameLevel < BirdsPartyDataManager.TotalGameLevelCount)
            {
                // Indexes the leaf for the next symbol, counting down from the end of the current
                // level's block. For example, if TotalGameLevelCount were 3, with level 1, total
                // 10 and count 2, index = (3-1)*10-2-1 = 17. Leaves 17, 16, … are then lit for
                // arg3 steps, never going below 0.
                var index = (BirdsPartyDataManager.TotalGameLevelCount - _curGameLevel) * _curGameSymbolTotal - _curGameSymbolCount - 1;

                for (int i = 0; i < arg3 && index >= 0; index--, i++)
                {
                    // In the free game, TotalGameLevelCount+1 is passed as the level, the same
                    // marker that UpdateMidSpriteContent and RunLevelLight use for the free stage.
                    m_MidSpriteScp.LeavesPlayFrameAni(index, _curGameStatus == GameState.enGameState_In_SmallGame ? BirdsPartyDataManager.TotalGameLevelCount + 1 : _curGameLevel);
                }
            }

            // The count is advanced even at the top level, where no frames play, so ShowRule stays
            // in step with the server.
            _curGameSymbolCount += arg3;
            m_UIScp.ShowRule(_curGameSymbolCount, _curGameSymbolTotal);
        }

        private bool CheckIfChange()
        {
            // Bet changes are allowed only when the board is idle, no free game is pending, this
            // client is the player and the bet list is loaded. The last check also guards the
            // _iBetArray indexing in both callers.
            if (m_MidSpriteScp.CurSpriteStatus != UIGame21MidSprite.Status.Default)
            {
                return false;
            }

            if (_bHaveSmallGame)
            {
                return false;
            }

            if (!_bIsPlayByMyself)
            {
                return false;
            }
            if (_iBetArray == null)
            {
                return false;
            }

            return true;
        }

        private void FromServer_HandlePlayerEnter()
        {
            // Full rebuild from the cached enter body, used both on first start and on a reconnect
            // that is out of sync. ResetPlayEffect runs first so that no old coroutine keeps
            // driving the board.
            ClientProto.SC_CMD_ROOM_ENTER_body playerEnterBody = RenteZo<LobbyManager>.GetInstance().GetRoomEnterBody();
            if (playerEnterBody == null)
            {
                return;
            }
            ResetPlayEffect();

            FixRoomInfo roomInfo = playerEnterBody.roomInfo;
            if (roomInfo == null)
            {
                Debug.LogError("RoomInfo is null !!");
            }
            string privateData = roomInfo.fixRoomPrivate;
            if (privateData == null)
            {
                Debug.LogError("fixRoomPrivate is null!!");
            }

            // The table state is JSON in fixRoomPrivate and is parsed with JsonUtility.
            var tableInfo = JsonUtility.FromJson<BirdsPartyProto.TableInfo>(privateData);
            _bIsPlayByMyself = true;
            LogicSeq = tableInfo.logicSeq;
            // A roomType of 0 is mapped to 1 so that later bet × PlayType chip arithmetic is not
            // zeroed.
            PlayType = tableInfo.roomType == 0 ? 1 : tableInfo.roomType;
            _curBetCount = tableInfo.betCnt;
            _bHaveSmallGame = false;

            _curGameLevel = tableInfo.stageInfo.curStage;
            _curGameSymbol = tableInfo.stageInfo.curStageSymbol;
            _curGameSymbolCount = tableInfo.stageInfo.curStageSymbolCnt;
            _curGameSymbolTotal = tableInfo.stageInfo.curStageSymbolTotal;
            _bKnickFromServerForGetoutAfterScroll = false;
            _iBetArray = tableInfo.betArry;

            // The table's own status is tested here because _curGameStatus still holds the
            // previous value until ChooiseGameStatus runs below. Level overflow is folded only
            // outside the free game.
            if (tableInfo.gameStatus != GameState.enGameState_In_SmallGame)
            {
                FormatLevelAndCount(ref _curGameLevel, ref _curGameSymbolCount, _curGameSymbolTotal);
            }

            ChooiseGameStatus(tableInfo.gameStatus);
            // The first member is the seated player. If that id is not this account, the client
            // switches to watch mode.
            if (playerEnterBody.memberlist.Length > 0)
            {
                m_PlayerInfoScp.SetPlayerInfo(playerEnterBody.memberlist[0].icon, playerEnterBody.memberlist[0].jetton, playerEnterBody.memberlist[0].name);
                _bIsPlayByMyself = playerEnterBody.memberlist[0].id.Equals(RenteZo<LoginManager>.GetInstance().GetAccountBaseInfo().id);
            }

            UpdatePlayOrder(_bIsPlayByMyself);

            //UpdateGameUniqueID
            m_UIScp.Set_IdShow(tableInfo.gameUniqueId);

            // update room id
            m_UIScp.SetRoomId(roomInfo.roomId);

            m_UIScp.SetBet(_curBetCount);
            m_UIScp.SetWinNum(0);
            m_UIScp.ClearMenu();
            m_UIScp.InitBetMenu(tableInfo.betArry);
            m_UIScp.ShowRule(_curGameSymbolCount, _curGameSymbolTotal);

            // Runs after ChooiseGameStatus and can override it. For example, a
            // Playing_Small_Game_Show player state switches to the free game and loads its scene
            // counters.
            SortPlayerStatus((PlayerState)tableInfo.playerState, tableInfo.sceneInfo);
            m_SpinButtonScp.SetSpinEnable(UIGame21SpinButton.IsCanBeClick.Defalut);
            m_SpinButtonScpV.SetSpinEnable(UIGame21SpinButton.IsCanBeClick.Defalut);
            // Replaying the last message may start a drop animation. UpdateMidSpriteContent then
            // draws the leaves from the cur* fields.
            ProcessRemainCmd(tableInfo.lastSubMessage);

            UpdateMidSpriteContent(_curGameLevel, _curGameSymbolCount, _curGameSymbolTotal);

            var roomTip = UIManager.ShowPage(UIManager.TipsPagePath, false);
            if (roomTip != null)
            {
                UITipsPage tipPage = roomTip.GetComponent<UITipsPage>();
                if (tipPage != null)
                {
                    // The tip's format arguments are 1 and PlayType.
                    string tip = string.Format(RenteZo<LocManager>.GetInstance().GetText(FiveDragonTextId.KEY_EVROLIA_OPEN_ROOM_TIPS), 1, PlayType);
                    tipPage.OpenTipsPage(tip, 2f);
                }
            }
        }

        private void ProcessRemainCmd(string lastSubMessage)
        {
            // Replays the server's last sub-message after entry. It is parsed like a live message
            // and fed to SeverTypeToUiType, but it bypasses the CheckCmdAvailed sequence check.
            // Messages for another game id are ignored, and any exception is logged rather than
            // thrown.
            if (string.IsNullOrEmpty(lastSubMessage))
            {
                return;
            }
            SC_CMD_GAME_MESSAGE info = JsonUtility.FromJson<SC_CMD_GAME_MESSAGE>(lastSubMessage);
            if (!info.gameid.Equals(CurGameId))
            {
                return;
            }
            try
            {
                FrameResponse response;
                response = new FrameResponse();
                response.subcmd = info.subcmd;
                var bNeedUpdate = true;
                switch ((GAMESERVER_SUBCMD)info.subcmd)
                {
                    case GAMESERVER_SUBCMD.SUBS_GAME_START:
                        response.SC_SUBS_GAME_START = JsonUtility.FromJson<BirdsPartyProto.SC_SUBS_GAME_START>(info.body.privatedata);
                        // A result that changed the stage is not replayed, so the board keeps the
                        // state built from the table info. Otherwise the chips are adjusted by bet
                        // and win × PlayType and then set to the server balance.
                        if (response.SC_SUBS_GAME_START.lastStage != response.SC_SUBS_GAME_START.curStage)
                        {
                            bNeedUpdate = false;
                        }
                        else
                        {
                            m_PlayerInfoScp.AddChipsSilently(_curBetCount * PlayType);
                            m_PlayerInfoScp.ReduceChips(response.SC_SUBS_GAME_START.iTotalWinScore * PlayType);
                            m_PlayerInfoScp.SetServerChips(response.SC_SUBS_GAME_START.curJetton);
                        }
                        break;

                    case GAMESERVER_SUBCMD.SUBS_GAME_SMALLGAME_START:
                        response.SC_SUBS_GAME_SMALLGAME_START = JsonUtility.FromJson<BirdsPartyProto.SC_SUBS_GAME_SMALLGAME_START>(info.body.privatedata);
                        m_UIScp.SetWinNum(response.SC_SUBS_GAME_SMALLGAME_START.iTotalWinScore);

                        // Used minus total ≥ 0 means no free spins remain (for example, 10 used of
                        // 10 gives 0). The result is dropped, the level is normalised and the
                        // table returns to the common game.
                        if (response.SC_SUBS_GAME_SMALLGAME_START.curUseFreeTimes - response.SC_SUBS_GAME_SMALLGAME_START.curTotalFreeTimes >= 0)
                        {
                            response.SC_SUBS_GAME_SMALLGAME_START = null;
                            bNeedUpdate = false;
                            FormatLevelAndCount(ref _curGameLevel, ref _curGameSymbolCount, _curGameSymbolTotal);
                            ChooiseGameStatus(GameState.enGameState_In_CommonGame);
                        }
                        else
                        {
                            m_PlayerInfoScp.ReduceChips(response.SC_SUBS_GAME_SMALLGAME_START.iTotalWinScore * PlayType);
                            // Subtracts the win of each deleted line in this spin. For example, a
                            // total of 500 with lines of 100 and 50 gives 350. The display
                            // therefore shows the pre-spin total, and RePlyFree passes that figure
                            // as the drop's starting amount.
                            _curTotalWin = response.SC_SUBS_GAME_SMALLGAME_START.iTotalWinScore;
                            if (response.SC_SUBS_GAME_SMALLGAME_START.delInfo != null)
                            {
                                for (int i = 0; i < response.SC_SUBS_GAME_SMALLGAME_START.delInfo.Length; i++)
                                {
                                    _curTotalWin -= response.SC_SUBS_GAME_SMALLGAME_START.delInfo[i].winScore;
                                }
                            }

                            m_UIScp.SetWinNum(_curTotalWin);
                        }

                        break;

                    case GAMESERVER_SUBCMD.SUBS_LEAVE:
                        response.SC_SUBS_LEAVE = JsonUtility.FromJson<BirdsPartyProto.SC_SUBS_LEAVE>(info.body.privatedata);
                        break;

                    case GAMESERVER_SUBCMD.SUBS_BROAD_CHANGE_BET:
                        response.SC_SUBS_BROAD_CHANGE_BET = JsonUtility.FromJson<BirdsPartyProto.SC_SUBS_BROAD_CHANGE_BET>(info.body.privatedata);
                        break;

                    default:
                        bNeedUpdate = false;
                        break;
                }
                // Still true only for a same-stage game start, a small-game start with spins left,
                // a leave or a bet change.
                if (bNeedUpdate)
                {
                    SeverTypeToUiType(response);
                }
            }
            catch (Exception e)
            {
                Debug.LogError("reverce last command error! " + e.Message + " " + info.subcmd);
            }
        }

        private int[][] SaveSymbolsToShowData(BirdsPartyProto.SymbolInfo[] symbolInfos)
        {
            // Converts the flat symbol list into jagged columns indexed by posx. The outer length
            // is the current level's column count, and any column with no symbols stays null.
            int[][] data = new int[BirdsPartyDataManager.GetSymbolColumn(_curGameLevel)][];

            // sort it
            if (symbolInfos != null)
            {
                // Sorts the caller's array in place into column-major order, so all symbols of one
                // posx are contiguous. Each run is written into data[posx], sized from the run's
                // last posy plus one.
                Array.Sort(symbolInfos, SortSymbolF);
                BirdsPartyProto.SymbolInfo flag = null;
                List<BirdsPartyProto.SymbolInfo> tempList = new List<BirdsPartyProto.SymbolInfo>();
                tempList.Add(symbolInfos[0]);
                int curIndex = symbolInfos[0].posx;
                for (int i = symbolInfos.Length - 1, j = 1; j <= i; j++)
                {
                    flag = symbolInfos[j];
                    if (flag.posx == curIndex && j < i)
                    {
                        tempList.Add(flag);
                    }
                    else
                    {
                        if (j == i)
                        {
                            tempList.Add(flag);
                        }

                        data[curIndex] = new int[tempList[tempList.Count - 1].posy + 1];
                        for (int m = 0; m < tempList.Count; m++)
                        {
                            data[tempList[m].posx][tempList[m].posy] = tempList[m].symbol;
                        }
                        tempList.Clear();
                        tempList.Add(flag);
                        curIndex = flag.posx;
                    }
                }
                tempList.Clear();
            }

            // At the top level the columns are rotated left by one, so [A,B,C] becomes [B,C,A].
            // Column 0 is cloned first because its slot is overwritten by the shift.
            if (_curGameLevel == BirdsPartyDataManager.TotalGameLevelCount)
            {
                var copy = data[0].Clone() as int[];
                for (int i = 0, j = 1; j < BirdsPartyDataManager.GetSymbolColumn(_curGameLevel); i++, j++)
                {
                    data[i] = data[j];
                }

                data[BirdsPartyDataManager.GetSymbolColumn(_curGameLevel) - 1] = copy;
            }

            return data;
        }

        private static int SortSymbolF(BirdsPartyProto.SymbolInfo left, BirdsPartyProto.SymbolInfo right)
        {
            // Orders by posx first and then posy, so equal positions compare as 0.
            if (left.posx < right.posx)
            {
                return -1;
            }
            if (left.posx > right.posx)
            {
                return 1;
            }
            if (left.posy < right.posy)
            {
                return -1;
            }
            if (left.posy > right.posy)
            {
                return 1;
            }
            return 0;
        }

        private void RePlayLast(BirdsPartyProto.SC_SUBS_GAME_START serverData)
        {
            UnityEngine.Debug.Log("Game start -----------------");
            // Common-game spin result. The will* fields take the server's new stage, while
            // _curGameLevel takes lastStage, so the board animates at the pre-spin level.
            // OnDropOver later compares the two levels to decide on a level change.
            _bHaveSmallGame = serverData.bHaveSmallGame;

            _curTotalWin = serverData.iTotalWinScore / PlayType;
            _curTotalWin = serverData.iTotalWinScore;
            _curBetCount = serverData.iBet;

            _curGameSymbol = serverData.curStageSymbol;
            _willGameSymbol = serverData.curStageSymbol;
            _willGameSymbolCount = serverData.curStageSymbolCnt;
            _willGameSymbolTotal = serverData.curStageSymbolTotal;
            _willGameLevel = serverData.curStage;
            _curGameLevel = serverData.lastStage;
            _freeGameOverride = serverData.freeGameOverride;

            ResetPlayEffect();
            m_UIScp.SetWinNum(0);
            // Uses _curGameLevel, now lastStage, for the background music and layout.
            ChooiseGameStatus(GameState.enGameState_In_CommonGame);

            m_UIScp.ShowRule(_curGameSymbolCount, _curGameSymbolTotal);
            m_UIScp.SetBet(serverData.iBet);
            m_UIScp.Set_IdShow(serverData.periode);
            m_UIScp.SetFreeLightXTimes(serverData.freeGameOverride);

            m_PlayerInfoScp.SetServerChips(serverData.curJetton);
            // The shown balance drops by bet × PlayType below the server value.
            // RestoreChipsFromServer in OnDropOver or the free-game coroutines brings it back.
            m_PlayerInfoScp.ReduceChips(_curBetCount * PlayType);
            // 设位置
            m_MidSpriteScp.UpdateMidSpriteDrop(SaveSymbolsToShowData(serverData.allSymbol));

            // 设value
            ProcessDelSymbol(serverData.delInfo);

            // 加动画
            m_MidSpriteScp.StartSpriteDrop(serverData.delInfo, serverData.iTotalWinScore, _curGameSymbol, 0, _curBetCount);
        }

        private void RePlyFree(BirdsPartyProto.SC_SUBS_GAME_SMALLGAME_START serverData)
        {
            // Free-spin result. It follows the same steps as RePlayLast but keeps _curGameLevel
            // and _curGameSymbolCount, and it deducts no bet.
            _freeGameTimes = serverData.curTotalFreeTimes - serverData.curUseFreeTimes;
            _bHaveSmallGame = serverData.bAddSmallGame;
            _curGameSymbol = serverData.curStageSymbol;
            _willGameSymbol = serverData.curStageSymbol;
            _willGameSymbolCount = serverData.curStageSymbolCnt;
            _willGameSymbolTotal = serverData.curStageSymbolTotal;
            _willGameLevel = serverData.curStage;
            _freeGameOverride = serverData.freeGameOverride;

            ResetPlayEffect();
            ChooiseGameStatus(GameState.enGameState_In_SmallGame);
            m_PlayerInfoScp.SetServerChips(serverData.curJetton);
            m_UIScp.SetBet(_curBetCount);
            m_UIScp.ShowRule(_curGameSymbolCount, _curGameSymbolTotal);
            m_UIScp.SetFreeGameLeftAndTotalTimes(serverData.curUseFreeTimes, serverData.curTotalFreeTimes);

            m_UIScp.SetFreeLightXTimes(serverData.freeGameOverride);

            // 设位置
            m_MidSpriteScp.UpdateMidSpriteDrop(SaveSymbolsToShowData(serverData.allSymbol));

            // 设value
            ProcessDelSymbol(serverData.delInfo);

            // 加动画
            m_MidSpriteScp.StartSpriteDrop(serverData.delInfo, serverData.iTotalWinScore, _curGameSymbol, _curTotalWin, _curBetCount);
            _curTotalWin = serverData.iTotalWinScore;
        }

        private void EventRoomEnter(int arg1, object arg2)
        {
            ClientProto.SC_CMD_ROOM_ENTER_body playerEnterBody = RenteZo<LobbyManager>.GetInstance().GetRoomEnterBody();
            if (playerEnterBody == null)
            {
                return;
            }

            if (playerEnterBody.isReconnect)
            {
                FixRoomInfo roomInfo = playerEnterBody.roomInfo;
                BirdsPartyProto.TableInfo tableInfo = JsonUtility.FromJson<BirdsPartyProto.TableInfo>(roomInfo.fixRoomPrivate);
                if (tableInfo.logicSeq != 0 && tableInfo.logicSeq == LogicSeq)
                {
                    return;
                }
            }

            FromServer_HandlePlayerEnter();
        }

        private void ProcessDelSymbol(BirdsPartyProto.DelSymbolList[] delSymbolInfo)
        {
            // Only at the top level: every deleted point's posx is decremented, and anything below
            // 0 becomes 5. For example, 3 becomes 2 and 0 becomes 5. The points are modified in
            // place in the server data.
            if (_curGameLevel == BirdsPartyDataManager.TotalGameLevelCount && delSymbolInfo != null)
            {
                foreach (var line in delSymbolInfo)
                {
                    foreach (BirdsPartyProto.SymbolInfo p in line.allPoint)
                    {
                        p.posx = --p.posx < 0 ? 5 : p.posx;
                    }
                }
            }
        }

        private void ResetPlayEffect()
        {
            m_MidSpriteScp.StopWinDetailUI();
            m_UIScp.ClearAll();
            if (_freeGameCor != null)
            {
                StopCoroutine(_freeGameCor);
                _freeGameCor = null;
            }

            if (_levelChangeCor != null)
            {
                StopCoroutine(_levelChangeCor);
                _levelChangeCor = null;
            }
        }

        private void HandleGetOutResultAfterScolled()
        {
            // Acts only while the state machine is in "CStateGame". The lobby's backReason is
            // filled from the stored kick reason after the state change is requested.
            if (StateManager.GetCurStateName() == "CStateGame")
            {
                StateManager.ChangeState("CStateHome", false);
                RenteZo<LobbyManager>.GetInstance().backReason = GameManager.GetKickReasonText(_sKnickReason);
            }
        }

        private void OnBackEvent()
        {
            OnBackClick();
        }

        private void PlayBetAddEffect()
        {
            _curGameLevel = _willGameLevel;
            _curGameSymbol = _willGameSymbol;
            _curGameSymbolCount = _willGameSymbolCount;
            _curGameSymbolTotal = _willGameSymbolTotal;
            FormatLevelAndCount(ref _curGameLevel, ref _curGameSymbolCount, _curGameSymbolTotal);
        }

        private IEnumerator PlayCoroutineForGainFree()
        {
            m_PlayerInfoScp.RestoreChipsFromServer(true);
            m_UIScp.SetWinTextWithTween(0);
            m_SpinButtonScp.gameObject.SetActive(false);
            m_SpinButtonScpV.gameObject.SetActive(false);
            yield return new WaitForSeconds(BirdsPartyDataManager.WaitTimeBeforeEffect);
            RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(BirdsPartySoundId.BIRDSPARTY_WIN_FREE));
            var pos = m_MidSpriteScp.ResetSettleProcess();
            yield return m_UIScp.RunFreeTrigger(_freeGameOverride, pos.Item1, pos.Item2);
            m_MidSpriteScp.ResetAllSpriteAndTw();
            yield return m_UIScp.RunLevelLight(_curGameLevel, BirdsPartyDataManager.TotalGameLevelCount + 1);
            PlayBetAddEffect();
            ChooiseGameStatus(GameState.enGameState_In_SmallGame);
            UpdateMidSpriteContent(_curGameLevel, _curGameSymbolCount, _curGameSymbolTotal);
            m_UIScp.SetFreeGameLeftAndTotalTimes(0, 10);
            _curTotalWin = 0;
            // In the small game, SetButtonShowAs always schedules fAutoNextTime, so Update starts
            // the free spins without a click.
            SetButtonShowAs(false);
        }

        /// <summary>
        /// 免费是否全部结束
        /// </summary>
        private IEnumerator PlayCoroutineForFreeGameOver()
        {
            // Free-game exit. The total win is shown, the light runs from the free-stage marker
            // back to the level, the table returns to the common game, and then either a level
            // change runs or the target is committed directly.
            yield return new WaitForSeconds(BirdsPartyDataManager.WaitTimeBeforeEffect);
            RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(BirdsPartySoundId.BIRDSPARTY_COIN_RAINING));

            // ShowRedWithAnimate
            yield return m_UIScp.TakeWinGoldForFreeGameTimes(_curTotalWin);

            // 变回去
            FormatLevelAndCount(ref _willGameLevel, ref _willGameSymbolCount, _willGameSymbolTotal);
            yield return m_UIScp.RunLevelLight(BirdsPartyDataManager.TotalGameLevelCount + 1, _curGameLevel);

            // 更新表格
            ChooiseGameStatus(GameState.enGameState_In_CommonGame);
            UpdateMidSpriteContent(_curGameLevel, _curGameSymbolCount, _curGameSymbolTotal);

            m_PlayerInfoScp.RestoreChipsFromServer(true);
            if (_curTotalWin > 0)
            {
                RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(BirdsPartySoundId.BIRDSPARTY_BET_ADD));
            }

            // This second call runs after the switch to the common game, so an overflowing target
            // count now rolls into the level. Example: level 2, count 25, total 10 becomes level
            // 4, count 5.
            FormatLevelAndCount(ref _willGameLevel, ref _willGameSymbolCount, _willGameSymbolTotal);
            if (_curGameLevel != _willGameLevel)
            {
                // The level-change coroutine is run inline and commits the target itself, so the
                // steps below are skipped.
                yield return CoroutineForLevelChange();
                yield break;
            }

            PlayBetAddEffect();
            UpdateMidSpriteContent(_curGameLevel, _curGameSymbolCount, _curGameSymbolTotal);
            m_UIScp.ShowRule(_willGameSymbolCount, _willGameSymbolTotal);
            SetButtonShowAs(false);
        }

        /// <summary>
        /// 免费进入
        /// </summary>
        private void EnterFreeGame()
        {
            // Any running free-game coroutine is stopped first, and the new handle is kept so
            // ResetPlayEffect can cancel it.
            if (_freeGameCor != null)
            {
                StopCoroutine(_freeGameCor);
            }
            _freeGameCor = StartCoroutine(PlayCoroutineForGainFree());
        }

        /// <summary>
        /// 免费结束
        /// </summary>
        private void ExitFreeGame()
        {
            // Reuses _freeGameCor, so starting the exit sequence also stops an entry sequence that
            // is still running.
            if (_freeGameCor != null)
            {
                StopCoroutine(_freeGameCor);
            }
            _freeGameCor = StartCoroutine(PlayCoroutineForFreeGameOver());
        }

        /// <summary>
        /// 点击投币
        /// </summary>
        private bool OnClickSpin()
        {
            // Spectators cannot spin. The request carries the current bet, and the return value
            // tells OnSortClick whether to play the click sound and lock the buttons.
            if (!_bIsPlayByMyself)
            {
                return false;
            }

            // 投币命令
            BirdsPartyProto.CS_SUBS_GAME_START serverData = new BirdsPartyProto.CS_SUBS_GAME_START
            {
                LineCount = 0,
                iBet = _curBetCount,
                bIsAuto = false,
            };
            var socketType = 1;
            var stringData = JsonUtility.ToJson(serverData);
            UIManager.SendGameMessage(ServerCmd.CMD_GAME_MESSAGE, CurGameId, socketType, stringData);

            SendInfoOneStep();
            // Clearing the timer stops Update from firing a second spin before this one's result
            // arrives.
            fAutoNextTime = -1;

            return true;
        }

        private void OnClickSmallGameSpin()
        {
            // Sends an empty start request on socket type 2 with no bet. The auto-spin timer has
            // already been reset by Update, the only caller.
            if (!_bIsPlayByMyself)
            {
                return;
            }

            BirdsPartyProto.CS_SUBS_GAME_START serverData = new BirdsPartyProto.CS_SUBS_GAME_START();
            var socketType = 2;
            var stringData = JsonUtility.ToJson(serverData);
            UIManager.SendGameMessage(ServerCmd.CMD_GAME_MESSAGE, CurGameId, socketType, stringData);

            SendInfoOneStep();
        }

        private void SeverTypeToUiType(FrameResponse serverData)
        {
            // Single dispatcher shared by live messages and the replay in ProcessRemainCmd. Each
            // case expects the matching response field of FrameResponse to be filled.
            switch ((GAMESERVER_SUBCMD)serverData.subcmd)
            {
                case GAMESERVER_SUBCMD.SUBS_GAME_START:
                    RePlayLast(serverData.SC_SUBS_GAME_START);

                    break;

                case GAMESERVER_SUBCMD.SUBS_GAME_SMALLGAME_START:
                    RePlyFree(serverData.SC_SUBS_GAME_SMALLGAME_START);

                    break;

                case GAMESERVER_SUBCMD.SUBS_LEAVE:
                    HandleGetOutResult(serverData.SC_SUBS_LEAVE);

                    break;

                case GAMESERVER_SUBCMD.SUBS_BROAD_CHANGE_BET:
                    ShowBetAmount(serverData.SC_SUBS_BROAD_CHANGE_BET);
                    break;

                case GAMESERVER_SUBCMD.SUBS_REFRESH_BALANCE:
                    ResetPlayerJetton(serverData.SC_SUBS_REFRESH_BALANCE);

                    break;

                case GAMESERVER_SUBCMD.SUBS_STOP_SHOWRESULT:

                    break;
            }
        }

        private void OnReturnWhrilMainPanel(UIWhirlScp.DisplayDirection obj)
        {
            switch (obj)
            {
                case UIWhirlScp.DisplayDirection.Horizontal:
                    break;
                case UIWhirlScp.DisplayDirection.Vertical:
                    break;
            }
        }

        private void OnStopClick(UIGame21MidSprite.Status status)
        {
            switch (status)
            {
                case UIGame21MidSprite.Status.Default:
                    m_SpinButtonScp.SetSpinEnable(UIGame21SpinButton.IsCanBeClick.Defalut);
                    m_SpinButtonScpV.SetSpinEnable(UIGame21SpinButton.IsCanBeClick.Defalut);
                    break;

                case UIGame21MidSprite.Status.Drop:
                case UIGame21MidSprite.Status.Explosion:
                    m_SpinButtonScp.SetSpinEnable(UIGame21SpinButton.IsCanBeClick.StopScroll);
                    m_SpinButtonScpV.SetSpinEnable(UIGame21SpinButton.IsCanBeClick.StopScroll);
                    break;

                case UIGame21MidSprite.Status.Settlement:
                    m_SpinButtonScp.SetSpinEnable(UIGame21SpinButton.IsCanBeClick.StopSettlement);
                    m_SpinButtonScpV.SetSpinEnable(UIGame21SpinButton.IsCanBeClick.StopSettlement);
                    break;

                default:
                    m_SpinButtonScp.SetSpinEnable(UIGame21SpinButton.IsCanBeClick.Defalut);
                    m_SpinButtonScpV.SetSpinEnable(UIGame21SpinButton.IsCanBeClick.Defalut);
                    break;
            }
        }

        private void OnDropOver()
        {
            ResetPlayEffect();
            UpdateMidSpriteContent(_curGameLevel, _curGameSymbolCount, _curGameSymbolTotal);
            m_UIScp.SetWinTextWithTween(_curTotalWin);
            if (_curGameStatus == GameState.enGameState_Init || _curGameStatus == GameState.enGameState_In_CommonGame)
            {
                m_PlayerInfoScp.RestoreChipsFromServer(true);
                if (_curTotalWin > 0)
                {
                    RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(BirdsPartySoundId.BIRDSPARTY_BET_ADD));
                }

                // Checked after the chips are restored but before any free-game or level
                // transition, so a pending leave pre-empts them.
                if (_bKnickFromServerForGetoutAfterScroll)
                {
                    HandleGetOutResultAfterScolled();
                    return;
                }
                if (_bHaveSmallGame)
                {
                    EnterFreeGame();
                }
                else if (_willGameLevel != _curGameLevel)
                {
                    this.ChangeLevel();
                }
                else
                {
                    PlayBetAddEffect();
                    UpdateMidSpriteContent(_curGameLevel, _curGameSymbolCount, _curGameSymbolTotal);
                    SetButtonShowAs(false);
                }
            }
            else if (_curGameStatus == GameState.enGameState_In_SmallGame)
            {
                // The free game ends only when no spins remain and this result granted no further
                // small game.
                if (_freeGameTimes == 0 && !_bHaveSmallGame)
                {
                    ExitFreeGame();
                }
                else
                {
                    PlayBetAddEffect();
                    UpdateMidSpriteContent(_curGameLevel, _curGameSymbolCount, _curGameSymbolTotal);
                    SetButtonShowAs(false);
                }
            }
        }

        private void OnConfirmQuitResult(enMessageBoxCallBackEvent result)
        {
            // OK starts leaving; any other result closes the box and clears the handle so the next
            // back press opens a new one.
            if (result == enMessageBoxCallBackEvent.OK)
            {
                Back2GameHall();
            }
            else
            {
                UIManager.HidePage(UIManager.MessageBoxPagePath);
                _gTuichuBox = null;
            }
        }

        private void HandleGetOutResult(BirdsPartyProto.SC_SUBS_LEAVE mesg)
        {
            // Another player left, so this client resets to an idle common game and becomes the
            // player.
            if (mesg.levelPlayerId.CompareTo(RenteZo<LoginManager>.GetInstance().GetAccountBaseInfo().id) != 0)
            {
                SortPlayerStatus(PlayerState.enPlayerState_Init, string.Empty);
                m_UIScp.SetWinNum(0);
                m_UIScp.SetBet(_curBetCount);
                UpdatePlayOrder(true);
                return;
            }

            UIManager.HidePage(UIManager.MessageBoxPagePath);
            _gTuichuBox = null;
            UIManager.HidePage(UIManager.WaitTipsPage_PATH);

            // A failed leave shows the server's reason as a tip and stays at the table.
            if (mesg.result)
            {
                // The stored coin total is updated only when the reported jetton is above that
                // floor value.
                if (mesg.jetton > -999999999L)
                {
                    RenteZo<LoginManager>.GetInstance().SetAllCoin(mesg.jetton);
                }
                _sKnickReason = mesg.reason;
                // Spectators leave at once. A player in the middle of a common-game drop, or one
                // without bMustOut, waits for the next OnDropOver through the deferred flag.
                if (!_bIsPlayByMyself)
                {
                    HandleGetOutResultAfterScolled();
                }
                else if ((m_MidSpriteScp.CurSpriteStatus != UIGame21MidSprite.Status.Default) && (_curGameStatus == GameState.enGameState_In_CommonGame))
                {
                    _bKnickFromServerForGetoutAfterScroll = true;
                }
                else if (mesg.bMustOut)
                {
                    HandleGetOutResultAfterScolled();
                }
                else
                {
                    _bKnickFromServerForGetoutAfterScroll = true;
                }
            }
            else
            {
                GameManager.ProcessUserBox(mesg.reason, GameManager.ProcessEvent.enType_Tip, string.Empty);
            }
        }

        private void ChangeLevel()
        {
            // Restarting stops any earlier level-change run so that only one drives the board and
            // the level fields.
            if (_levelChangeCor != null)
            {
                StopCoroutine(_levelChangeCor);
            }
            _levelChangeCor = StartCoroutine(CoroutineForLevelChange());
        }

        private void OnSortClick()
        {
            // A short press spins only when the board is idle, the table is outside the free game
            // and the button is not locked.
            if (m_MidSpriteScp.CurSpriteStatus == UIGame21MidSprite.Status.Default
                && _curGameStatus != GameState.enGameState_In_SmallGame && m_SpinButtonScp.GetButtonClickableStatus() != UIGame21SpinButton.IsCanBeClick.CanNotClick)
            {
                if (OnClickSpin())
                {
                    RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(BirdsPartySoundId.BIRDSPARTY_BUTTON_SPIN));
                    m_SpinButtonScp.SetSpinEnable(UIGame21SpinButton.IsCanBeClick.CanNotClick);
                    m_SpinButtonScpV.SetSpinEnable(UIGame21SpinButton.IsCanBeClick.CanNotClick);
                }
            }
        }

        private void ChooiseGameStatus(GameState status)
        {
            // Stores the status before updating the UI, because FormatLevelAndCount and the click
            // handlers read it. The level number is cast straight to a sound id for the
            // common-game music, and the spin buttons are shown only when this client is the
            // player.
            _curGameStatus = status;
            m_UIScp.ToLevel(status, _curGameLevel);
            if (status == GameState.enGameState_In_SmallGame)
            {
                m_SpinButtonScp.gameObject.SetActive(false);
                m_SpinButtonScpV.gameObject.SetActive(false);
                RenteZo<SoundManager>.GetInstance().Play_BGM(RenteZo<LocManager>.GetInstance().GetSoundName(BirdsPartySoundId.BIRDSPARTY_BG_FREE), true);
            }
            else
            {
                m_SpinButtonScp.gameObject.SetActive(_bIsPlayByMyself);
                m_SpinButtonScpV.gameObject.SetActive(_bIsPlayByMyself);
                RenteZo<SoundManager>.GetInstance().Play_BGM(RenteZo<LocManager>.GetInstance().GetSoundName((BirdsPartySoundId)_curGameLevel), true);
            }
        }

        private void FormatLevelAndCount(ref int level, ref int curCount, int totalCount)
        {
            // The level is clamped to 1..TotalGameLevelCount. Outside the free game, a count
            // strictly above the total carries whole multiples into the level; a count equal to
            // the total is not carried. For example, level 1, count 23, total 10 becomes level 3,
            // count 3. A level past the top is folded with level % 4 + 1.
            level = Mathf.Clamp(level, 1, BirdsPartyDataManager.TotalGameLevelCount);
            if (_curGameStatus != GameState.enGameState_In_SmallGame && curCount > totalCount)
            {
                level = level + curCount / totalCount;
                level = level > BirdsPartyDataManager.TotalGameLevelCount ? level % 4 + 1 : level;
                curCount = curCount % totalCount;
            }
        }

        private void OnLongPress(UIGame21SpinButton.ButtonShowStatus status)
        {
            // Only a long press outside the free game starts a spin. Follow-up spins come from
            // Update through the timer that SetButtonShowAs sets.
            if (_curGameStatus != GameState.enGameState_In_SmallGame)
            {
                if (status == UIGame21SpinButton.ButtonShowStatus.LongStatus)
                {
                    OnClickSpin();
                }
            }
        }

        private void SetButtonShowAs(bool bHaveAutoFunc)
        {
            // Outside the free game, a held long status locks the buttons and falls through to
            // schedule the next auto spin. Otherwise the buttons are re-enabled and nothing is
            // scheduled. In the free game the auto spin is always scheduled. Every call in this
            // class passes false, so the delay is TimeForIsNextAuto.
            if (_curGameStatus != GameState.enGameState_In_SmallGame)
            {
                if (m_SpinButtonScp.GetButtonShowStatus() == UIGame21SpinButton.ButtonShowStatus.LongStatus)
                {
                    m_SpinButtonScp.SetSpinEnable(UIGame21SpinButton.IsCanBeClick.CanNotClick);
                    m_SpinButtonScpV.SetSpinEnable(UIGame21SpinButton.IsCanBeClick.CanNotClick);
                }
                else
                {
                    m_SpinButtonScp.SetSpinEnable(UIGame21SpinButton.IsCanBeClick.Defalut);
                    m_SpinButtonScpV.SetSpinEnable(UIGame21SpinButton.IsCanBeClick.Defalut);
                    return;
                }
            }

            if (bHaveAutoFunc)
            {
                fAutoNextTime = Time.time;
            }
            else
            {
                fAutoNextTime = Time.time + BirdsPartyDataManager.TimeForIsNextAuto;
            }
        }

        private void UpdatePlayOrder(bool isMe)
        {
            // Switches both the table UI and the player panel between play and watch mode.
            // _bIsPlayByMyself also gates spinning, bet changes and leaving.
            _bIsPlayByMyself = isMe;
            m_UIScp.SetPlayerOrView(isMe);
            m_PlayerInfoScp.SetPlayMode(isMe);
        }

        private void EventGameMessage(int arg1, object arg2)
        {
            // Listener for event 9. Payloads that are not a FrameResponse are ignored, and
            // responses whose sequence does not fit are dropped after CheckCmdAvailed has already
            // requested a revert.
            if (arg2.GetType() != typeof(FrameResponse))
            {
                return;
            }

            FrameResponse data = (FrameResponse)arg2;
            if (CheckCmdAvailed(data))
            {
                return;
            }

            SeverTypeToUiType(data);
        }

        private void SendInfoOneStep()
        {
            // Called after every outgoing game request so that LogicSeq stays level with the
            // server's reply sequence.
            LogicSeq = LogicSeq + 1;
        }

        private void UpdateMidSpriteContent(int arg1, int arg2, int arg3)
        {
            // arg2 becomes the number of symbols still missing, and the index points into the flat
            // leaf list. For example, if TotalGameLevelCount were 3, level 1 with total 10 and
            // count 2 gives remaining 8 and index (3-1-1)*10+8 = 18.
            arg2 = arg3 - arg2;

            int index = (BirdsPartyDataManager.TotalGameLevelCount - arg1 - 1) * arg3 + arg2;
            if (_curGameStatus == GameState.enGameState_In_SmallGame)
            {
                // The free-stage marker replaces the level only after the index is computed, so
                // the index still follows the common-game layout.
                arg1 = BirdsPartyDataManager.TotalGameLevelCount + 1;
            }

            m_MidSpriteScp.LeavesRootResetRightLeaves(index, arg1);
        }

        private void OnChangeBet(int index)
        {
            if (!CheckIfChange())
            {
                return;
            }

            // Menu indexes outside the bet list are ignored instead of being sent.
            if (index < 0 || _iBetArray.Length <= index)
            {
                return;
            }

            ClientButtonClickChangeBet(index);
        }

        private void SortPlayerStatus(PlayerState status, string sceneInfo)
        {
            // Maps the server's player state onto a game status. Only the Playing_Small_Game_Show
            // state enters the free game and restores its counters, while OffLine refreshes the
            // chips without changing the status.
            _curPlayerStatus = status;
            switch (status)
            {
                case default(PlayerState):
                case PlayerState.enPlayerState_Init:
                    m_PlayerInfoScp.RefreshChips();
                    ChooiseGameStatus(GameState.enGameState_In_CommonGame);
                    break;

                case PlayerState.enPlayerState_Sit:
                    ChooiseGameStatus(GameState.enGameState_In_CommonGame);
                    break;

                case PlayerState.enPlayerState_Playing_CommonGame_Show:
                    ChooiseGameStatus(GameState.enGameState_In_CommonGame);
                    break;

                case PlayerState.enPlayerState_Playing_Small_Game_Show:
                    ChooiseGameStatus(GameState.enGameState_In_SmallGame);
                    UpdateFreeGame(sceneInfo);
                    break;

                case PlayerState.enPlayerState_OffLine:
                    m_PlayerInfoScp.RefreshChips();
                    break;
            }
        }

        private void UpdateFreeGame(string sceneInfo)
        {
            // The free-game scene arrives as a JSON string and is parsed with JsonUtility.
            var freeScene = JsonUtility.FromJson<BirdsPartyProto.FreeGame_Scene>(sceneInfo);
            m_UIScp.SetWinNum(freeScene.totalWin);
            m_UIScp.SetFreeGameLeftAndTotalTimes(freeScene.curFreeTimes, freeScene.TotalFreeTimes);
        }

        private void OnChangeBetBySideBtn(int direction)
        {
            if (!CheckIfChange())
            {
                return;
            }
            // Finds the current bet's position and steps by direction, wrapping at both ends. With
            // bets [10,20,50], 50 and +1 gives index 3, which wraps to 0 (bet 10). If the current
            // bet is not in the list, the search ends at Length, so +1 lands on index 1.
            int curBet = _curBetCount;
            int curIndex = 0;
            for (curIndex = 0; curIndex < _iBetArray.Length; curIndex++)
            {
                if (curBet == _iBetArray[curIndex])
                {
                    break;
                }
            }

            curIndex += direction;
            while (curIndex < 0)
            {
                curIndex += _iBetArray.Length;
            }
            while (curIndex >= _iBetArray.Length)
            {
                curIndex -= _iBetArray.Length;
            }

            ClientButtonClickChangeBet(curIndex);
        }

        private void ShowBetAmount(BirdsPartyProto.SC_SUBS_BROAD_CHANGE_BET mesg)
        {
            // Server confirmation of a bet change; only here does _curBetCount change.
            RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(BirdsPartySoundId.BIRDSPARTY_BET));
            _curBetCount = mesg.bet;
            m_UIScp.SetBet(_curBetCount);
            m_UIScp.ClearMenu();
        }

        private void ResetPlayerJetton(BirdsPartyProto.SC_SUBS_REFRESH_BALANCE serverData)
        {
            // The server balance is stored first, and then the shown chips are reset to it.
            m_PlayerInfoScp.SetServerChips(serverData.allPacketJetton);
            m_PlayerInfoScp.RestoreChipsFromServer(false);
        }

        private bool ProcessNeedRevertGame(int iSeq)
        {
            Debug.LogError("ISEQ:" + iSeq + ":" + LogicSeq);
            // Accepts a reply whose sequence is 0, 1 or 2 ahead of the local counter and adopts
            // it. For example, local 5 accepts 5, 6 or 7 but rejects 8. A rejection sets the
            // counter to -1, so it next accepts only -1, 0 or 1, then requests a revert and
            // reports the message as unusable.
            if ((LogicSeq != iSeq) && (LogicSeq != (iSeq - 1)) && (LogicSeq != (iSeq - 2)))
            {
                Debug.LogError("ProcessNeedRevertGame:" + iSeq + ":" + LogicSeq);
                LogicSeq = -1;
                NetManager.SetLastSendHeartBeatTime(Time.realtimeSinceStartup + 2f);
                NetManager.SendRevertGame();
                return true;
            }
            LogicSeq = iSeq;
            return false;
        }

        #endregion Private Methods

        // The table starts with its scene (nothing else calls MyStart).
        private void Start()
        {
            MyStart();
        }
    }
}
