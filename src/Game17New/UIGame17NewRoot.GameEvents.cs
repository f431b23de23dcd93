/*
 * Applies this slot game's server events to the root UI and sends the player's requests back to
 * the server. Incoming public messages are parsed into a QueueItem whose sub-command picks one
 * typed payload. Some of them adjust chips or switch state first, and _doACommand then routes the
 * item to its handler. _setGameState is the single place that hides every layout root, records
 * _curGameStatus and then shows the roots, buttons and background music for the new state. Each
 * outgoing request advances the sequence counter that is exposed to NetManager through
 * _getCurSeqID. Auto spin is driven by _fAutoNextTime, which is set here and reset to -1 to stop
 * the next automatic spin.
 */
using System;
using System.Collections;
using UnityEngine;
using Dragons5Proto;
using ClientProto;
using DG.Tweening;

namespace Game17New
{
    using JsonData_Slot_ThreeReel = Dragons5Proto.GameState;
    using JsonData_Slot_PlayerState = Dragons5Proto.PlayerState;
    using BetDragonSoundEvent = FiveDragonNewSoundId;
    /// <summary>
    /// 游戏根
    /// </summary>
    internal sealed partial class UIGame17NewRoot : MonoBehaviour
    {

        /// <summary>
        /// Picks the payload field that belongs to subCmd and passes its logicSeq to
        /// ProcessNeedRevertGame, returning true only when that call does. Sub-commands without a
        /// branch here, such as SUBS_LEAVE, SUBS_REFRESH_BALANCE or SUBS_GAME_SMALLGAME_END, always
        /// yield false. The matching payload must be filled in, because its logicSeq is read
        /// directly.
        /// </summary>
        private bool HaveToRestoreEvent(QueueItem refLastItem)
        {
            bool bRet = false;

            if (refLastItem.subCmd == (int)GameSubCmd.SUBS_GAME_START)
            {
                if (ProcessNeedRevertGame(refLastItem.gameStart.logicSeq) == true)
                {
                    bRet = true;
                }
            }
            else if (refLastItem.subCmd == (int)GameSubCmd.SUBS_GAME_SMALLGAME_START)
            {
                if (ProcessNeedRevertGame(refLastItem.smallGameStart.logicSeq) == true)
                {
                    bRet = true;
                }
            }

            else if (refLastItem.subCmd == (int)GameSubCmd.SUBS_GAME_SMALLGAME_SELECT_DRAGON)
            {
                if (ProcessNeedRevertGame(refLastItem.selectDragon.logicSeq) == true)
                {
                    bRet = true;
                }
            }

            else if (refLastItem.subCmd == (int)GameSubCmd.SUBS_GAME_JACKPOT_TURNOVER_DRAGON)
            {
                if (ProcessNeedRevertGame(refLastItem.turnOverDragon.logicSeq) == true)
                {
                    bRet = true;
                }
            }

            else if (refLastItem.subCmd == (int)GameSubCmd.SUBS_GAME_START_JACKPOT)
            {
                if (ProcessNeedRevertGame(refLastItem.startJackpot.logicSeq) == true)
                {
                    bRet = true;
                }
            }
            else if (refLastItem.subCmd == (int)GameSubCmd.SUBS_BROAD_CHANGE_BET)
            {
                if (ProcessNeedRevertGame(refLastItem.betChange.logicSeq) == true)
                {
                    bRet = true;
                }
            }
            else if (refLastItem.subCmd == (int)GameSubCmd.SUBS_SET_AUTO_TIMES)
            {
                if (ProcessNeedRevertGame(refLastItem.autoTimes.logicSeq) == true)
                {
                    bRet = true;
                }
            }
            else if (refLastItem.subCmd == (int)GameSubCmd.SUBS_GAMBLE_SELECT_START)
            {
                if (ProcessNeedRevertGame(refLastItem.gambleStart.logicSeq) == true)
                {
                    bRet = true;
                }
            }
            else if (refLastItem.subCmd == (int)GameSubCmd.SUBS_GAMBLE_SELECT)
            {
                if (ProcessNeedRevertGame(refLastItem.gambleSelect.logicSeq) == true)
                {
                    bRet = true;
                }
            }
            else if (refLastItem.subCmd == (int)GameSubCmd.SUBS_UPDATE_JACKPOT_POOL)
            {
                if (ProcessNeedRevertGame(refLastItem.jackpotPool.logicSeq) == true)
                {
                    bRet = true;
                }
            }
            return bRet;
        }

        private void _setExtraInfo(string value)
        {
            _sExtraInfo = value;
        }

        /// <summary>
        /// Waits 0.2 seconds, then opens an OK/Cancel confirmation box whose answer goes to
        /// operateA. It restores the button state and calls ResumeAuto(false) straight after
        /// opening the box, without waiting for the player to answer.
        /// </summary>
        private IEnumerator OpenTuichuBoxCoroutine(bool re)
        {
            yield return new WaitForSeconds(0.2f);

            UIManager.ShowPage(UIManager.MessageBoxPagePath, false).GetComponent<UIMessageBoxPage>().SetMsgBox(enMessageBoxType.enMessageBoxType_OKCANCEL, "Confirm", RenteZo<LocManager>.GetInstance().GetText(GeneralTextId.KEY_BACKPAGE_BACK_MAKESURE), new enMessageBoxCallBack(operateA));
            RestoreButtonState();
            ResumeAuto(false);

        }

        private void _reSetEventData(QueueItem item, bool isStart)
        {
            _doACommand(item, isStart);
        }

        /// <summary>
        /// OK leaves for the lobby. Any other button hides the message box and clears _gTuichuBox,
        /// so the box reference no longer points at a hidden page.
        /// </summary>
        private void operateA(enMessageBoxCallBackEvent msgboxbutton)
        {
            if (msgboxbutton == enMessageBoxCallBackEvent.OK)
            {
                BackToLobby();
            }
            else
            {
                UIManager.HidePage(UIManager.MessageBoxPagePath);
                _gTuichuBox = null;
            }
        }

        /// <summary>
        /// Runs as _freeGameShowAniCor, started at the end of playTitleResultAnimCoroutine, and
        /// calls _playMaxBet two seconds after the free-win panel is shown.
        /// </summary>
        IEnumerator playBallSpinWinRollIntercCoroutine()
        {
            yield return new WaitForSeconds(2f);
            m_GameButtonScp._playMaxBet();
        }

