/*
 * Lays the looping carousel's items out in several parallel rows (or columns) that scroll
 * together. Init builds a table of cross-axis offsets, one per row, and gives every block of
 * consecutive items one shared slot value. SetValue then places item i at that slot along the
 * slide axis and at row i modulo the row count across it. SortList ranks items by their on-screen
 * coordinate so that the items of one column share an Index. MoveCurItem, the arrow-button
 * handlers and OnItemClick use that shared Index to treat a whole column as one selection. With
 * one row, Init, SetValue, SortList and CalcNextStep hand off to the base view.
 */
using UnityEngine;

internal sealed class InfiniteLoopViewForMultiline : InfiniteLoopView
{
    [SerializeField]
    private int m_iConstraintCount = 1;

    [SerializeField]
    private bool m_bIsClickForOpen;

    /// <summary>
    /// Set by SetDragStatus. When false, dragging, snapping to the nearest item and the arrow
    /// buttons are all off, and clicks open their item at once.
    /// </summary>
    private bool _bCanDrag = true;

    /// <summary>
    /// Holds one cross-axis offset per row, sorted from highest to lowest. It is built only while
    /// null, so changing the row count or the size afterwards does not rebuild it.
    /// </summary>
    private float[] _fYAxisValueForPerGroup;

    internal override void Init()
    {
        if (m_iConstraintCount <= 1)
        {
            m_iConstraintCount = 1;
        }
        SetDragStatus();
        if (m_iConstraintCount == 1)
        {
            base.Init();
            return;
        }

        // If the children fit in one column (for example 3 children and 3 rows), the view falls
        // back to a single row and replaces the scale curve with a flat curve at 1.
        if (transform.childCount <= m_iConstraintCount)
        {
            m_iConstraintCount = 1;
            m_ScaleCurve = new AnimationCurve(new Keyframe[]
            {
                new Keyframe(0f, 1f),
                new Keyframe(1f, 1f)
            });
            base.Init();
            return;
        }

        if (_fYAxisValueForPerGroup == null)
        {
            float halfGroupSpacing = 0f;
            float centerValue = 0f;
            _fYAxisValueForPerGroup = new float[m_iConstraintCount];
            Vector2 sizeDelta = (base.GetComponent<RectTransform>()).sizeDelta;
            if (m_enSliderFace == SliderFace.Horizontal)
            {
                // Each branch divides the cross-axis size, so row spacing is half a row's share of
                // it. Example: height 300 with 3 rows gives 50.
                halfGroupSpacing = sizeDelta.y / (float)m_iConstraintCount / 2f;
                centerValue = m_fYFixedValue;
            }
            else
            {
                halfGroupSpacing = sizeDelta.x / (float)m_iConstraintCount / 2f;
                centerValue = m_fXFixedValue;
            }
            // With an odd row count the centre row comes first, followed by ± pairs. For example,
            // 3 rows with a spacing of 50 around c give [c, c+50, c-50]. With an even count
            // groupIndex starts at -1, so the first pair fills slots 0 and 1.
            int firstStep = 1;
            int lastStep = m_iConstraintCount / 2;
            int groupIndex = -1;
            if (m_iConstraintCount % 2 != 0)
            {
                groupIndex = 0;
                _fYAxisValueForPerGroup[0] = centerValue;
            }
            for (int i = firstStep; i <= lastStep; i++)
            {
                _fYAxisValueForPerGroup[++groupIndex] = centerValue + halfGroupSpacing * (float)i;
                _fYAxisValueForPerGroup[++groupIndex] = centerValue - halfGroupSpacing * (float)i;
            }
            // Sorting in descending order puts the largest offset in row 0. For example, [c, c+50,
            // c-50] becomes [c+50, c, c-50].
            float[] groupValues = _fYAxisValueForPerGroup;
            System.Array.Sort(groupValues, (float left, float right) => {
                if (left > right) 
                {
                    return -1;
                }
                if (left == right)
                {
                    return 0;
                }
                return 1;
            });
        }
        
        m_ItemLst.Clear();
        m_ItemLst.AddRange(base.GetComponentsInChildren<InfiniteLoopViewItem>());
        if (m_ItemLst.Count > 0)
        {
            InitServerIndex();
        }
        int count = m_ItemLst.Count;
        if (count <= 0)
        {
            return;
        }
        // An odd item count is padded to even when there are several rows, for example 5 becomes
        // 6. As a result, the even branch below always applies here.
        if (m_iConstraintCount > 1 && count % 2 != 0)
        {
            count++;
        }
        // The step between slots is rounded to four decimals. For example, 6 gives 1/6, which
        // becomes 1667 × 0.0001 = 0.1667.
        _fFactor = Mathf.RoundToInt(1f / (float)count * 10000f) * 0.0001f;
        _iCurIndex = count / 2;
        if (count % 2 == 0)
        {
            _iCurIndex = count / 2 - 1;
        }
        // Slots are assigned walking back from the last item. For example, with 6 items and
        // _iCurIndex 2, item 5 gets 0.3334, item 3 gets 0 and item 0 gets -0.5001.
        int order = 0;
        for (int itemIndex = m_ItemLst.Count - 1; itemIndex >= 0; itemIndex--)
        {
            m_ItemLst[itemIndex].ArrayIndex = itemIndex;
            m_ItemLst[itemIndex].YPosition = _fFactor * (float)(_iCurIndex - order);
            m_ItemLst[itemIndex].SetSelectStatus(false);
            m_ItemLst[itemIndex].SetInfiniteLoopView(this);
            order++;
        }

        // Each block of m_iConstraintCount items copies the slot of the block's first item. With 2
        // rows, items 0 and 1 take item 0's value and items 2 and 3 take item 2's. A block
        // therefore forms one column, and its members differ only by row.
        if (m_iConstraintCount > 0)
        {
            int j = 0;
            while (j < m_ItemLst.Count)
            {
                for (int k = 0; k < m_iConstraintCount && j + k < m_ItemLst.Count; k++)
                {
                    m_ItemLst[j + k].YPosition = m_ItemLst[j].YPosition;
                }
                j += m_iConstraintCount;
            }
        }
        
        m_iStartIndex = Mathf.Clamp(m_iStartIndex, 0, m_ItemLst.Count - 1);
        m_ItemSortedLst = new System.Collections.Generic.List<InfiniteLoopViewItem>(m_ItemLst.ToArray());
        // The total extent is the interval times the padded count, divided by the rows. For
        // example, 200 × 6 / 2 = 600.
        _fTotalHorizontalWIdth = ((m_enSliderFace == SliderFace.Horizontal) ? (m_fXIntervalWidth * (float)count) : (m_fYIntervalWidth * (float)count)) / (float)m_iConstraintCount;
        _curItem = m_ItemLst[m_iStartIndex];
        // This shifts the start item's slot to the normalized value 0.5. For example, a slot of
        // -0.1667 gives 0.6667.
        m_fCurHorizontalValue = 0.5f - _curItem.YPosition;
        TweenTo(0f, m_fCurHorizontalValue, false);
        // When all items fit in one column the buttons are hidden. SetDragStatus may already have
        // cleared them, which is why each is checked before use.
        if (m_ItemLst.Count <= m_iConstraintCount)
        {
            if (m_LeftButton != null)
            {
                m_LeftButton.gameObject.SetActive(value: false);
            }
            if (m_RightButton != null)
            {
                m_RightButton.gameObject.SetActive(value: false);
            }
        }
        else
        {
            if ((bool)m_LeftButton)
            {
                m_LeftButton.onClick.AddListener(OnLeftBtnClick);
            }
            if ((bool)m_RightButton)
            {
                m_RightButton.onClick.AddListener(OnRightBtnClick);
            }
        }
        // SortList reads the items' current local positions, so it runs after they have been
        // placed.
        SortList();
    }

