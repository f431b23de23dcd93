/*
 * Shows the details of one played round of game 30, laying every value out twice: once in a
 * horizontal layout and once in a vertical one. Open or OpenDetail subscribes to global event 9
 * and sends a query through NetManager. OnSubmsgBack then takes a WS_MSG whose cmd is 20, parses
 * its detail JSON into GameRecord entries and walks them in order. Deal entries fill the header
 * and first-turn cards, hold entries add second-turn cards and the win or lose summary, and each
 * gamble entry adds a card row and a text line and makes the scroll area taller. Closing hides the
 * page through UIManager, and disabling removes the event listener.
 */
using System;
using ClientProto;
using JokerPokerProto;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Inspector fields come in a Horizontal set and a Vertical set, and each parsed value is written
/// to both sets so the two layouts show the same round.
/// </summary>
public class UIGame30RecordPage : MonoBehaviour
{
    [SerializeField]
    private UIWhirlScp m_WhirlScp;

    [SerializeField]
    private Sprite[] m_CardSprites;

    [Header("Horizontal")]
    [SerializeField]
    private Button m_CloseButton;

    [SerializeField]
    private Text m_UniqueIdText;

    [SerializeField]
    private Text m_GameIdText;

    [SerializeField]
    private Text m_PlayerNameText;

    [SerializeField]
    private Text m_EndBalanceText;

    [SerializeField]
    private Text m_WinScoreText;

    [SerializeField]
    private Text m_GambelScoreText;

    [SerializeField]
    private Text m_TimeText;

    [SerializeField]
    private Text m_TableText;

    /// <summary>
    /// Template cloned for each deal and hold card row; a clone needs a direct child named Text for
    /// its label and Image children from child index 1 onward, one per card.
    /// </summary>
    [SerializeField]
    private GameObject m_JackpotItem;

    /// <summary>
    /// Template cloned once per gamble entry; it gets the "Gamble Bet N" label and a single card
    /// image at child index 1.
    /// </summary>
    [SerializeField]
    private GameObject m_GamblePrefab;

    [SerializeField]
    private RectTransform m_ScrollContent;

    /// <summary>
    /// Container that receives every cloned card row and text line in creation order, so rows
    /// appear in the order the records are listed.
    /// </summary>
    [SerializeField]
    private Transform cardParent;

    /// <summary>
    /// Its RectTransform height is set to the computed content height after all records are parsed.
    /// </summary>
    [SerializeField]
    private GameObject contentH;

    /// <summary>
    /// Text template for summary lines; Start hides it, and each clone is switched on in
    /// InstantiateTextsList.
    /// </summary>
    [SerializeField]
    private GameObject titlePerfb;

    private int[] _carValue = new int[]
    {
        0x21,
        0x22,
        0x23,
        0x24,
        0x25,
        0x26,
        0x27,
        0x28,
        0x29,
        0x2A,
        0x2B,
        0x2C,
        0x2D,
        1,
        2,
        3,
        4,
        5,
        6,
        7,
        8,
        9,
        10,
        11,
        12,
        13,
        0x11,
        0x12,
        0x13,
        0x14,
        0x15,
        0x16,
        24,
        24,
        25,
        26,
        27,
        28,
        29,
        0x31,
        50,
        0x33,
        0x34,
        0x35,
        54,
        0x37,
        0x38,
        0x39,
        0x3A,
        0x3B,
        0x3C,
        0x3D
    };

    [Header("Vertical")]
    [SerializeField]
    private Button m_CloseButtonV;

    [SerializeField]
    private Text m_UniqueIdTextV;

    [SerializeField]
    private Text m_GameIdTextV;

    [SerializeField]
    private Text m_PlayerNameTextV;

    [SerializeField]
    private Text m_EndBalanceTextV;

    [SerializeField]
    private Text m_WinScoreTextV;

    [SerializeField]
    private Text m_GambelScoreTextV;

    [SerializeField]
    private Text m_TimeTextV;

    [SerializeField]
    private Text m_TableTextV;

    [SerializeField]
    private GameObject m_JackpotItemV;

    [SerializeField]
    private GameObject m_GamblePrefabV;

    [SerializeField]
    private RectTransform m_ScrollContentV;

    [SerializeField]
    private Transform cardParentV;

    [SerializeField]
    private GameObject titlePerfbV;

    /// <summary>
    /// Holds -1 until OnItemChange stores a frame number two frames ahead of the current one.
    /// </summary>
    private int _updateContentSizeDetalFrame = -1;

