/*
 * Drives one row of a betting panel. The row index in curItemId, together with which of two
 * toggles is picked, sets a bet type code. Odds come from a room odds list, a discount rate from a
 * room discount record, and a bet amount is typed one digit at a time. Each amount change goes
 * through RefreshDis, which works out the discount and the subtotal. Selection, input mode and
 * odds lookup are shared with the UIGame40Root singleton. The PlayerPrefs "Screen" value 1
 * switches to a layout where ShowAll does nothing and the odds texts change font size.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Game12Item : MonoBehaviour
{

    /// <summary>
    /// Signature of writeOdds. It takes and returns nothing, so a handler must read the new
    /// selection itself, for example through GetBtnPlayType().
    /// </summary>
    public delegate void ChooseType();

    /// <summary>
    /// Digits typed so far for the amount. Empty means no amount. SetCurItemBtnNum never lets the
    /// first digit be 0, so a value such as "0" or "05" cannot form.
    /// </summary>
    private string curBet = string.Empty;

    [HideInInspector]
    public int curItemId;

    /// <summary>
    /// Button now taking amount input. LoopFlash reads it on every blink, so it must stay non-null
    /// while that coroutine runs.
    /// </summary>
    private GameObject curBtn;

    /// <summary>
    /// Discount in 1/10000 units from disc_normal. RefreshDis divides it by 10000 for the rate and
    /// by 100 for the shown percent.
    /// </summary>
    private int curDisNum;

    /// <summary>
    /// Picked toggle: -1 for none, 0 for the first, 1 for the second.
    /// </summary>
    private int typeLast = -1;

    /// <summary>
    /// Bet type code: 0 when nothing is picked, otherwise one of 801..816. Odd codes belong to the
    /// first toggle and even codes to the second.
    /// </summary>
    private int typeNum;

    /// <summary>
    /// Amount multiplier applied to the typed number. It starts at 0, so every amount and subtotal
    /// reads 0 until FillBet or SetMultiple sets it.
    /// </summary>
    private int multiple;

    /// <summary>
    /// Odds of the first-toggle type as a fraction, the server value divided by 10000. oddsO holds
    /// the same for the second toggle.
    /// </summary>
    private float oddsN;

    private float oddsO;

    /// <summary>
    /// Briefly holds the discount rate, then the discount amount once RefreshDis scales it by the
    /// stake.
    /// </summary>
    private float discN;

    /// <summary>
    /// Stake minus discount as computed by RefreshDis. It is 0 when the odds sign check there
    /// fails.
    /// </summary>
    private float subtoN;


    [SerializeField]
    private Button[] toogleType;

    [SerializeField]
    private Text[] txtOdds;

    [SerializeField]
    private Text txtDiscount;

    [SerializeField]
    private Text txtSubtotal;

    [SerializeField]
    private Button payBet;

    /// <summary>
    /// Called after every toggle click. It must be assigned before the first click, because calling
    /// a null delegate throws NullReferenceException.
    /// </summary>
    public ChooseType writeOdds;

    /// <summary>
    /// Recomputes typeNum from curItemId and typeLast and returns it. A typeLast of -1 falls to the
    /// even (second-toggle) code.
    /// </summary>
    public int CurrentClickType()
    {
        Debug.Log("当前的itemid为: " + curItemId);
        // Group k = curItemId % 4 gives 803+4k or 804+4k for rows below 4, and 801+4k or 802+4k
        // otherwise. For example, row 6 with typeLast 0 gives 6 % 4 = 2 and 801 + 8 = 809, and row
        // 1 with typeLast 1 gives 804 + 4 = 808.
        switch (curItemId % 4)
        {
            case 0:
                if (curItemId < 4)
                {
                    if (typeLast == 0)
                    {
                        typeNum = 803;
                    }
                    else
                    {
                        typeNum = 804;
                    }
                }
                else if (typeLast == 0)
                {
                    typeNum = 801;
                }
                else
                {
                    typeNum = 802;
                }

                break;
            case 1:
                if (curItemId < 4)
                {
                    if (typeLast == 0)
                    {
                        typeNum = 807;
                    }
                    else
                    {
                        typeNum = 808;
                    }
                }
                else if (typeLast == 0)
                {
                    typeNum = 805;
                }

                else
                {
                    typeNum = 806;
                }
                break;
            case 2:
                if (curItemId < 4)
                {
                    if (typeLast == 0)
                    {
                        typeNum = 811;
                    }
                    else
                    {
                        typeNum = 812;
                    }
                }
                else if (typeLast == 0)
                {
                    typeNum = 809;
                }
                else
                {
                    typeNum = 810;
                }
                break;
            case 3:
                if (curItemId < 4)
                {
                    if (typeLast == 0)
                    {
                        typeNum = 815;
                    }
                    else
                    {
                        typeNum = 816;
                    }
                }
                else if (typeLast == 0)
                {
                    typeNum = 813;
                }
                else
                {
                    typeNum = 814;
                }

                break;
        }
        return typeNum;
    }

    private void BetOrCancelBet()
    {
    }


    /// <summary>
    /// In the Screen 1 layout, replaces both odds with a large dash. ShowOdds later sets the font
    /// back to 25.
    /// </summary>
    public void SetSingleHint()
    {
        if (PlayerPrefs.GetInt("Screen") == 1)
        {
            txtOdds[0].text = "-";
            txtOdds[1].text = "-";
            txtOdds[0].fontSize = 68;
            txtOdds[1].fontSize = 68;
        }
    }

    /// <summary>
    /// Uses the same row-to-code mapping as CurrentClickType to find this row's two codes in the
    /// list. It stores their odds in oddsN and oddsO and writes them to txtOdds. Entries with other
    /// codes are skipped.
    /// </summary>
    public void ShowOdds(LotteryProto.roomOdds[] roomInfo)
    {
        switch (curItemId % 4)
        {
            case 0:
                if (curItemId < 4)
                {
                    // If a code is missing from the list, its previous odds field and text stay
                    // unchanged. For example, a server odds value of 19500 is stored as 1.95.
                    for (int i = 0; i < roomInfo.Length; i++)
                    {
                        if (roomInfo[i].betType == 803)
                        {
                            oddsN = roomInfo[i].odds / 10000f;
                            WriteAllCoinData.WriteData(txtOdds[0], roomInfo[i].odds);
                        }
                        else if (roomInfo[i].betType == 804)
                        {
                            oddsO = roomInfo[i].odds / 10000f;
                            WriteAllCoinData.WriteData(txtOdds[1], roomInfo[i].odds);
                        }
                    }
                }
                else
                {
                    for (int i = 0; i < roomInfo.Length; i++)
                    {
                        if (roomInfo[i].betType == 801)
                        {
                            oddsN = roomInfo[i].odds / 10000f;
                            WriteAllCoinData.WriteData(txtOdds[0], roomInfo[i].odds);
                        }
                        else if (roomInfo[i].betType == 802)
                        {
                            oddsO = roomInfo[i].odds / 10000f;
                            WriteAllCoinData.WriteData(txtOdds[1], roomInfo[i].odds);
                        }
                    }
                }
                break;
            case 1:
                if (curItemId < 4)
                {
                    for (int i = 0; i < roomInfo.Length; i++)
                    {
                        if (roomInfo[i].betType == 807)
                        {
                            WriteAllCoinData.WriteData(txtOdds[0], roomInfo[i].odds);
                            oddsN = roomInfo[i].odds / 10000f;
                        }
                        else if (roomInfo[i].betType == 808)
                        {
                            WriteAllCoinData.WriteData(txtOdds[1], roomInfo[i].odds);
                            oddsO = roomInfo[i].odds / 10000f;
                        }
                    }
                }
                else
                {
                    for (int i = 0; i < roomInfo.Length; i++)
                    {
                        if (roomInfo[i].betType == 805)
                        {
                            WriteAllCoinData.WriteData(txtOdds[0], roomInfo[i].odds);
                            oddsN = roomInfo[i].odds / 10000f;
                        }
                        else if (roomInfo[i].betType == 806)
                        {
                            WriteAllCoinData.WriteData(txtOdds[1], roomInfo[i].odds);
                            oddsO = roomInfo[i].odds / 10000f;
                        }
                    }
                }
                break;
            case 2:
                if (curItemId < 4)
                {
                    for (int i = 0; i < roomInfo.Length; i++)
                    {
                        if (roomInfo[i].betType == 811)
                        {
                            WriteAllCoinData.WriteData(txtOdds[0], roomInfo[i].odds);
                            oddsN = roomInfo[i].odds / 10000f;
                        }
                        else if (roomInfo[i].betType == 812)
                        {
                            WriteAllCoinData.WriteData(txtOdds[1], roomInfo[i].odds);
                            oddsO = roomInfo[i].odds / 10000f;
                        }
                    }
                }
                else
                {
                    for (int i = 0; i < roomInfo.Length; i++)
                    {
                        if (roomInfo[i].betType == 809)
                        {
                            WriteAllCoinData.WriteData(txtOdds[0], roomInfo[i].odds);
                            oddsN = roomInfo[i].odds / 10000f;
                        }
                        else if (roomInfo[i].betType == 810)
                        {
                            WriteAllCoinData.WriteData(txtOdds[1], roomInfo[i].odds);
                            oddsO = roomInfo[i].odds / 10000f;
                        }
                    }
                }
                break;
            case 3:
                if (curItemId < 4)
                {

                    for (int i = 0; i < roomInfo.Length; i++)
                    {
                        if (roomInfo[i].betType == 815)
                        {
                            WriteAllCoinData.WriteData(txtOdds[0], roomInfo[i].odds);
                            oddsN = roomInfo[i].odds / 10000f;
                        }
                        else if (roomInfo[i].betType == 816)
                        {
                            WriteAllCoinData.WriteData(txtOdds[1], roomInfo[i].odds);
                            oddsO = roomInfo[i].odds / 10000f;
                        }
                    }
                }
                else
                {
                    for (int i = 0; i < roomInfo.Length; i++)
                    {
                        if (roomInfo[i].betType == 813)
                        {
                            WriteAllCoinData.WriteData(txtOdds[0], roomInfo[i].odds);
                            oddsN = roomInfo[i].odds / 10000f;
                        }
                        else if (roomInfo[i].betType == 814)
                        {
                            WriteAllCoinData.WriteData(txtOdds[1], roomInfo[i].odds);
                            oddsO = roomInfo[i].odds / 10000f;
                        }
                    }
                }
                break;
        }
        // Font size 25 undoes the size 68 set by SetSingleHint or ReFreshGame.
        if (PlayerPrefs.GetInt("Screen") == 1)
        {
            txtOdds[0].fontSize = 25;
            txtOdds[1].fontSize = 25;
        }
    }


    /// <summary>
    /// RemoveAllListeners drops only listeners added at runtime, not ones wired in the inspector.
    /// </summary>
    private void DeleteListener()
    {
        for (int i = 0; i < toogleType.Length; i++)
        {
            toogleType[i].onClick.RemoveAllListeners();
        }
        payBet.onClick.RemoveAllListeners();
    }

    private void AddListeners()
    {
        for (int i = 0; i < toogleType.Length; i++)
        {
            // The loop variable is copied because a for-loop variable is shared across iterations.
            // Without the copy, every lambda would see the final index.
            int tempID = i;
            toogleType[i].onClick.AddListener(() => ToggleTypeHandler(tempID));
        }
        // The method group resolves to the parameterless BtnClickHander overload, because
        // UnityAction takes no arguments.
        payBet.onClick.AddListener(BtnClickHander);
    }

    /// <summary>
    /// Converts a discount in 1/10000 units and a typed number into a discount amount and a
    /// subtotal. It then switches the row between value texts and placeholders.
    /// </summary>
    private void RefreshDis(float disc, int num)
    {
        // For example, num 50 with multiple 100 gives a stake of 5000.
        long per = num * multiple;
        discN = disc / 10000f;
        subtoN = 0f;
        // The odds sign check uses the odds of the toggle that typeNum belongs to. A typeNum of 0
        // counts as even and checks oddsO.
        if (typeNum % 2 == 0)
        {
            if (oddsO >= 0)
            {
                // For example, disc 300 gives a rate of 0.03, so the discount is 5000 × 0.03 = 150
                // and the subtotal is 5000 − 150 = 4850.
                discN = per * discN;
                subtoN = per - discN;
            }
        }
        else
        {
            if (oddsN >= 0)
            {
                discN = per * discN;
                subtoN = per - discN;
            }
        }

        // Amounts are cast to long, which drops fractions. When Screen is not 1, ShowAll below
        // replaces the discount text with a percentage.
        txtSubtotal.text = WelrovoUtils.CountByDot((long)subtoN);
        txtDiscount.text = WelrovoUtils.CountByDot((long)discN);
        // With no toggle picked or a zero amount, the "Texth" placeholder children are shown
        // instead of the values.
        if (typeLast == -1 || num == 0)
        {
            transform.Find("TextDis").GetComponent<Text>().enabled = false;
            transform.Find("TextSubtotal").GetComponent<Text>().enabled = false;
            transform.Find("TextDis/Texth").GetComponent<Text>().enabled = true;
            transform.Find("TextSubtotal/Texth").GetComponent<Text>().enabled = true;
            ShowAll(false);
        }
        else
        {
            transform.Find("TextDis").GetComponent<Text>().enabled = true;
            transform.Find("TextSubtotal").GetComponent<Text>().enabled = true;
            transform.Find("TextDis/Texth").GetComponent<Text>().enabled = false;
            transform.Find("TextSubtotal/Texth").GetComponent<Text>().enabled = false;
            // The percentage is disc / 100. For example, 300 is shown as 3%.
            ShowAll(true, (disc / 100f));
        }


    }

    private void RefreshDiscount(float disc, int num)
    {
        RefreshDis(disc, num);
    }

    /// <summary>
    /// Makes btn the input target and switches the root into bet input mode. The amount text is
    /// shown if digits exist, otherwise the blinking cue.
    /// </summary>
    private void BtnClickHander(Transform btn)
    {
        UIGame40Root.GetInstance().btnData = UIGame40Root.BtnData.bet;
        // RefreshBtnState stops any running LoopFlash before curBtn is reassigned, so no blink is
        // left on the previous button.
        RefreshBtnState(btn);
        curBtn = btn.gameObject;
        if (curBet != string.Empty)
        {
            btn.Find("TextS").gameObject.SetActive(false);
            btn.Find("TextNum").gameObject.SetActive(true);
        }
        else
        {
            // curBtn has already been set to btn, which LoopFlash needs. Starting by name lets the
            // StopCoroutine("LoopFlash") calls stop it.
            StartCoroutine("LoopFlash");
            btn.Find("TextNum").gameObject.SetActive(false);
        }

    }

    private void OnBetButtonClick(Transform btn)
    {
        BtnClickHander(btn);
    }

    /// <summary>
    /// Discount amount from the last RefreshDis, with the fraction dropped.
    /// </summary>
    public long GetDiscTotal()
    {
        return (long)discN;
    }

    /// <summary>
    /// Same code mapping and side effects as ShowOdds(roomOdds[]).
    /// </summary>
    public void ShowInfoByType(LotteryProto.roomOdds[] roomInfo)
    {
        switch (curItemId % 4)
        {
            case 0:
                if (curItemId < 4)
                {
                    for (int i = 0; i < roomInfo.Length; i++)
                    {
                        if (roomInfo[i].betType == 803)
                        {
                            oddsN = roomInfo[i].odds / 10000f;
                            WriteAllCoinData.WriteData(txtOdds[0], roomInfo[i].odds);
                        }
                        else if (roomInfo[i].betType == 804)
                        {
                            oddsO = roomInfo[i].odds / 10000f;
                            WriteAllCoinData.WriteData(txtOdds[1], roomInfo[i].odds);
                        }
                    }
                }
                else
                {
                    for (int i = 0; i < roomInfo.Length; i++)
                    {
                        if (roomInfo[i].betType == 801)
                        {
                            oddsN = roomInfo[i].odds / 10000f;
                            WriteAllCoinData.WriteData(txtOdds[0], roomInfo[i].odds);
                        }
                        else if (roomInfo[i].betType == 802)
                        {
                            oddsO = roomInfo[i].odds / 10000f;
                            WriteAllCoinData.WriteData(txtOdds[1], roomInfo[i].odds);
                        }
                    }
                }
                break;
            case 1:
                if (curItemId < 4)
                {
                    for (int i = 0; i < roomInfo.Length; i++)
                    {
                        if (roomInfo[i].betType == 807)
                        {
                            WriteAllCoinData.WriteData(txtOdds[0], roomInfo[i].odds);
                            oddsN = roomInfo[i].odds / 10000f;
                        }
                        else if (roomInfo[i].betType == 808)
                        {
                            WriteAllCoinData.WriteData(txtOdds[1], roomInfo[i].odds);
                            oddsO = roomInfo[i].odds / 10000f;
                        }
                    }
                }
                else
                {
                    for (int i = 0; i < roomInfo.Length; i++)
                    {
                        if (roomInfo[i].betType == 805)
                        {
                            WriteAllCoinData.WriteData(txtOdds[0], roomInfo[i].odds);
                            oddsN = roomInfo[i].odds / 10000f;
                        }
                        else if (roomInfo[i].betType == 806)
                        {
                            WriteAllCoinData.WriteData(txtOdds[1], roomInfo[i].odds);
                            oddsO = roomInfo[i].odds / 10000f;
                        }
                    }
                }
                break;
            case 2:
                if (curItemId < 4)
                {
                    for (int i = 0; i < roomInfo.Length; i++)
                    {
                        if (roomInfo[i].betType == 811)
                        {
                            WriteAllCoinData.WriteData(txtOdds[0], roomInfo[i].odds);
                            oddsN = roomInfo[i].odds / 10000f;
                        }
                        else if (roomInfo[i].betType == 812)
                        {
                            WriteAllCoinData.WriteData(txtOdds[1], roomInfo[i].odds);
                            oddsO = roomInfo[i].odds / 10000f;
                        }
                    }
                }
                else
                {
                    for (int i = 0; i < roomInfo.Length; i++)
                    {
                        if (roomInfo[i].betType == 809)
                        {
                            WriteAllCoinData.WriteData(txtOdds[0], roomInfo[i].odds);
                            oddsN = roomInfo[i].odds / 10000f;
                        }
                        else if (roomInfo[i].betType == 810)
                        {
                            WriteAllCoinData.WriteData(txtOdds[1], roomInfo[i].odds);
                            oddsO = roomInfo[i].odds / 10000f;
                        }
                    }
                }
                break;
            case 3:
                if (curItemId < 4)
                {

                    for (int i = 0; i < roomInfo.Length; i++)
                    {
                        if (roomInfo[i].betType == 815)
                        {
                            WriteAllCoinData.WriteData(txtOdds[0], roomInfo[i].odds);
                            oddsN = roomInfo[i].odds / 10000f;
                        }
                        else if (roomInfo[i].betType == 816)
                        {
                            WriteAllCoinData.WriteData(txtOdds[1], roomInfo[i].odds);
                            oddsO = roomInfo[i].odds / 10000f;
                        }
                    }
                }
                else
                {
                    for (int i = 0; i < roomInfo.Length; i++)
                    {
                        if (roomInfo[i].betType == 813)
                        {
                            WriteAllCoinData.WriteData(txtOdds[0], roomInfo[i].odds);
                            oddsN = roomInfo[i].odds / 10000f;
                        }
                        else if (roomInfo[i].betType == 814)
                        {
                            WriteAllCoinData.WriteData(txtOdds[1], roomInfo[i].odds);
                            oddsO = roomInfo[i].odds / 10000f;
                        }
                    }
                }
                break;
        }
        if (PlayerPrefs.GetInt("Screen") == 1)
        {
            txtOdds[0].fontSize = 25;
            txtOdds[1].fontSize = 25;
        }
    }

    /// <summary>
    /// Returns the row to its unselected state: toggle marks and button highlights off,
    /// placeholders shown, blinking stopped and the amount, type, discount and subtotal cleared.
    /// Odds, multiple and curDisNum are kept.
    /// </summary>
    public void SetNoOddsType()
    {
        for (int i = 0; i < toogleType.Length; i++)
        {
            toogleType[i].transform.Find("Image").gameObject.SetActive(false);
        }


        payBet.transform.Find("ImageBg").gameObject.SetActive(false);
        payBet.transform.Find("TextS").gameObject.SetActive(false);
        payBet.transform.Find("TextNum").gameObject.SetActive(false);
        payBet.transform.Find("Texth").gameObject.SetActive(true);

        InitUI();

        // Blinking is stopped before curBtn is cleared, because LoopFlash reads curBtn on each
        // blink.
        StopCoroutine("LoopFlash");
        curBtn = null;
        curBet = string.Empty;
        typeLast = -1;
        typeNum = 0;
        discN = 0f;
        subtoN = 0f;

    }

    //取到花费的注额，扣钱用
    public long GetSubTotal()
    {
        return (long)subtoN;
    }

    /// <summary>
    /// Blinks the "TextS" child of curBtn every 0.7 seconds without end, until a
    /// StopCoroutine("LoopFlash") call ends it.
    /// </summary>
    IEnumerator LoopFlash()
    {
        while (true)
        {
            curBtn.transform.Find("TextS").gameObject.SetActive(true);
            yield return new WaitForSeconds(0.7f);
            curBtn.transform.Find("TextS").gameObject.SetActive(false);
            yield return new WaitForSeconds(0.7f);
        }
    }

    /// <summary>
    /// Returns a new LoopFlash iterator. A coroutine started from this object rather than by name
    /// does not match the string-based StopCoroutine("LoopFlash") calls.
    /// </summary>
    private IEnumerator FlashRoutine()
    {
        return LoopFlash();
    }

    void Update()
    {
    }

    /// <summary>
    /// Same computation as CurrentClickType: it also writes typeNum and returns it.
    /// </summary>
    public int GetCurrentType()
    {
        Debug.Log("当前的itemid为: " + curItemId);
        switch (curItemId % 4)
        {
            case 0:
                if (curItemId < 4)
                {
                    if (typeLast == 0)
                    {
                        typeNum = 803;
                    }
                    else
                    {
                        typeNum = 804;
                    }
                }
                else if (typeLast == 0)
                {
                    typeNum = 801;
                }
                else
                {
                    typeNum = 802;
                }

                break;
            case 1:
                if (curItemId < 4)
                {
                    if (typeLast == 0)
                    {
                        typeNum = 807;
                    }
                    else
                    {
                        typeNum = 808;
                    }
                }
                else if (typeLast == 0)
                {
                    typeNum = 805;
                }

                else
                {
                    typeNum = 806;
                }
                break;
            case 2:
                if (curItemId < 4)
                {
                    if (typeLast == 0)
                    {
                        typeNum = 811;
                    }
                    else
                    {
                        typeNum = 812;
                    }
                }
                else if (typeLast == 0)
                {
                    typeNum = 809;
                }
                else
                {
                    typeNum = 810;
                }
                break;
            case 3:
                if (curItemId < 4)
                {
                    if (typeLast == 0)
                    {
                        typeNum = 815;
                    }
                    else
                    {
                        typeNum = 816;
                    }
                }
                else if (typeLast == 0)
                {
                    typeNum = 813;
                }
                else
                {
                    typeNum = 814;
                }

                break;
        }
        return typeNum;
    }

    /// <summary>
    /// 按钮-方格
    /// </summary>
    private void ToggleTypeHandler(int index)
    {
        // Only the first two toggles take part. Clicking the picked one unpicks it, and clicking
        // the other moves the pick and clears the first toggle's mark.
        for (int i = 0; i < 2; i++)
        {
            if (index == i)
            {
                // For example, with typeLast 0, clicking toggle 0 sets typeLast to -1 and typeNum
                // to 0.
                if (typeLast == index)
                {
                    typeLast = -1;
                    typeNum = 0;
                    toogleType[index].transform.Find("Image").gameObject.SetActive(false);
                }
                else
                {
                    typeLast = index;
                    toogleType[index].transform.Find("Image").gameObject.SetActive(true);
                    // Called only for its side effect of setting typeNum for the new pick.
                    GetCurrentType();
                }
            }
            else
            {
                toogleType[i].transform.Find("Image").gameObject.SetActive(false);
            }
        }
        // Passing null puts the root in vote input mode and removes the bet button highlight.
        RefreshBtnState(null);
        writeOdds();
    }

    private void OnToggleType(int index)
    {
        ToggleTypeHandler(index);
    }

    /// <summary>
    /// Takes input focus off the current button, if there is one. It stops blinking and, for an
    /// empty "ButtonBet", puts its placeholder back.
    /// </summary>
    public void ClearBtnState()
    {
        if (curBtn != null)
        {
            StopCoroutine("LoopFlash");

            curBtn.transform.Find("ImageBg").gameObject.SetActive(false);
            // The placeholder returns only when no amount was typed, so a typed amount stays
            // visible after focus leaves.
            if (curBet == string.Empty && curBtn.name == "ButtonBet")
            {
                curBtn.transform.Find("TextS").gameObject.SetActive(false);
                curBtn.transform.Find("Texth").gameObject.SetActive(true);
            }
            curBtn = null;
        }

    }

    public void ResetBtnState()
    {
        ClearBtnState();
    }

    /// <summary>
    /// 大小单双
    /// </summary>
    private string GetPlayStyle(int s)
    {
        string str = string.Empty;
        // Maps 0..3 to localized big, small, odd and even labels. Any other value gives an empty
        // string.
        switch (s)
        {
            case 0:
                str = RenteZo<LocManager>.GetInstance().GetText(LotteryTextId.KEY_GAMETYPE_Big);
                break;
            case 1:
                str = RenteZo<LocManager>.GetInstance().GetText(LotteryTextId.KEY_GAMETYPE_Small);
                break;
            case 2:
                str = RenteZo<LocManager>.GetInstance().GetText(LotteryTextId.KEY_GAMETYPE_ODD);
                break;
            case 3:
                str = RenteZo<LocManager>.GetInstance().GetText(LotteryTextId.KEY_GAMETYPE_Even);
                break;
        }
        return str;
    }

    private string GetPlayStyleText(int s)
    {
        return GetPlayStyle(s);
    }

    private void BtnClickHander()
    {
        BtnClickHander(payBet.transform);
    }

    private void OnPayBetClick()
    {
        BtnClickHander(payBet.transform);
    }

    /// <summary>
    /// Resets the root panel for this row, then picks bet input mode if btn is the "ButtonBet"
    /// button and vote input mode otherwise.
    /// </summary>
    private void RefreshBtnState(Transform btn)
    {
        StopCoroutine("LoopFlash");
        payBet.transform.Find("TextS").gameObject.SetActive(false);
        UIGame40Root.GetInstance().InitPanelState();
        UIGame40Root.GetInstance().ToggleButtonBetState(curItemId);
        // Matching by object name means a bet button must be named exactly "ButtonBet" to get bet
        // input mode.
        if (btn != null && btn.name == "ButtonBet")
        {
            UIGame40Root.GetInstance().SetInputBetState();
            btn.Find("ImageBg").gameObject.SetActive(true);
            btn.Find("Texth").gameObject.SetActive(false);
        }
        else
        {
            // The pay button placeholder is shown again only when no amount was typed.
            UIGame40Root.GetInstance().SetInputVoteState();

            payBet.transform.Find("ImageBg").gameObject.SetActive(false);
            if (curBet == string.Empty)
            {
                payBet.transform.Find("Texth").gameObject.SetActive(true);
            }
        }
    }

    private void RefreshButtons(Transform btn)
    {
        RefreshBtnState(btn);
    }

    /// <summary>
    /// Only when Screen is not 1, it shows or hides the discount, odds and type texts, and refills
    /// them even when hiding.
    /// </summary>
    private void ShowAll(bool flag, double f = 0)
    {
        if (PlayerPrefs.GetInt("Screen") != 1)
        {
            txtDiscount.gameObject.SetActive(flag);
            txtOdds[0].gameObject.SetActive(flag);
            transform.Find("TextType").gameObject.SetActive(flag);
            // f is a double, so a rate such as 2.5 shows as "2.5%".
            txtDiscount.text = f + "%";
            // The odds are fetched from the root by the current typeNum, and the second argument
            // is 10.
            int odds = UIGame40Root.GetInstance().GetOddsByType(GetBtnPlayType(), 10).odds;
            WriteAllCoinData.WriteData(txtOdds[0], odds);
            // For example, typeNum 810 gives (810 − 801) % 4 = 1, the small label. Codes up to
            // 801, including 0, give label 0.
            transform.Find("TextType").GetComponent<Text>().text = GetPlayStyle((typeNum - 801 <= 0 ? 0 : typeNum - 801) % 4);
        }
    }

    private void ShowDetails(bool flag, double f = 0)
    {
        ShowAll(flag, f);
    }

    /// <summary>
    /// Sets the row index and shows it 1-based as the title.
    /// </summary>
    public void ShowTypeText(int num)
    {
        curItemId = num;
        // Addition runs left to right, so curItemId + 1 is computed as a number before
        // concatenation. For example, row 0 shows "1.".
        transform.Find("TextTitle").GetComponent<Text>().text = curItemId + 1 + ".";
    }

    public void SetItemId(int num)
    {
        ShowTypeText(num);
    }

    /// <summary>
    /// 初装UI状态
    /// </summary>
    public void InitUI()
    {
        // Hides the discount and subtotal values and shows their placeholders, the same as
        // RefreshDis does for an empty selection.
        transform.Find("TextDis").GetComponent<Text>().enabled = false;
        transform.Find("TextSubtotal").GetComponent<Text>().enabled = false;
        transform.Find("TextDis/Texth").GetComponent<Text>().enabled = true;
        transform.Find("TextSubtotal/Texth").GetComponent<Text>().enabled = true;
        ShowAll(false);

    }

    public void ResetUI()
    {
        InitUI();
    }

    private void InitState()
    {
        InitUI();
    }

    /// <summary>
    /// Adds the same listeners as AddListeners. Paired with OnDisable, this keeps re-enabling from
    /// stacking duplicate handlers.
    /// </summary>
    private void OnEnable()
    {
        for (int i = 0; i < toogleType.Length; i++)
        {
            int tempID = i;
            toogleType[i].onClick.AddListener(() => ToggleTypeHandler(tempID));
        }
        payBet.onClick.AddListener(BtnClickHander);
    }

    /// <summary>
    /// Removes the listeners added in OnEnable.
    /// </summary>
    private void OnDisable()
    {
        DeleteListener();
    }

    private void Start()
    {
        InitUI();
    }

    #region API

    /// <summary>
    /// 点击输入金额key
    /// </summary>
    public void SetCurItemBtnNum(int key)
    {
        // A key of -1 deletes the last digit. Any other key is appended, up to root betCount
        // characters, and a leading 0 is refused.
        if (key == -1)
        {
            if (curBet != string.Empty)
            {
                curBet = curBet.Substring(0, curBet.Length - 1);
            }
        }
        else
        {
            // For example, with betCount 3: 0 on an empty amount is ignored; 5, 0, 0 make "500"; a
            // further 7 is ignored.
            if (curBet == string.Empty && key != 0 && curBet.Length < UIGame40Root.GetInstance().betCount)
            {
                curBet += key;
            }
            else if (curBet != string.Empty && curBet.Length < UIGame40Root.GetInstance().betCount)
            {
                curBet += key;
            }

        }

        // With no focused button, the digits are stored but the totals and texts are not
        // refreshed.
        if (curBtn != null)
        {
            if (curBet != string.Empty)
            {
                StopCoroutine("LoopFlash");
                RefreshDis(curDisNum, int.Parse(curBet));
                curBtn.transform.Find("TextNum").GetComponent<Text>().text = curBet;
                curBtn.transform.Find("TextS").gameObject.SetActive(false);
                curBtn.transform.Find("TextNum").gameObject.SetActive(true);
            }
            else
            {
                // With the amount emptied, the blinking cue returns and the totals are recomputed
                // as zero, which also shows the placeholders.
                StartCoroutine("LoopFlash");

                curBtn.transform.Find("TextNum").gameObject.SetActive(false);
                RefreshDis(0f, 0);
            }
        }
    }

    public void InputBetKey(int key)
    {
        SetCurItemBtnNum(key);
    }

    /// <summary>
    /// Recomputes the totals from the stored amount. An empty amount is treated as 0.
    /// </summary>
    public void ShowBetInfoByRecord()
    {
        if (curBet != string.Empty)
        {
            RefreshDis(curDisNum, int.Parse(curBet));
        }
        else
        {
            RefreshDis(0f, 0);
        }
    }

    public int GetRoomType()
    {
        return typeNum;
    }

    //取一条投注数据
    public LotteryProto.oneBet GetOneData()
    {
        // Builds one bet record from the root's country and game plus this row's type and stake.
        LotteryProto.oneBet data = new LotteryProto.oneBet();
        data.countryType = UIGame40Root.GetInstance().curCountryId;
        // Game ids of 4 and above are sent directly. Lower ids use the root speace4D value.
        if (UIGame40Root.GetInstance().curGameId >= 4)
        {
            data.roomType = UIGame40Root.GetInstance().curGameId;
        }
        else
        {
            data.roomType = UIGame40Root.GetInstance().speace4D;
        }
        data.betType = GetBtnPlayType();
        data.betNumber = "0";
        // Requires a non-empty curBet, because long.Parse of an empty string throws
        // FormatException. The product is computed in long.
        data.betJetton = long.Parse(curBet) * multiple;
        data.betType_2 = 0;
        return data;
    }

    public LotteryProto.oneBet GetBetData()
    {
        return GetOneData();
    }

    /// <summary>
    /// 取消选择
    /// </summary>
    public void CancelSelect()
    {
        // Performs the same reset as SetNoOddsType, step for step.
        for (int i = 0; i < toogleType.Length; i++)
        {
            toogleType[i].transform.Find("Image").gameObject.SetActive(false);
        }

        payBet.transform.Find("ImageBg").gameObject.SetActive(false);
        payBet.transform.Find("TextS").gameObject.SetActive(false);
        payBet.transform.Find("TextNum").gameObject.SetActive(false);
        payBet.transform.Find("Texth").gameObject.SetActive(true);
        InitUI();
        StopCoroutine("LoopFlash");
        curBtn = null;
        curBet = string.Empty;
        typeLast = -1;
        typeNum = 0;
        discN = 0f;
        subtoN = 0f;
    }
    /// <summary>
    /// 获取当前选择的下注额
    /// </summary>
    /// <returns></returns>
    public int GetCurShowBet()
    {
        // For example, curBet "25" with multiple 100 returns 2500. The product is computed in int.
        if (curBet == string.Empty)
        {
            return 0;
        }

        return int.Parse(curBet) * multiple;
    }

    /// <summary>
    /// Same effect as SetMultiple: it sets the stake multiplier used by every amount and total.
    /// </summary>
    public void FillBet(int num)
    {
        multiple = num;
    }

    public void SetMultiple(int num)
    {
        multiple = num;
    }

    public void ReFreshGame()
    {
        // Same effect as SetSingleHint.
        if (PlayerPrefs.GetInt("Screen") == 1)
        {
            txtOdds[0].text = "-";
            txtOdds[1].text = "-";
            txtOdds[0].fontSize = 68;
            txtOdds[1].fontSize = 68;
        }
    }

    /// <summary>
    /// Stores the discount that later RefreshDis calls use. The shown totals do not change until
    /// the next refresh.
    /// </summary>
    public void SetCellDisNum(LotteryProto.roomDisc tmp)
    {
        curDisNum = tmp.disc_normal;
    }

    /// <summary>
    /// Returns typeNum as last set by a toggle click or reset, without recomputing it.
    /// </summary>
    public int GetBtnPlayType()
    {
        return typeNum;
    }

    //一条的投注数据
    public int GetOneBetMoney()
    {
        // Same result as GetCurShowBet.
        if (curBet == string.Empty)
        {
            return 0;
        }

        return int.Parse(curBet) * multiple;
    }
    //实际花费的数值
    public long GetSubtotalDisc()
    {
        // Same value as GetSubTotal.
        return (long)subtoN;
    }
    //实际所有优惠的返水总额 
    public long GetFeedWaterSum()
    {
        // Same value as GetDiscTotal.
        return (long)discN;
    }
    /// <summary>
    /// Same effect as SetCellDisNum.
    /// </summary>
    public void ShowOdds(LotteryProto.roomDisc tmp)
    {
        curDisNum = tmp.disc_normal;
    }
    /// <summary>
    /// Same effect as ShowBetInfoByRecord.
    /// </summary>
    public void DataToShow()
    {
        if (curBet != string.Empty)
        {
            RefreshDis(curDisNum, int.Parse(curBet));
        }
        else
        {
            RefreshDis(0f, 0);
        }
    }
    #endregion

}
