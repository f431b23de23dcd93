/*
 * Runs the table screen of a three-reel slot game: it builds its state from the room-entry data
 * held by LobbyManager, sends the player's requests (spin, bet change, auto count, reel hold,
 * balance refresh, leave) as JSON game messages, and applies the server replies that
 * GlobalEventNotify delivers to OnGameCommand. Each start, bet and auto-count request raises
 * LogicSeq, and CheckLogicSeq drops replies whose sequence has drifted and asks the server to
 * revert. Spin results go to UIGame19ScrollWhirlScp, whose status and win events come back here to
 * update the spin buttons, the hold display and the auto schedule. Update polls two timers,
 * _fAutoNextTime for the next automatic or long-press spin and _fLocalResendOrRecetStartTime for a
 * start request still waiting on its reply; -1 means unset for both. UI changes are applied to the
 * primary panels and, when they are assigned, to their V-suffixed counterparts.
 */
using System;
using System.Text;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using SuperDragonProto;
using Game20;

namespace Solrilor
{
    /// <summary>
    /// Scene component reached through the static Instance; Awake publishes it, and MyStart wires
    /// the child scripts and network listeners and then loads the table from the room-entry data.
    /// </summary>
    internal sealed class UIGame19Root : MonoBehaviour
    {
        /// <summary>
        /// These sub-command numbers must keep the same values as the matching GAMESERVER_SUBCMD
        /// members, because ReplayLastMessage classifies a stored message by the enum and
        /// ProcessCommand then dispatches it by these constants.
        /// </summary>
        private const int SUBS_GAME_START = 1;
        private const int SUBS_LEAVE = 8;
        private const int SUBS_BROAD_CHANGE_BET = 10;
        private const int SUBS_SET_AUTO_TIMES = 15;
        private const int SUBS_REFRESH_BALANCE = 18;
        private const int SUBS_HOLD_REEL = 19;

        /// <summary>
        /// Event ids for GlobalEventNotify; MyStart registers OnGameCommand and OnReconnectOk under
        /// them and OnDestroy removes the same pairs, so both places must change together.
        /// </summary>
        private const int EVENT_NET_SYS_STATUS_MSG = 9;
        private const int EVENT_RECONNECT_OK = 14;
        /// <summary>
        /// Command value put into the back-to-lobby request built by RequestBackLobby, which goes
        /// out through NetManager.Send rather than as a game sub-command.
        /// </summary>
        private const int CMD_ROOM_BACKLOBBY = 32;

        /// <summary>
        /// Assigned in Awake and cleared in OnDestroy, so Instance is null before the component
        /// wakes and after it is destroyed.
        /// </summary>
        private static UIGame19Root _instance = null;
    
        /// <summary>
        /// Source of OnWhirlChanged; the handler is attached at the end of MyStart and detached in
        /// OnDestroy.
        /// </summary>
        [SerializeField]
        private UIWhirlScp m_WhrilScp;

        [SerializeField]
        [Space(10)]
        private UIGame19PlayerInfo m_PlayerInfoScp = null;

        [SerializeField]
        private UIGame19Button m_GameButtonScp = null;

        [SerializeField]
        private UIGame19ScrollWhirlScp m_ScrollWhirlScp = null;

        [SerializeField]
        private UIGame19Text m_GameTextScp = null;

        [SerializeField]
        private UIGame19SpinButton m_SpinButton = null;

        /// <summary>
        /// Each call made on m_GameButtonScp and m_SpinButton is repeated on these two when they
        /// are assigned; both may be left empty.
        /// </summary>
        [SerializeField]
        [Space(5)]
        private UIGame19Button m_GameButtonScpV = null;

        [SerializeField]
        private UIGame19SpinButton m_SpinButtonV = null;
                
        /// <summary>
        /// SetGameState uses m_MainGameRoot without a null check when it shows the game, so it must
        /// be assigned in the scene; the V root is optional.
        /// </summary>
        [Header("Main Game")]
        [SerializeField]
        [Space(10)]
        private GameObject m_MainGameRoot = null;

        [SerializeField]
        private GameObject m_MainGameRootV = null;

        /// <summary>
        /// SetIsMyPlayNow shows the bet and free-game roots only to the seated player and the view
        /// roots only to an audience member.
        /// </summary>
        [Header("Audience not have")]
        [SerializeField]
        [Space(10)]
        private GameObject m_PlayerHaveMainGameBetRoot = null;

        [SerializeField]
        private GameObject m_PlayerHaveFreeGameRoot = null;

        [SerializeField]
        private GameObject m_ViewRootGo = null;

        [SerializeField]
        [Space(5)]
        private GameObject m_PlayerHaveMainGameBetRootV = null;

        [SerializeField]
        private GameObject m_PlayerHaveFreeGameRootV = null;

        [SerializeField]
        private GameObject m_ViewRootGoV = null;
                
        [Header("Animation")]
        [SerializeField]
        [Space(10)]
        private UIGame19FrameAnimation m_FrameAniScp = null;

        [SerializeField]
        private UIGame19FrameAnimation m_FrameAniScpV = null;

        /// <summary>
        /// True when this account is the first entry in the room's member list; every request
        /// method returns early while it is false.
        /// </summary>
        [NonSerialized]
        private bool _bIsMyPlayNow = false;

        /// <summary>
        /// Server time from the table info, then from each live start reply; replayed start replies
        /// leave it unchanged.
        /// </summary>
        [NonSerialized]
        private long _lLastServerTimestamp = 0L;
        
        /// <summary>
        /// Bet in display units, while the server sends and expects tenths: a table betCnt of 25
        /// gives 2.5 here, and RequestGameStart sends 25 back.
        /// </summary>
        [NonSerialized]
        private float _iBetCount = 0;

        /// <summary>
        /// Only ever assigned 1 in this class; it still multiplies the bet in every cost and
        /// base-score figure.
        /// </summary>
        [NonSerialized]
        private int _iLineCount = 1;
        
        /// <summary>
        /// Kept in step with _bIsAuto by UpdateAutoTimes, which sets both from the count the server
        /// reports.
        /// </summary>
        [NonSerialized]
        private int _iAutoTimes = 0;

        [NonSerialized]
        private int _iFreeTimes = 0;

        [NonSerialized]
        private bool _bIsAuto = false;

        /// <summary>
        /// Total win of the latest start reply after integer division by 100 in OnGameStart.
        /// </summary>
        [NonSerialized]
        private long _lCurTotalWin = 0L;

        /// <summary>
        /// Room multiplier from the table info; a table value of 0 is stored as 1.
        /// </summary>
        [NonSerialized]
        private float _roomType = 1f;

        /// <summary>
        /// Written only by SetGameState; the auto timer in Update and CanRequestCmd act only while
        /// it is Init or In_CommonGame.
        /// </summary>
        enGameState _curGameStatus = enGameState.enGameState_Init;

        enPlayerState _curPlayerStatus = enPlayerState.enPlayerState_Init;

        /// <summary>
        /// Bet list from the table info, in the same tenths as the server's bet values;
        /// ChangeBetStep and ChangeBetByIndex send its entries unchanged.
        /// </summary>
        int[] _iBetAray = null;

        [Header("Auto time")]
        [NonSerialized]
        private float _fAutoNextTime;

        /// <summary>
        /// Deadline of the start request in flight, or -1 when none is pending. RequestGameStart
        /// sets it, OnGameStart clears it, and Update clears it on expiry and reschedules auto;
        /// while it is set, Update fires no spin.
        /// </summary>
        [NonSerialized]
        private float _fLocalResendOrRecetStartTime = -1;

        /// <summary>
        /// Set by SuspendAuto and cleared by ResumeAuto and InitFromRoomInfo; while set,
        /// ScheduleNextAuto schedules nothing unless the spin button is held.
        /// </summary>
        [NonSerialized]
        private bool _bIsAutoPasume = false;

        [Header("free game")]
        [NonSerialized]
        private bool _bIsFreeGameAdd = false;

        /// <summary>
        /// ResetView stops whichever of these three coroutine handles is set and nulls all of them.
        /// </summary>
        [NonSerialized]
        private Coroutine _freeGameTriggerCor = null;

        [NonSerialized]
        private Coroutine _freeGameWinCor = null;

        [NonSerialized]
        private long _lFreeGameTotalWin = 0;

        [NonSerialized]
        private int _iFreeGameAllowTimes = 0;

        [NonSerialized]
        private Coroutine _freeGameShowLianhuaCor = null;

        #region Rule
        
        [Header("Rule")]  
        [NonSerialized]
        private GameObject m_RuleRoot = null;

        /// <summary>
        /// Odds list from the table info; OpenRule hands it to the rule page and OnGameStart reads
        /// entry winType - 1 for the result log.
        /// </summary>
        [NonSerialized]
        private GameOddsUnit[] _oddsCache = null;

        /// <summary>
        /// Exit prompt opened by OnBackClick; while it is non-null the next back press closes it
        /// instead. OnLeave, OnExitConfirm and OnDestroy clear it.
        /// </summary>
        [NonSerialized]
        private GameObject _gTuichuBox = null;

        #endregion

        /// <summary>
        /// Set by OnLeave when the server accepted this player's leave but the exit has to wait;
        /// OnScrollWin then calls BackToHome once the reels finish. MyStart resets it.
        /// </summary>
        [NonSerialized]
        private bool _bKnickFromServerForGetoutAfterScroll = false;

        /// <summary>
        /// Leave reason from the server, turned into text by GameManager.GetKickReasonText when
        /// BackToHome runs.
        /// </summary>
        [NonSerialized]
        private string _sKnickReason = null;

