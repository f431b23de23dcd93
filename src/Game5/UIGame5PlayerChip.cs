/*
 * Drives one seat's bet display on a poker table: a badge for each action type, a value text, and
 * a root image that opens by scaling on Y, plus flying chip images that DOTween moves between the
 * seat and the pot. SetChipsTypeAndValue records the action and amount and flies the chips in;
 * when the last one lands, the badge shows and the text animates. ClearChipsWithTween flies them
 * toward the pot position taken from UIGame5Root, then collapses the seat through InitSelfSource.
 * Every entry point first calls the private Init, which kills all running tweens so animations
 * never overlap. Init(bool) also records each flying chip's starting anchored position once, and
 * later resets reuse it.
 */
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Game5
{
    public class UIGame5PlayerChip : MonoBehaviour
    {
        /// <summary>
        /// Indexed by (int)PokerActionType, so each action value needs a badge at its own index.
        /// </summary>
        [SerializeField]
        private GameObject[] mTypeArray;
        [SerializeField]
        private Text mValueText;
        [SerializeField]
        private Transform mTableChipRootTrans;
        [SerializeField]
        private Image mPlayerChipRootImage;

        [SerializeField]
        private GameObject[] mFlyingChips;

        [SerializeField]
        private Transform chipsFivePosition;
        [SerializeField]
        private Transform chipsSevenPosition;

        [SerializeField]
        private Transform mChipsAniFather;

        [SerializeField]
        private UIGame5Root mGameRoot;

        private Tween chipTween;
        private PokerActionType mChipType;
        private long mChipCount;

        /// <summary>
        /// Starting anchored positions of the flying chips. An all-zero first entry means they have
        /// not been recorded yet.
        /// </summary>
        private Vector3[] mChipsOriginPostion = new Vector3[mFlyingChipsCount];
        private List<Tweener> mTweeners = new List<Tweener>();
        /// <summary>
        /// Sizes mChipsOriginPostion, so mFlyingChips must not hold more entries than this, since
        /// loops index both arrays by mFlyingChips.Length.
        /// </summary>
        private const int mFlyingChipsCount = 3;
        [SerializeField]
        private int mTweenCount;

        /// <summary>
        /// Adds up every amount passed to SetChipsTypeAndValue until Init(bool) or InitSelfSource
        /// resets it to 0.
        /// </summary>
        [SerializeField]
        private long curTurnChips = 0;
        private int textInt = -1;

        private Tween mChipsImgTween;

        /// <summary>
        /// Text colors, indexed by action type the same way as mTypeArray, so the type's int value
        /// must be 0 to 5.
        /// </summary>
        private Color[] mTypeColor = { new Color(29 / 255f, 199 / 255f, 189 / 255f), new Color(250 / 255f, 195 / 255f, 48 / 255f), new Color(29 / 255f, 199 / 255f, 189 / 255f), new Color(1, 71 / 255f, 71 / 255f), new Color(29 / 255f, 199 / 255f, 189 / 255f), new Color(250 / 255f, 195 / 255f, 48 / 255f) };

        /// <summary>
        /// World position of the root image, taken by the first ClearChipsWithTween. Init restores
        /// it when it kills chipTween; zero means it was never taken.
        /// </summary>
        private Vector3 mCachePos = Vector3.zero;

        public delegate void ChangePlayerChipsComplete();
        /// <summary>
        /// Every chip moves to originPos[i]. Without usePos that target is pos, so the chips fly
        /// from where they are now to pos. With usePos, each chip jumps to pos and flies back to
        /// its recorded start. hideSelf first puts the chips back at their start positions. The
        /// chip array must not be empty, because the last chip is always indexed.
        /// </summary>
        private void InitPlayerChip(Vector3 pos, bool usePos, long chips, ChangePlayerChipsComplete sc = null, bool hideSelf = false, float timeTween = 0.6f)
        {
            Vector3[] originPos = new Vector3[mFlyingChips.Length];
            for (int i = 0; i < mFlyingChips.Length; i++)
            {
                originPos[i] = pos;
                if (hideSelf)
                    (mFlyingChips[i].transform as RectTransform).anchoredPosition = mChipsOriginPostion[i];
            }
            if (usePos)
            {
                for (int i = 0; i < mFlyingChips.Length; i++)
                {
                    RectTransform _tempTrans = (mFlyingChips[i].transform as RectTransform);
                    _tempTrans.anchoredPosition = mChipsOriginPostion[i];
                    originPos[i] = _tempTrans.position;
                    mFlyingChips[i].transform.position = pos;
                }
            }
            // Only the last chip gets sc. All chips share the same duration, so the callback runs
            // once, when the group lands.
            int m = 0;
            for (; m < mFlyingChips.Length - 1; m++)
            {
                ChangePlayerChipsValue(mFlyingChips[m], chips, originPos[m], timeTween, null);
            }
            ChangePlayerChipsValue(mFlyingChips[m], chips, originPos[m], timeTween, sc);
        }

        /// <summary>
        /// 初始化
        /// </summary>
        public void Init( bool startFlyingChips=true)
        {
            // Kills any running animation before the display is reset.
            Init();

            for (int i = 0; i < mTypeArray.Length; i++)
            {
                mTypeArray[i].gameObject.SetActive(false);
            }
            // Y scale 0 collapses the root image, and an alpha of 1/255 leaves it all but
            // invisible until ShowChipsImage opens it.
            mPlayerChipRootImage.rectTransform.localScale = new Vector3(1, 0, 1);
            mPlayerChipRootImage.color = new Color(1, 1, 1, 1 / 255f);
            mValueText.gameObject.SetActive(false);
            mValueText.text = "0";
            curTurnChips = 0;
            // Start positions are recorded only once, on the first call that passes
            // startFlyingChips. ClearChipsWithTween passes false so it never records mid-flight
            // positions. Each chip is also renamed after this object's grandparent.
            if (mChipsOriginPostion[0] == new Vector3(0, 0, 0) && startFlyingChips)
            {
                // If the container is not assigned, it is looked up by path from the hierarchy
                // root.
                if(mChipsAniFather==null)
                mChipsAniFather = base.transform.root.Find("Canvas/PlayerRoot/ChipAniFather");

                for (int i = 0; i < mFlyingChips.Length; i++)
                {
                    if (mFlyingChips[i] != null)
                    {
                        mChipsOriginPostion[i] = (mFlyingChips[i].transform as RectTransform).anchoredPosition;
                        mFlyingChips[i].transform.name = base.transform.parent.parent.name;
                    }
                }
            }
        }
        
        /// <summary>
        /// 结束动画播放
        /// </summary>
        private void Init()
        {
            if (chipTween != null)
            {
                chipTween.Kill();
                if (mCachePos != Vector3.zero)
                {
                    mPlayerChipRootImage.transform.position = mCachePos;
                }
               
            }
            // The flying chips are hidden only when tweeners were still registered. Killing them
            // does not fire OnComplete, so callbacks of an interrupted flight never run.
            if (mTweeners.Count != 0)
            {
                for (int i = 0; i < mTweeners.Count; i++)
                {
                    if (mTweeners[i] != null)
                    {
                        mTweeners[i].Kill();
                    }
                }
                mTweeners.Clear();
                for (int i = 0; i < mFlyingChips.Length; i++)
                {
                    mFlyingChips[i].SetActive(false);
                }
            }
            // An interrupted opening snaps to full scale instead of staying half open.
            if (mChipsImgTween != null)
            {
                mChipsImgTween.Kill();
                mPlayerChipRootImage.rectTransform.localScale = new Vector3(1, 1, 1);
            }
        }

        /// <summary>
        /// 显示筹码图片
        /// </summary>
        /// <param name="type"></param>
        /// <param name="chipsValue"></param>
        /// <param name="forceFinish"></param>
        private void ShowChipsImage(PokerActionType type, long chipsValue, bool forceFinish = false)
        {
            // A blind of zero leaves the display untouched.
            if ((type == PokerActionType.BIG_BLIND) || (type == PokerActionType.SMALL_BLIND))
            {
                if (chipsValue == 0)
                {
                    return;
                }
            }
            for (int i = 0; i < mTypeArray.Length; i++)
            {
                mTypeArray[i].gameObject.SetActive(false);
            }
            mTypeArray[(int)type].gameObject.SetActive(true);
            if (chipsValue == 0)
            {
                mValueText.gameObject.SetActive(false);
            }
            else
            {
                mValueText.color = mTypeColor[(int)type];
                mValueText.gameObject.SetActive(true);
            }


            // With a zero amount the badge moves left by a quarter of this object's width, and the
            // root image stays almost transparent. Otherwise it moves by half the width. With a
            // width of 100, x becomes -25 or -50.
            if (chipsValue == 0)
            {
                Vector2 temp1 = mTypeArray[(int)type].GetComponent<RectTransform>().anchoredPosition;
                temp1.x = -1 * base.transform.GetComponent<RectTransform>().sizeDelta.x / 4;
                mTypeArray[(int)type].GetComponent<RectTransform>().anchoredPosition = temp1;
                mPlayerChipRootImage.color = new Color(1, 1, 1, 1 / 255f);
            }
            else
            {
                Vector2 temp1 = mTypeArray[(int)type].GetComponent<RectTransform>().anchoredPosition;
                temp1.x = -1 * base.transform.GetComponent<RectTransform>().sizeDelta.x / 2;
                mTypeArray[(int)type].GetComponent<RectTransform>().anchoredPosition = temp1;
                mPlayerChipRootImage.color = new Color(1, 1, 1, 1);
            }

            if (forceFinish)
            {
                mPlayerChipRootImage.transform.localScale = new Vector3(1f, 1f, 1f);
            }
            else
            {
                // Scales Y from its current value (0 after a reset) to 1 in 0.4 s. The tween is
                // kept so Init can kill it.
                mChipsImgTween = mPlayerChipRootImage.rectTransform.DOScaleY(1, 0.4f);
            }
        }

        /// <summary>
        /// 初始资源
        /// </summary>
        public void InitSelfSource()
        {
            Init();
            // Collapses the whole component rather than just the root image. ClearChipsWithTween
            // treats this (1,0,1) scale as already cleared.
            this.transform.localScale = new Vector3(1, 0, 1);
            mPlayerChipRootImage.color = new Color(1, 1, 1, 1 / 255f);
            mValueText.gameObject.SetActive(false);
            mValueText.text = "0";
            curTurnChips = 0;
        }

        void Start()
        {

        }


        public void ClearChipsWithTween(bool forceBack = false, long needChanged = 0, ChangePlayerChipsComplete sc = null, bool furceShow =true)
        {
            // An already collapsed seat is skipped unless forceBack asks for the return flight.
            if (this.transform.localScale == new Vector3(1, 0, 1) && !forceBack)
            {
                return;
            }

            // Passing false stops the reset from recording mid-flight chip positions as start
            // positions.
            Init(false);
            if (mCachePos == Vector3.zero)
            {
                mCachePos = mPlayerChipRootImage.transform.position;
            }

            // && binds tighter than ||, so this matches CHECK, a FOLD with zero chips, or ALLIN.
            // Those return only when both forceBack and furceShow are false, and furceShow
            // defaults to true.
            if (mChipType == PokerActionType.CHECK || (mChipCount == 0 && mChipType == PokerActionType.FOLD || mChipType == PokerActionType.ALLIN))
            {
                if (!forceBack && !furceShow)
                {
                    return;
                }
            }

            float timeLen = 0.6f;
            if (!forceBack)
            {
                for (int i = 0; i < mFlyingChips.Length; i++)
                {
                    mFlyingChips[i].transform.position = mPlayerChipRootImage.transform.position;
                }
                Vector3 potPos = Vector3.zero;
                if (mGameRoot != null)
                {

                    // The pot position is the parent of the pot text. The UIGame5Root singleton
                    // stands in when mGameRoot is not assigned.
                    potPos = mGameRoot.GetPorTextAndCreatChipsText(false).transform.parent.position;
                }
                else
                {
                    potPos = UIGame5Root.GetInstance().GetPorTextAndCreatChipsText(false).transform.parent.position;
                }
                // The sprite amount is needChanged when it is nonzero, otherwise the stored
                // mChipCount. When the flight ends, sc runs and then the seat collapses.
                InitPlayerChip(potPos, forceBack, needChanged == 0 ? mChipCount : needChanged, new ChangePlayerChipsComplete(delegate { if (sc != null) sc.Invoke(); InitSelfSource(); }), false, timeLen);
            }
            else
            {
                Text potText = null;
                if (mGameRoot != null)
                {
                    potText = mGameRoot.GetPorTextAndCreatChipsText(false);
                }
                else
                {
                    potText = UIGame5Root.GetInstance().GetPorTextAndCreatChipsText(false);

                }
                if (potText!= null)
                {
                    // Positive amounts become 0 and others pass through: 500 becomes 0, while -200
                    // stays -200. The result only picks the chip sprite.
                    needChanged = needChanged > 0 ? 0 : needChanged;
                    InitPlayerChip(potText.transform.parent.position, forceBack, needChanged, new ChangePlayerChipsComplete(delegate
                    {
                        if (sc != null) sc.Invoke();
                        // Without furceShow, the value text goes through DoChipsAnimation with 0,
                        // and SetTextLayout resizes it at the end.
                        if (!furceShow)
                        {
                            UIGame5Root.GetInstance().DoChipsAnimation(0, mValueText, false, true, new UIGame5Root.AnimaitonEnd(SetTextLayout), 0.5f);
                        }
                    }), false, timeLen);
                }
            }
        }


        /// <summary>
        /// Collapses only the root image. Text, badges, stored type and amount, and flying chips
        /// stay as they are.
        /// </summary>
        public void FakeClear()
        {
            if (mChipsImgTween != null)
            {
                mChipsImgTween.Kill();
            }
            mPlayerChipRootImage.rectTransform.localScale = new Vector3(1, 0, 1);
        }


        public void SetChipsTypeAndValue(PokerActionType type, long chips, bool forceFinish = false)
        {
            mChipType = type;
            mChipCount = chips;
            // Adds to the running turn total, while mChipCount keeps only this call's amount.
            curTurnChips += chips;
            // Kills earlier animations so a new bet replaces any flight still running.
            Init();
            if (forceFinish)
            {
                mValueText.text = NumberFormatter.Format(chips);
                SetTextLayout();
                ShowChipsImage(type, chips, true);
            }
            else
            {
                // FOLD, CHECK and zero amounts skip the flight and show at once, with only the
                // scale tween.
                if(mChipType!= PokerActionType.FOLD&&mChipType!=PokerActionType.CHECK&&chips!=0)
                {
                // The chips fly from their start positions to this object. When the last one
                // lands, the badge shows and the value text animates, then SetTextLayout sizes it.
                InitPlayerChip(this.transform.position, false, chips, new ChangePlayerChipsComplete(delegate { ShowChipsImage(type, chips); UIGame5Root.GetInstance().DoChipsAnimation(0, mValueText, false, true, new UIGame5Root.AnimaitonEnd(SetTextLayout), timer: 0.5f); }), true , 0.6f);
                }
                else
                {
                    mValueText.text = NumberFormatter.Format(chips);
                    SetTextLayout();
                    ShowChipsImage(type, chips, false);
                }
            }
        }

        /// <summary>
        /// Other badges are not hidden, and the root image is disabled instead of collapsed, so a
        /// later reset must enable it again for it to show.
        /// </summary>
        public void ShowTypeOnly(PokerActionType type)
        {
            mTypeArray[(int)type].gameObject.SetActive(true);
            mPlayerChipRootImage.transform.localScale = new Vector3(1, 1, 1);
            mPlayerChipRootImage.enabled = false;
        }

        private void OnEnable()
        {
            mValueText.text = "0";
        }

        private void SetTextLayout()
        {
            // Above 66 px, the text gets 44 + width + 1 and the component 44 + width: a preferred
            // width of 80 gives 125 and 124. Otherwise they are fixed at 66 and 100.
            if (mValueText.preferredWidth > 66)
            {
                mValueText.GetComponent<RectTransform>().sizeDelta = new Vector2(44 + mValueText.preferredWidth + 1, mValueText.GetComponent<RectTransform>().sizeDelta.y);
                base.transform.GetComponent<RectTransform>().sizeDelta = new Vector2(44 + mValueText.preferredWidth, base.transform.GetComponent<RectTransform>().sizeDelta.y);
            }
            else
            {
                mValueText.GetComponent<RectTransform>().sizeDelta = new Vector2(66, mValueText.GetComponent<RectTransform>().sizeDelta.y);
                base.transform.GetComponent<RectTransform>().sizeDelta = new Vector2(100, base.transform.GetComponent<RectTransform>().sizeDelta.y);
            }
        }

        public void StartUpGameStart()
        {
            Debug.LogError("StartUp:" + mValueText.gameObject.activeSelf);

            // Acts only while the value text is visible. It collapses the image and switches to
            // badge index 3 with its color, and the text stays active.
            if (mValueText.gameObject.activeSelf)
            {
                for (int i = 0; i < mTypeArray.Length; i++)
                {
                    mTypeArray[i].gameObject.SetActive(false);
                }
                mPlayerChipRootImage.transform.localScale = new Vector3(1, 0, 1);
                mPlayerChipRootImage.color = new Color(1, 1, 1, 1 / 255f);
                   mTypeArray[3].gameObject.SetActive(true);
                mValueText.color = mTypeColor[3];
                 
                
            }
        }

        private void ChangePlayerChipsValue(GameObject flyChip, long chips, Vector3 startPos, float time, ChangePlayerChipsComplete cb)
        {
            

            flyChip.SetActive(true);
            // Moves the chip to startPos over time with an OutQuad ease. The chip is hidden before
            // cb runs.
            Tweener _tweener = flyChip.transform.DOMove(startPos, time).SetEase(Ease.OutQuad).OnComplete(new TweenCallback(delegate
            {
                flyChip.SetActive(false);
                if (cb != null)
                {
                    cb.Invoke();
                }
        }));
                
            // Registered so Init can kill the flight and hide the chip.
            mTweeners.Add(_tweener);

            // The chip's sprite depends on the amount, through UIGame5Root's lookup and atlas.
            int textInt = UIGame5Root.GetInstance().FindCorrectChipsAppear(chips);
            flyChip.GetComponent<Image>().sprite = UIGame5Root.GetInstance().FindSpriteInAtlas(textInt);
        }

       
        private void OnDestroy()
        {
            // Drops the serialized and cached references when the object is destroyed.
            mTypeArray = null;
            mValueText = null;
            mTableChipRootTrans = null;
            mPlayerChipRootImage = null;
            chipTween = null;
            mFlyingChips = null;
            chipsFivePosition = null;
            chipsSevenPosition = null;
            mChipsOriginPostion = null;
            mTweeners = null;
            mGameRoot = null;
            mChipsAniFather = null;
        }
        /// <summary>
        /// 初始化若干筹码位置
        /// </summary>
        /// <param name="length">玩家数量</param>
        public void InitAtPosition(int length)
        {
            // The object is activated first and hidden again when the anchor for that player count
            // is not assigned.
            this.gameObject.SetActive(true);
            switch (length)
            {
                case 5:
                    if (chipsFivePosition == null)
                    {
                        this.gameObject.SetActive(false);
                        return;
                    }
                    // Copies both world position and pivot, so the box grows in the same direction
                    // as the anchor.
                    this.transform.position = chipsFivePosition.position;
                    GetComponent<RectTransform>().pivot = (chipsFivePosition as RectTransform).pivot;
                    break;
                case 7:
                    if (chipsSevenPosition == null)
                    {
                        this.gameObject.SetActive(false);
                        return;
                    }
                    this.transform.position = chipsSevenPosition.position;
                    GetComponent<RectTransform>().pivot = (chipsSevenPosition as RectTransform).pivot;
                    break;
                default:
                    // Any count other than 5 or 7 leaves the object active at its current
                    // position.
                    Debug.LogError("error player postion count :" + length);
                    break;
            }

        }

        /// <summary>
        /// What a long touch on the chips shows: this turn's chips or the whole pot share.
        /// </summary>
        public enum enMyChipType
        {
            enMyChipType_Turn,
            enMyChipType_Pot
        }

        /// <summary>
        /// Stops the chips' running tweens, as a new round clears the seat.
        /// </summary>
        public void ReleaseRealtime()
        {
            // Kills the tweens only. Scale, text and badges keep their current state.
            Init();
        }

        /// <summary>
        /// A long touch shows the chips at once; its end (show false) collapses them again.
        /// </summary>
        public void SetPlayerAddChipLongShow(bool show, long chips, enMyChipType type, bool isFlash)
        {
            if (show)
            {
                // Reuses the stored action type. isFlash false means immediate display without
                // flying chips. Each show also adds chips to curTurnChips again.
                SetChipsTypeAndValue(mChipType, chips, !isFlash);
            }
            else
            {
                InitSelfSource();
            }
        }

        /// <summary>
        /// The pointer is on the chips: they show their badge and value at once.
        /// </summary>
        public void PointerEntered()
        {
            // Shows the stored type and amount at full scale without a tween. A blind of zero
            // still shows nothing.
            ShowChipsImage(mChipType, mChipCount, true);
        }
    }
}
