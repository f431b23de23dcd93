using BirdsPartyProto;
using UnityEngine;

namespace Game21
{
	/// <summary>
	/// A Birds Party game message read for the table (GlobalEventNotify,
	/// enGlobalEvents.GAME_MESSAGE_NOTIFY): its sub-command and the one reply it carries.
	/// </summary>
	internal sealed class FrameResponse
	{
		internal int subcmd;
		internal SC_SUBS_GAME_START SC_SUBS_GAME_START;
		internal SC_SUBS_GAME_SMALLGAME_START SC_SUBS_GAME_SMALLGAME_START;
		internal SC_SUBS_LEAVE SC_SUBS_LEAVE;
		internal SC_SUBS_BROAD_CHANGE_BET SC_SUBS_BROAD_CHANGE_BET;
		internal SC_SUBS_REFRESH_BALANCE SC_SUBS_REFRESH_BALANCE;

		internal static FrameResponse Parse(int subcmd, string privatedata)
		{
			FrameResponse data = new FrameResponse { subcmd = subcmd };
			switch ((GAMESERVER_SUBCMD)subcmd)
			{
				case GAMESERVER_SUBCMD.SUBS_GAME_START:
					data.SC_SUBS_GAME_START = JsonUtility.FromJson<SC_SUBS_GAME_START>(privatedata);
					break;
				case GAMESERVER_SUBCMD.SUBS_GAME_SMALLGAME_START:
					data.SC_SUBS_GAME_SMALLGAME_START = JsonUtility.FromJson<SC_SUBS_GAME_SMALLGAME_START>(privatedata);
					break;
				case GAMESERVER_SUBCMD.SUBS_LEAVE:
					data.SC_SUBS_LEAVE = JsonUtility.FromJson<SC_SUBS_LEAVE>(privatedata);
					break;
				case GAMESERVER_SUBCMD.SUBS_BROAD_CHANGE_BET:
					data.SC_SUBS_BROAD_CHANGE_BET = JsonUtility.FromJson<SC_SUBS_BROAD_CHANGE_BET>(privatedata);
					break;
				case GAMESERVER_SUBCMD.SUBS_REFRESH_BALANCE:
					data.SC_SUBS_REFRESH_BALANCE = JsonUtility.FromJson<SC_SUBS_REFRESH_BALANCE>(privatedata);
					break;
			}
			return data;
		}
	}

	/// <summary>
	/// The Birds Party room list as its room page hears it.
	/// </summary>
	internal sealed class BirdsPartyRoomListEvent
	{
		internal SC_SUBS_QUERY_ROOMLIST data;
	}
}
