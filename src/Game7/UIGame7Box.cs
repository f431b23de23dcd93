/*
 * A modal message box that shows a title and body text and wires up four buttons. OpenBox or
 * SetupShow activates the object, sets both texts and attaches the button handlers; CloseBox or
 * HideBox deactivate it and strip those handlers. mButtonOk plays the click sound, hides the box
 * and then runs the caller's callback. mBuutonCancle, mBkgClick and mButtonClose only play the
 * sound and hide. The object's own active flag is the open state, and every open clears old
 * listeners first, so each showing carries only the latest callback.
 */
using UnityEngine;
using UnityEngine.UI;


namespace Game7 {
    public class UIGame7Box : MonoBehaviour
    {
        [SerializeField]
        Text mTitleText;
        [SerializeField]
        Text mContenText;
        [SerializeField]
        Button mButtonOk;
        [SerializeField]
        Button mBuutonCancle;
        [SerializeField]
        Button mBkgClick;
        [SerializeField]
        Button mButtonClose;

        private void Start()
        {
        }

        /// <summary>
        /// Reads activeSelf, the object's own flag, so this stays true even while an inactive
        /// parent keeps the box off screen.
        /// </summary>
        public bool IsOpen
        {
            get
            {
                return gameObject.activeSelf;
            }
        }
        public bool GetIsOpen()
        {
            return gameObject.activeSelf;
        }
        /// <summary>
        /// Callback type for OpenBox and SetupShow. It takes no arguments and runs only for the OK
        /// button, so the caller learns nothing about the other ways the box was closed.
        /// </summary>
        public delegate void OnClick();
        /// <summary>
        /// Hides the box and removes every button listener, which releases the callback captured by
        /// the last open so it cannot run again.
        /// </summary>
        public void CloseBox()
        {
            this.gameObject.SetActive(false);
            mButtonOk.onClick.RemoveAllListeners();
            mBuutonCancle.onClick.RemoveAllListeners();
            mBkgClick.onClick.RemoveAllListeners();
            mButtonClose.onClick.RemoveAllListeners();
        }
        public void OpenBox(string title, string Conten, OnClick okevent)
        {
            this.gameObject.SetActive(true);
            mTitleText.text = title;
            mContenText.text = Conten;
            // Clearing before adding keeps each button at one handler; without it, every reopen
            // would stack another sound and another callback on the same button.
            mButtonOk.onClick.RemoveAllListeners();
            mBuutonCancle.onClick.RemoveAllListeners();
            mBkgClick.onClick.RemoveAllListeners();
            mButtonClose.onClick.RemoveAllListeners();
            mButtonOk.onClick.AddListener(() =>
            {
                SoundManager.GetInstance().Play_SE(LocManager.GetInstance().GetSoundName(RouletteSoundId.ROULETTE_CLICK2));
                // The box is already inactive when okevent runs, and a null okevent is simply
                // skipped, so OK still closes the box without a callback.
                gameObject.SetActive(false);
                if (okevent != null)
                {
                    okevent();
                }
            });

            // These handlers only deactivate the box; their listeners stay attached until the next
            // open or a CloseBox or HideBox call.
            mBuutonCancle.onClick.AddListener(() =>
            {
				SoundManager.GetInstance().Play_SE(LocManager.GetInstance().GetSoundName(RouletteSoundId.ROULETTE_CLICK2));
                gameObject.SetActive(false);
            });
            mBkgClick.onClick.AddListener(() =>
            {
				SoundManager.GetInstance().Play_SE(LocManager.GetInstance().GetSoundName(RouletteSoundId.ROULETTE_CLICK2));
                gameObject.SetActive(false);
            });
            mButtonClose.onClick.AddListener(() =>
            {
				SoundManager.GetInstance().Play_SE(LocManager.GetInstance().GetSoundName(RouletteSoundId.ROULETTE_CLICK2));
                gameObject.SetActive(false);
            });
        }

        /// <summary>
        /// Same steps as OpenBox: activate, set both texts, clear the listeners, then wire OK to
        /// sound, hide and callback, and the other three buttons to sound and hide.
        /// </summary>
        public void SetupShow(string title, string Conten, OnClick okevent)
        {
            this.gameObject.SetActive(true);
            mTitleText.text = title;
            mContenText.text = Conten;
            mButtonOk.onClick.RemoveAllListeners();
            mBuutonCancle.onClick.RemoveAllListeners();
            mBkgClick.onClick.RemoveAllListeners();
            mButtonClose.onClick.RemoveAllListeners();
            mButtonOk.onClick.AddListener(() =>
            {
				SoundManager.GetInstance().Play_SE(LocManager.GetInstance().GetSoundName(RouletteSoundId.ROULETTE_CLICK2));
                gameObject.SetActive(false);
                if (okevent != null)
                {
                    okevent();
                }
            });

            mBuutonCancle.onClick.AddListener(() =>
            {
				SoundManager.GetInstance().Play_SE(LocManager.GetInstance().GetSoundName(RouletteSoundId.ROULETTE_CLICK2));
                gameObject.SetActive(false);
            });
            mBkgClick.onClick.AddListener(() =>
            {
				SoundManager.GetInstance().Play_SE(LocManager.GetInstance().GetSoundName(RouletteSoundId.ROULETTE_CLICK2));
                gameObject.SetActive(false);
            });
            mButtonClose.onClick.AddListener(() =>
            {
				SoundManager.GetInstance().Play_SE(LocManager.GetInstance().GetSoundName(RouletteSoundId.ROULETTE_CLICK2));
                gameObject.SetActive(false);
            });
        }

        void OnDestroy()
        {
            mTitleText = null;
            mContenText = null;
            mButtonOk = null;
            mBuutonCancle = null;
            mBkgClick = null;
            mButtonClose = null;
        }

        /// <summary>
        /// Same effect as CloseBox: deactivates the box, then removes all listeners from the four
        /// buttons.
        /// </summary>
        public void HideBox()
        {
            this.gameObject.SetActive(false);
            mButtonOk.onClick.RemoveAllListeners();
            mBuutonCancle.onClick.RemoveAllListeners();
            mBkgClick.onClick.RemoveAllListeners();
            mButtonClose.onClick.RemoveAllListeners();
        }
    }
}
