/*
 * Runs a mail screen that keeps two copies of its controls, an H set and a V set, and updates both
 * together on each action. OnEnable registers the server reply handlers for the mailbox query,
 * read and send commands along with the button listeners, and OnDisable removes them again.
 * InitMail, or a click on a box tab, sends a query and clears both lists. The query reply then
 * builds one item per mail into each list. Items open the read page through ShowMailPageRead,
 * which stores the mail that the delete button acts on. Read and delete replies find the matching
 * items by mail id in both lists.
 */
using System;
using System.Text;
using UnityEngine.UI;
using UnityEngine;
using DG.Tweening;
using ClientProto;

/// <summary>
/// The H and V fields are assigned in the Inspector and used in pairs; each method here writes both
/// members of a pair, so the two layouts show the same state.
/// </summary>
public class UIMailPageForVertical : MonoBehaviour
{
    #region Inspector
    [SerializeField]
    Button m_BackButtonH;
    [SerializeField]
    Button m_BackButtonV;


    [SerializeField]
    Button m_InboxButtonH;
    [SerializeField]
    Button m_InboxButtonV;

    [SerializeField]
    Button m_OutboxButtonH;
    [SerializeField]
    Button m_OutboxButtonV;

    [SerializeField]
    Button m_SendButtonH;
    [SerializeField]
    Button m_SendButtonV;

    [SerializeField]
    GameObject m_RootObjectH;
    [SerializeField]
    GameObject m_RootObjectV;

    [SerializeField]
    GameObject m_MailItemPrefabH;
    [SerializeField]
    GameObject m_MailItemPrefabV;

    [SerializeField]
    Image m_InboxImageH;
    [SerializeField]
    Image m_InboxImageV;

    [SerializeField]
    Image m_OutboxImageH;
    [SerializeField]
    Image m_OutboxImageV;

    /// <summary>
    /// Swapped onto the inbox and outbox tab images; every tab switch gives one tab mSelectSprite
    /// and the other mUnSelectSprite.
    /// </summary>
    [SerializeField]
    Sprite mSelectSprite;
    [SerializeField]
    Sprite mUnSelectSprite;


    // 阅读面板
    [SerializeField]
    GameObject m_ReadPageH;
    /// <summary>
    /// Filled by ShowMailPageRead, and hidden by the close, reply and delete handlers.
    /// </summary>
    [SerializeField]
    GameObject m_ReadPageV;
    [SerializeField]
    Text m_ReadPageTitleH;
    [SerializeField]
    Text m_ReadPageTitleV;
    [SerializeField]
    Text m_ReadPageDateH;
    [SerializeField]
    Text m_ReadPageDateV;
    [SerializeField]
    Text m_ReadPageContentH;
    [SerializeField]
    Text m_ReadPageContentV;
    [SerializeField]
    Button m_ReadPageDeleteBtnH;
    [SerializeField]
    Button m_ReadPageDeleteBtnV;
    [SerializeField]
    Button m_ReadPageReplyBtnH;
    [SerializeField]
    Button m_ReadPageReplyBtnV;
    [SerializeField]
    Button m_ReadPageCloseBtnH;
    [SerializeField]
    Button m_ReadPageCloseBtnV;
    #endregion

    /// <summary>
    /// Clears the serialized references for the tab buttons, list roots, prefabs, tab images and
    /// sprites when the object is destroyed.
    /// </summary>
    void OnDestroy()
    {
        m_BackButtonH = null;
        m_BackButtonV = null;

        m_InboxButtonH = null;
        m_InboxButtonV = null;

         m_OutboxButtonH = null;
            m_OutboxButtonV = null;

            m_SendButtonH = null;
            m_SendButtonV = null;

            m_RootObjectH = null;
            m_RootObjectV = null;

            m_MailItemPrefabH = null;
        m_MailItemPrefabV = null;

        m_InboxImageH = null;
        m_InboxImageV = null;

        m_OutboxImageH = null;
        m_OutboxImageV = null;

        mSelectSprite = null;
        mUnSelectSprite = null;
    }

