// Stand-in for the game's server: the Bandar tables, where each player bets against the bandar (a
// player who brought more chips than the table's bandar buy-in). Games: 8 DaDu (two dice, the higher
// sum wins), 9 Q and 10 ADuQ (two domino tiles, the pips added, last digit), 11 Sakong (three cards,
// ranks added with pictures as 10, last digit; three pictures beat three aces beat any point). A tie
// goes to the bandar. A round: start (bets), stop bet, dealing (dice stopped or tiles shown by the
// players), result, then who asked leaves. At an ADuQ table every player stakes the table's minimum
// (its client has no bet page). A table with one human gets a player of the server's own, which bets
// the minimum and shows at once.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;

namespace GameServer
{
	public static class Bandar
	{
		const int QuickSeat = 64, RoomEnter = 28, SitDown = 29, StandUp = 30, BackLobby = 32, OpenInputMoney = 87;
		const int SubHandCard = 1, SubBet = 2, SubSameGame = 3, SubLobby = 4, SubStandUp = 5, SubResult = 6, SubStart = 7,
			SubStopBet = 9, SubDealing = 10, SubAddChips = 11, SubShow = 13, SubHistory = 14, SubRoomList = 20;
		const int Wait = 0, Betting = 1, Dealing = 2, Result = 4;
		/// <summary>The client's text id shown to a player stood up for lack of chips.</summary>
		const string NotEnoughReason = "30";

		/// <summary>Seconds of each step (wall time).</summary>
		public static double StartSeconds = 1, BetSeconds = 10, PeekSeconds = 6, DiceSeconds = 3, ResultSeconds = 4;

		static readonly Dictionary<string, int> TableSize = new Dictionary<string, int> { { "8", 8 }, { "9", 8 }, { "10", 9 }, { "11", 6 } };
		static readonly List<Table> tables = new List<Table>();
		static readonly Dictionary<string, List<object>> history = new Dictionary<string, List<object>>();
		static readonly Random random = new Random();
		static int bots;

		sealed class Seat
		{
			public Account A;
			public long Jetton;
			public int Bet, LastBet;
			public int[] Cards;
			public bool Playing, Shown, SameGame, WillLobby, WillStandUp;
			public bool IsBot { get { return A.Id.StartsWith("bot"); } }
		}

		sealed class Table
		{
			public string GameId, RoomId;
			public int RoomType, MaxMember, MinGold, MaxGold, BandarBuyIn;
			public Room Room;
			public Seat[] Seats;
			public readonly List<Account> Viewers = new List<Account>();
			public int Phase, Button = -1, Seq, Round, Timer;
			public DateTime PhaseStart, PhaseEnd;
			public bool Starting;
			public readonly List<int> History = new List<int>();
			public object LastResult = new { AllPlayerCmpRes = new object[0] };
			public bool Dice { get { return GameId == "8"; } }
			public bool Domino { get { return GameId == "9" || GameId == "10"; } }
		}

		static Bandar()
		{
			foreach (KeyValuePair<string, int> game in TableSize)
			{
				for (int level = 2; level <= 4; level++)
				{
					long unit = (long)Math.Pow(10, level + 1);
					for (int i = 1; i <= 2; i++)
					{
						Table t = new Table { GameId = game.Key, RoomId = game.Key + level + i.ToString("00"), RoomType = level, MaxMember = i == 1 ? Math.Min(5, game.Value) : game.Value, MinGold = (int)unit, MaxGold = (int)unit * 10, BandarBuyIn = (int)unit * 50 };
						t.Seats = new Seat[game.Value];
						t.Room = State.GetRoom(t.GameId, t.RoomId, game.Value);
						t.Room.Game = t;
						tables.Add(t);
					}
				}
			}
		}

		static bool IsBandar(string gameId)
		{
			return gameId != null && TableSize.ContainsKey(gameId);
		}

		/// <summary>The table the account looks at (seated or not), if it is a Bandar table.</summary>
		static Table TableOf(Account a)
		{
			return a == null ? null : tables.FirstOrDefault(t => t.Viewers.Contains(a));
		}

		static int ChairOf(Table t, Account a)
		{
			return Array.FindIndex(t.Seats, s => s != null && s.A == a);
		}

