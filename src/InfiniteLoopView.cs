/*
 * Lays out a set of child items along one axis as a looping carousel, driven by a single float
 * (m_fCurHorizontalValue) that is fed through position, scale and depth curves for every item.
 * Start first removes items whose game is not open on the server, then Init runs a moment later to
 * collect the remaining items, give each an evenly spaced curve offset (YPosition) and place the
 * start item at curve time 0.5. Clicks, the arrow buttons and snapping set a target value that
 * Update lerps towards over m_fLerpTime; dragging moves the value instantly. While a tween runs,
 * _bCanChangeItemStatus blocks new moves, and clicking the already centred item asks the lobby to
 * open that game.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

class InfiniteLoopView : MonoBehaviour {

    /// <summary>
    /// Static handle to the instance that last ran Awake; OnDestroy resets it to null.
    /// </summary>
    internal static InfiniteLoopView Ins
    {
        get;
        private set;

    }
    void Awake()
    {
        Ins = this;

    }

    //AnimationCurve for x axis, can create swing effect
    [SerializeField]
    private AnimationCurve m_PositionCurve = new AnimationCurve(new Keyframe[] { new Keyframe(0, -.5f), new Keyframe(1f, 0.5f) });

    //AnimationCurve for the item scale
    [SerializeField]
    protected AnimationCurve m_ScaleCurve = new AnimationCurve(new Keyframe[] { new Keyframe(0, 0.5f), new Keyframe(0.5f, 1f) });

    //AnimationCurver for depth
    [SerializeField]
    private AnimationCurve m_DepthCurve = new AnimationCurve(new Keyframe[] { new Keyframe(0, 0), new Keyframe(.5f, 1f), new Keyframe(1f, 0f) });

    //Width for each page, but the unit isn't always pixel, this depends on your screen resolution
    [SerializeField]
    protected float m_fXIntervalWidth = 200;

    [SerializeField]
    protected float m_fYIntervalWidth = 250;

    //Index of the item focused at start
    [SerializeField]
    protected int m_iStartIndex = 0;
    //The fixed Y value that every item shares
    [SerializeField]
    protected float m_fYFixedValue = 0;

    /// <summary>
    /// Curve output is multiplied by this to get a local coordinate; Init sets it to the interval
    /// width times the item count, e.g. 200 * 5 = 1000.
    /// </summary>
    protected float _fTotalHorizontalWIdth = 600;

    [SerializeField]
    private float m_fLerpTime = 0.2f;

    //Animation playing now
    [SerializeField]
    protected bool m_bIsTweenNow = true;
    //Just can click the next two buttons after tween finished
    protected bool _bCanChangeItemStatus = true;
    //Time elapsed in the current tween
    private float _fCurDuringTime = 0f;

    /// <summary>
    /// Curve-time spacing between neighbouring items; Init sets it to 1/count rounded to four
    /// decimals, e.g. 0.2 for five items.
    /// </summary>
    protected float _fFactor = 0.2f;

    /// <summary>
    /// Current carousel value and also the end value of a running tween; an item sits at the curve
    /// centre when this plus its YPosition equals 0.5.
    /// </summary>
    [SerializeField]
    protected float m_fCurHorizontalValue = .5f;
    /// <summary>
    /// Start value of the running tween; LerpPosition interpolates from here to
    /// m_fCurHorizontalValue.
    /// </summary>
    [SerializeField]
    private float m_fOriginHorizontalValue = .1f;

    //Drag factor
    [SerializeField]
    private float m_fMoveFactor = .005f;

    /// <summary>
    /// Items in GetComponentsInChildren order; ArrayIndex is the position in this list and
    /// YPosition rises with it.
    /// </summary>
    protected List<InfiniteLoopViewItem> m_ItemLst = new List<InfiniteLoopViewItem>();

    //the buttons of this script, use it to control the script
    [SerializeField]
    protected Button m_LeftButton;
    [SerializeField]
    protected Button m_RightButton;

    //Current item index
    protected int _iCurIndex = 0;

    //Current infinite loop item
    protected InfiniteLoopViewItem _curItem = null;
    /// <summary>
    /// Item that was centred before the last move; CalcNextStep measures the distance from it.
    /// </summary>
    private InfiniteLoopViewItem _preItem = null;

    /// <summary>
    /// Same items reordered by their on-screen coordinate; SortList writes each one's place here
    /// into Index.
    /// </summary>
    protected List<InfiniteLoopViewItem> m_ItemSortedLst = new List<InfiniteLoopViewItem>();

    //The slider is horizontal or vertical
    internal enum SliderFace
    {
        Horizontal = 0,
        Vertical = 1,
    }

    [SerializeField, Header("The slider face"), Space(10)] protected InfiniteLoopView.SliderFace m_enSliderFace = InfiniteLoopView.SliderFace.Horizontal;

    //The fixed X value that every item shares
    [SerializeField]
    protected float m_fXFixedValue = 0;

    //each item on click 
    internal virtual void OnItemClick(InfiniteLoopViewItem item)
    {
        // Ignore clicks until the current tween has finished.
        if (!_bCanChangeItemStatus)
        {
            return;
        }

        // Clicking the centred item opens its game instead of moving, but only once the carousel
        // has stopped.
        if (_curItem == item)
        {
            if (!m_bIsTweenNow)
            {
                LobbyItemClick(item.gameObject.name);
            }
            return;
        }

        // Locked until LerpPosition reaches the end of the tween.
        _bCanChangeItemStatus = false;

        _preItem = _curItem;
        _curItem = item;

        //Focus on the right one
        float f = m_PositionCurve.Evaluate(0.5f) * _fTotalHorizontalWIdth;
        // bLeft means the clicked item lies beyond the centre coordinate f (curve value at 0.5),
        // so the value must decrease to bring it in.
        bool bLeft = false;
        if (m_enSliderFace == SliderFace.Horizontal)
        {
            if (item.transform.localPosition.x > f)
            {
                bLeft = true;
            }
        }
        else
        {
            if (item.transform.localPosition.y > f)
            {
                bLeft = true;
            }
        }

        // Steps are counted in sorted screen order, so an item two places from the centre needs 2
        // * _fFactor of travel.
        int iStepCount = CalcNextStep(_preItem, _curItem);
        float fOffset = 0;
        // Example with five items: target two places past centre, value 0.1 goes to 0.1 - 0.4 =
        // -0.3, which puts the target at 0.5 when its curve time was 0.9.
        if (bLeft)
        {
            fOffset = -_fFactor * iStepCount;
        }
        else
        {
            fOffset = _fFactor * iStepCount;
        }

        float f1 = m_fCurHorizontalValue;
        TweenTo(f1, m_fCurHorizontalValue + fOffset, true);
    }

    //According to the horizontal value, get the nearest item
    internal virtual void GetNearestItem()
    {
        // Snaps to the item whose curve time is closest to the centre.
        int iIndex = 0;

        // Fractional part with its sign kept, e.g. 1.35 gives 0.35 and -1.35 gives -0.35.
        float fValue = m_fCurHorizontalValue - (int)m_fCurHorizontalValue;

        float fMinValue = float.MaxValue;

        // Centre target matches the sign of the value, so negative values are compared against
        // -0.5.
        float fTargetValue = 0.5f * ((m_fCurHorizontalValue < 0) ? -1 : 1);

        for (int i = 0; i < m_ItemLst.Count; i++)
        {
            // Example with five items at YPosition 0.4, 0.2, 0, -0.2, -0.4 and value 1.35:
            // distances are 0.25, 0.05, 0.15, 0.35, 0.55, so the item at 0.2 wins.
            float fTempValue = Mathf.Abs(Mathf.Abs(fValue) - Mathf.Abs(fTargetValue - m_ItemLst[i].YPosition));
            if (fTempValue < fMinValue)
            {
                iIndex = i;
                fMinValue = fTempValue;
            }
        }
        m_fOriginHorizontalValue = m_fCurHorizontalValue;

        // Keeps the whole part and adds the winner's centring offset; in the example 1 + (0.5 -
        // 0.2) = 1.3, so the tween moves from 1.35 to 1.3.
        float f = (int)m_fCurHorizontalValue + (fTargetValue - m_ItemLst[iIndex].YPosition);

        _preItem = _curItem;
        _curItem = m_ItemLst[iIndex];

        TweenTo(m_fOriginHorizontalValue, f, true);
        _bCanChangeItemStatus = false;
    }

    //Init the infinite loop view
    internal virtual void Init()
    {
        // Rebuilds the item list from the current children, so destroyed items from ClearBadItem
        // must already be gone.
        m_ItemLst.Clear();
        m_ItemLst.AddRange(GetComponentsInChildren<InfiniteLoopViewItem>());

        // Reads server flags and the start item before the empty-list return below.
        if(m_ItemLst.Count >0)
        {
            InitServerIndex();
        }
        int count = m_ItemLst.Count;

        if (count <= 0)
        {
            return;
        }

        // Example: 3 items give round(3333.33) * 0.0001 = 0.3333.
        _fFactor = Mathf.RoundToInt(1f / count * 10000) * 0.0001f;
        // Middle index; for an even count the lower middle, e.g. 4 items give 1.
        _iCurIndex = count / 2;

        if (count % 2 == 0)
        {
            _iCurIndex = (count / 2) - 1;
        }

        int factor = 0;
        // Walks from the last item so factor counts from the end; YPosition = _fFactor *
        // (_iCurIndex - (count - 1 - i)), so five items get -0.4, -0.2, 0, 0.2, 0.4 and four get
        // -0.5, -0.25, 0, 0.25.
        for (int i = count - 1; i >= 0; i--)
        {
            m_ItemLst[i].ArrayIndex = i;
            m_ItemLst[i].YPosition = _fFactor * (_iCurIndex - factor);
            m_ItemLst[i].SetSelectStatus(false);
            m_ItemLst[i].SetInfiniteLoopView(this);
            factor++;
        }

        //Init the property
        m_iStartIndex = Mathf.Clamp(m_iStartIndex, 0, m_ItemLst.Count - 1);
        // Separate copy so sorting by screen position leaves ArrayIndex order untouched.
        m_ItemSortedLst = new List<InfiniteLoopViewItem>(m_ItemLst.ToArray());
        if (m_enSliderFace == InfiniteLoopView.SliderFace.Horizontal)
        {
            _fTotalHorizontalWIdth = m_fXIntervalWidth * count;
        }
        else
        {
            _fTotalHorizontalWIdth = m_fYIntervalWidth * count;
        }

        // Clamping above turns the -1 from a failed FindIndex in InitServerIndex into index 0.
        _curItem = m_ItemLst[m_iStartIndex];
        // Chosen so the start item's curve time is exactly 0.5; placed at once without a tween.
        m_fCurHorizontalValue = 0.5f - _curItem.YPosition;
        TweenTo(0, m_fCurHorizontalValue, false);

        // Listeners are added here and removed in OnDestroy.
        if (m_LeftButton)
        {
            m_LeftButton.onClick.AddListener(OnLeftBtnClick);
        }
        if (m_RightButton)
        {
            m_RightButton.onClick.AddListener(OnRightBtnClick);
        }
    }

    /// <summary>
    /// Scale of one item, read from m_ScaleCurve at value plus item offset.
    /// </summary>
    protected float CalcItemSize(float p, float offset)
    {
        float fValue = m_ScaleCurve.Evaluate(p + offset);
        return fValue;
    }

    //Highlight the current item only
    private void SetToLoopItems()
    {
        if (m_ItemLst == null)
        {
            return;
        }

        // Clears every item before marking only the centred one.
        for (int i = 0; i < m_ItemLst.Count; i++)
        {
            m_ItemLst[i].SetSelectStatus(false);
        }

        if (_curItem != null)
        {
            _curItem.SetSelectStatus(true);
        }
    }

    //Update
    private void Update()
    {
        if (m_bIsTweenNow)
        {
            LerpPosition();
        }
    }

    /// <summary>
    /// Local coordinate of one item: position curve at a + p scaled by the total width.
    /// </summary>
    protected float CalcItemPosition(float a, float p)
    {
        float f = m_PositionCurve.Evaluate(a + p) * _fTotalHorizontalWIdth;
        return f;
    }

    /// <summary>
    /// Marks items whose GameObject name matches a server new-icon id and takes the start index
    /// from the item named after the server centre id.
    /// </summary>
    protected void InitServerIndex()
    {
         m_ItemLst.ForEach(delegate (InfiniteLoopViewItem a) {
             a.SetNewStatus(false);
             });
        
        // With no new-icon array every item stays unmarked.
        if (RenteZo<LoginManager>.GetInstance().GetNewIconGameIds() != null)
            for (int i = 0; i < RenteZo<LoginManager>.GetInstance().GetNewIconGameIds().Length; i++)
            {
                string svrIndex = RenteZo<LoginManager>.GetInstance()
                    .GetNewIconGameIds()[i].ToString();
                InfiniteLoopViewItem clickItem = m_ItemLst.Find(delegate (InfiniteLoopViewItem a)
                {
                    return a.gameObject.name.CompareTo(svrIndex) == 0;
                });

                if (clickItem != null)
                {
                    clickItem.SetNewStatus(true);
                }
            }
        string svrReqIndex= RenteZo<LoginManager>.GetInstance()
                    .GetCenterGameId().ToString();
        // Returns -1 when no item has that name; Init clamps it afterwards.
        m_iStartIndex = m_ItemLst.FindIndex(delegate (InfiniteLoopViewItem a)
        {
            return a.gameObject.name.CompareTo(svrReqIndex) == 0;
        });

    }

    /// <summary>
    /// Mirrors the listener registration in Init.
    /// </summary>
    private void OnDestroy()
    {

        if (m_LeftButton)
        {
            m_LeftButton.onClick.RemoveListener(OnLeftBtnClick);
        }
        if (m_RightButton)
        {
            m_RightButton.onClick.RemoveListener(OnRightBtnClick);
        }

        Ins = null;
    }

    private void LerpPosition()
    {
        // A zero or negative duration would divide by zero below, so the tween is dropped and
        // logged.
        if (m_fLerpTime <= 0)
        {
            Debug.LogError("lerp time must more than 0");
            m_bIsTweenNow = false;
            return;
        }

        // Time is clamped so the final frame lands exactly on the target value.
        _fCurDuringTime += Time.deltaTime;
        if (_fCurDuringTime > m_fLerpTime)
        {
            _fCurDuringTime = m_fLerpTime;
        }

        float per = _fCurDuringTime / m_fLerpTime;

        // Example: origin 1.35, target 1.3, halfway through gives 1.325.
        float newPre = Mathf.Lerp(m_fOriginHorizontalValue, m_fCurHorizontalValue, per);

        SetValue(newPre);

        // Finishing unlocks input and moves the highlight to _curItem.
        if (_fCurDuringTime >= m_fLerpTime)
        {
            _bCanChangeItemStatus = true;
            m_bIsTweenNow = false;
            SetToLoopItems();
        }
    }

    //calc the difference value between item a and item b
    protected virtual int CalcNextStep(InfiniteLoopViewItem a, InfiniteLoopViewItem b)
    {
        // Sorts first so Index reflects where items are on screen right now.
        SortList();
        // Index is never negative after SortList, so this is the gap in sorted places between the
        // two items.
        int iIndex = Mathf.Abs(b.Index) - Mathf.Abs(a.Index);
        return Mathf.Abs(iIndex);
    }

	/// <summary>
	/// Previous item by ArrayIndex, wrapping from the first to the last; movement still goes
	/// through OnItemClick.
	/// </summary>
	protected virtual void OnLeftBtnClick()
	{
		if(!_bCanChangeItemStatus)
			return;
		
		int nextIndex = _curItem.ArrayIndex - 1;
		if (nextIndex < 0) {
			nextIndex = m_ItemLst.Count - 1;
		}
		OnItemClick(m_ItemLst[nextIndex]);
	}

    protected virtual void OnRightBtnClick()
    {
        if (!_bCanChangeItemStatus)
            return;

        // Wraps from the last item back to index 0.
        int nextIndex = _curItem.ArrayIndex + 1;
        if (nextIndex > m_ItemLst.Count - 1)
        {
            nextIndex = 0;
        }
        OnItemClick(m_ItemLst[nextIndex]);
    }

    /// <summary>
    /// Either places items immediately at b or starts a lerp from a to b that Update advances.
    /// </summary>
    protected void TweenTo(float a, float b, bool isTween = false)
    {
        // Instant mode does not write m_fCurHorizontalValue, so callers set it to b first, as Init
        // and SetDragValue do.
        if (!isTween)
        {
            SortList();
            m_fOriginHorizontalValue = b;
            SetValue(b);
            SetToLoopItems();
        }
        else
        {
            // The tween takes effect over the next frames; nothing moves in this call.
            m_fOriginHorizontalValue = a;
            m_fCurHorizontalValue = b;
            _fCurDuringTime = 0;
        }

        // Instant mode also cancels any tween that was still running.
        m_bIsTweenNow = isTween;
    }

    /// <summary>
    /// Only the component along the slider face is used; the value moves at once with no lerp.
    /// </summary>
    internal virtual void SetDragValue(Vector2 v)
    {
        float f = 0;
        if (m_enSliderFace == SliderFace.Horizontal)
        {
            f = v.x;
        }
        else
        {
            f = v.y;
        }

        // A zero delta leaves items untouched.
        if (Mathf.Abs(f) > 0)
        {
            // Example with five items: a 100-unit drag adds 100 * 0.2 * 0.005 = 0.1, half an item
            // spacing.
            m_fCurHorizontalValue += f * _fFactor * m_fMoveFactor;
            TweenTo(0, m_fCurHorizontalValue, false);
        }
    }

    /// <summary>
    /// Stops the lerp where it is without unlocking _bCanChangeItemStatus.
    /// </summary>
    internal void StopTween()
    {
        m_bIsTweenNow = false;
    }

    //sort the item by right value
    protected virtual void SortList()
    {
        //list sorted by x value from small to large
        if (m_enSliderFace == SliderFace.Horizontal)
        {
            m_ItemSortedLst.Sort(delegate (InfiniteLoopViewItem a, InfiniteLoopViewItem b) {
                return a.transform.localPosition.x.CompareTo(b.transform.localPosition.x);
            });
        }
        else
        {//list sorted by y value from small to large
            m_ItemSortedLst.Sort(delegate (InfiniteLoopViewItem a, InfiniteLoopViewItem b) {
                return a.transform.localPosition.y.CompareTo(b.transform.localPosition.y);
            });
        }

        //Record each item's sorted index
        for (int i = 0; i < m_ItemSortedLst.Count; i++)
        {
            // Index is the screen order used by CalcNextStep, separate from ArrayIndex.
            m_ItemSortedLst[i].Index = i;
        }
    }
    //Start with the value horizontalvalue
    internal virtual void SetValue(float hv)
    {
        // Every item gets position, scale and depth from the same value shifted by its own
        // YPosition.
        for (int i = 0; i < m_ItemLst.Count; i++)
        {
            float fPos = CalcItemPosition(hv, m_ItemLst[i].YPosition);
            float fSize = CalcItemSize(hv, m_ItemLst[i].YPosition);
            float fDepth = CalcItemDepth(hv, m_ItemLst[i].YPosition);

            if (m_enSliderFace == SliderFace.Horizontal)
            {
                m_ItemLst[i].SetPosition(fPos, m_fYFixedValue, fSize, fDepth, m_ItemLst.Count);
            }
            else
            {
                m_ItemLst[i].SetPosition(m_fXFixedValue, fPos, fSize, fDepth, m_ItemLst.Count);
            }
        }
    }

    //Destroy the items whose game type isn't open on the server
    private void ClearBadItem()
    {
        // With no open-game list from the server nothing is removed.
        var openTypes = RenteZo<LoginManager>.GetInstance().GetGameIds();
        if (openTypes == null || openTypes.Length == 0)
        {
            return;
        }

        InfiniteLoopViewItem[] items = GetComponentsInChildren<InfiniteLoopViewItem>();
        if (items == null)
        {
            return;
        }

        for (int i = 0; i < items.Length; i++)
        {
            string itemName = items[i].gameObject.name;
            bool bKeep = false;
            // Item "17" stays when any open id lies in 17 to 21.
            if (itemName == "17")
            {
                //this item stands for the game types 17 ~ 21
                for (int j = 0; j < openTypes.Length; j++)
                {
                    if (openTypes[j] >= 17 && openTypes[j] <= 21)
                    {
                        bKeep = true;
                        break;
                    }
                }
            }
            else if (itemName != "4" && itemName != "5" && itemName != "6" && itemName != "7" && !itemName.EndsWith("_dontdestroy"))
            {
                for (int j = 0; j < openTypes.Length; j++)
                {
                    if (openTypes[j].ToString().Equals(itemName))
                    {
                        bKeep = true;
                        break;
                    }
                }
            }
            else
            {
                // Items 4 to 7 and names ending in "_dontdestroy" are always kept.
                bKeep = true;
            }

            if (!bKeep)
            {
                // Unity finishes Destroy at the end of the frame, which is why Start delays Init.
                Destroy(items[i].gameObject);
            }
        }
    }

    private void Start()
    {
        ClearBadItem();
        // The short delay lets destroyed items leave the hierarchy before Init collects children.
        Invoke("Init", 0.01f);
    }

    /// <summary>
    /// Depth of one item, read from m_DepthCurve at value plus item offset.
    /// </summary>
    protected float CalcItemDepth(float p, float offset)
    {
        float fValue = m_DepthCurve.Evaluate(p + offset);
        return fValue;
    }

    /// <summary>
    /// Does nothing while a tween is running; otherwise plays the click sound and opens the game.
    /// </summary>
    internal void LobbyItemClick(string name)
    {
        if (m_bIsTweenNow)
        {
            return;
        }

        RenteZo<SoundManager>.GetInstance().Play_SE(CommonSound.CLICK);

        if (!CheckAtGaming(name))
        {
            return;
        }
        // Uses whichever lobby instance exists, checking UILobby first.
        if (UILobby.Ins != null)
        {
            UILobby.Ins.LobbyGameGoto(name);
        }
        else if (UILobbyForVerticalReal.Ins != null)
        {
            UILobbyForVerticalReal.Ins.LobbyGameGoto(name);
        }
    }

    /// <summary>
    /// Returns false and shows a message box when another game type is recorded as in progress.
    /// </summary>
    bool CheckAtGaming(string name)
    {
        bool bCanEnter = true;
        // Entry is allowed when no game is recorded or the recorded one has the same name.
        if (!String.IsNullOrEmpty(RenteZo<LobbyManager>.GetInstance().GetAtGameType()) && name.CompareTo(RenteZo<LobbyManager>.GetInstance().GetAtGameType()) != 0)
        {
            string strMsg = RenteZo<LocManager>.GetInstance().GetText(GeneralTextId.KEY_STILL_AT_GAME);
            // The localized text's {GAMENAME} placeholder gets the label of the game still in
            // progress.
            strMsg = strMsg.Replace("{GAMENAME}", GameTypeUtil.GetLabelByGameType(RenteZo<LobbyManager>.GetInstance().GetAtGameType()));
            GameManager.ProcessUserBox(strMsg, GameManager.ProcessEvent.enType_Box, String.Empty);
            bCanEnter = false;
        }

        return bCanEnter;
    }

   
}
