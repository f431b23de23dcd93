using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Hands the clicks on its object to onClick, with the object clicked; Get adds it to an object
/// that lacks it.
/// </summary>
public class EventTriggerListener : MonoBehaviour, IPointerClickHandler
{
	public delegate void VoidDelegate(GameObject go, PointerEventData eventData);

	public VoidDelegate onClick;

	public static EventTriggerListener Get(GameObject go)
	{
		EventTriggerListener listener = go.GetComponent<EventTriggerListener>();
		if (listener == null)
		{
			listener = go.AddComponent<EventTriggerListener>();
		}
		return listener;
	}

	public void OnPointerClick(PointerEventData eventData)
	{
		if (onClick != null)
		{
			onClick(gameObject, eventData);
		}
	}
}
