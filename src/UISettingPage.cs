/*
 * Settings page for the music and sound toggles, the display language and logout. InitSettingPage
 * must run first: it registers the language-change listener, fills the language dropdown and shows
 * the current music and sound states read from PlayerPrefs. Choosing a language saves its tag and
 * fires event 5 through GlobalEventNotify, which makes changeLanguage re-read this page's labels.
 * It then refreshes each active UGUILocText in the scene and goes to the home view. Logout asks
 * for confirmation in a message box and, on OK, requests logout and switches to the login state.
 */
using System;
using System.Collections.Generic;
using UnityEngine.UI;
using FenbeNex;
using UnityEngine;

/// <summary>
/// 设置界面
/// </summary>
public class UISettingPage : MonoBehaviour
{
    /// <summary>
    /// Event key shared by FireEvent and the listener registered for changeLanguage; both sides
    /// must use the same number.
    /// </summary>
    private const int EVENT_CHANGE_LANGUAGE = 5;

    [SerializeField]
    private Sprite mOpenSprite;
    [SerializeField]
    private Sprite mCloseSprite;
    [SerializeField]
    private Image mMusicImage;
    [SerializeField]
    private Image mSoundImage;

    [SerializeField]
    private Button mBackButton;
    [SerializeField]
    private Button mMusicButton;
    [SerializeField]
    private Button mSoundButton;
    [SerializeField]
    private Button mLogoutButton;
    [SerializeField]
    private GameObject mSettingItemObj;
    [SerializeField]
    private GameObject mSettingRootObj;
    [SerializeField]
    private UIDropDown mSettingDropdown;
    [SerializeField]
    private Text mTitleText;
    [SerializeField]
    private Text mMusicText;
    [SerializeField]
    private Text mSoundText;
    [SerializeField]
    private Text mLanguageText;
    [SerializeField]
    private Text mLogOutText;

    void OnDestroy()
    {
        // When no notifier instance is returned there is nothing to unregister from, so the call
        // is skipped.
        if (GlobalEventNotify.GetInstanceWithoutCreate() != null)
        {
            GlobalEventNotify.GetInstanceWithoutCreate().RemoveListener(EVENT_CHANGE_LANGUAGE, changeLanguage);
        }

        mOpenSprite = null;
        mCloseSprite = null;
        mMusicImage = null;
        mSoundImage = null;

        mBackButton = null;
        mMusicButton = null;
        mSoundButton = null;
        mLogoutButton = null;
        mSettingItemObj = null;
        mSettingRootObj = null;

        mTitleText = null;
        mMusicText = null;
        mSoundText = null;
        mLanguageText = null;
        mLogOutText = null;

    }

    /// <summary>
    /// 初始化设置界面
    /// </summary>
    public void InitSettingPage()
    {
        // Removing before adding keeps a single changeLanguage registration when InitSettingPage
        // is called more than once.
        GlobalEventNotify.GetInstance().RemoveListener(EVENT_CHANGE_LANGUAGE, changeLanguage);
        GlobalEventNotify.GetInstance().AddListener(EVENT_CHANGE_LANGUAGE, changeLanguage);
        InitLanguageDropdown();
        int sound_state = PlayerPrefs.GetInt(GameDefine.SE_SETTING_KEY, 0);
        // A stored value above zero is shown with mCloseSprite, and zero or a missing key is shown
        // with mOpenSprite. OnButtonSound and OnButtonMusic keep the same mapping.
        if (sound_state > 0)
        {
            mSoundImage.sprite = mCloseSprite;
        }
        else
        {
            mSoundImage.sprite = mOpenSprite;
        }
        int music_state = PlayerPrefs.GetInt(GameDefine.BGM_SETTING_KEY, 0);
        if (music_state > 0)
        {
            mMusicImage.sprite = mCloseSprite;
        }
        else
        {
            mMusicImage.sprite = mOpenSprite;
        }
    }

