using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A jackpot number that rolls up from the value shown to the new one in steps, as the Five Joker
/// room page shows its online jackpot.
/// </summary>
public class TextAnimation : MonoBehaviour
{
    [SerializeField]
    Text mText;

    Tween mScroll;

    int mTarget;

    /// <summary>
    /// Rolls from one jackpot to the next in the given number of steps of 0.05 s each.
    /// </summary>
    public void GetFiveJackpotOnline(int from, int to, int steps)
    {
        EndScroll(0);
        mTarget = to;
        mText.text = WelrovoUtils.CountByDot(from);
        mScroll = DOTween.To(delegate (float value)
        {
            mText.text = WelrovoUtils.CountByDot((long)value);
        }, from, to, steps * 0.05f).SetEase(Ease.Linear).OnComplete(delegate
        {
            mText.text = WelrovoUtils.CountByDot(mTarget);
        });
    }

    /// <summary>
    /// Stops the rolling and shows the last jackpot at once (the layout turned).
    /// </summary>
    public void EndScroll(int delay)
    {
        if (mScroll != null && mScroll.IsActive())
        {
            mScroll.Kill(false);
            mText.text = WelrovoUtils.CountByDot(mTarget);
        }
        mScroll = null;
    }
}
