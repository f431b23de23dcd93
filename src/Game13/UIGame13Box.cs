/*
 * A modal dialog that shows a title and body text and offers either an OK, Cancel and Close layout
 * or a single-button layout. SetText and ShowBox do the same work in the same order. Each
 * activates the object, writes both texts, removes every button listener, and wires the background
 * button to close the dialog. It then shows and wires the buttons that match the requested Type.
 * Only the OK button and the single button invoke the caller's callback, after hiding the dialog;
 * every other button only plays the click sound and hides it. batl and isShow hide the dialog,
 * while CurShow and IsShowing report whether this object's own active flag is set.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Game13
{
    class UIGame13Box : MonoBehaviour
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
        [SerializeField]
        Button m_ButtonSingle;


        /// <summary>
        /// Picks the button layout. Only Button_Ok_Close gets the two-button layout; any other
        /// value, including an out-of-range cast, falls into the single-button branch.
        /// </summary>
        internal enum Type
        {
            Button_Ok_Close,
            Button_Ok_Single
        }

        /// <summary>
        /// Called only on confirm, from the OK button or the single button. Null is allowed and is
        /// checked before the call.
        /// </summary>
        public delegate void OnSureCallback();

        /// <summary>
        /// Hides the dialog and drops listeners on four buttons; m_ButtonSingle keeps its listener
        /// until the next SetText or ShowBox clears it.
        /// </summary>
        public void batl()
        {
            gameObject.SetActive(false);
            mButtonOk.onClick.RemoveAllListeners();
            mBuutonCancle.onClick.RemoveAllListeners();
            mBkgClick.onClick.RemoveAllListeners();
            mButtonClose.onClick.RemoveAllListeners();
        }

        /// <summary>
        /// activeSelf is this object's own flag, so it can be true while an inactive parent keeps
        /// the dialog off screen.
        /// </summary>
        public bool CurShow()
        {
            return gameObject.activeSelf;
        }

        public void isShow()
        {
            gameObject.SetActive(false);

            mButtonOk.onClick.RemoveAllListeners();
            mBuutonCancle.onClick.RemoveAllListeners();
            mBkgClick.onClick.RemoveAllListeners();
            mButtonClose.onClick.RemoveAllListeners();
        }

        public void SetText(string title, string content, OnSureCallback callback, Type type)
        {
            gameObject.SetActive(true);
            mTitleText.text = title;
            mContenText.text = content;

            // All five buttons are cleared before wiring, so repeated calls replace handlers
            // instead of stacking them; without this, a second call would run the callback twice
            // on one click.
            mButtonOk.onClick.RemoveAllListeners();
            mBuutonCancle.onClick.RemoveAllListeners();
            mBkgClick.onClick.RemoveAllListeners();
            mButtonClose.onClick.RemoveAllListeners();
            m_ButtonSingle.onClick.RemoveAllListeners();

            // A click on the background closes the dialog with the sound but never runs the
            // callback, which counts as a cancel.
            mBkgClick.onClick.AddListener(() => { RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(RouletteSoundId.ROULETTE_CLICK2)); gameObject.SetActive(false); });

            switch (type)
            {
                // The single button is hidden here, and OK and Close are shown; the Cancel button
                // is wired, but its visibility is left as the scene has it.
                case Type.Button_Ok_Close:
                    m_ButtonSingle.gameObject.SetActive(false);
                    mButtonOk.gameObject.SetActive(true);
                    mButtonClose.gameObject.SetActive(true);
                    // The dialog is hidden before the callback runs, so a callback that opens a
                    // new box through SetText leaves that new box showing.
                    mButtonOk.onClick.AddListener(() => { RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(RouletteSoundId.ROULETTE_CLICK2)); gameObject.SetActive(false); if (callback != null) callback(); });
                    mBuutonCancle.onClick.AddListener(() => { RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(RouletteSoundId.ROULETTE_CLICK2)); gameObject.SetActive(false); });
                    mButtonClose.onClick.AddListener(() => { RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(RouletteSoundId.ROULETTE_CLICK2)); gameObject.SetActive(false); });
                    break;

                case Type.Button_Ok_Single:
                // The default shares this branch, so unknown Type values still produce a usable
                // dialog with one confirming button.
                default:
                    m_ButtonSingle.gameObject.SetActive(true);
                    mButtonOk.gameObject.SetActive(false);
                    mButtonClose.gameObject.SetActive(false);
                    m_ButtonSingle.onClick.AddListener(() => { RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(RouletteSoundId.ROULETTE_CLICK2)); gameObject.SetActive(false); if (callback != null) callback(); });
                    break;
            }
        }

        /// <summary>
        /// Same behaviour as SetText: shows the dialog, clears all listeners and wires the buttons for
        /// the chosen type.
        /// </summary>
        public void ShowBox(string title, string content, OnSureCallback callback, Type type)
        {
            gameObject.SetActive(true);
            mTitleText.text = title;
            mContenText.text = content;

            mButtonOk.onClick.RemoveAllListeners();
            mBuutonCancle.onClick.RemoveAllListeners();
            mBkgClick.onClick.RemoveAllListeners();
            mButtonClose.onClick.RemoveAllListeners();
            m_ButtonSingle.onClick.RemoveAllListeners();

            // The background, Cancel and Close handlers all behave the same: click sound, then
            // hide, with no callback.
            mBkgClick.onClick.AddListener(() => { RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(RouletteSoundId.ROULETTE_CLICK2)); gameObject.SetActive(false); });

            switch (type)
            {
                case Type.Button_Ok_Close:
                    m_ButtonSingle.gameObject.SetActive(false);
                    mButtonOk.gameObject.SetActive(true);
                    mButtonClose.gameObject.SetActive(true);
                    mButtonOk.onClick.AddListener(() => { RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(RouletteSoundId.ROULETTE_CLICK2)); gameObject.SetActive(false); if (callback != null) callback(); });
                    mBuutonCancle.onClick.AddListener(() => { RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(RouletteSoundId.ROULETTE_CLICK2)); gameObject.SetActive(false); });
                    mButtonClose.onClick.AddListener(() => { RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(RouletteSoundId.ROULETTE_CLICK2)); gameObject.SetActive(false); });
                    break;

                case Type.Button_Ok_Single:
                default:
                    m_ButtonSingle.gameObject.SetActive(true);
                    mButtonOk.gameObject.SetActive(false);
                    mButtonClose.gameObject.SetActive(false);
                    m_ButtonSingle.onClick.AddListener(() => { RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(RouletteSoundId.ROULETTE_CLICK2)); gameObject.SetActive(false); if (callback != null) callback(); });
                    break;
            }
        }

        /// <summary>
        /// Returns the same flag as CurShow.
        /// </summary>
        public bool IsShowing()
        {
            return gameObject.activeSelf;
        }

        void OnInit()
        {

        }

		/*
		 * 종료시 호출되는 함수
		 */
		private void OnDestroy()
		{
			// Releases six of the serialized references when the object is destroyed;
			// m_ButtonSingle is not cleared here.
			mTitleText              = null;
			mContenText             = null;
            mButtonOk               = null;
			mBuutonCancle           = null;
			mBkgClick               = null;
			mButtonClose            = null;
		}
        
		/*
		 * 가비지 메모리 정리
		 */
		void ReleaseReferences() 
		{            
            // Clears the same six references as OnDestroy.
            mTitleText              = null;
			mContenText             = null;
            mButtonOk               = null;
			mBuutonCancle           = null;
			mBkgClick               = null;
			mButtonClose            = null;
		}

        void Start()
        {
        }
    }
}
