/*
 * Runs the lottery lobby page: it shows the game buttons, opens the side pages (bet list, cashier,
 * transaction records, prize numbers, rules, mail), and sends the player into a game or back to
 * the lobby. Start plays the background music, reads the "Special4D" preference and marks the
 * current function as lottery with code "40". OnEnable wires the buttons and OnDisable unwires
 * them, so the listeners exist only while the page is active. SetGameButton and bdfs fill the game
 * slots as room data arrives, writing each slot's room id into its GameObject name, which the
 * click handlers parse later. Choosing a game hands the id to UIGame40Root and deactivates this
 * page, which in turn removes the listeners.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class UILotteryGamePage : MonoBehaviour
{
    /// <summary>
    /// Indexed by game id, not by slot. SetGameButton reads gameSprite[gameId], so the array must
    /// be longer than the largest id received, and entry 1 is the sprite for every id up to 2.
    /// </summary>
    [SerializeField] Sprite[] gameSprite; //游戏图片
    /// <summary>
    /// Slot 0 is the quick 4D button. Slots 1 and up are room buttons whose object names hold the
    /// room id to enter.
    /// </summary>
    [SerializeField] Button[] gameBtn;   //游戏按钮

    [SerializeField] Button betList;//投注记录
    [SerializeField] Button cashier;//财务中心
    [SerializeField] Button transaction;//交易记录
    [SerializeField] Button prizeNum;//开奖号码
    [SerializeField] Button rules;//规则
    [SerializeField] Button mail;//邮件
    [SerializeField] Button setting;//设置
    [SerializeField] Button returnGame;//返回游戏页面
    [SerializeField] Image myHead;//头像
    [SerializeField] Text myName;//名字
    [SerializeField] Text myCoin;//金币

    private string mGameID;//游戏ID
    private int mCountyrID;//国家ID

    private Dictionary<int, int[]> gameList = new Dictionary<int, int[]>();

    /// <summary>
    /// Starts at -1 and is overwritten in Start from the "Special4D" preference, which reads 0 when
    /// the key is missing. The slot naming in SetGameButton reads UIGame40Root's speace4D, not this
    /// field.
    /// </summary>
    private int speace4D = -1;

    void OnDestroy()
    {

    }

    /// <summary>
    /// Repeats the steps of Start: the music, the "Special4D" read, the lottery function with code
    /// "40", and slot 0 shown and named "0".
    /// </summary>
    private void InitPage()
    {
        RenteZo<SoundManager>.GetInstance().Play_BGM(RenteZo<LocManager>.GetInstance().GetSoundName(LotterySoundId.Lottery_LOST_BG), true);//游戏返回音效

        speace4D = PlayerPrefs.GetInt("Special4D");

        RenteZo<GameManager>.GetInstance().SetCurrentFunc(FuncType.enFunc_Lottery);
        RenteZo<GameManager>.GetInstance().SetCurrentFuncGame("40");

        gameBtn[0].gameObject.SetActive(true);
        gameBtn[0].transform.name = 0.ToString();
    }

    private void Noop()
    {


    }

    /// <summary>
    /// Same steps as EnterGame: log, click sound, hand the id to UIGame40Root, then deactivate this
    /// page, which triggers OnDisable and strips the button listeners.
    /// </summary>
    private void EnterRoom(int roomID)
    {
        Debug.Log("发送数据: 当前国家为 " + mCountyrID + " 当前进入的小房间为" + roomID);
        RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(LotterySoundId.Lottery_CLICK));//点击音效
        //发送协议
        UIGame40Root.GetInstance().SetGameId(roomID);
        gameObject.SetActive(false);
    }

    /// <summary>
    /// 收到数据
    /// </summary>
    /// <param name="index">按钮ID</param>
    /// <param name="gameId">游戏ID</param>
    /// <param name="exists">true 该房间存在</param>
    public void SetGameButton(int index, int gameId, bool exists)
    {
        // Any id of 2 or less goes to slot 1, whatever index and exists say, and that slot is
        // named from UIGame40Root's speace4D. Example: gameId 1 with index 4 activates gameBtn[1]
        // and gives it gameSprite[1].
        if (gameId <= 2)
        {
            gameBtn[1].gameObject.SetActive(true);
            gameBtn[1].transform.name = UIGame40Root.GetInstance().speace4D.ToString();
            gameBtn[1].GetComponent<Image>().sprite = gameSprite[1];
        }
        else if (exists)
        {
            // A room that exists fills its own slot. Example: index 3, gameId 5, exists true
            // activates gameBtn[3], names it "5" and gives it gameSprite[5].
            gameBtn[index].gameObject.SetActive(true);
            gameBtn[index].transform.name = gameId.ToString();
            gameBtn[index].GetComponent<Image>().sprite = gameSprite[gameId];
        }
        else
        {
            // A room flagged as not existing is shifted one slot up: index 3, gameId 5, exists
            // false fills gameBtn[4] instead. index + 1 must stay below gameBtn.Length.
            gameBtn[index + 1].gameObject.SetActive(true);
            gameBtn[index + 1].transform.name = gameId.ToString();
            gameBtn[index + 1].GetComponent<Image>().sprite = gameSprite[gameId];
        }
    }

    private void AddListeners()
    {
        // Starts at 1 because slot 0 gets OnQuick4DClick below instead of a room-entry lambda.
        for (int i1 = 1; i1 < gameBtn.Length; i1++)
        {
            // Copies the loop counter so each lambda keeps its own slot. A C# for-loop variable is
            // shared across iterations, so capturing i1 directly would leave every lambda holding
            // gameBtn.Length.
            int roomID = i1;
            // The button's object name is the room id. The click parses it at click time, so the
            // id comes from the name written by SetGameButton or bdfs, not from the slot number. A name that
            // is not an integer makes int.Parse throw.
            gameBtn[i1].onClick.AddListener(() => EnterGame(int.Parse(gameBtn[roomID].name)));
        }
        // The quick button ignores slot 0's name "0" and always enters game 14.
        gameBtn[0].onClick.AddListener(OnQuick4DClick);
        returnGame.onClick.AddListener(OnReturnGameClick);
        cashier.onClick.AddListener(OnCashierClick);
        setting.onClick.AddListener(OnSettingClick);
        mail.onClick.AddListener(OnMailClick);
        rules.onClick.AddListener(OnRulesClick);
        betList.onClick.AddListener(OnBetListClick);
        transaction.onClick.AddListener(OnTransactionClick);
        prizeNum.onClick.AddListener(OnPrizeNumClick);
    }

    //交易记录
    private void OnTransactionClick()
    {
        RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(LotterySoundId.Lottery_CLICK));//点击音效
        Debug.Log("银行存取记录");
        // When ShowPage returns null nothing else happens. The component swap below runs each time
        // the page is opened through this handler.
        GameObject bankRecord = UIManager.ShowPage(UIManager.RecordPagePath, false);
        if (bankRecord != null)
        {
            // Fetched before the component swap, then used to open the panel in its Lobby click
            // mode.
            UIBankRecordPage recordPage = bankRecord.GetComponent<UIBankRecordPage>();
            UIWhirlScp wls = bankRecord.GetComponent<UIWhirlScp>();
            if (wls != null)
            {
                // Destroy takes effect at the end of the frame, so the UIWhirlScp is still
                // attached when UIWhirlSet is added on the next line.
                Destroy(bankRecord.GetComponent<UIWhirlScp>());  //进入报表关闭旋转页面
            }
            bankRecord.AddComponent<UIWhirlSet>(); //返回大厅，旋转页面，也在游戏内部
            if (recordPage != null)
            {
                recordPage.ShowBankRecordPanel(UIBankRecordPageWlClick.ClickType.Lobby);
            }
        }
    }
    /// <summary>
    /// Sends the same request as OnReturnGameClick, which is the handler wired to returnGame.
    /// </summary>
    private void ReturnToLobby()
    {
        RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(LotterySoundId.Lottery_CLICK));//点击音效

        UIManager.ShowPage(UIManager.NetTipsPage_PATH, false);

        // The return value of GetRoomEnterBody is not used here, but the call is still made before the state
        // changes that follow.
        var msg = RenteZo<LobbyManager>.GetInstance().GetRoomEnterBody();

        RenteZo<GameManager>.GetInstance().SetCurrentFunc(FuncType.enFunc_Lottery);
        RenteZo<GameManager>.GetInstance().SetCurrentFuncGame("40");

        // The back-to-lobby request is command 32, serialized with JsonUtility. It is sent after
        // the NetTipsPage_PATH page is shown and the lottery function and code "40" are set again.
        string com_msg = JsonUtility.ToJson(new ClientProto.CS_CMD_ROOM_BACKLOBBY()
        {
            cmd = (int)ServerCmd.CMD_ROOM_BACKLOBBY,
        });

        NetManager.Send(com_msg, false);
    }

    /// <summary>
    /// 收到数据
    /// </summary>
    /// <param name="index">按钮ID</param>
    /// <param name="gameId">游戏ID</param>
    /// <param name="exists">true 该房间存在</param>
    public void bdfs(int index, int gameId, bool exists)
    {
        // Same slot rules as SetGameButton: ids up to 2 go to slot 1, existing rooms to
        // gameBtn[index], and the others to gameBtn[index + 1].
        if (gameId <= 2)
        {
            gameBtn[1].gameObject.SetActive(true);
            gameBtn[1].transform.name = UIGame40Root.GetInstance().speace4D.ToString();
            gameBtn[1].GetComponent<Image>().sprite = gameSprite[1];
        }
        else if (exists)
        {
            gameBtn[index].gameObject.SetActive(true);
            gameBtn[index].transform.name = gameId.ToString();
            gameBtn[index].GetComponent<Image>().sprite = gameSprite[gameId];
        }
        else
        {
            gameBtn[index + 1].gameObject.SetActive(true);
            gameBtn[index + 1].transform.name = gameId.ToString();
            gameBtn[index + 1].GetComponent<Image>().sprite = gameSprite[gameId];
        }
    }

    //4d快捷按钮
    private void OnQuick4DClick()
    {
        // 14 is passed straight to EnterGame, so this button does not depend on any slot name.
        EnterGame(14);
    }

    //返回游戏页
    private void OnReturnGameClick()
    {
        RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(LotterySoundId.Lottery_CLICK));//点击音效

        // The tips page comes first, then the lobby's room-enter body, the lottery function with
        // code "40", and the CMD_ROOM_BACKLOBBY JSON. This page is not deactivated here, unlike in
        // EnterGame.
        UIManager.ShowPage(UIManager.NetTipsPage_PATH, false);

        var msg = RenteZo<LobbyManager>.GetInstance().GetRoomEnterBody();

        RenteZo<GameManager>.GetInstance().SetCurrentFunc(FuncType.enFunc_Lottery);
        RenteZo<GameManager>.GetInstance().SetCurrentFuncGame("40");

        string com_msg = JsonUtility.ToJson(new ClientProto.CS_CMD_ROOM_BACKLOBBY()
        {
            cmd = (int)ServerCmd.CMD_ROOM_BACKLOBBY,
        });

        NetManager.Send(com_msg, false);
    }

    //开奖号码
    private void OnPrizeNumClick()
    {
        RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(LotterySoundId.Lottery_CLICK));//点击音效
        GameObject openPrizeNum = UIManager.ShowPage(UIManager.GAME40_NUMBAR_PATH, false);
        if (openPrizeNum != null)
        {
            // The shown page must carry a UIGame40LotteryNumber. It is asked to query
            // UIGame40Root's current country, with true as the second argument.
            openPrizeNum.GetComponent<UIGame40LotteryNumber>().ClickInquire(UIGame40Root.GetInstance().curCountryId, true);
        }
    }

    /// <summary>
    /// 设置按钮位置
    /// </summary>
    /// <param name="type"></param>
    public void gpo(bool type)
    {
        // Default positions for the transaction, prize-number and rules buttons, all at y -45.
        // Passing true moves them left: transaction from x 543 to 432, prizeNum from 680 to 602,
        // rules from 808 to 765.
        Vector2 vector_1 = new Vector2(543, -45);
        Vector2 vector_2 = new Vector2(680, -45);
        Vector2 vector_3 = new Vector2(808, -45);

        if (type)
        {
            vector_1 = new Vector2(432, -45);
            vector_2 = new Vector2(602, -45);
            vector_3 = new Vector2(765, -45);
        }
        // Only these three buttons move; the other buttons keep their layout.
        transaction.GetComponent<RectTransform>().anchoredPosition = vector_1;
        prizeNum.GetComponent<RectTransform>().anchoredPosition = vector_2;
        rules.GetComponent<RectTransform>().anchoredPosition = vector_3;
    }

    /// <summary>
    /// Same steps as OnSettingClick, which is the handler bound to the setting button.
    /// </summary>
    private void ToggleScreen()
    {
        RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(LotterySoundId.Lottery_CLICK));//点击音效

        // "Screen" switches between 1 and 2. A missing key reads 0, so it counts as not 1: it is
        // set to 2 and SetScreenLayout(false) is called.
        if (PlayerPrefs.GetInt("Screen") == 1)
        {
            PlayerPrefs.SetInt("Screen", 2);
            // FindObjectOfType returns null when no active UIWhirlSet exists, and then this line
            // throws before ResetGame runs. The GetComponent on the found object returns that same
            // component.
            FindObjectOfType<UIWhirlSet>().GetComponent<UIWhirlSet>().SetScreenLayout(false);
        }
        else
        {
            // Any stored value other than 1, including the 0 read for a missing key, lands here: 1
            // is stored and SetScreenLayout(true) is called.
            PlayerPrefs.SetInt("Screen", 1);
            FindObjectOfType<UIWhirlSet>().GetComponent<UIWhirlSet>().SetScreenLayout(true);
        }

        // ResetGame runs after the preference is saved and the whirl set is toggled, so it sees the new
        // "Screen" value.
        UIGame40Root.GetInstance().ResetGame();
    }

    void Start()
    {
        // Start runs once per object lifetime. When the page is re-enabled after EnterGame's
        // SetActive(false), only OnEnable runs again.
        RenteZo<SoundManager>.GetInstance().Play_BGM(RenteZo<LocManager>.GetInstance().GetSoundName(LotterySoundId.Lottery_LOST_BG), true);//游戏返回音效

        speace4D = PlayerPrefs.GetInt("Special4D");

        RenteZo<GameManager>.GetInstance().SetCurrentFunc(FuncType.enFunc_Lottery);
        RenteZo<GameManager>.GetInstance().SetCurrentFuncGame("40");

        // Slot 0 is always shown and named "0". Its click goes through OnQuick4DClick, so this
        // name is never parsed.
        gameBtn[0].gameObject.SetActive(true);
        gameBtn[0].transform.name = 0.ToString();
    }

    void OnDisable()
    {
        // Slots 1 and up hold anonymous lambdas, which RemoveListener cannot match, so
        // RemoveAllListeners is used. The named handlers are removed one by one.
        for (int i1 = 1; i1 < gameBtn.Length; i1++)
        {
            gameBtn[i1].onClick.RemoveAllListeners();
        }

        gameBtn[0].onClick.RemoveAllListeners();
        // Each named handler here matches one added in OnEnable. This keeps one listener per
        // button across repeated enable and disable cycles.
        returnGame.onClick.RemoveListener(OnReturnGameClick);
        cashier.onClick.RemoveListener(OnCashierClick);
        setting.onClick.RemoveListener(OnSettingClick);
        mail.onClick.RemoveListener(OnMailClick);
        rules.onClick.RemoveListener(OnRulesClick);
        betList.onClick.RemoveListener(OnBetListClick);
        transaction.onClick.RemoveListener(OnTransactionClick);
        prizeNum.onClick.RemoveListener(OnPrizeNumClick);
    }

    private void OpenRules()
    {
        RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(LotterySoundId.Lottery_CLICK));//点击音效
        // Opens the same page as OnRulesClick and passes it no data.
        UIManager.ShowPage(UIManager.GAME40_GAMEGUIDE_PATH, false);
    }

    //邮件
    private void OnMailClick()
    {
        RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(LotterySoundId.Lottery_CLICK));//点击音效
        // Same pattern as OnTransactionClick: swap UIWhirlScp for UIWhirlSet on the shown page,
        // then refresh the mail list if the page has a UIMailPage.
        GameObject mailPage = UIManager.ShowPage(UIManager.MailPagePath, false);
        if (mailPage != null)
        {
            UIMailPage mail = mailPage.GetComponent<UIMailPage>();
            UIWhirlScp wls = mailPage.GetComponent<UIWhirlScp>();
            if (wls != null)
            {
                Destroy(mailPage.GetComponent<UIWhirlScp>());  //进入报表关闭旋转页面
            }
            mailPage.AddComponent<UIWhirlSet>(); //返回大厅，旋转页面，也在游戏内部
            if (mail != null)
            {

                mail.OnRefreshMail();
            }
        }

    }

    void Update()
    {
    }



    ///游戏规则
    private void OnRulesClick()
    {
        RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(LotterySoundId.Lottery_CLICK));//点击音效

        UIManager.ShowPage(UIManager.GAME40_GAMEGUIDE_PATH, false);
    }

    private void RemoveListeners()
    {
        // Makes the same removals as OnDisable.
        for (int i1 = 1; i1 < gameBtn.Length; i1++)
        {
            gameBtn[i1].onClick.RemoveAllListeners();
        }

        gameBtn[0].onClick.RemoveAllListeners();
        returnGame.onClick.RemoveListener(OnReturnGameClick);
        cashier.onClick.RemoveListener(OnCashierClick);
        setting.onClick.RemoveListener(OnSettingClick);
        mail.onClick.RemoveListener(OnMailClick);
        rules.onClick.RemoveListener(OnRulesClick);
        betList.onClick.RemoveListener(OnBetListClick);
        transaction.onClick.RemoveListener(OnTransactionClick);
        prizeNum.onClick.RemoveListener(OnPrizeNumClick);
    }

    /// <summary>
    /// Same steps as OnMailClick.
    /// </summary>
    private void OpenMail()
    {

        RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(LotterySoundId.Lottery_CLICK));//点击音效
        GameObject mailPage = UIManager.ShowPage(UIManager.MailPagePath, false);
        if (mailPage != null)
        {
            UIMailPage mail = mailPage.GetComponent<UIMailPage>();
            UIWhirlScp wls = mailPage.GetComponent<UIWhirlScp>();
            if (wls != null)
            {
                Destroy(mailPage.GetComponent<UIWhirlScp>());  //进入报表关闭旋转页面
            }
            mailPage.AddComponent<UIWhirlSet>(); //返回大厅，旋转页面，也在游戏内部
            if (mail != null)
            {

                mail.OnRefreshMail();
            }
        }
    }

    /// <summary>
    /// Same steps as OnPrizeNumClick.
    /// </summary>
    private void OpenPrizeNum()
    {
        RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(LotterySoundId.Lottery_CLICK));//点击音效

        GameObject openPrizeNum = UIManager.ShowPage(UIManager.GAME40_NUMBAR_PATH, false);
        if (openPrizeNum != null)
        {
            openPrizeNum.GetComponent<UIGame40LotteryNumber>().ClickInquire(UIGame40Root.GetInstance().curCountryId, true);
        }
    }

    /// <summary>
    /// 设置按钮位置
    /// </summary>
    /// <param name="type"></param>
    public void bdgb(bool type)
    {
        // Uses the same positions as gpo: false gives x 543, 680 and 808, true gives 432, 602 and
        // 765, all at y -45.
        Vector2 vector_1 = new Vector2(543, -45);
        Vector2 vector_2 = new Vector2(680, -45);
        Vector2 vector_3 = new Vector2(808, -45);

        if (type)
        {
            vector_1 = new Vector2(432, -45);
            vector_2 = new Vector2(602, -45);
            vector_3 = new Vector2(765, -45);
        }
        transaction.GetComponent<RectTransform>().anchoredPosition = vector_1;
        prizeNum.GetComponent<RectTransform>().anchoredPosition = vector_2;
        rules.GetComponent<RectTransform>().anchoredPosition = vector_3;
    }

    #region 设置
    private void OnSettingClick()
    {
        RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(LotterySoundId.Lottery_CLICK));//点击音效

        // A missing "Screen" key reads 0 and takes the else branch, which stores 1 and calls
        // SetScreenLayout(true). The next click then stores 2 and calls SetScreenLayout(false).
        if (PlayerPrefs.GetInt("Screen") == 1)
        {
            PlayerPrefs.SetInt("Screen", 2);
            // FindObjectOfType returns whichever active UIWhirlSet Unity finds, which can be one
            // added to a mail or record page by the handlers in this class. With none active, this
            // line throws before ResetGame runs.
            FindObjectOfType<UIWhirlSet>().GetComponent<UIWhirlSet>().SetScreenLayout(false);
        }
        else
        {
            PlayerPrefs.SetInt("Screen", 1);
            FindObjectOfType<UIWhirlSet>().GetComponent<UIWhirlSet>().SetScreenLayout(true);
        }

        UIGame40Root.GetInstance().ResetGame();
    }

    #endregion

    #region 投注记录
    private void OnBetListClick()
    {
        RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(LotterySoundId.Lottery_CLICK));//点击音效
        // The shown page needs a UIGame40HisBetList. It opens with UIGame40Root's current country
        // and true.
        GameObject hisbetlist = UIManager.ShowPage(UIManager.GAME40_BETLIST_PATH, false);
        if (hisbetlist != null)
        {
            hisbetlist.GetComponent<UIGame40HisBetList>().OpenPage(UIGame40Root.GetInstance().curCountryId, true);
        }
    }

    #endregion

    //交易记录
    private void OpenTransaction()
    {
        RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(LotterySoundId.Lottery_CLICK));//点击音效
        Debug.Log("银行存取记录");
        GameObject bankRecord = UIManager.ShowPage(UIManager.RecordPagePath, false);
        if (bankRecord != null)
        {
            UIBankRecordPage recordPage = bankRecord.GetComponent<UIBankRecordPage>();
            UIWhirlScp wls = bankRecord.GetComponent<UIWhirlScp>();
            if (wls != null)
            {
                Destroy(bankRecord.GetComponent<UIWhirlScp>());  //进入报表关闭旋转页面
            }
            bankRecord.AddComponent<UIWhirlSet>(); //返回大厅，旋转页面，也在游戏内部
            if (recordPage != null)
            {
                recordPage.ShowBankRecordPanel(UIBankRecordPageWlClick.ClickType.Lobby);
            }
        }
    }

    /// <summary>
    /// 当对象变为可用时调用，如激活GameObject
    /// </summary>
    void OnEnable()
    {
        // Listeners are added on every enable and removed in OnDisable. Leaving through EnterGame
        // and showing the page again therefore still leaves one listener per button.
        for (int i1 = 1; i1 < gameBtn.Length; i1++)
        {
            int roomID = i1;
            // Same lambda as in AddListeners: roomID pins the slot, and the name is parsed only
            // when the button is clicked. SetGameButton calls made after enabling therefore still
            // take effect.
            gameBtn[i1].onClick.AddListener(() => EnterGame(int.Parse(gameBtn[roomID].name)));
        }
        gameBtn[0].onClick.AddListener(OnQuick4DClick);
        returnGame.onClick.AddListener(OnReturnGameClick);
        cashier.onClick.AddListener(OnCashierClick);
        setting.onClick.AddListener(OnSettingClick);
        mail.onClick.AddListener(OnMailClick);
        rules.onClick.AddListener(OnRulesClick);
        betList.onClick.AddListener(OnBetListClick);
        transaction.onClick.AddListener(OnTransactionClick);
        prizeNum.onClick.AddListener(OnPrizeNumClick);
    }

    /// <summary>
    /// 进入游戏
    /// </summary>
    /// <param name="gameId">游戏类型ID</param>
    private void EnterGame(int gameId)
    {
        Debug.Log("发送数据: 当前国家为 " + mCountyrID + " 当前进入的小房间为" + gameId);
        RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(LotterySoundId.Lottery_CLICK));//点击音效
        //发送协议
        UIGame40Root.GetInstance().SetGameId(gameId);
        // Deactivation comes after SetGameId, so UIGame40Root has the id before OnDisable removes
        // this page's listeners.
        gameObject.SetActive(false);
    }

    #region 投注记录
    /// <summary>
    /// Same steps as OnBetListClick.
    /// </summary>
    private void OpenBetList()
    {
        RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(LotterySoundId.Lottery_CLICK));//点击音效
        GameObject hisbetlist = UIManager.ShowPage(UIManager.GAME40_BETLIST_PATH, false);
        if (hisbetlist != null)
        {
            hisbetlist.GetComponent<UIGame40HisBetList>().OpenPage(UIGame40Root.GetInstance().curCountryId, true);
        }
    }
    #endregion

    #region 财务中心
    /// <summary>
    /// Same branching as OnCashierClick, which is the handler bound to the cashier button.
    /// </summary>
    private void OpenCashier()
    {
        RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(LotterySoundId.Lottery_CLICK));//点击音效

        // The UIBankPage path is taken for any app identifier other than the live one, or on the
        // Windows player even with the live identifier. Only the live identifier on other
        // platforms gets the Gartaro bank page.
        if (Application.identifier != LoginManager.NORMAL_APP_LIVE_ID || Application.platform == RuntimePlatform.WindowsPlayer)
        {
            UnityEngine.GameObject bankPage = UIManager.ShowPage(UIManager.BankPagePath, false);
            if (bankPage != null)
            {
                UIBankPage bank = bankPage.GetComponent<UIBankPage>();//开启银行部分
                if (bank != null)
                {
                    // Both bank pages are opened with the same arguments, and "40" matches the
                    // code passed to SetCurrentFuncGame in this lobby.
                    bank.OpenBankPage(true, false, "40");
                }
            }
        }
        else
        {
            GameObject bankPage = UIManager.ShowPage(UIManager.BankPagePath2, false);
            if (bankPage != null)
            {


                // If the shown page has no UIBankGartaroPage, the bank page is not opened and no
                // error is raised.
                UIBankGartaroPage bank = bankPage.GetComponent<UIBankGartaroPage>();//开启银行部分Wlunix
                if (bank != null)
                {
                    bank.OpenBankPage(true, false, "40");
                }
            }
        }
    }

    #endregion

    private void NoopAlt()
    {
    }

    /// <summary>
    /// Same as OnQuick4DClick.
    /// </summary>
    private void Quick4D()
    {
        EnterGame(14);
    }

    //财务中心
    private void OnCashierClick()
    {
        RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(LotterySoundId.Lottery_CLICK));//点击音效
        // Both branches call OpenBankPage(true, false, "40") on their page. Each skips quietly
        // when ShowPage or GetComponent returns null.
        if (Application.identifier != LoginManager.NORMAL_APP_LIVE_ID || Application.platform == RuntimePlatform.WindowsPlayer)
        {
            UnityEngine.GameObject bankPage = UIManager.ShowPage(UIManager.BankPagePath, false);
            if (bankPage != null)
            {
                UIBankPage bank = bankPage.GetComponent<UIBankPage>();//开启银行部分
                if (bank != null)
                {
                    bank.OpenBankPage(true, false, "40");
                }
            }
        }
        else
        {
            GameObject bankPage = UIManager.ShowPage(UIManager.BankPagePath2, false);
            if (bankPage != null)
            {


                UIBankGartaroPage bank = bankPage.GetComponent<UIBankGartaroPage>();//开启银行部分Wlunix
                if (bank != null)
                {
                    bank.OpenBankPage(true, false, "40");
                }
            }
        }
    }
}
