// Stand-in for the game's server: one client connection, and one message received from it.
using System;
using System.Net.WebSockets;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Threading;

namespace GameServer
{
	public sealed class Session
	{
		static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };

		readonly WebSocket socket;

		/// <summary>The logged-in account, null before login.</summary>
		public Account Account;

		/// <summary>The language the client chose (cmd 102 or the login's).</summary>
		public string Language;

		internal Session(WebSocket socket)
		{
			this.socket = socket;
		}

		public bool IsOpen { get { return socket.State == WebSocketState.Open; } }

		/// <summary>Sends msg (any object; public fields and properties by name) as one JSON text frame.</summary>
		public void Send(object msg)
		{
			SendText(msg as string ?? JsonSerializer.Serialize(msg, msg.GetType(), options));
		}

		/// <summary>Sends a game message: {"cmd":31,"gameid":..,"subcmd":..,"body":{"privatedata":"<json of data>"}}.</summary>
		public void SendGame(string gameId, int subCmd, object data)
		{
			string privatedata = data as string ?? JsonSerializer.Serialize(data, data.GetType(), options);
			Send(new { cmd = Cmds.GameMessage, gameid = gameId, subcmd = subCmd, body = new { privatedata } });
		}

		public void SendText(string json)
		{
			try
			{
				lock (socket)
				{
					socket.SendAsync(Encoding.UTF8.GetBytes(json), WebSocketMessageType.Text, true, CancellationToken.None).GetAwaiter().GetResult();
				}
			}
			catch (Exception)
			{
				Close();
			}
		}

		/// <summary>Drops the connection. The account stays where it is (room, seat) for a reconnect.</summary>
		public void Close()
		{
			if (Account != null && Account.Session == this)
			{
				Account.Session = null;
			}
			socket.Abort();
		}
	}

	/// <summary>A message from the client. Field reads look in the game message's privatedata, then in body,
	/// then at the top level, so {"cmd":102,"language":"en"} and {"cmd":1,"body":{"account":..}} read alike.</summary>
	public sealed class Msg
	{
		public readonly JsonObject Root;
		public readonly JsonObject Body;
		/// <summary>A game message's privatedata, parsed; null for other messages.</summary>
		public readonly JsonObject Data;
		public readonly int Cmd;
		public readonly string GameId;
		public readonly int SubCmd;

		public Msg(JsonObject root)
		{
			Root = root;
			Body = root["body"] as JsonObject;
			Cmd = Int("cmd");
			GameId = Str("gameid");
			SubCmd = Int("subcmd");
			string privatedata = Body?["privatedata"]?.GetValue<string>();
			if (!string.IsNullOrEmpty(privatedata))
			{
				Data = JsonNode.Parse(privatedata) as JsonObject;
			}
		}

		public JsonNode this[string key]
		{
			get { return Data?[key] ?? Body?[key] ?? Root[key]; }
		}

		public string Str(string key)
		{
			JsonNode n = this[key];
			return n == null ? null : n.GetValueKind() == JsonValueKind.String ? n.GetValue<string>() : n.ToJsonString();
		}

		public long Long(string key)
		{
			long.TryParse(Str(key), out long v);
			return v;
		}

		public int Int(string key)
		{
			return (int)Long(key);
		}

		public bool Bool(string key)
		{
			JsonNode n = this[key];
			return n != null && (n.GetValueKind() == JsonValueKind.True || Str(key) == "1");
		}
	}
}
