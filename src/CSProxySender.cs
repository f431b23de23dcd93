using System;
using ClientProto;
using JokerPokerProto;
using UnityEngine;

/// <summary>
/// The lobby's answers to the single-player games' queries: a game's word for its room page
/// (cmd 109, GlobalEventNotify event 26), and the answers of cmd 302 by their subMsgId: a room's
/// history (15, event 11; the five dragons' "17": a round's record, event 34 as a NotifySubGameMsg) and a
/// round's log (20, event 9 as a WS_MSG).
/// </summary>
public class CSProxySender
{
	[Serializable]
	public class WS_MSG
	{
		public int cmd;
		public SC_SUBS_QUERY_ROOM_GAME_LOG ag;
	}

	public const int CMD_LOBBY_WORD_GAME = 109;

	public const int CMD_SINGLG_GAME_GLOBAL_MSG = 302;

	internal static void Init()
	{
		NetManager.AddCmdHandler((ServerCmd)CMD_LOBBY_WORD_GAME, OnLobbyWordGame);
		NetManager.AddCmdHandler((ServerCmd)CMD_SINGLG_GAME_GLOBAL_MSG, OnGlobalMsg);
	}

	private static void OnLobbyWordGame(NetPkgMsg data)
	{
		RenteZo<GlobalEventNotify>.GetInstance().FireEvent(26, data.Parse<SC_CMD_LOBBY_WORD_GAME>().body);
	}

	private static void OnGlobalMsg(NetPkgMsg data)
	{
		CS_CMD_SINGLG_GAME_GLOBAL_MSG_body body = data.Parse<SC_CMD_SINGLG_GAME_GLOBAL_MSG>().body;
		if (body.subMsgId == 15 && body.gameId == "17")
		{
			Game17New.NotifySubGameMsg msg = new Game17New.NotifySubGameMsg { notifyId = body.subMsgId, message = new Dragons5Proto.SC_SUBS_QUERY_ROOM_HISTROY_DETAIL { cmd = body.subMsgId, body = JsonUtility.FromJson<Dragons5Proto.SC_SUBS_QUERY_ROOM_HISTROY_DETAIL_body>(body.subMsg) } };
			RenteZo<GlobalEventNotify>.GetInstance().FireEvent((int)Game17New.MessageId.CSNotifySubGameMsg, msg);
		}
		else if (body.subMsgId == 15)
		{
			RenteZo<GlobalEventNotify>.GetInstance().FireEvent(11, JsonUtility.FromJson<SC_SUBS_QUERY_ROOM_HISTROY_DETAIL>(body.subMsg));
		}
		else if (body.subMsgId == 20)
		{
			WS_MSG msg = new WS_MSG { cmd = body.subMsgId, ag = JsonUtility.FromJson<SC_SUBS_QUERY_ROOM_GAME_LOG>(body.subMsg) };
			RenteZo<GlobalEventNotify>.GetInstance().FireEvent(9, msg);
		}
	}
}
