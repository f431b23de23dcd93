/*
 * Drives a side panel for chat and a game record. The panel is built twice, as an unsuffixed UI
 * set and an S-suffixed set, and Update collapses horizontalRoot or verticalRoot depending on
 * whether the screen is wider than it is tall. Reset is the entry point: it takes a shared queue
 * of record strings, copies it into mShowContentList, fills both sets with emoji and short-message
 * buttons, slides the panels in and picks a tab. After that, Update re-checks the queue every
 * tenth frame and recycles small pools of row items so that only rows near the scroll offset are
 * placed. Entries containing '?' go to card items and all others to text items.
 */
using UnityEngine; using System.Collections; using System.Collections.Generic; using DG.Tweening; using System;
using FenbeNex;

public class UIGame14ChatPage: MonoBehaviour
{
    public static int MAX_LENGTH = 90;

    public enum DoneState
    {
        UnDone,
        Done,
    }

    [SerializeField]
    private UnityEngine.UI.Image mRootImage;
    [SerializeField]
    private UnityEngine.UI.Button mCloseButton;
    [SerializeField]
    private UnityEngine.UI.Button mCloseMask;
    [SerializeField]
    private GameObject mEmotionRootObj;
    [SerializeField]
    private GameObject mEmotionPrefabObj;
    [SerializeField]
    private GameObject mShorMsgRootObj;
    [SerializeField]
    private GameObject mShorMsgPrefabObj;
    [SerializeField]
    private GameObject mChatTransFather;
    [SerializeField]
    private GameObject mGameMoveTransFather;
    [SerializeField]
    private UnityEngine.UI.Button mTapBarChat;
    [SerializeField]
    private UnityEngine.UI.Button mTapBarGameMove;
    [SerializeField]
    private UnityEngine.UI.Text mGameMoveText;
    [SerializeField]
    private UnityEngine.UI.ScrollRect mGameMoveScroll;
    [SerializeField]
    private GameObject mHisObj;
    [SerializeField]
    private GameObject mPlayerRootObj;
    [SerializeField]
    private UIBig2GameMoveItem[] objItem;
    [SerializeField]
    private UIBig2CardItem[] cardItem;
    [SerializeField]
    private UnityEngine.UI.Scrollbar sBar;
    [SerializeField]
    private Sprite[] mEmojItemSprite;

    [SerializeField]
    private UnityEngine.UI.Image mRootImageS;
    [SerializeField]
    private UnityEngine.UI.Button mCloseButtonS;
    [SerializeField]
    private UnityEngine.UI.Button mCloseMaskS;
    [SerializeField]
    private GameObject mEmotionRootObjS;
    [SerializeField]
    private GameObject mShorMsgRootObjS;
    [SerializeField]
    private GameObject mChatTransFatherS;
    [SerializeField]
    private GameObject mGameMoveTransFatherS;
    [SerializeField]
    private UnityEngine.UI.Button mTapBarChatS;
    [SerializeField]
    private UnityEngine.UI.Button mTapBarGameMoveS;
    [SerializeField]
    private UnityEngine.UI.Text mGameMoveTextS;
    [SerializeField]
    private UnityEngine.UI.ScrollRect mGameMoveScrollS;
    [SerializeField]
    private GameObject mHisObjS;
    [SerializeField]
    private GameObject mPlayerRootObjS;
    [SerializeField]
    private UIBig2GameMoveItem[] objItemS;
    [SerializeField]
    private UIBig2CardItem[] cardItemS;
    [SerializeField]
    private UnityEngine.UI.Scrollbar sBarS;

    [SerializeField]
    private GameObject horizontalRoot;
    [SerializeField]
    private GameObject verticalRoot;

