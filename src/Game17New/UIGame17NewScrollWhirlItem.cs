/*
 * Wraps a scroll item built from a background Image on this object and a foreground Image on its
 * first child. Setters write a sprite into the matching Image and cache it in a field. Getters
 * return the cached sprite and read it from the Image only while the cache is null. A null
 * foreground hides the child by making it fully transparent and clearing its sprite; a non-null
 * one restores white, native size and unit scale. Several methods hide or show the child through
 * its color alone and leave the cached sprite unchanged.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Game17New
{
    internal class UIGame17NewScrollWhirlItem : MonoBehaviour
    {
        /// <summary>
        /// Cache that can drift from the child Image if other code changes the Image's sprite
        /// directly.
        /// </summary>
        private Sprite m_ForegroundSprite;
        private Sprite m_BackgroundSprite;

        /// <summary>
        /// Transparent black hides the child but keeps its sprite and the cached field, so
        /// ShowChildImage can reveal it again.
        /// </summary>
        internal void ClearChildColor()
        {
            Image component = this.transform.GetChild(0).GetComponent<Image>();
            if (!((Object) component != (Object) null))
                return;
            component.color = new Color(0.0f, 0.0f, 0.0f, 0.0f);
        }

        /// <summary>
        /// Same behaviour as GetForegroundSprite and SetForegroundSprite. GetChild(0) throws when
        /// the item has no child; only the getter catches that.
        /// </summary>
        internal Sprite sprite
        {
            get
            {
                try
                {
                    // Unity's overloaded null check also treats a destroyed sprite as null, so the
                    // sprite is read from the Image again.
                    if ((Object) this.m_ForegroundSprite == (Object) null)
                        this.m_ForegroundSprite = this.transform.GetChild(0).GetComponent<Image>().sprite;
                }
                catch (System.Exception ex)
                {
                    // After a failure the cached value is returned, which is null when nothing was
                    // cached yet.
                    Debug.Log("error at " + this.name + " " + this.transform.parent.name + " " + ex.Message);
                }

                return this.m_ForegroundSprite;
            }
            set
            {
                Image component = this.transform.GetChild(0).GetComponent<Image>();
                if ((Object) component != (Object) null)
                {
                    if ((Object) value != (Object) null)
                    {
                        component.sprite = value;
                        component.color = Color.white;
                        // SetNativeSize sizes the rect to the sprite's pixels, and the scale reset
                        // to one keeps that size on screen.
                        component.SetNativeSize();
                        ((Component) component).gameObject.transform.localScale = Vector3.one;
                    }
                    else
                    {
                        component.color = new Color(0.0f, 0.0f, 0.0f, 0.0f);
                        component.sprite = (Sprite) null;
                    }
                }

                // The cache is set even when the child has no Image, so the getter returns this
                // value although nothing shows it.
                this.m_ForegroundSprite = value;
            }
        }

        /// <summary>
        /// Undoes ClearChildColor or FadeChildColor by restoring white, without changing the
        /// sprite.
        /// </summary>
        internal void ShowChildImage()
        {
            Image component = this.transform.GetChild(0).GetComponent<Image>();
            if ((Object) component != (Object) null)
            {
                component.color = Color.white;
                ((Component) component).gameObject.transform.localScale = Vector3.one;
            }
        }

        /// <summary>
        /// The cache is updated even without an Image, so GetBackgroundSprite returns this sprite
        /// either way.
        /// </summary>
        internal void SetBackground(Sprite backgroundSprite)
        {
            Image component = this.GetComponent<Image>();
            if ((Object) component != (Object) null)
                component.sprite = backgroundSprite;
            this.m_BackgroundSprite = backgroundSprite;
        }

        /// <summary>
        /// Does the same as ShowChildImage: white color and unit scale.
        /// </summary>
        internal void ResetChildScale()
        {
            Image component = this.transform.GetChild(0).GetComponent<Image>();
            if ((Object) component != (Object) null)
            {
                component.color = Color.white;
                ((Component) component).gameObject.transform.localScale = Vector3.one;
            }
        }

        /// <summary>
        /// With no Image on this object, reading .sprite throws; the exception is logged as an
        /// error and null is returned.
        /// </summary>
        internal Sprite GetBackgroundSprite()
        {
            try
            {
                if ((Object) this.m_BackgroundSprite == (Object) null)
                    this.m_BackgroundSprite = this.GetComponent<Image>().sprite;
            }
            catch (System.Exception ex)
            {
                Debug.LogError("get bg sprite error !" + ex.Message);
            }

            return this.m_BackgroundSprite;
        }

        /// <summary>
        /// Identical to SetBackground.
        /// </summary>
        internal void SetBackgroundDirect(Sprite backgroundSprite)
        {
            Image component = this.GetComponent<Image>();
            if ((Object) component != (Object) null)
                component.sprite = backgroundSprite;
            this.m_BackgroundSprite = backgroundSprite;
        }

        /// <summary>
        /// For example, passing null turns the child invisible and caches null, so the next
        /// GetForegroundSprite reads the now-empty Image again and gets null.
        /// </summary>
        internal void SetForegroundSprite(Sprite foregroundSprite)
        {
            Image component = this.transform.GetChild(0).GetComponent<Image>();
            if ((Object) component != (Object) null)
            {
                if ((Object) foregroundSprite != (Object) null)
                {
                    component.sprite = foregroundSprite;
                    component.color = Color.white;
                    component.SetNativeSize();
                    ((Component) component).gameObject.transform.localScale = Vector3.one;
                }
                else
                {
                    component.color = new Color(0.0f, 0.0f, 0.0f, 0.0f);
                    component.sprite = (Sprite) null;
                }
            }

            this.m_ForegroundSprite = foregroundSprite;
        }

        /// <summary>
        /// Same instant transparency as ClearChildColor; no fade over time happens here.
        /// </summary>
        internal void FadeChildColor()
        {
            Image component = this.transform.GetChild(0).GetComponent<Image>();
            if (!((Object) component != (Object) null))
                return;
            component.color = new Color(0.0f, 0.0f, 0.0f, 0.0f);
        }

        /// <summary>
        /// Lazy read: the child Image is consulted only while the cache is null.
        /// </summary>
        internal Sprite GetForegroundSprite()
        {
            try
            {
                if ((Object) this.m_ForegroundSprite == (Object) null)
                    this.m_ForegroundSprite = this.transform.GetChild(0).GetComponent<Image>().sprite;
            }
            catch (System.Exception ex)
            {
                Debug.Log("error at " + this.name + " " + this.transform.parent.name + " " + ex.Message);
            }

            return this.m_ForegroundSprite;
        }

        /// <summary>
        /// Identical to GetBackgroundSprite.
        /// </summary>
        internal Sprite GetBackgroundSpriteAlt()
        {
            try
            {
                if ((Object) this.m_BackgroundSprite == (Object) null)
                    this.m_BackgroundSprite = this.GetComponent<Image>().sprite;
            }
            catch (System.Exception ex)
            {
                Debug.LogError("get bg sprite error !" + ex.Message);
            }

            return this.m_BackgroundSprite;
        }
    }
}
