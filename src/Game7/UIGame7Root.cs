/*
 * Runs the client side of a roulette-style betting table in Unity. It keeps the player's chip
 * counters and three per-spot bet maps (own pending, own confirmed, all players' confirmed), turns
 * server game messages into table, text, sound and button updates, and sends the bet, undo, clear,
 * repeat, double, confirm, history and leave requests. Incoming messages reach
 * HandleGameMessageEvent, which first checks each message's logicSeq against LogicSeq and asks the
 * server for a revert on a jump, then calls the matching Process handler. UpdateRoom rebuilds all
 * state from the stored room-enter body, both in MyStart and on room revert. It must succeed
 * before bet messages are handled, because it sets CurPlayerInfo and the limit arrays that the
 * handlers index. Table spots are numbered below 60 for single numbers and from 60 up for outer
 * bets, and TransformBetTypeIndex and TransformTypeFromIndexType convert between those spots and
 * the server's bet type/start pairs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using ClientProto;
using RouletteProto;
using PveRoomPoker7Info = Poker7Proto.PveRoomPoker7Info;
using enSceneStatus = ScreenType;
using DG.Tweening;

namespace Game7
{
    /// <summary>
    /// Scene singleton: Awake stores the instance so other Game7 components can reach it through
    /// Instance, and OnDestroy clears it again.
    /// </summary>
    public class UIGame7Root : MonoBehaviour
    {

        #region ------------------------------ Field ------------------------------


        /// <summary>
        /// Panel components assigned in the Inspector; the handlers call them without null checks,
        /// except m_FloatingBox, which is tested before each use.
        /// </summary>
        [SerializeField]
        private UIGame7TextInfo mTextInfoScp;
        [SerializeField]
        private UIGame7DataBase mDataBaseScp;
        [SerializeField]
        private UIGame7WhirlManager mWhirlMgScp;
        [SerializeField]
        private UIGame7TableChips mTableChipsScp;
        [SerializeField]
        private UIGame7TableButtons mTableButtonsScp;
        [SerializeField]
        private UIGame7Prompt mTableTipsScp;
        [SerializeField]
        private UIGame7Box mBoxInfoScp;
        [SerializeField]
        private UIGame7Resulet mResultScp;
        [SerializeField]
        private UIGame7LiveStream m_LiveStream;
        //是否开启迷你长条界面
        [SerializeField]
        private UIGame7FloatingBox m_FloatingBox;
        [SerializeField]
        private UIGame7DataHistroyItem mHistoryDetail;
        /// <summary>
        /// Sprite prompts passed to ShowTips: the confirm sprite in ProcessConfirmBet, the
        /// place-bets sprite in ProcessGameStart, the start-dealing sprite when SetGameStatus
        /// enters the dealing state, and mArtFontChipsBugouSpt in ShowTipsWithTime0.
        /// </summary>
        [SerializeField]
        private Sprite mArtFontBetConfirmSpt;
        [SerializeField]
        private Sprite mArtFontChipsBugouSpt;
        [SerializeField]
        private Sprite mArtFontPlaceBetsSpt;
        [SerializeField]
        private Sprite mArtFontStartdealingSpt;
        /// <summary>
        /// When true, Start calls MyStart itself; when false, MyStart must be called from
        /// elsewhere, because it alone registers the event listeners and loads the room.
        /// </summary>
        [SerializeField]
        private bool m_NeedLocalStart = true;
        /// <summary>
        /// Defaults to T50 and is replaced by the first UpdateRoom from the room type. All spot
        /// index math depends on it: on T50 ball 50 sits in slot 0 and other balls keep their
        /// number, while on the other tables ball n sits in slot n-1.
        /// </summary>
        public enTableType CurTableType = enTableType.T50;//当前桌子
        private static UIGame7Root _instance = null;

        #region ------------------------ table index ------------------------
        //桌面外围下注点的起始下标
        private const int EXTERN_INDEX_START = 60;
        /// <summary>
        /// Each outer bet takes consecutive spots from its base: red/black 60-61, small/big 62-63,
        /// even/odd 64-65, 2-to-1 66-68, big even/odd 69-70, small even/odd 71-72, head 73-77 and
        /// dozen 78-80. TransformTypeFromIndexType, TransformBetTypeIndex and SetHightLight must
        /// all keep these same ranges.
        /// </summary>
        private const int INDEX_RED_BLACK = 60;
        private const int INDEX_SMALL_BIG = 62;
        private const int INDEX_EVEN_ODD = 64;
        private const int INDEX_TWO_TO_ONE = 66;
        private const int INDEX_BIG_EVEN_ODD = 69;
        private const int INDEX_SMALL_EVEN_ODD = 71;
        private const int INDEX_HEAD = 73;
        private const int INDEX_DOZEN = 78;
        //开奖球号声音的起始值
        private const int BALL_SOUND_START = 11;
        #endregion

        /// <summary>
        /// Overwritten with the room's blindMin on each UpdateRoom.
        /// </summary>
        private long BaseOneChip = 1000;//最低筹码
        /// <summary>
        /// Guards the one-time table setup in UpdateRoom; MyStart sets it back to true so that a
        /// fresh start rebuilds the title, wheel and chip layout for the room's type.
        /// </summary>
        private bool IsFirst = true;//是否第一次进入

        /// <summary>
        /// Filled in UpdateRoom with every odds index whose value is 10 or more, cast to
        /// enOddsType. ProcessGameRes plays the lucky-win sound when any winning bet has one of
        /// these types. UpdateRoom appends without clearing, so repeated loads can add duplicates,
        /// which the Contains check tolerates.
        /// </summary>
        private List<enOddsType> CurTenWinType = new List<enOddsType>();//大于十倍赔率的类型
        /// <summary>
        /// Keyed by the table spot index from TransformBetTypeIndex, with summed chips as the
        /// value. ClearUnConfirmBet empties it whenever the server replaces or removes the pending
        /// list.
        /// </summary>
        private Dictionary<int, long> mUnConfirmNumberDic = new Dictionary<int, long>();//未开始押注的index--筹码数量
        /// <summary>
        /// 已确认开始下注但未发牌的Dic
        /// </summary>
        private Dictionary<int, long> mConfirmBeNumberDic = new Dictionary<int, long>();
        /// <summary>
        /// 确认下注的Dic
        /// </summary>
        private Dictionary<int, long> mTotalCofmNumberDIc = new Dictionary<int, long>();
        /// <summary>
        /// Spot indices that SetHightLight lit for the last ball; ClearAllBetEvent empties it at
        /// round start.
        /// </summary>
        private List<int> mWinGameBetDIc = new List<int>();
        #region ------------------------ limit Property ------------------------
        /// <summary>
        /// CurTotalJotten is the balance shown to the player with pending chips deducted.
        /// CurUnConfirmChips is the pending stake and CurConfirmBetChips the confirmed stake.
        /// CurTotalChips tracks the pending stake alongside them and is zeroed on confirm.
        /// CurOneChips is the chip size per click, set by SetOneChips.
        /// </summary>
        public long CurUnConfirmChips { get; private set; }//未确认筹码
        public float[] CurODDS { get; private set; }
        public long CurOneChips { get; private set; }
        public long CurMinBlind { get; private set; }
        public long CurMaxBlind { get; private set; }
        public long CurTotalChips { get; private set; }
        public long CurMinBlindForChips { get; private set; }
        public long CurTotalJotten { get; private set; }
        public long CurConfirmBetChips { get; private set; }
        public long CurWinLose { get; private set; }
        /// <summary>
        /// Per-bet-type limits indexed by (int)enOddsType, assigned near the end of UpdateRoom.
        /// Every limit test reads them without a bounds or null check, so a bet type beyond their
        /// length throws.
        /// </summary>
        public long[] CurAllMinBlind { get; private set; }
        public long[] CurAllMaxBlind { get; private set; }
        public long[] CurAllBlind { get; private set; }
        /// <summary>
        /// -1 while the last saved bet's spot is within its limits. Otherwise it holds that bet's
        /// type, and SendConfirmBet then refuses to send and instead formats the notice from that
        /// type's min and max.
        /// </summary>
        public int CurErrorOddsIndex { get; private set; }
        /// <summary>
        /// Set from the room info in UpdateRoom, advanced by the sequence checks on each message,
        /// and set to -1 when a revert has been requested.
        /// </summary>
        public int LogicSeq { get; private set; }
        #endregion
        public string CurGameId { get; private set; }
        public string CurRoomId { get; private set; }

        /// <summary>
        /// The nowPlayer record from the room info; UpdateRoom assigns it and the handlers
        /// dereference it. Its jetton field is the settled balance that ClearUnConfirmBet restores
        /// CurTotalJotten to.
        /// </summary>
        private ChairStatus CurPlayerInfo = null;
        public historyBallLists BigballList { get; private set; }
        public string CurUniqueId { get; private set; }

        private int TotalCount = 80000;
        private int CurCount = 80000;


        //---test ball
        private int tempBall = 1;

        /// <summary>
        /// Handle of the running SetHightLight coroutine. It is stopped before a new one starts and
        /// at round start, so two highlight sequences don't run at once.
        /// </summary>
        private Coroutine ShanshuoCor = null;

        #endregion

        #region ------------------------ getter/setter ------------------------

        /// <summary>
        /// Null before Awake and after OnDestroy.
        /// </summary>
        public static UIGame7Root Instance
        {
            get { return _instance; }
        }

        #endregion

        #region ------------------------------ Function ------------------------------

        /// <summary>
        /// A second instance in the scene would overwrite the stored singleton.
        /// </summary>
        void Awake()
        {
            _instance = this;
        }

        void Start()
        {
            if (m_NeedLocalStart)
            {
                MyStart();
            }
        }
        /// <summary>
        /// Order matters: the subcomponents start first, the two listeners are registered, then
        /// CurErrorOddsIndex and IsFirst are reset before UpdateRoom reads the stored room-enter
        /// body and builds the table.
        /// </summary>
        public void MyStart()
        {
            mDataBaseScp.MyStart();
            mTableButtonsScp.MyStart();
            m_LiveStream.MyStart();
            //背影音乐
            RenteZo<SoundManager>.GetInstance().Play_BGM(RenteZo<LocManager>.GetInstance().GetSoundName(RouletteSoundId.ROULETTE_BG), true);
            // In the enableVertical layout the payout page is opened at start, the same way as
            // after a tilt to the horizontal layout in Update.
            if (RenteZo<GameManager>.GetInstance().enableVertical)
            {
                HandleSpecialOpen();
            }

            RenteZo<GlobalEventNotify>.GetInstance().AddListener((int)enGlobalEvents.GAME_MESSAGE_NOTIFY, HandleGameMessageEvent);
            RenteZo<GlobalEventNotify>.GetInstance().AddListener((int)enGlobalEvents.ROOM_REVERT, HandleRoomRevertEvent);
            CurErrorOddsIndex = -1;
            IsFirst = true;

            UpdateRoom();

            #region For Contine
            RenteZo<LobbyManager>.GetInstance().ContinueDatas.Clear();
            #endregion
            mHistoryDetail.CloseHistoryItem();
        }
        /// <summary>
        /// 清楚赌池，保留确认赌池
        /// </summary>
        private void ResetConfirmBet()
        {
            // Drops only the pending bets; confirmed chips stay in mConfirmBeNumberDic and remain
            // drawn on the table.
            ClearUnConfirmBet();
        }
        /// <summary>
        /// 服务器撤销赌注
        /// </summary>
        /// <param name="a"></param>
        private void ProcessUndoBet(SC_SUBS_SEND_BET_UNDO a)
        {
            // Only messages addressed to the logged-in account change local state; undo results
            // for other players are ignored.
            if (a.playerid.CompareTo(RenteZo<LoginManager>.GetInstance().mAccountBaseInfo.id) != 0)
            {
                return;
            }
            // With nothing pending locally there is nothing to undo, so only a prompt is shown and
            // the server's list is not applied.
            if (mUnConfirmNumberDic.Count == 0)
            {
                ShowTips(RenteZo<LocManager>.GetInstance().GetText(RouletteTextId.KEY_GAME7_PROMPT_BET_UNDO));
                return;
            }
            // The reply carries the whole remaining pending list, so pending state is wiped and
            // rebuilt from it rather than one bet being subtracted. A null list counts as empty
            // and leaves nothing pending.
            ClearUnConfirmBet();
            foreach (var oneBet in a.newBetLists ?? new oneBet[0])
            {
                CurTotalChips += oneBet.betCount;
                CurUnConfirmChips += oneBet.betCount;
                SaveBetDicFormOneBet(true, oneBet);
            }
            mTextInfoScp.SetTotalBetText(CurUnConfirmChips, true);
            RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(RouletteSoundId.ROULETTE_CHIPADDON));
            // Button row: start-bet when nothing is pending or confirmed, end-bet when only
            // confirmed bets remain; while pending bets remain the buttons are left unchanged
            // here.
            if (mUnConfirmNumberDic.Count == 0 && mConfirmBeNumberDic.Count == 0)
            {
                mTableButtonsScp.SetStartBetButtonShow();
            }
            else if (mUnConfirmNumberDic.Count == 0)
            {
                mTableButtonsScp.SetEndBetButtonShow();
            }
            // Each rebuilt pending spot is checked against its type's range using the pending
            // amount alone, and the notice is shown for the first spot out of range only. For
            // example, with a min of 1000, a spot left at 500 after the undo triggers the notice.
            foreach (var noC in mUnConfirmNumberDic)
            {
                enOddsType temptype;
                TransformTypeFromIndexType(out temptype, noC.Key);
                if (CurAllMinBlind[(int)temptype] > noC.Value || noC.Value > CurAllMaxBlind[(int)temptype])
                {
                    ShowTipsOutOfRange(noC.Key);
                    return;
                }
            }
        }
        /// <summary>
        /// 服务器发回超倍消息
        /// </summary>
        /// <param name="a"></param>
        private void Process2xBet(SC_SUBS_SEND_BET_2X a)
        {
            // Doubling returns a replacement pending list. An error message takes precedence over
            // an empty list, and the chip sound plays in all three branches.
            if (a.playerid.CompareTo(RenteZo<LoginManager>.GetInstance().mAccountBaseInfo.id) != 0)
            {
                return;
            }
            if (!string.IsNullOrEmpty(a.errorMsg))
            {
                ShowTips(a.errorMsg);
            }
            else if (a.newBetLists == null || a.newBetLists.Length == 0)
            {
                ShowTips(RenteZo<LocManager>.GetInstance().GetText(RouletteTextId.KEY_GAME7_PROMPT_BET_2XBET));
            }
            else
            {
                // Because ClearUnConfirmBet first subtracts the old pending stake, CurTotalChips
                // and CurUnConfirmChips end at the doubled totals rather than adding them to the
                // old ones; for example, 3000 pending becomes 6000, not 9000.
                ClearUnConfirmBet();
                foreach (var oneBet in a.newBetLists)
                {
                    SaveBetDicFormOneBet(true, oneBet);
                    CurTotalChips += oneBet.betCount;
                    CurUnConfirmChips += oneBet.betCount;
                }
                mTextInfoScp.SetTotalBetText(CurUnConfirmChips, true);
            }
            RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(RouletteSoundId.ROULETTE_CHIPADDON));
        }
        private void ProcessGameRes(SC_SUBS_GAME_RESULET a)
        {
            // Results for other players are ignored, and the player id is read from nowPlayer
            // rather than a top-level field.
            if (a.nowPlayer.playerid.CompareTo(RenteZo<LoginManager>.GetInstance().mAccountBaseInfo.id) != 0)
            {
                return;
            }
            Debug.Log("----------> process result");
            // Ball 0 means the draw is not available yet; the prompt is shown and no state
            // changes.
            if (a.ball == 0)
            {
                ShowTips(RenteZo<LocManager>.GetInstance().GetText(RouletteTextId.KEY_GAME7_RESULT_LATER));
                return;
            }
            #region 总数据结算
            // The server's figures overwrite the local counters. CurTotalJotten is taken from
            // totalJetton and the win amounts are added to it further down.
            CurPlayerInfo.playerNickName = a.nowPlayer.nickName;
            CurPlayerInfo.playerid = a.nowPlayer.playerid;
            CurConfirmBetChips = a.nowPlayer.confirmBet;
            CurTotalChips = a.nowPlayer.bet;
            CurTotalJotten = a.nowPlayer.totalJetton;
            CurWinLose = a.nowPlayer.winLose;
            BigballList = a.bigBallList;
            #endregion

            #region 结算动画
            // The result state is entered with needClick false before the result panel is filled.
            // The panel is told the round is a win when winLose is 0 or more, and its Show flag is
            // true only when the player had confirmed chips and at least one winning bet.
            SetGameStatus(enGameState.enGameState_result, 0, 0, false);
            mResultScp.SetResult(a.nowPlayer.winLose >= 0, a.ball, a.nowPlayer.winLose, !(a.nowPlayer.confirmBet == 0));
            mResultScp.Show(a.nowPlayer.confirmBet != 0 && a.winBet != null && a.winBet.Length > 0);
            #endregion

            #region 更新统计数据
            mDataBaseScp.SetData(UIGame7DataBase.enDataPageType.Statistic, null);
            #endregion

            #region 更新声音
            // The ball's voice clip is BALL_SOUND_START plus ball minus one, so ball 7 plays
            // RouletteSoundId value 17.
            int ballsound = BALL_SOUND_START + (a.ball == 0 ? 50 : a.ball) - 1;
            RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName((RouletteSoundId)ballsound));
            #endregion

            // Winnings are added only when the player had confirmed chips in this round; otherwise
            // the balance is only redrawn without animation.
            if (a.nowPlayer.confirmBet != 0)
            {
                #region ------------------ 赌局奖励计算 ------------------
                if (a.winBet != null)
                {
                    for (int i = 0; i < a.winBet.Length; i++)
                    {
                        // For example, totalJetton 9000 with winning bets of 2000 and 500 leaves
                        // CurTotalJotten at 11500, which is then copied into CurPlayerInfo.jetton.
                        CurTotalJotten += a.winBet[i].winJetton;
                    }
                }
                CurPlayerInfo.jetton = CurTotalJotten;
                mTextInfoScp.SetPlayerInfoText(CurPlayerInfo.playerNickName, CurTotalJotten, true, 1);
                mTextInfoScp.SetWinLose(CurWinLose);
                // The win sound plays only when the server sent a non-empty win list.
                if (a.winBet != null && a.winBet.Length != 0)
                {
                    //判断10倍及以上的逻辑
                    bool isShow2xSound = false;
                    // The lucky-win sound plays once if any winning bet type pays 10 times or
                    // more; otherwise the normal win sound plays.
                    for (int i = 0; i < a.winBet.Length; i++)
                    {
                        if (CurTenWinType.Contains(a.winBet[i].betType))
                        {
                            RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(RouletteSoundId.ROULETTE_LUCKYWIN));
                            isShow2xSound = true;
                            break;
                        }
                    }
                    if (!isShow2xSound)
                    {
                        RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(RouletteSoundId.ROULETTE_BETWIN));
                    }
                }
                #endregion
            }
            else
            {
                mTextInfoScp.SetPlayerInfoText(CurPlayerInfo.playerNickName, CurTotalJotten);
            }
            #region 闪烁逻辑
            // Any highlight still running from an earlier result is stopped before the one for
            // this ball starts.
            if (ShanshuoCor != null)
            {
                StopCoroutine(ShanshuoCor);
                ShanshuoCor = null;
            }
            ShanshuoCor = StartCoroutine(SetHightLight(a.ball));
            #endregion
            // The history page is refreshed without being reopened, and only when it is already
            // open.
            if (mDataBaseScp.CurIsHistoryPageOpen())
            {
                SendDataRequest("历史", false);
            }
        }
        private void ProcessClearBet(SC_SUBS_SEND_BET_CLEAR a)
        {
            if (a.playerid.CompareTo(RenteZo<LoginManager>.GetInstance().mAccountBaseInfo.id) != 0)
            {
                return;
            }
            // With nothing pending only a prompt appears. Otherwise pending bets are removed and
            // the texts are redrawn with animation.
            if (mUnConfirmNumberDic.Count == 0)
            {
                ShowTips(RenteZo<LocManager>.GetInstance().GetText(RouletteTextId.KEY_GAME7_PROMPT_BET_CLEAR));
            }
            else
            {
                ClearUnConfirmBet();
                ResetPlayerInfoText();
                // After clearing: the start button when no confirmed bets exist either, otherwise
                // the end button.
                if (mUnConfirmNumberDic.Count == 0 && mConfirmBeNumberDic.Count == 0)
                {
                    mTableButtonsScp.SetStartBetButtonShow();
                }
                else
                {
                    mTableButtonsScp.SetEndBetButtonShow();
                }
            }
        }
        /// <summary>
        /// A single accepted bet adds to the pending map and counters. The server's totalJetton
        /// replaces both the player record's jetton and the shown balance, and the mid-bet buttons
        /// are shown.
        /// </summary>
        private void ProcessBet(SC_SUBS_SEND_BET a)
        {
            if (a.playerid.CompareTo(RenteZo<LoginManager>.GetInstance().mAccountBaseInfo.id) != 0)
            {
                return;
            }
            SaveBetDicFormOneBet(true, a.bet);
            CurPlayerInfo.jetton = a.totalJetton;
            CurTotalChips += a.bet.betCount;
            CurUnConfirmChips += a.bet.betCount;
            CurTotalJotten = a.totalJetton;
            mTextInfoScp.SetTotalBetText(CurUnConfirmChips, true);
            mTextInfoScp.SetPlayerInfoText(CurPlayerInfo.playerNickName, CurTotalJotten, true);
            mTableButtonsScp.SetMidBetButtonShow();
            RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(RouletteSoundId.ROULETTE_CHIPADDON));
            // SaveBetDicFormOneBet has just set CurErrorOddsIndex. A value other than -1 means
            // this spot's pending plus confirmed sum lies outside its type's range, so the notice
            // with that type's min and max is shown while the bet stays on the table.
            if (CurErrorOddsIndex != -1)
            {
                string tempNotice = RenteZo<LocManager>.GetInstance().GetText(RouletteTextId.KEY_GAME7_CONFIRM_ERROR);
                tempNotice = string.Format(tempNotice, UIGame7Config.GetKg(CurAllMinBlind[CurErrorOddsIndex]), UIGame7Config.GetKg(CurAllMaxBlind[CurErrorOddsIndex]));
                ShowTips(tempNotice);
            }
        }
        private void ProcessBetError(SC_SUBS_BET_ERROR a)
        {
            // Not filtered by player; an empty or null message is dropped.
            if (string.IsNullOrEmpty(a.errorMsg))
            {
                return;
            }
            ShowTips(a.errorMsg);
        }
        private void ProcessLeaveGame(SC_SUBS_ROOM_BACKLOBBY a)
        {
            // Only this account leaving triggers navigation.
            if (a.levelPlayerId.CompareTo(RenteZo<LoginManager>.GetInstance().mAccountBaseInfo.id) != 0)
            {
                return;
            }
            // On success the global balance is refreshed when jetton is above the cutoff value. If
            // the game state is current, the app switches to the home state and sets the lobby's
            // back reason.
            if (a.result)
            {
                if (a.jetton > -999999999L)
                {
                    RenteZo<LoginManager>.GetInstance().RefreshPlayerGlobalJetton(a.jetton);
                }
                if (StateManager.GetCurStateName() == "CStateGame")
                {
                    StateManager.ChangeState("CStateHome", false);
                    RenteZo<LobbyManager>.GetInstance().backReason = string.Empty;
                    // An empty reason or "0" leaves the back reason empty. A reason that parses as
                    // an integer is looked up as GeneralTextId text, and any other string is kept
                    // as is; for example "12" becomes the text for id 12.
                    if (!string.IsNullOrEmpty(a.reason) && a.reason != "0")
                    {
                        int a1 = 0;

                        if (Int32.TryParse(a.reason, out a1))
                        {
                            RenteZo<LobbyManager>.GetInstance().backReason = RenteZo<LocManager>.GetInstance().GetText((GeneralTextId)a1);
                        }
                        else
                        {
                            RenteZo<LobbyManager>.GetInstance().backReason = a.reason;
                        }
                    }
                    #region For Contine

                    Debug.LogError("backReason444:" + RenteZo<LobbyManager>.GetInstance().backReason + ":");

                    #endregion
                    #region Vertical Adaption
                    // In vertical mode the device orientation is restored from the current layout.
                    // The code pairs enableVertical true with enSceneStatus.HorizontalScreen, here
                    // as in UpdateRoom and Update.
                    if (LoginManager.IsVerticalMode)
                    {
                        if (mWhirlMgScp.GetCurScenceStatus() == enSceneStatus.HorizontalScreen)
                        {
                            RenteZo<GameManager>.GetInstance().enableVertical = true;
                            if (Input.deviceOrientation != DeviceOrientation.Portrait || Input.deviceOrientation != DeviceOrientation.PortraitUpsideDown)
                            {
                                Screen.orientation = ScreenOrientation.LandscapeLeft;
                            }
                        }
                        else
                        {
                            RenteZo<GameManager>.GetInstance().enableVertical = false;
                            Screen.orientation = ScreenOrientation.Portrait;
                        }
                    }
                    #endregion
                }

            }
            else
            {
                // A failed leave shows the server's reason as a prompt and stays in the room.
                ShowTips(a.reason);
            }
        }
        private void ProcessConfirmBet(SC_SUBS_SEND_BET_CONFIRM a)
        {
            // Other players' confirmations only add to the all-players totals drawn on the table;
            // this player's pending and confirmed state is left untouched.
            if (a.playerid.CompareTo(RenteZo<LoginManager>.GetInstance().mAccountBaseInfo.id) != 0)
            {
                foreach (var oneBet in a.betConfirm)
                {
                    int indexP = TransformBetTypeIndex((enOddsType)oneBet.betType, oneBet.betStart);

                    SaveTotalConfmFromOneBet(oneBet);

                }
                return;
            }


            // Own confirmation: the pending bets are cleared, which resets CurTotalJotten to
            // CurPlayerInfo.jetton. Each confirmed bet is then deducted from the balance and
            // recorded in the confirmed map and the all-players totals.
            ClearUnConfirmBet();

            foreach (var oneBet in a.betConfirm)
            {
                // For example, a settled balance of 10000 with confirmed bets of 1000 and 2000
                // leaves CurTotalJotten at 7000, and CurConfirmBetChips grows by 3000.
                CurConfirmBetChips += oneBet.betCount;
                CurTotalJotten -= oneBet.betCount;
                SaveBetDicFormOneBet(false, oneBet);
            }
            mTableButtonsScp.SetEndBetButtonShow();
            // Nothing is pending after a confirm, so CurTotalChips is zeroed and the deducted
            // balance becomes the player record's jetton.
            CurTotalChips = 0;
            CurPlayerInfo.jetton = CurTotalJotten;
            ResetPlayerInfoText();
            ShowTips(mArtFontBetConfirmSpt);
            RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(RouletteSoundId.ROULETTE_BETCONFIRM));

            // An open history page is re-requested and shown, so the new stake appears in it.
            if (mDataBaseScp.CurPageIsHistory)
            {
                SendDataRequest("历史");
            }

        }
        /// <summary>
        /// New round: highlights and all three bet maps are cleared and the counters zeroed before
        /// the texts are redrawn, so the texts show zeros. The period id is updated and the bet
        /// state entered with waitTime as both countdown values; SetGameStatus divides them by
        /// 1000.
        /// </summary>
        private void ProcessGameStart(SC_SUBS_GAME_START a)
        {
            CurWinLose = 0;
            ClearAllBetEvent();
            ResetPlayerInfoText(false);
            mResultScp.Hide();
            CurUniqueId = a.gameUniqueId;
            mTextInfoScp.SetPeriodeText(CurUniqueId);
            print("cur waite time is " + a.waitTime);
            SetGameStatus(enGameState.enGameState_bet, a.waitTime, a.waitTime, true);
            ShowTips(mArtFontPlaceBetsSpt);
            RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(RouletteSoundId.ROULETTE_PLACEYOURBETS));
            // The live stream address can change per round, so it is set again on each start.
            m_LiveStream.SetVedioUrl(a.vedioAddress, true);
        }
        private void ProcessGameStopBet(SC_SUBS_GAME_STOP_BET a)
        {
            // Betting has closed, so bets still pending are discarded and only confirmed chips
            // stay on the table. The message's gameStatus chooses the table state.
            ResetConfirmBet();
            ResetPlayerInfoText(false);
            SetGameStatus(a.gameStatus, 0, 0, true);
            CurUniqueId = a.gameUniqueId;
            mTextInfoScp.SetPeriodeText(CurUniqueId);
        }
        private void ProcessGameDealing(SC_SUBS_GAME_DEALING a)
        {
            // Same reset as on stop-bet, but the state is entered with needClick false.
            ResetConfirmBet();
            ResetPlayerInfoText(false);
            SetGameStatus(a.gameStatus, 0, 0, false);
            CurUniqueId = a.gameUniqueId;
            mTextInfoScp.SetPeriodeText(CurUniqueId);
        }
        private void ProcessHistory(SC_SUBS_QUERY_HISTORY a)
        {
            if (CurRoomId != CurRoomId)
            {
                return;
            }
            // Statistics data: the even and big lists are copied only when the server sent them,
            // and the ball list is passed as received.
            StatisticData sData;
            sData = new StatisticData();
            if (a.bigBallList.evenLists != null)
            {
                sData.evenLst = a.bigBallList.evenLists;
            }
            if (a.bigBallList.bigLists != null)
            {
                sData.bigLst = a.bigBallList.bigLists;
            }
            sData.historys = a.bigBallList.balls;
            mDataBaseScp.SetData(UIGame7DataBase.enDataPageType.Statistic, sData);
        }
        private void ProcessSameBet(SC_SUBS_SEND_SAME_GAME a)
        {
            // Repeat-last-round reply, handled like the doubling reply. Error text goes straight
            // to mTableTipsScp, an empty list shows the repeat prompt, and otherwise pending state
            // is rebuilt from the list.
            if (a.playerid.CompareTo(RenteZo<LoginManager>.GetInstance().mAccountBaseInfo.id) != 0)
            {
                return;
            }
            if (!string.IsNullOrEmpty(a.errorMsg))
            {
                mTableTipsScp.Show(a.errorMsg);
            }
            else if (a.newBetLists == null || a.newBetLists.Length == 0)
            {
                ShowTips(RenteZo<LocManager>.GetInstance().GetText(RouletteTextId.KEY_GAME7_PROMPT_BET_SAME));
            }
            else
            {
                ClearUnConfirmBet();
                for (int i = 0; i < a.newBetLists.Length; i++)
                {
                    CurTotalChips += a.newBetLists[i].betCount;
                    CurUnConfirmChips += a.newBetLists[i].betCount;
                    SaveBetDicFormOneBet(true, a.newBetLists[i]);
                }
                RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(RouletteSoundId.ROULETTE_CHIPADDON));
                mTableButtonsScp.SetMidBetButtonShow();
            }
            // The total-bet text is redrawn in every branch, including after an error.
            mTextInfoScp.SetTotalBetText(CurUnConfirmChips, true);
        }
        private void ProcessRowHistory(SC_SUBS_QUERY_ROW_HISTORY a)
        {
            // The history page is cleared first, then the rows are added from the last array
            // element back to the first, so the page receives them in reverse of the server's
            // order.
            mDataBaseScp.ClearData();
            if (a.his != null && a.his.Length > 0)
            {
                // The last row is built the same way as the rows in the loop below it. Game id "7"
                // is labelled by room type, "12" and "13" by those games' titles, and any other id
                // leaves the game field unset.
                int t = a.his.Length - 1;
                HistoryData hData = new HistoryData()
                {
                    periode = a.his[t].periode + string.Empty,
                    type = a.his[t].type,
                    amount = a.his[t].amount,
                    balance = a.his[t].finalJetton,
                    roomId = a.his[t].historyUniqueId,
                    isAdd = true
                };
                if (a.his[t].gameId.Equals("7"))
                {
                    hData.game = TransformRoomType((enRoomType)a.his[t].roomType);
                }
                else if (a.his[t].gameId.Equals("12"))
                {
                    hData.game = RenteZo<LocManager>.GetInstance().GetText(OglokTextId.KEY_GAME12_TITLE);
                }
                else if (a.his[t].gameId.Equals("13"))
                {
                    hData.game = RenteZo<LocManager>.GetInstance().GetText(SicboTextId.KEY_GAME13_TITLE);
                }
                mDataBaseScp.SetData(UIGame7DataBase.enDataPageType.History, hData);
                t = a.his.Length - 2;
                for (; t >= 0; t--)
                {
                    HistoryData _hData = new HistoryData()
                    {
                        periode = a.his[t].periode + string.Empty,
                        type = a.his[t].type,
                        amount = a.his[t].amount,
                        balance = a.his[t].finalJetton,
                        roomId = a.his[t].historyUniqueId,
                        isAdd = true
                    };
                    if (a.his[t].gameId.Equals("7"))
                    {
                        _hData.game = TransformRoomType((enRoomType)a.his[t].roomType);
                    }
                    else if (a.his[t].gameId.Equals("12"))
                    {
                        _hData.game = RenteZo<LocManager>.GetInstance().GetText(OglokTextId.KEY_GAME12_TITLE);
                    }
                    else if (a.his[t].gameId.Equals("13"))
                    {
                        _hData.game = RenteZo<LocManager>.GetInstance().GetText(SicboTextId.KEY_GAME13_TITLE);
                    }
                    mDataBaseScp.SetData(UIGame7DataBase.enDataPageType.History, _hData);
                }
            }
        }
        private void ProcessHistoryDetail(SC_SUBS_QUERY_HISTORY_Detail a)
        {
            // A reply with no bet list leaves the detail panel as it is.
            if (a.betLists == null)
            {
                return;
            }
            mHistoryDetail.SetData(a.betLists, a.ball);
        }
        #endregion

        #region ------------------------------ Other Function ------------------------------
        /// <summary>
        /// 突出最新开出来的数字的小球闪烁
        /// </summary>
        /// <param name="ball"></param>
        /// <returns></returns>
        IEnumerator SetHightLight(int ball)
        {
            // A ball above the table's highest index lights nothing.
            if (ball > UIGame7Config.GetMaxIndex(CurTableType))
            {
                yield return null;
            }
            else
            {
                int indexPlus = 0;

                // On T50, ball 50 is drawn in slot 0. Since ball is rewritten to 0, the outer
                // checks below treat it as small, even, head 73 and small even.
                if (CurTableType == enTableType.T50 && ball == 50)
                {
                    ball = 0;
                }
                // Number slot: T50 uses the ball as is, the other tables ball minus one; for
                // example, ball 7 on T36 lights slot 6.
                mTableChipsScp.SetValueHighLight(CurTableType == enTableType.T50 ? ball : ball - 1);

                yield return new WaitForSeconds(0.1f);
                mWinGameBetDIc.Add(CurTableType == enTableType.T50 ? ball : ball - 1);

                // Red/black exists only off T50: a black number lights 61 and any other color
                // lights 60.
                if (CurTableType != enTableType.T50)
                {
                    Color singleColor = UIGame7Config.GetNumberColor(CurTableType, ball);
                    indexPlus = singleColor == Color.black ? INDEX_RED_BLACK + 1 : INDEX_RED_BLACK;

                    mTableChipsScp.SetValueHighLight(indexPlus);
                    mWinGameBetDIc.Add(indexPlus);
                    yield return new WaitForSeconds(0f);
                }

                //大小暂时是普通的高亮了
                indexPlus = ball <= UIGame7Config.GetTableMidNum(CurTableType) ? INDEX_SMALL_BIG : INDEX_SMALL_BIG + 1;

                mTableChipsScp.SetValueHighLight(indexPlus);
                mWinGameBetDIc.Add(indexPlus);
                yield return new WaitForSeconds(0.1f);

                // Even lights 64 and odd lights 65.
                indexPlus = ball % 2 == 0 ? INDEX_EVEN_ODD : INDEX_EVEN_ODD + 1;

                mTableChipsScp.SetValueHighLight(indexPlus);
                mWinGameBetDIc.Add(indexPlus);
                yield return new WaitForSeconds(0f);

                // Off T50 a 2-to-1 column at 66 plus Get2To1Index is lit. On T50 a head spot is
                // chosen by the tens digit instead; for example, ball 37 lights 73 + 3 = 76.
                if (CurTableType != enTableType.T50)
                {
                    indexPlus = INDEX_TWO_TO_ONE + UIGame7Config.Get2To1Index(CurTableType, ball);

                    mTableChipsScp.SetValueHighLight(indexPlus);
                    mWinGameBetDIc.Add(indexPlus);
                    yield return new WaitForSeconds(0f);
                }
                else
                {
                    int tVal = ball == 50 ? 0 : ball;
                    indexPlus = INDEX_HEAD + tVal / 10;

                    mTableChipsScp.SetValueHighLight(indexPlus);
                    mWinGameBetDIc.Add(indexPlus);
                    yield return new WaitForSeconds(0f);
                }

                // Dozens exist only on T36.
                if (CurTableType == enTableType.T36)
                {
                    //所在十二排的位置
                    indexPlus = INDEX_DOZEN + UIGame7Config.GetDozenOrHeadIndex(CurTableType, ball);

                    mTableChipsScp.SetValueHighLight(indexPlus);
                    mWinGameBetDIc.Add(indexPlus);

                    yield return new WaitForSeconds(0.1f);
                }
                // T24 and T50 also light one big or small even/odd spot: big even 69, big odd 70,
                // small even 71, small odd 72. For example, with a mid of 25, ball 37 lights 70.
                if (CurTableType != enTableType.T36)
                {
                    if (ball > UIGame7Config.GetTableMidNum(CurTableType))
                    {
                        indexPlus = ball % 2 == 0 ? INDEX_BIG_EVEN_ODD : INDEX_BIG_EVEN_ODD + 1;

                        mTableChipsScp.SetValueHighLight(indexPlus);
                        mWinGameBetDIc.Add(indexPlus);
                        yield return new WaitForSeconds(0f);
                    }
                    else
                    {
                        indexPlus = ball % 2 == 0 ? INDEX_SMALL_EVEN_ODD : INDEX_SMALL_EVEN_ODD + 1;

                        mTableChipsScp.SetValueHighLight(indexPlus);
                        mWinGameBetDIc.Add(indexPlus);
                        yield return new WaitForSeconds(0f);
                    }

                }
            }
            // Clearing the handle on completion lets later code know no highlight is running.
            ShanshuoCor = null;
        }
        /// <summary>
        /// Stops running text tweens, then redraws all five figures from the current counters. The
        /// anim and delay arguments reach only the balance, pending and confirmed texts.
        /// </summary>
        private void ResetPlayerInfoText(bool anim = true, float delay = 0)
        {
            print("<color=#FF0D0DFF>开始动画</color>");
            mTextInfoScp.StopTween();
            mTextInfoScp.SetPlayerInfoText(CurPlayerInfo.playerNickName, CurTotalJotten, anim, delay);
            mTextInfoScp.SetTotalBetText(CurUnConfirmChips, anim, delay);
            mTextInfoScp.SetConfirmBetText(CurConfirmBetChips, anim, delay);
            mTextInfoScp.SetLimitText(CurMinBlind, CurMaxBlind);
            mTextInfoScp.SetWinLose(CurWinLose);
        }
        private void ClearUnConfirmBet()
        {

            // Each pending spot is redrawn with just its confirmed amount, or emptied when it has
            // none.
            foreach (var b in mUnConfirmNumberDic)
            {
                //判断一下该下注点是否有确认下注了
                if (mConfirmBeNumberDic.ContainsKey(b.Key))
                {
                    mTableChipsScp.SetOneBet(b.Key, -1, 0, mConfirmBeNumberDic[b.Key]);
                }
                else
                {
                    mTableChipsScp.SetOneBet(b.Key, 0, 0, 0);
                }
            }

            // CurTotalChips loses the pending stake and is floored at 0.
            CurTotalChips -= CurUnConfirmChips;
            CurTotalChips = CurTotalChips < 0 ? 0 : CurTotalChips;

            #region ------------ Clear Data ------------
            mUnConfirmNumberDic.Clear();
            CurUnConfirmChips = 0;
            // The balance returns to CurPlayerInfo.jetton, which ProcessBet keeps at the server's
            // last totalJetton and ProcessConfirmBet sets after deduction.
            CurTotalJotten = CurPlayerInfo.jetton;
            CurErrorOddsIndex = -1;
            #endregion
        }
        /// <summary>
        /// Full round reset: stops the highlight, removes highlights and empties every drawn spot
        /// in all three maps before clearing them and zeroing the stakes.
        /// </summary>
        private void ClearAllBetEvent()
        {
            if (ShanshuoCor != null)
            {
                StopCoroutine(ShanshuoCor);
                ShanshuoCor = null;
            }

            mTableChipsScp.RemoveHighLight();

            // Spots found in both the pending and confirmed maps are removed from the confirmed
            // map here, so the next loop skips them. Changing one dictionary while iterating the
            // other is allowed.
            foreach (var b in mUnConfirmNumberDic)
            {
                mTableChipsScp.SetOneBet(b.Key, 0, 0, 0);
                mConfirmBeNumberDic.Remove(b.Key);
            }
            foreach (var bq in mConfirmBeNumberDic)
            {
                mTableChipsScp.SetOneBet(bq.Key, 0, 0, 0);
            }
            foreach (var a in mTotalCofmNumberDIc)
            {
                mTableChipsScp.SetOneBet(a.Key, 0, 0, 0);
            }

            mUnConfirmNumberDic.Clear();
            mConfirmBeNumberDic.Clear();
            mTotalCofmNumberDIc.Clear();
            mWinGameBetDIc.Clear();
            CurUnConfirmChips = 0;
            CurConfirmBetChips = 0;
            CurTotalChips = 0;
            CurErrorOddsIndex = -1;
        }
        private void SaveBetDicFormOneBet(bool isUnconfirmBet, oneBet oneBet)
        {
            // The flag picks the pending or the confirmed map; only confirmed bets also feed the
            // all-players totals.
            var tarDic = isUnconfirmBet ? mUnConfirmNumberDic : mConfirmBeNumberDic;
            int indexP = TransformBetTypeIndex((enOddsType)oneBet.betType, oneBet.betStart);
            #region 桌子上的筹码相关
            // Index -1 means the type/start pair has no spot on this table, and the map is not
            // updated then.
            if (indexP != -1)
            {
                if (tarDic.ContainsKey(indexP))
                {
                    // Repeated bets on one spot accumulate; for example, two 1000 bets on slot 6
                    // store 2000.
                    tarDic[indexP] += oneBet.betCount;
                }
                else
                {
                    tarDic.Add(indexP, oneBet.betCount);
                }
            }
            if (!isUnconfirmBet)
            {
                SaveTotalConfmFromOneBet(oneBet);
            }
            bool testBool = true;
            // The limit check compares the spot's pending plus confirmed chips with its bet type's
            // range. In range, the error index goes back to -1 and testBool to false; out of
            // range, the bet type stays in CurErrorOddsIndex. For example, with min 1000 and max
            // 50000, 500 pending and nothing confirmed is out of range.
            CurErrorOddsIndex = oneBet.betType;

            long sum = 0;
            if (mUnConfirmNumberDic.ContainsKey(indexP))
            {
                sum += mUnConfirmNumberDic[indexP];
            }
            if (mConfirmBeNumberDic.ContainsKey(indexP))
            {
                sum += mConfirmBeNumberDic[indexP];
            }

            if (CurAllMinBlind[oneBet.betType] <= sum && sum <= CurAllMaxBlind[oneBet.betType])
            {
                testBool = false;
                CurErrorOddsIndex = -1;
            }
            // A pending bet redraws the spot's pending amount together with the out-of-range flag.
            // A confirmed bet redraws the total and confirmed amounts with the flag false.
            if (isUnconfirmBet)
            {
                mTableChipsScp.SetOneBet(indexP, -1, mUnConfirmNumberDic[indexP], -1, testBool);
            }
            else
            {
                mTableChipsScp.SetOneBet(indexP, mTotalCofmNumberDIc[indexP], -1, mConfirmBeNumberDic[indexP], false);
            }
            #endregion
        }

        /// <summary>
        /// Adds one bet to the all-players confirmed total for its spot and redraws that spot's
        /// total figure.
        /// </summary>
        private void SaveTotalConfmFromOneBet(oneBet a)
        {
            int indexP = TransformBetTypeIndex((enOddsType)a.betType, a.betStart);
            if (mTotalCofmNumberDIc.ContainsKey(indexP))
            {
                mTotalCofmNumberDIc[indexP] += a.betCount;
            }
            else
            {
                mTotalCofmNumberDIc.Add(indexP, a.betCount);
            }
            mTableChipsScp.SetOneBet(indexP, mTotalCofmNumberDIc[indexP], -1, -1);
        }
        private void HandleLeaveRequest()
        {
            // Records the current function and game id and updates the Lua page state before
            // sending the back-to-lobby command; the result comes back as a back-lobby message
            // handled by ProcessLeaveGame.
            RenteZo<GameManager>.GetInstance().SetCurrentFunc(FuncType.enFunc_NumbergamePage);
            RenteZo<GameManager>.GetInstance().Set_InMyGameID(CurGameId);
            LuaBridge.SetState(LuaBridge.sNumberGamePage, false);
            CS_CMD_ROOM_BACKLOBBY leaveRoom = new CS_CMD_ROOM_BACKLOBBY()
            {
                cmd = (int)ServerCmd.CMD_ROOM_BACKLOBBY
            };
            string backMsg = JsonUtility.ToJson(leaveRoom);
            NetManager.Send(backMsg, false);
        }

        /// <summary>
        /// Each state sets the table's 3D view, buttons, countdown, bet enablement, result panel
        /// and table mask together. The floating box is closed first on any change, and the times
        /// are divided by 1000 before reaching the countdown, so 15000 becomes 15.
        /// </summary>
        private void SetGameStatus(enGameState gStatus, int cTime = 0, int aTime = 0, bool needClick = true)
        {
            CloseFLoatBoxWillChipsPressUp();
            switch (gStatus)
            {
                case enGameState.enGameState_noStart:
                    mTableChipsScp.TableTo3D(false, needClick);
                    mTableButtonsScp.ShowButtons(false);
                    mTextInfoScp.CountForWaite(cTime / 1000, aTime / 1000);
                    SetTableBetStatus(false);
                    mResultScp.Hide();
                    mTableChipsScp.ShowTableMask();
                    break;
                case enGameState.enGameState_bet:
                    mTableChipsScp.TableTo3D(false, needClick);
                    mTableButtonsScp.ShowButtons(needClick);
                    mTextInfoScp.CountForStart(cTime / 1000, aTime / 1000);
                    SetTableBetStatus(true);
                    mResultScp.Hide();
                    mTableChipsScp.ShowTableMask();
                    break;
                case enGameState.enGameState_waitDealing:
                    mTableChipsScp.TableTo3D(true, needClick);
                    mTableButtonsScp.HideButtons(needClick);
                    mTextInfoScp.StopCount();
                    SetTableBetStatus(false);
                    mResultScp.Hide();
                    mTableChipsScp.HideTableMask();
                    break;
                // Dealing ignores needClick, passing false, and plays the dealing prompt and
                // sound.
                case enGameState.enGameState_dealing:
                    mTableChipsScp.TableTo3D(true, false);
                    mTableButtonsScp.HideButtons(false);
                    mTextInfoScp.StartDealing();
                    SetTableBetStatus(false);
                    mResultScp.Hide();
                    mTableChipsScp.HideTableMask();
                    ShowTips(mArtFontStartdealingSpt);
                    RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(RouletteSoundId.ROULETTE_STARTDEALING));
                    break;
                // The result state hides the buttons but leaves the result panel as it is, so a
                // panel just shown by ProcessGameRes stays visible.
                case enGameState.enGameState_result:
                    mTableChipsScp.TableTo3D(true, needClick);
                    mTableButtonsScp.HideButtons(needClick);
                    mTextInfoScp.HideForResult();
                    SetTableBetStatus(false);
                    mTableChipsScp.HideTableMask();
                    break;
                // An unknown state logs an error and changes nothing.
                default:
                    Debug.LogError("Error game status.");
                    break;
            }
        }
        private void SetTableBetStatus(bool val)
        {
            // Opening betting picks the button row from the current stakes: mid when chips are
            // pending, end when only confirmed chips exist, start when there are none.
            if (val)
            {
                if (CurUnConfirmChips != 0)
                {
                    mTableButtonsScp.SetMidBetButtonShow();
                }
                else if (CurConfirmBetChips != 0)
                {
                    mTableButtonsScp.SetEndBetButtonShow();
                }
                else
                {
                    mTableButtonsScp.SetStartBetButtonShow();
                }
                mTableChipsScp.StartBet();
            }
            else
            {
                mTableButtonsScp.SetEndBetButtonShow();
                mTableChipsScp.StopBet();
            }
        }

        #region test
        void Update()
        {
            // Escape toggles the leave dialog: it closes the box if open, otherwise opens it with
            // HandleLeaveRequest as the confirm action.
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                if (mBoxInfoScp.IsOpen)
                {
                    mBoxInfoScp.CloseBox();
                }
                else
                {
                    mBoxInfoScp.OpenBox(RenteZo<LocManager>.GetInstance().GetText(RouletteTextId.KEY_GAME7_BOX_TITLE_LEAVE), RenteZo<LocManager>.GetInstance().GetText(RouletteTextId.KEY_GAME7_BOX_CONTENT_LEAVE), HandleLeaveRequest);
                }
            }
            #region ------------------ Vertical screen test ------------------
            // On devices the tilt chooses the layout: an acceleration.x of at least 0.8 in either
            // direction switches to VerticalScreen, and acceleration.y the same way switches to
            // HorizontalScreen. ChangeWhirl returns true only on an actual switch, and only then
            // are the panels reset.
            if (Application.platform != RuntimePlatform.WindowsPlayer && Application.platform != RuntimePlatform.WindowsEditor)
            {
                if (Input.acceleration.x >= 0.8f || Input.acceleration.x <= -0.8f)
                {
                    if (mWhirlMgScp.ChangeWhirl(enSceneStatus.VerticalScreen))
                    {
                        if (m_FloatingBox)
                        {
                            m_FloatingBox.Close();
                        }
                        RenteZo<GameManager>.GetInstance().enableVertical = false;
                        mDataBaseScp.CloseAllPage();
                        mTableButtonsScp.ShowDataClickImg(string.Empty);
                    }
                }
                if (Input.acceleration.y >= 0.8f || Input.acceleration.y <= -0.8f)
                {
                    if (mWhirlMgScp.ChangeWhirl(enSceneStatus.HorizontalScreen))
                    {
                        if (m_FloatingBox)
                        {
                            m_FloatingBox.Close();
                        }
                        RenteZo<GameManager>.GetInstance().enableVertical = true;
                        HandleSpecialOpen();
                    }
                }
            }
            else
            {
                // In the Windows player and editor, Q and W perform the same switches without
                // touching enableVertical.
                if (Input.GetKeyDown(KeyCode.Q))
                {
                    if (mWhirlMgScp.ChangeWhirl(enSceneStatus.VerticalScreen))
                    {
                        if (m_FloatingBox)
                        {
                            m_FloatingBox.Close();
                        }
                        mDataBaseScp.CloseAllPage();
                        mTableButtonsScp.ShowDataClickImg(string.Empty);
                    }
                }
                else if (Input.GetKeyDown(KeyCode.W))
                {
                    if (mWhirlMgScp.ChangeWhirl(enSceneStatus.HorizontalScreen))
                    {
                        if (m_FloatingBox)
                        {
                            m_FloatingBox.Close();
                        }
                        HandleSpecialOpen();
                    }
                }
            }
            #endregion
        }
        #endregion

        #endregion

        #region ------------------------------ Data Handle ------------------------------

        void HandleGameMessageEvent(int eventNo, object indata)
        {
            // The exact type is compared, so other event payloads are ignored.
            if (indata.GetType() != typeof(CSSubsGameMessageResBase))
            {
                return;
            }
            CSSubsGameMessageResBase a = (CSSubsGameMessageResBase)indata;
            bool hasRevert = false;
            // First pass: every sub type that carries a logicSeq is checked, and the history,
            // back-lobby, row-history and history-detail replies skip the check. If a revert was
            // requested, the message is dropped instead of being handled.
            switch (a.iSubType)
            {
                case CSSubsGameMessageResBase.enSubBet:
                    hasRevert = ProcessNeedRevertGame(a.mBet.logicSeq);
                    break;
                case CSSubsGameMessageResBase.enSubBet2X:
                    hasRevert = ProcessNeedRevertGame(a.mBet2X.logicSeq);
                    break;
                case CSSubsGameMessageResBase.enSubGameStart:
                    hasRevert = ProcessNeedRevertGame(a.mGameStart.logicSeq);
                    break;
                case CSSubsGameMessageResBase.enSubBetSameGame:
                    hasRevert = ProcessNeedRevertGame(a.mBetSame.logicSeq);
                    break;
                case CSSubsGameMessageResBase.enSubBetUndo:
                    hasRevert = ProcessNeedRevertGame(a.mBetUndo.logicSeq);
                    break;
                case CSSubsGameMessageResBase.enSubGameRes:
                    hasRevert = ProcessNeedRevertGame(a.mGameResult.logicSeq);
                    break;
                case CSSubsGameMessageResBase.enSubBetClear:
                    hasRevert = ProcessNeedRevertGame(a.mBetClear.logicSeq);
                    break;
                case CSSubsGameMessageResBase.enSubGameStopBet:
                    hasRevert = ProcessNeedRevertGame(a.mGameStopBet.logicSeq);
                    break;
                case CSSubsGameMessageResBase.enSubGameDealing:
                    hasRevert = ProcessNeedRevertGame(a.mGameDealing.logicSeq);
                    break;
                case CSSubsGameMessageResBase.enSubBetConfirm:
                    // Confirmations use the player-aware check, because other players'
                    // confirmations also arrive here.
                    hasRevert = ProcessNeedRevertGameForConfirm(a.mBetConfirm.logicSeq, a.mBetConfirm.playerid);
                    break;
                case CSSubsGameMessageResBase.enSubBetError:
                    hasRevert = ProcessNeedRevertGame(a.mBetError.logicSeq);
                    break;
                default:
                    break;
            }
            if (hasRevert)
            {
                return;
            }
            switch (a.iSubType)
            {
                case CSSubsGameMessageResBase.enSubBet:
                    ProcessBet(a.mBet);
                    break;
                case CSSubsGameMessageResBase.enSubBet2X:
                    Process2xBet(a.mBet2X);
                    break;
                case CSSubsGameMessageResBase.enSubBetUndo:
                    ProcessUndoBet(a.mBetUndo);
                    break;
                case CSSubsGameMessageResBase.enSubBetClear:
                    ProcessClearBet(a.mBetClear);
                    break;
                case CSSubsGameMessageResBase.enSubBetSameGame:
                    ProcessSameBet(a.mBetSame);
                    break;
                case CSSubsGameMessageResBase.enSubGameStart:
                    ProcessGameStart(a.mGameStart);
                    break;
                case CSSubsGameMessageResBase.enSubGameStopBet:
                    ProcessGameStopBet(a.mGameStopBet);
                    break;
                case CSSubsGameMessageResBase.enSubGameDealing:
                    ProcessGameDealing(a.mGameDealing);
                    break;
                case CSSubsGameMessageResBase.enSubBetConfirm:
                    ProcessConfirmBet(a.mBetConfirm);
                    break;
                case CSSubsGameMessageResBase.enSubGameRes:
                    ProcessGameRes(a.mGameResult);
                    break;
                case CSSubsGameMessageResBase.enSubHistory:
                    ProcessHistory(a.mGameHistory);
                    break;
                case CSSubsGameMessageResBase.enSubRoomBackLobby:
                    ProcessLeaveGame(a.mLeaveBetRoom);
                    break;
                case CSSubsGameMessageResBase.enSubRowHistory:
                    ProcessRowHistory(a.mRowHistory);
                    break;
                case CSSubsGameMessageResBase.enSubHistoryDetail:
                    ProcessHistoryDetail(a.mHistoryDetail);
                    break;
                case CSSubsGameMessageResBase.enSubBetError:
                    ProcessBetError(a.mBetError);
                    break;
                default:
                    break;
            }
        }

        void HandleRoomRevertEvent(int eventNo, object indata)
        {
            // Without a stored enter body nothing is rebuilt.
            ClientProto.SC_CMD_ROOM_ENTER_body mEnterData = RenteZo<LobbyManager>.GetInstance().GetRoomEnterBody();
            if (mEnterData == null)
            {
                return;
            }
            if (mEnterData.isReconnect)
            {
                FixRoomInfo binfo = mEnterData.roomInfo;

                PveRoomPoker7Info privateInfo = JsonUtility.FromJson<PveRoomPoker7Info>(binfo.fixRoomPrivate);
                // A reconnect whose nonzero logicSeq equals the current LogicSeq means the client
                // is in step, so the room is not rebuilt; any other case reloads through
                // UpdateRoom.
                if (privateInfo.gameStatus.logicSeq != 0 && privateInfo.gameStatus.logicSeq == LogicSeq)
                {
                    return;
                }
                UpdateRoom();
            }
            else
            {
                UpdateRoom();
            }
        }

        /// <summary>
        /// 账变执行前进行game的差错判定需要执行重连
        /// </summary>
        /// <param name="a"></param>
        /// <returns></returns>
        private bool ProcessNeedRevertGame(int a)
        {
            Debug.LogError("ISEQ:" + a + ":" + LogicSeq);
            // The incoming number is accepted when it equals LogicSeq or is one or two above it.
            // With LogicSeq 5, numbers 5, 6 and 7 pass and are stored; 8 or 4 set LogicSeq to -1
            // and request a revert.
            if (LogicSeq != a && LogicSeq != a - 1 && LogicSeq != a - 2)
            {
                Debug.LogError("ProcessNeedRevertGame:" + a + ":" + LogicSeq);
                LogicSeq = -1;
                // The last heartbeat time is set 2 seconds past now before the revert request is
                // sent.
                NetManager.SetLastSendHeartBeatTime(Time.realtimeSinceStartup + 2f);
                NetManager.SendRevertGame();
                return true;
            }
            LogicSeq = a;
            return false;
        }
        /// <summary>
        /// 账变执行前进行game的差错判定需要执行重连
        /// </summary>
        /// <param name="a"></param>
        /// <returns></returns>
        private bool ProcessNeedRevertGameForConfirm(int a, string playerID)
        {
            Debug.LogError("ISEQ:" + a + ":" + LogicSeq);
            // Only this account's confirmations can trigger a revert. Other players' confirmations
            // are always accepted, but their number still overwrites LogicSeq.
            if (RenteZo<LoginManager>.GetInstance().mAccountBaseInfo.id.CompareTo(playerID) == 0 && LogicSeq != a && LogicSeq != a - 1 && LogicSeq != a - 2)
            {
                Debug.LogError("ProcessNeedRevertGame:" + a + ":" + LogicSeq);
                LogicSeq = -1;
                NetManager.SetLastSendHeartBeatTime(Time.realtimeSinceStartup + 2f);
                NetManager.SendRevertGame();
                return true;
            }
            LogicSeq = a;
            return false;
        }

        #endregion

        #region ------------------------------ Others ------------------------------

        /// <summary>
        /// 粗暴的add下划线
        /// </summary>
        /// <param name="tText"></param>
        public void AddXiahuaxian(Text tText)
        {
            // Turns off best fit, then lowers the font size one step at a time until the preferred
            // width fits the rect width. The child "image_underline" is then sized to that text
            // width and a height of 1, and any exception, such as a missing child, is logged
            // rather than thrown.
            try
            {
                tText.resizeTextForBestFit = false;
                float a = tText.rectTransform.sizeDelta.x;
                float b = tText.preferredWidth;
                while (a < b)
                {
                    tText.fontSize--;
                    b = tText.preferredWidth;
                }

                RectTransform rt = tText.transform.Find("image_underline") as RectTransform;
                rt.sizeDelta = new Vector2(b, 1);
            }
            catch (Exception E)
            {
                Debug.LogError("add underline error.\n" + E.Message);
            }

        }

        internal void OpenFLoatBoxWillChipsPressDown(int id, bool needChooseOrients, bool isRed, Vector3 pos)
        {
            // Needs m_FloatingBox. Limits and odds default to 0, 0 and -1, and the odds stay -1
            // when CurODDS has not been set.
            if (m_FloatingBox)
            {
                long minBinder = 0;
                long maxBinder = 0;
                float _odds = -1;
                // When needChooseOrients is set, id is relative to the outer spots and gets 60
                // added; for example, id 2 becomes spot 62, small/big, with that type's limits.
                // Otherwise the single-number limits at index 0 are shown.
                if (needChooseOrients)
                {
                    id += EXTERN_INDEX_START;
                    enOddsType eType = enOddsType.enOdds_straightSingle;
                    int bl_StartIndex = TransformTypeFromIndexType(out eType, id);

                    minBinder = CurAllMinBlind[(int)eType];
                    maxBinder = CurAllMaxBlind[(int)eType];
                    if (CurODDS != null)
                    {
                        _odds = CurODDS[(int)eType];
                    }
                }
                else
                {
                    minBinder = CurAllMinBlind[0];
                    maxBinder = CurAllMaxBlind[0];
                    if (CurODDS != null)
                    {
                        _odds = CurODDS[0];
                    }
                }
                m_FloatingBox.Show(pos, minBinder, maxBinder, _odds, isRed);
            }
        }
        internal void CloseFLoatBoxWillChipsPressUp()
        {
            if (m_FloatingBox)
            {
                m_FloatingBox.Close();
            }
        }

        public enSceneStatus GetCurScenceStatus()
        {
            return mWhirlMgScp.GetCurScenceStatus();
        }

        /// <summary>
        /// Table types outside the three known ones give blue.
        /// </summary>
        public Color GetNumberColor(int a)
        {
            switch (CurTableType)
            {
                case enTableType.T24:
                    return UIGame7Config.GetNumberColor(enTableType.T24, a);
                case enTableType.T36:
                    return UIGame7Config.GetNumberColor(enTableType.T36, a);
                case enTableType.T50:
                    return UIGame7Config.GetNumberColor(enTableType.T50, a);
                default:
                    return Color.blue;
            }
        }

        private void HideResult()
        {
            mResultScp.Hide();
        }

        #endregion

        private void UpdateRoom()
        {
            // Returns quietly when no enter body is stored. A null roomInfo or private JSON is
            // only logged, and execution continues.
            ClientProto.SC_CMD_ROOM_ENTER_body binData = RenteZo<LobbyManager>.GetInstance().GetRoomEnterBody();
            if (binData == null)
            {
                return;
            }
            FixRoomInfo binfo = binData.roomInfo;
            if (binfo == null)
            {
                Debug.LogError("RoomInfo is null !!");
            }
            string json = binfo.fixRoomPrivate;
            if (json == null)
            {
                Debug.LogError("fixRoomPrivate is null!!");
            }
            // The private JSON is read here as PveRoomRouletteInfo, while HandleRoomRevertEvent
            // reads the same string as PveRoomPoker7Info for its logicSeq only.
            var mRouletteInfo = JsonUtility.FromJson<PveRoomRouletteInfo>(json);

            /* 初始化整个场景不能放到Notify 的goint to room里,当然如果不断线重连的话是可以的 */
            if (IsFirst)
            {
                // Title, wheel, chip layout and CurTableType are set only on the first call. The
                // enableVertical flag selects HorizontalScreen for the wheel, otherwise
                // VerticalScreen, and an unknown room type leaves the T50 default in place.
                IsFirst = false;
                enSceneStatus rStatus = RenteZo<GameManager>.GetInstance().enableVertical ? enSceneStatus.HorizontalScreen : enSceneStatus.VerticalScreen;
                switch (binfo.roomtype)
                {
                    case (int)enRoomType.enRoomType_24ball:
                        mTextInfoScp.SetTitle(RenteZo<LocManager>.GetInstance().GetText(RouletteTextId.KEY_GAME7_LOBBY_TABLE_TITLE_24));
                        mWhirlMgScp.InitWhirl(enTableType.T24, rStatus);
                        mTableChipsScp.Init(enTableType.T24);
                        CurTableType = enTableType.T24;
                        break;
                    case (int)enRoomType.enRoomType_36ball:
                        mTextInfoScp.SetTitle(RenteZo<LocManager>.GetInstance().GetText(RouletteTextId.KEY_GAME7_LOBBY_TABLE_TITLE_36));
                        mWhirlMgScp.InitWhirl(enTableType.T36, rStatus);
                        mTableChipsScp.Init(enTableType.T36);
                        CurTableType = enTableType.T36;
                        break;
                    case (int)enRoomType.enRoomType_50ball:
                        mTextInfoScp.SetTitle(RenteZo<LocManager>.GetInstance().GetText(RouletteTextId.KEY_GAME7_LOBBY_TABLE_TITLE_50));
                        mWhirlMgScp.InitWhirl(enTableType.T50, rStatus);
                        mTableChipsScp.Init(enTableType.T50);
                        CurTableType = enTableType.T50;
                        break;
                    default:
                        break;
                }
            }

            if (mRouletteInfo.gameStatus.gameStatus == 0)
            {
                Debug.Log("<color=#00FF41FF>---------------------------- waite game -----------------</color>");
            }
            // Limits, sequence, player record and ids are reloaded, and both stakes are zeroed
            // before being rebuilt from the bet lists below.
            CurMinBlind = mRouletteInfo.blindMin;
            CurMaxBlind = mRouletteInfo.blindMax;
            BaseOneChip = mRouletteInfo.blindMin;
            CurAllBlind = mRouletteInfo.blindShow;
            LogicSeq = mRouletteInfo.gameStatus.logicSeq;
            CurPlayerInfo = mRouletteInfo.gameStatus.nowPlayer;
            CurTotalJotten = mRouletteInfo.gameStatus.nowPlayer.jetton;
            CurGameId = binData.gameid;
            CurRoomId = binData.roomid;
            CurConfirmBetChips = 0;
            CurUnConfirmChips = 0;
            CurWinLose = 0;
            BigballList = mRouletteInfo.gameStatus.bigBallList;
            mDataBaseScp.SetData(UIGame7DataBase.enDataPageType.Statistic, null);
            // Null bet lists are replaced by empty arrays so the replay loops run zero times.
            if (CurPlayerInfo.notSureBetList == null)
            {
                CurPlayerInfo.notSureBetList = new oneBet[0];
            }
            if (CurPlayerInfo.confirmBetLists == null)
            {
                CurPlayerInfo.confirmBetLists = new oneBet[0];
            }
            CurMinBlindForChips = -1;
            // The table is cleared before the lists are replayed, so it shows only the restored
            // bets.
            ClearAllBetEvent();
            mTableChipsScp.RemoveAllBlueImg();
            mTableButtonsScp.Init(mRouletteInfo.blindShow);
            mTextInfoScp.SetPeriodeText(mRouletteInfo.gameStatus.gameUniqueId);
            //游戏赔率列表
            for (int i = 0; i < mRouletteInfo.odds.Length; i++)
            {
                // Odds index i is taken as enOddsType i; for example, odds[6] of 45 adds
                // (enOddsType)6.
                if (mRouletteInfo.odds[i] >= 10)
                {
                    CurTenWinType.Add((enOddsType)i);
                }
            }
            PayoutData payData;

            #region ------------------ Js Order ------------------
            // Payout page entries are {1, odds}, read from odds index 0 straight, 1 red/black, 2
            // small/big, 3 even/odd, 4 dozen, 6 head, 7 big even/odd and 8 small even/odd. T50 has
            // head and both even/odd splits, T24 has red/black, dozen and the splits, T36 has
            // red/black and dozen, and any bet a table lacks gets 0.
            payData = new PayoutData()
            {
                straight = new float[] { 1, mRouletteInfo.odds[0] },
                smallbig = new float[] { 1, mRouletteInfo.odds[2] },
                evenodd = new float[] { 1, mRouletteInfo.odds[3] }
            };
            if (CurTableType == enTableType.T50)
            {
                payData.redblack = new float[] { 1, 0 };
                payData.dozen = new float[] { 1, 0 };
                payData.head = new float[] { 1, mRouletteInfo.odds[6] };
                payData.evenoddbig = new float[] { 1, mRouletteInfo.odds[7] };
                payData.evenoddsmall = new float[] { 1, mRouletteInfo.odds[8] };
            }
            else
            {
                payData.redblack = new float[] { 1, mRouletteInfo.odds[1] };
                payData.dozen = new float[] { 1, mRouletteInfo.odds[4] };
                payData.head = new float[] { 1, 0 };
                if (CurTableType == enTableType.T24)
                {
                    payData.evenoddbig = new float[] { 1, mRouletteInfo.odds[7] };
                    payData.evenoddsmall = new float[] { 1, mRouletteInfo.odds[8] };
                }
                else
                {
                    payData.evenoddbig = new float[] { 1, 0 };
                    payData.evenoddsmall = new float[] { 1, 0 };
                }
            }
            #endregion
            mDataBaseScp.SetData(UIGame7DataBase.enDataPageType.Payout, payData);

            // Stored for the floating box, which falls back to -1 odds while this is null.
            CurODDS = mRouletteInfo.odds;
            //下注限制
            if (mRouletteInfo.blindMinLists != null && mRouletteInfo.blindMaxLists != null)
            {
                #region ------------------ Js Order ------------------
                // Limits page entries use the same index layout, with {min, max}; a bet a table
                // lacks gets two zeros. This page is filled only when both lists are present.
                payData = new PayoutData()
                {
                    straight = new float[] { mRouletteInfo.blindMinLists[0], mRouletteInfo.blindMaxLists[0] },
                    smallbig = new float[] { mRouletteInfo.blindMinLists[2], mRouletteInfo.blindMaxLists[2] },
                    evenodd = new float[] { mRouletteInfo.blindMinLists[3], mRouletteInfo.blindMaxLists[3] }
                };
                if (CurTableType == enTableType.T50)
                {
                    payData.redblack = new float[2];
                    payData.dozen = new float[2];
                    payData.head = new float[] { mRouletteInfo.blindMinLists[6], mRouletteInfo.blindMaxLists[6] };
                    payData.evenoddbig = new float[] { mRouletteInfo.blindMinLists[7], mRouletteInfo.blindMaxLists[7] };
                    payData.evenoddsmall = new float[] { mRouletteInfo.blindMinLists[8], mRouletteInfo.blindMaxLists[8] };
                }
                else
                {
                    payData.redblack = new float[] { mRouletteInfo.blindMinLists[1], mRouletteInfo.blindMaxLists[1] };
                    payData.dozen = new float[] { mRouletteInfo.blindMinLists[4], mRouletteInfo.blindMaxLists[4] };
                    payData.head = new float[2];
                    if (CurTableType == enTableType.T24)
                    {
                        payData.evenoddbig = new float[] { mRouletteInfo.blindMinLists[7], mRouletteInfo.blindMaxLists[7] };
                        payData.evenoddsmall = new float[] { mRouletteInfo.blindMinLists[8], mRouletteInfo.blindMaxLists[8] };
                    }
                    else
                    {
                        payData.evenoddbig = new float[2];
                        payData.evenoddsmall = new float[2];
                    }
                }
                #endregion
                mDataBaseScp.SetData(UIGame7DataBase.enDataPageType.Limit, payData);
            }

            mDataBaseScp.OpenDefaultPage();

            // The limit arrays must be assigned before the replay loops below, because
            // SaveBetDicFormOneBet indexes them for every restored bet.
            CurAllMaxBlind = mRouletteInfo.blindMaxLists;
            CurAllMinBlind = mRouletteInfo.blindMinLists;

            // Confirmed bets are replayed into the confirmed map. The all-players totals they add
            // are then discarded by the Clear below and rebuilt from allConfirmBetLists.
            foreach (var a in CurPlayerInfo.confirmBetLists)
            {
                CurConfirmBetChips += a.betCount;
                SaveBetDicFormOneBet(false, a);
            }

            mTotalCofmNumberDIc.Clear();
            foreach (var a in mRouletteInfo.gameStatus.allConfirmBetLists)
            {
                SaveTotalConfmFromOneBet(a);
            }

            // Pending bets are restored only in the bet state; in any other state they are left
            // out.
            if (mRouletteInfo.gameStatus.gameStatus == enGameState.enGameState_bet)
            {
                foreach (var a in CurPlayerInfo.notSureBetList)
                {
                    CurUnConfirmChips += a.betCount;
                    SaveBetDicFormOneBet(true, a);
                }
            }

            // The shown balance is jetton minus the pending stake; for example, jetton 10000 with
            // 1500 pending shows 8500.
            CurTotalChips = CurUnConfirmChips;
            CurTotalJotten -= CurUnConfirmChips;
            ResetPlayerInfoText(false);

            enGameState tA = mRouletteInfo.gameStatus.gameStatus;
            bool hasShowResult = false;

            // In the result state the stored last result is replayed through ProcessGameRes, which
            // also sets the state. If it or its player is missing, the table is shown as dealing
            // instead.
            if (mRouletteInfo.gameStatus.gameStatus == enGameState.enGameState_result)
            {
                if (mRouletteInfo.gameStatus.lastResult == null || mRouletteInfo.gameStatus.lastResult.nowPlayer == null)
                {
                    tA = enGameState.enGameState_dealing;
                }
                else
                {
                    ProcessGameRes(mRouletteInfo.gameStatus.lastResult);
                    hasShowResult = true;
                }
            }

            if (!hasShowResult)
            {
                // The server's total and remaining times for the current step feed the countdown,
                // and SetGameStatus converts them from thousandths.
                SetGameStatus(tA, mRouletteInfo.gameStatus.curOpAllSce, mRouletteInfo.gameStatus.curOpRemainSec, false);
            }
            /*直播地址*/
            m_LiveStream.SetVedioUrl(mRouletteInfo.gameStatus.vedioAddress, true);
        }

        /// <summary>
        /// 头部模块的特殊打开，主要是横版游戏各个时刻的特殊检查
        /// </summary>
        void HandleSpecialOpen()
        {
            // Marks the payout button with the same key string HandleDataPageShow uses, but only
            // when SpecialOpen reports the page was opened.
            if (mDataBaseScp.SpecialOpen(UIGame7DataBase.enDataPageType.Payout))
            {
                mTableButtonsScp.ShowDataClickImg("赔率");
            }
        }

        #region ------------------------ test ------------------------
        public void ShowTipsWithTime0()
        {
            mTableTipsScp.Show(mArtFontChipsBugouSpt);
            RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(RouletteSoundId.ROULETTE_NOMOREBET));
        }

        public void ShowTips(string a, float b = 2f)
        {
            mTableTipsScp.Show(a, b);
        }

        public void ShowTips(Sprite a, float b = 2f)
        {
            mTableTipsScp.Show(a, b);
        }

        private void ShowTipsOutOfRange(int a)
        {
            // Spot index to bet type, then the localized notice formatted with GetKg of that
            // type's min and max. A single-number spot below 60 falls through to straightSingle,
            // index 0.
            enOddsType temptype;
            TransformTypeFromIndexType(out temptype, a);
            string tempNotice = RenteZo<LocManager>.GetInstance().GetText(RouletteTextId.KEY_GAME7_CONFIRM_ERROR);
            tempNotice = string.Format(tempNotice, UIGame7Config.GetKg(CurAllMinBlind[(int)temptype]), UIGame7Config.GetKg(CurAllMaxBlind[(int)temptype]));
            ShowTips(tempNotice);
        }



        #endregion

        #region ------------------------ clinet send ------------------------
        public void SetOneChips(long a)
        {
            // Zero or negative sizes are ignored and the previous chip size is kept.
            if (a > 0)
            {
                Debug.LogError("setOneChipS:" + a);
                CurOneChips = a;
            }
        }

        public void SendClearBet()
        {
            // Clear, undo, repeat and double send a default-constructed message of the matching
            // type. The server's reply, handled by the Process methods, makes the actual state
            // change.
            SC_SUBS_SEND_BET_CLEAR numberBet = new SC_SUBS_SEND_BET_CLEAR();
            string json = JsonUtility.ToJson(numberBet);
            UIManager.SendGameMessage(ServerCmd.CMD_GAME_MESSAGE, CurGameId, (int)subSub.enSubBetClear, json);
        }
        public void SendUndoBet()
        {
            SC_SUBS_SEND_BET_UNDO oneBet = new SC_SUBS_SEND_BET_UNDO();
            string json = JsonUtility.ToJson(oneBet);
            UIManager.SendGameMessage(ServerCmd.CMD_GAME_MESSAGE, CurGameId, (int)subSub.enSubBetUndo, json);
        }
        public void SendExternClickBet(int a)
        {
            // Checked before sending: balance minus pending minus this chip must not go below 0,
            // then the spot's pending plus confirmed plus this chip must lie within its type's
            // range. For example, balance 5000, pending 4500 and chip 1000 give -500 and show the
            // not-enough-chips prompt.
            if (CurTotalJotten - CurUnConfirmChips - CurOneChips < 0)
            {
                ShowTips(RenteZo<LocManager>.GetInstance().GetText(RouletteTextId.KEY_GAME7_PROMPT_CHIPS_NOTENOUGT));
                return;
            }
            enOddsType tType = enOddsType.enOdds_straightSingle;
            // The spot is turned into the server's bet type and start value, which are sent
            // together with the chip size.
            int tIndex = TransformTypeFromIndexType(out tType, a);

            long sum = 0;
            if (mUnConfirmNumberDic.ContainsKey(a))
            {
                sum += mUnConfirmNumberDic[a];
            }
            if (mConfirmBeNumberDic.ContainsKey(a))
            {
                sum += mConfirmBeNumberDic[a];
            }
            sum = CurOneChips + sum;
            if (CurAllMinBlind[(int)tType] > sum || sum > CurAllMaxBlind[(int)tType])
            {
                ShowTipsOutOfRange(a);
                return;
            }

            CS_SUBS_SEND_BET sendBet = new CS_SUBS_SEND_BET()
            {
                betType = tType,
                betStart = tIndex,
                betCount = CurOneChips
            };
            string json = JsonUtility.ToJson(sendBet);
            UIManager.SendGameMessage(ServerCmd.CMD_GAME_MESSAGE, CurGameId, (int)subSub.enSubBet, json);
        }
        public void SendNumberClickBet(int a)
        {
            Debug.LogError("CurOneChipsNow:" + CurOneChips);
            if (CurTotalJotten - CurUnConfirmChips - CurOneChips < 0)
            {
                ShowTips(RenteZo<LocManager>.GetInstance().GetText(RouletteTextId.KEY_GAME7_PROMPT_CHIPS_NOTENOUGT));
                return;
            }

            // The number is shifted into a slot index. On T50, input 1 becomes slot 0 and is sent
            // as ball 50, and input 7 becomes slot 6, sent as 6. On T24/T36, input 7 becomes slot
            // 6 and is sent as 7, and TransformBetTypeIndex maps these back to the same slots.
            if (CurTableType == enTableType.T50)
            {
                a--;
            }
            int tIndex = CurTableType == enTableType.T50 ? a : a - 1;
            long sum = 0;
            if (mUnConfirmNumberDic.ContainsKey(tIndex))
            {
                sum += mUnConfirmNumberDic[tIndex];
            }
            if (mConfirmBeNumberDic.ContainsKey(tIndex))
            {
                sum += mConfirmBeNumberDic[tIndex];
            }
            sum = CurOneChips + sum;
            // Single-number bets are checked against the limits at index 0.
            if (CurAllMinBlind[0] > sum || sum > CurAllMaxBlind[0])
            {
                ShowTipsOutOfRange(tIndex);
                return;
            }
            if (a == 0 && CurTableType == enTableType.T50)
            {
                a = 50;
            }
            CS_SUBS_SEND_BET sendBet = new CS_SUBS_SEND_BET()
            {
                betType = enOddsType.enOdds_straightSingle,
                betStart = a,
                betCount = CurOneChips
            };
            string json = JsonUtility.ToJson(sendBet);
            UIManager.SendGameMessage(ServerCmd.CMD_GAME_MESSAGE, CurGameId, (int)subSub.enSubBet, json);
        }
        public void SendConfirmBet()
        {
            // Confirmation is sent only while the last saved bet's spot was in range. Otherwise
            // the min/max notice for the offending bet type is shown and nothing is sent.
            if (CurErrorOddsIndex == -1)
            {
                SC_SUBS_SEND_BET_CONFIRM bet = new SC_SUBS_SEND_BET_CONFIRM();
                string json = JsonUtility.ToJson(bet);
                UIManager.SendGameMessage(ServerCmd.CMD_GAME_MESSAGE, CurGameId, (int)subSub.enSubBetConfirm, json);
            }
            else
            {
                string tempNotice = RenteZo<LocManager>.GetInstance().GetText(RouletteTextId.KEY_GAME7_CONFIRM_ERROR);
                tempNotice = string.Format(tempNotice, UIGame7Config.GetKg(CurAllMinBlind[CurErrorOddsIndex]), UIGame7Config.GetKg(CurAllMaxBlind[CurErrorOddsIndex]));
                ShowTips(tempNotice);
            }

        }
        public void SendSameBet()
        {
            SC_SUBS_SEND_SAME_GAME mBet = new SC_SUBS_SEND_SAME_GAME();
            string json = JsonUtility.ToJson(mBet);
            UIManager.SendGameMessage(ServerCmd.CMD_GAME_MESSAGE, CurGameId, (int)subSub.enSubBetSameGame, json);
        }
        public void Send2XBet()
        {
            // Each pending spot's doubled amount, without confirmed chips, must fit its type's
            // range. For example, 30000 pending against a max of 50000 fails because 60000 exceeds
            // it, and the first failing spot stops the request.
            foreach (var v in mUnConfirmNumberDic)
            {
                enOddsType temptype;
                TransformTypeFromIndexType(out temptype, v.Key);
                if (CurAllMinBlind[(int)temptype] > v.Value * 2 || v.Value * 2 > CurAllMaxBlind[(int)temptype])
                {
                    ShowTipsOutOfRange(v.Key);
                    return;
                }
            }
            SC_SUBS_SEND_BET_2X mBet = new SC_SUBS_SEND_BET_2X();
            string json = JsonUtility.ToJson(mBet);
            UIManager.SendGameMessage(ServerCmd.CMD_GAME_MESSAGE, CurGameId, (int)subSub.enSubBet2X, json);
        }
        public void SendHistoryDetail(int con, string sT, int id)
        {
            // The detail panel is opened before the request is sent; ProcessHistoryDetail fills it
            // when the reply arrives.
            mHistoryDetail.OpenHistroyItem(con, sT);
            CS_SUBS_QUERY_HISTORY_DETAIL tempData = new CS_SUBS_QUERY_HISTORY_DETAIL()
            {
                historyUniqueId = id
            };
            string json = JsonUtility.ToJson(tempData);
            UIManager.SendGameMessage(ServerCmd.CMD_GAME_MESSAGE, CurGameId, (int)subSub.enSubHistoryDetail, json);
        }
        public void SendDataRequest(string str, bool showPage = true)
        {
            // Only the history key sends a request; the statistics key sends nothing. With
            // showPage set, the matching page is then shown.
            if (str == "统计")
            {

            }
            else if (str == "历史")
            {
                SC_SUBS_QUERY_ROW_HISTORY history = new SC_SUBS_QUERY_ROW_HISTORY();
                string json = JsonUtility.ToJson(history);
                UIManager.SendGameMessage(ServerCmd.CMD_GAME_MESSAGE, CurGameId, (int)subSub.enSubRowHistory, json);
            }
            if (showPage)
            {
                HandleDataPageShow(str);
            }
        }

        public void HandlePayoutClick()
        {
            bool result = false;
            print("send data request about payout");
            // Marks the payout button only when the page actually opened; otherwise the marker is
            // cleared.
            result = mDataBaseScp.ShowDataPage(UIGame7DataBase.enDataPageType.Payout, mWhirlMgScp.GetCurScenceStatus() == enSceneStatus.VerticalScreen);
            mTableButtonsScp.ShowDataClickImg(result ? "赔率" : string.Empty);
        }
        public void HandleLimitClick()
        {
            bool result = false;
            print("send data request about limit");
            result = mDataBaseScp.ShowDataPage(UIGame7DataBase.enDataPageType.Limit, mWhirlMgScp.GetCurScenceStatus() == enSceneStatus.VerticalScreen);
            mTableButtonsScp.ShowDataClickImg(result ? "限制" : string.Empty);
        }
        private void HandleDataPageShow(string str)
        {
            bool result = false;
            // Unknown keys close every page. The button marker shows the key only when the page
            // opened, and the current layout is passed so the page can open in the right form.
            bool isVertical = mWhirlMgScp.GetCurScenceStatus() == enSceneStatus.VerticalScreen;
            switch (str)
            {
                case "统计":
                    print("send data request about statistic");
                    result = mDataBaseScp.ShowDataPage(UIGame7DataBase.enDataPageType.Statistic, isVertical);
                    break;
                case "历史":
                    print("send data request about history");
                    result = mDataBaseScp.ShowDataPage(UIGame7DataBase.enDataPageType.History, isVertical);
                    break;
                case "赔率":
                    print("send data request about payout");
                    result = mDataBaseScp.ShowDataPage(UIGame7DataBase.enDataPageType.Payout, isVertical);
                    break;
                case "限制":
                    print("send data request about payout");
                    result = mDataBaseScp.ShowDataPage(UIGame7DataBase.enDataPageType.Limit, isVertical);
                    break;
                default:
                    mDataBaseScp.CloseAllPage();
                    break;
            }
            mTableButtonsScp.ShowDataClickImg(result ? str : string.Empty);
        }
        public void SendLeaveRequest()
        {
            // Asks for confirmation in the box; HandleLeaveRequest runs only from its confirm
            // action.
            mBoxInfoScp.OpenBox(RenteZo<LocManager>.GetInstance().GetText(RouletteTextId.KEY_GAME7_BOX_TITLE_LEAVE), RenteZo<LocManager>.GetInstance().GetText(RouletteTextId.KEY_GAME7_BOX_CONTENT_LEAVE), HandleLeaveRequest);
        }
        #endregion

        private void OnDestroy()
        {
            // GetInstanceWithoutCreate keeps teardown from creating the notifier just to remove
            // the listeners. References are then nulled, so this object's state is gone after
            // destruction.
            if (RenteZo<GlobalEventNotify>.GetInstanceWithoutCreate())
            {
                RenteZo<GlobalEventNotify>.GetInstanceWithoutCreate().RemoveListener((int)enGlobalEvents.GAME_MESSAGE_NOTIFY, HandleGameMessageEvent);
                RenteZo<GlobalEventNotify>.GetInstanceWithoutCreate().RemoveListener((int)enGlobalEvents.ROOM_REVERT, HandleRoomRevertEvent);
            }
            _instance = null;
            mTextInfoScp = null;
            mDataBaseScp = null;
            mWhirlMgScp = null;
            mTableChipsScp = null;
            mTableButtonsScp = null;
            mTableTipsScp = null;
            mBoxInfoScp = null;
            mResultScp = null;
            CurPlayerInfo = null;
            mUnConfirmNumberDic = null;
            mConfirmBeNumberDic = null;
            mTotalCofmNumberDIc = null;
            CurTenWinType = null;
            mWinGameBetDIc = null;
            mHistoryDetail = null;
            ShanshuoCor = null;
            mArtFontBetConfirmSpt = null;
            mArtFontChipsBugouSpt = null;
            m_LiveStream = null;
        }



        private string TransformRoomType(enRoomType a)
        {
            // Unknown room types give an empty string.
            string result = string.Empty;
            switch (a)
            {
                case enRoomType.enRoomType_24ball:
                    result = RenteZo<LocManager>.GetInstance().GetText(RouletteTextId.KEY_GAME7_LOBBY_TABLE_TITLE_24);
                    break;
                case enRoomType.enRoomType_36ball:
                    result = RenteZo<LocManager>.GetInstance().GetText(RouletteTextId.KEY_GAME7_LOBBY_TABLE_TITLE_36);
                    break;
                case enRoomType.enRoomType_50ball:
                    result = RenteZo<LocManager>.GetInstance().GetText(RouletteTextId.KEY_GAME7_LOBBY_TABLE_TITLE_50);
                    break;
                default:
                    break;
            }
            return result;
        }

        /// <summary>
        /// 根据下标来计算押注类型与起始值；用下标来表示注入位置；这里的下标并非房主id
        /// </summary>
        /// <param name="position"></param>
        /// <param name="un_index"></param>
        /// <returns></returns>
        private int TransformTypeFromIndexType(out enOddsType position, int un_index)
        {
            // Maps a table spot to the server's bet type and start value. Spots not listed,
            // including every single-number spot, give straightSingle and 0, and the big and
            // big-even/odd spots use T50-specific start values.
            int bl_StartIndex = 0;
            position = enOddsType.enOdds_straightSingle;
            switch (un_index)
            {
                #region
                case INDEX_RED_BLACK:
                    bl_StartIndex = UIGame7Config.BET_START_RED;
                    position = enOddsType.enOdds_redBlack;
                    break;
                case INDEX_RED_BLACK + 1:
                    bl_StartIndex = UIGame7Config.BET_START_BLACK;
                    position = enOddsType.enOdds_redBlack;
                    break;
                case INDEX_SMALL_BIG:
                    bl_StartIndex = UIGame7Config.BET_START_SMALL;
                    position = enOddsType.enOdds_smallBig;
                    break;
                case INDEX_SMALL_BIG + 1:
                    bl_StartIndex = CurTableType == enTableType.T50 ? UIGame7Config.BET_START_BIG_50 : UIGame7Config.BET_START_BIG_2436;
                    position = enOddsType.enOdds_smallBig;
                    break;
                case INDEX_EVEN_ODD:
                    bl_StartIndex = UIGame7Config.BET_START_EVEN;
                    position = enOddsType.enOdds_evenOdd;
                    break;
                case INDEX_EVEN_ODD + 1:
                    bl_StartIndex = UIGame7Config.BET_START_ODD;
                    position = enOddsType.enOdds_evenOdd;
                    break;
                case INDEX_TWO_TO_ONE:
                    bl_StartIndex = UIGame7Config.BET_START_TWOTOONE1;
                    position = enOddsType.enOdds_2to1;
                    break;
                case INDEX_TWO_TO_ONE + 1:
                    bl_StartIndex = UIGame7Config.BET_START_TWOTOONE2;
                    position = enOddsType.enOdds_2to1;
                    break;
                case INDEX_TWO_TO_ONE + 2:
                    bl_StartIndex = UIGame7Config.BET_START_TWOTOONE3;
                    position = enOddsType.enOdds_2to1;
                    break;
                case INDEX_BIG_EVEN_ODD:
                    bl_StartIndex = CurTableType == enTableType.T50 ? UIGame7Config.BET_START_BIGEVEN_50 : UIGame7Config.BET_START_BIGEVEN_2436;
                    position = enOddsType.enOdds_bigEvenOdd;
                    break;
                case INDEX_BIG_EVEN_ODD + 1:
                    bl_StartIndex = CurTableType == enTableType.T50 ? UIGame7Config.BET_START_BIGODD_50 : UIGame7Config.BET_START_BIGODD_2436;
                    position = enOddsType.enOdds_bigEvenOdd;
                    break;
                case INDEX_SMALL_EVEN_ODD:
                    bl_StartIndex = UIGame7Config.BET_START_SMALLEVEN;
                    position = enOddsType.enOdds_smallEvenOdd;
                    break;
                case INDEX_SMALL_EVEN_ODD + 1:
                    bl_StartIndex = UIGame7Config.BET_START_SMALLODD;
                    position = enOddsType.enOdds_smallEvenOdd;
                    break;
                case INDEX_HEAD:
                    bl_StartIndex = UIGame7Config.BET_START_HEAD0;
                    position = enOddsType.enOdds_head;
                    break;
                case INDEX_HEAD + 1:
                    bl_StartIndex = UIGame7Config.BET_START_HEAD1;
                    position = enOddsType.enOdds_head;
                    break;
                case INDEX_HEAD + 2:
                    bl_StartIndex = UIGame7Config.BET_START_HEAD2;
                    position = enOddsType.enOdds_head;
                    break;
                case INDEX_HEAD + 3:
                    bl_StartIndex = UIGame7Config.BET_START_HEAD3;
                    position = enOddsType.enOdds_head;
                    break;
                case INDEX_HEAD + 4:
                    bl_StartIndex = UIGame7Config.BET_START_HEAD4;
                    position = enOddsType.enOdds_head;
                    break;
                case INDEX_DOZEN:
                    bl_StartIndex = UIGame7Config.BET_START_FIRSTTWELVE;
                    position = enOddsType.enOdds_dozen;
                    break;
                case INDEX_DOZEN + 1:
                    bl_StartIndex = UIGame7Config.BET_START_SECONDTWELVE;
                    position = enOddsType.enOdds_dozen;
                    break;
                case INDEX_DOZEN + 2:
                    bl_StartIndex = UIGame7Config.BET_START_THIRDTWELVE;
                    position = enOddsType.enOdds_dozen;
                    break;
                    #endregion
            }
            return bl_StartIndex;
        }

        private int TransformBetTypeIndex(enOddsType tType, int tIndex)
        {
            // The reverse of TransformTypeFromIndexType: any pair that finds no spot returns -1.
            int result = -1;
            int tVal = -1;
            switch (tType)
            {
                // T50 ball 50 goes to slot 0 and other balls keep their number; on T24/T36 ball n
                // goes to slot n-1, so ball 1 is slot 0.
                case enOddsType.enOdds_straightSingle:
                    result = tIndex;
                    if (CurTableType == enTableType.T50)
                    {
                        result = tIndex == 50 ? 0 : tIndex;
                    }
                    else
                    {
                        result = tIndex - 1;
                    }
                    break;
                case enOddsType.enOdds_redBlack:
                    // Red/black follows the color of the start number. A number that is neither
                    // red nor black returns -1.
                    Color tColor = UIGame7Config.GetNumberColor(CurTableType, tIndex);
                    if (tColor == Color.red)
                    {
                        result = INDEX_RED_BLACK;
                    }
                    else if (tColor == Color.black)
                    {
                        result = INDEX_RED_BLACK + 1;
                    }
                    break;
                case enOddsType.enOdds_smallBig:
                    // Small/big compares the start with the table's mid number, and a mid of 0 or
                    // less returns -1.
                    int tempMid = UIGame7Config.GetTableMidNum(CurTableType);
                    if (tempMid > 0)
                    {
                        if (tIndex <= tempMid)
                        {
                            result = INDEX_SMALL_BIG;
                        }
                        else
                        {
                            result = INDEX_SMALL_BIG + 1;
                        }
                    }

                    break;
                case enOddsType.enOdds_evenOdd:
                    // Even/odd, and the big and small even/odd splits below, depend only on the
                    // parity of the start value.
                    if (tIndex % 2 == 0)
                    {
                        result = INDEX_EVEN_ODD;
                    }
                    else
                    {
                        result = INDEX_EVEN_ODD + 1;
                    }
                    break;
                case enOddsType.enOdds_dozen:
                    // Dozen and head share GetDozenOrHeadIndex, offset from their own base spot; a
                    // -1 from it returns -1.
                    tVal = UIGame7Config.GetDozenOrHeadIndex(CurTableType, tIndex);
                    if (tVal == -1)
                    {
                        break;
                    }
                    result = INDEX_DOZEN + tVal;
                    break;
                case enOddsType.enOdds_2to1:
                    tVal = UIGame7Config.Get2To1Index(CurTableType, tIndex);
                    if (tVal == -1)
                    {
                        break;
                    }
                    result = INDEX_TWO_TO_ONE + tVal;
                    break;
                case enOddsType.enOdds_head:
                    tVal = UIGame7Config.GetDozenOrHeadIndex(CurTableType, tIndex);
                    if (tVal == -1)
                    {
                        break;
                    }
                    result = INDEX_HEAD + tVal;
                    break;
                case enOddsType.enOdds_bigEvenOdd:
                    if (tIndex % 2 == 0)
                    {
                        result = INDEX_BIG_EVEN_ODD;
                    }
                    else
                    {
                        result = INDEX_BIG_EVEN_ODD + 1;
                    }
                    break;
                case enOddsType.enOdds_smallEvenOdd:
                    if (tIndex % 2 == 0)
                    {
                        result = INDEX_SMALL_EVEN_ODD;
                    }
                    else
                    {
                        result = INDEX_SMALL_EVEN_ODD + 1;
                    }
                    break;
                default:
                    break;
            }
            return result;
        }
    }
}
