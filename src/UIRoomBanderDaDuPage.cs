using ClientProto;
using UnityEngine;

/// <summary>
/// Room page of Bandar DaDu (game 8).
/// </summary>
public class UIRoomBanderDaDuPage : UIRoomBanderPage
{
	/// <summary>
	/// One table as its row shows it: type, seats taken and seats, the bandar's buy-in and the
	/// bet limits.
	/// </summary>
	public class RoomInfo
	{
		public string roomId;
		public int cCmp;
		public int curNum;
		public int maxNum;
		public long allinMin;
		public long start;
		public long max;

		public RoomInfo(FixRoomInfo room, DaduProto.FixRoomTexasInfo limits)
		{
			roomId = room.roomId;
			cCmp = room.roomtype;
			curNum = room.playerCount;
			maxNum = room.maxmember;
			allinMin = limits.bandarBuyIn;
			start = limits.minGold;
			max = limits.maxGold;
		}
	}

	protected override string GameId { get { return "8"; } }

	protected override string PagePath { get { return UIManager.DA_DU_ZHUANG_PAGE_PATH; } }

	protected override string SeatPagePath { get { return UIManager.DA_DU_ZHUANG_SEAT_PAGE_PATH; } }

	protected override void OpenSeatPage(GameObject page)
	{
		page.GetComponent<UIBdDaDuSeatPage>().OpenQuickSeatPage(GameId);
	}

	protected override void ShowRoom(GameObject row, FixRoomInfo room, DaduProto.FixRoomTexasInfo limits, int index)
	{
		RowScript<UIRoomBanderDaDuPageItem>(row).OnUpdateUI(GameId, new RoomInfo(room, limits));
	}
}
