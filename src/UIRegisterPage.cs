/*
 * Drives the account registration form. OpenRegisterPage stores a close callback and shows a
 * random four-digit code that the user must type back. OnCreateButton checks the fields in a fixed
 * order and shows the first failure in a message box; otherwise it passes name, password, email
 * and phone to LoginManager.Register. The user name is kept lowercase both from Update and from
 * the field's value-changed event, and a frame counter stops the two from fighting.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

public class UIRegisterPage : MonoBehaviour {

    [SerializeField]
    private Button mCreateButton;
    [SerializeField]
    private Button mCancelButton;
    [SerializeField]
    private Button mCloseButton;
    [SerializeField]
    private InputField mUserNameInputField;
    [SerializeField]
    private InputField mEmailInputField;
    [SerializeField]
    private InputField mPasswordInputField;
    [SerializeField]
    private InputField mPhoneInputField;
    [SerializeField]
    private InputField mConfirmPasswordInputField;
  
    [SerializeField]
    private InputField mEnterTheCodeShowInputField;
    [SerializeField]
    private Text mCodeText;
    /// <summary>
    /// Set by OpenRegisterPage and called only from the close button; Cancel just clears the form.
    /// </summary>
    private Action eventClose;
   

        // Use this for initialization
    void Start () {
        // Registered once in Start rather than OnEnable, so it stays attached while the page is
        // disabled and re-enabled.
        mUserNameInputField.onValueChanged.AddListener(onNameValueChange);
    }
    // Update is called once per frame
    void Update () {
        // Lowercases the name on every frame the field is not focused, catching text set while the
        // field was inactive or just left.
        if(!mUserNameInputField.isFocused)
        {
            ConvertInputFiledStrToLower();
        }
    }
    
    void OnEnable()
    {
  
        // Paired with the removals in OnDisable so that enabling the page several times does not
        // stack duplicate click handlers.
        mCreateButton.onClick.AddListener(OnCreateButton);
        mCancelButton.onClick.AddListener(OnCancelButton);
        mCloseButton.onClick.AddListener(OnClickCloseButton);
    }
    void OnDisable()
    {
 
        mCreateButton.onClick.RemoveListener(OnCreateButton);
        mCancelButton.onClick.RemoveListener(OnCancelButton);
        mCloseButton.onClick.RemoveListener(OnClickCloseButton);
    }

    void OnDestroy()
    {
        mCreateButton = null;
        mCancelButton = null;
        mCloseButton = null;
        mUserNameInputField = null;
        mEmailInputField = null;
        mPasswordInputField = null;
        mPhoneInputField = null;
        mConfirmPasswordInputField = null;
        mEnterTheCodeShowInputField = null;
        mCodeText = null;
    }

    void OnClickCloseButton()
    {
        RenteZo<SoundManager>.GetInstance().Play_SE(CommonSound.CLOSE);
        Clear();

        if ( eventClose != null )
        {
            eventClose();
        }
    }

    public void OpenRegisterPage(Action func)
    {
        eventClose = func;
        // The int overload of Random.Range excludes its upper bound, so the code is 1000 to 9998
        // and always four digits.
        int Num = UnityEngine.Random.Range(1000, 9999);
        mCodeText.text = Num.ToString();

    }

    private void OnCreateButton()
    {
        // Runs first so that both the length check and Register see the lowercased name.
        ConvertInputFiledStrToLower();
        RenteZo<SoundManager>.GetInstance().Play_SE(CommonSound.CLICK);

        string svrCheckdataTitle = RenteZo<LocManager>.GetInstance().GetText(GeneralTextId.KEY_NOTICE_TITLE);
        string svrCheckdata = string.Empty;

        if (mUserNameInputField == null ||
                mPasswordInputField == null ||
                    mEmailInputField == null ||
                        mPhoneInputField == null ||
                            mConfirmPasswordInputField == null ||
                                mEnterTheCodeShowInputField == null)
        {
            svrCheckdata = RenteZo<LocManager>.GetInstance().GetText(GeneralTextId.KEY_REGISTER_LOCAL_TIPS_0);
        }
        // Only the first failing check in this else-if chain sets the message. The order is: empty
        // name, password, email, phone, confirmation and code, then password mismatch, wrong code,
        // and a name shorter than 5. For example, "abc" with every other field valid yields tip
        // 11.
        if (mUserNameInputField.text.Length <= 0)
        {
            svrCheckdata = RenteZo<LocManager>.GetInstance().GetText(GeneralTextId.KEY_REGISTER_LOCAL_TIPS_1);
        }
        else if (mPasswordInputField.text.Length <= 0)
        {
            svrCheckdata = RenteZo<LocManager>.GetInstance().GetText(GeneralTextId.KEY_REGISTER_LOCAL_TIPS_2);
        }
        else if (mEmailInputField.text.Length <= 0)
        {
            svrCheckdata = RenteZo<LocManager>.GetInstance().GetText(GeneralTextId.KEY_REGISTER_LOCAL_TIPS_3);
        }
        else if (mPhoneInputField.text.Length <= 0)
        {
            svrCheckdata = RenteZo<LocManager>.GetInstance().GetText(GeneralTextId.KEY_REGISTER_LOCAL_TIPS_4);
        }
        else if (mConfirmPasswordInputField.text.Length <= 0)
        {
            svrCheckdata = RenteZo<LocManager>.GetInstance().GetText(GeneralTextId.KEY_REGISTER_LOCAL_TIPS_5);
        }
        else if (mEnterTheCodeShowInputField.text.Length <= 0)
        {
            svrCheckdata = RenteZo<LocManager>.GetInstance().GetText(GeneralTextId.KEY_REGISTER_LOCAL_TIPS_6);
        }
        
        else if (mConfirmPasswordInputField.text != mPasswordInputField.text)
        {
            svrCheckdata = RenteZo<LocManager>.GetInstance().GetText(GeneralTextId.KEY_REGISTER_LOCAL_TIPS_10);
        }
        else if ( mEnterTheCodeShowInputField.text.Length > 0 &&
            !mEnterTheCodeShowInputField.text.Equals( mCodeText.text ) )
        {
            svrCheckdata = RenteZo<LocManager>.GetInstance().GetText(GeneralTextId.KEY_REGISTER_LOCAL_TIPS_8);
        }
        else if (mUserNameInputField.text.Length < 5)
        {
            svrCheckdata = RenteZo<LocManager>.GetInstance().GetText(GeneralTextId.KEY_REGISTER_LOCAL_TIPS_11);
        }
        // An empty message means every check passed; any tip text stops registration here.
        if (svrCheckdata != null && svrCheckdata.Length > 1)
        {
            clickButton(enMessageBoxType.enMessageBoxType_OK, svrCheckdataTitle, svrCheckdata, (msgObj) =>
            {
                UIManager.HidePage(UIManager.MessageBoxPagePath);
            });
            return;
        }

        RenteZo<LoginManager>.GetInstance().Register(mUserNameInputField.text,
          mPasswordInputField.text,
           mEmailInputField.text,
           mPhoneInputField.text);
    }
    /// <summary>
    /// Register Clear
    /// </summary>
    public void Clear()
    {
        // The shown code is not reset here; a new one is drawn only on the next OpenRegisterPage
        // call.
        mUserNameInputField.text = string.Empty;
        mEmailInputField.text = string.Empty;
        mPasswordInputField.text = string.Empty;
        mPhoneInputField.text = string.Empty;
        mConfirmPasswordInputField.text = string.Empty;
        mEnterTheCodeShowInputField.text = string.Empty;
        this.gameObject.SetActive(false);
        UIManager.HidePage(UIManager.REGISTER_PAGE_PATH);
    }

    void OnCancelButton()
    {
        RenteZo<SoundManager>.GetInstance().Play_SE(CommonSound.CLOSE);
        Clear();
    }
    // 当前帧是否有输入框的值改变变小写了
    private int mValueChangeFrameCount = -1;

    // 回调
    void onNameValueChange(string name)
    {
        if (Time.frameCount != mValueChangeFrameCount)
        {
            ConvertInputFiledStrToLower();
        }
    }
    // 把输入的所有字符换成小写
    void ConvertInputFiledStrToLower()
    {
        string name = mUserNameInputField.text;
        // Writes only when the text differs, which ends the loop. For "Bob", the field becomes
        // "bob" and the counter is set. The callback that follows sees the same frame and does
        // nothing.
        if (name.ToLower() != name)
        {
            mValueChangeFrameCount = Time.frameCount;
            mUserNameInputField.text = name.ToLower();
        }
    }
    /// <summary>
    /// 消息abox
    /// </summary>
    void clickButton(enMessageBoxType msgType, string msgTitle, string msg, enMessageBoxCallBack callback)
    {
        // If the message box page or its component is missing, nothing is shown, yet
        // OnCreateButton still returns without registering.
        GameObject go = UIManager.ShowPage(UIManager.MessageBoxPagePath, false);
        if (go != null)
        {
            UIMessageBoxPage page = go.GetComponent<UIMessageBoxPage>();
            if (page != null)
            {
                page.SetMsgBox(msgType, msgTitle, msg, callback);
            }
        }
    }

}
