// Stand-in for the game's server: the Big2 tables (game "14"). Rooms by room type, entering and seats,
// the deal, turns, plays and passes judged as the client judges them, settlement, and players of the
// server's own that fill the empty chairs and play the lowest hand that beats the table, else pass.
using System;
using System.Collections.Generic;
using System.Linq;

namespace GameServer
{
	public static class Big2
	{
		public const string GameId = "14";
		const int Chairs = 4;
		const int SubRoomList = 1, SubRoomDetail = 2, SubSendBet = 3, SubStatus = 4, SubResult = 5, SubBackRoom = 7, SubStandUp = 8;
		const int CmdRoomEnter = 28, CmdSitDown = 29, CmdStandUp = 30, CmdChat = 33;
		/// <summary>The client's bet states and hand kinds (enTPBetState, Big2Proto.enCTType).</summary>
		const int Wait = 10, Play = 11, Pass = 12;
		const int Single = 1, Pair = 2, Triple = 3, Straight = 4, Flush = 5, FullHouse = 6, FourKind = 7, StraightFlush = 8;
		/// <summary>The first hand of a round holds the weakest card, the 3 of the first suit slot.</summary>
		const int FirstCard = 3;
		/// <summary>The client asks 37 antes to sit down (or all the player has, when less).</summary>
		const int MinBuyInAntes = 37;
		public static double TurnSeconds = 20, BotSeconds = 1, NextRoundSeconds = 4;
		static readonly int[] SuitRank = { 1, 3, 2, 4 };
		static readonly string[] SuitNames = { "♦", "♥", "♣", "♠" };
		/// <summary>Shuffles the decks (a test may seed it).</summary>
		public static Random Dealer = new Random();
		static readonly List<Table> tables = new List<Table>();
		static int botCount;

		public sealed class Table
		{
			public Room Room;
			public int RoomType;
			public long Ante;
			public bool Fast;
			/// <summary>Everyone in the room, seated or watching.</summary>
			public readonly List<Account> Members = new List<Account>();
			public readonly long[] Jetton = new long[Chairs];
			public readonly List<int>[] Hands = Enumerable.Range(0, Chairs).Select(i => new List<int>()).ToArray();
			public readonly int[] Action = new int[Chairs];
			public readonly int[][] Played = Enumerable.Range(0, Chairs).Select(i => new int[0]).ToArray();
			/// <summary>A player who went back to the rooms while the round ran; the server plays the chair out.</summary>
			public readonly bool[] Left = new bool[Chairs];
			public bool Playing;
			public int Turn = -1;
			public int[] LastCards;
			public int LastType;
			public int LastChair = -1;
			public int MustCard = -1;
			public int ActChair = -1;
			public int LogicSeq;
			public int TurnId;
			public DateTime TurnStart;
		}

		/// <summary>Three rooms of each room type (2 smallest to 6 VIP), antes rising with the type.</summary>
		static List<Table> Tables
		{
			get
			{
				if (tables.Count == 0)
				{
					for (int type = 2; type <= 6; type++)
					{
						for (int i = 0; i < 3; i++)
						{
							Room room = State.GetRoom(GameId, (tables.Count + 1).ToString(), Chairs);
							Table t = new Table { Room = room, RoomType = type, Ante = Antes[type - 2], Fast = i == 2 };
							room.Game = t;
							tables.Add(t);
						}
					}
				}
				return tables;
			}
		}

		static readonly long[] Antes = { 100, 500, 1000, 5000, 10000 };

		/// <summary>A room of the list, or one the quick seat named ("type-4-n", "type-4F-n"), opened on first use.</summary>
		public static Table FindTable(string roomId)
		{
			Table found = Tables.FirstOrDefault(t => t.Room.Id == roomId);
			string[] parts = (roomId ?? "").Split('-');
			if (found == null && parts.Length == 3 && int.TryParse(parts[0], out int type) && type >= 2 && type <= 6 && parts[1].TrimEnd('F') == Chairs.ToString())
			{
				found = new Table { Room = State.GetRoom(GameId, roomId, Chairs), RoomType = type, Ante = Antes[type - 2], Fast = parts[1].EndsWith("F") };
				found.Room.Game = found;
				tables.Add(found);
			}
			return found;
		}

