using System.Collections.Generic;

/// <summary>
/// Which kinds of message still need the game's server; a player leaving a table no longer needs
/// it. There is one server here, so the choice is only kept.
/// </summary>
internal static class LgNetManager
{
	internal const int MSG_NEED_SERVER = 1;

	private static readonly Dictionary<int, bool> mServerTypes = new Dictionary<int, bool>();

	internal static void SetMessageServerTypeBySendMessageType(int messageType, bool needServer)
	{
		mServerTypes[messageType] = needServer;
	}
}
