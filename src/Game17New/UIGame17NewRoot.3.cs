using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

//5龙游戏
namespace Game17New
{
    internal sealed partial class UIGame17NewRoot : MonoBehaviour
    {
        private void bguv(int seq, System.Object data)
        {
            global::ClientProto.SC_CMD_ROOM_ENTER_body enterBody = global::RenteZo<global::LobbyManager>.GetInstance().bjy();
            if (enterBody == null)
            {
                return;
            }
            if (enterBody.isReconnect)
            {
                global::ClientProto.FixRoomInfo roomInfo = enterBody.roomInfo;
                global::Dragons5Proto.TableInfo tableInfo = global::UnityEngine.JsonUtility.FromJson<global::Dragons5Proto.TableInfo>(roomInfo.fixRoomPrivate);
                // On reconnect, a nonzero logicSeq equal to the local one means the client already
                // holds this table state, so ixz is skipped; a logicSeq of 0 never counts as a
                // match.
                if (tableInfo.logicSeq != 0 && tableInfo.logicSeq == this.ixi())
                {
                    return;
                }
            }
            this.ixz();
        }

        [System.Runtime.CompilerServices.SpecialName]
        private void bgts(int value)
        {
            this.asn = value;
        }

        private static UIGame17NewRoot _instance = null;

        [System.Runtime.CompilerServices.SpecialName]
        internal bool ixq()
        {
            return this._bOpenGamble;
        }

        internal void bgxn()
        {
            // One button acts by reel state: idle in the common game starts a spin, while
            // scrolling it stops the reels, at scroll end it skips ahead, and at settlement it
            // ends the frame animations and the settlement.
            if ((int)this.m_ScrollWhirlScp.jcp() == 0 && this.ixn() == jj.enGameState_In_CommonGame)
            {
                if (this.izz())
                {
                    this.m_GameButtonScp.iqt(false, this._bIsWhirlingNow, this._bIsTurbo, this._bIsAuto, this._iAutoTimes, false);
                }

            }
            else if (m_ScrollWhirlScp.jcp() == UIGame17NewScrollWhirlScp.a.Scrolling)
            {
                if ((UnityEngine.Object)this.m_ScrollWhirlScp != (UnityEngine.Object)null)
                {
                    this.m_ScrollWhirlScp.jcw();
                }
                if ((UnityEngine.Object)this.m_ScrollWhirlScpV != (UnityEngine.Object)null)
                {
                    this.m_ScrollWhirlScpV.jcw();
                }

                // Stopping the reels also calls jam, only when ixg() holds.
                if (this.ixg())
                {
                    this.jam();
                }
            }
            else if (this.m_ScrollWhirlScp.jcp() == UIGame17NewScrollWhirlScp.a.ScrollEnd)
            {
                if ((UnityEngine.Object)this.m_ScrollWhirlScp != (UnityEngine.Object)null)
                {
                    this.m_ScrollWhirlScp.jcx();
                }
                if ((UnityEngine.Object)this.m_ScrollWhirlScpV != (UnityEngine.Object)null)
                {
                    this.m_ScrollWhirlScpV.jcx();
                }

            }

            else if (this.m_ScrollWhirlScp.jcp() == UIGame17NewScrollWhirlScp.a.Settlement)
            {
                if ((UnityEngine.Object)this.m_FrameAniScp != (UnityEngine.Object)null)
                {
                    this.m_FrameAniScp.itq();
                }
                if ((UnityEngine.Object)this.m_FrameAniScpV != (UnityEngine.Object)null)
                {
                    this.m_FrameAniScpV.itq();
                }

                if ((UnityEngine.Object)this.m_ScrollWhirlScp != (UnityEngine.Object)null)
                {
                    this.m_ScrollWhirlScp.jcy();
                }

                if ((UnityEngine.Object)this.m_ScrollWhirlScpV != (UnityEngine.Object)null)
                {
                    this.m_ScrollWhirlScpV.jcy();
                }
            }
        }

        private void iyo(global::Dragons5Proto.SC_SUBS_GAMBLE_SELECT_START msg)
        {
            this.izt();
            this.m_PlayerInfoScp.iws(msg.GambleAmount);
            this.ize(jj.enGameState_In_GAMBLE);
            this.izk();
            if (((UnityEngine.Object)this.m_GambleScp) != ((UnityEngine.Object)null))
            {
                // The gamble amount is shown in units of ixs(), with the two higher tiers at two
                // and four times that value. Example: amount 1000 with ixs() of 10 gives 100, 200
                // and 400.
                Int64 baseCoin = global::og.isv(msg.GambleAmount / this.ixs());
                this.m_GambleScp.iuo(baseCoin);
                this.m_GambleScp.iuq(baseCoin * 2L);
                this.m_GambleScp.ius(baseCoin * 4);
                this.m_GambleScp.iui(msg.cardHistory);
            }
            // Kept for jah, which refuses to send a guess when this is zero or below, and for
            // bgvh, which shows it as a win.
            this._lGambleAmount = msg.GambleAmount;
        }

