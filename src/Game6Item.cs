/*
 * Acts as one numbered lottery bet row: a keypad enters the stake as a digit string, and the row
 * shows the discounted subtotal and the discount and builds a bet record for the shared
 * UIGame40Root. The multiple (SetMultiple/UpdateMultiple) and the discount (UpdateDisState/OnDis)
 * should be set before digits arrive, because every keypad input recomputes the totals from them
 * right away. Clicking the button makes this row the one being edited. While the stake is empty, a
 * blinking prompt on the button asks for digits. ResetState or SetFirstState return the row to its
 * empty placeholder look.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Game6Item : MonoBehaviour
{
	[SerializeField]
	private Text numsTit;
	[SerializeField]
	private Text numsBtn;
	[SerializeField]
	private Text txtOdds;
	[SerializeField]
	private Text txtDiscount;
	[SerializeField]
	private Text txtSubtotal;
	[SerializeField]
	private Button payBet;
	[HideInInspector]
	public int curItemId;
	private int curLuckNum;
	/// <summary>
	/// Discount in ten-thousandths of the gross stake, so 500 means 5%.
	/// </summary>
	private float curDisNum;
	private int multiple;
	/// <summary>
	/// Stake digits as typed; empty means no stake, and the input rules keep it from ever starting
	/// with 0.
	/// </summary>
	private string curBet = string.Empty;
	private int targetLuckNum = 9;
	private string numType = string.Empty;
	private LotteryProto.roomDisc discT = new LotteryProto.roomDisc();

	private void Start()
	{
	}

	private void Update()
	{
	}

	/// <summary>
	/// Shows the TextS child for 0.7s, hides it for 0.7s, then starts itself again by name, so the
	/// blink goes on until StopCoroutine("LoopFlash") stops it; the string form is needed for that
	/// stop call to match.
	/// </summary>
	private IEnumerator LoopFlash()
	{
		GameObject flashObj = payBet.transform.Find("TextS").gameObject;
		flashObj.SetActive(true);
		yield return new WaitForSeconds(0.7f);
		flashObj.SetActive(false);
		yield return new WaitForSeconds(0.7f);
		StartCoroutine("LoopFlash");
		yield break;
	}

	private void OnDisable()
	{
		// Paired with the AddListener in OnEnable so that disabling and enabling the row never
		// stacks duplicate click handlers.
		payBet.onClick.RemoveListener(OnPayBetClick);
	}

	private void OnPayBetClick()
	{
		// Marks bet mode, clears the root's temporary data and score, then tells the root which
		// item id is now taking input.
		UIGame40Root.GetInstance().btnData = UIGame40Root.BtnData.bet;
		UIGame40Root.GetInstance().ReSetData();
		UIGame40Root.GetInstance().ResetTempLotteryScore();
		UIGame40Root.GetInstance().SetCallBet(curItemId);
		payBet.transform.Find("ImageBg").gameObject.SetActive(true);
		payBet.transform.Find("Texth").gameObject.SetActive(false);
		// With a stake already entered, the button shows its digits; otherwise the blinking prompt
		// starts.
		if (this.curBet != string.Empty)
		{
			payBet.transform.Find("TextS").gameObject.SetActive(false);
			payBet.transform.Find("TextNum").gameObject.SetActive(true);
		}
		else
		{
			StartCoroutine("LoopFlash");
			payBet.transform.Find("TextNum").gameObject.SetActive(false);
		}
	}

	public LotteryProto.oneBet OnGetOneBet()
	{
		// Room type is speace4D when curGameId is below 4, else the game id itself. betJetton is
		// the gross stake with no discount: "25" with multiple 3 gives 75. long.Parse throws on an
		// empty stake, so call only after digits are entered.
		return new LotteryProto.oneBet
		{
			countryType = UIGame40Root.GetInstance().curCountryId,
			roomType = ((UIGame40Root.GetInstance().curGameId < 4) ? ((long)UIGame40Root.GetInstance().speace4D) : UIGame40Root.GetInstance().curGameId),
			betType = 201L,
			betNumber = this.curItemId.ToString(),
			betJetton = long.Parse(this.curBet) * (long)this.multiple
		};
	}

	private void OnEnable()
	{
		payBet.onClick.AddListener(OnPayBetClick);
	}

	public LotteryProto.oneBet CreateOneBet()
	{
		return new LotteryProto.oneBet
		{
			countryType = UIGame40Root.GetInstance().curCountryId,
			roomType = ((UIGame40Root.GetInstance().curGameId < 4) ? ((long)UIGame40Root.GetInstance().speace4D) : UIGame40Root.GetInstance().curGameId),
			betType = 201L,
			betNumber = this.curItemId.ToString(),
			betJetton = long.Parse(this.curBet) * (long)this.multiple
		};
	}

	public void DisSendMsg(int itemValue)
	{
		// Writes the odds value through WriteCoinDataB, then shows the odds text and hides its
		// Texth placeholder; ShowOdds does the same.
		WriteAllCoinData.WriteCoinDataB(this.txtOdds, itemValue);
		this.txtOdds.GetComponent<Text>().enabled = true;
		this.txtOdds.transform.Find("Texth").gameObject.SetActive(false);
	}

	public void SetMultiple(int value)
	{
		this.multiple = value;
	}

	public void UpdateDisState(LotteryProto.roomDisc args)
	{
		this.curDisNum = args.disc_normal;
	}

	public void WriteListData(int itemValue)
	{
		this.curItemId = itemValue;
		this.numsBtn.text = itemValue.ToString();
		// The title is 1-based: item id 0 shows "1.".
		this.numsTit.text = this.curItemId + 1 + ".";
	}

	public void SetItemId(int itemValue)
	{
		this.curItemId = itemValue;
		this.numsBtn.text = itemValue.ToString();
		this.numsTit.text = this.curItemId + 1 + ".";
	}

	public void SetFirstState()
	{
		payBet.transform.Find("ImageBg").gameObject.SetActive(false);
		payBet.transform.Find("TextS").gameObject.SetActive(false);
		payBet.transform.Find("TextNum").gameObject.SetActive(false);
		payBet.transform.Find("Texth").gameObject.SetActive(true);
		this.ResetDisSend();
		this.curBet = string.Empty;
		this.curLuckNum = 0;
		this.targetLuckNum = 9;
		this.numType = string.Empty;
	}

	public void StopCoroutineI()
	{
		// With a stake, TextNum stays visible; only an empty row falls back to the Texth
		// placeholder, hiding a TextS the stopped blink may have left on.
		StopCoroutine("LoopFlash");
		payBet.transform.Find("ImageBg").gameObject.SetActive(false);
		if (this.curBet == string.Empty)
		{
			payBet.transform.Find("TextS").gameObject.SetActive(false);
			payBet.transform.Find("Texth").gameObject.SetActive(true);
		}
	}

	public void ResetDisSend()
	{
		// Hides the discount and subtotal values and shows their Texth placeholders by toggling
		// Text components rather than game objects.
		transform.Find("TextDis").GetComponent<Text>().enabled = false;
		transform.Find("TextSubtotal").GetComponent<Text>().enabled = false;
		transform.Find("TextDis/Texth").GetComponent<Text>().enabled = true;
		transform.Find("TextSubtotal/Texth").GetComponent<Text>().enabled = true;
	}

	private void RefreshSubAndDis(float disCount, int betJetton)
	{
		// Float math, then truncated to int: stake 200, multiple 2, disCount 500 gives gross 400,
		// discount 20, subtotal 380.
		this.txtSubtotal.text = WelrovoUtils.CountByDot((int)(betJetton * this.multiple - betJetton * this.multiple * (disCount / 10000f)));
		this.txtDiscount.text = WelrovoUtils.CountByDot((int)(betJetton * this.multiple * (disCount / 10000f)));
		// A zero stake shows placeholders instead of zero amounts.
		if (betJetton == 0)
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

	public void SetBet(int value)
	{
		// -1 deletes the last digit (ignored when empty). A 0 as the first digit is refused.
		// Digits append only while the length is below betCount: with betCount 4, "123" plus 5
		// gives "1235", and later digits are dropped.
		if (value == -1)
		{
			if (this.curBet != string.Empty)
			{
				this.curBet = this.curBet.Substring(0, this.curBet.Length - 1);
			}
		}
		else if (this.curBet == string.Empty && value != 0 && this.curBet.Length < UIGame40Root.GetInstance().betCount)
		{
			this.curBet += value;
		}
		else if (this.curBet != string.Empty && this.curBet.Length < UIGame40Root.GetInstance().betCount)
		{
			this.curBet += value;
		}
		// After each edit, a non-empty stake stops the blink and refreshes the totals and button
		// digits; an empty one restarts the blink and zeroes the totals.
		if (this.curBet != string.Empty)
		{
			StopCoroutine("LoopFlash");
			this.RefreshSubAndDis(this.curDisNum, int.Parse(this.curBet));
			payBet.transform.Find("TextNum").GetComponent<Text>().text = this.curBet;
			payBet.transform.Find("TextS").gameObject.SetActive(false);
			payBet.transform.Find("TextNum").gameObject.SetActive(true);
		}
		else
		{
			payBet.transform.Find("TextNum").gameObject.SetActive(false);
			StartCoroutine("LoopFlash");
			this.RefreshSubAndDis(0f, 0);
		}
	}

	public int GetMoney()
	{
		// Gross amount, stake times multiple, with 0 for an empty stake.
		return this.curBet != string.Empty ? (int.Parse(this.curBet) * this.multiple) : 0;
	}

	public void UpdateMultiple(int paraMul)
	{
		this.multiple = paraMul;
	}

	public void OnDis(LotteryProto.roomDisc paraDiscT)
	{
		this.curDisNum = paraDiscT.disc_normal;
	}

	/// <summary>
	/// Same rules as SetBet: -1 deletes, no leading 0, length capped by betCount, and the totals
	/// are refreshed after each edit.
	/// </summary>
	public void InputBet(int value)
	{
		if (value == -1)
		{
			if (this.curBet != string.Empty)
			{
				this.curBet = this.curBet.Substring(0, this.curBet.Length - 1);
			}
		}
		else if (this.curBet == string.Empty && value != 0 && this.curBet.Length < UIGame40Root.GetInstance().betCount)
		{
			this.curBet += value;
		}
		else if (this.curBet != string.Empty && this.curBet.Length < UIGame40Root.GetInstance().betCount)
		{
			this.curBet += value;
		}
		if (this.curBet != string.Empty)
		{
			StopCoroutine("LoopFlash");
			this.RefreshSubAndDis(this.curDisNum, int.Parse(this.curBet));
			payBet.transform.Find("TextNum").GetComponent<Text>().text = this.curBet;
			payBet.transform.Find("TextS").gameObject.SetActive(false);
			payBet.transform.Find("TextNum").gameObject.SetActive(true);
		}
		else
		{
			payBet.transform.Find("TextNum").gameObject.SetActive(false);
			StartCoroutine("LoopFlash");
			this.RefreshSubAndDis(0f, 0);
		}
	}

	public int GetOpenNum()
	{
		return this.curItemId;
	}

	public long GetBetJetton()
	{
		// Net amount after discount, same formula as the subtotal text; unlike GetMoney it throws
		// on an empty stake. GetRealMoney returns the same value.
		return (long)(int.Parse(this.curBet) * this.multiple - int.Parse(this.curBet) * this.multiple * (this.curDisNum / 10000f));
	}

	public long GetDisNum()
	{
		// Discount amount alone: stake 200, multiple 2, 500 gives 20. GetDiscountMoney is
		// identical.
		return (long)(int.Parse(this.curBet) * this.multiple * (this.curDisNum / 10000f));
	}

	public long GetRealMoney()
	{
		return (long)(int.Parse(this.curBet) * this.multiple - int.Parse(this.curBet) * this.multiple * (this.curDisNum / 10000f));
	}

	public int GetTotalMoney()
	{
		return (this.curBet != string.Empty) ? (int.Parse(this.curBet) * this.multiple) : 0;
	}

	public int GetItemId()
	{
		return this.curItemId;
	}

	public void ResetState()
	{
		// Same reset as SetFirstState: button back to the Texth placeholder, totals hidden, stake
		// cleared.
		payBet.transform.Find("ImageBg").gameObject.SetActive(false);
		payBet.transform.Find("TextS").gameObject.SetActive(false);
		payBet.transform.Find("TextNum").gameObject.SetActive(false);
		payBet.transform.Find("Texth").gameObject.SetActive(true);
		this.ResetDisSend();
		this.curBet = string.Empty;
		this.curLuckNum = 0;
		this.targetLuckNum = 9;
		this.numType = string.Empty;
	}

	public long GetDiscountMoney()
	{
		return (long)(int.Parse(this.curBet) * this.multiple * (this.curDisNum / 10000f));
	}

	public void HideDisAndSubtotal()
	{
		transform.Find("TextDis").GetComponent<Text>().enabled = false;
		transform.Find("TextSubtotal").GetComponent<Text>().enabled = false;
		transform.Find("TextDis/Texth").GetComponent<Text>().enabled = true;
		transform.Find("TextSubtotal/Texth").GetComponent<Text>().enabled = true;
	}

	public void StopFlash()
	{
		StopCoroutine("LoopFlash");
		payBet.transform.Find("ImageBg").gameObject.SetActive(false);
		if (this.curBet == string.Empty)
		{
			payBet.transform.Find("TextS").gameObject.SetActive(false);
			payBet.transform.Find("Texth").gameObject.SetActive(true);
		}
	}

	public void ShowOdds(int itemValue)
	{
		WriteAllCoinData.WriteCoinDataB(this.txtOdds, itemValue);
		this.txtOdds.GetComponent<Text>().enabled = true;
		this.txtOdds.transform.Find("Texth").gameObject.SetActive(false);
	}
}
