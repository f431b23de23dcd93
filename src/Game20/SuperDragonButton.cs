using UnityEngine;
using UnityEngine.UI;

namespace Game20
{
	/// <summary>
	/// The controls of a Super Dragon table (games 19 and 20) but the spin button: back, rules, bet
	/// steps and the bet list, auto spin (its counts, stop and pause), the balance refresh and one hold
	/// button per reel. What a control does is the table root's, through the hooks below.
	/// </summary>
	internal abstract class SuperDragonButton : MonoBehaviour
	{
		[SerializeField] private GameObject m_MainBtRoot;
		[SerializeField] private GameObject m_OperateRoot;
		[SerializeField] private Button m_BackButton;
		[SerializeField] private Button m_RuleButton;
		[SerializeField] private Button m_RefreshBalanceButton;
		[SerializeField] private Button m_BetSubButton;
		[SerializeField] private Button m_BetAddButton;
		[SerializeField] private Button[] m_BetButtons;
		[SerializeField] private Button m_AutoButton;
		[SerializeField] private GameObject m_AutoMenuRoot;
		[SerializeField] private Button[] m_AutoTimesButtons;
		[SerializeField] private int[] m_AutoTimes = { 10, 20, 50, 100 };
		[SerializeField] private Button m_StopAutoButton;
		[SerializeField] private Button m_PauseAutoButton;
		[SerializeField] private Text m_AutoTimesText;
		[SerializeField] private Button[] m_HoldReelButtons;
		[SerializeField] private GameObject[] m_HoldReelMarks;

		protected abstract void OnBack();
		protected abstract void OnRule();
		protected abstract void OnRefreshBalance();
		protected abstract void OnBetStep(int step);
		protected abstract void OnBetIndex(int index);
		protected abstract void OnAutoTimes(int times);
		protected abstract void OnStopAuto();
		protected abstract void OnPauseAuto();
		protected abstract void OnReel(int reel);

		internal void MyStart()
		{
			Listen(m_BackButton, OnBack);
			Listen(m_RuleButton, OnRule);
			Listen(m_RefreshBalanceButton, OnRefreshBalance);
			Listen(m_BetSubButton, () => OnBetStep(-1));
			Listen(m_BetAddButton, () => OnBetStep(1));
			Listen(m_AutoButton, () => SetActive(m_AutoMenuRoot, m_AutoMenuRoot != null && !m_AutoMenuRoot.activeSelf));
			Listen(m_StopAutoButton, OnStopAuto);
			Listen(m_PauseAutoButton, OnPauseAuto);
			for (int i = 0; m_AutoTimesButtons != null && i < m_AutoTimesButtons.Length && i < m_AutoTimes.Length; i++)
			{
				int times = m_AutoTimes[i];
				Listen(m_AutoTimesButtons[i], () =>
				{
					SetActive(m_AutoMenuRoot, false);
					OnAutoTimes(times);
				});
				SetLabel(m_AutoTimesButtons[i], times.ToString());
			}
			for (int i = 0; m_HoldReelButtons != null && i < m_HoldReelButtons.Length && i < 3; i++)
			{
				int reel = i;
				Listen(m_HoldReelButtons[i], () => OnReel(reel));
			}
			SetActive(m_AutoMenuRoot, false);
		}

		/// <summary>
		/// The bets the table takes (tenths of a bet), one per bet button.
		/// </summary>
		internal void OnSetBetNumber(int[] bets)
		{
			for (int i = 0; m_BetButtons != null && i < m_BetButtons.Length; i++)
			{
				int index = i;
				bool used = bets != null && i < bets.Length;
				m_BetButtons[i].gameObject.SetActive(used);
				m_BetButtons[i].onClick.RemoveAllListeners();
				if (used)
				{
					SetLabel(m_BetButtons[i], (bets[i] / 10f).ToString());
					m_BetButtons[i].onClick.AddListener(() => OnBetIndex(index));
				}
			}
		}

