/*
 * Drives one row of a two-choice betting form: the player picks one of two bet types, types an
 * amount digit by digit, and the row shows the resulting discount and subtotal. Type buttons and
 * the pay button are wired in OnEnable and unwired in OnDisable. Digit input updates curBet, then
 * ComputeExpression recalculates discN and subtoN from the stored odds, the discount rate and the
 * paste multiple. Odds and discount must be pushed in first through SetOddsData and Initialize or
 * SetCurPaDisc. A shared UIGame40Root singleton supplies the digit limit, game and country ids,
 * and handles highlight colours across rows.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


public class Game11Item : MonoBehaviour {
    public  delegate void    WriteOddsHandler    ();
    /// <summary>
    /// Invoked without a null check whenever a bet type is toggled, so it must be assigned before
    /// any type button is clicked.
    /// </summary>
    public WriteOddsHandler writeOdds;
    [SerializeField] Button[] toogleType;           //大小单双按钮
    [SerializeField] Text[]   txtOdds;              //赔率
    [SerializeField] Text     txtDiscount;          //折扣
    [SerializeField] Text     txtSubtotal;          //小计
    [SerializeField] Button   payBet;               //下注按钮
    [HideInInspector] public int curItemId;         //当前子物体的Id
    GameObject curBtn;             //当前点击的按钮
    /// <summary>
    /// Entered digits as a string; it never starts with 0 and never grows past UIGame40Root's
    /// betCount.
    /// </summary>
    string     curBet = string.Empty; //当前的下注金额
    /// <summary>
    /// -1 means no type is selected; otherwise only 0 or 1, because the toggle loops cover just the
    /// first two buttons.
    /// </summary>
    int        typeLast = -1;      //当前选择的下注类型
    /// <summary>
    /// Discount scaled by 10000, so 500 becomes a rate of 0.05 inside ComputeExpression.
    /// </summary>
    int        curDisNum;          //当前玩家的折扣比例
    /// <summary>
    /// Stays 0 until SetMultiple or SetBeiShu is called, and every amount and subtotal comes out 0
    /// while it is 0.
    /// </summary>
    int        multiple;           //粘贴的倍数
    /// <summary>
    /// Odds for the first code of this row's pair (703 or 701), stored as the server value divided
    /// by 10000.
    /// </summary>
    float      oddsN;              //当前赔率
    float      oddsO;              //当前赔率
    /// <summary>
    /// Holds the discount amount after ComputeExpression runs, not the rate; the getters truncate
    /// it to long.
    /// </summary>
    float      discN;              //折扣
    float      subtoN;             //小计
    
    void Start() {
        HideComputeExpression(false);
    }

    //取消下注项的点击事件_2019-06-19
    void RemoveBetLiten(){
        //下注按钮
        for (int i = 0; i < toogleType.Length; i++) {
            int index = i;
            toogleType[i].onClick.RemoveAllListeners();
        }
        //下注
        payBet.onClick.RemoveAllListeners();
    }

    /// <summary>
    /// Blinks the "TextS" child of curBtn on and off every 0.7 s. It restarts itself by name rather
    /// than looping, so StopCoroutine("LoopFlash") elsewhere can halt it; curBtn must be non-null
    /// while it runs.
    /// </summary>
    IEnumerator LoopFlash() {
        curBtn.transform.Find("TextS").gameObject.SetActive(true);
        yield return new WaitForSeconds(0.7f);
        curBtn.transform.Find("TextS").gameObject.SetActive(false);
        yield return new WaitForSeconds(0.7f);
        StartCoroutine("LoopFlash");
    }

    IEnumerator FlashLoop() {
        return LoopFlash();
    }
     
    //玩法切换时的赔率显示
    string BetTypeSystem(int a) {
        string typeName = string.Empty;
        switch (a) {
            case 0:
                typeName = RenteZo<LocManager>.GetInstance().GetText(LotteryTextId.KEY_GAMETYPE_Big);
                break;
            case 1:
                typeName = RenteZo<LocManager>.GetInstance().GetText(LotteryTextId.KEY_GAMETYPE_Small);
                break;
            case 2:
                typeName = RenteZo<LocManager>.GetInstance().GetText(LotteryTextId.KEY_GAMETYPE_ODD);
                break;
            case 3:
                typeName = RenteZo<LocManager>.GetInstance().GetText(LotteryTextId.KEY_GAMETYPE_Even);
                break;
        }
        return typeName;
    }

    string GetBetTypeText(int a) {
        return BetTypeSystem(a);
    }

    //获取当前选择的下注名称 
    public int GetBetTypeName() {
        if (typeLast == -1)
        {
            return -1;
        }else if (curItemId % 2 == 0) {
            return typeLast + 703;
        }else {
            return typeLast + 701;
        }
    }

    public int GetBetType() {
        return GetBetTypeName();
    }

    /// <summary>
    /// Listeners are added on enable and all removed in OnDisable, so repeated enable/disable
    /// cycles never stack duplicate handlers.
    /// </summary>
    private void OnEnable() {
        for (int i = 0; i < toogleType.Length; i++) {
            int index = i;
            toogleType[i].onClick.AddListener(() => OnChangeToogle(index));
        }
        payBet.onClick.AddListener(payTo);
    }
    //设置当前赔率
    public void SetOdds() {
        // int.Parse is safe here because curBet holds only digits and is checked for emptiness
        // first.
        if (curBet != string.Empty) {
            ComputeExpression(curDisNum, int.Parse(curBet));
        }else {
            ComputeExpression(0.0f, 0);
        }
    }

    //获取当前下注信息
    public int GetCurBet() {
        if (curBet == string.Empty) {
            return 0;
        }
        // Returns the typed amount times the paste multiple; for example, "25" with multiple 3
        // gives 75.
        return int.Parse(curBet) * multiple;
    }

    //清除当前赔率
    public void ClearTxtOdds() {
        // Placeholder state; SetOddsData later replaces the text and shrinks the font to 25.
        txtOdds[0].text                = "-";
        txtOdds[1].text                = "-";
        txtOdds[0].fontSize            = 68;
        txtOdds[1].fontSize            = 68;
    }

    public void ResetTxtOdds() {
        ClearTxtOdds();
    }

    /// <summary>
    /// -1 removes the last digit. Any other digit is appended only while the length is below
    /// betCount, and a leading 0 is refused. With betCount 3, pressing 0, 5, 0, 0, 0 leaves "500".
    /// After each change it refreshes the selected button: it shows the number and stops blinking,
    /// or blinks again when the string becomes empty.
    /// </summary>
    public void AddNum(int m) {
        if (m == -1) {
            if (curBet != string.Empty) {
                curBet = curBet.Substring(0, curBet.Length - 1);
            }
        }else if (curBet == string.Empty && m != 0 && curBet.Length < UIGame40Root.GetInstance().betCount) {
            curBet += m;
        }else if (curBet != string.Empty && curBet.Length < UIGame40Root.GetInstance().betCount) {
            curBet += m;
        }
        if (curBtn != null) {
            if (curBet != string.Empty) {
                ComputeExpression(curDisNum, int.Parse(curBet));
                StopCoroutine("LoopFlash");
                curBtn.transform.Find("TextNum").GetComponent<Text>().text = curBet;
                curBtn.transform.Find("TextS").gameObject.SetActive(false);
                curBtn.transform.Find("TextNum").gameObject.SetActive(true);
            }else{
                StartCoroutine("LoopFlash");
                curBtn.transform.Find("TextNum").gameObject.SetActive(false);
                ComputeExpression(0.0f, 0);
            }
        }
    }

    //获取当前玩家折扣信息
    public void Initialize(LotteryProto.roomDisc roomDisc) {
        curDisNum = roomDisc.disc_normal;
    }

    //获取当前Id
    public void SetIndex(int curId) {
        curItemId = curId;
        transform.Find("TextTitle").GetComponent<Text>().text = (curItemId + 1) + ".";
    }
    //获取当前输入金额 分
    public int GetInputAmount() {
        if (curBet == string.Empty) {
            return 0;
        }
        return int.Parse(curBet) * multiple;
    }

    /// <summary>
    /// Follows the same digit rules and button refresh as AddNum.
    /// </summary>
    public void DelNum(int m) {
        if (m == -1) {
            if (curBet != string.Empty) {
                curBet = curBet.Substring(0, curBet.Length - 1);
            }
        }else if (curBet == string.Empty && m != 0 && curBet.Length < UIGame40Root.GetInstance().betCount) {
            curBet += m;
        }else if (curBet != string.Empty && curBet.Length < UIGame40Root.GetInstance().betCount) {
            curBet += m;
        }
        if (curBtn != null) {
            if (curBet != string.Empty) {
                ComputeExpression(curDisNum, int.Parse(curBet));
                StopCoroutine("LoopFlash");
                curBtn.transform.Find("TextNum").GetComponent<Text>().text = curBet;
                curBtn.transform.Find("TextS").gameObject.SetActive(false);
                curBtn.transform.Find("TextNum").gameObject.SetActive(true);
            }else{
                StartCoroutine("LoopFlash");
                curBtn.transform.Find("TextNum").gameObject.SetActive(false);
                ComputeExpression(0.0f, 0);
            }
        }
    }

    //处理点击下注按钮的事件
    void payTo() {
        OnChangeBtn(payBet.transform);
    }

    //处理点击切换下注按钮的事件 
    void OnChangeToogle(int m) {
        // Only the first two type buttons take part. Clicking the selected one clears the
        // selection, and clicking the other switches to it and hides the first one's mark.
        for (int i = 0; i < 2; i++) {
            if (m == i) {
                if (typeLast == m)
                {
                    typeLast = -1;
                    toogleType[m].transform.Find("Image").gameObject.SetActive(false);
                }else {
                    typeLast = m;
                    toogleType[m].transform.Find("Image").gameObject.SetActive(true);
                }
            }else {
                toogleType[i].transform.Find("Image").gameObject.SetActive(false);
            }
        }
        // Passing null takes the non-bet branch of OnSelectId, so the pay button loses its
        // highlight after a type change.
        OnSelectId(null);
        writeOdds();//写赔率金币图
    }

    /// <summary>
    /// Truncates the float subtotal, so 189.6 is reported as 189.
    /// </summary>
    public long GetSubAmount()
    {
        return (long)subtoN;
    }

    //设置玩家折扣数据
    public void SetCurPaDisc(LotteryProto.roomDisc roomDisc) {
       
        curDisNum = roomDisc.disc_normal;
    }

    //设置当前Id
    public void SetSubtotal(int index) {
        curItemId = index;
        transform.Find("TextTitle").GetComponent<Text>().text = (curItemId + 1) + ".";
    }
    //清除选择状态
    public void ClearPlayerSelect() {
        // Stops the blinking before curBtn is cleared, because LoopFlash dereferences curBtn.
        StopCoroutine("LoopFlash");
        for (int i = 0; i < toogleType.Length; i++) {
            toogleType[i].transform.Find("Image").gameObject.SetActive(false);
        }
        payBet.transform.Find("ImageBg").gameObject.SetActive(false);
        payBet.transform.Find("TextS").gameObject.SetActive(false);
        payBet.transform.Find("TextNum").gameObject.SetActive(false);
        payBet.transform.Find("Texth").gameObject.SetActive(true);

        ResetComputeText();
        curBtn             = null;
        curBet             = string.Empty;
        typeLast           = -1;
        discN              = 0.0f;
        subtoN             = 0.0f;
    }

    //结算时的折扣显示
    void OnSettlement() {
        HideComputeExpression(false);
    }
    //处理子物体预置体自身的数据和一些特效
    void OnChangeBtn(Transform btnName) {
        UIGame40Root.GetInstance().btnData = UIGame40Root.BtnData.bet;
        OnSelectId(btnName);
        curBtn = btnName.gameObject;
        if (curBet != string.Empty) {
            btnName.Find("TextS").gameObject.SetActive(false);
            btnName.Find("TextNum").gameObject.SetActive(true);
        }else{
            StartCoroutine("LoopFlash");
            btnName.Find("TextNum").gameObject.SetActive(false);
        }
    }

    void OnClickBtn(Transform btnName) {
        OnChangeBtn(btnName);
    }

    //点击不同下注按钮的状态
    void OnSelectId(Transform btnName) {
        // Clears every row's highlight through the root first, so only the button chosen below
        // ends up lit.
        StopCoroutine("LoopFlash");
        payBet.transform.Find("TextS").gameObject.SetActive(false);
        UIGame40Root.GetInstance().ResetColor();//设置当前选择的Icon颜色_以便全局统一管理
        UIGame40Root.GetInstance().ResetSelectedColor(curItemId);

        // Only a transform named "ButtonBet" gets the highlighted branch; null or any other name
        // restores the pay button's idle look.
        if (btnName != null && btnName.name == "ButtonBet") {
            UIGame40Root.GetInstance().clickBetBtn();
            btnName.Find("ImageBg").gameObject.SetActive(true);
            btnName.Find("Texth").gameObject.SetActive(false);
        }else{
            UIGame40Root.GetInstance().clickPayToBtn();
            payBet.transform.Find("ImageBg").gameObject.SetActive(false);
            if (curBet == string.Empty) {
                payBet.transform.Find("Texth").gameObject.SetActive(true);
            }
        }
    }
    //下注 整理一条数据
    public LotteryProto.oneBet SetOneBetData() {
        // curBet must be non-empty, since long.Parse throws on an empty string.
        LotteryProto.oneBet oneBet = new LotteryProto.oneBet();

        oneBet.countryType  = UIGame40Root.GetInstance().curCountryId;
        // Game ids of 4 and above are used directly as the room type; lower ids fall back to the
        // root's speace4D value.
        if (UIGame40Root.GetInstance().curGameId >= 4) {
            oneBet.roomType = UIGame40Root.GetInstance().curGameId;
        } else {
            oneBet.roomType = UIGame40Root.GetInstance().speace4D;
        }
        oneBet.betType      = GetBetTypeName();
        oneBet.betNumber    = "0";
        // The stake is sent as digits times multiple, like GetCurBet but as a long.
        oneBet.betJetton    = long.Parse(curBet) * multiple;
        oneBet.betType_2    = 0;

        return oneBet;
    }

    public LotteryProto.oneBet GetOneBetData() {
        return SetOneBetData();
    }

    void         Update () {

    }

    void OnRefresh() {
    }

    /// <summary>
    /// Applies the same highlight logic as OnSelectId and is reached from Toogle_Type.
    /// </summary>
    void OnOpenClick(Transform btnName) {
        StopCoroutine("LoopFlash");
        payBet.transform.Find("TextS").gameObject.SetActive(false);
        UIGame40Root.GetInstance().ResetColor();//设置当前选择的Icon颜色_以便全局统一管理
        UIGame40Root.GetInstance().ResetSelectedColor(curItemId);

        if (btnName != null && btnName.name == "ButtonBet") {
            UIGame40Root.GetInstance().clickBetBtn();
            btnName.Find("ImageBg").gameObject.SetActive(true);
            btnName.Find("Texth").gameObject.SetActive(false);
        } else {
            UIGame40Root.GetInstance().clickPayToBtn();
            payBet.transform.Find("ImageBg").gameObject.SetActive(false);
            if (curBet == string.Empty) {
                payBet.transform.Find("Texth").gameObject.SetActive(true);
            }
        }
    }

    void AddBetListen() {
        for (int i = 0; i < toogleType.Length; i++) {
            int index = i;
            toogleType[i].onClick.AddListener(() => OnChangeToogle(index));
        }
        payBet.onClick.AddListener(payTo);
    }

    /// <summary>
    /// Follows the same toggle rules as OnChangeToogle, then calls OnOpenClick and writeOdds.
    /// </summary>
    void Toogle_Type(int m) {
        for (int i = 0; i < 2; i++) {
            if (m == i) {
                if (typeLast == m) {
                    typeLast = -1;
                    toogleType[m].transform.Find("Image").gameObject.SetActive(false);
                } else {
                    typeLast = m;
                    toogleType[m].transform.Find("Image").gameObject.SetActive(true);
                }
            } else {
                toogleType[i].transform.Find("Image").gameObject.SetActive(false);
            }
        }
        OnOpenClick(null);
        writeOdds();//写赔率金币图
    }

    void HideComputeExpression(bool isShow, double discNum = 0.0f) {
        // When the "Screen" preference equals 1, nothing is shown or hidden and the type label is
        // left unchanged.
        if (PlayerPrefs.GetInt("Screen") != 1){
            txtDiscount.gameObject.SetActive(isShow);
            txtSubtotal.gameObject.SetActive(isShow);
            txtOdds[0].transform.parent.gameObject.SetActive(isShow);
            transform.Find("TextType").gameObject.SetActive(isShow);
            // Codes 701 and 703 display oddsN and the other codes display oddsO, scaled back by
            // 10000 for WriteAllCoinData.
            if (GetBetTypeName() == 701 || GetBetTypeName() == 703) {
                WriteAllCoinData.setAllCoinNum(txtOdds[0].transform.parent.GetComponent<Text>(), (int)(oddsN * 10000));
            }else {
                WriteAllCoinData.setAllCoinNum(txtOdds[0].transform.parent.GetComponent<Text>(), (int)(oddsO * 10000));
            }
            // With no type selected this passes -701, which BetTypeSystem turns into an empty
            // label. 703 maps to index 2 and 704 to index 3.
            int btnType = GetBetTypeName() > 0 ? GetBetTypeName() : 0;
            transform.Find("TextType").GetComponent<Text>().text = BetTypeSystem(btnType - 701);
        }
    }

    void ShowComputeExpression(bool isShow, double discNum = 0.0f) {
        HideComputeExpression(isShow, discNum);
    }

    //只是下注显示的时候调计算公式
    void ComputeExpression(float discNum, int inputNum) {
        // The discount rate is applied to the multiplied stake. If the odds are negative, the base
        // becomes stake × (1 + |odds|). Example: input 100, multiple 2, discNum 500, oddsO -0.5
        // gives a base of 300, discN 15 and subtoN 285. With odds 0.9 it gives discN 10 and subtoN
        // 190.
        float curInputNum = inputNum * multiple;
        discN = discNum / 10000.0f;
        subtoN = 0.0f;
        
        // Even codes (702, 704) use oddsO. With no type selected, -1 % 2 is -1 in C#, so the oddsN
        // branch runs.
        if (GetBetTypeName() % 2 == 0) {
            if (oddsO < 0.0f) {
                discN = (curInputNum * oddsO * -1 + curInputNum) * discN;
                subtoN = curInputNum * oddsO * -1 + curInputNum - discN;
            } else {
                discN = curInputNum * discN;
                subtoN = curInputNum - discN;
            }
        } else {
            if (oddsN < 0.0f) {
                discN = (curInputNum * oddsN * -1 + curInputNum) * discN;
                subtoN = curInputNum * oddsN * -1 + curInputNum - discN;
            } else {
                discN = curInputNum * discN;
                subtoN = curInputNum - discN;
            }
        }
        txtSubtotal.text = WelrovoUtils.CountByDot((int)subtoN);
        txtDiscount.text = WelrovoUtils.CountByDot((int)discN);
        
        // Discount and subtotal stay hidden behind their placeholder texts until both a type and a
        // nonzero amount exist.
        if (typeLast < 0 || inputNum == 0) {
            transform.Find("TextDis").GetComponent<Text>().enabled = false;
            transform.Find("TextSubtotal").GetComponent<Text>().enabled = false;
            transform.Find("TextDis/Texth").GetComponent<Text>().enabled = true;
            transform.Find("TextSubtotal/Texth").GetComponent<Text>().enabled = true;
        } else {
            transform.Find("TextDis").GetComponent<Text>().enabled = true;
            transform.Find("TextSubtotal").GetComponent<Text>().enabled = true;
            transform.Find("TextDis/Texth").GetComponent<Text>().enabled = false;
            transform.Find("TextSubtotal/Texth").GetComponent<Text>().enabled = false;
            HideComputeExpression(true, discNum / 100f);
        }
    }

    void CalcExpression(float discNum, int inputNum) {
        ComputeExpression(discNum, inputNum);
    }

    //重新加载的时候使用
    void OnDisable() {
        //下注按钮
        for (int i = 0; i < toogleType.Length; i++) {
            int index = i;
            toogleType[i].onClick.RemoveAllListeners();
        }
        //下注
        payBet.onClick.RemoveAllListeners();
    }

    //请求赔率配置数据
    public void SetOddsData(LotteryProto.roomOdds[] oddsRoomInfo) {
        // Even-indexed rows read codes 703/704 and odd-indexed rows read 701/702, matching
        // GetBetTypeName's offsets. If a code appears more than once, its last entry wins.
        if (curItemId%2 == 0)
        {
            Debug.Log("当前为第一个预制体");
            for (int i = 0; i < oddsRoomInfo.Length; i++) {
                if (oddsRoomInfo[i].betType == 703) {
                    oddsN = oddsRoomInfo[i].odds / 10000.0f;
                    WriteAllCoinData.setAllCoinNum(txtOdds[0], oddsRoomInfo[i].odds);
                }else if (oddsRoomInfo[i].betType == 704) {
                    oddsO = oddsRoomInfo[i].odds / 10000.0f;
                    WriteAllCoinData.setAllCoinNum(txtOdds[1], oddsRoomInfo[i].odds);
                }
            }
        }
        else {
            for (int i = 0; i < oddsRoomInfo.Length; i++) {
                if (oddsRoomInfo[i].betType == 701) {
                    oddsN = oddsRoomInfo[i].odds / 10000.0f;
                    WriteAllCoinData.setAllCoinNum(txtOdds[0], oddsRoomInfo[i].odds);
                }else if (oddsRoomInfo[i].betType == 702) {
                    oddsO = oddsRoomInfo[i].odds / 10000.0f;
                    WriteAllCoinData.setAllCoinNum(txtOdds[1], oddsRoomInfo[i].odds);
                }
            }
        }
        // Shrinks the font from the placeholder size of 68 once real numbers are written.
        txtOdds[0].fontSize = 25;
        txtOdds[1].fontSize = 25;
    }

    public void SetOddsInfo(LotteryProto.roomOdds[] oddsRoomInfo) {
        SetOddsData(oddsRoomInfo);
    }

    //设置子项的粘贴倍数
    public void SetBeiShu(int m) {
        multiple = m;
    }

    public void SetMultiple(int m) {
        multiple = m;
    }


    //розрахунок витрат
    public long GetAmounts()
    {
        return (long)subtoN;
    }

    void BtnPayBet() {
        OnChangeBtn(payBet.transform);
    }

    //两行切换
    public void qieHuan()
    {
        // Recomputes from the current amount, or zeroes the display when nothing is typed, for
        // example after odds or the multiple change.
        if (curBet != string.Empty)
        {
            ComputeExpression(curDisNum, int.Parse(curBet));
        }
        else
        {
            ComputeExpression(0.0f, 0);
        }
    }

    public long GetDiscounts()
    {
        return (long)discN;
    }

    public long GetDiscAmount()
    {
        return (long)discN;
    }

    //隐藏折扣和小计
    public void ResetComputeText() {
        // Puts the placeholders back, then hides the detail widgets through
        // HideComputeExpression(false).
        transform.Find("TextDis").GetComponent<Text>().enabled = false;
        transform.Find("TextSubtotal").GetComponent<Text>().enabled = false;
        transform.Find("TextDis/Texth").GetComponent<Text>().enabled = true;
        transform.Find("TextSubtotal/Texth").GetComponent<Text>().enabled = true;
        HideComputeExpression(false);
    }

    public void HideComputeText() {
        ResetComputeText();
    }

    //取消当前按钮的选中状态
    public void ResetCurBtn() {
        // Only resets curBtn when one is set. The placeholder text returns only on the bet button
        // while no amount is typed.
        if (curBtn != null) {
            StopCoroutine("LoopFlash");
            curBtn.transform.Find("ImageBg").gameObject.SetActive(false);
            if (curBet == string.Empty && curBtn.name == "ButtonBet") {
                curBtn.transform.Find("TextS").gameObject.SetActive(false);
                curBtn.transform.Find("Texth").gameObject.SetActive(true);
            }
            curBtn = null;
        }
    }

    public void CancelCurBtn() {
        ResetCurBtn();
    }

    /// <summary>
    /// Same reset as ClearPlayerSelect except that LoopFlash is not stopped here.
    /// </summary>
    public void ClearSelect() {
        for (int i = 0; i < toogleType.Length; i++) {
            toogleType[i].transform.Find("Image").gameObject.SetActive(false);
        }
        payBet.transform.Find("ImageBg").gameObject.SetActive(false);
        payBet.transform.Find("TextS").gameObject.SetActive(false);
        payBet.transform.Find("TextNum").gameObject.SetActive(false);
        payBet.transform.Find("Texth").gameObject.SetActive(true);

        ResetComputeText();
        curBtn             = null;
        curBet             = string.Empty;
        typeLast           = -1;
        discN              = 0.0f;
        subtoN             = 0.0f;
    }

}
