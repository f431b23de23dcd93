/*
 * Runs the six-face dice table: it reads the room snapshot, keeps three per-face stake arrays,
 * sends the player's taps and button presses to the server, and redraws whenever a reply arrives.
 * Awake publishes the singleton, and Start sets up the child scripts before it subscribes to
 * game-message and room-revert events and draws the snapshot. mUnconfirmed holds the player's
 * pending chips, mConfirmed holds the player's confirmed chips, and mTotal holds every player's
 * confirmed chips. Local arrays change only when the server replies, never on the tap itself. Each
 * reply updates the arrays and ends in RefreshBoard, which redraws the chips, the balance and the
 * buttons.
 */
using System.Collections.Generic;
using Game13;
using SICBOProto;
using UnityEngine;
using UnityEngine.UI;

namespace Game12
{
    /// <summary>
    /// The side panels of the oglok table.
    /// </summary>
    public enum RootPanel
    {
        /// <summary>
        /// Opening it asks the server for the past dice rows, which OnBallHistory writes into
        /// mHistoryText.
        /// </summary>
        History,
        Rule,
        /// <summary>
        /// Opening it asks the server for the player's record rows, which OnRowHistory writes into
        /// mPaymentText.
        /// </summary>
        Payment
    }

    /// <summary>
    /// The oglok table: three dice and a board of the six faces. A chip on a face wins its stake
    /// once for each die that shows the face. The server speaks the sicbo messages to it.
    /// </summary>
    public class UIGame12Root : MonoBehaviour
    {
        /// <summary>
        /// Where the board moves when it turns to its side, and how long the move takes.
        /// </summary>
        public static readonly float MoveAnimateTime = 0.5f;
        public static readonly Vector2 AnchoredPosX = new Vector2(-150f, 0f);
        public static readonly Vector2 AnchoredPosXH = new Vector2(0f, 60f);
        public static readonly Vector2 AnchoredPosXB = new Vector2(16f, 0f);
        public static readonly Vector3 Scale = new Vector3(0.93f, 0.93f, 1f);
        public static readonly Vector3 ScaleH = new Vector3(0.8f, 0.8f, 1f);

        /// <summary>
        /// Sizes the three stake arrays; server face numbers 1 to 6 map to indexes 0 to 5.
        /// </summary>
        private const int FACE_COUNT = 6;

        [SerializeField]
        private UIGame12TextInfo mTextInfoScp;
        [SerializeField]
        private UIGame12TableButtons mTableButtonsScp;
        [SerializeField]
        private UIGame12TableChips mTableChipsScp;
        [SerializeField]
        private UIGame7LiveStream m_LiveStream;
        [SerializeField]
        private Game7.UIGame7Prompt mTableTipsScp;
        [SerializeField]
        private Text mResultText;
        [SerializeField]
        private GameObject mHistoryPanel;
        [SerializeField]
        private Text mHistoryText;
        [SerializeField]
        private GameObject mPaymentPanel;
        [SerializeField]
        private Text mPaymentText;
        [SerializeField]
        private GameObject mRulePanel;

        /// <summary>
        /// Set in Awake and cleared in OnDestroy, so it is null before the table wakes and after it
        /// is destroyed.
        /// </summary>
        private static UIGame12Root _instance;

