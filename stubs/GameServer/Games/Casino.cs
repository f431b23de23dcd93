// Stand-in for the game's server: the number games' tables, roulette (game 7), oglok (12) and sicbo (13).
// A table runs its rounds while a connected player sits there: bets, stop, dealing (ball or dice drawn with
// System.Random), result settled by the rules the client shows, then the next round. Players bet against
// the house, so no players of the server's own are needed.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;

namespace GameServer
{
	public static class Casino
	{
		public const int RoomEnter = 28, BackLobby = 32;
		const int SubBet = 1, SubConfirm = 2, SubUndo = 3, SubClear = 4, SubSame = 5, SubDouble = 6, SubResult = 7, SubStart = 8,
			SubStopBet = 9, SubDealing = 10, SubRoomList = 11, SubBackLobby = 12, SubRoad = 13, SubRecords = 14, SubRecordDetail = 15,
			SubBallHistory = 16, SubBetError = 17;
		const int NoStart = 0, Betting = 1, WaitDealing = 2, Dealing = 3, Result = 4;

		/// <summary>The phases' lengths in seconds: betting, stop, dealing, result.</summary>
		public static double BetSeconds = 8, StopSeconds = 1, DealSeconds = 2, ResultSeconds = 3;

		static readonly long[] Chips = { 1000, 5000, 10000, 50000, 100000, 500000, -1 };
		/// <summary>Roulette odds by bet type: straight, red/black, small/big, even/odd, dozen, column, head, big even/odd, small even/odd.</summary>
		static readonly float[][] RouletteOdds = { new float[] { 23, 1, 1, 1, 0, 2, 0, 3, 3 }, new float[] { 35, 1, 1, 1, 2, 2, 0, 0, 0 }, new float[] { 49, 0, 1, 1, 0, 0, 9, 3, 3 } };
		/// <summary>Sicbo odds by bet type: big/small, any triple, a triple, a pair of faces, odd/even, a face (per die), a double, the totals 4 to 17.</summary>
		static readonly int[] DiceOdds = { 1, 30, 180, 5, 1, 1, 10, 50, 30, 18, 12, 8, 6, 6, 6, 6, 8, 12, 18, 30, 50 };
		static readonly int[] Pairs = { 12, 13, 14, 15, 16, 23, 24, 25, 26, 34, 35, 36, 45, 46, 56 };
		const int EatExceptDice = 1;

		static readonly Random random = new Random();
		static readonly JsonSerializerOptions fields = new JsonSerializerOptions { IncludeFields = true };
		static readonly Dictionary<Account, List<Record>> records = new Dictionary<Account, List<Record>>();
		static int recordIds;
		static readonly List<Table> tables = new List<Table>
		{
			new Table("7", "1", 1, 1000, 500000), new Table("7", "2", 2, 1000, 500000), new Table("7", "3", 3, 5000, 1000000),
			new Table("12", "1", 4, 1000, 500000),
			new Table("13", "1", 4, 1000, 500000), new Table("13", "2", 4, 10000, 2000000),
		};

		sealed class Bet { public int betType; public int betStart; public long betCount; }

		sealed class Player
		{
			public readonly List<Bet> Pending = new List<Bet>();
			public readonly List<Bet> Confirmed = new List<Bet>();
			public List<Bet> LastRound = new List<Bet>();
		}

		sealed class Record
		{
			public int Id, Periode, RoomType;
			public string GameId, Type;
			public long Amount, FinalJetton, Time;
			public int[] Ball = new int[0];
			public List<object> Bets = new List<object>();
		}

		sealed class Table
		{
			public readonly string GameId, RoomId;
			public readonly int RoomType;
			public readonly long BlindMin, BlindMax;
			public readonly Room Room;
			public readonly Dictionary<Account, Player> Players = new Dictionary<Account, Player>();
			public readonly List<int[]> Results = new List<int[]>();
			public int Status, LogicSeq, Period, Generation;
			public DateTime PhaseStart, PhaseEnd;

