// Part of the Unity stand-in: UnityEngine.EventSystems, the pointer events that the example's input hands to the scripts.
namespace UnityEngine.EventSystems
{
	/// <summary>
	/// Unlike Unity's, this EventSystem runs no input module or raycast; only current is kept.
	/// </summary>
	public class EventSystem : UIBehaviour
	{
		public static EventSystem current { get; set; }
	}

	public class BaseEventData
	{
		/// <summary>
		/// The event system argument is dropped here; Unity stores it.
		/// </summary>
		public BaseEventData(EventSystem eventSystem) { }
	}

	public struct RaycastResult
	{
		public GameObject gameObject { get; set; }
	}

	public class PointerEventData : BaseEventData
	{
		public PointerEventData(EventSystem eventSystem) : base(eventSystem) { }

		public Vector2 position { get; set; }
		public Vector2 delta { get; set; }
		public Vector2 pressPosition { get; set; }
		public Vector2 scrollDelta { get; set; }
		public GameObject pointerEnter { get; set; }
		public GameObject pointerPress { get; set; }
		public GameObject pointerDrag { get; set; }
		public RaycastResult pointerCurrentRaycast { get; set; }
		// Overlay canvases: no camera sees the pointer.
		public Camera enterEventCamera { get { return null; } }
	}

	public interface IEventSystemHandler { }
	public interface IPointerEnterHandler : IEventSystemHandler { void OnPointerEnter(PointerEventData eventData); }
	public interface IPointerDownHandler : IEventSystemHandler { void OnPointerDown(PointerEventData eventData); }
	public interface IPointerUpHandler : IEventSystemHandler { void OnPointerUp(PointerEventData eventData); }
	public interface IPointerClickHandler : IEventSystemHandler { void OnPointerClick(PointerEventData eventData); }
	public interface IBeginDragHandler : IEventSystemHandler { void OnBeginDrag(PointerEventData eventData); }
	public interface IDragHandler : IEventSystemHandler { void OnDrag(PointerEventData eventData); }
	public interface IEndDragHandler : IEventSystemHandler { void OnEndDrag(PointerEventData eventData); }
}
