using UnityEngine;
using System;
using System.Collections;
using FenbeNex;
using UnityEngine.UI;
using System.Collections.Generic;

public class UILoginPage : MonoBehaviour
{
    [SerializeField]
    private InputField
        mUserNameInputField;

    [SerializeField]
    private InputField
        mPasswordInputField;

    [SerializeField]
    private Toggle
        mRemembermeToggle;

    [SerializeField]
    private Button
        mRegisterButton;

    [SerializeField]
    private Button
        mLoginButton;

    [SerializeField]
    private UIDropDown
        mSettingDropdown;

    [SerializeField]
    private Text
        mVersionText;//版本号设置显示

    [SerializeField]
    private GameObject
        mLANVEDORLogoImg;

    [SerializeField]
    private GameObject
        mOldLogoImg;

    [SerializeField]
    private GameObject
        m_URLLogo;


    [SerializeField]
    private UIRegisterPage
        mRegisterPage;

    [SerializeField]
    private UIRegisterPage
        mRegisterPageOtherFace;



    private Coroutine
        m_GetLogoCor;

    private GameObject
        mEscapeMessageBox = null;

    private static UILoginPage _install = null;

    //标记值变化时的帧数
    private int mValueChangeFrameCount = -1;

    private void OnEscapeMessageBoxEvent(enMessageBoxCallBackEvent messageBoxEvent)
    {
        if (messageBoxEvent == enMessageBoxCallBackEvent.OK)
        {
            Application.Quit();
        }

        if (messageBoxEvent == enMessageBoxCallBackEvent.CANCEL)
        {
            UIManager.HidePage(UIManager.MessageBoxPagePath);
        }
    }

    // Use this for initialization
    void Awake()
    {
        if (Application.identifier == LoginManager.NORMAL_APP_LIVE_ID && Application.platform != RuntimePlatform.WindowsPlayer)
        {
            mRegisterButton.gameObject.SetActive(false);

            if (mLANVEDORLogoImg)
            {

                mLANVEDORLogoImg.SetActive(false);
            }

            if (mOldLogoImg)
            {
                mOldLogoImg.SetActive(true);
            }

        }
        else
        {
            if (mLANVEDORLogoImg)
            {
                mLANVEDORLogoImg.SetActive(true);
            }

            if (mOldLogoImg)
            {
                mOldLogoImg.SetActive(false);

            }
        }

        _install = this;
        mVersionText.text = "1.0." + LoginManager.version + (LoginManager.isDownLoadFromWebSite ? "p" : string.Empty);

        if (LoginManager.IsSkin11 || LoginManager.IsSkin12 || RenteZo<LoginManager>.GetInstance().IsSkin11CopyActive())
        {
            mRegisterButton.gameObject.SetActive(false);
        }
    }

    void OnEnable()
    {
        string language = UIDropDown.GetLanguageString();
        mSettingDropdown.mCurText.text = language;

        if (mRegisterButton != null)
            mRegisterButton.onClick.AddListener(OnRegisterButtonClick);

        if (mLoginButton != null)
            mLoginButton.onClick.AddListener(OnLoginButtonClick);
    }

    void OnDisable()
    {
        if (mRegisterButton != null)
            mRegisterButton.onClick.RemoveListener(OnRegisterButtonClick);

        if (mLoginButton != null)
            mLoginButton.onClick.RemoveListener(OnLoginButtonClick);
    }

    void Start()
    {
        mUserNameInputField.onValueChanged.AddListener(OnUserNameValueChanged);

        if (mRemembermeToggle.isOn)
        {
            mUserNameInputField.text = PlayerPrefs.GetString(Defs.LOGIN_UUID_KEY, string.Empty);
            mPasswordInputField.text = PlayerPrefs.GetString(Defs.LOGIN_PSWD_KEY, string.Empty);
        }

        if (RenteZo<LoginManager>.GetInstance().mBackLoginReason != string.Empty && RenteZo<LoginManager>.GetInstance().mBackLoginReason != null)
        {
            GameObject msgBox = UIManager.ShowPage(UIManager.MessageBoxPagePath, false);
            //绑定MessageBox事件
            if (msgBox != null)
            {
                UIMessageBoxPage msgBoxPage = msgBox.GetComponent<UIMessageBoxPage>();
                if (msgBoxPage != null)
                {
                    msgBoxPage.SetMsgBox(enMessageBoxType.enMessageBoxType_OK, RenteZo<LocManager>.GetInstance().GetText(GeneralTextId.KEY_NOTICE_TITLE), RenteZo<LoginManager>.GetInstance().mBackLoginReason, OnMessageBoxClosed);
                }

                RenteZo<LoginManager>.GetInstance().mBackLoginReason = string.Empty;
            }
        }
        InitLanguageDropdown();
        if (m_URLLogo != null)
        {
            m_GetLogoCor = StartCoroutine(LoadLogo());
        }
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (mEscapeMessageBox != null)
            {
                OnEscapeMessageBoxEvent(enMessageBoxCallBackEvent.OK);
            }
            else
            {
                ShowEscapeMessageBox();
            }
        }

