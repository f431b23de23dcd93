/*
 * A Unity view for one seat at a poker table. It shows the player's name, avatar, chip count,
 * face-down and face-up card images, an action badge, a countdown, a win result and a fee line. A
 * live RoomMember is bound through SetPlayerNikeName or SetPlayerNikeName_Net, and a history
 * record is drawn through SetPlayerNikeNameMat or its _net twin. After that, callers reveal,
 * highlight, gray and finally reset the cards with CleanAllCard, which puts every card image back
 * to the card back for the next hand. Two pieces of state are shared between methods: the bound
 * mRoomMember, read by GetUid, GetPlayerMoney and the head click, and a deferred text/deadline
 * pair that setCardTypeAndFee fills and Update flushes. Most public methods have a twin with a
 * _net suffix that performs the same steps.
 */
using UnityEngine;
using UnityEngine.UI;
using TexaspokerProto;
using ClientProto;
using DG.Tweening;
using System;

public partial class UIGame4PlayerPoker : MonoBehaviour
{
	/// <summary>
	/// Assigned in the Inspector. Graying, setup and the all-in marker use it without a null check,
	/// so it must be set, and its child named "touxiang" must exist.
	/// </summary>
	[SerializeField]
	private Image mHeadImage;

	[SerializeField]
	private Text mNickName;

	[SerializeField]
	private Text mCardTypeAndFee;

	/// <summary>
	/// Text waiting to be shown in mCardTypeAndFee once the deadline below has passed.
	/// </summary>
	private string mCardTypeAndFeeShowStr = string.Empty;

	/// <summary>
	/// Time.time deadline for the pending text. Any value of zero or below means nothing is
	/// pending, and the code uses -1 to cancel.
	/// </summary>
	private float mCardTypeAndFeeShowTime = -1f;

	[SerializeField]
	private Image mZhangJiaImage;

	[SerializeField]
	private GameObject mWaitText;

	[SerializeField]
	private Text mChipsText;

    [SerializeField]
    private UIGame4PlayerTimeCutdown mTimeCutdown;

	[SerializeField]
	private GameObject mHandCardRoot;

	/// <summary>
	/// Card slots filled by showOpenPoker and ShowOpenPoker_net. The reveal methods hide these
	/// slots.
	/// </summary>
	[SerializeField]
	private Image[] mOpenPokerArray;

	/// <summary>
	/// Per-seat card slots that receive card faces during reveals and history display. Each slot
	/// needs a child named "SelectPoker", used for highlighting.
	/// </summary>
	[SerializeField]
	private Image[] mUnOpenPokerArray;

	/// <summary>
	/// Overlay images hidden by showHandCard and reset to the card back by the cleanup methods.
	/// </summary>
	[SerializeField]
	private Image[] mOpenPokerMaskArray;

	[SerializeField]
	private Button mHeadButton;

	[SerializeField]
	private UIGame4PlayerResult mPlayerResult;

	[SerializeField]
	private Animator mAnimator;

	[SerializeField]
	private Transform mTargetTransform;

	[SerializeField]
	private UIGame4PlayerChip mPlayerChip;

	[SerializeField]
	private UIGame4GetChipsAnimation mGetChipsAnimation;

	[SerializeField]
	private UIGame4SendCardAnimation mSendCardAnimation;

	/// <summary>
	/// Tint for cards that are grayed out. mColorCardWhite restores the normal look for both cards
	/// and the head.
	/// </summary>
	private Color mColorCardGray = new Color(0.49019608f, 0.49019608f, 0.49019608f, 1f);

	private Color mColorCardWhite = new Color(1f, 1f, 1f, 1f);

	/// <summary>
	/// Darker tint used only on mHeadImage to mark a folded or inactive player.
	/// </summary>
	private Color mColorHeadGray = new Color(0.3137255f, 0.3137255f, 0.3137255f, 1f);

	/// <summary>
	/// Bound only by SetPlayerNikeName and SetPlayerNikeName_Net. The history setters leave it
	/// unchanged, so after them GetUid returns the previous player's id, or empty.
	/// </summary>
	private RoomMember mRoomMember;

	/// <summary>
	/// Debug hooks checked in Update: setting isTest in the Inspector runs a single test pass that
	/// uses testChips, and testStartTime marks when that pass began.
	/// </summary>
	public bool isTest;

    public int testChips;

	public float testStartTime = -1f;

	/// <summary>
	/// Rest position of mZhangJiaImage, captured the first time it is shown. Vector3.zero means it
	/// has not been captured yet.
	/// </summary>
	private Vector3 mInitPos = Vector3.zero;

	/// <summary>
	/// Grays the head and the open-card slots. The unopened slots keep their current color.
	/// </summary>
	public void showUnOpenPokerGray()
	{
		grayHandCardHead(true);
		for (int i = 0; i < mOpenPokerArray.Length; i++)
		{
			mOpenPokerArray[i].color = mColorCardGray;
		}
	}



	public void setWaitTextActive(bool isActive)
	{
		if (!(null == mWaitText))
		{
			mWaitText.SetActive(isActive);
		}
	}

	/// <summary>
	/// Only tints mHeadImage. True applies the dark head gray and false restores white.
	/// </summary>
	private void grayHandCardHead(bool isGary)
	{
		if (isGary)
		{
			mHeadImage.color = mColorHeadGray;
		}
		else
		{
			mHeadImage.color = mColorCardWhite;
		}
	}

	/// <summary>
	/// Assigns faces to as many open slots as there are entries, so with 3 slots and 2 codes the
	/// third slot keeps its old sprite. It does not activate slots. The mask step runs only when
	/// both mHandCardRoot is set and isShowCardMask is true.
	/// </summary>
	public void showOpenPoker(int[] nTypeArray, bool isShowCardMask = false, float nMaskTime = 0f)
	{
		grayHandCardHead(false);
		for (int i = 0; i < mOpenPokerArray.Length; i++)
		{
			if (i < nTypeArray.Length)
			{
				mOpenPokerArray[i].sprite = UIGame6Root.GetCardSprite(nTypeArray[i]);
			}
		}
		if (null != mHandCardRoot && isShowCardMask)
		{
			showHandCard(nMaskTime);
		}
	}

