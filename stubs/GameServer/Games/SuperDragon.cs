// Stand-in for the game's server: the slot machines Super Dragon (game 19), Super Dragon Deluxe (20) and
// Birds Party (21). A table is one machine with one seat. The dragon games spin three reels of three
// symbols (System.Random) and pay the middle row by the odds the table sends the client; a reel may be
// held (stopped) while it turns. Birds Party drops a board of birds, removes groups of three or more
// alike, drops the ones above into the gaps and pays each group; a free-game symbol left on the board
// starts ten free rounds. Amounts: the dragon games' coins are a hundred to the coin shown, and a bet is
// ten times the bet shown; Birds Party counts bets and wins in bets of the table's stake (roomType).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;

namespace GameServer
{
	public static class SuperDragon
	{
		const int RoomEnter = 28, BackLobby = 32, LobbyWord = 109;
		const int SubStart = 1, SubFreeStart = 2, SubLeave = 8, SubChangeBet = 10, SubAutoTimes = 15, SubRefreshBalance = 18,
			SubHoldReel = 19, SubRoomList = 20;
		const int Sit = 2, PlayingFree = 4, InCommonGame = 1, InFreeGame = 2;
		const string Dragon = "19", Deluxe = "20", Birds = "21";
		static readonly string[] Games = { Dragon, Deluxe, Birds };
		/// <summary>The stakes (roomType): a spin costs the bet times the stake.</summary>
		static readonly int[] RoomTypes = { 1, 2, 5, 10 };
		const int TablesPerType = 5;
		/// <summary>The dragon games' bets, ten times the bet shown; Birds Party's bets.</summary>
		static readonly int[] DragonBets = { 10, 20, 50, 100 }, BirdsBets = { 1, 2, 5, 10 };
		/// <summary>Odds by win type (1 blue, 2 black, 3 red, 4 any three dragons, 5 three golds, 6 a gold and two dragons).</summary>
		static readonly int[] DragonOdds = { 50, 20, 10, 2 }, DeluxeOdds = { 50, 20, 10, 2, 100, 5 };
		const int Gold = 4, FreeSymbol = 9, FreeRounds = 10, BirdKinds = 5, GroupSize = 3;
		/// <summary>How many spins in a hundred leave the free-game symbol on the board (Birds Party).</summary>
		public static int FreeChance = 4;

		static readonly Random random = new Random();
		static readonly JsonSerializerOptions fields = new JsonSerializerOptions { IncludeFields = true };
		static readonly List<Table> tables = new List<Table>();

		sealed class Table
		{
			public string GameId;
			public int RoomId, RoomType, Bet, LogicSeq, AutoTimes, Period;
			public Room Room;
			public readonly List<int> Held = new List<int>();
			public string LastMessage = "";
			// Birds Party: the stage and the free game
			public int Stage = 1, FreeUsed, FreeTotal, FreeOverride;
			public long FreeWin;
			public Account Player { get { return Room.Seats[0]; } }
			public bool IsBirds { get { return GameId == Birds; } }
			public int[] Bets { get { return IsBirds ? BirdsBets : DragonBets; } }
		}

		static SuperDragon()
		{
			foreach (string game in Games)
			{
				foreach (int type in RoomTypes)
				{
					for (int n = 1; n <= TablesPerType; n++)
					{
						Table t = new Table { GameId = game, RoomId = type * 100 + n, RoomType = type };
						t.Room = State.GetRoom(game, t.RoomId.ToString(), 1);
						t.Bet = t.Bets[0];
						tables.Add(t);
					}
				}
			}
		}

		static Table TableOf(Account a)
		{
			return a == null || a.Room == null ? null : tables.FirstOrDefault(t => t.Room == a.Room);
		}

		static long Coins(Table t, int bet)
		{
			return t.IsBirds ? (long)bet * t.RoomType : (long)bet * t.RoomType * 10;
		}

		// ------------------------------------------------------------------ the room page

		[Game(Dragon, SubRoomList), Game(Deluxe, SubRoomList), Game(Birds, SubRoomList)]
		static void OnRoomList(Session s, Msg m)
		{
			if (s.Account == null)
			{
				return;
			}
			int type = RoomTypes.Contains(m.Int("roomType")) ? m.Int("roomType") : RoomTypes[0];
			var rooms = tables.Where(t => t.GameId == m.GameId && t.RoomType == type)
				.Select(t => new { roomId = t.RoomId, playerName = t.Player?.NickName ?? "", bIsCanPlay = t.Player == null || t.Player == s.Account }).ToArray();
			s.SendGame(m.GameId, SubRoomList, new { roomType = type, roomTypeList = RoomTypes, roomList = rooms, showJetton = s.Account.Coin / 100, willShowMessage = "" });
		}