        private void bgvs(bool isTrigger)
        {
            // A running trigger coroutine is stopped first so only one runs at a time; bgvt and
            // iyy follow the same rule.
            if (this._freeGameTriggerCor != null)
            {
                this.StopCoroutine(this._freeGameTriggerCor);
            }
            this._freeGameTriggerCor = this.StartCoroutine(this.izm(isTrigger));
        }

        internal void jbj(int value)
        {
            if ((UnityEngine.Object)this.m_FrameAniScp != (UnityEngine.Object)null)
            {
                this.m_FrameAniScp.itg(value);
            }
            if ((UnityEngine.Object)this.m_FrameAniScpV != (UnityEngine.Object)null)
            {
                this.m_FrameAniScpV.itg(value);
            }
        }

        internal void jab()
        {
            if (!this._bIsMyPlayNow)
            {
                return;
            }
            global::Dragons5Proto.CS_SUBS_GAME_JACKPOT_TURNOVER_DRAGON request = new global::Dragons5Proto.CS_SUBS_GAME_JACKPOT_TURNOVER_DRAGON();
            // The request carries no fields; sub command 4 alone selects the jackpot flip.
            System.String json = global::UnityEngine.JsonUtility.ToJson(request);
            int subCmd = 4;
            global::mn.bbb(il.CMD_GAME_MESSAGE, this.ixk(), subCmd, json);
            this.izy();
        }

        private void bgwn()
        {
            if ((UnityEngine.Object)this.m_FrameAniScp != (UnityEngine.Object)null)
            {
                this.m_FrameAniScp.itm();
            }
            if ((UnityEngine.Object)this.m_FrameAniScpV != (UnityEngine.Object)null)
            {
                this.m_FrameAniScpV.itm();
            }
        }


        private void OnEnable()
        {
        }

        private void bgvt()
        {
            if (this._gambleLeaveCor != null)
            {
                this.StopCoroutine(this._gambleLeaveCor);
            }
            this._gambleLeaveCor = this.StartCoroutine(this.izq());
        }

        internal void jah(jh suit)
        {
            if (!this._bIsMyPlayNow)
            {
                return;
            }
            // No card guess is sent without a positive gamble amount; a tip is shown instead.
            if (this._lGambleAmount <= 0)
            {
                this.jas(global::RenteZo<global::LocManager>.GetInstance().GetText(global::FiveDragonTextId.KEY_EVROLIA_TIPS_COIN_SHORTAGE));
                return;
            }
            global::Dragons5Proto.CS_SUBS_GAMBLE_SELECT request = new global::Dragons5Proto.CS_SUBS_GAMBLE_SELECT();
            // The suit travels as the integer value of jh.
            request.selectNextCardSuit = (int)suit;
            System.String json = global::UnityEngine.JsonUtility.ToJson(request);
            int subCmd = 13;
            global::mn.bbb(il.CMD_GAME_MESSAGE, this.ixk(), subCmd, json);
            this.izy();
        }

        internal void jav(int value, char sign)
        {
            UnityEngine.Sprite signSprite = null;
            // Only '+' and 'x' or 'X' have a sign sprite; any other char hides the sign in both
            // views, and the value is set in every case.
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
                if ((UnityEngine.Object)this.m_LianhuaChar != (UnityEngine.Object)null)
                {
                    this.m_LianhuaChar.gameObject.SetActive(true);
                    this.m_LianhuaChar.sprite = signSprite;
                }
                if ((UnityEngine.Object)this.m_LianhuaCharV != (UnityEngine.Object)null)
                {
                    this.m_LianhuaCharV.gameObject.SetActive(true);
                    this.m_LianhuaCharV.sprite = signSprite;
                }
            }
            else
            {
                if ((UnityEngine.Object)this.m_LianhuaChar != (UnityEngine.Object)null)
                {
                    this.m_LianhuaChar.gameObject.SetActive(false);
                }
                if ((UnityEngine.Object)this.m_LianhuaCharV != (UnityEngine.Object)null)
                {
                    this.m_LianhuaCharV.gameObject.SetActive(false);
                }
            }
            this.m_GameTextScp.jfo(value);
        }

        internal void bgxd()
        {
            this.m_GameButtonScp.iqu(true);
            this.m_GameButtonScp.iqt(this._bIsMyPlayNow, this._bIsWhirlingNow, this._bIsTurbo, this._bIsAuto, this._iAutoTimes, false);
            // A nonzero auto count after the buttons are restored calls izl(false).
            if (_iAutoTimes > 0)
            {
                this.izl(false);
            }
        }

        private System.String[,] bgvx(global::Dragons5Proto.SymbolList[] symbolLists)
        {
            if (symbolLists == null)
            {
                return null;
            }
            // Always builds a 5-column by 3-row grid, whatever the length of symbolLists; returns
            // null only when symbolLists is null.
            System.String[,] grid = new System.String[5, 3];
            for (int i = 0; i < symbolLists.Length; i++)
            {
                // An entry with a null Symbol array is skipped, so its row keeps null in every
                // column.
                if (symbolLists[i].Symbol != null)
                {
                    // Each entry is one row and its Symbol array runs across the columns, so more
                    // than five symbols would index past the grid's first dimension and throw.
                    for (int col = 0; col < symbolLists[i].Symbol.Length; col++)
                    {
                        // A row outside 0..2 is clamped rather than rejected, so an out-of-range
                        // row overwrites row 0 or row 2; two entries with the same row also
                        // overwrite, and the later one wins.
                        int row = UnityEngine.Mathf.Clamp(symbolLists[i].row, 0, 2);
                        grid[col, row] = symbolLists[i].Symbol[col];
                    }
                }

            }
            return grid;
        }

