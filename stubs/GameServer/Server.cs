// Stand-in for the game's server (not a rebuild): a WebSocket server on 127.0.0.1 speaking the client's
// own JSON messages, {"cmd":N,"body":{...}}; game messages carry gameid, subcmd and a privatedata string.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Net.WebSockets;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json.Nodes;
using System.Threading;
using System.Threading.Tasks;

namespace GameServer
{
	/// <summary>Marks <c>static void X(Session s, Msg m)</c> as a handler of client command cmd. Several
	/// handlers of one cmd all run, in the order they are found.</summary>
	[AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
	public sealed class CmdAttribute : Attribute
	{
		public readonly int Cmd;
		public CmdAttribute(int cmd) { Cmd = cmd; }
	}

	/// <summary>Marks <c>static void X(Session s, Msg m)</c> as a handler of a game message (Cmds.GameMessage)
	/// of one game and sub-command.</summary>
	[AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
	public sealed class GameAttribute : Attribute
	{
		public readonly string GameId;
		public readonly int SubCmd;
		public GameAttribute(string gameId, int subCmd) { GameId = gameId; SubCmd = subCmd; }
	}

	public static class Server
	{
		/// <summary>Every handler and every After action runs holding this lock, one at a time.</summary>
		public static readonly object Sync = new object();

		static readonly Dictionary<int, List<Action<Session, Msg>>> cmdHandlers = new Dictionary<int, List<Action<Session, Msg>>>();
		static readonly Dictionary<string, List<Action<Session, Msg>>> gameHandlers = new Dictionary<string, List<Action<Session, Msg>>>();
		static readonly List<Session> sessions = new List<Session>();
		static TcpListener listener;
		static CancellationTokenSource stopping;

		public static int Port { get; private set; }

		/// <summary>The open sessions (a copy).</summary>
		public static List<Session> Sessions { get { lock (sessions) { return sessions.ToList(); } } }

		/// <summary>Listens on 127.0.0.1:port. The state (accounts, balances, rooms) outlives Stop and Start.</summary>
		public static void Start(int port)
		{
			if (cmdHandlers.Count == 0)
			{
				FindHandlers();
			}
			State.Load();
			stopping = new CancellationTokenSource();
			listener = new TcpListener(IPAddress.Loopback, port);
			listener.Start();
			Port = ((IPEndPoint)listener.LocalEndpoint).Port;
			Task.Run(() => AcceptLoop(listener, stopping.Token));
		}

		/// <summary>Stops listening and drops every connection, as a server going down.</summary>
		public static void Stop()
		{
			if (listener == null)
			{
				return;
			}
			stopping.Cancel();
			listener.Stop();
			listener = null;
			foreach (Session s in Sessions)
			{
				Run(s.Close);
			}
		}

		/// <summary>Runs action (under Sync) after the given seconds, unless the server has stopped by then.</summary>
		public static void After(double seconds, Action action)
		{
			CancellationToken token = stopping.Token;
			Task.Delay(TimeSpan.FromSeconds(seconds), token).ContinueWith(t =>
			{
				if (!t.IsCanceled)
				{
					Run(action);
				}
			});
		}

		static void FindHandlers()
		{
			foreach (MethodInfo method in typeof(Server).Assembly.GetTypes().SelectMany(t => t.GetMethods(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)))
			{
				foreach (CmdAttribute a in method.GetCustomAttributes<CmdAttribute>())
				{
					Add(cmdHandlers, a.Cmd, method);
				}
				foreach (GameAttribute a in method.GetCustomAttributes<GameAttribute>())
				{
					Add(gameHandlers, a.GameId + "/" + a.SubCmd, method);
				}
			}
		}

		static void Add<TKey>(Dictionary<TKey, List<Action<Session, Msg>>> table, TKey key, MethodInfo method)
		{
			if (!table.TryGetValue(key, out List<Action<Session, Msg>> list))
			{
				table[key] = list = new List<Action<Session, Msg>>();
			}
			list.Add((Action<Session, Msg>)method.CreateDelegate(typeof(Action<Session, Msg>)));
		}

		static async Task AcceptLoop(TcpListener tcp, CancellationToken token)
		{
			while (!token.IsCancellationRequested)
			{
				TcpClient client;
				try
				{
					client = await tcp.AcceptTcpClientAsync(token);
				}
				catch (Exception)
				{
					return;
				}
				_ = Task.Run(() => Serve(client));
			}
		}

		static async Task Serve(TcpClient client)
		{
			Session session = null;
			try
			{
				NetworkStream stream = client.GetStream();
				if (!await Handshake(stream))
				{
					client.Close();
					return;
				}
				WebSocket socket = WebSocket.CreateFromStream(stream, new WebSocketCreationOptions { IsServer = true });
				session = new Session(socket);
				lock (sessions) { sessions.Add(session); }
				byte[] buffer = new byte[8192];
				MemoryStream message = new MemoryStream();
				while (socket.State == WebSocketState.Open)
				{
					WebSocketReceiveResult r = await socket.ReceiveAsync(buffer, CancellationToken.None);
					if (r.MessageType == WebSocketMessageType.Close)
					{
						break;
					}
					message.Write(buffer, 0, r.Count);
					if (r.EndOfMessage)
					{
						string text = Encoding.UTF8.GetString(message.ToArray());
						message.SetLength(0);
						Run(() => Dispatch(session, text));
					}
				}
			}
			catch (Exception)
			{
				// a dropped connection ends the session
			}
			if (session != null)
			{
				lock (sessions) { sessions.Remove(session); }
				Run(session.Close);
			}
			client.Close();
		}

		/// <summary>Reads the HTTP request: a WebSocket upgrade is answered 101 with the key's accept value; a plain
		/// GET of /bundles/&lt;gameid&gt; (the config's assetbundle_url) gets that game's package, blank as the
		/// missing art is, or 404 for a game the server does not list.</summary>
		static async Task<bool> Handshake(NetworkStream stream)
		{
			StringBuilder head = new StringBuilder();
			byte[] one = new byte[1];
			while (!head.ToString().EndsWith("\r\n\r\n"))
			{
				if (await stream.ReadAsync(one, 0, 1) == 0 || head.Length > 16384)
				{
					return false;
				}
				head.Append((char)one[0]);
			}
			string[] lines = head.ToString().Split("\r\n");
			string key = lines.Where(l => l.StartsWith("Sec-WebSocket-Key:", StringComparison.OrdinalIgnoreCase)).Select(l => l.Substring(18).Trim()).FirstOrDefault();
			string reply;
			if (key != null)
			{
				string accept = Convert.ToBase64String(SHA1.HashData(Encoding.ASCII.GetBytes(key + "258EAFA5-E914-47DA-95CA-C5AB0DC85B11")));
				reply = "HTTP/1.1 101 Switching Protocols\r\nUpgrade: websocket\r\nConnection: Upgrade\r\nSec-WebSocket-Accept: " + accept + "\r\n\r\n";
			}
			else
			{
				string[] request = lines[0].Split(' ');
				bool found = request.Length > 1 && request[0] == "GET" && request[1].StartsWith("/bundles/")
					&& State.Data.games.Any(g => g.gameid == request[1].Substring(9));
				reply = (found ? "HTTP/1.1 200 OK" : "HTTP/1.1 404 Not Found") + "\r\nContent-Length: 0\r\nConnection: close\r\n\r\n";
			}
			byte[] bytes = Encoding.ASCII.GetBytes(reply);
			await stream.WriteAsync(bytes, 0, bytes.Length);
			return key != null;
		}

		static void Run(Action action)
		{
			lock (Sync)
			{
				try
				{
					action();
				}
				catch (Exception ex)
				{
					Console.Error.WriteLine("GameServer: " + ex);
				}
			}
		}

		/// <summary>Hands a message to the handlers of its cmd and, for a game message, of its game and sub-command.</summary>
		static void Dispatch(Session session, string text)
		{
			Msg m = new Msg(JsonNode.Parse(text).AsObject());
			bool handled = false;
			if (cmdHandlers.TryGetValue(m.Cmd, out List<Action<Session, Msg>> list))
			{
				list.ForEach(h => h(session, m));
				handled = true;
			}
			if (m.Cmd == Cmds.GameMessage && gameHandlers.TryGetValue(m.GameId + "/" + m.SubCmd, out list))
			{
				list.ForEach(h => h(session, m));
				handled = true;
			}
			if (!handled)
			{
				Console.Error.WriteLine("GameServer: no handler for " + text);
			}
		}
	}
}
