/*
 * Drives a bank page with a withdraw tab and a history tab, keeping a second set of serialized
 * widgets (the fields ending in V) in step with the base class's widgets so both layouts show the
 * same state. OpenBankPage stores the lobby flag and code and registers handQueryBankEvent and
 * insertBack with the global event notifier. Start wires the submit, refresh and amount buttons
 * and sends the first bank query. OnEnable and OnDisable add and remove the back and tab
 * listeners. Server replies reach handQueryBankEvent, which fills the withdraw page, rebuilds both
 * history lists or reports an open error. A withdraw is throttled through a PlayerPrefs timestamp
 * and checked against the cached withdraw reply before reqBankWithdraw is sent.
 */
using System;
using System.Text;
using System.Text.RegularExpressions;
using ClientProto;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Each V field pairs with a base-class field of the same name without the suffix, and most
/// handlers write to both so that switching layouts shows the same content.
/// </summary>
public class UIBankGartaroPageForVertical : UIBankGartaroPage
{
    /// <summary>
    /// The tab arrays are indexed in parallel with one index, so mBankTapArrayV must hold at least
    /// as many entries as mBankTapArray, in the same order.
    /// </summary>
    [Header("Vertical")]
    [SerializeField]
    private Button mBackButtonV;

    [SerializeField]
    private Button[] mBankTapArrayV;

    [SerializeField]
    private GameObject mWithdrawPageV;

    [SerializeField]
    private GameObject mHistoryPageV;

    [SerializeField]
    private Button mWithdrawSubmitV;

    [SerializeField]
    private Text mWithdrawBalanceV;

    [SerializeField]
    private InputField mWithdrawPasswordV;

    [SerializeField]
    private Text mWithdrawAmountV;

    [SerializeField]
    private GameObject mHistoryItemTemplateV;

    [SerializeField]
    private GameObject mHistoryItemContentV;

    [SerializeField]
    private Button mHistoryRefreshBtnV;

    /// <summary>
    /// Same steps as OnEnable. Every tab in both arrays routes to onBankTabButton, which works out
    /// from the clicked object which tab was hit.
    /// </summary>
    protected virtual void AddClickEvent()
    {
        // Walks from the parent up to the scene root, logging each ancestor's name at error level;
        // nothing is changed.
        Transform cnt = transform.parent;
        while (cnt != null)
        {
            Debug.LogError("parent:" + cnt.name);
            cnt = cnt.parent;
        }
        this.mBackButton.onClick.AddListener(new UnityAction(this.onBackButton));
        mBackButtonV.onClick.AddListener(new UnityAction(this.onBackButton));
        Debug.LogError("addClick");
        // The loop is bounded by the landscape array but also reads mBankTapArrayV[i], so a
        // shorter portrait array throws IndexOutOfRangeException.
        for (int i = 0; i < this.mBankTapArray.Length; i++)
        {
            EventTriggerListener.Get(mBankTapArray[i].gameObject).onClick += this.onBankTabButton;
            EventTriggerListener.Get(mBankTapArrayV[i].gameObject).onClick += this.onBankTabButton;
        }
    }

    /// <summary>
    /// Same steps as Start: wires refresh, amount and submit buttons for both layouts and sends the
    /// opening query.
    /// </summary>
    protected virtual void AddEventPageState()
    {
        this.mHistoryRefreshBtn.onClick.AddListener(new UnityAction(this.onHistoryRefreshButton));
        this.mHistoryRefreshBtnV.onClick.AddListener(new UnityAction(this.onHistoryRefreshButton));
        // The Button sits on the amount Text's parent, so tapping the amount area opens the number
        // pad; without a Button there, GetComponent returns null and AddListener throws.
        this.mWithdrawAmount.transform.parent.GetComponent<Button>().onClick.AddListener(new UnityAction(this.onOpenInput));
        this.mWithdrawAmountV.transform.parent.GetComponent<Button>().onClick.AddListener(new UnityAction(this.onOpenInput));
        this.mWithdrawSubmit.onClick.AddListener(new UnityAction(this.onWithdrawSubmit));
        this.mWithdrawSubmitV.onClick.AddListener(new UnityAction(this.onWithdrawSubmit));
        // Sends the value a tab named "1" would send through onBankTabButton, which requests 1
        // plus the parsed tab name.
        RenteZo<LobbyManager>.GetInstance().reqQueryBank(2, this.isLobby, this.tbcode);

        mInputNumPage.Init();
    }

    /// <summary>
    /// Same body as the insertBack override: base handling first, then, when the insert result is
    /// true, selection of the portrait tab at index 1.
    /// </summary>
    protected virtual void handBackendEventEx(int iEventID, object oParams1)
    {
        base.insertBack(iEventID, oParams1);
        GlobalEventArgs gLobalEvent = (GlobalEventArgs)oParams1;
        if (gLobalEvent.m_stInsertProto != null && gLobalEvent.m_stInsertProto.body.result)
        {
            // onBankTabButton ignores its event data, so null is allowed; it looks this tab up,
            // highlights index 1 in both bars and sends a query.
            this.onBankTabButton(this.mBankTapArrayV[1].gameObject, null);
        }
    }

    /// <summary>
    /// Unity calls OnDisable before OnDestroy, so OnDisable still reads the tab arrays and buttons
    /// before they are nulled here. The two RemoveListener calls undo the registrations made in
    /// OpenBankPage for the same ids.
    /// </summary>
    protected override void OnDestroy()
    {
        this.mBackButton = null;
        this.mBackButtonV = null;
        this.mBankTapArray = null;

        this.mBankTapArrayV = null;

        RenteZo<GlobalEventNotify>.GetInstance().RemoveListener(20, new GlobalEventCallback(this.handQueryBankEvent));
        RenteZo<GlobalEventNotify>.GetInstance().RemoveListener(21, new GlobalEventCallback(this.insertBack));
    }

