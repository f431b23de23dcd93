// Part of the Unity stand-in: the UI base behaviour and the drawn elements (Text, Image, RawImage); nothing is drawn.
using System;
using System.Text.RegularExpressions;

namespace UnityEngine.EventSystems
{
	public abstract class UIBehaviour : MonoBehaviour
	{
		public virtual bool IsActive() { return isActiveAndEnabled; }
	}
}

namespace UnityEngine.UI
{
	public abstract class Graphic : EventSystems.UIBehaviour
	{
		[SerializeField] Color m_Color = Color.white;

		public virtual Color color { get { return m_Color; } set { m_Color = value; } }

		public RectTransform rectTransform { get { return transform as RectTransform; } }
	}

	public abstract class MaskableGraphic : Graphic { }

	public class Text : MaskableGraphic
	{
		[SerializeField] string m_Text = "";
		[SerializeField] int m_FontSize = 14;

		public virtual string text { get { return m_Text; } set { m_Text = value ?? ""; } }
		public int fontSize { get { return m_FontSize; } set { m_FontSize = value; } }
		public TextAnchor alignment { get { return m_Alignment; } set { m_Alignment = value; } }
		public VerticalWrapMode verticalOverflow { get { return m_VerticalOverflow; } set { m_VerticalOverflow = value; } }
		public bool resizeTextForBestFit { get { return m_BestFit; } set { m_BestFit = value; } }
		[SerializeField] TextAnchor m_Alignment;
		[SerializeField] VerticalWrapMode m_VerticalOverflow;
		[SerializeField] bool m_BestFit;

		// Layout figures computed plainly from the text: a wide (CJK, Hangul) character takes the font size,
		// any other half of it; a line is the font size high. Rich-text tags take no room.
		static readonly Regex Tags = new Regex("</?(b|i|color|size)(=[^>]*)?>");

		string[] Lines() { return Tags.Replace(m_Text, "").Split('\n'); }

		float Width(string line)
		{
			float w = 0f;
			foreach (char c in line) w += c >= '\u1100' ? m_FontSize : m_FontSize * 0.5f;
			return w;
		}

		public virtual float preferredWidth
		{
			get
			{
				float w = 0f;
				foreach (string line in Lines()) w = Math.Max(w, Width(line));
				return w;
			}
		}

		// Lines wider than the text's rect wrap onto further lines.
		public virtual float preferredHeight
		{
			get
			{
				float box = rectTransform != null ? rectTransform.rect.width : 0f;
				int count = 0;
				foreach (string line in Lines())
				{
					float w = Width(line);
					count += box > 0f && w > box ? (int)Math.Ceiling(w / box) : 1;
				}
				return count * m_FontSize;
			}
		}
	}

	public class Image : MaskableGraphic
	{
		public enum Type { Simple, Sliced, Tiled, Filled }

		[SerializeField] Sprite m_Sprite;
		[SerializeField] Type m_Type;
		[SerializeField] float m_FillAmount = 1f;

		public Sprite sprite { get { return m_Sprite; } set { m_Sprite = value; } }
		public Type type { get { return m_Type; } set { m_Type = value; } }
		public float fillAmount { get { return m_FillAmount; } set { m_FillAmount = Mathf.Clamp01(value); } }

		// Art is blank: a placeholder sprite has no native size, so the rect keeps its size.
		public virtual void SetNativeSize() { }
	}

	public class RawImage : MaskableGraphic
	{
		[SerializeField] Texture m_Texture;

		public Texture texture { get { return m_Texture; } set { m_Texture = value; } }
	}
}
