using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Game17New
{
    /// <summary>
    /// The new five-dragon slot's room page (its scratch page RoomPage): the server's rooms, one row
    /// each (UIRoomDragonNewPageItem), asked for when the page opens (game message sub-command 20).
    /// A row's button enters its room.
    /// </summary>
    internal sealed class UIRoomDragonNewPage : MonoBehaviour
    {
        internal const string GAME_ID = "17";
        internal const int SUB_ROOM_LIST = 20;

        /// <summary>
        /// A room as the list shows it: name is the player in it (empty when free), cent_per_point
        /// the coins a point is worth and buy_in_chip the coins it asks to sit.
        /// </summary>
        [Serializable]
        internal class DataInfo
        {
            public int roomId;
            public string name;
            public double cent_per_point;
            public double buy_in_chip;
        }

        [Serializable]
        private class RoomList
        {
            public DataInfo[] roomList;
        }

        [SerializeField]
        private UIRoomDragonNewPageItem m_ItemPrefab;
        [SerializeField]
        private RectTransform m_Content;
        [SerializeField]
        private Button m_CloseButton;

        private readonly List<UIRoomDragonNewPageItem> _items = new List<UIRoomDragonNewPageItem>();

        private void Awake()
        {
            m_ItemPrefab.gameObject.SetActive(false);
            m_CloseButton.onClick.AddListener(OnCloseClick);
        }

        private void OnEnable()
        {
            NetManager.AddSubCmdHandler(GAME_ID, SUB_ROOM_LIST, OnRoomList);
            UIManager.SendGameMessage(ServerCmd.CMD_GAME_MESSAGE, GAME_ID, SUB_ROOM_LIST, "{}");
        }

        private void OnDisable()
        {
            NetManager.RemoveSubCmdHandler(GAME_ID, SUB_ROOM_LIST, OnRoomList);
        }

        private void OnRoomList(NetPkgMsg msg)
        {
            ClientProto.SC_CMD_GAME_MESSAGE message = msg.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
            RoomList list = JsonUtility.FromJson<RoomList>(message.body.privatedata);
            for (int i = 0; i < list.roomList.Length; i++)
            {
                if (i >= _items.Count)
                {
                    _items.Add(Instantiate(m_ItemPrefab.gameObject, m_Content).GetComponent<UIRoomDragonNewPageItem>());
                }
                _items[i].UpdateData(i, list.roomList[i]);
            }
            for (int i = list.roomList.Length; i < _items.Count; i++)
            {
                _items[i].gameObject.SetActive(false);
            }
        }

        private void OnCloseClick()
        {
            RenteZo<SoundManager>.GetInstance().Play_SE(CommonSound.CLOSE);
            UIManager.HidePage(gameObject.name);
        }
    }
}