        internal bool bgxp()
        {
            bool canSpin = false;
            // Manual spin is refused in auto mode and allowed only from the initial or common game
            // state with idle reels.
            if (!this.ixg())
            {
                return false;
            }
            if (this._bIsAuto)
            {
                return false;
            }
            if (this.ixn() == jj.enGameState_Init || this.ixn() == jj.enGameState_In_CommonGame)
            {
                if ((int)this.m_ScrollWhirlScp.jcp() == 0)
                {
                    canSpin = true;
                }
            }
            return canSpin;
        }

        internal void bgxt()
        {
            if ((UnityEngine.Object)this.m_RuleRoot != (UnityEngine.Object)null)
            {
                global::mn.bar(global::mr.a.FiveDragonNew, global::mn.a.RulePage, 0);
                // The reference is dropped after closing so jbc builds a new rule page next time.
                this.m_RuleRoot = null;
            }
        }

        [System.Runtime.CompilerServices.SpecialName]
        internal int bgtt()
        {
            return this.asn;
        }

        [System.Runtime.CompilerServices.SpecialName]
        internal float bguf()
        {
            return this._iBetCount * this._iLineCount;
        }

        internal void jar()
        {
            if (this.ixg())
            {
                // Leaving is refused during the free game, with a tip.
                if (this.ixn() == jj.enGameState_In_SmallGame)
                {
                    this.jas(global::RenteZo<global::LocManager>.GetInstance().GetText(global::FiveDragonTextId.KEY_EVROLIA_FREEGAME_LEAVE_LIMIT));
                    return;
                }
            }
            // The exit prompt toggles: a second request closes an open prompt instead of opening
            // another.
            if ((UnityEngine.Object)this._gTuichuBox != (UnityEngine.Object)null)
            {
                global::mn.bas(global::mn.zt());
                this._gTuichuBox = null;
                return;
            }
            this._gTuichuBox = global::mn.bax(global::mn.zt(), false);
            global::UIMessageBoxPage messageBox = this._gTuichuBox.GetComponent<global::UIMessageBoxPage>();
            if ((UnityEngine.Object)messageBox != (UnityEngine.Object)null)
            {
                messageBox.ccp(global::nf.enMessageBoxType_OK_CACNEL, global::RenteZo<global::LocManager>.GetInstance().GetText(global::GeneralTextId.KEY_NOTICE_TITLE), global::RenteZo<global::LocManager>.GetInstance().GetText(global::GeneralTextId.KEY_BACKPAGE_BACK_MAKESURE), new global::nh(this.jbs));
            }

        }

        [System.Runtime.CompilerServices.SpecialName]
        private void bgtw(string value)
        {
            this.asp = value;
        }

        [System.Runtime.CompilerServices.SpecialName]
        private void ixl(string value)
        {
            this.asp = value;
        }

        private void ixx(UIWhirlScp.a state)
        {
        }

        private void bguj(UIWhirlScp.a state)
        {
        }

        private void iyp(global::Dragons5Proto.SC_SUBS_GAMBLE_SELECT msg)
        {
            if ((UnityEngine.Object)this.m_GambleScp != (UnityEngine.Object)null)
            {
                this.m_GambleScp.iui(msg.cardHistory);
                this.m_GambleScp.iuj((jh)msg.selectNextCardSuit, msg.cardValue);

                // After each guess the same base amount and its 2x and 4x tiers are recomputed
                // from the new gamble amount.
                Int64 iCoinDiff = global::og.isv(msg.GambleAmount / this.ixs());
                this.m_GambleScp.iup(iCoinDiff);
                this.m_GambleScp.iur(iCoinDiff * 2);
                this.m_GambleScp.iut(iCoinDiff * 4);
            }
            this._lGambleAmount = msg.GambleAmount;
        }

        private void bgyi(global::ng result)
        {
            // Only OK goes on to jae; any other result closes the prompt and forgets it.
            if (result == global::ng.enMessageBoxResult_OK)
            {
                this.jae();
            }
            else
            {
                global::mn.bas(global::mn.zt());
                this._gTuichuBox = null;
            }
        }

        private void bgva(global::Dragons5Proto.SC_SUBS_GAME_JACKPOT_TURNOVER_DRAGON msg)
        {
            this.m_JackpotScp.ivz(msg.posX, msg.dragonSeqIndex, msg.dragon);
            this.m_PlayerInfoScp.iwm(msg.curJetton);

            // The award reveal and win display run only when bAward is set; the gamble flag is
            // taken from the message either way.
            if (msg.bAward)
            {
                this.m_JackpotScp.iwd(msg.JackPotDragon);
                this.jat(msg.totalWin, msg.jackPotScore);
            }
            else
            {
                this.m_PlayerInfoScp.iwn(false);
            }
            this._bOpenGamble = msg.bOpenGamble;
        }

