/*
 * Turns presses on a Unity UI button into either a tap, which plays a click sound and calls the
 * root's OnClickSpin, or a hold, which flips the click state between SortStatus and LongStatus and
 * reports it through OnSpinPress. Pointer-down stores a start time, Update measures the elapsed
 * time each frame and fires the hold once it reaches HoldTime, and pointer-up reads the duration
 * Update left behind to decide whether the press was a tap. The button state and the click state
 * together drive RedrawButton, which picks one of three layouts of labels and images. Setup or
 * Init binds the root and replaces the English fallback labels with localized text.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

namespace Evrolia
{
	/// <summary>
	/// Spin button: a short tap spins or stops, and holding past the threshold in UiAnimationHelpers.HoldTime toggles
	/// auto-spin. A hold is timed per frame in Update, not in the pointer callbacks.
	/// </summary>
	internal sealed class UIGame17SpinButton : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
	{
		/// <summary>
		/// Enabled only in the stop layout.
		/// </summary>
		[SerializeField]
		private Image m_ButtonClickImage;

		/// <summary>
		/// Enabled only in the CanNotClick layout.
		/// </summary>
		[SerializeField]
		private Image m_ButtonMaskImage;

		/// <summary>
		/// Holds the SPIN or STOP label; a null field is skipped by every Show method.
		/// </summary>
		[SerializeField]
		private Text m_TopDesText;

		/// <summary>
		/// Holds the hold hint, chosen by the click state.
		/// </summary>
		[SerializeField]
		private Text m_BotDesText;

		/// <summary>
		/// None is the field's initial value, so the SetButtonStatus(Defalut) call in Setup or Init
		/// redraws. StopScroll and StopSettlement share one layout, and None falls through to the
		/// spin layout.
		/// </summary>
		internal enum ButtonState
		{
			None,
			Defalut,
			StopScroll,
			StopSettlement,
			CanNotClick
		}

		/// <summary>
		/// SortStatus is 0, so the `!= 0` tests in the Show methods mean LongStatus and select the
		/// "cancel" hint.
		/// </summary>
		internal enum ClickState
		{
			SortStatus,
			LongStatus
		}

		private UIGame17Root _game17Root;

		private string _spinTopDes = "SPIN";

		private string _stopTopDes = "STOP";

		private string _spinBotSortDes = "HOLD TO START AUTO SPIN";

		private string _spinBotLongDes = "HOLD TO CANCEL AUTO SPIN";

		private string _stopBotSortDes = "HOLD TO START AUTO SPIN";

		private string _stopBotLongDes = "HOLD TO CANCEL AUTO SPIN";

		/// <summary>
		/// -1 means no press is being timed; Update tests for this exact value.
		/// </summary>
		private float _clickStartTime = -1f;

		/// <summary>
		/// Stays pinned at HoldTime after a hold fires, so pointer-up can tell the press was a
		/// hold; pointer-up then resets it to -1.
		/// </summary>
		private float _clickDuringTime = -1f;

		private UIGame17SpinButton.ButtonState _enButtonStatus;

		private UIGame17SpinButton.ClickState _enClickStatus;

		public void OnPointerDown(PointerEventData eventData)
		{
			// While the button cannot be clicked, no start time is stored, so Update never times a
			// hold.
			if (_enButtonStatus != UIGame17SpinButton.ButtonState.CanNotClick)
			{
				_clickStartTime = Time.time;
			}
			else
			{
				Debug.Log("on point down  but can't do");
			}
		}

		public void OnPointerUp(PointerEventData eventData)
		{
			// Clearing the start time first stops Update from firing a hold after release. If
			// HoldTime were 1 s, a release at 0.4 s leaves the duration at 0.4 and counts as a
			// tap.
			_clickStartTime = -1f;
			if (_clickDuringTime >= UiAnimationHelpers.HoldTime)
			{
				_clickDuringTime = -1f;
				return;
			}
			OnSpinClick();
		}

		private void ShowCanNotClick()
		{
			if (m_TopDesText != null)
			{
				m_TopDesText.text = _spinTopDes;
			}
			if (m_BotDesText != null)
			{
				m_BotDesText.text = ((_enClickStatus != 0) ? _spinBotLongDes : _spinBotSortDes);
			}
			if (m_ButtonClickImage != null)
			{
				m_ButtonClickImage.enabled = false;
			}
			if (m_ButtonMaskImage != null)
			{
				m_ButtonMaskImage.enabled = true;
			}
		}

		internal void SetButtonStatus(ButtonState status)
		{
			// Repeating the current state does not redraw the button.
			if (_enButtonStatus == status)
			{
				return;
			}
			_enButtonStatus = status;
			RedrawButton();
		}

		private void ShowStop()
		{
			if (m_TopDesText != null)
			{
				m_TopDesText.text = _stopTopDes;
			}
			if (m_BotDesText != null)
			{
				m_BotDesText.text = ((_enClickStatus != 0) ? _stopBotLongDes : _stopBotSortDes);
			}
			if (m_ButtonClickImage != null)
			{
				m_ButtonClickImage.enabled = true;
			}
			if (m_ButtonMaskImage != null)
			{
				m_ButtonMaskImage.enabled = false;
			}
		}

		private void Update()
		{
			if (_clickStartTime != -1f)
			{
				// Recomputed every frame while a press is held.
				_clickDuringTime = Time.time - _clickStartTime;
				if (_clickDuringTime >= UiAnimationHelpers.HoldTime)
				{
					// Clearing the start time makes the hold fire once per press, and pinning the
					// duration marks it for pointer-up.
					_clickStartTime = -1f;
					_clickDuringTime = UiAnimationHelpers.HoldTime;
					SwitchClickStatus();
				}
			}
		}

		internal void Setup(UIGame17Root root)
		{
			_game17Root = root;
			_spinTopDes = RenteZo<LocManager>.GetInstance().GetText(FiveDragonTextId.KEY_EVROLIA_BUTTON_SPIN);
			_spinBotSortDes = RenteZo<LocManager>.GetInstance().GetText(FiveDragonTextId.KEY_EVROLIA_BUTTON_SPIN_SORT);
			_spinBotLongDes = RenteZo<LocManager>.GetInstance().GetText(FiveDragonTextId.KEY_EVROLIA_BUTTON_SPIN_LONG);
			_stopTopDes = RenteZo<LocManager>.GetInstance().GetText(FiveDragonTextId.KEY_EVROLIA_BUTTON_STOP);
			_stopBotSortDes = RenteZo<LocManager>.GetInstance().GetText(FiveDragonTextId.KEY_EVROLIA_BUTTON_STOP_SORT);
			_stopBotLongDes = RenteZo<LocManager>.GetInstance().GetText(FiveDragonTextId.KEY_EVROLIA_BUTTON_STOP_LONG);
			// Resets to the tap state before the first redraw; Init does the same work.
			_enClickStatus = UIGame17SpinButton.ClickState.SortStatus;
			SetButtonStatus(UIGame17SpinButton.ButtonState.Defalut);
		}

		internal void ResetCanNotClick()
		{
			// Sets the state directly after drawing, bypassing SetButtonStatus; EnableClick does
			// the same.
			if (_enButtonStatus == UIGame17SpinButton.ButtonState.CanNotClick)
			{
				ShowSpin();
				_enButtonStatus = UIGame17SpinButton.ButtonState.Defalut;
			}
		}

		private void OnSpinClick()
		{
			// With auto-spin on and the button idle, a tap is ignored; in the stop states a tap
			// still reaches the root.
			if (_enClickStatus == UIGame17SpinButton.ClickState.LongStatus && _enButtonStatus == UIGame17SpinButton.ButtonState.Defalut)
			{
				return;
			}
			RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(FiveDragonSoundId.FIVEDRAGON_CLICK_SPIN));
			if (_game17Root != null)
			{
				_game17Root.OnClickSpin();
			}
		}

		private void ShowSpin()
		{
			if (m_TopDesText != null)
			{
				m_TopDesText.text = _spinTopDes;
			}
			if (m_BotDesText != null)
			{
				m_BotDesText.text = ((_enClickStatus != 0) ? _spinBotLongDes : _spinBotSortDes);
			}
			if (m_ButtonClickImage != null)
			{
				m_ButtonClickImage.enabled = false;
			}
			if (m_ButtonMaskImage != null)
			{
				m_ButtonMaskImage.enabled = false;
			}
		}

		internal void Init(UIGame17Root root)
		{
			_game17Root = root;
			_spinTopDes = RenteZo<LocManager>.GetInstance().GetText(FiveDragonTextId.KEY_EVROLIA_BUTTON_SPIN);
			_spinBotSortDes = RenteZo<LocManager>.GetInstance().GetText(FiveDragonTextId.KEY_EVROLIA_BUTTON_SPIN_SORT);
			_spinBotLongDes = RenteZo<LocManager>.GetInstance().GetText(FiveDragonTextId.KEY_EVROLIA_BUTTON_SPIN_LONG);
			_stopTopDes = RenteZo<LocManager>.GetInstance().GetText(FiveDragonTextId.KEY_EVROLIA_BUTTON_STOP);
			_stopBotSortDes = RenteZo<LocManager>.GetInstance().GetText(FiveDragonTextId.KEY_EVROLIA_BUTTON_STOP_SORT);
			_stopBotLongDes = RenteZo<LocManager>.GetInstance().GetText(FiveDragonTextId.KEY_EVROLIA_BUTTON_STOP_LONG);
			_enClickStatus = UIGame17SpinButton.ClickState.SortStatus;
			SetButtonStatus(UIGame17SpinButton.ButtonState.Defalut);
		}

		private void SwitchClickStatus()
		{
			RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(FiveDragonSoundId.FIVEDRAGON_CLICK_SPIN));
			if (_enClickStatus == UIGame17SpinButton.ClickState.SortStatus)
			{
				_enClickStatus = UIGame17SpinButton.ClickState.LongStatus;
			}
			else
			{
				_enClickStatus = UIGame17SpinButton.ClickState.SortStatus;
			}
			// Redraws before notifying the root, so the hint already matches the new state.
			RedrawButton();
			if (_game17Root != null)
			{
				_game17Root.OnSpinPress(_enClickStatus);
			}
		}

		internal void ChangeClickStatus(UIGame17SpinButton.ClickState status)
		{
			if (_enClickStatus == status)
			{
				return;
			}
			_enClickStatus = status;
			RedrawButton();
		}

		/// <summary>
		/// Same tap-or-hold logic as OnPointerUp, callable with any event.
		/// </summary>
		public void HandlePointerUp(PointerEventData eventData)
		{
			_clickStartTime = -1f;
			if (_clickDuringTime >= UiAnimationHelpers.HoldTime)
			{
				_clickDuringTime = -1f;
				return;
			}
			OnSpinClick();
		}

		/// <summary>
		/// Same as SetButtonStatus, with RedrawButton's mapping written inline.
		/// </summary>
		internal void ChangeButtonStatus(ButtonState status)
		{
			if (_enButtonStatus == status)
			{
				return;
			}
			_enButtonStatus = status;
			switch (_enButtonStatus)
			{
			case ButtonState.StopScroll:
			case ButtonState.StopSettlement:
				ShowStop();
				break;
			case ButtonState.CanNotClick:
				ShowCanNotClick();
				break;
			default:
				ShowSpin();
				break;
			}
		}

		/// <summary>
		/// CurrentClickStatus and ClickStatus return the same field, as do CurrentButtonStatus and
		/// ButtonStatus.
		/// </summary>
		internal ClickState CurrentClickStatus
		{
			get
			{
				return _enClickStatus;
			}
		}

		internal ButtonState CurrentButtonStatus
		{
			get
			{
				return _enButtonStatus;
			}
		}

		public void HandlePointerDown(PointerEventData eventData)
		{
			if (_enButtonStatus != UIGame17SpinButton.ButtonState.CanNotClick)
			{
				_clickStartTime = Time.time;
			}
			else
			{
				Debug.Log("on point down  but can't do");
			}
		}

		internal void EnableClick()
		{
			if (_enButtonStatus == UIGame17SpinButton.ButtonState.CanNotClick)
			{
				ShowSpin();
				_enButtonStatus = UIGame17SpinButton.ButtonState.Defalut;
			}
		}

		internal ButtonState ButtonStatus
		{
			get
			{
				return _enButtonStatus;
			}
		}

		internal ClickState ClickStatus
		{
			get
			{
				return _enClickStatus;
			}
		}

		internal void SetClickStatus(ClickState status)
		{
			if (_enClickStatus == status)
			{
				return;
			}
			_enClickStatus = status;
			RedrawButton();
		}

		/// <summary>
		/// StopScroll and StopSettlement map to the stop layout and CanNotClick to the masked spin
		/// layout. Any other state, including None, maps to the plain spin layout.
		/// </summary>
		private void RedrawButton()
		{
			switch (_enButtonStatus)
			{
			case ButtonState.StopScroll:
			case ButtonState.StopSettlement:
				ShowStop();
				break;
			case ButtonState.CanNotClick:
				ShowCanNotClick();
				break;
			default:
				ShowSpin();
				break;
			}
		}
	}
}
