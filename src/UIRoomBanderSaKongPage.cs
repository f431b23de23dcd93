using ClientProto;
using UnityEngine;

/// <summary>
/// Room page of Bandar Sakong (game 11).
/// </summary>
public class UIRoomBanderSaKongPage : UIRoomBanderPage
{
	/// <summary>
	/// One table as its row shows it: players in and seats, the bandar's buy-in and the bet limits.
	/// </summary>
	public class ROOM_ITEM
	{
		public string roomId;
		public int roomType;
		public int minPlayer;
		public int maxPlayer;
		public long bonusPool;
		public long minBetChip;
		public long maxBetChip;
	}

	protected override string GameId { get { return "11"; } }

	protected override string PagePath { get { return UIManager.SA_KONG_PAGE_PATH; } }

	protected override string SeatPagePath { get { return UIManager.SA_KONG_SEAT_PAGE_PATH; } }

	protected override void OpenSeatPage(GameObject page)
	{
		page.GetComponent<UIBdSKSeatPage>().OpenQuickSeatPage(GameId);
	}

	protected override void ShowRoom(GameObject row, FixRoomInfo room, DaduProto.FixRoomTexasInfo limits, int index)
	{
		ROOM_ITEM info = new ROOM_ITEM
		{
			roomId = room.roomId,
			roomType = room.roomtype,
			minPlayer = room.playerCount,
			maxPlayer = room.maxmember,
			bonusPool = limits.bandarBuyIn,
			minBetChip = limits.minGold,
			maxBetChip = limits.maxGold
		};
		RowScript<UIRoomBanderSaKongPageItem>(row).SetItemInfo(GameId, info, index);
	}
}
