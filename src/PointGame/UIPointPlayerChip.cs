/*
 * Drives one seat's bet-chip display in a Unity UI: a type icon, a value label and a background
 * bar that grows along Y, plus a small group of chip images that tween between the seat and the
 * pot with DOTween. HandleOperationView records a betting action and either shows it at once or
 * flies the chips in from their cached start points, then reveals the icon and passes the amount
 * to RootForPointGame.JumpChipValue. FlyingChips later sends the chips to the pot or, with bSame,
 * back out from the pot. Every flight's tweeners go into mTweeners and the bar's scale tween into
 * mChipsImgTween, so the parameterless Init can cancel running animation before the next one
 * starts. The isFirst flight reads start positions that Init(bool) caches on its first call with
 * withoutPos true.
 */
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;
using DG.Tweening;
using System.Collections.Generic;
namespace PointGame
{
    /// <summary>
    /// Poker chip UI
    /// </summary>
    public class UIPointPlayerChip : MonoBehaviour
    {
        /// <summary>
        /// When displaying 3d model, show its value
        /// </summary>
        [SerializeField]
        private Text m_ChipsFor3DText;
        /// <summary>
        /// The chips array including check/invest/all in
        /// </summary>
        [SerializeField]
        GameObject[] mTypeArray;
        //chip number text
        [SerializeField]
        Text mValueText;
        //cached root
        [SerializeField]
        Transform mTableChipRootTrans;
        //cached root
        [SerializeField]
        Image mPlayerChipRootImage;
        //cached flying chips
        [SerializeField]
        GameObject[] mFlyingChips;
        private int textInt = -1;
        private Tween chipTween;
        // type setting
        PointGame.PokerOperationType mChipType;
        /// <summary>
        /// Amount of the latest action; FlyingChips sends this to the pot when its own amount
        /// argument is zero.
        /// </summary>
        long mChipCount;
        /// <summary>
        /// Indexed by (int)type in ShowChips and StartUp, so any type shown through the 2D path
        /// needs an enum value below six.
        /// </summary>
        UnityEngine.Color[] mTypeColor = {
         new UnityEngine.Color ((float)29/255,(float)199/255,(float)189/255) ,
         new UnityEngine.Color ((float)250/255,(float)195/255,(float)48/255) ,
         new UnityEngine.Color ((float)29/255,(float)199/255,(float)189/255),
         new UnityEngine.Color ((float)1,(float)71/255,(float)71/255),
         new UnityEngine.Color ((float)29/255,(float)199/255,(float)189/255),
         new UnityEngine.Color ((float)250/255,(float)195/255,(float)48/255)
        };
        // count setting
        const int mFlyingChipsCount = 3;
        /// <summary>
        /// Anchored start positions of the flying chips, filled in parallel with mFlyingChips by
        /// Init(bool); the all-zero first entry marks them as not yet cached.
        /// </summary>
        Vector3[] mChipsOriginPostion = new Vector3[mFlyingChipsCount];
        [SerializeField]
        int mTweenCount;

        /// <summary>
        /// Every DOMove started by the GameObject overload of FlyChipJump is kept here so Init()
        /// can kill the whole flight at once.
        /// </summary>
        List<Tweener> mTweeners = new List<Tweener>();
        [SerializeField]
        Transform chipsFivePosition;

        [SerializeField]
        Transform chipsSevenPosition;
        [SerializeField]
        Transform mChipsAniFather;

        [SerializeField]
        RootForPointGame mGameRoot;

