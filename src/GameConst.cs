using UnityEngine;

/// <summary>
/// The timings and number texts the Super Dragon slots (games 19 and 20) share.
/// </summary>
internal static class GameConst
{
	/// <summary>
	/// Seconds from a settled spin to the next auto spin.
	/// </summary>
	internal const float AutoNextDelay = 1f;

	/// <summary>
	/// Seconds a sent spin waits for the server's reply before auto spins give up.
	/// </summary>
	internal const float ResendWaitTime = 10f;

	/// <summary>
	/// Seconds between two rounds of the free game.
	/// </summary>
	internal const float NextRoundWaitTime = 1f;

	/// <summary>
	/// Seconds the spin button is held to switch auto spin.
	/// </summary>
	internal const float LongPressTime = 1f;

	/// <summary>
	/// Seconds between two room list requests of an open room page.
	/// </summary>
	internal const float RoomListRefreshTime = 5f;

	/// <summary>
	/// A coin amount as the slots show it: whole coins with thousands separators.
	/// </summary>
	internal static string FormatScore(double score)
	{
		return WelrovoUtils.CountByDot((long)System.Math.Round(score));
	}

	/// <summary>
	/// True when the screen is turned upside down from its usual landscape or portrait.
	/// </summary>
	internal static bool IsScreenRotated()
	{
		return Input.deviceOrientation == DeviceOrientation.LandscapeRight || Input.deviceOrientation == DeviceOrientation.PortraitUpsideDown;
	}
}
