/*
 * Draws a non-negative number as a row of Image slots, each given the digit sprite whose index
 * equals that digit's value, plus two optional comma objects switched by digit count. The padded
 * path (SetDigits and the methods and setter that call it) left-pads with zeros so every slot
 * shows a digit. The comma path (SetDigitsWithComma, ApplyDigitsWithComma, SetText, text)
 * right-aligns the digits and hides unused leading slots. Only SetText and the text setter store
 * the string that GetText, GetTextValue and both getters return.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Game17New
{
    /// <summary>
    /// 通用数字 image
    /// 文字用 image 模拟
    /// 带逗號
    /// </summary>
    internal sealed class UIGame17NewImageNumberText : MonoBehaviour
    {
        /// <summary>
        /// Slots in left-to-right order: the padded path writes slot i from character i, and the
        /// comma path fills from the last slot backwards.
        /// </summary>
        [SerializeField]
        private Image[] m_TextImgChilds;
        /// <summary>
        /// Indexed by digit value; a character whose value minus '0' falls outside this array
        /// leaves its slot's sprite unchanged.
        /// </summary>
        [SerializeField]
        private Sprite[] m_TextImageSpts;
        /// <summary>
        /// Active on the comma path once the input has 7 or more characters.
        /// </summary>
        [SerializeField]
        private GameObject m_CommaLeftGo;
        /// <summary>
        /// Active on the comma path once the input has 4 or more characters.
        /// </summary>
        [SerializeField]
        private GameObject m_CommaRightGo;


        #region (不使用數字)
        /// <summary>
        /// Example with 5 slots: "42" pads to "00042", so slots 0-2 get sprite 0, slot 3 sprite 4
        /// and slot 4 sprite 2. A longer string is not trimmed, so only its leftmost characters are
        /// drawn.
        /// </summary>
        internal void SetDigits(string value)
        {
            if (m_TextImgChilds == null || m_TextImageSpts == null)
            {
                return;
            }

            if (string.IsNullOrEmpty(value))
            {
                return;
            }

            // The emptied string is then padded to all zeros.
            if (value.StartsWith("-"))
            {
                value = string.Empty;
            }

            int iImgCount = m_TextImgChilds.Length;
            value = value.PadLeft(iImgCount, '0');

            for (int i = 0; i < iImgCount; ++i)
            {
                // '7' - '0' gives 7; a comma gives a negative index and is skipped.
                int idx = value[i] - '0';

                if (0 <= idx && idx < m_TextImageSpts.Length)
                {
                    m_TextImgChilds[i].sprite = m_TextImageSpts[idx];
                }
            }
        }

        internal void ApplyDigits(string value)
        {
            SetDigits(value);
        }

        /// <summary>
        /// Negative values return early and leave the previous display as it is.
        /// </summary>
        internal void SetNumberValue(long value)
        {
            if (m_TextImgChilds == null || m_TextImageSpts == null)
            {
                return;
            }

            if (value < 0)
            {
                return;
            }

            string str = value.ToString();
            SetDigits(str);
        }

        internal void SetDigitsPadded(string value)
        {
            if (m_TextImgChilds == null || m_TextImageSpts == null)
            {
                return;
            }

            if (string.IsNullOrEmpty(value))
            {
                return;
            }

            if (value.StartsWith("-"))
            {
                value = string.Empty;
            }

            int iImgCount = m_TextImgChilds.Length;
            value = value.PadLeft(iImgCount, '0');

            for (int i = 0; i < iImgCount; ++i)
            {
                int idx = value[i] - '0';

                if (0 <= idx && idx < m_TextImageSpts.Length)
                {
                    m_TextImgChilds[i].sprite = m_TextImageSpts[idx];
                }
            }
        }

        /// <summary>
        /// The setter draws without storing the value, so the getter still returns what SetText or
        /// text last stored.
        /// </summary>
        internal string paddedText
        {
            get
            {
                return _text;
            }
            set
            {
                SetDigits(value);
            }
        }

        private string _text = string.Empty;
        #endregion

        #region (使用數字+逗號)

        internal void SetNumber(long value)
        {
            if (m_TextImgChilds == null || m_TextImageSpts == null)
            {
                return;
            }

            if (value < 0)
            {
                return;
            }

            string str = value.ToString();
            SetDigits(str);
        }

        /// <summary>
        /// Consumes characters from the end of the string while walking slots right to left, then
        /// deactivates the slots left over. Example with 6 slots and "1234": slots 5 to 2 show 4,
        /// 3, 2, 1, slots 1 and 0 are hidden, and only the right comma is active. If there are more
        /// characters than slots, only the rightmost ones are drawn.
        /// </summary>
        internal void SetDigitsWithComma(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return;
            }

            if (m_TextImgChilds == null || m_TextImageSpts == null)
            {
                return;
            }

            // The emptied string hides every slot and both commas.
            if (value.StartsWith("-"))
            {
                value = string.Empty;
            }

            string str = value.ToString();

            int imgCount = m_TextImgChilds.Length;
            int jkCount = str.Length;

            if (m_CommaLeftGo != null)
            {
                m_CommaLeftGo.SetActive(value.Length >= 7);
            }
            if (m_CommaRightGo != null)
            {
                m_CommaRightGo.SetActive(value.Length >= 4);
            }

            for (int i = imgCount - 1; 0 <= i; --i)
            {
                if (jkCount <= 0)
                {
                    m_TextImgChilds[i].gameObject.SetActive(false);
                }
                else
                {
                    m_TextImgChilds[i].gameObject.SetActive(true);

                    int idx = str[jkCount - 1] - '0';
                    if (0 <= idx && idx < m_TextImageSpts.Length)
                    {
                        m_TextImgChilds[i].sprite = m_TextImageSpts[idx];
                    }
                    --jkCount;
                }
            }
        }

        internal void ApplyDigitsWithComma(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return;
            }

            if (m_TextImgChilds == null || m_TextImageSpts == null)
            {
                return;
            }

            if (value.StartsWith("-"))
            {
                value = string.Empty;
            }

            string str = value.ToString();

            int imgCount = m_TextImgChilds.Length;
            int jkCount = str.Length;

            if (m_CommaLeftGo != null)
            {
                m_CommaLeftGo.SetActive(value.Length >= 7);
            }
            if (m_CommaRightGo != null)
            {
                m_CommaRightGo.SetActive(value.Length >= 4);
            }

            for (int i = imgCount - 1; 0 <= i; --i)
            {
                if (jkCount <= 0)
                {
                    m_TextImgChilds[i].gameObject.SetActive(false);
                }
                else
                {
                    m_TextImgChilds[i].gameObject.SetActive(true);

                    int idx = str[jkCount - 1] - '0';
                    if (0 <= idx && idx < m_TextImageSpts.Length)
                    {
                        m_TextImgChilds[i].sprite = m_TextImageSpts[idx];
                    }
                    --jkCount;
                }
            }
        }

        /// <summary>
        /// The raw string is stored even when SetDigitsWithComma returned early on null or empty
        /// input.
        /// </summary>
        internal void SetText(string value)
        {
            SetDigitsWithComma(value);
            _text = value;
        }

        internal string GetText()
        {
            return _text;
        }

        internal string GetTextValue()
        {
            return _text;
        }

        internal string text
        {
            get
            {
                return _text;
            }
            set
            {
                SetDigitsWithComma(value);
                _text = value;
            }
        }
        #endregion
    }
}
