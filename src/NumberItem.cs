using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A row of the winning numbers page (UIGame40LotteryNumber): a draw's periode, date and first
/// number; its buttons open the plays the number won (UIGame40LotteryNumberData) and the draw's
/// winners (UIGame40LotteryNumberDetails).
/// </summary>
public class NumberItem : MonoBehaviour
{
	[SerializeField]
	private Text mPeriodeText;

	[SerializeField]
	private Text mDateText;

	[SerializeField]
	private Text mNumberText;

	[SerializeField]
	private Button mDataButton;

	[SerializeField]
	private Button mWinnerButton;

	private ClientProto.winNumber_Lottery mInfo;

	private void OnEnable()
	{
		this.mDataButton.onClick.AddListener(this.OnDataClick);
		this.mWinnerButton.onClick.AddListener(this.OnWinnerClick);
	}

	private void OnDisable()
	{
		this.mDataButton.onClick.RemoveListener(this.OnDataClick);
		this.mWinnerButton.onClick.RemoveListener(this.OnWinnerClick);
	}

	public void SetData(ClientProto.winNumber_Lottery info)
	{
		this.mInfo = info;
		this.mPeriodeText.text = info.periode;
		this.mDateText.text = info.date;
		this.mNumberText.text = info.number1st;
	}

	private void OnDataClick()
	{
		UIManager.ShowPage(UIManager.GAME40_NUMBARDATA_PATH, false).GetComponent<UIGame40LotteryNumberData>().SetData(this.mInfo);
	}

	private void OnWinnerClick()
	{
		UIManager.ShowPage(UIManager.GAME40_NUMBARDETAILS_PATH, false).GetComponent<UIGame40LotteryNumberDetails>().QueryWinners(this.mInfo.periode, this.mInfo.countryType);
	}
}
