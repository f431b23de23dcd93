using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One bet row with three digit buttons and a stake button; the number keypad fills the selected
/// button, and the row computes the subtotal and discount and builds the outgoing bet.
/// </summary>
public class Game8Item : MonoBehaviour
{
	[SerializeField]
	private Button[] numsBtn;

	[SerializeField]
	private Text[] txtOdds;

	[SerializeField]
	private Text txtDiscount;

	[SerializeField]
	private Text txtSubtotal;

	[SerializeField]
	private Button payBet;

	/// <summary>
	/// Position (0 to 2) of the last selected digit button, or -1 after Reset, ResetTips or
	/// CancelSelect. ButtonClickBet does not change it.
	/// </summary>
	private int index = -1;

	/// <summary>
	/// The three chosen digits, where -1 means the slot is still empty.
	/// </summary>
	private int[] numBet = new int[3]
	{
		-1,
		-1,
		-1
	};

	/// <summary>
	/// The stake typed so far, as a decimal digit string. Empty means no stake, and the parse calls
	/// below need it non-empty.
	/// </summary>
	private string curBet = string.Empty;

	private int curItemId;

	private bool openFlash;

	/// <summary>
	/// The button that currently has focus, either a digit button or the stake button. LoopFlash
	/// and the keypad handlers write to it.
	/// </summary>
	private GameObject curBtn;

	private int curLuckNum;

	private int targetLuckNum = 9;

	/// <summary>
	/// 0 when no digit is set, -1 when only some are set, and 401 when all three are set.
	/// GetNumType recomputes it.
	/// </summary>
	private int numType;

	private LotteryProto.roomDisc discT = new LotteryProto.roomDisc();

	/// <summary>
	/// Discount in units of 1/10000, taken from roomDisc.disc_normal. For example, 500 means 5%.
	/// </summary>
	private int curDisNum;

	/// <summary>
	/// Multiplier applied to the typed stake everywhere money is computed. SetMulti sets it.
	/// </summary>
	private int multiple;

	private int stopLucklyNum;

	/// <summary>
	/// Clears the digits, the stake and the focus, and restores every placeholder. The first loop
	/// indexes numBet, which has 3 entries, by numsBtn.Length.
	/// </summary>
	public void Reset()
	{
		for (int i = 0; i < this.numsBtn.Length; i++)
		{
			this.numBet[i] = -1;
			this.numsBtn[i].transform.Find("ImageBg").gameObject.SetActive(false);
			this.numsBtn[i].transform.Find("TextS").gameObject.SetActive(false);
			this.numsBtn[i].transform.Find("TextNum").gameObject.SetActive(false);
			this.numsBtn[i].transform.Find("Texth").gameObject.SetActive(true);
		}
		this.payBet.transform.Find("ImageBg").gameObject.SetActive(false);
		this.payBet.transform.Find("TextS").gameObject.SetActive(false);
		this.payBet.transform.Find("TextNum").gameObject.SetActive(false);
		this.payBet.transform.Find("Texth").gameObject.SetActive(true);
		SetSubDisMoney(false);
		NullOdd();
		this.openFlash = false;
		// Stopping by name only reaches coroutines started with the string overload, which is how
		// LoopFlash is always started here.
		StopCoroutine("LoopFlash");
		this.curBtn = null;
		this.index = -1;
		for (int i = 0; i < this.numBet.Length; i++)
		{
			this.numBet[i] = -1;
		}
		this.curBet = string.Empty;
		this.curLuckNum = 0;
		this.targetLuckNum = 9;
		this.numType = 0;
	}