        /// <summary>
        /// Turns a server broadcast for this game into a QueueItem and dispatches it with bNeedRecv
        /// set to true. Null or empty input and messages for another game id are ignored. Some
        /// sub-commands are never dispatched: gamble start and gamble select return at once, while
        /// line change, gamble window close, unknown sub-commands and a finished free game clear
        /// bDefault.
        /// </summary>
        private void _processPublicMessage(string publicdata)
        {
            if (string.IsNullOrEmpty(publicdata))
            {
                return;
            }
            // The outer message is parsed outside the try block, so an exception from this parse
            // is not caught by the handler below.
            SC_CMD_GAME_MESSAGE refPublicFreeMsg = JsonUtility.FromJson<SC_CMD_GAME_MESSAGE>(publicdata);


            if (refPublicFreeMsg.gameid != _getGameId())
            {
                return;
            }

            try
            {
                QueueItem tmpItem = new QueueItem();
                tmpItem.subCmd = refPublicFreeMsg.subcmd;
                // Each case that should not reach _doACommand sets this to false; the cases that
                // return skip dispatch entirely.
                bool bDefault = true;
                switch ((GameSubCmd)refPublicFreeMsg.subcmd)
                {
                    case GameSubCmd.SUBS_GAME_START:
                        tmpItem.gameStart = JsonUtility.FromJson<SC_SUBS_GAME_START>(refPublicFreeMsg.body.privatedata);
                        // When the spin triggered neither a jackpot nor a small game, the pay line
                        // data is dropped before the item is handled.
                        if (tmpItem.gameStart.bHaveJackPot == false && tmpItem.gameStart.bHaveSmallGame == false)
                        {
                            tmpItem.gameStart.winPayLineInfo = null;
                        }
                        // The stake is added back first, the total win is taken off next, and the
                        // server's curJetton is then applied through SetServerChips. For example,
                        // with _iBetCount 2, _iLineCount 25 and room type 1, 50 chips are added
                        // back.
                        m_PlayerInfoScp.AddExtraChips(System.Convert.ToInt64(_iBetCount*_iLineCount* getRoomType()));
                        m_PlayerInfoScp.ReduceChips(tmpItem.gameStart.iTotalWinScore);
                        m_PlayerInfoScp.SetServerChips(tmpItem.gameStart.curJetton);
                        break;
                    case GameSubCmd.SUBS_GAME_SMALLGAME_START:
                        tmpItem.smallGameStart = JsonUtility.FromJson<SC_SUBS_GAME_SMALLGAME_START>(refPublicFreeMsg.body.privatedata);
                        tmpItem.smallGameStart.winPayLineInfo = null;
                        // The win total is divided by the room type before it is shown; for
                        // example, 3000 in a room of type 10 displays as 300.
                        m_GameTextScp._SetCurWinTotalScore(Game17NewDefine.ConvertToLong(tmpItem.smallGameStart.iTotalWinScore / getRoomType()));
                        // The free game counts as over when used and total free times are equal
                        // and no dragon picks remain. For example, 10 used of 10 with 0 picks
                        // drops the item and returns to the common game state instead of
                        // dispatching it.
                        if (tmpItem.smallGameStart.curUseFreeTimes - tmpItem.smallGameStart.curTotalFreeTimes == 0 && tmpItem.smallGameStart.rmaindSelectDragonTimes < 1)
                        {
                            tmpItem.smallGameStart = null;
                            bDefault = false;
                            _setGameState(JsonData_Slot_ThreeReel.enGameState_In_CommonGame);
                        }
                        else
                        {
                            m_PlayerInfoScp.ReduceChips(tmpItem.smallGameStart.iTotalWinScore);
                        }
                        break;
                    case GameSubCmd.SUBS_UPDATE_JACKPOT_POOL:
                        tmpItem.jackpotPool = JsonUtility.FromJson<SC_SUBS_UPDATE_JACKPOT_POOL>(refPublicFreeMsg.body.privatedata);
                        break;
                    case GameSubCmd.SUBS_GAME_START_JACKPOT:
                        tmpItem.startJackpot = JsonUtility.FromJson<SC_SUBS_GAME_START_JACKPOT>(refPublicFreeMsg.body.privatedata);
                        break;
                    case GameSubCmd.SUBS_GAME_JACKPOT_TURNOVER_DRAGON:
                        {
                            // A turn-over result is only applied while the player is in the
                            // turn-over dragon state; in any other state the whole message is
                            // dropped.
                            if (_curPlayerStatus != JsonData_Slot_PlayerState.enPlayerState_TurnOver_Dragon)
                            {
                                return;
                            }
                            tmpItem.turnOverDragon = JsonUtility.FromJson<SC_SUBS_GAME_JACKPOT_TURNOVER_DRAGON>(refPublicFreeMsg.body.privatedata);
                        }
                        break;
                    case GameSubCmd.SUBS_GAME_SMALLGAME_SELECT_DRAGON:
                        tmpItem.selectDragon = JsonUtility.FromJson<SC_SUBS_GAME_SMALLGAME_SELECT_DRAGON>(refPublicFreeMsg.body.privatedata);
                        
                        // A positive remaining-pick count is raised by one before dispatch, so a
                        // server value of 2 reaches _setGameStart_SelectWild as 3; a value of 0
                        // stays 0.
                        if (tmpItem.selectDragon.rmaindSelectDragonTimes > 0)
                        {
                          
                            tmpItem.selectDragon.rmaindSelectDragonTimes = tmpItem.selectDragon.rmaindSelectDragonTimes+1;
                        }

                        break;
                    case GameSubCmd.SUBS_LEAVE:
                        tmpItem.leave = JsonUtility.FromJson<SC_SUBS_LEAVE>(refPublicFreeMsg.body.privatedata);
                        break;
                    case GameSubCmd.SUBS_BROAD_CHANGE_BET:
                        tmpItem.betChange = JsonUtility.FromJson<SC_SUBS_BROAD_CHANGE_BET>(refPublicFreeMsg.body.privatedata);
                        break;
                    case GameSubCmd.SUBS_BROAD_CHANGE_LINE:
                        bDefault = false;
                        break;
                    case GameSubCmd.SUBS_GAMBLE_SELECT_START:
                        return;
                    case GameSubCmd.SUBS_GAMBLE_SELECT:
                        return;
                    case GameSubCmd.SUBS_GAMBLE_SELECT_CLOSE_WINDOW:
                        bDefault = false;
                        break;

                    case GameSubCmd.SUBS_SET_AUTO_TIMES:
                        {
                            tmpItem.autoTimes = JsonUtility.FromJson<SC_SUBS_SET_AUTO_TIMES>(refPublicFreeMsg.body.privatedata);
                        }
                        break;
                    default:
                        bDefault = false;
                        break;
                }

                if (bDefault == true)
                {
                    // Broadcasts pass true here, whereas _onGameLogicEvent dispatches queued items
                    // with false.
                    _doACommand(tmpItem, true);
                }
            }
            catch (System.Exception e)
            {
                // Exceptions thrown while a payload is parsed or applied are only logged together
                // with the sub-command, and the item is not dispatched.
                Debug.LogError("reverce last command error! " + e.Message + " " + refPublicFreeMsg.subcmd);
            }
        }

