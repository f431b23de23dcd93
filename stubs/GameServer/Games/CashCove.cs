// Stand-in for the game's server: the Cash Cove slot (game 18). Five reels of three rows spun with
// System.Random and paid 243 ways: a symbol on 3 or more reels in a row from the left, the wind
// standing for any symbol but the scatter; scatters so paid start 12 free spins, each with a
// multiplier of 1 to 5. A bet is the client's integer (ten times the bet shown): a spin costs a
// tenth of it, and a pay of P comes to P x bet / 100 coins. One player a table.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;

namespace GameServer
{
	public static class CashCove
	{
		public const string GameId = "18";
		const int RoomEnter = 28, BackLobby = 32, RoomList = 20;
		const int SubStart = 1, SubFreeStart = 2, SubChangeBet = 3, SubSetAuto = 5, SubLeave = 6, SubRefresh = 7, SubStopReels = 8;
		const int InCommonGame = 1, InFreeGame = 2;
		const int PlayerSit = 2, PlayerInFreeGame = 4;
		const int FreeSpins = 12;

		/// <summary>The draws; a test may seed it.</summary>
		public static Random Random = new Random();

		public static readonly int[] Bets = { 100, 200, 500, 1000, 2000 };
		const string Scatter = "SC", Wind = "WD";
		/// <summary>The symbols and how often each comes up in a cell (the wind never on the first reel).</summary>
		static readonly string[] Symbols = { "GF", "GR", "BF", "PF", "A", "K", "Q", "J", Scatter, Wind };
		static readonly int[] Weights = { 3, 4, 5, 5, 8, 8, 9, 9, 4, 2 };
		/// <summary>Pays of a way over 3, 4 and 5 reels.</summary>
		static readonly Dictionary<string, int[]> Pays = new Dictionary<string, int[]>
		{
			{ "GF", new[] { 10, 25, 50 } }, { "GR", new[] { 8, 20, 40 } }, { "BF", new[] { 6, 15, 30 } }, { "PF", new[] { 5, 12, 25 } },
			{ "A", new[] { 3, 6, 12 } }, { "K", new[] { 3, 6, 12 } }, { "Q", new[] { 2, 4, 8 } }, { "J", new[] { 2, 4, 8 } },
			{ Scatter, new[] { 5, 20, 50 } },
		};
		static readonly JsonSerializerOptions fields = new JsonSerializerOptions { IncludeFields = true };
		static readonly List<Table> tables = Enumerable.Range(1, 5).Select(i => new Table(i.ToString())).ToList();

		public sealed class Cell { public string Symbol; public int posX; public int posY; }
		public sealed class PayLine { public int winScore; public Cell[] symbolList; }

		sealed class Table
		{
			public readonly Room Room;
			public int Bet = Bets[0], LogicSeq, AutoTimes, Status = InCommonGame, FreeTotal, FreeUsed;
			public long Periode, FreeWin;
			public string LastMessage = "";
			public Table(string id) { Room = State.GetRoom(GameId, id, 1); }
			public Account Player { get { return Room.Seats[0]; } }
		}

		static Table TableOf(Account a)
		{
			return a == null ? null : tables.FirstOrDefault(t => t.Room == a.Room);
		}

		static long Now { get { return DateTimeOffset.UtcNow.ToUnixTimeSeconds(); } }

		// ------------------------------------------------------------------ the tables, entering and leaving

		[Game(GameId, RoomList)]
		static void OnRoomList(Session s, Msg m)
		{
			var list = tables.Select(t => new { roomId = t.Room.Id, roomtype = 1, maxmember = 1, playerCount = t.Player == null ? 0 : 1, nickName = t.Player?.NickName ?? "" });
			s.SendGame(GameId, RoomList, new { roomList = list.ToArray() });
		}

		[Cmd(RoomEnter)]
		static void OnRoomEnter(Session s, Msg m)
		{
			Table table = tables.FirstOrDefault(t => t.Room.Id == m.Str("roomid"));
			if (s.Account == null || m.Str("gameid") != GameId)
			{
				return;
			}
			if (table == null || !State.SitDown(s.Account, table.Room, 0))
			{
				s.Send(new { cmd = RoomEnter, body = new { result = false, errmsg = table == null ? "No such room" : "Someone plays at this table", gameid = GameId } });
				return;
			}
			SendEnter(s, table, false);
		}

		[Cmd(Cmds.RevertGame)]
		static void OnRevertGame(Session s, Msg m)
		{
			Table table = TableOf(s.Account);
			if (table != null)
			{
				SendEnter(s, table, true);
			}
		}

