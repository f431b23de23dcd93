using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// A slot's spin button as the finger works it: a tap, or a hold of GameConst.LongPressTime
/// seconds (one hold fires once, and its release is no tap).
/// </summary>
internal abstract class SpinPressButton : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
	private float _pressTime = -1f;
	private bool _held;

	protected abstract bool CanPress();
	protected abstract void OnTap();
	protected abstract void OnHold();

	public void OnPointerDown(PointerEventData eventData)
	{
		if (CanPress())
		{
			_pressTime = Time.time;
			_held = false;
		}
	}

	public void OnPointerUp(PointerEventData eventData)
	{
		bool tap = _pressTime >= 0f && !_held;
		_pressTime = -1f;
		if (tap)
		{
			OnTap();
		}
	}

	protected virtual void Update()
	{
		if (_pressTime >= 0f && !_held && Time.time - _pressTime >= GameConst.LongPressTime)
		{
			_held = true;
			OnHold();
		}
	}
}