        /// <summary>
        /// The player's seat from the last snapshot; RefreshBoard shows its nickname, and
        /// OnGameResult writes the new balance back into it.
        /// </summary>
        private ChairStatus CurPlayerInfo;
        /// <summary>
        /// Balance with confirmed bets already taken off but pending ones still in; the shown
        /// balance subtracts the pending sum on top.
        /// </summary>
        private long AllChips;
        /// <summary>
        /// Shown as the table limit and returned by GetOneChipsBet.
        /// </summary>
        private long MinBet;
        private long MaxBet;
        /// <summary>
        /// Indexed by the numeric value of OddsType; only the enOdds_1In6 entry is read here.
        /// </summary>
        private int[] BetMinLists;
        private int[] BetMaxLists;
        /// <summary>
        /// Last sequence number seen in a server message, updated by most replies.
        /// </summary>
        private int LogicSeq;
        /// <summary>
        /// Written only by ShowState; it gates taps in ShowBetChange and the button choice in
        /// RefreshBoard.
        /// </summary>
        private bool IsBetting;
        private string GameId;
        /// <summary>
        /// Cleared on confirm, stop, dealing, a new round and every snapshot redraw, so pending
        /// chips never carry across phases.
        /// </summary>
        private long[] mUnconfirmed = new long[FACE_COUNT];
        private long[] mConfirmed = new long[FACE_COUNT];
        /// <summary>
        /// Unlike mConfirmed, this also sums every other player's confirmed bets.
        /// </summary>
        private long[] mTotal = new long[FACE_COUNT];

        public static UIGame12Root Instance
        {
            get { return _instance; }
        }

        public static UIGame12Root GetInstance()
        {
            return _instance;
        }

        /// <summary>
        /// The chips the table offers, from its blind list.
        /// </summary>
        public long[] BankCoinList { get; private set; }

        /// <summary>
        /// The chip the next tap on the board places.
        /// </summary>
        public long CurChipCoin { get; private set; }

        private void Awake()
        {
            // If several tables wake, the last one becomes the instance.
            _instance = this;
        }

        private void Start()
        {
            MyStart();
        }

        private void MyStart()
        {
            // The child scripts are set up before ShowRoomInfo, which calls mTableButtonsScp.Init
            // and RefreshChipDetails on them.
            mTableButtonsScp.MyStart();
            m_LiveStream.MyStart();
            mTableChipsScp.Init();
            RenteZo<SoundManager>.GetInstance().Play_BGM(RenteZo<LocManager>.GetInstance().GetSoundName(RouletteSoundId.ROULETTE_BG), true);
            // Server replies reach the table only through these two events.
            RenteZo<GlobalEventNotify>.GetInstance().AddListener((int)enGlobalEvents.GAME_MESSAGE_NOTIFY, OnGameMessage);
            RenteZo<GlobalEventNotify>.GetInstance().AddListener((int)enGlobalEvents.ROOM_REVERT, OnRoomRevert);
            mHistoryPanel.SetActive(false);
            mPaymentPanel.SetActive(false);
            mRulePanel.SetActive(false);
            mResultText.text = string.Empty;
            ShowRoomInfo();
            RenteZo<LobbyManager>.GetInstance().mGameMessageList.Clear();
        }

        private void OnDestroy()
        {
            // The without-create getter keeps teardown from building a new notifier just to remove
            // listeners from it.
            if (RenteZo<GlobalEventNotify>.GetInstanceWithoutCreate())
            {
                RenteZo<GlobalEventNotify>.GetInstanceWithoutCreate().RemoveListener((int)enGlobalEvents.GAME_MESSAGE_NOTIFY, OnGameMessage);
                RenteZo<GlobalEventNotify>.GetInstanceWithoutCreate().RemoveListener((int)enGlobalEvents.ROOM_REVERT, OnRoomRevert);
            }
            _instance = null;
        }

        public int GetLogicSeq()
        {
            return LogicSeq;
        }

        public long GetOneChipsBet()
        {
            // One chip on the board is worth the table's minimum blind.
            return MinBet;
        }

        public ScreenType GetScreenOrientation()
        {
            return RenteZo<GameManager>.GetInstance().enableVertical ? ScreenType.HorizontalScreen : ScreenType.VerticalScreen;
        }

