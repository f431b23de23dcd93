using DG.Tweening;
using UnityEngine.UI;

namespace Game21
{
	/// <summary>
	/// A coin text counting from one amount to another.
	/// </summary>
	internal static class TextTween
	{
		internal const float JumpTime = 1f;

		/// <summary>
		/// Counts the text up or down; shrink writes large amounts in k.
		/// </summary>
		internal static Tweener JumpNumber(Text text, long from, long to, bool shrink)
		{
			return DOTween.To(() => from, x => text.text = shrink ? Utils.FormatK(x) : WelrovoUtils.CountByDot(x), to, JumpTime);
		}
	}

	/// <summary>
	/// Counts the player's operations by game, for the statistics the client keeps.
	/// </summary>
	internal static class StatisticsHelper
	{
		internal const string Player_Operationg = "Player_Operationg";

		private static readonly System.Collections.Generic.Dictionary<string, int> s_Counts = new System.Collections.Generic.Dictionary<string, int>();

		internal static void UpdateNoParameterCount(string operation, string gameName)
		{
			string key = operation + "/" + gameName;
			int count;
			s_Counts.TryGetValue(key, out count);
			s_Counts[key] = count + 1;
		}
	}
}
