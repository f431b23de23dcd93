/*
 * Fills one row of the fixed-room list from a FixRoomInfo: room id, occupancy as entered/capacity,
 * three amounts formatted by WelrovoUtils.CountByDot, an alternating background sprite and a font
 * size chosen by how large the amounts are. Clicking the row plays a sound and asks the lobby to
 * join that room. The click listener is added in OnEnable and removed in OnDisable, so it is
 * registered once while the row is active. UpdatePeopleCount re-reads the stored info to refresh
 * occupancy.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIRoomBanderADQPageItem : MonoBehaviour
{
	[SerializeField]
	private Button mPlayItemButton;

	[SerializeField]
	private Text mTableText;

	[SerializeField]
	private Text mTableMemberCountText;

	[SerializeField]
	private Text mBounderText;

	[SerializeField]
	private Text mMinText;

	[SerializeField]
	private Text mMaxText;

	[SerializeField]
	private Sprite[] btnList;

	private string mGameID = string.Empty;

	private string mRoomID = string.Empty;

	private ClientProto.RoomType mRoomtype = ClientProto.RoomType.enRoomType_Smallest;

	public UIRoomBanderADQPage.FixRoomInfo mFixRoomInfo;

	public void Init(string pGameID, UIRoomBanderADQPage.FixRoomInfo pRoomInfo, int index)
	{
		mFixRoomInfo = pRoomInfo;
		mGameID = pGameID;
		mRoomID = pRoomInfo.roomId;
		mRoomtype = (ClientProto.RoomType)pRoomInfo.roomType;
		int num = int.Parse(mRoomID.Substring(2));
		string empty = string.Empty;
		empty = mRoomID.ToString();
		mTableText.text = empty;
		mTableMemberCountText.text = pRoomInfo.enterCount + "/" + pRoomInfo.playerCount;
		// Even rows get the first sprite and odd rows the second, giving stripes; btnList needs at
		// least two entries.
		if (index % 2 == 0)
		{
			base.transform.GetComponent<Image>().sprite = btnList[0];
		}
		else
		{
			base.transform.GetComponent<Image>().sprite = btnList[1];
		}
		mBounderText.text = WelrovoUtils.CountByDot(pRoomInfo.bounder);
		mMinText.text = WelrovoUtils.CountByDot(pRoomInfo.minPrise);
		mMaxText.text = WelrovoUtils.CountByDot(pRoomInfo.maxPrise);
		// A bounder above 10,000,000 gives size 14. Otherwise any of the three amounts above
		// 1,000,000 gives 16, and all others get 20. For example, bounder 500,000 with maxPrise
		// 2,000,000 gives 16.
		if (pRoomInfo.bounder > 10000000)
		{
			mMinText.fontSize = 14;
			mMaxText.fontSize = 14;
			mBounderText.fontSize = 14;
		}
		else if (pRoomInfo.bounder > 1000000 || pRoomInfo.maxPrise > 1000000 || pRoomInfo.minPrise > 1000000)
		{
			mMinText.fontSize = 16;
			mMaxText.fontSize = 16;
			mBounderText.fontSize = 16;
		}
		else
		{
			mMinText.fontSize = 20;
			mMaxText.fontSize = 20;
			mBounderText.fontSize = 20;
		}
	}

	private void Start()
	{
	}

	private void Update()
	{
	}

	private void OnClick()
	{
		RenteZo<SoundManager>.GetInstance().Play_SE(CommonSound.CLICK);
		RenteZo<LobbyManager>.GetInstance().JoinFixRoom(mGameID, mRoomID, -1);
	}

	private void OnEnable()
	{
		mPlayItemButton.onClick.AddListener(OnClick);
	}

	private void OnDisable()
	{
		mPlayItemButton.onClick.RemoveListener(OnClick);
	}

	private void OnDestroy()
	{
		mPlayItemButton = null;
		mBounderText = null;
		mMaxText = null;
		mMinText = null;
		mTableMemberCountText = null;
		mTableText = null;
	}

	public void UpdatePeopleCount()
	{
		// Reads the object stored by Init, so counts updated on it show here; before Init it does
		// nothing.
		if (mFixRoomInfo != null)
		{
			mTableMemberCountText.text = mFixRoomInfo.enterCount + "/" + mFixRoomInfo.playerCount;
		}
	}
}
