// Stand-in for the game's server: the domino tables (game "5", QiuQiu). A tile is its two halves as
// two digits, the smaller half first (3-4 is 34, 0-5 is 5). Each player pays the blind, gets three
// tiles, bets, gets the fourth tile, bets again; the best hand takes the pot. Tables fill with players
// of the server's own, who check or call.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;

namespace GameServer
{
	public static class Domino
	{
		public const string GameId = "5";
		const int RoomEnter = 28, SitDown = 29, StandUp = 30, BackLobby = 32, Chat = 33;
		const int SubGameStart = 1, SubSendBet = 2, SubNoticeBet = 3, SubSendCard = 4, SubCompCards = 5, SubBuyJackpot = 6, SubAddChips = 7, SubHistory = 10, SubShowLastCard = 16;
		internal const int Seats = 5;
		const int Bots = 2, TurnSeconds = 15;
		const int Fold = 1, Check = 2, AllIn = 3, Call = 4, Bet = 5, Raise = 8;

		public static Random Rng = new Random();

		/// <summary>For a test: the tiles dealt first in the next round (three to each player in chair order,
		/// then the fourth to each), instead of a shuffled set.</summary>
		public static List<int> StackedTiles;

		/// <summary>Seconds a player of the server's own thinks, from a sit-down to the first round, and from a result
		/// to the next round (the client shows the result for eight).</summary>
		public static double BotDelay = 0.3, FirstRoundDelay = 2, NextRoundDelay = 9;

		static readonly JsonSerializerOptions Options = new JsonSerializerOptions { IncludeFields = true };

		/// <summary>Blind, take-in limits and jackpot stakes by stake tier (RoomType 2 to 6).</summary>
		internal static readonly int[] Blinds = { 100, 500, 1000, 5000, 20000 };

		public sealed class Table
		{
			public Room Room;
			public int Blind;
			public readonly List<Account> Watchers = new List<Account>();
			public readonly long[] Chips = new long[Seats];
			public readonly long[] TurnBet = new long[Seats];
			public readonly long[] TotalBet = new long[Seats];
			public readonly bool[] InRound = new bool[Seats];
			public readonly bool[] Folded = new bool[Seats];
			public readonly bool[] Shown = new bool[Seats];
			public readonly List<int>[] Hands = new List<int>[Seats];
			public readonly Dictionary<string, int> JackpotStake = new Dictionary<string, int>();
			public HashSet<int> Acted = new HashSet<int>();
			public bool Running;
			public int Stage, Turn = -1, Dealer = -1, GameNum, LogicSeq, Version;
			public object LastRound = new { gameNum = 0, dealer = -1, members = new object[0] };

			public long Pot { get { return TotalBet.Sum(); } }
			public long MinGold { get { return Blind * 10L; } }
			public long MaxGold { get { return Blind * 200L; } }
			public int[] JackpotBuy { get { return new[] { Blind, Blind * 2, Blind * 4 }; } }
			public IEnumerable<Account> Everyone { get { return Room.Seats.Where(a => a != null).Concat(Watchers); } }
			public IEnumerable<int> Playing { get { return Enumerable.Range(0, Seats).Where(c => InRound[c] && !Folded[c]); } }
		}

		static string Json(object o)
		{
			return JsonSerializer.Serialize(o, o.GetType(), Options);
		}

		static bool IsBot(Account a)
		{
			return a != null && a.Session == null && a.Id.StartsWith("bot");
		}

		/// <summary>The room of the stake's table (tier 1 to 5).</summary>
		internal static Room TableRoom(int tier)
		{
			return State.GetRoom(GameId, "D" + tier, Seats);
		}

		static Table Of(Session s)
		{
			Room room = s.Account?.Room;
			return room != null && room.GameId == GameId ? room.Game as Table : null;
		}

		static void SendAll(Table t, object msg)
		{
			foreach (Account a in t.Everyone)
			{
				a.Session?.Send(msg);
			}
		}