        /// <summary>
        /// Per-frame driver for the automatic and long-press spin loop and for the start-request
        /// timeout; it also sends the Escape key to OnBackClick, which opens or closes the exit
        /// prompt.
        /// </summary>
        void Update()
        {
            //1.自动(长按模拟自动)
            if (_fAutoNextTime != -1 && _fAutoNextTime < Time.realtimeSinceStartup && !IsScrolling && _fLocalResendOrRecetStartTime == -1)
            {
                //通用场景
                if (_curGameStatus == enGameState.enGameState_In_CommonGame || _curGameStatus == enGameState.enGameState_Init)
                {
                    // Auto mode takes priority over a held spin button. In both branches the timer
                    // is set to -1 before the request, so one expiry sends one request and the
                    // next spin waits for OnScrollWin or a timeout to reschedule.
                    if(_bIsAuto)
                    {
                        _fAutoNextTime = -1;
                        UpdateAutoTimes(_iAutoTimes);
                        RequestGameStart();
                    }
                    else if(m_SpinButton != null && m_SpinButton.GetButtonSpinType() == UIGame19SpinButton.ClickStatus.LongStatus)
                    {
                        _fAutoNextTime = -1;
                        RequestGameStart();
                    }
                }
            }

            //2.通用场景的重发机制和未知问题的重置机制
            if (_fLocalResendOrRecetStartTime != -1 && _fLocalResendOrRecetStartTime < Time.realtimeSinceStartup)
            {
                // Reaching here means no start reply arrived within GameConst.ResendWaitTime.
                // Clearing the deadline unblocks the first branch, and the rescheduled spin comes
                // GameConst.AutoNextDelay later if auto is unpaused or the button is held.
                _fLocalResendOrRecetStartTime = -1;
                //通用场景
                if (_curGameStatus == enGameState.enGameState_In_CommonGame || _curGameStatus == enGameState.enGameState_Init)
                {
                    //重新安排自动
                    ScheduleNextAuto(false);

                }
            }
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                OnBackClick();
            }
        }

        #region Process command

