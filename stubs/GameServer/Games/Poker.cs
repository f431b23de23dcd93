// Stand-in for the game's server: the poker tables, Texas Hold'em (game "4") and seven-card poker
// (game "6"). Cards are suit * 16 + rank (suits diamond, heart, club, spade; rank 1 the ace to 13).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;

namespace GameServer
{
	public static class Poker
	{
		public const string Texas = "4";
		public const string Seven = "6";
		public const int RoomEnter = 28, SitDown = 29, StandUp = 30, BackLobby = 32, Chat = 33, LobbyWord = 93, History = 94;
		const int SubRoomList = 20;

		public static Random Rng = new Random();

		/// <summary>For a test: the next deck dealt, top card first, instead of a shuffled one.</summary>
		public static int[] StackedDeck;

		static readonly JsonSerializerOptions Options = new JsonSerializerOptions { IncludeFields = true };

		internal static List<int> NewDeck()
		{
			List<int> deck = new List<int>();
			if (StackedDeck != null)
			{
				deck.AddRange(StackedDeck);
				StackedDeck = null;
				return deck;
			}
			for (int suit = 0; suit < 4; suit++)
			{
				for (int rank = 1; rank <= 13; rank++)
				{
					deck.Add(suit * 16 + rank);
				}
			}
			return deck.OrderBy(c => Rng.Next()).ToList();
		}

		internal static int Deal(List<int> deck)
		{
			int card = deck[0];
			deck.RemoveAt(0);
			return card;
		}

		internal static string Json(object o)
		{
			return JsonSerializer.Serialize(o, o.GetType(), Options);
		}

		/// <summary>Takes the player out of the poker table he is at, as leaving it does, before he enters another.</summary>
		internal static void LeaveRooms(Session s)
		{
			TexasTable.Of(s)?.Leave(null, s.Account);
			SevenTable.Of(s)?.Leave(null, s.Account);
			State.StandUp(s.Account);
		}

		/// <summary>The room the account is in (seated or watching) when it is a room of game.</summary>
		internal static Room RoomOf(Session s, string game)
		{
			Room room = s.Account?.Room;
			return room != null && room.GameId == game ? room : null;
		}

		[Cmd(RoomEnter)]
		static void OnRoomEnter(Session s, Msg m)
		{
			if (s.Account == null)
			{
				return;
			}
			if (m.Str("gameid") == Texas)
			{
				TexasTable.Enter(s, m);
			}
			else if (m.Str("gameid") == Seven)
			{
				SevenTable.Enter(s, m);
			}
		}

		[Game(Texas, SubRoomList)]
		static void OnTexasRoomList(Session s, Msg m)
		{
			TexasTable.RoomList(s, m.Int("roomType"));
		}

		[Game(Seven, SubRoomList)]
		static void OnSevenRoomList(Session s, Msg m)
		{
			SevenTable.RoomList(s, m.Int("roomType"));
		}

		/// <summary>The seven-card lobby's word: a notice when the player's coins buy no chips.</summary>
		[Cmd(LobbyWord)]
		static void OnLobbyWord(Session s, Msg m)
		{
			string word = s.Account != null && s.Account.Coin < SevenTable.CoinToCash ? "Not enough coins to buy chips" : "";
			s.Send(new { cmd = LobbyWord, body = new { word } });
		}

		[Cmd(SitDown)]
		static void OnSitDown(Session s, Msg m)
		{
			TexasTable.Of(s)?.SitDown(s, m.Int("chair"), m.Long("takeInJetton"));
		}

		[Cmd(StandUp)]
		static void OnStandUp(Session s, Msg m)
		{
			TexasTable.Of(s)?.StandUp(s.Account);
		}

		[Cmd(BackLobby)]
		static void OnBackLobby(Session s, Msg m)
		{
			TexasTable.Of(s)?.Leave(s);
			SevenTable.Of(s)?.Leave(s);
		}

		/// <summary>A chat line goes to everyone at the table, with the chair of its sender (-1 a watcher).</summary>
		[Cmd(Chat)]
		static void OnChat(Session s, Msg m)
		{
			TexasTable table = TexasTable.Of(s);
			string content = m.Str("content");
			if (table == null || string.IsNullOrEmpty(content))
			{
				return;
			}
			table.SendAll(new { cmd = Chat, body = new { chair = s.Account.Seat, isEmoji = m.Bool("isEmoji"), content } });
		}

		[Game(Texas, TexasTable.SubSendBet)]
		static void OnTexasBet(Session s, Msg m)
		{
			TexasTable.Of(s)?.Act(s.Account, m.Int("betType"), m.Long("betCount"));
		}

		[Game(Texas, TexasTable.SubBuyJackpot)]
		static void OnTexasBuyJackpot(Session s, Msg m)
		{
			TexasTable.Of(s)?.BuyJackpot(s, m.Int("jackpotVal"));
		}

		[Game(Seven, 1)]
		static void OnSevenCallIn(Session s, Msg m)
		{
			SevenTable.Of(s)?.CallIn(s, m.Int("callCoinCount"));
		}

		[Game(Seven, 2)]
		static void OnSevenCallOut(Session s, Msg m)
		{
			SevenTable.Of(s)?.CallOut(s, m.Int("callCoinCount"));
		}

		[Game(Seven, 3)]
		static void OnSevenSetFull(Session s, Msg m)
		{
			SevenTable.Of(s)?.SetFull(s, m.Int("card"));
		}

		[Game(Seven, 4)]
		static void OnSevenBet(Session s, Msg m)
		{
			SevenTable.Of(s)?.Bet(s, m.Int("betType"));
		}

