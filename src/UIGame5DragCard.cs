/*
 * Drives a card-peek gesture on a UI card, moving the card together with hand, thumb and optional
 * finger graphics by a damped offset. m_BeginDrag places every part at its start position and
 * enables dragging, while StartUIGame5DragCard and EndUIGame5DragCard park them at the back
 * positions and disable it. During a drag, OnBeginDrag records the press point, OnDrag moves the
 * parts relative to it, and OnEndDrag sets mIsDragBack. FixedUpdate then eases the parts back to
 * whichever resting set mIsBackStart selects. Button clicks reach mOnClick only while no drag is
 * in progress.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class UIGame5DragCard : MonoBehaviour,IBeginDragHandler, IDragHandler,IEndDragHandler
{
	public delegate void Onclick();
	[SerializeField]
	private GameObject mCardGo;
	[SerializeField]
	private GameObject mHandGo;
	[SerializeField]
	private GameObject mThumbGo;
	[SerializeField]
	private GameObject mFingerGo;
	[SerializeField]
	private Transform mHandStartTf;
	[SerializeField]
	private Transform mThumbStartTf;
	[SerializeField]
	private RectTransform mFingerStartRtf;
	/// <summary>
	/// Used in FixedUpdate as the lerp fraction mBackSpeed * Time.deltaTime, so at 10 with a 0.02 s
	/// step each step covers 20% of the remaining distance.
	/// </summary>
	public float mBackSpeed = 10.0f;
	public float mDeviation = 0.02f;
	public float mFarthestDistance = 200.0f;
	/// <summary>
	/// Damping factor in OnDrag: the displayed offset length is sqrt(raw length * mMoveModulus)
	/// before clamping.
	/// </summary>
	public float mMoveModulus = 20.0f;
	public Onclick mOnClick;
	/// <summary>
	/// Card resting position after the card has been peeked, and the base that drag offsets are
	/// added to when mIsCardBack is set.
	/// </summary>
	public Vector2 mDragBackPtn = new Vector2(220,5);
	public Vector2 mDragStartPtn = new Vector2(0,5);
	public Vector2 mHandBackPtn = new Vector2(197,-200);
	public Vector2 mThumbBackPtn = new Vector2(197,-200);
	public Vector2 mFingerBackPtn = new Vector2(166,-83);
	/// <summary>
	/// mIsDragBack runs the FixedUpdate return animation, mIsCardBack picks the back bases for
	/// dragging, mIsDragNow suppresses clicks, mIsDragCard gates drag handling and mIsBackStart
	/// picks the return target.
	/// </summary>
	private bool mIsDragBack = false;
	private bool mIsCardBack = false;
	private bool mIsDragNow = false;
	private bool mIsDragCard  = true;
	private bool mIsBackStart = true;


	/// <summary>
	/// Last raw pointer offset accepted by OnDrag; it is reset to zero when a drag begins and ends.
	/// </summary>
	Vector2 moveOffset = new Vector2(0.0f,0.0f);
	/// <summary>
	/// Press point in the parent's local space; OnDrag measures every offset from it.
	/// </summary>
	Vector2 mMoucePtn = new Vector2(0f,0f);
	/// <summary>
	/// Each call adds another listener, so configuring twice makes one click invoke m_OnClick
	/// twice.
	/// </summary>
	public  void ConfigButtonOnCallback(Onclick a)
	{
		mOnClick = a;
		transform.GetComponent<Button>().onClick.AddListener(m_OnClick);
	}

	public void ConfigButtonCallback(Onclick callback)
	{
		ConfigButtonOnCallback(callback);
	}

	public void RemoveButtonOnCallback()
	{
		GetComponent<Button>().onClick.RemoveAllListeners();
	}

	public void m_RemoveButtonCallback()
	{
		RemoveButtonOnCallback();
	}

	void Start () 
	{

	}

	/// <summary>
	/// Parks every part at its back position and turns dragging off, so OnDrag and OnEndDrag do
	/// nothing until m_BeginDrag runs.
	/// </summary>
	public void StartUIGame5DragCard()
	{
		mIsDragCard = false;
		mIsDragBack = false;
		mIsCardBack = true;
		mIsDragNow = false;
		mCardGo.transform.GetComponent<RectTransform>().localPosition = mDragBackPtn;
		mThumbGo.transform.GetComponent<RectTransform>().anchoredPosition = mThumbBackPtn;
		if (mFingerGo != null)
		{
			mFingerGo.transform.GetComponent<RectTransform>().anchoredPosition = mFingerBackPtn;
		}
		mHandGo.transform.GetComponent<RectTransform>().anchoredPosition = mHandBackPtn;

	}

	//获取点击
	public void m_OnClick()
	{
		// A drag release also raises a click on the Button, so clicks are ignored while a drag is
		// in progress.
		if(mIsDragNow)
		{
			return;
		}
		mOnClick();
	}
	public void OnBeginDrag(PointerEventData eventData)
	{
		// Only handles drags whose dragged object has the same name as this one.
		if(eventData.pointerDrag.name != this.gameObject.name)
		{
			return;
		}
		moveOffset = Vector2.zero;
		mIsDragNow = true;
	    // Stores the press point in the parent's local space so later offsets come out in the same
	    // units as anchoredPosition.
	    RectTransformUtility.ScreenPointToLocalPointInRectangle(transform.parent.gameObject.GetComponent<RectTransform>(),
	        eventData.position, eventData.enterEventCamera, out mMoucePtn);

	}

	public void m_OnBeginDrag(PointerEventData eventData)
	{
		OnBeginDrag(eventData);
	}

	// 拖拽过程中调用
	public void OnDrag(PointerEventData eventData)
	{
		if(eventData.pointerDrag.name != this.gameObject.name)
		{
			return;
		}
		if(mIsDragCard)
		{ 
			mIsDragBack = false;
			Vector2 localPoint = new Vector2();
			if (RectTransformUtility.ScreenPointToLocalPointInRectangle(transform.parent.gameObject.GetComponent<RectTransform>(),
				eventData.position, eventData.enterEventCamera, out localPoint))
			{
				// Raw offset of the pointer from the press point.
				Vector2 mMouceOffest = localPoint - mMoucePtn;

				Vector2 mCardPtn = Vector2.zero;
				Vector2 mThumbPtn = Vector2.zero;
				Vector2 mFingerPtn = Vector2.zero;
				Vector2 mHandPtn = Vector2.zero;

				// True when this step moved left or up compared with the last accepted offset,
				// where the card may need to be held in place.
				if(mMouceOffest.x - moveOffset.x <= 0 || mMouceOffest.y-moveOffset.y>=0)
				{
					// Keeps the direction but shortens the length to sqrt(length * mMoveModulus),
					// then clamps each axis to ±65; for example a raw (80,0) at modulus 20 becomes
					// (40,0), and a raw (500,0) gives 100, clamped to 65.
					mMouceOffest = mMouceOffest.normalized * Mathf.Sqrt(Mathf.Abs(Vector2.Distance(new Vector2(mMouceOffest.x,mMouceOffest.y), Vector2.zero)) * mMoveModulus);
					mMouceOffest.x = Mathf.Clamp(mMouceOffest.x, -65, 65);
					mMouceOffest.y = Mathf.Clamp(mMouceOffest.y, -65, 65);
					mCardPtn = mCardGo.transform.GetComponent<RectTransform>().anchoredPosition;
					mThumbPtn = mThumbGo.transform.GetComponent<RectTransform>().anchoredPosition;
					if (mFingerGo != null)
					{
						mFingerPtn = mFingerGo.transform.GetComponent<RectTransform>().anchoredPosition;
					}
					
					mHandPtn = mHandGo.transform.GetComponent<RectTransform>().anchoredPosition;

					// When the card is already left of -10 and above 15, it is frozen for this
					// step.
					if(mCardPtn.x < -10 && mCardPtn.y > 15)
					{
						mCardPtn = mCardGo.transform.GetComponent<RectTransform>().anchoredPosition;
						mThumbPtn = mThumbGo.transform.GetComponent<RectTransform>().anchoredPosition;
						if (mFingerGo != null)
						{
							mFingerPtn = mFingerGo.transform.GetComponent<RectTransform>().anchoredPosition;
						}
						mHandPtn = mHandGo.transform.GetComponent<RectTransform>().anchoredPosition;
						// Moves the press point so that the pointer's current raw offset equals
						// the last accepted one, then returns without writing any position.
						mMoucePtn= localPoint - moveOffset;
						return;
					}
					else
					{
						// The card follows the damped offset from either the back or the start
						// base; from start (0,5), an offset (40,0) puts the card at (40,5).
						mCardPtn = mIsCardBack?mDragBackPtn+ mMouceOffest:mDragStartPtn+ mMouceOffest;
						mThumbPtn = mMouceOffest + (mIsCardBack? mThumbBackPtn : mThumbStartTf.GetComponent<RectTransform>().anchoredPosition);
						if (mFingerStartRtf != null)
						{
							mFingerPtn = mMouceOffest + (mIsCardBack ? mFingerBackPtn : mFingerStartRtf.anchoredPosition);
						}
						
						mHandPtn = mMouceOffest + (mIsCardBack? mHandBackPtn : mHandStartTf.GetComponent<RectTransform>().anchoredPosition);

						// Records this raw offset so the next step can compare its direction.
						moveOffset = localPoint -mMoucePtn;
					}

				}
				else
				{
					mMouceOffest = mMouceOffest.normalized * Mathf.Sqrt(Mathf.Abs(Vector2.Distance(new Vector2(mMouceOffest.x,mMouceOffest.y), Vector2.zero)) * mMoveModulus);
					mMouceOffest.x = Mathf.Clamp(mMouceOffest.x, -65, 65);
					mMouceOffest.y = Mathf.Clamp(mMouceOffest.y, -65, 65);
					mCardPtn = mIsCardBack?mDragBackPtn+ mMouceOffest:mDragStartPtn+ mMouceOffest;
					mThumbPtn = mMouceOffest + (mIsCardBack? mThumbBackPtn : mThumbStartTf.GetComponent<RectTransform>().anchoredPosition);
					if (mFingerStartRtf != null)
					{
						mFingerPtn = mMouceOffest + (mIsCardBack ? mFingerBackPtn : mFingerStartRtf.anchoredPosition);
					}
					
					mHandPtn = mMouceOffest + (mIsCardBack? mHandBackPtn : mHandStartTf.GetComponent<RectTransform>().anchoredPosition);

					moveOffset = localPoint - mMoucePtn;


				}

				mCardGo.transform.GetComponent<RectTransform>().anchoredPosition = mCardPtn;
				mThumbGo.transform.GetComponent<RectTransform>().anchoredPosition = mThumbPtn;
				if (mFingerGo != null)
				{
					mFingerGo.transform.GetComponent<RectTransform>().anchoredPosition = mFingerPtn;
				}
				mHandGo.transform.GetComponent<RectTransform>().anchoredPosition = mHandPtn;
				// Uses exact equality, so this matches only when a coordinate lands exactly on 60
				// or 65, as when x is clamped to 65 from a start x of 0.
				if(Mathf.Abs(mCardGo.transform.GetComponent<RectTransform>().anchoredPosition.y) == 60 || 
					Mathf.Abs(mCardGo.transform.GetComponent<RectTransform>().anchoredPosition.x) == 65)
				{
					mIsDragBack = false;
				}
			}
		}else
		{
			return;
		}
	}

	public void m_OnDrag(PointerEventData eventData)
	{
		OnDrag(eventData);
	}

	//结束拖动结束动画
	public void OnEndDrag(PointerEventData eventData)
	{
		if(eventData.pointerDrag.name != this.gameObject.name)
		{
			return;
		}
		if(mIsDragCard)
		{
			// Starts the FixedUpdate return animation.
			mIsDragBack = true;
			moveOffset = Vector2.zero;
			// If the card ends on the same exact edge test, it counts as peeked, and the return
			// target switches to the back positions.
			if(Mathf.Abs(mCardGo.transform.GetComponent<RectTransform>().anchoredPosition.y) == 60 || 
				Mathf.Abs(mCardGo.transform.GetComponent<RectTransform>().anchoredPosition.x) == 65)
			{
				mIsCardBack = true;
				mIsBackStart = false;
			}
		}

		// Cleared after the release so that clicks work again.
		mIsDragNow = false;
	}

	public void m_OnEndDrag(PointerEventData eventData)
	{
		OnEndDrag(eventData);
	}

	//返回手指初始状态

	public void EndUIGame5DragCard()
	{
		mIsDragCard = false;
		mIsDragBack = false;
		mIsCardBack = true;
		mIsDragNow = false;
		mCardGo.transform.GetComponent<RectTransform>().localPosition = mDragBackPtn;
		mThumbGo.transform.GetComponent<RectTransform>().anchoredPosition = mThumbBackPtn;
		if (mFingerGo != null)
		{
			mFingerGo.transform.GetComponent<RectTransform>().anchoredPosition = mFingerBackPtn;
		}
		mHandGo.transform.GetComponent<RectTransform>().anchoredPosition = mHandBackPtn;

	}

	void OnDestroy()
	{
	}

	void OnDisable()
	{
	}

	void Update()
	{
		if (Input.GetKeyDown(KeyCode.R))
		{
			// Pressing R restarts the gesture from the start positions.
			m_BeginDrag();
		}

	}

	public void m_BeginDrag()
	{
		// Enables dragging, resets each part to its start position and sets mIsDragBack, so
		// FixedUpdate also eases toward the start set.
		mIsDragCard = true;
		mIsDragBack = true;
		mIsCardBack = false;
		mIsBackStart = true;
		mCardGo.transform.GetComponent<RectTransform>().anchoredPosition = mDragStartPtn;
		mThumbGo.transform.GetComponent<RectTransform>().anchoredPosition = mThumbStartTf.GetComponent<RectTransform>().anchoredPosition;
		if (mFingerGo != null && mFingerStartRtf != null)
		{
			mFingerGo.transform.GetComponent<RectTransform>().anchoredPosition = mFingerStartRtf.anchoredPosition; 
		}
		mHandGo.transform.GetComponent<RectTransform>().anchoredPosition = mHandStartTf.GetComponent<RectTransform>().anchoredPosition;


		// Plays the sound effect looked up for DOMINO_PEEP_CARD.
		RenteZo<SoundManager>.GetInstance().PlaySoundEffect(RenteZo<LocManager>.GetInstance().GetSoundName(DominoSoundId.DOMINO_PEEP_CARD));

	}

	public void m_StartDrag()
	{
		m_BeginDrag();
	}

	void OnEnable()
	{
	}
	//返回点击
	public void m_TouchBack()
	{
		// Same click guard as m_OnClick.
		if(mIsDragNow)
		{
			return;
		}
		mOnClick();
	}
	void FixedUpdate()
	{
		//根据卡牌偏移量进行位置回溯
		if(mIsDragBack)
		{
			// Resting targets come from the start transforms when mIsBackStart is set and from the
			// back vectors otherwise.
			Vector3 mCardPtn = mIsBackStart?mDragStartPtn : mDragBackPtn;
			Vector3 mHandPtn = mIsBackStart?mHandStartTf.transform.GetComponent<RectTransform>().anchoredPosition : mHandBackPtn;
			Vector3 mThumbPtn = mIsBackStart?mThumbStartTf.transform.GetComponent<RectTransform>().anchoredPosition : mThumbBackPtn;
			Vector3 mFingerPtn = Vector3.one;
			if (mFingerStartRtf != null)
			{
				mFingerPtn = mIsBackStart ? mFingerStartRtf.anchoredPosition : mFingerBackPtn;
			}
			
			// Snaps every part to its target and ends the animation once the card's x is within
			// 0.1 of the target x.
			if(Mathf.Abs(mCardGo.transform.localPosition.x - mCardPtn.x)<=0.1f)
			{
				mCardGo.transform.GetComponent<RectTransform>().localPosition = mCardPtn;
				mHandGo.transform.GetComponent<RectTransform>().anchoredPosition = mHandPtn;
				mThumbGo.transform.GetComponent<RectTransform>().anchoredPosition = mThumbPtn;
				if (mFingerGo != null)
				{
					mFingerGo.transform.GetComponent<RectTransform>().anchoredPosition = mFingerPtn;
				}
				mIsDragBack = false;
			}

			// Each step moves every part toward its target by the fraction mBackSpeed *
			// Time.deltaTime, so motion slows as it nears the target.
			mCardGo.transform.GetComponent<RectTransform>().anchoredPosition =
				Vector2.Lerp(mCardGo.transform.GetComponent<RectTransform>().anchoredPosition, mCardPtn, mBackSpeed * Time.deltaTime);
			mThumbGo.transform.GetComponent<RectTransform>().anchoredPosition = 
				Vector2.Lerp(mThumbGo.transform.GetComponent<RectTransform>().anchoredPosition, mThumbPtn, mBackSpeed * Time.deltaTime);
			if (mFingerGo != null)
			{
				mFingerGo.transform.GetComponent<RectTransform>().anchoredPosition =
					Vector2.Lerp(mFingerGo.transform.GetComponent<RectTransform>().anchoredPosition, mFingerPtn, mBackSpeed * Time.deltaTime);
			}
			mHandGo.transform.GetComponent<RectTransform>().anchoredPosition = 
				Vector2.Lerp(mHandGo.transform.GetComponent<RectTransform>().anchoredPosition, mHandPtn, mBackSpeed * Time.deltaTime);
		}
	}
}
