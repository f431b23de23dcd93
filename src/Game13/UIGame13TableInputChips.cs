/*
 * Numeric keypad panel for entering a chip amount. Init wires the digit, delete, OK and close
 * buttons. Each digit press then adds one decimal place to a long value, and showNum refreshes the
 * label. OK hides the panel and reports the amount through onInputOk only when it is positive,
 * while close hides it and reports 0 through onInputClose. The amount is kept between openings, so
 * callers clear it with ResetNumber.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Game13
{
    public class UIGame13TableInputChips : MonoBehaviour
    {
        /// <summary>
        /// Shared by both callbacks; the argument is the entered amount, or 0 when the panel is
        /// closed.
        /// </summary>
        public delegate void InputHandler(long num);

        /// <summary>
        /// Amount entered so far; 0 means nothing has been entered and the label shows empty.
        /// </summary>
        private long mNowNum;

        public InputHandler onInputOk;
        public InputHandler onInputClose;

        [SerializeField]
        Button mCloseBtn;
        [SerializeField]
        Button mOkBtn;
        [SerializeField]
        Button mDeleteBtn;
        [SerializeField]
        Button[] mNumberButton;
        [SerializeField]
        Text mNumText;

        /// <summary>
        /// 初始化
        /// </summary>
        public void Init()
        {
            // Digit buttons use EventTriggerListener clicks, which pass the pressed GameObject so
            // OnTouchNum can read the digit from its name.
            for (int i = 0; i < mNumberButton.Length; i++)
            {
                EventTriggerListener.Get(mNumberButton[i].gameObject).onClick += OnTouchNum;
            }
            mCloseBtn.onClick.AddListener(OnClickClosed);
            mOkBtn.onClick.AddListener(OnClickOk);
            mDeleteBtn.onClick.AddListener(OnClickDelete);
            mNumText.text = string.Empty;
        }

        /// <summary>
        /// 當對象銷毀時移除監聽
        /// </summary>
        void OnDestroy()
        {
            mCloseBtn.onClick.RemoveAllListeners();
            mOkBtn.onClick.RemoveAllListeners();
            mDeleteBtn.onClick.RemoveAllListeners();
            for (int i = 0; i < mNumberButton.Length; i++)
            {
                // Assigning null clears every click handler on each digit's listener, not only
                // OnTouchNum.
                EventTriggerListener.Get(mNumberButton[i].gameObject).onClick = null;
            }
            onInputOk = null;
            onInputClose = null;
            mCloseBtn = null;
            mOkBtn = null;
            mDeleteBtn = null;
            mNumberButton = null;
            mNumText = null;
        }

        /// <summary>
        /// 重置數字
        /// </summary>
        public void ResetNumber()
        {
            mNowNum = 0;
            showNum();
        }

        /// <summary>
        /// 點確定訂單
        /// </summary>
        private void OnClickOk()
        {
            RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(SicboSoundId.SICBO_CLICK));
            if (mNowNum > 0)
            {
                // The panel is hidden before the callback runs, so a handler that activates it
                // again leaves it shown.
                this.gameObject.SetActive(false);
                if (onInputOk != null)
                {
                    onInputOk(mNowNum);
                }
            }
            else
            {
                // Zero input keeps the panel open and shows a localized prompt for 2 seconds.
                Game13.UIGame13Root.Instance.ShowComment(RenteZo<LocManager>.GetInstance().GetText(SicboTextId.KEY_GAME13_PROMPT_INPUT_ERROR), 2f);
            }
        }

        /// <summary>
        /// 點關閉按鈕
        /// </summary>
        private void OnClickClosed()
        {
            RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(SicboSoundId.SICBO_CLICK));
            this.gameObject.SetActive(false);
            if (onInputClose != null)
            {
                // Close always reports 0 and leaves mNowNum unchanged, so the old amount remains
                // until ResetNumber.
                onInputClose(0);
            }
        }

        /// <summary>
        /// 點刪除按鈕
        /// </summary>
        private void OnClickDelete()
        {
            RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(SicboSoundId.SICBO_CLICK));
            // Integer division drops the last digit, e.g. 1234 becomes 123; a single digit becomes
            // 0 and the label empties.
            mNowNum = mNowNum / 10;
            showNum();
        }

        /// <summary>
        /// 顯示數字
        /// </summary>
        private void showNum()
        {
            if (mNowNum == 0)
            {
                mNumText.text = string.Empty;
            }
            else
            {
                mNumText.text = WelrovoUtils.CountByDot(mNowNum);
            }
        }

        /// <summary>
        /// 點數字按鈕
        /// </summary>
        /// <param name="go">按鈕物件</param>
        /// <param name="eventData">點擊事件</param>
        private void OnTouchNum(GameObject go, UnityEngine.EventSystems.PointerEventData eventData)
        {
            RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(SicboSoundId.SICBO_CLICK));
            // The limit checks the length of the displayed label produced by CountByDot, not the
            // count of digits.
            if (mNumText.text.Length < 18)
            {
                // The button's GameObject name must parse as an integer; e.g. with mNowNum 12 and
                // a button named "5", the value becomes 125.
                int num = int.Parse(go.name);
                mNowNum = (mNowNum * 10) + num;
                showNum();
            }
        }
    }
}