    /// <summary>
    /// Added to both close buttons by Open and OpenDetail.
    /// </summary>
    private void OnCloseButtonClicked()
    {
        UIManager.HidePage(UIManager.GAME30_RECORD_PAGE_PATH);
    }

    /// <summary>
    /// Removes the event 9 handler so that global notifications arriving while the page is inactive
    /// no longer reach OnSubmsgBack.
    /// </summary>
    private void OnDisable()
    {
        RenteZo<GlobalEventNotify>.GetInstance().RemoveListener(9, OnSubmsgBack);
    }

    private void Update()
    {
    }

    /// <summary>
    /// Handler for global event 9; it builds the whole page from one game-log reply, relying on
    /// records being listed deal first, then hold, then any gambles.
    /// </summary>
    private void OnSubmsgBack(int id, object param)
    {
        // Exact type comparison, so only a WS_MSG itself passes; a derived type is ignored.
        if (typeof(CSProxySender.WS_MSG) != param.GetType())
        {
            return;
        }

        // Net gamble result in raw units, summed over every gamble entry.
        int gambleScore = 0;
        // Base scroll height of 1160; each gamble entry adds 250.
        int contentHeight = 1160;
        // One-based gamble counter, shown as "Gamble Bet 1", "Gamble Bet 2" and so on.
        int betType = 1;
        // Stake from the deal entry; the hold branch divides by it to get the multiplier, so the
        // deal entry must come before hold.
        int baseBet = 0;
        CSProxySender.WS_MSG message = (CSProxySender.WS_MSG)param;
        // Only replies with cmd 20 build the page; other commands on event 9 are ignored.
        if (message.cmd == 20)
        {
            // The detail field holds a JSON array; JsonUtility cannot parse a top-level array, so
            // it is wrapped as {"detail":[...]} to match MyGameRecord.
            string detail = "{\"detail\":" + message.ag.detail + "}";
            MyGameRecord myGameRecord = UnityEngine.JsonUtility.FromJson<MyGameRecord>(detail);
            // Records are handled in list order, and rows are appended in that order.
            for (int i = 0; i < myGameRecord.detail.Count; i++)
            {
                if (myGameRecord.detail[i].type == "deal")
                {
                    m_UniqueIdText.text = message.ag.periode.ToString();
                    m_GameIdText.text = RenteZo<LocManager>.GetInstance().GetText(FivePokerTextId.KEY_GAME5POKER_HAPPYROYALTitle);
                    // savetime is in seconds since 1970-01-01 UTC, shown in the device's local time
                    // zone with the offset in effect at that time.
                    m_TimeText.text = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddSeconds(myGameRecord.detail[i].savetime).ToLocalTime().ToString("yyyy/MM/dd HH:mm:ss");
                    m_PlayerNameText.text = myGameRecord.detail[i].name;
                    // Amounts are in hundredths; integer division happens before Abs, so a bet of
                    // -550 gives -5, then 5, shown as 5 Coin.
                    m_EndBalanceText.text = WelrovoUtils.CountByDot(Mathf.Abs(myGameRecord.detail[i].bet / 100)) + " Coin";
                    m_TableText.text = message.ag.room_id.ToString();
                    // Kept positive so the hold multiplier and stake text are positive even though
                    // bets arrive negative.
                    baseBet = Mathf.Abs(myGameRecord.detail[i].bet);
                    m_UniqueIdTextV.text = message.ag.periode.ToString();
                    m_GameIdTextV.text = RenteZo<LocManager>.GetInstance().GetText(FivePokerTextId.KEY_GAME5POKER_HAPPYROYALTitle);
                    m_TimeTextV.text = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddSeconds(myGameRecord.detail[i].savetime).ToLocalTime().ToString("yyyy/MM/dd HH:mm:ss");
                    m_PlayerNameTextV.text = myGameRecord.detail[i].name;
                    m_EndBalanceTextV.text = WelrovoUtils.CountByDot(Mathf.Abs(myGameRecord.detail[i].bet / 100)) + " Coin";
                    m_TableTextV.text = message.ag.room_id.ToString();
                    // Adds the "First Turn" row to both layouts from the dealt card list.
                    InstantiateCardsList(m_JackpotItem, cardParent, myGameRecord.detail[i].dealcardlist, myGameRecord.detail[i].type);
                    InstantiateCardsList(m_JackpotItemV, cardParentV, myGameRecord.detail[i].dealcardlist, myGameRecord.detail[i].type);
                }
                else if (myGameRecord.detail[i].type == "hold")
                {
                    int winTotal = 0;
                    // Jackpot and regular win are summed to decide between the win and lose
                    // captions.
                    winTotal = myGameRecord.detail[i].winjackpot + myGameRecord.detail[i].winscore;
                    string winText = string.Empty;
                    InstantiateCardsList(m_JackpotItem, cardParent, myGameRecord.detail[i].holdcardlist, myGameRecord.detail[i].type);
                    InstantiateCardsList(m_JackpotItemV, cardParentV, myGameRecord.detail[i].holdcardlist, myGameRecord.detail[i].type);
                    // Only a strictly negative total counts as a loss; a total of zero takes the
                    // win branch.
                    if (winTotal < 0)
                    {
                        // Negated before dividing, so -300 becomes 300 and then 3; the caption is
                        // set on the parent Text, which holds the label.
                        m_WinScoreText.text = WelrovoUtils.CountByDot(winTotal * -1 / 100);
                        m_WinScoreText.transform.parent.GetComponent<Text>().text = "GAME LOSE:";
                        m_WinScoreTextV.text = WelrovoUtils.CountByDot(winTotal * -1 / 100);
                        m_WinScoreTextV.transform.parent.GetComponent<Text>().text = "GAME LOSE:";
                    }
                    else
                    {
                        winText = GetCardTypeText(myGameRecord.detail[i].cardtype);
                        string cardTypeText = winText;
                        // For example, cardtype 3, baseBet 500 and winscore 1500 build "3 OF KIND
                        // " + 5 + " Coin x3 = " + 15 + " Coin", with the exact number style set by
                        // CountByDot.
                        winText = cardTypeText + WelrovoUtils.CountByDot(baseBet / 100) + " Coin x" + myGameRecord.detail[i].winscore / baseBet + " = " + WelrovoUtils.CountByDot(myGameRecord.detail[i].winscore / 100) + " Coin";
                        // The jackpot part is appended only when a jackpot was won.
                        if (myGameRecord.detail[i].winjackpot > 0)
                        {
                            winText = winText + " JackPot Win " + WelrovoUtils.CountByDot(myGameRecord.detail[i].winjackpot / 100);
                        }

                        m_WinScoreText.text = WelrovoUtils.CountByDot(winTotal / 100) + " Coin";
                        m_WinScoreText.transform.parent.GetComponent<Text>().text = "GAME WIN:";
                        m_WinScoreTextV.text = WelrovoUtils.CountByDot(winTotal / 100) + " Coin";
                        m_WinScoreTextV.transform.parent.GetComponent<Text>().text = "GAME WIN:";
                        // The summary line is added after the second-turn card row, so it appears
                        // below it.
                        InstantiateTextsList(titlePerfb, cardParent, winText);
                        InstantiateTextsList(titlePerfbV, cardParentV, winText);
                    }
                }
                else if (myGameRecord.detail[i].type == "gambol")
                {
                    string gambleText = string.Empty;
                    // Bet arrives negative, so a stake of -200 with winscore 400 adds +200, and a
                    // lost gamble with winscore 0 adds -200.
                    gambleScore += myGameRecord.detail[i].bet + myGameRecord.detail[i].winscore;
                    gambleText = GetGambleWinText(myGameRecord.detail[i].gambelBetType);
                    // Dividing by -100 turns the negative stake into a positive display amount, so
                    // -200 becomes 2.
                    gambleText = gambleText + WelrovoUtils.CountByDot(myGameRecord.detail[i].bet / -100) + " Coin";
                    // Even selections show as Big and odd ones as Small; gambelSelect must be an
                    // integer string, otherwise int.Parse throws and the rest of the page is not
                    // built.
                    if (int.Parse(myGameRecord.detail[i].gambelSelect) % 2 == 0)
                    {
                        gambleText += " Big";
                    }
                    else
                    {
                        gambleText += " Small";
                    }

                    // A winscore of zero or less is shown as a loss of the stake.
                    if (myGameRecord.detail[i].winscore <= 0)
                    {
                        gambleText += " Lose: ";
                        gambleText = gambleText + WelrovoUtils.CountByDot(myGameRecord.detail[i].bet / -100) + " Coin";
                    }
                    else
                    {
                        gambleText += " Win: ";
                        gambleText = gambleText + WelrovoUtils.CountByDot(myGameRecord.detail[i].winscore / 100) + " Coin";
                    }

                    // One gamble row adds 250, so two gambles give a height of 1160 + 500 = 1660.
                    contentHeight += 250;
                    // gambelCard is a single number, so its string takes the single-element path
                    // in InstantiateCardsList, or a one-element split if it has more than two
                    // digits.
                    InstantiateCardsList(m_GamblePrefab, cardParent, myGameRecord.detail[i].gambelCard.ToString(), myGameRecord.detail[i].type, betType);
                    InstantiateCardsList(m_GamblePrefabV, cardParentV, myGameRecord.detail[i].gambelCard.ToString(), myGameRecord.detail[i].type, betType);
                    InstantiateTextsList(titlePerfb, cardParent, gambleText);
                    InstantiateTextsList(titlePerfbV, cardParentV, gambleText);
                    // Only incremented after both rows are built, so the first gamble row is
                    // labelled 1.
                    betType++;
                }
            }

            // Division happens before Abs, so a net of -250 shows 2.
            m_GambelScoreText.text = WelrovoUtils.CountByDot(Math.Abs(gambleScore / 100)) + " Coin";
            m_GambelScoreTextV.text = WelrovoUtils.CountByDot(Math.Abs(gambleScore / 100)) + " Coin";
            // A net of exactly zero is labelled as a loss.
            if (gambleScore > 0)
            {
                m_GambelScoreText.transform.parent.GetComponent<Text>().text = "GAMBLE WIN:";
                m_GambelScoreTextV.transform.parent.GetComponent<Text>().text = "GAMBLE WIN:";
            }
            else
            {
                m_GambelScoreText.transform.parent.GetComponent<Text>().text = "GAMBLE LOSE:";
                m_GambelScoreTextV.transform.parent.GetComponent<Text>().text = "GAMBLE LOSE:";
            }

            // Width 0 with an explicit height; this runs once after the loop, so it reflects every
            // gamble counted.
            contentH.GetComponent<RectTransform>().sizeDelta = new Vector2(0f, contentHeight);
        }
    }

