using System;
using UnityEngine;
using Game17New;

namespace Evrolia
{
	/// <summary>
	/// The old five-dragon slot's fixed data. Its pay lines, line colours and dragons are the new
	/// version's (Game17NewDefine); the timings are its own.
	/// </summary>
	internal static class MiscTableDataManager
	{
		/// <summary>
		/// The pay lines by number (line 0 is not a line): one row per reel.
		/// </summary>
		internal static readonly int[][] LINE_POINT_COUNT = Game17NewDefine.PayLinePs;
		internal static readonly Color[] WIN_LINE_COLORS = Game17NewDefine.ConfigLineBgColor;
		internal static readonly string[] DRAGON_LOCATION = Game17NewDefine.FiveDargonLevelName;
		internal const int WIN_REM_LINE_LIMIT = Game17NewDefine.MaxLinePerResult;
		internal const float LIANHUA_SHOW_TIME = Game17NewDefine.LianHuaShowTime;
	}

	/// <summary>
	/// The dragons of the choose-a-dragon page, in the order of its buttons, and the times of the
	/// chosen dragon's show.
	/// </summary>
	internal static class GameValueManager
	{
		internal static readonly string[] SELECT_DRAGON_TYPE = Game17NewDefine.FiveDargonLevelName;
		internal const float PLAY_DRAGON_ANI_TIME = 1f;
		internal const float PLAY_DRAGON_FIRE_TIME = 1f;
	}

	/// <summary>
	/// The index of a dragon in GameValueManager.SELECT_DRAGON_TYPE.
	/// </summary>
	internal enum eSelectDragonIndex
	{
		White = 0,
		Red = 1,
		Black = 2,
		Blue = 3,
		Yellow = 4,
	}

	/// <summary>
	/// The gamble's timings: the step of its counts and the seconds after which it leaves by itself.
	/// </summary>
	internal static class ConstantDragon
	{
		internal const float fTimeUnit = 0.5f;
		internal const float limitGambleTimeOut = 30f;

		internal static long CeilToLong(double value)
		{
			return (long)Math.Ceiling(value);
		}
	}

	/// <summary>
	/// Amounts as the texts show them: whole coins, counted up in NumberTweenDuration seconds.
	/// </summary>
	internal static class ETCFunction
	{
		internal const float NumberTweenDuration = 1f;

		internal static long formatDoubleForShow(double value)
		{
			return Game17NewDefine.ConvertToLong(value);
		}
	}

	internal static class MathHelper
	{
		internal static long FloorToLong(double value)
		{
			return (long)Math.Floor(value);
		}
	}

	internal static class ParticleSystemExtensions
	{
		/// <summary>
		/// Draws the particles just in front of the canvas.
		/// </summary>
		internal static void ChangeParticleSystemOrderLayer(this ParticleSystem ps, Canvas canvas)
		{
			Renderer renderer = ps.GetComponent<Renderer>();
			if (renderer != null && canvas != null)
			{
				renderer.sortingOrder = canvas.sortingOrder + 1;
			}
		}
	}
}
