/*
 * Runs the slot game's turn flow on the root MonoBehaviour. It sends spin, bet-change,
 * jackpot-pool and turn-over requests as game messages, and parses incoming server messages into
 * queued command items for _doACommand. When the reels finish, it settles the win according to the
 * current game state. SwitchGameState hides every panel, stores the new state and then shows the
 * panel and music for that state. InitGame subscribes the reel, button and global-event callbacks,
 * so none of them reach this class before it runs. The flags _bIsMyPlayNow, _bIsWhirlingNow,
 * _bIsFreeGameWill and _bIsJackpotWIll gate spins and bet changes, and each coroutine handle is
 * stopped before it is reused.
 */
using System;
using System.Collections;
using ClientProto;
using Dragons5Proto;

using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;



namespace Game17New
{
    using SubCommand = GameSubCmd;
    using PendingCommand = QueueItem;
    using SoundEffect = FiveDragonNewSoundId;
    internal sealed partial class UIGame17NewRoot : MonoBehaviour
    {
        /// <summary>
        /// InitGame subscribes this to the reel's win event. It settles one finished scroll by
        /// branching on _curGameStatus. The common game either starts a pending free-game or
        /// jackpot trigger or returns the buttons to idle. The free game checks for its end, the
        /// turn-over state starts the jackpot win, the gamble state credits extraScore and leaves,
        /// and any other state only honours a pending kick.
        /// </summary>
        internal void OnScrollWin(long winScore, long extraScore)
        {
            // Stops the free-trigger text effect and any gamble tweens before the settlement, so
            // neither keeps running over the win display.
            m_GameTextScp._StopFreeTrigger();
            if (m_GambleScp != null)
            {
                m_GambleScp.KillAllTweens();
            }
            long winAmount = winScore;
            long extraAmount = extraScore;
            // The displayed win is the raw win divided by getRoomType(). A win of 500 with a room
            // type of 10 counts up to 50.
            this.m_GameTextScp._CountUpCurWinTotalScore(Game17NewDefine.ConvertToLong(winAmount / this.getRoomType()), 0f, false);
            // Clearing the whirl flag here lets RequestSpin and the bet buttons accept input again
            // once the result has been settled.
            this._bIsWhirlingNow = false;
            if (this._curGameStatus == GameState.enGameState_In_CommonGame)
            {
                // When a free game is pending, the win is credited locally with AddChips before
                // the trigger starts. OnGameMessage took the round's total win off with
                // ReduceChips when SUBS_GAME_START arrived.
                if (this._bIsFreeGameWill)
                {
                    if (this.m_PlayerInfoScp != null && winAmount > 0L)
                    {
                        this.m_PlayerInfoScp.AddChips(winAmount);
                    }
                    // The free-game trigger always gets true here, whatever the win was.
                    this.StartFreeGameTrigger(true);
                }
                else if (this._bIsJackpotWIll)
                {
                    if (this.m_PlayerInfoScp != null && winAmount > 0L)
                    {
                        this.m_PlayerInfoScp.AddChips(winAmount);
                    }
                    // Unlike the free-game branch, the jackpot trigger is told whether this spin
                    // actually won.
                    this.StartJackpotTrigger(winScore > 0L);
                }
                else
                {
                    // With no auto spins left, the auto buttons go back to idle. Otherwise the
                    // auto-spin text is refreshed and auto play continues.
                    if (this._iAutoTimes <= 0)
                    {
                        this.ResetAutoButtons();
                    }
                    else
                    {
                        this._updateAutoSpinText(false);
                    }
                    // The gamble button is offered only on a positive win. A zero win leaves it
                    // disabled.
                    this.m_GameButtonScp.SetGambleBtn(winAmount > 0f);
                    if (this.m_PlayerInfoScp != null && winAmount > 0L)
                    {
                        // In the plain common-game path the balance is resynced from the server
                        // instead of being credited with AddChips.
                        this.m_PlayerInfoScp.SyncChipsFromServer(true);
                    }
                }
                // A kick from the server is applied only after the scroll result has been settled,
                // so the player sees the outcome before ExitToHome.
                if (this._bKnickFromServerForGetoutAfterScroll)
                {
                    this.ExitToHome();
                }
                // The running total is cleared only in the common game. The free game keeps
                // accumulating across its spins.
                this._lCurTotalWin = 0L;
            }
            else if (this._curGameStatus == GameState.enGameState_In_SmallGame)
            {
                // Refreshes the remaining select-dragon count. When _iFreeTimes has reached 0, the
                // free game ends through OnFreeGameWin, and a kick is then not checked in this
                // branch.
                this.m_GameTextScp._SetLRemainTriggerTime(this._iFreeGameAllowTimes);
                if (this._iFreeTimes == 0)
                {
                    this.OnFreeGameWin();
                }
                else
                {
                    this._updateAutoSpinText(false);
                    if (this._bKnickFromServerForGetoutAfterScroll)
                    {
                        this.ExitToHome();
                    }
                }
            }
            else if (this._curGameStatus == GameState.enGameState_In_TURNOVER_DRAGON)
            {
                // Resets the pool timestamp to now, whereas UpdateJackpotPool pushes it ahead by
                // STATIC_UPDATEJACKPOT_TIME. BeginJackpotWin then receives both the win and the
                // extra amount.
                this._fUpdateJackpotPoolTime = Time.time;
                this.BeginJackpotWin(winAmount, extraAmount);
            }
            else if (this._curGameStatus == GameState.enGameState_In_GAMBLE)
            {
                // In the gamble state only extraScore is credited, through AddExtraChips, and only
                // when it is positive. The gamble page then starts leaving.
                if (this.m_PlayerInfoScp != null && extraAmount > 0L)
                {
                    this.m_PlayerInfoScp.AddExtraChips(extraAmount);
                }
                this._StartGambleLeave();
            }
            else if (this._bKnickFromServerForGetoutAfterScroll)
            {
                this.ExitToHome();
            }
        }

        /// <summary>
        /// The line bet is held as a float. It goes over the wire in tenths, so 2.5 is sent as 25
        /// by RequestSpin and ChangeBet.
        /// </summary>
        internal float GetBetCount()
        {
            return this._iBetCount;
        }

        /// <summary>
        /// Sends an empty CS_SUBS_SET_AUTO_TIMES body under sub command 3, which CheckCommandSeq
        /// pairs with the jackpotPool reply. Like the other senders in this class, it bumps the
        /// sequence ID after sending, and InitGame registers _getCurSeqID as the sequence provider.
        /// </summary>
        internal void SendJackpotPoolQuery()
        {
            var msg = new CS_SUBS_SET_AUTO_TIMES();
            string sendStr = JsonUtility.ToJson(msg);
            int subgamecmd = 3;
            UIManager.SendGameMessage(ServerCmd.CMD_GAME_MESSAGE, _getGameId(), subgamecmd, sendStr);
            this._increaseSeqID();
        }