    /// <summary>
    /// Maps gamble bet types 1, 2 and 3 to a text prefix; any other value gives an empty prefix.
    /// </summary>
    private string GetGambleWinText(int gambleBetType)
    {
        string result = string.Empty;
        switch (gambleBetType)
        {
            case 1:
                result = "Bet ";
                break;
            case 2:
                result = "Half Bet ";
                break;
            case 3:
                result = "Double Bet ";
                break;
        }

        return result;
    }

    /// <summary>
    /// Removes the same event 9 handler that OnDisable removes.
    /// </summary>
    private void unRegisterProtoEvent()
    {
        RenteZo<GlobalEventNotify>.GetInstance().RemoveListener(9, OnSubmsgBack);
    }

    /// <summary>
    /// Each code is parsed from text and mapped to the Image at child i + 1, so child 0 is skipped
    /// and the item needs one Image child per code after it.
    /// </summary>
    private void SetCardSprite(GameObject item, string[] strs)
    {
        for (int i = 0; i < strs.Length; i++)
        {
            // Code 66 does not follow the general formula and goes straight to sprite 53.
            if (int.Parse(strs[i]) == 66)
            {
                item.transform.GetChild(i + 1).GetComponent<Image>().sprite = m_CardSprites[53];
                continue;
            }

            // Sixteen code slots per group fold into thirteen sprites per group; for example 0x21
            // (33) gives 33 / 16 = 2, 2 * 13 = 26, + 33 % 16 = 1, for sprite 27.
            item.transform.GetChild(i + 1).GetComponent<Image>().sprite = m_CardSprites[int.Parse(strs[i]) / 16 * 13 + int.Parse(strs[i]) % 16];
        }
    }