		// ---- what the client reads ----

		static object UniqueId(Table t)
		{
			return t.Domino ? (object)t.Round : t.Round.ToString();
		}

		static object Member(Table t, int chair)
		{
			Seat s = t.Seats[chair];
			return new { id = s.A.Id, name = s.A.NickName, icon = s.A.Icon, chair, jetton = s.Jetton };
		}

		static object Chair(Table t, int i, Account to)
		{
			Seat s = t.Seats[i];
			bool visible = s != null && s.Cards != null && (s.Shown || s.A == to || t.Phase == Result);
			return new
			{
				charId = i, playerid = s?.A.Id ?? "", bIsSet = s != null, isPlaying = s != null && s.Playing, isShowCard = s != null && s.Shown,
				isBandarSit = s != null && s.Jetton > t.BandarBuyIn, jetton = s?.Jetton ?? 0, allPacketJetton = s?.A.Coin ?? 0, bet = s?.Bet ?? 0,
				cardList = visible ? s.Cards : new int[0], willLobby = s != null && s.WillLobby, willSameGame = s != null && s.SameGame, willStandUp = s != null && s.WillStandUp
			};
		}

		static object RoomInfo(Table t, Account to)
		{
			int remain = (int)Math.Max(0, (t.PhaseEnd - DateTime.UtcNow).TotalMilliseconds);
			object status = new
			{
				gameStatus = t.Phase, gameUniqueId = UniqueId(t), button = t.Button, curOpRemainSec = remain, curOpAllSce = (int)(t.PhaseEnd - t.PhaseStart).TotalMilliseconds,
				chairStatusList = Enumerable.Range(0, t.Seats.Length).Select(i => Chair(t, i, to)).ToArray(), shortHistory = t.History.ToArray(),
				lastResult = t.LastResult, vedioAddress = "live/" + t.GameId + "/" + t.RoomId, logicSeq = t.Seq
			};
			string fixRoomPrivate = JsonSerializer.Serialize(new { minGold = t.MinGold, maxGold = t.MaxGold, bandarBuyIn = t.BandarBuyIn, gameStatus = status });
			return new { roomId = t.RoomId, roomtype = t.RoomType, maxmember = t.MaxMember, playerCount = t.Seats.Count(s => s != null), fixRoomPrivate };
		}

		static void SendEnter(Table t, Account a, bool reconnect)
		{
			a.Session?.Send(new
			{
				cmd = RoomEnter,
				body = new
				{
					result = true, errmsg = "", gameid = t.GameId, roomid = t.RoomId, roomInfo = RoomInfo(t, a),
					memberlist = Enumerable.Range(0, t.Seats.Length).Where(i => t.Seats[i] != null).Select(i => Member(t, i)).ToArray(),
					isReconnect = reconnect, isCountDownStart = t.Phase == Betting, countDownTime = (int)Math.Max(0, (t.PhaseEnd - DateTime.UtcNow).TotalSeconds)
				}
			});
		}

		/// <summary>A game message to everyone at the table, numbered with the table's next logic sequence.</summary>
		static void Push(Table t, int subCmd, Func<int, object> make)
		{
			object data = make(++t.Seq);
			foreach (Account a in t.Viewers.ToList())
			{
				a.Session?.SendGame(t.GameId, subCmd, data);
			}
		}

		/// <summary>A command to everyone at the table, numbered with the table's next logic sequence.</summary>
		static void PushCmd(Table t, int cmd, Func<int, object> make)
		{
			object body = make(++t.Seq);
			foreach (Account a in t.Viewers.ToList())
			{
				a.Session?.Send(new { cmd, body });
			}
		}

		static void After(Table t, double seconds, Action action)
		{
			int timer = ++t.Timer;
			t.PhaseStart = DateTime.UtcNow;
			t.PhaseEnd = t.PhaseStart.AddSeconds(seconds);
			Server.After(seconds, () => { if (t.Timer == timer) action(); });
		}

		// ---- lobby side: the tables, entering, quick match ----

