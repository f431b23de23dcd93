/*
 * Holds session-wide player values (name, account info, config data, state flags) and picks which
 * list of game names applies to this build. Init starts the localization, login and lobby managers
 * and then matches the application identifier against the channel package name tables to choose
 * one row of a per-channel game table. The name checks later search that row. Static helpers turn
 * a code string into localized text and show it as either a message box or a short tip, first
 * closing a page of the same kind that is on top.
 */
using UnityEngine;

using System;

public partial class GameManager : RenteZo<GameManager>
{
    private string mUserName = string.Empty;
    private int nGameState = 2;
    public bool mFirstLogin = false;
    private bool mEnableFlag = true;
    private ClientProto.AccountBaseInfo mUserInfo;
    private JosnConfigData mJosnConfigData;
    private AssetBundleJson mAssetBundleJson;

    public enum ProcessEvent : int
    {
        enType_Box,
        enType_Tip
    }

    /// <summary>
    /// Assigned only by the UpdateHaveGameAssetsVersion methods, so it stays null until
    /// UpdateProcess runs from Init. It refers to a row of a channel table; array assignment does
    /// not copy the row.
    /// </summary>
    private string[] mHaveGame;
    private string[] mHaveGameAssets;

    public string UserName
    {
        get { return mUserName; }
        set { mUserName = value; }
    }

    public ClientProto.AccountBaseInfo UserInfo
    {
        get { return mUserInfo; }
        set { mUserInfo = value; }
    }

    public int GameState
    {
        get { return nGameState; }
        set { nGameState = value; }
    }

    public JosnConfigData ConfigData
    {
        get { return mJosnConfigData; }
        set { mJosnConfigData = value; }
    }

    public AssetBundleJson BundleJson
    {
        get { return mAssetBundleJson; }
        set { mAssetBundleJson = value; }
    }

    public bool FirstLogin
    {
        get { return mFirstLogin; }
        set { mFirstLogin = value; }
    }

    public bool EnableFlag
    {
        get { return mEnableFlag; }
        set { mEnableFlag = value; }
    }

    internal string[] HaveGames
    {
        get { return mHaveGame; }
    }

    /// <summary>
    /// Scans the package name tables in order and stops at the first match, using that index as the
    /// row of mDevChannelHaveGame. Each table's positions therefore have to line up with the rows
    /// of that array. If nothing matches, row 0 is used. Example: an identifier found only at
    /// SdkChannelPackageName[1] selects mDevChannelHaveGame[1].
    /// </summary>
    private void UpdateProcess()
    {
        string identifier = UnityEngine.Application.identifier;

        for (int i = 0; i < ChannelConfig.DevChannelPackageName.Length; ++i)
        {

            // A CompareTo result of 0 counts as a match. string.CompareTo compares using the
            // current culture.
            if (ChannelConfig.DevChannelPackageName[i].CompareTo(identifier) == 0)
            {
                UpdateHaveGameAssetsVersion(i, ChannelConfig.mDevChannelHaveGame);
                return;
            }
        }
        for (int i = 0; i < ChannelConfig.SdkChannelPackageName.Length; ++i)
        {

            if (ChannelConfig.SdkChannelPackageName[i].CompareTo(identifier) == 0)
            {
                UpdateHaveGameAssetsVersion(i, ChannelConfig.mDevChannelHaveGame);
                return;
            }
        }
        for (int i = 0; i < ChannelConfig.DevChannelPackageName.Length; ++i)
        {

            if (ChannelConfig.DevChannelPackageName[i].CompareTo(identifier) == 0)
            {
                UpdateHaveGameAssetsVersion(i, ChannelConfig.mDevChannelHaveGame);
                return;
            }
        }
        for (int i = 0; i < ChannelConfig.DevPublishChannelPackageName.Length; ++i)
        {

            if (ChannelConfig.DevPublishChannelPackageName[i].CompareTo(identifier) == 0)
            {
                UpdateHaveGameAssetsVersion(i, ChannelConfig.mDevChannelHaveGame);
                return;
            }
        }

        UpdateHaveGameAssetsVersion(0, ChannelConfig.mDevChannelHaveGame);
    }

    /// <summary>
    /// indexNum must lie within the outer array, or the indexer throws.
    /// </summary>
    private void UpdateHaveGameAssetsVersion(int indexNum, string[][] mHaveGameStrings)
    {
        mHaveGame = mHaveGameStrings[indexNum];
    }


    private void UpdateHaveGameAssetsVersion_Sdk(int indexNum, string[][] mHaveGameStrings)
    {
        mHaveGame = mHaveGameStrings[indexNum];
    }