    /// <summary>
    /// Nulls the same fields OnDestroy does; call it only after the click listeners are gone,
    /// because OnDisable and RemoveClickEvent dereference mBackButton, mBackButtonV and both tab
    /// arrays.
    /// </summary>
    protected virtual void RemoveEventPageState()
    {
        this.mBackButton = null;
        this.mBackButtonV = null;
        this.mBankTapArray = null;

        this.mBankTapArrayV = null;

        RenteZo<GlobalEventNotify>.GetInstance().RemoveListener(20, new GlobalEventCallback(this.handQueryBankEvent));
        RenteZo<GlobalEventNotify>.GetInstance().RemoveListener(21, new GlobalEventCallback(this.insertBack));
    }

    /// <summary>
    /// Runs on every enable, paired with OnDisable; the -= there removes a delegate equal to the
    /// one added here, so repeated enable and disable cycles do not stack tab handlers.
    /// </summary>
    protected override void OnEnable()
    {
        Transform cnt = transform.parent;
        while (cnt != null)
        {
            Debug.LogError("parent:" + cnt.name);
            cnt = cnt.parent;
        }
        this.mBackButton.onClick.AddListener(new UnityAction(this.onBackButton));
        mBackButtonV.onClick.AddListener(new UnityAction(this.onBackButton));
        Debug.LogError("addClick");
        for (int i = 0; i < this.mBankTapArray.Length; i++)
        {
            EventTriggerListener.Get(mBankTapArray[i].gameObject).onClick += this.onBankTabButton;
            EventTriggerListener.Get(mBankTapArrayV[i].gameObject).onClick += this.onBankTabButton;
        }
    }