    /// <summary>
    /// Same mapping as SetCardSprite, line for line.
    /// </summary>
    private void SetCardSprite1(GameObject item, string[] strs)
    {
        for (int i = 0; i < strs.Length; i++)
        {
            if (int.Parse(strs[i]) == 66)
            {
                item.transform.GetChild(i + 1).GetComponent<Image>().sprite = m_CardSprites[53];
                continue;
            }

            item.transform.GetChild(i + 1).GetComponent<Image>().sprite = m_CardSprites[int.Parse(strs[i]) / 16 * 13 + int.Parse(strs[i]) % 16];
        }
    }

    /// <summary>
    /// Hides the page the same way as the close buttons.
    /// </summary>
    private void OnSpringClosed()
    {
        UIManager.HidePage(UIManager.GAME30_RECORD_PAGE_PATH);
    }

    /// <summary>
    /// Maps the hand rank from a hold record to caption text; 6 and 7 both give "FULL HOUSE ", and
    /// values outside 1 to 12 give an empty string.
    /// </summary>
    private string GetCardTypeText(int cardType)
    {
        string result = string.Empty;
        switch (cardType)
        {
            case 1:
                result = "ACE PAIR ";
                break;
            case 2:
                result = "TWO PAIR ";
                break;
            case 3:
                result = "3 OF KIND ";
                break;
            case 4:
                result = "STRAIGHT ";
                break;
            case 5:
                result = "FLUSH ";
                break;
            case 6:
                result = "FULL HOUSE ";
                break;
            case 7:
                result = "FULL HOUSE ";
                break;
            case 8:
                result = "4 OF KIND ";
                break;
            case 9:
                result = "STRAIGHT FLUSH ";
                break;
            case 10:
                result = "5 OF KIND ";
                break;
            case 11:
                result = "ROYAL FLUSH ";
                break;
            case 12:
                result = "HAPPY ROYAL ";
                break;
        }

        return result;
    }