		/// <summary>Save (8) and stop (14) end the counting of a win: the next round starts at once.</summary>
		[Game(Seven, 8)]
		[Game(Seven, 14)]
		static void OnSevenSave(Session s, Msg m)
		{
			SevenTable.Of(s)?.NextRound(s.Account);
		}

		[Game(Seven, 15)]
		static void OnSevenBalance(Session s, Msg m)
		{
			SevenTable.Of(s)?.Send(s, 15, new { logicSeq = SevenTable.Of(s).LogicSeq, allPacketJetton = s.Account.Coin });
		}

		[Cmd(History)]
		static void OnHistory(Session s, Msg m)
		{
			s.Send(new { cmd = History, body = new { hisList = SevenTable.Get(m.Str("roomid")).History.ToArray() } });
		}
	}

	/// <summary>The value of a poker hand: its kind (1 high card, 2 a pair, 3 two pairs, 4 three of a kind,
	/// 5 straight, 6 flush, 7 full house, 8 four of a kind, 9 straight flush, 10 royal flush), the ranks that
	/// break a tie, and the five cards.</summary>
	public sealed class HandValue : IComparable<HandValue>
	{
		public int Kind;
		public int[] TieBreak;
		public int[] Cards;

		public int CompareTo(HandValue other)
		{
			if (Kind != other.Kind)
			{
				return Kind.CompareTo(other.Kind);
			}
			for (int i = 0; i < TieBreak.Length && i < other.TieBreak.Length; i++)
			{
				if (TieBreak[i] != other.TieBreak[i])
				{
					return TieBreak[i].CompareTo(other.TieBreak[i]);
				}
			}
			return 0;
		}

		/// <summary>The best five of the cards.</summary>
		public static HandValue Best(IList<int> cards)
		{
			HandValue best = null;
			int n = cards.Count;
			for (int a = 0; a < n; a++)
			for (int b = a + 1; b < n; b++)
			for (int c = b + 1; c < n; c++)
			for (int d = c + 1; d < n; d++)
			for (int e = d + 1; e < n; e++)
			{
				HandValue v = Five(new[] { cards[a], cards[b], cards[c], cards[d], cards[e] });
				if (best == null || v.CompareTo(best) > 0)
				{
					best = v;
				}
			}
			return best;
		}

		static HandValue Five(int[] cards)
		{
			int[] ranks = cards.Select(c => c % 16 == 1 ? 14 : c % 16).OrderByDescending(r => r).ToArray();
			bool flush = cards.All(c => c / 16 == cards[0] / 16);
			int high = ranks.Distinct().Count() == 5 && ranks[0] - ranks[4] == 4 ? ranks[0]
				: ranks.SequenceEqual(new[] { 14, 5, 4, 3, 2 }) ? 5 : 0;
			var groups = ranks.GroupBy(r => r).OrderByDescending(g => g.Count()).ThenByDescending(g => g.Key).ToArray();
			int[] byGroup = groups.Select(g => g.Key).ToArray();
			int kind = high > 0 && flush ? (high == 14 ? 10 : 9)
				: groups[0].Count() == 4 ? 8
				: groups[0].Count() == 3 && groups[1].Count() == 2 ? 7
				: flush ? 6
				: high > 0 ? 5
				: groups[0].Count() == 3 ? 4
				: groups[0].Count() == 2 && groups[1].Count() == 2 ? 3
				: groups[0].Count() == 2 ? 2 : 1;
			return new HandValue { Kind = kind, TieBreak = high > 0 ? new[] { high } : byGroup, Cards = cards };
		}
	}

	/// <summary>A Texas Hold'em table: seats with chip stacks, players of the server's own who check or call,
	/// blinds, four betting rounds, side pots, the showdown and the table jackpot.</summary>
	public sealed class TexasTable
	{
		public const int SubGameStart = 1, SubSendBet = 2, SubNoticeBet = 3, SubPublicCards = 4, SubCompCards = 5, SubBuyJackpot = 6;
		const int Fold = 1, Check = 2, AllIn = 3, Call = 4, BetUp = 5, SmallBlind = 6, BigBlind = 7, Raise = 8;
		const int Seats = 6, TurnSeconds = 15;
		static readonly int[] JackpotBuys = { 50, 100, 200 };
		static readonly Dictionary<string, TexasTable> Tables = new Dictionary<string, TexasTable>();

		public readonly Room Room;
		public readonly int RoomType;
		public readonly long SmallBlindChips, BigBlindChips;
		public readonly long[] Stack = new long[Seats];
		readonly List<Account> watchers = new List<Account>();
		readonly Dictionary<Account, int> jackpotBuy = new Dictionary<Account, int>();

		// the hand
		public bool Running;
		int handNo, dealer = -1, turn = -1, turnToken;
		long highBet, minRaise;
		List<int> deck;
		readonly List<int> board = new List<int>();
		readonly int[][] hole = new int[Seats][];
		readonly long[] roundBet = new long[Seats], put = new long[Seats];
		readonly bool[] inHand = new bool[Seats], folded = new bool[Seats], acted = new bool[Seats];

		TexasTable(string id, int roomType)
		{
			Room = State.GetRoom(Poker.Texas, id, Seats);
			RoomType = roomType;
			SmallBlindChips = roomType == 2 ? 10 : roomType == 3 ? 50 : 100;
			BigBlindChips = SmallBlindChips * 2;
		}

		public long MinGold { get { return BigBlindChips * 20; } }
		public long MaxGold { get { return BigBlindChips * 100; } }