        private bool _bOpenGamble = true;
        private int _iLineCount = 30;
        private float _roomType = 1f;
        private jj _curGameStatus = jj.enGameState_Init;
        private jk _curPlayerStatus = jk.enPlayerState_Init;

        private float _fLocalResendOrRecetStartTime = -1f;
        private int lineNume = 1;

        private bool bguu(int seq)
        {
            // Accepts the incoming seq only when it equals the stored one or runs one or two
            // ahead. Example: stored 10 accepts seq 10, 11 or 12 and rejects 9 or 13.
            UnityEngine.Debug.LogError(("ISEQ:" + seq + ":" + this.ixi()));
            if (this.ixi() != seq && this.ixi() != seq - 1 && this.ixi() != seq - 2)
            {
                UnityEngine.Debug.LogError(("ProcessNeedRevertGame:" + seq + ":" + this.ixi()));
                // On a mismatch the stored seq is set to -1, mz.byr is given a time two seconds
                // from now and mz.bzi is called; true tells the caller not to apply the message.
                this.ixh(-1);
                global::NetManager.SetLastSendHeartBeatTime(UnityEngine.Time.realtimeSinceStartup + 2f);
                global::NetManager.SendRevertGame();
                return true;
            }
            // An accepted seq becomes the new stored value, so the next message is checked against
            // this one.
            this.ixh(seq);
            return false;
        }

        private void bguo()
        {
        }
        [System.Runtime.CompilerServices.SpecialName]
        internal int ixr()
        {
            return this._iLineCount;
        }


        private System.Collections.IEnumerator bgwf(long totalWin, long winScore)
        {
            return new UIGame17NewRoot.d
            {
                bxp = winScore,
                bxq = totalWin,
                t = this
            };
        }

        public UIGame17NewRoot() { }

        internal void jbm(int[][] positions)
        {
            if ((UnityEngine.Object)this.m_FrameAniScp != (UnityEngine.Object)null)
            {
                this.m_FrameAniScp.itk(positions);
            }
            if ((UnityEngine.Object)this.m_FrameAniScpV != (UnityEngine.Object)null)
            {
                this.m_FrameAniScpV.itk(positions);
            }
            global::RenteZo<global::SoundManager>.GetInstance().Play_SE_ByEnum<be>(be.FIVEDRAGON_WIN_REDBAG_FREEGAME);
        }

        private void bgvc(global::Dragons5Proto.SC_SUBS_LEAVE msg)
        {
            // A leave message for some other player only resets the seat display and the bet and
            // line text, and returns.
            if (msg.levelPlayerId.CompareTo(global::RenteZo<global::LoginManager>.GetInstance().bxj().id) != 0)
            {
                this.izf(jk.enPlayerState_Init, System.String.Empty);
                this.m_GameTextScp.jfg(0);
                this.m_GameTextScp.jfe(0);
                this.jaw(true);
                return;
            }
            // For the local player any exit prompt and the page held by mn.sm are closed first,
            // whatever the result.
            global::mn.bas(global::mn.zt());
            this._gTuichuBox = null;
            global::mn.bas(global::mn.sm);
            if (msg.result)
            {
                // A jetton at or below -999999999 is not passed to LoginManager.
                if (msg.jetton > -999999999)
                {
                    global::RenteZo<global::LoginManager>.GetInstance().bxk(msg.jetton);
                }
                this._sKnickReason = msg.reason;
                // If the reels are not idle during the common or free game, leaving is deferred by
                // setting the flag so it happens after the scroll ends.
                if ((int)this.m_ScrollWhirlScp.jcp() != 0)
                {
                    if (this.ixn() == jj.enGameState_In_CommonGame || this.ixn() == jj.enGameState_In_SmallGame)
                    {
                        this._bKnickFromServerForGetoutAfterScroll = true;
                        return;
                    }
                }
                // bMustOut leaves at once through iya; otherwise the leave is deferred in the same
                // way as a running scroll.
                if (msg.bMustOut)
                {
                    this.iya();
                    return;
                }
                this._bKnickFromServerForGetoutAfterScroll = true;
                return;
            }
            else
            {
                // A failed leave only shows the reason as a tip.
                global::GameManager.bga(msg.reason, global::GameManager.a.enType_Tip, System.String.Empty);
            }
        }
        
        internal void jbc()
        {
            if ((UnityEngine.Object)this.m_RuleRoot != (UnityEngine.Object)null)
            {
                this.m_RuleRoot.SetActive(true);
                return;
            }
            this.m_RuleRoot = global::mn.baq(global::mr.a.FiveDragonNew, global::mn.a.RulePage, 0);
        }