    /// <summary>
    /// Builds the same 50 by 65 text line as InstantiateTextsList.
    /// </summary>
    private void CreateNewTitle(GameObject prefab, Transform tranf, string title)
    {
        GameObject gameObject = UnityEngine.Object.Instantiate(prefab);
        gameObject.SetActive(true);
        // The local position and scale are reset after reparenting, so the clone sits at the
        // container origin at unit scale regardless of its world placement.
        gameObject.transform.SetParent(tranf);
        gameObject.transform.localPosition = Vector3.zero;
        gameObject.transform.localScale = Vector3.one;
        gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(50f, 65f);
        gameObject.GetComponent<Text>().text = title;
    }

    /// <summary>
    /// Clones a card-row template under the container, labels it by record type, splits the card
    /// string into codes and assigns sprites.
    /// </summary>
    private void InstantiateCardsList(GameObject prefab, Transform tranf, string cardslist, string type, int betType = 1)
    {
        GameObject gameObject = UnityEngine.Object.Instantiate(prefab);
        gameObject.SetActive(true);
        gameObject.transform.SetParent(tranf);
        gameObject.transform.localPosition = Vector3.zero;
        gameObject.transform.localScale = Vector3.one;
        // "deal" and "hold" get turn labels; every other type, including "gambol", gets "Gamble
        // Bet " plus the counter.
        if (type == "deal")
        {
            gameObject.transform.Find("Text").GetComponent<Text>().text = "First Turn";
        }
        else if (type == "hold")
        {
            gameObject.transform.Find("Text").GetComponent<Text>().text = "Second Turn";
        }
        else
        {
            gameObject.transform.Find("Text").GetComponent<Text>().text = "Gamble Bet " + betType;
        }

        string[] array;
        // Strings longer than two characters are treated as a bracketed list, for example
        // "[33,2,17]" becomes {"33","2","17"}; shorter ones such as "5" become a single code.
        if (cardslist.Length > 2)
        {
            cardslist = cardslist.Replace("[", string.Empty);
            cardslist = cardslist.Replace("]", string.Empty);
            array = cardslist.Split(',');
        }
        else
        {
            array = new string[1] { cardslist };
        }

        SetCardSprite(gameObject, array);
    }

    /// <summary>
    /// Registers the handlers and sends the game-log query; OnSubmsgBack fills in the page when
    /// event 9 delivers the reply.
    /// </summary>
    public void Open(string periode, string room_id)
    {
        if (m_CloseButton != null)
        {
            // The listeners are added on each call, and nothing in this class removes the button
            // listeners.
            m_CloseButton.onClick.AddListener(OnCloseButtonClicked);
        }

        if (m_CloseButtonV != null)
        {
            m_CloseButtonV.onClick.AddListener(OnCloseButtonClicked);
        }

        // The handler is registered before the send, so it is in place when the reply event fires.
        RenteZo<GlobalEventNotify>.GetInstance().AddListener(9, OnSubmsgBack);
        CS_SUBS_QUERY_ROOM_GAME_LOG query = new CS_SUBS_QUERY_ROOM_GAME_LOG();
        // The first argument is parsed into room_id and the second into periode; if a parse fails,
        // the field is left at 0.
        int.TryParse(periode, out query.room_id);
        long.TryParse(room_id, out query.periode);
        // The query is serialized on its own and placed as a JSON string inside the outer message
        // body.
        string subMsg = UnityEngine.JsonUtility.ToJson(query);
        // Command 302 carries gameId "30" and subMsgId 20, the same value OnSubmsgBack checks in
        // message.cmd.
        CS_CMD_SINGLG_GAME_GLOBAL_MSG globalMessage = new CS_CMD_SINGLG_GAME_GLOBAL_MSG
        {
            cmd = 302,
            body = new CS_CMD_SINGLG_GAME_GLOBAL_MSG_body
            {
                gameId = "30",
                subMsgId = 20,
                subMsg = subMsg
            }
        };
        string data = UnityEngine.JsonUtility.ToJson(globalMessage);
        NetManager.Send(data, false);
    }

