using SuperDragonProto;
using UnityEngine;

namespace Solrilor
{
	/// <summary>
	/// A Super Dragon game message read for the table (GlobalEventNotify,
	/// enGlobalEvents.GAME_MESSAGE_NOTIFY): its sub-command (subCmd) and the one reply it carries.
	/// </summary>
	internal sealed class SuperDragonGameMessage
	{
		internal int subCmd;
		internal SC_SUBS_GAME_START gameStart;
		internal SC_SUBS_LEAVE leave;
		internal SC_SUBS_BROAD_CHANGE_BET changeBet;
		internal SC_SUBS_SET_AUTO_TIMES setAutoTimes;
		internal SC_SUBS_REFRESH_BALANCE refreshBalance;
		internal SC_SUBS_HOLD_REEL holdReel;

		internal static SuperDragonGameMessage Parse(int subcmd, string privatedata)
		{
			SuperDragonGameMessage data = new SuperDragonGameMessage { subCmd = subcmd };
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

	/// <summary>
	/// What a line of three won; the odds list of the table holds one entry per win type from 1.
	/// </summary>
	internal enum enWinSuperDragonType
	{
		enWinSuperDragonType_NONE = 0,
		enWinSuperDragonType_BLUE = 1,
		enWinSuperDragonType_BLACK = 2,
		enWinSuperDragonType_RED = 3,
		enWinSuperDragonType_ANY = 4,
	}
}
