/*
 * Drives a lobby page that lists the rooms of one game in two layouts, horizontal and vertical,
 * kept in step. On enable it wires its controls, asks the lobby for a room list, and polls again
 * every GameConst.RoomListRefreshTime. Each reply rebuilds the room-type tabs and the room lists
 * and resets sorting to ascending room number. The full reply is kept apart from the shown list,
 * which search narrows and the sort buttons reorder. Every such change ends in
 * RefreshScrollContent, which resizes the scroll content and rebinds a small pool of row items
 * that the scroll handlers rotate as rows pass. Switching orientation copies the scroll position
 * across.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Game20
{
    /// <summary>
    /// UI super dragon deluxe page.
    /// </summary>
    internal class UIRoomSDDeluxePage : MonoBehaviour
    {
        enum EnBtnColor
        {
            Blue,
            Pink,
            Red,
            Green
        }

        /// <summary>
        /// Horizontal layout. Most of these references are null-checked where used, but
        /// m_PlayerChipsText, m_ScrollRect, m_SortNoButton, m_SortNameButton and m_DataItems are
        /// used directly and must be assigned.
        /// </summary>
        [Header("Horizontal")]
        [Space(10f)]
        [SerializeField]
        private Text m_PlayerChipsText;

        [SerializeField] private Image m_MusicLimitImg;
        [SerializeField]
        private Button m_MusicButton;

        [SerializeField]
        private Button m_BankButton;

        [SerializeField]
        private Button m_TranButton;

        [SerializeField]
        private Button m_HomeButton;

        [SerializeField]
        private Button m_SortNoButton;

        [SerializeField]
        private Button m_SortNameButton;

        [SerializeField]
        private Button m_RefreshButton;

        [SerializeField]
        private InputField m_TableIdSearchInputField;

        [SerializeField]
        private GameObject m_RoomTypeBtnPrefabGo;

        [SerializeField]
        private RectTransform m_RoomTypeRootGo;

        [SerializeField]
        private GameObject m_JackpotBtnPrefabGo;

        [SerializeField]
        private RectTransform m_JackpotRootGo;

        [SerializeField]
        private ScrollRect m_ScrollRect;

        /// <summary>
        /// Fixed pool of row items. UpdateRoomInfos copies it once into _roomInfoItemLst, whose
        /// order the scroll handler rotates. It needs at least one item, because
        /// RefreshScrollContent reads the first item's height.
        /// </summary>
        [SerializeField]
        protected UIRoomSDDeluxePageItem[] m_DataItems;

        /// <summary>
        /// Vertical layout. Each reference is optional and null-checked where used. When
        /// m_ScrollRectV is assigned, m_DataItemsV needs at least one item, and OnWhirlChanged only
        /// acts when both scroll rects are set.
        /// </summary>
        [Header("Vertical")]
        [Space(10f)]
        [SerializeField]
        private Text m_PlayerChipsTextV;

        [SerializeField] private Image m_MusicLimitImgV;
        [SerializeField]
        private Button m_MusicButtonV;

        [SerializeField]
        private Button m_BankButtonV;

        [SerializeField]
        private Button m_TranButtonV;

        [SerializeField]
        private Button m_HomeButtonV;

        [SerializeField]
        private Button m_SortNoButtonV;

        [SerializeField]
        private Button m_SortNameButtonV;

        [SerializeField]
        private Button m_RefreshButtonV;

        [SerializeField]
        private InputField m_TableIdSearchInputFieldV;

        [SerializeField]
        private GameObject m_RoomTypeBtnPrefabGoV;

        [SerializeField]
        private RectTransform m_RoomTypeRootGoV;

        [SerializeField]
        private GameObject m_JackpotBtnPrefabGoV;

        [SerializeField]
        private RectTransform m_JackpotRootGoV;

        [SerializeField]
        private ScrollRect m_ScrollRectV;

        [SerializeField]
        protected UIRoomSDDeluxePageItem[] m_DataItemsV;
        /// <summary>
        /// Raises onWhirlChange when the display switches orientation. Start subscribes to it and
        /// OnDestroy releases it.
        /// </summary>
        [SerializeField] private UIWhirlScp m_UIWhirlScp;
        /// <summary>
        /// Label colours that SetTabButtonStatus gives the selected and unselected room-type tabs.
        /// </summary>
        [SerializeField] private Color m_TabBtnTextOnColor = Color.white;
        [SerializeField] private Color m_TabBtnTextOffColor = Color.gray;

        /// <summary>
        /// _roomInfobothLst holds every room of the last reply, and _roomInfoShowLst holds the rows
        /// actually shown after search and sort. Both hold the same RoomInfo objects, and
        /// OnSearchValueChanged may replace the shown list with a new one.
        /// </summary>
        protected List<RoomInfo> _roomInfoShowLst;
        protected List<RoomInfo> _roomInfobothLst;
        /// <summary>
        /// Working copies of the item pools. Their order changes as items are recycled, so after
        /// each scroll update element 0 is the item for the top shown row.
        /// </summary>
        protected List<UIRoomSDDeluxePageItem> _roomInfoItemLst;
        protected List<UIRoomSDDeluxePageItem> _roomInfoItemLstV;
        /// <summary>
        /// _iTotalIndex is the shown row count at the last RefreshScrollContent and sets the
        /// content height. The two current indexes are reset to -1 there.
        /// </summary>
        private int _iCurIndex = -1;
        private int _iCurIndexV = -1;
        private int _iTotalIndex = -1;

        private Tweener _grandTextJumpTw = null;
        private Tweener _majorTextJumpTw = null;
        private bool _mustUpdate = false;

        private float _enterTime = -1f;
        /// <summary>
        /// Time of the next automatic room-list query, where -1 means none is scheduled. OnEnable
        /// sets it, and Update moves it forward each time it passes.
        /// </summary>
        private float _nextQueryRoomList = -1f;

        /// <summary>
        /// Requested or applied sort. Only the number and name pairs have comparisons in
        /// SortRoomInfos; every other status compares each pair as equal.
        /// </summary>
        enum ESortStatus
        {
            None,
            NumRaise,
            NumDecline,

            NameRaise,
            NameDecline,

            MinorRaise,
            MinorDecline,

            MiniRaise,
            MiniDecline
        }
        /// <summary>
        /// _willSortStatus is what the next ApplySortStatus uses, and _curSortStatus records what
        /// it last applied. OnEnable sets both to None so its first clear does not sort.
        /// </summary>
        private ESortStatus _willSortStatus = ESortStatus.NumRaise;
        private ESortStatus _curSortStatus = ESortStatus.None;

        /// <summary>
        /// Sorts _roomInfoShowLst in place. With room ids 12, 3 and 7, NumRaise gives 3, 7, 12 and
        /// NumDecline gives 12, 7, 3. Names are compared with string.CompareTo, which uses the
        /// current culture.
        /// </summary>
        private void SortRoomInfos(ESortStatus pSt)
        {
            _roomInfoShowLst.Sort((first, second) =>
            {
                int ret = 0;
                switch (pSt)
                {
                    case ESortStatus.None:
                        break;
                    case ESortStatus.NumRaise:
                        ret = first.roomId.CompareTo(second.roomId);
                        break;
                    case ESortStatus.NumDecline:
                        ret = second.roomId.CompareTo(first.roomId);
                        break;
                    case ESortStatus.NameRaise:
                        // When exactly one entry is null, it sorts after the other in NameRaise
                        // and before it in NameDecline.
                        if (first == null && second == null) { ret = 0; }
                        if (first == null && second != null) { ret = 1; }
                        else if (first != null && second == null) { ret = -1; }
                        else { ret = first.playerName.CompareTo(second.playerName); }
                        break;
                    case ESortStatus.NameDecline:
                        if (first == null && second == null) { ret = 0; }
                        if (first == null && second != null) { ret = -1; }
                        else if (first != null && second == null) { ret = 1; }
                        else { ret = second.playerName.CompareTo(first.playerName); }
                        break;
                    default:
                        break;
                }
                return ret;
            });
        }
        /// <summary>
        /// Rebuilds the view from _roomInfoShowLst. The content height becomes row height times row
        /// count, so the scroll range matches the list: 25 rows of height 80 give 2000. It needs
        /// both item lists built, which is why OnEnable calls UpdateRoomInfos before
        /// ClearRoomInfos.
        /// </summary>
        protected void RefreshScrollContent()
        {

            var i = _roomInfoShowLst.Count;
            _iTotalIndex = i;
            m_ScrollRect.content.GetComponent<RectTransform>().sizeDelta = new Vector2(0, _roomInfoItemLst[0].GetComponent<RectTransform>().sizeDelta.y * _iTotalIndex);

            if (m_ScrollRectV != null)
            {
                m_ScrollRectV.content.GetComponent<RectTransform>().sizeDelta = new Vector2(0, _roomInfoItemLstV[0].GetComponent<RectTransform>().sizeDelta.y * _iTotalIndex);
            }

            _iCurIndex = -1;
            _iCurIndexV = -1;

            // Marking each item with -1 makes the scroll handlers rebind the whole pool even when
            // the top row is unchanged. Without this, a re-sorted or filtered list could keep
            // showing the rows bound before.
            for (int k = 0; k < _roomInfoItemLst.Count; k++)
            {
                _roomInfoItemLst[k].SetIndex(-1);
            }
            for (int k = 0; k < _roomInfoItemLstV.Count; k++)
            {
                _roomInfoItemLstV[k].SetIndex(-1);
            }

            // Sorting must come before the bind calls, which copy rows in the list's current
            // order.
            ApplySortStatus();

            // Runs the scroll handlers by hand at the current positions to bind the visible rows,
            // since nothing has scrolled.
            OnScrollValueChanged(m_ScrollRect.normalizedPosition);
            if (m_ScrollRectV != null)
            {
                OnScrollValueChangedV(m_ScrollRectV.normalizedPosition);
            }
        }

        /// <summary>
        /// Room type currently selected, -1 until a reply or a tab click sets it. It is sent with
        /// each room-list query and matched against button names to light the active tab. It keeps
        /// its value across disable and enable.
        /// </summary>
        protected int _iRoomTypeIndex = -1;
        /// <summary>
        /// Button arrays are indexed by position in the last type list. They grow when a longer
        /// list arrives and never shrink.
        /// </summary>
        Button[] _roomTypeButtons;
        Button[] _roomTypeButtonsV;
        Button[] _jackpotButtons;
        Button[] _jackpotButtonsV;
        /// <summary>
        /// Builds or updates one jackpot button per entry in each layout, labelled with an R
        /// prefix. Existing buttons lose their listeners, then are relabelled and shown again. Root
        /// children past the list's length are set inactive, so a shorter list leaves the extra
        /// buttons in place but hidden.
        /// </summary>
        private void CreateJackpotButtons(int[] jackpotTypes)
        {
            if (jackpotTypes == null)
            {
                return;
            }
            if (jackpotTypes != null)
            {
                // Arrays are made on first use at the list's size. When a longer list arrives they
                // are copied into larger arrays, which keeps the buttons already made.
                _jackpotButtons = _jackpotButtons ?? new Button[jackpotTypes.Length];
                _jackpotButtonsV = _jackpotButtonsV ?? new Button[jackpotTypes.Length];

                if (_jackpotButtons.Length < jackpotTypes.Length)
                {
                    Button[] _temp = new Button[jackpotTypes.Length];
                    Array.Copy(_jackpotButtons, _temp, _jackpotButtons.Length);
                    _jackpotButtons = _temp;
                    _temp = new Button[jackpotTypes.Length];
                    Array.Copy(_jackpotButtonsV, _temp, _jackpotButtonsV.Length);
                    _jackpotButtonsV = _temp;
                }

                // Clearing stops at the first empty slot. Buttons fill the array from the front,
                // so this covers the ones made so far.
                for (int i = 0, Max = _jackpotButtons.Length; i < Max && _jackpotButtons[i]; i++)
                {
                    _jackpotButtons[i].onClick.RemoveAllListeners();
                }
                for (int i = 0, Max = _jackpotButtons.Length; i < Max && _jackpotButtonsV[i]; i++)
                {
                    _jackpotButtonsV[i].onClick.RemoveAllListeners();
                }

                // Each button gets an equal share of the root width, capped at the prefab width. A
                // 600-wide root and 4 types give 150, which is cut to 120 if the prefab is 120
                // wide.
                float btnWidth = 0;
                float btnWidthV = 0;
                if (m_JackpotRootGo != null && m_JackpotBtnPrefabGo != null)
                {
                    btnWidth = m_JackpotRootGo.sizeDelta.x / jackpotTypes.Length;
                    float val = m_JackpotBtnPrefabGo.GetComponent<RectTransform>().sizeDelta.x;
                    if (btnWidth > val)
                        btnWidth = val;

                    //将多余的按钮去掉
                    int count = m_JackpotRootGo.transform.childCount;
                    for (int i = jackpotTypes.Length; i < count; i++)
                    {
                        m_JackpotRootGo.GetChild(i).gameObject.SetActive(false);
                    }
                }
                if (m_JackpotRootGoV != null && m_JackpotBtnPrefabGoV != null)
                {
                    btnWidthV = m_JackpotRootGoV.sizeDelta.x / jackpotTypes.Length;
                    float val2 = m_JackpotBtnPrefabGoV.GetComponent<RectTransform>().sizeDelta.x;
                    if (btnWidthV > val2)
                        btnWidthV = val2;

                    //将多余的按钮去掉
                    int count = m_JackpotRootGoV.transform.childCount;
                    for (int i = jackpotTypes.Length; i < count; i++)
                    {
                        m_JackpotRootGoV.GetChild(i).gameObject.SetActive(false);
                    }
                }
                for (int i = 0; i < jackpotTypes.Length; i++)
                {
                    // Copied on each iteration so each click delegate keeps its own position. A
                    // delegate capturing i would see the value i has after the loop ends.
                    int index = i;

                    if (m_JackpotRootGo != null && m_JackpotBtnPrefabGo != null)
                    {
                        //如果还没有按钮
                        if (index >= m_JackpotRootGo.childCount || _jackpotButtons[index] == null)
                        {
                            _jackpotButtons[index] = CreateButton(jackpotTypes[index], m_JackpotBtnPrefabGo, m_JackpotRootGo, "R");
                        }//已经创建按钮
                        else
                        {
                            _jackpotButtons[index].transform.GetComponentInChildren<Text>().text = "R" + jackpotTypes[index].ToString();
                            _jackpotButtons[index].gameObject.name = jackpotTypes[index].ToString();
                            _jackpotButtons[index].gameObject.SetActive(true);
                        }

                        // The delegate reads jackpotTypes at click time from the array passed in,
                        // so it reports the type at this position in that array.
                        _jackpotButtons[index].onClick.AddListener(delegate ()
                        {
                            OnJackpotButtonClick(jackpotTypes[index]);
                        });
                    }

                    // The width is applied on every call, so a changed type count also resizes
                    // buttons that already exist.
                    var sizeDelta = _jackpotButtons[index].GetComponent<RectTransform>().sizeDelta;
                    sizeDelta.x = btnWidth;
                    _jackpotButtons[index].GetComponent<RectTransform>().sizeDelta = sizeDelta;

                    if (m_JackpotRootGoV != null && m_JackpotBtnPrefabGoV != null)
                    {
                        //如果还没有按钮
                        if (index >= m_JackpotRootGoV.childCount || _jackpotButtonsV[index] == null)
                        {
                            _jackpotButtonsV[index] = CreateButton(jackpotTypes[index], m_JackpotBtnPrefabGoV, m_JackpotRootGoV, "R");
                        }//已经创建按钮
                        else
                        {
                            _jackpotButtonsV[index].transform.GetComponentInChildren<Text>().text = "R" + jackpotTypes[index].ToString();
                            _jackpotButtonsV[index].gameObject.name = jackpotTypes[index].ToString();
                            _jackpotButtonsV[index].gameObject.SetActive(true);
                        }
                        _jackpotButtonsV[index].onClick.AddListener(delegate ()
                        {
                            OnJackpotButtonClick(jackpotTypes[index]);
                        });
                    }

                    var sizeDelta2 = _jackpotButtonsV[index].GetComponent<RectTransform>().sizeDelta;
                    sizeDelta2.x = btnWidthV;
                    _jackpotButtonsV[index].GetComponent<RectTransform>().sizeDelta = sizeDelta2;
                }
            }
        }

        /// <summary>
        /// Builds or updates one tab button per room type in each layout. An existing button is
        /// relabelled and rewired on every call. Its name holds the type
        /// number, which RefreshRoomTypeButtons compares with the current type.
        /// </summary>
        protected void CreateRoomTypeButtons(int[] roomTypes)
        {
            if (roomTypes == null)
            {
                return;
            }

            // Same grow-only array handling as the jackpot buttons.
            _roomTypeButtons = _roomTypeButtons ?? new Button[roomTypes.Length];
            _roomTypeButtonsV = _roomTypeButtonsV ?? new Button[roomTypes.Length];

            if (_roomTypeButtons.Length < roomTypes.Length)
            {
                Button[] _temp = new Button[roomTypes.Length];
                Array.Copy(_roomTypeButtons, _temp, _roomTypeButtons.Length);
                _roomTypeButtons = _temp;
                _temp = new Button[roomTypes.Length];
                Array.Copy(_roomTypeButtonsV, _temp, _roomTypeButtonsV.Length);
                _roomTypeButtonsV = _temp;
            }

            // Horizontal tabs share the root height and vertical tabs share the root width, each
            // capped at the prefab size. A 500-high root with 4 types gives 125, which is cut to
            // 100 if the prefab is 100 high.
            float btnHeight = 0;
            float btnWidthV = 0;
            if (m_RoomTypeRootGo != null && m_RoomTypeBtnPrefabGo != null)
            {
                btnHeight = m_RoomTypeRootGo.sizeDelta.y / roomTypes.Length;
                float val = m_RoomTypeBtnPrefabGo.GetComponent<RectTransform>().sizeDelta.y;
                if (btnHeight > val)
                    btnHeight = val;
            }
            if (m_RoomTypeRootGoV != null && m_RoomTypeBtnPrefabGoV != null)
            {
                btnWidthV = m_RoomTypeRootGoV.sizeDelta.x / roomTypes.Length;
                float val2 = m_RoomTypeBtnPrefabGoV.GetComponent<RectTransform>().sizeDelta.x;
                if (btnWidthV > val2)
                    btnWidthV = val2;
            }

            for (int i = 0; i < roomTypes.Length; i++)
            {
                int index = i;

                //如果还没有按钮
                if (_roomTypeButtons[index] == null)
                {
                    // A button is only made when the root and prefab are both set. Otherwise the
                    // slot stays null, and the size step and RemoveListeners skip it.
                    if (m_RoomTypeRootGo != null && m_RoomTypeBtnPrefabGo != null)
                    {
                        _roomTypeButtons[index] = CreateButton(roomTypes[index], m_RoomTypeBtnPrefabGo, m_RoomTypeRootGo, "x");
                        _roomTypeButtons[index].onClick.AddListener(delegate ()
                        {
                            OnRoomTypeButtonClick(roomTypes[index]);
                        });
                    }
                }
                else
                {
                    _roomTypeButtons[index].gameObject.name = roomTypes[index].ToString();
                    _roomTypeButtons[index].transform.GetComponentInChildren<Text>().text = "x" + roomTypes[index].ToString();
                    _roomTypeButtons[index].gameObject.SetActive(true);
                    // Listeners are cleared before adding, so repeated calls leave one runtime
                    // click handler on an existing button rather than stacking them.
                    _roomTypeButtons[index].onClick.RemoveAllListeners();
                    _roomTypeButtons[index].onClick.AddListener(delegate ()
                    {
                        OnRoomTypeButtonClick(roomTypes[index]);
                    });
                }

                if (_roomTypeButtons[index] != null)
                {
                    var sizeDelta = _roomTypeButtons[index].GetComponent<RectTransform>().sizeDelta;
                    sizeDelta.y = btnHeight;
                    _roomTypeButtons[index].GetComponent<RectTransform>().sizeDelta = sizeDelta;
                }

                //如果还没有按钮
                if (_roomTypeButtonsV[index] == null)
                {
                    if (m_RoomTypeRootGoV != null && m_RoomTypeBtnPrefabGoV != null)
                    {
                        _roomTypeButtonsV[index] = CreateButton(roomTypes[index], m_RoomTypeBtnPrefabGoV, m_RoomTypeRootGoV, "x");
                        _roomTypeButtonsV[index].onClick.AddListener(delegate ()
                        {
                            OnRoomTypeButtonClick(roomTypes[index]);
                        });
                    }
                }
                else
                {
                    _roomTypeButtonsV[index].gameObject.name = roomTypes[index].ToString();
                    _roomTypeButtonsV[index].transform.GetComponentInChildren<Text>().text = "x" + roomTypes[index].ToString();
                    _roomTypeButtonsV[index].gameObject.SetActive(true);
                    _roomTypeButtonsV[index].onClick.RemoveAllListeners();
                    _roomTypeButtonsV[index].onClick.AddListener(delegate ()
                    {
                        OnRoomTypeButtonClick(roomTypes[index]);
                    });
                }

                if (_roomTypeButtonsV[index] != null)
                {
                    var sizeDelta2 = _roomTypeButtonsV[index].GetComponent<RectTransform>().sizeDelta;
                    sizeDelta2.x = btnWidthV;
                    _roomTypeButtonsV[index].GetComponent<RectTransform>().sizeDelta = sizeDelta2;
                }
            }
        }

        /// <summary>
        /// Turns both sort arrows back to their unflipped rotation, makes ascending room number the
        /// next sort and empties the shown list. An exception is logged and ends the method early,
        /// skipping the remaining steps; one example is a sort button without the two-level child
        /// that holds its arrow.
        /// </summary>
        protected void ResetSortButtons()
        {
            try
            {
                Transform t = m_SortNoButton.transform.GetChild(0).GetChild(0);
                t.localRotation = Quaternion.Euler(0, 0, 0);
                if (m_SortNoButtonV != null)
                {
                    m_SortNoButtonV.transform.GetChild(0).GetChild(0).localRotation = Quaternion.Euler(0, 0, 0);
                }

                t = m_SortNameButton.transform.GetChild(0).GetChild(0);
                t.localRotation = Quaternion.Euler(0, 0, 0);
                if (m_SortNameButtonV != null)
                {
                    m_SortNameButtonV.transform.GetChild(0).GetChild(0).localRotation = Quaternion.Euler(0, 0, 0);
                }

                // Only the next sort is chosen here. It takes effect in the RefreshScrollContent
                // that ClearRoomInfos runs.
                _willSortStatus = ESortStatus.NumRaise;

                ClearRoomInfos();
            }
            catch (Exception e)
            {
                Debug.LogError("Error at refresh. " + e.Message);
            }
        }

        /// <summary>
        /// Shows or hides both music limit images together, skipping any that are not assigned.
        /// </summary>
        private void SetMusicLimitImage(bool bis)
        {
            try
            {
                if (m_MusicLimitImg != null)
                m_MusicLimitImg.gameObject.SetActive(bis);
                if (m_MusicLimitImgV != null)
                    m_MusicLimitImgV.gameObject.SetActive(bis);
            }
            catch (Exception e)
            {
                Debug.LogError("change mute button image error ." + e.Message);
            }
        }

        /// <summary>
        /// Empties only the shown list. _roomInfobothLst keeps the full reply, so an empty search
        /// can restore it.
        /// </summary>
        private void ClearRoomInfos()
        {
            if (_roomInfoShowLst != null)
            {
                _roomInfoShowLst.Clear();
            }
            RefreshScrollContent();
        }

        #region =================== Event Handlers ==========================
        /// <summary>
        /// Flips the mute setting. When IsMute reports true, SetSoundOn(true) is called and the limit image
        /// is shown. Otherwise both are set to false.
        /// </summary>
        private void OnMusicButtonClick()
        {
            // Afterwards the image is shown when sound has just been switched on. This matches
            // OnEnable, which shows it when IsMute is false.
            if (Game21.Game21Helper.IsMute())
            {
                Game21.Game21Helper.SetSoundOn(true);
                this.SetMusicLimitImage(true);
            }
            else
            {
                Game21.Game21Helper.SetSoundOn(false);
                this.SetMusicLimitImage(false);
            }
        }
        /// <summary>
        /// Toggles the room-number sort between descending and ascending, and the first click after
        /// a reset gives descending. The arrow's rotation stores the state: Quaternion.Euler(180,
        /// 0, 0) has an x component of 1 and the identity has 0. The name arrow is left as it is.
        /// </summary>
        private void OnSortNoButtonClick()
        {
            RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(SDDeluxeSoundId.SDDELUXE_CLICK));
            Transform t = m_SortNoButton.transform.GetChild(0).GetChild(0);
            if (t.localRotation.x != 1f)
            {
                t.localRotation = Quaternion.Euler(180, 0, 0);
                _willSortStatus = ESortStatus.NumDecline;
            }
            else
            {
                t.localRotation = Quaternion.Euler(0, 0, 0);
                _willSortStatus = ESortStatus.NumRaise;
            }

            // The vertical arrow copies the horizontal one, so the horizontal arrow alone holds
            // the state.
            if (m_SortNoButtonV != null)
            {
                m_SortNoButtonV.transform.GetChild(0).GetChild(0).localRotation = t.localRotation;
            }

            // Re-sorts through ApplySortStatus and rebinds the rows at the current scroll
            // position.
            RefreshScrollContent();
        }

        /// <summary>
        /// Same toggle as OnSortNoButtonClick, but for player names, read from and written to the
        /// name arrow.
        /// </summary>
        private void OnSortNameButtonClick()
        {
            RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(SDDeluxeSoundId.SDDELUXE_CLICK));
            Transform t = m_SortNameButton.transform.GetChild(0).GetChild(0);
            if (t.localRotation.x != 1f)
            {
                t.localRotation = Quaternion.Euler(180, 0, 0);
                _willSortStatus = ESortStatus.NameDecline;
            }
            else
            {
                t.localRotation = Quaternion.Euler(0, 0, 0);
                _willSortStatus = ESortStatus.NameRaise;
            }

            if (m_SortNameButtonV != null)
            {
                m_SortNameButtonV.transform.GetChild(0).GetChild(0).localRotation = t.localRotation;
            }

            RefreshScrollContent();
        }

        /// <summary>
        /// Sorts whenever a sort status is requested, so changed list contents are re-sorted too.
        /// </summary>
        private void ApplySortStatus()
        {
            if (_willSortStatus != ESortStatus.None)
            {
                _curSortStatus = _willSortStatus;
                SortRoomInfos(_curSortStatus);
            }
        }
        /// <summary>
        /// Empties the list and search, resets the sort and queries the server again. Setting the
        /// search text raises onValueChanged, and its handler can refill the shown list from the
        /// stored rooms. ResetSortButtons then clears it again, so rows reappear only when the
        /// reply arrives.
        /// </summary>
        private void OnRefreshButtonClick()
        {
            RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(SDDeluxeSoundId.SDDELUXE_CLICK));
            ClearRoomInfos();
            if (m_TableIdSearchInputField != null)
            {
                m_TableIdSearchInputField.text = string.Empty;
            }
            if (m_TableIdSearchInputFieldV != null)
            {
                m_TableIdSearchInputFieldV.text = string.Empty;
            }
            ResetSortButtons();
            RequestRoomList();
        }
        private void OnBankButtonClick()
        {
            RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(SDDeluxeSoundId.SDDELUXE_CLICK));
            GameHelper.OpenBankPage(false);
        }

        /// <summary>
        /// Filters by room-number prefix: with rooms 12, 120 and 312, typing 12 keeps 12 and 120.
        /// An empty value restores all stored rooms, returning early when the counts already match.
        /// FindAll returns a new list that replaces _roomInfoShowLst, and RefreshScrollContent
        /// re-applies the pending sort to it.
        /// </summary>
        private void OnSearchValueChanged(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                if (_roomInfoShowLst.Count == _roomInfobothLst.Count)
                {
                    return;
                }
                _roomInfoShowLst.Clear();
                _roomInfobothLst.ForEach(delegate (RoomInfo info) { _roomInfoShowLst.Add(info); });
            }
            else
            {
                _roomInfoShowLst = _roomInfobothLst.FindAll(delegate (RoomInfo info)
                {
                    return info.roomId.ToString().StartsWith(value);
                });
            }
            RefreshScrollContent();
        }

        /// <summary>
        /// Acts only while UIRoomSlotMachine.GetInstance returns a live object; otherwise the click
        /// does nothing, not even the sound.
        /// </summary>
        private void OnHomeButtonClick()
        {
            if (UIRoomSlotMachine.GetInstance())
            {
                RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(SDDeluxeSoundId.SDDELUXE_CLICK));
                UIRoomSlotMachine.GetInstance().BackButtonClick();
            }
        }

        /// <summary>
        /// Switching type marks the new tab, empties the list at once and queries the server with
        /// the new type. Rows appear again with the reply.
        /// </summary>
        private void OnRoomTypeButtonClick(int roomType)
        {
            RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(SDDeluxeSoundId.SDDELUXE_CLICK));
            _iRoomTypeIndex = roomType;
            RefreshRoomTypeButtons();
            ClearRoomInfos();
            RequestRoomList();
        }

        private void OnJackpotButtonClick(int jackpotType)
        {
        }

        /// <summary>
        /// Maps the scroll offset to the top shown row and recycles the item pool so that only
        /// about a pool's worth of items ever exist, however many rooms there are.
        /// </summary>
        private void OnScrollValueChanged(Vector2 curPosition)
        {
            if (curPosition.y < float.MinValue)
                return;
            else if (1 - curPosition.y < float.MinValue)
                return;

            // k is the scrolled fraction of the content. With 25 rows, content 2000 high and
            // content local y of 800, k is 0.4 and the top row is 10.
            float k = m_ScrollRect.content.localPosition.y / m_ScrollRect.content.sizeDelta.y;
            int chan = (int)(_iTotalIndex * k);

            if (chan == _iCurIndex)
            {
                return;
            }

            // When the list is longer than the pool, the top row is clamped to 0 through
            // _iTotalIndex - 2, so at most 23 for 25 rows. When every row fits in the pool, the
            // top row is 0.
            if (_roomInfoShowLst.Count > _roomInfoItemLst.Count)
            {
                chan = chan < 0 ? 0 : chan;
                chan = chan > _iTotalIndex - 2 ? _iTotalIndex - 2 : chan;
            }
            else
            {
                chan = 0;
            }

            // Each pooled item reports the row it last showed through GetIndex, and the first item
            // gives the pool's current start. A value of -1 means nothing is bound yet, so the
            // pool must always be rebound.
            int oldIndex = _roomInfoItemLst[0].GetIndex();
            if (oldIndex == chan && oldIndex != -1)
            {
                return;
            }

            // Rotation moves the items that left the view to the side coming into view. Going from
            // row 8 to row 10, the first two items move to the end. On a long jump the number of
            // moves can exceed the pool size, but every item is rebound below either way.
            if (oldIndex > chan)
            {
                int times1 = oldIndex - chan;
                int index2 = _roomInfoItemLst.Count - 1;
                for (; times1 > 0; times1--)
                {
                    UIRoomSDDeluxePageItem val = _roomInfoItemLst[index2];
                    _roomInfoItemLst.RemoveAt(index2);
                    _roomInfoItemLst.Insert(0, val);
                }
            }
            else if (oldIndex < chan)
            {
                // After a reset oldIndex is -1, so even a top row of 0 causes one move here. The
                // binding loop below still rebinds every item.
                int times2 = chan - oldIndex;
                for (; times2 > 0; times2--)
                {
                    UIRoomSDDeluxePageItem val = _roomInfoItemLst[0];
                    _roomInfoItemLst.Insert(_roomInfoItemLst.Count, val);
                    _roomInfoItemLst.RemoveAt(0);
                }
            }

            // Binds the items in order to consecutive rows from the top row and hides items past
            // the last row. With 12 items and a top row of 23 out of 25, rows 23 and 24 are bound
            // and 10 items are hidden.
            for (int index = 0; index < _roomInfoItemLst.Count; ++index)
            {
                int index4 = chan;
                if ((0 <= index4) && (index4 < _roomInfoShowLst.Count))
                {
                    // The item is only repositioned and shown when Bind returns true. A false
                    // result leaves its position and visibility as they were.
                    if (_roomInfoItemLst[index].Bind(index4, _roomInfoShowLst[index4].roomId, _roomInfoShowLst[index4].playerName))
                    {
                        // Rows sit one item height apart from the content top, plus a further 40
                        // units down; the vertical handler has no such offset.
                        _roomInfoItemLst[index].GetComponent<RectTransform>().anchoredPosition = new Vector2(0, -_roomInfoItemLst[index].GetComponent<RectTransform>().sizeDelta.y * chan - 40);
                        _roomInfoItemLst[index].gameObject.SetActive(true);
                    }
                    // The row counter advances only for rows that exist, so the next item takes
                    // the next row.
                    ++chan;
                }
                else
                {
                    _roomInfoItemLst[index].gameObject.SetActive(false);
                }
            }
        }
        /// <summary>
        /// Vertical counterpart of OnScrollValueChanged. It reads the vertical content's
        /// anchoredPosition and places rows without the extra 40-unit offset.
        /// </summary>
        private void OnScrollValueChangedV(Vector2 curPosition)
        {
            // Returns while the normalized position is outside 0 to 1, as when the content is
            // pulled past an edge.
            if (curPosition.y < 0)
                return;
            else if (1 - curPosition.y < 0)
                return;

            // With no rows, RefreshScrollContent makes the height 0, and returning here avoids
            // dividing by it.
            if (m_ScrollRectV.content.sizeDelta.y == 0)
            {
                return;
            }

            float k = m_ScrollRectV.content.anchoredPosition.y / m_ScrollRectV.content.sizeDelta.y;
            int chan = (int)(_iTotalIndex * k);

            if (chan == _iCurIndexV)
            {
                return;
            }

            if (_roomInfoShowLst.Count > _roomInfoItemLstV.Count)
            {
                chan = chan < 0 ? 0 : chan;
                chan = chan > _iTotalIndex - 2 ? _iTotalIndex - 2 : chan;
            }
            else
            {
                chan = 0;
            }

            int oldIndex = _roomInfoItemLstV[0].GetIndex();
            if (oldIndex == chan && oldIndex != -1)
            {
                return;
            }

            if (oldIndex > chan)
            {
                int times1 = oldIndex - chan;
                int index2 = _roomInfoItemLstV.Count - 1;
                for (; times1 > 0; times1--)
                {
                    UIRoomSDDeluxePageItem val = _roomInfoItemLstV[index2];
                    _roomInfoItemLstV.RemoveAt(index2);
                    _roomInfoItemLstV.Insert(0, val);
                }
            }
            else if (oldIndex < chan)
            {
                int times2 = chan - oldIndex;
                for (; times2 > 0; times2--)
                {
                    UIRoomSDDeluxePageItem val = _roomInfoItemLstV[0];
                    _roomInfoItemLstV.Insert(_roomInfoItemLstV.Count, val);
                    _roomInfoItemLstV.RemoveAt(0);
                }
            }

            for (int index = 0; index < _roomInfoItemLstV.Count; ++index)
            {
                int index4 = chan;
                if ((0 <= index4) && (index4 < _roomInfoShowLst.Count))
                {
                    if (_roomInfoItemLstV[index].Bind(index4, _roomInfoShowLst[index4].roomId, _roomInfoShowLst[index4].playerName))
                    {
                        _roomInfoItemLstV[index].GetComponent<RectTransform>().anchoredPosition = new Vector2(0, -_roomInfoItemLstV[index].GetComponent<RectTransform>().sizeDelta.y * chan);
                        _roomInfoItemLstV[index].gameObject.SetActive(true);
                    }
                    ++chan;
                }
                else
                {
                    _roomInfoItemLstV[index].gameObject.SetActive(false);
                }
            }
        }

        /// <summary>
        /// Handles event 26. The body's word, when not empty, goes to GameManager.ProcessUserBox as
        /// a box event. The data must be the body type named in the cast, or the cast throws.
        /// </summary>
        private void OnLobbyWordGame(int cmd, object obj)
        {
            string word_Holder = ((ClientProto.SC_CMD_LOBBY_WORD_GAME_body)obj).word;
            if (string.IsNullOrEmpty(word_Holder))
                return;
            GameManager.ProcessUserBox(word_Holder, GameManager.ProcessEvent.enType_Box, string.Empty);
        }
        /// <summary>
        /// Subscribed once for the object's life, unlike the listeners that OnEnable and OnDisable
        /// add and remove.
        /// </summary>
        private void Start()
        {
            if (m_UIWhirlScp != null)
            {
                m_UIWhirlScp.onWhirlChange += OnWhirlChanged;
            }
        }

        /// <summary>
        /// When the display switches, the newly shown scroll rect takes the other one's normalized
        /// position and its handler rebinds, so the same rows stay in view. Both scroll rects must
        /// be assigned.
        /// </summary>
        private void OnWhirlChanged(UIWhirlScp.DisplayDirection type)
        {
            if (m_ScrollRect == null || m_ScrollRectV == null)
            {
                return;
            }

            if (type == UIWhirlScp.DisplayDirection.Horizontal)
            {
                m_ScrollRect.normalizedPosition = m_ScrollRectV.normalizedPosition;
                OnScrollValueChanged(m_ScrollRect.normalizedPosition);
            }
            else if (type == UIWhirlScp.DisplayDirection.Vertical)
            {
                m_ScrollRectV.normalizedPosition = m_ScrollRect.normalizedPosition;
                OnScrollValueChangedV(m_ScrollRectV.normalizedPosition);
            }
        }

        /// <summary>
        /// Undoes the subscriptions made in Start and UpdateRoomInfos. Every entry of an assigned
        /// item array must be non-null here.
        /// </summary>
        private void OnDestroy()
        {
            if (m_UIWhirlScp != null)
            {
                m_UIWhirlScp.onWhirlChange -= OnWhirlChanged;
            }

            if (m_DataItems != null)
            {
                for (int i = 0; i < m_DataItems.Length; ++i)
                {
                    m_DataItems[i].onRoomEnterClick -= RefreshRoomScene;
                }
            }

            if (m_DataItemsV != null)
            {
                for (int i = 0; i < m_DataItemsV.Length; ++i)
                {
                    m_DataItemsV[i].onRoomEnterClick -= RefreshRoomScene;
                }
            }
        }

        #endregion =================== Event Handlers ==========================
        /// <summary>
        /// Polls the room list: once the scheduled time passes, the next time is set one refresh
        /// interval ahead before the query is sent. Unity does not call Update on a disabled
        /// component, and OnEnable reschedules, so polling restarts a full interval after each
        /// enable.
        /// </summary>
        private void Update()
        {
            if (_nextQueryRoomList < Time.time && _nextQueryRoomList != -1f)
            {
                _nextQueryRoomList = Time.time + GameConst.RoomListRefreshTime;
                RequestRoomList();
            }
        }

        /// <summary>
        /// Paired with RemoveListeners through OnEnable and OnDisable, so re-enabling does not
        /// stack handlers. When a transfer button is assigned, UIRoomSlotMachine.GetInstance must
        /// return an object, because its OpenBankRecorder is bound here.
        /// </summary>
        private void AddListeners()
        {
            if ((m_BankButton != null)) m_BankButton.onClick.AddListener(OnBankButtonClick);
            if ((m_BankButtonV != null)) m_BankButtonV.onClick.AddListener(OnBankButtonClick);
            if ((m_HomeButton != null)) m_HomeButton.onClick.AddListener(OnHomeButtonClick);
            if ((m_HomeButtonV != null)) m_HomeButtonV.onClick.AddListener(OnHomeButtonClick);
            if ((m_MusicButton != null)) m_MusicButton.onClick.AddListener(OnMusicButtonClick);
            if ((m_MusicButtonV != null)) m_MusicButtonV.onClick.AddListener(OnMusicButtonClick);
            //转账按钮
            if ((m_TranButton != null)) m_TranButton.onClick.AddListener(UIRoomSlotMachine.GetInstance().OpenBankRecorder);
            if ((m_TranButtonV != null)) m_TranButtonV.onClick.AddListener(UIRoomSlotMachine.GetInstance().OpenBankRecorder);

            if (m_ScrollRect != null)
            {
                m_ScrollRect.onValueChanged.AddListener(OnScrollValueChanged);
            }
            if (m_ScrollRectV != null)
            {
                m_ScrollRectV.onValueChanged.AddListener(OnScrollValueChangedV);
            }
            if ((m_SortNoButton != null)) m_SortNoButton.onClick.AddListener(OnSortNoButtonClick);
            if ((m_SortNoButtonV != null)) m_SortNoButtonV.onClick.AddListener(OnSortNoButtonClick);
            if ((m_SortNameButton != null)) m_SortNameButton.onClick.AddListener(OnSortNameButtonClick);
            if ((m_SortNameButtonV != null)) m_SortNameButtonV.onClick.AddListener(OnSortNameButtonClick);

            if ((m_RefreshButton != null)) m_RefreshButton.onClick.AddListener(OnRefreshButtonClick);
            if ((m_RefreshButtonV != null)) m_RefreshButtonV.onClick.AddListener(OnRefreshButtonClick);

            if ((m_TableIdSearchInputField != null)) m_TableIdSearchInputField.onValueChanged.AddListener(OnSearchValueChanged);
            if ((m_TableIdSearchInputFieldV != null)) m_TableIdSearchInputFieldV.onValueChanged.AddListener(OnSearchValueChanged);
        }
        /// <summary>
        /// RemoveListener removes a handler only when it matches the one added, and method groups
        /// of this instance match. The transfer buttons drop all runtime listeners instead. The
        /// room-type and jackpot buttons lose theirs too; room-type listeners come back only when
        /// the next reply runs CreateRoomTypeButtons.
        /// </summary>
        private void RemoveListeners()
        {
            if ((m_BankButton != null)) m_BankButton.onClick.RemoveListener(OnBankButtonClick);
            if ((m_BankButtonV != null)) m_BankButtonV.onClick.RemoveListener(OnBankButtonClick);
            if ((m_HomeButton != null)) m_HomeButton.onClick.RemoveListener(OnHomeButtonClick);
            if ((m_HomeButtonV != null)) m_HomeButtonV.onClick.RemoveListener(OnHomeButtonClick);
            if ((m_MusicButton != null)) m_MusicButton.onClick.RemoveListener(OnMusicButtonClick);
            if ((m_MusicButtonV != null)) m_MusicButtonV.onClick.RemoveListener(OnMusicButtonClick);
            //转账按钮
            if ((m_TranButton != null)) m_TranButton.onClick.RemoveAllListeners();
            if ((m_TranButtonV != null)) m_TranButtonV.onClick.RemoveAllListeners();
            if (m_ScrollRect != null)
            {
                m_ScrollRect.onValueChanged.RemoveListener(OnScrollValueChanged);
            }
            if (m_ScrollRectV != null)
            {
                m_ScrollRectV.onValueChanged.RemoveListener(OnScrollValueChangedV);
            }
            if ((m_SortNoButton != null)) m_SortNoButton.onClick.RemoveListener(OnSortNoButtonClick);
            if ((m_SortNoButtonV != null)) m_SortNoButtonV.onClick.RemoveListener(OnSortNoButtonClick);
            if ((m_SortNameButton != null)) m_SortNameButton.onClick.RemoveListener(OnSortNameButtonClick);
            if ((m_SortNameButtonV != null)) m_SortNameButtonV.onClick.RemoveListener(OnSortNameButtonClick);

            if ((m_RefreshButton != null)) m_RefreshButton.onClick.RemoveListener(OnRefreshButtonClick);
            if ((m_RefreshButtonV != null)) m_RefreshButtonV.onClick.RemoveListener(OnRefreshButtonClick);

            if ((m_TableIdSearchInputField != null)) m_TableIdSearchInputField.onValueChanged.RemoveListener(OnSearchValueChanged);
            if ((m_TableIdSearchInputFieldV != null)) m_TableIdSearchInputFieldV.onValueChanged.RemoveListener(OnSearchValueChanged);

            if (_roomTypeButtons != null)
            {
                for (int i = _roomTypeButtons.Length - 1; i >= 0; i--)
                {
                    // Room-type arrays may hold null slots when a root or prefab is missing.
                    if (_roomTypeButtons[i] != null) _roomTypeButtons[i].onClick.RemoveAllListeners();
                }
            }
            if (_roomTypeButtonsV != null)
            {
                for (int i = _roomTypeButtonsV.Length - 1; i >= 0; i--)
                {
                    if (_roomTypeButtonsV[i] != null) _roomTypeButtonsV[i].onClick.RemoveAllListeners();
                }
            }
            if (_jackpotButtons != null)
            {
                for (int i = _jackpotButtons.Length - 1; i >= 0 && _jackpotButtons[i] != null; i--)
                {
                    _jackpotButtons[i].onClick.RemoveAllListeners();
                }
            }
            if (_jackpotButtonsV != null)
            {
                for (int i = _jackpotButtonsV.Length - 1; i >= 0 && _jackpotButtonsV[i] != null; i--)
                {
                    _jackpotButtonsV[i].onClick.RemoveAllListeners();
                }
            }
        }

        /// <summary>
        /// Handles event 40, the room-list reply. Besides rebuilding the tabs and lists, it shows
        /// the reply's showJetton as chips, fires event 18 and shows willShowMessage as a tip for 2
        /// seconds when present.
        /// </summary>
        protected virtual void OnRoomListQueried(int eventId, object data)
        {
            SuperDragonDeluxeRoomListEvent roomInfo = (SuperDragonDeluxeRoomListEvent)data;
            SuperDragonDeluxeProto.SC_SUBS_QUERY_ROOMLIST roomInfoPlayer = roomInfo.data;

            // Resetting first makes every reply show in ascending room-number order, whatever the
            // user sorted before.
            ResetSortButtons();

            // The reply's type replaces the selection, so the next RequestRoomList sends it.
            _iRoomTypeIndex = roomInfoPlayer.roomType;

            if (roomInfoPlayer.roomTypeList != null)
            {
                CreateRoomTypeButtons(roomInfoPlayer.roomTypeList);
            }

            RefreshRoomTypeButtons();

            // Emptying the search raises onValueChanged while the old lists are still in place.
            // UpdateRoomInfos then replaces both lists, so any filter is dropped.
            if (m_TableIdSearchInputField != null)
            {
                m_TableIdSearchInputField.text = string.Empty;
            }

            if (m_TableIdSearchInputFieldV != null)
            {
                m_TableIdSearchInputFieldV.text = string.Empty;
            }

            UpdateRoomInfos(roomInfoPlayer.roomList);

            // m_PlayerChipsText must be assigned; only the vertical text is checked.
            m_PlayerChipsText.text = WelrovoUtils.CountByDot(roomInfo.data.showJetton);
            if (m_PlayerChipsTextV != null)
            {
                m_PlayerChipsTextV.text = WelrovoUtils.CountByDot(roomInfo.data.showJetton);
            }

            RenteZo<GlobalEventNotify>.GetInstance().FireEvent(18, null);

            if (!string.IsNullOrEmpty(roomInfoPlayer.willShowMessage))
            {
                GameObject obj = UIManager.ShowPage(UIManager.TipsPagePath, false);
                if (obj != null)
                {
                    UITipsPage comp = obj.GetComponent<UITipsPage>();
                    if (comp)
                    {
                        comp.OpenTipsPage(roomInfoPlayer.willShowMessage, 2f);
                    }
                }
            }
        }

        /// <summary>
        /// 请求房间列表
        /// </summary>
        protected virtual void RequestRoomList()
        {
            // Sends this game's id and the selected room type, which is -1 before any reply or tab
            // click.
            RenteZo<LobbyManager>.GetInstance().QueryRoomList(UIRoomSlotMachine.GameSuperDragonDeluxeId, _iRoomTypeIndex);
        }

        /// <summary>
        /// Builds a request with command number 109 and this game's id, serializes it with
        /// JsonUtility and sends it through NetManager.
        /// </summary>
        protected virtual void RequestLobbyWordGame()
        {
            ClientProto.CS_CMD_LOBBY_WORD_GAME request = new ClientProto.CS_CMD_LOBBY_WORD_GAME()
            {
                cmd = 109,
                body = new ClientProto.CS_CMD_LOBBY_WORD_GAME_body()
                {
                    gameId = UIRoomSlotMachine.GameSuperDragonDeluxeId
                }
            };
            string json = JsonUtility.ToJson(request);
            NetManager.Send(json, false);
        }

        /// <summary>
        /// Replaces both room lists with the units of a reply. Null gives empty lists, which
        /// OnEnable uses to create the lists before anything reads them. The item pools are built
        /// on the first call only, and each item's onRoomEnterClick is assigned, not added, so it
        /// holds RefreshRoomScene alone.
        /// </summary>
        private void UpdateRoomInfos(SuperDragonDeluxeProto.RoomUnit[] rui)
        {
            if (_roomInfoShowLst == null)
            {
                _roomInfoShowLst = new List<RoomInfo>();
            }

            if (_roomInfobothLst == null)
            {
                _roomInfobothLst = new List<RoomInfo>();
            }

            if (_roomInfoItemLst == null)
            {
                _roomInfoItemLst = new List<UIRoomSDDeluxePageItem>();
                for (int i = 0; i < m_DataItems.Length; ++i)
                {
                    _roomInfoItemLst.Add(m_DataItems[i]);
                    m_DataItems[i].onRoomEnterClick = RefreshRoomScene;
                }
            }
            if (_roomInfoItemLstV == null)
            {
                _roomInfoItemLstV = new List<UIRoomSDDeluxePageItem>();
                if (m_DataItemsV != null)
                {
                    for (int i = 0; i < m_DataItemsV.Length; ++i)
                    {
                        _roomInfoItemLstV.Add(m_DataItemsV[i]);
                        m_DataItemsV[i].onRoomEnterClick = RefreshRoomScene;
                    }
                }
            }

            // Both lists are cleared before filling, so each reply fully replaces the previous
            // rooms.
            _roomInfoShowLst.Clear();
            _roomInfobothLst.Clear();
            if (rui != null)
            {
                for (int i = 0; i < rui.Length; i++)
                {
                    RoomInfo rIf = new RoomInfo();
                    rIf.roomId = rui[i].roomId;
                    rIf.playerName = rui[i].playerName;
                    rIf.bIsCanPlay = rui[i].bIsCanPlay;
                    _roomInfobothLst.Add(rIf);
                }
            }
            // The shown list gets every room, dropping any search filter, and shares the same
            // RoomInfo objects as the full list.
            _roomInfobothLst.ForEach(info => _roomInfoShowLst.Add(info));
            RefreshScrollContent();
        }

        /// <summary>
        /// Lights the tab whose name equals the selected type, since CreateButton and
        /// CreateRoomTypeButtons set each name to the type number. With type 5 selected, the button
        /// named 5 is on and all others are off. Null slots are passed on and ignored by
        /// SetTabButtonStatus.
        /// </summary>
        protected void RefreshRoomTypeButtons()
        {
            if (_roomTypeButtons != null)
            {
                for (int i = 0; i < _roomTypeButtons.Length; i++)
                {
                    SetTabButtonStatus(_roomTypeButtons[i], _roomTypeButtons[i] != null && _roomTypeButtons[i].name.Equals(_iRoomTypeIndex.ToString()));
                }
            }

            if (_roomTypeButtonsV != null)
            {
                for (int i = 0; i < _roomTypeButtonsV.Length; i++)
                {
                    SetTabButtonStatus(_roomTypeButtonsV[i], _roomTypeButtonsV[i] != null && _roomTypeButtonsV[i].name.Equals(_iRoomTypeIndex.ToString()));
                }
            }
        }

        /// <summary>
        /// Marks a tab by enabling the second Image found in its hierarchy, inactive ones included,
        /// and by colouring its first Text. A button with fewer than two Images throws an index
        /// error, which is caught and logged.
        /// </summary>
        private void SetTabButtonStatus(Button button, bool bON)
        {
            try
            {
                if (button != null)
                {
                    button.transform.GetComponentsInChildren<Image>(true)[1].enabled = bON;
                    button.transform.GetComponentInChildren<Text>().color = bON ? m_TabBtnTextOnColor : m_TabBtnTextOffColor;
                }
            }
            catch (Exception e)
            {
                Debug.LogError("Set tab button error! " + e.Message);
            }
        }

        /// <summary>
        /// Instantiates the prefab under the root, labels it with the prefix and number, and names
        /// it with the number alone: prefix x and 5 give label x5 and name 5. SetActive(true) shows
        /// it whatever the prefab's active state. Any failure is logged and null is returned,
        /// leaving that slot empty.
        /// </summary>
        private Button CreateButton(int txtIndex, GameObject prefab, RectTransform rootObj, string pStr)
        {
            try
            {
                GameObject go = Instantiate(prefab, rootObj);
                go.transform.GetComponentInChildren<Text>().text = pStr + txtIndex.ToString();
                go.name = txtIndex.ToString();
                go.SetActive(true);
                return go.GetComponent<Button>();
            }
            catch (Exception e)
            {
                Debug.LogError("Create button error." + e.Message);
                return null;
            }
        }

        #region .................roomInfo............
        /// <summary>
        /// One room as the page keeps it, copied field by field from a reply unit.
        /// </summary>
        internal class RoomInfo
        {
            internal int roomId;
            internal string playerName;
            internal bool bIsCanPlay;
        }
        #endregion

        /// <summary>
        /// Order matters here: the lists are created before ClearRoomInfos reads them, and both
        /// sort states are set to None so that clear does not sort. Tabs are lit from the type kept
        /// since the last enable, then a query is sent, the two event handlers are registered and
        /// polling is scheduled. Chips first show the account coin divided by 100, until a reply
        /// supplies showJetton.
        /// </summary>
        private void OnEnable()
        {
            _enterTime = Time.time;

            AddListeners();

            UpdateRoomInfos(null);

            _curSortStatus = ESortStatus.None;
            _willSortStatus = ESortStatus.None;
            ClearRoomInfos();

            RefreshRoomTypeButtons();
            RequestRoomList();

            RenteZo<GlobalEventNotify>.GetInstance().AddListener(40, OnRoomListQueried);
            RenteZo<GlobalEventNotify>.GetInstance().AddListener(26, OnLobbyWordGame);

            //update room list query time
            _nextQueryRoomList = Time.time + GameConst.RoomListRefreshTime;

            m_PlayerChipsText.text = WelrovoUtils.CountByDot(RenteZo<LoginManager>.GetInstance().GetAccountBaseInfo().coin / 100);
            if (m_PlayerChipsTextV != null)   
            {
                m_PlayerChipsTextV.text = WelrovoUtils.CountByDot(RenteZo<LoginManager>.GetInstance().GetAccountBaseInfo().coin / 100);
            }

            RequestLobbyWordGame();
            // Shows the music limit image while IsMute is false.
            SetMusicLimitImage(!Game21.Game21Helper.IsMute());
        }

        /// <summary>
        /// Removes the two event handlers only when GetInstanceWithoutCreate returns a notifier,
        /// then drops the control listeners.
        /// </summary>
        private void OnDisable()
        {
            if (RenteZo<GlobalEventNotify>.GetInstanceWithoutCreate() != null)
            {
                RenteZo<GlobalEventNotify>.GetInstance().RemoveListener(40, OnRoomListQueried);
                RenteZo<GlobalEventNotify>.GetInstance().RemoveListener(26, OnLobbyWordGame);
            }

            RemoveListeners();
        }

        /// <summary>
        /// 请求切换场景
        /// </summary>
        protected virtual void RefreshRoomScene(int index)
        {
            // Joins the room given by the number an item raises through onRoomEnterClick. The
            // number is sent as a string, together with this game's id and -1.
            RenteZo<LobbyManager>.GetInstance().JoinFixRoom(UIRoomSlotMachine.GameSuperDragonDeluxeId, index.ToString(), -1);
        }

        /// <summary>
        /// 设置搜索属性.
        /// </summary>
        protected void _SetSearchContent(string cStr)
        {
            // Setting text raises onValueChanged, so this also filters the list through
            // OnSearchValueChanged.
            if (m_TableIdSearchInputField != null)
            {
                m_TableIdSearchInputField.text = cStr;
            }
            if (m_TableIdSearchInputFieldV != null)
            {
                m_TableIdSearchInputFieldV.text = cStr;
            }
        }

        /// <summary>
        /// 重设玩家筹码.
        /// </summary>
        protected void _RefreshPlayerChips(long fV)
        {
            // Like OnEnable and OnRoomListQueried, this needs m_PlayerChipsText; the vertical text
            // is optional.
            m_PlayerChipsText.text = WelrovoUtils.CountByDot(fV);
            if (m_PlayerChipsTextV != null)
            {
                m_PlayerChipsTextV.text = WelrovoUtils.CountByDot(fV);
            }
        }

        // The room page's other hooks, which a game's room page (UIRoomBirdsPartyPage) fills.
        protected virtual void OnRoomListResult(int idx, object parms)
        {
        }

        protected virtual void OnSwitch()
        {
        }

        protected virtual void OnQuickStart(int scene)
        {
        }

        protected virtual void OnLeaveLobby()
        {
        }
    }
}
