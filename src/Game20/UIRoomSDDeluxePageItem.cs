using System;
using UnityEngine;
using UnityEngine.UI;

namespace Game20
{
	/// <summary>
	/// A row of the slot room page's table list: the table number and its player; a tap enters it.
	/// The page binds the pooled rows to list positions as the list scrolls.
	/// </summary>
	internal sealed class UIRoomSDDeluxePageItem : MonoBehaviour
	{
		[SerializeField] private Text m_RoomIdText;
		[SerializeField] private Text m_PlayerNameText;
		[SerializeField] private Button m_EnterButton;

		/// <summary>
		/// Called with the table number when the row is tapped.
		/// </summary>
		internal Action<int> onRoomEnterClick;

		private int _index = -1;
		private int _roomId;

		/// <summary>
		/// Binds the row to a list position and its table; true when the row is to be shown.
		/// </summary>
		internal bool Bind(int index, int roomId, string playerName)
		{
			_index = index;
			_roomId = roomId;
			name = roomId.ToString();
			if (m_RoomIdText != null)
			{
				m_RoomIdText.text = roomId.ToString();
			}
			if (m_PlayerNameText != null)
			{
				m_PlayerNameText.text = playerName ?? string.Empty;
			}
			if (m_EnterButton != null)
			{
				m_EnterButton.onClick.RemoveAllListeners();
				m_EnterButton.onClick.AddListener(OnEnterClick);
			}
			return true;
		}

		/// <summary>
		/// The list position the row shows, -1 when unbound.
		/// </summary>
		internal int GetIndex()
		{
			return _index;
		}

		internal void SetIndex(int index)
		{
			_index = index;
		}

		private void OnEnterClick()
		{
			if (onRoomEnterClick != null)
			{
				onRoomEnterClick(_roomId);
			}
		}
	}

	/// <summary>
	/// The Super Dragon (Deluxe) room list as the room page hears it (GlobalEventNotify event 40).
	/// </summary>
	internal sealed class SuperDragonDeluxeRoomListEvent
	{
		internal SuperDragonDeluxeProto.SC_SUBS_QUERY_ROOMLIST data;
	}
}