		static Table TableOf(Account a)
		{
			return a?.Room?.Game as Table;
		}

		static bool IsBot(Account a)
		{
			return a != null && a.Session == null && a.Name == null;
		}

		static object RoomInfo(Table t)
		{
			return new
			{
				roomId = int.Parse(t.Room.Id), blind = t.Ante, playerCount = t.Room.Seats.Count(a => a != null), fast = t.Fast,
				playerIcon = t.Room.Seats.Select(a => a == null ? -1 : int.Parse(a.Icon)).ToArray(),
				playerName = t.Room.Seats.Select(a => a == null ? "" : a.NickName).ToArray()
			};
		}

		/// <summary>The rooms of a room type the lists show (those a quick seat opened are found by it alone).</summary>
		static IEnumerable<Table> Listed(int type)
		{
			return Tables.Where(t => t.RoomType == type && t.Room.Id.All(char.IsDigit));
		}

		[Game(GameId, SubRoomList)]
		static void OnRoomList(Session s, Msg m)
		{
			int type = m.Int("roomType");
			s.SendGame(GameId, SubRoomList, new { roomType = type, willShowMessage = "", roomList = Listed(type).Select(RoomInfo).ToArray() });
		}

		[Game(GameId, SubRoomDetail)]
		static void OnRoomDetail(Session s, Msg m)
		{
			int type = m.Int("roomType");
			s.SendGame(GameId, SubRoomDetail, new { roomList = Listed(type).Select(RoomInfo).ToArray() });
		}

		static object[] MemberList(Table t)
		{
			return Enumerable.Range(0, Chairs).Where(c => t.Room.Seats[c] != null)
				.Select(c => (object)new { id = t.Room.Seats[c].Id, name = t.Room.Seats[c].NickName, icon = t.Room.Seats[c].Icon, jetton = t.Jetton[c], chair = c }).ToArray();
		}

		/// <summary>Everyone still in the room (a member who went to another game's room hears no more).</summary>
		static List<Account> Present(Table t)
		{
			t.Members.RemoveAll(a => a.Room != t.Room);
			return t.Members.ToList();
		}

		static void SendAll(Table t, object msg)
		{
			foreach (Account a in Present(t))
			{
				a.Session?.Send(msg);
			}
		}

		/// <summary>Enters a Big2 room (watching); the player leaves the room held before.</summary>
		[Cmd(CmdRoomEnter)]
		static void OnRoomEnter(Session s, Msg m)
		{
			if (m.Str("gameid") != GameId || s.Account == null)
			{
				return;
			}
			Table t = FindTable(m.Str("roomid"));
			if (t == null)
			{
				s.Send(new { cmd = CmdRoomEnter, body = new { result = false, errmsg = "The room does not exist", gameid = GameId } });
				return;
			}
			Account a = s.Account;
			Table old = TableOf(a);
			if (old != null && old != t)
			{
				Leave(old, a);
			}
			if (!t.Members.Contains(a))
			{
				t.Members.Add(a);
			}
			a.Room = t.Room;
			a.Seat = Array.IndexOf(t.Room.Seats, a);
			s.Send(new
			{
				cmd = CmdRoomEnter,
				body = new
				{
					result = true, errmsg = "", gameid = GameId, roomid = t.Room.Id, memberlist = MemberList(t),
					roomInfo = new { roomtype = t.RoomType, maxmember = Chairs, fixRoomPrivate = "{\"smallStake\":" + t.Ante + "}" }
				}
			});
			if (t.Playing)
			{
				s.SendGame(GameId, SubStatus, Status(t, a));
			}
		}

