/*
 * Drives a bet form made of rows, each a Game15Item in objItem, for one room. Room data from
 * __OnRoomDataInit sets the bet limits and the multiplier, and init wires every row's writeOdds
 * event to publicOdds, so a row gets the room's discount and odds once its type is LEOPARD_LION.
 * Input, type changes and deselection all go to the row at ItemId, and showAllMoney sums the
 * qualifying rows into the totals panel after each change. Submitting validates every row and
 * collects the bets, and only a confirmed dialog calls sendBet to post them. The public overrides
 * are thin wrappers that forward to the __On methods.
 */
using DG.Tweening;
using LotteryProto;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Game15Kombinasi : GameIDManager
{

    [SerializeField]
    GameObject[] objItem;
    /// <summary>
    /// Ids of rows flagged by __OnToggleChange; an id is added only when absent, so the list holds
    /// no duplicates.
    /// </summary>
    List<int> illegalItem = new List<int>();
    Dictionary<int, int[]> curBetList = new Dictionary<int, int[]>();
    LotteryProto.oneRoom curRoomList = new LotteryProto.oneRoom();
    [SerializeField]
    Button mask;
    [SerializeField]
    GameObject conbet;
    [SerializeField]
    GameObject contentAll;
    [SerializeField]
    Text txtMultiple;
    [SerializeField]
    Transform objAllMoney;
    /// <summary>
    /// Inclusive per-row bet limits, copied from the room in __OnRoomDataInit and checked in
    /// __OnSubmitBet.
    /// </summary>
    int minCoin;
    int maxCoin;
    /// <summary>
    /// Index into objItem of the selected row. It starts at 0, so row 0 receives input until
    /// SelectBetItem changes it.
    /// </summary>
    int ItemId;

    public override void OnItemAmountChanged(int minCoin)
    {
    }

    public override void OnRoomStateChanged(int type)
    {
    }

    /// <summary>
    /// Waits 0.1 s, then tweens the content panel's anchored Y to 435 over 0.2 s; SelectBetItem
    /// starts it for the lower rows.
    /// </summary>
    IEnumerator InsSrollBar()
    {
        yield return new WaitForSeconds(0.1f);
        Debug.Log("111111111111111");
        contentAll.GetComponent<RectTransform>().DOAnchorPosY(435, 0.2f);

    }

    /// <summary>
    /// Gives each row its index and subscribes publicOdds to the row's writeOdds event, then blanks
    /// the three totals fields with a dash.
    /// </summary>
    void init()
    {
        for (int i = 0; i < objItem.Length; i++)
        {
            objItem[i].GetComponent<Game15Item>().SetItemId(i);
            objItem[i].GetComponent<Game15Item>().writeOdds += new Game15Item.WriteOddsHandler(publicOdds);
        }
        objAllMoney.Find("TextNum").GetComponent<Text>().text = "-";
        objAllMoney.Find("TextDis").GetComponent<Text>().text = "-";
        objAllMoney.Find("TextSubtotal").GetComponent<Text>().text = "-";
    }

    public override void __OnSubmitBet()
    {
        // Cleared first so that a repeated submit does not resend rows collected by an earlier
        // attempt.
        bets.Clear();
        for (int i = 0; i < objItem.Length; i++)
        {
            if (objItem[i].GetComponent<Game15Item>().GetBetTotal() > 0 && objItem[i].GetComponent<Game15Item>().GetTypeCount() != (int)Game14Type.LEOPARD_LION)
            {
                string alert = "Line " + (i + 1) + " has the wrong type";
                UIGame40Root.GetInstance().showAlert(alert);
                return;
            }
            if (objItem[i].GetComponent<Game15Item>().GetBetTotal() == 0 && objItem[i].GetComponent<Game15Item>().GetTypeCount() == (int)Game14Type.LEOPARD_LION)
            {
                string alert = "Line " + (i + 1) + " The bet must be >=" + minCoin + "and less than <=" + maxCoin + "in row" + (i + 1);
                UIGame40Root.GetInstance().showAlert(alert);
                return;
            }
            if (objItem[i].GetComponent<Game15Item>().GetBetTotal() > 0 && objItem[i].GetComponent<Game15Item>().GetTypeCount() == (int)Game14Type.LEOPARD_LION)
            {
                if (objItem[i].GetComponent<Game15Item>().GetBetTotal() >= minCoin && objItem[i].GetComponent<Game15Item>().GetBetTotal() <= maxCoin)
                {
                    bets.Add(objItem[i].GetComponent<Game15Item>().GetBet());
                }
                else
                {
                    string alert = "Line " + (i + 1) + " The bet must be >=" + minCoin + "and less than <=" + maxCoin + "in row" + (i + 1);
                    UIGame40Root.GetInstance().showAlert(alert);
                    return;
                }
            }
        }
        // The message box page opens before the code knows which dialog it needs; each branch
        // below configures it.
        GameObject msgbox = UIManager.ShowPage(UIManager.MessageBoxPagePath, false);
        // An empty list means no row had a valid bet, so an OK-only prompt replaces the confirm
        // dialog.
        if (bets.Count != 0)
        {
            Debug.Log("没有不合法的 押注");
            if (msgbox != null)
            {
                var boxCom = msgbox.GetComponent<UIMessageBoxPage>();
                if (boxCom != null)
                {
                    // Sending happens only through confirmSendBet, after the player answers this
                    // dialog.
                    boxCom.SetMsgBox(enMessageBoxType.enMessageBoxType_OKCANCEL, "Confirm", UIGame40Root.GetInstance().sendText, new enMessageBoxCallBack(confirmSendBet));
                }
            }
        }
        else
        {
            string pwd = ",";
            if (msgbox != null)
            {
                var boxCom = msgbox.GetComponent<UIMessageBoxPage>();
                if (boxCom != null)
                {
                    boxCom.SetMsgBox(enMessageBoxType.enMessageBoxType_OK, "Title", "Please check again the detail ", (enMessageBoxCallBackEvent e) =>
                      {
                          if (e == enMessageBoxCallBackEvent.OK)
                          {
                              UIManager.HidePage(UIManager.MessageBoxPagePath);
                          }
                      });
                }
            }
            Debug.Log("不合法的押注为：" + pwd);
        }
    }

    public override void SubmitBetLines()
    {
        __OnSubmitBet();
    }

    /// <summary>
    /// Sums bet, discount and subtotal over rows that have a bet and the LEOPARD_LION type; other
    /// rows do not count. Example: valid rows of 1000 and 500 show 1500, formatted by CountByDot.
    /// With no qualifying bet, all three fields show a dash.
    /// </summary>
    void showAllMoney()
    {
        int totalCoin = 0;
        long totalDis = 0;
        long totalSubTotal = 0;
        for (int i = 0; i < objItem.Length; i++)
        {
            if (objItem[i].GetComponent<Game15Item>().GetBetTotal() > 0 && objItem[i].GetComponent<Game15Item>().GetTypeCount() == (int)Game14Type.LEOPARD_LION)
            {
                totalCoin += objItem[i].GetComponent<Game15Item>().GetBetTotal();
                totalDis += objItem[i].GetComponent<Game15Item>().GetDiscount();
                totalSubTotal += objItem[i].GetComponent<Game15Item>().GetSubtotal();
            }
        }
        if (totalCoin > 0)
        {
            objAllMoney.Find("TextNum").GetComponent<Text>().text = WelrovoUtils.CountByDot(totalCoin);
            objAllMoney.Find("TextDis").GetComponent<Text>().text = WelrovoUtils.CountByDot(totalDis);
            objAllMoney.Find("TextSubtotal").GetComponent<Text>().text = WelrovoUtils.CountByDot(totalSubTotal);
        }
        else
        {
            objAllMoney.Find("TextNum").GetComponent<Text>().text = "-";
            objAllMoney.Find("TextDis").GetComponent<Text>().text = "-";
            objAllMoney.Find("TextSubtotal").GetComponent<Text>().text = "-";
        }
    }

    /// <summary>
    /// Serves as the handler for every row's writeOdds event, but it works on the selected row at
    /// ItemId, not on the sender. Only a LEOPARD_LION row gets the room's discount, first odds
    /// entry and special odds, so curRoomList.odds needs at least one entry then. Totals are
    /// recomputed in either case.
    /// </summary>
    void publicOdds()
    {
        if (objItem[ItemId].GetComponent<Game15Item>().GetTypeCount() == (int)Game14Type.LEOPARD_LION)
        {
            objItem[ItemId].GetComponent<Game15Item>().SetDiscount(curRoomList.disc);
            objItem[ItemId].GetComponent<Game15Item>().SetOdds(curRoomList.odds[0].odds);
            objItem[ItemId].GetComponent<Game15Item>().SetSpecialOdds(curRoomList.specailOdds);
        }
        showAllMoney();
    }

    public override void __OnLine(int buttonID)
    {
        objItem[ItemId].GetComponent<Game15Item>().SetTypeIndex(buttonID);
    }

    public override void ApplyItemMultiplier(int buttonID)
    {
        __OnLine(buttonID);
    }

    /// <summary>
    /// Hides the dialog on any answer; only OK sends the bets.
    /// </summary>
    void confirmSendBet(enMessageBoxCallBackEvent a)
    {
        UIManager.HidePage(UIManager.MessageBoxPagePath);
        if (a == enMessageBoxCallBackEvent.OK)
        {
            Debug.Log("向服务器发送 赌注信息");
            sendBet();
        }
    }

    /// <summary>
    /// Adds the selected row to illegalItem on false and removes it on true. The Contains check
    /// makes a repeated call with the same value a no-op.
    /// </summary>
    public override void __OnToggleChange(bool BetOdds)
    {
        if (illegalItem.Contains(ItemId))
        {
            if (BetOdds)
                illegalItem.Remove(ItemId);
        }
        else
        {
            if (!BetOdds)
                illegalItem.Add(ItemId);
        }
    }

    public override void SetIllegalFlag(bool BetOdds)
    {
        __OnToggleChange(BetOdds);
    }

    /// <summary>
    /// Paired with OnDisable, so re-enabling the object does not stack a second listener.
    /// </summary>
    void OnEnable()
    {
        mask.onClick.AddListener(__OnLineInput);
    }

    public override void SetRoomType(int type)
    {
        curRoomType = type;
    }

    public override void ApplyRoomType(int type)
    {
        curRoomType = type;
    }

    public override void OnRoomClosed()
    {
    }

    public override void OnBetStateCleared()
    {
    }

    /// <summary>
    /// Closes the input pad and deselects the current row; clicks on the mask button also trigger
    /// it.
    /// </summary>
    public override void __OnLineInput()
    {
        UIGame40Root.GetInstance().closeWrite();
        objItem[ItemId].GetComponent<Game15Item>().Deselect();
    }

    public override void CloseBetPanel()
    {
        __OnLineInput();
    }

    public override void __OnRoomDataInit(LotteryProto.oneRoom rooms)
    {
        // The stored room feeds publicOdds later, and the limits feed __OnSubmitBet.
        curRoomList = rooms;
        minCoin = rooms.minBet;
        maxCoin = rooms.maxBet;
        for (int i = 0; i < objItem.Length; i++)
        {
            objItem[i].GetComponent<Game15Item>().SetMultiple(rooms.multiple);
        }
        // init runs after the multiples are set; it numbers the rows, hooks their events and
        // blanks the totals.
        init();
    }

    public override void ApplyRoomInfo(LotteryProto.oneRoom rooms)
    {
        __OnRoomDataInit(rooms);
    }

    public override void SelectBetItem(int Id)
    {
        // Rows from index 6 on scroll the content into view, but only when the Screen preference
        // is 1.
        if (Id >= 6)
        {
            if (PlayerPrefs.GetInt("Screen") == 1)
            {
                StartCoroutine("InsSrollBar");
            }
        }
        // The previous row is deselected before ItemId moves, so only one row shows as selected.
        // Clicking the current row again keeps it selected.
        if (ItemId != Id)
        {
            objItem[ItemId].GetComponent<Game15Item>().Deselect();
            ItemId = Id;
        }
        Debug.Log("当前点击的item为" + Id);
    }

    public override void ChangeSelectedItem(int Id)
    {
        SelectBetItem(Id);
    }

    /// <summary>
    /// publicOdds runs before the reset and refreshes the selected row from the room. The totals it
    /// writes are replaced by dashes once every row has been reset.
    /// </summary>
    public override void __OnLineClear()
    {
        publicOdds();
        for (int i = 0; i < objItem.Length; i++)
        {
            objItem[i].GetComponent<Game15Item>().ResetItem();
        }
        objAllMoney.Find("TextNum").GetComponent<Text>().text = "-";
        objAllMoney.Find("TextDis").GetComponent<Text>().text = "-";
        objAllMoney.Find("TextSubtotal").GetComponent<Text>().text = "-";
    }

    public override void ResetBetState()
    {
        __OnLineClear();
    }

    void OnDisable()
    {
        mask.onClick.RemoveListener(__OnLineInput);
    }

    /// <summary>
    /// Feeds the amount into the selected row and refreshes the totals.
    /// </summary>
    public override void __OnLineleChange(int money)
    {
        objItem[ItemId].GetComponent<Game15Item>().InputNumber(money);
        showAllMoney();
    }

    public override void SetCurrentItemValue(int money)
    {
        __OnLineleChange(money);
    }
    /// <summary>
    /// Filled by __OnSubmitBet and read by sendBet. It holds the last validated set until the next
    /// submit clears it.
    /// </summary>
    List<LotteryProto.oneBet> bets = new List<LotteryProto.oneBet>();
    #region Button Event
    /// <summary>
    /// Sends whatever bets __OnSubmitBet last built, serialized with JsonUtility.
    /// </summary>
    void sendBet()
    {
        SoundManager.GetInstance().Play_SE(LocManager.GetInstance().GetSoundName(BanderADuQSoundId.BANDERADuQ_UICLICK));
        string betMessage = JsonUtility.ToJson(new LotteryProto.CS_SUBS_SEND_BET() {
            betLists = bets.ToArray()
        });
        // The wait page is shown before the bet message is sent.
        UIManager.ShowPage(UIManager.WaitTipsPage_PATH, false);
        UIManager.SendGameMessage(ServerCmd.CMD_GAME_MESSAGE, "40", 1, betMessage);
    }
    #endregion

    void Start()
    {

    }

    void Update()
    {

    }
}
