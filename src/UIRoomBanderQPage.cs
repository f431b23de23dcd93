using ClientProto;
using UnityEngine;

/// <summary>
/// Room page of Bandar Q (game 9); its rows show a table as the DaDu page's RoomInfo.
/// </summary>
public class UIRoomBanderQPage : UIRoomBanderPage
{
	protected override string GameId { get { return "9"; } }

	protected override string PagePath { get { return UIManager.DA_DU_ZHUANG_Q_PAGE_PATH; } }

	protected override string SeatPagePath { get { return UIManager.DA_DU_ZHUANG_Q_SEAT_PAGE_PATH; } }

	protected override void OpenSeatPage(GameObject page)
	{
		page.GetComponent<UIBdQSeatPage>().OpenQuickSeatPage(GameId);
	}

	protected override void ShowRoom(GameObject row, FixRoomInfo room, DaduProto.FixRoomTexasInfo limits, int index)
	{
		RowScript<UIRoomBanderQPageItem>(row).Fix(GameId, new UIRoomBanderDaDuPage.RoomInfo(room, limits), index);
	}
}
