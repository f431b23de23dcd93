using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One piece of a winning line over the five-dragon reels, at one cell (reel * 3 + row): the line
/// comes into the cell from the left and leaves it to the right at an angle, in the line's colour;
/// the piece at the line's end shows the line's number.
/// </summary>
internal sealed class UIGame17WinLineItem : MonoBehaviour
{
	internal enum LineType
	{
		None = 0,
		LongLine = 1,
	}

	/// <summary>
	/// 1 to 5: into the cell from the left, from two rows below to two rows above (3 level);
	/// 6 to 10: out of it to the right, from two rows above to two rows below (8 level).
	/// </summary>
	internal enum AngleType
	{
		None = 0,
		LeftDown2 = 1,
		LeftDown = 2,
		LeftMid = 3,
		LeftUp = 4,
		LeftUp2 = 5,
		RightUp2 = 6,
		RightUp = 7,
		RightMid = 8,
		RightDown = 9,
		RightDown2 = 10,
	}

	[SerializeField]
	private Image m_LineImage;
	[SerializeField]
	private Text m_NumberText;

	private LineType _lineType = LineType.None;
	private AngleType _angleType = AngleType.None;
	private int _lineNum = -1;

	/// <summary>
	/// Shows the piece; a line number of 0 or more is the line's end, which shows the number.
	/// </summary>
	internal void ShowLine(Color color, LineType lineType, AngleType angleType, int lineNum)
	{
		_lineType = lineType;
		_angleType = angleType;
		gameObject.SetActive(true);
		if (m_LineImage != null)
		{
			m_LineImage.gameObject.SetActive(lineType != LineType.None);
			m_LineImage.color = color;
		}
		_lineNum = lineNum;
		if (lineNum >= 0)
		{
			ShowNumberValue();
		}
		else if (m_NumberText != null)
		{
			m_NumberText.gameObject.SetActive(false);
		}
	}

	internal void HideLine()
	{
		_lineType = LineType.None;
		_angleType = AngleType.None;
		_lineNum = -1;
		if (m_LineImage != null)
		{
			m_LineImage.gameObject.SetActive(false);
		}
		if (m_NumberText != null)
		{
			m_NumberText.gameObject.SetActive(false);
		}
	}

	internal LineType GetLineType()
	{
		return _lineType;
	}

	internal void ShowNumberValue()
	{
		if (m_NumberText != null && _lineNum >= 0)
		{
			m_NumberText.gameObject.SetActive(true);
			m_NumberText.text = _lineNum.ToString();
		}
	}
}
