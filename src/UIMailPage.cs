/*
 * Drives the mailbox screen: inbox and outbox tabs, a list of mail rows and an inline read panel.
 * A tab click sends a query request and clears the list at once, and the query response rebuilds
 * the rows from a prefab, each row keeping a reference back to this page. Opening a row shows the
 * read panel and, for unread inbox mail, sends a read request; deleting sends the same request
 * with isRead false. Server responses arrive through handlers that are registered in OnEnable and
 * removed in OnDisable, so the page reacts to them only while it is active.
 */
using ClientProto;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

//  收信箱  发信箱
public class UIMailPage : MonoBehaviour
{
    public UIMailPage()
    {
    }

    /// <summary>
    /// Which box the list currently shows; it is reused to reload the same box after a mail has
    /// been sent.
    /// </summary>
    bool mSelectedInbox = true;
    [SerializeField] Button mBackButton;
    [SerializeField] Button mInboxButton;
    [SerializeField] Button mOutboxButton;
    [SerializeField] Button mSendButton;
    [SerializeField] GameObject mRootObject;
    [SerializeField] GameObject mMailItemPrefab;

    [SerializeField] Image mInboxImage;
    [SerializeField] Image mOutboxImage;
    [SerializeField] Sprite mSelectSprite;
    [SerializeField] Sprite mUnSelectSprite;


    /// <summary>
    /// Inline panel filled by OnReadMail(MailItem, bool) and hidden again by the close, reply and
    /// delete actions.
    /// </summary>
    [SerializeField] GameObject mReadPage;

    [SerializeField] Text mReadPageTitle;
    [SerializeField] Text mReadPageDate;
    [SerializeField] Text mReadPageContent;
    [SerializeField] Button mReadPageDeleteBtn;
    [SerializeField] Button mReadPageReplyBtn;
    [SerializeField] Button mReadPageCloseBtn;

    /// <summary>
    /// Mail currently shown in the read panel; it is set each time the panel opens, and OnDelMail
    /// takes its mailid from here.
    /// </summary>
    MailItem mNowReadMail;

    void OnBack()
    {
        UnityEngine.Debug.Log("关闭邮件");
        SoundManager.GetInstance().Play_SE(CommonSound.CLOSE);
        UIManager.HidePage(UIManager.MailPagePath);
    }

    /// <summary>
    /// The highlight sprites are swapped before querying, so the chosen tab shows as selected while
    /// the wait overlay is up.
    /// </summary>
    void OnInbox()
    {
        Debug.Log("收信箱");
        SoundManager.GetInstance().Play_SE(CommonSound.CLICK);
        mSelectedInbox = true;
        mInboxImage.sprite = mSelectSprite;
        mOutboxImage.sprite = mUnSelectSprite;
        OnQueryMail(mSelectedInbox);
    }

    void OnOutbox()
    {
        SoundManager.GetInstance().Play_SE(CommonSound.CLICK);
        Debug.Log("发信箱");
        mSelectedInbox = false;
        mInboxImage.sprite = mUnSelectSprite;
        mOutboxImage.sprite = mSelectSprite;
        OnQueryMail(mSelectedInbox);
    }

    /// <summary>
    /// Public entry point for reloading; it sets the inbox highlight sprites but queries whichever
    /// box mSelectedInbox names.
    /// </summary>
    public void OnRefreshMail()
    {
        mInboxImage.sprite = mSelectSprite;
        mOutboxImage.sprite = mUnSelectSprite;
        OnQueryMail(mSelectedInbox);
    }

    void Start()
    {

    }

    void OnDestroy()
    {
        mBackButton = null;
        mInboxButton = null;
        mOutboxButton = null;
        mSendButton = null;
        mRootObject = null;
        mMailItemPrefab = null;

        mInboxImage = null;
        mOutboxImage = null;
        mSelectSprite = null;
        mUnSelectSprite = null;
    }

    /// <summary>
    /// Request half of the query, answered through OnQueryMail(NetPkgMsg), which also hides the
    /// wait overlay shown here.
    /// </summary>
    void OnQueryMail(bool isInbox)
    {
        UIManager.ShowPage(UIManager.WaitTipsPage_PATH, false);
        CS_CMD_QUERY_MAILBOX msg = new CS_CMD_QUERY_MAILBOX();
        msg.cmd = 39;
        msg.body = new CS_CMD_QUERY_MAILBOX_body();
        msg.body.isInBox = isInbox;
        string data = JsonUtility.ToJson(msg);
        NetManager.Send(data, false);
        // Old rows are cleared as soon as the request is sent, not when the reply arrives, so the
        // list stays empty while waiting; Unity defers the actual Destroy to the end of the frame.
        CleanMail();
    }