    protected override void OnLeftBtnClick()
    {
        if (!_bCanChangeItemStatus)
        {
            return;
        }
        // MoveCurItem returns -1 when it finds no other column, and in that case nothing happens.
        int index = MoveCurItem(-1);
        if (index == -1)
        {
            return;
        }
        OnItemClick(m_ItemLst[index]);
    }

    /// <summary>
    /// The row is chosen by the list index modulo the row count. With 2 rows, even indices use row
    /// 0 and odd indices use row 1.
    /// </summary>
    private float GetYAxisValueByItemIndex(int index)
    {
        return _fYAxisValueForPerGroup[index % m_iConstraintCount];
    }
    
    internal override void GetNearestItem()
    {
        if (!_bCanDrag)
        {
            return;
        }
        base.GetNearestItem();
    }

    protected override void OnRightBtnClick()
    {
        if (!_bCanChangeItemStatus)
        {
            return;
        }
        int index = MoveCurItem(1);
        if (index == -1)
        {
            return;
        }
        OnItemClick(m_ItemLst[index]);
    }

    internal override void SetValue(float deltaValue)
    {
        if (m_iConstraintCount == 1)
        {
            base.SetValue(deltaValue);
            return;
        }

        // Position, scale and depth all derive from the shared slot, so the members of a column
        // move in lockstep. Only the cross-axis value differs, and it comes from the row table.
        for (int i = 0; i < m_ItemLst.Count; i++)
        {
            float horizontal = this.CalcItemPosition(deltaValue, m_ItemLst[i].YPosition);
            float yAxisValueByItemIndex = this.GetYAxisValueByItemIndex(i);
            float scale = this.CalcItemSize(deltaValue, m_ItemLst[i].YPosition);
            float alpha = this.CalcItemDepth(deltaValue, m_ItemLst[i].YPosition);
            if (m_enSliderFace == SliderFace.Horizontal)
            {
                m_ItemLst[i].SetPosition(horizontal, yAxisValueByItemIndex, scale, alpha, m_ItemLst.Count);
            }
            else
            {
                m_ItemLst[i].SetPosition(yAxisValueByItemIndex, horizontal, scale, alpha, m_ItemLst.Count);
            }
        }
    }

