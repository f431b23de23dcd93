using System.Globalization;

/// <summary>
/// The coin numbers the pages show: digits grouped by thousands with commas, as 1,234,567; the
/// pages read them back by dropping the commas.
/// </summary>
public static class NumberFormatter
{
	public static string bds(long value)
	{
		return value.ToString("#,0", CultureInfo.InvariantCulture);
	}
}
