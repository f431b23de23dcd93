/*
 * Drives one row of a four-digit lottery bet slip, made of four digit buttons and one stake
 * button. Selecting a button highlights it and flashes a placeholder until a value arrives through
 * TopNumText for digits or InputSecBtn for stake keys. Each digit change sorts the filled
 * positions into a bet type and a discount rate (typeT), and stake or digit changes refresh the
 * discount and subtotal texts (BtnOdd). SelectNum packs the row into a oneBet message. curBtn,
 * index, numBet and curBet are shared by all methods, so a button must be selected before
 * TopNumText, ClackNum or CacManSend run.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using LotteryProto;

public class Game1Item : MonoBehaviour
{
    //num按钮

    [SerializeField] Button[] numsBtn;
    [SerializeField] Text txtType;
    [SerializeField] Text txtOdds;
    [SerializeField] Text txtDiscount;
    [SerializeField] Text txtSubtotal;
    [SerializeField] Button payBet;

    /// <summary>
    /// Set by ShowDis; shown as a 1-based title and passed to hideTex when a button is selected.
    /// </summary>
    private int curItemId;
    /// <summary>
    /// Position of the last selected digit button; TopBoardResfh sets it back to -1, while
    /// BetBtnSelect leaves it unchanged.
    /// </summary>
    private int index = -1;
    private bool openFlash = false;
    /// <summary>
    /// Highlighted button, or null when nothing is selected.
    /// </summary>
    private GameObject curBtn = null;
    private int curLuckNum = 0;//起始数字
    private int numType = 0;//每个borad的type
    /// <summary>
    /// Discount rate in units of 1/10000, as BtnOdd divides it by 10000f, so 1500 means 15%.
    /// </summary>
    private float curDisNum;
    private int stopLucklyNum;
    private int multiple; //倍数

    private int[] numBet = new int[] { -1, -1, -1, -1 };//保存每个子类的num1,2,3,4 -1是没数字(代表没开奖数字) >-1记录数字
    /// <summary>
    /// Stake digits as text: at most four digits, no leading zero, empty when no stake is entered.
    /// </summary>
    private string curBet = string.Empty;

    private int targetLuckNum = 9;
    /// <summary>
    /// Replaced by SetDisc; typeT reads its disc_4d, disc_3d and disc_2d rates.
    /// </summary>
    private roomDisc discT = new roomDisc();


    public void SetDisc(roomDisc a) {
        discT = a;
    }

    void OnEnable() {
        for (int i = 0; i < 4; i++)
        {
            // Copies the loop variable so each listener keeps its own position; capturing i
            // directly would give every listener the final value 4.
            int Iy = i;
            numsBtn[i].onClick.AddListener(delegate { NumBtnSelect(numsBtn[Iy].transform, Iy); });
		}
		// OnDisable removes all listeners, so enabling the row again does not stack duplicate
		// handlers.
		payBet.onClick.AddListener (payBetBtn);
    }

    void OnDisable() {
        for (int i = 0; i < 4; i++)
        {
			numsBtn[i].onClick.RemoveAllListeners ();
		}
		payBet.onClick.RemoveAllListeners ();
    }

    void Start() {
    }

    void NumBtnSelect(Transform btnT, int t){
        UIGame40Root.GetInstance().btnData = UIGame40Root.BtnData.num;
        BtnSelect(btnT);
        // index and curBtn are set after BtnSelect, because BtnSelect still needs the previous
        // button and its position.
        index = t;
        curBtn = btnT.gameObject;
        if (numBet[t] != -1)
        {
            btnT.Find("TextS").gameObject.SetActive(false);
            btnT.Find("TextNum").gameObject.SetActive(true);
        }
        else {
            // Started by name so every StopCoroutine("LoopFlash") call can halt the flashing.
            StartCoroutine("LoopFlash");
            btnT.Find("TextNum").gameObject.SetActive(false);
        }
    }

    public void SetMultiple(int ous) {
        multiple = ous;
    }

	void BetBtnSelect(Transform btnT){
        UIGame40Root.GetInstance().btnData = UIGame40Root.BtnData.bet;
        BtnSelect(btnT);
        curBtn = btnT.gameObject;
        if (curBet != string.Empty)
        {
            btnT.Find("TextS").gameObject.SetActive(false);
            btnT.Find("TextNum").gameObject.SetActive(true);
        }
        else {
            StartCoroutine("LoopFlash");
            btnT.Find("TextNum").gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Asks the digit animation to move from the current digit (0 when empty) to olsn. If both are
    /// equal, olsn is moved so the target always differs: 0 becomes 1, 9 becomes 0, any other value
    /// goes up by one, so 5 after 5 becomes 6. Needs a selected digit button, since it reads
    /// numBet[index] and curBtn.
    /// </summary>
    public void ClackNum(int olsn) {
        int t = 0;
        if (numBet[index] != -1)
        {
            t = numBet[index];
        }
        if (t == olsn)
        {
            if (olsn == 0)
            {
                olsn = 1;
            }
            else if (olsn == 9)
            {
                olsn = 0;
            }
            else
            {
                olsn++;
            }
        }
        stopLucklyNum = olsn;
        curBtn.transform.Find("GameObject").GetComponent<CalendarAni>().ClackSeat(t, olsn);
    }

    /// <summary>
    /// Stake times multiple, e.g. curBet "250" with multiple 2 gives 500; 0 when no stake is
    /// entered.
    /// </summary>
    public long GetBetJetton() {
        if (curBet == string.Empty)
        {
            return 0;
        }
        Debug.Log("当前倍数为:" + multiple + "当前签署为： " + long.Parse(curBet) * multiple);
        return long.Parse(curBet) * multiple;
    }

    public int[] GetNumBet() {
        // Arrays are reference types, so callers receive the live array and any change they make
        // alters this row.
        return numBet;
    }

    public void ShowDis(int data)
    {
        curItemId = data;
        // The 0-based id is shown 1-based, e.g. 2 becomes "3.".
        transform.Find("TextTitle").GetComponent<Text>().text = (curItemId + 1)  + ".";
    }
    IEnumerator LoopFlash()
    {
        // Shows TextS for 0.7 s, hides it for 0.7 s, then starts a fresh copy of itself, so it
        // flashes until stopped by name.
        curBtn.transform.Find("TextS").gameObject.SetActive(true);
        yield return new WaitForSeconds(0.7f);
        curBtn.transform.Find("TextS").gameObject.SetActive(false);
        yield return new WaitForSeconds(0.7f);
        StartCoroutine("LoopFlash");
    }

    void Update()
    {
    }

    //typeT显示赔率
    void typeT()
    {
        // Classifies the filled positions: all four give 4D (type 1), 1-3 give 3D (2), 2-3 give 2D
        // Rear (5), 1-2 give 2D Middle (4), and 0-1 give 2D Front (3). Any other partial pattern,
        // such as position 0 alone or 0 and 2, stays "N/A" with type -1.
        string str = "N/A";
        numType = 0;
        curDisNum = 0;
        // The OK button is enabled first and disabled only for an invalid partial pattern.
        UIGame40Root.GetInstance().okBtn(true);
        if (numBet[3] != -1 && numBet[2] != -1 && numBet[1] != -1 && numBet[0] != -1)
        {
            str = "4D";
            numType = 1;
            curDisNum = discT.disc_4d;
        }
        else if (numBet[3] != -1 && numBet[2] != -1 && numBet[1] != -1 && numBet[0] == -1)
        {
            str = "3D";
            numType = 2;
            curDisNum = discT.disc_3d;
        }
        else if (numBet[3] != -1 && numBet[2] != -1 && numBet[1] == -1 && numBet[0] == -1)
        {
            str = "2D Rear";
            numType = 5;
            curDisNum = discT.disc_2d;
        }
        else if (numBet[3] == -1 && numBet[2] != -1 && numBet[1] != -1 && numBet[0] == -1)
        {
            str = "2D Middle";
            numType = 4;
            curDisNum = discT.disc_2d;
        }
        else if (numBet[3] == -1 && numBet[2] == -1 && numBet[1] != -1 && numBet[0] != -1)
        {
            str = "2D Front";
            numType = 3;
            curDisNum = discT.disc_2d;
        }
        else
        {
            // With no digit filled, the type text goes back to its placeholder and the method
            // returns, leaving numType at 0 and the discount texts as they are.
            if (numBet[0] == -1 && numBet[1] == -1 && numBet[2] == -1 && numBet[3] == -1)
            {
                txtType.GetComponent<Text>().enabled = false;
                txtType.transform.Find("Texth").gameObject.SetActive(true);
                return;
            }
            else
            {
                UIGame40Root.GetInstance().okBtn(false);
            }
        }
        if (str == "N/A")
        {
            numType = -1;
        }

        // Discount and subtotal need a stake, so they refresh only once one is entered.
        if (curBet != string.Empty)
        {
            BtnOdd(curDisNum, long.Parse(curBet));
        }

        txtType.GetComponent<Text>().enabled = true;
        txtType.transform.Find("Texth").gameObject.SetActive(false);
        txtType.text = str;
    }
    #region payBet 可变输入框
    //payBet赔率预览
	public void TopNumGO(){
		txtOdds.GetComponent<Text> ().enabled = false;
        txtOdds.transform.Find("TextOdds2").gameObject.SetActive(false);
        txtOdds.transform.Find("TextOdds3").gameObject.SetActive(false);
        txtOdds.transform.Find("Texth").gameObject.SetActive(true);
        transform.Find("TextDis").GetComponent<Text>().enabled = false;
        transform.Find("TextSubtotal").GetComponent<Text>().enabled = false;
        transform.Find("TextDis/Texth").GetComponent<Text>().enabled = true;
        transform.Find("TextSubtotal/Texth").GetComponent<Text>().enabled = true;
    }
    //initboard时候初始化
    public void ResetNum() {
        // Clears the stake and all four digits, restoring placeholders on every button and on the
        // type, odds and stake texts.
        curBet = string.Empty;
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
        TopNumGO();
    }

    //计算方式
    //BoardTxtOdd
    void BtnOdd(float curDisNum, long a)
    {
        // Total is a times multiple, and the discount is total times curDisNum/10000. For a=100,
        // multiple=2 and curDisNum=1500: total 200, discount 30, subtotal 170. The long casts drop
        // any fraction.
        txtSubtotal.text = WelrovoUtils.CountByDot((long)(a * multiple - (a * multiple * (curDisNum / 10000f))));
        txtDiscount.text = WelrovoUtils.CountByDot((long)(a * multiple * (curDisNum / 10000f)));
		// The texts are still written, but with a zero rate or zero stake only the placeholders
		// are shown.
		if (curDisNum == 0||a==0) {
			transform.Find ("TextDis").GetComponent<Text> ().enabled = false;
			transform.Find ("TextSubtotal").GetComponent<Text> ().enabled = false;
			transform.Find ("TextDis/Texth").GetComponent<Text> ().enabled = true;
			transform.Find ("TextSubtotal/Texth").GetComponent<Text> ().enabled = true;

		} else {
			transform.Find ("TextDis").GetComponent<Text> ().enabled = true;
			transform.Find ("TextSubtotal").GetComponent<Text> ().enabled = true;
			transform.Find ("TextDis/Texth").GetComponent<Text> ().enabled = false;
			transform.Find ("TextSubtotal/Texth").GetComponent<Text> ().enabled = false;

		}
    }


    void BtnSelect(Transform transf)
    {
        // Stops any flashing, hides the root's shared panels and highlights the new button.
        StopCoroutine("LoopFlash");
        UIGame40Root.GetInstance().hide();
        UIGame40Root.GetInstance().hideHead();
        UIGame40Root.GetInstance().hideTex(curItemId);
        transf.Find("ImageBg").gameObject.SetActive(true);
        transf.Find("Texth").gameObject.SetActive(false);

        // Callers assign curBtn after this call, so here curBtn is still the previously selected
        // button.
        if (curBtn != transf.gameObject)
        {
            if (curBtn != null)
            {
                curBtn.transform.Find("ImageBg").gameObject.SetActive(false);
                if (curBtn.name == "ButtonBet")
                {
                    TopStaScoreIconT(false);
                    Debug.Log("上一个按钮是钱");
                }
                else
                {
                    // For a previous digit button, TopStaScoreIconT reads numBet[index], which
                    // still refers to that button because index is updated only after this call.
                    TopStaScoreIconT(true);
                    Debug.Log("上一个按钮是数字");
                }
            }
        }
    }

    //top数字改变
    public void TopNumText(int t)
    {
        if (curBtn != null)
        {
            StopCoroutine("LoopFlash");
            // A value of -1 clears the position and restarts the flashing placeholder; typeT then
            // reclassifies the row.
            numBet[index] = t;
            if (t != -1)
            {
                curBtn.transform.Find("TextNum").GetComponent<Text>().text = t.ToString();
                curBtn.transform.Find("TextS").gameObject.SetActive(false);
                curBtn.transform.Find("TextNum").gameObject.SetActive(true);
            }
            else
            {
                curBtn.transform.Find("TextNum").gameObject.SetActive(false);
                StartCoroutine("LoopFlash");
            }
            typeT();
        }
    }

    //top赔率改变
    public void TopStaScoreIcon(int s)
    {
        // WriteCoinTxt writes s into txtOdds before the value is made visible.
        WriteAllCoinData.WriteCoinTxt(txtOdds, s);

        txtOdds.GetComponent<Text>().enabled = true;
        txtOdds.transform.Find("Texth").gameObject.SetActive(false);
    }

    void TopStaScoreIconT(bool bss)
    {
        // true means the previous button was a digit button and its digit decides the placeholder;
        // false means the stake button and curBet decides it.
        if (bss)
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

    //点击按钮
    void payBetBtn()
    {
        BetBtnSelect(payBet.transform);
    }



    //输入框数字
    public void InputSecBtn(int inum)
    {
        // -1 acts as backspace. Otherwise a digit is appended only while the stake is shorter than
        // four digits, and a first digit of 0 is ignored. Example: "12" plus 3 gives "123", while
        // "1234" plus 5 stays "1234".
        if (inum == -1)
        {
            if (curBet != string.Empty)
            {
                curBet = curBet.Substring(0, curBet.Length - 1);
            }
        }
        else
        {
            if (curBet == string.Empty && inum != 0 && curBet.Length < 4)
            {
                curBet += inum;
            }
            else if (curBet != string.Empty && curBet.Length < 4)
            {
                curBet += inum;
            }
        }

        if (curBtn != null)
        {
            StopCoroutine("LoopFlash");
            // An empty stake is passed as 0, which brings back the discount and subtotal
            // placeholders.
            BtnOdd(curDisNum, curBet == string.Empty ? 0 : long.Parse(curBet));
            if (curBet != string.Empty)
            {
                curBtn.transform.Find("TextNum").GetComponent<Text>().text = curBet;
                curBtn.transform.Find("TextS").gameObject.SetActive(false);
                curBtn.transform.Find("TextNum").gameObject.SetActive(true);
            }
            else
            {
                curBtn.transform.Find("TextNum").gameObject.SetActive(false);
                StartCoroutine("LoopFlash");
            }
        }
    }



    //确定小人转动
    public void CacManSend()
    {
        // Uses the selected button, so curBtn must not be null.
        curBtn.transform.Find("GameObject").GetComponent<CalendarAni>().JiSuan();
    }



    //从新计算
    public void TopBoardResfh()
    {
        // Ends the selection: removes the highlight, restores the placeholder if the button has no
        // value, and clears index and curBtn.
        if (curBtn != null)
        {
            StopCoroutine("LoopFlash");
            curBtn.transform.Find("ImageBg").gameObject.SetActive(false);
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
            index = -1;
            curBtn = null;
        }
    }



    //当前下在了哪个数字
    public oneBet SelectNum()
    {
        oneBet betData = new oneBet();
        betData.countryType = UIGame40Root.GetInstance().curCountryId;
        // Game ids of 4 or more are sent as roomType; for lower ids speace4D is sent instead.
        if (UIGame40Root.GetInstance().curGameId >= 4)
        {
            betData.roomType = UIGame40Root.GetInstance().curGameId;
        }
        else
        {
            betData.roomType = UIGame40Root.GetInstance().speace4D;
        }
        if (UIGame40Root.GetInstance().speace4D == 1)
        {
            // When speace4D is not 1, the bet type is shifted by 20, e.g. 3D becomes 22.
            betData.betType = numType;
        }
        else {
            betData.betType = numType + 20;
        }
        string str = string.Empty;
        // Joins the filled digits in position order, so {-1,3,0,7} gives "307".
        for (int i = 0; i < numBet.Length; i++)
        {
            if (numBet[i] != -1)
            {
                str += numBet[i].ToString();
            }
        }
        betData.betNumber = str;
        // long.Parse throws a FormatException on an empty string, so a stake must be entered
        // before this runs.
        betData.betJetton = long.Parse(curBet) * multiple;
        betData.betType_2 = 0;
        // Same discount formula as BtnOdd, so the amount sent matches the subtotal shown.
        betData.betActualJetton = (long)(long.Parse(curBet) * multiple - (long.Parse(curBet) * multiple * (curDisNum / 10000f)));
		return betData;
    }

    //当前下在了哪个个数类型
    public int ReturnType()
    {
        // -1 marks an invalid pattern, and 0 means no digit is filled or typeT has not run yet.
        return numType;
    }
    #endregion
}
