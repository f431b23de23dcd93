/*
 * Displays a jackpot amount that counts up from zero, padded with leading zeros to the final
 * amount's digit count. SetShowNumberSetting starts the count, plays the ribbon particles and
 * starts a timer that hides the page. Update redraws the number every frame from real time. A tap
 * on the close mask during the count, or up to 0.2 s after it, jumps to the full amount and hides
 * the animator object; a later tap hides the page.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Game5
{
    public class UIGame5WinJackpotPage : MonoBehaviour
    {
        [SerializeField] private Text mContentText;
        [SerializeField] private GameObject mAnimatorGameObject;
        [SerializeField] private Button mCloseMask;
        [SerializeField] private ParticleSystem mPiaodaiPS;
        private float mShowNumberEndTime;
        private float mShowNumberStartTime;
        private int mShowMoney;
        private int mClosetTouchTime;

        private void OnDestroy()
        {
            mContentText = null;
            mAnimatorGameObject = null;
            mPiaodaiPS = null;
        }

        private void OnCloseMask()
        {
            if (mClosetTouchTime == 0 && Time.realtimeSinceStartup < mShowNumberEndTime + 0.2f)
            {
                // Moving the end one second into the past makes UpdateShowNumber show the full
                // amount. It also makes the next tap fail the time check, so that tap closes the
                // page.
                mShowNumberEndTime = Time.realtimeSinceStartup - 1;
                UpdateShowNumber();
                mAnimatorGameObject.SetActive(false);
            }
            else
            {
                UIManager.HidePage(UIManager.WIN_JACKPOT_PAGE_PATH_G5);
            }
        }

        private void OnEnable()
        {
            
        }

        public void SetShowNumberSetting(int a, float b)
        {
            // Counting ends 2 s before the page auto-hides. For example, with b = 5 called at time
            // 100, the count runs from 100 to 103 and the hide fires near 105. With b of 2 or
            // less, the end is not after the start, so the full amount shows at once.
            mShowNumberEndTime = b - 2f + Time.realtimeSinceStartup;
            mShowNumberStartTime = Time.realtimeSinceStartup;
            mShowMoney = a;
            UpdateShowNumber();
            if (mPiaodaiPS != null)
            {
                mPiaodaiPS.Play();
            }
            StartCoroutine(DisableGameObjectAfewSeconds(b));
        }

        IEnumerator DisableGameObjectAfewSeconds(float seconds)
        {
            yield return new WaitForSeconds(seconds);
            UIManager.HidePage(UIManager.WIN_JACKPOT_PAGE_PATH_G5);
        }

        void UpdateShowNumber()
        {
            // Mathf.Lerp clamps its factor to 0..1. For example, mShowMoney 5000 halfway through
            // the count gives 2500, and early on 37 is shown as "0037".
            int m1 = (int)Mathf.Lerp(0f, (float) mShowMoney , (Time.realtimeSinceStartup - mShowNumberStartTime) / (mShowNumberEndTime - mShowNumberStartTime));

            // The truncating cast can stop just short of the final amount, so reaching the end
            // time forces the exact value.
            if (Time.realtimeSinceStartup >= mShowNumberEndTime)
            {
                m1 = mShowMoney;
            }

            int m2 = mShowMoney.ToString().Length;

            mContentText.text = m1.ToString().PadLeft(m2, '0');
        }
        // Update is called once per frame
        void Update()
        {
            UpdateShowNumber();
        }

        private void OnDisable()
        {
            
        }

        private void Start()
        {
            mCloseMask.onClick.AddListener(OnCloseMask);
        }
    }
}
