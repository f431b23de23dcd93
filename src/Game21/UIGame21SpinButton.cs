/*
 * Spin button built on SpinPressButton. A tap calls onSortClick. A hold flips the shown mode
 * between SortStatus and LongStatus, then passes the new mode to onLongClick. SetSpinEnable stores
 * the board state and redraws the label. Init resets the mode to SortStatus and the state to
 * Defalut.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Game21
{
	/// <summary>
	/// The Birds Party spin button: a tap spins, a hold switches auto spin on or off; the board's
	/// state decides whether it takes taps.
	/// </summary>
	internal sealed class UIGame21SpinButton : SpinPressButton
	{
		internal enum IsCanBeClick
		{
			Defalut,
			StopScroll,
			StopSettlement,
			CanNotClick,
		}

		internal enum ButtonShowStatus
		{
			SortStatus,
			LongStatus,
		}

		[SerializeField] private Text m_StatusText;

		internal Action onSortClick;
		internal Action<ButtonShowStatus> onLongClick;

		private IsCanBeClick _clickable;
		private ButtonShowStatus _showStatus;

		internal void Init()
		{
			_showStatus = ButtonShowStatus.SortStatus;
			SetSpinEnable(IsCanBeClick.Defalut);
		}

		internal void SetSpinEnable(IsCanBeClick clickable)
		{
			_clickable = clickable;
			Refresh();
		}

		internal IsCanBeClick GetButtonClickableStatus()
		{
			return _clickable;
		}

		internal ButtonShowStatus GetButtonShowStatus()
		{
			return _showStatus;
		}

		protected override bool CanPress()
		{
			return true;
		}

		protected override void OnTap()
		{
			if (onSortClick != null)
			{
				onSortClick();
			}
		}

		protected override void OnHold()
		{
			// Each hold toggles the mode, so two holds bring it back to SortStatus. The label is
			// redrawn before listeners are told the new mode.
			_showStatus = _showStatus == ButtonShowStatus.SortStatus ? ButtonShowStatus.LongStatus : ButtonShowStatus.SortStatus;
			Refresh();
			if (onLongClick != null)
			{
				onLongClick(_showStatus);
			}
		}

		private void Refresh()
		{
			if (m_StatusText != null)
			{
				// LongStatus takes precedence, so in auto mode the label reads AUTO whatever the
				// board state. Otherwise it reads SPIN only for Defalut, and WAIT for StopScroll,
				// StopSettlement and CanNotClick.
				m_StatusText.text = _showStatus == ButtonShowStatus.LongStatus ? "AUTO" : _clickable == IsCanBeClick.Defalut ? "SPIN" : "WAIT";
			}
		}
	}
}
