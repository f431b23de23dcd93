/*
 * Shows a short tip whose background stretches to fit the text and pops in with a vertical scale
 * tween. Update asks the page manager to close it once two seconds have passed since Start.
 * ShowTips and OpenTipsPage do identical work, and the timer starts at Start, not when the text is
 * set.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace Game6
{
    public class UIGame6TipsPage : UIGame6DialogBase
    {
        [SerializeField] private Text mContentText;
        [SerializeField] private Image mContentImage;
        private float mStartPlayTime;
        private float mCloseCD = 2f;
        private int mInitialLength = 140;

        void Start()
        {
            base.Start();

            mStartPlayTime = Time.time;
        }

        public void ShowTips(string a)
        {
            mContentText.text = a;
            // The background width is the text's preferred width plus 140, so text 200 wide gives
            // a 340-wide image. The height is kept as it is.
            mContentImage.rectTransform.sizeDelta =
                    new Vector2(mContentText.preferredWidth + mInitialLength, mContentImage.rectTransform.sizeDelta.y);
            mContentImage.rectTransform.DOScaleY(1, 0.25f).SetEase(Ease.OutBack);
        }

        void Update()
        {
            // This check runs every frame after the time limit is reached, until the page goes
            // away.
            if (Time.time - mStartPlayTime > mCloseCD)
            {
                UIGame6PageMgr.OpenOrClosePage(UIGame6Config.S_GAME6_TIPSPAGE);
            }
        }

        //做提示
        public void OpenTipsPage(string a)
        {
            mContentText.text = a;
            mContentImage.rectTransform.sizeDelta =
                    new Vector2(mContentText.preferredWidth + mInitialLength, mContentImage.rectTransform.sizeDelta.y);
            mContentImage.rectTransform.DOScaleY(1,0.25f).SetEase(Ease.OutBack);
        }

        void OnDestroy()
        {
            base.OnDestroy();

            mContentText = null;
            mContentImage = null;
        }
    }
}
