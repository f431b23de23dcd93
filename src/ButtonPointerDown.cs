/*
 * Passes Unity EventSystem pointer-down, drag and pointer-up callbacks on this object to three
 * public delegate fields that other code assigns. The Trigger methods fire the same delegates from
 * code with a supplied event. Every call first checks its delegate for null, so an unassigned one
 * is skipped.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class ButtonPointerDown: MonoBehaviour, IPointerDownHandler, IDragHandler,IPointerUpHandler
{
 
    public delegate void PointEvent(PointerEventData eve);
    public PointEvent onPointDown,onDrag,onPointUp;
     
    public void OnDrag(PointerEventData eventData)
    {
        if(this.onDrag!=null)
        {
            this.onDrag(eventData);
        }
    }
    public void OnPointerUp(PointerEventData eventData)
    {
        if (this.onPointUp != null)
           {
               this.onPointUp(eventData);
           }
    }
    public void OnPointerDown(PointerEventData eventData)
    {
         if(this.onPointDown!=null)
         {
             this.onPointDown(eventData);
         }
    }
    
    /// <summary>
    /// Lets code raise the down callback directly, without the EventSystem calling OnPointerDown.
    /// </summary>
    public void TriggerPointerDown(PointerEventData eventData)
    {
		if(this.onPointDown!=null)
         {
             this.onPointDown(eventData);
         }
    }
	
	public void TriggerDrag(PointerEventData eventData)
	{
		if(this.onDrag!=null)
        {
            this.onDrag(eventData);
        }
	}
    
	public void TriggerPointerUp(PointerEventData eventData)
	{
		if (this.onPointUp != null)
           {
               this.onPointUp(eventData);
           }
	}
}