        internal float getBetCount()
        {
            return _iBetCount;
        }

        /// <summary>
        /// Hides the select dragon page, the gamble page and the lotus roots unless the new state
        /// uses them. It then hides every main, free game, free win and jackpot root in both
        /// layouts and shows only the roots for the new state. The V fields belong to the second
        /// layout and are null-checked because they may be missing.
        /// </summary>
        private void _setGameState(JsonData_Slot_ThreeReel state)
        {
            if (state != JsonData_Slot_ThreeReel.enGameState_In_Select_Dragons)
            {
                CloseSelectDragonPage();
            }
            if (state != JsonData_Slot_ThreeReel.enGameState_In_GAMBLE)
            {
                CloseGamblePage();
            }
            if (state != JsonData_Slot_ThreeReel.enGameState_In_SmallGame)
            {
                if (m_FreeLianhuaRoot != null)
                {
                    m_FreeLianhuaRoot.SetActive(false);
                }
                if (m_FreeLianhuaRootV != null)
                {
                    m_FreeLianhuaRootV.SetActive(false);
                }
            }



            // Everything is hidden before the switch, so a state without a case, and the gamble
            // state, leave none of these roots visible.
            m_GameButtonScp.SetGambleBtn(false);
            m_MainGameRoot.SetActive(false);
            if (m_MainGameRootV != null)
            {
                m_MainGameRootV.SetActive(false);
            }
            m_JackpotRoot.SetActive(false);
            m_FreeGameRoot.SetActive(false);
            if (m_FreeGameRootV != null)
            {
                m_FreeGameRootV.SetActive(false);
            }

            m_FreeWinRoot.SetActive(false);
            if (m_FreeWinRootV != null)
            {
                m_FreeWinRootV.SetActive(false);
            }
          

            // The new status is recorded before the per-state setup runs.
            _curGameStatus = state;
            switch (state)
            {
                // Init and common game share the same setup: main music, main roots together with
                // their parents, and DefaultBtn(true).
                case JsonData_Slot_ThreeReel.enGameState_Init:
                case JsonData_Slot_ThreeReel.enGameState_In_CommonGame:
                   
                        RenteZo<SoundManager>.GetInstance().Play_BGM_ByEnum(BetDragonSoundEvent.FIVEDRAGON_BG_DRAGON);

                    m_MainGameRoot.SetActive(true);
                    m_MainGameRoot.transform.parent.gameObject.SetActive(true);
                    if (m_MainGameRootV != null)
                    {
                        m_MainGameRootV.SetActive(true);
                        m_MainGameRootV.transform.parent.gameObject.SetActive(true);
                    }
                    m_GameButtonScp.DefaultBtn(true);
                    break;
                // The free game shows the free game roots and passes false to DefaultBtn, unlike
                // the common game.
                case JsonData_Slot_ThreeReel.enGameState_In_SmallGame:
                   
                        RenteZo<SoundManager>.GetInstance().Play_BGM_ByEnum(BetDragonSoundEvent.FIVEDRAGON_BG_FREEGAME);
                        m_FreeGameRoot.SetActive(true);
                    m_FreeGameRoot.transform.parent.gameObject.SetActive(true);
                    if (m_FreeGameRootV != null)
                    {
                        m_FreeGameRootV.SetActive(true);
                        m_FreeGameRootV.transform.parent.gameObject.SetActive(true);
                    }
                    m_GameButtonScp.DefaultBtn(false);
                    break;
                // The main roots stay visible behind the select dragon page. The choose-dragon
                // music only plays when showSelectDragonPage returns a usable page.
                case JsonData_Slot_ThreeReel.enGameState_In_Select_Dragons:
                    {
                        m_MainGameRoot.SetActive(true);
                        m_MainGameRoot.transform.parent.gameObject.SetActive(true);
                        if (m_MainGameRootV != null)
                        {
                            m_MainGameRootV.SetActive(true);
                            m_MainGameRootV.transform.parent.gameObject.SetActive(true);
                        }
                        if (showSelectDragonPage() == true)
                        {
                            RenteZo<SoundManager>.GetInstance().Play_BGM_ByEnum(BetDragonSoundEvent.FIVEDRAGON_BG_CHOOSEDRAGON);

                        }
                    }
                    break;

                // The turn-over state shows only the jackpot root, with every card hidden.
                case JsonData_Slot_ThreeReel.enGameState_In_TURNOVER_DRAGON:
                  
                        RenteZo<SoundManager>.GetInstance().Play_BGM_ByEnum(BetDragonSoundEvent.FIVEDRAGON_BG_GAMBLE);
                       m_JackpotRoot.SetActive(true);
                    m_JackpotScp.HideAllCards();
                    break;

                case JsonData_Slot_ThreeReel.enGameState_In_GAMBLE:
                    {

                        RenteZo<SoundManager>.GetInstance().Play_BGM_ByEnum(BetDragonSoundEvent.FIVEDRAGON_BG_DRAGON);
                        showGambleChoiceDragonPage();
                    }
                    break;


                default:
                    break;
            }
        }

        /// <summary>
        /// A count of zero or below turns auto spin off and stores 0, so a negative count is never
        /// kept. Any positive count turns auto spin on with that number of spins.
        /// </summary>
        private void setAutoTimes(int times)
        {
            if (times <= 0)
            {
                _bIsAuto = false;
                _iAutoTimes = 0;
            }
            else
            {
                _bIsAuto = true;
                _iAutoTimes = times;
            }
        }

        private void _setCurSeqID(int value)
        {
            _iCurSeqID = value;
        }