		/// <summary>The word over a room page: a player whose coins don't pay the smallest spin is told so.</summary>
		[Cmd(LobbyWord)]
		static void OnLobbyWord(Session s, Msg m)
		{
			string game = m.Str("gameId");
			if (s.Account == null || !Games.Contains(game))
			{
				return;
			}
			long least = game == Birds ? BirdsBets[0] * RoomTypes[0] : DragonBets[0] * RoomTypes[0] * 10;
			s.Send(new { cmd = LobbyWord, body = new { word = s.Account.Coin < least ? "Not enough coins to play" : "" } });
		}

		// ------------------------------------------------------------------ entering and leaving

		[Cmd(RoomEnter)]
		static void OnRoomEnter(Session s, Msg m)
		{
			string gameId = m.Str("gameid");
			if (s.Account == null || !Games.Contains(gameId))
			{
				return;
			}
			Table t = tables.FirstOrDefault(x => x.GameId == gameId && x.RoomId.ToString() == m.Str("roomid"));
			string error = t == null ? "No such table" : t.Player != null && t.Player != s.Account ? "The table is taken" : null;
			if (error == null && t.Player != s.Account)
			{
				TableOf(s.Account)?.Held.Clear();
				State.SitDown(s.Account, t.Room, 0);
				t.LastMessage = "";
				t.AutoTimes = 0;
			}
			if (error != null)
			{
				s.Send(new { cmd = RoomEnter, body = new { result = false, errmsg = error, gameid = gameId } });
				return;
			}
			SendEnter(s, t, false);
		}

		[Cmd(Cmds.RevertGame)]
		static void OnRevert(Session s, Msg m)
		{
			Table t = TableOf(s.Account);
			if (t != null)
			{
				SendEnter(s, t, true);
			}
		}

		static void SendEnter(Session s, Table t, bool reconnect)
		{
			Account a = s.Account;
			object member = new { id = a.Id, name = a.NickName, icon = a.Icon, jetton = a.Coin, chair = 0 };
			string table = JsonSerializer.Serialize(TableInfo(t), fields);
			s.Send(new
			{
				cmd = RoomEnter,
				body = new
				{
					result = true, errmsg = "", gameid = t.GameId, roomid = t.RoomId.ToString(), isReconnect = reconnect, memberlist = new[] { member },
					roomInfo = new { roomtype = t.RoomType, roomId = t.RoomId.ToString(), maxmember = 1, playerCount = 1, fixRoomPrivate = table }
				}
			});
		}

		static object TableInfo(Table t)
		{
			if (t.IsBirds)
			{
				bool free = t.FreeUsed < t.FreeTotal;
				return new
				{
					logicSeq = t.LogicSeq, roomType = t.RoomType, betCnt = t.Bet, betArry = t.Bets, gameUniqueId = (long)t.Period,
					gameStatus = free ? InFreeGame : InCommonGame, stageInfo = Stage(t), playerState = free ? PlayingFree : Sit,
					sceneInfo = free ? JsonSerializer.Serialize(new { curFreeTimes = t.FreeUsed, TotalFreeTimes = t.FreeTotal, totalWin = t.FreeWin }, fields) : "{}",
					lastSubMessage = t.LastMessage
				};
			}
			int[] odds = t.GameId == Dragon ? DragonOdds : DeluxeOdds;
			return new
			{
				logicSeq = t.LogicSeq, roomType = (float)t.RoomType, betCnt = t.Bet, betArry = t.Bets, curTimestamp = Now(), gameUniqueId = (long)t.Period,
				gameOddsList = odds.Select((o, i) => new { type = i + 1, odds = o }).ToArray(), haveHoldReelList = t.Held.ToArray(),
				playerState = Sit, sceneInfo = JsonSerializer.Serialize(new { remaindAutoTimes = t.AutoTimes }, fields), lastSubMessage = t.LastMessage
			};
		}

