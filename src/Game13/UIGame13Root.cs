/*
 * Runs one three-dice betting table screen as a scene singleton. Start calls MyStart, which
 * subscribes to the game-message and reconnect events and then builds the table from the lobby's
 * room-entry data in ShowRoomInfo. Player actions (bet, confirm, undo, clear, repeat, double) are
 * sent as JSON game messages with numeric types, and nothing changes locally until the server's
 * reply arrives. Every reply enters _cbNotifyGameMessage, which first checks the server's logic
 * sequence and then routes to an On* handler. The handlers share three per-cell amount
 * dictionaries keyed by table index 0 to 51 and a set of running totals, and they redraw through
 * the chip, button and text components. OnDestroy removes both listeners.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using SICBOProto;
using Game7;
using DirType = ScreenType;

namespace Game13
{

    /// <summary>
    /// 游戏界面打开之前，设置好环境显示什么，位置已经显示什么
    /// </summary>
    public class UIGame13Root : MonoBehaviour
    {
        /// <summary>
        /// Set in Awake and cleared in OnDestroy, so Instance is null before the scene wakes and
        /// after the table is destroyed.
        /// </summary>
        private static UIGame13Root _instances = null;

        /// <summary>
        /// Event codes passed to GlobalEventNotify. MyStart subscribes and OnDestroy unsubscribes
        /// with these same values, so both places change together.
        /// </summary>
        private const int EVENT_GAME_MESSAGE = 9;
        private const int EVENT_NETWORK_RECONNECT = 14;

        /// <summary>
        /// Server message types switched on in _cbNotifyGameMessage. Outgoing requests pass the
        /// matching numbers as literals (1, 2, 3, 4, 5, 6, 13, 14, 15, 16), so renumbering a
        /// constant here does not change what is sent.
        /// </summary>
        private const int MSG_SEND_BET = 1;
        private const int MSG_BET_CONFIRM = 2;
        private const int MSG_BET_UNDO = 3;
        private const int MSG_BET_CLEAR = 4;
        private const int MSG_SAME_GAME = 5;
        private const int MSG_BET_2X = 6;
        private const int MSG_GAME_RESULT = 7;
        private const int MSG_GAME_START = 8;
        private const int MSG_STOP_BET = 9;
        private const int MSG_GAME_DEALING = 10;
        private const int MSG_BACK_LOBBY = 12;
        private const int MSG_QUERY_HISTORY = 13;
        private const int MSG_QUERY_ROW_HISTORY = 14;
        private const int MSG_QUERY_HISTORY_DETAIL = 15;
        private const int MSG_QUERY_BALL_HISTORY = 16;
        private const int MSG_BET_ERROR = 17;

        /// <summary>
        /// Command sent by OnMiddleExit. The server's answer comes back as MSG_BACK_LOBBY and is
        /// handled by OnBackMessage.
        /// </summary>
        private const int CMD_HUMAN_BACK_LOBBY = 32;

        /// <summary>
        /// Two-dice combinations coded as lower face times ten plus higher face. Position i here is
        /// table index 31+i in GetBetIndex and GetTableNumberFromIndex; for example 25 sits at
        /// position 7, which is index 38. GetWinIndex keeps its own copy of this list, so the two
        /// lists must keep the same order.
        /// </summary>
        private static readonly int[] PairNumbers = new int[] { 12, 13, 14, 15, 16, 23, 24, 25, 26, 34, 35, 36, 45, 46, 56 };

        [SerializeField]
        private UIGame13TextInfo mTextInfoScp;
        [SerializeField]
        private UIGame13DataHistory m_DataHishtoryScp;
        [SerializeField]
        private UIGame13DataRecord m_DataRecordScp;
        [SerializeField]
        private UIGame13DataRule m_DataRuleScp;
        [SerializeField]
        private UIGame13WhirlManager mWhirlMgScp;
        [SerializeField]
        private UIGame13TableChips mTableChipsScp;
        [SerializeField]
        private UIGame13TableButtons mTableButtonsScp;
        [SerializeField]
        private UIGame13Prompt mTableTipsScp;
        [SerializeField]
        private UIGame13Box mBoxInfoScp;
        [SerializeField]
        private UIGame13Resulet mResultScp;
        [SerializeField]
        private UIGame7FloatingBox m_FloatingBox;
        [SerializeField]
        private UIGame7DataHistroyItem mHistoryDetail;
        [SerializeField]
        private UIGame13Payment m_DataHishtorysScp;
        [SerializeField]
        private UIGame7LiveStream m_LiveStreamScp;

        [SerializeField]
        private Sprite mArtFontBetConfirmSpt;
        [SerializeField]
        private Sprite mArtFontChipsBugouSpt;
        [SerializeField]
        private Sprite mArtFontPlaceBetsSpt;
        [SerializeField]
        private Sprite mArtFontStartdealingSpt;

        /// <summary>
        /// Read through GetCardTexture with a 1-based face, so element 0 belongs to face 1.
        /// </summary>
        [SerializeField]
        private Sprite[] m_CardTypeSpt;

        /// <summary>
        /// Copied into mOdds at the end of ShowRoomInfo and indexed by (int)OddsType in
        /// ShowFloatingBox, so its order has to follow that enumeration.
        /// </summary>
        int[] _localOdds = { 1, 30, 180, 5, 1, 1, 10, 50, 30, 18, 12, 8, 6, 6, 6, 6, 8, 12, 18, 30, 50 };
        /// <summary>
        /// Exposed through SingleOdds and not read anywhere else in this class.
        /// </summary>
        float[] _singleODDS = new float[] { 50f, 30f, 18f, 12f, 8f, 6f, 6f, 6f, 6f, 8f, 12f, 18f, 30f, 50f };

        private long BaseOneChip=1000;

        bool IsFirst = true;

        int TotalCount = 80000;
        int CurCount = 80000;

        /// <summary>
        /// The local seat taken from room data. Its jetton is the balance that ClearUnconfirmShow
        /// restores AllChips to, and bet, confirm and result replies update it.
        /// </summary>
        private ChairStatus CurPlayerInfo;
        /// <summary>
        /// Own bets the server has accepted but that are not yet confirmed, summed per table index.
        /// It is cleared and rebuilt wholesale by undo, repeat and double replies.
        /// </summary>
        Dictionary<int,long> mUnConfirmNumberDic=new Dictionary<int, long>();//临时保存用
        /// <summary>
        /// Own confirmed bets per table index for the current round. ShowOneSelfBet adds both
        /// dictionaries together when it checks a cell against its limits.
        /// </summary>
        Dictionary<int, long> mConfirmBeNumberDic = new Dictionary<int, long>();// 下注结算是已经确认的，显示在页面上的
        /// <summary>
        /// Confirmed totals of every player per table index. ShowTotalChipsNumber is the only
        /// method here that adds to it.
        /// </summary>
        Dictionary<int, long> mTotalCofmNumberDIc = new Dictionary<int, long>();//页面显示的金额（总共）
        /// <summary>
        /// OddsType values whose room odds are 10 or more. OnGameResult plays the lucky-win sound
        /// when any winning bet has one of these types. ShowRoomInfo appends to it on each run and
        /// never clears it, so it can hold repeats, but it is only read with Contains.
        /// </summary>
        List<OddsType> CurTenWinType =new List<OddsType>();
        /// <summary>
        /// Table indices flashed by ShowGameWinType during the current result. ClearOldShow empties
        /// it.
        /// </summary>
        List<int> mWinGameBetLst=new List<int>();

        /// <summary>
        /// Loaded from room data. GetWinIndex uses it to decide whether a triple also wins the
        /// total bets.
        /// </summary>
        public LeopardType leoprardType;

        public static UIGame13Root Instance
        {
            get { return _instances; }
        }

        /// <summary>
        /// Balance shown to the player. ShowRoomInfo subtracts restored unconfirmed bets from it,
        /// OnMyBet overwrites it with the server's totalJetton, and a confirm subtracts the
        /// confirmed amounts.
        /// </summary>
        internal long AllChips { get; private set; }
        /// <summary>
        /// Own stake for the round. Accepted bets raise it, ClearUnconfirmShow lowers it by
        /// myBeChipsNumber, and a confirm resets it to zero.
        /// </summary>
        internal long myTotalBetNumber { get; private set; }
        /// <summary>
        /// Chip value sent with every SendOneBet. Only SetOneChip changes it, so it stays 0 until a
        /// positive chip is chosen.
        /// </summary>
        internal long myBeSendingChipsNum { get; private set; }
        /// <summary>
        /// Sum of own confirmed bets this round. It is shown by ShowGameDealingInfo and decides the
        /// clear-button state in tableBallLogic.
        /// </summary>
        internal long ConfirmCoin { get; private set; }
        /// <summary>
        /// Running sum of the values in mUnConfirmNumberDic. The handlers keep it in step by adding
        /// each betCount they put into that dictionary.
        /// </summary>
        internal long myBeChipsNumber { get; private set; }
        internal int MinBaseCoin { get; private set; }
        internal long CurSelectChip { get; private set; }
        internal int[] BlindShowList { get; private set; }
        internal int[] betMaxLists { get; private set; }
        internal int[] betMinLists { get; private set; }
        internal int[] mOdds { get; private set; }
        /// <summary>
        /// -1 when the most recent ShowOneSelfBet left its cell inside the per-type limits.
        /// Otherwise it holds that bet's (int)OddsType, which SendClickConfirm and OnMyBet use to
        /// look up the limits they show in the refusal tip.
        /// </summary>
        internal int mResultShowType { get; private set; }
        internal int MaxBaseCoin { get; private set; }
        internal long Win { get; private set; }
        internal string GameId { get; private set; }
        internal string RoomId { get; private set; }
        /// <summary>
        /// Last server sequence accepted by ProcessNeedRevertGame. It becomes -1 after a revert
        /// request, so later messages keep failing the window check until ShowRoomInfo reloads it
        /// from room data.
        /// </summary>
        internal int curLogicSeq { get; private set; }
        internal string GameUniqueId { get; private set; }
        public historyBallLists HistoryBallList { get; private set; }

        internal float[] SingleOdds
        {
            get { return _singleODDS; }
        }

        private void Awake()
        {
            // Assigned in Awake, which runs before any Start, so Instance is already set when
            // MyStart begins.
            _instances = this;
        }

        /// <summary>
        /// The table starts itself once its scene is up.
        /// </summary>
        private void Start()
        {
            MyStart();
        }

        /// <summary>
        /// Handle of the running ShowGameWinType coroutine. ClearOldShow and OnGameResult use it to
        /// stop a flash in progress before drawing a new round or result.
        /// </summary>
        private Coroutine ShanshuoCor=null;
        /// <summary>
        /// 初始化数据
        /// </summary>
        internal void MyStart()
        {
            mTableButtonsScp.MyStart();
            m_LiveStreamScp.MyStart();
            RenteZo<SoundManager>.GetInstance().Play_BGM(
                    RenteZo<LocManager>.GetInstance().GetSoundName(SicboSoundId.SICBO_BG), true);

            ShowPayHistoryTitle();

            //注册网络回调
            RenteZo<GlobalEventNotify>.GetInstance().AddListener(EVENT_GAME_MESSAGE, _cbNotifyGameMessage);
            RenteZo<GlobalEventNotify>.GetInstance().AddListener(EVENT_NETWORK_RECONNECT, _cbNrtNetWorkReconnect);
            mResultShowType = -1;
            // With IsFirst set, this pass through ShowRoomInfo does the one-time title, horizontal
            // layout and chip setup. Later calls from reconnects skip it.
            IsFirst = true;
            ShowRoomInfo();

            // An empty query object is serialised and sent as type 16 (ball history);
            // OnBallHistory receives the answer. GameId was filled by ShowRoomInfo just above, so
            // this send has to come after it.
            SC_SUBS_QUERY_BALL_HISTORY nullBallHistory = new SC_SUBS_QUERY_BALL_HISTORY();
            var jsons = JsonUtility.ToJson(nullBallHistory);
            //发送获取下注记录
            UIManager.SendGameMessage(ServerCmd.CMD_GAME_MESSAGE, GameId, 16, jsons);

            RenteZo<LobbyManager>.GetInstance().mGameMessageList.Clear();

            m_DataRecordScp.Init();
        }

        // 清空页面显示的数据
        void ClearOldShow()
        {
            // Stops the result flash before the chips are hidden, so the coroutine does not go on
            // flashing cells of a table that has been cleared.
            if (ShanshuoCor != null)
            {
                StopCoroutine(ShanshuoCor);
                ShanshuoCor = null;
            }
            mTableChipsScp.HideAllChips();
            // A cell can appear in any of the three dictionaries, so each one is walked and its
            // cells zeroed. Removing the unconfirmed keys from the confirmed dictionary first
            // keeps the next loop from zeroing those cells a second time.
            foreach (var item in mUnConfirmNumberDic)
            {
                mTableChipsScp.ShowTotalChipsNumber(item.Key, 0, 0, 0, false);
                mConfirmBeNumberDic.Remove(item.Key);
            }
            foreach (var item in mConfirmBeNumberDic)
            {
                mTableChipsScp.ShowTotalChipsNumber(item.Key, 0, 0, 0, false);
            }
            foreach (var item in mTotalCofmNumberDIc)
            {
                mTableChipsScp.ShowTotalChipsNumber(item.Key, 0, 0, 0, false);
            }

            // Counters are reset together with the dictionaries so the balance and limit checks in
            // SendOneBet start the new round from zero.
            mUnConfirmNumberDic.Clear();
            mConfirmBeNumberDic.Clear();
            mTotalCofmNumberDIc.Clear();
            mWinGameBetLst.Clear();
            myBeChipsNumber = 0;

            ConfirmCoin = 0;
            myTotalBetNumber = 0;
            mResultShowType = -1;
        }

        // 清空未确认的下注显示
        void ClearUnconfirmShow()
        {
            // Each cell with unconfirmed bets falls back to showing its own confirmed amount when
            // it has one, and is blanked otherwise.
            foreach (var item in mUnConfirmNumberDic)
            {
                if (mConfirmBeNumberDic.ContainsKey(item.Key))
                {
                    mTableChipsScp.ShowTotalChipsNumber(item.Key, -1, 0, mConfirmBeNumberDic[item.Key], false);
                }
                else
                {
                    mTableChipsScp.ShowTotalChipsNumber(item.Key, 0, 0, 0, false);
                }
            }
            // For example, myTotalBetNumber 1500 with myBeChipsNumber 1000 leaves 500. The result
            // is clamped at zero so the stake never shows negative.
            myTotalBetNumber -= myBeChipsNumber;
            myTotalBetNumber = myTotalBetNumber < 0 ? 0 : myTotalBetNumber;
            mUnConfirmNumberDic.Clear();
            myBeChipsNumber = 0;
            // The balance is reset from CurPlayerInfo.jetton, so callers that then re-add or
            // confirm bets must adjust AllChips themselves, as OnMyConFirmBet does.
            AllChips = CurPlayerInfo.jetton;
            // The bets that broke a limit are gone, so the refusal flag is cleared with them.
            mResultShowType = -1;
        }

        /// <summary>
        /// 显示最新的玩家信息,页面赋初值
        /// </summary>
        private void ShowRoomInfo()
        {
            // Rebuilds the whole table from the lobby's latest room-entry body. It runs at start
            // and after a reconnect, and it returns with nothing changed when no body is stored.
            ClientProto.SC_CMD_ROOM_ENTER_body lastMsg = RenteZo<LobbyManager>.GetInstance().GetRoomEnterBody();
            if (lastMsg == null)
            {
                return;
            }
            ClientProto.FixRoomInfo fixRoom = lastMsg.roomInfo;
            if (fixRoom == null)
            {
                Debug.LogError("RoomInfo is null !!");
            }
            string room = fixRoom.fixRoomPrivate;
            if (room == null)
            {
                Debug.LogError("fixRoomPrivate is null!!");
            }
            // The room's private data is JSON parsed into PveRoomSICBOInfo. Everything below reads
            // gameStatus, nowPlayer and the limit arrays from this one object.
            SICBOProto.PveRoomSICBOInfo CurPVEData = JsonUtility.FromJson<SICBOProto.PveRoomSICBOInfo>(room);
            leoprardType = CurPVEData.gameStatus.leopardType;
            // One-time setup guarded by IsFirst: title text, horizontal layout and chip
            // initialisation.
            if (IsFirst)
            {
                IsFirst = false;
                mTextInfoScp.SetTextContent(RenteZo<LocManager>.GetInstance().GetText(SicboTextId.KEY_GAME13_TITLE));
                mWhirlMgScp.WhirlSelf(DirType.HorizontalScreen);
               
                mTableChipsScp.Init();
            }

            // 显示主盘面信息
            if (CurPVEData.gameStatus.gameStatus == GameState.enGameState_noStart)
            {
                Debug.Log("<color=#00FF41FF>---------------------------- waite game -----------------</color>");

           }

            // 限制最大额以及最小额
            MinBaseCoin = CurPVEData.blindMin;
            MaxBaseCoin = CurPVEData.blindMax;

            BaseOneChip = CurPVEData.blindMin;
            BlindShowList = CurPVEData.blindShow;

            curLogicSeq = CurPVEData.gameStatus.logicSeq;

            // 个人信息显示
            CurPlayerInfo = CurPVEData.gameStatus.nowPlayer;
            AllChips = CurPVEData.gameStatus.nowPlayer.jetton;
            GameId = lastMsg.gameid;
            RoomId = lastMsg.roomid;
            // 确认下注、下注携带值清零
            ConfirmCoin = 0;
            myBeChipsNumber = 0;
            Win = 0;
            // A missing unconfirmed list is replaced by an empty array so the foreach further down
            // can run.
            if (CurPlayerInfo.notSureBetList == null)
            {
                CurPlayerInfo.notSureBetList = new oneBet[0];
            }
            CurSelectChip = -1;

            // Clears the previous display before repopulating, so cells shown before a reconnect
            // are not summed on top of the fresh data.
            ClearOldShow();

            // 筹码区上要面筹码数字置空
            mTableChipsScp.ClearAllSingleChips();

            mTableButtonsScp.Init(CurPVEData.blindShow);
            mTextInfoScp.ShowGameID(CurPVEData.gameStatus.gameUniqueId);

            // Position i in odds is read as (OddsType)i. For example, if odds[i] is 12, type i is
            // added to CurTenWinType.
            for ( int i=0;i<CurPVEData.odds.Length;i++)
            {
                if (CurPVEData.odds[i] >= 10)
                {
                    CurTenWinType.Add((OddsType)i);
                }
            }
            //显示自己已经确认下注筹码，并设置自己已经下注统计值
            betMaxLists = CurPVEData.blindMaxLists;
            betMinLists = CurPVEData.blindMinLists;
            // When the first per-type maximum is 0, every entry of both lists is overwritten in
            // place with the table-wide min and max. The limit checks in SendOneBet,
            // SendAll2XConfirm and ShowOneSelfBet index these arrays by (int)OddsType.
            if (betMaxLists[0] == 0)
            {
                for ( int i=0;i< betMaxLists.Length;i++)
                {
                    betMaxLists[i] = MaxBaseCoin;
                    betMinLists[i] = MinBaseCoin;
                }
            }

            m_DataHishtoryScp.SetConfirmMaxCoin(MinBaseCoin, MaxBaseCoin, MinBaseCoin, MaxBaseCoin);
            // Own confirmed bets fill mConfirmBeNumberDic and ConfirmCoin. ShowOneSelfBet(false)
            // also adds them to the all-player totals, which is why that dictionary is cleared
            // right after and rebuilt from allConfirmBetLists, so the totals come only from that
            // list.
            foreach (oneBet item in CurPlayerInfo.confirmBetLists)
            {
                ConfirmCoin += item.betCount;
                ShowOneSelfBet(false, item);
            }
            //显示自己下注筹码，并设置自己下注统计值
            mTotalCofmNumberDIc.Clear();
            foreach (oneBet item in CurPVEData.gameStatus.allConfirmBetLists)
            {
                ShowTotalChipsNumber(item);
            }
            // Unconfirmed bets are restored only while betting is open. In any other state they
            // are ignored and myBeChipsNumber stays zero.
            if (CurPVEData.gameStatus.gameStatus == GameState.enGameState_bet)
            {
                foreach (var item in CurPlayerInfo.notSureBetList)
                {
                    myBeChipsNumber += item.betCount;
                    ShowOneSelfBet(true, item);
                }
            }
            // For example, restored unconfirmed bets of 200 and 300 give myBeChipsNumber 500, and
            // a jetton of 10000 then shows as 9500.
            myTotalBetNumber = myBeChipsNumber;
            AllChips -= myBeChipsNumber;

            ShowGameDealingInfo(false, 0f);

            //显示上局结果界面
            GameState showState = CurPVEData.gameStatus.gameStatus;
            // In the result state, missing last-result player data downgrades the display to
            // dealing. Otherwise OnGameResult draws the result and switches the status itself, so
            // the general status switch below is skipped to avoid a second switch.
            bool showLastResult = false;
            if (CurPVEData.gameStatus.gameStatus == GameState.enGameState_result)
            {
                if (CurPVEData.gameStatus.lastResult == null || CurPVEData.gameStatus.lastResult.nowPlayer == null)
                {
                    showState = GameState.enGameState_dealing;
                }
                else
                {
                    OnGameResult(CurPVEData.gameStatus.lastResult);
                    showLastResult = true;
                }
            }
            if (!showLastResult)
            {
                ShowGameStatusInfo(showState, CurPVEData.gameStatus.curOpAllSce, CurPVEData.gameStatus.curOpRemainSec, false);
            }

            // Refreshes history and payment data without opening their panels.
            RequestPanelData(DataPanelType.History, false);
            RequestPanelData(DataPanelType.Payment, false);
            mOdds = _localOdds;
            // When enableVertical is false, the history panel is hidden and the panel tab buttons
            // are reset to CloseAll.
            if (!RenteZo<GameManager>.GetInstance().enableVertical)
            {
                m_DataHishtoryScp.IsHideHistory();
                mTableButtonsScp.isShowHistoryRule(DataPanelType.CloseAll);
            }

            //视频流地址
            if (!string.IsNullOrEmpty(CurPVEData.gameStatus.vedioAddress))
            {
                m_LiveStreamScp.SetVedioUrl(CurPVEData.gameStatus.vedioAddress, true);
            }
        }

        /// <summary>
        /// 初始化玩家信息数据
        /// </summary>
        private void ShowPayHistoryTitle()
        {
            // Default panel layout: payment closed, history shown in non-vertical mode, and the
            // History tab marked. It runs at start and when a tilt switches to the horizontal
            // layout.
            m_DataHishtorysScp.IsHidePayment();
            m_DataHishtoryScp.IsShowHistory(false);
            mTableButtonsScp.isShowHistoryRule(DataPanelType.History);
        }

        // 游戏记录和游戏规则显示
        internal bool isShowDataHistory(DataPanelType ntype)
        {
            // Toggles one side panel and returns whether it is showing afterwards. History, Record
            // and Payment exclude each other: opening one hides the other two. Rule toggles on its
            // own. Any other type, such as CloseAll, hides the rule panel and hides the three data
            // panels only in the vertical layout.
            bool isShow = false;
            bool isvertical = mWhirlMgScp.GetScreenState() == DirType.VerticalScreen;
            if (ntype == DataPanelType.Rule)
            {
                isShow = m_DataRuleScp.IsShow(isvertical);
            }
            else if (ntype == DataPanelType.History)
            {
                
                isShow = m_DataHishtoryScp.IsShowHistory(isvertical);
                m_DataRecordScp.IsHideRecord();
                m_DataHishtorysScp.IsHidePayment();
            }
            else if (ntype == DataPanelType.Record)
            {
                isShow = m_DataRecordScp.IsShowRecord(isvertical);
                m_DataHishtoryScp.IsHideHistory();
                m_DataHishtorysScp.IsHidePayment();
            }
            else if (ntype == DataPanelType.Payment)
            {
                isShow = m_DataHishtorysScp.IsShowPayment(isvertical);
                m_DataHishtoryScp.IsHideHistory();
                m_DataRecordScp.IsHideRecord();
            }
            else
            {
                if (isvertical)
                {
                    m_DataHishtoryScp.IsHideHistory();
                    m_DataRecordScp.IsHideRecord();
                    m_DataHishtorysScp.IsHidePayment();
                }
                m_DataRuleScp.IsHideDatarule();
            }
            // The tab buttons follow every panel type except Rule, which has no tab state.
            if (ntype != DataPanelType.Rule)
            {
                mTableButtonsScp.isShowHistoryRule(ntype);
            }
            return isShow;
        }

        /// <summary>
        /// 打开面板并请求对应的数据
        /// </summary>
        internal void RequestPanelData(DataPanelType ntype, bool needShow = true)
        {
            // With needShow, the panel is toggled first and no query is sent if it ends up hidden.
            // Without it, only the data query is sent. Replies arrive as types 16 (OnBallHistory),
            // 13 (OnBoardRoad) and 14 (OnGetPayment). Rule sends no query.
            if (needShow && !isShowDataHistory(ntype))
            {
                return;
            }
            if (ntype == DataPanelType.History)
            {
                SC_SUBS_QUERY_BALL_HISTORY ballHistory = new SC_SUBS_QUERY_BALL_HISTORY();
                string jsons = JsonUtility.ToJson(ballHistory);
                UIManager.SendGameMessage(ServerCmd.CMD_GAME_MESSAGE, GameId, 16, jsons);
            }
            else if (ntype == DataPanelType.Record)
            {
                SC_SUBS_QUERY_HISTORY history = new SC_SUBS_QUERY_HISTORY();
                string jsons = JsonUtility.ToJson(history);
                UIManager.SendGameMessage(ServerCmd.CMD_GAME_MESSAGE, GameId, 13, jsons);
            }
            if (ntype == DataPanelType.Payment)
            {
                SC_SUBS_QUERY_ROW_HISTORY rowHistory = new SC_SUBS_QUERY_ROW_HISTORY();
                string jsons = JsonUtility.ToJson(rowHistory);
                UIManager.SendGameMessage(ServerCmd.CMD_GAME_MESSAGE, GameId, 14, jsons);
            }
        }

        /// <summary>
        /// 请求一局的下注详情
        /// </summary>
        internal void RequestHistoryDetail(int index, string title, int historyUniqueId)
        {
            // Opens the detail view before asking for its data. The type 15 reply fills it through
            // OnGetPaymentHistroy.
            mHistoryDetail.OpenHistroyItem(index, title);
            OGLOKProto.CS_SUBS_QUERY_HISTORY_Detail query = new OGLOKProto.CS_SUBS_QUERY_HISTORY_Detail
            {
                historyUniqueId = historyUniqueId
            };
            string jsons = JsonUtility.ToJson(query);
            UIManager.SendGameMessage(ServerCmd.CMD_GAME_MESSAGE, GameId, 15, jsons);
        }

        //显示游戏结果
        private void OnGameResult(SC_SUBS_GAME_RESULET re)
        {
            // Results addressed to another player id are ignored, so only the local player's win
            // or loss is drawn.
            if (RenteZo<LoginManager>.GetInstance().mAccountBaseInfo.id.CompareTo(re.nowPlayer.playerid) != 0)
            {

                return;
            }

            // A first die of 0 shows the localized later-result prompt and leaves all state
            // unchanged.
            if (re.ball[0] == 0)
            {
                ShowComment(RenteZo<LocManager>.GetInstance().GetText(RouletteTextId.KEY_GAME7_RESULT_LATER), 2.0f);
                return;
            }
            CurPlayerInfo.playerNickName = re.nowPlayer.nickName;
            CurPlayerInfo.playerid = re.nowPlayer.playerid;
            // The server's figures replace the local counters rather than being added to them.
            ConfirmCoin = re.nowPlayer.confirmBet;
            myTotalBetNumber = re.nowPlayer.bet;
            AllChips = re.nowPlayer.totalJetton;
            Win = re.nowPlayer.winLose;
            // The status switches to the result layout before the result panel opens. The replay
            // button appears only when the player confirmed a bet this round and the server listed
            // winning bets.
            ShowGameStatusInfo(GameState.enGameState_result, 0, 0, false);

            mResultScp.ShowResult(re.nowPlayer.winLose>=0, re.ball, re.nowPlayer.winLose, re.nowPlayer.confirmBet != 0L);
            mResultScp.ShowResultReplayBtn(re.nowPlayer.confirmBet != 0L && re.winBet!=null && re.winBet.Length>0);

            // Winnings are added on top of the server's totalJetton. For example, 9000 plus
            // winJetton 600 and 400 gives 10000, which is also saved as the seat's jetton.
            if (re.nowPlayer.confirmBet != 0)
            {
                if (re.winBet != null)
                {
                    for (int i = 0; i < re.winBet.Length; i++)
                    {
                        AllChips += re.winBet[i].winJetton;
                    }
                }

                CurPlayerInfo.jetton = AllChips;
                mTextInfoScp.ShowPlayerInfo(CurPlayerInfo.playerNickName, AllChips, true, 1f);
                mTextInfoScp.ShowWinCoin(Win);

                // Guards against a missing winBet, like the loop above.
                if (re.winBet != null && re.winBet.Length != 0)
                {
                    // Plays a single sound: the lucky-win sound if any winning bet type is in
                    // CurTenWinType, otherwise the normal win sound.
                    bool isTen = false;
                    for (int i = 0; i < re.winBet.Length; i++)
                    {
                        if (CurTenWinType.Contains(re.winBet[i].betType))
                        {
                            RenteZo<SoundManager>.GetInstance().Play_SE(
                                    RenteZo<LocManager>.GetInstance().GetSoundName(SicboSoundId.SICBO_WIN_LUCK));
                            isTen = true;
                            break;
                        }
                    }
                    if (!isTen)
                    {
                        RenteZo<SoundManager>.GetInstance().Play_SE(
                                    RenteZo<LocManager>.GetInstance().GetSoundName(SicboSoundId.SICBO_WIN));
                    }
                }
            }
            else
            {
                mTextInfoScp.ShowPlayerInfo(CurPlayerInfo.playerNickName, AllChips, false, 0f);
            }
            
            // Any flash still running is stopped, so two coroutines never add to mWinGameBetLst at
            // the same time.
            if (ShanshuoCor != null)
            {
                StopCoroutine(ShanshuoCor);
                ShanshuoCor = null;
            }
            //显示闪烁动画
            ShanshuoCor = StartCoroutine(ShowGameWinType(re.ball));

            // History and payment are refreshed so the panels include the round just settled.
            RequestPanelData(DataPanelType.History, false);
            RequestPanelData(DataPanelType.Payment, false);
        }

        /// <summary>
        /// 返回大厅
        /// </summary>
        internal void ShowBackMessage()
        {
            // Opens the leave box. Its OK button runs OnMiddleExit.
            mBoxInfoScp.SetText(RenteZo<LocManager>.GetInstance().GetText(RouletteTextId.KEY_GAME7_BOX_TITLE_LEAVE), RenteZo<LocManager>.GetInstance().GetText(RouletteTextId.KEY_GAME7_BOX_CONTENT_LEAVE), OnMiddleExit, UIGame13Box.Type.Button_Ok_Close);
        }

        /// <summary>
        /// 返回大厅
        /// </summary>
        private void OnBackMessage(SC_SUBS_ROOM_BACKLOBBY re)
        {
            // Reacts only to the local player's leave reply. On success it refreshes the global
            // balance when jetton is above the floor and, from CStateGame, switches to CStateHome.
            // The leave reason is then stored: empty or "0" stores nothing, a numeric code such as
            // "12" stores the localized GeneralTextId text, and any other string is stored as is.
            // A failed reply shows the reason as a prompt.
            if (RenteZo<LoginManager>.GetInstance().mAccountBaseInfo.id.CompareTo(re.levelPlayerId) != 0)
            {
                return;
            }
            if (re.result)
            {
                // 如果玩家当前金额大于0，那么更新一下数值
                if (re.jetton > -999999999L)
                {
                    RenteZo<LoginManager>.GetInstance().RefreshPlayerGlobalJetton(re.jetton);
                }

                if (StateManager.GetCurStateName() == "CStateGame")
                {
                    StateManager.ChangeState("CStateHome", false);
                    RenteZo<LobbyManager>.GetInstance().backReason = string.Empty;
                    if (!string.IsNullOrEmpty(re.reason) && "0" != re.reason)
                    {
                        int iCode = 0;
                        if (int.TryParse(re.reason, out iCode))
                        {
                            RenteZo<LobbyManager>.GetInstance().backReason = RenteZo<LocManager>.GetInstance().GetText((GeneralTextId)iCode);
                        }
                        else
                        {
                            RenteZo<LobbyManager>.GetInstance().backReason = re.reason;
                        }
                    }
                    Debug.LogError("backReason444:"+ RenteZo<LobbyManager>.GetInstance().backReason+":");
                }
            }
            else
            {
                ShowComment(re.reason, 2f);
            }
        }
        /// <summary>
        /// 显示神摇动画
        /// </summary>
        /// <param name="ballList"></param>
        /// <returns></returns>
        IEnumerator ShowGameWinType(int[] ballList)
        {
            // GetWinIndex returns null when a die is above the maximum, and then nothing flashes.
            int[] temp = GetWinIndex(ballList);
            if (temp == null)
            {
                ShanshuoCor = null;
                yield break;
            }
            float time = 0;
            // Each winning cell is flashed and recorded in turn. Because time stays 0, the wait
            // between cells is a zero-second wait.
            for (var i = 0; i < temp.Length; i++)
            {
                mTableChipsScp.FlashNumberFromParent(temp[i]);

                mWinGameBetLst.Add(temp[i]);

                yield return new WaitForSeconds(time);
            }
            // The handle is cleared once the coroutine finishes, so later stop calls do not target
            // a finished coroutine.
            ShanshuoCor = null;
            yield break;
        }

        // 返回获胜的类型
        internal int[] GetWinIndex(int[] nums)
        {
            // Returns the table index of every cell the three dice win. The array is empty when
            // nums is null or not three long, and null when any die is above
            // Kits.GetMaxDiceNumber. The dice array is sorted in place, so the caller's array is
            // reordered. Worked example: dice {2,5,2} become {2,2,5} with sum 9 and give [47, 47,
            // 50, 0, 2, 5, 22, 38].
            List<int> tempList = new List<int>();
            int NumberAdd = 0;
            if (nums != null && nums.Length == 3)
            {
                int maxNumber = Kits.GetMaxDiceNumber();
                if (nums[0] > maxNumber || nums[1] > maxNumber || nums[2] > maxNumber)
                {
                    return null;
                }
                Array.Sort(nums);
                for (int i = 0; i < nums.Length; i++)
                {
                    NumberAdd += nums[i];
                    
                }
                //1代表倍数
                bool num1 = true;

                // Single-die cells are 45 plus the face, added once per die, so a doubled face
                // appears twice: {2,2,5} adds 47, 47 and 50.
                if (num1)
                {
                    for (int i = 0; i < nums.Length; i++)
                    {
                        tempList.Add(nums[i] + 46 - 1);
                    }
                }

                //2代表大小
                bool num2 = true;
                //3代表单双
                bool num3 = true;

                // A triple turns off both big/small and odd/even.
                if (IsTriple(nums))
                {
                    num2 = false;
                    num3 = false;
                }

                bool num4 = true;

                // A triple also turns off the total bets unless leoprardType is
                // EAT_EXCEPT_NUMBER_DICE.
                if (leoprardType != LeopardType.EAT_EXCEPT_NUMBER_DICE)
                {
                    if (IsTriple(nums))
                    {
                        num4 = false;
                    }
                }

                // Sums 4 to 10 win index 0 and sums 11 to 17 win index 1. Sum 9 adds 0.
                if (NumberAdd <= 10 && NumberAdd >= 4 && num2)
                {
                    tempList.Add(0);
                }
                else if (NumberAdd > 10 && NumberAdd < 18 && num2)
                {
                    tempList.Add(1);
                }

                // An even sum wins index 3 and an odd sum wins index 2, matching
                // GetTableNumberFromIndex (2 is start 5, 3 is start 6). Sum 9 adds 2.
                if (NumberAdd % 2 == 0 && num3)
                {
                    tempList.Add(3);
                }
                else if (NumberAdd % 2 != 0 && num3)
                {
                    tempList.Add(2);
                }

                // A triple adds the any-triple cell 16 and its specific cell 9 plus the face. For
                // example {4,4,4} adds 16 and 13.
                if (nums[0] == nums[1] && nums[1] == nums[2])
                {
                    tempList.Add(16);

                    tempList.Add(10 +nums[0] - 1);
                }

                // The pair cell is 3 plus the repeated face. {2,2,5} adds 5, and a triple also
                // passes here, so {4,4,4} adds 7.
                int tempNumber = GetTheOtherNum(nums);
                if (tempNumber != -1)
                {
                    tempList.Add(4 + tempNumber -1);
                }
                Debug.LogError(" winIndex:" + NumberAdd+":"+ num4);
                // The total cell is 13 plus the sum. Sum 9 adds 22.
                if (NumberAdd >= 4 && NumberAdd <= 17 && num4)
                {
                    tempList.Add(17 + (nums[0] + nums[1] + nums[2]) - 4);
                }

                int[] AAAA = new int[] { 12, 13, 14, 15, 16, 23, 24, 25, 26, 34, 35, 36, 45, 46, 56 };

                // All six ordered two-digit codes are tried. Since nums is sorted, only the
                // lower-then-higher codes can match the list. For {2,2,5}, code 25 matches
                // position 7, so 38 is added, while 22 has no entry.
                int XX = nums[0] * 10 + nums[1];
                int XX2 = nums[0] * 10 + nums[2];
                int XX3 = nums[1] * 10 + nums[0];
                int XX4 = nums[1] * 10 + nums[2];
                int XX5 = nums[2] * 10 + nums[0];
                int XX6 = nums[2] * 10 + nums[1];
                for (var i = 0; i < AAAA.Length; i++)
                {
                    if (AAAA[i] == XX || AAAA[i] == XX2 || AAAA[i] == XX3 || AAAA[i] == XX4 || AAAA[i] == XX5 || AAAA[i] == XX6)
                    {
                        tempList.Add(31 + i);
                    }
                }
            }
            return tempList.ToArray();
        }

        //获取重复的数字
        int GetTheOtherNum(int[] ballArray)
        {
            // Returns a face that appears at least twice, or -1 when all three differ. Any order
            // of dice works.
            if (ballArray[0] == ballArray[1])
            {
                return ballArray[0];
            }
            else if (ballArray[0] == ballArray[2])
            {
                return ballArray[0];
            }
            else if (ballArray[1] == ballArray[2])
            {
                return ballArray[1];
            }
            return -1;
        }

        // 三个骰子是否相同
        public bool IsTriple(int[] ballArray)
        {
            // False for a null array or any length other than three.
            if (ballArray == null || ballArray.Length != 3)
            {
                return false;
            }
            if (ballArray[0] == ballArray[1] && ballArray[0] == ballArray[2])
            {
                return true;
            }
            return false;
        }

        // 围骰是否通吃
        internal bool IsEatAll(LeopardType type)
        {
            // True for every leopard type except the two EAT_EXCEPT types. The result comes from
            // the leoprardType field.
            bool isEat = false;
            if (leoprardType != LeopardType.EAT_EXCEPT_DICE && leoprardType != LeopardType.EAT_EXCEPT_NUMBER_DICE)
            {
                isEat = true;
            }
            return isEat;
        }

        int GetBetIndex(OddsType betType, int betStart)
        {
            // Maps a server bet (type, start) to its table index, the inverse of
            // GetTableNumberFromIndex. It returns -1 when nothing matches, for example a big/small
            // start other than 4 or 17.
            int index = -1;

            // Types 7 to 20 are the totals, at index start plus 13: a total of 9 is index 22, and
            // a total of 4 is index 17.
            if (7 <= (int)betType && (int)betType <= 20)
            {
                index = betStart + 17 - 4;
            }

            switch (betType)
            {
                case OddsType.enOdds_BigSmall:
                    if (betStart == 4)
                    {
                        index = 0;
                    }
                    else if (betStart == 17)
                    {
                        index = 1;
                    }
                    break;
                case OddsType.enOdds_OddEven:
                    index = betStart - 3;
                    break;
                case OddsType.enOdds_2sameIn6:
                    index = betStart + 4 - 1;
                    break;
                case OddsType.enOdds_3sameIn6:
                    index = betStart + 10 - 1;
                    break;
                case OddsType.enOdds_3sameIn1:
                    index = 16;
                    break;
                case OddsType.enOdds_2In15:
                    // Pair bets carry their two-digit code. For example, start 25 is at position
                    // 7, so the index is 38. A code not in the list leaves -1.
                    int pairIndex = Array.IndexOf(PairNumbers, betStart);
                    if (pairIndex >= 0)
                    {
                        index = 31 + pairIndex;
                    }
                    break;
                case OddsType.enOdds_1In6:
                    index = betStart + 46 - 1;
                    break;
                default:
                    break;
            }

            return index;
        }

        // 根据桌面索引获取下注类型和下注的值
        private int GetTableNumberFromIndex(out OddsType betType, int index)
        {
            // Turns a table index into the bet type (out) and the start value the server expects.
            // For example, index 38 gives enOdds_2In15 with 25, and index 22 gives (OddsType)12
            // with start 9. An index outside 0 to 51 is logged and falls back to enOdds_1In6 with
            // 0.
            int tableNumber;
            if (0 <= index && index < 2)
            {
                betType = OddsType.enOdds_BigSmall;
                tableNumber = index == 0 ? 4 : 17;
            }
            else if (2 <= index && index < 4)
            {
                betType = OddsType.enOdds_OddEven;
                tableNumber = index == 3 ? 6 : 5;
            }
            else if (4 <= index && index < 10)
            {
                betType = OddsType.enOdds_2sameIn6;
                tableNumber = index - 4 + 1;
            }
            else if (10 <= index && index < 16)
            {
                betType = OddsType.enOdds_3sameIn6;
                tableNumber = index - 10 + 1;
            }
            else if (index == 16)
            {
                betType = OddsType.enOdds_3sameIn1;
                tableNumber = 0;
            }
            else if (17 <= index && index < 31)
            {
                betType = (OddsType)(7 + index - 17);
                tableNumber = index - 16 + 3;
            }
            else if (31 <= index && index < 46)
            {
                betType = OddsType.enOdds_2In15;
                tableNumber = PairNumbers[index - 31];
            }
            else if (46 <= index && index < 52)
            {
                betType = OddsType.enOdds_1In6;
                tableNumber = index - 46 + 1;
            }
            else
            {
                Debug.LogError("Error table index " + index);
                tableNumber = 0;
                betType = OddsType.enOdds_1In6;
            }
            return tableNumber;
        }

        // 显示所有玩家已确认的下注
        private void ShowTotalChipsNumber(oneBet item)
        {
            // Adds one bet to its cell's all-player total and redraws that total, passing -1 in
            // the other amount slots.
            int index = GetBetIndex(item.betType, item.betStart);
            if (mTotalCofmNumberDIc.ContainsKey(index))
            {
                mTotalCofmNumberDIc[index] += item.betCount;
            }
            else
            {
                mTotalCofmNumberDIc.Add(index, item.betCount);
            }
            mTableChipsScp.ShowTotalChipsNumber(index, mTotalCofmNumberDIc[index], -1, -1, false);
        }

        // 显示自己的下注
        private void ShowOneSelfBet(bool isUnconfirm, oneBet item)
        {
            // Adds the bet to the own unconfirmed or confirmed dictionary. A confirmed bet is also
            // added to the all-player totals here, which must happen before the redraw below reads
            // that key.
            Dictionary<int, long> betDic = isUnconfirm ? mUnConfirmNumberDic : mConfirmBeNumberDic;
            int index = GetBetIndex(item.betType, item.betStart);
            if (index != -1)
            {
                if (betDic.ContainsKey(index))
                {
                    betDic[index] += item.betCount;
                }
                else
                {
                    betDic.Add(index, item.betCount);
                }
            }
            if (!isUnconfirm)
            {
                ShowTotalChipsNumber(item);
            }

            // 限红
            bool outOfLimit = true;
            mResultShowType = (int)item.betType;
            long betNumber = 0;
            if (mUnConfirmNumberDic.ContainsKey(index))
            {
                betNumber += mUnConfirmNumberDic[index];
            }
            if (mConfirmBeNumberDic.ContainsKey(index))
            {
                betNumber += mConfirmBeNumberDic[index];
            }
            if (betMinLists[(int)item.betType] <= betNumber && betNumber <= betMaxLists[(int)item.betType])
            {
                outOfLimit = false;
                mResultShowType = -1;
            }

            if (isUnconfirm)
            {
                mTableChipsScp.ShowTotalChipsNumber(index, -1, mUnConfirmNumberDic[index], -1, outOfLimit);
            }
            else
            {
                mTableChipsScp.ShowTotalChipsNumber(index, mTotalCofmNumberDIc[index], -1, mConfirmBeNumberDic[index], false);
            }
        }

        // 提示超出限红
        private void ShowLoseOut(int index)
        {
            // Shows the limit tip with the min and max for the cell's bet type, formatted by
            // UIGame7Config.GetKg.
            OddsType type;
            GetTableNumberFromIndex(out type, index);
            string tip = RenteZo<LocManager>.GetInstance().GetText(SicboTextId.KEY_GAME13_PROMPT_CONFIRM_ERROR);
            tip = string.Format(tip, UIGame7Config.GetKg(betMinLists[(int)type]), UIGame7Config.GetKg(betMaxLists[(int)type]));
            ShowComment(tip, 2f);
        }

        /// <summary>
        /// 显示限红浮框
        /// </summary>
        internal void ShowFloatingBox(int index, bool isPress, bool isLeft, Vector3 pos)
        {
            // Does nothing when no floating box is assigned. The odds stay -1 until ShowRoomInfo
            // has set mOdds.
            if (m_FloatingBox)
            {
                float odds = -1f;
                OddsType type;
                GetTableNumberFromIndex(out type, index);
                long minBet = betMinLists[(int)type];
                long maxBet = betMaxLists[(int)type];
                if (mOdds != null)
                {
                    odds = mOdds[(int)type];
                }
                m_FloatingBox.Show(pos, minBet, maxBet, odds, isLeft);
            }
        }

        internal void CloseFloatingBox()
        {
            if (m_FloatingBox)
            {
                m_FloatingBox.Close();
            }
        }

        /// <summary>
        /// 设置当前选中的筹码
        /// </summary>
        internal void SetOneChip(long chip)
        {
            // Non-positive chips are ignored, so the previous selection stays.
            if (chip > 0)
            {
                Debug.LogError("setOneChipS:" + chip);
                myBeSendingChipsNum = chip;
            }
        }

        /// <summary>
        /// 确认下注
        /// </summary>
        internal void SendClickConfirm()
        {

            // Refuses to confirm while the last processed bet broke its cell limits. Otherwise it
            // sends an empty confirm request (type 2), and all state changes wait for
            // OnMyConFirmBet.
            if (mResultShowType != -1)
            {
                string tip = RenteZo<LocManager>.GetInstance().GetText(SicboTextId.KEY_GAME13_PROMPT_CONFIRM_ERROR);
                tip = string.Format(tip, UIGame7Config.GetKg(betMinLists[mResultShowType]), UIGame7Config.GetKg(betMaxLists[mResultShowType]));
                ShowComment(tip, 2f);
                return;
            }

            SC_SUBS_SEND_BET_CONFIRM nowConfirm = new SC_SUBS_SEND_BET_CONFIRM();
            string jsons = JsonUtility.ToJson(nowConfirm);
            UIManager.SendGameMessage(ServerCmd.CMD_GAME_MESSAGE, GameId, 2, jsons);
        }

        // 清空当前显示数据
        void ClearNowShow()
        {
            // Drops only the unconfirmed bets. Confirmed bets and all-player totals stay on the
            // table.
            ClearUnconfirmShow();
        }

        /// <summary>
        /// 全部清除
        /// </summary>
        internal void SendAllClear()
        {

            // Sends the clear request (type 4) only. OnMyBetClear updates the table when the reply
            // comes.
            SC_SUBS_SEND_BET_CLEAR nowConfirm = new SC_SUBS_SEND_BET_CLEAR();
            string jsons = JsonUtility.ToJson(nowConfirm);
            UIManager.SendGameMessage(ServerCmd.CMD_GAME_MESSAGE, GameId, 4, jsons);
        }

        /// <summary>
        /// 投掷重复
        /// </summary>
        internal void SendAllSame()
        {
            // Sends the repeat request (type 5). OnAllSameBet draws the returned bets.
            SC_SUBS_SEND_SAME_GAME nowConfirm = new SC_SUBS_SEND_SAME_GAME();
            string jsons = JsonUtility.ToJson(nowConfirm);
            UIManager.SendGameMessage(ServerCmd.CMD_GAME_MESSAGE, GameId, 5, jsons);
        }

        /// <summary>
        /// 取消上一下注
        /// </summary>
        internal void OnAllUndo()
        {
            // Sends the undo request (type 3). OnAllUndoBet rebuilds the unconfirmed bets from the
            // server's remaining list.
            SC_SUBS_SEND_BET_UNDO nowConfirm = new SC_SUBS_SEND_BET_UNDO();
            string jsons = JsonUtility.ToJson(nowConfirm);
            UIManager.SendGameMessage(ServerCmd.CMD_GAME_MESSAGE, GameId, 3, jsons);
        }


        /// <summary>
        /// 加倍下注
        /// </summary>
        internal void SendAll2XConfirm()
        {
            // Checks each cell's doubled unconfirmed amount before sending. For example, 3000
            // becomes 6000, and with a max of 5000 the tip is shown and nothing is sent. Confirmed
            // amounts on the same cell are not added in this check.
            foreach (var item in mUnConfirmNumberDic)
            {
                //限红
                OddsType nowtype;
                GetTableNumberFromIndex(out nowtype,item.Key);
                if (betMinLists[(int)nowtype] > (item.Value * 2) || (item.Value * 2) > betMaxLists[(int)nowtype])
                {
                    ShowLoseOut(item.Key);
                    return;
                }
            }

            SC_SUBS_SEND_BET_2X nowConfirm = new SC_SUBS_SEND_BET_2X();
            string jsons = JsonUtility.ToJson(nowConfirm);
            UIManager.SendGameMessage(ServerCmd.CMD_GAME_MESSAGE, GameId, 6, jsons);
        }

        /// <summary>
        /// 松开筹码的时候保存下注
        /// </summary>
        /// <param name="index"></param>
        internal void SendOneBet(int index)
        {
            // The check subtracts the unconfirmed stake and the chosen chip from AllChips. For
            // example, 5000 minus 1000 minus 5000 is -1000, so the bet is refused with a prompt.
            if (AllChips - myBeChipsNumber - myBeSendingChipsNum < 0)
            {
                // 当前金额不够下这么高的注啊，请重新输入
                ShowComment(RenteZo<LocManager>.GetInstance().GetText(SicboTextId.KEY_GAME13_PROMPT_CHIPS_NOTENOUGT), 2.0f);
                return;
            }

            // 确定当前的下注类型和下注的值
            OddsType type ;
            int betStart = GetTableNumberFromIndex(out type,index);
            Debug.LogFormat("bet type is : {0}, bet start is {1}.", type.ToString(), betStart);

            // 限红
            // 已下注的
            long nowLimitRedNumber = 0;
            if (mUnConfirmNumberDic.ContainsKey(index))
            {
                nowLimitRedNumber += mUnConfirmNumberDic[index];
            }
            // 已确定的
            if (mConfirmBeNumberDic.ContainsKey(index))
            {
                nowLimitRedNumber +=  mConfirmBeNumberDic[index];
            }

            // The new chip is added to what this cell already holds, unconfirmed plus confirmed.
            // For example, 4500 plus 1000 is 5500, above a max of 5000, so the bet is refused. A
            // first chip below the type's minimum is refused as well.
            nowLimitRedNumber = myBeSendingChipsNum + nowLimitRedNumber;
            if (betMinLists[(int)type] > nowLimitRedNumber || nowLimitRedNumber > betMaxLists[(int)type])
            {
                ShowLoseOut(index);
                return;
            }

            // Sends the bet (type 1). The table and balance change only in OnMyBet.
            SICBOProto.CS_SUBS_SEND_BET nowBet = new CS_SUBS_SEND_BET();
            nowBet.betType = type;
            nowBet.betStart = betStart;
            nowBet.betCount = myBeSendingChipsNum;
            string jsons = JsonUtility.ToJson(nowBet);
            UIManager.SendGameMessage(ServerCmd.CMD_GAME_MESSAGE, GameId, 1, jsons);
        }

        #region  收到网络回调
        /// <summary>
        /// 网络断线重连
        /// </summary>
        private void _cbNrtNetWorkReconnect(int ncode, object refreshState)
        {
            // On a server-marked reconnect whose logicSeq is non-zero and equal to curLogicSeq,
            // the table is left as is. Otherwise the full room state is reloaded. Only
            // gameStatus.logicSeq is read from this parse of the room JSON.
            ClientProto.SC_CMD_ROOM_ENTER_body lastMsg = RenteZo<LobbyManager>.GetInstance().GetRoomEnterBody();
            if (lastMsg == null)
            {
                return;
            }

            if (lastMsg.isReconnect)
            {
                ClientProto.FixRoomInfo fixRoom = lastMsg.roomInfo;
                Poker7Proto.PveRoomPoker7Info preRoomPoker7Info = JsonUtility.FromJson<Poker7Proto.PveRoomPoker7Info>(fixRoom.fixRoomPrivate);

                if (preRoomPoker7Info.gameStatus.logicSeq != 0 && preRoomPoker7Info.gameStatus.logicSeq == curLogicSeq)
                {
                    return;
                }
            }
            ShowRoomInfo();
        }
        /// <summary>
        /// 网络回调
        /// </summary>
        private void _cbNotifyGameMessage(int nEventCode, object oEventData)
        {
            // Runs in two passes. Game-flow messages first pass the sequence check, and one that
            // triggers a revert is dropped. Query, detail and back-lobby replies skip the check
            // and go straight to their handlers.
            GameMessage gameMsg = (GameMessage)oEventData;

            bool needRevert = false;
            switch (gameMsg.msgType)
            {
                case MSG_SEND_BET:
                    needRevert = ProcessNeedRevertGame(gameMsg.sendBet.logicSeq);
                    break;
                case MSG_BET_2X:
                    needRevert = ProcessNeedRevertGame(gameMsg.bet2X.logicSeq);
                    break;
                case MSG_GAME_START:
                    needRevert = ProcessNeedRevertGame(gameMsg.gameStart.logicSeq);
                    break;
                case MSG_SAME_GAME:
                    needRevert = ProcessNeedRevertGame(gameMsg.sameGame.logicSeq);
                    break;
                case MSG_BET_UNDO:
                    needRevert = ProcessNeedRevertGame(gameMsg.betUndo.logicSeq);
                    break;
                case MSG_GAME_RESULT:
                    needRevert = ProcessNeedRevertGame(gameMsg.gameResult.logicSeq);
                    break;
                case MSG_BET_CLEAR:
                    needRevert = ProcessNeedRevertGame(gameMsg.betClear.logicSeq);
                    break;
                case MSG_STOP_BET:
                    needRevert = ProcessNeedRevertGame(gameMsg.stopBet.logicSeq);
                    break;
                case MSG_GAME_DEALING:
                    needRevert = ProcessNeedRevertGame(gameMsg.gameDealing.logicSeq);
                    break;
                case MSG_BET_CONFIRM:
                    needRevert = ProcessNeedRevertGame(gameMsg.betConfirm.logicSeq, gameMsg.betConfirm.playerid);
                    break;
                case MSG_BET_ERROR:
                    needRevert = ProcessNeedRevertGame(gameMsg.betError.logicSeq);
                    break;
                default:
                    break;
            }

            if (needRevert)
            {
                return;
            }

            switch (gameMsg.msgType)
            {
                case MSG_SEND_BET:
                    OnMyBet(gameMsg.sendBet);
                    break;
                case MSG_BET_2X:
                    OnAll2XConfirmBet(gameMsg.bet2X);
                    break;
                case MSG_BET_UNDO:
                    OnAllUndoBet(gameMsg.betUndo);
                    break;
                case MSG_BET_CLEAR:
                    OnMyBetClear(gameMsg.betClear);
                    break;
                case MSG_SAME_GAME:
                    OnAllSameBet(gameMsg.sameGame);
                    break;
                case MSG_GAME_START:
                    OnStartBet(gameMsg.gameStart);
                    break;
                case MSG_STOP_BET:
                    OnServerStopBet(gameMsg.stopBet);
                    break;
                case MSG_GAME_DEALING:
                    OnServerDealing(gameMsg.gameDealing);
                    break;
                case MSG_BET_CONFIRM:
                    OnMyConFirmBet(gameMsg.betConfirm);
                    break;
                case MSG_GAME_RESULT:
                    OnGameResult(gameMsg.gameResult);
                    break;
                case MSG_QUERY_BALL_HISTORY:
                    OnBallHistory(gameMsg.ballHistory);
                    break;
                case MSG_QUERY_HISTORY_DETAIL:
                    OnGetPaymentHistroy(gameMsg.historyDetail);
                    break;
                case MSG_BACK_LOBBY:
                    OnBackMessage(gameMsg.backLobby);
                    break;
                case MSG_QUERY_ROW_HISTORY:
                    OnGetPayment(gameMsg.rowHistory);
                    break;
                case MSG_QUERY_HISTORY:
                    OnBoardRoad(gameMsg.queryHistory);
                    break;
                case MSG_BET_ERROR:
                    OnBetError(gameMsg.betError);
                    break;
                default:
                    break;
            }
        }

        #region 逆向更新协议，防止花屏

        /// <summary>
        /// Only the local player's messages can trigger a revert. Another player's confirm always
        /// just moves curLogicSeq to its sequence.
        /// </summary>
        bool ProcessNeedRevertGame(int iSeq, string playerid)
        {
            Debug.LogError("ISEQ:" + iSeq + ":" + curLogicSeq);
            if (RenteZo<LoginManager>.GetInstance().mAccountBaseInfo.id.CompareTo(playerid) == 0
                && curLogicSeq != iSeq && curLogicSeq != iSeq - 1 && curLogicSeq != iSeq - 2)
            {
                Debug.LogError("ProcessNeedRevertGame:" + iSeq + ":" + curLogicSeq);
                curLogicSeq = -1;

                NetManager.SetLastSendHeartBeatTime(Time.realtimeSinceStartup + 2f);
                NetManager.SendRevertGame();
                return true;
            }
            curLogicSeq = iSeq;
            return false;
        }

        /// <summary>
        /// Accepts a sequence 0, 1 or 2 steps ahead of the current one. With curLogicSeq 10, a
        /// sequence of 10, 11 or 12 is accepted and stored, while 13 or 9 sets -1, pushes the
        /// heartbeat time two seconds ahead and asks the server to resend the game state.
        /// </summary>
        bool ProcessNeedRevertGame(int iSeq)
        {
            Debug.LogError("ISEQ:" + iSeq + ":" + curLogicSeq);
            if (curLogicSeq != iSeq && curLogicSeq != iSeq - 1 && curLogicSeq != iSeq - 2)
            {
                Debug.LogError("ProcessNeedRevertGame:" + iSeq + ":" + curLogicSeq);
                curLogicSeq = -1;

                NetManager.SetLastSendHeartBeatTime(Time.realtimeSinceStartup + 2f);
                NetManager.SendRevertGame();
                return true;
            }
            curLogicSeq = iSeq;
            return false;
        }

        #endregion

        private void OnMyConFirmBet(SC_SUBS_SEND_BET_CONFIRM nowConfirm)
        {
            // Another player's confirm only adds to the all-player totals.
            if (RenteZo<LoginManager>.GetInstance().mAccountBaseInfo.id.CompareTo(nowConfirm.playerid) != 0)
            {
                foreach (oneBet item in nowConfirm.betConfirm)
                {
                    ShowTotalChipsNumber(item);
                }
                return;
            }

            // The unconfirmed display is cleared first, which also resets AllChips from jetton.
            // Each confirmed bet is then re-added as confirmed and subtracted from the balance.
            // For example, jetton 10000 with confirms of 500 and 300 gives 9200, which is saved as
            // the new jetton.
            RequestPanelData(DataPanelType.Payment, false);
            ClearUnconfirmShow();

            foreach (oneBet item in nowConfirm.betConfirm)
            {
                ConfirmCoin += item.betCount;
                AllChips -= item.betCount;

                ShowOneSelfBet(false, item);
            }

            mTableButtonsScp.SetBetclear();

            myTotalBetNumber = 0;

            CurPlayerInfo.jetton = AllChips;
            ShowGameDealingInfo(true, 0f);

            RenteZo<SoundManager>.GetInstance().Play_SE(
                    RenteZo<LocManager>.GetInstance().GetSoundName(RouletteSoundId.ROULETTE_BETCONFIRM));
        }

        private void OnMyBetClear(SC_SUBS_SEND_BET_CLEAR nowClear)
        {
            if (RenteZo<LoginManager>.GetInstance().mAccountBaseInfo.id.CompareTo(nowClear.playerid) != 0)
            {
                return;
            }
            // With nothing unconfirmed, the reply only shows the nothing-to-clear prompt.
            if (mUnConfirmNumberDic.Count == 0)
            {
                ShowComment(RenteZo<LocManager>.GetInstance().GetText(SicboTextId.KEY_GAME13_PROMPT_BET_CLEAR), 2f);
            }
            else
            {
                ClearUnconfirmShow();
                ShowGameDealingInfo(true, 0f);
                // mUnConfirmNumberDic is empty after ClearUnconfirmShow, so this chooses SetLaseIt
                // when no confirmed bets remain and SetBetclear otherwise.
                if (mUnConfirmNumberDic.Count == 0 && mConfirmBeNumberDic.Count == 0)
                {
                    mTableButtonsScp.SetLaseIt();
                }
                else
                {
                    mTableButtonsScp.SetBetclear();
                }
            }
        }

        private void OnAllSameBet(SC_SUBS_SEND_SAME_GAME nowConfirm)
        {
            if (RenteZo<LoginManager>.GetInstance().mAccountBaseInfo.id.CompareTo(nowConfirm.playerid) != 0)
            {
                return;
            }

            // A server error string is shown and an empty list gives the nothing-to-repeat prompt.
            // Otherwise the unconfirmed bets are replaced by the returned list, and the counters
            // are raised by each betCount.
            if (!string.IsNullOrEmpty(nowConfirm.errorMsg))
            {
                mTableTipsScp.ShowComment(nowConfirm.errorMsg, 2f);
                return;
            }

            if (nowConfirm.newBetLists == null || nowConfirm.newBetLists.Length == 0)
            {
                ShowComment(RenteZo<LocManager>.GetInstance().GetText(SicboTextId.KEY_GAME13_PROMPT_BET_SAME), 2f);
                return;
            }

            ClearUnconfirmShow();

            for(var i = 0; i < nowConfirm.newBetLists.Length; i++)
            {
                myTotalBetNumber += nowConfirm.newBetLists[i].betCount;
                myBeChipsNumber += nowConfirm.newBetLists[i].betCount;

                ShowOneSelfBet(true, nowConfirm.newBetLists[i]);
            }

            RenteZo<SoundManager>.GetInstance().Play_SE(
                    RenteZo<LocManager>.GetInstance().GetSoundName(SicboSoundId.SICBO_CHIPS_ADD));

            mTableButtonsScp.SetConfrimBtn();
        }

        private void OnAllUndoBet(SC_SUBS_SEND_BET_UNDO nowUndo)
        {
            if (RenteZo<LoginManager>.GetInstance().mAccountBaseInfo.id.CompareTo(nowUndo.playerid) != 0)
            {
                return;
            }
            // The server's newBetLists holds the remaining unconfirmed bets. Nothing is undone
            // locally when there are none, only a prompt is shown.
            if (mUnConfirmNumberDic.Count == 0)
            {
                ShowComment(RenteZo<LocManager>.GetInstance().GetText(SicboTextId.KEY_GAME13_PROMPT_BET_UNDO), 2f);
                return;
            }
            ClearUnconfirmShow();

            foreach (var item in nowUndo.newBetLists ?? new oneBet[0])
            {
                myTotalBetNumber += item.betCount;
                myBeChipsNumber += item.betCount;
                ShowOneSelfBet(true, item);
            }

            RenteZo<SoundManager>.GetInstance().Play_SE(
                    RenteZo<LocManager>.GetInstance().GetSoundName(SicboSoundId.SICBO_CHIPS_ADD));

            // The buttons change only when no unconfirmed bets remain: SetLaseIt if nothing is
            // confirmed either, SetBetclear otherwise.
            if (mUnConfirmNumberDic.Count == 0 && mConfirmBeNumberDic.Count == 0)
            {
                mTableButtonsScp.SetLaseIt();
            }else if(mUnConfirmNumberDic.Count == 0)
            {
                mTableButtonsScp.SetBetclear();
            }

            // Rebuilt cells are checked against their limits again, and the tip is shown for the
            // first cell out of range.
            foreach (var item in mUnConfirmNumberDic)
            {
                //限红
                OddsType nowtype;
                GetTableNumberFromIndex(out nowtype, item.Key);
                if (betMinLists[(int)nowtype] > item.Value || item.Value > betMaxLists[(int)nowtype])
                {
                    ShowLoseOut(item.Key);
                    return;
                }
            }
        }

        private void OnAll2XConfirmBet(SC_SUBS_SEND_BET_2X nowConfirm)
        {
            if (RenteZo<LoginManager>.GetInstance().mAccountBaseInfo.id.CompareTo(nowConfirm.playerid) != 0)
            {
                return;
            }
            // The server's error or the empty-list prompt leaves the table unchanged. Otherwise
            // the doubled list replaces the unconfirmed bets. The chip sound plays on every path
            // after the player check.
            if (!string.IsNullOrEmpty(nowConfirm.errorMsg))
            {
                ShowComment(nowConfirm.errorMsg, 2f);
            }
            else if (nowConfirm.newBetLists == null  || nowConfirm.newBetLists.Length==0)
            {
                ShowComment(RenteZo<LocManager>.GetInstance().GetText(SicboTextId.KEY_GAME13_PROMPT_BET_2XBET), 2f);
            }
            else
            {
                ClearUnconfirmShow();

                foreach (var item in nowConfirm.newBetLists)
                {
                    ShowOneSelfBet(true, item);
                    myTotalBetNumber += item.betCount;
                    myBeChipsNumber += item.betCount;
                }
            }
            RenteZo<SoundManager>.GetInstance().Play_SE(
                    RenteZo<LocManager>.GetInstance().GetSoundName(SicboSoundId.SICBO_CHIPS_ADD));
        }

        /// <summary>
        /// 玩家下注返回
        /// </summary>
        /// <param name="nowBetInfo"></param>
        private void OnMyBet(SC_SUBS_SEND_BET nowBetInfo)
        {
            if (RenteZo<LoginManager>.GetInstance().mAccountBaseInfo.id.CompareTo(nowBetInfo.playerid) != 0)
            {
                return;
            }

            // The bet is drawn first so mResultShowType reflects it. The balance then comes from
            // the server's totalJetton. If the cell is now outside its limits, the tip is shown,
            // but the bet already stands on the server.
            ShowOneSelfBet(true, nowBetInfo.bet);
            // 筹码总金额所少
            CurPlayerInfo.jetton = nowBetInfo.totalJetton;
            myTotalBetNumber += nowBetInfo.bet.betCount;
            myBeChipsNumber += nowBetInfo.bet.betCount;
            AllChips = nowBetInfo.totalJetton;
            mTextInfoScp.ShowPlayerInfo(CurPlayerInfo.playerNickName, AllChips, true, 0f);
            mTableButtonsScp.SetConfrimBtn();
            RenteZo<SoundManager>.GetInstance().Play_SE(
                    RenteZo<LocManager>.GetInstance().GetSoundName(SicboSoundId.SICBO_CHIPS_ADD));

            if (mResultShowType != -1)
            {
                string tip = RenteZo<LocManager>.GetInstance().GetText(SicboTextId.KEY_GAME13_PROMPT_CONFIRM_ERROR);
                tip = string.Format(tip, UIGame7Config.GetKg(betMinLists[mResultShowType]), UIGame7Config.GetKg(betMaxLists[mResultShowType]));
                ShowComment(tip, 2f);
                return;
            }
        }

        void OnServerStopBet(SC_SUBS_GAME_STOP_BET re)
        {
            // Betting closed: unconfirmed bets are dropped, the info is refreshed without
            // animation, and the status comes from the server with animation.
            ClearNowShow();
            ShowGameDealingInfo(false, 0f);
            ShowGameStatusInfo(re.gameStatus, 0, 0, true);
            GameUniqueId = re.gameUniqueId;
            mTextInfoScp.ShowGameID(GameUniqueId);
        }

        // 收到服务器的开始下注通知
        void OnStartBet(SC_SUBS_GAME_START re)
        {
            // A new round clears every cell, the win and the previous result. waitTime is passed
            // as both remaining and total milliseconds.
            Win = 0;

            ClearOldShow();
            ShowGameDealingInfo(false, 0f);
            mResultScp.RemoveTableResult();
            GameUniqueId = re.gameUniqueId;
            mTextInfoScp.ShowGameID(GameUniqueId);
            print("cur waite time is " + re.waitTime);
            ShowGameStatusInfo(GameState.enGameState_bet, re.waitTime, re.waitTime, true);
            ShowComment(mArtFontPlaceBetsSpt, 2f);
            RenteZo<SoundManager>.GetInstance().Play_SE(
                    RenteZo<LocManager>.GetInstance().GetSoundName(RouletteSoundId.ROULETTE_PLACEYOURBETS));

            //视频流地址
            if (!string.IsNullOrEmpty(re.vedioAddress))
            {
                m_LiveStreamScp.SetVedioUrl(re.vedioAddress, true);
            }
        }

        // 收到服务器发牌的通知
        void OnServerDealing(SC_SUBS_GAME_DEALING re)
        {
            // Same cleanup as stopping bets, but the status switch runs without animation.
            ClearNowShow();
            ShowGameDealingInfo(false, 0f);
            ShowGameStatusInfo(re.gameStatus, 0, 0, false);
            GameUniqueId = re.gameUniqueId;
            mTextInfoScp.ShowGameID(GameUniqueId);
        }

        private void OnBetError(SC_SUBS_BET_ERROR re)
        {
            if (string.IsNullOrEmpty(re.errorMsg))
            {
                return;
            }
            ShowComment(re.errorMsg, 2f);
        }

        // 开奖历史
        private void OnBallHistory(SC_SUBS_QUERY_BALL_HISTORY re)
        {
            // Copies each round's three dice and period into the history panel's data. Rounds with
            // no ball array stay zero.
            if (re == null || re.his == null)
            {
                return;
            }
            BallHistoryData historyData = new BallHistoryData
            {
                balls = new int[re.his.Length, 3],
                periods = new int[re.his.Length],
                count = re.his.Length
            };
            for (int i = 0; i < re.his.Length; i++)
            {
                if (re.his[i].ball != null)
                {
                    historyData.balls[i, 0] = re.his[i].ball[0];
                    historyData.balls[i, 1] = re.his[i].ball[1];
                    historyData.balls[i, 2] = re.his[i].ball[2];
                    historyData.periods[i] = re.his[i].periode;
                }
            }
            m_DataHishtoryScp.SetData(historyData);
        }

        // 路单
        private void OnBoardRoad(SC_SUBS_QUERY_HISTORY re)
        {
            // Copies the road lists across, keeping the panel's defaults for lists the server left
            // null.
            BoardRoadData roadData = new BoardRoadData();
            if (re.bigBallList.evenLists != null)
            {
                roadData.evenLists = re.bigBallList.evenLists;
            }
            if (re.bigBallList.bigLists != null)
            {
                roadData.bigLists = re.bigBallList.bigLists;
            }
            roadData.balls = re.bigBallList.balls;
            m_DataRecordScp.SetData(roadData);
        }

        // 下注记录
        private void OnGetPayment(RouletteProto.SC_SUBS_QUERY_ROW_HISTORY re)
        {
            if (re.his == null)
            {
                return;
            }
            m_DataHishtorysScp.SetData(re.his);
        }

        // 下注记录详情
        private void OnGetPaymentHistroy(RouletteProto.SC_SUBS_QUERY_HISTORY_Detail re)
        {
            if (re.betLists == null)
            {
                return;
            }
            mHistoryDetail.SetData(re.betLists, re.ball);
        }

        #endregion

        /// <summary>
        /// 根据游戏状态切换界面显示
        /// </summary>
        private void ShowGameStatusInfo(GameState status, int rest = 0, int toatal = 0, bool bfAni = true)
        {
            // rest and total arrive in milliseconds and use integer division, so 15999 shows as 15
            // seconds. Betting unlocks the table, while waiting, dealing and result lock it.
            switch (status)
            {
                case GameState.enGameState_noStart:
                    mTableChipsScp.lockMyButton(false, bfAni);
                    mTableButtonsScp.setButtonLock(false);
                    mTextInfoScp.ShowTitleGameTime(rest / 1000, toatal / 1000);
                    tableBallLogic(false);
                    mResultScp.RemoveTableResult();
                    break;

                case GameState.enGameState_bet:
                    mTableChipsScp.lockMyButton(false, bfAni);
                    mTableButtonsScp.setButtonLock(bfAni);
                    mTextInfoScp.ShowTableGameTime(rest / 1000, toatal / 1000);
                    tableBallLogic(true);
                    mResultScp.RemoveTableResult();
                    break;
                case GameState.enGameState_waitDealing:
                    mTableChipsScp.lockMyButton(true, bfAni);
                    mTableButtonsScp.setButtonBet(bfAni);
                    mTextInfoScp.ShowGameResultTime();
                    tableBallLogic(false);
                    mResultScp.RemoveTableResult();
                    break;
                case GameState.enGameState_dealing:
                    mTableChipsScp.lockMyButton(true, false);
                    mTableButtonsScp.setButtonBet(false);
                    mTextInfoScp.ShowGameCountDown();
                    tableBallLogic(false);
                    mResultScp.RemoveTableResult();
                    
                    ShowComment(mArtFontStartdealingSpt, 2f);
                    RenteZo<SoundManager>.GetInstance().Play_SE(
                            RenteZo<LocManager>.GetInstance().GetSoundName(RouletteSoundId.ROULETTE_STARTDEALING));
                    break;
                case GameState.enGameState_result:
                    mTableChipsScp.lockMyButton(true, bfAni);
                    mTableButtonsScp.setButtonBet(bfAni);
                    mTextInfoScp.ShowGameResult();

                    tableBallLogic(false);
                    break;
                default:
                    Debug.LogError("Error game status.");
                    break;
            }
        }

        // 下注阶段开放桌面，其余阶段锁定
        private void tableBallLogic(bool isBet)
        {
            // While betting, the button state follows the stake: unconfirmed bets show the confirm
            // button, else confirmed bets show clear, else SetLaseIt.
            if (isBet)
            {
                if (myBeChipsNumber != 0)
                {
                    mTableButtonsScp.SetConfrimBtn();
                }
                else if (ConfirmCoin != 0)
                {
                    mTableButtonsScp.SetBetclear();
                }
                else
                {
                    mTableButtonsScp.SetLaseIt();
                }
                mTableChipsScp.UnlockTable();
            }
            else
            {
                mTableButtonsScp.SetBetclear();
                mTableChipsScp.LockTable();
            }
        }

        /// <summary>
        /// 刷新玩家信息、下注额、限红和输赢显示
        /// </summary>
        /// <param name="bfAni"></param>
        private void ShowGameDealingInfo(bool bfAni = true, float pDelayTime = 0f)
        {
            print("<color=#FF0D0DFF>开始动画</color>");

            // Redraws the name and balance, confirmed stake, table limits and win from the current
            // fields, so callers update those fields first.
            mTextInfoScp.HideAnimations();
            mTextInfoScp.ShowPlayerInfo(CurPlayerInfo.playerNickName, AllChips, bfAni, pDelayTime);
            mTextInfoScp.ShowBetCoin(ConfirmCoin, bfAni, pDelayTime);
            mTextInfoScp.ShowLimitMinMax(MinBaseCoin, MaxBaseCoin);
            mTextInfoScp.ShowWinCoin(Win);
        }

        internal void ShowComment(string tContent, float pDelayTime = 2f)
        {
            mTableTipsScp.ShowComment(tContent, pDelayTime);
        }

        internal void ShowComment(Sprite tSprite, float pDelayTime = 2f)
        {
            mTableTipsScp.ShowComment(tSprite, pDelayTime);
        }

        // 停止下注提示
        internal void ShowNoMoreBet()
        {
            // Shows the not-enough-chips art sprite with the no-more-bets sound.
            mTableTipsScp.ShowComment(mArtFontChipsBugouSpt, 2f);
            RenteZo<SoundManager>.GetInstance().Play_SE(
                    RenteZo<LocManager>.GetInstance().GetSoundName(RouletteSoundId.ROULETTE_NOMOREBET));
        }

        /// <summary>
        /// 重置界面上一轮的结果显示
        /// </summary>
        internal void ResetOldResult()
        {
            mResultScp.RemoveTableResult();
        }

        internal DirType GetCurRaceScreen()
        {
            return mWhirlMgScp.GetScreenState();
        }

        // 文字下划线与文字等宽
        internal void AddUnderline(Text text)
        {
            try
            {
                // Sizes the child "image_underline" to the text's preferred width at 1 unit high.
                // A missing child throws, and the exception is caught and logged.
                float width = text.preferredWidth;
                RectTransform underline = text.transform.Find("image_underline") as RectTransform;
                underline.sizeDelta = new Vector2(width, 1f);
            }
            catch (Exception e)
            {
                Debug.LogError("add underline error.\n" + e.Message);
            }
        }

        /// <summary>
        /// 界面销毁
        /// </summary>
        private void OnDestroy()
        {

            // Removes both listeners added in MyStart, so no callback reaches this object after
            // its fields are set to null below. Removal runs only when the notifier instance
            // exists.
            if (RenteZo<GlobalEventNotify>.GetInstanceWithoutCreate())
            {
                RenteZo<GlobalEventNotify>.GetInstanceWithoutCreate().RemoveListener(EVENT_GAME_MESSAGE, _cbNotifyGameMessage);
                RenteZo<GlobalEventNotify>.GetInstanceWithoutCreate().RemoveListener(EVENT_NETWORK_RECONNECT, _cbNrtNetWorkReconnect);
            }

            _instances = null;
            mTextInfoScp = null;
            m_DataHishtoryScp = null;
            m_DataRuleScp = null;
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
            mWinGameBetLst = null;
            ShanshuoCor = null;

            mArtFontBetConfirmSpt = null;
            mArtFontChipsBugouSpt = null;

            m_DataHishtorysScp = null;
            m_LiveStreamScp = null;
        }



        #region 获取1-6对应的卡图信息
        internal Sprite GetCardTexture(int index)
        {
            // Expects a face from 1 to the array length. Face 1 reads element 0, and 0 or less
            // throws.
            index--;
            return m_CardTypeSpt[index];
        }
        #endregion

        /// <summary>
        /// 玩家退出游戏
        /// </summary>
        void OnMiddleExit()
        {
            // Sends back-lobby command 32. The reply is handled by OnBackMessage, which switches
            // the state when it succeeds.
            RenteZo<GameManager>.GetInstance().SetCurrentFunc(FuncType.enFunc_NumbergamePage);
            RenteZo<GameManager>.GetInstance().Set_InMyGameID(GameId);
            LgNetManager.SetMessageServerTypeBySendMessageType(LgNetManager.MSG_NEED_SERVER, false);
            

            ClientProto.CS_CMD_ROOM_BACKLOBBY nowBackRoom = new ClientProto.CS_CMD_ROOM_BACKLOBBY
            {
                cmd = CMD_HUMAN_BACK_LOBBY
            };
            string sJs = JsonUtility.ToJson(nowBackRoom);
            NetManager.Send(sJs, false);
        }

        // 主面板上的一些东西不停刷新;

        void Update()
        {
            // Escape calls isShow on the leave box when it is already showing. Otherwise it opens
            // the leave box with OnMiddleExit behind OK.
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                if (mBoxInfoScp.CurShow())
                {
                    mBoxInfoScp.isShow();
                }
                else
                {
                    mBoxInfoScp.SetText(RenteZo<LocManager>.GetInstance().GetText(SicboTextId.KEY_GAME13_BOX_TITLE_LEAVE), RenteZo<LocManager>.GetInstance().GetText(SicboTextId.KEY_GAME13_BOX_CONTENT_LEAVE), delegate ()
                    {
                        OnMiddleExit();
                    }, UIGame13Box.Type.Button_Ok_Close);
                }
            }

            // Tilt handling is skipped on Windows player and editor. An x acceleration of
            // magnitude 0.8 or more asks for the vertical layout, and y of 0.8 or more asks for
            // the horizontal layout. The panels are changed only when ChangeScreen reports a
            // switch.
            if (Application.platform != RuntimePlatform.WindowsPlayer && Application.platform != RuntimePlatform.WindowsEditor)
            {
                if (Input.acceleration.x >= 0.8f || Input.acceleration.x <= -0.8f)
                {
                    if (mWhirlMgScp.ChangeScreen(DirType.VerticalScreen))
                    {
                        if (m_FloatingBox)
                        {
                            m_FloatingBox.Close();
                        }
                        RenteZo<GameManager>.GetInstance().enableVertical = false;
                        m_DataHishtoryScp.IsHideHistory();
                        m_DataHishtorysScp.IsHidePayment();

                        mTableButtonsScp.isShowHistoryRule(DataPanelType.CloseAll);
                    }
                }
                if (Input.acceleration.y >= 0.8f || Input.acceleration.y <= -0.8f)
                {
                    if (mWhirlMgScp.ChangeScreen(DirType.HorizontalScreen))
                    {
                        if (m_FloatingBox)
                        {
                            m_FloatingBox.Close();
                        }
                        RenteZo<GameManager>.GetInstance().enableVertical = true;
                        ShowPayHistoryTitle();
                    }
                }
            }
        }
    }
}
