using Game7;
using UnityEngine;
using UnityEngine.UI;

namespace Game13
{
    /// <summary>
    /// The ball history panel: the table's limits and a row per past round (period, the three
    /// dice and their sum), newest first as the server lists them.
    /// </summary>
    public class UIGame13DataHistory : MonoBehaviour
    {
        [SerializeField]
        private Text mLimitText;
        [SerializeField]
        private GameObject mContent;
        [SerializeField]
        private GameObject mItemPrefab;

        /// <summary>
        /// Shows the panel; with checkActive an already shown panel is left as it is and false
        /// tells the caller there is nothing new to ask for.
        /// </summary>
        internal bool IsShowHistory(bool checkActive)
        {
            if (checkActive && gameObject.activeSelf)
            {
                return false;
            }
            gameObject.SetActive(true);
            return true;
        }

        internal void IsHideHistory()
        {
            gameObject.SetActive(false);
        }

        internal void SetConfirmMaxCoin(long min, long max, long confirmMin, long confirmMax)
        {
            mLimitText.text = UIGame7Config.GetKg(min) + "-" + UIGame7Config.GetKg(max);
        }

        internal void SetData(BallHistoryData data)
        {
            for (int i = 0; i < mContent.transform.childCount; i++)
            {
                Destroy(mContent.transform.GetChild(i).gameObject);
            }
            for (int i = 0; i < data.count; i++)
            {
                GameObject item = Instantiate(mItemPrefab, mContent.transform);
                item.name = "item" + i;
                item.SetActive(true);
                int sum = data.balls[i, 0] + data.balls[i, 1] + data.balls[i, 2];
                item.GetComponentInChildren<Text>().text = data.periods[i] + "  " + data.balls[i, 0] + " " + data.balls[i, 1] + " " + data.balls[i, 2] + "  " + sum;
            }
        }
    }
}
