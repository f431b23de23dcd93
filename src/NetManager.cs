/*
 * Manages a single WebSocket connection to the game server through WebSocketBridge, all in static
 * state. Init registers the bridge callbacks once, and StartConnect or fnStartCommunicate opens
 * the socket. The per-frame Update pumps the bridge, sends heartbeats, detects silence and drives
 * timed reconnect attempts. Received text messages refresh the heartbeat clock and are handed to
 * DispatchStringMsg, while command handlers are kept in two tables, keyed by command and by
 * command plus sub-command. After a reconnect in the game or home state, a reconnect-login request
 * is sent, and Update waits for it before its normal checks resume.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public static partial class NetManager
{
	public delegate void EventHandler(bool bsuccess);

	public delegate void EventHandlerStringMsg(string msg);

	public delegate void EventHandlerNetPkgMsg(NetPkgMsg data);

	public static event EventHandler EventNetConnectStatusChecked;

	public static event EventHandlerStringMsg EventNetConnectError;

	public const float fReconnectInterval = 3f;

	public const float fHeartBeatInterval = 2.5f;

	public const float fHeartBeatTimeout = 5f;

	private static Func<int> fnGetLogicSeq;

	private static WebSocketBridge.ConnectFunc fnCallback_OnWebSocketConnected;

	private static WebSocketBridge.ConnectErrorFunc fnCallback_OnWebSocketConnectError;

	private static WebSocketBridge.RcvBinMsgFunc fnCallback_OnWebSocketRcvBinMsg;

	private static WebSocketBridge.RcvStringMsgFunc fnCallback_OnWebSocketRcvStringMsg;

	private static bool bIsInited = false;

	private static Queue<string> msgQueue = new Queue<string>();

	private static ConnectStatus eConnectStatus = ConnectStatus.enConnectStatus_DisConnected;

	private static Dictionary<ServerCmd, EventHandlerNetPkgMsg> dicCmdHandlers = new Dictionary<ServerCmd, EventHandlerNetPkgMsg>();

	private static Dictionary<string, Dictionary<int, EventHandlerNetPkgMsg>> dicSubCmdHandlers = new Dictionary<string, Dictionary<int, EventHandlerNetPkgMsg>>();

	/// <summary>
	/// When true, Update runs the timed reconnect loop instead of the heartbeat checks; a
	/// successful connect clears it.
	/// </summary>
	public static bool bFailConnectReconnect = false;

	public static string strServerIp = string.Empty;

	public static int nServerPort = 0;

	/// <summary>
	/// Time of the last received message or successful connect; -1 keeps the silence check off
	/// until StartHeartbeat, a connect or a message sets it.
	/// </summary>
	private static float lastGetHeartBeatTime = -1f;

	private static float fLastSendHeartBeatTime = -1f;

	/// <summary>
	/// Counts reconnect attempts; Update returns the player to login once it exceeds 2.
	/// </summary>
	private static int ReconnectTime = 0;

	private static float fLastReconnectTime = -1f;

	/// <summary>
	/// While set, incoming text messages are dropped without refreshing the heartbeat clock, so the
	/// silence check fires about 5 s later, and StartReconnect then clears the flag.
	/// </summary>
	private static bool bInNetBlockMode = false;

	private static bool bWaitReconnectLogin = false;

	/// <summary>
	/// Deadline for the reconnect-login reply, set to the send time plus fReconnectInterval.
	/// </summary>
	private static float fReconnectLoginTimeout = 0f;

	public static void RegisterGetLogicSeq(Func<int> func)
	{
		// With several functions registered, invoking the delegate returns the value of the last
		// one added.
		fnGetLogicSeq += func;
	}

	public static void UnregisterGetLogicSeq(Func<int> func)
	{
		fnGetLogicSeq -= func;
	}

	/// <summary>
	/// Closes the socket and switches Update into its reconnect loop. With banyway true, one
	/// attempt is made now and counted; Update then tries at +3 s and +6 s and sends the player to
	/// login at +9 s. With false, the first attempt waits until +3 s, and login follows at +12 s.
	/// </summary>
	public static void StartReconnect(bool banyway)
	{
		Debug.LogError("StartReconnect:" + banyway);
		bInNetBlockMode = false;
		fnStopSocket();
		bFailConnectReconnect = true;
		if (banyway)
		{
			ReconnectTime = 1;
			fLastReconnectTime = Time.realtimeSinceStartup + fReconnectInterval;
			fnStartCommunicate();
		}
		else
		{
			ReconnectTime = 0;
			fLastReconnectTime = Time.realtimeSinceStartup + fReconnectInterval;
		}
	}

	public static void ToggleNetBlockMode()
	{
		bInNetBlockMode = !bInNetBlockMode;
	}

	public static void SetLastSendHeartBeatTime(float time)
	{
		fLastSendHeartBeatTime = time;
	}

	public static void StopWaitReconnectLogin()
	{
		bWaitReconnectLogin = false;
	}

	public static ConnectStatus GetConnectStatus()
	{
		return eConnectStatus;
	}

	/// <summary>
	/// Runs once; later calls return at once. Each bridge callback is kept in a static field so one
	/// delegate instance is handed to WebSocketBridge. Subscribing OnNetConnectStatusChecked here
	/// makes EventNetConnectStatusChecked non-null, and that decides the branch
	/// OnWebSocketConnected takes.
	/// </summary>
	public static void Init()
	{
		if (bIsInited)
		{
			return;
		}
		bIsInited = true;
		if (fnCallback_OnWebSocketConnected == null)
		{
			fnCallback_OnWebSocketConnected = OnWebSocketConnected;
		}
		WebSocketBridge.fnSetOnSocketConnectCallback(fnCallback_OnWebSocketConnected);
		if (fnCallback_OnWebSocketConnectError == null)
		{
			fnCallback_OnWebSocketConnectError = OnWebSocketConnectError;
		}
		WebSocketBridge.fnSetOnSocketConnectGateErrorCallback(fnCallback_OnWebSocketConnectError);
		if (fnCallback_OnWebSocketRcvBinMsg == null)
		{
			fnCallback_OnWebSocketRcvBinMsg = OnWebSocketRcvBinMsg;
		}
		WebSocketBridge.FnSetOnWebSocketRcvBinMsgFunc(fnCallback_OnWebSocketRcvBinMsg);
		if (fnCallback_OnWebSocketRcvStringMsg == null)
		{
			fnCallback_OnWebSocketRcvStringMsg = OnWebSocketRcvStringMsg;
		}
		WebSocketBridge.FnSetOnWebSocketRcvStringMsgFunc(fnCallback_OnWebSocketRcvStringMsg);
		EventNetConnectStatusChecked += OnNetConnectStatusChecked;
		AddCmdHandler(ServerCmd.CMD_RECONNECT_LOGIN, OnReconnectLoginRES);
	}

	/// <summary>
	/// A stored server address wins over the arguments: ip and port are only taken when none is
	/// stored yet, and with neither the game restarts through BackToBoot. Clearing
	/// bFailConnectReconnect puts Update on its heartbeat path.
	/// </summary>
	public static void StartConnect(string ip, int port)
	{
		if (string.IsNullOrEmpty(strServerIp))
		{
			if (string.IsNullOrEmpty(ip))
			{
				BackToBoot();
				return;
			}
			strServerIp = ip;
			nServerPort = port;
		}
		eConnectStatus = ConnectStatus.enConnectStatus_DisConnected;
		bFailConnectReconnect = false;
		string strUrl = "ws://" + strServerIp + ":" + nServerPort;
		Debug.LogError("strUrl:" + strUrl);
		WebSocketBridge.fnConnect(strUrl, false);
		// Connected is set later by OnWebSocketConnected, not here.
		eConnectStatus = ConnectStatus.enConnectStatus_Connecting;
	}

	/// <summary>
	/// Reconnects to the stored address, closing any open socket first; does nothing when no
	/// address is stored.
	/// </summary>
	public static void fnStartCommunicate()
	{
		if (strServerIp == null || string.Empty.Equals(strServerIp))
		{
			return;
		}
		fnStopSocket();
		string strUrl = "ws://" + strServerIp + ":" + nServerPort;
		WebSocketBridge.fnConnect(strUrl, false);
		eConnectStatus = ConnectStatus.enConnectStatus_Connecting;
	}

	public static void fnStopSocket()
	{
		eConnectStatus = ConnectStatus.enConnectStatus_DisConnected;
		WebSocketBridge.fnClose();
	}

	public static void BackToBoot()
	{
		Boot.GetInstance().Restart();
	}

	public static void AddCmdHandler(ServerCmd cmd, EventHandlerNetPkgMsg handler)
	{
		if (dicCmdHandlers != null && handler != null)
		{
			// Only one handler per command: a later call replaces the earlier one, and a null
			// handler is ignored.
			dicCmdHandlers[cmd] = handler;
		}
	}

	public static void RemoveCmdHandler(ServerCmd cmd, EventHandlerNetPkgMsg handler)
	{
		if (dicCmdHandlers != null && handler != null)
		{
			// The entry is set to null rather than deleted, and the passed handler is only checked
			// for null, not compared with the stored one.
			dicCmdHandlers[cmd] = null;
		}
	}

	public static void AddSubCmdHandler(string cmd, int subCmd, EventHandlerNetPkgMsg handler)
	{
		if (dicSubCmdHandlers != null && handler != null)
		{
			// The inner table for a command is created on first use.
			if (!dicSubCmdHandlers.ContainsKey(cmd))
			{
				dicSubCmdHandlers[cmd] = new Dictionary<int, EventHandlerNetPkgMsg>();
			}
			dicSubCmdHandlers[cmd][subCmd] = handler;
		}
	}

	public static void RemoveSubCmdHandler(string cmd, int subCmd, EventHandlerNetPkgMsg handler)
	{
		// Does nothing for a command that never had a sub-command handler.
		if (dicSubCmdHandlers != null && handler != null && dicSubCmdHandlers.ContainsKey(cmd))
		{
			dicSubCmdHandlers[cmd][subCmd] = null;
		}
	}

	public static void Send(string msgtext, bool tobase64 = false)
	{
		Debug.Log("Send : " + msgtext);
		// Send failures are logged and swallowed, so callers get no error.
		try
		{
			if (tobase64)
			{
				// The text is encoded with Encoding.Default, and the bytes go through the binary
				// send path FnSend.
				byte[] array = Encoding.Default.GetBytes(msgtext);
				WebSocketBridge.FnSend(array);
			}
			else
			{
				WebSocketBridge.fnSend(msgtext);
			}
		}
		catch (Exception ex)
		{
			Debug.LogError("Send Fail|" + ex.ToString());
		}
	}

	public static void StartHeartbeat()
	{
		lastGetHeartBeatTime = Time.realtimeSinceStartup;
	}

	/// <summary>
	/// Must be called every frame. It pumps the bridge and then runs one of three paths: the
	/// reconnect-login wait, the reconnect loop, or the heartbeat checks.
	/// </summary>
	public static void Update()
	{
		WebSocketBridge.fnUpdate();
		if (bWaitReconnectLogin)
		{
			// Keeping the send time current suppresses heartbeats during the wait and for 2.5 s
			// after it ends.
			fLastSendHeartBeatTime = Time.realtimeSinceStartup;
			// Outside the login state, the wait blocks all later checks until the flag is cleared
			// or the 3 s deadline sends the player to login; in the login state the wait is
			// dropped at once.
			if (StateManager.GetCurStateName() != "CStateLogin")
			{
				if (Time.realtimeSinceStartup > fReconnectLoginTimeout)
				{
					Debug.LogError("goToLogin:" + fReconnectLoginTimeout + ":" + Time.realtimeSinceStartup);
					bWaitReconnectLogin = false;
					UIManager.HidePage(UIManager.NetTipsPage_PATH);
					StateManager.ChangeState("CStateLogin", false);
				}
				return;
			}
			bWaitReconnectLogin = false;
		}
		if (bFailConnectReconnect)
		{
			if (GetConnectStatus() != ConnectStatus.enConnectStatus_Connected && Time.realtimeSinceStartup > fLastReconnectTime)
			{
				// The next attempt is scheduled before this one starts, so attempts are at least 3
				// s apart.
				fLastReconnectTime = Time.realtimeSinceStartup + fReconnectInterval;
				if (ReconnectTime > 2)
				{
					// Past the limit, the change to login happens once; later passes keep
					// rescheduling but find the login state and do nothing.
					if (StateManager.GetCurStateName() != "CStateLogin")
					{
						UIManager.HidePage(UIManager.NetTipsPage_PATH);
						RenteZo<LoginManager>.GetInstance().mBackLoginReason = RenteZo<LocManager>.GetInstance().GetText(GeneralTextId.KEY_RECONNECT_FAIL_TO_LOGIN_PAGE);
						StateManager.ChangeState("CStateLogin", false);
					}
				}
				else
				{
					ReconnectTime++;
					fnStartCommunicate();
				}
			}
		}
		else
		{
			// No message for more than 5 s outside login shows the network tips page if it is not
			// already on top, and starts an immediate reconnect.
			if (lastGetHeartBeatTime > 0f && Time.realtimeSinceStartup > lastGetHeartBeatTime + fHeartBeatTimeout && StateManager.GetCurStateName() != "CStateLogin")
			{
				if (UIManager.GetTopPageName() != System.IO.Path.GetFileName(UIManager.NetTipsPage_PATH))
				{
					UIManager.ShowPage(UIManager.NetTipsPage_PATH, false);
				}
				Debug.Log("lastGetHeartBeatTime" + lastGetHeartBeatTime + ":" + Time.realtimeSinceStartup);
				StartReconnect(true);
				return;
			}
			// Heartbeats go out at most every 2.5 s and only while connected.
			if (GetConnectStatus() == ConnectStatus.enConnectStatus_Connected && Time.realtimeSinceStartup > fLastSendHeartBeatTime + fHeartBeatInterval)
			{
				fLastSendHeartBeatTime = Time.realtimeSinceStartup;
				SendHeartBeat();
			}
		}
	}

	/// <summary>
	/// Takes the logic sequence from the first game root found in a fixed order. The login state
	/// overrides them all with -1000, the registered fnGetLogicSeq is the last resort, and -1 is
	/// sent when nothing applies.
	/// </summary>
	public static void SendHeartBeat()
	{
		ClientProto.CS_HEARTBEAT heartbeat = new ClientProto.CS_HEARTBEAT();
		heartbeat.cmd = 50;
		int logicSeq;
		if (StateManager.GetCurStateName() == "CStateLogin")
		{
			logicSeq = -1000;
		}
		else if (UIGame4Root.GetInstance() != null)
		{
			logicSeq = UIGame4Root.GetInstance().GetLogicSeq();
		}
		else if (UIGame5Root.GetInstance() != null)
		{
			logicSeq = UIGame5Root.GetInstance().GetLogicSeq();
		}
		else if (UIGame6Root.GetInstance() != null)
		{
			logicSeq = UIGame6Root.GetInstance().CurLevelId;
		}
		else if (Game7.UIGame7Root.Instance != null)
		{
			logicSeq = Game7.UIGame7Root.Instance.LogicSeq;
		}
		else if (UIGame8Root.GetInstance() != null)
		{
			logicSeq = UIGame8Root.GetInstance().GetLogicSeq();
		}
		else if (UIGame9Root.GetInstance() != null)
		{
			logicSeq = UIGame9Root.GetInstance().GetLogicSeq();
		}
		else if (UIGame10Root.GetInstance() != null)
		{
			logicSeq = UIGame10Root.GetInstance().GetLogicSeqFromGame();
		}
		else if (UIGame11Root.GetInstance() != null)
		{
			logicSeq = UIGame11Root.GetInstance().GetLogicSeq();
		}
		else if (Game12.UIGame12Root.GetInstance() != null)
		{
			logicSeq = Game12.UIGame12Root.GetInstance().GetLogicSeq();
		}
		else if (Game13.UIGame13Root.Instance != null)
		{
			logicSeq = Game13.UIGame13Root.Instance.curLogicSeq;
		}
		else if (UIGame14Root.GetInstance() != null)
		{
			logicSeq = UIGame14Root.GetInstance().GetLogicSeq();
		}
		else if (Evrolia.UIGame17Root.Instance() != null)
		{
			logicSeq = Evrolia.UIGame17Root.Instance().GetLogicSeq();
		}
		else if (Game18.UIGame18Root.Instance != null)
		{
			logicSeq = Game18.UIGame18Root.Instance.g_lSeq;
		}
		else if (Solrilor.UIGame19Root.Instance != null)
		{
			logicSeq = Solrilor.UIGame19Root.Instance.LogicSeq;
		}
		else if (Game20.UIGame20Root.Instance != null)
		{
			logicSeq = Game20.UIGame20Root.Instance.mPlayLogicID;
		}
		else if (Game21.UIGame21Root.Instance != null)
		{
			logicSeq = Game21.UIGame21Root.Instance.LogicSeq;
		}
		else if (UIGame25Root.GetInstance() != null)
		{
			logicSeq = UIGame25Root.GetInstance().GetLogicSeq();
		}
		else if (UIGame30Root.GetInstance() != null)
		{
			logicSeq = UIGame30Root.GetInstance().GetUILogicSeq();
		}
		else if (UIGame40Root.GetInstance() != null)
		{
			logicSeq = UIGame40Root.GetInstance().__GetLogicSeq();
		}
		else if (RootForPointGame.GetInstance() != null)
		{
			logicSeq = RootForPointGame.GetInstance().GetLogicSeq();
		}
		else if (fnGetLogicSeq != null)
		{
			logicSeq = fnGetLogicSeq();
		}
		else
		{
			logicSeq = -1;
		}
		heartbeat.logicSeq = logicSeq;
		// isInRoom is 1 only in the CStateGame state.
		heartbeat.isInRoom = StateManager.GetCurStateName() == "CStateGame" ? 1 : 0;
		Debug.LogError("heartBeatLogicSeq:" + heartbeat.logicSeq + UIGame4Root.GetInstance());
		string text = JsonUtility.ToJson(heartbeat);
		Send(text);
	}

	public static void SendRevertGame()
	{
		string text = JsonUtility.ToJson(new ClientProto.CS_CMD_REVERT_GAME { cmd = 51 });
		Send(text);
	}

	/// <summary>
	/// Sends the request straight through the bridge rather than Send, and opens a 3 s wait window
	/// that Update enforces; StopWaitReconnectLogin ends it early.
	/// </summary>
	public static void SendReconnectLogin()
	{
		Debug.LogError("SendReconnectLogin" + Time.realtimeSinceStartup);
		ClientProto.CS_CMD_RECONNECT_LOGIN msg = new ClientProto.CS_CMD_RECONNECT_LOGIN();
		msg.cmd = 52;
		msg.body = new ClientProto.CS_CMD_RECONNECT_LOGIN_body();
		msg.body.gameid = "4";
		msg.body.playerId = RenteZo<LoginManager>.GetInstance().GetAccountBaseInfo().id;
		msg.body.token = RenteZo<LoginManager>.GetInstance().GetAccountBaseInfo().token;
		string text = JsonUtility.ToJson(msg);
		bWaitReconnectLogin = true;
		fLastSendHeartBeatTime = Time.realtimeSinceStartup;
		fReconnectLoginTimeout = Time.realtimeSinceStartup + fReconnectInterval;
		try
		{
			WebSocketBridge.fnSend(text);
		}
		catch (Exception ex)
		{
			Debug.LogError("Send Fail|" + ex.ToString());
		}
	}

	/// <summary>
	/// A null or empty error string means success. On success the reconnect counters reset, and the
	/// heartbeat clock restarts so the silence check does not fire at once. A reconnect in the game
	/// or home state also sends the reconnect-login request. With no subscriber, only a login-state
	/// tip is shown and the status is left unchanged.
	/// </summary>
	private static void OnWebSocketConnected(string error)
	{
		if (EventNetConnectStatusChecked != null)
		{
			bool bsuccess = error == null || error.Length == 0;
			if (bsuccess)
			{
				Debug.LogError("bSuccess:" + lastGetHeartBeatTime);
				lastGetHeartBeatTime = Time.realtimeSinceStartup;
				fLastReconnectTime = -1f;
				ReconnectTime = 0;
				eConnectStatus = ConnectStatus.enConnectStatus_Connected;
				if (StateManager.GetCurStateName() == "CStateGame" || StateManager.GetCurStateName() == "CStateHome")
				{
					if (bFailConnectReconnect)
					{
						SendReconnectLogin();
					}
					if (StateManager.GetCurStateName() == "CStateHome")
					{
						UIManager.HidePage(UIManager.NetTipsPage_PATH);
					}
				}
				// Cleared only after SendReconnectLogin has read it, which ends the reconnect loop
				// in Update.
				bFailConnectReconnect = false;
			}
			else
			{
				eConnectStatus = ConnectStatus.enConnectStatus_DisConnected;
			}
			EventNetConnectStatusChecked(bsuccess);
		}
		else if (StateManager.GetCurStateName() == "CStateLogin")
		{
			GameObject page = UIManager.ShowPage(UIManager.TipsPagePath, false);
			if (page != null)
			{
				UITipsPage tips = page.GetComponent<UITipsPage>();
				if (tips != null)
				{
					tips.OpenTipsPage(RenteZo<LocManager>.GetInstance().GetText(GeneralTextId.KEY_LOGINPAGE_CONNECT_ERROR), 1f);
				}
			}
		}
	}

	private static void OnWebSocketConnectError(string error)
	{
		if (StateManager.GetCurStateName() == "CStateLogin")
		{
			GameObject page = UIManager.ShowPage(UIManager.TipsPagePath, false);
			if (page != null)
			{
				UITipsPage tips = page.GetComponent<UITipsPage>();
				if (tips != null)
				{
					tips.OpenTipsPage(RenteZo<LocManager>.GetInstance().GetText(GeneralTextId.KEY_LOGINPAGE_CONNECT_ERROR), 1f);
				}
			}
		}
		// The status is reset only when something is subscribed to EventNetConnectError.
		if (EventNetConnectError != null)
		{
			eConnectStatus = ConnectStatus.enConnectStatus_DisConnected;
			EventNetConnectError(error);
		}
	}

	private static void OnWebSocketRcvBinMsg(byte[] data)
	{
	}

	private static void OnWebSocketRcvStringMsg(string msg)
	{
		if (bInNetBlockMode)
		{
			return;
		}
		// Any received message, even an empty one, counts as a sign of life for the silence check.
		lastGetHeartBeatTime = Time.realtimeSinceStartup;
		if (msg != null && msg.Length > 0)
		{
			DispatchStringMsg(msg);
		}
		else
		{
			Debug.LogError("OnWebSocketRcvStringMsg rev null msg !!!!");
		}
	}

	/// <summary>
	/// Invalid base64 throws from Convert.FromBase64String to the caller; only decoding failures
	/// fall back to an empty string.
	/// </summary>
	public static string GetStringFromBase64Data(Encoding encoding, string base64data)
	{
		string result = string.Empty;
		byte[] bytes = Convert.FromBase64String(base64data);
		try
		{
			result = encoding.GetString(bytes);
		}
		catch
		{
		}
		return result;
	}
}