        /// <summary>
        /// InitGame calls this with "17" before anything else is set up.
        /// </summary>
        private void SetGameId(string gameId)
        {
            _sGameId = gameId;
        }

        /// <summary>
        /// Any running trigger coroutine is stopped first, so at most one runs through this handle.
        /// StopAllRoutines also stops it.
        /// </summary>
        private void StartJackpotTrigger(bool hasWin)
        {
            if (this._jackpotTriggerCor != null)
            {
                base.StopCoroutine(this._jackpotTriggerCor);
            }
            this._jackpotTriggerCor = base.StartCoroutine(RunJackpotStart(hasWin));
        }

        /// <summary>
        /// Lays the server's symbol rows into a 5-by-3 array indexed [column, row]. Each SymbolList
        /// supplies one row, and its Symbol entries fill the columns in order. A null input returns
        /// null. A list with a null Symbol leaves its cells null. The first dimension is 5, so a
        /// Symbol array needs at most five entries.
        /// </summary>
        private string[,] BuildSymbolGrid(SymbolList[] symbolLists)
        {
            if (symbolLists == null)
            {
                return null;
            }
            string[,] array = new string[5, 3];
            for (int i = 0; i < symbolLists.Length; i++)
            {
                if (symbolLists[i].Symbol != null)
                {
                    for (int j = 0; j < symbolLists[i].Symbol.Length; j++)
                    {
                        // The row is clamped into 0..2, so a row of -1 writes row 0 and a row of 3
                        // writes row 2. A later list for the same row overwrites an earlier one.
                        int row = Mathf.Clamp(symbolLists[i].row, 0, 2);
                        array[j, row] = symbolLists[i].Symbol[j];
                    }
                }
            }
            return array;
        }

        /// <summary>
        /// Reel status callback. None marks the reels idle, while Scrolling, ScrollEnd and
        /// Settlement mark them busy. Any other status keeps the previous flag. The bet control is
        /// shown only while idle and during the player's own turn, and SetBetState is refreshed in
        /// every case.
        /// </summary>
        private void OnScrollStatusChanged(UIGame17NewScrollWhirlScp.WhirlStatus state)
        {
            if (state == UIGame17NewScrollWhirlScp.WhirlStatus.None)
            {
                this._bIsWhirlingNow = false;
            }
            else if (state == UIGame17NewScrollWhirlScp.WhirlStatus.Scrolling)
            {
                this._bIsWhirlingNow = true;
            }
            else if (state == UIGame17NewScrollWhirlScp.WhirlStatus.ScrollEnd)
            {
                this._bIsWhirlingNow = true;
            }
            else if (state == UIGame17NewScrollWhirlScp.WhirlStatus.Settlement)
            {
                this._bIsWhirlingNow = true;
            }
            if (this._bIsWhirlingNow || !this._bIsMyPlayNow)
            {
                this.m_GameButtonScp.SafeHideBet();
            }
            else
            {
                this.m_GameButtonScp.SafeShowBet();
            }
            this.m_GameButtonScp.SetBetState(this._bIsMyPlayNow, this._bIsWhirlingNow, this._bIsTurbo, this._bIsAuto, this._iAutoTimes, false);
        }

        /// <summary>
        /// Closes the select-dragon and gamble pages unless they belong to the target state. It
        /// then hides every main, jackpot, free-game and free-win root, and enables only the roots
        /// of the new state. The V roots are optional and null-checked, while the other roots are
        /// used directly.
        /// </summary>
        private void SwitchGameState(GameState state)
        {
            if (state != GameState.enGameState_In_Select_Dragons)
            {
                this.CloseSelectDragonPage();
            }
            if (state != GameState.enGameState_In_GAMBLE)
            {
                this.CloseGamblePage();
            }
            if (state != GameState.enGameState_In_SmallGame)
            {
                if (this.m_FreeLianhuaRoot != null)
                {
                    this.m_FreeLianhuaRoot.SetActive(false);
                }
                if (this.m_FreeLianhuaRootV != null)
                {
                    this.m_FreeLianhuaRootV.SetActive(false);
                }
            }
            
            // The gamble button is switched off on every state change. OnScrollWin enables it
            // again after a common-game win.
            this.m_GameButtonScp.SetGambleBtn(false);
            this.m_MainGameRoot.SetActive(false);
            if (this.m_MainGameRootV != null)
            {
                this.m_MainGameRootV.SetActive(false);
            }
            this.m_JackpotRoot.SetActive(false);
            this.m_FreeGameRoot.SetActive(false);
            if (this.m_FreeGameRootV != null)
            {
                this.m_FreeGameRootV.SetActive(false);
            }
            this.m_FreeWinRoot.SetActive(false);
            if (this.m_FreeWinRootV != null)
            {
                this.m_FreeWinRootV.SetActive(false);
            }
            // The new state is stored before the case code runs, so showSelectDragonPage, showGambleChoiceDragonPage and HideAllCards already see
            // it.
            this._curGameStatus = state;
            switch (state)
            {
                // Init and the common game share the same layout, music and DefaultBtn(true)
                // button mode.
                case GameState.enGameState_Init:
                case GameState.enGameState_In_CommonGame:
                    RenteZo<SoundManager>.GetInstance().backgroundSoundPlay_ByEnum<SoundEffect>(SoundEffect.FIVEDRAGON_BG_DRAGON);
                    this.m_MainGameRoot.SetActive(true);
                    // The parent is activated too, because a child stays hidden in Unity while its
                    // parent is inactive.
                    this.m_MainGameRoot.transform.parent.gameObject.SetActive(true);
                    if (this.m_MainGameRootV != null)
                    {
                        this.m_MainGameRootV.SetActive(true);
                        this.m_MainGameRootV.transform.parent.gameObject.SetActive(true);
                    }
                    this.m_GameButtonScp.DefaultBtn(true);
                    break;
                case GameState.enGameState_In_SmallGame:
                    RenteZo<SoundManager>.GetInstance().backgroundSoundPlay_ByEnum<SoundEffect>(SoundEffect.FIVEDRAGON_BG_FREEGAME);
                    this.m_FreeGameRoot.SetActive(true);
                    this.m_FreeGameRoot.transform.parent.gameObject.SetActive(true);
                    if (this.m_FreeGameRootV != null)
                    {
                        this.m_FreeGameRootV.SetActive(true);
                        this.m_FreeGameRootV.transform.parent.gameObject.SetActive(true);
                    }
                    // The free game uses DefaultBtn(false), whereas the main game uses
                    // DefaultBtn(true).
                    this.m_GameButtonScp.DefaultBtn(false);
                    break;
                // Picking a dragon shows the main reels in the background without changing the DefaultBtn
                // button mode.
                case GameState.enGameState_In_Select_Dragons:
                    this.m_MainGameRoot.SetActive(true);
                    this.m_MainGameRoot.transform.parent.gameObject.SetActive(true);
                    if (this.m_MainGameRootV != null)
                    {
                        this.m_MainGameRootV.SetActive(true);
                        this.m_MainGameRootV.transform.parent.gameObject.SetActive(true);
                    }
                    // The choose-dragon music plays only when showSelectDragonPage reports that
                    // the page was shown.
                    if (this.showSelectDragonPage())
                    {
                        RenteZo<SoundManager>.GetInstance().backgroundSoundPlay_ByEnum<SoundEffect>(SoundEffect.FIVEDRAGON_BG_CHOOSEDRAGON);
                    }
                    break;
                // The turn-over jackpot shows the jackpot root with every card face down.
                // RestoreTurnOverScene can then reveal the cards that were already flipped.
                case GameState.enGameState_In_TURNOVER_DRAGON:
                    RenteZo<SoundManager>.GetInstance().backgroundSoundPlay_ByEnum<SoundEffect>(SoundEffect.FIVEDRAGON_BG_GAMBLE);
                    this.m_JackpotRoot.SetActive(true);
                    this.m_JackpotScp.HideAllCards();
                    break;
                // The gamble state activates no root here. showGambleChoiceDragonPage provides its
                // view.
                case GameState.enGameState_In_GAMBLE:
                    RenteZo<SoundManager>.GetInstance().backgroundSoundPlay_ByEnum<SoundEffect>(SoundEffect.FIVEDRAGON_BG_DRAGON);
                    this.showGambleChoiceDragonPage();
                    break;
                default:
                    break;
            }
        }