        /// <summary>
        /// Reactivates the gamble page if it is already open. Otherwise it opens ExtraPage index 1,
        /// and only then stops the page's tweens and tells it whether this player is the one
        /// playing now. Index 0 of the same page kind is the select dragon page.
        /// </summary>
        internal void showGambleChoiceDragonPage()
        {
            if (m_GambleRoot != null)
            {
                m_GambleRoot.SetActive(true);
                return;
            }
            m_GambleRoot = UIManager.OpenScratchPage((int)GameUtility.Game.FiveDragonNew, UIManager.ScratchPageName.ExtraPage, 1);
            if (m_GambleRoot != null)
            {
                m_GambleScp = m_GambleRoot.GetComponent<UIGame17NewGamble>();
                m_GambleScp.KillAllTweens();
                m_GambleScp.SetOnlyPlayerHaveActive(_bIsMyPlayNow);
            }
        }

        /// <summary>
        /// Waits 0.2 seconds and sets _fAutoNextTime to -1, so no second automatic click is
        /// scheduled while this one runs. With flag set, a free game hides the flying notice until
        /// the current spin has stopped. It then enables the gamble button and requests a spin.
        /// </summary>
        private IEnumerator _autoClickCoroutine(bool flag)
        {
            yield return new WaitForSeconds(0.2f);
            _fAutoNextTime = -1;
            if (flag == true)
            {
                if (_curGameStatus == JsonData_Slot_ThreeReel.enGameState_In_SmallGame)
                {
                    if (RenteZo<CanvasModule>.GetInstance() != null)
                    {
                        if (RenteZo<CanvasModule>.GetInstance().getFlyingNotice() != null)
                        {
                            RenteZo<CanvasModule>.GetInstance().getFlyingNotice().setVisible(false);
                        }
                    }
                    // Suspends the coroutine each frame until OnScrollEnd reports the reels at
                    // rest.
                    yield return new WaitUntil(() => _bIsWhirlingNow == false);

                    if (RenteZo<CanvasModule>.GetInstance() != null)
                    {
                        if (RenteZo<CanvasModule>.GetInstance().getFlyingNotice() != null)
                        {
                            RenteZo<CanvasModule>.GetInstance().getFlyingNotice().setVisible(true);
                        }
                    }
                }
                m_GameButtonScp.SetGambleBtn(true);
                RequestSpin();
                Debug.Log("fix_BugForFreeGameAndJackPotCrash");
            }

        }

        private void _onSelectDragon(SC_SUBS_GAME_SMALLGAME_SELECT_DRAGON data)
        {
            _setGameStart_SelectWild(data);
        }

        #region 免费次数页面显示
        /// <summary>
        /// Plays the title frame animation on whichever of the two layouts exists.
        /// </summary>
        internal void playTitleAnim()
        {
            if (m_FrameAniScp != null)
            {
                m_FrameAniScp.playOnceFreezeIntertevalByIndexFrame();
            }
            if (m_FrameAniScpV != null)
            {
                m_FrameAniScpV.playOnceFreezeIntertevalByIndexFrame();
            }
        }

        /// <summary>
        /// Shows the free game result title after one second. After three more seconds it opens the
        /// free-win panel with the free spin count and the total win divided by the room type, for
        /// example 12000 in a room of type 10 shows 1200.
        /// </summary>
        IEnumerator playTitleResultAnimCoroutine(long gameWin, long totalWin)
        {
            yield return new WaitForSeconds(1f);
            if (m_FrameAniScp != null)
            {
                m_FrameAniScp.playOnceFreezeIntertevalByResultFrame(gameWin);
            }
            if (m_FrameAniScpV != null)
            {
                m_FrameAniScpV.playOnceFreezeIntertevalByResultFrame(gameWin);
            }
            yield return new WaitForSeconds(3f);

            m_FreeWinRoot.SetActive(true);
            if (m_FreeWinRootV != null)
            {
                m_FreeWinRootV.SetActive(true);
            }
            m_FreeWinCountText.text = _iFreeTimes + "";

            m_FreeWinGoldText.text = Game17NewDefine.ConvertToLong(totalWin / getRoomType()).ToString();

            if (m_FreeWinAnimScp != null)
            {
                m_FreeWinAnimScp.Play();
            }
            if (m_FreeWinAnimScpV != null)
            {
                m_FreeWinAnimScpV.Play();
            }
            // The previous pending max-bet coroutine is stopped first, so only one _playMaxBet
            // call stays scheduled.
            if (_freeGameShowAniCor != null)
            {
                StopCoroutine(_freeGameShowAniCor);
            }
            _freeGameShowAniCor = StartCoroutine(playBallSpinWinRollIntercCoroutine());
        }

        #endregion

        /// <summary>
        /// Returns false when the second layout has no frame animation; otherwise it returns what
        /// _PlayCurFrameAni reports.
        /// </summary>
        internal bool playVerticalWhirlScrollAnimation(int index, UIGame17NewFrameAnimation.SymbolType type)
        {
            bool bRet = false;
            if (m_FrameAniScpV != null)
            {
                bRet = m_FrameAniScpV._PlayCurFrameAni(index, type);
            }
            return bRet;
        }

        /// <summary>
        /// Rebuilds the table from the room-enter data when a seat reset arrives. It returns
        /// without action when no room-enter body exists.
        /// </summary>
        private void OnRestSeatCallBack(int funcid, object msg)
        {
            ClientProto.SC_CMD_ROOM_ENTER_body rboInfo = RenteZo<LobbyManager>.GetInstance().GetRoomEnterBody();
            if (null == rboInfo)
            {
                return;
            }

            if (rboInfo.isReconnect == true)
            {
                ClientProto.FixRoomInfo refRoomInfo = rboInfo.roomInfo;
                TableInfo tableInfo = JsonUtility.FromJson<TableInfo>(refRoomInfo.fixRoomPrivate);
                // A reconnect whose table logicSeq is non-zero and equals the local sequence, for
                // example both 42, skips the rebuild; a logicSeq of 0 always rebuilds.
                if (tableInfo.logicSeq != 0 && tableInfo.logicSeq == _getCurSeqID())
                {
                    return;
                }
            }
            InitFromRoomInfo();
        }

        /// <summary>
        /// Only the player who is playing now sends this. It sends an empty CS_SUBS_SET_AUTO_TIMES
        /// body with sub-command 12 and then advances the sequence counter.
        /// </summary>
        internal void sendAutoTimesReset()
        {
            if (_bIsMyPlayNow == false)
            {
                return;
            }
            CS_SUBS_SET_AUTO_TIMES body = new CS_SUBS_SET_AUTO_TIMES();
            string json = JsonUtility.ToJson(body);
            int subCmd = 12;
            UIManager.SendGameMessage(ServerCmd.CMD_GAME_MESSAGE, _getGameId(), subCmd, json);
            _increaseSeqID();
        }