	public void ResetTips()
	{
		for (int i = 0; i < this.numsBtn.Length; i++)
		{
			this.numBet[i] = -1;
			this.numsBtn[i].transform.Find("ImageBg").gameObject.SetActive(false);
			this.numsBtn[i].transform.Find("TextS").gameObject.SetActive(false);
			this.numsBtn[i].transform.Find("TextNum").gameObject.SetActive(false);
			this.numsBtn[i].transform.Find("Texth").gameObject.SetActive(true);
		}
		this.payBet.transform.Find("ImageBg").gameObject.SetActive(false);
		this.payBet.transform.Find("TextS").gameObject.SetActive(false);
		this.payBet.transform.Find("TextNum").gameObject.SetActive(false);
		this.payBet.transform.Find("Texth").gameObject.SetActive(true);
		SetSubDisMoney(false);
		NullOdd();
		this.openFlash = false;
		StopCoroutine("LoopFlash");
		this.curBtn = null;
		this.index = -1;
		for (int i = 0; i < this.numBet.Length; i++)
		{
			this.numBet[i] = -1;
		}
		this.curBet = string.Empty;
		this.curLuckNum = 0;
		this.targetLuckNum = 9;
		this.numType = 0;
	}

	/// <summary>
	/// Gives curLuckNum a random 0 to 8 when the slot is empty, because the int Range excludes its
	/// max. Otherwise it uses the slot's digit, stepped down one when it equals targetLuckNum, with
	/// 0 wrapping to 9. For example, digit 9 with target 9 gives 8.
	/// </summary>
	private void SetLuckNum()
	{
		if (this.numBet[this.index] == -1)
		{
			this.curLuckNum = UnityEngine.Random.Range(0, 9);
		}
		else
		{
			this.curLuckNum = this.numBet[this.index];
			if (this.curLuckNum == this.targetLuckNum)
			{
				if (this.curLuckNum != 0)
				{
					this.curLuckNum--;
				}
				else
				{
					this.curLuckNum = 9;
				}
			}
		}
	}

	private void OnEnable()
	{
		for (int i = 0; i < 3; i++)
		{
			// Copying the loop variable gives each closure its own index. The for-loop variable is
			// shared, so without the copy every listener would see 3.
			int num = i;
			this.numsBtn[num].onClick.AddListener(delegate
			{
				ButtonClickNum(this.numsBtn[num].transform, num);
			});
		}
		// OnDisable removes these runtime listeners, so enable and disable cycles do not stack
		// handlers.
		this.payBet.onClick.AddListener(delegate
		{
			ButtonClickBet(this.payBet.transform);
		});
	}

	private void ButtonClickBet1()
	{
		ButtonClickBet(this.payBet.transform);
	}