        internal void MyStart()
        {
            this.ixj(17.ToString());
            global::RenteZo<global::LocManager>.GetInstance().Init<global::oh>();
            global::NetManager.RegisterGetLogicSeq(new System.Func<int>(this.ixw));
            global::RenteZo<global::GameManager>.GetInstance().bfo(global::mw.enFunc_FiveDragonNew);
            global::RenteZo<global::GameManager>.GetInstance().bfm(1017.ToString());
            global::RenteZo<global::SoundManager>.GetInstance().AddSoundGroup(global::mr.a.FiveDragonNew, typeof(global::be));
            global::RenteZo<global::SoundManager>.GetInstance().Play_BGM_ByEnum<global::be>(global::be.FIVEDRAGON_BG_DRAGON, true);
            this._bKnickFromServerForGetoutAfterScroll = false;
            this.m_GameButtonScp.MyStart();
            this.m_GameButtonScp.onAutoClickCheck = new System.Func<bool>(this.jbp);
            this.m_GameButtonScp.onTurboClick = new System.Action(this.jbq);
            this.m_GameButtonScp.onAutoSelectClick = new System.Action<int>(this.jbr);
            this.m_ScrollWhirlScp.MyStart();
            this.m_ScrollWhirlScpV.MyStart();
            this.m_JackpotScp.MyStart();
            if ((UnityEngine.Object)this.m_ScrollWhirlScp != (UnityEngine.Object)null)
            {
                this.m_ScrollWhirlScp.onScrollStatusChangeEvent += new UIGame17NewScrollWhirlScp.e(this.izu);
                this.m_ScrollWhirlScp.onScrollWinEvent += new UIGame17NewScrollWhirlScp.f(this.jat);
                this.m_ScrollWhirlScp.onRedBagFlyEvent += new UIGame17NewScrollWhirlScp.g(this.jbm);
                this.m_ScrollWhirlScp.onPlayRechargedEvent += new UIGame17NewScrollWhirlScp.h(this.jbn);
                this.m_ScrollWhirlScp.onPlayScrollAniEvent += new UIGame17NewScrollWhirlScp.i(this.jbk);
                this.m_ScrollWhirlScp.onPlaySound += new UIGame17NewScrollWhirlScp.j(this.jbo);
                this.m_ScrollWhirlScp.onPlayLianhuaEvent += new System.Action<bool>(this.jau);
                this.m_ScrollWhirlScp.onSetLianhuaValueEvent += new System.Action<int, char>(this.jav);
                this.m_ScrollWhirlScp.onStopFrameAniEvent += new System.Action(this.izs);
            }
            if ((UnityEngine.Object)this.m_ScrollWhirlScpV != (UnityEngine.Object)null)
            {
                this.m_ScrollWhirlScpV.onPlayScrollAniEvent += new UIGame17NewScrollWhirlScp.i(this.jbl);
            }
            // The lobby list is cleared before events 9 and 14 are registered, and ixz runs only
            // after jbd.
            global::RenteZo<global::LobbyManager>.GetInstance().bkh().Clear();
            global::RenteZo<global::GlobalEventNotify>.GetInstance().tc(9, new global::go(this.iyb));
            global::RenteZo<global::GlobalEventNotify>.GetInstance().tc(14, new global::go(this.iyf));
            this.jbd();
            this.ixz();
            this.m_GameTextScp.jfr(System.String.Empty);
            if ((UnityEngine.Object)this.m_WhrilScp != (UnityEngine.Object)null)
            {
                this.m_WhrilScp.mok(new UIWhirlScp.d(this.ixx));
            }
        }

        private void ixy()
        {
        }

        private void bgun()
        {
            // The next auto or free spin fires only after its scheduled time, while the reels are
            // not whirling and no request is pending (deadline at -1).
            if (this._fAutoNextTime != -1f && this._fAutoNextTime < UnityEngine.Time.realtimeSinceStartup && !this._bIsWhirlingNow && this._fLocalResendOrRecetStartTime == -1f)
            {
                if (this._curGameStatus == jj.enGameState_In_CommonGame || this._curGameStatus == jj.enGameState_Init)
                {
                    if (this._bIsAuto)
                    {
                        // The schedule is cleared before the spin starts so the same time cannot
                        // trigger twice.
                        this._fAutoNextTime = -1f;
                        this.izz();
                    }
                }
                else if (this._curGameStatus == jj.enGameState_In_SmallGame)
                {
                    // In the free game, spins continue only while free spins remain.
                    if (this._iFreeTimes > 0)
                    {
                        this._fAutoNextTime = -1f;
                        this.jaa();
                    }
                }
            }

            // Jackpot pools are refreshed on Time.time, which stops with the time scale, unlike
            // the realtimeSinceStartup timers above; the interval is og.bvc, the same value used
            // for the spin deadline.
            if (this._fUpdateJackpotPoolTime < UnityEngine.Time.time)
            {
                this.jak();
                this._fUpdateJackpotPoolTime = UnityEngine.Time.time + og.bvc;
            }

            // Once the request deadline passes, only the pending auto schedule is cleared; the
            // deadline itself is not reset here.
            if (_fLocalResendOrRecetStartTime != -1f && _fLocalResendOrRecetStartTime < UnityEngine.Time.realtimeSinceStartup)
            {
                if (this._curGameStatus == jj.enGameState_In_CommonGame || this._curGameStatus == jj.enGameState_Init)
                {
                    _fAutoNextTime = -1f;
                }
                else if (this._curGameStatus == jj.enGameState_In_SmallGame)
                {
                    if (this._iFreeTimes > 0)
                    {
                        _fAutoNextTime = -1f;
                    }
                }
            }

            // The Escape key takes the same path as the exit button.
            if (UnityEngine.Input.GetKeyDown(KeyCode.Escape))
            {
                this.jar();
            }
        }

