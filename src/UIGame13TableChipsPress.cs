/*
 * Pointer handler for a table chip button. Pressing reports the chip index through
 * onTableChipsPress and shows a floating box at the touch point. Releasing reports the index
 * through onTableChipsExit and closes the box. The chip index and held flag are set from outside
 * and passed on unchanged.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class UIGame13TableChipsPress : MonoBehaviour, IPointerDownHandler,IPointerUpHandler
{
    public delegate void ChipPressHandler(int index);
    private int nChipsType;
    private bool bButtonTouchLong = false;
    public ChipPressHandler onTableChipsPress;
    public ChipPressHandler onTableChipsExit;
    /// <summary>
    /// Set on the first pointer down and cleared on pointer up, so onTableChipsPress fires once per
    /// press even if OnPointerDown repeats.
    /// </summary>
    bool isButtonPress = false;

    public int GetChipIndex()
    {
        return nChipsType;
    }

    public void SetChipIndexValue(int value)
    {
        nChipsType = value;
    }

    internal bool IsHeld()
    {
        return bButtonTouchLong;
    }

    internal void SetHeldState(bool value)
    {
        bButtonTouchLong = value;
    }

    public void OnPointerDown(PointerEventData ped)
    {
        if (!isButtonPress)
        {
            if (onTableChipsPress != null)
            {
                onTableChipsPress(GetChipIndex());
            }
            isButtonPress = true;
        }
        if (Game13.UIGame13Root.Instance)
        {
            Vector3 vp = new Vector3();

            // Converts the screen touch into a world point on the parent RectTransform's plane;
            // the box is shown only when this conversion succeeds.
            if (RectTransformUtility.ScreenPointToWorldPointInRectangle(transform.parent.gameObject.GetComponent<RectTransform>(),
                ped.position, ped.enterEventCamera, out vp))
            {
                Game13.UIGame13Root.Instance.ShowFloatingBox(GetChipIndex(), false, IsHeld(), vp);
            }
        }
    }

    public void OnPointerUp(PointerEventData ped)
    {
        isButtonPress = false;
        if (onTableChipsExit != null)
        {
            onTableChipsExit(GetChipIndex());
        }
        if (Game13.UIGame13Root.Instance)
        {
            Game13.UIGame13Root.Instance.CloseFloatingBox();
        }
    }
}