        internal static UIGame17NewRoot getInstance()
        {
            return _instance;
        }

        /// <summary>
        /// A player who is not the one playing asks the server for a fresh balance; the playing
        /// player sends nothing.
        /// </summary>
        private void _ensurePlayerReady()
        {
            if (isMyPlay() == true)
            {
                return;
            }
            sendRefreshBalance();
        }

        #region jackpot翻牌

        /// <summary>
        /// 更新奖池数值
        /// </summary>
        /// <param name="GrandScore"></param>
        /// <param name="MajorScore"></param>
        /// <param name="MinorScore"></param>
        /// <param name="MiniScore"></param>
        private void showJackpotPage(long GrandScore, long MajorScore, long MinorScore, long MiniScore,bool bImmediately = false)
        {
            // Pushes the next automatic pool refresh STATIC_UPDATEJACKPOT_TIME seconds past now.
            // The same four values are passed both as stored values and as displayed values.
            _fUpdateJackpotPoolTime = Time.time + Game17NewDefine.STATIC_UPDATEJACKPOT_TIME;
         
            m_GameTextScp.SetJackPotValue(GrandScore, MajorScore, MinorScore, MiniScore, false);

            m_GameTextScp.SetShowJackPotValue(GrandScore, MajorScore, MinorScore, MiniScore, false);
        }
        #endregion

        #region TurnOver

        /// <summary>
        /// Plays the gamble win sound only when award parses to an integer from 0 to 4. Any other
        /// text, or a number outside that range, plays nothing.
        /// </summary>
        internal void showGambleWinPage(string award)
        {
            int index = -1;
            if (int.TryParse(award, out index) == true)
            {
                if (0 <= index && index <= 4)
                {
                        RenteZo<SoundManager>.GetInstance().Play_SE_ByEnum(BetDragonSoundEvent.FIVEDRAGON_GAMBLE_WIN);

                }
            }
        }
        #endregion

        #region 全面板闪光效果
        /// <summary>
        /// Plays the one-shot wild win flash on every layout that has a frame animation.
        /// </summary>
        private void _playAllAnim()
        {
            if (m_FrameAniScp != null)
            {
                m_FrameAniScp.playOnceWinWildFrame();
            }
            if (m_FrameAniScpV != null)
            {
                m_FrameAniScpV.playOnceWinWildFrame();
            }
        }
        #endregion

        /// <summary>
        /// Every request sender calls this after sending, so the counter grows by one per outgoing
        /// request.
        /// </summary>
        private void _increaseSeqID()
        {
            _setCurSeqID(_getCurSeqID() + 1);
        }

        /// <summary>
        /// Enters the gamble state: it stops the special reward effects, takes the stake off the
        /// shown chips, switches state and pauses auto spin. The page values are filled in only
        /// when the gamble page exists.
        /// </summary>
        private void _onGambleSelectStart(SC_SUBS_GAMBLE_SELECT_START data)
        {
            _StopAllSpecialReward();
            m_PlayerInfoScp.ReduceChips(data.GambleAmount);
            _setGameState(JsonData_Slot_ThreeReel.enGameState_In_GAMBLE);
            PauseAuto();
            if (m_GambleScp != null)
            {
                // The stake is shown divided by the room type, with colour paying double and suit
                // four times. For example, a GambleAmount of 500 in a room of type 1 shows 500,
                // 1000 and 2000.
                long gambleValue = Game17NewDefine.ConvertToLong(data.GambleAmount / getRoomType());
                m_GambleScp.SetAmount(gambleValue);
                m_GambleScp.SetColorToWin(gambleValue * 2L);
                m_GambleScp.SetSuitToWin(gambleValue * 4L);
                m_GambleScp.SetHistory(data.cardHistory);
            }
            // The raw, undivided stake is kept for later use.
            _lGambleAmount = data.GambleAmount;
        }

        /// <summary>
        /// Sends a free spin request only on the player's own turn, when the reels are not turning
        /// and free spins remain (_iFreeTimes above 0). The spin button is then locked as if
        /// turning.
        /// </summary>
        internal void sendFreeGameStart()
        {
            if (_bIsMyPlayNow == false)
            {
                return;
            }
            Debug.Log("send free game + " + _bIsWhirlingNow + " " + _iFreeTimes);
            if (_bIsWhirlingNow == true)
            {
                return;
            }
            if (_iFreeTimes <= 0)
            {
                return;
            }
            CS_SUBS_GAME_START body = new CS_SUBS_GAME_START();
            string json = JsonUtility.ToJson(body);
            int subCmd = 2;
            UIManager.SendGameMessage(ServerCmd.CMD_GAME_MESSAGE, _getGameId(), subCmd, json);
            _increaseSeqID();
            m_GameButtonScp.SetBetState(false, true, _bIsTurbo, _bIsAuto, _iAutoTimes, false);
            // Records a real-time deadline UPDATE_JACKPOT_POOL_GAP seconds after sending.
            _fLocalResendOrRecetStartTime = Time.realtimeSinceStartup + Game17NewDefine.UPDATE_JACKPOT_POOL_GAP;
        }

        private bool _isAuto()
        {
            return _bIsAuto;
        }

        /// <summary>
        /// Shows a one-second tip when the tips page and its component are both found; otherwise it
        /// does nothing.
        /// </summary>
        internal void showTips(string message)
        {
            GameObject tipsObj = UIManager.ShowPage(UIManager.TipsPagePath, false);
            if (tipsObj != null)
            {
                UITipsPage tipsPage = tipsObj.GetComponent<UITipsPage>();
                if (tipsPage != null)
                {
                    tipsPage.OpenTipsPage(message, 1f);
                }
            }
        }

        internal bool isMyPlay()
        {
            return _bIsMyPlayNow;
        }

        /// <summary>
        /// Sends an empty refresh balance body with sub-command 18. Unlike the other senders, it
        /// does not advance the sequence counter.
        /// </summary>
        internal void sendRefreshBalance()
        {
            SC_SUBS_REFRESH_BALANCE body = new SC_SUBS_REFRESH_BALANCE();
            string json = JsonUtility.ToJson(body);
            int subCmd = 18;
            UIManager.SendGameMessage(ServerCmd.CMD_GAME_MESSAGE, _getGameId(), subCmd, json);
        }

        /// <summary>
        /// Parses the scene and then resumes auto spin without reading the parsed fields.
        /// </summary>
        private void _onCommonGameShowScene(string data)
        {
            CommonGame_Show_Scene scene = JsonUtility.FromJson<CommonGame_Show_Scene>(data);
            ResumeAuto(false);
        }

