/*
 * Runs the timed presentation sequences of a slot-style game screen: the free-game trigger, the
 * free-game total win, the jackpot start and win, and the gamble result. It also handles taps on
 * the reels and the jackpot card-turn server message. Each sequence is a hand-written IEnumerator
 * whose MoveNext reads State, sets it to -1, runs one step against the owning UIGame17NewRoot,
 * then yields a WaitForSeconds and stores the next State. The routines share the root's win
 * totals, free-game allowance and state flags. Every routine that reaches its last step sets a
 * game state, and three of them end with ExitToHome when _bKnickFromServerForGetoutAfterScroll is
 * set.
 */
using Dragons5Proto;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Game17New {
    using SoundEffect = FiveDragonNewSoundId;
    internal sealed partial class UIGame17NewRoot : MonoBehaviour {
        /// <summary>
        /// Acts on a tap by the status of the main reel set m_ScrollWhirlScp alone; the V reel set
        /// follows that status and is never queried. Scrolling asks both sets for
        /// Click2SuspendAction and ScrollEnd asks for RequestSuspendAction. Any status other than
        /// the three tested does nothing.
        /// </summary>
        internal void HandleScrollState() {
            if (m_ScrollWhirlScp.CurStatus == UIGame17NewScrollWhirlScp.WhirlStatus.Scrolling) {
                if (m_ScrollWhirlScp != null) {
                    m_ScrollWhirlScp.Click2SuspendAction();
                }
                // The V reel set is optional; when it exists it gets the same action as the main
                // set.
                if (m_ScrollWhirlScpV != null) {
                    m_ScrollWhirlScpV.Click2SuspendAction();
                }
            } else if (m_ScrollWhirlScp.CurStatus == UIGame17NewScrollWhirlScp.WhirlStatus.ScrollEnd) {
                if (m_ScrollWhirlScp != null) {
                    m_ScrollWhirlScp.RequestSuspendAction();
                }
                if (m_ScrollWhirlScpV != null) {
                    m_ScrollWhirlScpV.RequestSuspendAction();
                }
            } else if (m_ScrollWhirlScp.CurStatus == UIGame17NewScrollWhirlScp.WhirlStatus.Settlement) {
                // In Settlement the frame animations get _StopCurFrameAni before either reel set gets HandlerScrollWin.
                if (m_FrameAniScp != null) {
                    m_FrameAniScp._StopCurFrameAni();
                }
                if (m_FrameAniScpV != null) {
                    m_FrameAniScpV._StopCurFrameAni();
                }
                if (m_ScrollWhirlScp != null) {
                    m_ScrollWhirlScp.HandlerScrollWin();
                }
                if (m_ScrollWhirlScpV != null) {
                    m_ScrollWhirlScpV.HandlerScrollWin();
                }
            }
        }
        private void OnJackpotTurnover(SC_SUBS_GAME_JACKPOT_TURNOVER_DRAGON message) {
            // The card at posX is revealed and the server chip value is stored before either
            // branch below reads the chips.
            m_JackpotScp.TurnCard(message.posX, message.dragonSeqIndex, message.dragon);
            m_PlayerInfoScp.SetServerChips(message.curJetton);
            // Only an awarding pick calls OnScrollWin with the total win and the jackpot score; otherwise
            // SyncChipsFromServer(false) is called. The credit display takes curJetton in both cases.
            if (message.bAward) {
                m_JackpotScp.SetWinTitle(message.JackPotDragon);
                OnScrollWin(message.totalWin, message.jackPotScore);
            } else {
                m_PlayerInfoScp.SyncChipsFromServer(false);
            }
            // This is stored after the award handling, so OnScrollWin runs while _bOpenGamble still holds
            // its earlier value.
            _bOpenGamble = message.bOpenGamble;
        }
        /// <summary>
        /// Read-only view of _curPlayerStatus; there is no setter here, so the value only changes
        /// through the field.
        /// </summary>
        internal PlayerState CurrentPlayerStatus {
            get {
                return _curPlayerStatus;
            }
        }

        /// <summary>
        /// Free-game trigger sequence, run as three timed steps. Step 0 locks the bet controls,
        /// syncs chips and zeroes the win counter, then waits Game17NewDefine.bvx. Step 1 plays the
        /// trigger animation on the coin positions, then waits 4 s. Step 2 updates the remaining
        /// count and, when HasFreeGames is set, enters dragon selection. Root must be assigned
        /// before the first MoveNext, because every step dereferences it.
        /// </summary>
        private sealed class FreeGameStartRoutine : IEnumerator, System.IDisposable, IEnumerator<object> {
            /// <summary>
            /// Filled in step 1 from FindCoinSymbolPsForBonusGame and passed unchanged to both
            /// frame sets.
            /// </summary>
            internal int[] ReelPositions;
            /// <summary>
            /// Set by the creator; when false, step 2 only updates the remaining count and clears
            /// _bIsFreeGameWill, without changing game state.
            /// </summary>
            internal bool HasFreeGames;
            internal UIGame17NewRoot Root;
            internal object CurrentValue;
            /// <summary>
            /// Set by Dispose or Cancel. A step already running still finishes and yields, but with
            /// this set the next State is not stored, so the following MoveNext returns false.
            /// </summary>
            internal bool IsDisposed;
            /// <summary>
            /// Step index: 0, the int default, runs the first step, and -1 means finished or
            /// disposed. Because MoveNext writes -1 before running a step, an exception inside a
            /// step leaves the routine ended.
            /// </summary>
            internal int State;

            [System.Diagnostics.DebuggerHiddenAttribute]
            public void Dispose() {
                // Setting State to -1 makes the next MoveNext fall to the default path and return
                // false.
                this.IsDisposed = true;
                this.State = -1;
            }
            /// <summary>
            /// Holds the last yielded WaitForSeconds, and null before the first MoveNext.
            /// </summary>
            object IEnumerator.Current {
                [System.Diagnostics.DebuggerHiddenAttribute]
                get {
                    return this.CurrentValue;
                }
            }

            private object GetCurrentObject() {
                return this.CurrentValue;
            }

            object IEnumerator<object>.Current {
                [System.Diagnostics.DebuggerHiddenAttribute]
                get {
                    return this.CurrentValue;
                }
            }

            /// <summary>
            /// Same effect as Dispose, under a name that callers can use directly.
            /// </summary>
            public void Cancel() {
                this.IsDisposed = true;
                this.State = -1;
            }
            /// <summary>
            /// Plain alias for MoveNext, returning its result unchanged.
            /// </summary>
            public bool Advance() {
                return this.MoveNext();
            }

            private object GetCurrentValue() {
                return this.CurrentValue;
            }

            [System.Diagnostics.DebuggerHiddenAttribute]
            public FreeGameStartRoutine() { }
            public bool MoveNext() {
                int state = this.State;
                this.State = -1;
                switch (state) {
                case 0:
                    // Puts the bet controls into their non-betting state, passing the root's
                    // current whirl, turbo, auto and auto-count flags through unchanged.
                    this.Root.m_GameButtonScp.SetBetState(false, this.Root._bIsWhirlingNow, this.Root._bIsTurbo, this.Root._bIsAuto, this.Root._iAutoTimes, false);
                    this.Root.m_PlayerInfoScp.SyncChipsFromServer(true);
                    this.Root.m_GameTextScp._CountUpCurWinTotalScore(0d, 0f, true);
                    // The first delay length comes from Game17NewDefine.bvx and is shared with
                    // FreeWinRoutine's first step.
                    this.CurrentValue = new WaitForSeconds(Game17NewDefine.bvx);
                    if (!this.IsDisposed) {
                        this.State = 1;
                    }
                    return true;
                case 1:
                    // Coin positions are read only from the main reel set, and the same array
                    // drives both frame sets.
                    this.ReelPositions = this.Root.m_ScrollWhirlScp.FindCoinSymbolPsForBonusGame();
                    this.Root.m_FrameAniScp.PlayFreeGameTrigger(this.ReelPositions);
                    if (this.Root.m_FrameAniScpV != null) {
                        this.Root.m_FrameAniScpV.PlayFreeGameTrigger(this.ReelPositions);
                    }
                    this.CurrentValue = new WaitForSeconds(4f);
                    if (!this.IsDisposed) {
                        this.State = 2;
                    }
                    return true;
                case 2:
                    // The remaining count is first shown from _iFreeGameAllowTimes. When
                    // HasFreeGames is set it is overwritten with 1 in the same step, so an
                    // allowance of 5 ends up showing 1.
                    this.Root.m_GameTextScp._SetLRemainTriggerTime(this.Root._iFreeGameAllowTimes);
                    if (this.HasFreeGames) {
                        this.Root._StopAllSpecialReward();
                        this.Root._setGameState(GameState.enGameState_In_Select_Dragons);
                        this.Root.m_GameTextScp._SetLRemainTriggerTime(1);
                        this.Root._iFreeTimes = 1;
                        RenteZo<SoundManager>.GetInstance().Play_SE_ByEnum<SoundEffect>(SoundEffect.FIVEDRAGON_CHOOSE_OVER);
                    }
                    // Cleared on both branches, so the pending free-game flag is off once this
                    // routine reaches its last step.
                    this.Root._bIsFreeGameWill = false;
                    this.State = -1;
                    break;
                }
                // Reached after step 2 and for State -1, so a finished or disposed routine keeps
                // returning false.
                return false;
            }

            [System.Diagnostics.DebuggerHiddenAttribute]
            public void Reset() {
                // Restarting is not supported; a new instance with State 0 replays the sequence.
                throw new System.NotSupportedException();
            }
            public void ResetUnsupported() {
                throw new System.NotSupportedException();
            }
        }

        /// <summary>
        /// Free-game end sequence. It shows a total-win panel only when the allowance is used up
        /// and something was won, then either returns to the common game or goes back to dragon
        /// selection. Example: with _iFreeGameAllowTimes 2, step 1 skips the panel and step 3
        /// returns to selection showing 2 remaining. With allowance 0 and _lFreeGameTotalWin 0,
        /// step 1 runs step 3 at once in the same call.
        /// </summary>
        private sealed class FreeWinRoutine : IEnumerator, System.IDisposable, IEnumerator<object> {
            internal UIGame17NewRoot Root;
            internal object CurrentValue;
            internal bool IsDisposed;
            internal int State;

            [System.Diagnostics.DebuggerHiddenAttribute]
            public FreeWinRoutine() { }
            object IEnumerator.Current {
                [System.Diagnostics.DebuggerHiddenAttribute]
                get {
                    return this.CurrentValue;
                }
            }

            public void ResetUnsupported() {
                throw new System.NotSupportedException();
            }
            public bool Advance() {
                return this.MoveNext();
            }

            [System.Diagnostics.DebuggerHiddenAttribute]
            public void Dispose() {
                this.IsDisposed = true;
                this.State = -1;
            }
            public void Cancel() {
                this.IsDisposed = true;
                this.State = -1;
            }
            public bool MoveNext() {
                int state = this.State;
                this.State = -1;
                if (state == 0) {
                    // Without the free-win panel the routine ends at once, and none of the later
                    // state changes happen.
                    if (this.Root.m_FreeWinRoot == null) {
                        return false;
                    }
                    this.CurrentValue = new WaitForSeconds(Game17NewDefine.bvx);
                    if (!this.IsDisposed) {
                        this.State = 1;
                    }
                    return true;
                }
                if (state == 1) {
                    // Both conditions must hold to show the panel. An allowance of 0 with a total
                    // of 0 skips it, and so does any positive allowance.
                    if (this.Root._iFreeGameAllowTimes <= 0 && this.Root._lFreeGameTotalWin > 0L) {
                        this.Root.m_FreeWinRoot.SetActive(value: true);
                        if (this.Root.m_FreeWinRootV != null) {
                            this.Root.m_FreeWinRootV.SetActive(value: true);
                        }
                        // The total shown is _lFreeGameTotalWin divided by getRoomType(), formatted by
                        // Game17NewDefine.ConvertToLong.
                        this.Root.m_GameTextScp._SetFreeGameTotalWin(Game17NewDefine.ConvertToLong(this.Root._lFreeGameTotalWin / this.Root.getRoomType()));
                        RenteZo<SoundManager>.GetInstance().Play_SE_ByEnum<SoundEffect>(SoundEffect.FIVEDRAGON_FREEGAME_OVER);
                        // The panel stays up for bwb and then bvz, two separate waits taken in
                        // steps 1 and 2.
                        this.CurrentValue = new WaitForSeconds(Game17NewDefine.bwb);
                        if (!this.IsDisposed) {
                            this.State = 2;
                        }
                        return true;
                    }
                    // Switches to the closing step without yielding, so hiding and the state
                    // change happen in this same MoveNext.
                    state = 3;
                }
                if (state == 2) {
                    this.CurrentValue = new WaitForSeconds(Game17NewDefine.bvz);
                    if (!this.IsDisposed) {
                        this.State = 3;
                    }
                    return true;
                }
                // Covers State -1 after completion or disposal and any unknown value.
                if (state != 3) {
                    return false;
                }
                // The main panel is hidden without a null check, which relies on the check made in
                // step 0.
                this.Root.m_FreeWinRoot.SetActive(value: false);
                if (this.Root.m_FreeWinRootV != null) {
                    this.Root.m_FreeWinRootV.SetActive(value: false);
                }
                this.Root._StopAllSpecialReward();
                // Re-tests the allowance to choose between ending free games and returning to
                // dragon selection.
                if (this.Root._iFreeGameAllowTimes <= 0) {
                    this.Root.m_PlayerInfoScp.SyncChipsFromServer(true);
                    // The free-game total is zeroed only when free games end, after it has been
                    // shown, so a return to selection keeps accumulating.
                    this.Root._lFreeGameTotalWin = 0L;
                    // The current total win is shown scaled the same way as the free-game total,
                    // and the gamble button is enabled only when _lCurTotalWin is positive.
                    this.Root.m_GameTextScp._SetCurWinTotalScore(Game17NewDefine.ConvertToLong(this.Root._lCurTotalWin / this.Root.getRoomType()));
                    this.Root._setGameState(GameState.enGameState_In_CommonGame);
                    this.Root.m_GameButtonScp.SetGambleBtn(this.Root._lCurTotalWin > 0L);
                    this.Root.RestoreButtonState();
                    this.Root.SetSelectDragonName(string.Empty);
                } else {
                    // While allowance remains, the game goes back to dragon selection with
                    // _iFreeTimes reset to 1.
                    this.Root._setGameState(GameState.enGameState_In_Select_Dragons);
                    this.Root.m_GameTextScp._SetLRemainTriggerTime(this.Root._iFreeGameAllowTimes);
                    this.Root._iFreeTimes = 1;
                }
                // A server kick that was deferred until the spin finished is carried out only
                // after the game state has been settled.
                if (this.Root._bKnickFromServerForGetoutAfterScroll) {
                    this.Root.ExitToHome();
                }
                return false;
            }
            private object GetCurrentValue() {
                return this.CurrentValue;
            }

            private object GetCurrentObject() {
                return this.CurrentValue;
            }

            [System.Diagnostics.DebuggerHiddenAttribute]
            public void Reset() {
                throw new System.NotSupportedException();
            }

            object IEnumerator<object>.Current {
                [System.Diagnostics.DebuggerHiddenAttribute]
                get {
                    return this.CurrentValue;
                }
            }
        }

        /// <summary>
        /// Jackpot entry sequence. Step 0 ends at once if m_JackpotRoot is null, otherwise it
        /// branches on HasGamble. With HasGamble it locks bets, waits 1.5 s, then syncs chips and
        /// zeroes the win counter before the trigger. Without it, it goes straight to the trigger
        /// step. The last step sets up the jackpot texts, enters the turnover-dragon state and
        /// sends the turnover request.
        /// </summary>
        private sealed class JackpotStartRoutine : IEnumerator, System.IDisposable, IEnumerator<object> {
            /// <summary>
            /// Selects the longer opening path, which adds the chip sync and the win-counter reset.
            /// </summary>
            internal bool HasGamble;
            /// <summary>
            /// Filled in step 2 from FindCoinSymbolPsToGoJackpot; only the first two entries are
            /// read.
            /// </summary>
            internal int[] ReelPositions;
            internal UIGame17NewRoot Root;
            internal object CurrentValue;
            internal bool IsDisposed;
            internal int State;

            [System.Diagnostics.DebuggerHiddenAttribute]
            public JackpotStartRoutine() { }
            private object GetCurrentValue() {
                return this.CurrentValue;
            }
            public bool MoveNext() {
                int state = this.State;
                this.State = -1;
                if (state == 0) {
                    if (this.Root.m_JackpotRoot == null) {
                        return false;
                    }
                    if (this.HasGamble) {
                        this.Root.m_GameButtonScp.SetBetState(false, this.Root._bIsWhirlingNow, this.Root._bIsTurbo, this.Root._bIsAuto, this.Root._iAutoTimes, false);
                        this.CurrentValue = new WaitForSeconds(1.5f);
                        if (!this.IsDisposed) {
                            this.State = 1;
                        }
                        return true;
                    }
                    // The no-gamble path moves to step 2 in the same call, so the trigger sound
                    // and animation start with no delay.
                    state = 2;
                }
                if (state == 1) {
                    this.Root.m_PlayerInfoScp.SyncChipsFromServer(true);
                    this.Root.m_GameTextScp._CountUpCurWinTotalScore(0d, 0f, true);
                    this.CurrentValue = new WaitForSeconds(Game17NewDefine.bwc);
                    if (!this.IsDisposed) {
                        this.State = 2;
                    }
                    return true;
                }
                if (state == 2) {
                    RenteZo<SoundManager>.GetInstance().Play_SE_ByEnum<SoundEffect>(SoundEffect.FIVEDRAGON_GAMBLE_TRIGGER);
                    this.ReelPositions = this.Root.m_ScrollWhirlScp.FindCoinSymbolPsToGoJackpot();
                    if (this.Root.m_FrameAniScp != null) {
                        // FindCoinSymbolPsToGoJackpot must return at least two entries; the first two go to PlayJackpotTrigger on each
                        // frame set that exists.
                        this.Root.m_FrameAniScp.PlayJackpotTrigger(this.ReelPositions[0], this.ReelPositions[1]);
                        this.Root.m_FrameAniScp.PlayJackpotShow();
                    }
                    if (this.Root.m_FrameAniScpV != null) {
                        this.Root.m_FrameAniScpV.PlayJackpotTrigger(this.ReelPositions[0], this.ReelPositions[1]);
                        this.Root.m_FrameAniScpV.PlayJackpotShow();
                    }
                    // Waits Game17NewDefine.bvp while the trigger and jackpot show play.
                    this.CurrentValue = new WaitForSeconds(Game17NewDefine.bvp);
                    if (!this.IsDisposed) {
                        this.State = 3;
                    }
                    return true;
                }
                if (state == 3) {
                    this.Root._StopAllSpecialReward();
                    // Total bet is bet count times line count; for example, 50 and 25 give 1250.
                    this.Root.m_GameTextScp._SetJackpotTotalBet(System.Convert.ToInt64(this.Root._iBetCount * this.Root._iLineCount));
                    this.Root.m_GameTextScp._SetJackpotStageWin(0L);
                    // The turnover-dragon state is set before SendJackpotTurnOver, so the screen
                    // is already in that state when the request goes out.
                    this.Root._setGameState(GameState.enGameState_In_TURNOVER_DRAGON);
                    this.Root.SendJackpotTurnOver();
                    this.Root._bIsJackpotWIll = false;
                }
                return false;
            }

            [System.Diagnostics.DebuggerHiddenAttribute]
            public void Dispose() {
                this.IsDisposed = true;
                this.State = -1;
            }
            public void ResetUnsupported() {
                throw new System.NotSupportedException();
            }
            public bool Advance() {
                return this.MoveNext();
            }

            object IEnumerator.Current {
                [System.Diagnostics.DebuggerHiddenAttribute]
                get {
                    return this.CurrentValue;
                }
            }

            [System.Diagnostics.DebuggerHiddenAttribute]
            public void Reset() {
                throw new System.NotSupportedException();
            }
            public void Cancel() {
                this.IsDisposed = true;
                this.State = -1;
            }
            private object GetCurrentObject() {
                return this.CurrentValue;
            }

            object IEnumerator<object>.Current {
                [System.Diagnostics.DebuggerHiddenAttribute]
                get {
                    return this.CurrentValue;
                }
            }
        }

        /// <summary>
        /// Jackpot win presentation in four steps. It opens the win root, shows the effects, then
        /// plays the win sound and effects while filling the jackpot and score texts. Last it stops
        /// the shows and returns to the common game. JackpotWin and ScoreWin must be set before the
        /// first MoveNext.
        /// </summary>
        private sealed class JackpotWinRoutine : IEnumerator, System.IDisposable, IEnumerator<object> {
            /// <summary>
            /// Shown as-is by _SetJackpotWin, with no room-type scaling.
            /// </summary>
            internal long JackpotWin;
            /// <summary>
            /// Shown both as the jackpot score win and, in the last step, as the current total win.
            /// </summary>
            internal long ScoreWin;
            internal UIGame17NewRoot Root;
            internal object CurrentValue;
            internal bool IsDisposed;
            internal int State;

            private object GetCurrentValue() {
                return this.CurrentValue;
            }
            public bool MoveNext() {
                int state = this.State;
                this.State = -1;
                switch (state) {
                case 0:
                    // When m_JackpotScp is null the routine ends here, and no later step or state
                    // change runs.
                    if (this.Root.m_JackpotScp == null) {
                        return false;
                    }
                    this.Root.m_JackpotScp.ShowWinRoot();
                    // A fixed 0.8 s separates opening the win root from showing its effects.
                    this.CurrentValue = new WaitForSeconds(0.8f);
                    if (!this.IsDisposed) {
                        this.State = 1;
                    }
                    return true;
                case 1:
                    this.Root.m_JackpotScp.ShowWinEffects();
                    this.CurrentValue = new WaitForSeconds(Game17NewDefine.bwe);
                    if (!this.IsDisposed) {
                        this.State = 2;
                    }
                    return true;
                case 2:
                    RenteZo<SoundManager>.GetInstance().Play_SE_ByEnum<SoundEffect>(SoundEffect.FIVEDRAGON_GAMBLE_WIN);
                    this.Root.m_JackpotScp.PlayWinEffects();
                    if (this.Root.m_FrameAniScp != null) {
                        this.Root.m_FrameAniScp.PlayJackpotShow();
                    }
                    if (this.Root.m_FrameAniScpV != null) {
                        this.Root.m_FrameAniScpV.PlayJackpotShow();
                    }
                    // Both win texts are set together with the effects starting, then held for
                    // Game17NewDefine.bwg.
                    this.Root.m_GameTextScp._SetJackpotWin(this.JackpotWin);
                    this.Root.m_GameTextScp._SetJackpotScoreWin(this.ScoreWin);
                    this.CurrentValue = new WaitForSeconds(Game17NewDefine.bwg);
                    if (!this.IsDisposed) {
                        this.State = 3;
                    }
                    return true;
                case 3:
                    if (this.Root.m_FrameAniScp != null) {
                        this.Root.m_FrameAniScp.StopJackpotShow();
                    }
                    if (this.Root.m_FrameAniScpV != null) {
                        this.Root.m_FrameAniScpV.StopJackpotShow();
                    }
                    // The frame effects get StopJackpotShow before the jackpot view is closed and the game
                    // returns to the common state.
                    this.Root.m_JackpotScp.StopAllAnimations();
                    this.Root._StopAllSpecialReward();
                    // The current total win takes ScoreWin directly, unlike the free-win and
                    // gamble routines, which divide by getRoomType().
                    this.Root.m_GameTextScp._SetCurWinTotalScore(this.ScoreWin);
                    this.Root.m_PlayerInfoScp.SyncChipsFromServer(true);
                    this.Root._setGameState(GameState.enGameState_In_CommonGame);
                    // The gamble button depends on the root's _lCurTotalWin and not on ScoreWin.
                    this.Root.m_GameButtonScp.SetGambleBtn(this.Root._lCurTotalWin > 0f);
                    this.Root.RestoreButtonState();
                    if (this.Root._bKnickFromServerForGetoutAfterScroll) {
                        this.Root.ExitToHome();
                    }
                    break;
                }
                return false;
            }
            object IEnumerator.Current {
                [System.Diagnostics.DebuggerHiddenAttribute]
                get {
                    return this.CurrentValue;
                }
            }

            object IEnumerator<object>.Current {
                [System.Diagnostics.DebuggerHiddenAttribute]
                get {
                    return this.CurrentValue;
                }
            }

            [System.Diagnostics.DebuggerHiddenAttribute]
            public void Dispose() {
                this.IsDisposed = true;
                this.State = -1;
            }
            public void ResetUnsupported() {
                throw new System.NotSupportedException();
            }

            private object GetCurrentObject() {
                return this.CurrentValue;
            }

            [System.Diagnostics.DebuggerHiddenAttribute]
            public void Reset() {
                throw new System.NotSupportedException();
            }
            public bool Advance() {
                return this.MoveNext();
            }

            [System.Diagnostics.DebuggerHiddenAttribute]
            public JackpotWinRoutine() { }
            public void Cancel() {
                this.IsDisposed = true;
                this.State = -1;
            }
        }

        /// <summary>
        /// Gamble result sequence. With a positive _lGambleAmount it shows the win and animates the
        /// amount leaving, then syncs chips after the gamble, then closes. With zero or less it
        /// closes in the first call. Example: _lGambleAmount 0 runs step 2 at once and shows
        /// ConvertToLong of 0 as the current win. If m_GambleScp is null, step 0 skips every
        /// display change and only applies the kick check.
        /// </summary>
        private sealed class FreeGameCoroutine : IEnumerator, System.IDisposable, IEnumerator<object> {
            internal UIGame17NewRoot Root;
            internal object CurrentValue;
            internal bool IsDisposed;
            internal int State;

            object IEnumerator<object>.Current {
                [System.Diagnostics.DebuggerHiddenAttribute]
                get {
                    return this.CurrentValue;
                }
            }

            private object GetCurrentValue() {
                return this.CurrentValue;
            }
            public bool Advance() {
                return this.MoveNext();
            }

            object IEnumerator.Current {
                [System.Diagnostics.DebuggerHiddenAttribute]
                get {
                    return this.CurrentValue;
                }
            }

            [System.Diagnostics.DebuggerHiddenAttribute]
            public void Reset() {
                throw new System.NotSupportedException();
            }

            [System.Diagnostics.DebuggerHiddenAttribute]
            public void Dispose() {
                this.IsDisposed = true;
                this.State = -1;
            }

            [System.Diagnostics.DebuggerHiddenAttribute]
            public FreeGameCoroutine() { }
            public void Cancel() {
                this.IsDisposed = true;
                this.State = -1;
            }
            public bool MoveNext() {
                int state = this.State;
                this.State = -1;
                // State 0 has three outcomes: yield to step 1, fall into step 2, or, with no
                // gamble script, skip straight to the kick check at the end.
                if (state == 0) {
                    if (this.Root.m_GambleScp != null) {
                        if (this.Root._lGambleAmount > 0L) {
                            // Both gamble displays take _lGambleAmount divided by getRoomType(), and the
                            // other gamble display is reset to zero.
                            this.Root.m_GambleScp.ShowGambleWin((long)(this.Root._lGambleAmount / this.Root.getRoomType()));
                            this.Root.m_GambleScp.SetLeaveWin(0L);
                            // The same scaled amount goes to AnimateLeaveWin right after
                            // SetLeaveWin(0), so the count-up starts from zero.
                            this.Root.m_GambleScp.AnimateLeaveWin(this.Root._lGambleAmount / this.Root.getRoomType());
                            this.CurrentValue = new WaitForSeconds(Game17NewDefine.bwo);
                            if (!this.IsDisposed) {
                                this.State = 1;
                            }
                            return true;
                        }
                        // A non-positive amount skips both waits and the chip sync and closes in
                        // this call.
                        state = 2;
                    }
                } else if (state == 1) {
                    // Chips are synced only on the win path, after the win display has had
                    // Game17NewDefine.bwo to show.
                    this.Root.SyncChipsAfterGamble();
                    this.CurrentValue = new WaitForSeconds(Game17NewDefine.bwk);
                    if (!this.IsDisposed) {
                        this.State = 2;
                    }
                    return true;
                }
                if (state == 2) {
                    // Only reached once step 0 has found m_GambleScp non-null, so this unchecked
                    // use relies on that earlier test.
                    this.Root.m_GambleScp.HideGambleWin();
                    this.Root._StopAllSpecialReward();
                    this.Root._setGameState(GameState.enGameState_In_CommonGame);
                    // The closing win shown is the gamble amount, scaled by getRoomType() and formatted by
                    // Game17NewDefine.ConvertToLong.
                    this.Root.m_GameTextScp._SetCurWinTotalScore(Game17NewDefine.ConvertToLong(this.Root._lGambleAmount / this.Root.getRoomType()));
                    this.Root.RestoreButtonState();
                } else if (state != 0) {
                    return false;
                }
                // Reached from step 2 and from step 0 with a null gamble script, so a deferred
                // kick still runs in both cases.
                if (this.Root._bKnickFromServerForGetoutAfterScroll) {
                    this.Root.ExitToHome();
                }
                return false;
            }
            private object GetCurrentObject() {
                return this.CurrentValue;
            }
            public void ResetUnsupported() {
                throw new System.NotSupportedException();
            }
        }

        private sealed partial class LianhuaRoutine : IEnumerator, System.IDisposable, IEnumerator<object> {
            /// <summary>
            /// The screen this routine acts on.
            /// </summary>
            internal UIGame17NewRoot Owner;
            /// <summary>
            /// This field holds the value returned through IEnumerator.Current below.
            /// </summary>
            internal object Current;
            internal bool IsDisposed;
            internal int State;
            object IEnumerator.Current {
                [System.Diagnostics.DebuggerHiddenAttribute]
                get {
                    return this.Current;
                }
            }
        }
    }
}
