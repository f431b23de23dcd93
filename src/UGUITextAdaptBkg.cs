/*
 * Resizes a UGUI Text and a separate background RectTransform to fit the text's preferred size
 * along one chosen axis. The other axis of each stays at its configured minimum. Awake caches the
 * Text. Start works out how much larger the background is than the text at minimum size. At
 * intervals of m_MonitorTime, FixedUpdate reads the preferred size, skips when it already matches,
 * and otherwise sets the text to that size (or to the minimum) and the background to the text size
 * plus the offset.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>  
/// UGUI Text控件背景根据字体变化而自适应大小。  
/// </summary>  
[AddComponentMenu("UI/背景根据字体自适应", 777), RequireComponent(typeof(Text), typeof(RectTransform))]
public class UGUITextAdaptBkg : MonoBehaviour
{
    [SerializeField]
    private RectTransform m_bkgRectTf;

    [SerializeField]
    [Tooltip("文字框横向/竖向扩张")]
    private ExpanDirectionType m_CurExpanDirectionType = ExpanDirectionType.Horizontal;

    [SerializeField]
    [Tooltip("最小的文字框宽度")]
    private float m_MinTextWidthSize = 80.0f;

    [SerializeField]
    [Tooltip("最小的文字框高度")]
    private float m_MinTextHeightSize = 24.0f;

    [SerializeField]
    [Tooltip("最小的文字背景宽度")]
    private float m_MinBkgWidthSize = 100.0f;

    [SerializeField]
    [Tooltip("最小的文字背景宽度")]
    private float m_MinBkgHeightSize = 24.0f;

    [SerializeField]
    [Tooltip("监控宽度变化的时间间隔")]
    [Range(0.0f, 1.0f)]
    private float m_MonitorTime = 0.5f;

    private Text m_CurText;

    private RectTransform m_CurRectTf;

    private float m_CurTime;

    /// <summary>
    /// Gap kept between the background and the text along the expanding axis. With the default
    /// horizontal minimums it is 100 - 80 = 20.
    /// </summary>
    private float m_BkgOffsetValue;

    private void FixedUpdate()
    {
        // Real time is used so that the polling interval does not depend on Time.timeScale.
        if (m_CurTime < Time.realtimeSinceStartup)
        {
            m_CurTime = Time.realtimeSinceStartup + m_MonitorTime;
            if (m_CurExpanDirectionType == ExpanDirectionType.Horizontal)
            {
                float curNowTextWidthSize = m_CurText.preferredWidth;
                // The tolerance avoids resizing again when the rect already matches the preferred
                // size up to small float differences.
                if (Mathf.Abs(curNowTextWidthSize - m_CurText.rectTransform.sizeDelta.x) <= 0.0375f)
                {
                    return;
                }

                if (curNowTextWidthSize <= m_MinTextWidthSize)
                {
                    m_CurText.rectTransform.sizeDelta = new Vector2(m_MinTextWidthSize, m_MinTextHeightSize);
                    m_bkgRectTf.sizeDelta = new Vector2(m_MinBkgWidthSize, m_MinBkgHeightSize);
                }
                else
                {
                    m_CurText.rectTransform.sizeDelta = new Vector2(curNowTextWidthSize, m_MinTextHeightSize);
                    // With a preferred width of 150 and the defaults, the text becomes 150 x 24
                    // and the background 170 x 24.
                    m_bkgRectTf.sizeDelta = new Vector2(curNowTextWidthSize + m_BkgOffsetValue, m_MinBkgHeightSize);
                }
            }
            else
            {
                float curNowTextHeightSize = m_CurText.preferredHeight;
                if (Mathf.Abs(curNowTextHeightSize - m_CurText.rectTransform.sizeDelta.y) <= 0.0375f)
                {
                    return;
                }

                if (curNowTextHeightSize <= m_MinTextHeightSize)
                {
                    m_CurText.rectTransform.sizeDelta = new Vector2(m_MinTextWidthSize, m_MinTextHeightSize);
                    m_bkgRectTf.sizeDelta = new Vector2(m_MinBkgWidthSize, m_MinBkgHeightSize);
                }
                else
                {
                    m_CurText.rectTransform.sizeDelta = new Vector2(m_MinTextWidthSize, curNowTextHeightSize);
                    m_bkgRectTf.sizeDelta = new Vector2(m_MinBkgWidthSize, curNowTextHeightSize + m_BkgOffsetValue);
                }
            }
        }
    }

    private void Awake()
    {
        m_CurText = GetComponent<Text>();
        m_CurRectTf = GetComponent<RectTransform>();
    }

    private void Start()
    {
        // The first poll is due at once, because m_CurTime equals the current time.
        m_CurTime = Time.realtimeSinceStartup;
        if (m_CurExpanDirectionType == ExpanDirectionType.Horizontal)
        {
            m_BkgOffsetValue = m_MinBkgWidthSize - m_MinTextWidthSize;
        }
        else
        {
            m_BkgOffsetValue = m_MinBkgHeightSize - m_MinTextHeightSize;

        }

    }

    private enum ExpanDirectionType
    {
        Horizontal = 0,
        Vertical = 1
    }
}