        /// <summary>
        /// The whole table again from the room snapshot: on entering and on every revert.
        /// </summary>
        private void ShowRoomInfo()
        {
            // With no body or no room info, every field keeps its earlier value and nothing is
            // redrawn.
            ClientProto.SC_CMD_ROOM_ENTER_body body = RenteZo<LobbyManager>.GetInstance().GetRoomEnterBody();
            if (body == null || body.roomInfo == null)
            {
                return;
            }
            // The room's private data is a JSON string parsed with JsonUtility.
            PveRoomSICBOInfo info = JsonUtility.FromJson<PveRoomSICBOInfo>(body.roomInfo.fixRoomPrivate);
            GameId = body.gameid;
            LogicSeq = info.gameStatus.logicSeq;
            MinBet = info.blindMin;
            MaxBet = info.blindMax;
            BetMinLists = info.blindMinLists;
            BetMaxLists = info.blindMaxLists;
            // Each offered chip is widened to long; for example 10, 50, 100 become 10L, 50L, 100L.
            BankCoinList = System.Array.ConvertAll(info.blindShow, v => (long)v);
            CurPlayerInfo = info.gameStatus.nowPlayer;
            mTextInfoScp.SetTitle(RenteZo<LocManager>.GetInstance().GetText(OglokTextId.KEY_GAME12_TITLE));
            mTextInfoScp.SetLimitInfo(MinBet, MaxBet);
            mTextInfoScp.SetPeriodText(info.gameStatus.gameUniqueId);
            mTableButtonsScp.Init(BankCoinList);
            // All three arrays are emptied first, so a revert rebuilds the counts instead of
            // adding to the old ones.
            System.Array.Clear(mUnconfirmed, 0, FACE_COUNT);
            System.Array.Clear(mConfirmed, 0, FACE_COUNT);
            System.Array.Clear(mTotal, 0, FACE_COUNT);
            // The table total comes from everyone's confirmed bets, and the player's own confirmed
            // bets come from the seat.
            foreach (oneBet bet in info.gameStatus.allConfirmBetLists)
            {
                AddBet(mTotal, bet);
            }
            foreach (oneBet bet in CurPlayerInfo.confirmBetLists)
            {
                AddBet(mConfirmed, bet);
            }
            AllChips = CurPlayerInfo.jetton;
            // Pending bets are restored only in the betting phase; in any other phase mUnconfirmed
            // stays empty.
            if (info.gameStatus.gameStatus == GameState.enGameState_bet)
            {
                foreach (oneBet bet in CurPlayerInfo.notSureBetList)
                {
                    AddBet(mUnconfirmed, bet);
                }
            }
            // This first draw uses the old IsBetting; ShowState then sets the flag and draws
            // again.
            RefreshBoard();
            ShowState(info.gameStatus.gameStatus, info.gameStatus.curOpRemainSec);
            if (!string.IsNullOrEmpty(info.gameStatus.vedioAddress))
            {
                m_LiveStream.SetVedioUrl(info.gameStatus.vedioAddress, true);
            }
        }

        /// <summary>
        /// Only one-in-six bets on faces 1 to 6 count; other types or faces are dropped. For
        /// example, face 3 with count 50 adds 50 to faces[2], and repeats add up.
        /// </summary>
        private static void AddBet(long[] faces, oneBet bet)
        {
            if (bet.betType == OddsType.enOdds_1In6 && bet.betStart >= 1 && bet.betStart <= FACE_COUNT)
            {
                faces[bet.betStart - 1] += bet.betCount;
            }
        }

        /// <summary>
        /// Plain total of the six entries; it is 0 when all are 0.
        /// </summary>
        private static long Sum(long[] faces)
        {
            long sum = 0;
            foreach (long v in faces)
            {
                sum += v;
            }
            return sum;
        }

