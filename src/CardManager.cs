/*
 * Drives the local player's hand and action controls at a Big Two table. Callers push game state
 * in through public methods such as ShowMyInfo, StartMyTurn, ShowPlayedCards, ShowPass and
 * ResetRound. Player input comes back through card presses and drags (OnCardDown, OnCardEnter,
 * Update), the stored-group and combination buttons, and the Hint, Play, Pass and Group buttons.
 * Hand analysis and selection are delegated to the CardDataManager singleton, and after each
 * selection change RefreshPlayButton asks it whether the raised cards beat the last play held in
 * type and arrayT. Play and Pass serialize a CS_SUBS_SEND_BET to JSON for
 * UIManager.SendGameMessage. Every widget field except numImg has an S-suffixed twin, and the
 * methods usually update both.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.EventSystems;
using Big2Proto;

/// <summary>
/// Holds the turn state shared by the handlers: mySendCard, mustHaveCard, type, copyType and
/// arrayT, the selection lists UpCard and cardList, and the countdown fields advanced by
/// UpdateCountdown.
/// </summary>
public class CardManager : MonoBehaviour {

    /// <summary>
    /// Hint button. Its child named Mask is shown while the button is disabled (SetHintEnabled), so
    /// the child must exist or the lookup throws.
    /// </summary>
    [SerializeField]
    private Button hint;
    /// <summary>
    /// Play button, enabled only through SetPlayEnabled. RefreshPlayButton decides its state after
    /// every selection change.
    /// </summary>
    [SerializeField]
    private Button play;
    /// <summary>
    /// 放弃出牌
    /// </summary>
    [SerializeField]
    private Button pass;
    /// <summary>
    /// 手牌
    /// </summary>
    [SerializeField]
    private Transform cardNormal;
    /// <summary>
    /// 组合卡组
    /// </summary>
    [SerializeField]
    private Transform groupCard;
    /// <summary>
    /// 5组牌按钮
    /// </summary>
    [SerializeField]
    private Button group;
    /// <summary>
    /// 按钮
    /// </summary>
    [SerializeField]
    private GameObject[] objButton;
    /// <summary>
    /// 按钮父物体
    /// </summary>
    [SerializeField]
    private GameObject BtnS;

    /// <summary>
    /// 上一手出的牌
    /// </summary>
    [SerializeField]
    private GameObject FivCard;
    /// <summary>
    /// 倒计时文字
    /// </summary>
    [SerializeField]
    private GameObject passTitle;
    /// <summary>
    /// 使用 头像 、金额、名字  _头像始终显示 剩余没出牌的数量
    /// 头像 
    /// </summary>
    [SerializeField]
    private Image head;
    /// <summary>
    /// 我的金额
    /// </summary>
    [SerializeField]
    private Text stakes;
    /// <summary>
    /// 我的输赢金额
    /// </summary>
    [SerializeField]
    private Text myBet;
    /// <summary>
    /// 我的名字
    /// </summary>
    [SerializeField]
    private Text myName;
    /// <summary>
    /// 头像cd
    /// </summary>
    [SerializeField]
    private GameObject headCD;
    /// <summary>
    /// 头像遮罩层
    /// </summary>
    [SerializeField]
    private GameObject headMask;
    /// <summary>
    /// Pass表情
    /// </summary>
    [SerializeField]
    private GameObject ImgPass;
    /// <summary>
    /// wait表情
    /// </summary>
    [SerializeField]
    private GameObject ImgWait;
    /// <summary>
    /// 上下分表情
    /// </summary>
    [SerializeField]
    private GameObject ImgCoin;
    /// <summary>
    /// 座位号
    /// </summary>
    [SerializeField]
    private Image imgSit;
    /// <summary>
    /// 数字
    /// </summary>
    [SerializeField]
    private Sprite[] numImg;
    /// <summary>
    /// 箭头
    /// </summary>
    [SerializeField]
    private Image Arrow;
    /// <summary>
    /// 玩家头像按钮
    /// </summary>
    [SerializeField]
    private Button mHeadButton;
    /// <summary>
    /// 必须出的牌
    /// </summary>
    [SerializeField]
    private GameObject mMustCardTitle;
    /// <summary>
    /// 出牌方向箭头
    /// </summary>
    [SerializeField]
    private GameObject arrowImg;
    /// <summary>
    /// 手牌数量--带牌框
    /// </summary>
    [SerializeField]
    private GameObject cardNum;
    /// <summary>
    /// 对话框
    /// </summary>
    [SerializeField]
    private UIGame14Talk mTalk;
    /// <summary>
    /// Cards left in the hand. DealCards, ShowMyInfo, ShowPlayedCards and SetMyCardNum set it, and
    /// ShowInGame returns early while it is 0.
    /// </summary>
    [HideInInspector]
    public int myCardNum;
    /// <summary>
    /// From here on, each field is the S-set counterpart of the widget above with the same base
    /// name. Most methods apply the same change to both sets. headCDS alone receives the countdown
    /// colour, and SetSButtonsActive touches only the S buttons.
    /// </summary>
    [SerializeField]
    private Button hintS;
    [SerializeField]
    private Button playS;
    [SerializeField]
    private Button passS;
    [SerializeField]
    private Transform cardNormalS;
    [SerializeField]
    private Transform groupCardS;
    [SerializeField]
    private Button groupS;
    [SerializeField]
    private GameObject[] objButtonS;
    [SerializeField]
    private GameObject BtnSS;
    [SerializeField]
    private GameObject FivCardS;
    [SerializeField]
    private GameObject passTitleS;
    [SerializeField]
    private Image headS;
    [SerializeField]
    private Text stakesS;
    [SerializeField]
    private Text myBetS;
    [SerializeField]
    private Text myNameS;
    [SerializeField]
    private GameObject headCDS;
    [SerializeField]
    private GameObject headMaskS;
    [SerializeField]
    private GameObject ImgPassS;
    [SerializeField]
    private GameObject ImgWaitS;
    [SerializeField]
    private GameObject ImgCoinS;
    [SerializeField]
    private Image imgSitS;
    [SerializeField]
    private Image ArrowS;
    [SerializeField]
    private Button mHeadButtonS;
    [SerializeField]
    private GameObject mMustCardTitleS;
    [SerializeField]
    private GameObject cardNumS;
    [SerializeField]
    private UIGame14Talk mTalkS;
    [SerializeField]
    private GameObject arrowImgS;

    /// <summary>
    /// Runs from 0 to 13 across successive DealCards calls and goes back to 0 after the thirteenth
    /// card.
    /// </summary>
    private int dealCardNum;// 发牌的位置
    /// <summary>
    /// Seconds left on the head ring. UpdateCountdown lowers it by Time.deltaTime each frame and
    /// stops the countdown at or below 0.
    /// </summary>
    private float countD;
    /// <summary>
    /// Divisor for the ring's fill amount, taken from waitTime in whole seconds.
    /// </summary>
    private float originalTime;
    /// <summary>
    /// Accumulates frame time. Each time it reaches 1 second it is reset and timeD drops by one.
    /// </summary>
    private float time;
    /// <summary>
    /// While true, UpdateCountdown advances the head countdown every frame. ShowPass(true),
    /// ShowPlayedCards and the countdown reaching zero clear it.
    /// </summary>
    private bool gameStar;
    /// <summary>
    /// This player's table stake from the status message. UpDownCoin receives it as the starting
    /// value for the stake roll.
    /// </summary>
    private long myStakes;
    /// <summary>
    /// Account coin minus the table stake, truncated to int. Only the profile page receives it.
    /// </summary>
    private int myAllStakes;
    /// <summary>
    /// True from StartMyTurn until a play, a pass or a round reset. RefreshPlayButton will not
    /// enable Play unless it is set.
    /// </summary>
    private bool mySendCard;
    /// <summary>
    /// Compulsory card, already converted by TheStartOver, or 0 for none. Hint uses it in place of
    /// a type-based search.
    /// </summary>
    private int mustHaveCard;
    /// <summary>
    /// Resting y of a hand card. CancelCardMove treats a card at exactly this y as lowered and
    /// every other y as raised.
    /// </summary>
    private float initYValue;
    /// <summary>
    /// True while a drag that began on a card is in progress. OnCardEnter collects cards only while
    /// it is set.
    /// </summary>
    private bool isHold;
    /// <summary>
    /// Set by a card press. Update needs it before a new touch can start a drag.
    /// </summary>
    private bool isCard;
    /// <summary>
    /// Whole seconds written into the {TIME} placeholder. It starts at countD and drops by one per
    /// elapsed second.
    /// </summary>
    private float timeD;


    /// <summary>
    /// Shows the play, hint and pass buttons and their parent object in both sets, the same steps
    /// as ShowButtons.
    /// </summary>
    public void baan()
    {
        play.gameObject.SetActive(true);
        hint.gameObject.SetActive(true);
        pass.gameObject.SetActive(true);
        BtnS.SetActive(true);
        playS.gameObject.SetActive(true);
        hintS.gameObject.SetActive(true);
        passS.gameObject.SetActive(true);
        BtnSS.SetActive(true);
    }
    /// <summary>
    /// 重置牌组颜色
    /// </summary>
    public void babr()
    {
        // Paints the ImgBtn of all five combination buttons opaque black. This is the unselected
        // look that CardMoveGroup replaces with white for the chosen button.
        for (int i = 0; i < 5; i++)
        {
            objButton[i].transform.Find("ImgBtn").GetComponent<Image>().color = new Color(0, 0, 0, 1);
            objButtonS[i].transform.Find("ImgBtn").GetComponent<Image>().color = new Color(0, 0, 0, 1);
        }
    }
    /// <summary>
    /// 给手牌组绑定事件
    /// </summary>
    void OnEnable()
    {
        // Subscribes CardMoveDown to the thirty images under groupCard: groups named 1 to 6, each
        // holding Image1 to Image5. A missing child makes Find return null and the chained lookup
        // throw.
        Debug.Log("进入 ON ABLE ++++");
        for (int i = 1; i <= 6; i++)
        {
            for (int j = 1; j <= 5; j++)
            {
                EventTriggerListener.Get(groupCard.Find((i).ToString()).Find("Image" + j).gameObject).onClick += CardMoveDown;
            }
        }
        // OnDisable removes exactly these listeners, so each enable/disable pair leaves one
        // subscription per control.
        play.onClick.AddListener(Play);
        group.onClick.AddListener(Group);
        hint.onClick.AddListener(Hint);
        pass.onClick.AddListener(Pass);

        // The head button is optional, so both subscription and removal are guarded by a null
        // check.
        if(mHeadButton != null)
        {
            mHeadButton.onClick.AddListener(mHandleHeadIconButtonClick);
        }
        for (int i = 1; i <= 6; i++)
        {
            for (int j = 1; j <= 5; j++)
            {
                EventTriggerListener.Get(groupCardS.Find((i).ToString()).Find("Image" + j).gameObject).onClick += CardMoveDown;
            }
        }
        playS.onClick.AddListener(Play);
        groupS.onClick.AddListener(Group);
        hintS.onClick.AddListener(Hint);
        passS.onClick.AddListener(Pass);

        if (mHeadButtonS != null)
        {
            mHeadButtonS.onClick.AddListener(mHandleHeadIconButtonClick);
        }

    }

    private void Start()
    {
        // Loads the pass-title template with its {TIME} placeholder once. UpdateCountdown
        // substitutes the seconds into it and reloads it every second.
        strPassTitle = RenteZo<LocManager>.GetInstance().GetText(Big2TextId.KEY_GAME14_PassTitle);
    }

    /// <summary>
    /// 判断滑动事件
    /// </summary>
    private void Update()
    {
        // The countdown advances every frame before touches are examined, whether or not a finger
        // is down.
        UpdateCountdown();
        // Only the first touch is examined. With no touch at all the drag state stays unchanged.
        if (Input.touchCount > 0)
        {
            if (isCard)
            {
                // A drag selection starts only if a card was touched first (isCard set by
                // OnCardDown/baca).
                if (Input.GetTouch(0).phase == TouchPhase.Began)
                {
                    isHold = true;
                }
            }
            //手指抬起时
            if ((isHold &&
                Input.GetTouch(0).phase == TouchPhase.Ended) ||
                Input.GetTouch(0).phase == TouchPhase.Canceled
                )
            {
                isHold = false;
                isCard = false;
                CancelCardMove();
                cardList.Clear();
            }

        }
    }
    /// <summary>
    /// 取消监听
    /// </summary>
    void OnDisable()
    {
        // Undoes every subscription made in OnEnable for both sets, using the same name lookups,
        // so the same children must still exist.
        for (int i = 1; i <= 6; i++)
        {
            for (int j = 1; j <= 5; j++)
            {
                EventTriggerListener.Get(groupCard.Find((i).ToString()).Find("Image" + j).gameObject).onClick -= CardMoveDown;
            }
        }
        play.onClick.RemoveListener(Play);
        group.onClick.RemoveListener(Group);
        hint.onClick.RemoveListener(Hint);
        pass.onClick.RemoveListener(Pass);

        if (mHeadButton != null)
        {
            mHeadButton.onClick.RemoveListener(mHandleHeadIconButtonClick);
        }

        for (int i = 1; i <= 6; i++)
        {
            for (int j = 1; j <= 5; j++)
            {
                EventTriggerListener.Get(groupCardS.Find((i).ToString()).Find("Image" + j).gameObject).onClick -= CardMoveDown;
            }
        }
        playS.onClick.RemoveListener(Play);
        groupS.onClick.RemoveListener(Group);
        hintS.onClick.RemoveListener(Hint);
        passS.onClick.RemoveListener(Pass);
        if (mHeadButtonS != null)
        {
            mHeadButtonS.onClick.RemoveListener(mHandleHeadIconButtonClick);
        }
    }

    /// <summary>
    /// Shows the round result. A negative winJetton picks Arrows[1], and zero or more picks
    /// Arrows[0]. totalJetton is stored in mRoomMember for the profile page, and UpDownCoin is
    /// started with myStakes as the old value. myStakes itself is left unchanged.
    /// </summary>
    public void ShowWinJetton(int winJetton , int totalJetton)
    {
        myBet.text = winJetton.ToString();
        mRoomMember.jetton = totalJetton;
        if (winJetton < 0)
        {
            Arrow.sprite = UIGame14Root.GetInstance().Arrows[1];
            ArrowS.sprite = UIGame14Root.GetInstance().Arrows[1];
        } else
        {
            Arrow.sprite = UIGame14Root.GetInstance().Arrows[0];
            ArrowS.sprite = UIGame14Root.GetInstance().Arrows[0];
        }
        StartCoroutine(UpDownCoin(true, winJetton, totalJetton, myStakes));

    }
    /// <summary>
    ///  Hint status
    /// </summary>
    public void SetHintEnabled(bool enabled)
    {
        // Disabling shows the Mask overlay and switches off the Button component, so the button
        // stays visible but ignores clicks. Enabling reverses both for the two sets.
        hint.transform.Find("Mask").gameObject.SetActive(!enabled);
        hint.GetComponent<Button>().enabled = enabled;

        hintS.transform.Find("Mask").gameObject.SetActive(!enabled);
        hintS.GetComponent<Button>().enabled = enabled;
    }

    /// <summary>
    ///  Hint status
    /// </summary>
    public void babw(bool enabled)
    {
        // Same two steps as SetHintEnabled, applied to hint and hintS.
        hint.transform.Find("Mask").gameObject.SetActive(!enabled);
        hint.GetComponent<Button>().enabled = enabled;

        hintS.transform.Find("Mask").gameObject.SetActive(!enabled);
        hintS.GetComponent<Button>().enabled = enabled;
    }

    /// <summary>
    /// 发送放弃PASS的消息
    /// </summary>
    void Pass()
    {
        // Builds a PASS bet with play type CT_INVALID and a null card list, serializes it with
        // JsonUtility and sends it with the same command, "14" and 3 arguments that SendPutCard
        // uses. No local state or button changes here.
        Debug.Log("向服务器发送了PASS");
        Big2Proto.CS_SUBS_SEND_BET pass = new Big2Proto.CS_SUBS_SEND_BET();
        pass.betType = enTPBetState.enTPBetState_PASS;
        pass.playCardType = enCTType.CT_INVALID;//tPPlayCardType 为 pass时传 CT_INVALID
        pass.cardList = null;
        string jsonrequestMatch = JsonUtility.ToJson(pass);
        UIManager.SendGameMessage(ServerCmd.CMD_GAME_MESSAGE, "14", 3, jsonrequestMatch);

    }
    /// <summary>
    /// 显示头像倒计时
    /// </summary>
    /// <param name="useTime"></param>
    /// <param name="waitTime"></param>
    public void ShowHeadCountdown(int useTime ,int waitTime)
    {
        Debug.Log("显示头像倒计时    总时间为" + waitTime + "当前已经用了" + useTime);
        headCD.SetActive(true);
        headCDS.SetActive(true);
        // Both arguments are milliseconds divided as ints before the float conversion, so 14500
        // becomes 14. countD starts at useTime, originalTime at waitTime, timeD copies countD, and
        // gameStar lets UpdateCountdown begin.
        countD = useTime / 1000;
        originalTime = waitTime / 1000;
        timeD = countD;
        gameStar = true;
    }
    /// <summary>
    /// Pass按钮
    /// </summary>
    /// <param name="passed"></param>
    public void ShowPass(bool passed)
    {
        // Ends this player's turn: hides the turn arrows, clears mySendCard, hides the pass title
        // and head rings, and disables Hint, Pass and Play. Only passed true stops the countdown
        // and restores the green ring colour. With false the countdown keeps running behind the
        // hidden rings.
        arrowImgS.SetActive(false);
        arrowImg.SetActive(false);
        mySendCard = false;
        if (passed)
        {
            gameStar = false;
            headCDS.GetComponent<Image>().color = new Color(0.16f, 1f, 0.01f);
            countD = 0;
        }

        ImgPass.SetActive(passed);
        passTitle.SetActive(false);
        headCD.SetActive(false);

        ImgPassS.SetActive(passed);
        passTitleS.SetActive(false);
        headCDS.SetActive(false);
        SetHintEnabled(false);
        SetPassEnabled(false);
        SetPlayEnabled(false);
    }
    /// <summary>
    /// Pass按钮
    /// </summary>
    /// <param name="passed"></param>
    public void baar(bool passed)
    {
        // Same steps as ShowPass: turn arrows hidden, turn ended, countdown stopped only when
        // passed is true, and all three action buttons disabled.
        arrowImgS.SetActive(false);
        arrowImg.SetActive(false);
        mySendCard = false;
        if (passed)
        {
            gameStar = false;
            headCDS.GetComponent<Image>().color = new Color(0.16f, 1f, 0.01f);
            countD = 0;
        }

        ImgPass.SetActive(passed);
        passTitle.SetActive(false);
        headCD.SetActive(false);

        ImgPassS.SetActive(passed);
        passTitleS.SetActive(false);
        headCDS.SetActive(false);
        SetHintEnabled(false);
        SetPassEnabled(false);
        SetPlayEnabled(false);
    }
    /// <summary>
    /// 隐藏手牌
    /// </summary>
    /// <param name="active"></param>
    public void SetHandCardsActiveAlt(bool active , int count = 13)
    {
        // Toggles the first count hand cards of both sets. A count above the number of children
        // makes GetChild throw.
        for (int i = 0; i < count; i++)
        {
            cardNormal.transform.GetChild(i).gameObject.SetActive(active);
            cardNormalS.transform.GetChild(i).gameObject.SetActive(active);
        }
    }
    /// <summary>
    /// 隐藏手牌
    /// </summary>
    /// <param name="active"></param>
    public void SetHandCardsActive(bool active, int count = 13)
    {
        // Same loop as SetHandCardsActiveAlt. count defaults to the full 13-card hand.
        for (int i = 0; i < count; i++)
        {
            cardNormal.transform.GetChild(i).gameObject.SetActive(active);
            cardNormalS.transform.GetChild(i).gameObject.SetActive(active);
        }
    }
    /// <summary>
    /// 重置按钮状态
    /// </summary>
    public void ShowButtons()
    {

        // Makes the action buttons and their parents visible. Whether each button is clickable is
        // set separately by the Set...Enabled methods.
        play.gameObject.SetActive(true);
        hint.gameObject.SetActive(true);
        pass.gameObject.SetActive(true);
        BtnS.SetActive(true);
        playS.gameObject.SetActive(true);
        hintS.gameObject.SetActive(true);
        passS.gameObject.SetActive(true);
        BtnSS.SetActive(true);

    }

    /// <summary>
    /// Same conversion as ShowHeadCountdown: milliseconds are divided as ints, so 9999 ms yields 9
    /// seconds on the ring.
    /// </summary>
    public void ShowHeadCountdownAlt(int useTime , int waitTime)
    {
        Debug.Log("显示头像倒计时    总时间为" + waitTime + "当前已经用了" + useTime);
        headCD.SetActive(true);
        headCDS.SetActive(true);
        countD = useTime / 1000;
        originalTime = waitTime / 1000;
        timeD = countD;
        gameStar = true;
    }
    /// <summary>
    /// 按钮状态总开关
    /// </summary>
    /// <param name="active"></param>
    public void SetSButtonsActive(bool active ) {
            // Only the S-set play, hint and pass buttons are toggled. The other set and both
            // button parents keep their state.
            playS.gameObject.SetActive(active);
            hintS.gameObject.SetActive(active);
            passS.gameObject.SetActive(active);
    }
    /// <summary>
    /// 按钮状态总开关
    /// </summary>
    /// <param name="active"></param>
    public void babo(bool active)
    {
        // Same as SetSButtonsActive: only the S-set play, hint and pass buttons change.
        playS.gameObject.SetActive(active);
        hintS.gameObject.SetActive(active);
        passS.gameObject.SetActive(active);
    }
    /// <summary>
    /// 手牌事件
    /// </summary>
    /// <param name="obj"></param>
    /// <param name="eventData"></param>
    void CardMoveDown(GameObject obj, PointerEventData eventData)
    {
        // Handles a click on one of the stored-group images. The currently raised group is lowered
        // first, then the clicked image's parent name (1 to 6) selects the group to raise in
        // CardDataManager.
        Debug.Log("点击组合卡组111111111111111111111");
        
        RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(BigTwoSoundId.BigTwo_HandUpCard));
        //判断当前手牌总牌面的图片 获取他的父物体名称 当做遍历HandCard中的
        UpCard.Clear();
        // GroupCardDown must run before GroupClickDownUpCard so that only the newly clicked group
        // ends up raised.
        CardDataManager.GetInstance().GroupCardDown();
        // The parent name must parse as an int for DownUpCardGourp below, otherwise int.Parse
        // throws.
        string name = obj.transform.parent.name;
        Debug.Log("name:" + name + "父物体" + obj.transform.parent.parent.name);
        // The group object is looked up under groupCard by that name, even for clicks that came
        // from groupCardS.
        CardDataManager.GetInstance().GroupClickDownUpCard(groupCard.Find(name).gameObject);

        CardDataManager.GetInstance().DownUpCardGourp(int.Parse(name));
        // After the indices are rebuilt, the combination highlights are cleared and Play is
        // re-evaluated for the new raised set.
        CardDataManager.GetInstance().ResetIndex();

        ResetGroupColors();
        RefreshPlayButton();

    }

    /// <summary>
    /// 玩家头像按钮
    /// </summary>
    private void mHandleHeadIconButtonClick()
    {
        // Opens the profile page without checking game state. The page receives mRoomMember,
        // filled by ShowMyInfo and the win methods, and myAllStakes. A missing page or component
        // is skipped.
        RenteZo<SoundManager>.GetInstance().Play_SE(CommonSound.CLICK);

        GameObject view = UIManager.ShowPage(UIManager.GAME14_PROFILE_PAGE_PATH, false);

        if (view != null)
        {
            Game14ProfilePage mUI = view.GetComponent<Game14ProfilePage>();

            if (mUI != null)
            {
                // 头像信息
                mUI.ShowProfile(this.mRoomMember, myAllStakes);
            }
        }

    }
    /// <summary>
    /// Positions the first num cards of both hands. true stacks them hidden as the deal pile, and
    /// false lays them out in their final places at once.
    /// </summary>
    void ResetHandCards(bool status , int num = 13)
    {
        // Pile state: each card is hidden with a z scale of 0 at y 170 (y 780 for the S set), the
        // start point that DisplayCard animates from.
        if (status)
        {
            for (int i = 0; i < num; i++)
            {
                cardNormal.GetChild(i).gameObject.SetActive(false);
                cardNormal.GetChild(i).localScale = new Vector3(1, 1, 0);
                cardNormal.GetChild(i).localPosition = new Vector3(-46f, 170, 0);
                cardNormalS.GetChild(i).gameObject.SetActive(false);
                cardNormalS.GetChild(i).localScale = new Vector3(1, 1, 0);
                cardNormalS.GetChild(i).localPosition = new Vector3(-46f, 780, 0);
            }
        }
        else
        {
            // Final layout: x = -342 + 44·i in the main set and -455 + 70·i in the S set, so card
            // 12 sits at 186 and 385.
            cardNormal.gameObject.SetActive(true);
            cardNormalS.gameObject.SetActive(true);
            for (int i = 0; i < num; i++)
            {
                cardNormal.GetChild(i).localScale = new Vector3(1, 1, 1);
                cardNormal.GetChild(i).localPosition = new Vector3(-342 + i * 44, 0, 0);
                cardNormal.GetChild(i).gameObject.SetActive(true);
                Debug.Log("当前显示的牌为" + i);

                cardNormalS.GetChild(i).localScale = new Vector3(1, 1, 1);
                cardNormalS.GetChild(i).localPosition = new Vector3(-455 + i * 70, 0, 0);
                cardNormalS.GetChild(i).gameObject.SetActive(true);
            }
            Debug.Log("每局开始时第一次收到该谁出牌的消息 则要重置一下 牌组状态  当前手牌为" + num);
            // Clearing cardIndex and calling CancelUp drops any selection left from an earlier
            // hand before the rebuilt hand is used, and the group button is hidden.
            CardDataManager.GetInstance().cardIndex.Clear();
            CardDataManager.GetInstance().CancelUp();
            group.gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// 顺序发牌
    /// </summary>
    /// <returns></returns>
    public IEnumerator enr()
    {
        // Waits for one DealCards step. Each step deals exactly one card, so a full hand needs
        // thirteen calls.
        yield return StartCoroutine(DealCards());
    }
    /// <summary>
    /// 顺序发牌
    /// </summary>
    /// <returns></returns>
    public IEnumerator baat()
    {
        // Same as enr: one card per call, and the thirteenth call finishes the deal.
        yield return StartCoroutine(DealCards());
    }

    /// <summary>
    /// 发牌
    /// </summary>
    /// <returns></returns>
    private IEnumerator DealCards()
    {
        // Reveals card dealCardNum, then counts it. Example: the seventh call shows index 6 and
        // leaves the counter at 7.
        DisplayCard(dealCardNum);
        dealCardNum++;

        // On the thirteenth card the routine waits 1 s, longer than the 0.5 s move. It then sorts
        // the hand, shows the buttons, rebuilds the combination buttons, resets the counter and
        // shows 13 remaining.
        if (dealCardNum == 13)
        {
            yield return new WaitForSeconds(1.0f);
            RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(BigTwoSoundId.BigTwo_SortCard));
            CardDataManager.GetInstance().SortCard();
            ShowButtons();
            RefreshGroupButtons();
            dealCardNum = 0;

            cardNum.SetActive(true);
            cardNumS.SetActive(true);
            myCardNum = 13;
            ShowCardNum(myCardNum);
        }
    }
    /// <summary>
    /// 把一张牌移到手牌中的位置
    /// </summary>
    /// <param name="index"></param>
    private void DisplayCard(int index)
    {
        // Target x matches the ResetHandCards(false) layout. Index 3 goes to -342 + 132 = -210,
        // and in the S set to -455 + 210 = -245, over 0.5 s.
        Vector3 pos = new Vector3(-342f + index * 44, 0f, 0f);
        cardNormal.GetChild(index).gameObject.SetActive(true);
        cardNormal.GetChild(index).DOLocalMove(pos, 0.5f);
        Vector3 posS = new Vector3(-455f + index * 70, 0f, 0f);
        cardNormalS.GetChild(index).gameObject.SetActive(true);
        cardNormalS.GetChild(index).DOLocalMove(posS, 0.5f);
    }
    /// <summary>
    /// 隐藏手牌
    /// </summary>
    /// <param name="active"></param>
    public void baao(bool active)
    {
        // Shows or hides both hand and group containers. For either value of active, the wait mask
        // and wait icon of both sets are hidden.
        Debug.Log("当前是否显示我的手牌父物体" + active);
        cardNormal.gameObject.SetActive(active);
        groupCard.gameObject.SetActive(active);
        cardNormalS.gameObject.SetActive(active);
        groupCardS.gameObject.SetActive(active);
        headMask.SetActive(false);
        headMaskS.SetActive(false);
        ImgWait.SetActive(false);
        ImgWaitS.SetActive(false);
    }
    /// <summary>
    /// 隐藏手牌
    /// </summary>
    /// <param name="active"></param>
    public void enm(bool active)
    {
        // Same as baao: active drives the containers, and the wait visuals are always hidden.
        Debug.Log("当前是否显示我的手牌父物体" + active);
        cardNormal.gameObject.SetActive(active);
        groupCard.gameObject.SetActive(active);
        cardNormalS.gameObject.SetActive(active);
        groupCardS.gameObject.SetActive(active);
        headMask.SetActive(false);
        headMaskS.SetActive(false);
        ImgWait.SetActive(false);
        ImgWaitS.SetActive(false);
    }

    public void ShowInGame(bool inGame)
    {
        // In game with myCardNum 0, the method returns before anything changes, so a wait mask
        // shown by an earlier false call stays visible.
        if (inGame)
        {
            Debug.Log("我在游戏中 要判断游戏状态");
            if (myCardNum == 0)
            {
                return;
            }
            cardNum.SetActive(true);
            cardNumS.SetActive(true);
            ShowCardNum(myCardNum);
            headMask.SetActive(false);
            headMaskS.SetActive(false);
            ImgWait.SetActive(false);
            ImgWaitS.SetActive(false);
        }
        else
        {
            // Out of game: the card counter is hidden and the head mask and wait icon are shown in
            // both sets.
            Debug.Log("我不在游戏中");
            cardNum.SetActive(false);
            headMask.SetActive(true);
            ImgWait.SetActive(true);
            cardNumS.SetActive(false);
            headMaskS.SetActive(true);
            ImgWaitS.SetActive(true);
        }
    }

    public void baaj(bool inGame)
    {
        // Same branching as ShowInGame, including the early return when no card count is known
        // yet.
        if (inGame)
        {
            Debug.Log("我在游戏中 要判断游戏状态");
            if (myCardNum == 0)
            {
                return;
            }
            cardNum.SetActive(true);
            cardNumS.SetActive(true);
            ShowCardNum(myCardNum);
            headMask.SetActive(false);
            headMaskS.SetActive(false);
            ImgWait.SetActive(false);
            ImgWaitS.SetActive(false);
        }
        else
        {
            Debug.Log("我不在游戏中");
            cardNum.SetActive(false);
            headMask.SetActive(true);
            ImgWait.SetActive(true);
            cardNumS.SetActive(false);
            headMaskS.SetActive(true);
            ImgWaitS.SetActive(true);
        }
    }

    public void ShowMyInfo(ClientProto.AccountBaseInfo account, Big2Proto.SC_SUBS_GAME_STATUS status)
    {
        // Scans every chair for the logged-in player's id, and each match fills the profile
        // widgets. account.icon must parse as an int. SitNum is indexed charId + 1, so chair 0
        // shows SitNum[1].
        for (int i = 0; i < status.chairStatusList.Length; i++)
        {
            if (RenteZo<LoginManager>.GetInstance().GetAccountBaseInfo().id == status.chairStatusList[i].playerid)
            {
                myName.text = account.name;
                Debug.Log("11111111111111111111111111111111111");
                stakes.text = WelrovoUtils.CountByDot(status.chairStatusList[i].totalJetton);
                head.sprite = UIManager.GetHeadIconSprite(int.Parse(account.icon));
                imgSit.sprite = UIGame14Root.GetInstance().SitNum[status.chairStatusList[i].charId + 1];
                mMustCardTitle.SetActive(false);
                myStakes = status.chairStatusList[i].totalJetton;
                // Example: 5000 coins with a table stake of 1200 gives 3800, cast to int.
                myAllStakes = (int)(account.coin - myStakes);
                myNameS.text = account.name;
                stakesS.text = WelrovoUtils.CountByDot(status.chairStatusList[i].totalJetton);
                headS.sprite = UIManager.GetHeadIconSprite(int.Parse(account.icon));
                imgSitS.sprite = UIGame14Root.GetInstance().SitNum[status.chairStatusList[i].charId + 1];
                mMustCardTitleS.SetActive(false);
                Big2Proto.ChairStatus chair = status.chairStatusList[i];
                // Only the card count is taken here. The counter image is not redrawn until
                // ShowInGame or ShowPlayedCards.
                myCardNum = chair.cardCount;
                // mRoomMember is what the head button's profile page shows.
                mRoomMember.name = account.name;
                mRoomMember.icon = account.icon;
                mRoomMember.jetton = myStakes;
                mRoomMember.id = account.id;
            }
        }
    }

    public void ShowMyInfoAlt(ClientProto.AccountBaseInfo account, Big2Proto.SC_SUBS_GAME_STATUS status)
    {
        // Same matching as ShowMyInfo: the chair whose playerid equals the logged-in id fills both
        // sets and mRoomMember.
        for (int i = 0; i < status.chairStatusList.Length; i++)
        {
            if (RenteZo<LoginManager>.GetInstance().GetAccountBaseInfo().id == status.chairStatusList[i].playerid)
            {
                myName.text = account.name;
                Debug.Log("11111111111111111111111111111111111");
                stakes.text = WelrovoUtils.CountByDot(status.chairStatusList[i].totalJetton);
                head.sprite = UIManager.GetHeadIconSprite(int.Parse(account.icon));
                imgSit.sprite = UIGame14Root.GetInstance().SitNum[status.chairStatusList[i].charId + 1];
                mMustCardTitle.SetActive(false);
                myStakes = status.chairStatusList[i].totalJetton;
                myAllStakes = (int)(account.coin - myStakes);
                myNameS.text = account.name;
                stakesS.text = WelrovoUtils.CountByDot(status.chairStatusList[i].totalJetton);
                headS.sprite = UIManager.GetHeadIconSprite(int.Parse(account.icon));
                imgSitS.sprite = UIGame14Root.GetInstance().SitNum[status.chairStatusList[i].charId + 1];
                mMustCardTitleS.SetActive(false);
                Big2Proto.ChairStatus chair = status.chairStatusList[i];
                myCardNum = chair.cardCount;
                mRoomMember.name = account.name;
                mRoomMember.icon = account.icon;
                mRoomMember.jetton = myStakes;
                mRoomMember.id = account.id;
            }
        }
    }

    /// <summary>
    /// 显示手牌数量
    /// </summary>
    void ShowCardNum(int num)
    {
        // For 10 or more, the double image shows numImg[num % 10] and its Card child always shows
        // numImg[1] as the leading digit. 13 therefore shows numImg[1] then numImg[3].
        if (num >= 10)
        {
            cardNum.transform.Find("Single").gameObject.SetActive(false);
            cardNum.transform.Find("double").gameObject.SetActive(true);
            cardNum.transform.Find("double").GetComponent<Image>().sprite = numImg[num % 10];
            cardNum.transform.Find("double").transform.Find("Card").GetComponent<Image>().sprite = numImg[1];

            cardNumS.transform.Find("Single").gameObject.SetActive(false);
            cardNumS.transform.Find("double").gameObject.SetActive(true);
            cardNumS.transform.Find("double").GetComponent<Image>().sprite = numImg[num % 10];
            cardNumS.transform.Find("double").transform.Find("Card").GetComponent<Image>().sprite = numImg[1];
        }
        else
        {
            cardNum.transform.Find("Single").gameObject.SetActive(true);
            cardNum.transform.Find("double").gameObject.SetActive(false);

            cardNumS.transform.Find("Single").gameObject.SetActive(true);
            cardNumS.transform.Find("double").gameObject.SetActive(false);
            Debug.Log(num + "+++++++++++++++");
            // Below 10, a count of 1 uses numImg[10] rather than numImg[1]. Other counts use their
            // own index, so 0 shows numImg[0] and 7 shows numImg[7].
            if (num % 10 == 1)
            {
                cardNum.transform.Find("Single").GetComponent<Image>().sprite = numImg[10];
                cardNumS.transform.Find("Single").GetComponent<Image>().sprite = numImg[10];
            }
            else
            {
                cardNum.transform.Find("Single").GetComponent<Image>().sprite = numImg[num % 10];
                cardNumS.transform.Find("Single").GetComponent<Image>().sprite = numImg[num % 10];
            }

        }
    }
    /// <summary>
    /// Hole cards received in ShowHoleCards, handed whole to CardDataManager.SetOriginalCard after
    /// each append.
    /// </summary>
    private System.Collections.Generic.List<int> myCard = new System.Collections.Generic.List<int>();
    /// <summary>
    /// Cards of the play to beat, copied from StartMyTurn. It stays empty when lastCards is null
    /// and goes to ChangeButtonState and OutOfLastCard.
    /// </summary>
    private System.Collections.Generic.List<int> arrayT = new System.Collections.Generic.List<int>();
    /// <summary>
    /// Selection returned by GetSelectCard, which SendPutCard converts to server codes.
    /// </summary>
    private System.Collections.Generic.List<int> card = new System.Collections.Generic.List<int>();
    /// <summary>
    /// Pass-title text. It holds the {TIME} template until UpdateCountdown substitutes the seconds.
    /// </summary>
    private string strPassTitle = string.Empty;
    /// <summary>
    /// Compulsory-card prompt built in StartMyTurn from the localized template.
    /// </summary>
    private string str = string.Empty;
    /// <summary>
    /// Profile data shown by the head button, filled by ShowMyInfo and updated by the win methods.
    /// </summary>
    private ClientProto.RoomMember mRoomMember = new ClientProto.RoomMember();
    /// <summary>
    /// Same steps as ShowWinJetton. A negative result uses Arrows[1], and zero or a win uses
    /// Arrows[0].
    /// </summary>
    public void ShowWinJettonAlt(int winJetton,int totalJetton)
    {
        myBet.text = winJetton.ToString();
        mRoomMember.jetton = totalJetton;
        if (winJetton < 0)
        {
            Arrow.sprite = UIGame14Root.GetInstance().Arrows[1];
            ArrowS.sprite = UIGame14Root.GetInstance().Arrows[1];
        }
        else
        {
            Arrow.sprite = UIGame14Root.GetInstance().Arrows[0];
            ArrowS.sprite = UIGame14Root.GetInstance().Arrows[0];
        }
        StartCoroutine(UpDownCoin(true, winJetton, totalJetton, myStakes));
    }
    /// <summary>
    /// 显示输赢金额 并刷新我的金额
    /// </summary>
    private IEnumerator UpDownCoin(bool show, long bet, long jetton, long oldJetton = 0L)
    {
        // After 0.1 s, the badge in each set is sized around the formatted amount: width + 60 by
        // 25. The text sits at x 20, and the icon and arrow sit left of it. For width 80 the badge
        // is 140 wide, Image is at x -36 and ImgArrow at x -60.
        yield return new WaitForSeconds(0.1f);
        ImgCoin.SetActive(show);
        myBet.transform.localPosition = new Vector3(0f, 0f, 0f);
        myBet.text = WelrovoUtils.CountByDot(bet);
        float width = myBet.preferredWidth;
        myBet.transform.localPosition = new Vector3(myBet.transform.localPosition.x + 20f, myBet.transform.localPosition.y, 0f);
        ImgCoin.GetComponent<RectTransform>().sizeDelta = new Vector2(width + 60f, 25f);
        ImgCoin.transform.Find("Image").localPosition = new Vector3(-(width / 2f - 4f), 0f, 0f);
        ImgCoin.transform.Find("ImgArrow").localPosition = new Vector3(-(width / 2f + 20f), 0f, 0f);
        Debug.Log("22222222222222222222222222222222222222");
        // When the badge has risen to y 40 over 1 s, the new total jetton, the stake Text and
        // oldJetton go to RollCoinText.
        ImgCoin.transform.DOLocalMoveY(40f, 1f).OnComplete(() => UIGame14Root.GetInstance().RollCoinText(jetton, stakes, false, true, null, oldJetton, false, 0.5f));

        ImgCoinS.SetActive(show);
        myBetS.transform.localPosition = new Vector3(0f, 0f, 0f);
        myBetS.text = WelrovoUtils.CountByDot(bet);
        float widthS = myBetS.preferredWidth;
        myBetS.transform.localPosition = new Vector3(myBetS.transform.localPosition.x + 20f, myBetS.transform.localPosition.y, 0f);
        ImgCoinS.GetComponent<RectTransform>().sizeDelta = new Vector2(widthS + 60f, 25f);
        ImgCoinS.transform.Find("Image").localPosition = new Vector3(-(widthS / 2f - 4f), 0f, 0f);
        ImgCoinS.transform.Find("ImgArrow").localPosition = new Vector3(-(widthS / 2f + 20f), 0f, 0f);
        ImgCoinS.transform.DOLocalMoveY(40f, 1f).OnComplete(() => UIGame14Root.GetInstance().RollCoinText(jetton, stakesS, false, true, null, oldJetton, false, 0.5f));
    }
    /// <summary>
    /// 操作一手牌要出牌 或者 第一次收到自己出牌的消息
    /// 组合牌表示 不允许显示任何提示
    /// 也不允许选中任何牌
    /// 是你必须出的牌  则显示必出牌提示
    /// </summary>
    /// <param name="canPass"></param>
    /// <param name="lastCards"></param>
    /// <param name="lastType"></param>
    /// <param name="mustCard"></param>
    public void StartMyTurnAlt(bool canPass ,int[] lastCards , enCTType lastType , int mustCard)
    {
        // Same sequence as StartMyTurn: arrows on, last play recorded, compulsory card prompted,
        // Pass and Play set, Hint decided.
        arrowImgS.SetActive(true);
        arrowImg.SetActive(true);
        // arrayT is rebuilt from lastCards. A null array leaves it empty, which is what a free
        // lead passes to the comparison calls.
        arrayT.Clear();
        if (lastCards != null)
        {
            for (int i = 0; i < lastCards.Length; i++)
            {
                arrayT.Add(lastCards[i]);
            }
        }
        // enCTType is cast directly to handCardType, so both enums must number their types alike.
        // copyType starts equal to type, and FindHintCards may move it.
        type = (handCardType)lastType;
        copyType = type;
        // A negative mustCard means no compulsory card and leaves mustHaveCard at 0, which Hint
        // reads as none.
        if (mustCard >= 0)
        {
            mMustCardTitle.SetActive(true);
            mMustCardTitleS.SetActive(true);
            mustHaveCard = mustCard;
            Debug.Log("上家发下来的牌是" + mustHaveCard);
            mustHaveCard = CardDataManager.GetInstance().TheStartOver(mustHaveCard);
            Debug.Log("转换后的mustHaveCard" + mustHaveCard);
            // The placeholder shows only the rank digits (mustHaveCard % 100) of the card after
            // conversion by TheStartOver.
            str = RenteZo<LocManager>.GetInstance().GetText(Big2TextId.KEY_GAME14_MUSTHAVECARD).Replace("{CARD}", (mustHaveCard % 100).ToString());
            // {CARDTYPE} indexes CARD_TYPE_SHOW by the hundreds digit with 2 and 3 swapped, minus
            // one: 1 gives index 0, 2 gives 2, 3 gives 1 and 4 gives 3. A converted card of 312
            // shows index 1 with {CARD} 12.
            str = str.Replace("{CARDTYPE}", UIGame14Root.CARD_TYPE_SHOW[(mustHaveCard / 100 == 3 ? 2 : (mustHaveCard / 100 == 2 ? 3 : mustHaveCard / 100)) - 1]);
            mMustCardTitle.GetComponent<Text>().text = str;
            mMustCardTitleS.GetComponent<Text>().text = str;
        }
        else
        {
            mustHaveCard = 0;
        }
        // mySendCard must be true before RefreshPlayButton runs, or Play would stay disabled.
        SetPassEnabled(canPass);
        mySendCard = true;
        RefreshPlayButton();

        ImgPass.SetActive(false);
        ImgPassS.SetActive(false);

        // On a lead (CT_INVALID), MThanL is preset true, so Hint is enabled without a search.
        // Otherwise it starts false and is read again after FindHintCards.
        if (lastType == enCTType.CT_INVALID)
        {
            CardDataManager.GetInstance().MThanL = true;
            // canPass is overwritten here, so the caller's value only affects the pass button at line
            // 956.
            canPass = false;
        }
        else
        {
            CardDataManager.GetInstance().MThanL = false;
            canPass = true;
        }
        if (canPass)
        {
            Debug.Log("进入Hit按钮判断 是否有牌能大于上家");
            FindHintCards(true);
            CardDataManager.GetInstance().CancleAccessory();
        }

        SetHintEnabled(CardDataManager.GetInstance().MThanL);
        if (CardDataManager.GetInstance().MThanL)
        {
            Debug.Log("当前牌的状态下 有能大于上家的牌");
        }
        else
        {
            Debug.Log("没有能大于上家的牌");
        }
        HideLastCards();
        RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(BigTwoSoundId.BigTwo_TIMES));
    }
    /// <summary>
    /// isMt is forwarded to ChangeButtonState. StartMyTurn and Group pass true, and Hint passes
    /// false.
    /// </summary>
    private void FindHintCards(bool isMt)
    {
        int num = (int)copyType;
        // Starts from the previous play's type and, for combination types 4 to 8, steps to the
        // next stronger type while ChangeButtonState reports a hit via isClickBth. Above 8 it falls back to the
        // original type.
        while (num < 9)
        {
            // Trace: starting at 5 with a hit moves to 6 and searches again. A miss at 6 restores
            // copyType to type and stops. A hit at 8 gives 9, which also restores it. A start at 9
            // or above makes no call, and num itself never changes, so only a break ends the loop.
            CardDataManager.GetInstance().ChangeButtonState(copyType, arrayT, type, isMt);
            if (CardDataManager.GetInstance().isClickBth && (int)copyType >= 4 && (int)copyType <= 8)
            {
                copyType = (handCardType)((int)copyType + 1);
                CardDataManager.GetInstance().isClickBth = false;
                if ((int)copyType > 8)
                {
                    copyType = type;
                    break;
                }
            }
            else
            {
                copyType = type;
                break;
            }
        }
    }
    /// <summary>
    /// 不是第一次收到发牌的消息
    /// </summary>
    public void ShowHoleCards(Big2Proto.ChairStatus chair)
    {
        // Lays out all 13 slots at once instead of animating a deal, then hands the collected
        // myCard to CardDataManager to show and sort.
        ResetHandCards(false, 13);
        // Cards are appended. myCard is emptied only by the round reset (baal/ResetRound), so calling
        // this twice duplicates the hand.
        for (int i = 0; i < chair.holeCards.Length; i++)
        {
            myCard.Add(chair.holeCards[i]);
        }
        CardDataManager.GetInstance().SetOriginalCard(myCard);
        CardDataManager.GetInstance().ShowNormalCard(null);
        CardDataManager.GetInstance().SortCard();
        // For a seated player, an action other than 0 with cards shows that play, and an action
        // with no cards shows the pass state. Action 0 hides the pass icon and the last-played
        // row.
        if (chair.isPlaying)
        {
            if ((int)chair.playerAction != 0)
            {
                if (chair.playCardList.Length > 0)
                {
                    ShowPlayedCards(true, chair.playCardList, chair.cardCount);
                }
                else
                {
                    ShowPass(true);
                }
            }
            else
            {
                ImgPass.SetActive(false);
                HideLastCards();
            }
        }
        // The combination buttons are rebuilt last, against the hand as it stands after any played
        // cards were removed.
        RefreshGroupButtons();
    }
    /// <summary>
    /// 不是第一次收到发牌的消息
    /// </summary>
    public void ShowHoleCardsAlt(Big2Proto.ChairStatus chair)
    {
        // Same restore path as ShowHoleCards. Cards are appended to myCard, sorted, and the
        // chair's last action is replayed.
        ResetHandCards(false, 13);
        for (int i = 0; i < chair.holeCards.Length; i++)
        {
            myCard.Add(chair.holeCards[i]);
        }
        CardDataManager.GetInstance().SetOriginalCard(myCard);
        CardDataManager.GetInstance().ShowNormalCard(null);
        CardDataManager.GetInstance().SortCard();
        if (chair.isPlaying)
        {
            if ((int)chair.playerAction != 0)
            {
                if (chair.playCardList.Length > 0)
                {
                    ShowPlayedCards(true, chair.playCardList, chair.cardCount);
                }
                else
                {
                    ShowPass(true);
                }
            }
            else
            {
                ImgPass.SetActive(false);
                HideLastCards();
            }
        }
        RefreshGroupButtons();
    }

    /// <summary>
    /// 显示出的牌
    /// </summary>
    public void ShowPlayedCards(bool useCount, int[] cards, int cardCount = 0)
    {
        // Applies this player's own play: clears the raised cards, stops the countdown, ends the
        // turn, removes the played cards from the CardDataManager hand and shows them face up in
        // the FivCard rows.
        arrowImgS.SetActive(false);
        arrowImg.SetActive(false);
        UpCard.Clear();
        CardDataManager.GetInstance().GroupCardDown();
        gameStar = false;
        headCDS.GetComponent<Image>().color = new Color(0.16f, 1f, 0.01f);
        countD = 0;
        mySendCard = false;
        // RemoveOutCard runs before RefreshGroupButtons further down, so the combination buttons
        // reflect only the remaining hand.
        CardDataManager.GetInstance().RemoveOutCard(cards);
        passTitle.SetActive(false);
        mMustCardTitle.SetActive(false);
        FivCard.SetActive(true);
        headCD.SetActive(false);
        group.gameObject.SetActive(false);
        passTitleS.SetActive(false);
        mMustCardTitleS.SetActive(false);
        FivCardS.SetActive(true);
        headCDS.SetActive(false);
        groupS.gameObject.SetActive(false);
        // FivCard needs at least cards.Length children. Slots past cards.Length keep their
        // previous state until HideLastCards runs.
        for (int i = 0; i < cards.Length; i++)
        {
            FivCard.transform.GetChild(i).gameObject.SetActive(true);
            FivCard.transform.GetChild(i).GetComponent<Image>().sprite = UIGame14Root.GetInstance().GetCardSprite(cards[i]);
            FivCardS.transform.GetChild(i).gameObject.SetActive(true);
            FivCardS.transform.GetChild(i).GetComponent<Image>().sprite = UIGame14Root.GetInstance().GetCardSprite(cards[i]);
        }
        // Each row starts at z -300 and tweens to 0 in 0.1 s. OnLastCardsShown runs only when the
        // S-row tween completes.
        FivCard.transform.localPosition = new Vector3(429f, 303f, -300f);
        FivCard.transform.DOLocalMoveZ(0f, 0.1f);
        FivCardS.transform.localPosition = new Vector3(430f, 794f, -300f);
        FivCardS.transform.DOLocalMoveZ(0f, 0.1f).OnComplete(OnLastCardsShown);
        SetHintEnabled(false);
        SetPassEnabled(false);
        SetPlayEnabled(false);
        CardDataManager.GetInstance().CancleAccessory();
        RefreshGroupButtons();
        ResetGroupColors();
        // useCount true takes cardCount as given. false subtracts the cards played, so 9 left
        // after a five-card play gives 4.
        if (useCount)
        {
            ShowCardNum(cardCount);
            myCardNum = cardCount;
        }
        else
        {
            myCardNum = myCardNum - cards.Length;
            ShowCardNum(myCardNum);
        }
        Debug.Log("当前我剩余的牌数为" + myCardNum);
    }

    /// <summary>
    /// 显示出的牌
    /// </summary>
    public void ShowPlayedCardsAlt(bool useCount, int[] cards, int cardCount = 0)
    {
        // Same handling as ShowPlayedCards, including the count rule: useCount takes cardCount,
        // and otherwise the played cards are subtracted.
        arrowImgS.SetActive(false);
        arrowImg.SetActive(false);
        UpCard.Clear();
        CardDataManager.GetInstance().GroupCardDown();
        gameStar = false;
        headCDS.GetComponent<Image>().color = new Color(0.16f, 1f, 0.01f);
        countD = 0;
        mySendCard = false;
        CardDataManager.GetInstance().RemoveOutCard(cards);
        passTitle.SetActive(false);
        mMustCardTitle.SetActive(false);
        FivCard.SetActive(true);
        headCD.SetActive(false);
        group.gameObject.SetActive(false);
        passTitleS.SetActive(false);
        mMustCardTitleS.SetActive(false);
        FivCardS.SetActive(true);
        headCDS.SetActive(false);
        groupS.gameObject.SetActive(false);
        for (int i = 0; i < cards.Length; i++)
        {
            FivCard.transform.GetChild(i).gameObject.SetActive(true);
            FivCard.transform.GetChild(i).GetComponent<Image>().sprite = UIGame14Root.GetInstance().GetCardSprite(cards[i]);
            FivCardS.transform.GetChild(i).gameObject.SetActive(true);
            FivCardS.transform.GetChild(i).GetComponent<Image>().sprite = UIGame14Root.GetInstance().GetCardSprite(cards[i]);
        }
        FivCard.transform.localPosition = new Vector3(429f, 303f, -300f);
        FivCard.transform.DOLocalMoveZ(0f, 0.1f);
        FivCardS.transform.localPosition = new Vector3(430f, 794f, -300f);
        FivCardS.transform.DOLocalMoveZ(0f, 0.1f).OnComplete(OnLastCardsShown);
        SetHintEnabled(false);
        SetPassEnabled(false);
        SetPlayEnabled(false);
        CardDataManager.GetInstance().CancleAccessory();
        RefreshGroupButtons();
        ResetGroupColors();
        if (useCount)
        {
            ShowCardNum(cardCount);
            myCardNum = cardCount;
        }
        else
        {
            myCardNum = myCardNum - cards.Length;
            ShowCardNum(myCardNum);
        }
        Debug.Log("当前我剩余的牌数为" + myCardNum);
    }

    /// <summary>
    /// Static callback for the S-row tween in ShowPlayedCards, passing completion to UIGame14Root.
    /// </summary>
    private static void OnLastCardsShown()
    {
        UIGame14Root.GetInstance().OnLastCardsShown();
    }

    /// <summary>
    /// 表情
    /// </summary>
    /// <param name="isEmotion"></param>
    /// <param name="content"></param>
    /// <param name="sprites"></param>
    public void ShowTalk(bool isEmotion , string content,Sprite[] sprites)
    {
        // Forwards the same content to both talk bubbles. isEmotion and sprites are passed through
        // unchanged.
        mTalk.OnShowTalk(isEmotion , content,sprites);
        mTalkS.OnShowTalk(isEmotion, content, sprites);
    }
    /// <summary>
    /// 表情
    /// </summary>
    /// <param name="isEmotion"></param>
    /// <param name="content"></param>
    /// <param name="sprites"></param>
    public void ShowTalkAlt(bool isEmotion, string content, Sprite[] sprites)
    {
        // Same as ShowTalk: both bubbles receive identical arguments.
        mTalk.OnShowTalk(isEmotion, content, sprites);
        mTalkS.OnShowTalk(isEmotion, content, sprites);
    }

    /// <summary>
    /// Pass按钮
    /// </summary>
    public void babm()
    {
        // Turn state where only Pass is allowed: arrows and pass title are shown and the timer
        // sound plays. mySendCard stays false, so no later RefreshPlayButton can enable Play
        // during this turn.
        arrowImgS.SetActive(true);
        arrowImg.SetActive(true);
        mySendCard = false;
        passTitle.SetActive(true);
        passTitleS.SetActive(true);
        RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(BigTwoSoundId.BigTwo_TIMES));
        SetPlayEnabled(false);//不允许出牌
        SetHintEnabled(false);
        SetPassEnabled(true);//允许pass
        HideLastCards();
    }
    /// <summary>
    /// 重置手牌组 状态
    /// </summary>
    private void ResetGroupButtons()
    {
        // Puts all five buttons of both sets in the inactive look (Text (1) shown) and
        // unsubscribes CardMoveGroup. With no other subscriber this leaves onClick null, which the
        // null checks in RefreshGroupButtons rely on.
        for (int i = 0; i < 5; i++)
        {
            EventTriggerListener.Get(objButton[i]).onClick -= CardMoveGroup;
            objButton[i].transform.Find("Text").gameObject.SetActive(false);
            objButton[i].transform.Find("ImgBtn").gameObject.SetActive(false);
            objButton[i].transform.Find("Text (1)").gameObject.SetActive(true);

            EventTriggerListener.Get(objButtonS[i]).onClick -= CardMoveGroup;
            objButtonS[i].transform.Find("Text").gameObject.SetActive(false);
            objButtonS[i].transform.Find("ImgBtn").gameObject.SetActive(false);
            objButtonS[i].transform.Find("Text (1)").gameObject.SetActive(true);
        }
    }
    /// <summary>
    /// 显示pass表情
    /// </summary>
    public void eok()
    {
        // Same pass-only turn as babm: Play and Hint are disabled, Pass is enabled and the
        // last-played row is hidden.
        arrowImgS.SetActive(true);
        arrowImg.SetActive(true);
        mySendCard = false;
        passTitle.SetActive(true);
        passTitleS.SetActive(true);
        RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(BigTwoSoundId.BigTwo_TIMES));
        SetPlayEnabled(false);//不允许出牌
        SetHintEnabled(false);
        SetPassEnabled(true);//允许pass
        HideLastCards();
    }

    /// <summary>
    /// 等待状态
    /// </summary>
    public void baas(bool wait)
    {
        // Shows or hides the wait icon and head mask, and disables all three action buttons for
        // either value of wait.
        ImgWait.SetActive(wait);
        headMask.SetActive(wait);
        ImgWaitS.SetActive(wait);
        headMaskS.SetActive(wait);
        SetHintEnabled(false);
        SetPassEnabled(false);
        SetPlayEnabled(false);
    }

    /// <summary>
    /// 等待状态
    /// </summary>
    public void ShowWait(bool wait)
    {
        // Same as baas: wait controls only the visuals, and Hint, Pass and Play are always
        // disabled.
        ImgWait.SetActive(wait);
        headMask.SetActive(wait);
        ImgWaitS.SetActive(wait);
        headMaskS.SetActive(wait);
        SetHintEnabled(false);
        SetPassEnabled(false);
        SetPlayEnabled(false);
    }

   
    /// <summary>
    /// 出牌按钮
    /// </summary>
    void Play()
    {
        // Order: hide the group buttons, clear isOutOfLastCard, mark the root as waiting for a bet
        // reply, and disable Play so a second click cannot resend before SendPutCard runs.
        Debug.Log("点击出牌+++++++++++++++++++++++");
        group.gameObject.SetActive(false);
        groupS.gameObject.SetActive(false);
        CardDataManager.GetInstance().isOutOfLastCard = false;
        UIGame14Root.GetInstance().SetWaitBetReply(true);
        SetPlayEnabled(false);
        SendPutCard();

        ResetGroupColors();
    }

    /// <summary>
    /// 向服务器发送出的牌
    /// </summary>
    private void SendPutCard()
    {
        // The selection comes from CardDataManager, not from UpCard. The list is converted without
        // being changed.
        card = CardDataManager.GetInstance().GetSelectCard();
        // A null result from GetSelectCard sends nothing. The play button is already disabled at this point.
        if (card == null)
        {
            return;
        }
        int[] cards = new int[card.Count];
        Big2Proto.CS_SUBS_SEND_BET bet = new Big2Proto.CS_SUBS_SEND_BET();
        bet.betType = enTPBetState.enTPBetState_PLAY;
        Debug.Log("点击的原始牌组" + card[0]);
        for (int i = 0; i < card.Count; i++)
        {
            // Server code = rank + 16 × (hundreds index − 1). The rank is value % 100, less 13
            // when above 13, and the hundreds digits 2 and 3 are swapped. So 214 gives rank 1 with
            // index 3, 1 + 32 = 33, and 105 gives 5.
            cards[i] = (card[i] % 100 > 13 ? card[i] % 100 - 13 : card[i] % 100) + ((card[i] / 100 == 2 ? 3 : (card[i] / 100 == 3 ? 2 : card[i] / 100)) - 1) * 16;
        }
        // The play type is whatever CardDataManager last classified the selection as, cast to the
        // protocol enum.
        bet.playCardType = (enCTType)CardDataManager.GetInstance().handCType;
        bet.cardList = cards;
        string json = JsonUtility.ToJson(bet);
        UIManager.SendGameMessage(ServerCmd.CMD_GAME_MESSAGE, "14", 3, json);
        foreach (int c in cards)
        {
            Debug.Log("当前点击起来的牌组为" + c + "牌型为" + bet.playCardType);
        }
    }

    /// <summary>
    /// During a drag, entering a new card adds and highlights it. Entering an already collected
    /// card unhighlights and drops the most recent one, so dragging back shrinks the selection from
    /// its end.
    /// </summary>
    public void OnCardEnter(Transform card)
    {
        if (isHold)
        {
            if (!cardList.Contains(card))
            {
                cardList.Add(card);
                card.GetComponent<CardMove>().SetHighlight(true);
                Debug.Log("111111111111");
            }
            else
            {
                Debug.Log("2222222222222");
                cardNormal.Find(cardList[cardList.Count - 1].name).GetComponent<CardMove>().SetHighlight(false);
                cardNormalS.Find(cardList[cardList.Count - 1].name).GetComponent<CardMove>().SetHighlight(false);
                cardList.RemoveAt(cardList.Count - 1);
            }
        }
    }

    /// <summary>
    /// Same drag rule as OnCardEnter. A new card is added and highlighted, and a revisit removes
    /// the last card added.
    /// </summary>
    public void babz(Transform card)
    {
        if (isHold)
        {
            if (!cardList.Contains(card))
            {
                cardList.Add(card);
                card.GetComponent<CardMove>().SetHighlight(true);
                Debug.Log("111111111111");
            }
            else
            {
                Debug.Log("2222222222222");
                cardNormal.Find(cardList[cardList.Count - 1].name).GetComponent<CardMove>().SetHighlight(false);
                cardNormalS.Find(cardList[cardList.Count - 1].name).GetComponent<CardMove>().SetHighlight(false);
                cardList.RemoveAt(cardList.Count - 1);
            }
        }
    }

    /// <summary>
    /// Press on a card: sets isCard so Update can start a drag, and toggles the card in cardList.
    /// </summary>
    public void baca(Transform card)
    {
        isCard = true;
        if (!cardList.Contains(card))
        {
            cardList.Add(card);
            card.GetComponent<CardMove>().SetHighlight(true);
            Debug.Log("33333333333333");
        }
        else
        {
            cardList.Remove(card);
        }
    }

    /// <summary>
    /// The first press adds and highlights the card. A second press on the same card before release
    /// removes it from cardList, so CancelCardMove leaves it where it is.
    /// </summary>
    public void OnCardDown(Transform card)
    {
        isCard = true;
        if (!cardList.Contains(card))
        {
            cardList.Add(card);
            card.GetComponent<CardMove>().SetHighlight(true);
            Debug.Log("33333333333333");
        }
        else
        {
            cardList.Remove(card);
        }
    }

    /// <summary>
    /// Indices (card name − 1) of raised hand cards. CancelCardMove adds and removes entries, and
    /// other selection paths clear it.
    /// </summary>
    private System.Collections.Generic.List<int> UpCard = new System.Collections.Generic.List<int>();
    /// <summary>
    /// Raised y of a hand card. CancelCardMove moves a lowered card here.
    /// </summary>
    private float outYValue = 34f;
    /// <summary>
    /// Cards touched during the current press or drag, emptied by Update when the touch ends.
    /// </summary>
    private System.Collections.Generic.List<Transform> cardList = new System.Collections.Generic.List<Transform>();
    public void RefreshGroupButtons()
    {

        //重置组合牌按钮状态
        ResetGroupButtons();
        // SortFlush returns slot indices 0 to 4 to activate, with -1 meaning none.
        System.Collections.Generic.List<int> index = new System.Collections.Generic.List<int>();
        index = CardDataManager.GetInstance().SortFlush();
        for (int i = 0; i < index.Count; i++)
        {
            // Each index maps to the same slot in both objButton arrays. Values outside -1 to 4
            // match no case and change nothing.
            switch (index[i])
            {
                case 0:
                    objButton[0].transform.Find("Text").gameObject.SetActive(true);
                    objButton[0].transform.Find("ImgBtn").gameObject.SetActive(true);
                    objButton[0].transform.Find("Text (1)").gameObject.SetActive(false);
                    if (EventTriggerListener.Get(objButton[0]).onClick == null)
                    {
                        EventTriggerListener.Get(objButton[0]).onClick += CardMoveGroup;
                    }
                    objButtonS[0].transform.Find("Text").gameObject.SetActive(true);
                    objButtonS[0].transform.Find("ImgBtn").gameObject.SetActive(true);
                    objButtonS[0].transform.Find("Text (1)").gameObject.SetActive(false);
                    if (EventTriggerListener.Get(objButtonS[0]).onClick == null)
                    {
                        EventTriggerListener.Get(objButtonS[0]).onClick += CardMoveGroup;
                    }
                    break;
                case 1:
                    objButton[1].transform.Find("Text").gameObject.SetActive(true);
                    objButton[1].transform.Find("ImgBtn").gameObject.SetActive(true);
                    objButton[1].transform.Find("Text (1)").gameObject.SetActive(false);
                    if (EventTriggerListener.Get(objButton[1]).onClick == null)
                    {
                        EventTriggerListener.Get(objButton[1]).onClick += CardMoveGroup;
                    }
                    objButtonS[1].transform.Find("Text").gameObject.SetActive(true);
                    objButtonS[1].transform.Find("ImgBtn").gameObject.SetActive(true);
                    objButtonS[1].transform.Find("Text (1)").gameObject.SetActive(false);
                    if (EventTriggerListener.Get(objButtonS[1]).onClick == null)
                    {
                        EventTriggerListener.Get(objButtonS[1]).onClick += CardMoveGroup;
                    }
                    break;
                case 2:
                    objButton[2].transform.Find("Text").gameObject.SetActive(true);
                    objButton[2].transform.Find("ImgBtn").gameObject.SetActive(true);
                    objButton[2].transform.Find("Text (1)").gameObject.SetActive(false);
                    if (EventTriggerListener.Get(objButton[2]).onClick == null)
                    {
                        EventTriggerListener.Get(objButton[2]).onClick += CardMoveGroup;
                    }
                    objButtonS[2].transform.Find("Text").gameObject.SetActive(true);
                    objButtonS[2].transform.Find("ImgBtn").gameObject.SetActive(true);
                    objButtonS[2].transform.Find("Text (1)").gameObject.SetActive(false);
                    if (EventTriggerListener.Get(objButtonS[2]).onClick == null)
                    {
                        EventTriggerListener.Get(objButtonS[2]).onClick += CardMoveGroup;
                    }
                    break;
                case 3:
                    objButton[3].transform.Find("Text").gameObject.SetActive(true);
                    objButton[3].transform.Find("ImgBtn").gameObject.SetActive(true);
                    objButton[3].transform.Find("Text (1)").gameObject.SetActive(false);
                    if (EventTriggerListener.Get(objButton[3]).onClick == null)
                    {
                        EventTriggerListener.Get(objButton[3]).onClick += CardMoveGroup;
                    }

                    objButtonS[3].transform.Find("Text").gameObject.SetActive(true);
                    objButtonS[3].transform.Find("ImgBtn").gameObject.SetActive(true);
                    objButtonS[3].transform.Find("Text (1)").gameObject.SetActive(false);
                    if (EventTriggerListener.Get(objButtonS[3]).onClick == null)
                    {
                        EventTriggerListener.Get(objButtonS[3]).onClick += CardMoveGroup;
                    }
                    break;
                case 4:
                    objButton[4].transform.Find("Text").gameObject.SetActive(true);
                    objButton[4].transform.Find("ImgBtn").gameObject.SetActive(true);
                    objButton[4].transform.Find("Text (1)").gameObject.SetActive(false);
                    if (EventTriggerListener.Get(objButton[4]).onClick == null)
                    {
                        EventTriggerListener.Get(objButton[4]).onClick += CardMoveGroup;
                    }

                    objButtonS[4].transform.Find("Text").gameObject.SetActive(true);
                    objButtonS[4].transform.Find("ImgBtn").gameObject.SetActive(true);
                    objButtonS[4].transform.Find("Text (1)").gameObject.SetActive(false);
                    if (EventTriggerListener.Get(objButtonS[4]).onClick == null)
                    {
                        EventTriggerListener.Get(objButtonS[4]).onClick += CardMoveGroup;
                    }
                    break;

                case -1:
                    Debug.Log("当前组合卡组没有任何满足条件的");
                    break;

            }
        }

        // A second pass enables any combination type that HasCardType confirms, including ones not listed
        // by SortFlush. Values below 4 have no button.
        foreach (int a in System.Enum.GetValues(typeof(handCardType)))
        {
            // Values 4 to 8 map to slots 0 to 4, for example 6 to objButton[2]. The null check
            // stops a button that both passes activate from getting CardMoveGroup twice.
            if (a >= 4 && CardDataManager.GetInstance().HasCardType(a))
            {
                Debug.Log("当前a为" + a + "这个状态存在");
                objButton[a - 4].transform.Find("Text").gameObject.SetActive(true);
                objButton[a - 4].transform.Find("ImgBtn").gameObject.SetActive(true);
                objButton[a - 4].transform.Find("Text (1)").gameObject.SetActive(false);
                if (EventTriggerListener.Get(objButton[a - 4]).onClick == null)
                {
                    Debug.Log("当前按钮已经绑定点击事件了" + objButton[a - 4].name);
                    EventTriggerListener.Get(objButton[a - 4]).onClick += CardMoveGroup;
                }

                objButtonS[a - 4].transform.Find("Text").gameObject.SetActive(true);
                objButtonS[a - 4].transform.Find("ImgBtn").gameObject.SetActive(true);
                objButtonS[a - 4].transform.Find("Text (1)").gameObject.SetActive(false);
                if (EventTriggerListener.Get(objButtonS[a - 4]).onClick == null)
                {
                    Debug.Log("当前按钮已经绑定点击事件了" + objButton[a - 4].name);
                    EventTriggerListener.Get(objButtonS[a - 4]).onClick += CardMoveGroup;
                }
            }
        }




    }
    /// <summary>
    /// Same two passes as RefreshGroupButtons: SortFlush slots first, then every type value of 4 or
    /// more that HasCardType confirms.
    /// </summary>
    public void babs()
    {
        ResetGroupButtons();
        System.Collections.Generic.List<int> index = new System.Collections.Generic.List<int>();
        index = CardDataManager.GetInstance().SortFlush();
        for (int i = 0; i < index.Count; i++)
        {
            switch (index[i])
            {
                case 0:
                    objButton[0].transform.Find("Text").gameObject.SetActive(true);
                    objButton[0].transform.Find("ImgBtn").gameObject.SetActive(true);
                    objButton[0].transform.Find("Text (1)").gameObject.SetActive(false);
                    if (EventTriggerListener.Get(objButton[0]).onClick == null)
                    {
                        EventTriggerListener.Get(objButton[0]).onClick += CardMoveGroup;
                    }
                    objButtonS[0].transform.Find("Text").gameObject.SetActive(true);
                    objButtonS[0].transform.Find("ImgBtn").gameObject.SetActive(true);
                    objButtonS[0].transform.Find("Text (1)").gameObject.SetActive(false);
                    if (EventTriggerListener.Get(objButtonS[0]).onClick == null)
                    {
                        EventTriggerListener.Get(objButtonS[0]).onClick += CardMoveGroup;
                    }
                    break;
                case 1:
                    objButton[1].transform.Find("Text").gameObject.SetActive(true);
                    objButton[1].transform.Find("ImgBtn").gameObject.SetActive(true);
                    objButton[1].transform.Find("Text (1)").gameObject.SetActive(false);
                    if (EventTriggerListener.Get(objButton[1]).onClick == null)
                    {
                        EventTriggerListener.Get(objButton[1]).onClick += CardMoveGroup;
                    }
                    objButtonS[1].transform.Find("Text").gameObject.SetActive(true);
                    objButtonS[1].transform.Find("ImgBtn").gameObject.SetActive(true);
                    objButtonS[1].transform.Find("Text (1)").gameObject.SetActive(false);
                    if (EventTriggerListener.Get(objButtonS[1]).onClick == null)
                    {
                        EventTriggerListener.Get(objButtonS[1]).onClick += CardMoveGroup;
                    }
                    break;
                case 2:
                    objButton[2].transform.Find("Text").gameObject.SetActive(true);
                    objButton[2].transform.Find("ImgBtn").gameObject.SetActive(true);
                    objButton[2].transform.Find("Text (1)").gameObject.SetActive(false);
                    if (EventTriggerListener.Get(objButton[2]).onClick == null)
                    {
                        EventTriggerListener.Get(objButton[2]).onClick += CardMoveGroup;
                    }
                    objButtonS[2].transform.Find("Text").gameObject.SetActive(true);
                    objButtonS[2].transform.Find("ImgBtn").gameObject.SetActive(true);
                    objButtonS[2].transform.Find("Text (1)").gameObject.SetActive(false);
                    if (EventTriggerListener.Get(objButtonS[2]).onClick == null)
                    {
                        EventTriggerListener.Get(objButtonS[2]).onClick += CardMoveGroup;
                    }
                    break;
                case 3:
                    objButton[3].transform.Find("Text").gameObject.SetActive(true);
                    objButton[3].transform.Find("ImgBtn").gameObject.SetActive(true);
                    objButton[3].transform.Find("Text (1)").gameObject.SetActive(false);
                    if (EventTriggerListener.Get(objButton[3]).onClick == null)
                    {
                        EventTriggerListener.Get(objButton[3]).onClick += CardMoveGroup;
                    }
                    objButtonS[3].transform.Find("Text").gameObject.SetActive(true);
                    objButtonS[3].transform.Find("ImgBtn").gameObject.SetActive(true);
                    objButtonS[3].transform.Find("Text (1)").gameObject.SetActive(false);
                    if (EventTriggerListener.Get(objButtonS[3]).onClick == null)
                    {
                        EventTriggerListener.Get(objButtonS[3]).onClick += CardMoveGroup;
                    }
                    break;
                case 4:
                    objButton[4].transform.Find("Text").gameObject.SetActive(true);
                    objButton[4].transform.Find("ImgBtn").gameObject.SetActive(true);
                    objButton[4].transform.Find("Text (1)").gameObject.SetActive(false);
                    if (EventTriggerListener.Get(objButton[4]).onClick == null)
                    {
                        EventTriggerListener.Get(objButton[4]).onClick += CardMoveGroup;
                    }
                    objButtonS[4].transform.Find("Text").gameObject.SetActive(true);
                    objButtonS[4].transform.Find("ImgBtn").gameObject.SetActive(true);
                    objButtonS[4].transform.Find("Text (1)").gameObject.SetActive(false);
                    if (EventTriggerListener.Get(objButtonS[4]).onClick == null)
                    {
                        EventTriggerListener.Get(objButtonS[4]).onClick += CardMoveGroup;
                    }
                    break;
                case -1:
                    Debug.Log("当前组合卡组没有任何满足条件的");
                    break;
            }
        }
        foreach (int a in System.Enum.GetValues(typeof(handCardType)))
        {
            if (a >= 4 && CardDataManager.GetInstance().HasCardType(a))
            {
                Debug.Log("当前a为" + a + "这个状态存在");
                objButton[a - 4].transform.Find("Text").gameObject.SetActive(true);
                objButton[a - 4].transform.Find("ImgBtn").gameObject.SetActive(true);
                objButton[a - 4].transform.Find("Text (1)").gameObject.SetActive(false);
                if (EventTriggerListener.Get(objButton[a - 4]).onClick == null)
                {
                    Debug.Log("当前按钮已经绑定点击事件了" + objButton[a - 4].name);
                    EventTriggerListener.Get(objButton[a - 4]).onClick += CardMoveGroup;
                }
                objButtonS[a - 4].transform.Find("Text").gameObject.SetActive(true);
                objButtonS[a - 4].transform.Find("ImgBtn").gameObject.SetActive(true);
                objButtonS[a - 4].transform.Find("Text (1)").gameObject.SetActive(false);
                if (EventTriggerListener.Get(objButtonS[a - 4]).onClick == null)
                {
                    Debug.Log("当前按钮已经绑定点击事件了" + objButton[a - 4].name);
                    EventTriggerListener.Get(objButtonS[a - 4]).onClick += CardMoveGroup;
                }
            }
        }
    }
    /// <summary>
    /// Type of the play to beat, set only in StartMyTurn. OutOfLastCard and the hint search compare
    /// against it.
    /// </summary>
    private handCardType type;
    /// <summary>
    /// Type the hint search is currently on, reset to type after each search. Hint treats
    /// handCardType.zero as a free lead.
    /// </summary>
    private handCardType copyType;
    /// <summary>
    /// 显示组合卡组的动作
    /// </summary>
    /// <param name="obj"></param>
    /// <param name="eventData"></param>
    void CardMoveGroup(GameObject obj, PointerEventData eventData)
    {
        // Selects a combination by button name. Every highlight is cleared and the previous
        // selection dropped, then ChangeButtonState runs with an empty CardList and
        // handCardType.zero, and that button's ImgBtn turns white.
        UpCard.Clear();
        System.Collections.Generic.List<int> CardList = new System.Collections.Generic.List<int>();
        for (int i = 0; i < 5; i++)
        {
            objButton[i].transform.Find("ImgBtn").GetComponent<Image>().color = new Color(0, 0, 0, 1);
            objButtonS[i].transform.Find("ImgBtn").GetComponent<Image>().color = new Color(0, 0, 0, 1);
        }
        // ClearSelect clears the previous selection before ChangeButtonState selects the chosen combination.
        CardDataManager.GetInstance().ClearSelect();
        // Button names must be exactly these five. Any other name selects nothing but still
        // re-evaluates Play below.
        switch (obj.name)
        {
            case "SFlush":
                CardDataManager.GetInstance().ChangeButtonState(handCardType.SFlush, CardList, handCardType.zero, false);
                objButton[4].transform.Find("ImgBtn").GetComponent<Image>().color = new Color(255 ,255, 255 , 255);
                objButtonS[4].transform.Find("ImgBtn").GetComponent<Image>().color = new Color(255 ,255, 255 , 255);
                break;
            case "4kind":
                CardDataManager.GetInstance().ChangeButtonState(handCardType.fourKind, CardList, handCardType.zero, false);
                objButton[3].transform.Find("ImgBtn").GetComponent<Image>().color = new Color(255, 255, 255, 255);
                objButtonS[3].transform.Find("ImgBtn").GetComponent<Image>().color = new Color(255, 255, 255, 255);
                break;
            case "FullHouse":
                CardDataManager.GetInstance().ChangeButtonState(handCardType.fullHouse, CardList, handCardType.zero, false);
                objButton[2].transform.Find("ImgBtn").GetComponent<Image>().color = new Color(255, 255, 255, 255);
                objButtonS[2].transform.Find("ImgBtn").GetComponent<Image>().color = new Color(255, 255, 255, 255);
                break;
            case "Flush":
                CardDataManager.GetInstance().ChangeButtonState(handCardType.flush, CardList, handCardType.zero, false);
                objButton[1].transform.Find("ImgBtn").GetComponent<Image>().color = new Color(255, 255, 255, 255);
                objButtonS[1].transform.Find("ImgBtn").GetComponent<Image>().color = new Color(255, 255, 255, 255);
                break;
            case "Straight":
                CardDataManager.GetInstance().ChangeButtonState(handCardType.straight, CardList, handCardType.zero, false);
                objButton[0].transform.Find("ImgBtn").GetComponent<Image>().color = new Color(255, 255, 255, 255);
                objButtonS[0].transform.Find("ImgBtn").GetComponent<Image>().color = new Color(255, 255, 255, 255);
                break;
        }
        // Play is re-evaluated first. CheckGroupClick then reads isClickBth, set by
        // ChangeButtonState, before clearing it.
        RefreshPlayButton();
        CheckGroupClick();
    }

    private void CheckGroupClick()
    {
        // When the flag is set, every combination button is returned to black. The flag is cleared
        // in both cases so the next search starts from false.
        if (CardDataManager.GetInstance().isClickBth)
        {
            ResetGroupColors();
        }
        CardDataManager.GetInstance().isClickBth = false;
    }

    void Group()
    {
        // Starts the hint search over: raised cards and the auto selection are cleared, Play is
        // disabled and MThanL is reset before searching from copyType.
        UpCard.Clear();
        CardDataManager.GetInstance().CancleAuto();
        ResetGroupColors();
        SetPlayEnabled(false);
        CardDataManager.GetInstance().MThanL = false;
        FindHintCards( true);
        CardDataManager.GetInstance().CancleAccessory();
        // Hint is re-enabled from the search result only during this player's turn. Otherwise it
        // stays as it was.
        if (mySendCard)
        {
            SetHintEnabled(CardDataManager.GetInstance().MThanL);
        }
        RefreshGroupButtons();


    }
    /// <summary>
    /// 提示按钮
    /// </summary>
    void Hint()
    {
        // Hint also drops the current selection before choosing new cards, so repeated clicks do
        // not stack selections.
        Debug.Log("当前点击的类型为" + (int)copyType);
        UpCard.Clear();
        CardDataManager.GetInstance().ClearSelect();
        // A compulsory card overrides any type-based hint, so SetPTypeFlag is used alone.
        if (mustHaveCard == 0)
        {
            if (copyType == handCardType.zero)
            {
                // When leading freely, a single is hinted only if OriginalNumber reports a positive count.
                if (CardDataManager.GetInstance().OriginalNumber > 0)
                {
                    CardDataManager.GetInstance().ChangeButtonState(handCardType.single, arrayT, type, false);
                }
            }
            else
            {
                // For a typed lead, the search runs from copyType with isMt false, and copyType is
                // back at type when it returns.
                FindHintCards(false);
            }
        }
        else
        {
            CardDataManager.GetInstance().SetPTypeFlag(mustHaveCard);
        }
        // The hinted cards are now the selection, so Play is re-evaluated and the combination
        // highlights are cleared.
        RefreshPlayButton();
        ResetGroupColors();
    }
    private void HideLastCards()
    {
        // Hides slots 0 to 4 of both last-played rows, so each row needs at least five children.
        for (int i = 0; i < 5; i++)
        {
            FivCard.transform.GetChild(i).gameObject.SetActive(false);
            FivCardS.transform.GetChild(i).gameObject.SetActive(false);
        }
    }

    void UpdateCountdown()
    {
        if (gameStar)
        {
            // Fill is countD / originalTime, so 9.5 s left of 15 gives about 0.63.
            countD -= Time.deltaTime;
            headCD.GetComponent<Image>().fillAmount = countD / originalTime;
            headCDS.GetComponent<Image>().fillAmount = countD / originalTime;
            time += Time.deltaTime;
            // Once {TIME} is replaced, later Replace calls find nothing, so the shown number holds
            // until the template reloads at the next whole second.
            strPassTitle = strPassTitle.Replace("{TIME}", timeD.ToString()) ;
            passTitle.GetComponent<Text>().text = strPassTitle;
            passTitleS.GetComponent<Text>().text = strPassTitle;

            // Once per accumulated second, timeD drops by one and the template reloads. The ring
            // colour steps by countD: 3 or less red with a tick sound each second, 5 or less
            // orange, 7 or less yellow-green.
            if (time >= 1f)
            {
                timeD--;
                time = 0f;
                strPassTitle = RenteZo<LocManager>.GetInstance().GetText(Big2TextId.KEY_GAME14_PassTitle);
                if (countD <= 3)
                {
                    RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(BigTwoSoundId.BigTwo_TIMEOne));
                    headCDS.GetComponent<Image>().color = Color.red;
                }
                else if (countD <= 5)
                {
                    headCDS.GetComponent<Image>().color = new Color(1f, 0.75f, 0);
                }
                else if (countD <= 7)
                {
                    headCDS.GetComponent<Image>().color = new Color(0.81f, 1f, 0);
                }

            }
            // At zero the countdown stops, countD is clamped to 0, the pass titles hide and the
            // ring returns to green. The rings themselves stay visible.
            if (countD <= 0)
            {
                gameStar = false;
                countD = 0;

                passTitle.SetActive(false);
                passTitleS.SetActive(false);
                headCDS.GetComponent<Image>().color = new Color(0.16f, 1f, 0.01f);
            }
        }

    }

    /// <summary>
    /// Pass按钮状态
    /// </summary>
    public void SetPassEnabled(bool enabled)
    {
        // Disabling shows the Mask overlay and switches off the Button component in both sets, so
        // clicks are ignored while the button stays visible.
        pass.transform.Find("Mask").gameObject.SetActive(!enabled);
        pass.GetComponent<Button>().enabled = enabled;

        passS.transform.Find("Mask").gameObject.SetActive(!enabled);
        passS.GetComponent<Button>().enabled = enabled;
    }

    /// <summary>
    /// Pass按钮状态
    /// </summary>
    public void babx(bool enabled)
    {
        // Same two steps as SetPassEnabled, applied to pass and passS.
        pass.transform.Find("Mask").gameObject.SetActive(!enabled);
        pass.GetComponent<Button>().enabled = enabled;

        passS.transform.Find("Mask").gameObject.SetActive(!enabled);
        passS.GetComponent<Button>().enabled = enabled;
    }

    /// <summary>
    /// 出牌按钮状态
    /// </summary>
    public void SetPlayEnabled(bool enabled)
    {
        // Same pattern for the play buttons: Mask shown and component off when disabled.
        play.transform.Find("Mask").gameObject.SetActive(!enabled);
        play.GetComponent<Button>().enabled = enabled;

        playS.transform.Find("Mask").gameObject.SetActive(!enabled);
        playS.GetComponent<Button>().enabled = enabled;
    }

    /// <summary>
    /// 出牌按钮状态
    /// </summary>
    public void babv(bool enabled)
    {
        // Same two steps as SetPlayEnabled, applied to play and playS.
        play.transform.Find("Mask").gameObject.SetActive(!enabled);
        play.GetComponent<Button>().enabled = enabled;

        playS.transform.Find("Mask").gameObject.SetActive(!enabled);
        playS.GetComponent<Button>().enabled = enabled;
    }

    /// <summary>
    /// Same check as RefreshPlayButton, using the same three inputs and the same turn condition.
    /// </summary>
    public void babh()
    {
        CardDataManager.GetInstance().OutOfLastCard(type, arrayT, mustHaveCard);
        // Play is enabled only while it is this player's turn and OutOfLastCard judged the raised cards able
        // to beat the last play.
        if (CardDataManager.GetInstance().isOutOfLastCard && mySendCard)
        {
            SetPlayEnabled(true);
        }
        else
        {
            SetPlayEnabled(false);
        }
    }

    public void RefreshPlayButton()
    {
        // OutOfLastCard stores its verdict in isOutOfLastCard, which the next line reads, so the
        // two must stay in this order. Card toggles, group clicks, hints and combination buttons
        // all end here.
        CardDataManager.GetInstance().OutOfLastCard(type, arrayT, mustHaveCard);
        if (CardDataManager.GetInstance().isOutOfLastCard && mySendCard)
        {
            SetPlayEnabled(true);
        }
        else
        {
            SetPlayEnabled(false);
        }
    }

    /// <summary>
    /// 重置牌组颜色
    /// </summary>
    public void ResetGroupColors()
    {
        // Returns all five combination buttons of both sets to opaque black, the unselected look.
        for (int i = 0; i < 5; i++)
        {
            objButton[i].transform.Find("ImgBtn").GetComponent<Image>().color = new Color(0, 0, 0, 1);
            objButtonS[i].transform.Find("ImgBtn").GetComponent<Image>().color = new Color(0, 0, 0, 1);
        }
    }

    /// <summary>
    /// 取消牌的选中事件
    /// </summary>
    void CancelCardMove()
    {
        // Runs on release. Each collected card is unhighlighted and flips between initYValue and
        // outYValue over 0.2 s in both sets, and its name − 1 is added to or removed from UpCard.
        Debug.Log(cardList.Count);
        Debug.Log("此时滑动为" + isHold);
        //点击当前牌组抬起的时候
        for (int i = 0; i < cardList.Count; i++)
        {
            cardNormal.Find(cardList[i].name).GetComponent<CardMove>().SetHighlight(false);
            cardNormalS.Find(cardList[i].name).GetComponent<CardMove>().SetHighlight(false);
            // Any y other than initYValue, including a position mid-tween, counts as raised and
            // sends the card down. A resting card goes up to 34.
            float index = cardList[i].localPosition.y == initYValue ? outYValue : initYValue;
            cardNormal.Find(cardList[i].name).DOLocalMoveY(index, 0.2f);
            cardNormalS.Find(cardList[i].name).DOLocalMoveY(index, 0.2f);
            //设置出牌集合
            if (index == outYValue)
            {
                // UpCard persists between touches, so it holds every raised card, not just the
                // ones from this touch.
                UpCard.Add(int.Parse(cardList[i].name) - 1);
            }
            else
            {
                UpCard.Remove(int.Parse(cardList[i].name) - 1);
            }
        }
        Debug.Log("操作后还剩的个数" + UpCard.Count);
        // When nothing is left raised, CardDataManager's indices are cleared, the group button
        // hides and Play is rechecked, without CancelUp.
        if (UpCard.Count == 0)
        {
            Debug.Log("取消牌之后 手或者鼠标滑到了牌的外面  把所有抬起的卡牌都放下了");
            CardDataManager.GetInstance().cardIndex.Clear();
            group.gameObject.SetActive(false);
            RefreshPlayButton();
            return;
        }
        // Order matters: CancelUp resets, SetCardIndex loads the raised indices, and ResetIndex readies them before
        // the buttons are recoloured and play is rechecked.
        CardDataManager.GetInstance().CancelUp();
        CardDataManager.GetInstance().SetCardIndex(UpCard);
        CardDataManager.GetInstance().ResetIndex();
        ResetGroupColors();
        RefreshPlayButton();
    }
    /// <summary>
    /// 再来一局 发牌状态
    /// </summary>
    public void babb()
    {
        // Prepares a redeal in one step: the counter shows 13, all slots are laid out, dealCardNum
        // resets, and the hand is sorted and its buttons rebuilt. myCardNum is not changed here.
        cardNum.SetActive(true);
        cardNumS.SetActive(true);
        Debug.Log("当前我剩余的牌数为" + myCardNum);
        ShowCardNum(13);
        ResetHandCards(false, 13);
        dealCardNum = 0;
        CardDataManager.GetInstance().SortCard();
        ShowButtons();
        RefreshGroupButtons();
    }
    /// <summary>
    /// 再来一局 发牌状态
    /// </summary>
    public void enz()
    {
        // Same redeal steps as babb: counter at 13, slots laid out, counter reset, hand sorted and
        // buttons rebuilt.
        cardNum.SetActive(true);
        cardNumS.SetActive(true);
        Debug.Log("当前我剩余的牌数为" + myCardNum);
        ShowCardNum(13);
        ResetHandCards(false, 13);
        dealCardNum = 0;
        CardDataManager.GetInstance().SortCard();
        ShowButtons();
        RefreshGroupButtons();
    }

    /// <summary>
    /// 重置一局的状态
    /// </summary>
    public void baal()
    {
        // Clears turn state and selections, stacks the hand hidden with ResetHandCards(true), and
        // hides every widget of both sets. myCardNum and the countdown flag are left as they are.
        mySendCard = false;
        myCard.Clear();
        mustHaveCard = 0;
        UpCard.Clear();
        HideLastCards();
        SetHandCardsActive(false, 13);
        ResetHandCards(true, 13);
        SetHintEnabled(false);
        cardNormal.gameObject.SetActive(false);
        groupCard.gameObject.SetActive(false);
        ImgWait.SetActive(false);
        headMask.SetActive(false);
        BtnS.SetActive(false);
        ImgCoin.SetActive(false);
        ImgPass.SetActive(false);
        play.gameObject.SetActive(false);
        hint.gameObject.SetActive(false);
        pass.gameObject.SetActive(false);
        headCD.SetActive(false);
        passTitle.SetActive(false);
        group.gameObject.SetActive(false);
        mMustCardTitle.SetActive(false);
        cardNum.SetActive(false);
        cardNormalS.gameObject.SetActive(false);
        groupCardS.gameObject.SetActive(false);
        ImgWaitS.SetActive(false);
        headMaskS.SetActive(false);
        BtnSS.SetActive(false);
        ImgCoinS.SetActive(false);
        ImgPassS.SetActive(false);
        playS.gameObject.SetActive(false);
        hintS.gameObject.SetActive(false);
        passS.gameObject.SetActive(false);
        headCDS.SetActive(false);
        passTitleS.SetActive(false);
        groupS.gameObject.SetActive(false);
        mMustCardTitleS.SetActive(false);
        cardNumS.SetActive(false);
        SetSButtonsActive(false);
        // Hides the six stored groups, so groupCard and groupCardS need at least six children
        // each.
        for (int i = 0; i < 6; i++)
        {
            groupCard.GetChild(i).gameObject.SetActive(false);
            groupCardS.GetChild(i).gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// 重置一局的状态
    /// </summary>
    public void ResetRound()
    {
        // Same round reset as baal: the hand is stacked hidden, all widgets are hidden, and the
        // stored groups are turned off.
        mySendCard = false;
        myCard.Clear();
        mustHaveCard = 0;
        UpCard.Clear();
        HideLastCards();
        SetHandCardsActive(false, 13);
        ResetHandCards(true, 13);
        SetHintEnabled(false);
        cardNormal.gameObject.SetActive(false);
        groupCard.gameObject.SetActive(false);
        ImgWait.SetActive(false);
        headMask.SetActive(false);
        BtnS.SetActive(false);
        ImgCoin.SetActive(false);
        ImgPass.SetActive(false);
        play.gameObject.SetActive(false);
        hint.gameObject.SetActive(false);
        pass.gameObject.SetActive(false);
        headCD.SetActive(false);
        passTitle.SetActive(false);
        group.gameObject.SetActive(false);
        mMustCardTitle.SetActive(false);
        cardNum.SetActive(false);
        cardNormalS.gameObject.SetActive(false);
        groupCardS.gameObject.SetActive(false);
        ImgWaitS.SetActive(false);
        headMaskS.SetActive(false);
        BtnSS.SetActive(false);
        ImgCoinS.SetActive(false);
        ImgPassS.SetActive(false);
        playS.gameObject.SetActive(false);
        hintS.gameObject.SetActive(false);
        passS.gameObject.SetActive(false);
        headCDS.SetActive(false);
        passTitleS.SetActive(false);
        groupS.gameObject.SetActive(false);
        mMustCardTitleS.SetActive(false);
        cardNumS.SetActive(false);
        SetSButtonsActive(false);
        // Turns off all six stored-group objects of both sets, ready for the next hand to enable
        // the ones it uses.
        for (int i = 0; i < 6; i++)
        {
            groupCard.GetChild(i).gameObject.SetActive(false);
            groupCardS.GetChild(i).gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Only stores the count. The counter image changes on the next ShowInGame or ShowPlayedCards.
    /// </summary>
    public void baai(int num)
    {
        myCardNum = num;
    }

    /// <summary>
    /// Same as baai: the count is stored and the counter image is not redrawn.
    /// </summary>
    public void SetMyCardNum(int num)
    {
        myCardNum = num;
    }

    /// <summary>
    /// 操作一手牌要出牌 或者 第一次收到自己出牌的消息
    /// 组合牌表示 不允许显示任何提示
    /// 也不允许选中任何牌
    /// 是你必须出的牌  则显示必出牌提示
    /// </summary>
    /// <param name="canPass"></param>
    /// <param name="lastCards"></param>
    /// <param name="lastType"></param>
    /// <param name="mustCard"></param>
    public void StartMyTurn(bool canPass , int[] lastCards ,enCTType lastType , int mustCard)
    {
        // Entry point when the turn reaches this player. Turn arrows are shown and the previous
        // play is recorded as the target before any button state is decided.
        arrowImgS.SetActive(true);
        arrowImg.SetActive(true);
        arrayT.Clear();
        if (lastCards != null)
        {
            for (int i = 0; i < lastCards.Length; i++)
            {
                arrayT.Add(lastCards[i]);
            }
        }
        // type stays fixed for the turn, and copyType is the working copy that FindHintCards
        // advances and restores.
        type = (handCardType)lastType;
        copyType = type;
        if (mustCard >= 0)
        {
            mMustCardTitle.SetActive(true);
            mMustCardTitleS.SetActive(true);
            mustHaveCard = mustCard;
            Debug.Log("上家发下来的牌是" + mustHaveCard);
            // The raw server card is converted first. Both the prompt and the later Hint and
            // OutOfLastCard calls use the converted value.
            mustHaveCard = CardDataManager.GetInstance().TheStartOver(mustHaveCard);
            Debug.Log("转换后的mustHaveCard" + mustHaveCard);
            str = RenteZo<LocManager>.GetInstance().GetText(Big2TextId.KEY_GAME14_MUSTHAVECARD).Replace("{CARD}", (mustHaveCard % 100).ToString());
            str = str.Replace("{CARDTYPE}", UIGame14Root.CARD_TYPE_SHOW[(mustHaveCard / 100 == 3 ? 2 : (mustHaveCard / 100 == 2 ? 3 : mustHaveCard / 100)) - 1]);
            mMustCardTitle.GetComponent<Text>().text = str;
            mMustCardTitleS.GetComponent<Text>().text = str;
        }
        else
        {
            mustHaveCard = 0;
        }
        SetPassEnabled(canPass);
        mySendCard = true;
        RefreshPlayButton();

        ImgPass.SetActive(false);
        ImgPassS.SetActive(false);

        // A lead (CT_INVALID) presets MThanL true and skips the search. Any other type resets
        // MThanL and runs FindHintCards, whose result then drives Hint.
        if (lastType == enCTType.CT_INVALID)
        {
            CardDataManager.GetInstance().MThanL = true;
            canPass = false;
        }
        else
        {
            CardDataManager.GetInstance().MThanL = false;
            canPass = true;
        }
        if (canPass)
        {
            Debug.Log("进入Hit按钮判断 是否有牌能大于上家");
            FindHintCards(true);
            CardDataManager.GetInstance().CancleAccessory();
        }

        // Hint's clickability follows MThanL as left by the lead preset or by the search.
        SetHintEnabled(CardDataManager.GetInstance().MThanL);
        if (CardDataManager.GetInstance().MThanL)
        {
            Debug.Log("当前牌的状态下 有能大于上家的牌");
        }
        else
        {
            Debug.Log("没有能大于上家的牌");
        }
        // The previous play's row is hidden at the start of the turn, and the timer sound marks
        // the turn's start.
        HideLastCards();
        RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(BigTwoSoundId.BigTwo_TIMES));
    }






}