		/// <summary>Sits the player down with takeInJetton of the balance brought to the table.</summary>
		[Cmd(CmdSitDown)]
		static void OnSitDown(Session s, Msg m)
		{
			Account a = s.Account;
			Table t = TableOf(a);
			if (t == null)
			{
				return;
			}
			int chair = m.Int("chair");
			long takeIn = m.Long("takeInJetton");
			long min = Math.Min(MinBuyInAntes * t.Ante, a.Coin);
			string error = m.Str("roomid") != t.Room.Id ? "You are not in this room"
				: a.Seat >= 0 ? "You are seated already"
				: chair < 0 || chair >= Chairs || t.Room.Seats[chair] != null ? "The seat is taken"
				: a.Coin <= 0 || takeIn < min || takeIn > a.Coin ? "Not enough coins for this table" : null;
			if (error != null)
			{
				s.Send(new { cmd = CmdSitDown, body = new { result = false, errmsg = error, playerid = a.Id, chair } });
				return;
			}
			t.Room.Seats[chair] = a;
			a.Seat = chair;
			t.Jetton[chair] = takeIn;
			SendAll(t, new { cmd = CmdSitDown, body = new { result = true, errmsg = "", playerid = a.Id, chair, memberlist = MemberList(t) } });
			if (!t.Playing)
			{
				Server.After(BotSeconds, () => StartRound(t));
			}
		}

		/// <summary>Stands the player up (options): not while the player's round runs.</summary>
		[Game(GameId, SubStandUp)]
		static void OnStandUp(Session s, Msg m)
		{
			Account a = s.Account;
			Table t = TableOf(a);
			if (t == null || a.Seat < 0)
			{
				s.SendGame(GameId, SubStandUp, new { result = false, errmsg = "You are not seated" });
				return;
			}
			if (t.Playing)
			{
				s.SendGame(GameId, SubStandUp, new { result = false, errmsg = "Stand up when the round is over" });
				return;
			}
			StandUp(t, a.Seat);
			s.SendGame(GameId, SubStandUp, new { result = true, errmsg = "" });
		}

		static void StandUp(Table t, int chair)
		{
			Account a = t.Room.Seats[chair];
			t.Room.Seats[chair] = null;
			t.Jetton[chair] = 0;
			t.Left[chair] = false;
			if (a != null && a.Room == t.Room)
			{
				a.Seat = -1;
			}
			SendAll(t, new { cmd = CmdStandUp, body = new { result = true, errmsg = "", playerid = a?.Id, chair, memberlist = MemberList(t) } });
		}

		/// <summary>Back to the rooms (options): the player leaves the room; a running round is played out for the chair.</summary>
		[Game(GameId, SubBackRoom)]
		static void OnBackRoom(Session s, Msg m)
		{
			Account a = s.Account;
			Table t = TableOf(a);
			if (t == null)
			{
				s.SendGame(GameId, SubBackRoom, new { result = false, errmsg = "You are not in a room" });
				return;
			}
			Leave(t, a);
			s.SendGame(GameId, SubBackRoom, new { result = true, errmsg = "" });
		}

		static void Leave(Table t, Account a)
		{
			int chair = Array.IndexOf(t.Room.Seats, a);
			t.Members.Remove(a);
			a.Room = null;
			a.Seat = -1;
			if (chair >= 0)
			{
				if (t.Playing && t.Hands[chair].Count > 0)
				{
					t.Left[chair] = true;
					if (t.Turn == chair)
					{
						ScheduleTurn(t);
					}
				}
				else
				{
					StandUp(t, chair);
				}
			}
		}

		/// <summary>A line said at a Big2 table goes to everyone in the room.</summary>
		[Cmd(CmdChat)]
		static void OnChat(Session s, Msg m)
		{
			Table t = TableOf(s.Account);
			if (t != null)
			{
				SendAll(t, new { cmd = CmdChat, body = new { playerid = s.Account.Id, isEmoji = m.Bool("isEmoji"), content = m.Str("content") ?? "" } });
			}
		}