		/// <summary>Back to the lobby: the seat is left, and the player told with the coins the server holds.</summary>
		[Cmd(BackLobby)]
		static void OnBackLobby(Session s, Msg m)
		{
			Account a = s.Account;
			Table t = TableOf(a);
			if (t == null)
			{
				return;
			}
			t.Held.Clear();
			t.AutoTimes = 0;
			t.LastMessage = "";
			State.StandUp(a);
			s.SendGame(t.GameId, SubLeave, new { levelPlayerId = a.Id, result = true, jetton = a.Coin, reason = "", bMustOut = true });
		}

		/// <summary>The table the player sits at, for a message of its game; null (the message ignored) otherwise.</summary>
		static Table Seated(Session s, Msg m)
		{
			Table t = TableOf(s.Account);
			return t != null && t.GameId == m.GameId && t.Player == s.Account ? t : null;
		}

		static void Send(Session s, Table t, int sub, object data)
		{
			string privatedata = JsonSerializer.Serialize(data, data.GetType(), fields);
			t.LastMessage = JsonSerializer.Serialize(new { cmd = Cmds.GameMessage, gameid = t.GameId, subcmd = sub, body = new { privatedata } }, fields);
			s.SendGame(t.GameId, sub, privatedata);
		}

		/// <summary>A request the coins don't pay: the player is told, nothing changes.</summary>
		static void Refuse(Session s, Table t, string reason)
		{
			s.SendGame(t.GameId, SubLeave, new { levelPlayerId = s.Account.Id, result = false, jetton = s.Account.Coin, reason, bMustOut = false });
		}

		// ------------------------------------------------------------------ the table's settings

		[Game(Dragon, SubChangeBet), Game(Deluxe, SubChangeBet), Game(Birds, SubChangeBet)]
		static void OnChangeBet(Session s, Msg m)
		{
			Table t = Seated(s, m);
			if (t == null)
			{
				return;
			}
			t.LogicSeq++;
			if (t.Bets.Contains(m.Int("bet")))
			{
				t.Bet = m.Int("bet");
			}
			Send(s, t, SubChangeBet, new { logicSeq = t.LogicSeq, bet = t.Bet });
		}

		[Game(Dragon, SubAutoTimes), Game(Deluxe, SubAutoTimes)]
		static void OnAutoTimes(Session s, Msg m)
		{
			Table t = Seated(s, m);
			if (t == null)
			{
				return;
			}
			t.LogicSeq++;
			t.AutoTimes = Math.Clamp(m.Int("autoTimes"), 0, 1000);
			Send(s, t, SubAutoTimes, new { autoTimes = t.AutoTimes });
		}

		[Game(Dragon, SubRefreshBalance), Game(Deluxe, SubRefreshBalance), Game(Birds, SubRefreshBalance)]
		static void OnRefreshBalance(Session s, Msg m)
		{
			Table t = Seated(s, m);
			if (t != null)
			{
				s.SendGame(t.GameId, SubRefreshBalance, new { logicSeq = t.LogicSeq, allPacketJetton = s.Account.Coin });
			}
		}

		/// <summary>A reel held while the reels turn stops; the reels held are kept until all three are (the spin
		/// is over: the client holds them all when it settles) or the next spin.</summary>
		[Game(Dragon, SubHoldReel), Game(Deluxe, SubHoldReel)]
		static void OnHoldReel(Session s, Msg m)
		{
			Table t = Seated(s, m);
			int reel = m.Int("reel");
			if (t == null || reel < 0 || reel > 2)
			{
				return;
			}
			if (!t.Held.Contains(reel))
			{
				t.Held.Add(reel);
			}
			s.SendGame(t.GameId, SubHoldReel, new { logicSeq = t.LogicSeq, haveHoldReel = t.Held.ToArray() });
			if (t.Held.Count == 3)
			{
				t.Held.Clear();
			}
		}

		// ------------------------------------------------------------------ the dragon games' spin