    /// <summary>
    /// Stores the frame number two frames ahead; at frame 100 it stores 102.
    /// </summary>
    private void OnItemChange(UIWhirlScp.DisplayDirection item)
    {
        _updateContentSizeDetalFrame = Time.frameCount + 2;
    }

    /// <summary>
    /// Hides both text templates, the same as Start does.
    /// </summary>
    private void HideTitlePrefabs()
    {
        titlePerfb.SetActive(false);
        titlePerfbV.SetActive(false);
    }

    /// <summary>
    /// Hides the text templates so that only the activated clones show inside the containers.
    /// </summary>
    private void Start()
    {
        titlePerfb.SetActive(false);
        titlePerfbV.SetActive(false);
    }

    /// <summary>
    /// Same mapping as GetGambleWinText: types 1 to 3 get a prefix, any other gets an empty one.
    /// </summary>
    private string GetGambleWinText1(int gambleBetType)
    {
        string result = string.Empty;
        switch (gambleBetType)
        {
            case 1:
                result = "Bet ";
                break;
            case 2:
                result = "Half Bet ";
                break;
            case 3:
                result = "Double Bet ";
                break;
        }

        return result;
    }

    /// <summary>
    /// Builds the same page as OnSubmsgBack step for step, using GetGambleWinText1 for the gamble
    /// prefix; its signature matches the event 9 handler.
    /// </summary>
    private void CreateGameLogPage(int id, object param)
    {
        if (typeof(CSProxySender.WS_MSG) != param.GetType())
        {
            return;
        }

        int gambleScore = 0;
        int contentHeight = 1160;
        int betType = 1;
        int baseBet = 0;
        CSProxySender.WS_MSG message = (CSProxySender.WS_MSG)param;
        if (message.cmd == 20)
        {
            string detail = "{\"detail\":" + message.ag.detail + "}";
            MyGameRecord myGameRecord = UnityEngine.JsonUtility.FromJson<MyGameRecord>(detail);
            for (int i = 0; i < myGameRecord.detail.Count; i++)
            {
                if (myGameRecord.detail[i].type == "deal")
                {
                    m_UniqueIdText.text = message.ag.periode.ToString();
                    m_GameIdText.text = RenteZo<LocManager>.GetInstance().GetText(FivePokerTextId.KEY_GAME5POKER_HAPPYROYALTitle);
                    m_TimeText.text = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddSeconds(myGameRecord.detail[i].savetime).ToLocalTime().ToString("yyyy/MM/dd HH:mm:ss");
                    m_PlayerNameText.text = myGameRecord.detail[i].name;
                    m_EndBalanceText.text = WelrovoUtils.CountByDot(Mathf.Abs(myGameRecord.detail[i].bet / 100)) + " Coin";
                    m_TableText.text = message.ag.room_id.ToString();
                    baseBet = Mathf.Abs(myGameRecord.detail[i].bet);
                    m_UniqueIdTextV.text = message.ag.periode.ToString();
                    m_GameIdTextV.text = RenteZo<LocManager>.GetInstance().GetText(FivePokerTextId.KEY_GAME5POKER_HAPPYROYALTitle);
                    m_TimeTextV.text = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddSeconds(myGameRecord.detail[i].savetime).ToLocalTime().ToString("yyyy/MM/dd HH:mm:ss");
                    m_PlayerNameTextV.text = myGameRecord.detail[i].name;
                    m_EndBalanceTextV.text = WelrovoUtils.CountByDot(Mathf.Abs(myGameRecord.detail[i].bet / 100)) + " Coin";
                    m_TableTextV.text = message.ag.room_id.ToString();
                    InstantiateCardsList(m_JackpotItem, cardParent, myGameRecord.detail[i].dealcardlist, myGameRecord.detail[i].type);
                    InstantiateCardsList(m_JackpotItemV, cardParentV, myGameRecord.detail[i].dealcardlist, myGameRecord.detail[i].type);
                }
                else if (myGameRecord.detail[i].type == "hold")
                {
                    int winTotal = 0;
                    winTotal = myGameRecord.detail[i].winjackpot + myGameRecord.detail[i].winscore;
                    string winText = string.Empty;
                    InstantiateCardsList(m_JackpotItem, cardParent, myGameRecord.detail[i].holdcardlist, myGameRecord.detail[i].type);
                    InstantiateCardsList(m_JackpotItemV, cardParentV, myGameRecord.detail[i].holdcardlist, myGameRecord.detail[i].type);
                    if (winTotal < 0)
                    {
                        m_WinScoreText.text = WelrovoUtils.CountByDot(winTotal * -1 / 100);
                        m_WinScoreText.transform.parent.GetComponent<Text>().text = "GAME LOSE:";
                        m_WinScoreTextV.text = WelrovoUtils.CountByDot(winTotal * -1 / 100);
                        m_WinScoreTextV.transform.parent.GetComponent<Text>().text = "GAME LOSE:";
                    }
                    else
                    {
                        winText = GetCardTypeText(myGameRecord.detail[i].cardtype);
                        string cardTypeText = winText;
                        winText = cardTypeText + WelrovoUtils.CountByDot(baseBet / 100) + " Coin x" + myGameRecord.detail[i].winscore / baseBet + " = " + WelrovoUtils.CountByDot(myGameRecord.detail[i].winscore / 100) + " Coin";
                        if (myGameRecord.detail[i].winjackpot > 0)
                        {
                            winText = winText + " JackPot Win " + WelrovoUtils.CountByDot(myGameRecord.detail[i].winjackpot / 100);
                        }

                        m_WinScoreText.text = WelrovoUtils.CountByDot(winTotal / 100) + " Coin";
                        m_WinScoreText.transform.parent.GetComponent<Text>().text = "GAME WIN:";
                        m_WinScoreTextV.text = WelrovoUtils.CountByDot(winTotal / 100) + " Coin";
                        m_WinScoreTextV.transform.parent.GetComponent<Text>().text = "GAME WIN:";
                        InstantiateTextsList(titlePerfb, cardParent, winText);
                        InstantiateTextsList(titlePerfbV, cardParentV, winText);
                    }
                }
                else if (myGameRecord.detail[i].type == "gambol")
                {
                    string gambleText = string.Empty;
                    gambleScore += myGameRecord.detail[i].bet + myGameRecord.detail[i].winscore;
                    gambleText = GetGambleWinText1(myGameRecord.detail[i].gambelBetType);
                    gambleText = gambleText + WelrovoUtils.CountByDot(myGameRecord.detail[i].bet / -100) + " Coin";
                    if (int.Parse(myGameRecord.detail[i].gambelSelect) % 2 == 0)
                    {
                        gambleText += " Big";
                    }
                    else
                    {
                        gambleText += " Small";
                    }

                    if (myGameRecord.detail[i].winscore <= 0)
                    {
                        gambleText += " Lose: ";
                        gambleText = gambleText + WelrovoUtils.CountByDot(myGameRecord.detail[i].bet / -100) + " Coin";
                    }
                    else
                    {
                        gambleText += " Win: ";
                        gambleText = gambleText + WelrovoUtils.CountByDot(myGameRecord.detail[i].winscore / 100) + " Coin";
                    }

                    contentHeight += 250;
                    InstantiateCardsList(m_GamblePrefab, cardParent, myGameRecord.detail[i].gambelCard.ToString(), myGameRecord.detail[i].type, betType);
                    InstantiateCardsList(m_GamblePrefabV, cardParentV, myGameRecord.detail[i].gambelCard.ToString(), myGameRecord.detail[i].type, betType);
                    InstantiateTextsList(titlePerfb, cardParent, gambleText);
                    InstantiateTextsList(titlePerfbV, cardParentV, gambleText);
                    betType++;
                }
            }

            m_GambelScoreText.text = WelrovoUtils.CountByDot(Math.Abs(gambleScore / 100)) + " Coin";
            m_GambelScoreTextV.text = WelrovoUtils.CountByDot(Math.Abs(gambleScore / 100)) + " Coin";
            if (gambleScore > 0)
            {
                m_GambelScoreText.transform.parent.GetComponent<Text>().text = "GAMBLE WIN:";
                m_GambelScoreTextV.transform.parent.GetComponent<Text>().text = "GAMBLE WIN:";
            }
            else
            {
                m_GambelScoreText.transform.parent.GetComponent<Text>().text = "GAMBLE LOSE:";
                m_GambelScoreTextV.transform.parent.GetComponent<Text>().text = "GAMBLE LOSE:";
            }

            contentH.GetComponent<RectTransform>().sizeDelta = new Vector2(0f, contentHeight);
        }
    }

