/// <summary>
/// The stake tiers of a game's rooms, as FixRoomInfo.roomtype holds them.
/// </summary>
public enum RoomType
{
	enRoomType_Smallest = 1,
	enRoomType_Small = 2,
	enRoomType_Medium = 3,
	enRoomType_Large = 4,
	enRoomType_VIP = 5
}
