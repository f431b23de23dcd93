/*
 * Fills one row of a room list from a RoomData entry and joins that room when its button is
 * clicked. SetItem or SetRoomItem write the room number and nickname, stripe the background and
 * pick PLAY or VIEW styling. They also keep the room id that the click handler passes to
 * LobbyManager.JoinFixRoom. The row's GameObject name works as a cached index, so filling a row
 * again with the index it already shows does nothing. Start registers the click handler; OnDestroy
 * removes it and clears the serialized references.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Game18
{
    internal sealed class UIRoomCashCovePageItem : MonoBehaviour
    {
        #region SerializeField Variabls
        [SerializeField] private Text m_NumText = null;

        [SerializeField] private Text m_NickNameText = null;

        [SerializeField] private Text m_PlayBtnText = null;

        [SerializeField] private Image m_BkgImage = null;

        [SerializeField] private Image m_PlayBtnOnImage = null;

        [SerializeField] private Button m_PlayButton = null;

        /// <summary>
        /// Text colours for the PLAY and VIEW states, applied by SwitchPlayButton and
        /// SetPlayButtonState.
        /// </summary>
        [SerializeField] private Color m_ButtonPlayColor = Color.black;

        [SerializeField] private Color m_ButtonViewColor = Color.white;

        #endregion

        #region Private Variabls

        /// <summary>
        /// Stays -1 until SetItem, SetRoomItem or a SetNumber call assigns it.
        /// </summary>
        private int _index = -1;

        /// <summary>
        /// Sent as a string when joining; stays 0 until SetItem or SetRoomItem runs.
        /// </summary>
        private int _roomId;

        #endregion

        #region Unity Methods
        private void Start()
        {
            if (m_PlayButton != null)
            {
                m_PlayButton.onClick.AddListener(OnClickEnter);
            }
        }

        private void OnDestroy()
        {
            if (m_PlayButton != null)
            {
                m_PlayButton.onClick.RemoveListener(OnClickEnter);
                m_PlayButton = null;
            }

            m_NumText = null;
            m_PlayBtnText = null;
            m_BkgImage = null;
            m_PlayBtnOnImage = null;
            m_PlayButton = null;
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Clones the template under its own parent with unit scale and zero local position, and
        /// activates each clone; an entry is null if a clone has no Image.
        /// </summary>
        private Image[] CreateChildImages(GameObject canceledLineObj, int childCount)
        {
            Image[] images = new Image[childCount];
            for (int i = 0; i < childCount; i++)
            {
                GameObject obj = GameObject.Instantiate(canceledLineObj, canceledLineObj.transform.parent);
                obj.transform.localScale = Vector3.one;
                obj.transform.localPosition = Vector3.zero;
                obj.SetActive(true);

                images[i] = obj.GetComponent<Image>();
            }
            return images;
        }

        private void OnClickEnter()
        {
            print("enter room : " + name);

            // Plays the click sound before asking the lobby to join; the last argument is passed
            // as -1L.
            RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(SevenPokerSoundId.SevenPoker_CLICK));
            RenteZo<LobbyManager>.GetInstance().JoinFixRoom(UIRoomSlotMachine.GameCashCoveId, _roomId.ToString(), -1L);
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// true enables the highlight image and shows "PLAY" in the play colour; false shows "VIEW"
        /// in the view colour.
        /// </summary>
        private void SwitchPlayButton(bool isSwtich)
        {
            m_PlayBtnOnImage.enabled = isSwtich;
            m_PlayBtnText.text = isSwtich ? "PLAY" : "VIEW";
            m_PlayBtnText.color = isSwtich ? m_ButtonPlayColor : m_ButtonViewColor;
        }

        /// <summary>
        /// Makes the Image objects under canceledLineObj show the sprites in order, counting
        /// inactive ones and the root if it has an Image. A null array hides every image. With 3
        /// images and 5 sprites, 2 copies of the first image are added and all 5 are shown. With 5
        /// images and 2 sprites, the first 2 get sprites and the other 3 are hidden.
        /// </summary>
        void SetAceOfWarButton(GameObject canceledLineObj, Sprite[] sprites)
        {
            Image[] images = canceledLineObj.GetComponentsInChildren<Image>(true);

            if (sprites == null)
            {
                for (int i = 0; i < images.Length; i++)
                {
                    images[i].gameObject.SetActive(false);
                }
                return;
            }

            // Copies of images[0] are appended after the existing images, so existing indices keep
            // their sprites' order.
            if (images.Length < sprites.Length)
            {
                Image[] 모자르면넣어준이미지들 = CreateChildObjAndGetAllComponents(images[0].gameObject, sprites.Length - images.Length);
                Image[] images2 = new Image[sprites.Length];
                images.CopyTo(images2, 0);
                모자르면넣어준이미지들.CopyTo(images2, images.Length);
                images = images2;
            }

            for (int i = 0; i < images.Length; i++)
            {
                if (i < sprites.Length)
                {
                    images[i].sprite = sprites[i];
                    images[i].gameObject.SetActive(true);
                }
                else
                {
                    images[i].gameObject.SetActive(false);
                }
            }
        }

        /// <summary>
        /// Same sprite-to-image filling as SetAceOfWarButton, for lineObj and spriteList.
        /// </summary>
        private void SetAceOfWarButton2(GameObject lineObj, Sprite[] spriteList)
        {
            Image[] images = lineObj.GetComponentsInChildren<Image>(true);

            if (spriteList == null)
            {
                for (int i = 0; i < images.Length; i++)
                {
                    images[i].gameObject.SetActive(false);
                }
                return;
            }

            if (images.Length < spriteList.Length)
            {
                Image[] 모자르면넣어준이미지들 = CreateChildObjAndGetAllComponents(images[0].gameObject, spriteList.Length - images.Length);
                Image[] images2 = new Image[spriteList.Length];
                images.CopyTo(images2, 0);
                모자르면넣어준이미지들.CopyTo(images2, images.Length);
                images = images2;
            }

            for (int i = 0; i < images.Length; i++)
            {
                if (i < spriteList.Length)
                {
                    images[i].sprite = spriteList[i];
                    images[i].gameObject.SetActive(true);
                }
                else
                {
                    images[i].gameObject.SetActive(false);
                }
            }
        }

        /// <summary>
        /// Each clone gets the template's parent, unit scale and zero local position, and is
        /// activated whether or not the template was active.
        /// </summary>
        private Image[] CreateChildObjAndGetAllComponents(GameObject template, int count)
        {
            Image[] images = new Image[count];
            for (int i = 0; i < count; i++)
            {
                GameObject obj = GameObject.Instantiate(template, template.transform.parent);
                obj.transform.localScale = Vector3.one;
                obj.transform.localPosition = Vector3.zero;
                obj.SetActive(true);

                images[i] = obj.GetComponent<Image>();
            }
            return images;
        }

        /// <summary>
        /// Returns false without changes when the object's name already equals the index. Otherwise
        /// it fills the row and returns true. Even indices enable the background image (0, 2, 4
        /// shaded; 1, 3 plain). An empty nickname gives PLAY styling and a set nickname gives VIEW.
        /// The name is updated first, so a second call with the same index is skipped.
        /// </summary>
        internal bool SetItem(int index, UIRoomCashCovePage.RoomData roomInfo)
        {
            gameObject.SetActive(true);
            if (gameObject.name.CompareTo(index.ToString()) == 0)
            {////재활용반복출력
                return false;
            }
            else
            {
                name = index.ToString();

                m_BkgImage.enabled = index % 2 == 0;
                m_NumText.text = roomInfo.roomId.ToString();
                m_NickNameText.text = roomInfo.nickName;

                SwitchPlayButton(string.IsNullOrEmpty(roomInfo.nickName));

                _roomId = roomInfo.roomId;
                _index = index;
                return true;
            }

        }

        /// <summary>
        /// Changes only _index, not the name or room id, so it does not affect the skip check in
        /// SetItem.
        /// </summary>
        public void SetNumber(int index)
        {
            _index = index;
        }

        #endregion

        public int GetNumber()
        {
            return _index;
        }

        /// <summary>
        /// Returns the same field as GetNumber.
        /// </summary>
        public int GetIndex()
        {
            return _index;
        }

        /// <summary>
        /// Does the same as OnClickEnter: plays the click sound, then joins the room stored in
        /// _roomId.
        /// </summary>
        private void OnClickButton()
        {
            print("enter room : " + name);

            RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(SevenPokerSoundId.SevenPoker_CLICK));
            RenteZo<LobbyManager>.GetInstance().JoinFixRoom(UIRoomSlotMachine.GameCashCoveId, _roomId.ToString(), -1L);
        }

        private void SetPlayButtonState(bool isSwtich)
        {
            m_PlayBtnOnImage.enabled = isSwtich;
            m_PlayBtnText.text = isSwtich ? "PLAY" : "VIEW";
            m_PlayBtnText.color = isSwtich ? m_ButtonPlayColor : m_ButtonViewColor;
        }

        public void SetNumber2(int index)
        {
            _index = index;
        }

        /// <summary>
        /// UnityEvent keeps duplicate listeners, so calling this after Start makes one click join
        /// twice.
        /// </summary>
        private void AddClickListener()
        {
            if (m_PlayButton != null)
            {
                m_PlayButton.onClick.AddListener(OnClickEnter);
            }
        }

        /// <summary>
        /// Does the same as OnDestroy. After it runs, the setters that write through these fields
        /// throw NullReferenceException.
        /// </summary>
        private void ReleaseReferences()
        {
            if (m_PlayButton != null)
            {
                m_PlayButton.onClick.RemoveListener(OnClickEnter);
                m_PlayButton = null;
            }

            m_NumText = null;
            m_PlayBtnText = null;
            m_BkgImage = null;
            m_PlayBtnOnImage = null;
            m_PlayButton = null;
        }

        /// <summary>
        /// Same behaviour and return value as SetItem, with an early return in place of the else
        /// branch.
        /// </summary>
        internal bool SetRoomItem(int index, UIRoomCashCovePage.RoomData roomInfo)
        {
            gameObject.SetActive(true);
            if (gameObject.name.CompareTo(index.ToString()) == 0)
            {
                return false;
            }

            name = index.ToString();

            m_BkgImage.enabled = index % 2 == 0;
            m_NumText.text = roomInfo.roomId.ToString();
            m_NickNameText.text = roomInfo.nickName;

            SwitchPlayButton(string.IsNullOrEmpty(roomInfo.nickName));

            _roomId = roomInfo.roomId;
            _index = index;
            return true;
        }
    }
}
