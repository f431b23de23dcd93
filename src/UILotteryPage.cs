/*
 * Runs a lottery lobby page that exists as two parallel widget sets, one unsuffixed and one
 * suffixed with S, and picks between them by the PlayerPrefs key "Screen", where 1 selects the
 * unsuffixed set. InitPage registers the network listeners and asks for the country list. onNetMsg
 * sends command 11 to onCountyList, which turns on country buttons, starts countdowns and rebuilds
 * the gameList, countryName and gameMsg1 state. A country click reads gameList and either opens
 * the play-type chooser or joins a room, saving the chosen type under "Special4D". The video
 * methods index into gameMsg1, so they depend on a country list with a non-empty video list having
 * arrived first.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.UI;

using ClientProto;
using LotteryProto;
using DG.Tweening;
using System;

/// <summary>
/// Most controls exist twice, once per layout, and OnEnable wires both copies of each to the same
/// handler, so a click behaves the same whichever layout is visible. Code that shows or fills
/// widgets directly must update the unsuffixed and S copies together, or branch on "Screen".
/// </summary>
public class UILotteryPage : MonoBehaviour
{
    /// <summary>
    /// 横版4D
    /// </summary>
    [SerializeField]
    private Button[] countryBtn;
    /// <summary>
    /// countryBtn and countryBtnS are indexed by the server's countryType value, and onCountyList
    /// uses the same index in both arrays, so the two arrays must have matching lengths and slot
    /// order.
    /// </summary>
    [SerializeField]
    private GameObject countryPage;
    [SerializeField]
    private GameObject choosePage;

    [SerializeField]
    private Button betList;                                         //我的注单
    [SerializeField]
    private Button cashier;                                         //银行
    [SerializeField]
    private Button transaction;                                     //交易记录
    [SerializeField]
    private Button prizeNum;                                        //开奖号码
    [SerializeField]
    private Button rules;                                           //游戏规则
    [SerializeField]
    private Button mail;                                            //邮件
    [SerializeField]
    private Button setting;                                         //设置
    [SerializeField]
    private Button returnCountry;                                   //返回主大厅
    [SerializeField]
    private Button typeA;                                           //全球彩
    [SerializeField]
    private Button typeB;                                           //支持中盘
    [SerializeField]
    private Button closeChoose;                                     //关闭field什么玩法界面
    [SerializeField]
    private Button openVideo;                                       //打开field页面
    [SerializeField]
    private GameObject videoObj;                                    //视频Obj
    [SerializeField]
    private GameObject china4Dimag;                                 //中国4D图片
    [SerializeField]
    private GameObject indoImage;                                   //印尼图片
    [SerializeField]
    private GameObject titleChina4D;
    [SerializeField]
    private GameObject titleIndo;
    /// <summary>
    /// Which of m_LiveStream and m_LiveStreamS receives MyStart, ChangeLiveUrl and pause calls
    /// depends on the "Screen" value at the moment of each call.
    /// </summary>
    [SerializeField]
    private UILotteryLiveStream m_LiveStream;
    /// <summary>
    /// 竖版4D
    /// </summary>
    [Space(10)]
    [Header("Vertical")]
    [SerializeField]
    private Button[] countryBtnS;
    [SerializeField]
    private GameObject countryPageS;
    [SerializeField]
    private GameObject choosePageS;

    [SerializeField]
    private Button betListS;                                         //我的注单
    [SerializeField]
    private Button cashierS;                                         //银行
    [SerializeField]
    private Button transactionS;                                     //交易记录
    [SerializeField]
    private Button prizeNumS;                                        //开奖号码
    [SerializeField]
    private Button rulesS;                                           //游戏规则
    [SerializeField]
    private Button mailS;                                            //邮件
    [SerializeField]
    private Button settingS;                                         //设置
    [SerializeField]
    private Button returnCountryS;                                   //返回主大厅
    [SerializeField]
    private Button typeAS;                                           //全球彩
    [SerializeField]
    private Button typeBS;                                           //支持中盘
    [SerializeField]
    private Button closeChooseS;                                     //关闭field什么玩法界面
    [SerializeField]
    private Button openVideoS;                                       //打开field页面
    [SerializeField]
    private GameObject videoObjS;                                    //视频Obj
    [SerializeField]
    private GameObject china4DimagS;                                 //中国4D图片
    [SerializeField]
    private GameObject indoImageS;                                   //印尼图片
    [SerializeField]
    private GameObject titleChina4DS;
    [SerializeField]
    private GameObject titleIndoS;
    [SerializeField]
    private UILotteryLiveStream m_LiveStreamS;
    /// <summary>
    /// Video entries from the last country list whose vidioShow was non-empty; SelectVideo,
    /// ShowVideo and SetTitle index into it directly, so it stays null until such a list arrives.
    /// </summary>
    private oneVeido[] gameMsg1;

    /// <summary>
    /// 盒子游戏ID
    /// </summary>
    private void SendGameTag()
    {
       
        Debug.Log("发送盒子信息");
        
        // Sends command 109 with gameId "40" as JSON; the reply is expected through the
        // LOBBY_WORD_GAME event, which InitPage subscribes to before calling this.
        CS_CMD_LOBBY_WORD_GAME cs = new CS_CMD_LOBBY_WORD_GAME();
        cs.cmd = 109;
        cs.body = new CS_CMD_LOBBY_WORD_GAME_body();
        cs.body.gameId = "40";
        string content = JsonUtility.ToJson(cs);
        NetManager.Send(content, false);
    }

    /// <summary>
    /// Starts the background music looping as soon as the page component starts.
    /// </summary>
    private void Start()
    {
        RenteZo<SoundManager>.GetInstance().Play_BGM(RenteZo<LocManager>.GetInstance().GetSoundName(LotterySoundId.Lottery_LOST_BG), true);
    }

    private void OnDestroy()
    {
        // Only removes the listener if the GlobalEventNotify instance already exists; the
        // GetInstanceWithoutCreate check comes first so the removal is skipped when it does not.
        if (RenteZo<GlobalEventNotify>.GetInstanceWithoutCreate() != null)
        {
            RenteZo<GlobalEventNotify>.GetInstance().RemoveListener((int)enGlobalEvents.GAME_MESSAGE_NOTIFY, onNetMsg);
        }

        // Lets the device rotate freely again once the page is destroyed, and stops every
        // countdown coroutine that onCountyList started.
        Screen.orientation = ScreenOrientation.AutoRotation;
        Screen.autorotateToPortrait = true;
        Screen.autorotateToLandscapeLeft = true;
        Screen.autorotateToLandscapeRight = true;
        Screen.autorotateToPortraitUpsideDown = true;
        StopAllCoroutines();
    }

    /// <summary>
    /// Maps countryType to that country's roomTypeList; filled only by onCountyList and read by
    /// OnClickCountry, where an unknown key makes the indexer throw.
    /// </summary>
    Dictionary<int, int[]> gameList = new Dictionary<int, int[]>();         //玩法列表
    /// <summary>
    /// Play type sent when joining a room: 1 or 2 from the room list or the chooser, -1 when
    /// neither is offered; OnClickCountry keeps the previous value when a country's list is null or
    /// empty.
    /// </summary>
    int speace4D = -1;                                                      //4D玩法
    /// <summary>
    /// Maps countryType to its showName; handed to the bet-list and prize-number pages so they can
    /// label countries.
    /// </summary>
    Dictionary<int, string> countryName = new Dictionary<int, string>();    //国家名称列表
    string mGameID;                                                          //游戏的ID
    /// <summary>
    /// Set by OnClickCountry and reused by OnClickTypeA and OnClickTypeB, so the chooser always
    /// joins the room of the last clicked country.
    /// </summary>
    int mCountyrID;                                                          //国家ID

    /// <summary>
    /// 初始化页面
    /// </summary>
    /// <param name="gameID"></param>
    public void InitPage(string gameID)
    {
        // Each listener is removed before it is added, so calling InitPage more than once leaves
        // one registration per event instead of stacking duplicates. The LOBBY_WORD_GAME listener
        // is removed again in OnDisable but only re-added here, so after a disable and enable it
        // stays off until InitPage runs again.
        mGameID = gameID;
        RenteZo<GlobalEventNotify>.GetInstance().RemoveListener((int)enGlobalEvents.GAME_MESSAGE_NOTIFY, onNetMsg);
        RenteZo<GlobalEventNotify>.GetInstance().AddListener((int)enGlobalEvents.GAME_MESSAGE_NOTIFY, onNetMsg);
        RenteZo<LobbyManager>.GetInstance().SubGame_Lobby_Subs_QueryCountryList(gameID, -8);
        RenteZo<GlobalEventNotify>.GetInstance().RemoveListener((int)enGlobalEvents.LOBBY_WORD_GAME, onLobbyWordGame);
        RenteZo<GlobalEventNotify>.GetInstance().AddListener((int)enGlobalEvents.LOBBY_WORD_GAME, onLobbyWordGame);
        SendGameTag();
    }

    /// <summary>
    /// The loop starts at index 1, so element 0 of each country array is neither hidden nor given a
    /// click handler here. Copying i into a gives each lambda its own index; capturing i directly
    /// would make every button report the loop's final value.
    /// </summary>
    void OnEnable()
    {


        for (int i = 1; i < countryBtn.Length; i++)
        {
            var a = i;

            countryBtn[i].gameObject.SetActive(false);
            countryBtn[i].onClick.AddListener(() =>
            {

                OnClickCountry(a);
            });


            countryBtnS[i].gameObject.SetActive(false);
            countryBtnS[i].onClick.AddListener(() =>
            {

                OnClickCountry(a);
            });
        }

        returnCountry.onClick.AddListener(OnClickReturnCountry);
        cashier.onClick.AddListener(OnClickCashier);
        setting.onClick.AddListener(OnClickSetting);
        mail.onClick.AddListener(OnClickMail);
        rules.onClick.AddListener(OnClickRules);
        betList.onClick.AddListener(OnClickBetList);
        transaction.onClick.AddListener(OnClickTransaction);
        prizeNum.onClick.AddListener(OnClickPrizeNum);
        typeA.onClick.AddListener(OnClickTypeA);
        typeB.onClick.AddListener(OnClickTypeB);
        closeChoose.onClick.AddListener(OnClickCloseChoose);
        openVideo.onClick.AddListener(OnClickOpenVideo);
        openVideoS.onClick.AddListener(OnClickOpenVideo);

        returnCountryS.onClick.AddListener(OnClickReturnCountry);
        cashierS.onClick.AddListener(OnClickCashier);
        settingS.onClick.AddListener(OnClickSetting);
        mailS.onClick.AddListener(OnClickMail);
        rulesS.onClick.AddListener(OnClickRules);
        betListS.onClick.AddListener(OnClickBetList);
        transactionS.onClick.AddListener(OnClickTransaction);
        prizeNumS.onClick.AddListener(OnClickPrizeNum);
        typeAS.onClick.AddListener(OnClickTypeA);
        typeBS.onClick.AddListener(OnClickTypeB);
        closeChooseS.onClick.AddListener(OnClickCloseChoose);

    }

    /// <summary>
    /// Country buttons use anonymous lambdas, so they are cleared with RemoveAllListeners; the
    /// named handlers are removed one by one, which keeps repeated enable/disable cycles from
    /// stacking click handlers.
    /// </summary>
    void OnDisable()
    {
        for (int i = 1; i < countryBtn.Length; i++)
        {
            countryBtn[i].onClick.RemoveAllListeners();
            countryBtnS[i].onClick.RemoveAllListeners();
        }
        returnCountry.onClick.RemoveListener(OnClickReturnCountry);
        cashier.onClick.RemoveListener(OnClickCashier);
        setting.onClick.RemoveListener(OnClickSetting);
        mail.onClick.RemoveListener(OnClickMail);
        rules.onClick.RemoveListener(OnClickRules);
        betList.onClick.RemoveListener(OnClickBetList);
        transaction.onClick.RemoveListener(OnClickTransaction);
        prizeNum.onClick.RemoveListener(OnClickPrizeNum);
        typeA.onClick.RemoveListener(OnClickTypeA);
        typeB.onClick.RemoveListener(OnClickTypeB);
        closeChoose.onClick.RemoveListener(OnClickCloseChoose);
        openVideo.onClick.RemoveListener(OnClickOpenVideo);
        openVideoS.onClick.RemoveListener(OnClickOpenVideo);

        returnCountryS.onClick.RemoveListener(OnClickReturnCountry);
        cashierS.onClick.RemoveListener(OnClickCashier);
        settingS.onClick.RemoveListener(OnClickSetting);
        mailS.onClick.RemoveListener(OnClickMail);
        rulesS.onClick.RemoveListener(OnClickRules);
        betListS.onClick.RemoveListener(OnClickBetList);
        transactionS.onClick.RemoveListener(OnClickTransaction);
        prizeNumS.onClick.RemoveListener(OnClickPrizeNum);
        typeAS.onClick.RemoveListener(OnClickTypeA);
        typeBS.onClick.RemoveListener(OnClickTypeB);
        closeChooseS.onClick.RemoveListener(OnClickCloseChoose);
        RenteZo<GlobalEventNotify>.GetInstance().RemoveListener((int)enGlobalEvents.LOBBY_WORD_GAME, onLobbyWordGame);
    }

    /// <summary>
    /// Pauses the stream of the current layout and hides its video object; which one is chosen
    /// depends on "Screen" at call time, so switching layout while a video is open leaves the other
    /// one untouched.
    /// </summary>
    public void CloseVideo()
    {
        if (PlayerPrefs.GetInt("Screen") == 1)
        {
            m_LiveStream.OnApplicationPause(true);
            videoObj.SetActive(false);
        }
        else
        {
            m_LiveStreamS.OnApplicationPause(true);
            videoObjS.SetActive(false);

        }
    }


    /// <summary>
    /// 收到消息
    /// </summary>
    /// <param name="eventSub"></param>
    /// <param name="param"></param>
    void onNetMsg(int eventSub, object param)
    {
        // The event payload is expected to be a LotteryMessage; only command 11, the country list
        // reply, is handled, and every other command is only logged.
        LotteryMessage netMsg = (LotteryMessage)param;

        Debug.Log("显示当前的CMD" + netMsg._cmd);

        switch (netMsg._cmd)
        {
            case 11:
                onCountyList(netMsg._sc_subs_query_countrylist);
                break;
        }
    }

    /// <summary>
    /// 收到盒子信息
    /// </summary>
    /// <param name="eventSub"></param>
    /// <param name="param"></param>
    void onLobbyWordGame(int eventSub, object param)
    {
        Debug.Log("接收盒子信息");
        // An empty or missing word shows nothing. Otherwise an OK/Cancel box is shown with a
        // localized title, and OnConfirmMsgBox handles the result.
        SC_CMD_LOBBY_WORD_GAME_body body = (SC_CMD_LOBBY_WORD_GAME_body)param;
        string word = body.word;
        if (string.IsNullOrEmpty(word))
        {
            return;
        }
        GameObject gobj = UIManager.ShowPage(UIManager.MessageBoxPagePath, false);
        if (gobj != null)
        {
            UIMessageBoxPage msgBox = gobj.GetComponent<UIMessageBoxPage>();
            if (msgBox != null)
            {
                msgBox.RefreshMsgBox(VerticalWrapMode.Overflow);
                msgBox.SetMsgBox(enMessageBoxType.enMessageBoxType_OKCANCEL,
                    RenteZo<LocManager>.GetInstance().GetText(SevenPokerTextId.KEY_GAME6_LOBBY_BOX_TITLE),
                    word, OnConfirmMsgBox);
            }
        }
    }

    /// <summary>
    /// Cleared at the start of each country list update.
    /// </summary>
    private Dictionary<int, float> openLeftSecond = new Dictionary<int, float>();

    /// <summary>
    /// 国家列表
    /// </summary>
    /// <param name="scp"></param>
    void onCountyList(SC_SUBS_QUERY_COUNTRYLIST scp)
    {
        // Pushes the 10-second timer in Update forward and removes the waiting tip that
        // OnClickBetList and OnClickCountry show.
        mNextQueryJeackPotTime = Time.time + 10f;
        openLeftSecond.Clear();

        UIManager.HidePage(UIManager.WaitTipsPage_PATH);

        // Each haveCountryTypes value is used as an index into both button arrays. The inner
        // search finds that country's entry and picks one of three displays: a live countdown when
        // betting is open with time left, a red 25-point date and text when notOpenShowStr is
        // non-empty, or the "Image" overlay hidden. break stops at the first match.
        if (scp.haveCountryTypes.Length > 0)
        {
            for (int i = 0; i < scp.haveCountryTypes.Length; i++)
            {
                //开启按钮
                countryBtn[scp.haveCountryTypes[i]].gameObject.SetActive(true);
                countryBtnS[scp.haveCountryTypes[i]].gameObject.SetActive(true);
                for (int j = 0; j < countryBtn.Length; j++)
                {
                    if (scp.haveCountryTypes[i] == scp.countryList[j].countryType)
                    {
                        countryBtn[scp.haveCountryTypes[i]].transform.Find("Image").gameObject.SetActive(true);
                        countryBtnS[scp.haveCountryTypes[i]].transform.Find("Image").gameObject.SetActive(true);
                        //倒计时
                        if (scp.countryList[j].betIsOpen
                            && scp.countryList[j].openLeftSecond != 0)
                        {
                            // One coroutine per layout, each counting down its own copy of the
                            // seconds, so both TextTime labels tick together.
                            StartCoroutine(ConversionTime(
                               scp.countryList[j].openLeftSecond,
                               countryBtn[scp.haveCountryTypes[i]].transform.Find("Image/TextTime").GetComponent<Text>()));
                            StartCoroutine(ConversionTime(
                                scp.countryList[j].openLeftSecond,
                                countryBtnS[scp.haveCountryTypes[i]].transform.Find("Image/TextTime").GetComponent<Text>()));

                            countryBtn[scp.haveCountryTypes[i]].transform.Find("Image/TextTotal").GetComponent<Text>().text = scp.countryList[j].openShowStr;
                            countryBtnS[scp.haveCountryTypes[i]].transform.Find("Image/TextTotal").GetComponent<Text>().text = scp.countryList[j].openShowStr;
                        }
                        else if (scp.countryList[j].notOpenShowStr != null
                            && scp.countryList[j].notOpenShowStr.Length > 0)
                        {
                            countryBtn[scp.haveCountryTypes[i]].transform.Find("Image/TextTime").GetComponent<Text>().text = scp.countryList[j].notOpenShowDate;
                            countryBtnS[scp.haveCountryTypes[i]].transform.Find("Image/TextTime").GetComponent<Text>().text = scp.countryList[j].notOpenShowDate;
                            countryBtn[scp.haveCountryTypes[i]].transform.Find("Image/TextTotal").GetComponent<Text>().text = scp.countryList[j].notOpenShowStr;
                            countryBtnS[scp.haveCountryTypes[i]].transform.Find("Image/TextTotal").GetComponent<Text>().text = scp.countryList[j].notOpenShowStr;

                            countryBtn[scp.haveCountryTypes[i]].transform.Find("Image/TextTime").GetComponent<Text>().color = Color.red;
                            countryBtnS[scp.haveCountryTypes[i]].transform.Find("Image/TextTime").GetComponent<Text>().color = Color.red;
                            countryBtn[scp.haveCountryTypes[i]].transform.Find("Image/TextTime").GetComponent<Text>().fontSize = 25;
                            countryBtnS[scp.haveCountryTypes[i]].transform.Find("Image/TextTime").GetComponent<Text>().fontSize = 25;
                        }
                        else
                        {
                            countryBtn[scp.haveCountryTypes[i]].transform.Find("Image").gameObject.SetActive(false);
                            countryBtnS[scp.haveCountryTypes[i]].transform.Find("Image").gameObject.SetActive(false);
                        }

                        break;
                    }
                }
            }
        }
        else
        {
            // With no country types at all, every button is hidden, including index 0, which
            // OnEnable leaves alone.
            for (int i = 0; i < countryBtn.Length; i++)
            {
                countryBtn[i].gameObject.SetActive(false);
                countryBtnS[i].gameObject.SetActive(false);
            }
        }
        // Both dictionaries are rebuilt from scratch on each reply; Dictionary.Add throws on a
        // repeated key, so every countryType in countryList must be unique.
        gameList.Clear();
        countryName.Clear();
        for (int i = 0; i < scp.countryList.Length; i++)
        {
            gameList.Add(scp.countryList[i].countryType, scp.countryList[i].roomTypeList);

            countryName.Add(scp.countryList[i].countryType, scp.countryList[i].showName);
        }


        // With no video entries, both open-video buttons are hidden, the buttons are moved to the
        // layout without a play control, and gameMsg1 keeps whatever it held before.
        if (scp.vidioShow == null || scp.vidioShow.Length == 0)
        {
            openVideo.gameObject.SetActive(false);
            openVideoS.gameObject.SetActive(false);
            SetQuestionMarkButtonAnchoredPosition(false);
        }
        else
        {
            openVideo.gameObject.SetActive(true);
            openVideoS.gameObject.SetActive(true);
            SetQuestionMarkButtonAnchoredPosition(true);
            gameMsg1 = scp.vidioShow;
        }

        // When result is false, a reason that parses as an integer is used as a LotteryTextId and
        // localized, so "12" shows the text for id 12; any other reason string is shown as it is.
        int tmp = 0;
        if (!scp.result)
        {
            GameObject gobj = UIManager.ShowPage(UIManager.TipsPagePath, false);

            if (gobj != null)
            {
                UITipsPage tipsPage = gobj.GetComponent<UITipsPage>();

                if (tipsPage != null)
                {
                    if (int.TryParse(scp.reason, out tmp))
                    {
                        tipsPage.OpenTipsPage(RenteZo<LocManager>.GetInstance().GetText((LotteryTextId)int.Parse(scp.reason)), 1);
                    }
                    else
                    {
                        tipsPage.OpenTipsPage(scp.reason, 1);
                    }
                }
            }
        }
    }

    /// <summary>
    /// 我的注单
    /// </summary>
    void OnClickBetList()
    {
        // The waiting tip is shown first and stays until onCountyList hides it; the bet-list page
        // gets the country names before OpenPage(0, false) runs.
        RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(LotterySoundId.Lottery_CLICK));
        UIManager.ShowPage(UIManager.WaitTipsPage_PATH, false);
        //我的注单
        GameObject gobj = UIManager.ShowPage(UIManager.GAME40_BETLIST_PATH, false);
        if (gobj != null)
        {
            gobj.GetComponent<UIGame40HisBetList>().SetCountryNameDic(countryName);

            gobj.GetComponent<UIGame40HisBetList>().OpenPage(0, false);
        }
    }

    /// <summary>
    /// 交易记录
    /// </summary>
    void OnClickTransaction()
    {
        RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(LotterySoundId.Lottery_CLICK));

        //银行存取
        Debug.Log("银行存取记录");

        // Removes any UIWhirlScp from the record page and adds a UIWhirlSet before showing the
        // records with the Lobby click type; OnClickMail does the same swap.
        GameObject gobj = UIManager.ShowPage(UIManager.RecordPagePath, false);

        if (gobj != null)
        {
            UIBankRecordPage tmpPage = gobj.GetComponent<UIBankRecordPage>();
            UIWhirlScp tmpScp = gobj.GetComponent<UIWhirlScp>();

            if (tmpScp != null)
            {
                Destroy(gobj.GetComponent<UIWhirlScp>());
            }
            gobj.AddComponent<UIWhirlSet>();

            if (tmpPage != null)
            {
                tmpPage.ShowBankRecordPanel(UIBankRecordPageWlClick.ClickType.Lobby);
            }
        }
    }

    /// <summary>
    /// 开奖号码
    /// </summary>
    void OnClickPrizeNum()
    {
        RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(LotterySoundId.Lottery_CLICK));

        // Fills the number page's options from countryName first, then asks it to query with 0 and
        // false.
        GameObject gobj = UIManager.ShowPage(UIManager.GAME40_NUMBAR_PATH, false);
        if (gobj != null)
        {
            gobj.GetComponent<UIGame40LotteryNumber>().AddOption(countryName);
            gobj.GetComponent<UIGame40LotteryNumber>().ClickInquire(0, false);
        }
    }

    /// <summary>
    /// Formats seconds as hh:mm:ss. 3725 gives m=62, h=1, then m=2 and s=3725-3600-120=5, so
    /// "01:02:05". Zero or less gives "00:00:00", and anything reaching 100 hours, such as 360000,
    /// is capped at "99:59:59".
    /// </summary>
    static string GetShowStr(int second)
    {
        string st = null;

        int h = 0;
        int m = 0;
        int s = 0;

        if (second <= 0)
        {
            return "00:00:00";
        }

        m = second / 60;
        h = m / 60;

        if (h > 99)
        {
            return "99:59:59";
        }

        m = m % 60;

        s = second - h * 3600 - m * 60;

        st = SecondZero(h) + ":" + SecondZero(m) + ":" + SecondZero(s);

        return st;
    }

    /// <summary>
    /// Redraws the label in green once per second while decrementing its own copy of second. When
    /// it reaches 0 it shows "00:00:00" and hides the label's parent, which onCountyList found as
    /// the button's "Image" child, then ends.
    /// </summary>
    IEnumerator ConversionTime(int second, Text showTimeText)
    {
        while (true)
        {
            showTimeText.text = GetShowStr(second);
            showTimeText.color = Color.green;
            if (second > 0)
            {
                second--;
                yield return new WaitForSeconds(1);
            }
            else
            {
                showTimeText.transform.parent.gameObject.SetActive(false);
                yield break;
            }
        }
    }

    /// <summary>
    /// 4D-全球彩
    /// </summary>
    void OnClickTypeA()
    {
        // Stores type 1 and joins the last clicked country's room with room index 0, the type
        // minus one.
        RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(LotterySoundId.Lottery_CLICK));

        speace4D = 1;
        PlayerPrefs.SetInt("Special4D", speace4D);
        RenteZo<LobbyManager>.GetInstance().SubGame_Lobby_Subs_JoinRoom(mGameID, mCountyrID.ToString(), speace4D - 1);
    }

    /// <summary>
    /// 4D-支持中盘
    /// </summary>
    void OnClickTypeB()
    {
        // Same as OnClickTypeA with type 2, so room index 1.
        RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(LotterySoundId.Lottery_CLICK));

        speace4D = 2;
        PlayerPrefs.SetInt("Special4D", speace4D);
        RenteZo<LobbyManager>.GetInstance().SubGame_Lobby_Subs_JoinRoom(mGameID, mCountyrID.ToString(), speace4D - 1);
    }

    /// <summary>
    /// 关闭选择玩法界面
    /// </summary>
    void OnClickCloseChoose()
    {
        // Hides both chooser copies without joining; speace4D and mCountyrID keep their values.
        RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(LotterySoundId.Lottery_CLICK));

        choosePage.SetActive(false);

        choosePageS.SetActive(false);
    }

    /// <summary>
    /// When a country offers both types 1 and 2, the localized TypeB text with "{CM}" replaced by a
    /// comma goes on both type-B buttons, the chooser opens and the method returns, so the room is
    /// joined later from OnClickTypeA or OnClickTypeB. Otherwise it joins at once: a list of [2]
    /// gives speace4D 2 and room index 1, and a list without 1 or 2 gives -1, which is sent as room
    /// index 0 and saved as -1 under "Special4D".
    /// </summary>
    void OnClickCountry(int countryID)
    {
        mCountyrID = countryID;

        RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(LotterySoundId.Lottery_CLICK));
        if (gameList[countryID] != null && gameList[countryID].Length != 0)
        {
            System.Collections.ArrayList gameArr = new System.Collections.ArrayList(gameList[countryID]);
            if (gameArr.Contains(1) && gameArr.Contains(2))
            {
                string typebStr = RenteZo<LocManager>.GetInstance().GetText(LotteryTextId.KEY_CNTYPETYPEB);
                typebStr = typebStr.Replace("{CM}", ",");

                typeB.transform.Find("Text").GetComponent<Text>().text = typebStr;
                typeBS.transform.Find("Text").GetComponent<Text>().text = typebStr;

                choosePage.SetActive(true);

                choosePageS.SetActive(true);
                return;
            }
            else if (gameArr.Contains(1))
            {
                speace4D = 1;
            }
            else if (gameArr.Contains(2))
            {
                speace4D = 2;
            }
            else
            {
                speace4D = -1;
            }
            UIManager.ShowPage(UIManager.WaitTipsPage_PATH, false);
        }

        RenteZo<LobbyManager>.GetInstance().SubGame_Lobby_Subs_JoinRoom(mGameID, mCountyrID.ToString(), speace4D == -1 ? 0 : speace4D - 1);
        PlayerPrefs.SetInt("Special4D", speace4D);
    }

    /// <summary>
    /// 返回国家列表
    /// </summary>
    void OnClickReturnCountry()
    {
        // Plays both the lottery click sound and the common click sound, then hands control to
        // UILobbyForVerticalReal.Ins.
        RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(LotterySoundId.Lottery_CLICK));

        Debug.Log("返回主界面");

        RenteZo<SoundManager>.GetInstance().Play_SE(CommonSound.CLICK);

        UILobbyForVerticalReal.Ins.BackToLobby();
    }

    /// <summary>
    /// 银行
    /// </summary>
    void OnClickCashier()
    {
        RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(LotterySoundId.Lottery_CLICK));

        // The vertical bank page is used for any other app identifier, or on the Windows player.
        // The GartaRo page is used only for the live identifier on other platforms.
        if (Application.identifier != LoginManager.NORMAL_APP_LIVE_ID
            || Application.platform == RuntimePlatform.WindowsPlayer)
        {
            // Both bank pages are opened with game id "40", the same id SendGameTag sends.
            GameObject gobj = UIManager.ShowPage(UIManager.BankPagePath, false);

            if (gobj != null)
            {
                UIBankPageForVertical bankPage = gobj.GetComponent<UIBankPageForVertical>();

                if (bankPage != null)
                {
                    bankPage.OpenBankPage(true, false, "40", false);
                }
            }
        }
        else
        {
            GameObject gobj = UIManager.ShowPage(UIManager.BankPagePath2, false);

            if (gobj != null)
            {
                UIBankGartaroPage bankPageGartaRo = gobj.GetComponent<UIBankGartaroPage>();

                if (bankPageGartaRo != null)
                {
                    bankPageGartaRo.OpenBankPage(true, false, "40");
                }
            }
        }
    }

    /// <summary>
    /// 邮箱
    /// </summary>
    void OnClickMail()
    {
        RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(LotterySoundId.Lottery_CLICK));

        //邮箱
        GameObject gobj = UIManager.ShowPage(UIManager.MailPagePath, false);

        if (gobj != null)
        {
            UIMailPageForVertical mailPage = gobj.GetComponent<UIMailPageForVertical>();
            UIWhirlScp tmpScp = gobj.GetComponent<UIWhirlScp>();

            if (tmpScp != null)
            {
                Destroy(gobj.GetComponent<UIWhirlScp>());
            }
            gobj.AddComponent<UIWhirlSet>();
            if (mailPage != null)
            {
                mailPage.InitMail();
            }
        }
    }

    /// <summary>
    /// 游戏规则
    /// </summary>
    void OnClickRules()
    {
        RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(LotterySoundId.Lottery_CLICK));

        // Only shows the rules page; it is not passed any country state.
        UIManager.ShowPage(UIManager.GAME40_GAMEGUIDE_PATH, false);
    }

    /// <summary>
    /// Toggles "Screen" between 1 and 2; any value other than 1, including 0 when the key was never
    /// set, becomes 1. It needs a UIWhirlSet on this same GameObject, and true is passed to
    /// SetScreenLayout exactly when the new value is 1.
    /// </summary>
    void OnClickSetting()
    {
        RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(LotterySoundId.Lottery_CLICK));

        if (PlayerPrefs.GetInt("Screen") == 1)
        {
            PlayerPrefs.SetInt("Screen", 2);
            this.GetComponent<UIWhirlSet>().SetScreenLayout(false);
        }
        else
        {
            PlayerPrefs.SetInt("Screen", 1);
            this.GetComponent<UIWhirlSet>().SetScreenLayout(true);
        }
    }

    /// <summary>
    /// Only shows the video panel for the current layout; the stream itself is started by
    /// InitVideo.
    /// </summary>
    void OnClickOpenVideo()
    {
        if (PlayerPrefs.GetInt("Screen") == 1)
        {
            videoObj.SetActive(true);
        }
        else
        {
            videoObjS.SetActive(true);
        }
    }

    /// <summary>
    /// Starts the stream that matches the current layout, then loads entry m_ID through ShowVideo,
    /// so m_ID must be a valid index into gameMsg1.
    /// </summary>
    public void InitVideo(int m_ID)
    {
        if (PlayerPrefs.GetInt("Screen") == 1)
        {
            m_LiveStream.MyStart();
        }
        else
        {
            m_LiveStreamS.MyStart();
        }
        ShowVideo(m_ID);
    }

    /// <summary>
    /// Reads gameMsg1[m_index], so it needs a non-empty video list and an index in range. haveVideo
    /// hides both image panels, picks the title by whether countryType is 3, and switches the
    /// stream URL. haveImage shows one image panel with times from timeVedioTime: the countryType 3
    /// panel takes the first time; the other panel hides Image1 for a single time, fills Image1 and
    /// Image2 from the first two times when there are more, and writes nothing for an empty array.
    /// Any other status changes nothing.
    /// </summary>
    public void SelectVideo(int m_index)
    {
        if (PlayerPrefs.GetInt("Screen") == 1)
        {
            if (gameMsg1[m_index].videoStatus == VideoType.haveVideo)
            {
                china4Dimag.SetActive(false);
                indoImage.SetActive(false);

                if (gameMsg1[m_index].countryType == 3)
                {
                    titleChina4D.SetActive(true);
                    titleIndo.SetActive(false);
                }
                else
                {
                    titleChina4D.SetActive(false);
                    titleIndo.SetActive(true);
                }

                m_LiveStream.ChangeLiveUrl(gameMsg1[m_index].timeVedioAddress, true); //设置视频播放路径
                Debug.Log("当前播放第：" + m_index + "个视频  地址为：" + gameMsg1[m_index].timeVedioAddress);

            }
            else if (gameMsg1[m_index].videoStatus == VideoType.haveImage)
            {
                if (gameMsg1[m_index].countryType == 3)
                {
                    china4Dimag.SetActive(true);
                    indoImage.SetActive(false);
                    china4Dimag.transform.GetChild(0).GetComponent<Text>().text = gameMsg1[m_index].timeVedioTime[0].ToString();
                }
                else
                {
                    indoImage.SetActive(true);
                    china4Dimag.SetActive(false);
                    if (gameMsg1[m_index].timeVedioTime.Length == 1)
                    {
                        indoImage.transform.Find("Image1").gameObject.SetActive(false);
                        indoImage.transform.Find("Image2/Text2").GetComponent<Text>().text = gameMsg1[m_index].timeVedioTime[0].ToString();
                    }
                    else if (gameMsg1[m_index].timeVedioTime.Length > 1)
                    {
                        indoImage.transform.Find("Image1/Text1").GetComponent<Text>().text = gameMsg1[m_index].timeVedioTime[0].ToString();
                        indoImage.transform.Find("Image2/Text2").GetComponent<Text>().text = gameMsg1[m_index].timeVedioTime[1].ToString();
                    }
                }
            }
        }
        else
        {
            if (gameMsg1[m_index].videoStatus == VideoType.haveVideo)
            {

                china4DimagS.SetActive(false);
                indoImageS.SetActive(false);

                if (gameMsg1[m_index].countryType == 3)
                {
                    titleChina4DS.SetActive(true);
                    titleIndoS.SetActive(false);
                }
                else
                {
                    titleChina4DS.SetActive(false);
                    titleIndoS.SetActive(true);
                }

                m_LiveStreamS.ChangeLiveUrl(gameMsg1[m_index].timeVedioAddress, true); //设置视频播放路径


            }
            else if (gameMsg1[m_index].videoStatus == VideoType.haveImage)
            {
                if (gameMsg1[m_index].countryType == 3)
                {
                    china4DimagS.SetActive(true);
                    indoImageS.SetActive(false);
                    china4DimagS.transform.GetChild(0).GetComponent<Text>().text = gameMsg1[m_index].timeVedioTime[0].ToString();
                }
                else
                {
                    indoImageS.SetActive(true);
                    china4DimagS.SetActive(false);
                    if (gameMsg1[m_index].timeVedioTime.Length == 1)
                    {
                        indoImageS.transform.Find("Image1").gameObject.SetActive(false);
                        indoImageS.transform.Find("Image2/Text2").GetComponent<Text>().text = gameMsg1[m_index].timeVedioTime[0].ToString();
                    }
                    else if (gameMsg1[m_index].timeVedioTime.Length > 1)
                    {
                        indoImageS.transform.Find("Image1/Text1").GetComponent<Text>().text = gameMsg1[m_index].timeVedioTime[0].ToString();
                        indoImageS.transform.Find("Image2/Text2").GetComponent<Text>().text = gameMsg1[m_index].timeVedioTime[1].ToString();
                    }
                }
            }
        }


    }

    /// <summary>
    /// Same display rules as SelectVideo, for entry m_ID. The unsuffixed branch also logs the index
    /// and URL; InitVideo calls this after starting the stream.
    /// </summary>
    public void ShowVideo(int m_ID)
    {
        if (PlayerPrefs.GetInt("Screen") == 1)
        {
            if (gameMsg1[m_ID].videoStatus == VideoType.haveVideo)
            {
                china4Dimag.SetActive(false);
                indoImage.SetActive(false);
                if (gameMsg1[m_ID].countryType == 3)
                {
                    titleChina4D.SetActive(true);
                    titleIndo.SetActive(false);
                }
                else
                {
                    titleChina4D.SetActive(false);
                    titleIndo.SetActive(true);
                }

                m_LiveStream.ChangeLiveUrl(gameMsg1[m_ID].timeVedioAddress, true); //设置视频播放路径
                Debug.Log("当前播放第：" + m_ID + "个视频  地址为：" + gameMsg1[m_ID].timeVedioAddress);

            }
            else if (gameMsg1[m_ID].videoStatus == VideoType.haveImage)
            {
                if (gameMsg1[m_ID].countryType == 3)
                {
                    china4Dimag.SetActive(true);
                    indoImage.SetActive(false);
                    china4Dimag.transform.GetChild(0).GetComponent<Text>().text = gameMsg1[m_ID].timeVedioTime[0].ToString();
                }
                else
                {
                    indoImage.SetActive(true);
                    china4Dimag.SetActive(false);
                    if (gameMsg1[m_ID].timeVedioTime.Length == 1)
                    {
                        indoImage.transform.Find("Image1").gameObject.SetActive(false);
                        indoImage.transform.Find("Image2/Text2").GetComponent<Text>().text = gameMsg1[m_ID].timeVedioTime[0].ToString();
                    }
                    else if (gameMsg1[m_ID].timeVedioTime.Length > 1)
                    {
                        indoImage.transform.Find("Image1/Text1").GetComponent<Text>().text = gameMsg1[m_ID].timeVedioTime[0].ToString();
                        indoImage.transform.Find("Image2/Text2").GetComponent<Text>().text = gameMsg1[m_ID].timeVedioTime[1].ToString();
                    }
                }
            }
        }
        else
        {
            if (gameMsg1[m_ID].videoStatus == VideoType.haveVideo)
            {

                china4DimagS.SetActive(false);
                indoImageS.SetActive(false);

                if (gameMsg1[m_ID].countryType == 3)
                {
                    titleChina4DS.SetActive(true);
                    titleIndoS.SetActive(false);
                }
                else
                {
                    titleChina4DS.SetActive(false);
                    titleIndoS.SetActive(true);
                }

                m_LiveStreamS.ChangeLiveUrl(gameMsg1[m_ID].timeVedioAddress, true); //设置视频播放路径


            }
            else if (gameMsg1[m_ID].videoStatus == VideoType.haveImage)
            {
                if (gameMsg1[m_ID].countryType == 3)
                {
                    china4DimagS.SetActive(true);
                    indoImageS.SetActive(false);
                    china4DimagS.transform.GetChild(0).GetComponent<Text>().text = gameMsg1[m_ID].timeVedioTime[0].ToString();
                }
                else
                {
                    indoImageS.SetActive(true);
                    china4DimagS.SetActive(false);
                    if (gameMsg1[m_ID].timeVedioTime.Length == 1)
                    {
                        indoImageS.transform.Find("Image1").gameObject.SetActive(false);
                        indoImageS.transform.Find("Image2/Text2").GetComponent<Text>().text = gameMsg1[m_ID].timeVedioTime[0].ToString();
                    }
                    else if (gameMsg1[m_ID].timeVedioTime.Length > 1)
                    {
                        indoImageS.transform.Find("Image1/Text1").GetComponent<Text>().text = gameMsg1[m_ID].timeVedioTime[0].ToString();
                        indoImageS.transform.Find("Image2/Text2").GetComponent<Text>().text = gameMsg1[m_ID].timeVedioTime[1].ToString();
                    }
                }
            }
        }

    }

    /// <summary>
    /// Uses the first two video entries: the first entry's countryName goes to title, the second's
    /// to subTitle, and with a single entry the subtitle's parent is hidden. An empty list leaves
    /// both texts unchanged.
    /// </summary>
    public void SetTitle(Text title, Text subTitle)
    {
        if (gameMsg1.Length > 0)
        {
            title.text = gameMsg1[0].countryName;
            if (gameMsg1.Length == 1)
            {
                subTitle.transform.parent.gameObject.SetActive(false);
            }
            else
            {
                subTitle.text = gameMsg1[1].countryName;
            }
            

        }

    }


    /// <summary>
    /// Once Time.time passes mNextQueryJeackPotTime, the deadline moves 10 seconds past the current
    /// time.
    /// </summary>
    void Update()
    {
        if (Time.time > mNextQueryJeackPotTime)
        {
            mNextQueryJeackPotTime = Time.time + 10;
        }
    }

    /// <summary>
    /// Deadline in Time.time seconds, set by onCountyList and rescheduled by Update.
    /// </summary>
    float mNextQueryJeackPotTime;

    /// <summary>
    /// Pads 0 to 9 with one leading zero, so 7 becomes "07" and 42 stays "42"; a negative value
    /// such as -3 gets no padding and becomes "-3".
    /// </summary>
    static string SecondZero(int second)
    {
        string st = null;

        if (second >= 0 && second < 10)
            st = "0" + second;
        else
        {
            st = "" + second;
        }
        return st;
    }

    /// <summary>
    /// Only CANCEL hides the message box here; any other state does nothing in this callback.
    /// </summary>
    static void OnConfirmMsgBox(enMessageBoxCallBackEvent state)
    {
        if (state == enMessageBoxCallBackEvent.CANCEL)
        {
            UIManager.HidePage(UIManager.MessageBoxPagePath);
        }
    }

    /// <summary>
    /// Moves only the unsuffixed transaction, prizeNum and rules buttons. With a play control they
    /// go to x -77, 83.5 and 223, and without one to -169, 17 and 198, always at y 4.
    /// </summary>
    public void SetQuestionMarkButtonAnchoredPosition(bool hasPlayControl)
    {
        Vector2 betlistPosition = new Vector2(-169, 4);
        Vector2 cashierPosition = new Vector2(17, 4);
        Vector2 rulesPosition = new Vector2(198, 4);

        if (hasPlayControl == true)
        {
            betlistPosition = new Vector2(-77, 4);
            cashierPosition = new Vector2(83.5f, 4);
            rulesPosition = new Vector2(223, 4);
        }
        //变换按钮位置
        transaction.GetComponent<RectTransform>().anchoredPosition = betlistPosition;
        prizeNum.GetComponent<RectTransform>().anchoredPosition = cashierPosition;
        rules.GetComponent<RectTransform>().anchoredPosition = rulesPosition;
    }
}