		/// <summary>Six tables, two of each stake: rooms 1-2 type 2, 3-4 type 3, 5-6 type 4.</summary>
		static IEnumerable<TexasTable> All()
		{
			for (int id = 1; id <= 6; id++)
			{
				if (!Tables.ContainsKey(id.ToString()))
				{
					Tables[id.ToString()] = new TexasTable(id.ToString(), 2 + (id - 1) / 2);
				}
			}
			return Tables.Values.OrderBy(t => int.Parse(t.Room.Id));
		}

		public static TexasTable Of(Session s)
		{
			Room room = Poker.RoomOf(s, Poker.Texas);
			return room == null ? null : All().First(t => t.Room == room);
		}

		static bool IsBot(Account a)
		{
			return a != null && a.Session == null && State.FindAccount(a.Name) == null;
		}

		public static void RoomList(Session s, int roomType)
		{
			var list = All().Where(t => t.RoomType == roomType).Select(t => new
			{
				roomId = t.Room.Id, roomType = t.RoomType, maxUserCount = t.Room.Seats.Count(a => a != null), maxUserNum = Seats,
				baseCoin = t.SmallBlindChips, addTime = t.BigBlindChips, minCoin = t.MinGold, maxCoin = t.MaxGold, isQuickCashGame = false
			}).ToArray();
			s.SendGame(Poker.Texas, 20, new { roomType, roomList = list });
		}

		/// <summary>The fullest table of the stake that has a free seat (the quick seat's too), or null.</summary>
		public static TexasTable Free(int roomType)
		{
			return All().Where(t => t.RoomType == roomType && t.Room.Seats.Contains(null)).OrderByDescending(t => t.Room.Seats.Count(a => a != null)).FirstOrDefault();
		}

		/// <summary>Enters a table to watch it; an empty room id takes the fullest table of the stake that has a
		/// free seat. A player seated at the table comes back to his seat.</summary>
		public static void Enter(Session s, Msg m)
		{
			string roomId = m.Str("roomid");
			TexasTable table = string.IsNullOrEmpty(roomId) ? Free(Math.Max(2, m.Int("roomtype"))) : All().FirstOrDefault(t => t.Room.Id == roomId);
			Account a = s.Account;
			if (table == null)
			{
				s.Send(new { cmd = Poker.RoomEnter, body = new { result = false, errmsg = "No table is free", gameid = Poker.Texas } });
				return;
			}
			bool back = a.Room == table.Room;
			if (!back)
			{
				Poker.LeaveRooms(s);
				a.Room = table.Room;
				table.watchers.Add(a);
			}
			s.Send(new { cmd = Poker.RoomEnter, body = table.EnterBody(back) });
		}

		object EnterBody(bool isReconnect)
		{
			var info = new
			{
				smallBlind = SmallBlindChips, bigBlind = BigBlindChips, minGold = MinGold, maxGold = MaxGold, buyJackpot = JackpotBuys,
				jackpotVal = 0, royalFlushTimes = 100, straightFlushTimes = 50, fourKindTimes = 20, fullHouseTimes = 5
			};
			return new
			{
				result = true, errmsg = "", gameid = Poker.Texas, roomid = Room.Id, isReconnect,
				roomInfo = new { roomid = Room.Id, roomtype = RoomType, maxmember = Seats, fixRoomPrivate = Poker.Json(info) },
				memberlist = Enumerable.Range(0, Seats).Where(i => Room.Seats[i] != null).Select(Member).ToArray()
			};
		}

		object Member(int chair)
		{
			Account a = Room.Seats[chair];
			return new { id = a.Id, name = a.NickName, icon = a.Icon, chair, jetton = Stack[chair] };
		}

		IEnumerable<Session> Sessions
		{
			get { return Room.Sessions.Concat(watchers.Where(w => w.Session != null).Select(w => w.Session)).Distinct(); }
		}

		public void SendAll(object msg)
		{
			foreach (Session s in Sessions)
			{
				s.Send(msg);
			}
		}

		void SendGameAll(int sub, object data)
		{
			foreach (Session s in Sessions)
			{
				s.SendGame(Poker.Texas, sub, data);
			}
		}

		/// <summary>Sits a watcher down with takeIn chips of his coins (which hold the chips at the table): refused
		/// for a taken seat, a buy-in outside the table's range or past his balance.</summary>
		public void SitDown(Session s, int chair, long takeIn)
		{
			Account a = s.Account;
			string error = a.Seat >= 0 ? "You are seated" : chair < 0 || chair >= Seats || Room.Seats[chair] != null ? "The seat is taken"
				: takeIn < MinGold || takeIn > MaxGold ? "The buy-in is outside the table's range"
				: takeIn > a.Coin ? "Not enough coins" : null;
			if (error != null)
			{
				s.Send(new { cmd = Poker.SitDown, body = new { result = false, errmsg = error, chair } });
				return;
			}
			watchers.Remove(a);
			State.SitDown(a, Room, chair);
			Stack[chair] = takeIn;
			SendAll(new { cmd = Poker.SitDown, body = new { result = true, errmsg = "", chair, member = Member(chair), jetton = a.Coin } });
			for (int i = 0, bots = Room.Seats.Count(IsBot); bots < 2 && i < Seats; i++)
			{
				if (Room.Seats[i] == null)
				{
					Account bot = new Account { Id = "bot" + Room.Id + i, Name = "bot" + Room.Id + i, NickName = "Bot " + (i + 1), Icon = (i % 4).ToString(), Coin = MaxGold };
					State.SitDown(bot, Room, i);
					Stack[i] = MaxGold;
					bots++;
					SendAll(new { cmd = Poker.SitDown, body = new { result = true, errmsg = "", chair = i, member = Member(i), jetton = 0L } });
				}
			}
			StartSoon();
		}

