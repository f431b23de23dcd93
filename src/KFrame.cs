using ClientProto;
using JokerPokerProto;
using UnityEngine;

/// <summary>
/// Five Joker's (game "30") messages outside its table, in the frames its pages hear them: the
/// room list (GlobalEventNotify event 42, KFrameRoomListMsg) and the jackpots
/// (GlobalEvent.ONSENDJOKERPOT, SC_SUBS_GAME_START).
/// </summary>
public class KFrame
{
	public class KFrameMsg
	{
		public SC_SUBS_GAME_START m_data;
	}

	public class KFrameRoomListMsg
	{
		public SC_SUBS_QUERY_ROOMLIST m_data;
	}

	public const string GAME_ID = "30";

	public const int SUB_JACKPOT = 19;

	public const int SUB_ROOM_LIST = 20;

	public const int EVENT_ROOM_LIST = 42;

	internal static void Init()
	{
		NetManager.AddSubCmdHandler(GAME_ID, SUB_JACKPOT, OnJackpot);
		NetManager.AddSubCmdHandler(GAME_ID, SUB_ROOM_LIST, OnRoomList);
	}

	private static string PrivateData(NetPkgMsg data)
	{
		return data.Parse<SC_CMD_GAME_MESSAGE>().body.privatedata;
	}

	private static void OnJackpot(NetPkgMsg data)
	{
		SC_SUBS_GAME_START jackpots = JsonUtility.FromJson<SC_SUBS_GAME_START>(PrivateData(data));
		RenteZo<GlobalEventNotify>.GetInstance().FireEvent(GlobalEvent.ONSENDJOKERPOT, jackpots);
	}

	private static void OnRoomList(NetPkgMsg data)
	{
		KFrameRoomListMsg msg = new KFrameRoomListMsg { m_data = JsonUtility.FromJson<SC_SUBS_QUERY_ROOMLIST>(PrivateData(data)) };
		RenteZo<GlobalEventNotify>.GetInstance().FireEvent(EVENT_ROOM_LIST, msg);
	}
}
