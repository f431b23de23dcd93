/*
 * A tooltip-style panel that shows a bet's minimum, maximum and odds next to a board position.
 * Awake caches the RectTransform and hides the panel, so Show or ShowAt must be called to display
 * it. Both place the panel beside the given point, clamp it to a fixed area, turn it 90 degrees
 * for the horizontal layout, fill the texts and widen it to fit the longest one. Hide and Close
 * only deactivate it.
 */
using UnityEngine;
using UnityEngine.UI;



namespace Game7
{
    [RequireComponent(typeof(RectTransform))]
    sealed class UIGame7FloatingBox : MonoBehaviour
    {

        [SerializeField]
        Text m_MinbetValue;
        [SerializeField]
        Text m_MaxbetValue;
        [SerializeField]
        Text m_ODDSValue;


        RectTransform _rectTF;

        void Awake()
        {
            _rectTF = GetComponent<RectTransform>();
            gameObject.SetActive(false);
        }

        internal void Hide()
        {
            gameObject.SetActive(false);
        }

        internal void Close()
        {
            gameObject.SetActive(false);
        }

        /// <summary>
        /// contentsPos works as a world position, since it is assigned to RectTransform.position.
        /// The panel is offset by three fifths of its own height: to the left when horizontal,
        /// where the panel is turned onto its side, or upward otherwise. Example: with a height of
        /// 100 and horizontal set, the point shifts 60 units left, then x is clamped to ±510 and y
        /// to ±157.
        /// </summary>
        internal void Show(Vector3 contentsPos, long minbetValue, long maxbetValue, float odds, bool bHorizontal)
        {
            Vector3 pos = Vector3.zero;
            float posX = 0.0f;
            float posY = 0.0f;
            if (bHorizontal)
            {
                pos = contentsPos - new Vector3(_rectTF.sizeDelta.y * 3 / 5, 0f);
                posX = Mathf.Clamp(pos.x, -510f, 510f);
                posY = Mathf.Clamp(pos.y, -157f, 157f);
            }
            else
            {
                pos = contentsPos + new Vector3(0f, _rectTF.sizeDelta.y * 3 / 5);
                posX = Mathf.Clamp(pos.x, -400f, 400f);
                posY = Mathf.Clamp(pos.y, -255f, 255f);
            }


            // z comes from the parent, so the panel stays in its parent's plane while only x and y
            // follow the clamped point.
            _rectTF.position = new Vector3(posX, posY, transform.parent.position.z);
            _rectTF.localRotation = Quaternion.Euler(0f, 0f, bHorizontal ? 90f : 0f);

            if (m_MinbetValue)
                m_MinbetValue.text = WelrovoUtils.CountByDot(minbetValue);
            if (m_MaxbetValue)
                m_MaxbetValue.text = WelrovoUtils.CountByDot(maxbetValue);
            if (m_ODDSValue)
                m_ODDSValue.text = "x " + odds.ToString();


            gameObject.SetActive(true);


            // Width is the widest of the three texts plus 230 (120, then 110); text widths of 80,
            // 140 and 60 give a panel 370 wide. The height is kept, so the next offset uses the
            // same height.
            float preferSize = Mathf.Max(new float[] { m_MinbetValue.preferredWidth, m_MaxbetValue.preferredWidth, m_ODDSValue.preferredWidth });
            preferSize += 120;
            _rectTF.sizeDelta = new Vector2(preferSize + 110, _rectTF.sizeDelta.y);
        }
        /// <summary>
        /// Same placement, text and width steps as Show.
        /// </summary>
        internal void ShowAt(Vector3 contentsPos, long minbetValue, long maxbetValue, float odds, bool bHorizontal) {
            Vector3 pos = Vector3.zero;
            float posX = 0f;
            float posY = 0f;
            if (bHorizontal) {
                pos = contentsPos - new Vector3(this._rectTF.sizeDelta.y * 3f / 5f, 0f);
                posX = Mathf.Clamp(pos.x, -510f, 510f);
                posY = Mathf.Clamp(pos.y, -157f, 157f);
            }
            else {
                pos = contentsPos + new Vector3(0f, this._rectTF.sizeDelta.y * 3f / 5f);
                posX = Mathf.Clamp(pos.x, -400f, 400f);
                posY = Mathf.Clamp(pos.y, -255f, 255f);
            }
            this._rectTF.position = new Vector3(posX, posY, base.transform.parent.position.z);
            this._rectTF.localRotation = Quaternion.Euler(0f, 0f, bHorizontal ? 90f : 0f);
            if (this.m_MinbetValue) {
                this.m_MinbetValue.text = WelrovoUtils.CountByDot(minbetValue);
            }
            if (this.m_MaxbetValue) {
                this.m_MaxbetValue.text = WelrovoUtils.CountByDot(maxbetValue);
            }
            if (this.m_ODDSValue) {
                this.m_ODDSValue.text = "x " + odds.ToString();
            }
            base.gameObject.SetActive(true);
            float preferSize = Mathf.Max(new float[] {
                this.m_MinbetValue.preferredWidth,
                this.m_MaxbetValue.preferredWidth,
                this.m_ODDSValue.preferredWidth
            });
            preferSize += 120f;
            this._rectTF.sizeDelta = new Vector2(preferSize + 110f, this._rectTF.sizeDelta.y);
        }
    }

}
