/// <summary>
/// How a game screen is laid out.
/// </summary>
public enum ScreenType
{
	HorizontalScreen,
	VerticalScreen,
	NumberGameLandscape,
	NumberGamePortrait
}
