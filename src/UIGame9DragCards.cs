/*
 * Lets the player peek at a hidden pair of values by dragging a cover (mCardGo) aside, then shows
 * the revealed face (mCard2) and a button that flips the other face (mCard) between the two
 * values. OnBeginDrag records where the pointer started. OnDrag turns the pointer offset into a
 * damped, clamped, 90-degree-rotated cover position, and once that passes a threshold SetCardHide
 * locks dragging and reveals mCard2. OnEndDrag and SetCardBack set flags that FixedUpdate reads to
 * ease the cover back toward a target point. SetCardImages supplies the pair that later reveals
 * and flips read through cardNum.
 */
using System.Linq;
using DG.Tweening;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Each drag handler ignores events whose dragged object has a different name from this one.
/// </summary>
public class UIGame9DragCards : MonoBehaviour, IDragHandler, IEndDragHandler, IBeginDragHandler
{
    public delegate void ClickHandler();
    /// <summary>
    /// Generic holder, limited to reference types, that keeps the object given to its constructor
    /// in a private field.
    /// </summary>
    private class UIGameRoot<T> where T : class
    {
        private T _instance;

        public UIGameRoot(T t)
        {
            _instance = t;
        }
    }
    /// <summary>
    /// Cover object that drags move, FixedUpdate eases back and MoveCardBack hides.
    /// </summary>
    [SerializeField] private GameObject mCardGo;
    /// <summary>
    /// Lerp factor per second for the ease-back in FixedUpdate; with the default 10 and a 0.02 s
    /// step, the cover closes 20% of its remaining gap each step.
    /// </summary>
    public float mBackSpeed = 10f;
    /// <summary>
    /// Gain inside the square-root damping in OnDrag: a pointer offset of length L moves the cover
    /// by sqrt(L * mMoveModulus).
    /// </summary>
    public float mMoveModulus = 20f;

    /// <summary>
    /// Resting point the cover snaps to on reveal and eases to when mIsBackStart is false;
    /// SetAnimStart writes the same (126, 5) as a literal.
    /// </summary>
    private Vector2 mDragBackPtn = new Vector2(126, 5);
    /// <summary>
    /// Start point of the cover, and the base that OnDrag adds the damped offset to while
    /// mIsCardBack is false.
    /// </summary>
    private Vector2 mDragStartPtn = new Vector2(0, 5);
    public Vector2 mHandBackPtn = new Vector2(197, -200);
    public Vector2 mThumbBackPtn = new Vector2(197, -200);
    [SerializeField] private Transform mHandStartTf;
    [SerializeField] private Transform mThumbStartTf;
    /// <summary>
    /// OnClickRotateCard is attached to this button while the object is enabled; a reveal hides it
    /// and SetCardImages shows it again.
    /// </summary>
    [SerializeField] private Button rotateCard;
    [SerializeField] private GameObject mCard;
    [SerializeField] private GameObject mCard2;
    [SerializeField] private GameObject mCardMain;
    /// <summary>
    /// Static, so it is shared by every instance; OnDrag sets it true on reveal, and nothing here
    /// sets it back.
    /// </summary>
    public static bool card2 = false;

    /// <summary>
    /// Drags move the cover only while this is true; a reveal clears it and SetCardBack restores
    /// it.
    /// </summary>
    private bool mIsDragCard = true;
    /// <summary>
    /// While true, FixedUpdate eases the cover toward its target until x is within 0.1 of it.
    /// </summary>
    private bool mIsDragBack = false;
    /// <summary>
    /// Picks the FixedUpdate target: mDragStartPtn when true, mDragBackPtn when false.
    /// </summary>
    private bool mIsBackStart = true;
    /// <summary>
    /// Picks the base OnDrag adds to: mDragBackPtn when true, otherwise mDragStartPtn.
    /// </summary>
    private bool mIsCardBack = false;
    /// <summary>
    /// True from OnBeginDrag until OnEndDrag or a reveal; while it is set, button clicks are
    /// ignored so a drag is not also taken as a click.
    /// </summary>
    private bool mIsDragNow = false;
    /// <summary>
    /// Raw pointer offset from the last OnDrag call, reset to zero at the start and end of each
    /// drag.
    /// </summary>
    private Vector2 moveOffset = new Vector2(0, 0);
    /// <summary>
    /// Pointer position at drag start, in the parent's local space; OnDrag measures offsets from
    /// it.
    /// </summary>
    private Vector2 mMoucePtn = new Vector2(0, 0);

