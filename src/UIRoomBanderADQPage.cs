using UnityEngine;

/// <summary>
/// Room page of Bandar ADuQ (game 10).
/// </summary>
public class UIRoomBanderADQPage : UIRoomBanderPage
{
	/// <summary>
	/// One table as its row shows it: players in and seats, the bandar's buy-in and the bet limits.
	/// </summary>
	public class FixRoomInfo
	{
		public string roomId;
		public int roomType;
		public int enterCount;
		public int playerCount;
		public long bounder;
		public long minPrise;
		public long maxPrise;
	}

	protected override string GameId { get { return "10"; } }

	protected override string PagePath { get { return UIManager.DA_DU_ZHUANG_A_DU_Q_PAGE_PATH; } }

	protected override string SeatPagePath { get { return UIManager.DA_DU_ZHUANG_A_DU_Q_SEAT_PAGE_PATH; } }

	protected override void OpenSeatPage(GameObject page)
	{
		page.GetComponent<UIBdADQSeatPage>().OpenQuickSeatPage(GameId);
	}

	protected override void ShowRoom(GameObject row, ClientProto.FixRoomInfo room, DaduProto.FixRoomTexasInfo limits, int index)
	{
		FixRoomInfo info = new FixRoomInfo
		{
			roomId = room.roomId,
			roomType = room.roomtype,
			enterCount = room.playerCount,
			playerCount = room.maxmember,
			bounder = limits.bandarBuyIn,
			minPrise = limits.minGold,
			maxPrise = limits.maxGold
		};
		RowScript<UIRoomBanderADQPageItem>(row).Init(GameId, info, index);
	}
}