    /// <summary>
    /// True while the chat tab is selected; Reset seeds it from its argument, and OnChat and
    /// OnGameMove overwrite it.
    /// </summary>
    private bool chatBtn = true;
    /// <summary>
    /// Snapshot of the record queue, oldest first. Row k in both panels shows the k-th entry, and
    /// the Reflash helpers match pooled items to rows by that index.
    /// </summary>
    private List<string> mShowContentList = new List<string>();
    /// <summary>
    /// The caller's queue itself, kept by Reset. UpdateHistory compares against it, so entries
    /// later added to the same queue show up without another Reset.
    /// </summary>
    private Queue<string> mOriginalGameMoveList = null;

	void Start()
	{
	}

    /// <summary>
    /// Each listener added here is removed in OnDisable, so toggling the object doesn't stack
    /// duplicate handlers on the eight buttons.
    /// </summary>
    private void OnEnable()
    {
        mCloseMask.onClick.AddListener(OnClose);
        mCloseButton.onClick.AddListener(OnClose);
        mTapBarChat.onClick.AddListener(OnChat);
        mTapBarGameMove.onClick.AddListener(OnGameMove);
        mCloseMaskS.onClick.AddListener(OnClose);
        mCloseButtonS.onClick.AddListener(OnClose);
        mTapBarChatS.onClick.AddListener(OnChat);
        mTapBarGameMoveS.onClick.AddListener(OnGameMove);
    }

    private void OnDisable()
    {
        mCloseMask.onClick.RemoveListener(OnClose);
        mCloseButton.onClick.RemoveListener(OnClose);
        mTapBarChat.onClick.RemoveListener(OnChat);
        mTapBarGameMove.onClick.RemoveListener(OnGameMove);
        mCloseMaskS.onClick.RemoveListener(OnClose);
        mCloseButtonS.onClick.RemoveListener(OnClose);
        mTapBarChatS.onClick.RemoveListener(OnChat);
        mTapBarGameMoveS.onClick.RemoveListener(OnGameMove);
    }