    /// <summary>
    /// Each handler and listener added here is removed in OnDisable, so hiding and reshowing the
    /// page does not leave two callbacks firing per click or reply.
    /// </summary>
    void OnEnable()
	{
        NetManager.AddCmdHandler(ServerCmd.CMD_QUERY_MAILBOX, OnReceiveQueryMail);
        NetManager.AddCmdHandler(ServerCmd.CMD_READ_MAIL, OnReceiveReadMail);
        NetManager.AddCmdHandler(ServerCmd.CMD_SEND_MAIL, OnReceiveSendMail);

        m_BackButtonH.onClick.AddListener(_Close);
        m_BackButtonV.onClick.AddListener(_Close);

        m_InboxButtonH.onClick.AddListener(_Inbox);
        m_InboxButtonV.onClick.AddListener(_Inbox);

        m_OutboxButtonH.onClick.AddListener(_Outbox);
        m_OutboxButtonV.onClick.AddListener(_Outbox);

        m_SendButtonH.onClick.AddListener(_SendMail);
        m_SendButtonV.onClick.AddListener(_SendMail);

		// 阅读页面

        m_ReadPageCloseBtnH.onClick.AddListener(_CLoseReadPage);
        m_ReadPageCloseBtnV.onClick.AddListener(_CLoseReadPage);
        m_ReadPageDeleteBtnH.onClick.AddListener(_deleteRead);
        m_ReadPageDeleteBtnV.onClick.AddListener(_deleteRead);
        m_ReadPageReplyBtnH.onClick.AddListener(_replyRead);
        m_ReadPageReplyBtnV.onClick.AddListener(_replyRead);
    }

    void Start ()
    {

    }

    /// <summary>
    /// Paints the inbox tab as selected and queries the box named by mSelectedInbox, which starts
    /// as true.
    /// </summary>
    public void InitMail()
    {
        m_InboxImageH.sprite = mSelectSprite;
        m_InboxImageV.sprite = mSelectSprite;


        m_OutboxImageH.sprite = mUnSelectSprite;
        m_OutboxImageV.sprite = mUnSelectSprite;

        _QueryMail(mSelectedInbox);
    }

    void OnDisable()
    {
        NetManager.RemoveCmdHandler(ServerCmd.CMD_QUERY_MAILBOX, OnReceiveQueryMail);
        NetManager.RemoveCmdHandler(ServerCmd.CMD_READ_MAIL, OnReceiveReadMail);
        NetManager.RemoveCmdHandler(ServerCmd.CMD_SEND_MAIL, OnReceiveSendMail);

        m_BackButtonH.onClick.RemoveListener(_Close);
        m_BackButtonV.onClick.RemoveListener(_Close);

        m_InboxButtonH.onClick.RemoveListener(_Inbox);
        m_InboxButtonV.onClick.RemoveListener(_Inbox);

        m_OutboxButtonH.onClick.RemoveListener(_Outbox);
        m_OutboxButtonV.onClick.RemoveListener(_Outbox);

        m_SendButtonH.onClick.RemoveListener(_SendMail);
        m_SendButtonV.onClick.RemoveListener(_SendMail);

        // 阅读
        m_ReadPageCloseBtnH.onClick.RemoveListener(_CLoseReadPage);
        m_ReadPageCloseBtnV.onClick.RemoveListener(_CLoseReadPage);
        m_ReadPageDeleteBtnH.onClick.RemoveListener(_deleteRead);
        m_ReadPageDeleteBtnV.onClick.RemoveListener(_deleteRead);
        m_ReadPageReplyBtnH.onClick.RemoveListener(_replyRead);
        m_ReadPageReplyBtnV.onClick.RemoveListener(_replyRead);
    }

    /// <summary>
    /// Plays the click sound and asks UIManager to hide the mail page by its path.
    /// </summary>
    void _Close()
    {
        Debug.Log("关闭邮件");

        RenteZo<SoundManager>.GetInstance().Play_SE(CommonSound.CLICK);

        UIManager.HidePage(UIManager.MailPagePath);
    }

    // 是否选中收件箱
    bool mSelectedInbox = true;

    /// <summary>
    /// The flag is set before the query so that a later successful send reply re-queries this same
    /// box.
    /// </summary>
    void _Inbox()
    {
        Debug.Log("收信箱");

        RenteZo<SoundManager>.GetInstance().Play_SE(CommonSound.CLICK);
        
        mSelectedInbox = true;

        m_InboxImageH.sprite = mSelectSprite;
        m_InboxImageV.sprite = mSelectSprite;


        m_OutboxImageH.sprite = mUnSelectSprite;
        m_OutboxImageV.sprite = mUnSelectSprite;


        _QueryMail(mSelectedInbox);
    }

