/*
 * Drives one numbered row of a betting panel: a pay-bet button that takes typed digits, plus two
 * single-digit number slots held in numBet. The shared UIGame40Root instance reports which row and
 * button kind is active, shows the keypad and enables its confirm button once both slots hold a
 * digit. Typed amounts are multiplied by multiple, then adjusted by oddsN and the room discount to
 * produce the discount and subtotal text and values. The selection state (curBtn, index) must be
 * set by a Select call before InputBetDigit, SetNumber or StartLuckyAnimation act on it. GetBet
 * packs the entered amount into a LotteryProto.oneBet.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class Game14Item : MonoBehaviour
{
	public delegate void WriteOddsHandler ();

	public WriteOddsHandler writeOdds;

	[SerializeField]
	private Text txtDiscount;

	[SerializeField]
	private Text txtSubtotal;

	[SerializeField]
	private Text txtOdds;

	[SerializeField]
	private Button payBet;

	private int curItemId;

	private int index = -1;

	private bool openFlash;

	/// <summary>
	/// Two digit slots; -1 marks a slot that has no digit yet.
	/// </summary>
	private int[] numBet = new int[2]
	{
		-1,
		-1
	};

	/// <summary>
	/// Digits of the typed stake, kept as text so backspace can drop the last character.
	/// </summary>
	private string curBet = string.Empty;

	private GameObject curBtn;

	private int curLuckNum;

	private int targetLuckNum = 9;

	private int numType;

	private int curDisNum;

	private int multiple;

	private float oddsN;

	/// <summary>
	/// Discount and subtotal from the last UpdateAmounts call, returned truncated by GetDiscount
	/// and GetSubtotal.
	/// </summary>
	private double discN;

	private double subtoN;

	private int stopLucklyNum;

	private void Update()
	{
	}

	public void FinishLuckyAnimation ()
	{
		curBtn.transform.Find ("GameObject").GetComponent<CalendarAni> ().StopAni ();
	}

	public void SetItemId (int itemId)
	{
		curItemId = itemId;
		// Shows the 1-based row number, e.g. itemId 3 gives "4.". An id outside 0..8 leaves
		// numType unchanged.
		base.transform.Find ("TextTitle").GetComponent<Text> ().text = curItemId + 1 + ".";
		switch (curItemId) {
		case 0:
			numType = 1001;
			break;
		case 1:
			numType = 1004;
			break;
		case 2:
			numType = 1007;
			break;
		case 3:
			numType = 1002;
			break;
		case 4:
			numType = 1005;
			break;
		case 5:
			numType = 1008;
			break;
		case 6:
			numType = 1003;
			break;
		case 7:
			numType = 1006;
			break;
		case 8:
			numType = 1009;
			break;
		}
	}

	/// <summary>
	/// Blinks the prompt text on the current button, 0.7 s on and 0.7 s off. It restarts itself by
	/// name so that StopCoroutine("LoopFlash") can end the loop.
	/// </summary>
	private IEnumerator LoopFlash ()
	{
		curBtn.transform.Find ("TextS").gameObject.SetActive (true);
		yield return new WaitForSeconds (0.7f);
		curBtn.transform.Find ("TextS").gameObject.SetActive (false);
		yield return new WaitForSeconds (0.7f);
		StartCoroutine ("LoopFlash");
	}

	private void OnEnable ()
	{
		// Listener is added on enable and all are removed in OnDisable, so re-enabling does not
		// stack duplicate handlers.
		payBet.onClick.AddListener (OnPayBetClick);
	}

	/// <summary>
	/// Callers run this before storing the new index and curBtn. RefreshPreviousButton therefore
	/// still sees the previous button and its slot index.
	/// </summary>
	private void SelectButton (Transform button)
	{
		StopCoroutine ("LoopFlash");
		UIGame40Root.GetInstance().ShowKeys();
		UIGame40Root.GetInstance().ClearRows();
		UIGame40Root.GetInstance().SelectRow(curItemId);
		button.Find ("ImageBg").gameObject.SetActive (true);
		button.Find ("Texth").gameObject.SetActive (false);
		if (curBtn != button.gameObject && curBtn != null) {
			curBtn.transform.Find ("ImageBg").gameObject.SetActive (false);
			if (curBtn.name == "ButtonBet") {
				RefreshPreviousButton (false);
				Debug.Log ("上一个按钮是钱");
			} else {
				RefreshPreviousButton (true);
				Debug.Log ("上一个按钮是数字");
			}
		}
	}

	private void SelectBetButton (Transform button)
	{
		UIGame40Root.GetInstance().btnData = UIGame40Root.BtnData.bet;
		SelectButton (button);
		curBtn = button.gameObject;
		if (curBet != string.Empty) {
			button.Find ("TextS").gameObject.SetActive (false);
			button.Find ("TextNum").gameObject.SetActive (true);
		} else {
			StartCoroutine ("LoopFlash");
			button.Find ("TextNum").gameObject.SetActive (false);
		}
	}

	public void HideAmounts ()
	{
		base.transform.Find ("TextDis").GetComponent<Text> ().enabled = false;
		base.transform.Find ("TextSubtotal").GetComponent<Text> ().enabled = false;
		base.transform.Find ("TextDis/Texth").GetComponent<Text> ().enabled = true;
		base.transform.Find ("TextSubtotal/Texth").GetComponent<Text> ().enabled = true;
		base.transform.Find ("TextDis/Texth").gameObject.SetActive (true);
		base.transform.Find ("TextSubtotal/Texth").gameObject.SetActive (true);
	}

	public void DeselectButton ()
	{
		if (curBtn != null) {
			StopCoroutine ("LoopFlash");
			curBtn.transform.Find ("ImageBg").gameObject.SetActive (false);
			// A number slot that is still empty, or an empty stake, gets its placeholder text
			// back.
			if (index != -1 && numBet [index] == -1 && curBtn.name != "ButtonBet") {
				curBtn.transform.Find ("TextS").gameObject.SetActive (false);
				curBtn.transform.Find ("Texth").gameObject.SetActive (true);
			}
			if (curBet == string.Empty && curBtn.name == "ButtonBet") {
				curBtn.transform.Find ("TextS").gameObject.SetActive (false);
				curBtn.transform.Find ("Texth").gameObject.SetActive (true);
			}
			index = -1;
			curBtn = null;
		}
	}

	public LotteryProto.oneBet GetBet ()
	{
		LotteryProto.oneBet oneBet = new LotteryProto.oneBet ();
		oneBet.countryType = UIGame40Root.GetInstance().curCountryId;
		if (UIGame40Root.GetInstance().curGameId >= 4)
			oneBet.roomType = UIGame40Root.GetInstance().curGameId;
		else
			oneBet.roomType = UIGame40Root.GetInstance().speace4D;
		oneBet.betType = numType;
		oneBet.betNumber = "0";
		// long.Parse throws on an empty curBet, so a stake must have been typed. Example: "50"
		// with multiple 3 gives 150.
		oneBet.betJetton = long.Parse (curBet) * multiple;
		oneBet.betType_2 = 0;
		return oneBet;
	}

	public void ResetItem ()
	{
		StopCoroutine ("LoopFlash");
		payBet.transform.Find ("ImageBg").gameObject.SetActive (false);
		payBet.transform.Find ("TextS").gameObject.SetActive (false);
		payBet.transform.Find ("TextNum").gameObject.SetActive (false);
		payBet.transform.Find ("Texth").gameObject.SetActive (true);
		HideAmounts ();
		openFlash = false;
		curBtn = null;
		index = -1;
		// Clears both digit slots back to -1.
		int[] array = numBet;
		for (int i = 0; i < array.Length; i++)
		{
			array[i] = -1;
		}
		curBet = string.Empty;
		curLuckNum = 0;
		targetLuckNum = 9;
		discN = 0.0;
		subtoN = 0.0;
	}

	public void SetRoomDiscount (LotteryProto.roomDisc disc)
	{
		curDisNum = disc.disc_normal;
	}

	private void Start ()
	{
		// Puts the row in its empty visual state before first use.
		ResetItem ();
	}

	private void CheckNumbersComplete ()
	{
		if (numBet [0] == -1 || numBet [1] == -1)
			UIGame40Root.GetInstance().SetSureButton(false);
		else
			UIGame40Root.GetInstance().SetSureButton(true);
	}

	public int GetNumType ()
	{
		return numType;
	}

	private void RefreshPreviousButton (bool isNumber)
	{
		if (isNumber) {
			if (numBet [index] == -1) {
				curBtn.transform.Find ("Texth").gameObject.SetActive (true);
				curBtn.transform.Find ("TextS").gameObject.SetActive (false);
			} else
				curBtn.transform.Find ("Texth").gameObject.SetActive (false);
		} else if (curBet == string.Empty) {
			curBtn.transform.Find ("Texth").gameObject.SetActive (true);
			curBtn.transform.Find ("TextS").gameObject.SetActive (false);
		} else
			curBtn.transform.Find ("Texth").gameObject.SetActive (false);
	}

	private void UpdateAmounts (float discount, int bet)
	{
		// Worked example with odds at or above zero: bet 100 and multiple 2 give num 200. A
		// discount of 500 (ten-thousandths) gives a discount of 10 and a subtotal of 190.
		float num = (float)(bet * multiple);
		Debug.Log ("当前的Odds为" + oddsN);
        if (oddsN >= 0f)
        {
            txtDiscount.text = WelrovoUtils.CountByDot((long)(num * (discount / 10000f)));
            txtSubtotal.text = WelrovoUtils.CountByDot((long)(num - num * (discount / 10000f)));
            discN = num * (discount / 10000f);
            subtoN = num - num * (discount / 10000f);
        }
        else
        {
            // With negative odds the base becomes num * (1 + |oddsN|). For example, oddsN -0.5 and
            // num 200 give 300; at 5% that is a discount of 15 and a subtotal of 285. The long
            // casts truncate fractions.
            txtDiscount.text = WelrovoUtils.CountByDot((long)((num * oddsN * -1f + num) * (discount / 10000f)));
            txtSubtotal.text = WelrovoUtils.CountByDot((long)(num * oddsN * -1f + num - (num * oddsN * -1f + num) * (discount / 10000f)));
            discN = (num * oddsN * -1f + num) * (discount / 10000f);
            subtoN = num * oddsN * -1f + num - (num * oddsN * -1f + num) * (discount / 10000f);
        }
        // A zero bet hides the amount texts and shows their placeholder children instead.
        if (bet == 0)
        {
            base.transform.Find("TextDis").GetComponent<Text>().enabled = false;
            base.transform.Find("TextSubtotal").GetComponent<Text>().enabled = false;
            base.transform.Find("TextDis/Texth").GetComponent<Text>().enabled = true;
            base.transform.Find("TextSubtotal/Texth").GetComponent<Text>().enabled = true;
        }
        else
        {
            base.transform.Find("TextDis").GetComponent<Text>().enabled = true;
            base.transform.Find("TextSubtotal").GetComponent<Text>().enabled = true;
            base.transform.Find("TextDis/Texth").GetComponent<Text>().enabled = false;
            base.transform.Find("TextSubtotal/Texth").GetComponent<Text>().enabled = false;
        }
    }

	public void SetMultiple (int value)
	{
		multiple = value;
	}

	public long GetDiscount ()
	{
		return (long)discN;
	}

	private void SelectNumberButton (Transform button, int numIndex)
	{
		UIGame40Root.GetInstance().btnData = UIGame40Root.BtnData.num;
		SelectButton (button);
		index = numIndex;
		curBtn = button.gameObject;
		if (numBet [numIndex] != -1) {
			button.Find ("TextS").gameObject.SetActive (false);
			button.Find ("TextNum").gameObject.SetActive (true);
		} else {
			StartCoroutine ("LoopFlash");
			button.Find ("TextNum").gameObject.SetActive (false);
		}
	}

	private void OnPayBetClick ()
	{
		SelectBetButton (payBet.transform);
	}

	public int GetBetAmount ()
	{
		if (curBet == string.Empty)
			return 0;
		// Returns 0 when nothing is typed; otherwise the parsed stake times multiple.
		return int.Parse (curBet) * multiple;
	}

	public void StartLuckyAnimation (int target)
	{
		// The animation starts from the slot's digit, or 0 when the slot is empty. index must
		// point at a slot.
		int c = 0;
		if (numBet [index] != -1)
			c = numBet [index];
		// The end digit must differ from the start. For example, 4→4 becomes 5, 0→0 becomes 1 and
		// 9→9 wraps to 0.
		if (c == target)
			if (target == 0)
				target = 1;
			else if (target == 9)
				target = 0;
			else
				target++;
		stopLucklyNum = target;
		curBtn.transform.Find ("GameObject").GetComponent<CalendarAni> ().PlayAni (c, target);
	}

	private void OnDisable ()
	{
		payBet.onClick.RemoveAllListeners ();
	}

	public void SetOdds (int odds)
	{
		// odds arrive in ten-thousandths, so 15000 becomes 1.5.
		oddsN = (float)odds / 10000f;
		WriteAllCoinData.WritePlainOdds (txtOdds, odds);
	}

	private void PickLuckyNumber ()
	{
		// Random.Range with int arguments excludes the upper bound, so this yields 0 to 8.
		if (numBet [index] == -1)
			curLuckNum = Random.Range (0, 9);
		else {
			curLuckNum = numBet [index];
			// A digit equal to targetLuckNum is moved down by one, with 0 wrapping to 9.
			if (curLuckNum == targetLuckNum)
				if (curLuckNum != 0)
					curLuckNum--;
				else
					curLuckNum = 9;
		}
	}

	public long GetSubtotal ()
	{
		return (long)subtoN;
	}

	public void InputBetDigit (int digit)
	{
		// -1 acts as backspace and does nothing on an empty stake.
		if (digit == -1) {
			if (curBet != string.Empty)
				curBet = curBet.Substring (0, curBet.Length - 1);
		} else if (curBet == string.Empty && digit != 0) {
			if (curBet.Length < UIGame40Root.GetInstance().betCount)
				curBet += digit;
		} else if (curBet != string.Empty && curBet.Length < UIGame40Root.GetInstance().betCount)
			curBet += digit;
		if (curBtn != null) {
			StopCoroutine ("LoopFlash");
			if (curBet != string.Empty) {
				curBtn.transform.Find ("TextNum").GetComponent<Text> ().text = curBet;
				curBtn.transform.Find ("TextS").gameObject.SetActive (false);
				curBtn.transform.Find ("TextNum").gameObject.SetActive (true);
				// Recomputes amounts with the room discount whenever the stake changes; an emptied
				// stake resets them through a zero bet.
				UpdateAmounts (curDisNum, int.Parse (curBet));
			} else {
				curBtn.transform.Find ("TextNum").gameObject.SetActive (false);
				StartCoroutine ("LoopFlash");
				UpdateAmounts (0f, 0);
			}
		}
	}

	public void SetNumber (int number)
	{
		if (curBtn != null) {
			StopCoroutine ("LoopFlash");
			// Writes into the slot chosen by SelectNumberButton; passing -1 clears it and restarts
			// the blinking prompt.
			numBet [index] = number;
			if (number != -1) {
				curBtn.transform.Find ("TextNum").GetComponent<Text> ().text = number.ToString ();
				curBtn.transform.Find ("TextS").gameObject.SetActive (false);
				curBtn.transform.Find ("TextNum").gameObject.SetActive (true);
			} else {
				curBtn.transform.Find ("TextNum").gameObject.SetActive (false);
				StartCoroutine ("LoopFlash");
			}
			// Re-evaluates the confirm button after every slot change.
			CheckNumbersComplete ();
		}
	}
}
