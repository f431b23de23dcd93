/*
 * Runs the vertical lottery game screen. It parses the room status JSON from the lobby's
 * room-enter data, builds one dropdown entry and one game page for each room type, and sends
 * keyboard, random-pick, multiplier and submit input to the active page's GameIDManager. The lists
 * options, record and allGame are filled together, so one dropdown index selects the label, the
 * game id and the page at the same position. Server replies arrive through GlobalEventNotify, and
 * bet results first pass a logic-sequence check that may request a game revert instead. The odds
 * lookups and SetLotteryMoney read the parsed gameStatus filtered by curGameId, so they depend on
 * RefreshGame having run and on a page being selected.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.EventSystems;

/// <summary>
/// Awake stores the instance in _instance, and other UI code reaches it through GetInstance; before
/// Awake runs, GetInstance returns null.
/// </summary>
public class UIGame40RootV : MonoBehaviour
{
    #region Var

    /// <summary>
    /// 下面菜单键盘状态
    /// </summary>
    [HideInInspector]
    public enum KeyData
    {
        down = 0,
        up = 1,
    }

    /// <summary>
    /// 数组里面排好序了 4 D，3 D，2 D，KOMBINASI，
    /// </summary>
    public Sprite[] betNums;

    /// <summary>
    /// 四大界面
    /// </summary>
    private List<GameObject> allGame = new List<GameObject>();

    /// <summary>
    /// Page prefabs. CreateGameItem picks one by list position for the 4D/3D/2D group and by room
    /// type for every other entry, so this array's order has to follow those ids; allGame above
    /// holds the instantiated pages, one per dropdown slot.
    /// </summary>
    [SerializeField]
    GameObject[] AllGame;
    /// <summary>
    /// 当前游戏ID号
    /// </summary>
    [HideInInspector]
    public int curGameId = -1;

    [Space(10f)]
    [Header("Vertical")]
    public GameObject imageMask;
    [SerializeField]
    Text myName;
    [SerializeField]
    Text myCoin;
    [SerializeField]
    Image myHead;
    [SerializeField]
    Button btnBack;
    [SerializeField]
    GameObject keysObj;
    [SerializeField]
    GameObject gamePage;
    [SerializeField]
    Transform gameMiddle;
    [SerializeField]
    Dropdown dropDown;
    [SerializeField]
    GameObject imgMask;

    [SerializeField]
    private UILotteryGamePage smallGamePage;

    /// <summary>
    /// Replaced from the room-enter JSON in RefreshGame and HandleRoomEnter; until then its
    /// roomLists is whatever the default constructor leaves.
    /// </summary>
    private LotteryProto.SC_SUBS_GAME_STATUS gameStatus = new LotteryProto.SC_SUBS_GAME_STATUS();

    [HideInInspector]
    public KeyData keyData;

    /// <summary>
    /// 背景选择 数字界面或者下注界面
    /// </summary>
    [HideInInspector]
    public enum BtnData
    {
        num = 0,//数字界面
        bet//下注界面
    }

    /// <summary>
    /// Game id for each dropdown slot, parallel to options and allGame; the 4D/3D/2D group entries
    /// all store speace4D.
    /// </summary>
    private List<int> record = new List<int>();
    [HideInInspector]
    public BtnData btnData;

    GameObject gameItem;
    /// <summary>
    /// Index of the visible page; it is shared by allGame, record and the dropdown.
    /// </summary>
    int currentItem;

    List<string> options = new List<string>();

    [HideInInspector]
    public int curCountryId;

    /// <summary>
    /// Read from PlayerPrefs "Special4D" in Start, which gives 0 when the key is missing, and used
    /// as the game id of the 4D/3D/2D group.
    /// </summary>
    [HideInInspector]
    public int speace4D;

    [HideInInspector]
    public int mutily;

    /// <summary>
    /// Last accepted server logic sequence. ProcessNeedRevertGame sets it to -1 after it asks for a
    /// revert, so the next room data never matches it and always refreshes.
    /// </summary>
    private int mLogicSeq = 0;
    #endregion

    /// <summary>
    /// The back-button listener is added here and removed in OnDisable, so a disabled screen does
    /// not respond to it and re-enabling does not add a second copy.
    /// </summary>
    private void OnEnable()
    {
        btnBack.GetComponent<Button>().onClick.AddListener(FanhuiClick);
    }

    // Use this for initialization
    void Start()
    {
        imageMask.GetComponent<Button>().onClick.AddListener(ImgMaskClick);
        GameManager.GetInstance().SetCurrentFunc(FuncType.enFunc_Lottery);
        // Must be read before RefreshGame below, because addOption stores speace4D into record for
        // the group entries.
        speace4D = PlayerPrefs.GetInt("Special4D");

        // These listeners stay registered until OnDestroy, not OnDisable, so a hidden screen still
        // receives room and message events.
        GlobalEventNotify.GetInstance().AddListener((int)enGlobalEvents.ROOM_REVERT, HandleCMDGameStatus);
        GlobalEventNotify.GetInstance().AddListener((int)enGlobalEvents.GAME_MESSAGE_NOTIFY, HandleReceiveCMDMessage);
        GlobalEventNotify.GetInstance().AddListener((int)enGlobalEvents.ROOM_DATA, HandleRoomEnter);
        RefreshGame();
    }

    /// <summary>
    /// 当前游戏的赔率
    /// </summary>
    /// <param name="type">  ///1:NomorEkor,
    //2:StengahNomor,
    //3:ColokBebas,
    //4:CB2,
    //5:Naga,
    //6:竖中,
    //7:横中
    //8:Tepi
    //9:IkutANgka,
    //10:Besar-Kecil,
    //11:Ganjil-Genap,
    //12:Stengah-Stengah
    //13:Homo门
    //14:special4d
    //15:4d
    //16:3d/2d
    //17:Shio
    //18:KembangKempis
    //19:combination
    //20:silang homo
    //21:special combination</param>
    public LotteryProto.roomOdds getRoomOddById(int type)
    {
        // When no room or bet type matches, callers get this empty roomOdds rather than null.
        LotteryProto.roomOdds cs = new LotteryProto.roomOdds();
        for (int i = 0; i < gameStatus.roomLists.Length; i++)
        {
            // Matches on curGameId, the current game type, compared against roomType.
            // SetLotteryMoney uses curGameId for the same lookup.
            if (curGameId == gameStatus.roomLists[i].roomType)
            {
                for (int j = 0; j < gameStatus.roomLists[i].odds.Length; j++)
                {
                    if (type == gameStatus.roomLists[i].odds[j].betType)
                    {
                        cs = gameStatus.roomLists[i].odds[j];
                        break;
                    }
                }
                // Leaves after the first room whose roomType equals curGameId, whether or not a
                // betType matched.
                break;
            }
        }
        return cs;
    }

    /// <summary>
    /// 特殊号码的赔率
    /// </summary>
    /// <param name="type">赔率类型</param>
    /// <param name="specialNum">特殊号码</param>
    /// <returns></returns>
    public double GetSpecialOddById(int type, string specialNum)
    {
        double odds = 0d;
        for (int i = 0; i < gameStatus.roomLists.Length; i++)
        {
            if (curGameId == gameStatus.roomLists[i].roomType)
            {
                for (int j = 0; j < gameStatus.roomLists[i].specailOdds.Length; j++)
                {
                    if (type == gameStatus.roomLists[i].specailOdds[j].betType)
                    {
                        for (int k = 0; k < gameStatus.roomLists[i].specailOdds[j].detail.Length; k++)
                        {
                            if (specialNum == gameStatus.roomLists[i].specailOdds[j].detail[k].specalNum)
                            {
                                // Special odds are stored in parts of 10000, so a stored 25000
                                // returns 2.5; with no match the method returns 0.
                                odds = gameStatus.roomLists[i].specailOdds[j].detail[k].odds / 10000f;
                                break;
                            }
                        }
                        break;
                    }
                }
                break;
            }
        }
        return odds;
    }

    private void OnDisable()
    {
        btnBack.GetComponent<Button>().onClick.RemoveListener(FanhuiClick);
    }



    void Awake()
    {
        _instance = this;
    }
    /// <summary>
    /// 下注按钮点击
    /// </summary>
    /// <param name="num"></param>
    public void keysClick(int num)
    {
        // btnData decides whether the digit goes to the number entry (__OnLine) or to the
        // bet-amount entry (__OnLineleChange).
        if (btnData == BtnData.num)
        {
            allGame[currentItem].GetComponent<GameIDManager>().__OnLine(num);
        }
        else
        {
            allGame[currentItem].GetComponent<GameIDManager>().__OnLineleChange(num);
        }
    }

    /// <summary>
    /// 刷新4种界面
    /// </summary>
    void CreateGameItem()
    {
        for (int i = 0; i < record.Count; i++)
        {
            // Group entries (record value 2 or less) take their prefab by list position, one step
            // back because slot 0 is QUICK BET. For example, record [14,1,1,1,3] uses AllGame[14],
            // [0], [1], [2], [3].
            if (record[i] <= 2)
            {
                gameItem = Instantiate(AllGame[i - 1], gameMiddle);
            }
            else {
                gameItem = Instantiate(AllGame[record[i]], gameMiddle);
            }
            // Every page sits at the same offset inside gameMiddle and starts hidden, and Update
            // or OpenGameRoom shows one at a time.
            gameItem.GetComponent<RectTransform>().localPosition = new Vector2(-1.5f, -45f);
            gameItem.transform.localScale = new Vector3(1, 1, 1);
            allGame.Add(gameItem);
            gameItem.SetActive(false);
            if (gameItem.GetComponent<GameIDManager>() != null)
            {
                // The page receives its record value, which RefreshGame later compares with each
                // room's roomType through curRoomType.
                gameItem.GetComponent<GameIDManager>().__onInit(record[i]);
            }
        }
    }

    /// <summary>
    /// 打开键盘
    /// </summary>
    public void openKeysObj()
    {
        // keyData keeps repeated opens from restarting the 0.5 s slide to y=40; CloseAllKeyBoard
        // slides it back to -195 and resets the flag.
        if (keyData != KeyData.up)
        {
            keyData = KeyData.up;
            keysObj.GetComponent<RectTransform>().DOAnchorPosY(40, 0.5f);
            // Slot 0 is the QUICK BET page; only that page shows the mask and the special keyboard
            // background.
            if(currentItem==0)
            {
                imgMask.gameObject.SetActive(true);
                keysObj.GetComponent<UIGame40Keys>().OnUrlClickSpcialBg(true);
            }
            else
            {
                keysObj.GetComponent<UIGame40Keys>().OnUrlClickSpcialBg(false);
            }
            
        }
    }
    /// <summary>
    /// 下注
    /// </summary>
    public void testBtnClick()
    {
        allGame[currentItem].GetComponent<GameIDManager>().__OnSubmitBet();
    }

    private void PurchaseLottery(LotteryProto.SC_SUBS_SEND_BET message)
    {
        // On success the current page is reset with __OnGameOut before the result dialog opens,
        // and on failure the server error text is shown as a tip through UIGame40Root.
        if (message.isOk == true)
        {
            allGame[currentItem].GetComponent<GameIDManager>().__OnGameOut();
            GameObject detailDlg = UIManager.ShowPage(UIManager.GAME40_SENDBET_PATH, false);
            if (detailDlg != null)
            {
                UILotteryDetailsPage detailDlgLogic = detailDlg.GetComponent<UILotteryDetailsPage>();
                if (detailDlgLogic != null)
                {
                    detailDlgLogic.ShowResult(message);
                }
            }
        }
        else
        {
            Debug.LogError("当前接收的错误信息为：" + message.error);
            UIGame40Root.GetInstance().ShowTip(message.error);
        }
    }

    public void ShowMaleTips(string str)
    {
        GameObject tipsDlg = UIManager.ShowPage(UIManager.TipsPagePath, false);
        if (tipsDlg != null)
        {
            UITipsPage uITips = tipsDlg.GetComponent<UITipsPage>();
            if (uITips != null)
            {
                uITips.OpenTipsPage(str, 1f);
            }
        }
    }

    /// <summary>
    /// 静态方法
    /// </summary>
    /// <returns></returns>
    public static UIGame40RootV GetInstance()
    {
        return _instance;
    }

    private void receiveBackLobby(LotteryProto.SC_SUBS_ROOM_BACKLOBBY message)
    {
        if (!message.result)
        {
            Debug.LogError("当前无法退出退出房间" + message.ToString());
            return;
        }


        // Back-lobby replies for other players are ignored; only a reply whose levelPlayerId
        // equals this account's id changes state.
        long result = LoginManager.GetInstance().mAccountBaseInfo.id.CompareTo(message.levelPlayerId);

        if (result == 0)
        {
            // The coin balance is updated only when jetton is above -999999999.
            if (message.jetton > -999999999)
            {
                LoginManager.GetInstance().SetCoin(message.jetton);
            }
            // The home state change and the back reason happen only while the game state is
            // active, so a repeated reply after leaving does nothing more.
            if (StateManager.GetCurStateName() == "CStateGame")
            {
                StateManager.ChangeState("CStateHome");
                LobbyManager.GetInstance().backReason = string.Empty;
                //对话框类型
                if (!string.IsNullOrEmpty(message.reason) && message.reason != "0")
                {
                    // A numeric reason is treated as a GeneralTextId and localized, other text is
                    // kept as it is, and an empty reason or "0" leaves backReason empty.
                    int errCode = 0;
                    if (int.TryParse(message.reason, out errCode))
                    {
                        LobbyManager.GetInstance().backReason = LocManager.GetInstance().GetText((global::GeneralTextId)errCode);
                    }
                    else
                    {
                        LobbyManager.GetInstance().backReason = message.reason;
                    }
                }
                Debug.LogError("backReason444:" + LobbyManager.GetInstance().backReason + ":");
            }
            return;
        }
    }
    private void HandleRoomEnter(int eventID, object param)
    {
        ClientProto.SC_CMD_ROOM_ENTER_body roomEnterBody = LobbyManager.GetInstance().GetRoomEnterBody();
        if (roomEnterBody == null)
        {
            return;
        }

        ClientProto.FixRoomInfo fixRoomInfo = roomEnterBody.roomInfo;
        // gameStatus is replaced even when the refresh below is skipped, so odds lookups use the
        // new data either way.
        gameStatus = JsonUtility.FromJson<LotteryProto.SC_SUBS_GAME_STATUS>(fixRoomInfo.fixRoomPrivate);

        // A refresh is skipped only for a reconnect whose nonzero sequence equals the one already
        // applied; first entries and a sequence of 0 always refresh.
        if (roomEnterBody.isReconnect == true && gameStatus.logicSeq != 0)
        {
            if (gameStatus.logicSeq == mLogicSeq)
            {
                return;
            }
        }
        Debug.Log("断线重连+++++++++++++");
        RefreshGame();
    }

    /// <summary>
    /// 计算赢多少钱
    /// </summary>
    /// <param name="deMon">下注多少钱</param>
    /// <param name="type">赔率类型</param>
    /// <param name="discount">折扣</param>
    /// <returns></returns>
    public double GetLotteryMoney(int deMon, int type, int discount)
    {
        if (deMon <= 0)
        {
            return 0;
        }
        double tempMon = 0d;
        if (type < 0)
        {
            // For a negative type the stake is scaled by (type + 1) before the discount. Example:
            // deMon 100, type -2, discount 0 gives -100. discount is in parts of 10000, as in
            // SetLotteryMoney.
            tempMon = deMon * type + deMon - (deMon * type + deMon) * (discount / 10000f);
        }
        else
        {
            // With a positive type, discount is taken off the stake alone: deMon 100 and discount
            // 1500 give 100 - 15 = 85.
            tempMon = deMon - deMon * (discount / 10000f);
        }
        return tempMon;
    }

    /// <summary>
    /// 断线重连
    /// </summary>
    /// <param name="eventID"></param>
    /// <param name="param"></param>
    private void HandleCMDGameStatus(int eventID, object param)
    {
        // A revert event rebuilds nothing when pages already exist; RefreshGame only feeds them
        // the latest room data.
        RefreshGame();
    }
    /// <summary>
    /// 根据房间类型添加下拉选项
    /// </summary>
    /// <param name="index"></param>
    void addOption(int index)
    {
        // Room types 0 to 2, and any index not named below, keep this single-space marker and go
        // to the 4D/3D/2D group branch.
        string str = " ";
        switch (index)
        {
            case 0:
                break;
            case 1:
                break;
            case 2:
                break;
            case 3:
                str = "COLOK JITU";
                break;
            case 4:
                str = "COLOK BEBAS";
                break;
            case 5:
                str = "COLOK BEBAS 2D";
                break;
            case 6:
                str = "COLOK NAGA";
                break;
            case 7:
                str = "SHIO";
                break;
            case 8:
                str = "TENGAH TEPI";
                break;
            case 9:
                str = "DASAR";
                break;
            case 10:
                str = "50-50";
                break;
            case 11:
                str = "SILANG HOMO";
                break;
            case 12:
                str = "KEMBANG KEMPIS";
                break;
            case 13:
                str = "KOMBINASI";
                break;
            case 14:
                str = "QUICK BET";
                break;
        }
        // The group is added at most once in the normal case; the check looks for "4D/3D/2D",
        // which is only added when speace4D is 1 or 2.
        if (str == " " || (index == 1 && index == 2))
        {
            if (options.Contains("4D/3D/2D"))
            {
                return;
            }
            else
            {
                if (speace4D == 1)
                {
                    options.Add("4D/3D/2D");
                    record.Add(speace4D);
                    Debug.Log("11111111111");
                }
                else if (speace4D == 2)
                {
                    options.Add("4D/3D/2D");
                    record.Add(speace4D);
                    Debug.Log("222222222222");
                }
                // Both KOMBINASI entries are always appended with the group, each paired with
                // speace4D in record, so the three group slots share one game id.
                options.Add("4D/3D/2D KOMBINASI");
                options.Add("2D KOMBINASI");
                record.Add(speace4D);
                record.Add(speace4D);
            }
        }
        else if (str != " ")
        {
            // A named room type adds one dropdown label and stores its own type as the game id for
            // that slot.
            options.Add(str);
            record.Add(index);
        }
    }

    /// <summary>
    /// 刷新游戏界面
    /// </summary>
    private void RefreshGame()
    {
        ClientProto.SC_CMD_ROOM_ENTER_body roomEnterBody = LobbyManager.GetInstance().GetRoomEnterBody();
        if (roomEnterBody != null)
        {
            // On a reconnect, a revert-finished tip is shown before the room data is reloaded.
            if (roomEnterBody.isReconnect)
            {
                GameObject dialog = UIManager.ShowPage(UIManager.TipsPagePath, false);
                if (dialog != null)
                {
                    UITipsPage tipsDlg = dialog.GetComponent<UITipsPage>();
                    if (tipsDlg != null)
                    {
                        tipsDlg.OpenTipsPage(LocManager.GetInstance().GetText(global::GeneralTextId.KEY_GAME4_REVERT_OVER), 1f);
                    }
                }
            }

            ClientProto.FixRoomInfo fixRoomInfo = roomEnterBody.roomInfo;
            gameStatus = JsonUtility.FromJson<LotteryProto.SC_SUBS_GAME_STATUS>(fixRoomInfo.fixRoomPrivate);
            // Storing the sequence here gives ProcessNeedRevertGame and HandleRoomEnter their
            // baseline.
            mLogicSeq = gameStatus.logicSeq;
            curCountryId = gameStatus.countryType;
            myCoin.text = WelrovoUtils.CountByDot(LoginManager.GetInstance().GetAccountInfo().coin);
            myName.text = LoginManager.GetInstance().GetAccountInfo().name;
            // QUICK BET is added first so it always lands at dropdown slot 0, which CreateGameItem
            // and the allGame[0] copy below rely on.
            // options and record are only ever appended to, so the dropdown entries and game
            // pages are built once; later calls only refresh the existing pages.
            if (allGame.Count == 0)
            {
                addOption(14);
                for (int i = 0; i < gameStatus.roomLists.Length; i++)
                {
                     addOption(gameStatus.roomLists[i].roomType);
                }
                CreateGameItem();
                dropDown.AddOptions(options);
            }
            for (int j = 0; j < allGame.Count; j++)
            {
                // Every page gets the country, unique game id and date, even pages with no
                // matching room in this status.
                allGame[j].GetComponent<GameIDManager>().__OnGameInit(gameStatus.countryType, gameStatus.gameUniqueId, gameStatus.dateStr);
                for (int i = 0; i < gameStatus.roomLists.Length; i++)
                {
                    if (allGame[j].GetComponent<GameIDManager>().curRoomType == gameStatus.roomLists[i].roomType)
                    {
                        allGame[j].GetComponent<GameIDManager>().__OnRoomDataInit(gameStatus.roomLists[i]);
                        // Data for room types 8 to 12 is also sent to page 0, the QUICK BET page,
                        // which can take bets on those room types as well.
                        if (gameStatus.roomLists[i].roomType == 10 || gameStatus.roomLists[i].roomType == 8 || gameStatus.roomLists[i].roomType == 9 || gameStatus.roomLists[i].roomType == 11 || gameStatus.roomLists[i].roomType == 12)
                        {
                            allGame[0].GetComponent<GameIDManager>().__OnRoomDataInit(gameStatus.roomLists[i]);
                        }
                        break;
                    }
                }
            }
        }
    }

    /// <summary>
    /// 断线重连2
    /// </summary>
    /// <param name="logicSeq"></param>
    /// <returns></returns>
    private bool ProcessNeedRevertGame(int logicSeq)
    {
        Debug.LogError("ISEQ:" + logicSeq + ":" + mLogicSeq);
        // A sequence equal to the stored one, or one or two ahead of it, is accepted. For example,
        // with 5 stored, 7 is accepted and stored, while 8 or 4 starts a revert.
        if (mLogicSeq != logicSeq)
        {
            if (mLogicSeq != (logicSeq - 1) && mLogicSeq != (logicSeq - 2))
            {
                Debug.LogError("ProcessNeedRevertGame:" + logicSeq + ":" + mLogicSeq);
                mLogicSeq = -1;
                // The next heartbeat time is moved 2 s ahead before the revert request is sent.
                NetManager.SetLastSendHeartBeatTime(Time.realtimeSinceStartup + 2.0f);
                NetManager.SendRevertGame();
                return true;
            }
        }
        mLogicSeq = logicSeq;
        return false;
    }

    /// <summary>
    /// 当前逻辑序号
    /// </summary>
    /// <returns></returns>
    public int GetLogicSeq()
    {
        return mLogicSeq;
    }

    /// <summary>
    /// 接收消息走界面切换
    /// </summary>
    /// <param name="eventID"></param>
    /// <param name="param"></param>
    private void HandleReceiveCMDMessage(int eventID, object param)
    {
        // Only SUB_SEND_BET and SUB_BACK_LOBBY are acted on; any other command falls through both
        // switches.
        LotteryMessage cs = (LotteryMessage)param;
        bool bNeedProcess = false;
        Debug.Log("显示当前的CMD" + cs._cmd);
        switch (cs._cmd)
        {
            case LotteryMessage.SUB_SEND_BET:
                // Only bet results go through the sequence check; back-lobby replies are always
                // processed.
                bNeedProcess = ProcessNeedRevertGame(cs._sc_subs_send_bet.logicSeq);
                break;
            case LotteryMessage.SUB_BACK_LOBBY:
                break;
        }

        // When a revert was requested, the bet result is dropped and not shown, because the
        // refreshed room data will follow.
        if (bNeedProcess)
        {
            return;
        }

        switch (cs._cmd)
        {
            case LotteryMessage.SUB_SEND_BET:
                PurchaseLottery(cs._sc_subs_send_bet);
                break;
            case LotteryMessage.SUB_BACK_LOBBY:
                receiveBackLobby(cs._sc_subs_room_backlobby);
                break;
        }
    }
    /// <summary>
    /// 点击所有区域
    /// </summary>
    void ImgMaskClick()
    {
        // Tapping the mask hides it and lets the current page end its line input.
        imageMask.SetActive(false);
        allGame[currentItem].GetComponent<GameIDManager>().__OnLineInput();
    }

    /// <summary>
    /// 返回小游戏页面
    /// </summary>
    void FanhuiClick()
    {
        // Closing the page also resets it and lowers the keyboard, so the next OpenGameRoom starts
        // from the keyboard-down state.
        allGame[currentItem].SetActive(false);
        allGame[currentItem].GetComponent<GameIDManager>().__OnGameOut();
        CloseAllKeyBoard();
        smallGamePage.gameObject.SetActive(true);
        gamePage.SetActive(false);
    }

    /// <summary>
    /// 随机选号
    /// </summary>
    public void randomNumClick()
    {
        imageMask.gameObject.SetActive(true);
        // The generator is seeded with the first four bytes of a new Guid, so calls close together
        // in time still get different seeds.
        byte[] seedBytes = Guid.NewGuid().ToByteArray();
        int num = BitConverter.ToInt32(seedBytes, 0);
        System.Random random = new System.Random(num);
        // Next excludes its upper bound, so num is 0 to 8.
        num = random.Next(0, 9);
        allGame[currentItem].GetComponent<GameIDManager>().__OnRandomNumber(num);
    }

    /// <summary>
    /// 设置下注倍数
    /// </summary>
    /// <param name="isOn"></param>
    public void setMultiple(bool isOn)
    {
        allGame[currentItem].GetComponent<GameIDManager>().__OnToggleChange(isOn);
    }

    /// <summary>
    /// 清空键盘输入
    /// </summary>
    public void clearKeys()
    {
        keysObj.GetComponent<UIGame40Keys>().clearKeys();
    }

    /// <summary>
    /// 点击改变游戏类型
    /// </summary>
    private void Update()
    {
        // The dropdown is polled every frame instead of using an event; a change of its value
        // switches the visible page.
        if (currentItem != dropDown.value)
        {
            // The old page is hidden unless both slots share a game id other than speace4D;
            // switching between the three group slots therefore still hides the old page.
            if (curGameId != record[dropDown.value] || curGameId == speace4D)
            {
                allGame[currentItem].SetActive(false);
                allGame[currentItem].GetComponent<GameIDManager>().__OnGameOut();
                CloseAllKeyBoard();
            }
            currentItem = dropDown.value;
            curGameId = record[dropDown.value];
            allGame[currentItem].SetActive(true);
        }
    }

    /// <summary>
    /// Listeners are removed only when the notifier already exists, checked with
    /// GetInstanceWithoutCreate.
    /// </summary>
    private void OnDestroy()
    {
        if (GlobalEventNotify.GetInstanceWithoutCreate() != null)
        {
            GlobalEventNotify.GetInstance().RemoveListener((int)enGlobalEvents.ROOM_REVERT, HandleCMDGameStatus);
            GlobalEventNotify.GetInstance().RemoveListener((int)enGlobalEvents.GAME_MESSAGE_NOTIFY, HandleReceiveCMDMessage);
            GlobalEventNotify.GetInstance().RemoveListener((int)enGlobalEvents.ROOM_DATA, HandleRoomEnter);
        }
        imageMask.GetComponent<Button>().onClick.RemoveListener(ImgMaskClick);
    }

    /// <summary>
    /// 关闭所有键盘
    /// </summary>
    public void CloseAllKeyBoard()
    {
        if (keyData != KeyData.down)
        {
            keyData = KeyData.down;
            keysObj.GetComponent<RectTransform>().DOAnchorPosY(-195, 0.5f);
        }
    }

    /// <summary>
    /// 计算赢多少钱
    /// </summary>
    /// <param name="deMon">下注多少钱</param>
    /// <param name="type">赔率类型</param>
    /// <param name="multipleMoney">倍数</param>
    /// <returns></returns>
    public double SetLotteryMoney(int deMon, int type, int multipleMoney = 1)
    {
        // deMon only has to be positive; the result comes from type, multipleMoney and the room's
        // disc_normal, which is in parts of 10000.
        if (deMon <= 0 || type <= 0)
        {
            Debug.Log("钱数或者类型不正确");
            return 0;
        }
        double tempMon = 0d;
        for (int i = 0; i < gameStatus.roomLists.Length; i++)
        {
            // The loop has no break, so if several rooms share curGameId the last one sets the
            // result; with none it returns 0.
            if (curGameId == gameStatus.roomLists[i].roomType)
            {
                if (multipleMoney < 0)
                {
                    // Example: type 200, multipleMoney -2 and disc_normal 5000 give (200·-2 +
                    // 200)·0.5 = -100; with multipleMoney ≥ 0 the result is 200·0.5 = 100.
                    tempMon = (type * multipleMoney + type) * (gameStatus.roomLists[i].disc.disc_normal / 10000f);
                }
                else
                {
                    tempMon = type * (gameStatus.roomLists[i].disc.disc_normal / 10000f);
                }

            }
        }
        return tempMon;
    }

    public void testClick()
    {
        Debug.Log("提交 所有押注");
        allGame[currentItem].GetComponent<GameIDManager>().__OnSubmitBet();
    }

    /// <summary>
    /// 设置小游戏页面
    /// </summary>
    /// <param name="type"></param>
    public void OpenGameRoom(int type)
    {
        // Types below 3 open the 4D/3D/2D group: currentItem starts at 1 and the game id becomes
        // speace4D, so the search finds the first group slot.
        if (type < 3)
        {
            currentItem = 1;
            curGameId = speace4D;
        }
        else
        {
            curGameId = type;
        }
        for (int i = 0; i < record.Count; i++)
        {
            if (curGameId == record[i])
            {
                // dropDown.value and currentItem are set together, so Update sees no difference
                // and does not hide and re-show the page.
                dropDown.value = i;
                currentItem = i;
                break;
            }
        }
        // When no record entry matches, currentItem keeps its earlier value and that page is
        // shown.
        allGame[currentItem].SetActive(true);
        gamePage.SetActive(true);
    }

    /// <summary>
    /// 向服务器发送下注信息
    /// </summary>
    private void SendCMD()
    {
        // The request is sent with the default fields of a new CS_SUBS_SEND_BET, serialized to
        // JSON for game "40", after the wait page opens.
        LotteryProto.CS_SUBS_SEND_BET subscribe = new LotteryProto.CS_SUBS_SEND_BET();
        string jsonstr = JsonUtility.ToJson(subscribe);
        UIManager.ShowPage(UIManager.WaitTipsPage_PATH, false);
        UIManager.SendGameMessage(ServerCmd.CMD_GAME_MESSAGE, "40", 1, jsonstr);
    }

    #region var

    static UIGame40RootV _instance;

    #endregion

    /// <summary>
    /// 点击键盘发送数字的方法
    /// </summary>
    /// <param name="num"></param>
    public void keyClick(int num)
    {
        // Unlike keysClick, this always sends the digit to the number entry, whatever btnData is.
        allGame[currentItem].GetComponent<GameIDManager>().__OnLine(num);
    }
}
