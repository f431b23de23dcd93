using Game7;
using UnityEngine;
using UnityEngine.UI;

namespace Game13
{
    /// <summary>
    /// The result over the sicbo table: the three dice with their sum and this player's win or
    /// loss, and the replay button when the player won something.
    /// </summary>
    public class UIGame13Resulet : MonoBehaviour
    {
        [SerializeField]
        private Image[] mDiceImages = new Image[3];
        [SerializeField]
        private Text mSumText;
        [SerializeField]
        private Text mWinLoseText;
        [SerializeField]
        private GameObject mReplayButton;

        internal void ShowResult(bool isWin, int[] balls, long winLose, bool hasBet)
        {
            gameObject.SetActive(true);
            int sum = 0;
            for (int i = 0; i < mDiceImages.Length && i < balls.Length; i++)
            {
                mDiceImages[i].sprite = UIGame13Root.Instance.GetCardTexture(balls[i]);
                sum += balls[i];
            }
            mSumText.text = sum.ToString();
            // Without a confirmed bet there is nothing won or lost to show.
            mWinLoseText.gameObject.SetActive(hasBet);
            mWinLoseText.text = (isWin ? "+" : string.Empty) + UIGame7Config.GetKg(winLose);
            mWinLoseText.color = isWin ? Color.green : Color.red;
        }

        internal void ShowResultReplayBtn(bool show)
        {
            mReplayButton.SetActive(show);
        }

        internal void RemoveTableResult()
        {
            gameObject.SetActive(false);
        }
    }
}