		[Game("8", SubRoomList), Game("9", SubRoomList), Game("10", SubRoomList), Game("11", SubRoomList)]
		static void OnRoomList(Session s, Msg m)
		{
			s.SendGame(m.GameId, SubRoomList, new { roomList = tables.Where(t => t.GameId == m.GameId).Select(t => RoomInfo(t, s.Account)).ToArray() });
		}

		[Cmd(RoomEnter)]
		static void OnRoomEnter(Session s, Msg m)
		{
			if (s.Account == null)
			{
				return;
			}
			if (!IsBandar(m.Str("gameid")))
			{
				Table at = TableOf(s.Account);
				if (at != null && ChairOf(at, s.Account) < 0)
				{
					at.Viewers.Remove(s.Account);
				}
				return;
			}
			Table t = tables.FirstOrDefault(x => x.GameId == m.Str("gameid") && x.RoomId == m.Str("roomid"));
			Enter(s, t);
		}

		/// <summary>The quick seat: a table of the stake level with a free seat (of the seat count asked, if one
		/// has); the client then enters it.</summary>
		[Cmd(QuickSeat)]
		static void OnQuickSeat(Session s, Msg m)
		{
			string gameId = m.Str("gameid");
			if (!IsBandar(gameId) || s.Account == null)
			{
				return;
			}
			int players = m.Int("maxPlayer");
			IEnumerable<Table> free = tables.Where(t => t.GameId == gameId && t.RoomType == m.Int("roomType") && t.Seats.Take(t.MaxMember).Any(x => x == null));
			Table table = free.FirstOrDefault(t => t.MaxMember == players) ?? free.FirstOrDefault();
			s.Send(new { cmd = QuickSeat, body = new { result = table != null, errmsg = table == null ? "No free table" : "", gameid = gameId, roomid = table?.RoomId ?? "" } });
		}

		static void Enter(Session s, Table t)
		{
			Account a = s.Account;
			Table at = TableOf(a);
			string error = t == null ? "No free table" : at != null && at != t && ChairOf(at, a) >= 0 ? "You are sitting at another table" : null;
			if (error != null)
			{
				s.Send(new { cmd = RoomEnter, body = new { result = false, errmsg = error } });
				return;
			}
			at?.Viewers.Remove(a);
			t.Viewers.Add(a);
			SendEnter(t, a, ChairOf(t, a) >= 0);
		}

		/// <summary>The room again, for a client whose logic sequence fell out of step.</summary>
		[Cmd(Cmds.RevertGame)]
		static void OnRevert(Session s, Msg m)
		{
			Table t = TableOf(s.Account);
			if (t != null)
			{
				SendEnter(t, s.Account, true);
			}
		}

		// ---- at the table: sitting, standing, leaving ----

		static void Refuse(Session s, Table t)
		{
			s.Send(new { cmd = SitDown, body = new { chair = -1, logicSeq = t.Seq } });
		}

		[Cmd(OpenInputMoney)]
		static void OnOpenInputMoney(Session s, Msg m)
		{
			Table t = TableOf(s.Account);
			int chair = m.Int("sitNum");
			if (t != null && (chair < 0 || chair >= t.MaxMember || t.Seats[chair] != null))
			{
				Refuse(s, t);
			}
		}

		[Cmd(SitDown)]
		static void OnSitDown(Session s, Msg m)
		{
			Account a = s.Account;
			Table t = TableOf(a);
			if (t == null || m.Str("roomid") != t.RoomId)
			{
				return;
			}
			int chair = m.Int("chair");
			long take = m.Long("takeInJetton");
			if (chair < 0 || chair >= t.MaxMember || t.Seats[chair] != null || ChairOf(t, a) >= 0 || take < t.MinGold || take > a.Coin)
			{
				Refuse(s, t);
				return;
			}
			Sit(t, a, chair, take);
			CheckStart(t);
		}

		static void Sit(Table t, Account a, int chair, long take)
		{
			State.SitDown(a, t.Room, chair);
			t.Seats[chair] = new Seat { A = a, Jetton = take };
			PushCmd(t, SitDown, seq => new { chair, member = Member(t, chair), isPlaying = false, logicSeq = seq });
		}

