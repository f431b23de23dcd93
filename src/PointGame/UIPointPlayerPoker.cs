/*
 * Drives one seat at the table: its head image, nickname, chip label, banker icon, countdown,
 * result panel and a hand of up to four cards shown as unopened and opened images. Member data
 * from the server arrives through setters such as InitRoomMember and SetHistoryMember. Each card
 * value is split into a tens digit and a ones digit, which pick the sprites or textures and feed
 * the two point totals in mNewPoint. The fourth-card reveal runs as a chain of coroutines: a peek
 * phase, a slap phase, then a closing or throw animation. The current phase is kept in
 * enCurHandleType; the tap handlers read it to decide whether to send the show-last-card request,
 * and StopCardAnimation reads it as its guard. Coroutine handles and tweens are stored in fields
 * so that ResetPlayer, StopCardAnimation, OnDisable and OnDestroy can stop them.
 */
#region using

using DG.Tweening;
using DG.Tweening.Core;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using ClientProto;
using DominoProto;
#endregion
namespace PointGame
{

    public partial class UIPointPlayerPoker : MonoBehaviour
    {
        //卡牌显示
        public string nickName;
        /// <summary>
        /// Selects the larger layout in SetRoomType: anchored positions at y -131 with 133-unit
        /// spacing, instead of local positions at y 0 with 100-unit spacing.
        /// </summary>
        [SerializeField] bool mNeedToBig;
        [SerializeField] private Image mHeadImage;   //头像
        [SerializeField] private Text mNickName;     //昵称
        [SerializeField] private Text mCardTypeAndFee;   //牌型,税收
        [SerializeField] private Image mZhangJiaImage;  //庄家
        [SerializeField] private GameObject mWaitText;   //等待庄家下注
        [SerializeField] private Text mChipsText;        //本金
        [SerializeField] private Game5.UIGame5PlayerTimeCutdown mTimeCutdown; //倒计时
        [SerializeField] private GameObject mHandCardRoot;  //手牌根节点
        [SerializeField] private Image[] mOpenPokerArray;   //最后一张牌开牌
        [SerializeField] private Image[] mUnOpenPokerArray;   //4张牌开牌
        [SerializeField] private Image[] mOpenPokerMaskArray; //开牌遮罩
        [SerializeField] private Button mHeadButton;   //头像按钮
        [SerializeField] private Game5.UIGame5PlayerResult mPlayerResult;  //玩家结果
        /// <summary>
        /// Index 1 plays states named after ClosingType members, and index 0 plays the dominokaipai
        /// state. StopCardAnimation and the resets disable every entry.
        /// </summary>
        [SerializeField] private Animator[] mAnimator;   //动画控制器,0位置是发牌,1位是牌九动画
        [SerializeField] private UIPointPlayerChip mPlayerChip;   //玩家筹码
        [SerializeField] private UIPointGetChipsAnimation mGetChipsAnimation;  //收筹码的动画
        [SerializeField] private UIPointSendCardAnimation mSendCardAnimation;   //发牌动画
        [SerializeField] private Text[] mCardPointText;  //牌点
        /// <summary>
        /// Assigned by InitRoomMember or SetRoomMember. UpdateChips and RefreshChips write jetton
        /// back into it, so GetChipCount and GetJetton return the latest value. It stays null until
        /// a member is assigned, and GetPlayerId then returns an empty string.
        /// </summary>
        private ClientProto.RoomMember mRoomMember;  //玩家信息
        /// <summary>
        /// Tint for cards outside the winning set and for folded hands. mColorCardWhite also serves
        /// as the normal head tint in SetHeadGray.
        /// </summary>
        private Color mColorCardGray = new Color(0.49019608f,0.49019608f , 0.49019608f, 1);
        private Color mColorCardWhite = new Color(1, 1, 1, 1);
        private Color mColorHeadGray = new Color(0.3137255f, 0.3137255f, 0.3137255f, 1);
        /// <summary>
        /// Text waiting to be shown. Update copies it into mCardTypeAndFee once Time.time passes
        /// mCardTypeAndFeeShowTime.
        /// </summary>
        private string mCardTypeAndFeeShowStr = string.Empty;    //牌型,税收
        /// <summary>
        /// Card-type text built at the end of a closing or throw animation. ShowResult and
        /// ShowPotResult pass it to the result panel next to the server's card-type code.
        /// </summary>
        private string mSpecialWinText = string.Empty;
        /// <summary>
        /// Due time for the pending text. Any value of zero or below means nothing is pending,
        /// which is why every immediate write and every reset sets it to -1.
        /// </summary>
        private float mCardTypeAndFeeShowTime = -1f;

        public bool isTest;    //测试玩家
        public int testChips;  //测试玩家筹码
        public float testStartTime = -1f;  //测试玩家开始时间
        /// <summary>
        /// Cards in the order they sit in the unopened slots. AppendNewCard adds the newest card at
        /// the end, and SortHandCards maps this order onto mHandCardFromServer's order.
        /// </summary>
        [SerializeField] private List<int> mCurHandCard;   //玩家当前牌
        /// <summary>
        /// Rest positions of the four unopened slots. OnEnable captures them for the local player
        /// only; SetCardImage and the resets snap the cards back to them.
        /// </summary>
        [SerializeField] private Vector3[] mOriginCardPostion;  //卡牌原始位置
        /// <summary>
        /// The hand in the server's order. It drives the card-type text, the point labels,
        /// ShowOpenCards and the four-card checks in StopCardAnimation.
        /// </summary>
        [SerializeField] private List<int> mHandCardFromServer;   //玩家从服务器获得手牌数据
        [SerializeField] private int mExternCardIndex = -1;   //额外一张牌的序号
        [SerializeField] private GameObject mCuopaiGo;  //搓牌节点
        [SerializeField] private GameObject mPaizhuoziGo;  //拍桌子节点
        [SerializeField] private GameObject mBigCardGo;   //额外一张牌展示节点
        [SerializeField] private GameObject mFourthCard;   //额外一张牌展示
        [SerializeField] private GameObject mCuopai2D;  //搓牌2d牌
        [SerializeField] private GameObject mDragCard;  //牌背
        [SerializeField] private GameObject mHand2D;  //手
        [SerializeField] private GameObject mThumb2D;  //拇指
        /// <summary>
        /// Scale restored on the enlarged fourth card after a peek and on reset.
        /// </summary>
        private Vector3 mFourthCardScale = new Vector3(1f, 1f, 1f);
        [SerializeField] private GameObject mPsRootGo;
        /// <summary>
        /// Local position of mFourthCard captured in Awake, so each peek and reset can put the card
        /// back where the prefab placed it.
        /// </summary>
        [SerializeField] private Vector3 mBigCardOriginPostion;

        [SerializeField] private Transform[] mCuopaiFromTrans;  //搓牌起点,1)摸牌,2)拖拽牌
        [SerializeField] private Transform[] mCuopaiToTrans;   //搓牌终点,1)摸牌,2)拖拽牌
        [SerializeField] private Transform[] mStartTf; //0表示5倍场,1表示7倍场,奖励牌起始点
        [SerializeField] private Transform[] mEndTf;   //0表示5倍场,1表示7倍场,奖励牌终点
        [SerializeField] private Transform mSurpriseCardPtn5;
        [SerializeField] private Transform mSurpriseCardPtn7;
        [SerializeField] private Image mSurpriseCardImg;
        /// <summary>
        /// Animator state names passed to Animator.Play, so they must match states in the
        /// controller.
        /// </summary>
        private string dominokaipaiAnimationStr = "dominokaipai";   //开牌动画
        private string disizhangpaiAnimationStr = "disizhangpai";   //第四张牌动画
        private string paizhuoziAnimationStr = "Take 001";   //拍桌子动画
        private enum AnimationType
        {
            fanpai=0,
            disizhangpai=1,
        }
        /// <summary>
        /// Coroutine handles are kept so the stop paths can end a running routine.
        /// CheckFourthCardRoutine and ClosingCardRoutine clear their own handle when they finish.
        /// </summary>
        private Coroutine mFanpaiCor;     //翻牌协程
        private Coroutine mCheckCardCor;  //查看额外一张牌协程
        private Coroutine mClosingCardCor;  //扣牌协程
        private Coroutine mPaizhuoziCor;  //拍桌子协程
        /// <summary>
        /// Tap phase. In cuopai a double tap within two seconds requests the last card, in
        /// paizhuozi any tap sends the request, and in temp taps do nothing and StopCardAnimation
        /// returns at once.
        /// </summary>
        private enum HandleType
        {
            cuopai=0,      //搓牌
            paizhuozi=1,   //拍桌子
            temp=2,        //没有开动作
        }
        private HandleType enCurHandleType;          //开牌类型
        /// <summary>
        /// PlayClosingRoutine and ClosingCardRoutine pass the member name through ToString to
        /// Animator.Play, so renaming a member changes which state is looked up.
        /// </summary>
        private enum ClosingType
        {
            disizhangpai = 1,
            paizhuozi = 2,
            shuaipai = 3,
            disipai=4,
        }
        private Coroutine mCuopaiCor;  //搓牌协程
        /// <summary>
        /// Set only in Awake, when the GameObject is named "PokerGame". It gates position capture
        /// and restore and the tween completion in the stop paths.
        /// </summary>
        private bool mIsPlayer;  //自己开牌
        private bool mIsCuoPai;  //搓牌完成
        /// <summary>
        /// Reset to false on enable and on reset. When true, the fourth-card routine skips its
        /// closing animation at the end of the slap phase.
        /// </summary>
        private bool mIsPaizhuozi;  //拍桌子
        private bool mIsShowFourthCard;  //是否展示过卡牌
        private Transform mCurSpCardTf;  //当前奖励牌位置
        private Transform mRpStartTf;  //根据5/7倍场,选择相应的奖励牌开始位置
        private Transform mRpEndTf;    //根据5/7倍场,选择相应的奖励牌结束位置
        /// <summary>
        /// Card value recorded by AppendNewCard and AddNewCard, then drawn onto the peek card and
        /// the enlarged fourth card. A reset sets it back to -1.
        /// </summary>
        private int mFourthCardCount = -1;  //需要翻开的第四张牌
        private long curIChips;            //本人实时赋值筹码,SetChip被覆盖,该值用来长时间保存最新值
        /// <summary>
        /// ThrowCardRoutine waits this value minus one second before flying the bonus card, so with
        /// 2 the wait is 1 s.
        /// </summary>
        private int mWaitSurpriseCardTime=2; //奖励牌倒计时
        /// <summary>
        /// Realtime of the previous tap. The tap handlers compare the current tap against it to
        /// detect a double tap.
        /// </summary>
        private float mOnclickTimeFirst;   //手动确牌
        private float mOnclickTimeSecond;  //手动确牌
        /// <summary>
        /// Tweens started by SortHandCards. The reset and stop paths complete them and null their
        /// slots.
        /// </summary>
        private List<Tweener> mTweeners;   //手牌移动动画
        /// <summary>
        /// Two slots, for the bonus card's move tween and its rotate tween. The array is created on
        /// the first fly, and the rotate tween's completion clears both slots.
        /// </summary>
        private Tweener[] mFlyCardTween;   //奖励牌飞行动画
        /// <summary>
        /// Forwards to the countdown widget, if it is assigned, with the remaining time and the
        /// total time.
        /// </summary>
        public void SetTimeCutdown(int time, int total)
        {
            if (mTimeCutdown != null)
            {
                mTimeCutdown.StartCountdown(time, total);
            }
        }
        /// <summary>
        /// Creates the hand lists and the tween list before any enable or reset touches them.
        /// mOriginCardPostion always has four entries, which ShowOpenCards checks for.
        /// </summary>
        private void Awake()
        {
            mCurHandCard = new List<int>();
            mHandCardFromServer = new List<int>();
            mOriginCardPostion = new Vector3[4];
            mTweeners = new List<Tweener>();
            // Only the seat object named "PokerGame" counts as the local player. Position capture
            // and the snap-back of cards happen only for that seat.
            if (transform.name == "PokerGame") mIsPlayer = true;
            if (mFourthCard != null)
            {
                // Records where the enlarged fourth card sits, so CheckFourthCardRoutine and
                // ResetPlayer can restore it after a peek moved or scaled it.
                this.mBigCardOriginPostion = mFourthCard.transform.localPosition;
            }
        }

        /// <summary>
        /// Registers the head click and records the player's card rest positions, the same steps
        /// OnEnable takes.
        /// </summary>
        private void OnEnableInternal()
        {
            if (mHeadButton != null)
            {
                mHeadButton.onClick.AddListener(this.OnHeadClick);
            }
            mIsPaizhuozi = false;
            if (mIsPlayer)
            {
                for (int i = 0; i < mUnOpenPokerArray.Length; i++)
                {
                    mOriginCardPostion[i] = mUnOpenPokerArray[i].transform.localPosition;
                }
            }
        }
        /// <summary>
        /// Splits each card into its tens and ones digits, counts a zero digit as 10, and keeps
        /// each sum modulo 10. The first two cards give mNewPoint[0] and the rest give
        /// mNewPoint[1]. Example: cards {12, 30, 45, 6} give 1+2+3+10 = 16, so 6, and 4+5+10+6 =
        /// 25, so 5. The array needs at least two cards.
        /// </summary>
        public void ComputeCardPoints(int[] cards)
        {
            int point1 = 0;
            int point2 = 0;
            for (int i = 0; i < 2; i++)//先计算前面两张牌的点数
            {
                int minpoint = cards[i] % 10;  //个位
                int maxpoint = (cards[i] / 10) % 10;  //十位
                point1 += maxpoint == 0 ? 10 : maxpoint;   //显示的点数
                point1 += minpoint == 0 ? 10 : minpoint;  //隐藏的点数
            }
            for (int i = 2; i < cards.Length; i++)//先计算后面两张牌的点数
            {
                int minpoint1 = cards[i] % 10;  //个位
                int maxpoint1 = (cards[i] / 10) % 10;  //十位
                point2 += maxpoint1 == 0 ? 10 : maxpoint1;
                point2 += minpoint1 == 0 ? 10 : minpoint1;
            }
            point1 %= 10;
            point2 %= 10;
            mNewPoint[0] = point1;
            mNewPoint[1] = point2;
        }
        /// <summary>
        /// Adds OnHeadClick here, and OnDisable removes it, so each enable cycle has one listener.
        /// For the local player it captures each unopened slot's current position as its rest
        /// point; mUnOpenPokerArray may hold at most four entries, the size of mOriginCardPostion.
        /// </summary>
        private void OnEnable()
        {
            if (mHeadButton != null)
            {
                mHeadButton.onClick.AddListener(this.OnHeadClick);
            }
            mIsPaizhuozi = false;
            if (mIsPlayer)
            {
                for (int i = 0; i < mUnOpenPokerArray.Length; i++)
                {
                    mOriginCardPostion[i] = mUnOpenPokerArray[i].transform.localPosition;
                }
            }
        }
        /// <summary>
        /// The first label shows only when show is true and there are at least two cards, the
        /// second only with more than two. A total of 9 is drawn in the highlight colour and any
        /// other total in white. Example: show with cardCount 2 shows only the first label.
        /// </summary>
        public void DisplayCardPoints(bool show, int cardCount)
        {
            mCardPointText[0].transform.parent.gameObject.SetActive(cardCount >= 2 ? show : false);
            mCardPointText[1].transform.parent.gameObject.SetActive(cardCount > 2 ? show : false);
            if (!show)
            {
            return;
            }

            mCardPointText[0].text = mNewPoint[0].ToString();
            mCardPointText[1].text = mNewPoint[1].ToString();
            mCardPointText[0].color = mNewPoint[0] == 9 ? new Color(0.98039216f, 0.7647059f, 0.1882353f) : Color.white;
            mCardPointText[1].color = mNewPoint[1] == 9 ? new Color(0.98039216f, 0.7647059f, 0.1882353f) : Color.white;
        }

