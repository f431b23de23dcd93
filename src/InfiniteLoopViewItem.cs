/*
 * Represents one carousel entry. It takes its position, scale and draw order from the owning view,
 * forwards drags to that view and uses timing to tell a click from a drag. OnBeginDrag records the
 * start time. OnPointerClick drops the click once a drag has lasted more than 0.05 s. OnEndDrag
 * asks the view to snap only after such a drag and then resets the record to -1.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

internal sealed class InfiniteLoopViewItem : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler, IPointerClickHandler
{
    [SerializeField]
    private RectTransform m_NewImageRT;

    [SerializeField]
    private float m_NewOnOneLineTextY;

    [SerializeField]
    private float m_NewOnTwoLineTextY = -36f;

    [SerializeField]
    private Text m_SecondText;

    [SerializeField]
    private GameObject[] m_OnlySelectShowGo;
    
    [SerializeField]
    private GameObject[] m_OnlySelectHideGo;

    /// <summary>
    /// In the multi-row view this is the rank of the item's on-screen column, assigned by the sort.
    /// Items that share it act as one selection.
    /// </summary>
    internal int Index { get; set; }

    internal int ArrayIndex { get; set; }

    /// <summary>
    /// The normalized slot along the slide axis. The view derives the item's position, scale and
    /// depth from it.
    /// </summary>
    internal float YPosition { get; set; }

    private InfiniteLoopView _infiniteLoopView;

    /// <summary>
    /// A value of -1 means no drag is under way.
    /// </summary>
    private float _fStartDragTime = -1f;
    
    private float _TOTAL_DRAG_VALID_TIME_ = 0.05f;

    internal void SetPosition(float x, float y, float scale, float alpha, int count)
    {
        // The draw order is alpha × count truncated; for example, 0.5 with 6 items gives 3. It
        // sets both z and the sibling index, so items with higher alpha render over lower ones.
        int order = (int)(alpha * (float)count);
        gameObject.transform.localPosition = new Vector3(x, y, order);
        transform.localScale = new Vector3(scale, scale, scale);
        transform.SetSiblingIndex(order);
    }

    public void OnDrag(PointerEventData eventData)
    {
        if (_infiniteLoopView != null)
        {
            _infiniteLoopView.SetDragValue(eventData.delta);
        }
    }

    internal void SetInfiniteLoopView(InfiniteLoopView infiniteLoopView)
    {
        _infiniteLoopView = infiniteLoopView;
    }

    public void OnBeginDrag(PointerEventData eventData)
    {
        _fStartDragTime = Time.time;
    }   

    public void OnPointerClick(PointerEventData eventData)
    {
        // Ignores a click when a drag has been in progress for longer than 0.05 s.
        if (_fStartDragTime != -1f && Time.time - _fStartDragTime > _TOTAL_DRAG_VALID_TIME_)
        {
            return;
        }
        _infiniteLoopView.OnItemClick(this);
    }

    /// <summary>
    /// Places the badge at the one-line offset when the second text is empty or disabled, and at
    /// the two-line offset (default -36) otherwise, including when no text is found. A missing text
    /// is looked up in the parents and cached. Errors are logged rather than thrown.
    /// </summary>
    internal void SetNewStatus(bool isNew)
    {
        if (m_NewImageRT == null)
        {
            return;
        }
        try
        {
            if (isNew)
            {
                Vector2 anchoredPosition = m_NewImageRT.anchoredPosition;
                if (m_SecondText == null)
                {
                    m_SecondText = m_NewImageRT.GetComponentInParent<Text>();
                }
                if (m_SecondText != null && (string.IsNullOrEmpty(m_SecondText.text) || !m_SecondText.enabled) )
                {
                    anchoredPosition.y = m_NewOnOneLineTextY;
                }
                else
                {
                    anchoredPosition.y = m_NewOnTwoLineTextY;
                }
                m_NewImageRT.anchoredPosition = anchoredPosition;
                m_NewImageRT.gameObject.SetActive(value: true);
            }
            else
            {
                m_NewImageRT.gameObject.SetActive(value: false);
            }
        }
        catch (Exception ex)
        {
            Debug.LogError("error at init loop view item : " + base.name + " " + ex.Message);
        }
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        // Drags of 0.05 s or less do not trigger a snap to the nearest item.
        if (Time.time - _fStartDragTime > _TOTAL_DRAG_VALID_TIME_ && _infiniteLoopView != null)
        {
            _infiniteLoopView.GetNearestItem();
        }
        _fStartDragTime = -1f;
    }

    /// <summary>
    /// Objects in the show list are active only while the item is selected, and objects in the hide
    /// list only while it is not. Null entries are skipped.
    /// </summary>
    internal void SetSelectStatus(bool isSelected)
    {
        if (m_OnlySelectShowGo != null)
        {
            for (int i = 0; i < m_OnlySelectShowGo.Length; i++)
            {
                if (m_OnlySelectShowGo[i] != null)
                {
                    m_OnlySelectShowGo[i].gameObject.SetActive(isSelected);
                }
            }
        }
        if (m_OnlySelectHideGo != null)
        {
            for(int i = 0; i < m_OnlySelectHideGo.Length; ++i)
            {
                if (m_OnlySelectHideGo[i] != null)
                {
                    m_OnlySelectHideGo[i].gameObject.SetActive(!isSelected);
                }
            }
        }
    }
}