    //真正的数值
    private int[] cardNum = new int[2] { 25, 36 };

    public ClickHandler mOnClick;

    /// <summary>
    /// OnDisable removes this listener, so enable cycles never stack it; cardFont is reset to true
    /// without redrawing mCard.
    /// </summary>
    private void OnEnable()
    {
        rotateCard.onClick.AddListener(OnClickRotateCard);
        cardFont = true;
    }

    private void OnDisable()
    {
        rotateCard.onClick.RemoveListener(OnClickRotateCard);
    }

    /// <summary>
    /// Rearms a peek: dragging is allowed again, the cover is placed at its start point and
    /// FixedUpdate is told to hold it there, then the peek sound plays.
    /// </summary>
    public void SetCardBack()
    {
        mIsDragCard = true;
        mIsDragBack = true;
        mIsCardBack = false;
        mIsBackStart = true;
        mCardGo.transform.GetComponent<RectTransform>().anchoredPosition = mDragStartPtn;
        RenteZo<SoundManager>.GetInstance().Play_BGM(RenteZo<LocManager>.GetInstance().GetSoundName(DominoSoundId.DOMINO_PEEP_CARD));
    }

    /// <summary>
    /// Before a reveal, the cover is first moved to the resting point and index 1 is used. After a
    /// reveal, the index follows cardFont, so mCard2 shows the value that mCard is not showing.
    /// </summary>
    public void SetAnimStart(int[] cardnum)
    {
        if (mIsDragCard)
        {
            Debug.Log("没打开第二张牌");
            mCardGo.transform.localPosition = new Vector3(126, 5, 0);
            MoveCardBack(cardnum, 1);
        }
        else
        {
            Debug.Log("打开了第二张牌");
            Debug.Log("当前坐标背景" + mCardGo.transform.localPosition);
            if (cardFont)
            {
                Debug.Log("右边显示");
                MoveCardBack(cardnum, 1);
            }
            else
            {
                Debug.Log("反面显示");
                MoveCardBack(cardnum, 0);
            }
        }
    }

    public void SetAnimEnd(int[] cardnum)
    {
        SetAnimStart(cardnum);
    }

    void OnDestroy()
    {
    }

    /// <summary>
    /// Each step lerps the cover a fraction mBackSpeed * Time.deltaTime of the way to its target,
    /// so a gap of 50 at factor 0.2 becomes 40, then 32. Once x is within 0.1, the position is set
    /// exactly and the flag is cleared, though the lerp still runs once in that step.
    /// </summary>
    private void FixedUpdate()
    {
        if (mIsDragBack)
        {
            var targetBackPtn =
                mIsBackStart ? mDragStartPtn : mDragBackPtn;

            var targetHandPtn = mIsBackStart ? mHandStartTf.transform.GetComponent<RectTransform>().anchoredPosition : mHandBackPtn;
            var targetThumbPtn = mIsBackStart ? mThumbStartTf.transform.GetComponent<RectTransform>().anchoredPosition : mThumbBackPtn;
            if (Mathf.Abs(mCardGo.transform.localPosition.x - targetBackPtn.x) <= 0.1f)
            {
                mCardGo.transform.GetComponent<RectTransform>().localPosition = targetBackPtn;
                mIsDragBack = false;
            }
            mCardGo.transform.GetComponent<RectTransform>().anchoredPosition =
                    Vector2.Lerp(mCardGo.transform.GetComponent<RectTransform>().anchoredPosition, targetBackPtn, mBackSpeed * Time.deltaTime);
        }
    }
    /// <summary>
    /// Passing true does nothing. Passing false ends dragging, clears mIsDragNow so clicks work
    /// again, snaps the cover to the resting point and draws on mCard2 whichever value mCard is not
    /// showing, per cardFont.
    /// </summary>
    public void SetCardHide(bool isNotHide)
    {
        if (isNotHide)
        { return; }
        mIsDragCard = false;
        mIsDragBack = false;
        mIsCardBack = true;
        mIsDragNow = false;

        mCardGo.transform.GetComponent<RectTransform>().localPosition = mDragBackPtn;
        Debug.Log("这是竖版  停止拖拽后 当前cardFont" + cardFont + "当前我的牌为" + cardNum[0] + ' '+ cardNum[1]);
        if (cardFont)
        {
            UIGame9Root.GetInstance().SetBrick(mCard2.GetComponent<Image>(), cardNum[1]);
        }
        else
        {
            UIGame9Root.GetInstance().SetBrick(mCard2.GetComponent<Image>(), cardNum[0]);
        }
        mCard2.SetActive(true);
    }