        internal void jbh()
        {
            if ((UnityEngine.Object)this.m_GambleRoot != (UnityEngine.Object)null)
            {
                global::mn.bar(global::mr.a.FiveDragonNew, global::mn.a.ExtraPage, 1);
                // Both the root and its script are cleared so gamble calls skip the closed page.
                this.m_GambleRoot = null;
                this.m_GambleScp = null;
            }
        }

        internal void bgxk(bool showNow)
        {
            UnityEngine.Debug.Log("---------------SHow lian hua --------------------");
            // Returns only when both roots are missing; with both already shown nothing is redone.
            if ((UnityEngine.Object)this.m_FreeLianhuaRoot == (UnityEngine.Object)null && (UnityEngine.Object)this.m_FreeLianhuaRootV == (UnityEngine.Object)null)
            {
                UnityEngine.Debug.Log("App error");
                return;
            }
            if (this.m_FreeLianhuaRoot.activeSelf && this.m_FreeLianhuaRootV.activeSelf)
            {
                return;
            }
            // showNow shows the roots at once; otherwise the animated coroutine replaces any one
            // still running.
            if (showNow)
            {
                if ((UnityEngine.Object)this.m_FreeLianhuaRoot != (UnityEngine.Object)null)
                {
                    this.m_FreeLianhuaRoot.SetActive(true);
                }
                if ((UnityEngine.Object)this.m_FreeLianhuaRootV != (UnityEngine.Object)null)
                {
                    this.m_FreeLianhuaRootV.SetActive(true);
                }
                if ((UnityEngine.Object)this.m_FrameAniScp != (UnityEngine.Object)null)
                {
                    this.m_FrameAniScp.itp(true);
                }
                if ((UnityEngine.Object)this.m_FrameAniScpV != (UnityEngine.Object)null)
                {
                    this.m_FrameAniScpV.itp(true);
                }
                if ((UnityEngine.Object)this.m_FreeMuliteRoot != (UnityEngine.Object)null)
                {
                    this.m_FreeMuliteRoot.SetActive(true);
                }
                if ((UnityEngine.Object)this.m_FreeMuliteRootV != (UnityEngine.Object)null)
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
                this._freeGameShowLianhuaCor = this.StartCoroutine(this.izr());
            }
        }

        private void iyy(long totalWin, long winScore)
        {
            if (this._jackpotWinCor != null)
            {
                this.StopCoroutine(this._jackpotWinCor);
            }
            this._jackpotWinCor = this.StartCoroutine(this.izp(totalWin, winScore));
        }

        private int bguh()
        {
            return this.ixi();
        }
        internal void bgyc(int[][] positions)
        {
            if ((UnityEngine.Object)this.m_FrameAniScp != (UnityEngine.Object)null)
            {
                this.m_FrameAniScp.itk(positions);
            }
            if ((UnityEngine.Object)this.m_FrameAniScpV != (UnityEngine.Object)null)
            {
                this.m_FrameAniScpV.itk(positions);
            }
            global::RenteZo<global::SoundManager>.GetInstance().Play_SE_ByEnum<global::be>(global::be.FIVEDRAGON_WIN_REDBAG_FREEGAME);
        }

        private void iza()
        {
            this.ize(jj.enGameState_In_SmallGame);
            this.izj(false);
        }

        private bool iye(int seq)
        {
            // Same window as bguu: the stored seq must equal seq, seq - 1 or seq - 2.
            UnityEngine.Debug.LogError(("ISEQ:" + seq + ":" + this.ixi()));
            if (this.ixi() != seq && this.ixi() != seq - 1 && this.ixi() != seq - 2)
            {
                UnityEngine.Debug.LogError(("ProcessNeedRevertGame:" + seq + ":" + this.ixi()));
                // A rejected seq clears the stored value to -1 and returns true so the caller
                // drops the message.
                this.ixh(-1);
                global::NetManager.SetLastSendHeartBeatTime(UnityEngine.Time.realtimeSinceStartup + 2f);
                global::NetManager.SendRevertGame();
                return true;
            }
            this.ixh(seq);
            return false;
        }

