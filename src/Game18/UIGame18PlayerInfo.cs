using UnityEngine;
using UnityEngine.UI;

namespace Game18
{
    /// <summary>
    /// The player seated at the Cash Cove table: head, name and coins, with the round's bet and
    /// win beside them. Amounts are the balance's coins, shown grouped by commas.
    /// </summary>
    internal sealed class UIGame18PlayerInfo : MonoBehaviour
    {
        [SerializeField] private Image m_HeadImg;
        [SerializeField] private Text m_NameText;
        [SerializeField] private Text m_JettonText;
        [SerializeField] private Text m_BetScoreText;
        [SerializeField] private Text m_WinScoreText;
        /// <summary>What only the player at the table sees (the onlookers see the rest).</summary>
        [SerializeField] private GameObject m_MyRoomRoot;

        private long _jetton;

        internal void SetPlayerInfo(string icon, long jetton, string playerName)
        {
            int iconIndex;
            if (m_HeadImg != null && int.TryParse(icon, out iconIndex))
            {
                m_HeadImg.sprite = UIManager.GetHeadIconSprite(iconIndex);
            }
            if (m_NameText != null) m_NameText.text = playerName;
            UpdatePlayerJetton(jetton);
        }

        internal void SetVisibleWhenIsMyRoom(bool isMyRoom)
        {
            if (m_MyRoomRoot != null) m_MyRoomRoot.SetActive(isMyRoom);
        }

        internal void UpdatePlayerJetton(long jetton)
        {
            _jetton = jetton;
            if (m_JettonText != null) m_JettonText.text = WelrovoUtils.CountByDot(_jetton);
        }

        /// <summary>
        /// A win paid before the next reply brings the balance (the free game's trigger).
        /// </summary>
        internal void AddWinToJetton(long win)
        {
            UpdatePlayerJetton(_jetton + win);
        }

        internal bool CheckPlayJettonIsEnough(long bet)
        {
            return _jetton >= bet;
        }

        internal void SetBetScore(long bet)
        {
            if (m_BetScoreText != null) m_BetScoreText.text = WelrovoUtils.CountByDot(bet);
        }

        internal void SetBetScoreVisible(bool visible)
        {
            if (m_BetScoreText != null) m_BetScoreText.gameObject.SetActive(visible);
        }

        internal void SetWinScore(long win)
        {
            if (m_WinScoreText != null) m_WinScoreText.text = WelrovoUtils.CountByDot(win);
        }

        internal void SetWinScoreVisible(bool visible)
        {
            if (m_WinScoreText != null) m_WinScoreText.gameObject.SetActive(visible);
        }

        /// <summary>
        /// The seat as no round has touched it: no bet or win shown.
        /// </summary>
        internal void SetToDefault()
        {
            SetBetScoreVisible(false);
            SetWinScoreVisible(false);
        }
    }
}