    /// <summary>
    /// Completion callback of one flip; it only logs cardNum[1].
    /// </summary>
    void CardFront()
    {
        Debug.Log("当前mycard上面显示的是" + cardNum[1]);
    }
    public void OnDrag(PointerEventData eventData)
    {
        // Drags are matched by name only, so another object with the same name would also pass.
        if (eventData.pointerDrag.name != gameObject.name) return;
        
        if (mIsDragCard)
        {
            mIsDragBack = false;
            Vector2 localpt = new Vector2();
            // Maps the pointer into the same parent space that OnBeginDrag used for mMoucePtn; if
            // the mapping fails, this event is dropped.
            if (RectTransformUtility.ScreenPointToLocalPointInRectangle(
                                        transform.parent.gameObject.GetComponent<RectTransform>(),
                                        eventData.position, eventData.enterEventCamera, out localpt))
            {
                var targetpt = localpt - mMoucePtn;
                Vector2 clacCardPtn = Vector2.zero;
                Vector2 handptn = Vector2.zero;
                Vector2 thumbptn = Vector2.zero;
                if (targetpt.x - moveOffset.x <= 0 || targetpt.y - moveOffset.y >= 0)
                {
                    // Keeps the direction and turns length L into sqrt(L * mMoveModulus). With a
                    // modulus of 20, L = 5 gives 10 and L = 180 gives 60, so short drags move the
                    // cover farther than the pointer and long drags move it less.
                    targetpt = targetpt.normalized * Mathf.Sqrt(
                                                        Mathf.Abs(
                                                            Vector2.Distance(
                                                                        new Vector2(targetpt.x, targetpt.y), Vector2.zero)) * mMoveModulus);
                    // Limits the offset to ±150 on x and ±100 on y before it is added to the base
                    // point.
                    targetpt.x = Mathf.Clamp(targetpt.x, -150f, 150f);
                    targetpt.y = Mathf.Clamp(targetpt.y, -100f, 100f);

                    clacCardPtn = mCardGo.transform.GetComponent<RectTransform>().anchoredPosition;
                    clacCardPtn = !mIsCardBack ? mDragStartPtn + targetpt : mDragBackPtn + targetpt;
                    handptn = targetpt + (!mIsCardBack ? mThumbStartTf.GetComponent<RectTransform>().anchoredPosition : mThumbBackPtn);
                    thumbptn = targetpt + (!mIsCardBack ? mHandStartTf.GetComponent<RectTransform>().anchoredPosition : mHandBackPtn);
                    moveOffset = localpt - mMoucePtn;
                }
                else
                {
                    targetpt = targetpt.normalized * Mathf.Sqrt(
                                                        Mathf.Abs(
                                                        Vector2.Distance(
                                                                    new Vector2(targetpt.x, targetpt.y), Vector2.zero)) * mMoveModulus);
                    targetpt.x = Mathf.Clamp(targetpt.x, -150f, 150f);
                    targetpt.y = Mathf.Clamp(targetpt.y, -100f, 100f);
                    clacCardPtn = !mIsCardBack ? mDragStartPtn + targetpt : mDragBackPtn + targetpt;
                    handptn = targetpt + (!mIsCardBack ? mThumbStartTf.GetComponent<RectTransform>().anchoredPosition : mThumbBackPtn);
                    thumbptn = targetpt + (!mIsCardBack ? mHandStartTf.GetComponent<RectTransform>().anchoredPosition : mHandBackPtn);
                    moveOffset = localpt - mMoucePtn;
                }
                // Rotates by 90 degrees: (x, y) becomes (y, -x), so (10, 5) becomes (5, -10).
                // Vertical pointer motion therefore drives the cover's x, and horizontal motion
                // drives its y.
                var cardRotate = clacCardPtn;
                
                float magnitude = cardRotate.magnitude;
                float cos = cardRotate.x / magnitude;
                float sin = cardRotate.y / magnitude;
                cardRotate = new Vector2(0, 0) { x = magnitude * (cos * 0 - sin * 1), y = magnitude * (sin * 0 + cos * 1) } * -1;

                mCardGo.transform.GetComponent<RectTransform>().anchoredPosition = cardRotate;

                // Example: a damped offset of (0, 53) gives (0, 58) from the start point, which
                // rotates to (58, 0) and trips the x test; with the default modulus this takes
                // about 140 units of upward pointer travel.
                if (Mathf.Abs(mCardGo.transform.GetComponent<RectTransform>().anchoredPosition.y) >= 85 || Mathf.Abs(mCardGo.transform.GetComponent<RectTransform>().anchoredPosition.x) >= 58)
                {
                    Debug.Log("当前卡牌已经被抬开");
                    card2 = true;
                    SetCardHide(false);
                    //进行翻牌
                    rotateCard.gameObject.SetActive(false);
                }
            }
        }
    }