    /// <summary>
    /// Mirror of _Inbox: sets the flag to false, swaps the two tab sprites and queries the outbox.
    /// </summary>
    void _Outbox()
    {
        RenteZo<SoundManager>.GetInstance().Play_SE(CommonSound.CLICK);
        Debug.Log("发信箱");

        mSelectedInbox = false;

        m_InboxImageH.sprite = mUnSelectSprite;
        m_InboxImageV.sprite = mUnSelectSprite;


        m_OutboxImageH.sprite = mSelectSprite;
        m_OutboxImageV.sprite = mSelectSprite;


        _QueryMail(mSelectedInbox);
    }

    /// <summary>
    /// Opens the send page and passes string.Empty as the id to reply to; if the page or its
    /// UISendMailPage component is missing, nothing more happens.
    /// </summary>
    void _SendMail()
    {
        RenteZo<SoundManager>.GetInstance().Play_SE(CommonSound.CLICK);
        Debug.Log("发送");
        GameObject rSendMailPage = UIManager.ShowPage(UIManager.SendMailPagePath, false);
        if (rSendMailPage != null)
        {
            UISendMailPage rPage = rSendMailPage.GetComponent<UISendMailPage>();
            if (rPage != null)
            {
                rPage.SetMessageToBeReplyId(string.Empty);
            }
        }
    }

    public void _CLoseReadPage()
    {
        m_ReadPageH.gameObject.SetActive(false);
        m_ReadPageV.gameObject.SetActive(false);
    }

    /// <summary>
    /// Hides both read panels, then reuses _SendMail, so the send page gets the same empty reply id
    /// as a plain send.
    /// </summary>
    public void _replyRead()
    {
        m_ReadPageH.gameObject.SetActive(false);
        m_ReadPageV.gameObject.SetActive(false);

        _SendMail();
    }

    /// <summary>
    /// Deleting is the read request with isRead false, aimed at mNowReadMail, so ShowMailPageRead
    /// must have run first. The wait page shown here is hidden again by OnReceiveReadMail.
    /// </summary>
    public void _deleteRead()
    {
        m_ReadPageH.gameObject.SetActive(false);
        m_ReadPageV.gameObject.SetActive(false);

        _ReadMail(mNowReadMail.mailid, false);

        UIManager.ShowPage(UIManager.WaitTipsPage_PATH, false);
    }

    /// <summary>
    /// Walks the H root's children from the last index down and destroys the child at the same
    /// index under the V root. This relies on OnReceiveQueryMail having filled both roots one pair
    /// at a time. Destroy is deferred to the end of the frame, so childCount does not drop while
    /// the loop runs.
    /// </summary>
    void _ClearAllMail()
    {
        for (int i = m_RootObjectH.transform.childCount - 1; i >= 0; --i)
        {
            GameObject.Destroy(m_RootObjectH.transform.GetChild(i).gameObject);
            GameObject.Destroy(m_RootObjectV.transform.GetChild(i).gameObject);
        }
    }

    /// <summary>
    /// Shows the wait page, sends the query as JSON and clears both lists at once; they stay empty
    /// until OnReceiveQueryMail fills them.
    /// </summary>
    void _QueryMail(bool inBox)
    {
        UIManager.ShowPage(UIManager.WaitTipsPage_PATH, false);

        CS_CMD_QUERY_MAILBOX tQueryMail = new CS_CMD_QUERY_MAILBOX();
        tQueryMail.cmd = 39;
        tQueryMail.body = new CS_CMD_QUERY_MAILBOX_body();
        tQueryMail.body.isInBox = inBox;

        String jsonStr = JsonUtility.ToJson(tQueryMail);
        NetManager.Send(jsonStr, false);

        _ClearAllMail();
    }