		/// <summary>The room-enter reply: roomInfo.fixRoomPrivate is the table as the client reads it.</summary>
		static void SendEnter(Session s, Table t, bool reconnect)
		{
			Account a = s.Account;
			bool free = t.Status == InFreeGame;
			object scene = free ? new { curFreeTimes = t.FreeUsed, TotalFreeTimes = t.FreeTotal, totalWin = t.FreeWin } : (object)new { remaindAutoTimes = t.AutoTimes };
			object info = new
			{
				logicSeq = t.LogicSeq, roomType = 1, betCnt = t.Bet, betArry = Bets, curJetton = a.Coin, curTimestamp = Now, gameStatus = t.Status, gameUniqueId = t.Periode,
				playerState = free ? PlayerInFreeGame : PlayerSit, sceneInfo = free ? JsonSerializer.Serialize(scene, scene.GetType(), fields) : "", lastSubMessage = reconnect ? t.LastMessage : ""
			};
			s.Send(new
			{
				cmd = RoomEnter,
				body = new
				{
					result = true, errmsg = "", gameid = GameId, roomid = t.Room.Id, isReconnect = reconnect,
					roomInfo = new { roomtype = 1, roomId = t.Room.Id, maxmember = 1, fixRoomPrivate = JsonSerializer.Serialize(info, info.GetType(), fields) },
					memberlist = new[] { new { id = a.Id, name = a.NickName, icon = a.Icon, chair = 0, jetton = a.Coin } }
				}
			});
		}

		/// <summary>Back to the lobby, but not in the middle of the free game (the client keeps the player there too).</summary>
		[Cmd(BackLobby)]
		static void OnBackLobby(Session s, Msg m)
		{
			Account a = s.Account;
			Table table = TableOf(a);
			if (table == null)
			{
				return;
			}
			if (table.Status == InFreeGame)
			{
				s.SendGame(GameId, SubLeave, new { result = false, reason = "The free game is not over", levelPlayerId = a.Id, jetton = a.Coin, bMustOut = false });
				return;
			}
			table.AutoTimes = 0;
			State.StandUp(a);
			s.SendGame(GameId, SubLeave, new { result = true, reason = "", levelPlayerId = a.Id, jetton = a.Coin, bMustOut = true });
		}

		// ------------------------------------------------------------------ the player's requests

		/// <summary>The table of the player who sent m, counting the request the client counts (its logicSeq).</summary>
		static Table Seated(Session s)
		{
			Table t = TableOf(s.Account);
			if (t != null)
			{
				t.LogicSeq++;
			}
			return t;
		}

		[Game(GameId, SubChangeBet)]
		static void OnChangeBet(Session s, Msg m)
		{
			Table t = Seated(s);
			if (t == null)
			{
				return;
			}
			if (t.Status == InCommonGame && Bets.Contains(m.Int("bet")))
			{
				t.Bet = m.Int("bet");
			}
			s.SendGame(GameId, SubChangeBet, new { logicSeq = t.LogicSeq, bet = t.Bet });
		}

		[Game(GameId, SubSetAuto)]
		static void OnSetAutoTimes(Session s, Msg m)
		{
			Table t = Seated(s);
			if (t != null)
			{
				t.AutoTimes = Math.Max(0, m.Int("autoTimes"));
				s.SendGame(GameId, SubSetAuto, new { autoTimes = t.AutoTimes });
			}
		}

		[Game(GameId, SubRefresh)]
		static void OnRefreshBalance(Session s, Msg m)
		{
			if (TableOf(s.Account) != null)
			{
				s.SendGame(GameId, SubRefresh, new { allPacketJetton = s.Account.Coin });
			}
		}

		/// <summary>The player stopped the reels early; a table has no one else to tell.</summary>
		[Game(GameId, SubStopReels)]
		static void OnStopReels(Session s, Msg m)
		{
		}