        internal PlayerState GetPlayerState()
        {
            return this._curPlayerStatus;
        }

        /// <summary>
        /// True only during the player's own turn, and only while in the Init or common-game state.
        /// Every other state, including dragon selection, returns false.
        /// </summary>
        internal bool IsInMainGame()
        {
            bool result = false;
            if (!this._bIsMyPlayNow)
            {
                return result;
            }
            if (this.CurGameStatus == GameState.enGameState_Init || this.CurGameStatus == GameState.enGameState_In_CommonGame)
            {
                result = true;
            }
            return result;
        }

        /// <summary>
        /// Rebuilds a turn-over jackpot from a scene snapshot. The running total is restored, the
        /// stage win is zeroed, and each flipped card is shown at its posX along with the number of
        /// flipped cards. A null haveTurnOver leaves the cards untouched.
        /// </summary>
        private void RestoreTurnOverScene(string sceneJson)
        {
            TurnOverDragon_Scene turnOverDragon_Scene = JsonUtility.FromJson<TurnOverDragon_Scene>(sceneJson);
            this._lCurTotalWin = turnOverDragon_Scene.totalWin;
            this.m_GameTextScp._SetJackpotStageWin(0L);
            if (turnOverDragon_Scene.haveTurnOver != null)
            {
                for (int i = 0; i < turnOverDragon_Scene.haveTurnOver.Length; i++)
                {
                    this.m_JackpotScp.ShowCard(turnOverDragon_Scene.haveTurnOver[i].posX, turnOverDragon_Scene.haveTurnOver.Length, turnOverDragon_Scene.haveTurnOver[i].Dragon);
                }
            }
        }

        /// <summary>
        /// Restarts the jackpot-win coroutine, stopping a running one first so that two win
        /// sequences never overlap.
        /// </summary>
        private void StartJackpotWin(long winScore, long totalScore)
        {
            if (this._jackpotWinCor != null)
            {
                base.StopCoroutine(this._jackpotWinCor);
            }
            this._jackpotWinCor = base.StartCoroutine(RunJackpotWin(winScore, totalScore));
        }

        private bool IsAutoOn()
        {
            return this._bIsAuto;
        }

        /// <summary>
        /// Asks the server to move the bet by step positions in _iBetAray, which holds bets in
        /// tenths. With [10,20,50] and a current bet of 2.0 (20, index 1), step +1 sends 50. From
        /// 50, +1 wraps to 10, and from 10, -1 wraps to 50. If the current bet is not in the array,
        /// index stays 0 and the first entry is sent. The local bet changes only when OnChangeBet
        /// handles the server broadcast.
        /// </summary>
        internal void ChangeBet(int step)
        {
            if (!this._bIsMyPlayNow)
            {
                return;
            }
            if (this._curGameStatus == GameState.enGameState_In_SmallGame)
            {
                this.m_GameButtonScp.HideBetMenuH();
                return;
            }
            if (!this.canChangeBet())
            {
                return;
            }
            int index = 0;
            for (int i = 0; i < this._iBetAray.Length; i++)
            {
                // The float bet is scaled by 10 before the comparison, because the array entries
                // are in tenths.
                if (Convert.ToInt64(this._iBetCount * 10f) == this._iBetAray[i])
                {
                    index = i + step;
                    break;
                }
            }
            if (index < 0)
            {
                index = this._iBetAray.Length - 1;
            }
            if (index >= this._iBetAray.Length)
            {
                index = 0;
            }
            CS_SUBS_BROAD_CHANGE_BET cs_SUBS_BROAD_CHANGE_BET = new CS_SUBS_BROAD_CHANGE_BET();
            cs_SUBS_BROAD_CHANGE_BET.bet = this._iBetAray[index];
            string message = JsonUtility.ToJson(cs_SUBS_BROAD_CHANGE_BET);
            int subgamecmd = 10;
            UIManager.SendGameMessage(ServerCmd.CMD_GAME_MESSAGE, _getGameId(), subgamecmd, message);
            this._increaseSeqID();
        }