        /// <summary>
        /// Running total for the turn: HandleOperationView adds each amount, while Init(bool) and
        /// HideChips set it back to zero; the FlyingChips parameter of the same name hides this
        /// field inside that method.
        /// </summary>
        [SerializeField]
        long curTurnChips = 0;
        /// <summary>
        /// World position of the background image, taken on the first FlyingChips call and used by
        /// Init() to put the image back after chipTween is killed.
        /// </summary>
        private Vector3 mCachePos = Vector3.zero;
        /// <summary>
        /// Flying chips
        /// </summary>
        public void FlyingChips(bool bSame = false, long curTurnChips = 0, Callback funCb = null, bool hasdelay = true)
        {
            float flyTimet = 0.6f;
            // A transform collapsed to Y scale 0 is the state HideChips leaves, so a hidden seat
            // sends nothing to the pot; a return flight (bSame) still runs.
            if (transform.localScale == new Vector3(1, 0, 1) && !bSame)
            {
                return;
            }

            // Cancels running tweens and clears the display, but passes false so the start
            // positions are not re-cached here.
            Init(false);
              if( mCachePos==(Vector3.zero)){
                mCachePos = mPlayerChipRootImage.transform.position;

            }
            // By operator precedence this reads CHECK, or FOLD with zero chips, or ALLIN, and it
            // returns only when bSame and hasdelay are both false; for example ALLIN with hasdelay
            // true still flies.
            if ((mChipType == PokerOperationType.CHECK || (mChipCount == 0
                                                          && mChipType == PokerOperationType.FOLD
                                                          || mChipType == PokerOperationType.ALLIN)) && (!bSame && !hasdelay))
            {

                return;
            }
            if (!bSame)
            {
                // All chips start stacked on the background image so they leave the seat together.
                for (int i = 0; i < mFlyingChips.Length; i++)
                {
                    mFlyingChips[i].transform.position = mPlayerChipRootImage.transform.position;
                }
                Vector3 ChipsRoot = Vector3.zero;
                if (mGameRoot != null)
                {
                    // The pot target is the parent of the chips-root text, taken from the assigned
                    // root or else from the RootForPointGame singleton.
                    ChipsRoot = mGameRoot.GetChipsRoot(false).transform.parent.position;
                }
                else
                {
                    ChipsRoot = RootForPointGame.GetInstance().GetChipsRoot(false).transform.parent.position;
                }
                // With bSame false, FlyChipJump uses its first argument as every chip's target, so
                // here the chips move to the pot; a zero per-turn amount falls back to mChipCount
                // for the sprite choice.
                FlyChipJump(ChipsRoot, bSame, curTurnChips == 0 ? mChipCount : curTurnChips, new Callback(() =>
             {
                 // Clears the seat display again once the last chip lands, before the caller's
                 // callback runs.
                 Init();
                if (funCb != null)
                     {
                         funCb();
                     }
                 }), false, flyTimet);
            }
            else
            {
                Text ChipsRootText = null;
                if (mGameRoot != null)
                {
                    ChipsRootText = mGameRoot.GetChipsRoot(false);
                }
                else
                {
                    ChipsRootText = RootForPointGame.GetInstance().GetChipsRoot(false);
                }

                if (ChipsRootText != null)
                {
                    // A negative amount is treated as 0. A positive amount passes through to
                    // choose the sprite for the return flight.
                    curTurnChips = curTurnChips > 0 ? curTurnChips : 0;
                    // With bSame true, every chip is placed on the pot and flies back to its
                    // cached start position.
                    FlyChipJump(ChipsRootText.transform.parent.position, bSame, curTurnChips, new Callback(() =>
                      {
                          if (funCb != null)
                          {
                              funCb();
                          }
                          // Without a delay the label is handed to JumpChipValue with zero, and
                          // ModifyValueTextPostion is passed along for resizing.
                          if (!hasdelay)
                          {
                              RootForPointGame.GetInstance().JumpChipValue(0, this.mValueText, false, true, new RootForPointGame.Callback(ModifyValueTextPostion));
                          }

                      }), false, flyTimet);


                }


            }
        }

        /// <summary>
        /// Moves the chip display to the marker for a five-seat or seven-seat table, copying its
        /// position and pivot; a missing marker hides the display.
        /// </summary>
        public void SetSysPosition(int a)
        {
            gameObject.SetActive(true);
            switch (a)
            {
                case 5:
                    if (chipsFivePosition == null)
                    {
                        gameObject.SetActive(false);
                    }
                    else
                    {
                        transform.position = chipsFivePosition.position;
                        GetComponent<RectTransform>().pivot = (chipsFivePosition as RectTransform).pivot;
                    }
                    break;
                case 7:
                    if (chipsSevenPosition == null)
                    {
                        gameObject.SetActive(false);
                    }
                    else
                    {
                        transform.position = chipsSevenPosition.position;
                        GetComponent<RectTransform>().pivot = (chipsSevenPosition as RectTransform).pivot;
                    }
                    break;
                // Any other seat count only logs, and the object stays active where it was.
                default:
                    Debug.LogError("error player postion count :" + a);
                    break;
            }
        }