    /// <summary>
    /// Returns false for null or whitespace-only text and true otherwise: "  " gives false, " 5 "
    /// gives true. onWithdrawSubmit applies it to the withdraw amount text.
    /// </summary>
    private bool _VerifyPassword(string str)
    {
        if (str == null)
        {
            return false;
        }
        if (str.Trim().Length < 1)
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Same checks as _VerifyPassword.
    /// </summary>
    private bool _VerifyPasswordEx(string str)
    {
        if (str == null)
        {
            return false;
        }
        if (str.Trim().Length < 1)
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Selects the history tab through both arrays, so onBankTabButton runs twice and two query
    /// requests go out.
    /// </summary>
    private void _ShowBankHistoryPageV()
    {
        this.onBankTabButton(this.mBankTapArray[1].gameObject, null);
        this.onBankTabButton(this.mBankTapArrayV[1].gameObject, null);
    }

    /// <summary>
    /// Accepts one or more ASCII digits and nothing else: "1500" matches, "1,500" and "" do not.
    /// The .NET $ also matches before a final newline, so "12\n" passes, and null input throws
    /// ArgumentNullException.
    /// </summary>
    private bool _VerifyNum(string str)
    {
        string regex = "^[0-9]+$";
        Regex reg = new Regex(regex);
        return reg.IsMatch(str);
    }

    /// <summary>
    /// Trims whitespace and removes every comma before parsing as a long, so " 1,500 " becomes
    /// "1500" and returns 1500; a parsed "-5" returns -5, which callers treat as invalid.
    /// </summary>
    private long _VerifyBalance(string inputBalance)
    {
        string txt = inputBalance.Trim().Replace(",", string.Empty);
        long intD = -1;
        if (long.TryParse(txt, out intD))
        {
            return intD;
        }
        return intD;
    }

    /// <summary>
    /// Same parsing as _VerifyBalance.
    /// </summary>
    private long _VerifyBalanceEx(string inputBalance)
    {
        string txt = inputBalance.Trim().Replace(",", string.Empty);
        long intD = -1;
        if (long.TryParse(txt, out intD))
        {
            return intD;
        }
        return intD;
    }

    /// <summary>
    /// Removes exactly the back and tab handlers OnEnable added, for both layouts.
    /// </summary>
    protected override void OnDisable()
    {
        Debug.LogError("removeClick");
        this.mBackButton.onClick.RemoveListener(new UnityAction(this.onBackButton));
        mBackButtonV.onClick.RemoveListener(new UnityAction(this.onBackButton));
        for (int i = 0; i < this.mBankTapArray.Length; i++)
        {
            EventTriggerListener.Get(mBankTapArray[i].gameObject).onClick -= this.onBankTabButton;
            EventTriggerListener.Get(mBankTapArrayV[i].gameObject).onClick -= this.onBankTabButton;
        }
    }

    /// <summary>
    /// Runs the base handling first. Then, if the bank-open result succeeded, it switches to the
    /// history tab through the portrait tab, which also highlights the matching landscape tab.
    /// oParams must be a GlobalEventArgs.
    /// </summary>
    protected override void insertBack(int iEventID, object oParams)
    {
        base.insertBack(iEventID, oParams);
        GlobalEventArgs gLobalEvent = (GlobalEventArgs)oParams;
        if (gLobalEvent.m_stInsertProto != null && gLobalEvent.m_stInsertProto.body.result)
        {
            this.onBankTabButton(this.mBankTapArrayV[1].gameObject, null);
        }
    }

    /// <summary>
    /// Throttles a button through a PlayerPrefs entry under preKey that holds the last accepted
    /// click as whole seconds since a 1970 start point. With stored 1000 and now 1030 and
    /// m_LIntervalsTime 60, elapsed 30 is not above 60, so a message box appears and false returns;
    /// at 1061, 61 &gt; 60 passes and 1061 is stored. With no entry the default "0" makes elapsed
    /// huge, so the first click passes. A stored value that is not an integer makes Int64.Parse
    /// throw.
    /// </summary>
    private bool _VerifyTakeCoinLimitTime(string preKey)
    {
        long limitTime = Int64.Parse(PlayerPrefs.GetString(preKey, "0"));
        // The epoch takes DateTime.Now's Kind, which is local, and is built the same way when the
        // value is written, so reads and writes share one basis.
        DateTime nowTime = new DateTime(1970, 1, 1, 0, 0, 0, DateTime.Now.Kind).AddSeconds(limitTime);

        // Convert.ToInt64 rounds the seconds to the nearest whole number, and the test is strict,
        // so an elapsed time equal to m_LIntervalsTime is still blocked.
        if (Convert.ToInt64((System.DateTime.Now - nowTime).TotalSeconds) >   m_LIntervalsTime)
        {
            DateTime sAddHideTime = new DateTime(1970, 1, 1, 0, 0, 0, DateTime.Now.Kind);
            long sAddLongHideTime = Convert.ToInt64((System.DateTime.Now - sAddHideTime).TotalSeconds);
            // The timestamp is written only when a click passes, so blocked clicks do not push the
            // next allowed time further out.
            PlayerPrefs.SetString(preKey, sAddLongHideTime.ToString());
            return true;
        }
        string sResTxt = "The interval between two clicks of the button is one minute.";
        // If ShowPage returns no object, no message is shown, but the click is still refused.
        GameObject msgBoxGameObject = UIManager.ShowPage(UIManager.MessageBoxPagePath, false);
        if (msgBoxGameObject)
        {
            UIMessageBoxPage msgBoxPage = msgBoxGameObject.GetComponent<UIMessageBoxPage>();
            msgBoxPage.SetMsgBox(enMessageBoxType.enMessageBoxType_OK, "Please wait", sResTxt, delegate
            {
                UIManager.HidePage(UIManager.MessageBoxPagePath);
            });

        }

        return false;
    }
    /// <summary>
    /// Returns "yyyy-MM-dd" only when the text parses as a date under the current culture and also
    /// contains a digits/digits/four-digits run; dash-separated text that parses still returns
    /// null. Whether the first number is read as month or day depends on the culture, not on the
    /// regex.
    /// </summary>
    public string ConvertDateTimeToString(string datetime)
    {
        DateTime time;
        if (DateTime.TryParse(datetime, out time))
        {
            string pattern = @"(\d{1,2})/(\d{1,2})/(\d{4})";
            Regex reg = new Regex(pattern);
            if (reg.IsMatch(datetime))
            {
                //是的話直接轉時間格式字串
                return time.ToString("yyyy-MM-dd");
            }
            else
            {
                //不是則回傳NULL
                return null;
            }
        }
        else
        {
            return null;
        }
    }

    /// <summary>
    /// Hides this page by its GameObject name, so renaming the object changes which page HidePage
    /// targets; the bank callback on LobbyManager is cleared afterwards.
    /// </summary>
    private void onBackButton()
    {
        Debug.Log("关闭银行");
        RenteZo<SoundManager>.GetInstance().Play_SE(CommonSound.CLOSE);
        UIManager.HidePage(gameObject.name);
        RenteZo<LobbyManager>.GetInstance().ClearBankCallBack();
    }

    /// <summary>
    /// Same steps as onBackButton.
    /// </summary>
    private void onBackButtonEx()
    {
        Debug.Log("关闭银行");
        RenteZo<SoundManager>.GetInstance().Play_SE(CommonSound.CLOSE);
        UIManager.HidePage(gameObject.name);
        RenteZo<LobbyManager>.GetInstance().ClearBankCallBack();
    }
    private void _ShowBankHistoryPage()
    {
    }
    /// <summary>
    /// Same steps as onBankTabButton.
    /// </summary>
    private void onBankTabButtonEx(GameObject target, PointerEventData eventData)
    {
        Debug.Log("银行切页");
        int index = Int32.Parse(target.name);

        int id = -1;
        if (id == -1)
        {
            for (int j = 0; j < this.mBankTapArray.Length; j++)
            {
                if (this.mBankTapArray[j].gameObject == target)
                {
                    id = j;
                    break;
                }
            }
        }
        if (id == -1)
        {
            for (int j = 0; j < this.mBankTapArrayV.Length; j++)
            {
                if (this.mBankTapArrayV[j].gameObject == target)
                {
                    id = j;
                    break;
                }
            }
        }
        _LockTapPageTap(this.mBankTapArray[id].gameObject);
        _LockTapPageTap(this.mBankTapArrayV[id].gameObject);

        RenteZo<LobbyManager>.GetInstance().reqQueryBank(1 + index, this.isLobby, this.tbcode);
    }

    /// <summary>
    /// Counts children on the landscape list but destroys the same index on the portrait list too,
    /// so both lists must hold equal numbers of children; the history builder adds rows to both in
    /// equal numbers. Object.Destroy is deferred to the end of the frame, so the children stay in
    /// place while this loop runs.
    /// </summary>
    private void _CleanHistoryItemContent()
    {
        for (int i = this.mHistoryItemContent.transform.childCount - 1; i >= 0; --i)
        {
            UnityEngine.Object.Destroy(this.mHistoryItemContent.transform.GetChild(i).gameObject);

            UnityEngine.Object.Destroy(this.mHistoryItemContentV.transform.GetChild(i).gameObject);
        }
    }

    /// <summary>
    /// Same steps as _VerifyTakeCoinLimitTime.
    /// </summary>
    private bool _VerifyTakeCoinLimitTimeEx(string preKey)
    {
        long limitTime = Int64.Parse(PlayerPrefs.GetString(preKey, "0"));
        DateTime nowTime = new DateTime(1970, 1, 1, 0, 0, 0, DateTime.Now.Kind).AddSeconds(limitTime);

        if (Convert.ToInt64((System.DateTime.Now - nowTime).TotalSeconds) > m_LIntervalsTime)
        {
            DateTime sAddHideTime = new DateTime(1970, 1, 1, 0, 0, 0, DateTime.Now.Kind);
            long sAddLongHideTime = Convert.ToInt64((System.DateTime.Now - sAddHideTime).TotalSeconds);
            PlayerPrefs.SetString(preKey, sAddLongHideTime.ToString());
            return true;
        }
        string sResTxt = "The interval between two clicks of the button is one minute.";
        GameObject msgBoxGameObject = UIManager.ShowPage(UIManager.MessageBoxPagePath, false);
        if (msgBoxGameObject)
        {
            UIMessageBoxPage msgBoxPage = msgBoxGameObject.GetComponent<UIMessageBoxPage>();
            msgBoxPage.SetMsgBox(enMessageBoxType.enMessageBoxType_OK, "Please wait", sResTxt, delegate
            {
                UIManager.HidePage(UIManager.MessageBoxPagePath);
            });

        }

        return false;
    }
    /// <summary>
    /// Rebuilds both history lists from the reply: old rows are destroyed, then one row per trans
    /// entry is added to each layout, then the history pages are shown and the withdraw pages
    /// hidden. An empty trans array leaves both lists empty. Each template needs children named
    /// time, depositWithdraw, amount and status carrying a Text, or Find returns null and the
    /// assignment throws.
    /// </summary>
    private void handQueryBankHistoryEvent(ClientProto.SC_CMD_QUERY_BANK_STATUS sc_cmd_query_bank_status)
    {
        _CleanHistoryItemContent();
        GameObject historyItem = null;
        for (int i = 0; i < sc_cmd_query_bank_status.body.trans.Length; ++i)
        {
            // The copy is activated explicitly, so a template left inactive in the scene still
            // gives visible rows.
            historyItem = GameObject.Instantiate<GameObject>(this.mHistoryItemTemplate);
            historyItem.SetActive(true);
            // SetParent keeps the world transform by default, so scale and local position are
            // reset right after to place the row cleanly under the list.
            historyItem.transform.SetParent(mHistoryItemContent.transform);
            historyItem.transform.localScale = new Vector3(1, 1, 1);
            historyItem.transform.localPosition = Vector3.zero;
            historyItem.transform.Find("time").GetComponent<Text>().text = sc_cmd_query_bank_status.body.trans[i].time;
            historyItem.transform.Find("depositWithdraw").GetComponent<Text>().text =
                sc_cmd_query_bank_status.body.trans[i].ket;
            historyItem.transform.Find("amount").GetComponent<Text>().text = sc_cmd_query_bank_status.body.trans[i].nominal;
            historyItem.transform.Find("status").GetComponent<Text>().text = sc_cmd_query_bank_status.body.trans[i].status;
        }

        // Repeats the build for the portrait template and list, keeping both lists the same
        // length.
        for (int i = 0; i < sc_cmd_query_bank_status.body.trans.Length; ++i)
        {
            historyItem = GameObject.Instantiate<GameObject>(this.mHistoryItemTemplateV);
            historyItem.SetActive(true);
            historyItem.transform.SetParent(mHistoryItemContentV.transform);
            historyItem.transform.localScale = new Vector3(1, 1, 1);
            historyItem.transform.localPosition = Vector3.zero;
            historyItem.transform.Find("time").GetComponent<Text>().text = sc_cmd_query_bank_status.body.trans[i].time;
            historyItem.transform.Find("depositWithdraw").GetComponent<Text>().text =
                sc_cmd_query_bank_status.body.trans[i].ket;
            historyItem.transform.Find("amount").GetComponent<Text>().text = sc_cmd_query_bank_status.body.trans[i].nominal;
            historyItem.transform.Find("status").GetComponent<Text>().text = sc_cmd_query_bank_status.body.trans[i].status;
        }

        mWithdrawPage.gameObject.SetActive(false);
        mWithdrawPageV.gameObject.SetActive(false);
        mHistoryPage.gameObject.SetActive(true);
        mHistoryPageV.gameObject.SetActive(true);
    }


    /// <summary>
    /// Ignores which message-box button was pressed and just hides the message box page.
    /// </summary>
    private void HandOptDepositCallBack(enMessageBoxCallBackEvent page)
    {
        UIManager.HidePage(UIManager.MessageBoxPagePath);
    }

    protected void handQueryBankEvent(int iEventID, object oParams)
    {
        // Any message box still open is hidden as soon as a reply arrives, whichever result it
        // carries.
        UIManager.HidePage(UIManager.MessageBoxPagePath);
        GlobalEventArgs gLobalEvent = (GlobalEventArgs)oParams;
        // Only the first non-null result is handled, in this order: withdraw, then history, then
        // open. The base and deposit results are logged but not dispatched here. oParams must be a
        // GlobalEventArgs, or the cast throws.
        Debug.LogError("handQueryBankEvent" + (gLobalEvent.m_vptrQueryBankCodeBack != null) + ":" + (gLobalEvent.m_vptrQueryBankAccount != null)
            + ":" + (gLobalEvent.m_stQueryWithdrawStatus != null) + ":" + (gLobalEvent.m_stQueryBankStatusCode != null)
            + ":" + (gLobalEvent.m_stQueryBankCode != null));
        if (gLobalEvent.m_stQueryWithdrawStatus != null)
        {
            handQueryBankWithdrawEvent(gLobalEvent.m_stQueryWithdrawStatus);
        }
        else if (gLobalEvent.m_stQueryBankStatusCode != null)
        {
            handQueryBankHistoryEvent(gLobalEvent.m_stQueryBankStatusCode);
        }
        else if (gLobalEvent.m_stQueryBankCode != null)
        {
            _OnHandQueryBankOpenEvent(gLobalEvent.m_stQueryBankCode);
        }
    }

    /// <summary>
    /// Same dispatch as handQueryBankEvent.
    /// </summary>
    protected void handQueryBankEventEx(int iEventID, object oParams)
    {
        UIManager.HidePage(UIManager.MessageBoxPagePath);
        GlobalEventArgs gLobalEvent = (GlobalEventArgs)oParams;
        Debug.LogError("handQueryBankEvent" + (gLobalEvent.m_vptrQueryBankCodeBack != null) + ":" + (gLobalEvent.m_vptrQueryBankAccount != null)
            + ":" + (gLobalEvent.m_stQueryWithdrawStatus != null) + ":" + (gLobalEvent.m_stQueryBankStatusCode != null)
            + ":" + (gLobalEvent.m_stQueryBankCode != null));
        if (gLobalEvent.m_stQueryWithdrawStatus != null)
        {
            handQueryBankWithdrawEvent(gLobalEvent.m_stQueryWithdrawStatus);
        }
        else if (gLobalEvent.m_stQueryBankStatusCode != null)
        {
            handQueryBankHistoryEvent(gLobalEvent.m_stQueryBankStatusCode);
        }
        else if (gLobalEvent.m_stQueryBankCode != null)
        {
            _OnHandQueryBankOpenEvent(gLobalEvent.m_stQueryBankCode);
        }
    }

    /// <summary>
    /// Shows a withdraw reply in both layouts: the balance is formatted by WelrovoUtils.CountByDot,
    /// the password and amount fields are emptied and the withdraw pages replace the history pages.
    /// </summary>
    private void handQueryBankWithdrawEvent(ClientProto.SC_CMD_QUERY_BANK_WITHDRAW sc_cmd_query_bank_withdraw)
    {
        _ClearWithdrawCache();
        // onWithdrawSubmit compares the entered amount with body.balance from this cache, so a
        // submit made before any withdraw reply arrives relies on the cache already being set.
        mQueryWithdrawCache = sc_cmd_query_bank_withdraw;
        mWithdrawBalance.text = WelrovoUtils.CountByDot(sc_cmd_query_bank_withdraw.body.balance);
        mWithdrawBalanceV.text = WelrovoUtils.CountByDot(sc_cmd_query_bank_withdraw.body.balance);
        mWithdrawPassword.text = string.Empty;
        mWithdrawPasswordV.text = string.Empty;
        mWithdrawAmount.text = string.Empty;
        mWithdrawAmountV.text = string.Empty;
        mWithdrawPage.gameObject.SetActive(true);
        mWithdrawPageV.gameObject.SetActive(true);
        mHistoryPage.gameObject.SetActive(false);
        mHistoryPageV.gameObject.SetActive(false);
    }

    /// <summary>
    /// Same steps as handQueryBankWithdrawEvent.
    /// </summary>
    private void handQueryBankWithdrawEventEx(ClientProto.SC_CMD_QUERY_BANK_WITHDRAW withdrawInfo)
    {
        _ClearWithdrawCache();
        mQueryWithdrawCache = withdrawInfo;
        mWithdrawBalance.text = WelrovoUtils.CountByDot(withdrawInfo.body.balance);
        mWithdrawBalanceV.text = WelrovoUtils.CountByDot(withdrawInfo.body.balance);
        mWithdrawPassword.text = string.Empty;
        mWithdrawPasswordV.text = string.Empty;
        mWithdrawAmount.text = string.Empty;
        mWithdrawAmountV.text = string.Empty;
        mWithdrawPage.gameObject.SetActive(true);
        mWithdrawPageV.gameObject.SetActive(true);
        mHistoryPage.gameObject.SetActive(false);
        mHistoryPageV.gameObject.SetActive(false);
    }


    private void Update()
    {
    }

    /// <summary>
    /// Finds the clicked tab first in the landscape array, then in the portrait one, highlights
    /// that index in both bars and sends reqQueryBank with 1 plus the tab's name parsed as an
    /// integer. A tab named "1" at position 1 highlights index 1 in both bars and sends 2. Tab
    /// names must parse as integers or Int32.Parse throws, and the request value follows the name
    /// while the highlight follows array position.
    /// </summary>
    private void onBankTabButton(GameObject target, PointerEventData eventData)
    {
        Debug.Log("银行切页");
        int index = Int32.Parse(target.name);

        int id = -1;
        if (id == -1)
        {
            for (int j = 0; j < this.mBankTapArray.Length; j++)
            {
                if (this.mBankTapArray[j].gameObject == target)
                {
                    id = j;
                    break;
                }
            }
        }
        // Searched only when the target is not in the landscape array; a target in neither leaves
        // id at -1 and the indexing below throws.
        if (id == -1)
        {
            for (int j = 0; j < this.mBankTapArrayV.Length; j++)
            {
                if (this.mBankTapArrayV[j].gameObject == target)
                {
                    id = j;
                    break;
                }
            }
        }
        // Both bars get the same highlight, so switching layouts shows the matching selected tab.
        _LockTapPageTap(this.mBankTapArray[id].gameObject);
        _LockTapPageTap(this.mBankTapArrayV[id].gameObject);

        RenteZo<LobbyManager>.GetInstance().reqQueryBank(1 + index, this.isLobby, this.tbcode);
    }

    /// <summary>
    /// Resets every child under the target's parent, the target included, by hiding its "Image"
    /// child and turning its "Text" black, then shows the target's Image and turns its Text white.
    /// Each child needs both named children: Find returns null for a missing one and reading
    /// .gameObject on it throws.
    /// </summary>
    private void _LockTapPageTap(GameObject target)
    {
        var parent = target.transform.parent;
        for (int i = 0; i < parent.childCount; ++i)
        {
            GameObject imageTarget = parent.GetChild(i).Find("Image").gameObject;
            if (imageTarget != null)
            {
                imageTarget.SetActive(false);
            }
            GameObject textTarget = parent.GetChild(i).Find("Text").gameObject;
            if (textTarget != null)
            {
                var text = textTarget.GetComponent<Text>();
                if (text != null)
                {
                    text.color = Color.black;
                }
            }
        }
        GameObject timage = target.transform.Find("Image").gameObject;
        if (timage != null)
        {
            timage.SetActive(true);
        }

        GameObject ttextTarger = target.transform.Find("Text").gameObject;
        if (ttextTarger != null)
        {
            Text ttext = ttextTarger.GetComponent<Text>();
            if (ttext != null)
            {
                ttext.color = Color.white;
            }
        }
    }

    /// <summary>
    /// A failed open result hides any message box and passes the server's errmsg to
    /// GameManager.ProcessUserBox; a successful one changes nothing here.
    /// </summary>
    private void _OnHandQueryBankOpenEvent(ClientProto.SC_CMD_QUERY_BANK bankInfo)
    {
        if (!bankInfo.body.result)
        {
            UIManager.HidePage(UIManager.MessageBoxPagePath);
            GameManager.ProcessUserBox(bankInfo.body.errmsg, GameManager.ProcessEvent.enType_Box, string.Empty);
        }
    }

    /// <summary>
    /// Same steps as _OnHandQueryBankOpenEvent.
    /// </summary>
    private void _OnHandQueryBankOpenEventEx(ClientProto.SC_CMD_QUERY_BANK bankInfo)
    {
        if (!bankInfo.body.result)
        {
            UIManager.HidePage(UIManager.MessageBoxPagePath);
            GameManager.ProcessUserBox(bankInfo.body.errmsg, GameManager.ProcessEvent.enType_Box, string.Empty);
        }
    }

    /// <summary>
    /// True only when the length matches exactly; null input throws.
    /// </summary>
    private bool _VerifyLength(string str, int length)
    {
        if (str.Length == length)
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// Number-pad callback that writes the chosen amount, formatted by CountByDot, into both amount
    /// labels. onWithdrawSubmit reads it back through _VerifyBalance, which removes only commas and
    /// whitespace, so the formatted text must parse once those are gone.
    /// </summary>
    private void _OnWithdrawPasswordInput(long iTransfromAccount)
    {
        mWithdrawAmount.text = WelrovoUtils.CountByDot(iTransfromAccount);
        mWithdrawAmountV.text = WelrovoUtils.CountByDot(iTransfromAccount);
    }

    /// <summary>
    /// Calls onBankTabButton for index 1 of each layout, so two query requests go out, each with 1
    /// plus that tab's parsed name.
    /// </summary>
    private void onHistoryRefreshButton()
    {
        this.onBankTabButton(this.mBankTapArray[1].gameObject, null);
        this.onBankTabButton(this.mBankTapArrayV[1].gameObject, null);
    }

    /// <summary>
    /// Shows an OK box titled with the localized notice text that hides itself when pressed; if the
    /// page or its UIMessageBoxPage is missing, nothing is shown.
    /// </summary>
    private void _ShowMsg(string msg)
    {
        string title = RenteZo<LocManager>.GetInstance().GetText(GeneralTextId.KEY_NOTICE_TITLE);
        GameObject msgBox = UIManager.ShowPage(UIManager.MessageBoxPagePath, false);
        if (msgBox != null)
        {
            UIMessageBoxPage msgComponent = msgBox.GetComponent<UIMessageBoxPage>();
            if (msgComponent != null)
            {
                msgComponent.SetMsgBox(enMessageBoxType.enMessageBoxType_OK,
                    title,
                    msg, (page) =>
                    {
                        UIManager.HidePage(UIManager.MessageBoxPagePath);
                    });
            }
        }
    }
    /// <summary>
    /// Unity runs Start once per object, so these listeners are added a single time, unlike the
    /// back and tab handlers that OnEnable adds on each enable. The query here reads isLobby and
    /// tbcode, so OpenBankPage must set them before Start runs.
    /// </summary>
    protected override void Start()
    {
        this.mHistoryRefreshBtn.onClick.AddListener(new UnityAction(this.onHistoryRefreshButton));
        this.mHistoryRefreshBtnV.onClick.AddListener(new UnityAction(this.onHistoryRefreshButton));
        this.mWithdrawAmount.transform.parent.GetComponent<Button>().onClick.AddListener(new UnityAction(this.onOpenInput));
        this.mWithdrawAmountV.transform.parent.GetComponent<Button>().onClick.AddListener(new UnityAction(this.onOpenInput));
        this.mWithdrawSubmit.onClick.AddListener(new UnityAction(this.onWithdrawSubmit));
        this.mWithdrawSubmitV.onClick.AddListener(new UnityAction(this.onWithdrawSubmit));
        RenteZo<LobbyManager>.GetInstance().reqQueryBank(2, this.isLobby, this.tbcode);

        mInputNumPage.Init();
    }
    /// <summary>
    /// Stores the lobby flag and code that every later reqQueryBank sends. When v1 is true, the
    /// first two tabs, the first tab's parent Image and the submit button are hidden in both
    /// layouts. Replies arrive only after the two listeners are added here.
    /// </summary>
    public override void OpenBankPage(bool v1, bool v2 = true, string v3 = "")
    {
        this.isLobby = v2;
        this.tbcode = v3;

        if (v1)
        {
            mBankTapArray[0].gameObject.SetActive(false);
            mBankTapArray[1].gameObject.SetActive(false);
            mBankTapArray[0].transform.parent.GetComponent<Image>().enabled = false;
            mWithdrawSubmit.gameObject.SetActive(false);
        }

        RenteZo<GlobalEventNotify>.GetInstance().AddListener(20, new GlobalEventCallback(this.handQueryBankEvent));
        RenteZo<GlobalEventNotify>.GetInstance().AddListener(21, new GlobalEventCallback(this.insertBack));


        if (v1)
        {
            mBankTapArrayV[0].gameObject.SetActive(false);
            mBankTapArrayV[1].gameObject.SetActive(false);
            mBankTapArrayV[0].transform.parent.GetComponent<Image>().enabled = false;
            mWithdrawSubmitV.gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// Same steps as OpenBankPage, with named parameters.
    /// </summary>
    public virtual void OpenBankPageEx(bool hideTabs, bool lobby = true, string code = "")
    {
        this.isLobby = lobby;
        this.tbcode = code;

        if (hideTabs)
        {
            mBankTapArray[0].gameObject.SetActive(false);
            mBankTapArray[1].gameObject.SetActive(false);
            mBankTapArray[0].transform.parent.GetComponent<Image>().enabled = false;
            mWithdrawSubmit.gameObject.SetActive(false);
        }

        RenteZo<GlobalEventNotify>.GetInstance().AddListener(20, new GlobalEventCallback(this.handQueryBankEvent));
        RenteZo<GlobalEventNotify>.GetInstance().AddListener(21, new GlobalEventCallback(this.insertBack));

        if (hideTabs)
        {
            mBankTapArrayV[0].gameObject.SetActive(false);
            mBankTapArrayV[1].gameObject.SetActive(false);
            mBankTapArrayV[0].transform.parent.GetComponent<Image>().enabled = false;
            mWithdrawSubmitV.gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// Same steps as _ShowMsg.
    /// </summary>
    private void _ShowMsgEx(string msg)
    {
        string title = RenteZo<LocManager>.GetInstance().GetText(GeneralTextId.KEY_NOTICE_TITLE);
        GameObject msgBox = UIManager.ShowPage(UIManager.MessageBoxPagePath, false);
        if (msgBox != null)
        {
            UIMessageBoxPage msgComponent = msgBox.GetComponent<UIMessageBoxPage>();
            if (msgComponent != null)
            {
                msgComponent.SetMsgBox(enMessageBoxType.enMessageBoxType_OK,
                    title,
                    msg, (page) =>
                    {
                        UIManager.HidePage(UIManager.MessageBoxPagePath);
                    });
            }
        }
    }


    /// <summary>
    /// Same steps as handQueryBankHistoryEvent.
    /// </summary>
    private void handQueryBankHistoryEventEx(ClientProto.SC_CMD_QUERY_BANK_STATUS sc_cmd_query_bank_status)
    {
        _CleanHistoryItemContent();
        GameObject historyItem = null;
        for (int i = 0; i < sc_cmd_query_bank_status.body.trans.Length; ++i)
        {
            historyItem = GameObject.Instantiate<GameObject>(this.mHistoryItemTemplate);
            historyItem.SetActive(true);
            historyItem.transform.SetParent(mHistoryItemContent.transform);
            historyItem.transform.localScale = new Vector3(1, 1, 1);
            historyItem.transform.localPosition = Vector3.zero;
            historyItem.transform.Find("time").GetComponent<Text>().text = sc_cmd_query_bank_status.body.trans[i].time;
            historyItem.transform.Find("depositWithdraw").GetComponent<Text>().text =
                sc_cmd_query_bank_status.body.trans[i].ket;
            historyItem.transform.Find("amount").GetComponent<Text>().text = sc_cmd_query_bank_status.body.trans[i].nominal;
            historyItem.transform.Find("status").GetComponent<Text>().text = sc_cmd_query_bank_status.body.trans[i].status;
        }

        for (int i = 0; i < sc_cmd_query_bank_status.body.trans.Length; ++i)
        {
            historyItem = GameObject.Instantiate<GameObject>(this.mHistoryItemTemplateV);
            historyItem.SetActive(true);
            historyItem.transform.SetParent(mHistoryItemContentV.transform);
            historyItem.transform.localScale = new Vector3(1, 1, 1);
            historyItem.transform.localPosition = Vector3.zero;
            historyItem.transform.Find("time").GetComponent<Text>().text = sc_cmd_query_bank_status.body.trans[i].time;
            historyItem.transform.Find("depositWithdraw").GetComponent<Text>().text =
                sc_cmd_query_bank_status.body.trans[i].ket;
            historyItem.transform.Find("amount").GetComponent<Text>().text = sc_cmd_query_bank_status.body.trans[i].nominal;
            historyItem.transform.Find("status").GetComponent<Text>().text = sc_cmd_query_bank_status.body.trans[i].status;
        }

        mWithdrawPage.gameObject.SetActive(false);
        mWithdrawPageV.gameObject.SetActive(false);
        mHistoryPage.gameObject.SetActive(true);
        mHistoryPageV.gameObject.SetActive(true);
    }
    /// <summary>
    /// Same steps as OnDisable.
    /// </summary>
    protected virtual void RemoveClickEvent()
    {
        Debug.LogError("removeClick");
        this.mBackButton.onClick.RemoveListener(new UnityAction(this.onBackButton));
        mBackButtonV.onClick.RemoveListener(new UnityAction(this.onBackButton));
        for (int i = 0; i < this.mBankTapArray.Length; i++)
        {
            EventTriggerListener.Get(mBankTapArray[i].gameObject).onClick -= this.onBankTabButton;
            EventTriggerListener.Get(mBankTapArrayV[i].gameObject).onClick -= this.onBankTabButton;
        }
    }

    /// <summary>
    /// Same steps as _OnWithdrawPasswordInput.
    /// </summary>
    private void onWithdrawPasswordInput(long iTransfromAccount)
    {
        mWithdrawAmount.text = WelrovoUtils.CountByDot(iTransfromAccount);
        mWithdrawAmountV.text = WelrovoUtils.CountByDot(iTransfromAccount);
    }

    /// <summary>
    /// Same steps as _CleanHistoryItemContent.
    /// </summary>
    private void _CleanHistoryItemContentEx()
    {
        for (int i = this.mHistoryItemContent.transform.childCount - 1; i >= 0; --i)
        {
            UnityEngine.Object.Destroy(this.mHistoryItemContent.transform.GetChild(i).gameObject);

            UnityEngine.Object.Destroy(this.mHistoryItemContentV.transform.GetChild(i).gameObject);
        }
    }

    /// <summary>
    /// Same steps as _VerifyLength.
    /// </summary>
    private bool _VerifyLengthEx(string str, int length)
    {
        if (str.Length == length)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Same checks and request as onWithdrawSubmit, using the same PlayerPrefs key, but it shows
    /// the tip through nested null checks.
    /// </summary>
    private void _VerifyNotTakeCoinInTime()
    {
        if (!_VerifyTakeCoinLimitTime("TIME_CLICL_WITHDRAW_GARTARO"))
        {
            return;
        }
        string errMsg = null;
        if (!_VerifyPassword(mWithdrawAmount.text))
        {
            errMsg = RenteZo<LocManager>.GetInstance().GetText(GeneralTextId.KEY_BANK_WITHDRAW_WITHDRAWAMOUNT) + RenteZo<LocManager>.GetInstance().GetText(GeneralTextId.KEY_CHECK_STRING_NOT_NULL);
        }
        else if (_VerifyBalance(mWithdrawAmount.text) < 0)
        {
            errMsg = RenteZo<LocManager>.GetInstance().GetText(GeneralTextId.KEY_BANK_WITHDRAW_WITHDRAWAMOUNT) + RenteZo<LocManager>.GetInstance().GetText(GeneralTextId.KEY_CHECK_STRING_MUST_NUMBER);
        }
        if (errMsg == null)
        {
            long withdrawBalance = _VerifyBalance(mWithdrawAmount.text);
            if (withdrawBalance > mQueryWithdrawCache.body.balance)
            {
                errMsg = RenteZo<LocManager>.GetInstance().GetText(GeneralTextId.KEY_BANK_WITHDRAW_WITHDRAWAMOUNT)
                    + " > " + RenteZo<LocManager>.GetInstance().GetText(GeneralTextId.KEY_BANK_WITHDRAW_BALANCE);
            }
            else
            {
                RenteZo<LobbyManager>.GetInstance().reqBankWithdraw(withdrawBalance);
            }
        }
        if (errMsg != null)
        {
            GameObject tipsObj = UIManager.ShowPage(UIManager.TipsPagePath, false);
            if (tipsObj != null)
            {
                UITipsPage tipsPage = tipsObj.GetComponent<UITipsPage>();
                if (tipsPage != null)
                {
                    tipsPage.OpenTipsPage(errMsg, 1);
                }
            }
        }
    }

    /// <summary>
    /// Steps run in a fixed order: throttle, empty check, negative check, balance check, then the
    /// request. With a cached balance of 5000, the text "6,000" parses to 6000, exceeds the balance
    /// and shows the "amount &gt; balance" tip without a request; "3,000" sends
    /// reqBankWithdraw(3000) and shows no tip.
    /// </summary>
    private void onWithdrawSubmit()
    {
        // The throttle runs first and records its timestamp whenever it passes, so a click later
        // rejected for a bad amount still starts a new wait.
        if (!_VerifyTakeCoinLimitTime("TIME_CLICL_WITHDRAW_GARTARO"))
        {
            return;
        }
        LocManager loc = RenteZo<LocManager>.GetInstance();
        string amountText = mWithdrawAmount.text;
        string tip = null;
        // An empty or whitespace-only amount gets the not-null tip; the number checks below are
        // skipped.
        if (!_VerifyPassword(amountText))
        {
            tip = loc.GetText(GeneralTextId.KEY_BANK_WITHDRAW_WITHDRAWAMOUNT) + loc.GetText(GeneralTextId.KEY_CHECK_STRING_NOT_NULL);
        }
        else if (_VerifyBalance(amountText) < 0)
        {
            tip = loc.GetText(GeneralTextId.KEY_BANK_WITHDRAW_WITHDRAWAMOUNT) + loc.GetText(GeneralTextId.KEY_CHECK_STRING_MUST_NUMBER);
        }
        if (tip == null)
        {
            long amount = _VerifyBalance(amountText);
            // The comparison is strict, so an amount equal to the cached balance is sent.
            if (amount > mQueryWithdrawCache.body.balance)
            {
                tip = loc.GetText(GeneralTextId.KEY_BANK_WITHDRAW_WITHDRAWAMOUNT) + " > " + loc.GetText(GeneralTextId.KEY_BANK_WITHDRAW_BALANCE);
            }
            else
            {
                RenteZo<LobbyManager>.GetInstance().reqBankWithdraw(amount);
            }
        }
        // No tip means the request was sent and nothing more is shown.
        if (tip == null)
        {
            return;
        }
        GameObject tipBox = UIManager.ShowPage(UIManager.TipsPagePath, false);
        UITipsPage tips = tipBox != null ? tipBox.GetComponent<UITipsPage>() : null;
        if (tips != null)
        {
            tips.OpenTipsPage(tip, 1);
        }
    }
    /// <summary>
    /// Same pattern check as _VerifyNum.
    /// </summary>
    private bool _VerifyNumEx(string str)
    {
        string regex = "^[0-9]+$";
        Regex reg = new Regex(regex);
        return reg.IsMatch(str);
    }

    /// <summary>
    /// Same steps as _LockTapPageTap.
    /// </summary>
    private void _LockTapPageTapEx(GameObject target)
    {
        var parent = target.transform.parent;
        for (int i = 0; i < parent.childCount; ++i)
        {
            GameObject imageTarget = parent.GetChild(i).Find("Image").gameObject;
            if (imageTarget != null)
            {
                imageTarget.SetActive(false);
            }
            GameObject textTarget = parent.GetChild(i).Find("Text").gameObject;
            if (textTarget != null)
            {
                var text = textTarget.GetComponent<Text>();
                if (text != null)
                {
                    text.color = Color.black;
                }
            }
        }
        GameObject timage = target.transform.Find("Image").gameObject;
        if (timage != null)
        {
            timage.SetActive(true);
        }

        GameObject ttextTarger = target.transform.Find("Text").gameObject;
        if (ttextTarger != null)
        {
            Text ttext = ttextTarger.GetComponent<Text>();
            if (ttext != null)
            {
                ttext.color = Color.white;
            }
        }
    }

    /// <summary>
    /// Empties the balance, password and amount text in both layouts; mQueryWithdrawCache is left
    /// as it is.
    /// </summary>
    private void _ClearWithdrawCache()
    {
        mWithdrawBalance.text = string.Empty;
        mWithdrawBalanceV.text = string.Empty;
        mWithdrawPassword.text = string.Empty;
        mWithdrawPasswordV.text = string.Empty;
        mWithdrawAmount.text = string.Empty;
        mWithdrawAmountV.text = string.Empty;
    }

    /// <summary>
    /// Same steps as _ClearWithdrawCache.
    /// </summary>
    private void _ClearWithdrawCacheEx()
    {
        mWithdrawBalance.text = string.Empty;
        mWithdrawBalanceV.text = string.Empty;
        mWithdrawPassword.text = string.Empty;
        mWithdrawPasswordV.text = string.Empty;
        mWithdrawAmount.text = string.Empty;
        mWithdrawAmountV.text = string.Empty;
    }
    /// <summary>
    /// The callback is assigned with =, replacing any earlier one, so the confirmed number always
    /// goes to _OnWithdrawPasswordInput and from there into both amount labels.
    /// </summary>
    private void onOpenInput()
    {
        mInputNumPage.onInputOk = new UITakeCoinInputNumPage.OnInputOk(this._OnWithdrawPasswordInput);
        mInputNumPage.HandleInitEvent();
        mInputNumPage.gameObject.SetActive(true);
    }
    /// <summary>
    /// Same steps as onOpenInput.
    /// </summary>
    private void onOpenInputEx()
    {
        mInputNumPage.onInputOk = new UITakeCoinInputNumPage.OnInputOk(this._OnWithdrawPasswordInput);
        mInputNumPage.HandleInitEvent();
        mInputNumPage.gameObject.SetActive(true);
    }

    /// <summary>
    /// 轉換日期字串格式
    /// </summary>
    public string ConvertDateTimeToStringEx(string datetime)
    {
        DateTime time;
        if (DateTime.TryParse(datetime, out time))
        {
            // IsMatch is not anchored, so the slash pattern may appear anywhere in the text, as in
            // ConvertDateTimeToString.
            string pattern = @"(\d{1,2})/(\d{1,2})/(\d{4})";
            Regex reg = new Regex(pattern);
            if (reg.IsMatch(datetime))
            {
                //是的話直接轉時間格式字串
                return time.ToString("yyyy-MM-dd");
            }
            else
            {
                //不是則回傳NULL
                return null;
            }
        }
        else
        {
            return null;
        }
    }
}
