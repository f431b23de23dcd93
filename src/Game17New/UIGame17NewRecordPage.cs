/*
 * Shows the details of one recorded round in a page with a horizontal layout and a vertical
 * layout, and fills both with the same data. Init resets the item views, hooks the close buttons,
 * the layout-change event and the global sub-game notification, and then sends a history-detail
 * query whose JSON is nested as a string inside a global game message. The matching notification
 * reaches InitData through OnNotifySubGameMsg. InitData fills the header texts and passes the
 * record's base, free-game, gamble and jackpot strings to InitDetailData, which parses each one
 * from JSON into fixed items or cloned rows. InitData and layout changes both set a target frame,
 * and Update uses it to size the visible scroll content to the summed heights of its children.
 */
using Dragons5Proto;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Game17New
{
    sealed class UIGame17NewRecordPage : MonoBehaviour
    {
        /// <summary>
        /// Its current direction decides which scroll content Update resizes, and its onWhirlChange
        /// event schedules that resize.
        /// </summary>
        [SerializeField]
        UIWhirlScp m_WhirlScp;

        //Horizontal
        [Header("Horizontal")]
        [SerializeField]
        Button m_CloseButton;

        [SerializeField]
        Text m_UniqueIdText;

        [SerializeField]
        Text m_GameIdText;

        [SerializeField]
        Text m_PlayerNameText;

        [SerializeField]
        Text m_EndBalanceText;

        [SerializeField]
        Text m_BetText;

        [SerializeField]
        Text m_TotalBetText;

        [SerializeField]
        Text m_WinScoreText;

        [SerializeField]
        Text m_TimeText;

        /// <summary>
        /// The base-game and jackpot items are reset and updated in place. The free-game and gamble
        /// items act as templates that are cloned into the same parent, once for each record entry.
        /// </summary>
        [SerializeField]
        UIGame17NewRecordPageItem m_BaseGameItem;
        [SerializeField]
        UIGame17NewRecordPageItem m_FreeGamePrefab;
        [SerializeField]
        UIGame17NewRecordPageItem m_JackpotItem;
        [SerializeField]
        UIGame17NewRecordPageItem m_GamblePrefab;

        /// <summary>
        /// Update sets its height to the sum of all its children's heights. This happens only while
        /// the horizontal layout is current.
        /// </summary>
        [SerializeField]
        RectTransform m_ScrollContent;


        //Vertical
        [Header("Vertical")]
        [SerializeField]
        Button m_CloseButtonV;

        [SerializeField]
        Text m_UniqueIdTextV;

        [SerializeField]
        Text m_GameIdTextV;

        [SerializeField]
        Text m_PlayerNameTextV;

        [SerializeField]
        Text m_EndBalanceTextV;

        [SerializeField]
        Text m_BetTextV;

        [SerializeField]
        Text m_TotalBetTextV;

        [SerializeField]
        Text m_WinScoreTextV;

        [SerializeField]
        Text m_TimeTextV;

        [SerializeField]
        UIGame17NewRecordPageItem m_BaseGameItemV;
        [SerializeField]
        UIGame17NewRecordPageItem m_FreeGamePrefabV;
        [SerializeField]
        UIGame17NewRecordPageItem m_JackpotItemV;
        [SerializeField]
        UIGame17NewRecordPageItem m_GamblePrefabV;

        /// <summary>
        /// This is the vertical counterpart of m_ScrollContent. It is resized only when the current
        /// direction is not horizontal.
        /// </summary>
        [SerializeField]
        RectTransform m_ScrollContentV;

        [Header("Resource")]
        [Tooltip("It's index must be same with symbol key value")]
        [SerializeField]
        Sprite[] m_ScorllIconSprites;
        [Tooltip("It's index must be same with jackpot enum")]
        [SerializeField]
        Sprite[] m_JakpotSprites;
        [SerializeField]
        Sprite[] m_CardSprites;

        /// <summary>
        /// Maps each symbol key to its icon sprite and is passed to the base and free-game items.
        /// It stays null if no sprites are assigned or the manager returns no keys.
        /// </summary>
        Dictionary<string, Sprite> _scrollIconDic;

        /// <summary>
        /// Holds 52 codes in four rows of 13. GetCardSharp uses only a code's position in this
        /// array, never the code's value.
        /// </summary>
        int[] _carValue = new int[]
        {
            33,34, 35, 36, 37, 38, 39, 40, 41, 42, 43, 44, 45,
            1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13,
            17, 18, 19, 20, 21, 22, 23, 24, 25, 26, 27, 28, 29,
            49, 50, 51, 52, 53, 54, 55, 56, 57, 58, 59, 60, 61
        };

        /// <summary>
        /// A value of -1 means no resize is pending. Any other value is the frame after which
        /// Update recomputes the content height once.
        /// </summary>
        int _updateContentSizeDetalFrame = -1;

        /// <summary>
        /// Must run before the detail notification arrives, because it registers the listener and
        /// builds the icon dictionary that the detail items receive.
        /// </summary>
        internal void Init(string roomId, string periode)
        {
            if (m_ScorllIconSprites != null)
            {
                var symbolKeys = RenteZo<LocManager>.GetInstance().GetLocManager<Game17NewManager>().GetSymbolDatasShunhand();
                if (symbolKeys != null)
                {
                    _scrollIconDic = new Dictionary<string, Sprite>();
                    for (int i = 0; i < symbolKeys.Length; ++i)
                    {
                        // Pairs keys and sprites by index, so the sprite array needs at least as
                        // many entries as there are keys. Dictionary.Add throws on a duplicate
                        // key.
                        _scrollIconDic.Add(symbolKeys[i], m_ScorllIconSprites[i]);
                    }
                }
            }

            // Clears every item in both layouts so that no old content shows while the query is
            // pending.
            if (m_BaseGameItem != null)
            {
                m_BaseGameItem.Reset();
            }
            if (m_BaseGameItemV != null)
            {
                m_BaseGameItemV.Reset();
            }
            if (m_FreeGamePrefab != null)
            {
                m_FreeGamePrefab.Reset();
            }
            if (m_FreeGamePrefabV != null)
            {
                m_FreeGamePrefabV.Reset();
            }
            if (m_JackpotItem != null)
            {
                m_JackpotItem.Reset();
            }
            if (m_JackpotItemV != null)
            {
                m_JackpotItemV.Reset();
            }
            if (m_GamblePrefab != null)
            {
                m_GamblePrefab.Reset();
            }
            if (m_GamblePrefabV != null)
            {
                m_GamblePrefabV.Reset();
            }
            if (m_CloseButton != null)
            {
                m_CloseButton.onClick.AddListener(OnClickCloseButton);
            }
            if (m_CloseButtonV != null)
            {
                m_CloseButtonV.onClick.AddListener(OnClickCloseButton);
            }

            if (m_WhirlScp != null)
            {
                m_WhirlScp.onWhirlChange += OnValueChanged;
            }

            // The reply arrives through this global notification. OnDestroy removes the listener.
            GlobalEventNotify.GetInstance().AddListener((int)MessageId.CSNotifySubGameMsg, OnNotifySubGameMsg);

            Dragons5Proto.CS_SUBS_QUERY_ROOM_HISTROY_DETAIL param = new Dragons5Proto.CS_SUBS_QUERY_ROOM_HISTROY_DETAIL()
            {
                cmd = (int)Dragons5Proto.NotifyCmd.CsSubQueryRoomHistoryDetail,
                body = new Dragons5Proto.CS_SUBS_QUERY_ROOM_HISTROY_DETAIL_body()
            };
            // If either string fails to parse, TryParse sets the out field to 0, and the query is
            // sent with that zero.
            int.TryParse(roomId, out param.body.roomId);
            long.TryParse(periode, out param.body.periode);

            // The inner query is serialized first, and its JSON text becomes the subMsg string of
            // the outer message, which is serialized again before sending.
            string subStr = JsonUtility.ToJson(param);
            ClientProto.CS_CMD_SINGLG_GAME_GLOBAL_MSG param2 = new ClientProto.CS_CMD_SINGLG_GAME_GLOBAL_MSG()
            {
                cmd = (int)ClientProto.CmdClient.CsSinglgGameGlobalMsg,
                body = new ClientProto.CS_CMD_SINGLG_GAME_GLOBAL_MSG_body()
                {
                    gameId = "17",
                    subMsgId = (int)Dragons5Proto.NotifyCmd.CsSubQueryRoomHistoryDetail,
                    subMsg = subStr
                }
            };

            string str = JsonUtility.ToJson(param2);
            NetManager.Send(str, false);
        }

        void OnClickCloseButton()
        {
            UIManager.ScratchClosePage(GameUtility.Game.FiveDragonNew, UIManager.ScratchPageName.RecordPage, 0);
        }

        /// <summary>
        /// Accepts only an exact NotifySubGameMsg, because a derived type fails the GetType
        /// comparison. It also ignores notifications for any other sub-command.
        /// </summary>
        void OnNotifySubGameMsg(int evtID, object data)
        {
            if (data.GetType() != typeof(NotifySubGameMsg))
                return;
            var notification = (NotifySubGameMsg)data;
            if (notification.notifyId != (int)Dragons5Proto.NotifyCmd.CsSubQueryRoomHistoryDetail)
                return;

            // The arguments are positional: the body's roomId fills the endBalance parameter and
            // periode fills the uniqueId parameter.
            InitData(notification.message.body.roomId,
                notification.message.body.periode,
                notification.message.body.recode);
        }

        /// <summary>
        /// A layout switch makes the other content visible, so its height is scheduled for
        /// recomputation.
        /// </summary>
        void OnValueChanged(UIWhirlScp.DisplayDirection type)
        {
            _updateContentSizeDetalFrame = Time.frameCount + 2;
        }

        /// <summary>
        /// A null record returns early and leaves every text as it was. Otherwise each value is
        /// written to both layouts' texts, and each text is skipped when unassigned.
        /// </summary>
        void InitData(int endBalance, long uniqueId, GameRecord record)
        {
            if (record == null)
                return;

            if (m_UniqueIdText != null)
            {
                m_UniqueIdText.text = uniqueId.ToString();
            }
            if (m_UniqueIdTextV != null)
            {
                m_UniqueIdTextV.text = uniqueId.ToString();
            }

            string gameId = GameTypeUtil.GetLabelByGameType(record.gi);
            if (m_GameIdText != null)
            {
                m_GameIdText.text = gameId;
            }
            if (m_GameIdTextV != null)
            {
                m_GameIdTextV.text = gameId;
            }

            if (m_PlayerNameText != null)
            {
                m_PlayerNameText.text = record.pe;
            }
            if (m_PlayerNameTextV != null)
            {
                m_PlayerNameTextV.text = record.pe;
            }

            if (m_EndBalanceText != null)
            {
                m_EndBalanceText.text = endBalance.ToString();
            }
            if (m_EndBalanceTextV != null)
            {
                m_EndBalanceTextV.text = endBalance.ToString();
            }

            // The gameId local is reused here and below to hold the win string and the time
            // string.
            gameId = WelrovoUtils.CountByDot(record.we) + " coin";
            if (m_WinScoreText != null)
            {
                m_WinScoreText.text = gameId;
            }
            if (m_WinScoreTextV != null)
            {
                m_WinScoreTextV.text = gameId;
            }

            // tp seconds are added to the UTC epoch, and the result is then converted to local
            // time using the offset in effect at the record's time.
            gameId = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddSeconds(record.tp).ToLocalTime().ToString("yyyy/MM/dd HH:mm:ss");
            if (m_TimeText != null)
            {
                m_TimeText.text = gameId;
            }
            if (m_TimeTextV != null)
            {
                m_TimeTextV.text = gameId;
            }

            // The detail rows are built before the resize is scheduled. The resize therefore sums
            // the cloned rows as well.
            InitDetailData(record.be, record.ft, record.go, record.jn);

            // Update fires once frameCount passes the target. A call at frame 100 sets the target
            // to 102, so the resize runs at frame 103.
            _updateContentSizeDetalFrame = Time.frameCount + 2;
        }

        /// <summary>
        /// Looks up the position of the code in _carValue. The row is position / 13 and the column
        /// is position % 13, and the sprite index is column * 4 + row. For example, code 2 sits at
        /// position 14, which gives row 1, column 1 and sprite 5. A code that is not found falls
        /// back to position 0, and the clamp keeps the index inside m_CardSprites.
        /// </summary>
        private Sprite GetCardSharp(int index)
        {
            int startInex = 0;
            for(int i = 0; i < _carValue.Length; i++)
            {
                if(_carValue[i] == index)
                {
                    startInex = i;
                    break;
                }
            }

            int cardType = startInex / 13;
            int cardValue = startInex % 13;

            int pokeIndex = cardValue * 4 + cardType;
            pokeIndex = Mathf.Clamp(pokeIndex, 0, m_CardSprites.Length - 1);

            return m_CardSprites[pokeIndex];
        }

        void Update()
        {
            // Sets each content's height to the sum of its children's heights and leaves the width
            // alone. The sum includes inactive children, because childCount counts them.
            if (_updateContentSizeDetalFrame != -1 && _updateContentSizeDetalFrame < Time.frameCount)
            {
                if(m_WhirlScp.GetCurDD() == UIWhirlScp.DisplayDirection.Horizontal)
                {
                    if (m_ScrollContent != null)
                    {
                        Vector2 size = m_ScrollContent.sizeDelta;
                        size.y = 0;
                        for (int i = 0; i < m_ScrollContent.childCount; ++i)
                        {
                            size.y += (m_ScrollContent.GetChild(i).transform as RectTransform).sizeDelta.y;
                        }
                        m_ScrollContent.sizeDelta = size;
                    }
                }
                else
                {
                    if (m_ScrollContentV != null)
                    {
                        Vector2 size = m_ScrollContentV.sizeDelta;
                        size.y = 0;
                        for (int i = 0; i < m_ScrollContentV.childCount; ++i)
                        {
                            size.y += (m_ScrollContentV.GetChild(i).transform as RectTransform).sizeDelta.y;
                        }
                        m_ScrollContentV.sizeDelta = size;
                    }
                }
                

                // Resetting to -1 makes the recomputation run once per request.
                _updateContentSizeDetalFrame = -1;
            }
        }

        /// <summary>
        /// Builds 12 slots of sprite, colour and highlight and sends them to both jackpot items.
        /// Any exception, such as an empty sq array, is swallowed, and both items are left
        /// unchanged.
        /// </summary>
        void InitJackpotInfo(JackPotWinRecord jackPotInfo)
        {
            try
            {
                Sprite[] jackPotSprites = new Sprite[12];
                bool[] jackpotWidthLight = new bool[12];
                Color[] jackpotColors = new Color[12];

                int index = 0;
                var sortDragonUnits = jackPotInfo.sq;

                // Sorts sq in place by ascending x, so the items also receive the sorted array
                // through jackPotInfo.
                Array.Sort(sortDragonUnits, (a, b) => { return a.x - b.x; });

                DragonUnit dragonUnit = jackPotInfo.sq[index];
                Color normalColor = Game17NewDefine.JackpotColors[0];
                Color activeColor = Game17NewDefine.JackpotColors[jackPotInfo.e];
                // Walks the slots with a cursor into the sorted units. If x values are 3 and 7,
                // slots 3 and 7 take m_JakpotSprites[unit.e] and every other slot takes
                // m_JakpotSprites[0]. When a unit's x is repeated or lies outside 0 to 11, the
                // cursor stops there, and that unit and all later units are not placed.
                for (int i = 0; i < 12; ++i)
                {
                    if(dragonUnit != null && dragonUnit.x == i)
                    {
                        jackPotSprites[i] = m_JakpotSprites[dragonUnit.e];
                        // Only a unit whose e equals the record's e gets the active colour and the
                        // highlight.
                        jackpotColors[i] = dragonUnit.e == jackPotInfo.e ? activeColor : normalColor;
                        jackpotWidthLight[i] = dragonUnit.e == jackPotInfo.e;

                        ++index;
                        dragonUnit = index < jackPotInfo.sq.Length ? jackPotInfo.sq[index] : null;
                    }
                    else
                    {
                        jackPotSprites[i] = m_JakpotSprites[0];
                        jackpotColors[i] = normalColor;
                        jackpotWidthLight[i] = false;
                    }
                }
                if (m_JackpotItem != null)
                {
                    m_JackpotItem.UpdateJackpotDetal(jackPotInfo, jackPotSprites, jackpotColors, jackpotWidthLight);
                }
                if (m_JackpotItemV != null)
                {
                    m_JackpotItemV.UpdateJackpotDetal(jackPotInfo, jackPotSprites, jackpotColors, jackpotWidthLight);
                }
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// An empty base record resets both base items and returns, so free-game, jackpot and
        /// gamble rows are not shown either.
        /// </summary>
        void InitDetailData(string baseGameRecord, string[] freegameRecords, string[] gamble, string jackpotRecord)
        {
            if (string.IsNullOrEmpty(baseGameRecord))
            {
                if (m_BaseGameItem != null)
                {
                    m_BaseGameItem.Reset();
                }
                if (m_BaseGameItemV != null)
                {
                    m_BaseGameItemV.Reset();
                }
                return;
            }
            if (m_BaseGameItem != null)
            {
                m_BaseGameItem.ShowBase();
            }
            if (m_BaseGameItemV != null)
            {
                m_BaseGameItemV.ShowBase();
            }

            BaseGameRecord baseGame = JsonUtility.FromJson<BaseGameRecord>(baseGameRecord);
            // The stored bet is divided by 10, and the total bet is that bet multiplied by pm. For
            // example, a bet of 25 with pm 20 shows as 2.5 and 50.
            var bet = baseGame.bet / 10f;
            var totalBet = bet * baseGame.pm;
            if (m_TotalBetText != null)
            {
                m_TotalBetText.text = totalBet.ToString() + " coin";
            }
            if (m_TotalBetTextV != null)
            {
                // The vertical texts copy the strings just written to the horizontal texts instead
                // of formatting their own.
                m_TotalBetTextV.text = m_TotalBetText.text;
            }
            if (m_BetText != null)
            {
                m_BetText.text = bet.ToString() + " coin";
            }
            if (m_BetTextV != null)
            {
                m_BetTextV.text = m_BetText.text;
            }

            if (m_BaseGameItem != null)
            {
                m_BaseGameItem.UpdateBaseGameDetal(bet, baseGame, _scrollIconDic);
            }
            if (m_BaseGameItemV != null)
            {
                m_BaseGameItemV.UpdateBaseGameDetal(bet, baseGame, _scrollIconDic);
            }

            // Free-game rows are built only when the base record's hsg flag is set. Null or empty
            // entries are skipped, but their index still counts toward sibling placement.
            if (baseGame.hsg && freegameRecords != null)
            {
                long totalFreeWin = 0L;
                long totalBonusWin = 0L;
                int maxSpinTimes = 0;
                for (int i = 0; i < freegameRecords.Length; ++i)
                {
                    if (string.IsNullOrEmpty(freegameRecords[i]))
                        continue;
                    FreeGameRecord freeGameRecord = JsonUtility.FromJson<FreeGameRecord>(freegameRecords[i]);
                    if (m_FreeGamePrefab != null)
                    {
                        // Only the horizontal clone's returned win goes into totalFreeWin. The
                        // vertical clone's return is discarded, so both layouts show the same
                        // total.
                        totalFreeWin += CreateFreeGame(bet, m_FreeGamePrefab, freeGameRecord, i);
                    }
                    if (m_FreeGamePrefabV != null)
                    {
                        CreateFreeGame(bet, m_FreeGamePrefabV, freeGameRecord, i);
                    }

                    // Bonus wins are added only when an entry's cft is larger than any earlier
                    // one. For cft values 5, 5 and 10, only the first and third entries' tcfs are
                    // summed.
                    if (maxSpinTimes < freeGameRecord.cft)
                    {
                        maxSpinTimes = freeGameRecord.cft;
                        totalBonusWin += freeGameRecord.tcfs;
                    }
                }

                if (m_BaseGameItem != null)
                {
                    m_BaseGameItem.RefreshFreegameTotal(totalFreeWin, totalBonusWin);
                }
                if (m_BaseGameItemV != null)
                {
                    m_BaseGameItemV.RefreshFreegameTotal(totalFreeWin, totalBonusWin);
                }
            }

            // The jackpot is shown only when the hj flag is set and a jackpot string is present.
            if (baseGame.hj && jackpotRecord != null)
            {
                JackPotWinRecord jackPotInfo = JsonUtility.FromJson<JackPotWinRecord>(jackpotRecord);
                InitJackpotInfo(jackPotInfo);
                if (m_BaseGameItem != null)
                {
                    m_BaseGameItem.UpdateJackpotWinWin(jackPotInfo.w);
                }
                if (m_BaseGameItemV != null)
                {
                    m_BaseGameItemV.UpdateJackpotWinWin(jackPotInfo.w);
                }
            }

            // Gamble rows have no flag in the base record; they depend only on the array being
            // non-null. Each entry's w is summed, and the totals are refreshed only when that sum
            // is positive.
            if (gamble != null)
            {
                long totalGambleWin = 0L;
                Sprite cardSpirtes = null;
                for (int i = 0; i < gamble.Length; ++i)
                {
                    GambolRecord gambleRecord = JsonUtility.FromJson<GambolRecord>(gamble[i]);
                    cardSpirtes = GetCardSharp(gambleRecord.c);
                    totalGambleWin += gambleRecord.w;
                    if (m_GamblePrefab != null)
                    {
                        CreateGamble(m_GamblePrefab, gambleRecord, cardSpirtes);
                    }
                    if (m_GamblePrefabV != null)
                    {
                        CreateGamble(m_GamblePrefabV, gambleRecord, cardSpirtes);
                    }
                }

                if (totalGambleWin > 0L)
                {
                    if (m_BaseGameItem != null)
                    {
                        m_BaseGameItem.RefreshGambleTotal(totalGambleWin);
                    }
                    if (m_BaseGameItemV != null)
                    {
                        m_BaseGameItemV.RefreshGambleTotal(totalGambleWin);
                    }
                }
            }
        }

        /// <summary>
        /// Clones the template into the template's own parent and places it at sibling index index
        /// + 2. The clone then computes its own win, which is returned. If anything throws, it
        /// returns 0, so that row adds nothing to the total.
        /// </summary>
        long CreateFreeGame(float bet, UIGame17NewRecordPageItem prefab, FreeGameRecord freeGameRecord, int index)
        {
            try
            {
                Transform item = Instantiate(prefab.gameObject, prefab.gameObject.transform.parent).transform;
                item.SetSiblingIndex(index + 2);
                item.gameObject.SetActive(true);
                return item.GetComponent<UIGame17NewRecordPageItem>().UpdateFreeGameDetal(bet, freeGameRecord, _scrollIconDic);
            }
            catch (Exception)
            {
                return 0L;
            }
        }

        /// <summary>
        /// Clones the gamble template into its parent, where it is placed after the existing
        /// children. Exceptions are swallowed, which skips that row.
        /// </summary>
        void CreateGamble(UIGame17NewRecordPageItem prefab, GambolRecord gambleRecord, Sprite cardSpirtes)
        {
            try
            {
                Transform item = Instantiate(prefab.gameObject, prefab.gameObject.transform.parent).transform;
                item.gameObject.SetActive(true);
                item.GetComponent<UIGame17NewRecordPageItem>().UpdateGambleDetal(gambleRecord, cardSpirtes);
            }
            catch (Exception)
            {
                
            }
        }

        /// <summary>
        /// Removes the listeners that Init added to the close buttons and the notifier. The
        /// notifier listener is removed only when GetInstanceWithoutCreate returns an instance.
        /// </summary>
        void OnDestroy()
        {
            if (m_CloseButton != null)
            {
                m_CloseButton.onClick.RemoveListener(OnClickCloseButton);
            }
            if (m_CloseButtonV != null)
            {
                m_CloseButtonV.onClick.RemoveListener(OnClickCloseButton);
            }
            if(GlobalEventNotify.GetInstanceWithoutCreate() != null)
            {
                GlobalEventNotify.GetInstanceWithoutCreate().RemoveListener((int)MessageId.CSNotifySubGameMsg, OnNotifySubGameMsg);
            }
        }
    }
}