		/// <summary>Stands the player up: a hand he plays is folded.</summary>
		public void StandUp(Account a)
		{
			int chair = a.Seat;
			if (chair < 0 || Room.Seats[chair] != a)
			{
				a.Session?.Send(new { cmd = Poker.StandUp, body = new { result = false, errmsg = "You are not seated", chair } });
				return;
			}
			bool inPlay = Running && turn >= 0 && inHand[chair] && !folded[chair];
			if (inPlay)
			{
				folded[chair] = true;
				Put(chair, 0, Fold);
			}
			Stack[chair] = 0;
			Room.Seats[chair] = null;
			a.Seat = -1;
			watchers.Add(a);
			SendAll(new { cmd = Poker.StandUp, body = new { result = true, errmsg = "", chair, jetton = a.Coin } });
			if (inPlay && (turn == chair || Enumerable.Range(0, Seats).Count(i => inHand[i] && !folded[i]) < 2))
			{
				AfterAction(chair);
			}
			if (!Room.Seats.Any(x => x != null && !IsBot(x)))
			{
				for (int i = 0; i < Seats; i++)
				{
					if (IsBot(Room.Seats[i]))
					{
						StandUp(Room.Seats[i]);
					}
				}
			}
		}

		/// <summary>Leaves the table for the lobby, standing up first; the reply carries the coins held.</summary>
		public void Leave(Session s, Account who = null)
		{
			Account a = s?.Account ?? who;
			if (a.Seat >= 0)
			{
				StandUp(a);
			}
			watchers.Remove(a);
			a.Room = null;
			s?.Send(new { cmd = Poker.BackLobby, body = new { result = true, errmsg = "", jetton = a.Coin } });
		}

		/// <summary>The table jackpot: the stake the player puts in at each hand he is dealt (0 stops it).</summary>
		public void BuyJackpot(Session s, int val)
		{
			bool ok = val == 0 || (JackpotBuys.Contains(val) && s.Account.Coin >= val);
			if (ok)
			{
				jackpotBuy[s.Account] = val;
			}
			s.SendGame(Poker.Texas, SubBuyJackpot, new { result = ok, jackpotVal = val });
		}

		void StartSoon()
		{
			if (!Running)
			{
				Running = true;
				Server.After(1, StartHand);
			}
		}

		int Next(int chair, Func<int, bool> ok)
		{
			for (int i = 1; i <= Seats; i++)
			{
				int c = (chair + i) % Seats;
				if (ok(c))
				{
					return c;
				}
			}
			return -1;
		}

		bool CanAct(int c)
		{
			return inHand[c] && !folded[c] && Stack[c] > 0;
		}

		void StartHand()
		{
			for (int i = 0; i < Seats; i++)
			{
				inHand[i] = Room.Seats[i] != null && Stack[i] > 0;
				folded[i] = acted[i] = false;
				roundBet[i] = put[i] = 0;
				hole[i] = null;
			}
			if (inHand.Count(x => x) < 2)
			{
				Running = false;
				return;
			}
			handNo++;
			deck = Poker.NewDeck();
			board.Clear();
			dealer = Next(dealer, c => inHand[c]);
			for (int i = 0; i < Seats; i++)
			{
				if (inHand[i])
				{
					hole[i] = new[] { Poker.Deal(deck), Poker.Deal(deck) };
					Account a = Room.Seats[i];
					if (jackpotBuy.TryGetValue(a, out int buy) && buy > 0 && !State.ChangeCoin(a, -buy))
					{
						jackpotBuy[a] = 0;
					}
				}
			}
			bool headsUp = inHand.Count(x => x) == 2;
			int sb = headsUp ? dealer : Next(dealer, c => inHand[c]);
			int bb = Next(sb, c => inHand[c]);
			var players = Enumerable.Range(0, Seats).Where(i => inHand[i]).Select(i => new { iCharId = i, jetton = Stack[i] }).ToArray();
			foreach (Session s in Sessions)
			{
				int seat = s.Account.Seat >= 0 && s.Account.Room == Room ? s.Account.Seat : -1;
				s.SendGame(Poker.Texas, SubGameStart, new
				{
					logicSeq = handNo, gameUniqueId = handNo, dealerChair = dealer, smallBlindChair = sb, bigBlindChair = bb, players,
					handCards = seat >= 0 && inHand[seat] ? hole[seat] : new int[0]
				});
			}
			highBet = 0;
			Put(sb, Math.Min(SmallBlindChips, Stack[sb]), SmallBlind);
			Put(bb, Math.Min(BigBlindChips, Stack[bb]), BigBlind);
			highBet = BigBlindChips;
			minRaise = BigBlindChips;
			NextTurn(bb);
		}

		void Put(int chair, long chips, int betType)
		{
			Stack[chair] -= chips;
			roundBet[chair] += chips;
			put[chair] += chips;
			Account a = Room.Seats[chair];
			if (chips > 0)
			{
				State.ChangeCoin(a, -chips);
			}
			SendGameAll(SubSendBet, new
			{
				logicSeq = handNo, iCharId = chair, betType = Stack[chair] == 0 && betType != Fold ? AllIn : betType, betCount = chips,
				turnJetton = roundBet[chair], totalJetton = Stack[chair], allPacketJetton = a.Coin, potJetton = put.Sum()
			});
		}

