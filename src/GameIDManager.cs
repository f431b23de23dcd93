using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Base panel for coins, player id and date; most hooks are empty so a derived panel overrides only
/// what it needs.
/// </summary>
public class GameIDManager : MonoBehaviour
{
	[HideInInspector]
	public int curRoomType;

	public Text ctry;

	public Text dTimee;

	public Text pId;

	public virtual void ShowGameMsgRRR()
	{
	}

	public virtual void SetBtnWFF()
	{
	}

	public virtual void SetResultUI(int money)
	{
	}

	public virtual void GetDataOPE()
	{
	}

	public virtual void SetBtnKPD(bool isClick)
	{
	}

	public virtual void SetCoinNi(int count)
	{
	}

	public virtual void SetRoomType(int type)
	{
	}

	public virtual void UpdateRightNumberUI()
	{
	}

	public virtual void ShowGameMsgFsd()
	{
	}

	public virtual void SetTipIcon(bool _isActive)
	{
	}

	public virtual void SetLastAmount()
	{
	}

	public virtual void SetBtnActive()
	{
	}

	/// <summary>
	/// Only records the room type; no UI changes here.
	/// </summary>
	public virtual void SetRoomTypeA(int _roomType)
	{
		this.curRoomType = _roomType;
	}

	public virtual void ResetJoinData()
	{
	}

	public virtual void SetBetNumber(int _number)
	{
	}

	public virtual void SetBetBtnOpCs()
	{
	}

	public virtual void SetBetBtnEFFDW()
	{
	}

	public virtual void ResetBetBtn()
	{
	}

	public virtual void RefreshBetBtn()
	{
	}

	public virtual void SetPlayerResultD(LotteryProto.oneRoom result)
	{
	}

	/// <summary>
	/// Coins go through ConverCoinData as a long, and the date text is pinned back to x -50 each
	/// time because its anchored position is rewritten here on every refresh.
	/// </summary>
	public virtual void ResetDatas(int _totalCoin, string _pidNumber, string _dateTime)
	{
		this.ctry.text = WriteAllCoinData.ConverCoinData((long)_totalCoin);
		this.pId.text = _pidNumber;
		this.dTimee.text = _dateTime;
		this.dTimee.GetComponent<RectTransform>().anchoredPosition = new Vector2(-50f, 0f);
	}

	public virtual void SetTipState(int _tipState)
	{
	}

	public virtual void SetPlayerResult(LotteryProto.oneRoom result)
	{
	}

	public virtual void RefreshCoin(int _total)
	{
	}

	/// <summary>
	/// Same refresh as ResetDatas; both paths set all three texts together.
	/// </summary>
	public virtual void UpdateDatas(int _totalCoin, string _pidNumber, string _dateTime)
	{
		this.ctry.text = WriteAllCoinData.ConverCoinData((long)_totalCoin);
		this.pId.text = _pidNumber;
		this.dTimee.text = _dateTime;
		this.dTimee.GetComponent<RectTransform>().anchoredPosition = new Vector2(-50f, 0f);
	}

	public virtual void SetMulNumber()
	{
	}

	public virtual void SetRoomTypeB(int _roomType)
	{
		this.curRoomType = _roomType;
	}

	public virtual void ResetLotteryNumber(int _roomType)
	{
	}

	public virtual void SetLotteryType(int _type)
	{
	}

	public virtual void ResetTipState()
	{
	}

	// The hooks UIGame40Root calls on the chosen panel. A panel overrides those it answers;
	// the others do what the hooks above do, or nothing.
	public virtual void __onInit(int _roomType)
	{
		SetRoomTypeA(_roomType);
	}

	public virtual void __OnGameInit(int _totalCoin, string _pidNumber, string _dateTime)
	{
		ResetDatas(_totalCoin, _pidNumber, _dateTime);
	}

	public virtual void __OnRoomDataInit(LotteryProto.oneRoom room)
	{
	}

	/// <summary>Leaving the panel (another sub-game, back, a slip accepted) clears it as the clear key does.</summary>
	public virtual void __OnGameOut()
	{
		__OnLineClear();
	}

	/// <summary>A key of the keypad while a digit or position is picked; -1 deletes.</summary>
	public virtual void __OnLine(int _number)
	{
	}

	/// <summary>A key of the keypad while the stake is typed; -1 deletes.</summary>
	public virtual void __OnLineleChange(int _number)
	{
	}

	/// <summary>A tap beside the keypad ends the input.</summary>
	public virtual void __OnLineInput()
	{
	}

	public virtual void __OnLineleChangeClick()
	{
		__OnLineInput();
	}

	public virtual void __OnLineClear()
	{
	}

	public virtual void __OnLineDelete()
	{
	}

	public virtual void __OnRandomNumber(int _number)
	{
	}

	public virtual void __OnChipSelect(int _chip)
	{
	}

	public virtual void __OnToggleChange(bool _isOn)
	{
	}

	public virtual void __OnSubmitBet()
	{
	}

	/// <summary>A row of the panel was picked (the rows tell the root, the root tells the panel).</summary>
	public virtual void SelectBetItem(int _itemId)
	{
	}

	/// <summary>The keypad's add-to-slip key.</summary>
	public virtual void OnClickBet()
	{
	}

	/// <summary>The keypad's last-amount key.</summary>
	public virtual void OnClickLastAmount()
	{
	}

	public virtual void OnClickCell(int index)
	{
	}

	public virtual void ClearMoneyText(int a)
	{
	}

	// Other names the panels give their own steps (each panel calls them itself or not at all).
	public virtual void UpdateSlipData(LotteryProto.oneRoom room) { }
	public virtual void OnClickEnter() { }
	public virtual void ResetLastAmountAni() { }
	public virtual void CloseOddsValue() { }
	public virtual void StopCalendarAni() { }
	public virtual void ShowItem(int index) { }
	public virtual void Refresh() { }
	public virtual void WritePlayerBetChip(int a) { }
	public virtual void OnItemAmountChanged(int a) { }
	public virtual void OnRoomStateChanged(int a) { }
	public virtual void SubmitBetLines() { }
	public virtual void ApplyItemMultiplier(int a) { }
	public virtual void SetIllegalFlag(bool a) { }
	public virtual void ApplyRoomType(int a) { }
	public virtual void OnRoomClosed() { }
	public virtual void OnBetStateCleared() { }
	public virtual void CloseBetPanel() { }
	public virtual void ApplyRoomInfo(LotteryProto.oneRoom room) { }
	public virtual void ChangeSelectedItem(int a) { }
	public virtual void ResetBetState() { }
	public virtual void SetCurrentItemValue(int a) { }
	public virtual void ChangeHomeRoomOdds(bool a) { }
	public virtual void ClearInfo(int a) { }
	public virtual void GetRoomType(int a) { }
	public virtual void ClearBetting() { }
	public virtual void ResetItemIcon() { }
	public virtual void Clearlayers(int a) { }
	public virtual void RefreshView() { }
	public virtual void RefreshRoom() { }
	public virtual void ClickBetItem(int a) { }
	public virtual void OutfaceSure() { }
	public virtual void InitHomeRoomOdds(LotteryProto.oneRoom room) { }
	public virtual void InputKey(int a) { }
	public virtual void GetKongqueType(int a) { }
}
