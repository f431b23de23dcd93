/*
 * A Unity chat panel for the point game with two tabs: a chat tab filled with emoji and
 * short-message items, and a game-move tab that shows a text log. DoInit or DoInitOnlyChat must
 * run first; either one sets the tab visibility by login state, keeps the caller's move list,
 * spawns item prefabs that point back to this page, slides the panel in and shows the selected
 * tab. Element 0 of the move list is a state flag: Update redraws the log whenever it reads
 * UnDone, and the redraw writes Done, so setting it to UnDone from outside causes one refresh on
 * the next frame. Item clicks send chat through LobbyManager and hide the page, while the close
 * controls slide the panel out and hide it when the tween ends.
 */
using System.Collections.Generic;
using DG.Tweening;
using FenbeNex;
using UnityEngine;
using UnityEngine.UI;

namespace PointGame
{
	public class UIPointChatPage : MonoBehaviour
	{
		public static string[] CARD_TYPE_SHOW = new string[4] { "♦", "♥", "♣", "♠" };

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

        [SerializeField]
        private GameObject[] selectLine;

        [SerializeField]
        private GameObject mShugang;

        [SerializeField]
        private GameObject mOnlyChatText;

        /// <summary>
        /// The caller's list itself, not a copy: element 0 is the GameMoveState name, moves start
        /// at index 1, and once there are more than 190 items, element 190 is parsed as the start
        /// index of a wrap-around order.
        /// </summary>
        private List<string> mOriginalGameMoveList;

		/// <summary>
		/// Preferred text height minus the scroll viewport height; a positive value is how far the
		/// log overflows.
		/// </summary>
		private float mGameMoveTextHeight;

		private void Start()
		{
		}

        private static void doCompleteV()
        {
        }

        private static void doCompleteV1()
        {
        }

        public void ClickedEname(GameObject gameObject, string s)
        {
            UIManager.HidePage(UGUIHelper.S_CHATPAGE_POINTGAME);
            RenteZo<LobbyManager>.GetInstance().LobbySendChat(false, s);
        }

        /// <summary>
        /// Runs every frame and reads the list kept by DoInit, so the page has to be initialised
        /// before its first Update.
        /// </summary>
        private void Update()
		{
			if (mOriginalGameMoveList[0] == GameMoveState.UnDone.ToString())
			{
				RefreshGameMoveTxt(true);
			}
		}

		public void DoInit(List<string> gameMoveList, bool isHorizon)
		{
			if (!RenteZo<LoginManager>.GetInstance().IsLogin())
			{
				// A guest only sees the chat view, so the flag that turns the chat tab on is forced
				// to true and the tab toggles are hidden.
				isHorizon = true;
				mTapBarChat.gameObject.SetActive(false);
				mShugang.SetActive(false);
				selectLine[0].SetActive(true);
				selectLine[1].SetActive(true);
				mOnlyChatText.SetActive(true);
				mTapBarGameMove.gameObject.SetActive(false);

			}
			else
			{
				mShugang.SetActive(true);
				mOnlyChatText.SetActive(false);
				mTapBarGameMove.gameObject.SetActive(true);
			}

            // Setting isOn on a Toggle fires its onValueChanged when the value changes, so the
            // chat toggle's listener may already call SetTapContentShow here, before the explicit
            // call at the end.
            if (isHorizon)
			{
				mTapBarChat.isOn = true;
				mTapBarGameMove.isOn = false;
			}
			else
			{
				mTapBarChat.isOn = false;
				mTapBarGameMove.isOn = true;
			}
			// Keeping the reference lets Update see later changes the caller makes to the list,
			// and lets the caller see the Done flag written back.
			mOriginalGameMoveList = gameMoveList;
			// Draws the moves already present and marks the list Done, so Update does not redraw
			// them on the next frame.
			RefreshGameMoveTxt(false);
			List<ChatEmojItem> chatEmojList = RenteZo<LobbyManager>.GetInstance().GetChatEmojLib("4");
			for (int i = 0; i < chatEmojList.Count; i++)
			{
				// SetParent keeps the world transform by default, so scale and local position are
				// reset afterwards to place the item cleanly under its layout root.
				GameObject gameObject = Object.Instantiate<GameObject>(mEmotionPrefabObj);
				if (!(gameObject != null))
				{
					continue;
				}
				gameObject.transform.SetParent(mEmotionRootObj.transform);
				gameObject.transform.localScale = new Vector3(1f, 1f, 1f);
				gameObject.transform.localPosition = Vector3.zero;
				UIPointChatEmotionItem component = gameObject.GetComponent<UIPointChatEmotionItem>();
				if (component != null)
				{
					// Gives the item a reference back to this page before it is initialised.
					component.mFather = this;
					component.InitInfo(chatEmojList[i], mEmojItemSprite);
				}
			}
			List<ChatCommonItem> chatCommonItemList = RenteZo<LobbyManager>.GetInstance().GetChatLib("4");
			for (int j = 0; j < chatCommonItemList.Count; j++)
			{
				GameObject gameObject2 = Object.Instantiate<GameObject>(mShorMsgPrefabObj);
				if (!(gameObject2 != null))
				{
					continue;
				}
				gameObject2.transform.SetParent(mShorMsgRootObj.transform);
				gameObject2.transform.localScale = new Vector3(1f, 1f, 1f);
				gameObject2.transform.localPosition = Vector3.zero;
				UIPointChatShortMsgItem component2 = gameObject2.GetComponent<UIPointChatShortMsgItem>();
				if (component2 != null)
				{
					component2.mFather = this;
					component2.Init(chatCommonItemList[j]);
				}
			}

			// A GameObject name ending in "v", in any case, slides the panel along Y; any other
			// name slides it along X, both to 0 over 0.4 s after a 0.1 s delay.
			if (base.gameObject.name.ToLower().EndsWith("v"))
			{
				mRootImage.rectTransform.DOAnchorPosY(0f, 0.4f).SetDelay(0.1f).SetEase(Ease.OutQuad)
					.OnComplete(doCompleteV);
			}
			else
			{
				mRootImage.rectTransform.DOAnchorPosX(0f, 0.4f).SetDelay(0.1f).SetEase(Ease.OutQuad)
					.OnComplete(doCompleteV1);
			}
			SetTapContentShow();
		}