    /// <summary>
    /// Reports the chatBtn field, not the btn argument, to UIGame14Root; both callers set chatBtn
    /// first, so the two agree. Each tab button needs a child named Checkmark, because
    /// Transform.Find returns null otherwise and SetActive would throw.
    /// </summary>
    private void ChangeChatState(bool btn)
    {
        UIGame14Root.GetInstance().ChangeShowNewMsg(chatBtn);

        mTapBarChat.transform.Find("Checkmark").gameObject.SetActive(btn);
        mTapBarChatS.transform.Find("Checkmark").gameObject.SetActive(btn);
        mTapBarGameMove.transform.Find("Checkmark").gameObject.SetActive(!btn);
        mTapBarGameMoveS.transform.Find("Checkmark").gameObject.SetActive(!btn);
    }
    /// <summary>
    /// Runs once, 0.2 s after Reset, through Invoke by name, so renaming the method silently breaks
    /// that call. Unsuffixed rows are 70 high against a 560 visible area: ten entries give
    /// 700-560=140, which scrolls to the last rows.
    /// </summary>
    private void BottomContent()
    {
        mPlayerRootObj.GetComponent<RectTransform>().anchoredPosition = new Vector3(0,mShowContentList.Count * 70 > 560 ? mShowContentList.Count * 70 - 560 : 0);
        // Portrait does the same with rows of 110 once they exceed 920. Nine entries give
        // 990-920=70. Eight or fewer entries give 0.
        mPlayerRootObjS.GetComponent<RectTransform>().anchoredPosition = new Vector3(0, mShowContentList.Count * 110 > 920 ? mShowContentList.Count * 110 - 920 : 0);
    }
    /// <summary>
    /// Shared by all four Reflash helpers, each of which overwrites it with the y of the row it
    /// just placed; row 3 in the unsuffixed set gives -210.
    /// </summary>
    private float startIdx = -70;
    /// <summary>
    /// Set to the last placed row's depth plus 100; row 3 in the unsuffixed set gives 310.
    /// </summary>
    private float maxHight = 400;
    /// <summary>
    /// Same pattern as OnReflashGameMove, for the S set, with rows 110 apart at x -150; row 2 lands
    /// at y -220. The go argument is replaced before use, so callers pass null.
    /// </summary>
    private void OnReflashGameMoveS(UIBig2GameMoveItem go, int num, string content)
    {
        bool isHad = false;
        go = null;
        for (int i = 0; i < objItemS.Length; i++)
        {
            if (objItemS[i].gameObject.activeSelf && objItemS[i].mCurNum == num)
            {
                isHad = true;
                break;
            }
        }
        if (!isHad)
        {
            for (int i = 0; i < objItem.Length; i++)
            {
                if (!objItemS[i].gameObject.activeSelf)
                {
                    go = objItemS[i];
                    break;
                }
            }

            if (go != null && content != "0" && content != string.Empty && content != null)
            {
                go.gameObject.SetActive(true);
                startIdx = num * -110;
                go.SetInfo(content,num);
                
                go.GetComponent<RectTransform>().anchoredPosition = new Vector2(-150, startIdx);
                maxHight = startIdx * -1 + 100;
            }
        }
    }
    /// <summary>
    /// Card counterpart for the S set: rows 110 apart at x -310, filled through SetCards.
    /// </summary>
    private void OnReflashCardGameMoveS(UIBig2CardItem go, int num, string content)
    {
        bool isHad = false;
        go = null;
        for (int i = 0; i < cardItemS.Length; i++)
        {
            if (cardItemS[i].gameObject.activeSelf && cardItemS[i].mCurNum == num)
            {
                isHad = true;
                break;
            }
        }
        if (!isHad)
        {
            for (int i = 0; i < cardItemS.Length; i++)
            {
                if (!cardItemS[i].gameObject.activeSelf)
                {
                    go = cardItemS[i];
                    break;
                }
            }

            if (go != null && content != "0" && content != string.Empty && content != null)
            {
                go.gameObject.SetActive(true);
                startIdx = num * -110;
                go.SetCards(content, num);
                go.GetComponent<RectTransform>().anchoredPosition = new Vector2(-310, startIdx);
                maxHight = startIdx * -1 + 100;
            }
        }
    }
    /// <summary>
    /// Card counterpart for the unsuffixed set: rows 70 apart at x 0.
    /// </summary>
    private void OnReflashCardGameMove(UIBig2CardItem go, int num, string content)
    {
        bool isHad = false;
        go = null;
        for (int i = 0; i < cardItem.Length; i++)
        {
            if (cardItem[i].gameObject.activeSelf && cardItem[i].mCurNum == num)
            {
                isHad = true;
                break;
            }
        }
        if (!isHad)
        {
            for (int i = 0; i < cardItem.Length; i++)
            {
                if (!cardItem[i].gameObject.activeSelf)
                {
                    go = cardItem[i];
                    break;
                }
            }

            if(go != null && content!="0" && content!=string.Empty && content!=null)
            {
                go.gameObject.SetActive(true);
                startIdx = num * -70;
                go.SetCards(content,num);
                go.GetComponent<RectTransform>().anchoredPosition=new Vector2(0,startIdx);
                maxHight = startIdx * -1 + 100;
            }
        }
    }

    /// <summary>
    /// Places record row num into a pooled text item of the unsuffixed set. The first pass checks
    /// whether an active item's mCurNum already equals num; if so, the row is already shown and
    /// nothing changes, which keeps repeated refreshes from duplicating it. The second pass takes
    /// the first inactive item. If every item is active, the row is skipped until FlashContent
    /// frees one.
    /// </summary>
    private void OnReflashGameMove(UIBig2GameMoveItem go, int num, string content)
    {
        bool isHad = false;
        go = null;
        for (int i = 0; i < objItem.Length; i++)
        {
            if (objItem[i].gameObject.activeSelf && objItem[i].mCurNum ==num)
            {
                isHad = true;
                break;
            }
        }
        if (!isHad)
        {
            for (int i = 0; i < objItem.Length; i++)
            {
                if (!objItem[i].gameObject.activeSelf)
                {
                    go = objItem[i];
                    break;
                }
            }

            // Content of "0", empty or null is not shown, and the found item stays inactive for a
            // later row.
            if (go != null && content != "0" && content != string.Empty && content != null)
            {
                go.gameObject.SetActive(true);
                // Rows stack downward 70 apart, so row 4 sits at y -280.
                startIdx = num * -70;
                go.SetInfo(content, num);

                go.GetComponent<RectTransform>().anchoredPosition = new Vector2(60, startIdx);

                maxHight = startIdx * -1 + 100;

            }
        }
    }