		static void Stand(Table t, int chair, string reason)
		{
			Seat s = t.Seats[chair];
			t.Seats[chair] = null;
			if (s.A.Room == t.Room)
			{
				State.StandUp(s.A);
			}
			if (t.Button == chair)
			{
				t.Button = -1;
			}
			PushCmd(t, StandUp, seq => new { chair, reason, logicSeq = seq });
		}

		static void ToLobby(Table t, Account a)
		{
			int chair = ChairOf(t, a);
			if (chair >= 0)
			{
				Stand(t, chair, "0");
			}
			t.Viewers.Remove(a);
			a.Session?.Send(new { cmd = BackLobby, body = new { coin = a.Coin, reason = "" } });
			DropBots(t);
		}

		/// <summary>This player's seat at its table, or null (a looker, or not at a Bandar table).</summary>
		static Seat SeatOf(Session s, out Table t, out int chair)
		{
			t = TableOf(s.Account);
			chair = t == null ? -1 : ChairOf(t, s.Account);
			return chair >= 0 ? t.Seats[chair] : null;
		}

		static bool InRound(Table t, Seat seat)
		{
			return t.Phase != Wait && seat.Playing;
		}

		[Game("8", SubLobby), Game("9", SubLobby), Game("10", SubLobby), Game("11", SubLobby)]
		static void OnWillLobby(Session s, Msg m)
		{
			Seat seat = SeatOf(s, out Table t, out int chair);
			if (t == null)
			{
				return;
			}
			if (seat != null && InRound(t, seat))
			{
				seat.WillLobby = !seat.WillLobby;
				Push(t, SubLobby, seq => new { iCharId = chair, willLobby = seat.WillLobby, logicSeq = seq });
				return;
			}
			s.SendGame(t.GameId, SubLobby, new { iCharId = chair, willLobby = true, logicSeq = t.Seq });
			ToLobby(t, s.Account);
		}

		[Game("8", SubStandUp), Game("9", SubStandUp), Game("10", SubStandUp), Game("11", SubStandUp)]
		static void OnWillStandUp(Session s, Msg m)
		{
			Seat seat = SeatOf(s, out Table t, out int chair);
			if (seat == null)
			{
				return;
			}
			seat.WillStandUp = !seat.WillStandUp || !InRound(t, seat);
			Push(t, SubStandUp, seq => new { iCharId = chair, willStandUp = seat.WillStandUp, logicSeq = seq });
			if (!InRound(t, seat))
			{
				Stand(t, chair, "0");
				DropBots(t);
			}
		}

		[Game("8", SubSameGame), Game("9", SubSameGame), Game("10", SubSameGame), Game("11", SubSameGame)]
		static void OnSameGame(Session s, Msg m)
		{
			Seat seat = SeatOf(s, out Table t, out int chair);
			if (seat != null)
			{
				seat.SameGame = !seat.SameGame;
				Push(t, SubSameGame, seq => new { iCharId = chair, willSameGame = seat.SameGame, logicSeq = seq });
			}
		}

		/// <summary>Chips from the coins held to the table (never more than the coins).</summary>
		[Game("8", SubAddChips), Game("9", SubAddChips), Game("10", SubAddChips), Game("11", SubAddChips)]
		static void OnAddChips(Session s, Msg m)
		{
			Seat seat = SeatOf(s, out Table t, out int chair);
			long add = m.Long("betCount");
			if (seat == null || add <= 0 || seat.Jetton + add > seat.A.Coin)
			{
				return;
			}
			seat.Jetton += add;
			Push(t, SubAddChips, seq => new { iCharId = chair, addToJetton = seat.Jetton, allPacketJetton = seat.A.Coin, bet = seat.Bet, logicSeq = seq });
			CheckStart(t);
		}

		[Game("8", SubHistory), Game("9", SubHistory), Game("10", SubHistory), Game("11", SubHistory)]
		static void OnHistory(Session s, Msg m)
		{
			history.TryGetValue(m.GameId + "/" + s.Account?.Id, out List<object> records);
			s.SendGame(m.GameId, SubHistory, new { records = (records ?? new List<object>()).ToArray() });
		}

		// ---- the round ----

		static bool CanBeBandar(Table t, Seat s)
		{
			return s != null && s.Jetton > t.BandarBuyIn;
		}

