using UnityEngine;
using UnityEngine.UI;

namespace Game20
{
	/// <summary>
	/// The player at a Super Dragon table (games 19 and 20): name, head and the coins the server
	/// holds, in both layouts. Balances are the server's (a hundred to the coin shown).
	/// </summary>
	internal class SuperDragonPlayerInfo : MonoBehaviour
	{
		[SerializeField] private GameObject m_PlayerRoot;
		[SerializeField] private Text m_PlayerNameText;
		[SerializeField] private Text m_PlayerChipsText;
		[SerializeField] private Text m_PlayerBetText;
		[SerializeField] private Image m_PlayerHeadImg;
		[SerializeField] private GameObject m_CoinFlyGo;
		[SerializeField] private GameObject m_PlayModeRoot;
		[SerializeField] private GameObject m_ViewModeRoot;
		[SerializeField] private GameObject m_PlayerRootV;
		[SerializeField] private Text m_PlayerNameTextV;
		[SerializeField] private Text m_PlayerChipsTextV;
		[SerializeField] private Text m_PlayerBetTextV;
		[SerializeField] private Image m_PlayerHeadImgV;

		private long _balance;

		/// <summary>
		/// Nobody at the table: the panel is cleared and hidden.
		/// </summary>
		internal void OnInitUI()
		{
			_balance = 0;
			SetText(m_PlayerNameText, m_PlayerNameTextV, string.Empty);
			SetText(m_PlayerChipsText, m_PlayerChipsTextV, string.Empty);
			SetText(m_PlayerBetText, m_PlayerBetTextV, string.Empty);
			SetActive(m_PlayerRoot, m_PlayerRootV, false);
		}

		internal void OnInitialWithPlayerData(string icon, long jetton, string name)
		{
			SetActive(m_PlayerRoot, m_PlayerRootV, true);
			SetText(m_PlayerNameText, m_PlayerNameTextV, name);
			int iconId;
			int.TryParse(icon, out iconId);
			if (m_PlayerHeadImg != null)
			{
				m_PlayerHeadImg.sprite = UIManager.GetHeadIconSprite(iconId);
			}
			if (m_PlayerHeadImgV != null)
			{
				m_PlayerHeadImgV.sprite = UIManager.GetHeadIconSprite(iconId);
			}
			OnSetPlayerBalance(jetton);
		}

		/// <summary>
		/// The seated player's panel; the leave button is not part of it.
		/// </summary>
		internal void OnShowPlayerPageWithOutLeaveEntity(bool withLeave)
		{
			SetActive(m_PlayerRoot, m_PlayerRootV, true);
		}

		internal void OnSetIsMyPlay(bool isMyPlay)
		{
			SetActive(m_PlayModeRoot, null, isMyPlay);
			SetActive(m_ViewModeRoot, null, !isMyPlay);
		}

		internal void OnSetPlayerBalance(long jetton)
		{
			_balance = jetton;
			SetText(m_PlayerChipsText, m_PlayerChipsTextV, WelrovoUtils.CountByDot(_balance / 100));
		}

		/// <summary>
		/// The amount of the spin shown beside the coins (the bet, or a replayed spin's win).
		/// </summary>
		internal void OnSetPlayerWinBalance(long amount)
		{
			SetText(m_PlayerBetText, m_PlayerBetTextV, WelrovoUtils.CountByDot(amount));
		}

		/// <summary>
		/// Takes a spin's cost (in coins) off the coins shown.
		/// </summary>
		internal void OnSubPlayBalanceBet(long cost)
		{
			OnSetPlayerBalance(_balance - cost * 100);
		}

		/// <summary>
		/// True when the coins shown pay for a spin's cost (in coins).
		/// </summary>
		internal bool OnEnoughPlayerBalance(long cost)
		{
			return cost >= 0 && cost * 100 <= _balance;
		}

		/// <summary>
		/// The coins fly to the balance after a win; the balance shown is the server's.
		/// </summary>
		internal void OnShowTimerCoinFly(bool win)
		{
			if (m_CoinFlyGo != null)
			{
				m_CoinFlyGo.SetActive(win);
			}
			OnSetPlayerBalance(_balance);
		}

		private static void SetText(Text text, Text textV, string value)
		{
			if (text != null)
			{
				text.text = value;
			}
			if (textV != null)
			{
				textV.text = value;
			}
		}

		private static void SetActive(GameObject go, GameObject goV, bool active)
		{
			if (go != null)
			{
				go.SetActive(active);
			}
			if (goV != null)
			{
				goV.SetActive(active);
			}
		}
	}

	internal sealed class UIGame20PlayerInfo : SuperDragonPlayerInfo
	{
	}
}
