/*
 * Shows a room's round history for game 30. SendRequest shows a wait page, sends a JSON query
 * through NetManager and registers RespondHistoryRevert for event 11. That handler copies the
 * reply into HistroyDetail entries, sorts them newest first, labels up to ten left-hand buttons
 * with hand-type names and displays the first entry. A button click calls OnTypeClick, which
 * passes its index and the stored lastIndex to ShowRoomHistory so the previous highlight is
 * cleared. Listeners are attached in OnEnable and removed in OnDisable, and Update rescales the
 * root panel by screen orientation.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using ClientProto;
using JokerPokerProto;

public class UIGame30HistoryPage : MonoBehaviour
{
    [SerializeField] Button mCloseButton;
    /// <summary>
    /// Button i selects mHistoryList[i], so the sort order decides which entry each button shows.
    /// </summary>
    [SerializeField] Button[] mLeftButtonArray;
    [SerializeField] Image[] mCardImage; //卡牌
    /// <summary>
    /// Indexed by the card formula in ShowRoomHistory, which yields 0 to 51, and entry 52 is used
    /// for card value 66.
    /// </summary>
    [SerializeField] Sprite[] mCardAll;

    [SerializeField] Text mPlayerNameText;
    [SerializeField] Text mTypeText;
    [SerializeField] Text mBetText;
    [SerializeField] Text mScoreText;
    [SerializeField] Text mDateText;
    [SerializeField] Text mHistoryIdText;
    [SerializeField] Text mPeriodeText;
    [SerializeField] GameObject playInfo;
    [SerializeField] GameObject playCard;

    /// <summary>
    /// Indexed by a server hand-type value minus 6, so types 6 to 12 map to these seven labels,
    /// e.g. type 8 gives index 2, "4K".
    /// </summary>
    private string[] cardType = {"FUL", "FUL", "4K", "STR", "5K", "ROYAL", "H ROYAL" };
    //按住数组牌顺序记录牌的类型

    public struct HistroyDetail
    {
        public string historyName;
        public int cardType;
        public long Bet;
        public long Score;
        public string historyTime;
        public int periode;
        public int[] Card;
        public int[] WinCardList;
        public int timeStamp;
    }
    /// <summary>
    /// Rebuilt on every response and read by OnTypeClick through the button index.
    /// </summary>
    private List<HistroyDetail> mHistoryList;
    /// <summary>
    /// 请求服务器数据
    /// </summary>
    /// <param name="id"></param>
    public void SendRequest(int id)
    {
        // The wait page shown here is hidden again at the start of RespondHistoryRevert.
        UIManager.ShowPage(UIManager.WaitTipsPage_PATH, false);
        CS_CMD_SINGLG_GAME_GLOBAL_MSG historyRevert = new CS_CMD_SINGLG_GAME_GLOBAL_MSG();
        historyRevert.cmd = 302;
        historyRevert.body = new CS_CMD_SINGLG_GAME_GLOBAL_MSG_body();
        historyRevert.body.gameId = "30";
        historyRevert.body.subMsgId = 15;
        CS_SUBS_QUERY_ROOM_HISTROY_DETAIL sValue = new CS_SUBS_QUERY_ROOM_HISTROY_DETAIL()
        {
            roomId = id,
        };
        // The inner query is serialized to a JSON string and nested in the outer message, which is
        // then serialized again, so the body carries JSON inside JSON.
        historyRevert.body.subMsg = JsonUtility.ToJson(sValue);
        string datashi = JsonUtility.ToJson(historyRevert);

        NetManager.Send(datashi, false);
        //这里要一次移除，因为这里是一个循环来调用，如果没有移除有可能导致一次请求多次添加监听的问题
        GlobalEventNotify.GetInstance().RemoveListener(11, RespondHistoryRevert);
        //添加监听  得到服务器返回的数据
        GlobalEventNotify.GetInstance().AddListener(11, RespondHistoryRevert);
    }

    /// <summary>
    /// 接受服务器数据
    /// </summary>
    /// <param name="id"></param>
    /// <param name="param"></param>
    private void RespondHistoryRevert(int id, object param)
    {
        UIManager.HidePage(UIManager.WaitTipsPage_PATH);
        SC_SUBS_QUERY_ROOM_HISTROY_DETAIL resp = (SC_SUBS_QUERY_ROOM_HISTROY_DETAIL)param;
        // The list is replaced before the null check, so a null response leaves an empty list.
        // All buttons are then hidden so no click indexes into the empty list.
        mHistoryList = new List<HistroyDetail>();
        if (null == resp)
        {
            Debug.LogError("empty history");
            Game30ShowTypeButton(0);
            return;
        }
        int roomID = 0;
        if (resp.histroyList.Length > 0)
        {
            // The info and card panels are switched on when there is at least one entry, and this
            // method never hides them.
            playInfo.SetActive(true);
            playCard.SetActive(true);
        }
        mHistoryIdText.text = "Room" + resp.roomId + " History";
        Debug.Log("当前我的历史记录为" + resp.histroyList.Length);
        // At most ten buttons are revealed, matching the ten labels written after sorting. Buttons
        // left on from an earlier, longer response are hidden here.
        Game30ShowTypeButton(resp.histroyList.Length > 10 ? 10 : resp.histroyList.Length);
        for (int i = 0; i < resp.histroyList.Length; i++)
        {
            HistoryDetail historyDetail = resp.histroyList[i];
            roomID = historyDetail.roomId;
            mHistoryList.Add(new HistroyDetail()
            {
                cardType = historyDetail.cardType,
                historyName = historyDetail.nickName,
                Bet = historyDetail.Bet,
                Score = historyDetail.score,
                Card = historyDetail.cardList,
                WinCardList = historyDetail.WinCardList,
                periode = historyDetail.periode,
                timeStamp = historyDetail.timeStamp,
                historyTime = new DateTime(1970, 1, 1).AddSeconds(historyDetail.timeStamp).AddHours(7).ToString("dd-MM-yyyy    HH:mm")
            });
            Debug.Log("当前按钮的类型为" + cardType[historyDetail.cardType - 6]);
        }
        // Compare returns -1 when first is newer and 1 otherwise, so the list ends newest first.
        mHistoryList.Sort(Compare);
        if (mHistoryList.Count > 0)
        {
            // Labels are written after sorting, so button i names the hand type of sorted entry i.
            for (int i = 0; i < (mHistoryList.Count > 10 ? 10 : mHistoryList.Count); i++)
                mLeftButtonArray[i].transform.Find("Text").GetComponent<Text>().text = cardType[mHistoryList[i].cardType - 6];
            // Index and lastIndex are both 0 here, so no earlier button is un-highlighted and the
            // newest entry is shown.
            ShowRoomHistory(mHistoryList[0], 0, 0);
        }
    }

    /// <summary>
    /// The button currently highlighted. ShowRoomHistory sets it and OnTypeClick passes it back as
    /// the one to reset.
    /// </summary>
    int lastIndex;
    private void ShowRoomHistory(HistroyDetail his, int index, int lastIndex)
    {
        Debug.Log(mLeftButtonArray[index].name + " 000000000000000000");
        // The previous button loses its on-image and returns to the unselected text colour (0,
        // 0.8, 1), and the chosen button gets white text.
        if (lastIndex != index)
        {
            mLeftButtonArray[lastIndex].transform.Find("button_on").gameObject.SetActive(false);
            mLeftButtonArray[lastIndex].transform.Find("Text").GetComponent<Text>().color = new UnityEngine.Color(0, 0.8f, 1);
        }
        mLeftButtonArray[index].transform.Find("button_on").gameObject.SetActive(true);
        mLeftButtonArray[index].transform.Find("Text").GetComponent<Text>().color = new UnityEngine.Color(1, 1, 1);
        this.lastIndex = index;
        Debug.Log("his.Card.Length" + his.Card.Length);
        for (int i = 0; i < his.Card.Length; i++)
        {
            if (his.Card[i] == 66)
            {
                Debug.Log("是大王");
                mCardImage[i].sprite = mCardAll[52];
            }
            else
                mCardImage[i].sprite = mCardAll[(his.Card[i] / 16) * 13 + (his.Card[i] % 16) - 1];
            // Every card is first dimmed by its Shadow and lowered to y -10. The loop below then
            // lights and raises to y 0 those found in WinCardList.
            mCardImage[i].transform.Find("Shadow").gameObject.SetActive(true);
            mCardImage[i].GetComponent<RectTransform>().anchoredPosition = new Vector2(mCardImage[i].GetComponent<RectTransform>().anchoredPosition.x, -10);
        }
        for (int i = 0; i < his.WinCardList.Length; i++)
        {
            // Only the first five cards are compared, so Card needs at least five entries.
            for (int j = 0; j < 5; j++)
            {
                if (his.WinCardList[i] == his.Card[j])
                {
                    mCardImage[j].transform.Find("Shadow").gameObject.SetActive(false);
                    mCardImage[j].GetComponent<RectTransform>().anchoredPosition = new Vector2(mCardImage[j].GetComponent<RectTransform>().anchoredPosition.x, 0);
                }
            }
        }

        mPlayerNameText.text = his.historyName;
        mTypeText.text = "Tipe: " + cardType[his.cardType - 6];
        mBetText.text = "Bet: " + WelrovoUtils.CountByDot(his.Bet);
        mScoreText.text = "Score: " + WelrovoUtils.CountByDot(his.Score);
        mDateText.text = "Date: " + his.historyTime;
        mPeriodeText.text = "P: " + his.periode;
        // The periode label is hidden when periode is 0.
        mPeriodeText.gameObject.SetActive(his.periode == 0 ? false : true);
    }

    private void OnTypeClick(int index)
    {
        // The index comes from the button's captured loop copy, so it matches the sorted list
        // position.
        HistroyDetail hisDetail = mHistoryList[index];
        ShowRoomHistory(hisDetail, index, lastIndex);
    }

    private void OnDestroy()
    {
        // Unregisters the event-11 handler so the notifier stops calling into this page once it is
        // destroyed.
        GlobalEventNotify.GetInstance().RemoveListener(11, RespondHistoryRevert);
    }

    /// <summary>
    /// 比较时间
    /// </summary>
    /// <param name="first"></param>
    /// <param name="second"></param>
    /// <returns></returns>
    private static int Compare(HistroyDetail first, HistroyDetail second)
    {
        if (first.timeStamp > second.timeStamp)
            return -1;
        return 1;
    }

    private void OnScreenRotate()
    {
        // Landscape scales Root by 1.2 and portrait by 2, the same rule Update applies each frame.
        if (Screen.width > Screen.height)
            transform.Find("Root").GetComponent<RectTransform>().localScale = new Vector3(1.2f, 1.2f, 1);
        else
            transform.Find("Root").GetComponent<RectTransform>().localScale = new Vector3(2f, 2f, 1);
    }

    #region 按钮响应
    private void BindButtonListener()
    {
        mCloseButton.onClick.AddListener(OnClosePage);//页面退出
        for (int i = 0; i < mLeftButtonArray.Length; i++)
        {
            // Each lambda captures its own copy, so button i calls OnTypeClick(i) rather than all
            // buttons sharing the loop's final value.
            int index = i;
            mLeftButtonArray[i].onClick.AddListener(() => OnTypeClick(index));
        }
    }
    private void UnBindButtonListener()
    {
        mCloseButton.onClick.RemoveListener(OnClosePage);//页面退出
        for (int i = 0; i < mLeftButtonArray.Length; i++)
        {
            // The lambdas cannot be removed one by one, so every runtime listener on each button
            // is cleared.
            mLeftButtonArray[i].onClick.RemoveAllListeners();
        }
    }
    #endregion

    void OnEnable()
    {
        // Attaching on enable and removing in OnDisable keeps re-shown pages from stacking
        // duplicate handlers.
        mCloseButton.onClick.AddListener(OnClosePage);//页面退出
        for (int i = 0; i < mLeftButtonArray.Length; i++)
        {
            int index = i;
            mLeftButtonArray[i].onClick.AddListener(() => OnTypeClick(index));
        }
    }
    void OnDisable()
    {
        mCloseButton.onClick.RemoveListener(OnClosePage);//页面退出
        for (int i = 0; i < mLeftButtonArray.Length; i++)
        {
            mLeftButtonArray[i].onClick.RemoveAllListeners();
        }
    }



    /// <summary>
    /// Runs every frame, so the scale follows orientation changes while the page is open.
    /// </summary>
    void Update()
    {
        if (Screen.width > Screen.height)
            transform.Find("Root").GetComponent<RectTransform>().localScale = new Vector3(1.2f, 1.2f, 1);
        else
            transform.Find("Root").GetComponent<RectTransform>().localScale = new Vector3(2f, 2f, 1);
    }
    /// <summary>
    /// 按钮事件
    /// </summary>
    #region 按钮播放按钮事件
    /// <summary>
    /// 关闭按钮播放
    /// </summary>
    void OnClosePage()
    {
        Debug.Log("退出页面");
        // Closing goes through UIManager, which in turn disables the page and triggers OnDisable.
        UIManager.HidePage(UIManager.GAME30_HISTROY_PAGE_PATH);
    }

    #endregion

    /// <summary>
    /// Buttons with index below count are shown and the rest hidden, so a count of 0 hides them
    /// all.
    /// </summary>
    void Game30ShowTypeButton(int count)
    {
        for (int i = 0; i < mLeftButtonArray.Length; i++)
        {
            mLeftButtonArray[i].gameObject.SetActive(i < count);
        }
    }
}