	/// <summary>
	/// Focuses the stake button. SendEvent must run first, because it still sees the previous
	/// curBtn. The button then shows the typed stake, or flashes its placeholder when the stake is
	/// empty.
	/// </summary>
	private void ButtonClickBet(Transform button)
	{
		UIGame40Root.GetInstance().btnData = UIGame40Root.BtnData.bet;
		SendEvent(button);
		this.curBtn = button.gameObject;
		if (this.curBet != string.Empty)
		{
			button.Find("TextS").gameObject.SetActive(false);
			button.Find("TextNum").gameObject.SetActive(true);
		}
		else
		{
			StartCoroutine("LoopFlash");
			button.Find("TextNum").gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Gross stake: curBet times multiple, or 0 when empty. For example, "25" with multiple 3 gives
	/// 75.
	/// </summary>
	public int Set4DMoney()
	{
		if (this.curBet == string.Empty)
		{
			return 0;
		}
		return int.Parse(this.curBet) * this.multiple;
	}

	/// <summary>
	/// For {1,-1,-1} the first test gives -1. For {-1,-1,-1} it gives -1 and is then overwritten to
	/// 0. For {1,2,3} it gives 401.
	/// </summary>
	private void GetNumType()
	{
		if (this.numBet[0] == -1 || this.numBet[1] == -1 || this.numBet[2] == -1)
		{
			this.numType = -1;
		}
		else
		{
			this.numType = 401;
		}
		if (this.numBet[0] == -1 && this.numBet[1] == -1 && this.numBet[2] == -1)
		{
			this.numType = 0;
		}
	}

	private void OnDisable()
	{
		for (int i = 0; i < 3; i++)
		{
			this.numsBtn[i].onClick.RemoveAllListeners();
		}
		this.payBet.onClick.RemoveAllListeners();
	}

	/// <summary>
	/// Builds the bet message. The room is curGameId when that is 4 or more, otherwise speace4D.
	/// curBet must be non-empty, or long.Parse throws.
	/// </summary>
	public LotteryProto.oneBet GetBetValue()
	{
		LotteryProto.oneBet result = new LotteryProto.oneBet();
		result.countryType = UIGame40Root.GetInstance().curCountryId;
		if (UIGame40Root.GetInstance().curGameId >= 4)
		{
			result.roomType = UIGame40Root.GetInstance().curGameId;
		}
		else
		{
			result.roomType = UIGame40Root.GetInstance().speace4D;
		}
		result.betType = 401;
		if (this.numBet[0] != -1 && this.numBet[1] != -1 && this.numBet[2] != -1)
		{
			// The leading ToString turns + into string concatenation, so {1,2,3} gives "123".
			// Integer addition would give 6. The field is set only when all three digits are set.
			result.betNumber = this.numBet[0].ToString() + this.numBet[1] + this.numBet[2];
		}
		result.odds = 0;
		result.odds_1 = 0;
		result.odds_2 = 0;
		result.disc = this.curDisNum;
		result.betJetton = long.Parse(this.curBet) * this.multiple;
		result.betType_2 = 0;
		// Net stake is gross minus gross times disc/10000, truncated after float math. For
		// example, curBet "100", multiple 2 and disc 500 give 200 - 10 = 190.
		long num = (long)((float)(long.Parse(this.curBet) * this.multiple) - (float)(long.Parse(this.curBet) * this.multiple) * ((float)this.curDisNum / 10000f));
		result.betActualJetton = num;
		UnityEngine.Debug.Log("当前传入服务器真实的钱数为：" + num);
		return result;
	}

	/// <summary>
	/// Writes a keypad digit into numBet[index] and shows it on curBtn. A real digit moves focus to
	/// the next digit button, or after the third to the stake button. -1 empties the slot and
	/// restarts the flash. It then recomputes numType and the subtotal.
	/// </summary>
	public void SetNumClickType(int numType)
	{
		if (this.curBtn != null)
		{
			StopCoroutine("LoopFlash");
			this.numBet[this.index] = numType;
			if (numType != -1)
			{
				this.curBtn.transform.Find("TextNum").GetComponent<Text>().text = numType.ToString();
				this.curBtn.transform.Find("TextS").gameObject.SetActive(false);
				this.curBtn.transform.Find("TextNum").gameObject.SetActive(true);
				if (this.index < 2)
				{
					ButtonClickNum(this.numsBtn[this.index + 1].transform, this.index + 1);
				}
				else
				{
					ButtonClickBet(this.payBet.transform);
				}
			}
			else
			{
				this.curBtn.transform.Find("TextNum").gameObject.SetActive(false);
				StartCoroutine("LoopFlash");
			}
			GetNumType();
			if (this.curBet != string.Empty)
			{
				SetSumSubDisMoney(this.curDisNum, int.Parse(this.curBet));
			}
			else
			{
				SetSumSubDisMoney(this.curDisNum, 0);
			}
		}
	}

	private void ButtonClickNum(Transform button, int onceindex)
	{
		UIGame40Root.GetInstance().btnData = UIGame40Root.BtnData.num;
		SendEvent(button);
		this.index = onceindex;
		this.curBtn = button.gameObject;
		if (this.numBet[onceindex] != -1)
		{
			button.Find("TextS").gameObject.SetActive(false);
			button.Find("TextNum").gameObject.SetActive(true);
		}
		else
		{
			StartCoroutine("LoopFlash");
			button.Find("TextNum").gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Runs the same steps as SetNumClickType.
	/// </summary>
	public void ShowNumClickType(int numType)
	{
		if (this.curBtn != null)
		{
			StopCoroutine("LoopFlash");
			this.numBet[this.index] = numType;
			if (numType != -1)
			{
				this.curBtn.transform.Find("TextNum").GetComponent<Text>().text = numType.ToString();
				this.curBtn.transform.Find("TextS").gameObject.SetActive(false);
				this.curBtn.transform.Find("TextNum").gameObject.SetActive(true);
				if (this.index < 2)
				{
					ButtonClickNum(this.numsBtn[this.index + 1].transform, this.index + 1);
				}
				else
				{
					ButtonClickBet(this.payBet.transform);
				}
			}
			else
			{
				this.curBtn.transform.Find("TextNum").gameObject.SetActive(false);
				StartCoroutine("LoopFlash");
			}
			GetNumType();
			if (this.curBet != string.Empty)
			{
				SetSumSubDisMoney(this.curDisNum, int.Parse(this.curBet));
			}
			else
			{
				SetSumSubDisMoney(this.curDisNum, 0);
			}
		}
	}

	/// <summary>
	/// Restores the placeholder of the button that is losing focus; SendEvent calls it before
	/// curBtn and index move on. isOpen true means a digit button, whose Texth returns only if its
	/// slot is empty. false means the stake button, judged by curBet.
	/// </summary>
	private void ChangeSubBlackCash(bool isOpen)
	{
		if (isOpen)
		{
			if (this.numBet[this.index] == -1)
			{
				this.curBtn.transform.Find("Texth").gameObject.SetActive(true);
				this.curBtn.transform.Find("TextS").gameObject.SetActive(false);
			}
			else
			{
				this.curBtn.transform.Find("Texth").gameObject.SetActive(false);
			}
		}
		else if (this.curBet == string.Empty)
		{
			this.curBtn.transform.Find("Texth").gameObject.SetActive(true);
			this.curBtn.transform.Find("TextS").gameObject.SetActive(false);
		}
		else
		{
			this.curBtn.transform.Find("Texth").gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Stake keypad. -1 deletes the last character. A first digit of 0 is ignored, so there are no
	/// leading zeros, and the length is capped at betCount. For example, "" then 0 stays "", 5 then
	/// 0 gives "50", and -1 gives "5".
	/// </summary>
	public void SetBetType(int betType)
	{
		if (betType == -1)
		{
			if (this.curBet != string.Empty)
			{
				this.curBet = this.curBet.Substring(0, this.curBet.Length - 1);
			}
		}
		else if (this.curBet == string.Empty && betType != 0 && this.curBet.Length < UIGame40Root.GetInstance().betCount)
		{
			this.curBet += betType;
		}
		else if (this.curBet != string.Empty && this.curBet.Length < UIGame40Root.GetInstance().betCount)
		{
			this.curBet += betType;
		}
		UnityEngine.Debug.Log("当前我押注了：" + betType);
		if (this.curBtn != null)
		{
			StopCoroutine("LoopFlash");
			if (this.curBet != string.Empty)
			{
				SetSumSubDisMoney(this.curDisNum, int.Parse(this.curBet));
				this.curBtn.transform.Find("TextNum").GetComponent<Text>().text = this.curBet;
				this.curBtn.transform.Find("TextS").gameObject.SetActive(false);
				this.curBtn.transform.Find("TextNum").gameObject.SetActive(true);
			}
			else
			{
				this.curBtn.transform.Find("TextNum").gameObject.SetActive(false);
				StartCoroutine("LoopFlash");
				SetSumSubDisMoney(this.curDisNum, 0);
			}
		}
	}

	/// <summary>
	/// Builds the bet with the same steps and preconditions as GetBetValue.
	/// </summary>
	public LotteryProto.oneBet GetBetValueFromAutoBet()
	{
		LotteryProto.oneBet result = new LotteryProto.oneBet();
		result.countryType = UIGame40Root.GetInstance().curCountryId;
		if (UIGame40Root.GetInstance().curGameId >= 4)
		{
			result.roomType = UIGame40Root.GetInstance().curGameId;
		}
		else
		{
			result.roomType = UIGame40Root.GetInstance().speace4D;
		}
		result.betType = 401;
		if (this.numBet[0] != -1 && this.numBet[1] != -1 && this.numBet[2] != -1)
		{
			result.betNumber = this.numBet[0].ToString() + this.numBet[1] + this.numBet[2];
		}
		result.odds = 0;
		result.odds_1 = 0;
		result.odds_2 = 0;
		result.disc = this.curDisNum;
		result.betJetton = long.Parse(this.curBet) * this.multiple;
		result.betType_2 = 0;
		long num = (long)((float)(long.Parse(this.curBet) * this.multiple) - (float)(long.Parse(this.curBet) * this.multiple) * ((float)this.curDisNum / 10000f));
		result.betActualJetton = num;
		UnityEngine.Debug.Log("当前传入服务器真实的钱数为：" + num);
		return result;
	}

	/// <summary>
	/// Writes odds to txtOdds[0] for type 401 and txtOdds[1] for 402, and ignores other types. Both
	/// labels are still restyled to size 24, which undoes NullOdd's size 80.
	/// </summary>
	public void SetOddFromAutoBet(LotteryProto.roomOdds data)
	{
		UnityEngine.Debug.Log("当前的类型为：" + data.betType + " 当前的odds: " + (float)data.odds / 10000f);
		switch (data.betType)
		{
		case 401:
			WriteAllCoinData.WriteCoinChip(this.txtOdds[0], data.odds);
			break;
		case 402:
			WriteAllCoinData.WriteCoinChip(this.txtOdds[1], data.odds);
			break;
		}
		this.txtOdds[0].fontSize = 24;
		this.txtOdds[1].fontSize = 24;
		this.txtOdds[0].GetComponent<RectTransform>().anchoredPosition = new Vector2(-23.9f, 0f);
		this.txtOdds[1].GetComponent<RectTransform>().anchoredPosition = new Vector2(30.3f, 0f);
	}

	/// <summary>
	/// Computes the same value as Set4DMoney.
	/// </summary>
	public int Set8Money()
	{
		if (this.curBet == string.Empty)
		{
			return 0;
		}
		return int.Parse(this.curBet) * this.multiple;
	}

	public void SetOdd(LotteryProto.roomOdds data)
	{
		UnityEngine.Debug.Log("当前的类型为：" + data.betType + " 当前的odds: " + (float)data.odds / 10000f);
		switch (data.betType)
		{
		case 401:
			WriteAllCoinData.WriteCoinChip(this.txtOdds[0], data.odds);
			break;
		case 402:
			WriteAllCoinData.WriteCoinChip(this.txtOdds[1], data.odds);
			break;
		}
		this.txtOdds[0].fontSize = 24;
		this.txtOdds[1].fontSize = 24;
		this.txtOdds[0].GetComponent<RectTransform>().anchoredPosition = new Vector2(-23.9f, 0f);
		this.txtOdds[1].GetComponent<RectTransform>().anchoredPosition = new Vector2(30.3f, 0f);
	}

	/// <summary>
	/// true shows the subtotal and discount texts; false shows their Texth placeholders instead.
	/// </summary>
	public void SetSubDisMoney(bool isVisual)
	{
		base.transform.Find("TextSubtotal").GetComponent<Text>().enabled = isVisual;
		base.transform.Find("TextSubtotal/Texth").GetComponent<Text>().enabled = !isVisual;
		base.transform.Find("TextDis").GetComponent<Text>().enabled = isVisual;
		base.transform.Find("TextDis/Texth").GetComponent<Text>().enabled = !isVisual;
	}

	/// <summary>
	/// Discount amount: gross times curDisNum/10000, truncated. For example, 200 with 500 gives 10.
	/// curBet must be non-empty.
	/// </summary>
	public int SetDisMoney()
	{
		return (int)((float)(int.Parse(this.curBet) * this.multiple) * ((float)this.curDisNum / 10000f));
	}

	private void Update()
	{
	}

	/// <summary>
	/// Odds show dashes until SetOdd receives data.
	/// </summary>
	private void Start()
	{
		NullOdd();
	}

	public void SetDisc(LotteryProto.roomDisc data)
	{
		this.curDisNum = data.disc_normal;
	}

	/// <summary>
	/// Drops focus and highlight. An empty digit slot or an empty stake gets its Texth placeholder
	/// back. The stake button is recognised only by the name "ButtonBet".
	/// </summary>
	public void CancelSelect()
	{
		if (this.curBtn != null)
		{
			StopCoroutine("LoopFlash");
			this.curBtn.transform.Find("ImageBg").gameObject.SetActive(false);
			if (this.index != -1 && this.numBet[this.index] == -1 && this.curBtn.name != "ButtonBet")
			{
				this.curBtn.transform.Find("TextS").gameObject.SetActive(false);
				this.curBtn.transform.Find("Texth").gameObject.SetActive(true);
			}
			if (this.curBet == string.Empty && this.curBtn.name == "ButtonBet")
			{
				this.curBtn.transform.Find("TextS").gameObject.SetActive(false);
				this.curBtn.transform.Find("Texth").gameObject.SetActive(true);
			}
			this.index = -1;
			this.curBtn = null;
		}
	}

	/// <summary>
	/// Needs curBtn set and a child named "GameObject" carrying CalendarAni.
	/// </summary>
	public void StopFlashAni()
	{
		this.curBtn.transform.Find("GameObject").GetComponent<CalendarAni>().StopFlashAni();
	}

	public int GetCurNumType()
	{
		return this.numType;
	}

	/// <summary>
	/// Returns the field itself, so a caller's writes change this row's digits.
	/// </summary>
	public int[] GetNumBet()
	{
		return this.numBet;
	}

	/// <summary>
	/// Subtotal is gross minus discount, and discount is gross times disMoney/10000. For example,
	/// curNum 100, multiple 2 and disMoney 500 show 190 and 10. Values stay hidden while the digits
	/// are absent or partial (which also resets the odds) or the stake is 0.
	/// </summary>
	public void SetSumSubDisMoney(float disMoney, int curNum)
	{
		this.txtSubtotal.text = WelrovoUtils.CountByDot((int)((float)(curNum * this.multiple) - (float)(curNum * this.multiple) * (disMoney / 10000f)));
		this.txtDiscount.text = WelrovoUtils.CountByDot((int)((float)(curNum * this.multiple) * (disMoney / 10000f)));
		float num = (float)(curNum * this.multiple) - (float)(curNum * this.multiple) * (disMoney / 10000f);
		UnityEngine.Debug.Log("押注后 实际钱数为：" + num);
		if (this.numType <= 0)
		{
			NullOdd();
			SetSubDisMoney(false);
		}
		else if (curNum <= 0)
		{
			SetSubDisMoney(false);
		}
		else
		{
			SetSubDisMoney(true);
		}
	}

	/// <summary>
	/// Runs the same steps as SetSumSubDisMoney.
	/// </summary>
	public void SetSumSubDisMoneyTips(float disMoney, int curNum)
	{
		this.txtSubtotal.text = WelrovoUtils.CountByDot((int)((float)(curNum * this.multiple) - (float)(curNum * this.multiple) * (disMoney / 10000f)));
		this.txtDiscount.text = WelrovoUtils.CountByDot((int)((float)(curNum * this.multiple) * (disMoney / 10000f)));
		float num = (float)(curNum * this.multiple) - (float)(curNum * this.multiple) * (disMoney / 10000f);
		UnityEngine.Debug.Log("押注后 实际钱数为：" + num);
		if (this.numType <= 0)
		{
			NullOdd();
			SetSubDisMoney(false);
		}
		else if (curNum <= 0)
		{
			SetSubDisMoney(false);
		}
		else
		{
			SetSubDisMoney(true);
		}
	}

	/// <summary>
	/// Takes the bet type and raw odds value directly instead of a roomOdds message.
	/// </summary>
	public void SetOdd(int betType, int Data)
	{
		switch (betType)
		{
		case 401:
			WriteAllCoinData.WriteCoinChip(this.txtOdds[0], Data);
			break;
		case 402:
			WriteAllCoinData.WriteCoinChip(this.txtOdds[1], Data);
			break;
		}
		this.txtOdds[0].fontSize = 24;
		this.txtOdds[1].fontSize = 24;
		this.txtOdds[0].GetComponent<RectTransform>().anchoredPosition = new Vector2(-23.9f, 0f);
		this.txtOdds[1].GetComponent<RectTransform>().anchoredPosition = new Vector2(30.3f, 0f);
	}

	/// <summary>
	/// Net stake after discount, matching betActualJetton but as int. curBet must be non-empty.
	/// </summary>
	public int SetSubMoney()
	{
		return (int)((float)(int.Parse(this.curBet) * this.multiple) - (float)(int.Parse(this.curBet) * this.multiple) * ((float)this.curDisNum / 10000f));
	}

	/// <summary>
	/// Animates curBtn from its current digit, or 0 if the slot is empty, to num. When both are
	/// equal, num is bumped so start and end differ: 9 becomes 0, 0 becomes 1, and 4 becomes 5.
	/// index must be a valid slot.
	/// </summary>
	public void ShowFlash(int num)
	{
		int num2 = 0;
		if (this.numBet[this.index] != -1)
		{
			num2 = this.numBet[this.index];
		}
		if (num2 == num)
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
		this.stopLucklyNum = num;
		this.curBtn.transform.Find("GameObject").GetComponent<CalendarAni>().SetFlashAni(num2, num);
	}

	/// <summary>
	/// int addition runs before string concatenation, so id 0 shows "1.".
	/// </summary>
	public void SetItemName(int id)
	{
		this.curItemId = id;
		base.transform.Find("TextTitle").GetComponent<Text>().text = this.curItemId + 1 + ".";
	}

	/// <summary>
	/// Shared first step of every button press: stop the flash, notify UIGame40Root, and highlight
	/// the pressed button. If a different button had focus, its highlight is removed and its
	/// placeholder restored.
	/// </summary>
	private void SendEvent(Transform fatherButton)
	{
		StopCoroutine("LoopFlash");
		UIGame40Root.GetInstance().GetPoolData();
		UIGame40Root.GetInstance().UpdateBetStatus();
		UIGame40Root.GetInstance().SetBetKind(this.curItemId);
		fatherButton.Find("ImageBg").gameObject.SetActive(true);
		fatherButton.Find("Texth").gameObject.SetActive(false);
		if (this.curBtn != fatherButton.gameObject && this.curBtn != null)
		{
			this.curBtn.transform.Find("ImageBg").gameObject.SetActive(false);
			if (this.curBtn.name == "ButtonBet")
			{
				ChangeSubBlackCash(false);
				UnityEngine.Debug.Log("上一个按钮是钱");
			}
			else
			{
				ChangeSubBlackCash(true);
				UnityEngine.Debug.Log("上一个按钮是数字");
			}
		}
	}

	public void SetMulti(int count)
	{
		this.multiple = count;
	}

	/// <summary>
	/// Shows TextS for 0.7 s, hides it for 0.7 s, then restarts itself through the string overload.
	/// The restarted instance stays stoppable by StopCoroutine("LoopFlash").
	/// </summary>
	private IEnumerator LoopFlash()
	{
		this.curBtn.transform.Find("TextS").gameObject.SetActive(true);
		yield return new WaitForSeconds(0.7f);

		this.curBtn.transform.Find("TextS").gameObject.SetActive(false);
		yield return new WaitForSeconds(0.7f);

		StartCoroutine("LoopFlash");
	}

	/// <summary>
	/// Dash placeholder at font size 80, centred. The SetOdd methods return the labels to size 24.
	/// </summary>
	private void NullOdd()
	{
		this.txtOdds[0].text = "-";
		this.txtOdds[1].text = "-";
		this.txtOdds[0].fontSize = 80;
		this.txtOdds[1].fontSize = 80;
		this.txtOdds[0].GetComponent<RectTransform>().anchoredPosition = new Vector2(-23.9f, 0f);
		this.txtOdds[1].GetComponent<RectTransform>().anchoredPosition = new Vector2(30.3f, 0f);
		this.txtOdds[0].alignment = TextAnchor.MiddleCenter;
		this.txtOdds[1].alignment = TextAnchor.MiddleCenter;
	}
}