		static void GameAll(Table t, int sub, object data)
		{
			foreach (Account a in t.Everyone)
			{
				a.Session?.SendGame(GameId, sub, data);
			}
		}

		static object Member(Table t, int chair)
		{
			Account a = t.Room.Seats[chair];
			return new { id = a.Id, name = a.NickName.Length > 0 ? a.NickName : a.Name, icon = a.Icon, chair, jetton = t.Chips[chair] };
		}

		static object RoomBody(Table t, bool result, string errmsg)
		{
			string privatedata = Json(new { minGold = t.MinGold, maxGold = t.MaxGold, blind = t.Blind, jackpotBuy = t.JackpotBuy, jackpotVal = 0, logicSeq = t.LogicSeq });
			return new
			{
				gameid = GameId, result, errmsg, roomid = t.Room.Id, isReconnect = false,
				roomInfo = new { roomid = t.Room.Id, roomtype = Array.IndexOf(Blinds, t.Blind) + 2, maxmember = Seats, fixRoomPrivate = privatedata },
				memberlist = Enumerable.Range(0, Seats).Where(c => t.Room.Seats[c] != null).Select(c => Member(t, c)).ToArray()
			};
		}

		/// <summary>Enters the table of the stake asked for (roomtype 2 to 6) to watch it; a take-in of at least
		/// the table's minimum seats the player at once.</summary>
		[Cmd(RoomEnter)]
		static void OnRoomEnter(Session s, Msg m)
		{
			if (s.Account == null || m.Str("gameid") != GameId)
			{
				return;
			}
			int tier = Math.Clamp(PointGame.RoomType(m.Str("roomid")) ?? m.Int("roomtype") - 1, 1, Blinds.Length);
			Room room = TableRoom(tier);
			Table t = room.Game as Table ?? (Table)(room.Game = new Table { Room = room, Blind = Blinds[tier - 1] });
			Leave(Of(s), s.Account, false);
			s.Account.Room = room;
			s.Account.Seat = -1;
			t.Watchers.Add(s.Account);
			s.Send(new { cmd = RoomEnter, body = RoomBody(t, true, "") });
			long takeIn = m.Long("takeInJetton");
			if (takeIn >= t.MinGold)
			{
				Sit(t, s.Account, Array.IndexOf(room.Seats, null), takeIn);
			}
		}

		/// <summary>A client out of step with the table asks for it again: the room as entering it gives it.</summary>
		[Cmd(Cmds.RevertGame)]
		static void OnRevertGame(Session s, Msg m)
		{
			Table t = Of(s);
			if (t != null)
			{
				s.Send(new { cmd = RoomEnter, body = RoomBody(t, true, "") });
			}
		}

		[Cmd(SitDown)]
		static void OnSitDown(Session s, Msg m)
		{
			Table t = Of(s);
			if (t != null)
			{
				Sit(t, s.Account, m.Int("chair"), m.Long("takeInJetton"));
			}
		}

		/// <summary>Seats a watcher with take-in chips of his coins (which hold the chips at the table): the chair
		/// must be free, the take-in within the table's limits and his coins.</summary>
		static void Sit(Table t, Account a, int chair, long takeIn)
		{
			string error = a.Seat >= 0 ? "You are seated already"
				: chair < 0 || chair >= Seats || t.Room.Seats[chair] != null ? "The seat is taken"
				: takeIn < t.MinGold || takeIn > t.MaxGold ? "Take between " + t.MinGold + " and " + t.MaxGold
				: takeIn > a.Coin ? "Not enough coins" : null;
			if (error != null)
			{
				a.Session?.Send(new { cmd = SitDown, body = new { result = false, errmsg = error, chair, jetton = a.Coin } });
				return;
			}
			t.Watchers.Remove(a);
			State.SitDown(a, t.Room, chair);
			t.Chips[chair] = takeIn;
			SendAll(t, new { cmd = SitDown, body = new { result = true, errmsg = "", chair, member = Member(t, chair), jetton = a.Coin, logicSeq = t.LogicSeq } });
			if (!IsBot(a))
			{
				for (int i = 0; i < Bots && t.Room.Seats.Count(x => x != null) < Seats; i++)
				{
					Account bot = new Account { Id = "bot" + (i + 1) + t.Room.Id, Name = "Bot " + (i + 1), NickName = "Bot " + (i + 1), Icon = (i + 3).ToString(), Coin = t.MaxGold };
					if (!t.Room.Seats.Any(x => x != null && x.Id == bot.Id))
					{
						Sit(t, bot, Array.IndexOf(t.Room.Seats, null), t.MaxGold);
					}
				}
				ScheduleRound(t, FirstRoundDelay);
			}
		}