        internal void jax()
        {
            // Same dispatch as bgxn: spin when idle in the common game, otherwise stop, skip or
            // settle by reel state.
            if ((int)this.m_ScrollWhirlScp.jcp() == 0 && this.ixn() == jj.enGameState_In_CommonGame)
            {
                if (this.izz())
                {
                    this.m_GameButtonScp.iqt(false, this._bIsWhirlingNow, this._bIsTurbo, this._bIsAuto, this._iAutoTimes, false);
                }

            }
            else if (m_ScrollWhirlScp.jcp() == UIGame17NewScrollWhirlScp.a.Scrolling)
            {
                if ((UnityEngine.Object)this.m_ScrollWhirlScp != (UnityEngine.Object)null)
                {
                    this.m_ScrollWhirlScp.jcw();
                }
                if ((UnityEngine.Object)this.m_ScrollWhirlScpV != (UnityEngine.Object)null)
                {
                    this.m_ScrollWhirlScpV.jcw();
                }

                if (this.ixg())
                {
                    this.jam();
                }
            }
            else if (this.m_ScrollWhirlScp.jcp() == UIGame17NewScrollWhirlScp.a.ScrollEnd)
            {
                if ((UnityEngine.Object)this.m_ScrollWhirlScp != (UnityEngine.Object)null)
                {
                    this.m_ScrollWhirlScp.jcx();
                }
                if ((UnityEngine.Object)this.m_ScrollWhirlScpV != (UnityEngine.Object)null)
                {
                    this.m_ScrollWhirlScpV.jcx();
                }

            }

            else if (this.m_ScrollWhirlScp.jcp() == UIGame17NewScrollWhirlScp.a.Settlement)
            {
                if ((UnityEngine.Object)this.m_FrameAniScp != (UnityEngine.Object)null)
                {
                    this.m_FrameAniScp.itq();
                }
                if ((UnityEngine.Object)this.m_FrameAniScpV != (UnityEngine.Object)null)
                {
                    this.m_FrameAniScpV.itq();
                }

                if ((UnityEngine.Object)this.m_ScrollWhirlScp != (UnityEngine.Object)null)
                {
                    this.m_ScrollWhirlScp.jcy();
                }

                if ((UnityEngine.Object)this.m_ScrollWhirlScpV != (UnityEngine.Object)null)
                {
                    this.m_ScrollWhirlScpV.jcy();
                }
            }
        }

        internal bool bgxr()
        {
            return true;
        }

