/*
 * Shows the game history for one room. OpenHistoryPage hides both panels, subscribes to
 * QueryHistoryRsp and sends a JSON query through Poker7Client. HandleQueryHistoryEvent turns each
 * JSON entry in the response into a HistoryItem, in reverse order. It then labels the left-side
 * buttons with each entry's type, sizes the scroll content and shows entry 0 in the right panel.
 * Clicking a left button highlights it and fills the right panel with that entry's player, bet,
 * score, date, type and cards, graying the cards that are not key cards.
 */
using System;
using System.Collections.Generic;
using Poker7Proto;
using UnityEngine;
using ClientProto;
using UnityEngine.UI;

namespace Game6
{
    public class UIGame6HistoryPage : MonoBehaviour
    {
        [SerializeField]
        private Button mCloseButton;

        [SerializeField]
        private Button mMaskButton;

        [SerializeField]
        private Button[] mLeftButtonArray;

        [SerializeField]
        private GameObject mItemButtonObj;

        [SerializeField]
        private GameObject mLeftRootObj;

        [SerializeField]
        private GameObject mRightRootObj;

        [SerializeField]
        private RectTransform mContenRect;

        [SerializeField]
        private Image[] mCardImage;

        [SerializeField]
        private Text mPlayerText;

        [SerializeField]
        private Text mTypeText;

        [SerializeField]
        private Text mBetText;

        [SerializeField]
        private Text mScoreText;

        [SerializeField]
        private Text mDateText;

        [SerializeField]
        private Text mHistoryIdText;

        [SerializeField]
        private Text mPeriodeText;

        /// <summary>
        /// Rebuilt on every response. The last entry received is at index 0, and the left button at
        /// position i shows entry i.
        /// </summary>
        private List<HistoryItem> historyItemsLst;

        private void Start()
        {
            AddButtonListener();
        }

        public void OpenHistoryPage(int gameId, int roomId)
        {
            mLeftRootObj.SetActive(false);
            mRightRootObj.SetActive(false);
            // Room 7 shows as "007"; the response handler later overwrites this with the room id
            // found in the data.
            mHistoryIdText.text = roomId.ToString().PadLeft(3, '0');
            // Removing before adding keeps reopening the page from registering the handler twice.
            RenteZo<GlobalEventNotify>.GetInstance().RemoveListener(Notify7PokerMsgType.QueryHistoryRsp, HandleQueryHistoryEvent);
            RenteZo<GlobalEventNotify>.GetInstance().AddListener(Notify7PokerMsgType.QueryHistoryRsp, HandleQueryHistoryEvent);

            CS_CMD_QUERY_GAMEHISTORY_POKER7 queryHis = new CS_CMD_QUERY_GAMEHISTORY_POKER7()
            {
                cmd = (int)Poker7Cmd.CS_CMD_QUERY_GAMEHISTORY_POKER7,
                gameid = gameId.ToString(),
                roomid = roomId
            };
            string msg = JsonUtility.ToJson(queryHis);

            Poker7Client.GetInstance().SendData(msg);
        }

