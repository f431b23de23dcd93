namespace Game21
{
	/// <summary>
	/// The Birds Party board's rules as the client draws them: four stages on square boards of 4, 5,
	/// 6 and 6 columns; the free game plays on 6 x 6.
	/// </summary>
	internal static class BirdsPartyDataManager
	{
		internal const int TotalGameLevelCount = 4;

		/// <summary>
		/// Seconds the board waits before a stage change or the free game's entry.
		/// </summary>
		internal const float WaitTimeBeforeEffect = 0.5f;

		/// <summary>
		/// Seconds from a settled drop to the next auto spin or free round.
		/// </summary>
		internal const float TimeForIsNextAuto = 1f;

		/// <summary>
		/// A round paying this many bets or more is a big win.
		/// </summary>
		internal const long BIRDSPARTY_BIGWIN_ODDS = 20;

		/// <summary>
		/// The board's columns (and rows) at a stage; past the last stage, the free game's.
		/// </summary>
		internal static int GetSymbolColumn(int level)
		{
			return level >= 1 && level < 3 ? level + 3 : 6;
		}
	}

	/// <summary>
	/// The Birds Party screen's timings and its sound switch.
	/// </summary>
	internal static class Game21Helper
	{
		internal const float LevelFadeTime = 0.5f;
		internal const float LevelLightScaleTime = 0.3f;
		internal const float LevelLightStayTime = 0.5f;
		internal const float WinTextTweenTime = 1f;

		/// <summary>
		/// The stage picture the free game lights (the one after the last stage's).
		/// </summary>
		internal const int FreeGameLevelIndex = TotalFreeLevelIndex;
		private const int TotalFreeLevelIndex = BirdsPartyDataManager.TotalGameLevelCount;

		internal static bool IsMute()
		{
			return RenteZo<SoundManager>.GetInstance().IsBGMMute();
		}

		internal static void SetSoundOn(bool on)
		{
			RenteZo<SoundManager>.GetInstance().SetBGMMute(!on);
		}

		internal static long ToLong(float value)
		{
			return (long)System.Math.Round(value);
		}
	}
}