    /// <summary>
    /// 刷新UI内容
    /// </summary>
    public void FlashContent()
    {
        // 战报
        float curPos =mPlayerRootObj.transform.localPosition.y;
        // The content root's local y serves as the scroll offset, and negative values clamp to 0.
        // With y = 350, startIndex is 350/70 = 5 and the window covers rows 5 through 18.
        int startIndex = (int)(curPos < 0 ? 0 : curPos) / 70;

        int endIndex = startIndex + 14;

        // Only the first of the ten items found outside the window is deactivated per call before
        // the loop stops; the rest are freed on later refreshes every tenth frame. Both pools must
        // hold at least ten items, since the indexes run from 0 to 9.
        for (int k = 0; k < 10; k++)
        {
            int indexStart = objItem[k].mCurNum;
            if (indexStart < startIndex || indexStart >= endIndex)
            {
                objItem[k].gameObject.SetActive(false);
                break;
            }
        }
        for (int p = 0; p < 10; p++)
        {
            int cindex = cardItem[p].mCurNum;
            if (cindex < startIndex || cindex >= endIndex)
            {
                cardItem[p].gameObject.SetActive(false);
                break;
            }
        }
        // At 100 or more entries, every pooled item is hidden on each call, and the window loop
        // below re-shows items at their current rows.
        if (mShowContentList.Count >= 100)
        {
            for (int n = 0; n < 10; n++)
            {
                cardItem[n].gameObject.SetActive(false);
                objItem[n].gameObject.SetActive(false);
            }
        }

        UIBig2GameMoveItem gameMoveItem = null;
        UIBig2CardItem cardItemTemp = null;
        string cMsg = null;
        // A '?' anywhere in the entry sends it to a card item, otherwise it goes to a text item.
        // Rows the pool can't hold in this call are simply left out.
        for (int k = startIndex >= 0 ? startIndex : 0; k < mShowContentList.Count && k < endIndex; k++)
        {
            cMsg = mShowContentList[k];
            if (cMsg.Contains("?"))
            {
                OnReflashCardGameMove(cardItemTemp, k, cMsg);
            }
            else
            {
                OnReflashGameMove(gameMoveItem, k, cMsg);
            }
        }
        // The height floors at 563. Above the floor it is count*70+10, so five entries give 563
        // (450 is below the floor) and ten entries give 710.
        mPlayerRootObj.GetComponent<RectTransform>().sizeDelta = new Vector2(300, mShowContentList.Count * 70 + 100 < 563 ? 563 : mShowContentList.Count * 70 + 10);
    }
    /// <summary>
    /// Mirrors FlashContent for the S set, with 110-pixel rows: an offset of 550 gives startIndex
    /// 5.
    /// </summary>
    public void FlashContentS()
    {

        // 战报
        float curPos = mPlayerRootObjS.transform.localPosition.y;
        int startIndex = (int)(curPos < 0 ? 0 : curPos) / 110;

        int endIndex = startIndex + 14;

        for (int k = 0; k < 10; k++)
        {
            int indexStart = objItemS[k].mCurNum;
            if (indexStart < startIndex || indexStart >= endIndex)
            {
                objItemS[k].gameObject.SetActive(false);
                break;
            }
        }
        for (int p = 0; p < 10; p++)
        {
            int cindex = cardItemS[p].mCurNum;
            if (cindex < startIndex || cindex >= endIndex)
            {
                cardItemS[p].gameObject.SetActive(false);
                break;
            }
        }
        if (mShowContentList.Count >= 100)
        {
            for (int n = 0; n < 10; n++)
            {
                cardItemS[n].gameObject.SetActive(false);
                objItemS[n].gameObject.SetActive(false);
            }
        }

        UIBig2GameMoveItem gameMoveItem = null;
        UIBig2CardItem cardItemTemp = null;
        string cMsg = null;
        for (int k = startIndex >= 0 ? startIndex : 0; k < mShowContentList.Count && k < endIndex; k++)
        {
            cMsg = mShowContentList[k];
            if (cMsg.Contains("?"))
            {
                OnReflashCardGameMoveS(cardItemTemp, k, cMsg);
            }
            else
            {
                OnReflashGameMoveS(gameMoveItem, k, cMsg);
            }
        }
        // The height floors at 920; twenty entries give 2200+100, which is at least 920, so the
        // height is 2210.
        mPlayerRootObjS.GetComponent<RectTransform>().sizeDelta = new Vector2(300, mShowContentList.Count * 110 + 100 < 920 ? 920 : mShowContentList.Count * 110 + 10);
    }
    /// <summary>
    /// Called each time the panel opens. When the user isn't logged in, both chat tab buttons are
    /// hidden and the record tab is forced, overriding b. All four pools are cleared using
    /// objItem.Length as the count, so the other three arrays must be at least that long.
    /// </summary>
    public void Reset(Queue<string> gameMoveList, bool b)
    {
        if (!RenteZo<LoginManager>.GetInstance().IsLogin())
        {
            b = false;
            mTapBarChat.gameObject.SetActive(false);
            mTapBarChatS.gameObject.SetActive(false);
        }
        chatBtn = b;

        // Keeps the caller's queue. UpdateHistory(false) then copies it unconditionally, so the
        // first refresh starts from its current contents.
        mOriginalGameMoveList = gameMoveList;
        for (int i = 0; i < objItem.Length; i++)
        {
            objItem[i].gameObject.SetActive(false);
            cardItem[i].gameObject.SetActive(false);
            objItemS[i].gameObject.SetActive(false);
            cardItemS[i].gameObject.SetActive(false);
        }
        UpdateHistory(false);
        //----------------------------------------------表情-短信
        List<ChatEmojItem> ceiList = RenteZo<LobbyManager>.GetInstance().GetChatEmojLib("4");
        // Each emoji entry yields two instances: one under mEmotionRootObj at scale 1 and one
        // under mEmotionRootObjS at scale 2. Both are filled from the same entry and the same
        // sprite array.
        for (int k = 0; k < ceiList.Count; k++)
        {
            //竖屏ui
            GameObject ceiPrefabObj = GameObject.Instantiate<GameObject>(mEmotionPrefabObj);
            //横屏ui
            GameObject ceiPrefabObj1 = GameObject.Instantiate<GameObject>(mEmotionPrefabObj);

            // The second instance is set up only inside this check on the first instance.
            if (ceiPrefabObj != null)
            {
                ceiPrefabObj.transform.SetParent(mEmotionRootObj.transform);
                ceiPrefabObj.transform.localScale = new Vector3(1, 1, 1);
                ceiPrefabObj.transform.localPosition = Vector3.zero;
                UIGame14ChatEmotionItem uci = ceiPrefabObj.GetComponent<UIGame14ChatEmotionItem>();
                if (uci != null)
                {
                    uci.mFather = this;
                    uci.UpdateSelf(ceiList[k],mEmojItemSprite);
                }
                ceiPrefabObj1.transform.SetParent(mEmotionRootObjS.transform);
                ceiPrefabObj1.transform.localScale = new Vector3(2, 2, 1);
                ceiPrefabObj1.transform.localPosition = Vector3.zero;
                UIGame14ChatEmotionItem uci1 = ceiPrefabObj1.GetComponent<UIGame14ChatEmotionItem>();
                if (uci1 != null)
                {
                    uci1.mFather = this;
                    uci1.UpdateSelf(ceiList[k],mEmojItemSprite);
                }
            }
        }
        // Short messages follow the same two-instance pattern, but here each instance is
        // null-checked on its own.
        List<ChatCommonItem> cciList = RenteZo<LobbyManager>.GetInstance().GetChatLib("4");
        for (int k = 0; k < cciList.Count; k++)
        {
            GameObject cciPrefabObj = GameObject.Instantiate<GameObject>(mShorMsgPrefabObj);
            if (cciPrefabObj != null)
            {
                cciPrefabObj.transform.SetParent(mShorMsgRootObj.transform);
                cciPrefabObj.transform.localScale = new Vector3(1, 1, 1);
                cciPrefabObj.transform.localPosition = Vector3.zero;
                UIGame14ChatShortMsgItem uci = cciPrefabObj.GetComponent<UIGame14ChatShortMsgItem>();
                if (uci != null)
                {
                    uci.mFather = this;
                    uci.UpdateSelf(cciList[k]);
                }
            }
            GameObject cciPrefabObj1 = GameObject.Instantiate<GameObject>(mShorMsgPrefabObj);
            if (cciPrefabObj1 != null)
            {
                cciPrefabObj1.transform.SetParent(mShorMsgRootObjS.transform);
                cciPrefabObj1.transform.localScale = new Vector3(2, 2, 1);
                cciPrefabObj1.transform.localPosition = Vector3.zero;
                UIGame14ChatShortMsgItem uci1 = cciPrefabObj1.GetComponent<UIGame14ChatShortMsgItem>();
                if (uci1 != null)
                {
                    uci1.mFather = this;
                    uci1.UpdateSelf(cciList[k]);
                }
            }
        }
        //---------------------------------------------普通弹出
        mRootImage.rectTransform.DOLocalMoveX(-337, 0.4f).SetDelay(0.1f).SetEase(Ease.OutQuad).OnComplete(delegate ()
        {

        });

        // Both panels slide over 0.4 s after a 0.1 s delay with OutQuad easing: the unsuffixed one
        // to x -337 and the S one to x 2.
        mRootImageS.rectTransform.DOLocalMoveX(2f, 0.4f).SetDelay(0.1f).SetEase(Ease.OutQuad).OnComplete(delegate ()
        {
        });
        // Opens on the tab chosen above; for logged-out users this is always the record tab.
        if (chatBtn)
        {
            OnChat();
        }
        else
        {
            OnGameMove();
        }
        Invoke("BottomContent", 0.2f);
    }
    /// <summary>
    /// Plays the close sound and slides the unsuffixed panel to x -800 over 0.25 s; each tween
    /// stops FORT_ROOM_SHOW when it finishes. The GameObject stays active, so Update keeps
    /// refreshing.
    /// </summary>
    private void OnClose()
    {
        RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(BigTwoSoundId.BigTwo_Close));
        mRootImage.rectTransform.DOLocalMoveX(-800, 0.25f).SetEase(Ease.OutQuad).OnComplete(delegate ()
        {
            RenteZo<SoundManager>.GetInstance().Stop_SE(CommonSound.FORT_ROOM_SHOW);
        });