	/// <summary>
	/// Draws a seat from a history record. The name and winJetton are written even when bIsSet is
	/// false, and everything below only runs when it is true. mRoomMember is not updated.
	/// </summary>
	public void SetPlayerNikeNameMat(hisMemberInfo _member, bool _showZhanJi)
	{
		int[] array = _member.handCards;
		string icon = _member.icon;
		long winJetton = _member.winJetton;
		int iChairId = _member.iChairId;
		bool bIsSet = _member.bIsSet;
		bool bIsPlay = _member.bIsPlay;
		Debug.LogError("SetNickName;" + _member.name);
		SetNikeName(_member.name);
		setPlayerMoney(winJetton);
		if (bIsSet)
		{
			grayHandCardHead(false);
			if (null != mPlayerChip)
			{
				mPlayerChip.Init();
			}
			// Clears the text and cancels any pending deferred text first, so a stale fee from an
			// earlier display cannot reappear through Update.
			setCardTypeAndFee(string.Empty);
			if (_member.feeJetton > 0)
			{
				// The localized template has its {MONEY} placeholder replaced by the fee, and the
				// result is shown immediately because no delay is passed.
				setCardTypeAndFee(RenteZo<LocManager>.GetInstance().GetText(GeneralTextId.KEY_GAME4_FEE).Replace("{MONEY}", _member.feeJetton.ToString()));
			}
			mPlayerResult.ShowResult(winJetton > 0);
			int iconIndex = 0;
			// A null or empty icon falls back to head index 0. Any other value goes through
			// int.Parse, which throws on non-numeric text.
			if (icon == null || (icon != null && icon.Length == 0))
			{
				iconIndex = 0;
			}
			else
			{
				iconIndex = int.Parse(icon);
			}
			mHeadImage.sprite = UIManager.GetHeadIconSprite(iconIndex);
			if (null != mZhangJiaImage)
			{
				if (_showZhanJi)
				{
					mZhangJiaImage.gameObject.SetActive(true);
				}
				else
				{
					mZhangJiaImage.gameObject.SetActive(false);
				}
			}
			mTimeCutdown.gameObject.SetActive(false);
			// A betState of 1 is drawn as a fold: the cards are hidden, the head is grayed and the
			// fold badge is shown.
			if (_member.betState == 1)
			{
				for (int j = 0; j < mUnOpenPokerArray.Length; j++)
				{
					mUnOpenPokerArray[j].gameObject.SetActive(false);
				}
				grayHandCardHead(true);
				if (null != mPlayerChip)
				{
					mPlayerChip.ShowStateFold(pokerenum.FOLD);
				}
			}
			else if (bIsPlay)
			{
				for (int k = 0; k < mUnOpenPokerArray.Length; k++)
				{
					if (k < array.Length)
					{
						mUnOpenPokerArray[k].sprite = UIGame6Root.GetCardSprite(array[k]);
						mUnOpenPokerArray[k].gameObject.SetActive(true);
					}
					else
					{
						mUnOpenPokerArray[k].gameObject.SetActive(false);
					}
				}
			}
			else
			{
				for (int l = 0; l < mUnOpenPokerArray.Length; l++)
				{
					mUnOpenPokerArray[l].gameObject.SetActive(false);
				}
				grayHandCardHead(true);
			}
		}
	}

	/// <summary>
	/// Reveals this seat's cards: the open slots are hidden and every unopened slot is shown. Slots
	/// past the end of nTypeArray become visible with their previous sprite. Pending fee text is
	/// cancelled so it does not cover the reveal.
	/// </summary>
	public void showOtherPoker(int[] nTypeArray, bool isShowOpenCardMask)
	{
		for (int i = 0; i < mOpenPokerArray.Length; i++)
		{
			mOpenPokerArray[i].gameObject.SetActive(false);
		}
		for (int j = 0; j < mUnOpenPokerArray.Length; j++)
		{
			if (j < nTypeArray.Length)
			{
				mUnOpenPokerArray[j].sprite = UIGame6Root.GetCardSprite(nTypeArray[j]);
			}
			mUnOpenPokerArray[j].gameObject.SetActive(true);
		}
		playOpenCardAnimation();
		mCardTypeAndFeeShowTime = -1f;
		if (null != mCardTypeAndFee)
		{
			mCardTypeAndFee.text = string.Empty;
		}
	}

	/// <summary>
	/// Toggles the same mWaitText object as setWaitTextActive.
	/// </summary>
	public void showUnOpenCardMask(bool isShow)
	{
		if (!(null == mWaitText))
		{
			mWaitText.SetActive(isShow);
		}
	}

	/// <summary>
	/// A positive time defers the text. For example, time 1.5 at Time.time 10 means Update shows it
	/// on the first frame after 11.5, and until then the current text stays. Zero or a negative
	/// time shows the text now and cancels anything pending.
	/// </summary>
	public void setCardTypeAndFee(string showStr, float time = -1f)
	{
		if (0f < time)
		{
			mCardTypeAndFeeShowStr = showStr;
			mCardTypeAndFeeShowTime = Time.time + time;
		}
		else
		{
			mCardTypeAndFee.text = showStr;
			mCardTypeAndFeeShowTime = -1f;
		}
	}

	public void AnimationShowWinTipsText()
	{
		if (null != mPlayerResult)
		{
			mPlayerResult.HideResult();
		}
	}

