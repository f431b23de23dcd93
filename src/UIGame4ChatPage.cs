/*
 * Drives an in-game panel with two tabs, one holding canned chat buttons (emoji and short
 * messages) and one showing a scrolling text record of game moves. A Show method fills both tabs:
 * it keeps the caller's move list by reference, creates one item per entry from the lobby's emoji
 * and message libraries with this page as their father, and slides the root image into view.
 * Update re-renders the record every tenth frame when that list's contents have changed. Tab
 * changes are forwarded to the sibling page through SendMessage so both pages show the same tab,
 * and closing slides the panel out before hiding the page.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.Events;
using DG.Tweening;
using FenbeNex;

public class UIGame4ChatPage : MonoBehaviour
{

    [SerializeField]
    private Image mRootImage;
    [SerializeField]
    private Button mCloseButton;
    [SerializeField]
    private Button mCloseMask;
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
    private Toggle mTapBarChat;
    [SerializeField]
    private Toggle mTapBarGameMove;
    [SerializeField]
    private Text mGameMoveText;
    [SerializeField]
    private ScrollRect mGameMoveScroll;
    [SerializeField]
    private Sprite[] mEmojItemSprite;

    public static string[] CARD_TYPE_SHOW = new string[] { "♦", "♥", "♣", "♠" };//牌前面的花色

    /// <summary>
    /// Caps how many of the newest record lines are rendered; with 200 entries only the last 180
    /// show.
    /// </summary>
    public static int MAX_LENGTH = 180;//牌局记录最大条数

    /// <summary>
    /// Copy of the move list as last rendered, compared against mOriginalGameMoveList to detect
    /// changes.
    /// </summary>
    private List<string> mShowContentList = new List<string>();

    /// <summary>
    /// The caller's list itself, not a copy, so entries the caller adds later are picked up by the
    /// periodic refresh in Update.
    /// </summary>
    private List<string> mOriginalGameMoveList;


    /// <summary>
    /// Plays the click sound and slides the panel off screen, hiding the page only once the tween
    /// completes so the slide stays visible; names ending in "v" move on Y to -244 over 0.4 s,
    /// others on X to -778 over 0.25 s.
    /// </summary>
    void HideUIMyself()//隐藏所有
    {
        RenteZo<SoundManager>.GetInstance().Play_SE(CommonSound.CLICK);

        if(gameObject.name.ToLower().EndsWith("v"))
        {
            mRootImage.rectTransform.DOAnchorPosY(-244, 0.4f).SetEase(Ease.OutQuad).OnComplete(() =>
                {
                    UIManager.HidePage(UIManager.GetGAME4ChatPagePath);
                }
                );//聊天界面
        }
        else
        {
            mRootImage.rectTransform.DOAnchorPosX(-778, 0.25f).SetEase(Ease.OutQuad).OnComplete(() =>
            {
                UIManager.HidePage(UIManager.GetGAME4ChatPagePath);
            }
                );//聊天界面

    
        }
  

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
    }

    /// <summary>
    /// Hooks both close controls to HideUIMyself and the chat tab toggle to SetTapContent each time
    /// the object is enabled.
    /// </summary>
    void OnEnable()
    {
        mCloseMask.onClick.AddListener(HideUIMyself);
        mCloseButton.onClick.AddListener(HideUIMyself);
        mTapBarChat.onValueChanged.AddListener(SetTapContent);
    }

    /// <summary>
    /// Plays the click sound, hides this page and sends str through the lobby with the first
    /// argument true.
    /// </summary>
    public void ClickLikeButton(GameObject go, string str)
    {
        RenteZo<SoundManager>.GetInstance().Play_SE(CommonSound.CLICK);
        UIManager.HidePage(UIManager.GetGAME4ChatPagePath);
        RenteZo<LobbyManager>.GetInstance().LobbySendChat(true, str);//发送聊天

    }

    /// <summary>
    /// Same steps as ClickLikeButton.
    /// </summary>
    public void ClickLikeButton_v3(GameObject go, string str)
    {
        RenteZo<SoundManager>.GetInstance().Play_SE(CommonSound.CLICK);
        UIManager.HidePage(UIManager.GetGAME4ChatPagePath);
        RenteZo<LobbyManager>.GetInstance().LobbySendChat(true, str);//发送聊天
    }

    void OnDisable()
    {
        mCloseMask.onClick.RemoveListener(HideUIMyself);
        mCloseButton.onClick.RemoveListener(HideUIMyself);

    }

    /// <summary>
    /// Same steps as ShowUIMyself.
    /// </summary>
    public void ShowUIMyselfEmot(List<string> mList, bool sethao)//传入牌局记录
    {
        //先把是不是登录隔断了比较好  
        if (RenteZo<LoginManager>.GetInstance().IsOfflineMode())//隔断
        {
            sethao = false;
            mTapBarChat.gameObject.SetActive(false);
        }

        if (sethao == true)
        {
            mTapBarChat.isOn = true;
            mTapBarGameMove.isOn = false;
        }
        else
        {
            mTapBarChat.isOn = false;
            mTapBarGameMove.isOn = true;
        }

        mOriginalGameMoveList = mList;
        SetGameMoveText(false);

        List<ChatEmojItem> mEmotList = RenteZo<LobbyManager>.GetInstance().GetChatEmojLib("4");//得到表达库
        for (int i = 0; i < mEmotList.Count; i++)
        {
            GameObject emotObj = (GameObject)Instantiate(mEmotionPrefabObj);
            if (emotObj != null)
            {
                emotObj.transform.SetParent(mEmotionRootObj.transform);
                emotObj.transform.localScale = new Vector3(1, 1, 1);
                emotObj.transform.localPosition = Vector3.zero;
                UIGame4ChatEmotionItem mChatEmtItem = emotObj.GetComponent<UIGame4ChatEmotionItem>();
                if (mChatEmtItem != null)
                {
                    mChatEmtItem.mFather = this;
                    mChatEmtItem.SetData(mEmotList[i], mEmojItemSprite);
                }
            }
        }

        List<ChatCommonItem> mChatMsgList = RenteZo<LobbyManager>.GetInstance().GetChatLib("4");//得到聊天库
        for (int i = 0; i < mChatMsgList.Count; i++)
        {
            GameObject emotObj = (GameObject)Instantiate(mShorMsgPrefabObj);
            if (emotObj != null)
            {
                emotObj.transform.SetParent(mShorMsgRootObj.transform);
                emotObj.transform.localScale = new Vector3(1, 1, 1);
                emotObj.transform.localPosition = Vector3.zero;
                UIGame4ChatShortMsgItem mChatEmtItem = emotObj.GetComponent<UIGame4ChatShortMsgItem>();
                if (mChatEmtItem != null)
                {
                    mChatEmtItem.mFather = this;
                    mChatEmtItem.SetData(mChatMsgList[i]);//发条文字
                }
            }
        }

        if (gameObject.name.ToLower().EndsWith("v"))
        {
            mRootImage.rectTransform.DOAnchorPosY(244, 0.4f).SetDelay(0.1f).SetEase(Ease.OutQuad).OnComplete(() =>
                {
                }
                );//聊天界面
        }
        else
        {
            mRootImage.rectTransform.DOAnchorPosX(-358, 0.4f).SetDelay(0.1f).SetEase(Ease.OutQuad).OnComplete(() =>
            {
            }
    );//聊天界面

        }

        //把文字和展选UI链接起来
        SetTapContentShow();


    }

    /// <summary>
    /// Hides the page and sends str with the first argument false, without the click sound.
    /// </summary>
    public void ClickLikeButton_v1(GameObject go, string str)
    {
        UIManager.HidePage(UIManager.GetGAME4ChatPagePath);
        RenteZo<LobbyManager>.GetInstance().LobbySendChat(false, str);//发送聊天

    }

    /// <summary>
    /// Same steps as ClickLikeButton_v1.
    /// </summary>
    public void ClickLikeButton_v2(GameObject go, string str)
    {
        UIManager.HidePage(UIManager.GetGAME4ChatPagePath);
        RenteZo<LobbyManager>.GetInstance().LobbySendChat(false, str);//发送聊天
    }

    /// <summary>
    /// Same steps as SetTapContent; the tab shown is read from mTapBarChat.isOn rather than from
    /// val.
    /// </summary>
    public void SetTapContent2(bool val)
    {

        int myosdk = gameObject.transform.GetSiblingIndex();
        transform.parent.GetChild(1 - myosdk).SendMessage("SetTapContentShow");//把两个UI隔断开
        SetTapContentShow();

    }

    void Start()
    {

    }

    /// <summary>
    /// 刷新牌局记录文本，isCheck为true时内容没有变化就不刷新
    /// </summary>
    /// <param name="isCheck"></param>

    private void SetGameMoveText(bool isCheck = true)
    {
        // With isCheck false the change test is skipped and the text is always rebuilt.
        if (isCheck)
        {
            // isEqual ends up true when the lists differ, by count or at some index, and only then
            // does the method go on to re-render; identical contents return early.
            bool isEqual = false;
            if (mShowContentList.Count == mOriginalGameMoveList.Count)
            {
                for (int i = 0; i < mShowContentList.Count; i++)
                {
                    if (mShowContentList[i] != mOriginalGameMoveList[i])
                    {
                        isEqual = true;
                        break;
                    }
                }
            }
            else
            {
                isEqual = true;
            }

            if (!isEqual)
            {
                return;
            }
        }

        // Copies the source entries so the next check compares against what is now on screen.
        mShowContentList.Clear();
        mShowContentList.AddRange(mOriginalGameMoveList);

        string str = string.Empty;
        // Starts at the first of the newest MAX_LENGTH entries: 200 entries give index 20 and
        // render entries 20 to 199, while 50 entries give index 0.
        int index = mShowContentList.Count > MAX_LENGTH ? mShowContentList.Count - MAX_LENGTH : 0;
        for (int i = index; i < mShowContentList.Count; i++)
        {
            // Each entry ends with a newline; an empty list yields empty text.
            str = str + mShowContentList[i] + "\n";
        }

        mGameMoveText.text = str;

        // Sets the text rect's height to the height the text needs, keeping its width, so the
        // scroll content fits every rendered line.
        mGameMoveText.GetComponent<RectTransform>().sizeDelta
            = new Vector2(mGameMoveText.GetComponent<RectTransform>().sizeDelta.x, mGameMoveText.preferredHeight);
    }



    public void ShowUIMyself(List<string> mList, bool sethao)//传入牌局记录
    {
        //先把是不是登录隔断了比较好  
        if (RenteZo<LoginManager>.GetInstance().IsOfflineMode())//隔断
        {
            // In offline mode the chat tab toggle is hidden and the record tab is forced on,
            // whatever sethao asked for.
            sethao = false;
            mTapBarChat.gameObject.SetActive(false);
        }

        if (sethao == true)
        {
            mTapBarChat.isOn = true;
            mTapBarGameMove.isOn = false;
        }
        else
        {
            mTapBarChat.isOn = false;
            mTapBarGameMove.isOn = true;
        }

        // Stores the caller's list and renders it unconditionally, so the first display does not
        // depend on the change check.
        mOriginalGameMoveList = mList;
        SetGameMoveText(false);

        // Items come from the lobby libraries under key "4"; each created item gets this page as
        // mFather and is placed under its root at unit scale and zero local position.
        List<ChatEmojItem> mEmotList = RenteZo<LobbyManager>.GetInstance().GetChatEmojLib("4");//得到表达库
        for (int i = 0; i < mEmotList.Count; i++)
        {
            GameObject emotObj = (GameObject)Instantiate(mEmotionPrefabObj);
            if (emotObj != null)
            {
                emotObj.transform.SetParent(mEmotionRootObj.transform);
                emotObj.transform.localScale = new Vector3(1, 1, 1);
                emotObj.transform.localPosition = Vector3.zero;
                UIGame4ChatEmotionItem mChatEmtItem = emotObj.GetComponent<UIGame4ChatEmotionItem>();
                if (mChatEmtItem != null)
                {
                    mChatEmtItem.mFather = this;
                    mChatEmtItem.SetData(mEmotList[i], mEmojItemSprite);
                }
            }
        }

        List<ChatCommonItem> mChatMsgList = RenteZo<LobbyManager>.GetInstance().GetChatLib("4");//得到聊天库
        for (int i = 0; i < mChatMsgList.Count; i++)
        {
            GameObject emotObj = (GameObject)Instantiate(mShorMsgPrefabObj);
            if (emotObj != null)
            {
                emotObj.transform.SetParent(mShorMsgRootObj.transform);
                emotObj.transform.localScale = new Vector3(1, 1, 1);
                emotObj.transform.localPosition = Vector3.zero;
                UIGame4ChatShortMsgItem mChatEmtItem = emotObj.GetComponent<UIGame4ChatShortMsgItem>();
                if (mChatEmtItem != null)
                {
                    mChatEmtItem.mFather = this;
                    mChatEmtItem.SetData(mChatMsgList[i]);//发条文字
                }
            }
        }

        // Slides in after a 0.1 s delay over 0.4 s: names ending in "v" move on Y to 244, others
        // on X to -358.
        if (gameObject.name.ToLower().EndsWith("v"))
        {
            mRootImage.rectTransform.DOAnchorPosY(244, 0.4f).SetDelay(0.1f).SetEase(Ease.OutQuad).OnComplete(() =>
                {
                }
                );//聊天界面
        }
        else
        {
            mRootImage.rectTransform.DOAnchorPosX(-358, 0.4f).SetDelay(0.1f).SetEase(Ease.OutQuad).OnComplete(() =>
            {
            }
    );//聊天界面

        }

        //把文字和展选UI链接起来
        SetTapContentShow();


    }

    /// <summary>
    /// 设置显示聊天还是牌局记录
    /// </summary>
    internal void SetTapContentShow()
    {

        // Tells UIGame4Root which tab is active and shows only the matching container.
        if (mTapBarChat.isOn)//聊天
        {

            UIGame4Root.GetInstance().SetGameMove2(true);
            mChatTransFather.gameObject.SetActive(true);
            mGameMoveTransFather.gameObject.SetActive(false);
        }
        else//牌局记录
        {

            UIGame4Root.GetInstance().SetGameMove2(false);
            mChatTransFather.gameObject.SetActive(false);
            mGameMoveTransFather.gameObject.SetActive(true);
            // 0 is the bottom of the scroll range, where the newest entries sit because the record
            // is written oldest first.
            mGameMoveScroll.verticalNormalizedPosition = 0.0f;

        }

    }

    public void SetTapContent(bool val)
    {
        // Takes the sibling at index 1 minus its own, so this expects to sit at index 0 or 1
        // beside one other page; that sibling is asked by name to run SetTapContentShow before
        // this page refreshes itself.
        int myosdk = gameObject.transform.GetSiblingIndex();
        transform.parent.GetChild(1 - myosdk).SendMessage("SetTapContentShow");//把两个UI隔断开
        SetTapContentShow();
    }


    /// <summary>
    /// Same body as SetTapContentShow.
    /// </summary>
    internal void SetTapContentShow2()
    {

        if (mTapBarChat.isOn)//聊天
        {

            UIGame4Root.GetInstance().SetGameMove2(true);
            mChatTransFather.gameObject.SetActive(true);
            mGameMoveTransFather.gameObject.SetActive(false);
        }
        else//牌局记录
        {

            UIGame4Root.GetInstance().SetGameMove2(false);
            mChatTransFather.gameObject.SetActive(false);
            mGameMoveTransFather.gameObject.SetActive(true);
            mGameMoveScroll.verticalNormalizedPosition = 0.0f;

        }

    }

    void Update()
    {
        // Every tenth frame the record is re-rendered if mOriginalGameMoveList changed; this reads
        // that list, so one of the Show methods must have set it first.
        if (Time.frameCount % 10 == 0)
        {
            SetGameMoveText();//每10帧刷新UI
        }

    }
}