        /// <summary>
        /// Parses a server game message and ignores messages for other game IDs. It fills the
        /// matching payload on a new queue item and, when bIsContinue stays true, hands the item to
        /// _doACommand. Some sub commands adjust chips or state immediately, and some are dropped
        /// without queuing. Any exception during parsing is logged with the sub command, and
        /// nothing is queued.
        /// </summary>
        private void OnGameMessage(string messageJson)
        {
            if (string.IsNullOrEmpty(messageJson))
            {
                return;
            }
            SC_CMD_GAME_MESSAGE sc_CMD_GAME_MESSAGE = JsonUtility.FromJson<SC_CMD_GAME_MESSAGE>(messageJson);
            if (sc_CMD_GAME_MESSAGE.gameid.CompareTo(this._getGameId()) != 0)
            {
                return;
            }
            try
            {
                PendingCommand pendingCommand = new PendingCommand();
                pendingCommand.subCmd = (int)sc_CMD_GAME_MESSAGE.subcmd;
                bool bIsContinue = true;
                SubCommand subCommand = (SubCommand)sc_CMD_GAME_MESSAGE.subcmd;
                switch (subCommand)
                {
                    case SubCommand.SUBS_GAME_START:
                        pendingCommand.gameStart = JsonUtility.FromJson<SC_SUBS_GAME_START>(sc_CMD_GAME_MESSAGE.body.privatedata);
                        // A jackpot spin keeps its pay lines. A spin with neither a jackpot nor a
                        // small game has its winPayLineInfo cleared before queuing.
                        if (pendingCommand.gameStart.bHaveJackPot)
                        {
                        }
                        else if (!pendingCommand.gameStart.bHaveSmallGame)
                        {
                            pendingCommand.gameStart.winPayLineInfo = null;
                        }
                        // The stake is the line bet times the line count times getRoomType(), the same
                        // product RequestSpin checks against the balance.
                        m_PlayerInfoScp.AddExtraChips(Convert.ToInt64((this._iBetCount * this._iLineCount) * this.getRoomType()));
                        // The round's total win is taken off now. OnScrollWin adds it back with
                        // AddChips in the free-game and jackpot paths, or resyncs from the server
                        // in the plain path. SetServerChips records the server's balance.
                        m_PlayerInfoScp.ReduceChips(pendingCommand.gameStart.iTotalWinScore);
                        m_PlayerInfoScp.SetServerChips(pendingCommand.gameStart.curJetton);
                        break;

                    case SubCommand.SUBS_GAME_SMALLGAME_START:
                        pendingCommand.smallGameStart = JsonUtility.FromJson<SC_SUBS_GAME_SMALLGAME_START>(sc_CMD_GAME_MESSAGE.body.privatedata);
                        pendingCommand.smallGameStart.winPayLineInfo = null;
                        this.m_GameTextScp._SetCurWinTotalScore(Game17NewDefine.ConvertToLong(pendingCommand.smallGameStart.iTotalWinScore / this.getRoomType()));
                        // If the used and total free counts are equal and no select-dragon turns
                        // remain, the free game is over. With 10 of 10 used and 0 turns left, the
                        // item is dropped and the state returns to the common game. Otherwise the
                        // win is taken off the balance, as for SUBS_GAME_START.
                        if (pendingCommand.smallGameStart.curUseFreeTimes - pendingCommand.smallGameStart.curTotalFreeTimes == 0 && pendingCommand.smallGameStart.rmaindSelectDragonTimes < 1)
                        {
                            pendingCommand.smallGameStart = null;
                            bIsContinue = false;
                            this._setGameState(GameState.enGameState_In_CommonGame);
                        }
                        else
                        {
                            m_PlayerInfoScp.ReduceChips(pendingCommand.smallGameStart.iTotalWinScore);
                        }
                        break;

                    case SubCommand.SUBS_UPDATE_JACKPOT_POOL:
                        pendingCommand.jackpotPool = JsonUtility.FromJson<SC_SUBS_UPDATE_JACKPOT_POOL>(sc_CMD_GAME_MESSAGE.body.privatedata);
                        break;

                    case SubCommand.SUBS_GAME_START_JACKPOT:
                        pendingCommand.startJackpot = JsonUtility.FromJson<SC_SUBS_GAME_START_JACKPOT>(sc_CMD_GAME_MESSAGE.body.privatedata);
                        break;

                    case SubCommand.SUBS_GAME_JACKPOT_TURNOVER_DRAGON:
                        // A turn-over result is accepted only while the player is in the turn-over
                        // state. Otherwise the method returns without queuing anything.
                        if (this._curPlayerStatus == PlayerState.enPlayerState_TurnOver_Dragon)
                        {
                            pendingCommand.turnOverDragon = JsonUtility.FromJson<SC_SUBS_GAME_JACKPOT_TURNOVER_DRAGON>(sc_CMD_GAME_MESSAGE.body.privatedata);
                        }
                        else
                        {
                            return;
                        }
                        break;

                    case SubCommand.SUBS_GAME_SMALLGAME_SELECT_DRAGON:
                        {
                            pendingCommand.selectDragon = JsonUtility.FromJson<SC_SUBS_GAME_SMALLGAME_SELECT_DRAGON>(sc_CMD_GAME_MESSAGE.body.privatedata);
                            // A positive remaining select-dragon count is raised by one, so 2
                            // becomes 3 while 0 stays 0.
                            if (pendingCommand.selectDragon.rmaindSelectDragonTimes > 0)
                                pendingCommand.selectDragon.rmaindSelectDragonTimes += 1;
                        }
                            break;

                    case SubCommand.SUBS_LEAVE:
                        pendingCommand.leave = JsonUtility.FromJson<SC_SUBS_LEAVE>(sc_CMD_GAME_MESSAGE.body.privatedata);
                        break;

                    case SubCommand.SUBS_BROAD_CHANGE_BET:
                        pendingCommand.betChange = JsonUtility.FromJson<SC_SUBS_BROAD_CHANGE_BET>(sc_CMD_GAME_MESSAGE.body.privatedata);
                        break;

                    // Line-change broadcasts, close-window notices and unknown sub commands set
                    // bIsContinue to false, so nothing is queued for them.
                    case SubCommand.SUBS_BROAD_CHANGE_LINE:
                        bIsContinue = false;
                        break;

                    // The two gamble-select messages return at once, so their payloads are never
                    // filled here.
                    case SubCommand.SUBS_GAMBLE_SELECT_START:
                    case SubCommand.SUBS_GAMBLE_SELECT:
                        return;

                    case SubCommand.SUBS_GAMBLE_SELECT_CLOSE_WINDOW:
                        bIsContinue = false;
                        break;

                    case SubCommand.SUBS_SET_AUTO_TIMES:
                        pendingCommand.autoTimes = JsonUtility.FromJson<SC_SUBS_SET_AUTO_TIMES>(sc_CMD_GAME_MESSAGE.body.privatedata);
                        break;

                    default:
                        bIsContinue = false;
                        break;
                }
                if (bIsContinue)
                {
                    this._doACommand(pendingCommand, true);
                }
            }
            catch (Exception ex)
            {
                Debug.LogError("reverce last command error! " + ex.Message + " " + sc_CMD_GAME_MESSAGE.subcmd);
            }
        }