		/// <summary>A player's action, taken only on his turn and when the rules allow it: a fold, a check when
		/// nothing is owed, a call, a bet or raise of at least the last raise, or all his chips.</summary>
		public void Act(Account a, int betType, long betCount)
		{
			int c = a.Seat;
			if (!Running || c < 0 || c != turn)
			{
				return;
			}
			long owe = Math.Min(highBet - roundBet[c], Stack[c]);
			switch (betType)
			{
				case Fold:
					folded[c] = true;
					Put(c, 0, Fold);
					break;
				case Check when owe == 0:
					Put(c, 0, Check);
					break;
				case Call when owe > 0:
					Put(c, owe, owe == Stack[c] ? AllIn : Call);
					break;
				case AllIn:
					RaiseTo(c, Stack[c]);
					break;
				case BetUp:
				case Raise:
					if (betCount < owe + minRaise || betCount > Stack[c])
					{
						Notice();
						return;
					}
					RaiseTo(c, betCount);
					break;
				default:
					Notice();
					return;
			}
			acted[c] = true;
			AfterAction(c);
		}

		/// <summary>Puts chips in; going past the highest bet by at least the last raise reopens the betting.</summary>
		void RaiseTo(int c, long chips)
		{
			long before = highBet;
			long total = roundBet[c] + chips;
			if (total > highBet)
			{
				if (total - highBet >= minRaise)
				{
					minRaise = total - highBet;
					for (int i = 0; i < Seats; i++)
					{
						acted[i] = false;
					}
				}
				highBet = total;
			}
			Put(c, chips, before == 0 ? BetUp : total > before ? Raise : Call);
		}

		void AfterAction(int c)
		{
			int live = Enumerable.Range(0, Seats).Count(i => inHand[i] && !folded[i]);
			if (live == 1)
			{
				Showdown(false);
				return;
			}
			bool done = Enumerable.Range(0, Seats).Where(CanAct).All(i => acted[i] && roundBet[i] == highBet);
			if (!done)
			{
				NextTurn(c);
				return;
			}
			NextStreet();
		}

		void NextTurn(int from)
		{
			turn = Next(from, i => CanAct(i) && !(acted[i] && roundBet[i] == highBet));
			if (turn < 0)
			{
				NextStreet();
				return;
			}
			Notice();
			int token = ++turnToken;
			Account a = Room.Seats[turn];
			if (IsBot(a))
			{
				Server.After(0.4, () =>
				{
					if (token == turnToken)
					{
						Act(a, roundBet[turn] < highBet ? Call : Check, 0);
					}
				});
			}
			else
			{
				Server.After(TurnSeconds + 5, () =>
				{
					if (token == turnToken)
					{
						Act(a, roundBet[turn] < highBet ? Fold : Check, 0);
					}
				});
			}
		}

		void Notice()
		{
			long owe = Math.Min(highBet - roundBet[turn], Stack[turn]);
			SendGameAll(SubNoticeBet, new
			{
				logicSeq = handNo, iCharId = turn, remaindSec = TurnSeconds, bShowCheck = owe == 0, callValue = owe,
				minRaise = highBet == 0 ? BigBlindChips : minRaise, iAllInVal = Stack[turn]
			});
		}

		/// <summary>The round's bets stay in the pot; the next cards are dealt (3, 1, 1), or the cards are shown
		/// after the river. With at most one player able to bet the rest is dealt at once.</summary>
		void NextStreet()
		{
			turnToken++;
			if (board.Count == 5)
			{
				Showdown(true);
				return;
			}
			int count = board.Count == 0 ? 3 : 1;
			for (int i = 0; i < count; i++)
			{
				board.Add(Poker.Deal(deck));
			}
			for (int i = 0; i < Seats; i++)
			{
				roundBet[i] = 0;
				acted[i] = false;
			}
			highBet = 0;
			minRaise = BigBlindChips;
			SendGameAll(SubPublicCards, new { logicSeq = handNo, cards = board.ToArray(), potJetton = put.Sum() });
			if (Enumerable.Range(0, Seats).Count(CanAct) < 2)
			{
				Server.After(0.5, NextStreet);
				return;
			}
			NextTurn(dealer);
		}

		/// <summary>Settles the pots: each pot, from the smallest contribution up, goes to the best hands of the
		/// players who put that much and did not fold (shared, the odd chips to the first); without a showdown
		/// the last player takes all. A jackpot stake pays its times on a full house or better.</summary>
		void Showdown(bool shown)
		{
			turn = -1;
			turnToken++;
			int[] live = Enumerable.Range(0, Seats).Where(i => inHand[i] && !folded[i]).ToArray();
			Dictionary<int, HandValue> value = live.ToDictionary(i => i, i => shown ? HandValue.Best(hole[i].Concat(board).ToList()) : null);
			long[] win = new long[Seats];
			var pots = new List<object>();
			foreach (long level in put.Where(p => p > 0).Distinct().OrderBy(p => p))
			{
				long prev = put.Where(p => p < level).DefaultIfEmpty(0).Max();
				long pot = put.Sum(p => Math.Min(p, level) - Math.Min(p, prev));
				int[] eligible = live.Where(i => put[i] >= level).ToArray();
				if (eligible.Length == 0)
				{
					eligible = Enumerable.Range(0, Seats).Where(i => put[i] >= level && Room.Seats[i] != null).ToArray();
				}
				if (pot == 0 || eligible.Length == 0)
				{
					continue;
				}
				int[] winners = shown && eligible.All(value.ContainsKey) ? eligible.Where(i => eligible.All(j => value[i].CompareTo(value[j]) >= 0)).ToArray() : eligible;
				for (int w = 0; w < winners.Length; w++)
				{
					win[winners[w]] += pot / winners.Length + (w == 0 ? pot % winners.Length : 0);
				}
				HandValue best = value.TryGetValue(winners[0], out HandValue v) ? v : null;
				pots.Add(new
				{
					potJetton = pot, winNoticeType = shown ? 1 : 0, ShowKeyCard = best?.Cards ?? new int[0],
					CmpPlayerList = winners.Where(value.ContainsKey).Select(i => Cmp(i, value, win, shown)).ToArray()
				});
			}
			for (int i = 0; i < Seats; i++)
			{
				Stack[i] += win[i];
				if (win[i] > 0 && Room.Seats[i] != null)
				{
					State.ChangeCoin(Room.Seats[i], win[i]);
				}
			}
			var jackpots = new List<object>();
			foreach (int i in live.Where(i => shown && value[i].Kind >= 7))
			{
				Account a = Room.Seats[i];
				if (jackpotBuy.TryGetValue(a, out int buy) && buy > 0)
				{
					int times = value[i].Kind == 10 ? 100 : value[i].Kind == 9 ? 50 : value[i].Kind == 8 ? 20 : 5;
					State.ChangeCoin(a, (long)buy * times);
					LobbyPages.AddJackpotWin(Poker.Texas, 11 - value[i].Kind, a, int.Parse(Room.Id), (long)buy * times);
					jackpots.Add(new { CharId = i, cardType = value[i].Kind, jackpotWin = (long)buy * times });
				}
			}
			SendGameAll(SubCompCards, new
			{
				logicSeq = handNo, publicCards = board.ToArray(), GameResult = pots.ToArray(),
				AllPlayerCmpRes = live.Select(i => Cmp(i, value, win, shown)).ToArray(), AllJackpotWinRes = jackpots.ToArray()
			});
			KeepHistory(win, shown);
			Running = false;
			for (int i = 0; i < Seats; i++)
			{
				if (IsBot(Room.Seats[i]) && Stack[i] < BigBlindChips)
				{
					Stack[i] = MaxGold;
				}
			}
			if (Room.Seats.Any(x => x != null && !IsBot(x)))
			{
				Running = true;
				Server.After(8, StartHand);
			}
		}