        /// <summary>
        /// Returns the stack stored in the member record, which UpdateChips keeps current. Without
        /// a member it logs an error and returns 0.
        /// </summary>
        public long GetChipCount()
        {
            if (mRoomMember != null)
            {
                return mRoomMember.jetton;
            }

            UnityEngine.Debug.LogError("mRoomMember is NULL!!!!");
            return 0;
        }
        /// <summary>
        /// The gray tint marks folded or inactive seats. Passing false restores the white tint.
        /// </summary>
        private void SetHeadGray(bool gray)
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
        /// <summary>
        /// Peek-and-slap timeline for the fourth card: 1 s in the cuopai phase, then 4 s with the
        /// peek card open and 1 s to close it, then 1 s in the paizhuozi phase, then the closing
        /// animation unless a slap was registered. Because the phase field changes along the way,
        /// taps during each window get different handling.
        /// </summary>
        private IEnumerator CheckFourthCardRoutine(bool flag, float time = 2.0f)
        {
            mIsShowFourthCard = true;
            mBigCardGo.SetActive(true);
            enCurHandleType = HandleType.cuopai;
            yield return new WaitForSeconds(1);
            if (mCuopai2D != null)//动画结束时直接开牌
            {
                mCuopai2D.SetActive(true);
                // Draws the card recorded by AppendNewCard onto the peek card before
                // UIPointDragCard opens it.
                SetCardImage(mCuopai2D.transform.Find("Card").GetComponent<Image>(), mFourthCardCount);
                mBigCardGo.GetComponent<UIPointDragCard>().OpenCard();
                // With mWaitCuopaiTime at 5 the card stays open for 4 s, and CloseCard then gets 1
                // s before the peek node is hidden.
                yield return new WaitForSeconds(mWaitCuopaiTime - 1);

                mBigCardGo.GetComponent<UIPointDragCard>().CloseCard();

                yield return new WaitForSeconds(1.0f);
                mCuopai2D.SetActive(false);
            }
            if (mFourthCard != null)//重置显示第四张牌的界面
            {
                // Restores the position, scale and rotation of the enlarged card and re-enables
                // its image and three child images, so the card is drawn even after an earlier
                // peek changed it.
                mFourthCard.transform.localPosition = this.mBigCardOriginPostion;
                mFourthCard.transform.localScale = mFourthCardScale;
                mFourthCard.transform.localRotation = new Quaternion(0, 0, 0, 0);

                mFourthCard.GetComponent<Image>().enabled = true;

                mFourthCard.transform.GetChild(0).GetComponent<Image>().enabled = true;
                mFourthCard.transform.GetChild(1).GetComponent<Image>().enabled = true;
                mFourthCard.transform.GetChild(2).GetComponent<Image>().enabled = true;

                SetCardImage(mFourthCard.GetComponent<Image>(), mFourthCardCount);

                mFourthCard.SetActive(true);
            }
            // During this wait any tap sends the show-last-card request at once.
            enCurHandleType = HandleType.paizhuozi;
            yield return new WaitForSeconds(mWaitPaizhuoziTime);

            mBigCardGo.SetActive(false);
            // Starts the closing animation only when no slap was registered: the disizhangpai
            // state, the fourth slot shown after 2 s, and cleanup 0.3 s later.
            if (!mIsPaizhuozi)
            {
                mClosingCardCor = StartCoroutine(ClosingCardRoutine(ClosingType.disizhangpai, 2, 0.3f));
            }
            enCurHandleType = HandleType.temp;
            // Setting the phase to temp makes StopCardAnimation return at once from now on.
            // Clearing the handle leaves the stop paths nothing to stop.
            mCheckCardCor = null;
        }
        /// <summary>
        /// Teardown matching OnDisable: it removes the head listener, empties the hand lists, stops
        /// the stored coroutines and hides the peek nodes.
        /// </summary>
        private void OnDisableInternal()
        {
            if (mHeadButton != null)
            {
                mHeadButton.onClick.RemoveListener(this.OnHeadClick);
            }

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
            if(mPaizhuoziCor != null)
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
        /// <summary>
        /// Without animate, the chip label shows the formatted value at once and is resized. With
        /// animate, a non-zero value counts up through JumpChipValue and zero shows the all-in
        /// text.
        /// </summary>
        public void SetChips(long chips, bool animate = false)
        {
            if (!animate)
            {
                string str = NumberFormatter.Format(chips);
                mChipsText.text = str;
                ResizeChipsText();
            }
            else
            {
                if (chips != 0)
                {
                    // Animates the label over 0.5 s, then calls OnChipsAnimationDone, which
                    // resizes the label to the final text length.
                    RootForPointGame.GetInstance().JumpChipValue(chips, mChipsText, false, true, OnChipsAnimationDone, 0.5f);
                }
                else
                {
                    // A stack of zero shows the localized all-in text instead of a number. This
                    // branch does not resize the label.
                    mChipsText.text = RenteZo<LocManager>.GetInstance().GetText(DominoTextId.KEY_GAME5_USER_GOLD_ALLIN);
                }
            }
        }
        /// <summary>
        /// Shows the totals last stored in mNewPoint. The size of the server hand decides which of
        /// the two labels are visible.
        /// </summary>
        public void UpdateCardPoints()
        {
            if(mHandCardFromServer != null)
            {
                ShowCardPoints(true, mHandCardFromServer.Count);
            }
        }
        /// <summary>
        /// Removes the listener that OnEnable added and stops every stored coroutine, so a seat
        /// hidden in the middle of a reveal does not keep running reveal steps. The hand lists are
        /// emptied; the tween list is only cleared, and its tweens are not killed here.
        /// </summary>
        private void OnDisable()
        {
            if (mHeadButton != null)
            {
                mHeadButton.onClick.RemoveListener(this.OnHeadClick);
            }
            mCurHandCard.Clear();
            mHandCardFromServer.Clear();
            mTweeners.Clear();
            if (mCheckCardCor != null)
            {
                StopCoroutine(mCheckCardCor);
                mCheckCardCor = null;
            }
            if(mClosingCardCor != null)
            {
                StopCoroutine(mClosingCardCor);
                mClosingCardCor = null;
            }
            if(mPaizhuoziCor != null)
            {
                StopCoroutine(mPaizhuoziCor);
                mPaizhuoziCor = null;
            }
            if (mFanpaiCor != null)
            {
                StopCoroutine(mFanpaiCor);
                mFanpaiCor = null;
            }
            if(mCuopaiGo != null && mCuopaiGo.activeSelf)
            {
                mCuopaiGo.SetActive(false);
            }
            if(mBigCardGo!= null && mBigCardGo.activeSelf)
            {
                mBigCardGo.SetActive(false);
            }
        }
        /// <summary>
        /// Fills the seat from a history record. The chip label shows the round's win amount, and
        /// the point labels start hidden. Head, banker icon, result and cards change only when
        /// bIsSet is true.
        /// </summary>
        public  void SetHistoryMember(DominoProto.hisMemberInfo member,bool isBanker,bool showResult = true)
        {
            int[] mCardList = member.handCards;
            string icon = member.icon;
            long winJetton = member.winJetton;
            int chair = member.iChairId;
            bool isSet = member.bIsSet;
            bool isPlay = member.bIsPlay;
            Debug.LogError("SetNickName;"+member.name);
            SetNickName(member.name);
            SetChips(winJetton);
            ShowCardPoints(false, 0);
            if (isSet)
            {
                SetHeadGray(false);
                if (mPlayerChip != null)
                {
                    mPlayerChip.Init(false);
                }
                SetCardTypeAndFee(string.Empty);
                if(member.feeJetton> 0)
                {
                    // The localized fee template has its {MONEY} placeholder replaced by the fee
                    // amount. A zero fee leaves the label empty.
                    SetCardTypeAndFee(RenteZo<LocManager>.GetInstance().GetText(DominoTextId.KEY_GAME5_FEE).Replace("{MONEY}",member.feeJetton.ToString()));
                }
                if (showResult)
                {
                    string str = CardTypeJudgeLogic.GetCardTypeText(mCardList);
                    // A seat with betState 1 never shows as a winner, even when the amount is
                    // positive.
                    mPlayerResult.ShowWinState(winJetton > 0 && !(member.betState == 1), str);
                }

                int iIcon = 0;
                // A missing or empty icon falls back to head 0. Any other string goes through
                // int.Parse, which throws FormatException if it is not numeric.
                if (icon == null || (icon != null && icon.Length == 0))
                {
                    iIcon = 0;
                }
                else
                {
                    iIcon = int.Parse(icon);
                }
                mHeadImage.sprite = UIManager.GetHeadIconSprite(iIcon);

                if (mZhangJiaImage != null)
                {
                    if (isBanker)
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
                // betState 1 hides the cards, grays the head and shows the fold chips. Otherwise a
                // playing seat shows its cards, and a seat that did not play is hidden and grayed.
                if (member.betState == 1)
                {
                    for (int i = 0; i < mUnOpenPokerArray.Length; i++)
                    {
                        mUnOpenPokerArray[i].gameObject.SetActive(false);
                    }

                    SetHeadGray(true);
                    if (mPlayerChip != null)
                    {
                        mPlayerChip.ShowChips(PokerOperationType.FOLD);
                    }
                }
                else if (isPlay)
                {
                    for (int i = 0; i < mUnOpenPokerArray.Length; i++)
                    {
                        // Slots beyond the card list are hidden, so a two-card hand shows two
                        // cards and only the first points label.
                        if (i < mCardList.Length)
                        {
                            SetCardImage(mUnOpenPokerArray[i], mCardList[i]);
                            mUnOpenPokerArray[i].gameObject.SetActive(true);
                            // The totals come from the full card list, which needs at least two
                            // entries.
                            CalculateCardPoints(mCardList);
                            ShowCardPoints(true, mCardList.Length);
                        }
                        else
                        {
                            mUnOpenPokerArray[i].gameObject.SetActive(false);
                        }
                    }

                }
                else
                {
                    for (int i = 0; i < mUnOpenPokerArray.Length; i++)
                    {
                        mUnOpenPokerArray[i].gameObject.SetActive(false);
                    }
                    SetHeadGray(true);
                }


            }
        }
        /// <summary>
        /// With a positive delay the text is stored, and Update shows it once Time.time passes the
        /// due time; a later call replaces a pending one. Otherwise the text is written at once and
        /// any pending text is cancelled. Without a label nothing happens.
        /// </summary>
        public void SetCardTypeAndFee(string text, float delay = -1)
        {
            if(mCardTypeAndFee == null)
            {
                return;
            }
            if(delay > 0)
            {
                mCardTypeAndFeeShowStr = text;
                mCardTypeAndFeeShowTime = Time.time + delay;
            }
            else
            {
                mCardTypeAndFee.text = text;
                mCardTypeAndFeeShowTime = -1;
            }
        }
        /// <summary>
        /// Hides the win effects on the result panel, if one is assigned.
        /// </summary>
        public void ResetResult()
        {
            if (mPlayerResult != null)
            {
                mPlayerResult.HideWinEffects();
            }
        }
        /// <summary>
        /// Plays the dominokaipai state on animator 0 from its start, waits one second, disables
        /// the animator and then shows every unopened slot.
        /// </summary>
        private IEnumerator OpenCardRoutine()
        {
            if (this.mAnimator.Length>0  && this.mAnimator[0] != null)
            {
                mAnimator[0].enabled = true;
                mAnimator[0].Play(dominokaipaiAnimationStr, 0, 0.0f);
            }
            yield return new WaitForSeconds(1);
            if (this.mAnimator[0] != null)
            {
                mAnimator[0].enabled = false;
            }
            for (int i = 0; i < mUnOpenPokerArray.Length; i++)
            {
                mUnOpenPokerArray[i].gameObject.SetActive(true);
            }
        }
        /// <summary>
        /// Puts the banker icon back on its rest spot (-53, -104), which is also the default target
        /// of FlyBankerIcon.
        /// </summary>
        private void ResetBankerPosition()
        {
            mZhangJiaImage.transform.localPosition = new Vector3(-53, -104);
        }

        /// <summary>
        /// Shows the banker icon and moves it to its rest spot, starting from the world position of
        /// from or, when from is null, from the rest spot itself. quick takes 0.1 s instead of 0.6
        /// s. The tween is returned so callers can chain it; hiding the icon returns null.
        /// </summary>
        public Tween FlyBankerIcon(bool show, Transform from, bool quick = false)
        {
            if (show)
            {
                mZhangJiaImage.gameObject.SetActive(true);
                // A zero value in mInitPos counts as unset, so the first call fills in the rest
                // spot.
                if (mInitPos == Vector3.zero)
                {
                    mInitPos = new Vector3(-53, -104, 0);
                }
                if (from != null)
                {
                    // from gives a world position. Converting it through this seat's parent yields
                    // the start point in local units.
                    mZhangJiaImage.transform.localPosition = transform.parent.InverseTransformPoint(from.position);
                }
                else
                {
                    mZhangJiaImage.transform.localPosition = new Vector3(-53, -104);
                }
                if (quick)
                {
                    return (mZhangJiaImage.transform.DOLocalMove(mInitPos, 0.1f)).OnComplete(OnBankerMoveDone);
                }

                return (mZhangJiaImage.transform.DOLocalMove(mInitPos, 0.6f)).OnComplete(ResetBankerPosition);
            }
            else
            {
                mZhangJiaImage.gameObject.SetActive(false);
                return null;
            } 
        } 
        /// <summary>
        /// The first points label is visible only when show is true and there are at least two
        /// cards, the second only with more than two. The text comes from mNewPoint, so a caller
        /// computes the totals first with CalculateCardPoints or ComputeCardPoints. A total of 9 is
        /// tinted with the highlight colour.
        /// </summary>
        public void ShowCardPoints(bool show, int cardCount)
        {
            mCardPointText[0].transform.parent.gameObject.SetActive(cardCount >= 2 ? show : false);
            mCardPointText[1].transform.parent.gameObject.SetActive(cardCount > 2 ? show : false);

            if (!show)
            {
                return;
            }

            mCardPointText[0].text = mNewPoint[0].ToString();
            mCardPointText[1].text = mNewPoint[1].ToString();
            mCardPointText[0].color = mNewPoint[0] == 9 ? new Color(0.98039216f,0.7647059f,0.1882353f) : Color.white;
            mCardPointText[1].color = mNewPoint[1] == 9 ? new Color(0.98039216f,0.7647059f,0.1882353f) : Color.white;
        }
        public void NoOp1()
        {
        }
        public void NoOp2()
        {
        }
        /// <summary>
        /// Writes the name at font size 24 and drops to 20 when the rendered width exceeds 150.
        /// There is no smaller step, so very long names can still overflow. The name is also kept
        /// in the public nickName field.
        /// </summary>
        public void ShowNickName(string name)
        {
            if(mNickName == null)
            {
                return;
            }
            this.mNickName.fontSize = 24;
            this.mNickName.text = name;
            if (mNickName.preferredWidth > 150)
            {
                this.mNickName.fontSize = 20;
            }
            nickName = name;
        }

        /// <summary>
        /// Stops the countdown through the widget; the widget's GameObject is left active.
        /// </summary>
        public void HideTimeCutdown()
        {
            if (mTimeCutdown != null)
            {
                mTimeCutdown.StopCountdown();
            }
        }
        public void NoOp3()
        {
        }
        /// <summary>
        /// Stores the new stack in the member record, so GetChipCount returns it, then refreshes
        /// the label through SetChips.
        /// </summary>
        public void UpdateChips(long chips, bool showAllIn, bool animate = false)
        {
            if(mRoomMember != null)
            {
                mRoomMember.jetton = chips;
            }
            if(mChipsText != null)
            {
                SetChips(chips, animate);
                // With showAllIn and a zero stack, the all-in text overrides the number. The head
                // image's "touxiang" child is then shown, so that child must exist.
                if (showAllIn && chips == 0)
                {
                    mChipsText.text = RenteZo<LocManager>.GetInstance().GetText(DominoTextId.KEY_GAME5_USER_GOLD_ALLIN);
                    ResizeChipsText();
                    mHeadImage.transform.Find("touxiang").gameObject.SetActive(true);
                }
            }
        }
        //根据原本牌的位置进行排序
        private void ReorderHandCards()
        {
            // Animates the cards in the unopened slots from local order into server order. Each
            // local card is matched to its index in the server hand, and the slot holding it moves
            // to that index's rest position. Nothing happens while mCurHandCard is empty.
            print($"mHandCardFromServer : {mHandCardFromServer.Count} mCurHandCard :{mCurHandCard.Count}");
            if(mCurHandCard.Count == 0)
            {
                return;
            }

            // Example: local [23, 41, 15, 66] after AppendNewCard and server [15, 23, 41, 66] give
            // map [1, 2, 0, 3], so the slot showing 23 moves to rest position 1.
            int[] cardMaps = new int[mHandCardFromServer.Count];
			var tmpHandCardFromServer = new List<int>();
			mHandCardFromServer.ForEach(a => tmpHandCardFromServer.Add(a));
            for (int i = 0; i < cardMaps.Length; i++)
            {
                if (i < mCurHandCard.Count)
                {
                    // Matched server entries are overwritten with -1 in the copy, so two local
                    // cards of equal value land on two different server entries.
                    cardMaps[i] = tmpHandCardFromServer.FindIndex(a => a == mCurHandCard[i]);//看一看服务器给的牌和本地哪张牌匹配
				}
                else
                {
                    // Slots beyond the local list fall back to the last local index.
                    cardMaps[i] = mCurHandCard.Count - 1;//如果最后一张发牌的牌位置为空,则位置就是最后一张牌
				}
                
                if (cardMaps[i] < tmpHandCardFromServer.Count)
                {
                    tmpHandCardFromServer[cardMaps[i]] = -1;//清空数据
				}
            }

            int index = 0;
            // Every earlier tween removes itself from mTweeners when it completes. The last tween
            // stays in the list, so the stop paths can still complete it.
            for(; index < this.mHandCardFromServer.Count - 1; index++)
            {
                Tweener tmp = null;
                tmp = mUnOpenPokerArray[index].rectTransform.DOLocalMove(mOriginCardPostion[cardMaps[index]], 0.5f).OnComplete(() => {
                    mUnOpenPokerArray[index].rectTransform.localPosition = mOriginCardPostion[cardMaps[index]];
                    mTweeners.Remove(tmp);
                    tmp = null;
                }).SetEase(Ease.OutQuad);
                this.mTweeners.Add(tmp);
            }
            // When the last card lands, the points for the whole server hand are shown and
            // StopCuopai forces the full cleanup in StopCardAnimation.
            mTweeners.Add(mUnOpenPokerArray[index].rectTransform.DOLocalMove(mOriginCardPostion[cardMaps[index]], 0.5f).SetEase(Ease.OutQuad).OnComplete(()=> {
                mUnOpenPokerArray[index].rectTransform.localPosition = mOriginCardPostion[cardMaps[index]];
                ShowCardPoints(true, mHandCardFromServer.Count);
                StopCuopai();
            }));

            // With fewer than four cards, the server order becomes the new local order for the
            // next AppendNewCard. With four cards the local list stays empty.
            mCurHandCard.Clear();
            tmpHandCardFromServer.Clear();
            if(mHandCardFromServer.Count != 4)
            {
                mHandCardFromServer.ForEach(a => mCurHandCard.Add(a));
            }
        }
        /// <summary>
        /// First sets a provisional width of 24 units per character, with at least six characters,
        /// then sets the final width to the text's preferred width plus one. Example: "12.5K" has 5
        /// characters, so the provisional width is 24 × 6 = 144, and "1,234,567" gives 216.
        /// </summary>
        private void ResizeChipsText()
        {
            this.mChipsText.GetComponent<RectTransform>().sizeDelta = new Vector2(24 * (this.mChipsText.text.Length < 6 ? 6 : this.mChipsText.text.Length), this.mChipsText.GetComponent<RectTransform>().sizeDelta.y);
            this.mChipsText.GetComponent<RectTransform>().sizeDelta = new Vector2(this.mChipsText.preferredWidth + 1, this.mChipsText.GetComponent<RectTransform>().sizeDelta.y);
        }

        /// <summary>
        /// Plays the given ClosingType state on animator 1, shows the fourth unopened slot after
        /// showDelay, and cleans up after hideDelay. It then computes the card-type text from the
        /// server hand, shows it 2 s later and reorders the hand. The handle stays set for another
        /// 3 s, during which the stop paths can still end the routine.
        /// </summary>
        private IEnumerator PlayClosingRoutine(ClosingType type, float showDelay, float hideDelay)
        {
            if (mAnimator[1] != null)
            {
                mAnimator[1].enabled = true;
                mAnimator[1].Play(type.ToString(), 0, 0.0f);
            }
            yield return new WaitForSeconds(showDelay);
            mUnOpenPokerArray[3].gameObject.SetActive(true);
            yield return new WaitForSeconds(hideDelay);
            print("动画播放完毕");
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
            this.mSpecialWinText = CardTypeJudgeLogic.GetCardTypeText(mHandCardFromServer.ToArray());
            SetCardTypeAndFee(mSpecialWinText, 2f);
            SortHandCards();
            yield return new WaitForSeconds(3f);
            mClosingCardCor = null;
        }
        /// <summary>
        /// Returns the stack stored in the member record; without a member it logs an error and
        /// returns 0.
        /// </summary>
        public long GetJetton()
        {
            if (mRoomMember != null)
            {
                return mRoomMember.jetton;
            }

            UnityEngine.Debug.LogError("mRoomMember is NULL!!!!");
            return 0;
        }

        /// <summary>
        /// Keeps the handle so OnDisable, the resets and OnDestroy can stop the open-card
        /// animation.
        /// </summary>
        public void StartOpenCard()
        {
            mFanpaiCor = StartCoroutine(OpenCardRoutine());
        }
        /// <summary>
        /// Ends whatever reveal step is running and leaves the hand in its final displayed state.
        /// In the temp phase it returns at once, which is why EndCuopai and StopCuopai set cuopai
        /// before calling it.
        /// </summary>
        public void StopCardAnimation()
        {
            if (enCurHandleType == HandleType.temp)
            {
                return;
            }
            for (int i = 0; i < mAnimator.Length; i++)
            {
                if (mAnimator[i] != null)
                {
                    mAnimator[i].enabled = false;
                }
            }

            if(this.mTweeners != null)
            {
                // Only the local player's tweens are handled here, because mIsPlayer is part of
                // the loop condition. Kill(true) jumps a playing tween to its end and runs its
                // OnComplete, so cards land on their targets before the slot is nulled.
                for (int i = 0; i < this.mTweeners.Count && this.mIsPlayer; i++)
                {
                    if (this.mTweeners[i] != null )
                    {
                        if (mTweeners[i].IsPlaying())
                        {
                            mTweeners[i].Kill(true);
                        }
                        mTweeners[i] = null;
                    }
                }
            }

            for (int i = 0; this.mTweeners != null && i < mTweeners.Count ;i++)
            {
                mTweeners[i].Kill(true);
            }
            // Stops the peek, closing and slap coroutines, then returns to the temp phase so taps
            // no longer send requests.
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
            if(mAnimator != null && mAnimator.Length > 1 && mAnimator[1] != null)
            {
                mAnimator[1].enabled = false;
            }
            enCurHandleType = HandleType.temp;
            if(mCuopai2D != null)
            {
                mCuopai2D.SetActive(false);
            }
            if(mFourthCard != null)
            {
                mFourthCard.SetActive(false);
            }
            // A bonus-card flight that is cut short is killed, and the fourth open card is hidden
            // here; the check below can show it again in place.
            if(mFlyCardTween != null)
            {
                mFlyCardTween[0].Kill();
                mFlyCardTween[1].Kill();
                if(mOpenPokerArray[3] != null)
                {
                    mOpenPokerArray[3].gameObject.SetActive(false);
                }
            }

            if (this.mSurpriseCardImg != null) this.mSurpriseCardImg.gameObject.SetActive(false);
            // The fourth open card is shown again only if it holds a sprite other than omk(0), the
            // one the resets assign, meaning a card was drawn onto it.
            if(mOpenPokerArray.Length == 4 && mOpenPokerArray[3] != null && mOpenPokerArray[3].sprite != RootForPointGame.GetInstance().omk(0))
            {
                mOpenPokerArray[3].gameObject.SetActive(true);
            }
            if (mPsRootGo != null)
            {
                mPsRootGo.SetActive(false);
            }
            // With all four server cards known, the hand is laid out face up in server order.
            if(mHandCardFromServer != null && mHandCardFromServer.Count == 4)
            {
                ShowOpenCards();
            }
        }

        public void SetWaitText(bool show)
        {
            if (mWaitText == null)
            {
                return;
            }

            mWaitText.SetActive(show);
        }
        /// <summary>
        /// Plays the given ClosingType state on animator 1, shows the fourth unopened slot after
        /// showDelay, and hides the enlarged card, the animator and the peek root after hideDelay.
        /// It then schedules the card-type text for 2 s later and calls SortHandCards. The handle
        /// is cleared only after a further 3 s.
        /// </summary>
        private IEnumerator ClosingCardRoutine(ClosingType type, float showDelay, float hideDelay)
        {
            if (mAnimator[1] != null)
            {
                mAnimator[1].enabled = true;
                mAnimator[1].Play(type.ToString(), 0, 0.0f);
            }
            yield return new WaitForSeconds(showDelay);
            mUnOpenPokerArray[3].gameObject.SetActive(true);
            yield return new WaitForSeconds(hideDelay);
            print("动画播放完毕");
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
            this.mSpecialWinText = CardTypeJudgeLogic.GetCardTypeText(mHandCardFromServer.ToArray());
            SetCardTypeAndFee(mSpecialWinText, 2f);
            SortHandCards();
            yield return new WaitForSeconds(3f);
            mClosingCardCor = null;
        }
        /// <summary>
        /// Shows the result using the card-type code of the first entry in CmpPlayerList, together
        /// with the text from the last closing or throw animation. The list must have at least one
        /// entry.
        /// </summary>
        public void ShowResult(DominoProto.PotCmpRes result)
        {
            if(mPlayerResult != null)
            {
                mPlayerResult.ShowWinByCode(result.CmpPlayerList[0].cardType, mSpecialWinText);
            }
        }
        /// <summary>
        /// Two-step resize: first a provisional width of 24 units per character with a minimum of
        /// six characters, then the preferred width plus one.
        /// </summary>
        private void AdjustChipsTextSize()
        {
            this.mChipsText.GetComponent<RectTransform>().sizeDelta = new Vector2(24 * (this.mChipsText.text.Length < 6 ? 6 : this.mChipsText.text.Length), this.mChipsText.GetComponent<RectTransform>().sizeDelta.y);

            this.mChipsText.GetComponent<RectTransform>().sizeDelta = new Vector2(this.mChipsText.preferredWidth + 1, this.mChipsText.GetComponent<RectTransform>().sizeDelta.y);
        }

        /// <summary>
        /// Lays out the seat for the room type and picks the bonus-card anchors. The banker icon
        /// returns to (-53, -104) and the chip pile is repositioned first. Only the seat whose
        /// parent is named "PlayerInfo_1 (3)" gets its card rows moved.
        /// </summary>
        public void SetRoomType(int roomType, bool flag = false)
        {
            this.mZhangJiaImage.transform.localPosition = new Vector3(-53, -104);
            mPlayerChip.SetSysPosition(roomType);

            if(gameObject.transform.parent.gameObject.name == "PlayerInfo_1 (3)")
            {
                // Open cards sit 30 units apart at y 20. Room type 5 starts them at x -328, so
                // they run -328, -298, -268, -238; any other type starts them at x 60. The
                // send-card animation starts at the first card.
                float width = roomType == 5 ? -328 : 60;
                // 开牌位置
                {
                    for (int i = 0; i < mOpenPokerArray.Length; i++)
                    {
                        mOpenPokerArray[i].transform.localPosition = new Vector3(width + 30 * i, 20, 0);
                    }
                    mSendCardAnimation.SetStartPos(new Vector3(width,mOpenPokerArray[0].transform.localPosition.y));
                }
                // 开牌遮罩
                {
                    if (mNeedToBig)
                    {
                        // Large layout: room type 5 puts the slots at -806, -673, -540, -407 and
                        // the labels at -736 and -466; other types start at 100 and 170.
                        width = roomType == 5 ? -806 : 100;
                        for (int i = 0; i < mUnOpenPokerArray.Length; i++)
                        {
                            mUnOpenPokerArray[i].GetComponent<RectTransform>().anchoredPosition = new Vector2(width + 133 * i, -131);
                            mOpenPokerMaskArray[i].GetComponent<RectTransform>().anchoredPosition = new Vector2(width + 133 * i, -131);
                        }

                        width = roomType == 5 ? -736 : 170;
                        for (int i = 0; i < mCardPointText.Length; i++)
                        {
                            mCardPointText[i].transform.parent.GetComponent<RectTransform>().anchoredPosition = new Vector2(width + 270 * i, 56);
                        }
                    }
                    else
                    {
                        // Normal layout: room type 5 puts the slots at -595, -495, -395, -295 and
                        // the labels at -550 and -360 at y 135; other types start at 60 and 105.
                        width = roomType == 5 ? -595 : 60;
                        for (int i = 0; i < mUnOpenPokerArray.Length; i++)
                        {
                            mUnOpenPokerArray[i].transform.localPosition = new Vector3(width + 100 * i, 0, 0);
                            mOpenPokerMaskArray[i].transform.localPosition = new Vector3(width + 100 * i, 0, 0);
                        }

                        width = roomType == 5 ? -550 : 105;
                        for (int i = 0; i < mCardPointText.Length; i++)
                        {
                            mCardPointText[i].transform.parent.localPosition = new Vector3(width + 190 * i, 135, 0);
                        }
                    }
                }
            }
            // Only room types 5 and 7 choose anchors; any other value keeps those of an earlier
            // call. The start and end arrays are used only when they hold exactly two entries,
            // with index 0 for type 5 and index 1 for type 7.
            switch (roomType)
            {
                case 5:
                    if(mSurpriseCardPtn5 != null)
                    {
                        mSurpriseCardImg.transform.position = mSurpriseCardPtn5.position;
                    }
                    if(mStartTf != null && mStartTf.Length == 2)
                    {
                        mRpStartTf = mStartTf[0];
                    }
                    if(mEndTf != null && mEndTf.Length == 2)
                    {
                        mRpEndTf = mEndTf[0];
                    }
                    if(mSurpriseCardPtn5 != null)
                    {
                        mCurSpCardTf = mSurpriseCardPtn5;
                    }
                    break;
                case 7:
                    if(mSurpriseCardPtn7 != null)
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
            // The bonus card and the particle root start hidden until ThrowCardRoutine shows them.
            if(mSurpriseCardImg != null)
            {
                mSurpriseCardImg.gameObject.SetActive(false);
            }
            if (mPsRootGo != null)
            {
                mPsRootGo.SetActive(false);
            }
        }
        /// <summary>
        /// Returns the seat to an empty hand. It stops animations and tweens, clears both hand
        /// lists, resets card sprites, tints and highlights, hides the labels and points, and puts
        /// the cards and the enlarged fourth card back in place.
        /// </summary>
        public void ResetPlayer()
        {
            if(mSurpriseCardImg != null)
            {
                mSurpriseCardImg.gameObject.SetActive(false);
            }
            for (int i = 0; i < mAnimator.Length; i++)
            {
                if (mAnimator[i] != null)
                {
                    mAnimator[i].enabled = false;
                }
            }

            if (this.mTweeners != null)
            {
                for (int i = 0; i < this.mTweeners.Count && this.mIsPlayer; i++)
                {
                    if (this.mTweeners[i] != null)
                    {
                        if (mTweeners[i].IsPlaying())
                        {
                            mTweeners[i].Kill(true);
                        }
                        mTweeners[i] = null;
                    }
                }
            }
            // StopCardAnimation does nothing in the temp phase. In that phase the explicit stops
            // that follow still end the open-card routine.
            StopCardAnimation();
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
            // omk(0) is the sprite every slot gets on reset. StopCardAnimation compares against it
            // to tell whether the fourth open card holds a card.
            Sprite nullSprite = RootForPointGame.GetInstance().omk(0);

            for (int i = 0; i < mOpenPokerArray.Length; i++)
            {
                mOpenPokerArray[i].sprite = nullSprite;
                mOpenPokerArray[i].gameObject.SetActive(false);
                mOpenPokerArray[i].color = mColorCardWhite;
            }
            // The three child images of the fourth open card are disabled, so no old card face
            // shows through before a new card is drawn.
            this.mOpenPokerArray[3].transform.GetChild(0).GetComponent<Image>().enabled = false;
            this.mOpenPokerArray[3].transform.GetChild(1).GetComponent<Image>().enabled = false;
            this.mOpenPokerArray[3].transform.GetChild(2).GetComponent<Image>().enabled = false;
            mCardTypeAndFeeShowTime = -1;
            if (mCardTypeAndFee != null)
            {
                mCardTypeAndFee.text = string.Empty;
            }
            ShowCardPoints(false, 0);


            for (int i = 0; i < mUnOpenPokerArray.Length; i++)
            {
                mUnOpenPokerArray[i].sprite = nullSprite;
                mUnOpenPokerArray[i].gameObject.SetActive(false);
                mUnOpenPokerArray[i].color = mColorCardWhite;
                // Each unopened slot needs a child named "SelectPoker"; the highlight from
                // MarkCards is switched off here.
                var selectPoker = mUnOpenPokerArray[i].transform.Find("SelectPoker");
                selectPoker.gameObject.SetActive(false);
            }

            for (int i = 0; i < mOpenPokerMaskArray.Length; i++)
            {
                mOpenPokerMaskArray[i].sprite = nullSprite;
                mOpenPokerMaskArray[i].gameObject.SetActive(false);
            }

            if (mHandCardRoot != null)
            {
                var animator = mHandCardRoot.GetComponent<Animator>();
                if (animator != null)
                {
                    animator.enabled = false;
                }
            }
            mSendCardAnimation.StopAnimation();
            SetHeadGray(false);
            SetWaitText(false);
            // The local player's slots are snapped back to their rest positions, undoing any
            // half-finished reorder.
            if (mIsPlayer)
            {
                for (int i = 0; i < mUnOpenPokerArray.Length; i++)
                {
                    mUnOpenPokerArray[i].transform.localPosition = mOriginCardPostion[i];
                }
            }
            if(mFourthCard != null && mFourthCard.activeSelf)
            {
                mFourthCard.SetActive(false);
                mFourthCard.transform.localPosition = mBigCardOriginPostion;
                mFourthCard.transform.localScale = mFourthCardScale;
            }
            mIsPaizhuozi = false;
        }

        /// <summary>
        /// Stops the countdown if the widget is assigned.
        /// </summary>
        public void StopTimeCutdown()
        {
            if(mTimeCutdown != null)
            {
                mTimeCutdown.StopCountdown();
            }
        }
        /// <summary>
        /// Uses the first comparison entry's card-type code together with the stored card-type
        /// text, so CmpPlayerList must not be empty.
        /// </summary>
        public void ShowPotResult(DominoProto.PotCmpRes result)
        {
            if (mPlayerResult != null)
            {
                mPlayerResult.ShowWinByCode(result.CmpPlayerList[0].cardType, mSpecialWinText);
            }
        }
        public void SetChipCallback(UIPointPlayerChip.Callback callback, bool flag)
        {
        }
        /// <summary>
        /// Returns an empty string when no member has been assigned.
        /// </summary>
        public string GetPlayerId()
        {
            if (mRoomMember != null)
            {
                return mRoomMember.id;
            }

            return string.Empty;
        }
        /// <summary>
        /// Redraws the cards still held locally into the slots, then clears both hand lists, grays
        /// the head and tints every open card gray. SetCardImage also snaps the local player's
        /// slots back to their rest positions.
        /// </summary>
        public void FoldHand()
        {
            if (mCurHandCard.Count > 0)
            {
                for (int i = 0; i < mCurHandCard.Count; i++)
                {
                    SetCardImage(mUnOpenPokerArray[i], mCurHandCard[i]);
                }
            }

            mHandCardFromServer.Clear();
            mCurHandCard.Clear();
            SetHeadGray(true);
            for (int i = 0; i < mOpenPokerArray.Length; i++)
            {
                mOpenPokerArray[i].color = mColorCardGray;
            }
        }
        /// <summary>
        /// Same teardown as OnDestroy: it drops the references, stops the stored coroutines and
        /// hides the peek nodes.
        /// </summary>
        private void OnDestroyInternal()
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
            if(mPaizhuoziCor != null)
            {
                StopCoroutine(mPaizhuoziCor);
                mPaizhuoziCor = null;
            }
            if (mFanpaiCor != null)
            {
                StopCoroutine(mFanpaiCor);
                mFanpaiCor = null;
            }
            // These nodes are hidden and their references dropped only when they are active;
            // inactive ones keep their reference.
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
        /// <summary>
        /// Draws a card onto a UI image. The ones digit picks the "PokerDown" sprite and the tens
        /// digit the "PokerUp" sprite, each at omk(digit + 1), and a zero digit disables that part.
        /// Example: card 35 gives PokerUp omk(4) and PokerDown omk(6). The image needs children
        /// named PokerUp, PokerDown and FrontLine.
        /// </summary>
        private void SetCardImage(Image image, int card)
        {
            // For the local player, every unopened slot is first snapped back to its rest
            // position, which interrupts any reorder offset.
            for (int i = 0; i < mUnOpenPokerArray.Length && mIsPlayer; i++)
            {
                mUnOpenPokerArray[i].transform.localPosition = mOriginCardPostion[i];
            }
            int pos = card % 10;
            int dir = (card / 10) % 10;

            image.sprite = RootForPointGame.GetInstance().omk(1);

            if (dir > 0)//设置边
            {
                image.gameObject.transform.Find("PokerUp").GetComponent<Image>().enabled = true;//设置为激活
                image.gameObject.transform.Find("PokerUp").GetComponent<Image>().sprite = RootForPointGame.GetInstance().omk(dir + 1);
            }
            else//设置反面
            {
                image.gameObject.transform.Find("PokerUp").GetComponent<Image>().enabled = false;
            }
            if (pos > 0)//设置点
            {
                image.gameObject.transform.Find("PokerDown").GetComponent<Image>().enabled = true;//设置为激活
                image.gameObject.transform.Find("PokerDown").GetComponent<Image>().sprite = RootForPointGame.GetInstance().omk(pos + 1);
            }
            else//点面
            {
                image.gameObject.transform.Find("PokerDown").GetComponent<Image>().enabled = false;
            }
            image.gameObject.transform.Find("FrontLine").GetComponent<Image>().enabled = true;//设置为激活
        }

        /// <summary>
        /// Same digit split as SetCardImage, but for a 3D card. The tens digit textures child 0 and
        /// the ones digit child 1, using omm(digit + 1), and a zero digit uses omm(8). Example:
        /// value 50 gives child 0 omm(6) and child 1 omm(8).
        /// </summary>
        private void SetCardTexture(GameObject card, int value)
        {
            int pos = value % 10;
            int dir = (value / 10) % 10;
            if (dir > 0)//设置边
            {
                card.transform.GetChild(0).GetComponent<Renderer>().materials[0].mainTexture = RootForPointGame.GetInstance().omm(dir + 1);
            }
            else//设置反面
            {
                card.transform.GetChild(0).GetComponent<Renderer>().materials[0].mainTexture = RootForPointGame.GetInstance().omm(8);
            }
            if (pos > 0)//设置点
            {
                card.transform.GetChild(1).GetComponent<Renderer>().materials[0].mainTexture = RootForPointGame.GetInstance().omm(pos + 1);
            }
            else//点面
            {
                card.transform.GetChild(1).GetComponent<Renderer>().materials[0].mainTexture = RootForPointGame.GetInstance().omm(8);
            }
        }
        /// <summary>
        /// Drops the scene references and the lists, and stops the stored coroutines, so no routine
        /// runs against a destroyed object. mTweeners must still exist, because its Count is read
        /// before it is nulled.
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
            if(mPaizhuoziCor != null)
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
        /// <summary>
        /// Completion of the quick banker move: the icon is snapped to its rest spot.
        /// </summary>
        private void OnBankerMoveDone()
        {
            mZhangJiaImage.transform.localPosition = new Vector3(-53, -104);
        }

        /// <summary>
        /// Wrapper kept for callers that resize the chip label; the two-step width rule lives in
        /// ResizeChipsText.
        /// </summary>
        private void FitChipsText()
        {
            ResizeChipsText();
        }
        /// <summary>
        /// Peek-and-slap timeline: 1 s in the cuopai phase, 4 s with the peek card open, 1 s to
        /// close, 1 s in the paizhuozi phase, then the closing animation unless a slap was
        /// registered. The flag and time parameters are not read.
        /// </summary>
        private IEnumerator ShowFourthCardRoutine(bool flag, float time = 2)
        {
            mIsShowFourthCard = true;
            mBigCardGo.SetActive(true);
            enCurHandleType = HandleType.cuopai;
            yield return new WaitForSeconds(1);
            if (mCuopai2D != null)//动画结束时直接开牌
            {
                mCuopai2D.SetActive(true);
                SetCardImage(mCuopai2D.transform.Find("Card").GetComponent<Image>(), mFourthCardCount);
                mBigCardGo.GetComponent<UIPointDragCard>().OpenCard();
                yield return new WaitForSeconds(mWaitCuopaiTime - 1);

                mBigCardGo.GetComponent<UIPointDragCard>().CloseCard();

                yield return new WaitForSeconds(1.0f);
                mCuopai2D.SetActive(false);
            }
            if (mFourthCard != null)//重置显示第四张牌的界面
            {
                mFourthCard.transform.localPosition = this.mBigCardOriginPostion;
                mFourthCard.transform.localScale = mFourthCardScale;
                mFourthCard.transform.localRotation = new Quaternion(0, 0, 0, 0);

                mFourthCard.GetComponent<Image>().enabled = true;

                mFourthCard.transform.GetChild(0).GetComponent<Image>().enabled = true;
                mFourthCard.transform.GetChild(1).GetComponent<Image>().enabled = true;
                mFourthCard.transform.GetChild(2).GetComponent<Image>().enabled = true;

                SetCardImage(mFourthCard.GetComponent<Image>(), mFourthCardCount);

                mFourthCard.SetActive(true);
            }
            // For mWaitPaizhuoziTime seconds, any tap sends the show-last-card request.
            enCurHandleType = HandleType.paizhuozi;
            yield return new WaitForSeconds(mWaitPaizhuoziTime);

            mBigCardGo.SetActive(false);
            if (!mIsPaizhuozi)
            {
                mClosingCardCor = StartCoroutine(ClosingCardRoutine(ClosingType.disizhangpai, 2, 0.3f));
            }
            enCurHandleType = HandleType.temp;
            mCheckCardCor = null;
        }

        /// <summary>
        /// A slot is tinted gray when its hole card is missing from player.cardList and white
        /// otherwise, then it is highlighted through its "SelectPoker" child when the hole card
        /// appears in highlightCards. holeCards must have at least as many entries as there are
        /// slots. Example: hole cards [12, 34, 56, 78] and cardList [12, 56] gray slots 1 and 3.
        /// </summary>
        public void MarkCards(DominoProto.CmpPlayer player, int[] highlightCards)
        {
            int[] mCardList = player.cardList;
            for (int i = 0; i < mUnOpenPokerArray.Length; i++)
            {
                int pos = -1;
                for (int j = 0; j < mCardList.Length; j++)
                {
                    if (mCardList[j] == player.holeCards[i])
                    {
                        pos = i;
                        break;
                    }
                }
                if (pos == -1)//需要置灰的牌
                {
                    mUnOpenPokerArray[i].color = mColorCardGray;
                }
                else
                {
                    mUnOpenPokerArray[i].color = mColorCardWhite;
                }
            }
            //高亮牌型显示需要显示
            for (int i = 0; i < mUnOpenPokerArray.Length; i++)
            {
                int index = -1;
                for (int j = 0; j < highlightCards.Length; j++)
                {
                    if (highlightCards[j] == player.holeCards[i])
                    {
                        index = i;
                        break;
                    }
                }
                if(index >= 0)
                {
                    Transform selectPoker = mUnOpenPokerArray[i].transform.Find("SelectPoker");//设置牌亮
                    selectPoker.gameObject.SetActive(true);
                }
            }
        }

        /// <summary>
        /// Appends the first card of cards that is not yet in mCurHandCard, records it as the
        /// fourth card and returns its index. It returns -1 when every card is already known.
        /// Example: local [12, 34, 56] and cards [12, 34, 56, 78] add 78 and return 3.
        /// </summary>
        private int AppendNewCard(int[] cards)
        {
            int index = -1;
            for (int i = 0; i < cards.Length; i++)//添加显示的牌 
            {
                if (mCurHandCard.FindIndex(a => a == cards[i]) == -1)
                {
                    index = i;
                    mCurHandCard.Add(cards[i]);
                    mFourthCardCount = cards[i];
                    break;
                }
            }
            return index;
        }
        /// <summary>
        /// Forcing the cuopai phase makes StopCardAnimation do its full cleanup, because it returns
        /// at once only in the temp phase.
        /// </summary>
        public void EndCuopai()
        {
            enCurHandleType = HandleType.cuopai;
            StopCardAnimation();
        }
        /// <summary>
        /// Returns null while the icon is hidden; FlyBankerIcon treats a null from as starting at
        /// the rest spot.
        /// </summary>
        public Transform GetBankerTransform()
        {
            if(mZhangJiaImage.gameObject.activeSelf)
            {
                return mZhangJiaImage.transform;
            }
            else
            {
                return null;
            }
        }
        /// <summary>
        /// Restarts the slap animation with the given card. With directSlap, the peek nodes and the
        /// enlarged card are hidden and the bonus card later moves into the fourth unopened slot;
        /// otherwise it flies to the fourth open card. The phase becomes paizhuozi, so taps keep
        /// sending the request while the animation runs.
        /// </summary>
        public void PlayThrowCard(bool directSlap, int card)
        {
            mIsShowFourthCard = true;
            if(mPaizhuoziCor != null)
            {
                StopCoroutine(mPaizhuoziCor);
            }
            if(mClosingCardCor != null)
            {
                StopCoroutine(mClosingCardCor);
            }
            if (directSlap)//直接拍桌子
            {
                mBigCardGo.SetActive(false);
                mCuopai2D.SetActive(false);
                mFourthCard.SetActive(false);
                mPaizhuoziCor = StartCoroutine(ThrowCardRoutine(false,card));
            }
            else
            {
                mPaizhuoziCor = StartCoroutine(ThrowCardRoutine(true,card));
            }
            enCurHandleType = HandleType.paizhuozi;
        }
        /// <summary>
        /// Animates the bonus card. A falling particle effect moves from the start anchor to the
        /// end anchor in 0.3 s, then the card appears with a squash-and-stretch. The direct branch
        /// then moves it into the fourth unopened slot and reorders the hand, about 6.5 s in total;
        /// the fly branch moves it onto the fourth open card, about 3.5 s in total.
        /// </summary>
        private IEnumerator SlapTableRoutine(bool flyCard, int card = 0)
        {
            RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(DominoSoundId.DOMINO_THROW_CARD));
            if (mPsRootGo != null) mPsRootGo.SetActive(false);
            if (mSurpriseCardImg != null)
            {
                mSurpriseCardImg.gameObject.SetActive(false);
                // The bonus card is reset to the room's bonus anchor (set by SetRoomType) before
                // each run, so a repeat starts from the same pose.
                mSurpriseCardImg.transform.position = this.mCurSpCardTf.position;
                mSurpriseCardImg.rectTransform.rotation = Quaternion.Euler(this.mCurSpCardTf.rotation.eulerAngles);
            }
            mOpenPokerArray[3].gameObject.SetActive(false);
            // The fourth open card gets the card image now but stays hidden until the fly branch
            // shows it.
            this.SetCardImage(mOpenPokerArray[3], card);
            //下落动画
            if (mPsRootGo != null)
            {
                mPsRootGo.transform.position = this.mRpStartTf.position;
                mPsRootGo.transform.localRotation =new Quaternion(mRpStartTf.localRotation.eulerAngles.x,0, 0, 0);
                // The effect starts at 1.5 times the end anchor's x scale on every axis and
                // shrinks to the end scale in 0.15 s after the 0.3 s move.
                mPsRootGo.transform.localScale = new Vector3(this.mRpEndTf.localScale.x * 1.5f, this.mRpEndTf.localScale.x * 1.5f, this.mRpEndTf.localScale.x * 1.5f);
                mPsRootGo.gameObject.SetActive(true);
                mPsRootGo.transform.GetChild(0).GetComponent<ParticleSystem>().Stop();
                mPsRootGo.transform.GetChild(1).GetComponent<ParticleSystem>().Stop();
                mPsRootGo.transform.GetChild(1).gameObject.SetActive(true);
                mPsRootGo.transform.GetChild(1).GetComponent<ParticleSystem>().Play();
                this.mPsRootGo.transform.DOMove(this.mRpEndTf.position, 0.3f);
                this.mPsRootGo.transform.DOLocalRotate(mRpEndTf.localRotation.eulerAngles, 0.3f);
                this.mPsRootGo.transform.DOScale(new Vector3(this.mRpEndTf.localScale.x * 1f, this.mRpEndTf.localScale.y * 1f, this.mRpEndTf.localScale.z * 1f), 0.15f).SetDelay(0.3f);
                yield return new WaitForSeconds(0.3f);
                mPsRootGo.transform.GetChild(0).gameObject.SetActive(true);
                mPsRootGo.transform.GetChild(0).GetComponent<ParticleSystem>().Play();
                yield return new WaitForSeconds(0.1f);
                mPsRootGo.transform.GetChild(1).GetComponent<ParticleSystem>().Stop();
                mPsRootGo.transform.GetChild(1).gameObject.SetActive(false);
                if (mSurpriseCardImg != null)
                {
                    this.SetCardImage(mSurpriseCardImg, card);
                    mSurpriseCardImg.gameObject.SetActive(true);
                    mSurpriseCardImg.transform.GetChild(3).gameObject.SetActive(true);
                }
                //先撞开牌堆的效果
                mSurpriseCardImg.transform.localScale = new Vector3(1f, 1f, 1f);
                // Every target is computed right after the scale was set to 1, so the values are
                // absolute: 0.85/0.85/0.7, then 1.1/1.1/1.2 after 0.1 s, then 0.95/0.95/0.85 after
                // 0.12 s, then back to 1.
                mSurpriseCardImg.transform.DOScale(new Vector3(mSurpriseCardImg.transform.localScale.x * 0.85f, mSurpriseCardImg.transform.localScale.y * 0.85f, mSurpriseCardImg.transform.localScale.z * 0.7f), 0.1f);
                mSurpriseCardImg.transform.DOScale(new Vector3(mSurpriseCardImg.transform.localScale.x * 1.1f, mSurpriseCardImg.transform.localScale.y * 1.1f, mSurpriseCardImg.transform.localScale.z * 1.2f), 0.12f).SetDelay(0.1f);
                mSurpriseCardImg.transform.DOScale(new Vector3(mSurpriseCardImg.transform.localScale.x * 0.95f, mSurpriseCardImg.transform.localScale.y * 0.95f, mSurpriseCardImg.transform.localScale.z * 0.85f), 0.15f).SetDelay(0.12f);
                mSurpriseCardImg.transform.DOScale(new Vector3(mSurpriseCardImg.transform.localScale.x * 1f, mSurpriseCardImg.transform.localScale.y, mSurpriseCardImg.transform.localScale.z), 0.16f);
                yield return new WaitForSeconds(0.3f);
                mPsRootGo.transform.GetChild(0).GetComponent<ParticleSystem>().Stop();
                mPsRootGo.transform.GetChild(0).gameObject.SetActive(false);
            }
            // Direct branch: after 1 s, the card moves to the fourth unopened slot's pose in 0.5
            // s. After another second the slot is shown, the card-type text is scheduled for 2 s
            // later and the hand is reordered; then the routine holds for 3 s.
            if (!flyCard)
            {
                yield return new WaitForSeconds(1f);
                mSurpriseCardImg.transform.GetChild(3).gameObject.SetActive(false);
                this.mSurpriseCardImg.transform.DOLocalMove(this.mUnOpenPokerArray[3].transform.localPosition, 0.5f);
                this.mSurpriseCardImg.transform.DOScale(this.mUnOpenPokerArray[3].transform.localScale, 0.5f);
                this.mSurpriseCardImg.transform.DOLocalRotate(mUnOpenPokerArray[3].transform.localRotation.eulerAngles, 0.5f);
                yield return new WaitForSeconds(1f);
                if (mBigCardGo != null)
                {
                    mBigCardGo.SetActive(false);
                }
                this.mSurpriseCardImg.gameObject.SetActive(false);
                this.mUnOpenPokerArray[3].gameObject.SetActive(true);
                this.mSpecialWinText = CardTypeJudgeLogic.GetCardTypeText(this.mHandCardFromServer.ToArray());
                this.SetCardTypeAndFee(mSpecialWinText, 2f);
                this.SortHandCards();
                yield return new WaitForSeconds(3f);
            }
            yield return new WaitForSeconds(0.8f);
            // Fly branch: waits mWaitSurpriseCardTime minus one second, then moves and rotates the
            // card onto the fourth open card over 1 s. The tweens are stored so StopCardAnimation
            // can kill them.
            if (flyCard && mSurpriseCardImg != null)//非直接拍桌子,搓牌后摸到对应牌,飞过去替换第四张牌
            {
                yield return new WaitForSeconds(mWaitSurpriseCardTime - 1);
                if(mFlyCardTween == null)
                {
                    mFlyCardTween = new Tweener[2];
                }
                mFlyCardTween[0] = this.mSurpriseCardImg.transform.DOLocalMove(this.mOpenPokerArray[3].transform.localPosition, 1.0f);
                mFlyCardTween[1] = this.mSurpriseCardImg.transform.DOLocalRotate(this.mOpenPokerArray[3].transform.localRotation.eulerAngles, 1.0f).OnComplete(()=> 
                {
                    mFlyCardTween[0] = null;
                    mFlyCardTween[1] = null;
                });
                yield return new WaitForSeconds(1);
                this.mSurpriseCardImg.gameObject.SetActive(false);
                this.mOpenPokerArray[3].gameObject.SetActive(true);
            }
            // Back in the temp phase, taps are ignored and StopCardAnimation returns at once.
            enCurHandleType = HandleType.temp;
        }
        /// <summary>
        /// Totals for the first pair and the rest of the hand, written by CalculateCardPoints and
        /// read by ShowCardPoints.
        /// </summary>
        private int[] mNewPoint = new int[2];
        private float mShowCuopaiTime = 1.5f;
        private int mWaitPaizhuoziTime = 1;
        /// <summary>
        /// Seconds the peek phase lasts. The card is open for this value minus one second, and one
        /// more second goes to closing it.
        /// </summary>
        private int mWaitCuopaiTime = 5;

        /// <summary>
        /// Target of the banker-icon move. It starts at zero, which FlyBankerIcon treats as unset.
        /// </summary>
        private Vector3 mInitPos = Vector3.zero;
        /// <summary>
        /// Adds the two digits of each card, counting a zero digit as 10. Cards 0 and 1 go into the
        /// first total and every later card into the second, each taken modulo 10. Example: {12,
        /// 30, 45, 6} give 16, so 6, and 25, so 5. Fewer than two cards would index past the array.
        /// </summary>
        public void CalculateCardPoints(int[] cards)
        {
            int point1 = 0;
            int point2 = 0;

            for (int i = 0; i < 2; i++)//先计算前面两张牌的点数
            {
                int minpoint = cards[i] % 10;  //个位
                int maxpoint = (cards[i] / 10) % 10;  //十位

                point1 += maxpoint == 0 ? 10 : maxpoint;   //显示的点数
                point1 += minpoint == 0 ? 10 : minpoint;  //隐藏的点数
            }
            for (int i = 2; i < cards.Length; i++)//先计算后面两张牌的点数
            {
                int minpoint1 = cards[i] % 10;  //个位
                int maxpoint1 = (cards[i] / 10) % 10;  //十位

                point2 += maxpoint1 == 0 ? 10 : maxpoint1;
                point2 += minpoint1 == 0 ? 10 : minpoint1;
            }

            point1 %= 10;
            point2 %= 10;

            mNewPoint[0] = point1;
            mNewPoint[1] = point2;
        }

        /// <summary>
        /// Adds the first card in cards that is not already in mCurHandCard, stores it in
        /// mFourthCardCount and returns its index, or returns -1 when nothing is new.
        /// </summary>
        private int AddNewCard(int[] cards)
        {
            int index = -1;
            for (int i = 0; i < cards.Length; i++)//添加显示的牌 
            {
                if (mCurHandCard.FindIndex(b => b == cards[i]) == -1)
                {
                    index = i;
                    mCurHandCard.Add(cards[i]);
                    mFourthCardCount = cards[i];
                    break;
                }
            }

            return index;
        }
        /// <summary>
        /// Lays the server hand out face up: each open card goes to the matching unopened slot's
        /// rest position, gets the server card's image, and has its mask hidden. The server hand
        /// must not hold more cards than there are open cards.
        /// </summary>
        private void ShowOpenCards()
        {
            if (mOriginCardPostion.Length != 4)
            {
                return;
            }

            for (int i = 0; i < mOriginCardPostion.Length; i++)
            {
                mOpenPokerArray[i].transform.localPosition = mOriginCardPostion[i];
            }

            if(mHandCardFromServer != null)
            {
                for (int i = 0; i < mHandCardFromServer.Count; i++)
                {
                    SetCardImage(mOpenPokerArray[i], mHandCardFromServer[i]);
                    mOpenPokerArray[i].gameObject.SetActive(true);
                    mOpenPokerMaskArray[i].gameObject.SetActive(false);
                }
            }
        }
        /// <summary>
        /// Tints every unopened slot gray, for example when the seat has folded.
        /// </summary>
        public void GrayAllCards()
        {
            for (int i = 0; i < mUnOpenPokerArray.Length; i++)//置灰
            {
                mUnOpenPokerArray[i].color = mColorCardGray;
            }
        }
        /// <summary>
        /// Redraws the locally held cards, clears both hand lists, grays the head and tints every
        /// open card gray.
        /// </summary>
        public void GrayOutHand()
        {
            if (mCurHandCard.Count > 0)
            {
                for (int i = 0; i < mCurHandCard.Count; i++)
                {
                    SetCardImage(mUnOpenPokerArray[i], mCurHandCard[i]);
                }
            }

            mHandCardFromServer.Clear();
            mCurHandCard.Clear();
            SetHeadGray(true);
            for (int i = 0; i < mOpenPokerArray.Length; i++)
            {
                mOpenPokerArray[i].color = mColorCardGray;
            }
        }
        /// <summary>
        /// Draws a card onto a UI image from its digits. The tens digit picks PokerUp at omk(tens +
        /// 1) and the ones digit picks PokerDown at omk(ones + 1); a zero digit disables that
        /// child. The local player's slots are also snapped back to their rest positions.
        /// </summary>
        private void SetPokerImage(Image image, int card)
        {
            for (int i = 0; i < mUnOpenPokerArray.Length && mIsPlayer; i++)
            {
                mUnOpenPokerArray[i].transform.localPosition = mOriginCardPostion[i];
            }
            int pos = card % 10;
            int dir = (card / 10) % 10;

            image.sprite = RootForPointGame.GetInstance().omk(1);

            if (dir > 0)//设置边
            {
                image.gameObject.transform.Find("PokerUp").GetComponent<Image>().enabled = true;//设置为激活
                image.gameObject.transform.Find("PokerUp").GetComponent<Image>().sprite = RootForPointGame.GetInstance().omk(dir + 1);
            }
            else//设置反面
            {
                image.gameObject.transform.Find("PokerUp").GetComponent<Image>().enabled = false;
            }
            if (pos > 0)//设置点
            {
                image.gameObject.transform.Find("PokerDown").GetComponent<Image>().enabled = true;//设置为激活
                image.gameObject.transform.Find("PokerDown").GetComponent<Image>().sprite = RootForPointGame.GetInstance().omk(pos + 1);
            }
            else//点面
            {
                image.gameObject.transform.Find("PokerDown").GetComponent<Image>().enabled = false;
            }
            image.gameObject.transform.Find("FrontLine").GetComponent<Image>().enabled = true;//设置为激活
        }
        /// <summary>
        /// Uses font size 24, or 20 when the rendered text is wider than 150. The name is also
        /// stored in the public nickName field.
        /// </summary>
        public void SetNickName(string name)
        {
            if(mNickName == null)
            {
                return;
            }
            this.mNickName.fontSize = 24;
            this.mNickName.text = name;
            if (mNickName.preferredWidth > 150)
            {
                this.mNickName.fontSize = 20;
            }
            nickName = name;
        }
        /// <summary>
        /// Flies the won chips to this seat and, when they arrive, animates the label up to the new
        /// total. The fee text is scheduled 1.5 s later even when no chip animation is assigned.
        /// </summary>
        public void ShowWinChips(long winChips, long totalChips, long fee)
        {
            UIPointPlayerChip.Callback callback = delegate
            {
                SetChips(totalChips, true);
            };
            if (mGetChipsAnimation != null)
            {
                print("--------------------------游戏结束--------------");
                mPlayerChip.FlyingChips(true, winChips, callback, true);
            }
            SetCardTypeAndFee(RenteZo<LocManager>.GetInstance().GetText(DominoTextId.KEY_GAME5_FEE).Replace("{MONEY}", fee.ToString()),1.5f);
        }
        /// <summary>
        /// Shows a history record: the win amount in the chip label, then head, banker icon, fee,
        /// result and cards only when bIsSet is true. A seat with betState 1 is shown folded, a
        /// playing seat shows its cards and points, and any other seat is hidden and grayed.
        /// </summary>
        public void ShowHistoryMember(DominoProto.hisMemberInfo member,bool isBanker,bool showResult = true)
        {
            int[] mCardList = member.handCards;
            string icon = member.icon;
            long winJetton = member.winJetton;
            int chair = member.iChairId;
            bool isSet = member.bIsSet;
            bool isPlay = member.bIsPlay;
            Debug.LogError("SetNickName;" + member.name);
            SetNickName(member.name);
            SetChips(winJetton);
            ShowCardPoints(false, 0);
            if (isSet)
            {
                SetHeadGray(false);
                if (mPlayerChip != null)
                {
                    mPlayerChip.Init(false);
                }
                SetCardTypeAndFee(string.Empty);
                if (member.feeJetton > 0)
                {
                    SetCardTypeAndFee(RenteZo<LocManager>.GetInstance().GetText(DominoTextId.KEY_GAME5_FEE).Replace("{MONEY}", member.feeJetton.ToString()));
                }
                if (showResult)
                {
                    string str = CardTypeJudgeLogic.GetCardTypeText(mCardList);
                    mPlayerResult.ShowWinState(winJetton > 0 && !(member.betState == 1), str);
                }

                int iIcon = 0;
                if (icon == null || (icon != null && icon.Length == 0))
                {
                    iIcon = 0;
                }
                else
                {
                    // A non-numeric icon string makes int.Parse throw; a null or empty string uses
                    // head 0.
                    iIcon = int.Parse(icon);
                }
                mHeadImage.sprite = UIManager.GetHeadIconSprite(iIcon);

                if (mZhangJiaImage != null)
                {
                    if (isBanker)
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
                if (member.betState == 1)
                {
                    for (int i = 0; i < mUnOpenPokerArray.Length; i++)
                    {
                        mUnOpenPokerArray[i].gameObject.SetActive(false);
                    }

                    SetHeadGray(true);
                    if (mPlayerChip != null)
                    {
                        mPlayerChip.ShowChips(PokerOperationType.FOLD);
                    }
                }
                else if (isPlay)
                {
                    for (int i = 0; i < mUnOpenPokerArray.Length; i++)
                    {
                        // Cards fill the slots in record order, and the slots past the record's
                        // length stay hidden.
                        if (i < mCardList.Length)
                        {
                            SetCardImage(mUnOpenPokerArray[i], mCardList[i]);
                            mUnOpenPokerArray[i].gameObject.SetActive(true);
                            CalculateCardPoints(mCardList);
                            ShowCardPoints(true, mCardList.Length);
                        }
                        else
                        {
                            mUnOpenPokerArray[i].gameObject.SetActive(false);
                        }
                    }

                }
                else
                {
                    for (int i = 0; i < mUnOpenPokerArray.Length; i++)
                    {
                        mUnOpenPokerArray[i].gameObject.SetActive(false);
                    }
                    SetHeadGray(true);
                }


            }
        }
        /// <summary>
        /// Hides the banker icon if it is assigned.
        /// </summary>
        public void HideBanker()
        {
            if (mZhangJiaImage != null)
            {
                mZhangJiaImage.gameObject.SetActive(false);
            }
        }
        /// <summary>
        /// Sends the show-last-card request in the paizhuozi phase on any tap, and in the cuopai
        /// phase only on a second tap within two seconds, which also stops the peek routine.
        /// Example: taps at 10.0 and 11.2 send; taps at 10.0 and 12.5 do not, but a third tap at
        /// 13.0 does, because each tap becomes the new reference.
        /// </summary>
        private void OnCardTapped()
        {
            mOnclickTimeSecond = Time.realtimeSinceStartup;
            if(enCurHandleType == HandleType.cuopai)//搓牌
            {
                if(mOnclickTimeSecond - mOnclickTimeFirst <= 2f && mOnclickTimeSecond - mOnclickTimeFirst > 0)
                {
                    StopCoroutine(mCheckCardCor);
                    // The request is serialized with JsonUtility and sent through
                    // UIManager.SendGameMessage with the room's game id and code 16.
                    var needSend = new DominoProto.CS_SUBS_SHOW_LAST_CARD();
                    var msg = JsonUtility.ToJson(needSend);
                    print("send message :" + msg);
                    UIManager.SendGameMessage(ServerCmd.CMD_GAME_MESSAGE, RootForPointGame.GetInstance().mGameID, 16, msg);
                }
            }
            else if(enCurHandleType == HandleType.paizhuozi)//拍桌子
            {
                var needSend = new DominoProto.CS_SUBS_SHOW_LAST_CARD();
                var msg = JsonUtility.ToJson(needSend);
                print("send message :" + msg);
                UIManager.SendGameMessage(ServerCmd.CMD_GAME_MESSAGE, RootForPointGame.GetInstance().mGameID, 16, msg);
            }
            mOnclickTimeFirst = mOnclickTimeSecond;
        }
        /// <summary>
        /// Forwards the remaining and total time to the countdown, if it is assigned.
        /// </summary>
        public void StartTimeCutdown(int time, int total)
        {
            if (mTimeCutdown != null)
            {
                mTimeCutdown.StartCountdown(time, total);
            }
        }
        /// <summary>
        /// Gray tint on every unopened slot.
        /// </summary>
        public void SetCardsGray()
        {
            for (int i = 0; i < mUnOpenPokerArray.Length; i++)//置灰
            {
                mUnOpenPokerArray[i].color = mColorCardGray;
            }
        }
        /// <summary>
        /// Immediate mode formats the value and resizes the label. Animated mode counts up over 0.5
        /// s for non-zero values and shows the all-in text for zero.
        /// </summary>
        public void SetChipsText(long chips, bool animate = false)
        {
            if (!animate)
            {
                string str = NumberFormatter.Format(chips);
                mChipsText.text = str;
                ResizeChipsText();
            }
            else
            {
                if (chips != 0)
                {
                    RootForPointGame.GetInstance().JumpChipValue(chips, mChipsText, false, true, OnChipsAnimationDone, 0.5f);
                }
                else
                {
                    mChipsText.text = RenteZo<LocManager>.GetInstance().GetText(DominoTextId.KEY_GAME5_USER_GOLD_ALLIN);
                }
            }
        }
        /// <summary>
        /// Runs when JumpChipValue finishes, so the label width fits the final digits.
        /// </summary>
        private void OnChipsAnimationDone()
        {
            ResizeChipsText();
        }
        /// <summary>
        /// Binds the seat to a member: it stores the record, writes the name, stack and head icon,
        /// and empties every card slot. The member's icon string must be empty or numeric.
        /// mTimeCutdown must be assigned, because it is hidden without a null check.
        /// </summary>
        public void InitRoomMember(ClientProto.RoomMember member)
        {
            mRoomMember = member;
            SetNickName(member.name);
            SetChips(member.jetton);
            int iIcon = 0;
            if (member.icon == null || (member.icon != null && member.icon.Length == 0))
            {
                iIcon = 0;
            }
            else
            {
                iIcon = int.Parse(member.icon);
            }
            mHeadImage.sprite = UIManager.GetHeadIconSprite(iIcon);

            if (mZhangJiaImage != null)
            {
                bool isZhuang = RootForPointGame.GetInstance().one(mRoomMember.chair);
            }

            // Every open, unopened and mask slot gets the omk(0) sprite and is hidden, so nothing
            // from an earlier occupant stays on screen.
            Sprite nullSprite = RootForPointGame.GetInstance().omk(0);

            for (int i = 0; i < mOpenPokerArray.Length; i++)
            {
                mOpenPokerArray[i].sprite = nullSprite;
                mOpenPokerArray[i].gameObject.SetActive(false);
            }

            for (int i = 0; i < mUnOpenPokerArray.Length; i++)
            {
                mUnOpenPokerArray[i].sprite = nullSprite;
                mUnOpenPokerArray[i].gameObject.SetActive(false);
            }

            for (int i = 0; i < mOpenPokerMaskArray.Length; i++)
            {
                mOpenPokerMaskArray[i].sprite = nullSprite;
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
        /// Full seat reset. It stops reveal animations, tweens and the open-card routine, empties
        /// both hand lists, resets every slot's sprite, tint and highlight, clears the pending text
        /// and points, and restores the card and fourth-card positions. The head is ungrayed and
        /// the wait text hidden.
        /// </summary>
        public void ClearPlayer()
        {
            if(mSurpriseCardImg != null)
            {
                mSurpriseCardImg.gameObject.SetActive(false);
            }
            for (int i = 0; i < mAnimator.Length; i++)
            {
                if (mAnimator[i] != null)
                {
                    mAnimator[i].enabled = false;
                }
            }

            if (this.mTweeners != null)
            {
                for (int i = 0; i < this.mTweeners.Count && this.mIsPlayer; i++)
                {
                    if (this.mTweeners[i] != null)
                    {
                        if (mTweeners[i].IsPlaying())
                        {
                            mTweeners[i].Kill(true);
                        }
                        mTweeners[i] = null;
                    }
                }
            }
            StopCardAnimation();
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
            Sprite nullSprite = RootForPointGame.GetInstance().omk(0);

            for (int i = 0; i < mOpenPokerArray.Length; i++)
            {
                mOpenPokerArray[i].sprite = nullSprite;
                mOpenPokerArray[i].gameObject.SetActive(false);
                mOpenPokerArray[i].color = mColorCardWhite;
            }
            // mOpenPokerArray needs at least four entries, because the fourth one's first three
            // children are addressed directly.
            this.mOpenPokerArray[3].transform.GetChild(0).GetComponent<Image>().enabled = false;
            this.mOpenPokerArray[3].transform.GetChild(1).GetComponent<Image>().enabled = false;
            this.mOpenPokerArray[3].transform.GetChild(2).GetComponent<Image>().enabled = false;
            mCardTypeAndFeeShowTime = -1;
            if (mCardTypeAndFee != null)
            {
                mCardTypeAndFee.text = string.Empty;
            }
            ShowCardPoints(false, 0);

            for (int i = 0; i < mUnOpenPokerArray.Length; i++)
            {
                mUnOpenPokerArray[i].sprite = nullSprite;
                mUnOpenPokerArray[i].gameObject.SetActive(false);
                mUnOpenPokerArray[i].color = mColorCardWhite;
                var selectPoker = mUnOpenPokerArray[i].transform.Find("SelectPoker");
                selectPoker.gameObject.SetActive(false);
            }

            for (int i = 0; i < mOpenPokerMaskArray.Length; i++)
            {
                mOpenPokerMaskArray[i].sprite = nullSprite;
                mOpenPokerMaskArray[i].gameObject.SetActive(false);
            }

            if (mHandCardRoot != null)
            {
                var animator = mHandCardRoot.GetComponent<Animator>();
                if (animator != null)
                {
                    animator.enabled = false;
                }
            }
            mSendCardAnimation.StopAnimation();
            SetHeadGray(false);
            SetWaitText(false);
            if (mIsPlayer)
            {
                for (int i = 0; i < mUnOpenPokerArray.Length; i++)
                {
                    mUnOpenPokerArray[i].transform.localPosition = mOriginCardPostion[i];
                }
            }
            if(mFourthCard != null && mFourthCard.activeSelf)
            {
                mFourthCard.SetActive(false);
                mFourthCard.transform.localPosition = mBigCardOriginPostion;
                mFourthCard.transform.localScale = mFourthCardScale;
            }
            mIsPaizhuozi = false;
        }
        /// <summary>
        /// Writes the stack into the member record and refreshes the label. When showAllIn is set
        /// and the stack is zero, it shows the all-in text and activates the head's "touxiang"
        /// child.
        /// </summary>
        public void RefreshChips(long chips, bool showAllIn, bool animate = false)
        {
            if(mRoomMember != null)
            {
                mRoomMember.jetton = chips;
            }
            if(mChipsText != null)
            {
                SetChips(chips, animate);
                if (showAllIn && chips == 0)
                {
                    mChipsText.text = RenteZo<LocManager>.GetInstance().GetText(DominoTextId.KEY_GAME5_USER_GOLD_ALLIN);
                    ResizeChipsText();
                    mHeadImage.transform.Find("touxiang").gameObject.SetActive(true);
                }
            }
        }
        /// <summary>
        /// Shows the stored totals, with label visibility decided by the size of the server hand.
        /// </summary>
        public void RefreshCardPoints()
        {
            if(mHandCardFromServer != null)
            {
                ShowCardPoints(true, mHandCardFromServer.Count);
            }
        }
        /// <summary>
        /// Removes the chips in front of this seat through the chip widget.
        /// </summary>
        public void ClearChip()
        {
            mPlayerChip.ClearChips();
        }

        public UIPointSendCardAnimation GetSendCardAnimation()
        {
            return mSendCardAnimation;
        }
        /// <summary>
        /// Returns an empty string until a member is assigned.
        /// </summary>
        public string GetMemberId()
        {
            if (mRoomMember != null)
            {
                return mRoomMember.id;
            }

            return string.Empty;
        }
        /// <summary>
        /// A positive delay defers the text until Update sees Time.time pass the due time;
        /// otherwise the text is written at once and any pending text is dropped.
        /// </summary>
        public void ShowCardTypeAndFee(string text, float delay = -1)
        {
            if (mCardTypeAndFee == null)
            {
                return;
            }
            if (delay > 0)
            {
                mCardTypeAndFeeShowStr = text;
                mCardTypeAndFeeShowTime = Time.time + delay;
            }
            else
            {
                mCardTypeAndFee.text = text;
                mCardTypeAndFeeShowTime = -1;
            }
        }
        public void ShowBet(Game5.enBetActionType bet, long chips, bool flag = false)
        {
        }
        /// <summary>
        /// Returns 0 once OnDestroy has released the list.
        /// </summary>
        public int GetServerCardCount()
        {
            if(mHandCardFromServer == null)
            {
                return 0;
            }

            return mHandCardFromServer.Count;
        }
        /// <summary>
        /// Plays the click sound, then toggles the profile page: it closes the page when it is on
        /// top, or opens it and initializes each detail view under it with this seat's member.
        /// </summary>
        private void OnHeadButtonClick()
        {
            RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(DominoSoundId.DOMINO_CLICK));
            if (UIManager.GetTopPageName().Equals(UGUIHelper.S_PROFILEPAGE_POINTGAME))
            {
                GameObject trans = UIManager.GetTopPage();
                if (trans != null)
                {
                    var detailGo = trans.GetComponent<InfoDetailForPointGame>();
                    if (detailGo != null)
                    {
                        detailGo.CloseSelf();
                    }
                }
            }
            else
            {
                GameObject tapDetailInfo = UIManager.ShowPage(UGUIHelper.S_PROFILEPAGE_POINTGAME, false);

                if (tapDetailInfo != null)
                {
                    var detailGos = tapDetailInfo.GetComponentsInChildren<InfoDetailForPointGame>();
                    if (detailGos != null)
                    {
                        foreach (var item in detailGos)
                        {
                            if (item != null)
                            {
                                item.Init(mRoomMember);
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// If the screen that UIManager.GetTopPageName() names is the current top screen, the existing detail view is
        /// refreshed. Otherwise the detail view is opened for this seat's member.
        /// </summary>
        private void OnHeadClick()
        {
            RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(DominoSoundId.DOMINO_CLICK));
            // When the profile page is already on top, the click closes it, so repeated head
            // clicks open and close it in turn.
            if (UIManager.GetTopPageName().Equals(UGUIHelper.S_PROFILEPAGE_POINTGAME))
            {
                GameObject trans = UIManager.GetTopPage();
                if (trans != null)
                {
                    var detailGo = trans.GetComponent<InfoDetailForPointGame>();
                    if (detailGo != null)
                    {
                        detailGo.CloseSelf();
                    }
                }
            }
            else
            {
                // Every InfoDetailForPointGame under the opened page is given this seat's member
                // record, which may be null before a member is assigned.
                GameObject tapDetailInfo = UIManager.ShowPage(UGUIHelper.S_PROFILEPAGE_POINTGAME, false);

                if (tapDetailInfo != null)
                {
                    var detailGos = tapDetailInfo.GetComponentsInChildren<InfoDetailForPointGame>();
                    if (detailGos != null)
                    {
                        foreach (var item in detailGos)
                        {
                            if (item != null)
                            {
                                item.Init(mRoomMember);
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Public entry to the head tint used by the table logic.
        /// </summary>
        public void SetHeadDark(bool gray)
        {
            SetHeadGray(gray);
        }
        public void HideBankerIcon()
        {
            if (mZhangJiaImage != null)
            {
                mZhangJiaImage.gameObject.SetActive(false);
            }
        }
        public void ShowWaitText(bool show)
        {
            if (mWaitText == null)
            {
                return;
            }

            mWaitText.SetActive(show);
        }
        /// <summary>
        /// In the cuopai phase only a second tap within two seconds counts, and it also stops the
        /// peek routine. In the paizhuozi phase every tap sends the request. Each tap's time
        /// becomes the reference for the next one.
        /// </summary>
        private void OnTableTapped()
        {
            mOnclickTimeSecond = Time.realtimeSinceStartup;
            if (enCurHandleType == HandleType.cuopai)//搓牌
            {
                if (mOnclickTimeSecond - mOnclickTimeFirst <= 2f && mOnclickTimeSecond - mOnclickTimeFirst > 0)
                {
                    StopCoroutine(mCheckCardCor);
                    var needSend = new DominoProto.CS_SUBS_SHOW_LAST_CARD();
                    var msg = JsonUtility.ToJson(needSend);
                    print("send message :" + msg);
                    UIManager.SendGameMessage(ServerCmd.CMD_GAME_MESSAGE, RootForPointGame.GetInstance().mGameID, 16, msg);
                }
            }
            else if (enCurHandleType == HandleType.paizhuozi)//拍桌子
            {
                var needSend = new DominoProto.CS_SUBS_SHOW_LAST_CARD();
                var msg = JsonUtility.ToJson(needSend);
                print("send message :" + msg);
                UIManager.SendGameMessage(ServerCmd.CMD_GAME_MESSAGE, RootForPointGame.GetInstance().mGameID, 16, msg);
            }
            mOnclickTimeFirst = mOnclickTimeSecond;

        }
        public void NoOp4()
        {
        }
        /// <summary>
        /// Puts every open card on its slot's rest position, draws the server hand onto them in
        /// server order and hides their masks.
        /// </summary>
        private void RestoreOpenCards()
        {
            if (mOriginCardPostion.Length != 4)
            {
                return;
            }
            for (int i = 0; i < mOriginCardPostion.Length; i++)
            {
                mOpenPokerArray[i].transform.localPosition = mOriginCardPostion[i];
            }

            if (mHandCardFromServer != null)
            {
                for (int i = 0; i < mHandCardFromServer.Count; i++)
                {
                    this.SetCardImage(mOpenPokerArray[i], mHandCardFromServer[i]);
                    mOpenPokerArray[i].gameObject.SetActive(true);
                    mOpenPokerMaskArray[i].gameObject.SetActive(false);
                }
            }
        }
        public void SetGray(bool gray)
        {
            SetHeadGray(gray);
        }
        /// <summary>
        /// Shows the banker icon and tweens it from from's world position, converted into local
        /// units, to (-53, -104): 0.1 s when quick, otherwise 0.6 s. The tween is returned for
        /// chaining. Hiding the icon returns null.
        /// </summary>
        public Tween MoveBankerIcon(bool show, Transform from, bool quick = false)
        {
            if (show)
            {
                mZhangJiaImage.gameObject.SetActive(true);
                if (mInitPos == Vector3.zero)
                {
                    mInitPos = new Vector3(-53, -104, 0);
                }
                if (from != null)
                {
                    mZhangJiaImage.transform.localPosition = transform.parent.InverseTransformPoint(from.position);
                }
                else
                {
                    mZhangJiaImage.transform.localPosition = new Vector3(-53, -104);
                }
                if (quick)
                {
                    return (mZhangJiaImage.transform.DOLocalMove(mInitPos, 0.1f)).OnComplete(OnBankerMoveDone);
                }

                return (mZhangJiaImage.transform.DOLocalMove(mInitPos, 0.6f)).OnComplete(ResetBankerPosition);
            }
            else
            {
                mZhangJiaImage.gameObject.SetActive(false);
                return null;
            }
        }
        /// <summary>
        /// Bonus-card animation: a falling particle effect lands on the end anchor, then the card
        /// pops in. With flyCard false it moves into the fourth unopened slot, the hand is
        /// reordered and the card-type text is scheduled, about 6.5 s in total. With flyCard true
        /// it flies onto the fourth open card after about 2.8 s. The routine ends in the temp
        /// phase.
        /// </summary>
        private IEnumerator ThrowCardRoutine(bool flyCard, int card = 0)
        {
            RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(DominoSoundId.DOMINO_THROW_CARD));
            if (mPsRootGo != null) mPsRootGo.SetActive(false);
            if (mSurpriseCardImg != null)
            {
                mSurpriseCardImg.gameObject.SetActive(false);
                mSurpriseCardImg.transform.position = this.mCurSpCardTf.position;
                mSurpriseCardImg.rectTransform.rotation = Quaternion.Euler(this.mCurSpCardTf.rotation.eulerAngles);
            }
            mOpenPokerArray[3].gameObject.SetActive(false);
            this.SetCardImage(mOpenPokerArray[3], card);
            //下落动画
            if (mPsRootGo != null)
            {
                mPsRootGo.transform.position = this.mRpStartTf.position;
                mPsRootGo.transform.localRotation = new Quaternion(mRpStartTf.localRotation.eulerAngles.x, 0, 0, 0);
                // The effect starts at 1.5 times the end x scale and shrinks to the end scale in
                // 0.15 s after the 0.3 s move.
                mPsRootGo.transform.localScale = new Vector3(this.mRpEndTf.localScale.x * 1.5f, this.mRpEndTf.localScale.x * 1.5f, this.mRpEndTf.localScale.x * 1.5f);
                mPsRootGo.gameObject.SetActive(true);
                mPsRootGo.transform.GetChild(0).GetComponent<ParticleSystem>().Stop();
                mPsRootGo.transform.GetChild(1).GetComponent<ParticleSystem>().Stop();
                mPsRootGo.transform.GetChild(1).gameObject.SetActive(true);
                mPsRootGo.transform.GetChild(1).GetComponent<ParticleSystem>().Play();
                this.mPsRootGo.transform.DOMove(this.mRpEndTf.position, 0.3f);
                this.mPsRootGo.transform.DOLocalRotate(mRpEndTf.localRotation.eulerAngles, 0.3f);
                this.mPsRootGo.transform.DOScale(new Vector3(this.mRpEndTf.localScale.x * 1f, this.mRpEndTf.localScale.y * 1f, this.mRpEndTf.localScale.z * 1f), 0.15f).SetDelay(0.3f);
                yield return new WaitForSeconds(0.3f);
                mPsRootGo.transform.GetChild(0).gameObject.SetActive(true);
                mPsRootGo.transform.GetChild(0).GetComponent<ParticleSystem>().Play();
                yield return new WaitForSeconds(0.1f);
                mPsRootGo.transform.GetChild(1).GetComponent<ParticleSystem>().Stop();
                mPsRootGo.transform.GetChild(1).gameObject.SetActive(false);
                if (mSurpriseCardImg != null)
                {
                    this.SetCardImage(mSurpriseCardImg, card);
                    mSurpriseCardImg.gameObject.SetActive(true);
                    mSurpriseCardImg.transform.GetChild(3).gameObject.SetActive(true);
                }
                //先撞开牌堆的效果
                mSurpriseCardImg.transform.localScale = new Vector3(1, 1, 1);
                // These scale targets come from the scale just set to 1, so each one is absolute
                // rather than compounded.
                mSurpriseCardImg.transform.DOScale(new Vector3(mSurpriseCardImg.transform.localScale.x * 0.85f, mSurpriseCardImg.transform.localScale.y * 0.85f, mSurpriseCardImg.transform.localScale.z * 0.7f), 0.1f);
                mSurpriseCardImg.transform.DOScale(new Vector3(mSurpriseCardImg.transform.localScale.x * 1.1f, mSurpriseCardImg.transform.localScale.y * 1.1f, mSurpriseCardImg.transform.localScale.z * 1.2f), 0.12f).SetDelay(0.1f);
                mSurpriseCardImg.transform.DOScale(new Vector3(mSurpriseCardImg.transform.localScale.x * 0.95f, mSurpriseCardImg.transform.localScale.y * 0.95f, mSurpriseCardImg.transform.localScale.z * 0.85f), 0.15f).SetDelay(0.12f);
                mSurpriseCardImg.transform.DOScale(new Vector3(mSurpriseCardImg.transform.localScale.x * 1f, mSurpriseCardImg.transform.localScale.y, mSurpriseCardImg.transform.localScale.z), 0.16f);
                yield return new WaitForSeconds(0.3f);
                mPsRootGo.transform.GetChild(0).GetComponent<ParticleSystem>().Stop();
                mPsRootGo.transform.GetChild(0).gameObject.SetActive(false);
            }
            // Direct slap: after a further second the card tweens in 0.5 s to the fourth unopened
            // slot's pose, then the slot is shown and SortHandCards places the cards in server
            // order.
            if (!flyCard)
            {
                yield return new WaitForSeconds(1f);
                mSurpriseCardImg.transform.GetChild(3).gameObject.SetActive(false);
                this.mSurpriseCardImg.transform.DOLocalMove(this.mUnOpenPokerArray[3].transform.localPosition, 0.5f);
                this.mSurpriseCardImg.transform.DOScale(this.mUnOpenPokerArray[3].transform.localScale, 0.5f);
                this.mSurpriseCardImg.transform.DOLocalRotate(mUnOpenPokerArray[3].transform.localRotation.eulerAngles, 0.5f);
                yield return new WaitForSeconds(1f);
                if (mBigCardGo != null)
                {
                    mBigCardGo.SetActive(false);
                }
                this.mSurpriseCardImg.gameObject.SetActive(false);
                this.mUnOpenPokerArray[3].gameObject.SetActive(true);
                this.mSpecialWinText = CardTypeJudgeLogic.GetCardTypeText(this.mHandCardFromServer.ToArray());
                this.SetCardTypeAndFee(mSpecialWinText, 2f);

                this.SortHandCards();
                yield return new WaitForSeconds(3f);
            }
            yield return new WaitForSeconds(0.8f);
            // Fly branch: the two tweens are stored so StopCardAnimation can kill them. The rotate
            // tween's completion clears both slots.
            if (flyCard && mSurpriseCardImg != null)//非直接拍桌子,搓牌后摸到对应牌,飞过去替换第四张牌
            {
                yield return new WaitForSeconds(mWaitSurpriseCardTime - 1);
                if (mFlyCardTween == null)
                {
                    mFlyCardTween = new Tweener[2];
                }
                mFlyCardTween[0] = this.mSurpriseCardImg.transform.DOLocalMove(this.mOpenPokerArray[3].transform.localPosition, 1.0f);
                mFlyCardTween[1] = this.mSurpriseCardImg.transform.DOLocalRotate(this.mOpenPokerArray[3].transform.localRotation.eulerAngles, 1.0f).OnComplete(() =>
                {
                    mFlyCardTween[0] = null;
                    mFlyCardTween[1] = null;
                });

                yield return new WaitForSeconds(1);
                this.mSurpriseCardImg.gameObject.SetActive(false);
                this.mOpenPokerArray[3].gameObject.SetActive(true);
            }
            enCurHandleType = HandleType.temp;
        }

        /// <summary>
        /// The chip label counts up to totalChips once the flying chips arrive. The fee label is
        /// scheduled 1.5 s later either way.
        /// </summary>
        public void PlayWinChips(long winChips, long totalChips, long fee)
        {
            UIPointPlayerChip.Callback callback = delegate
            {
                SetChips(totalChips, true);
            };
            if (mGetChipsAnimation != null)
            {
                print("--------------------------游戏结束--------------");
                mPlayerChip.FlyingChips(true, winChips, callback, true);
            }
            SetCardTypeAndFee(RenteZo<LocManager>.GetInstance().GetText(DominoTextId.KEY_GAME5_FEE).Replace("{MONEY}", fee.ToString()), 1.5f);
        }
        public void SetBet(Game5.enBetActionType bet,long chips,bool flag = false) 
        {
        }
        /// <summary>
        /// Returns the size of the server hand, or 0 once the list has been released.
        /// </summary>
        public int GetHandCardCount()
        {
            if(mHandCardFromServer ==null)
            {
                return 0;
            }
            return mHandCardFromServer.Count;
        }
        /// <summary>
        /// Tints each slot gray unless its hole card is in player.cardList, then lights the
        /// "SelectPoker" child of every slot whose hole card is in highlightCards. A lit slot is
        /// not cleared here; the resets switch it off.
        /// </summary>
        public void HighlightCards(DominoProto.CmpPlayer player,int[] highlightCards)
        {
            int[] mCardList = player.cardList;
            for (int i = 0; i < mUnOpenPokerArray.Length; i++)
            {
                int pos = -1;
                for (int j = 0; j < mCardList.Length; j++)
                {
                    if (mCardList[j] == player.holeCards[i])
                    {
                        pos = i;
                        break;
                    }
                }
                if (pos == -1)//需要置灰的牌
                {
                    mUnOpenPokerArray[i].color = mColorCardGray;
                }
                else
                {
                    mUnOpenPokerArray[i].color = mColorCardWhite;
                }
            }
            //高亮牌型显示需要显示
            for (int i = 0; i < mUnOpenPokerArray.Length; i++)
            {
                int index = -1;
                for (int j = 0; j < highlightCards.Length; j++)
                {
                    if (highlightCards[j] == player.holeCards[i])
                    {
                        index = i;
                        break;
                    }
                }
                if (index >= 0)
                {
                    Transform selectPoker = mUnOpenPokerArray[i].transform.Find("SelectPoker");//设置牌亮
                    selectPoker.gameObject.SetActive(true);
                }
            }
        }
        /// <summary>
        /// Returns at once in the temp phase. Otherwise it disables the animators, completes the
        /// tweens, stops the reveal coroutines and hides the peek and bonus nodes. The fourth open
        /// card is shown again when it already holds a card, and with four server cards the whole
        /// hand is laid out face up.
        /// </summary>
        public void StopAllCardAnimation()
        {
            if (enCurHandleType == HandleType.temp)
            {
                return;
            }
            for (int i = 0; i < mAnimator.Length; i++)
            {
                if (mAnimator[i] != null)
                {
                    mAnimator[i].enabled = false;
                }
            }

            if (this.mTweeners != null)
            {
                for (int i = 0; i < this.mTweeners.Count && this.mIsPlayer; i++)
                {
                    if (this.mTweeners[i] != null)
                    {
                        if (mTweeners[i].IsPlaying())
                        {
                            mTweeners[i].Kill(true);
                        }
                        mTweeners[i] = null;
                    }
                }
            }

            for (int i = 0; this.mTweeners != null && i < mTweeners.Count; i++)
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
            if (mAnimator != null && mAnimator.Length > 1 && mAnimator[1] != null)
            {
                mAnimator[1].enabled = false;
            }
            enCurHandleType = HandleType.temp;
            if (mCuopai2D != null)
            {
                mCuopai2D.SetActive(false);
            }
            if (mFourthCard != null)
            {
                mFourthCard.SetActive(false);
            }
            if (mFlyCardTween != null)
            {
                mFlyCardTween[0].Kill();
                mFlyCardTween[1].Kill();
                if (mOpenPokerArray[3] != null)
                {
                    mOpenPokerArray[3].gameObject.SetActive(false);
                }
            }

            if (this.mSurpriseCardImg != null) this.mSurpriseCardImg.gameObject.SetActive(false);
            if (mOpenPokerArray.Length == 4 && mOpenPokerArray[3] != null && mOpenPokerArray[3].sprite != RootForPointGame.GetInstance().omk(0))
            {
                mOpenPokerArray[3].gameObject.SetActive(true);
            }
            if (mPsRootGo != null)
            {
                mPsRootGo.SetActive(false);
            }
            if (mHandCardFromServer != null && mHandCardFromServer.Count == 4)
            {
                ShowOpenCards();
            }
        }
        public void ResetChip()
        {
            mPlayerChip.ClearChips();
        }
        /// <summary>
        /// Sets the cuopai phase so the stop below is not skipped by its temp guard. SortHandCards
        /// relies on this when the last card lands.
        /// </summary>
        public void StopCuopai()
        {
            enCurHandleType = HandleType.cuopai;
            StopCardAnimation();
        }

        /// <summary>
        /// Builds the hand lists, the four-entry rest-position array and the tween list, marks the
        /// local player by object name and records the fourth card's position.
        /// </summary>
        private void AwakeInternal()
        {
            mCurHandCard = new List<int>();
            mHandCardFromServer = new List<int>();
            mOriginCardPostion = new Vector3[4];
            mTweeners = new List<Tweener>();
            if (transform.name == "PokerGame") mIsPlayer = true;
            if (mFourthCard != null)
            {
                this.mBigCardOriginPostion = mFourthCard.transform.localPosition;
            }
        }
        /// <summary>
        /// Applies a pending card-type or fee text once its due time has passed, then marks nothing
        /// as pending.
        /// </summary>
        private void Update()
        {
            if(mCardTypeAndFeeShowTime > 0 && Time.time > mCardTypeAndFeeShowTime)
            {
                mCardTypeAndFeeShowTime = -1;
                mCardTypeAndFee.text = mCardTypeAndFeeShowStr;
            }
        }
        /// <summary>
        /// Restarts the slap animation for the given card. A direct slap hides the peek nodes and
        /// moves the card into the fourth unopened slot; otherwise the card flies to the fourth
        /// open card. The old coroutines are stopped first so that two animations do not drive the
        /// same images.
        /// </summary>
        public void ShowThrowCard(bool directSlap, int card)
        {
            mIsShowFourthCard = true;
            if (mPaizhuoziCor != null)
            {
                StopCoroutine(mPaizhuoziCor);
            }
            if (mClosingCardCor != null)
            {
                StopCoroutine(mClosingCardCor);
            }
            if (directSlap)//直接拍桌子
            {
                mBigCardGo.SetActive(false);
                mCuopai2D.SetActive(false);
                mFourthCard.SetActive(false);
                mPaizhuoziCor = StartCoroutine(ThrowCardRoutine(false, card));
            }
            else
            {
                mPaizhuoziCor = StartCoroutine(ThrowCardRoutine(true, card));
            }
            enCurHandleType = HandleType.paizhuozi;
        }
        public UIPointSendCardAnimation GetSendCardAnim()
        {
            return mSendCardAnimation;
        }
        /// <summary>
        /// Returns the icon transform only while the icon is visible, and null otherwise.
        /// </summary>
        public Transform GetBankerIcon()
        {
            if(mZhangJiaImage.gameObject.activeSelf)
            {
                return mZhangJiaImage.transform;
            }
            else
            {
                return null;
            }
        }
        public void ClearResult()
        {
            if (mPlayerResult != null)
            {
                mPlayerResult.HideWinEffects();
            }
        }
        public void RegisterChipCallback(UIPointPlayerChip.Callback callback, bool flag)
        {
        }
        /// <summary>
        /// The handle is stored so the disable, reset and destroy paths can stop the routine.
        /// </summary>
        public void PlayOpenCard()
        {
            mFanpaiCor = StartCoroutine(OpenCardRoutine());
        }
        /// <summary>
        /// Runs the dominokaipai state on animator 0 for one second, then disables the animator and
        /// shows every unopened slot.
        /// </summary>
        private IEnumerator FlipCardRoutine()
        {
            if (this.mAnimator.Length > 0 && this.mAnimator[0] != null)
            {
                mAnimator[0].enabled = true;
                mAnimator[0].Play(dominokaipaiAnimationStr, 0, 0.0f);
            }
            yield return new WaitForSeconds(1);
            if (this.mAnimator[0] != null)
            {
                mAnimator[0].enabled = false;
            }
            for (int i = 0; i < mUnOpenPokerArray.Length; i++)
            {
                mUnOpenPokerArray[i].gameObject.SetActive(true);
            }
        }
        /// <summary>
        /// Textures a 3D card. The tens digit sets child 0 and the ones digit child 1, each to
        /// omm(digit + 1), and a zero digit falls back to omm(8). Example: 7 gives child 0 omm(8)
        /// and child 1 omm(8).
        /// </summary>
        private void SetModelCardTexture(GameObject card, int value)
        {
            int pos = value % 10;
            int dir = (value / 10) % 10;
            if (dir > 0)//设置边
            {
                card.transform.GetChild(0).GetComponent<Renderer>().materials[0].mainTexture = RootForPointGame.GetInstance().omm(dir + 1);
            }
            else//设置反面
            {
                card.transform.GetChild(0).GetComponent<Renderer>().materials[0].mainTexture = RootForPointGame.GetInstance().omm(8);
            }
            if (pos > 0)//设置点
            {
                card.transform.GetChild(1).GetComponent<Renderer>().materials[0].mainTexture = RootForPointGame.GetInstance().omm(pos + 1);
            }
            else//点面
            {
                card.transform.GetChild(1).GetComponent<Renderer>().materials[0].mainTexture = RootForPointGame.GetInstance().omm(8);
            }
        }
        /// <summary>
        /// Snaps the banker icon to its rest spot (-53, -104).
        /// </summary>
        private void ResetBankerPos()
        {
            mZhangJiaImage.transform.localPosition = new Vector3(-53, -104);
        }
        private void RestoreBankerPosition()
        {
            mZhangJiaImage.transform.localPosition = new Vector3(-53, -104);
        }
        /// <summary>
        /// Resets the banker icon, moves the chip pile, re-lays the card rows for the seat whose
        /// parent is named "PlayerInfo_1 (3)", and chooses the bonus anchors for room type 5 or 7.
        /// Example: room type 7 in the normal layout puts the slots at 60, 160, 260, 360.
        /// </summary>
        public void SetupRoomType(int roomType, bool flag = false)
        {
            this.mZhangJiaImage.transform.localPosition = new Vector3(-53, -104);
            mPlayerChip.SetSysPosition(roomType);

            if(gameObject.transform.parent.gameObject.name == "PlayerInfo_1 (3)")
            {
                float width = roomType == 5 ? -328 : 60;
                // 开牌位置
                {
                    for (int i = 0; i < mOpenPokerArray.Length; i++)
                    {
                        mOpenPokerArray[i].transform.localPosition = new Vector3(width + 30 * i, 20, 0);
                    }
                    mSendCardAnimation.SetStartPos(new Vector3(width,mOpenPokerArray[0].transform.localPosition.y));
                }
                // 开牌遮罩
                {
                    if (mNeedToBig)
                    {
                        width = roomType == 5 ? -806 : 100;
                        for (int i = 0; i < mUnOpenPokerArray.Length; i++)
                        {
                            mUnOpenPokerArray[i].GetComponent<RectTransform>().anchoredPosition = new Vector2(width + 133 * i, -131);
                            mOpenPokerMaskArray[i].GetComponent<RectTransform>().anchoredPosition = new Vector2(width + 133 * i, -131);
                        }

                        width = roomType == 5 ? -736 : 170;
                        for (int i = 0; i < mCardPointText.Length; i++)
                        {
                            mCardPointText[i].transform.parent.GetComponent<RectTransform>().anchoredPosition = new Vector2(width + 270 * i, 56);
                        }
                    }
                    else
                    {
                        width = roomType == 5 ? -595 : 60;
                        for (int i = 0; i < mUnOpenPokerArray.Length; i++)
                        {
                            mUnOpenPokerArray[i].transform.localPosition = new Vector3(width + 100 * i, 0, 0);
                            mOpenPokerMaskArray[i].transform.localPosition = new Vector3(width + 100 * i, 0, 0);
                        }

                        width = roomType == 5 ? -550 : 105;
                        for (int i = 0; i < mCardPointText.Length; i++)
                        {
                            mCardPointText[i].transform.parent.localPosition = new Vector3(width + 190 * i, 135, 0);
                        }
                    }
                }
            }
            switch (roomType)
            {
                case 5:
                    if(mSurpriseCardPtn5 != null)
                    {
                        mSurpriseCardImg.transform.position = mSurpriseCardPtn5.position;
                    }
                    if(mStartTf != null && mStartTf.Length == 2)
                    {
                        mRpStartTf = mStartTf[0];
                    }
                    if(mEndTf != null && mEndTf.Length == 2)
                    {
                        mRpEndTf = mEndTf[0];
                    }
                    if(mSurpriseCardPtn5 != null)
                    {
                        mCurSpCardTf = mSurpriseCardPtn5;
                    }
                    break;
                case 7:
                    if(mSurpriseCardPtn7 != null)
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
            if(mSurpriseCardImg != null)
            {
                mSurpriseCardImg.gameObject.SetActive(false);
            }
            if (mPsRootGo != null)
            {
                mPsRootGo.SetActive(false);
            }
        }
        /// <summary>
        /// Shows the pending text once Time.time passes its due time and sets the due time to -1.
        /// </summary>
        private void UpdateInternal()
        {
            if (mCardTypeAndFeeShowTime > 0 && Time.time > mCardTypeAndFeeShowTime)
            {
                mCardTypeAndFeeShowTime = -1;
                mCardTypeAndFee.text = mCardTypeAndFeeShowStr;
            }
        }
        //根据原本牌的位置进行排序
        private void SortHandCards()
        {
            // Moves the cards from the order they were dealt into the server's order. Each local
            // card is matched to its first unused position in the server hand; for example, local
            // [23, 41, 15, 66] against server [15, 23, 41, 66] gives the map [1, 2, 0, 3]. Each
            // slot then tweens in 0.5 s to the rest position of its mapped index.
            print($"mHandCardFromServer : {mHandCardFromServer.Count} mCurHandCard :{mCurHandCard.Count}");
            if(mCurHandCard.Count == 0)
            {
                return;
            }

            int[] cardMaps = new int[mHandCardFromServer.Count];
            var tmpHandCardFromServer = new List<int>();
            mHandCardFromServer.ForEach(a => tmpHandCardFromServer.Add(a));
            for (int i = 0; i < cardMaps.Length; i++)
            {
                if (i < mCurHandCard.Count)
                {
                    cardMaps[i] = tmpHandCardFromServer.FindIndex(a => a == mCurHandCard[i]);//看一看服务器给的牌和本地哪张牌匹配
                }
                else
                {
                    cardMaps[i] = mCurHandCard.Count - 1;//如果最后一张发牌的牌位置为空,则位置就是最后一张牌
                }

                // A matched server entry is set to -1 in the copy, so a later card of the same
                // value finds the next occurrence.
                if (cardMaps[i] < tmpHandCardFromServer.Count)
                {
                    tmpHandCardFromServer[cardMaps[i]] = -1;//清空数据
                }
            }

            int index = 0;
            for(; index < this.mHandCardFromServer.Count - 1; index++)
            {
                Tweener tmp = null;
                tmp = mUnOpenPokerArray[index].rectTransform.DOLocalMove(mOriginCardPostion[cardMaps[index]], 0.5f).OnComplete(() => {
                    mUnOpenPokerArray[index].rectTransform.localPosition = mOriginCardPostion[cardMaps[index]];
                    mTweeners.Remove(tmp);
                    tmp = null;
                }).SetEase(Ease.OutQuad);
                this.mTweeners.Add(tmp);
            }
            // The last tween shows the points for the full server hand and calls StopCuopai when
            // it completes.
            mTweeners.Add(mUnOpenPokerArray[index].rectTransform.DOLocalMove(mOriginCardPostion[cardMaps[index]], 0.5f).SetEase(Ease.OutQuad).OnComplete(()=> {
                mUnOpenPokerArray[index].rectTransform.localPosition = mOriginCardPostion[cardMaps[index]];
                ShowCardPoints(true, mHandCardFromServer.Count);
                StopCuopai();
            }));

            mCurHandCard.Clear();
            tmpHandCardFromServer.Clear();
            // With four cards the local order is left empty; with fewer cards it takes the server
            // order for the next AppendNewCard.
            if(mHandCardFromServer.Count != 4)
            {
                mHandCardFromServer.ForEach(a => mCurHandCard.Add(a));
            }
        }
        /// <summary>
        /// Stores the member and shows their name, stack and head icon. An icon that is null or
        /// empty maps to head 0. Every card, mask and open slot is given the omk(0) sprite and
        /// hidden, and the countdown and card-type label are cleared.
        /// </summary>
        public void SetRoomMember(ClientProto.RoomMember member)
        {
            mRoomMember = member;
            SetNickName(member.name);
            SetChips(member.jetton);
            int iIcon = 0;
            if (member.icon == null || (member.icon != null && member.icon.Length == 0))
            {
                iIcon = 0;
            }
            else
            {
                iIcon = int.Parse(member.icon);
            }
            mHeadImage.sprite = UIManager.GetHeadIconSprite(iIcon);

            if (mZhangJiaImage != null)
            {
                bool isZhuang = RootForPointGame.GetInstance().one(mRoomMember.chair);
            }

            Sprite nullSprite = RootForPointGame.GetInstance().omk(0);

            for (int i = 0; i < mOpenPokerArray.Length; i++)
            {
                mOpenPokerArray[i].sprite = nullSprite;
                mOpenPokerArray[i].gameObject.SetActive(false);
            }

            for (int i = 0; i < mUnOpenPokerArray.Length; i++)
            {
                mUnOpenPokerArray[i].sprite = nullSprite;
                mUnOpenPokerArray[i].gameObject.SetActive(false);
            }

            for (int i = 0; i < mOpenPokerMaskArray.Length; i++)
            {
                mOpenPokerMaskArray[i].sprite = nullSprite;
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
        /// Gray head tint for an inactive seat; false restores white.
        /// </summary>
        private void SetHeadImageGray(bool gray)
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
    }
}
