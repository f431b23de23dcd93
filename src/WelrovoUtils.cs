using System.Globalization;

/// <summary>
/// Number texts of the pages.
/// </summary>
public static class WelrovoUtils
{
	/// <summary>
	/// A coin amount with its thousands grouped by commas: 1234567 gives "1,234,567".
	/// </summary>
	public static string bds(long value)
	{
		return value.ToString("#,0", CultureInfo.InvariantCulture);
	}
}
