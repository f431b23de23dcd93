using ClientProto;
using UnityEngine;

namespace Game18
{
    /// <summary>
    /// The Cash Cove room form of the slot lobby: the tables of game 18, one row each, with who
    /// plays there. A row's PLAY (or VIEW) enters its table.
    /// </summary>
    internal sealed class UIRoomCashCovePage : MonoBehaviour
    {
        [SerializeField] private UIRoomCashCovePageItem[] m_DataItems;

        /// <summary>
        /// A table of the list: its number and the name of the player at it (empty when free).
        /// </summary>
        internal class RoomData
        {
            internal int roomId;
            internal string nickName;
        }

        private void OnEnable()
        {
            RenteZo<GlobalEventNotify>.GetInstance().AddListener(LobbyManager.EVENT_ROOM_LIST, OnRoomListQueried);
            RenteZo<LobbyManager>.GetInstance().SendRoomListReq(UIRoomSlotMachine.GameCashCoveId);
        }

        private void OnDisable()
        {
            if (RenteZo<GlobalEventNotify>.GetInstanceWithoutCreate() != null)
            {
                RenteZo<GlobalEventNotify>.GetInstance().RemoveListener(LobbyManager.EVENT_ROOM_LIST, OnRoomListQueried);
            }
        }

        private void OnRoomListQueried(int eventId, object data)
        {
            if (RenteZo<LobbyManager>.GetInstance().GetCurGameID() != UIRoomSlotMachine.GameCashCoveId)
            {
                return;
            }
            FixRoomInfo[] rooms = (FixRoomInfo[])data ?? new FixRoomInfo[0];
            for (int i = 0; i < m_DataItems.Length; i++)
            {
                // a row is named after the index it shows, and SetItem skips a row that shows it already: a new list unbinds them all
                m_DataItems[i].name = string.Empty;
                int roomId;
                if (i < rooms.Length && int.TryParse(rooms[i].roomId, out roomId))
                {
                    m_DataItems[i].SetItem(i, new RoomData { roomId = roomId, nickName = rooms[i].nickName });
                }
                else
                {
                    m_DataItems[i].gameObject.SetActive(false);
                }
            }
        }
    }
}