        mRootImageS.rectTransform.DOLocalMoveX(2f, 0.25f).SetEase(Ease.OutQuad).OnComplete(delegate ()
        {
            RenteZo<SoundManager>.GetInstance().Stop_SE(CommonSound.FORT_ROOM_SHOW);
        });
    }
    //点击展示表情
    public void ChatEmotionClick(GameObject emp, string tsIndex)
    {
        // Emoji picks send with true and short messages send with false, each passing tsIndex
        // through unchanged. Only the emoji path plays the close sound.
        RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(BigTwoSoundId.BigTwo_Close));
        RenteZo<SoundManager>.GetInstance().Stop_SE(CommonSound.FORT_ROOM_SHOW);
        RenteZo<LobbyManager>.GetInstance().LobbySendChat(true, tsIndex);
    }
    //点击展示短信
    public void ChatMeaninClick(GameObject msm, string tsIndex)
    {
        RenteZo<SoundManager>.GetInstance().Stop_SE(CommonSound.FORT_ROOM_SHOW);
        RenteZo<LobbyManager>.GetInstance().LobbySendChat(false, tsIndex);
    }
    private void OnDestroy()
    {
        mRootImage = null;
        mCloseButton = null;
        mCloseMask = null;
        mEmotionRootObj = null;
        mEmotionPrefabObj = null;
        mShorMsgRootObj = null;
        mShorMsgPrefabObj = null;
        mTapBarChat = null;
        mTapBarGameMove = null;
        mGameMoveText = null;
        mRootImageS = null;
        mCloseButtonS = null;
        mCloseMaskS = null;
        mEmotionRootObjS = null;
        mShorMsgRootObjS = null;
        mTapBarChatS = null;
        mTapBarGameMoveS = null;
        mGameMoveTextS = null;

    }
    /// <summary>
    /// Public so other code can switch to the record tab. A verticalNormalizedPosition of 0 scrolls
    /// both record views to the bottom, where the newest entry lands because rows stack downward in
    /// queue order.
    /// </summary>
    public void OnGameMove()
    {
        chatBtn = false;
        mChatTransFather.gameObject.SetActive(false);
        mGameMoveTransFather.gameObject.SetActive(true);
        mGameMoveScroll.verticalNormalizedPosition = 0f;

        mChatTransFatherS.gameObject.SetActive(false);
        mGameMoveTransFatherS.gameObject.SetActive(true);
        mGameMoveScrollS.verticalNormalizedPosition = 0f;

        ChangeChatState(chatBtn);
    }
    /// <summary>
    /// Shows the chat views and hides the record views in both sets; unlike OnGameMove, it leaves
    /// scroll positions alone.
    /// </summary>
    private void OnChat()
    {
        chatBtn = true;
        mChatTransFather.gameObject.SetActive(true);
        mGameMoveTransFather.gameObject.SetActive(false);

        mChatTransFatherS.gameObject.SetActive(true);
        mGameMoveTransFatherS.gameObject.SetActive(false);
        ChangeChatState(chatBtn);
    }

    /// <summary>
    /// With isUpdate true, the snapshot is rebuilt only when the queue differs in length or in any
    /// element at the same position. Queue.ToArray yields entries oldest first, the same order
    /// AddRange uses. Reset must have set mOriginalGameMoveList first, because a null queue throws
    /// here.
    /// </summary>
    private void UpdateHistory(bool isUpdate = true)
    {
        if (isUpdate)
        {
            bool isChange = false;
            if (mShowContentList.Count == mOriginalGameMoveList.Count)
            {
                string[] originalArray = mOriginalGameMoveList.ToArray();
                for (int i = 0; i < mShowContentList.Count; i++)
                {
                    if (mShowContentList[i] != originalArray[i])
                    {
                        isChange = true;
                        break;
                    }
                }
            }
            else
            {
                isChange = true;
            }
            if (!isChange)
                return;
        }
        mShowContentList.Clear();
        mShowContentList.AddRange(mOriginalGameMoveList);
    }

    /// <summary>
    /// Every tenth frame, syncs the snapshot and then refreshes both sets even when nothing
    /// changed, because scrolling alone changes which rows fall inside the window.
    /// </summary>
    private void Update()
    {
        if(Time.frameCount % 10 == 0)
        {
            UpdateHistory();
            FlashContent();
            FlashContentS();
        }

        // Every frame, the root for the other orientation is collapsed to a y scale of 0 rather
        // than deactivated, so it and its children stay active.
        if (Screen.width > Screen.height)
        {
            horizontalRoot.transform.localScale = new Vector3(1, 1, 1);
            verticalRoot.transform.localScale = new Vector3(1, 0, 1);
        }
        else
        {
            horizontalRoot.transform.localScale = new Vector3(1, 0, 1);
            verticalRoot.transform.localScale = new Vector3(1, 1, 1);
        }
    }
}
