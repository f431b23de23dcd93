/*
 * Drives a card that the player peels by dragging, plus a peek button that swaps which of two
 * values is shown. OnBeginDrag records the pointer's start point. Each OnDrag turns the pointer's
 * travel into a damped, clamped, rotated offset for mCardGo. Once that offset passes a limit,
 * EndDrag(false) locks dragging and shows mCard2 with one of the two cardNum values, chosen by
 * cardFont. OnEndDrag hands the card to FixedUpdate, which eases it back. InitData2 must fill
 * cardNum before any reveal reads it.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class UIGame10DragCards : MonoBehaviour,IDragHandler, IEndDragHandler, IBeginDragHandler
{
    /// <summary>
    /// cardGO中心点为拖拽最远点
    /// </summary>
    [SerializeField] private GameObject mCardGo;

    /// <summary>
    /// 拖拽回原点时手的中心点（将拖拽起始点设置为手指开始位置）
    /// </summary>
    [SerializeField] private Transform mHandStartTf;

    /// <summary>
    /// 拖拽回原点时大拇指的中心点（将拖拽起始点设置为手指开始位置）
    /// </summary>
    [SerializeField] private Transform mThumbStartTf;

    /// <summary>
    /// 自定义拖拽动画的速度
    /// </summary>
    public float mBackSpeed = 10f;

    /// <summary>
    /// 自定义擦拭动画的灵敏度
    /// </summary>
    public float mMoveModulus = 20f;

    
    /// <summary>
    /// 拖拽返回原点的位置
    /// </summary>
    private Vector2 mDragBackPtn = new Vector2(126,5);

    /// <summary>
    /// Anchored point the card is offset from while mIsCardBack is false; FixedUpdate eases back to
    /// it while mIsBackStart is true.
    /// </summary>
    private Vector2 mDragStartPtn = new Vector2(0, 5);

    /// <summary>
    /// 拖拽返回原点时手的中心点
    /// </summary>
    public Vector2 mHandBackPtn = new Vector2(197,-200);

    /// <summary>
    /// 拖拽返回原点时大拇指中心点
    /// </summary>
    public Vector2 mThumbBackPtn = new Vector2(197,-200);


    /// <summary>
    /// 是否是拖拽卡片而不是擦拭卡片
    /// </summary>
    private bool mIsDragCard = true;
    /// <summary>
    /// While true, FixedUpdate moves the card each physics step; OnDrag clears it so easing does
    /// not fight the pointer.
    /// </summary>
    private bool mIsDragBack;

    /// <summary>
    /// 是否反面朝上
    /// </summary>
    private bool mIsCardBack;

    /// <summary>
    /// 是否是回到起点时的开始动画
    /// </summary>
    private bool mIsBackStart = true;

    /// <summary>
    /// 拖拽时鼠标移动的距离
    /// </summary>
    private Vector2 moveOffset = new Vector2(0, 0);

    /// <summary>
    /// Pointer position at drag start, in the parent RectTransform's local space; OnDrag measures
    /// travel from it.
    /// </summary>
    private Vector2 mMoucePtn = new Vector2(0f, 0f);

    /// <summary>
    /// 判断拖拽中 解决点击事件
    /// </summary>
    private bool mIsDragNow;

    /// <summary>
    /// Peek button: runs ResertRotateCard while enabled and is hidden once the card is revealed.
    /// </summary>
    [SerializeField]
    private Button rotateCard;

    [SerializeField]
    private GameObject mCard;

    [SerializeField]
    private GameObject mCard2;

    [SerializeField] private GameObject mCardMain;

    /// <summary>
    /// Called directly by OnClickEvent, so Init must run before the first click arrives.
    /// </summary>
    public OnClick mOnClick = null;
    public delegate void OnClick();

    /// <summary>
    /// The pair of values the card shows; InitData2 replaces it.
    /// </summary>
    private  int [] cardNum = new int[]{12, 34};

    /// <summary>
    /// True pairs mCard with cardNum[0] and the reveal with cardNum[1]; false swaps them.
    /// </summary>
    private bool cardFont = true;

    /// <summary>
    /// Static, so every instance shares it; OnDrag sets it when the peel passes the reveal limit.
    /// </summary>
    public static bool card2 = false;

    /// <summary>
    /// With cardFont true, it puts cardNum[1] on mCard and clears cardFont; otherwise it puts
    /// cardNum[0] and sets cardFont. The image changes at once, then mCard turns to (90,0,90) over
    /// 0.15 s and snaps to (0,0,90); the OnComplete callbacks only log.
    /// </summary>
    private void ResertRotateCard()
    {
        Sequence seq = DOTween.Sequence();
        Debug.Log("当前及旋转按钮 偷看牌  cardFont" + cardFont);
        if (cardFont)
        {
           UIGame10Root.GetInstance().SetCardPoint(mCard.GetComponent<Image>(), cardNum[1]);
            seq.Append(mCard.transform.DORotate(new Vector3(90, 0, 90), 0.15f)).Append(mCard.transform.DORotate(new Vector3(0, 0, 90), 0).OnComplete(KiHuoDeX));
            Debug.Log("-----1111111---现在底牌为" + cardNum[1]);
            cardFont = false;
        }
        else
        {
            UIGame10Root.GetInstance().SetCardPoint(mCard.GetComponent<Image>(), cardNum[0]);
            seq.Append(mCard.transform.DORotate(new Vector3(90, 0, 90), 0.15f)).Append(mCard.transform.DORotate(new Vector3(0, 0, 90), 0).OnComplete(KiHuoDe));
            Debug.Log("--------222222现在底牌为" + cardNum[0]);
            cardFont = true;
        }
    }
    
    private void KiHuoDeX()
    {
        Debug.Log("111111现在底牌为" + cardNum[1]);
    }

    private void KiHuoDe()
    {
        Debug.Log("222222现在底牌为" + cardNum[0]);
    }
     
    /// <summary>
    /// Each call adds another listener, so calling it twice without ClearClick runs OnClickEvent
    /// twice per click.
    /// </summary>
    public void Init(OnClick onBackClick)
    {
        mOnClick = onBackClick;
        transform.GetComponent<Button>().onClick.AddListener(OnClickEvent);
    }

    public void Init2(OnClick onBackClick)
    {
        Init(onBackClick);
    }

    /// <summary>
    /// Removes all listeners added at runtime, not only OnClickEvent.
    /// </summary>
    public void ClearClick()
    {
        GetComponent<Button>().onClick.RemoveAllListeners();
    }

    public void ClearClick2()
    {
        ClearClick();
    }

    public void OnClickEvent()
    {
        // Blocks the callback while a drag is running or a reveal has just happened mid-drag.
        if (mIsDragNow == true)
            return;
        mOnClick();
    }

    public void OnClickEvent2()
    {
        OnClickEvent();
    }

    /// <summary>
    /// Before any reveal (mIsDragCard true), it moves mCardGo to (126,5), the same values as
    /// mDragBackPtn, and reveals a[1]. After a reveal, it reveals a[1] if cardFont is true, else
    /// a[0].
    /// </summary>
    public void InitData(int[] a)
    {
        if(mIsDragCard == true)
        {
            Debug.Log("没打开第二张牌");
            mCardGo.transform.localPosition = new Vector3(126, 5, 0);
            motion1(a, 1);
        }
        else
        {
            Debug.Log("打开了第二张牌");
            Debug.Log("当前坐标背景"+ mCardGo.transform.localPosition);
            if(cardFont == true)
            {
                Debug.Log("右边显示");
                motion1(a, 1);
            }
            else
            {
                Debug.Log("反面显示");
                motion1(a, 0);
            }
        }
    }

    /// <summary>
    /// Starts a new pair: shows a[0] on mCard with cardFont true and re-shows the peek button. It
    /// keeps the caller's array by reference, so later edits to it are seen here.
    /// </summary>
    public void InitData2(int[] a)
    {
        cardNum = a;
        cardFont = true;
        UIGame10Root.GetInstance().SetCardPoint(mCard.GetComponent<Image>(), a[0]);
        rotateCard.gameObject.SetActive(true);
    }

    public void SetCardData(int[] a)
    {
        InitData2(a);
    }

    /// <summary>
    /// 返回原点
    /// </summary>
    public void BackDrag()
    {
        // Returns to drag mode with the card placed at mDragStartPtn. The flags make FixedUpdate
        // target that same point, then a sound plays.
        mIsDragCard = true;
        mIsDragBack = true;
        mIsCardBack = false;
        mIsBackStart = true;
        mCardGo.transform.GetComponent<RectTransform>().anchoredPosition = mDragStartPtn;
        SoundManager.GetInstance().Play_SE(LocManager.GetInstance().GetSoundName(BanderADuQSoundId.BANDERADuQ_SEE));
    }

    /// <summary>
    /// 拖拽动画到达预定位置时的检测
    /// </summary>
    void FixedUpdate()
    {
        // The target is the start point while mIsBackStart is true, else mDragBackPtn. Lerp closes
        // mBackSpeed × step of the gap: at 10 and a 0.02 s step that is 20%, so a 100-unit gap
        // becomes 80, then 64. Within 0.1 on x, the card snaps to the target and easing stops; the
        // Lerp still runs that step.
        if (mIsDragBack == true)
        {
            Vector3 p = mIsBackStart == true ? mDragStartPtn : mDragBackPtn;
            Vector3 handP = mIsBackStart == true ? mHandStartTf.transform.GetComponent<RectTransform>().anchoredPosition : mHandBackPtn;
            Vector3 thumbP = mIsBackStart == true ? mThumbStartTf.transform.GetComponent<RectTransform>().anchoredPosition : mThumbBackPtn;
            float offsetDis = Mathf.Abs(mCardGo.transform.localPosition.x - p.x);
            if (offsetDis <= 0.1f)
            {
                mCardGo.transform.GetComponent<RectTransform>().localPosition = p;
                mIsDragBack = false;
            }
            mCardGo.transform.GetComponent<RectTransform>().anchoredPosition = Vector2.Lerp(mCardGo.transform.GetComponent<RectTransform>().anchoredPosition, p, mBackSpeed * Time.deltaTime);
        }
    }

    public void OnDrag(PointerEventData eventData)
    {
        
        // Only drags whose dragged object shares this object's name are handled; OnBeginDrag and
        // OnEndDrag check the same.
        if (eventData.pointerDrag.name != gameObject.name)
        {
            return;
        }
       
        // After a reveal mIsDragCard is false, so dragging no longer moves the card.
        if(mIsDragCard == true)
        {
            mIsDragBack = false;
            Vector2 mMovePtn = new Vector2();
            // Converts the pointer into the same space as mMoucePtn; if conversion fails, this
            // event is ignored.
            if (RectTransformUtility.ScreenPointToLocalPointInRectangle(transform.parent.gameObject.GetComponent<RectTransform>(), eventData.position, eventData.enterEventCamera, out mMovePtn))
            {
                //偏移
                Vector2 mRotationDelta = (mMovePtn - mMoucePtn);
                //实际偏移
                Vector2 tempP = Vector2.zero;
                Vector2 tempHandP = Vector2.zero;
                Vector2 tempThumbP = Vector2.zero;

                //只进行方块[一三象限]
                if (mRotationDelta.x - moveOffset.x <= 0f || mRotationDelta.y - moveOffset.y >= 0f)
                {
                    //先缩放方向，再缩放长度
                    mRotationDelta = mRotationDelta.normalized * (Mathf.Sqrt(Mathf.Abs(Vector2.Distance(new Vector2(mRotationDelta.x, mRotationDelta.y), Vector2.zero)) * mMoveModulus));
                    // Travel of length d has just become sqrt(d × mMoveModulus): with 20, d = 20
                    // stays 20 and d = 200 becomes about 63.2, so long drags move the card less.
                    // Each axis is then capped.
                    mRotationDelta.x = Mathf.Clamp(mRotationDelta.x, -150, 150);
                    mRotationDelta.y = Mathf.Clamp(mRotationDelta.y, -100, 100);
                    //将偏移赋给卡牌以达到移动效果
                    tempP = mCardGo.transform.GetComponent<RectTransform>().anchoredPosition;
                    // Example: raw travel (0,200) gives (0,63.2), so from (0,5) the card is at
                    // (0,68.2).
                    tempP = mIsCardBack == false ? mDragStartPtn + mRotationDelta : mDragBackPtn + mRotationDelta;
                    tempThumbP = mRotationDelta + (mIsCardBack == false ? mThumbStartTf.GetComponent<RectTransform>().anchoredPosition : mThumbBackPtn);
                    tempHandP = mRotationDelta + (mIsCardBack == false ? mHandStartTf.GetComponent<RectTransform>().anchoredPosition : mHandBackPtn);
                }
                else
                {
                    //先缩放方向，再缩放长度
                    mRotationDelta = mRotationDelta.normalized * (Mathf.Sqrt(Mathf.Abs(Vector2.Distance(new Vector2(mRotationDelta.x, mRotationDelta.y), Vector2.zero)) * mMoveModulus));
                    mRotationDelta.x = Mathf.Clamp(mRotationDelta.x, -150, 150);
                    mRotationDelta.y = Mathf.Clamp(mRotationDelta.y, -100, 100);
                    //将偏移赋给卡牌以达到移动效果
                    tempP = mIsCardBack == false ? mDragStartPtn + mRotationDelta : mDragBackPtn + mRotationDelta;
                    tempThumbP = mRotationDelta + (mIsCardBack == false ? mThumbStartTf.GetComponent<RectTransform>().anchoredPosition : mThumbBackPtn);
                    tempHandP = mRotationDelta + (mIsCardBack == false ? mHandStartTf.GetComponent<RectTransform>().anchoredPosition : mHandBackPtn);
                    // Only this branch stores the raw travel; the next event's branch test
                    // subtracts it. OnBeginDrag and OnEndDrag reset it to zero.
                    moveOffset = mMovePtn - mMoucePtn;
                }

                // The steps below turn tempP a quarter turn clockwise, (x, y) becoming (y, -x):
                // the example (0,68.2) becomes (68.2,0).
                Vector2 original = tempP;
                

                float x = 0, y = 0;

                // 计算原始向量的长度
                float length = original.magnitude;

                // 计算原始向量的单位向量
                float unitOriginalX = original.x / length;
                float unitOriginalY = original.y / length;

                // 计算旋转后的向量的坐标
                x = length * (unitOriginalX * 0f - unitOriginalY * 1f);
                y = length * (unitOriginalY * 0f + unitOriginalX * 1f);

                // 创建旋转后的向量
               Vector2 rotated = new Vector2(x, y) * -1f;
                tempP = rotated;

                mCardGo.transform.GetComponent<RectTransform>().anchoredPosition = tempP;

                // Reveal limit on the rotated position; the example's x = 68.2 passes, so the card
                // is revealed mid-drag.
                if(Mathf.Abs(mCardGo.transform.GetComponent<RectTransform>().anchoredPosition.y) >= 85 || Mathf.Abs(mCardGo.transform.GetComponent<RectTransform>().anchoredPosition.x) >= 58)
                {
                    card2 = true;

                    EndDrag(false);
                    // Set after EndDrag clears it, so clicks stay blocked until OnEndDrag runs for
                    // this drag.
                    mIsDragNow = true;

                    rotateCard.gameObject.SetActive(false);
                }
            }
        }
    }

    public void DragMotion(PointerEventData eventData)
    {
        OnDrag(eventData);
    }

    /// <summary>
    /// Swaps mCardGo for mCard2 through zero-length tweens. mCardGo is set to (0,90,-90); on
    /// completion it is hidden and mCard2 takes that rotation, gets num[a] and is shown. mCard2 is
    /// then turned to (0,180,-90).
    /// </summary>
    void motion1(int[] num, int a)
    {
        Sequence seq = DOTween.Sequence();
        seq.Append(mCardGo.transform.DORotate(new Vector3(0, 90, -90), 0).OnComplete(delegate
        {
            mCardGo.SetActive(false);

            mCard2.transform.localRotation = Quaternion.Euler(new Vector3(0, 90, -90));

            UIGame10Root.GetInstance().SetCardPoint(mCard2.GetComponent<Image>(), num[a]);

            mCard2.SetActive(true);
        })).Append(mCard2.transform.DORotate(new Vector3(0, 180, -90), 0));
    }


    /// <summary>
    /// 拖拽结束的是否返回最初的位置处
    /// </summary>
    /// <param name="eventData"></param>
    public void OnEndDrag(PointerEventData eventData)
    {
        if (eventData.pointerDrag.name != gameObject.name)
        {
            return;
        }
        if (mIsDragCard == true)
        {
            // Starts the ease back; the target is the start point unless the check below switches
            // it.
            mIsDragBack = true;
            moveOffset = new Vector2(0, 0);

            // Past |y| ≥ 200 or |x| ≥ 110 the card counts as turned back: later drags offset from
            // mDragBackPtn, and FixedUpdate eases there.
            if (Mathf.Abs(mCardGo.transform.GetComponent<RectTransform>().anchoredPosition.y) >= 200 || Mathf.Abs(mCardGo.transform.GetComponent<RectTransform>().anchoredPosition.x) >= 110)
            {
                mIsCardBack = true;
                mIsBackStart = false;
            }

        }
        

        
        // Runs even when dragging is disabled, releasing the click block OnDrag sets on reveal.
        mIsDragNow = false;
    }

    /// <summary>
    /// Same steps as OnEndDrag.
    /// </summary>
    public   void BeginMotion2(PointerEventData eventData)
    {
        if (eventData.pointerDrag.name != gameObject.name)
        {
            return;
        }
        if (mIsDragCard == true)
        {
            mIsDragBack = true;
            moveOffset = new Vector2(0, 0);

            if (Mathf.Abs(mCardGo.transform.GetComponent<RectTransform>().anchoredPosition.y) >= 200 || Mathf.Abs(mCardGo.transform.GetComponent<RectTransform>().anchoredPosition.x) >= 110)
            {
                mIsCardBack = true;
                mIsBackStart = false;
            }

        }



        mIsDragNow = false;
    }

    /// <summary>
    /// 拖拽开始的初始化参数
    /// </summary>
    /// <param name="eventData"></param>
    public void OnBeginDrag(PointerEventData eventData)
    {
        if (eventData.pointerDrag.name != gameObject.name)
        {
            return;
        }
        //每次初始化鼠标碰撞点偏移量
        moveOffset = new Vector2(0, 0);

        // Blocks OnClickEvent until OnEndDrag clears it.
        mIsDragNow = true;

        //获取碰撞偏移量
        RectTransformUtility.ScreenPointToLocalPointInRectangle(transform.parent.gameObject.GetComponent<RectTransform>(), eventData.position, eventData.enterEventCamera, out mMoucePtn);
    }

    public void BeginDragMotion(PointerEventData eventData)
    {
        OnBeginDrag(eventData);
    }

    /// <summary>
    /// Same steps as InitData.
    /// </summary>
    public void BeginDrag(int[] a)
    {
        if (mIsDragCard == true)
        {
            Debug.Log("没打开第二张牌");
            mCardGo.transform.localPosition = new Vector3(126, 5, 0);
            motion1(a, 1);
        }
        else
        {
            Debug.Log("打开了第二张牌");
            Debug.Log("当前坐标背景" + mCardGo.transform.localPosition);
            if (cardFont == true)
            {
                Debug.Log("右边显示");
                motion1(a, 1);
            }
            else
            {
                Debug.Log("反面显示");
                motion1(a, 0);
            }
        }

    }
    /// <summary>
    /// Same steps as BackDrag.
    /// </summary>
    public void BackDrag2()
    {
        mIsDragCard = true;
        mIsDragBack = true;
        mIsCardBack = false;
        mIsBackStart = true;
        mCardGo.transform.GetComponent<RectTransform>().anchoredPosition = mDragStartPtn;
        SoundManager.GetInstance().Play_SE(LocManager.GetInstance().GetSoundName(BanderADuQSoundId.BANDERADuQ_SEE));

    }

    public void Update()
    {
    }

    /// <summary>
    /// Added here and removed in OnDisable, so enable cycles do not register the handler twice.
    /// cardFont is reset without changing mCard's image.
    /// </summary>
    void OnEnable()
    {
        rotateCard.onClick.AddListener(ResertRotateCard);
        cardFont = true;
    }

    void OnDisable()
    {
        rotateCard.onClick.RemoveListener(ResertRotateCard);
    }

    void Start()
    {
    }

    void OnDestroy()
    {

    }

    /// <summary>
    /// Does nothing when a is true. With false, it switches to revealed mode: dragging and easing
    /// stop, the card snaps to mDragBackPtn, and mCard2 shows cardNum[1] if cardFont is true, else
    /// cardNum[0]. While only InitData2 and ResertRotateCard change cardFont, this is the value not
    /// on mCard.
    /// </summary>
    public void EndDrag(bool a)
    {
        if (a == true)
        {
            return;
        }
        mIsDragCard = false;
        mIsDragBack = false;
        mIsCardBack = true;
        mIsDragNow = false;
        mCardGo.transform.GetComponent<RectTransform>().localPosition = mDragBackPtn;


        Debug.Log("结束拖拽了 当前cardFont" + cardFont);

        if (cardFont == true)
        {
            UIGame10Root.GetInstance().SetCardPoint(mCard2.GetComponent<Image>(), cardNum[1]);
        }
        else
        {
            UIGame10Root.GetInstance().SetCardPoint(mCard2.GetComponent<Image>(), cardNum[0]);
        }
        mCard2.SetActive(true);
        Debug.Log(mDragBackPtn + "    ");
    }

    /// <summary>
    /// Forwards to EndDrag; passing false triggers the reveal.
    /// </summary>
    public void EndDrag2(bool a)
    {
        EndDrag(a);
    }
}
