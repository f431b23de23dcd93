/*
 * Draws a number as a row of sprite images, one character per Image slot, where the digit k picks
 * the sprite at index k. There are two layouts. The right-aligned one fills slots from the last
 * one backwards, hides unused leading slots and toggles two comma objects by length. The
 * fixed-width one zero-pads on the left and leaves slot visibility and commas as they are. The
 * text property and SetText store the string after the right-aligned draw, and the getters only
 * return it; the other setters draw without storing anything.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Evrolia
{
    internal class UIGame17ImageNumberText : MonoBehaviour
    {
        /// <summary>
        /// Digit slots in left-to-right display order; index 0 holds the leftmost character in both
        /// layouts.
        /// </summary>
        [SerializeField]
        private UnityEngine.UI.Image[] m_TextImgChilds;

        /// <summary>
        /// Indexed by digit value; a character whose value falls outside this array leaves its
        /// slot's sprite unchanged.
        /// </summary>
        [SerializeField]
        private UnityEngine.Sprite[] m_TextImageSpts;

        [SerializeField]
        private GameObject m_CommaLeftGo;

        [SerializeField]
        private GameObject m_CommaRightGo;

        private string _text = string.Empty;
        internal string text
        {
            get
            {
                return _text;
            }
            // The draw runs first, and the value is stored even when it is null or empty, in which
            // case the images keep their previous digits.
            set
            {
                SetImgNumberText(value);
                _text = value;
            }
        }

        internal string GetText()
        {
            return _text;
        }

        internal string GetTextValue()
        {
            return _text;
        }

        internal string GetCurrentText()
        {
            return _text;
        }

        internal void SetText(string value)
        {
            SetImgNumberText(value);
            _text = value;
        }

        /// <summary>
        /// Same right-aligned draw as SetImgNumberText(string), but it does not update the stored
        /// text.
        /// </summary>
        internal void SetNumberText(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return;
            }

            if (null == m_TextImgChilds || null == m_TextImageSpts)
            {
                return;
            }

            // A negative value becomes empty, so the loop below hides every slot.
            if (value.StartsWith("-"))
            {
                value = string.Empty;
            }

            string n = value.ToString();
            int count = m_TextImgChilds.Length;
            int prob = n.Length;

            // The right comma shows from four characters and the left from seven: "12345" shows
            // only the right one and "1234567" shows both.
            if (null != m_CommaLeftGo)
                m_CommaLeftGo.SetActive(value.Length >= 7);
            if (null != m_CommaRightGo)
                m_CommaRightGo.SetActive(value.Length >= 4);

            // Walks slots right to left while prob counts the characters still to place. For
            // example, "42" on four slots puts 2 in slot 3 and 4 in slot 2, and hides slots 1 and
            // 0. With more characters than slots, only the rightmost ones are drawn.
            for (int i = count - 1; 0 <= i; --i)
            {
                if (0 >= prob)
                {
                    m_TextImgChilds[i].gameObject.SetActive(false);
                    continue;
                }

                m_TextImgChilds[i].gameObject.SetActive(true);

                // Subtracting '0' turns a digit character into its value; a non-digit usually
                // lands outside the sprite array, so the slot stays active with its old sprite.
                int t = n[prob - 1] - '0';
                if (0 <= t && t < m_TextImageSpts.Length)
                {
                    m_TextImgChilds[i].sprite = m_TextImageSpts[t];
                }

                prob--;
            }
        }

        /// <summary>
        /// Negative numbers are ignored and leave the display unchanged; others are drawn
        /// fixed-width.
        /// </summary>
        internal void SetImgNumberText(long a)
        {
            if (null == m_TextImgChilds || null == m_TextImageSpts)
            {
                return;
            }

            if (a < 0)
            {
                return;
            }

            string temp = a.ToString();
            SetImgNumberTextFixed(temp);
        }

        internal void SetNumber(long value)
        {
            if (null == m_TextImgChilds || null == m_TextImageSpts)
            {
                return;
            }

            if (value < 0)
            {
                return;
            }

            string temp = value.ToString();
            SetImgNumberTextFixed(temp);
        }

        internal void SetImgNumberTextFixed(string a)
        {
            if (null == m_TextImgChilds || null == m_TextImageSpts)
            {
                return;
            }

            if (string.IsNullOrEmpty(a))
            {
                return;
            }

            // A minus sign turns the input empty, so the padding below then draws all zeros.
            if (a.StartsWith("-"))
            {
                a = string.Empty;
            }

            int count = m_TextImgChilds.Length;
            // Zero-pads to the slot count, so "42" on five slots becomes "00042"; PadLeft never
            // shortens, so longer input shows only its leftmost characters.
            a = a.PadLeft(count, '0');
            for (int i = 0; i < count; ++i)
            {
                int temp = a[i] - '0';
                if (0 <= temp && temp < m_TextImageSpts.Length)
                {
                    m_TextImgChilds[i].sprite = m_TextImageSpts[temp];
                }
            }
        }

        /// <summary>
        /// Right-aligned draw used by the text property and SetText; unlike the fixed-width
        /// methods, it hides leading slots and toggles the commas.
        /// </summary>
        internal void SetImgNumberText(string a)
        {
            if (string.IsNullOrEmpty(a))
            {
                return;
            }

            if (null == m_TextImgChilds || null == m_TextImageSpts)
            {
                return;
            }

            if (a.StartsWith("-"))
            {
                a = string.Empty;
            }

            string n = a.ToString();
            int count = m_TextImgChilds.Length;
            int prob = n.Length;

            if (null != m_CommaLeftGo)
                m_CommaLeftGo.SetActive(a.Length >= 7);
            if (null != m_CommaRightGo)
                m_CommaRightGo.SetActive(a.Length >= 4);

            for (int i = count - 1; 0 <= i; --i)
            {
                if (0 >= prob)
                {
                    m_TextImgChilds[i].gameObject.SetActive(false);
                    continue;
                }

                m_TextImgChilds[i].gameObject.SetActive(true);

                int temp = n[prob - 1] - '0';
                if (0 <= temp && temp < m_TextImageSpts.Length)
                {
                    m_TextImgChilds[i].sprite = m_TextImageSpts[temp];
                }

                prob--;
            }
        }

        /// <summary>
        /// Both numbered variants only forward to the fixed-width draw.
        /// </summary>
        internal void SetImgNumberText2(string a)
        {
            SetImgNumberTextFixed(a);
        }

        internal void SetImgNumberText3(string a)
        {
            SetImgNumberTextFixed(a);
        }

        /// <summary>
        /// Repeats the fixed-width draw with zero-padding, leaving slot visibility and commas
        /// untouched.
        /// </summary>
        internal void SetSpace(string text)
        {
            if (null == m_TextImgChilds || null == m_TextImageSpts)
            {
                return;
            }

            if (string.IsNullOrEmpty(text))
            {
                return;
            }

            if (text.StartsWith("-"))
            {
                text = string.Empty;
            }

            int count = m_TextImgChilds.Length;
            text = text.PadLeft(count, '0');
            for (int i = 0; i < count; ++i)
            {
                int temp = text[i] - '0';
                if (0 <= temp && temp < m_TextImageSpts.Length)
                {
                    m_TextImgChilds[i].sprite = m_TextImageSpts[temp];
                }
            }
        }
    }
}
