/*
 * Runs a two-tab panel. One tab is chat, with emoji and short-message buttons built from lobby
 * libraries, and the other is a text log of game moves. FillGameMoveList or RefreshGameList must
 * run first. Each one sets which tabs are visible from the login chat setting and keeps a
 * reference to the caller's move list. It then renders that list, spawns item prefabs wired back
 * to this page, and slides the panel in. Entry 0 of the move list is a status flag: Update polls
 * it every frame and re-renders when it reads UnDone. The close paths play a sound, or slide the
 * panel out, before hiding the page.
 */
using System.Collections.Generic;
using DG.Tweening;
using FenbeNex;
using UnityEngine;
using UnityEngine.UI;

namespace Game5
{
	public class UIGame5ChatPage : MonoBehaviour
	{
		public enum TapType
		{
			UnDone = 0,
			Done = 1
		}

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
		/// Held by reference from the caller: entry 0 is a TapType name, entries from 1 are log
		/// lines, and past 190 entries, entry 190 is parsed as an integer start index.
		/// </summary>
		private List<string> mOriginalGameMoveList;

		/// <summary>
		/// Lines already rendered; its previous count tells RefreshGameMoveList where the new lines
		/// begin.
		/// </summary>
		private List<string> mShowContentList = new List<string>();

		/// <summary>
		/// Amount by which the text's preferred height exceeds the scroll view's height; positive
		/// only when the text overflows.
		/// </summary>
		private float mGameMoveTextHeight;

		private void OnEnable()
		{
			mCloseMask.onClick.AddListener(OnCloseButtonClick);
			mCloseButton.onClick.AddListener(OnCloseButtonClick);
			mTapBarChat.onValueChanged.AddListener(OnTapBarChatValueChange);
		}

		/// <summary>
		/// Marks the list Done before rendering, so the next Update does not render it again; the
		/// height is recomputed after the text changes.
		/// </summary>
		private void AutoCloseLineAndRefreshGameMoveList(bool cutFrame = true)
		{
			mOriginalGameMoveList[0] = TapType.Done.ToString();
			RefreshGameMoveList();
			RefreshGameMoveTextHeight();
		}