        /// <summary>
        /// Hides both main roots and their parents, records the state, and then shows them again
        /// only for Init or In_CommonGame, together with the main buttons and enabled spin buttons;
        /// any other state leaves them hidden.
        /// </summary>
        private void SetGameState(enGameState state)
        {
            //通用场景
            if (m_MainGameRoot != null)
            {
                m_MainGameRoot.SetActive(false);
                m_MainGameRoot.transform.parent.gameObject.SetActive(false);
            }
            if (m_MainGameRootV != null)
            {
                m_MainGameRootV.SetActive(false);
                m_MainGameRootV.transform.parent.gameObject.SetActive(false);
            }
            _curGameStatus = state;
            switch (state)
            {
                case enGameState.enGameState_Init:
                case enGameState.enGameState_In_CommonGame://玩家正在玩游戏
                    {
                        m_MainGameRoot.SetActive(true);
                        m_MainGameRoot.transform.parent.gameObject.SetActive(true);
                        if (m_MainGameRootV != null)
                        {
                            m_MainGameRootV.SetActive(true);
                            m_MainGameRootV.transform.parent.gameObject.SetActive(true);
                        }
                        m_GameButtonScp.OnSetMainBtVisible(true);
                        if (m_GameButtonScpV != null)
                        {
                            m_GameButtonScpV.OnSetMainBtVisible(true);
                        }
                        m_SpinButton.EnableButton();
                        if (m_SpinButtonV != null)
                        {
                            m_SpinButtonV.EnableButton();
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Maps the server's player state onto the player panel and game state. sceneInfo is read
        /// only for the playing-show state.
        /// </summary>
        private void SetPlayerState(enPlayerState state, string sceneInfo)
        {
            if (!m_PlayerInfoScp)
            {
                return;
            }

            // The state is recorded only after the player-info check, so a missing m_PlayerInfoScp
            // leaves CurPlayerStatus unchanged and no panel is touched.
            _curPlayerStatus = state;
            switch (state)
            {
                case default(enPlayerState):
                case enPlayerState.enPlayerState_Init:
                    {
                        m_PlayerInfoScp.OnInitUI();
                        SetGameState(enGameState.enGameState_In_CommonGame);
                    }
                    break;
                case enPlayerState.enPlayerState_Sit:
                    {
                        m_PlayerInfoScp.OnShowPlayerPageWithOutLeaveEntity(false);
                        SetGameState(enGameState.enGameState_In_CommonGame);
                    }
                    break;
                // A player reconnecting in the middle of a common game also gets the remaining
                // auto count back from sceneInfo.
                case enPlayerState.enPlayerState_Playing_CommonGame_Show:
                    {
                        m_PlayerInfoScp.OnShowPlayerPageWithOutLeaveEntity(false);
                        SetGameState(enGameState.enGameState_In_CommonGame);
                        RestoreCommonGameScene(sceneInfo);
                    }
                    break;
                // Offline resets only the player panel; the game state and the visible roots stay
                // as they were.
                case enPlayerState.enPlayerState_OffLine:
                    {
                        m_PlayerInfoScp.OnInitUI();
                    }
                    break;
            }
        }

        /// <summary>
        /// Applies the last sub-message stored in the table info, so a rejoining client sees the
        /// outcome of the step it missed. Messages for another game id, and empty input, are
        /// ignored.
        /// </summary>
        private void ReplayLastMessage(string lastMessage)
        {
            if (string.IsNullOrEmpty(lastMessage))
            {
                return;
            }

            ClientProto.SC_CMD_GAME_MESSAGE recvRawInfo = JsonUtility.FromJson<ClientProto.SC_CMD_GAME_MESSAGE>(lastMessage);
            // GameId is set in MyStart before InitFromRoomInfo, which calls this method, so the
            // comparison runs against the current table's id.
            if (recvRawInfo.gameid.CompareTo(GameId) != 0)
            {
                return;
            }

            try
            {
                SuperDragonGameMessage innerCmdInfo = new SuperDragonGameMessage();
                innerCmdInfo.subCmd = recvRawInfo.subcmd;
                bool needProcess = true;
                // Only start, leave, change-bet and auto-count messages are replayed;
                // refresh-balance and hold-reel messages fall to default and are dropped.
                switch ((GAMESERVER_SUBCMD)recvRawInfo.subcmd)
                {
                    case GAMESERVER_SUBCMD.SUBS_GAME_START://返回开始游戏
                        {
                            innerCmdInfo.gameStart = JsonUtility.FromJson<SC_SUBS_GAME_START>(recvRawInfo.body.privatedata);
                            // With the pay line cleared, OnGameStart passes null to
                            // GetScrollResult and writes no result-log text for the replayed spin.
                            innerCmdInfo.gameStart.winPayLineInfo = null;//这个会有情况,所以这样修改了
                            // The stake is deducted before the stored win and balance are applied:
                            // with a 2.5 bet, one line and RoomType 2 the cost is ToInt64(5.0),
                            // which deducts 5.
                            m_PlayerInfoScp.OnSubPlayBalanceBet(System.Convert.ToInt64(_iBetCount * _iLineCount * RoomType));
                            m_PlayerInfoScp.OnSetPlayerWinBalance(innerCmdInfo.gameStart.iTotalWinScore);
                            m_PlayerInfoScp.OnSetPlayerBalance(innerCmdInfo.gameStart.curJetton);
                        }
                        break;
                    case GAMESERVER_SUBCMD.SUBS_LEAVE://广播离开
                        {
                            innerCmdInfo.leave = JsonUtility.FromJson<SC_SUBS_LEAVE>(recvRawInfo.body.privatedata);
                        }
                        break;
                    case GAMESERVER_SUBCMD.SUBS_BROAD_CHANGE_BET://通知广播，下注改变
                        {
                            innerCmdInfo.changeBet = JsonUtility.FromJson<SC_SUBS_BROAD_CHANGE_BET>(recvRawInfo.body.privatedata);
                        }
                        break;
                    case GAMESERVER_SUBCMD.SUBS_SET_AUTO_TIMES:       // 设置自动次数
                        {
                            innerCmdInfo.setAutoTimes = JsonUtility.FromJson<SC_SUBS_SET_AUTO_TIMES>(recvRawInfo.body.privatedata);
                        }
                        break;
                    default:
                        needProcess = false;
                        break;
                }

                if (needProcess)
                {
                    // Passing true keeps OnGameStart from overwriting _lLastServerTimestamp, and
                    // because the replay skips NeedRevert its sequence is not checked.
                    ProcessCommand(innerCmdInfo, true);
                }
            }
            catch (Exception ex)
            {
                Debug.LogError("reverce last command error! " + ex.Message + " " + recvRawInfo.subcmd);
            }  
        }

        /// <summary>
        /// Turns the per-column symbol lists of a start reply into the 3 by 3 grid the reel script
        /// shows; null input returns null.
        /// </summary>
        private int[][] BuildShowSymbols(SuperDragonProto.SymbolList[] symbolLists)
        {
            if (symbolLists == null)
            {
                return null;
            }

            // The grid is fixed at three rows and three columns, so longer input throws
            // IndexOutOfRangeException, and shorter input leaves zeros in the unfilled cells.
            int[][] workArray = new int[3][];
            workArray[0] = new int[3]; workArray[1] = new int[3]; workArray[2] = new int[3];

            for (int colIndex = 0; colIndex < symbolLists.Length; colIndex++)
            {
                for (int rowIndex = 0; rowIndex < symbolLists[colIndex].Symbol.Length; rowIndex++)
                {
                    // Outside the middle column a 0 is swapped for a random value from 1 to 3,
                    // since the int Range excludes its upper bound; in column 1 a 0 is kept.
                    // Example: column 0 holding {2, 0, 1} fills rows 0 and 2 with 2 and 1 and row
                    // 1 with 1, 2 or 3.
                    if (colIndex != 1 && symbolLists[colIndex].Symbol[rowIndex] == 0)
                    {
                        workArray[rowIndex][colIndex] = UnityEngine.Random.Range(1, 4);
                    }
                    else
                    {
                        // Input is indexed by column and output by row: symbolLists[2].Symbol[0]
                        // lands in workArray[0][2].
                        workArray[rowIndex][colIndex] = symbolLists[colIndex].Symbol[rowIndex];
                    }
                }
            }

            return workArray;
        }

        /// <summary>
        /// Keeps _bIsAuto and _iAutoTimes in step: a count of 0 or below clears both, and a
        /// positive count sets both.
        /// </summary>
        private void UpdateAutoTimes(int autoTimes)
        {
            if (autoTimes <= 0)
            {
                _bIsAuto = false;
                _iAutoTimes = 0;
            }
            else
            {
                _bIsAuto = true;
                _iAutoTimes = autoTimes;
                Debug.Log(GameDefine.ColorText(4, "change auto bool to true" + _iAutoTimes.ToString()));
            }
        }

        /// <summary>
        /// A paused auto run schedules nothing, except that holding the spin button down always
        /// schedules a spin. With bImmediately false, the next spin waits GameConst.AutoNextDelay seconds after now.
        /// </summary>
        private void ScheduleNextAuto(bool bImmediately)
        {
            bool bRealAuto = false;
            if (_bIsAutoPasume)
            {
                bRealAuto = false;
            }
            else
            {
                bRealAuto = true;
            }

            if (m_SpinButton != null && m_SpinButton.GetButtonSpinType() == UIGame19SpinButton.ClickStatus.LongStatus)
            {
                bRealAuto = true;
            }

            if (bRealAuto)
            {
                if (bImmediately)
                {
                    _fAutoNextTime = Time.realtimeSinceStartup;
                }
                else
                {
                    _fAutoNextTime = Time.realtimeSinceStartup + GameConst.AutoNextDelay;
                }
            }
            else
            {
                _fAutoNextTime = -1;
            }
        }

        /// <summary>
        /// Marks auto as paused and cancels the pending spin; ResumeAuto clears the mark and
        /// schedules again.
        /// </summary>
        private void SuspendAuto()
        {
            _bIsAutoPasume = true;
            _fAutoNextTime = -1;
        }

        private void ResumeAuto(bool bImmediately)
        {
            _bIsAutoPasume = false;
            ScheduleNextAuto(bImmediately);
        }

        /// <summary>
        /// Also bound to the reel script's onStopFrameAniEvent in MyStart, so the reel script can
        /// stop the frame animations on both panels.
        /// </summary>
        internal void StopAllFrameAni()
        {
            if (m_FrameAniScp != null)
            {
                m_FrameAniScp.StopAllAni();
            }
            if (m_FrameAniScpV != null)
            {
                m_FrameAniScpV.StopAllAni();//停止所有的图片序列动画
            }
        }

        /// <summary>
        /// Stops the free-game coroutines and returns the text effects, reels and frame animations
        /// to rest. It runs before each start result is shown, when the table loads, and from
        /// ResetToCommonGame.
        /// </summary>
        private void ResetView()
        {
            if (_freeGameTriggerCor != null)
            {
                StopCoroutine(_freeGameTriggerCor);
            }
            _freeGameTriggerCor = null;

            if (_freeGameShowLianhuaCor != null)
            {
                StopCoroutine(_freeGameShowLianhuaCor);
            }
            _freeGameShowLianhuaCor = null;

            if (_freeGameWinCor != null)
            {
                StopCoroutine(_freeGameWinCor);
            }
            _freeGameWinCor = null;

            //恢复界面
            if (m_GameTextScp != null)
            {
                m_GameTextScp.KillAllEffTimer();
            }
            if (m_ScrollWhirlScp != null)
            {
                m_ScrollWhirlScp.SetScrollbarToReset();
            }
            if (m_FrameAniScp != null)
            {
                m_FrameAniScp.StopAllAni();
            }
            if (m_FrameAniScpV != null)
            {
                m_FrameAniScpV.StopAllAni();//停止所有的图片序列动画
            }
        }

        /// <summary>
        /// Maps each reel status onto IsScrolling and the spin-button look. None frees the reels;
        /// Scrolling and Settlement both count as scrolling, so RequestGameStart and the auto timer
        /// stay blocked until None arrives. Other statuses change nothing here.
        /// </summary>
        private void OnScrollStatusChange(UIGame19ScrollWhirlScp.WhirlStatus status)
        {
            if (status == UIGame19ScrollWhirlScp.WhirlStatus.None)
            {
                IsScrolling = false;
                if (m_SpinButton != null)
                {
                    m_SpinButton.ChangeButtonStatus(UIGame19SpinButton.ButtonStatus.Defalut);
                }
                if (m_SpinButtonV != null)
                {
                    m_SpinButtonV.ChangeButtonStatus(UIGame19SpinButton.ButtonStatus.Defalut);
                }
            }
            else if (status == UIGame19ScrollWhirlScp.WhirlStatus.Scrolling)
            {
                IsScrolling = true;
                if (m_SpinButton != null)
                {
                    m_SpinButton.ChangeButtonStatus(UIGame19SpinButton.ButtonStatus.StopScroll);
                }
                if (m_SpinButtonV != null)
                {
                    m_SpinButtonV.ChangeButtonStatus(UIGame19SpinButton.ButtonStatus.StopScroll);
                }

            }
            else if (status == UIGame19ScrollWhirlScp.WhirlStatus.Settlement)
            {
                IsScrolling = true;
                if (m_SpinButton != null)
                {
                    m_SpinButton.ChangeButtonStatus(UIGame19SpinButton.ButtonStatus.StopSettlement);
                }
                if (m_SpinButtonV != null)
                {
                    m_SpinButtonV.ChangeButtonStatus(UIGame19SpinButton.ButtonStatus.StopSettlement);
                }

            }
        }

        /// <summary>
        /// Undoes every subscription MyStart made and clears the singleton, so a destroyed
        /// component no longer receives network, reel or rotation events.
        /// </summary>
        private void OnDestroy()
        {
            if (m_WhrilScp != null)
            {
                m_WhrilScp.onWhirlChange -= OnWhirlChanged;
            }

            if (GlobalEventNotify.GetInstanceWithoutCreate())
            {
                GlobalEventNotify.GetInstanceWithoutCreate().RemoveListener(EVENT_NET_SYS_STATUS_MSG, OnGameCommand);
                GlobalEventNotify.GetInstanceWithoutCreate().RemoveListener(EVENT_RECONNECT_OK, OnReconnectOk);
            }
            _gTuichuBox = null;
            _instance = null;

            if (m_ScrollWhirlScp != null)
            {
                m_ScrollWhirlScp.onScrollStatusChangeEvent -= OnScrollStatusChange;
                m_ScrollWhirlScp.onScrollWinEvent -= OnScrollWin;
                m_ScrollWhirlScp.onPlayScrollAniEvent -= PlayScrollAni;
                m_ScrollWhirlScp.onPlaySound -= OnPlaySound;
                m_ScrollWhirlScp.onStopSound -= OnStopSound;
                m_ScrollWhirlScp.onStopFrameAniEvent -= StopAllFrameAni;
                m_ScrollWhirlScp.onBigWinAniPlay -= PlayBigWinAni;
                m_ScrollWhirlScp.onBigWinAniStop -= StopBigWinAni;
            }

            _sKnickReason = null;
        }

        #endregion

        #region 进入游戏
        /// <summary>
        /// Entry point run from Start. Child scripts are started and reel events bound before the
        /// network listeners are added, and the table is loaded last, so replies and the replayed
        /// last message find the reels and buttons ready.
        /// </summary>
        internal void MyStart()
        {
            SoundManager.GetInstance().Play_BGM(LocManager.GetInstance().GetSoundName(SuperDragonSoundId.SUPERDRAGON_BGINGAME), true);
            // Clears any deferred exit left from an earlier session before new messages can
            // arrive.
            _bKnickFromServerForGetoutAfterScroll = false;

            m_GameButtonScp.MyStart();
            if (m_GameButtonScpV != null)
            {
                m_GameButtonScpV.MyStart();
            }
            if (m_ScrollWhirlScp != null)
            {
                m_ScrollWhirlScp.MyStart();
            }
            if (m_SpinButton != null)
            {
                m_SpinButton.Init(this);
            }
            if (m_SpinButtonV != null)
            {
                m_SpinButtonV.Init(this);
            }

            if (m_ScrollWhirlScp != null)
            {
                m_ScrollWhirlScp.onScrollStatusChangeEvent += OnScrollStatusChange;
                m_ScrollWhirlScp.onScrollWinEvent += OnScrollWin;
                m_ScrollWhirlScp.onPlayScrollAniEvent += PlayScrollAni;
                m_ScrollWhirlScp.onPlaySound += OnPlaySound;
                m_ScrollWhirlScp.onStopSound += OnStopSound;
                m_ScrollWhirlScp.onStopFrameAniEvent += StopAllFrameAni;
                m_ScrollWhirlScp.onBigWinAniPlay += PlayBigWinAni;
                m_ScrollWhirlScp.onBigWinAniStop += StopBigWinAni;
            }

            // GameId is set before the listeners are added and before InitFromRoomInfo, because
            // every request and the replay filter use it; the lobby's pending game-message list is
            // cleared first.
            GameId = "19";
            LobbyManager.GetInstance().mGameMessageList.Clear();
            GlobalEventNotify.GetInstance().AddListener(EVENT_NET_SYS_STATUS_MSG, OnGameCommand);
            GlobalEventNotify.GetInstance().AddListener(EVENT_RECONNECT_OK, OnReconnectOk);
            CloseRule();
            InitFromRoomInfo();

            m_GameTextScp.ActionSetResultLog(String.Empty);
            if (m_WhrilScp != null)
            {
                m_WhrilScp.onWhirlChange += OnWhirlChanged;
            }
        }
        #endregion

        #region 接受服务端消息
        /// <summary>
        /// Handler for network game events: checks the sequence of the reply and, if it is in step,
        /// dispatches it as a live message.
        /// </summary>
        private void OnGameCommand(int eventId, object data)
        {
            // Only payloads whose runtime type is exactly SuperDragonGameMessage are handled;
            // other payloads raised under the same event id are ignored.
            if (data.GetType() != typeof(SuperDragonGameMessage))
            {
                return;
            }

            SuperDragonGameMessage cmdInfo = (SuperDragonGameMessage)data;
            if (NeedRevert(cmdInfo))
            {
                return;
            }
            ProcessCommand(cmdInfo, false);
        }

        /// <summary>
        /// After a reconnect, reloads the table from the new room-entry data unless the server
        /// shows nothing was missed.
        /// </summary>
        private void OnReconnectOk(int eventId, object data)
        {
            ClientProto.SC_CMD_ROOM_ENTER_body lepBody = LobbyManager.GetInstance().GetRoomEnterBody();
            if (lepBody == null)
            {
                return;
            }

            //检查消息队列的情况,是否是重连
            if (lepBody.isReconnect)
            {
                ClientProto.FixRoomInfo roomInfo = lepBody.roomInfo;
                SuperDragonProto.TableInfo table = JsonUtility.FromJson<SuperDragonProto.TableInfo>(roomInfo.fixRoomPrivate);
                // A reconnect whose table sequence is non-zero and equals the local LogicSeq keeps
                // the current view; anything else rebuilds it. With a local value of 12, a table
                // value of 12 keeps the view, and 13 or 0 reloads.
                if (table.logicSeq != 0 && table.logicSeq == LogicSeq)
                {
                    return;
                }
            }
            InitFromRoomInfo();
        }

        /// <summary>
        /// Rebuilds all table state and UI from the room-entry body: the sequence, room type, bet
        /// list, seat owner, texts and buttons. It then applies the player state and replays the
        /// last sub-message.
        /// </summary>
        private void InitFromRoomInfo()
        {
            ClientProto.SC_CMD_ROOM_ENTER_body enterBody = LobbyManager.GetInstance().GetRoomEnterBody();
            if (enterBody == null)
            {
                return;
            }

            // The view is reset before roomInfo and its private data are checked, so a missing
            // table still leaves the reels and animations at rest.
            ResetView();

            ClientProto.FixRoomInfo roomInfo = enterBody.roomInfo;
            if (roomInfo == null)
            {
                Debug.LogError("RoomInfo is null !!");
                return;
            }

            string privateData = roomInfo.fixRoomPrivate;
            if (privateData == null)
            {
                Debug.LogError("fixRoomPrivate is null!!");
                return;
            }

            SuperDragonProto.TableInfo table = JsonUtility.FromJson<SuperDragonProto.TableInfo>(privateData);
            _bIsMyPlayNow = true;
            LogicSeq = table.logicSeq;
            // RoomType multiplies every cost and divides every win shown, so a 0 from the server
            // is stored as 1 to avoid a zero cost and an infinite win.
            _roomType = table.roomType == 0f ? 1f : table.roomType;
            _iLineCount = 1;
            // Server bets are tenths: betCnt 50 gives 5.0, which is shown with one line as a base
            // score of 5.
            _iBetCount = table.betCnt / 10f;
            IsScrolling = false;
            _bIsAutoPasume = false;
            _lFreeGameTotalWin = 0L;
            _fLocalResendOrRecetStartTime = -1;
            _iBetAray = table.betArry;
            _lLastServerTimestamp = table.curTimestamp;

            // The first member is the seat owner: their icon, coins and name fill the player
            // panel, and when their id is not this account's the client watches as audience.
            if (enterBody.memberlist.Length > 0)
            {
                m_PlayerInfoScp.OnInitialWithPlayerData(enterBody.memberlist[0].icon, enterBody.memberlist[0].jetton, enterBody.memberlist[0].name);
                if (enterBody.memberlist[0].id.CompareTo(LoginManager.GetInstance().GetAccountBaseInfo().id) != 0)
                {
                    _bIsMyPlayNow = false;
                }
            }
            SetIsMyPlayNow(_bIsMyPlayNow);

            m_GameTextScp.ActionSetGameUniqueId(table.gameUniqueId.ToString());
            m_GameTextScp.ActionSetRoomId(roomInfo.roomId);
            // Convert.ToInt64 rounds half to even, so a 2.5 bet on one line gives a base score of
            // 2 and a 3.5 bet gives 4.
            long baseScore = System.Convert.ToInt64(_iBetCount * _iLineCount);
            m_GameTextScp.ActionSetWinBalance(baseScore);
            m_GameTextScp.ActionSetPresentWin(0L);
            _oddsCache = table.gameOddsList;
            m_GameTextScp.ActionSetOddsInfo(table.gameOddsList);

            m_GameButtonScp.OnSetToggleBtVisible(true);
            m_GameButtonScp.OnSetOtherBtVisible(false, 0, false);
            m_GameButtonScp.OnSetPrepareControlBt();
            m_GameButtonScp.OnSetBetNumber(table.betArry);
            m_GameButtonScp.OnSetHoldReelStatus(table.haveHoldReelList);
            if (m_GameButtonScpV != null)
            {
                m_GameButtonScpV.OnSetToggleBtVisible(true);
                m_GameButtonScpV.OnSetOtherBtVisible(false, 0, false);
                m_GameButtonScpV.OnSetPrepareControlBt();
                m_GameButtonScpV.OnSetBetNumber(table.betArry);
                m_GameButtonScpV.OnSetHoldReelStatus(table.haveHoldReelList);
            }

            UpdateAutoTimes(0);
            m_GameTextScp.OnSetWinStreakInfo(1);
            m_GameTextScp.ActionSetBetInfo(_iBetCount, _iLineCount);
            // The player state is applied from the table before the last sub-message is replayed,
            // so the replay acts on a restored scene.
            SetPlayerState((enPlayerState)table.playerState, table.sceneInfo);
            ReplayLastMessage(table.lastSubMessage);

            GameObject tipsGo = UIManager.ShowPage(UIManager.TipsPagePath, false);
            if (tipsGo != null)
            {
                UITipsPage tipsPage = tipsGo.GetComponent<UITipsPage>();
                if (tipsPage != null)
                {
                    // The room-open tip fills its format with 1 and the current RoomType and stays
                    // up for 2 seconds.
                    string tips = string.Format(LocManager.GetInstance().GetText(FiveDragonTextId.KEY_EVROLIA_OPEN_ROOM_TIPS), 1, RoomType);
                    tipsPage.OpenTipsPage(tips, 2f);
                }
            }
        }

        /// <summary>
        /// Dispatches a game sub-command to its handler; unknown sub-commands are ignored. bflagSet
        /// is true only for replays and is passed on only to OnGameStart.
        /// </summary>
        private void ProcessCommand(SuperDragonGameMessage protoBody, bool bflagSet)
        {
            switch (protoBody.subCmd)
            {
                case SUBS_GAME_START:
                    {
                        OnGameStart(protoBody.gameStart, bflagSet);
                    }
                    break;
                case SUBS_LEAVE:
                    {
                        OnLeave(protoBody.leave);
                    }
                    break;
                case SUBS_BROAD_CHANGE_BET:
                    {
                        OnBetChanged(protoBody.changeBet);
                    }
                    break;
                case SUBS_SET_AUTO_TIMES:
                    {
                        OnSetAutoTimes(protoBody.setAutoTimes);
                    }
                    break;
                case SUBS_REFRESH_BALANCE:
                    {
                        OnRefreshBalance(protoBody.refreshBalance);
                    }
                    break;
                case SUBS_HOLD_REEL:
                    {
                        OnHoldReel(protoBody.holdReel);
                    }
                    break;
            }
        }

        /// <summary>
        /// Only start, change-bet and hold-reel replies have their sequence checked; leave,
        /// auto-count and refresh replies pass unchecked. A true result means CheckLogicSeq has
        /// already asked for a revert and the command must be dropped.
        /// </summary>
        private bool NeedRevert(SuperDragonGameMessage cmdInfo)
        {
            bool needRervert = false;
            switch (cmdInfo.subCmd)
            {
                case SUBS_GAME_START:
                    {
                        needRervert = CheckLogicSeq(cmdInfo.gameStart.logicSeq);
                    }
                    break;
                case SUBS_BROAD_CHANGE_BET:
                    {
                        needRervert = CheckLogicSeq(cmdInfo.changeBet.logicSeq);
                    }
                    break;
                case SUBS_REFRESH_BALANCE:
                    break;
                case SUBS_HOLD_REEL:
                    {
                        needRervert = CheckLogicSeq(cmdInfo.holdReel.logicSeq);
                    }
                    break;
            }
            return needRervert;
        }

        /// <summary>
        /// Handles a leave broadcast, for another player or for this account.
        /// </summary>
        private void OnLeave(SC_SUBS_LEAVE info)
        {
            // Another id left the seat: it is reset to Init with zero wins, and this client
            // switches to player mode.
            if (info.levelPlayerId.CompareTo(LoginManager.GetInstance().GetAccountBaseInfo().id) != 0)
            {
                SetPlayerState(enPlayerState.enPlayerState_Init, String.Empty);
                m_GameTextScp.ActionSetPresentWin(0);
                m_GameTextScp.ActionSetWinBalance(0);
                SetIsMyPlayNow(true);
            }
            else
            {
                //关闭选择退出
                UIManager.HidePage(UIManager.MessageBoxPagePath);
                _gTuichuBox = null;

                UIManager.HidePage(UIManager.NetTipsPage_PATH);
                if (info.result)
                {
                    // Only a jetton value above that lower bound updates the account's coin total.
                    if (info.jetton > -999999999L)
                    {
                        LoginManager.GetInstance().SetAllCoin(info.jetton);
                    }

                    _sKnickReason = info.reason;

                    // An audience member leaves at once. A seated player mid-scroll in a common
                    // game waits for the scroll to finish, a forced leave goes at once, and any
                    // other case also waits.
                    if (!IsMyPlayNow)
                    {
                        BackToHome();
                    }
                    else if (m_ScrollWhirlScp.ScrollStatus != UIGame19ScrollWhirlScp.WhirlStatus.None && CurGameStatus == enGameState.enGameState_In_CommonGame)//滚动中退出,滚动全了退,不滚动退
                    {
                        // OnScrollWin reads this flag and calls BackToHome after the reels settle.
                        _bKnickFromServerForGetoutAfterScroll = true;
                    }
                    else if (info.bMustOut)
                    {
                        BackToHome();
                    }
                    else
                    {
                        // Not scrolling and not forced: the exit still waits for the next
                        // OnScrollWin.
                        _bKnickFromServerForGetoutAfterScroll = true;
                    }
                }
                else
                {
                    // A refused leave shows the server's reason as a tip and keeps the player at
                    // the table.
                    GameManager.ProcessUserBox(info.reason, GameManager.ProcessEvent.enType_Tip, String.Empty);
                }
            }
        }

        /// <summary>
        /// Acts only while the game state is current, so repeated calls after the switch do
        /// nothing. The back reason is set on the lobby right after the state change.
        /// </summary>
        private void BackToHome()
        {
            if (StateManager.GetCurStateName() == "CStateGame")
            {
                StateManager.ChangeState("CStateHome", false);
                LobbyManager.GetInstance().backReason = GameManager.GetKickReasonText(_sKnickReason);
            }
        }

        /// <summary>
        /// Applies a bet-change broadcast: plays the bet sound, converts the server's tenths and
        /// refreshes the bet, base-score and bet-button displays.
        /// </summary>
        private void OnBetChanged(SC_SUBS_BROAD_CHANGE_BET info)
        {
            SoundManager.GetInstance().Play_SE(LocManager.GetInstance().GetSoundName(SuperDragonSoundId.SUPERDRAGON_BETCHANGE));
            // A server bet of 50 becomes 5.0, shown as a base score of 5 on one line.
            _iBetCount = info.bet / 10f;

            //金币显示改变
            m_GameTextScp.ActionSetBetInfo(_iBetCount, _iLineCount);
            m_GameTextScp.ActionSetWinBalance(System.Convert.ToInt64(_iBetCount * _iLineCount));

            //可点击的金额变化了
            m_GameButtonScp.OnSetPrepareControlBt();
            if (m_GameButtonScpV != null)
            {
                m_GameButtonScpV.OnSetPrepareControlBt();
            }
        }

        /// <summary>
        /// Applies the auto count the server confirmed, updates the auto buttons and restarts the
        /// timer at once.
        /// </summary>
        private void OnSetAutoTimes(SC_SUBS_SET_AUTO_TIMES info)
        {
            UpdateAutoTimes(info.autoTimes);
            m_GameButtonScp.OnSetOtherBtVisible(_bIsAuto, info.autoTimes, false);
            m_GameButtonScp.OnSetToggleBtVisible(true);
            if (m_GameButtonScpV != null)
            {
                m_GameButtonScpV.OnSetOtherBtVisible(_bIsAuto, info.autoTimes, false);
                m_GameButtonScpV.OnSetToggleBtVisible(true);
            }

            // ResumeAuto(true) clears any pause and sets the timer to now. Update spins on the
            // next frame only if _bIsAuto is set or the button is held, so a count of 0 schedules
            // nothing that fires.
            ResumeAuto(true);
        }

        /// <summary>
        /// Applies a refreshed balance to the player panel and turns off the timed coin-fly effect.
        /// </summary>
        private void OnRefreshBalance(SC_SUBS_REFRESH_BALANCE info)
        {
            m_PlayerInfoScp.OnSetPlayerBalance(info.allPacketJetton);
            m_PlayerInfoScp.OnShowTimerCoinFly(false);
        }

        /// <summary>
        /// Hold replies arriving after the reels stopped are ignored; otherwise the held reels stop
        /// and the hold buttons show the server's list.
        /// </summary>
        private void OnHoldReel(SC_SUBS_HOLD_REEL info)
        {
            if(!IsScrolling)
            {
                return;
            }

            if (m_ScrollWhirlScp != null)
            {
                m_ScrollWhirlScp.DoStop(info.haveHoldReel);

            }
            if (m_GameButtonScp != null)
            {
                m_GameButtonScp.OnSetHoldReelStatus(info.haveHoldReel);

            }
            if (m_GameButtonScpV != null)
            {
                m_GameButtonScpV.OnSetHoldReelStatus(info.haveHoldReel);

            }
        }
              
        #endregion            
        
        #region User request
      
        /// <summary>
        /// Called right after each start, bet and auto-count request is sent, so the local counter
        /// runs ahead of the replies CheckLogicSeq compares.
        /// </summary>
        private void IncreaseLogicSeq()
        {
            LogicSeq = LogicSeq + 1;
        }

        /// <summary>
        /// Sends a spin for the seated player when the reels are idle and the balance covers bet
        /// times lines times RoomType. It returns true when the request went out.
        /// </summary>
        internal bool RequestGameStart()
        {
            if (!_bIsMyPlayNow)
            {
                return false;
            }
       
            Debug.Log("send game start + " + IsScrolling);

            if (IsScrolling)
            {
                return false;
            }

            //金额不够时 清0
            if (!m_PlayerInfoScp.OnEnoughPlayerBalance(System.Convert.ToInt64(_iBetCount * _iLineCount * RoomType)))
            {
                // A short balance ends auto play through StopAuto, which also tells the server the
                // count is now 0; a manual spin shows the shortage tip instead. In both cases
                // nothing is sent.
                if(_bIsAuto)
                {
                    StopAuto();
                }
                else
                {
                    ShowTips(LocManager.GetInstance().GetText(FiveDragonTextId.KEY_EVROLIA_TIPS_COIN_SHORTAGE));
                }
                return false;
            }

            // The bet goes back in tenths: 2.5 becomes 25.
            CS_SUBS_GAME_START start = new CS_SUBS_GAME_START
            {
                iBet = System.Convert.ToInt32(_iBetCount * 10f),
                bIsAuto = _bIsAuto
            };

            string send_json = JsonUtility.ToJson(start);
            int nCmd = SUBS_GAME_START;
            UIManager.SendGameMessage(ServerCmd.CMD_GAME_MESSAGE, GameId, nCmd, send_json);

            // The sequence is raised after the send, and the server's reply is checked against the
            // new value.
            IncreaseLogicSeq();
            

            //快速点击按钮反馈
            if (!_bIsAuto)
            {
                // Only manual spins switch the buttons to waiting at once; in auto play the
                // buttons are updated from OnGameStart.
                m_GameButtonScp.OnSetWaitingControl();
                if (m_GameButtonScpV != null)
                {
                    m_GameButtonScpV.OnSetWaitingControl();
                }                  
            }

            // 安全时间
            _fLocalResendOrRecetStartTime = Time.realtimeSinceStartup + GameConst.ResendWaitTime;
            return true;
        }

        /// <summary>
        /// Sends an empty refresh-balance request, and only while the reels are idle. No sequence
        /// number is involved, and its reply is not checked by NeedRevert.
        /// </summary>
        internal void RequestRefreshBalance()
        {
            if (m_ScrollWhirlScp.ScrollStatus != UIGame19ScrollWhirlScp.WhirlStatus.None)
            {
                return;
            }
            SC_SUBS_REFRESH_BALANCE start = new SC_SUBS_REFRESH_BALANCE();
            string send_json = JsonUtility.ToJson(start);
            int nCmd = SUBS_REFRESH_BALANCE;
            UIManager.SendGameMessage(ServerCmd.CMD_GAME_MESSAGE, GameId, nCmd, send_json);
        }

        /// <summary>
        /// Asks the server to hold one reel. Without bForce it needs the reels to be spinning; with
        /// bForce it is sent regardless, as OnScrollWin does for all three reels. An audience
        /// member never sends.
        /// </summary>
        internal bool RequestHoldReel(int reel, bool bForce = false)
        {
            bool bSend = false;
            if ((!IsScrolling && !bForce) || !IsMyPlayNow)
            {
                return bSend;
            }

            CS_SUBS_HOLD_REEL hold = new CS_SUBS_HOLD_REEL
            {
                reel = reel
            };

            string send_json = JsonUtility.ToJson(hold);
            int nCmd = SUBS_HOLD_REEL;
            UIManager.SendGameMessage(ServerCmd.CMD_GAME_MESSAGE, GameId, nCmd, send_json);
            bSend = true;
            return bSend;
        }

        /// <summary>
        /// One click means a spin when the reels are idle and a hold of the given reel when they
        /// are moving.
        /// </summary>
        internal bool SpinOrHoldReel(int reel)
        {
            bool bSend = false;
            if (m_ScrollWhirlScp.ScrollStatus == UIGame19ScrollWhirlScp.WhirlStatus.None)
            {
                // The deadline is -1 when no start is pending, so this test blocks only while a
                // sent start has neither been answered nor timed out.
                if (_fLocalResendOrRecetStartTime < Time.realtimeSinceStartup && RequestGameStart())
                {
                    bSend = true;
                    if (m_SpinButton != null)
                    {
                        m_SpinButton.ChangeButtonStatus(UIGame19SpinButton.ButtonStatus.CanNotClick);
                    }
                    if (m_SpinButtonV != null)
                    {
                        m_SpinButtonV.ChangeButtonStatus(UIGame19SpinButton.ButtonStatus.CanNotClick);
                    }
                }
            }
            else
            {
                bSend = RequestHoldReel(reel);
            }
            return bSend;
        }

        /// <summary>
        /// 退出
        /// </summary>
        internal void OnBackClick()
        {
            // A second back press while the exit prompt is open closes it, so Escape toggles the
            // prompt.
            if (_gTuichuBox)//二次触发 关闭
            {
                UIManager.HidePage(UIManager.MessageBoxPagePath);
                _gTuichuBox = null;
            }
            else
            {
                _gTuichuBox = UIManager.ShowPage(UIManager.MessageBoxPagePath, false);
                UIMessageBoxPage messageBox = _gTuichuBox.GetComponent<UIMessageBoxPage>();
                if (messageBox != null)
                {
                    messageBox.SetMsgBox(enMessageBoxType.enMessageBoxType_OKCANCEL,
                        LocManager.GetInstance().GetText(global::GeneralTextId.KEY_NOTICE_TITLE), LocManager.GetInstance().GetText(global::GeneralTextId.KEY_BACKPAGE_BACK_MAKESURE), OnExitConfirm);
                }
            }
        }

        /// <summary>
        /// OK sends the lobby request and leaves the prompt open, and OnLeave hides it when the
        /// reply arrives; any other result closes it now.
        /// </summary>
        private void OnExitConfirm(enMessageBoxCallBackEvent result)
        {
            if (result == enMessageBoxCallBackEvent.OK)
            {
                RequestBackLobby();
            }
            else
            {
                UIManager.HidePage(UIManager.MessageBoxPagePath);
                _gTuichuBox = null;
            }
        }

        /// <summary>
        /// Reuses the rule page already held by simply showing it again; otherwise it opens the
        /// page and passes in the odds from the table info.
        /// </summary>
        internal void OpenRule()
        {
            if (m_RuleRoot)//如果打开了，就显示
            {
                m_RuleRoot.SetActive(true);
                return;
            }

            m_RuleRoot = UIManager.baw(UIManager.SOLRILOR_RULE_PAGE_PATH, GameDefine.GameEnum.SuperDragon.ToString());
            if (m_RuleRoot)
            {
                UIGame19RulePage rulePage = m_RuleRoot.GetComponent<UIGame19RulePage>();
                if (rulePage != null)
                {
                    rulePage.SetOdds(_oddsCache);
                }
            }
        }

        /// <summary>
        /// Drops the reference after hiding, so the next OpenRule opens the page again and passes
        /// current odds.
        /// </summary>
        internal void CloseRule()
        {
            if (m_RuleRoot)
            {
                UIManager.HidePage(UIManager.SOLRILOR_RULE_PAGE_PATH);
                m_RuleRoot = null;
            }
        }

        /// <summary>
        /// Puts the reels, animations and coroutines back to rest and shows the common game panels.
        /// </summary>
        internal void ResetToCommonGame()
        {
            ResetView();
            SetGameState(enGameState.enGameState_In_CommonGame);
        }

        /// <summary>
        /// Sends the bet that sits step places from the current one in the bet list, wrapping at
        /// both ends. It needs the seated player and idle reels.
        /// </summary>
        internal bool ChangeBetStep(int step)
        {
            bool bSend = false;
            if (!_bIsMyPlayNow)
            {
                return bSend;
            }

            if (!CanRequestCmd())
            {
                return bSend;
            }

            // If the current bet matches no entry, nextIndex stays 0 and the first bet is sent.
            // With a list of {10, 20, 50} and a current 5.0 (50), step +1 gives 3, which wraps to
            // 0 and sends 10.
            int nextIndex = 0;
            for (int i = 0; i < _iBetAray.Length; i++)
            {
                if (System.Convert.ToInt64(_iBetCount * 10f) == _iBetAray[i])
                {
                    nextIndex = i + step;
                    break;
                }
            }

            // A step below the start wraps to the last entry: from 10 with step -1, index -1
            // becomes 2 and 50 is sent.
            if (nextIndex < 0)
            {
                nextIndex = _iBetAray.Length - 1;
            }
            if (nextIndex >= _iBetAray.Length)
            {
                nextIndex = 0;
            }

            CS_SUBS_BROAD_CHANGE_BET broad = new CS_SUBS_BROAD_CHANGE_BET
            {
                bet = _iBetAray[nextIndex]
            };

            string send_json = JsonUtility.ToJson(broad);
            int nCmd = SUBS_BROAD_CHANGE_BET;
            UIManager.SendGameMessage(ServerCmd.CMD_GAME_MESSAGE, GameId, nCmd, send_json);

            IncreaseLogicSeq();
            bSend = true;
            return bSend;
        }

        /// <summary>
        /// The caller must pass an index inside the bet list from the table info. The local bet
        /// changes only when the server's broadcast reaches OnBetChanged.
        /// </summary>
        internal void ChangeBetByIndex(int index)
        {
            if (!_bIsMyPlayNow)
            {
                return;
            }

            if (_iBetAray == null)
            {
                return;
            }

            CS_SUBS_BROAD_CHANGE_BET broad = new CS_SUBS_BROAD_CHANGE_BET
            {
                bet = _iBetAray[index]
            };

            string send_json = JsonUtility.ToJson(broad);
            int nCmd = SUBS_BROAD_CHANGE_BET;
            UIManager.SendGameMessage(ServerCmd.CMD_GAME_MESSAGE, GameId, nCmd, send_json);

            IncreaseLogicSeq();
        }

        /// <summary>
        /// Only sends the count; the local auto state changes when the server's echo reaches
        /// OnSetAutoTimes.
        /// </summary>
        internal void SetAutoTimes(int autoTimes)
        {
            if (!_bIsMyPlayNow)
            {
                return;
            }

            CS_SUBS_SET_AUTO_TIMES broad = new CS_SUBS_SET_AUTO_TIMES
            {
                autoTimes = autoTimes
            };

            string send_json = JsonUtility.ToJson(broad);
            int nCmd = SUBS_SET_AUTO_TIMES;
            UIManager.SendGameMessage(ServerCmd.CMD_GAME_MESSAGE, GameId, nCmd, send_json);

            IncreaseLogicSeq();
        }
        
        /// <summary>
        /// What one spin-button click does depends on the reel status: when idle in a common game
        /// it starts a spin, while scrolling it holds all three reels, and in settlement it cuts
        /// the win animations short. Only the primary button's clickable state is checked.
        /// </summary>
        internal void OnSpinClick()
        {

            if (m_ScrollWhirlScp.ScrollStatus == UIGame19ScrollWhirlScp.WhirlStatus.None && CurGameStatus == enGameState.enGameState_In_CommonGame && m_SpinButton.GetButtonStatus() != UIGame19SpinButton.ButtonStatus.CanNotClick)
            {
                if (RequestGameStart())
                {
                    m_SpinButton.ChangeButtonStatus(UIGame19SpinButton.ButtonStatus.CanNotClick);
                    if (m_SpinButtonV != null)
                    {
                        m_SpinButtonV.ChangeButtonStatus(UIGame19SpinButton.ButtonStatus.CanNotClick);
                    }

                }
            }
            else if (m_ScrollWhirlScp.ScrollStatus == UIGame19ScrollWhirlScp.WhirlStatus.Scrolling)
            {
                // All three holds go to the server; the reels stop when each reply reaches
                // OnHoldReel.
                RequestHoldReel(0);
                RequestHoldReel(1);
                RequestHoldReel(2);
            }
            else if (m_ScrollWhirlScp.ScrollStatus == UIGame19ScrollWhirlScp.WhirlStatus.Settlement)
            {

                if (m_FrameAniScp != null)
                {
                    m_FrameAniScp.StopAllAni();
                }
                if (m_FrameAniScpV != null)
                {
                    m_FrameAniScpV.StopAllAni();
                }
                //停夺大动画
                if (m_ScrollWhirlScp != null)
                {
                    m_ScrollWhirlScp.RestRuleAniOut();
                }
            }
        }

        /// <summary>
        /// With auto running and a non-zero count it pauses and shows the auto buttons as off while
        /// keeping the count; otherwise it only hides the toggle buttons.
        /// </summary>
        internal void PauseAuto()
        {
            if (!_bIsAutoPasume && _iAutoTimes != 0)
            {
                SuspendAuto();
                m_GameButtonScp.OnSetOtherBtVisible(false, _iAutoTimes, false);
                if (m_GameButtonScpV != null)
                {
                    m_GameButtonScpV.OnSetOtherBtVisible(false, _iAutoTimes, false);
                }
            }
            else
            {
                m_GameButtonScp.OnSetToggleBtVisible(false);
                if (m_GameButtonScpV != null)
                {
                    m_GameButtonScpV.OnSetToggleBtVisible(false);
                }
            }
        }

        internal void LockButtons()
        {
            m_GameButtonScp.OnSetToggleBtVisible(false);
            if (m_GameButtonScpV != null)
            {
                m_GameButtonScpV.OnSetToggleBtVisible(false);
            }
        }

        /// <summary>
        /// Clears auto locally at once and then tells the server, whose echo runs OnSetAutoTimes
        /// with 0.
        /// </summary>
        internal void StopAuto()
        {
            UpdateAutoTimes(0);
            m_GameButtonScp.OnSetToggleBtVisible(true);
            if (m_GameButtonScpV != null)
            {
                m_GameButtonScpV.OnSetToggleBtVisible(true);
            }
            SetAutoTimes(0);
        }

        /// <summary>
        /// Bound to the reel script's animation event. Fire uses its own method, and the result
        /// comes from the primary panel only, so it is false when m_FrameAniScp is missing even if
        /// the V panel plays.
        /// </summary>
        internal bool PlayScrollAni(int index, UIGame19FrameAnimation.AniType aniType)
        {
            bool hasInAni = false;
            if (m_FrameAniScp != null)
            {
                if (aniType != UIGame19FrameAnimation.AniType.Fire)
                {
                    hasInAni = m_FrameAniScp.PlayFrameAni(index, aniType);
                    if (m_FrameAniScpV != null)
                    {
                        m_FrameAniScpV.PlayFrameAni(index, aniType);
                    }
                }
                else
                {
                    hasInAni = m_FrameAniScp.PlayFireAni(index);
                    if (m_FrameAniScpV != null)
                    {
                        m_FrameAniScpV.PlayFireAni(index);
                    }
                }

            }

            return hasInAni;
        }
        /// <summary>
        /// Looping sounds go through Play_SE_second and one-shot sounds through Play_SE, both
        /// looked up by id through LocManager.
        /// </summary>
        internal void OnPlaySound(SuperDragonSoundId sound, bool bLoop)
        {
            if (bLoop)
            {
                SoundManager.GetInstance().Play_SE_second(LocManager.GetInstance().GetSoundName(sound));
            }
            else
            {
             	SoundManager.GetInstance().Play_SE(LocManager.GetInstance().GetSoundName(sound));
            }
        }
        /// <summary>
        /// Stops the sound by name whatever bLoop holds.
        /// </summary>
        internal void OnStopSound(SuperDragonSoundId sound, bool bLoop)
        {
            SoundManager.GetInstance().Stop_SE(LocManager.GetInstance().GetSoundName(sound));
        }

        internal void PlayCoinFlyAni()
        {
            if (m_FrameAniScp != null)
            {
                m_FrameAniScp.PlayCoinFlyAni();
            }
            if (m_FrameAniScpV != null)
            {
                m_FrameAniScpV.PlayCoinFlyAni();
            }
        }

        internal void StopCoinFlyAni()
        {
            if (m_FrameAniScp != null)
            {
                m_FrameAniScp.StopCoinFlyAni();
            }
            if (m_FrameAniScpV != null)
            {
                m_FrameAniScpV.StopCoinFlyAni();
            }
        }

        /// <summary>
        /// Bound to the reel script's onBigWinAniPlay and onBigWinAniStop in MyStart.
        /// </summary>
        internal void PlayBigWinAni()
        {
            if (m_FrameAniScp != null)
            {
                m_FrameAniScp.PlayBigWinAni();
            }
            if (m_FrameAniScpV != null)
            {
                m_FrameAniScpV.PlayBigWinAni();
            }
        }
        internal void StopBigWinAni()
        {
            if (m_FrameAniScp != null)
            {
                m_FrameAniScp.StopBigWinAni();
            }
            if (m_FrameAniScpV != null)
            {
                m_FrameAniScpV.StopBigWinAni();
            }
        }
        /// <summary>
        /// Shows the toggle and auto buttons again and restarts the timer after
        /// GameConst.AutoNextDelay when auto has a count left or the spin button is held; when both
        /// hold, the two schedules set the same time.
        /// </summary>
        internal void UnlockButtonsAndResumeAuto()
        {
            //设置次数并不让数，但是让按钮，更长状态转换
            m_GameButtonScp.OnSetToggleBtVisible(true);
            m_GameButtonScp.OnSetOtherBtVisible(_bIsAuto, _iAutoTimes, false);
            if (m_GameButtonScpV != null)
            {
                m_GameButtonScpV.OnSetToggleBtVisible(true);
                m_GameButtonScpV.OnSetOtherBtVisible(_bIsAuto, _iAutoTimes, false);
            }

            //自动启动
            if (_iAutoTimes > 0)
            {
                ResumeAuto(false);
            }

            //长按触发
            if (m_SpinButton != null && m_SpinButton.GetButtonSpinType() == UIGame19SpinButton.ClickStatus.LongStatus)
            {
                ScheduleNextAuto(false);
            }
        }

        /// <summary>
        /// Shows a one-second tip; nothing happens if the tips page or its component is missing.
        /// </summary>
        internal void ShowTips(string tips)
        {
            GameObject tipsGo = UIManager.ShowPage(UIManager.TipsPagePath, false);
            if (tipsGo != null)
            {
                UITipsPage tipsPage = tipsGo.GetComponent<UITipsPage>();
                if (tipsPage != null)
                {
                    tipsPage.OpenTipsPage(tips, 1f);
                }
            }
        }

        /// <summary>
        /// Switches the whole table between player and audience: the bet and free-game roots follow
        /// the flag, the view roots take its opposite, and both button panels get player or
        /// audience mode.
        /// </summary>
        internal void SetIsMyPlayNow(bool bIsMyPlay)
        {
            _bIsMyPlayNow = bIsMyPlay;
            if (m_PlayerInfoScp != null)
            {
                m_PlayerInfoScp.OnSetIsMyPlay(_bIsMyPlayNow);
            }
            if (m_PlayerHaveMainGameBetRoot != null)
            {
                m_PlayerHaveMainGameBetRoot.SetActive(_bIsMyPlayNow);
            }
            if (m_PlayerHaveMainGameBetRootV != null)
            {
                m_PlayerHaveMainGameBetRootV.SetActive(_bIsMyPlayNow);
            }
            if (m_PlayerHaveFreeGameRoot != null)
            {
                m_PlayerHaveFreeGameRoot.SetActive(_bIsMyPlayNow);
            }
            if (m_PlayerHaveFreeGameRootV != null)
            {
                m_PlayerHaveFreeGameRootV.SetActive(_bIsMyPlayNow);
            }
            if (m_ViewRootGo != null)
            {
                m_ViewRootGo.SetActive(!_bIsMyPlayNow);
            }
            if (m_ViewRootGoV != null)
            {
                m_ViewRootGoV.SetActive(!_bIsMyPlayNow);
            }
            if (m_GameButtonScp != null)
            {
                if (bIsMyPlay)
                {
                    m_GameButtonScp.OnSetPlayerMode();
                    if (m_GameButtonScpV != null)
                    {
                        m_GameButtonScpV.OnSetPlayerMode();
                    }
                }
                else
                {
                    m_GameButtonScp.OnSetAudienceMode();
                    if (m_GameButtonScpV != null)
                    {
                        m_GameButtonScpV.OnSetAudienceMode();
                    }
                }
                m_GameButtonScp.OnSetIsMyPlay(bIsMyPlay);
            }
            if (m_GameButtonScpV != null)
            {
                m_GameButtonScpV.OnSetIsMyPlay(bIsMyPlay);
            }
        }

        /// <summary>
        /// Reel-script callback at the end of a spin: it releases every hold on the server, shows
        /// the win, clears IsScrolling and, in a common game, schedules the next auto spin and runs
        /// any deferred exit.
        /// </summary>
        internal void OnScrollWin(long winScore, long totalScore)
        {
            m_GameTextScp.KillAllEffTimer();
            // Forced, because the reels have already stopped and a normal hold request would be
            // refused.
            RequestHoldReel(0, true);
            RequestHoldReel(1, true);
            RequestHoldReel(2, true);

            if (m_GameButtonScp != null)
            {
                m_GameButtonScp.OnSetHoldReelStatus(null);
            }
            if (m_GameButtonScpV != null)
            {
                m_GameButtonScpV.OnSetHoldReelStatus(null);
            }

            if (winScore > 0L)
            {
                SoundManager.GetInstance().Play_SE(LocManager.GetInstance().GetSoundName(SuperDragonSoundId.SUPERDRAGON_WINCHANGE));
            }

            // The shown win is divided by RoomType: a win of 500 in a room of type 2 shows as 250.
            m_GameTextScp.ActionShowWinScore(GameConst.FormatScore(winScore / RoomType), 0f, false);
            IsScrolling = false;

            // Outside the common game only a deferred exit is handled, and no next spin is
            // scheduled.
            if (_curGameStatus == enGameState.enGameState_In_CommonGame)
            {
                ScheduleNextAuto(false);
                m_GameButtonScp.OnSetOtherBtVisible(_bIsAuto, _iAutoTimes, false);
                if (m_GameButtonScpV != null)
                {
                    m_GameButtonScpV.OnSetOtherBtVisible(_bIsAuto, _iAutoTimes, false);
                }
                if (m_PlayerInfoScp != null && winScore > 0L)
                {
                    m_PlayerInfoScp.OnShowTimerCoinFly(true);
                }
                if (_bKnickFromServerForGetoutAfterScroll)
                {
                    BackToHome();
                }
            }
            else if (_bKnickFromServerForGetoutAfterScroll)
            {
                BackToHome();
            }
        }

        #endregion

        #region 局内的功能
        #region 旋转
        /// <summary>
        /// Callback from a spin button: both buttons take the new click status, and a long press
        /// sends a spin at once. Later spins in the press come from Update after OnScrollWin
        /// reschedules.
        /// </summary>
        internal void OnSpinButtonStatusChange(UIGame19SpinButton.ClickStatus status)
        {
            if (_curGameStatus == enGameState.enGameState_In_CommonGame)//前置条件是在小局内
            {
                if (m_SpinButton != null)
                {
                    m_SpinButton.ChangeClickStatus(status);
                }
                if (m_SpinButtonV != null)
                {
                    m_SpinButtonV.ChangeClickStatus(status);
                }

                if (status == UIGame19SpinButton.ClickStatus.LongStatus)//长按时，可以得刷新一下金额显示,并开启自动
                {
                    RequestGameStart();
                }
            }
        }

        /// <summary>
        /// Stops the reels locally without a server request while they spin, moves a finished
        /// scroll on to settlement, and in settlement cuts the animations short.
        /// </summary>
        internal void StopScroll()
        {
            if (m_ScrollWhirlScp.ScrollStatus == UIGame19ScrollWhirlScp.WhirlStatus.Scrolling)
            {
                if (m_ScrollWhirlScp != null)
                {
                    m_ScrollWhirlScp.DoStop(new int[] { 0, 1, 2 });
                }
            }
            else if (m_ScrollWhirlScp.ScrollStatus == UIGame19ScrollWhirlScp.WhirlStatus.ScrollEnd)
            {
                //停止should，进入结算
                if (m_ScrollWhirlScp != null)
                {
                    m_ScrollWhirlScp.RestRuleAniOut2();
                }
            }
            else if (m_ScrollWhirlScp.ScrollStatus == UIGame19ScrollWhirlScp.WhirlStatus.Settlement)
            {

                if (m_FrameAniScp != null)
                {
                    m_FrameAniScp.StopAllAni();
                }
                if (m_FrameAniScpV != null)
                {
                    m_FrameAniScpV.StopAllAni();
                }
                //停夺大动画
                if (m_ScrollWhirlScp != null)
                {
                    m_ScrollWhirlScp.RestRuleAniOut();
                }
            }
        }

        #endregion

        #region 免费游戏

        internal void RequestFreeGame()
        {
            if (!_bIsMyPlayNow)
            {
                return;
            }

            Debug.Log("send free game + " + IsScrolling + " " + _iFreeTimes);
            if (IsScrolling)
            {
                return;
            }

            if (_iFreeTimes <= 0)
            {
                return;
            }
        }

        /// <summary>
        /// Plays the big-win sound for a type that parses to an integer from 0 to 4; "3" plays it,
        /// while "5" or non-numeric text plays nothing.
        /// </summary>
        internal void PlayWinSound(string winType)
        {
            int nWinType = -1;
            if (System.Int32.TryParse(winType, out nWinType))
            {
                if (0 <= nWinType && nWinType <= 4)//玩家赢了
                {
                    SoundManager.GetInstance().Play_SE(LocManager.GetInstance().GetSoundName(SuperDragonSoundId.SUPERDRAGON_WINBIG));
                }
            }
        }

        #endregion

        #region 设置
        /// <summary>
        /// Applies a start reply: balance, bet, win total and reel result, then the auto count the
        /// server reports and the result log. rpp is true for replays, which keep the stored server
        /// time.
        /// </summary>
        private void OnGameStart(SC_SUBS_GAME_START rpo, bool rpp)
        {
            m_PlayerInfoScp.OnSetPlayerBalance(rpo.curJetton);

            _lFreeGameTotalWin = 0;
            _fLocalResendOrRecetStartTime = -1;
            //重置时间戳
            if (!rpp)
            {
                _lLastServerTimestamp = rpo.timestamp;
            }

            ResetView();

            _iBetCount = rpo.iBet / 10f;
            _iLineCount = 1;
            // The total is divided by 100 with integer division: 250 gives 2 and 199 gives 1.
            _lCurTotalWin = rpo.iTotalWinScore / 100L;

            m_GameTextScp.ActionSetPresentWin(0);

            SetGameState(enGameState.enGameState_In_CommonGame);

            //底分改变界面
            m_GameTextScp.ActionSetWinBalance(System.Convert.ToInt64(_iBetCount * _iLineCount));
            m_PlayerInfoScp.OnSetPlayerWinBalance(System.Convert.ToInt64(_iBetCount * _iLineCount * RoomType));

            //滚动图
            int[][] realShow = BuildShowSymbols(rpo.iLineBolck);
            // The grid, the pay line with the total win, and the start timestamp are handed to the
            // reel script in that order before DoStartScroll starts the spin.
            m_ScrollWhirlScp.SetWinSymbol(realShow);
            m_ScrollWhirlScp.GetScrollResult(rpo.winPayLineInfo, _lCurTotalWin, rpo.winType);
            m_ScrollWhirlScp.DoStartScroll(rpo.timestamp);

        
            if (m_GameButtonScp != null)
            {
                m_GameButtonScp.OnSetHoldReelStatus(null);
            }
            if (m_GameButtonScpV != null)
            {
                m_GameButtonScpV.OnSetHoldReelStatus(null);
            }
            // Each start reply carries the server's remaining auto count, so the local count
            // follows the server after every spin.
            UpdateAutoTimes(rpo.autoTimes);
            m_GameButtonScp.OnSetOtherBtVisible(_bIsAuto && !_bIsAutoPasume, rpo.autoTimes, true);
            if (m_GameButtonScpV != null)
            {
                m_GameButtonScpV.OnSetOtherBtVisible(_bIsAuto && !_bIsAutoPasume, rpo.autoTimes, true);
            }
     

            m_GameTextScp.ActionSetGameUniqueId(rpo.periode.ToString());
            if (rpo.winPayLineInfo != null)
            {
                StringBuilder builder = new StringBuilder();
                // Only a winning type writes log lines; a zero type still sets the log, to an
                // empty string.
                if (rpo.winType > 0)
                {
                    builder.AppendFormat("Periode : {0} \n", rpo.periode);
                    builder.Append(FormatWinInfo(rpo.winPayLineInfo, rpo.winType) + "\n");
                    builder.AppendFormat("Bet amount: {0} \n", _iBetCount);
                    // Types count from 1 while the odds list counts from 0, so type 1 reads the
                    // first odds entry.
                    builder.AppendFormat("Odds : {0} \n", _oddsCache[rpo.winType - 1].odds);
                    builder.AppendFormat("Win total {0} \n", GameConst.FormatScore(_lCurTotalWin / RoomType));
                    builder.Append("......................................\n");
                }

                m_GameTextScp.ActionSetResultLog(builder.ToString());
            }
        }

        /// <summary>
        /// With LogicSeq 5, replies carrying 5, 6 or 7 pass and store that value, while 4 or 8
        /// trigger a revert.
        /// </summary>
        private bool CheckLogicSeq(int seq)
        {
            Debug.LogError("ISEQ:" + seq + ":" + LogicSeq);
            // Accepts a reply whose sequence equals the local counter or runs one or two ahead of
            // it, so replies to up to two requests sent before it arrive still pass. Any other gap
            // marks the state as out of sync: LogicSeq becomes -1 and the code at NetManager.SetLastSendHeartBeatTime and
            // NetManager.SendRevertGame is run with a time two seconds ahead, and the caller drops the command.
            if (LogicSeq != seq && LogicSeq != (seq - 1) && LogicSeq != (seq - 2))
            {
                Debug.LogError("ProcessNeedRevertGame:" + seq + ":" + LogicSeq);
                LogicSeq = -1;
                NetManager.SetLastSendHeartBeatTime(Time.realtimeSinceStartup + 2.0f);
                NetManager.SendRevertGame();
                return true;
            }

            LogicSeq = seq;
            return false;
        }

        /// <summary>
        /// Builds the log text: each pay-line symbol name, then the win type on its own line. For
        /// enDragon_BLUE and enDragon_RED it gives "Blue Red \nWinType: " followed by the type
        /// name; a null pay line gives only the type part.
        /// </summary>
        private string FormatWinInfo(int[] payLine, int winType)
        {
            StringBuilder builder = new StringBuilder();
            if (payLine != null)
            {
                for (int i = 0; i < payLine.Length; i++)
                {
                    builder.Append(GetDragonName(payLine[i]));
                }
            }
            builder.Append("\nWinType: ");
            builder.Append(GetWinTypeName(winType));
            return builder.ToString();
        }

        /// <summary>
        /// Values outside the four named symbols give an empty string, so they add nothing to the
        /// log.
        /// </summary>
        private string GetDragonName(int dragon)
        {
            string name = string.Empty;
            switch ((enDragon)dragon)
            {
                case enDragon.enDragon_EMPTY:
                    name = "None ";
                    break;
                case enDragon.enDragon_BLUE:
                    name = "Blue ";
                    break;
                case enDragon.enDragon_BLACK:
                    name = "Black ";
                    break;
                case enDragon.enDragon_RED:
                    name = "Red ";
                    break;
            }
            return name;
        }

        private string GetWinTypeName(int winType)
        {
            string name = string.Empty;
            switch ((enWinSuperDragonType)winType)
            {
                case enWinSuperDragonType.enWinSuperDragonType_NONE:
                    name = "None ";
                    break;
                case enWinSuperDragonType.enWinSuperDragonType_BLUE:
                    name = "Blue ";
                    break;
                case enWinSuperDragonType.enWinSuperDragonType_BLACK:
                    name = "Black ";
                    break;
                case enWinSuperDragonType.enWinSuperDragonType_RED:
                    name = "Red ";
                    break;
                case enWinSuperDragonType.enWinSuperDragonType_ANY:
                    name = "Any ";
                    break;
            }
            return name;
        }

        /// <summary>
        /// Rotation callback: the horizontal layout updates the main buttons and the vertical
        /// layout updates the V buttons, each shown only when the screen is not rotated.
        /// </summary>
        private void OnWhirlChanged(UIWhirlScp.DisplayDirection rpc)
        {
            if (rpc == UIWhirlScp.DisplayDirection.Horizontal)
            {
                if (m_GameButtonScp != null)
                {
                    m_GameButtonScp.OnSetOperaBtVisibleWithScreenWhirl(!GameConst.IsScreenRotated());
                }
            }
            else if (rpc == UIWhirlScp.DisplayDirection.Vertical)
            {
                if (m_GameButtonScpV != null)
                {
                    m_GameButtonScpV.OnSetOperaBtVisibleWithScreenWhirl(!GameConst.IsScreenRotated());
                }
            }
        }


        //重连之后需要重置界面状态
        private void RestoreCommonGameScene(string sceneInfo)
        {
            // Restores the remaining auto count after a reconnect and schedules the next spin
            // after GameConst.AutoNextDelay, unless auto is paused and no button is held.
            SuperDragonProto.CommonGame_Show_Scene theInfo = JsonUtility.FromJson<SuperDragonProto.CommonGame_Show_Scene>(sceneInfo);
            UpdateAutoTimes(theInfo.remaindAutoTimes);
            ResumeAuto(false);
            m_GameButtonScp.OnSetOtherBtVisible(_bIsAuto, theInfo.remaindAutoTimes, false);
            if (m_GameButtonScpV != null)
            {
                m_GameButtonScpV.OnSetOtherBtVisible(_bIsAuto, theInfo.remaindAutoTimes, false);
            }
        }
        #endregion
        #endregion

        #region 服务器数据

        /// <summary>
        /// True only for the seated player in Init or the common game with idle reels;
        /// ChangeBetStep checks it before sending.
        /// </summary>
        internal bool CanRequestCmd()
        {
            bool bCanReq = false;
            if(!IsMyPlayNow)
            {
                return false;
            }

            if (CurGameStatus == enGameState.enGameState_Init || CurGameStatus == enGameState.enGameState_In_CommonGame)//玩家正在玩游戏
            {
                if (m_ScrollWhirlScp.ScrollStatus == UIGame19ScrollWhirlScp.WhirlStatus.None)
                {
                    bCanReq = true;
                }
            }
            return bCanReq;
        }
        #endregion

        #region 玩家自己退出
        /// <summary>
        /// Sends the request to go back to the lobby and shows the overlay at UIManager.NetTipsPage_PATH. OnLeave closes
        /// that overlay again when the server replies.
        /// </summary>
        internal void RequestBackLobby()
        {
            GameManager.GetInstance().SetCurrentFunc(FuncType.enFunc_SuperDragon);

            UIManager.ShowPage(UIManager.NetTipsPage_PATH, false);
 
            string send_json = JsonUtility.ToJson(new ClientProto.CS_CMD_ROOM_BACKLOBBY() { cmd = CMD_ROOM_BACKLOBBY });
            NetManager.Send(send_json, false);
        }
        #endregion
        #region UI input 入口
        /// <summary>
        /// Publishes the component for Instance before any Start runs.
        /// </summary>
        void Awake()
        {
            _instance = this;
        }


        #endregion

        #region Get set
        internal static UIGame19Root Instance
        {
            get { return _instance; }
        }

        internal bool IsMyPlayNow
        {
            get { return _bIsMyPlayNow; }
        }

        /// <summary>
        /// Request counter shared by the sending methods, which raise it, and CheckLogicSeq, which
        /// stores each accepted reply's value or sets -1 on a mismatch; reloads and reconnects take
        /// the table's value.
        /// </summary>
        internal int LogicSeq { get; private set; }

        /// <summary>
        /// Set in MyStart and sent with every game message; ReplayLastMessage ignores stored
        /// messages for any other id.
        /// </summary>
        internal string GameId { get; private set; }

        /// <summary>
        /// Set by the reel status callback and OnScrollWin and cleared when the table loads; while
        /// true, RequestGameStart and the auto timer do nothing.
        /// </summary>
        internal bool IsScrolling { get; set; }

        internal long LastServerTimestamp
        {
            get { return _lLastServerTimestamp; }
        }

        internal enGameState CurGameStatus
        {
            get { return _curGameStatus; }
        }

        internal enPlayerState CurPlayerStatus
        {
            get { return _curPlayerStatus; }
        }

        internal int LineCount
        {
            get { return _iLineCount; }
        }

        /// <summary>
        /// Room multiplier applied to bet costs and divided out of the wins shown.
        /// </summary>
        internal double RoomType
        {
            get { return _roomType; }
        }

        internal float BetCount
        {
            get { return _iBetCount; }
        }
        #endregion

        // The table starts with its scene (nothing else calls MyStart).
        private void Start()
        {
            MyStart();
        }
    }
}
