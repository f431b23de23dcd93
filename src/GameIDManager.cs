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
}
