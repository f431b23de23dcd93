/*
 * Shows a modal message box with a title, body text and a button layout picked by message type.
 * The chosen callback receives OK or CANCEL when those buttons are pressed. The close button
 * reports nothing to the callback and only asks the page manager to toggle this page. Button
 * listeners are attached on enable and detached on disable. OpenMessageBox and ShowMessageBox are
 * identical.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Game6
{
    public class UIGame6TishiPage : UIGame6DialogBase
    {
        [SerializeField] private Button mCloseButton;
        [SerializeField] private Button mOkButton;
        [SerializeField] public Button mSingleOkButton;
        [SerializeField] private Button mCancelButton;
        [SerializeField] private Text mTitleText;
        [SerializeField] private Text mContentText;
        /// <summary>
        /// This is replaced on every Open/ShowMessageBox call. While it is null, OK and Cancel
        /// clicks only play the click sound.
        /// </summary>
        public enMessageBoxCallBack mCallback;
        
        /// <summary>
        /// Pairing AddListener here with RemoveListener in OnDisable keeps exactly one listener per
        /// button across repeated hide and show cycles.
        /// </summary>
        private void OnEnable()
        {
            mCloseButton.onClick.AddListener(HandleCloseEvent);
            mOkButton.onClick.AddListener(HandleOkEvent);
            mSingleOkButton.onClick.AddListener(HandleSingleOkEvent);
            mCancelButton.onClick.AddListener(HandleCancelEvent);
        }

        /// <summary>
        /// The OK type shows the single OK and close buttons. OKCANCEL shows OK, Cancel and close.
        /// OK_NO_CLOSE shows only the single OK, so the box can't be dismissed with the close
        /// button. Any other type leaves the buttons as the previous call set them.
        /// </summary>
        public void OpenMessageBox(enMessageBoxType _msgBoxType, string title, string content, enMessageBoxCallBack _callback)
        {
            mCallback = _callback;
            mTitleText.text = title;
            mContentText.text = content;
            if (_msgBoxType == enMessageBoxType.enMessageBoxType_OK)
            {
                mOkButton.gameObject.SetActive(false);
                mCancelButton.gameObject.SetActive(false);
                mSingleOkButton.gameObject.SetActive(true);
                mCloseButton.gameObject.SetActive(true);
            }
            else if (_msgBoxType == enMessageBoxType.enMessageBoxType_OKCANCEL)
            {
                mOkButton.gameObject.SetActive(true);
                mCancelButton.gameObject.SetActive(true);
                mSingleOkButton.gameObject.SetActive(false);
                mCloseButton.gameObject.SetActive(true);
            }
            else if (_msgBoxType == enMessageBoxType.enMessageBoxType_OK_NO_CLOSE)
            {
                mOkButton.gameObject.SetActive(false);
                mCancelButton.gameObject.SetActive(false);
                mSingleOkButton.gameObject.SetActive(true);
                mCloseButton.gameObject.SetActive(false);
            }
        }
        
        /// <summary>
        /// This sends the same OK event as the two-button OK, so the callback cannot tell which OK
        /// button was pressed.
        /// </summary>
        private void HandleSingleOkEvent()
        {
            RenteZo<SoundManager>.GetInstance().Play_SE(CommonSound.CLICK);
            if (mCallback != null)
            {
                mCallback(enMessageBoxCallBackEvent.OK);
            }
        }
        
        /// <summary>
        /// No callback is invoked here, so code waiting on the callback gets no result when the
        /// user closes the box.
        /// </summary>
        private void HandleCloseEvent()
        {
            RenteZo<SoundManager>.GetInstance().Play_SE(CommonSound.CLICK);
            UIGame6PageMgr.OpenOrClosePage(UIGame6Config.S_GAME6_TISHIPAGE);
        }
        
        private void OnDisable()
        {
            mCloseButton.onClick.RemoveListener(HandleCloseEvent);
            mOkButton.onClick.RemoveListener(HandleOkEvent);
            mSingleOkButton.onClick.RemoveListener(HandleSingleOkEvent);
            mCancelButton.onClick.RemoveListener(HandleCancelEvent);
        }
        
        private void HandleCancelEvent()
        {
            RenteZo<SoundManager>.GetInstance().Play_SE(CommonSound.CLICK);
            if (mCallback != null)
            {
                mCallback(enMessageBoxCallBackEvent.CANCEL);
            }
        }
        
        /// <summary>
        /// Clearing mCallback stops the destroyed page from holding the delegate and its target.
        /// </summary>
        private void OnDestroy()
        {
            base.OnDestroy();

            mCloseButton = null;
            mOkButton = null;
            mSingleOkButton = null;
            mCancelButton = null;
            mTitleText = null;
            mContentText = null;
            mCallback = null;
        }

        /// <summary>
        /// This duplicates OpenMessageBox line for line, so any layout change has to be made in
        /// both methods.
        /// </summary>
        public void ShowMessageBox(enMessageBoxType _msgBoxType, string title, string content, enMessageBoxCallBack _callback)
        {
            mCallback = _callback;
            mTitleText.text = title;
            mContentText.text = content;
            if (_msgBoxType == enMessageBoxType.enMessageBoxType_OK)
            {
                mOkButton.gameObject.SetActive(false);
                mCancelButton.gameObject.SetActive(false);
                mSingleOkButton.gameObject.SetActive(true);
                mCloseButton.gameObject.SetActive(true);
            }
            else if (_msgBoxType == enMessageBoxType.enMessageBoxType_OKCANCEL)
            {
                mOkButton.gameObject.SetActive(true);
                mCancelButton.gameObject.SetActive(true);
                mSingleOkButton.gameObject.SetActive(false);
                mCloseButton.gameObject.SetActive(true);
            }
            else if (_msgBoxType == enMessageBoxType.enMessageBoxType_OK_NO_CLOSE)
            {
                mOkButton.gameObject.SetActive(false);
                mCancelButton.gameObject.SetActive(false);
                mSingleOkButton.gameObject.SetActive(true);
                mCloseButton.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Like the other OK and Cancel handlers, this only invokes the callback and leaves the
        /// page open.
        /// </summary>
        private void HandleOkEvent()
        {
            RenteZo<SoundManager>.GetInstance().Play_SE(CommonSound.CLICK);
            if (mCallback != null)
            {
                mCallback(enMessageBoxCallBackEvent.OK);
            }
        }

        void Start()
        {
            base.Start();
        }
    }
}
