/*
 * Drives an entry panel for single-digit bets: four slot buttons each take one digit, a stake
 * button takes an amount typed on a shared keypad, and finished entries go into a fixed row of
 * slip objects. Callbacks from UIGame40Root (digit picker, keypad, amount roll, mask) arrive
 * through the __On overrides. These update numBet and curBet, then redraw the type label and odds
 * through WriteNormbetData and WriteOdds. curBtn and index track the focused button and are read
 * by the digit, keypad and animation handlers, so a button must be clicked before those inputs
 * arrive. Added bets collect in bets until __OnSubmitBet sends them all as one JSON message.
 */
#pragma warning disable 108,114
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using System.Collections.Generic;

public class AddToSlipJituGame : GameIDManager {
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

	private string curBet = string.Empty;
	/// <summary>
	/// Slot of the focused number button (0 to 3), or -1 when none has focus; clicking the stake
	/// button leaves it unchanged.
	/// </summary>
	private int index = -1;
	/// <summary>
	/// One entry per number button, with -1 meaning no digit chosen for that slot.
	/// </summary>
	private int[] numBet = new int[] { -1, -1, -1, -1 };
	/// <summary>
	/// Chosen digits joined in slot order, for example "7" when only slot 2 holds 7.
	/// </summary>
	private string betNum = string.Empty;
	private GameObject curBtn;
	private List<LotteryProto.oneBet> bets = new List<LotteryProto.oneBet>();
	/// <summary>
	/// Bet type derived from the first filled slot (101 to 104), or -1 when no slot is filled;
	/// WriteOdds only shows odds when it is above zero.
	/// </summary>
	private int numType = 0;
	private LotteryProto.roomDisc discT = new LotteryProto.roomDisc();
	private float curDisNum = 0;
	private LotteryProto.oneRoom roomDatas = new LotteryProto.oneRoom();
	private int multiple = 0;
	private int minCoin = 0;
	private int maxCoin = 0;
	private List<LotteryProto.roomOdds> oddsT = new List<LotteryProto.roomOdds>();
    /// <summary>
    /// Starts with no slips, no bets and every button in its hint state.
    /// </summary>
    private new void Start()
    {
		__OnLineClear();
    }

    /// <summary>
    /// 清空数据并删除金额
    /// </summary>
    public override void __OnLineClear()
	{
		// Unlike OnClear, this also hides every slip and empties the bet list.
		for (int i = 0; i < objSlip.Length; i++)
		{
			objSlip[i].gameObject.SetActive(false);
		}
		bets.Clear();
		OnClear();
	}
    public override void __OnRoomDataInit(LotteryProto.oneRoom a)
    {
		roomDatas = a;
		// Entered stakes are multiplied by this before the min/max check, so a stake of 50 with
		// multiple 10 counts as 500.
		multiple = a.multiple;
		txtMultiple.text = "(x" + a.multiple.ToString() + ")";
		txtMultiple1.text = "(x" + a.multiple.ToString() + ")";
		minCoin = a.minBet;
		maxCoin = a.maxBet;
		discT = a.disc;
		for (int i = 0; i < a.odds.Length; i++)
		{
			oddsT.Add(a.odds[i]);
		}
		
	}
	
	 /// <summary>
	 /// Copying i into a local gives each listener its own slot number; capturing the loop variable
	 /// directly would hand every button the final value.
	 /// </summary>
	 private void OnEnable()
		{
			for (int i = 0; i < 4; i++)
			{
				int index = i;
				numsBtn[i].onClick.AddListener(delegate { OnClickNumButton(numsBtn[index].transform, index); });
			}
			payBet.onClick.AddListener(OnPayBetClickButton);
			for (int i = 0; i < objSlip.Length; i++)
			{
				objSlip[i].GetComponent<GameSlipItem>().SetIndex(i);
				objSlip[i].GetComponent<GameSlipItem>().SetCallBack(OnGameSlipClick);
			}
			mask.onClick.AddListener(__OnLineInput);
		}
		
		/// <summary>
		/// Number and pay buttons lose all their listeners, while the mask loses only the one added
		/// in OnEnable.
		/// </summary>
		private void OnDisable()
		{
			for (int i = 0; i < 4; i++)
			{
				numsBtn[i].onClick.RemoveAllListeners();
			}
			payBet.onClick.RemoveAllListeners();
			for (int i = 0; i < objSlip.Length; i++)
			{
				objSlip[i].GetComponent<GameSlipItem>().UnSetCallBack(OnGameSlipClick);
			}

			mask.onClick.RemoveListener(__OnLineInput);
		}
		


