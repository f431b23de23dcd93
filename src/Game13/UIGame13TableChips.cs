using Game7;
using UnityEngine;
using UnityEngine.UI;

namespace Game13
{
    /// <summary>
    /// The sicbo board: 52 bet areas in the root's table order (0 small ... 46-51 the single dice).
    /// Each area shows the table's confirmed total, this player's pending and confirmed chips, and
    /// a tap places the chosen chip through the root while the table is open.
    /// </summary>
    public class UIGame13TableChips : MonoBehaviour
    {
        private const int AREA_COUNT = 52;

        [SerializeField]
        private Button[] mAreaButtons = new Button[AREA_COUNT];
        [SerializeField]
        private GameObject mTableMask;

        private long[] mTotal = new long[AREA_COUNT];
        private long[] mUnconfirmed = new long[AREA_COUNT];
        private long[] mConfirmed = new long[AREA_COUNT];
        private bool IsLocked = true;

        internal void Init()
        {
            for (int i = 0; i < AREA_COUNT; i++)
            {
                int index = i;
                mAreaButtons[i].onClick.RemoveAllListeners();
                mAreaButtons[i].onClick.AddListener(() => OnAreaClick(index));
            }
            ClearAllSingleChips();
        }

        private void OnAreaClick(int index)
        {
            if (!IsLocked && UIGame13Root.Instance)
            {
                UIGame13Root.Instance.SendOneBet(index);
            }
        }

        /// <summary>
        /// A value of -1 keeps what the area shows for it; outOfLimit marks the area's chips.
        /// </summary>
        internal void ShowTotalChipsNumber(int index, long total, long unconfirmed, long confirmed, bool outOfLimit)
        {
            if (index < 0 || index >= AREA_COUNT)
            {
                return;
            }
            mTotal[index] = total == -1 ? mTotal[index] : total;
            mUnconfirmed[index] = unconfirmed == -1 ? mUnconfirmed[index] : unconfirmed;
            mConfirmed[index] = confirmed == -1 ? mConfirmed[index] : confirmed;
            Text text = mAreaButtons[index].GetComponentInChildren<Text>();
            text.text = mTotal[index] == 0 && mUnconfirmed[index] == 0 && mConfirmed[index] == 0 ? string.Empty
                : KgOrEmpty(mTotal[index]) + "/" + KgOrEmpty(mUnconfirmed[index]) + "/" + KgOrEmpty(mConfirmed[index]);
            text.color = outOfLimit ? Color.red : Color.white;
        }

        private static string KgOrEmpty(long value)
        {
            return value > 0 ? UIGame7Config.GetKg(value) : string.Empty;
        }

        internal void ClearAllSingleChips()
        {
            for (int i = 0; i < AREA_COUNT; i++)
            {
                ShowTotalChipsNumber(i, 0, 0, 0, false);
            }
        }

        /// <summary>
        /// Drops the winning-area lights of the last round.
        /// </summary>
        internal void HideAllChips()
        {
            for (int i = 0; i < AREA_COUNT; i++)
            {
                mAreaButtons[i].GetComponent<Image>().color = Color.white;
            }
        }

        internal void FlashNumberFromParent(int index)
        {
            if (index >= 0 && index < AREA_COUNT)
            {
                mAreaButtons[index].GetComponent<Image>().color = Color.yellow;
            }
        }

        /// <summary>
        /// The mask lies over the board while it is shut; the tween flag is kept for the layout.
        /// </summary>
        internal void lockMyButton(bool isLock, bool animate)
        {
            mTableMask.SetActive(isLock);
        }

        internal void LockTable()
        {
            IsLocked = true;
        }

        internal void UnlockTable()
        {
            IsLocked = false;
        }
    }
}
