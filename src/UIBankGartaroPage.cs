/*
 * Drives a bank withdrawal screen with two tabs: a withdraw form and a transaction history list.
 * Start asks LobbyManager for bank data with type 2. Replies arrive on the global event bus as
 * kQuery_Back, and handQueryBankEvent sends each one, by whichever payload field is set, to fill
 * the form, rebuild the history rows or show an error. A withdrawal is throttled by a timestamp
 * kept in PlayerPrefs, checked against the balance cached from the last withdraw reply, and sent
 * with reqBankWithdraw; its kInsert_Back reply shows a notice and reloads the history. Bus
 * listeners are added in OpenBankPage and removed in OnDestroy, while button listeners follow
 * OnEnable and OnDisable.
 */
using UnityEngine;
using Math = System.Math;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System;
using System.Text;
using System.Text.RegularExpressions;

public class UIBankGartaroPage : MonoBehaviour
{
    [SerializeField] protected Button mBackButton;
    /// <summary>
    /// Tab buttons. SwitchPage parses each button's GameObject name as an int, so the names must be
    /// numeric, and index 1 is reused by the refresh button and after a successful withdrawal.
    /// </summary>
    [SerializeField] protected Button[] mBankTapArray;

    [SerializeField] protected GameObject mWithdrawPage;
    [SerializeField] protected GameObject mHistoryPage;

    [SerializeField] protected UITakeCoinInputNumPage mInputNumPage;
    [SerializeField] protected Button mWithdrawSubmit;
    [SerializeField] protected Text mWithdrawBalance;
    [SerializeField] protected InputField mWithdrawPassword;
    [SerializeField] protected Text mWithdrawAmount;

    /// <summary>
    /// isLobby and tbcode are set by OpenBankPage and forwarded on every reqQueryBank, including
    /// the one in Start.
    /// </summary>
    protected bool isLobby = true;
    protected string tbcode = string.Empty;
    protected string mDepositValueCache = string.Empty;
    protected string mWithdrawValueCache = string.Empty;

    /// <summary>
    /// Set by handQueryBankWithdraw; onWithdrawBtnClick compares the requested amount against its
    /// raw body.balance.
    /// </summary>
    protected ClientProto.SC_CMD_QUERY_BANK_WITHDRAW mQueryWithdrawCache = null;

    [SerializeField] protected GameObject mHistoryItemTemplate;
    [SerializeField] protected GameObject mHistoryItemContent;
    [SerializeField] protected Button mHistoryRefreshBtn;

    /// <summary>
    /// Seconds that must pass between accepted withdraw clicks; CheckTimeCondition needs the
    /// elapsed time to be strictly greater than this.
    /// </summary>
    protected long m_LIntervalsTime = 60;

    /// <summary>
    /// 
    /// </summary>
    /// <param name="yes"></param>
    /// <param name="value"></param>
    /// <param name="code"></param>
    public virtual void OpenBankPage(bool yes, bool value = true, string code = "" )
    {
        Debug.LogError("OpenBankPage");
        isLobby = value;
        tbcode = code;
        // With yes true, both tabs, the tab bar's background Image (parent of tab 0) and the
        // submit button are hidden, which leaves the form view-only.
        if (yes)
        {
            mBankTapArray[0].gameObject.SetActive(false);
            mBankTapArray[1].gameObject.SetActive(false);
            mBankTapArray[0].transform.parent.GetComponent<Image>().enabled = false;
            mWithdrawSubmit.gameObject.SetActive(false);
        }

        // Registered here rather than in OnEnable, so query and insert replies reach this page
        // only after OpenBankPage has run; they are removed only in OnDestroy.
        GlobalEventNotify.GetInstance().AddListener((int)GlobalEventDef.kQuery_Back, handQueryBankEvent);
        GlobalEventNotify.GetInstance().AddListener((int)GlobalEventDef.kInsert_Back, insertBack);
    }

    /// <summary>
    /// 金額輸入 呼叫
    /// </summary>
    private void CallCashInput()
    {
        // The numeric input page reports the chosen value through OnTakeCoinInputOk, which writes
        // it formatted into mWithdrawAmount.
        mInputNumPage.onInputOk = OnTakeCoinInputOk;
        mInputNumPage.HandleInitEvent();
        mInputNumPage.gameObject.SetActive(true);
    }
    // Use this for initialization
    protected virtual void Start()
    {
        mHistoryRefreshBtn.onClick.AddListener(onFreshWithdrawBtnClick);
        // The amount Text's parent is a Button, so the amount is picked on the numeric input page
        // rather than typed in.
        mWithdrawAmount.transform.parent.GetComponent<Button>().onClick.AddListener(CallCashInput); // 開启輸入功能
        mWithdrawSubmit.onClick.AddListener(onWithdrawBtnClick);
        LobbyManager.GetInstance().reqQueryBank(2, isLobby, tbcode); //進到銀行後，請求銀行儲值的物流 2要儲值
        mInputNumPage.Init();
    }

