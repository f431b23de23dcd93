using System.Globalization;

/// <summary>
/// Coin amounts as the tables show them.
/// </summary>
internal static class WelrovoUtils
{
	/// <summary>
	/// A coin amount with its thousands grouped by commas: 1234567 gives "1,234,567". The tables
	/// read a shown amount back by dropping the commas.
	/// </summary>
	internal static string CountByDot(long value)
	{
		return value.ToString("#,0", CultureInfo.InvariantCulture);
	}
}
