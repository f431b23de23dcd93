using UnityEngine;
using UnityEngine.UI;

namespace Game5
{
    /// <summary>
    /// The tile that flies from the dealer's point to a seat when tiles are dealt; once it has landed
    /// the seat shows its tiles, and when the deal stops it hides.
    /// </summary>
    public class UIGame5SendCardAnimation : MonoBehaviour
    {
        [SerializeField]
        private Image mCardImage;

        private Vector3 mStartPosition;

        public void Init()
        {
            StopPlayerAnimation();
        }

        public void SetStartPosition(Vector3 position)
        {
            mStartPosition = position;
            mCardImage.transform.localPosition = mStartPosition;
        }

        public void PlayFinishedAnimation()
        {
            mCardImage.gameObject.SetActive(false);
            UIGame5PlayerPoker poker = GetComponentInParent<UIGame5PlayerPoker>();
            if (poker != null)
            {
                poker.SendCard(0f, poker.GetHandCardCount(), true, false);
            }
        }

        public void StopPlayerAnimation()
        {
            mCardImage.transform.localPosition = mStartPosition;
            mCardImage.gameObject.SetActive(false);
        }
    }
}