		/// <summary>
		/// Auto spin on (the stop button and the spins left) or off (the auto button); the bet and auto controls
		/// wait while the reels turn on a spin's reply (spinning) and take clicks again once it is settled.
		/// </summary>
		internal void OnSetOtherBtVisible(bool isAuto, int autoTimes, bool spinning)
		{
			OnSetToggleBtVisible(!spinning);
			SetActive(m_AutoButton != null ? m_AutoButton.gameObject : null, !isAuto);
			SetActive(m_StopAutoButton != null ? m_StopAutoButton.gameObject : null, isAuto);
			SetActive(m_PauseAutoButton != null ? m_PauseAutoButton.gameObject : null, isAuto);
			if (m_AutoTimesText != null)
			{
				m_AutoTimesText.text = autoTimes > 0 ? autoTimes.ToString() : string.Empty;
			}
		}

		/// <summary>
		/// The bet and auto controls take clicks or not.
		/// </summary>
		internal void OnSetToggleBtVisible(bool enable)
		{
			foreach (Button b in new[] { m_BetSubButton, m_BetAddButton, m_AutoButton, m_RefreshBalanceButton })
			{
				if (b != null)
				{
					b.interactable = enable;
				}
			}
			for (int i = 0; m_BetButtons != null && i < m_BetButtons.Length; i++)
			{
				m_BetButtons[i].interactable = enable;
			}
		}

		/// <summary>
		/// The bet changed: the bet controls take clicks again.
		/// </summary>
		internal void OnSetPrepareControlBt()
		{
			OnSetToggleBtVisible(true);
		}

		/// <summary>
		/// A spin was asked for: the bet and auto controls wait for it.
		/// </summary>
		internal void OnSetWaitingControl()
		{
			OnSetToggleBtVisible(false);
		}

		/// <summary>
		/// The reels held (marked on their hold buttons); null or empty holds none.
		/// </summary>
		internal void OnSetHoldReelStatus(int[] heldReels)
		{
			for (int i = 0; m_HoldReelMarks != null && i < m_HoldReelMarks.Length; i++)
			{
				SetActive(m_HoldReelMarks[i], heldReels != null && System.Array.IndexOf(heldReels, i) >= 0);
			}
		}

		internal void OnSetMainBtVisible(bool visible)
		{
			SetActive(m_MainBtRoot, visible);
		}

		internal void OnSetPlayerMode()
		{
			SetActive(m_OperateRoot, true);
		}

		internal void OnSetAudienceMode()
		{
			SetActive(m_OperateRoot, false);
		}

		internal void OnSetIsMyPlay(bool isMyPlay)
		{
			SetActive(m_OperateRoot, isMyPlay);
		}

		internal void OnSetOperaBtVisibleWithScreenWhirl(bool visible)
		{
			SetActive(m_MainBtRoot, visible);
		}

		private static void Listen(Button button, UnityEngine.Events.UnityAction action)
		{
			if (button != null)
			{
				button.onClick.RemoveAllListeners();
				button.onClick.AddListener(action);
			}
		}

		private static void SetLabel(Button button, string label)
		{
			Text text = button.GetComponentInChildren<Text>();
			if (text != null)
			{
				text.text = label;
			}
		}

		private static void SetActive(GameObject go, bool active)
		{
			if (go != null)
			{
				go.SetActive(active);
			}
		}
	}

	internal sealed class UIGame20Button : SuperDragonButton
	{
		protected override void OnBack() { UIGame20Root.Instance.OnClickBack(); }
		protected override void OnRule() { UIGame20Root.Instance.onClickGameRuleHelp(); }
		protected override void OnRefreshBalance() { UIGame20Root.Instance.OnClickRefreshBalance(); }
		protected override void OnBetStep(int step) { UIGame20Root.Instance.OnChangeBetStep(step); }
		protected override void OnBetIndex(int index) { UIGame20Root.Instance.OnClickChangeBet(index); }
		protected override void OnAutoTimes(int times) { UIGame20Root.Instance.OnClickSetAutoNumber(times); }
		protected override void OnStopAuto() { UIGame20Root.Instance.OnClickStopAuto(); }
		protected override void OnPauseAuto() { UIGame20Root.Instance.OnClickPauseAuto(); }
		protected override void OnReel(int reel) { UIGame20Root.Instance.OnClickReel(reel); }
	}
}
