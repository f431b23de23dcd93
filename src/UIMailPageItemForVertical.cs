/*
 * Drives one row in a vertical mail list. Set fills in the title and date and shows the unread dot
 * only for unread inbox mail. It also keeps the mail and its owning page for later clicks.
 * Listeners are added in OnEnable and removed in OnDisable, and any click needs Set to have run
 * first because the handlers read the stored mail. The row button hands the mail to the page for
 * reading. The delete and read buttons each open a tips page and send a read-mail command, cmd 40,
 * with the read flag false or true. ReflashMailReadStatus marks the stored mail read and hides the
 * dot.
 */
using ClientProto;
using UnityEngine;
using UnityEngine.UI;

public class UIMailPageItemForVertical : MonoBehaviour
{
	[SerializeField]
	private Button mButton;

	[SerializeField]
	private Text mContentDesText;

	[SerializeField]
	private Text mDateDesText;

	[SerializeField]
	private Button mDelButton;

	[SerializeField]
	private Button mReadButton;

	[SerializeField]
	private Image mRedImage;

	private UIMailPageForVertical mMailPage;

	private MailItem mMail;

	private bool mIsInBox;

	private void Start()
	{
	}

	public void Set(MailItem mail, UIMailPageForVertical mailPage, bool is_InBox)
	{
		// Hidden on every Set, whatever the mail's state.
		mReadButton.gameObject.SetActive(false);
		mMail = mail;
		mMailPage = mailPage;
		mIsInBox = is_InBox;
		mContentDesText.text = mail.title;
		mDateDesText.text = mail.date;
		if (mail.isReaded || !is_InBox)
		{
			mRedImage.gameObject.SetActive(false);
		}
		else
		{
			mRedImage.gameObject.SetActive(true);
		}
	}

	public void ReflashMailReadStatus()
	{
		// Marks the stored item read, so a later ReadMail passes false as its second argument.
		mMail.isReaded = true;
		mRedImage.gameObject.SetActive(false);
	}

	public string GetCurMailID()
	{
		return mMail.mailid;
	}

	private void ReadMail()
	{
		// The second argument is true only for unread inbox mail; unread mail outside the inbox
		// gives false.
		mMailPage.ShowMailPageRead(mMail, !mMail.isReaded && mIsInBox);
	}

	private void NoneReadMail()
	{
		UIManager.ShowPage(UIManager.TipsPagePath, false).GetComponent<UITipsPage>().OpenTipsPage("功能未开放");
		CS_CMD_READ_MAIL cS_CMD_READ_MAIL = new CS_CMD_READ_MAIL();
		cS_CMD_READ_MAIL.cmd = 40;
		cS_CMD_READ_MAIL.body = new CS_CMD_READ_MAIL_body();
		// ReadedMail builds the same message and differs only in sending true here.
		cS_CMD_READ_MAIL.body.isRead = false;
		cS_CMD_READ_MAIL.body.mailId = mMail.mailid;
		string json = JsonUtility.ToJson(cS_CMD_READ_MAIL);
		NetManager.Send(json);
	}

	private void ReadedMail()
	{
		UIManager.ShowPage(UIManager.TipsPagePath, false).GetComponent<UITipsPage>().OpenTipsPage("功能未开放");
		CS_CMD_READ_MAIL cS_CMD_READ_MAIL = new CS_CMD_READ_MAIL();
		cS_CMD_READ_MAIL.cmd = 40;
		cS_CMD_READ_MAIL.body = new CS_CMD_READ_MAIL_body();
		cS_CMD_READ_MAIL.body.isRead = true;
		cS_CMD_READ_MAIL.body.mailId = mMail.mailid;
		string json = JsonUtility.ToJson(cS_CMD_READ_MAIL);
		NetManager.Send(json);
	}

	private void OnDisable()
	{
		mButton.onClick.RemoveListener(ReadMail);
		mDelButton.onClick.RemoveListener(NoneReadMail);
		mReadButton.onClick.RemoveListener(ReadedMail);
	}

	private void OnDestroy()
	{
		mButton = null;
		mContentDesText = null;
		mDateDesText = null;
		mDelButton = null;
		mReadButton = null;
	}

	/// <summary>
	/// Paired with the removals in OnDisable so repeated enable cycles do not stack duplicate
	/// listeners.
	/// </summary>
	private void OnEnable()
	{
		mButton.onClick.AddListener(ReadMail);
		mDelButton.onClick.AddListener(NoneReadMail);
		mReadButton.onClick.AddListener(ReadedMail);
	}
}