			public Table(string gameId, string roomId, int roomType, long min, long max)
			{
				GameId = gameId; RoomId = roomId; RoomType = roomType; BlindMin = min; BlindMax = max;
				Room = State.GetRoom(gameId, roomId, 100);
			}

			public bool IsRoulette { get { return GameId == "7"; } }
			/// <summary>The highest ball: 24, 36 or 50 (50 stands for the 0 of the 50-ball table).</summary>
			public int MaxBall { get { return RoomType == 1 ? 24 : RoomType == 2 ? 36 : 50; } }
			public int Mid { get { return MaxBall == 24 ? 12 : MaxBall == 36 ? 18 : 25; } }
			public int Unique { get { return int.Parse(GameId + RoomId + Period.ToString("D4")); } }
			public int TypeCount { get { return IsRoulette ? 9 : DiceOdds.Length; } }
			public long MaxOf(int type) { return IsRoulette && type == 0 || !IsRoulette && type >= 1 && type != 4 ? BlindMax / 10 : BlindMax; }
		}

		static Table Find(string gameId, string roomId)
		{
			return tables.FirstOrDefault(t => t.GameId == gameId && t.RoomId == roomId);
		}

		static Table TableOf(Account a)
		{
			return a == null || a.Room == null ? null : tables.FirstOrDefault(t => t.Room == a.Room);
		}

		// ------------------------------------------------------------------ entering and leaving

		[Cmd(RoomEnter)]
		static void OnRoomEnter(Session s, Msg m)
		{
			string gameId = m.Str("gameid");
			if (s.Account == null || tables.All(t => t.GameId != gameId))
			{
				return;
			}
			Table table = Find(gameId, m.Str("roomid"));
			string error = table == null ? "No such room" : s.Account.Coin < table.BlindMin ? "Not enough coins for this table" : null;
			if (error != null)
			{
				s.Send(new { cmd = RoomEnter, body = new { result = false, errmsg = error, gameid = gameId } });
				return;
			}
			TableOf(s.Account)?.Players.Remove(s.Account);
			State.SitDown(s.Account, table.Room);
			if (!table.Players.ContainsKey(s.Account))
			{
				table.Players[s.Account] = new Player();
			}
			// A round starts when a player sits at a table nobody plays at; a round with confirmed bets plays out.
			bool alone = table.Players.Keys.All(x => x == s.Account || x.Session == null || x.Room != table.Room);
			if (table.Status == NoStart || alone && table.Players.Values.All(x => x.Confirmed.Count == 0))
			{
				StartRound(table);
			}
			SendEnter(s, table, false);
		}

		/// <summary>The room as the client reads it: roomInfo.fixRoomPrivate is the table's state for this player.</summary>
		static void SendEnter(Session s, Table table, bool reconnect)
		{
			s.Send(new
			{
				cmd = RoomEnter,
				body = new { result = true, errmsg = "", gameid = table.GameId, roomid = table.RoomId, isReconnect = reconnect, roomInfo = new { roomtype = table.RoomType, fixRoomPrivate = JsonSerializer.Serialize(Snapshot(table, s.Account), fields) } }
			});
		}

