/*
 * Runs a two-digit bet slip panel: the player picks a digit for each of two number buttons, types
 * a stake on the pay-bet button, and queues the bet into a list shown in slip items; the whole
 * list is later sent as a JSON game message. Digit, stake and room events arrive through the
 * GameIDManager overrides, and shared UI work goes through the UIGame40Root singleton. The state
 * shared across methods is numBet, curBet, the focused curBtn with its index, and the bets list.
 * CalcuCalendar derives the bet type and number from numBet, and UpDateDisOdds shows odds only
 * once a type and a stake both exist. One self-restarting LoopFlash coroutine blinks the focused
 * empty button and is stopped by name before focus or content changes.
 */
using System.Collections;
using System.Collections.Generic;
using LotteryProto;
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// 两面投注单
/// </summary>
public class AddToSlipBebas2DGame : GameIDManager
{
    //预制体
    [SerializeField]
    private GameObject[] objSlip;
    [SerializeField]
    private Button[] numsBtn;
    [SerializeField]
    private Button payBet;
    [SerializeField]
    private Text txtType;
    [SerializeField]
    private Text[] odds;
    [SerializeField]
    private Text disc;
    [SerializeField]
    private Text txtMultiple;
    [SerializeField]
    private Text txtMultiple1;


    [SerializeField]
    private GameObject lastAmountAni;
    [SerializeField]
    private Button mask;
    [SerializeField]
    private GameObject allJetton;
    /// <summary>
    /// Stake being typed, kept as a digit string of at most four characters with no leading zero.
    /// </summary>
    private string curBet = string.Empty;
    /// <summary>
    /// Button that currently has focus: one of numsBtn or payBet, or null when nothing is focused.
    /// </summary>
    private GameObject curBtn;
    /// <summary>
    /// Position in numBet of the focused digit button; -1 when no digit button has focus. It is
    /// left unchanged when focus moves to payBet.
    /// </summary>
    private int index = -1;
    /// <summary>
    /// One chosen digit per number button, with -1 meaning not chosen yet.
    /// </summary>
    private int[] numBet = new int[] { -1, -1 };
    /// <summary>
    /// Digits from numBet joined in order, for example {4, 7} gives "47"; CalcuCalendar fills it
    /// only when the bet type is valid.
    /// </summary>
    private string betNum = string.Empty;
    /// <summary>
    /// Bet type from CalcuCalendar: 301 when both digits are set, otherwise -1. Odds are shown only
    /// while it is positive.
    /// </summary>
    private int numType;
    /// <summary>
    /// Bets queued on this slip; list position i matches slip item i after DeleteSlip repacks them.
    /// </summary>
    List<oneBet> bets = new List<oneBet>();
    float curDisNum = 0;
    roomDisc discT = new roomDisc();
    int multiple = 0;
    oneRoom roomDatas = new oneRoom();
    List<roomOdds> oddsT = new List<roomOdds>();
    int minCoin = 0;
    int maxCoin = 0;
    void Start()
    {
        __OnLineClear();
    }
    private void OnEnable()
    {
        for (int j = 0; j < numsBtn.Length; j++)
        {
            // Copies the loop variable so each listener keeps its own button position instead of
            // sharing the final value of j.
            int i = j;
            numsBtn[j].onClick.AddListener(() => BtnFlashAni(numsBtn[i].transform, i));//註冊
        }
        payBet.onClick.AddListener(() => ClickFlashPayBet(payBet.transform));
        for (int j = 0; j < objSlip.Length; j++)
        {
            // Each slip item learns its slot number and reports deletions back through DeleteSlip,
            // which removes bets at that slot.
            objSlip[j].GetComponent<GameSlipItem>().SetIndex(j);
            objSlip[j].GetComponent<GameSlipItem>().SetCallBack(DeleteSlip);
        }
        mask.onClick.AddListener(__OnLineInput);
    }
    /// <summary>
    /// 刷新賠率呈現
    /// </summary>
    /// <param name="id">賠率1</param>
    void UpDateDisOdds(string id, string allNum0)
    {

        // Odds appear only when the type is valid and a stake has been typed; in every other case
        // they are hidden and payment is disabled.
        if (numType > 0 && allNum0 != string.Empty)
        {
            roomOdds a1 = UIGame40Root.GetInstance().GetOdds(numType, 5);
            roomOdds a2 = UIGame40Root.GetInstance().GetOdds(302, 5);
            roomOdds a3 = UIGame40Root.GetInstance().GetOdds(303, 5);
            // Odds come scaled by 10000, so a stored 95000 is shown as "2D 9.5x".
            odds[0].text = "2D " + (a1.odds / 10000f) + "x";
            odds[1].text = "3D " + (a2.odds / 10000f) + "x";
            odds[2].text = "4D " + (a3.odds / 10000f) + "x";
            // A nonzero result for this type and number replaces the plain 2D figure in odds[0];
            // it is scaled back by 10000 for UpdataCash.
            double n = UIGame40Root.GetInstance().CalcuDisOdds(numType, id);
            if (n != 0)
            {
                WriteAllCoinData.UpdataCash(odds[0], (int)(n * 10000));
            }
            SetTypeAndOddsActive(true);
            disc.text = discT.disc_normal / 100 + "%";
            UIGame40Root.GetInstance().SetPayBet(true);
        }
        else
        {
            SetTypeAndOddsActive(false);
            UIGame40Root.GetInstance().SetPayBet(false);
        }
    }

