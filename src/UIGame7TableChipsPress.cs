/*
 * Tracks press and release on one table chip area and reports them by its index. A pointer down
 * fires onTableChipsPress once until the next pointer up. If UIGame7Root exists, it also maps the
 * pointer into the parent's rect and opens a floating box with the index and the two flags set
 * through SetExtern and SetVertical. Pointer up clears the pressed state, fires onTableChipsExit
 * and closes that box.
 */
using System.Diagnostics;
using Game7;
using UnityEngine;
using UnityEngine.EventSystems;

public class UIGame7TableChipsPress : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IEventSystemHandler
{
	public delegate void ChipsEventHandler(int chipsIndex);

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private int chipsIndex;

	/// <summary>
	/// Blocks repeat press callbacks until a pointer up arrives.
	/// </summary>
	private bool isPressed;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private bool primaryFlag;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private bool secondaryFlag;

	public ChipsEventHandler onTableChipsPress;

	public ChipsEventHandler onTableChipsExit;

	public void SetType(int value)
	{
		chipsIndex = value;
	}

	public int GetChipsIndex()
	{
		return chipsIndex;
	}

	internal void SetExtern(bool value)
	{
		primaryFlag = value;
	}

	internal bool GetPrimaryFlag()
	{
		return primaryFlag;
	}

	internal void SetVertical(bool value)
	{
		secondaryFlag = value;
	}

	internal bool GetSecondaryFlag()
	{
		return secondaryFlag;
	}

	public void OnPointerDown(PointerEventData eventData)
	{
		if (!isPressed)
		{
			if (onTableChipsPress != null)
			{
				onTableChipsPress(GetChipsIndex());
			}
			isPressed = true;
		}
		if (!UIGame7Root.Instance)
		{
			return;
		}
		Vector3 result = default(Vector3);
		// The box opens only when the screen point maps onto the parent's plane. The parent must
		// carry a RectTransform.
		if (RectTransformUtility.ScreenPointToWorldPointInRectangle(base.transform.parent.gameObject.GetComponent<RectTransform>(), eventData.position, eventData.enterEventCamera, out result))
		{
			UIGame7Root.Instance.OpenFLoatBoxWillChipsPressDown(GetChipsIndex(), GetPrimaryFlag(), GetSecondaryFlag(), result);
		}
	}

	public void OnPointerUp(PointerEventData eventData)
	{
		// The exit callback fires on every pointer up, even one without a matching press callback.
		isPressed = false;
		if (onTableChipsExit != null)
		{
			onTableChipsExit(GetChipsIndex());
		}
		if ((bool)UIGame7Root.Instance)
		{
			UIGame7Root.Instance.CloseFLoatBoxWillChipsPressUp();
		}
	}
}