    /// <summary>
    /// Same steps as InstantiateCardsList: clone, reparent, label by type, split the card string
    /// and call SetCardSprite.
    /// </summary>
    private void InstantiateCardsList2(GameObject prefab, Transform tranf, string cardslist, string type, int betType = 1)
    {
        GameObject gameObject = UnityEngine.Object.Instantiate(prefab);
        gameObject.SetActive(true);
        gameObject.transform.SetParent(tranf);
        gameObject.transform.localPosition = Vector3.zero;
        gameObject.transform.localScale = Vector3.one;
        if (type == "deal")
        {
            gameObject.transform.Find("Text").GetComponent<Text>().text = "First Turn";
        }
        else if (type == "hold")
        {
            gameObject.transform.Find("Text").GetComponent<Text>().text = "Second Turn";
        }
        else
        {
            gameObject.transform.Find("Text").GetComponent<Text>().text = "Gamble Bet " + betType;
        }

        string[] array;
        if (cardslist.Length > 2)
        {
            cardslist = cardslist.Replace("[", string.Empty);
            cardslist = cardslist.Replace("]", string.Empty);
            array = cardslist.Split(',');
        }
        else
        {
            array = new string[1] { cardslist };
        }

        SetCardSprite(gameObject, array);
    }

    /// <summary>
    /// Same steps as Open: add the close listeners, register the event 9 handler and send the
    /// identical cmd 302 query.
    /// </summary>
    public void OpenDetail(string periode, string room_id)
    {
        if (m_CloseButton != null)
        {
            m_CloseButton.onClick.AddListener(OnCloseButtonClicked);
        }

        if (m_CloseButtonV != null)
        {
            m_CloseButtonV.onClick.AddListener(OnCloseButtonClicked);
        }

        RenteZo<GlobalEventNotify>.GetInstance().AddListener(9, OnSubmsgBack);
        CS_SUBS_QUERY_ROOM_GAME_LOG query = new CS_SUBS_QUERY_ROOM_GAME_LOG();
        int.TryParse(periode, out query.room_id);
        long.TryParse(room_id, out query.periode);
        string subMsg = UnityEngine.JsonUtility.ToJson(query);
        CS_CMD_SINGLG_GAME_GLOBAL_MSG globalMessage = new CS_CMD_SINGLG_GAME_GLOBAL_MSG
        {
            cmd = 302,
            body = new CS_CMD_SINGLG_GAME_GLOBAL_MSG_body
            {
                gameId = "30",
                subMsgId = 20,
                subMsg = subMsg
            }
        };
        string data = UnityEngine.JsonUtility.ToJson(globalMessage);
        NetManager.Send(data, false);
    }