    public override void __OnLineleChange(int num)
    {
        // -1 acts as backspace and removes the last digit; it does nothing when the stake is
        // already empty.
        if (num == -1)
        {
            if (curBet != string.Empty)
            {
                curBet = curBet.Substring(0, curBet.Length - 1);
            }
        }
        else if (curBet == string.Empty && num != 0 && curBet.Length < 4)
        {
            curBet += num;
        }
        else if (curBet != string.Empty && curBet.Length < 4)
        {
            curBet += num;
        }
        // The input only updates the display when a button has focus; an emptied stake brings back
        // the blinking placeholder.
        if (curBtn != null)
        {
            StopCoroutine("LoopFlash");
            if (curBet != string.Empty)
            {
                UpDateDisOdds(betNum, curBet);
                curBtn.transform.Find("TextNum").GetComponent<Text>().text = curBet;
                curBtn.transform.Find("TextS").gameObject.SetActive(false);
                curBtn.transform.Find("TextNum").gameObject.SetActive(true);
            }
            else
            {
                curBtn.transform.Find("TextNum").gameObject.SetActive(false);
                StartCoroutine("LoopFlash");
                UpDateDisOdds(betNum, curBet);
            }
        }
    }

    /// <summary>
    /// 回退基本資料
    /// </summary>
    void Statistics()
    {
        StopCoroutine("LoopFlash");
        betNum = string.Empty;
        curBet = string.Empty;
        // This sets -1 directly, so the odds stay hidden until CalcuCalendar runs again.
        numType = -1;
        SetTypeAndOddsActive(false);
        for (int i = 0; i < numsBtn.Length; i++)
        {
            numsBtn[i].transform.Find("Texth").gameObject.SetActive(true);
            numsBtn[i].transform.Find("TextNum").gameObject.SetActive(false);
            numsBtn[i].transform.Find("ImageBg").gameObject.SetActive(false);
            numsBtn[i].transform.Find("TextS").gameObject.SetActive(false);
        }
        numBet = new int[] { -1, -1 };
        payBet.transform.Find("Texth").gameObject.SetActive(true);
        payBet.transform.Find("TextNum").gameObject.SetActive(false);
        payBet.transform.Find("ImageBg").gameObject.SetActive(false);
        payBet.transform.Find("TextS").gameObject.SetActive(false);
        allJetton.SetActive(false);
        curBtn = null;
        index = -1;
        UIGame40Root.GetInstance().SetBtnClearAndFinsh(false);
        UIGame40Root.GetInstance().SetPayBet(false);
    }
    /// <summary>
    /// 刷新賠率呈現
    /// </summary>
    void SetTypeAndOddsActive(bool isActive)
    {

        txtType.gameObject.SetActive(isActive);
        for (int i = 0; i < odds.Length; i++)
        {
            odds[i].gameObject.SetActive(isActive);
        }
        disc.gameObject.SetActive(isActive);
    }
    /// <summary>
    /// Works out the bet type and number from the two digits, then refreshes the odds. If either
    /// digit is missing the rule stays "N/A" and numType ends at -1. The both-missing branch sets
    /// 0, but the "N/A" check then overwrites it with -1. Example: {3, 8} gives numType 301, rule
    /// "2DX" and betNum "38".
    /// </summary>
    void CalcuCalendar()
    {
        string rule = "N/A";
        betNum = string.Empty;
        if (numBet[0] == -1 || numBet[1] == -1)
        {
            numType = -1;
        }
        else
        {
            numType = 301;
            rule = "2DX";
        }
        if (numBet[0] == -1 && numBet[1] == -1)
        {
            numType = 0;//搖號
        }
        if (rule == "N/A")
        {
            numType = -1;
        }
        else
        {
            for (int i = 0; i < numBet.Length; i++)
            {

                if (numBet[i] != -1)
                {
                    betNum += numBet[i];
                }
            }
        }
        UpDateDisOdds(betNum, curBet);
        txtType.text = rule;
    }

