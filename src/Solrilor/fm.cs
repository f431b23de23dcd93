using SuperDragonProto;
using UnityEngine;

namespace Solrilor
{
	/// <summary>
	/// A Super Dragon game message read for the table (GlobalEventNotify,
	/// enGlobalEvents.GAME_MESSAGE_NOTIFY): its sub-command (nc) and the one reply it carries.
	/// </summary>
	internal sealed class fm
	{
		internal int nc;
		internal SC_SUBS_GAME_START nv;
		internal SC_SUBS_LEAVE ot;
		internal SC_SUBS_BROAD_CHANGE_BET ph;
		internal SC_SUBS_SET_AUTO_TIMES pk;
		internal SC_SUBS_REFRESH_BALANCE nt;
		internal SC_SUBS_HOLD_REEL pm;

		internal static fm Parse(int subcmd, string privatedata)
		{
			fm data = new fm { nc = subcmd };
			switch ((GAMESERVER_SUBCMD)subcmd)
			{
				case GAMESERVER_SUBCMD.SUBS_GAME_START:
					data.nv = JsonUtility.FromJson<SC_SUBS_GAME_START>(privatedata);
					break;
				case GAMESERVER_SUBCMD.SUBS_LEAVE:
					data.ot = JsonUtility.FromJson<SC_SUBS_LEAVE>(privatedata);
					break;
				case GAMESERVER_SUBCMD.SUBS_BROAD_CHANGE_BET:
					data.ph = JsonUtility.FromJson<SC_SUBS_BROAD_CHANGE_BET>(privatedata);
					break;
				case GAMESERVER_SUBCMD.SUBS_SET_AUTO_TIMES:
					data.pk = JsonUtility.FromJson<SC_SUBS_SET_AUTO_TIMES>(privatedata);
					break;
				case GAMESERVER_SUBCMD.SUBS_REFRESH_BALANCE:
					data.nt = JsonUtility.FromJson<SC_SUBS_REFRESH_BALANCE>(privatedata);
					break;
				case GAMESERVER_SUBCMD.SUBS_HOLD_REEL:
					data.pm = JsonUtility.FromJson<SC_SUBS_HOLD_REEL>(privatedata);
					break;
			}
			return data;
		}
	}

	/// <summary>
	/// What a line of three won; the odds list of the table holds one entry per win type from 1.
	/// </summary>
	internal enum lz
	{
		enWinSuperDragonType_NONE = 0,
		enWinSuperDragonType_BLUE = 1,
		enWinSuperDragonType_BLACK = 2,
		enWinSuperDragonType_RED = 3,
		enWinSuperDragonType_ANY = 4,
	}
}
