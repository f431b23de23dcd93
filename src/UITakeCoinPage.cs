/*
 * Lets the player choose a take-in amount between a minimum and a maximum, then either sends it to
 * join a room, sit down or add chips, or opens a bank page when the amount exceeds their balance.
 * HandleOpenCoinPageEvent sets the range, the step and the starting amount for one opening. The
 * add and subtract buttons, the scrollbar and the keypad page all write mTakeMoney, then refresh
 * the amount text, the scrollbar position with its drag mark, and the buy button state.
 * mAddSubFrameCount records the frame of a change made by code, so the scrollbar event that change
 * triggers is ignored.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class UITakeCoinPage : MonoBehaviour
{
    //openType--（现在是房间外和房间里，打开步骤不同，以后游戏里也会用现在步骤，现在房间状态还在游戏线上不在这定义，如果那样做需要直接修改一下逻辑，直接对应就行）
    public const int OPENTYPE_ENTER_ROOM = 0;
    public const int OPENTYPE_SITDOWN = 1;
    public const int OPENTYPE_ADDCHIPS = 2;
    [SerializeField]private Text mAllMoneyText;
    [SerializeField]private Text mTakeMoneyText;
    [SerializeField]private Scrollbar mTakeScrollBar;
    [SerializeField]private ButtonPointerDown mScrollClickBar;
    [SerializeField]private Button mAddBtn;
    [SerializeField]private Button mSubBtn;
    [SerializeField]private Button mBuyBtn;
    [SerializeField]private Button mCloseBtn;
    [SerializeField]private Image mDragMark;
    [SerializeField]private Text mMinMaxText;
    [SerializeField]private Text mBuyBtnText;
    [SerializeField]private Sprite mBuySprite;
    [SerializeField]private Sprite mAddSprite;
    [SerializeField]private Sprite mGraySprite;
    [SerializeField]private Button mShowInputBtn;
    [SerializeField]private UITakeCoinInputNumPage mInputNumPage;
    private int mOpenType;
    private string mGameId = string.Empty;
    private string mRoomId = string.Empty;
    private int mChairId = -1;
    private long mAllMoney;
    private long mMinMoney;
    private long mMaxMoney;
    /// <summary>
    /// Step used by add/subtract and for scrollbar snapping, set to one two-hundredth of the
    /// maxMoney argument.
    /// </summary>
    private long mStepMinMoney;
    private long mTakeMoney;
    private bool mIsBuyNow;
    /// <summary>
    /// Frame number of the last change made by code; HandleScorllBarEvent ignores scrollbar events
    /// raised in that same frame.
    /// </summary>
    private int mAddSubFrameCount = -1;

    private void Start() {
        mAddBtn.onClick.AddListener(HandleAddEvent);
        mSubBtn.onClick.AddListener(HandleSubEvent);
        mCloseBtn.onClick.AddListener(HandleColsePageEvent);
        mBuyBtn.onClick.AddListener(HandleBuyAndOkEvent);
        mTakeScrollBar.onValueChanged.AddListener(HandleScorllBarEvent);
        mScrollClickBar.onPointDown = OnHandleSliderPointerDownEvent;
        mInputNumPage.Init();
        mInputNumPage.onInputOk = HandlerInputOkEvent;
        mShowInputBtn.onClick.AddListener(HandleOpenInputPageEvent);
    }
    private void OnDestroy() {
    }
    private void HandleSubEvent()
    {
        // Subtracting a step and then clamping keeps the amount at or above mMinMoney: with min
        // 1000 and step 100, a take of 1050 drops to 950 and is clamped to 1000.
        mTakeMoney = mTakeMoney - mStepMinMoney;
        if (mTakeMoney <= mMinMoney)
        {
            mTakeMoney = mMinMoney;
        }
        // Marks this frame so that setting the scrollbar value below does not feed back through
        // HandleScorllBarEvent and re-snap the amount.
        mAddSubFrameCount = Time.frameCount;
        HandleSliderValueChanged();
        HandleMarkBarSizeDelta();
        HandleChangeButtonClolor();
    }

    private void HandleAddEvent()
    {
        mTakeMoney = mTakeMoney + mStepMinMoney;
        if (mTakeMoney >= mMaxMoney)
        {
            mTakeMoney = mMaxMoney;
        }
        mAddSubFrameCount = Time.frameCount;
        HandleSliderValueChanged();
        HandleMarkBarSizeDelta();
        HandleChangeButtonClolor();
    }
    //打开数字键盘界面
    private void HandleOpenInputPageEvent() {
        SoundManager.GetInstance().Play_SE(CommonSound.CLICK);
        mInputNumPage.HandleInitEvent();
        mInputNumPage.gameObject.SetActive(true);
    }

    //带入金额 text赋值为当前带入金额
    private void HandleScorllBarEvent(float value)
    {
        Debug.LogError("HandleScorllBarEvent:"+value+":"+mMaxMoney+":"+mMinMoney+":"+mStepMinMoney+":"+mMinMoney+":"+mAddSubFrameCount+":"+Time.frameCount);
        // Only user-driven changes pass this check; when the frame matches mAddSubFrameCount, the
        // value came from code that has already set mTakeMoney.
        if (mAddSubFrameCount != Time.frameCount)
        {
            long nowValue = 0;
            // At the right end the amount is exactly mMaxMoney, because snapping down to a whole
            // step could otherwise leave it short of the maximum.
            if (value == 1)
            {
                nowValue = mMaxMoney;
            }
            else {
                // The fraction of the range is floored to whole steps and offset from the minimum:
                // min 1000, max 20000, step 100 and value 0.333 give 6327, then 6300, then 7300.
                nowValue = (long)(value * (mMaxMoney - mMinMoney)) / mStepMinMoney * mStepMinMoney + mMinMoney;
            }
                mTakeMoney = nowValue;
                HandleSliderValueChanged();
                HandleChangeButtonClolor();
                HandleMarkBarSizeDelta(value);
        }
       
    }
    private void HandleColsePageEvent()
    {
        SoundManager.GetInstance().Play_SE(CommonSound.CLICK);
        UIManager.HidePage(UIManager.TakeCoinPagePath);
    }
    #region 打开界面初始化数据
    /// <summary>
    /// Sets up the page for one opening. When adding chips, the minimum is raised to minLimit. The
    /// maximum is maxMoney or, in the clamped cases, the smaller of maxMoney and allmoney. The
    /// starting amount is the smaller of allmoney and maxMoney, raised to at least minMoney. When
    /// sendMess is true, a CS_OPEN_INPUT_MONEY request is sent with the game id and chairId.
    /// </summary>
    public void HandleOpenCoinPageEvent(long allmoney, long minMoney, long maxMoney, string gameId, string roomId, int openType, int chairId = -1, bool sendMess = true, long minLimit = 0)
    {
        mRoomId = roomId;
        mGameId = gameId;
        mOpenType = openType;
        mChairId = chairId;
        mAllMoney = allmoney;
        mMinMoney = minMoney;
        if (openType == OPENTYPE_ADDCHIPS && minLimit > mMinMoney) { mMinMoney = minLimit; }
        // For a non-live login with money allowed, the maximum may exceed the balance, which later
        // makes the button offer buying; otherwise it is capped at allmoney.
        if (!LoginManager.GetInstance().IsLiveLogin && LoginManager.GetInstance().AllowMoney())
        {
            mMaxMoney = maxMoney;
            //划分是不是冲线的app
            if (Application.identifier == LoginManager.NORMAL_APP_LIVE_ID||openType==OPENTYPE_ADDCHIPS) {
                mMaxMoney = allmoney < maxMoney ? allmoney : maxMoney;
            }
        }
        else
        {
            mMaxMoney = allmoney < maxMoney ? allmoney : maxMoney;
        }
        // Derived from the maxMoney argument, not from the clamped mMaxMoney: a maxMoney of 20000
        // gives a step of 100.
        mStepMinMoney = maxMoney / 200;
        mMinMaxText.text = LocManager.GetInstance().GetText(GeneralTextId.KEY_TAKEMONEY_MIN_MAX_NOTICE) +WelrovoUtils.CountByDot(minMoney) + "/" + WelrovoUtils.CountByDot(maxMoney);
        mTakeMoney = allmoney > maxMoney ? maxMoney : allmoney;
        if (mTakeMoney < minMoney) {
            mTakeMoney = minMoney;
        }
        // The shown balance excludes minLimit, which is zero unless the caller passes one.
        mAllMoneyText.text = WelrovoUtils.CountByDot(allmoney-minLimit);


        mAddSubFrameCount = Time.frameCount;
        // An empty or inverted range closes the page before any display update, which also keeps
        // positive the range that HandleMarkBarSizeDelta divides by.
        if (mMaxMoney <= mMinMoney)
        {
            UIManager.HidePage(UIManager.TakeCoinPagePath);
            return;
        }
        HandleSliderValueChanged();
        HandleMarkBarSizeDelta();
        HandleChangeButtonClolor();
        if (sendMess)
        {
            ClientProto.CS_OPEN_INPUT_MONEY cmdMod = new ClientProto.CS_OPEN_INPUT_MONEY();
            cmdMod.cmd = 87;
            cmdMod.gameid = gameId;
            cmdMod.sitNum = chairId;
            string cmd = JsonUtility.ToJson(cmdMod);
            NetManager.Send(cmd);
        }
    }
    #endregion

    private void Update()
    {
    }
    private void HandleBuyAndOkEvent() {
        SoundManager.GetInstance().Play_SE(CommonSound.CLICK);
        // mIsBuyNow is true when the amount exceeds the balance. That path opens a bank page
        // instead of sending a take-in request, and it does nothing for a live login or when money
        // is not allowed.
        if (mIsBuyNow)
        {
            if (LoginManager.GetInstance().IsLiveLogin || !LoginManager.GetInstance().AllowMoney())
            {
            }
            else
            {
                // The bank page opens on any app other than NORMAL_APP_LIVE_ID, or on the Windows
                // player. IsBankRequireRule picks between the vertical bank page component and the
                // standard one.
                if (Application.identifier != LoginManager.NORMAL_APP_LIVE_ID || Application.platform == RuntimePlatform.WindowsPlayer)
                {
                    GameObject bankObj = UIManager.ShowPage(UIManager.BankPagePath, false);
                    if (bankObj != null)
                    {
                        if (LoginManager.IsBankRequireRule)
                        {
                            UIBankPageForVertical bankPage = bankObj.GetComponent<UIBankPageForVertical>();
                            if (bankPage != null)
                            {
                                bankPage.OpenBankPage(true, false, mRoomId, false);
                            }
                        }
                        else
                        {
                            UIBankPage bankPage = bankObj.GetComponent<UIBankPage>();
                            if (bankPage != null)
                            {
                                bankPage.OpenBankPage(true, false, mRoomId);
                            }
                        }
                    }
                }
            }
        }
        else
        {
            // If either game root reports a player already at mChairId, a tip is shown and the
            // page closes without sending anything.
            if (UIGame4Root.GetInstance() != null && UIGame4Root.GetInstance().ExPlayer(mChairId))
            {
                UIGame4Root.GetInstance().OnHaveTipsPage(LocManager.GetInstance().GetText(GeneralTextId.KEY_SEAT_HAVE_PLAYER));
                UIManager.HidePage(UIManager.TakeCoinPagePath);
                return;
            }
            if (UIGame5Root.GetInstance() != null && UIGame5Root.GetInstance().ExPlayer(mChairId))
            {
                UIGame5Root.GetInstance().OnHaveTipsPage(LocManager.GetInstance().GetText(GeneralTextId.KEY_SEAT_HAVE_PLAYER));
                UIManager.HidePage(UIManager.TakeCoinPagePath);
                return;
            }
            if (mOpenType == OPENTYPE_SITDOWN)
            {
                // UIGame5Root.OnWaitVisitNetChairId(true) is called when that root exists, before
                // the sit-down request is sent with the chair, the room and the amount.
                if (UIGame5Root.GetInstance() != null)
                {
                    UIGame5Root.GetInstance().OnWaitVisitNetChairId(true);
                }
				ClientProto.CS_CMD_ROOM_SITDOWN sitDownParam = new ClientProto.CS_CMD_ROOM_SITDOWN();
				sitDownParam.cmd = 29;
				sitDownParam.body = new ClientProto.CS_CMD_ROOM_SITDOWN_body();
				sitDownParam.body.chair = mChairId;
				sitDownParam.body.roomid = mRoomId;
				sitDownParam.body.takeInJetton = mTakeMoney;
				string cmdSitDown = JsonUtility.ToJson(sitDownParam);
				NetManager.Send(cmdSitDown);
			}
			else if (mOpenType == OPENTYPE_ENTER_ROOM) {
				Debug.LogError("SendRoomEnter:"+DateTime.Now.Second+":"+DateTime.Now.Millisecond);
				LobbyManager.GetInstance().JoinFixRoom(mGameId, mRoomId,mTakeMoney);
			}
			else if (mOpenType == OPENTYPE_ADDCHIPS)
			{
				LobbyManager.GetInstance().RoomContinue(mGameId, mTakeMoney);
			}
            UIManager.HidePage(UIManager.TakeCoinPagePath);
        }
    }
    #region 拖拽值改变滑动条数值
    //拖动条滑动的值被改变
    public void HandleMarkBarSizeDelta(float value)
    {

        // The drag mark's width is the given fraction of the scrollbar's width, and its height is
        // kept: 0.5 on a bar 400 wide gives 200.
        this.mDragMark.GetComponent<RectTransform>().sizeDelta = new Vector2(value * mTakeScrollBar.GetComponent<RectTransform>().sizeDelta.x, mDragMark.GetComponent<RectTransform>().sizeDelta.y);
    }
    //横向条的值变化时
    private void HandleMarkBarSizeDelta()
    {
        mAddSubFrameCount = Time.frameCount;
        // Maps the amount to a 0..1 fraction of the range: with min 1000 and max 20000, a take of
        // 10500 gives 0.5.
        float nowValue = (float)((double)(mTakeMoney - mMinMoney) / (double)(mMaxMoney - mMinMoney));
        Debug.LogError("nowValue:" + nowValue);
        mTakeScrollBar.value = nowValue;
        HandleMarkBarSizeDelta(nowValue);
    }
    #endregion
    #region 适时改变买入按钮颜色
    //按钮颜色
    private void HandleChangeButtonClolor()
    {
        if (mTakeMoney > mAllMoney)
        {
            mIsBuyNow = true;
        }
        else
        {
            mIsBuyNow = false;
        }
        if (mIsBuyNow)
        {
            // The buy sprite and label appear only when buying is possible. Otherwise the button
            // is grayed with the add label, and pressing it does nothing.
            if (!LoginManager.GetInstance().IsLiveLogin && LoginManager.GetInstance().AllowMoney())
            {
                mBuyBtn.GetComponent<Image>().sprite = mBuySprite;
                mBuyBtnText.text = LocManager.GetInstance().GetText(GeneralTextId.KEY_TAKECOIN_BTN_BUY);
            }
            else
            {
                mBuyBtn.GetComponent<Image>().sprite = mGraySprite;
                mBuyBtnText.text = LocManager.GetInstance().GetText(GeneralTextId.KEY_TAKECOIN_BTN_ADD);
            }
        }
        else
        {
            mBuyBtn.GetComponent<Image>().sprite = mAddSprite;
            mBuyBtnText.text = LocManager.GetInstance().GetText(GeneralTextId.KEY_TAKECOIN_BTN_ADD);
        }
    }
    #endregion
    #region 数值改变，文字改变
    private void HandleSliderValueChanged()
    {
        mTakeMoneyText.text = WelrovoUtils.CountByDot(mTakeMoney);
    }
    #endregion
    #region 调用数字键盘处理结果
    public void HandlerInputOkEvent(long nowValue) {
        mTakeMoney = nowValue;
        // Keypad input is clamped into the range, so an empty entry arrives as zero and becomes
        // mMinMoney. Unlike the scrollbar value, it is not snapped to the step.
        if (mTakeMoney >= mMaxMoney)
        {
            mTakeMoney = mMaxMoney;
        }
        if (mTakeMoney <= mMinMoney)
        {
            mTakeMoney = mMinMoney;
        }
        mAddSubFrameCount = Time.frameCount;
        HandleSliderValueChanged();
        HandleMarkBarSizeDelta();
        HandleChangeButtonClolor();
    }
    #endregion
    //可以拖动点啊点
    public void OnHandleSliderPointerDownEvent(PointerEventData eventDataDrag)
    {
        Debug.LogError("eventDataDrag:" + eventDataDrag.delta + ":" + eventDataDrag.position + ":" + eventDataDrag.pressPosition + ":" + eventDataDrag.scrollDelta);
        // Forwards the press to the scrollbar's drag handling, so pressing the bar moves the
        // handle to that point and raises HandleScorllBarEvent.
        mTakeScrollBar.OnDrag(eventDataDrag);
    }
    private void OnDisable()
    {
    }
    private void OnEnable()
    {
    }
}
