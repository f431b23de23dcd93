// Stand-in for the game's server: what it keeps in memory (accounts, balances, rooms, seats) and the
// command numbers it shares with the client (the client's ServerCmd).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace GameServer
{
	public static class Cmds
	{
		public const int Login = 1;
		public const int Register = 2;
		public const int GameList = 3;
		public const int ServerList = 4;
		public const int AssetChg = 5;
		public const int SetPlayerInfo = 6;
		public const int GameMessage = 31;
		public const int QueryCurrentFixRoom = 46;
		public const int Heartbeat = 50;
		public const int RevertGame = 51;
		public const int ReconnectLogin = 52;
		public const int RulesNews = 66;
		public const int GetUrlAd = 83;
		public const int LanguageChoose = 102;
	}

	public sealed class Account
	{
		public string Id;
		/// <summary>The login name.</summary>
		public string Name;
		public string Password;
		/// <summary>The name shown to players; empty until the player sets one.</summary>
		public string NickName = "";
		public string Icon = "0";
		public long Coin;
		/// <summary>The account plays with chips bought in the store (its cashier is the store).</summary>
		public bool Chips;
		/// <summary>Given at login, checked by the reconnect login.</summary>
		public string Token;
		/// <summary>The connection of the player, null while offline.</summary>
		public Session Session;
		public Room Room;
		public int Seat = -1;
	}

	public sealed class Room
	{
		public readonly string GameId;
		public readonly string Id;
		public readonly Account[] Seats;
		/// <summary>The game part's own state of this table.</summary>
		public object Game;

		public Room(string gameId, string id, int seats)
		{
			GameId = gameId;
			Id = id;
			Seats = new Account[seats];
		}

		/// <summary>The connected players seated here.</summary>
		public IEnumerable<Session> Sessions { get { return Seats.Where(a => a != null && a.Session != null).Select(a => a.Session); } }
	}

	/// <summary>The server's data file (data.json beside the program): settings, games and seed accounts.</summary>
	public sealed class ServerData
	{
		public int minVersion;
		public string updateUrl = "";
		public long startCoin;
		public string rules = "";
		public string news = "";
		public string adUrl = "";
		/// <summary>The account whose inbox gets the mails players send (the service desk).</summary>
		public string mailDesk = "";
		public List<GameInfo> games = new List<GameInfo>();
		public List<SeedAccount> accounts = new List<SeedAccount>();

		public sealed class GameInfo { public string gameid; public string name; }
		public sealed class SeedAccount { public string account; public string password; public string name; public string icon; public long coin; public bool chips; }
	}

	public static class State
	{
		public static ServerData Data;
		static readonly Dictionary<string, Account> accounts = new Dictionary<string, Account>();
		static readonly Dictionary<string, Room> rooms = new Dictionary<string, Room>();

		/// <summary>Reads data.json once; later Starts keep what is in memory.</summary>
		internal static void Load()
		{
			if (Data != null)
			{
				return;
			}
			string path = Config.Find("data.json");
			Data = JsonSerializer.Deserialize<ServerData>(File.ReadAllText(path), new JsonSerializerOptions { IncludeFields = true });
			foreach (ServerData.SeedAccount a in Data.accounts)
			{
				Account account = AddAccount(a.account, a.password, a.coin);
				account.NickName = a.name ?? "";
				account.Icon = a.icon ?? "0";
				account.Chips = a.chips;
			}
		}

		public static Account FindAccount(string name)
		{
			accounts.TryGetValue(name ?? "", out Account a);
			return a;
		}

		public static IEnumerable<Account> Accounts { get { return accounts.Values; } }

		public static Account AddAccount(string name, string password, long coin)
		{
			Account a = new Account { Id = (10001 + accounts.Count).ToString(), Name = name, Password = password, Coin = coin };
			accounts.Add(name, a);
			return a;
		}

		/// <summary>Adds delta to the balance and pushes the new balance (Cmds.AssetChg) to the player. Refuses
		/// (false, nothing changed) when the balance would go below zero.</summary>
		public static bool ChangeCoin(Account a, long delta)
		{
			if (a.Coin + delta < 0)
			{
				return false;
			}
			a.Coin += delta;
			a.Session?.Send(new { cmd = Cmds.AssetChg, body = new { coin = a.Coin } });
			return true;
		}

		/// <summary>The room gameId/roomId, made with the given number of seats on first use.</summary>
		public static Room GetRoom(string gameId, string roomId, int seats)
		{
			string key = gameId + "/" + roomId;
			if (!rooms.TryGetValue(key, out Room room))
			{
				rooms[key] = room = new Room(gameId, roomId, seats);
			}
			return room;
		}

		/// <summary>Seats the player in the room (seat -1: the first free one). False when the seat is taken
		/// or the room is full.</summary>
		public static bool SitDown(Account a, Room room, int seat = -1)
		{
			if (seat < 0)
			{
				seat = Array.IndexOf(room.Seats, null);
			}
			if (seat < 0 || seat >= room.Seats.Length || (room.Seats[seat] != null && room.Seats[seat] != a))
			{
				return false;
			}
			StandUp(a);
			room.Seats[seat] = a;
			a.Room = room;
			a.Seat = seat;
			return true;
		}

		public static void StandUp(Account a)
		{
			if (a.Room != null && a.Seat >= 0 && a.Room.Seats[a.Seat] == a)
			{
				a.Room.Seats[a.Seat] = null;
			}
			a.Room = null;
			a.Seat = -1;
		}
	}
}
