// Part of the Unity stand-in: the clickable widgets (Selectable, Button, Toggle, ToggleGroup).
using System;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
	[Serializable]
	public struct ColorBlock
	{
		[SerializeField] Color m_NormalColor;

		public Color normalColor { get { return m_NormalColor; } set { m_NormalColor = value; } }
	}

	public class Selectable : UIBehaviour
	{
		[SerializeField] bool m_Interactable = true;
		[SerializeField] ColorBlock m_Colors = new ColorBlock { normalColor = Color.white };

		public bool interactable { get { return m_Interactable; } set { m_Interactable = value; } }
		public ColorBlock colors { get { return m_Colors; } set { m_Colors = value; } }

		public virtual bool IsInteractable() { return m_Interactable; }

		// A press reaches a widget only while it is active, enabled and interactable.
		protected bool Pressable() { return IsActive() && IsInteractable(); }
	}

	public class Button : Selectable, IPointerClickHandler
	{
		[Serializable]
		public class ButtonClickedEvent : UnityEvent { }

		[SerializeField] ButtonClickedEvent m_OnClick = new ButtonClickedEvent();

		public ButtonClickedEvent onClick { get { return m_OnClick; } set { m_OnClick = value; } }

		public virtual void OnPointerClick(PointerEventData eventData)
		{
			if (Pressable()) m_OnClick.Invoke();
		}
	}

	public class Toggle : Selectable, IPointerClickHandler
	{
		[Serializable]
		public class ToggleEvent : UnityEvent<bool> { }

		[SerializeField] bool m_IsOn;
		[SerializeField] ToggleGroup m_Group;
		public ToggleEvent onValueChanged = new ToggleEvent();

		public ToggleGroup group
		{
			get { return m_Group; }
			set
			{
				if (m_Group != null) m_Group.Members.Remove(this);
				m_Group = value;
				Join();
			}
		}

		void Join()
		{
			if (m_Group != null && !m_Group.Members.Contains(this)) m_Group.Members.Add(this);
		}

		// A copy made by Instantiate joins its group's copy here.
		protected virtual void OnEnable() { Join(); }

		// Turning a toggle on turns the others of its group off (their events first), then raises its own event.
		public bool isOn
		{
			get { return m_IsOn; }
			set
			{
				if (m_IsOn == value) return;
				m_IsOn = value;
				if (value && m_Group != null)
					foreach (Toggle other in m_Group.Members.ToArray())
						if (other != this && other != null) other.isOn = false;
				onValueChanged.Invoke(m_IsOn);
			}
		}

		public virtual void OnPointerClick(PointerEventData eventData)
		{
			if (Pressable()) isOn = !isOn;
		}
	}

	public class ToggleGroup : UIBehaviour
	{
		[NonSerialized] List<Toggle> members;

		internal List<Toggle> Members { get { return members ??= new List<Toggle>(); } }

		public IEnumerable<Toggle> ActiveToggles() { return Members.FindAll(t => t != null && t.isOn); }
	}
}
