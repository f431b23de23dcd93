/*
 * SetPlayerInfo makes the panel visible and fills name, head and coins. SetJetton also keeps the
 * value in _jetton, so callers can read the balance back through Jetton; the root compares it with
 * a spin's total bet. Every setter skips any reference that is not assigned.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Evrolia
{
	/// <summary>
	/// The seated player's panel: name, head, coins, the amount at stake in the gamble and the
	/// round's win.
	/// </summary>
	internal sealed class UIGame17PlayerInfo : MonoBehaviour
	{
		[SerializeField] private Text m_NameText;
		[SerializeField] private Text m_JettonText;
		[SerializeField] private Text m_GambleAmountText;
		[SerializeField] private Image m_HeadImage;
		[SerializeField] private GameObject m_WaitingRoot;
		[SerializeField] private GameObject m_WinRoot;

		/// <summary>
		/// Keeps the last value passed to SetJetton; SetEmpty clears the text but leaves this value
		/// as it was.
		/// </summary>
		private long _jetton;

		internal long Jetton { get { return _jetton; } }

		internal void SetPlayerInfo(string icon, long jetton, string playerName)
		{
			gameObject.SetActive(true);
			if (m_NameText != null)
			{
				m_NameText.text = playerName;
			}
			if (m_HeadImage != null)
			{
				int index;
				// On a non-numeric or null icon, TryParse leaves index at 0, so that player gets
				// head 0.
				int.TryParse(icon, out index);
				m_HeadImage.sprite = UIManager.GetHeadIconSprite(index);
			}
			SetJetton(jetton);
		}

		internal void SetJetton(long jetton)
		{
			_jetton = jetton;
			if (m_JettonText != null)
			{
				m_JettonText.text = WelrovoUtils.CountByDot(jetton);
			}
		}

		internal void SetGambleAmount(long amount)
		{
			if (m_GambleAmountText != null)
			{
				m_GambleAmountText.text = WelrovoUtils.CountByDot(amount);
			}
		}

		/// <summary>
		/// No one sits here: the panel shows nothing.
		/// </summary>
		internal void SetEmpty()
		{
			// Clears name and coins and hides both markers, but leaves the panel active and the
			// head and gamble amount unchanged.
			if (m_NameText != null)
			{
				m_NameText.text = string.Empty;
			}
			if (m_JettonText != null)
			{
				m_JettonText.text = string.Empty;
			}
			SetWaiting(false);
			ShowWin(false);
		}

		internal void SetWaiting(bool waiting)
		{
			if (m_WaitingRoot != null)
			{
				m_WaitingRoot.SetActive(waiting);
			}
		}

		internal void ShowWin(bool show)
		{
			if (m_WinRoot != null)
			{
				m_WinRoot.SetActive(show);
			}
		}
	}
}
