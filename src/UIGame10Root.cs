/*
 * Runs the table screen of a seated card-game room. It rebuilds the whole table from the
 * room-enter packet, then keeps it current from server game commands and from sit-down and
 * stand-up events, which arrive through the global event notifier once MyStart registers the
 * listeners. Each command carries a logic sequence number that ProcessNeedRevertGame checks
 * against mLogicSeq before the handler runs; a gap asks the server for the full state instead.
 * Handlers write into the seat views in curTableS, the countdown field index (read by two
 * per-frame timers in Update), and the lists tablePeople, betPeople and hitCardP. Those lists
 * decide sit buttons, chip animations and which seats still reveal cards when the reveal window
 * closes.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using System;
using UnityEngine.EventSystems;
using System.Linq;
using RoomType = ClientProto.RoomType;
using AduQProto;

/// <summary>
/// 德州扑克
/// </summary>
public class UIGame10Root : MonoBehaviour
{

    //房间号
    [SerializeField]
    private Text roomNum;
    //大厅中下注
    [SerializeField]
    private Text minStakes;
    //竖版房间号
    [SerializeField]
    private Text roomNum_v;
    //大厅中下注
    [SerializeField]
    private Text minStakes_v;
    //房间上限
    [SerializeField]
    private Text maxStakes;
    //比赛编号
    [SerializeField]
    private Text pGameNum;
    //玩家金币
    [SerializeField]
    private Text myStakes;
    //总下注
    [SerializeField]
    private Text AllStakes;
    // 返回按钮ui
    [SerializeField]
    private Button renRoom;
    // 规则
    [SerializeField]
    private Button rules;
    // 历史按钮ui
    [SerializeField]
    private Button history;
    //历史按钮横版
    [SerializeField]
    private Button history_v;
    // 站起 按钮
    [SerializeField]
    private Button standUp;
    // 同局按钮
    [SerializeField]
    private Button sameGame;
    //历史记录
    [SerializeField]
    private Sprite[] hisRecord;
    //时间轴
    [SerializeField]
    private Sprite[] times;

    /// <summary>
    /// Seat views indexed directly by chair number. curTableS is pointed at this array, so every
    /// handler that writes curTableS[charId] needs the server's chair ids to fall within 0..8.
    /// </summary>
    [SerializeField]
    private UIGame10Player[] tab9 = new UIGame10Player[9];

    //下注提示
    [SerializeField]
    private Sprite[] Tips;

    //时间轴
    [SerializeField]
    private GameObject timePg;

    //牌点
    [SerializeField]
    private Sprite[] cardPoint;
    //按钮效果
    [SerializeField]
    private Sprite[] btnDelay;
    //历史记录转动
    [SerializeField]
    private GameObject contentHis;
    //历史纪录横板
    [SerializeField]
    private GameObject contentHis_v;
    //胜利标识
    [SerializeField]
    private GameObject ImgWin;
    //倒计时提示
    [SerializeField]
    private GameObject TipsImg;
    //手牌横版
    [SerializeField]
    private GameObject HandCard;
    //手牌竖版
    [SerializeField]
    private GameObject HandCard_v;
    //弹窗
    [SerializeField]
    private GameObject tipsPage;
    //砸牌时的提示框
    [SerializeField]
    private GameObject TipsTime;
    //赢的钱的浮动动画
    [SerializeField]
    private GameObject WinCoin;
    //输的钱的浮动动画
    [SerializeField]
    private GameObject FeeCoin;
    //筹码
    [SerializeField]
    private GameObject ImgChip;

    //倒计时数字
    [SerializeField]
    private Sprite[] CD;
    //砸牌框的时间框
    [SerializeField]
    private Sprite[] redTimeCD;
    //砸牌时间框
    [SerializeField]
    private Image TimeCD;
    //自动亮牌
    [SerializeField]
    private Button ShowCard;
    //砸牌里的亮牌按钮
    [SerializeField]
    private Sprite[] See;
    //播放器
    [SerializeField]
    private UIGameWhirlManager mWhirlMgScp;

    /// <summary>
    /// Live video component for the room. Its source is set from gameStatus.vedioAddress each time
    /// the table is rebuilt, and its own MyStart runs from this class's MyStart.
    /// </summary>
    [SerializeField]
    private UIBandarLiveStream m_LiveStream;
    //历史记录界面
    [SerializeField]
    public GameObject mHistoryObj;
    //横竖屏切换按钮
    [SerializeField]
    private Button SHSwitch;
    //手牌动画协程
    private Coroutine coroutine;

    /// <summary>
    /// Remaining whole seconds of whichever countdown is running. ShowTimer and ShowTipsTimer both
    /// read and decrement it, and each resets it to 9 when it drops below zero. Game start, dealing
    /// and reconnect set it from server milliseconds divided by 1000.
    /// </summary>
    public int index = 9;

    //当前自己的座位
    private int myChair = 5;

    //逻辑序号
    int mLogicSeq;


    // Bander的位置 数字从0 开始
    int bandarId = -1;
    //是否竖屏
    bool isShu = false;

    /// <summary>
    /// Seat array the handlers use. It is assigned from tab9 in HandleReadyForUpdateSit, so
    /// clearThings and every seat loop depend on that method having run first.
    /// </summary>
    UIGame10Player[] curTableS;

    //控制倒计时的时间一秒减去一次
    private bool gameStar = false;
    //记录当前时间
    private float time;
    /// <summary>
    /// True while seats may still play their show-card animation. OnShowCardTimeOver sets it false
    /// so that late show-card messages are ignored, and clearThings sets it true again for the next
    /// round.
    /// </summary>
    private bool zaiPai = true;
    //拿上桌子的筹码
    long tableMoney;
    //是否同局
    bool sameGameBet = false;
    //等待再次游戏的时候 自己再次返回大厅
    bool breakRoom;
    //当前房间的最小携带
    int minCoin;
    //当前房间的上限
    int maxCoin;
    //所有玩家
    List<int> tablePeople = new List<int>();
    //下注玩家
    List<int> betPeople = new List<int>();
    //已经砸牌的玩家的人数
    List<int> hitCardP = new List<int>();
    // 当前Bander买入额度
    int banderBuy;
    //房间id
    int roomId1;
    //当前桌子上的人数
    int curMaxTable;
    //我是否坐下
    bool isSite;
    //自己是否可以玩牌
    bool isPlay;
    //房间是否可以开局
    bool roomPlya;
    //自动亮牌
    bool cardDis = true;
    //下一局开始倒计时提示
    bool tipsCD = false;
    //返回键状态
    bool btnState;
    //砸牌操作类型
    private enum DragHandleType : int
    {//砸牌中 砸牌后
        /// <summary>
        /// Mode where the first tap on the hand card only plays a sound and a second tap within two
        /// seconds sends the hit request.
        /// </summary>
        cuopai = 0,
        /// <summary>
        /// Mode where any tap on the hand card sends the hit request at once.
        /// </summary>
        paizhuozi,
        /// <summary>
        /// Not referenced by any of the handling in this class.
        /// </summary>
        temp
    }

    /// <summary>
    /// Last game phase taken from the server: set to the bet phase at game start and to the
    /// stop-bet message's status when betting closes.
    /// </summary>
    AduQProto.GameStatus gameState;
    /// <summary>
    /// Instance handed out by GetInstance. Awake overwrites it, so it refers to the most recently
    /// awakened copy of this component.
    /// </summary>
    private static UIGame10Root _instance = null;
    //当前砸牌操作类型
    DragHandleType enCurHandleType;
    //双击操作时间
    float mOnclickTimeFirst = 0;
    /// <summary>
    /// Time of the current tap, in realtimeSinceStartup seconds. It is compared with
    /// mOnclickTimeFirst, which holds the previous tap, to detect a double tap.
    /// </summary>
    float mOnclickTimeSecond = 0;
    //时间框的时间
    private float timeCD = 0;

    /// <summary>
    /// Rebuilds the whole table from the cached room-enter packet. It is used on first start, on
    /// the enter-room event, and when a reconnect or a sequence gap requires it. Coroutines are
    /// stopped first so that pending flips or cleanups from an earlier round cannot fire on the
    /// rebuilt table.
    /// </summary>
    private void HandleSendSettingSceneLogicRequest()
    {
        StopAllCoroutines();
        TipsTime.SetActive(false);
        tipsCD = false;
        // If no room-enter packet is cached yet, the method returns before touching any UI. The
        // show-card window state has already been turned off above.
        ClientProto.SC_CMD_ROOM_ENTER_body packet = RenteZo<LobbyManager>.GetInstance().GetRoomEnterBody();
        if (packet == null)
        {
            return;
        }
        UIManager.HidePage(UIManager.WaitTipsPage_PATH);
        if (packet.isReconnect)
        {
            //弹出恢复完成提示
            ShowTips(RenteZo<LocManager>.GetInstance().GetText(GeneralTextId.KEY_GAME4_REVERT_OVER));
        }
        ClientProto.FixRoomInfo roomInfo = packet.roomInfo;
        if (roomInfo == null)
        {
            Debug.LogError("RoomInfo is null !!");
        }
        // The room-specific data travels as a JSON string inside roomInfo and is parsed with
        // JsonUtility into FixRoomTexasInfo. The fields read below (limits, game status, chairs)
        // all come from that object.
        string privateData = roomInfo.fixRoomPrivate;
        if (privateData == null)
        {
            Debug.LogError("fixRoomPrivate is null !!");
        }
        AduQProto.FixRoomTexasInfo fixRoomTexasInfo = JsonUtility.FromJson<AduQProto.FixRoomTexasInfo>(privateData);
        if (fixRoomTexasInfo == null)
        {
            Debug.LogError("fixRoomTexasInfo is null !!");
        }
        roomNum.text = "<color=#FFDE00>" + GetNameOfRoomType((RoomType)roomInfo.roomtype) + "</color>    " + roomInfo.roomId;
        roomNum_v.text = "<color=#FFDE00>" + GetNameOfRoomType((RoomType)roomInfo.roomtype) + "</color>    " + roomInfo.roomId;
        // CountByDot formats the amounts for display. The raw minGold and maxGold are also kept as
        // ints for the top-up and waiting checks.
        minStakes.text = WelrovoUtils.CountByDot(fixRoomTexasInfo.minGold);
        minStakes_v.text = WelrovoUtils.CountByDot(fixRoomTexasInfo.minGold);
        minCoin = fixRoomTexasInfo.minGold;
        maxStakes.text = WelrovoUtils.CountByDot(fixRoomTexasInfo.maxGold);
        maxCoin = fixRoomTexasInfo.maxGold;
        // The minimum carry also serves as the chip level a seat needs to count as a possible
        // bandar in UpdateWaitTips and as the buy threshold in AuQPlayerSeat.
        banderBuy = fixRoomTexasInfo.minGold;
        pGameNum.text = ":" + fixRoomTexasInfo.gameStatus.gameUniqueId;
        // Resynchronises the sequence counter with the server snapshot. After a detected gap
        // mLogicSeq is -1, and this assignment is what lets later commands pass
        // ProcessNeedRevertGame again.
        mLogicSeq = fixRoomTexasInfo.gameStatus.logicSeq;
        Debug.Log("当前赋值 的数字为" + mLogicSeq);
        // Restores the countdown already running on the server so that ShowTimer continues from
        // the remaining seconds instead of restarting.
        index = packet.countDownTime;
        gameStar = packet.isCountDownStart;
        m_LiveStream.SetVideoType(fixRoomTexasInfo.gameStatus.vedioAddress, true);
        // The seat setup must run before clearThings, because it assigns curTableS, which
        // clearThings loops over. It must also run before UpDataRoomData, which writes into the
        // seats.
        HandleReadyForUpdateSit(packet);
        clearThings();

        Debug.LogError("isContDownStart:" + packet.isCountDownStart);
        // Restores the phase-specific view last, so that clearThings above does not wipe the bets,
        // cards and results it draws.
        UpDataRoomData(fixRoomTexasInfo.gameStatus, packet.isCountDownStart);
    }


    /// <summary>
    /// Unhooks the five notifier listeners added in MyStart. It only does so when the notifier
    /// instance still exists, so teardown does not create a new one.
    /// </summary>
    void OnDestroy()
    {
        renRoom = null;
        rules = null;
        history = null;
        history_v = null;
        m_LiveStream = null;
        if (RenteZo<GlobalEventNotify>.GetInstanceWithoutCreate() != null)
        {
            RenteZo<GlobalEventNotify>.GetInstance().RemoveListener(CGameEvent.Ev_EnterRoom, this.OnEnterRoomEvent);
            RenteZo<GlobalEventNotify>.GetInstance().RemoveListener(CGameEvent.Event_LogicCmd, this.OnGameUpdateEvent);
            RenteZo<GlobalEventNotify>.GetInstance().RemoveListener(CGameEvent.Ev_SitDown, this.OnSitDownEvent);
            RenteZo<GlobalEventNotify>.GetInstance().RemoveListener(CGameEvent.Ev_StandUp, this.OnStandUpEvent);
            RenteZo<GlobalEventNotify>.GetInstance().RemoveListener(CGameEvent.Ev_SceneResume, this.OnGameReconnectStart);
        }
    }

    /// <summary>
    /// Button listeners are added here and removed in OnDisable with the same method references.
    /// This keeps one subscription per button across repeated enable and disable cycles.
    /// </summary>
    private void OnEnable()
    {
        renRoom.onClick.AddListener(OnRoomRenClicked);
        rules.onClick.AddListener(OnRulesClicked);
        history.onClick.AddListener(OnHistoryClicked);
        history_v.onClick.AddListener(OnHistoryClicked);
        sameGame.onClick.AddListener(SameGame);
        standUp.onClick.AddListener(SendStand);
        ShowCard.onClick.AddListener(OnShowCardClicked);
        SHSwitch.onClick.AddListener(OnScreenSwitchClicked);
    }

    private void OnDisable()
    {
        renRoom.onClick.RemoveListener(OnRoomRenClicked);
        rules.onClick.RemoveListener(OnRulesClicked);
        history.onClick.RemoveListener(OnHistoryClicked);
        history_v.onClick.RemoveListener(OnHistoryClicked);
        sameGame.onClick.RemoveListener(SameGame);
        standUp.onClick.RemoveListener(SendStand);
        ShowCard.onClick.RemoveListener(OnShowCardClicked);
        SHSwitch.onClick.RemoveListener(OnScreenSwitchClicked);
    }

    // 设置站起按钮状态
    private void OnDialog(bool isOpen)
    {
        if (isOpen)
        {
            standUp.transform.GetComponent<Image>().sprite = btnDelay[2];
            standUp.transform.Find("Text").GetComponent<Text>().color = new Color(42 / 255f, 42 / 255f, 42 / 255f, 1);
        }
        else
        {
            standUp.transform.GetComponent<Image>().sprite = btnDelay[1];
            standUp.transform.Find("Text").GetComponent<Text>().color = new Color(166 / 255f, 166 / 255f, 166 / 255f, 1);
        }
    }

    // 设置返回按钮状态
    private void OnCanBackLobby(bool willLobby)
    {
        if (willLobby)
        {
            renRoom.gameObject.GetComponent<Image>().sprite = btnDelay[2];
            renRoom.transform.Find("Text").GetComponent<Text>().color = new Color(42 / 255f, 42 / 255f, 42 / 255f, 1);
        }
        else
        {
            renRoom.gameObject.GetComponent<Image>().sprite = btnDelay[1];
            renRoom.transform.Find("Text").GetComponent<Text>().color = new Color(166 / 255f, 166 / 255f, 166 / 255f, 1);
        }
    }

    // 设置同局按钮状态
    private void SetSameGameState(bool willSameGame)
    {
        if (willSameGame)
        {
            sameGame.transform.GetComponent<Image>().sprite = btnDelay[2];
            sameGame.transform.Find("Text").GetComponent<Text>().color = new Color(42 / 255f, 42 / 255f, 42 / 255f, 1);
        }
        else
        {
            sameGame.transform.GetComponent<Image>().sprite = btnDelay[1];
            sameGame.transform.Find("Text").GetComponent<Text>().color = new Color(166 / 255f, 166 / 255f, 166 / 255f, 1);
        }
    }

    // 坐下后可以站起和同局 否则置灰
    private void SetSitButtons(bool isSit)
    {
        if (isSit)
        {
            standUp.enabled = true;
            standUp.transform.GetComponent<Image>().sprite = btnDelay[1];
            standUp.transform.Find("Text").GetComponent<Text>().color = new Color(166 / 255f, 166 / 255f, 166 / 255f, 1);
            sameGame.enabled = true;
            sameGame.GetComponent<Image>().sprite = btnDelay[1];
            sameGame.transform.Find("Text").GetComponent<Text>().color = new Color(166 / 255f, 166 / 255f, 166 / 255f, 1);
        }
        else
        {
            standUp.GetComponent<Image>().sprite = btnDelay[0];
            standUp.transform.Find("Text").GetComponent<Text>().color = new Color(97 / 255f, 97 / 255f, 97 / 255f, 1);
            standUp.enabled = false;
            sameGame.GetComponent<Image>().sprite = btnDelay[0];
            sameGame.transform.Find("Text").GetComponent<Text>().color = new Color(97 / 255f, 97 / 255f, 97 / 255f, 1);
            sameGame.enabled = false;
        }
    }

    /// <summary>
    /// Handles the server reply to the back-to-lobby request. Only the local player's chair is
    /// acted on. It hides the wait page shown when the request was sent and switches the back
    /// button between requested and idle; when the request is accepted it also resets the stand-up
    /// button to idle.
    /// </summary>
    void OnGameUpdateEvent_HandleBackLobbyEvent(AduQProto.SC_SUBS_WILL_LOBBY kMessage)
    {
        if (kMessage.iCharId == myChair)
        {
            UIManager.HidePage(UIManager.WaitTipsPage_PATH);

            if (kMessage.willLobby)
            {
                renRoom.gameObject.GetComponent<Image>().sprite = btnDelay[2];
                renRoom.transform.Find("Text").GetComponent<Text>().color = new Color(42 / 255f, 42 / 255f, 42 / 255f, 1);
                ShowTips(RenteZo<LocManager>.GetInstance().GetText(BanderDaDuTextId.KEY_GAME8BDDADU_BTHTIPS_LOBBY));
                OnDialog(false);
            }
            else
            {
                renRoom.gameObject.GetComponent<Image>().sprite = btnDelay[1];
                renRoom.transform.Find("Text").GetComponent<Text>().color = new Color(166 / 255f, 166 / 255f, 166 / 255f, 1);
            }
        }
    }

    /// <summary>
    /// Server reply to the stand-up request for the local chair. When accepted it marks the
    /// stand-up button as requested, shows a notice, and returns the back button to idle, so only
    /// one of the two leave requests is shown as pending.
    /// </summary>
    private void OnGameUpdateEvent_HandleWillStandupEvent(AduQProto.SC_SUBS_WILL_STANDUP kMessage)
    {
        if (kMessage.iCharId == myChair)
        {
            UIManager.HidePage(UIManager.WaitTipsPage_PATH);
            if (kMessage.willStandUp)
            {
                standUp.transform.GetComponent<Image>().sprite = btnDelay[2];
                standUp.transform.Find("Text").GetComponent<Text>().color = new Color(42 / 255f, 42 / 255f, 42 / 255f, 1);
                ShowTips(RenteZo<LocManager>.GetInstance().GetText(BanderDaDuTextId.KEY_GAME8BDDADU_BTHTIPS_STANDUP));
                OnCanBackLobby(false);
            }
            else
            {
                standUp.transform.GetComponent<Image>().sprite = btnDelay[1];
                standUp.transform.Find("Text").GetComponent<Text>().color = new Color(166 / 255f, 166 / 255f, 166 / 255f, 1);
            }
        }
    }

    /// <summary>
    /// Server reply to the same-game toggle. Besides restyling the button it sets sameGameBet,
    /// which makes the next HandleGameStart return before it looks up the local chair.
    /// </summary>
    private void OnGameUpdateEvent_HandleWillSameGame(AduQProto.SC_SUBS_WILL_SAME_GAME kMessage)
    {
        if (kMessage.iCharId == myChair)
        {
            UIManager.HidePage(UIManager.WaitTipsPage_PATH);
            if (kMessage.willSameGame)
            {
                sameGame.transform.GetComponent<Image>().sprite = btnDelay[2];
                sameGame.transform.Find("Text").GetComponent<Text>().color = new Color(42 / 255f, 42 / 255f, 42 / 255f, 1);
                sameGameBet = true;
            }
            else
            {
                sameGame.transform.GetComponent<Image>().sprite = btnDelay[1];
                sameGame.transform.Find("Text").GetComponent<Text>().color = new Color(166 / 255f, 166 / 255f, 166 / 255f, 1);
                sameGameBet = false;
            }
        }
    }
    /// <summary>
    /// 当前游戏开始状态
    /// </summary>
    /// <param name="gameStart"></param>
    void OnGameUpdateEvent_HandleGameStart(AduQProto.SC_SUBS_GAME_START gameStart)
    {
        Debug.Log("游戏开始");
        StopAllCoroutines();
        clearThings();
        pGameNum.text = ":" + gameStart.gameUniqueId;
        RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(BanderADuQSoundId.BANDERADuQ_START));
        // Account info is fetched here because the local chair is found further down by matching
        // playerid with the account id.
        ClientProto.AccountBaseInfo info = RenteZo<LoginManager>.GetInstance().GetAccountInfo();
        index = gameStart.waitTime / 1000;
        Debug.Log("当前倒计时从" + index + "开始");
        //启动游戏开始倒计时
        timePg.SetActive(true);
        gameStar = true;
        SetHistory(gameStart.shortHistory);
        UpdateTable(gameStart.playerIdList);
        bandarId = gameStart.button;
        // A button of -1 means no bandar this round. The local player is treated as not seated in
        // the round (myChair -1, isPlay false) and every bandar marker on the nine seats is
        // hidden.
        if (gameStart.button == -1)//没有bandar
        {
            Debug.Log("当前没有Bander 无人参加游戏");
            myChair = -1;
            isPlay = false;
            for (int i = 0; i < 9; i++)
            {
                curTableS[i].ShowBander(false);
            }
        }
        else
        {
            gameState = AduQProto.GameStatus.enGameState_bet;
            Debug.Log("游戏开始++++++++++++++玩家下注");
            Debug.Log("当前Bander的座位号为" + gameStart.button);
            Debug.Log("当前的座位有" + gameStart.playerIdList.Length);
            for (int i = 0; i < gameStart.playerIdList.Length; i++)
            {
                // Seats that already carry a bet at game start are remembered in betPeople.
                // HandleStopBet can then show their final bet without playing the chip animation a
                // second time.
                if (gameStart.playerIdList[i].bet > 0)
                {
                    betPeople.Add(gameStart.playerIdList[i].charId);
                    curTableS[gameStart.playerIdList[i].charId].ShowGerenalCoin(true, gameStart.playerIdList[i].bet, gameStart.playerIdList[i].jetton, true);
                }
            }
            // With same-game active the method returns here, so myChair and isPlay keep the values
            // from before this round.
            if (sameGameBet)
            {
                Debug.Log("我点击了自动下注");
                return;
            }
            for (int i = 0; i < gameStart.playerIdList.Length; i++)
            {
                if (gameStart.playerIdList[i].playerid == info.id)
                {
                    myChair = gameStart.playerIdList[i].charId;
                    isPlay = gameStart.playerIdList[i].isPlaying;
                    Debug.Log("自己的座位号为" + myChair);
                    if (gameStart.button != gameStart.playerIdList[i].charId)
                    {
                        Debug.Log("当前我拿上桌子的钱为" + gameStart.playerIdList[i].jetton);
                    }
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Prepares the seat array and fills it from the room-enter packet. Rooms reporting maxmember 5
    /// take the 5-seat branch and all others the 9-seat branch. Both use tab9 as curTableS, and
    /// UpdateSit loops over the full seat array either way.
    /// </summary>
    void HandleReadyForUpdateSit(ClientProto.SC_CMD_ROOM_ENTER_body enterRoomPacket)
    {
        if (enterRoomPacket == null)
        {
            return;
        }
        ClientProto.FixRoomInfo roomInfo = enterRoomPacket.roomInfo;
        ClientProto.RoomMember[] members = enterRoomPacket.memberlist;//其他人的信息
        curMaxTable = roomInfo.maxmember;
        // The room id is stored as an int for the top-up tip in HandleStopBet, so roomInfo.roomId
        // must be a numeric string or int.Parse throws here.
        roomId1 = int.Parse(roomInfo.roomId);
        curTableS = tab9;
        if (curMaxTable == 5)
        {
            UpdateSit(5, members, roomInfo.roomId);
        }
        else
        {
            UpdateSit(9, members, roomInfo.roomId);
        }
    }

    void OnEnterRoomEvent(int iEvtID, System.Object oParams)
    {
        HandleSendSettingSceneLogicRequest();
    }

    /// <summary>
    /// Called when the scene resumes. If the server's snapshot is a reconnect whose non-zero
    /// logicSeq equals the one already held, nothing was missed and the rebuild is skipped.
    /// Otherwise the whole table is rebuilt from the packet.
    /// </summary>
    void OnGameReconnectStart(int iEvtID, System.Object oParams)
    {
        ClientProto.SC_CMD_ROOM_ENTER_body packet = RenteZo<LobbyManager>.GetInstance().GetRoomEnterBody();
        if (packet == null)
        {
            return;
        }
        ClientProto.FixRoomInfo roomInfo = packet.roomInfo;
        AduQProto.FixRoomTexasInfo fixRoomTexasInfo = JsonUtility.FromJson<AduQProto.FixRoomTexasInfo>(roomInfo.fixRoomPrivate);
        if (packet.isReconnect && fixRoomTexasInfo.gameStatus.logicSeq != 0 && fixRoomTexasInfo.gameStatus.logicSeq == mLogicSeq)
        {
            return;
        }
        HandleSendSettingSceneLogicRequest();
    }

    /// <summary>
    /// Entry point for every game logic command. The first switch checks the sequence number
    /// carried by that command type; the second runs its handler only when no state request was
    /// triggered. Command 8 is checked by neither switch and has no handler, and command 13 skips
    /// the sequence check and goes straight to the show-card handler.
    /// </summary>
    void OnGameUpdateEvent(int iEvtID, System.Object oParams)
    {
        Debug.Log(oParams.ToString());
        GameLogicCmdMessage message = (GameLogicCmdMessage)oParams;
        Debug.Log(message);
        bool needRevert = false;
        Debug.Log("显示当前的CMD" + message.cmd);
        switch ((int)message.cmd)
        {
            case 11:
                needRevert = ProcessNeedRevertGame(message.addChips.logicSeq);
                break;
            case 7:
                needRevert = ProcessNeedRevertGame(message.gameStart.logicSeq);
                break;
            case 1:
                needRevert = ProcessNeedRevertGame(message.sendHandCard.logicSeq);
                break;
            case 8:
                break;
            case 6:
                needRevert = ProcessNeedRevertGame(message.compCardsRes.logicSeq);
                break;
            case 4:
                needRevert = ProcessNeedRevertGame(message.willLobby.logicSeq);
                break;
            case 3:
                needRevert = ProcessNeedRevertGame(message.willSameGame.logicSeq);
                break;
            case 5:
                needRevert = ProcessNeedRevertGame(message.willStandUp.logicSeq);
                break;
            case 2:
                needRevert = ProcessNeedRevertGame(message.sendBet.logicSeq);
                Debug.Log("发送赌注后接收赌注" + needRevert);
                break;
            case 9:
                needRevert = ProcessNeedRevertGame(message.stopBet.logicSeq);
                break;
            case 10:
                needRevert = ProcessNeedRevertGame(message.dealing.logicSeq);
                break;
        }
        // A detected gap drops the command entirely. The full state that follows via the rebuild
        // path replaces whatever it would have changed.
        if (needRevert)
        {
            return;
        }
        switch ((int)message.cmd)
        {
            case 11:
                OnGameUpdateEvent_HandleBetResReward(message.addChips);
                break;
            case 7:
                OnGameUpdateEvent_HandleGameStart(message.gameStart);
                break;
            case 1:
                OnGameUpdateEvent_HandleSendCards(message.sendHandCard);
                break;
            case 10:
                OnGameUpdateEvent_HandleDealing(message.dealing);
                break;
            case 6:
                OnGameUpdateEvent_HandleCardRes(message.compCardsRes);
                break;
            case 8:
                break;
            case 4:
                OnGameUpdateEvent_HandleBackLobbyEvent(message.willLobby);
                break;
            case 3:
                OnGameUpdateEvent_HandleWillSameGame(message.willSameGame);
                break;
            case 5:
                OnGameUpdateEvent_HandleWillStandupEvent(message.willStandUp);
                break;
            case 2:
                OnGameUpdateEvent_HandleBetRes(message.sendBet);
                break;
            case 9:
                OnGameUpdateEvent_HandleStopBet(message.stopBet);
                break;
            case 13:
                OnGameUpdateEvent_HandleShowCard(message.showCard);
                break;
        }
    }

    /// <summary>
    /// 逻辑序号不连续时 恢复游戏
    /// </summary>
    private bool ProcessNeedRevertGame(int seq)
    {
        Debug.LogError("ISEQ:" + seq + ":" + mLogicSeq);
        // On a failure mLogicSeq becomes -1, so every later command also fails until the rebuild
        // stores a fresh value. The heartbeat time is pushed two seconds ahead before the state
        // request is sent, and true tells the caller to drop the command.
        if (mLogicSeq != seq && mLogicSeq != seq - 1 && mLogicSeq != seq - 2)
        {
            Debug.LogError("ProcessNeedRevertGame:" + seq + ":" + mLogicSeq);
            mLogicSeq = -1;
            NetManager.SetLastSendHeartBeatTime(Time.realtimeSinceStartup + 2f);
            NetManager.SendRevertGame();
            return true;
        }
        mLogicSeq = seq;
        return false;
    }

    // 玩家坐下
    void OnSitDownEvent(int iEvtID, System.Object oParams)
    {
        SitDownEventData data = (SitDownEventData)oParams;
        if (ProcessNeedRevertGame(data.sitDown.logicSeq))
        {
            return;
        }
        int chair = data.chair;
        if (chair < 0)
        {
            GameObject page = UIManager.ShowPage(UIManager.MessageBoxPagePath, false);
            if (page != null)
            {
                UIMessageBoxPage messageBox = page.GetComponent<UIMessageBoxPage>();
                if (messageBox != null)
                {
                    messageBox.SetMsgBox(enMessageBoxType.enMessageBoxType_OK, RenteZo<LocManager>.GetInstance().GetText(DominoTextId.KEY_GAME5_SITDOWN_FAIL_TITLE), RenteZo<LocManager>.GetInstance().GetText(DominoTextId.KEY_GAME5_SITDOWN_FAIL_CONTENT), OnSitDownFailConfirm);
                }
            }
            return;
        }
        ClientProto.RoomMember member = data.sitDown.member;
        ClientProto.AccountBaseInfo accountInfo = RenteZo<LoginManager>.GetInstance().GetAccountInfo();
        // tableMoney is overwritten with the chip amount of whoever just sat down, whether that is
        // the local player or someone else.
        tableMoney = member.jetton;
        if (member.id != accountInfo.id)
        {
            Debug.Log("别人坐下了++++++++++++++++++++");
            bool playing = data.sitDown.isPlaying;
            curTableS[data.chair].ShowWaitIcon(!playing);
            curTableS[data.chair].ShowRoomType(!playing);
            curTableS[data.chair].SitDownTable(member, false);
        }
        else
        {
            UIManager.HidePage(UIManager.WaitTipsPage_PATH);
            myChair = chair;
            isPlay = data.sitDown.isPlaying;
            Debug.Log("当前坐下时是否可以加入游戏" + isPlay);
            curTableS[data.chair].ShowWaitIcon(!isPlay);
            curTableS[data.chair].ShowRoomType(!isPlay);
            // The wallet label shows coins not brought to the table. For example, 10000 coins with
            // 3000 jetton shows 7000.
            myStakes.text = WelrovoUtils.CountByDot(accountInfo.coin - tableMoney);
            Debug.Log("我坐下了++++++++++++++++++++");
            SetSitButtons(true);
            isSite = true;
            curTableS[data.chair].SitDownTable(member, true);
        }
        // The Contains check keeps a chair in tablePeople only once when the same sit-down is
        // applied twice. tablePeople feeds the sit-button and seat-limit checks.
        if (!tablePeople.Contains(chair))
        {
            tablePeople.Add(chair);
        }
        Debug.Log("当前在座位上的人数为" + tablePeople.Count + "当前坐下的座位号为" + chair);
        Debug.Log("座位号为" + chair);
        curTableS[data.chair].ShowGerenalCoin(isPlay, 0, tableMoney, true);
        // The sit buttons and the waiting tip both depend on the updated tablePeople and seat chip
        // amounts, so they are refreshed after the seat is filled.
        OnSetSit(isSite);
        UpdateWaitTips();
    }

    private void OnSitDownFailConfirm(enMessageBoxCallBackEvent result)
    {
        UIManager.HidePage(UIManager.MessageBoxPagePath);
    }

    // 玩家站起
    void OnStandUpEvent(int iEvtID, System.Object oParams)
    {
        Debug.Log(" ========================== BandarDAdu UpdataSit ==========================");
        // selfChair comes from the lobby manager and is read before the sequence check. It decides
        // below whether the stand-up reason concerns the local player.
        int selfChair = RenteZo<LobbyManager>.GetInstance().GetSelfChair();
        StandUpEventData data = (StandUpEventData)oParams;
        if (ProcessNeedRevertGame(data.standUp.logicSeq))
        {
            return;
        }
        int chair = data.chair;
        ClientProto.AccountBaseInfo accountInfo = RenteZo<LoginManager>.GetInstance().GetAccountInfo();
        curTableS[chair].ShowWaitIcon(false);
        if (tablePeople.Contains(chair))
        {
            tablePeople.Remove(chair);
        }
        Debug.Log("当前在座位上的人数为" + tablePeople.Count + "当前站起来的座位号为" + chair);
        if (accountInfo.name == curTableS[chair].GetPlayerName())
        {
            Debug.Log("我站起来了++++++++++++++++++++");
            myChair = -1;
            Debug.Log("当前我的钱为" + accountInfo.coin);
            Debug.Log("当前桌子上的钱为" + tableMoney);
            myStakes.text = WelrovoUtils.CountByDot(accountInfo.coin);
            SetSitButtons(false);
            isSite = false;
        }
        else
        {
            Debug.Log("别人站起来了++++++++++++++++++++");
        }
        Debug.Log("座位号为" + chair);
        curTableS[chair].ShowRoomType(string.Empty, chair);
        OnSetSit(isSite);
        UpdateWaitTips();
        // The reason is a numeric string. A positive value for the local player's chair is shown
        // as the GeneralTextId of that number, so a non-numeric non-empty reason would make
        // int.Parse throw.
        if (data.standUp.reason != null && data.standUp.reason.Length > 0 && data.standUp.chair == selfChair && int.Parse(data.standUp.reason) > 0)
        {
            Debug.Log("坐不下去的原因" + data.standUp.reason);
            ShowTips(RenteZo<LocManager>.GetInstance().GetText((GeneralTextId)int.Parse(data.standUp.reason)));
        }
    }

    /// <summary>
    /// 更新坐下的牌桌
    /// </summary>
    /// <param name="dealer"></param>
    void UpdateTable(AduQProto.ChairStatus[] dealer = null)
    {
        for (int i = 0; i < curTableS.Length; i++)
        {
            curTableS[i].ShowRoomType(true);
        }
        Debug.Log("当前座位的玩家个数" + dealer.Length);
        for (int i = 0; i < dealer.Length; i++)
        {
            if (dealer[i].bIsSet)
            {
                if (dealer[i].isPlaying)
                {
                    curTableS[dealer[i].charId].ShowRoomType(false);
                    curTableS[dealer[i].charId].ShowWaitIcon(false);

                }
                else
                {
                    curTableS[dealer[i].charId].ShowRoomType(true);
                    curTableS[dealer[i].charId].ShowWaitIcon(true);
                }
            }
        }
    }
    /// <summary>
    /// 更新当前玩家下注
    /// </summary>
    /// <param name="dealer"></param>
    /// <param name="tableMessage"></param>
    void UpdateBanderOrbet(AduQProto.ChairStatus[] dealer, AduQProto.SC_SUBS_GAME_STATUS tableMessage)
    {
        int playerNum = 0;
        //场上所有筹码
        int AllBet = 0;

        for (int i = 0; i < dealer.Length; i++)
        {
            if (dealer[i].bIsSet)
            {
                if (dealer[i].isPlaying)
                {
                    playerNum++;
                    for (int j = 0; j < curTableS.Length; j++)
                    {
                        if (j == dealer[i].charId)
                        {
                            // Only playing seats add to the pot. For example, bets of 200 and 300
                            // from two playing seats and a non-playing seat give a total of 500.
                            AllBet += dealer[i].bet;
                            curTableS[j].ShowWaitIcon(false);
                            curTableS[j].ShowRoomType(false);
                            if (j == tableMessage.button)
                            {
                                curTableS[j].ShowGerenalCoin(false, 0, dealer[i].jetton, true);
                                curTableS[j].ShowBander(true);
                            }
                            else
                            {
                                curTableS[j].ShowGerenalCoin(true, dealer[i].bet, dealer[i].jetton, true);
                                curTableS[j].ShowBander(false);
                            }
                            break;
                        }
                    }
                }
                else
                {
                    curTableS[i].ShowWaitIcon(true);
                    curTableS[i].ShowRoomType(true);
                    curTableS[i].ShowBander(false);
                }
            }
        }
        AllStakes.text = WelrovoUtils.CountByDot(AllBet).ToString();
    }

    /// <summary>
    /// Resets the table between rounds: hides the win and lose floats and puts them back at their
    /// start positions, hides both hand-card views, forgets which seats have shown cards, reopens
    /// the show-card window and resets every seat.
    /// </summary>
    void clearThings()
    {
        FeeCoin.SetActive(false);
        WinCoin.SetActive(false);
        FeeCoin.transform.localPosition = new Vector3(-36, 0, 0);
        WinCoin.transform.localPosition = new Vector3(0, 0, 0);
        ImgWin.SetActive(false);
        HandCard.SetActive(false);
        HandCard_v.SetActive(false);
        hitCardP.Clear();
        zaiPai = true;
        AllStakes.text = " ";
        ResetHandCards();
        for (int i = 0; i < curTableS.Length; i++)
        {
            curTableS[i].ResetSeat();
        }
    }

    // 手牌复位
    void ResetHandCards()
    {
        HandCard.transform.Find("BigDragCard/CardMain").localRotation = new Quaternion(0, 0, 0, 0);
        HandCard.transform.Find("BigDragCard/CardMain/Card").localRotation = new Quaternion(0, 0, 0, 0);
        HandCard_v.transform.Find("BigDragCard/CardMain").localRotation = Quaternion.Euler(new Vector3(0, 0, 0));
        HandCard_v.transform.Find("BigDragCard/CardMain/Card").localRotation = Quaternion.Euler(new Vector3(0, 0, 0));
        Transform cardBack = HandCard.transform.Find("BigDragCard/CardMain/Card/BigDragCardBack");
        Transform cardBack_v = HandCard_v.transform.Find("BigDragCard/CardMain/Card/BigDragCardBack");
        cardBack.gameObject.SetActive(true);
        cardBack.localPosition = new Vector3(0, 5, 0);
        cardBack.localRotation = Quaternion.Euler(new Vector3(0, 0, 0));
        cardBack_v.gameObject.SetActive(true);
        cardBack_v.localPosition = new Vector3(0, 5, 0);
        cardBack_v.localRotation = Quaternion.Euler(new Vector3(0, 0, 0));
        HandCard.transform.Find("BigDragCard/CardMain/Card2").localPosition = new Vector3(76, 0, 0);
        HandCard.transform.Find("BigDragCard/CardMain/Card2").localRotation = new Quaternion(0, 0, 0, 0);
        HandCard.transform.Find("BigDragCard/CardMain/Card2").gameObject.SetActive(false);
        HandCard_v.transform.Find("BigDragCard/CardMain/Card2").localPosition = new Vector3(76, 0, 0);
        HandCard_v.transform.Find("BigDragCard/CardMain/Card2").localRotation = Quaternion.Euler(new Vector3(0, 0, 0));
        HandCard_v.transform.Find("BigDragCard/CardMain/Card2").gameObject.SetActive(false);
    }
    /// <summary>
    /// 断线重连数据初始化
    /// </summary>
    /// <param name="fixRoomTexasInfo"></param>
    /// <param name="isStart"></param>
    void UpDataRoomData(AduQProto.SC_SUBS_GAME_STATUS fixRoomTexasInfo, bool isStart)
    {
        int[] shortHis = fixRoomTexasInfo.shortHistory;
        SetHistory(shortHis);
        AduQProto.ChairStatus[] dealer = fixRoomTexasInfo.chairStatusList;
        switch (fixRoomTexasInfo.gameStatus)
        {
            case 0:
                Debug.Log("等待下注界面");
                UpdateTable(dealer);
                break;
            case 1:
                Debug.Log("进入下注阶段===========");
                HandCard.SetActive(false);
                HandCard_v.SetActive(false);
                // Remaining time arrives in milliseconds; for example, 12000 restarts the top
                // countdown at 12 seconds.
                index = fixRoomTexasInfo.curOpRemainSec / 1000;
                Debug.Log("当前剩余时间为" + index);
                gameStar = true;
                timePg.SetActive(true);
                UpdateTable(dealer);
                UpdateBanderOrbet(dealer, fixRoomTexasInfo);
                break;
            case 2:
                UpdateTable(dealer);
                UpdateBanderOrbet(dealer, fixRoomTexasInfo);
                Debug.Log("进入筛子转动页面");
                timePg.SetActive(false);
                // The restore loops below index curTableS and dealer with the same i, so a
                // snapshot whose chair list length differs from the seat count stops the restore
                // here.
                if (curTableS.Length != dealer.Length)
                {
                    Debug.LogError("当前的桌子和人数不匹配");
                    return;
                }
                for (int i = 0; i < curTableS.Length; i++)
                {
                    curTableS[i].ShowGerenalyBandar(false, true, true);
                    curTableS[i].SetChipsMoneyRotation();
                }
                for (int i = 0; i < dealer.Length; i++)
                {
                    // Only the local player's own cards are loaded into both hand-card views, and
                    // only if they are playing and have cards.
                    if (dealer[i].charId == myChair && dealer[i].isPlaying && dealer[i].cardList.Length > 0)
                    {
                        HandCard.transform.Find("BigCardBkg").GetComponent<UIGame10DragCard>().SetCards(dealer[i].cardList);
                        HandCard_v.transform.Find("BigCardBkg").GetComponent<UIGame10DragCards>().SetCardData(dealer[i].cardList);
                        break;
                    }
                }
                break;
            case 3:
                UpdateTable(dealer);
                UpdateBanderOrbet(dealer, fixRoomTexasInfo);
                Debug.Log("显示各个卡片的转动结果==========");
                if (curTableS.Length != dealer.Length)
                {
                    Debug.LogError("当前的桌子和人数不匹配");
                    return;
                }
                //计算当前动画时间
                float curTime = fixRoomTexasInfo.curOpAllSce - fixRoomTexasInfo.curOpRemainSec;
                for (int i = 0; i < curTableS.Length; i++)
                {
                    curTableS[i].ShowGerenalyBandar(true, true, true);

                    if (dealer[i].cardList.Length > 0)
                    {
                        Debug.Log("当前筛子一值为" + dealer[i].cardList[0] + "二值为" + dealer[i].cardList[1]);
                        curTableS[i].OnDrawOnturnTableCrad(dealer[i].cardList);
                    }
                    // Seats that already showed their cards are drawn face up and recorded in
                    // hitCardP, so the reveal at the end of the window skips them.
                    if (dealer[i].isShowCard)
                    {
                        curTableS[dealer[i].charId].OnGerenalyHitCrad(dealer[i].cardList);
                        hitCardP.Add(dealer[i].charId);
                    }
                    else if (dealer[i].charId == myChair && curTime < 8000)//不是砸牌状态
                    {
                        HandleListenToBangDanObjectCastSelfForHeCardGame(dealer[i].cardList);
                    }
                }
                for (int i = 0; i < dealer.Length; i++)
                {
                    if (dealer[i].charId == myChair && dealer[i].isPlaying && dealer[i].cardList.Length > 0)
                    {
                        HandCard.transform.Find("BigCardBkg").GetComponent<UIGame10DragCard>().SetCards(dealer[i].cardList);
                        HandCard_v.transform.Find("BigCardBkg").GetComponent<UIGame10DragCards>().SetCardData(dealer[i].cardList);
                        break;
                    }
                }
                break;
            case 4:
                UpdateTable(dealer);
                UpdateBanderOrbet(dealer, fixRoomTexasInfo);
                for (int i = 0; i < curTableS.Length; i++)
                {
                    //显示座位上的两张牌
                    curTableS[i].OnGerenalyHitCrad(dealer[i].cardList);

                }
                Debug.Log("进入结算状态 让每个玩家都和Bander 比较大小");
                // Settlement restore: only winners get the result animation, with winJetton as the
                // win amount, and the table is cleared 5.5 seconds later.
                if (fixRoomTexasInfo.lastResult.AllPlayerCmpRes.Length > 0)
                {
                    AduQProto.CmpPlayer[] playerResys = fixRoomTexasInfo.lastResult.AllPlayerCmpRes;
                    for (int i = 0; i < playerResys.Length; i++)
                    {
                        if (playerResys[i].winJetton > 0)
                        {
                            Debug.Log("当前 赢家筹码为" + playerResys[i].feeJetton);
                            Debug.Log("当前 赢家筹码为" + playerResys[i].bet);
                            curTableS[playerResys[i].CharId].GerenlaAnimation(true, playerResys[i].winJetton, 0, playerResys[i].totalJetton, playerResys[i].bet);
                        }
                    }
                }
                StartCoroutine(OnDisPlayerOndureScore(5.5f));
                break;
        }
    }
    /// <summary>
    /// Handles one seat's dealt cards. It hides the waiting tip (if a bandar is seated) and the top
    /// countdown, then draws the cards on that seat. For the local playing seat it also shows the
    /// show-card countdown box and loads both hand views.
    /// </summary>
    void OnGameUpdateEvent_HandleSendCards(AduQProto.SC_SUBS_SEND_HAND_CARD kMessage)
    {
        Debug.Log("已经接收到卡牌信息");
        if (bandarId != -1)
        {
            ShowTipsTime(false, 0);
        }
        timePg.SetActive(false);
        //打印出当前接收的卡牌信息
        if (kMessage.cardList.Length > 0)
        {
            // The log reads cardList[1], so a non-empty list is expected to hold at least two
            // entries.
            Debug.Log("当前筛子一值为" + kMessage.cardList[0] + "二值为" + kMessage.cardList[1]);
            curTableS[kMessage.charId].OnDrawOnturnTableCrad(kMessage.cardList);
            if (kMessage.charId == myChair)//自己拿到筹码后 会有筹码音效
            {
                RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(BanderADuQSoundId.BANDERADuQ_PLAYRSELF));
            }

        }
        else
        {
            Debug.LogError("筛子没收到值");
        }
        if (myChair == kMessage.charId && isPlay)//如果是自己可以玩牌 上面正在倒计时 出现手牌区域
        {
            Debug.Log("当前我的座位号为" + myChair + "出现偷看界面");
            TipsTime.SetActive(true);
            HandCard.transform.Find("BigCardBkg").GetComponent<UIGame10DragCard>().SetCards(kMessage.cardList);
            HandCard_v.transform.Find("BigCardBkg").GetComponent<UIGame10DragCards>().SetCardData(kMessage.cardList);
            // With auto-reveal on (cardDis), the hand card opens and starts its timed flip; with
            // it off, the cards are only loaded and no flip coroutine is started.
            if (cardDis)
            {
                HandleListenToBangDanObjectCastSelfForHeCardGame(kMessage.cardList);
            }
        }
    }

    /// <summary>
    /// 等待接收卡牌信息
    /// </summary>
    void OnGameUpdateEvent_HandleDealing(AduQProto.SC_SUBS_GAME_DEALING kMessage)
    {
        Debug.Log("等待接收卡牌信息");
        tipsCD = true;
        index = kMessage.waitTime / 1000;
    }

    /// <summary>
    /// 停止下注 接收所有人的赌注
    /// </summary>
    void OnGameUpdateEvent_HandleStopBet(AduQProto.SC_SUBS_GAME_STOP_BET kMessage)
    {
        Debug.Log("接收所有人的赌注成功");
        UIManager.HidePage(UIManager.DA_DU_ZHUANG_A_DU_Q_STAKES_PAGE_PATH);
        if (bandarId != -1)
        {
            ShowTipsTime(true, 2);
        }
        gameState = kMessage.gameStatus;
        Debug.Log("此时应该是停止下注状态" + gameState);
        for (int i = 0; i < curTableS.Length; i++)
        {
            curTableS[i].ShowGerenalyBandar(false, true, true);
            curTableS[i].SetChipsMoneyRotation();
        }
        int allBet = 0;
        AduQProto.betSure[] betList = kMessage.chairBetSure;
        for (int i = 0; i < betList.Length; i++)
        {
            if (betList[i].bet <= 0)
            {
                Debug.Log("赌注为0 出现两次以上这个消息就说明玩家没有参加游戏");
            }
            else
            {
                Debug.Log("其他人的赌注为" + betList[i].bet);
                // Seats absent from betPeople had not shown this bet yet, so their chips are drawn
                // with the last argument true. Seats already shown pass false. betPeople is
                // cleared at the end for the next round.
                if (!betPeople.Contains(betList[i].charId))
                {
                    curTableS[betList[i].charId].ShowGerenalCoin(true, betList[i].bet, betList[i].totalJetton, true);
                }
                else
                {
                    curTableS[betList[i].charId].ShowGerenalCoin(true, betList[i].bet, betList[i].totalJetton, false);
                }
                allBet += betList[i].bet;
                if (betList[i].charId == myChair)
                {
                    // After this bet the chips left on the table are totalJetton minus bet. For
                    // example, with minCoin 1000, totalJetton 1500 and bet 600, 900 remains, so
                    // the top-up tip opens with the wallet amount outside the table
                    // (allPacketJetton minus totalJetton).
                    if (betList[i].totalJetton - betList[i].bet < minCoin)
                    {
                        GameObject page = UIManager.ShowPage(UIManager.DA_DU_ZHUANG_A_DU_Q_TIP_PAGE_PATH, false);
                        if (page != null)
                        {
                            UIBandarTip tip = page.GetComponent<UIBandarTip>();
                            if (tip != null)
                            {
                                tip.initShow(betList[i].allPacketJetton - betList[i].totalJetton, minCoin, banderBuy, roomId1, myChair);
                            }
                        }
                    }
                    Debug.Log("我的座位是" + myChair + "当前下发的座位是" + betList[i].charId + "我拿上桌子的赌注" + betList[i].totalJetton + "我的押注" + betList[i].bet);
                    Debug.Log("接收自己的赌注成功");
                    RenteZo<LoginManager>.GetInstance().SetAllCoin(betList[i].allPacketJetton);
                }
            }
        }
        AllStakes.text = WelrovoUtils.CountByDot(allBet).ToString();
        betPeople.Clear();
    }

    /// <summary>
    /// 有人亮牌
    /// </summary>
    void OnGameUpdateEvent_HandleShowCard(AduQProto.SC_SUBS_SHOW_CARD kMessage)
    {
        if (!zaiPai)
        {
            Debug.Log("进入转牌动画了 不能再砸牌");
            return;
        }
        if (kMessage.charId == myChair)
        {
            Debug.Log("已经砸过卡牌 停止继续往下走");
            HandCard.SetActive(false);
            HandCard_v.SetActive(false);
            StopCoroutine(coroutine);
        }
        // Recording the seat here keeps OnShowCardTimeOver from revealing the same seat a second
        // time.
        hitCardP.Add(kMessage.charId);
        StartCoroutine(curTableS[kMessage.charId].PlayShowCardAnim(kMessage.cardList));
    }

    //锤子的点击事件
    private void OnDragCardAction()
    {
        mOnclickTimeSecond = Time.realtimeSinceStartup;
        if (enCurHandleType == DragHandleType.cuopai)
        {
            if (mOnclickTimeSecond - mOnclickTimeFirst <= 2 && mOnclickTimeSecond - mOnclickTimeFirst > 0)
            {
                Debug.Log("我要砸牌+++++++++++++");
                // Listeners are cleared before sending, so further taps cannot send the request
                // again during this round.
                HandCard.transform.Find("BigCardBkg").GetComponent<UIGame10DragCard>().ClearClickListeners();
                SendHitCardIcon();
            }
            else
            {
                RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(BanderADuQSoundId.BANDERADuQ_SEE));
            }
        }
        else if (DragHandleType.paizhuozi == enCurHandleType)
        {
            HandCard.transform.Find("BigCardBkg").GetComponent<UIGame10DragCard>().ClearClickListeners();
            SendHitCardIcon();
        }
        // Stored on every call, so each tap becomes the reference for the next one in either mode.
        mOnclickTimeFirst = mOnclickTimeSecond;
    }
    /// <summary>
    /// 显示游戏倒计时UI
    /// </summary>
    /// <param name="_show"></param>
    /// <param name="mStatus"></param>
    void ShowTipsTime(bool _show, int mStatus = 0)
    {

        TipsImg.transform.Find("Image").GetComponent<Image>().sprite = Tips[mStatus];

        TipsImg.SetActive(_show);
    }

    //发牌后自动翻开手牌
    IEnumerator OnDrawHandCardAnim(int[] _cardNumber)
    {
        yield return new WaitForSeconds(6f);

        HandCard.transform.Find("BigCardBkg").GetComponent<UIGame10DragCard>().OpenCard(UIGame10DragCard.card2);
        HandCard.transform.Find("BigCardBkg").GetComponent<UIGame10DragCard>().ClearClickListeners();
        HandCard_v.transform.Find("BigCardBkg").GetComponent<UIGame10DragCards>().EndDrag(UIGame10DragCards.card2);
        HandCard_v.transform.Find("BigCardBkg").GetComponent<UIGame10DragCards>().ClearClick();

        yield return new WaitForSeconds(0.5f);

        // card2 is read from the drag-card types themselves, not from this class, so its value
        // depends on what the views set while opening.
        if (!UIGame10DragCard.card2)
        {
            HandCard.transform.Find("BigCardBkg").GetComponent<UIGame10DragCard>().ShowResult(_cardNumber);
        }
        if (!UIGame10DragCards.card2)
        {
            HandCard_v.transform.Find("BigCardBkg").GetComponent<UIGame10DragCards>().BeginDrag(_cardNumber);
        }

        yield return new WaitForSeconds(1.5f);
        HandCard.SetActive(false);
        HandCard_v.SetActive(false);
        //点击自己把牌打开
        curTableS[myChair].ShowWangFaCards(_cardNumber);
    }
    /// <summary>
    /// 前端处理自己的看手牌
    /// </summary>
    void HandleListenToBangDanObjectCastSelfForHeCardGame(int[] cardnumber)
    {
        Debug.Log("是否进行砸牌");
        // Orientation is read from the back button's z rotation: under 45 degrees uses the
        // landscape view, 45 or more the portrait one. Update applies the same rule every frame
        // while a hand view is shown.
        if (renRoom.transform.rotation.eulerAngles.z < 45.0f)
        {
            HandCard.SetActive(true);
        }
        else if (renRoom.transform.rotation.eulerAngles.z >= 45.0f)
        {
            HandCard_v.SetActive(true);
        }
        curTableS[myChair].ShowGerenalyBandar(false, false, false);
        //传值到DragCard
        HandCard.transform.Find("BigCardBkg").GetComponent<UIGame10DragCard>().ResetCard();
        HandCard.transform.Find("BigCardBkg").GetComponent<UIGame10DragCard>().SetClickHandler(OnDragCardAction);
        HandCard_v.transform.Find("BigCardBkg").GetComponent<UIGame10DragCards>().BackDrag();
        HandCard_v.transform.Find("BigCardBkg").GetComponent<UIGame10DragCards>().Init(OnDragCardAction);
        enCurHandleType = DragHandleType.cuopai;
        //显示发牌
        coroutine = StartCoroutine(OnDrawHandCardAnim(cardnumber));

    }

    // 更新桌子上的玩家信息
    void UpdateSit(int countTab, ClientProto.RoomMember[] memberlist, string roomId)
    {
        ClientProto.SC_CMD_ROOM_ENTER_body rsp = RenteZo<LobbyManager>.GetInstance().GetRoomEnterBody();
        AduQProto.FixRoomTexasInfo fixRoomTexasInfo = JsonUtility.FromJson<AduQProto.FixRoomTexasInfo>(rsp.roomInfo.fixRoomPrivate);
        AduQProto.ChairStatus[] gameChairStatus = fixRoomTexasInfo.gameStatus.chairStatusList;
        tablePeople.Clear();
        ClientProto.AccountBaseInfo accountInfo = RenteZo<LoginManager>.GetInstance().GetAccountInfo();
        for (int i = 0; i < curTableS.Length; i++)
        {
            curTableS[i].ShowRoomType(roomId, i);
            if (gameChairStatus[i].bIsSet)//座位上是否有人
            {
                tablePeople.Add(i);
                for (int j = 0; j < memberlist.Length; j++)
                {
                    if (gameChairStatus[i].charId == memberlist[j].chair)//找到对应人的信息
                    {
                        if (accountInfo.id == memberlist[j].id)
                        {
                            curTableS[gameChairStatus[i].charId].SitDownTable(memberlist[j], true);
                        }
                        else
                        {
                            curTableS[gameChairStatus[i].charId].SitDownTable(memberlist[j], false);
                        }
                        break;
                    }
                }

            }
        }
        Debug.Log("当前座位上的人数为" + tablePeople.Count);
        UpdateWaitTips();
        myStakes.text = WelrovoUtils.CountByDot(accountInfo.coin);
        // HandleUpdateSit returns true when the local player is not in the member list. In that
        // case the stand-up and same-game buttons are greyed and disabled and the seats offer sit
        // buttons; otherwise both buttons are enabled and the sit buttons are hidden.
        if (HandleUpdateSit())
        {
            standUp.GetComponent<Image>().sprite = btnDelay[0];
            standUp.transform.Find("Text").GetComponent<Text>().color = new Color(97 / 255f, 97 / 255f, 97 / 255f, 1);
            standUp.enabled = false;
            sameGame.GetComponent<Image>().sprite = btnDelay[0];
            sameGame.transform.Find("Text").GetComponent<Text>().color = new Color(97 / 255f, 97 / 255f, 97 / 255f, 1);
            sameGame.enabled = false;
            OnSetSit(false);
        }
        else
        {
            standUp.enabled = true;
            standUp.transform.GetComponent<Image>().sprite = btnDelay[1];
            standUp.transform.Find("Text").GetComponent<Text>().color = new Color(166 / 255f, 166 / 255f, 166 / 255f, 1);
            sameGame.enabled = true;
            sameGame.GetComponent<Image>().sprite = btnDelay[1];
            sameGame.transform.Find("Text").GetComponent<Text>().color = new Color(166 / 255f, 166 / 255f, 166 / 255f, 1);

            OnSetSit(true);
        }


    }

    /// <summary>
    /// 查找自己的座位 返回自己是否没有坐下
    /// </summary>
    bool HandleUpdateSit()
    {
        bool notSit = true;
        ClientProto.AccountBaseInfo accountInfo = RenteZo<LoginManager>.GetInstance().GetAccountInfo();
        ClientProto.SC_CMD_ROOM_ENTER_body rsp = RenteZo<LobbyManager>.GetInstance().GetRoomEnterBody();
        AduQProto.FixRoomTexasInfo fixRoomTexasInfo = JsonUtility.FromJson<AduQProto.FixRoomTexasInfo>(rsp.roomInfo.fixRoomPrivate);
        AduQProto.ChairStatus[] chairStatus = fixRoomTexasInfo.gameStatus.chairStatusList;
        if (accountInfo != null && rsp != null)
        {
            string myId = accountInfo.id;
            myChair = -1;
            isPlay = false;
            for (int i = 0; i < rsp.memberlist.Length; i++)
            {
                ClientProto.RoomMember member = rsp.memberlist[i];
                if (member.id == myId)
                {
                    myChair = member.chair;
                    Debug.Log("我的座位为++++++++++++++++" + myChair);
                    notSit = false;
                    Debug.Log("当前我的筹码为" + member.jetton);
                    Debug.Log("当前我钱包的钱为" + chairStatus[member.chair].allPacketJetton);
                    // The wallet label shows coins outside the table. For example, allPacketJetton
                    // 5000 with 2000 jetton on the table shows 3000.
                    myStakes.text = WelrovoUtils.CountByDot(chairStatus[member.chair].allPacketJetton - member.jetton);
                    tableMoney = member.jetton;
                    RenteZo<LoginManager>.GetInstance().SetAllCoin(chairStatus[member.chair].allPacketJetton);
                    bool willStandUp = chairStatus[member.chair].willStandUp;
                    breakRoom = chairStatus[member.chair].willLobby;
                    isPlay = chairStatus[member.chair].isPlaying;
                    Debug.Log("断线重连后各个按钮状态为  坐下" + isSite + "返回房间" + breakRoom + "是否在游戏中" + isPlay);
                    OnDialog(willStandUp);
                    OnCanBackLobby(breakRoom);
                    SetSameGameState(sameGameBet);
                    break;
                }
            }
        }
        return notSit;
    }

    /// <summary>
    /// 设置座位上的坐下按钮
    /// </summary>
    void OnSetSit(bool isSit)
    {
        isSite = isSit;
        for (int i = 0; i < curTableS.Length; i++)
        {
            if (isSit)
            {
                curTableS[i].ShowSitButton(false);
            }
            else
            {
                Debug.Log("我没有坐下");
                if (tablePeople.Contains(i) || tablePeople.Count >= curMaxTable)
                {
                    Debug.Log("当前的最大人数为" + curMaxTable + "当前已经坐了" + tablePeople.Count + "人");
                    curTableS[i].ShowSitButton(false);
                }
                else
                {
                    curTableS[i].ShowSitButton(true);
                }
            }
        }
    }

    /// <summary>
    /// 根据座位上的人数显示等待提示
    /// </summary>
    void UpdateWaitTips()
    {
        int playerCount = 0;
        bool hasBandar = false;
        for (int i = 0; i < curTableS.Length; i++)
        {
            if (curTableS[i].GetTableJetton() > 0)
            {
                playerCount++;
            }
        }
        for (int i = 0; i < curTableS.Length; i++)
        {
            if (curTableS[i].GetTableJetton() >= banderBuy)
            {
                hasBandar = true;
                break;
            }
        }
        Debug.Log("当前玩家的人数为" + playerCount + "当前是否有Bandar" + hasBandar);
        if (playerCount >= 2 && !hasBandar)
        {
            ShowTipsTime(true, 0);
            Debug.Log("玩家人数》2  等待bander");
        }
        else if (playerCount >= 2 && hasBandar)
        {
            ShowTipsTime(false, 0);
            roomPlya = true;
        }
        // With one player the tip is sprite 1 if that seat holds enough for bandar, otherwise
        // sprite 0; with none, the tip is hidden.
        if (playerCount == 1)
        {
            if (hasBandar)
            {
                ShowTipsTime(true, 1);
                Debug.Log("只有自己一个玩家 顺便进来一个玩家");
            }
            else
            {
                ShowTipsTime(true, 0);
                Debug.Log("只有自己一个玩家 等待其他玩家成为Bander");
            }
        }
        if (playerCount <= 0)
        {
            ShowTipsTime(false, 0);
        }
    }

    //设置历史房间 成绩的书写
    void SetHistory(int[] shortHis)
    {
        int length = 0;
        if (shortHis.Length >= 9)
        {
            length = 9;
        }
        else
        {
            length = shortHis.Length;
        }

        for (int i = 0; i < length; i++)
        {
            if (shortHis[i] == 0)
                continue;
            contentHis.transform.GetChild(i).gameObject.SetActive(true);
            contentHis.transform.GetChild(i).GetComponent<Image>().sprite = hisRecord[shortHis[i] - 1];
            contentHis_v.transform.GetChild(i).gameObject.SetActive(true);
            contentHis_v.transform.GetChild(i).GetComponent<Image>().sprite = hisRecord[shortHis[i] - 1];
        }
    }

    /// <summary>
    /// Maps the room type to its localized tab label. Types not listed give an empty string.
    /// </summary>
    string GetNameOfRoomType(RoomType roomType)
    {
        string name = string.Empty;
        switch (roomType)
        {
            case RoomType.enRoomType_Smallest:
                name = RenteZo<LocManager>.GetInstance().GetText(GeneralTextId.KEY_ROOMLIST_TAP_SAMLLEST);
                break;
            case RoomType.enRoomType_Small:
                name = RenteZo<LocManager>.GetInstance().GetText(GeneralTextId.KEY_ROOMLIST_TAP_SAMLL);
                break;
            case RoomType.enRoomType_Medium:
                name = RenteZo<LocManager>.GetInstance().GetText(GeneralTextId.KEY_ROOMLIST_TAP_MEDIUM);
                break;
            case RoomType.enRoomType_Large:
                name = RenteZo<LocManager>.GetInstance().GetText(GeneralTextId.KEY_ROOMLIST_TAP_LARGE);
                break;
            case RoomType.enRoomType_VIP:
                name = RenteZo<LocManager>.GetInstance().GetText(GeneralTextId.KEY_ROOMLIST_TAP_VIP);
                break;
        }
        return name;
    }


    private void Awake()
    {
        _instance = this;
    }

    public static UIGame10Root GetInstance()
    {
        return _instance;
    }

    /// <summary>
    /// BackBtn
    /// </summary>
    private void OnRoomRenClicked()
    {
        RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(BanderADuQSoundId.BANDERADuQ_UICLICK));
        Debug.LogError("BackLobbyEventHandleBackRoomEvent");
        RenteZo<SoundManager>.GetInstance().Play_SE(CommonSound.CLOSE);
        StopCoroutine("BackLobby");
        ClientProto.SC_CMD_ROOM_ENTER_body entermessag = RenteZo<LobbyManager>.GetInstance().GetRoomEnterBody();
        if (entermessag != null)
        {
            RenteZo<GameManager>.GetInstance().SetLastRoomType(entermessag.roomInfo.roomtype);
        }
        breakRoom = true;
        RenteZo<SoundManager>.GetInstance().Play_SE(CommonSound.ENTER_LOBBY);
        string refstr = JsonUtility.ToJson(new AduQProto.CS_SUBS_SEND_BET { betCount = 0 });
        UIManager.ShowPage(UIManager.WaitTipsPage_PATH, false);
        UIManager.SendGameMessage(ServerCmd.CMD_GAME_MESSAGE, "10", 4, refstr);
    }

    /// <summary>
    /// Shows a two-second toast through the prompt component on tipsPage, and does nothing if that
    /// object is not assigned.
    /// </summary>
    public void ShowTips(string pTips)
    {
        if (tipsPage != null)
        {
            tipsPage.GetComponent<UIGameBDPrompt>().ShowToast(pTips, 2.0f);
        }
    }

    //砸牌请求
    private void SendHitCardIcon()
    {
        string message = JsonUtility.ToJson(new AduQProto.CS_SUBS_SEND_BET { betCount = 0 });
        RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(BanderADuQSoundId.BANDERADuQ_LOST));
        UIManager.SendGameMessage(ServerCmd.CMD_GAME_MESSAGE, "10", 13, message);
        Debug.Log("发送砸牌协议");
    }

    //进入看牌后的筹码动画
    private void OnGameUpdateEvent_HandleBetResReward(AduQProto.SC_SUBS_ADD_CHIPS kMessage)
    {
        Debug.Log("接收我新添加的筹码");
        if (myChair == kMessage.iCharId)
        {
            curTableS[myChair].ShowSelfCoin(kMessage.addToJetton - kMessage.bet);
            Debug.Log("当前我接收的筹码为" + kMessage.addToJetton + "添加前我所有的筹码" + kMessage.allPacketJetton + "当前我的押注为" + kMessage.bet);
            int stakes = kMessage.allPacketJetton - kMessage.addToJetton;
            myStakes.text = WelrovoUtils.CountByDot(stakes);
            RenteZo<LoginManager>.GetInstance().SetAllCoin(stakes);  //自己中途加钱，个人账户金额 
        }
        UIManager.HidePage(UIManager.WaitTipsPage_PATH);
    }
    /// <summary>
    /// 其他人点击下注后接收协议
    /// </summary>
    /// <param name="kMessage"></param>
    private void OnGameUpdateEvent_HandleBetRes(AduQProto.SC_SUBS_SEND_BET kMessage)
    {
        Debug.Log("接收其他人的赌注");
        if (kMessage.betCount == 0)
        {
            return;
        }
        if (kMessage.iCharId > -1)
        {
            Debug.Log("当前座位ID为" + kMessage.iCharId + "赌注为" + kMessage.betCount + "我还剩下的钱为" + kMessage.allPacketJetton);
            betPeople.Add(kMessage.iCharId);
            curTableS[kMessage.iCharId].ShowGerenalCoin(true, kMessage.betCount, kMessage.totalJetton, true);
        }
    }

    /// <summary>
    /// 进入游戏算账的阶段
    /// </summary>
    /// <param name="kMessage"></param>
    private void OnGameUpdateEvent_HandleCardRes(AduQProto.SC_SUBS_COMP_CARDS_RES kMessage)
    {
        Debug.Log("进入卡牌比较页面");
        HandCard.SetActive(false);
        HandCard_v.SetActive(false);
        if (coroutine != null)
        {
            StopCoroutine(coroutine);
        }
        Debug.Log("当前砸牌的人数为" + hitCardP.Count);
        Debug.Log("当前的玩家数量为" + kMessage.AllPlayerCmpRes.Length);
        if (kMessage.AllPlayerCmpRes.Length > 0)
        {
            AduQProto.CmpPlayer[] playerResys = kMessage.AllPlayerCmpRes;
            for (int i = 0; i < playerResys.Length; i++)
            {
                Debug.Log("座位号为" + playerResys[i].CharId + "得的人当前下了多少注" + playerResys[i].bet + "当前赢得钱" + playerResys[i].winJetton + "当前输的钱?" + playerResys[i].feeJetton + "当前拿上桌子的筹码" + playerResys[i].totalJetton);
                if (playerResys[i].winJetton > 0)
                {
                    StartCoroutine(CurrentGearenlCoin(playerResys[i]));

                    // For the local winner, the win image and sound play and the account coins are
                    // set. `continue` then skips the seat's win sound and hole-card display for
                    // this entry.
                    if (playerResys[i].playerid == RenteZo<LoginManager>.GetInstance().GetAccountInfo().id)
                    {
                        ImgWin.SetActive(true);
                        RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(BanderADuQSoundId.BANDERADuQ_WIN));
                        tableMoney = playerResys[i].totalJetton;
                        RenteZo<LoginManager>.GetInstance().SetAllCoin(playerResys[i].allPacketJetton);
                        Debug.Log("玩家当前的钱数为" + playerResys[i].allPacketJetton);
                        continue;
                    }
                    curTableS[playerResys[i].CharId].SliverBottomMusicWIN(true);
                }
                else
                {
                    curTableS[playerResys[i].CharId].GerenlaAnimation(false, 0, playerResys[i].winJetton, playerResys[i].totalJetton, playerResys[i].bet);
                    if (playerResys[i].playerid == RenteZo<LoginManager>.GetInstance().GetAccountInfo().id)
                    {
                        tableMoney = playerResys[i].totalJetton;
                        RenteZo<LoginManager>.GetInstance().SetAllCoin(playerResys[i].allPacketJetton);
                        Debug.Log("玩家当前的钱数为" + playerResys[i].allPacketJetton);
                    }
                }
                if (playerResys[i].holeCards.Length > 0)
                {
                    curTableS[playerResys[i].CharId].OnDrawOnturnTableCrad(playerResys[i].holeCards);
                }
            }
            // Only the first result's hole cards decide whether the missing-cards network notice
            // appears.
            if (playerResys[0].holeCards.Length <= 0)
            {
                Debug.Log("没收到筛子的值");
                ShowTips(RenteZo<LocManager>.GetInstance().GetText(BanderDaDuTextId.KEY_GAME8BDDADU_NETPROBLEM));
            }
        }
        //计算和Bander的结果
        for (int i = 0; i < curTableS.Length; i++)
        {
            curTableS[i].HideBander();
            curTableS[i].ShowGerenalyBandar(true, false, false);
        }
        StartCoroutine(OnDisPlayerOndureScore(15));

    }

    /// <summary>
    /// 每个玩家都和Bander 比较大小
    /// 得到的结果前端播放动画
    /// </summary>
    /// <param name="cmpPlayer"></param>
    /// <returns></returns>
    IEnumerator CurrentGearenlCoin(CmpPlayer cmpPlayer)
    {
        yield return new WaitForSeconds(1);
        curTableS[cmpPlayer.CharId].GerenlaAnimation(true, cmpPlayer.winJetton, 0, cmpPlayer.totalJetton, cmpPlayer.bet);
    }
    /// <summary>
    /// 游戏结束 展示剩余结果
    /// </summary>
    /// <returns></returns>
    IEnumerator OnDisPlayerOndureScore(float time)
    {
        yield return new WaitForSeconds(time);
        clearThings();
    }

    /// <summary>
    /// 砸牌倒计时结束 没有砸牌的玩家亮牌
    /// </summary>
    IEnumerator OnShowCardTimeOver(float time = 8.0f)
    {
        yield return new WaitForSeconds(time);
        zaiPai = false;
        for (int i = 0; i < curTableS.Length; i++)
        {
            if (isPlay && i != myChair && !hitCardP.Contains(i))
            {
                curTableS[i].OnGerenalyHitCrad(null);
            }
        }
    }

    /// <summary>
    /// Returns true only when the local player is not seated, roomPlya is false, at most one chair
    /// is left free and buy is below banderBuy. For example, with 9 seats, 8 taken and a buy under
    /// the minimum carry, it returns true.
    /// </summary>
    public bool AuQPlayerSeat(long buy)
    {
        if (myChair != -1 || roomPlya)
        {
            return false;
        }
        if (tablePeople.Count >= curMaxTable - 1 && buy < banderBuy)
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// Compares index with chair numbers shifted by one: it returns true when some occupied chair
    /// plus one equals index. For example, with chairs {0, 3} taken, index 4 gives true and index 3
    /// false. Equality with myChair is checked on the unshifted value.
    /// </summary>
    public bool OffAuQPlayerSeat(int index)
    {
        if (index == myChair)
        {
            return false;
        }
        if (index < 0)
        {
            return false;
        }
        if (tablePeople == null)
        {
            return false;
        }
        for (int i = 0; i < tablePeople.Count; i++)
        {
            if (tablePeople[i] + 1 == index && tablePeople[i] + 1 > 0)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Returns the point sprite at that index, or the first sprite when the slot holds a null
    /// reference. An index outside the array throws before the fallback is reached.
    /// </summary>
    public Sprite GetCardPoint(int point)
    {
        return cardPoint[point] ?? cardPoint[0];
    }

    /// <summary>
    /// 拼接牌点
    /// </summary>
    public void SetCardPoint(Image image, int point)
    {
        int down = point % 10;
        int up = point / 10 % 10;
        Debug.Log("拼接牌：" + down + " " + up);
        if (up > 0)
        {
            image.gameObject.transform.Find("PokerUp").GetComponent<Image>().enabled = true;
            image.gameObject.transform.Find("PokerUp").GetComponent<Image>().sprite = GetInstance().GetCardPoint(up - 1);
        }
        else
        {
            image.gameObject.transform.Find("PokerUp").GetComponent<Image>().enabled = false;
        }
        if (down > 0)
        {
            image.gameObject.transform.Find("PokerDown").GetComponent<Image>().enabled = true;
            image.gameObject.transform.Find("PokerDown").GetComponent<Image>().sprite = GetInstance().GetCardPoint(down - 1);
        }
        else
        {
            image.gameObject.transform.Find("PokerDown").GetComponent<Image>().enabled = false;
        }
    }

    /// <summary>
    /// 筹码飞向座位
    /// </summary>
    private void ShowChipMove(int seat)
    {
        int fromSeat = -1;
        Transform chipTrans = null;
        for (int i = 0; i < curTableS.Length; i++)
        {
            chipTrans = curTableS[i].GetChipTransform();
            if (chipTrans != null)
            {
                fromSeat = i;
                break;
            }
        }
        for (int i = 0; i < curTableS.Length; i++)
        {
            curTableS[i].MoveChip(false, null, false);
        }
        if (fromSeat >= 0)
        {
            curTableS[seat].MoveChip(true, chipTrans, false).OnComplete(CallbackAnimEnd);
        }
        else
        {
            curTableS[seat].MoveChip(true, null, false).OnComplete(CallbackAnimEnd2);
        }
    }

    /// <summary>
    /// 历史记录的显示隐藏
    /// </summary>
    private void OnHistoryClicked()
    {
        // Opens the history panel and asks it to load records. Both history buttons use this
        // handler.
        RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(BanderADuQSoundId.BANDERADuQ_UICLICK));
        mHistoryObj.SetActive(true);
        mHistoryObj.GetComponent<UIGame8History>().request_get_record();
    }

    /// <summary>
    /// 规则
    /// </summary>
    private void OnRulesClicked()
    {
        RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(BanderADuQSoundId.BANDERADuQ_UICLICK));
        UIManager.ShowPage(UIManager.DA_DU_ZHUANG_A_DU_Q_RULE_PAGE_PATH, false).GetComponent<UIGame10Rule>();
    }

    /// <summary>
    /// 自动亮牌开关
    /// </summary>
    private void OnShowCardClicked()
    {
        if (cardDis)
        {
            cardDis = false;
            ShowCard.GetComponent<Image>().sprite = See[1];
        }
        else
        {
            cardDis = true;
            ShowCard.GetComponent<Image>().sprite = See[0];
        }
    }

    /// <summary>
    /// 横竖屏切换
    /// </summary>
    private void OnScreenSwitchClicked()
    {
        if (isShu)
        {
            isShu = false;
            mWhirlMgScp.SetSceneStatus(ESceneState.ST_Main_View);
        }
        else
        {
            isShu = true;
            mWhirlMgScp.SetSceneStatus(ESceneState.ST_Sm_Game);
        }
    }

    /// <summary>
    /// 同局按钮
    /// </summary>
    private void SameGame()
    {
        RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(BanderADuQSoundId.BANDERADuQ_UICLICK));

        string message = JsonUtility.ToJson(new AduQProto.CS_SUBS_SEND_BET { betCount = 0 });
        UIManager.ShowPage(UIManager.WaitTipsPage_PATH, false);
        UIManager.SendGameMessage(ServerCmd.CMD_GAME_MESSAGE, "10", 3, message);
    }

    /// <summary>
    /// 站起  请求
    /// </summary>
    private void SendStand()
    {

        RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(BanderADuQSoundId.BANDERADuQ_UICLICK));

        string message = JsonUtility.ToJson(new AduQProto.CS_SUBS_SEND_BET { betCount = 0 });
        UIManager.ShowPage(UIManager.WaitTipsPage_PATH, false);
        UIManager.SendGameMessage(ServerCmd.CMD_GAME_MESSAGE, "10", 5, message);

    }
    /// <summary>
    /// 时间UI 计时器
    /// </summary>
    void ShowTimer()
    {
        if (gameStar)
        {
            time += Time.deltaTime;
            //调整时间框颜色
            if (index <= 3)
            {
                timePg.transform.Find("Img").GetComponent<Image>().sprite = redTimeCD[index % 10];
            }
            else
            {
                timePg.transform.Find("Img").GetComponent<Image>().sprite = times[index % 10];
            }
            //确保布局是对的
            if (index >= 10)
            {
                timePg.transform.Find("Img1").gameObject.SetActive(true);
                timePg.transform.Find("Img1").GetComponent<Image>().sprite = times[index / 10];
                timePg.transform.Find("Img").GetComponent<RectTransform>().anchoredPosition = new Vector2(20.5f, -4.5f);
            }
            else
            {
                timePg.transform.Find("Img1").gameObject.SetActive(false);
                timePg.transform.Find("Img").GetComponent<RectTransform>().anchoredPosition = new Vector2(0, -4.5f);
            }
            if (time > 1f)
            {
                time = 0;
                index--;
                // A tick sound plays for each of the last four values, 3 down to 0.
                if (index <= 3 && index >= 0)
                {
                    RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(BanderADuQSoundId.BANDERADuQ_TIME));
                }
            }
            // Once index goes below zero the countdown stops and index is reset to 9, the default
            // the shared field also starts with.
            if (index < 0)
            {
                gameStar = false;
                index = 9;
            }
        }
    }
    // Update is called once per frame

    void Update()
    {
        // Nothing runs until MyStart has finished setting up listeners and the table.
        if (!canDoUpdate)
            return;

        ShowTimer();
        ShowTipsTimer();
        // While seated, Escape alternates through btnState: the first press sends the stand-up
        // request and the next one the back-to-lobby request. Unseated, it always goes back.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (isSite)
            {
                if (!btnState)
                {
                    SendStand();
                    btnState = true;
                }
                else
                {
                    OnRoomRenClicked();
                    btnState = false;
                }
            }
            else
            {
                OnRoomRenClicked();
            }
        }
        if (Input.GetKeyDown(KeyCode.Q))
        {
            mWhirlMgScp.SetSceneStatus(ESceneState.ST_Sm_Game);
            ImgChip.GetComponent<Image>().enabled = false;
        }
        if (Input.GetKeyDown(KeyCode.W))
        {
            mWhirlMgScp.SetSceneStatus(ESceneState.ST_Main_View);
            ImgChip.GetComponent<Image>().enabled = true;
        }
        // While either hand view is shown, the visible one follows the current orientation every
        // frame using the same 45-degree rule as when it was opened.
        if (HandCard.activeSelf || HandCard_v.activeSelf)
        {
            if (renRoom.transform.rotation.eulerAngles.z < 45.0f)
            {
                HandCard.SetActive(true);
                HandCard_v.SetActive(false);
            }
            else if (renRoom.transform.rotation.eulerAngles.z >= 45.0f)
            {
                HandCard_v.SetActive(true);
                HandCard.SetActive(false);
            }
        }
    }
    /// <summary>
    /// 砸牌下一局提示 倒计时
    /// </summary>
    void ShowTipsTimer()
    {
        if (tipsCD)
        {
            timeCD += Time.deltaTime;
            if (index >= 10)
            {
                TimeCD.sprite = CD[index / 10];
                TimeCD.transform.Find("ImCD1").gameObject.SetActive(true);
                TimeCD.transform.Find("ImCD1").GetComponent<Image>().sprite = CD[index % 10];
                TimeCD.transform.localPosition = new Vector3(17.3f, 7f, 0);
            }
            else
            {
                TimeCD.transform.Find("ImCD1").gameObject.SetActive(false);
                TimeCD.sprite = CD[index];
                TimeCD.transform.localPosition = new Vector3(26, 8, 0);
            }

            if (timeCD >= 1f)
            {
                timeCD = 0;
                index--;
            }

            if (index < 0)
            {
                tipsCD = false;
                index = 9;
                TipsTime.SetActive(false);
                StartCoroutine(OnShowCardTimeOver(1f));
            }
        }
    }

    //是否可以刷新
    private bool canDoUpdate = false;
    /// <summary>
    /// Set in MyStart to half a second after start; nothing in this class reads it.
    /// </summary>
    private float canRotateScreenTime = 0;

    /// <summary>
    /// Must be called once to bring the screen up. It starts the music, marks the current function,
    /// registers the five notifier listeners that OnDestroy removes, starts the live stream, builds
    /// the table, and only then enables Update through canDoUpdate.
    /// </summary>
    public void MyStart()
    {

        AllStakes.text = " ";
        RenteZo<SoundManager>.GetInstance().Play_BGM(RenteZo<LocManager>.GetInstance().GetSoundName(BanderADuQSoundId.BANDERADuQ_BG), true);

        RenteZo<GameManager>.GetInstance().SetCurrentFunc(FuncType.enFunc_BanderADuQ);

        RenteZo<GlobalEventNotify>.GetInstance().AddListener(CGameEvent.Ev_EnterRoom, this.OnEnterRoomEvent);
        RenteZo<GlobalEventNotify>.GetInstance().AddListener(CGameEvent.Event_LogicCmd, this.OnGameUpdateEvent);
        RenteZo<GlobalEventNotify>.GetInstance().AddListener(CGameEvent.Ev_SitDown, this.OnSitDownEvent);
        RenteZo<GlobalEventNotify>.GetInstance().AddListener(CGameEvent.Ev_StandUp, this.OnStandUpEvent);
        RenteZo<GlobalEventNotify>.GetInstance().AddListener(CGameEvent.Ev_SceneResume, this.OnGameReconnectStart);

        m_LiveStream.MyStart();

        HandleSendSettingSceneLogicRequest();


        renRoom.gameObject.GetComponent<Image>().sprite = btnDelay[1];
        renRoom.transform.Find("Text").GetComponent<Text>().color = new Color(166 / 255f, 166 / 255f, 166 / 255f, 1);
        canDoUpdate = true;
        canRotateScreenTime = Time.time + 0.5f;
    }

    /// <summary>
    /// Exposes the last accepted sequence number, which is -1 while a state request is pending.
    /// </summary>
    public int GetLogicSeqFromGame()
    {
        return mLogicSeq;
    }
    /// <summary>
    /// Empty completion callback for the chip tween that starts from another seat.
    /// </summary>
    private static void CallbackAnimEnd()
    {
    }
    /// <summary>
    /// Empty completion callback for the chip tween that has no source seat.
    /// </summary>
    private static void CallbackAnimEnd2()
    {
    }
}
