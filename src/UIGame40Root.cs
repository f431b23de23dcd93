/*
 * Runs a lottery game screen that has a horizontal and a vertical layout, chosen by the
 * PlayerPrefs key "Screen" (1 is horizontal), and most handlers update the widgets of both layouts
 * together. On start, and on lobby-enter or revert notices, addGame parses the room status JSON
 * from the room-enter body, fills the parallel lists record and options from the room types,
 * builds one panel per option for each layout, and feeds room data to those panels. After that,
 * Update follows the dropdown, and the keypad, chip and toggle handlers forward to the
 * GameIDManager of the panel at currentItem. Server replies pass through OnSendNetMsg, which
 * checks the logic sequence before dispatching, and the bet builders turn a room's odds and
 * discounts into bet records.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public partial class UIGame40Root : MonoBehaviour
{
    /// <summary>
    /// Value type that groups the text and numeric fields of one draw entry: date and day text,
    /// hour, number, periode, winning number and colour text.
    /// </summary>
    public struct OneDate
    {
        public string date;
        public string day;
        public int hour;
        public int number;
        public string periode;
        public int wnNumber;
        public string weColorSingle;
        public string battleRed;
        public string battleBlack;
    }

    //0 down -195   up 40 
    [HideInInspector]
    public enum KeyData
    {
        /// <summary>
        /// Keypad hidden: KeysDown and LiveKeysMove tween it to y -195 in the horizontal layout and
        /// -251 in the vertical one.
        /// </summary>
        down,
        /// <summary>
        /// Keypad shown: ProjectTouchDown and LiveKeysDown tween it to y 40 in the horizontal
        /// layout and 129 in the vertical one.
        /// </summary>
        up
    }

    //0 数字 1 押注
    [HideInInspector]
    public enum BtnData
    {
        /// <summary>
        /// Key presses go to __OnLine, and a reset of the input goes to __OnLineInput on the active
        /// panel.
        /// </summary>
        num,
        /// <summary>
        /// Key presses go to __OnLineleChange, and a reset of the input goes to
        /// __OnLineleChangeClick on the active panel.
        /// </summary>
        bet
    }

    public enum GameDirection
    {
        Horizontal,
        vertical
    }

    /// <summary>
    /// Tracks the keypad position so that the slide tweens run only when the state actually
    /// changes; OnReturnClick sets it to down and snaps the positions without a tween.
    /// </summary>
    [HideInInspector]
    public KeyData keyData = KeyData.down;

    /// <summary>
    /// Selects which GameIDManager entry points ITouch and the input-reset handlers call; it starts
    /// at num.
    /// </summary>
    [HideInInspector]
    public BtnData btnData = BtnData.num;

    /// <summary>
    /// Copied from gameStatus.countryType in addGame and stamped on every bet that CreateBet or
    /// CreateBetItem builds.
    /// </summary>
    [HideInInspector]
    public int curCountryId;

    /// <summary>
    /// Localized bet-title text whose "{CM}" markers MyStart replaces with commas.
    /// </summary>
    [HideInInspector]
    public string sendText = string.Empty;

    /// <summary>
    /// Room type of the panel being shown; the combined 4D/3D/2D entries share the single id
    /// speace4D, and the value stays -1 until a game is selected.
    /// </summary>
    [HideInInspector]
    public int curGameId = -1;

    /// <summary>
    /// Set to 1 when the status reports play mode A and to 2 otherwise, in addGame; it serves as
    /// the room type of the combined 4D/3D/2D entries and as the GameIDManager id of their panels.
    /// </summary>
    [HideInInspector]
    public int speace4D = -1;

    [HideInInspector]
    public int mutily = 0;

    /// <summary>
    /// Index into record, options and allGame, kept equal to the dropdown value so that Update can
    /// detect a change of selection.
    /// </summary>
    [HideInInspector]
    public int currentItem = 0;

    /// <summary>
    /// Horizontal panel prefabs; for room types 3 and above, InitGameLine indexes them by the room
    /// type itself.
    /// </summary>
    [SerializeField] private GameObject[] AllGame;

    /// <summary>
    /// Vertical panel prefabs, indexed the same way by InitGameItem.
    /// </summary>
    [SerializeField] private GameObject[] AllGameS;

    //40 game
    [SerializeField] private Sprite[] Watermark;

    [SerializeField]
    public Sprite[] shioName;

    /// <summary>
    /// The fields from here down to the Vertical header belong to the horizontal layout.
    /// </summary>
    [Header("Horizontal")]
    [Space(10)]

    public GameObject imageMask;

    [SerializeField]
    private Text myName;

    [SerializeField]
    private Text myCoin;

    [SerializeField]
    private Image myHead;

    [SerializeField]
    private Button btnBack;

    [SerializeField]
    private GameObject keysObj;

    [SerializeField]
    private GameObject gamePage;

    [SerializeField]
    private Transform gameMiddle;

    [SerializeField]
    private Dropdown dropDown;

    [SerializeField]
    private GameObject imgMask;

    [SerializeField]
    private GameObject rotary;

    [SerializeField]
    public Button ButtonConbet;

    [SerializeField]
    private UILotteryGamePage smallGamePage;

    [SerializeField]
    private UILotteryLiveStream m_LiveStream;

    [SerializeField]
    private Button closeVideo;

    [SerializeField]
    private Button openVideo;

    [SerializeField]
    private GameObject videoObj;

    [SerializeField]
    private Image[] waterMark;

    [SerializeField]
    private GameObject china4Dimag;

    [SerializeField]
    private GameObject indoImage;

    [SerializeField]
    private Button refershCoin;

    public Button btnReturnScend;

    /// <summary>
    /// The fields below mirror the horizontal ones above for the vertical layout.
    /// </summary>
    [Header("Vertical")]
    [Space(10)]

    public GameObject imageMaskS;

    [SerializeField]
    private Text myNameS;

    [SerializeField]
    private Text myCoinS;

    [SerializeField]
    private Image myHeadS;

    [SerializeField]
    private Button btnBackS;

    [SerializeField]
    private GameObject keysObjS;

    [SerializeField]
    private GameObject gamePageS;

    [SerializeField]
    private Transform gameMiddleS;

    [SerializeField]
    private Dropdown dropDownS;

    [SerializeField]
    private GameObject imgMaskS;

    [SerializeField]
    private GameObject rotaryS;

    [SerializeField]
    public Button ButtonConbetS;

    [SerializeField]
    private UILotteryGamePage smallGamePageS;

    [SerializeField]
    private Button closeVideoS;

    [SerializeField]
    private Button openVideoS;

    [SerializeField]
    private GameObject videoObjS;

    [SerializeField]
    private UILotteryLiveStream m_LiveStreamS;

    [SerializeField]
    private Image[] waterMarkS;

    [SerializeField]
    private GameObject china4DimagS;

    [SerializeField]
    private GameObject indoImageS;

    [SerializeField]
    private Button refershCoinS;

    public Button btnReturnScendS;

    /// <summary>
    /// Parsed from roomInfo.fixRoomPrivate in addGame and onNtfRevertData; the room list, odds and
    /// discounts that the lookup and bet methods read all come from here.
    /// </summary>
    LotteryProto.SC_SUBS_GAME_STATUS gameStatus = new LotteryProto.SC_SUBS_GAME_STATUS();

    [HideInInspector]
    public readonly int betCount = 5;

    public Sprite[] betNums;

    public Sprite[] animalSprite;

    /// <summary>
    /// Starts empty and is then pointed at allGameS or allGameH by addGame, so it aliases whichever
    /// list matches the layout; the one-time panel build in addGame depends on it being empty
    /// before the first call.
    /// </summary>
    List<GameObject> allGame = new List<GameObject>();

    List<GameObject> allGameS = new List<GameObject>();

    GameObject gameItem;

    GameObject gameItemS;

    /// <summary>
    /// One room type per dropdown option, in the same order as options and the panel lists; the
    /// combined 4D/3D/2D entries all store speace4D.
    /// </summary>
    List<int> record = new List<int>();

    /// <summary>
    /// Dropdown labels, added to both dropdowns in the same order as record.
    /// </summary>
    List<string> options = new List<string>();

    /// <summary>
    /// Room types 8 to 12 found in the room list; each one is handed to the quick-bet panel at
    /// index 0.
    /// </summary>
    List<int> quickBet = new List<int>();

    List<GameObject> allGameH = new List<GameObject>();

    /// <summary>
    /// Set when OnAddOption meets a second unlabelled room type after the combined 4D/3D/2D entries
    /// already exist; it is passed to SetGameButton for every room.
    /// </summary>
    bool oneAndTwo = false;

    /// <summary>
    /// Last accepted server logic sequence; it is set to -1 while a game revert is pending.
    /// </summary>
    private int mLogicSeq;

    /// <summary>
    /// Assigned in Awake and returned by GetInstance and GetSelf.
    /// </summary>
    private static UIGame40Root _instance;


    /// <summary>
    /// Polls the dropdown of the current layout every frame instead of subscribing to it, and
    /// switches panels when its value no longer matches currentItem.
    /// </summary>
    void Update()
    {
        if (PlayerPrefs.GetInt("Screen") == 1)
        {
            if (currentItem != dropDown.value)
            {
                Debug.Log("当前的current:" + currentItem);
                Debug.Log("当前的valeue:" + dropDown.value);
                btnReturnScend.gameObject.SetActive(false);
                // Compares the old id with the record of the newly picked option; the speace4D
                // case tears the old panel down even when moving between combined entries that
                // share the same id, and KeysDown also slides the keypad away.
                if (curGameId != record[dropDown.value] || curGameId == speace4D)
                {
                    allGame[currentItem].SetActive(false);
                    allGame[currentItem].GetComponent<GameIDManager>().__OnGameOut();
                    KeysDown();
                }

                if (curGameId != speace4D || curGameId == 2 || curGameId == 1)
                {
                    ButtonConbet.gameObject.SetActive(true);
                }

                // currentItem and curGameId are updated only after the old panel is handled, so
                // the old index and id are the ones torn down above.
                currentItem = dropDown.value;
                curGameId = record[dropDown.value];
                allGame[currentItem].SetActive(true);
                Debug.Log("xxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxx");
            }
        }
        else
        {
            if (currentItem != dropDownS.value)
            {
                btnReturnScendS.gameObject.SetActive(false);
                // The vertical layout also resets the keypad number state and its background mask
                // before the switch.
                DownKeys(false);
                DownMask(false);
                if (curGameId != record[dropDownS.value] || curGameId == speace4D)
                {
                    allGame[currentItem].SetActive(false);
                    allGame[currentItem].GetComponent<GameIDManager>().__OnGameOut();
                    KeysDown();
                }

                if (curGameId != speace4D || curGameId == 1 || curGameId == 2)
                {
                    ButtonConbetS.gameObject.SetActive(true);
                }

                currentItem = dropDownS.value;
                curGameId = record[dropDownS.value];

                allGame[currentItem].SetActive(true);
            }
        }
    }

    /// <summary>
    /// 设置大滚盘币
    /// </summary>
    public void SetDaCoin(Text text, long num)
    {
        // Picks a font size from the amount so that large numbers fit: 12,000,000 gives 28,
        // 5,000,000 gives 34, and exactly 1,000,000 gives 40 because both tests are strict.
        if (num > 10000000)
        {
            text.fontSize = 28;
        }
        else if (num > 1000000)
        {
            text.fontSize = 34;
        }
        else
        {
            text.fontSize = 40;
        }
    }

    void OnDisable()
    {
        // Undoes the button listeners added in OnEnable; RemoveAllListeners on the video buttons
        // clears every listener they hold, not only the ones added in OnEnable.
        btnBack.GetComponent<Button>().onClick.RemoveListener(OnReturnClick);
        btnBackS.GetComponent<Button>().onClick.RemoveListener(OnReturnClick);
        closeVideo.onClick.RemoveAllListeners();
        openVideo.onClick.RemoveAllListeners();
        closeVideoS.onClick.RemoveAllListeners();
        openVideoS.onClick.RemoveAllListeners();

        refershCoin.onClick.RemoveListener(IbetRefershCoin);
        refershCoinS.onClick.RemoveListener(IbetRefershCoin);
    }

    /// <summary>
    /// 获取对应玩法赔率
    /// </summary>
    public LotteryProto.roomOdds GetMineOdds(int rule, int roomType)
    {
        // Returns a new, empty roomOdds when no room or bet type matches, so callers receive an
        // object rather than null; the search stops at the first room of a matching type even if
        // that room has no matching bet type.
        LotteryProto.roomOdds oddItem = new LotteryProto.roomOdds();
        for (int i = 0; i < gameStatus.roomLists.Length; i++)
        {
            if (roomType == gameStatus.roomLists[i].roomType)
            {
                for (int j = 0; j < gameStatus.roomLists[i].odds.Length; j++)
                {
                    if (rule == gameStatus.roomLists[i].odds[j].betType)
                    {
                        oddItem = gameStatus.roomLists[i].odds[j];
                        break;
                    }
                }

                break;
            }
        }

        return oddItem;
    }

    void onBackLobbyResponse(LotteryProto.SC_SUBS_ROOM_BACKLOBBY msg)
    {
        // A failed leave request is only logged, and the screen stays as it is.
        if (!msg.result)
        {
            Debug.LogError("当前无法退出退出房间" + msg);
            return;
        }

        // Only acts when the player leaving is the local account.
        if (LoginManager.GetInstance().mAccountBaseInfo.id.CompareTo(msg.levelPlayerId) == 0)
        {
            // 返回刷新金币
            if (msg.jetton > -999999999)
            {
                LoginManager.GetInstance().SetCoin(msg.jetton);
            }
            // The state change and the back reason apply only while the game state is current; the
            // reason is cleared first, so an empty or "0" reason leaves it empty.
            if (StateManager.GetCurStateName() == "CStateGame")
            {
                StateManager.ChangeState("CStateHome", false);
                LobbyManager.GetInstance().SetBackReasonCod(string.Empty);
                if (!String.IsNullOrEmpty(msg.reason) && msg.reason != "0")
                {
                    int errorCode = 0;
                    // A numeric reason is treated as a GeneralTextId and shown as localized text,
                    // and any other text is stored as it is.
                    if (Int32.TryParse(msg.reason, out errorCode))
                    {
                        LobbyManager.GetInstance().SetBackReasonCod(LocManager.GetInstance().GetText((GeneralTextId) errorCode));
                    }
                    else
                    {
                        LobbyManager.GetInstance().SetBackReasonCod(msg.reason);
                    }
                }

                Debug.LogError("backReason444:" + LobbyManager.GetInstance().GetBackReasonCod() + ":");
            }

            SoundManager.GetInstance().Play_SE(LocManager.GetInstance().GetSoundName(SevenPokerSoundId.SevenPoker_GAME_OUT));
        }
    }

    /// <summary>
    /// Computes exactly what CreateBet does. For room types 3 and above it takes the room's
    /// roomType and disc_normal; for the combined 4D entries it takes speace4D and a discount
    /// chosen by bet type, and bet types outside the listed ones get no discount.
    /// </summary>
    public LotteryProto.oneBet CreateBetItem(LotteryProto.oneRoom mRoomItem, string localNum2, string localBet,
        int dataType, int shitType = 0)
    {
        LotteryProto.oneBet result = new LotteryProto.oneBet();
        result.countryType = curCountryId;
        int mDesc = 0;

        if (curGameId >= 3)
        {
            result.roomType = mRoomItem.roomType;
            mDesc = mRoomItem.disc.disc_normal;
        }
        else
        {
            result.roomType = speace4D;

            //根据类型获取折扣
            switch (dataType)
            {
                case 1:
                case 21:
                    mDesc = mRoomItem.disc.disc_4d;
                    break;
                case 2:
                case 22:
                    mDesc = mRoomItem.disc.disc_3d;
                    break;
                case 3:
                case 4:
                case 5:
                case 23:
                case 24:
                case 25:
                    mDesc = mRoomItem.disc.disc_2d;
                    break;
            }
        }

        //获取赔率
        for (int i = 0; i < mRoomItem.odds.Length; i++)
        {
            if (mRoomItem.odds[i].betType == dataType)
            {
                result.odds = mRoomItem.odds[i].odds;
                result.odds_1 = mRoomItem.odds[i].odds_1;
                result.odds_2 = mRoomItem.odds[i].odds_2;
                break;
            }
        }

        //获取
        for (int i = 0; i < mRoomItem.specailOdds.Length; i++)
        {
            if (mRoomItem.specailOdds[i].betType == dataType)
            {
                for (int j = 0; j < mRoomItem.specailOdds[i].detail.Length; j++)
                {
                    if (mRoomItem.specailOdds[i].detail[j].specalNum == localNum2)
                    {
                        result.odds = mRoomItem.specailOdds[i].detail[j].odds;
                        break;
                    }
                }

                break;
            }
        }

        result.betType = dataType;
        result.betNumber = localNum2;
        result.disc = mDesc;
        // Discount is in parts of 10000. Example: bet "10", multiple 1000 and disc 3000 give
        // betJetton 10000 and an actual amount of 10000 - 10000 * 0.3 = 7000; the cast to long
        // drops any fraction, and bet text that is not a number makes Parse throw.
        result.betJetton = long.Parse(localBet) * mRoomItem.multiple;
        result.betType_2 = shitType;
        float dataAct = int.Parse(localBet) * mRoomItem.multiple - int.Parse(localBet) * mRoomItem.multiple * (mDesc / 10000f);
        result.betActualJetton = (long) dataAct;
        Debug.Log("当前传入服务器真实的钱数为：" + dataAct);
        return result;
    }

    void IbetHideLiveH()
    {
        ShowLive(false);
    }


    /// <summary>
    /// 获取单个下注需要支付的金币  客户端自己算的可能有误差
    /// </summary>
    public LotteryProto.oneBet CreateBet(LotteryProto.oneRoom mRoomItem, string localNum2, string localBet,
        int dataType, int shitType = 0)
    {
        LotteryProto.oneBet result = new LotteryProto.oneBet();
        result.countryType = curCountryId;
        int mDesc = 0;

        if (curGameId >= 3)
        {
            result.roomType = mRoomItem.roomType;
            mDesc = mRoomItem.disc.disc_normal;
        }
        else
        {
            result.roomType = speace4D;

            //根据类型获取折扣
            switch (dataType)
            {
                case 1:
                case 21:
                    mDesc = mRoomItem.disc.disc_4d;
                    break;
                case 2:
                case 22:
                    mDesc = mRoomItem.disc.disc_3d;
                    break;
                case 3:
                case 4:
                case 5:
                case 23:
                case 24:
                case 25:
                    mDesc = mRoomItem.disc.disc_2d;
                    break;
            }
        }

        //获取赔率
        for (int i = 0; i < mRoomItem.odds.Length; i++)
        {
            if (mRoomItem.odds[i].betType == dataType)
            {
                result.odds = mRoomItem.odds[i].odds;
                result.odds_1 = mRoomItem.odds[i].odds_1;
                result.odds_2 = mRoomItem.odds[i].odds_2;
                break;
            }
        }

        //获取
        for (int i = 0; i < mRoomItem.specailOdds.Length; i++)
        {
            if (mRoomItem.specailOdds[i].betType == dataType)
            {
                for (int j = 0; j < mRoomItem.specailOdds[i].detail.Length; j++)
                {
                    if (mRoomItem.specailOdds[i].detail[j].specalNum == localNum2)
                    {
                        result.odds = mRoomItem.specailOdds[i].detail[j].odds;
                        break;
                    }
                }

                break;
            }
        }

        result.betType = dataType;
        result.betNumber = localNum2;
        result.disc = mDesc;
        result.betJetton = long.Parse(localBet) * mRoomItem.multiple;
        result.betType_2 = shitType;
        float dataAct = int.Parse(localBet) * mRoomItem.multiple - int.Parse(localBet) * mRoomItem.multiple * (mDesc / 10000f);
        result.betActualJetton = (long) dataAct;
        Debug.Log("当前传入服务器真实的钱数为：" + dataAct);
        return result;
    }

    /// <summary>
    /// 获取传入的 X 金额 和 赔率 计算出用户可能赢到的金额
    /// </summary>
    public double Win(int odds, long money, int site = 1, int roomType = -1)
    {
        // Zero or negative odds or money returns 0 before any room is searched.
        if (odds <= 0 || money <= 0)
        {
            Debug.Log("钱数或者类型不正确");
            return 0;
        }

        double result = 0f;
        // There is no break, so when several rooms share roomType the last one wins; with the
        // default roomType -1 and no room of that type, the result stays 0.
        for (int i = 0; i < gameStatus.roomLists.Length; i++)
        {
            if (roomType == gameStatus.roomLists[i].roomType)
            {
                //返回顺子 的赢的金额 + 返水
                if (site < 0)
                {
                    // Example: money 1000, site -2 and disc_normal 500 give (-2000 + 1000) * 0.05
                    // = -50; with site 1 the else branch gives 1000 * 0.05 = 50.
                    result = (money * site + money) * (gameStatus.roomLists[i].disc.disc_normal / 10000f);
                }
                else //直接返回 赔率  *  金额  +  返水
                {
                    result = money * (gameStatus.roomLists[i].disc.disc_normal / 10000f);
                }
            }
        }

        return result;
    }

    /// <summary>
    /// 推开 36 37 38 39 的游戏模式
    /// </summary>
    void InitGameLine()
    {
        // Needs record to be filled by OnAddOption first, so that allGameH index i matches
        // dropdown option i.
        for (int i = 0; i < record.Count; i++)
        {
            if (record[i] <= 2)
            {
                gameItem = Instantiate(AllGame[i - 1], gameMiddle);
            }
            else
            {
                gameItem = Instantiate(AllGame[record[i]], gameMiddle);
            }

            // Horizontal panels sit 45 units lower than the vertical ones, which InitGameItem
            // places at y 0.
            gameItem.GetComponent<RectTransform>().localPosition = new Vector2(-1.5f, -45);
            gameItem.transform.localScale = new Vector3(1, 1, 1);
            allGameH.Add(gameItem);
            gameItem.SetActive(false);
            if (gameItem.GetComponent<GameIDManager>() != null)
            {
                // Panels of the combined entries are initialised with speace4D, so every one of
                // them reports the same room type.
                gameItem.GetComponent<GameIDManager>().__onInit(record[i] <= 2 ? speace4D : record[i]);
            }
        }
    }

    public void IbetOnToggleRestData()
    {
        // Shows the vertical input mask and then clears the current line on the active panel;
        // OnClearClick does the same.
        imageMaskS.gameObject.SetActive(true);
        allGame[currentItem].GetComponent<GameIDManager>().__OnLineClear();
    }

    void IbetHideLive()
    {
        ShowLive(false);
    }

    //刷新余额
    void onBetCoinResponse(LotteryProto.SC_SUBS_REFRESH_BALANCE msg)
    {
        //请求刷新返回时 解除界面锁定！！
        UIManager.HidePage(UIManager.WaitTipsPage_PATH);

        // Both layouts' balance labels are set, whichever layout is showing.
        myCoin.text = WelrovoUtils.CountByDot(msg.allPacketJetton);
        myCoinS.text = WelrovoUtils.CountByDot(msg.allPacketJetton);
    }

    public void SelectNumber(bool ok)
    {
        keysObjS.GetComponent<UIGame40Keys>().SetNum(ok);
    }

    public void OnResetInputEvent()
    {
        // Wired to the vertical mask button in MyStart: hides the mask, then resets the input
        // through the entry point that btnData selects.
        imageMaskS.SetActive(false);
        //清除对应面板上数据
        if (btnData == BtnData.num)
            allGame[currentItem].GetComponent<GameIDManager>().__OnLineInput();
        else
            allGame[currentItem].GetComponent<GameIDManager>().__OnLineleChangeClick();
    }

    void ShowLive(bool islive)
    {
        // Both video objects are toggled, but on hide only the stream of the current layout is
        // paused.
        videoObj.SetActive(islive);
        videoObjS.SetActive(islive);

        if (!islive)
        {
            if (PlayerPrefs.GetInt("Screen") == 1)
            {
                m_LiveStream.OnApplicationPause(true);
            }
            else
            {
                m_LiveStreamS.OnApplicationPause(true);
            }
        }
    }

    public void DownMask(bool isdown)
    {
        keysObjS.GetComponent<UIGame40Keys>().bgMask(isdown);
    }

    /// <summary>
    /// 推开 40 的静态页面
    /// </summary>
    void InitGameItem()
    {
        // Builds the vertical panels into allGameS the same way InitGameLine builds the horizontal
        // ones, one per record entry and hidden at first.
        for (int i = 0; i < record.Count; i++)
        {
            if (record[i] <= 2)
            {
                gameItem = Instantiate(AllGameS[i - 1], gameMiddleS);
            }
            else
            {
                gameItem = Instantiate(AllGameS[record[i]], gameMiddleS);
            }

            gameItem.GetComponent<RectTransform>().localPosition = new Vector2(-1.5f, 0);
            gameItem.transform.localScale = new Vector3(1, 1, 1);
            allGameS.Add(gameItem);
            gameItem.SetActive(false);
            if (gameItem.GetComponent<GameIDManager>() != null)
            {
                gameItem.GetComponent<GameIDManager>().__onInit(record[i] <= 2 ? speace4D : record[i]);
            }
        }
    }

    public void LiveKeysMove()
    {
        // Same tween as KeysDown, run only when the keypad is not already down.
        if (keyData != KeyData.down)
        {
            keyData = KeyData.down;
            keysObj.GetComponent<RectTransform>().DOAnchorPosY(-195, 0.5f);
            keysObjS.GetComponent<RectTransform>().DOAnchorPosY(-251, 0.5f);
        }
    }

    //更新数据  重进请求到的数据
    void onNtfRevertData(int revcmd, object data)
    {
        // Handler for global event 14, registered in MyStart; a missing room-enter body ends it
        // without change.
        ClientProto.SC_CMD_ROOM_ENTER_body mBody = LobbyManager.GetInstance().GetRoomEnterBody();
        if (mBody == null) return;
        ClientProto.FixRoomInfo info = mBody.roomInfo;
        gameStatus = JsonUtility.FromJson<LotteryProto.SC_SUBS_GAME_STATUS>(info.fixRoomPrivate);
        // On a reconnect whose nonzero sequence equals the one already held, nothing has moved on,
        // so no rebuild is done. After __ProcessNeedReavertGame sets mLogicSeq to -1, this match
        // fails for any server sequence other than -1, and addGame runs.
        if (mBody.isReconnect && gameStatus.logicSeq != 0)
        {
            if (gameStatus.logicSeq == mLogicSeq)
            {
                return;
            }
        }
        Debug.Log("断线重连+++++++++++++");
        addGame();
    }

    public void OnThreeBetClick()
    {
        // Sends the click to the keypads of both layouts.
        SoundManager.GetInstance().Play_SE(LocManager.GetInstance().GetSoundName(LotterySoundId.Lottery_CLICK));
        keysObj.GetComponent<UIGame40Keys>().OnUrlClick();
        keysObjS.GetComponent<UIGame40Keys>().OnUrlClick();
    }

    /// <summary>
    /// 获取自己的倍数
    /// </summary>
    public double myMutiply(int shitType, string dataId)
    {
        // Looks in the room whose type equals curGameId for the special odds of bet type shitType
        // and number dataId, and returns them over 10000; for example odds 95000 give 9.5, and no
        // match gives 0.
        double mutily = 0.0f;
        for (int i = 0; i < gameStatus.roomLists.Length; i++)
        {
            if (curGameId == gameStatus.roomLists[i].roomType)
            {
                for (int j = 0; j < gameStatus.roomLists[i].specailOdds.Length; j++)
                {
                    if (shitType == gameStatus.roomLists[i].specailOdds[j].betType)
                    {
                        for (int k = 0; k < gameStatus.roomLists[i].specailOdds[j].detail.Length; k++)
                        {
                            if (dataId == gameStatus.roomLists[i].specailOdds[j].detail[k].specalNum)
                            {
                                mutily = gameStatus.roomLists[i].specailOdds[j].detail[k].odds / 10000f;
                                break;
                            }
                        }

                        break;
                    }
                }

                break;
            }
        }

        return mutily;
    }

    /// <summary>
    /// 添加opentions 
    /// </summary>
    private void OnAddOption(int mValue)
    {
        // Room types 3 to 14 get a fixed label; 0 to 2, and any value without a label, leave
        // content as the single space that the branch below tests for.
        string content = " ";
        switch (mValue)
        {
            case 0:
                break;
            case 1:
                break;
            case 2:
                break;
            case 3:
                content = "COLOK JITU";
                break;
            case 4:
                content = "COLOK BEBAS";
                break;
            case 5:
                content = "COLOK BEBAS 2D";
                break;
            case 6:
                content = "COLOK NAGA";
                break;
            case 7:
                content = "SHIO";
                break;
            case 8:
                content = "TENGAH TEPI";
                break;
            case 9:
                content = "DASAR";
                break;
            case 10:
                content = "50-50";
                break;
            case 11:
                content = "SILANG HOMO";
                break;
            case 12:
                content = "KEMBANG KEMPIS";
                break;
            case 13:
                content = "KOMBINASI";
                break;
            case 14:
                content = "QUICK BET";
                break;
        }

        // The first unlabelled room type adds the combined entries: a mode-specific "4D/3D/2D"
        // entry when speace4D is 1 or 2, then the two KOMBINASI entries, each with speace4D in
        // record. Any later one only sets oneAndTwo. Example: with mode A and room types 1, 2, 5
        // after QUICK BET, record becomes 14, 1, 1, 1, 5.
        if (content == " " || mValue == 1 && mValue == 2)
        {
            if (options.Contains("2D KOMBINASI"))
            {
                oneAndTwo = true;
                return;
            }

            if (speace4D == 1)
            {
                options.Add("4D/3D/2D");
                record.Add(speace4D);
                Debug.Log("11111111111");
            }
            else if (speace4D == 2)
            {
                options.Add("4D/3D/2D SPECIAL");
                record.Add(speace4D);
                Debug.Log("222222222222");
            }

            options.Add("4D/3D/2D KOMBINASI");
            options.Add("2D KOMBINASI");

            record.Add(speace4D);
            record.Add(speace4D);
        }
        else if (content != " ")
        {
            options.Add(content);
            record.Add(mValue);
        }
    }

    void OnEnable()
    {
        // Adds the back, video and refresh-coin listeners each time the object is enabled;
        // OnDisable removes them.
        btnBack.GetComponent<Button>().onClick.AddListener(OnReturnClick);
        btnBackS.GetComponent<Button>().onClick.AddListener(OnReturnClick);
        closeVideo.onClick.AddListener(IbetHideLiveH);
        openVideo.onClick.AddListener(IbetShowLiveH);

        closeVideoS.onClick.AddListener(IbetHideLive);
        openVideoS.onClick.AddListener(IbetShowLive);

        refershCoin.onClick.AddListener(IbetRefershCoin);
        refershCoinS.onClick.AddListener(IbetRefershCoin);
    }

    void IbetShowLive()
    {
        ShowLive(true);
    }

    // Use this for initialization
    public void MyStart()
    {
        // Runs from Start through InitRoot. It registers the mask buttons and the global events 6,
        // 9 and 14, which OnDestroy removes, starts both live streams, and calls addGame last so
        // that the screen is built with the listeners already in place.
        string _sendText = LocManager.GetInstance().GetText(GeneralTextId.KEY_SENDBETTITLE_);
        sendText = _sendText.Replace("{CM}", ",");

        SoundManager.GetInstance().Play_BGM(LocManager.GetInstance().GetSoundName(LotterySoundId.Lottery_LOST_BG), true);
        imageMask.GetComponent<Button>().onClick.AddListener(ITouchDown);
        imageMaskS.GetComponent<Button>().onClick.AddListener(OnResetInputEvent);
        GlobalEventNotify.GetInstance().AddListener(6, onNtfLobbyEnter);
        GlobalEventNotify.GetInstance().AddListener(9, OnSendNetMsg);
        GlobalEventNotify.GetInstance().AddListener(14, onNtfRevertData);
        btnReturnScend.gameObject.SetActive(false);
        btnReturnScendS.gameObject.SetActive(false);
        m_LiveStream.MyStart();
        m_LiveStreamS.MyStart();
        addGame();
    }

    public void LiveKeysDown()
    {
        // Same as ProjectTouchDown: shows the keypad, and for option 0, which addGame always makes
        // QUICK BET, also turns on both masks and the special keypad background.
        if (keyData != KeyData.up)
        {
            keyData = KeyData.up;
            keysObj.GetComponent<RectTransform>().DOAnchorPosY(40, 0.5f);
            keysObjS.GetComponent<RectTransform>().DOAnchorPosY(129, 0.5f);
            if (currentItem == 0)
            {
                imgMask.gameObject.SetActive(true);
                keysObj.GetComponent<UIGame40Keys>().OnUrlClickSpcialBg(true);
                imgMaskS.gameObject.SetActive(true);
                keysObjS.GetComponent<UIGame40Keys>().OnUrlClickSpcialBg(true);
            }
            else
            {
                keysObj.GetComponent<UIGame40Keys>().OnUrlClickSpcialBg(false);
                keysObjS.GetComponent<UIGame40Keys>().OnUrlClickSpcialBg(false);
            }
        }
    }


    static public UIGame40Root GetInstance()
    {
        return _instance;
    }

    void addGame()
    {
        // The wait page is hidden first, even when there is no room-enter body and nothing else
        // runs.
        ClientProto.SC_CMD_ROOM_ENTER_body mBody = LobbyManager.GetInstance().GetRoomEnterBody();

        UIManager.HidePage(UIManager.WaitTipsPage_PATH);
        if (mBody != null)
        {
            // record, options and quickBet are rebuilt from scratch on every call so that they
            // follow the latest room list.
            record.Clear();
            options.Clear();
            quickBet.Clear();

            oneAndTwo = false;

            if (mBody.isReconnect)
            {
                GameObject mErr = UIManager.ShowPage(UIManager.TipsPagePath, false);
                if (mErr != null)
                {
                    UITipsPage _GTip = mErr.GetComponent<UITipsPage>();
                    if (_GTip != null)
                    {
                        _GTip.OpenTipsPage(LocManager.GetInstance().GetText(GeneralTextId.KEY_GAME4_REVERT_OVER), 1);
                    }
                }
            }

            //重置
            gameStatus = JsonUtility.FromJson<LotteryProto.SC_SUBS_GAME_STATUS>(mBody.roomInfo.fixRoomPrivate);
            // Watermark index by country type: 1 and 6 give 0, 2 gives 1, 3 gives 2, 4 and 5 give
            // 3, and any other type stays at 0.
            int shitNum = 0;
            switch (gameStatus.countryType)
            {
                case 1:
                case 6:
                    shitNum = 0;
                    break;
                case 2:
                    shitNum = 1;
                    break;
                case 3:
                    shitNum = 2;
                    break;
                case 4:
                case 5:
                    shitNum = 3;
                    break;
            }

            for (int j = 0; j < waterMark.Length; j++)
            {
                waterMark[j].sprite = Watermark[shitNum];
            }

            for (int j = 0; j < waterMarkS.Length; j++)
            {
                waterMarkS[j].sprite = Watermark[shitNum];
            }

            //1A玩法  2B玩法
            if (gameStatus.isPlayModeA)
            {
                PlayerPrefs.SetInt("1and2", 1);
                PlayerPrefs.SetInt("Special4D", 1);
                speace4D = 1;
            }
            else
            {
                PlayerPrefs.SetInt("1and2", 2);
                PlayerPrefs.SetInt("Special4D", 2);
                speace4D = 2;
            }

            // Starts the sequence check in __ProcessNeedReavertGame from the status just received.
            mLogicSeq = gameStatus.logicSeq;
            curCountryId = gameStatus.countryType;
            // The balance comes from the first member of memberlist.
            myCoin.text = WelrovoUtils.CountByDot(mBody.memberlist[0].jetton);
            myCoinS.text = WelrovoUtils.CountByDot(mBody.memberlist[0].jetton);
            myName.text = LoginManager.GetInstance().GetAccountInfo().name;
            myNameS.text = LoginManager.GetInstance().GetAccountInfo().name;

            int icon;
            string _icon = LoginManager.GetInstance().GetAccountInfo().icon;
            // An empty or null icon falls back to head icon 0; any other text goes through
            // int.Parse and throws if it is not a number.
            if (_icon == null || (_icon != null && _icon.Length == 0))
            {
                icon = 0;
            }
            else
            {
                icon = int.Parse(_icon);
            }

            Sprite headIcon = UIManager.GetHeadIconSprite(icon);
            if (headIcon != null)
            {
                myHead.sprite = headIcon;
                myHeadS.sprite = headIcon;
            }

            //下拉列表添加 qiuckBet 快速通道
            OnAddOption(14);
            for (int i = 0; i < gameStatus.roomLists.Length; i++)
            {
                //56789一类的数据
                OnAddOption(gameStatus.roomLists[i].roomType);
            }

            // Panels and dropdown options are built only on the first call, while the panel lists
            // are still empty; later calls reuse the existing panels.
            if (allGame.Count <= 0 && allGame.Count == 0 && allGameS.Count == 0)
            {
                //添加数据之前先清理一下
                dropDown.ClearOptions();
                dropDownS.ClearOptions();
                //init GameData
                InitGameLine();

                // Options go into each dropdown in record order, so a dropdown value indexes
                // record and the panel list alike.
                dropDown.AddOptions(options);

                InitGameItem();

                dropDownS.AddOptions(options);
            }
            //重新刷新画面
            //-----------------------------------------
            if (PlayerPrefs.GetInt("Screen") != 1)
            {
                //竖屏
                gamePageS.transform.Find("GameM/TitleData/TextPool").GetComponent<Text>().text =
                    WriteAllCoinData.GetGameName(gameStatus.countryType);
                gamePageS.transform.Find("GameM/TitleData/TextDate").GetComponent<Text>().text =
                    gameStatus.gameUniqueId;
                gamePageS.transform.Find("GameM/TitleData/pID").GetComponent<Text>().text =
                    "PERIODE:" + gameStatus.dateStr;

                //游戏池换成竖屏的池子
                allGame = allGameS;
            }
            else
            {
                //横屏
                allGame = allGameH;
            }

            // Each panel receives the room whose type equals its curRoomType; rooms of types 8 to
            // 12 are also passed to panel 0 and recorded for the quick-bet setup.
            for (int j = 0; j < allGame.Count; j++)
            {
                if (PlayerPrefs.GetInt("Screen") == 1)
                {
                    //竖屏没有
                    allGame[j].GetComponent<GameIDManager>().__OnGameInit(gameStatus.countryType,
                        gameStatus.gameUniqueId, gameStatus.dateStr);
                }

                for (int k = 0; k < gameStatus.roomLists.Length; k++)
                {
                    if (allGame[j].GetComponent<GameIDManager>().curRoomType == gameStatus.roomLists[k].roomType)
                    {
                        allGame[j].GetComponent<GameIDManager>().__OnRoomDataInit(gameStatus.roomLists[k]);
                        if (gameStatus.roomLists[k].roomType == 10 || gameStatus.roomLists[k].roomType == 8 ||
                            gameStatus.roomLists[k].roomType == 9 || gameStatus.roomLists[k].roomType == 11 ||
                            gameStatus.roomLists[k].roomType == 12)
                        {
                            allGame[0].GetComponent<GameIDManager>().__OnRoomDataInit(gameStatus.roomLists[k]);
                            quickBet.Add(gameStatus.roomLists[k].roomType);
                        }

                        break;
                    }
                }
            }

            // Panel 0 has to carry Game16QuickBet; its text is cleared before the quick-bet rows
            // are added again.
            allGame[0].GetComponent<Game16QuickBet>().ClearText();
            if (quickBet.Count > 0)
            {
                Debug.Log("当前quick有多少：" + quickBet.Count);
                for (int n = 0; n < quickBet.Count; n++)
                {
                    allGame[0].GetComponent<Game16QuickBet>().InitBetUIQuick(quickBet[n]);
                }
            }

            //手机页面
            for (int i = 0; i < gameStatus.roomLists.Length; i++)
            {
                // Each room index gets a button on the small game page of both layouts.
                smallGamePage.SetGameButton(i, gameStatus.roomLists[i].roomType, oneAndTwo);
                smallGamePageS.SetGameButton(i, gameStatus.roomLists[i].roomType, oneAndTwo);
            }
        }
    }

    public void ITouchDown()
    {
        // Wired to the horizontal mask in MyStart: hides both masks and resets the active panel's
        // input.
        imageMask.SetActive(false);
        imageMaskS.SetActive(false);
        allGame[currentItem].GetComponent<GameIDManager>().__OnLineInput();
    }

    public void IbetRefershCoin()
    {
        // Shows the wait page, which onBetCoinResponse hides again, then sends an empty
        // refresh-balance body as sub-command 14 of game "40"; OnThreeRefershCoinClick sends the
        // same message.
        SoundManager.GetInstance().Play_SE(LocManager.GetInstance().GetSoundName(LotterySoundId.Lottery_CLICK));
        UIManager.ShowPage(UIManager.WaitTipsPage_PATH, false);
        LotteryProto.SC_SUBS_REFRESH_BALANCE bodyData =
            new LotteryProto.SC_SUBS_REFRESH_BALANCE();

        string messageJson = JsonUtility.ToJson(bodyData);
        UIManager.SendGameMessage(ServerCmd.CMD_GAME_MESSAGE, "40", 14, messageJson);
    }

    void Awake()
    {
        // Sets the instance before Start, so other objects' Start methods can reach it through
        // GetInstance.
        _instance = this;
    }

    public void KeysDown()
    {
        // Tweens both keypads to the hidden position over 0.5 seconds, only if they are not
        // already hidden.
        if (keyData != KeyData.down)
        {
            keyData = KeyData.down;
            keysObj.GetComponent<RectTransform>().DOAnchorPosY(-195, 0.5f);
            keysObjS.GetComponent<RectTransform>().DOAnchorPosY(-251, 0.5f);
        }
    }

    /// <summary>
    /// Returns the same value as GetLogicSeq.
    /// </summary>
    public int __GetLogicSeq()
    {
        return mLogicSeq;
    }

    void OnOkBetClick()
    {
        SoundManager.GetInstance().Play_SE(LocManager.GetInstance().GetSoundName(LotterySoundId.Lottery_CLICK));
        // Sends an empty send-bet body as sub-command 1; the reply comes back through OnSendNetMsg
        // to onBetPrePrice, which hides the wait page.
        LotteryProto.CS_SUBS_SEND_BET bodyData = new LotteryProto.CS_SUBS_SEND_BET();
        string messageJson = JsonUtility.ToJson(bodyData);
        UIManager.ShowPage(UIManager.WaitTipsPage_PATH, false);
        UIManager.SendGameMessage(ServerCmd.CMD_GAME_MESSAGE, "40", 1, messageJson);
    }

    public void DownKeys(bool down)
    {
        keysObjS.GetComponent<UIGame40Keys>().SetNum(down);
    }

    IEnumerator showDetail(LotteryProto.SC_SUBS_SEND_BET msg)
    {
        // WaitForSeconds counts scaled game time, so the spinner shows for three seconds before
        // the details page opens.
        yield return new WaitForSeconds(3);

        imageMask.gameObject.SetActive(false);
        imageMaskS.gameObject.SetActive(false);
        rotary.SetActive(false);
        rotary.GetComponent<UISpriteAnimation>().Stop();
        rotaryS.SetActive(false);
        rotaryS.GetComponent<UISpriteAnimation>().Stop();

        // The panel is taken out of play before the results page opens over it.
        allGame[currentItem].GetComponent<GameIDManager>().__OnGameOut();

        //显示详情界面
        GameObject mdetail = UIManager.ShowPage(UIManager.GAME40_SENDBET_PATH, false);

        if (mdetail != null)
        {
            UILotteryDetailsPage UILotteryDetail = mdetail.GetComponent<UILotteryDetailsPage>();
            if (UILotteryDetail != null)
            {
                UILotteryDetail.ShowResult(msg);
            }
        }
    }

    public void OnThreeRefershCoinClick()
    {
        SoundManager.GetInstance().Play_SE(LocManager.GetInstance().GetSoundName(LotterySoundId.Lottery_CLICK));
        UIManager.ShowPage(UIManager.WaitTipsPage_PATH, false);
        LotteryProto.SC_SUBS_REFRESH_BALANCE bodyData =
            new LotteryProto.SC_SUBS_REFRESH_BALANCE();

        string messageJson = JsonUtility.ToJson(bodyData);
        UIManager.SendGameMessage(ServerCmd.CMD_GAME_MESSAGE, "40", 14, messageJson);
    }

    public void SetGameId(int gameID)
    {
        // Ids below 3 all map to the combined speace4D entry, with option 1 as the default index;
        // the loop then takes the first record that matches, so the first combined entry is
        // selected.
        if (gameID < 3)
        {
            currentItem = 1;
            curGameId = speace4D;
        }
        else
        {
            curGameId = gameID;
        }

        for (int i = 0; i < record.Count; i++)
        {
            if (curGameId == record[i])
            {
                // Setting both dropdowns to the same index as currentItem stops Update from
                // treating this as a change and tearing the panel down.
                dropDown.value = i;
                dropDownS.value = i;
                currentItem = i;
                break;
            }
        }

        allGame[currentItem].SetActive(true);
        gamePage.SetActive(true);

        gamePageS.SetActive(true);

        // Shows the panel, the game page and the bet button of both layouts together.
        ButtonConbet.gameObject.SetActive(true);
        ButtonConbetS.gameObject.SetActive(true);
    }

    public void ProjectTouchDown()
    {
        // Shows the keypad only when it is not already up; option 0, the quick-bet panel, also
        // gets the masks and special background.
        if (keyData != KeyData.up)
        {
            keyData = KeyData.up;
            keysObj.GetComponent<RectTransform>().DOAnchorPosY(40, 0.5f);
            keysObjS.GetComponent<RectTransform>().DOAnchorPosY(129, 0.5f);
            if (currentItem == 0)
            {
                imgMask.gameObject.SetActive(true);
                keysObj.GetComponent<UIGame40Keys>().OnUrlClickSpcialBg(true);
                imgMaskS.gameObject.SetActive(true);
                keysObjS.GetComponent<UIGame40Keys>().OnUrlClickSpcialBg(true);
            }
            else
            {
                keysObj.GetComponent<UIGame40Keys>().OnUrlClickSpcialBg(false);
                keysObjS.GetComponent<UIGame40Keys>().OnUrlClickSpcialBg(false);
            }
        }
    }

    void onBetPrePrice(LotteryProto.SC_SUBS_SEND_BET msg)
    {
        // Bet results for other players are ignored.
        if (msg.playerid != LoginManager.GetInstance().GetAccountInfo().id)
        {
            Debug.Log("当前押注结果不是我押注的");
            return;
        }

        Debug.Log("接收到押注信息,开始等待三秒显示转盘：" + Time.realtimeSinceStartup);
        UIManager.HidePage(UIManager.WaitTipsPage_PATH);
        // On success, both spinners and masks cover the screen, the keypad slides away and
        // showDetail opens the results after three seconds; the balance label is set right away
        // from totalJetton.
        if (msg.isOk)
        {
            rotary.SetActive(true);
            rotary.GetComponent<UISpriteAnimation>().Play();
            rotaryS.SetActive(true);
            rotaryS.GetComponent<UISpriteAnimation>().Play();
            imageMask.gameObject.SetActive(true);
            imageMaskS.gameObject.SetActive(true);
            KeysDown();
            StartCoroutine(showDetail(msg));
            myCoin.text = WelrovoUtils.CountByDot(msg.totalJetton);
            myCoinS.text = WelrovoUtils.CountByDot(msg.totalJetton);
        }
        else
        {
            Debug.LogError("当前接收的错误信息为：" + msg.error);
            ShowTip(msg.error);
        }
    }

    public void IbetRestData()
    {
        // Does the same as OnResetInputEvent.
        imageMaskS.gameObject.SetActive(false);
        //清除对应面板上数据
        if (btnData == BtnData.num)
            allGame[currentItem].GetComponent<GameIDManager>().__OnLineInput();
        else
            allGame[currentItem].GetComponent<GameIDManager>().__OnLineleChangeClick();
    }

    public void OnMaskTouch()
    {
        // Does the same as ITouchDown.
        imageMask.SetActive(false);
        imageMaskS.SetActive(false);
        allGame[currentItem].GetComponent<GameIDManager>().__OnLineInput();
    }

    void OnSendNetMsg(int msgCmd, object data)
    {
        // Handler for global event 9. Commands 1 and 14 pass the sequence check first, and command
        // 12 skips it; when a revert is requested the message is dropped. The cast throws if the
        // payload is not a LotteryMessage.
        LotteryMessage msg = (LotteryMessage) data;
        bool ret = false;
        Debug.Log("显示当前的CMD" + msg._cmd);
        switch (msg._cmd)
        {
            case 1:
                ret = __ProcessNeedReavertGame(msg._sc_subs_send_bet.logicSeq);
                break;
            case 12:
                break;
            case 14:
                ret = __ProcessNeedReavertGame(msg._sc_subs_refresh_balance.logicSeq);
                break;
        }

        if (ret)
        {
            return;
        }
        
        switch (msg._cmd)
        {
            case 1:
                onBetPrePrice(msg._sc_subs_send_bet);
                break;
            case 12:
                onBackLobbyResponse(msg._sc_subs_room_backlobby);
                break;
            case 14:
                onBetCoinResponse(msg._sc_subs_refresh_balance);
                break;
        }
    }

    bool __ProcessNeedReavertGame(int logicSeq)
    {
        Debug.LogError("ISEQ:" + logicSeq + ":" + mLogicSeq);

        // Accepts a sequence equal to the held one or one or two above it. Example: with mLogicSeq
        // 10, the values 10, 11 and 12 are accepted and stored, while 9 or 13 start a revert.
        if (mLogicSeq != logicSeq && mLogicSeq != logicSeq - 1 && mLogicSeq != logicSeq - 2)
        {
            Debug.LogError("ProcessNeedRevertGame:" + logicSeq + ":" + mLogicSeq);
            // The -1 marks a revert as pending, records a last-heartbeat time two seconds ahead,
            // and asks the server to revert the game.
            mLogicSeq = -1;
            NetManager.SetLastSendHeartBeatTime(Time.realtimeSinceStartup + 2.0f);
            NetManager.SendRevertGame();
            return true;
        }

        mLogicSeq = logicSeq;
        return false;
    }

    public void ShowTip(string str)
    {
        // Does nothing if the tips page or its UITipsPage component cannot be obtained.
        GameObject mErrNet = UIManager.ShowPage(UIManager.TipsPagePath, false);
        if (mErrNet != null)
        {
            UITipsPage _Err = mErrNet.GetComponent<UITipsPage>();
            if (_Err != null)
            {
                _Err.OpenTipsPage(str, 1);
            }
        }
    }

    public void ShowKeysMask(bool ok)
    {
        keysObjS.GetComponent<UIGame40Keys>().bgMask(ok);
    }

    public void ITouch(int data)
    {
        // Plays the click sound, then passes the key to the active panel through the entry point
        // that btnData selects.
        SoundManager.GetInstance().Play_SE(LocManager.GetInstance().GetSoundName(LotterySoundId.Lottery_CLICK));
        if (btnData == BtnData.num)
            allGame[currentItem].GetComponent<GameIDManager>().__OnLine(data);
        else
            allGame[currentItem].GetComponent<GameIDManager>().__OnLineleChange(data);
    }

    void IbetShowLiveH()
    {
        ShowLive(true);
    }

    void onNtfLobbyEnter(int revcmd, object data)
    {
        addGame();
    }

    void OnReturnClick()
    {
        SoundManager.GetInstance().Play_SE(LocManager.GetInstance().GetSoundName(LotterySoundId.Lottery_CLICK));
        // Leaves the current game: the panel is hidden and taken out of play, the keypads snap to
        // the hidden position without a tween, and the small game pages replace the game pages.
        allGame[currentItem].SetActive(false);
        allGame[currentItem].GetComponent<GameIDManager>().__OnGameOut();
        keyData = KeyData.down;
        keysObj.GetComponent<RectTransform>().anchoredPosition =
            new Vector2(keysObj.GetComponent<RectTransform>().anchoredPosition.x, -195);
        keysObjS.GetComponent<RectTransform>().anchoredPosition =
            new Vector2(keysObj.GetComponent<RectTransform>().anchoredPosition.x, -251);
        smallGamePage.gameObject.SetActive(true);
        smallGamePageS.gameObject.SetActive(true);
        gamePage.SetActive(false);
        gamePageS.SetActive(false);
        ButtonConbet.gameObject.SetActive(false);
        ButtonConbetS.gameObject.SetActive(false);
    }

    void OnDestroy()
    {
        // Removes the three global-event listeners only if the notifier instance already exists,
        // then detaches the mask listeners added in MyStart.
        if (GlobalEventNotify.GetInstanceWithoutCreate() != null)
        {
            GlobalEventNotify.GetInstance().RemoveListener(6, onNtfLobbyEnter);
            GlobalEventNotify.GetInstance().RemoveListener(9, OnSendNetMsg);
            GlobalEventNotify.GetInstance().RemoveListener(14, onNtfRevertData);
        }

        imageMask.GetComponent<Button>().onClick.RemoveListener(ITouchDown);
        imageMaskS.GetComponent<Button>().onClick.RemoveListener(OnResetInputEvent);
        m_LiveStream = null;
        m_LiveStreamS = null;
    }

    /// <summary>
    /// Returns the same instance as GetInstance.
    /// </summary>
    public static UIGame40Root GetSelf()
    {
        return _instance;
    }

    public void InitRoot()
    {
        // Start calls this once; it runs the full setup in MyStart.
        MyStart();
    }

    public void SetCoinSize(Text text, long num)
    {
        // Forwards to SetDaCoin.
        SetDaCoin(text, num);
    }

    public LotteryProto.roomOdds GetRoomOdds(int rule, int roomType)
    {
        // Forwards to GetMineOdds.
        return GetMineOdds(rule, roomType);
    }

    public double WinMoney(int odds, long money, int site = 1, int roomType = -1)
    {
        // Forwards to Win.
        return Win(odds, money, site, roomType);
    }

    public double GetSpecialOdds(int shitType, string dataId)
    {
        // Forwards to myMutiply.
        return myMutiply(shitType, dataId);
    }

    public int GetLogicSeq()
    {
        return mLogicSeq;
    }

    /// <summary>
    /// 计算赢的金额 减去折扣
    /// </summary>
    public double CalcWin(int money, int site, int disc)
    {
        // A zero or negative amount returns 0.
        if (money <= 0)
        {
            return 0;
        }

        double result = 0;
        if (site < 0)
        {
            // As in Win, disc is given in parts of 10000. Example:
            // money 100, site 1 and disc 0 give 100.
            result = money * site + money - (money * site + money) * (disc / 10000f);
        }
        else
        {
            // Example: money 1000 and disc 500 give 1000 - 1000 * 0.05 = 950.
            result = money - money * (disc / 10000f);
        }

        return result;
    }

    public double CalcWinMoney(int money, int site, int disc)
    {
        // Forwards to CalcWin.
        return CalcWin(money, site, disc);
    }

    /// <summary>
    /// 显示下注合计 折扣 和小计
    /// </summary>
    public void ShowBetTotal(GameObject totalObj, List<LotteryProto.oneBet> bets)
    {
        // An empty bet list hides the totals panel.
        if (bets.Count == 0)
        {
            totalObj.SetActive(false);
            return;
        }

        // Example: bets of 10000/7000 and 5000/4000 (stake/actual) show a total of 15000, a
        // discount of 4000 and a subtotal of 11000.
        long allJetton = 0;
        long allActual = 0;
        if (bets.Count > 0)
        {
            for (int i = 0; i < bets.Count; i++)
            {
                allJetton += bets[i].betJetton;
                allActual += bets[i].betActualJetton;
            }
        }

        totalObj.SetActive(true);
        totalObj.transform.Find("TextNum").GetComponent<Text>().text = WelrovoUtils.CountByDot(allJetton);
        totalObj.transform.Find("TextDis").GetComponent<Text>().text = WelrovoUtils.CountByDot(allJetton - allActual);
        totalObj.transform.Find("TextSubtotal").GetComponent<Text>().text = WelrovoUtils.CountByDot(allActual);
        // All three labels are sized from the total stake, so they always share one font size.
        SetDaCoin(totalObj.transform.Find("TextNum").GetComponent<Text>(), allJetton);
        SetDaCoin(totalObj.transform.Find("TextDis").GetComponent<Text>(), allJetton);
        SetDaCoin(totalObj.transform.Find("TextSubtotal").GetComponent<Text>(), allJetton);
    }

    public void RefreshBetTotal(GameObject totalObj, List<LotteryProto.oneBet> bets)
    {
        // Forwards to ShowBetTotal.
        ShowBetTotal(totalObj, bets);
    }

    public void OnClearClick()
    {
        // Shows the vertical mask and clears the current line on the active panel.
        imageMaskS.gameObject.SetActive(true);
        allGame[currentItem].GetComponent<GameIDManager>().__OnLineClear();
    }

    public void IbetDeleteNumber()
    {
        // Deletes on the active panel; OnDeleteClick does the same.
        allGame[currentItem].GetComponent<GameIDManager>().__OnLineDelete();
    }

    public void OnDeleteClick()
    {
        allGame[currentItem].GetComponent<GameIDManager>().__OnLineDelete();
    }

    /// <summary>
    /// 随机选一个数字
    /// </summary>
    public void IbetRandomNumber()
    {
        SoundManager.GetInstance().Play_SE(LocManager.GetInstance().GetSoundName(LotterySoundId.Lottery_CLICK));
        imageMask.gameObject.SetActive(true);
        imageMaskS.gameObject.SetActive(true);
        // Seeds a new Random from the first four bytes of a new GUID; Next(0, 9) excludes the
        // upper bound, so the number passed on is from 0 to 8.
        byte[] seedBytes = Guid.NewGuid().ToByteArray();
        int number = BitConverter.ToInt32(seedBytes, 0);
        System.Random random = new System.Random(number);
        number = random.Next(0, 9);
        allGame[currentItem].GetComponent<GameIDManager>().__OnRandomNumber(number);
    }

    public void OnRandomClick()
    {
        // Forwards to IbetRandomNumber.
        IbetRandomNumber();
    }

    public void IbetChipClick(int data)
    {
        // Plays the click sound and passes the chip value to the active panel; OnChipClick does
        // the same.
        SoundManager.GetInstance().Play_SE(LocManager.GetInstance().GetSoundName(LotterySoundId.Lottery_CLICK));
        allGame[currentItem].GetComponent<GameIDManager>().__OnChipSelect(data);
    }

    public void OnChipClick(int data)
    {
        SoundManager.GetInstance().Play_SE(LocManager.GetInstance().GetSoundName(LotterySoundId.Lottery_CLICK));
        allGame[currentItem].GetComponent<GameIDManager>().__OnChipSelect(data);
    }

    public void IbetToggleChange(bool isOn)
    {
        // Passes the toggle state to the active panel; OnToggleChange does the same.
        allGame[currentItem].GetComponent<GameIDManager>().__OnToggleChange(isOn);
    }

    public void OnToggleChange(bool isOn)
    {
        allGame[currentItem].GetComponent<GameIDManager>().__OnToggleChange(isOn);
    }

    public void IbetSubmitBet()
    {
        // Plays the click sound and asks the active panel to submit its bets.
        SoundManager.GetInstance().Play_SE(LocManager.GetInstance().GetSoundName(LotterySoundId.Lottery_CLICK));
        Debug.Log("提交 所有押注：" + Time.realtimeSinceStartup);
        allGame[currentItem].GetComponent<GameIDManager>().__OnSubmitBet();
    }

    public void OnSubmitClick()
    {
        // Forwards to IbetSubmitBet.
        IbetSubmitBet();
    }

    public void OnKeyTouch(int data)
    {
        // Forwards to ITouch.
        ITouch(data);
    }

    public void OnUrlBetClick()
    {
        // Forwards to OnThreeBetClick.
        OnThreeBetClick();
    }

    public void ResetGame()
    {
        // Setting currentItem and both dropdown values to 0 together keeps Update from seeing a
        // change; addGame then refreshes the lists and the room data.
        currentItem = 0;
        dropDown.value = currentItem;
        dropDownS.value = currentItem;
        addGame();
    }

    public void IbetResetGame()
    {
        // Forwards to ResetGame.
        ResetGame();
    }

    public void SelectGame(int gameID)
    {
        // Forwards to SetGameId.
        SetGameId(gameID);
    }

    public LotteryProto.oneBet CreateOneBet(LotteryProto.oneRoom mRoomItem, string localNum2, string localBet,
        int dataType, int shitType = 0)
    {
        // Forwards to CreateBet.
        return CreateBet(mRoomItem, localNum2, localBet, dataType, shitType);
    }

    public void ShowError(string str)
    {
        // Forwards to ShowTip.
        ShowTip(str);
    }
    // The scene's root starts itself
    void Start()
    {
        // Starts the whole setup through InitRoot, after Awake has set the instance.
        InitRoot();
    }

    // What the keypad and the last-amount roll call on the root
    //加入注单: the shown panel adds its pick to the slip
    public void AddSlip()
    {
        // The panel at currentItem adds its current pick to the slip.
        allGame[currentItem].GetComponent<GameIDManager>().OnClickBet();
    }

    //上次金额
    public void UseLastAmount()
    {
        // The panel at currentItem fills in the last amount it used.
        allGame[currentItem].GetComponent<GameIDManager>().OnClickLastAmount();
    }

    //滚动结束, 恢复界面
    public void RecoverGameUI()
    {
        // Clears both masks once the roll is over, so the panels take input again.
        imageMask.SetActive(false);
        imageMaskS.SetActive(false);
    }

    //滚动到的金额作为筹码
    public void ReadBouns(int value)
    {
        // The rolled amount is passed to the active panel as a chip, the same way a chip click is.
        allGame[currentItem].GetComponent<GameIDManager>().__OnChipSelect(value);
    }
}