        /// <summary>
        /// Forwards the cell range to both the horizontal and the vertical frame animator, skipping
        /// whichever is absent.
        /// </summary>
        internal void SetFrameAniRange(int first, int second)
        {
            if (this.m_FrameAniScp != null)
            {
                this.m_FrameAniScp.PlayCellFrameRange(first, second);
            }
            if (this.m_FrameAniScpV != null)
            {
                this.m_FrameAniScpV.PlayCellFrameRange(first, second);
            }
        }

        /// <summary>
        /// Shows the network tips page and sends command 32 directly through NetManager. Unlike the
        /// game-message senders, it does not bump the sequence ID.
        /// </summary>
        internal void LeaveToLobby()
        {
            UIManager.ShowPage(UIManager.NetTipsPage_PATH, false);
            ClientProto.CS_CMD_ROOM_BACKLOBBY cs_CMD_ROOM_BACKLOBBY = new ClientProto.CS_CMD_ROOM_BACKLOBBY();
            cs_CMD_ROOM_BACKLOBBY.cmd = 32;
            string sendStr = JsonUtility.ToJson(cs_CMD_ROOM_BACKLOBBY);
            NetManager.Send(sendStr, false);
        }

        /// <summary>
        /// Picks the logicSeq from the payload that matches the sub command and asks
        /// ProcessNeedRevertGame about it. Codes 1 to 6 map to gameStart, smallGameStart,
        /// jackpotPool, startJackpot, turnOverDragon and selectDragon. Codes 10, 12, 13 and 15 map
        /// to betChange, gambleStart, gambleSelect and autoTimes, and any other code yields false.
        /// The payload for the code must be set on the item, or reading its logicSeq throws.
        /// </summary>
        private bool CheckCommandSeq(PendingCommand command)
        {
            bool result = false;
            switch (command.subCmd)
            {
                case 1:
                    result = ProcessNeedRevertGame(command.gameStart.logicSeq);
                    break;
                case 2:
                    result = ProcessNeedRevertGame(command.smallGameStart.logicSeq);
                    break;
                case 3:
                    result = ProcessNeedRevertGame(command.jackpotPool.logicSeq);
                    break;
                case 4:
                    result = ProcessNeedRevertGame(command.startJackpot.logicSeq);
                    break;
                case 5:
                    result = ProcessNeedRevertGame(command.turnOverDragon.logicSeq);
                    break;
                case 6:
                    result = ProcessNeedRevertGame(command.selectDragon.logicSeq);
                    break;
                default:
                    if (command.subCmd != 10)
                    {
                        if (command.subCmd != 12)
                        {
                            if (command.subCmd != 13)
                            {
                                if (command.subCmd == 15)
                                {
                                    result = ProcessNeedRevertGame(command.autoTimes.logicSeq);
                                }
                            }
                            else
                            {
                                result = ProcessNeedRevertGame(command.gambleSelect.logicSeq);
                            }
                        }
                        else
                        {
                            result = ProcessNeedRevertGame(command.gambleStart.logicSeq);
                        }
                    }
                    else
                    {
                        result = ProcessNeedRevertGame(command.betChange.logicSeq);
                    }
                    break;
            }
            return result;
        }

        /// <summary>
        /// One-time setup. It sets the game ID, localisation, the sequence provider, the sound
        /// group and the menu music. It then starts the button, reel and jackpot helpers,
        /// subscribes their callbacks, clears the broadcast queue and registers the global
        /// listeners. Finally it loads the room info. The handlers are added with +=, so each
        /// further call adds another subscription and the events would then fire twice.
        /// </summary>
        internal void InitGame()
        {
            SetGameId(17.ToString());
            RenteZo<LocManager>.GetInstance().Init<Game17NewManager>();
            // NetManager reads the current sequence ID through this callback. The senders in this
            // class advance it with _increaseSeqID.
            NetManager.RegisterGetLogicSeq(new Func<int>(this._getCurSeqID));
            RenteZo<GameManager>.GetInstance().SetCurrentFunc(FuncType.enFunc_FiveDragonNew);
            RenteZo<GameManager>.GetInstance().Set_InMyGameID(1017.ToString());
            RenteZo<SoundManager>.GetInstance().AddSoundGroup(GameDefine.GameEnum.FiveDragonNew, typeof(SoundEffect));
            RenteZo<SoundManager>.GetInstance().Play_BGM_ByEnum<SoundEffect>(SoundEffect.FIVEDRAGON_BG_DRAGON, true);
            this._bKnickFromServerForGetoutAfterScroll = false;
            this.m_GameButtonScp.MyStart();
            this.m_GameButtonScp.onAutoClickCheck = new Func<bool>(this.IsAutoOn);
            this.m_GameButtonScp.onTurboClick = new Action(this.ToggleTurbo);
            this.m_GameButtonScp.onAutoSelectClick = new Action<int>(this.ApplyAutoTimes);
            this.m_ScrollWhirlScp.MyStart();
            this.m_ScrollWhirlScpV.MyStart();
            this.m_JackpotScp.MyStart();
            if (this.m_ScrollWhirlScp != null)
            {
                this.m_ScrollWhirlScp.onScrollStatusChangeEvent += this.OnScrollStatusChanged;
                this.m_ScrollWhirlScp.onScrollWinEvent += this.OnScrollWin;
                this.m_ScrollWhirlScp.onRedBagFlyEvent += this.OnRedBagFly;
                this.m_ScrollWhirlScp.onPlayRechargedEvent += this.OnPlayRecharged;
                this.m_ScrollWhirlScp.onPlayScrollAniEvent += this._ProcessScrollAniPlay;
                this.m_ScrollWhirlScp.onPlaySound += this._playTongleSounds;
                this.m_ScrollWhirlScp.onPlayLianhuaEvent += new Action<bool>(this.ShowLianhua);
                this.m_ScrollWhirlScp.onSetLianhuaValueEvent += new Action<int, char>(SetLianhuaValue);
                this.m_ScrollWhirlScp.onStopFrameAniEvent += new Action(this.playTitleAnim);
            }
            if (this.m_ScrollWhirlScpV != null)
            {
                // The vertical reels contribute only their scroll-animation event. Status, win,
                // sound and lianhua events come from the horizontal reels.
                this.m_ScrollWhirlScpV.onPlayScrollAniEvent += this.playVerticalWhirlScrollAnimation;
            }

            RenteZo<LobbyManager>.GetInstance().GetBroadcastQueue().Clear();
            // Server game messages and room-revert notices arrive through the global event hub
            // from this point on.
            RenteZo<GlobalEventNotify>.GetInstance().AddListener((int)enGlobalEvents.GAME_MESSAGE_NOTIFY, new GlobalEventCallback(this._onGameLogicEvent));
            RenteZo<GlobalEventNotify>.GetInstance().AddListener((int)enGlobalEvents.ROOM_REVERT, new GlobalEventCallback(this.OnRestSeatCallBack));

            this.eventCloseRuleWindow();
            this.InitFromRoomInfo();
            this.m_GameTextScp._ShowUITestInfo(string.Empty);
            if (this.m_WhrilScp != null)
            {
                this.m_WhrilScp.onWhirlChange += new UIWhirlScp.ChangeEvent(this.OnWhirlChange);
            }
        }
                
