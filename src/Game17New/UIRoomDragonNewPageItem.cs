/*
 * Drives one row of the room list. UpdateData copies a room record (room id, occupant name,
 * cent-per-point and buy-in) into the row's labels, stripes the background by chain index, and
 * shows a PLAY button when the seat name is empty or VIEW otherwise. Clicking the button plays a
 * click sound and asks LobbyManager to join the fixed room whose id was stored by the last
 * UpdateData. The click listener is attached in Start and detached in OnDestroy. SetImages fills
 * an icon container from a sprite array, cloning extra icons through GenImage when there are too
 * few.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Purchasing;

namespace Game17New
{
    internal sealed class UIRoomDragonNewPageItem : MonoBehaviour
    {
        [SerializeField]
        private Text       m_NumText;
        [SerializeField]
        private Text       m_NickNameText;
        [SerializeField]
        private Text       m_PlayBtnText;
        [SerializeField]
        private Text       m_MinorText;
        [SerializeField]
        private Text       m_MiniText;
        [SerializeField]
        private Image      m_BkgImage;
        [SerializeField]
        private Image      m_PlayBtnOnImage;
        [SerializeField]
        private Button     m_PlayButton;
        [SerializeField]
        private GameObject m_MinorRoot;
        [SerializeField]
        private GameObject m_MiniRoot;
        [SerializeField]
        private Color      m_ButtonPlayColor = Color.black;
        [SerializeField]
        private Color      m_ButtonViewColor = Color.white;

        /// <summary>
        /// Written only by UpdateData. It is read both by the skip check there and by the join
        /// request on click, so a click before any UpdateData sends room 0.
        /// </summary>
        private int        _roomId;
        /// <summary>
        /// Stays -1 until UpdateData first runs. After that it holds the chain index last shown.
        /// </summary>
        int _index = -1;

        public int index
        {
            get
            {
                return _index;
            }

            set
            {
                _index = value;
            }
        }

        /// <summary>
        /// Clones the template num times under the template's own parent, resets each clone's scale
        /// and position, and activates it. A num of 0 returns an empty array. An entry is null if
        /// the clone has no Image component.
        /// </summary>
        Image[] GenImage(GameObject min, int num)
        {
            Image[] images = new Image[num];
            for (int i = 0; i < num; ++i)
            {
                GameObject go = Instantiate(min, min.transform.parent);
                go.transform.localScale = Vector3.one;
                go.transform.localPosition = Vector3.zero;

                go.SetActive(true);
                images[i] = go.GetComponent<Image>();
            }
            return images;
        }

        internal bool UpdateData(int chainIndex, UIRoomDragonNewPage.DataInfo data)
        {
            gameObject.SetActive(true);
            // The row's object name stores the chain index it last showed. If the name already
            // matches and the row shows this room with this occupant, the refresh is skipped and
            // false is returned, so a caller can tell that nothing changed.
            if (gameObject.name.CompareTo(chainIndex.ToString()) == 0 && _roomId == data.roomId && m_NickNameText.text == data.name)
                return false;

            // Sets the GameObject's name, which is what the skip check above compares against on
            // the next call.
            name = chainIndex.ToString();

            // Only even chain indexes show the background, so rows 0, 2 and 4 are shaded and rows
            // 1, 3 and 5 are not.
            m_BkgImage.enabled = chainIndex % 2 == 0;
            m_NumText.text = data.roomId.ToString();
            m_NickNameText.text = data.name;
            m_MinorText.text = NumberTool.DoubleFormat(data.cent_per_point);
            m_MiniText.text = NumberTool.DoubleFormat(data.buy_in_chip);
            // An empty occupant name means the seat is free, so the button reads PLAY in the play
            // color. Otherwise it reads VIEW in the view color.
            SetPlayButtonOn(string.IsNullOrEmpty(data.name));
            _roomId = data.roomId;
            _index = chainIndex;

            return true;
        }

        void SetPlayButtonOn(bool is_on)
        {
            m_PlayBtnOnImage.enabled = is_on;
            m_PlayBtnText.text = is_on ? "PLAY" : "VIEW";
            m_PlayBtnText.color = is_on ? m_ButtonPlayColor : m_ButtonViewColor;
        }

        /// <summary>
        /// The search includes inactive children, and iconRoot itself if it carries an Image. A
        /// null sprite array hides every icon. Growing needs at least one existing Image to clone,
        /// because theIcon[0] is the template.
        /// </summary>
        void SetImages(GameObject iconRoot, Sprite[] iconSprites)
        {
            Image[] theIcon = iconRoot.GetComponentsInChildren<Image>(true);

            if (iconSprites == null)
            {
                for (int i = 0; i < theIcon.Length; ++i)
                    theIcon[i].gameObject.SetActive(false);
                return;
            }

            // Example with 2 existing icons and 5 sprites: 3 clones are made, the combined array
            // holds 5, and all 5 are shown. With 5 icons and 2 sprites, the first 2 are shown and
            // the last 3 are hidden.
            if (theIcon.Length < iconSprites.Length)
            {
                Image[] showIamges = GenImage(theIcon[0].gameObject, iconSprites.Length - theIcon.Length);
                Image[] AllImages = new Image[iconSprites.Length];

                theIcon.CopyTo(AllImages, 0);
                showIamges.CopyTo(AllImages, theIcon.Length);

                theIcon = AllImages;
            }

            for (int i = 0; i < theIcon.Length; ++i)
            {
                if (i < iconSprites.Length)
                {
                    theIcon[i].sprite = iconSprites[i];
                    theIcon[i].gameObject.SetActive(true);
                }
                else
                {
                    theIcon[i].gameObject.SetActive(false);
                }
            }
        }

        private void Start()
        {
            if (m_PlayButton != null)
            {
                // The listener is added only when a button is assigned in the inspector, and it is
                // matched by the removal in OnDestroy.
                m_PlayButton.onClick.AddListener(OnPlayButtonClick);
            }
        }

        void Remove_Listener()
        {
            if (m_PlayButton != null)
            {
                m_PlayButton.onClick.RemoveListener(OnPlayButtonClick);
                m_PlayButton = null;
            }

            m_NumText = null;
            m_PlayBtnText = null;
            m_BkgImage = null;
            m_PlayBtnOnImage = null;
            m_MinorRoot = null;
            m_MiniRoot = null;
            m_PlayButton = null;
        }

        void OnPlayButtonClick()
        {
            Debug.Log("enter room : " + this.name);
            RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(SevenPokerSoundId.SevenPoker_CLICK));
            // The room id goes to the lobby as a string, paired with this page's fixed game id.
            RenteZo<LobbyManager>.GetInstance().JoinFixRoom(UIRoomDragonNewPage.GAME_ID, _roomId.ToString(), -1);
        }

        /// <summary>
        /// Detaches the click handler and drops the serialized references when the row is
        /// destroyed.
        /// </summary>
        void OnDestroy()
        {
            if (m_PlayButton != null)
            {
                m_PlayButton.onClick.RemoveListener(OnPlayButtonClick);
                m_PlayButton = null;
            }

            m_NumText = null;
            m_PlayBtnText = null;
            m_BkgImage = null;
            m_PlayBtnOnImage = null;
            m_MinorRoot = null;
            m_MiniRoot = null;
            m_PlayButton = null;
        }
    }
}
