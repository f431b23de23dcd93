/*
 * Lets the player write a mail with a title and a body, then either send it through
 * LobbyManager.ReqSendMail or close the page. Sending checks the title first and then the body.
 * The first field that is empty or only whitespace produces a localized tip in the tips page
 * instead of a request. Button listeners are attached in OnEnable and removed in OnDisable.
 */
using System;
using UnityEngine.UI;
using UnityEngine;

public class UISendMailPage : MonoBehaviour
{
    [SerializeField]
    private Button mBackButton;
    [SerializeField]
    private Button mSendButton;
    [SerializeField]
    private InputField mTitleInputField;
    [SerializeField]
    private InputField mContentField;

    /// <summary>
    /// Returns false for null, empty or whitespace-only text; for example, "   " trims to length 0.
    /// </summary>
    private bool IsCorrectString(string text)
    {
        if (text == null) { return false; }
        if (text.Trim().Length < 1) { return false; }
        return true;
    }

    void OnDestroy()
    {
        mBackButton = null;
        mSendButton = null;
        mTitleInputField = null;
        mContentField = null;
    }

    void OnButtonSend()
    {
        SoundManager.GetInstance().Play_SE(CommonSound.CLICK);
        string tip_info = null;
        // Because of the else-if order, only the title tip is shown when both fields are blank.
        if (!IsCorrectString(mTitleInputField.text))
        {
            tip_info = LocManager.GetInstance().GetText(GeneralTextId.KEY_MAIL_INSERT_MESSAGE_TITLE_NOT_NULL);
        }
        else if (!IsCorrectString(mContentField.text))
        {
            tip_info = LocManager.GetInstance().GetText(GeneralTextId.KEY_MAIL_INSERT_MESSAGE_MESSAGE_NOT_NULL);
        }
        if (tip_info == null)
        {
            // Both parts are trimmed before sending, so surrounding spaces in the fields are
            // dropped.
            LobbyManager.GetInstance().ReqSendMail(mTitleInputField.text.Trim(), mContentField.text.Trim());
        }
        else
        {
            GameObject popup_page_obj = UIManager.ShowPage(UIManager.TipsPagePath, false);
            if (popup_page_obj != null)
            {
                UITipsPage tips_page = popup_page_obj.GetComponent<UITipsPage>();
                if (tips_page != null)
                {
                    // The tip appears only if both the page object and its UITipsPage component
                    // are found; otherwise nothing is shown.
                    tips_page.OpenTipsPage(tip_info, 1);
                }
            }
        }
        Debug.Log("发送邮件");
    }


    void OnDisable()
    {
        mBackButton.onClick.RemoveListener(OnButtonBack);
        mSendButton.onClick.RemoveListener(OnButtonSend);
    }

    // Use this for initialization
    void Start()
    {

    }

    public void SetMailTitle(string title)
    {
        mTitleInputField.text = title;
    }

    void OnButtonBack()
    {
        Debug.Log("关闭发送邮件");
        SoundManager.GetInstance().Play_SE(CommonSound.CLOSE);
        UIManager.HidePage(UIManager.SendMailPagePath);
    }

    void OnEnable()
    {
        mBackButton.onClick.AddListener(OnButtonBack);
        mSendButton.onClick.AddListener(OnButtonSend);
    }

    /// <summary>
    /// The mail this one answers; the mail pages open a new mail (empty) each time.
    /// </summary>
    private string mReplyMailId = string.Empty;

    /// <summary>
    /// Only stores the id in mReplyMailId.
    /// </summary>
    public void SetMessageToBeReplyId(string mailId)
    {
        mReplyMailId = mailId;
    }
}
