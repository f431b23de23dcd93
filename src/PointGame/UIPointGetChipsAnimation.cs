/*
 * Plays a chip-gain effect. An image carrying the formatted amount jumps to a target transform and
 * flies back to its home position, then hides and, if the same player still owns the seat, updates
 * that player's displayed money. mInitPos is captured on the first play and reused as the home
 * position afterwards.
 */
using UnityEngine;
using UnityEngine.UI;
using PointGame;
using DG.Tweening;

namespace PointGame
{
    public class UIPointGetChipsAnimation : MonoBehaviour
    {
        [SerializeField]
        Transform mFather;
        [SerializeField]
        Transform mTargetTrans;
        [SerializeField]
        Image mRootImage;
        [SerializeField]
        Text mChipsText;
        [SerializeField]
        Text mRealChipsText;
        /// <summary>
        /// User id recorded when the animation starts and compared against the seat when it ends.
        /// </summary>
        private string mPlayerId = string.Empty;

        /// <summary>
        /// Vector3.zero marks the home position as not yet captured, so a home position exactly at
        /// the world origin would be recaptured on each play.
        /// </summary>
        private Vector3 mInitPos=Vector3.zero;



        public UIPointGetChipsAnimation()
        {
        }

        public void Play(long chips, long realCins,UIPointPlayerPoker scriptPlayerPoker)
        {
            mPlayerId = scriptPlayerPoker.GetUserId();

            // IsChildOf is also true for the object itself and for deeper descendants, so
            // reparenting happens only when this object sits outside mFather.
            if (!base.transform.IsChildOf(this.mFather))
            {
                base.GetComponent<RectTransform>().SetParent(this.mFather);
            }

            if (mInitPos == Vector3.zero)
            {
                mInitPos = mRootImage.transform.position;
            }

            mRootImage.transform.position=mTargetTrans.position;
            mChipsText.text = WelrovoUtils.CountByDot(chips);
            ResetWidthForText();
            mRootImage.gameObject.SetActive(true);
            mRootImage.rectTransform.DOMove(mInitPos, 1.5f, false).SetEase(Ease.OutQuad).OnComplete(delegate() {
                mRootImage.gameObject.SetActive(false);
                mRootImage.transform.position = mInitPos;
                // The seat may change hands during the 1.5 s flight, so the money is set only if
                // its user id still equals the one recorded at the start.
                if (scriptPlayerPoker.GetUserId() == mPlayerId)
                {
                    scriptPlayerPoker.SetMoney(realCins, false);
                }
            });
        }

        void ResetWidthForText()
        {
            // Width becomes the text's preferred width plus 1 and the height is unchanged; for
            // example, a preferred width of 83.4 gives 84.4.
            mChipsText.GetComponent<RectTransform>().sizeDelta = new Vector2(mChipsText.preferredWidth+1, mChipsText.GetComponent<RectTransform>().sizeDelta.y);
        }

        void Start()
        {
        }

        void OnResetData()
        {
        }

        void OnClearRefs()
        {
            mTargetTrans = null;
            mRootImage = null;
            mChipsText = null;
        }

        void OnDestroy()
        {
            mTargetTrans = null;
            mRootImage = null;
            mChipsText = null;
        }

        /// <summary>
        /// Same sequence as Play, with the tween held in a local before the ease and completion are
        /// set.
        /// </summary>
        public void PlayAnimation(long chips, long realCoins, UIPointPlayerPoker playerPoker)
        {
            mPlayerId = playerPoker.GetUserId();
            if (!transform.IsChildOf(mFather))
            {
                GetComponent<RectTransform>().SetParent(mFather);
            }
            if (mInitPos == Vector3.zero)
            {
                mInitPos = mRootImage.transform.position;
            }
            mRootImage.transform.position = mTargetTrans.position;
            mChipsText.text = WelrovoUtils.CountByDot(chips);
            ResetWidthForText();
            mRootImage.gameObject.SetActive(true);
            Tweener moveTween = mRootImage.rectTransform.DOMove(mInitPos, 1.5f, false);
            moveTween.SetEase(Ease.OutQuad).OnComplete(() =>
            {
                mRootImage.gameObject.SetActive(false);
                mRootImage.transform.position = mInitPos;
                if (playerPoker.GetUserId() == mPlayerId)
                {
                    playerPoker.SetMoney(realCoins, false);
                }
            });
        }

        void OnResetTextWidth()
        {
            RectTransform textRect = mChipsText.GetComponent<RectTransform>();
            textRect.sizeDelta = new Vector2(mChipsText.preferredWidth + 1, textRect.sizeDelta.y);
        }
    }
}
