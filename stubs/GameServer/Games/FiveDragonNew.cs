// Stand-in for the game's server: the new five-dragon slot (game "17"), one player a room. A spin draws
// each reel's three rows with System.Random by the symbol pool table the client shows its reels from
// (tools/tables/DragonNewSymbolPool.tsv) and pays the client's pay lines; three scatters on a line give
// the free game (a dragon chosen sets its spins and wild multipliers), coins on the three middle reels
// the jackpot stage (cards turned until three show one jackpot), and a win may be gambled on the next
// card's colour or suit.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace GameServer
{
	public static class FiveDragonNew
	{
		public const string Game = "17";
		const int RoomEnter = 28, BackLobby = 32;
		const int SubSpin = 1, SubFreeSpin = 2, SubJackpotPool = 3, SubJackpotStart = 4, SubTurnOver = 5, SubSelectDragon = 6,
			SubLeave = 7, SubChangeBet = 10, SubGambleStart = 12, SubGambleSelect = 13, SubGambleEnter = 14, SubGambleClose = 14,
			SubAutoTimes = 15, SubGambleLeave = 16, SubRefreshBalance = 18, SubStopAuto = 19, SubAutoTimesSet = 12, SubRoomList = 20;
		// The game's stages and the seated player's states, as the client's Dragons5Proto numbers them.
		const int Common = 0, SelectDragons = 1, SmallGame = 2, TurnOver = 3, Gamble = 4;
		const int PlayerSit = 2, PlayerFreeGame = 4, PlayerTurnOver = 5, PlayerGamble = 6;
		const int Lines = 25, JackpotCards = 12;
		const string Scatter = "SC", Wild = "WI", RedEnvelope = "RE";

		public static Random Rng = new Random();

		/// <summary>For a test: the next spins' rows (top, middle, bottom; five symbols each) instead of drawn ones.</summary>
		public static readonly Queue<string[][]> StackedRows = new Queue<string[][]>();

		/// <summary>For a test: the next gamble cards' suits (0 diamonds, 1 hearts, 2 clubs, 3 spades) and the next jackpots won (1 grand .. 4 mini).</summary>
		public static readonly Queue<int> StackedSuits = new Queue<int>(), StackedJackpots = new Queue<int>();

		/// <summary>The pay lines as the client draws them: a row a reel, 0 the bottom.</summary>
		static readonly int[][] PayLines =
		{
			null, new[] { 1, 1, 1, 1, 1 }, new[] { 2, 2, 2, 2, 2 }, new[] { 0, 0, 0, 0, 0 }, new[] { 2, 1, 0, 1, 2 }, new[] { 0, 1, 2, 1, 0 },
			new[] { 1, 2, 2, 2, 1 }, new[] { 1, 0, 0, 0, 1 }, new[] { 2, 2, 1, 0, 0 }, new[] { 0, 0, 1, 2, 2 }, new[] { 1, 0, 1, 2, 1 },
			new[] { 1, 2, 1, 0, 1 }, new[] { 2, 1, 1, 1, 2 }, new[] { 0, 1, 1, 1, 0 }, new[] { 2, 1, 2, 1, 2 }, new[] { 0, 1, 0, 1, 0 },
			new[] { 1, 1, 2, 1, 1 }, new[] { 1, 1, 0, 1, 1 }, new[] { 2, 2, 0, 2, 2 }, new[] { 0, 0, 2, 0, 0 }, new[] { 2, 0, 0, 0, 2 },
			new[] { 0, 2, 2, 2, 0 }, new[] { 1, 2, 0, 2, 1 }, new[] { 1, 0, 2, 0, 1 }, new[] { 2, 0, 2, 0, 2 }, new[] { 0, 2, 0, 2, 0 },
		};

		/// <summary>A line's odds for three, four and five of a symbol (times the bet a line); wilds stand for any
		/// but the scatter and the red envelope.</summary>
		static readonly Dictionary<string, int[]> Pays = new Dictionary<string, int[]>
		{
			{ "PH", new[] { 10, 30, 100 } }, { "KI", new[] { 8, 25, 80 } }, { "FI", new[] { 5, 15, 50 } }, { "TU", new[] { 3, 10, 30 } },
			{ Scatter, new[] { 2, 5, 20 } }, { Wild, new[] { 10, 30, 100 } },
		};

		/// <summary>The dragons of the free game: its spins and the multipliers a wild on a winning line draws.</summary>
		static readonly Dictionary<string, (int spins, int[] multipliers)> Dragons = new Dictionary<string, (int, int[])>
		{
			{ "White", (20, new[] { 2, 3, 5 }) }, { "Red", (15, new[] { 3, 5, 8 }) }, { "Black", (10, new[] { 5, 8, 10 }) },
			{ "Blue", (8, new[] { 8, 10, 15 }) }, { "Yellow", (5, new[] { 10, 15, 30 }) },
		};

		static readonly int[] BetArray = { 10, 20, 50, 100 };
		/// <summary>The jackpots (1 grand, 2 major, 3 minor, 4 mini): their pools at the start, in coins of a room type 1,
		/// and how often the stage ends on each.</summary>
		static readonly long[] BasePool = { 0, 500000, 50000, 5000, 1000 };
		static readonly int[] JackpotWeight = { 0, 3, 12, 25, 60 };

		static List<(string symbol, int[] main, int[] free)> s_Pool;

		sealed class Table
		{
			public readonly Room Room;
			public readonly int RoomId, RoomType;
			public readonly long BuyIn;
			public readonly long[] Pools = new long[5];
			public int LogicSeq, Bet = BetArray[0], Stage = Common;
			public long Periode;
			public long LastWin, SpinWin;
			public bool JackpotWill;
			// the free game
			public string Dragon = "";
			public int FreeTotal, FreeUsed, DragonPicks;
			public long FreeWin;
			// the jackpot stage
			public int[] JackpotCards;
			public int Turned;
			public readonly List<(int pos, int dragon)> TurnedCards = new List<(int, int)>();
			// the gamble
			public long GambleAmount;
			/// <summary>The gamble's cards turned, and their suits (the history the client shows).</summary>
			public readonly List<int> Cards = new List<int>(), Suits = new List<int>();

			public Table(int roomId, int roomType, long buyIn)
			{
				RoomId = roomId;
				RoomType = roomType;
				BuyIn = buyIn;
				Room = State.GetRoom(Game, roomId.ToString(), 1);
				for (int i = 1; i < Pools.Length; i++)
				{
					Pools[i] = BasePool[i] * roomType;
				}
			}

			public Account Player { get { return Room.Seats[0]; } }
			public long Stake { get { return (long)Bet * Lines * RoomType / 10; } }
			public long LineBet(int odds, int multiplier) { return (long)odds * multiplier * Bet * RoomType / 10; }
		}

		static readonly List<Table> tables = new List<Table> { new Table(1, 1, 1000), new Table(2, 1, 1000), new Table(3, 10, 10000), new Table(4, 10, 10000) };

		/// <summary>The grand and major jackpot pools of the first room (the slot lobby's item shows them).</summary>
		public static long[] Jackpots()
		{
			return new[] { tables[0].Pools[1], tables[0].Pools[2] };
		}

		/// <summary>The rounds' records the account's records page opens (cmd 302, sub 15): by room and round, the
		/// balance the round ended with and the record (the client's GameRecord: the base spin's bet in tenths a line, lines,
		/// symbols reel by reel from the top, win).</summary>
		static readonly Dictionary<string, (long balance, object record)> rounds = new Dictionary<string, (long, object)>();

		static void KeepRound(Account a, Table t, string[][] rows, long win, bool free, bool jackpot)
		{
			string[] symbols = Enumerable.Range(0, 5).SelectMany(reel => Enumerable.Range(0, 3).Select(row => rows[row][reel])).ToArray();
			string baseGame = JsonSerializer.Serialize(new { bet = t.Bet * t.RoomType, pm = Lines, sy = symbols, w = win, hsg = free, hj = jackpot });
			rounds[t.RoomId + "/" + t.Periode] = (a.Coin, new { pe = a.NickName, gi = Game, tp = DateTimeOffset.UtcNow.ToUnixTimeSeconds(), we = win, be = baseGame, ft = new string[0], go = new string[0], jn = "" });
			LobbyPages.AddRound(a, false, "Five Dragon", "SA" + t.Periode, t.RoomId.ToString(), t.Periode.ToString(), 0, a.Coin - win + t.Stake, a.Coin, "");
		}

		[Cmd(302)]
		static void OnRoundRecord(Session s, Msg m)
		{
			if (m.Str("gameId") != Game || m.Int("subMsgId") != 15 || s.Account == null)
			{
				return;
			}
			System.Text.Json.Nodes.JsonNode query = System.Text.Json.Nodes.JsonNode.Parse(m.Str("subMsg") ?? "{}")?["body"];
			int roomId = (int?)query?["roomId"] ?? 0;
			long periode = (long?)query?["periode"] ?? 0;
			if (rounds.TryGetValue(roomId + "/" + periode, out var round))
			{
				string answer = JsonSerializer.Serialize(new { roomId = round.balance, periode, recode = round.record });
				s.Send(new { cmd = 302, body = new { gameId = Game, subMsgId = 15, subMsg = answer } });
			}
		}

		static Table TableOf(Account a)
		{
			return a == null ? null : tables.FirstOrDefault(t => t.Room == a.Room && t.Player == a);
		}

		/// <summary>The symbol pool table's rows: a symbol's count on each main reel and each free-game reel.</summary>
		static List<(string symbol, int[] main, int[] free)> Pool()
		{
			if (s_Pool == null)
			{
				string[] lines = File.ReadAllLines(Config.Find("tools/tables/DragonNewSymbolPool.tsv")).Where(l => l.Length > 0 && !l.StartsWith("#")).ToArray();
				string[] header = lines[0].Split('\t');
				s_Pool = lines.Skip(1).Select(l => l.Split('\t')).Select(c => (
					c[Array.IndexOf(header, "mSymbol")],
					Enumerable.Range(1, 5).Select(r => int.Parse(c[Array.IndexOf(header, "mMainReel" + r)])).ToArray(),
					Enumerable.Range(1, 5).Select(r => int.Parse(c[Array.IndexOf(header, "mFreeReel" + r)])).ToArray())).ToList();
			}
			return s_Pool;
		}

		/// <summary>The rows of a spin, top first: each reel's cells drawn by the pool's counts for that reel.</summary>
		static string[][] Draw(bool free)
		{
			if (StackedRows.Count > 0)
			{
				return StackedRows.Dequeue();
			}
			string[][] rows = { new string[5], new string[5], new string[5] };
			for (int reel = 0; reel < 5; reel++)
			{
				var weights = Pool().Select(p => (p.symbol, weight: free ? p.free[reel] : p.main[reel])).Where(p => p.weight > 0).ToList();
				for (int row = 0; row < 3; row++)
				{
					int roll = Rng.Next(weights.Sum(p => p.weight));
					rows[row][reel] = weights.First(p => (roll -= p.weight) < 0).symbol;
				}
			}
			return rows;
		}

		/// <summary>The symbol of a pay line at a reel: its row counted from the bottom.</summary>
		static string At(string[][] rows, int line, int reel)
		{
			return rows[2 - PayLines[line][reel]][reel];
		}

		/// <summary>The winning lines: the symbols alike from the first reel (wilds standing in), three or more.</summary>
		static List<(int line, string symbol, int count, int wilds)> Wins(string[][] rows)
		{
			var wins = new List<(int, string, int, int)>();
			for (int line = 1; line <= Lines; line++)
			{
				string symbol = Enumerable.Range(0, 5).Select(r => At(rows, line, r)).FirstOrDefault(s => s != Wild) ?? Wild;
				int count = 0, wilds = 0;
				while (count < 5 && (At(rows, line, count) == symbol || At(rows, line, count) == Wild && symbol != Scatter && symbol != RedEnvelope))
				{
					wilds += At(rows, line, count) == Wild ? 1 : 0;
					count++;
				}
				if (count >= 3 && Pays.ContainsKey(symbol))
				{
					wins.Add((line, symbol, count, wilds));
				}
			}
			return wins;
		}

		static object Rows(string[][] rows)
		{
			return Enumerable.Range(0, 3).Select(row => new { row, Symbol = rows[row] }).ToArray();
		}

		static object Pools(Table t)
		{
			return new { logicSeq = t.LogicSeq, GrandScore = t.Pools[1], MajorScore = t.Pools[2], MinorScore = t.Pools[3], MiniScore = t.Pools[4] };
		}

		static long Now()
		{
			return DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
		}

		// ------------------------------------------------------------------ rooms

		[Game(Game, SubRoomList)]
		static void OnRoomList(Session s, Msg m)
		{
			s.SendGame(Game, SubRoomList, new
			{
				roomList = tables.Select(t => new { roomId = t.RoomId, name = t.Player == null ? "" : t.Player.NickName, cent_per_point = (double)t.RoomType, buy_in_chip = (double)t.BuyIn }).ToArray()
			});
		}

		[Cmd(RoomEnter)]
		static void OnRoomEnter(Session s, Msg m)
		{
			if (s.Account == null || m.Str("gameid") != Game)
			{
				return;
			}
			Table table = tables.FirstOrDefault(t => t.RoomId.ToString() == m.Str("roomid"));
			if (table != null && table.Player != null && table.Player != s.Account && table.Player.Session == null)
			{
				// a player gone offline gives the room up
				State.StandUp(table.Player);
			}
			string error = table == null ? "No such room" : table.Player != null && table.Player != s.Account ? "The room is in use"
				: s.Account.Coin < table.BuyIn ? "Not enough coins for this room" : null;
			if (error != null)
			{
				s.Send(new { cmd = RoomEnter, body = new { result = false, errmsg = error, gameid = Game } });
				return;
			}
			if (table.Player == null)
			{
				// a new player starts at the base game
				table.Stage = Common;
				table.LastWin = 0;
				table.JackpotWill = false;
				table.GambleAmount = 0;
			}
			State.SitDown(s.Account, table.Room, 0);
			SendEnter(s, table, false);
		}

		/// <summary>The room as the client reads it: roomInfo.fixRoomPrivate is the table (Dragons5Proto.TableInfo)
		/// with the stage the player is at and its scene; the room's number as each client reads it (roomid the new, roomId the old).</summary>
		static void SendEnter(Session s, Table t, bool reconnect)
		{
			Account a = s.Account;
			int playerState = t.Stage == SmallGame || t.Stage == SelectDragons ? PlayerFreeGame : t.Stage == TurnOver ? PlayerTurnOver : t.Stage == Gamble ? PlayerGamble : PlayerSit;
			object scene = t.Stage == TurnOver ? new { totalWin = t.SpinWin, haveTurnOver = t.TurnedCards.Select(c => new { posX = c.pos, Dragon = c.dragon }).ToArray() }
				: t.Stage == Gamble ? new { GambleAmount = t.GambleAmount, cardColorHistory = t.Suits.ToArray(), haveShowCard = t.Cards.ToArray() }
				: t.Stage == SmallGame || t.Stage == SelectDragons ? new { curFreeTimes = t.FreeUsed, TotalFreeTimes = t.FreeTotal, rmaindSelectDragonTimes = t.DragonPicks, totalWin = t.FreeWin, selectDragonName = t.Dragon }
				: (object)new { };
			object info = new
			{
				logicSeq = t.LogicSeq, gameUniqueId = t.Periode, roomType = t.RoomType, lineCnt = Lines, betCnt = t.Bet, betArry = BetArray, bOpenGamble = true,
				curTimestamp = Now(), gameStatus = t.Stage, playerState, sceneInfo = JsonSerializer.Serialize(scene), lastSubMessage = "",
				GrandScore = t.Pools[1], MajorScore = t.Pools[2], MinorScore = t.Pools[3], MiniScore = t.Pools[4]
			};
			s.Send(new
			{
				cmd = RoomEnter,
				body = new
				{
					result = true, errmsg = "", gameid = Game, roomid = t.RoomId.ToString(), isReconnect = reconnect,
					roomInfo = new Dictionary<string, object> { ["roomid"] = t.RoomId.ToString(), ["roomId"] = t.RoomId.ToString(), ["roomtype"] = t.RoomType, ["fixRoomPrivate"] = JsonSerializer.Serialize(info) },
					memberlist = new[] { new { id = a.Id, name = a.NickName, icon = a.Icon, chair = 0, jetton = a.Coin } }
				}
			});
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

		/// <summary>Back to the lobby: a gamble's amount is paid, the seat is left; an unfinished free game or jackpot
		/// stage is lost with the seat.</summary>
		[Cmd(BackLobby)]
		static void OnBackLobby(Session s, Msg m)
		{
			Table t = TableOf(s.Account);
			if (t == null)
			{
				return;
			}
			if (t.Stage == Gamble)
			{
				State.ChangeCoin(s.Account, t.GambleAmount);
			}
			t.Stage = Common;
			t.LastWin = 0;
			State.StandUp(s.Account);
			s.SendGame(Game, SubLeave, new { logicSeq = t.LogicSeq, result = true, levelPlayerId = s.Account.Id, jetton = s.Account.Coin, reason = "", bMustOut = true });
		}

		// ------------------------------------------------------------------ the base game

		[Game(Game, SubSpin)]
		static void OnSpin(Session s, Msg m)
		{
			Table t = TableOf(s.Account);
			if (t == null)
			{
				return;
			}
			t.LogicSeq++;
			if (t.Stage != Common || !State.ChangeCoin(s.Account, -t.Stake))
			{
				// refused: the balance as it is, and the table's stage
				s.SendGame(Game, SubRefreshBalance, new { logicSeq = t.LogicSeq, allPacketJetton = s.Account.Coin });
				return;
			}
			for (int i = 1; i < t.Pools.Length; i++)
			{
				t.Pools[i] += t.Stake / (100 * i);
			}
			t.Periode++;
			string[][] rows = Draw(false);
			var wins = Wins(rows);
			long win = wins.Sum(w => t.LineBet(Pays[w.symbol][w.count - 3], 1));
			bool free = wins.Any(w => w.symbol == Scatter);
			bool jackpot = !free && Enumerable.Range(1, 3).All(reel => Enumerable.Range(0, 3).Any(row => rows[row][reel] == Scatter));
			State.ChangeCoin(s.Account, win);
			KeepRound(s.Account, t, rows, win, free, jackpot);
			t.LastWin = free || jackpot ? 0 : win;
			t.SpinWin = win;
			t.JackpotWill = jackpot;
			if (free)
			{
				t.Stage = SelectDragons;
				t.DragonPicks = 1;
				t.FreeWin = 0;
			}
			s.SendGame(Game, SubSpin, new
			{
				logicSeq = t.LogicSeq, periode = t.Periode, timestamp = Now(), iBet = t.Bet, iLineCnt = Lines, iLineBolck = Rows(rows),
				winPayLineInfo = wins.Select(w => new { iLineNum = w.line, WinSymbol = w.symbol, winScore = Pays[w.symbol][w.count - 3], SelectMultiplier = 1, WildCnt = w.wilds }).ToArray(),
				iTotalWinScore = win, curJetton = s.Account.Coin, bHaveSmallGame = free, bHaveJackPot = jackpot, bOpenGamble = true,
				GrandScore = t.Pools[1], MajorScore = t.Pools[2], MinorScore = t.Pools[3], MiniScore = t.Pools[4]
			});
		}

		[Game(Game, SubChangeBet)]
		static void OnChangeBet(Session s, Msg m)
		{
			Table t = TableOf(s.Account);
			if (t == null)
			{
				return;
			}
			t.LogicSeq++;
			if (t.Stage == Common && BetArray.Contains(m.Int("bet")))
			{
				t.Bet = m.Int("bet");
			}
			s.SendGame(Game, SubChangeBet, new { logicSeq = t.LogicSeq, bet = t.Bet });
		}

		[Game(Game, SubJackpotPool)]
		static void OnJackpotPool(Session s, Msg m)
		{
			Table t = TableOf(s.Account);
			if (t != null)
			{
				t.LogicSeq++;
				s.SendGame(Game, SubJackpotPool, Pools(t));
			}
		}

		/// <summary>Auto play is the client's; the server answers its count (stopped: 0).</summary>
		[Game(Game, SubStopAuto), Game(Game, SubAutoTimesSet)]
		static void OnAutoTimes(Session s, Msg m)
		{
			Table t = TableOf(s.Account);
			if (t == null)
			{
				return;
			}
			if (m.SubCmd == SubAutoTimesSet)
			{
				t.LogicSeq++;
			}
			s.SendGame(Game, SubAutoTimes, new { logicSeq = t.LogicSeq, autoTimes = 0 });
		}

		[Game(Game, SubRefreshBalance)]
		static void OnRefreshBalance(Session s, Msg m)
		{
			Table t = TableOf(s.Account);
			if (t != null)
			{
				s.SendGame(Game, SubRefreshBalance, new { logicSeq = t.LogicSeq, allPacketJetton = s.Account.Coin });
			}
		}

		// ------------------------------------------------------------------ the free game

		[Game(Game, SubSelectDragon)]
		static void OnSelectDragon(Session s, Msg m)
		{
			Table t = TableOf(s.Account);
			if (t == null)
			{
				return;
			}
			t.LogicSeq++;
			string dragon = m.Str("SelectWildName");
			if (t.Stage != SelectDragons || dragon == null || !Dragons.ContainsKey(dragon))
			{
				return;
			}
			t.Dragon = dragon;
			t.DragonPicks = 0;
			t.FreeTotal = Dragons[dragon].spins;
			t.FreeUsed = 0;
			t.Stage = SmallGame;
			s.SendGame(Game, SubSelectDragon, new
			{
				logicSeq = t.LogicSeq, SelectWildName = dragon, rmaindSelectDragonTimes = 0, curFreeTimes = 0, curTotalFreeTimes = t.FreeTotal,
				PayLineNum = Lines, iBet = t.Bet, bOpenGamble = true, GrandScore = t.Pools[1], MajorScore = t.Pools[2], MinorScore = t.Pools[3], MiniScore = t.Pools[4]
			});
		}

		/// <summary>A free spin: no stake; a wild on a winning line multiplies it by one of the dragon's multipliers,
		/// red envelopes on the first and last reels add that many times the stake, three scatters add the spins again.</summary>
		[Game(Game, SubFreeSpin)]
		static void OnFreeSpin(Session s, Msg m)
		{
			Table t = TableOf(s.Account);
			if (t == null)
			{
				return;
			}
			t.LogicSeq++;
			if (t.Stage != SmallGame || t.FreeUsed >= t.FreeTotal)
			{
				return;
			}
			t.FreeUsed++;
			int[] multipliers = Dragons[t.Dragon].multipliers;
			string[][] rows = Draw(true);
			var wins = Wins(rows).Select(w => (w.line, w.symbol, w.count, w.wilds, multiplier: w.wilds > 0 ? multipliers[Rng.Next(multipliers.Length)] : 1)).ToList();
			int envelopes = Enumerable.Range(0, 3).Sum(row => (rows[row][0] == RedEnvelope ? 1 : 0) + (rows[row][4] == RedEnvelope ? 1 : 0));
			int envelopeTimes = envelopes > 0 ? envelopes + 1 : 0;
			long win = wins.Sum(w => t.LineBet(Pays[w.symbol][w.count - 3], w.multiplier)) + envelopeTimes * t.Stake;
			bool again = wins.Any(w => w.symbol == Scatter);
			if (again)
			{
				t.FreeTotal += Dragons[t.Dragon].spins;
			}
			State.ChangeCoin(s.Account, win);
			t.FreeWin += win;
			if (t.FreeUsed >= t.FreeTotal)
			{
				t.Stage = Common;
				t.LastWin = 0;
			}
			s.SendGame(Game, SubFreeSpin, new
			{
				logicSeq = t.LogicSeq, timestamp = Now(), iLineBolck = Rows(rows),
				winPayLineInfo = wins.Select(w => new { iLineNum = w.line, WinSymbol = w.symbol, winScore = Pays[w.symbol][w.count - 3], SelectMultiplier = w.multiplier, WildCnt = w.wilds }).ToArray(),
				iTotalWinScore = t.FreeWin, curJetton = s.Account.Coin, curTotalFreeTimes = t.FreeTotal, curUseFreeTimes = t.FreeUsed, rmaindSelectDragonTimes = 0,
				RedEnvelopeTimes = envelopeTimes, PayLineNum = Lines, bAddSmallGame = again, bHaveJackPot = 0, bOpenGamble = true,
				GrandScore = t.Pools[1], MajorScore = t.Pools[2], MinorScore = t.Pools[3], MiniScore = t.Pools[4]
			});
		}

		// ------------------------------------------------------------------ the jackpot stage

		/// <summary>The stage after coins on the middle reels: the cards' jackpots in the order they are turned, the
		/// jackpot won showing its third card last and no other showing three.</summary>
		[Game(Game, SubJackpotStart)]
		static void OnJackpotStart(Session s, Msg m)
		{
			Table t = TableOf(s.Account);
			if (t == null)
			{
				return;
			}
			t.LogicSeq++;
			if (!t.JackpotWill)
			{
				return;
			}
			t.JackpotWill = false;
			int roll = Rng.Next(JackpotWeight.Sum());
			int won = StackedJackpots.Count > 0 ? StackedJackpots.Dequeue() : Enumerable.Range(1, 4).First(j => (roll -= JackpotWeight[j]) < 0);
			List<int> before = new List<int> { won, won };
			foreach (int other in Enumerable.Range(1, 4).Where(j => j != won))
			{
				before.AddRange(Enumerable.Repeat(other, Rng.Next(3)));
			}
			List<int> cards = before.OrderBy(c => Rng.Next()).ToList();
			cards.Add(won);
			while (cards.Count < JackpotCards)
			{
				cards.Add(1 + Rng.Next(4));
			}
			t.JackpotCards = cards.ToArray();
			t.Turned = 0;
			t.TurnedCards.Clear();
			t.Stage = TurnOver;
			s.SendGame(Game, SubJackpotStart, new { logicSeq = t.LogicSeq, showDragonSeq = t.JackpotCards });
		}

		[Game(Game, SubTurnOver)]
		static void OnTurnOver(Session s, Msg m)
		{
			Table t = TableOf(s.Account);
			if (t == null)
			{
				return;
			}
			t.LogicSeq++;
			int index = m.Int("dragonSeqIndex");
			if (t.Stage != TurnOver || index != t.Turned + 1 || t.TurnedCards.Any(c => c.pos == m.Int("posX")))
			{
				return;
			}
			int dragon = t.JackpotCards[t.Turned++];
			t.TurnedCards.Add((m.Int("posX"), dragon));
			bool award = t.TurnedCards.Count(c => c.dragon == dragon) == 3;
			long jackpot = 0;
			if (award)
			{
				jackpot = t.Pools[dragon];
				t.Pools[dragon] = BasePool[dragon] * t.RoomType;
				State.ChangeCoin(s.Account, jackpot);
				t.Stage = Common;
				t.LastWin = 0;
			}
			s.SendGame(Game, SubTurnOver, new
			{
				logicSeq = t.LogicSeq, dragonSeqIndex = index, posX = m.Int("posX"), dragon, bAward = award, JackPotDragon = award ? dragon : 0,
				jackPotScore = jackpot, totalWin = t.SpinWin + jackpot, curJetton = s.Account.Coin, bOpenGamble = true
			});
		}

		// ------------------------------------------------------------------ the gamble

		/// <summary>The last win goes into the gamble (taken from the balance until the gamble is left).</summary>
		[Game(Game, SubGambleEnter)]
		static void OnGambleEnter(Session s, Msg m)
		{
			Table t = TableOf(s.Account);
			if (t == null || t.Stage != Common || t.LastWin <= 0 || !State.ChangeCoin(s.Account, -t.LastWin))
			{
				return;
			}
			t.GambleAmount = t.LastWin;
			t.LastWin = 0;
			t.Cards.Clear();
			t.Suits.Clear();
			t.Stage = Gamble;
			s.SendGame(Game, SubGambleStart, new { logicSeq = t.LogicSeq, GambleAmount = t.GambleAmount, cardHistory = t.Suits.ToArray() });
		}

		/// <summary>A guess of the next card (suit * 16 + rank; diamonds and hearts red): the colour doubles the amount,
		/// the suit makes it four times; a wrong guess loses it and ends the gamble.</summary>
		[Game(Game, SubGambleSelect)]
		static void OnGambleSelect(Session s, Msg m)
		{
			Table t = TableOf(s.Account);
			if (t == null)
			{
				return;
			}
			t.LogicSeq++;
			if (t.Stage != Gamble || t.GambleAmount <= 0)
			{
				return;
			}
			int guess = m.Int("selectNextCardSuit");
			int suit = StackedSuits.Count > 0 ? StackedSuits.Dequeue() : Rng.Next(4);
			int card = suit * 16 + 1 + Rng.Next(13);
			bool red = suit < 2;
			int[] suitOf = { -1, -1, 1, 0, 2, 3 };
			bool right = guess == 0 ? red : guess == 1 ? !red : suitOf[Math.Clamp(guess, 0, 5)] == suit;
			t.GambleAmount = right ? t.GambleAmount * (guess < 2 ? 2 : 4) : 0;
			t.Cards.Add(card);
			t.Suits.Add(suit);
			s.SendGame(Game, SubGambleSelect, new { logicSeq = t.LogicSeq, selectNextCardSuit = guess, cardValue = card, GambleAmount = t.GambleAmount, cardHistory = t.Suits.ToArray() });
			if (!right)
			{
				t.Stage = Common;
				s.SendGame(Game, SubGambleClose, new { logicSeq = t.LogicSeq });
			}
		}

		/// <summary>Leaves the gamble: its amount is paid.</summary>
		[Game(Game, SubGambleLeave)]
		static void OnGambleLeave(Session s, Msg m)
		{
			Table t = TableOf(s.Account);
			if (t == null || t.Stage != Gamble)
			{
				return;
			}
			State.ChangeCoin(s.Account, t.GambleAmount);
			t.GambleAmount = 0;
			t.Stage = Common;
			s.SendGame(Game, SubGambleClose, new { logicSeq = t.LogicSeq });
			s.SendGame(Game, SubRefreshBalance, new { logicSeq = t.LogicSeq, allPacketJetton = s.Account.Coin });
		}
	}
}