    /// <summary>
    /// Hides the wait page even when rMsg is null. For each mail i, the H item and the V item are
    /// created in the same iteration, so child index i points at the same mail under both roots;
    /// _ClearAllMail and OnReceiveReadMail depend on that pairing.
    /// </summary>
    void OnReceiveQueryMail(NetPkgMsg rMsg)
    {
        UIManager.HidePage(UIManager.WaitTipsPage_PATH);

        if (rMsg != null)
        {
            SC_CMD_QUERY_MAILBOX rPure = rMsg.Parse<SC_CMD_QUERY_MAILBOX>();
            Debug.LogError("queryMail:" + rPure.body.mailList.Length);
            GameObject rMailItem = null;
            for (int i = 0; i < rPure.body.mailList.Length; ++i)
            {
                rMailItem = Instantiate(m_MailItemPrefabH) as GameObject;
                rMailItem.SetActive(true);
                // SetParent keeps the world position by default, so the local scale and position
                // are reset afterwards to place the item in the layout.
                rMailItem.transform.SetParent(m_RootObjectH.transform);
                rMailItem.transform.localScale = new Vector3(1f, 1f, 1f);
                rMailItem.transform.localPosition = Vector3.zero;

                rMailItem.GetComponent<UIMailPageItemForVertical>().Set(rPure.body.mailList[i], this, rPure.body.isInBox);

                rMailItem = Instantiate(m_MailItemPrefabV) as GameObject;
                rMailItem.SetActive(true);
                rMailItem.transform.SetParent(m_RootObjectV.transform);
                rMailItem.transform.localScale = new Vector3(1, 1, 1);
                rMailItem.transform.localPosition = Vector3.zero;
                // Only the V copy also resets its local rotation after parenting.
                rMailItem.transform.localRotation = Quaternion.Euler(Vector3.zero);

                rMailItem.GetComponent<UIMailPageItemForVertical>().Set(rPure.body.mailList[i], this, rPure.body.isInBox);
            }
        }
    }

    /// <summary>
    /// The mail last opened in the read page; _deleteRead sends its mailid.
    /// </summary>
    ClientProto.MailItem mNowReadMail;

    /// <summary>
    /// Fills both read panels from the mail. With readOnce true it also sends a read request with
    /// isRead true; with false the mail is only shown.
    /// </summary>
    public void ShowMailPageRead(ClientProto.MailItem mail, bool readOnce)
    {
        mNowReadMail = mail;
        m_ReadPageH.gameObject.SetActive(true);
        m_ReadPageV.gameObject.SetActive(true);
        m_ReadPageTitleH.text = mail.title;
        m_ReadPageTitleV.text = mail.title; 
        m_ReadPageDateH.text = mail.date;
        m_ReadPageDateV.text = mail.date; 
        m_ReadPageContentH.text = mail.information;
        m_ReadPageContentV.text = mail.information;
        if (readOnce)
        {
            _ReadMail(mNowReadMail.mailid, true);
        }
    }

    /// <summary>
    /// Shared by marking a mail read (isRead true) and deleting it (isRead false); the reply's
    /// isRead tells OnReceiveReadMail which of the two it answers.
    /// </summary>
    void _ReadMail(string mailId, bool isRead)
    {
        CS_CMD_READ_MAIL tCSReadMail = new CS_CMD_READ_MAIL();
        tCSReadMail.cmd = 40;
        tCSReadMail.body = new CS_CMD_READ_MAIL_body();
        tCSReadMail.body.isRead = isRead;
        tCSReadMail.body.mailId = mailId;

        String jsonStr = JsonUtility.ToJson(tCSReadMail);

        NetManager.Send(jsonStr, false);
    }

