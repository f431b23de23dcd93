// Stand-in for the game's server: Nostrum Gems (game "25": three reels of three symbols and a reel of
// gem multipliers) and Five Joker poker (game "30": five-card draw with a joker, and a gamble on the
// win), one player a machine. Spun and dealt with System.Random; amounts in the account's coin units.
// A card is suit * 16 + rank (rank 1 the ace to 13), 66 the joker.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace GameServer
{
	public static class NostrumJoker
	{
		public const string Gems = "25";
		public const string Joker = "30";
		const int RoomEnter = 28, BackLobby = 32, LobbyWord = 109, GlobalMsg = 302;
		const int SubSpin = 1, SubDeal = 1, SubDraw = 2, SubGamble = 12, SubGuess = 13, SubGambleFromEnd = 14, SubGm = 16,
			SubSave = 17, SubRefresh = 18, SubJackpot = 19, SubRoomList = 20;
		const int MsgHistory = 15, MsgGameLog = 20;

		public static Random Rng = new Random();

		/// <summary>For a test: the next spins' reels (three rows each, top first) and gems, and the next
		/// decks (top card first: a deal's, a gamble's), instead of random ones.</summary>
		public static readonly Queue<int[][]> StackedReels = new Queue<int[][]>();
		public static readonly Queue<int[]> StackedGems = new Queue<int[]>();
		public static readonly Queue<int[]> StackedDecks = new Queue<int[]>();

		// Nostrum Gems: the room types (bet multipliers), the bets of type 1, the odds of the paying
		// symbols 0-5 (types 1-6 on the rule page; 6 and 7 are blanks), the gems' multipliers.
		static readonly int[] GemsRoomTypes = { 1, 5, 10 };
		static readonly int[] GemsBets = { 100, 200, 500, 1000 };
		public static readonly int[] GemsOdds = { 2, 3, 5, 8, 10, 20 };
		public static readonly int[] Multiples = { 1, 2, 3, 4, 5, 10 };
		static readonly int[] SymbolWeights = { 14, 13, 12, 11, 10, 8, 16, 16 };
		static readonly int[] GemWeights = { 40, 25, 15, 10, 7, 3 };
		const int GemsMachines = 6;

		// Five Joker: the ratios, the jackpot rooms of each ratio, the bets of ratio 1, the odds of
		// the hand types 1-12 (ace pair ... happy royal); a happy royal also wins the jackpot.
		static readonly int[] JokerRatios = { 1, 5, 10 };
		static readonly int[] JokerRooms = { 1, 2, 3 };
		static readonly int[] JokerBets = { 100, 200, 500, 1000 };
		public static readonly int[] JokerOdds = { 1, 1, 2, 3, 5, 7, 8, 20, 50, 100, 100, 500 };
		const int JokerMachines = 8;
		const long JackpotSeed = 100000;

		static readonly JsonSerializerOptions Options = new JsonSerializerOptions { IncludeFields = true };
		static long periodes;
		static readonly Dictionary<string, List<object>> logs = new Dictionary<string, List<object>>();

		/// <summary>A machine: its room and bets, and for Five Joker the round on it (State 0 waits for a
		/// deal, 1 for the draw, 2 for a gamble's guess; Win is a win not yet taken).</summary>
		sealed class Table
		{
			public Room Room;
			public int RoomType;
			public int[] Bets;
			public int Seq;
			public int State;
			public List<int> Deck;
			public int[] Hand;
			public int Bet;
			public long Win;
			public long Periode;
			public long Jackpot = JackpotSeed;
			public List<HistoryDetail> History = new List<HistoryDetail>();
		}

		public sealed class HistoryDetail
		{
			public int roomId;
			public string nickName;
			public int cardType;
			public long Bet;
			public long score;
			public int[] cardList;
			public int[] WinCardList;
			public long periode;
			public long timeStamp;
		}

		static string Json(object o)
		{
			return JsonSerializer.Serialize(o, o.GetType(), Options);
		}

		static string CardList(IEnumerable<int> cards)
		{
			return "[" + string.Join(",", cards) + "]";
		}

		/// <summary>The machine of a room id, made on first use; null for an id the game doesn't have.
		/// Gems: room type * 100 + machine; Joker: (ratio * 1000 + jackpot room) * 100 + machine.</summary>
		static Table Machine(string game, string roomId)
		{
			if (!int.TryParse(roomId, out int id))
			{
				return null;
			}
			int type = id / 100, n = id % 100;
			bool valid = game == Gems ? GemsRoomTypes.Contains(type) && n >= 1 && n <= GemsMachines
				: JokerRatios.Contains(type / 1000) && JokerRooms.Contains(type % 1000) && n >= 1 && n <= JokerMachines;
			if (!valid)
			{
				return null;
			}
			Room room = State.GetRoom(game, id.ToString(), 1);
			if (room.Game == null)
			{
				int ratio = game == Gems ? type : type / 1000;
				room.Game = new Table { Room = room, RoomType = type, Bets = (game == Gems ? GemsBets : JokerBets).Select(b => b * ratio).ToArray() };
			}
			return (Table)room.Game;
		}

		/// <summary>The machine of the game the player sits at.</summary>
		static Table Seated(Session s, string game)
		{
			Room room = s.Account?.Room;
			return room != null && room.GameId == game ? room.Game as Table : null;
		}

		static IEnumerable<Table> Tables(string game, int type, int count)
		{
			return Enumerable.Range(1, count).Select(n => Machine(game, (type * 100 + n).ToString()));
		}

		static long Online()
		{
			return JokerRatios.SelectMany(r => JokerRooms.Select(j => r * 1000 + j)).SelectMany(t => Tables(Joker, t, JokerMachines)).Sum(t => t.Jackpot);
		}

		static int Pick(int[] weights)
		{
			int n = Rng.Next(weights.Sum());
			for (int i = 0; i < weights.Length; i++)
			{
				if ((n -= weights[i]) < 0)
				{
					return i;
				}
			}
			return 0;
		}

		static List<int> NewDeck(bool joker)
		{
			List<int> deck = new List<int>();
			if (StackedDecks.Count > 0)
			{
				deck.AddRange(StackedDecks.Dequeue());
				return deck;
			}
			for (int suit = 0; suit < 4; suit++)
			{
				for (int rank = 1; rank <= 13; rank++)
				{
					deck.Add(suit * 16 + rank);
				}
			}
			if (joker)
			{
				deck.Add(66);
			}
			return deck.OrderBy(c => Rng.Next()).ToList();
		}

		static int Deal(List<int> deck)
		{
			int card = deck[0];
			deck.RemoveAt(0);
			return card;
		}

		[Cmd(RoomEnter)]
		static void OnRoomEnter(Session s, Msg m)
		{
			string game = m.Str("gameid");
			Account a = s.Account;
			if (a == null || (game != Gems && game != Joker))
			{
				return;
			}
			Table t = Machine(game, m.Str("roomid"));
			string error = t == null ? "No such room" : t.Room.Seats[0] != null && t.Room.Seats[0] != a ? "The machine is taken" : null;
			if (error != null)
			{
				s.Send(new { cmd = RoomEnter, body = new { result = false, errmsg = error, gameid = game } });
				return;
			}
			State.SitDown(a, t.Room, 0);
			object info = game == Gems
				? new { roomType = t.RoomType, betList = t.Bets, oddsList = GemsOdds.Select((o, i) => new { type = i + 1, odds = o }).ToArray(), logicSeq = t.Seq }
				: (object)new
				{
					gameUniqueId = t.Periode, sceneInfo = t.State == 2 ? Json(new { GambleAmount = t.Win }) : "",
					gameStatus = new { state = t.State, cardList = t.Hand ?? new int[0], iBet = t.Bet, winScore = t.Win },
					roomType = t.RoomType / 1000, betList = t.Bets, oddsList = JokerOdds, localJackpotScore = t.Jackpot, onlineJackpotScore = Online()
				};
			s.Send(new
			{
				cmd = RoomEnter,
				body = new
				{
					result = true, errmsg = "", gameid = game, roomid = t.Room.Id, isReconnect = false,
					roomInfo = new { roomId = t.Room.Id, roomtype = t.RoomType, maxmember = 1, playerCount = 1, fixRoomPrivate = Json(info) },
					memberlist = new[] { new { id = a.Id, name = a.NickName, icon = a.Icon, chair = 0, jetton = a.Coin } }
				}
			});
		}

		/// <summary>Leaving a machine takes a Five Joker win not yet taken into the balance.</summary>
		[Cmd(BackLobby)]
		static void OnBackLobby(Session s, Msg m)
		{
			Table t = Seated(s, Joker) ?? Seated(s, Gems);
			if (t == null)
			{
				return;
			}
			Collect(s.Account, t);
			t.State = 0;
			State.StandUp(s.Account);
		}

		/// <summary>The word over a game's room page: a player whose coins don't reach its smallest bet
		/// is told so.</summary>
		[Cmd(LobbyWord)]
		static void OnLobbyWord(Session s, Msg m)
		{
			string game = m.Str("gameId");
			if (s.Account == null || (game != Gems && game != Joker))
			{
				return;
			}
			int least = (game == Gems ? GemsBets : JokerBets).Min();
			s.Send(new { cmd = LobbyWord, body = new { word = s.Account.Coin < least ? "Not enough coins to play" : "" } });
		}

		[Game(Gems, SubRoomList)]
		static void OnGemsRoomList(Session s, Msg m)
		{
			int type = GemsRoomTypes.Contains(m.Int("roomType")) ? m.Int("roomType") : GemsRoomTypes[0];
			s.SendGame(Gems, SubRoomList, new
			{
				willShowMessage = "", showJetton = (s.Account?.Coin ?? 0) / 100, roomType = type, roomTypeList = GemsRoomTypes,
				roomList = Tables(Gems, type, GemsMachines).Select(t => new
				{
					roomId = int.Parse(t.Room.Id), playerName = t.Room.Seats[0]?.NickName ?? "", bIsCanPlay = t.Room.Seats[0] == null || t.Room.Seats[0] == s.Account
				}).ToArray()
			});
		}

		[Game(Joker, SubRoomList)]
		static void OnJokerRoomList(Session s, Msg m)
		{
			int type = m.Int("roomType");
			if (!JokerRatios.Contains(type / 1000) || !JokerRooms.Contains(type % 1000))
			{
				type = JokerRatios[0] * 1000 + JokerRooms[0];
			}
			s.SendGame(Joker, SubRoomList, new
			{
				willShowMessage = "", roomType = type, roomTypeList = JokerRatios,
				jackpotRoomType = JokerRatios.Select(r => new { roomType = r, jackpotList = JokerRooms }).ToArray(),
				roomList = Tables(Joker, type, JokerMachines).Select(t => new
				{
					roomId = int.Parse(t.Room.Id), playerName = t.Room.Seats[0]?.NickName ?? "", localJackPotScore = t.Jackpot,
					history = t.History.Select(h => new { h.cardType, h.periode }).ToArray()
				}).ToArray(),
				OnlineJackPotScore = Online()
			});
		}

		/// <summary>A spin: each row of three equal paying symbols pays the bet times the symbol's odds,
		/// all of it times the middle gem's multiplier.</summary>
		[Game(Gems, SubSpin)]
		static void OnSpin(Session s, Msg m)
		{
			Table t = Seated(s, Gems);
			int bet = m.Int("iBet");
			string error = t == null ? "Not at a machine" : !t.Bets.Contains(bet) ? "No such bet" : s.Account.Coin < bet ? "Not enough coins" : null;
			if (error != null)
			{
				s.SendGame(Gems, SubSpin, new { result = false, errmsg = error });
				return;
			}
			State.ChangeCoin(s.Account, -bet);
			int[][] reels = StackedReels.Count > 0 ? StackedReels.Dequeue() : Enumerable.Range(0, 3).Select(r => Enumerable.Range(0, 3).Select(i => Pick(SymbolWeights)).ToArray()).ToArray();
			int[] gems = StackedGems.Count > 0 ? StackedGems.Dequeue() : Enumerable.Range(0, 3).Select(i => Pick(GemWeights)).ToArray();
			int multiple = Multiples[gems[1]];
			long win = GemsWin(reels, bet) * multiple;
			if (win > 0)
			{
				State.ChangeCoin(s.Account, win);
			}
			t.Seq++;
			s.SendGame(Gems, SubSpin, new
			{
				result = true, errmsg = "", iBet = bet, reels = reels.Select(r => new { items = r }).ToArray(), multipleItems = gems, multiple,
				winScore = win, allPacketJetton = s.Account.Coin, logicSeq = t.Seq
			});
		}

		public static long GemsWin(int[][] reels, int bet)
		{
			long win = 0;
			for (int row = 0; row < 3; row++)
			{
				int symbol = reels[0][row];
				if (symbol < GemsOdds.Length && reels[1][row] == symbol && reels[2][row] == symbol)
				{
					win += (long)bet * GemsOdds[symbol];
				}
			}
			return win;
		}

		/// <summary>A deal: the bet is paid (a win not taken is taken first) and five cards dealt.</summary>
		[Game(Joker, SubDeal)]
		static void OnDeal(Session s, Msg m)
		{
			Table t = Seated(s, Joker);
			Account a = s.Account;
			int bet = m.Int("iBet");
			if (t != null && t.State == 0)
			{
				Collect(a, t);
			}
			string error = t == null ? "Not at a machine" : t.State != 0 ? "Finish the round first" : !t.Bets.Contains(bet) ? "No such bet" : a.Coin < bet ? "Not enough coins" : null;
			if (error != null)
			{
				s.SendGame(Joker, SubDeal, new { errmsg = error });
				return;
			}
			State.ChangeCoin(a, -bet);
			t.Jackpot += bet / 100;
			t.Bet = bet;
			t.Deck = NewDeck(true);
			t.Hand = Enumerable.Range(0, 5).Select(i => Deal(t.Deck)).ToArray();
			t.State = 1;
			t.Periode = ++periodes;
			Log(t, a, "deal", new Dictionary<string, object> { ["bet"] = -bet, ["dealcardlist"] = CardList(t.Hand), ["endbalance"] = a.Coin });
			s.SendGame(Joker, SubDeal, new
			{
				errmsg = "", periode = t.Periode, cardList = t.Hand, iBet = bet, localJackpotScore = t.Jackpot, onlineJackpotScore = Online(), allPacketJetton = a.Coin
			});
		}

		/// <summary>The draw: the cards not held are replaced, the hand pays the bet times its type's odds
		/// (a happy royal also the jackpot), and the win waits to be taken or gambled.</summary>
		[Game(Joker, SubDraw)]
		static void OnDraw(Session s, Msg m)
		{
			Table t = Seated(s, Joker);
			Account a = s.Account;
			if (t == null || t.State != 1)
			{
				s.SendGame(Joker, SubDraw, new { stRet = 1 });
				return;
			}
			List<int> holds = (m["holdList"] as JsonArray ?? new JsonArray()).Select(n => (int)n).ToList();
			for (int i = 0; i < 5; i++)
			{
				if (!holds.Contains(i))
				{
					t.Hand[i] = Deal(t.Deck);
				}
			}
			int type = Evaluate(t.Hand, out int[] key);
			long win = type > 0 ? (long)t.Bet * JokerOdds[type - 1] : 0;
			long jackpot = 0;
			if (type == 12)
			{
				jackpot = t.Jackpot;
				t.Jackpot = JackpotSeed;
			}
			t.Win = win + jackpot;
			t.State = 0;
			if (type >= 6)
			{
				t.History.Insert(0, new HistoryDetail
				{
					roomId = int.Parse(t.Room.Id), nickName = a.NickName, cardType = type, Bet = t.Bet, score = t.Win, cardList = (int[])t.Hand.Clone(),
					WinCardList = key, periode = t.Periode, timeStamp = DateTimeOffset.UtcNow.ToUnixTimeSeconds()
				});
				t.History.RemoveRange(Math.Min(10, t.History.Count), t.History.Count - Math.Min(10, t.History.Count));
			}
			Log(t, a, "hold", new Dictionary<string, object>
			{
				["bet"] = -t.Bet, ["winscore"] = win > 0 ? win : -t.Bet, ["winjackpot"] = jackpot, ["holdcardlist"] = CardList(t.Hand), ["cardtype"] = type, ["endbalance"] = a.Coin
			});
			s.SendGame(Joker, SubDraw, new
			{
				stRet = 0, holdCards = new[] { new { cards = t.Hand } }, cardType = type, keyCardList = key, winScore = win, winJackpot = jackpot,
				allPacketJetton = a.Coin, localJackpotScore = t.Jackpot
			});
			if (jackpot > 0)
			{
				Server.Sessions.Where(x => x.Account != null).ToList().ForEach(x => LobbyPages.SendBroadcast(x, null, a.NickName + " won the " + State.Data.games.First(g => g.gameid == Joker).name + " jackpot " + jackpot.ToString("#,0"), Online()));
			}
		}

		/// <summary>A win not taken goes to a gamble.</summary>
		[Game(Joker, SubGamble), Game(Joker, SubGambleFromEnd)]
		static void OnGamble(Session s, Msg m)
		{
			Table t = Seated(s, Joker);
			if (t == null || t.State != 0 || t.Win <= 0 || m.Long("iBet") != t.Win)
			{
				return;
			}
			t.State = 2;
			s.SendGame(Joker, m.SubCmd, new { GambleAmount = t.Win, allPacketJetton = s.Account.Coin });
		}

		/// <summary>A guess: a card of a fresh deck; big (select 2) is 8 to king, small (select 1) ace to 6,
		/// 7 loses both. A right guess doubles the amount, a wrong one loses it.</summary>
		[Game(Joker, SubGuess)]
		static void OnGuess(Session s, Msg m)
		{
			Table t = Seated(s, Joker);
			int select = m.Int("select");
			if (t == null || t.State != 2 || (select != 1 && select != 2))
			{
				return;
			}
			int card = NewDeck(false)[0];
			int rank = card % 16;
			bool win = select == 2 ? rank >= 8 : rank <= 6;
			long stake = t.Win;
			t.Win = win ? stake * 2 : 0;
			if (!win)
			{
				t.State = 0;
			}
			Log(t, s.Account, "gambol", new Dictionary<string, object>
			{
				["bet"] = -stake, ["winscore"] = t.Win, ["gambelCard"] = card, ["gambelSelect"] = select.ToString(), ["gambelBetType"] = 1,
				["gambelResult"] = win ? "win" : "lose", ["endbalance"] = s.Account.Coin
			});
			s.SendGame(Joker, SubGuess, new { GambleAmount = t.Win, card, select, win, allPacketJetton = s.Account.Coin });
		}

		[Game(Joker, SubSave)]
		static void OnSave(Session s, Msg m)
		{
			Table t = Seated(s, Joker);
			if (t == null)
			{
				return;
			}
			Collect(s.Account, t);
			t.State = t.State == 2 ? 0 : t.State;
			s.SendGame(Joker, SubSave, new { GambleAmount = 0, allPacketJetton = s.Account.Coin });
		}

		[Game(Joker, SubRefresh)]
		static void OnRefresh(Session s, Msg m)
		{
			if (s.Account != null)
			{
				s.SendGame(Joker, SubRefresh, new { GambleAmount = Seated(s, Joker)?.Win ?? 0, allPacketJetton = s.Account.Coin });
			}
		}

		[Game(Joker, SubJackpot)]
		static void OnJackpot(Session s, Msg m)
		{
			s.SendGame(Joker, SubJackpot, new { localJackpotScore = Seated(s, Joker)?.Jackpot ?? 0, onlineJackpotScore = Online() });
		}

		/// <summary>The GM's test panel: the type of the five cards it picked.</summary>
		[Game(Joker, SubGm)]
		static void OnGm(Session s, Msg m)
		{
			int[] cards = (m["cardList"] as JsonArray ?? new JsonArray()).Select(n => (int)n).ToArray();
			int type = 0;
			int[] key = new int[0];
			if (cards.Length == 5)
			{
				type = Evaluate(cards, out key);
			}
			s.SendGame(Joker, SubGm, new { keyCardList = key, cardType = type });
		}

		/// <summary>A room's big hands (cmd 302, 15) and a round's log (cmd 302, 20).</summary>
		[Cmd(GlobalMsg)]
		static void OnGlobalMsg(Session s, Msg m)
		{
			if (m.Str("gameId") != Joker || s.Account == null)
			{
				return;
			}
			JsonObject query = JsonNode.Parse(m.Str("subMsg") ?? "{}") as JsonObject ?? new JsonObject();
			int subMsgId = m.Int("subMsgId");
			object answer = null;
			if (subMsgId == MsgHistory)
			{
				int roomId = (int?)query["roomId"] ?? 0;
				Table t = Machine(Joker, roomId.ToString());
				answer = new { roomId, histroyList = t == null ? new HistoryDetail[0] : t.History.ToArray() };
			}
			else if (subMsgId == MsgGameLog)
			{
				int roomId = (int?)query["room_id"] ?? 0;
				long periode = (long?)query["periode"] ?? 0;
				logs.TryGetValue(roomId + "/" + periode, out List<object> steps);
				answer = new { room_id = roomId, periode, detail = Json(steps ?? new List<object>()) };
			}
			if (answer != null)
			{
				s.Send(new { cmd = GlobalMsg, body = new { gameId = Joker, subMsgId, subMsg = Json(answer) } });
			}
		}

		static void Collect(Account a, Table t)
		{
			if (t.Win > 0)
			{
				State.ChangeCoin(a, t.Win);
				t.Win = 0;
			}
		}

		/// <summary>A step of a round's log, as the record page reads it: a stake is negative, a hand's
		/// winscore its win (or, lost, its stake).</summary>
		static void Log(Table t, Account a, string type, Dictionary<string, object> step)
		{
			string key = t.Room.Id + "/" + t.Periode;
			if (!logs.TryGetValue(key, out List<object> steps))
			{
				logs[key] = steps = new List<object>();
			}
			step["id"] = steps.Count + 1;
			step["periode"] = t.Periode.ToString();
			step["name"] = a.NickName;
			step["type"] = type;
			step["savetime"] = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
			steps.Add(step);
		}

		/// <summary>The hand's type (0 none, 1 ace pair ... 12 happy royal) and the cards that make it.
		/// The joker stands for any card.</summary>
		public static int Evaluate(int[] hand, out int[] key)
		{
			int jokers = hand.Count(c => c == 66);
			int[] cards = hand.Where(c => c != 66).ToArray();
			int[] ranks = cards.Select(c => c % 16).ToArray();
			List<IGrouping<int, int>> groups = ranks.GroupBy(r => r).OrderByDescending(g => g.Count()).ToList();
			int most = (groups.Count > 0 ? groups[0].Count() : 0) + jokers;
			bool flush = cards.Select(c => c / 16).Distinct().Count() <= 1;
			int top = ranks.Distinct().Count() == ranks.Length ? StraightTop(ranks) : 0;
			key = hand;
			if (flush && top == 14)
			{
				return jokers > 0 ? 11 : 12;
			}
			if (most >= 5)
			{
				return 10;
			}
			if (flush && top > 0)
			{
				return 9;
			}
			if (most == 4 || most == 3)
			{
				int rank = groups[0].Key;
				key = hand.Where(c => c == 66 || c % 16 == rank).ToArray();
				if (most == 4)
				{
					return 8;
				}
				if (groups.Count == 2)
				{
					key = hand;
					return jokers > 0 ? 6 : 7;
				}
			}
			if (flush)
			{
				key = hand;
				return 5;
			}
			if (top > 0)
			{
				key = hand;
				return 4;
			}
			if (most == 3)
			{
				return 3;
			}
			if (groups.Count >= 2 && groups[0].Count() == 2 && groups[1].Count() == 2)
			{
				int[] pairs = { groups[0].Key, groups[1].Key };
				key = hand.Where(c => pairs.Contains(c % 16)).ToArray();
				return 2;
			}
			if (ranks.Count(r => r == 1) + jokers >= 2)
			{
				key = hand.Where(c => c == 66 || c % 16 == 1).ToArray();
				return 1;
			}
			key = new int[0];
			return 0;
		}

		/// <summary>The top of the five ranks in a row the cards fit (the jokers fill the gaps), 14 for
		/// ten to ace; 0 when they fit none.</summary>
		static int StraightTop(int[] ranks)
		{
			for (int top = 14; top >= 5; top--)
			{
				int t = top;
				if (ranks.All(r => (r >= t - 4 && r <= t) || (r == 1 && t == 14)))
				{
					return top;
				}
			}
			return 0;
		}
	}
}