        private void bgux(global::Dragons5Proto.SC_SUBS_GAME_SMALLGAME_START msg, bool isReconnect)
        {
            this.m_GameButtonScp.iqw();
            this.m_PlayerInfoScp.iwm(msg.curJetton);
            this.izt();
            this._fLocalResendOrRecetStartTime = -1f;
            // On a reconnect the stored server timestamp is left as it was.
            if (!isReconnect)
            {
                this._lLastServerTimestamp = msg.timestamp;
            }
            // Free spins left are total minus used. Example: 10 total with 3 used leaves 7.
            this._iFreeTimes = msg.curTotalFreeTimes - msg.curUseFreeTimes;
            // The win difference must be taken before _lCurTotalWin is overwritten, since it is
            // the gain of this spin only.
            long winDiff = msg.iTotalWinScore - this._lCurTotalWin;
            this._lCurTotalWin = msg.iTotalWinScore;
            this.ize(jj.enGameState_In_SmallGame);
            this.izv(msg.GrandScore, msg.MajorScore, msg.MinorScore, msg.MiniScore, true);
            this.m_GameTextScp.jfe(System.Convert.ToInt64((this._iBetCount * this._iLineCount)));
            this.m_GameTextScp.jfd(msg.PayLineNum);
            this.m_GameTextScp.jfm(msg.curUseFreeTimes, msg.curTotalFreeTimes);
            this._iFreeGameAllowTimes = msg.rmaindSelectDragonTimes;
            // The '+' marker is shown only when RedEnvelopeTimes is above 1, and the same test is
            // passed to both reel views.
            if (msg.RedEnvelopeTimes > 1)
            {
                this.jav(msg.RedEnvelopeTimes, '+');
            }

            if ((UnityEngine.Object)this.m_FreeLianhuaRoot != (UnityEngine.Object)null)
            {
                this.m_FreeLianhuaRoot.SetActive(false);
            }
            if ((UnityEngine.Object)this.m_FreeLianhuaRootV != (UnityEngine.Object)null)
            {
                this.m_FreeLianhuaRootV.SetActive(false);
            }
            // Both reel views get the same block, win lines and timestamp; the second view is
            // optional and checked for null.
            this.m_ScrollWhirlScp.jcs(this.izh(msg.iLineBolck), msg.RedEnvelopeTimes > 1);
            this.m_ScrollWhirlScp.jct(msg.winPayLineInfo, this._lCurTotalWin, winDiff);
            this.m_ScrollWhirlScp.jcr(msg.timestamp, this._bIsTurbo);

            if ((UnityEngine.Object)this.m_ScrollWhirlScpV != (UnityEngine.Object)null)
            {
                this.m_ScrollWhirlScpV.jcs(this.izh(msg.iLineBolck), msg.RedEnvelopeTimes > 1);
                this.m_ScrollWhirlScpV.jct(msg.winPayLineInfo, this._lCurTotalWin, winDiff);
                this.m_ScrollWhirlScpV.jcr(msg.timestamp, this._bIsTurbo);
            }


            this._bIsFreeGameAdd = msg.bAddSmallGame;
            if (msg.bHaveJackPot == 0)
            {
                UnityEngine.Debug.Log("do nothing at jackpot ");
            }
            this._lFreeGameTotalWin = msg.iTotalWinScore;
            this._bOpenGamble = msg.bOpenGamble;

            // Builds a text record per winning line; odds are winScore times SelectMultiplier and
            // the win adds the ixt() bet factor. Example: winScore 5, multiplier 2 and ixt() of 3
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


                    final += "Bet amount : " + this.ixt() + "\n";
                    final += "Odds : " + msg.winPayLineInfo[i].winScore * msg.winPayLineInfo[i].SelectMultiplier + "\n";
                    final += "Win total : " + msg.winPayLineInfo[i].winScore * msg.winPayLineInfo[i].SelectMultiplier * this.ixt() + "\n";
                    final += "......................................\n";
                }
                m_GameTextScp.jfr(final);
            }
        }

        private void bgvh()
        {
            this.jat(this._lGambleAmount, this._lGambleAmount);
        }

        private void bguz(global::Dragons5Proto.SC_SUBS_GAME_START_JACKPOT msg)
        {
            // A jackpot start without a dragon sequence is ignored and the game state stays as it
            // was.
            if (msg.showDragonSeq == null)
            {
                return;
            }
            this.izt();
            this.izk();
            this.ize(jj.enGameState_In_TURNOVER_DRAGON);
            this.m_JackpotScp.ivy(msg.showDragonSeq);
        }
        internal bool bgwp()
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
            // The cost of one spin is bet times lines times ixs(). Example: bet 0.5 and 30 lines
            // with ixs() of 10 need 150.
            if (!this.m_PlayerInfoScp.iwt(System.Convert.ToInt64((this._iBetCount * this._iLineCount) * this.ixs())))
            {
                if (this._bIsAuto)
                {
                    // Running short of coins during auto play calls jao before the shortage tip is
                    // shown.
                    this.jao();
                }
                this.jas(global::RenteZo<global::LocManager>.GetInstance().GetText(global::FiveDragonTextId.KEY_EVROLIA_TIPS_COIN_SHORTAGE));
                return false;
            }
            // The buttons are locked as whirling before the request goes out, so a second tap
            // cannot start another spin while this one is pending.
            this.m_GameButtonScp.iqt(false, true, this._bIsTurbo, this._bIsAuto, this._iAutoTimes, false);
            if (this._bIsAuto)
            {
                // When the remaining auto count is already 0, auto mode turns off, yet this spin
                // is still sent, with bIsAuto false.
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
            // The bet goes to the server as ten times the local value. Example: a bet of 0.5 is
            // sent as 5.
            request.iBet = Convert.ToInt32(this._iBetCount * 10);
            request.bIsAuto = this._bIsAuto;
            System.String json = global::UnityEngine.JsonUtility.ToJson(request);
            int subCmd = 1;
            global::mn.bbb(il.CMD_GAME_MESSAGE, this.ixk(), subCmd, json);
            this.izy();

            // Starts the wait deadline for the server reply; bgun holds back the next auto or free
            // spin while this value is not -1.
            this._fLocalResendOrRecetStartTime = UnityEngine.Time.realtimeSinceStartup + og.bvc;

            return true;
        }

        private void izf(jk state, string content)
        {
            // Uses Unity's object test, so a destroyed player info view also stops the update.
            if (!(bool)(UnityEngine.Object)m_PlayerInfoScp)
            {
                return;
            }

            this._curPlayerStatus = state;
            switch (state)
            {
                case jk.enPlayerState_Init:
                    this.m_PlayerInfoScp.iwj();
                    this.ize(jj.enGameState_In_CommonGame);
                    break;
                case jk.enPlayerState_Sit:
                    this.m_PlayerInfoScp.iwo(false);
                    this.ize(jj.enGameState_In_CommonGame);
                    break;
                case jk.enPlayerState_Playing_CommonGame_Show:
                    this.m_PlayerInfoScp.iwo(false);
                    this.ize(jj.enGameState_In_CommonGame);
                    this.iyu(content);
                    break;
                case jk.enPlayerState_Playing_Small_Game_Show:
                    this.m_PlayerInfoScp.iwo(false);
                    this.ize(jj.enGameState_In_SmallGame);
                    this.iyw(content);
                    break;
                case jk.enPlayerState_TurnOver_Dragon:
                    this.m_PlayerInfoScp.iwo(false);
                    this.ize(jj.enGameState_In_TURNOVER_DRAGON);
                    this.iyx(content);
                    break;
                case jk.enPlayerState_Gamble:
                    this.m_PlayerInfoScp.iwo(false);
                    this.ize(jj.enGameState_In_GAMBLE);
                    this.iyv(content);
                    break;
                // Going offline only resets the player view and leaves the game state unchanged.
                case jk.enPlayerState_OffLine:
                    this.m_PlayerInfoScp.iwj();
                    break;
                default:
                    break;
            }
        }

        private void jbq()
        {
            this._bIsTurbo = !this._bIsTurbo;
            this.m_GameButtonScp.iqt(this._bIsMyPlayNow, this._bIsWhirlingNow, this._bIsTurbo, this._bIsAuto, this._iAutoTimes, false);
        }
    }
}