    public override void OnClickEnter()
    {
        curBtn.transform.Find("GameObject").GetComponent<CalendarAni>().PlayEnterAni();
    }

    /// <summary>
    /// 模拟点击事件
    /// </summary>
    /// <param name="num"></param>
    public override void __OnRandomNumber(int num)
    {
        int cur = 0;
        if (numBet[index] != -1)
        {
            cur = numBet[index];
        }
        if (cur == num)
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
        curBtn.transform.Find("GameObject").GetComponent<CalendarAni>().DoPreview(cur, num);
    }

    void OnDisable()
    {
        for (int j = 0; j < numsBtn.Length; j++)
        {
            numsBtn[j].onClick.RemoveAllListeners();
        }
        payBet.onClick.RemoveAllListeners();
        for (int j = 0; j < objSlip.Length; j++)
        {
            objSlip[j].GetComponent<GameSlipItem>().UnSetCallBack(DeleteSlip);
        }
        mask.onClick.RemoveListener(__OnLineInput);
    }
    /// <summary>
    /// 設定投注單按鈕狀態
    /// </summary>
    /// <param name="isActive"></param>
    void SetBtnFlash(bool isActive)
    {
        if (isActive)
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
    /// 重置預制体
    /// </summary>
    public override void __OnLineClear()
    {
        for (int i = 0; i < objSlip.Length; i++)
        {
            objSlip[i].gameObject.SetActive(false);
        }
        bets.Clear();
        Statistics();
    }
    /// <summary>
    /// 投注
    /// </summary>
    public override void OnClickBet()
    {
        Debug.Log("写入当前的预制体数据");
        // A last-amount roll still shown hands its amount on as the stake and goes away.
        if (lastAmountAni.activeSelf)
        {
            ResetLastAmountAni();
        }
        // Fills the first hidden slip item. The stake times the room multiple must lie within
        // [minCoin, maxCoin]; for example, stake 50 with multiple 10 gives 500. If the check
        // fails, a message is shown and the entry is kept for correction.
        for (int i = 0; i < objSlip.Length; i++)
        {
            if (!objSlip[i].gameObject.activeSelf)
            {
                if (long.Parse(curBet) * multiple < minCoin || long.Parse(curBet) * multiple > maxCoin)
                {
                    string str = "The bet Number must be >= " + minCoin + " and <= " + maxCoin;
                    UIGame40Root.GetInstance().ShowMsgPanel(str);
                    return;
                }
                bets.Add(UIGame40Root.GetInstance().BrokeDownBet(roomDatas, betNum, curBet, numType, 0));
                objSlip[i].GetComponent<GameSlipItem>().InitSubData(UIGame40Root.GetInstance().BrokeDownBet(roomDatas, betNum, curBet, numType, 0), 5);
                break;
            }
        }
        // After queueing, the entry is reset for the next bet and the slip summary is redrawn from
        // the whole list.
        UIGame40Root.GetInstance().ResetEnter();
        Statistics();
        UIGame40Root.GetInstance().UpdateSlipDisplay(allJetton, bets);
    }
    /// <summary>
    /// Gives focus to digit button id. ResetBtn must run before index is overwritten, because it
    /// still needs the old index to restore the button losing focus.
    /// </summary>
    void BtnFlashAni(Transform btn, int id)
    {
        UIGame40Root.GetInstance().btnData = UIGame40Root.BtnData.num;
        ResetBtn(btn);
        index = id;
        curBtn = btn.gameObject;
        if (numBet[id] != -1)
        {
            btn.Find("TextS").gameObject.SetActive(false);
            btn.Find("TextNum").gameObject.SetActive(true);
        }
        else
        {
            StartCoroutine("LoopFlash");
            btn.Find("TextNum").gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// Gives focus to the stake button. The index field keeps its last value here.
    /// </summary>
    void ClickFlashPayBet(Transform btn)
    {
        UIGame40Root.GetInstance().btnData = UIGame40Root.BtnData.bet;
        ResetBtn(btn);
        curBtn = btn.gameObject;
        if (curBet != string.Empty)
        {
            btn.Find("TextS").gameObject.SetActive(false);
            btn.Find("TextNum").gameObject.SetActive(true);
        }
        else
        {
            StartCoroutine("LoopFlash");
            btn.Find("TextNum").gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// Stops blinking, resets the shared input state, and enables clear/finish only when bets are
    /// queued. It highlights btn and restores the previous button's placeholder, which it
    /// recognises as the stake button by the name "ButtonBet".
    /// </summary>
    void ResetBtn(Transform btn)
    {
        StopCoroutine("LoopFlash");
        UIGame40Root.GetInstance().ResetEditedInput();
        UIGame40Root.GetInstance().ResetFrame();
        if (bets.Count > 0)
        {
            UIGame40Root.GetInstance().SetBtnClearAndFinsh(true);
        }
        else
        {
            UIGame40Root.GetInstance().SetBtnClearAndFinsh(false);
        }
        btn.Find("ImageBg").gameObject.SetActive(true);
        btn.Find("Texth").gameObject.SetActive(false);
        //取消上個按鈕
        if (curBtn != btn.gameObject)
        {
            if (curBtn != null)
            {
                curBtn.transform.Find("ImageBg").gameObject.SetActive(false);
                if (curBtn.name == "ButtonBet")
                {
                    SetBtnFlash(false);
                    Debug.Log("上一个按钮是钱");
                }
                else
                {
                    SetBtnFlash(true);
                    Debug.Log("上一个按钮是数字");
                }
            }

        }
    }

    /// <summary>
    /// 初始化，外部檢查投注單用
    /// </summary>
    /// <param name="roomDatas"></param>
    public override void __OnRoomDataInit(oneRoom roomDatas)
    {
        this.roomDatas = roomDatas;
        multiple = roomDatas.multiple;
        txtMultiple.text = "(x" + roomDatas.multiple + ")";
        txtMultiple1.text = "(x" + roomDatas.multiple + ")";
        minCoin = roomDatas.minBet;
        maxCoin = roomDatas.maxBet;
        discT = roomDatas.disc;
        for (int i = 0; i < roomDatas.odds.Length; i++)
        {
            oddsT.Add(roomDatas.odds[i]);
        }
    }
    /// <summary>
    /// 賠率更新的初始化，外部檢查投注單用
    /// </summary>
    /// <param name="roomDatas"></param>
    public override void UpdateSlipData(oneRoom roomDatas)
    {
        this.roomDatas = roomDatas;
        multiple = roomDatas.multiple;
        txtMultiple.text = "(x" + roomDatas.multiple + ")";
        txtMultiple1.text = "(x" + roomDatas.multiple + ")";
        minCoin = roomDatas.minBet;
        maxCoin = roomDatas.maxBet;
        discT = roomDatas.disc;
        for (int i = 0; i < roomDatas.odds.Length; i++)
        {
            oddsT.Add(roomDatas.odds[i]);
        }
    }

    /// <summary>
    /// Removes the bet at index, hides the first ten slip items, then refills items 0 to Count-1
    /// from the list. The remaining bets close ranks, so item positions keep matching list
    /// positions.
    /// </summary>
    void DeleteSlip(int index)
    {
        if (bets.Count > 0)
        {
            bets.RemoveAt(index);
            for (int i = 0; i < 10; i++)
            {
                objSlip[i].gameObject.SetActive(false);
            }
            for (int i = 0; i < bets.Count; i++)
            {
                objSlip[i].GetComponent<GameSlipItem>().InitSubData(bets[i], 5);
            }
            UIGame40Root.GetInstance().UpdateSlipDisplay(allJetton, bets);
        }
        else
        {
            allJetton.SetActive(false);
        }
    }
    /// <summary>
    /// Here the parameter index is the chosen digit, or -1 to clear it; the field this.index is the
    /// button being edited. A digit moves focus forward automatically: button 0 goes to button 1,
    /// and button 1 goes to the stake button. The type is recomputed afterwards in every case.
    /// </summary>
    public override void __OnLine(int index)
    {
        if (curBtn != null)
        {
            StopCoroutine("LoopFlash");
            numBet[this.index] = index;
            if (index != -1)
            {
                curBtn.transform.Find("TextNum").GetComponent<Text>().text = index.ToString();
                curBtn.transform.Find("TextS").gameObject.SetActive(false);
                curBtn.transform.Find("TextNum").gameObject.SetActive(true);
                if (this.index == 1)
                {
                    ClickFlashPayBet(payBet.transform);
                }
                else
                {
                    BtnFlashAni(numsBtn[this.index + 1].transform, this.index + 1);
                }
            }
            else
            {
                curBtn.transform.Find("TextNum").gameObject.SetActive(false);
                StartCoroutine("LoopFlash");
            }
            CalcuCalendar();
        }

    }
    public override void OnClickCell(int index)
    {
        base.OnClickCell(index);
    }
    public override void OnClickLastAmount()
    {
        if (bets.Count > 0)
        {
            lastAmountAni.gameObject.SetActive(true);
            // The last bet's stake without the multiple: betJetton 5000 with multiple 10 gives
            // 500.
            long lastAmount = bets[bets.Count - 1].betJetton / roomDatas.multiple;
            int showNum = 0;
            // The roll starts from the typed stake, trimmed to the digit count of lastAmount. For
            // example, with lastAmount 50 and curBet "1234", Remove(0, 2) keeps "34", so showNum
            // is 34. An empty stake starts from 0.
            if (curBet != string.Empty)
            {
                if (lastAmount.ToString().Length >= curBet.Length)
                {
                    showNum = int.Parse(curBet);
                }
                else
                {
                    showNum = int.Parse(curBet.Remove(0, curBet.Length - lastAmount.ToString().Length));
                }
            }
            // The stake is cleared so that __OnChipSelect can take over the rolled amount.
            curBet = string.Empty;
            lastAmountAni.GetComponent<LastAmountManager>().SetPosAndValue(lastAmount.ToString().Length, showNum, (int)lastAmount);
        }

    }
    public override void ResetLastAmountAni()
    {
        lastAmountAni.GetComponent<LastAmountManager>().HidenObj();
    }
    /// <summary>
    /// 滾動到的上次金額作為下注額度
    /// </summary>
    public override void __OnChipSelect(int _chip)
    {
        // A stake typed after the roll began stands.
        if (curBet != string.Empty)
        {
            return;
        }
        curBet = _chip.ToString();
        payBet.transform.Find("TextNum").GetComponent<Text>().text = curBet;
        payBet.transform.Find("TextNum").gameObject.SetActive(true);
    }
    /// <summary>
    /// Leaves input mode: resets the shared enter state and drops focus from the current button.
    /// </summary>
    public override void __OnLineInput()
    {
        Debug.Log("退出按钮状态");
        UIGame40Root.GetInstance().ResetEnter();
        StopFlashBtn();
    }
    /// <summary>
    /// 結單
    /// </summary>
    public override void __OnSubmitBet()
    {
        RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(BanderADuQSoundId.BANDERADuQ_UICLICK));
        // Every queued bet goes out in a single message; the bets list is not cleared here.
        string path = JsonUtility.ToJson(new CS_SUBS_SEND_BET { betLists = bets.ToArray() });
        UIManager.ShowPage(UIManager.WaitTipsPage_PATH, false);
        UIManager.SendGameMessage(ServerCmd.CMD_GAME_MESSAGE, "40", 1, path);
    }


    /// <summary>
    /// Removes focus and highlight. A digit button without a digit, or the stake button without a
    /// stake, gets its placeholder back; then index and curBtn are reset.
    /// </summary>
    void StopFlashBtn()
    {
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

    private void Update()
    {

    }

    /// <summary>
    /// Blinks TextS on the focused button every 0.7 s. It restarts itself by name, so
    /// StopCoroutine("LoopFlash") reaches whichever cycle is currently running. That only works
    /// because every start goes through the string overload.
    /// </summary>
    IEnumerator LoopFlash()
    {
        curBtn.transform.Find("TextS").gameObject.SetActive(true);
        yield return new WaitForSeconds(0.7f);
        curBtn.transform.Find("TextS").gameObject.SetActive(false);
        yield return new WaitForSeconds(0.7f);
        StartCoroutine("LoopFlash");
    }
}