		/// <summary>Deals a round when a player of the room's own is seated; the server's players fill the other chairs.</summary>
		static void StartRound(Table t)
		{
			if (t.Playing)
			{
				return;
			}
			for (int c = 0; c < Chairs; c++)
			{
				// a player gone offline since the last round gives the chair up; with no player left, so do the
				// server's players
				Account a = t.Room.Seats[c];
				if (a != null && !IsBot(a) && a.Session == null)
				{
					StandUp(t, c);
				}
			}
			if (!t.Room.Seats.Any(a => a != null && !IsBot(a)))
			{
				for (int c = 0; c < Chairs; c++)
				{
					if (t.Room.Seats[c] != null)
					{
						StandUp(t, c);
					}
				}
				return;
			}
			for (int c = 0; c < Chairs; c++)
			{
				if (t.Room.Seats[c] == null)
				{
					botCount++;
					t.Room.Seats[c] = new Account { Id = "b" + botCount, NickName = "Bot" + botCount, Icon = (botCount % 8).ToString(), Coin = t.Ante * 1000 };
					t.Jetton[c] = t.Ante * 200;
					SendAll(t, new { cmd = CmdSitDown, body = new { result = true, errmsg = "", playerid = t.Room.Seats[c].Id, chair = c, memberlist = MemberList(t) } });
				}
			}
			List<int>[] hands = Deal(Dealer);
			for (int c = 0; c < Chairs; c++)
			{
				t.Hands[c] = hands[c];
				t.Action[c] = Wait;
				t.Played[c] = new int[0];
			}
			t.Playing = true;
			t.Turn = Enumerable.Range(0, Chairs).First(c => t.Hands[c].Contains(FirstCard));
			t.MustCard = FirstCard;
			t.LastCards = null;
			t.LastType = 0;
			t.LastChair = -1;
			t.ActChair = -1;
			t.LogicSeq++;
			Broadcast(t);
			ScheduleTurn(t);
		}

		/// <summary>The 52 cards shuffled into four hands of 13, each weakest first.</summary>
		public static List<int>[] Deal(Random random)
		{
			List<int> deck = Enumerable.Range(0, 4).SelectMany(slot => Enumerable.Range(1, 13).Select(rank => rank + 16 * slot)).OrderBy(x => random.Next()).ToList();
			return Enumerable.Range(0, Chairs).Select(c => deck.Skip(c * 13).Take(13).OrderBy(Strength).ToList()).ToArray();
		}

		static object Status(Table t, Account viewer)
		{
			int wait = (int)(TurnSeconds * 1000);
			return new
			{
				isPlaying = t.Playing, actChair = t.ActChair, nowChair = t.Turn, lastCards = t.LastCards ?? new int[0], lastType = t.LastType,
				mustCard = t.MustCard, canPass = t.LastCards != null, waitTime = wait,
				useTime = Math.Min(wait, (int)(DateTime.UtcNow - t.TurnStart).TotalMilliseconds), logicSeq = t.LogicSeq,
				chairStatusList = Enumerable.Range(0, Chairs).Where(c => t.Room.Seats[c] != null).Select(c => (object)new
				{
					charId = c, playerid = t.Room.Seats[c].Id, name = t.Room.Seats[c].NickName, icon = t.Room.Seats[c].Icon, totalJetton = t.Jetton[c],
					cardCount = t.Hands[c].Count, holeCards = t.Room.Seats[c] == viewer ? t.Hands[c].ToArray() : new int[0],
					isPlaying = t.Playing, playerAction = t.Action[c], playCardList = t.Played[c]
				}).ToArray()
			};
		}

		static void Broadcast(Table t)
		{
			foreach (Account a in Present(t))
			{
				a.Session?.SendGame(GameId, SubStatus, Status(t, a));
			}
		}

		/// <summary>A player's turn runs out after TurnSeconds; the server's players and those who left act at once.</summary>
		static void ScheduleTurn(Table t)
		{
			int id = ++t.TurnId;
			t.TurnStart = DateTime.UtcNow;
			Account a = t.Room.Seats[t.Turn];
			bool auto = IsBot(a) || t.Left[t.Turn];
			Server.After(auto ? BotSeconds : TurnSeconds, () =>
			{
				if (t.Playing && t.TurnId == id)
				{
					Act(t, t.Turn, Lowest(t.Hands[t.Turn], t.LastCards, t.MustCard));
				}
			});
		}

		/// <summary>A play (cards) or a pass (null) of the player at the table.</summary>
		[Game(GameId, SubSendBet)]
		static void OnSendBet(Session s, Msg m)
		{
			Account a = s.Account;
			Table t = TableOf(a);
			int chair = a == null ? -1 : a.Seat;
			int[] cards = m.Int("betType") == Play ? (m["cardList"]?.AsArray().Select(n => (int)n).ToArray() ?? new int[0]) : null;
			string error = t == null || chair < 0 || !t.Playing || t.Hands[chair].Count == 0 ? "You are not playing"
				: t.Turn != chair ? "It is not your turn"
				: Refusal(t, chair, cards);
			if (error != null)
			{
				s.SendGame(GameId, SubSendBet, new { result = false, errmsg = error });
				return;
			}
			Act(t, chair, cards);
		}

