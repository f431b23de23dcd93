/*
 * A lottery quick-bet panel: room data arriving through __OnRoomDataInit or InitHomeRoomOdds is
 * stored in allRoomList and routed by roomType to fixed objItem slots (0–3 50-50, 4 Dasar, 5 TT,
 * 6–8 SH, 9–11 KK), and each section's discount title is set. Clicking an item sets ItemId and
 * resolves gameType and curRoomOne through GetGameTypeByItemId. Keypad input through InputKey or
 * __OnLineleChange builds the curBet digit string and recomputes the pay and payout texts.
 * Submitting validates the stake against the room's limits and sends a CS_SUBS_SEND_BET as JSON.
 * The pay texts are looked up in Start, so key input before Start would hit null fields.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using LotteryProto;
using System.Collections;
using TorrenoLottery;


public class Game16QuickBet : GameIDManager
{
    /// <summary>
    /// Stays -1 until the first item click; __OnLineClear skips its reset while it is -1.
    /// </summary>
    int ItemId = -1;
    /// <summary>
    /// Digits typed on the keypad. It never starts with 0 and never grows past UIGame40Root's
    /// betCount.
    /// </summary>
    string curBet = string.Empty;
    /// <summary>
    /// Every room received is appended, even repeats; GetGameTypeByItemId uses the first room of a
    /// matching type.
    /// </summary>
    List<oneRoom> allRoomList = new List<oneRoom>();
    /// <summary>
    /// Starts as an empty oneRoom and is replaced only when GetGameTypeByItemId finds a room of the
    /// current item's type.
    /// </summary>
    oneRoom curRoomOne = new oneRoom();
    /// <summary>
    /// Reused per submission: SendBetInfo clears it and adds exactly one bet.
    /// </summary>
    List<oneBet> bets = new List<oneBet>();

    [SerializeField]
    GameObject[] objItem;   //JT,Jitu 子项目物体
    [SerializeField]
    GameObject payBtn;      //下注按钮物体
    [SerializeField]
    Button confirmBet;      //确认下注的按钮
    [SerializeField]
    GameObject obj50;
    [SerializeField]
    GameObject objDasar;
    [SerializeField]
    GameObject objTT;
    [SerializeField]
    GameObject objSH;
    [SerializeField]
    GameObject objKK;
    [SerializeField]
    GameObject content;
    Button maskObj;        //点击其他区域关闭的按钮
    object item;
    /// <summary>
    /// Holds a roomType value resolved from ItemId, later sent as the bet's roomType.
    /// </summary>
    int gameType;//枚举id
    Text pay;                         //付款金额
    Text payOut;                      //返回金额

    //高度统计
    int contenHeightHor, contenHeightVer;

    /// <summary>
    /// Same steps as InitHomeRoomOdds. Room types outside the five cases are still stored but fill
    /// no slot, and SendBetMess reruns after every room.
    /// </summary>
    public override void __OnRoomDataInit(oneRoom a)
    {
        allRoomList.Add(a);
        Debug.Log("走了热几次 " + a.roomType);
        switch (a.roomType)
        {
            case (int)roomType.TT:
                InitTTRoomOdds(a);
                break;
            case (int)roomType.Dasar:
                InitDasarRoomOdds(a);
                break;
            case (int)roomType.FifTy:
                InitFifTyRoomOdds(a);
                break;
            case (int)roomType.SH:
                InitSMRoomOdds(a);
                break;
            case (int)roomType.KK:
                InitAroundRoomOdds(a);
                break;
        }
        SendBetMess();//下注内容 赋值
    }

    //初始化的赔率发生变化
    public override void __OnToggleChange(bool a)
    {

    }

    public override void ChangeHomeRoomOdds(bool a)
    {

    }
    private void OnEnable()
    {

        // PlayerPrefs returns 0 for a missing key, so only a stored 1 selects the horizontal root;
        // anything else uses the vertical paths.
        if (PlayerPrefs.GetInt("Screen") == 1)
        {
            maskObj = UIGame40Root.GetInstance().transform.Find("RootH/Game/ImageMask").GetComponent<Button>();
            content.GetComponent<RectTransform>().sizeDelta = new Vector2(1077f, contenHeightHor + 100);
        }
        else
        {
            maskObj = UIGame40Root.GetInstance().transform.Find("RootV/GamePage/ImageMask").GetComponent<Button>();
            content.GetComponent<RectTransform>().sizeDelta = new Vector2(1077f, contenHeightVer + 100);
        }
        // Added on every enable and removed in OnDisable, so the mask holds one registration while
        // the panel is active.
        maskObj.onClick.AddListener(__OnLineInput);

        // The string-name form stops coroutines started by StartCoroutine("LoopFlash").
        StopCoroutine("LoopFlash");
    }
    //弹窗初始化注码物体注码状态
    void SendBetMess()
    {
        UIGame40Root.GetInstance().btnData = UIGame40Root.BtnData.bet;

        for (int i = 0; i < objItem.Length; i++)
        {
            // Each item receives its own array index, matching the slot layout above.
            objItem[i].GetComponent<Game16BetItem>().SetCurrentItem(i);
        }
    }

    //初始化50-50赔率
    void InitFifTyRoomOdds(oneRoom one50)
    {
        // Copies the odds array into a list because the item refresh takes a list.
        List<roomOdds> odds = new List<roomOdds>();
        for (int i = 0; i < one50.odds.Length; i++)
        {
            odds.Add(one50.odds[i]);
        }

        // The four 50-50 slots share one odds list, each told its own index 0–3.
        for (int i = 0; i < 4; i++)
        {
            objItem[i].GetComponent<Game16Item1>().RefreshOddsForItem(odds, i);
        }

        //50-50 标题 初始化抽水率
        obj50.transform.Find("ImageNmae50/TextSubtotal").GetComponent<Text>().text = "50-50(Disc " + one50.disc.disc_normal / 100 + "%)";
    }

    //item子项被点击事件
    public override void SelectBetItem(int a)
    {
        // Only a change of item resets the old selection, so clicking the same item again keeps
        // it. On the first click (-1), slot 0 is treated as the previous item and reset.
        if (ItemId != a)
        {
            if (ItemId == -1)
            {
                ItemId = 0;
            }
            //点击下个item把之前的子项恢复默认
            objItem[ItemId].GetComponent<Game16BetItem>().ResetSelection();
            ItemId = a;
        }
        //获取房间类型，在缓存中找到相应房间
        GetGameTypeByItemId();

        Debug.Log("当前点击的item为" + a);
    }

    //初始化松摸赔率
    void InitSMRoomOdds(oneRoom one)
    {
        List<roomOdds> odds = new List<roomOdds>();
        for (int i = 0; i < one.odds.Length; i++)
        {
            odds.Add(one.odds[i]);
        }

        // SH slots 6–8 get local indices 0–2 through i - 6.
        for (int i = 6; i < 9; i++)
        {
            objItem[i].GetComponent<Game16Item4>().RefreshOddsForItem(odds, i - 6);
        }

        //松摸 标题 初始化抽水率
        objSH.transform.Find("ImageNmaeSH/TextSubtotal").GetComponent<Text>().text = "SILANG HOMO(Disc " + one.disc.disc_normal / 100 + "%)";
    }

    //确认下注界面关闭下注
    public override void ClearInfo(int a)
    {

    }

    //确认下注时的处理
    public override void __OnSubmitBet()
    {
        SendBetInfo();
    }

    //下注中点击数字键盘、清除、自动选择的方法
    public override void __OnLine(int a)
    {

    }
    void Update()
    {
    }

    //点弹窗以外的区域关闭弹窗
    public override void __OnLineInput()
    {
        // Clears the typed stake and both totals but keeps ItemId, so the next keypad input still
        // prices the last clicked item.
        maskObj.gameObject.SetActive(false);
        objItem[ItemId].GetComponent<Game16BetItem>().ResetSelection();
        pay.text = string.Empty;
        payOut.text = string.Empty;
        curBet = string.Empty;
        payBtn.transform.Find("TextNum").gameObject.SetActive(false);
        payBtn.transform.Find("TextS").gameObject.SetActive(true);

        // Restarts the blinking hint on the bet button.
        StartCoroutine("LoopFlash");
    }


    //初始化游戏界面
    void Start()
    {
        // Replaces the serialized payBtn with the root's button for the current orientation, the
        // same choice OnEnable makes.
        if (PlayerPrefs.GetInt("Screen") == 1)
        {
            payBtn = UIGame40Root.GetInstance().transform.Find("RootH/Game/KeyS/GameObjectPay/ButtonBet").gameObject;
            pay = UIGame40Root.GetInstance().transform.Find("RootH/Game/KeyS/GameObjectPay/TextPay").GetComponent<Text>();
            payOut = UIGame40Root.GetInstance().transform.Find("RootH/Game/KeyS/GameObjectPay/TextPayOut").GetComponent<Text>();
        }
        else
        {
            payBtn = UIGame40Root.GetInstance().transform.Find("RootV/GamePage/KeyS/GameObjectPay/ButtonBet").gameObject;
            pay = UIGame40Root.GetInstance().transform.Find("RootV/GamePage/KeyS/GameObjectPay/TextPay").GetComponent<Text>();
            payOut = UIGame40Root.GetInstance().transform.Find("RootV/GamePage/KeyS/GameObjectPay/TextPayOut").GetComponent<Text>();
        }
        pay.text = string.Empty;
        payOut.text = string.Empty;
    }

    //初始化周赔率（KK(大周)）
    void InitAroundRoomOdds(oneRoom oneSM)
    {
        List<roomOdds> odds = new List<roomOdds>();
        for (int i = 0; i < oneSM.odds.Length; i++)
        {
            odds.Add(oneSM.odds[i]);
        }
        // KK slots 9–11 get local indices 0–2 through i - 9.
        for (int i = 9; i < 12; i++)
        {
            objItem[i].GetComponent<Game16Item5>().RefreshOddsForItem(odds, i - 9);
        }

        //周（大周） 标题 初始化抽水率
        objKK.transform.Find("ImageNmaeKK/TextSubtotal").GetComponent<Text>().text = "KEMBANG KEMPIS(Disc " + oneSM.disc.disc_normal / 100 + "%)";
    }

    //初始化DASAR赔率
    void InitDasarRoomOdds(oneRoom a)
    {
        // Dasar is a single slot (4) and takes the whole room rather than an odds list.
        objItem[4].GetComponent<Game16Item2>().ApplyRoomOdds(a);

        //dasar 标题 初始化抽水率
        objDasar.transform.Find("ImageNmaeDasar/TextSubtotal").GetComponent<Text>().text = "Dasar(Disc " + a.disc.disc_normal / 100 + "%)";
    }

    //初始化的房间类型传过来了
    public override void GetRoomType(int a)
    {
        // Both GetRoomType and SetRoomType only store the value in the inherited curRoomType.
        curRoomType = a;
    }

    public override void SetRoomType(int a)
    {
        curRoomType = a;
    }

    //点弹窗以外的区域关闭弹窗
    public override void ClearBetting()
    {
        // Same steps as __OnLineInput.
        maskObj.gameObject.SetActive(false);
        objItem[ItemId].GetComponent<Game16BetItem>().ResetSelection();
        pay.text = string.Empty;
        payOut.text = string.Empty;
        curBet = string.Empty;
        payBtn.transform.Find("TextNum").gameObject.SetActive(false);
        payBtn.transform.Find("TextS").gameObject.SetActive(true);

        StartCoroutine("LoopFlash");
    }

    public override void __OnLineClear()
    {
        // The -1 guard avoids indexing objItem before any item has been clicked.
        if (ItemId != -1)
        {
            objItem[ItemId].GetComponent<Game16BetItem>().ResetSelection();
        }

    }

    public override void ResetItemIcon()
    {
        __OnLineClear();
    }

    private void OnDisable()
    {
        // Pairs with the AddListener in OnEnable.
        maskObj.onClick.RemoveListener(__OnLineInput);
    }

    public override void Clearlayers(int a)
    {

    }

    public override void RefreshView()
    {

    }

    public override void RefreshRoom()
    {

    }

    //初始化TT赔率
    void InitTTRoomOdds(oneRoom a)
    {
        // TT is the single slot 5 and receives the whole room.
        objItem[5].GetComponent<Game16Item3>().ApplyRoomOdds(a);

        //TT 标题 初始化抽水率
        objTT.transform.Find("ImageNmaeTT/TextSubtotal").GetComponent<Text>().text = "TENGAH TEPI(Disc " + a.disc.disc_normal / 100 + "%)";
    }
    //item子项被点击事件
    public override void ClickBetItem(int a)
    {
        if (ItemId != a)
        {
            if (ItemId == -1)
            {
                ItemId = 0;
            }
            //点击下个item把之前的子项恢复默认
            objItem[ItemId].GetComponent<Game16BetItem>().ResetSelection();
            ItemId = a;
        }
        //获取房间类型，在缓存中找到相应房间
        GetGameTypeByItemId();

        Debug.Log("当前点击的item为" + a);
    }

    public override void OutfaceSure()
    {
        SendBetInfo();
    }
    //下注按钮提示文字闪烁
    IEnumerator LoopFlash()
    {

        payBtn.transform.Find("TextS").gameObject.SetActive(true);
        // Shows the hint for 0.7 s, hides it for 0.7 s, then starts a new copy of itself, giving a
        // 1.4 s blink that runs until StopCoroutine("LoopFlash").
        yield return new WaitForSeconds(0.7f);
        payBtn.transform.Find("TextS").gameObject.SetActive(false);
        yield return new WaitForSeconds(0.7f);
        StartCoroutine("LoopFlash");
    }

    public void BackGameTypes()
    {
        obj50.SetActive(false);
        objDasar.SetActive(false);
        objTT.SetActive(false);
        objSH.SetActive(false);
        objKK.SetActive(false);
        // Zeroing lets the next series of ShowGameType calls sum from scratch.
        contenHeightHor = 0;
        contenHeightVer = 0;
    }

    public void HideGameTypes()
    {
        BackGameTypes();
    }

    //显示对应类型的面板并累计高度
    public void ShowGameType(int a)
    {
        // Heights add up per shown section: 50-50 plus Dasar gives 382+147 = 529 horizontal and
        // 826+272 = 1098 vertical, which OnEnable sizes to 629 or 1198.
        switch (a)
        {
            case (int)roomType.FifTy:
                obj50.SetActive(true);
                contenHeightHor += 382;
                contenHeightVer += 826;
                break;
            case (int)roomType.Dasar:
                objDasar.SetActive(true);
                contenHeightHor += 147;
                contenHeightVer += 272;
                break;
            case (int)roomType.TT:
                objTT.SetActive(true);
                contenHeightHor += 143;
                contenHeightVer += 248;
                break;
            case (int)roomType.SH:
                objSH.SetActive(true);
                contenHeightHor += 302;
                contenHeightVer += 563;
                break;
            case (int)roomType.KK:
                objKK.SetActive(true);
                contenHeightHor += 277;
                contenHeightVer += 421;
                break;
        }
    }

    public void OpenGameType(int a)
    {
        ShowGameType(a);
    }

    public void GetGameTypeByItemId()
    {
        // An ItemId outside 0–11, including -1, leaves gameType at its previous value.
        switch (ItemId)
        {
            case 0:
            case 1:
            case 2:
            case 3:
                gameType = (int)roomType.FifTy;
                break;
            case 4:
                gameType = (int)roomType.Dasar;
                break;
            case 5:
                gameType = (int)roomType.TT;
                break;
            case 6:
            case 7:
            case 8:
                gameType = (int)roomType.SH;
                break;
            case 9:
            case 10:
            case 11:
                gameType = (int)roomType.KK;
                break;
        }
        // If no stored room has this type, curRoomOne keeps whichever room it held before.
        for (int i = 0; i < allRoomList.Count; i++)
        {
            if (allRoomList[i].roomType == gameType)
            {
                curRoomOne = allRoomList[i];
                break;
            }
        }
    }

    public void FindRoomByItemId()
    {
        GetGameTypeByItemId();
    }

    //初始化房间赔率
    public override void InitHomeRoomOdds(oneRoom oreom)
    {
        allRoomList.Add(oreom);
        Debug.Log("走了热几次 " + oreom.roomType);
        switch (oreom.roomType)
        {
            case (int)roomType.TT:
                InitTTRoomOdds(oreom);
                break;
            case (int)roomType.Dasar:
                InitDasarRoomOdds(oreom);
                break;
            case (int)roomType.FifTy:
                InitFifTyRoomOdds(oreom);
                break;
            case (int)roomType.SH:
                InitSMRoomOdds(oreom);
                break;
            case (int)roomType.KK:
                InitAroundRoomOdds(oreom);
                break;
        }
        SendBetMess();//下注内容 赋值
    }

    //选择其它各种注码,各处调用此方法
    public override void __OnLineleChange(int a)
    {
        // -1 is the delete key; it removes the last digit and does nothing on an empty string.
        if (a == -1)
        {
            //删除功能
            if (curBet != string.Empty)
            {
                curBet = curBet.Substring(0, curBet.Length - 1);
            }
        }
        else
        {
            // A leading 0 is dropped and digits stop at betCount: with betCount 3, "12" then 5
            // gives "125" and later digits are ignored.
            if (curBet == string.Empty && a != 0 && curBet.Length < UIGame40Root.GetInstance().betCount)
            {
                curBet += a;
            }
            else if (curBet != string.Empty && curBet.Length < UIGame40Root.GetInstance().betCount)
            {
                curBet += a;
            }
        }

        //选择注码之后
        if (curBet != string.Empty)
        {
            StopCoroutine("LoopFlash");
            //注码显数
            payBtn.transform.Find("TextNum").GetComponent<Text>().text = curBet;
            payBtn.transform.Find("TextNum").gameObject.SetActive(true);
            payBtn.transform.Find("TextS").gameObject.SetActive(false);

            //获取当前item所选倍率
            float odd = objItem[ItemId].GetComponent<Game16BetItem>().GetOdds();
            int outOdds = curRoomOne.multiple;
            Debug.Log("当前的倍率：" + outOdds + " 当前的钱数：" + curBet + " 当前的DISC：" + curRoomOne.disc.disc_normal / 10000f);
            if (odd < 0)
            {
                return;
            }
            //赋值 付款的总额                  投注金额*倍率*无折扣-折扣
            long betTotal = (long)((int.Parse(curBet) * outOdds * (1 - curRoomOne.disc.disc_normal / 10000f)));
            pay.text = WelrovoUtils.CountByDot(betTotal);

            //返回
            int one = Mathf.RoundToInt(int.Parse(curBet) * outOdds * odd);
            payOut.text = WelrovoUtils.CountByDot(one + betTotal);
        }
        //无注码，默认值
        else
        {
            payBtn.transform.Find("TextNum").gameObject.SetActive(false);
            StartCoroutine("LoopFlash");
            pay.text = string.Empty;
            payOut.text = string.Empty;
        }
    }

    public override void InputKey(int a)
    {
        __OnLineleChange(a);
    }

    void SendBetInfo()
    {
        // Re-resolves the room so the limits and roomType match the current item even if rooms
        // arrived after the click.
        GetGameTypeByItemId();
        bets.Clear();
        // The empty check runs first, so int.Parse never sees an empty string. The limits apply to
        // curBet × multiple, e.g. 5 × 1000 = 5000 compared with minBet and maxBet.
        if (curBet == string.Empty || int.Parse(curBet) * curRoomOne.multiple < curRoomOne.minBet || int.Parse(curBet) * curRoomOne.multiple > curRoomOne.maxBet)
        {
            string a = "The bet Number must be >= " + curRoomOne.minBet + " and <= " + curRoomOne.maxBet;
            UIGame40Root.GetInstance().ShowMessageConfirmBid(a);
            return;
        }
        // The click sound plays only after the stake passes validation.
        RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(BanderADuQSoundId.BANDERADuQ_UICLICK));

        //发协议
        LotteryProto.CS_SUBS_SEND_BET subs = new LotteryProto.CS_SUBS_SEND_BET();
        LotteryProto.oneBet one = new LotteryProto.oneBet();
        one.countryType = (int)UIGame40Root.GetInstance().curCountryId;
        one.roomType = gameType;
        one.betType = objItem[ItemId].GetComponent<Game16BetItem>().GetBetType();
        // The stake is multiplied in long here, while the validation above multiplies in int.
        one.betJetton = long.Parse(curBet) * curRoomOne.multiple;
        one.betNumber = "0";
        bets.Add(one);
        subs.betLists = bets.ToArray();
        string data = JsonUtility.ToJson(subs);

        // The wait page is shown before sending, and the message goes to game "40" as the JSON
        // body.
        UIManager.ShowPage(UIManager.WaitTipsPage_PATH, false);
        UIManager.SendGameMessage(ServerCmd.CMD_GAME_MESSAGE, "40", 1, data);
    }
    public override void GetKongqueType(int a) { }

    // The root's names for BackGameTypes and ShowGameType.
    public void ClearText() { BackGameTypes(); }
    public void InitBetUIQuick(int a) { ShowGameType(a); }
}