    private void Update()
    {
    }

    protected virtual void OnDestroy()
    {
        mBackButton = null;
        mBankTapArray = null;
        // Removes the same delegates OpenBankPage added.
        GlobalEventNotify.GetInstance().RemoveListener((int)GlobalEventDef.kQuery_Back, handQueryBankEvent);
        GlobalEventNotify.GetInstance().RemoveListener((int)GlobalEventDef.kInsert_Back, insertBack);
    }
    private void InitBackInOutData()
    {
        mWithdrawBalance.text = string.Empty;
        mWithdrawPassword.text = string.Empty;
        mWithdrawAmount.text = string.Empty;
    }
    protected void handQueryBankEvent(int eventcode, object data)
    {
        // The wait tip is hidden first, whatever payload arrived.
        UIManager.HidePage(UIManager.WaitTipsPage_PATH);

        GlobalEventArgs args = (GlobalEventArgs)data;
        Debug.LogError("handQueryBankEvent" + (args.m_vptrQueryBankCodeBack != null) + ":" + (args.m_vptrQueryBankAccount != null) + ":" +
                    (args.m_stQueryWithdrawStatus != null) + ":" + (args.m_stQueryBankStatusCode != null) + ":" + (args.m_stQueryBankCode != null));
        // Only the first non-null of withdraw status, bank status and bank code is handled, in
        // that order; if none is set, nothing else happens.
        if (args.m_stQueryWithdrawStatus != null)
        {
            handQueryBankWithdraw(args.m_stQueryWithdrawStatus);
        }
        else if (args.m_stQueryBankStatusCode != null)
        {
            handQueryBankStatus(args.m_stQueryBankStatusCode);
        }
        else if (args.m_stQueryBankCode != null)
        {
            handQueryBankAccount(args.m_stQueryBankCode);
        }

    }

    private void handQueryBankAccount(ClientProto.SC_CMD_QUERY_BANK sc)
    {
        // Only a failure is acted on; a successful bank-code reply changes nothing here.
        if (!sc.body.result)
        {
            UIManager.HidePage(UIManager.WaitTipsPage_PATH);
            GameManager.ProcessUserBox(sc.body.errmsg, GameManager.ProcessEvent.enType_Box);
        }
    }

    protected virtual void OnEnable()
    {
        Transform trans = transform.parent;
        while (trans != null)
        {
            Debug.LogError("parent:" + trans.name);
            trans = trans.parent;
        }

        // Paired with the removals in OnDisable so that disabling and re-enabling does not stack
        // duplicate handlers.
        mBackButton.onClick.AddListener(OnCloseBtnClick);
        Debug.LogError("addClick");

        for (int mIndex = 0; mIndex < mBankTapArray.Length; mIndex++)
        {
            EventTriggerListener.Get(mBankTapArray[mIndex].gameObject).onClick += SwitchPage;
        }
    }

    /// <summary>
    /// 点击关闭按钮
    /// </summary>
    private void OnCloseBtnClick()
    {
        Debug.Log("关闭银行");
        SoundManager.GetInstance().Play_SE(CommonSound.CLOSE);
        // Passes this page's own GameObject name to UIManager as the page key.
        UIManager.HidePage(gameObject.name);
        LobbyManager.GetInstance().ClearBankCallBack();
    }

