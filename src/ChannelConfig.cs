/// <summary>
/// The games each build of the app carries, by its package name. A package found at index i of a
/// package list takes row i of mDevChannelHaveGame; a package in no list takes row 0.
/// </summary>
public static class ChannelConfig
{
	public static string[] DevChannelPackageName = new string[0];

	public static string[] SdkChannelPackageName = new string[0];

	public static string[] DevPublishChannelPackageName = new string[0];

	public static string[][] mDevChannelHaveGame = new string[][]
	{
		new string[] { "4", "5", "6", "7", "8", "9", "10", "11", "12", "13", "14", "17", "18", "19", "20", "21", "25", "30", "40" }
	};
}