    /// <summary>
    /// 初始化语言下拉列表
    /// </summary>
    public void InitLanguageDropdown()
    {
        string cur_language = UIDropDown.GetLanguageString();
        List<LocalizationItem> language_list = LocManager.GetInstance().GetLocalizationList();
        // Entries are added in the order of the localization list. OndropDownValueChanged relies
        // on that order to map a dropdown index back to a language.
        mSettingDropdown.onItemEvent = OndropDownValueChanged;
        for (int i = 0; i < language_list.Count; i++)
        {
            mSettingDropdown.AddValue(language_list[i].mLanguageDes);
            // The shown text becomes the entry whose language tag matches the current language; if
            // none matches, mCurText is left as it was.
            if (cur_language.Equals(language_list[i].mLanguage))
            {
                mSettingDropdown.mCurText.text = language_list[i].mLanguageDes;
            }
        }
    }

    //关闭设置界面
    void OnButtonBack()
    {
        Debug.Log("关闭设置页面");
        SoundManager.GetInstance().Play_SE(CommonSound.CLOSE);
        if (GlobalEventNotify.GetInstanceWithoutCreate() != null)
        {
            // Unregistered on close so the hidden page stops reacting to language changes;
            // InitSettingPage registers it again.
            GlobalEventNotify.GetInstanceWithoutCreate().RemoveListener(EVENT_CHANGE_LANGUAGE, changeLanguage);
        }
        UIManager.HidePage(UIManager.SettingPagePath);
    }

    /// <summary>
    /// 退出登录消息回调
    /// </summary>
    /// <param name="select_type"></param>
    void HandleLogout(enMessageBoxCallBackEvent select_type)
    {
        // Only OK logs out, but every choice closes the message box.
        if (select_type == enMessageBoxCallBackEvent.OK)
        {
            LobbyManager.GetInstance().ReqLogout();
            StateManager.ChangeState("CStateLogin", false);
        }
        UIManager.HidePage(UIManager.MessageBoxPagePath);
    }

    /// <summary>
    /// 音乐开关设置
    /// </summary>
    void OnButtonMusic()
    {
        Debug.Log("音乐设置");
        int music_state = PlayerPrefs.GetInt(GameDefine.BGM_SETTING_KEY, 0);
        // This branch writes 0, shows mOpenSprite and starts the lobby music. The other branch
        // writes 1, shows mCloseSprite and stops the music, which matches the mapping read in
        // InitSettingPage.
        if (music_state > 0)
        {
            //关闭音乐
            PlayerPrefs.SetInt(GameDefine.BGM_SETTING_KEY, 0);
            mMusicImage.sprite = mOpenSprite;
            SoundManager.GetInstance().Play_BGM(CommonSound.BGM_LOBBY, false);
        }
        else
        {
            //开启音乐
            PlayerPrefs.SetInt(GameDefine.BGM_SETTING_KEY, 1);
            mMusicImage.sprite = mCloseSprite;
            //开启背景音乐
            SoundManager.GetInstance().Stop_BGM();
        }

        SoundManager.GetInstance().Play_SE(CommonSound.CLICK);
    }

    /// <summary>
    /// 退出登录按钮
    /// </summary>
    void OnButtonLogout()
    {
        Debug.Log("退出登录");
        SoundManager.GetInstance().Play_SE(CommonSound.CLICK);
        GameObject tmp_message_box_obj = UIManager.ShowPage(UIManager.MessageBoxPagePath, false);
        if (tmp_message_box_obj != null)
        {
            UIMessageBoxPage tmp_message_box_page = tmp_message_box_obj.GetComponent<UIMessageBoxPage>();
            if (tmp_message_box_page != null)
            {
                // HandleLogout is passed as the callback and receives the button the player chose.
                tmp_message_box_page.SetMsgBox(enMessageBoxType.enMessageBoxType_OKCANCEL, LocManager.GetInstance().GetText(GeneralTextId.KEY_NOTICE_TITLE),LocManager.GetInstance().GetText(GeneralTextId.KEY_REGISTER_LOCAL_TIPS_9), HandleLogout);
            }
        }
    }