		[Cmd(StandUp)]
		static void OnStandUp(Session s, Msg m)
		{
			Table t = Of(s);
			if (t != null && s.Account.Seat >= 0)
			{
				Stand(t, s.Account, true);
			}
		}

		/// <summary>Leaves the seat: a hand still played is folded, and a table left to its own players stops.</summary>
		static void Stand(Table t, Account a, bool watch)
		{
			int chair = a.Seat;
			if (t.Running && t.InRound[chair] && !t.Folded[chair] && t.Turn == chair)
			{
				Act(t, chair, Fold, 0);
			}
			else if (t.Running && t.InRound[chair] && !t.Folded[chair])
			{
				t.Folded[chair] = true;
				if (t.Turn >= 0 && t.Playing.Count() < 2)
				{
					Settle(t);
				}
			}
			t.InRound[chair] = false;
			t.Chips[chair] = 0;
			State.StandUp(a);
			if (watch)
			{
				a.Room = t.Room;
				t.Watchers.Add(a);
			}
			SendAll(t, new { cmd = StandUp, body = new { result = true, errmsg = "", chair, jetton = a.Coin, reason = "", logicSeq = t.LogicSeq } });
			if (!watch)
			{
				a.Session?.Send(new { cmd = StandUp, body = new { result = true, errmsg = "", chair, jetton = a.Coin, reason = "", logicSeq = t.LogicSeq } });
			}
			if (t.Room.Seats.All(x => x == null || IsBot(x)))
			{
				foreach (Account bot in t.Room.Seats.Where(IsBot).ToList())
				{
					t.InRound[bot.Seat] = false;
					t.Chips[bot.Seat] = 0;
					State.StandUp(bot);
				}
				t.Running = false;
				t.Version++;
			}
		}

		static void Leave(Table t, Account a, bool reply)
		{
			if (t == null)
			{
				return;
			}
			if (a.Seat >= 0)
			{
				Stand(t, a, false);
			}
			t.Watchers.Remove(a);
			a.Room = null;
			if (reply)
			{
				a.Session?.Send(new { cmd = BackLobby, body = new { result = true, errmsg = "", chair = -1, jetton = a.Coin } });
			}
		}

		[Cmd(BackLobby)]
		static void OnBackLobby(Session s, Msg m)
		{
			Leave(Of(s), s.Account, true);
		}

		/// <summary>A chat line or emoticon goes to everyone at the table, with the chair of its sender.</summary>
		[Cmd(Chat)]
		static void OnChat(Session s, Msg m)
		{
			Table t = Of(s);
			string content = m.Str("content");
			if (t != null && !string.IsNullOrEmpty(content))
			{
				SendAll(t, new { cmd = Chat, body = new { chair = s.Account.Seat, isEmoji = m.Bool("isEmoji"), content } });
			}
		}

		/// <summary>Buys a jackpot stake (one of the table's three, or 0 for none), paid from the coins as each round
		/// the player plays is settled; a special hand wins the jackpot.</summary>
		[Game(GameId, SubBuyJackpot)]
		static void OnBuyJackpot(Session s, Msg m)
		{
			Table t = Of(s);
			if (t == null)
			{
				return;
			}
			int stake = m.Int("jackpotVal");
			bool ok = (stake == 0 || t.JackpotBuy.Contains(stake)) && s.Account.Coin >= stake;
			if (ok)
			{
				t.JackpotStake[s.Account.Id] = stake;
			}
			s.SendGame(GameId, SubBuyJackpot, new { result = ok, jackpotVal = ok ? stake : t.JackpotStake.GetValueOrDefault(s.Account.Id) });
		}