	/// <summary>
	/// Runs when the mask is clicked: the keyboard mask is hidden and the focused button is
	/// returned to its idle look.
	/// </summary>
	public override void __OnLineInput()
	{
		Debug.Log("退出按钮状态");
		UIGame40Root.GetInstance().HideMask();
		OnExitBetAnim();
	}
	/// <summary>
	/// 点击继续选择赔率按钮操作
	/// </summary>
	public override void CloseOddsValue()
	{
		lastAmountAni.GetComponent<LastAmountManager>().HidenObj();
	}

	/// <summary>
	/// 滚动到的上次金额作为下注额度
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
	/// 显示上一注金额动画
	/// </summary>
	public override void OnClickLastAmount()
	{
		if (bets.Count > 0)
		{
			lastAmountAni.gameObject.SetActive(true);
			// The stored amount includes the room multiple, so dividing restores the typed stake,
			// for example 5000 / 10 = 500.
			long lastAmount = bets[bets.Count - 1].betJetton / roomDatas.multiple;
			int curAmount = 0;
			// Only the trailing digits of a typed stake that match the last amount's length are
			// kept as the roll's start value: "12345" against 500 drops two digits and starts at
			// 345.
			if (curBet != string.Empty)
			{
				if (lastAmount.ToString().Length >= curBet.Length)
				{
					curAmount = int.Parse(curBet);
				}
				else
				{
					curAmount = int.Parse(curBet.Remove(0, curBet.Length - lastAmount.ToString().Length));
				}
			}
			// Emptied so that __OnChipSelect can take the rolled amount.
			curBet = string.Empty;
			lastAmountAni.GetComponent<LastAmountManager>().SetPosAndValue(lastAmount.ToString().Length, curAmount, (int)lastAmount);
		}
	}

	/// <summary>
	/// 写入赔率到屏幕上
	/// </summary>
	private void WriteOdds(string a, string b)
	{
		// Odds are shown only when a slot holds a digit and a stake has been typed; otherwise the
		// labels and the cancel control are hidden.
		if (numType > 0 && b != string.Empty)
		{
			var tempOdd = UIGame40Root.GetInstance().SeekRoomOdds(numType, 3);
			WriteAllCoinData.WriteCoinData(odds[0], tempOdd.odds);
			double num = UIGame40Root.GetInstance().SeekMoneyOdds(numType, a);

			// A nonzero per-digit value replaces the room odds and is scaled by 10000 before
			// writing, so 1.85 is written as 18500.
			if (num != 0)
			{
				WriteAllCoinData.WriteCoinData(odds[0], (int)(num * 10000));
			}

			odds[0].fontSize = 60;
			SetOddsDisplay(true);
			disc.text = discT.disc_normal / 100 + "%";
			UIGame40Root.GetInstance().IsCancleActive(true);
		}
		else
		{
			SetOddsDisplay(false);
			UIGame40Root.GetInstance().IsCancleActive(false);
		}
		
	}
	private void WriteNormbetData()
	{
		string numBetText = "N/A";
		betNum = string.Empty;
		numType = 0;
		UIGame40Root.GetInstance().ClearRecord(true);
		// Only the first filled slot decides the type, checked in button order; __OnLine masks the
		// other buttons once one digit is set.
		if (numBet[0] != -1)
		{
			numBetText = "As";
			numType = 101;
		}
		else if (numBet[1] != -1)
		{
			numBetText = "Kop";
			numType = 102;
		}
		else if (numBet[2] != -1)
		{
			numBetText = RenteZo<LocManager>.GetInstance().GetText( LotteryTextId.KEY_GAMETYPE_Head);
			numType = 103;
		}
		else if (numBet[3] != -1)
		{
			numBetText = RenteZo<LocManager>.GetInstance().GetText( LotteryTextId.KEY_GAMETYPE_Tail);
			numType = 104;
		}

		if (numBetText == "N/A")
		{
			numType = -1;
		}
		else
		{
			// Every filled slot is appended, so betNum holds the digits in slot order.
			for (int i = 0; i < numBet.Length; i++)
			{
				if (numBet[i] != -1)
				{
					betNum += numBet[i];
				}
			}
		}

		WriteOdds(betNum, curBet);

		txtType.text = numBetText;
	}
	