		static Account NewBot()
		{
			bots++;
			return new Account { Id = "bot" + bots, Name = "bot" + bots, NickName = "Bot " + bots, Icon = "0", Coin = 1000000000 };
		}

		/// <summary>A table with players starts a round soon: the server seats a bandar or a second player of its
		/// own when a human has no one to play with.</summary>
		static void CheckStart(Table t)
		{
			if (t.Phase != Wait || t.Starting || !t.Seats.Any(s => s != null && !s.IsBot))
			{
				return;
			}
			int free = Array.IndexOf(t.Seats.Take(t.MaxMember).ToArray(), null);
			if (free >= 0 && !t.Seats.Any(s => CanBeBandar(t, s)))
			{
				Sit(t, NewBot(), free, t.BandarBuyIn * 5L);
			}
			free = Array.IndexOf(t.Seats.Take(t.MaxMember).ToArray(), null);
			if (free >= 0 && t.Seats.Count(s => s != null && s.Jetton >= t.MinGold) < 2)
			{
				Sit(t, NewBot(), free, t.MinGold * 20L);
			}
			t.Starting = true;
			After(t, StartSeconds, () => StartRound(t));
		}

		/// <summary>Bots leave a table no human sits at any more.</summary>
		static void DropBots(Table t)
		{
			if (t.Phase == Wait && !t.Seats.Any(s => s != null && !s.IsBot))
			{
				for (int i = 0; i < t.Seats.Length; i++)
				{
					if (t.Seats[i] != null)
					{
						Stand(t, i, "0");
					}
				}
			}
		}

		static void StartRound(Table t)
		{
			t.Starting = false;
			List<int> seated = Enumerable.Range(0, t.Seats.Length).Where(i => t.Seats[i] != null && t.Seats[i].Jetton >= t.MinGold).ToList();
			if (!CanBeBandar(t, t.Button >= 0 ? t.Seats[t.Button] : null))
			{
				t.Button = seated.Where(i => CanBeBandar(t, t.Seats[i])).OrderBy(i => t.Seats[i].IsBot).DefaultIfEmpty(-1).First();
			}
			if (t.Button < 0 || seated.Count < 2 || !t.Seats.Any(s => s != null && !s.IsBot))
			{
				DropBots(t);
				return;
			}
			t.Round++;
			foreach (Seat s in t.Seats.Where(s => s != null))
			{
				s.Playing = s.Jetton >= t.MinGold;
				s.Bet = 0;
				s.Cards = null;
				s.Shown = false;
			}
			t.Phase = Betting;
			After(t, BetSeconds, () => StopBet(t));
			Push(t, SubStart, seq => new
			{
				playerIdList = seated.Select(i => Chair(t, i, null)).ToArray(), gameUniqueId = UniqueId(t), button = t.Button,
				waitTime = (int)(BetSeconds * 1000), shortHistory = t.History.ToArray(), logicSeq = seq
			});
			Server.After(0.3, () =>
			{
				for (int i = 0; i < t.Seats.Length; i++)
				{
					Seat s = t.Seats[i];
					if (t.Phase == Betting && s != null && (s.IsBot || t.GameId == "10" || (s.SameGame && s.LastBet > 0)))
					{
						PlaceBet(t, i, s.IsBot || t.GameId == "10" ? t.MinGold : s.LastBet);
					}
				}
			});
		}

		/// <summary>A bet is taken from a playing player (not the bandar) once a round, within the table's limits,
		/// the chips on the table and what the bandar can still cover.</summary>
		static bool PlaceBet(Table t, int chair, int bet)
		{
			Seat s = t.Seats[chair];
			long covered = t.Seats.Where(x => x != null).Sum(x => (long)x.Bet);
			if (t.Phase != Betting || s == null || !s.Playing || chair == t.Button || s.Bet > 0 || bet < t.MinGold || bet > t.MaxGold || bet > s.Jetton
				|| covered + bet > t.Seats[t.Button].Jetton)
			{
				return false;
			}
			s.Bet = bet;
			s.LastBet = bet;
			Push(t, SubBet, seq => new { iCharId = chair, betCount = bet, totalJetton = s.Jetton, allPacketJetton = s.A.Coin, logicSeq = seq });
			if (Enumerable.Range(0, t.Seats.Length).All(i => i == t.Button || t.Seats[i] == null || !t.Seats[i].Playing || t.Seats[i].Bet > 0))
			{
				StopBet(t);
			}
			return true;
		}

