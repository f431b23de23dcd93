using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Click listener added to any object: Get finds or adds it, onClick hears each click with the
/// object and the pointer's data.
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
