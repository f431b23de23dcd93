/*
 * Fills in a reusable message dialog with a title, content and a button layout chosen by message
 * type, and stores a callback. Button handlers are attached in OnEnable and detached in OnDisable.
 * OK and the single OK button report OK to the callback, and Cancel reports CANCEL. The close
 * button plays the click sound and hides the page through UIManager without calling the callback.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;



public class UIMessageBoxPage : MonoBehaviour
{
    [SerializeField]
    private Button mCloseButton;
    [SerializeField]
    private Button mOkButton;
    [SerializeField]
    public Button mSingleOkButton;
    [SerializeField]
    private Button mCancelButton;
    [SerializeField]
    private Text mTitleText;
    [SerializeField]
    private Text mContentText;
    /// <summary>
    /// Receives OK or CANCEL from the button handlers. It may be null, in which case clicks only
    /// play the sound.
    /// </summary>
    public enMessageBoxCallBack mCallback;
    /// <summary>
    /// Each type toggles only the buttons named in its branch. A type that matches no branch leaves
    /// the buttons and localization components as the previous call left them.
    /// </summary>
    public void SetMsgBox(enMessageBoxType type, string title, string content, enMessageBoxCallBack callback)
    {
        mCallback = callback;
        mTitleText.text = title;
        mContentText.text = content;

        if (type == enMessageBoxType.enMessageBoxType_OK)
        {
            mOkButton.gameObject.SetActive(false);
            mCancelButton.gameObject.SetActive(false);
            mSingleOkButton.gameObject.SetActive(true);
        }
        else if (type == enMessageBoxType.enMessageBoxType_OKCANCEL)
        {
            mOkButton.gameObject.SetActive(true);
            // This re-enables the localization components that READ_CLOSE turns off, so the two
            // types can share the same buttons.
            mOkButton.GetComponentInChildren<UGUILocText>().enabled = true;
            mCancelButton.gameObject.SetActive(true);
            mCancelButton.GetComponentInChildren<UGUILocText>().enabled = true;
            mSingleOkButton.gameObject.SetActive(false);
        }
        else if (type == enMessageBoxType.enMessageBoxType_OK_NO_CLOSE)
        {
            mOkButton.gameObject.SetActive(false);
            mCancelButton.gameObject.SetActive(false);
            mSingleOkButton.gameObject.SetActive(true);
            // No branch here reactivates mCloseButton, so after an OK_NO_CLOSE call it stays
            // hidden for later calls on the same instance.
            mCloseButton.gameObject.SetActive(false);
        }
        else if (type == enMessageBoxType.enMessageBoxType_READ_CLOSE)
        {
            mOkButton.gameObject.SetActive(true);
            // The localization component is turned off while the button label is written directly
            // from LocManager text.
            mOkButton.GetComponentInChildren<UGUILocText>().enabled = false;
            mOkButton.GetComponentInChildren<Text>().text = RenteZo<LocManager>.GetInstance().GetText(GeneralTextId.KEY_UNREAD_MESSAGE_READ);
            mCancelButton.gameObject.SetActive(true);
            mCancelButton.GetComponentInChildren<UGUILocText>().enabled = false;
            mCancelButton.GetComponentInChildren<Text>().text = RenteZo<LocManager>.GetInstance().GetText(GeneralTextId.KEY_UNREAD_MESSAGE_CLOSE);
            mSingleOkButton.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Configures the buttons the same way SetMsgBox does, branch for branch.
    /// </summary>
    public void NonTweenSetMsgBox(enMessageBoxType type, string title, string content, enMessageBoxCallBack callback)
    {
        mCallback = callback;
        mTitleText.text = title;
        mContentText.text = content;

        if (type == enMessageBoxType.enMessageBoxType_OK)
        {
            mOkButton.gameObject.SetActive(false);
            mCancelButton.gameObject.SetActive(false);
            mSingleOkButton.gameObject.SetActive(true);
        }
        else if (type == enMessageBoxType.enMessageBoxType_OKCANCEL)
        {
            mOkButton.gameObject.SetActive(true);
            mOkButton.GetComponentInChildren<UGUILocText>().enabled = true;
            mCancelButton.gameObject.SetActive(true);
            mCancelButton.GetComponentInChildren<UGUILocText>().enabled = true;
            mSingleOkButton.gameObject.SetActive(false);
        }
        else if (type == enMessageBoxType.enMessageBoxType_OK_NO_CLOSE)
        {
            mOkButton.gameObject.SetActive(false);
            mCancelButton.gameObject.SetActive(false);
            mSingleOkButton.gameObject.SetActive(true);
            mCloseButton.gameObject.SetActive(false);
        }
        else if (type == enMessageBoxType.enMessageBoxType_READ_CLOSE)
        {
            mOkButton.gameObject.SetActive(true);
            mOkButton.GetComponentInChildren<UGUILocText>().enabled = false;
            mOkButton.GetComponentInChildren<Text>().text = RenteZo<LocManager>.GetInstance().GetText(GeneralTextId.KEY_UNREAD_MESSAGE_READ);
            mCancelButton.gameObject.SetActive(true);
            mCancelButton.GetComponentInChildren<UGUILocText>().enabled = false;
            mCancelButton.GetComponentInChildren<Text>().text = RenteZo<LocManager>.GetInstance().GetText(GeneralTextId.KEY_UNREAD_MESSAGE_CLOSE);
            mSingleOkButton.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Listeners are added here and removed in OnDisable, so repeated show and hide cycles do not
    /// stack duplicate handlers.
    /// </summary>
    void OnEnable()
    {
        mCloseButton.onClick.AddListener(CloseOnClick);
        mOkButton.onClick.AddListener(OKOnClick);
        mSingleOkButton.onClick.AddListener(SingleOkOnClick);
        mCancelButton.onClick.AddListener(CancelOnClick);
    }

    void OnDestroy()
    {
        mCloseButton = null;
        mOkButton = null;
        mSingleOkButton = null;
        mCancelButton = null;
        mTitleText = null;
        mContentText = null;
        mCallback = null;
    }

    /// <summary>
    /// Sets how the content text handles vertical overflow, for example Truncate or Overflow,
    /// without touching the buttons.
    /// </summary>
    public void RefreshMsgBox(VerticalWrapMode mode)
    {
        mContentText.verticalOverflow = mode;
    }

    /// <summary>
    /// Sets the content text's overflow mode, the same as RefreshMsgBox.
    /// </summary>
    public void NoTweenRefreshMsgBox(VerticalWrapMode mode)
    {
        mContentText.verticalOverflow = mode;
    }
    void Start()
    {

    }

    void OnDisable()
    {
        mCloseButton.onClick.RemoveListener(CloseOnClick);
        mOkButton.onClick.RemoveListener(OKOnClick);
        mSingleOkButton.onClick.RemoveListener(SingleOkOnClick);
        mCancelButton.onClick.RemoveListener(CancelOnClick);
    }

    /// <summary>
    /// Closing goes straight to UIManager.HidePage, so the callback never hears about a dismissal
    /// by the close button.
    /// </summary>
    private void CloseOnClick()
    {
        RenteZo<SoundManager>.GetInstance().Play_SE(CommonSound.CLICK);
        //动画播放完再执行
        UIManager.HidePage(UIManager.MessageBoxPagePath);
    }


    /// <summary>
    /// The page is not hidden here, so hiding after OK is left to whatever the callback does.
    /// </summary>
    private void OKOnClick()
    {
        RenteZo<SoundManager>.GetInstance().Play_SE(CommonSound.CLICK);
        if (mCallback != null)
        {
            mCallback(enMessageBoxCallBackEvent.OK);
        }
    }


    void CancelOnClick()
    {
        RenteZo<SoundManager>.GetInstance().Play_SE(CommonSound.CLICK);
        if (mCallback != null)
        {
            mCallback(enMessageBoxCallBackEvent.CANCEL);
        }
    }

    /// <summary>
    /// The single OK button reports the same OK event as the two-button OK.
    /// </summary>
    void SingleOkOnClick()
    {
        RenteZo<SoundManager>.GetInstance().Play_SE(CommonSound.CLICK);
        if (mCallback != null)
        {
            mCallback(enMessageBoxCallBackEvent.OK);
        }
    }
}