		[Game("8", SubBet), Game("9", SubBet), Game("10", SubBet), Game("11", SubBet)]
		static void OnBet(Session s, Msg m)
		{
			if (SeatOf(s, out Table t, out int chair) != null)
			{
				PlaceBet(t, chair, m.Int("betCount"));
			}
		}

		static void StopBet(Table t)
		{
			if (t.Phase != Betting)
			{
				return;
			}
			for (int i = 0; i < t.Seats.Length; i++)
			{
				if (t.Seats[i] != null && i != t.Button && t.Seats[i].Bet == 0)
				{
					t.Seats[i].Playing = false;
				}
			}
			List<int> playing = Enumerable.Range(0, t.Seats.Length).Where(i => t.Seats[i] != null && t.Seats[i].Playing).ToList();
			double wait = t.Dice ? DiceSeconds : t.Domino ? PeekSeconds : DiceSeconds;
			t.Phase = Dealing;
			Push(t, SubStopBet, seq => new
			{
				gameStatus = Dealing, gameUniqueId = UniqueId(t), waitTime = (int)(wait * 1000), logicSeq = seq,
				chairBetSure = playing.Select(i => new { charId = i, bet = t.Seats[i].Bet, totalJetton = t.Seats[i].Jetton, allPacketJetton = t.Seats[i].A.Coin }).ToArray()
			});
			if (playing.Count < 2)
			{
				EndRound(t);
				return;
			}
			After(t, wait, () => Settle(t));
			Push(t, SubDealing, seq => new { waitTime = (int)(wait * 1000), logicSeq = seq });
			List<int> deck = t.Domino ? Enumerable.Range(0, 7).SelectMany(a => Enumerable.Range(a, 7 - a).Select(b => a * 10 + b)).ToList()
				: Enumerable.Range(0, 4).SelectMany(suit => Enumerable.Range(1, 13).Select(rank => suit * 16 + rank)).ToList();
			foreach (int i in playing)
			{
				Seat s = t.Seats[i];
				s.Cards = t.Dice ? new[] { random.Next(1, 7), random.Next(1, 7) } : Enumerable.Range(0, t.Domino ? 2 : 3).Select(_ => Draw(deck)).ToArray();
				if (!t.Dice)
				{
					Push(t, SubHandCard, seq => new { charId = i, cardList = s.Cards, logicSeq = seq });
				}
			}
			if (!t.GameId.Equals("11"))
			{
				foreach (int i in playing.Where(i => t.Seats[i].IsBot))
				{
					Show(t, i);
				}
			}
		}

		static int Draw(List<int> deck)
		{
			int at = random.Next(deck.Count);
			int card = deck[at];
			deck.RemoveAt(at);
			return card;
		}

		/// <summary>A player's dice stopped (DaDu: sent to the table) or tiles shown (Q, ADuQ); when every
		/// player has, the round is settled.</summary>
		static void Show(Table t, int chair)
		{
			Seat s = t.Seats[chair];
			if (t.Phase != Dealing || s == null || !s.Playing || s.Shown || t.GameId == "11")
			{
				return;
			}
			s.Shown = true;
			if (t.Dice)
			{
				Push(t, SubHandCard, seq => new { charId = chair, cardList = s.Cards, logicSeq = seq });
			}
			else
			{
				foreach (Account a in t.Viewers.ToList())
				{
					a.Session?.SendGame(t.GameId, SubShow, new { charId = chair, cardList = s.Cards });
				}
			}
			if (t.Seats.All(x => x == null || !x.Playing || x.Shown))
			{
				Settle(t);
			}
		}

		[Game("8", SubShow), Game("9", SubShow), Game("10", SubShow)]
		static void OnShow(Session s, Msg m)
		{
			if (SeatOf(s, out Table t, out int chair) != null)
			{
				Show(t, chair);
			}
		}

