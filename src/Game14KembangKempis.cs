/*
 * Runs a betting panel made of rows, each holding a Game14Item component. __OnRoomDataInit stores
 * the room and pushes its limits, multiple and odds into every row. The input callbacks
 * (__OnLineleChange, __OnLine, __OnLineDelete) act on the row at index ItemId, which SelectBetItem
 * moves, and SetAllMonery adds the rows up into three summary texts. __OnSubmitBet checks each
 * stake against minBet and maxBet, collects oneBet entries in bets and asks for confirmation.
 * SendBetInfo then calls InsertBets, which turns bets into JSON and sends it as a game message.
 */
using DG.Tweening;
using LotteryProto;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Game14KembangKempis : GameIDManager
{

    //item 对象
    [SerializeField]
    private GameObject[] objItem;

    [SerializeField]
    private Button mask;

    [SerializeField]
    private GameObject conbet;

    [SerializeField]
    private GameObject contentAll;

    [SerializeField]
    private Text txtMultiple;
    /// <summary>
    /// 申请筹码对象
    /// </summary>
    [SerializeField]
    private Transform objAllMoney;

    //最低最高筹码
    private int minCoin;
    /// <summary>
    /// 最高筹码
    /// </summary>
    private int maxCoin;

    /// <summary>
    /// Starts at 0, so the per-row handlers act on the first row until SelectBetItem picks another.
    /// </summary>
    private int ItemId;

    //未采用押注确认的 物品 通过该链表加入
    List<int> illegalItem = new List<int>();

    // key itemid       value  赌注
    Dictionary<int, int[]> curBetList = new Dictionary<int, int[]>();

    /// <summary>
    /// 存储房间信息
    /// </summary>
    oneRoom curRoomList = new oneRoom();
    /// <summary>
    /// bets 将要发送的信息
    /// </summary>
    List<oneBet> bets = new List<oneBet>();

    // Use this for initialization
    void Start()
    {

    }

    void OnEnable()
    {
        // Added here and removed in OnDisable, so enabling the panel again does not stack a second
        // handler on the mask.
        mask.onClick.AddListener(__OnLineInput);
    }

    void OnDisable()
    {
        mask.onClick.RemoveListener(__OnLineInput);
    }

    //执行修改当前物品的合法性
    public override void __OnToggleChange(bool iteamdId)
    {
        // Keeps illegalItem free of duplicates: true removes the current row only if it is listed,
        // false adds it only if it is absent, and any other case changes nothing.
        if (illegalItem.Contains(ItemId))
        {
            if (iteamdId)
            {
                illegalItem.Remove(ItemId);
            }

        }
        else
        {
            if (iteamdId == false)
            {
                illegalItem.Add(ItemId);
            }
        }
    }
    /// <summary>
    /// 点击提交按钮
    /// </summary>
    public override void __OnLineInput()
    {
        // Closes the open panels and drops the highlight on the selected row, but leaves ItemId
        // unchanged.
        UIGame40Root.GetInstance().clearAllPanel();
        //显示 view 对象
        objItem[ItemId].GetComponent<Game14Item>().DeselectButton();
    }
    void InitOdds()
    {
        for (int i = 0; i < objItem.Length; i++)
        {
            // The row id equals the array index.
            objItem[i].GetComponent<Game14Item>().SetItemId(i);
            objItem[i].GetComponent<Game14Item>().writeOdds += AddAllInsMoney;
        }
        //总计文字
        objAllMoney.Find("TextNum").GetComponent<Text>().text = "-";
        //比率文字
        objAllMoney.Find("TextDis").GetComponent<Text>().text = "-";
        //小计文字
        objAllMoney.Find("TextSubtotal").GetComponent<Text>().text = "-";
    }

    private void InsertBets()
    {
        // Plays the click sound through Play_BGM before the bets are serialized.
        RenteZo<SoundManager>.GetInstance().Play_BGM(
            RenteZo<LocManager>.GetInstance(
                ).GetSoundName(BanderADuQSoundId.BANDERADuQ_UICLICK));
        // bets must already hold the entries that __OnSubmitBet checked; JsonUtility wraps them as
        // the betLists array of a CS_SUBS_SEND_BET.
        string betjson = JsonUtility.ToJson(new CS_SUBS_SEND_BET
        {
            betLists = bets.ToArray()
        });
        UIManager.ShowPage(UIManager.WaitTipsPage_PATH, false);
        UIManager.SendGameMessage(
            ServerCmd.CMD_GAME_MESSAGE, "40", 1,
            betjson);
    }

    private IEnumerator InsSrollBar()
    {
        // Waits 0.1 s, then tweens contentAll's anchored Y to 435 over 0.2 s.
        yield return new WaitForSeconds(0.1f);
        Debug.Log("111111111111111");
        contentAll.GetComponent<RectTransform>().DOAnchorPosY(435f, 0.2f, false);
    }

    public override void __OnRoomDataInit(oneRoom a)
    {
        // The stored room later supplies disc to __OnLineleChange and odds to AddAllInsMoney.
        curRoomList = a;
        InitOdds();
        //更新显示倍数
        txtMultiple.text = "(x" + a.multiple.ToString() + ")";
        // __OnSubmitBet checks every nonzero stake against these two limits.
        minCoin = a.minBet;
        maxCoin = a.maxBet;
        for (int i = 0; i < objItem.Length; i++)
        {
            objItem[i].GetComponent<Game14Item>().SetMultiple(a.multiple);
            // Each row's odds are looked up in the root's odds table by that row's number type
            // together with 12.
            objItem[i].GetComponent<Game14Item>().SetOdds(UIGame40Root.GetInstance()
                .GetGameOddValue(objItem[i].GetComponent<Game14Item>().GetNumType(), 12).odds);
        }
    }
    // Update is called once per frame
    void Update()
    {

    }
    public override void WritePlayerBetChip(int iteamdId)
    {
    }
    #region 遍历该itemId下的赔率 取对应的值来赋值
    void AddAllInsMoney()
    {
        for (int i = 0; i < curRoomList.odds.Length; i++)
        {
            for (int j = 0; j < objItem.Length; j++)
            {

            }
        }
    }
    #endregion

    public override void SetRoomType(int a)
    {
        curRoomType = a;
    }

    #region 更新所有itemId的筹码数
    public override void __OnLine(int a)
    {
        // Writes the value into the selected row only.
        objItem[ItemId].GetComponent<Game14Item>().SetNumber(a);
    }
    static void RetryStartGame(enMessageBoxCallBackEvent clickType)
    {
        // Used as the callback for the box shown when nothing is bet; OK hides the box.
        if (clickType == enMessageBoxCallBackEvent.OK)
        {
            UIManager.HidePage(UIManager.MessageBoxPagePath);
        }
    }
    #endregion

    #region 更新itemId赔率表

    public override void __OnSubmitBet()
    {
        // bets is rebuilt on each submit, so an earlier attempt leaves no entries behind.
        bets.Clear();
        for (int i = 0; i < objItem.Length; i++)
        {//取得每个itemId对象的Chip 并遍历 条件是大于0
            // Rows with no stake are skipped without a warning; only positive stakes must fall
            // within the limits.
            if (objItem[i].GetComponent<Game14Item>().GetBetAmount() > 0)
            {
                //继续判断
                if (objItem[i].GetComponent<Game14Item>().GetBetAmount() >= minCoin
                    && objItem[i].GetComponent<Game14Item>().GetBetAmount() <= maxCoin)
                {//大于最低值 小于最大值
                    bets.Add(objItem[i].GetComponent<Game14Item>().GetBet());
                }
                else
                {//赌注不在该范围内
                    string a = "Line " + (i + 1) + " The bet must be >=" +
                        minCoin + "and less than <=" + maxCoin + "in row" + (i + 1);
                    UIGame40Root.GetInstance().WarningMsg(a);
                    return;
                }
            }
        }
        // Reached only when every positive stake is within range.
        GameObject messageBox = UIManager.ShowPage(UIManager.MessageBoxPagePath, false);

        // With at least one bet, an OK/Cancel box hands the choice to SendBetInfo; with none, an
        // OK-only box uses RetryStartGame.
        if (bets.Count != 0)
        {
            Debug.Log("没有不合法的 押注");
            if (messageBox != null)
            {
                UIMessageBoxPage messageBoxPageScript =
                    messageBox.GetComponent<UIMessageBoxPage>();
                if (messageBoxPageScript != null)
                {
                    messageBoxPageScript.SetMsgBox(
                        enMessageBoxType.enMessageBoxType_OKCANCEL,
                        "Confirm",
                        UIGame40Root.GetInstance().sendText,
                        new enMessageBoxCallBack(SendBetInfo));
                }
            }
        }
        else
        {
            //当全部选项都没有币的时候提示玩家 位置是不是放的不正常
            string Illegal = ",";
            if (messageBox != null)
            {
                UIMessageBoxPage messageBoxPageScript =
                    messageBox.GetComponent<UIMessageBoxPage>();
                if (messageBoxPageScript != null)
                {
                    messageBoxPageScript.SetMsgBox(
                        enMessageBoxType.enMessageBoxType_OK,
                        "Title",
                        "Please check again the detail",
                        RetryStartGame
                    );
                }
            }
            Debug.Log("不合法的押注为：" + Illegal);
        }
    }

    public override void __OnLineleChange(int a)
    {
        // The room discount is set before the digit goes in, so the row has the room's value when
        // it takes the input; the totals are then worked out again.
        objItem[ItemId].GetComponent<Game14Item>().SetRoomDiscount(curRoomList.disc);
        objItem[ItemId].GetComponent<Game14Item>().InputBetDigit(a);
        SetAllMonery();
    }

    /// <summary>
    /// 当清空时 把 之前的押注数量也要更新
    /// </summary>
    public override void __OnLineDelete()
    {
        // Clears only the selected row; the summary texts are not updated here.
        objItem[ItemId].GetComponent<Game14Item>().ResetItem();
    }

    /// <summary>
    /// 更新item的数额
    /// </summary>
    void SetAllMonery()
    {
     //遍历当前itemId的押注数额
        int zongji = 0;
        long bili = 0;
        long xiaoji = 0;
        // A row counts only if both its stake and its number type are above zero.
        for (int i = 0; i < objItem.Length; i++)
        {
            // Only rows with a stake above zero and a bet type (1001-1009, set for every row, the
            // first included) are added to the total, ratio and subtotal.
            if (objItem[i].GetComponent<Game14Item>().GetBetAmount() > 0
                && objItem[i].GetComponent<Game14Item>().GetNumType() > 0)
            {
                // The total is an int, while the discount and subtotal sums are longs.
                zongji += objItem[i].GetComponent<Game14Item>().GetBetAmount();
                bili += objItem[i].GetComponent<Game14Item>().GetDiscount();
                xiaoji += objItem[i].GetComponent<Game14Item>().GetSubtotal();

            }
        }
        // Example: stakes of 2000 and 3000 give a total of 5000, shown through CountByDot along
        // with the summed discounts and subtotals; with no counted row, all three texts reset to
        // "-".
        if (zongji > 0)
        {
            objAllMoney.Find("TextNum").GetComponent<Text>().text = WelrovoUtils.CountByDot(zongji);
        }
        else
        {//默认值
            objAllMoney.Find("TextNum").GetComponent<Text>().text = "-";
            objAllMoney.Find("TextDis").GetComponent<Text>().text = "-";
            objAllMoney.Find("TextSubtotal").GetComponent<Text>().text = "-";
            return;
        }
        //对其设置
        objAllMoney.Find("TextDis").GetComponent<Text>().text = WelrovoUtils.CountByDot(bili);
        objAllMoney.Find("TextSubtotal").GetComponent<Text>().text = WelrovoUtils.CountByDot(xiaoji);
    }

    public override void SelectBetItem(int a)
    {
        // For rows from index 6 on, with the "Screen" pref set to 1, the list is scrolled; the
        // coroutine is started by its name, so it must match InsSrollBar exactly.
        if (a >= 6)
        {
            if (PlayerPrefs.GetInt("Screen") == 1)
            {
                StartCoroutine("InsSrollBar");
            }
        }
        // The old row is deselected only when the selection changes, so choosing the same row
        // again leaves it as it is.
        if (ItemId != a)
        {
            objItem[ItemId].GetComponent<Game14Item>().DeselectButton();
            ItemId = a;
        }
        Debug.Log("当前点击的item为" + a);
    }

    public override void __OnLineClear()
    {
        // Unlike __OnLineDelete, this resets every row as well as the summary texts.
        for (int i = 0; i < objItem.Length; i++)
        {
            objItem[i].GetComponent<Game14Item>().ResetItem();
        }
        //总计文字
        objAllMoney.Find("TextNum").GetComponent<Text>().text = "-";
        //比率文字
        objAllMoney.Find("TextDis").GetComponent<Text>().text = "-";
        //小计文字
        objAllMoney.Find("TextSubtotal").GetComponent<Text>().text = "-";
    }

    /// <summary>
    /// 发送押注信息
    /// </summary>
    void SendBetInfo(enMessageBoxCallBackEvent clickType)
    {
        // The box is hidden for either button, but only OK sends the bets.
        UIManager.HidePage(UIManager.MessageBoxPagePath);
        if (clickType == enMessageBoxCallBackEvent.OK)
        {
            Debug.Log("向服务器发送 赌注信息");

            InsertBets();
        }
    }
    #endregion
}