		/// <summary>Each player dealt in keeps the hand for the history page (cmd 49): the board, the seats with
		/// what they won, his own cards and those shown down.</summary>
		void KeepHistory(long[] win, bool shown)
		{
			foreach (int self in Enumerable.Range(0, Seats).Where(i => inHand[i] && Room.Seats[i] != null && !IsBot(Room.Seats[i])))
			{
				Account a = Room.Seats[self];
				var members = Enumerable.Range(0, Seats).Where(i => Room.Seats[i] != null).Select(i => new
				{
					iChairId = i, name = Room.Seats[i].NickName, icon = Room.Seats[i].Icon, jetton = Stack[i], winJetton = win[i], feeJetton = 0,
					betState = folded[i] ? Fold : 0, bIsSet = true, bIsPlay = inHand[i],
					handCards = inHand[i] && (i == self || shown && !folded[i]) ? hole[i] : new int[0]
				}).ToArray();
				LobbyPages.AddTexasHand(a, Poker.Json(new
				{
					uniqueId = handNo, roomId = int.Parse(Room.Id), roomType = RoomType, mxPlayer = Seats, selfChair = self, Button = dealer,
					smallBlindCount = SmallBlindChips, bigBlindCount = BigBlindChips, JackPot = jackpotBuy.TryGetValue(a, out int buy) ? buy : 0,
					time = DateTimeOffset.UtcNow.ToUnixTimeSeconds(), publicCardList = board.ToArray(), memList = members
				}));
				LobbyPages.AddRound(a, false, "Texas", "PK" + handNo, Room.Id, handNo.ToString(), self, Stack[self] - win[self] + put[self], Stack[self],
					"[0:" + CardText(board) + "," + self + ":" + CardText(hole[self]) + "]");
			}
		}

		/// <summary>Cards as the records write them: rank (A, 2-9, 0 for ten, J, Q, K) and suit letter, '-' between.</summary>
		static string CardText(IEnumerable<int> cards)
		{
			return string.Join("-", cards.Select(c => "A234567890JQK"[c % 16 - 1] + "DHCS".Substring(c / 16, 1)));
		}

		object Cmp(int i, Dictionary<int, HandValue> value, long[] win, bool shown)
		{
			HandValue v = value[i];
			return new
			{
				CharId = i, name = Room.Seats[i].NickName, holeCards = shown ? hole[i] : new int[0], cardList = v?.Cards ?? new int[0],
				cardType = v?.Kind ?? 0, winJetton = win[i], totalJetton = Stack[i]
			};
		}
	}

	/// <summary>A seven-card poker machine: one player at a time bets the room's blind on each of four rounds
	/// (4, then 5, 6 and 7 cards), or folds; the best five of seven pay the total bet times the pay table, and a
	/// full house of the card set with FUL pays more. Chips are bought with coins (CoinToCash coins each).</summary>
	public sealed class SevenTable
	{
		public const int CoinToCash = 100, CallInCoin = 10;
		const int BetType = 5, FoldType = 1, FulTimes = 20;
		// Poker7GameState: idle 0, waitBet_1 1, sendCard_k 2k, waitBet_k 2k-1, compare 10
		const int Idle = 0, WaitBet1 = 1, Compare = 10;
		static readonly int[] WinGet = { 0, 1, 2, 3, 4, 5, 8, 25, 50, 100, 250 };
		static readonly string[] KindName = { "", "A", "2P", "3K", "STR", "FL", "FUL", "4K", "STRf", "5K", "ROYAL" };
		static readonly Dictionary<string, SevenTable> Tables = new Dictionary<string, SevenTable>();

		public readonly Room Room;
		public readonly int RoomType, Blind;
		public readonly List<string> History = new List<string>();
		readonly List<Account> watchers = new List<Account>();
		readonly int[] wins = new int[11];
		public int LogicSeq = 1;
		int uniqueId, status = Idle, fullSet = 1;
		long credit;
		List<int> deck;
		readonly List<int> cards = new List<int>();
		readonly List<int> bets = new List<int>();
		object lastResult;

