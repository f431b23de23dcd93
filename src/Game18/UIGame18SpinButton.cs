/*
 * Drives a spin button from pointer events: a press records its start time, Update measures how
 * long it has been held, and the release decides between a tap and a completed hold. Taps go to
 * the root's OnClickSpinButton, and holds flip the click status, which is reported through
 * OnSpinButtonStatusChangeListener. Two pieces of state shape every draw: the button status picks
 * which captions and images are shown, and the click status picks the short or long bottom
 * caption. Init must run first, since it stores the root, loads the localized captions and draws
 * the idle look.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Game18
{
    /// <summary>
    /// Short taps spin or stop. A hold of at least UiAnimationHelpers.HoldTime seconds, timed in Update,
    /// toggles auto-spin.
    /// </summary>
    internal sealed class UIGame18SpinButton : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
    {
        /// <summary>
        /// The click image is shown only in the two stop statuses and the mask image only in
        /// CanNotClick; both are null-checked before every use, so either can be left unassigned.
        /// </summary>
        [SerializeField] private Image m_ButtonClickImage;
        [SerializeField] private Image m_ButtonMaskImage;
        [SerializeField] private Text m_TopDesText;
        [SerializeField] private Text m_BotDesText;
        /// <summary>
        /// Set by Init; while it is null, taps and holds still play the sound and redraw the look
        /// but notify nobody.
        /// </summary>
        private UIGame18Root _game17Root;
        private EnButtonStatus _enButtonStatus;
        private EnClickStatus _enClickStatus;
        /// <summary>
        /// These captions start with English text and are replaced by localized strings in Init.
        /// </summary>
        private string _spinTopDes = "SPIN";
        private string _stopTopDes = "STOP";
        private string _spinBotSortDes = "HOLD TO START AUTO SPIN";
        private string _spinBotLongDes = "HOLD TO CANCEL AUTO SPIN";
        private string _stopBotSortDes = "HOLD TO START AUTO SPIN";
        private string _stopBotLongDes = "HOLD TO CANCEL AUTO SPIN";
        /// <summary>
        /// -1 means no press is being timed; Update compares against it exactly, which holds
        /// because it is only ever assigned the literal.
        /// </summary>
        private float _clickStartTime = -1f;
        /// <summary>
        /// Elapsed time of the current press, pinned at HoldTime once a hold fires and set back to
        /// -1 when that hold is released.
        /// </summary>
        private float _clickDuringTime = -1f;

        public void OnPointerDown(PointerEventData eventData)
        {
            // A press while blocked is not timed, so Update never fires a hold for it, and its
            // release goes to DoButtonClick, which returns early.
            if (_enButtonStatus != EnButtonStatus.CanNotClick)
            {
                _clickStartTime = Time.time;
            }
            else
            {
                Debug.Log(GameSceneId.ColorText(4, "on point down  but can't do"));
            }
        }

        public void OnPointerUp(PointerEventData eventData)
        {
            _clickStartTime = -1f;
            // A hold that already toggled auto-spin leaves the duration at UiAnimationHelpers.HoldTime, so
            // this release does not also count as a tap. Only a press released before that
            // threshold spins or stops.
            if (_clickDuringTime < UiAnimationHelpers.HoldTime)
            {
                DoButtonClick();
            }
            else
            {
                _clickDuringTime = -1f;
            }
        }

        private void DoButtonClick()
        {
            // A tap does nothing while the button is blocked, nor while auto-spin is on and the
            // button is idle. Only another hold turns auto-spin off.
            if (_enButtonStatus == EnButtonStatus.CanNotClick || (_enClickStatus == EnClickStatus.LongStatus && _enButtonStatus == EnButtonStatus.Defalut))
            {
                return;
            }

            RenteZo<SoundManager>.GetInstance()
                .Play_SE(RenteZo<LocManager>.GetInstance()
                    .GetSoundName(CashCoveSoundId.CASHCOVE_CLICK_SPIN));
            if (_game17Root != null) _game17Root.OnClickSpinButton();
        }

        private void BtnClickAuto()
        {
            RenteZo<SoundManager>.GetInstance()
                .Play_SE(RenteZo<LocManager>.GetInstance()
                    .GetSoundName(CashCoveSoundId.CASHCOVE_CLICK_SPIN));
            // Each completed hold flips between short and long click status, redraws the captions
            // and reports the new value to the root.
            if (_enClickStatus == EnClickStatus.SortStatus)
            {
                SetClickStatus(EnClickStatus.LongStatus);
            }
            else
            {
                SetClickStatus(EnClickStatus.SortStatus);
            }

            if (_game17Root != null) _game17Root.OnSpinButtonStatusChangeListener(_enClickStatus);
        }

        private void Update()
        {
            // Example: for a press at Time.time 5.0 and a hold time h, each frame stores Time.time
            // - 5.0, and the first frame where that reaches h clears the start time, so the hold
            // fires once per press even if the finger stays down.
            if (_clickStartTime != -1f)
            {
                _clickDuringTime = Time.time - _clickStartTime;
                if (_clickDuringTime >= UiAnimationHelpers.HoldTime)
                {
                    _clickStartTime = -1f;
                    // OnPointerUp tests for this pinned value to swallow the release that follows
                    // a hold.
                    _clickDuringTime = UiAnimationHelpers.HoldTime;
                    BtnClickAuto();
                }
            }
        }

        internal void Init(UIGame18Root uiGameRoot)
        {
            _game17Root = uiGameRoot;
            _spinTopDes = RenteZo<LocManager>.GetInstance()
                .GetText(FiveDragonTextId.KEY_EVROLIA_BUTTON_SPIN);
            _spinBotSortDes = RenteZo<LocManager>.GetInstance()
                .GetText(FiveDragonTextId.KEY_EVROLIA_BUTTON_SPIN_SORT);
            _spinBotLongDes = RenteZo<LocManager>.GetInstance()
                .GetText(FiveDragonTextId.KEY_EVROLIA_BUTTON_SPIN_LONG);
            _stopTopDes = RenteZo<LocManager>.GetInstance()
                .GetText(FiveDragonTextId.KEY_EVROLIA_BUTTON_STOP);
            _stopBotSortDes = RenteZo<LocManager>.GetInstance()
                .GetText(FiveDragonTextId.KEY_EVROLIA_BUTTON_STOP_SORT);
            _stopBotLongDes = RenteZo<LocManager>.GetInstance()
                .GetText(FiveDragonTextId.KEY_EVROLIA_BUTTON_STOP_LONG);
            // Assigned directly rather than through SetClickStatus, so nothing is redrawn here;
            // the call below draws. On the first Init the status is still None, so the Defalut
            // look is drawn, while a later Init made when the status is already Defalut does not
            // redraw.
            _enClickStatus = EnClickStatus.SortStatus;
            ReSetButtonStatus(EnButtonStatus.Defalut);
        }

        internal void FromStopStatusToDefault()
        {
            // Acts only when blocked: it draws the idle look and sets the field directly, so
            // StopScroll and StopSettlement are left as they are.
            if (_enButtonStatus == EnButtonStatus.CanNotClick)
            {
                DefaultButtonStatus();
                _enButtonStatus = EnButtonStatus.Defalut;
            }
        }

        internal void SetClickStatus(EnClickStatus enClickStatus)
        {
            // The same value leaves nothing to redraw, although BtnClickAuto still reports to the
            // root afterwards.
            if (_enClickStatus == enClickStatus)
            {
                return;
            }

            _enClickStatus = enClickStatus;
            // Going through None gets past the same-status guard of ReSetButtonStatus, so the
            // current look is drawn again with the new bottom caption.
            EnButtonStatus enButtonStatus = _enButtonStatus;
            _enButtonStatus = EnButtonStatus.None;
            ReSetButtonStatus(enButtonStatus);
        }

        /// <summary>
        /// Blocked look: spin captions, with the mask image over the button and the click image
        /// hidden.
        /// </summary>
        private void CanNotClickButtonStatus()
        {
            if (m_TopDesText != null)
            {
                m_TopDesText.text = _spinTopDes;
            }

            if (m_BotDesText != null)
            {
                m_BotDesText.text = _enClickStatus == EnClickStatus.SortStatus ? _spinBotSortDes : _spinBotLongDes;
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

        /// <summary>
        /// Shared by StopScroll and StopSettlement: stop captions, with the click image shown and
        /// the mask hidden.
        /// </summary>
        private void SettlementButtonStatus()
        {
            if (m_TopDesText != null)
            {
                m_TopDesText.text = _stopTopDes;
            }

            if (m_BotDesText != null)
            {
                m_BotDesText.text = _enClickStatus == EnClickStatus.SortStatus ? _stopBotSortDes : _stopBotLongDes;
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

        /// <summary>
        /// Idle look: spin captions, with both images hidden.
        /// </summary>
        private void DefaultButtonStatus()
        {
            if (m_TopDesText != null)
            {
                m_TopDesText.text = _spinTopDes;
            }

            if (m_BotDesText != null)
            {
                m_BotDesText.text = _enClickStatus == EnClickStatus.SortStatus ? _spinBotSortDes : _spinBotLongDes;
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

        internal void ReSetButtonStatus(EnButtonStatus enButtonStatus)
        {
            // Calling with the current status is a no-op, which is why SetClickStatus steps
            // through None to force a redraw.
            if (_enButtonStatus == enButtonStatus)
            {
                return;
            }

            _enButtonStatus = enButtonStatus;
            switch (_enButtonStatus)
            {
                case EnButtonStatus.StopScroll:
                case EnButtonStatus.StopSettlement:
                    SettlementButtonStatus();
                    break;
                case EnButtonStatus.CanNotClick:
                    CanNotClickButtonStatus();
                    break;
                case EnButtonStatus.Defalut:
                // None and any unlisted value fall through to the idle look.
                default:
                    DefaultButtonStatus();
                    break;
            }
        }

        /// <summary>
        /// These are read-only views; the status changes only through ReSetButtonStatus,
        /// SetClickStatus, FromStopStatusToDefault and Init.
        /// </summary>
        internal EnButtonStatus ButtonStatus
        {
            get { return _enButtonStatus; }
        }

        internal EnClickStatus ClickStatus
        {
            get { return _enClickStatus; }
        }

        internal enum EnButtonStatus
        {
            /// <summary>
            /// None is the zero value a fresh component starts with, and the brief state
            /// SetClickStatus uses to force a redraw.
            /// </summary>
            None = 0,
            Defalut = 1,
            StopScroll = 2,
            StopSettlement = 3,
            CanNotClick = 4
        }

        internal enum EnClickStatus
        {
            /// <summary>
            /// SortStatus picks the first caption of each bottom pair and LongStatus the second;
            /// DoButtonClick ignores taps in LongStatus while the button is idle.
            /// </summary>
            SortStatus = 0,
            LongStatus = 1
        }
    }
}