        private void ShowChips(PokerOperationType type, long chips, bool isInit = false)
        {
            // A blind of zero returns before anything is hidden, so the previous display stays as
            // it was.
            if (type == PokerOperationType.BIG_BLIND || type == PokerOperationType.SMALL_BLIND)
            {
                if (chips == 0)
                {
                    return;
                }
            }
            for (int i = 0; i < mTypeArray.Length; i++)
            {
                mTypeArray[i].gameObject.SetActive(false);
            }
            // When the 3D label is assigned, it shows the type name and the 2D icons and value
            // text all stay hidden.
            if (m_ChipsFor3DText != null)
            {
                m_ChipsFor3DText.text = type.ToString();
                mValueText.gameObject.SetActive(false);
            }
            else
            {

                mTypeArray[(int)type].gameObject.SetActive(true);
                if (chips == 0)
                {
                    mValueText.gameObject.SetActive(false);
                }
                else
                {
                    mValueText.color = this.mTypeColor[(int)type];
                    mValueText.gameObject.SetActive(true);
                }
                //Handwritten for part adaptation
                if (chips == 0)
                {
                    // The icon shifts left by a quarter of the display width when there is no
                    // amount and by a half when there is one; a 100-wide display puts it at x =
                    // -25 or x = -50, and the bar becomes nearly transparent or opaque to match.
                    Vector2 temp = mTypeArray[(int)type].GetComponent<RectTransform>().anchoredPosition;
                    temp.x = -1 * this.transform.GetComponent<RectTransform>().sizeDelta.x / 4;
                    mTypeArray[(int)type].GetComponent<RectTransform>().anchoredPosition = temp;
                    mPlayerChipRootImage.color = new Color(1, 1, 1, 1.0f / 255);
                }
                else
                {
                    Vector2 temp = mTypeArray[(int)type].GetComponent<RectTransform>().anchoredPosition;
                    temp.x = -1 * this.transform.GetComponent<RectTransform>().sizeDelta.x / 2;
                    mTypeArray[(int)type].GetComponent<RectTransform>().anchoredPosition = temp;
                    mPlayerChipRootImage.color = new Color(1, 1, 1, 1);
                }
                if (isInit)
                {
                    mPlayerChipRootImage.transform.localScale = new Vector3(1, 1, 1);
                }
                else
                {
                    // Kept in mChipsImgTween so Reset, ResetDisPlay and Init() can stop the 0.4
                    // second grow before it ends.
                    mChipsImgTween = mPlayerChipRootImage.rectTransform.DOScaleY(1, 0.4f);
                }

            }

        }
        private Tween mChipsImgTween;
        /// <summary>
        /// Stops the bar's grow tween and collapses the bar to zero height; ResetDisPlay below does
        /// the same steps.
        /// </summary>
        public void Reset()
        {
            if (mChipsImgTween != null)
            {
                mChipsImgTween.Kill();
            }
            mPlayerChipRootImage.rectTransform.localScale = new Vector3(1, 0, 1);
        }
        public void ResetDisPlay()
        {
            if (mChipsImgTween != null)
            {
                mChipsImgTween.Kill();
            }
            mPlayerChipRootImage.rectTransform.localScale = new Vector3(1, 0, 1);

        }
        public void HandleOperationView(PokerOperationType type, long chips, bool isInit = false)
        {
            mChipType = type;
            mChipCount = chips;

            // Added before Init() runs, because the parameterless Init does not touch
            // curTurnChips.
            this.curTurnChips += chips;
            Init();

            if (isInit)
            {
                mValueText.text = NumberFormatter.Format(chips);
                ModifyValueTextPostion();

                ShowChips(type, chips, true);
            }
            else
            {
                // Only actions that move a nonzero amount animate chips; fold, check and zero
                // amounts update the label and show at once.
                if (mChipType != PokerOperationType.FOLD && mChipType != PokerOperationType.CHECK && chips != 0)
                {
                    // isFirst true puts each chip back at its cached start position, then all fly
                    // to this seat; the last one to land reveals the icon and starts the value
                    // animation.
                    FlyChipJump(transform.position, false, chips, new Callback(() =>
                             {

                                 ShowChips(type, chips);

                                 RootForPointGame.GetInstance().JumpChipValue(chips, this.mValueText, false, true, new RootForPointGame.Callback(ModifyValueTextPostion));
                             }), true);
                }
                else
                {

                    mValueText.text = NumberFormatter.Format(chips);
                    ModifyValueTextPostion();
                    ShowChips(type, chips);
                }

            }

        }

