using Game7;
using RouletteProto;
using UnityEngine;
using UnityEngine.UI;

namespace Game13
{
    /// <summary>
    /// The bet record panel: a row per bet or win of the player (period, type, amount, balance);
    /// tapping a row asks for that round's bets.
    /// </summary>
    public class UIGame13Payment : MonoBehaviour
    {
        [SerializeField]
        private GameObject mContent;
        [SerializeField]
        private GameObject mItemPrefab;

        internal bool IsShowPayment(bool checkActive)
        {
            if (checkActive && gameObject.activeSelf)
            {
                return false;
            }
            gameObject.SetActive(true);
            return true;
        }

        internal void IsHidePayment()
        {
            gameObject.SetActive(false);
        }

        internal void SetData(rowHistory[] his)
        {
            for (int i = 0; i < mContent.transform.childCount; i++)
            {
                Destroy(mContent.transform.GetChild(i).gameObject);
            }
            // The newest record is the last one the server sends; it goes on top.
            for (int i = his.Length - 1; i >= 0; i--)
            {
                rowHistory row = his[i];
                GameObject item = Instantiate(mItemPrefab, mContent.transform);
                item.name = row.historyUniqueId.ToString();
                item.SetActive(true);
                item.GetComponentInChildren<Text>().text = row.periode + "  " + row.type + "  " + UIGame7Config.GetKg(row.amount) + "  " + UIGame7Config.GetKg(row.finalJetton);
                item.GetComponent<Button>().onClick.AddListener(() => UIGame13Root.Instance.RequestHistoryDetail(row.periode, row.type, row.historyUniqueId));
            }
        }
    }
}