		static object Snapshot(Table table, Account a)
		{
			Player p = table.Players[a];
			int remain = Math.Max(0, (int)(table.PhaseEnd - DateTime.UtcNow).TotalMilliseconds);
			int all = (int)(table.PhaseEnd - table.PhaseStart).TotalMilliseconds;
			object nowPlayer = new { playerid = a.Id, playerNickName = a.NickName, jetton = a.Coin, notSureBetList = p.Pending, confirmBetLists = p.Confirmed };
			object status = new
			{
				gameStatus = table.Status, leopardType = EatExceptDice, logicSeq = table.LogicSeq, gameUniqueId = table.Unique.ToString(), curOpAllSce = all, curOpRemainSec = remain,
				vedioAddress = Video(table), nowPlayer, allConfirmBetLists = table.Players.Values.SelectMany(x => x.Confirmed).ToArray(), bigBallList = Road(table)
			};
			long[] mins = Enumerable.Repeat(table.BlindMin, table.TypeCount).ToArray();
			long[] maxs = Enumerable.Range(0, table.TypeCount).Select(table.MaxOf).ToArray();
			return table.IsRoulette
				? new { blindMin = table.BlindMin, blindMax = table.BlindMax, blindShow = Chips, odds = RouletteOdds[table.RoomType - 1], blindMinLists = mins, blindMaxLists = maxs, gameStatus = status }
				: new { blindMin = table.BlindMin, blindMax = table.BlindMax, blindShow = Chips, odds = DiceOdds, blindMinLists = mins, blindMaxLists = maxs, gameStatus = status };
		}

		/// <summary>The table's live stream (the media player stand-in takes any address).</summary>
		static string Video(Table table)
		{
			return "rtmp://127.0.0.1/live/table" + table.GameId + "-" + table.RoomId;
		}

		[Cmd(Cmds.RevertGame)]
		static void OnRevertGame(Session s, Msg m)
		{
			Table table = TableOf(s.Account);
			if (table != null && table.Players.ContainsKey(s.Account))
			{
				SendEnter(s, table, true);
			}
		}

		/// <summary>Back to the lobby: pending chips go back; confirmed ones still play this round.</summary>
		[Cmd(BackLobby)]
		static void OnBackLobby(Session s, Msg m)
		{
			Account a = s.Account;
			Table table = TableOf(a);
			if (table == null)
			{
				return;
			}
			if (table.Players.TryGetValue(a, out Player p) && p.Confirmed.Count == 0)
			{
				table.Players.Remove(a);
			}
			else if (p != null)
			{
				p.Pending.Clear();
			}
			State.StandUp(a);
			s.SendGame(table.GameId, SubBackLobby, new { levelPlayerId = a.Id, result = true, jetton = a.Coin, reason = "" });
		}

		// ------------------------------------------------------------------ the rounds

		static void StartRound(Table table)
		{
			table.Generation++;
			table.Period++;
			foreach (Player p in table.Players.Values)
			{
				p.Pending.Clear();
				p.Confirmed.Clear();
			}
			Phase(table, Betting, BetSeconds);
			Broadcast(table, SubStart, new { logicSeq = ++table.LogicSeq, gameUniqueId = table.Unique.ToString(), waitTime = (int)(BetSeconds * 1000), vedioAddress = Video(table) });
			After(table, BetSeconds, StopBets);
		}

		static void Phase(Table table, int status, double seconds)
		{
			table.Status = status;
			table.PhaseStart = DateTime.UtcNow;
			table.PhaseEnd = table.PhaseStart.AddSeconds(seconds);
		}

		/// <summary>Runs next after the given time unless the table has started over since.</summary>
		static void After(Table table, double seconds, Action<Table> next)
		{
			int generation = table.Generation;
			Server.After(seconds, () => { if (table.Generation == generation) next(table); });
		}

		static void StopBets(Table table)
		{
			foreach (Player p in table.Players.Values)
			{
				p.Pending.Clear();
			}
			Phase(table, WaitDealing, StopSeconds);
			Broadcast(table, SubStopBet, new { logicSeq = ++table.LogicSeq, gameStatus = WaitDealing, gameUniqueId = table.Unique.ToString() });
			After(table, StopSeconds, t =>
			{
				Phase(t, Dealing, DealSeconds);
				Broadcast(t, SubDealing, new { logicSeq = ++t.LogicSeq, gameStatus = Dealing, gameUniqueId = t.Unique.ToString() });
				After(t, DealSeconds, Draw);
			});
		}