		/// <summary>Why the play or pass is refused, or null: the cards must be the player's, make a hand, hold
		/// the first card of the round and beat the table; a pass needs a hand on the table.</summary>
		public static string Refusal(Table t, int chair, int[] cards)
		{
			if (cards == null)
			{
				return t.LastCards == null ? "You lead: play a hand" : null;
			}
			if (cards.Length == 0 || cards.Distinct().Count() != cards.Length || cards.Any(c => !t.Hands[chair].Contains(c)))
			{
				return "Those cards are not in your hand";
			}
			if (Kind(cards).Type == 0)
			{
				return "That is not a hand";
			}
			if (t.MustCard >= 0 && !cards.Contains(t.MustCard))
			{
				return "The first hand must hold the " + CardName(t.MustCard);
			}
			return t.LastCards != null && !Beats(cards, t.LastCards) ? "That hand does not beat the table" : null;
		}

		static void Act(Table t, int chair, int[] cards)
		{
			t.ActChair = chair;
			t.Action[chair] = cards == null ? Pass : Play;
			t.Played[chair] = cards ?? new int[0];
			if (cards != null)
			{
				t.Hands[chair].RemoveAll(cards.Contains);
				t.LastCards = cards;
				t.LastType = Kind(cards).Type;
				t.LastChair = chair;
				t.MustCard = -1;
			}
			t.LogicSeq++;
			if (t.Hands[chair].Count == 0)
			{
				t.Turn = -1;
				Broadcast(t);
				Settle(t, chair);
				return;
			}
			t.Turn = (chair + 1) % Chairs;
			if (t.Turn == t.LastChair)
			{
				// everyone else passed: the table is cleared and the last to play leads
				t.LastCards = null;
				t.LastType = 0;
				for (int c = 0; c < Chairs; c++)
				{
					if (c != chair)
					{
						t.Action[c] = Wait;
						t.Played[c] = new int[0];
					}
				}
			}
			Broadcast(t);
			ScheduleTurn(t);
		}

		/// <summary>Each loser pays an ante per card left (at most the chips on the table); the winner takes it all.</summary>
		static void Settle(Table t, int winner)
		{
			long[] win = new long[Chairs];
			for (int c = 0; c < Chairs; c++)
			{
				if (c != winner && t.Room.Seats[c] != null)
				{
					win[c] = -Math.Min(t.Jetton[c], t.Hands[c].Count * t.Ante);
					win[winner] -= win[c];
				}
			}
			for (int c = 0; c < Chairs; c++)
			{
				Account a = t.Room.Seats[c];
				if (a == null)
				{
					continue;
				}
				t.Jetton[c] += win[c];
				if (IsBot(a))
				{
					a.Coin += win[c];
				}
				else
				{
					State.ChangeCoin(a, win[c]);
				}
			}
			t.LogicSeq++;
			object result = new
			{
				logicSeq = t.LogicSeq,
				resultList = Enumerable.Range(0, Chairs).Where(c => t.Room.Seats[c] != null).Select(c => (object)new
				{
					charId = c, playerid = t.Room.Seats[c].Id, name = t.Room.Seats[c].NickName, icon = t.Room.Seats[c].Icon,
					winJetton = win[c], totalJetton = t.Jetton[c], holeCards = t.Hands[c].ToArray()
				}).ToArray()
			};
			foreach (Account a in Present(t))
			{
				a.Session?.SendGame(GameId, SubResult, result);
			}
			t.Playing = false;
			for (int c = 0; c < Chairs; c++)
			{
				// the server's players give their chairs up between rounds, so that players can sit down; so do
				// players who left or went offline
				Account a = t.Room.Seats[c];
				if (a != null && (t.Left[c] || IsBot(a) || a.Session == null || t.Jetton[c] <= 0))
				{
					StandUp(t, c);
				}
			}
			Server.After(NextRoundSeconds, () => StartRound(t));
		}

		// The cards: rank 1 (A) to 13 (K) plus 16 times the suit slot. A and 2 rank above K; the suit slots
		// rank 0, 2, 1, 3 from the weakest (the client's suits 1 to 4).

