/*
 * A selection dialog in which one button from mSelectButton is marked as chosen, and confirming
 * passes that button's GameObject name, parsed as an integer, to UIGame6Root.SetFull.
 * OpenEidtFULPage marks the starting button from a 1-based index. Each click on a select button
 * swaps the highlight sprite from the old choice to the new one. Confirm closes the page first and
 * then applies the choice. Listeners are wired in Start and removed in OnDestroy, which also
 * clears the button references.
 */
using ClientProto;
using DG.Tweening;
using Game6;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;


namespace Game6
{
    public class UIGame6EditFULPage : UIGame6DialogBase
    {
        [SerializeField]
        private GameObject mUIRootObj;

        [SerializeField]
        private Button mCloseButton;

        [SerializeField]
        private Button mBkgButton;

        [SerializeField]
        private Button[] mSelectButton;

        [SerializeField]
        private Button mConfirmButton;

        /// <summary>
        /// Selected and unselected sprites; ChangeButtonSelect flips between them by comparing the
        /// current sprite, so a button showing any other sprite becomes selected.
        /// </summary>
        [SerializeField]
        private Sprite mSelectSp;
        [SerializeField]
        private Sprite mUnSelectSp;

        /// <summary>
        /// Currently chosen button; its GameObject name must parse as an integer when confirm is
        /// pressed.
        /// </summary>
        private Button mSelectBtn;


        private void AddButtonListener()
        {
            mCloseButton.onClick.AddListener(HandleCloseEvent);
            mBkgButton.onClick.AddListener(HandleCloseEvent);

            for (int i = 0; i < mSelectButton.Length; i++)
            {
                // Copy of the loop variable so each lambda captures its own index instead of the
                // final value of i.
                int index = i;
                mSelectButton[index].onClick.AddListener(() => HandleSelectEvent(mSelectButton[index]));
            }

            mConfirmButton.onClick.AddListener(HandleConfirmEvent);
        }

        private void RemoveButtonListener()
        {
            mCloseButton.onClick.RemoveListener(HandleCloseEvent);
            mCloseButton = null;

            mBkgButton.onClick.RemoveListener(HandleCloseEvent);
            mBkgButton = null;

            for (int i = 0; i < mSelectButton.Length; i++)
            {
                int index = i;
                mSelectButton[index].onClick.RemoveListener(() => HandleSelectEvent(mSelectButton[index]));
                mSelectButton[index] = null;
            }
            mSelectButton = null;

            mConfirmButton.onClick.RemoveListener(HandleConfirmEvent);
            mConfirmButton = null;
        }

        public void OpenEidtFULPage(int a)
        {
            // The argument is 1-based: 1 picks mSelectButton[0]. Because ChangeButtonSelect
            // toggles, this marks the button as selected only if it currently shows the unselected
            // sprite.
            mSelectBtn = mSelectButton[a - 1];
            ChangeButtonSelect(mSelectButton[a - 1]);
            
        }

        private void HandleConfirmEvent()
        {
            RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(SevenPokerSoundId.SevenPoker_CLICK));

            HandleCloseEvent();

            // HidePage runs before this line, but the method still continues. A button named "3"
            // passes 3; a non-numeric name makes int.Parse throw.
            UIGame6Root.GetInstance().SetFull(int.Parse(mSelectBtn.name));
            mSelectBtn = null;
        }

        protected override void Start()
        {
            base.Start();

            AddButtonListener();
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();

            RemoveButtonListener();
        }

        private void HandleCloseEvent()
        {
            RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(SevenPokerSoundId.SevenPoker_CLOSE));
            UIManager.HidePage(UIGame6Config.S_GAME6_EDITFULPAGE);
        }

        private void HandleSelectEvent(Button a)
        {
            RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(SevenPokerSoundId.SevenPoker_CLICK));
            // Unmark the old choice and then mark the new one. Clicking the already chosen button
            // toggles it twice, so it stays selected.
            ChangeButtonSelect(mSelectBtn);
            ChangeButtonSelect(a);
            mSelectBtn = a;
        }

        private void ChangeButtonSelect(Button a)
        {
            if (a != null)
            {
                Image img = a.gameObject.GetComponent<Image>();
                // Toggle: a selected sprite becomes unselected; anything else becomes selected.
                img.sprite = mSelectSp == img.sprite ? mUnSelectSp : mSelectSp;
            }
        }
    }
}