		/// <summary>The ball or the three dice, each player's bets settled and their winnings paid.</summary>
		static void Draw(Table table)
		{
			int[] ball = table.IsRoulette ? new[] { random.Next(1, table.MaxBall + 1) } : new[] { random.Next(1, 7), random.Next(1, 7), random.Next(1, 7) };
			table.Results.Insert(0, ball);
			if (table.Results.Count > 90)
			{
				table.Results.RemoveAt(table.Results.Count - 1);
			}
			Phase(table, Result, ResultSeconds);
			int seq = ++table.LogicSeq;
			object road = Road(table);
			foreach (KeyValuePair<Account, Player> kv in table.Players.ToList())
			{
				Account a = kv.Key;
				Player p = kv.Value;
				long bet = p.Confirmed.Sum(b => b.betCount);
				var wins = p.Confirmed.Select(b => new { b.betType, b.betStart, winJetton = Win(table, b, ball) }).Where(w => w.winJetton > 0).ToArray();
				long totalJetton = a.Coin;
				long won = wins.Sum(w => w.winJetton);
				if (won > 0)
				{
					State.ChangeCoin(a, won);
					AddRecord(a, table, "WIN", won, ball, p.Confirmed);
				}
				if (bet > 0)
				{
					p.LastRound = p.Confirmed.ToList();
				}
				object result = new
				{
					logicSeq = seq, ball = table.IsRoulette ? (object)ball[0] : ball, winBet = wins, bigBallList = road,
					nowPlayer = new { playerid = a.Id, nickName = a.NickName, bet, confirmBet = bet, totalJetton, winLose = won - bet }
				};
				a.Session?.SendGame(table.GameId, SubResult, result);
				if (a.Room != table.Room)
				{
					table.Players.Remove(a);
				}
			}
			After(table, ResultSeconds, t =>
			{
				if (t.Players.Keys.Any(a => a.Room == t.Room && a.Session != null))
				{
					StartRound(t);
				}
				else
				{
					Phase(t, NoStart, 0);
				}
			});
		}

		/// <summary>What a confirmed bet gets back (stake and winnings), 0 when it loses.</summary>
		static long Win(Table table, Bet b, int[] ball)
		{
			if (table.IsRoulette)
			{
				float odds = RouletteOdds[table.RoomType - 1][b.betType];
				return RouletteWins(table, b, ball[0]) ? b.betCount + (long)(b.betCount * odds) : 0;
			}
			int[] d = ball.OrderBy(x => x).ToArray();
			int sum = d.Sum();
			bool triple = d[0] == d[2];
			int count = d.Count(x => x == b.betStart);
			bool wins;
			switch (b.betType)
			{
				case 0: wins = !triple && (b.betStart == 4 ? sum <= 10 : sum >= 11); break;
				case 1: wins = triple; break;
				case 2: wins = triple && d[0] == b.betStart; break;
				case 3: wins = d.Contains(b.betStart / 10) && d.Contains(b.betStart % 10); break;
				case 4: wins = !triple && sum % 2 == (b.betStart == 6 ? 0 : 1); break;
				case 5: return count == 0 ? 0 : b.betCount + b.betCount * DiceOdds[5] * count;
				case 6: wins = count >= 2; break;
				default: wins = !triple && sum == b.betStart; break;
			}
			return wins ? b.betCount + b.betCount * DiceOdds[b.betType] : 0;
		}

		/// <summary>The roulette rules of the client's board: the 50-ball table's 50 is its 0.</summary>
		static bool RouletteWins(Table table, Bet b, int ball)
		{
			int v = table.MaxBall == 50 && ball == 50 ? 0 : ball;
			bool small = v <= table.Mid;
			switch (b.betType)
			{
				case 0: return b.betStart == ball;
				case 1: return table.MaxBall != 50 && (b.betStart == 1) == IsRed(v);
				case 2: return (b.betStart == 1) == small;
				case 3: return v % 2 == b.betStart % 2;
				case 4: return table.MaxBall == 36 && (b.betStart - 1) / 12 == Math.Min(2, (v - 1) / 12);
				case 5: return table.MaxBall != 50 && (b.betStart - 1) % 3 == (v + 2) % 3;
				case 6: return table.MaxBall == 50 && b.betStart / 10 == v / 10;
				case 7: return table.MaxBall != 36 && !small && v % 2 == b.betStart % 2;
				case 8: return table.MaxBall != 36 && small && v % 2 == b.betStart % 2;
			}
			return false;
		}