    /// <summary>
    /// Command 40 serves both marking as read (isRead true) and deleting (isRead false);
    /// OnReadMail(NetPkgMsg) branches on the same flag in the reply.
    /// </summary>
    void OnReadMail(string id, bool isRead)
    {
        CS_CMD_READ_MAIL msg = new CS_CMD_READ_MAIL();
        msg.cmd = 40;
        msg.body = new CS_CMD_READ_MAIL_body();
        msg.body.isRead = isRead;
        msg.body.mailId = id;
        string data = JsonUtility.ToJson(msg);
        NetManager.Send(data, false);
    }

    /// <summary>
    /// Opens the compose page with an empty reply id; OnReplyMail goes through this same path.
    /// </summary>
    void OnSendMail()
    {
        SoundManager.GetInstance().Play_SE(CommonSound.CLICK);
        Debug.Log("发送");
        GameObject g = UIManager.ShowPage(UIManager.SendMailPagePath, false);
        if (g != null)
        {
            UISendMailPage page = g.GetComponent<UISendMailPage>();
            if (page != null)
            {
                page.SetMessageToBeReplyId("");
            }
        }
    }

    /// <summary>
    /// Children are walked from the last index down, so the indices still to be visited stay valid
    /// while rows are destroyed.
    /// </summary>
    void CleanMail()
    {
        for (int i = mRootObject.transform.childCount - 1; i >= 0; --i)
        {
            Destroy(mRootObject.transform.GetChild(i).gameObject);
        }
    }

    /// <summary>
    /// Query response handler. A null packet only hides the overlay, which leaves the list empty.
    /// Each row is parented under mRootObject, and its scale and position are reset afterwards
    /// because SetParent keeps the world transform by default. The row gets the box flag from the
    /// reply, not from mSelectedInbox.
    /// </summary>
    void OnQueryMail(NetPkgMsg packet)
    {
        UIManager.HidePage(UIManager.WaitTipsPage_PATH);
        if (packet != null)
        {
            var msg = packet.Parse<SC_CMD_QUERY_MAILBOX>();

            Debug.LogError("queryMail:" + msg.body.mailList.Length);

            GameObject mailItem = null;
            for (int i = 0; i < msg.body.mailList.Length; ++i)
            {
                mailItem = GameObject.Instantiate(mMailItemPrefab);
                mailItem.SetActive(true);
                mailItem.transform.SetParent(mRootObject.transform);
                mailItem.transform.localScale = new Vector3(1, 1, 1);
                mailItem.transform.localPosition = Vector3.zero;
                mailItem.GetComponent<UIMailPageItem>().SetMail(msg.body.mailList[i], this, msg.body.isInBox);
            }
        }
    }

    /// <summary>
    /// A row passes isInbox true only for unread inbox mail. Example: an unread inbox row sends a
    /// read request, and the reply then clears that row's red dot. A read row, or any outbox row,
    /// opens with no network request.
    /// </summary>
    public void OnReadMail(MailItem mail, bool isInbox)
    {
        mNowReadMail = mail;
        mReadPage.gameObject.SetActive(true);
        mReadPageTitle.text = mail.title;
        mReadPageDate.text = mail.date;
        mReadPageContent.text = mail.information;
        if (isInbox)
        {
            OnReadMail(mNowReadMail.mailid, true);
        }
    }
    /// <summary>
    /// Send-mail reply. On success it closes the compose page, shows a tip with 1f as its duration
    /// argument, and reloads the currently selected box. On failure it passes the server's errmsg
    /// to GameManager.ProcessUserBox.
    /// </summary>
    void OnSendMail(NetPkgMsg packet)
    {
        Debug.LogError("sendMail");
        UIManager.HidePage(UIManager.WaitTipsPage_PATH);
        if (packet != null)
        {
            var msg = packet.Parse<SC_CMD_SEND_MAIL>();
            if (msg.body.result)
            {
                UIManager.HidePage(UIManager.SendMailPagePath);
                string noticStr = LocManager.GetInstance().GetText(GeneralTextId.KEY_BANK_SEND_MAIL_OK);
                var notic = UIManager.ShowPage(UIManager.TipsPagePath, false);
                if (notic != null)
                {
                    UITipsPage tipPage = notic.GetComponent<UITipsPage>();
                    if (tipPage != null)
                    {
                        tipPage.OpenTipsPage(noticStr, 1f);
                    }
                }
                OnQueryMail(mSelectedInbox);
            }
            else
            {
                GameManager.ProcessUserBox(msg.body.errmsg, GameManager.ProcessEvent.enType_Box, "");
            }
        }
    }
    /// <summary>
    /// Handles both read and delete replies and finds the row by mailId. A successful read clears
    /// that row's red dot; a successful delete destroys the row and shows a tip. A failure shows
    /// errmsg together with a read-specific or delete-specific text. If no row matches, the list is
    /// left unchanged.
    /// </summary>
    void OnReadMail(NetPkgMsg packet)
    {
        UIManager.HidePage(UIManager.WaitTipsPage_PATH);
        if (packet != null)
        {
            var msg = packet.Parse<SC_CMD_READ_MAIL>();
            if (msg.body.result)
            {
                if (msg.body.isRead)
                {
                    //read
                    UIMailPageItem mailItem = null;
                    // Searches from last to first and stops at the first row whose id string is
                    // equal to the reply's.
                    for (int i = mRootObject.transform.childCount - 1; i >= 0; --i)
                    {
                        mailItem = mRootObject.transform.GetChild(i).GetComponent<UIMailPageItem>();
                        if (mailItem.GetMailId() == msg.body.mailId)
                        {
                            mailItem.OnMailAlread();
                            break;
                        }
                    }
                }
                else
                {
                    //delete
                    UIMailPageItem mailItem = null;
                    for (int i = mRootObject.transform.childCount - 1; i >= 0; --i)
                    {
                        mailItem = mRootObject.transform.GetChild(i).GetComponent<UIMailPageItem>();
                        if (mailItem.GetMailId() == msg.body.mailId)
                        {
                            Destroy(mRootObject.transform.GetChild(i).gameObject);
                            break;
                        }
                    }
                    string noticStr = LocManager.GetInstance().GetText(GeneralTextId.KEY_BANK_READ_DELETE_OK);
                    var notic = UIManager.ShowPage(UIManager.TipsPagePath, false);
                    if (notic != null)
                    {
                        UITipsPage tipPage = notic.GetComponent<UITipsPage>();
                        if (tipPage != null)
                        {
                            tipPage.OpenTipsPage(noticStr, 1f);
                        }
                    }
                }
            }
            else
            {
                if (msg.body.isRead)
                {
                    GameManager.ProcessUserBox(msg.body.errmsg, GameManager.ProcessEvent.enType_Box, LocManager.GetInstance().GetText(GeneralTextId.KEY_BANK_READ_MAIL_FAIL));
                }
                else
                {
                    GameManager.ProcessUserBox(msg.body.errmsg, GameManager.ProcessEvent.enType_Box, LocManager.GetInstance().GetText(GeneralTextId.KEY_BANK_READ_DELETE_FAIL));
                }
            }
        }
    }

