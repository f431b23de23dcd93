/*
 * Displays a jackpot amount as single-digit texts that drop into place one after another, then
 * hides itself. Play fills each text with a digit, hides it at the start height and starts the
 * PlayFiringPool coroutine. The coroutine reveals and tweens the texts in turn and closes the
 * panel after a fixed wait. The control button's first press snaps every digit to its end position
 * and stops the coroutine; the second press hides the panel. OnDisable removes the button listener
 * that Play adds and ends any running animation.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class UIPointJackpotWin : MonoBehaviour {
    [SerializeField] private Text[] mJackpotCountText;
    [SerializeField] private Button mControlButton;

    [SerializeField] private float mPositionFromY = -20f;
    [SerializeField] private float mPositionToY;

    /// <summary>
    /// Presses since the last Play; only the first and second have an effect.
    /// </summary>
    private int mCurClickCount;
    private float mTextFlyTime = 0.3f;
    private float mTextGapTime = 0.1f;

    private float mTotalTime = 5f;
    private Tweener[] mTextTweener;
    /// <summary>
    /// Cleared by the second press; while true, the coroutine calls StopTween before hiding.
    /// </summary>
    private bool mIsInGap = true;

    private Coroutine mProgressCor;

    public void Stop() {
        StopFiringPool();

        if (mProgressCor != null) {
            StopCoroutine(mProgressCor);
            mProgressCor = null;
        }

        gameObject.SetActive(false);
        
    }
    /// <summary>
    /// Kill(true) completes a running tween; the position is then forced to mPositionToY and the
    /// text shown. Every digit ends visible at its final height, including ones the coroutine had
    /// not reached. Both arrays share index i, relying on Play sizing mTextTweener from
    /// mJackpotCountText.
    /// </summary>
    void StopFiringPool() {
        if (mTextTweener == null) {
            return;
        }

        for (int i = 0; i < mTextTweener.Length; i++) {
            if (mTextTweener[i] != null && mTextTweener[i].IsPlaying()) {
                mTextTweener[i].Kill(true);
            }

            mJackpotCountText[i].transform.localPosition = new Vector3(mJackpotCountText[i].transform.localPosition.x,
                mPositionToY);
            mJackpotCountText[i].gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Takes the end height from the first text and the start height from the second, so at least
    /// two texts are needed.
    /// </summary>
    public void Init() {
        mPositionToY = mJackpotCountText[0].transform.localPosition.y;
        mPositionFromY = mJackpotCountText[1].transform.localPosition.y;
    }

    void Click() {
        mCurClickCount++;
        if (mCurClickCount == 1) {
            StopFiringPool();
            if (mProgressCor != null) {
                StopCoroutine(mProgressCor);
                mProgressCor = null;
            }
        }

        if (mCurClickCount == 2) {
            mIsInGap = false;
            gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// First press fast-forwards the animation and stops the coroutine; second press hides the
    /// panel, which also runs OnDisable.
    /// </summary>
    private void ControlButtonClick() {
        mCurClickCount++;
        if (mCurClickCount == 1) {
            StopFiringPool();
            if (mProgressCor != null) {
                StopCoroutine(mProgressCor);
                mProgressCor = null;
            }
        }

        if (mCurClickCount == 2) {
            mIsInGap = false;
            gameObject.SetActive(false);
        }
    }

    void StopTween() {
        if (mTextTweener == null) {
            return;
        }

        for (int i = 0; i < mTextTweener.Length; i++) {
            if (mTextTweener[i] != null && mTextTweener[i].IsPlaying()) {
                mTextTweener[i].Kill(true);
            }

            mJackpotCountText[i].transform.localPosition = new Vector3(mJackpotCountText[i].transform.localPosition.x,
                mPositionToY);
            mJackpotCountText[i].gameObject.SetActive(true);
        }
    }

    public void ResetPositions() {
        mPositionToY = mJackpotCountText[0].transform.localPosition.y;
        mPositionFromY = mJackpotCountText[1].transform.localPosition.y;
    }

    void OnDisable() {
        mControlButton.onClick.RemoveListener(ControlButtonClick);
        if (mProgressCor != null) {
            StopCoroutine(mProgressCor);
            mProgressCor = null;
        }

        if (mTextTweener != null) {
            StopFiringPool();
        }
    }

    private void OnDestroy() {
        mJackpotCountText = null;
        mControlButton = null;
        mProgressCor = null;
        mTextTweener = null;
    }

    /// <summary>
    /// Each non-null text waits mTextGapTime (0.1 s), appears and moves to mPositionToY over
    /// mTextFlyTime (0.3 s). With five texts the last starts after about 0.5 s, then the panel
    /// stays for mTotalTime (5 s) before hiding.
    /// </summary>
    IEnumerator PlayFiringPool() {
        for (int i = 0; i < mJackpotCountText.Length; i++) {
            if (mJackpotCountText[i] != null) {
                yield return new WaitForSeconds(mTextGapTime);

                mJackpotCountText[i].gameObject.SetActive(true);

                mTextTweener[i] = mJackpotCountText[i].transform.DOLocalMoveY(mPositionToY, mTextFlyTime)
                    .SetEase(Ease.InQuad);
            }
        }

        yield return new WaitForSeconds(mTotalTime);

        if (mIsInGap) {
            StopTween();
        }

        gameObject.SetActive(false);
        mProgressCor = null;
    }

    void SetJackpotText(long count = 0) {
        for (int i = 0; i < mJackpotCountText.Length; i++) {
            if (mJackpotCountText[i] != null) {
                mJackpotCountText[i].transform.localPosition = new Vector3(
                    mJackpotCountText[i].transform.localPosition.x,
                    mPositionFromY);
                // Text i gets the i-th decimal digit from the right. For 1234, i=0 gives 4, and
                // i=1 gives 1234/10 = 123, then 123 % 10 = 3. Digits beyond the number of texts
                // are not shown.
                mJackpotCountText[i].text = ((int)(count / (long)System.Math.Pow(10, i) % 10)).ToString();
                mJackpotCountText[i].gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Resets the click count and tween slots before starting, so clicks from an earlier run do not
    /// carry over.
    /// </summary>
    public void Play(long a) {
        mIsInGap = true;
        mControlButton.onClick.AddListener(ControlButtonClick);

        mCurClickCount = 0;
        mTextTweener = new Tweener[mJackpotCountText.Length];

        gameObject.SetActive(true);

        SetJackpotText(a);

        mProgressCor = StartCoroutine(PlayFiringPool());
    }

    public void Show(long count) {
        Play(count);
    }

    public void Hide() {
        Stop();
    }
}
