using UnityEngine;

namespace Game18
{
    /// <summary>
    /// The Cash Cove animations over the reels: one per cell (5 reels by 3 rows, cell = reel x 3 +
    /// row) for a winning symbol, the free game's choosing frame, and the loop under a big win.
    /// </summary>
    internal sealed class UIGame18FrameAnimation : MonoBehaviour
    {
        /// <summary>
        /// The symbol a cell's animation shows.
        /// </summary>
        internal enum WinType
        {
            GoldnFish,
            GreenFish,
            BlueFish,
            PurpleFish,
            Television,
            MoveText,
        }

        [SerializeField] private GameObject[] m_WinAniCells = new GameObject[15];
        [SerializeField] private GameObject m_ChoseGameAniGo;
        [SerializeField] private GameObject m_LoopAniGo;

        /// <summary>
        /// Starts the animation of a cell; false when the cell has none.
        /// </summary>
        internal bool PlayWinAni(int id, WinType type)
        {
            if (m_WinAniCells == null || id < 0 || id >= m_WinAniCells.Length || m_WinAniCells[id] == null)
            {
                return false;
            }
            m_WinAniCells[id].SetActive(true);
            return true;
        }

        internal void StopAllAni()
        {
            if (m_WinAniCells != null)
            {
                for (int i = 0; i < m_WinAniCells.Length; i++)
                {
                    if (m_WinAniCells[i] != null) m_WinAniCells[i].SetActive(false);
                }
            }
            StopInAni();
            StopLoopAni();
        }

        internal void PlayChoseGameAni()
        {
            if (m_ChoseGameAniGo != null) m_ChoseGameAniGo.SetActive(true);
        }

        internal void StopInAni()
        {
            if (m_ChoseGameAniGo != null) m_ChoseGameAniGo.SetActive(false);
        }

        internal void PlayLoopAni()
        {
            if (m_LoopAniGo != null) m_LoopAniGo.SetActive(true);
        }

        internal void StopLoopAni()
        {
            if (m_LoopAniGo != null) m_LoopAniGo.SetActive(false);
        }
    }
}
