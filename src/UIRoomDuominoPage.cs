using UnityEngine;
using UnityEngine.UI;
using ClientProto;

/// <summary>
/// The domino room page the lobby opens: one button per stake (RoomType), each asking the server for
/// a seat at a table of that stake; the player enters watching and sits down at the table. The chip
/// skin the page shows can be switched (SetChip).
/// </summary>
public class UIRoomDuominoPage : MonoBehaviour
{
	public const string GAME_ID = "5";

	[SerializeField]
	private Button[] mRoomTypeButtons;
	[SerializeField]
	private Button mHomeButton;
	[SerializeField]
	private Text mChipText;

	private string mChip = GAME_ID;

	private void Start()
	{
		for (int i = 0; i < mRoomTypeButtons.Length && i < 5; i++)
		{
			RoomType roomType = RoomType.enRoomType_Smallest + i;
			mRoomTypeButtons[i].onClick.AddListener(() => OnRoomTypeClick(roomType));
			mRoomTypeButtons[i].GetComponentInChildren<Text>().text = UIGame5Root.GetRoomTypeName(roomType);
		}
		for (int i = 5; i < mRoomTypeButtons.Length; i++)
		{
			mRoomTypeButtons[i].gameObject.SetActive(false);
		}
		mHomeButton.onClick.AddListener(OnHomeClick);
		mChipText.text = mChip;
	}

	/// <summary>
	/// The chips the page shows: the skin of that game's chips.
	/// </summary>
	public void SetChip(string chip)
	{
		mChip = chip;
		if (mChipText != null)
		{
			mChipText.text = chip;
		}
	}

	private void OnRoomTypeClick(RoomType roomType)
	{
		RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(DominoSoundId.DOMINO_CLICK));
		UIManager.ShowPage(UIManager.WaitTipsPage_PATH, false);
		RenteZo<LobbyManager>.GetInstance().StartQuickMatch(GAME_ID, (int)roomType, 5, 0);
	}

	private void OnHomeClick()
	{
		RenteZo<SoundManager>.GetInstance().Play_SE(CommonSound.CLOSE);
		UIManager.HidePage(UIManager.DominoRoomPagePath);
	}
}
