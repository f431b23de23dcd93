/// <summary>
/// A log line with the number of the part of the client that writes it in front, as "[11] text".
/// </summary>
public static class LogHelper
{
	public static string Format(int tag, string text)
	{
		return "[" + tag + "] " + text;
	}
}
