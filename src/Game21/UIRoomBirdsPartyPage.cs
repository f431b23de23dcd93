/*
 * Birds Party (game id 21) version of the deluxe room-list page. It turns room-list replies into
 * the base page's room-type buttons, RoomInfo lists and scroll view, and it sends lobby requests
 * tagged with game id 21. Both room-list handlers follow the same path: cast the event, store the
 * reply's roomType, rebuild the type buttons, clear the search, convert the rooms, update chips,
 * then fire the newbie event and show any tip message. OnSwitch and RequestRoomList send
 * _iRoomTypeIndex back, so the next query asks for the type the server last reported.
 */
using System.Collections.Generic;
using ClientProto;
using Game20;

namespace Game21
{
	internal sealed class UIRoomBirdsPartyPage : UIRoomSDDeluxePage
	{
		public UIRoomBirdsPartyPage()
		{
		}

		protected override void OnRoomListQueried(int idx, object parms)
		{
			// The hard cast throws InvalidCastException if the payload is another type. A null
			// parms casts to null and then fails with NullReferenceException on the next line.
			BirdsPartyRoomListEvent roomListEvent = (BirdsPartyRoomListEvent)parms;
			BirdsPartyProto.SC_SUBS_QUERY_ROOMLIST protoData = roomListEvent.data;
			ResetSortButtons();
			// This is stored before RefreshRoomTypeButtons runs. OnSwitch and RequestRoomList
			// later send this value back in their queries.
			_iRoomTypeIndex = protoData.roomType;
			int num = 0;
			if (protoData.roomTypeList != null)
			{
				CreateRoomTypeButtons(protoData.roomTypeList);
				for (int i = 0; i < protoData.roomTypeList.Length; i++)
				{
					if (protoData.roomTypeList[i] == _iRoomTypeIndex)
					{
						num = i;
						break;
					}
				}
			}
			RefreshRoomTypeButtons();
			_SetSearchContent(string.Empty);
			OnHandleRoomUnitList(protoData.roomList);
			_RefreshPlayerChips(roomListEvent.data.showJetton);
			RenteZo<GlobalEventNotify>.GetInstance().FireEvent((int)GlobalEventType.ON_NEW_BIE_CONTROl, null);
			if (!string.IsNullOrEmpty(protoData.willShowMessage))
			{
				// The tip opens only when the reply carries a non-empty message, with 2f as its
				// second argument. The null checks let a missing page or component skip the tip
				// without error.
				UnityEngine.GameObject gameObject = UIManager.ShowPage(UIManager.TipsPagePath, false);
				if (gameObject != null)
				{
					UITipsPage component = gameObject.GetComponent<UITipsPage>();
					if (component)
					{
						component.OpenTipsPage(protoData.willShowMessage, 2f);
					}
				}
			}
		}

		protected override void OnQuickStart(int scene)
		{
			// This sends the same request as RefreshRoomScene: game id 21 and the chosen scene,
			// both as strings, with -1L as the last argument.
			RenteZo<LobbyManager>.GetInstance().JoinFixRoom(21.ToString(), scene.ToString(), -1L);
		}

		protected override void RequestLobbyWordGame()
		{
			// JsonUtility serializes this to JSON text before sending. OnLeaveLobby sends the
			// identical cmd 109 message.
			CS_CMD_LOBBY_WORD_GAME obj = new CS_CMD_LOBBY_WORD_GAME
			{
				cmd = 109,
				body = new CS_CMD_LOBBY_WORD_GAME_body
				{
					gameId = 21.ToString()
				}
			};
			string protoData = UnityEngine.JsonUtility.ToJson(obj);
			NetManager.Send(protoData, false);
		}

		private void AddInfoItemToShowList(RoomInfo roomInfo)
		{
			_roomInfoShowLst.Add(roomInfo);
		}