    public override void __OnSubmitBet() {
        
		RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(BanderADuQSoundId.BANDERADuQ_UICLICK));
        // Every bet still in the list is sent in a single message, and the wait page stays up
        // until something else closes it.
        string tsb = JsonUtility.ToJson(new LotteryProto.CS_SUBS_SEND_BET() { betLists = bets.ToArray() });
        UIManager.ShowPage(UIManager.WaitTipsPage_PATH, false);
        UIManager.SendGameMessage(ServerCmd.CMD_GAME_MESSAGE, "40", 1, tsb);
	}

	/// <summary>
	/// 写入当前下注到空的下注单
	/// </summary>
	public override void OnClickBet()
	{
		Debug.Log("写入当前的预制体数据");
		// A last-amount roll still shown hands its amount on as the stake and goes away.
		if (lastAmountAni.activeSelf)
		{
			CloseOddsValue();
		}
		// The entry goes into the first hidden slip, so slips fill left to right; if all are
		// visible, nothing is added, but the entry is still cleared.
		for (int i = 0; i < objSlip.Length; i++)
		{
			if (!objSlip[i].gameObject.activeSelf)
			{
				// The limit applies to the stake times the room multiple: with multiple 10, min
				// 100 and max 5000, stakes from 10 to 500 pass. On failure the method returns
				// early and keeps the current entry.
				if (long.Parse(curBet) * multiple < minCoin || long.Parse(curBet) * multiple > maxCoin)
				{
					string tips = string.Concat(new object[] { "The bet Number must be >= ", minCoin, " and <= ", maxCoin });
					UIGame40Root.GetInstance().ShowTips(tips);
					return;
				}
				bets.Add(UIGame40Root.GetInstance().CreateBet(roomDatas, betNum, curBet, numType, 0));
				objSlip[i].GetComponent<GameSlipItem>().InitSubData(UIGame40Root.GetInstance().CreateBet(roomDatas, betNum, curBet, numType, 0), 3);
				break;
			}
		}
		UIGame40Root.GetInstance().HideMask();
		OnClear();
		UIGame40Root.GetInstance().WriteAllJetton(allJetton, bets);
	}

	/// <summary>
	/// 删除下注单
	/// </summary>
	private void OnGameSlipClick(int slipIndex)
	{
		if (bets.Count > 0)
		{
			// Every slip is hidden and then refilled from the list, so the remaining bets stay
			// packed from the first slip in their new order.
			bets.RemoveAt(slipIndex);
			for (int i = 0; i < 10; i++)
			{
				objSlip[i].gameObject.SetActive(false);
			}
			for (int i = 0; i < bets.Count; i++)
			{
				objSlip[i].GetComponent<GameSlipItem>().InitSubData(bets[i], 3);
			}
			UIGame40Root.GetInstance().WriteAllJetton(allJetton, bets);
		}
		else
		{
			allJetton.SetActive(false);
		}
	}

    #region  正常下注处理
    /// <summary>
    /// 数字按钮点击操作
    /// </summary>
    /// <param name="numText"></param>
    /// <param name="btnType"></param>
    private void OnClickNumButton(Transform numText, int btnType)
    {
		// BaseClickDate runs before index and curBtn change, so it still sees the previously
		// focused button and its slot.
		UIGame40Root.GetInstance().btnData = UIGame40Root.BtnData.num;
		BaseClickDate(numText);
        index = btnType;
        curBtn = numText.gameObject;
        // A slot that already has a digit shows it; an empty slot blinks its placeholder until a
        // digit arrives.
        if (numBet[btnType] != -1)
        {
            numText.Find("TextS").gameObject.SetActive(false);
            numText.Find("TextNum").gameObject.SetActive(true);
        }
        else
        {
            
			StartCoroutine("LoopFlash");
            numText.Find("TextNum").gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Blinks the focused button's placeholder every 0.7 seconds by starting itself again at the
    /// end. It is always started by name so StopCoroutine("LoopFlash") can end it.
    /// </summary>
    IEnumerator LoopFlash()
    {
        curBtn.transform.Find("TextS").gameObject.SetActive(true);

		yield return new WaitForSeconds(0.7f);
		curBtn.transform.Find("TextS").gameObject.SetActive(false);
		yield return new WaitForSeconds(0.7f);
		StartCoroutine("LoopFlash");

	}

	/// <summary>
	/// 改变金额按钮操作
	/// </summary>
	/// <param name="numText"></param>
	private void OnClickNumButton(Transform numText)
	{
		// Same flow as the number-button overload, but for the stake: the shown state depends on
		// curBet instead of numBet.
		UIGame40Root.GetInstance().btnData = UIGame40Root.BtnData.bet;
		BaseClickDate(numText);

		curBtn = numText.gameObject;
		if (curBet != string.Empty)
		{
			numText.Find("TextS").gameObject.SetActive(false);
			numText.Find("TextNum").gameObject.SetActive(true);
		}
		else
		{
			StartCoroutine("LoopFlash");
			numText.Find("TextNum").gameObject.SetActive(false);
		}
	}

	private void OnPayBetClickButton()
	{
		OnClickNumButton(payBet.transform);
	}

	/// <summary>
	/// 按钮点击的公共处理
	/// </summary>
	private void BaseClickDate(Transform btn)
	{
		// Ends any blink left on the previously focused button before focus moves.
		StopCoroutine("LoopFlash");
		UIGame40Root.GetInstance().HideAllPanel();
		UIGame40Root.GetInstance().ShowKeyboard();
		if (bets.Count > 0)
		{
			UIGame40Root.GetInstance().isPutmoney(true);
		}
		else
		{
			UIGame40Root.GetInstance().isPutmoney(false);
		}
		btn.Find("ImageBg").gameObject.SetActive(true);
		btn.Find("Texth").gameObject.SetActive(false);
		// The old button is un-highlighted, and its hint label is restored only if it still holds
		// no value: the stake button is judged by curBet, a number button by numBet[index].
		if (curBtn != btn.gameObject && curBtn != null)
		{
			curBtn.transform.Find("ImageBg").gameObject.SetActive(false);
			if (curBtn.name == "ButtonBet")
			{
				ToggleActivie(false);
				Debug.Log("上一个按钮是钱");
			}
			else
			{
				ToggleActivie(true);
				Debug.Log("上一个按钮是数字");
			}
		}
	}

	/// <summary>
	/// 点击支付按钮后设置金额显示状态
	/// </summary>
	/// <param name="a"></param>
	private void SetOddsDisplay(bool a)
	{
		txtType.gameObject.SetActive(a);
		odds[0].gameObject.SetActive(a);
		disc.gameObject.SetActive(a);
	}

	#endregion

	#region  选金额弹窗点击处理


	/// <summary>
	/// 选择金额界面写入下注额度,并且调整相关数值
	/// </summary>
	/// <param name="a"></param>
	public override void __OnLine(int a)
    {
        if (curBtn != null)
        {
            StopCoroutine("LoopFlash");
            // Passing -1 clears the slot and reopens all four number buttons.
            numBet[index] = a;
            if (a != -1)
            {
                curBtn.transform.Find("TextNum").GetComponent<Text>().text = a.ToString();
                curBtn.transform.Find("TextS").gameObject.SetActive(false);
                curBtn.transform.Find("TextNum").gameObject.SetActive(true);
                // After a digit is set, focus moves on to the stake button, and the other three
                // number buttons are masked and disabled so only one slot can be filled.
                OnClickNumButton(payBet.transform);
                for (int i = 0; i < 4; i++)
                {
                    if (i != index)
                    {
                        numsBtn[i].transform.Find("ImageMask").gameObject.SetActive(true);
                        numsBtn[i].GetComponent<Button>().enabled = false;
                    }
                }
            }
            else
            {
                curBtn.transform.Find("TextNum").gameObject.SetActive(false);
                StartCoroutine("LoopFlash");
                for (int i = 0; i < 4; i++)
                {
                    numsBtn[i].transform.Find("ImageMask").gameObject.SetActive(false);
                    numsBtn[i].GetComponent<Button>().enabled = true;
                }
            }
            WriteNormbetData();
        }
    }

	/// <summary>
	/// 播放数字翻页动画
	/// </summary>
	public override void __OnRandomNumber(int a)
	{
		int curNum = 0;
		if (numBet[index] != -1)
		{
			curNum = numBet[index];
		}
		// The animation always gets a target different from the current digit: a repeat of 5
		// becomes 6, 9 wraps to 0, and 0 becomes 1. An empty slot counts as 0.
		if (curNum == a)
		{
			if (a == 0)
			{
				a = 1;
			}
			else if (a == 9)
			{
				a = 0;
			}
			else
			{
				a++;
			}
		}
		curBtn.transform.Find("GameObject").GetComponent<CalendarAni>().PlayAni(curNum, a);
	}

	/// <summary>
	/// 停止数字翻页动画
	/// </summary>
	public override void StopCalendarAni()
	{
		curBtn.transform.Find("GameObject").GetComponent<CalendarAni>().StopAni();
	}
    #endregion


    #region  退出正常下注重置按钮处理
    private void OnExitBetAnim()
	{
		if(curBtn != null)
		{
			StopCoroutine("LoopFlash");
			curBtn.transform.Find("ImageBg").gameObject.SetActive(false);
			// The hint label returns only for a number slot left without a digit, or for the stake
			// button left without an amount.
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
			// Clearing focus means later digit or keypad input is ignored until a button is
			// clicked again.
			index = -1;
			curBtn = null;
		}
	}

	/// <summary>
	/// 正常下注操作点击支付按钮清空状态数据
	/// </summary>
	private void OnClear()
	{
		StopCoroutine("LoopFlash");
		betNum = string.Empty;
		curBet = string.Empty;
		numType = -1;
		SetOddsDisplay(false);
		for (int i = 0; i < numsBtn.Length; i++)
		{
			numsBtn[i].transform.Find("Texth").gameObject.SetActive(true);
			numsBtn[i].transform.Find("TextNum").gameObject.SetActive(false);
			numsBtn[i].transform.Find("ImageBg").gameObject.SetActive(false);
			numsBtn[i].transform.Find("TextS").gameObject.SetActive(false);
			numsBtn[i].transform.Find("ImageMask").gameObject.SetActive(false);
			numsBtn[i].GetComponent<Button>().enabled = true;
		}
		numBet = new int[] { -1, -1, -1, -1 };
		payBet.transform.Find("Texth").gameObject.SetActive(true);
		payBet.transform.Find("TextNum").gameObject.SetActive(false);
		payBet.transform.Find("ImageBg").gameObject.SetActive(false);
		payBet.transform.Find("TextS").gameObject.SetActive(false);

		allJetton.SetActive(false);
		curBtn = null;
		index = -1;
		UIGame40Root.GetInstance().isPutmoney(false);
		UIGame40Root.GetInstance().IsCancleActive(false);
		odds[1].gameObject.SetActive(false);
		odds[2].gameObject.SetActive(false);
	}
	
	/// <summary>
	/// 点击其它按钮背景显示与按钮字体显示
	/// </summary>
	/// <param name="t"></param>
	private void ToggleActivie(bool t)
	{
		// True restores a number button from numBet[index], false restores the stake button from
		// curBet. Either way the hint label shows only when no value is held.
		if (t)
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
	/// 点击选择金额界面进行清空金额按钮操作
	/// </summary>
	public override void ClearMoneyText(int a)
    {

		base.ClearMoneyText(a);
	}
    #endregion

    #region  键盘按键处理
    public  override void __OnLineleChange(int btnType)
    {
        // -1 is backspace. A leading 0 is refused, and the length is capped at betCount: with
        // betCount 5, "1234" plus 5 gives "12345", and further digits are dropped.
        if (btnType == -1)
        {
			//backspace
            if (curBet != string.Empty)
            {
                curBet = curBet.Substring(0,curBet.Length-1);
            }
        }
        else if (curBet == string.Empty && btnType != 0 && curBet.Length < UIGame40Root.GetInstance().betCount)
        {
            curBet += btnType;
        }
		else if (curBet != string.Empty && curBet.Length < UIGame40Root.GetInstance().betCount)
		{
			curBet += btnType;
		}
	
		// The focused button shows the typed amount or blinks again once the amount is erased, and
		// the odds are redrawn in both cases.
		if (curBtn != null)
        {
            StopCoroutine("LoopFlash");
            if (curBet != string.Empty)
            {
                WriteOdds(betNum, curBet);
                curBtn.transform.Find("TextNum").GetComponent<Text>().text = curBet;
                curBtn.transform.Find("TextS").gameObject.SetActive(false);
                curBtn.transform.Find("TextNum").gameObject.SetActive(true);
            }
            else
            {
                curBtn.transform.Find("TextNum").gameObject.SetActive(false);
                StartCoroutine("LoopFlash");
                WriteOdds(betNum, curBet);
            }
        }
    }
	
    #endregion
	private void Update()
	{
	}
}