    /// <summary>
    /// Hides the wait page, then branches on result and isRead. A successful read refreshes the
    /// matching item's read state. A successful delete destroys the matching items and shows a tip
    /// page. A failure shows errmsg with the localized read-fail or delete-fail text.
    /// </summary>
    void OnReceiveReadMail(NetPkgMsg rMsg)
    {
        UIManager.HidePage(UIManager.WaitTipsPage_PATH);

        if (rMsg != null)
        {
            SC_CMD_READ_MAIL tSC = rMsg.Parse<SC_CMD_READ_MAIL>();
            if (tSC.body.result)
            {
                if (tSC.body.isRead)
                {
                    UIMailPageItemForVertical item = null;
                    // Scans from the last index down, checking the H child and then the V child at
                    // the same index; the break after a V match stops the scan once a pair has
                    // been handled.
                    for (int i = m_RootObjectH.transform.childCount - 1; i >= 0; --i)
                    {
                        item = m_RootObjectH.transform.GetChild(i).GetComponent<UIMailPageItemForVertical>();
                        if (item.GetCurMailID() == tSC.body.mailId)
                        {
                            item.ReflashMailReadStatus();
                        }
                        item = m_RootObjectV.transform.GetChild(i).GetComponent<UIMailPageItemForVertical>();
                        if (item.GetCurMailID() == tSC.body.mailId)
                        {
                            item.ReflashMailReadStatus();
                            break;
                        }
                    }
                }
                else
                {
                    UIMailPageItemForVertical item = null;
                    // The same paired scan as the read branch, but matching children are destroyed
                    // instead of refreshed.
                    for (int i = m_RootObjectH.transform.childCount - 1; i >= 0; --i)
                    {
                        item = m_RootObjectH.transform.GetChild(i).GetComponent<UIMailPageItemForVertical>();
                        if (item.GetCurMailID() == tSC.body.mailId)
                        {
                            GameObject.Destroy(m_RootObjectH.transform.GetChild(i).gameObject);
                        }
                        item = m_RootObjectV.transform.GetChild(i).GetComponent<UIMailPageItemForVertical>();
                        if (item.GetCurMailID() == tSC.body.mailId)
                        {
                            GameObject.Destroy(m_RootObjectV.transform.GetChild(i).gameObject);
                            break;
                        }
                    }
                    // Looks up the localized delete-success text and hands it to the tips page, if
                    // that page and its UITipsPage component are found.
                    string tipContent = RenteZo<LocManager>.GetInstance().GetText(GeneralTextId.KEY_BANK_READ_DELETE_OK);
                    GameObject tTipsPage = UIManager.ShowPage(UIManager.TipsPagePath, false);
                    if (tTipsPage != null)
                    {
                        UITipsPage rPage = tTipsPage.GetComponent<UITipsPage>();
                        if (rPage != null)
                        {
                            rPage.OpenTipsPage(tipContent, 1f);
                        }
                    }
                }
            }
            else
            {
                // isRead picks the localized text: read failure for a read request, delete failure
                // for a delete.
                if (tSC.body.isRead)
                {
                    GameManager.ProcessUserBox(tSC.body.errmsg, GameManager.ProcessEvent.enType_Box, RenteZo<LocManager>.GetInstance().GetText(GeneralTextId.KEY_BANK_READ_MAIL_FAIL));
                }
                else
                {
                    GameManager.ProcessUserBox(tSC.body.errmsg, GameManager.ProcessEvent.enType_Box, RenteZo<LocManager>.GetInstance().GetText(GeneralTextId.KEY_BANK_READ_DELETE_FAIL));
                }
            }
        }
    }

    /// <summary>
    /// Hides the wait page. On success it closes the send page, shows a localized tip and
    /// re-queries the box in mSelectedInbox, which clears and rebuilds both lists. On failure it
    /// shows errmsg with an empty extra text.
    /// </summary>
    void OnReceiveSendMail(NetPkgMsg rMsg)
    {
        Debug.LogError("sendMail");
        UIManager.HidePage(UIManager.WaitTipsPage_PATH);

        if (rMsg != null)
        {
            SC_CMD_SEND_MAIL tSC = rMsg.Parse<SC_CMD_SEND_MAIL>();
            if (tSC.body.result)
            {
                UIManager.HidePage(UIManager.SendMailPagePath);

                string tipContent = RenteZo<LocManager>.GetInstance().GetText(GeneralTextId.KEY_BANK_SEND_MAIL_OK);
                GameObject tTipsPage = UIManager.ShowPage(UIManager.TipsPagePath, false);
                if (tTipsPage != null)
                {
                    UITipsPage rPage = tTipsPage.GetComponent<UITipsPage>();
                    if (rPage != null)
                    {
                        rPage.OpenTipsPage(tipContent, 1f);
                    }
                }

                _QueryMail(mSelectedInbox);
            }
            else
            {
                GameManager.ProcessUserBox(tSC.body.errmsg, GameManager.ProcessEvent.enType_Box, string.Empty);
            }
        }
    }
}
