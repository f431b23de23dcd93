/*
 * Runs the player-facing controls of this slot room: the spin button, spin, gamble and
 * jackpot-turnover requests, and the replies the server sends back. Each request goes out as JSON
 * through UIManager.SendGameMessage with its own sub-command, then raises the local logic
 * sequence; ProcessNeedRevertGame later checks each incoming sequence against it and asks for a
 * game revert when they have drifted apart. Reply handlers update the shared game state, chip
 * display and reel controllers, and they stop or pause auto play when a gamble or jackpot begins.
 * MyStart must run first: it wires the button callbacks, the reel events and the global listeners,
 * and then builds the table from the room info. After that, each frame the update routine fires
 * queued auto or free spins, refreshes the jackpot pools and handles the Escape key.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

//5龙游戏
namespace Game17New
{
    using GameState = Dragons5Proto.GameState;
    using PlayerState = Dragons5Proto.PlayerState;
    using GambleColor = EmGambleColor;
    using SoundEffect = FiveDragonNewSoundId;
    internal sealed partial class UIGame17NewRoot : MonoBehaviour
    {
        /// <summary>
        /// Rebuilds the table from the lobby's stored room-enter body. With no body there is
        /// nothing to rebuild, and a plain entry (not a reconnect) always goes on to
        /// InitFromRoomInfo.
        /// </summary>
        private void OnRestSeatCallBackCopy(int seq, System.Object data)
        {
            global::ClientProto.SC_CMD_ROOM_ENTER_body enterBody = global::RenteZo<global::LobbyManager>.GetInstance().GetRoomEnterBody();
            if (enterBody == null)
            {
                return;
            }
            if (enterBody.isReconnect)
            {
                global::ClientProto.FixRoomInfo roomInfo = enterBody.roomInfo;
                // The table state travels as a JSON string inside the room's fixRoomPrivate field.
                global::Dragons5Proto.TableInfo tableInfo = global::UnityEngine.JsonUtility.FromJson<global::Dragons5Proto.TableInfo>(roomInfo.fixRoomPrivate);
                // On reconnect, a nonzero logicSeq equal to the local one means the client already
                // holds this table state, so InitFromRoomInfo is skipped; a logicSeq of 0 never counts as a
                // match.
                if (tableInfo.logicSeq != 0 && tableInfo.logicSeq == this._getCurSeqID())
                {
                    return;
                }
            }
            this.InitFromRoomInfo();
        }

        [System.Runtime.CompilerServices.SpecialName]
        private void bgts(int value)
        {
            this.asn = value;
        }

        private static UIGame17NewRoot _instance = null;

        [System.Runtime.CompilerServices.SpecialName]
        internal bool IsGambleOpen()
        {
            return this._bOpenGamble;
        }

        /// <summary>
        /// Handles a spin-button press according to the main reel controller's status. Status value
        /// 0 in the common game sends a spin. Scrolling stops the reels early, ScrollEnd requests
        /// the suspend, and Settlement cuts the win frame animations short and hands the win over.
        /// The horizontal and vertical views each get the same call.
        /// </summary>
        internal void OnClickSpinCopy()
        {
            if ((int)this.m_ScrollWhirlScp.CurStatus == 0 && this.CurGameStatus == GameState.enGameState_In_CommonGame)
            {
                if (this.RequestSpin())
                {
                    // The bet controls are locked only when RequestSpin reports that the spin went
                    // out. A refused spin leaves them as they were.
                    this.m_GameButtonScp.SetBetState(false, this._bIsWhirlingNow, this._bIsTurbo, this._bIsAuto, this._iAutoTimes, false);
                }

            }
            else if (m_ScrollWhirlScp.CurStatus == UIGame17NewScrollWhirlScp.WhirlStatus.Scrolling)
            {
                if (this.m_ScrollWhirlScp != null)
                {
                    this.m_ScrollWhirlScp.Click2SuspendAction();
                }
                if (this.m_ScrollWhirlScpV != null)
                {
                    this.m_ScrollWhirlScpV.Click2SuspendAction();
                }

                // Stopping the reels also calls SendSetAutoTimes, only when isMyPlay() holds.
                if (this.isMyPlay())
                {
                    this.SendSetAutoTimes();
                }
            }
            else if (this.m_ScrollWhirlScp.CurStatus == UIGame17NewScrollWhirlScp.WhirlStatus.ScrollEnd)
            {
                if (this.m_ScrollWhirlScp != null)
                {
                    this.m_ScrollWhirlScp.RequestSuspendAction();
                }
                if (this.m_ScrollWhirlScpV != null)
                {
                    this.m_ScrollWhirlScpV.RequestSuspendAction();
                }

            }

            else if (this.m_ScrollWhirlScp.CurStatus == UIGame17NewScrollWhirlScp.WhirlStatus.Settlement)
            {
                // During settlement the running frame animations are stopped before
                // HandlerScrollWin, so the win is handed on without waiting for them to finish.
                if (this.m_FrameAniScp != null)
                {
                    this.m_FrameAniScp._StopCurFrameAni();
                }
                if (this.m_FrameAniScpV != null)
                {
                    this.m_FrameAniScpV._StopCurFrameAni();
                }

                if (this.m_ScrollWhirlScp != null)
                {
                    this.m_ScrollWhirlScp.HandlerScrollWin();
                }

                if (this.m_ScrollWhirlScpV != null)
                {
                    this.m_ScrollWhirlScpV.HandlerScrollWin();
                }
            }
        }

        /// <summary>
        /// Order matters here. Special rewards stop, the stake leaves the displayed chips at once,
        /// the state becomes gamble, and auto play pauses so UpdateCopy cannot start a spin while
        /// the gamble page is open.
        /// </summary>
        private void OnGambleStart(global::Dragons5Proto.SC_SUBS_GAMBLE_SELECT_START msg)
        {
            this._StopAllSpecialReward();
            this.m_PlayerInfoScp.ReduceChips(msg.GambleAmount);
            this._setGameState(GameState.enGameState_In_GAMBLE);
            this.PauseAuto();
            if (this.m_GambleScp != null)
            {
                // The gamble amount is shown in units of getRoomType(), with the two higher tiers at two
                // and four times that value. Example: amount 1000 with getRoomType() of 10 gives 100, 200
                // and 400.
                Int64 baseCoin = Game17NewDefine.ConvertToLong(msg.GambleAmount / this.getRoomType());
                this.m_GambleScp.SetAmount(baseCoin);
                this.m_GambleScp.SetColorToWin(baseCoin * 2L);
                this.m_GambleScp.SetSuitToWin(baseCoin * 4);
                this.m_GambleScp.SetHistory(msg.cardHistory);
            }
            // Kept for SendGambleGuess, which refuses to send a guess when this is zero or below, and for
            // ShowGambleAmount, which shows it as a win.
            this._lGambleAmount = msg.GambleAmount;
        }

        private void StartFreeGameTriggerCopy(bool isTrigger)
        {
            // A running trigger coroutine is stopped first so only one runs at a time; StartGambleLeaveCopy and
            // BeginJackpotWin follow the same rule.
            if (this._freeGameTriggerCor != null)
            {
                this.StopCoroutine(this._freeGameTriggerCor);
            }
            // The handle is kept so that the next call can stop this run before starting another.
            this._freeGameTriggerCor = this.StartCoroutine(this.RunFreeGameStart(isTrigger));
        }

        /// <summary>
        /// Plays the single-cell frame for value on whichever of the two views exist.
        /// </summary>
        internal void ShowFrameAniCell(int value)
        {
            if (this.m_FrameAniScp != null)
            {
                this.m_FrameAniScp.PlaySingleCellFrame(value);
            }
            if (this.m_FrameAniScpV != null)
            {
                this.m_FrameAniScpV.PlaySingleCellFrame(value);
            }
        }

        /// <summary>
        /// Sends an empty turnover request as sub-command 4. Nothing is sent when it is not this
        /// client's turn to play.
        /// </summary>
        internal void SendJackpotTurnOver()
        {
            if (!this._bIsMyPlayNow)
            {
                return;
            }
            global::Dragons5Proto.CS_SUBS_GAME_JACKPOT_TURNOVER_DRAGON request = new global::Dragons5Proto.CS_SUBS_GAME_JACKPOT_TURNOVER_DRAGON();
            System.String json = global::UnityEngine.JsonUtility.ToJson(request);
            int subCmd = 4;
            global::UIManager.SendGameMessage(global::ServerCmd.CMD_GAME_MESSAGE, this._getGameId(), subCmd, json);
            // Every outgoing game message raises the local logic sequence, so the server's reply
            // is expected one step ahead of the stored value.
            this._increaseSeqID();
        }

        private void HideTitleAnim()
        {
            if (this.m_FrameAniScp != null)
            {
                this.m_FrameAniScp.StopTitleShow();
            }
            if (this.m_FrameAniScpV != null)
            {
                this.m_FrameAniScpV.StopTitleShow();
            }
        }


        private void OnEnable()
        {
        }

        /// <summary>
        /// Runs RunFreeGame as a coroutine. The same single-run rule applies: a previous run is
        /// stopped first.
        /// </summary>
        private void StartGambleLeaveCopy()
        {
            if (this._gambleLeaveCor != null)
            {
                this.StopCoroutine(this._gambleLeaveCor);
            }
            this._gambleLeaveCor = this.StartCoroutine(this.RunFreeGame());
        }

        /// <summary>
        /// Asks the server to reveal the next card with the chosen suit as sub-command 13. This
        /// needs the client's turn and a stored gamble amount above zero.
        /// </summary>
        internal void SendGambleGuess(GambleColor suit)
        {
            if (!this._bIsMyPlayNow)
            {
                return;
            }
            if (this._lGambleAmount <= 0)
            {
                this.ShowTips(global::RenteZo<global::LocManager>.GetInstance().GetText(global::FiveDragonTextId.KEY_EVROLIA_TIPS_COIN_SHORTAGE));
                return;
            }
            global::Dragons5Proto.CS_SUBS_GAMBLE_SELECT request = new global::Dragons5Proto.CS_SUBS_GAMBLE_SELECT();
            // The suit travels as the integer value of GambleColor.
            request.selectNextCardSuit = (int)suit;
            System.String json = global::UnityEngine.JsonUtility.ToJson(request);
            int subCmd = 13;
            global::UIManager.SendGameMessage(global::ServerCmd.CMD_GAME_MESSAGE, this._getGameId(), subCmd, json);
            this._increaseSeqID();
        }

        /// <summary>
        /// Chooses the sign sprite from sign. '+' gives the plus sprite and 'x' or 'X' gives the
        /// multiply sprite. Any other character hides the sign images on both views.
        /// OnFreeGameStart calls this with '+' and the red-envelope count.
        /// </summary>
        internal void SetLianhuaValue(int value, char sign)
        {
            UnityEngine.Sprite signSprite = null;
            if (sign == '+')
            {
                signSprite = this.m_PlusSpt;
            }
            else if (sign == 'x' || sign == 'X')
            {
                signSprite = this.m_MultSpt;
            }
            if (signSprite != null)
            {
                if (this.m_LianhuaChar != null)
                {
                    this.m_LianhuaChar.gameObject.SetActive(true);
                    this.m_LianhuaChar.sprite = signSprite;
                }
                if (this.m_LianhuaCharV != null)
                {
                    this.m_LianhuaCharV.gameObject.SetActive(true);
                    this.m_LianhuaCharV.sprite = signSprite;
                }
            }
            else
            {
                if (this.m_LianhuaChar != null)
                {
                    this.m_LianhuaChar.gameObject.SetActive(false);
                }
                if (this.m_LianhuaCharV != null)
                {
                    this.m_LianhuaCharV.gameObject.SetActive(false);
                }
            }
            // The number is shown whatever the sign was, including when the sign was hidden.
            this.m_GameTextScp._SetWinRedEnvelope(value);
        }

        /// <summary>
        /// Shows the auto selector and sets the bet buttons back from the current flags. The last
        /// argument to SetBetState is passed as false here, as at every other call site.
        /// </summary>
        internal void RestoreButtonStateCopy()
        {
            this.m_GameButtonScp.ShowAutoSelect(true);
            this.m_GameButtonScp.SetBetState(this._bIsMyPlayNow, this._bIsWhirlingNow, this._bIsTurbo, this._bIsAuto, this._iAutoTimes, false);
            // A nonzero auto count after the buttons are restored calls ResumeAuto(false).
            if (_iAutoTimes > 0)
            {
                this.ResumeAuto(false);
            }
        }

        /// <summary>
        /// Builds a 5-by-3 grid indexed as [column, row]. Each SymbolList fills one row across the
        /// columns from its Symbol array. Cells no entry covers stay null, and a null input gives
        /// null instead of an empty grid. Example: row 1 with symbols A to E fills grid[0,1]
        /// through grid[4,1].
        /// </summary>
        private System.String[,] BuildSymbolGridCopy(global::Dragons5Proto.SymbolList[] symbolLists)
        {
            if (symbolLists == null)
            {
                return null;
            }
            System.String[,] grid = new System.String[5, 3];
            for (int i = 0; i < symbolLists.Length; i++)
            {
                if (symbolLists[i].Symbol != null)
                {
                    for (int col = 0; col < symbolLists[i].Symbol.Length; col++)
                    {
                        // Rows outside 0 to 2 are pulled to the nearest edge row. Example: row 5
                        // writes into row 2, and row -1 writes into row 0.
                        int row = UnityEngine.Mathf.Clamp(symbolLists[i].row, 0, 2);
                        grid[col, row] = symbolLists[i].Symbol[col];
                    }
                }

            }
            return grid;
        }

        /// <summary>
        /// The bet may change only on this client's turn, with auto play off, in the Init or
        /// common-game state, and while the main reels are idle (status 0). Every other case
        /// returns false.
        /// </summary>
        internal bool CanChangeBetCopy()
        {
            bool canSpin = false;
            if (!this.isMyPlay())
            {
                return false;
            }
            if (this._bIsAuto)
            {
                return false;
            }
            if (this.CurGameStatus == GameState.enGameState_Init || this.CurGameStatus == GameState.enGameState_In_CommonGame)
            {
                if ((int)this.m_ScrollWhirlScp.CurStatus == 0)
                {
                    canSpin = true;
                }
            }
            return canSpin;
        }

        internal void CloseRuleWindowCopy()
        {
            if (this.m_RuleRoot != null)
            {
                global::UIManager.ScratchClosePage(global::GameUtility.Game.FiveDragonNew, global::UIManager.ScratchPageName.RulePage, 0);
                // The reference is dropped after closing so OpenRulePage builds a new rule page next time.
                this.m_RuleRoot = null;
            }
        }

        [System.Runtime.CompilerServices.SpecialName]
        internal int bgtt()
        {
            return this.asn;
        }

        [System.Runtime.CompilerServices.SpecialName]
        internal float GetTotalBet()
        {
            return this._iBetCount * this._iLineCount;
        }

        /// <summary>
        /// Toggles the exit confirmation. A first call opens an OK/Cancel box and a second call,
        /// for example a second Escape press, closes it. On this client's turn, leaving is refused
        /// while the free game runs.
        /// </summary>
        internal void RequestExit()
        {
            if (this.isMyPlay())
            {
                if (this.CurGameStatus == GameState.enGameState_In_SmallGame)
                {
                    this.ShowTips(global::RenteZo<global::LocManager>.GetInstance().GetText(global::FiveDragonTextId.KEY_EVROLIA_FREEGAME_LEAVE_LIMIT));
                    return;
                }
            }
            // A box that is still held is treated as open, so this call closes it instead of
            // stacking a second one.
            if (this._gTuichuBox != null)
            {
                global::UIManager.HidePage(global::UIManager.MessageBoxPagePath);
                this._gTuichuBox = null;
                return;
            }
            this._gTuichuBox = global::UIManager.ShowPage(global::UIManager.MessageBoxPagePath, false);
            global::UIMessageBoxPage messageBox = this._gTuichuBox.GetComponent<global::UIMessageBoxPage>();
            if (messageBox != null)
            {
                // The box reports its outcome to OnExitBoxResult.
                messageBox.SetMsgBox(global::enMessageBoxType.enMessageBoxType_OKCANCEL, global::RenteZo<global::LocManager>.GetInstance().GetText(global::GeneralTextId.KEY_NOTICE_TITLE), global::RenteZo<global::LocManager>.GetInstance().GetText(global::GeneralTextId.KEY_BACKPAGE_BACK_MAKESURE), new global::enMessageBoxCallBack(this.OnExitBoxResult));
            }

        }

        [System.Runtime.CompilerServices.SpecialName]
        private void SetSelectDragonNameCopy(string value)
        {
            this._sSelectDragonName = value;
        }

        [System.Runtime.CompilerServices.SpecialName]
        private void SetSelectDragonName(string value)
        {
            this._sSelectDragonName = value;
        }

        /// <summary>
        /// OnWhirlChange, which MyStart subscribes to the whirl script, does nothing when it is
        /// called. Neither does this copy.
        /// </summary>
        private void OnWhirlChange(UIWhirlScp.DisplayDirection state)
        {
        }

        private void OnWhirlChangeCopy(UIWhirlScp.DisplayDirection state)
        {
        }

        /// <summary>
        /// Shows the result of a gamble guess. The history is updated and the card is turned with
        /// the returned suit and value. Then the three amounts are animated on the same room-type
        /// scale as in OnGambleStart, and the new stake is stored for the next guess.
        /// </summary>
        private void OnGambleSelectResult(global::Dragons5Proto.SC_SUBS_GAMBLE_SELECT msg)
        {
            if (this.m_GambleScp != null)
            {
                this.m_GambleScp.SetHistory(msg.cardHistory);
                this.m_GambleScp.TurnCard((GambleColor)msg.selectNextCardSuit, msg.cardValue);

                // Example: an amount of 2000 with getRoomType() of 10 animates 200, 400 and 800.
                Int64 iCoinDiff = Game17NewDefine.ConvertToLong(msg.GambleAmount / this.getRoomType());
                this.m_GambleScp.AnimateAmount(iCoinDiff);
                this.m_GambleScp.AnimateColorToWin(iCoinDiff * 2);
                this.m_GambleScp.AnimateSuitToWin(iCoinDiff * 4);
            }
            this._lGambleAmount = msg.GambleAmount;
        }

        private void OnExitBoxResult(global::enMessageBoxCallBackEvent result)
        {
            // Only OK goes on to BackToLobby; any other result closes the prompt and forgets it.
            if (result == global::enMessageBoxCallBackEvent.OK)
            {
                this.BackToLobby();
            }
            else
            {
                global::UIManager.HidePage(global::UIManager.MessageBoxPagePath);
                this._gTuichuBox = null;
            }
        }

        /// <summary>
        /// Reveals the chosen card at posX and sets the chips from the server value. An award shows
        /// the jackpot title and runs the win through OnScrollWin. Without an award, the chips are
        /// only synced again. The gamble flag is taken from the message in both cases.
        /// </summary>
        private void OnTurnOverDragon(global::Dragons5Proto.SC_SUBS_GAME_JACKPOT_TURNOVER_DRAGON msg)
        {
            this.m_JackpotScp.TurnCard(msg.posX, msg.dragonSeqIndex, msg.dragon);
            this.m_PlayerInfoScp.SetServerChips(msg.curJetton);

            if (msg.bAward)
            {
                this.m_JackpotScp.SetWinTitle(msg.JackPotDragon);
                this.OnScrollWin(msg.totalWin, msg.jackPotScore);
            }
            else
            {
                this.m_PlayerInfoScp.SyncChipsFromServer(false);
            }
            this._bOpenGamble = msg.bOpenGamble;
        }

        /// <summary>
        /// Starts as true and is overwritten from each turnover and free-game message. IsGambleOpen
        /// reports it.
        /// </summary>
        private bool _bOpenGamble = true;
        /// <summary>
        /// Lines per spin. It goes into the spin request, the cost check and GetTotalBet.
        /// </summary>
        private int _iLineCount = 30;
        private float _roomType = 1f;
        private GameState _curGameStatus = GameState.enGameState_Init;
        private PlayerState _curPlayerStatus = PlayerState.enPlayerState_Init;

        /// <summary>
        /// -1 means no spin reply is awaited. RequestSpinCopy sets a real-time deadline here, and
        /// OnFreeGameStart clears it back to -1.
        /// </summary>
        private float _fLocalResendOrRecetStartTime = -1f;
        private int lineNume = 1;

        /// <summary>
        /// Accepts an incoming seq when the stored value equals seq, seq - 1 or seq - 2. Example:
        /// with 7 stored, seq 7, 8 or 9 is accepted, while seq 10 or 6 starts a revert.
        /// </summary>
        private bool ProcessNeedRevertGameCopy(int seq)
        {
            UnityEngine.Debug.LogError(("ISEQ:" + seq + ":" + this._getCurSeqID()));
            if (this._getCurSeqID() != seq && this._getCurSeqID() != seq - 1 && this._getCurSeqID() != seq - 2)
            {
                UnityEngine.Debug.LogError(("ProcessNeedRevertGame:" + seq + ":" + this._getCurSeqID()));
                // On a mismatch the stored seq is set to -1, NetManager.SetLastSendHeartBeatTime is given a time two seconds
                // from now and NetManager.SendRevertGame is called; true tells the caller not to apply the message.
                this._setCurSeqID(-1);
                global::NetManager.SetLastSendHeartBeatTime(UnityEngine.Time.realtimeSinceStartup + 2f);
                global::NetManager.SendRevertGame();
                return true;
            }
            // On acceptance the local sequence is moved to the server's value, so the next send
            // continues from it.
            this._setCurSeqID(seq);
            return false;
        }

        private void bguo()
        {
        }
        [System.Runtime.CompilerServices.SpecialName]
        internal int GetLineCount()
        {
            return this._iLineCount;
        }


        /// <summary>
        /// Wraps the win values in a JackpotWinRoutine iterator for BeginJackpotWin to run. Note
        /// the field mapping: totalWin goes to ScoreWin and winScore goes to JackpotWin.
        /// </summary>
        private System.Collections.IEnumerator RunJackpotWin(long totalWin, long winScore)
        {
            return new UIGame17NewRoot.JackpotWinRoutine
            {
                JackpotWin = winScore,
                ScoreWin = totalWin,
                Root = this
            };
        }

        public UIGame17NewRoot() { }

        /// <summary>
        /// Receives the red-envelope cell positions from the reel controller's onRedBagFlyEvent. It
        /// plays the fly animation on both views and the red-envelope sound once.
        /// </summary>
        internal void OnRedBagFly(int[][] positions)
        {
            if (this.m_FrameAniScp != null)
            {
                this.m_FrameAniScp.PlayRedBagFly(positions);
            }
            if (this.m_FrameAniScpV != null)
            {
                this.m_FrameAniScpV.PlayRedBagFly(positions);
            }
            global::RenteZo<global::SoundManager>.GetInstance().Play_SE_ByEnum<SoundEffect>(SoundEffect.FIVEDRAGON_WIN_REDBAG_FREEGAME);
        }

        private void OnPlayerLeave(global::Dragons5Proto.SC_SUBS_LEAVE msg)
        {
            // A leave message for another player's id clears the seat display and both totals, and
            // it hands the turn to this client.
            if (msg.levelPlayerId.CompareTo(global::RenteZo<global::LoginManager>.GetInstance().GetAccountBaseInfo().id) != 0)
            {
                this.SetPlayerStatus(PlayerState.enPlayerState_Init, System.String.Empty);
                this.m_GameTextScp._SetCurWinTotalScore(0);
                this.m_GameTextScp._SetCenterTotalCredit(0);
                this.SetMyPlayNow(true);
                return;
            }
            // For the local player any exit prompt and the page held by UIManager.NetTipsPage_PATH are closed first,
            // whatever the result.
            global::UIManager.HidePage(global::UIManager.MessageBoxPagePath);
            this._gTuichuBox = null;
            global::UIManager.HidePage(global::UIManager.NetTipsPage_PATH);
            if (msg.result)
            {
                // A jetton of -999999999 or less leaves the stored coin total as it is.
                if (msg.jetton > -999999999)
                {
                    global::RenteZo<global::LoginManager>.GetInstance().SetAllCoin(msg.jetton);
                }
                this._sKnickReason = msg.reason;
                // When the leave comes while the main reels are not idle (status other than 0) in
                // the common or free game, the kick is only flagged so that it can be carried out
                // after the scroll.
                if ((int)this.m_ScrollWhirlScp.CurStatus != 0)
                {
                    if (this.CurGameStatus == GameState.enGameState_In_CommonGame || this.CurGameStatus == GameState.enGameState_In_SmallGame)
                    {
                        this._bKnickFromServerForGetoutAfterScroll = true;
                        return;
                    }
                }
                // bMustOut leaves at once through ExitToHome; otherwise the leave is deferred in the same
                // way as a running scroll.
                if (msg.bMustOut)
                {
                    this.ExitToHome();
                    return;
                }
                this._bKnickFromServerForGetoutAfterScroll = true;
                return;
            }
            else
            {
                // A refused leave shows the server's reason as a tip, and the player stays in the
                // room.
                global::GameManager.ProcessUserBox(msg.reason, global::GameManager.ProcessEvent.enType_Tip, System.String.Empty);
            }
        }
        
        /// <summary>
        /// Shows the rule page again if it is held, and otherwise opens a new one and keeps its
        /// root.
        /// </summary>
        internal void OpenRulePageCopy()
        {
            if (this.m_RuleRoot != null)
            {
                this.m_RuleRoot.SetActive(true);
                return;
            }
            this.m_RuleRoot = global::UIManager.OpenScratchPage((int)global::GameUtility.Game.FiveDragonNew, global::UIManager.ScratchPageName.RulePage, 0);
        }

        /// <summary>
        /// Sets up the room in a fixed order. First the game ids, text, the NetManager sequence
        /// source and sound. Then the button callbacks and the reel and jackpot controllers. Then
        /// the global listeners, and only after them the table build from the room info.
        /// </summary>
        internal void MyStart()
        {
            this.SetGameId(17.ToString());
            global::RenteZo<global::LocManager>.GetInstance().Init<global::Game17NewManager>();
            // NetManager reads the logic sequence from _getCurSeqID, the same counter that every
            // send raises.
            global::NetManager.RegisterGetLogicSeq(new System.Func<int>(this._getCurSeqID));
            global::RenteZo<global::GameManager>.GetInstance().SetCurrentFunc(global::FuncType.enFunc_FiveDragonNew);
            global::RenteZo<global::GameManager>.GetInstance().Set_InMyGameID(1017.ToString());
            global::RenteZo<global::SoundManager>.GetInstance().AddSoundGroup(global::GameDefine.GameEnum.FiveDragonNew, typeof(global::FiveDragonNewSoundId));
            global::RenteZo<global::SoundManager>.GetInstance().Play_BGM_ByEnum<global::FiveDragonNewSoundId>(global::FiveDragonNewSoundId.FIVEDRAGON_BG_DRAGON, true);
            this._bKnickFromServerForGetoutAfterScroll = false;
            this.m_GameButtonScp.MyStart();
            // The button script asks back through these delegates: whether auto is on, to toggle
            // turbo, and how many auto spins were picked.
            this.m_GameButtonScp.onAutoClickCheck = new System.Func<bool>(this.IsAutoOn);
            this.m_GameButtonScp.onTurboClick = new System.Action(this.ToggleTurbo);
            this.m_GameButtonScp.onAutoSelectClick = new System.Action<int>(this.ApplyAutoTimes);
            this.m_ScrollWhirlScp.MyStart();
            this.m_ScrollWhirlScpV.MyStart();
            this.m_JackpotScp.MyStart();
            if (this.m_ScrollWhirlScp != null)
            {
                // The horizontal controller drives the scroll, win, red-envelope, recharge, sound
                // and lotus events. The vertical one below is hooked only for its scroll
                // animation.
                this.m_ScrollWhirlScp.onScrollStatusChangeEvent += new UIGame17NewScrollWhirlScp.ScrollStatusChangeDelegate(this.OnScrollStatusChanged);
                this.m_ScrollWhirlScp.onScrollWinEvent += new UIGame17NewScrollWhirlScp.ScrollWinDelegate(this.OnScrollWin);
                this.m_ScrollWhirlScp.onRedBagFlyEvent += new UIGame17NewScrollWhirlScp.RedBagFlyDelegate(this.OnRedBagFly);
                this.m_ScrollWhirlScp.onPlayRechargedEvent += new UIGame17NewScrollWhirlScp.RechargedAniDelegate(this.OnPlayRecharged);
                this.m_ScrollWhirlScp.onPlayScrollAniEvent += new UIGame17NewScrollWhirlScp.PlayScrollAniDelegate(this._ProcessScrollAniPlay);
                this.m_ScrollWhirlScp.onPlaySound += new UIGame17NewScrollWhirlScp.PlaySoundDelegate(this._playTongleSounds);
                this.m_ScrollWhirlScp.onPlayLianhuaEvent += new System.Action<bool>(this.ShowLianhua);
                this.m_ScrollWhirlScp.onSetLianhuaValueEvent += new System.Action<int, char>(this.SetLianhuaValue);
                this.m_ScrollWhirlScp.onStopFrameAniEvent += new System.Action(this.playTitleAnim);
            }
            if (this.m_ScrollWhirlScpV != null)
            {
                this.m_ScrollWhirlScpV.onPlayScrollAniEvent += new UIGame17NewScrollWhirlScp.PlayScrollAniDelegate(this.playVerticalWhirlScrollAnimation);
            }
            // The lobby list is cleared before events 9 and 14 are registered, and InitFromRoomInfo runs only
            // after eventCloseRuleWindow.
            global::RenteZo<global::LobbyManager>.GetInstance().GetBroadcastQueue().Clear();
            // Listener 9 feeds game logic messages to _onGameLogicEvent, and listener 14 sends
            // seat resets to OnRestSeatCallBack.
            global::RenteZo<global::GlobalEventNotify>.GetInstance().AddListener(9, new global::GlobalEventCallback(this._onGameLogicEvent));
            global::RenteZo<global::GlobalEventNotify>.GetInstance().AddListener(14, new global::GlobalEventCallback(this.OnRestSeatCallBack));
            this.eventCloseRuleWindow();
            this.InitFromRoomInfo();
            this.m_GameTextScp._ShowUITestInfo(System.String.Empty);
            if (this.m_WhrilScp != null)
            {
                this.m_WhrilScp.onWhirlChange += new UIWhirlScp.ChangeEvent(this.OnWhirlChange);
            }
        }

        private void ixy()
        {
        }

        /// <summary>
        /// Runs three timers each frame. A queued auto or free spin fires once _fAutoNextTime has
        /// passed, the reels are not spinning and no reply is awaited. In the common or Init state
        /// it fires only with auto on. In the free game it fires only while free spins remain.
        /// </summary>
        private void UpdateCopy()
        {
            if (this._fAutoNextTime != -1f && this._fAutoNextTime < UnityEngine.Time.realtimeSinceStartup && !this._bIsWhirlingNow && this._fLocalResendOrRecetStartTime == -1f)
            {
                if (this._curGameStatus == GameState.enGameState_In_CommonGame || this._curGameStatus == GameState.enGameState_Init)
                {
                    if (this._bIsAuto)
                    {
                        // The time is cleared before the request, so a single deadline starts at
                        // most one spin.
                        this._fAutoNextTime = -1f;
                        this.RequestSpin();
                    }
                }
                else if (this._curGameStatus == GameState.enGameState_In_SmallGame)
                {
                    if (this._iFreeTimes > 0)
                    {
                        this._fAutoNextTime = -1f;
                        this.sendFreeGameStart();
                    }
                }
            }

            // Jackpot pools are refreshed on Time.time, which stops with the time scale, unlike
            // the realtimeSinceStartup timers above; the interval is Game17NewDefine.UPDATE_JACKPOT_POOL_GAP, the same value used
            // for the spin deadline.
            if (this._fUpdateJackpotPoolTime < UnityEngine.Time.time)
            {
                this.sendJackpotPoolRequest();
                this._fUpdateJackpotPoolTime = UnityEngine.Time.time + Game17NewDefine.UPDATE_JACKPOT_POOL_GAP;
            }

            // Once the reply deadline passes, any queued spin is cancelled. The deadline itself
            // stays set, so the block above keeps waiting until something sets it back to -1, for
            // example OnFreeGameStart.
            if (_fLocalResendOrRecetStartTime != -1f && _fLocalResendOrRecetStartTime < UnityEngine.Time.realtimeSinceStartup)
            {
                if (this._curGameStatus == GameState.enGameState_In_CommonGame || this._curGameStatus == GameState.enGameState_Init)
                {
                    _fAutoNextTime = -1f;
                }
                else if (this._curGameStatus == GameState.enGameState_In_SmallGame)
                {
                    if (this._iFreeTimes > 0)
                    {
                        _fAutoNextTime = -1f;
                    }
                }
            }

            // Escape goes through the same toggle as the exit button.
            if (UnityEngine.Input.GetKeyDown(KeyCode.Escape))
            {
                this.RequestExit();
            }
        }

        internal void CloseGamblePage()
        {
            if (this.m_GambleRoot != null)
            {
                global::UIManager.ScratchClosePage(global::GameUtility.Game.FiveDragonNew, global::UIManager.ScratchPageName.ExtraPage, 1);
                this.m_GambleRoot = null;
                this.m_GambleScp = null;
            }
        }

        /// <summary>
        /// Shows the lotus elements. It returns early when both roots are missing, or when every
        /// root that exists is already active. showNow switches on the lotus and multiplier roots
        /// and plays the freeze frame. Otherwise EmptyRoutine is started in place of any earlier
        /// run.
        /// </summary>
        internal void ShowLianhuaCopy(bool showNow)
        {
            UnityEngine.Debug.Log("---------------SHow lian hua --------------------");
            if (this.m_FreeLianhuaRoot == null && this.m_FreeLianhuaRootV == null)
            {
                UnityEngine.Debug.Log("App error");
                return;
            }
            if ((this.m_FreeLianhuaRoot == null || this.m_FreeLianhuaRoot.activeSelf) && (this.m_FreeLianhuaRootV == null || this.m_FreeLianhuaRootV.activeSelf))
            {
                return;
            }
            if (showNow)
            {
                if (this.m_FreeLianhuaRoot != null)
                {
                    this.m_FreeLianhuaRoot.SetActive(true);
                }
                if (this.m_FreeLianhuaRootV != null)
                {
                    this.m_FreeLianhuaRootV.SetActive(true);
                }
                if (this.m_FrameAniScp != null)
                {
                    this.m_FrameAniScp.playOnceFreezeIntertevalByLianhuaFrame(true);
                }
                if (this.m_FrameAniScpV != null)
                {
                    this.m_FrameAniScpV.playOnceFreezeIntertevalByLianhuaFrame(true);
                }
                if (this.m_FreeMuliteRoot != null)
                {
                    this.m_FreeMuliteRoot.SetActive(true);
                }
                if (this.m_FreeMuliteRootV != null)
                {
                    this.m_FreeMuliteRootV.SetActive(true);
                }

            }
            else
            {
                if (this._freeGameShowLianhuaCor != null)
                {
                    this.StopCoroutine(this._freeGameShowLianhuaCor);
                }
                this._freeGameShowLianhuaCor = this.StartCoroutine(this.EmptyRoutine());
            }
        }

        /// <summary>
        /// Runs the jackpot win routine, stopping any earlier run first, so only one plays at a
        /// time.
        /// </summary>
        private void BeginJackpotWin(long totalWin, long winScore)
        {
            if (this._jackpotWinCor != null)
            {
                this.StopCoroutine(this._jackpotWinCor);
            }
            this._jackpotWinCor = this.StartCoroutine(this.RunJackpotWin(totalWin, winScore));
        }

        private int GetLogicSeqID()
        {
            return this._getCurSeqID();
        }
        /// <summary>
        /// Repeats OnRedBagFly: the fly animation on both views and the red-envelope sound.
        /// </summary>
        internal void OnRedBagFlyCopy(int[][] positions)
        {
            if (this.m_FrameAniScp != null)
            {
                this.m_FrameAniScp.PlayRedBagFly(positions);
            }
            if (this.m_FrameAniScpV != null)
            {
                this.m_FrameAniScpV.PlayRedBagFly(positions);
            }
            global::RenteZo<global::SoundManager>.GetInstance().Play_SE_ByEnum<global::FiveDragonNewSoundId>(global::FiveDragonNewSoundId.FIVEDRAGON_WIN_REDBAG_FREEGAME);
        }

        private void EnterSmallGameStateCopy()
        {
            this._setGameState(GameState.enGameState_In_SmallGame);
            this._updateAutoSpinText(false);
        }

        private bool ProcessNeedRevertGame(int seq)
        {
            // Same window as ProcessNeedRevertGameCopy: the stored seq must equal seq, seq - 1 or seq - 2.
            UnityEngine.Debug.LogError(("ISEQ:" + seq + ":" + this._getCurSeqID()));
            if (this._getCurSeqID() != seq && this._getCurSeqID() != seq - 1 && this._getCurSeqID() != seq - 2)
            {
                UnityEngine.Debug.LogError(("ProcessNeedRevertGame:" + seq + ":" + this._getCurSeqID()));
                this._setCurSeqID(-1);
                global::NetManager.SetLastSendHeartBeatTime(UnityEngine.Time.realtimeSinceStartup + 2f);
                global::NetManager.SendRevertGame();
                return true;
            }
            this._setCurSeqID(seq);
            return false;
        }

        internal void OnClickSpin()
        {
            // Same dispatch as OnClickSpinCopy: spin when idle in the common game, otherwise stop, skip or
            // settle by reel state.
            if ((int)this.m_ScrollWhirlScp.CurStatus == 0 && this.CurGameStatus == GameState.enGameState_In_CommonGame)
            {
                if (this.RequestSpin())
                {
                    this.m_GameButtonScp.SetBetState(false, this._bIsWhirlingNow, this._bIsTurbo, this._bIsAuto, this._iAutoTimes, false);
                }

            }
            else if (m_ScrollWhirlScp.CurStatus == UIGame17NewScrollWhirlScp.WhirlStatus.Scrolling)
            {
                if (this.m_ScrollWhirlScp != null)
                {
                    this.m_ScrollWhirlScp.Click2SuspendAction();
                }
                if (this.m_ScrollWhirlScpV != null)
                {
                    this.m_ScrollWhirlScpV.Click2SuspendAction();
                }

                if (this.isMyPlay())
                {
                    this.SendSetAutoTimes();
                }
            }
            else if (this.m_ScrollWhirlScp.CurStatus == UIGame17NewScrollWhirlScp.WhirlStatus.ScrollEnd)
            {
                if (this.m_ScrollWhirlScp != null)
                {
                    this.m_ScrollWhirlScp.RequestSuspendAction();
                }
                if (this.m_ScrollWhirlScpV != null)
                {
                    this.m_ScrollWhirlScpV.RequestSuspendAction();
                }

            }

            else if (this.m_ScrollWhirlScp.CurStatus == UIGame17NewScrollWhirlScp.WhirlStatus.Settlement)
            {
                if (this.m_FrameAniScp != null)
                {
                    this.m_FrameAniScp._StopCurFrameAni();
                }
                if (this.m_FrameAniScpV != null)
                {
                    this.m_FrameAniScpV._StopCurFrameAni();
                }

                if (this.m_ScrollWhirlScp != null)
                {
                    this.m_ScrollWhirlScp.HandlerScrollWin();
                }

                if (this.m_ScrollWhirlScpV != null)
                {
                    this.m_ScrollWhirlScpV.HandlerScrollWin();
                }
            }
        }

        /// <summary>
        /// Returns true in every case.
        /// </summary>
        internal bool IsHallRoomCopy()
        {
            return true;
        }

        /// <summary>
        /// Applies one free-spin result. It hides the bet menu, sets the chips, stops special
        /// rewards and clears the reply deadline, and then starts both reel views with the new grid
        /// and win lines. On a reconnect the stored server timestamp is left unchanged.
        /// </summary>
        private void OnFreeGameStart(global::Dragons5Proto.SC_SUBS_GAME_SMALLGAME_START msg, bool isReconnect)
        {
            this.m_GameButtonScp.HideBetMenuH();
            this.m_PlayerInfoScp.SetServerChips(msg.curJetton);
            this._StopAllSpecialReward();
            this._fLocalResendOrRecetStartTime = -1f;
            if (!isReconnect)
            {
                this._lLastServerTimestamp = msg.timestamp;
            }
            // Example: 10 free spins in total with 3 used leaves 7, which lets UpdateCopy send
            // further free spins.
            this._iFreeTimes = msg.curTotalFreeTimes - msg.curUseFreeTimes;
            // The total win is cumulative, so the reels are given the increase. Example: 500 now
            // after 300 before gives a difference of 200.
            long winDiff = msg.iTotalWinScore - this._lCurTotalWin;
            this._lCurTotalWin = msg.iTotalWinScore;
            this._setGameState(GameState.enGameState_In_SmallGame);
            this.showJackpotPage(msg.GrandScore, msg.MajorScore, msg.MinorScore, msg.MiniScore, true);
            // The centre credit shows bet times lines without the room-type factor.
            this.m_GameTextScp._SetCenterTotalCredit(System.Convert.ToInt64((this._iBetCount * this._iLineCount)));
            this.m_GameTextScp._SetPayLineNum(msg.PayLineNum);
            this.m_GameTextScp._SetFreeAddTrigger(msg.curUseFreeTimes, msg.curTotalFreeTimes);
            this._iFreeGameAllowTimes = msg.rmaindSelectDragonTimes;
            // A count of 1 or less leaves the sign as it was. The same test tells
            // StartPlayNoOtherResult whether red envelopes are in play.
            if (msg.RedEnvelopeTimes > 1)
            {
                this.SetLianhuaValue(msg.RedEnvelopeTimes, '+');
            }

            // The lotus roots are hidden before the reels restart, so ShowLianhuaCopy can show
            // them again when this spin needs them.
            if (this.m_FreeLianhuaRoot != null)
            {
                this.m_FreeLianhuaRoot.SetActive(false);
            }
            if (this.m_FreeLianhuaRootV != null)
            {
                this.m_FreeLianhuaRootV.SetActive(false);
            }
            // Each view gets its own grid built from the same message.
            this.m_ScrollWhirlScp.StartPlayNoOtherResult(this.BuildSymbolGrid(msg.iLineBolck), msg.RedEnvelopeTimes > 1);
            this.m_ScrollWhirlScp.SetWinData(msg.winPayLineInfo, this._lCurTotalWin, winDiff);
            this.m_ScrollWhirlScp.SetEndValue(msg.timestamp, this._bIsTurbo);

            if (this.m_ScrollWhirlScpV != null)
            {
                this.m_ScrollWhirlScpV.StartPlayNoOtherResult(this.BuildSymbolGrid(msg.iLineBolck), msg.RedEnvelopeTimes > 1);
                this.m_ScrollWhirlScpV.SetWinData(msg.winPayLineInfo, this._lCurTotalWin, winDiff);
                this.m_ScrollWhirlScpV.SetEndValue(msg.timestamp, this._bIsTurbo);
            }


            this._bIsFreeGameAdd = msg.bAddSmallGame;
            // A zero jackpot flag only writes a log line. No jackpot step is started from this
            // message.
            if (msg.bHaveJackPot == 0)
            {
                UnityEngine.Debug.Log("do nothing at jackpot ");
            }
            this._lFreeGameTotalWin = msg.iTotalWinScore;
            this._bOpenGamble = msg.bOpenGamble;

            // Builds a text record per winning line; odds are winScore times SelectMultiplier and
            // the win adds the _ProcessGetBetValueByPoint() bet factor. Example: winScore 5, multiplier 2 and _ProcessGetBetValueByPoint() of 3
            // give odds 10 and a win of 30.
            if (msg.winPayLineInfo != null)
            {
                System.String final = System.String.Empty;
                for (int i = 0; i < msg.winPayLineInfo.Length; i++)
                {
                    final += "Periode : - \n";

                    System.String temp = final;
                    final = temp + "Line : " + msg.winPayLineInfo[i].iLineNum + "\n";
                    final += "combination : " + msg.winPayLineInfo[i].WinSymbol + "\n";


                    final += "Bet amount : " + this._ProcessGetBetValueByPoint() + "\n";
                    final += "Odds : " + msg.winPayLineInfo[i].winScore * msg.winPayLineInfo[i].SelectMultiplier + "\n";
                    final += "Win total : " + msg.winPayLineInfo[i].winScore * msg.winPayLineInfo[i].SelectMultiplier * this._ProcessGetBetValueByPoint() + "\n";
                    final += "......................................\n";
                }
                m_GameTextScp._ShowUITestInfo(final);
            }
        }

        /// <summary>
        /// Passes the stored gamble amount to OnScrollWin as both arguments, total and win.
        /// </summary>
        private void ShowGambleAmountCopy()
        {
            this.OnScrollWin(this._lGambleAmount, this._lGambleAmount);
        }

        /// <summary>
        /// A start message without a dragon sequence is ignored. Otherwise rewards stop, auto play
        /// pauses, and the turnover state begins with the shown values.
        /// </summary>
        private void OnJackpotStartCopy(global::Dragons5Proto.SC_SUBS_GAME_START_JACKPOT msg)
        {
            if (msg.showDragonSeq == null)
            {
                return;
            }
            this._StopAllSpecialReward();
            this.PauseAuto();
            this._setGameState(GameState.enGameState_In_TURNOVER_DRAGON);
            this.m_JackpotScp.SetJackpotValues(msg.showDragonSeq);
        }
        /// <summary>
        /// Sends one spin request, or returns false without sending. It refuses when it is not this
        /// client's turn, when the reels are spinning, or when a free game or jackpot is pending.
        /// It also refuses when chips are short.
        /// </summary>
        internal bool RequestSpinCopy()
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
            // The cost of one spin is bet times lines times getRoomType(). Example: bet 0.5 and 30 lines
            // with getRoomType() of 10 need 150.
            if (!this.m_PlayerInfoScp.HasEnoughChips(System.Convert.ToInt64((this._iBetCount * this._iLineCount) * this.getRoomType())))
            {
                if (this._bIsAuto)
                {
                    // Running short of coins during auto play calls ResetAutoButtons before the shortage tip is
                    // shown.
                    this.ResetAutoButtons();
                }
                this.ShowTips(global::RenteZo<global::LocManager>.GetInstance().GetText(global::FiveDragonTextId.KEY_EVROLIA_TIPS_COIN_SHORTAGE));
                return false;
            }
            // The controls are locked as spinning before the request goes out.
            this.m_GameButtonScp.SetBetState(false, true, this._bIsTurbo, this._bIsAuto, this._iAutoTimes, false);
            // Auto play counts down one spin per request. Example: with 1 left, the count drops to
            // 0 and the spin is sent with bIsAuto true. The next call finds 0, switches auto off,
            // and still sends that spin with bIsAuto false.
            if (this._bIsAuto)
            {
                if (this._iAutoTimes <= 0)
                {
                    this._iAutoTimes = 0;
                    this._bIsAuto = false;
                }
                else
                {
                    this._iAutoTimes--;
                }
            }


            global::Dragons5Proto.CS_SUBS_GAME_START request = new global::Dragons5Proto.CS_SUBS_GAME_START();
            request.LineCount = this._iLineCount;
            // The bet is sent as ten times its value, as an integer. Example: 0.5 goes out as 5.
            request.iBet = Convert.ToInt32(this._iBetCount * 10);
            request.bIsAuto = this._bIsAuto;
            System.String json = global::UnityEngine.JsonUtility.ToJson(request);
            // Sub-command 1 starts a spin.
            int subCmd = 1;
            global::UIManager.SendGameMessage(global::ServerCmd.CMD_GAME_MESSAGE, this._getGameId(), subCmd, json);
            this._increaseSeqID();

            // Starts the wait deadline for the server reply; Update holds back the next auto or free
            // spin while this value is not -1.
            this._fLocalResendOrRecetStartTime = UnityEngine.Time.realtimeSinceStartup + Game17NewDefine.UPDATE_JACKPOT_POOL_GAP;

            return true;
        }

        /// <summary>
        /// Records the player state and sets the matching game state, then restores the scene that
        /// the server's content describes. Nothing happens when the player info script is missing.
        /// </summary>
        private void SetPlayerStatus(PlayerState state, string content)
        {
            if (!m_PlayerInfoScp)
            {
                return;
            }

            this._curPlayerStatus = state;
            switch (state)
            {
                case PlayerState.enPlayerState_Init:
                    this.m_PlayerInfoScp.HidePlayer();
                    this._setGameState(GameState.enGameState_In_CommonGame);
                    break;
                case PlayerState.enPlayerState_Sit:
                    this.m_PlayerInfoScp.RefreshChips(false);
                    this._setGameState(GameState.enGameState_In_CommonGame);
                    break;
                case PlayerState.enPlayerState_Playing_CommonGame_Show:
                    this.m_PlayerInfoScp.RefreshChips(false);
                    this._setGameState(GameState.enGameState_In_CommonGame);
                    this.OnCommonGameShowScene(content);
                    break;
                case PlayerState.enPlayerState_Playing_Small_Game_Show:
                    this.m_PlayerInfoScp.RefreshChips(false);
                    this._setGameState(GameState.enGameState_In_SmallGame);
                    this.RestoreFreeGameScene(content);
                    break;
                case PlayerState.enPlayerState_TurnOver_Dragon:
                    this.m_PlayerInfoScp.RefreshChips(false);
                    this._setGameState(GameState.enGameState_In_TURNOVER_DRAGON);
                    this.OnTurnOverDragonScene(content);
                    break;
                case PlayerState.enPlayerState_Gamble:
                    this.m_PlayerInfoScp.RefreshChips(false);
                    this._setGameState(GameState.enGameState_In_GAMBLE);
                    this.RestoreGambleScene(content);
                    break;
                // Offline only hides the player and keeps the current game state.
                case PlayerState.enPlayerState_OffLine:
                    this.m_PlayerInfoScp.HidePlayer();
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Flips turbo and redraws the bet buttons. The new flag reaches the reels through
        /// SetEndValue on the next free-spin result.
        /// </summary>
        private void ToggleTurbo()
        {
            this._bIsTurbo = !this._bIsTurbo;
            this.m_GameButtonScp.SetBetState(this._bIsMyPlayNow, this._bIsWhirlingNow, this._bIsTurbo, this._bIsAuto, this._iAutoTimes, false);
        }
    }
}