		static readonly int[] Reds = { 1, 3, 5, 7, 9, 12, 14, 16, 18, 19, 21, 23, 25, 27, 30, 32, 34, 36 };

		static bool IsRed(int v)
		{
			return Array.IndexOf(Reds, v) >= 0;
		}

		/// <summary>The last results, oldest first, and their roads: odd/even and small/big, a column per run, six rows, the last 16 columns.</summary>
		static object Road(Table table)
		{
			int[] values = table.Results.Select(r => r.Sum()).ToArray();
			int mid = table.IsRoulette ? table.Mid : 10;
			return new
			{
				balls = values.Reverse().ToArray(),
				evenLists = RoadOf(values, v => v % 2),
				bigLists = RoadOf(values, v => v > mid ? 1 : 0)
			};
		}

		static object[] RoadOf(int[] newestFirst, Func<int, int> kind)
		{
			var cells = new List<(int ball, int row, int column)>();
			int column = -1, row = 0, last = -1;
			foreach (int v in newestFirst.Reverse())
			{
				int k = kind(v);
				if (k != last || row == 5)
				{
					column++;
					row = 0;
				}
				else
				{
					row++;
				}
				last = k;
				cells.Add((v, row, column));
			}
			int first = Math.Max(0, column - 15);
			return cells.Where(c => c.column >= first).Select(c => (object)new { c.ball, c.row, column = c.column - first }).ToArray();
		}

		static void Broadcast(Table table, int sub, object data)
		{
			foreach (Session s in table.Room.Sessions)
			{
				s.SendGame(table.GameId, sub, data);
			}
		}

		// ------------------------------------------------------------------ bets

		/// <summary>The player's table when it takes bets now, else null with the reason sent to the player.</summary>
		static Table BettingTable(Session s, Msg m, out Player p)
		{
			Table table = TableOf(s.Account);
			p = null;
			if (table == null || table.GameId != m.GameId || !table.Players.TryGetValue(s.Account, out p))
			{
				return null;
			}
			if (table.Status != Betting)
			{
				Refuse(s, table, "Betting is closed");
				return null;
			}
			return table;
		}

		static void Refuse(Session s, Table table, string error)
		{
			s.SendGame(table.GameId, SubBetError, new { logicSeq = table.LogicSeq, errorMsg = error });
		}

		/// <summary>Null when the bets fit the balance (the confirmed chips are paid already) and each area's limits.</summary>
		static string Check(Table table, Account a, Player p, List<Bet> pending)
		{
			if (pending.Any(b => !Exists(table, b)))
			{
				return "No such bet on this table";
			}
			if (pending.Sum(b => b.betCount) > a.Coin)
			{
				return "Not enough coins";
			}
			foreach (var area in pending.Concat(p.Confirmed).GroupBy(b => (b.betType, b.betStart)))
			{
				long stake = area.Sum(b => b.betCount);
				if (stake < table.BlindMin || stake > table.MaxOf(area.Key.betType))
				{
					return "Bet out of the table's limits";
				}
			}
			return null;
		}

		static bool Exists(Table table, Bet b)
		{
			if (b.betCount <= 0 || b.betType < 0 || b.betType >= table.TypeCount)
			{
				return false;
			}
			if (!table.IsRoulette)
			{
				return table.GameId == "13" || b.betType == 5 && b.betStart >= 1 && b.betStart <= 6;
			}
			float odds = RouletteOdds[table.RoomType - 1][b.betType];
			return odds > 0 && (b.betType != 0 || b.betStart >= 1 && b.betStart <= table.MaxBall);
		}