		SevenTable(string id, int roomType)
		{
			Room = State.GetRoom(Poker.Seven, id, 1);
			RoomType = roomType;
			Blind = roomType == 2 ? 1 : roomType == 3 ? 5 : 10;
		}

		/// <summary>Twelve machines: rooms 1-4 type 2, 5-8 type 3, 9-12 type 4.</summary>
		static IEnumerable<SevenTable> All()
		{
			for (int id = 1; id <= 12; id++)
			{
				Get(id.ToString());
			}
			return Tables.Values.OrderBy(t => int.Parse(t.Room.Id));
		}

		public static SevenTable Get(string id)
		{
			if (!int.TryParse(id, out int n) || n < 1 || n > 12)
			{
				id = "1";
				n = 1;
			}
			if (!Tables.TryGetValue(id, out SevenTable t))
			{
				Tables[id] = t = new SevenTable(id, 2 + (n - 1) / 4);
			}
			return t;
		}

		public static SevenTable Of(Session s)
		{
			Room room = Poker.RoomOf(s, Poker.Seven);
			return room == null ? null : Get(room.Id);
		}

		Account Player { get { return Room.Seats[0]; } }

		public static void RoomList(Session s, int roomType)
		{
			roomType = roomType < 2 ? 2 : roomType;
			var list = All().Where(t => t.RoomType == roomType).Select(t => new
			{
				roomId = int.Parse(t.Room.Id), nowName = t.Player?.NickName ?? "", royal = (long)t.wins[10], k5 = (long)t.wins[9],
				str = (long)t.wins[8], k4 = (long)t.wins[7], hisToday = t.wins.Skip(7).ToArray(), hisYesterday = new int[4]
			}).ToArray();
			s.SendGame(Poker.Seven, 20, new { roomType, roomTypeList = new[] { 2, 3, 4 }, roomList = list, willShowMessage = "" });
		}

		/// <summary>Takes the player to the machine when it is free (or already his), else lets him watch.</summary>
		public static void Enter(Session s, Msg m)
		{
			SevenTable t = string.IsNullOrEmpty(m.Str("roomid")) ? All().FirstOrDefault(x => x.Player == null) : Get(m.Str("roomid"));
			Account a = s.Account;
			bool back = a.Room == t.Room;
			if (!back)
			{
				Poker.LeaveRooms(s);
				if (t.Player == null)
				{
					State.SitDown(a, t.Room, 0);
					t.credit = 0;
					t.status = Idle;
					t.fullSet = 1;
					t.cards.Clear();
					t.bets.Clear();
				}
				else
				{
					a.Room = t.Room;
					t.watchers.Add(a);
				}
			}
			var info = new { blind = t.Blind, coinToCash = CoinToCash, callInCoin = CallInCoin, gameStatus = t.Status() };
			s.Send(new
			{
				cmd = Poker.RoomEnter,
				body = new
				{
					result = true, errmsg = "", gameid = Poker.Seven, roomid = t.Room.Id, isReconnect = back,
					roomInfo = new { roomid = t.Room.Id, roomtype = t.RoomType, maxmember = 1, fixRoomPrivate = Poker.Json(info) },
					memberlist = new object[0]
				}
			});
		}

		object NowPlayer(long winJetton = 0, long fullWin = 0)
		{
			Account a = Player;
			return new
			{
				playerid = a?.Id, playerNickName = a?.NickName ?? "", holeCards = cards.ToArray(), betLists = bets.ToArray(),
				totalJetton = credit, allPacketJetton = a?.Coin ?? 0, fullSet, winJetton, fullWin
			};
		}

		object Status()
		{
			return new
			{
				logicSeq = LogicSeq, gameUniqueId = uniqueId, gameStatus = status, nowPlayer = NowPlayer(), mWinGet = WinGet,
				bBet = WinGet.Skip(1).Select(w => w * Blind).ToArray(), fullSet, gameResult = lastResult
			};
		}

		public void Send(Session s, int sub, object data)
		{
			s?.SendGame(Poker.Seven, sub, data);
		}

		void SendAll(int sub, object data)
		{
			foreach (Session s in Room.Sessions.Concat(watchers.Where(w => w.Session != null).Select(w => w.Session)))
			{
				Send(s, sub, data);
			}
		}

		bool IsPlayer(Session s)
		{
			return s.Account == Player;
		}

		/// <summary>Buys count lots of CallInCoin chips, CoinToCash coins each, refused past the balance or
		/// during a round; a machine that waited for chips starts a round.</summary>
		public void CallIn(Session s, int count)
		{
			long chips = (long)Math.Max(count, 0) * CallInCoin;
			if (IsPlayer(s) && (status == Idle || status == WaitBet1) && chips > 0 && State.ChangeCoin(s.Account, -chips * CoinToCash))
			{
				credit += chips;
			}
			SendAll(1, new { logicSeq = LogicSeq, nowCoin = credit, allPacketJetton = s.Account.Coin });
			if (status == Idle && credit > 0)
			{
				NextRound(s.Account);
			}
		}

		/// <summary>Turns count lots of chips (at most the credit) back into coins between rounds.</summary>
		public void CallOut(Session s, int count)
		{
			long chips = Math.Min((long)Math.Max(count, 0) * CallInCoin, credit);
			if (IsPlayer(s) && (status == Idle || status == WaitBet1) && chips > 0)
			{
				credit -= chips;
				State.ChangeCoin(s.Account, chips * CoinToCash);
			}
			SendAll(2, new { logicSeq = LogicSeq, nowCoin = credit, allPacketJetton = s.Account.Coin });
		}

