/*
 * Shows one row of game history. SetHistoryItem copies the entry's card values into mCardList,
 * SetCard shows one card image per value and hides the unused slots, and SetInfo fills the label
 * texts. Nothing is updated when the entry has no card array.
 */
namespace Game6
{
    using System;
    using System.Collections.Generic;
    using UnityEngine;
    using UnityEngine.UI;

    public class UIGame6HistoryPageItem : MonoBehaviour
    {
        [SerializeField]
        private Sprite[] mCardSprite;
        [SerializeField]
        private Image[] mCardImage;
        [SerializeField]
        private Text mPlayerText;
        [SerializeField]
        private Text mTypeText;
        [SerializeField]
        private Text mBetText;
        [SerializeField]
        private Text mScoreText;
        [SerializeField]
        private Text mDateText;
        /// <summary>
        /// Rebuilt on each SetHistoryItem call; each value is used as an index into mCardSprite.
        /// </summary>
        private List<int> mCardList;

        private void OnDestroy()
        {
            this.mCardSprite = null;
            this.mCardImage = null;
            this.mCardList = null;
        }

        /// <summary>
        /// Each label is a localized heading from LocManager followed by a fixed value. The player
        /// name box is then resized to the text's preferred width, keeping its height, so the name
        /// is neither clipped nor padded.
        /// </summary>
        private void SetInfo()
        {
            this.mPlayerText.text = "我dsankdjlsndjksahcxznnfosia";
            this.mTypeText.text = RenteZo<LocManager>.GetInstance().GetText(SevenPokerTextId.KEY_GAME6_HISTORYPAGE_TIPE) + RenteZo<LocManager>.GetInstance().GetText(SevenPokerTextId.KEY_GAME6_HISTORY_4Kf);
            this.mBetText.text = RenteZo<LocManager>.GetInstance().GetText(SevenPokerTextId.KEY_GAME6_HISTORYPAGE_BET) + NumberFormatter.Format(20181123);
            this.mScoreText.text = RenteZo<LocManager>.GetInstance().GetText(SevenPokerTextId.KEY_GAME6_HISTORYPAGE_SCORE) + NumberFormatter.Format(0x898);
            this.mDateText.text = RenteZo<LocManager>.GetInstance().GetText(SevenPokerTextId.KEY_GAME6_HISTORYPAGE_DATE) + "8102/9/28";
            this.mPlayerText.GetComponent<RectTransform>().sizeDelta = new Vector2(this.mPlayerText.preferredWidth, this.mPlayerText.GetComponent<RectTransform>().sizeDelta.y);
        }

        private void Start()
        {
        }

        public void SetHistoryItem(UIGame6HistoryPage.HistoryItem item)
        {
            this.mCardList = new List<int>();
            // A null Card array skips both SetCard and SetInfo, so the row keeps its earlier
            // display even though mCardList has already been replaced with an empty list.
            if (item.Card != null)
            {
                for (int index = 0; index < item.Card.Length; index++)
                {
                    this.mCardList.Add(item.Card[index]);
                }
                this.SetCard(this.mCardList);
                this.SetInfo();
            }
        }

        /// <summary>
        /// Slot i shows sprite cards[i] when that card exists and is hidden otherwise. For example,
        /// 3 cards and 5 slots show slots 0 to 2 and hide 3 and 4. Card values must be valid
        /// indexes into mCardSprite, and cards beyond the slot count are ignored.
        /// </summary>
        private void SetCard(List<int> cards)
        {
            for (int index = 0; index < this.mCardImage.Length; index++)
            {
                if (index < cards.Count)
                {
                    this.mCardImage[index].gameObject.SetActive(true);
                    this.mCardImage[index].sprite = this.mCardSprite[cards[index]];
                }
                else
                {
                    this.mCardImage[index].gameObject.SetActive(false);
                }
            }
        }
    }
}