    /// <summary>
    /// Forwards to OnDrag, so the name check and all state rules apply unchanged.
    /// </summary>
    public void OnDragCard(PointerEventData eventData)
    {
        OnDrag(eventData);
    }

    /// <summary>
    /// Same steps as SetCardHide.
    /// </summary>
    public void SetCardHide2(bool isNotHide)
    {
        if (isNotHide)
        { return; }
        mIsDragCard = false;
        mIsDragBack = false;
        mIsCardBack = true;
        mIsDragNow = false;

        mCardGo.transform.GetComponent<RectTransform>().localPosition = mDragBackPtn;
        Debug.Log("这是竖版  停止拖拽后 当前cardFont" + cardFont + "当前我的牌为" + cardNum[0] + ' ' + cardNum[1]);
        if (cardFont)
        {
            UIGame9Root.GetInstance().SetBrick(mCard2.GetComponent<Image>(), cardNum[1]);
        }
        else
        {
            UIGame9Root.GetInstance().SetBrick(mCard2.GetComponent<Image>(), cardNum[0]);
        }
        mCard2.SetActive(true);
    }

    /// <summary>
    /// Same steps as SetCardBack.
    /// </summary>
    public void SetCardBack2()
    {
        mIsDragCard = true;
        mIsDragBack = true;
        mIsCardBack = false;
        mIsBackStart = true;
        mCardGo.transform.GetComponent<RectTransform>().anchoredPosition = mDragStartPtn;
        RenteZo<SoundManager>.GetInstance().Play_BGM(RenteZo<LocManager>.GetInstance().GetSoundName(DominoSoundId.DOMINO_PEEP_CARD));
    }

    void Start()
    {
    }

    /// <summary>
    /// RemoveAllListeners clears only listeners added at runtime, _OnClick among them, so
    /// AddOnClick must run again before clicks reach mOnClick.
    /// </summary>
    public void CardsEvent()
    {
        GetComponent<Button>().onClick.RemoveAllListeners(); ;
    }

    public void ClearOnClick()
    {
        GetComponent<Button>().onClick.RemoveAllListeners();
    }

    //绘制牌面的图
    public void SetCardImages(int[] cardnum)
    {
        // Keeps a reference to the caller's array rather than a copy, and the array needs at least
        // two elements. Both faces are redrawn and cardFont is reset, so mCard shows index 0 and
        // mCard2 shows index 1.
        cardNum = cardnum;
        cardFont = true;
        UIGame9Root.GetInstance().SetBrick(mCard.GetComponent<Image>(), cardnum[0]);
        UIGame9Root.GetInstance().SetBrick(mCard2.GetComponent<Image>(), cardnum[1]);
        rotateCard.gameObject.SetActive(true);
    }

    public void SetCardNumbers(int[] cardnum)
    {
        SetCardImages(cardnum);
    }

    public void AddOnClick(ClickHandler a)
    {
        mOnClick = a;
        // The handler is replaced, and the listener is added once however often this is called.
        GetComponent<Button>().onClick.RemoveListener(_OnClick);
        GetComponent<Button>().onClick.AddListener(_OnClick);
    }

