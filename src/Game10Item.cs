/*
 * Runs one numbered bet row. The player picks one of two type toggles, taps the bet button and
 * types an amount on a keypad, and the row shows the discount and subtotal for that amount. Toggle
 * clicks set numType, and the keypad calls OnClickKeypad or OnKeypad, which build the digit string
 * curBet. ShowDiscAndSub combines curBet, multiple, the discount rate from SetDisc and the odds
 * from writeodds into discN and subtoN. The row reports selection changes to the UIGame40Root
 * singleton, reads its betCount and its game and country ids, and GetBet packs the row's state
 * into a oneBet.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using LotteryProto;
using UnityEngine;
using UnityEngine.UI;

public class Game10Item : MonoBehaviour
{
    /// <summary>
    /// Parameterless callback supplied by the owner. ClickToogle and ClickToogle1 invoke writeOdds
    /// after every toggle change, so it must be assigned before a toggle can be clicked, or the
    /// call throws NullReferenceException.
    /// </summary>
    public delegate void WriteOddsDelegate();

    public WriteOddsDelegate writeOdds;

    /// <summary>
    /// Type toggles, each needing a child named "Image" as its selected mark. ClickToogle only
    /// handles indexes 0 and 1, while AddListener and OnEnable wire every entry.
    /// </summary>
    [SerializeField] private Button[] toogleType;

    /// <summary>
    /// Odds labels. writeodds fills index 0 for bet type 601 and index 1 for every other type, and
    /// ResetShow rewrites index 0 with the odds that match numType.
    /// </summary>
    [SerializeField] private Text[] txtOdds;

    [SerializeField] private Text txtDiscount;

    [SerializeField] private Text txtSubtotal;

    [SerializeField] private Text txtDiscountS;

    [SerializeField] private Button payBet;

    /// <summary>
    /// Zero-based row index. SetItemId shows it one-based in TextTitle, and ClickBtn passes it to
    /// UIGame40Root.SelectId.
    /// </summary>
    [HideInInspector] public int curItemId;

    /// <summary>
    /// Bet button that currently receives keypad input, or null. LoopFlash blinks its TextS child,
    /// so the coroutine needs it to be non-null.
    /// </summary>
    private GameObject curBtn;

    /// <summary>
    /// Amount typed so far, as decimal digits. It never starts with 0 and is capped at UIGame40Root
    /// betCount characters; empty means no amount.
    /// </summary>
    private string curBet = string.Empty;

    /// <summary>
    /// Index of the selected toggle, or -1 when none is selected. The next click compares against
    /// it, so pressing the same toggle twice deselects it.
    /// </summary>
    private int typeLast = -1;

    /// <summary>
    /// Bet type sent with the bet: 601 for toggle 0, 602 for toggle 1, and -1 when no toggle is
    /// selected.
    /// </summary>
    private int numType = -1;

    /// <summary>
    /// Discount rate taken from roomDisc.disc_normal. ShowDiscAndSub divides it by 10000 for the
    /// fraction and by 100 for the shown percent, so 500 gives 0.05 and "5%".
    /// </summary>
    private float curDisNum;

    private roomDisc discT = new roomDisc();

    /// <summary>
    /// Factor applied to the typed amount in Bet, GetAmount, GetBet and ShowDiscAndSub. It is 0
    /// until setnum or SetMultiple runs, so all those amounts are 0 before then.
    /// </summary>
    private int multiple;

    /// <summary>
    /// Odds for type 601 divided by 10000, so 19500 is stored as about 1.95; oddsO holds the other
    /// type the same way. ShowDiscAndSub skips applying the discount when the matching value is
    /// negative.
    /// </summary>
    private double oddsN;

    private double oddsO;

    private void Update()
    {
    }

    /// <summary>
    /// Returns the row to a blank state: toggle marks and the bet highlight go off, placeholder
    /// text shows, totals hide, blinking stops, and selection, amount, type and totals are cleared.
    /// multiple, the odds and the discount rate are kept.
    /// </summary>
    public void resetState()
    {
        foreach (var tr in toogleType) tr.transform.Find("Image").gameObject.SetActive(false);
        payBet.transform.Find("ImageBg").gameObject.SetActive(false);
        payBet.transform.Find("TextS").gameObject.SetActive(false);
        payBet.transform.Find("TextNum").gameObject.SetActive(false);
        payBet.transform.Find("Texth").gameObject.SetActive(true);
        // clear runs before numType and the totals are reset, so its ResetShow call still labels
        // the hidden summary with the old type. The fields are zeroed afterwards, so GetSubtotal
        // and GetDiscount then report 0.
        clear();
        StopCoroutine("LoopFlash");
        curBtn = null;
        curBet = string.Empty;
        typeLast = -1;
        numType = -1;
        discN = 0;
        subtoN = 0;
    }

    /// <summary>
    /// Same steps as resetState.
    /// </summary>
    public void ResetAll()
    {
        foreach (var tr in toogleType) tr.transform.Find("Image").gameObject.SetActive(false);
        payBet.transform.Find("ImageBg").gameObject.SetActive(false);
        payBet.transform.Find("TextS").gameObject.SetActive(false);
        payBet.transform.Find("TextNum").gameObject.SetActive(false);
        payBet.transform.Find("Texth").gameObject.SetActive(true);
        clear();
        StopCoroutine("LoopFlash");
        curBtn = null;
        curBet = string.Empty;
        typeLast = -1;
        numType = -1;
        discN = 0;
        subtoN = 0;
    }

    // Use this for initialization
    private void Start()
    {
        // Hides the summary texts when the row first starts.
        ResetShow(false);
    }

    /// <summary>
    /// setnum and SetMultiple only store the multiplier. The shown totals stay stale until
    /// ShowDiscAndSub or RefreshShow is called.
    /// </summary>
    public void setnum(int a)
    {
        multiple = a;
    }

    public void SetMultiple(int a)
    {
        multiple = a;
    }

    private void Prepare()
    {
    }

    private void HideShow()
    {
        ResetShow(false);
    }

    /// <summary>
    /// Ends keypad entry on this row. It stops the blinking, removes the highlight and, if no
    /// amount was typed on ButtonBet, restores the Texth placeholder. With curBtn cleared, later
    /// keypad calls still change curBet but no longer update the button or the totals; StopSelect
    /// does the same.
    /// </summary>
    public void stopBet()
    {
        if (curBtn != null)
        {
            StopCoroutine("LoopFlash");
            curBtn.transform.Find("ImageBg").gameObject.SetActive(false);
            if (curBet == string.Empty && curBtn.name == "ButtonBet")
            {
                curBtn.transform.Find("TextS").gameObject.SetActive(false);
                curBtn.transform.Find("Texth").gameObject.SetActive(true);
            }

            curBtn = null;
        }
    }

    public void StopSelect()
    {
        if (curBtn != null)
        {
            StopCoroutine("LoopFlash");
            curBtn.transform.Find("ImageBg").gameObject.SetActive(false);
            if (curBet == string.Empty && curBtn.name == "ButtonBet")
            {
                curBtn.transform.Find("TextS").gameObject.SetActive(false);
                curBtn.transform.Find("Texth").gameObject.SetActive(true);
            }

            curBtn = null;
        }
    }

    public void SetItemId(int a)
    {
        curItemId = a;
        // Shows the index one-based, so id 0 is written as "1.".
        transform.Find("TextTitle").GetComponent<Text>().text = curItemId + 1 + ".";
    }

    public void SetId(int a)
    {
        curItemId = a;
        transform.Find("TextTitle").GetComponent<Text>().text = curItemId + 1 + ".";
    }

    private void onclickPayBet()
    {
        onClickBet(payBet.transform);
    }

    private void OnPayBetClick()
    {
        onClickBet(payBet.transform);
    }

    /// <summary>
    /// Tells UIGame40Root to clear its selection and select this row. When a is named ButtonBet it
    /// highlights that button; for a toggle click, where a is null, it reports an odds selection
    /// and removes the bet highlight. Texth only returns when no amount was typed, so an entered
    /// amount stays visible.
    /// </summary>
    private void ClickBtn(Transform a)
    {
        // Blinking stops here; onClickBet restarts it afterwards when the amount is empty.
        StopCoroutine("LoopFlash");
        payBet.transform.Find("TextS").gameObject.SetActive(false);
        UIGame40Root.GetInstance().ClearSelect();
        UIGame40Root.GetInstance().SelectId(curItemId);
        if (a != null && a.name == "ButtonBet")
        {
            UIGame40Root.GetInstance().SetSelectTxt();
            a.Find("ImageBg").gameObject.SetActive(true);
            a.Find("Texth").gameObject.SetActive(false);
        }
        else
        {
            UIGame40Root.GetInstance().SetSelectOdds();
            payBet.transform.Find("ImageBg").gameObject.SetActive(false);
            if (curBet == string.Empty)
                payBet.transform.Find("Texth").gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Same as ClickBtn.
    /// </summary>
    private void ClickBtn1(Transform a)
    {
        StopCoroutine("LoopFlash");
        payBet.transform.Find("TextS").gameObject.SetActive(false);
        UIGame40Root.GetInstance().ClearSelect();
        UIGame40Root.GetInstance().SelectId(curItemId);
        if (a != null && a.name == "ButtonBet")
        {
            UIGame40Root.GetInstance().SetSelectTxt();
            a.Find("ImageBg").gameObject.SetActive(true);
            a.Find("Texth").gameObject.SetActive(false);
        }
        else
        {
            UIGame40Root.GetInstance().SetSelectOdds();
            payBet.transform.Find("ImageBg").gameObject.SetActive(false);
            if (curBet == string.Empty)
                payBet.transform.Find("Texth").gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Selects toggle a and clears the other one, or deselects a when it was already selected.
    /// Example: clicking toggle 1 gives typeLast 1 and numType 602; clicking it again sets both
    /// back to -1.
    /// </summary>
    private void ClickToogle(int a)
    {
        for (var i = 0; i < 2; i++)
            if (a == i)
            {
                if (typeLast == a)
                {
                    typeLast = -1;
                    numType = -1;
                    toogleType[a].transform.Find("Image").gameObject.SetActive(false);
                }
                else
                {
                    typeLast = a;
                    numType = a + 601;
                    toogleType[a].transform.Find("Image").gameObject.SetActive(true);
                }
            }
            else
            {
                toogleType[i].transform.Find("Image").gameObject.SetActive(false);
            }

        // Passing null makes ClickBtn treat this as an odds selection. That drops the bet-button
        // highlight before the owner's writeOdds callback runs.
        ClickBtn(null);
        writeOdds();
    }

    /// <summary>
    /// Same as ClickToogle.
    /// </summary>
    private void ClickToogle1(int a)
    {
        for (var i = 0; i < 2; i++)
            if (a == i)
            {
                if (typeLast == a)
                {
                    typeLast = -1;
                    numType = -1;
                    toogleType[a].transform.Find("Image").gameObject.SetActive(false);
                }
                else
                {
                    typeLast = a;
                    numType = a + 601;
                    toogleType[a].transform.Find("Image").gameObject.SetActive(true);
                }
            }
            else
            {
                toogleType[i].transform.Find("Image").gameObject.SetActive(false);
            }

        ClickBtn(null);
        writeOdds();
    }

    /// <summary>
    /// Hides the TextDis and TextSubtotal figures, shows their Texth placeholder children and hides
    /// the summary through ResetShow(false). The stored figures are left unchanged; ClearShow does
    /// the same.
    /// </summary>
    public void clear()
    {
        transform.Find("TextDis").GetComponent<Text>().enabled = false;
        transform.Find("TextSubtotal").GetComponent<Text>().enabled = false;
        transform.Find("TextDis/Texth").GetComponent<Text>().enabled = true;
        transform.Find("TextSubtotal/Texth").GetComponent<Text>().enabled = true;
        ResetShow(false);
    }

    public void ClearShow()
    {
        transform.Find("TextDis").GetComponent<Text>().enabled = false;
        transform.Find("TextSubtotal").GetComponent<Text>().enabled = false;
        transform.Find("TextDis/Texth").GetComponent<Text>().enabled = true;
        transform.Find("TextSubtotal/Texth").GetComponent<Text>().enabled = true;
        ResetShow(false);
    }

    /// <summary>
    /// Registers the same handlers as OnEnable, and RemoveListener clears them the same way
    /// OnDisable does.
    /// </summary>
    private void AddListener()
    {
        for (var i = 0; i < toogleType.Length; i++)
        {
            // Copying i into a per-iteration local gives each lambda its own index. If the lambda
            // captured i directly, every toggle would call ClickToogle with the loop's final
            // value.
            var a = i;
            toogleType[i].onClick.AddListener(() => { ClickToogle(a); });
        }

        payBet.onClick.AddListener(onclickPayBet);
    }

    private void RemoveListener()
    {
        payBet.onClick.RemoveAllListeners();
        foreach (var toogleButton in toogleType) toogleButton.onClick.RemoveAllListeners();
    }

    /// <summary>
    /// GetModeType and GetBetType both return numType: 601, 602 or -1.
    /// </summary>
    public int GetModeType()
    {
        return numType;
    }

    public int GetBetType()
    {
        return numType;
    }

    /// <summary>
    /// Key -1 deletes the last digit. Other keys are appended while curBet is shorter than
    /// betCount, and 0 is ignored as a first digit. Example with betCount 3: keys 0, 5, 0, 0, 7
    /// give "", "5", "50", "500", "500", and -1 then gives "50". With a bet button selected, a
    /// non-empty amount stops the blinking and recomputes the totals; an empty one restarts the
    /// blinking and clears the totals.
    /// </summary>
    public void OnClickKeypad(int key)
    {
        if (key == -1)
        {
            if (curBet != string.Empty)
                curBet = curBet.Substring(0, curBet.Length - 1);
        }
        else if (curBet == string.Empty && key != 0 && curBet.Length < UIGame40Root.GetInstance().betCount)
        {
            curBet += key;
        }
        else if (curBet != string.Empty && curBet.Length < UIGame40Root.GetInstance().betCount)
        {
            curBet += key;
        }

        if (curBtn != null)
        {
            if (curBet != string.Empty)
            {
                StopCoroutine("LoopFlash");
                // int.Parse needs the amount to fit in an int, which a betCount of at most 9
                // digits guarantees.
                ShowDiscAndSub(curDisNum, int.Parse(curBet));
                curBtn.transform.Find("TextNum").GetComponent<Text>().text = curBet;
                curBtn.transform.Find("TextS").gameObject.SetActive(false);
                curBtn.transform.Find("TextNum").gameObject.SetActive(true);
            }
            else
            {
                StartCoroutine("LoopFlash");
                curBtn.transform.Find("TextNum").gameObject.SetActive(false);
                ShowDiscAndSub(0, 0);
            }
        }
    }

    /// <summary>
    /// Same as OnClickKeypad.
    /// </summary>
    public void OnKeypad(int key)
    {
        if (key == -1)
        {
            if (curBet != string.Empty)
                curBet = curBet.Substring(0, curBet.Length - 1);
        }
        else if (curBet == string.Empty && key != 0 && curBet.Length < UIGame40Root.GetInstance().betCount)
        {
            curBet += key;
        }
        else if (curBet != string.Empty && curBet.Length < UIGame40Root.GetInstance().betCount)
        {
            curBet += key;
        }

        if (curBtn != null)
        {
            if (curBet != string.Empty)
            {
                StopCoroutine("LoopFlash");
                ShowDiscAndSub(curDisNum, int.Parse(curBet));
                curBtn.transform.Find("TextNum").GetComponent<Text>().text = curBet;
                curBtn.transform.Find("TextS").gameObject.SetActive(false);
                curBtn.transform.Find("TextNum").gameObject.SetActive(true);
            }
            else
            {
                StartCoroutine("LoopFlash");
                curBtn.transform.Find("TextNum").gameObject.SetActive(false);
                ShowDiscAndSub(0, 0);
            }
        }
    }

    /// <summary>
    /// Makes sender the keypad target. It marks UIGame40Root.btnData as bet and highlights the
    /// button through ClickBtn. It then shows the typed amount or, when there is none, starts
    /// blinking TextS.
    /// </summary>
    private void onClickBet(Transform sender)
    {
        UIGame40Root.GetInstance().btnData = UIGame40Root.BtnData.bet;
        ClickBtn(sender);
        // Must be set before the StartCoroutine below, because LoopFlash reads curBtn before its
        // first yield.
        curBtn = sender.gameObject;
        if (curBet != string.Empty)
        {
            sender.Find("TextS").gameObject.SetActive(false);
            sender.Find("TextNum").gameObject.SetActive(true);
        }
        else
        {
            StartCoroutine("LoopFlash");
            sender.Find("TextNum").gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Same as onClickBet.
    /// </summary>
    private void onClickBet1(Transform sender)
    {
        UIGame40Root.GetInstance().btnData = UIGame40Root.BtnData.bet;
        ClickBtn(sender);
        curBtn = sender.gameObject;
        if (curBet != string.Empty)
        {
            sender.Find("TextS").gameObject.SetActive(false);
            sender.Find("TextNum").gameObject.SetActive(true);
        }
        else
        {
            StartCoroutine("LoopFlash");
            sender.Find("TextNum").gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// discN first holds the rate as a fraction and, once ShowDiscAndSub applies it, the discount
    /// amount. subtoN holds the total minus that discount. Both are floats, so the getters truncate
    /// them.
    /// </summary>
    private float discN;

    private float subtoN;

    /// <summary>
    /// Shows TextS for 0.7 seconds, hides it for 0.7 seconds, then starts a fresh LoopFlash by
    /// name. Starting by string is what lets StopCoroutine("LoopFlash") end the chain.
    /// </summary>
    private IEnumerator LoopFlash()
    {
        curBtn.transform.Find("TextS").gameObject.SetActive(true);
        yield return new WaitForSeconds(0.7f);
        curBtn.transform.Find("TextS").gameObject.SetActive(false);
        yield return new WaitForSeconds(0.7f);
        StartCoroutine("LoopFlash");
    }

    /// <summary>
    /// Blinks once like LoopFlash, then continues as LoopFlash.
    /// </summary>
    private IEnumerator FlashLoop()
    {
        curBtn.transform.Find("TextS").gameObject.SetActive(true);
        yield return new WaitForSeconds(0.7f);
        curBtn.transform.Find("TextS").gameObject.SetActive(false);
        yield return new WaitForSeconds(0.7f);
        StartCoroutine("LoopFlash");
    }

    /// <summary>
    /// Entries with betType 601 set oddsN and txtOdds[0]; every other entry sets oddsO and
    /// txtOdds[1]. A later entry of the same kind replaces an earlier one. Example: odds 19500
    /// stores about 1.95, while the label receives the raw 19500.
    /// </summary>
    public void writeodds(LotteryProto.roomOdds[] data)
    {
        for (var i = 0; i < data.Length; i++)
            if (data[i].betType == 601)
            {
                oddsN = data[i].odds / 10000f;
                txtOdds[0].WriteOddsData(data[i].odds);
            }
            else
            {
                oddsO = data[i].odds / 10000f;
                txtOdds[1].WriteOddsData(data[i].odds);
            }
    }

    /// <summary>
    /// Same as writeodds.
    /// </summary>
    public void SetOdds(LotteryProto.roomOdds[] odds)
    {
        for (var i = 0; i < odds.Length; i++)
            if (odds[i].betType == 601)
            {
                oddsN = odds[i].odds / 10000f;
                txtOdds[0].WriteOddsData(odds[i].odds);
            }
            else
            {
                oddsO = odds[i].odds / 10000f;
                txtOdds[1].WriteOddsData(odds[i].odds);
            }
    }

    /// <summary>
    /// Keeps the whole roomDisc and takes disc_normal as the rate ShowDiscAndSub uses. The shown
    /// totals update on the next ShowDiscAndSub or RefreshShow; SetDiscount is identical.
    /// </summary>
    public void SetDisc(roomDisc disc)
    {
        discT = disc;
        curDisNum = disc.disc_normal;
    }

    public void SetDiscount(roomDisc disc)
    {
        discT = disc;
        curDisNum = disc.disc_normal;
    }

    /// <summary>
    /// Builds the bet for this row. curBet must be non-empty, since long.Parse throws
    /// FormatException on an empty string; Bet or GetAmount returning above 0 confirms that.
    /// </summary>
    public oneBet GetBet()
    {
        var onebet = new oneBet();

        onebet.countryType = UIGame40Root.GetInstance().curCountryId;
        // Game ids of 4 and above go out directly as the room type; lower ids send
        // UIGame40Root.speace4D instead.
        if (UIGame40Root.GetInstance().curGameId >= 4)
            onebet.roomType = UIGame40Root.GetInstance().curGameId;
        else
            onebet.roomType = UIGame40Root.GetInstance().speace4D;

        onebet.betType = numType;
        onebet.betNumber = "0";
        // The product is computed in 64 bits, so "500" with multiple 1000 gives 500000.
        onebet.betJetton =
            long.Parse(curBet) * multiple;
        onebet.betType_2 = 0;

        return onebet;
    }

    public oneBet GetOneBet()
    {
        var onebet = new oneBet();

        onebet.countryType = UIGame40Root.GetInstance().curCountryId;
        if (UIGame40Root.GetInstance().curGameId >= 4)
            onebet.roomType = UIGame40Root.GetInstance().curGameId;
        else
            onebet.roomType = UIGame40Root.GetInstance().speace4D;

        onebet.betType = numType;
        onebet.betNumber = "0";
        onebet.betJetton =
            long.Parse(curBet) * multiple;
        onebet.betType_2 = 0;

        return onebet;
    }

    /// <summary>
    /// Works out the discount and subtotal for amount times multiple at rate disc. Example: amount
    /// 12, multiple 1000 and disc 500 give total 12000, discount 600 and subtotal 11400, and the
    /// summary shows 5%.
    /// </summary>
    private void ShowDiscAndSub(float disc, int amount)
    {
        long total = amount * multiple;
        discN = disc / 10000f;
        subtoN = 0;

        // 602 is even and picks oddsO, while 601 and -1 pick oddsN (in C#, -1 % 2 is -1). A
        // negative odds value leaves discN at the bare rate and subtoN at 0.
        if (numType % 2 == 0)
        {
            if (oddsO < 0)
            {
            }
            else
            {
                discN = total * discN;
                subtoN = total - discN;
            }
        }
        else
        {
            if (oddsN < 0)
            {
            }
            else
            {
                discN = total * discN;
                subtoN = total - discN;
            }
        }

        // These texts are set first. When the "Screen" preference is not 1, ResetShow below
        // overwrites them with the percentage and the "Subtotal: " text.
        txtSubtotal.text = WelrovoUtils.CountByDot((long) subtoN);
        txtDiscount.text = WelrovoUtils.CountByDot((long) discN);

        // With no type selected (numType -1) or no amount, the figures hide and the placeholders
        // show instead.
        if (numType <= 0 || amount == 0)
        {
            transform.Find("TextDis").GetComponent<Text>().enabled = false;
            transform.Find("TextSubtotal").GetComponent<Text>().enabled = false;
            transform.Find("TextDis/Texth").GetComponent<Text>().enabled = true;
            transform.Find("TextSubtotal/Texth").GetComponent<Text>().enabled = true;
            ResetShow(false);
        }
        else
        {
            transform.Find("TextDis").GetComponent<Text>().enabled = true;
            transform.Find("TextSubtotal").GetComponent<Text>().enabled = true;
            transform.Find("TextDis/Texth").GetComponent<Text>().enabled = false;
            transform.Find("TextSubtotal/Texth").GetComponent<Text>().enabled = false;
            // disc / 100 turns the rate into a percent, so 500 becomes 5.
            ResetShow(true, disc / 100f);
        }
    }

    /// <summary>
    /// Registers the toggle and bet handlers each time the row is enabled. OnDisable removes them
    /// all, so enabling the row again does not stack listeners.
    /// </summary>
    private void OnEnable()
    {
        for (var i = 0; i < toogleType.Length; i++)
        {
            var a = i;
            toogleType[i].onClick.AddListener(() => { ClickToogle(a); });
        }

        payBet.onClick.AddListener(onclickPayBet);
    }

    /// <summary>
    /// Returns the typed amount times multiple as an int, or 0 when nothing is typed; GetAmount is
    /// the same.
    /// </summary>
    public int Bet()
    {
        if (curBet == string.Empty)
            return 0;
        return int.Parse(curBet) * multiple;
    }

    public int GetAmount()
    {
        if (curBet == string.Empty)
            return 0;
        return int.Parse(curBet) * multiple;
    }

    private void OnDisable()
    {
        payBet.onClick.RemoveAllListeners();
        foreach (var toogleButton in toogleType) toogleButton.onClick.RemoveAllListeners();
    }

    /// <summary>
    /// Recomputes the totals from the stored amount and rate, or clears them when nothing is typed;
    /// RefreshShow is identical. Calling it after SetDisc, setnum or writeodds brings the shown
    /// figures up to date.
    /// </summary>
    public void ShowDiscAndSub()
    {
        if (curBet != string.Empty)
        {
            ShowDiscAndSub(curDisNum, int.Parse(curBet));
        }
        else
        {
            ShowDiscAndSub(0, 0);
        }
    }

    public void RefreshShow()
    {
        if (curBet != string.Empty)
        {
            ShowDiscAndSub(curDisNum, int.Parse(curBet));
        }
        else
        {
            ShowDiscAndSub(0, 0);
        }
    }

    /// <summary>
    /// Truncates toward zero, so 11400.6 becomes 11400. GetSubT is the same, and GetDiscN and
    /// GetDiscount do this for discN.
    /// </summary>
    public long GetSubtotal()
    {
        return (long) subtoN;
    }

    public long GetDiscN()
    {
        return (long) discN;
    }

    public long GetDiscount()
    {
        return (long) discN;
    }

    public long GetSubT()
    {
        return (long) subtoN;
    }

    /// <summary>
    /// Does nothing when the "Screen" PlayerPrefs int is 1; a missing key reads as 0, so it runs.
    /// Otherwise it shows or hides the summary texts and refills them even when hiding. numType 601
    /// gets the MIDDLE type text with oddsN; any other value, including -1, gets the Edge text with
    /// oddsO.
    /// </summary>
    private void ResetShow(bool active, double dis = 0)
    {
        if (PlayerPrefs.GetInt("Screen") != 1)
        {
            txtDiscount.gameObject.SetActive(active);
            txtSubtotal.gameObject.SetActive(active);
            txtDiscountS.gameObject.SetActive(active);
            txtOdds[0].gameObject.SetActive(active);

            transform.Find("TextType").gameObject.SetActive(active);

            txtDiscount.text = dis + "%";
            txtSubtotal.text = "Subtotal: " + WelrovoUtils.CountByDot((int) subtoN);
            txtDiscountS.text = "Discount: " + WelrovoUtils.CountByDot((int) discN);
            var num = 0;
            if (numType == 601)
            {
                transform.Find("TextType")
                    .GetComponent<Text>().text = RenteZo<LocManager>.GetInstance().GetText(LotteryTextId.KEY_GAMETYPE_MIDDLE);
                // Multiplying back by 10000 hands WriteOddsData the same integer scale that
                // writeodds received.
                num = (int) (oddsN * 10000);
                txtOdds[0].WriteOddsData(num);
            }
            else
            {
                transform.Find("TextType")
                    .GetComponent<Text>().text = RenteZo<LocManager>.GetInstance().GetText(LotteryTextId.KEY_GAMETYPE_Edge);
                num = (int) (oddsO * 10000);
                txtOdds[0].WriteOddsData(num);
            }
        }
    }

    /// <summary>
    /// Same as ResetShow.
    /// </summary>
    private void ResetShow1(bool active, double dis = 0)
    {
        if (PlayerPrefs.GetInt("Screen") != 1)
        {
            txtDiscount.gameObject.SetActive(active);
            txtSubtotal.gameObject.SetActive(active);
            txtDiscountS.gameObject.SetActive(active);
            txtOdds[0].gameObject.SetActive(active);

            transform.Find("TextType").gameObject.SetActive(active);

            txtDiscount.text = dis + "%";
            txtSubtotal.text = "Subtotal: " + WelrovoUtils.CountByDot((int) subtoN);
            txtDiscountS.text = "Discount: " + WelrovoUtils.CountByDot((int) discN);
            var num = 0;
            if (numType == 601)
            {
                transform.Find("TextType")
                    .GetComponent<Text>().text = RenteZo<LocManager>.GetInstance().GetText(LotteryTextId.KEY_GAMETYPE_MIDDLE);
                num = (int) (oddsN * 10000);
                txtOdds[0].WriteOddsData(num);
            }
            else
            {
                transform.Find("TextType")
                    .GetComponent<Text>().text = RenteZo<LocManager>.GetInstance().GetText(LotteryTextId.KEY_GAMETYPE_Edge);
                num = (int) (oddsO * 10000);
                txtOdds[0].WriteOddsData(num);
            }
        }
    }

    /// <summary>
    /// Same as ShowDiscAndSub.
    /// </summary>
    private void ShowDiscAndSub1(float disc, int amount)
    {
        long total = amount * multiple;
        discN = disc / 10000f;
        subtoN = 0;
        if (numType % 2 == 0)
        {
            if (oddsO < 0)
            {
            }
            else
            {
                discN = total * discN;
                subtoN = total - discN;
            }
        }
        else
        {
            if (oddsN < 0)
            {
            }
            else
            {
                discN = total * discN;
                subtoN = total - discN;
            }
        }

        txtSubtotal.text = WelrovoUtils.CountByDot((long) subtoN);
        txtDiscount.text = WelrovoUtils.CountByDot((long) discN);

        if (numType <= 0 || amount == 0)
        {
            transform.Find("TextDis").GetComponent<Text>().enabled = false;
            transform.Find("TextSubtotal").GetComponent<Text>().enabled = false;
            transform.Find("TextDis/Texth").GetComponent<Text>().enabled = true;
            transform.Find("TextSubtotal/Texth").GetComponent<Text>().enabled = true;
            ResetShow(false);
        }
        else
        {
            transform.Find("TextDis").GetComponent<Text>().enabled = true;
            transform.Find("TextSubtotal").GetComponent<Text>().enabled = true;
            transform.Find("TextDis/Texth").GetComponent<Text>().enabled = false;
            transform.Find("TextSubtotal/Texth").GetComponent<Text>().enabled = false;
            ResetShow(true, disc / 100f);
        }
    }
}
