/*
 * Runs one numbered betting row made of four digit buttons and one amount button, and packs what
 * is entered into a LotteryProto.oneBet. A click highlights the button through UIGame40Root,
 * stores it as curBtn and starts the LoopFlash blink until a value arrives. Digits arrive through
 * SendNum or SendBtnBet and the amount through AddCurBetNum or SetAdd; both move focus or refresh
 * the labels. CheckDiscount reads which slots hold digits to choose the bet kind and its discount
 * from the roomDisc stored by SendDis, and the money getters combine curBet, multiple and that
 * discount. Block state and odds labels are set apart from this by BlockUp, BlockDown and
 * senBlockInf, and several members have a numbered twin that repeats or calls the same steps.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;
/// <summary>
/// 标签类型
/// </summary>
public class Game2Item : MonoBehaviour
{
    /// <summary>
    /// 当前赔率的子物体下标
    /// </summary>
    private int index = -1;
    /// <summary>
    /// 数字数组 -1位空
    /// </summary>
    private int[] numBet = new[] { -1, -1, -1, -1 };
    /// <summary>
    /// 当前下注的钱
    /// </summary>
    private string curBet = string.Empty;
    /// <summary>
    /// 数字按钮
    /// </summary>
    [SerializeField]
    private Button[] numsBtn;
    /// <summary>
    /// 种类
    /// </summary>
    [SerializeField]
    private Text txtType;
    /// <summary>
    /// 赔率 单独
    /// </summary>
    [SerializeField]
    private Text txtOdds;
    /// <summary>
    /// 折扣
    /// </summary>
    [SerializeField]
    private Text txtDiscount;
    /// <summary>
    /// 小计
    /// </summary>
    [SerializeField]
    private Text txtSubtotal;
    /// <summary>
    /// 下注按钮
    /// </summary>
    [SerializeField]
    private Button payBet;
    /// <summary>
    /// 当前标签的ID
    /// </summary>
    private int curItemId;
    /// <summary>
    /// 当前激活的按钮
    /// </summary>
    private GameObject curBtn;
    /// <summary>
    /// 目标幸运数字
    /// </summary>
    private int targetLuckNum = 9;
    /// <summary>
    /// 当前是0还是9
    /// </summary>
    private int curLuckNum;
    /// <summary>
    /// 当前检测的数字折扣
    /// </summary>
    private LotteryProto.roomDisc discT = new LotteryProto.roomDisc();
    /// <summary>
    /// 当前的种类
    /// </summary>
    private int numType;
    /// <summary>
    /// 当前种类折扣
    /// </summary>
    private float curDisNum;
    /// <summary>
    /// 当前倍数
    /// </summary>
    private int multiple;
    /// <summary>
    /// 阻塞
    /// </summary>
    private bool isBlock;
    /// <summary>
    /// 当前幸运数字区域默认数字
    /// </summary>
    private int stopLucklyNum;

    /// <summary>
    /// 阻塞数据更新
    /// </summary>
    /// <param name="bt"></param>
    public void senBlockInf(LotteryProto.roomOdds bt)
    {
        // Clearing isBlock here, directly or through senBlockInf2, is the only way the flag
        // returns to false after BlockUp or BlockUp2 set it.
        isBlock = false;
        //不阻塞
        txtOdds.GetComponent<Text>().enabled = true;
        // The main odds label gets bt.odds through WriteAllCoinData.SetNumUGUI, which replaces any
        // BLOCK text that BlockUp wrote into the same label.
        WriteAllCoinData.SetNumUGUI(txtOdds, bt.odds);
        // Texth is the placeholder child under the odds label; it is hidden because a real value
        // is now shown.
        txtOdds.transform.Find("Texth").gameObject.SetActive(false);
        //判断是否是2D多赔率
        int speace = UIGame40Root.GetInstance().speace4D == 2 ? 20 : 0;
        // The three-odds layout needs the speace4D == 2 mode and a betType of 21 or 22; e.g.
        // betType 21 with speace 20 passes both bounds, while betType 1 in mode 1 fails because
        // speace is 0.
        if (bt.betType >= 1 + speace && bt.betType <= 2 + speace && speace == 20)
        {
            //显示3个赔率
            txtOdds.transform.localPosition = new Vector3(-33f, 20, 0);
            // The main label moves up and its placeholder moves down so the two extra odds labels
            // fit; the else branch restores the single-value positions.
            txtOdds.transform.Find("Texth").localPosition = new Vector3(0, -3, 0);
            txtOdds.transform.Find("TextOdds2").gameObject.SetActive(true);
            txtOdds.transform.Find("TextOdds3").gameObject.SetActive(true);
            WriteAllCoinData.SetNumUGUI(txtOdds.transform.Find("TextOdds2").GetComponent<Text>(), bt.odds_1);
            WriteAllCoinData.SetNumUGUI(txtOdds.transform.Find("TextOdds3").GetComponent<Text>(), bt.odds_2);
        }
        else
        {
            //只显示一个赔率
            txtOdds.transform.localPosition = new Vector3(-33f, 0, 0);
            txtOdds.transform.Find("Texth").localPosition = new Vector3(0, 17, 0);
            txtOdds.transform.Find("TextOdds2").gameObject.SetActive(false);
            txtOdds.transform.Find("TextOdds3").gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// 返回号码
    /// </summary>
    /// <returns></returns>
    public string GetBetNum()
    {
        string strNum = string.Empty;
        // Slots still at -1 are skipped, so the string is the typed digits in slot order; e.g.
        // numBet {-1, 4, 7, -1} gives "47", and an all-empty row gives an empty string.
        for (int i = 0; i < numBet.Length; i++)
        {
            if (numBet[i] != -1)
            {
                strNum += numBet[i];
            }
        }
        return strNum;
    }
    /// <summary>
    /// 获取折扣金额
    /// </summary>
    /// <returns></returns>
    public long GetCurBetNumber()
    {
        // Returns only the discount part of the gross stake: curBet × multiple × curDisNum /
        // 10000. With curBet "100", multiple 2 and curDisNum 2500 this is 200 × 0.25 = 50. curBet
        // must hold digits, because long.Parse throws on an empty string.
        return (long)(long.Parse(curBet) * multiple * (curDisNum / 10000f));
    }
    /// <summary>
    /// 初始化标签
    /// </summary>
    /// <param name="id"></param>
    public void InitItem(int id)
    {
        // curItemId is zero-based; it is shown plus one as the row title and is passed to
        // CleanAll2DLuckBtnHighlight when this row takes focus.
        curItemId = id;
        // The addition runs left to right, so id 0 shows "1." rather than "01.".
        transform.Find("TextTitle").GetComponent<Text>().text = curItemId + 1 + ".";
    }
    /// <summary>
    /// 阻塞了
    /// </summary>
    public void BlockDown()
    {
        // Hides the odds, extra odds, discount and subtotal values behind their placeholders;
        // isBlock is left as it is, so only the display changes.
        txtOdds.GetComponent<Text>().enabled = false;
        txtOdds.transform.Find("TextOdds2").gameObject.SetActive(false);
        txtOdds.transform.Find("TextOdds3").gameObject.SetActive(false);
        txtOdds.transform.Find("Texth").gameObject.SetActive(true);
        transform.Find("TextDis").GetComponent<Text>().enabled = false;
        transform.Find("TextSubtotal").GetComponent<Text>().enabled = false;
        transform.Find("TextDis/Texth").GetComponent<Text>().enabled = true;
        transform.Find("TextSubtotal/Texth").GetComponent<Text>().enabled = true;
    }
    /// <summary>
    /// 返回当前选择的种类
    /// </summary>
    /// <returns></returns>
    public int GetBetType()
    {
        // Mode 1 returns numType unchanged and any other speace4D adds 20, so a 2D front pick
        // (numType 3) reports 23. After an unrecognised pattern numType is -1, which gives -1 or
        // 19.
        return UIGame40Root.GetInstance().speace4D == 1 ? numType : numType + 20;
    }

    /// <summary>
    /// Removing listeners here pairs with the AddListener calls in OnEnable, so repeated enable
    /// cycles do not stack click handlers.
    /// </summary>
    private void OnDisable()
    {
        for (int i = 0; i < 4; i++)
        {
            numsBtn[i].onClick.RemoveAllListeners();
        }
        payBet.onClick.RemoveAllListeners();
    }
    /// <summary>
    /// 返回当前下注的金额
    /// </summary>
    /// <returns></returns>
    public long GetBetMoney()
    {
        // An empty amount counts as zero, so long.Parse never sees an empty string here.
        if (curBet == string.Empty) return 0;
        // Gross stake with no discount, e.g. curBet "50" and multiple 3 give 150.
        return long.Parse(curBet) * multiple;
    }
    /// <summary>
    /// 阻塞
    /// </summary>
    public void BlockUp()
    {
        // Marks the row as blocked and writes BLOCK into the main odds label; the discount and
        // subtotal labels keep whatever they showed.
        isBlock = true;
        txtOdds.text = "BLOCK";
        txtOdds.transform.Find("TextOdds2").gameObject.SetActive(false);
        txtOdds.transform.Find("TextOdds3").gameObject.SetActive(false);
    }
    /// <summary>
    /// 返回号码
    /// </summary>
    /// <returns></returns>
    public string GetNumBet()
    {
        // Builds the same digit string as GetBetNum and skips empty slots.
        string strNum = string.Empty;
        for (int i = 0; i < numBet.Length; i++)
        {
            if (numBet[i] != -1)
            {
                strNum += numBet[i];
            }
        }
        return strNum;
    }

    /// <summary>
    /// 返回号码 -1为空
    /// </summary>
    /// <param name="num"></param>
    public void SendNum(int num)
    {
        //有激活的
        if (curBtn != null)
        {
            // Blinking stops before the slot changes so the flashing TextS marker does not stay
            // over the new digit.
            StopCoroutine("LoopFlash");
            // index is set by ClickNumBtn and reset to -1 by SetBtnHighlight and CleanAllData, so
            // the digit goes into the last number slot that was clicked or reached by
            // auto-advance. index must be a valid slot when this runs.
            numBet[index] = num;
            if (num != -1)
            {
                curBtn.transform.Find("TextNum").GetComponent<Text>().text = num.ToString();
                curBtn.transform.Find("TextS").gameObject.SetActive(false);
                curBtn.transform.Find("TextNum").gameObject.SetActive(true);
                // Filling the last slot moves focus to the amount button, and any other slot moves
                // it to the next digit button, so typing 1, 2, 3, 4 from slot 0 fills all four and
                // ends on the amount.
                if (index == 3)
                {
                    ClickBetBtn(payBet.transform);
                }
                else
                {
                    ClickNumBtn(numsBtn[index + 1].transform, index + 1);
                }
            }
            else
            {
                // A value of -1 clears the slot: the digit text is hidden, blinking resumes and
                // focus stays on this slot.
                curBtn.transform.Find("TextNum").gameObject.SetActive(false);
                StartCoroutine("LoopFlash");
            }
            // The bet kind and discount are derived again after every change, so clearing one slot
            // can turn a 4D row into 3D or into an unmatched pattern.
            CheckDiscount();
        }
    }
    /// <summary>
    /// 设置文本显示
    /// </summary>
    /// <param name="curDis"></param>
    /// <param name="curBet"></param>
    private void SetText(float curDis, long curBet)
    {
        // Both labels scale the amount by 1000 before display, and curDis is in ten-thousandths.
        // With curBet 10 and curDis 2500 the base is 10000, the discount is 2500 and the subtotal
        // is 7500.
        txtSubtotal.text = WelrovoUtils.CountByDot((long)(curBet * 1000 - (curBet * 1000) * (curDis / 10000f)));
        txtDiscount.text = WelrovoUtils.CountByDot((long)((curBet * 1000) * (curDis / 10000f)));

        // An amount of zero or less swaps both values for their placeholders; AddCurBetNum shows
        // an emptied amount this way by passing 0.
        if (curBet <= 0)
        {
            transform.Find("TextDis").GetComponent<Text>().enabled = false;
            transform.Find("TextSubtotal").GetComponent<Text>().enabled = false;
            transform.Find("TextDis/Texth").GetComponent<Text>().enabled = true;
            transform.Find("TextSubtotal/Texth").GetComponent<Text>().enabled = true;
        }
        else
        {
            transform.Find("TextDis").GetComponent<Text>().enabled = true;
            transform.Find("TextSubtotal").GetComponent<Text>().enabled = true;
            transform.Find("TextDis/Texth").GetComponent<Text>().enabled = false;
            transform.Find("TextSubtotal/Texth").GetComponent<Text>().enabled = false;
        }
    }
    /// <summary>
    /// 点击按钮 金额
    /// </summary>
    /// <param name="parentTr"></param>
    private void ClickBetBtn(Transform parentTr)
    {
        // btnData tells UIGame40Root that the active button on this row is the amount button;
        // ClickNumBtn sets it to num instead.
        UIGame40Root.GetInstance().btnData = UIGame40Root.BtnData.bet;
        UIHighlight(parentTr);
        // curBtn is set only after UIHighlight, because UIHighlight compares against curBtn to
        // restore the previously active button.
        curBtn = parentTr.gameObject;
        // An existing amount is shown at once, and an empty one starts LoopFlash so the button
        // blinks until digits arrive. LoopFlash reads curBtn, which is why it starts after curBtn
        // is set.
        if (curBet != string.Empty)
        {
            parentTr.Find("TextS").gameObject.SetActive(false);
            parentTr.Find("TextNum").gameObject.SetActive(true);
        }
        else
        {
            StartCoroutine("LoopFlash");
            parentTr.Find("TextNum").gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// 点击按钮 数字
    /// </summary>
    /// <param name="parentTr"></param>
    /// <param name="index"></param>
    private void ClickNumBtn(Transform parentTr, int index)
    {
        // Marks a digit button as the active kind on the root.
        UIGame40Root.GetInstance().btnData = UIGame40Root.BtnData.num;
        UIHighlight(parentTr);

        // this.index changes only after UIHighlight, so Texthe inside UIHighlight still checks the
        // slot of the previously active number button and not the new one.
        this.index = index;
        curBtn = parentTr.gameObject;
        // A slot that already holds a digit shows it, and an empty slot blinks.
        if (numBet[index] != -1)
        {
            parentTr.Find("TextS").gameObject.SetActive(false);
            parentTr.Find("TextNum").gameObject.SetActive(true);
        }
        else
        {
            StartCoroutine("LoopFlash");
            parentTr.Find("TextNum").gameObject.SetActive(false);
        }
    }
    private void UIHighlight(Transform parentTr)
    {
        // Any blink on the previous button stops first, because LoopFlash always works on curBtn
        // and curBtn is about to change.
        StopCoroutine("LoopFlash");
        // The root clears highlights on buttons, tables and the 2D lucky buttons of this row
        // before the new highlight is drawn.
        UIGame40Root.GetInstance().CleanAllBtnHighlight();
        UIGame40Root.GetInstance().CleanAllTableHighlight();
        UIGame40Root.GetInstance().CleanAll2DLuckBtnHighlight(curItemId);

        parentTr.Find("ImageBg").gameObject.SetActive(true);
        parentTr.Find("Texth").gameObject.SetActive(false);
        // The previous button is restored only when it is a different button; clicking the same
        // button again keeps its highlight.
        if (curBtn != parentTr.gameObject && curBtn != null)
        {
            curBtn.transform.Find("ImageBg").gameObject.SetActive(false);
            // The previous button's name decides which value is checked: ButtonBet means the
            // amount, and any other name means a digit slot.
            if (curBtn.name == "ButtonBet")
            {
                Texthe(false);
                Debug.Log("上一个按钮是钱");
            }
            else
            {
                Texthe(true);
                Debug.Log("上一个按钮是数字");
            }
        }
    }
    /// <summary>
    /// 显示文本检测是清空还是显示数字
    /// </summary>
    /// <param name="isNum"></param>
    private void Texthe(bool isNum)
    {
        // The placeholder Texth comes back only when the checked value is empty, and TextS is
        // turned off so no blink frame is left showing; a filled slot or amount keeps its TextNum
        // visible.
        if (isNum)
        {
            if (numBet[index] == -1)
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
    /// 初始化粒子控制器
    /// </summary>
    private void InitParticle()
    {
    }
    /// <summary>
    /// 显示或者清除带有动画的按钮
    /// </summary>
    /// <param name="isNum"></param>
    private void TextheAni(bool isNum)
    {
        // Runs the same checks on curBtn as Texthe: an empty slot or amount shows the placeholder
        // and hides the blink marker.
        if (isNum)
        {
            if (numBet[index] == -1)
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
    /// 发送折扣对象
    /// </summary>
    /// <param name="t"></param>
    public void SendDis(LotteryProto.roomDisc t)
    {
        // The new discount set is only stored; the labels change at the next CheckDiscount, which
        // runs after a digit is entered or cleared.
        discT = t;
    }
    /// <summary>
    /// 检测折扣
    /// </summary>
    private void CheckDiscount()
    {
        // numType and curDisNum are reset first, so a pattern that matches no branch never keeps
        // the previous kind's discount.
        string strType = "N/A";
        numType = 0;
        curDisNum = 0;
        // The root's button is enabled here and disabled again below only for a partly filled
        // pattern that matches no kind.
        UIGame40Root.GetInstance().CanBtn(true);
        // The slots are checked as patterns: all four filled is 4D, slots 1–3 is 3D, slots 2–3 is
        // 2D rear, slots 1–2 is 2D middle, and slots 0–1 is 2D front. E.g. {-1, -1, 3, 7} matches
        // 2D rear, with numType 5 and discount disc_2d.
        if (numBet[3] != -1 && numBet[2] != -1 && numBet[1] != -1 && numBet[0] != -1)
        {
            //4D
            strType = "4D";
            numType = 1;
            curDisNum = discT.disc_4d;
        }
        else if (numBet[3] != -1 && numBet[2] != -1 && numBet[1] != -1 && numBet[0] == -1)
        {
            //3D
            strType = "3D";
            numType = 2;
            curDisNum = discT.disc_3d;
        }
        else if (numBet[3] != -1 && numBet[2] != -1 && numBet[1] == -1 && numBet[0] == -1)
        {
            //2Drear
            strType = RenteZo<LocManager>.GetInstance().GetText(LotteryTextId.KEY_GAMETYPE_2DREAR);
            numType = 5;
            curDisNum = discT.disc_2d;
        }
        else if (numBet[3] == -1 && numBet[2] != -1 && numBet[1] != -1 && numBet[0] == -1)
        {
            //2Dmid
            strType = RenteZo<LocManager>.GetInstance().GetText(LotteryTextId.KEY_GAMETYPE_2DMIDDLE);
            numType = 4;
            curDisNum = discT.disc_2d;
        }
        else if (numBet[3] == -1 && numBet[2] == -1 && numBet[1] != -1 && numBet[0] != -1)
        {
            //2Dfront
            strType = RenteZo<LocManager>.GetInstance().GetText(LotteryTextId.KEY_GAMETYPE_2DFRONT);
            numType = 3;
            curDisNum = discT.disc_2d;
        }
        else
        {
            // An all-empty row hides the kind label and returns early, which leaves numType and
            // curDisNum at 0 and does not touch the subtotal labels.
            if (numBet[0] == -1 && numBet[1] == -1 && numBet[2] == -1 && numBet[3] == -1)
            {
                txtType.GetComponent<Text>().enabled = false;
                txtType.transform.Find("Texth").gameObject.SetActive(true);
                return;
            }
            else
            {
                // Any other mix, such as a single digit or {5, -1, 2, -1}, disables the root's
                // button and continues as N/A.
                UIGame40Root.GetInstance().CanBtn(false);
            }
        }
        // N/A is stored as numType -1 with a discount of 0.
        if (strType == "N/A")
        {
            numType = -1;
        }
        Debug.Log("当前的折扣为：" + curDisNum + " 类型为：" + strType + "  " + numType);
        // The subtotal is refreshed only when an amount exists, because long.Parse needs digits.
        if (curBet != string.Empty)
        {
            SetText(curDisNum, long.Parse(curBet));
        }
        txtType.GetComponent<Text>().enabled = true;
        txtType.transform.Find("Texth").gameObject.SetActive(false);
        txtType.text = strType;
        // The font size depends only on whether the shown text contains "2D": 20 if it does, and
        // 30 for 4D, 3D and N/A.
        if (strType.Contains("2D"))
        {
            txtType.fontSize = 20;
        }
        else
        {
            txtType.fontSize = 30;
        }
    }

    /// <summary>
    /// 设置标签按钮高亮
    /// </summary>
    public void SetBtnHighlight()
    {
        // Deselects the row: it stops blinking, removes the highlight and, if the active value is
        // empty, brings back its placeholder. Nothing happens when no button is active.
        if (curBtn != null)
        {
            StopCoroutine("LoopFlash");
            curBtn.transform.Find("ImageBg").gameObject.SetActive(false);
            // The index != -1 check guards the numBet access, and the name ButtonBet separates the
            // amount button from the digit buttons.
            if (index != -1 && numBet[index] == -1 && curBtn.name != "ButtonBet")
            {
                curBtn.transform.Find("TextS").gameObject.SetActive(false);
                curBtn.transform.Find("Texth").gameObject.SetActive(true);
            }
            else if (curBet == string.Empty && curBtn.name == "ButtonBet")
            {
                curBtn.transform.Find("TextS").gameObject.SetActive(false);
                curBtn.transform.Find("Texth").gameObject.SetActive(true);
            }
            // With index and curBtn cleared, SendNum and SendBtnBet do nothing, and AddCurBetNum
            // changes only curBet until a button is clicked again.
            index = -1;
            curBtn = null;
        }
    }
    /// <summary>
    /// 按钮闪烁
    /// </summary>
    private IEnumerator LoopFlash()
    {
        // One cycle shows TextS for 0.7 seconds and hides it for 0.7 seconds, 1.4 seconds in all,
        // on whatever curBtn is at each step.
        curBtn.transform.Find("TextS").gameObject.SetActive(true);
        yield return new WaitForSeconds(0.7f);
        curBtn.transform.Find("TextS").gameObject.SetActive(false);
        yield return new WaitForSeconds(0.7f);
        // The next cycle starts by name, so StopCoroutine("LoopFlash") can end the chain; each
        // cycle is a fresh coroutine rather than a loop inside this one.
        StartCoroutine("LoopFlash");
    }

    /// <summary>
    /// 接受赔率
    /// </summary>
    /// <param name="odds"></param>
    /// <param name="oddsID"></param>
    public void SendOdds(int odds, int oddsID)
    {
        // oddsID 1 writes the main label and 2 and 3 write the extra labels; any other id is
        // ignored.
        switch (oddsID)
        {
            case 1:
                WriteAllCoinData.SetNumUGUI(txtOdds, odds);
                break;
            case 2:
                WriteAllCoinData.SetNumUGUI(txtOdds.transform.Find("TextOdds2").GetComponent<Text>(), odds);
                break;
            case 3:
                WriteAllCoinData.SetNumUGUI(txtOdds.transform.Find("TextOdds3").GetComponent<Text>(), odds);
                break;
        }
    }
    /// <summary>
    /// 清空所有数据
    /// </summary>
    public void CleanAllData()
    {
        // The loop runs over numsBtn.Length, so numsBtn must have four entries to stay within
        // numBet.
        for (int i = 0; i < numsBtn.Length; i++)
        {
            numBet[i] = -1;
            numsBtn[i].transform.Find("ImageBg").gameObject.SetActive(false);
            numsBtn[i].transform.Find("TextS").gameObject.SetActive(false);
            numsBtn[i].transform.Find("TextNum").gameObject.SetActive(false);
            numsBtn[i].transform.Find("Texth").gameObject.SetActive(true);
        }
        txtType.GetComponent<Text>().enabled = false;
        txtType.transform.Find("Texth").gameObject.SetActive(true);
        txtOdds.GetComponent<Text>().enabled = false;
        txtOdds.transform.Find("Texth").gameObject.SetActive(true);
        payBet.transform.Find("ImageBg").gameObject.SetActive(false);
        payBet.transform.Find("TextS").gameObject.SetActive(false);
        payBet.transform.Find("TextNum").gameObject.SetActive(false);
        payBet.transform.Find("Texth").gameObject.SetActive(true);
        // BlockDown hides the odds, discount and subtotal values; isBlock, multiple and discT keep
        // their values.
        BlockDown();
        // Blinking stops before curBtn is cleared so LoopFlash does not keep working on a cleared
        // button.
        StopCoroutine("LoopFlash");
        curBtn = null;
        index = -1;
        for (int i = 0; i < numBet.Length; i++)
        {
            numBet[i] = -1;
        }
        // The amount is emptied and the lucky-number fields return to 0 and 9. numType goes back
        // to 0, but curDisNum keeps its last value until CheckDiscount runs.
        curBet = string.Empty;
        curLuckNum = 0;
        targetLuckNum = 9;
        numType = 0;
    }

    private void OnEnable()
    {
        for (int i = 0; i < 4; i++)
        {
            // Each handler captures its own copy z, because a lambda over the loop variable i
            // would see its final value of 4.
            int z = i;
            numsBtn[i].onClick.AddListener(() => ClickNumBtn(numsBtn[z].transform, z));
        }
        // The amount button's handler selects it again through ClickBetBtn.
        payBet.onClick.AddListener(() => ClickBetBtn(payBet.transform));

    }

    /// <summary>
    /// 检测阻塞
    /// </summary>
    /// <returns></returns>
    public bool CheckBlock()
    {
        // True from BlockUp or BlockUp2 until the next senBlockInf.
        return isBlock;
    }
    /// <summary>
    /// 设置幸运数字
    /// </summary>
    public void StopLuckyNum()
    {
        // curBtn must be set and must hold a child named GameObject with a CalendarAni, whose
        // StopLucky is called.
        curBtn.transform.Find("GameObject").GetComponent<CalendarAni>().StopLucky();
    }

    /// <summary>
    /// 返回当前选择的种类
    /// </summary>
    /// <returns></returns>
    public int GetBetType2()
    {
        // Gives the same result as GetBetType.
        return UIGame40Root.GetInstance().speace4D == 1 ? numType : numType + 20;
    }

    /// <summary>
    /// 输入号码 -1为空
    /// </summary>
    /// <param name="id"></param>
    public void SendBtnBet(int id)
    {
        // Runs the same steps as SendNum; id is a digit from 0 to 9, or -1 to clear the slot.
        if (curBtn != null)
        {
            StopCoroutine("LoopFlash");
            numBet[index] = id;
            if (id != -1)
            {
                curBtn.transform.Find("TextNum").GetComponent<Text>().text = id.ToString();
                curBtn.transform.Find("TextS").gameObject.SetActive(false);
                curBtn.transform.Find("TextNum").gameObject.SetActive(true);
                if (index == 3)
                {
                    ClickBetBtn(payBet.transform);
                }
                else
                {
                    ClickNumBtn(numsBtn[index + 1].transform, index + 1);
                }
            }
            else
            {
                curBtn.transform.Find("TextNum").gameObject.SetActive(false);
                StartCoroutine("LoopFlash");
            }
            CheckDiscount();
        }
    }

    /// <summary>
    /// 阻塞了
    /// </summary>
    public void BlockDown2()
    {
        // Makes the same display changes as BlockDown.
        txtOdds.GetComponent<Text>().enabled = false;
        txtOdds.transform.Find("TextOdds2").gameObject.SetActive(false);
        txtOdds.transform.Find("TextOdds3").gameObject.SetActive(false);
        txtOdds.transform.Find("Texth").gameObject.SetActive(true);

        transform.Find("TextDis").GetComponent<Text>().enabled = false;
        transform.Find("TextSubtotal").GetComponent<Text>().enabled = false;
        transform.Find("TextDis/Texth").GetComponent<Text>().enabled = true;
        transform.Find("TextSubtotal/Texth").GetComponent<Text>().enabled = true;
    }

    /// <summary>
    /// 清空所有数据
    /// </summary>
    public void CleanAllData2()
    {
        // Hands all the work to CleanAllData.
        CleanAllData();
    }

    /// <summary>
    /// 获取折扣对象
    /// </summary>
    /// <param name="t"></param>
    public void SendDis2(LotteryProto.roomDisc t)
    {
        // Stores the discount set, like SendDis.
        discT = t;
    }
    /// <summary>
    /// 点击数字按钮
    /// </summary>
    /// <param name="parentTr"></param>
    /// <param name="index"></param>
    private void ClickNumBtn2(Transform parentTr, int index)
    {
        // Hands the work to ClickNumBtn.
        ClickNumBtn(parentTr, index);
    }

    /// <summary>
    /// 高亮UI
    /// </summary>
    /// <param name="parentTr"></param>
    private void UIHighlight2(Transform parentTr)
    {
        // Hands the work to UIHighlight.
        UIHighlight(parentTr);
    }
    /// <summary>
    /// 设置幸运数字默认显示
    /// </summary>
    /// <param name="num"></param>
    public void CloseLuckyNum(int num)
    {
        // Picks the start digit for the CalendarAni transition: the slot's digit, or 0 if the slot
        // is empty. index must be a valid slot.
        int startNum = 0;
        if (numBet[index] != -1)
        {
            startNum = numBet[index];
        }
        // If the target equals the start digit it is bumped so the animation moves: 0 becomes 1, 9
        // becomes 0 and others go up by one. E.g. slot 5 with num 5 becomes 6, and an empty slot
        // with num 0 becomes 1.
        if (startNum == num)
        {
            if (num == 0)
            {
                num = 1;
            }
            else if (num == 9)
            {
                num = 0;
            }
            else
            {
                num++;
            }
        }
        curBtn.transform.Find("GameObject").GetComponent<CalendarAni>().CloseTrans(startNum, num);
        // The final target is kept in stopLucklyNum.
        stopLucklyNum = num;
    }

    /// <summary>
    /// 发送倍数
    /// </summary>
    /// <param name="c"></param>
    public void SendMultiple(int c)
    {
        // multiple scales every money getter and the values sent by GetCurOneBetInf.
        multiple = c;
    }

    /// <summary>
    /// 获取下注金额
    /// </summary>
    /// <returns></returns>
    public long GetCurBetNumber2()
    {
        // Gross minus discount: "100" × 2 = 200, minus 200 × 2500 / 10000 = 50, gives 150. The
        // cast truncates the float result toward zero.
        return (long)(long.Parse(curBet) * multiple - long.Parse(curBet) * multiple * (curDisNum / 10000f));
    }

    /// <summary>
    /// 加金额
    /// </summary>
    /// <param name="num"></param>
    public void AddCurBetNum(int num)
    {
        // -1 removes the last digit, and does nothing on an empty amount.
        if (num == -1)
        {
            if (curBet != string.Empty)
            {
                curBet = curBet.Substring(0, curBet.Length - 1);
            }
        }
        else
        {
            // A first digit of 0 is refused, so the amount never starts with a zero, and no digit
            // is added once the length reaches the root's betCount. E.g. with betCount 3, "12"
            // plus 5 gives "125", and a later 7 is ignored.
            if (curBet == string.Empty && num != 0 && curBet.Length < UIGame40Root.GetInstance().betCount)
            {
                curBet += num;
            }
            else if (curBet != string.Empty && curBet.Length < UIGame40Root.GetInstance().betCount)
            {
                curBet += num;
            }
        }
        // Text is refreshed only when a button is active; curBet changes even when none is.
        if (curBtn != null)
        {
            StopCoroutine("LoopFlash");
            // Blinking stops while an amount is shown. When the last digit is deleted, blinking
            // restarts and SetText with 0 brings back the placeholders.
            if (curBet != string.Empty)
            {
                Debug.Log("当前的折扣为：" + curDisNum + " 钱数为：" + curBet);
                SetText(curDisNum, long.Parse(curBet));
                curBtn.transform.Find("TextNum").GetComponent<Text>().text = curBet;
                curBtn.transform.Find("TextS").gameObject.SetActive(false);
                curBtn.transform.Find("TextNum").gameObject.SetActive(true);
            }
            else
            {
                curBtn.transform.Find("TextNum").gameObject.SetActive(false);
                StartCoroutine("LoopFlash");
                SetText(curDisNum, 0);
            }
        }
    }

    /// <summary>
    /// 获取当前折扣金额
    /// </summary>
    /// <returns></returns>
    public long GetDiscountNumber()
    {
        // Uses the same formula as GetCurBetNumber.
        return (long)(long.Parse(curBet) * multiple * (curDisNum / 10000f));
    }

    /// <summary>
    /// 获取实际下注金额
    /// </summary>
    /// <returns></returns>
    public long GetRealBetNumber()
    {
        // Uses the same formula as GetCurBetNumber2: gross stake less the discount.
        return (long)(long.Parse(curBet) * multiple - long.Parse(curBet) * multiple * (curDisNum / 10000f));
    }

    /// <summary>
    /// 下一个随机数据
    /// </summary>
    private void RandomNextNumber()
    {
        // An empty slot gets a random value; Random.Range with int bounds leaves out the upper
        // bound, so the value is 0 to 8.
        if (numBet[index] == -1)
        {
            curLuckNum = UnityEngine.Random.Range(0, 9);
        }
        else
        {
            curLuckNum = numBet[index];
            // A filled slot's digit is used, stepped down by one when it equals targetLuckNum.
            // With target 9, digit 9 becomes 8; 0 wraps to 9 only when the target is 0.
            if (curLuckNum == targetLuckNum)
            {
                if (curLuckNum != 0)
                    curLuckNum--;
                else
                    curLuckNum = 9;
            }
        }
    }
    /// <summary>
    /// 返回当前下注的金额
    /// </summary>
    /// <returns></returns>
    public long GetBetMoney2()
    {
        // Gives the same result as GetBetMoney.
        if (curBet == string.Empty) return 0;
        return long.Parse(curBet) * multiple;
    }

    /// <summary>
    /// 设置文本显示
    /// </summary>
    /// <param name="curDis"></param>
    /// <param name="curBet"></param>
    private void SetText2(float curDis, long curBet)
    {
        // Hands the work to SetText.
        SetText(curDis, curBet);
    }
    /// <summary>
    /// 下一个数据
    /// </summary>
    private void RandomNextNumber2()
    {
        // Hands the work to RandomNextNumber.
        RandomNextNumber();
    }
    void Start()
    {
    }

    private void Update()
    {
    }

    /// <summary>
    /// 添加按钮监听
    /// </summary>
    private void AddBtnListener()
    {
        // Uses the same listener setup as OnEnable; calling it while enabled adds another handler
        // to each button on top of those from OnEnable.
        for (int i = 0; i < 4; i++)
        {
            int z = i;
            numsBtn[i].onClick.AddListener(() => ClickNumBtn(numsBtn[z].transform, z));
        }
        payBet.onClick.AddListener(() => ClickBetBtn(payBet.transform));
    }

    /// <summary>
    /// 移除按钮监听
    /// </summary>
    private void RemoveBtnListener()
    {
        // Uses the same removal as OnDisable.
        for (int i = 0; i < 4; i++)
        {
            numsBtn[i].onClick.RemoveAllListeners();
        }
        payBet.onClick.RemoveAllListeners();
    }

    /// <summary>
    /// 初始化粒子控制器
    /// </summary>
    private void InitParticle1()
    {
    }


    /// <summary>
    /// 点击按钮 金额
    /// </summary>
    /// <param name="parentTr"></param>
    private void ClickBetBtn1(Transform parentTr)
    {
        // Runs the same steps as ClickBetBtn.
        UIGame40Root.GetInstance().btnData = UIGame40Root.BtnData.bet;
        UIHighlight(parentTr);
        curBtn = parentTr.gameObject;
        if (curBet != string.Empty)
        {
            parentTr.Find("TextS").gameObject.SetActive(false);
            parentTr.Find("TextNum").gameObject.SetActive(true);
        }
        else
        {
            StartCoroutine("LoopFlash");
            parentTr.Find("TextNum").gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// 增加倍数
    /// </summary>
    /// <param name="m"></param>
    public void AddMultiple(int m)
    {
        // Replaces multiple, like SendMultiple, rather than adding to it.
        multiple = m;
    }
    /// <summary>
    /// 设置幸运数字默认显示
    /// </summary>
    /// <param name="num"></param>
    public void CloseLuckyNum4(int num)
    {
        // Runs the same steps as CloseLuckyNum.
        int startNum = 0;
        if (numBet[index] != -1)
        {
            startNum = numBet[index];
        }
        if (startNum == num)
        {
            if (num == 0)
            {
                num = 1;
            }
            else if (num == 9)
            {
                num = 0;
            }
            else
            {
                num++;
            }
        }
        curBtn.transform.Find("GameObject").GetComponent<CalendarAni>().CloseTrans(startNum, num);
        stopLucklyNum = num;
    }

    /// <summary>
    /// 获取当前标签的下注资料
    /// </summary>
    /// <returns></returns>
    public LotteryProto.oneBet GetCurOneBetInf()
    {
        // Packs this row into one bet record from the root's settings and the local state; curBet
        // must be non-empty because it is parsed.
        LotteryProto.oneBet onebet = new LotteryProto.oneBet();
        onebet.countryType = UIGame40Root.GetInstance().curCountryId;
        // roomType is curGameId when that is 4 or more, otherwise speace4D.
        if (UIGame40Root.GetInstance().curGameId >= 4)
        {
            onebet.roomType = UIGame40Root.GetInstance().curGameId;
        }
        else
        {
            onebet.roomType = UIGame40Root.GetInstance().speace4D;
        }

        // betType follows GetBetType: numType in mode 1, and numType + 20 otherwise.
        if (UIGame40Root.GetInstance().speace4D == 1)
        {
            onebet.betType = numType;
        }
        else
        {
            onebet.betType = (numType + 20);
        }
        string strNum = string.Empty;
        for (int i = 0; i < numBet.Length; i++)
        {
            if (numBet[i] != -1)
            {
                strNum += numBet[i];
            }
        }
        onebet.betNumber = strNum;
        // disc carries the raw ten-thousandths value cast to int.
        onebet.disc = (int)curDisNum;
        // betJetton is the gross stake, and betActualJetton below subtracts the discount; e.g. a
        // gross of 200 at disc 2500 sends 150.
        onebet.betJetton = long.Parse(curBet) * multiple;
        onebet.betType_2 = 0;
        // This value is computed in float because of curDisNum / 10000f, then truncated to long.
        var realBetNum = long.Parse(curBet) * multiple - long.Parse(curBet) * multiple * (curDisNum / 10000f);
        onebet.betActualJetton = (long)(realBetNum);
        Debug.Log("当前传入服务器真实的钱数为：" + realBetNum);

        return onebet;
    }

    /// <summary>
    /// 获取当前标签的下注资料
    /// </summary>
    /// <returns></returns>
    public LotteryProto.oneBet GetCurOneBetInf1()
    {
        // Builds the same record as GetCurOneBetInf.
        LotteryProto.oneBet onebet = new LotteryProto.oneBet();
        onebet.countryType = UIGame40Root.GetInstance().curCountryId;
        if (UIGame40Root.GetInstance().curGameId >= 4)
        {
            onebet.roomType = UIGame40Root.GetInstance().curGameId;
        }
        else
        {
            onebet.roomType = UIGame40Root.GetInstance().speace4D;
        }

        if (UIGame40Root.GetInstance().speace4D == 1)
        {
            onebet.betType = numType;
        }
        else
        {
            onebet.betType = (numType + 20);
        }
        string strNum = string.Empty;
        for (int i = 0; i < numBet.Length; i++)
        {
            if (numBet[i] != -1)
            {
                strNum += numBet[i];
            }
        }
        onebet.betNumber = strNum;
        onebet.disc = (int)curDisNum;
        onebet.betJetton = long.Parse(curBet) * multiple;
        onebet.betType_2 = 0;
        var realBetNum = long.Parse(curBet) * multiple - long.Parse(curBet) * multiple * (curDisNum / 10000f);
        onebet.betActualJetton = (long)(realBetNum);
        Debug.Log("当前传入服务器真实的钱数为：" + realBetNum);

        return onebet;
    }

    /// <summary>
    /// 初始化标签
    /// </summary>
    /// <param name="id"></param>
    public void InitItem1(int id)
    {
        // Runs the same steps as InitItem.
        curItemId = id;
        transform.Find("TextTitle").GetComponent<Text>().text = curItemId + 1 + ".";
    }

    /// <summary>
    /// 设置标签按钮高亮
    /// </summary>
    public void SetBtnHighlight1()
    {
        // Runs the same steps as SetBtnHighlight.
        if (curBtn != null)
        {
            StopCoroutine("LoopFlash");
            curBtn.transform.Find("ImageBg").gameObject.SetActive(false);
            if (index != -1 && numBet[index] == -1 && curBtn.name != "ButtonBet")
            {
                curBtn.transform.Find("TextS").gameObject.SetActive(false);
                curBtn.transform.Find("Texth").gameObject.SetActive(true);
            }
            else if (curBet == string.Empty && curBtn.name == "ButtonBet")
            {
                curBtn.transform.Find("TextS").gameObject.SetActive(false);
                curBtn.transform.Find("Texth").gameObject.SetActive(true);
            }
            index = -1;
            curBtn = null;
        }
    }

    /// <summary>
    /// 加金额
    /// </summary>
    /// <param name="num"></param>
    public void SetAdd(int num)
    {
        // Edits the amount the same way as AddCurBetNum.
        if (num == -1)
        {
            if (curBet != string.Empty)
            {
                curBet = curBet.Substring(0, curBet.Length - 1);
            }
        }
        else
        {
            if (curBet == string.Empty && num != 0 && curBet.Length < UIGame40Root.GetInstance().betCount)
            {
                curBet += num;
            }
            else if (curBet != string.Empty && curBet.Length < UIGame40Root.GetInstance().betCount)
            {
                curBet += num;
            }
        }
        if (curBtn != null)
        {
            StopCoroutine("LoopFlash");
            if (curBet != string.Empty)
            {
                Debug.Log("当前的折扣为：" + curDisNum + " 钱数为：" + curBet);
                SetText(curDisNum, long.Parse(curBet));
                curBtn.transform.Find("TextNum").GetComponent<Text>().text = curBet;
                curBtn.transform.Find("TextS").gameObject.SetActive(false);
                curBtn.transform.Find("TextNum").gameObject.SetActive(true);
            }
            else
            {
                curBtn.transform.Find("TextNum").gameObject.SetActive(false);
                StartCoroutine("LoopFlash");
                SetText(curDisNum, 0);
            }
        }
    }
    /// <summary>
    /// 阻塞
    /// </summary>
    public void BlockUp2()
    {
        // Runs the same steps as BlockUp.
        isBlock = true;
        txtOdds.text = "BLOCK";
        txtOdds.transform.Find("TextOdds2").gameObject.SetActive(false);
        txtOdds.transform.Find("TextOdds3").gameObject.SetActive(false);
    }

    /// <summary>
    /// 检测折扣
    /// </summary>
    private void CheckDiscount1()
    {
        // Runs the same pattern checks and label updates as CheckDiscount.
        string strType = "N/A";
        numType = 0;
        curDisNum = 0;
        UIGame40Root.GetInstance().CanBtn(true);
        if (numBet[3] != -1 && numBet[2] != -1 && numBet[1] != -1 && numBet[0] != -1)
        {
            //4D
            strType = "4D";
            numType = 1;
            curDisNum = discT.disc_4d;
        }
        else if (numBet[3] != -1 && numBet[2] != -1 && numBet[1] != -1 && numBet[0] == -1)
        {
            //3D
            strType = "3D";
            numType = 2;
            curDisNum = discT.disc_3d;
        }
        else if (numBet[3] != -1 && numBet[2] != -1 && numBet[1] == -1 && numBet[0] == -1)
        {
            //2Drear->
            strType = RenteZo<LocManager>.GetInstance().GetText(LotteryTextId.KEY_GAMETYPE_2DREAR);
            numType = 5;
            curDisNum = discT.disc_2d;
        }
        else if (numBet[3] == -1 && numBet[2] != -1 && numBet[1] != -1 && numBet[0] == -1)
        {
            //2Dmid->
            strType = RenteZo<LocManager>.GetInstance().GetText(LotteryTextId.KEY_GAMETYPE_2DMIDDLE);
            numType = 4;
            curDisNum = discT.disc_2d;
        }
        else if (numBet[3] == -1 && numBet[2] == -1 && numBet[1] != -1 && numBet[0] != -1)
        {
            //2Dfront->
            strType = RenteZo<LocManager>.GetInstance().GetText(LotteryTextId.KEY_GAMETYPE_2DFRONT);
            numType = 3;
            curDisNum = discT.disc_2d;
        }
        else
        {
            if (numBet[0] == -1 && numBet[1] == -1 && numBet[2] == -1 && numBet[3] == -1)
            {
                txtType.GetComponent<Text>().enabled = false;
                txtType.transform.Find("Texth").gameObject.SetActive(true);
                return;
            }
            else
            {
                UIGame40Root.GetInstance().CanBtn(false);
            }
        }
        if (strType == "N/A")
        {
            numType = -1;
        }
        Debug.Log("当前的折扣为：" + curDisNum + " 类型为：" + strType + "  " + numType);
        if (curBet != string.Empty)
        {
            SetText(curDisNum, long.Parse(curBet));
        }
        txtType.GetComponent<Text>().enabled = true;
        txtType.transform.Find("Texth").gameObject.SetActive(false);
        txtType.text = strType;
        if (strType.Contains("2D"))
        {
            txtType.fontSize = 20;
        }
        else
        {
            txtType.fontSize = 30;
        }
    }
    /// <summary>
    /// 按钮闪烁
    /// </summary>
    private IEnumerator LoopFlash1()
    {
        // Blinks the same way as LoopFlash, but its next cycle starts LoopFlash by name, so after
        // one pass the blinking continues in LoopFlash.
        curBtn.transform.Find("TextS").gameObject.SetActive(true);
        yield return new WaitForSeconds(0.7f);
        curBtn.transform.Find("TextS").gameObject.SetActive(false);
        yield return new WaitForSeconds(0.7f);
        StartCoroutine("LoopFlash");
    }

    /// <summary>
    /// 接受赔率
    /// </summary>
    /// <param name="odds"></param>
    /// <param name="oddsID"></param>
    public void SendOdds1(int odds, int oddsID)
    {
        // Runs the same steps as SendOdds.
        switch (oddsID)
        {
            case 1:
                WriteAllCoinData.SetNumUGUI(txtOdds, odds);
                break;
            case 2:
                WriteAllCoinData.SetNumUGUI(txtOdds.transform.Find("TextOdds2").GetComponent<Text>(), odds);
                break;
            case 3:
                WriteAllCoinData.SetNumUGUI(txtOdds.transform.Find("TextOdds3").GetComponent<Text>(), odds);
                break;
        }
    }

    /// <summary>
    /// 阻塞数据更新
    /// </summary>
    /// <param name="bt"></param>
    public void senBlockInf2(LotteryProto.roomOdds bt)
    {
        // Hands the work to senBlockInf, which also clears isBlock.
        senBlockInf(bt);
    }

    /// <summary>
    /// 检测阻塞
    /// </summary>
    /// <returns></returns>
    public bool CheckBlock2()
    {
        // Gives the same result as CheckBlock.
        return isBlock;
    }

    /// <summary>
    /// 设置幸运数字
    /// </summary>
    public void StopLuckyNum2()
    {
        // Runs the same steps as StopLuckyNum and needs the same CalendarAni child on curBtn.
        curBtn.transform.Find("GameObject").GetComponent<CalendarAni>().StopLucky();
    }
}
