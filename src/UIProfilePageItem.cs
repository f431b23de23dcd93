/*
 * One selectable head-icon entry in the profile page's list. Initialize puts the sprite on both
 * the plain and the masked image, stores the index as its ID and keeps the click callback; a
 * button click plays a sound and passes the item itself to that callback. Select and UnSelect
 * switch between the plain image and the masked image with its mark.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class UIProfilePageItem : MonoBehaviour
    {

        [SerializeField]
        private Button mHeadItemButton;
        [SerializeField]
        private Image mIconImage;
        [SerializeField]
        private Image mIconMaskImage;
        [SerializeField]
        private Image mMarkImage;

        public delegate void OnHeadItemEvent(UIProfilePageItem item);
        /// <summary>
        /// Set by Initialize; a click before Initialize only plays the sound, because the callback
        /// is still null.
        /// </summary>
        public OnHeadItemEvent onHeadItemEvent;

        /// <summary>
        /// Index in the head-icon sprite array, returned by GetID.
        /// </summary>
        private int mID;
    	// Use this for initialization
        void Start()
        {
        }

        private void OnButtonEvent()
        {
            RenteZo<SoundManager>.GetInstance().Play_SE(CommonSound.CLICK);
            if (onHeadItemEvent != null)
            {
                onHeadItemEvent(this);
            }
        }

        public int GetID()
        {
            return mID;
        }
        /// <summary>
        /// Paired with OnDisable so re-enabling the item does not add the button listener twice.
        /// </summary>
        void OnEnable()
        {
            mHeadItemButton.onClick.AddListener(OnButtonEvent);
        }

        void OnDisable()
        {
            mHeadItemButton.onClick.RemoveListener(OnButtonEvent);
        }

        public void Initialize(Sprite head,int id,OnHeadItemEvent call)
        {
            onHeadItemEvent = call;
            mID = id;
            mIconImage.sprite = head;
            mIconMaskImage.sprite = head;
        }

        public void UnSelect()
        {
            mIconImage.gameObject.SetActive(true);
            mIconMaskImage.gameObject.SetActive(false);
            mMarkImage.gameObject.SetActive(false);
        }

        void OnDestroy()
        {
            mHeadItemButton = null;
            mIconImage = null;
            mIconMaskImage = null;
            mMarkImage = null;
            onHeadItemEvent = null;
        }

        public void Select()
        {
            mIconImage.gameObject.SetActive(false);
            mIconMaskImage.gameObject.SetActive(true);
            mMarkImage.gameObject.SetActive(true);
        }
    }