	/// <summary>
	/// Writes the amount back into the bound member so GetPlayerMoney stays current, then formats
	/// it. When showAllIn is true and money is exactly 0, the number is replaced by the localized
	/// all-in text and the "touxiang" marker under the head is shown.
	/// </summary>
	public void setPlayerMoney(long money, bool showAllIn)
	{
		if (mRoomMember != null)
		{
			mRoomMember.jetton = money;
		}
		if (!(null == mChipsText))
		{
			setPlayerMoney(money);
			if (showAllIn && money == 0)
			{
				mChipsText.text = RenteZo<LocManager>.GetInstance().GetText(GeneralTextId.KEY_GAME4_USER_GOLD_ALLIN);
				showPlayerMoney();
				mHeadImage.transform.Find("touxiang").gameObject.SetActive(true);
			}
		}
	}

	/// <summary>
	/// First pass: each slot is white if its hole card occurs anywhere in info.cardList, and gray
	/// otherwise. For example, cardList {A,B,C,D,E} and holeCards {A,X} give slot 0 white and slot
	/// 1 gray. Second pass: a slot's "SelectPoker" child is switched on when its hole card occurs
	/// in nTypeArray. holeCards needs at least as many entries as there are slots, because it is
	/// indexed by slot. The highlight is only turned on here; the cleanup methods turn it off.
	/// </summary>
	public void EndCmpBestPokerShow(CmpPlayer info, int[] nTypeArray)
	{
		int[] array = info.cardList;
		for (int i = 0; i < mUnOpenPokerArray.Length; i++)
		{
			int num = -1;
			for (int j = 0; j < array.Length; j++)
			{
				if (array[j] == info.holeCards[i])
				{
					num = i;
					break;
				}
			}
			if (num == -1)
			{
				mUnOpenPokerArray[i].color = mColorCardGray;
			}
			else
			{
				mUnOpenPokerArray[i].color = mColorCardWhite;
			}
		}
		for (int k = 0; k < mUnOpenPokerArray.Length; k++)
		{
			int num2 = -1;
			for (int l = 0; l < nTypeArray.Length; l++)
			{
				if (nTypeArray[l] == info.holeCards[k])
				{
					num2 = k;
					break;
				}
			}
			if (num2 >= 0)
			{
				Transform transform = mUnOpenPokerArray[k].transform.Find("SelectPoker");
				transform.gameObject.SetActive(true);
			}
		}
	}

	/// <summary>
	/// Shows the image, jumps it to startTransform (or to its rest position when startTransform is
	/// null) and returns a DOTween world-space move back to rest, taking 0.1 s when fast and 0.6 s
	/// otherwise. When hiding, it returns null, so callers must check before chaining the tween.
	/// </summary>
	public Tween ShowZhangJiaImage(bool isShow, Transform startTransform, bool fast = false)
	{
		if (isShow)
		{
			mZhangJiaImage.gameObject.SetActive(true);
			// The rest position is read from the image's position at the first show. If that
			// position is exactly the origin, it is read again on every call.
			if (mInitPos == Vector3.zero)
			{
				mInitPos = mZhangJiaImage.transform.position;
			}
			if (null != startTransform)
			{
				mZhangJiaImage.transform.position = startTransform.position;
			}
			else
			{
				mZhangJiaImage.transform.position = mInitPos;
			}
			if (fast)
			{
				return mZhangJiaImage.rectTransform.DOMove(mInitPos, 0.1f);
			}
			return mZhangJiaImage.rectTransform.DOMove(mInitPos, 0.6f);
		}
		mZhangJiaImage.gameObject.SetActive(false);
		return null;
	}