		private void Update()
		{
			// Throws if neither fill method has stored a list yet; a caller asks for a re-render
			// by writing UnDone into entry 0.
			if (mOriginalGameMoveList[0] == TapType.UnDone.ToString())
			{
				AutoCloseLineAndRefreshGameMoveList();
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
		/// Assumes this page and a counterpart are siblings at indices 0 and 1 (1 - 0 = 1, 1 - 1 =
		/// 0), so both copies re-apply their tab state.
		/// </summary>
		public void OnTapBarValueChange(bool value)
		{
			int num = base.gameObject.transform.GetSiblingIndex();
			base.transform.parent.GetChild(1 - num).SendMessage("SetTapContentShow");
			SetTapContentShow();
		}

		public void OnTapBarChatValueChange(bool value)
		{
			int num = base.gameObject.transform.GetSiblingIndex();
			base.transform.parent.GetChild(1 - num).SendMessage("SetTapContentShow");
			SetTapContentShow();
		}

		/// <summary>
		/// The select lines swap only when both tabs are visible; in the moves-only mode, both
		/// lines stay on as set by the fill methods.
		/// </summary>
		private void SetTapContentShow()
		{
			if (mTapBarChat.isOn)
			{
				UIGame5Root.GetInstance().SetChatPageIsChat(true);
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
				UIGame5Root.GetInstance().SetChatPageIsChat(false);
				mChatTransFather.gameObject.SetActive(false);
				mGameMoveTransFather.gameObject.SetActive(true);
				// Normalized position 0 is the bottom of a vertical ScrollRect, so the newest
				// moves are in view.
				mGameMoveScroll.verticalNormalizedPosition = 0f;
				if (!mOnlyChatText.activeSelf)
				{
					selectLine[0].SetActive(true);
					selectLine[1].SetActive(false);
				}
			}
		}

		private void RefreshGameMoveTextHeight()
		{
			// Sizes the text rect to its content height, then raises it by the overflow. Example:
			// preferred 900 and viewport 600 place the text at y 300.
			mGameMoveText.GetComponent<RectTransform>().sizeDelta = new Vector2(mGameMoveText.GetComponent<RectTransform>().sizeDelta.x, mGameMoveText.preferredHeight);
			float num = mGameMoveText.preferredHeight;
			float y = mGameMoveScroll.GetComponent<RectTransform>().sizeDelta.y;
			mGameMoveTextHeight = num - y;
			if (mGameMoveTextHeight > 0f)
			{
				mGameMoveText.GetComponent<RectTransform>().localPosition = new Vector3(mGameMoveText.GetComponent<RectTransform>().localPosition.x, mGameMoveTextHeight);
			}
		}

		public void OnHttpClick(GameObject bgObj, string url)
		{
			// Hides the page before handing the URL to the system browser.
			UIManager.HidePage(UIManager.GetGAME5ChatPagePath);
			Application.OpenURL(url);
		}

		private void OnCloseButtonClick()
		{
			RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(DominoSoundId.DOMINO_CLOSE));
			// A name ending in "v" (any case) selects the vertical layout: slide down to -244 over
			// 0.4 s, or otherwise slide left to -778 over 0.25 s. The page is hidden only when the
			// tween completes.
			if (base.gameObject.name.ToLower().EndsWith("v"))
			{
				mRootImage.rectTransform.DOAnchorPosY(-244f, 0.4f).SetEase(Ease.OutQuad)
					.OnComplete(delegate
					{
						UIManager.HidePage(UIManager.GetGAME5ChatPagePath);
					});
			}
			else
			{
				mRootImage.rectTransform.DOAnchorPosX(-778f, 0.25f).SetEase(Ease.OutQuad)
					.OnComplete(delegate
					{
						UIManager.HidePage(UIManager.GetGAME5ChatPagePath);
					});
			}
		}

		public void OnHelpClick(GameObject bgObj, string url)
		{
			// Matches OnContactClick, but plays the close sound first.
			RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(DominoSoundId.DOMINO_CLOSE));
			UIManager.HidePage(UIManager.GetGAME5ChatPagePath);
			Application.OpenURL(url);
		}

