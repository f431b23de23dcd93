/*
 * Drives one bet row of a lottery screen: dropdowns where the player picks an option per position,
 * and a bet button that takes digits from a keyboard shared through UIGame40Root. Each dropdown
 * change is stored as a pair in two parallel lists, typeBetOn for the dropdown index and typeNum
 * for the option chosen. Once two pairs exist, the other dropdowns are masked. The writeOdds
 * callback fires on every change. Digits from InputNumber build the stake string curBet, from
 * which totals and the discount are derived. GetBet packs the two picks and the stake, so it needs
 * both before it is called.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Game15Item : MonoBehaviour
{
	/// <summary>
	/// Called with no arguments after every dropdown change; it must be assigned first, since
	/// invoking a null delegate throws.
	/// </summary>
	public delegate void WriteOddsHandler();

	public WriteOddsHandler writeOdds;

	[SerializeField]
	private Dropdown[] typeObj;

	[SerializeField]
	private Text txtDiscount;

	[SerializeField]
	private Text txtSubtotal;

	[SerializeField]
	private Text txtOdds;

	[SerializeField]
	private Button payBet;

	private int curItemId;

	private GameObject curBtn;

	/// <summary>
	/// Discount in ten-thousandths of the stake, so 1500 means 15%.
	/// </summary>
	private int curDisNum;

	private int multiple;

	private int specialOddNum;

	private int specialOdd1;

	private int specialOdd2;

	private int index = -1;

	/// <summary>
	/// Dropdown indexes that currently hold a pick, kept index-aligned with typeNum below.
	/// </summary>
	private List<int> typeBetOn = new List<int>();

	/// <summary>
	/// Typed stake digits; InputNumber never lets it start with 0, so int.Parse sees a positive
	/// number or an empty string.
	/// </summary>
	private string curBet = string.Empty;

	private string[] type = new string[4]
	{
		"AS",
		"KOP",
		"KEPALA",
		"EKOR"
	};

	private List<int> typeNum = new List<int>();

	private void Start()
	{
		for (int i = 0; i < typeObj.Length; i++)
		{
			// The last option is skipped. Options 0 and 1 map to KEY_GAMETYPE_ODD+j, and later
			// ones to KEY_GAMETYPE_BIG+(j-2); for example, j=3 gives BIG+1.
			for (int j = 0; j < typeObj[i].options.Count - 1; j++)
			{
				typeObj[i].options[j].text = RenteZo<LocManager>.GetInstance().GetText((j >= 2) ? (LotteryTextId.KEY_GAMETYPE_BIG + (j - 2)) : (LotteryTextId.KEY_GAMETYPE_ODD + j));
				typeObj[i].transform.Find("ImageGuess/Text").GetComponent<Text>().text = RenteZo<LocManager>.GetInstance().GetText(LotteryTextId.KEY_GAMETYPE_GUESS);
			}
		}
		txtOdds.verticalOverflow = VerticalWrapMode.Overflow;
	}

	public int GetTypeCount()
	{
		return typeNum.Count;
	}

	/// <summary>
	/// Returns 0 for an empty stake, otherwise stake times multiple: "25" with multiple 1000 gives
	/// 25000.
	/// </summary>
	public int GetBetTotal()
	{
		if (curBet == string.Empty)
		{
			return 0;
		}
		return int.Parse(curBet) * multiple;
	}

	/// <summary>
	/// Throws on an empty stake, unlike GetBetTotal. With stake 25, multiple 1000 and discount
	/// 1500, it returns 25000 - 3750 = 21250, truncated to int.
	/// </summary>
	public int GetSubtotal()
	{
		return (int)(int.Parse(curBet) * multiple - int.Parse(curBet) * multiple * ((float)curDisNum / 10000f));
	}

	/// <summary>
	/// Same product times curDisNum/10000, truncated: 25000 * 0.15 = 3750.
	/// </summary>
	public int GetDiscount()
	{
		return (int)(int.Parse(curBet) * multiple * ((float)curDisNum / 10000f));
	}

	public void SetMultiple(int num)
	{
		multiple = num;
	}

	public void SetOdds(int odds)
	{
		WriteAllCoinData.WriteOdds(txtOdds, odds);
		// Smaller font than the 80 used for the "-" placeholder set in ResetOdds.
		txtOdds.fontSize = 25;
	}

	public void SetDiscount(LotteryProto.roomDisc disc)
	{
		curDisNum = disc.disc_normal;
	}

	public void SetItemId(int itemId)
	{
		curItemId = itemId;
		// Shows the zero-based id as a one-based label, for example id 0 as "1.".
		base.transform.Find("TextTitle").GetComponent<Text>().text = curItemId + 1 + ".";
		ResetOdds();
	}

	public void SetTypeIndex(int num)
	{
	}

	/// <summary>
	/// Selecting runs before curBtn is reassigned, so SelectButton can still see and restore the
	/// previously selected button.
	/// </summary>
	private void OnBetButton(Transform btn)
	{
		UIGame40Root.GetInstance().btnData = UIGame40Root.BtnData.bet;
		SelectButton(btn);
		curBtn = btn.gameObject;
		if (curBet != string.Empty)
		{
			btn.transform.Find("TextS").gameObject.SetActive(value: false);
			btn.transform.Find("TextNum").gameObject.SetActive(value: true);
		}
		else
		{
			StartCoroutine("LoopFlash");
			btn.transform.Find("TextNum").gameObject.SetActive(value: false);
		}
	}

	private void SelectButton(Transform btn)
	{
		UIGame40Root.GetInstance().ClearSelection();
		UIGame40Root.GetInstance().ShowKeyboard();
		UIGame40Root.GetInstance().OnLocGame40(curItemId);
		btn.Find("ImageBg").gameObject.SetActive(value: true);
		btn.Find("Texth").gameObject.SetActive(value: false);
		StopCoroutine("LoopFlash");
		// Only a different, previously selected button is restored; reselecting the same one keeps
		// its state.
		if (curBtn != btn.gameObject && curBtn != null)
		{
			curBtn.transform.Find("ImageBg").gameObject.SetActive(value: false);
			if (curBtn.name == "ButtonBet")
			{
				RestorePrevButton(isNum: false);
				Debug.Log("上一个按钮是钱");
			}
			else
			{
				RestorePrevButton(isNum: true);
				Debug.Log("上一个按钮是数字");
			}
		}
	}

	/// <summary>
	/// Acts only for the bet button (isNum false). It shows the placeholder Texth again when no
	/// stake was typed.
	/// </summary>
	private void RestorePrevButton(bool isNum)
	{
		if (!isNum)
		{
			if (curBet == string.Empty)
			{
				curBtn.transform.Find("Texth").gameObject.SetActive(value: true);
				curBtn.transform.Find("TextS").gameObject.SetActive(value: false);
			}
			else
			{
				curBtn.transform.Find("Texth").gameObject.SetActive(value: false);
			}
		}
	}

	private void UpdateSubtotal(float sub, int subTotal1)
	{
		// Scales the typed stake by a fixed 1000, not by multiple. For stake 25 and sub 1500, the
		// subtotal is 25000 - 3750 = 21250 and the discount is 3750.
		txtSubtotal.text = WelrovoUtils.CountByDot((int)((subTotal1 * 1000) - subTotal1 * 1000 * (sub / 10000f)));
		txtDiscount.text = WelrovoUtils.CountByDot((int)(subTotal1 * 1000 * (sub / 10000f)));
		// A zero stake or zero discount hides both figures and shows their Texth placeholders
		// instead.
		if (subTotal1 == 0 || sub == 0f)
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

	/// <summary>
	/// num -1 acts as backspace. A leading 0 is ignored, and length is capped at betCount: "" plus
	/// 0 stays "", plus 5 gives "5", then 0 gives "50".
	/// </summary>
	public void InputNumber(int num)
	{
		if (num == -1)
		{
			if (curBet != string.Empty)
			{
				curBet = curBet.Substring(0, curBet.Length - 1);
			}
		}
		else if (curBet == string.Empty && num != 0 && curBet.Length < UIGame40Root.GetInstance().betCount)
		{
			curBet += num;
		}
		else if (curBet != string.Empty && curBet.Length < UIGame40Root.GetInstance().betCount)
		{
			curBet += num;
		}
		// The label and totals are refreshed only while a button is selected; with no selection,
		// only curBet changes.
		if (curBtn != null)
		{
			StopCoroutine("LoopFlash");
			if (curBet != string.Empty)
			{
				curBtn.transform.Find("TextNum").GetComponent<Text>().text = curBet;
				curBtn.transform.Find("TextS").gameObject.SetActive(value: false);
				curBtn.transform.Find("TextNum").gameObject.SetActive(value: true);
				UpdateSubtotal(curDisNum, int.Parse(curBet));
			}
			else
			{
				curBtn.transform.Find("TextNum").gameObject.SetActive(value: false);
				StartCoroutine("LoopFlash");
				UpdateSubtotal(0f, 0);
			}
		}
	}

	/// <summary>
	/// Blinks the TextS prompt on a 1.4 s cycle and restarts itself by name, so the string-based
	/// StopCoroutine("LoopFlash") calls can end it.
	/// </summary>
	private IEnumerator LoopFlash()
	{
		curBtn.transform.Find("TextS").gameObject.SetActive(value: true);
		yield return new WaitForSeconds(0.7f);
		curBtn.transform.Find("TextS").gameObject.SetActive(value: false);
		yield return new WaitForSeconds(0.7f);
		StartCoroutine("LoopFlash");
	}

	private void OnPayBetClick()
	{
		OnBetButton(payBet.transform);
	}

	/// <summary>
	/// X is the chosen option and j the dropdown index. Option 4 clears the pick, and its typeNum
	/// entry is removed at the same position to keep the two lists aligned.
	/// </summary>
	private void OnTypeChanged(int X, int j)
	{
		Debug.Log("当前X为:" + X + " 当前j为：" + j);
		if (X == 4)
		{
			typeObj[j].transform.Find("ImageGuess").gameObject.SetActive(value: true);
			if (typeBetOn.Contains(j))
			{
				for (int i = 0; i < typeBetOn.Count; i++)
				{
					if (typeBetOn[i] == j)
					{
						typeNum.RemoveAt(i);
						break;
					}
				}
				typeBetOn.Remove(j);
			}
		}
		else
		{
			typeObj[j].transform.Find("ImageGuess").gameObject.SetActive(value: false);
			if (typeBetOn.Contains(j))
			{
				for (int k = 0; k < typeBetOn.Count; k++)
				{
					if (typeBetOn[k] == j)
					{
						typeNum[k] = X;
						break;
					}
				}
			}
			else
			{
				typeBetOn.Add(j);
				typeNum.Add(X);
			}
		}
		for (int l = 0; l < typeObj.Length; l++)
		{
			// With two picks, every dropdown not holding one is masked and disabled, so a third
			// pick cannot be made.
			if (typeNum.Count == 2 && !typeBetOn.Contains(l))
			{
				Debug.Log("显示遮罩:" + l);
				typeObj[l].transform.Find("ImageMask").gameObject.SetActive(value: true);
				typeObj[l].enabled = false;
			}
			else
			{
				typeObj[l].transform.Find("ImageMask").gameObject.SetActive(value: false);
				typeObj[l].enabled = true;
			}
		}
		writeOdds();
		// Hides the totals first; they are shown again below only when two picks and a stake both
		// exist.
		UpdateSubtotal(curDisNum, 0);
		if (typeNum.Count == 2)
		{
			// Each pick encodes as dropdown*4 + option + 2001, so dropdown 1 with option 2 gives
			// 2007.
			Debug.Log("当前类型1:" + (typeBetOn[0] * 4 + typeNum[0] + 2001) + " 当前类型二为:" + (typeBetOn[1] * 4 + typeNum[1] + 2001));
			if (curBet != string.Empty)
			{
				UpdateSubtotal(curDisNum, int.Parse(curBet));
			}
		}
		else
		{
			ResetOdds();
		}
	}

	public void ResetItem()
	{
		for (int i = 0; i < typeObj.Length; i++)
		{
			// Assigning a different value raises onValueChanged, so while enabled, each dropdown
			// also runs OnTypeChanged here, before the lists are cleared.
			typeObj[i].value = 4;
			typeObj[i].transform.Find("ImageGuess").gameObject.SetActive(value: true);
			typeObj[i].transform.Find("ImageMask").gameObject.SetActive(value: false);
		}
		payBet.transform.Find("ImageBg").gameObject.SetActive(value: false);
		payBet.transform.Find("TextS").gameObject.SetActive(value: false);
		payBet.transform.Find("TextNum").gameObject.SetActive(value: false);
		payBet.transform.Find("Texth").gameObject.SetActive(value: true);
		HideSubtotal();
		ResetOdds();
		StopCoroutine("LoopFlash");
		curBtn = null;
		index = -1;
		typeBetOn.Clear();
		curBet = string.Empty;
		typeNum.Clear();
	}

	private void ResetOdds()
	{
		txtOdds.text = "-";
		txtOdds.fontSize = 80;
	}

	public void HideSubtotal()
	{
		base.transform.Find("TextDis").GetComponent<Text>().enabled = false;
		base.transform.Find("TextSubtotal").GetComponent<Text>().enabled = false;
		base.transform.Find("TextDis/Texth").GetComponent<Text>().enabled = true;
		base.transform.Find("TextSubtotal/Texth").GetComponent<Text>().enabled = true;
	}

	public void Deselect()
	{
		if (curBtn != null)
		{
			StopCoroutine("LoopFlash");
			curBtn.transform.Find("ImageBg").gameObject.SetActive(value: false);
			if (curBet == string.Empty && curBtn.name == "ButtonBet")
			{
				curBtn.transform.Find("TextS").gameObject.SetActive(value: false);
				curBtn.transform.Find("Texth").gameObject.SetActive(value: true);
			}
			index = -1;
			curBtn = null;
		}
	}

	/// <summary>
	/// Needs two picks and a non-empty stake, or the indexing or parsing throws. The stake is
	/// widened to long before multiplying.
	/// </summary>
	public LotteryProto.oneBet GetBet()
	{
		LotteryProto.oneBet oneBet = new LotteryProto.oneBet();
		oneBet.countryType = UIGame40Root.GetInstance().curCountryId;
		// Game ids of 4 and above are sent as the room type; lower ids use speace4D instead.
		if (UIGame40Root.GetInstance().curGameId >= 4)
		{
			oneBet.roomType = UIGame40Root.GetInstance().curGameId;
		}
		else
		{
			oneBet.roomType = UIGame40Root.GetInstance().speace4D;
		}
		oneBet.betType = typeBetOn[0] * 4 + typeNum[0] + 2001;
		oneBet.betType_2 = typeBetOn[1] * 4 + typeNum[1] + 2001;
		oneBet.betNumber = "0";
		oneBet.betJetton = long.Parse(curBet) * multiple;
		return oneBet;
	}

	private void OnEnable()
	{
		payBet.onClick.AddListener(OnPayBetClick);
		for (int i = 0; i < typeObj.Length; i++)
		{
			// Copies the loop index so that each closure captures its own dropdown position rather
			// than the shared loop variable.
			int typeIndex = i;
			typeObj[i].onValueChanged.AddListener(delegate(int num)
			{
				UIGame40Root.GetInstance().OnLocGame40(curItemId);
				UIGame40Root.GetInstance().HideKeyboard();
				OnTypeChanged(num, typeIndex);
			});
		}
	}

	private void OnDisable()
	{
		// RemoveAllListeners also drops any listeners added elsewhere, not only those added in
		// OnEnable.
		payBet.onClick.RemoveAllListeners();
		for (int i = 0; i < typeObj.Length; i++)
		{
			typeObj[i].onValueChanged.RemoveAllListeners();
		}
	}

	private void Update()
	{
	}

	public void SetSpecialOdds(LotteryProto.specalNumRoomOdds[] odd)
	{
		// Each pass overwrites the fields, so only the last entry's betType and first special
		// number remain. The odds come from the first entry, and an empty array leaves all three
		// fields unchanged.
		for (int i = 0; i < odd.Length; i++)
		{
			specialOdd1 = odd[i].betType;
			specialOdd2 = int.Parse(odd[i].detail[0].specalNum);
		}
		if (odd.Length > 0)
		{
			specialOddNum = odd[0].detail[0].odds;
		}
	}
}
