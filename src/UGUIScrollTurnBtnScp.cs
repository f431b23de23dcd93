/*
 * Adds left and right page-turn buttons to a UGUI ScrollRect. Every seventh frame, Update works
 * out how many viewport-sized pages the content spans. When that count changes, it either hides
 * the buttons for a single page, or shows them and rebuilds the table of page boundaries as
 * normalized scroll values. A button click first finds the page the current scroll position falls
 * on, steps one page, clamps to the valid range, and snaps normalizedPosition to that page's
 * boundary value.
 */
using UnityEngine;
using UnityEngine.UI;

public class UGUIScrollTurnBtnScp : MonoBehaviour {

    #region Serializet_Field

    [SerializeField]
    private ScrollRect m_ScrollRect;

    [SerializeField]
    private Button m_LeftBtn;

    [SerializeField]
    private Button m_RightBtn;

    #endregion

    #region Private Value

    /// <summary>
    /// Cached RectTransform of the ScrollRect itself; its sizeDelta is the page size that content
    /// size is divided by.
    /// </summary>
    private RectTransform _scrollRectTF;

    //当前页码
    private int _pageIndex = 0;

    //总页数
    private int _pageTotal = 0;

    //记录点击按钮的时间
    private float _lastClickTime = 0f;

    //页码 在滚动条中的比例数值
    private float[] _pageValInScroll = new float[1];

    //点击冷却时间
    private float _clickColdTime = 0.1f;

    #endregion

    #region MonoBehaviour
    // Use this for initialization
    void Start () {
        _scrollRectTF = m_ScrollRect.transform.GetComponent<RectTransform>();
        m_LeftBtn.onClick.AddListener(ClickLeftBtn);
        m_RightBtn.onClick.AddListener(ClickRightBtn);
    }

    

    // Update is called once per frame
    void Update () {
        //每7帧执行一次
        if (Time.frameCount % 7 == 0)
        {
            // The page count is only recomputed every seventh frame, so a change in content size
            // can take up to seven frames to show on the buttons.
            int num = 0;
            //获得滚动的总页数
            num = CalculateScrollPageNum();
            // -1 means the page count is unchanged since the last pass, so the boundary table and
            // button state are left as they are.
            if(num != -1)
            {
                if(num == 1)
                {
                    //隐藏按钮
                    HideTurnBtn();

                    _pageIndex = 0;
                    _pageTotal = 1;
                }
                else
                {
                    //展示按钮
                    ShowTurnBtn();

                    //获得滚动的总页数对应的数值
                    CalculatePageValInScroll(num);

                    //计算当前页数
                    CalculatePageIndex();
                }
            }
            
        }
    }

    #endregion

    #region Private Method

    //计算当前页数
    private void CalculatePageIndex()
    {
        // Starts on the last page and moves back to the page before the first boundary the scroll
        // position has not yet reached. With 4 pages and a horizontal position of 0.5, the
        // boundaries are 0, 0.333, 0.667 and 1; 0.5 first falls short at index 2, so the page is
        // 1.
        _pageIndex = _pageTotal - 1;
        for (int i = 0; i < _pageTotal; i++)
        {
            if (m_ScrollRect.horizontal && m_ScrollRect.normalizedPosition.x < _pageValInScroll[i])
            {
                // A position at the very end never passes a boundary, so the index stays on the last page.
                _pageIndex = i - 1;
                if(_pageIndex <0)
                {
                    _pageIndex = 0;
                }

                break;
            }
            else if (m_ScrollRect.vertical && m_ScrollRect.normalizedPosition.y > _pageValInScroll[i])
            {
                // In vertical mode the table is inverted, so the position comparison uses >
                // instead of <.
                _pageIndex = i - 1;
                if (_pageIndex < 0)
                {
                    _pageIndex = 0;
                }

                break;
            }
        }
    }

