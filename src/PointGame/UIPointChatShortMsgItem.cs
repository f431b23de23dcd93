/*
 * Represents one preset short chat message button. Init or InitWithInfo stores the entry and shows
 * its localized text, and a click sends this GameObject and the displayed text to
 * mFather.ClickedEname.
 */
using UnityEngine;
using UnityEngine.UI;
using FenbeNex;

namespace PointGame
{
    public class UIPointChatShortMsgItem : MonoBehaviour
    {
        [SerializeField]
        Text mItemText;
        [SerializeField]
        Button mItemButton;

        /// <summary>
        /// Stays null until Init or InitWithInfo runs, so clicks before initialization are ignored.
        /// </summary>
        ChatCommonItem mChatCommonItem;

        public UIPointChatPage mFather;

        void OnEnable()
        {
            // The listener is added on every enable and removed again in OnDisable.
            mItemButton.onClick.AddListener(GetClickSetData);
        }

        void OnDisable()
        {
            mItemButton.onClick.RemoveListener(GetClickSetData);
        }


        void Start()
        {

        }

        void OnDestroyInitMonoBehaviour()
        {
        }

        void OnDestroy()
        {
        }

        void GetClickSetData()
        {
            // Both the entry and mFather must be set. The text sent is the localized string on
            // screen, not the loc id.
            if (mChatCommonItem != null && mFather != null)
            {
                mFather.ClickedEname(this.gameObject, mItemText.text);
            }
        }

        public void Init(ChatCommonItem commonChatInfo)
        {
            mChatCommonItem = commonChatInfo;
            // mLocID is cast to GeneralTextId to look up the text in the current language.
            string locStr = RenteZo<LocManager>.GetInstance().GetText((GeneralTextId)mChatCommonItem.mLocID);
            mItemText.text = locStr;
        }

        public void InitWithInfo(ChatCommonItem info)
        {
            // Gives the same result as Init, in fewer steps.
            mChatCommonItem = info;
            mItemText.text = RenteZo<LocManager>.GetInstance().GetText((GeneralTextId)info.mLocID);
        }

        void OnResetItem()
        {
        }

        void OnItemClicked()
        {
            if (mChatCommonItem != null && mFather != null)
            {
                mFather.ClickedEname(gameObject, mItemText.text);
            }
        }

        void OnAddLis()
        {
            mItemButton.onClick.AddListener(GetClickSetData);
        }

        void OnClearItem()
        {
        }

    }

}