		/// <summary>A seated player adds chips of his coins, up to the table's take-in maximum; more than that,
		/// or than his coins off the table, adds nothing (the take-coin page offers no more).</summary>
		[Game(GameId, SubAddChips)]
		static void OnAddChips(Session s, Msg m)
		{
			Table t = Of(s);
			Account a = s.Account;
			long add = m.Long("addToJetton");
			if (t == null || a.Seat < 0 || add <= 0 || t.Chips[a.Seat] + add > t.MaxGold || t.Chips[a.Seat] + add > a.Coin)
			{
				return;
			}
			t.Chips[a.Seat] += add;
			GameAll(t, SubAddChips, new { iCharId = a.Seat, addToJetton = t.Chips[a.Seat], allPacketJetton = a.Coin });
		}

		[Game(GameId, SubHistory)]
		static void OnHistory(Session s, Msg m)
		{
			Table t = Of(s);
			if (t != null)
			{
				s.SendGame(GameId, SubHistory, t.LastRound);
			}
		}

		/// <summary>The player turns his fourth tile over for the table to see.</summary>
		[Game(GameId, SubShowLastCard)]
		static void OnShowLastCard(Session s, Msg m)
		{
			Table t = Of(s);
			int chair = s.Account.Seat;
			if (t != null && chair >= 0 && t.InRound[chair] && t.Hands[chair].Count == 4 && !t.Shown[chair])
			{
				t.Shown[chair] = true;
				GameAll(t, SubShowLastCard, new { iCharId = chair, card = t.Hands[chair][3] });
			}
		}

		[Game(GameId, SubSendBet)]
		static void OnSendBet(Session s, Msg m)
		{
			Table t = Of(s);
			if (t != null && t.Running && s.Account.Seat == t.Turn)
			{
				Act(t, t.Turn, m.Int("betType"), m.Long("betCount"));
			}
		}

		#region The round
		static void ScheduleRound(Table t, double delay)
		{
			if (t.Running)
			{
				return;
			}
			t.Running = true;
			int version = ++t.Version;
			Server.After(delay, () =>
			{
				if (t.Version == version)
				{
					StartRound(t);
				}
			});
		}

		/// <summary>Seats with the blind are dealt in; the players of the server's own get their chips back
		/// first. Fewer than two, or no player of the client's own, and the table waits.</summary>
		static void StartRound(Table t)
		{
			for (int c = 0; c < Seats; c++)
			{
				if (IsBot(t.Room.Seats[c]) && t.Chips[c] < t.MinGold)
				{
					t.Chips[c] = t.MaxGold;
				}
				t.InRound[c] = t.Room.Seats[c] != null && t.Chips[c] >= t.Blind;
				t.Folded[c] = t.Shown[c] = false;
				t.TurnBet[c] = t.TotalBet[c] = 0;
				t.Hands[c] = new List<int>();
			}
			if (t.InRound.Count(x => x) < 2 || t.Room.Seats.All(x => x == null || IsBot(x)))
			{
				t.Running = false;
				return;
			}
			t.GameNum++;
			t.LogicSeq++;
			t.Dealer = NextChair(t, t.Dealer, c => t.InRound[c]);
			List<int> tiles = NewTiles();
			foreach (int c in t.Playing)
			{
				t.Chips[c] -= t.Blind;
				t.TotalBet[c] = t.Blind;
				State.ChangeCoin(t.Room.Seats[c], -t.Blind);
			}
			GameAll(t, SubGameStart, new
			{
				logicSeq = t.LogicSeq, gameNum = t.GameNum, dealer = t.Dealer, blind = t.Blind,
				players = t.Playing.Select(c => new { iCharId = c, totalJetton = t.Chips[c] }).ToArray()
			});
			for (int round = 0; round < 4; round++)
			{
				foreach (int c in t.Playing)
				{
					t.Hands[c].Add(tiles[0]);
					tiles.RemoveAt(0);
				}
			}
			foreach (int c in t.Playing)
			{
				t.Hands[c] = Arrange(t.Hands[c]);
			}
			Deal(t, 3);
			StartBetting(t, 1);
		}