        /// <summary>
        /// Sends a spin request and returns whether one was sent. It refuses when it is not the
        /// player's turn, while the reels spin, and while a free game or jackpot is pending. After
        /// the balance check, it locks the bet buttons, counts down auto play and sends the bet in
        /// tenths. The sequence ID is bumped and the resend timestamp is set.
        /// </summary>
        internal bool RequestSpin()
        {
            if (!this._bIsMyPlayNow)
            {
                return false;
            }
            if (this._bIsWhirlingNow)
            {
                return false;
            }
            if (this._bIsFreeGameWill)
            {
                return false;
            }
            if (this._bIsJackpotWIll)
            {
                return false;
            }
            // If the balance does not cover bet times lines times getRoomType(), auto play is switched off
            // and a shortage tip is shown. Nothing is sent in that case.
            if (!this.m_PlayerInfoScp.HasEnoughChips(Convert.ToInt64((this._iBetCount * this._iLineCount) * this.getRoomType())))
            {
                if (this._bIsAuto)
                {
                    this.ResetAutoButtons();
                }
                this.ShowTips(RenteZo<LocManager>.GetInstance().GetText(FiveDragonTextId.KEY_EVROLIA_TIPS_COIN_SHORTAGE));
                return false;
            }
            this.m_GameButtonScp.SetBetState(false, true, this._bIsTurbo, this._bIsAuto, this._iAutoTimes, false);
            // With auto on and 3 spins left, the request goes out with 2 left and bIsAuto true.
            // With 0 left, auto is switched off and this spin is still sent, with bIsAuto false.
            if (this._bIsAuto)
            {
                if (this._iAutoTimes <= 0L)
                {
                    this._iAutoTimes = 0;
                    this._bIsAuto = false;
                }
                else
                {
                    this._iAutoTimes -= 1;
                }
            }
            CS_SUBS_GAME_START cs_SUBS_GAME_START = new CS_SUBS_GAME_START();
            cs_SUBS_GAME_START.LineCount = this._iLineCount;
            // The bet is sent in tenths, matching _iBetAray. A bet of 2.5 goes out as 25.
            cs_SUBS_GAME_START.iBet = Convert.ToInt32(this._iBetCount * 10f);
            cs_SUBS_GAME_START.bIsAuto = this._bIsAuto;
            string message = JsonUtility.ToJson(cs_SUBS_GAME_START);
            int subgamecmd = 1;
            UIManager.SendGameMessage(ServerCmd.CMD_GAME_MESSAGE, this._getGameId(), subgamecmd, message);
            this._increaseSeqID();
            // Sets _fLocalResendOrRecetStartTime to the current real time plus
            // UPDATE_JACKPOT_POOL_GAP.
            this._fLocalResendOrRecetStartTime = Time.realtimeSinceStartup + Game17NewDefine.UPDATE_JACKPOT_POOL_GAP;
            return true;
        }

        /// <summary>
        /// When auto is paused or has no spins left, it only reopens the auto selector. Otherwise
        /// it calls PauseAuto and refreshes the bet buttons from the current flags.
        /// </summary>
        internal void ContinueAuto()
        {
            if (this._bIsAutoPasume || this._iAutoTimes == 0L)
            {
                this.m_GameButtonScp.ShowAutoSelect(false);
            }
            else
            {
                this.PauseAuto();
                this.m_GameButtonScp.SetBetState(this._bIsMyPlayNow, this._bIsWhirlingNow, this._bIsTurbo, this._bIsAuto, this._iAutoTimes, false);
            }
        }

        /// <summary>
        /// Acts only while a select-dragon root is held. Clearing both references afterwards makes
        /// a repeated call, for example from SwitchGameState, do nothing.
        /// </summary>
        internal void CloseSelectDragonPage()
        {
            if (this.m_SelectDragonRoot != null)
            {
                UIManager.ScratchClosePage(GameUtility.Game.FiveDragonNew, UIManager.ScratchPageName.ExtraPage, 0);
                this.m_SelectDragonRoot = null;
                this.m_SelectDragonPage = null;
            }
        }

        private void UpdateJackpotPool(long grandPool, long majorPool, long minorPool, long miniPool, bool animate = false)
        {
            // The pool time is set ahead by Game17NewDefine.STATIC_UPDATEJACKPOT_TIME. OnScrollWin sets it to the current time
            // in the turn-over state.
            this._fUpdateJackpotPoolTime = Time.time + Game17NewDefine.STATIC_UPDATEJACKPOT_TIME;
            // The stored pool values and the displayed pool values are both replaced with the same
            // four numbers.
            this.m_GameTextScp.SetJackPotValue(grandPool, majorPool, minorPool, miniPool, false);
            this.m_GameTextScp.SetShowJackPotValue(grandPool, majorPool, minorPool, miniPool, false);
        }

        /// <summary>
        /// Sets the pause flag and _fAutoNextTime to -1. ResumeAutoSpin clears the flag and
        /// reschedules through _updateAutoSpinText.
        /// </summary>
        private void PauseAutoSpin()
        {
            this._bIsAutoPasume = true;
            this._fAutoNextTime = -1f;
        }

        private void OnIdle()
        {
        }

        /// <summary>
        /// Returns the value of asn.
        /// </summary>
        internal int GetGameNumber() { return asn; }

        /// <summary>
        /// Returns a FreeWinRoutine enumerator bound to this root. StartFreeWin runs it as the
        /// free-win coroutine.
        /// </summary>
        private IEnumerator RunFreeWin()
        {
            return new FreeWinRoutine() { Root = this };
        }

        /// <summary>
        /// Returns a FreeGameCoroutine enumerator bound to this root, for use with StartCoroutine.
        /// </summary>
        private IEnumerator RunFreeGame()
        {
            return new FreeGameCoroutine() { Root = this };
        }

