using System.Collections.Generic;
using UnityEngine;

public static partial class NetManager
{
	public const int NetErrorDisconnect = 1;

	/// <summary>
	/// Hands a received message to the handler added for its cmd and, for a game message, to the
	/// handler added for its gameid and subcmd. Each gets the whole message text as the body.
	/// </summary>
	public static void DispatchStringMsg(string msg)
	{
		ClientProto.SC_CMD_GAME_MESSAGE head = JsonUtility.FromJson<ClientProto.SC_CMD_GAME_MESSAGE>(msg);
		NetPkgMsg data = new NetPkgMsg();
		data.ccmd = (ServerCmd)head.cmd;
		data.body = msg;
		EventHandlerNetPkgMsg handler;
		if (dicCmdHandlers.TryGetValue(data.ccmd, out handler) && handler != null)
		{
			handler(data);
		}
		Dictionary<int, EventHandlerNetPkgMsg> subHandlers;
		if (data.ccmd == ServerCmd.CMD_GAME_MESSAGE && head.gameid != null && dicSubCmdHandlers.TryGetValue(head.gameid, out subHandlers)
			&& subHandlers.TryGetValue(head.subcmd, out handler) && handler != null)
		{
			handler(data);
		}
	}

	/// <summary>
	/// The server took the player back after a reconnect: the wait that would fall back to the login
	/// state ends. A refusal leaves the wait to run out.
	/// </summary>
	private static void OnReconnectLoginRES(NetPkgMsg data)
	{
		ClientProto.SC_CMD_RECONNECT_LOGIN res = data.Parse<ClientProto.SC_CMD_RECONNECT_LOGIN>();
		if (res.body.result)
		{
			StopWaitReconnectLogin();
		}
	}

	/// <summary>
	/// A connect counts only with a listener on EventNetConnectStatusChecked. A link that opens while
	/// the login page shows logs in the remembered account.
	/// </summary>
	private static void OnNetConnectStatusChecked(bool bsuccess)
	{
		string account = PlayerPrefs.GetString(Defs.LOGIN_UUID_KEY, string.Empty);
		if (bsuccess && account.Length > 0 && StateManager.GetCurStateName() == "CStateLogin" && UILoginPage.GetInstance() != null)
		{
			UILoginPage.GetInstance().AutoLogin(account, PlayerPrefs.GetString(Defs.LOGIN_PSWD_KEY, string.Empty));
		}
	}

	/// <summary>
	/// The network page's give-up: the page closes, and a link still down sends the player back to the
	/// login state with the reconnect-failed reason, as Update does after its last retry. While Update's
	/// retries run out of the login state, they close the page themselves.
	/// </summary>
	public static void HandleNetError(int error)
	{
		if (error != NetErrorDisconnect || bFailConnectReconnect && StateManager.GetCurStateName() != "CStateLogin")
		{
			return;
		}
		UIManager.HidePage(UIManager.NetTipsPage_PATH);
		if (GetConnectStatus() != ConnectStatus.enConnectStatus_Connected && StateManager.GetCurStateName() != "CStateLogin")
		{
			RenteZo<LoginManager>.GetInstance().mBackLoginReason = RenteZo<LocManager>.GetInstance().GetText(GeneralTextId.KEY_RECONNECT_FAIL_TO_LOGIN_PAGE);
			StateManager.ChangeState("CStateLogin", false);
		}
	}
}
