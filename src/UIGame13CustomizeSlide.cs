/*
 * Links a separate Scrollbar to this object's ScrollRect along one chosen axis. Awake caches the
 * ScrollRect, which RequireComponent guarantees exists. Start then locks scrolling to the chosen
 * axis and subscribes in both directions. Scrollbar changes move the content, and content
 * scrolling moves the scrollbar. fda and baud set both sides at once from an integer.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 편법 슬라이더
/// </summary>
[RequireComponent(typeof(ScrollRect))]
public class UIGame13CustomizeSlide : MonoBehaviour
{
    [SerializeField]
    Scrollbar m_ScrollBar;

	/// <summary>
	/// Cached in Awake, which runs before Start and before any listener is registered.
	/// </summary>
	private ScrollRect m_ScrollRect;

	/// <summary>
	/// 시작 값
	/// </summary>
	[SerializeField]
    float m_StartValue = 1.0f;

    /// <summary>
    /// 스크롤 위치
    /// </summary>
    public enum ScrollForward
	{
		Horizontal,
		Vertical
	}
    [SerializeField]
    ScrollForward m_enScrollForward = ScrollForward.Vertical;

    private void Awake()
    {
        m_ScrollRect = GetComponent<ScrollRect>();
    }

	// Use this for initialization
	void Start()
    {
        // Enables only the configured axis, so dragging cannot move the content on the other one.
        switch (m_enScrollForward)
        { 
            case ScrollForward.Horizontal:
                m_ScrollRect.horizontal = true;
                m_ScrollRect.vertical = false;
                break;

            case ScrollForward.Vertical:
                m_ScrollRect.horizontal = false;
                m_ScrollRect.vertical = true;
                break;

            // Not reached for the two defined directions; it leaves both axis flags unchanged.
            default:
                break;
        }       

        // Listeners are added without removing old ones, so running SetupScroll after Start would
        // fire each handler twice per change.
        m_ScrollBar.onValueChanged.AddListener(OnValueChangedCallBack);
        m_ScrollRect.onValueChanged.AddListener(OnScrollerValueChangeCallBack);
	}

	void SetupScroll()
	{
		// Same axis lock and subscriptions as Start.
		switch (m_enScrollForward)
		{
			case ScrollForward.Horizontal:
				m_ScrollRect.horizontal = true;
				m_ScrollRect.vertical = false;
				break;

			case ScrollForward.Vertical:
				m_ScrollRect.horizontal = false;
				m_ScrollRect.vertical = true;
				break;
		}

		m_ScrollBar.onValueChanged.AddListener(OnValueChangedCallBack);
		m_ScrollRect.onValueChanged.AddListener(OnScrollerValueChangeCallBack);
	}

    /// <summary>
    /// The scrollbar value, 0 to 1, becomes the content's normalized position on the active axis.
    /// </summary>
    void OnValueChangedCallBack(float Value)
    {
        switch (m_enScrollForward)
        {
            case ScrollForward.Horizontal:
                m_ScrollRect.horizontalNormalizedPosition = Value;
                break;

            case ScrollForward.Vertical:
                m_ScrollRect.verticalNormalizedPosition = Value;
                break;

            default:
                break;
        }
    }

	/// <summary>
	/// Unity API
	/// </summary>
	/// <param name="value"></param>
	public void fda(int value)
	{
		// An int parameter allows only whole positions, in practice 0 or 1. For vertical scrolling
		// 1 is the top and 0 the bottom.
		m_ScrollBar.value = value;

		switch (m_enScrollForward)
		{
			case ScrollForward.Horizontal:
				m_ScrollRect.horizontalNormalizedPosition = value;
				break;

			case ScrollForward.Vertical:
				m_ScrollRect.verticalNormalizedPosition = value;
				break;
		}
	}

	void CacheScrollRect()
	{
		// Same lookup as Awake.
		m_ScrollRect = GetComponent<ScrollRect>();
	}
    /*
        Unity API
    */
    void OnScrollerValueChangeCallBack(Vector2 Value)
    {
        // The ScrollRect reports both axes; only the active axis's component is copied to the
        // scrollbar.
        switch (m_enScrollForward)
        {
            case ScrollForward.Horizontal:
                m_ScrollBar.value = Value.x;
                break;

            case ScrollForward.Vertical:
                m_ScrollBar.value = Value.y;
                break;

            default:
                break;
        }
    }

	void ClearReferences()
	{
		// Releases both references.
		m_ScrollBar 	= null;
		m_ScrollRect 	= null;
	}

    void OnScrollerValueChange(Vector2 value)
    {
        // Same mapping as OnScrollerValueChangeCallBack.
        switch (m_enScrollForward)
        {
            case ScrollForward.Horizontal:
                m_ScrollBar.value = value.x;
                break;

            case ScrollForward.Vertical:
                m_ScrollBar.value = value.y;
                break;

            default:
                break;
        }
    }

    /// <summary>
    /// Unity API
    /// </summary>
    /// <param name="value"></param>
    public void baud(int value)
    {
        // Same as fda: sets the scrollbar, then the content position.
        m_ScrollBar.value = value;

        switch (m_enScrollForward)
        {
            case ScrollForward.Horizontal:
                m_ScrollRect.horizontalNormalizedPosition = value;
                break;

            case ScrollForward.Vertical:
                m_ScrollRect.verticalNormalizedPosition = value;
                break;

            default:
                break;
        }
    }

    /// <summary>
    /// Unity API
    /// </summary>
    /// <param name="value"></param>
    void SetNormalizedPosition(float value)
    {
        // Moves only the content; the scrollbar follows through the ScrollRect's value-changed
        // listener once Start has subscribed it.
        switch (m_enScrollForward)
        {
            case ScrollForward.Horizontal:
                m_ScrollRect.horizontalNormalizedPosition = value;
                break;

            case ScrollForward.Vertical:
                m_ScrollRect.verticalNormalizedPosition = value;
                break;

            default:
                break;
        }
    }

    /// <summary>
    /// 종료시 호출되는 함수
    /// </summary>
    private void OnDestroy()
    {
        // Releases both references on destroy.
        m_ScrollBar = null;
        m_ScrollRect = null;
    }
}