    /// <summary>
    /// 消息弹框
    /// </summary>
    /// <param name="_code"></param>
    public static void ProcessUserBox(string _code,GameManager.ProcessEvent type, string prefixStr = "")
    {
        // Closes a box or tip that is currently the topmost page before the new one is shown. A
        // page of that kind lower in the stack is left as it is.
        switch (type)
        {
            case GameManager.ProcessEvent.enType_Box:
                if (UIManager.GetTopPageName().CompareTo(global::UIManager.MessageBoxPagePath) == 0)
                {
                    UIManager.HidePage(global::UIManager.MessageBoxPagePath);
                }
                break;
            case GameManager.ProcessEvent.enType_Tip:
                if (UIManager.GetTopPageName().CompareTo(global::UIManager.TipsPagePath) == 0)
                {
                    UIManager.HidePage(global::UIManager.TipsPagePath);
                }
                break;
            default:
                break;
        }

        string sender = LocManager.GetInstance().GetText(global::GeneralTextId.KEY_NOTICE_TITLE);
        string strKey = string.Empty;      
        // A code of "0" leaves the text empty, so only prefixStr is shown. A numeric code is cast
        // to GeneralTextId and looked up, and any other text is shown unchanged. Examples: "12"
        // shows GetText((GeneralTextId)12), and "timeout" shows "timeout".
        if (_code  != "0")
        {
            int result = 0;
            if (int.TryParse(_code, out result))
            {
                strKey = LocManager.GetInstance().GetText((GeneralTextId)result);
            }
            else
            {
                strKey = _code;
            }
        }
        // The prefix goes in front of the resolved text. Prefix "Error: " with code "0" gives just
        // "Error: ".
        if (!string.IsNullOrEmpty(prefixStr))
        {
            strKey = prefixStr + strKey;
        }

        switch (type)
        {
            case GameManager.ProcessEvent.enType_Box:
                UpdateUserBox(sender, strKey);
                break;
            case GameManager.ProcessEvent.enType_Tip:
                UpdateTipShow(strKey);
                break;
            default:
                break;
        }


    }

    private static void UpdateUserBox(string sender, string _message)
    {
        // Hiding the page first means it is shown again with the new sender and message. If
        // ShowPage returns null or the page lacks UIMessageBoxPage, nothing is set.
        UIManager.HidePage(UIManager.MessageBoxPagePath);
        GameObject noticeBox = UIManager.ShowPage(UIManager.MessageBoxPagePath, false);
        if (noticeBox != null)
        {
            UIMessageBoxPage messageBox = noticeBox.GetComponent<UIMessageBoxPage>();
            if (messageBox != null)
            {
                // An OK-type box whose callback hides the message box page whatever event it
                // receives.
                messageBox.SetMsgBox(enMessageBoxType.enMessageBoxType_OK, sender, _message, closeNoticeBoxDelegate);
            }

        }
    }

    //提示消息
    private static void UpdateTipShow(string str)
    {
        var tips = UIManager.ShowPage(UIManager.TipsPagePath, false);
        if (tips != null)
        {
            var tipsPage = tips.GetComponent<UITipsPage>();
            if (tipsPage != null)
            {
                tipsPage.OpenTipsPage(str, 1f);
            }
        }
    }

    private static void closeNoticeBoxDelegate(enMessageBoxCallBackEvent obj)
    {
        UIManager.HidePage(UIManager.MessageBoxPagePath);
    }

    /// <summary>
    /// The three managers are initialized before UpdateProcess. UpdateProcess has to run before
    /// BHaveGameNameCheck or BHaveGameNameCheckCore, because it fills the list they search.
    /// </summary>
    public void Init()
    {
        LocManager.GetInstance().Init();
        LoginManager.GetInstance().Init();
        LobbyManager.GetInstance().Init();
        UpdateProcess();
    }

    /// <summary>
    /// A linear search for an exact CompareTo match that stops at the first hit and logs the
    /// result.
    /// </summary>
    internal bool BHaveGameNameCheck(string name)
    {
        bool BHaveGame = false;
        for (int i = 0; i < mHaveGame.Length; i++)
        {
            if (mHaveGame[i].CompareTo(name) == 0)
            {
                BHaveGame = true;
                break;
            }
        }
        UnityEngine.Debug.Log("----------------have game --------" + BHaveGame);
        return BHaveGame;
    }

    /// <summary>
    /// Searches the same list as BHaveGameNameCheck but uses string.Equals, which is ordinal and
    /// case-sensitive, and writes no log.
    /// </summary>
    internal bool BHaveGameNameCheckCore(string name)
    {

        string[] HaveGrames = HaveGames;
        int Length = HaveGrames.Length;
        bool BHaveGame = false;
        if (HaveGrames != null)
        {
            for (int i = 0; i < HaveGrames.Length; i++)
            {

                if (HaveGrames[i].Equals(name))
                {
                    BHaveGame = true;
                    break;
                }

            }
        }
        return BHaveGame;
    }

    /// <summary>
    /// Uses the same code-to-text rules as ProcessUserBox, without a prefix. Null, empty and "0"
    /// all return an empty string. Example: "7" returns GetText((GeneralTextId)7).
    /// </summary>
    public static string FormatMessage(string _code)
    {
        if (string.IsNullOrEmpty(_code))
        {
            return string.Empty;
        }
        string strKey = string.Empty;
        if (_code != "0")
        {
            int result = 0;
            if (int.TryParse(_code, out result))
            {
                strKey = LocManager.GetInstance().GetText((GeneralTextId)result);
            }
            else
            {
                strKey = _code;
            }

        }

        return strKey;
    }

    /// <summary>
    /// The room type of the room the player goes back from; the room page opens on it again.
    /// </summary>
    internal int BackRoomType { get; private set; }

    /// <summary>
    /// The property's setter is private, so other classes change BackRoomType only through this
    /// method.
    /// </summary>
    internal void SetBackRoomType(int roomType)
    {
        BackRoomType = roomType;
    }
}
