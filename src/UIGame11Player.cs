/*
 * Drives one seat's UI at a card table: the sit button, the Bander icon, the waiting mask, the
 * avatar, name and chip count, the bet bubble, three dealt cards, the hand-point badge and the
 * win/loss amount. InitChair binds the seat to a room and chair, GetUserInfo fills it with a
 * seated player, and Clear resets the per-round visuals while keeping the stored chip count.
 * Clicking the sit image sends a request through NetManager and, if the account has enough coin,
 * opens the buy-in page for this chair. Chip amounts are animated by TableChipNumberChange, a
 * DOTween counter used by AddCoin and by the delayed IECoinChange that GameOver starts. Each
 * frame, Update pins the Bander icon back to the local position captured in Start.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using ClientProto;

public class UIGame11Player : MonoBehaviour
{
    [SerializeField]
    private GameObject imgSit;
    
    [SerializeField]
    private GameObject imgBander;
    
    [SerializeField]
    private GameObject imgWait;

    [SerializeField]
    private GameObject grey;
    
    [SerializeField]
    private Text playerName;
    
    [SerializeField]
    private Text playerJetton;

    [SerializeField]
    private Text addCoinNum;

    [SerializeField]
    private GameObject mCoin;

    [SerializeField]
    private Image sieveNum;

    [SerializeField]
    private Image sieveNum10;
    
    [SerializeField]
    private GameObject threeA;

    [SerializeField]
    private GameObject threeKong;

    [SerializeField]
    private Sprite[] sieveNums;

    [SerializeField]
    private GameObject win;//胜利界面

    [SerializeField]
    private Sprite[] coinBg;

    [SerializeField]
    private Sprite[] arrows;
    
    [SerializeField]
    private GameObject winOrLoss;//显示输赢界面

    [SerializeField]
    private GameObject winOrLoss1;//显示输赢界面1

    [SerializeField]
    private GameObject leftCard;//牌

    /// <summary>
    /// Index of the leftCard child that ShowCardOnTable fills next; it cycles 0, 1, 2, then back to
    /// 0.
    /// </summary>
    private int cardNum = 0;


    [SerializeField]
    private GameObject greyMask;
    [SerializeField]
    private GameObject selfCircle;
    
    
    
    private string mRoomID;

    /// <summary>
    /// Holds the chair index plus one after InitChair and -1 before it; OnClickBanderRequest
    /// subtracts one again for sitNum.
    /// </summary>
    private int mChairID = -1;
    

    /// <summary>
    /// Vector3.zero means "not captured yet"; GetBanderIcon records the icon's world position the
    /// first time it is shown.
    /// </summary>
    private Vector3 mInitPos=Vector3.zero;//Bander初始位置
    /// <summary>
    /// Local position captured in Start; Update restores the icon to it every frame.
    /// </summary>
    private Vector3 banderPos = Vector3.zero;//排队中Bander位置
    

    private string myName;

    public string PlayerName
    {
        get { return myName; }
        set { myName = value; }
    }

    /// <summary>
    /// Last known chip count for the seat; Clear writes it back into playerJetton, and GameOver and
    /// ShowPlayerMoney overwrite it.
    /// </summary>
    private long curChairJeeton = 0L;

    public long chairJeeton
    {
        get { return curChairJeeton; }
    }

    /// <summary>
    /// Holds the most recent counter tween from TableChipNumberChange; each call replaces it and
    /// completion sets it to null.
    /// </summary>
    private DG.Tweening.Tweener mTablePotChange = null;

    /// <summary>
    /// Invoked on every update step of a TableChipNumberChange counter, not only at the end.
    /// </summary>
    public delegate void AfterCallback();

    void Start()
    {
        // Start runs before the first Update, so banderPos is set before Update begins forcing the
        // icon back to it.
        banderPos = imgBander.transform.localPosition;
    }

    void OnEnable()
    {
        // Added here and removed in OnDisable, so enabling the seat repeatedly never stacks
        // duplicate click handlers.
        imgSit.GetComponent<Button>().onClick.AddListener(OnClickBanderRequest);
    }

    void OnDisable()
    {
        imgSit.GetComponent<Button>().onClick.RemoveListener(OnClickBanderRequest);
    }

    void OnDestroy()
    {
        grey.GetComponent<Image>().sprite = null;
    }

    #region OPERATION

    /// <summary>
    /// 初始化座位
    /// </summary>
    public void InitChair(string roomID, int chairID)
    {
        grey.SetActive(false);
        winOrLoss.SetActive(false);
        winOrLoss1.SetActive(false);
        grey.GetComponent<Image>().sprite = null;
        playerName.text = string.Empty;
        curChairJeeton = 0L;
        mRoomID = roomID;
        // Stored one-based, e.g. chairID 0 becomes 1; the sit request later sends 0 again.
        mChairID = chairID + 1;
        myName = string.Empty;
    }

    public void SetSitState(bool isShow)
    {
        imgSit.SetActive(isShow);
    }

    public void SetBanderState(bool isShow)
    {
        imgBander.SetActive(isShow);
    }

    public Transform GetBanderTransform()
    {
        if (imgBander.gameObject.activeSelf)
        {
            return imgBander.transform;
        }
        return null;
    }

    public void SetWaitState(bool isShow)
    {
        imgWait.SetActive(isShow);
        // Toggles only the first two children of greyMask; greyMask itself keeps its own active
        // state, which SetGreyMask controls.
        for (int i = 0; i < 2; i++)
        {
            greyMask.transform.GetChild(i).gameObject.SetActive(isShow);
        }
    }

    public void SetGreyMask(bool isShow)
    {
        greyMask.SetActive(isShow);
    }

    public void ShowStakesPage(int minBet, int maxBet, long jetton, int chairIndex)
    {
        // Stakes are pushed only when both the page object and its UIBandarSaKongStakesPage
        // component are found; otherwise nothing happens.
        GameObject obj = UIManager.ShowPage(UIManager.SA_KONG_STAKES_PAGE_PATH, false);
        if (obj != null)
        {
            UIBandarSaKongStakesPage page = obj.GetComponent<UIBandarSaKongStakesPage>();
            if (page != null)
            {
                page.ShowStakes(minBet, maxBet, jetton, chairIndex);
            }
        }
    }

    //清理数据
    public void Clear()
    {
        // Cancels pending IEWinAnim and IECoinChange delays so they cannot reopen the win or
        // win/loss panels after this reset.
        StopAllCoroutines();
        playerJetton.text = WelrovoUtils.CountByDot(curChairJeeton);
        greyMask.SetActive(false);
        mCoin.SetActive(false);
        win.SetActive(false);
        sieveNum.gameObject.SetActive(false);
        sieveNum10.gameObject.SetActive(false);
        winOrLoss.SetActive(false);
        winOrLoss1.SetActive(false);
        addCoinNum.transform.parent.gameObject.SetActive(false);
        imgWait.SetActive(false);
        leftCard.SetActive(false);
        threeA.SetActive(false);
        threeKong.SetActive(false);
        // Turns all three card backs on again, undoing the reveals made by GameCardInfo.
        for (int i = 0; i < 3; i++)
        {
            leftCard.transform.GetChild(i).Find("BigDragCardBack").gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Hides the sit and Bander icons, the result panels and the bet bubble once a player occupies
    /// the seat.
    /// </summary>
    private void HideSild()
    {
        imgSit.SetActive(false);
        imgBander.SetActive(false);
        winOrLoss.SetActive(false);
        winOrLoss1.SetActive(false);
        grey.transform.Find("ImageAddCoin").gameObject.SetActive(false);
        win.SetActive(false);
    }

    IEnumerator IEWinAnim()
    {
        yield return new WaitForSeconds(1.5f);
        win.SetActive(false);
    }

    /// <summary>
    /// 显示胜利动画
    /// </summary>
    /// <param name="isWin"></param>
    public void SetWinState(bool isWin)
    {
        win.SetActive(isWin);
        // IEWinAnim hides the win panel after 1.5 s whether or not it was shown.
        StartCoroutine(IEWinAnim());
    }

    public void GetUserInfo(RoomMember user,bool isMy)
    {
        grey.SetActive(true);
        string iconStr = user.icon;
        int iconId = 0;
        // A null or empty icon string falls back to head icon 0; any other value goes through
        // int.Parse.
        if (iconStr == null || (iconStr != null && iconStr.Length == 0))
        {
            iconId = 0; 
        }
        else
        {
            iconId = int.Parse(iconStr);
        }

        grey.GetComponent<Image>().sprite = UIManager.GetHeadIconSprite(iconId);
        playerName.text = user.name;
        myName = user.name;//用于扑克牌和计时器

        // Runs after the name is set, so a newly seated player never shows the sit or Bander
        // icons.
        HideSild();
        curChairJeeton = user.jetton;
        playerJetton.text = WelrovoUtils.CountByDot(user.jetton);//传的number

        // The own seat uses coinBg entries 1, 2 and 3 and other seats use 0, 4 and 5, so coinBg
        // needs at least six sprites.
        if (isMy)
        {
            grey.transform.Find("ImgMoney").GetComponent<Image>().sprite = coinBg[1];
            grey.transform.Find("ImgMoney/Image").GetComponent<Image>().sprite = coinBg[2];
            grey.transform.Find("ImageAddCoin/ImageBg").GetComponent<Image>().sprite = coinBg[1];
            grey.transform.Find("ImageAddCoin/Image").GetComponent<Image>().sprite = coinBg[3];
            selfCircle.SetActive(true);

            winOrLoss.transform.Find("ImageBg").GetComponent<Image>().sprite = coinBg[1];
        }
        else
        {
            grey.transform.Find("ImgMoney").GetComponent<Image>().sprite = coinBg[0];
            grey.transform.Find("ImgMoney/Image").GetComponent<Image>().sprite = coinBg[4];
            grey.transform.Find("ImageAddCoin/ImageBg").GetComponent<Image>().sprite = coinBg[0];
            grey.transform.Find("ImageAddCoin/Image").GetComponent<Image>().sprite = coinBg[5];
            selfCircle.SetActive(false);

            winOrLoss.transform.Find("ImageBg").GetComponent<Image>().sprite = coinBg[0];
        }
        
    }

    

    /// <summary>
    /// 轮上庄队列中叫上庄事件
    /// </summary>
    private void OnClickBanderRequest()
    {
        // The request takes its game id from the room-enter body, and sitNum converts the stored
        // one-based chair back to zero-based.
        SC_CMD_ROOM_ENTER_body playerInfo = RenteZo<LobbyManager>.GetInstance().GetRoomEnterBody();
        CS_OPEN_INPUT_MONEY openInputRequest = new CS_OPEN_INPUT_MONEY()
        {
            cmd = 87,
            gameid = playerInfo.gameid,
            sitNum = mChairID - 1,
        };
        string openInputRequestStr = JsonUtility.ToJson(openInputRequest);
		// The request is sent before the coin check below, so it goes out even when the buy page
		// is not opened.
		NetManager.Send(openInputRequestStr, false);
        //当点击上庄按钮时播发音效
        RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(BanderQSoundId.BANDERQ_UICLICK));
        // Reads the room's fixed settings from the fixRoomPrivate JSON; minGold gates the seat and
        // bandarBuyIn is passed to the buy page.
        DaduProto.FixRoomTexasInfo fixRoomTexasInfo = JsonUtility.FromJson<DaduProto.FixRoomTexasInfo>(playerInfo.roomInfo.fixRoomPrivate);

        // Coin below minGold shows a tip and returns, so neither the chip sound nor the buy page
        // follows.
        if (RenteZo<LoginManager>.GetInstance().GetAccountBaseInfo().coin < fixRoomTexasInfo.minGold)
        {
            Debug.Log("钱数太少坐不下去");
            UIGame8Root.GetInstance().ShowTips(RenteZo<LocManager>.GetInstance().GetText(GeneralTextId.KEY_GAME4_SITDOWN_MONEY_NOT_ENOUGH));
            return;
        }
        Debug.Log("坐下:" + this.mChairID);
        RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(BanderSKSoundId.BANDERSK_SENDCHIP));
        GameObject obj = UIManager.ShowPage(UIManager.SA_KONG_BUY_PAGE_PATH, false);
        if (obj != null)
        {
            UIBandarSaKongBuyPage page = obj.GetComponent<UIBandarSaKongBuyPage>();
            if (page != null)
            {
                AccountBaseInfo info = RenteZo<LoginManager>.GetInstance().GetAccountBaseInfo();
                page.ShowBuyIn(info.coin, fixRoomTexasInfo.minGold, fixRoomTexasInfo.bandarBuyIn, mRoomID, this.mChairID,false);
            }
        }

    }

    /// <summary>
    /// 胜负通知
    /// </summary>
    public void GameOver(bool isWin, long number, long lastChairJeeton, long currChairJeeton, long jettonChange)
    {
        // The stored count changes at once, but the visible amount changes only after
        // IECoinChange's 1.5 s delay.
        mCoin.SetActive(false);
        curChairJeeton = currChairJeeton;
        if (isWin)
        {
            winOrLoss.transform.Find("Image").GetComponent<Image>().sprite = arrows[0];
            // The counter starts at currChairJeeton minus the amount won, e.g. current 1500 and
            // win 500 count up from 1000 to 1500; jettonChange is passed as IECoinChange's
            // finalChair.
            StartCoroutine(IECoinChange(true, number, currChairJeeton, jettonChange, currChairJeeton-number));
            winOrLoss.transform.Find("Text").GetComponent<Text>().color = Color.green;
        }
        else
        {
            winOrLoss.transform.Find("Image").GetComponent<Image>().sprite = arrows[1];
            // The loss amount shown is lastChairJeeton and the counter starts at current plus
            // that, e.g. current 800 and loss 200 count down from 1000 to 800.
            StartCoroutine(IECoinChange(true, lastChairJeeton, currChairJeeton, jettonChange, currChairJeeton+lastChairJeeton));
            winOrLoss.transform.Find("Text").GetComponent<Text>().color = Color.red;
        }
    }

    /// <summary>
    /// 下注
    /// </summary>
    /// <param name="isShow"></param>
    /// <param name="number"></param>
    /// <param name="jettonChange"></param>
    /// <param name="needanima"></param>
    /// <param name="isadd"></param>
    public void AddCoin(bool isShow, long number, long jettonChange, bool needanima=true,bool isadd=false)
    {
        grey.transform.Find("ImageAddCoin").gameObject.SetActive(isShow);
        long final= 0L;
        // The chip counter below starts and ends at jettonChange, so the chip text settles on that
        // value without counting.
        final = jettonChange;
        
        if (needanima)
        {
            TableChipNumberChange(final, playerJetton,false, true, null, jettonChange, false, 0.5f);
            // The bet bubble counts up from 0 to number, and AddCoinChange resizes the bubble
            // after each step as the text width changes.
            TableChipNumberChange(number, addCoinNum, false, true, AddCoinChange, 0L, false, 0.5f);
        }
        else
        {
            playerJetton.text = WelrovoUtils.CountByDot(final);
            addCoinNum.text = WelrovoUtils.CountByDot(number);
        }
    }    
    private void AddCoinChange()
    {
        // The background becomes the text width plus 50 at height 26, and the arrow sits 5 units
        // inside its left edge, e.g. text width 100 gives width 150 and arrow x -70.
        float preferredWidth = addCoinNum.preferredWidth;
        addCoinNum.transform.parent.Find("ImageBg").GetComponent<RectTransform>().sizeDelta = new Vector2(preferredWidth + 50, 26);
        addCoinNum.transform.parent.Find("Image").localPosition = new Vector3(-(preferredWidth + 50) / 2+5, 0, 0);
    }

    public void CalutorIndex(int[] index)
    {
        // WinLoseNumber gives ranks 1–13; ranks of 10 and above all count as 10.
        int num1 = WinLoseNumber(index[0]) >= 10 ? 10 : WinLoseNumber(index[0]);
        int num2 = WinLoseNumber(index[1]) >= 10 ? 10 : WinLoseNumber(index[1]);
        int num3 = WinLoseNumber(index[2]) >= 10 ? 10 : WinLoseNumber(index[2]);
        Debug.Log("第一个数" + num1 + "第二个数" + num2 + "第三个数" + num3);
        int numTotal = num1 + num2 + num3;
        // Three 10-valued cards show threeKong, three aces show threeA, and any other hand shows
        // the point total modulo 10.
        if (num1 >= 10 && num2 >= 10 && num3 >= 10)
        {
            //全是大于10
            threeKong.SetActive(true);
        }
        else if (num1 == 1 && num2 == 1 && num3 == 1)
        {
            threeA.SetActive(true);
        }
        else
        {
            if (numTotal >= 10)
            {
                // A total that is a multiple of ten, e.g. 3+4+3 = 10, uses the separate sieveNum10
                // badge instead of a sieveNums sprite.
                if (numTotal % 10 == 0)
                {
                    sieveNum10.gameObject.SetActive(true);
                }
                else
                {
                    // e.g. 7+8+10 = 25 uses sieveNums[5]; combined with the branch below,
                    // sieveNums needs at least ten sprites.
                    sieveNum.sprite = sieveNums[numTotal % 10];
                    sieveNum.gameObject.SetActive(true);
                }
            }
            else
            {
                sieveNum.sprite = sieveNums[numTotal];
                sieveNum.gameObject.SetActive(true);
            }
        }
    }
    
    /// <summary>
    /// Shows or hides the Bander icon; when shown, it starts at trans or, without trans, at the
    /// stored initial position.
    /// </summary>
    public DG.Tweening.Tween GetBanderIcon(bool banderState,Transform trans,bool isAnim=false)
    {
        //Bander显示
        if (banderState)
        {
            imgBander.gameObject.SetActive(true);
            if(mInitPos==Vector3.zero)
            {
                mInitPos = imgBander.transform.position;
            }
            if(trans!=null)
            {
                imgBander.transform.position = trans.position;
            }
            else
            {
                imgBander.transform.position = mInitPos;
            }

            if(isAnim)
            {
                // Both branches return the same zero-duration move to mInitPos, so isAnim does not
                // change the result.
                return imgBander.GetComponent<RectTransform>().DOMove(mInitPos, 0f);
            }
            else
            {
                return imgBander.GetComponent<RectTransform>().DOMove(mInitPos, 0f);
            }
            
        }
        else
        {
            imgBander.gameObject.SetActive(false);
            return null;
        }
    }

    /// <summary>
    /// Card codes come in four blocks of sixteen (1–13, 17–29, 33–45, 49–61); the rank is the code
    /// minus 0, 16, 32 or 48, e.g. 38 gives 6, and any other code logs an error and returns -1.
    /// </summary>
    private int WinLoseNumber(int num)
    {
        int number = 0;
        if (num >= 1 && num <= 13)
        {
            //方块
            number = num;
            return number;
        }
        else if (num >= 17 && num <= 29)
        {
            //梅花
            number = num - 16;
            return number;
        }
        else if (num >= 33 && num <= 45)
        {
            //红桃
            number = num - 32;
            return number;
        }
        else if (num >= 49 && num <= 61)
        {
            //黑桃
            number = num - 48;
            return number;
        }
        else
        {
            Debug.LogError("服务器发送下来的数字为++++++++++++++++++++ " + num);
            return -1;
        }
    }

    /// <summary>
    /// 播放发牌动画
    /// </summary>
    /// <param name="num">牌面的数字</param>
    public void ShowCardOnTable(int num)
    {
        // Needs a live UIGame11Root to supply the sprite; after the third card, cardNum wraps to 0
        // for the next hand.
        leftCard.transform.GetChild(cardNum).GetComponent<Image>().sprite = UIGame11Root.GetInstance().GetGamePokerBigSprite(num);
        if (cardNum >= 2)
        {
            cardNum = 0;
        }
        else
        {
            cardNum++;
        }
    }

    /// <summary>
    /// 停止发牌动画后播放显示牌背动画
    /// </summary>
    /// <param name="index"></param>
    public void GameCardInfo(int index)
    {
        // Hiding the back reveals the face sprite set by ShowCardOnTable; Clear turns the backs on
        // again.
        leftCard.transform.GetChild(index).Find("BigDragCardBack").gameObject.SetActive(false);
    }

    public void ShowPlayerMoney(long jetton)
    {
        curChairJeeton = jetton;
        playerJetton.text = WelrovoUtils.CountByDot(jetton);
    }

    /// <summary>
    /// 入座动画
    /// </summary>
    public void EnterChair()
    {
        Debug.Log("游戏开始运行");
        leftCard.SetActive(true);
    }

    void Update()
    {
        // Overrides any other positioning of the Bander icon, including the moves made in
        // GetBanderIcon, on every frame.
        if (imgBander.transform.localPosition != banderPos)
        {
            imgBander.transform.localPosition = banderPos;
        }
    }

    IEnumerator IECoinChange(bool isWin,long num,long finalMoney,long finalChair,long finalChairJetton=0L)
    {
        // The delay lets the win panel display before the amounts appear.
        yield return new WaitForSeconds(1.5f);

        win.SetActive(false);
        winOrLoss.SetActive(isWin);
        winOrLoss1.SetActive(isWin);
        winOrLoss.transform.Find("Text").GetComponent<Text>().text = WelrovoUtils.CountByDot(num);
        float preferredWidth = winOrLoss.transform.Find("Text").GetComponent<Text>().preferredWidth;
        winOrLoss.transform.Find("ImageBg").GetComponent<RectTransform>().sizeDelta = new Vector2(preferredWidth + 50, 26);
        winOrLoss.transform.Find("Image").localPosition = new Vector3(-(preferredWidth + 50) / 2+5, 0, 0);

        // The second panel grows from 0.3 to full scale over one second while the first rises from
        // y -78 to 34.
        winOrLoss1.GetComponent<RectTransform>().localScale = new Vector3(0.3f, 0.3f, 0.3f);
        winOrLoss.GetComponent<RectTransform>().localPosition = new Vector3(6.7f, -78, 0);
        winOrLoss1.transform.DOScale(new Vector3(1, 1, 1), 1);

        // The chip counter runs after the rise only when the shown amount is positive or
        // finalChair is zero; otherwise the panel rises and the chip text stays unchanged.
        if (num > 0 || finalChair == 0)
        {
            DG.Tweening.Tween moveAnims= winOrLoss.transform.DOLocalMoveY(34, 1);
            moveAnims.OnComplete(() =>
            {
                //数字变化
                this.TableChipNumberChange(finalMoney, playerJetton, false, true, null, finalChairJetton, false, 0.5f);
            });
        }
        else
        {
            winOrLoss.transform.DOLocalMoveY(34, 1);
        }
    }
	
    /// <summary>
    /// Tweens a float from startnumber to jetton over timerTick seconds and writes each floored
    /// value, capped at 9999999999, into jetText: zero-padded to nine digits if isChipNumPad,
    /// dot-grouped if isCoinConver, otherwise plain.
    /// </summary>
    public void TableChipNumberChange( long jetton, Text jetText, bool isChipNumPad, bool isCoinConver, AfterCallback del = null,long startnumber =0, bool isShowPlus=false, float timerTick=0.5f)
    {
        mTablePotChange = DOTween.To(
            x =>
            {
                long seat = (long)(Mathf.Floor(x));
                if (seat > 9999999999)
                    seat = 9999999999;
                string tempStr = seat.ToString();
                if (isChipNumPad == true)
                    tempStr = tempStr.PadLeft(9, '0');
                else if (isCoinConver)
                    tempStr = WelrovoUtils.CountByDot(seat);
                jetText.text = tempStr;
                if (del != null)
                    del();
            }, (float)startnumber, (float)jetton, timerTick).OnComplete(() =>
            {
                // On completion the exact long is written again, since the float tween can lose
                // precision on large values; a positive amount gets a plus sign only with
                // isShowPlus and dot grouping.
                mTablePotChange = null;
                if (isChipNumPad == true)
                    jetText.text = jetton.ToString().PadLeft(9, '0');
                else if (isCoinConver)
                {
                    if (isShowPlus && jetton > 0)
                        jetText.text = "+" + WelrovoUtils.CountByDot(jetton);
                    else
                        jetText.text = WelrovoUtils.CountByDot(jetton);
                }
                else
                    jetText.text = jetton.ToString();
            });
    }

    #endregion
}
