/*
 * Shows a jackpot amount as a row of digit texts that drop into place one after another, then
 * hides itself. Play writes the digits, parks the texts at mPositionFromY and starts
 * ProgressTimer, which reveals and tweens them. The first button click snaps all digits into place
 * and cancels the auto-hide; the second hides the panel.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// UI游戏5 JACKPOT WIN 奖池显示 特效动画
/// </summary>
public class UIGame5JackpotWin : MonoBehaviour
{
    #region 属性字段

    [SerializeField]
    private float mPositionFromY = -20f;
    [SerializeField]
    private float mPositionToY;
    private float mTextFlyTime = 0.3f;
    private float mTextGapTime = 0.1f;

    private float mTotalTime = 5f;
    
    [SerializeField]
    private Text[] mJackpotCountText;

    #endregion

    #region 方法

    private int mCurClickCount;

    /// <summary>
    /// Stays true until the second click; ProgressTimer snaps the digits into place before hiding
    /// only while it is true.
    /// </summary>
    private bool mIsInGap = true;
    private Tweener[] mTextTweener;

    [SerializeField]
    private Button mControlButton;
    private Coroutine mProgressCor;

    /// <summary>
    /// 重置界面
    /// </summary>
    /// <param name="resultJoker">Result joker.</param>
    private void ResetJackpotCountText(long resultJoker = 0)
    {
        for (int i = 0; i < mJackpotCountText.Length; i++)
        {
            if (mJackpotCountText[i] != null)
            {
                mJackpotCountText[i].transform.localPosition = new Vector3(mJackpotCountText[i].transform.localPosition.x,
                    mPositionFromY);
                // Text i gets decimal digit i counted from the ones place: 123456 over six texts
                // gives "6" at index 0 up to "1" at index 5; extra texts show "0", and digits past
                // the last text are dropped.
                mJackpotCountText[i].text = ((int) (resultJoker / (long) System.Math.Pow(10d, i) % 10)).ToString();

                mJackpotCountText[i].gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// 停止动画
    /// </summary>
    public void Stop()
    {
        StopShow();

        if (mProgressCor != null)
        {
            StopCoroutine(mProgressCor);
            mProgressCor = null;
        }

        gameObject.SetActive(false);
    }

    /// <summary>
    /// 停止动画
    /// </summary>
    private void StopShow()
    {
        if (mTextTweener == null)
        {
            return;
        }

        for (int i = 0; i < mTextTweener.Length; i++)
        {
            if (mTextTweener[i] != null && mTextTweener[i].IsPlaying())
            {
                // Kill(true) completes the tween first; the position is set anyway, so digits that
                // never started also land at mPositionToY.
                mTextTweener[i].Kill(true);
            }

            mJackpotCountText[i].transform.localPosition = new Vector3(mJackpotCountText[i].transform.localPosition.x,
                mPositionToY);

            mJackpotCountText[i].gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// 进度条控制
    /// </summary>
    /// <returns>The timer.</returns>
    IEnumerator ProgressTimer()
    {
        for (int i = 0; i < mJackpotCountText.Length; i++)
        {
            if (mJackpotCountText[i] != null)
            {
                // Each present text waits mTextGapTime first, so with six texts the last starts at
                // 0.6 s and lands at 0.9 s; null entries add no wait.
                yield return new WaitForSeconds(mTextGapTime);
                mJackpotCountText[i].gameObject.SetActive(true);

                mTextTweener[i] = mJackpotCountText[i].transform.DOLocalMoveY(mPositionToY, mTextFlyTime)
                    .SetEase(Ease.InQuad);
            }
        }

        yield return new WaitForSeconds(mTotalTime);

        if (mIsInGap)
        {
            StopShow();
        }

        this.gameObject.SetActive(false);
        mProgressCor = null;
    }

    /// <summary>
    /// 点击回调
    /// </summary>
    private void Onclick()
    {
        mCurClickCount++;

        // Once the coroutine is stopped nothing hides the panel automatically; it stays until a
        // second click or Stop.
        if (mCurClickCount == 1)
        {
            StopShow();
            if (mProgressCor != null)
            {
                StopCoroutine(mProgressCor);
                mProgressCor = null;
            }
        }

        if (mCurClickCount == 2)
        {
            mIsInGap = false;
            this.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// 开始动画
    /// </summary>
    public void Play(long resultJoker)
    {
        mIsInGap = true;
        mControlButton.onClick.AddListener(Onclick);

        mCurClickCount = 0;

        mTextTweener = new Tweener[mJackpotCountText.Length];

        // Activation must precede StartCoroutine, since Unity starts no coroutine on an inactive
        // GameObject, and the tweener array must exist before the coroutine writes into it.
        gameObject.SetActive(true);

        ResetJackpotCountText(resultJoker);

        mProgressCor = StartCoroutine(ProgressTimer());
    }

    public void Init()
    {
        // Needs at least two texts: the end height comes from text 0 and the start height from
        // text 1.
        mPositionToY = mJackpotCountText[0].transform.localPosition.y;
        mPositionFromY = mJackpotCountText[1].transform.localPosition.y;
    }
    
    #endregion

    #region 生命周期

    private void OnDisable()
    {
        // Every hide path ends here: the listener added in Play is removed, the coroutine halted
        // and, once Play has run, the digits snapped to their end height.
        mControlButton.onClick.RemoveListener(Onclick);
        if (mProgressCor != null)
        {
            StopCoroutine(mProgressCor);
            mProgressCor = null;
        }

        if (mTextTweener != null)
        {
            StopShow();
        }
    }

    private void OnDestroy()
    {
        mJackpotCountText = null;
        mControlButton = null;
        mProgressCor = null;
        mTextTweener = null;
    }

    #endregion
}