        if (!mUserNameInputField.isFocused)
        {
            LowerUserName();
        }
    }

    private void OnMessageBoxClosed(enMessageBoxCallBackEvent messageBoxEvent)
    {
        UIManager.HidePage(UIManager.MessageBoxPagePath);
    }

    public static UILoginPage GetInstance()
    {
        return _install;
    }

    public void HideRegisterPages()
    {
        if (mRegisterPage != null)
        {
            mRegisterPage.Clear();
        }

        if (mRegisterPageOtherFace != null)
        {
            mRegisterPageOtherFace.Clear();
        }
    }

    public void AutoLogin(string userName, string password)
    {
        mUserNameInputField.text = userName;
        mPasswordInputField.text = password;
        UIManager.ShowPage(UIManager.WaitTipsPage_PATH, false);
        StartCoroutine(DelayLogin(0));
    }

    IEnumerator DelayLogin(float delay)
    {
        yield return new WaitForSeconds(delay);
        UIManager.HidePage(UIManager.WaitTipsPage_PATH);
        RenteZo<LoginManager>.GetInstance().Login(mUserNameInputField.text, mPasswordInputField.text, true);
    }

    /// <summary>  
    /// 按下ESC键弹出提示框  
    /// </summary>  
    private void ShowEscapeMessageBox()
    {
        mEscapeMessageBox = UIManager.ShowPage(UIManager.MessageBoxPagePath, false);

        UIMessageBoxPage msgBoxPage = mEscapeMessageBox.GetComponent<UIMessageBoxPage>();
        if (msgBoxPage != null)
        {
            msgBoxPage.SetMsgBox(enMessageBoxType.enMessageBoxType_OKCANCEL, RenteZo<LocManager>.GetInstance().GetText(GeneralTextId.KEY_NOTICE_TITLE), RenteZo<LocManager>.GetInstance().GetText(GeneralTextId.KEY_ESCAPE_GAME), OnEscapeMessageBoxEvent);
        }
    }

    /// <summary>  
    /// 弹出提示框  
    /// </summary>  
    private void ShowMessageBox(enMessageBoxType type, string title, string content, enMessageBoxCallBack mbEvent)
    {
        GameObject msgBox = UIManager.ShowPage(UIManager.MessageBoxPagePath, false);
        //绑定MessageBox事件
        if (msgBox != null)
        {
            UIMessageBoxPage msgBoxPage = msgBox.GetComponent<UIMessageBoxPage>();
            if (msgBoxPage != null)
            {
                msgBoxPage.SetMsgBox(type, title, content, mbEvent);
            }
        }
    }

    private void OnRegisterButtonClick()
    {
        if (NetManager.GetConnectStatus() != ConnectStatus.enConnectStatus_Connected)
        {
            UIManager.ShowPage(UIManager.NetTipsPage_PATH, false);
            NetManager.fnStartCommunicate();
            return;
        }

        RenteZo<SoundManager>.GetInstance().Play_SE(CommonSound.CLICK);

        if (mRegisterPage == null)
        {
            GameObject registerBox = UIManager.ShowPage(UIManager.REGISTER_PAGE_PATH, false);
            if (registerBox != null)
            {
                UIRegisterPage registerPage = registerBox.GetComponent<UIRegisterPage>();
                if (registerPage != null)
                {
                    registerPage.OpenRegisterPage(null);
                }
            }
        }
        else
        {
            mRegisterPage.gameObject.SetActive(true);
            mRegisterPage.GetComponentInChildren<Animator>().Play("BoxShow", 0, 0f);
            mRegisterPage.OpenRegisterPage(HideRegisterPages);

            if (mRegisterPageOtherFace != null)
            {
                mRegisterPageOtherFace.gameObject.SetActive(true);
                mRegisterPageOtherFace.GetComponentInChildren<Animator>().Play("BoxShow", 0, 0f);
                mRegisterPageOtherFace.OpenRegisterPage(HideRegisterPages);
            }
        }
    }

    private void OnLoginButtonClick()
    {
        LowerUserName();

        if (NetManager.GetConnectStatus() != ConnectStatus.enConnectStatus_Connected)
        {
            UIManager.ShowPage(UIManager.NetTipsPage_PATH, false);
            NetManager.fnStartCommunicate();
            return;
        }

        RenteZo<SoundManager>.GetInstance().Play_SE(CommonSound.CLICK);

        string title = "NOTICE";
        string content = string.Empty;

        if (mUserNameInputField == null || mPasswordInputField == null)
        {
            content = "App is Error !!!";
        }

        if (mUserNameInputField.text.Length <= 0 || mPasswordInputField.text.Length <= 0)
        {
            content = RenteZo<LocManager>.GetInstance().GetText(GeneralTextId.KEY_LOGIN_USENAMENULL);
        }

        if (content != null && content.Length > 1)
        {
            ShowMessageBox(enMessageBoxType.enMessageBoxType_OK, title, content, OnMessageBoxClosed);
            return;
        }

        if (mRemembermeToggle.isOn)
        {
            PlayerPrefs.SetString(Defs.LOGIN_UUID_KEY, mUserNameInputField.text);
            PlayerPrefs.SetString(Defs.LOGIN_PSWD_KEY, mPasswordInputField.text);
        }

        RenteZo<LoginManager>.GetInstance().Login(mUserNameInputField.text, mPasswordInputField.text, false);
    }

    void OnDestroy()
    {
        mUserNameInputField = null;
        mPasswordInputField = null;
        mRemembermeToggle = null;
        mRegisterButton = null;
        mLoginButton = null;
        if (m_GetLogoCor != null)
        {
            StopCoroutine(m_GetLogoCor);
            m_GetLogoCor = null;
        }
    }

    private void OnUserNameValueChanged(string value)
    {
        if (Time.frameCount != mValueChangeFrameCount)
        {
            LowerUserName();
        }
    }

    private void LowerUserName()
    {
        string userName = mUserNameInputField.text;
        if (userName.ToLower() != userName)
        {
            mValueChangeFrameCount = Time.frameCount;
            mUserNameInputField.text = userName.ToLower();
        }
    }

    public void InitLanguageDropdown()
    {
        string value = UIDropDown.GetLanguageString();
        List<LocalizationItem> list = RenteZo<LocManager>.GetInstance().GetLocalizationList();

        mSettingDropdown.onItemEvent = OnLanguageSelected;

        for (int i = 0; i < list.Count; i++)
        {

            mSettingDropdown.AddValue(list[i].mLanguageDes);
            if (value.Equals(list[i].mLanguage))
            {
                mSettingDropdown.mCurText.text = list[i].mLanguageDes;
            }
        }

    }

    private void OnLanguageSelected(int index)
    {
        string language = RenteZo<LocManager>.GetInstance().GetLocalizationList()[index].mLanguage;
        UnityEngine.PlayerPrefs.SetString(TableManager.APP_LANGS, language);
        RenteZo<GlobalEventNotify>.GetInstance().FireEvent(5, null);
        UGUILocText[] locTexts = UnityEngine.Object.FindObjectsOfType<UGUILocText>();
        for (int i = 0; i < locTexts.Length; i++)
        {
            UGUILocText locText = locTexts[i];
            locText.Refresh();
        }
        RenteZo<LoginManager>.GetInstance().LanguageChoose();
    }

    IEnumerator LoadLogo()
    {
        string url = "";
#if UNITY_EDITOR || UNITY_IPHONE
        url = ResCommonConst.PicAppIconPath + "/" + "gametitle.png";
#else
		url = "jar:file://" + Application.dataPath + "!/assets/" + ResCommonConst.PicAppIconPath + "/" + "gametitle.png";
#endif

        using (WWW www = new WWW(url))
        {
            yield return www;

            if (www.error == null)
                m_URLLogo.GetComponent<RawImage>().texture = www.texture;
        }
    }

}