    private void SwitchPage(GameObject obj, PointerEventData eventData)
    {

        Debug.Log("银行切页");
        // int.Parse throws a FormatException if the tab's name is not an integer.
        int mindex = int.Parse(obj.name);
        Transform parent = obj.transform.parent;
        // Every sibling tab is reset (its "Image" child hidden, its "Text" turned black) before
        // the clicked tab is highlighted with its image shown and white text.
        for (int i = 0; i < parent.childCount; i++)
        {

            GameObject selectImage = parent.GetChild(i).Find("Image").gameObject;
            if (selectImage != null)
            {
                selectImage.SetActive(false);
            }
            GameObject text = parent.GetChild(i).Find("Text").gameObject;
            if (text != null)
            {
                Text txt = text.GetComponent<Text>();
                if (txt != null)
                {
                    txt.color = Color.black;
                }
            }

        }
        GameObject selectImage2 = obj.transform.Find("Image").gameObject;
        if (selectImage2 != null)
        {
            selectImage2.SetActive(true);
        }
        GameObject text2 = obj.transform.Find("Text").gameObject;
        if (text2 != null)
        {
            Text txt = text2.GetComponent<Text>();
            if (txt != null)
            {
                txt.color = Color.white;
            }
        }
        // The request type is 1 plus the tab's parsed name, e.g. a tab named "1" sends 2, the same
        // type Start sends. eventData is never read, so callers pass null.
        LobbyManager.GetInstance().reqQueryBank(1+mindex, isLobby, tbcode);
    }
    /// <summary>
    /// 点击查询按钮
    /// </summary>
    private void onFreshWithdrawBtnClick()
    {
        // Refreshing reuses the tab switch on tab 1, which re-highlights it and sends its query
        // again.
        SwitchPage(mBankTapArray[1].gameObject, null);
    }

    protected virtual void OnDisable()
    {
        Debug.LogError("removeClick");
        mBackButton.onClick.RemoveListener(OnCloseBtnClick);
        for (int mIndex = 0; mIndex < mBankTapArray.Length; mIndex++)
        {
            EventTriggerListener.Get(mBankTapArray[mIndex].gameObject).onClick -= SwitchPage;
        }
    }
    private void handQueryBankWithdraw(ClientProto.SC_CMD_QUERY_BANK_WITHDRAW sc)
    {
        InitBackInOutData();
        mQueryWithdrawCache = sc;
        // The formatted balance is for display only; the raw number stays in mQueryWithdrawCache
        // for the amount check.
        mWithdrawBalance.text = WelrovoUtils.CountByDot(sc.body.balance);
        mWithdrawPassword.text = string.Empty;
        mWithdrawAmount.text = string.Empty;
        mWithdrawPage.gameObject.SetActive(true);
        mHistoryPage.gameObject.SetActive(false);
    }

    private void handQueryBankStatus(ClientProto.SC_CMD_QUERY_BANK_STATUS sc)
    {
        // Old rows are cleared first so that repeated queries don't pile up; an empty trans array
        // leaves an empty list but still shows the history page.
        initHisotryContent();
        GameObject newItem = null;
        for (int i = 0;i < sc.body.trans.Length; i++)
        {
            // Each transaction clones the template, activates the clone (the template may be
            // inactive) and parents it under the content object.
            newItem = GameObject.Instantiate(mHistoryItemTemplate);
            newItem.SetActive(true);
            newItem.transform.SetParent(mHistoryItemContent.transform);
            // SetParent keeps the world transform by default, so scale and local position are
            // reset to sit cleanly in the list layout.
            newItem.transform.localScale = new Vector3(1, 1, 1);
            newItem.transform.localPosition = Vector3.zero;
            // The template must have children named time, depositWithdraw, amount and status; the
            // server strings are shown as they are.
            newItem.transform.Find("time").GetComponent<Text>().text = sc.body.trans[i].time;
            newItem.transform.Find("depositWithdraw").GetComponent<Text>().text = sc.body.trans[i].ket;
            newItem.transform.Find("amount").GetComponent<Text>().text = sc.body.trans[i].nominal;
            newItem.transform.Find("status").GetComponent<Text>().text = sc.body.trans[i].status;
            
        }
        mWithdrawPage.gameObject.SetActive(false);
        mHistoryPage.gameObject.SetActive(true);
    }