    public void OnCloseReadMail()
    {
        mReadPage.gameObject.SetActive(false);
    }
    /// <summary>
    /// Closes the panel and reuses the compose path with an empty reply id.
    /// </summary>
    public void OnReplyMail()
    {
        mReadPage.gameObject.SetActive(false);
        OnSendMail();
    }
    /// <summary>
    /// The request is sent before the wait overlay is shown; the reply handler hides the overlay
    /// again.
    /// </summary>
    public void OnDelMail()
    {
        mReadPage.gameObject.SetActive(false);
        OnReadMail(mNowReadMail.mailid, false);
        UIManager.ShowPage(UIManager.WaitTipsPage_PATH, false);
    }

    /// <summary>
    /// OnDisable removes exactly this set of handlers and listeners, so enabling the page again
    /// does not stack duplicates.
    /// </summary>
    void OnEnable()
    {
        NetManager.AddCmdHandler(ServerCmd.CMD_QUERY_MAILBOX, OnQueryMail);
        NetManager.AddCmdHandler(ServerCmd.CMD_READ_MAIL, OnReadMail);
        NetManager.AddCmdHandler(ServerCmd.CMD_SEND_MAIL, OnSendMail);

        mBackButton.onClick.AddListener(OnBack);
        mInboxButton.onClick.AddListener(OnInbox);
        mOutboxButton.onClick.AddListener(OnOutbox);
        // onClick takes a parameterless UnityAction, so this binds the parameterless OnSendMail
        // overload, not the packet handler.
        mSendButton.onClick.AddListener(OnSendMail);
        mReadPageCloseBtn.onClick.AddListener(OnCloseReadMail);
        mReadPageDeleteBtn.onClick.AddListener(OnDelMail);
        mReadPageReplyBtn.onClick.AddListener(OnReplyMail);
    }

    void OnDisable()
    {
        NetManager.RemoveCmdHandler(ServerCmd.CMD_QUERY_MAILBOX, OnQueryMail);
        NetManager.RemoveCmdHandler(ServerCmd.CMD_READ_MAIL, OnReadMail);
        NetManager.RemoveCmdHandler(ServerCmd.CMD_SEND_MAIL, OnSendMail);

        mBackButton.onClick.RemoveListener(OnBack);
        mInboxButton.onClick.RemoveListener(OnInbox);
        mOutboxButton.onClick.RemoveListener(OnOutbox);
        mSendButton.onClick.RemoveListener(OnSendMail);
        mReadPageCloseBtn.onClick.RemoveListener(OnCloseReadMail);
        mReadPageDeleteBtn.onClick.RemoveListener(OnDelMail);
        mReadPageReplyBtn.onClick.RemoveListener(OnReplyMail);
    }

}