        #region 刷新自动次数文字
        /// <summary>
        /// Sets the time of the next automatic spin rather than any text. A free game always
        /// schedules one; paused auto or zero remaining spins set -1. With isAuto true the spin is
        /// due now, otherwise STATIC_AUTO_NEXT_TIME_PRIOD seconds later, for example at 100 plus
        /// that period.
        /// </summary>
        void _updateAutoSpinText(bool isAuto)
        {
            bool flag = false;
            if (_curGameStatus == JsonData_Slot_ThreeReel.enGameState_In_SmallGame)
            {
                flag = true;
            }
            else if (_bIsAutoPasume == true)
            {
                flag = false;
            }
            else if (_iAutoTimes == 0)
            {
                flag = false;
            }
            else
            {
                flag = true;
            }
            if (flag == true)
            {
                if (isAuto == true)
                {
                    _fAutoNextTime = Time.realtimeSinceStartup;
                }
                else
                {
                    _fAutoNextTime = Time.realtimeSinceStartup + Game17NewDefine.STATIC_AUTO_NEXT_TIME_PRIOD;
                }
            }
            else
            {
                _fAutoNextTime = -1;
            }
        }
        #endregion

        #region 规则面板

        /// <summary>
        /// Closes the rule page only when this root still holds it, then drops the reference so a
        /// second call does nothing.
        /// </summary>
        internal void eventCloseRuleWindow()
        {
            if (m_RuleRoot != null)
            {
                UIManager.ScratchClosePage(GameUtility.Game.FiveDragonNew, UIManager.ScratchPageName.RulePage, 0);

                m_RuleRoot = null;
            }

        }
        #endregion

        internal long getLastServerTimestamp()
        {
            return _lLastServerTimestamp;
        }

        private void _setGameStart_SelectWild(SC_SUBS_GAME_SMALLGAME_SELECT_DRAGON data)
        {
            _StopAllSpecialReward();
            // The remaining picks are stored before the state change, so that a page built by
            // showSelectDragonPage in _setGameState is initialized with them.
            _iFreeGameAllowTimes = data.rmaindSelectDragonTimes;
            // When the select dragon page already exists, the state change only reactivates it,
            // and initData is not called again with the new pick count.
            _setGameState(JsonData_Slot_ThreeReel.enGameState_In_Select_Dragons);
            if (m_SelectDragonPage != null)
            {
                // EnterSmallGameState is handed to the page as the callback for when the selection
                // result is shown.
                m_SelectDragonPage.showSelectResult(data.SelectWildName, new Action(EnterSmallGameState));
            }
            m_GameTextScp._SetPayLineNum(data.PayLineNum);
            m_GameTextScp._SetLRemainTriggerTime(data.rmaindSelectDragonTimes);
            m_GameTextScp.setBetValue(data.iBet / 10f, _iLineCount);
            showJackpotPage(data.GrandScore, data.MajorScore, data.MinorScore, data.MiniScore, false);
            m_GameTextScp._SetFreeAddTrigger(data.curFreeTimes, data.curTotalFreeTimes);
            // Shows the accumulated free game win divided by the room type, not any win carried in
            // this message.
            m_GameTextScp._SetCurWinTotalScore(Game17NewDefine.ConvertToLong(_lFreeGameTotalWin / getRoomType()));
            SetSelectDragonName(data.SelectWildName);
            _bOpenGamble = data.bOpenGamble;
        }

        /// <summary>
        /// Sends an empty CS_SUBS_SET_AUTO_TIMES body with sub-command 3 and advances the sequence
        /// counter.
        /// </summary>
        internal void sendJackpotPoolRequest()
        {
            CS_SUBS_SET_AUTO_TIMES body = new CS_SUBS_SET_AUTO_TIMES();
            string json = JsonUtility.ToJson(body);
            int subCmd = 3;
            UIManager.SendGameMessage(ServerCmd.CMD_GAME_MESSAGE, _getGameId(), subCmd, json);
            _increaseSeqID();
        }

        /// <summary>
        /// The bet is changed only on the player's own turn with a known bet list. During a free
        /// game, or when canChangeBet refuses, it just hides the bet menu. index is used directly
        /// into _iBetAray, so it must be a position within that array.
        /// </summary>
        internal void changeBet(int index)
        {
            if (_bIsMyPlayNow == false)
            {
                return;
            }
            if (_iBetAray == null)
            {
                return;
            }
            if (_curGameStatus == JsonData_Slot_ThreeReel.enGameState_In_SmallGame)
            {
                m_GameButtonScp.HideBetMenuH();
                return;
            }
            if (canChangeBet() == false)
            {
                m_GameButtonScp.HideBetMenuH();
                return;
            }
            CS_SUBS_BROAD_CHANGE_BET body = new CS_SUBS_BROAD_CHANGE_BET() { bet = _iBetAray[index] };
            string json = JsonUtility.ToJson(body);
            int subCmd = 10;
            UIManager.SendGameMessage(ServerCmd.CMD_GAME_MESSAGE, _getGameId(), subCmd, json);
            _increaseSeqID();
        }

        /// <summary>
        /// true plays the sound through the second effect channel and false through the normal one.
        /// OnDestroy unsubscribes this method from onPlaySound on the scroll component.
        /// </summary>
        internal void _playTongleSounds(BetDragonSoundEvent soundEvent, bool onOff)
        {
            if (onOff == true)
            {
                RenteZo<SoundManager>.GetInstance().Play_SE_second_ByEnum(soundEvent);
            }
            else
            {
                RenteZo<SoundManager>.GetInstance().Play_SE_ByEnum(soundEvent);
            }
        }

        internal void playTwoSideSound(BetDragonSoundEvent soundEvent, bool onOff)
        {
            _playTongleSounds(soundEvent, onOff);
        }

        /// <summary>
        /// Clears auto spin, re-enables the spin button and refreshes the bet buttons, allowing a
        /// bet only when canSpin agrees.
        /// </summary>
        internal void stopAutoSpin()
        {
            setAutoTimes(0);
            m_GameButtonScp.setSpinButtonEnable(true);
            bool bCanSpin = canSpin();
            m_GameButtonScp.SetBetState(bCanSpin, _bIsWhirlingNow, _bIsTurbo, _bIsAuto, _iAutoTimes, false);
        }

