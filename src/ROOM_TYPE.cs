/// <summary>
/// The stake of a table, as the room lists number it (room types start at 2).
/// </summary>
public enum ROOM_TYPE
{
	enRoomType_Smallest = 2,
	enRoomType_Small = 3,
	enRoomType_Medium = 4,
	enRoomType_Large = 5,
	enRoomType_VIP = 6
}