    /// <summary>
    /// Table form of GetCardTypeText: cardType n reads entry n - 1, so 6 gives "FULL HOUSE ", and
    /// values below 1 or above 12 return an empty string.
    /// </summary>
    private string GetCardTypeText1(int cardType)
    {
        string[] cardTypeNames =
        {
            "ACE PAIR ", "TWO PAIR ", "3 OF KIND ", "STRAIGHT ", "FLUSH ", "FULL HOUSE ",
            "FULL HOUSE ", "4 OF KIND ", "STRAIGHT FLUSH ", "5 OF KIND ", "ROYAL FLUSH ", "HAPPY ROYAL "
        };
        if (cardType < 1 || cardType > cardTypeNames.Length)
        {
            return string.Empty;
        }

        return cardTypeNames[cardType - 1];
    }

    /// <summary>
    /// Same as OnItemChange; it stores the current frame plus two.
    /// </summary>
    private void OnItemChange1(UIWhirlScp.DisplayDirection item)
    {
        _updateContentSizeDetalFrame = Time.frameCount + 2;
    }

    /// <summary>
    /// Clones the text template as an active 50 by 65 line under the container and sets its text;
    /// each clone's order in the container follows the order of the calls.
    /// </summary>
    private void InstantiateTextsList(GameObject prefab, Transform tranf, string title)
    {
        GameObject gameObject = UnityEngine.Object.Instantiate(prefab);
        gameObject.SetActive(true);
        gameObject.transform.SetParent(tranf);
        gameObject.transform.localPosition = Vector3.zero;
        gameObject.transform.localScale = Vector3.one;
        gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(50f, 65f);
        gameObject.GetComponent<Text>().text = title;
    }

    /// <summary>
    /// Listener registration happens in Open or OpenDetail, not here.
    /// </summary>
    private void OnEnable()
    {
    }
}