		public void FillGameMoveList(List<string> content, bool isChat)
		{
			// When the login manager says chat is hidden, isChat is forced false and both tab
			// toggles and the divider are hidden. Both select lines and the moves-only label are
			// then shown.
			if (!RenteZo<LoginManager>.GetInstance().IsShowChat())
			{
				isChat = false;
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
			// Changing a toggle's isOn fires its onValueChanged, which for the chat toggle reaches
			// OnTapBarChatValueChange and updates the sibling page too.
			if (isChat)
			{
				mTapBarChat.isOn = true;
				mTapBarGameMove.isOn = false;
			}
			else
			{
				mTapBarChat.isOn = false;
				mTapBarGameMove.isOn = true;
			}
			// Not copied, so later edits the caller makes to this list, including the status flag,
			// are what Update sees.
			mOriginalGameMoveList = content;
			AutoCloseLineAndRefreshGameMoveList(cutFrame: false);
			// Items are added under the existing children; unlike RefreshGameList, this method
			// removes nothing that is already there.
			List<ChatEmojItem> list = RenteZo<LobbyManager>.GetInstance().GetChatEmojLib("4");
			for (int i = 0; i < list.Count; i++)
			{
				GameObject gameObject = Object.Instantiate(mEmotionPrefabObj);
				if (gameObject != null)
				{
					gameObject.transform.SetParent(mEmotionRootObj.transform);
					gameObject.transform.localScale = new Vector3(1f, 1f, 1f);
					gameObject.transform.localPosition = Vector3.zero;
					UIGame5ChatEmotionItem component = gameObject.GetComponent<UIGame5ChatEmotionItem>();
					if (component != null)
					{
						// The back-reference routes item clicks to ChatEmotionClick or
						// ChatShortMsgClick.
						component.mFather = this;
						component.SetEmotion(list[i], mEmojItemSprite);
					}
				}
			}
			List<ChatCommonItem> list2 = RenteZo<LobbyManager>.GetInstance().GetChatLib("4");
			for (int j = 0; j < list2.Count; j++)
			{
				GameObject gameObject2 = Object.Instantiate(mShorMsgPrefabObj);
				if (gameObject2 != null)
				{
					gameObject2.transform.SetParent(mShorMsgRootObj.transform);
					gameObject2.transform.localScale = new Vector3(1f, 1f, 1f);
					gameObject2.transform.localPosition = Vector3.zero;
					UIGame5ChatShortMsgItem component2 = gameObject2.GetComponent<UIGame5ChatShortMsgItem>();
					if (component2 != null)
					{
						component2.mFather = this;
						component2.SetItem(list2[j]);
					}
				}
			}
			// Opening slides the panel in to 244 on Y (vertical layout) or -358 on X, after a 0.1
			// s delay; the close paths slide it back out.
			if (base.gameObject.name.ToLower().EndsWith("v"))
			{
				mRootImage.rectTransform.DOAnchorPosY(244f, 0.4f).SetDelay(0.1f)
					.SetEase(Ease.OutQuad)
					.OnComplete(delegate
					{
					});
			}
			else
			{
				mRootImage.rectTransform.DOAnchorPosX(-358f, 0.4f).SetDelay(0.1f)
					.SetEase(Ease.OutQuad)
					.OnComplete(delegate
					{
					});
			}
			// Applied explicitly because setting isOn fires no event when the value is already
			// what was assigned.
			SetTapContentShow();
		}

		/// <summary>
		/// Same steps as FillGameMoveList; the emoji and message items already there give way to the new set.
		/// </summary>
		public void RefreshGameList(List<string> list, bool isChat)
		{
			if (!RenteZo<LoginManager>.GetInstance().IsShowChat())
			{
				isChat = false;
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
			if (isChat)
			{
				mTapBarChat.isOn = true;
				mTapBarGameMove.isOn = false;
			}
			else
			{
				mTapBarChat.isOn = false;
				mTapBarGameMove.isOn = true;
			}
			mOriginalGameMoveList = list;
			AutoCloseLineAndRefreshGameMoveList(cutFrame: false);
			List<ChatEmojItem> list2 = RenteZo<LobbyManager>.GetInstance().GetChatEmojLib("4");
			// Object.Destroy takes effect at the end of the frame, so the old items still sit
			// under the root while the new ones are added in this call.
			for (int k = mEmotionRootObj.transform.childCount - 1; k >= 0; k--)
			{
				Object.Destroy(mEmotionRootObj.transform.GetChild(k).gameObject);
			}
			for (int i = 0; i < list2.Count; i++)
			{
				GameObject gameObject = Object.Instantiate(mEmotionPrefabObj);
				if (gameObject != null)
				{
					gameObject.transform.SetParent(mEmotionRootObj.transform);
					gameObject.transform.localScale = new Vector3(1f, 1f, 1f);
					gameObject.transform.localPosition = Vector3.zero;
					UIGame5ChatEmotionItem component = gameObject.GetComponent<UIGame5ChatEmotionItem>();
					if (component != null)
					{
						component.mFather = this;
						component.SetEmotion(list2[i], mEmojItemSprite);
					}
				}
			}
			List<ChatCommonItem> list3 = RenteZo<LobbyManager>.GetInstance().GetChatLib("4");
			for (int k = mShorMsgRootObj.transform.childCount - 1; k >= 0; k--)
			{
				Object.Destroy(mShorMsgRootObj.transform.GetChild(k).gameObject);
			}
			for (int j = 0; j < list3.Count; j++)
			{
				GameObject gameObject2 = Object.Instantiate(mShorMsgPrefabObj);
				if (gameObject2 != null)
				{
					gameObject2.transform.SetParent(mShorMsgRootObj.transform);
					gameObject2.transform.localScale = new Vector3(1f, 1f, 1f);
					gameObject2.transform.localPosition = Vector3.zero;
					UIGame5ChatShortMsgItem component2 = gameObject2.GetComponent<UIGame5ChatShortMsgItem>();
					if (component2 != null)
					{
						component2.mFather = this;
						component2.SetItem(list3[j]);
					}
				}
			}
			if (base.gameObject.name.ToLower().EndsWith("v"))
			{
				mRootImage.rectTransform.DOAnchorPosY(244f, 0.4f).SetDelay(0.1f)
					.SetEase(Ease.OutQuad)
					.OnComplete(delegate
					{
					});
			}
			else
			{
				mRootImage.rectTransform.DOAnchorPosX(-358f, 0.4f).SetDelay(0.1f)
					.SetEase(Ease.OutQuad)
					.OnComplete(delegate
					{
					});
			}
			SetTapContentShow();
		}

		private void RefreshGameMoveList()
		{
			int count = mShowContentList.Count;
			mShowContentList.Clear();
			int num = 0;
			if (mOriginalGameMoveList.Count <= 190)
			{
				for (int i = 1; i < mOriginalGameMoveList.Count; i++)
				{
					mShowContentList.Add(mOriginalGameMoveList[i]);
				}
				num = mShowContentList.Count;
			}
			else
			{
				// int.Parse throws if entry 190 is not an integer. With start 50, entries 50–190
				// (141) and then 1–49 (49) give 190 lines, and the text is replaced rather than
				// appended.
				int num2 = int.Parse(mOriginalGameMoveList[190]);
				for (int j = num2; j <= 190; j++)
				{
					mShowContentList.Add(mOriginalGameMoveList[j]);
				}
				for (int k = 1; k < num2; k++)
				{
					mShowContentList.Add(mOriginalGameMoveList[k]);
				}
				// Resetting count to 0 makes the loop below build all 190 lines, since the whole
				// text is replaced in this branch.
				count = 0;
				num = 190;
			}
			string text = string.Empty;
			for (int l = count; l < num; l++)
			{
				text = text + mShowContentList[l] + "\n";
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

		private void Start()
		{
		}

		public void OnContactClick(GameObject bgObj, string url)
		{
			UIManager.HidePage(UIManager.GetGAME5ChatPagePath);
			Application.OpenURL(url);
		}

		public void AboutUsClick(GameObject bgObj, string url)
		{
			RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(DominoSoundId.DOMINO_CLOSE));
			UIManager.HidePage(UIManager.GetGAME5ChatPagePath);
			Application.OpenURL(url);
		}

		private void OnDisable()
		{
			// Pairs with OnEnable so the close listeners do not stack each time the page is shown
			// again.
			mCloseMask.onClick.RemoveListener(OnCloseButtonClick);
			mCloseButton.onClick.RemoveListener(OnCloseButtonClick);
		}

		/// <summary>
		/// An emoticon was picked: the table sees it over the player's seat, and the page closes.
		/// </summary>
		public void ChatEmotionClick(GameObject item, string spriteName)
		{
			RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(DominoSoundId.DOMINO_CLICK));
			// Passes true with a sprite name here, and false with message text in
			// ChatShortMsgClick.
			RenteZo<LobbyManager>.GetInstance().LobbySendChat(true, spriteName);
			UIManager.HidePage(UIManager.GetGAME5ChatPagePath);
		}

		/// <summary>
		/// A short message was picked: the table reads it over the player's seat, and the page closes.
		/// </summary>
		public void ChatShortMsgClick(GameObject item, string text)
		{
			RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(DominoSoundId.DOMINO_CLICK));
			RenteZo<LobbyManager>.GetInstance().LobbySendChat(false, text);
			UIManager.HidePage(UIManager.GetGAME5ChatPagePath);
		}
	}
}