        /// <summary>
        /// The board, the balance (pending chips taken off) and the buttons after a change of the
        /// bets.
        /// </summary>
        private void RefreshBoard()
        {
            // Index i carries face i + 1; each face gets its pending, table total and confirmed
            // values.
            for (int i = 0; i < FACE_COUNT; i++)
            {
                mTableChipsScp.RefreshChipDetails(i, mUnconfirmed[i], mTotal[i], mConfirmed[i]);
            }
            // For example, AllChips 1000 with pending 100 and 50 shows 850.
            mTextInfoScp.UpdatePlayerInfo(CurPlayerInfo.playerNickName, AllChips - Sum(mUnconfirmed), false, 0f);
            mTextInfoScp.UpdateConfirmBet(Sum(mConfirmed), false);
            // Outside betting, every button is off. With pending chips, confirm and rebet are
            // offered. With only confirmed chips, all buttons are off. With no chips at all, only
            // the same-as-last button is offered.
            if (!IsBetting)
            {
                mTableButtonsScp.DisableAllBetButtons();
            }
            else if (Sum(mUnconfirmed) > 0)
            {
                mTableButtonsScp.EnableComfirmAndReBetButton();
            }
            else if (Sum(mConfirmed) > 0)
            {
                mTableButtonsScp.DisableAllBetButtons();
            }
            else
            {
                mTableButtonsScp.EnableSameButton();
            }
        }

        private void ShowState(GameState state, int remainMs)
        {
            // Only the bet state allows taps; any other state, listed or not, blocks them.
            IsBetting = state == GameState.enGameState_bet;
            switch (state)
            {
                case GameState.enGameState_noStart:
                    // The value is divided by 1000 with integer division, so 4500 becomes 4.
                    mTextInfoScp.StartWaitCountdown(0, remainMs / 1000);
                    mTableButtonsScp.SetJumpInputChipsStateByBets(false);
                    break;
                case GameState.enGameState_bet:
                    mTextInfoScp.StartBetCountdown(0, remainMs / 1000);
                    // Turns off the flash that ShowIsWinAni left from the previous round.
                    mTableButtonsScp.ShowAllButton(false);
                    mTableChipsScp.HideTableFlash();
                    break;
                case GameState.enGameState_waitDealing:
                    mTextInfoScp.ShowStopStatus();
                    mTableButtonsScp.SetJumpInputChipsStateByBets(false);
                    break;
                case GameState.enGameState_dealing:
                    mTextInfoScp.ShowDealingStatus();
                    mTableButtonsScp.SetJumpInputChipsStateByBets(false);
                    break;
                case GameState.enGameState_result:
                    mTextInfoScp.ShowResultStatus();
                    mTableButtonsScp.SetJumpInputChipsStateByBets(false);
                    break;
            }
            // Drawing after IsBetting is set keeps the buttons in step with the new state.
            RefreshBoard();
        }

        public void SetMyAreaChips(long chip)
        {
            // Zero or negative chips are ignored and the previous chip stays; CurChipCoin is 0
            // until a chip is picked.
            if (chip > 0)
            {
                CurChipCoin = chip;
            }
        }

        /// <summary>
        /// A tap on face index: the chosen chip goes to the server when the balance and the face's
        /// limits take it.
        /// </summary>
        public void ShowBetChange(int index)
        {
            // Taps outside betting or off the six faces do nothing.
            if (!IsBetting || index < 0 || index >= FACE_COUNT)
            {
                return;
            }
            // Pending chips count as spent; for example, AllChips 1000 with 900 pending and a 200
            // chip gives -100, so the prompt shows and nothing is sent.
            if (AllChips - Sum(mUnconfirmed) - CurChipCoin < 0)
            {
                mTableTipsScp.Show(RenteZo<LocManager>.GetInstance().GetText(RouletteTextId.KEY_GAME7_PROMPT_CHIPS_NOTENOUGT));
                return;
            }
            // The limit applies to the player's whole stake on the face: 100 pending plus 200
            // confirmed plus a 50 chip gives 350.
            long stake = mUnconfirmed[index] + mConfirmed[index] + CurChipCoin;
            int type = (int)OddsType.enOdds_1In6;
            // Both bounds are checked, so even a first chip below the face minimum is refused.
            if (stake < BetMinLists[type] || stake > BetMaxLists[type])
            {
                mTableTipsScp.Show(string.Format(RenteZo<LocManager>.GetInstance().GetText(RouletteTextId.KEY_GAME7_CONFIRM_ERROR),
                    Game7.UIGame7Config.GetKg(BetMinLists[type]), Game7.UIGame7Config.GetKg(BetMaxLists[type])));
                return;
            }
            // The face goes out 1-based. mUnconfirmed grows only when the server echoes enSubBet
            // for this player.
            CS_SUBS_SEND_BET bet = new CS_SUBS_SEND_BET { betType = OddsType.enOdds_1In6, betStart = index + 1, betCount = CurChipCoin };
            Send(Game7.subSub.enSubBet, JsonUtility.ToJson(bet));
        }

