/// <summary>
/// Where UILogo reads the app config: from the Resources file at gLocalConfigPath, or, when POST
/// is set, from gConfigURL.
/// </summary>
public static class NetSecurityProtocol
{
	public static bool POST = false;

	public static string gConfigURL = string.Empty;

	public static string gLocalConfigPath = "LocalConfig";
}
