/// <summary>
/// Numbers as the slot rooms' lists show them.
/// </summary>
internal static class NumberTool
{
	/// <summary>
	/// A number with at most two decimals, none when whole: 0.5 shows "0.5", 10 shows "10".
	/// </summary>
	internal static string DoubleFormat(double value)
	{
		return value.ToString("0.##", System.Globalization.CultureInfo.InvariantCulture);
	}
}
