/*
 * Drives a slot-machine spin button that tells a short tap from a long hold and shows the look
 * that fits the game's state. Pointer down starts a timer that Update checks each frame; if the
 * hold reaches GameConst.LongPressTime, the auto-spin mode flips and the root is told, and the
 * release that follows is swallowed. A shorter release counts as a tap and asks the root to spin.
 * The button state and the click mode together decide which images are active and which bottom
 * label is shown.
 */
using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

namespace Game20
{
    /// <summary>
    /// Init must run before use, since it loads the label texts, sets the root and draws the first
    /// state.
    /// </summary>
    internal sealed class UIGame20SpinButton : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
    {
        /// <summary>
        /// None is the field's value before Init, and ChangeClickStatus uses it briefly to force a
        /// redraw.
        /// </summary>
        internal enum ButtonStatus
        {
            None = 0,       //當前沒有狀態
            Defalut,        //預設狀態
            StopScroll,     //停止捲動中
            StopSettlement, //停止Win結算
            CanNotClick     //不可點擊
        }

        /// <summary>
        /// SortStatus is normal tapping; LongStatus is the auto-spin mode entered by a long hold,
        /// and it picks the "cancel" labels.
        /// </summary>
        internal enum ClickStatus
        {
            SortStatus,
            LongStatus
        }

        [HeaderAttribute("Image in Button")]
        [SerializeField]
        private Image m_ButtonSpinUpImg;        //按鈕平常時狀態
        [SerializeField]
        private Image m_ButtonSpinDownImg;      //按鈕按下狀態
        [SerializeField]
        private Image m_ButtonStopUpImg;        //按鈕平常時狀態(STOP)
        [SerializeField]
        private Image m_ButtonStopDownImg;      //按鈕按下狀態(STOP)

        [HeaderAttribute("Text in Button")]
        [SerializeField]
        private Text m_TopDesText;              //按鈕上半部文字
        [SerializeField]
        private Text m_BotDesText;              //按鈕下半部文字

        /// <summary>
        /// These English defaults only last until Init replaces them with localized text.
        /// </summary>
        private String _spinTopDes = "SPIN";
        private String _stopTopDes = "STOP";
        private String _spinBotSortDes = "HOLD TO START AUTO SPIN";
        private String _spinBotLongDes = "HOLD TO CANCEL AUTO SPIN";
        private String _stopBotSortDes = "HOLD TO START AUTO SPIN";
        private String _stopBotLongDes = "HOLD TO CANCEL AUTO SPIN";

        [HeaderAttribute("Color")]
        [SerializeField]
        private Color m_BtnUnLimitCol = Color.white;
        /// <summary>
        /// White at alpha 110/255, about 43% opacity, tints the spin image while the button can't
        /// be clicked.
        /// </summary>
        [SerializeField]
        private Color m_BtnLimitCol = new Color(1.0f,1.0f,1.0f,110.0f/255.0f);
       
        private UIGame20Root _game17Root;

        /// <summary>
        /// -1 means no press is being timed; AutoPressButton checks for exactly this value.
        /// </summary>
        private float _clickStartTime = -1;
        private float _clickDuringTime = -1;

        private ButtonStatus _enButtonStatus;
        private ClickStatus _enClickStatus;

        void Update()
        {
            AutoPressButton();
        }

        //初始化按鈕
        internal void Init(UIGame20Root root)
        {
            _game17Root = root;

            _spinTopDes = RenteZo<LocManager>.GetInstance().GetText(FiveDragonTextId.KEY_EVROLIA_BUTTON_SPIN);
            _spinBotSortDes = RenteZo<LocManager>.GetInstance().GetText(FiveDragonTextId.KEY_EVROLIA_BUTTON_SPIN_SORT);
            _spinBotLongDes = RenteZo<LocManager>.GetInstance().GetText(FiveDragonTextId.KEY_EVROLIA_BUTTON_SPIN_LONG);

            _stopTopDes = RenteZo<LocManager>.GetInstance().GetText(FiveDragonTextId.KEY_EVROLIA_BUTTON_STOP);
            _stopBotSortDes = RenteZo<LocManager>.GetInstance().GetText(FiveDragonTextId.KEY_EVROLIA_BUTTON_STOP_SORT);
            _stopBotLongDes = RenteZo<LocManager>.GetInstance().GetText(FiveDragonTextId.KEY_EVROLIA_BUTTON_STOP_LONG);


            // Set before the first ChangeButtonStatus so the label drawn there is the tap-mode
            // one.
            _enClickStatus = ClickStatus.SortStatus;

            //預設狀態
            ChangeButtonStatus(ButtonStatus.Defalut);

            //還原
            IsChangeUpImage(false);
        }