        private void SetHistoryItem(HistoryItem a)
        {
            // The period label is optional; Unity's bool conversion skips it when it is unassigned
            // or destroyed.
            if (mPeriodeText)
            {
                mPeriodeText.text = UIGame6Config.GetPeriodeStr(a.Periode);
            }
            mPlayerText.text = a.PlayerName;
            mBetText.text = RenteZo<LocManager>.GetInstance().GetText(
                SevenPokerTextId.KEY_GAME6_HISTORYPAGE_BET)
                + NumberFormatter.Format(a.Bet);
            mScoreText.text = RenteZo<LocManager>.GetInstance().GetText(
                SevenPokerTextId.KEY_GAME6_HISTORYPAGE_SCORE)
                + NumberFormatter.Format(a.Score);
            mDateText.text = RenteZo<LocManager>.GetInstance().GetText(
                SevenPokerTextId.KEY_GAME6_HISTORYPAGE_DATE) + a.Date;

            // Resizes the name's rect to the text's preferred width, keeping its height, so the
            // name rect fits the text.
            mPlayerText.GetComponent<RectTransform>().sizeDelta = new Vector2(mPlayerText.preferredWidth,
                mPlayerText.GetComponent<RectTransform>().sizeDelta.y);

            // Types in this list are shown in plain text; any other type is wrapped in a red
            // rich-text color tag.
            if (a.Tipe.CompareTo("m4K") != 0
                && a.Tipe.CompareTo("m4Kf") != 0
                && a.Tipe.CompareTo("4K") != 0
                && a.Tipe.CompareTo("4Kf") != 0
                && a.Tipe.CompareTo("FUL") != 0
                && a.Tipe.CompareTo("JP4K") != 0
                && a.Tipe.CompareTo("JP4Kf") != 0
                )
            {
                mTypeText.text = RenteZo<LocManager>.GetInstance().GetText(
                SevenPokerTextId.KEY_GAME6_HISTORYPAGE_TIPE) + "<color=#FF0000FF>" + a.Tipe + "</color>";
            }
            else
            {
                mTypeText.text = RenteZo<LocManager>.GetInstance().GetText(
                SevenPokerTextId.KEY_GAME6_HISTORYPAGE_TIPE) +a.Tipe;
            }

           
           

            // Sorting is required because SelectIndex is a binary search that assumes ascending
            // order.
            Array.Sort(a.KeyCard);

            if (a.Card != null)
            {
                for (int i = 0; i < mCardImage.Length; i++)
                {
                    // Card slots beyond the number of cards are hidden; with 5 cards and 7 images,
                    // images 5 and 6 are turned off.
                    if (i < a.Card.Length)
                    {
                        mCardImage[i].gameObject.SetActive(true);
                        mCardImage[i].sprite = UIGame6Root.GetCardSprite(a.Card[i]);
                        // Cards found among the key cards are shown white, and all others gray.
                        mCardImage[i].color = (SelectIndex(a.KeyCard, a.Card[i]) == -1 ?
                            Color.gray : Color.white);
                    }
                    else
                    {
                        mCardImage[i].gameObject.SetActive(false);
                    }
                }
            }
            else
            {
                for (int i = 0; i < mCardImage.Length; i++)
                {
                    mCardImage[i].gameObject.SetActive(false);
                }
            }


        }


        private void AddButtonListener()
        {
            mCloseButton.onClick.AddListener(HandleCloseEvent);
            mMaskButton.onClick.AddListener(HandleCloseEvent);

            for (int i = 0; i < mLeftButtonArray.Length; i++)
            {
                int index = i;
                // Copy of the loop variable so each button reports its own position.
                mLeftButtonArray[index].onClick.AddListener(() => HandleHitstoryItemShowEvent(index));
            }
        }

        private void RemoveButtonListener()
        {
            mCloseButton.onClick.RemoveListener(HandleCloseEvent);
            mCloseButton = null;

            mMaskButton.onClick.RemoveListener(HandleCloseEvent);
            mMaskButton = null;

            for (int i = 0; i < mLeftButtonArray.Length; i++)
            {
                int index = i;
                // RemoveAllListeners also clears the per-button lambdas added in
                // AddButtonListener.
                mLeftButtonArray[index].onClick.RemoveAllListeners();
                mLeftButtonArray[index] = null;
            }
            mLeftButtonArray = null;
        }

        private void HandleCloseEvent()
        {
            RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(SevenPokerSoundId.SevenPoker_CLOSE));
            UIManager.HidePage(UIGame6Config.S_GAME6_HISTORYPAGE);
        }


        private void CreateItemButton()
        {
            // With no entries the buttons keep whatever state they had before.
            if (historyItemsLst == null || historyItemsLst.Count <= 0) return;

            for (int i = 0; i < mLeftButtonArray.Length; i++)
            {
                // Buttons past the entry count are hidden; only as many entries as there are
                // buttons get a label.
                if (i < historyItemsLst.Count)
                {
                    mLeftButtonArray[i].gameObject.SetActive(true);
                    mLeftButtonArray[i].GetComponentInChildren<Text>().text = historyItemsLst[i].Tipe;
                }
                else
                {
                    mLeftButtonArray[i].gameObject.SetActive(false);
                }
            }

            // Content height is row height times max(Count, 10). With a 60-unit row, 4 entries
            // give 600 and 15 entries give 900. The y position is then set to minus half that
            // height.
            if (historyItemsLst.Count > 10)
            {
                mContenRect.sizeDelta = new Vector2(mContenRect.sizeDelta.x, mLeftButtonArray[0].
                    GetComponent<RectTransform>().sizeDelta.y * historyItemsLst.Count);
                mContenRect.anchoredPosition = new Vector2(0, -(mContenRect.sizeDelta.y / 2));
            }
            else
            {
                mContenRect.sizeDelta = new Vector2(mContenRect.sizeDelta.x, mLeftButtonArray[0].
                    GetComponent<RectTransform>().sizeDelta.y * 10);
                mContenRect.anchoredPosition = new Vector2(0, -(mContenRect.sizeDelta.y / 2));
            }
        }

