/*
 * Lets the player peek at a two-card hand by dragging the top card, mCardGo, away from its resting
 * spot. Drag events move it by a damped offset from either a start or a back anchor. Once it
 * travels far enough, CardIsBackTo locks it at the back anchor and shows the second card image.
 * FixedUpdate calls CardReHome, which eases the released card back toward its anchor. The rotate
 * button and mClickHind use DOTween flips to show one of the two values held in cardNum, and the
 * drag handlers, the rehome step and the click handlers all share the boolean flags.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class UIGame9DragCard : MonoBehaviour, IDragHandler, IEndDragHandler, IBeginDragHandler
{
    [SerializeField] private GameObject mCardGo;
    [SerializeField] private Transform mHandStartTf;
    [SerializeField] private Transform mThumbStartTf;
    [SerializeField] private Button rotateCard;
    [SerializeField] private GameObject mCard;
    [SerializeField] private GameObject mCard2;
    [SerializeField] private GameObject mCardMain;
    /// <summary>
    /// CardReHome uses this times Time.deltaTime as the Lerp fraction; at 10 with a 0.02 s step,
    /// the card closes 20% of the remaining gap per step.
    /// </summary>
    public float mBackSpeed = 10f;
    /// <summary>
    /// OnDrag scales the drag length by this before taking a square root: a 45-unit drag becomes
    /// sqrt(45*20) = 30 units of card movement.
    /// </summary>
    public float mMoveModulus = 20f;
    /// <summary>
    /// Anchor used once the card is revealed (mIsCardBack), and the rehome target when mIsBackStart
    /// is false.
    /// </summary>
    private Vector2 mDragBackPtn = new Vector2(126f, 5f);
    private Vector2 mDragStartPtn = new Vector2(0f, 5f);
    /// <summary>
    /// Base that drag offsets are added to for the hand position while the card is at the back
    /// anchor.
    /// </summary>
    public Vector2 mHandBackPtn = new Vector2(197f, -200f);
    public Vector2 mThumbBackPtn = new Vector2(197f, -200f);
    /// <summary>
    /// True while the card may still be dragged; CardIsBackTo clears it and mCardBegin sets it
    /// again.
    /// </summary>
    private bool mIsDragCard = true;
    /// <summary>
    /// Set on release so CardReHome starts moving the card; OnDrag clears it, and so does reaching
    /// the target.
    /// </summary>
    private bool mIsDragBack = false;
    private bool mIsCardBack = false;
    /// <summary>
    /// Blocks mClickHand and ShowTips while a drag is under way.
    /// </summary>
    private bool mIsDragNow = false;
    private bool mIsBackStart = true;
    public UIGame9DragCard.OnClickHandler mOnClick;
    /// <summary>
    /// Raw pointer offset from the previous OnDrag, compared with the new one to find the direction
    /// of the latest movement.
    /// </summary>
    private Vector2 moveOffset = new Vector2(0, 0);
    private Vector2 mMoucePtn = new Vector2(0, 0);
    /// <summary>
    /// Index 0 is the value mCard shows when cardFont is true; index 1 is the other card.
    /// </summary>
    int[] cardNum = { 25, 36 };
    bool cardFont = true;
    public delegate void OnClickHandler();
    /// <summary>
    /// Static flag that OnDrag raises when the reveal threshold is crossed; this class only ever
    /// sets it to true.
    /// </summary>
    public static bool card2 = false;


    class UIGameRoot<T> where T : class
    {

        private T _instance;

        public UIGameRoot(T _base)
        {
            _instance = _base;
        }
    }

    /// <summary>
    /// Turns the card edge-on in 0.15 s, then back face-on in 0.15 s, and swaps the sprite when the
    /// second tween completes; cardFont toggles at call time, before the swap is seen.
    /// </summary>
    private void myClick()
    {
        Sequence sequence = DOTween.Sequence();

        if (cardFont)
        {
            sequence.Append(mCard.transform.DORotate(new Vector3(0, 90, 0), 0.15f));
            sequence.Append(mCard.transform.DORotate(new Vector3(0, 0, 0), 0.15f).OnComplete(CallBack2));
            cardFont = false;
        }
        else
        {
            sequence.Append(mCard.transform.DORotate(new Vector3(0, 90, 0), 0.15f));
            sequence.Append(mCard.transform.DORotate(new Vector3(0, 0, 0), 0.15f).OnComplete(SetSprite));
            cardFont = true;
        }
    }

    private void SetSprite()
    {

        UIGame9Root.GetInstance().SetBrick(mCard.GetComponent<Image>(), cardNum[0]);
    }

    private void CallBack2()
    {

        UIGame9Root.GetInstance().SetBrick(mCard.GetComponent<Image>(), cardNum[1]);
    }

    /// <summary>
    /// Same rule as OnEndDrag: after release, a card at |y| &gt;= 100, |x| &gt;= 130 or |x| &lt;= 7
    /// eases to the back anchor, and anywhere else to the start anchor; for example, (50, 20)
    /// returns to the start anchor.
    /// </summary>
    public void OnPointerUp(PointerEventData data)
    {
        if (data.pointerDrag.name != gameObject.name)
        {
            return;
        }

        if (mIsDragCard)
        {
            mIsDragBack = true;
            moveOffset = Vector2.zero;
            if (Mathf.Abs(mCardGo.transform.GetComponent<RectTransform>().anchoredPosition.y) >= 100f || Mathf.Abs(mCardGo.transform.GetComponent<RectTransform>().anchoredPosition.x) >= 130f || Mathf.Abs(mCardGo.transform.GetComponent<RectTransform>().anchoredPosition.x) <= 7f)
            {
                mIsCardBack = true;
                mIsBackStart = false;
            }
        }


        mIsDragNow = false;
    }

    /// <summary>
    /// Resets to the closed, draggable state, puts the card on the start anchor and plays the peek
    /// sound.
    /// </summary>
    public void mCardBegin()
    {
        mIsDragCard = true;
        mIsDragBack = true;
        mIsCardBack = false;
        mIsBackStart = true;
        mCardGo.transform.GetComponent<RectTransform>().anchoredPosition = mDragStartPtn;
        SoundManager.GetInstance().Play_SE(LocManager.GetInstance().GetSoundName(DominoSoundId.DOMINO_PEEP_CARD));
    }

    /// <summary>
    /// Each call adds another ShowTips listener to this object's Button.
    /// </summary>
    public void SetOnClickEvent(UIGame9DragCard.OnClickHandler _clicked)
    {
        mOnClick = _clicked;
        transform.GetComponent<Button>().onClick.AddListener(ShowTips);
    }

    /// <summary>
    /// Records the pointer in the parent's local space and zeroes moveOffset, so the first OnDrag
    /// compares against no previous movement.
    /// </summary>
    public void OnBeginDrag(PointerEventData data)
    {
        if (data.pointerDrag.name != gameObject.name)
        {
            return;
        }
        moveOffset = Vector2.zero;
        mIsDragNow = true;
        RectTransformUtility.ScreenPointToLocalPointInRectangle(transform.parent.gameObject.GetComponent<RectTransform>(), data.position, data.enterEventCamera, out mMoucePtn);
    }

    public void OnEndDrag(PointerEventData data)
    {
        if (data.pointerDrag.name != gameObject.name)
        {
            return;
        }

        if (mIsDragCard)
        {
            mIsDragBack = true;
            moveOffset = Vector2.zero;
            if (Mathf.Abs(mCardGo.transform.GetComponent<RectTransform>().anchoredPosition.y) >= 100f || Mathf.Abs(mCardGo.transform.GetComponent<RectTransform>().anchoredPosition.x) >= 130f || Mathf.Abs(mCardGo.transform.GetComponent<RectTransform>().anchoredPosition.x) <= 7f)
            {
                mIsCardBack = true;
                mIsBackStart = false;
            }
        }

        mIsDragNow = false;
    }


    /// <summary>
    /// Picks its target from mIsBackStart, snaps to it once x is within 0.1 and stops, yet the Lerp
    /// below still runs on the step that snaps.
    /// </summary>
    private void CardReHome()
    {
        if (mIsDragBack)
        {
            Vector3 starPtn = mIsBackStart ? mDragStartPtn : mDragBackPtn;
            Vector3 handPtn = mIsBackStart ? mHandStartTf.transform.GetComponent<RectTransform>().anchoredPosition : mHandBackPtn;
            Vector3 thumbPtn = mIsBackStart ? mThumbStartTf.transform.GetComponent<RectTransform>().anchoredPosition : mThumbBackPtn;

            if (Mathf.Abs(mCardGo.transform.localPosition.x - starPtn.x) <= 0.1f)
            {
                mCardGo.transform.GetComponent<RectTransform>().localPosition = starPtn;
                mIsDragBack = false;
            }
            mCardGo.transform.GetComponent<RectTransform>().anchoredPosition = Vector2.Lerp(mCardGo.transform.GetComponent<RectTransform>().anchoredPosition, starPtn, mBackSpeed * Time.deltaTime);
        }
    }

    /// <summary>
    /// Keeps the array itself, so nums needs at least two elements; resets cardFont because both
    /// images are repainted with the front value on mCard.
    /// </summary>
    public void UpdataCardText(int[] nums)
    {
        cardNum = nums;
        cardFont = true;
        Debug.Log("当前我的卡牌为" + nums[0] + " :" + nums[1]);
        UIGame9Root.GetInstance().SetBrick(mCard.GetComponent<Image>(), nums[0]);
        UIGame9Root.GetInstance().SetBrick(mCard2.GetComponent<Image>(), nums[1]);
        rotateCard.gameObject.SetActive(true);
    }

    /// <summary>
    /// Both branches flip to index 1 when cardFont is true and to index 0 otherwise, showing the
    /// value not on mCard's face; a still-draggable card is first moved to the back position.
    /// </summary>
    public void mClickHind(int[] num)
    {

        if (mIsDragCard)
        {

            Debug.Log("没打开第二张牌");
            mCardGo.transform.localPosition = new Vector3(126, 5, 0);

            RotateCallBack(num, cardFont ? 1 : 0);
        }
        else
        {
            Debug.Log("打开了第二张牌");
            if (cardFont)
            {
                Debug.Log("右边显示");

                RotateCallBack(num, 1);
            }
            else
            {
                Debug.Log("反面显示");

                RotateCallBack(num, 0);
            }
        }
    }


    /// <summary>
    /// 0.6 s flip: mCardGo turns edge-on, OnHalfTurned swaps it for mCard2 already set to 90
    /// degrees with sprite num[bko], and mCard2 then turns on to 180.
    /// </summary>
    private void RotateCallBack(int[] num, int bko)
    {
        Sequence sequence = DOTween.Sequence();
        sequence.Append(mCardGo.transform.DORotate(new Vector3(0, 90, 0), 0.3f).OnComplete(OnHalfTurned));
        sequence.Append(mCard2.transform.DORotate(new Vector3(0, 180, 0), 0.3f));

        void OnHalfTurned()
        {
            mCardGo.SetActive(false);
            mCard2.transform.localRotation = Quaternion.Euler(new Vector3(0, 90, 0));
            UIGame9Root.GetInstance().SetBrick(mCard2.GetComponent<Image>(), num[bko]);
            mCard2.SetActive(true);
        }
    }

    /// <summary>
    /// Runs the same two-stage flip as RotateCallBack.
    /// </summary>
    private void CallBackTest(int[] num, int bko)
    {
        Sequence sequence = DOTween.Sequence();
        sequence.Append(mCardGo.transform.DORotate(new Vector3(0, 90, 0), 0.3f).OnComplete(CallBack1));
        sequence.Append(mCard2.transform.DORotate(new Vector3(0, 180, 0), 0.3f));

        void CallBack1()
        {

            mCardGo.SetActive(false);
            mCard2.transform.localRotation = Quaternion.Euler(new Vector3(0, 90, 0));
            UIGame9Root.GetInstance().SetBrick(mCard2.GetComponent<Image>(), num[bko]);
            mCard2.SetActive(true);
        }
    }




    private void OnDisable()
    {
        rotateCard.onClick.RemoveListener(myClick);
    }

    /// <summary>
    /// Pairs with OnDisable so the rotate button never holds duplicate listeners; cardFont is reset
    /// without repainting mCard.
    /// </summary>
    private void OnEnable()
    {
        rotateCard.onClick.AddListener(myClick);
        cardFont = true;
    }

    /// <summary>
    /// The raw offset is compressed to length sqrt(length*mMoveModulus) and clamped per axis, so
    /// (60, -80), length 100, becomes about (26.8, -35.8).
    /// </summary>
    public void OnDrag(PointerEventData data)
    {
        if (data.pointerDrag.name != gameObject.name)
        {
            return;
        }
        if (mIsDragCard)
        {
            mIsDragBack = false;
            Vector2 outPtn;
            outPtn = new Vector2();
            if (RectTransformUtility.ScreenPointToLocalPointInRectangle(transform.parent.gameObject.GetComponent<RectTransform>(), data.position, data.enterEventCamera, out outPtn))
            {
                Vector2 offsetPtn = outPtn - mMoucePtn;
                Vector2 movePtn = Vector2.zero;
                Vector2 newThumbPtn = Vector2.zero;
                Vector2 newHandPtn = Vector2.zero;

                // Clamp is ±80 when the pointer has not moved right or has moved up since the last
                // event, and ±65 otherwise.
                if (offsetPtn.x - moveOffset.x <= 0 || offsetPtn.y - moveOffset.y >= 0)
                {
                    offsetPtn = offsetPtn.normalized * Mathf.Sqrt(Mathf.Abs(Vector2.Distance(new Vector2(offsetPtn.x, offsetPtn.y), Vector2.zero)) * mMoveModulus);
                    offsetPtn.x = Mathf.Clamp(offsetPtn.x, -80f, 80f);
                    offsetPtn.y = Mathf.Clamp(offsetPtn.y, -80f, 80f);
                    movePtn = mCardGo.transform.GetComponent<RectTransform>().anchoredPosition;
                    movePtn = mIsCardBack ? mDragBackPtn + offsetPtn : mDragStartPtn + offsetPtn;
                    newThumbPtn = offsetPtn + (mIsCardBack ? mThumbBackPtn : mThumbStartTf.GetComponent<RectTransform>().anchoredPosition);
                    newHandPtn = offsetPtn + (mIsCardBack ? mHandBackPtn : mHandStartTf.GetComponent<RectTransform>().anchoredPosition);
                    moveOffset = outPtn - mMoucePtn;
                }
                else if (offsetPtn.y - moveOffset.y <= 0 || offsetPtn.x - moveOffset.x >= 0)
                {
                    offsetPtn = offsetPtn.normalized * Mathf.Sqrt(Mathf.Abs(Vector2.Distance(new Vector2(offsetPtn.x, offsetPtn.y), Vector2.zero)) * mMoveModulus);
                    offsetPtn.x = Mathf.Clamp(offsetPtn.x, -65f, 65f);
                    offsetPtn.y = Mathf.Clamp(offsetPtn.y, -65f, 65f);
                    movePtn = mIsCardBack ? mDragBackPtn + offsetPtn : mDragStartPtn + offsetPtn;
                    newThumbPtn = offsetPtn + (mIsCardBack ? mThumbBackPtn : mThumbStartTf.GetComponent<RectTransform>().anchoredPosition);
                    newHandPtn = offsetPtn + (mIsCardBack ? mHandBackPtn : mHandStartTf.GetComponent<RectTransform>().anchoredPosition);
                    moveOffset = outPtn - mMoucePtn;

                }

                mCardGo.transform.GetComponent<RectTransform>().anchoredPosition = movePtn;
                // From the start anchor (0, 5), a clamped y can reach at most 85, so only |x| >=
                // 75 can reveal the card, and only under the ±80 branch.
                if (Mathf.Abs(mCardGo.transform.GetComponent<RectTransform>().anchoredPosition.y) >= 100f || Mathf.Abs(mCardGo.transform.GetComponent<RectTransform>().anchoredPosition.x) >= 75f)
                {
                    card2 = true;
                    CardIsBackTo(false);
                    mIsDragNow = true;
                    rotateCard.gameObject.SetActive(false);
                }
            }
        }
    }

    /// <summary>
    /// A true argument does nothing; otherwise the card is locked at the back anchor and mCard2
    /// shows whichever value mCard is not showing.
    /// </summary>
    public void CardIsBackTo(bool isPlayerOpenCard)
    {
        if (isPlayerOpenCard)
        {
            return;
        }
        mIsDragCard = false;
        mIsDragBack = false;
        mIsCardBack = true;
        mIsDragNow = false;
        mCardGo.transform.GetComponent<RectTransform>().localPosition = mDragBackPtn;
        Debug.Log("这是横版  停止拖拽后 当前cardFont" + cardFont + "当前我的牌为" + cardNum[0] + " " + cardNum[1]);
        if (cardFont)
        {
            UIGame9Root.GetInstance().SetBrick(mCard2.GetComponent<Image>(), cardNum[1]);
        }
        else
        {
            UIGame9Root.GetInstance().SetBrick(mCard2.GetComponent<Image>(), cardNum[0]);
        }
        mCard2.SetActive(true);
        Debug.Log(mDragBackPtn + "    ");
    }


    //牌打出去后不显示点击事件
    public void RemoveOnClick()
    {
        // Also removes the ShowTips listeners added by SetOnClickEvent; the rotate button keeps
        // its own listener.
        GetComponent<Button>().onClick.RemoveAllListeners();
    }




    private void Start()
    {
    }

    private void Update()
    {
    }



    private void FixedUpdate()
    {
        // Runs the rehome easing at the fixed physics rate, where Time.deltaTime is the fixed
        // step.
        CardReHome();
    }

    private void OnDestroy()
    {

    }






    /// <summary>
    /// mOnClick must be set through SetOnClickEvent first; invoking a null delegate throws
    /// NullReferenceException.
    /// </summary>
    public void mClickHand()
    {
        if (mIsDragNow)
        {
            return;
        }

        mOnClick.Invoke();
    }

    /// <summary>
    /// The Button listener added by SetOnClickEvent; it uses the same drag guard as mClickHand.
    /// </summary>
    public void ShowTips()
    {
        if (mIsDragNow)
        {
            return;
        }
        mOnClick.Invoke();

    }
}
