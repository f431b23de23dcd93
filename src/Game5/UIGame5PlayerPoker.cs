/*
 * Drives one seat's view in a tile game. It draws the seat's tiles from two-digit values (tens
 * digit on the upper half, ones digit on the lower half), along with the name, chips, dealer
 * marker and timer, and runs the coroutine and tween sequences that deal, sort, peek at and reveal
 * the fourth tile. The hand is held twice: mHandCardFromServer in the order the server sent it,
 * and mCurHandCard in display order, which is shuffled for the local player. SortPokerCard then
 * slides the displayed tiles into server order. The enCurHandleType phase (cuopai, paizhuozi,
 * temp) is shared by the peek coroutine, the click handler and ResetCardState, which only tears
 * down when the phase is not temp. CmpPoint has to run before ResetPokerNum, and SetTableLayout
 * with 5 or 7 seats before the reveal coroutine, because each reads state the other writes.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using System;
using PlayerOpState = Game5.PokerActionType;

namespace Game5
{
    public class UIGame5PlayerPoker : MonoBehaviour
    {
        /// <summary>
        /// Equal RGB components give gray tints: a mid gray for dimmed tiles and a darker one for
        /// the head image. mColorCardWhite restores the untinted look for both.
        /// </summary>
        private Color mColorCardGray = new Color(125 / 255.0f, 125 / 255.0f, 125 / 255.0f, 1);
        private Color mColorCardWhite = new Color(1, 1, 1, 1);
        private Color mColorHeadGray = new Color(80 / 255.0f, 80 / 255.0f, 80 / 255.0f, 1);

        /// <summary>
        /// When set, SetTableLayout positions the hidden-tile row and the point labels with
        /// anchoredPosition and wider spacing (133 and 270 per slot) instead of localPosition with
        /// 100 and 190.
        /// </summary>
        [SerializeField]
        private bool mNeedToBig = false;
        [SerializeField]
        private Image mHeadImage;
        [SerializeField]
        private Text mNickName;
        [SerializeField]
        private Text mCardTypeAndFee;
        [SerializeField]
        private Image mZhangJiaImage;
        [SerializeField]
        private GameObject mWaitText;
        [SerializeField]
        private Text mChipsText;
        [SerializeField]
        private UIGame5PlayerTimeCutdown mTimeCutdown;
        [SerializeField]
        private GameObject mHandCardRoot;
        /// <summary>
        /// The open-tile, hidden-tile and mask arrays are indexed together by slot, and slot 3 is
        /// addressed directly, so each is expected to have at least four entries. Every tile image
        /// needs PokerUp, PokerDown and FrontLine children for SetOpenCard to fill.
        /// </summary>
        [SerializeField]
        private Image[] mOpenPokerArray;
        /// <summary>
        /// Each hidden-tile image also carries a SelectPoker child, which SetOpenCardGray turns on
        /// and Init turns off.
        /// </summary>
        [SerializeField]
        private Image[] mUnOpenPokerArray;
        [SerializeField]
        private Image[] mOpenPokerMaskArray;
        [SerializeField]
        private Button mHeadButton;
        [SerializeField]
        private UIGame5PlayerResult mPlayerResult;
        /// <summary>
        /// Index 0 plays the dominokaipai state in _Co_Fanpai; index 1 plays enAnimationType names
        /// in the closing coroutine and is switched off by ResetCardState.
        /// </summary>
        [SerializeField]
        private Animator[] mAnimator;
        [SerializeField]
        private UIGame5PlayerChip mPlayerChip;
        [SerializeField]
        private UIGame5GetChipsAnimation mGetChipsAnimation;
        [SerializeField]
        private UIGame5SendCardAnimation mSendCardAnimation;
        /// <summary>
        /// Two labels: [0] shows the sum of the first two tiles and [1] the sum of the rest. The
        /// code shows or hides each label's parent object, not the Text itself.
        /// </summary>
        [SerializeField]
        private Text[] mCardPointText;

        /// <summary>
        /// Set only by the ClientProto.RoomMember overload of SetRoomMember. For a seat filled from
        /// hisMemberInfo it stays null, so GetMemberID returns empty and GetTestMemberMoney returns
        /// 0.
        /// </summary>
        private ClientProto.RoomMember mRoomMember;

        /// <summary>
        /// Text waiting to be written into mCardTypeAndFee by Update once mCardTypeAndFeeShowTime
        /// has passed.
        /// </summary>
        private string mCardTypeAndFeeShowStr = string.Empty;

        /// <summary>
        /// Card-type text of the last full hand, computed when the fourth tile settles or in
        /// OpenPokerFifth, and passed to mPlayerResult by SetResult.
        /// </summary>
        private string mSpecialWinText = string.Empty;

        /// <summary>
        /// Coroutine handles are kept so ResetCardState, OnSetCP, Init, OnDisable and OnDestroy can
        /// stop a sequence part way through.
        /// </summary>
        private Coroutine mFanpaiCor;
        private Coroutine mCheckCardCor;
        private Coroutine mClosingCardCor;
        private Coroutine mPaizhuoziCor;
        private Coroutine mCuopaiCor;

        /// <summary>
        /// Time.time at which the pending text is written; any non-positive value, normally -1,
        /// means nothing is pending.
        /// </summary>
        private float mCardTypeAndFeeShowTime = -1f;

        private bool mIsCuoPai = false;
        private bool mIsPaizhuozi = false;
        /// <summary>
        /// Set true when the fourth tile's peek or reveal begins, and back to false by
        /// ResetCardState.
        /// </summary>
        private bool mIsShowFourthCard = false;

        /// <summary>
        /// Realtime of the previous click on the big tile. OnGetNextEvent compares it with the
        /// current click to detect a double click.
        /// </summary>
        private float mOnclickTimeFirst;
        private float mOnclickTimeSecond;
        /// <summary>
        /// Phase of the fourth-tile sequence. Its default is cuopai, the first enum member, so the
        /// first ResetCardState after creation runs its full body.
        /// </summary>
        private enHandle enCurHandleType;
        /// <summary>
        /// True for the local player's own hand. Only then are tile origins recorded and restored,
        /// the first three tiles shuffled and the peek coroutine started. It is set in Awake from
        /// the object name and can be overridden by SetIsSelfHand.
        /// </summary>
        private bool mIsPlayer;
        /// <summary>
        /// Set by SetTableLayout for 5 or 7 seats: the revealed tile's start anchor and the start
        /// and end of the particle flight. _Co_PaizhuoziAnimation reads all three.
        /// </summary>
        private Transform mCurSpCardTf;
        private Transform mRpStartTf;
        private Transform mRpEndTf;
        /// <summary>
        /// Chips the seat put in this turn. PlayerAction and ReCacioInstantPot write it,
        /// ClearPlayerAction zeroes it, and the chip long-show calls read it.
        /// </summary>
        private long curIChips;
        /// <summary>
        /// Tweens that slide hand tiles while sorting; they are killed before a new deal and on
        /// reset.
        /// </summary>
        private List<Tweener> mTweeners;
        /// <summary>
        /// Move and rotate tweens that fly the revealed tile to open slot 3. ResetCardState kills
        /// them if the reveal is interrupted, and they null themselves on completion.
        /// </summary>
        private Tweener[] mFlyCardTween;
        /// <summary>
        /// 测试
        /// </summary>
        public bool isTest = false;

        public int testChips;

        public float testStartTime = -1f;

        [SerializeField]
        private List<int> mCurHandCard;
        /// <summary>
        /// Local positions of the four hidden-tile slots, captured in OnEnable for the local
        /// player. Sorting slides tiles between these points, and several methods snap tiles back
        /// onto them.
        /// </summary>
        [SerializeField]
        private Vector3[] mOriginCardPostion;
        /// <summary>
        /// The hand exactly as the server sent it. Sorting moves the displayed tiles into this
        /// order, and the card-type text and ResetCard use it.
        /// </summary>
        [SerializeField]
        private List<int> mHandCardFromServer;

        /// <summary>
        /// Index within the incoming hand of the tile SetFourthCard appended, or -1 when none was
        /// appended.
        /// </summary>
        [SerializeField]
        private int mExternCardIndex = -1;

        [SerializeField]
        private GameObject mCuopaiGo;
        [SerializeField]
        private GameObject mPaizhuoziGo;
        [SerializeField]
        private GameObject mBigCardGo;
        [SerializeField]
        private GameObject mFourthCard;
        [SerializeField]
        private GameObject mCuopai2D;
        [SerializeField]
        private GameObject mDragCard;
        [SerializeField]
        private GameObject mHand2D;
        [SerializeField]
        private GameObject mThumb2D;
        [SerializeField]
        private GameObject mPsRootGo;

        /// <summary>
        /// Scale put back on mFourthCard before it is shown and when Init hides it.
        /// </summary>
        private Vector3 mFourthCardScale = new Vector3(1f, 1f, 1f);
        [SerializeField]
        private Vector3 mBigCardOriginPostion;
        [SerializeField]
        private Transform[] mCuopaiFromTrans;
        [SerializeField]
        private Transform[] mCuopaiToTrans;
        [SerializeField]
        private Transform[] mStartTf;
        [SerializeField]
        private Transform[] mEndTf;

        [SerializeField]
        private Transform mSurpriseCardPtn5;
        [SerializeField]
        private Transform mSurpriseCardPtn7;
        [SerializeField]
        private Image mSurpriseCardImg;

        /// <summary>
        /// cuopai is the peek phase, where a double click on the big tile requests the reveal;
        /// paizhuozi is the phase where a single click does so and the reveal runs; temp is idle,
        /// and ResetCardState skips everything while in it.
        /// </summary>
        private enum enHandle
        {
            cuopai,
            paizhuozi,
            temp
        }


        /// <summary>
        /// Mirrors OnEnable: the head listener added there is removed here so a re-enable does not
        /// register it twice. Running coroutines are stopped and tile lists emptied so a re-enabled
        /// seat starts without a hand.
        /// </summary>
        private void OnDisable()
        {
            if (mHeadButton != null)
                mHeadButton.onClick.RemoveListener(OnClickHead);
            mCurHandCard.Clear();
            mHandCardFromServer.Clear();
            mTweeners.Clear();
            if (mCheckCardCor != null)
            {
                StopCoroutine(mCheckCardCor);
                mCheckCardCor = null;
            }
            if (mClosingCardCor != null)
            {
                StopCoroutine(mClosingCardCor);
                mClosingCardCor = null;
            }
            if (mPaizhuoziCor != null)
            {
                StopCoroutine(mPaizhuoziCor);
                mPaizhuoziCor = null;
            }
            if (mFanpaiCor != null)
            {
                StopCoroutine(mFanpaiCor);
                mFanpaiCor = null;
            }
            if (mCuopaiGo != null && mCuopaiGo.activeSelf)
            {
                mCuopaiGo.SetActive(false);
            }
            if (mBigCardGo != null && mBigCardGo.activeSelf)
            {
                mBigCardGo.SetActive(false);
            }
        }

        private void Awake()
        {
            // The lists are created here, not at declaration, and later methods assume they exist
            // until OnDestroy nulls them. Four origin slots are reserved, one per hidden tile.
            mCurHandCard = new List<int>();
            mHandCardFromServer = new List<int>();
            mOriginCardPostion = new Vector3[4];
            mTweeners = new List<Tweener>();
            // An object named "PokerGame" is treated as the local player's hand; SetIsSelfHand can
            // change this later.
            if (this.transform.name == "PokerGame")
            {
                mIsPlayer = true;
            }
            if (mFourthCard != null)
            {
                // Remember where mFourthCard sits so it can be put back after the peek moves or
                // scales it.
                mBigCardOriginPostion = mFourthCard.transform.localPosition;
            }
        }

        private void OnDestroy()
        {
            // Stops coroutines and drops the references this component holds; the referenced Unity
            // objects are not destroyed here.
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
            mPlayerChip = null;
            mGetChipsAnimation = null;
            mCuopai2D = null;
            if (mCurHandCard != null)
            {
                mCurHandCard.Clear();
                mCurHandCard = null;
            }
            if (mHandCardFromServer != null)
            {
                mHandCardFromServer.Clear();
                mHandCardFromServer = null;
            }
            mOriginCardPostion = null;
            if (mCheckCardCor != null)
            {
                StopCoroutine(mCheckCardCor);
                mCheckCardCor = null;
            }
            if (mClosingCardCor != null)
            {
                StopCoroutine(mClosingCardCor);
                mClosingCardCor = null;
            }
            if (mPaizhuoziCor != null)
            {
                StopCoroutine(mPaizhuoziCor);
                mPaizhuoziCor = null;
            }
            if (mFanpaiCor != null)
            {
                StopCoroutine(mFanpaiCor);
                mFanpaiCor = null;
            }
            if (mCuopaiGo != null && mCuopaiGo.activeSelf)
            {
                mCuopaiGo.SetActive(false);
                mCuopaiGo = null;
            }
            if (mBigCardGo != null && mBigCardGo.activeSelf)
            {
                mBigCardGo.SetActive(false);
                mBigCardGo = null;
            }
            if (mTweeners.Count != 0)
            {
                mTweeners.Clear();
            }
            mTweeners = null;
            mCuopaiToTrans = null;
            mCuopaiFromTrans = null;
            mRpStartTf = null;
            mRpEndTf = null;
        }

        public string nickName;
        public void SetNickName(string nickName)
        {
            if (mNickName == null)
            {
                return;
            }
            // The font size is set to 24 before measuring because preferredWidth depends on the
            // current size. A name wider than 150 units at 24 drops to 20.
            mNickName.fontSize = 24;
            mNickName.text = nickName;
            if(mNickName.preferredWidth > 150)
            {
                mNickName.fontSize = 20;
            }
            this.nickName = nickName;
        }

        private void Update()
        {
            // Writes the deferred card-type text. Example: ShowCardType("x", 2f) at Time.time 10
            // stores 12, and the first frame after 12 shows "x" and resets the timer to -1.
            if (mCardTypeAndFeeShowTime > 0 && Time.time > mCardTypeAndFeeShowTime)
            {
                
                mCardTypeAndFeeShowTime = -1f;
                mCardTypeAndFee.text = mCardTypeAndFeeShowStr;
            }


        }

        private void OnEnable()
        {
            if (mHeadButton != null)
                mHeadButton.onClick.AddListener(OnClickHead);
            mIsPaizhuozi = false;
            // Captured on every enable, only for the local player. SetOpenCard, SendCard,
            // SetHandCards and Init snap the hidden tiles back to these points.
            for (int i = 0; i < mUnOpenPokerArray.Length && mIsPlayer; ++i)
            {
                mOriginCardPostion[i] = mUnOpenPokerArray[i].transform.localPosition;
            }
        }

        /// <summary>
        /// Toggles the profile page. A click while the Game5 profile page is on top hides it;
        /// otherwise the page is opened and every UIGame5ProfilePage under it is given mRoomMember.
        /// </summary>
        private void OnClickHead()
        {
            RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(DominoSoundId.DOMINO_CLICK));
            // Only the file-name part of ProfilePagePath_G5 is compared with the top page's name.
            if (UIManager.GetTopPageName().Equals(System.IO.Path.GetFileName(UIManager.ProfilePagePath_G5)))
            {
                GameObject page = UIManager.GetTopPage();
                if (page != null)
                {
                    UIGame5ProfilePage profilePage = page.GetComponent<UIGame5ProfilePage>();
                    if (profilePage != null)
                    {
                        profilePage.HidePanel();
                    }
                }
            }
            else
            {
                GameObject page = UIManager.ShowPage(UIManager.ProfilePagePath_G5, false);
                if (page != null)
                {
                    UIGame5ProfilePage[] profilePages = page.GetComponentsInChildren<UIGame5ProfilePage>();
                    if (profilePages != null)
                    {
                        foreach (UIGame5ProfilePage profilePage in profilePages)
                        {
                            if (profilePage != null)
                            {
                                profilePage.ShowPanel(mRoomMember);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Label 0 appears once there are at least two tiles, label 1 once there are three or more,
        /// and active false hides both whatever the count. The texts come from mNewPoint, so
        /// CmpPoint must run first. Example: count 2 shows only label 0; count 3 or 4 shows both.
        /// </summary>
        public void ResetPokerNum(bool active, int count)
        {
            mCardPointText[0].transform.parent.gameObject.SetActive(count >= 2 ? active : false);
            mCardPointText[1].transform.parent.gameObject.SetActive(count > 2 ? active : false);
            if (!active)
                return;
            mCardPointText[0].text = mNewPoint[0].ToString();
            mCardPointText[1].text = mNewPoint[1].ToString();

            // A sum of 9 gets its own color; every other sum is white.
            mCardPointText[0].color =  mNewPoint[0] == 9 ? new Color(250 / 255.0f, 195 / 255.0f, 48 / 255.0f, 1) : Color.white;
            mCardPointText[1].color = mNewPoint[1] == 9 ? new Color(250 / 255.0f, 195 / 255.0f, 48 / 255.0f, 1) : Color.white;
        }

        public void ShowPokerNum()
        {
            if (mHandCardFromServer != null)
            {
                // The server hand's length serves as the tile count.
                ResetPokerNum(true, mHandCardFromServer.Count);
            }
        }

        #region SetInfo,OpenCard,SetResult

        public void OpenChangjiaCard(int a = -1)
        {
            // The default -1 leaves open slot 3 unchanged; any other value is painted face up on
            // it.
            if (a != -1)
            {
                SetOpenCard(mOpenPokerArray[3], a);
            }
        }

        public void ShowCardType(string show, float duration = -1f)
        {
            if (mCardTypeAndFee == null)
                return;

            // A positive duration is a delay, not a display time: the text appears once duration
            // seconds have passed, written by Update. A non-positive duration writes at once and
            // cancels any text still pending.
            if (duration > 0)
            {
                mCardTypeAndFeeShowStr = show;
                mCardTypeAndFeeShowTime = Time.time + duration;
            }
            else
            {
                mCardTypeAndFee.text = show;
                mCardTypeAndFeeShowTime = -1f;
            }
        }


        public void HideShowCard()
        {
            // The displayed tiles are painted face up on the hidden slots before both hand lists
            // are cleared. Then the head and every open slot are dimmed.
            if (mCurHandCard.Count > 0)
            {
                for (int i = 0; i < mCurHandCard.Count; ++i)
                {
                    SetOpenCard(mUnOpenPokerArray[i], mCurHandCard[i]);
                }
            }
            mHandCardFromServer.Clear();
            mCurHandCard.Clear();
            SetHeadImgGray(true);
            for (int i = 0; i < mOpenPokerArray.Length; ++i)
            {
                mOpenPokerArray[i].color = mColorCardGray;
            }
        }

        public void SetUnOpenCardGray()
        {
            for (int i = 0; i < mUnOpenPokerArray.Length; i++)
            {
                mUnOpenPokerArray[i].color = mColorCardGray;
            }
        }


        /// <summary>
        /// For each hidden slot i, the tile stays white when member.holeCards[i] appears anywhere
        /// in member.cardList, and is grayed otherwise. Matching is by value, so tiles with equal
        /// values all match. holeCards needs at least as many entries as there are hidden slots.
        /// </summary>
        public void SetOpenCardGray(DominoProto.CmpPlayer member, int[] pars)
        {

            int[] Br = member.cardList;

            for (int i = 0; i < mUnOpenPokerArray.Length; i++)
            {
                int ind = -1;
                for (int j = 0; j < Br.Length; j++)
                {
                    if (Br[j] == member.holeCards[i])
                    {
                        ind = i;
                        break;
                    }
                }

                if (ind == -1)
                {
                    mUnOpenPokerArray[i].color = mColorCardGray;
                }
                else
                {
                    mUnOpenPokerArray[i].color = mColorCardWhite;
                }
            }
            // Second pass: every slot whose hole tile is listed in pars gets its SelectPoker child
            // turned on. No marks are turned off here; Init does that.
            for (int i = 0; i < mUnOpenPokerArray.Length; i++)
            {
                int ind = -1;
                for (int j = 0; j < pars.Length; j++)
                {
                    if (pars[j] == member.holeCards[i])
                    {
                        ind = i;
                        break;
                    }
                }
                if (ind >= 0)
                {
                    Transform selectTrans = mUnOpenPokerArray[i].transform.Find("SelectPoker");
                    selectTrans.gameObject.SetActive(true);
                }
            }
        }

        public Tween SetZhangjiaActive(bool a, Transform dealer, bool ispan = false)
        {
            // Shows the marker and tweens it from the dealer's position to its resting point,
            // returning the tween so a caller can wait on it or chain it. Hiding returns null.
            // ispan picks a 0.1 s move instead of 0.6 s.
            if (a)
            {
                mZhangJiaImage.gameObject.SetActive(true);
                // Vector3.zero marks mInitPos as unset; the first show sets it to (-53, -104, 0),
                // the same point the completion callbacks snap to.
                if (mInitPos == Vector3.zero)
                {
                    mInitPos = new Vector3(-53, -104f, 0);
                }
                if (dealer != null)
                {
                    // The dealer's world position is converted with
                    // transform.parent.InverseTransformPoint before being used as the marker's
                    // local position.
                    mZhangJiaImage.transform.localPosition = transform.parent.InverseTransformPoint(dealer.position);
                }
                else
                {
                    // Without a dealer the marker starts at its resting point, so the tween moves
                    // nothing.
                    mZhangJiaImage.transform.localPosition = new Vector3(-53, -104f);
                }
                if (ispan)
                {
                    return mZhangJiaImage.transform.DOLocalMove(mInitPos, 0.1f).OnComplete(ZhangJiaPos);
                }
                else
                {
                    return mZhangJiaImage.transform.DOLocalMove(mInitPos, 0.6f).OnComplete(SetZJPos);
                }
            }
            else
            {
                mZhangJiaImage.gameObject.SetActive(false);
                return null;
            }
        }

        private void ZhangJiaPos()
        {
            // Both completion callbacks snap the marker to the same resting point in case the
            // tween stopped short.
            mZhangJiaImage.transform.localPosition = new Vector3(-53f, -104f);
        }

        private void SetZJPos()
        {
            mZhangJiaImage.transform.localPosition = new Vector3(-53f, -104f);
        }

        public void HideZhangjia()
        {
            if (mZhangJiaImage != null)
            {
                mZhangJiaImage.gameObject.SetActive(false);
            }
        }

        public Transform GetZhangjiaTransform()
        {
            // Returns null while the marker is hidden, so callers can test whether this seat shows
            // it.
            if (mZhangJiaImage.gameObject.activeSelf)
            {
                return mZhangJiaImage.transform;
            }
            return null;
        }

        /// <summary>
        /// Value of the tile SetFourthCard appended; -1 after Init. The peek coroutine paints it on
        /// mCuopai2D's card and on mFourthCard.
        /// </summary>
        private int mFourthCardCount = -1;

        private Vector3 mInitPos = Vector3.zero;

        //播放翻牌动画
        public void PlayFanpaiAnimation()
        {
            // The handle is kept so Init, OnDisable and OnDestroy can stop the reveal before it
            // shows the hidden tiles.
            mFanpaiCor = StartCoroutine(_Co_Fanpai());
        }


        #endregion

        #region Game Life

        public void Init()
        {
            // Prepares the seat for a new round. ResetCardState runs before the hand lists are
            // cleared, so it still sees the previous hand, and the visuals are then reset to
            // backs.
            if (mSurpriseCardImg != null)
            {
                mSurpriseCardImg.gameObject.SetActive(false);
            }
            for (int i = 0; i < mAnimator.Length; i++)
            {
                if (mAnimator[i] != null)
                    mAnimator[i].enabled = false;
            }
            if (mTweeners != null)
            {
                // Sort tweens are killed (completed) and dropped only for the local player's hand.
                for (int i = 0; i < mTweeners.Count && mIsPlayer; ++i)
                {
                    if (mTweeners[i] != null)
                    {
                        if (mTweeners[i].IsPlaying())
                        {
                            mTweeners[i].Kill(true);
                        }
                        mTweeners[i] = null;
                    }
                }
            }
            ResetCardState();
            mHandCardFromServer.Clear();
            mCurHandCard.Clear();
            if (mFanpaiCor != null)
            {
                StopCoroutine(mFanpaiCor);
                mFanpaiCor = null;
            }
            if (mCuopaiGo != null && mCuopaiGo.activeSelf)
            {
                mCuopaiGo.SetActive(false);
            }
            mFourthCardCount = -1;
            // Sprite 0 is the face-down image. ResetCardState later compares open slot 3's sprite
            // with it to tell whether a face was painted there.
            Sprite back = UIGame5Root.GetInstance().GetHolderCardSprite(0);
            for (int i = 0; i < mOpenPokerArray.Length; ++i)
            {
                mOpenPokerArray[i].sprite = back;
                mOpenPokerArray[i].gameObject.SetActive(false);
                mOpenPokerArray[i].color = mColorCardWhite;
            }
            // The three child images of open slot 3 are switched off so a face painted in an
            // earlier round does not show over the back.
            mOpenPokerArray[3].transform.GetChild(0).GetComponent<Image>().enabled = false;
            mOpenPokerArray[3].transform.GetChild(1).GetComponent<Image>().enabled = false;
            mOpenPokerArray[3].transform.GetChild(2).GetComponent<Image>().enabled = false;
            mCardTypeAndFeeShowTime = -1;
            if (mCardTypeAndFee != null)
            {
                mCardTypeAndFee.text = string.Empty;
            }
            // Both point labels are hidden, since a count of 0 fails both tests in ResetPokerNum.
            ResetPokerNum(false, 0);
            for (int i = 0; i < mUnOpenPokerArray.Length; ++i)
            {
                mUnOpenPokerArray[i].sprite = back;
                mUnOpenPokerArray[i].gameObject.SetActive(false);
                mUnOpenPokerArray[i].color = mColorCardWhite;
                // Clears the SelectPoker marks set by SetOpenCardGray.
                Transform selectTrans = mUnOpenPokerArray[i].transform.Find("SelectPoker");
                selectTrans.gameObject.SetActive(false);
            }
            for (int i = 0; i < mOpenPokerMaskArray.Length; ++i)
            {
                mOpenPokerMaskArray[i].sprite = back;
                mOpenPokerMaskArray[i].gameObject.SetActive(false);
            }
            if (mHandCardRoot != null)
            {
                Animator animator = mHandCardRoot.GetComponent<Animator>();
                if (animator != null)
                {
                    animator.enabled = false;
                }
            }
            mSendCardAnimation.Init();
            SetHeadImgGray(false);
            SetWaitState(false);

            // Hides the touxiang child that SetPotValue turns on for an all-in seat.
            mHeadImage.transform.Find("touxiang").gameObject.SetActive(false);

            if (mPlayerChip != null)
            {
                mPlayerChip.Init(true);
            }
            // For the local player, hidden tiles moved by sorting go back to their recorded slots.
            for (int i = 0; i < mUnOpenPokerArray.Length && mIsPlayer; ++i)
            {
                mUnOpenPokerArray[i].transform.localPosition = mOriginCardPostion[i];
            }
            // mFourthCard is returned to its Awake position and base scale only if it was showing.
            if (mFourthCard != null && mFourthCard.activeSelf)
            {
                mFourthCard.SetActive(false);
                mFourthCard.transform.localPosition = mBigCardOriginPostion;
                mFourthCard.transform.localScale = mFourthCardScale;
            }
            mIsPaizhuozi = false;
        }

        public void HideAllInIcon()
        {
            mHeadImage.transform.Find("touxiang").gameObject.SetActive(false);
        }

        public void ResetRound()
        {
        }

        public int GetHandCardCount()
        {
            if (mHandCardFromServer == null)
                return 0;
            return mHandCardFromServer.Count;
        }

        public void OnCuopai()
        {
            // Forcing the phase away from temp makes ResetCardState run its body even when idle.
            // SortPokerCard's last tween calls this once sorting ends.
            enCurHandleType = enHandle.cuopai;
            ResetCardState();
        }

        public void ResetCardState()
        {
            // Tears down whatever fourth-tile sequence is in progress: animators, sort tweens,
            // coroutines, the peek and big-tile objects, the flying reveal and the particles.
            // Nothing happens while the phase is temp.
            if (enCurHandleType != enHandle.temp)
            {
                for (int i = 0; i < mAnimator.Length; i++)
                {
                    if (mAnimator[i] != null)
                        mAnimator[i].enabled = false;
                }
                if (mTweeners != null)
                {
                    for (int i = 0; i < mTweeners.Count && mIsPlayer; ++i)
                    {
                        if (mTweeners[i] != null)
                        {
                            if (mTweeners[i].IsPlaying())
                            {
                                mTweeners[i].Kill(true);
                            }
                            mTweeners[i] = null;
                        }
                    }
                }
                for (int i = 0; mTweeners != null && i < mTweeners.Count; ++i)
                {
                    mTweeners[i].Kill(true);
                }
                mIsShowFourthCard = false;

                if (mCheckCardCor != null)
                {
                    StopCoroutine(mCheckCardCor);
                    mCheckCardCor = null;
                }
                if (mClosingCardCor != null)
                {
                    StopCoroutine(mClosingCardCor);
                    mClosingCardCor = null;
                }
                if (mPaizhuoziCor != null)
                {
                    StopCoroutine(mPaizhuoziCor);
                    mPaizhuoziCor = null;
                }
                // mAnimator[1] drives the closing animation and is only touched when the array has
                // a second entry.
                if (mAnimator != null && mAnimator.Length > 1 && mAnimator[1] != null)
                    mAnimator[1].enabled = false;
                // The phase returns to idle before the objects are hidden, so a later call does
                // nothing until a new sequence sets another phase.
                enCurHandleType = enHandle.temp;
                if (mCuopai2D != null)
                {
                    mCuopai2D.SetActive(false);
                }
                if (mFourthCard != null)
                {
                    mFourthCard.SetActive(false);
                }
                if (mBigCardGo != null)
                {
                    // Drag callbacks are removed and the drag ended before the big tile is hidden,
                    // so no click from it reaches OnGetNextEvent.
                    mBigCardGo.GetComponent<UIGame5DragCard>().RemoveButtonOnCallback();
                    mBigCardGo.GetComponent<UIGame5DragCard>().EndUIGame5DragCard();
                    mBigCardGo.SetActive(false);
                }
                if (mFlyCardTween != null)
                {
                    // Kill(false) leaves the flying tile where it is instead of jumping it to the
                    // end. Open slot 3 is hidden here and may be shown again just below.
                    mFlyCardTween[0].Kill(false);
                    mFlyCardTween[1].Kill(false);
                    if (mOpenPokerArray[3] != null)
                        mOpenPokerArray[3].gameObject.SetActive(false);
                }
                if (mSurpriseCardImg != null)
                {
                    mSurpriseCardImg.gameObject.SetActive(false);
                }
                // Open slot 3 is shown again only when it holds a painted face; SetOpenCard
                // replaces the back sprite 0 with sprite 1, so a different sprite means a tile is
                // there.
                if (mOpenPokerArray.Length == 4 && mOpenPokerArray[3] != null && mOpenPokerArray[3].sprite != UIGame5Root.GetInstance().GetHolderCardSprite(0))
                {
                    mOpenPokerArray[3].gameObject.SetActive(true);
                }
                if (mPsRootGo != null)
                {
                    mPsRootGo.SetActive(false);
                }

                // A four-tile hand is laid out face up again through ResetCard.
                if (mHandCardFromServer != null && mHandCardFromServer.Count == 4)
                {
                    ResetCard();
                }
            }

        }

        #endregion


        public void OnSetCP(bool isPaizhuozi, int showType)
        {
            // Starts the reveal of the fourth tile with face showType. isPaizhuozi true hides the
            // peek objects and runs the reveal that lands the tile in hidden slot 3; otherwise the
            // tile lands in open slot 3. StartCoroutine runs the coroutine up to its first wait,
            // then the phase becomes paizhuozi, and the coroutine sets it back to temp when it
            // finishes.
            mIsShowFourthCard = true;
            // The earlier handles are stopped but not nulled; mPaizhuoziCor is overwritten below.
            if (mPaizhuoziCor != null)
            {
                StopCoroutine(mPaizhuoziCor);
            }
            if (mClosingCardCor != null)
            {
                StopCoroutine(mClosingCardCor);
            }
            if (isPaizhuozi)//拍桌子
            {

                mBigCardGo.SetActive(false);
                mCuopai2D.SetActive(false);
                mFourthCard.SetActive(false);
                mPaizhuoziCor = StartCoroutine(_Co_PaizhuoziAnimation(false, showType));

            }
            else
            {
                mPaizhuoziCor = StartCoroutine(_Co_PaizhuoziAnimation(true, showType));
            }
            enCurHandleType = enHandle.paizhuozi;
        }



        /// <summary>
        /// 获得自己点数
        /// </summary>
        /// <param name="mPointZip"></param>
        public void CmpPoint(int[] mPointZip)
        {
            // Example: [36, 45, 12, 60] gives left 3+6+4+5 = 18 and right 1+2+6+10 = 19, stored as
            // 8 and 9. At least two tiles are expected, and with three tiles the right sum covers
            // only index 2.
            int leftsum = 0, rightsum = 0;
            for (int index = 0; index < 2; index++)
            {
                // pointone is the ones digit and sumone the tens digit. A zero half counts as 10,
                // which leaves the result after % 10 unchanged.
                int pointone = mPointZip[index] % 10;
                int sumone = (mPointZip[index] / 10) % 10;
                leftsum += (sumone == 0) ? 10 : sumone;
                leftsum += (pointone == 0) ? 10 : pointone;
            }
            for (int index = 2; index < mPointZip.Length; index++)
            {
                int pointone = mPointZip[index] % 10;
                int sumone = (mPointZip[index] / 10) % 10;
                rightsum += (sumone == 0) ? 10 : sumone;
                rightsum += (pointone == 0) ? 10 : pointone;
            }
            leftsum %= 10;
            rightsum %= 10;
            mNewPoint[0] = leftsum;
            mNewPoint[1] = rightsum;
        }


        /// <summary>
        /// Seconds. The peek coroutine waits mWaitCuopaiTime - 1 (4 s) while dragging and
        /// mWaitPaizhuoziTime (1 s) before closing. The cuopai reveal waits mWaitSurpriseCardTime -
        /// 1 (1 s) before flying.
        /// </summary>
        private int mWaitCuopaiTime = 5;
        private int mWaitPaizhuoziTime = 1;
        private float mShowCuopaiTime = 1.5f;
        private int mWaitSurpriseCardTime = 2;


        /// <summary>
        /// Animator state that _Co_Fanpai plays on mAnimator[0].
        /// </summary>
        string dominokaipaiAnimationStr = "dominokaipai";
        string disizhangpaiAnimationStr= "disizhangpai";

        string paizhuoziAnimationStr = "Take 001";
        /// <summary>
        /// Sums written by CmpPoint and read by ResetPokerNum: [0] for the first two tiles, [1] for
        /// the rest.
        /// </summary>
        private int[] mNewPoint = new int[2];//存放最新的点数


        private enum enChangjiaCardFanpai
        {
            fanpai,
            disizhangpai
        }

        /// <summary>
        /// The member names double as Animator state names, since the closing coroutine plays
        /// gameStep.ToString() on mAnimator[1].
        /// </summary>
        private enum enAnimationType
        {
            disizhangpai = 1,
            paizhuozi,
            shuaipai,
            disipai
        }

        IEnumerator _Co_Fanpai()
        {
            // Plays the state from its start on layer 0, waits one second, switches the animator
            // off and shows every hidden slot.
            if (mAnimator.Length > 0 && mAnimator[0] != null)
            {
                mAnimator[0].enabled = true;
                mAnimator[0].Play(dominokaipaiAnimationStr, 0, 0);
            }
            yield return new WaitForSeconds(1f);
            if (mAnimator[0] != null)
                mAnimator[0].enabled = false;

            for (int i = 0; i < mUnOpenPokerArray.Length; ++i)
            {
                mUnOpenPokerArray[i].gameObject.SetActive(true);
            }
        }

        //拍桌子动画
        IEnumerator _Co_PaizhuoziAnimation(bool iscuopai, int showType = 0)
        {
            // Reveal of the fourth tile. With iscuopai it takes about 3.5 s (0.3 + 0.1 + 0.3 + 0.8
            // + 1 + 1); without it, about 6.5 s including the 3 s covering the sort.
            RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(DominoSoundId.DOMINO_THROW_CARD));
            if (mPsRootGo != null)
            {
                mPsRootGo.SetActive(false);
            }
            if (mSurpriseCardImg != null)
            {
                mSurpriseCardImg.gameObject.SetActive(false);

                // The tile image starts at mCurSpCardTf, which SetTableLayout sets only for 5 or 7
                // seats.
                mSurpriseCardImg.transform.position = mCurSpCardTf.position;
                mSurpriseCardImg.rectTransform.rotation = Quaternion.Euler(mCurSpCardTf.rotation.eulerAngles);
            }
            
            // Open slot 3 is hidden while its face is painted, so the tile shows complete when it
            // is turned on at the end.
            mOpenPokerArray[3].gameObject.SetActive(false);
            SetOpenCard(mOpenPokerArray[3], showType);

            if (mPsRootGo != null)
            {
                // The particle root moves from mRpStartTf to mRpEndTf in 0.3 s. It starts at 1.5
                // times the end scale's x on all axes and shrinks to the end scale over 0.15 s
                // after the move. Example: end scale 2 starts at 3.
                mPsRootGo.transform.position = mRpStartTf.position;
                mPsRootGo.transform.localRotation = new Quaternion(mRpStartTf.localRotation.eulerAngles.x, 0, 0, 0);
                mPsRootGo.transform.localScale = new Vector3(mRpEndTf.localScale.x * 1.5f, mRpEndTf.localScale.x * 1.5f, mRpEndTf.localScale.x * 1.5f);
                mPsRootGo.gameObject.SetActive(true);
                // Both particle systems are stopped first. Child 1 plays during the flight and
                // child 0 starts on arrival.
                mPsRootGo.transform.GetChild(0).GetComponent<ParticleSystem>().Stop();
                mPsRootGo.transform.GetChild(1).GetComponent<ParticleSystem>().Stop();
                mPsRootGo.transform.GetChild(1).gameObject.SetActive(true);
                mPsRootGo.transform.GetChild(1).GetComponent<ParticleSystem>().Play();
                mPsRootGo.transform.DOMove(mRpEndTf.position, 0.3f);
                mPsRootGo.transform.DOLocalRotate(mRpEndTf.localRotation.eulerAngles, 0.3f);
                mPsRootGo.transform.DOScale(new Vector3(mRpEndTf.localScale.x * 1f, mRpEndTf.localScale.y * 1f, mRpEndTf.localScale.z * 1f), 0.15f).SetDelay(0.3f);
                yield return new WaitForSeconds(0.3f);

                mPsRootGo.transform.GetChild(0).gameObject.SetActive(true);
                mPsRootGo.transform.GetChild(0).GetComponent<ParticleSystem>().Play();

                yield return new WaitForSeconds(0.1f);
                mPsRootGo.transform.GetChild(1).GetComponent<ParticleSystem>().Stop();
                mPsRootGo.transform.GetChild(1).gameObject.SetActive(false);
                if (mSurpriseCardImg != null)
                {
                    // The tile is painted and shown with its child 3 on; the non-cuopai path turns
                    // that child off again before the tile flies.
                    SetOpenCard(mSurpriseCardImg, showType);
                    mSurpriseCardImg.gameObject.SetActive(true);
                    mSurpriseCardImg.transform.GetChild(3).gameObject.SetActive(true);
                }
                mSurpriseCardImg.transform.localScale = new Vector3(1, 1, 1);
                // Every scale target is computed from the scale of 1 just set, because DOScale
                // does not change it immediately. The targets are (0.85, 0.85, 0.7) at 0 s, (1.1,
                // 1.1, 1.2) at 0.1 s, (0.95, 0.95, 0.85) at 0.12 s and (1, 1, 1) at 0 s, with
                // overlapping durations.
                mSurpriseCardImg.transform.DOScale(new Vector3(mSurpriseCardImg.transform.localScale.x * 0.85f, mSurpriseCardImg.transform.localScale.y * 0.85f, mSurpriseCardImg.transform.localScale.z * 0.7f), 0.1f);
                mSurpriseCardImg.transform.DOScale(new Vector3(mSurpriseCardImg.transform.localScale.x * 1.1f, mSurpriseCardImg.transform.localScale.y * 1.1f, mSurpriseCardImg.transform.localScale.z * 1.2f), 0.12f).SetDelay(0.1f);
                mSurpriseCardImg.transform.DOScale(new Vector3(mSurpriseCardImg.transform.localScale.x * 0.95f, mSurpriseCardImg.transform.localScale.y * 0.95f, mSurpriseCardImg.transform.localScale.z * 0.85f), 0.15f).SetDelay(0.12f);
                mSurpriseCardImg.transform.DOScale(new Vector3(mSurpriseCardImg.transform.localScale.x * 1f, mSurpriseCardImg.transform.localScale.y, mSurpriseCardImg.transform.localScale.z), 0.16f);
                yield return new WaitForSeconds(0.3f);

                mPsRootGo.transform.GetChild(0).GetComponent<ParticleSystem>().Stop();
                mPsRootGo.transform.GetChild(0).gameObject.SetActive(false);
            }

            if (!iscuopai)
            {
                // The tile flies onto hidden slot 3, matching its position, scale and rotation
                // over 0.5 s. After 1 s the slot itself is shown, the card-type text is scheduled
                // 2 s later and the tiles are sorted into server order.
                yield return new WaitForSeconds(1f);

                mSurpriseCardImg.transform.GetChild(3).gameObject.SetActive(false);

                mSurpriseCardImg.transform.DOLocalMove(mUnOpenPokerArray[3].transform.localPosition, 0.5f);
                mSurpriseCardImg.transform.DOScale(mUnOpenPokerArray[3].transform.localScale, 0.5f);
                mSurpriseCardImg.transform.DOLocalRotate(mUnOpenPokerArray[3].transform.localRotation.eulerAngles, 0.5f);

                yield return new WaitForSeconds(1f);

                if (mBigCardGo != null)
                {
                    mBigCardGo.SetActive(false);
                }
                mSurpriseCardImg.gameObject.SetActive(false);
                mUnOpenPokerArray[3].gameObject.SetActive(true);
                mSpecialWinText = CardTypeJudgeLogic.GetCardTypeText(mHandCardFromServer.ToArray());
                ShowCardType(mSpecialWinText, 2f);
                SortPokerCard();
                yield return new WaitForSeconds(3f);
            }

            yield return new WaitForSeconds(0.8f);

            if (iscuopai && mSurpriseCardImg != null)
            {
                // The tile flies to open slot 3 over 1 s. The tweens are kept in mFlyCardTween so
                // ResetCardState can stop an interrupted flight.
                yield return new WaitForSeconds(mWaitSurpriseCardTime - 1);
                if (mFlyCardTween == null)
                {
                    mFlyCardTween = new Tweener[2];
                }
                mFlyCardTween[0] = mSurpriseCardImg.transform.DOLocalMove(mOpenPokerArray[3].transform.localPosition, 1f);
                mFlyCardTween[1] = mSurpriseCardImg.transform.DOLocalRotate(mOpenPokerArray[3].transform.localRotation.eulerAngles, 1f).OnComplete(() =>
                {
                    mFlyCardTween[0] = null;
                    mFlyCardTween[1] = null;
                });
                yield return new WaitForSeconds(1f);

                mSurpriseCardImg.gameObject.SetActive(false);
                mOpenPokerArray[3].gameObject.SetActive(true);
            }
            // Back to idle, undoing the paizhuozi phase OnSetCP set.
            enCurHandleType = enHandle.temp;
        }

        IEnumerator _Co_CheckCardCoroutine(bool isPaizhuozi, float waitTime = 2f)
        {
            // Peek sequence for the local player's fourth tile, started by SendCard. Timeline: big
            // tile at 0 s, drag from 1 s to 5 s, 2D card hidden at 6 s, closing at 7 s. A double
            // click within the cuopai phase stops it early.
            mIsShowFourthCard = true;
            mBigCardGo.SetActive(true);
            // OnGetNextEvent is registered here and removed at the end, or by ResetCardState or
            // OnGetNextEvent itself.
            mBigCardGo.GetComponent<UIGame5DragCard>().ConfigButtonOnCallback(OnGetNextEvent);

            enCurHandleType = enHandle.cuopai;

            yield return new WaitForSeconds(1f);
            if (mCuopai2D != null)
            {
                mCuopai2D.SetActive(true);
                // The 2D card shows the tile recorded by SetFourthCard.
                SetOpenCard(mCuopai2D.transform.Find("Card").GetComponent<Image>(), mFourthCardCount);

                mBigCardGo.GetComponent<UIGame5DragCard>().m_BeginDrag();
                yield return new WaitForSeconds(mWaitCuopaiTime - 1);
                mBigCardGo.GetComponent<UIGame5DragCard>().EndUIGame5DragCard();
                yield return new WaitForSeconds(1f);
                mCuopai2D.SetActive(false);
            }

            if (mFourthCard != null)
            {
                // mFourthCard is returned to its original place, scale and rotation, and its face
                // and three child images are turned on before it is painted.
                mFourthCard.transform.localPosition = mBigCardOriginPostion;
                mFourthCard.transform.localScale = mFourthCardScale;
                mFourthCard.transform.localRotation = new Quaternion(0, 0, 0, 0);
                mFourthCard.GetComponent<Image>().enabled = true;
                mFourthCard.transform.GetChild(0).GetComponent<Image>().enabled = true;
                mFourthCard.transform.GetChild(1).GetComponent<Image>().enabled = true;
                mFourthCard.transform.GetChild(2).GetComponent<Image>().enabled = true;
                SetOpenCard(mFourthCard.GetComponent<Image>(), mFourthCardCount);
                mFourthCard.SetActive(true);

            }
            // From here a single click on the big tile requests the reveal.
            enCurHandleType = enHandle.paizhuozi;

            yield return new WaitForSeconds(mWaitPaizhuoziTime);

            mBigCardGo.GetComponent<UIGame5DragCard>().RemoveButtonOnCallback();
            mBigCardGo.SetActive(false);
            // Unless mIsPaizhuozi is set, the closing animation places the tile into hidden slot
            // 3.
            if (!mIsPaizhuozi)
            {
                mClosingCardCor = StartCoroutine(_Co_ChangjiaCardClosingCoroutine(enAnimationType.disizhangpai, 2f, 0.3f));
            }
            enCurHandleType = enHandle.temp;
            // The handle is cleared once the routine has run through.
            mCheckCardCor = null;


        }


        IEnumerator _Co_ChangjiaCardClosingCoroutine(enAnimationType gameStep, float duration, float endDuration)
        {
            // With the arguments the peek coroutine passes (disizhangpai, 2, 0.3): hidden slot 3
            // appears at 2 s, cleanup runs at 2.3 s, the card-type text appears at 4.3 s and the
            // handle is cleared at 5.3 s. Needs mAnimator to have at least two entries.
            if (mAnimator[1] != null)
            {
                mAnimator[1].enabled = true;//发第五张牌
                mAnimator[1].Play(gameStep.ToString(), 0, 0);

            }
            yield return new WaitForSeconds(duration);
            mUnOpenPokerArray[3].gameObject.SetActive(true);
            yield return new WaitForSeconds(endDuration);

            UnityEngine.MonoBehaviour.print("动画播放完毕");
            if (mFourthCard != null)
            {
                mFourthCard.SetActive(false);
            }

            if (mAnimator[1] != null)
            {
                mAnimator[1].enabled = false;
            }
            if (mBigCardGo != null)
            {
                mBigCardGo.SetActive(false);
            }
            // The text is derived from the full server hand and kept for SetResult.
            mSpecialWinText = CardTypeJudgeLogic.GetCardTypeText(mHandCardFromServer.ToArray());
            ShowCardType(mSpecialWinText, 2f);
            SortPokerCard();
            yield return new WaitForSeconds(3f);
            mClosingCardCor = null;
        }

        private void OnGetNextEvent()
        {
            // Realtime is used, so pausing or scaling game time does not change the two-second
            // window. Example: clicks at 10.0 and 11.5 differ by 1.5 and send the request; clicks
            // 3 s apart do nothing, but the later one becomes the new reference.
            mOnclickTimeSecond = Time.realtimeSinceStartup;
            if (enCurHandleType == enHandle.cuopai)
            {
                if (mOnclickTimeSecond - mOnclickTimeFirst <= 2 && mOnclickTimeSecond - mOnclickTimeFirst > 0)
                {
                    // Stopping the peek routine skips its remaining steps, including the closing
                    // animation, and the callback is removed so further clicks are ignored.
                    StopCoroutine(mCheckCardCor);
                    mBigCardGo.GetComponent<UIGame5DragCard>().RemoveButtonOnCallback();
                    // The empty request object is serialized with JsonUtility and sent with
                    // CMD_GAME_MESSAGE, the root's game ID and 16.
                    DominoProto.CS_SUBS_SHOW_LAST_CARD req = new DominoProto.CS_SUBS_SHOW_LAST_CARD();
                    string data = JsonUtility.ToJson(req);
                    print("send message :" + data);
                    UIManager.SendGameMessage(ServerCmd.CMD_GAME_MESSAGE, UIGame5Root.GetInstance().mGameID, 16, data);
                }
            }
            else if (enCurHandleType == enHandle.paizhuozi)
            {
                // In the paizhuozi phase one click is enough; the callback is removed first so the
                // request goes out only once.
                mBigCardGo.GetComponent<UIGame5DragCard>().RemoveButtonOnCallback();
                DominoProto.CS_SUBS_SHOW_LAST_CARD req = new DominoProto.CS_SUBS_SHOW_LAST_CARD();
                string data = JsonUtility.ToJson(req);
                print("send message :" + data);
                UIManager.SendGameMessage(ServerCmd.CMD_GAME_MESSAGE, UIGame5Root.GetInstance().mGameID, 16, data);
            }
            // Every click becomes the reference for the next, whatever the phase.
            mOnclickTimeFirst = mOnclickTimeSecond;
        }

        private void SetOpenCard(Image a, int b)
        {
            // Paints a tile face on image a from value b. Example: b = 36 gives sum 3 and point 6,
            // so PokerUp gets sprite 4 and PokerDown sprite 7. For the local player every hidden
            // slot is first snapped back to its origin.
            for (int i = 0; i < mUnOpenPokerArray.Length && mIsPlayer; ++i)
            {
                mUnOpenPokerArray[i].transform.localPosition = mOriginCardPostion[i];
            }

            int point = b % 10;
            int sum = b / 10 % 10;

            // Sprite 1 replaces the back sprite 0 as the face background; ResetCardState relies on
            // this difference.
            a.sprite = UIGame5Root.GetInstance().GetHolderCardSprite(1);

            // A zero half has its image switched off rather than showing a sprite.
            if (sum > 0)
            {
                a.gameObject.transform.Find("PokerUp").GetComponent<Image>().enabled = true;
                a.gameObject.transform.Find("PokerUp").GetComponent<Image>().sprite = UIGame5Root.GetInstance().GetHolderCardSprite(sum + 1);
            }
            else
            {
                a.gameObject.transform.Find("PokerUp").GetComponent<Image>().enabled = false;
            }

            if (point > 0)
            {
                a.gameObject.transform.Find("PokerDown").GetComponent<Image>().enabled = true;
                a.gameObject.transform.Find("PokerDown").GetComponent<Image>().sprite = UIGame5Root.GetInstance().GetHolderCardSprite(point + 1);
            }
            else
            {
                a.gameObject.transform.Find("PokerDown").GetComponent<Image>().enabled = false;
            }
            a.gameObject.transform.Find("FrontLine").GetComponent<Image>().enabled = true;
        }

        private void SetCardTexture(GameObject card, int value)
        {
            // The same digit split for renderer-based tiles: child 0 takes the tens digit and
            // child 1 the ones digit, using texture digit + 1, and texture 8 for a zero half.
            int point = value % 10;
            int sum = value / 10 % 10;
            if (sum > 0)
            {
                card.transform.GetChild(0).GetComponent<Renderer>().materials[0].mainTexture = UIGame5Root.GetInstance().GetCardTexture(sum + 1);
            }
            else
            {
                card.transform.GetChild(0).GetComponent<Renderer>().materials[0].mainTexture = UIGame5Root.GetInstance().GetCardTexture(8);
            }
            if (point > 0)
            {
                card.transform.GetChild(1).GetComponent<Renderer>().materials[0].mainTexture = UIGame5Root.GetInstance().GetCardTexture(point + 1);
            }
            else
            {
                card.transform.GetChild(1).GetComponent<Renderer>().materials[0].mainTexture = UIGame5Root.GetInstance().GetCardTexture(8);
            }
        }

        /// <summary>
        /// Finds the first incoming value held fewer times in mCurHandCard than in handCards,
        /// appends it, and records it as the fourth tile. Returns its index in handCards, or -1 if
        /// every value is already present as often as it is dealt.
        /// </summary>
        private int SetFourthCard(int[] handCards)
        {
            // Example: display [12, 36, 45] and incoming [36, 12, 45, 12]. i = 0 finds 36 once in
            // each; i = 1 finds 12 once displayed but twice incoming, so 12 is appended, recorded,
            // and index 1 returned.
            int index = -1;
            for (int i = 0; i < handCards.Length; ++i)
            {
                if (mCurHandCard.FindAll(p => p == handCards[i]).Count < Array.FindAll(handCards, p => p == handCards[i]).Length)
                {
                    index = i;
                    mCurHandCard.Add(handCards[i]);
                    mFourthCardCount = handCards[i];
                    break;
                }
            }

            return index;
        }

        /// <summary>
        /// 设置牌组
        /// </summary>
        /// <param name="handCards">Hand cards. 服务器传过来的牌，数组长度可以为3,4</param>
        public void SetHandCards(int[] handCards, bool isSync = false, float delay = 0f, bool replace = false)
        {
            // replace clears the display order and resets any fourth-tile sequence, so the new
            // hand takes the fresh-deal path below.
            if (replace)
            {
                mCurHandCard.Clear();
                ResetCardState();
            }
            SetHeadImgGray(false);
            mHandCardFromServer.Clear();
            for (int i = 0; i < handCards.Length; i++)
            {
                mHandCardFromServer.Add(handCards[i]);
            }


            // save is a copy, so shuffling it leaves both the caller's array and
            // mHandCardFromServer in server order.
            int[] save = new int[handCards.Length];
            save = handCards.Clone() as int[];

            if (save!=null)
            {
                mHandCardFromServer.Clear();
                for (int i = 0; i < save.Length; ++i)
                {
                    mHandCardFromServer.Add(save[i]);
                }

                // Three tiles or fewer hide every hidden slot and mask; four tiles hide only slot
                // 3, leaving the first three for the fourth-tile sequence.
                if (save.Length <= 3)
                {
                    for (int i = 0; i < mUnOpenPokerArray.Length; ++i)
                    {
                        mUnOpenPokerArray[i].gameObject.SetActive(false);
                        mOpenPokerMaskArray[i].gameObject.SetActive(false);
                    }
                }
                else if (save.Length == 4)
                {
                    mUnOpenPokerArray[3].gameObject.SetActive(false);
                    mOpenPokerMaskArray[3].gameObject.SetActive(false);
                }
            }


            if (mCurHandCard.Count == 0)
            {
                // Fresh deal: for the local player, three random swaps among indices 0-2 shuffle
                // the first three tiles, so at least three are needed. Example: [12, 36, 45] with
                // draws 2, 0, 1 gives [45, 36, 12], then [36, 45, 12], then [36, 12, 45].
                for (int i = 0; i < 3 && mIsPlayer && !replace; ++i)
                {
                    int index = UnityEngine.Random.Range(0, 3);
                    int ex = save[index];
                    save[index] = save[i];
                    save[i] = ex;
                    UnityEngine.MonoBehaviour.print("card change ok");
                }
                for (int i = 0; i < save.Length; ++i)
                {
                    mCurHandCard.Add(save[i]);
                }
                for (int i = 0; i < mUnOpenPokerArray.Length; ++i)
                {
                    mUnOpenPokerArray[i].transform.localPosition = mOriginCardPostion[i];
                }
            }
            else
            {
                // Continued deal: the new tile is found by count and appended to the display
                // order.
                mExternCardIndex = SetFourthCard(save);
            }

            // Open slots show the display order, which may differ from server order until
            // SortPokerCard runs.
            for (int i = 0; i < mOpenPokerArray.Length && i < save.Length; ++i)
            {
                if (i < save.Length)
                {
                    SetOpenCard(mOpenPokerArray[i], mCurHandCard[i]);
                }
            }

            // Sums are taken from the server order, so the labels match the layout after sorting.
            CmpPoint(handCards);

            if (mHandCardRoot != null && isSync)
            {
                // SendCard is called with isSend false, which shows the tiles without starting the
                // peek. The delay argument becomes delay - (4 - length); for example 0 with three
                // tiles gives -1.
                SendCard(delay - (4 - save.Length), save.Length, false, true);
                ResetPokerNum(true, save.Length);
            }
        }

        #region 动画

        private void SortPokerCard()
        {
            UnityEngine.MonoBehaviour.print("mHandCardFromServer : " + mHandCardFromServer.Count + " mCurHandCard :" + mCurHandCard.Count);
            // An empty display order means there is nothing to sort.
            if (mCurHandCard.Count == 0)
            {
                return;
            }

            // queueArray[i] is the server position of the tile shown in slot i. Example: server
            // [12, 36, 45] and display [45, 12, 36] give [2, 0, 1], so slot 0 slides to origin 2.
            int[] queueArray = new int[mHandCardFromServer.Count];
            List<int> an = new List<int>();

            mHandCardFromServer.ForEach(x => an.Add(x));
            //计算出应该排序的位置
            for (int i = 0; i < queueArray.Length; ++i)
            {
                if (i < mCurHandCard.Count)
                {
                    queueArray[i] = an.FindIndex(p => p == mCurHandCard[i]);
                }
                else
                {
                    // Slots beyond the display list aim at origin Count - 1.
                    queueArray[i] = mCurHandCard.Count - 1;
                }

                if (queueArray[i] < an.Count)
                {
                    // Used server entries become -1, so a repeated value maps to the next unused
                    // position. Example: server [12, 12, 45] and display [12, 45, 12] give [0, 2,
                    // 1].
                    an[queueArray[i]] = -1;  //如果匹配过就把值设成-1
                }
            }

            int index = 0;
            for (; index < mHandCardFromServer.Count - 1; ++index)
            {
                Tweener tweener = null;
                // Each slot slides to its target over 0.5 s with OutQuad easing, and the tween is
                // tracked in mTweeners so a new deal or reset can kill it.
                tweener = mUnOpenPokerArray[index].rectTransform.DOLocalMove(mOriginCardPostion[queueArray[index]], 0.5f).OnComplete(() =>
                {
                    mUnOpenPokerArray[index].rectTransform.localPosition = mOriginCardPostion[queueArray[index]];
                    mTweeners.Remove(tweener);
                    tweener = null;
                }).SetEase(Ease.OutQuad);
                mTweeners.Add(tweener);
            }
            // Only the last tween's completion refreshes the point labels and calls OnCuopai,
            // which resets the card state once the tiles have settled.
            mTweeners.Add(mUnOpenPokerArray[index].rectTransform.DOLocalMove(mOriginCardPostion[queueArray[index]], 0.5f).SetEase(Ease.OutQuad).OnComplete(() =>
            {
                mUnOpenPokerArray[index].rectTransform.localPosition = mOriginCardPostion[queueArray[index]];
                ResetPokerNum(true, mHandCardFromServer.Count);
                OnCuopai();
            }));


            // Once the tweens have started, the display order becomes the server order, except for
            // a four-tile hand, where it is left empty.
            mCurHandCard.Clear();
            an.Clear();
            if (mHandCardFromServer.Count != 4)
            {
                mHandCardFromServer.ForEach(a => mCurHandCard.Add(a));
            }
        }

        private void ResetCard()
        {
            // Needs exactly four recorded origins.
            if (mOriginCardPostion.Length != 4)
                return;
            // Open slots are moved onto the hidden-tile origins, then painted in server order and
            // shown with their masks hidden.
            for (int i = 0; i < mOriginCardPostion.Length; ++i)
            {
                mOpenPokerArray[i].transform.localPosition = mOriginCardPostion[i];
            }

            if (mHandCardFromServer != null)
            {
                for (int i = 0; i < mHandCardFromServer.Count; ++i)
                {
                    SetOpenCard(mOpenPokerArray[i], mHandCardFromServer[i]);
                    mOpenPokerArray[i].gameObject.SetActive(true);
                    mOpenPokerMaskArray[i].gameObject.SetActive(false);
                }
            }
        }

        #endregion

        /// <summary>
        /// 设置第五张牌
        /// </summary>
        /// <param name="a"></param>
        /// <param name="b"></param>
        public void OpenPokerFifth(int[] a, bool b)
        {
            // Shows the final hand on the hidden slots. Open slots are hidden, a is painted in the
            // given order, and every hidden slot is shown, so slots beyond a keep their previous
            // sprite. Then the sums and labels are updated and the reveal animation starts.
            for (int i = 0; i < mOpenPokerArray.Length; ++i)
            {
                mOpenPokerArray[i].gameObject.SetActive(false);
            }
            for (int i = 0; i < mUnOpenPokerArray.Length; ++i)
            {
                if (i < a.Length)
                {
                    SetOpenCard(mUnOpenPokerArray[i], a[i]);
                }
                mUnOpenPokerArray[i].gameObject.SetActive(true);
            }
            CmpPoint(a);
            ResetPokerNum(true, a.Length);
            PlayFanpaiAnimation();
            if (a.Length == 4)
            {
                // The card-type text is kept for SetResult only for a four-tile hand; for other
                // lengths the previous text remains.
                mSpecialWinText = CardTypeJudgeLogic.GetCardTypeText(a);
            }

            // Clears the card-type label and cancels any pending deferred text.
            mCardTypeAndFeeShowTime = -1;
            if (mCardTypeAndFee != null)
            {
                mCardTypeAndFee.text = string.Empty;
            }

        }

        /// <summary>
        /// 如果是掉线重进或者切后台再进则直接需要同步该界面
        /// </summary>
        /// <param name="memberInfo"></param>
        /// <param name="isDealer"></param>
        public void SetRoomMember(DominoProto.hisMemberInfo memberInfo, bool isDealer, bool isSync = true)
        {
            // Rebuilds the seat from a snapshot. Name and chips are always set; head, tiles,
            // marker and result only when bIsSet is true.
            int[] iCardz = memberInfo.handCards;  // 手牌(因为不能用uint传值，所以全部用int了)
            string head = memberInfo.icon;  // 玩家头像
            long totalCoins = memberInfo.winJetton;// 输赢金币数据
            int chairOrder = memberInfo.iChairId;//玩家座位ID
            bool isStart = memberInfo.bIsSet;//玩家是否为游戏玩家
            bool isShow = memberInfo.bIsPlay;
            Debug.LogError("SetNickName;" + memberInfo.name);
            SetNickName(memberInfo.name);
            SetValueText(totalCoins, false);
            ResetPokerNum(false, 0);
            if (isStart)
            {
                SetHeadImgGray(false);
                if (mPlayerChip != null)
                {
                    mPlayerChip.Init(false);
                }
                // The card-type label is cleared and then, when feeJetton is positive, replaced by
                // the fee text with {MONEY} substituted.
                ShowCardType(string.Empty, -1);
                if (memberInfo.feeJetton > 0)
                {
                    ShowCardType(RenteZo<LocManager>.GetInstance().GetText(DominoTextId.KEY_GAME5_FEE).Replace("{MONEY}", memberInfo.feeJetton.ToString()), -1);
                }
                if (isSync)
                {
                    string result = CardTypeJudgeLogic.GetCardTypeText(iCardz);
                    // The win state shows when winJetton is positive and betState is not 1.
                    mPlayerResult.ShowWinState(totalCoins > 0 && memberInfo.betState != 1, result);
                }
                int index = 0;
                // A null or empty icon gives head index 0; otherwise the string is parsed as an
                // integer, and int.Parse throws on anything that is not one.
                if (head == null || (head != null && head.Length == 0))
                {
                    index = 0;
                }
                else
                {
                    index = int.Parse(head);
                }
                mHeadImage.sprite = UIManager.GetHeadIconSprite(index);
                if (mZhangJiaImage != null)
                {
                    if (isDealer)
                    {
                        mZhangJiaImage.gameObject.SetActive(true);
                    }
                    else
                    {
                        mZhangJiaImage.gameObject.SetActive(false);
                    }
                }
                if (mTimeCutdown != null)
                {
                    mTimeCutdown.gameObject.SetActive(false);
                }

                // betState 1 is shown as a fold: hidden slots off, head gray and the FOLD badge on
                // the chips.
                if (memberInfo.betState == 1)
                {
                    for (int i = 0; i < mUnOpenPokerArray.Length; ++i)
                    {
                        mUnOpenPokerArray[i].gameObject.SetActive(false);
                    }
                    SetHeadImgGray(true);
                    if (mPlayerChip != null)
                    {
                        mPlayerChip.ShowTypeOnly(PlayerOpState.FOLD);
                    }
                }
                else
                {
                    if (isShow)//自己的牌
                    {
                        // Slots up to the hand's length are painted face up and shown, with sums
                        // and labels recomputed on each pass; the rest are hidden.
                        for (int i = 0; i < mUnOpenPokerArray.Length; ++i)
                        {
                            if (i < iCardz.Length)
                            {
                                SetOpenCard(mUnOpenPokerArray[i], iCardz[i]);
                                mUnOpenPokerArray[i].gameObject.SetActive(true);
                                CmpPoint(iCardz);
                                ResetPokerNum(true, iCardz.Length);
                            }
                            else
                            {
                                mUnOpenPokerArray[i].gameObject.SetActive(false);
                            }
                        }
                    }
                    else//其他人的手牌
                    {
                        // Another seat's tiles are not shown, and its head is grayed.
                        for (int i = 0; i < mUnOpenPokerArray.Length; ++i)
                        {
                            mUnOpenPokerArray[i].gameObject.SetActive(false);
                        }
                        SetHeadImgGray(true);
                    }
                }
            }
        }

        public UIGame5SendCardAnimation GetSendCardAnimation()
        {
            return mSendCardAnimation;
        }

        public string GetMemberID()
        {
            if (mRoomMember != null)
            {
                return mRoomMember.id;
            }
            return string.Empty;
        }
        /// <summary>
        /// 获得测试的玩家的钱
        /// </summary>
        /// <returns></returns>
        public long GetTestMemberMoney()
        {
            if (mRoomMember != null)
            {
                return mRoomMember.jetton;
            }
            else
            {
                Debug.LogError("mRoomMember is NULL!!!!");
            }
            return 0;
        }

        /// <summary>
        /// 设置房间里除了自己的其他玩家
        /// </summary>
        /// <param name="member"></param>
        public void SetRoomMember(ClientProto.RoomMember member)
        {
            // Fills a seat from a room member: name, chips and head are set, every tile slot is
            // reset to the back and hidden, and the timer and card-type text are cleared.
            mRoomMember = member;
            SetNickName(member.name);
            SetValueText(member.jetton, false);
            int index = 0;
            if (member.icon == null || (member.icon != null && member.icon.Length == 0))
            {
                index = 0;
            }
            else
            {
                index = int.Parse(member.icon);
            }
            mHeadImage.sprite = UIManager.GetHeadIconSprite(index);
            if (mZhangJiaImage != null)
            {
                bool isDealer = UIGame5Root.GetInstance().IsDealer(mRoomMember.chair);
            }

            // Every open, hidden and mask slot is reset to the back sprite and hidden.
            Sprite back = UIGame5Root.GetInstance().GetHolderCardSprite(0);
            for (int i = 0; i < mOpenPokerArray.Length; ++i)
            {
                mOpenPokerArray[i].sprite = back;
                mOpenPokerArray[i].gameObject.SetActive(false);
            }
            for (int i = 0; i < mUnOpenPokerArray.Length; ++i)
            {
                mUnOpenPokerArray[i].sprite = back;
                mUnOpenPokerArray[i].gameObject.SetActive(false);
            }
            for (int i = 0; i < mOpenPokerMaskArray.Length; ++i)
            {
                mOpenPokerMaskArray[i].sprite = back;
                mOpenPokerMaskArray[i].gameObject.SetActive(false);
            }
            mTimeCutdown.gameObject.SetActive(false);
            mCardTypeAndFeeShowTime = -1;
            if (mCardTypeAndFee != null)
            {
                mCardTypeAndFee.text = string.Empty;
            }
        }
        /// <summary>
        /// 更新资产
        /// </summary>
        /// <param name="cost">显示的数字</param>
        /// <param name="is_all_in">是否All in了</param>
        /// <param name="is_trans">是否需要数值变换动画</param>
        public void SetPotValue(long cost, bool is_all_in, bool is_trans=false)
        {
            // Writes the new amount into mRoomMember so GetTestMemberMoney returns it.
            if (mRoomMember != null)
            {
                mRoomMember.jetton = cost;
            }

            if (mChipsText != null)
            {

                SetValueText(cost, is_trans);

                // All in with zero chips: the localized all-in text replaces the number and the
                // touxiang child on the head is shown. Init and HideAllInIcon hide that child
                // again.
                if (is_all_in  && cost == 0)
                {
                    mChipsText.text = RenteZo<LocManager>.GetInstance().GetText(DominoTextId.KEY_GAME5_USER_GOLD_ALLIN);
                    FitChipsText();
                    mHeadImage.transform.Find("touxiang").gameObject.SetActive(true);
                }
            }
        }

        public void SetValueText(long value, bool isTrans = false)
        {
            // Three cases. Without animation the value is formatted and the width refitted. An
            // animated nonzero value goes through the root's chips animation, which calls
            // OnValueAnimEnd to refit. An animated zero shows the all-in text without refitting.
            if (!isTrans)
            {
                string text = NumberFormatter.Format(value);
                mChipsText.text = text;
                FitChipsText();
            }
            else if (value != 0)
            {
                UIGame5Root.GetInstance().DoChipsAnimation(value, mChipsText, false, true, OnValueAnimEnd, 0.5f);
            }
            else
            {
                mChipsText.text = RenteZo<LocManager>.GetInstance().GetText(DominoTextId.KEY_GAME5_USER_GOLD_ALLIN);
            }
        }

        private void OnValueAnimEnd()
        {
            FitChipsText();
        }

        private void FitChipsText()
        {
            // The first pass sizes the rect at 24 units per character, with a minimum of 6; for
            // example "1,234" gives 144. The second pass sets the width to the measured
            // preferredWidth plus 1, keeping the height.
            mChipsText.GetComponent<RectTransform>().sizeDelta = new Vector2(24 * (mChipsText.text.Length < 6 ? 6 : mChipsText.text.Length), mChipsText.GetComponent<RectTransform>().sizeDelta.y);
            mChipsText.GetComponent<RectTransform>().sizeDelta = new Vector2(mChipsText.preferredWidth + 1f, mChipsText.GetComponent<RectTransform>().sizeDelta.y);
        }

        public void SetHeadGray(bool gray)
        {
            SetHeadImgGray(gray);
        }

        private void SetHeadImgGray(bool gray)
        {
            if (gray)
            {
                mHeadImage.color = mColorHeadGray;
            }
            else
            {
                mHeadImage.color = mColorCardWhite;
            }
        }

        public void SetWaitState(bool value)
        {
            if (mWaitText == null)
            {
                return;
            }
            mWaitText.SetActive(value);
        }

        public void SetCutDown(int second, int fullTime)
        {
            if (mTimeCutdown != null)
            {
                mTimeCutdown.StartCountdown(second, fullTime);
            }
        }

        public void StopCutDown()
        {
            if (mTimeCutdown != null)
            {
                mTimeCutdown.StopCountdown();
            }
        }

        public void PlayGetGoldAnimation(long being, long end, long fee)
        {
            if (mGetChipsAnimation != null)
            {
                print("--------------------------游戏结束--------------");
                // Runs only when mGetChipsAnimation is assigned. The chips are cleared starting
                // from being, and the chips text then counts to end.
                mPlayerChip.ClearChipsWithTween(true, being ,
                    () =>
                    {
                        SetValueText(end, true);
                    },true);
            }
            // The fee text appears after a 1.5 s delay, since ShowCardType treats a positive
            // duration as a delay.
            ShowCardType(RenteZo<LocManager>.GetInstance().GetText(DominoTextId.KEY_GAME5_FEE).Replace("{MONEY}", fee.ToString()), 1.5f);
        }

        public void ResetChip(UIGame5PlayerChip.ChangePlayerChipsComplete callback, bool value)
        {
            if (mPlayerChip != null)
            {
                mPlayerChip.ClearChipsWithTween(false, 0, callback, value);
            }
        }

        public void SetPlayerBetState(enTPBetState state, long bet, bool anim = false)
        {
            // States not listed keep the BIG_BLIND default.
            PlayerOpState opState = PlayerOpState.BIG_BLIND;
            switch (state)
            {
                case enTPBetState.enTPBetState_ALLIN:
                case enTPBetState.enTPBetState_BET:
                case enTPBetState.enTPBetState_RAISE:
                    opState = PlayerOpState.RIASE;
                    break;
                case enTPBetState.enTPBetState_BIGBLIND:
                    opState = PlayerOpState.BIG_BLIND;
                    break;
                case enTPBetState.enTPBetState_SMALLBLIND:
                    opState = PlayerOpState.MIN_BLIND;
                    break;
                case enTPBetState.enTPBetState_CHECK:
                    opState = PlayerOpState.CHECK;
                    break;
                case enTPBetState.enTPBetState_CALL:
                    opState = PlayerOpState.CALL;
                    break;
                case enTPBetState.enTPBetState_FOLD:
                    opState = PlayerOpState.FOLD;
                    break;
            }
            if (mPlayerChip != null)
            {
                mPlayerChip.SetChipsTypeAndValue(opState, bet, anim);
            }
        }

        public void SetHand()
        {
            mPlayerChip.PointerEntered();
        }
        public void SetResult(DominoProto.PotCmpRes result)
        {
            if (mPlayerResult != null)
            {
                // Only the first entry of CmpPlayerList is used, together with the card-type text
                // last stored in mSpecialWinText.
                mPlayerResult.ShowWinByCode(result.CmpPlayerList[0].cardType, mSpecialWinText);
            }
        }

        public void HideResult()
        {
            if (mPlayerResult != null)
            {
                mPlayerResult.HideWinEffects();
            }
        }

        public void SetTableLayout(int playerCount, bool refresh = false)
        {
            // Puts the dealer marker at its resting point and lays out the chips for playerCount.
            // Tile positions change only for the seat whose parent is named "PlayerInfo_1 (3)";
            // the reveal anchors are picked for 5 or 7 seats.
            mZhangJiaImage.transform.localPosition = new Vector3(-53f, -104f);
            mPlayerChip.InitAtPosition(playerCount);
            if (transform.parent.gameObject.name == "PlayerInfo_1 (3)")
            {
                // Example: 5 seats put the open tiles at x -328, -298, -268, -238 with y 20; other
                // counts start at 60 with the same 30 step. The deal animation starts from the
                // first open tile.
                float x = playerCount == 5 ? -328 : 60;
                for (int i = 0; i < mOpenPokerArray.Length; i++)
                {
                    mOpenPokerArray[i].transform.localPosition = new Vector3(x + 30 * i, 20f, 0f);
                }
                mSendCardAnimation.SetStartPosition(new Vector3(x, mOpenPokerArray[0].transform.localPosition.y, 0f));
                if (mNeedToBig)
                {
                    // Larger layout example: 5 seats put the hidden tiles at -806, -673, -540,
                    // -407 and the labels at -736 and -466; other counts start at 100 and 170.
                    x = playerCount == 5 ? -806f : 100f;
                    for (int i = 0; i < mUnOpenPokerArray.Length; i++)
                    {
                        mUnOpenPokerArray[i].GetComponent<RectTransform>().anchoredPosition = new Vector2(x + 133 * i, -131f);
                        mOpenPokerMaskArray[i].GetComponent<RectTransform>().anchoredPosition = new Vector2(x + 133 * i, -131f);
                    }
                    x = playerCount == 5 ? -736f : 170f;
                    for (int i = 0; i < mCardPointText.Length; i++)
                    {
                        mCardPointText[i].transform.parent.GetComponent<RectTransform>().anchoredPosition = new Vector2(x + 270 * i, 56f);
                    }
                }
                else
                {
                    // Normal layout example: 5 seats put the hidden tiles at -595, -495, -395,
                    // -295 and the labels at -550 and -360; other counts start at 60 and 105.
                    x = playerCount == 5 ? -595 : 60;
                    for (int i = 0; i < mUnOpenPokerArray.Length; i++)
                    {
                        mUnOpenPokerArray[i].transform.localPosition = new Vector3(x + 100 * i, 0f, 0f);
                        mOpenPokerMaskArray[i].transform.localPosition = new Vector3(x + 100 * i, 0f, 0f);
                    }
                    x = playerCount == 5 ? -550 : 105;
                    for (int i = 0; i < mCardPointText.Length; i++)
                    {
                        mCardPointText[i].transform.parent.localPosition = new Vector3(x + 190 * i, 135f, 0f);
                    }
                }
            }
            // Only 5 and 7 set the reveal anchors; any other count leaves whatever an earlier call
            // set, or nothing.
            switch (playerCount)
            {
                case 5:
                    if (mSurpriseCardPtn5 != null)
                    {
                        mSurpriseCardImg.transform.position = mSurpriseCardPtn5.position;
                    }
                    // Index 0 of the start and end arrays serves 5 seats and index 1 serves 7, and
                    // each is used only when its array has exactly two entries.
                    if (mStartTf != null && mStartTf.Length == 2)
                    {
                        mRpStartTf = mStartTf[0];
                    }
                    if (mEndTf != null && mEndTf.Length == 2)
                    {
                        mRpEndTf = mEndTf[0];
                    }
                    if (mSurpriseCardPtn5 != null)
                    {
                        mCurSpCardTf = mSurpriseCardPtn5;
                    }
                    break;
                case 7:
                    if (mSurpriseCardPtn7 != null)
                    {
                        mSurpriseCardImg.transform.position = mSurpriseCardPtn7.position;
                    }
                    if (mStartTf != null && mStartTf.Length == 2)
                    {
                        mRpStartTf = mStartTf[1];
                    }
                    if (mEndTf != null && mEndTf.Length == 2)
                    {
                        mRpEndTf = mEndTf[1];
                    }
                    if (mSurpriseCardPtn7 != null)
                    {
                        mCurSpCardTf = mSurpriseCardPtn7;
                    }
                    break;
                default:
                    break;
            }
            // The revealed tile and the particles start hidden after a layout change.
            if (mSurpriseCardImg != null)
            {
                mSurpriseCardImg.gameObject.SetActive(false);
            }
            if (mPsRootGo != null)
            {
                mPsRootGo.SetActive(false);
            }
        }

        public void SendCard(float delay = 0f, int count = 0, bool isSend = true, bool isSync = false)
        {
            // Shows count hidden tiles. Pending sort tweens are killed without completing, and for
            // the local player the tiles are snapped back to their origins.
            if (mTweeners != null)
            {
                foreach (Tweener t in mTweeners)
                {
                    t.Kill(false);
                }
                for (int i = 0; i < mUnOpenPokerArray.Length && mIsPlayer; ++i)
                {
                    mUnOpenPokerArray[i].transform.localPosition = mOriginCardPostion[i];
                }
            }
            bool shadow = true;
            int c = count;
            // The local player's fourth tile is not shown directly. Only three slots are shown,
            // and with isSend true the peek coroutine handles the rest. Example: count 4 on the
            // own seat gives c = 3 and no sort. IsSelfPlayer is read only when c is 4.
            if (c == 4 && transform.GetComponentInParent<UIGame5Player>().IsSelfPlayer && isSend)
            {
                c -= 1;
                shadow = false;
            }
            for (int i = 0; i < c; ++i)
            {
                mUnOpenPokerArray[i].gameObject.SetActive(true);
            }
            for (int i = 0; i < c; ++i)
            {
                mOpenPokerMaskArray[i].gameObject.SetActive(false);
            }

            // Three shown tiles are slid from display order into server order.
            if (shadow && count == 3)
            {
                SortPokerCard();
            }
            if (mIsPlayer && isSend && count == 4)
            {
                // The peek starts only for the local player, when a fourth tile is sent.
                mCheckCardCor = StartCoroutine(_Co_CheckCardCoroutine(isSync, 2f));
            }
        }

        #region 座位调用

        /// <summary>
        /// The seat's turn: a playing seat's clock runs for turn seconds, any other seat's clock stops.
        /// </summary>
        public void SetPlayerTurn(long turn, bool isPlaying, bool noTouchEffect)
        {
            if (isPlaying && turn > 0)
            {
                // Both the remaining and the full time are turn * 1000, so the clock starts full;
                // for example turn 15 gives 15000 and 15000.
                SetCutDown((int)turn * 1000, (int)turn * 1000);
            }
            else
            {
                StopCutDown();
            }
        }

        /// <summary>
        /// Marks this view as the local player's hand, which alone shuffles, peeks and sorts its tiles.
        /// </summary>
        public void SetIsSelfHand(bool isSelf)
        {
            mIsPlayer = isSelf;
        }

        /// <summary>
        /// Deals tiles to the seat; a dealt hand (isNotSendcard false) shows at once. A hand that goes on
        /// (the fourth tile) adds the new tile to the local player's own; another seat's tiles are backs,
        /// so its hand is replaced.
        /// </summary>
        public void ResidueHandPoker(int[] arrPokerID, bool isNotSendcard, float delay, bool isContinus)
        {
            // isNotSendcard false becomes SetHandCards' isSync, which shows the tiles through
            // SendCard.
            SetHandCards(arrPokerID, !isNotSendcard, delay, isContinus && !mIsPlayer);
        }

        /// <summary>
        /// Shows what the seat did this turn on its chips: the action's badge and the chips it put in.
        /// </summary>
        public void PlayerAction(enBetActionType chipType, long turnChip, bool isFrist)
        {
            // Stored for GetPotTurnMaxChip and the chip long-show calls.
            curIChips = turnChip;
            // Action types not listed keep the CALL default.
            PokerActionType type = PokerActionType.CALL;
            switch (chipType)
            {
                case enBetActionType.enBetActionType_Fold:
                    type = PokerActionType.FOLD;
                    break;
                case enBetActionType.enBetActionType_Check:
                    type = PokerActionType.CHECK;
                    break;
                case enBetActionType.enBetActionType_AllIn:
                case enBetActionType.enBetActionType_Bet:
                case enBetActionType.enBetActionType_Raise:
                    type = PokerActionType.RIASE;
                    break;
                case enBetActionType.enBetActionType_Blind:
                    type = PokerActionType.BIG_BLIND;
                    break;
            }
            if (mPlayerChip != null)
            {
                mPlayerChip.SetChipsTypeAndValue(type, turnChip, isFrist);
            }
        }

        public void ClearPlayerAction()
        {
            curIChips = 0;
            if (mPlayerChip != null)
            {
                mPlayerChip.InitSelfSource();
            }
        }

        /// <summary>
        /// The chips the seat has put in this turn.
        /// </summary>
        public long GetPotTurnMaxChip()
        {
            return curIChips;
        }

        public void ReCacioInstantPot(long allAction, long turn, long instantChip)
        {
            curIChips = turn;
            SetPotValue(allAction, false, false);
        }

        public Transform GetCenterChipPoint()
        {
            return mPlayerChip != null ? mPlayerChip.transform : transform;
        }

        /// <summary>
        /// The turn's chips fly to toPoint (the pot); without flash they stay where they are.
        /// </summary>
        public Tween UpdateSimpleQuaterPot(bool isFlash, Transform quatrtChipToPoint, bool isEnd)
        {
            // Returns null when there is nothing to move, so callers have to check before waiting
            // on the tween.
            if (!isFlash || quatrtChipToPoint == null || mPlayerChip == null)
            {
                return null;
            }
            // The chips move to the target over 0.5 s, easing in for the final move and out
            // otherwise.
            return mPlayerChip.transform.DOMove(quatrtChipToPoint.position, 0.5f).SetEase(isEnd ? Ease.InQuad : Ease.OutQuad);
        }

        /// <summary>
        /// The chips the seat won land on it again (the realtime pot effect of the turn).
        /// </summary>
        public void cloneRealtimePotEffect()
        {
            if (mPlayerChip != null)
            {
                mPlayerChip.FakeClear();
            }
        }

        public void PlayerAddChipLongTouch(UIGame5PlayerChip.enMyChipType type, bool isFlash)
        {
            if (mPlayerChip != null)
            {
                mPlayerChip.SetPlayerAddChipLongShow(true, curIChips, type, isFlash);
            }
        }

        public void PlayerAddChipRealtimeObj(int replayTimes, int replayNums)
        {
            if (mPlayerChip != null)
            {
                // The long show is on when replayNums is positive and flashes when replayTimes is
                // above 1, using the turn's chips.
                mPlayerChip.SetPlayerAddChipLongShow(replayNums > 0, curIChips, UIGame5PlayerChip.enMyChipType.enMyChipType_Turn, replayTimes > 1);
            }
        }

        /// <summary>
        /// Turns the hand tile at index face up where the seat can see it (the local seat's own tile).
        /// </summary>
        public void PokerObjDora(bool isSelf, int index)
        {
            // index must fit both the server hand and the hidden slots. The tile is painted from
            // server order and shown only for the own seat or the local player's hand.
            if (index >= 0 && index < mHandCardFromServer.Count && index < mUnOpenPokerArray.Length && (isSelf || mIsPlayer))
            {
                SetOpenCard(mUnOpenPokerArray[index], mHandCardFromServer[index]);
                mUnOpenPokerArray[index].gameObject.SetActive(true);
            }
        }

        /// <summary>
        /// The seat sits out this round and waits for the next one.
        /// </summary>
        public void WaitNextPlayerFlop(int index)
        {
            SetWaitState(true);
        }

        public void CreateRobitWaitIntroduceTime()
        {
            SetWaitState(true);
        }

        /// <summary>
        /// The seat is dealt in again: it no longer waits.
        /// </summary>
        public void AddNeedServer()
        {
            SetWaitState(false);
        }

        #endregion
    }
}
