/*
 * Drives a four-page rules panel in which each button moves to the next or previous page or closes
 * the panel. Each page handler plays a click sound, shows one of the four page objects and hides
 * the other three. When a second instance is linked, it mirrors the same page switch onto that
 * instance so both stay in step. Start adds the listeners and OnDestroy removes them using the
 * same method groups. Closing hides whatever page UIManager reports as topmost.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Game5
{
    public class UIGame5RulesPage : MonoBehaviour
    {
        [SerializeField] private Button           mPage1RightBtn;
        [SerializeField] private Button           mPage2LeftBtn;
        [SerializeField] private Button           mPage2RightBtn;
        [SerializeField] private Button           mPage3LeftBtn;
        [SerializeField] private Button           mPage3RightBtn;
        [SerializeField] private Button           mPage4LeftBtn;
        [SerializeField] private Button           mCloseButton;
        [SerializeField] private GameObject       mPg1;
        [SerializeField] private GameObject       mPg2;
        [SerializeField] private GameObject       mPg3;
        [SerializeField] private GameObject       mPg4;
        /// <summary>
        /// Optional link to another rules panel. When it is null, page switches change only this
        /// instance. The linked panel is updated through SetPageActive directly, so it plays no
        /// second click sound.
        /// </summary>
        [SerializeField] private UIGame5RulesPage mAnotherRulePageForVertical;

        // Start is called before the first frame update
        private void Start()
        {
            // Page N's right button opens page N+1 and its left button opens page N-1. Page 1 gets
            // only a right button and page 4 only a left one, so navigation stops at both ends.
            mPage1RightBtn.onClick.AddListener(OnPage2Btn);
            mPage2LeftBtn.onClick.AddListener(OnPage1Btn);
            mPage2RightBtn.onClick.AddListener(OnPage3Btn);
            mPage3LeftBtn.onClick.AddListener(OnPage2Btn);
            mPage3RightBtn.onClick.AddListener(OnPage4Btn);
            mPage4LeftBtn.onClick.AddListener(OnPage3Btn);
            mCloseButton.onClick.AddListener(OnCloseButton);
        }

        /// <summary>
        /// Each of the four page handlers follows the same pattern: click sound, local switch, then
        /// the mirrored switch if a linked panel exists.
        /// </summary>
        private void OnPage3Btn()
        {
            SoundManager.GetInstance().Play_SE(LocManager.GetInstance().GetSoundName(DominoSoundId.DOMINO_CLICK));
            SetPageActive(false, false, true, false);
            
            if (mAnotherRulePageForVertical != null)
            {
                // The vertical copy is set to page 3 here, the page this instance shows, so the
                // two copies are kept on the same page.
                mAnotherRulePageForVertical.SetPageActive(false, false, true, false);
            }
        }

        private void OnDestroy()
        {
            // RemoveListener matches by the same method groups passed to AddListener in Start, so
            // every pairing here must mirror Start exactly.
            mPage1RightBtn.onClick.RemoveListener(OnPage2Btn);
            mPage2LeftBtn.onClick.RemoveListener(OnPage1Btn);
            mPage2RightBtn.onClick.RemoveListener(OnPage3Btn);
            mPage3LeftBtn.onClick.RemoveListener(OnPage2Btn);
            mPage3RightBtn.onClick.RemoveListener(OnPage4Btn);
            mPage4LeftBtn.onClick.RemoveListener(OnPage3Btn);
            mCloseButton.onClick.RemoveListener(OnCloseButton);
        }

        private void OnPage1Btn()
        {
            SoundManager.GetInstance().Play_SE(LocManager.GetInstance().GetSoundName(DominoSoundId.DOMINO_CLICK));
            SetPageActive(true,false,false,false);
            if (mAnotherRulePageForVertical != null)
            {
                mAnotherRulePageForVertical.SetPageActive(true, false, false, false);
            }
        }

        private void OnPage4Btn()
        {
            SoundManager.GetInstance().Play_SE(LocManager.GetInstance().GetSoundName(DominoSoundId.DOMINO_CLICK));
            SetPageActive(false, false, false,true);
            if (mAnotherRulePageForVertical != null)
            {
                mAnotherRulePageForVertical.SetPageActive(false, false, false, true);
            }
        }

        private void OnPage2Btn()
        {
            SoundManager.GetInstance().Play_SE(LocManager.GetInstance().GetSoundName(DominoSoundId.DOMINO_CLICK));
            SetPageActive(false, true, false, false);
            if (mAnotherRulePageForVertical != null)
            {
                mAnotherRulePageForVertical.SetPageActive(false, true, false, false);
            }
        }

        private void OnCloseButton()
        {
            SoundManager.GetInstance().Play_SE(LocManager.GetInstance().GetSoundName(DominoSoundId.DOMINO_CLICK));
            // This closes the topmost page rather than a fixed path, so it relies on the rules
            // page being on top when the button is pressed.
            UIManager.HidePage(UIManager.GetTopPageName());
        }

        /// <summary>
        /// The parameters map in order to mPg1 through mPg4. For example, (false, true, false,
        /// false) leaves only page 2 visible.
        /// </summary>
        internal void SetPageActive(bool a, bool b, bool c, bool d)
        {
            mPg1.SetActive(a);
            mPg2.SetActive(b);
            mPg3.SetActive(c);
            mPg4.SetActive(d);
        }
    }
}
