/*
 * Lets the player peel back a face-down pair of cards by dragging upward: the drag distance
 * becomes a progress value that scrubs the paused "checkCard" animation and slightly enlarges and
 * lowers the root. On release, Update eases that progress back to zero at one unit per real
 * second, or, if it passed 0.5, forward to 1 while further touches are ignored. OnShow sets the
 * two card textures and resets the drag state. Start must run first, because it captures the
 * root's starting transform and hooks the pointer callbacks that drive everything else.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace PointGame
{
    public class UIPointCheckCardPage : MonoBehaviour
    {

        /// <summary>
        /// A release with progress above this commits to the reveal and blocks further touches
        /// until OnShow resets the flag.
        /// </summary>
        public const float CLOSE_PAGE_SHOW_NORMALIZEDTIME = 0.5f;

        [SerializeField]
        private Animator ani;
        [SerializeField]
        private GameObject mRoot;
        [SerializeField]
        private Vector2 mTouchPoint;
        [SerializeField]
        private Material mCard1;
        [SerializeField]
        private Material mCard2;

        /// <summary>
        /// Drag progress in the range 0 to 1, turned into animation time through OPEN_A.
        /// </summary>
        private float mMoveNormalizedTime;
        private bool isWillClosePage;

        private float mTouchTime = 0;
        /// <summary>
        /// Real time at which the finger was lifted; -1 means no easing is running.
        /// </summary>
        private float mStopSeeTime = -1;

        private Vector3 mStartLocalPosition;
        private Vector3 mStartLocalScale;
        private float mRootHeight;
        private float mCloseTime;
        void Start()
        {

            mStartLocalPosition = mRoot.transform.localPosition;
            mStartLocalScale = mRoot.transform.localScale;
            mMoveNormalizedTime = 0;
            // With speed 0 the clip advances only when Play is given a normalized time.
            ani.speed = 0;
            ani.Play("checkCard", 0, mMoveNormalizedTime);
            Debug.LogError("width:" + Screen.width + ":" + Screen.height);
            // Root height in canvas units for a reference width of 1136; a 1920x1080 screen gives
            // 1080/1920*1136+1 = 640.
            mRootHeight = ((float)Screen.height) / ((float)Screen.width) * 1136 + 1;
            mRoot.GetComponent<ButtonPointerDown>().onDrag = OnDrag;
            mRoot.GetComponent<ButtonPointerDown>().onPointDown = OnPointDown;
            mRoot.GetComponent<ButtonPointerDown>().onPointUp = OnPointUp;
        }
        /// <summary>
        /// Full progress plays at most 75% of the clip, so progress 1 shows normalized time 0.75.
        /// </summary>
        public const float OPEN_A = 0.75f;
        void Update()
        {
            if (mStopSeeTime > 0)
            {
                // Progress moves one unit per second, so returning from 1 to 0 takes one second.
                float time = Time.realtimeSinceStartup - mStopSeeTime;
                float nTime = 0;
                if (isWillClosePage)
                {
                    // Runs forward from the drag value and holds at 1; mStopSeeTime stays set, so
                    // the last frame keeps being replayed.
                    nTime = time + mMoveNormalizedTime;
                    if (nTime > 1)
                    {
                        nTime = 1;
                    }
                }
                else
                {
                    nTime = mMoveNormalizedTime - time;
                    if (nTime <= 0)
                    {
                        // Back at zero, the scale and vertical position are restored and easing
                        // stops.
                        nTime = 0;
                        mMoveNormalizedTime = 0;
                        mStopSeeTime = -1;
                        mRoot.transform.localScale = mStartLocalScale;
                        mRoot.transform.localPosition = new Vector3(mRoot.transform.localPosition.x, mStartLocalPosition.y, mRoot.transform.localPosition.z);
                    }
                }

                ani.Play("checkCard", 0, nTime * OPEN_A);

            }
        }
        public void OnShow(int[] openRes, int time)
        {
            // The time argument is in milliseconds.
            mCloseTime = Time.realtimeSinceStartup + time / 1000f;
            mCard1.mainTexture = RootForPointGame.GetInstance().GetCardTexture(openRes[0]);
            mCard2.mainTexture = RootForPointGame.GetInstance().GetCardTexture(openRes[1]);
            mStopSeeTime = -1;
            mMoveNormalizedTime = 0;
            isWillClosePage = false;
            UIManager.ShowPage(UGUIHelper.S_CHECKCARDPAGE_POINTGAME, false);

        }
        public void OnPointDown(PointerEventData data)
        {
            if (isWillClosePage)
            {
                return;
            }

            Vector2 vecword;
            // Converts the screen position into this page's local space through its canvas camera;
            // if that fails the touch is dropped.
            if (RectTransformUtility.ScreenPointToLocalPointInRectangle(gameObject.GetComponent<RectTransform>(), new Vector2(data.position.x, data.position.y), gameObject.GetComponent<Canvas>().worldCamera, out vecword))
            {
            }
            else
            {
                Debug.LogError("Can not Get Screen point to Ugui point!!!vecword=" + vecword);
                return;
            }
            Debug.LogError("toucDown:" + vecword);
            mTouchTime = Time.realtimeSinceStartup;
            mStopSeeTime = -1;
            // Anchor that OnDrag measures vertical travel from.
            mTouchPoint = vecword;
        }
        public void OnDrag(PointerEventData data)
        {
            if (isWillClosePage)
            {
                return;
            }
            Vector2 vecword;
            if (RectTransformUtility.ScreenPointToLocalPointInRectangle(gameObject.GetComponent<RectTransform>(), new Vector2(data.position.x, data.position.y), gameObject.GetComponent<Canvas>().worldCamera, out vecword))
            {
            }
            else
            {
                Debug.LogError("Can not Get Screen point to Ugui point!!!vecword=" + vecword);
                return;
            }

            // Only upward travel counts, and 300 units give full progress; a drag of 150 up gives
            // 0.5.
            float offY = vecword.y - mTouchPoint.y;
            if (offY < 0)
            {
                mMoveNormalizedTime = 0;
            }
            else if (offY > 300)
            {
                mMoveNormalizedTime = 1;
            }
            else
            {
                mMoveNormalizedTime = offY / 300;
            }

            mStopSeeTime = -1;
            // Every axis grows by up to 0.1 at full progress.
            mRoot.transform.localScale = new Vector3(mStartLocalScale.x + mMoveNormalizedTime / 10, mStartLocalScale.y + mMoveNormalizedTime / 10, mStartLocalScale.z + mMoveNormalizedTime / 10);
            // With progress 1, start scale 1 and root height 640, the root moves down 640*0.1/2 =
            // 32 units.
            mRoot.transform.localPosition = new Vector3(mRoot.transform.localPosition.x, mStartLocalPosition.y - mRootHeight * (((mMoveNormalizedTime) / 10) / (mStartLocalScale.y) / 2), mRoot.transform.localPosition.z);
            ani.Play("checkCard", 0, mMoveNormalizedTime * OPEN_A);
        }
        public void OnPointUp(PointerEventData data)
        {
            if (isWillClosePage)
            {
                return;
            }
            // Starting this clock makes Update ease from the current progress.
            mStopSeeTime = Time.realtimeSinceStartup;
            if (mMoveNormalizedTime > CLOSE_PAGE_SHOW_NORMALIZEDTIME)
            {
                isWillClosePage = true;
            }

            Debug.LogError("mMoveNormalizedTime:" + mMoveNormalizedTime);

        }
    }
}