        //不可點擊時 恢復為預設狀態
        internal void EnableButton()
        {
            // Only the CanNotClick state is lifted; any other state is left as it is.
            if (_enButtonStatus == ButtonStatus.CanNotClick)
            {
                ChangeButtonStatus(ButtonStatus.Defalut);
                IsChangeUpImage(false);
            }
        }

        //改變按鈕的點擊狀態
        internal void ChangeClickStatus(ClickStatus status)
        {
            if (_enClickStatus == status)
                return;

            _enClickStatus = status;

            ButtonStatus current = _enButtonStatus;
            // ChangeButtonStatus returns early when the state is unchanged, so clearing the field
            // to None makes it redraw the same state with the new mode's label.
            _enButtonStatus = ButtonStatus.None;
            ChangeButtonStatus(current);
        }

        //改變按鈕的顯示文字，狀態
        internal void ChangeButtonStatus(ButtonStatus status)
        {
            if (_enButtonStatus == status)
                return;

            _enButtonStatus = status;

            // Everything is hidden and cleared first, so each state method only has to turn on its
            // own pair of images and set its text.
            initUI();
            
            switch (_enButtonStatus)
            {
                case ButtonStatus.StopScroll:
                case ButtonStatus.StopSettlement:
                    StopButtonStatus();     //設定為停止狀態
                    break;
                case ButtonStatus.CanNotClick:
                    CanNotClickButtonStatus();  //設定為不可點擊
                    break;

                case ButtonStatus.Defalut:
                // None also falls through to the spin look.
                default:
                    SpinButtonStatus();     //設定為Spin狀態
                    break;
            }
            
        }


        //重置按鈕UI
        void initUI()
        {
            //Text
            if (m_TopDesText != null)
                m_TopDesText.text = string.Empty;

            if (m_BotDesText != null)
                m_BotDesText.text = string.Empty;

            //Button
            if (m_ButtonSpinUpImg != null)
            {
                m_ButtonSpinUpImg.gameObject.SetActive(false);
                // The tint from CanNotClickButtonStatus is undone here, so a disabled look never
                // carries over into another state.
                m_ButtonSpinUpImg.color = m_BtnUnLimitCol;
            }
            if (m_ButtonSpinDownImg != null)
                m_ButtonSpinDownImg.gameObject.SetActive(false);

            if (m_ButtonStopUpImg != null)
                m_ButtonStopUpImg.gameObject.SetActive(false);
            if (m_ButtonStopDownImg != null)
                m_ButtonStopDownImg.gameObject.SetActive(false);
        }

        //Spin介面
        void SpinButtonStatus()
        {
            if (m_TopDesText != null)
                m_TopDesText.text = string.Empty;
            if (m_BotDesText != null)
                m_BotDesText.text = (_enClickStatus==ClickStatus.SortStatus)?_spinBotSortDes:_spinBotLongDes;
           
            if (m_ButtonSpinUpImg != null)
                m_ButtonSpinUpImg.gameObject.SetActive(true);
            if (m_ButtonSpinDownImg != null)
                m_ButtonSpinDownImg.gameObject.SetActive(true);
        }

        //Stop介面
        void StopButtonStatus()
        {
            if (m_TopDesText != null)
                m_TopDesText.text = string.Empty;

            if (m_BotDesText != null)
               m_BotDesText.text = (_enClickStatus == ClickStatus.SortStatus) ? _stopBotSortDes : _stopBotLongDes;

            if (m_ButtonStopUpImg != null)
                m_ButtonStopUpImg.gameObject.SetActive(true);
            if (m_ButtonStopDownImg != null)
                m_ButtonStopDownImg.gameObject.SetActive(true);
        }

        //不可點擊的按鈕介面
        void CanNotClickButtonStatus()
        {
            if (m_TopDesText != null)
                m_TopDesText.text = string.Empty;

            if (m_BotDesText != null)
                m_BotDesText.text = (_enClickStatus == ClickStatus.SortStatus) ? _spinBotSortDes : _spinBotLongDes;

            if (m_ButtonSpinUpImg != null)
            {
                m_ButtonSpinUpImg.gameObject.SetActive(true);
                // The disabled look reuses the spin images, showing that it is not clickable only
                // through this dimmed colour.
                m_ButtonSpinUpImg.color = m_BtnLimitCol;
            }
            if (m_ButtonSpinDownImg != null)
                m_ButtonSpinDownImg.gameObject.SetActive(true);
        }

