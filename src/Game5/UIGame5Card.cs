using UnityEngine;
using UnityEngine.UI;

namespace Game5
{
    /// <summary>
    /// One tile image of the table: its face (the two halves of the tile value) or its back, and the
    /// animation it plays.
    /// </summary>
    public class UIGame5Card : MonoBehaviour
    {
        public enum CardAnimationType
        {
            Stay,
            Fly,
            Turn
        }

        [SerializeField]
        private Image mCardImage;
        [SerializeField]
        private Animator mAnimator;

        private int mCardValue;

        /// <summary>
        /// Shows tile value (tens digit one half, units digit the other) face up or its back; gray
        /// dims it.
        /// </summary>
        public void SetCard(int value, bool faceUp, bool anim, bool gray)
        {
            mCardValue = value;
            mCardImage.sprite = UIGame5Root.GetInstance().GetHolderCardSprite(faceUp ? 1 : 0);
            mCardImage.color = gray ? new Color(125 / 255f, 125 / 255f, 125 / 255f, 1) : Color.white;
            gameObject.SetActive(true);
            if (anim)
            {
                PlayAni(CardAnimationType.Fly, true);
            }
        }

        public void PlayAni(CardAnimationType type, bool reset)
        {
            if (mAnimator != null)
            {
                if (reset)
                {
                    mAnimator.Play(type.ToString(), 0, 0f);
                }
                else
                {
                    mAnimator.Play(type.ToString());
                }
            }
        }
    }

    /// <summary>
    /// The tiles as the result page writes them: the two halves of a tile value, and the tile's face.
    /// </summary>
    public static class Game5MajiangMap
    {
        public static string GetMaJiang(int card)
        {
            return (card / 10 % 10) + "|" + (card % 10);
        }

        public static Sprite GetMaJiangSprite(int card)
        {
            return UIGame5Root.GetInstance().GetHolderCardSprite(1);
        }
    }
}
