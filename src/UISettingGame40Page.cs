/*
 * Drives a settings page with music and sound switches, a language dropdown, a logout confirmation
 * and a pair of screen-orientation toggles. Music and sound state lives in PlayerPrefs: a value
 * above 0 means the channel is off, and the default 0 means on. Each click flips the stored value
 * and swaps the shared open and close sprites. The language choice is stored under
 * TableManager.APP_LANGS and broadcast as CHANGE_LANGUAGE through GlobalEventNotify, whose handler
 * rewrites the five labels. RefreshPage subscribes that handler and leaving the page unsubscribes
 * it, while OnEnable and OnDisable add and remove the button listeners in matching pairs.
 */
using FenbeNex;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UISettingGame40Page : MonoBehaviour
{
    /// <summary>
    /// Shown on mMusicImage and mSoundImage when the channel is on (stored value 0), while
    /// mCloseSprite marks the off state.
    /// </summary>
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
    /// <summary>
    /// Parent of the language items; OnSettingItemClick calls GetComponent on each child, so every
    /// child must carry a UISettingPageItem.
    /// </summary>
    [SerializeField]
    private GameObject mSettingRootObj;
    /// <summary>
    /// Filled in the same order as LocManager's localization list, so a dropdown index maps
    /// straight back into that list in SelectLanguageEvent.
    /// </summary>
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
    
    /// <summary>
    /// Its first two children are the orientation toggles: child 0 is on when PlayerPrefs "Screen"
    /// is 1, and child 1 is on otherwise.
    /// </summary>
    [SerializeField]
    private ToggleGroup toggleG;
    /// <summary>
    /// False when the toggle that is on is named Vertical and true for any other name; SetScreen
    /// and OnClickHorizatol pass it to every UIWhirlSet.
    /// </summary>
    private bool isHeng = true;
    #region
    /// <summary>
    /// Result handler for the logout message box. Only OK sends the logout request and switches to
    /// the CStateLogin state, while every result, cancel included, closes the message box page.
    /// </summary>
    private void DialogCallback(enMessageBoxCallBackEvent a)
    {
        if (a == enMessageBoxCallBackEvent.OK)
        {
            RenteZo<LobbyManager>.GetInstance().ReqLogout();
            StateManager.ChangeState("CStateLogin", false);
        }
        UIManager.HidePage(UIManager.MessageBoxPagePath);
    }
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// CHANGE_LANGUAGE handler; it ignores both arguments and re-reads the five labels from
    /// LocManager, so they follow whatever language LocManager now reports.
    /// </summary>
    void DealUW3dGameToUIGame(int even, object param)
    {
        mTitleText.text = RenteZo<LocManager>.GetInstance().GetText(GeneralTextId.KEY_SETTING_TITLE);
        mMusicText.text = RenteZo<LocManager>.GetInstance().GetText(GeneralTextId.KEY_SETTING_MUSIC);
        mSoundText.text = RenteZo<LocManager>.GetInstance().GetText(GeneralTextId.KEY_SETTING_SOUND);
        mLanguageText.text = RenteZo<LocManager>.GetInstance().GetText(GeneralTextId.KEY_SETTING_LANGUAGE);
        mLogOutText.text = RenteZo<LocManager>.GetInstance().GetText(GeneralTextId.KEY_SETTING_LOG_OUT);
    }
    #endregion

    /// <summary>
    /// Call after showing the page. The handler is removed before it is added so repeated calls do
    /// not pile up subscriptions, and then the dropdown and sprites are rebuilt from PlayerPrefs.
    /// Example: an SE value of 1 with no BGM key gives the close sprite on sound and the open
    /// sprite on music.
    /// </summary>
    public void RefreshPage()
    {
        RenteZo<GlobalEventNotify>.GetInstance().RemoveListener((int)enGlobalEvents.CHANGE_LANGUAGE, DealUW3dGameToUIGame);
        RenteZo<GlobalEventNotify>.GetInstance().AddListener((int)enGlobalEvents.CHANGE_LANGUAGE, DealUW3dGameToUIGame);
        RefreshLanguageItem();

        int soundState = PlayerPrefs.GetInt(GameDefine.SE_SETTING_KEY, 0);
        mSoundImage.sprite = soundState > 0 ? mCloseSprite : mOpenSprite;

        int musicState = PlayerPrefs.GetInt(GameDefine.BGM_SETTING_KEY, 0);
        mMusicImage.sprite = musicState > 0 ? mCloseSprite : mOpenSprite;
    }

    /// <summary>
    /// Flips the sound-effect flag. A stored value above 0 becomes 0 (on, open sprite), and
    /// anything else becomes 1 (off, close sprite); the click effect plays after the new value is
    /// written.
    /// </summary>
    private void BtnOn_SoundClick()
    {
        Debug.Log("音效设置");

        //已处于不可用状态
        int isClose = PlayerPrefs.GetInt(GameDefine.SE_SETTING_KEY, 0);
        if (isClose > 0)
        {
            PlayerPrefs.SetInt(GameDefine.SE_SETTING_KEY, 0);
            mSoundImage.sprite = mOpenSprite;

        }
        else
        {
            
            PlayerPrefs.SetInt(GameDefine.SE_SETTING_KEY, 1);
            mSoundImage.sprite = mCloseSprite;

            
        }
        RenteZo<SoundManager>.GetInstance().Play_SE(CommonSound.CLICK);
    }

    /// <summary>
    /// Logout button handler. It opens the shared message box page as an OK/Cancel prompt and
    /// routes the answer to DialogCallback; if the page or its UIMessageBoxPage component is
    /// missing, nothing further happens.
    /// </summary>
    private void OnClickLogOut()
    {
        Debug.Log("退出登录");
        RenteZo<SoundManager>.GetInstance().Play_SE(CommonSound.CLICK);
        GameObject uiObj = UIManager.ShowPage(UIManager.MessageBoxPagePath, false);
        if (uiObj != null)
        {
            UIMessageBoxPage msgBox = uiObj.GetComponent<UIMessageBoxPage>();
            if (msgBox != null)
            {
                msgBox.SetMsgBox(enMessageBoxType.enMessageBoxType_OKCANCEL, RenteZo<LocManager>.GetInstance().GetText(GeneralTextId.KEY_NOTICE_TITLE), RenteZo<LocManager>.GetInstance().GetText(GeneralTextId.KEY_REGISTER_LOCAL_TIPS_9), DialogCallback);
            }
        }
    }

    /// <summary>
    /// Shows the same prompt as OnClickLogOut, written with early returns.
    /// </summary>
    private void ShowLogOutDialog()
    {
        Debug.Log("退出登录");
        RenteZo<SoundManager>.GetInstance().Play_SE(CommonSound.CLICK);
        GameObject dialogObj = UIManager.ShowPage(UIManager.MessageBoxPagePath, false);
        if (dialogObj == null)
        {
            return;
        }
        UIMessageBoxPage page = dialogObj.GetComponent<UIMessageBoxPage>();
        if (page == null)
        {
            return;
        }
        string title = RenteZo<LocManager>.GetInstance().GetText(GeneralTextId.KEY_NOTICE_TITLE);
        string content = RenteZo<LocManager>.GetInstance().GetText(GeneralTextId.KEY_REGISTER_LOCAL_TIPS_9);
        page.SetMsgBox(enMessageBoxType.enMessageBoxType_OKCANCEL, title, content, DialogCallback);
    }

    void AddEvent()
    {

    }

    void RemoveEvent()
    {

    }

    /// <summary>
    /// Radio-style selection: it clears the mark on every child under mSettingRootObj, marks the
    /// clicked item, stores its tag as the language code and then broadcasts CHANGE_LANGUAGE.
    /// </summary>
    private void OnSettingItemClick(UISettingPageItem item)
    {
        Transform root = mSettingRootObj.transform;
        for (int i = 0; i < root.childCount; i++)
        {
            root.GetChild(i).GetComponent<UISettingPageItem>().SetMarkShow(false);
        }
        item.SetMarkShow(true);
        PlayerPrefs.SetString(TableManager.APP_LANGS, item.GetTag());
        RenteZo<GlobalEventNotify>.GetInstance().FireEvent((int)enGlobalEvents.CHANGE_LANGUAGE, null);
    }

    /// <summary>
    /// Behaves the same as OnSettingItemClick.
    /// </summary>
    private void OnSettingClick(UISettingPageItem pet)
    {
        for (int i = 0; i < mSettingRootObj.transform.childCount; i++)
        {
            mSettingRootObj.transform.GetChild(i).GetComponent<UISettingPageItem>().SetMarkShow(false);
        }
        pet.SetMarkShow(true);
        PlayerPrefs.SetString(TableManager.APP_LANGS, pet.GetTag());
        RenteZo<GlobalEventNotify>.GetInstance().FireEvent((int)enGlobalEvents.CHANGE_LANGUAGE, null);
    }

    /// <summary>
    /// Same handling as DialogCallback: OK logs out and returns to the login state, and any result
    /// hides the message box.
    /// </summary>
    private void DialogLogOutCallback(enMessageBoxCallBackEvent type)
    {
        if (type == enMessageBoxCallBackEvent.OK)
        {
            RenteZo<LobbyManager>.GetInstance().ReqLogout();
            StateManager.ChangeState("CStateLogin", false);
        }
        UIManager.HidePage(UIManager.MessageBoxPagePath);
    }

    /// <summary>
    /// Each listener added here is removed one-for-one in OnDisable, so an enable/disable cycle
    /// leaves no extra listener on any button.
    /// </summary>
    private void OnEnable()
    {
        mBackButton.onClick.AddListener(OnBackBtnClick);
        mLogoutButton.onClick.AddListener(OnClickLogOut);
        mMusicButton.onClick.AddListener(BtnOn_MusicClick);
        mSoundButton.onClick.AddListener(BtnOn_SoundClick);
        // A missing "Screen" key reads as 0, so the second toggle is selected by default.
        if (PlayerPrefs.GetInt("Screen") == 1)

        {
            toggleG.transform.GetChild(0).GetComponent<Toggle>().isOn=true;
            toggleG.transform.GetChild(1).GetComponent<Toggle>().isOn=false;
        }
        else
        {
            toggleG.transform.GetChild(0).GetComponent<Toggle>().isOn = false;
            toggleG.transform.GetChild(1).GetComponent<Toggle>().isOn = true;
        }
    }

    /// <summary>
    /// Same registration as OnEnable; pairs with RemoveButtonListeners.
    /// </summary>
    private void AddButtonListeners()
    {
        mBackButton.onClick.AddListener(OnBackBtnClick);
        mLogoutButton.onClick.AddListener(OnClickLogOut);
        mMusicButton.onClick.AddListener(BtnOn_MusicClick);
        mSoundButton.onClick.AddListener(BtnOn_SoundClick);

        bool firstOn = PlayerPrefs.GetInt("Screen") == 1;
        toggleG.transform.GetChild(0).GetComponent<Toggle>().isOn = firstOn;
        toggleG.transform.GetChild(1).GetComponent<Toggle>().isOn = !firstOn;
    }

    /// <summary>
    /// Back button handler. GetInstanceWithoutCreate is used so that unsubscribing never creates a
    /// GlobalEventNotify just to remove a listener from it; the page is then hidden by
    /// GAME40_SETTING_PATH.
    /// </summary>
    private void OnBackBtnClick()
    {
        Debug.Log("关闭设置页面");
        RenteZo<SoundManager>.GetInstance().Play_SE(CommonSound.SCROLL);
        if (RenteZo<GlobalEventNotify>.GetInstanceWithoutCreate() != null)
        {
            RenteZo<GlobalEventNotify>.GetInstanceWithoutCreate().RemoveListener((int)enGlobalEvents.CHANGE_LANGUAGE, DealUW3dGameToUIGame);
        }
        UIManager.HidePage(UIManager.GAME40_SETTING_PATH);
    }


    /// <summary>
    /// Same close steps as OnBackBtnClick.
    /// </summary>
    private void OnClickClose()
    {
        Debug.Log("关闭设置页面");
        RenteZo<SoundManager>.GetInstance().Play_SE(CommonSound.SCROLL);
        if (RenteZo<GlobalEventNotify>.GetInstanceWithoutCreate() != null)
        {
            RenteZo<GlobalEventNotify>.GetInstanceWithoutCreate().RemoveListener((int)enGlobalEvents.CHANGE_LANGUAGE, DealUW3dGameToUIGame);
        }
        UIManager.HidePage(UIManager.GAME40_SETTING_PATH);
    }
    /// <summary>
    /// Does the same work as RefreshPage, using if/else instead of the conditional operator.
    /// </summary>
    public void OnEnabel()
    {
        RenteZo<GlobalEventNotify>.GetInstance().RemoveListener((int)enGlobalEvents.CHANGE_LANGUAGE, DealUW3dGameToUIGame);
        RenteZo<GlobalEventNotify>.GetInstance().AddListener((int)enGlobalEvents.CHANGE_LANGUAGE, DealUW3dGameToUIGame);
        RefreshLanguageItem();

        int isSoundClose = PlayerPrefs.GetInt(GameDefine.SE_SETTING_KEY, 0);
        if (isSoundClose > 0)
        {
            mSoundImage.sprite = mCloseSprite;
        }
        else
        {
            mSoundImage.sprite = mOpenSprite;
        }

        int isMusicClose = PlayerPrefs.GetInt(GameDefine.BGM_SETTING_KEY, 0);
        if (isMusicClose > 0)
        {
            mMusicImage.sprite = mCloseSprite;
        }
        else
        {
            mMusicImage.sprite = mOpenSprite;
        }

    }

    /// <summary>
    /// Same dropdown fill as RefreshLanguageItem.
    /// </summary>
    public void InitializeItem()
    {
        string curLang = PlayerPrefs.GetString(TableManager.APP_LANGS, "EN");
        List<LocalizationItem> items = RenteZo<LocManager>.GetInstance().GetLocalizationList();

        mSettingDropdown.onItemEvent = SelectLanguageEvent;

        for (int i = 0; i < items.Count; i++)
        {
            mSettingDropdown.AddValue(items[i].mLanguageDes);
            if (curLang.Equals(items[i].mLanguage))
            {
                mSettingDropdown.mCurText.text = items[i].mLanguageDes;
            }
        }

    }
    #region
    /// <summary>
    /// Applies the orientation of the first active toggle that is on to every UIWhirlSet in the
    /// scene, then stops. If no toggle is on, isHeng and the layouts stay unchanged.
    /// FindObjectsOfType returns only active objects, so inactive UIWhirlSet instances are not
    /// updated.
    /// </summary>
    public void SetScreen()
    {
        foreach (var t in toggleG.ActiveToggles())
        {
            if (t.isOn == true)
            {
                if (t.name == "Vertical")
                {
                    isHeng = false;
                    Debug.Log("当前竖版");
                }
                else
                {
                    isHeng = true;
                    Debug.Log("当前横版");
                }

                var board= FindObjectsOfType<UIWhirlSet>();
                if (board.Length >0)
                {
                    for(int i=0;i< board.Length; i++)
                    {
                        board[i].SetScreenLayout(isHeng);
                    }
                }
              

                break;
            }
        }
    }
    /// <summary>
    /// Same logic as SetScreen.
    /// </summary>
    public void OnClickHorizatol()
    {
        foreach (var t in toggleG.ActiveToggles())
        {
            if (t.isOn == true)
            {
                if (t.name=="Vertical")
                {
                    isHeng = false;
                    Debug.Log("当前竖版");
                }
                else
                {
                    isHeng = true;
                    Debug.Log("当前横版");
                }

                var board = FindObjectsOfType<UIWhirlSet>();
                if (board.Length > 0)
                {
                    for (int i = 0; i < board.Length; i++)
                    {
                        board[i].SetScreenLayout(isHeng);
                    }
                }


                break;
            }
        }
    }
    #endregion

    /// <summary>
    /// Unsubscribes the language handler without creating the notifier, then drops the serialized
    /// references. After this, the page's methods cannot use these fields until they are assigned
    /// again.
    /// </summary>
    private void OnDisabel()
    {
        if (RenteZo<GlobalEventNotify>.GetInstanceWithoutCreate() != null)
        {
            RenteZo<GlobalEventNotify>.GetInstanceWithoutCreate().RemoveListener((int)enGlobalEvents.CHANGE_LANGUAGE, DealUW3dGameToUIGame);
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
    /// Reads the saved language code, defaulting to "EN" when none is stored, and adds every
    /// LocManager language description to the dropdown. The entry whose code matches is shown; with
    /// no match, mCurText keeps its previous text. onItemEvent is assigned rather than added to, so
    /// SelectLanguageEvent is its only handler.
    /// </summary>
    public void RefreshLanguageItem()
    {
        string selected = PlayerPrefs.GetString(TableManager.APP_LANGS, "EN");
        List<LocalizationItem> languages = RenteZo<LocManager>.GetInstance().GetLocalizationList();

        mSettingDropdown.onItemEvent = SelectLanguageEvent;

        for (int i = 0; i < languages.Count; i++)
        {
            LocalizationItem language = languages[i];
            mSettingDropdown.AddValue(language.mLanguageDes);
            if (selected.Equals(language.mLanguage))
            {
                mSettingDropdown.mCurText.text = language.mLanguageDes;
            }
        }
    }

    /// <summary>
    /// Dropdown pick: index is a position in the localization list, in the same order
    /// RefreshLanguageItem used to fill the dropdown. The code is saved before CHANGE_LANGUAGE
    /// fires, so it is already stored when listeners run. Then every active UGUILocText in the
    /// scene redraws itself.
    /// </summary>
    void SelectLanguageEvent(int index)
    {
        string languageStr=RenteZo<LocManager>.GetInstance().GetLocalizationList()[index].mLanguage;
        PlayerPrefs.SetString(TableManager.APP_LANGS, languageStr);
        RenteZo<GlobalEventNotify>.GetInstance().FireEvent((int)enGlobalEvents.CHANGE_LANGUAGE, null);

        UGUILocText[] texts = GameObject.FindObjectsOfType<UGUILocText>();
        foreach(UGUILocText t in texts)
        {
            t.RefreshText();
        }
    }

    /// <summary>
    /// Same steps as SelectLanguageEvent.
    /// </summary>
    private void OnSelectLanguage(int index)
    {
        LocalizationItem item = RenteZo<LocManager>.GetInstance().GetLocalizationList()[index];
        PlayerPrefs.SetString(TableManager.APP_LANGS, item.mLanguage);
        RenteZo<GlobalEventNotify>.GetInstance().FireEvent((int)enGlobalEvents.CHANGE_LANGUAGE, null);

        foreach (UGUILocText locText in GameObject.FindObjectsOfType<UGUILocText>())
        {
            locText.RefreshText();
        }
    }

    /// <summary>
    /// Same label refresh as DealUW3dGameToUIGame, with the LocManager fetched only once.
    /// </summary>
    private void RefreshLocText(int even, object param)
    {
        LocManager locManager = RenteZo<LocManager>.GetInstance();
        mTitleText.text = locManager.GetText(GeneralTextId.KEY_SETTING_TITLE);
        mMusicText.text = locManager.GetText(GeneralTextId.KEY_SETTING_MUSIC);
        mSoundText.text = locManager.GetText(GeneralTextId.KEY_SETTING_SOUND);
        mLanguageText.text = locManager.GetText(GeneralTextId.KEY_SETTING_LANGUAGE);
        mLogOutText.text = locManager.GetText(GeneralTextId.KEY_SETTING_LOG_OUT);
    }

    /// <summary>
    /// Runs the same cleanup as OnDisabel when the object is destroyed.
    /// </summary>
    private void OnDestroy()
    {
        if (RenteZo<GlobalEventNotify>.GetInstanceWithoutCreate() != null)
        {
            RenteZo<GlobalEventNotify>.GetInstanceWithoutCreate().RemoveListener((int)enGlobalEvents.CHANGE_LANGUAGE, DealUW3dGameToUIGame);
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
    /// Undoes AddButtonListeners; RemoveListener matches only when it is given the same method
    /// references.
    /// </summary>
    private void RemoveButtonListeners()
    {
        mBackButton.onClick.RemoveListener(OnBackBtnClick);
        mLogoutButton.onClick.RemoveListener(OnClickLogOut);
        mMusicButton.onClick.RemoveListener(BtnOn_MusicClick);
        mSoundButton.onClick.RemoveListener(BtnOn_SoundClick);
    }

    /// <summary>
    /// Flips the music flag. Turning music on restarts BGM_LOGIN through Play_BGM with false, and
    /// turning it off calls Stop_BGM. Example: a stored 0 becomes 1, the close sprite is shown and
    /// Stop_BGM runs.
    /// </summary>
    private void BtnOn_MusicClick()
    {
        Debug.Log("音乐设置");
       
        //已处于不可用状态
        int isClose = PlayerPrefs.GetInt(GameDefine.BGM_SETTING_KEY, 0);
        if (isClose > 0)
        {
            PlayerPrefs.SetInt(GameDefine.BGM_SETTING_KEY, 0);
            mMusicImage.sprite = mOpenSprite;
            //恢复播放大厅背景音乐
            RenteZo<SoundManager>.GetInstance().Play_BGM(CommonSound.BGM_LOGIN,false);
        }
        else
        {
            //停止播放大厅背景音乐
            PlayerPrefs.SetInt(GameDefine.BGM_SETTING_KEY, 1);
            mMusicImage.sprite = mCloseSprite;
            //停止播放背景音乐
            RenteZo<SoundManager>.GetInstance().Stop_BGM();
        }
        RenteZo<SoundManager>.GetInstance().Play_SE(CommonSound.CLICK);
    }
    /// <summary>
    /// Same toggle as BtnOn_MusicClick.
    /// </summary>
    private void OnMusicClick()
    {
        Debug.Log("音乐设置");
        //已处于不可用状态
        int isClose = PlayerPrefs.GetInt(GameDefine.BGM_SETTING_KEY, 0);
        if (isClose > 0)
        {
            PlayerPrefs.SetInt(GameDefine.BGM_SETTING_KEY, 0);
            mMusicImage.sprite = mOpenSprite;
            //恢复播放大厅背景音乐
            RenteZo<SoundManager>.GetInstance().Play_BGM(CommonSound.BGM_LOGIN, false);
        }
        else
        {
            //停止播放大厅背景音乐
            PlayerPrefs.SetInt(GameDefine.BGM_SETTING_KEY, 1);
            mMusicImage.sprite = mCloseSprite;
            //停止播放背景音乐
            RenteZo<SoundManager>.GetInstance().Stop_BGM();
        }
        RenteZo<SoundManager>.GetInstance().Play_SE(CommonSound.CLICK);
    }

    /// <summary>
    /// Same toggle as BtnOn_SoundClick.
    /// </summary>
    private void OnSoundClick()
    {
        Debug.Log("音效设置");

        //已处于不可用状态
        int isClose = PlayerPrefs.GetInt(GameDefine.SE_SETTING_KEY, 0);
        if (isClose > 0)
        {
            PlayerPrefs.SetInt(GameDefine.SE_SETTING_KEY, 0);
            mSoundImage.sprite = mOpenSprite;

        }
        else
        {
            
            PlayerPrefs.SetInt(GameDefine.SE_SETTING_KEY, 1);
            mSoundImage.sprite = mCloseSprite;

            
        }
        RenteZo<SoundManager>.GetInstance().Play_SE(CommonSound.CLICK);
    }

    /// <summary>
    /// Removes the four listeners that OnEnable added. Unity calls OnDisable before OnDestroy nulls
    /// the button fields, so the references are still set here.
    /// </summary>
    private void OnDisable()
    {
        mBackButton.onClick.RemoveListener(OnBackBtnClick);
        mLogoutButton.onClick.RemoveListener(OnClickLogOut);
        mMusicButton.onClick.RemoveListener(BtnOn_MusicClick);
        mSoundButton.onClick.RemoveListener(BtnOn_SoundClick);
    }
}