        //改變按鈕頂上圖片
        //isDown:true 按下狀態, false 平常狀態
        void IsChangeUpImage(bool isDown)
        {
            // This switches each image's enabled flag, not its GameObject, so it picks which image
            // of the pair initUI and the state methods have made active is drawn, pressed or
            // resting.
            if (m_ButtonSpinUpImg != null)
                m_ButtonSpinUpImg.enabled = !isDown;
            if(m_ButtonSpinDownImg!=null)
                m_ButtonSpinDownImg.enabled = isDown;

            if (m_ButtonStopUpImg != null)
                m_ButtonStopUpImg.enabled = !isDown;
            if (m_ButtonStopDownImg != null)
                m_ButtonStopDownImg.enabled = isDown;
        }
        
        public void OnPointerDown(PointerEventData eventData)
        {
            // A disabled button starts no timer and keeps its resting image; the release still
            // arrives, but SpinClick ignores it.
            if (_enButtonStatus == ButtonStatus.CanNotClick)
            {
                Debug.Log("on point down  but can't do");
                return;
            }

            // Update measures the hold from this moment through AutoPressButton.
            _clickStartTime = Time.time;

            IsChangeUpImage(true);
        }

        public void OnPointerUp(PointerEventData eventData)
        {
             _clickStartTime = -1.0f;

            // A hold that has already fired AutoSpin leaves the duration at exactly LongPressTime,
            // so this branch eats the release and resets it rather than also spinning.
            if (_clickDuringTime >= GameConst.LongPressTime)
            {
                //已經自動Spin了
                _clickDuringTime = -1;
            }
            else
            {
                // Any shorter press counts as a tap; the duration left from the last Update is
                // below the limit.
                SpinClick();
            }
                

            IsChangeUpImage(false);
        }
        
        //長按觸發事件
        void AutoPressButton()
        {
            //計時中
            if (_clickStartTime != -1.0f)
            {
                // For example, with a press at 10.0 s and a long-press time of 1.0 s, the first
                // frame at 11.0 s or later fires AutoSpin, while a release at 10.6 s gives a tap.
                _clickDuringTime = Time.time - _clickStartTime;
                if (_clickDuringTime >= GameConst.LongPressTime)
                {
                    _clickStartTime = -1.0f;
                    // Clearing the start time stops further firing during the same hold, and
                    // clamping the duration lets OnPointerUp recognise the hold as used.
                    _clickDuringTime = GameConst.LongPressTime;

                    //長按觸發事件
                    AutoSpin();

                }
            }
        }

        //點擊Spin按鈕 事件
        void SpinClick()
        {
            // A tap on the disabled button does nothing, nor in auto-spin mode while the button is
            // in its default state; taps still go through in the stop states.
            if (_enButtonStatus == ButtonStatus.CanNotClick || (_enClickStatus == ClickStatus.LongStatus && _enButtonStatus == ButtonStatus.Defalut))
                return;

            // The click sound plays only after the checks above pass, so ignored taps make no
            // sound.
            RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(SDDeluxeSoundId.SDDELUXE_CLICK_SPIN));
          
            // The root may be unset if Init was never called; the tap then only plays the sound.
            if(_game17Root!=null)
                _game17Root.OnClickSpin();

        }

        //長按Spin按鈕 事件
        void AutoSpin()
        {
            //切換 長按或是短按事件
            RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(SDDeluxeSoundId.SDDELUXE_CLICK_SPIN));

            // Each long hold flips the mode, so one hold turns auto-spin on and the next one turns
            // it off.
            if (_enClickStatus == ClickStatus.SortStatus)
                _enClickStatus = ClickStatus.LongStatus;
            else
                _enClickStatus = ClickStatus.SortStatus;

            // The new mode goes only to the root here; the label shown stays the same until
            // ChangeClickStatus or ChangeButtonStatus redraws it.
            if(_game17Root!=null)
                _game17Root.OnSetSpinTouchStatus(_enClickStatus);
            
        }


        internal ButtonStatus GetButtonStatus()
        {
            return _enButtonStatus;
        }

        internal ClickStatus GetButtonSpinType()
        {
            return _enClickStatus;
        }
    }
}
