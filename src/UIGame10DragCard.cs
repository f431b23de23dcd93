/*
 * A draggable peek card for a two-card hand: the player drags the top card, its offset is damped
 * and clamped, and once it moves far enough the second card is shown behind it. A drag start
 * records the pointer in parent-local space, each drag event places the card at a rest point plus
 * the damped offset, and the end of a drag sets mIsDragBack so FixedUpdate eases the card to the
 * rest point chosen by mIsBackStart. A rotate button flips the front card image between the two
 * numbers stored by ShowCards or SetCards, with cardFont tracking which one shows. ShowResult and
 * ShowResultCard turn the card over with a DOTween sequence to show a final number. Clicks are
 * passed to mOnClick only while no drag is in progress.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
#pragma warning disable 0626  // 函数没有方法体且标记为 extern
#pragma warning disable 0169  // 从未使用过字段
/// <summary>
/// Unity's EventSystem calls OnBeginDrag, OnDrag and OnEndDrag in that order, and every drag
/// handler here returns at once unless the dragged object's name equals this object's name.
/// </summary>
public class UIGame10DragCard : MonoBehaviour, IDragHandler, IEndDragHandler, IBeginDragHandler, IEventSystemHandler
{
    [SerializeField]
    private GameObject mCardGo;
    [SerializeField]
    private Transform mHandStartTf;
    [SerializeField]
    private Transform mThumbStartTf;

    [SerializeField]
    private Button rotateCard;
    /// <summary>
    /// Used as a per-second lerp factor in FixedUpdate: with 10 and a 0.02 s fixed step, each step
    /// covers 20% of the remaining gap.
    /// </summary>
    public float mBackSpeed = 10f;
    /// <summary>
    /// A raw drag distance d becomes sqrt(d * mMoveModulus); with 20, a 45-unit pointer move gives
    /// sqrt(900) = 30 units of card movement.
    /// </summary>
    public float mMoveModulus = 20f;
    public UIGame10DragCard.ClickHandler mOnClick;
    /// <summary>
    /// Rest point after the second card is revealed. ShowResult writes the same 126,5 directly.
    /// </summary>
    private Vector2 mDragBackPtn = new Vector2(126f, 5f);
    private Vector2 mDragStartPtn = new Vector2(0f, 5f);
    public Vector2 mHandBackPtn = new Vector2(197f, -200f);
    public Vector2 mThumbBackPtn = new Vector2(197f, -200f);

    /// <summary>
    /// True while the card follows the pointer; OpenCard and SetFalseView clear it, and ResetCard
    /// sets it again.
    /// </summary>
    private bool mIsDragCard = true;
    private bool mIsDragBack;
    /// <summary>
    /// Selects the FixedUpdate target: true means mDragStartPtn, false means mDragBackPtn.
    /// </summary>
    private bool mIsBackStart = true;
    /// <summary>
    /// When true, drag offsets are added to the back rest point instead of the start rest point.
    /// </summary>
    private bool mIsCardBack;
    /// <summary>
    /// Raw pointer displacement from the previous drag event, used only to judge the direction of
    /// the current step.
    /// </summary>
    private Vector2 moveOffset = new Vector2(0f, 0f);
    private Vector2 mMoucePtn = new Vector2(0f, 0f);
    /// <summary>
    /// While true, OnCardClick and InvokeClick ignore clicks, so a drag release does not also count
    /// as a click.
    /// </summary>
    private bool mIsDragNow;
    /// <summary>
    /// Static and shared by every instance; this class sets it to true when a drag reveals the
    /// second card and never clears it.
    /// </summary>
    public static bool card2 = false;
    [SerializeField]
    private GameObject mCard;
    /// <summary>
    /// The two card numbers, with index 0 shown first on mCard. Every method that logs or reads
    /// them expects at least two elements.
    /// </summary>
    int[] cardNum = new int[2] { 25, 36 };

    [SerializeField]
    private GameObject mCard2;
    /// <summary>
    /// True while mCard shows cardNum[0]. FlipCard toggles it, and the reveal and result code use
    /// it to pick the number that is not showing.
    /// </summary>
    bool cardFont = true;
    [SerializeField]
    private GameObject mCardMain;//牌集合

    /// <summary>
    /// Runs the same steps as OnBeginDrag.
    /// </summary>
    public void HandleBeginDrag(PointerEventData eventData)
    {
        if (eventData.pointerDrag.name != base.gameObject.name)
        {
            return;
        }
        this.moveOffset = Vector2.zero;
        this.mIsDragNow = true;
        RectTransformUtility.ScreenPointToLocalPointInRectangle(base.transform.parent.gameObject.GetComponent<RectTransform>(), eventData.position, eventData.enterEventCamera, out this.mMoucePtn);
    }

    /// <summary>
    /// Locks the card at the back rest point and shows mCard2 with the number not on mCard. For
    /// example, with {25, 36} and cardFont true, mCard2 shows 36. Passing true does nothing.
    /// </summary>
    public void OpenCard(bool keepState)
    {
        if (keepState)
        {
            return;
        }
        this.mIsDragCard = false;
        this.mIsDragBack = false;
        this.mIsCardBack = true;
        this.mIsDragNow = false;
        this.mCardGo.transform.GetComponent<RectTransform>().localPosition = this.mDragBackPtn;
        if (cardFont)
        {
            UIGame10Root.GetInstance().SetCardPoint(mCard2.GetComponent<Image>(), cardNum[1]);
            Debug.Log("当横版前第二场卡牌的数字为:" + cardNum[1]);
        }
        else
        {
            UIGame10Root.GetInstance().SetCardPoint(mCard2.GetComponent<Image>(), cardNum[0]);
            Debug.Log("当横版前第二场卡牌的数字为:" + cardNum[0]);
        }
        mCard2.SetActive(true);
    }

    /// <summary>
    /// Removes every listener on this object's Button, including the ones added by SetClickHandler
    /// or BindClickHandler.
    /// </summary>
    public void RemoveClickListeners()
    {
        base.GetComponent<Button>().onClick.RemoveAllListeners();
    }

    /// <summary>
    /// Each call adds one more listener, and mOnClick keeps only the latest handler, so two calls
    /// make that handler run twice per click.
    /// </summary>
    public void SetClickHandler(UIGame10DragCard.ClickHandler handler)
    {
        this.mOnClick = handler;
        this.transform.GetComponent<Button>().onClick.AddListener(() => OnCardClick());
    }

    public void OnDrag(PointerEventData eventData)
    {
        if (eventData.pointerDrag.name != base.gameObject.name)
        {
            return;
        }
        if (this.mIsDragCard)
        {
            this.mIsDragBack = false;
            Vector2 vector = new Vector2();
            if (RectTransformUtility.ScreenPointToLocalPointInRectangle(base.transform.parent.gameObject.GetComponent<RectTransform>(), eventData.position, eventData.enterEventCamera, out vector))
            {
                Vector2 vector2 = vector - this.mMoucePtn;
                Vector2 vector3 = Vector2.zero;
                Vector2 vector4 = Vector2.zero;
                Vector2 vector5 = Vector2.zero;
                // Compared with the previous event, a step that does not increase x or does not
                // decrease y uses the ±80 clamp. Only a step that moves right and down uses ±65.
                if (vector2.x - this.moveOffset.x <= 0f || vector2.y - this.moveOffset.y >= 0f)//往反方向移动
                {
                    // Square-root damping: a raw offset of (30, -40) has length 50, sqrt(50 * 20)
                    // ≈ 31.6, giving about (19, -25.3). A zero offset normalizes to zero, so
                    // nothing divides by zero.
                    vector2 = vector2.normalized * Mathf.Sqrt(Mathf.Abs(Vector2.Distance(new Vector2(vector2.x, vector2.y), Vector2.zero)) * this.mMoveModulus);
                    vector2.x = Mathf.Clamp(vector2.x, -80f, 80f);
                    vector2.y = Mathf.Clamp(vector2.y, -80f, 80f);
                    vector3 = this.mCardGo.transform.GetComponent<RectTransform>().anchoredPosition;//卡牌当前位置
                    // The card target is always a rest point plus the damped offset, never the
                    // card's previous position, so it cannot drift past the clamp.
                    vector3 = (!this.mIsCardBack) ? (this.mDragStartPtn + vector2) : (this.mDragBackPtn + vector2);
                    vector4 = vector2 + ((!this.mIsCardBack) ? mThumbStartTf.transform.GetComponent<RectTransform>().anchoredPosition : this.mThumbBackPtn);
                    vector5 = vector2 + ((!this.mIsCardBack) ? mHandStartTf.transform.GetComponent<RectTransform>().anchoredPosition : this.mHandBackPtn);
                    // Stores the raw, undamped displacement for the next direction test.
                    this.moveOffset = vector - this.mMoucePtn;
                }
                else
                {
                    vector2 = vector2.normalized * Mathf.Sqrt(Mathf.Abs(Vector2.Distance(new Vector2(vector2.x, vector2.y), Vector2.zero)) * this.mMoveModulus);
                    vector2.x = Mathf.Clamp(vector2.x, -65f, 65f);
                    vector2.y = Mathf.Clamp(vector2.y, -65f, 65f);

                    vector3 = ((!this.mIsCardBack) ? (this.mDragStartPtn + vector2) : (this.mDragBackPtn + vector2));
                    vector4 = vector2 + ((!this.mIsCardBack) ? mThumbStartTf.transform.GetComponent<RectTransform>().anchoredPosition : this.mThumbBackPtn);
                    vector5 = vector2 + ((!this.mIsCardBack) ? mHandStartTf.transform.GetComponent<RectTransform>().anchoredPosition : this.mHandBackPtn);
                    this.moveOffset = vector - this.mMoucePtn;
                }
                this.mCardGo.transform.GetComponent<RectTransform>().anchoredPosition = vector3;
                // The reveal check. Starting from (0, 5), a straight horizontal drag needs a raw
                // distance of 180 (sqrt(180 * 20) = 60) to cross the x limit of 60.
                if (Mathf.Abs(mCardGo.transform.GetComponent<RectTransform>().anchoredPosition.y) >= 70 || Mathf.Abs(mCardGo.transform.GetComponent<RectTransform>().anchoredPosition.x) >= 60)
                {
                    card2 = true;
                    // SetFalseView clears mIsDragCard, so the rest of this gesture no longer moves
                    // the card. mIsDragNow is then set again because SetFalseView cleared it, and
                    // it stays set until OnEndDrag.
                    SetFalseView(false);
                    this.mIsDragNow = true;
                    rotateCard.gameObject.SetActive(false);
                }
            }
        }
    }

    /// <summary>
    /// Keeps a reference to the caller's array, resets the face to cardNum[0] and shows the rotate
    /// button. ShowCards runs the same steps.
    /// </summary>
    public void SetCards(int[] cards)
    {
        cardNum = cards;
        cardFont = true;
        Debug.Log("进入 横版 卡牌偷看拼接 当前数字为" + cardNum[0] + " :" + cardNum[1]);
        UIGame10Root.GetInstance().SetCardPoint(mCard.GetComponent<Image>(), cards[0]);
        rotateCard.gameObject.SetActive(true);
    }

    /// <summary>
    /// Resetting moveOffset makes the first drag step compare against zero displacement.
    /// </summary>
    public void OnBeginDrag(PointerEventData eventData)
    {
        if (eventData.pointerDrag.name != base.gameObject.name)
        {
            return;
        }
        this.moveOffset = Vector2.zero;
        this.mIsDragNow = true;
        RectTransformUtility.ScreenPointToLocalPointInRectangle(base.transform.parent.gameObject.GetComponent<RectTransform>(), eventData.position, eventData.enterEventCamera, out this.mMoucePtn);
    }

    /// <summary>
    /// Returns the card to the draggable state at the start point and plays the peek sound. It does
    /// not change cardFont, mCard2 or the card images.
    /// </summary>
    public void ResetCard()
    {
        this.mIsDragCard = true;
        this.mIsDragBack = true;
        this.mIsCardBack = false;
        this.mIsBackStart = true;
        this.mCardGo.transform.GetComponent<RectTransform>().anchoredPosition = this.mDragStartPtn;
        SoundManager.GetInstance().Play_SE(LocManager.GetInstance().GetSoundName(BanderADuQSoundId.BANDERADuQ_SEE));
    }

    private void Update()
    {
    }

    /// <summary>
    /// Runs the same steps as OpenCard. OnDrag and HandleDrag call it with false when the reveal
    /// threshold is crossed.
    /// </summary>
    public void SetFalseView(bool keepState)
    {
        if (keepState)
        {
            return;
        }
        this.mIsDragCard = false;
        this.mIsDragBack = false;
        this.mIsCardBack = true;
        this.mIsDragNow = false;
        this.mCardGo.transform.transform.GetComponent<RectTransform>().localPosition = this.mDragBackPtn;
        if (cardFont)
        {
            UIGame10Root.GetInstance().SetCardPoint(mCard2.GetComponent<Image>(), cardNum[1]);
            Debug.Log("当横版前第二场卡牌的数字为:" + cardNum[1]);
        }
        else
        {
            UIGame10Root.GetInstance().SetCardPoint(mCard2.GetComponent<Image>(), cardNum[0]);
            Debug.Log("当横版前第二场卡牌的数字为:" + cardNum[0]);
        }
        mCard2.SetActive(true);
    }
    /// <summary>
    /// Forwards a Button click to mOnClick only when no drag is in progress.
    /// </summary>
    public void OnCardClick()
    {
        if (this.mIsDragNow)
        {
            return;
        }
        this.mOnClick();
    }
    /// <summary>
    /// Setting mIsDragBack hands the card to FixedUpdate. A release beyond 100 in y or 130 in x
    /// picks the back rest point, and anything less goes back to the start.
    /// </summary>
    public void OnEndDrag(PointerEventData eventData)
    {
        if (eventData.pointerDrag.name != base.gameObject.name)
        {
            return;
        }
        if (this.mIsDragCard)
        {
            this.mIsDragBack = true;
            this.moveOffset = Vector2.zero;
            if (Mathf.Abs(this.mCardGo.transform.GetComponent<RectTransform>().anchoredPosition.y) >= 100f || Mathf.Abs(this.mCardGo.transform.GetComponent<RectTransform>().anchoredPosition.x) >= 130f)
            {
                this.mIsCardBack = true;
                this.mIsBackStart = false;
            }
        }
        // Cleared even when the card is locked, so the next click goes through.
        this.mIsDragNow = false;
    }

    private void Start()
    {
    }

    /// <summary>
    /// Turns mCard edge-on (Y to 90) over 0.15 s, then back to 0 over 0.15 s, and swaps the number
    /// only when the second tween completes. cardFont changes immediately, before the animation
    /// finishes.
    /// </summary>
    private void FlipCard()
    {
        Sequence sequence = DOTween.Sequence();
        if (this.cardFont)
        {
            sequence.Append(this.mCard.transform.DORotate(new Vector3(0, 90, 0), 0.15f, RotateMode.Fast)).Append(this.mCard.transform.DORotate(new Vector3(0, 0, 0), 0.15f, RotateMode.Fast).OnComplete(new TweenCallback(ShowSecondNumber)));
            cardFont = false;
        }
        else
        {
            sequence.Append(this.mCard.transform.DORotate(new Vector3(0, 90, 0), 0.15f, RotateMode.Fast)).Append(this.mCard.transform.DORotate(new Vector3(0, 0, 0), 0.15f, RotateMode.Fast).OnComplete(new TweenCallback(ShowFirstNumber)));
            cardFont = true;
        }
    }

    /// <summary>
    /// Turns mCardGo edge-on over 0.3 s, then hides it, sets mCard2 to 90 degrees with cards[index]
    /// and turns mCard2 to 180 over another 0.3 s, for 0.6 s in total.
    /// </summary>
    private void FlipToSecondCard(int[] cards, int index)
    {
        Debug.Log("看牌结束 当前第二张牌显示为" + cards[index]);
        Sequence sequence = DOTween.Sequence();
        sequence.Append(this.mCardGo.transform.DORotate(new Vector3(0, 90, 0), 0.3f, RotateMode.Fast).OnComplete(delegate
        {
            this.mCardGo.SetActive(false);
            this.mCard2.transform.localRotation = Quaternion.Euler(new Vector3(0, 90, 0));
            UIGame10Root.GetInstance().SetCardPoint(this.mCard2.GetComponent<Image>(), cards[index]);
            this.mCard2.SetActive(true);
        }));
        sequence.Append(this.mCard2.transform.DORotate(new Vector3(0, 180, 0), 0.3f, RotateMode.Fast));
    }

    /// <summary>
    /// Runs the same steps as RemoveClickListeners.
    /// </summary>
    public void ClearClickListeners()
    {
        base.GetComponent<Button>().onClick.RemoveAllListeners();
    }

    /// <summary>
    /// Runs the same steps as OnEndDrag.
    /// </summary>
    public void HandleEndDrag(PointerEventData eventData)
    {
        if (eventData.pointerDrag.name != base.gameObject.name)
        {
            return;
        }
        if (this.mIsDragCard)
        {
            this.mIsDragBack = true;
            this.moveOffset = Vector2.zero;
            if (Mathf.Abs(mCardGo.transform.GetComponent<RectTransform>().anchoredPosition.y) >= 100f || Mathf.Abs(mCardGo.transform.GetComponent<RectTransform>().anchoredPosition.x) >= 130f)
            {
                this.mIsCardBack = true;
                this.mIsBackStart = false;
            }
        }
        this.mIsDragNow = false;
    }

    /// <summary>
    /// Runs the same steps as OnDrag.
    /// </summary>
    public void HandleDrag(PointerEventData eventData)
    {
        if (eventData.pointerDrag.name != base.gameObject.name)
        {
            return;
        }
        if (this.mIsDragCard)
        {
            this.mIsDragBack = false;
            Vector2 vector = new Vector2();
            if (RectTransformUtility.ScreenPointToLocalPointInRectangle(base.transform.parent.gameObject.GetComponent<RectTransform>(), eventData.position, eventData.enterEventCamera, out vector))
            {
                Vector2 vector2 = vector - this.mMoucePtn;
                Vector2 vector3 = Vector2.zero;
                Vector2 vector4 = Vector2.zero;
                Vector2 vector5 = Vector2.zero;
                if (vector2.x - this.moveOffset.x <= 0f || vector2.y - this.moveOffset.y >= 0f)
                {
                    vector2 = vector2.normalized * Mathf.Sqrt(Mathf.Abs(Vector2.Distance(new Vector2(vector2.x, vector2.y), Vector2.zero)) * this.mMoveModulus);
                    vector2.x = Mathf.Clamp(vector2.x, -80f, 80f);
                    vector2.y = Mathf.Clamp(vector2.y, -80f, 80f);
                    vector3 = mCardGo.transform.GetComponent<RectTransform>().anchoredPosition;
                    vector3 = (!this.mIsCardBack) ? (this.mDragStartPtn + vector2) : (this.mDragBackPtn + vector2);
                    vector4 = vector2 + ((!this.mIsCardBack) ? mThumbStartTf.transform.GetComponent<RectTransform>().anchoredPosition : this.mThumbBackPtn);
                    vector5 = vector2 + ((!this.mIsCardBack) ? mHandStartTf.transform.GetComponent<RectTransform>().anchoredPosition : this.mHandBackPtn);
                    this.moveOffset = vector - this.mMoucePtn;
                }
                else
                {
                    vector2 = vector2.normalized * Mathf.Sqrt(Mathf.Abs(Vector2.Distance(new Vector2(vector2.x, vector2.y), Vector2.zero)) * this.mMoveModulus);
                    vector2.x = Mathf.Clamp(vector2.x, -65f, 65f);
                    vector2.y = Mathf.Clamp(vector2.y, -65f, 65f);
                    vector3 = ((!this.mIsCardBack) ? (this.mDragStartPtn + vector2) : (this.mDragBackPtn + vector2));
                    vector4 = vector2 + ((!this.mIsCardBack) ? mThumbStartTf.transform.GetComponent<RectTransform>().anchoredPosition : this.mThumbBackPtn);
                    vector5 = vector2 + ((!this.mIsCardBack) ? mHandStartTf.transform.GetComponent<RectTransform>().anchoredPosition : this.mHandBackPtn);
                    this.moveOffset = vector - this.mMoucePtn;
                }
                mCardGo.transform.GetComponent<RectTransform>().anchoredPosition = vector3;
                if (Mathf.Abs(mCardGo.transform.GetComponent<RectTransform>().anchoredPosition.y) >= 70 || Mathf.Abs(mCardGo.transform.GetComponent<RectTransform>().anchoredPosition.x) >= 60)
                {
                    card2 = true;
                    SetFalseView(false);
                    this.mIsDragNow = true;
                    rotateCard.gameObject.SetActive(false);
                }
            }
        }
    }

    /// <summary>
    /// Paired with the removal in OnDisable so that re-enabling does not stack FlipCard listeners.
    /// Only the flag is reset here, not the image on mCard.
    /// </summary>
    private void OnEnable()
    {
        rotateCard.onClick.AddListener(FlipCard);
        cardFont = true;
    }

    /// <summary>
    /// Runs the same steps as SetCards.
    /// </summary>
    public void ShowCards(int[] cards)
    {
        cardNum = cards;
        cardFont = true;
        Debug.Log("进入 横版 卡牌偷看拼接 当前数字为" + cardNum[0] + " :" + cardNum[1]);
        UIGame10Root.GetInstance().SetCardPoint(mCard.GetComponent<Image>(), cards[0]);
        rotateCard.gameObject.SetActive(true);
    }
    private void ShowSecondNumber()
    {
        UIGame10Root.GetInstance().SetCardPoint(this.mCard.GetComponent<Image>(), this.cardNum[1]);
    }

    private void OnDestroy()
    {

    }

    /// <summary>
    /// If the card was never revealed, it is snapped to the back point and cards[1] is shown.
    /// Otherwise the shown index follows cardFont: after one flip, mCard shows cardNum[1], cardFont
    /// is false and cards[0] is shown.
    /// </summary>
    public void ShowResult(int[] cards)
    {
        if (this.mIsDragCard)
        {
            Debug.Log("没打开第二张牌");
            this.mCardGo.transform.localPosition = new Vector3(126f, 5f, 0f);
            FlipToSecondCard(cards, 1);
        }
        else
        {
            Debug.Log("打开了第二张牌");
            if (this.cardFont)
            {
                Debug.Log("右边显示");
                FlipToSecondCard(cards, 1);
            }
            else
            {
                Debug.Log("反面显示");
                FlipToSecondCard(cards, 0);
            }
        }
    }
    private void OnDisable()
    {
        rotateCard.onClick.RemoveListener(FlipCard);
    }

    /// <summary>
    /// Time.deltaTime inside FixedUpdate is the fixed step. At 0.02 s the factor is 0.2, so a
    /// 126-unit gap shrinks by 0.8 each step and falls within the 0.1 snap after about 32 steps.
    /// Only x is tested for the snap.
    /// </summary>
    private void FixedUpdate()
    {
        if (this.mIsDragBack)
        {
            Vector3 vector = (!this.mIsBackStart) ? this.mDragBackPtn : this.mDragStartPtn;
            Vector3 vector2 = (!this.mIsBackStart) ? this.mHandBackPtn : mHandStartTf.transform.GetComponent<RectTransform>().anchoredPosition;
            Vector3 vector3 = (!this.mIsBackStart) ? this.mThumbBackPtn : mThumbStartTf.transform.GetComponent<RectTransform>().anchoredPosition;
            if (Mathf.Abs(this.mCardGo.transform.localPosition.x - vector.x) <= 0.1f)
            {
                mCardGo.transform.GetComponent<RectTransform>().localPosition = vector;
                this.mIsDragBack = false;
            }
            this.mCardGo.transform.GetComponent<RectTransform>().anchoredPosition = Vector2.Lerp(mCardGo.transform.GetComponent<RectTransform>().anchoredPosition, vector, this.mBackSpeed * Time.deltaTime);
        }
    }

    /// <summary>
    /// Runs the same steps as OnCardClick.
    /// </summary>
    public void InvokeClick()
    {
        if (this.mIsDragNow)
        {
            return;
        }
        this.mOnClick();
    }
    /// <summary>
    /// Runs the same steps as ResetCard.
    /// </summary>
    public void ResetCardPosition()
    {
        this.mIsDragCard = true;
        this.mIsDragBack = true;
        this.mIsCardBack = false;
        this.mIsBackStart = true;
        mCardGo.transform.GetComponent<RectTransform>().anchoredPosition = this.mDragStartPtn;
        SoundManager.GetInstance().Play_SE(LocManager.GetInstance().GetSoundName(BanderADuQSoundId.BANDERADuQ_SEE));
    }

    /// <summary>
    /// Runs the same steps as ShowResult.
    /// </summary>
    public void ShowResultCard(int[] cards)
    {
        if (this.mIsDragCard)
        {
            Debug.Log("没打开第二张牌");
            this.mCardGo.transform.localPosition = new Vector3(126f, 5f, 0f);
            FlipToSecondCard(cards, 1);
        }
        else
        {
            Debug.Log("打开了第二张牌");
            if (this.cardFont)
            {
                Debug.Log("右边显示");
                FlipToSecondCard(cards, 1);
            }
            else
            {
                Debug.Log("反面显示");
                FlipToSecondCard(cards, 0);
            }
        }
    }

    /// <summary>
    /// Runs the same steps as SetClickHandler.
    /// </summary>
    public void BindClickHandler(UIGame10DragCard.ClickHandler handler)
    {
        this.mOnClick = handler;
        this.transform.GetComponent<Button>().onClick.AddListener(() => OnCardClick());
    }

    /// <summary>
    /// Completion callback of FlipCard. It reads cardNum when the flip finishes, so a ShowCards
    /// call made during the flip changes the number shown.
    /// </summary>
    private void ShowFirstNumber()
    {
        UIGame10Root.GetInstance().SetCardPoint(this.mCard.GetComponent<Image>(), this.cardNum[0]);
    }

    /// <summary>
    /// Parameterless callback that OnCardClick and InvokeClick invoke when a click passes the drag
    /// check.
    /// </summary>
    public delegate void ClickHandler();
}