		/// <summary>The FUL card (1 the ace to 13 the king), set before a round's first bet.</summary>
		public void SetFull(Session s, int card)
		{
			if (IsPlayer(s) && status == WaitBet1 && card >= 1 && card <= 13)
			{
				fullSet = card;
			}
			SendAll(3, new { logicSeq = LogicSeq, card = fullSet });
		}

		/// <summary>A round's bet of the blind, dealing the next cards (the fourth round's cards are compared),
		/// or the fold of the hand after its first deal.</summary>
		public void Bet(Session s, int betType)
		{
			bool betting = status >= WaitBet1 && status <= 7 && status % 2 == 1;
			if (!IsPlayer(s) || !betting)
			{
				return;
			}
			if (betType == FoldType && cards.Count > 0)
			{
				LogicSeq++;
				while (cards.Count < 7)
				{
					cards.Add(Poker.Deal(deck));
				}
				Finish(true);
				return;
			}
			if (betType != BetType || credit < Blind)
			{
				Send(s, 4, new { logicSeq = LogicSeq, betType = 0, betLists = bets.ToArray(), totalJetton = credit, allPacketJetton = s.Account.Coin, mGameState = status, murniWinGet = new int[0] });
				return;
			}
			LogicSeq++;
			if (status == WaitBet1)
			{
				deck = Poker.NewDeck();
				cards.Clear();
				bets.Clear();
				uniqueId++;
			}
			credit -= Blind;
			bets.Add(Blind);
			status++;
			int deal = cards.Count == 0 ? 4 : 1;
			for (int i = 0; i < deal; i++)
			{
				cards.Add(Poker.Deal(deck));
			}
			SendAll(4, new { logicSeq = LogicSeq, betType = BetType, betLists = bets.ToArray(), totalJetton = credit, allPacketJetton = s.Account.Coin, mGameState = status, murniWinGet = WinGet.Skip(1).Select(w => w * bets.Sum()).ToArray() });
			SendAll(6, new { logicSeq = LogicSeq, cardList = cards.ToArray() });
			if (cards.Count == 7)
			{
				Finish(false);
			}
			else
			{
				status++;
			}
		}

		/// <summary>The best five of the seven cards: a win (sub-command 8) pays the bets times the pay table, and
		/// a full house of the FUL card FulTimes more; a fold or no win shows the cards (7). The next round starts
		/// after a while, or at once on save.</summary>
		void Finish(bool folded)
		{
			HandValue v = HandValue.Best(cards);
			int kind = SevenKind(v);
			long total = bets.Sum();
			long win = folded ? 0 : total * WinGet[kind];
			long fullWin = !folded && kind == 6 && v.TieBreak[0] % 13 == fullSet % 13 ? total * FulTimes : 0;
			credit += win + fullWin;
			status = Compare;
			if (kind > 0 && !folded)
			{
				wins[kind]++;
			}
			lastResult = new { logicSeq = LogicSeq, nowPlayer = NowPlayer(win, fullWin), cardType = folded ? 0 : kind, jPCardType = 0, cardList = cards.ToArray(), ShowKeyCard = kind > 0 && !folded ? v.Cards : new int[0] };
			SendAll(win + fullWin > 0 ? 8 : 7, lastResult);
			History.Add(Poker.Json(new
			{
				uniqueId, roomId = int.Parse(Room.Id), name = Player.NickName, tipe = folded ? "FOLD" : KindName[kind], bet = total, score = win + fullWin,
				time = DateTimeOffset.UtcNow.ToUnixTimeSeconds(), cardList = cards.ToArray(), ShowKeyCard = kind > 0 && !folded ? v.Cards : new int[0]
			}));
			if (History.Count > 20)
			{
				History.RemoveAt(0);
			}
			Account player = Player;
			int round = uniqueId;
			Server.After(2, () =>
			{
				if (round == uniqueId)
				{
					NextRound(player);
				}
			});
		}

		/// <summary>The seven-card kinds: HandValue's, with a pair only when it is of aces (1) and the kinds
		/// above shifted past five of a kind (9), which a deck without jokers never gives.</summary>
		static int SevenKind(HandValue v)
		{
			switch (v.Kind)
			{
				case 10: return 10;
				case 9: return 8;
				case 8: return 7;
				case 7: return 6;
				case 6: return 5;
				case 5: return 4;
				case 4: return 3;
				case 3: return 2;
				case 2: return v.TieBreak[0] == 14 ? 1 : 0;
				default: return 0;
			}
		}

		/// <summary>A new round waits for its first bet (or, without chips, for chips).</summary>
		public void NextRound(Account a)
		{
			if (a == null || a != Player || (status != Compare && status != Idle))
			{
				return;
			}
			LogicSeq++;
			status = credit > 0 ? WaitBet1 : Idle;
			cards.Clear();
			bets.Clear();
			lastResult = null;
			SendAll(9, new { logicSeq = LogicSeq, gameUniqueId = uniqueId, gameStatus = status, nowPlayer = NowPlayer(), murniWinGet = new int[10] });
		}

		/// <summary>Leaves for the lobby: the player's chips go back to his coins and the machine is free.</summary>
		public void Leave(Session s, Account who = null)
		{
			Account a = s?.Account ?? who;
			if (a == Player)
			{
				State.ChangeCoin(a, credit * CoinToCash);
				credit = 0;
				status = Idle;
				uniqueId++;
			}
			watchers.Remove(a);
			State.StandUp(a);
			a.Room = null;
			Send(s, 13, new { result = true, reason = "", levelPlayerId = a.Id, jetton = a.Coin });
		}
	}
}