		/// <summary>The hand's rank: the higher wins, a tie goes to the bandar.</summary>
		public static int Score(string gameId, int[] cards)
		{
			if (gameId == "8")
			{
				return cards.Sum();
			}
			if (gameId == "11")
			{
				int[] ranks = cards.Select(c => Math.Min(c % 16, 10)).ToArray();
				return ranks.All(r => r == 10) ? 12 : ranks.All(r => r == 1) ? 11 : ranks.Sum() % 10;
			}
			return cards.Sum(c => c / 10 + c % 10) % 10;
		}

		static void Settle(Table t)
		{
			if (t.Phase != Dealing)
			{
				return;
			}
			for (int i = 0; i < t.Seats.Length; i++)
			{
				if (t.Dice && t.Seats[i] != null && t.Seats[i].Playing && !t.Seats[i].Shown)
				{
					Show(t, i);
				}
			}
			if (t.Phase != Dealing)
			{
				return;
			}
			Seat bandar = t.Seats[t.Button];
			int bandarScore = Score(t.GameId, bandar.Cards);
			List<object> results = new List<object>();
			long bandarNet = 0;
			int won = 0, lost = 0;
			for (int i = 0; i < t.Seats.Length; i++)
			{
				Seat s = t.Seats[i];
				if (s == null || !s.Playing || i == t.Button)
				{
					continue;
				}
				long delta = Score(t.GameId, s.Cards) > bandarScore ? s.Bet : -s.Bet;
				won += delta > 0 ? 1 : 0;
				lost += delta < 0 ? 1 : 0;
				Pay(s, delta);
				Pay(bandar, -delta);
				bandarNet -= delta;
				results.Add(Cmp(t, i, delta));
				Record(t, s, delta, bandar);
			}
			results.Add(Cmp(t, t.Button, bandarNet));
			Record(t, bandar, bandarNet, bandar);
			t.History.Insert(0, won == 0 ? 1 : lost == 0 ? 3 : 2);
			if (t.History.Count > 9)
			{
				t.History.RemoveAt(9);
			}
			t.LastResult = new { AllPlayerCmpRes = results.ToArray() };
			t.Phase = Result;
			After(t, ResultSeconds, () => EndRound(t));
			Push(t, SubResult, seq => new { AllPlayerCmpRes = results.ToArray(), logicSeq = seq });
		}

		static void Pay(Seat s, long delta)
		{
			s.Jetton += delta;
			State.ChangeCoin(s.A, delta);
		}

		static object Cmp(Table t, int chair, long delta)
		{
			Seat s = t.Seats[chair];
			return new { CharId = chair, playerid = s.A.Id, bet = s.Bet, winJetton = delta, feeJetton = 0, totalJetton = s.Jetton, allPacketJetton = s.A.Coin, holeCards = s.Cards };
		}

		static void Record(Table t, Seat s, long delta, Seat bandar)
		{
			if (s.IsBot)
			{
				return;
			}
			string key = t.GameId + "/" + s.A.Id;
			if (!history.TryGetValue(key, out List<object> records))
			{
				history[key] = records = new List<object>();
			}
			records.Insert(0, new { gameUniqueId = t.Round.ToString(), roomId = t.RoomId, bet = s.Bet, winJetton = delta, cards = s.Cards, bandarCards = bandar.Cards });
			if (records.Count > 20)
			{
				records.RemoveAt(20);
			}
		}

		/// <summary>After a round: who asked leaves or stands up, who has too few chips stands up, and the next
		/// round comes.</summary>
		static void EndRound(Table t)
		{
			t.Phase = Wait;
			t.PhaseEnd = DateTime.UtcNow;
			for (int i = 0; i < t.Seats.Length; i++)
			{
				Seat s = t.Seats[i];
				if (s == null)
				{
					continue;
				}
				s.Playing = false;
				s.Bet = 0;
				if (s.WillLobby)
				{
					ToLobby(t, s.A);
				}
				else if (s.WillStandUp || s.Jetton < t.MinGold)
				{
					Stand(t, i, s.WillStandUp ? "0" : NotEnoughReason);
				}
			}
			DropBots(t);
			CheckStart(t);
		}
	}
}