    void OnDisable()
    {
        mBackButton.onClick.RemoveListener(OnButtonBack);
        mLogoutButton.onClick.RemoveListener(OnButtonLogout);
        mMusicButton.onClick.RemoveListener(OnButtonMusic);
        mSoundButton.onClick.RemoveListener(OnButtonSound);
    }

    // Use this for initialization
    void Start()
    {

    }

    void OndropDownValueChanged(int index)
    {
        // An index outside the localization list throws here.
        string cur_tag = LocManager.GetInstance().GetLocalizationList()[index].mLanguage;
        PlayerPrefs.SetString(TableManager.APP_LANGS, cur_tag);
        // Fired after the tag is saved. In response, changeLanguage on this page reloads its five
        // labels through LocManager.
        GlobalEventNotify.GetInstance().FireEvent(EVENT_CHANGE_LANGUAGE, null);
        // FindObjectsOfType returns only active objects, so texts on inactive objects are not
        // refreshed here.
        UGUILocText[] allLocializationText = UnityEngine.Object.FindObjectsOfType<UGUILocText>();
        foreach (UGUILocText text in allLocializationText)
        {
            text.Refresh();
        }
        LoginManager.GetInstance().GotoHomeView();
    }

    void OnSettingItemEvent(UISettingPageItem item)
    {
        // Clears the mark on every child of mSettingRootObj before marking the chosen item, so
        // only one item appears selected. Each child must carry a UISettingPageItem, or
        // GetComponent returns null and the call throws.
        for (int i = 0; i < mSettingRootObj.transform.childCount; i++)
        {
            mSettingRootObj.transform.GetChild(i).GetComponent<UISettingPageItem>().SetMarkShow(false);
        }
        item.SetMarkShow(true);
        // Saves and broadcasts the language the same way as OndropDownValueChanged, but without
        // the text refresh or the move to the home view.
        PlayerPrefs.SetString(TableManager.APP_LANGS, item.GetTag());
        GlobalEventNotify.GetInstance().FireEvent(EVENT_CHANGE_LANGUAGE, null);
    }

    void OnEnable()
    {
        mBackButton.onClick.AddListener(OnButtonBack);
        mLogoutButton.onClick.AddListener(OnButtonLogout);
        mMusicButton.onClick.AddListener(OnButtonMusic);
        mSoundButton.onClick.AddListener(OnButtonSound);
    }

    void changeLanguage(int key,object para)
    {

        mTitleText.text = LocManager.GetInstance().GetText(GeneralTextId.KEY_SETTING_TITLE);
        mMusicText.text = LocManager.GetInstance().GetText(GeneralTextId.KEY_SETTING_MUSIC);
        mSoundText.text = LocManager.GetInstance().GetText(GeneralTextId.KEY_SETTING_SOUND);
        mLanguageText.text = LocManager.GetInstance().GetText(GeneralTextId.KEY_SETTING_LANGUAGE);
        mLogOutText.text = LocManager.GetInstance().GetText(GeneralTextId.KEY_SETTING_LOG_OUT);

    }

    /// <summary>
    /// 音效开关设置
    /// </summary>
    void OnButtonSound()
    {
        Debug.Log("音效设置");
        int sound_state = PlayerPrefs.GetInt(GameDefine.SE_SETTING_KEY, 0);
        // Follows the same toggle rule as OnButtonMusic, but only the stored value and the icon
        // change; the only sound played is the click below.
        if (sound_state > 0)
        {
            //关闭音效
            PlayerPrefs.SetInt(GameDefine.SE_SETTING_KEY, 0);
            mSoundImage.sprite = mOpenSprite;

        }
        else
        {
            //开启音效
            PlayerPrefs.SetInt(GameDefine.SE_SETTING_KEY, 1);
            mSoundImage.sprite = mCloseSprite;
        }

        SoundManager.GetInstance().Play_SE(CommonSound.CLICK);
    }
}