        private void HandleHitstoryItemShowEvent(int index)
        {
            // Guard for an empty list; nothing is highlighted or shown.
            if (historyItemsLst.Count == 0) return;

            for (int i = 0; i < mLeftButtonArray.Length; i++)
            {
                if (i == index)
                {
                    // Child 0's Image acts as the highlight marker: it is enabled only on the
                    // clicked button.
                    mLeftButtonArray[i].transform.GetChild(0).GetComponent<Image>().enabled = true;
                }
                else
                {
                    mLeftButtonArray[i].transform.GetChild(0).GetComponent<Image>().enabled = false;
                }
            }
            SetHistoryItem(historyItemsLst[Mathf.Clamp(index, 0, historyItemsLst.Count)]);
        }

        private void OnDestroy()
        {
            RemoveButtonListener();
            mMaskButton = null;
            mHistoryIdText = null;
            mCardImage = null;
            mItemButtonObj = null;
            mLeftRootObj = null;
            mRightRootObj = null;
            mPlayerText = null;
            mTypeText = null;
            mBetText = null;
            mScoreText = null;
            mDateText = null;
            mPeriodeText = null;
            if (RenteZo<GlobalEventNotify>.GetInstanceWithoutCreate() != null)
            {
                RenteZo<GlobalEventNotify>.GetInstance().RemoveListener(Notify7PokerMsgType.QueryHistoryRsp, HandleQueryHistoryEvent);
            }
        }

        /// <summary>
        /// Binary search over an ascending array that returns the matching index or -1. For
        /// [3,8,12] and val 8: mid=1 matches and 1 is returned. For val 5: mid=1 (8&gt;5) gives
        /// hi=0; mid=0 (3&lt;5) gives low=1; the loop ends and -1 is returned.
        /// </summary>
        private int SelectIndex(int[] arr, int val)
        {
            int low = 0;
            int hi = arr.Length - 1;
            // This first value of mid is always overwritten inside the loop.
            int mid = arr.Length / 2;
            while (low <= hi)
            {
                mid = (low + hi) / 2;
                if (arr[mid] < val)
                    low = mid + 1;
                else if (arr[mid] > val)
                    hi = mid - 1;
                else
                    return mid;
            }
            return -1;
        }
        private void HandleQueryHistoryEvent(int i, object data)
        {
            // The response ends the wait, so the waiting tips page is hidden first.
            UIManager.HidePage(UIManager.WaitTipsPage_PATH);

            EvQueryHistroy queryHis = (EvQueryHistroy)data;
            HistoryItem hItem;
            historyItemsLst = new List<HistoryItem>();

            // A null payload logs an error and leaves the list empty with both panels still
            // hidden.
            if (queryHis.hisBytes == null)
            {
                Debug.LogError("empty history");
                return;
            }

            int index = 0;
            // Walks from last to first, so entries are stored in reverse of the received order.
            for (int j = queryHis.hisBytes.Count - 1; j >= 0; j--)
            {
                GameHistory gHis = JsonUtility.FromJson<GameHistory>(queryHis.hisBytes[j]);
                // After the loop this holds the room id of the entry at j = 0, the last one
                // parsed.
                index = gHis.roomId;
                hItem = new HistoryItem
                {
                    Periode = gHis.uniqueId,
                    Tipe = gHis.tipe,
                    PlayerName = gHis.name,
                    Bet = gHis.bet,
                    Score = gHis.score,
                    Card = gHis.cardList,
                    KeyCard = gHis.ShowKeyCard,
                    Date = new DateTime(1970, 1, 1).AddSeconds(gHis.time).AddHours(7).ToString("dd-MM-yyyy    HH:mm")
                };
                historyItemsLst.Add(hItem);;
            }

            // If nothing was parsed, both panels stay hidden.
            if (historyItemsLst.Count == 0) return;

            mHistoryIdText.text = index.ToString().PadLeft(3, '0');
            CreateItemButton();
            // Shows entry 0 first, which is the last entry of the response.
            HandleHitstoryItemShowEvent(0);

            mLeftRootObj.SetActive(true);
            mRightRootObj.SetActive(true);
        }

        /// <summary>
        /// Display data for one history entry. Card holds the card ids to draw, and KeyCard holds
        /// the subset shown at full brightness.
        /// </summary>
        public struct HistoryItem
        {
            public int Periode;
            public string PlayerName;
            public string Tipe;
            public long Bet;
            public long Score;
            public string Date;
            public int[] Card;
            public int[] KeyCard;
        }
    }


}
