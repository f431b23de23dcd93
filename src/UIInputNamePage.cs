/*
 * Name-entry page: it shows the account's head icon and a selectable avatar list, keeps the typed
 * name lowercase, and checks the name's length before passing it to LobbyManager. OnCreate must be
 * called to register the ChangeMasterHead listener, fill the name from the profile and build the
 * avatar items. The page leaves through PageJumpEvent when that event arrives and the profile has
 * a non-empty name. mValueChangeFrameCount is shared by OnCreate, ToLower and OnValueChanged so
 * that the page's own text changes are not lowercased again in the same frame.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.Events;
/// <summary>
/// UI输入名字界面显示的页面
/// </summary>
public class UIInputNamePage : MonoBehaviour
{
	[SerializeField]
	private Button mSubmitButton = null;
	[SerializeField]
	private Image mHeadImage = null;
	[SerializeField]
	private GameObject mRootObject = null;
	[SerializeField]
	private GameObject mHeadItemPrefab = null;
	[SerializeField]
	private InputField mNameInputField = null;
	/// <summary>
	/// Frame of the last text set by code. The starting value of -1 matches no frame.
	/// </summary>
	private int mValueChangeFrameCount = -1;
	public void OnCreate()
	{
		GlobalEventNotify.GetInstance().AddListener(ObSystemEventType.ChangeMasterHead, OnChangeMasterHead);
		OnSetHead();
		var profile = LoginManager.GetInstance().GetAccountBaseInfo();
		if (profile != null)
		{
			// The frame is stamped before the text is set, so a value-change callback in this
			// frame skips ToLower. Update still lowercases the name later, once the field is not
			// focused.
			mValueChangeFrameCount = Time.frameCount;
			mNameInputField.text = profile.name;
		}

	}

	private void OnEnable()
	{
		// Paired with the removal in OnDisable, so enabling the page again does not add a second
		// click handler.
		mSubmitButton.onClick.AddListener(OnEventOnclickSubmit);
	}



	private void Start()
	{
		mNameInputField.onValueChanged.AddListener(OnValueChanged);
	}



	void OnValueChanged(string value)
	{
		if (Time.frameCount != mValueChangeFrameCount)
		{
			ToLower();
		}
	}
	void Update()
	{
		// This catches mixed-case text that OnValueChanged skipped because the change came in a
		// stamped frame.
		if (!mNameInputField.isFocused)
		{
			ToLower();
		}
	}

	/// <summary>
	/// 转小写
	/// </summary>
	void ToLower()
	{
		string text = mNameInputField.text;
		// Text is rewritten only when lowering changes it, so "Ab" becomes "ab" but "ab" is left
		// alone. Without this check, Update would fire a value change every frame.
		if (text.ToLower() != text)
		{
			mValueChangeFrameCount = Time.frameCount;
			mNameInputField.text = text.ToLower();
		}
	}

	private void OnDisable()
	{
		mSubmitButton.onClick.RemoveListener(OnEventOnclickSubmit);
	}
	private void OnDestroy()
	{
		mSubmitButton = null;
		mRootObject = null;
		mHeadItemPrefab = null;
		mHeadImage = null;
		mNameInputField = null;
		GlobalEventNotify.GetInstance().RemoveListener(ObSystemEventType.ChangeMasterHead, OnChangeMasterHead);
	}
	/// <summary>
	/// 设置头像显示
	/// </summary>
	void OnChangeMasterHead(int eventId, object data)
	{
		int iconID = 0;
		ClientProto.AccountBaseInfo profile = LoginManager.GetInstance().GetAccountBaseInfo();
		if (profile != null)
		{
			string icon = profile.icon;
			// A null or empty icon maps to index 0. Any other value goes through int.Parse, which
			// throws on non-numeric text.
			if (icon == null || (icon != null && icon.Length == 0))
			{
				iconID = 0;
			}
			else
			{
				iconID = int.Parse(icon);
			}
			// A non-empty name ends the page here, and the head image is not updated.
			if (profile.name != null && !profile.name.Equals(string.Empty))
			{
				//显示主界面
				//界面跳转事件
				PageJumpEvent();
				return;
			}
		}
		Sprite sprite = UIManager.GetHeadIconSprite(iconID);
		if (sprite != null && mHeadImage != null)
		{
			mHeadImage.sprite = sprite;
		}
	}

	/// <summary>
	/// 头像点击回调
	/// </summary>
	void onClickAvatar(UIProfilePageItem page)
	{
		var length = mRootObject.transform.childCount;
		for (int i = 0; i < length; i++)
		{
			// Every child of mRootObject is read as a UIProfilePageItem and unselected. Only then
			// is the clicked item selected and its index sent as the icon.
			mRootObject.transform.GetChild(i).GetComponent<UIProfilePageItem>().UnSelect();
		}
		page.Select();
		LobbyManager.GetInstance().SetPlayerIcon(page.GetID().ToString());
	}
	/// <summary>
	/// 点击提交
	/// </summary>
	void OnEventOnclickSubmit()
	{
		ToLower();
		SoundManager.GetInstance().Play_SE(CommonSound.CLICK);
		Debug.Log("提交");
		string _tipMsg = string.Empty;
		if (mNameInputField.text != null && mNameInputField.text.Length > 0)
		{
			// Names of 3 to 12 characters are accepted. For example, 13 characters gives the
			// max-length tip, and 2 characters gives the min-length tip.
			if (mNameInputField.text != null && mNameInputField.text.Length < 13 && mNameInputField.text.Length >= 3)
			{
				LobbyManager.GetInstance().SetPlayerName(mNameInputField.text);
				return;
			}
			else
			{
				if (mNameInputField.text.Length >= 13)
				{
					_tipMsg = LocManager.GetInstance().GetText(GeneralTextId.KEY_GAME4_INPUTNAME_CHECK_NAME_LENGTH);
				}
				else
				{
					_tipMsg = LocManager.GetInstance().GetText(GeneralTextId.KEY_GAME4_INPUTNAME_CHECK_NAME_LENGTH_MIN);
				}
			}
		}
		else
		{
			_tipMsg = LocManager.GetInstance().GetText(GeneralTextId.KEY_GAME4_INPUTNAME_CHECK_NAME_NOT_NULL);
		}
		// Only rejected names reach this point.
		GameObject obj = UIManager.ShowPage(UIManager.TipsPagePath, false);
		if (obj != null)
		{
			UITipsPage page = obj.GetComponent<UITipsPage>();
			if (page != null)
			{
				page.OpenTipsPage(_tipMsg, 1f);
			}
		}
	}

	/// <summary>
	/// 设置头像
	/// </summary>
	void OnSetHead()
	{
		int iconID = 0;
		ClientProto.AccountBaseInfo profile = LoginManager.GetInstance().GetAccountBaseInfo();
		if (profile != null)
		{
			string icon = profile.icon;
			if (icon == null || (icon != null && icon.Length == 0))
			{
				iconID = 0;
			}
			else
			{
				iconID = int.Parse(icon);
			}
		}
		Sprite sprite = UIManager.GetHeadIconSprite(iconID);
		if (sprite != null)
		{
			mHeadImage.sprite = sprite;
		}
		Sprite[] sprites = UIManager.GetHeadIconSprites();
		// One item is made per sprite, and its index i serves as the icon id. The item whose index
		// equals the profile icon starts selected.
		for (int i = 0; i < sprites.Length; i++)
		{
			GameObject go = GameObject.Instantiate(mHeadItemPrefab);
			if (go != null)
			{
				go.SetActive(true);
				go.transform.parent = mRootObject.transform;
				// Scale and position are reset after parenting, so each item sits at the root's
				// origin at unit scale.
				go.transform.localScale = new Vector3(1, 1, 1);
				go.transform.localPosition = Vector3.zero;
				UIProfilePageItem page = go.GetComponent<UIProfilePageItem>();
				if (page != null)
				{
					page.Initialize(sprites[i], i, onClickAvatar);
					if (iconID == i)
					{
						page.Select();
					}
					else
					{
						page.UnSelect();
					}
				}
			}
		}
	}
	/// <summary>
	/// 界面跳转事件
	/// </summary>
	private void PageJumpEvent()
	{
		SoundManager.GetInstance().Play_SE(CommonSound.ENTER_LOBBY);
		if (GlobalEventNotify.GetInstanceWithoutCreate() != null)
		{
			// The listener is removed so that later ChangeMasterHead events do not run the jump
			// again.
			GlobalEventNotify.GetInstanceWithoutCreate().RemoveListener(ObSystemEventType.ChangeMasterHead, OnChangeMasterHead);
		}
		// In offline mode the mail query is skipped, but the page is still hidden.
		if (!LoginManager.GetInstance().IsOfflineMode())
		{
			ClientProto.CS_SUBS_QUERY_MAIL_ISREAD request = new ClientProto.CS_SUBS_QUERY_MAIL_ISREAD() { cmd = 92 };
			string json = JsonUtility.ToJson(request);
			NetManager.Send(json, false);
		}
		UIManager.HidePage(UIManager.INPUT_NAME_PAGE_PATH);
	}
}
