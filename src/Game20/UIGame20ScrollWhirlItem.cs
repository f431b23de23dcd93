/*
 * A UI list item that drives two Images: the Image on its own object acts as the background, and
 * the Image on its first child acts as the icon. The sprite for each is read lazily and cached in
 * a private field. Hide and clear calls set a colour to fully transparent and keep the sprite.
 * Show and reveal calls set the colour back to white. Several methods do the same thing under
 * different names, so callers can use either one.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace Game20
{
	internal sealed class UIGame20ScrollWhirlItem : MonoBehaviour
	{
		/// <summary>
		/// The getter and setter work the same way as GetIconSprite and SetIconSprite.
		/// </summary>
		internal Sprite sprite
		{
			get
			{
				// GetChild(0) throws when the item has no children. The exception is logged and
				// the cached value is returned, which may be null.
				try
				{
					// Once the cache is non-null, the child Image is not read again, so later
					// changes made straight to that Image are not reflected here.
					if (this.iconSprite == null)
					{
						this.iconSprite = base.transform.GetChild(0).GetComponent<Image>().sprite;
					}
				}
				catch (Exception ex)
				{
					Debug.Log("error at " + base.name + " " + base.transform.parent.name + " " + ex.Message);
				}
				return this.iconSprite;
			}
			set
			{
				Image component = base.transform.GetChild(0).GetComponent<Image>();
				if (component != null)
				{
					// SetNativeSize resizes the rect to the sprite's pixel size, and the scale is
					// reset to one so that size is what appears on screen.
					if (value != null)
					{
						component.sprite = value;
						component.color = Color.white;
						component.SetNativeSize();
						component.gameObject.transform.localScale = Vector3.one;
					}
					else
					{
						// With null, the icon is made transparent and the cache is cleared, so the
						// next get reads the child Image again and finds null.
						component.color = new Color(0f, 0f, 0f, 0f);
						component.sprite = null;
					}
				}
				this.iconSprite = value;
			}
		}

		/// <summary>
		/// The cache is updated even when there is no Image, so GetBackgroundSprite still returns
		/// this sprite. ApplyBackgroundSprite does the same.
		/// </summary>
		internal void SetBackgroundSprite(Sprite a)
		{
			Image component = base.GetComponent<Image>();
			if (component != null)
			{
				component.sprite = a;
			}
			this.backgroundSprite = a;
		}

		internal Sprite GetBackgroundSprite()
		{
			try
			{
				// If there is no Image, reading its sprite throws, and the error is logged instead
				// of propagated.
				if (this.backgroundSprite == null)
				{
					this.backgroundSprite = base.GetComponent<Image>().sprite;
				}
			}
			catch (Exception ex)
			{
				Debug.LogError("get bg sprite error !" + ex.Message);
			}
			return this.backgroundSprite;
		}

		/// <summary>
		/// Only alpha changes, so the sprite stays in place and ShowAll brings it back.
		/// ClearBackground is identical.
		/// </summary>
		internal void HideBackground()
		{
			Image component = base.transform.GetComponent<Image>();
			if (component != null)
			{
				component.color = new Color(0f, 0f, 0f, 0f);
			}
		}

		internal void ClearBackground()
		{
			Image component = base.transform.GetComponent<Image>();
			if (component != null)
			{
				component.color = new Color(0f, 0f, 0f, 0f);
			}
		}

		internal Sprite GetIconSprite()
		{
			try
			{
				if (this.iconSprite == null)
				{
					this.iconSprite = base.transform.GetChild(0).GetComponent<Image>().sprite;
				}
			}
			catch (Exception ex)
			{
				Debug.Log("error at " + base.name + " " + base.transform.parent.name + " " + ex.Message);
			}
			return this.iconSprite;
		}

		internal void SetIconSprite(Sprite sdd)
		{
			Image component = base.transform.GetChild(0).GetComponent<Image>();
			if (component != null)
			{
				if (sdd != null)
				{
					component.sprite = sdd;
					component.color = Color.white;
					component.SetNativeSize();
					component.gameObject.transform.localScale = Vector3.one;
				}
				else
				{
					component.color = new Color(0f, 0f, 0f, 0f);
					component.sprite = null;
				}
			}
			this.iconSprite = sdd;
		}

		internal Sprite FetchBackgroundSprite()
		{
			try
			{
				if (this.backgroundSprite == null)
				{
					this.backgroundSprite = base.GetComponent<Image>().sprite;
				}
			}
			catch (Exception ex)
			{
				Debug.LogError("get bg sprite error !" + ex.Message);
			}
			return this.backgroundSprite;
		}

		public UIGame20ScrollWhirlItem()
		{
		}

		internal void ApplyBackgroundSprite(Sprite sde)
		{
			Image component = base.GetComponent<Image>();
			if (component != null)
			{
				component.sprite = sde;
			}
			this.backgroundSprite = sde;
		}

		/// <summary>
		/// The sprite is left unchanged. RevealIcon does the same.
		/// </summary>
		internal void ShowIcon()
		{
			Image component = base.transform.GetChild(0).GetComponent<Image>();
			if (component != null)
			{
				component.color = Color.white;
				component.gameObject.transform.localScale = Vector3.one;
			}
		}

		/// <summary>
		/// Same as HideIcon: the sprite is kept and only made invisible.
		/// </summary>
		internal void ClearIcon()
		{
			Image component = base.transform.GetChild(0).GetComponent<Image>();
			if (component != null)
			{
				component.color = new Color(0f, 0f, 0f, 0f);
			}
		}

		internal void HideIcon()
		{
			Image component = base.transform.GetChild(0).GetComponent<Image>();
			if (component != null)
			{
				component.color = new Color(0f, 0f, 0f, 0f);
			}
		}

		/// <summary>
		/// Only colour is restored here, not scale. RevealAll is identical.
		/// </summary>
		internal void ShowAll()
		{
			Image component = base.transform.GetChild(0).GetComponent<Image>();
			if (component != null)
			{
				component.color = Color.white;
			}
			component = base.transform.GetComponent<Image>();
			if (component != null)
			{
				component.color = Color.white;
			}
		}

		internal void RevealAll()
		{
			Image component = base.transform.GetChild(0).GetComponent<Image>();
			if (component != null)
			{
				component.color = Color.white;
			}
			component = base.transform.GetComponent<Image>();
			if (component != null)
			{
				component.color = Color.white;
			}
		}

		internal void RevealIcon()
		{
			Image component = base.transform.GetChild(0).GetComponent<Image>();
			if (component != null)
			{
				component.color = Color.white;
				component.gameObject.transform.localScale = Vector3.one;
			}
		}

		/// <summary>
		/// Cached sprites, filled either by the setters or on first read.
		/// </summary>
		private Sprite iconSprite;

		private Sprite backgroundSprite;
	}
}
