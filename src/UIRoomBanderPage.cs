using ClientProto;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Room page of a Bandar game: the game's tables as rows under mContent (one per table, named by
/// its room id), the quick seat that opens the game's seat page, and the way back to the lobby.
/// The rows ask to join their table themselves.
/// </summary>
public abstract class UIRoomBanderPage : MonoBehaviour
{
	[SerializeField]
	private Button mBackButton;

	[SerializeField]
	private Button mQuickSeatButton;

	[SerializeField]
	private Transform mContent;

	/// <summary>
	/// The seat pages read the layout from this button's scale: y 1 is landscape, 0 portrait.
	/// </summary>
	[SerializeField]
	private GameObject TableButton;

	protected abstract string GameId { get; }

	protected abstract string PagePath { get; }

	protected abstract string SeatPagePath { get; }

	/// <summary>
	/// Starts the seat page just opened for this game.
	/// </summary>
	protected abstract void OpenSeatPage(GameObject page);

	/// <summary>
	/// Fills the row of one table; index is the row's place in the list.
	/// </summary>
	protected abstract void ShowRoom(GameObject row, FixRoomInfo room, DaduProto.FixRoomTexasInfo limits, int index);

	private void Start()
	{
		mBackButton.onClick.AddListener(OnBackClick);
		mQuickSeatButton.onClick.AddListener(OnQuickSeatClick);
		RenteZo<GlobalEventNotify>.GetInstance().AddListener(LobbyManager.EVENT_ROOM_LIST, OnRoomList);
		RenteZo<LobbyManager>.GetInstance().SendRoomListReq(GameId);
	}

	private void OnDestroy()
	{
		if (RenteZo<GlobalEventNotify>.GetInstanceWithoutCreate() != null)
		{
			RenteZo<GlobalEventNotify>.GetInstance().RemoveListener(LobbyManager.EVENT_ROOM_LIST, OnRoomList);
		}
	}

	private void OnRoomList(int eventId, object data)
	{
		FixRoomInfo[] rooms = RenteZo<LobbyManager>.GetInstance().GetCurRoomList();
		if (rooms == null || RenteZo<LobbyManager>.GetInstance().GetCurGameID() != GameId)
		{
			return;
		}
		for (int i = 0; i < rooms.Length; i++)
		{
			Transform row = mContent.Find(rooms[i].roomId);
			if (row == null)
			{
				GameObject go = new GameObject(rooms[i].roomId);
				go.transform.SetParent(mContent, false);
				go.AddComponent<Image>();
				row = go.transform;
			}
			ShowRoom(row.gameObject, rooms[i], JsonUtility.FromJson<DaduProto.FixRoomTexasInfo>(rooms[i].fixRoomPrivate), i);
		}
	}

	private void OnBackClick()
	{
		RenteZo<SoundManager>.GetInstance().Play_SE(CommonSound.CLOSE);
		UIManager.HidePage(PagePath);
	}

	private void OnQuickSeatClick()
	{
		RenteZo<SoundManager>.GetInstance().Play_SE(CommonSound.CLICK);
		GameObject page = UIManager.ShowPage(SeatPagePath, false);
		if (page != null)
		{
			OpenSeatPage(page);
		}
	}

	/// <summary>
	/// The row's script, added the first time the row is shown.
	/// </summary>
	protected static T RowScript<T>(GameObject row) where T : Component
	{
		T script = row.GetComponent<T>();
		return script != null ? script : row.AddComponent<T>();
	}
}
