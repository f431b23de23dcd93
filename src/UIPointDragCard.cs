/*
 * Lets the player peel a card by dragging it. The card moves from an anchor by a damped, scaled
 * drag offset and is clamped to a box with a blocked upper-left corner. On release FixedUpdate
 * springs the card back toward the start anchor. If the card passed either open threshold, it
 * glides on to the end anchor instead and dragging stops. OpenCard resets state for a new peel and
 * CloseCard hides it. Clicks invoke onClick: a quick double click is needed while peeling is
 * allowed, a single click once the card is opened.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class UIPointDragCard : MonoBehaviour, IDragHandler, IEndDragHandler, IBeginDragHandler, IPointerClickHandler
{
    [SerializeField]
    private GameObject mCardGo;

    [SerializeField]
    private Transform m_CardStartTf;
    [SerializeField]
    private Transform m_CardEndTf;

    /// <summary>
    /// Release thresholds on absolute local x and z; reaching either one completes the peel in any
    /// direction.
    /// </summary>
    [SerializeField]
    private float m_OpenCardX = 0.32f;
    [SerializeField]
    private float m_OpenCardY = 0.19f;

    /// <summary>
    /// Scales the damped drag offset into card local units; if left at zero, dragging never moves
    /// the card.
    /// </summary>
    [SerializeField]
    private float m_CardMoveMultiple;

    /// <summary>
    /// Lerp factor per second in FixedUpdate; at 10 with a 0.02 s step, each step covers 20% of the
    /// remaining distance.
    /// </summary>
    public float mBackSpeed = 10;
    /// <summary>
    /// Sits inside the square root in OnDrag, so the card offset grows with the square root of
    /// pointer distance.
    /// </summary>
    public float mMoveModulus = 20;

    /// <summary>
    /// mIsDragCard allows peeling, mIsDragBack marks a spring in progress, mIsBackStart picks the
    /// start anchor as the spring target, and mIsCardBack makes OnDrag measure from the end anchor.
    /// </summary>
    private bool mIsDragCard = true;
    private bool mIsDragBack = false;
    private bool mIsBackStart = true;
    private bool mIsCardBack = false;
    private Vector2 moveOffset = new Vector2(0, 0);
    private Vector2 mMoucePtn = new Vector2(0, 0);

    //拖拽移动数据记录
    private float _fHandMaxPstX = 0.46f;
    /// <summary>
    /// Clamp box for card x and z; the LimitLeft and LimitUp pair defines a corner, x at or below
    /// -0.1 with z at or above 0.07, that the card may not enter.
    /// </summary>
    private float _fHandMaxPstY = 0.38f;
    private float _fHandMinPstX = -0.46f;
    private float _fHandMinPstY = -0.38f;
    private float _fHandLimitLeftPstX = -0.1f;
    private float _fHandLimitUpPstY = 0.07f;

    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    void OnEnable()
    {
    }

    void OnDisable()
    {
    }

    void OnDestroy()
    {
    }

    //打开卡牌
    public void OpenCard()
    {
        this.gameObject.SetActive(true);
        mCardGo.transform.parent.gameObject.SetActive(true);
        mIsDragCard = true;   //打开检查
        mIsDragBack = true;
        mIsCardBack = false;  //完全背面检查
        mIsBackStart = true;  //弧度检查
        // Snaps to the start anchor so a new peel never begins where the last one ended.
        mCardGo.transform.localPosition = m_CardStartTf.localPosition;

        RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(DominoSoundId.DOMINO_PEEP_CARD));
    }

    //关闭卡牌
    public void CloseCard()
    {
        this.gameObject.SetActive(false);
        mCardGo.transform.parent.gameObject.SetActive(false);
        mIsDragCard = false;  //打开检查
        mIsDragBack = false;
        mIsCardBack = true;   //完全背面检查
        mIsDragNow = false;
        // Leaves the card at the end anchor with peeling off until OpenCard runs again.
        mCardGo.transform.localPosition = m_CardEndTf.localPosition;
    }

    void FixedUpdate()
    {
        // 判断是否处于回弹状态中  
        if (mIsDragBack)
        {
            // The card snaps and stops once it is within 0.00375 on both x and z; y is not
            // checked. The Lerp still runs that step but cannot move a card that already sits on
            // the target.
            Vector3 vecToward = mIsBackStart ? m_CardStartTf.localPosition : m_CardEndTf.localPosition;
            if ((Mathf.Abs(mCardGo.transform.localPosition.x - vecToward.x) <= 0.00375f) &&
                (Mathf.Abs(mCardGo.transform.localPosition.z - vecToward.z) <= 0.00375f))
            {
                mCardGo.transform.localPosition = vecToward;
                mIsDragBack = false;
            }
            // 通过插值运算，使面板当前位置，向 面板起始位置 移动  
            mCardGo.transform.localPosition = Vector3.Lerp(mCardGo.transform.localPosition, vecToward, mBackSpeed * Time.deltaTime);
        }
    }

    public void OnBeginDrag(PointerEventData eventData)
    {
        // Compares object names, not references, so any dragged object with this same name also
        // passes.
        if (eventData.pointerDrag.name != this.gameObject.name)
            return;

        moveOffset = new Vector2(0, 0);
        mIsDragNow = true;

        // Records the press point in the parent's rect space; OnDrag measures every offset from
        // it.
        RectTransformUtility.ScreenPointToLocalPointInRectangle(this.transform.parent.gameObject.GetComponent<RectTransform>(),
eventData.position, eventData.enterEventCamera, out mMoucePtn);
    }

    /// <summary>
    /// 拖拽过程
    /// </summary>
    /// <param name="eventData"></param>
    public void OnDrag(PointerEventData eventData)
    {
        if (eventData.pointerDrag.name != this.gameObject.name)
            return;

        if (mIsDragCard)
        {
            mIsDragBack = false;
            Vector2 currMousePtn = new Vector2();

            if(RectTransformUtility.ScreenPointToLocalPointInRectangle(this.transform.parent.gameObject.GetComponent<RectTransform>(),eventData.position, eventData.enterEventCamera, out currMousePtn))
            {
                Vector2 delt = currMousePtn - mMoucePtn;

                Vector3 newCardPos = Vector3.zero;
                Vector3 v3 = Vector3.zero;
                Vector3 v3Delt = Vector3.zero;
                // Keeps the direction but replaces the length d with sqrt(d * mMoveModulus): with
                // modulus 20, a 5-unit drag becomes 10 and a 45-unit drag becomes 30.
                delt = delt.normalized * Mathf.Sqrt(Mathf.Abs(Vector2.Distance(new Vector2(delt.x, delt.y), Vector2.zero)) * mMoveModulus);
                // Screen y maps to local z because the card moves in its x-z plane.
                v3Delt = new Vector3(delt.x, 0, delt.y) * m_CardMoveMultiple;

                newCardPos = mCardGo.transform.localPosition;
                // Rebuilds the position from an anchor on each call instead of adding to the
                // current position, so offsets never pile up.
                newCardPos = !mIsCardBack ? (m_CardStartTf.localPosition + v3Delt) : (m_CardEndTf.localPosition + v3Delt);
                newCardPos.x = Mathf.Clamp(newCardPos.x, _fHandMinPstX, _fHandMaxPstX);
                newCardPos.z = Mathf.Clamp(newCardPos.z, _fHandMinPstY, _fHandMaxPstY);

                //边角处理
                if ((newCardPos.x <= _fHandLimitLeftPstX) && (newCardPos.z >= _fHandLimitUpPstY))
                {
                    if(mCardGo.transform.localPosition.x < _fHandLimitLeftPstX)
                    {
                        newCardPos.z = _fHandLimitUpPstY;
                    }
                    else if(mCardGo.transform.localPosition.z > _fHandLimitUpPstY)
                    {
                        newCardPos.x = _fHandLimitLeftPstX;
                    }
                    else
                    {
                        float horizonDelt = _fHandLimitLeftPstX - newCardPos.x;
                        float upDelt = newCardPos.z - _fHandLimitUpPstY;
                        if(horizonDelt > upDelt)
                        {
                            newCardPos.z = _fHandLimitUpPstY;
                        }
                        else if(horizonDelt < upDelt)
                        {
                            newCardPos.x = _fHandLimitLeftPstX;
                        }
                        else
                        {
                            newCardPos.x = _fHandLimitLeftPstX;
                            newCardPos.z = _fHandLimitUpPstY;
                        }
                    }
                }

                moveOffset = currMousePtn - mMoucePtn;
                mCardGo.transform.localPosition = newCardPos;
            }
        }
    }

    /// <summary>
    /// 拖拽结束
    /// </summary>
    /// <param name="eventData"></param>
    public void OnEndDrag(PointerEventData eventData)
    {
        if (eventData.pointerDrag.name != this.gameObject.name)
            return;

        if (mIsDragCard)
        {
            mIsDragBack = true;         //松手回弹
            moveOffset = new Vector2(0, 0);
            // Absolute values mean a peel far enough in any direction counts as opened.
            if (Mathf.Abs(mCardGo.transform.localPosition.x) >= m_OpenCardX || Mathf.Abs(mCardGo.transform.localPosition.z) >= m_OpenCardY)
            {
                mIsCardBack = true;     //自动滑到终点
                mIsBackStart = false;   //检查用

                // Once opened, OnDrag does nothing and clicks fire on a single press.
                mIsDragCard = false; //关闭掀牌功能  
            }
        }

        mIsDragNow = false;                //关闭拖拽中时的卡牌运动
    }

    void IPointerClickHandler.OnPointerClick(PointerEventData eventData)
    {
        float thisTime = Time.time;
        if (mIsDragCard == true)
        {
            Debug.LogFormat("last : {0} ---- cur : {1} ---- : clip time : {2} ", _fLastClickTime, thisTime, thisTime - _fLastClickTime);
            // While peeling is allowed, two clicks within 0.4 s fire onClick: clicks at 3.0 and
            // 3.3 fire, but 3.0 and 3.5 don't. The time is updated on every click, so a quick
            // triple click fires twice.
            if ((thisTime - _fLastClickTime) < _fDoubleClickTimeInterval)
            {
                if (onClick != null)
                    onClick();
            }
        }
        else
        {
            if (onClick != null)
                onClick();
        }

        _fLastClickTime = thisTime;
    }

    public System.Action onClick;
    /// <summary>
    /// Starts at -1 so a first click that comes before 0.4 s of game time can still pair with
    /// nothing but the start value.
    /// </summary>
    float _fLastClickTime = -1;
    float _fDoubleClickTimeInterval = 0.4f;

    bool mIsDragNow = false;
}
