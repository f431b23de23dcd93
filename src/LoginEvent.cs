/// <summary>
/// GlobalEventNotify ids of the lobby's pushes to the Big2 room page: the room list and the details
/// of the rooms shown (data PushRoomListData / PushRoomDetailData), a balance change, a notice text.
/// </summary>
public enum LoginEvent
{
	eFree14List = 1401,
	eFree14RoomDetail,
	eMoneyChange,
	ePushNotice
}
