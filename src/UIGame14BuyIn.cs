/*
 * Buy-in dialog where the player picks how many coins to take to a seat before sitting down. Init
 * records the player's coins, the minimum buy-in, the room and the chair; Start then derives the
 * step size and sets the chosen amount to all coins. The add and subtract buttons each clamp the
 * amount at one end, while the scrollbar and the number input panel, whose confirm calls
 * VerifyMoney, keep it between the minimum and the player's coins. Buy hides the dialog and,
 * unless the chair is already taken, sends a sit-down command carrying the chosen amount.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class UIGame14BuyIn : MonoBehaviour
{
    [SerializeField]
    private Button mAddBtn;

    [SerializeField]
    private Button mSubBtn;

    [SerializeField]
    private Button mBuyBtn;

    [SerializeField]
    private Button mCloseBtn;

    [SerializeField]
    private Text curMoney; // 当前进入房间的钱

    [SerializeField]
    private Text curMyMoney; // 玩家现在所有的钱

    [SerializeField]
    private Scrollbar mScrollbar; // 滑动条

    [SerializeField]
    private ButtonPointerDown mScrollClickBar;

    [SerializeField]
    private Button mShowInputBtn; // 显示输入框按钮

    [SerializeField]
    private UITakeCoinInputNumPage mInputNumPage; // 输入金额的面板

    [SerializeField]
    private Image bkg; // 背景图片

    [SerializeField]
    private Text curMinCoin; // 进入游戏所需最小的币数

    [SerializeField]
    private Transform myObj;

    [SerializeField]
    private Transform myObj1;

    private long minCoin = 0; // 进入游戏所需最小的币数

    private long bandarCoin = 0; // 房间底注

    private long myCoin = 0;// 玩家拥有的金币

    private long mStepMinMoney = 0; // 步伐大小

    private long mCurMoney = 0; // 标记当前显示的金币大小

    private int mChairId = 0; // 玩家点击的座位号

    private string mRoomId; // 房间号

    /// <summary>
    /// Set by VerifyMoney just before it moves the scrollbar, so the ScrollValue callback this
    /// triggers keeps the typed amount instead of recomputing it; ScrollValue clears it again.
    /// </summary>
    private bool isTrue = false;

    private bool isScend = false;

    private void Update()
    {
        if (Screen.width > Screen.height)
        {
            myObj.localScale = new Vector3(1f, 1f, 1f);
            myObj1.localScale = new Vector3(0.7f, 0.7f, 1f);
        }
        else
        {
            myObj.localScale = new Vector3(1.45f, 1.45f, 1f);
            myObj1.localScale = new Vector3(1.1f, 1.1f, 1f);
        }

    }

    private void InitBuyIn()
    {
        // The step is one two-thousandth of the player's coins, e.g. 100000 gives 50; below 2000
        // coins it is 0, so the add and subtract buttons leave the amount unchanged.
        mStepMinMoney = myCoin / 2000;
        curMoney.text = WelrovoUtils.CountByDot(myCoin);
    }

    private void OnSubButtonClick()
    {
        RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(BigTwoSoundId.BigTwo_Click));
        mCurMoney -= mStepMinMoney;
        if (mCurMoney <= minCoin)
        {
            mCurMoney = minCoin;
        }
        curMoney.text = WelrovoUtils.CountByDot(mCurMoney);
    }

    private void OnDisable()
    {
        mAddBtn.onClick.RemoveListener(HandleAddEvent);
        mSubBtn.onClick.RemoveListener(OnSubButtonClick);
        mCloseBtn.onClick.RemoveListener(OnCloseButtonClick);
        mBuyBtn.onClick.RemoveListener(OnBuyClick);
        mScrollbar.onValueChanged.RemoveListener(ScrollValue);
        // onPointDown is a single delegate field, so it is cleared rather than removed.
        mScrollClickBar.onPointDown = null;
        mShowInputBtn.onClick.RemoveListener(OnShowInputClick);
    }

    public void VerifyMoney(long num)
    {
        long inputMoney = num;
        // Clamps to the player's coins first and then raises to the minimum, so the minimum wins
        // if they conflict; e.g. with 5000 coins and a 3700 minimum, 9000 becomes 5000 and 1000
        // becomes 3700.
        if (inputMoney >= myCoin)
        {
            inputMoney = myCoin;
        }
        if (inputMoney <= minCoin)
        {
            inputMoney = minCoin;
        }
        isTrue = true;
        // The scrollbar position is the amount's share of all coins, e.g. 3700 of 5000 gives 0.74.
        float curValue = (float)inputMoney / (float)myCoin;
        mCurMoney = inputMoney;
        mScrollbar.value = curValue;
        curMoney.text = WelrovoUtils.CountByDot(inputMoney);
    }

    public void SetInputMoney(long num)
    {
        VerifyMoney(num);
    }

    // Use this for initialization
    void Start()
    {
        // InitBuyIn and the assignment below read myCoin, so Init must have been called before
        // Start runs.
        InitBuyIn();
        mInputNumPage.Init();
        // Amounts confirmed in the input panel go through VerifyMoney to be clamped.
        mInputNumPage.onInputOk = VerifyMoney;

        mCurMoney = myCoin;
    }

    void ScrollValue(float num)
    {
        long curValue = 0;
        // 如果所有的金币为零 直接返回
        if (myCoin == 0)
        {
            return;
        }
        // 如果不是通过输入框设置的金额
        if (!isTrue)
        {
            // The right end gives exactly all coins, because the step rounding below could stop
            // short of that value.
            if (num == 1)
            {
                curValue = myCoin;
            }
            else
            {
                long step = mStepMinMoney > 0 ? mStepMinMoney : 1;
                // Maps the position onto the range above the minimum, rounds down to a whole step
                // and adds the minimum back; e.g. with 100000 coins, a 3700 minimum, step 50 and
                // position 0.3, 0.3 × 96300 = 28890 rounds down to 28850, and adding 3700 gives
                // 32550.
                curValue = (long)(num * (myCoin - minCoin)) / step * step + minCoin;
            }
            curMoney.text = WelrovoUtils.CountByDot(curValue);
            mCurMoney = curValue;
        }
        isTrue = false;
        // The background fill follows the bar position even when a typed amount moved it.
        bkg.GetComponent<Image>().fillAmount = num;
    }

    // 买入事件
    private void OnBuyClick()
    {
        RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(BigTwoSoundId.BigTwo_Click));
        UIManager.HidePage(UIManager.GAME14_BUY_PAGE_PATH);

        // A taken chair aborts the sit-down: a notice is shown, the top page is hidden and no
        // command is sent.
        if (UIGame14Root.GetInstance().IsHaveChair(mChairId))
        {
            UIGame14Root.GetInstance().CreateChineseSpeeling(RenteZo<LocManager>.GetInstance().GetText(GeneralTextId.KEY_SEAT_HAVE_PLAYER));
            UIManager.HidePage(UIManager.GetTopPageName());
            Debug.Log("已经有玩家坐下了");
            return;
        }
        // mIsSitDown is set only when the amount reaches the minimum, but the command below is
        // sent either way.
        if (minCoin <= mCurMoney)
        {
            UIGame14Root.GetInstance().mIsSitDown = true;
        }
        ClientProto.CS_CMD_ROOM_SITDOWN temp = new ClientProto.CS_CMD_ROOM_SITDOWN();
        temp.cmd = 29;
        temp.body = new ClientProto.CS_CMD_ROOM_SITDOWN_body();
        temp.body.chair = mChairId;
        temp.body.roomid = mRoomId.ToString();
        // The chair and room come from Init, and the amount is the current mCurMoney.
        temp.body.takeInJetton = mCurMoney;
        string mSendMessage = JsonUtility.ToJson(temp);
        Debug.Log("发送的赌注为" + mCurMoney + "座位号为:" + mChairId);
        NetManager.Send(mSendMessage, false);
    }

    // 关闭买入界面
    private void OnCloseButtonClick()
    {
        RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(BanderDaDuSoundId.BANDERDADU_UICLOSE));
        UIManager.HidePage(UIManager.GAME14_BUY_PAGE_PATH);
    }

    public void OnScrollBarEventHandle(PointerEventData eventData)
    {
        // Forwards the pointer data to the scrollbar's drag handling, so a press on
        // mScrollClickBar moves the scrollbar as a drag would.
        mScrollbar.OnDrag(eventData);
    }

    public void OnScrollBarDrag(PointerEventData eventData)
    {
        OnScrollBarEventHandle(eventData);
    }

    private void OnEnable()
    {
        mAddBtn.onClick.AddListener(HandleAddEvent);
        mSubBtn.onClick.AddListener(OnSubButtonClick);
        mCloseBtn.onClick.AddListener(OnCloseButtonClick);
        mBuyBtn.onClick.AddListener(OnBuyClick);
        mScrollbar.onValueChanged.AddListener(ScrollValue);
        mScrollClickBar.onPointDown = OnScrollBarEventHandle;
        mShowInputBtn.onClick.AddListener(OnShowInputClick);
    }

    private void HandleAddEvent()
    {
        RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(BigTwoSoundId.BigTwo_Click));
        mCurMoney += mStepMinMoney;
        // Clamps at all of the player's coins.
        if (mCurMoney >= myCoin)
        {
            mCurMoney = myCoin;
        }
        curMoney.text = WelrovoUtils.CountByDot(mCurMoney);
    }

    void OnShowInputClick()
    {
        // The input panel stays closed when the player's coins are below the minimum.
        if (myCoin < minCoin)
        {
            return;
        }
        RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(BigTwoSoundId.BigTwo_Click));
        mInputNumPage.HandleInitEvent();
        mInputNumPage.gameObject.SetActive(true);
    }

    public void Init(long m, long a, string b, int c, bool isSecond = false)
    {
        myCoin = m;
        Debug.Log("当前我所有的钱为" + m);
        // The minimum is 37 times a, capped at the player's coins; e.g. a = 100 gives 3700 with
        // 5000 coins but 3000 with 3000 coins.
        if (a * 37 <= m)
        {
            minCoin = a * 37;
        }
        else
        {
            minCoin = m;
        }
        string minMoney = RenteZo<LocManager>.GetInstance().GetText(Big2TextId.KEY_GAME14_MinBuyIn);
        // The localized text's {FEE} placeholder is replaced with the formatted minimum.
        minMoney = minMoney.Replace("{FEE}", WelrovoUtils.CountByDot(minCoin));
        Debug.Log(minMoney);
        curMinCoin.GetComponent<Text>().text = minMoney;
        mRoomId = b;
        mChairId = c;
        isScend = isSecond;
        // Both texts start at all coins, matching the mCurMoney value that Start sets.
        curMoney.text = WelrovoUtils.CountByDot(m);
        curMyMoney.text = WelrovoUtils.CountByDot(m);
    }

    public void InitBuyInInfo(long m, long a, string b, int c, bool isSecond = false)
    {
        // Forwards to Init unchanged.
        Init(m, a, b, c, isSecond);
    }
}