        /// <summary>
        /// Restores an interrupted gamble from a scene snapshot, covering the card history, the
        /// opened cards and the stake display. The raw GambleAmount is always taken off the balance
        /// and kept in _lGambleAmount, even when the gamble panel is absent.
        /// </summary>
        private void RestoreGambleScene(string sceneJson)
        {
            Gamble_Scene gamble_Scene = JsonUtility.FromJson<Gamble_Scene>(sceneJson);
            if (this.m_GambleScp != null)
            {
                this.m_GambleScp.SetHistory(gamble_Scene.cardColorHistory);
                this.m_GambleScp.ShowOpenedCards(gamble_Scene.haveShowCard);
                // The gamble panel gets the amount after division by getRoomType(). The player panel below
                // gets the raw GambleAmount. An amount of 100 gives 200 to SetColorToWin and 400 to SetSuitToWin.
                long amount = Game17NewDefine.ConvertToLong(gamble_Scene.GambleAmount / this.getRoomType());
                this.m_GambleScp.SetAmount(amount);
                this.m_GambleScp.SetColorToWin(amount * 2L);
                this.m_GambleScp.SetSuitToWin(amount * 4L);
            }
            this.m_PlayerInfoScp.ReduceChips(gamble_Scene.GambleAmount);
            this._lGambleAmount = gamble_Scene.GambleAmount;
        }

        /// <summary>
        /// Applies the same settlement branches as OnScrollWin to the given win and extra amounts.
        /// Unlike OnScrollWin, InitGame does not subscribe this to the reel win event, so it runs
        /// only when called directly.
        /// </summary>
        internal void SettleWin(long winScore, long extraScore)
        {
            this.m_GameTextScp._StopFreeTrigger();
            if (this.m_GambleScp != null)
            {
                this.m_GambleScp.KillAllTweens();
            }
            long winAmount = winScore;
            long extraAmount = extraScore;
            this.m_GameTextScp._CountUpCurWinTotalScore(Game17NewDefine.ConvertToLong(winAmount / this.getRoomType()), 0f, false);
            this._bIsWhirlingNow = false;
            if (this._curGameStatus == GameState.enGameState_In_CommonGame)
            {
                if (this._bIsFreeGameWill)
                {
                    if (this.m_PlayerInfoScp != null && winAmount > 0L)
                    {
                        this.m_PlayerInfoScp.AddChips(winAmount);
                    }
                    this.StartFreeGameTrigger(true);
                }
                else if (this._bIsJackpotWIll)
                {
                    if (this.m_PlayerInfoScp != null && winAmount > 0L)
                    {
                        this.m_PlayerInfoScp.AddChips(winAmount);
                    }
                    this.StartJackpotTrigger(winScore > 0L);
                }
                else
                {
                    if (this._iAutoTimes <= 0L)
                    {
                        this.ResetAutoButtons();
                    }
                    else
                    {
                        this._updateAutoSpinText(false);
                    }
                    // The gamble button is enabled only when the settled win is positive.
                    this.m_GameButtonScp.SetGambleBtn(winAmount > 0f);
                    if (this.m_PlayerInfoScp != null && winAmount > 0L)
                    {
                        this.m_PlayerInfoScp.SyncChipsFromServer(true);
                    }
                }
                if (this._bKnickFromServerForGetoutAfterScroll)
                {
                    this.ExitToHome();
                }
                // Only the common game clears the running total. The free game keeps it for the
                // free-win summary.
                this._lCurTotalWin = 0L;
            }
            else if (this._curGameStatus == GameState.enGameState_In_SmallGame)
            {
                this.m_GameTextScp._SetLRemainTriggerTime(this._iFreeGameAllowTimes);
                // A free-spin count of 0 ends the free game through OnFreeGameWin. Otherwise the
                // auto text is refreshed and any kick is honoured.
                if (this._iFreeTimes == 0L)
                {
                    this.OnFreeGameWin();
                }
                else
                {
                    this._updateAutoSpinText(false);
                    if (this._bKnickFromServerForGetoutAfterScroll)
                    {
                        this.ExitToHome();
                    }
                }
            }
            else if (this._curGameStatus == GameState.enGameState_In_TURNOVER_DRAGON)
            {
                this._fUpdateJackpotPoolTime = Time.time;
                this.BeginJackpotWin(winAmount, extraAmount);
            }
            else if (this._curGameStatus == GameState.enGameState_In_GAMBLE)
            {
                if (this.m_PlayerInfoScp != null && extraAmount > 0L)
                {
                    this.m_PlayerInfoScp.AddExtraChips(extraAmount);
                }
                // Extra chips from the gamble are credited before the leave sequence starts.
                this._StartGambleLeave();
            }
            else if (this._bKnickFromServerForGetoutAfterScroll)
            {
                this.ExitToHome();
            }
        }

        private void ResumeAutoSpin(bool immediate)
        {
            // The pause flag is cleared before rescheduling, so _updateAutoSpinText sees auto as running.
            this._bIsAutoPasume = false;
            this._updateAutoSpinText(immediate);
        }

        /// <summary>
        /// Restarts the free-game trigger coroutine, stopping a running one first. hasWin is passed
        /// to RunFreeGameStart.
        /// </summary>
        private void StartFreeGameTrigger(bool hasWin)
        {
            if (this._freeGameTriggerCor != null)
            {
                base.StopCoroutine(this._freeGameTriggerCor);
            }
            this._freeGameTriggerCor = base.StartCoroutine(RunFreeGameStart(hasWin));
        }