        /// <summary>
        /// Initialize chip
        /// </summary>
        public void Init(bool withoutPos = true)
        {

            // Stops tweens first so a completion callback cannot redraw the display after it is
            // cleared below.
            Init();


            //Initialize the array,
            for (int i = 0; i < mTypeArray.Length; i++)
            {
                mTypeArray[i].gameObject.SetActive(false);
            }
            mPlayerChipRootImage.rectTransform.localScale = new Vector3(1, 0, 1);
            mPlayerChipRootImage.color = new Color(1, 1, 1, 1.0f / 255);

            mValueText.gameObject.SetActive(false);
            mValueText.text = "0";
            this.curTurnChips = 0;
            // Runs once while the first cached position is still zero; a first chip whose anchored
            // position is exactly zero gets read again on every call.
            if (mChipsOriginPostion[0] == new Vector3(0, 0, 0) && withoutPos)
            {
                if (mChipsAniFather == null)
                {
                    mChipsAniFather = this.transform.root.Find("Canvas/PlayerRoot/ChipAniFather");
                }
                for (int i = 0; i < mFlyingChips.Length; i++)
                {
                    if (mFlyingChips[i] != null)
                    {
                        mChipsOriginPostion[i] = (mFlyingChips[i].transform as RectTransform).anchoredPosition;
                        // Each flying chip takes the name of this object's grandparent.
                        mFlyingChips[i].transform.name = this.transform.parent.parent.name;
                    }
                }

            }

        }

        /// <summary>
        /// Flying chip jump effect  ,Jumper
        /// </summary>
        void FlyChipJump(GameObject mFlyChips, long chips, Vector3 TargetPosition, float time, Callback clickBack)
        {
            // The chip sprite comes from the bet index that RootForPointGame gives for the amount.
            int index = RootForPointGame.GetInstance().GetBetIndex(chips);
            mFlyChips.GetComponent<Image>().sprite = RootForPointGame.GetInstance().GetChipSpriteByIndex(index);
            mFlyChips.SetActive(true);
            // If Init() kills this tweener, DOTween skips OnComplete, so the callback never fires;
            // Init() then hides the chips itself.
            mTweeners.Add(mFlyChips.transform.DOMove(TargetPosition, time).SetEase(Ease.OutQuad).OnComplete(() =>
              {
                  mFlyChips.SetActive(false);
                  if (clickBack != null)
                  {
                      clickBack();
                  }

              }));
        }

