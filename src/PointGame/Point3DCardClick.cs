/*
 * Turns pointer clicks on this object into a DoubleClicked event when two clicks arrive within
 * doubleClickInterval seconds of Time.time. lastClickTime holds -1 while no first click is
 * pending, and every enable or disable call clears it.
 */
using System;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.EventSystems;

namespace PointGame
{
	internal sealed class Point3DCardClick : MonoBehaviour, IPointerClickHandler, IEventSystemHandler
	{
		internal Action DoubleClicked;

		/// <summary>
		/// Example: a first click at 5.0 and a second at 5.15 differ by 0.15, which is at most 0.2,
		/// so the event fires. A second click at 5.3 instead becomes the new first click.
		/// </summary>
		private float doubleClickInterval = 0.2f;

		private float lastClickTime = -1f;

		private bool clickEnabled;

		public void OnPointerClick(PointerEventData eventData)
		{
			if (!clickEnabled)
			{
				return;
			}
			if (lastClickTime == -1f)
			{
				lastClickTime = Time.time;
			}
			else if (Time.time - lastClickTime <= doubleClickInterval)
			{
				RaiseDoubleClick();
				// Clearing the stored time makes a third quick click start a new pair instead of
				// firing again.
				lastClickTime = -1f;
			}
			else
			{
				lastClickTime = Time.time;
			}
		}

		public void HandlePointerClick(PointerEventData eventData)
		{
			if (!clickEnabled)
			{
				return;
			}
			if (lastClickTime == -1f)
			{
				lastClickTime = Time.time;
			}
			else if (Time.time - lastClickTime <= doubleClickInterval)
			{
				RaiseDoubleClick();
				lastClickTime = -1f;
			}
			else
			{
				lastClickTime = Time.time;
			}
		}

		private void RaiseDoubleClick()
		{
			if (this.DoubleClicked != null)
			{
				this.DoubleClicked();
			}
		}

		private void InvokeDoubleClick()
		{
			if (this.DoubleClicked != null)
			{
				this.DoubleClicked();
			}
		}

		internal void EnableClick()
		{
			clickEnabled = true;
			// Clearing the time stops a click made before this call from pairing with one made
			// after it.
			lastClickTime = -1f;
		}

		internal void DisableClick()
		{
			clickEnabled = false;
			lastClickTime = -1f;
		}

		internal void Deactivate()
		{
			clickEnabled = false;
			lastClickTime = -1f;
		}

		internal void Activate()
		{
			clickEnabled = true;
			lastClickTime = -1f;
		}
	}
}