        /// <summary>
        /// Stops every flow coroutine held by this class and the text and gamble tweens. It then
        /// halts the jackpot card animations, resets both reels' win display, cancels any open
        /// select-dragon panel and stops both frame animators. This gives a caller a quiet scene
        /// before switching state.
        /// </summary>
        private void StopAllRoutines()
        {
            if (this._freeGameTriggerCor != null)
            {
                base.StopCoroutine(this._freeGameTriggerCor);
            }
            this._freeGameTriggerCor = null;
            if (this._freeGameShowLianhuaCor != null)
            {
                base.StopCoroutine(this._freeGameShowLianhuaCor);
            }
            this._freeGameShowLianhuaCor = null;
            if (this._freeGameWinCor != null)
            {
                base.StopCoroutine(this._freeGameWinCor);
            }
            this._freeGameWinCor = null;
            if (this._gambleLeaveCor != null)
            {
                base.StopCoroutine(this._gambleLeaveCor);
            }
            this._gambleLeaveCor = null;
            if (this.m_GameTextScp != null)
            {
                this.m_GameTextScp._StopFreeTrigger();
            }
            if (this.m_GambleScp != null)
            {
                this.m_GambleScp.KillAllTweens();
            }
            if (this._jackpotTriggerCor != null)
            {
                base.StopCoroutine(this._jackpotTriggerCor);
            }
            if (this._jackpotWinCor != null)
            {
                base.StopCoroutine(this._jackpotWinCor);
            }

            this.m_JackpotScp.StopAllAnimations();
            if (this.m_ScrollWhirlScp != null)
            {
                this.m_ScrollWhirlScp.StopAndResetWinShow();
            }
            if (this.m_ScrollWhirlScpV != null)
            {
                this.m_ScrollWhirlScpV.StopAndResetWinShow();
            }
            if (this.m_SelectDragonPage != null)
            {
                this.m_SelectDragonPage._CancelNowHaveSelectPanel();
            }
            if (this.m_FrameAniScp != null)
            {
                this.m_FrameAniScp._StopCurFrameAni();
            }
            if (this.m_FrameAniScpV != null)
            {
                this.m_FrameAniScpV._StopCurFrameAni();
            }
        }

        /// <summary>
        /// Only during the player's own turn, it sends the chosen dragon and column under sub
        /// command 5, with posY always 0. It returns true once the request is sent. The result
        /// arrives later as SUBS_GAME_JACKPOT_TURNOVER_DRAGON.
        /// </summary>
        internal bool SendTurnOverDragon(int dragonSeqIndex, int posX)
        {
            if (!this._bIsMyPlayNow)
            {
                return false;
            }
            CS_SUBS_GAME_JACKPOT_TURNOVER_DRAGON cs_SUBS_GAME_JACKPOT_TURNOVER_DRAGON = new CS_SUBS_GAME_JACKPOT_TURNOVER_DRAGON();
            cs_SUBS_GAME_JACKPOT_TURNOVER_DRAGON.dragonSeqIndex = dragonSeqIndex;
            cs_SUBS_GAME_JACKPOT_TURNOVER_DRAGON.posX = posX;
            cs_SUBS_GAME_JACKPOT_TURNOVER_DRAGON.posY = 0;
            string message = JsonUtility.ToJson(cs_SUBS_GAME_JACKPOT_TURNOVER_DRAGON);
            int subgamecmd = 5;
            UIManager.SendGameMessage(ServerCmd.CMD_GAME_MESSAGE, _getGameId(), subgamecmd, message);
            this._increaseSeqID();
            return true;
        }

        /// <summary>
        /// Applies a server bet broadcast. The bet arrives in tenths, so 25 becomes 2.5. The centre
        /// credit is Convert.ToInt64 of bet times lines, which rounds to the nearest integer with
        /// ties to even, so 2.5 times 25 (62.5) shows 62.
        /// </summary>
        private void OnChangeBet(SC_SUBS_BROAD_CHANGE_BET changeBet)
        {
            RenteZo<SoundManager>.GetInstance().Play_SE_ByEnum<SoundEffect>(SoundEffect.FIVEDRAGON_CREDIT_CHANGE);
            this._iBetCount = changeBet.bet / 10f;
            this.m_GameTextScp.setBetValue(this._iBetCount, this._iLineCount);
            this.m_GameTextScp._SetCenterTotalCredit(Convert.ToInt64(this._iBetCount * this._iLineCount));
            this.m_GameButtonScp.HideBetMenuH();
        }

        internal void SetFrameAniIndex(int index)
        {
            if (this.m_FrameAniScp != null)
            {
                this.m_FrameAniScp.PlaySingleCellFrame(index);
            }
            if (this.m_FrameAniScpV != null)
            {
                this.m_FrameAniScpV.PlaySingleCellFrame(index);
            }
        }

        /// <summary>
        /// Restores an interrupted free game. The running and free-game totals both take the
        /// snapshot total, and the remaining spins are the total minus the used ones. With 10 of 10
        /// used, 0 spins remain and the state returns to the common game.
        /// </summary>
        private void RestoreFreeGameScene(string sceneJson)
        {
            FreeGame_Scene freeGame_Scene = JsonUtility.FromJson<FreeGame_Scene>(sceneJson);
            this._lCurTotalWin = freeGame_Scene.totalWin;
            this._lFreeGameTotalWin = freeGame_Scene.totalWin;
            this.m_GameTextScp._SetFreeAddTrigger(freeGame_Scene.curFreeTimes, freeGame_Scene.TotalFreeTimes);
            this.m_GameTextScp._SetLRemainTriggerTime(freeGame_Scene.rmaindSelectDragonTimes);
            this._iFreeTimes = freeGame_Scene.TotalFreeTimes - freeGame_Scene.curFreeTimes;
            this._iFreeGameAllowTimes = freeGame_Scene.rmaindSelectDragonTimes;
            this.SetSelectDragonName(freeGame_Scene.selectDragonName);
            if (freeGame_Scene.curFreeTimes - freeGame_Scene.TotalFreeTimes >= 0)
            {
                this._setGameState(GameState.enGameState_In_CommonGame);
            }
        }

        /// <summary>
        /// Clears the pending free-game flag before starting the free-win coroutine, so that
        /// RequestSpin is no longer blocked by it.
        /// </summary>
        private void StartFreeWin()
        {
            Debug.Log("Free game win now");
            this._bIsFreeGameWill = false;
            if (this._freeGameWinCor != null)
            {
                base.StopCoroutine(this._freeGameWinCor);
            }
            this._freeGameWinCor = base.StartCoroutine(RunFreeWin());
        }

        /// <summary>
        /// Records the server's balance first and then syncs the display from it, passing false.
        /// </summary>
        private void OnRefreshBalance(SC_SUBS_REFRESH_BALANCE refreshBalance)
        {
            this.m_PlayerInfoScp.SetServerChips(refreshBalance.allPacketJetton);
            this.m_PlayerInfoScp.SyncChipsFromServer(false);
        }

        /// <summary>
        /// Sets the auto count to 0 and reopens the auto selector. The bet buttons are enabled
        /// according to canSpin, with the other flags as they currently stand.
        /// </summary>
        internal void ResetAutoButtons()
        {
            this.setAutoTimes(0);
            this.m_GameButtonScp.ShowAutoSelect(true);
            bool isEnableAuto = this.canSpin();
            this.m_GameButtonScp.SetBetState(isEnableAuto, this._bIsWhirlingNow, this._bIsTurbo, this._bIsAuto, this._iAutoTimes, false);
        }

    }
}