        private void Send(Game7.subSub sub, string json)
        {
            // Every sub-command rides CMD_GAME_MESSAGE with the GameId taken from the snapshot.
            UIManager.SendGameMessage(ServerCmd.CMD_GAME_MESSAGE, GameId, (int)sub, json);
        }

        public void SubmitButtonClicked()
        {
            // These requests carry an empty JSON object; the answers come back through
            // OnGameMessage.
            Send(Game7.subSub.enSubBetConfirm, "{}");
        }

        public void UndoButtonClicked()
        {
            Send(Game7.subSub.enSubBetUndo, "{}");
        }

        public void ClearButtonClicked()
        {
            Send(Game7.subSub.enSubBetClear, "{}");
        }

        public void SameButtonClicked()
        {
            Send(Game7.subSub.enSubBetSameGame, "{}");
        }

        public void Bet2xButtonClicked()
        {
            Send(Game7.subSub.enSubBet2X, "{}");
        }

        public void LeaveButtonClicked()
        {
            // The page is set before the request, and the reply is handled in OnBackLobby.
            RenteZo<GameManager>.GetInstance().SetCurrentFunc(FuncType.enFunc_NumbergamePage);
            NetManager.Send(JsonUtility.ToJson(new ClientProto.CS_CMD_ROOM_BACKLOBBY { cmd = (int)ServerCmd.CMD_ROOM_BACKLOBBY }), false);
        }

        /// <summary>
        /// Opens a side panel (the others shut), or shuts it when it shows; the history and record
        /// panels ask the server for their rows.
        /// </summary>
        public void SwitchRootPanel(RootPanel panel, bool isClick)
        {
            // Any value other than History or Payment picks the rule panel.
            GameObject target = panel == RootPanel.History ? mHistoryPanel : panel == RootPanel.Payment ? mPaymentPanel : mRulePanel;
            // The target's state is read before every panel is shut, so tapping an open panel
            // closes it.
            bool show = !target.activeSelf;
            mHistoryPanel.SetActive(false);
            mPaymentPanel.SetActive(false);
            mRulePanel.SetActive(false);
            target.SetActive(show);
            mTableButtonsScp.changeButtonColor(panel);
            if (show && panel == RootPanel.History)
            {
                // Rows are requested only when a panel opens, not when it closes.
                Send(Game7.subSub.enSubBallHistory, "{}");
            }
            else if (show && panel == RootPanel.Payment)
            {
                Send(Game7.subSub.enSubRowHistory, "{}");
            }
        }

        /// <summary>
        /// The bet countdown has run out: no more chips go on the board.
        /// </summary>
        public void ShowIsWinAni()
        {
            // Lights the board and plays the no-more-bets sound.
            mTableChipsScp.ShowTableFlash();
            RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(RouletteSoundId.ROULETTE_NOMOREBET));
        }

        private void OnRoomRevert(int eventId, object data)
        {
            // A revert discards local counts and rebuilds everything from the snapshot.
            ShowRoomInfo();
        }

