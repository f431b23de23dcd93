using ClientProto;
using UnityEngine;

/// <summary>
/// The Nostrum Gems (game "25") room list as its room page hears it (GlobalEventNotify event 41).
/// </summary>
public class NostrumRoomListEvent
{
	public NostrumProto.SC_SUBS_QUERY_ROOMLIST data;

	public const string GAME_ID = "25";

	public const int SUB_ROOM_LIST = 20;

	internal static void Init()
	{
		NetManager.AddSubCmdHandler(GAME_ID, SUB_ROOM_LIST, OnRoomList);
	}

	private static void OnRoomList(NetPkgMsg data)
	{
		NostrumRoomListEvent roomList = new NostrumRoomListEvent { data = JsonUtility.FromJson<NostrumProto.SC_SUBS_QUERY_ROOMLIST>(data.Parse<SC_CMD_GAME_MESSAGE>().body.privatedata) };
		RenteZo<GlobalEventNotify>.GetInstance().FireEvent(41, roomList);
	}
}