    protected virtual void insertBack(int eventcode, object data)
    {

        UIManager.HidePage(UIManager.WaitTipsPage_PATH);
        GlobalEventArgs args = (GlobalEventArgs)data;

        string notice = string.Empty;
        Debug.LogError("insertBack:" + args.m_strInsertParam + ":" + args.m_stInsertInfo+":"+ args.m_stInsertProto);
        // With no insert proto, nothing is shown beyond hiding the wait tip.
        if (args.m_stInsertProto != null)
        {
            // On success the notice is set and tab 1 is switched to so the history reloads; on
            // failure the server errmsg goes to ProcessUserBox and notice stays empty, so no
            // second box opens below.
            if (args.m_stInsertProto.body.result == true)
            {
                notice = LocManager.GetInstance().GetText(GeneralTextId.KEY_BANK_DOING_WITHDRAW_OK);
                SwitchPage(mBankTapArray[1].gameObject, null);
            }
            else
            {
                notice = string.Empty;
                GameManager.ProcessUserBox(args.m_stInsertProto.body.errmsg, GameManager.ProcessEvent.enType_Box);
            }
        }

        if (string.IsNullOrEmpty(notice) == false)
        {

            // The OK box is closed by OnNoticeMessagebox.
            GameObject tmpobj = UIManager.ShowPage(UIManager.MessageBoxPagePath, false);
            if (tmpobj != null)
            {
                UIMessageBoxPage test32 = tmpobj.GetComponent<UIMessageBoxPage>();
                if (test32 != null)
                {
                    test32.SetMsgBox(
                        enMessageBoxType.enMessageBoxType_OK,
                        LocManager.GetInstance().GetText(GeneralTextId.KEY_NOTICE_TITLE),
                        notice,
                        OnNoticeMessagebox
                        );
                }
            }

        }

    }

    /// <summary>
    /// 显示提示框
    /// </summary>
    /// <param name="notice"></param>
    private void ShowNotice(string notice)
    {
        string title = LocManager.GetInstance().GetText(GeneralTextId.KEY_NOTICE_TITLE);
        GameObject tmpobj = UIManager.ShowPage(UIManager.MessageBoxPagePath, false);
        if (tmpobj != null)
        {
            UIMessageBoxPage msgBox = tmpobj.GetComponent<UIMessageBoxPage>();
            if (msgBox != null)
            {
                msgBox.SetMsgBox(enMessageBoxType.enMessageBoxType_OK, title, notice, OnNoticeMessagebox);
            }
        }
    }

    private void OnNoticeMessagebox(enMessageBoxCallBackEvent _MsgBox_Result)
    {
        UIManager.HidePage(UIManager.MessageBoxPagePath);
    }
    /// <summary>
    /// 点击取款/充值申请按钮
    /// </summary>
    private void onWithdrawBtnClick()
    {
        // The throttle runs before validation, and CheckTimeCondition stores the current time when
        // it passes, so a click that then fails validation still starts a new wait.
        if (!CheckTimeCondition("TIME_CLICL_WITHDRAW_GARTARO")) //判斷是否過時
        {
            return;
        }

        string messageTxt = null;
        // Null, empty or whitespace-only text gives the "must not be empty" tip.
        if (!checkStringNotNull(mWithdrawAmount.text))
        {
            messageTxt = LocManager.GetInstance().GetText(GeneralTextId.KEY_BANK_WITHDRAW_WITHDRAWAMOUNT) + LocManager.GetInstance().GetText(GeneralTextId.KEY_CHECK_STRING_NOT_NULL);
        }
        else if (string2Number(mWithdrawAmount.text) < 0)
        { 
            messageTxt = LocManager.GetInstance().GetText(GeneralTextId.KEY_BANK_WITHDRAW_WITHDRAWAMOUNT) + LocManager.GetInstance().GetText(GeneralTextId.KEY_CHECK_STRING_MUST_NUMBER);
        }

        if(messageTxt == null)
        {
            long iAmount = string2Number(mWithdrawAmount.text);
            // Example: cached balance 500 and input 600 gives the "amount > balance" tip and sends
            // no request.
            if (iAmount > mQueryWithdrawCache.body.balance)
            {
                messageTxt = LocManager.GetInstance().GetText(GeneralTextId.KEY_BANK_WITHDRAW_WITHDRAWAMOUNT) + " > " + LocManager.GetInstance().GetText(GeneralTextId.KEY_BANK_WITHDRAW_BALANCE);
            }
            else
            {
                LobbyManager.GetInstance().reqBankWithdraw(iAmount); //真正打提究指令 AppBankProto.CS_CMD_INSERTBANK_WITHDRAW
            }
        }

        if(messageTxt != null)
        {
            // Any validation message goes to the tips page; a valid amount reaches reqBankWithdraw
            // with no local notice.
            var obj = UIManager.ShowPage(UIManager.TipsPagePath, false);
            if (obj != null)
            {
                var tips = obj.GetComponent<UITipsPage>();
                if (tips != null)
                {
                    tips.OpenTipsPage(messageTxt, 1);
                }
            }
        }
    }

