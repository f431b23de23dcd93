/*
 * Drives a profile page where the player picks a head icon, renames themselves and changes their
 * password. SetData registers for the ChangeMasterHead event, builds one UIProfilePageItem under
 * mRootObject per sprite from UIManager.GetHeadIconSprites, and fills the name field. Each item
 * reports clicks back through OnHeadItemEvent, which updates the selection and sends the new icon
 * index to LobbyManager. Button and end-edit listeners are attached in OnEnable and detached in
 * OnDisable, while the event listener added by SetData is removed only in OnBackButton before the
 * page is hidden. Name and password changes go to LobbyManager; invalid password input shows a
 * localized tip page instead.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
public class UIProfilePage : MonoBehaviour
    {
        [SerializeField]
        private Button mBackButton;
        [SerializeField]
        private Button mEditButton;
        [SerializeField]
        private Button mSubmitButton;
        [SerializeField]
        private InputField mOldPasswordInputField;
        [SerializeField]
        private InputField mNewPasswordInputField;
        [SerializeField]
        private InputField mConfirmPasswordInputField;
        [SerializeField]
        private Image mHeadImage;
        [SerializeField]
        private Text mNameText;
        [SerializeField]
        private GameObject mRootObject;
        [SerializeField]
        private GameObject mHeadItemPrefab;
        [SerializeField]
        private InputField mNameInputField;
        /// <summary>
        /// Reads the stored icon string from the account info and treats null or empty text, or
        /// missing account info, as icon 0; any other value goes through int.Parse, which throws
        /// FormatException on non-numeric text. The index is also the position in the sprite array:
        /// with icon "3", the fourth instantiated item is selected and all others unselected. Each
        /// call instantiates a fresh set of items under mRootObject.
        /// </summary>
        private void SetIcons()
        {
            int iconID = 0;
            ClientProto.AccountBaseInfo userInfo = RenteZo<LoginManager>.GetInstance().GetAccountBaseInfo();
            if (userInfo != null)
            {
                string id = userInfo.icon;
                if (id == null || (id != null && id.Length == 0))
                {
                    iconID = 0;
                }
                else
                {
                    iconID = int.Parse(id);
                }
            }
            // The header image keeps its current sprite when no sprite exists for the index.
            Sprite sp = UIManager.GetHeadIconSprite(iconID);
            if(sp != null)
            {
                mHeadImage.sprite = sp;
            }
            Debug.Log("MyHead:"+sp+":"+mHeadImage.sprite);
            Debug.Log("MyheadTexure:" + mHeadImage.sprite.texture);
            Debug.Log("MyheadTexure2:" + mHeadImage.sprite.texture.name);
            Sprite[] sps = UIManager.GetHeadIconSprites();
            for (int i = 0; i < sps.Length; i++)
            {
                GameObject headItemObj = GameObject.Instantiate<GameObject>(mHeadItemPrefab);
                if (headItemObj != null)
                {
                    headItemObj.SetActive(true);
                    // SetParent keeps the world transform by default, so local scale and position
                    // are reset afterwards to put the item at the parent's origin at unit scale.
                    headItemObj.transform.SetParent(mRootObject.transform);
                    headItemObj.transform.localScale = new Vector3(1, 1, 1);
                    headItemObj.transform.localPosition = Vector3.zero;
                    UIProfilePageItem item = headItemObj.GetComponent<UIProfilePageItem>();
                    if (item != null)
                    {
                        // The loop index i becomes the item's ID, which OnHeadItemEvent later
                        // sends as the icon string.
                        item.Initialize(sps[i], i, OnHeadItemEvent);
                        if (iconID == i)
                        {
                            item.Select();
                        }
                        else
                        {
                            item.UnSelect();
                        }
                    }
                }
            }
        }
        private void OnDestroy()
        {
            mBackButton = null;
            mEditButton = null;
            mSubmitButton = null;
            mOldPasswordInputField = null;
            mNewPasswordInputField = null;
            mConfirmPasswordInputField = null;
            mRootObject = null;
            mHeadItemPrefab = null;
            mHeadImage = null;
            mNameText = null;
            mNameInputField = null;
        }

        /// <summary>
        /// Callback given to every icon item: unselects each child of mRootObject, selects the
        /// clicked one, and sends its index as a string to LobbyManager.UpdateIcon. Every child is
        /// expected to carry a UIProfilePageItem, since the GetComponent result is used directly.
        /// The header image is not changed here; LobbyPlayerInfoUpdate refreshes it when
        /// ChangeMasterHead is raised.
        /// </summary>
        private void OnHeadItemEvent(UIProfilePageItem tmpItem)
        {
            for (int i=0;i< mRootObject.transform.childCount;i++)
            {
                mRootObject.transform.GetChild(i).GetComponent<UIProfilePageItem>().UnSelect();
            }
            tmpItem.Select();
            RenteZo<LobbyManager>.GetInstance().UpdateIcon(tmpItem.GetID().ToString());
        }

        /// <summary>
        /// Checks the password fields in a fixed order (old, new and confirm non-empty, then
        /// confirm equal to new) and picks the tip text for the first check that fails. Only when
        /// all pass is UpdatePasword called, returning before any tip page opens; for example old
        /// "a", new "b", confirm "c" yields KEY_PROFILE_CHECK_OLD_AND_NEW.
        /// </summary>
        private void onSubmitButton()
        {
            RenteZo<SoundManager>.GetInstance().Play_SE(CommonSound.CLICK);
            Debug.Log("提交密码修改");
            string tip = string.Empty;
            if (mOldPasswordInputField.text != null && mOldPasswordInputField.text.Length > 0)
            {
                if (mNewPasswordInputField.text != null && mNewPasswordInputField.text.Length > 0)
                {
                    if (mConfirmPasswordInputField.text != null && mConfirmPasswordInputField.text.Length > 0)
                    {
                        if (mConfirmPasswordInputField.text.Equals(mNewPasswordInputField.text))
                        {
                            RenteZo<LobbyManager>.GetInstance().UpdatePasword(mOldPasswordInputField.text, mNewPasswordInputField.text);
                            return;
                        }
                        else
                        {
                            tip = RenteZo<LocManager>.GetInstance().GetText(GeneralTextId.KEY_PROFILE_CHECK_OLD_AND_NEW);
                        }
                    }
                    else
                    {
                        tip = RenteZo<LocManager>.GetInstance().GetText(GeneralTextId.KEY_PROFILE_CHECK_CONFIRMPASS);
                    }
                }
                else
                {
                    tip = RenteZo<LocManager>.GetInstance().GetText(GeneralTextId.KEY_PROFILE_CHECK_NEWPASS);
                }
            }
            else
            {
                tip = RenteZo<LocManager>.GetInstance().GetText(GeneralTextId.KEY_PROFILE_CHECK_OLDPASS);
            }
            // Shows the tips page with the chosen localized message; nothing is shown if the page
            // or its UITipsPage component is not found.
            GameObject go = UIManager.ShowPage(UIManager.TipsPagePath, false);
            if (go != null)
            {
                UITipsPage tipPage = go.GetComponent<UITipsPage>();
                if (tipPage != null)
                {
                    tipPage.OpenTipsPage(tip,1f);
                }
            }
        }
        /// <summary>
        /// Unlocks the name field for typing; SubmitName locks it again when editing ends.
        /// </summary>
        private void OnEditButton()
        {
            RenteZo<SoundManager>.GetInstance().Play_SE(CommonSound.CLICK);
            Debug.Log("编辑用户名");
            mNameInputField.interactable = true;
            mNameInputField.readOnly = false;
        }
        /// <summary>
        /// Removes the ChangeMasterHead listener added in SetData before hiding, using
        /// GetInstanceWithoutCreate so closing never creates the notifier just to unregister.
        /// </summary>
        private void OnBackButton()
        {
            RenteZo<SoundManager>.GetInstance().Play_SE(CommonSound.CLOSE);
            Debug.Log("关闭用户详情");
            if(RenteZo<GlobalEventNotify>.GetInstanceWithoutCreate()!=null)
            {
                RenteZo<GlobalEventNotify>.GetInstanceWithoutCreate().RemoveListener(ObSystemEventType.ChangeMasterHead, LobbyPlayerInfoUpdate);
            }
            UIManager.HidePage(UIManager.ProfilePage_PATH);
        }

        /// <summary>
        /// Handler for ChangeMasterHead that ignores key and data and rereads the account info,
        /// with the same empty-means-0 and int.Parse rule as SetIcons, then refreshes the name
        /// field and header image. The null check on mHeadImage covers an event arriving after
        /// OnDestroy cleared it.
        /// </summary>
        private void LobbyPlayerInfoUpdate(int key, object data)
        {
            int iconID = 0;
            ClientProto.AccountBaseInfo userInfo = RenteZo<LoginManager>.GetInstance().GetAccountBaseInfo();
            if (userInfo != null)
            {
                string id = userInfo.icon;
                if (id == null || (id != null && id.Length == 0))
                {
                    iconID = 0;
                }
                else
                {
                    iconID = int.Parse(id);
                }
                mNameInputField.text = userInfo.name;
            }
            Sprite sp = UIManager.GetHeadIconSprite(iconID);
            if (sp != null && mHeadImage!=null)
            {
                mHeadImage.sprite = sp;
            }
        }

        /// <summary>
        /// Detaches exactly the listeners OnEnable attached, so disabling and re-enabling the page
        /// does not register duplicates.
        /// </summary>
        void OnDisable()
        {
            mBackButton.onClick.RemoveListener(OnBackButton);
            mEditButton.onClick.RemoveListener(OnEditButton);
            mSubmitButton.onClick.RemoveListener(onSubmitButton);
            mNameInputField.onEndEdit.RemoveListener(SubmitName);
        }

        /// <summary>
        /// Registers the ChangeMasterHead listener that OnBackButton later removes, builds the icon
        /// list and shows the current name; calling it again adds another listener and another set
        /// of icon items.
        /// </summary>
        public void SetData()
        {
            RenteZo<GlobalEventNotify>.GetInstance().AddListener(ObSystemEventType.ChangeMasterHead, LobbyPlayerInfoUpdate);
            SetIcons();
            ClientProto.AccountBaseInfo userInfo = RenteZo<LoginManager>.GetInstance().GetAccountBaseInfo();
            if (userInfo != null)
            {
                mNameInputField.text = userInfo.name;
            }
        }

        void OnEnable()
        {
            mBackButton.onClick.AddListener(OnBackButton);
            mEditButton.onClick.AddListener(OnEditButton);
            mSubmitButton.onClick.AddListener(onSubmitButton);
            mNameInputField.onEndEdit.AddListener(SubmitName);
        }

        /// <summary>
        /// Runs when the name field ends editing: locks the field again and sends its current text
        /// to LobbyManager.SetPlayerName.
        /// </summary>
        private void SubmitName(string text)
        {
            mNameInputField.interactable = false;
            mNameInputField.readOnly = true;
            RenteZo<LobbyManager>.GetInstance().SetPlayerName(mNameInputField.text);
        }
    	// Use this for initialization
        void Start ()
        {
	        
        }
    }