		/// <summary>
		/// Writes Done first, so Update stops redrawing, then rebuilds the text and resizes it to
		/// fit.
		/// </summary>
		private void RefreshGameMoveTxt(bool isGameMove = true)
		{
			mOriginalGameMoveList[0] = GameMoveState.Done.ToString();
			RefreshGameMoveTxt();
			RefreshGameMoveTxtHeight();
		}

        /// <summary>
        /// The page is hidden only in the tween's completion callback, so it stays visible while
        /// sliding out: 0.4 s on the vertical layout, 0.25 s on the horizontal one.
        /// </summary>
        private void ClickClose()
		{
			RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(DominoSoundId.DOMINO_CLOSE));
			float x = mRootImage.rectTransform.sizeDelta.x;
			float y = mRootImage.rectTransform.sizeDelta.y;
			if (base.gameObject.name.ToLower().EndsWith("v"))
			{
				mRootImage.rectTransform.DOAnchorPosY(0f - x, 0.4f).SetEase(Ease.OutQuad).OnComplete(delegate
				{
					UIManager.HidePage(UGUIHelper.S_CHATPAGE_POINTGAME);
				});
			}
			else
            {
				mRootImage.rectTransform.DOAnchorPosX(0f - y, 0.25f).SetEase(Ease.OutQuad).OnComplete(delegate
                {
					UIManager.HidePage(UGUIHelper.S_CHATPAGE_POINTGAME);
				});
			}
		}