		[Game(Dragon, SubStart), Game(Deluxe, SubStart)]
		static void OnDragonStart(Session s, Msg m)
		{
			Table t = Seated(s, m);
			if (t == null)
			{
				return;
			}
			t.LogicSeq++;
			int bet = m.Int("iBet");
			long cost = Coins(t, bet);
			if (!t.Bets.Contains(bet) || s.Account.Coin < cost)
			{
				Refuse(s, t, "Not enough coins for this bet");
				return;
			}
			bool deluxe = t.GameId == Deluxe;
			// reels of three symbols from the top; only the middle reel has blanks (0)
			int[][] reels = Enumerable.Range(0, 3).Select(r => Enumerable.Range(0, 3).Select(_ => Symbol(deluxe, r == 1)).ToArray()).ToArray();
			int[] line = { reels[0][1], reels[1][1], reels[2][1] };
			int winType = WinType(line, deluxe);
			int[] odds = deluxe ? DeluxeOdds : DragonOdds;
			long win = winType == 0 ? 0 : Coins(t, bet) * odds[winType - 1];
			State.ChangeCoin(s.Account, win - cost);
			t.Bet = bet;
			t.Held.Clear();
			t.Period++;
			if (m.Bool("bIsAuto") && t.AutoTimes > 0)
			{
				t.AutoTimes--;
			}
			Send(s, t, SubStart, new
			{
				logicSeq = t.LogicSeq, timestamp = Now(), periode = (long)t.Period, iBet = bet, curJetton = s.Account.Coin, iTotalWinScore = win,
				iLineBolck = reels.Select(r => new { Symbol = r }).ToArray(), winPayLineInfo = winType == 0 ? new int[0] : line, winType, autoTimes = t.AutoTimes
			});
		}

		/// <summary>A reel's symbol: 1 blue, 2 black, 3 red, 4 gold (Deluxe), 0 the blank of the middle reel.</summary>
		static int Symbol(bool deluxe, bool blanks)
		{
			int kinds = deluxe ? 4 : 3;
			return random.Next(blanks ? 0 : 1, kinds + 1);
		}

		/// <summary>The win of the middle row: three alike (their colour, or 5 three golds), golds with
		/// dragons (6, Deluxe), any three dragons (4), else none (0).</summary>
		static int WinType(int[] line, bool deluxe)
		{
			if (line.Contains(0))
			{
				return 0;
			}
			if (line.All(x => x == line[0]))
			{
				return line[0] == Gold ? 5 : line[0];
			}
			int golds = line.Count(x => x == Gold);
			return golds == 0 ? 4 : 6;
		}

		static long Now()
		{
			return DateTimeOffset.UtcNow.ToUnixTimeSeconds();
		}

		// ------------------------------------------------------------------ Birds Party's drop

		[Game(Birds, SubStart)]
		static void OnBirdsStart(Session s, Msg m)
		{
			Table t = Seated(s, m);
			if (t == null)
			{
				return;
			}
			t.LogicSeq++;
			int bet = m.Int("iBet");
			if (t.FreeUsed < t.FreeTotal || !t.Bets.Contains(bet) || s.Account.Coin < Coins(t, bet))
			{
				Refuse(s, t, t.FreeUsed < t.FreeTotal ? "The free game is on" : "Not enough coins for this bet");
				return;
			}
			Board board = Drop(t, bet, 1, random.Next(100) < FreeChance);
			State.ChangeCoin(s.Account, Coins(t, (int)board.Win) - Coins(t, bet));
			t.Bet = bet;
			t.Period++;
			if (board.Free)
			{
				t.FreeUsed = 0;
				t.FreeTotal = FreeRounds;
				t.FreeWin = 0;
				t.FreeOverride = random.Next(2, 6);
			}
			Send(s, t, SubStart, new
			{
				logicSeq = t.LogicSeq, periode = (long)t.Period, iBet = bet, curJetton = s.Account.Coin, iTotalWinScore = board.Win, bHaveSmallGame = board.Free,
				freeGameOverride = t.FreeOverride, lastStage = t.Stage, curStage = t.Stage, curStageSymbol = t.Stage, curStageSymbolCnt = 0,
				curStageSymbolTotal = StageTotal, allSymbol = board.All, delInfo = board.Groups
			});
		}

		/// <summary>A free round: no cost, its wins times the free game's multiplier.</summary>
		[Game(Birds, SubFreeStart)]
		static void OnBirdsFreeStart(Session s, Msg m)
		{
			Table t = Seated(s, m);
			if (t == null || t.FreeUsed >= t.FreeTotal)
			{
				return;
			}
			t.LogicSeq++;
			Board board = Drop(t, t.Bet, t.FreeOverride, false);
			t.FreeUsed++;
			t.FreeWin += board.Win;
			State.ChangeCoin(s.Account, Coins(t, (int)board.Win));
			Send(s, t, SubFreeStart, new
			{
				logicSeq = t.LogicSeq, curJetton = s.Account.Coin, iTotalWinScore = t.FreeWin, bAddSmallGame = false, freeGameOverride = t.FreeOverride,
				curUseFreeTimes = t.FreeUsed, curTotalFreeTimes = t.FreeTotal, curStage = t.Stage, curStageSymbol = t.Stage,
				curStageSymbolCnt = 0, curStageSymbolTotal = StageTotal, allSymbol = board.All, delInfo = board.Groups
			});
		}