		static List<int> NewTiles()
		{
			List<int> all = new List<int>();
			for (int a = 0; a <= 6; a++)
			{
				for (int b = a; b <= 6; b++)
				{
					all.Add(a * 10 + b);
				}
			}
			List<int> tiles = all.OrderBy(x => Rng.Next()).ToList();
			if (StackedTiles != null)
			{
				tiles = StackedTiles.Concat(tiles.Except(StackedTiles)).ToList();
				StackedTiles = null;
			}
			return tiles;
		}

		/// <summary>Sends each player in the round his first count tiles, face down to the others.</summary>
		static void Deal(Table t, int count)
		{
			int[] chairs = t.Playing.ToArray();
			foreach (Account a in t.Everyone.Where(x => x.Session != null))
			{
				int[] hand = a.Seat >= 0 && chairs.Contains(a.Seat) ? t.Hands[a.Seat].Take(count).ToArray() : new int[count];
				a.Session.SendGame(GameId, SubSendCard, new { logicSeq = t.LogicSeq, handCards = hand, chairs });
			}
		}

		static void StartBetting(Table t, int stage)
		{
			t.Stage = stage;
			t.Acted = new HashSet<int>();
			for (int c = 0; c < Seats; c++)
			{
				t.TurnBet[c] = 0;
			}
			t.Turn = t.Dealer;
			NextTurn(t);
		}

		static int NextChair(Table t, int from, Func<int, bool> ok)
		{
			for (int i = 1; i <= Seats; i++)
			{
				int c = ((from < 0 ? -1 : from) + i) % Seats;
				if (ok(c))
				{
					return c;
				}
			}
			return -1;
		}

		/// <summary>Gives the turn to the next player who still owes an action; with none, the betting round
		/// ends: the fourth tile, or the result.</summary>
		static void NextTurn(Table t)
		{
			long max = t.TurnBet.Max();
			if (t.Playing.Count() < 2)
			{
				Settle(t);
				return;
			}
			int next = NextChair(t, t.Turn, c => t.InRound[c] && !t.Folded[c] && t.Chips[c] > 0 && (!t.Acted.Contains(c) || t.TurnBet[c] < max));
			if (next < 0)
			{
				if (t.Stage == 1)
				{
					Deal(t, 4);
					StartBetting(t, 2);
				}
				else
				{
					Settle(t);
				}
				return;
			}
			t.Turn = next;
			long call = Math.Min(max - t.TurnBet[next], t.Chips[next]);
			long pot = t.Pot;
			GameAll(t, SubNoticeBet, new
			{
				logicSeq = t.LogicSeq, iCharId = next, remaindSec = TurnSeconds, iMyJetton = t.Chips[next] + t.TurnBet[next], iTurnJetton = t.TurnBet[next],
				iCurTurnMaxJetton = max, iRaiseLeast = (long)t.Blind, iAllInMost = t.Chips[next] + t.TurnBet[next], iAllInVal = call >= t.Chips[next] ? t.Chips[next] : 0,
				iPot = pot, callValue = call, bShowCheck = call == 0, bShowBet = max == 0,
				bCanPot1 = pot <= t.Chips[next], bCanPot3 = pot * 3 <= t.Chips[next], bCanPot5 = pot * 5 <= t.Chips[next]
			});
			int version = ++t.Version;
			bool bot = IsBot(t.Room.Seats[next]);
			Server.After(bot ? BotDelay : TurnSeconds, () =>
			{
				if (t.Version == version && t.Turn == next && t.Running)
				{
					// a player of the server's own checks or calls; a player out of time checks or folds
					Act(t, next, call == 0 ? Check : bot ? Call : Fold, call);
				}
			});
		}

