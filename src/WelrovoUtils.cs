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
	// A coin amount's text (WriteAllCoinData's callers write it as long.D()).
	internal static string D(this long value)
	{
		return CountByDot(value);
	}
	// An odds text of the bet rows (odds in parts of 10000, as WriteAllCoinData writes them).
	internal static void WriteOddsData(this UnityEngine.UI.Text text, int odds)
	{
		WriteAllCoinData.HuanSuanOdds_CoinToString_shujuOdds(text, odds);
	}
}
