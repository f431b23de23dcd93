/*
 * Tracks two states for a spin button: ButtonStatus, which decides what a tap does, and
 * ClickStatus, which decides whether spins repeat. It relabels the two texts whenever either state
 * changes. Taps and holds arrive through the SpinPressButton overrides. A tap plays the click
 * sound and passes the tap to the root's OnSpinClick, while a hold flips ClickStatus and reports
 * the new value to the root. Init must run first so the root is set and the labels start from
 * Defalut and SortStatus.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Solrilor
{
	/// <summary>
	/// The Super Dragon spin button: a tap spins (or stops the reels, or skips the win), a hold
	/// switches between single spins and spinning on while held.
	/// </summary>
	internal sealed class UIGame19SpinButton : SpinPressButton
	{
		internal enum ButtonStatus
		{
			None = 0,
			Defalut,
			StopScroll,
			StopSettlement,
			/// <summary>
			/// The only state in which CanPress returns false; EnableButton or ChangeButtonStatus
			/// moves the button out of it.
			/// </summary>
			CanNotClick,
		}

		internal enum ClickStatus
		{
			SortStatus,
			LongStatus,
		}

		[SerializeField] private Text m_TopDesText;
		[SerializeField] private Text m_BotDesText;

		private UIGame19Root _root;
		private ButtonStatus _enButtonStatus;
		private ClickStatus _enClickStatus;

		internal void Init(UIGame19Root root)
		{
			_root = root;
			_enClickStatus = ClickStatus.SortStatus;
			ChangeButtonStatus(ButtonStatus.Defalut);
		}

		/// <summary>
		/// A button that waited for a reply takes taps again.
		/// </summary>
		internal void EnableButton()
		{
			if (_enButtonStatus == ButtonStatus.CanNotClick)
			{
				ChangeButtonStatus(ButtonStatus.Defalut);
			}
		}

		internal void ChangeButtonStatus(ButtonStatus status)
		{
			_enButtonStatus = status;
			Refresh();
		}

		internal void ChangeClickStatus(ClickStatus status)
		{
			_enClickStatus = status;
			Refresh();
		}

		internal ButtonStatus GetButtonStatus()
		{
			return _enButtonStatus;
		}

		internal ClickStatus GetButtonSpinType()
		{
			return _enClickStatus;
		}

		protected override bool CanPress()
		{
			return _enButtonStatus != ButtonStatus.CanNotClick;
		}

		protected override void OnTap()
		{
			// In LongStatus a tap at Defalut does nothing: no sound and no root call. Taps in
			// either stop state still go through to the root.
			if (_enClickStatus == ClickStatus.LongStatus && _enButtonStatus == ButtonStatus.Defalut)
			{
				return;
			}
			RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(SuperDragonSoundId.SUPERDRAGON_CLICK));
			if (_root != null)
			{
				_root.OnSpinClick();
			}
		}

		protected override void OnHold()
		{
			// Each hold flips between the two values, so two holds in a row return to the start.
			_enClickStatus = _enClickStatus == ClickStatus.SortStatus ? ClickStatus.LongStatus : ClickStatus.SortStatus;
			if (_root != null)
			{
				_root.OnSpinButtonStatusChange(_enClickStatus);
			}
			Refresh();
		}

		private void Refresh()
		{
			// STOP shows for both stop states; None, Defalut and CanNotClick all show SPIN.
			bool stop = _enButtonStatus == ButtonStatus.StopScroll || _enButtonStatus == ButtonStatus.StopSettlement;
			if (m_TopDesText != null)
			{
				m_TopDesText.text = stop ? "STOP" : "SPIN";
			}
			if (m_BotDesText != null)
			{
				m_BotDesText.text = _enClickStatus == ClickStatus.SortStatus ? "HOLD TO START AUTO SPIN" : "HOLD TO CANCEL AUTO SPIN";
			}
		}
	}
}
