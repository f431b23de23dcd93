/*
 * Shows one win-line marker in one of two styles, each drawn in the colour passed in, with an
 * optional count label. The Box style lights a box plus a short line on one of three right-side
 * rows, and the LongLine style lights a line segment on one of six rows. SetInfo and ActiveForShow
 * record the style, then enable and colour the matching images. ResetItem and DeactivatedItem turn
 * everything off and clear the label. Showing only enables images, so images from an earlier call
 * stay visible until a reset.
 */
using UnityEngine;
using UnityEngine.UI;

internal sealed class UIGame18WinLineItem : MonoBehaviour
{
    /// <summary>
    /// Rows by side and height; the Max values and None have no image of their own in either style.
    /// </summary>
    internal enum ENBox
    {
        None,
        LeftTopMax,
        LeftTop,
        LeftMid,
        LeftBot,
        LeftBotMax,
        RightTopMax,
        RightTop,
        RightMid,
        RightBot,
        RightBotMax
    }

    /// <summary>
    /// Which style the marker shows; None draws nothing.
    /// </summary>
    internal enum ENWinLineTypeForTexture
    {
        None,
        Box,
        LongLine
    }

    [SerializeField]
    private Image m_LightBoxImg;

    /// <summary>
    /// Roots that must be active for the line images beneath them to appear.
    /// </summary>
    [Space(10f)]
    [SerializeField]
    [Header("Line root")]
    private GameObject m_BigLineRoot;
    [SerializeField]
    private GameObject m_SortLineRoot;


    [Space(10f)]
    [SerializeField]
    [Header("Sort line")]
    private Image m_SortLineTopImg;
    [SerializeField]
    private Image m_SortLineMidImg;
    [SerializeField]
    private Image m_SortLineBotImg;


    [Space(10f)]
    [SerializeField]
    [Header("Long line")]
    private Image m_LongLineLeftTopImg;
    [SerializeField]
    private Image m_LongLineLeftMidImg;
    [SerializeField]
    private Image m_LongLineLeftBotImg;
    [SerializeField]
    private Image m_LongLineRightTopImg;
    [SerializeField]
    private Image m_LongLineRightMidImg;
    [SerializeField]
    private Image m_LongLineRightBotImg;

    /// <summary>
    /// Count label; left unchanged when no count is given.
    /// </summary>
    [Space(10f)]
    [SerializeField]
    [Header("Line count")]
    private Text m_LineCountText;

    /// <summary>
    /// Style from the last show call, or None after a reset; read back through the two getters.
    /// </summary>
    private ENWinLineTypeForTexture _enWinLineStatus;

    // sort
    private void DisabledAllSortLineImage()
    {
        // Hides each short-line image, skipping missing references.
        if (m_SortLineTopImg != null)
        {
            m_SortLineTopImg.enabled = false;
        }
        if (m_SortLineMidImg != null)
        {
            m_SortLineMidImg.enabled = false;
        }
        if (m_SortLineBotImg != null)
        {
            m_SortLineBotImg.enabled = false;
        }
    }

    /// <summary>
    /// Box lights the box and a short line, LongLine a long line, and None only records the style;
    /// for example, (red, Box, RightMid, 3) lights the box and middle short line in red and writes
    /// 3.
    /// </summary>
    internal void SetInfo(Color a, ENWinLineTypeForTexture b, ENBox c = ENBox.None, int d = -1)
    {
        _enWinLineStatus = b;
        switch (b)
        {
            case ENWinLineTypeForTexture.None:
              
                break;
            case ENWinLineTypeForTexture.Box:
                SetLightBoxColor(a);

                SetSortLineColor(a, c);

                break;
            case ENWinLineTypeForTexture.LongLine:
                
                #region Anim
                SetLongLineColor(a, c);
                #endregion
                break;
            default:
                break;
        }
        // A negative count, including the default -1, keeps the previous label text.
        if (m_LineCountText != null && d >= 0)
        {
            m_LineCountText.text = d.ToString();
        }
    }

