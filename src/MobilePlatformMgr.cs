/// <summary>
/// The store's side of the server: a receipt the store gave goes to the server (CS_SUBS_ADD_CHIPS),
/// and the chips it grants come back as UI_RESPONSE_PURCHASE_CHIPS_SUCCESS.EventId.
/// </summary>
public static class MobilePlatformMgr
{
	public static void BuyProduct(string packageText, bool tobase64)
	{
		reSetPerchaseFun();
		NetManager.Send(packageText, tobase64);
	}

	/// <summary>
	/// Listens again for the server's answer to a receipt.
	/// </summary>
	public static void reSetPerchaseFun()
	{
		NetManager.AddCmdHandler(ServerCmd.CMD_SUBS_ADD_CHIPS, new NetManager.EventHandlerNetPkgMsg(OnAddChipsRES));
	}

	private static void OnAddChipsRES(NetPkgMsg aHandle)
	{
		ClientProto.SC_SUBS_ADD_CHIPS res = aHandle.Parse<ClientProto.SC_SUBS_ADD_CHIPS>();
		if (!res.body.result)
		{
			GameManager.ProcessUserBox(res.body.errmsg, GameManager.ProcessEvent.enType_Box, string.Empty);
			return;
		}
		UI_RESPONSE_PURCHASE_CHIPS_SUCCESS data = new UI_RESPONSE_PURCHASE_CHIPS_SUCCESS();
		data.chips = res.body.chips;
		data.chargeTotal = res.body.chargeTotal;
		RenteZo<GlobalEventNotify>.GetInstance().FireEvent(UI_RESPONSE_PURCHASE_CHIPS_SUCCESS.EventId, data);
	}
}
