using System;
using System.Collections.Concurrent;
using System.IO;
using System.Net.WebSockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

/// <summary>
/// The WebSocket link under NetManager, on System.Net.WebSockets.ClientWebSocket. Connecting and
/// receiving run on a background task that only queues what happened; fnUpdate, called each frame
/// from NetManager.Update, hands the queued events to the callbacks, so they run on the frame thread.
/// </summary>
public static class WebSocketBridge
{
	/// <summary>
	/// The result of fnConnect: an empty error when the socket opened.
	/// </summary>
	public delegate void ConnectFunc(string error);

	/// <summary>
	/// The open link broke or the server closed it.
	/// </summary>
	public delegate void ConnectErrorFunc(string error);

	public delegate void RcvBinMsgFunc(byte[] data);

	public delegate void RcvStringMsgFunc(string msg);

	private static ConnectFunc fnOnConnect;

	private static ConnectErrorFunc fnOnConnectError;

	private static RcvBinMsgFunc fnOnRcvBinMsg;

	private static RcvStringMsgFunc fnOnRcvStringMsg;

	private static ClientWebSocket socket;

	private static readonly ConcurrentQueue<Action> events = new ConcurrentQueue<Action>();

	public static void fnSetOnSocketConnectCallback(ConnectFunc func)
	{
		fnOnConnect = func;
	}

	public static void fnSetOnSocketConnectGateErrorCallback(ConnectErrorFunc func)
	{
		fnOnConnectError = func;
	}

	public static void FnSetOnWebSocketRcvBinMsgFunc(RcvBinMsgFunc func)
	{
		fnOnRcvBinMsg = func;
	}

	public static void FnSetOnWebSocketRcvStringMsgFunc(RcvStringMsgFunc func)
	{
		fnOnRcvStringMsg = func;
	}

	/// <summary>
	/// Closes the current link and dials url. The second argument is the callers' (always false);
	/// text and binary frames are both received.
	/// </summary>
	public static void fnConnect(string url, bool bBinary)
	{
		fnClose();
		ClientWebSocket ws = new ClientWebSocket();
		socket = ws;
		Task.Run(() => Run(ws, url));
	}

	public static void fnSend(string msg)
	{
		Send(Encoding.UTF8.GetBytes(msg), WebSocketMessageType.Text);
	}

	public static void FnSend(byte[] data)
	{
		Send(data, WebSocketMessageType.Binary);
	}

	/// <summary>
	/// What the closed link still had queued is dropped.
	/// </summary>
	public static void fnClose()
	{
		ClientWebSocket ws = socket;
		socket = null;
		if (ws != null)
		{
			ws.Abort();
			ws.Dispose();
		}
	}

	public static void fnUpdate()
	{
		Action action;
		while (events.TryDequeue(out action))
		{
			action();
		}
	}

	/// <summary>
	/// Throws when the link is not open; NetManager catches and logs it.
	/// </summary>
	private static void Send(byte[] data, WebSocketMessageType type)
	{
		ClientWebSocket ws = socket;
		if (ws == null || ws.State != WebSocketState.Open)
		{
			throw new InvalidOperationException("WebSocket is not connected");
		}
		ws.SendAsync(new ArraySegment<byte>(data), type, true, CancellationToken.None).GetAwaiter().GetResult();
	}

	private static async Task Run(ClientWebSocket ws, string url)
	{
		try
		{
			await ws.ConnectAsync(new Uri(url), CancellationToken.None);
		}
		catch (Exception ex)
		{
			Post(ws, () => fnOnConnect?.Invoke(ex.Message));
			return;
		}
		Post(ws, () => fnOnConnect?.Invoke(string.Empty));
		string error = "closed by the server";
		byte[] buffer = new byte[8192];
		MemoryStream message = new MemoryStream();
		try
		{
			while (true)
			{
				WebSocketReceiveResult r = await ws.ReceiveAsync(new ArraySegment<byte>(buffer), CancellationToken.None);
				if (r.MessageType == WebSocketMessageType.Close)
				{
					break;
				}
				message.Write(buffer, 0, r.Count);
				if (r.EndOfMessage)
				{
					byte[] data = message.ToArray();
					message.SetLength(0);
					if (r.MessageType == WebSocketMessageType.Text)
					{
						string text = Encoding.UTF8.GetString(data);
						Post(ws, () => fnOnRcvStringMsg?.Invoke(text));
					}
					else
					{
						Post(ws, () => fnOnRcvBinMsg?.Invoke(data));
					}
				}
			}
		}
		catch (Exception ex)
		{
			error = ex.Message;
		}
		// A dropped link is reported as a connect with its error (the status goes down), then as the error.
		Post(ws, () => { fnOnConnect?.Invoke(error); fnOnConnectError?.Invoke(error); });
	}

	/// <summary>
	/// An event of a link that has since been closed or replaced is dropped when its turn comes.
	/// </summary>
	private static void Post(ClientWebSocket ws, Action action)
	{
		events.Enqueue(() =>
		{
			if (ws == socket)
			{
				action();
			}
		});
	}
}