		/// <summary>A spin of the main game: refused (the balance told again) when the bet is past the balance.</summary>
		[Game(GameId, SubStart)]
		static void OnSpin(Session s, Msg m)
		{
			Table t = Seated(s);
			Account a = s.Account;
			if (t == null || t.Status != InCommonGame)
			{
				return;
			}
			int bet = Bets.Contains(m.Int("iBet")) ? m.Int("iBet") : t.Bet;
			if (!State.ChangeCoin(a, -bet / 10))
			{
				s.SendGame(GameId, SubRefresh, new { allPacketJetton = a.Coin });
				return;
			}
			t.Bet = bet;
			t.Periode++;
			if (m.Bool("bIsAuto") && t.AutoTimes > 0)
			{
				t.AutoTimes--;
			}
			Cell[] grid = Draw(Random);
			PayLine[] lines = Evaluate(grid);
			long win = lines.Sum(l => (long)l.winScore * bet / 100);
			bool freeGame = StartsFreeGame(lines);
			State.ChangeCoin(a, win);
			if (freeGame)
			{
				t.Status = InFreeGame;
				t.FreeTotal = FreeSpins;
				t.FreeUsed = 0;
				t.FreeWin = 0;
				t.AutoTimes = 0;
			}
			// The free game's trigger pays its win into the shown balance itself.
			Send(s, t, SubStart, new
			{
				logicSeq = t.LogicSeq, timestamp = Now, periode = t.Periode, iBet = bet, curJetton = freeGame ? a.Coin - win : a.Coin, iTotalWinScore = win,
				autoTimes = t.AutoTimes, bHaveSmallGame = freeGame, iLineBolck = grid, winPayLineInfo = lines
			});
		}

		/// <summary>A free spin: the bet of the spin that started the free game, times the spin's multiplier.</summary>
		[Game(GameId, SubFreeStart)]
		static void OnFreeSpin(Session s, Msg m)
		{
			Table t = Seated(s);
			Account a = s.Account;
			if (t == null || t.Status != InFreeGame)
			{
				return;
			}
			t.FreeUsed++;
			int times = Random.Next(1, 6);
			Cell[] grid = Draw(Random);
			PayLine[] lines = Evaluate(grid);
			long win = lines.Sum(l => (long)l.winScore * t.Bet / 100) * times;
			bool more = StartsFreeGame(lines);
			t.FreeWin += win;
			t.FreeTotal += more ? FreeSpins : 0;
			State.ChangeCoin(a, win);
			if (t.FreeUsed >= t.FreeTotal)
			{
				t.Status = InCommonGame;
			}
			Send(s, t, SubFreeStart, new
			{
				logicSeq = t.LogicSeq, timestamp = Now, curJetton = a.Coin, iTotalWinScore = t.FreeWin, iTimes = times, curUseFreeTimes = t.FreeUsed,
				curTotalFreeTimes = t.FreeTotal, bAddSmallGame = more, iLineBolck = grid, winPayLineInfo = lines
			});
		}

		/// <summary>Sends a result and keeps it as the table's last message, for a player who comes back.</summary>
		static void Send(Session s, Table t, int sub, object data)
		{
			string privatedata = JsonSerializer.Serialize(data, data.GetType(), fields);
			t.LastMessage = JsonSerializer.Serialize(new { gameid = GameId, subcmd = sub, body = new { privatedata } });
			s.SendGame(GameId, sub, privatedata);
		}

		// ------------------------------------------------------------------ the reels and the pays

		/// <summary>The 15 cells, reel by reel (posX 0 to 4), rows 0 to 2.</summary>
		public static Cell[] Draw(Random random)
		{
			List<Cell> grid = new List<Cell>();
			for (int x = 0; x < 5; x++)
			{
				for (int y = 0; y < 3; y++)
				{
					int total = Weights.Sum() - (x == 0 ? Weights[Symbols.Length - 1] : 0);
					int pick = random.Next(total), i = 0;
					while (pick >= Weights[i])
					{
						pick -= Weights[i++];
					}
					grid.Add(new Cell { Symbol = Symbols[i], posX = x, posY = y });
				}
			}
			return grid.ToArray();
		}

		public static bool StartsFreeGame(PayLine[] lines)
		{
			return lines.Any(l => l.symbolList[0].Symbol == Scatter);
		}

		/// <summary>
		/// The wins of a grid: for each symbol on the first reel and the reels after it (wind counting as
		/// it, but for the scatter), over 3 reels or more, its pay times the ways (the product of its
		/// cells on each reel). The client draws a win reel by reel from the first.
		/// </summary>
		public static PayLine[] Evaluate(Cell[] grid)
		{
			List<PayLine> lines = new List<PayLine>();
			foreach (string symbol in grid.Where(c => c.posX == 0).Select(c => c.Symbol).Distinct())
			{
				List<Cell> cells = new List<Cell>();
				int ways = 1, reels = 0;
				for (int x = 0; x < 5; x++)
				{
					Cell[] hits = grid.Where(c => c.posX == x && (c.Symbol == symbol || c.Symbol == Wind && symbol != Scatter)).ToArray();
					if (hits.Length == 0)
					{
						break;
					}
					cells.AddRange(hits);
					ways *= hits.Length;
					reels++;
				}
				if (reels >= 3)
				{
					lines.Add(new PayLine { winScore = Pays[symbol][reels - 3] * ways, symbolList = cells.ToArray() });
				}
			}
			return lines.ToArray();
		}
	}
}
