/*
 * Drives one row of a two-digit betting form: two digit buttons, an amount button, three odds
 * labels and the discount and subtotal labels. Clicking a button makes it current (curBtn, plus
 * index for a digit slot), tells the UIGame40Root singleton to clear other selections, and flashes
 * the button's placeholder until it is filled. Keypad input then arrives through AddNum for digits
 * or InputBetCount/BetBtnAddNum for the amount, and entering both digits moves focus on to the
 * amount button. Every edit recomputes numType and the discount and subtotal labels from curBet,
 * multiple and curDisNum. Call SetThisBetMultiple and ChangeDis before amounts are read; GetOneBet
 * then packs the row into a LotteryProto.oneBet.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// 每条下注的信息
/// </summary>
public class Game7Item : MonoBehaviour
{
    /// <summary>
    /// Two buttons, one per digit slot; the position in this array is the same index used for
    /// numBet.
    /// </summary>
    [SerializeField] Button[] numsBtn; // 数字按钮
    /// <summary>
    /// Three labels; slots 0, 1 and 2 show the odds for bet types 301, 302 and 303.
    /// </summary>
    [SerializeField] Text[] txtOdds; // 赔率
    [SerializeField] Text txtDiscount; // 折扣额
    [SerializeField] Text txtSubtotal; // 小计
    [SerializeField] Button payBet; // 下注按钮
    /// <summary>
    /// Zero-based row number; the title shows it plus one, so id 0 is displayed as "1.".
    /// </summary>
    int curItemId;
    /// <summary>
    /// Digit slot being edited (0 or 1), or -1 when no digit slot has focus.
    /// </summary>
    int index = -1;
    bool openFlash = false; // 是否开启闪烁
    GameObject curBtn; // 当前按下的按钮
   
    /// <summary>
    /// -1 marks an empty slot; numType and betNumber are derived from these two values.
    /// </summary>
    int[] numBet = new int[2] { -1, -1 };   // 每注下注的数字
    /// <summary>
    /// Digits of the amount as text, kept free of a leading zero and no longer than
    /// UIGame40Root.betCount.
    /// </summary>
    string curBet = string.Empty;     // 下注的金额
    int curLuckNum;  // 轮盘上开奖的号码
    int targetLuckNum = 9; // 轮盘上开奖号码的目标号码
    int numType; // 0-未选数字 -1-数字未选完 301-两位数字已选
    LotteryProto.roomDisc discT = new LotteryProto.roomDisc(); // 折扣
    float curDisNum; //折扣百分比
    int multiple; // 几路
    int stopLucklyNum; // 停止时的数字
    #region UI按钮操作事件

    #region 初始化办法
    /// <summary>
    /// 更换第几个，初始化数据
    /// </summary>
    /// <param name="p_itemId"></param>
    public void ChangeThisItemId(int p_itemId)
    {
        // Only the title label is changed; the row's bet state is left as it is.
        curItemId = p_itemId;
        transform.Find("TextTitle").GetComponent<Text>().text = (curItemId + 1).ToString() + '.';
    }

    /// <summary>
    /// 添加事件
    /// </summary>
    private void AddListeners()
    {
        for (int i = 0; i < 2; i++)
        {
            // The lambda needs its own copy of i; a lambda capturing the shared loop variable
            // would see 2 when clicked and index past the array.
            int a = i;

            numsBtn[i].onClick.AddListener(() => ClickNumBtn(numsBtn[a].transform, a));
        }
        // Clicking the amount button calls the same focus routine AddNum uses when the second
        // digit is done.
        payBet.onClick.AddListener(() => this.ClickPayBtn());
    }

    /// <summary>
    /// 移除事件
    /// </summary>
    private void RemoveListeners()
    {
        for (int i = 0; i < 2; i++)
        {
            // Paired with AddListeners in OnEnable, so disabling and enabling the row again does
            // not stack duplicate click handlers.
            numsBtn[i].onClick.RemoveAllListeners();
        }
        payBet.onClick.RemoveAllListeners();
    }

    private void Start()
    {
        ClearDiscountTxt();
    }

    private void OnEnable()
    {
        AddListeners();
    }

    private void OnDisable()
    {
        RemoveListeners();
    }

    /// <summary>
    /// 初始化一条下注的信息
    /// </summary>
    public void InitItem()
    {
        // Loops over numsBtn.Length but writes numBet[i], so numsBtn must not hold more than the
        // two entries numBet has.
        for (int i = 0; i < numsBtn.Length; i++)
        {
            numBet[i] = -1;
            // Returns each button to its idle look: no highlight, no flashing marker, no value,
            // only the placeholder.
            numsBtn[i].transform.Find("ImageBg").gameObject.SetActive(false);
            numsBtn[i].transform.Find("TextS").gameObject.SetActive(false);
            numsBtn[i].transform.Find("TextNum").gameObject.SetActive(false);
            numsBtn[i].transform.Find("Texth").gameObject.SetActive(true);
        }
        payBet.transform.Find("ImageBg").gameObject.SetActive(false);
        payBet.transform.Find("TextS").gameObject.SetActive(false);
        payBet.transform.Find("TextNum").gameObject.SetActive(false);
        payBet.transform.Find("Texth").gameObject.SetActive(true);
        // Resets the odds labels as well, because setTxtOdds defaults to true.
        ClearDiscountTxt();
        openFlash = false;
        // Stops the placeholder blink by name; it must have been started by name (as every
        // StartCoroutine here does) for this to stop it.
        StopCoroutine("LoopFlash");
        curBtn = null;

        index = -1;
        for (int i = 0; i < numBet.Length; i++)
        {
            numBet[i] = -1;
        }
        // multiple and the discount are not reset here, so they carry over to the next bet on this
        // row.
        curBet = string.Empty;
        curLuckNum = 0;
        targetLuckNum = 9;
        numType = 0;
    }

    /// <summary>
    /// 重置赔率显示
    /// </summary>
    /// <param name="setTxtOdds"></param>
    public void ClearDiscountTxt(bool setTxtOdds = true)
    {
        // Hides the discount and subtotal values and shows their placeholder child texts instead.
        transform.Find("TextDis").GetComponent<Text>().enabled = false;
        transform.Find("TextSubtotal").GetComponent<Text>().enabled = false;
        transform.Find("TextDis/Texth").GetComponent<Text>().enabled = true;
        transform.Find("TextSubtotal/Texth").GetComponent<Text>().enabled = true;
        if (setTxtOdds)
        {
            // Requires txtOdds to hold at least three labels; they go back to a large "-" at their
            // idle positions.
            txtOdds[0].text = "-";
            txtOdds[1].text = "-";
            txtOdds[2].text = "-";

            txtOdds[0].fontSize = 80;
            txtOdds[1].fontSize = 80;
            txtOdds[2].fontSize = 80;
            txtOdds[0].GetComponent<RectTransform>().anchoredPosition = new Vector2(-81.9f, 2f);
            txtOdds[1].GetComponent<RectTransform>().anchoredPosition = new Vector2(-24.0f, 2f);
            txtOdds[2].GetComponent<RectTransform>().anchoredPosition = new Vector2(30.3f, 2f);

            txtOdds[0].alignment = TextAnchor.MiddleCenter;
            txtOdds[1].alignment = TextAnchor.MiddleCenter;
            txtOdds[2].alignment = TextAnchor.MiddleCenter;
        }
    }

    /// <summary>
    /// 获取折扣金额
    /// </summary>
    public long GetDiscountNumber()
    {
        // int.Parse needs curBet to hold digits, so call this only after an amount is entered.
        // Example: curBet "500", multiple 2, curDisNum 300 gives 1000 * 0.03 = 30.
        return (long)(int.Parse(curBet) * multiple * (curDisNum / 10000f));
    }

    /// <summary>
    /// 获取小计金额
    /// </summary>
    public long GetSubtotalNumber()
    {
        // Total minus discount, truncated toward zero by the cast; with the same numbers, 1000 -
        // 30 = 970. curBet must not be empty.
        return (long)((int.Parse(curBet) * multiple) - (int.Parse(curBet) * multiple) * (curDisNum / 10000f));
    }

    /// <summary>
    /// 获取下注的金额
    /// </summary>
    public int GetBetNumber()
    {
        // Unlike the two methods above, an empty amount is handled here and reads as 0.
        if (curBet == string.Empty)
        {
            return 0;
        }
        // The row total counts each way: curBet "200" with multiple 3 gives 600.
        return int.Parse(curBet) * multiple;
    }
    #endregion

    /// <summary>
    /// 更换一条数据的折扣
    /// </summary>
    /// <param name="newDis"></param>
    public void ChangeDis(LotteryProto.roomDisc newDis)
    {
        discT = newDis;
        // Only disc_normal feeds the discount math; the full record is kept in discT.
        curDisNum = newDis.disc_normal;
    }

    /// <summary>
    /// 获取下注类型 0-未选数字 -1-数字未选完 301-两位数字已选
    /// </summary>
    public int GetBetType()
    {
        return numType;
    }

    /// <summary>
    /// 获取下注的数字
    /// </summary>
    public int[] GetNumBet()
    {
        return numBet;
    }

    /// <summary>
    /// 设置赔率
    /// </summary>
    /// <param name="newRoomOdds"></param>
    public void ChangeOdds(LotteryProto.roomOdds newRoomOdds)
    {
        // A betType other than 301, 302 or 303 writes no text, but the font and position changes
        // below still apply.
        switch (newRoomOdds.betType)
        {
            case 301:
                WriteAllCoinData.WriteCoin(txtOdds[0], newRoomOdds.odds);
                break;

            case 302:
                WriteAllCoinData.WriteCoin(txtOdds[1], newRoomOdds.odds);
                break;

            case 303:
                WriteAllCoinData.WriteCoin(txtOdds[2], newRoomOdds.odds);
                break;
        }
        // Switches all three labels from the idle large "-" layout to the smaller odds layout set
        // by ClearDiscountTxt's opposite.
        txtOdds[0].fontSize = 24;
        txtOdds[1].fontSize = 24;
        txtOdds[2].fontSize = 24;
        txtOdds[0].GetComponent<RectTransform>().anchoredPosition = new Vector2(-76.1f, 0f);
        txtOdds[1].GetComponent<RectTransform>().anchoredPosition = new Vector2(-23.9f, 0f);
        txtOdds[2].GetComponent<RectTransform>().anchoredPosition = new Vector2(30.3f, 0f);
    }
    /// <summary>
    /// Same as the proto overload, but the labels are placed 12 units lower.
    /// </summary>
    public void ChangeOdds(int paraType, int paraOdds)
    {
        Debug.Log("当前是特殊类型odd: " + paraOdds);
        switch (paraType)
        {
            case 301:
                WriteAllCoinData.WriteCoin(txtOdds[0], paraOdds);
                break;

            case 302:
                WriteAllCoinData.WriteCoin(txtOdds[1], paraOdds);
                break;

            case 303:
                WriteAllCoinData.WriteCoin(txtOdds[2], paraOdds);
                break;
        }
        txtOdds[0].fontSize = 24;
        txtOdds[1].fontSize = 24;
        txtOdds[2].fontSize = 24;
        txtOdds[0].GetComponent<RectTransform>().anchoredPosition = new Vector2(-76.1f, -12f);
        txtOdds[1].GetComponent<RectTransform>().anchoredPosition = new Vector2(-23.9f, -12f);
        txtOdds[2].GetComponent<RectTransform>().anchoredPosition = new Vector2(30.3f, -12f);
    }

    /// <summary>
    /// 特殊类型赔率
    /// </summary>
    /// <param name="patType"></param>
    /// <param name="patOdd"></param>
    public void ChangeTypeOdds(int patType, int patOdd)
    {
        // Same body as ChangeOdds(int, int): labels are written and moved to the lower y of -12.
        Debug.Log("当前是特殊类型odd: " + patOdd);
        switch (patType)
        {
            case 301:
                WriteAllCoinData.WriteCoin(txtOdds[0], patOdd);
                break;

            case 302:
                WriteAllCoinData.WriteCoin(txtOdds[1], patOdd);
                break;

            case 303:
                WriteAllCoinData.WriteCoin(txtOdds[2], patOdd);
                break;
        }
        txtOdds[0].fontSize = 24;
        txtOdds[1].fontSize = 24;
        txtOdds[2].fontSize = 24;
        txtOdds[0].GetComponent<RectTransform>().anchoredPosition = new Vector2(-76.1f, -12f);
        txtOdds[1].GetComponent<RectTransform>().anchoredPosition = new Vector2(-23.9f, -12f);
        txtOdds[2].GetComponent<RectTransform>().anchoredPosition = new Vector2(30.3f, -12f);
    }

    /// <summary>
    /// 设置这条下注数据变化后的结果
    /// </summary>
    /// <param name="p_disNum"></param>
    /// <param name="p_bet"></param>
    private void ChangeDiscountText(float p_disNum, int p_bet)
    {
        // Both texts are always rewritten before visibility is chosen. Example: p_bet 200,
        // multiple 3, p_disNum 500 gives 600 total, discount 30, subtotal 570.
        txtSubtotal.text = WelrovoUtils.CountByDot((int)((p_bet * multiple) - (p_bet * multiple) * (p_disNum / 10000f)));
        txtDiscount.text = WelrovoUtils.CountByDot((int)(p_bet * multiple * (p_disNum / 10000f)));
        // With no digits, or only one, chosen (numType 0 or -1) everything is hidden and the odds
        // are reset too; a full number with no amount hides only the money values.
        if (numType <= 0)
        {
            ClearDiscountTxt();
        }
        else if (p_bet <= 0)
        {
            ClearDiscountTxt(false);
        }
        else
        {
            transform.Find("TextDis").GetComponent<Text>().enabled = true;
            transform.Find("TextSubtotal").GetComponent<Text>().enabled = true;
            transform.Find("TextDis/Texth").GetComponent<Text>().enabled = false;
            transform.Find("TextSubtotal/Texth").GetComponent<Text>().enabled = false;
        }
    }
    #endregion

    #region 功能办法
    /// <summary>
    /// 闪烁办法
    /// </summary>
    /// <returns></returns>
    IEnumerator LoopFlash()
    {
        // Blinks the current button's marker on for 0.7 s and off for 0.7 s, then starts a fresh
        // copy of itself, so it runs until stopped by name.
        curBtn.transform.Find("TextS").gameObject.SetActive(true);
        yield return new WaitForSeconds(0.7f);
        curBtn.transform.Find("TextS").gameObject.SetActive(false);
        yield return new WaitForSeconds(0.7f);
        // Started by name on purpose; StopCoroutine("LoopFlash") only stops runs started with the
        // string form.
        StartCoroutine("LoopFlash");
    }    
    #endregion

    /// <summary>
    /// 按下了数字按钮
    /// </summary>
    /// <param name="par"></param>
    /// <param name="paras"></param>
    private void ClickNumBtn(Transform par, int paras)
    {
        // Tells the shared root that keypad input now targets a digit, not the amount.
        UIGame40Root.GetInstance().btnData = UIGame40Root.BtnData.num;
        // Must run before index and curBtn are updated: ChangeCurBtn restores the previous button
        // using the old index, and swapping the order would check the wrong slot.
        ChangeCurBtn(par);
        index = paras;
        curBtn = par.gameObject;
        // A filled slot shows its digit right away; an empty one starts blinking to ask for input.
        if (numBet[paras] != -1)
        {
            par.Find("TextS").gameObject.SetActive(false);
            par.Find("TextNum").gameObject.SetActive(true);
        }
        else
        {
            StartCoroutine("LoopFlash");
            par.Find("TextNum").gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// 输入数字的办法
    /// </summary>
    /// <param name="p_num"></param>
    public void AddNum(int p_num)
    {       
        // Without a focused button nothing is stored, but the discount labels below are still
        // refreshed.
        if (curBtn != null)
        {
            StopCoroutine("LoopFlash");
            // -1 clears the slot; any other value is stored as the digit.
            numBet[index] = p_num;
            if (p_num != -1)
            {
                curBtn.transform.Find("TextNum").GetComponent<Text>().text = p_num.ToString();
                curBtn.transform.Find("TextS").gameObject.SetActive(false);
                curBtn.transform.Find("TextNum").gameObject.SetActive(true);
                // Focus moves forward: a digit in slot 0 jumps to slot 1, and one in slot 1 jumps
                // to the amount button.
                if(index == 0)
                {
                    ClickNumBtn(numsBtn[index + 1].transform, index + 1);
                }
                else
                {
                    this.ClickPayBtn();
                }
            }
            else
            {
                curBtn.transform.Find("TextNum").gameObject.SetActive(false);
                StartCoroutine("LoopFlash");
            }
            // Recomputed after the focus change, so numType reflects both slots before the labels
            // are redrawn below.
            CalAndChangeNumType();
        }
        if(curBet != string.Empty)
        {
            ChangeDiscountText(curDisNum, int.Parse(curBet));
        }
        else
        {
            ChangeDiscountText(curDisNum, 0);
        }
    }

    /// <summary>
    /// 恢复上一个按钮的显示
    /// </summary>
    private void ClickCalBtn(bool pas)
    {
        // pas true means the previous button was a digit slot, judged from numBet[index]; false
        // means it was the amount button, judged from curBet. Either way an empty value gets its
        // placeholder back.
        if (pas)
        {
            if(numBet[index] == -1)
            {
                curBtn.transform.Find("Texth").gameObject.SetActive(true);
                curBtn.transform.Find("TextS").gameObject.SetActive(false);
            }
            else
            {
                curBtn.transform.Find("Texth").gameObject.SetActive(false);
            }
        }
        else
        {
            if (curBet == string.Empty)
            {
                curBtn.transform.Find("Texth").gameObject.SetActive(true);
                curBtn.transform.Find("TextS").gameObject.SetActive(false);
            }
            else
            {
                curBtn.transform.Find("Texth").gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// 取消之前所有按钮的选中状态
    /// </summary>
    private void ChangeCurBtn(Transform par)
    {
        // Blink for the previous button is stopped first so it does not keep toggling a button
        // that lost focus.
        StopCoroutine("LoopFlash");
        UIGame40Root.GetInstance().CloseInputNum();
        // The root clears selections across rows and records this row as current, so only one
        // button in the whole form is highlighted.
        UIGame40Root.GetInstance().ClearAllCurBtn();
        UIGame40Root.GetInstance().SetChangeCurId(curItemId);
        // The new button is highlighted and its placeholder hidden before the previous one is
        // restored.
        par.Find("ImageBg").gameObject.SetActive(true);
        par.Find("Texth").gameObject.SetActive(false);
        //取消之前的按钮选定状态
        if (curBtn != par.gameObject && curBtn != null)
        {
            curBtn.transform.Find("ImageBg").gameObject.SetActive(false);
            // The previous button type is told apart only by its GameObject name "ButtonBet".
            if (curBtn.name == "ButtonBet")
            {
                ClickCalBtn(false);
                Debug.Log("上一个按钮是钱");
            }
            else
            {
                ClickCalBtn(true);
                Debug.Log("上一个按钮是数字");
            }
        }
    }

    /// <summary>
    /// 结束输入数字
    /// </summary>
    public void StopUseNum()
    {
        if (curBtn != null)
        {
            StopCoroutine("LoopFlash");
            curBtn.transform.Find("ImageBg").gameObject.SetActive(false);
            // Empty digit slots and an empty amount get their placeholder back; filled ones keep
            // showing their value.
            if (index != -1 && numBet[index] == -1 && curBtn.name != "ButtonBet")
            {
                curBtn.transform.Find("TextS").gameObject.SetActive(false);
                curBtn.transform.Find("Texth").gameObject.SetActive(true);
            }
            if (curBet == string.Empty && curBtn.name == "ButtonBet")
            {
                curBtn.transform.Find("TextS").gameObject.SetActive(false);
                curBtn.transform.Find("Texth").gameObject.SetActive(true);
            }
            // Afterwards AddNum and the amount input stop changing buttons until a new click sets
            // curBtn.
            index = -1;
            curBtn = null;
        }
    }

    private void ClickPayBtn()
    {
        this.ClickPayBtn(payBet.transform);
    }

    /// <summary>
    /// 按下付款按钮
    /// </summary>
    private void ClickPayBtn(Transform par)
    {
        // Keypad input now targets the amount; index is left at the last digit slot, which
        // ChangeCurBtn relies on to restore that slot.
        UIGame40Root.GetInstance().btnData = UIGame40Root.BtnData.bet;
        ChangeCurBtn(par);
        curBtn = par.gameObject;
        if (curBet != string.Empty)
        {
            par.Find("TextS").gameObject.SetActive(false);
            par.Find("TextNum").gameObject.SetActive(true);
        }
        else
        {
            StartCoroutine("LoopFlash");
            par.Find("TextNum").gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// 输入数字之后  数据变化后结果 
    /// </summary>
    /// <param name="p_num"></param>
    public void InputBetCount(int p_num)
    {
        // -1 deletes the last digit; deleting from an empty amount does nothing.
        if (p_num == -1)
        {
            if (curBet != string.Empty)
            {
                curBet = curBet.Substring(0, curBet.Length - 1);
            }
        }
        else if (curBet == string.Empty && p_num != 0 && curBet.Length < UIGame40Root.GetInstance().betCount)
        {
            curBet += p_num;
        }
        else if (curBet != string.Empty && curBet.Length < UIGame40Root.GetInstance().betCount)
        {
            curBet += p_num;
        }
        // The amount text changes even when no button has focus; only the display waits for
        // curBtn.
        if (curBtn != null)
        {
            StopCoroutine("LoopFlash");
            if (curBet != string.Empty)
            {
                ChangeDiscountText(curDisNum, int.Parse(curBet));
                curBtn.transform.Find("TextNum").GetComponent<Text>().text = curBet;
                curBtn.transform.Find("TextS").gameObject.SetActive(false);
                curBtn.transform.Find("TextNum").gameObject.SetActive(true);
            }
            else
            {
                // An emptied amount blinks again and the money labels fall back to placeholders.
                curBtn.transform.Find("TextNum").gameObject.SetActive(false);
                StartCoroutine("LoopFlash");
                ChangeDiscountText(curDisNum, 0);
            }
        }
    }

    /// <summary>
    /// 显示当前按钮上的转盘选中效果
    /// </summary>
    public void SetCurDis()
    {
        // Requires a focused button that has a child named "GameObject" with a CalendarAni
        // component.
        curBtn.transform.Find("GameObject").GetComponent<CalendarAni>().ShowSelect();
    }

    /// <summary>
    /// 获取下注数据
    /// </summary>
    /// <returns></returns>
    public LotteryProto.oneBet SendOneBet()
    {
        // Same construction as GetOneBet.
        LotteryProto.oneBet tempone = new LotteryProto.oneBet();
        tempone.countryType = UIGame40Root.GetInstance().curCountryId;
        // roomType is curGameId when it is 4 or more, otherwise the root's speace4D value.
        if (UIGame40Root.GetInstance().curGameId >= 4)
        {
            tempone.roomType = UIGame40Root.GetInstance().curGameId;
        }
        else
        {
            tempone.roomType = UIGame40Root.GetInstance().speace4D;
        }
        tempone.betType = 301;
        if (numBet[0] != -1 && numBet[1] != -1)
        {
            // Digits 3 and 7 become "37"; with either slot empty betNumber keeps its default.
            tempone.betNumber = numBet[0].ToString() + numBet[1].ToString(); // 下注号码
        }
        // long.Parse needs curBet to be non-empty. Example: "250" with multiple 2 gives 500.
        tempone.betJetton = long.Parse(curBet) * multiple; // 下注金额要加上路数
        tempone.betType_2 = 0;
        return tempone;
    }

    /// <summary>
    /// 外部取得当前需要转到的数字
    /// </summary>
    /// <param name="p_num"></param>
    public void GetStopLotteryNum(int p_num)
    {
        int tem = 0;
        // tem is the digit already in the focused slot, or 0 when the slot is empty; index must
        // point at a digit slot.
        if(numBet[index] != -1)
        {
            tem = numBet[index];
        }
        // The stop digit is bumped so the animation never starts and ends on the same digit: 0
        // becomes 1, 9 wraps to 0, 5 becomes 6.
        if(tem == p_num)
        {
            if(p_num == 0)
            {
                p_num = 1;
            }else if(p_num == 9)
            {
                p_num = 0;
            }
            else
            {
                p_num++;
            }
        }
        stopLucklyNum = p_num;
        // Animates the focused button from its current digit to the chosen stop digit.
        curBtn.transform.Find("GameObject").GetComponent<CalendarAni>().PlayRotation(tem, p_num);
    }

    /// <summary>
    /// 下注按钮增加金额
    /// </summary>
    /// <param name="p_num"></param>
    public void BetBtnAddNum(int p_num)
    {
        // Same input rules as InputBetCount: -1 deletes, a leading 0 is refused, and length is
        // capped by betCount.
        if (p_num == -1)
        {
            if (curBet != string.Empty)
            {
                curBet = curBet.Substring(0, curBet.Length - 1);
            }
        }
        else if (curBet == string.Empty && p_num != 0 && curBet.Length < UIGame40Root.GetInstance().betCount)
        {
            curBet += p_num;
        }
        else if (curBet != string.Empty && curBet.Length < UIGame40Root.GetInstance().betCount)
        {
            curBet += p_num;
        }
        if (curBtn != null)
        {
            StopCoroutine("LoopFlash");
            if (curBet != string.Empty)
            {
                ChangeDiscountText(curDisNum, int.Parse(curBet));
                curBtn.transform.Find("TextNum").GetComponent<Text>().text = curBet;
                curBtn.transform.Find("TextS").gameObject.SetActive(false);
                curBtn.transform.Find("TextNum").gameObject.SetActive(true);
            }
            else
            {
                curBtn.transform.Find("TextNum").gameObject.SetActive(false);
                StartCoroutine("LoopFlash");
                ChangeDiscountText(curDisNum, 0);
            }
        }
    }

    private void CalAndChangeNumType()
    {
        // Worked cases: both slots -1 gives 0, exactly one -1 gives -1, neither gives 301; the
        // second check overrides the first for the both-empty case.
        if(numBet[0] == -1 || numBet[1] == -1)
        {
            numType = -1;
        }
        else
        {
            numType = 301;
        }
        if(numBet[0] == -1 && numBet[1] == -1)
        {
            numType = 0;
        }
    }

    /// <summary>
    /// 外部调用 取得下注数据
    /// </summary>
    public LotteryProto.oneBet GetOneBet()
    {
        // Builds the bet record the same way SendOneBet does; curBet must not be empty.
        LotteryProto.oneBet tempone = new LotteryProto.oneBet();
        tempone.countryType = UIGame40Root.GetInstance().curCountryId;
        if (UIGame40Root.GetInstance().curGameId >= 4)
        {
            tempone.roomType = UIGame40Root.GetInstance().curGameId;
        }
        else
        {
            tempone.roomType = UIGame40Root.GetInstance().speace4D;
        }
        tempone.betType = 301;
        if (numBet[0] != -1 && numBet[1] != -1)
        {
            tempone.betNumber = numBet[0].ToString() + numBet[1].ToString(); // 下注号码
        }
        tempone.betJetton = long.Parse(curBet) * multiple; // 下注金额要加上路数
        tempone.betType_2 = 0;
        return tempone;
    }

    /// <summary>
    /// 设置这条下注数据 几路
    /// </summary>
    public void SetThisBetMultiple(int p_mul)
    {
        // Every amount (total, discount, subtotal, betJetton) is multiplied by this, so 0 makes
        // them all 0.
        multiple = p_mul;
    }
}
