/// <summary>
/// The coin numbers the pages show (UiAnimationHelpers and UIGame18Text call it by
/// this name): digits grouped by thousands with commas, as 1,234,567, the same as WelrovoUtils.CountByDot.
/// </summary>
public static class NumberFormatter
{
	public static string Format(long value)
	{
		return WelrovoUtils.CountByDot(value);
	}
}
