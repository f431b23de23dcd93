/// <summary>
/// Folders of the app's own pictures inside its package.
/// </summary>
public static class ResCommonConst
{
	public const string PicAppIconPath = "AppIcon";
}