    private void SetDragStatus()
    {
        // Dragging is allowed only with more than twice as many children as rows. For example, 2
        // rows need 5 children. Otherwise the buttons are hidden and their references cleared, so
        // Init skips wiring them.
        _bCanDrag = ((2 * m_iConstraintCount < transform.childCount) ? true : false);
        if (!_bCanDrag)
        {
            if (m_LeftButton != null)
            {
                m_LeftButton.gameObject.SetActive(value: false);
            }
            if (m_RightButton != null)
            {
                m_RightButton.gameObject.SetActive(value: false);
            }
            m_LeftButton = null;
            m_RightButton = null;
        }
    }

    /// <summary>
    /// Only the slide-axis local coordinate is compared; the cross-axis coordinate is ignored.
    /// </summary>
    private int CompareItemPosition(InfiniteLoopViewItem left, InfiniteLoopViewItem right)
    {
        if (m_enSliderFace == SliderFace.Horizontal)
        {
            Vector3 localPosition = left.transform.localPosition;
            return localPosition.x.CompareTo(right.transform.localPosition.x);
        }
        Vector3 position = left.transform.localPosition;
        return position.y.CompareTo(right.transform.localPosition.y);
    }

    protected override void SortList()
    {
        if (m_iConstraintCount == 1)
        {
            base.SortList();
            return;
        }
        if (m_enSliderFace == SliderFace.Horizontal)
        {
            m_ItemSortedLst.Sort(CompareItemPosition);
        }
        else
        {
            m_ItemSortedLst.Sort(CompareItemPosition);
        }
        // Items with an equal coordinate share an Index, which rises by one at each new
        // coordinate. For example, sorted x values [-100, -100, 0, 0, 100, 100] give Index 0, 0,
        // 1, 1, 2, 2. Exact float equality holds because the members of a column get their
        // slide-axis value from the same slot.
        int siblingGroup = 0;
        for (int i = 0; i < m_ItemSortedLst.Count; i++)
        {
            if (i > 0 && CompareItemPosition(m_ItemSortedLst[i], m_ItemSortedLst[i - 1]) != 0)
            {
                siblingGroup++;
            }
            m_ItemSortedLst[i].Index = siblingGroup;
        }
    }

    internal override void SetDragValue(Vector2 velocity)
    {
        if (!_bCanDrag)
        {
            return;
        }
        base.SetDragValue(velocity);
    }

    /// <summary>
    /// Steps through list positions in direction dir, wrapping at both ends and skipping items in
    /// the current column. It returns the first array index that belongs to another column, or -1
    /// when the scan reaches the current item's own position.
    /// </summary>
    private int MoveCurItem(int dir)
    {
        int index = _curItem.ArrayIndex + dir;

        while (true)
        {
            if (index < 0)
            {
                index = m_ItemLst.Count - 1;
            }
            if (index >= m_ItemLst.Count)
            {
                index = 0;
            }
            if (m_ItemLst[index].Index != _curItem.Index)
            {
                break;
            }
            index += dir;
            if (index == _curItem.ArrayIndex)
            {
                index = -1;
                break;
            }
        }
        return index;
    }

    /// <summary>
    /// When dragging is off or click-to-open is set, the tween flag is cleared and the item opens
    /// at once. A click on the current column opens it only when no tween is running. A click on
    /// any other column goes to the base handler.
    /// </summary>
    internal override void OnItemClick(InfiniteLoopViewItem item)
    {
        if (!_bCanDrag)
        {
            m_bIsTweenNow = false;
            LobbyItemClick(item.gameObject.name);
            return;
        }
        if (m_bIsClickForOpen)
        {
            m_bIsTweenNow = false;
            LobbyItemClick(item.gameObject.name);
            return;
        }
        if (!_bCanChangeItemStatus)
        {
            return;
        }
        if (_curItem.Index == item.Index)
        {
            if (!m_bIsTweenNow)
            {
                LobbyItemClick(item.gameObject.name);
            }
            return;
        }
        base.OnItemClick(item);
    }

    protected override int CalcNextStep(InfiniteLoopViewItem a, InfiniteLoopViewItem b)
    {
        if (m_iConstraintCount == 1)
        {
            return base.CalcNextStep(a, b);
        }
        return base.CalcNextStep(a, b) * 2;
    }
}
