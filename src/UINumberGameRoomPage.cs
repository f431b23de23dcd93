using Game7;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The number games' room page (UIManager.NUMBERGAME_ROOM_PAGE_PATH) the lobby opens for
/// roulette, oglok and sicbo: the three roulette tables with their limits, players and last balls,
/// the oglok table, and the sicbo rooms (UIRoomSICBOPage). Tapping a table enters its room.
/// </summary>
public class UINumberGameRoomPage : MonoBehaviour
{
	private const string ROULETTE_GAME_ID = "7";

	private const string OGLOK_GAME_ID = "12";

	private const string OGLOK_ROOM_ID = "1";

	[SerializeField]
	private UIRoomCasinoRoulettePageItem[] mRouletteItems = new UIRoomCasinoRoulettePageItem[3];

	[SerializeField]
	private Button mOglokButton;

	[SerializeField]
	private UIRoomSICBOPage mSicboPage;

	[SerializeField]
	private Button mCloseButton;

	/// <summary>
	/// The rooms of the roulette tables, in the order of mRouletteItems (24, 36 and 50 balls);
	/// the room list fills them.
	/// </summary>
	private readonly int[] mRouletteRoomIds = new int[3];

	private void Start()
	{
		for (int i = 0; i < mRouletteItems.Length; i++)
		{
			// The item reports the table type its prefab gives it; the page knows the item by place.
			int index = i;
			mRouletteItems[i].onClick = tableType => OnRouletteTableClick(index);
		}
		mOglokButton.onClick.AddListener(OnOglokClick);
		mCloseButton.onClick.AddListener(OnCloseClick);
		NetManager.AddSubCmdHandler(ROULETTE_GAME_ID, (int)subSub.enSubQueryRoomList, OnRouletteRoomListRES);
		UIManager.SendGameMessage(ServerCmd.CMD_GAME_MESSAGE, ROULETTE_GAME_ID, (int)subSub.enSubQueryRoomList, JsonUtility.ToJson(new SICBOProto.CS_SUBS_QUERY_ROOMLIST()));
	}

	private void OnDestroy()
	{
		NetManager.RemoveSubCmdHandler(ROULETTE_GAME_ID, (int)subSub.enSubQueryRoomList, OnRouletteRoomListRES);
	}

	private void OnRouletteRoomListRES(NetPkgMsg aHandle)
	{
		ClientProto.SC_CMD_GAME_MESSAGE msg = aHandle.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
		SICBOProto.SC_SUBS_QUERY_ROOMLIST res = JsonUtility.FromJson<SICBOProto.SC_SUBS_QUERY_ROOMLIST>(msg.body.privatedata);
		foreach (SICBOProto.oneRoom room in res.roomList)
		{
			int index = room.roomType - (int)enRoomType.enRoomType_24ball;
			if (index >= 0 && index < mRouletteItems.Length)
			{
				mRouletteRoomIds[index] = room.roomId;
				mRouletteItems[index].Refresh(UIGame7Config.GetKg(room.blindMin) + "-" + UIGame7Config.GetKg(room.blindMax), room.playerCount, room.balls);
			}
		}
	}

	private void OnRouletteTableClick(int index)
	{
		if (mRouletteRoomIds[index] == 0)
		{
			return;
		}
		RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(RouletteSoundId.ROULETTE_CLICK2));
		RenteZo<LobbyManager>.GetInstance().JoinFixRoom(ROULETTE_GAME_ID, mRouletteRoomIds[index].ToString(), -1L);
	}

	private void OnOglokClick()
	{
		RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(OglokSoundId.OGLOK_CLICK));
		RenteZo<LobbyManager>.GetInstance().JoinFixRoom(OGLOK_GAME_ID, OGLOK_ROOM_ID, -1L);
	}

	private void OnCloseClick()
	{
		RenteZo<SoundManager>.GetInstance().Play_SE(CommonSound.CLOSE);
		UIManager.HidePage(UIManager.NUMBERGAME_ROOM_PAGE_PATH);
	}
}