		/// <summary>One action of the player whose turn it is, refused when the rules do not allow it: a check
		/// with chips to call, a bet or raise short of the least raise (unless it is all his chips), more chips
		/// than he has.</summary>
		static void Act(Table t, int chair, int type, long count)
		{
			long call = Math.Min(t.TurnBet.Max() - t.TurnBet[chair], t.Chips[chair]);
			long add = type == Fold || type == Check ? 0 : type == Call ? call : count;
			bool ok = type == Fold || (type == Check && call == 0) || (type == Call && call > 0)
				|| ((type == Bet || type == Raise || type == AllIn) && add > 0 && add <= t.Chips[chair]
					&& (add == t.Chips[chair] || t.TurnBet[chair] + add >= t.TurnBet.Max() + t.Blind));
			if (!ok)
			{
				return;
			}
			t.Version++;
			if (type == Fold)
			{
				t.Folded[chair] = true;
			}
			if (t.TurnBet[chair] + add > t.TurnBet.Max())
			{
				t.Acted.Clear();
			}
			t.Acted.Add(chair);
			t.Chips[chair] -= add;
			t.TurnBet[chair] += add;
			t.TotalBet[chair] += add;
			State.ChangeCoin(t.Room.Seats[chair], -add);
			GameAll(t, SubSendBet, new
			{
				logicSeq = t.LogicSeq, iCharId = chair, betType = t.Chips[chair] == 0 && type != Fold ? AllIn : type, betCount = add,
				totalJetton = t.Chips[chair], allPacketJetton = t.Room.Seats[chair].Coin
			});
			NextTurn(t);
		}
		#endregion

		#region The result
		/// <summary>The hand's kind (as the client's CardTypeJudgeLogic judges four tiles: 5 six god, 4 twin
		/// series, 2 big series, 3 small series, else 1) and its rank among hands.</summary>
		public static int CardType(List<int> hand)
		{
			if (hand.Count < 4)
			{
				return 1;
			}
			int sum = hand.Sum(Pips);
			return hand.All(x => Pips(x) == 6) ? 5 : hand.All(x => x / 10 % 10 == x % 10) ? 4 : sum >= 39 ? 2 : sum <= 9 ? 3 : 1;
		}

		static int Pips(int tile)
		{
			return tile / 10 % 10 + tile % 10;
		}

		/// <summary>The best split of a hand into two pairs, the stronger pair first: each pair counts its pips
		/// modulo ten, the higher pair first, then the lower (9 and 9 is qiuqiu).</summary>
		public static List<int> Arrange(List<int> hand)
		{
			int[][] splits = { new[] { 0, 1, 2, 3 }, new[] { 0, 2, 1, 3 }, new[] { 0, 3, 1, 2 } };
			return splits.Select(p => p.Select(i => hand[i]).ToList()).Select(h =>
			{
				int a = (Pips(h[0]) + Pips(h[1])) % 10, b = (Pips(h[2]) + Pips(h[3])) % 10;
				return a >= b ? h : new List<int> { h[2], h[3], h[0], h[1] };
			}).OrderByDescending(Score).First();
		}

		/// <summary>Six god over twin series over big series over small series over the pairs' points.</summary>
		public static int Score(List<int> hand)
		{
			int[] kindRank = { 0, 0, 3, 2, 4, 5 };
			int a = (Pips(hand[0]) + Pips(hand[1])) % 10, b = (Pips(hand[2]) + Pips(hand[3])) % 10;
			return kindRank[CardType(hand)] * 100 + Math.Max(a, b) * 10 + Math.Min(a, b);
		}

