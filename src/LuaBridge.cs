using System.Collections.Generic;

/// <summary>
/// What the C# side tells the lobby's script pages (the number game page) about their state; this
/// build has no script side, so the states are only kept.
/// </summary>
internal static class LuaBridge
{
	internal const string sNumberGamePage = "NumberGamePage";

	private static readonly Dictionary<string, bool> mStates = new Dictionary<string, bool>();

	internal static void SetState(string page, bool open)
	{
		mStates[page] = open;
	}
}