        /// <summary>
        /// Allows a spin only on the player's own turn and only in the Init or common game state.
        /// </summary>
        internal bool canSpin()
        {
            bool bRet = false;
            if (_bIsMyPlayNow == false)
            {
                return false;
            }
            if (CurGameStatus == JsonData_Slot_ThreeReel.enGameState_Init || CurGameStatus == JsonData_Slot_ThreeReel.enGameState_In_CommonGame)
            {
                bRet = true;
            }
            return bRet;
        }

        /// <summary>
        /// Undoes the subscriptions made for this root so that destroyed objects receive no more
        /// callbacks.
        /// </summary>
        private void OnDestroy()
        {
            // A freshly created delegate removes the existing one, because delegates compare equal
            // when their target and method match.
            NetManager.UnregisterGetLogicSeq(new Func<int>(_getCurSeqID));
            
            if (RenteZo<LocManager>.HasInstance())
            {
                RenteZo<LocManager>.GetInstance().UnInit<Game17NewManager>();
            }
            if (m_WhrilScp != null)
            {
                m_WhrilScp.onWhirlChange -= new UIWhirlScp.ChangeEvent(OnWhirlChange);
            }
            

            // Listeners are removed only if the notifier still exists; GetInstanceWithoutCreate
            // does not create one during teardown.
            if (RenteZo<GlobalEventNotify>.GetInstanceWithoutCreate())
            {
                RenteZo<GlobalEventNotify>.GetInstanceWithoutCreate().RemoveListener(9, new GlobalEventCallback(_onGameLogicEvent));
                RenteZo<GlobalEventNotify>.GetInstanceWithoutCreate().RemoveListener(14, new GlobalEventCallback(OnRestSeatCallBack));
            }

            _gTuichuBox = null;
            // Clears the static instance, so getInstance returns null after this root is
            // destroyed.
            _instance = null;


            if (m_ScrollWhirlScp != null)
            {
                m_ScrollWhirlScp.onScrollStatusChangeEvent -= OnScrollStatusChanged;
                m_ScrollWhirlScp.onScrollWinEvent -= OnScrollWin;
                m_ScrollWhirlScp.onRedBagFlyEvent -= OnRedBagFly;
                m_ScrollWhirlScp.onPlayRechargedEvent -= OnPlayRecharged;
                m_ScrollWhirlScp.onPlayScrollAniEvent -= _ProcessScrollAniPlay;
                m_ScrollWhirlScp.onPlaySound -= _playTongleSounds;
                m_ScrollWhirlScp.onPlayLianhuaEvent -= ShowLianhua;
                m_ScrollWhirlScp.onSetLianhuaValueEvent -= SetLianhuaValue;
                m_ScrollWhirlScp.onStopFrameAniEvent -= playTitleAnim;
            }
            if (m_ScrollWhirlScpV != null)
            {
                m_ScrollWhirlScpV.onPlayScrollAniEvent -= playVerticalWhirlScrollAnimation;
            }
            _sKnickReason = null;
        }

        private IEnumerator _autoClickDelayCoroutine(bool flag)
        {
            return _autoClickCoroutine(flag);
        }

        /// <summary>
        /// Routes a QueueItem to its handler by sub-command, reading only the payload field for
        /// that sub-command. Only the game start and free game start handlers receive bNeedRecv;
        /// unknown sub-commands do nothing.
        /// </summary>
        private void _doACommand(QueueItem tmpItem, bool bNeedRecv)
        {
            switch (tmpItem.subCmd)
            {
                case (int)GameSubCmd.SUBS_GAME_START:
                    OnGameStart(tmpItem.gameStart, bNeedRecv);
                    break;
                case (int)GameSubCmd.SUBS_GAME_SMALLGAME_START:
                    OnFreeGameStart(tmpItem.smallGameStart, bNeedRecv);
                    break;
                case (int)GameSubCmd.SUBS_UPDATE_JACKPOT_POOL:
                    OnUpdateJackpotPool(tmpItem.jackpotPool);
                    break;
                case (int)GameSubCmd.SUBS_GAME_START_JACKPOT:
                    OnJackpotStart(tmpItem.startJackpot);
                    break;
                case (int)GameSubCmd.SUBS_GAME_JACKPOT_TURNOVER_DRAGON:
                    OnTurnOverDragon(tmpItem.turnOverDragon);
                    break;
                case (int)GameSubCmd.SUBS_GAME_SMALLGAME_SELECT_DRAGON:
                    {
                        _setGameStart_SelectWild(tmpItem.selectDragon);
                        break;
                    }
                case (int)GameSubCmd.SUBS_LEAVE:
                    OnPlayerLeave(tmpItem.leave);
                    break;
                case (int)GameSubCmd.SUBS_BROAD_CHANGE_BET:
                    OnBroadcastChangeBet(tmpItem.betChange);
                    break;
                case (int)GameSubCmd.SUBS_GAMBLE_SELECT_START:
                    OnGambleStart(tmpItem.gambleStart);
                    break;
                case (int)GameSubCmd.SUBS_GAMBLE_SELECT:
                    {
                        OnGambleSelectResult(tmpItem.gambleSelect);
                    }
                    break;
                case (int)GameSubCmd.SUBS_GAMBLE_SELECT_CLOSE_WINDOW:
                    ShowGambleAmount();
                    break;
                case (int)GameSubCmd.SUBS_SET_AUTO_TIMES:
                    {
                        OnSetAutoTimes(tmpItem.autoTimes);
                    }
                    break;
                case (int)GameSubCmd.SUBS_REFRESH_BALANCE:
                    OnRefreshBalance(tmpItem.refreshBalance);
                    break;
                case (int)GameSubCmd.SUBS_GAME_SMALLGAME_END:
                    OnFreeGameWin();
                    break;

                default:
                    break;
            }
        }

        #region 选择龙

        /// <summary>
        /// Reuses the open select dragon page when there is one. Otherwise it opens ExtraPage index
        /// 0 and initializes it with _iFreeGameAllowTimes. It returns false when the page or its
        /// component cannot be obtained.
        /// </summary>
        internal bool showSelectDragonPage()
        {
            if (m_SelectDragonRoot != null)
            {
                m_SelectDragonRoot.SetActive(true);
                return true;
            }
            m_SelectDragonRoot = UIManager.OpenScratchPage((int)GameUtility.Game.FiveDragonNew, UIManager.ScratchPageName.ExtraPage, 0);
            if (m_SelectDragonRoot != null)
            {
                m_SelectDragonPage = m_SelectDragonRoot.GetComponent<UIGame17NewChoiceDragonPage>();
                if (m_SelectDragonPage != null)
                {
                    m_SelectDragonPage.initData(_iFreeGameAllowTimes);
                    return true;
                }
            }
            return false;
        }

