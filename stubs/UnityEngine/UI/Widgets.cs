// Part of the Unity stand-in: the value widgets (InputField, Dropdown, Slider, Scrollbar, ScrollRect); values are stored and their events raised.
using System;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
	public class InputField : Selectable
	{
		[Serializable]
		public class OnChangeEvent : UnityEvent<string> { }
		[Serializable]
		public class SubmitEvent : UnityEvent<string> { }

		[SerializeField] string m_Text = "";
		[SerializeField] bool m_ReadOnly;
		[SerializeField] OnChangeEvent m_OnValueChanged = new OnChangeEvent();
		[SerializeField] SubmitEvent m_OnEndEdit = new SubmitEvent();

		// Setting a new text raises onValueChanged at once.
		public string text
		{
			get { return m_Text; }
			set
			{
				value ??= "";
				if (m_Text == value) return;
				m_Text = value;
				m_OnValueChanged.Invoke(m_Text);
			}
		}

		public bool readOnly { get { return m_ReadOnly; } set { m_ReadOnly = value; } }
		// No keyboard: the field never holds the focus.
		public bool isFocused { get { return false; } }
		public OnChangeEvent onValueChanged { get { return m_OnValueChanged; } set { m_OnValueChanged = value; } }
		public SubmitEvent onEndEdit { get { return m_OnEndEdit; } set { m_OnEndEdit = value; } }
	}

	public class Dropdown : Selectable
	{
		[Serializable]
		public class OptionData
		{
			[SerializeField] string m_Text;

			public OptionData() { }
			public OptionData(string text) { m_Text = text; }

			public string text { get { return m_Text; } set { m_Text = value; } }
		}

		[Serializable]
		public class DropdownEvent : UnityEvent<int> { }

		[SerializeField] List<OptionData> m_Options = new List<OptionData>();
		[SerializeField] int m_Value;
		[SerializeField] DropdownEvent m_OnValueChanged = new DropdownEvent();

		public List<OptionData> options { get { return m_Options; } set { m_Options = value; } }
		public DropdownEvent onValueChanged { get { return m_OnValueChanged; } set { m_OnValueChanged = value; } }

		// A new value is held to the options there are (when there are any) and raises onValueChanged.
		public int value
		{
			get { return m_Value; }
			set
			{
				if (m_Options.Count > 0) value = Mathf.Clamp(value, 0, m_Options.Count - 1);
				if (m_Value == value) return;
				m_Value = value;
				m_OnValueChanged.Invoke(m_Value);
			}
		}

		public void AddOptions(List<string> texts)
		{
			foreach (string t in texts) m_Options.Add(new OptionData(t));
		}

		public void ClearOptions()
		{
			m_Options.Clear();
			m_Value = 0;
		}
	}

	public class Slider : Selectable
	{
		[SerializeField] float m_Value;

		public float value { get { return m_Value; } set { m_Value = Mathf.Clamp01(value); } }
	}

	public class Scrollbar : Selectable, IDragHandler
	{
		[Serializable]
		public class ScrollEvent : UnityEvent<float> { }

		[SerializeField] float m_Value;
		[SerializeField] ScrollEvent m_OnValueChanged = new ScrollEvent();

		public ScrollEvent onValueChanged { get { return m_OnValueChanged; } set { m_OnValueChanged = value; } }

		// Held to 0..1; a new value raises onValueChanged at once.
		public float value
		{
			get { return m_Value; }
			set
			{
				value = Mathf.Clamp01(value);
				if (m_Value == value) return;
				m_Value = value;
				m_OnValueChanged.Invoke(m_Value);
			}
		}

		// The handle follows the pointer along the bar, left to right.
		public virtual void OnDrag(PointerEventData eventData)
		{
			if (!Pressable()) return;
			RectTransform rt = transform as RectTransform;
			float width = rt.rect.width;
			if (width > 0f) value = (eventData.position.x - rt.position.x) / width + 0.5f;
		}
	}

	public class ScrollRect : UIBehaviour
	{
		[Serializable]
		public class ScrollRectEvent : UnityEvent<Vector2> { }

		[SerializeField] RectTransform m_Content;
		[SerializeField] bool m_Horizontal = true;
		[SerializeField] bool m_Vertical = true;
		[SerializeField] Vector2 m_Position;
		[SerializeField] ScrollRectEvent m_OnValueChanged = new ScrollRectEvent();

		// The content set, else the Viewport/Content child of a default scroll view.
		public RectTransform content
		{
			get { return m_Content != null ? m_Content : m_Content = transform.Find("Viewport/Content") as RectTransform; }
			set { m_Content = value; }
		}

		public bool horizontal { get { return m_Horizontal; } set { m_Horizontal = value; } }
		public bool vertical { get { return m_Vertical; } set { m_Vertical = value; } }
		public ScrollRectEvent onValueChanged { get { return m_OnValueChanged; } set { m_OnValueChanged = value; } }

		// The position is stored as set (a reel may run past 0..1); a change raises onValueChanged.
		public Vector2 normalizedPosition
		{
			get { return m_Position; }
			set
			{
				if (m_Position == value) return;
				m_Position = value;
				m_OnValueChanged.Invoke(m_Position);
			}
		}

		public float horizontalNormalizedPosition
		{
			get { return m_Position.x; }
			set { normalizedPosition = new Vector2(value, m_Position.y); }
		}

		public float verticalNormalizedPosition
		{
			get { return m_Position.y; }
			set { normalizedPosition = new Vector2(m_Position.x, value); }
		}
	}
}