		/// <summary>The best hand takes the pot (shared on a tie); from each player it wins no more than it put in
		/// itself, the rest goes back. Each round's jackpot stakes go into the jackpot; a stake with a special hand
		/// wins stake times 10 (series), 20 (twin series) or 50 (six god) from it (at most all of it), to the coins.</summary>
		static void Settle(Table t)
		{
			t.Version++;
			t.Turn = -1;
			int[] players = t.Playing.ToArray();
			int best = players.Max(c => Score(t.Hands[c]));
			int[] winners = players.Where(c => Score(t.Hands[c]) == best).ToArray();
			long[] before = t.TotalBet.ToArray();
			long[] chips = t.Chips.ToArray();
			long[] won = new long[Seats];
			long cap = winners.Max(c => t.TotalBet[c]);
			for (int c = 0; c < Seats; c++)
			{
				long take = Math.Min(t.TotalBet[c], cap);
				t.Chips[c] += t.TotalBet[c] - take;
				for (int i = 0; i < winners.Length; i++)
				{
					won[winners[i]] += take / winners.Length + (i == 0 ? take % winners.Length : 0);
				}
			}
			foreach (int c in winners)
			{
				t.Chips[c] += won[c];
			}
			List<object> jackpots = new List<object>();
			foreach (int c in Enumerable.Range(0, Seats).Where(c => t.InRound[c]))
			{
				State.ChangeCoin(t.Room.Seats[c], t.Chips[c] - chips[c]);
				int kind = CardType(t.Hands[c]);
				int stake = t.JackpotStake.GetValueOrDefault(t.Room.Seats[c].Id);
				if (stake > 0 && !State.ChangeCoin(t.Room.Seats[c], -stake))
				{
					stake = t.JackpotStake[t.Room.Seats[c].Id] = 0;
				}
				PointGame.Jackpot += stake;
				if (kind > 1 && stake > 0 && !t.Folded[c])
				{
					long win = Math.Min(stake * (kind == 5 ? 50L : kind == 4 ? 20L : 10L), PointGame.Jackpot);
					PointGame.Jackpot -= win;
					PointGame.JackpotWinner = t.Room.Seats[c].NickName.Length > 0 ? t.Room.Seats[c].NickName : t.Room.Seats[c].Name;
					State.ChangeCoin(t.Room.Seats[c], win);
					// the lobby's list: 1 six god, 2 twin series, 3 big series, 4 small series; the hall's room number
					LobbyPages.AddJackpotWin(GameId, new[] { 0, 0, 3, 4, 2, 1 }[kind], t.Room.Seats[c], (Array.IndexOf(Blinds, t.Blind) + 2) * 100 + 1, win);
					jackpots.Add(new { CharId = c, winJetton = win });
				}
			}
			int[] inRound = Enumerable.Range(0, Seats).Where(c => t.InRound[c]).ToArray();
			object Cmp(int c) => new
			{
				CharId = c, cardType = CardType(t.Hands[c]), holeCards = t.Hands[c].ToArray(), cardList = winners.Contains(c) ? t.Hands[c].ToArray() : new int[0],
				directOver = !t.Folded[c], winJetton = won[c] - before[c], totalJetton = t.Chips[c]
			};
			GameAll(t, SubCompCards, new
			{
				logicSeq = t.LogicSeq,
				GameResult = new[] { new { potJetton = before.Sum(), winNoticeType = 1, ShowKeyCard = t.Hands[winners[0]].ToArray(), CmpPlayerList = winners.Select(Cmp).ToArray() } },
				AllPlayerCmpRes = inRound.Select(Cmp).ToArray(),
				AllJackpotWinRes = jackpots.ToArray()
			});
			t.LastRound = new
			{
				gameNum = t.GameNum, dealer = t.Dealer,
				members = inRound.Select(c => new
				{
					iChairId = c, name = t.Room.Seats[c].NickName, icon = t.Room.Seats[c].Icon, bIsSet = true, bIsPlay = !t.Folded[c],
					betState = t.Folded[c] ? 1 : 0, feeJetton = 0L, winJetton = won[c] - before[c], handCards = t.Hands[c].ToArray()
				}).ToArray()
			};
			t.Running = false;
			ScheduleRound(t, NextRoundDelay);
		}
		#endregion
	}
}
