/*
 * Drives a circular turn timer by filling an image from 0 to 1 as real time passes, using
 * timestamps rather than per-frame decrements. StartCountdown records a backdated start time and
 * the total in seconds, and from then on Update recomputes the fill, recolours it through
 * UpdateFillColor and hides the timer once time is up. When 3 seconds or less remain, Update plays
 * the timeout sound and notifies UIGame5Root once per countdown. StopCountdown halts it early and
 * deactivates the object.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

namespace Game5
{
    public class UIGame5PlayerTimeCutdown : MonoBehaviour
    {
        /// <summary>
        /// Channel values are given on a 0 to 255 scale and divided by 255 to get Unity's 0 to 1
        /// range.
        /// </summary>
        private static Color redColor = new Color(229 / 255f, 77 / 255f, 77 / 255f, 255 / 255f);
        private static Color yellowColor = new Color(234 / 255f, 222 / 255f, 62 / 255f, 255 / 255f);
        private static Color blueColor = new Color(97 / 255f, 236 / 255f, 110 / 255f, 255 / 255f);

        [SerializeField]
        private Image mCutTimeImage2;

        /// <summary>
        /// Real-time timestamp at which the countdown would have begun; StartCountdown backdates it
        /// by the time already elapsed.
        /// </summary>
        float mStartChangeTime = 0;
        float mTotalTime = 0;
        bool mIsStartFillAmount = false;
        /// <summary>
        /// Keeps the last-seconds sound and notice to one per countdown; StartCountdown clears it
        /// and StopCountdown sets it.
        /// </summary>
        bool mIsPlayrLastThreeSound = false;
        private Coroutine mNoticCor = null;

        void Start()
        {
        }

        void Update()
        {
            if (mIsStartFillAmount)
            {
                // realtimeSinceStartup is unaffected by Time.timeScale, so a paused or slowed game
                // does not slow the timer.
                if (Time.realtimeSinceStartup - mStartChangeTime > mTotalTime)
                {
					mIsStartFillAmount = false;
                    mCutTimeImage2.gameObject.SetActive(false);
                    gameObject.SetActive(false);
                }
                else
                {
                    // The fill shows the elapsed fraction, growing toward 1 as the deadline nears.
                    mCutTimeImage2.fillAmount = (Time.realtimeSinceStartup - mStartChangeTime) / mTotalTime;
                    UpdateFillColor();

                    //倒计时最后3秒声音
                    if (!mIsPlayrLastThreeSound
                        && (mTotalTime - (Time.realtimeSinceStartup - mStartChangeTime)) <= 3f)
                    {
                        // Triggered on the first frame where remaining time is 3 seconds or less;
                        // a countdown started with 3 seconds or less left triggers it on its first
                        // Update.
                        RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(DominoSoundId.DOMINO_TIME_OUT));
                        mIsPlayrLastThreeSound = true;
						UIGame5Root.GetInstance().PlayServerNoticeClockOut();
                    }
                }
            }
        }

        /// <summary>
        /// Ends the countdown without waiting for Update and kills any DOTween tweens targeting the
        /// fill image.
        /// </summary>
        public void StopCountdown()
        {
            mIsStartFillAmount = false;
            mCutTimeImage2.DOKill(false);
            // Setting the flag keeps the last-seconds sound from firing for this countdown.
            mIsPlayrLastThreeSound = true;
            gameObject.SetActive(false);
            mStartChangeTime = -1;
        }

        public void CancelCountdown()
        {
            StopCountdown();
        }


        public void UpdateFillColor()
        {
            // Colour bands by fill: at or above 0.75 solid red; from 0.5 it stays yellow until
            // 0.625 and then blends to red; below 0.5 it stays at blueColor until 0.25 and then
            // blends to yellow.
            if (mCutTimeImage2.fillAmount >= 0.75f)
            {
                mCutTimeImage2.color = redColor;
            }
            else if (mCutTimeImage2.fillAmount >= 0.5f)
            {
                mCutTimeImage2.color = yellowColor;
                // Example: fill 0.6875 gives a blend factor of (0.6875 - 0.625) * 8 = 0.5, halfway
                // from yellow to red, and the factor reaches 1 at 0.75.
                mCutTimeImage2.color = Color.Lerp(yellowColor, redColor, mCutTimeImage2.fillAmount < 0.625f ? 0 : (mCutTimeImage2.fillAmount - 0.625f) * 8);
            }
            else
            {
                mCutTimeImage2.color = blueColor;
                // Example: fill 0.375 gives (0.375 - 0.25) * 4 = 0.5, halfway to yellow, and the
                // factor reaches 1 at 0.5.
                mCutTimeImage2.color = Color.Lerp(blueColor, yellowColor, mCutTimeImage2.fillAmount < 0.25f ? 0 : (mCutTimeImage2.fillAmount - 0.25f) * 4);
            }
        }

        public void RefreshFillColor()
        {
            UpdateFillColor();
        }

        /// <summary>
        /// Both arguments are in milliseconds and currentLeftTime is the time still remaining.
        /// </summary>
        public void StartCountdown(int currentLeftTime, int totalTime)
        {
            // Example: totalTime 15000 and currentLeftTime 12000 put the start 3 seconds in the
            // past with mTotalTime 15, so the initial fill is 1 - 12000/15000 = 0.2.
            mStartChangeTime = Time.realtimeSinceStartup - (totalTime - currentLeftTime) / 1000f;
            mTotalTime = totalTime / 1000f;
            gameObject.SetActive(true);
            mCutTimeImage2.gameObject.SetActive(true);
            mCutTimeImage2.fillAmount = 1 - (float)currentLeftTime / (float)totalTime * 1f;
            UpdateFillColor();
            // The running flag is set last, so Update only begins after the fill, colour and
            // timestamps are ready.
            mIsStartFillAmount = true;
            mIsPlayrLastThreeSound = false;
        }

        public void BeginCountdown(int currentLeftTime, int totalTime)
        {
            StartCountdown(currentLeftTime, totalTime);
        }

        void OnDestroy()
        {
            mCutTimeImage2 = null;
        }
    }
}
