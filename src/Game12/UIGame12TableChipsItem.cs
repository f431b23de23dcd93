using Game7;
using UnityEngine;
using UnityEngine.UI;

namespace Game12
{
    /// <summary>
    /// The oglok board: an area per face (index 0 is face 1). Each area shows the table's
    /// confirmed total, this player's pending and confirmed chips; a tap goes to
    /// onTableClickEvent.
    /// </summary>
    public class UIGame12TableChipsItem : MonoBehaviour
    {
        private const int FACE_COUNT = 6;

        [SerializeField]
        private Button[] mAreaButtons = new Button[FACE_COUNT];
        [SerializeField]
        private GameObject mTableFlash;

        public RectTransform ImgTableMode1H;
        public RectTransform ImgTableMode1V;

        public System.Action<int> onTableClickEvent;

        public void Init()
        {
            for (int i = 0; i < FACE_COUNT; i++)
            {
                int index = i;
                mAreaButtons[i].onClick.RemoveAllListeners();
                mAreaButtons[i].onClick.AddListener(() =>
                {
                    if (onTableClickEvent != null)
                    {
                        onTableClickEvent(index);
                    }
                });
            }
            ResetChips();
        }

        /// <summary>
        /// Clears the winning-area lights; afterExit only tells where the call comes from.
        /// </summary>
        public void InitFlash(bool afterExit)
        {
            for (int i = 0; i < FACE_COUNT; i++)
            {
                mAreaButtons[i].GetComponent<Image>().color = Color.white;
            }
        }

        public void ShowFlashChips()
        {
            InitFlash(false);
        }

        public void ShowWinArea(int index, bool show)
        {
            if (index >= 0 && index < FACE_COUNT)
            {
                mAreaButtons[index].GetComponent<Image>().color = show ? Color.yellow : Color.white;
            }
        }

        /// <summary>
        /// The flash lies over the board while no chips may go on it.
        /// </summary>
        public void ShowTableFlash()
        {
            mTableFlash.SetActive(true);
        }

        public void HideTableFlash()
        {
            mTableFlash.SetActive(false);
            InitFlash(false);
        }

        public void RefreshChipDetails(int index, long curBet, long curAllBet, long myAllBet, bool animation)
        {
            if (index < 0 || index >= FACE_COUNT)
            {
                return;
            }
            mAreaButtons[index].GetComponentInChildren<Text>().text = curBet == 0 && curAllBet == 0 && myAllBet == 0 ? string.Empty
                : KgOrEmpty(curAllBet) + "/" + KgOrEmpty(curBet) + "/" + KgOrEmpty(myAllBet);
        }

        private static string KgOrEmpty(long value)
        {
            return value > 0 ? UIGame7Config.GetKg(value) : string.Empty;
        }

        /// <summary>
        /// The areas keep their places when the board turns; only its images move.
        /// </summary>
        public void RefreshView(bool left)
        {
        }

        public void ResetChips()
        {
            for (int i = 0; i < FACE_COUNT; i++)
            {
                RefreshChipDetails(i, 0, 0, 0, false);
            }
            InitFlash(false);
        }
    }
}