		static int Rank(int card)
		{
			return card % 16;
		}

		static int Value(int rank)
		{
			return rank == 1 ? 14 : rank == 2 ? 15 : rank;
		}

		static int Strength(int card)
		{
			return Value(Rank(card)) * 10 + SuitRank[card / 16];
		}

		public static string CardName(int card)
		{
			string[] ranks = { "", "A", "2", "3", "4", "5", "6", "7", "8", "9", "10", "J", "Q", "K" };
			return ranks[Rank(card)] + SuitNames[card / 16];
		}

		/// <summary>The kind of a hand (0: none) and its key within the kind: singles and pairs by their highest
		/// card, triples, full houses and fours by the rank of the set, straights by the top card (A low in A2345,
		/// high in 10JQKA; 2 low), flushes by the top card with A high and 2 low.</summary>
		public static (int Type, int Key) Kind(int[] cards)
		{
			int[] ranks = cards.Select(Rank).OrderBy(r => r).ToArray();
			bool same = ranks.Distinct().Count() == 1;
			switch (cards.Length)
			{
				case 1:
					return (Single, Strength(cards[0]));
				case 2:
					return same ? (Pair, cards.Max(Strength)) : (0, 0);
				case 3:
					return same ? (Triple, Value(ranks[0])) : (0, 0);
				case 5:
					var groups = ranks.GroupBy(r => r).OrderByDescending(g => g.Count()).ToArray();
					if (groups[0].Count() == 4)
					{
						return (FourKind, Value(groups[0].Key));
					}
					if (groups[0].Count() == 3 && groups[1].Count() == 2)
					{
						return (FullHouse, Value(groups[0].Key));
					}
					bool flush = cards.Select(c => c / 16).Distinct().Count() == 1;
					int top = -1;
					if (ranks.Distinct().Count() == 5)
					{
						if (ranks[4] - ranks[0] == 4)
						{
							top = ranks[4];
						}
						else if (ranks.SequenceEqual(new[] { 1, 10, 11, 12, 13 }))
						{
							top = 1;
						}
					}
					if (top >= 0)
					{
						int topCard = cards.First(c => Rank(c) == top);
						int key = (top == 1 ? 14 : top) * 10 + SuitRank[topCard / 16];
						return (flush ? StraightFlush : Straight, key);
					}
					if (flush)
					{
						return (Flush, cards.Max(c => (Rank(c) == 1 ? 14 : Rank(c)) * 10 + SuitRank[c / 16]));
					}
					return (0, 0);
			}
			return (0, 0);
		}

		public static bool Beats(int[] cards, int[] last)
		{
			var a = Kind(cards);
			var b = Kind(last);
			if (a.Type == 0 || cards.Length != last.Length)
			{
				return false;
			}
			return a.Type > b.Type && cards.Length == 5 || a.Type == b.Type && a.Key > b.Key;
		}

		/// <summary>The lowest hand of the cards that beats last (any hand when leading, holding must when set),
		/// or null (a pass).</summary>
		public static int[] Lowest(List<int> hand, int[] last, int must)
		{
			int size = last == null ? 1 : last.Length;
			int[] best = null;
			foreach (int[] cards in Combinations(hand, size))
			{
				var kind = Kind(cards);
				if (kind.Type == 0 || (must >= 0 && !cards.Contains(must)) || (last != null && !Beats(cards, last)))
				{
					continue;
				}
				if (best == null || kind.Type < Kind(best).Type || kind.Type == Kind(best).Type && kind.Key < Kind(best).Key)
				{
					best = cards;
				}
			}
			return best;
		}

		static IEnumerable<int[]> Combinations(List<int> cards, int size)
		{
			int[] index = Enumerable.Range(0, size).ToArray();
			while (size <= cards.Count)
			{
				yield return index.Select(i => cards[i]).ToArray();
				int k = size - 1;
				while (k >= 0 && index[k] == cards.Count - size + k)
				{
					k--;
				}
				if (k < 0)
				{
					yield break;
				}
				index[k]++;
				for (int j = k + 1; j < size; j++)
				{
					index[j] = index[j - 1] + 1;
				}
			}
		}
	}
}