		/// <summary>The stage's symbols to eliminate; this table's birds are all plain ones, so the stage stays.</summary>
		const int StageTotal = 30;

		static object Stage(Table t)
		{
			return new { curStage = t.Stage, curStageSymbol = t.Stage, curStageSymbolCnt = 0, curStageSymbolTotal = StageTotal };
		}

		sealed class Cell { public int posx, posy, symbol; }

		sealed class Group { public Cell[] allPoint; public long winScore; }

		sealed class Board
		{
			public Cell[] All;
			public Group[] Groups;
			public long Win;
			public bool Free;
		}

		/// <summary>The board of a drop: columns of the stage's size with birds above them to drop in (as many
		/// as ever fall into a column, so that it stays full). Groups of three or more alike birds (side by side
		/// or one above the other) among the cells shown go one at a time, each in the places it has when it
		/// goes; the birds above fall into the gaps. A group pays bet x bird x (its size - 2) x multiplier. The
		/// free-game symbol (when given) is one of the cells shown and never goes.</summary>
		static Board Drop(Table t, int bet, int multiplier, bool free)
		{
			int n = t.Stage < 3 ? t.Stage + 3 : 6;
			List<int>[] columns = Enumerable.Range(0, n).Select(_ => new List<int>()).ToArray();
			List<Cell> all = new List<Cell>();
			int[] made = new int[n];
			void Fill()
			{
				for (int x = 0; x < n; x++)
				{
					while (columns[x].Count < n * 2)
					{
						int symbol = random.Next(1, BirdKinds + 1);
						columns[x].Add(symbol);
						all.Add(new Cell { posx = x, posy = made[x]++, symbol = symbol });
					}
				}
			}
			Fill();
			if (free)
			{
				int fx = random.Next(n), fy = random.Next(n);
				all.First(c => c.posx == fx && c.posy == fy).symbol = columns[fx][fy] = FreeSymbol;
			}
			Board board = new Board { Free = free };
			List<Group> groups = new List<Group>();
			for (List<(int x, int y)> found = FindGroup(columns, n); found != null; found = FindGroup(columns, n))
			{
				int symbol = columns[found[0].x][found[0].y];
				long pay = (long)bet * symbol * (found.Count - 2) * multiplier;
				groups.Add(new Group { allPoint = found.Select(p => new Cell { posx = p.x, posy = p.y, symbol = symbol }).ToArray(), winScore = pay });
				board.Win += pay;
				foreach ((int x, int y) in found.OrderByDescending(p => p.y))
				{
					columns[x].RemoveAt(y);
				}
				Fill();
			}
			board.All = all.ToArray();
			board.Groups = groups.ToArray();
			return board;
		}

		static List<(int x, int y)> FindGroup(List<int>[] columns, int n)
		{
			bool[,] seen = new bool[n, n];
			for (int x = 0; x < n; x++)
			{
				for (int y = 0; y < n && y < columns[x].Count; y++)
				{
					int symbol = columns[x][y];
					if (seen[x, y] || symbol > BirdKinds)
					{
						continue;
					}
					List<(int x, int y)> group = new List<(int x, int y)>();
					Stack<(int x, int y)> open = new Stack<(int x, int y)>();
					open.Push((x, y));
					seen[x, y] = true;
					while (open.Count > 0)
					{
						(int cx, int cy) = open.Pop();
						group.Add((cx, cy));
						foreach ((int nx, int ny) in new[] { (cx + 1, cy), (cx - 1, cy), (cx, cy + 1), (cx, cy - 1) })
						{
							if (nx >= 0 && nx < n && ny >= 0 && ny < n && ny < columns[nx].Count && !seen[nx, ny] && columns[nx][ny] == symbol)
							{
								seen[nx, ny] = true;
								open.Push((nx, ny));
							}
						}
					}
					if (group.Count >= GroupSize)
					{
						return group;
					}
				}
			}
			return null;
		}
	}
}
