/*
 * One selectable action item: on and off paint its mark, button image and text in the selected or
 * unselected color and keep a flag that isOn returns, and playFast restarts its click animation.
 */
using UnityEngine;
using UnityEngine.UI;

namespace PointGame
{
    public class UIPointUserBarItem : MonoBehaviour
    {
        [SerializeField]
        Image mButtonImage;
        [SerializeField]
        Text mButtonText;
        [SerializeField]
        Image mMarkImage;
        [SerializeField]
        Animator mAnimator;
        [SerializeField]
        Color m_SelectCol = new Color(0.99215686f, 0.87058824f, 0.05882353f, 1);

        [SerializeField]
        Color m_UnSelectCol = new Color(1, 1, 1, 1);

        /// <summary>
        /// Set only by on and off; the colors are not read back to find the state.
        /// </summary>
        private bool mIsSelected;

        // Use this for initialization
        void Start()
        {

        }

        void OnDestroy()
        {
            mButtonImage = null;
            mButtonText = null;
            mMarkImage = null;
            mAnimator = null;
        }
        void OnEnable()
        {
        }
        void OnDisable()
        {
        }

        //快速点击
        public void playFast()
        {
            if (mAnimator != null)
            {
                // Restarts the "ui_quan" state on layer 0 from normalized time 0, so quick
                // repeated clicks replay it from the start.
                mAnimator.Play("ui_quan", 0, 0);
            }
        }
        public void on()
        {
            mIsSelected = true;
            if (mMarkImage != null)
            {
                mMarkImage.color = m_SelectCol;
            }
            if (mButtonImage != null)
            {
                mButtonImage.color = m_SelectCol;
            }
            if (mButtonText != null)
            {
                mButtonText.color = m_SelectCol;
            }
        }

        public bool isOn()
        {
            return mIsSelected;
        }
        public void off()
        {
            mIsSelected = false;
            if (mMarkImage != null)
            {
                mMarkImage.color = m_UnSelectCol;
            }
            if (mButtonImage != null)
            {
                mButtonImage.color = m_UnSelectCol;
            }
            if (mButtonText != null)
            {
                mButtonText.color = m_UnSelectCol;
            }
            if (mAnimator != null)
            {
                // Makes the Image on the animator object's first child fully transparent; this
                // throws if that child or its Image is missing.
                mAnimator.gameObject.transform.GetChild(0).GetComponent<Image>().color = new Color(1, 1, 1, 0);
            }
        }
    }
}
