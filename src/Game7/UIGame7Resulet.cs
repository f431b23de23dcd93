using UnityEngine;
using UnityEngine.UI;

namespace Game7
{
    /// <summary>
    /// The result over the roulette table: the ball in its colour and this player's win or loss;
    /// Show opens it, with the replay button when the player won something.
    /// </summary>
    public class UIGame7Resulet : MonoBehaviour
    {
        [SerializeField]
        private Text mBallText;
        [SerializeField]
        private Text mWinLoseText;
        [SerializeField]
        private GameObject mReplayButton;

        public void SetResult(bool isWin, int ball, long winLose, bool hasBet)
        {
            mBallText.text = ball.ToString();
            mBallText.color = UIGame7Root.Instance.GetNumberColor(ball);
            // Without a confirmed bet there is nothing won or lost to show.
            mWinLoseText.gameObject.SetActive(hasBet);
            mWinLoseText.text = (isWin ? "+" : string.Empty) + UIGame7Config.GetKg(winLose);
            mWinLoseText.color = isWin ? Color.green : Color.red;
        }

        public void Show(bool showReplay)
        {
            gameObject.SetActive(true);
            mReplayButton.SetActive(showReplay);
        }

        public void Hide()
        {
            gameObject.SetActive(false);
        }
    }
}
