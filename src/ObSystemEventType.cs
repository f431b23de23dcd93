/// <summary>
/// Numbers of the GlobalEventNotify events about the player's own account.
/// </summary>
public static class ObSystemEventType
{
	/// <summary>
	/// The server took a new name or avatar for the player.
	/// </summary>
	public const int ChangeMasterHead = 3;
}