		static Bet ReadBet(Msg m)
		{
			return new Bet { betType = m.Int("betType"), betStart = m.Int("betStart"), betCount = m.Long("betCount") };
		}

		[Game("7", SubBet), Game("12", SubBet), Game("13", SubBet)]
		static void OnBet(Session s, Msg m)
		{
			Table table = BettingTable(s, m, out Player p);
			if (table == null)
			{
				return;
			}
			Bet bet = ReadBet(m);
			string error = Check(table, s.Account, p, p.Pending.Append(bet).ToList());
			if (error != null)
			{
				Refuse(s, table, error);
				return;
			}
			p.Pending.Add(bet);
			Broadcast(table, SubBet, new { logicSeq = ++table.LogicSeq, playerid = s.Account.Id, bet, totalJetton = s.Account.Coin });
		}

		/// <summary>The pending chips are paid and become this round's bets.</summary>
		[Game("7", SubConfirm), Game("12", SubConfirm), Game("13", SubConfirm)]
		static void OnConfirm(Session s, Msg m)
		{
			Table table = BettingTable(s, m, out Player p);
			if (table == null)
			{
				return;
			}
			long stake = p.Pending.Sum(b => b.betCount);
			if (p.Pending.Count == 0 || !State.ChangeCoin(s.Account, -stake))
			{
				Refuse(s, table, p.Pending.Count == 0 ? "No bets to confirm" : "Not enough coins");
				return;
			}
			List<Bet> confirmed = p.Pending.ToList();
			p.Confirmed.AddRange(confirmed);
			p.Pending.Clear();
			AddRecord(s.Account, table, "BET", stake, new int[0], confirmed);
			Broadcast(table, SubConfirm, new { logicSeq = ++table.LogicSeq, playerid = s.Account.Id, betConfirm = confirmed });
		}

		[Game("7", SubUndo), Game("12", SubUndo), Game("13", SubUndo)]
		static void OnUndo(Session s, Msg m)
		{
			Table table = BettingTable(s, m, out Player p);
			if (table != null)
			{
				if (p.Pending.Count > 0)
				{
					p.Pending.RemoveAt(p.Pending.Count - 1);
				}
				Broadcast(table, SubUndo, new { logicSeq = ++table.LogicSeq, playerid = s.Account.Id, newBetLists = p.Pending });
			}
		}

		[Game("7", SubClear), Game("12", SubClear), Game("13", SubClear)]
		static void OnClear(Session s, Msg m)
		{
			Table table = BettingTable(s, m, out Player p);
			if (table != null)
			{
				p.Pending.Clear();
				Broadcast(table, SubClear, new { logicSeq = ++table.LogicSeq, playerid = s.Account.Id });
			}
		}

		/// <summary>The bets of the player's last round, again, in place of the pending ones.</summary>
		[Game("7", SubSame), Game("12", SubSame), Game("13", SubSame)]
		static void OnSame(Session s, Msg m)
		{
			ReplacePending(s, m, SubSame, p => p.LastRound.Select(b => new Bet { betType = b.betType, betStart = b.betStart, betCount = b.betCount }).ToList());
		}

		[Game("7", SubDouble), Game("12", SubDouble), Game("13", SubDouble)]
		static void OnDouble(Session s, Msg m)
		{
			ReplacePending(s, m, SubDouble, p => p.Pending.Select(b => new Bet { betType = b.betType, betStart = b.betStart, betCount = b.betCount * 2 }).ToList());
		}

		static void ReplacePending(Session s, Msg m, int sub, Func<Player, List<Bet>> make)
		{
			Table table = BettingTable(s, m, out Player p);
			if (table == null)
			{
				return;
			}
			List<Bet> bets = make(p);
			string error = bets.Count == 0 ? null : Check(table, s.Account, p, bets);
			if (error == null)
			{
				p.Pending.Clear();
				p.Pending.AddRange(bets);
			}
			Broadcast(table, sub, new { logicSeq = ++table.LogicSeq, playerid = s.Account.Id, errorMsg = error ?? "", newBetLists = error == null ? bets : new List<Bet>() });
		}

