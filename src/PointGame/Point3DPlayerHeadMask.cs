/*
 * Drives a radial countdown on a head mask material. FillAmount turns a server time window into a
 * start time and a total duration in seconds, and Update then advances the fill fraction each
 * frame from the real-time clock, which ignores time scale. update_mat maps the fraction to a
 * sweep angle and blends the colour from blueColor through yellowColor to redColor. A timeout
 * sound plays once when three seconds or less remain. The object deactivates itself when the time
 * runs out or when StopFillAmount is called.
 */
using UnityEngine;
namespace PointGame
{
    public class Point3DPlayerHeadMask: MonoBehaviour
    {
        [SerializeField]
        Material m_HeadMaskMaterial;
        float mStartChangeTime;
        float mTotalTime;//总时间
        bool mIsStartFillAmount;//是否开始
        bool mIsPlayrLastThreeSound;//播放最后三秒音效
        Coroutine mNoticCor;
        /// <summary>
        /// Runs only while the object is active, so deactivating it on expiry also stops further
        /// ticks. The fraction is elapsed divided by total, rising toward 1.
        /// </summary>
        void Update()
        {
            if (mIsStartFillAmount == true)
            {
                if (Time.realtimeSinceStartup - mStartChangeTime > mTotalTime)
                {
                    mIsStartFillAmount = false;
                    gameObject.SetActive(false);
                    gameObject.SetActive(false);
                }
                else
                {
                    _curFillAmount = (Time.realtimeSinceStartup - mStartChangeTime) / mTotalTime;
                    update_mat();
                    if (mIsPlayrLastThreeSound == false)
                    {
                        // Remaining seconds are total minus elapsed. The flag makes the sound fire
                        // only once per countdown.
                        if (mTotalTime - (Time.realtimeSinceStartup - mStartChangeTime) <= 3)
                        {
                            SoundManager.GetInstance().Play_SE(LocManager.GetInstance().GetSoundName(DominoSoundId.DOMINO_TIME_OUT));
                            mIsPlayrLastThreeSound = true;
                        }
                    }
                }
            }
        }

        void Start()
        {
        }


        private static Color redColor = new Color(229f / 255f, 77f / 255f, 77f / 255f);

        private static Color yellowColor = new Color(234f / 255f, 222f / 255f, 62f / 255f);

        private static Color blueColor = new Color(97f / 255f, 236f / 255f, 110f / 255f);


        void OnDestroy()
        {
        }

        /// <summary>
        /// Backdates the start so the elapsed time already equals toIndex minus currentIndex.
        /// Example: currentIndex 6000 and toIndex 10000 give a start 4 s in the past, a total of 10
        /// s and a fill of 0.4.
        /// </summary>
        public void FillAmount(int currentIndex, int toIndex)
        {
            //换算需要播放的总时间
            mStartChangeTime = Time.realtimeSinceStartup - (toIndex - currentIndex) / 1000f;
            mTotalTime = (toIndex) / 1000f;//服务器传来的时间是毫秒
            gameObject.SetActive(true);
            gameObject.SetActive(true);
            // 1 - current/to equals the elapsed share (to - current)/to, so this first value
            // agrees with what Update computes on the next frame.
            _curFillAmount = 1f - (float)currentIndex / (float)toIndex * 1f;
            update_mat();
            mIsStartFillAmount = true;
            mIsPlayrLastThreeSound = false;
        }

        public void StartFillAmount(int currentIndex, int toIndex)
        {
            FillAmount(currentIndex, toIndex);
        }

        /// <summary>
        /// Setting the sound flag to true keeps the timeout sound silent until the next FillAmount
        /// clears it.
        /// </summary>
        public void StopFillAmount()
        {
            mIsStartFillAmount = false;
            mIsPlayrLastThreeSound = true;
            gameObject.SetActive(false);
            mStartChangeTime = -1;
        }

        public void HideFillAmount()
        {
            StopFillAmount();
        }

        public void update_mat()
        {
            if (m_HeadMaskMaterial != null)
            {
                // The angle grows linearly with the fraction: a fill of 0.4 sweeps 144 degrees.
                m_HeadMaskMaterial.SetFloat("_Angle", _curFillAmount * 360);
            }
            // 0.75 and above is solid red. From 0.5 it stays yellow until 0.625, then blends to
            // red with t = (f - 0.625) * 8, which reaches 1 at 0.75. Below 0.25 it is blue, then
            // it blends to yellow with t = (f - 0.25) * 4, which reaches 1 at 0.5. Example: f =
            // 0.6875 gives t = 0.5, halfway between yellow and red.
            if (_curFillAmount >= 0.75f)
            {
                m_HeadMaskMaterial.color = redColor;
            }
            else if (_curFillAmount >= 0.5f)
            {
                m_HeadMaskMaterial.color = yellowColor;
                m_HeadMaskMaterial.color = Color.Lerp(yellowColor, redColor, _curFillAmount < 0.625f ? 0 : (_curFillAmount - 0.625f) * 8);
            }
            else
            {
                m_HeadMaskMaterial.color = blueColor;
                m_HeadMaskMaterial.color = Color.Lerp(blueColor, yellowColor, (_curFillAmount < 0.25f ? 0 : (_curFillAmount - 0.25f) * 4));
            }
        }

        public void UpdateMaterial()
        {
            update_mat();
        }

        float _curFillAmount = 1;
    }
}