    //计算总页数 对应滚动条中的数值
    private void CalculatePageValInScroll(int num)
    {
        // A single page needs no table, and indexing [1] below would need at least two entries.
        if (num <= 1)
        {
            return;
        }

        _pageTotal = num;
        _pageValInScroll = new float[_pageTotal];

        //初始页码 对应数值0
        _pageValInScroll[0] = 0;

        //第一页的结束页码 对应的数值
        _pageValInScroll[1] = (float)1 / ((float)num - 1);

        //结束页码 对应的数值1
        _pageValInScroll[_pageTotal - 1] = 1;

        for (int i = 2; i < _pageTotal - 1; i++)
        {
            _pageValInScroll[i] = _pageValInScroll[i - 1] +
                _pageValInScroll[1];
        }

        // A vertical ScrollRect has normalized y = 1 at the top, so the table is flipped. With 4
        // pages it reads 1, 0.667, 0.333, 0.
        if(m_ScrollRect.vertical)
        {
            for (int i = 0; i < _pageTotal; i++)
            {
                _pageValInScroll[i] = 1 - _pageValInScroll[i];

            }
        }
    }

    //隐藏翻页按钮
    private void HideTurnBtn()
    {
        m_LeftBtn.gameObject.SetActive(false);
        m_RightBtn.gameObject.SetActive(false);
    }

    //显示翻页按钮
    private void ShowTurnBtn()
    {
        m_LeftBtn.gameObject.SetActive(true);
        m_RightBtn.gameObject.SetActive(true);
    }

    //计算总的页数
    private int CalculateScrollPageNum()
    {
        int num = 0;

        if (m_ScrollRect.horizontal)
        {
            // Rounded up so that a partial last page still counts. For example, content 1000 wide
            // in a 400 wide viewport gives ceil(2.5) = 3 pages.
            num = Mathf.CeilToInt (m_ScrollRect.content.sizeDelta.x / _scrollRectTF.sizeDelta.x);
        }
        else if(m_ScrollRect.vertical)
        {
            num = Mathf.CeilToInt (m_ScrollRect.content.sizeDelta.y / _scrollRectTF.sizeDelta.y);

        }

        // Storing nothing here is intended: _pageTotal is only updated by Update's branches, and
        // that is what makes the next unchanged count return -1.
        return num == _pageTotal ? -1 : num;
    }

    //滚动页数条
    private void ScrollPageTurn(int num)
    {
        //滚动到最近的页数
        CalculatePageIndex();

        _pageIndex += num;
        // The clamp keeps left on the first page and right on the last page from stepping outside
        // the boundary table.
        _pageIndex = Mathf.Clamp(_pageIndex, 0, _pageTotal - 1);

        if (m_ScrollRect.horizontal)
        {
            m_ScrollRect.normalizedPosition = new Vector2(_pageValInScroll[_pageIndex], m_ScrollRect.normalizedPosition.y);
        }
        else if(m_ScrollRect.vertical)
        {
            m_ScrollRect.normalizedPosition = new Vector2(m_ScrollRect.normalizedPosition.x, _pageValInScroll[_pageIndex]);
        }

        //滚动到最近的页数
        CalculatePageIndex();
    }

    //单击右按钮
    private void ClickRightBtn()
    {
        if (!CommonF())
        {
            return;
        }

        // Holds the earliest time the next click is accepted, 0.1 seconds from now; CommonF
        // compares against it.
        _lastClickTime = Time.time + _clickColdTime;

        ScrollPageTurn(1);
    }

    //单击左按钮
    private void ClickLeftBtn()
    {
        if (!CommonF())
        {
            return;
        }

        _lastClickTime = Time.time + _clickColdTime;

        ScrollPageTurn(-1);
    }



    //通用方法
    private bool CommonF()
    {
        // True only once the cooldown set by the previous click has passed.
        return _lastClickTime < Time.time;
    }

    #endregion

    #region MonoBehaviour

    void OnDestroy()
    {
        // Removes the listeners that Start added.
        m_LeftBtn.onClick.RemoveListener(ClickLeftBtn);
        m_RightBtn.onClick.RemoveListener(ClickRightBtn);
    }

    #endregion
}
