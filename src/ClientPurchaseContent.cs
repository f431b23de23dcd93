using System.Globalization;

/// <summary>
/// Coin amounts as the tables and room lists show them.
/// </summary>
public static class ClientPurchaseContent
{
	/// <summary>
	/// The amount with thousands separators, e.g. 1234567 gives "1,234,567".
	/// </summary>
	public static string GetGoldFormat(long coin)
	{
		return coin.ToString("N0", CultureInfo.InvariantCulture);
	}
}