		/// <summary>
		/// Like ClickedBqs this plays the close sound and sends with flag true; ClickedEname and
		/// ClickedEname1 send with false and play no sound.
		/// </summary>
		public void ClickedEmotion(GameObject gameObject, string s)
		{
			RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(DominoSoundId.DOMINO_CLOSE));
            UIManager.HidePage(UGUIHelper.S_CHATPAGE_POINTGAME);
            RenteZo<LobbyManager>.GetInstance().LobbySendChat(true, s);
		}

		/// <summary>
		/// Grows the text rect to its preferred height so every line fits, then, if that is taller
		/// than the viewport, moves the text up by the overflow: preferred 900 in a 600 viewport
		/// gives y = 300.
		/// </summary>
		private void RefreshGameMoveTxtHeight()
		{
			mGameMoveText.GetComponent<RectTransform>().sizeDelta = new Vector2(mGameMoveText.GetComponent<RectTransform>().sizeDelta.x, mGameMoveText.preferredHeight);
			float height = mGameMoveText.preferredHeight;
			float y = mGameMoveScroll.GetComponent<RectTransform>().sizeDelta.y;
			mGameMoveTextHeight = height - y;
			if (mGameMoveTextHeight > 0f)
			{
				mGameMoveText.GetComponent<RectTransform>().localPosition = new Vector3(mGameMoveText.GetComponent<RectTransform>().localPosition.x, mGameMoveTextHeight);
			}
		}

		/// <summary>
		/// Redraws incrementally: the entries already shown are kept, and only new entries are
		/// appended. With 5 entries shown and a list of 8 items (flag plus 7 moves), entries 5 and
		/// 6 are appended. Past 190 items the list is rebuilt in wrap-around order and the text is
		/// replaced.
		/// </summary>
		private void RefreshGameMoveTxt()
		{
			// Must be read before Clear, since it marks where the new entries begin.
			int num = mShowContentList.Count;
			mShowContentList.Clear();
			int num2 = 0;
			if (mOriginalGameMoveList.Count <= 190)
			{
				for (int i = 1; i < mOriginalGameMoveList.Count; i++)
				{
					mShowContentList.Add(mOriginalGameMoveList[i]);
				}
				num2 = mShowContentList.Count;
			}
			else
			{
				// With start 50 this takes elements 50 to 190 (141 entries), then 1 to 49 (49
				// entries), 190 in all.
				int start = int.Parse(mOriginalGameMoveList[190]);
				for (int k = start; k <= 190; k++)
				{
					mShowContentList.Add(mOriginalGameMoveList[k]);
				}
				for (int m = 1; m < start; m++)
				{
					mShowContentList.Add(mOriginalGameMoveList[m]);
				}
				num = 0;
				num2 = 190;
			}
			string text = string.Empty;
			for (int j = num; j < num2; j++)
			{
				text = text + mShowContentList[j] + "\n";
			}
			if (mOriginalGameMoveList.Count <= 190)
			{
				mGameMoveText.text += text;
			}
			else
			{
				mGameMoveText.text = text;
			}
		}

		/// <summary>
		/// The close listeners are added here and removed in OnDisable, so each enable registers
		/// them once.
		/// </summary>
		private void OnEnable()
		{
			mCloseMask.onClick.AddListener(ClickClose);
			mCloseButton.onClick.AddListener(ClickClose);
			mTapBarChat.onValueChanged.AddListener(OnTapBarChatValueChanged);
		}

		private void OnDisable()
		{
			mCloseMask.onClick.RemoveListener(ClickClose);
			mCloseButton.onClick.RemoveListener(ClickClose);
		}

		public void ClickedBqs(GameObject gameObject, string s)
		{
			RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(DominoSoundId.DOMINO_CLOSE));
            UIManager.HidePage(UGUIHelper.S_CHATPAGE_POINTGAME);
            RenteZo<LobbyManager>.GetInstance().LobbySendChat(true, s);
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
		/// The entries currently rendered, in display order; its count before a rebuild tells
		/// RefreshGameMoveTxt where to resume appending.
		/// </summary>
		private List<string> mShowContentList = new List<string>();

        public UIPointChatPage()

        {

        }

		/// <summary>
		/// Expects exactly two sibling pages under one parent, at indexes 0 and 1, so 1 minus this
		/// index names the other one; SendMessage reaches SetTapContentShow there even though it is
		/// private, keeping both pages' tabs in step.
		/// </summary>
		public void DoTypeToggleChatChanged_OnlyChat(bool param)
		{
            int siblingIndex = base.gameObject.transform.GetSiblingIndex();
            base.transform.parent.GetChild(1 - siblingIndex).SendMessage("SetTapContentShow");
            SetTapContentShow();
        }

		/// <summary>
		/// Performs the same setup as DoInit, step for step.
		/// </summary>
		public void DoInitOnlyChat(List<string> gameMoveList, bool isHorizon)
		{
            if (!RenteZo<LoginManager>.GetInstance().IsLogin())
            {
                isHorizon = true;
                mTapBarChat.gameObject.SetActive(false);
                mShugang.SetActive(false);
                selectLine[0].SetActive(true);
                selectLine[1].SetActive(true);
                mOnlyChatText.SetActive(true);
                mTapBarGameMove.gameObject.SetActive(false);

            }
            else
            {
                mShugang.SetActive(true);
                mOnlyChatText.SetActive(false);
                mTapBarGameMove.gameObject.SetActive(true);
            }

            if (isHorizon)
            {
                mTapBarChat.isOn = true;
                mTapBarGameMove.isOn = false;
            }
            else
            {
                mTapBarChat.isOn = false;
                mTapBarGameMove.isOn = true;
            }
            mOriginalGameMoveList = gameMoveList;
            RefreshGameMoveTxt(false);
            List<ChatEmojItem> chatEmojList = RenteZo<LobbyManager>.GetInstance().GetChatEmojLib("4");
            for (int i = 0; i < chatEmojList.Count; i++)
            {
                GameObject gameObject = Object.Instantiate<GameObject>(mEmotionPrefabObj);
                if (!(gameObject != null))
                {
                    continue;
                }
                gameObject.transform.SetParent(mEmotionRootObj.transform);
                gameObject.transform.localScale = new Vector3(1f, 1f, 1f);
                gameObject.transform.localPosition = Vector3.zero;
                UIPointChatEmotionItem component = gameObject.GetComponent<UIPointChatEmotionItem>();
                if (component != null)
                {
                    component.mFather = this;
                    component.InitInfo(chatEmojList[i], mEmojItemSprite);
                }
            }
            List<ChatCommonItem> chatCommonItemList = RenteZo<LobbyManager>.GetInstance().GetChatLib("4");
            for (int j = 0; j < chatCommonItemList.Count; j++)
            {
                GameObject gameObject2 = Object.Instantiate<GameObject>(mShorMsgPrefabObj);
                if (!(gameObject2 != null))
                {
                    continue;
                }
                gameObject2.transform.SetParent(mShorMsgRootObj.transform);
                gameObject2.transform.localScale = new Vector3(1f, 1f, 1f);
                gameObject2.transform.localPosition = Vector3.zero;
                UIPointChatShortMsgItem component2 = gameObject2.GetComponent<UIPointChatShortMsgItem>();
                if (component2 != null)
                {
                    component2.mFather = this;
                    component2.Init(chatCommonItemList[j]);
                }
            }

            if (base.gameObject.name.ToLower().EndsWith("v"))
			{
				mRootImage.rectTransform.DOAnchorPosY(0f, 0.4f).SetDelay(0.1f).SetEase(Ease.OutQuad).OnComplete(doCompleteV);
			}
			else
			{
				mRootImage.rectTransform.DOAnchorPosX(0f, 0.4f).SetDelay(0.1f).SetEase(Ease.OutQuad).OnComplete(doCompleteV1);
			}

			SetTapContentShow();
		}

		public void ClickedEname1(GameObject gameObject, string s)
		{
			UIManager.HidePage(UGUIHelper.S_CHATPAGE_POINTGAME);
			RenteZo<LobbyManager>.GetInstance().LobbySendChat(false, s);
		}
        /// <summary>
        /// The listener that OnEnable puts on the chat toggle; like
        /// DoTypeToggleChatChanged_OnlyChat, it refreshes both this page and its sibling.
        /// </summary>
        public void OnTapBarChatValueChanged(bool param)
		{
            int siblingIndex = base.gameObject.transform.GetSiblingIndex();
            base.transform.parent.GetChild(1 - siblingIndex).SendMessage("SetTapContentShow");
            SetTapContentShow();
        }

        /// <summary>
        /// The underline lines are swapped only while the tab toggles are visible; for a guest,
        /// DoInit turned both lines on and leaves them so.
        /// </summary>
        private void SetTapContentShow()
        {
            if (mTapBarChat.isOn)
            {
                RootForPointGame.GetInstance().UpdateHasChatNTF(true);
                mChatTransFather.gameObject.SetActive(true);
                mGameMoveTransFather.gameObject.SetActive(false);
                if (!mOnlyChatText.activeSelf)
                {
                    selectLine[0].SetActive(false);
                    selectLine[1].SetActive(true);
                }
            }
            else
            {
                RootForPointGame.GetInstance().UpdateHasChatNTF(false);
                mChatTransFather.gameObject.SetActive(false);
                mGameMoveTransFather.gameObject.SetActive(true);
                // In a ScrollRect, 0 is the bottom, so opening the move tab shows the latest
                // entries.
                mGameMoveScroll.verticalNormalizedPosition = 0f;
                if (!mOnlyChatText.activeSelf)
                {
                    selectLine[0].SetActive(true);
                    selectLine[1].SetActive(false);
                }
            }
        }
        /// <summary>
        /// Only the names of these values are stored, as strings, in element 0 of the move list.
        /// </summary>
        public enum GameMoveState
		{
			UnDone,
			Done
		}


    }
}