    #region 正则验证
    /// <summary>
    /// 输字串判断是不是0-9
    /// </summary>
    /// <param name="_Amount"></param>
    /// <returns></returns>
    private bool IsNumber(string _Amount)
    {
        // Needs at least one ASCII digit and nothing else: no sign, comma or spaces.
        string pattern = @"^[0-9]+$";
        Regex regex = new Regex(pattern);
        return regex.IsMatch(_Amount);
    }
    /// <summary>
    /// 判断是否输入的字符串为len位
    /// </summary>
    /// <param name="str"></param>
    /// <param name="len">设定限制输入字符串数位为len</param>
    /// <returns></returns>
    private bool IsStringLenWithLen(string str, int len)
    {
        if (str.Length == len) return true;
        return false;
    }


    /// <summary>
    /// 判断字符串是否不为空
    /// </summary>
    /// <param name="str"></param>
    /// <returns></returns>
    private bool checkStringNotNull(string str)
    {
        // False for null or for text that is only whitespace.
        if (str == null) return false;
        if (str.Trim().Length < 1) return false;
        return true;
    }

    /// <summary>
    /// Data转换 (去掉逗号)
    /// </summary>
    /// <param name="num"></param>
    /// <returns></returns>
    long string2Number(string num)
    {
        // Trims and strips commas before parsing, so " 1,000 " becomes 1000.
        string s = num.Trim().Replace(",", string.Empty);
        long rs = -1;
        if (long.TryParse(s, out rs))
            return rs;
        return rs;
    }


    public string FormatDateTime(string dt)
    {
        DateTime dtNow;
        // Gives yyyy-MM-dd only when DateTime.TryParse succeeds and the text contains a d/m/yyyy
        // slash pattern somewhere (the regex is not anchored); otherwise null.
        if (DateTime.TryParse(dt, out dtNow))
        {
            var regStrDate = @"(\d{1,2})/(\d{1,2})/(\d{4})";
            Regex regDate = new Regex(regStrDate);
            if (regDate.IsMatch(dt))
            {
                return dtNow.ToString("yyyy-MM-dd");
            }
            else
            {
                return null;
            }
        }
        else
        {
            return null;
        }
    }

    #endregion
    private void initHisotryContent()
    {
        // Destroy takes effect at the end of the frame, so old rows stay in the hierarchy
        // alongside rows added in the same call until then.
        for (int i = mHistoryItemContent.transform.childCount - 1; i >= 0; i--)
        {
            Destroy(mHistoryItemContent.transform.GetChild(i).gameObject);
        }
    }
    private void OnTakeCoinInputOk(long price)
    {
        // Shows the value picked on the numeric input page; string2Number reads it back after
        // stripping commas.
        mWithdrawAmount.text = WelrovoUtils.CountByDot(price);
    }

    /// <summary>
    /// 计算时间戳 时隔60秒方法
    /// </summary>
    /// <param name="pcStr"></param>
    /// <returns></returns>
    private bool CheckTimeCondition(string pcStr)
    {
        // The key holds seconds since 1970 as a string; a missing key defaults to "0", so the
        // first click always passes.
        long saveTime = long.Parse(PlayerPrefs.GetString(pcStr, "0"));
        DateTime dateTime = new DateTime(1970, 1, 1, 0, 0, 0).AddSeconds(saveTime);
        long timestamp = Convert.ToInt64((DateTime.Now - dateTime).TotalSeconds);
        // Example: saved 1000, now 1050 gives 50 and the click is blocked; at 1061 it gives 61 and
        // passes, and the current time is saved.
        if (timestamp > m_LIntervalsTime)
        {
            DateTime dt = new DateTime(1970, 1, 1, 0, 0, 0);
            long timestamp1 = Convert.ToInt64((DateTime.Now - dt).TotalSeconds);
            PlayerPrefs.SetString(pcStr, timestamp1.ToString());
            return true;
        }
        else
        {
            // The message and the "Please wait" title are hard-coded English and not looked up
            // through LocManager.
            string messTxt = "The interval between two clicks of the button is one minute."; // 按鈕點擊兩次的時間間隔爲一分鐘

            var objBox = UIManager.ShowPage(UIManager.MessageBoxPagePath, false);
            if (objBox)
            {
                var msgBox = objBox.GetComponent<UIMessageBoxPage>();
                msgBox.SetMsgBox(enMessageBoxType.enMessageBoxType_OK, "Please wait", messTxt, (e) => { UIManager.HidePage(UIManager.MessageBoxPagePath); });
            }
            return false;
        }
    }
}
