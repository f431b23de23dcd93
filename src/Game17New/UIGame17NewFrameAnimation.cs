using UnityEngine;

namespace Game17New
{
    /// <summary>
    /// The frame animations over the reels: one frame a cell (reel * 3 + row) for the symbols that
    /// win, and the stage's own shows (the title, the lotus, the red bags, the free game's and the
    /// jackpot's triggers and wins). A show is its object made active; stopping hides them all.
    /// </summary>
    internal sealed class UIGame17NewFrameAnimation : MonoBehaviour
    {
        /// <summary>
        /// The symbols a cell's frame shows.
        /// </summary>
        internal enum SymbolType
        {
            Bird = 0,
            Fish = 1,
            Lion = 2,
            Tortoise = 3,
            Coin = 4,
            RedBag = 5,
            Dragon = 6,
        }

        [SerializeField]
        private GameObject[] m_CellFrames;
        [SerializeField]
        private GameObject m_TitleShow;
        [SerializeField]
        private GameObject m_ResultShow;
        [SerializeField]
        private GameObject m_LianhuaShow;
        [SerializeField]
        private GameObject m_WildShow;
        [SerializeField]
        private GameObject m_RedBagShow;
        [SerializeField]
        private GameObject m_FreeGameShow;
        [SerializeField]
        private GameObject m_JackpotShow;

        private int _iCurIndex = -1;

        private static void Show(GameObject go, bool on)
        {
            if (go != null)
            {
                go.SetActive(on);
            }
        }

        private void ShowCell(int index)
        {
            if (m_CellFrames != null && 0 <= index && index < m_CellFrames.Length)
            {
                Show(m_CellFrames[index], true);
            }
        }

        /// <summary>
        /// Plays the frame of the cell for the symbol; false when the cell has none.
        /// </summary>
        internal bool _PlayCurFrameAni(int index, SymbolType type)
        {
            if (m_CellFrames == null || index < 0 || index >= m_CellFrames.Length || m_CellFrames[index] == null)
            {
                return false;
            }
            m_CellFrames[index].name = index + "_" + type;
            Show(m_CellFrames[index], true);
            return true;
        }

        /// <summary>
        /// Hides every frame and show.
        /// </summary>
        internal void _StopCurFrameAni()
        {
            if (m_CellFrames != null)
            {
                for (int i = 0; i < m_CellFrames.Length; i++)
                {
                    Show(m_CellFrames[i], false);
                }
            }
            Show(m_TitleShow, false);
            Show(m_ResultShow, false);
            Show(m_LianhuaShow, false);
            Show(m_WildShow, false);
            Show(m_RedBagShow, false);
            Show(m_FreeGameShow, false);
            Show(m_JackpotShow, false);
            _iCurIndex = -1;
        }

        internal void playOnceFreezeIntertevalByIndexFrame()
        {
            Show(m_TitleShow, true);
        }

        internal void playOnceFreezeIntertevalByResultFrame(long gameWin)
        {
            Show(m_ResultShow, gameWin > 0L);
        }

        internal void playOnceFreezeIntertevalByLianhuaFrame(bool on)
        {
            Show(m_LianhuaShow, on);
        }

        internal void playOnceWinWildFrame()
        {
            Show(m_WildShow, true);
        }

        /// <summary>
        /// Shows the frame of one cell, hiding the one shown before.
        /// </summary>
        internal void PlaySingleCellFrame(int index)
        {
            if (_iCurIndex != -1 && m_CellFrames != null && _iCurIndex < m_CellFrames.Length)
            {
                Show(m_CellFrames[_iCurIndex], false);
            }
            _iCurIndex = index;
            ShowCell(index);
        }

        /// <summary>
        /// Shows the frames of the cells from first to second.
        /// </summary>
        internal void PlayCellFrameRange(int first, int second)
        {
            for (int i = first; i <= second; i++)
            {
                ShowCell(i);
            }
        }

        /// <summary>
        /// The red bags fly from their cells ([reel, row] each).
        /// </summary>
        internal void PlayRedBagFly(int[][] positions)
        {
            Show(m_RedBagShow, positions != null && positions.Length > 0);
            if (positions != null)
            {
                for (int i = 0; i < positions.Length; i++)
                {
                    ShowCell(positions[i][0] * 3 + positions[i][1]);
                }
            }
        }

        /// <summary>
        /// The free game's trigger over the scatter at [reel, row].
        /// </summary>
        internal void PlayFreeGameTrigger(int[] position)
        {
            Show(m_FreeGameShow, true);
            if (position != null && position.Length > 1 && position[0] >= 0)
            {
                ShowCell(position[0] * 3 + position[1]);
            }
        }

        /// <summary>
        /// The jackpot's trigger over the coin at reel, row.
        /// </summary>
        internal void PlayJackpotTrigger(int reel, int row)
        {
            Show(m_JackpotShow, true);
            if (reel >= 0)
            {
                ShowCell(reel * 3 + row);
            }
        }

        internal void PlayLianhuaShow()
        {
            Show(m_LianhuaShow, true);
        }

        internal void StopTitleShow()
        {
            Show(m_TitleShow, false);
        }

        internal void PlayJackpotShow()
        {
            Show(m_JackpotShow, true);
        }

        internal void StopJackpotShow()
        {
            Show(m_JackpotShow, false);
        }
    }
}