		// ------------------------------------------------------------------ lists and records

		[Game("7", SubRoomList), Game("12", SubRoomList), Game("13", SubRoomList)]
		static void OnRoomList(Session s, Msg m)
		{
			var rooms = tables.Where(t => t.GameId == m.GameId).Select(t => new
			{
				roomId = int.Parse(t.RoomId), roomType = t.RoomType, blindMin = t.BlindMin, blindMax = t.BlindMax, playerCount = t.Room.Seats.Count(a => a != null),
				balls = t.Results.Take(10).Select(r => r.Sum()).ToArray()
			}).ToArray();
			s.SendGame(m.GameId, SubRoomList, new { willShowMessage = "", roomList = rooms });
		}

		[Game("7", SubRoad), Game("12", SubRoad), Game("13", SubRoad)]
		static void OnRoad(Session s, Msg m)
		{
			Table table = TableOf(s.Account);
			if (table != null)
			{
				s.SendGame(table.GameId, SubRoad, new { bigBallList = Road(table) });
			}
		}

		[Game("12", SubBallHistory), Game("13", SubBallHistory)]
		static void OnBallHistory(Session s, Msg m)
		{
			Table table = TableOf(s.Account);
			if (table != null)
			{
				int period = table.Period - (table.Status == Result ? 0 : 1);
				s.SendGame(table.GameId, SubBallHistory, new { his = table.Results.Select((r, i) => new { periode = int.Parse(table.GameId + table.RoomId + (period - i).ToString("D4")), ball = r }).ToArray() });
			}
		}

		static void AddRecord(Account a, Table table, string type, long amount, int[] ball, List<Bet> bets)
		{
			if (!records.TryGetValue(a, out List<Record> list))
			{
				records[a] = list = new List<Record>();
			}
			long now = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
			int roomOdds = table.RoomType - 1;
			list.Add(new Record
			{
				Id = ++recordIds, Periode = table.Unique, GameId = table.GameId, RoomType = table.RoomType, Type = type, Amount = amount, FinalJetton = a.Coin, Time = now, Ball = ball,
				Bets = bets.Select(b => (object)new
				{
					bet = b, odds = table.IsRoulette ? RouletteOdds[roomOdds][b.betType] : DiceOdds[b.betType],
					win = ball.Length == 0 ? 0 : Win(table, b, ball), time = now, winTime = now
				}).ToList()
			});
		}

		/// <summary>The player's bets and wins, oldest first (the client puts the last on top).</summary>
		[Game("7", SubRecords), Game("12", SubRecords), Game("13", SubRecords)]
		static void OnRecords(Session s, Msg m)
		{
			records.TryGetValue(s.Account ?? new Account(), out List<Record> list);
			var his = (list ?? new List<Record>()).Where(r => r.GameId == m.GameId).TakeLast(50).Select(r => new
			{
				periode = r.Periode, type = r.Type, amount = r.Amount, finalJetton = r.FinalJetton, historyUniqueId = r.Id, gameId = r.GameId, roomType = r.RoomType
			}).ToArray();
			s.SendGame(m.GameId, SubRecords, new { his });
		}

		[Game("7", SubRecordDetail), Game("12", SubRecordDetail), Game("13", SubRecordDetail)]
		static void OnRecordDetail(Session s, Msg m)
		{
			records.TryGetValue(s.Account ?? new Account(), out List<Record> list);
			Record r = list?.FirstOrDefault(x => x.Id == m.Int("historyUniqueId"));
			if (r != null)
			{
				s.SendGame(m.GameId, SubRecordDetail, new { gameId = r.GameId, ball = r.Ball, betLists = r.Bets });
			}
		}
	}
}