		protected override void OnRoomListResult(int idx, object parms)
		{
			// This does the same handling as OnRoomListQueried, so either reply path leaves the
			// page in the same state.
			BirdsPartyRoomListEvent roomListEvent = (BirdsPartyRoomListEvent)parms;
			BirdsPartyProto.SC_SUBS_QUERY_ROOMLIST protoData = roomListEvent.data;
			ResetSortButtons();
			_iRoomTypeIndex = protoData.roomType;
			int num = 0;
			if (protoData.roomTypeList != null)
			{
				CreateRoomTypeButtons(protoData.roomTypeList);
				for (int i = 0; i < protoData.roomTypeList.Length; i++)
				{
					if (protoData.roomTypeList[i] == _iRoomTypeIndex)
					{
						num = i;
						break;
					}
				}
			}
			RefreshRoomTypeButtons();
			_SetSearchContent(string.Empty);
			OnHandleRoomUnitList(protoData.roomList);
			_RefreshPlayerChips(roomListEvent.data.showJetton);
			RenteZo<GlobalEventNotify>.GetInstance().FireEvent((int)GlobalEventType.ON_NEW_BIE_CONTROl, null);
			if (!string.IsNullOrEmpty(protoData.willShowMessage))
			{
				UnityEngine.GameObject gameObject = UIManager.ShowPage(UIManager.TipsPagePath, false);
				if (gameObject != null)
				{
					UITipsPage component = gameObject.GetComponent<UITipsPage>();
					if (component)
					{
						component.OpenTipsPage(protoData.willShowMessage, 2f);
					}
				}
			}
		}

		protected override void OnSwitch()
		{
			RenteZo<LobbyManager>.GetInstance().QueryRoomList(21.ToString(), _iRoomTypeIndex);
		}

		private void OnHandleRoomUnitList(BirdsPartyProto.RoomUnit[] roomUnits)
		{
			if (_roomInfoShowLst == null)
			{
				_roomInfoShowLst = new List<RoomInfo>();
			}
			if (_roomInfobothLst == null)
			{
				_roomInfobothLst = new List<RoomInfo>();
			}
			// The item lists are built from m_DataItems and m_DataItemsV only when first created,
			// so later replies reuse the same item components. When m_DataItemsV is null, its list
			// stays empty.
			if (_roomInfoItemLst == null)
			{
				_roomInfoItemLst = new List<UIRoomSDDeluxePageItem>();
				for (int i = 0; i < m_DataItems.Length; i++)
				{
					_roomInfoItemLst.Add(m_DataItems[i]);
				}
			}
			if (_roomInfoItemLstV == null)
			{
				_roomInfoItemLstV = new List<UIRoomSDDeluxePageItem>();
				if (m_DataItemsV != null)
				{
					for (int i = 0; i < m_DataItemsV.Length; i++)
					{
						_roomInfoItemLstV.Add(m_DataItemsV[i]);
					}
				}
			}
			// Both lists are cleared on every reply, so only the latest rooms remain. For example,
			// three room units give three RoomInfo entries. A null roomUnits leaves the lists
			// empty, and the scroll view is refreshed with no rooms.
			_roomInfoShowLst.Clear();
			_roomInfobothLst.Clear();
			if (roomUnits != null)
			{
				for (int i = 0; i < roomUnits.Length; i++)
				{
					RoomInfo item = new RoomInfo();
					item.roomId = roomUnits[i].roomId;
					item.playerName = roomUnits[i].playerName;
					item.bIsCanPlay = roomUnits[i].bIsCanPlay;
					_roomInfobothLst.Add(item);
				}
			}
			// Every room is copied into the display list without filtering, while _roomInfobothLst
			// keeps the full set.
			_roomInfobothLst.ForEach(AddInfoItemToShowList);
			RefreshScrollContent();
		}

		protected override void OnLeaveLobby()
		{
			CS_CMD_LOBBY_WORD_GAME obj = new CS_CMD_LOBBY_WORD_GAME
			{
				cmd = 109,
				body = new CS_CMD_LOBBY_WORD_GAME_body
				{
					gameId = 21.ToString()
				}
			};
			string protoData = UnityEngine.JsonUtility.ToJson(obj);
			NetManager.Send(protoData, false);
		}

		/// <summary>
		///   <para>快速加入</para>
		/// </summary>
		protected override void RefreshRoomScene(int scene)
		{
			RenteZo<LobbyManager>.GetInstance().JoinFixRoom(21.ToString(), scene.ToString(), -1L);
		}

		/// <summary>
		///   <para>访问房间列表信息</para>
		/// </summary>
		protected override void RequestRoomList()
		{
			// This queries with the stored type index. The reply arrives through the room-list
			// handlers, which overwrite that index.
			RenteZo<LobbyManager>.GetInstance().QueryRoomList(21.ToString(), _iRoomTypeIndex);
		}
	}
}
