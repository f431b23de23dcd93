using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The player's bets of a country (UIManager.GAME40_BETLIST_PATH), newest first, a row each: asks
/// the server with cmd 106 and shows its answer (LotteryMessage.EVENT_HISTORY).
/// </summary>
public class UIGame40HisBetList : MonoBehaviour
{
	[SerializeField]
	private GameObject[] obj;

	[SerializeField]
	private Text mCountryText;

	[SerializeField]
	private Button mCloseButton;

	private Dictionary<int, string> mCountryName = new Dictionary<int, string>();

	private void OnEnable()
	{
		this.mCloseButton.onClick.AddListener(this.OnClose);
		RenteZo<GlobalEventNotify>.GetInstance().AddListener(LotteryMessage.EVENT_HISTORY, this.OnBetList);
	}

	private void OnDisable()
	{
		this.mCloseButton.onClick.RemoveListener(this.OnClose);
		RenteZo<GlobalEventNotify>.GetInstance().RemoveListener(LotteryMessage.EVENT_HISTORY, this.OnBetList);
	}

	public void SetCountryNameDic(Dictionary<int, string> countryName)
	{
		this.mCountryName = countryName;
	}

	/// <summary>
	/// Asks for the bets of a country; 0 asks for every country.
	/// </summary>
	public void OpenPage(int countryType, bool isHide)
	{
		string name;
		this.mCountryText.text = this.mCountryName.TryGetValue(countryType, out name) ? name : string.Empty;
		UIManager.ShowPage(UIManager.WaitTipsPage_PATH, false);
		NetManager.Send(JsonUtility.ToJson(new ClientProto.CS_SUBS_QUERY_LOTTERY_HISTORY
		{
			cmd = LotteryMessage.CMD_LOTTERY_HISTORY,
			countryType = countryType,
			isBetList = true
		}), false);
	}

	private void OnBetList(int eventId, object data)
	{
		HistoryWaitProto his = (HistoryWaitProto)data;
		for (int i = 0; i < this.obj.Length; i++)
		{
			this.obj[i].SetActive(i < his.hisBriefEntrys.Count);
			if (i < his.hisBriefEntrys.Count)
			{
				this.obj[i].GetComponent<UIGame40HisTransItem>().InitUI(his.hisBriefEntrys[i]);
			}
		}
	}

	private void OnClose()
	{
		UIManager.HidePage(UIManager.GAME40_BETLIST_PATH);
	}
}