        /// <summary>
        /// Drops references to scene objects and tweens when the component is destroyed.
        /// </summary>
        void OnDestroy()
        {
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
        /// Sends every flying chip over the same duration: with bSame false all of them go to from,
        /// and with bSame true they start at from and return to their cached start positions.
        /// </summary>
        void FlyChipJump(Vector3 from, bool bSame, long chips, Callback clickBack = null, bool isFirst = false, float time = 0.6f)
        {

            Vector3[] flyPos = new Vector3[mFlyingChips.Length];

            for (int i = 0; i < mFlyingChips.Length; i++)
            {
                flyPos[i] = from;


                if (isFirst)
                {
                    (mFlyingChips[i].transform as RectTransform).anchoredPosition = mChipsOriginPostion[i];
                }

            }
            if (bSame)
            {
                for (int i = 0; i < mFlyingChips.Length; i++)
                {
                    RectTransform rectTransform1 = mFlyingChips[i].transform as RectTransform;
                    rectTransform1.anchoredPosition = mChipsOriginPostion[i];
                    flyPos[i] = rectTransform1.position;
                    mFlyingChips[i].transform.position = from;
                }

            }
            int lastflyingIndex = 0;
            // Only the last chip carries the callback; because all share one duration, it fires as
            // the group lands.
            for (lastflyingIndex = 0; lastflyingIndex < mFlyingChips.Length - 1; lastflyingIndex++)
            {
                //Divided into two parts to write
                FlyChipJump(mFlyingChips[lastflyingIndex], chips, flyPos[lastflyingIndex], time, null);

            }
            FlyChipJump(mFlyingChips[lastflyingIndex], chips, flyPos[lastflyingIndex], time, clickBack);
        }

        /// <summary>
        /// Shows the icon for type at full bar scale and turns the background image component off.
        /// </summary>
        public void ShowChips(PokerOperationType type)
        {
            mTypeArray[(int)type].gameObject.SetActive(true);
            mPlayerChipRootImage.transform.localScale = new Vector3(1, 1, 1);
            mPlayerChipRootImage.enabled = false;

        }

        /// <summary>
        /// Reset chip
        /// </summary>
        void Init()
        {
            // The cached position is restored only when chipTween is set and a position has
            // already been cached.
            if (chipTween != null)
            {
                chipTween.Kill();
                if (mCachePos != Vector3.zero)
                {
                    mPlayerChipRootImage.transform.position = mCachePos;
                 
                }
            }
            // The flying chips are hidden only when a flight had been started, since mTweeners is
            // cleared after each kill.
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
            // The grow tween field is never cleared, so once any animated show has run, every
            // later call snaps the bar to full height; Init(bool) then collapses it again.
            if (mChipsImgTween != null)
            {
                mChipsImgTween.Kill();
                mPlayerChipRootImage.rectTransform.localScale = new Vector3(1, 1, 1);
            }
        }
        /// <summary>
        /// Labels wider than 66 stretch the label to 45 plus its width and the display to 44 plus
        /// its width; a width of 80 gives 125 and 124, while anything up to 66 gives 66 and 100.
        /// </summary>
        void ModifyValueTextPostion()
        {
            if (mValueText.preferredWidth > 66)
            {
                mValueText.GetComponent<RectTransform>().sizeDelta = new Vector2(44 + mValueText.preferredWidth + 1,
                                                                                mValueText.GetComponent<RectTransform>().sizeDelta.y);
                this.transform.GetComponent<RectTransform>().sizeDelta = new Vector2(44 + mValueText.preferredWidth,
                  this.transform.GetComponent<RectTransform>().sizeDelta.y);
            }
            else
            {
                mValueText.GetComponent<RectTransform>().sizeDelta = new Vector2(66,
                                                                                mValueText.GetComponent<RectTransform>().sizeDelta.y);
                this.transform.GetComponent<RectTransform>().sizeDelta = new Vector2(100,
                                                                                this.transform.GetComponent<RectTransform>().sizeDelta.y);
            }
        }
        /// <summary>
        /// Each time the object is enabled, the label text goes back to zero.
        /// </summary>
        private void OnEnable()
        {
            mValueText.text = "0";
        }

        /// <summary>
        /// Hide the whole chip display and clear its value
        /// </summary>
        public void HideChips()
        {
            Init();
            // Collapsing the whole transform is what makes FlyingChips skip a later flight to the
            // pot.
            transform.localScale = new Vector3(1, 0, 1);
            mPlayerChipRootImage.color = new Color(1, 1, 1, 1.0f / 255);
            mValueText.gameObject.SetActive(false);
            mValueText.text = "0";
            this.curTurnChips = 0;
        }

        public void ClearChips()
        {
            HideChips();
        }

        /// <summary>
        /// Logs whether the label is shown; if it is, the bar is collapsed and only the fourth icon
        /// stays visible, with the label using the fourth color.
        /// </summary>
        public void StartUp()
        {
            Debug.LogError("StartUp:" + mValueText.gameObject.activeSelf);
            if (mValueText.gameObject.activeSelf)
            {
                for (int i = 0; i < mTypeArray.Length; i++)
                {
                    mTypeArray[i].gameObject.SetActive(false);
                }
                mPlayerChipRootImage.transform.localScale = new Vector3(1, 0, 1);
                mPlayerChipRootImage.color = new Color(1, 1, 1, 1.0f / 255);
                mTypeArray[3].gameObject.SetActive(true);
                mValueText.color = this.mTypeColor[3];
            }
        }

        public void StartUpCheck()
        {
            StartUp();
        }

        /// <summary>
        /// The public methods below pass their arguments straight through with the same defaults.
        /// </summary>
        public void PlayFlyingChips(bool bSame = false, long curTurnChips = 0, Callback funCb = null, bool hasdelay = true)
        {
            FlyingChips(bSame, curTurnChips, funCb, hasdelay);
        }

        public void SetSeatPosition(int a)
        {
            SetSysPosition(a);
        }

        public void HandleOperation(PokerOperationType type, long chips, bool isInit = false)
        {
            HandleOperationView(type, chips, isInit);
        }

        public void InitChips(bool withoutPos = true)
        {
            Init(withoutPos);
        }

        public void ShowChipType(PokerOperationType type)
        {
            ShowChips(type);
        }

        /// <summary>
        /// Parameterless completion hook; in the flight code it runs only from the last chip's
        /// tween completion.
        /// </summary>
        public delegate void Callback();

        /// <summary>
        /// Which way a seat's chips fly: to the pot, or back from it to the seat.
        /// </summary>
        public enum eDirection
        {
            ToPot,
            ToSeat
        }
    }
}
