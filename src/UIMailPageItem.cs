/*
 * One row in the mailbox list, created by UIMailPage and filled through SetMail, which stores the
 * mail, the owning page and whether the mail came from the inbox. Clicking the row asks the page
 * to open the mail. The two small buttons send read or delete requests directly; the page handles
 * the replies and then calls OnMailAlread or destroys the row.
 */
using ClientProto;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class UIMailPageItem : MonoBehaviour
{
    
	public UIMailPageItem ()
	{
	}

    [SerializeField] Button mButton;
    [SerializeField] Text mContentDesText;
    [SerializeField] Text mDateDesText;
    [SerializeField] Button mDelButton;
    [SerializeField] Button mReadButton;
    [SerializeField] Image mRedImage;
    UIMailPage mMailPage;
    MailItem mMail;
    bool mIsInBox;


    void OnEnable()
    {
        mButton.onClick.AddListener(OnClickAction);
        mDelButton.onClick.AddListener(OnReadMailAction);
        mReadButton.onClick.AddListener(OnReadAlreadyAciton);
    }


    void OnDisable()
    {
        mButton.onClick.RemoveListener(OnClickAction);
        mDelButton.onClick.RemoveListener(OnReadMailAction);
        mReadButton.onClick.RemoveListener(OnReadAlreadyAciton);
    }

    /// <summary>
    /// Example: an unread inbox mail passes true, so the page sends a read request; a read mail or
    /// any outbox mail passes false and only opens the panel.
    /// </summary>
    void OnClickAction()
    {
        mMailPage.OnReadMail(mMail, !mMail.isReaded && mIsInBox);
    }

    
	// Use this for initialization
	void Start () {
		
	}
	
    void OnDestroy()
    {
        mButton = null;
        mContentDesText = null;
        mDateDesText = null;
        mDelButton = null;
        mReadButton = null;
    }

    /// <summary>
    /// The page uses this to match server replies to rows; it needs SetMail to have run first.
    /// </summary>
    public string GetMailId()
    {
        return mMail.mailid;
    }

    public void SetMail(MailItem mail, UIMailPage page, bool inbox)
    {
        // The mark-read button is hidden again every time a row is filled.
        mReadButton.gameObject.SetActive(false);
        mMail = mail;
        mMailPage = page;
        mIsInBox = inbox;

        mContentDesText.text = mail.title;
        mDateDesText.text = mail.date;

        // The red dot shows only for unread inbox mail; outbox rows never show it.
        if (mail.isReaded || !inbox)
        {
            mRedImage.gameObject.SetActive(false);
        }
        else
        {
            mRedImage.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// 点击某个邮件以后邮件已读
    /// </summary>
    public void OnMailAlread()
    {
        // Updates the row's own copy, so a later click passes false and sends no second read
        // request.
        mMail.isReaded = true;
        mRedImage.gameObject.SetActive(false);
    }
    /// <summary>
    /// 点击了某个邮件已读box
    /// </summary>
    void OnReadAlreadyAciton()
    {
        // Same command 40 the page sends with isRead true; the page's packet handler processes the
        // reply and hides this wait overlay.
        UIManager.ShowPage(UIManager.WaitTipsPage_PATH, false);
        CS_CMD_READ_MAIL msg = new CS_CMD_READ_MAIL();
        msg.cmd = 40;
        msg.body = new CS_CMD_READ_MAIL_body();
        msg.body.isRead = true;
        msg.body.mailId = mMail.mailid;
        string data = JsonUtility.ToJson(msg);
        NetManager.Send(data, false);
    }
    /// <summary>
    /// 点击了某个邮件删除box
    /// </summary>
    void OnReadMailAction()
    {
        // isRead false makes the page's handler treat the reply as a delete and destroy this row.
        UIManager.ShowPage(UIManager.WaitTipsPage_PATH, false);
        CS_CMD_READ_MAIL msg = new CS_CMD_READ_MAIL();
        msg.cmd = 40;
        msg.body = new CS_CMD_READ_MAIL_body();
        msg.body.isRead = false;
        msg.body.mailId = mMail.mailid;
        string data = JsonUtility.ToJson(msg);
        NetManager.Send(data, false);
    }

}