    public void SetOnClick(ClickHandler a)
    {
        AddOnClick(a);
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        if (eventData.pointerDrag.name != gameObject.name) return;

        if (mIsDragCard)
        {
            // Starts the ease-back. The target becomes the resting point only if the cover is at
            // least 200 out on y or 130 out on x.
            mIsDragBack = true;
            moveOffset = Vector2.zero;
            if (Mathf.Abs(mCardGo.transform.GetComponent<RectTransform>().anchoredPosition.y) >= 200
                                || Mathf.Abs(mCardGo.transform.GetComponent<RectTransform>().anchoredPosition.x) >= 130)
            {
                mIsCardBack = true;
                mIsBackStart = false;
            }
        }
        // Cleared even when dragging is disabled, so clicks resume after any drag.
        mIsDragNow = false;
    }

    public void OnEndDragCard(PointerEventData eventData)
    {
        OnEndDrag(eventData);
    }

    private void Update()
    {

    }

    /// <summary>
    /// Flips mCard with two 0.15 s rotations, turning it edge-on at 90 degrees about x and then
    /// back, 0.3 s in all. The image swap and the cardFont toggle happen at once, before the tween
    /// plays.
    /// </summary>
    void OnClickRotateCard()
    {
        Sequence s = DOTween.Sequence();
        if (cardFont)
        {
            UIGame9Root.GetInstance().SetBrick(mCard.GetComponent<Image>(), cardNum[1]);

            s.Append(mCard.transform.DORotate(new Vector3(90, 0, 90), 0.15f));
            s.Append(mCard.transform.DORotate(new Vector3(0, 0, 90), 0.15f).OnComplete(CardFront));
            cardFont = false;
            Debug.Log("当前旋转到反面" + cardFont);
        }
        else
        {
            UIGame9Root.GetInstance().SetBrick(mCard.GetComponent<Image>(), cardNum[0]);
            s.Append(mCard.transform.DORotate(new Vector3(90, 0, 90), 0.15f)).Append(mCard.transform.DORotate(new Vector3(0, 0, 90), 0.15f).OnComplete(() =>
            {
            }));
            cardFont = true;
            Debug.Log("当前旋转到zheng面" + cardFont);
        }
    }

    /// <summary>
    /// Ignored during a drag; otherwise it calls mOnClick, which must already be set through
    /// AddOnClick because calling a null delegate throws.
    /// </summary>
    public void _OnClick()
    {
        if (mIsDragNow) return;

        mOnClick();
    }

    public void InvokeOnClick()
    {
        if (mIsDragNow) return;

        mOnClick();
    }

    public void OnBeginDrag(PointerEventData eventData)
    {
        if (eventData.pointerDrag.name != gameObject.name) return;
        // Marks the drag as active so clicks are ignored, and stores the pointer start for OnDrag.
        moveOffset = Vector2.zero;
        mIsDragNow = true;

        RectTransformUtility.ScreenPointToLocalPointInRectangle(
                                        transform.parent.gameObject.GetComponent<RectTransform>(),
                                        eventData.position, eventData.enterEventCamera, out mMoucePtn);
    }

    public void OnBeginDragCard(PointerEventData eventData)
    {
        OnBeginDrag(eventData);
    }

    /// <summary>
    /// Both tweens have zero duration, so once the sequence plays its steps run in order. The cover
    /// turns to (0, 90, -90) and is hidden, mCard2 takes that rotation and the value num[status]
    /// and is shown, and then mCard2 turns to (0, 180, -90).
    /// </summary>
    private void MoveCardBack(int[] num, int status)
    {
        Sequence s = DOTween.Sequence();
        s.Append(mCardGo.transform.DORotate(new Vector3(0, 90, -90), 0f).OnComplete(() =>
        {
            mCardGo.SetActive(false);
            mCard2.transform.localRotation = Quaternion.Euler(new Vector3(0, 90, -90));
            UIGame9Root.GetInstance().SetBrick(mCard2.GetComponent<Image>(), num[status]);
            mCard2.SetActive(true);
        }));
        s.Append(mCard2.transform.DORotate(new Vector3(0, 180, -90), 0f));
    }

    /// <summary>
    /// True while mCard shows cardNum[0], with mCard2 then drawn from cardNum[1]; each flip toggles
    /// it.
    /// </summary>
    private bool cardFont = true;
}
