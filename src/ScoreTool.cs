using DG.Tweening;

/// <summary>
/// The count-up of a slot's win shown in digit images.
/// </summary>
internal static class ScoreTool
{
	/// <summary>
	/// Seconds a win counts up.
	/// </summary>
	internal const float ScoreTweenTime = 2f;

	/// <summary>
	/// Counts the digits from one amount to another in the given seconds.
	/// </summary>
	internal static Tweener DoScoreTween(Game18.UIGame18ImageNumberText text, long from, long to, float time)
	{
		text.text = from.ToString();
		return DOTween.To(() => from, x => text.text = x.ToString(), to, time).OnComplete(() => text.text = to.ToString());
	}

	/// <summary>
	/// A win in whole coins, as the digits show it.
	/// </summary>
	internal static long GetShowScore(double score)
	{
		return (long)System.Math.Round(score);
	}
}