	/// <summary>
	/// Shows every unopened slot and hides every mask overlay.
	/// </summary>
	public void showHandCard(float di = 0f)
	{
		Debug.LogError("showHandCard");
		for (int i = 0; i < mUnOpenPokerArray.Length; i++)
		{
			mUnOpenPokerArray[i].gameObject.SetActive(true);
		}
		for (int j = 0; j < mOpenPokerMaskArray.Length; j++)
		{
			mOpenPokerMaskArray[j].gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Enabling the animator is required because the cleanup methods disable it. Playing on layer 0
	/// from normalized time 0 restarts the clip even if it already ran.
	/// </summary>
	public void playOpenCardAnimation()
	{
		if (null != mAnimator)
		{
			mAnimator.enabled = true;
			mAnimator.Play("kaipaifanpai", 0, 0f);
		}
	}

	/// <summary>
	/// Bound to the head button while the view is enabled. If the clicked head uid equals the local
	/// player's uid, the own profile opens. Otherwise every profile page under the other-profile
	/// view is shown with the bound member.
	/// </summary>
	private void onClickHeadButton()
	{
		RenteZo<SoundManager>.GetInstance().Play_SE(CommonSound.CLICK);
		if (UIGame4Common.getSelfUid().Equals(UIGame4Common.getClickedHeadUid()))
		{
			GameObject selfHeadProfileView = UIGame4Common.getSelfHeadProfileView();
			if (null != selfHeadProfileView)
			{
				UIGame4ProfilePage component = selfHeadProfileView.GetComponent<UIGame4ProfilePage>();
				if (null != component)
				{
					component.OpenMyProfile();
				}
			}
		}
		else
		{
			GameObject otherHeadProfileView = UIGame4Common.getOtherHeadProfileView(UIGame4Common.getClickedHeadUid(), false);
			if (null != otherHeadProfileView)
			{
				UIGame4ProfilePage[] componentsInChildren = otherHeadProfileView.GetComponentsInChildren<UIGame4ProfilePage>();
				if (componentsInChildren != null)
				{
					UIGame4ProfilePage[] array = componentsInChildren;
					foreach (UIGame4ProfilePage uIGame4ProfilePage in array)
					{
						if (null != uIGame4ProfilePage)
						{
							uIGame4ProfilePage.Show(mRoomMember);
						}
					}
				}
			}
		}
	}

	public void SetGrayHandCard(bool _isGray)
	{
		grayHandCardHead(_isGray);
	}

	public UIGame4SendCardAnimation GetUISendCardAnimation()
	{
		return mSendCardAnimation;
	}

	/// <summary>
	/// Returns an empty string when no live member has been bound.
	/// </summary>
	public string GetUid()
	{
		if (mRoomMember != null)
		{
			return mRoomMember.id;
		}
		return string.Empty;
	}

	/// <summary>
	/// Performs the same steps as showOpenPoker.
	/// </summary>
	public void ShowOpenPoker_net(int[] nTypeArray, bool isShowCardMask = false, float nMaskTime = 0f)
	{
		grayHandCardHead(false);
		for (int i = 0; i < mOpenPokerArray.Length; i++)
		{
			if (i < nTypeArray.Length)
			{
				mOpenPokerArray[i].sprite = UIGame6Root.GetCardSprite(nTypeArray[i]);
			}
		}
		if (null != mHandCardRoot && isShowCardMask)
		{
			showHandCard(nMaskTime);
		}
	}

	public void EndCmpAllShowCardClean()
	{
		if (null != mPlayerResult)
		{
			mPlayerResult.HideResult();
		}
	}

	/// <summary>
	/// Resets the seat for the next hand. Every card image gets the card back loaded from
	/// Resources, is hidden and returns to white, and highlights, the fee text, the pending text,
	/// the all-in marker and the head tint are cleared.
	/// </summary>
	public void CleanAllCard()
	{
		if (null != mAnimator)
		{
			// Disabled here and re-enabled by playOpenCardAnimation or PlayOpenPokerAni.
			mAnimator.enabled = false;
		}
		Sprite sprite = Resources.Load("Poker/card_back", typeof(Sprite)) as Sprite;
		for (int i = 0; i < mOpenPokerArray.Length; i++)
		{
			mOpenPokerArray[i].sprite = sprite;
			mOpenPokerArray[i].gameObject.SetActive(false);
			mOpenPokerArray[i].color = mColorCardWhite;
		}
		mCardTypeAndFeeShowTime = -1f;
		if (null != mCardTypeAndFee)
		{
			mCardTypeAndFee.text = string.Empty;
		}
		for (int j = 0; j < mUnOpenPokerArray.Length; j++)
		{
			mUnOpenPokerArray[j].sprite = sprite;
			mUnOpenPokerArray[j].gameObject.SetActive(false);
			mUnOpenPokerArray[j].color = mColorCardWhite;
			Transform transform = mUnOpenPokerArray[j].transform.Find("SelectPoker");
			transform.gameObject.SetActive(false);
		}
		for (int k = 0; k < mOpenPokerMaskArray.Length; k++)
		{
			mOpenPokerMaskArray[k].sprite = sprite;
			mOpenPokerMaskArray[k].gameObject.SetActive(false);
		}
		if (null != mHandCardRoot)
		{
			// mHandCardRoot must carry an Animator, because the result is used without a check.
			Animator component = mHandCardRoot.GetComponent<Animator>();
			component.enabled = false;
		}
		// The send-card animation is stopped without a null check, so mSendCardAnimation must be
		// assigned.
		mSendCardAnimation.stopAnimation();
		grayHandCardHead(false);
		setWaitTextActive(false);
		mHeadImage.transform.Find("touxiang").gameObject.SetActive(false);
		if (null != mPlayerChip)
		{
			mPlayerChip.Init();
		}
	}

	public void ShowUnOpenPokerGray()
	{
		grayHandCardHead(true);
		for (int i = 0; i < mOpenPokerArray.Length; i++)
		{
			mOpenPokerArray[i].color = mColorCardGray;
		}
	}

	public void ShowZhangJiaImage_IsShow()
	{
		mZhangJiaImage.gameObject.SetActive(false);
	}

	/// <summary>
	/// Drops the Inspector references when the object is destroyed.
	/// </summary>
	private void OnDestroy()
	{
		mHeadImage = null;
		mZhangJiaImage = null;
		mChipsText = null;
		mTimeCutdown = null;
		mHandCardRoot = null;
		mOpenPokerArray = null;
		mUnOpenPokerArray = null;
		mOpenPokerMaskArray = null;
		mHeadButton = null;
		mPlayerResult = null;
		mAnimator = null;
		mTargetTransform = null;
		mPlayerChip = null;
		mGetChipsAnimation = null;
	}

	public void InitGame4PlayerPoker()
	{
	}

	public void PlayOpenPokerAni()
	{
		if (null != mAnimator)
		{
			mAnimator.enabled = true;
			mAnimator.Play("kaipaifanpai", 0, 0f);
		}
	}

	/// <summary>
	/// Despite its name, this parameterless overload hides the countdown. The (time, sectorCount)
	/// overload shows it.
	/// </summary>
	public void ShowCountdownBg()
	{
		if (null != mTimeCutdown)
		{
			mTimeCutdown.HideCutDown();
		}
	}

	/// <summary>
	/// Paired with OnEnable, which adds the listener, so repeated enable/disable cycles never stack
	/// click handlers.
	/// </summary>
	private void OnDisable()
	{
		if (null != mHeadButton)
		{
			mHeadButton.onClick.RemoveListener(onClickHeadButton);
		}
	}

	/// <summary>
	/// Maps the server bet state to a badge. ALLIN, BET and RAISE share the raise badge, and the
	/// new-player big blind uses the normal big-blind badge. Any value not listed keeps the
	/// BIG_BLIND default.
	/// </summary>
	public void SetPlayerBetState(enTPBetState betstate, long currentJetton)
	{
		pokerenum betState = pokerenum.BIG_BLIND;
		switch (betstate)
		{
		case enTPBetState.enTPBetState_ALLIN:
		case enTPBetState.enTPBetState_BET:
		case enTPBetState.enTPBetState_RAISE:
			betState = pokerenum.RIASE;
			break;
		case enTPBetState.enTPBetState_BIGBLIND:
			betState = pokerenum.BIG_BLIND;
			break;
		case enTPBetState.enTPBetState_SMALLBLIND:
			betState = pokerenum.MIN_BLIND;
			break;
		case enTPBetState.enTPBetState_CHECK:
			betState = pokerenum.CHECK;
			break;
		case enTPBetState.enTPBetState_CALL:
			betState = pokerenum.CALL;
			break;
		case enTPBetState.enTPBetState_FOLD:
			betState = pokerenum.FOLD;
			break;
		case enTPBetState.enTPBetState_BIGBLIND_NEWPLAYER:
			betState = pokerenum.BIG_BLIND;
			break;
		}
		if (null != mPlayerChip)
		{
			mPlayerChip.ShowType(betState, currentJetton);
		}
	}

	public void ClickCountDown()
	{
		if (null != mTimeCutdown)
		{
			mTimeCutdown.HideCutDown();
		}
	}



	/// <summary>
	/// Same behaviour as ShowZhangJiaImage, and it shares the same cached mInitPos.
	/// </summary>
	public Tween ShowZhangJiaImage_Anima(bool isShow, Transform startTransform, bool fast = false)
	{
		if (isShow)
		{
			mZhangJiaImage.gameObject.SetActive(true);
			if (mInitPos == Vector3.zero)
			{
				mInitPos = mZhangJiaImage.transform.position;
			}
			if (null != startTransform)
			{
				mZhangJiaImage.transform.position = startTransform.position;
			}
			else
			{
				mZhangJiaImage.transform.position = mInitPos;
			}
			if (fast)
			{
				return mZhangJiaImage.rectTransform.DOMove(mInitPos, 0.1f);
			}
			return mZhangJiaImage.rectTransform.DOMove(mInitPos, 0.6f);
		}
		mZhangJiaImage.gameObject.SetActive(false);
		return null;
	}

	/// <summary>
	/// Only updates the label. Unlike the two-argument overload, it leaves mRoomMember.jetton
	/// unchanged, so GetPlayerMoney can report a different amount.
	/// </summary>
	public void setPlayerMoney(long chips)
	{
		string text = NumberFormatter.Format(chips);
		mChipsText.text = text;
		showPlayerMoney();
	}

	public string GetUidForPlayerPoker()
	{
		if (mRoomMember != null)
		{
			return mRoomMember.id;
		}
		return string.Empty;
	}

	private void showPlayerMoney()
	{
	}

	/// <summary>
	/// Same mapping as SetPlayerBetState.
	/// </summary>
	public void ShowPlayerBetState(enTPBetState betstate, long currentJetton)
	{
		pokerenum betState = pokerenum.BIG_BLIND;
		switch (betstate)
		{
		case enTPBetState.enTPBetState_ALLIN:
		case enTPBetState.enTPBetState_BET:
		case enTPBetState.enTPBetState_RAISE:
			betState = pokerenum.RIASE;
			break;
		case enTPBetState.enTPBetState_BIGBLIND:
			betState = pokerenum.BIG_BLIND;
			break;
		case enTPBetState.enTPBetState_SMALLBLIND:
			betState = pokerenum.MIN_BLIND;
			break;
		case enTPBetState.enTPBetState_CHECK:
			betState = pokerenum.CHECK;
			break;
		case enTPBetState.enTPBetState_CALL:
			betState = pokerenum.CALL;
			break;
		case enTPBetState.enTPBetState_FOLD:
			betState = pokerenum.FOLD;
			break;
		case enTPBetState.enTPBetState_BIGBLIND_NEWPLAYER:
			betState = pokerenum.BIG_BLIND;
			break;
		}
		if (null != mPlayerChip)
		{
			mPlayerChip.ShowType(betState, currentJetton);
		}
	}

	/// <summary>
	/// Same first-pass coloring and second-pass "SelectPoker" highlighting as EndCmpBestPokerShow.
	/// </summary>
	public void EndCmpBestPokerShow_Net(global::TexaspokerProto.CmpPlayer info, int[] nTypeArray)
	{
		int[] array = info.cardList;
		for (int i = 0; i < mUnOpenPokerArray.Length; i++)
		{
			int num = -1;
			for (int j = 0; j < array.Length; j++)
			{
				if (array[j] == info.holeCards[i])
				{
					num = i;
					break;
				}
			}
			if (num == -1)
			{
				mUnOpenPokerArray[i].color = mColorCardGray;
			}
			else
			{
				mUnOpenPokerArray[i].color = mColorCardWhite;
			}
		}
		for (int k = 0; k < mUnOpenPokerArray.Length; k++)
		{
			int num2 = -1;
			for (int l = 0; l < nTypeArray.Length; l++)
			{
				if (nTypeArray[l] == info.holeCards[k])
				{
					num2 = k;
					break;
				}
			}
			if (num2 >= 0)
			{
				Transform transform = mUnOpenPokerArray[k].transform.Find("SelectPoker");
				transform.gameObject.SetActive(true);
			}
		}
	}

	public void ShowCountdownBg(int time, int sectorCount)
	{
		if (null != mTimeCutdown)
		{
			mTimeCutdown.ShowCutdown(time, sectorCount);
		}
	}

	/// <summary>
	/// Passes this view to the chip animation. The fee text is deferred 1.5 seconds and is shown
	/// even when feecoins is 0, unlike the history path, which checks for a positive fee.
	/// </summary>
	public void PlayGetChipAnimation(long _chipValue, long _viceFactor, long feecoins)
	{
		if (null != mGetChipsAnimation)
		{
			mGetChipsAnimation.Play(_chipValue, _viceFactor, this);
		}
		setCardTypeAndFee(RenteZo<LocManager>.GetInstance().GetText(GeneralTextId.KEY_GAME4_FEE).Replace("{MONEY}", feecoins.ToString()), 1.5f);
	}

	public void ShowGrandHallSelfChips()
	{
		if (null != mPlayerChip)
		{
			mPlayerChip.HideSelf();
		}
	}

	/// <summary>
	/// The size is reset to 24 first, so a short name after a long one is drawn at full size again.
	/// The width is measured at 24, and anything wider than 150 drops once to 20 with no further
	/// shrinking.
	/// </summary>
	public void SetNikeName(string name)
	{
		mNickName.fontSize = 24;
		mNickName.text = name;
		if (mNickName.preferredWidth > 150f)
		{
			mNickName.fontSize = 20;
		}
	}

	/// <summary>
	/// Binds a live member, then shows its name, chips and avatar. Every card slot is set to the
	/// card back and hidden, the countdown is hidden, and both the current and pending fee text are
	/// cleared.
	/// </summary>
	public void SetPlayerNikeName(RoomMember _member)
	{
		mRoomMember = _member;
		SetNikeName(_member.name);
		setPlayerMoney(_member.jetton);
		int iconIndex = 0;
		if (_member.icon == null || (_member.icon != null && _member.icon.Length == 0))
		{
			iconIndex = 0;
		}
		else
		{
			iconIndex = int.Parse(_member.icon);
		}
		mHeadImage.sprite = UIManager.GetHeadIconSprite(iconIndex);
		if (null != mZhangJiaImage)
		{
			bool isActive = UIGame4Root.GetInstance().isMoveNextPlayer(mRoomMember.chair);
		}
		Sprite sprite = Resources.Load("Poker/card_back", typeof(Sprite)) as Sprite;
		for (int i = 0; i < mOpenPokerArray.Length; i++)
		{
			mOpenPokerArray[i].sprite = sprite;
			mOpenPokerArray[i].gameObject.SetActive(false);
		}
		for (int j = 0; j < mUnOpenPokerArray.Length; j++)
		{
			mUnOpenPokerArray[j].sprite = sprite;
			mUnOpenPokerArray[j].gameObject.SetActive(false);
		}
		for (int k = 0; k < mOpenPokerMaskArray.Length; k++)
		{
			mOpenPokerMaskArray[k].sprite = sprite;
			mOpenPokerMaskArray[k].gameObject.SetActive(false);
		}
		mTimeCutdown.gameObject.SetActive(false);
		mCardTypeAndFeeShowTime = -1f;
		if (null != mCardTypeAndFee)
		{
			mCardTypeAndFee.text = string.Empty;
		}
	}

	private void Start()
	{
	}

	/// <summary>
	/// Returns 0 and logs an error when no live member is bound.
	/// </summary>
	public long GetPlayerMoney()
	{
		if (mRoomMember != null)
		{
			return mRoomMember.jetton;
		}
		Debug.LogError("mRoomMember is NULL!!!!");
		return 0L;
	}

	/// <summary>
	/// Returns the image's transform only while it is active itself; parent visibility is not
	/// checked. The result fits the startTransform parameter of ShowZhangJiaImage.
	/// </summary>
	public Transform getShowZhangJiaImageStartPos()
	{
		if (mZhangJiaImage.gameObject.activeSelf)
		{
			return mZhangJiaImage.transform;
		}
		return null;
	}

	private void OnEnable()
	{
		if (null != mHeadButton)
		{
			mHeadButton.onClick.AddListener(onClickHeadButton);
		}
	}

	public void SetShowZhanJi()
	{
		mZhangJiaImage.gameObject.SetActive(false);
	}

	/// <summary>
	/// Flushes deferred fee text once its deadline has passed. The test branch runs once per isTest
	/// toggle, then logs the Poker0/Poker1 children for 0.7 s.
	/// </summary>
	private void Update()
	{
		if (0f < mCardTypeAndFeeShowTime && Time.time > mCardTypeAndFeeShowTime)
		{
			mCardTypeAndFeeShowTime = -1f;
			mCardTypeAndFee.text = mCardTypeAndFeeShowStr;
		}
		if (isTest)
		{
			isTest = false;
			setPlayerMoney(testChips);
			testStartTime = Time.realtimeSinceStartup;
			for (int i = 0; i < mOpenPokerArray.Length; i++)
			{
				mOpenPokerArray[i].gameObject.SetActive(true);
			}
			Animator component = mHandCardRoot.GetComponent<Animator>();
			if (null != component)
			{
				component.Play("chuxian", 0, 0f);
			}
			Transform transform = mHandCardRoot.transform.Find("Poker0");
			Debug.LogError("chuxian:" + transform.transform.localPosition.x + ":" + transform.transform.localPosition.y + ":" + transform.transform.localScale.x + ":" + transform.transform.localScale.y + ":" + (Time.realtimeSinceStartup - testStartTime));
			transform = mHandCardRoot.transform.Find("Poker1");
			Debug.LogError("chuxian2:" + transform.transform.localPosition.x + ":" + transform.transform.localPosition.y + ":" + transform.transform.localScale.x + ":" + transform.transform.localScale.y + ":" + (Time.realtimeSinceStartup - testStartTime));
		}
		else if (Time.realtimeSinceStartup - testStartTime < 0.7f)
		{
			Transform transform2 = mHandCardRoot.transform.Find("Poker0");
			Debug.LogError("chuxian:" + transform2.transform.localPosition.x + ":" + transform2.transform.localPosition.y + ":" + transform2.transform.localScale.x + ":" + transform2.transform.localScale.y + ":" + (Time.realtimeSinceStartup - testStartTime));
			transform2 = mHandCardRoot.transform.Find("Poker1");
			Debug.LogError("chuxian2:" + transform2.transform.localPosition.x + ":" + transform2.transform.localPosition.y + ":" + transform2.transform.localScale.x + ":" + transform2.transform.localScale.y + ":" + (Time.realtimeSinceStartup - testStartTime));
		}
	}

	/// <summary>
	/// Forwards the pot-comparison notice type to the result display.
	/// </summary>
	public void AddPlayerEndPotCmpResShowWinText(PotCmpRes info)
	{
		if (null != mPlayerResult)
		{
			mPlayerResult.ShowResult(info.winNoticeType);
		}
	}

	/// <summary>
	/// Same result as GetPlayerMoney.
	/// </summary>
	public long showPlayerMoney_net()
	{
		if (mRoomMember != null)
		{
			return mRoomMember.jetton;
		}
		Debug.LogError("mRoomMember is NULL!!!!");
		return 0L;
	}

	public void ShowUnOpenPokerGray_net(bool isGrayHand)
	{
		grayHandCardHead(isGrayHand);
	}

	/// <summary>
	/// Hides the all-in marker under the head, the same as becomeAllIn.
	/// </summary>
	public void UpdateUnOpenCardMask()
	{
		mHeadImage.transform.Find("touxiang").gameObject.SetActive(false);
	}



	public void SetPlayerNikeName_Net(RoomMember _member)
	{
		mRoomMember = _member;
		SetNikeName(_member.name);
		setPlayerMoney(_member.jetton);
		int iconIndex = 0;
		if (_member.icon == null || (_member.icon != null && _member.icon.Length == 0))
		{
			iconIndex = 0;
		}
		else
		{
			iconIndex = int.Parse(_member.icon);
		}
		mHeadImage.sprite = UIManager.GetHeadIconSprite(iconIndex);
		if (null != mZhangJiaImage)
		{
			bool isActive = UIGame4Root.GetInstance().isMoveNextPlayer(mRoomMember.chair);
		}
		Sprite sprite = Resources.Load("Poker/card_back", typeof(Sprite)) as Sprite;
		for (int i = 0; i < mOpenPokerArray.Length; i++)
		{
			mOpenPokerArray[i].sprite = sprite;
			mOpenPokerArray[i].gameObject.SetActive(false);
		}
		for (int j = 0; j < mUnOpenPokerArray.Length; j++)
		{
			mUnOpenPokerArray[j].sprite = sprite;
			mUnOpenPokerArray[j].gameObject.SetActive(false);
		}
		for (int k = 0; k < mOpenPokerMaskArray.Length; k++)
		{
			mOpenPokerMaskArray[k].sprite = sprite;
			mOpenPokerMaskArray[k].gameObject.SetActive(false);
		}
		mTimeCutdown.gameObject.SetActive(false);
		mCardTypeAndFeeShowTime = -1f;
		if (null != mCardTypeAndFee)
		{
			mCardTypeAndFee.text = string.Empty;
		}
	}

	public void setHandCardMask(bool isShow)
	{
		grayHandCardHead(isShow);
	}

	public void becomeAllIn()
	{
		mHeadImage.transform.Find("touxiang").gameObject.SetActive(false);
	}

	public Transform getShowZhangJiaImageStartPos_net()
	{
		if (mZhangJiaImage.gameObject.activeSelf)
		{
			return mZhangJiaImage.transform;
		}
		return null;
	}

	/// <summary>
	/// Same flow as SetPlayerNikeNameMat, written with an early return when bIsSet is false.
	/// </summary>
	public void SetPlayerNikeNameMat_net(hisMemberInfo _member, bool _showZhanJi)
	{
		int[] handCards = _member.handCards;
		string icon = _member.icon;
		long winJetton = _member.winJetton;
		int iChairId = _member.iChairId;
		bool bIsSet = _member.bIsSet;
		bool bIsPlay = _member.bIsPlay;
		Debug.LogError("SetNickName;" + _member.name);
		SetNikeName(_member.name);
		setPlayerMoney(winJetton);
		if (!bIsSet)
		{
			return;
		}
		grayHandCardHead(false);
		if (null != mPlayerChip)
		{
			mPlayerChip.Init();
		}
		setCardTypeAndFee(string.Empty);
		if (_member.feeJetton > 0)
		{
			setCardTypeAndFee(RenteZo<LocManager>.GetInstance().GetText(GeneralTextId.KEY_GAME4_FEE).Replace("{MONEY}", _member.feeJetton.ToString()));
		}
		mPlayerResult.ShowResult(winJetton > 0);
		int iconIndex = 0;
		if (icon != null && icon.Length != 0)
		{
			iconIndex = int.Parse(icon);
		}
		mHeadImage.sprite = UIManager.GetHeadIconSprite(iconIndex);
		if (null != mZhangJiaImage)
		{
			mZhangJiaImage.gameObject.SetActive(_showZhanJi);
		}
		mTimeCutdown.gameObject.SetActive(false);
		if (_member.betState == 1)
		{
			for (int i = 0; i < mUnOpenPokerArray.Length; i++)
			{
				mUnOpenPokerArray[i].gameObject.SetActive(false);
			}
			grayHandCardHead(true);
			if (null != mPlayerChip)
			{
				mPlayerChip.ShowStateFold(pokerenum.FOLD);
			}
		}
		else if (bIsPlay)
		{
			for (int j = 0; j < mUnOpenPokerArray.Length; j++)
			{
				bool hasCard = j < handCards.Length;
				if (hasCard)
				{
					mUnOpenPokerArray[j].sprite = UIGame6Root.GetCardSprite(handCards[j]);
				}
				mUnOpenPokerArray[j].gameObject.SetActive(hasCard);
			}
		}
		else
		{
			for (int k = 0; k < mUnOpenPokerArray.Length; k++)
			{
				mUnOpenPokerArray[k].gameObject.SetActive(false);
			}
			grayHandCardHead(true);
		}
	}

	public void ShowOtherPoker_net(int[] nTypeArray, bool isShowOpenCardMask)
	{
		for (int i = 0; i < mOpenPokerArray.Length; i++)
		{
			mOpenPokerArray[i].gameObject.SetActive(false);
		}
		for (int j = 0; j < mUnOpenPokerArray.Length; j++)
		{
			if (j < nTypeArray.Length)
			{
				mUnOpenPokerArray[j].sprite = UIGame6Root.GetCardSprite(nTypeArray[j]);
			}
			mUnOpenPokerArray[j].gameObject.SetActive(true);
		}
		playOpenCardAnimation();
		mCardTypeAndFeeShowTime = -1f;
		if (null != mCardTypeAndFee)
		{
			mCardTypeAndFee.text = string.Empty;
		}
	}

	public void SetCardTypeAndFee_net(string showStr, float time = -1f)
	{
		if (0f < time)
		{
			mCardTypeAndFeeShowStr = showStr;
			mCardTypeAndFeeShowTime = Time.time + time;
		}
		else
		{
			mCardTypeAndFee.text = showStr;
			mCardTypeAndFeeShowTime = -1f;
		}
	}

	/// <summary>
	/// Same steps as the two-argument setPlayerMoney.
	/// </summary>
	public void SetPlayerMoney_net(long money, bool showAllIn)
	{
		if (mRoomMember != null)
		{
			mRoomMember.jetton = money;
		}
		if (null == mChipsText)
		{
			return;
		}
		setPlayerMoney(money);
		if (showAllIn && money == 0)
		{
			mChipsText.text = RenteZo<LocManager>.GetInstance().GetText(GeneralTextId.KEY_GAME4_USER_GOLD_ALLIN);
			showPlayerMoney();
			mHeadImage.transform.Find("touxiang").gameObject.SetActive(true);
		}
	}

	/// <summary>
	/// Label-only update, like the single-argument setPlayerMoney.
	/// </summary>
	public void SetPlayerMoney_net(long chips)
	{
		mChipsText.text = NumberFormatter.Format(chips);
		showPlayerMoney();
	}

	public UIGame4SendCardAnimation GetSendCardAnimation()
	{
		return mSendCardAnimation;
	}

	/// <summary>
	/// Same reset as CleanAllCard. The wait text is hidden through showUnOpenCardMask, which
	/// toggles the same object.
	/// </summary>
	public void CleanAllCard_net()
	{
		if (null != mAnimator)
		{
			mAnimator.enabled = false;
		}
		Sprite cardBack = Resources.Load("Poker/card_back", typeof(Sprite)) as Sprite;
		for (int i = 0; i < mOpenPokerArray.Length; i++)
		{
			mOpenPokerArray[i].sprite = cardBack;
			mOpenPokerArray[i].gameObject.SetActive(false);
			mOpenPokerArray[i].color = mColorCardWhite;
		}
		mCardTypeAndFeeShowTime = -1f;
		if (null != mCardTypeAndFee)
		{
			mCardTypeAndFee.text = string.Empty;
		}
		for (int j = 0; j < mUnOpenPokerArray.Length; j++)
		{
			mUnOpenPokerArray[j].sprite = cardBack;
			mUnOpenPokerArray[j].gameObject.SetActive(false);
			mUnOpenPokerArray[j].color = mColorCardWhite;
			mUnOpenPokerArray[j].transform.Find("SelectPoker").gameObject.SetActive(false);
		}
		for (int k = 0; k < mOpenPokerMaskArray.Length; k++)
		{
			mOpenPokerMaskArray[k].sprite = cardBack;
			mOpenPokerMaskArray[k].gameObject.SetActive(false);
		}
		if (null != mHandCardRoot)
		{
			mHandCardRoot.GetComponent<Animator>().enabled = false;
		}
		mSendCardAnimation.stopAnimation();
		grayHandCardHead(false);
		showUnOpenCardMask(false);
		mHeadImage.transform.Find("touxiang").gameObject.SetActive(false);
		if (null != mPlayerChip)
		{
			mPlayerChip.Init();
		}
	}

	public void InitPlayerPoker()
	{
	}

	/// <summary>
	/// Same as PlayGetChipAnimation.
	/// </summary>
	public void PlayGetChipAnimation_net(long _chipValue, long _viceFactor, long feecoins)
	{
		if (null != mGetChipsAnimation)
		{
			mGetChipsAnimation.Play(_chipValue, _viceFactor, this);
		}
		string feeText = RenteZo<LocManager>.GetInstance().GetText(GeneralTextId.KEY_GAME4_FEE).Replace("{MONEY}", feecoins.ToString());
		setCardTypeAndFee(feeText, 1.5f);
	}

	public void HideSelfChips()
	{
		if (null != mPlayerChip)
		{
			mPlayerChip.HideSelf();
		}
	}

	public void SetNikeName_net(string name)
	{
		mNickName.fontSize = 24;
		mNickName.text = name;
		if (mNickName.preferredWidth > 150f)
		{
			mNickName.fontSize = 20;
		}
	}

	/// <summary>
	/// Same as showHandCard.
	/// </summary>
	public void ShowHandCard_net(float di = 0f)
	{
		Debug.LogError("showHandCard");
		for (int i = 0; i < mUnOpenPokerArray.Length; i++)
		{
			mUnOpenPokerArray[i].gameObject.SetActive(true);
		}
		for (int j = 0; j < mOpenPokerMaskArray.Length; j++)
		{
			mOpenPokerMaskArray[j].gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Shows the countdown with the given time and sector count.
	/// </summary>
	public void ShowCountdownBg_net(int time, int sectorCount)
	{
		if (null != mTimeCutdown)
		{
			mTimeCutdown.ShowCutdown(time, sectorCount);
		}
	}

	public void AddPlayerEndPotCmpResShowWinText_net(PotCmpRes info)
	{
		if (null != mPlayerResult)
		{
			mPlayerResult.ShowResult(info.winNoticeType);
		}
	}

	/// <summary>
	/// Grays only the unopened slots, leaving the head and the open slots unchanged, which is the
	/// reverse of what ShowUnOpenPokerGray grays.
	/// </summary>
	public void GrayUnOpenPoker()
	{
		for (int i = 0; i < mUnOpenPokerArray.Length; i++)
		{
			mUnOpenPokerArray[i].color = mColorCardGray;
		}
	}

	public void GrayUnOpenPoker_net()
	{
		for (int i = 0; i < mUnOpenPokerArray.Length; i++)
		{
			mUnOpenPokerArray[i].color = mColorCardGray;
		}
	}
}