        //关闭选龙奖励页面
        internal void closeSelectDragonPage()
        {
            // Closes the page only while a reference is held, then clears both the root and the
            // page script so that showSelectDragonPage rebuilds them next time.
            if (m_SelectDragonRoot != null)
            {
                UIManager.ScratchClosePage(GameUtility.Game.FiveDragonNew, UIManager.ScratchPageName.ExtraPage, 0);
                m_SelectDragonRoot = null;
                m_SelectDragonPage = null;
            }
        }

        #endregion

        internal bool playVerticalFrameAnimation(int index, UIGame17NewFrameAnimation.SymbolType type)
        {
            return playVerticalWhirlScrollAnimation(index, type);
        }

        /// <summary>
        /// Chip values from the server are divided by this factor before they are displayed.
        /// </summary>
        internal double getRoomType()
        {
            return _roomType;
        }

        private void _nextSeqID()
        {
            _increaseSeqID();
        }

        #region 不显示龙转换成莲花

        /// <summary>
        /// Shows the lotus roots only when at least one of them is currently hidden. When both are
        /// already active, or one is missing and the other active, it returns at once.
        /// </summary>
        internal void ShowLianhua(bool onoff)
        {
            Debug.Log("---------------SHow lian hua --------------------");
            if (m_FreeLianhuaRoot == null && m_FreeLianhuaRootV == null)
            {
                Debug.Log("App error");
                return;
            }

            // A missing root counts as active. For example, with no second-layout root and the
            // main root hidden, bMainActive is false, so the method goes on.
            bool bMainActive = m_FreeLianhuaRoot == null || m_FreeLianhuaRoot.activeSelf;
            bool bVerticalActive = m_FreeLianhuaRootV == null || m_FreeLianhuaRootV.activeSelf;
            if (bMainActive == true && bVerticalActive == true)
            {
                return;
            }
            if (onoff == true)
            {
                if (m_FreeLianhuaRoot != null)
                {
                    m_FreeLianhuaRoot.SetActive(true);
                }
                if (m_FreeLianhuaRootV != null)
                {
                    m_FreeLianhuaRootV.SetActive(true);
                }
                if (m_FrameAniScp != null)
                {
                    m_FrameAniScp.playOnceFreezeIntertevalByLianhuaFrame(true);
                }
                if (m_FrameAniScpV != null)
                {
                    m_FrameAniScpV.playOnceFreezeIntertevalByLianhuaFrame(true);
                }
                if (m_FreeMuliteRoot != null)
                {
                    m_FreeMuliteRoot.SetActive(true);
                }
                if (m_FreeMuliteRootV != null)
                {
                    m_FreeMuliteRootV.SetActive(true);
                }
            }
            else
            {
                // Turning the lotus off replaces any running lotus coroutine with a new
                // EmptyRoutine coroutine.
                if (_freeGameShowLianhuaCor != null)
                {
                    StopCoroutine(_freeGameShowLianhuaCor);
                }
                _freeGameShowLianhuaCor = StartCoroutine(EmptyRoutine());
            }
        }
        #endregion

        /// <summary>
        /// A bet change needs the player's own turn, no auto spin, the Init or common game state,
        /// and reels whose status is None.
        /// </summary>
        internal bool canChangeBet()
        {
            bool bRet = false;
            if (isMyPlay() == false)
            {
                return false;
            }
            if (_bIsAuto == true)
            {
                return false;
            }
            if (CurGameStatus == JsonData_Slot_ThreeReel.enGameState_Init || CurGameStatus == JsonData_Slot_ThreeReel.enGameState_In_CommonGame)
            {
                if (m_ScrollWhirlScp.CurStatus == UIGame17NewScrollWhirlScp.WhirlStatus.None)
                {
                    bRet = true;
                }
            }
            return bRet;
        }

        #region 加速
        /// <summary>
        /// 加速
        /// </summary>
        private void _setTurbo()
        {
            // Each call flips turbo and refreshes the bet buttons with the new flag.
            _bIsTurbo = !_bIsTurbo;
            m_GameButtonScp.SetBetState(_bIsMyPlayNow, _bIsWhirlingNow, _bIsTurbo, _bIsAuto, _iAutoTimes, false);
        }
        #endregion

        /// <summary>
        /// Accepts only QueueItem messages. Items that CheckCommandSeq flags are dropped, and the
        /// rest are dispatched with bNeedRecv false.
        /// </summary>
        private void _onGameLogicEvent(int funcid, object msg)
        {
            if (msg.GetType() != typeof(QueueItem))
            {
                return;
            }
            QueueItem item = (QueueItem)msg;
            if (CheckCommandSeq(item) == true)
            {
                return;
            }
            _doACommand(item, false);
        }

        #region 滚动结束回调
        /// <summary>
        /// 滚动结束回调
        /// </summary>
        /// <param name="step"></param>
        private void OnScrollEnd(UIGame17NewScrollWhirlScp.WhirlStatus step)
        {
       
            // Only the None status marks the reels at rest. Scrolling, ScrollEnd and Settlement
            // mark them as turning, and any other status leaves the flag unchanged.
            if (step == UIGame17NewScrollWhirlScp.WhirlStatus.None)
            {
          
                _bIsWhirlingNow = false;
            }
            else if (step == UIGame17NewScrollWhirlScp.WhirlStatus.Scrolling)
            {
    
                _bIsWhirlingNow = true;
            }
            else if (step == UIGame17NewScrollWhirlScp.WhirlStatus.ScrollEnd)
            {
   
                _bIsWhirlingNow = true;
            }
            else if (step == UIGame17NewScrollWhirlScp.WhirlStatus.Settlement)
            {

                _bIsWhirlingNow = true;
            }

            // The bet controls are shown only when the reels are at rest on the player's own turn;
            // in every other case they are hidden.
            if (_bIsWhirlingNow == false && _bIsMyPlayNow == true)
            {
                m_GameButtonScp.SafeShowBet();

            }
            else
            {
                m_GameButtonScp.SafeHideBet();
            }
            m_GameButtonScp.SetBetState(_bIsMyPlayNow , _bIsWhirlingNow, _bIsTurbo, _bIsAuto, _iAutoTimes , false);
        }


        #endregion

        /// <summary>
        /// Delegates to _updateAutoSpinText, which sets _fAutoNextTime.
        /// </summary>
        private void _updateAutoNextTime(bool isAuto)
        {
            _updateAutoSpinText(isAuto);
        }
    }
}
