/*
 * Reads one Super Dragon Deluxe game message. Parse keeps the sub-command, casts it to
 * GAMESERVER_SUBCMD, and fills only the matching field from privatedata through JsonUtility. An
 * unmatched sub-command yields an object with only subCmd set.
 */
using SuperDragonDeluxeProto;
using UnityEngine;

namespace Game20
{
	/// <summary>
	/// A Super Dragon Deluxe game message read for the table (GlobalEventNotify,
	/// enGlobalEvents.GAME_MESSAGE_NOTIFY): its sub-command and the one reply it carries.
	/// </summary>
	internal sealed class SubMessageData
	{
		internal int subCmd;
		internal SC_SUBS_GAME_START gameStart;
		internal SC_SUBS_LEAVE leave;
		internal SC_SUBS_BROAD_CHANGE_BET changeBet;
		internal SC_SUBS_SET_AUTO_TIMES setAutoTimes;
		internal SC_SUBS_REFRESH_BALANCE refreshBalance;
		internal SC_SUBS_HOLD_REEL holdReel;

		internal static SubMessageData Parse(int subcmd, string privatedata)
		{
			SubMessageData data = new SubMessageData { subCmd = subcmd };
			// Matching uses the cast enum value. A sub-command with no case here comes back with
			// every reply field null.
			switch ((GAMESERVER_SUBCMD)subcmd)
			{
				case GAMESERVER_SUBCMD.SUBS_GAME_START:
					data.gameStart = JsonUtility.FromJson<SC_SUBS_GAME_START>(privatedata);
					break;
				case GAMESERVER_SUBCMD.SUBS_LEAVE:
					data.leave = JsonUtility.FromJson<SC_SUBS_LEAVE>(privatedata);
					break;
				case GAMESERVER_SUBCMD.SUBS_BROAD_CHANGE_BET:
					data.changeBet = JsonUtility.FromJson<SC_SUBS_BROAD_CHANGE_BET>(privatedata);
					break;
				case GAMESERVER_SUBCMD.SUBS_SET_AUTO_TIMES:
					data.setAutoTimes = JsonUtility.FromJson<SC_SUBS_SET_AUTO_TIMES>(privatedata);
					break;
				case GAMESERVER_SUBCMD.SUBS_REFRESH_BALANCE:
					data.refreshBalance = JsonUtility.FromJson<SC_SUBS_REFRESH_BALANCE>(privatedata);
					break;
				case GAMESERVER_SUBCMD.SUBS_HOLD_REEL:
					data.holdReel = JsonUtility.FromJson<SC_SUBS_HOLD_REEL>(privatedata);
					break;
			}
			return data;
		}
	}
}
