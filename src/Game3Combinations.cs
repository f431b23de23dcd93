/*
 * Runs a lottery combination-bet panel. The player types a digit string and a stake on an
 * on-screen keypad, ticks bet-type toggles, and presses Generate. That expands the digits into a
 * deduplicated list of 3- and 4-character bet strings in allTNums1, which is the state everything
 * else shares. GenerateNum fills the list through IllegalityCheck and the permutation helpers.
 * Update then draws the visible part of it with a small reused pool of row objects, and row
 * deletions remove entries from it. __OnSubmitBet turns each entry into a bet record that is
 * confirmed and sent to the server as JSON. Room data from __OnRoomDataInit must arrive before
 * generating, since it supplies the stake limits, multiplier, discount and blocked numbers.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Purchasing;
using UnityEngine.EventSystems;

/// <summary>
/// Overrides keypad, room and bet callbacks of GameIDManager. Listeners are attached in OnEnable
/// and detached in OnDisable, so the panel only reacts while enabled.
/// </summary>
public class Game3Combinations : GameIDManager {
    /// <summary>
    /// Fixed pool of row objects, each carrying a Game3Item; rows are reused for whichever list
    /// indices are visible. The refresh methods index the first 8 or 9 entries and deleteNum the
    /// first 10.
    /// </summary>
    [SerializeField] private GameObject[] objItem;
    [SerializeField] private Button mask;
    [SerializeField] private GameObject combinations;
    [SerializeField] private GameObject betList;
    [SerializeField] private Button numCombination;
    [SerializeField] private Button curBet;
    /// <summary>
    /// Each toggle's array index is the code stored in illegalItem: 0 adds four-digit permutations,
    /// 1 adds three-digit ones, and 2, 3 and 4 add digit pairs suffixed F, M and R.
    /// </summary>
    [SerializeField] private Toggle[] toggleComb;
    [SerializeField] private Button maskObj;
    [SerializeField] private Button generate;
    /// <summary>
    /// Replaced in OnEnable by the root's return button for the current screen orientation, so the
    /// inspector value is not what gets the listener.
    /// </summary>
    [SerializeField]private Button getBackGenerate;
    [SerializeField]private GameObject mContent;
    [SerializeField] private Text txtMultiple;
    //总倍数和折扣金额
    [SerializeField] private GameObject allMoney;
    /// <summary>
    /// Fetched from the root in OnEnable and shown or hidden only through ShowKeyBorder.
    /// </summary>
    private GameObject btnConbet;
    private GameObject btnConbetS;

    /// <summary>
    /// Room multiplier applied to the typed stake, both for the min/max check and for every bet's
    /// jetton.
    /// </summary>
    private int multiple;

    private int minCoin;
    private int maxCoin;
    /// <summary>
    /// True only between a successful GenerateNum and ReturnGenerate or __OnLineClear; Update
    /// redraws rows only while it is set.
    /// </summary>
    private bool openUp = false;
    private int ItemId;//Item的Id
    /// <summary>
    /// Field that receives keypad input and blinks through LoopFlash; null until ShowCombination or
    /// ShowMoney runs, and reset to null by __OnLineClear.
    /// </summary>
    private GameObject curBtn;//当前按下的键盘
    /// <summary>
    /// Codes of the ticked toggles, added on tick and removed on untick; GenerateNum sorts it
    /// before use.
    /// </summary>
    private List<int> illegalItem = new List<int>();//选中的项目
    private Dictionary<int, int[]> curBetList = new Dictionary<int, int[]>();//当前所买彩种类型
    /// <summary>
    /// Typed digits, capped at seven characters by __OnLine.
    /// </summary>
    private string curFiveNums = string.Empty; //当前所选的五个数，取首个生成全排列
    /// <summary>
    /// Typed stake digits: never starts with 0 and is no longer than the root's betCount.
    /// </summary>
    private string curBetNum = string.Empty; //当前下注的分数;
    /// <summary>
    /// Each entry is unique because every helper checks Contains before Add; an entry's position is
    /// its row id on screen and its index for deleteNum.
    /// </summary>
    private List<string> allTNums1 = new List<string>();//全排列结果集
    private List<LotteryProto.oneBet> oneBet = new List<LotteryProto.oneBet>();//储存下注的注数
    private LotteryProto.oneRoom curRoomList = new LotteryProto.oneRoom();//当前房间的赔率信息
    /// <summary>
    /// 全排列算法
    /// </summary>
    /// <returns></returns>
    void FullArrangement1(char[] str)
    {
        // Adds every ordered pick of three distinct positions. Skipping an i equal to the previous
        // char only works because GenerateNum sorts the input first; the Contains check drops the
        // remaining repeats. Example "112": i=0 gives 112 and 121, i=1 is skipped, i=2 gives 211
        // twice, stored once.
        for (int i = 0; i < str.Length; i++)
        {
            if (i >= 1 && i < str.Length)
            {
                if (str[i] == str[i - 1] && i >= 1)
                    continue;
            }
            for (int j = 0; j < str.Length; j++)
            {
                if (j == i)
                {
                    continue;
                }
                for (int k = 0; k < str.Length; k++)
                {
                    if (j == k || k == i)
                    {
                        continue;
                    }
                    // Concatenates the three picked chars; with more than three digits this takes
                    // every 3-of-n ordering, e.g. 24 strings for "1234".
                    string sD = str[i].ToString() + str[j].ToString() + str[k].ToString();
                    if (!allTNums1.Contains(sD))
                    {
                        allTNums1.Add(sD);
                    }
                }
            }
        }
    }
    /// <summary>
    /// 点击item返回自己的索引
    /// </summary>
    /// <param name="item"></param>
    public override void SelectBetItem(int item)
    {
        // Only logs; row clicks do nothing else here.
        Debug.Log("当前点击的item为" + item);
    }
    /// <summary>
    /// Mirrors OnEnable. Toggles use RemoveAllListeners because they were given lambdas, which
    /// cannot be removed by method reference.
    /// </summary>
    private void OnDisable()
    {
        mask.onClick.RemoveListener(__OnLineInput);
        for (int i = 0; i < toggleComb.Length; i++)
        {
            toggleComb[i].onValueChanged.RemoveAllListeners();
        }
        numCombination.onClick.RemoveListener(ShowCombination);
        curBet.onClick.RemoveListener(ShowMoney);
        maskObj.onClick.RemoveListener(__OnLineInput);
        generate.onClick.RemoveListener(GenerateNum);
        for (int i = 0; i < objItem.Length; i++)
        {
            // Unsubscribing keeps deleteNum from running twice per deletion after the panel is
            // enabled again.
            objItem[i].GetComponent<Game3Item>().clearD -= deleteNum;
        }
        // Dropping the generated list means a re-enabled panel starts with no rows to draw.
        allTNums1.Clear();
        getBackGenerate.onClick.RemoveListener(ReturnGenerate);
        ShowKeyBorder(true);
    }
    /// <summary>
    /// 四位数全排列
    /// </summary>
    /// <param name="b"></param>
    void FullArrangVenti(char[] b)
    {
        // Same scheme as FullArrangement1 but over four distinct positions: "1234" yields 24
        // strings and five distinct digits 120.
        for (int i = 0; i < b.Length; i++)
        {
            if (i >= 1 && i < b.Length)
            {
                if (b[i] == b[i - 1] && i >= 1)
                    continue;
            }
            for (int j = 0; j < b.Length; j++)
            {
                if (j == i)
                {
                    continue;
                }
                for (int k = 0; k < b.Length; k++)
                {
                    if (j == k || k == i)
                    {
                        continue;
                    }
                    for (int l = 0; l < b.Length; l++)
                    {
                        if (k == l || l == j || l == i)
                        {
                            continue;
                        }
                        string sD = b[i].ToString() + b[j].ToString() + b[k].ToString() + b[l].ToString();
                        if (!allTNums1.Contains(sD))
                        {
                            allTNums1.Add(sD);
                        }
                    }
                }
            }
        }
    }
    /// <summary>
    /// 关闭键盘
    /// </summary>
    public override void __OnLineInput()
    {
        // Closes the root keyboard and hides the overlay that EnableBorder showed; also wired to
        // both masks and called when a toggle is ticked.
        UIGame40Root.GetInstance().CloseKeyBoard();
        maskObj.gameObject.SetActive(false);
    }
    /// <summary>
    /// 点击键盘返回一个索引
    /// </summary>
    /// <param name="key"></param>
    public override void __OnLine(int key)
    {
        // Key -1 deletes the last digit; any other key is appended while fewer than seven digits
        // exist, so an eighth key is ignored. Zero is accepted anywhere, unlike in the stake.
        if (key == -1)
        {
            if (curFiveNums != string.Empty)
            {
                curFiveNums = curFiveNums.Substring(0, curFiveNums.Length - 1);
            }
        }
        else
        {
            if (curFiveNums.Length < 7)
            {
                curFiveNums += key;
            }
        }

        // Non-empty input stops the blink and shows the digits; empty input hides the text and
        // restarts the blinking placeholder. curBtn must already be set.
        if (curFiveNums != string.Empty)
        {
            // StopCoroutine with a name only stops coroutines started by that name, which is why
            // LoopFlash is always started with a string.
            StopCoroutine("LoopFlash");
            curBtn.transform.Find("TextNum").GetComponent<Text>().text = curFiveNums;
            curBtn.transform.Find("TextS").gameObject.SetActive(false);
            curBtn.transform.Find("TextNum").gameObject.SetActive(true);
        }
        else
        {
            curBtn.transform.Find("TextNum").gameObject.SetActive(false);
            StartCoroutine("LoopFlash");
        }
    }
    /// <summary>
    ///点击键盘返回索引下钱
    /// </summary>
    /// <param name="key"></param>
    public override void __OnLineleChange(int key)
    {
        // Stake entry: -1 deletes, a leading 0 is ignored, and later digits are appended up to
        // betCount. With betCount 4, keys 0,5,0,0,0 give "5000".
        if (key == -1)
        {
            if (curBetNum != string.Empty)
            {
                curBetNum = curBetNum.Substring(0, curBetNum.Length - 1);
            }
        }
        else if (curBetNum == string.Empty && key != 0)
        {
            curBetNum += key;
        }
        else if (curBetNum != string.Empty && curBetNum.Length < UIGame40Root.GetInstance().betCount)
        {
            curBetNum += key;

        }

        if (curBetNum != string.Empty)
        {
            StopCoroutine("LoopFlash");
            curBtn.transform.Find("TextNum").GetComponent<Text>().text = curBetNum;
            curBtn.transform.Find("TextS").gameObject.SetActive(false);
            curBtn.transform.Find("TextNum").gameObject.SetActive(true);
        }
        else
        {
            curBtn.transform.Find("TextNum").gameObject.SetActive(false);
            StartCoroutine("LoopFlash");
        }
    }

    /// <summary>
    /// 翻开键盘
    /// </summary>
    /// <param name="trans"></param>
    void EnableBorder(Transform trans)
    {
        // Highlights the pressed field and shows the mask. Callers assign curBtn only after this
        // returns, so here curBtn is still the previously active field and gets its highlight
        // removed.
        StopCoroutine("LoopFlash");
        UIGame40Root.GetInstance().ClearReturn();
        UIGame40Root.GetInstance().ClearSendBtnState();
        trans.Find("ImageBg").gameObject.SetActive(true);
        trans.Find("Texth").gameObject.SetActive(false);
        maskObj.gameObject.SetActive(true);
        // When switching fields, the previous one gets its placeholder back through ChangeText;
        // its name decides whether the stake or the digits are checked for emptiness.
        if (curBtn != trans.gameObject && curBtn != null)
        {
            curBtn.transform.Find("ImageBg").gameObject.SetActive(false);
            //点的没有值，上一个值不为空
            if (curBtn.name == "ButtonBet")
            {
                ChangeText(false);
                Debug.Log("上一个按钮是钱");
            }
            else
            {
                ChangeText(true);
                Debug.Log("上一个按钮是数字");
            }
        }
    }

    void Init()
    {

    }
    /// <summary>
    /// 当触发了Generate的时候，生成全排列结果集
    /// </summary>
    void GenerateNum()
    {
        // Needs at least one ticked toggle and a stake before anything is generated.
        string number = "has the wrong type or amount";
        if (illegalItem.Count <= 0 || curBetNum == string.Empty)
        {
            UIGame40Root.GetInstance().CreatConfirmAlert(number);
            return;
        }
        number = "The bet must be >=" + minCoin + "and less than <=" + maxCoin;

        // The check uses stake times multiplier: stake 5 with multiple 2 gives 10, which passes
        // for limits 10 to 1000.
        if (int.Parse(curBetNum) * multiple < minCoin || int.Parse(curBetNum) * multiple > maxCoin)
        {
            UIGame40Root.GetInstance().CreatConfirmAlert(number);
            return;
        }

        // Each generation starts from an empty list, so results from earlier runs never mix.
        allTNums1.Clear();
        char[] chars = curFiveNums.ToCharArray();
        // Sorting puts equal digits next to each other, as the duplicate-skipping in the
        // permutation helpers requires.
        Array.Sort(chars);
        GeneralTextId ko = GeneralTextId.KEY_NONE;
        ko = GeneralTextId.KEY_NONE;
        illegalItem.Sort();
        // Two digits are rejected only when toggles 0 and 1 are both ticked; three digits are
        // rejected when toggle 0 is ticked; fewer than two digits always fail. Four or more digits
        // go straight through.
        if (chars.Length == 2)
        {
            if (!illegalItem.Contains(0) || !illegalItem.Contains(1))
            {
                IllegalityCheck(chars);
            }
            else
            {
                ko = GeneralTextId.KEY_GAMENAME_DONT4D;
            }
        }
        else if (chars.Length == 3)
        {
            if (!illegalItem.Contains(0))
            {
                IllegalityCheck(chars);
            }
            else
            {
                Debug.Log("数字错误");
                ko = GeneralTextId.KEY_GAMENAME_DONT3D;
            }
        }
        else if (chars.Length >= 4)
        {//大于等于4位数根本没有禁选
            IllegalityCheck(chars);
        }
        else
        {
            ko = GeneralTextId.KEY_GAMENAME_DONTNumber;
        }

        // On rejection, a localized tip shows for one second and the panel stays on the input view
        // with an empty list.
        if (ko != GeneralTextId.KEY_NONE)
        {
            GameObject panel = UIManager.ShowPage(UIManager.TipsPagePath, false);
            if (panel != null)
            {
                UITipsPage txType = panel.GetComponent<UITipsPage>();
                if (txType != null)
                {
                    string errorMsg = RenteZo<LocManager>.GetInstance().GetText(ko);
                    txType.OpenTipsPage(errorMsg, (float)1);
                }
            }
            return;
        }
        // On success, the keyboard buttons come back, the list view replaces the input view, and
        // openUp lets Update start drawing rows.
        ShowKeyBorder(true);
        betList.SetActive(true);
        combinations.SetActive(false);
        openUp = true;
        getBackGenerate.gameObject.SetActive(true);
    }
    /// <summary>
    /// 输入之后判断条件
    /// </summary>
    void IllegalityCheck(char[] a)
    {
        //都禁选
        if (illegalItem.Contains(0) && illegalItem.Contains(1))
        {
            // Because illegalItem is sorted, entries land in a fixed order: four-digit
            // permutations first, then three-digit ones, then F, M and R pairs.
            FullArrangVenti(a);
            FullArrangement1(a);
        }
        else
        {
            if (illegalItem.Contains(1))
            {
                FullArrangement1(a);
            }
            else if (illegalItem.Contains(0))
            {
                FullArrangVenti(a);
            }
        }
        // Each ticked code 2, 3 or 4 appends its own suffixed pairs, so several suffixes can
        // coexist in one list.
        for (int i = 0; i < illegalItem.Count; i++)
        {
            if (illegalItem[i] == 2)
            {
                FullArrangeThree(a, "F");
            }
            else if (illegalItem[i] == 3)
            {
                FullArrangeThree(a, "M");
            }
            else if (illegalItem[i] == 4)
            {
                FullArrangeThree(a, "R");
            }
        }
    }
    /// <summary>
    /// 向服务器接受房间信息
    /// </summary>
    /// <param name="datu"></param>
    public override void __OnRoomDataInit(LotteryProto.oneRoom datu)
    {
        // Stores the whole room record for the discount and blocked-number lookups and keeps the
        // limits and multiplier separately.
        curRoomList = datu;
        txtMultiple.text = "(x" + datu.multiple.ToString() + ")";
        minCoin = datu.minBet;
        maxCoin = datu.maxBet;
        multiple = datu.multiple;
    }
    /// <summary>
    /// 自动选中
    /// </summary>
    /// <param name="io"></param>
    public override void __OnToggleChange(bool io)
    {

    }
    public override void ShowItem(int index)
    {

    }
    public override void Refresh()
    {

    }
    public override void SetRoomType(int type)
    {
        // curRoomType lives on the base class.
        curRoomType = type;
    }
    /// <summary>
    /// Runs once, after the first OnEnable, and again forces the input view.
    /// </summary>
    private void Start()
    {
        Init();
        betList.SetActive(false);
        combinations.SetActive(true);
    }
    /// <summary>
    /// 返回到生成列表界面
    /// </summary>
    void ReturnGenerate()
    {
        // Deactivates every row so the next generation redraws from an empty pool. allTNums1 is
        // kept here; GenerateNum clears it.
        ShowKeyBorder(false);
        openUp = false;
        combinations.SetActive(true);
        betList.SetActive(false);
        if (getBackGenerate != null)
        {
            getBackGenerate.gameObject.SetActive(false);
        }
        for (int i = 0; i < objItem.Length; i++)
        {
            objItem[i].SetActive(false);
        }
    }
    /// <summary>
    /// Builds one bet per entry: four digits become type 1, plain three digits type 2, and F, M and
    /// R pairs types 3, 4 and 5, sending only the two digits.
    /// </summary>
    public override void __OnSubmitBet()
    {
        oneBet.Clear();
        for (int i = 0; i < allTNums1.Count; i++)
        {
            LotteryProto.oneBet bet = new LotteryProto.oneBet();
            bet.countryType = UIGame40Root.GetInstance().curCountryId;
            // Game ids of 4 and above are sent as the room type; lower ids fall back to the root's
            // speace4D value.
            if (UIGame40Root.GetInstance().curGameId >= 4)
            {
                bet.roomType = UIGame40Root.GetInstance().curGameId;
            }
            else
            {
                bet.roomType = UIGame40Root.GetInstance().speace4D;
            }
            //38X,36X...
            if (allTNums1[i].Length == 3)
            {

                if (allTNums1[i].Contains("F"))
                {
                    bet.betType = 3;
                    bet.betNumber = allTNums1[i].ToString().Substring(0, 2);
                }
                else if (allTNums1[i].Contains("M"))
                {
                    bet.betType = 4;
                    bet.betNumber = allTNums1[i].ToString().Substring(0, 2);
                }
                else if (allTNums1[i].Contains("R"))
                {
                    bet.betType = 5;
                    bet.betNumber = allTNums1[i].ToString().Substring(0, 2);
                }
                else
                {
                    bet.betType = 2;
                    bet.betNumber = allTNums1[i].ToString();
                }
            }
            else if (allTNums1[i].Length == 4)
            {//点格
                bet.betType = 1;
                bet.betNumber = allTNums1[i].ToString();
            }
            // When speace4D is 2 every type is shifted by 20, e.g. F pairs go from 3 to 23; the
            // blocked check below compares the shifted value.
            if (UIGame40Root.GetInstance().speace4D == 2)
            {
                bet.betType += 20;
            }
            // One blocked number aborts the whole submission: "12F" becomes type 3, number "12",
            // and a room entry of type 3 with specalNum "12" shows "12 is block". Bets built so
            // far stay in oneBet, and no dialog opens.
            for (int j = 0; j < curRoomList.blockNum.Length; j++)
            {

                if (bet.betType == curRoomList.blockNum[j].betType)
                {//皇冠上限额单注玩法

                    for (int k = 0; k < curRoomList.blockNum[j].detail.Length; k++)
                    {

                        if (bet.betNumber == curRoomList.blockNum[j].detail[k].specalNum)
                        {
                            string numSing = bet.betNumber + " is block";
                            UIGame40Root.GetInstance().CreatConfirmAlert(numSing);
                            return;
                        }

                    }
                }
            }

            // Odds go out as zero; the request carries only type, number and amount.
            bet.odds = 0;
            bet.odds_1 = 0;
            bet.odds_2 = 0;
            // Every bet carries the same amount, stake times multiplier: 5 × 2 = 10.
            bet.betJetton = long.Parse(curBetNum) * multiple;
            oneBet.Add(bet);

        }
        // The confirm dialog opens only when at least one bet was built; its OK sends through
        // SendMessage.
        GameObject goPage = UIManager.ShowPage(UIManager.MessageBoxPagePath, false);
        if (oneBet.Count != 0 && goPage != null)
        {
            UIMessageBoxPage page = goPage.GetComponent<UIMessageBoxPage>();
            if (page != null)
            {
                page.SetMsgBox(enMessageBoxType.enMessageBoxType_OKCANCEL, "Confirm", UIGame40Root.GetInstance().sendText, SendMessage);

            }
        }
    }
    /// <summary>
    /// 勾选或取消玩法
    /// </summary>
    /// <param name="value"></param>
    /// <param name="index"></param>
    void SelectItem(bool value, int index)
    {
        // Ticking also closes the keyboard and removes the active field's highlight; unticking
        // only hides the mark and drops the code.
        if (value)
        {
            toggleComb[index].transform.Find("Image").gameObject.SetActive(true);
            __OnLineInput();
            illegalItem.Add(index);
            if (curBtn != null && curBtn.transform.Find("ImageBg") != null)
            {
                curBtn.transform.Find("ImageBg").gameObject.SetActive(false);
            }
            Debug.Log("当前写入:" + index + "  当前长度为:" + illegalItem.Count);
        }
        else
        {
            toggleComb[index].transform.Find("Image").gameObject.SetActive(false);
            illegalItem.Remove(index);
            Debug.Log("当前移除:" + index + "  当前长度为:" + illegalItem.Count);
        }
    }
    //开启闪烁
    IEnumerator LoopFlash()
    {
        // Shows the placeholder for 0.7 s, hides it for 0.7 s, then starts itself again by name so
        // that StopCoroutine("LoopFlash") can end the loop.
        curBtn.transform.Find("TextS").gameObject.SetActive(true);
        yield return new WaitForSeconds(.7f);
        curBtn.transform.Find("TextS").gameObject.SetActive(false);
        yield return new WaitForSeconds(.7f);
        StartCoroutine("LoopFlash");
    }
    /// <summary>
    /// 给三格或者四格前两项搞个F
    /// </summary>
    /// <param name="a"></param>
    void FullArrangeThree(char[] a, string b)
    {
        // Adds ordered pairs of distinct positions plus the suffix: "123" with "F" gives 12F, 13F,
        // 21F, 23F, 31F and 32F.
        for (int i = 0; i < a.Length; i++)
        {
            if (i >= 1 && i < a.Length)
            {
                if (a[i] == a[i - 1] && i >= 1)
                    continue;
            }
            for (int j = 0; j < a.Length; j++)
            {
                if (j == i)
                {
                    continue;
                }
                string sin = a[i].ToString() + a[j].ToString() + b;
                if (!allTNums1.Contains(sin))
                {
                    allTNums1.Add(sin);
                }
            }
        }
    }

    private void Update()
    {
        // A stored Screen value of 1 selects the vertical layout with 80-unit rows; any other
        // value selects the horizontal one with 163-unit rows. This runs every frame while openUp
        // is set.
        if (PlayerPrefs.GetInt("Screen") == 1)
        {
            if (openUp)
            {
                RefreshVerticalItem();
            }

        }
        else
        {
            if (openUp)
            {
                RefreshHorizonalItem();
            }

        }
    }

    void OnEnable()
    {
        // The keyboard buttons belong to the root and are looked up each time the panel is
        // enabled.
        btnConbet = UIGame40Root.GetInstance().ButtonConbet.gameObject;
        btnConbetS = UIGame40Root.GetInstance().ButtonConbetS.gameObject;
        mask.onClick.AddListener(__OnLineInput);
        for (int i = 0; i < toggleComb.Length; i++)
        {
            // A per-iteration copy makes each lambda capture its own index instead of the loop's
            // final value.
            int a = i;
            toggleComb[i].onValueChanged.AddListener(delegate (bool value)
            {
                SelectItem(value, a);
            });
        }
        numCombination.onClick.AddListener(ShowCombination);
        curBet.onClick.AddListener(ShowMoney);
        maskObj.onClick.AddListener(__OnLineInput);
        generate.onClick.AddListener(GenerateNum);
        betList.SetActive(false);
        combinations.SetActive(true);
        // Clearing the ticked codes starts each enable with no bet types selected.
        illegalItem.Clear();
        for (int i = 0; i < objItem.Length; i++)
        {
            objItem[i].GetComponent<Game3Item>().clearD += deleteNum;
        }
        ShowKeyBorder(false);
        // Uses the same Screen value as Update to pick the return button that matches the layout.
        if (PlayerPrefs.GetInt("Screen") == 1)
        {
            getBackGenerate = UIGame40Root.GetInstance().btnReturnScend;
        }
        else
        {
            getBackGenerate = UIGame40Root.GetInstance().btnReturnScendS;
        }
        getBackGenerate.onClick.AddListener(ReturnGenerate);

    }
    /// <summary>
    /// 首次按下数字键盘
    /// </summary>
    void ShowCombination()
    {
        // Tells the root keyboard which field is active. EnableBorder must run before curBtn
        // changes so it can reset the previous field.
        UIGame40Root.GetInstance().btnData = UIGame40Root.BtnData.num;
        EnableBorder(numCombination.transform);
        curBtn = numCombination.gameObject;

        // Shows existing digits right away, otherwise starts the blinking placeholder.
        if (curFiveNums != string.Empty)
        {
            numCombination.transform.Find("TextS").gameObject.SetActive(false);
            numCombination.transform.Find("TextNum").gameObject.SetActive(true);

        }
        else
        {

            StartCoroutine("LoopFlash");
            numCombination.transform.Find("TextNum").gameObject.SetActive(false);

        }
    }
    /// <summary>
    /// 首次按下钱键盘
    /// </summary>
    void ShowMoney()
    {
        // Same flow as ShowCombination, for the stake field.
        UIGame40Root.GetInstance().btnData = UIGame40Root.BtnData.bet;
        EnableBorder(curBet.transform);
        curBtn = curBet.gameObject;

        if (curBetNum != string.Empty)
        {
            curBet.transform.Find("TextS").gameObject.SetActive(false);

            curBet.transform.Find("TextNum").gameObject.SetActive(true);
        }
        else
        {
            StartCoroutine("LoopFlash");
            curBet.transform.Find("TextNum").gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// 修改点击的文字是数字或钱
    /// </summary>
    void ChangeText(bool num)
    {
        // Restores the hint text on the field being left if it is empty and hides its blink text;
        // a filled field keeps its value shown.
        if (num)//数字
        {
            if (curFiveNums == string.Empty)
            {
                curBtn.transform.Find("Texth").gameObject.SetActive(true);
                curBtn.transform.Find("TextS").gameObject.SetActive(false);
            }
            else
            {
                curBtn.transform.Find("Texth").gameObject.SetActive(false);
            }
        }
        else//钱
        {
            if (curBetNum == string.Empty)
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
    /// 重置界面
    /// </summary>
    public override void __OnLineClear()
    {
        // Resets both fields to their hint state, unticks all toggles, hides every row, stops the
        // blink and clears all input and results, then leaves the list view through
        // ReturnGenerate.
        numCombination.transform.Find("TextNum").gameObject.SetActive(false);
        numCombination.transform.Find("ImageBg").gameObject.SetActive(false);
        numCombination.transform.Find("TextS").gameObject.SetActive(false);
        numCombination.transform.Find("Texth").gameObject.SetActive(true);
        curBet.transform.Find("TextNum").gameObject.SetActive(false);
        curBet.transform.Find("ImageBg").gameObject.SetActive(false);
        curBet.transform.Find("TextS").gameObject.SetActive(false);
        curBet.transform.Find("Texth").gameObject.SetActive(true);
        for (int i = 0; i < toggleComb.Length; i++)
        {
            if (toggleComb[i].isOn)
            {
                toggleComb[i].isOn = false;
                toggleComb[i].transform.Find("Image").gameObject.SetActive(false);
            }
        }
        for (int i = 0; i < objItem.Length; i++)
        {
            objItem[i].SetActive(false);
        }
        StopCoroutine("LoopFlash");
        curBtn = null;
        curFiveNums = string.Empty;
        curBetNum = string.Empty;
        allTNums1.Clear();
        openUp = false;
        ReturnGenerate();
    }
    void deleteNum(int key)
    {
        // Removes the entry and hides every active row with id at or after it. Their indices shift
        // down by one, so Update redraws them from the list. Example: rows 0 to 7 shown, delete 3,
        // rows 3 to 7 are hidden and the old entry 4 is redrawn at 3.
        allTNums1.RemoveAt(key);
        for (int i = 0; i < 10; i++)
        {
            //要删除item,先判断item下标是否大于key值，行关掉，不行的话重置位置
            if (objItem[i].gameObject.activeSelf)
            {
                if (objItem[i].GetComponent<Game3Item>().curItemId >= key)
                {
                    objItem[i].SetActive(false);
                }
            }
        }
    }

    /// <summary>
    /// 竖屏item滚动动静态生成
    /// </summary>
    void RefreshVerticalItem()
    {
        // The content's y offset, clamped at 0, divided by the 80-unit row height gives the first
        // visible index. The window holds 8 rows, so y = 250 shows indices 3 to 10.
        float vert = mContent.transform.localPosition.y;
        if (vert < 0)
        {
            vert = 0;
        }
        int heigth = (int)vert / 80;
        int Heights = heigth + 8;
        // Hides at most one out-of-window row per frame because of the break; later frames catch
        // the rest.
        for (int i = 0; i < 8; i++)
        {
            int id = objItem[i].GetComponent<Game3Item>().curItemId;
            if (id < heigth || id >= Heights)
            {
                objItem[i].gameObject.SetActive(false);
                break;
            }
        }
        string showValue = null;
        Game3Item game3Item = null;
        // GenerateItem skips indices that already have an active row, so only newly visible
        // entries take a free row.
        for (int i = heigth >= 0 ? heigth : 0; i < allTNums1.Count && i < Heights; i++)
        {
            showValue = allTNums1[i];
            GenerateItem(game3Item, i, showValue, false);
        }
        //将content下的全部余额项移到Content下，避免被mask挡住
        mContent.GetComponent<RectTransform>().sizeDelta = new Vector2(300, allTNums1.Count * 80 < 438 ? 438 : allTNums1.Count * 80 + 160);
        allMoney.transform.SetParent(mContent.transform);
        allMoney.SetActive(true);
        allMoney.transform.localPosition = new Vector2(529, -allTNums1.Count * 80 - 60);
        // Totals for stake 5, multiple 2, disc_2d 1000 and 6 entries: bet 60; discount (long)(10 ×
        // 0.1) = 1, times 6 = 6; subtotal (long)(10 × 0.9 × 6) = 54. The discount is truncated per
        // entry, the subtotal only once at the end.
        allMoney.transform.Find("TextBet").GetComponent<Text>().text = WelrovoUtils.CountByDot(long.Parse(curBetNum) * multiple * allTNums1.Count);
        allMoney.transform.Find("TextDis").GetComponent<Text>().text = WelrovoUtils.CountByDot((long)(long.Parse(curBetNum) * multiple * (curRoomList.disc.disc_2d / (float)10000)) * allTNums1.Count);
        allMoney.transform.Find("TextSub").GetComponent<Text>().text = WelrovoUtils.CountByDot((long)(int.Parse(curBetNum) * multiple * (1 - curRoomList.disc.disc_2d / (float)10000) * allTNums1.Count));

    }
    /// <summary>
    /// 横屏item滚动动静态生成
    /// </summary>
    void RefreshHorizonalItem()
    {
        float vert = mContent.transform.localPosition.y;
        if (vert < 0)
        {
            vert = 0;
        }
        // Same windowing as the vertical version with 163-unit rows and 9 visible rows, so y = 400
        // starts at index 2.
        int heigth = (int)vert / 163;
        int Heights = heigth + 9;
        for (int i = 0; i < 9; i++)
        {
            int id = objItem[i].GetComponent<Game3Item>().curItemId;
            if (id < heigth || id >= Heights)
            {
                objItem[i].gameObject.SetActive(false);
                break;
            }
        }
        string showValue = null;
        Game3Item game3Item = null;
        for (int i = heigth >= 0 ? heigth : 0; i < allTNums1.Count && i < Heights; i++)
        {
            showValue = allTNums1[i];
            GenerateItem(game3Item, i, showValue, true);
        }
        //将content下的全部余额项移到Content下，避免被mask挡住
        mContent.GetComponent<RectTransform>().sizeDelta = new Vector2(1100, allTNums1.Count * 163 < 438 ? 438 : allTNums1.Count * 163 + 300);
        allMoney.transform.SetParent(mContent.transform);
        allMoney.SetActive(true);
        allMoney.transform.localPosition = new Vector2(571.5f, -allTNums1.Count * 163 - 80);
        allMoney.transform.Find("TextBet").GetComponent<Text>().text = WelrovoUtils.CountByDot(long.Parse(curBetNum) * multiple * allTNums1.Count);
        allMoney.transform.Find("TextDis").GetComponent<Text>().text = WelrovoUtils.CountByDot((long)(long.Parse(curBetNum) * multiple * (curRoomList.disc.disc_2d / (float)10000)) * allTNums1.Count);
        allMoney.transform.Find("TextSub").GetComponent<Text>().text = WelrovoUtils.CountByDot((long)(int.Parse(curBetNum) * multiple * (1 - curRoomList.disc.disc_2d / (float)10000) * allTNums1.Count));

    }

    /// <summary>
    /// Closes the dialog either way; only OK sends the bets.
    /// </summary>
    void SendMessage(enMessageBoxCallBackEvent type)
    {
        UIManager.HidePage(UIManager.MessageBoxPagePath);
        if (type == enMessageBoxCallBackEvent.OK)
        {
            Debug.Log("向服务器发送 赌注信息");
            SendBet();
        }
    }

    /// <summary>
    /// 决定是否开启键盘
    /// </summary>
    /// <param name="b"></param>
    void ShowKeyBorder(bool b)
    {
        // Null checks cover calls made before OnEnable has fetched the buttons.
        if (btnConbet != null)
        {
            btnConbet.SetActive(b);
        }
        if (btnConbetS != null)
        {
            btnConbetS.SetActive(b);
        }
    }
    /// <summary>
    /// 生成item
    /// </summary>
    /// <param name="game3Item"></param>
    /// <param name="curItemId">item的Id</param>
    /// <param name="str">显示值</param>
    void GenerateItem(Game3Item game3Item, int curItemId, string str, bool vertical)
    {
        // Does nothing if an active row already shows this id; otherwise takes the first inactive
        // row. The passed game3Item is overwritten, so callers' null has no effect.
        bool isGenerateOk = false;
        game3Item = null;
        for (int i = 0; i < objItem.Length; i++)
        {
            if (objItem[i].gameObject.activeSelf)
            {
                if (objItem[i].GetComponent<Game3Item>().curItemId == curItemId)
                {
                    isGenerateOk = true;
                    break;
                }
            }
        }
        //先确认当前十个item是否生成过该item，如果没有找到，生成该Item
        if (!isGenerateOk)
        {
            for (int i = 0; i < objItem.Length; i++)
            {
                if (!objItem[i].gameObject.activeSelf)
                {
                    game3Item = objItem[i].GetComponent<Game3Item>();
                    break;
                }
            }
            // Entries equal to "0" or empty get no row, and the free row is left inactive.
            if (game3Item != null && str != "0" && str != string.Empty && str != null)
            {
                game3Item.gameObject.SetActive(true);
                float vert = 0;
                if (PlayerPrefs.GetInt("Screen") == 1)
                {
                    // Row y is centered in its slot: id 2 gives -200 in the vertical layout and
                    // -408 in the horizontal one.
                    vert = curItemId * -80 - 40;
                }
                else
                {
                    vert = curItemId * -163 - 82;
                }
                game3Item.GetComponent<Game3Item>().SetMoney(curItemId, curBetNum, allTNums1[curItemId], curRoomList);
                //区分横屏和竖屏情况
                if (vertical)
                {
                    game3Item.GetComponent<RectTransform>().anchoredPosition = new Vector2(535 + 15 + 18, vert);
                }
                else
                {
                    game3Item.GetComponent<RectTransform>().anchoredPosition = new Vector2(535 + 3, vert);
                }
            }
        }
    }
    /// <summary>
    /// 发送下注消息
    /// </summary>
    void SendBet()
    {
        // Plays the click sound, serializes oneBet with JsonUtility, shows the wait page, and
        // sends the JSON under the game message command with "40" and 1.
        RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(BanderADuQSoundId.BANDERADuQ_UICLICK));
        var bet = JsonUtility.ToJson(new LotteryProto.CS_SUBS_SEND_BET
        {
            betLists = oneBet.ToArray(),
        });
        UIManager.ShowPage(UIManager.WaitTipsPage_PATH, false);
        UIManager.SendGameMessage(ServerCmd.CMD_GAME_MESSAGE, "40", 1, bet);
    }
}