    // sort
    private void SetSortLineColor(Color a, ENBox b = ENBox.None)
    {
        // Only right-side rows have short-line images; any other row just activates the root, so
        // nothing new appears.
        m_SortLineRoot.SetActive(true);
        switch (b)
        {
            case ENBox.RightTop:
                if (m_SortLineTopImg != null)
                {
                    m_SortLineTopImg.enabled = true;
                    m_SortLineTopImg.color = a;
                }
                break;
            case ENBox.RightMid:
                if (m_SortLineMidImg != null)
                {
                    m_SortLineMidImg.enabled = true;
                    m_SortLineMidImg.color = a;
                }
                break;
            case ENBox.RightBot:
                if (m_SortLineBotImg != null)
                {
                    m_SortLineBotImg.enabled = true;
                    m_SortLineBotImg.color = a;
                }
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Returns to the empty state: style None, box hidden, both roots inactive, every line image
    /// disabled and the label blank.
    /// </summary>
    internal void DeactivatedItem()
    {
        // state
        _enWinLineStatus = ENWinLineTypeForTexture.None;
        // Box
        m_LightBoxImg.enabled = false;
        // 大線
        m_BigLineRoot.SetActive(false);
        // sort
        m_SortLineRoot.SetActive(false);
        // Images are disabled as well as their roots, so a later show that enables one image does
        // not bring back rows lit earlier.
        DisabledAllSortLineImage();
        DisabledAllBigLineImage();

        if (m_LineCountText != null)
        {
            m_LineCountText.text = string.Empty;
        }
    }

    /// <summary>
    /// Same behaviour as SetInfo.
    /// </summary>
    internal void ActiveForShow(Color a, ENWinLineTypeForTexture b, ENBox c = ENBox.None, int d = -1)
    {
        _enWinLineStatus = b;
        switch (b)
        {
            case ENWinLineTypeForTexture.None:

                break;
            case ENWinLineTypeForTexture.Box:
                SetLightBoxColor(a);

                SetSortLineColor(a, c);

                break;
            case ENWinLineTypeForTexture.LongLine:

                #region Anim
                SetLongLineColor(a, c);
                #endregion
                break;
            default:
                break;
        }
        if (m_LineCountText != null && d >= 0)
        {
            m_LineCountText.text = d.ToString();
        }
    }

    // long big line
    private void DisabledAllBigLineImage()
    {
        // Hides each long-line image, skipping missing references.
        if (m_LongLineLeftTopImg != null)
        {
            m_LongLineLeftTopImg.enabled = false;
        }
        if (m_LongLineLeftMidImg != null)
        {
            m_LongLineLeftMidImg.enabled = false;
        }
        if (m_LongLineLeftBotImg != null)
        {
            m_LongLineLeftBotImg.enabled = false;
        }
        if (m_LongLineRightTopImg != null)
        {
            m_LongLineRightTopImg.enabled = false;
        }
        if (m_LongLineRightMidImg != null)
        {
            m_LongLineRightMidImg.enabled = false;
        }
        if (m_LongLineRightBotImg != null)
        {
            m_LongLineRightBotImg.enabled = false;
        }
    }

    // long big line
    private void SetLongLineColor(Color a, ENBox b = ENBox.None)
    {
        // Activates the long-line root and shows the image for row b; the Max rows and None light
        // nothing.
        m_BigLineRoot.SetActive(true);
        switch (b)
        {
            case ENBox.None:
                break;
            case ENBox.LeftTop:
                if (m_LongLineLeftTopImg != null)
                {
                    m_LongLineLeftTopImg.enabled = true;
                    m_LongLineLeftTopImg.color = a;
                }
                break;
            case ENBox.LeftMid:
                if (m_LongLineLeftMidImg != null)
                {
                    m_LongLineLeftMidImg.enabled = true;
                    m_LongLineLeftMidImg.color = a;
                }
                break;
            case ENBox.LeftBot:
                if (m_LongLineLeftBotImg != null)
                {
                    m_LongLineLeftBotImg.enabled = true;
                    m_LongLineLeftBotImg.color = a;
                }
                break;
            case ENBox.RightTop:
                if (m_LongLineRightTopImg != null)
                {
                    m_LongLineRightTopImg.enabled = true;
                    m_LongLineRightTopImg.color = a;
                }
                break;
            case ENBox.RightMid:
                if (m_LongLineRightMidImg != null)
                {
                    m_LongLineRightMidImg.enabled = true;
                    m_LongLineRightMidImg.color = a;
                }
                break;
            case ENBox.RightBot:
                if (m_LongLineRightBotImg != null)
                {
                    m_LongLineRightBotImg.enabled = true;
                    m_LongLineRightBotImg.color = a;
                }
                break;
            default:
                break;
        }
    }


    /// <summary>
    /// Hides only the short lines, leaving the box, long lines, recorded style and label as they
    /// are.
    /// </summary>
    internal void DisableSortLine()
    {
        m_SortLineRoot.SetActive(false);
        DisabledAllSortLineImage();
    }

    /// <summary>
    /// GetLineStatus returns this same value.
    /// </summary>
    internal ENWinLineTypeForTexture GetWinLineStatus()
    {
        return _enWinLineStatus;
    }

    // Box
    private void SetLightBoxColor(Color a)
    {
        // Only the box is shown here; the short line is set separately by SetSortLineColor.
        m_LightBoxImg.enabled = true;
        m_LightBoxImg.color = a;
    }

    internal ENWinLineTypeForTexture GetLineStatus()
    {
        return _enWinLineStatus;
    }

    /// <summary>
    /// Same reset as DeactivatedItem.
    /// </summary>
    internal void ResetItem()
    {
        _enWinLineStatus = ENWinLineTypeForTexture.None;
        m_LightBoxImg.enabled = false;
        m_BigLineRoot.SetActive(false);
        m_SortLineRoot.SetActive(false);
        DisabledAllSortLineImage();
        DisabledAllBigLineImage();

        if (m_LineCountText != null)
        {
            m_LineCountText.text = string.Empty;
        }
    }

    /// <summary>
    /// Same as DisableSortLine.
    /// </summary>
    internal void HideSortLine()
    {
        m_SortLineRoot.SetActive(false);
        DisabledAllSortLineImage();
    }
}