        private void OnGameMessage(int eventId, object data)
        {
            // Data that is not a GameMessage is ignored, and nothing is redrawn.
            GameMessage msg = data as GameMessage;
            if (msg == null)
            {
                return;
            }
            // The account id picks out this player's own replies from everyone's.
            string me = RenteZo<LoginManager>.GetInstance().mAccountBaseInfo.id;
            switch ((Game7.subSub)msg.msgType)
            {
                case Game7.subSub.enSubBet:
                    // Other players' bets only move LogicSeq; their pending chips are not tracked
                    // here.
                    LogicSeq = msg.sendBet.logicSeq;
                    if (msg.sendBet.playerid == me)
                    {
                        AddBet(mUnconfirmed, msg.sendBet.bet);
                        RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(OglokSoundId.OGLOK_CHIPS));
                    }
                    break;
                case Game7.subSub.enSubBetConfirm:
                    LogicSeq = msg.betConfirm.logicSeq;
                    // Every player's confirm adds to the table total. For the player, pending is
                    // dropped and the confirmed list is moved over. For example, 100 on face 2
                    // adds 100 to mConfirmed[1] and takes 100 off AllChips, so the shown balance
                    // stays the same.
                    foreach (oneBet bet in msg.betConfirm.betConfirm)
                    {
                        AddBet(mTotal, bet);
                    }
                    if (msg.betConfirm.playerid == me)
                    {
                        System.Array.Clear(mUnconfirmed, 0, FACE_COUNT);
                        foreach (oneBet bet in msg.betConfirm.betConfirm)
                        {
                            AddBet(mConfirmed, bet);
                            AllChips -= bet.betCount;
                        }
                    }
                    break;
                case Game7.subSub.enSubBetUndo:
                case Game7.subSub.enSubBetClear:
                case Game7.subSub.enSubBetSameGame:
                case Game7.subSub.enSubBet2X:
                    OnNewPending(msg, me);
                    break;
                case Game7.subSub.enSubGameStart:
                    LogicSeq = msg.gameStart.logicSeq;
                    // A new round empties all stakes and the result, then enters the betting state
                    // with the message's wait time.
                    System.Array.Clear(mUnconfirmed, 0, FACE_COUNT);
                    System.Array.Clear(mConfirmed, 0, FACE_COUNT);
                    System.Array.Clear(mTotal, 0, FACE_COUNT);
                    mResultText.text = string.Empty;
                    mTextInfoScp.UpdateWinLose(0);
                    mTextInfoScp.SetPeriodText(msg.gameStart.gameUniqueId);
                    ShowState(GameState.enGameState_bet, msg.gameStart.waitTime);
                    if (!string.IsNullOrEmpty(msg.gameStart.vedioAddress))
                    {
                        m_LiveStream.SetVedioUrl(msg.gameStart.vedioAddress, true);
                    }
                    break;
                case Game7.subSub.enSubGameStopBet:
                    LogicSeq = msg.stopBet.logicSeq;
                    // Pending chips not confirmed by the stop are discarded.
                    System.Array.Clear(mUnconfirmed, 0, FACE_COUNT);
                    ShowState(msg.stopBet.gameStatus, 0);
                    break;
                case Game7.subSub.enSubGameDealing:
                    LogicSeq = msg.gameDealing.logicSeq;
                    System.Array.Clear(mUnconfirmed, 0, FACE_COUNT);
                    ShowState(msg.gameDealing.gameStatus, 0);
                    break;
                case Game7.subSub.enSubGameRes:
                    OnGameResult(msg.gameResult, me);
                    break;
                case Game7.subSub.enSubRoomBackLobby:
                    OnBackLobby(msg.backLobby, me);
                    break;
                case Game7.subSub.enSubBallHistory:
                    OnBallHistory(msg.ballHistory);
                    break;
                case Game7.subSub.enSubRowHistory:
                    OnRowHistory(msg.rowHistory);
                    break;
                case Game7.subSub.enSubBetError:
                    mTableTipsScp.Show(msg.betError.errorMsg);
                    break;
            }
            // The board is redrawn after every message, including types not handled above.
            RefreshBoard();
        }

        /// <summary>
        /// Undo, clear, same and double answer with the player's whole pending list, or an error.
        /// </summary>
        private void OnNewPending(GameMessage msg, string me)
        {
            // The first sub-reply present supplies the player id; a clear carries no list, so it
            // leaves pending empty.
            string playerid = msg.betUndo != null ? msg.betUndo.playerid : msg.betClear != null ? msg.betClear.playerid
                : msg.sameGame != null ? msg.sameGame.playerid : msg.bet2X.playerid;
            // Only same-as-last and double can carry an error.
            string error = msg.sameGame != null ? msg.sameGame.errorMsg : msg.bet2X != null ? msg.bet2X.errorMsg : null;
            oneBet[] bets = msg.betUndo != null ? msg.betUndo.newBetLists : msg.sameGame != null ? msg.sameGame.newBetLists
                : msg.bet2X != null ? msg.bet2X.newBetLists : new oneBet[0];
            // Replies meant for other players change nothing.
            if (playerid != me)
            {
                return;
            }
            if (!string.IsNullOrEmpty(error))
            {
                mTableTipsScp.Show(error);
                return;
            }
            // The reply holds the whole pending list, so it replaces the old counts rather than
            // adding to them.
            System.Array.Clear(mUnconfirmed, 0, FACE_COUNT);
            foreach (oneBet bet in bets)
            {
                AddBet(mUnconfirmed, bet);
            }
        }

        private void OnGameResult(SC_SUBS_GAME_RESULET re, string me)
        {
            LogicSeq = re.logicSeq;
            // Only the player's own result is shown; otherwise only LogicSeq moves.
            if (re.nowPlayer == null || re.nowPlayer.playerid != me)
            {
                return;
            }
            ShowState(GameState.enGameState_result, 0);
            // The dice are joined with spaces, so 2, 5, 5 becomes "2 5 5".
            mResultText.text = string.Join(" ", re.ball);
            // The balance is totalJetton plus each win; for example, 900 with wins of 100 and 50
            // gives 1050.
            AllChips = re.nowPlayer.totalJetton;
            foreach (winOneBet win in re.winBet ?? new winOneBet[0])
            {
                AllChips += win.winJetton;
            }
            CurPlayerInfo.jetton = AllChips;
            mTextInfoScp.UpdateWinLose(re.nowPlayer.winLose);
            // Each die lights its face's area; a face rolled twice is lit twice.
            foreach (int face in re.ball)
            {
                mTableChipsScp.ShowWinArea(face - 1);
            }
            if (re.winBet != null && re.winBet.Length > 0)
            {
                RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(RouletteSoundId.ROULETTE_BETWIN));
            }
        }

        private void OnBackLobby(SC_SUBS_ROOM_BACKLOBBY re, string me)
        {
            // Leave replies for other players are ignored, and a refusal shows its reason.
            if (re.levelPlayerId != me)
            {
                return;
            }
            if (!re.result)
            {
                mTableTipsScp.Show(re.reason);
                return;
            }
            RenteZo<LoginManager>.GetInstance().RefreshPlayerGlobalJetton(re.jetton);
            // The state switches to home only while the current state is CStateGame.
            if (StateManager.GetCurStateName() == "CStateGame")
            {
                StateManager.ChangeState("CStateHome", false);
            }
        }

        private void OnBallHistory(SC_SUBS_QUERY_BALL_HISTORY re)
        {
            List<string> rows = new List<string>();
            foreach (ballHistory row in re.his)
            {
                // Each row is the period, two spaces, then that round's dice.
                rows.Add(row.periode + "  " + string.Join(" ", row.ball));
            }
            mHistoryText.text = string.Join("\n", rows);
        }

        private void OnRowHistory(RouletteProto.SC_SUBS_QUERY_ROW_HISTORY re)
        {
            List<string> rows = new List<string>();
            // Rows are read from the end, so the last entry shows first.
            for (int i = re.his.Length - 1; i >= 0; i--)
            {
                rows.Add(re.his[i].periode + "  " + re.his[i].type + "  " + Game7.UIGame7Config.GetKg(re.his[i].amount) + "  " + Game7.UIGame7Config.GetKg(re.his[i].finalJetton));
            }
            mPaymentText.text = string.Join("\n", rows);
        }
    }
}
