// Stand-in for the game's server: the lottery (game 40). Six countries, each drawing a 4-digit
// number (with a second and third prize) every DrawSeconds with System.Random. Entering a country
// (cmd 28, roomid = the country, roomtype 0/1 = the 4D play of mode A/B) gives its plays: their
// odds (parts of 10000: 30000000 pays 3000 times), discounts (parts of 10000) and stakes. A slip
// (sub-command 1) is refused when empty, past the balance, for a play or bet type the country
// lacks, a blocked number or a stake outside the play's limits; each line's paid amount is the
// stake less the play's discount. At a draw each waiting bet wins by its play's rule on the first
// prize (odds), else on the second (odds_1) or third (odds_2).
using System;
using System.Collections.Generic;
using System.Linq;

namespace GameServer
{
	public static class Lottery
	{
		public const string GameId = "40";
		const int RoomEnter = 28, BackLobby = 32, History = 106, WinNumber = 107, WinWinner = 108, LobbyWord = 109;
		const int SubSendBet = 1, SubCountryList = 11, SubBackLobby = 12, SubBalance = 14;

		/// <summary>The draws; a test may seed it.</summary>
		public static Random Random = new Random();
		/// <summary>Seconds between two draws of a country.</summary>
		public static double DrawSeconds = 600;

		public static readonly string[] Countries = { "", "INDOLOTERE 11.30", "KOREA", "CHINA4D", "SINGAPORE", "SINGAPORE49", "INDOLOTERE 17.30" };
		/// <summary>The plays beside the 4D one (1 in mode A, 2 in mode B) that every country offers.</summary>
		static readonly int[] OtherPlays = { 3, 4, 5, 6, 8, 9, 10, 11, 12, 13 };
		/// <summary>Odds of the 4D play's bets by the digits they read: four, three, two.</summary>
		static readonly int[] DigitOdds = { 30000000, 4000000, 700000 };
		public const long MinBet = 100, MaxBet = 1000000;
		public const string BlockedNumber = "0000";

		public sealed class Bet
		{
			public string time, periode, betNumber, status = "wait";
			public int countryType, roomType, betType, betType_2, odds, odds_1, odds_2, disc;
			public long betJetton, betActualJetton, winJetton;
			public Account Owner;
		}

		public sealed class Draw { public string periode, date, number1st, number2st, number3st; public int countryType; }

		sealed class Country
		{
			public int Type, Periode = 1;
			public DateTime Next = DateTime.UtcNow.AddSeconds(DrawSeconds);
			public readonly List<Draw> Draws = new List<Draw>();
		}

		static readonly Country[] countries = Enumerable.Range(0, Countries.Length).Select(i => new Country { Type = i }).ToArray();
		/// <summary>Every bet taken, oldest first.</summary>
		public static readonly List<Bet> Bets = new List<Bet>();
		static readonly System.Text.Json.JsonSerializerOptions fields = new System.Text.Json.JsonSerializerOptions { IncludeFields = true };
		static readonly Dictionary<Account, int> logicSeq = new Dictionary<Account, int>();

		static int NextSeq(Account a)
		{
			logicSeq.TryGetValue(a, out int seq);
			return logicSeq[a] = seq + 1;
		}

		static Country CountryOf(Account a)
		{
			return a?.Room != null && a.Room.GameId == GameId && int.TryParse(a.Room.Id, out int c) && c > 0 && c < countries.Length ? countries[c] : null;
		}

		static readonly Dictionary<Account, bool> modeA = new Dictionary<Account, bool>();

		static bool ModeA(Account a) { return modeA[a]; }

		public sealed class Odds { public int betType, odds, odds_1, odds_2; }
		public sealed class Disc { public int disc_normal, disc_4d = 6600, disc_3d = 5900, disc_2d = 2900; }
		public sealed class Special { public string specalNum; public int odds; }
		public sealed class SpecialOdds { public int betType; public Special[] detail; }
		/// <summary>A play of a country as the client reads it (oneRoom).</summary>
		public sealed class Play
		{
			public int roomType, multiple = 1;
			public Odds[] odds;
			public SpecialOdds[] specailOdds = new SpecialOdds[0], blockNum = new SpecialOdds[0];
			public Disc disc = new Disc();
			public long minBet = MinBet, maxBet = MaxBet;
		}

		/// <summary>The plays of a country: the 4D one (bet types 1 to 3 read 4, 3 and 2 digits) and the others (bet types 1 and 2).</summary>
		static List<Play> Rooms(bool modeA)
		{
			return new[] { modeA ? 1 : 2 }.Concat(OtherPlays).Select(roomType => roomType <= 2
				? new Play
				{
					roomType = roomType, odds = Enumerable.Range(1, 5).Select(t => DigitOdds[4 - Digits(t)]).Select((o, i) => new Odds { betType = (modeA ? 1 : 21) + i, odds = o, odds_1 = o / 10, odds_2 = o / 20 }).ToArray(),
					blockNum = new[] { new SpecialOdds { betType = modeA ? 1 : 21, detail = new[] { new Special { specalNum = BlockedNumber } } } }
				}
				: PanelPlay(roomType)).ToList();
		}

		/// <summary>Draws every country whose time has come (the client's requests look at the draws).</summary>
		static void DrawDue()
		{
			foreach (Country c in countries.Skip(1).Where(c => DateTime.UtcNow >= c.Next))
			{
				DrawNow(c.Type);
			}
		}

		/// <summary>Draws a country's number now and settles the bets waiting on it; a test may call it.</summary>
		public static Draw DrawNow(int countryType)
		{
			Country c = countries[countryType];
			Draw d = new Draw { countryType = countryType, periode = c.Periode.ToString(), date = DateTime.UtcNow.ToString("yyyy-MM-dd"), number1st = Number(), number2st = Number(), number3st = Number() };
			c.Draws.Add(d);
			c.Periode++;
			c.Next = DateTime.UtcNow.AddSeconds(DrawSeconds);
			foreach (Bet b in Bets.Where(b => b.status == "wait" && b.countryType == countryType && b.periode == d.periode))
			{
				int odds = Wins(d.number1st, b) ? b.odds : Wins(d.number2st, b) ? b.odds_1 : Wins(d.number3st, b) ? b.odds_2 : 0;
				b.winJetton = b.betJetton * odds / 10000;
				b.status = b.winJetton > 0 ? "win" : "lose";
				if (b.winJetton > 0)
				{
					State.ChangeCoin(b.Owner, b.winJetton);
				}
			}
			return d;
		}

		static string Number() { return Random.Next(10000).ToString("D4"); }

		// The bet types the bet panels send. The 4D play: 1 4D, 2 3D, 3 2D front, 4 2D middle, 5 2D rear
		// (21 to 25 in mode B), each on its own places of the number; Colok Jitu (play 3): 101 to 104, one digit
		// on the 1st to 4th place; Colok Bebas 2D (play 5): 301, both digits anywhere in the number.
		static readonly Dictionary<int, int[]> PanelBets = new Dictionary<int, int[]> { { 3, new[] { 101, 102, 103, 104 } }, { 5, new[] { 301 } } };

		// Plays 8 to 13, the quick bet's rows and the Kembang-Kempis and Kombinasi panels. A pair is two
		// neighbouring places of the number (0 front: 1st-2nd, 1 middle: 2nd-3rd, 2 rear: 3rd-4th); a digit's side
		// is 0 big (5-9), 1 small (0-4), 2 odd, 3 even, as the Dasar and 50-50 rows name them. Tengah Tepi (8): 601
		// the rear pair 25-74, 602 00-24 or 75-99; Dasar (9): 701-704 the side of the rear pair's sum taken to one
		// digit; 50-50 (10): 801-816 = 801 + place * 4 + side; Silang Homo (11): 901-906 = 901 + pair * 2 + (0
		// parities differ, 1 alike); Kembang Kempis (12): 1001-1009 = 1001 + pair * 3 + (0 rising, 1 falling, 2
		// twin); Kombinasi (13): 2001-2016 = 2001 + place * 4 + its row's pick (odd, even, big, small), with
		// betType_2 on another place, both to hold.
		static readonly Dictionary<int, int[]> QuickBets = new Dictionary<int, int[]>
		{
			{ 8, new[] { 601, 602 } }, { 9, Enumerable.Range(701, 4).ToArray() }, { 10, Enumerable.Range(801, 16).ToArray() },
			{ 11, Enumerable.Range(901, 6).ToArray() }, { 12, Enumerable.Range(1001, 9).ToArray() }, { 13, Enumerable.Range(2001, 16).ToArray() }
		};
		/// <summary>The discount of plays 8 to 13 (parts of 10000; the others give none); their stakes are typed in thousands (multiple).</summary>
		public const int QuickDisc = 1000;

		/// <summary>A play beside the 4D one: its bet types at odds by their chance (a twin, a pair of sides), its discount and multiple.</summary>
		static Play PanelPlay(int roomType)
		{
			int[] types = PanelBets.TryGetValue(roomType, out int[] t) || QuickBets.TryGetValue(roomType, out t) ? t : new[] { 1, 2 };
			return new Play
			{
				roomType = roomType, disc = new Disc { disc_normal = roomType >= 8 ? QuickDisc : 0 }, multiple = roomType >= 8 ? 1000 : 1,
				odds = types.Select(b => new Odds { betType = b, odds = b >= 2001 ? 39000 : b >= 1001 && (b - 1001) % 3 == 2 ? 90000 : b >= 1001 ? 21000 : 19500 }).ToArray()
			};
		}

		static bool Side(int d, int side) { return side == 0 ? d >= 5 : side == 1 ? d <= 4 : side == 2 ? d % 2 == 1 : d % 2 == 0; }

		/// <summary>Whether a prize wins a bet of plays 8 to 13.</summary>
		static bool QuickWins(string number, Bet b)
		{
			int t = b.betType, rear = int.Parse(number.Substring(2)), sum = rear / 10 + rear % 10;
			switch (b.roomType)
			{
				case 8: return (rear >= 25 && rear <= 74) == (t == 601);
				case 9: return Side(sum >= 10 ? sum - 9 : sum, t - 701);
				case 10: return Side(number[(t - 801) / 4] - '0', (t - 801) % 4);
				case 11: return (number[(t - 901) / 2] % 2 == number[(t - 901) / 2 + 1] % 2) == ((t - 901) % 2 == 1);
				case 12: return Math.Sign(number[(t - 1001) / 3] - number[(t - 1001) / 3 + 1]) == new[] { -1, 1, 0 }[(t - 1001) % 3];
				default: return new[] { t, b.betType_2 }.All(k => Side(number[(k - 2001) / 4] - '0', ((k - 2001) % 4 + 2) % 4));
			}
		}

		/// <summary>Whether a Kombinasi bet lacks its second pick from the play's table, on another place.</summary>
		static bool TakesOnePlace(Bet b)
		{
			return b.roomType == 13 && (b.betType_2 < 2001 || b.betType_2 > 2016 || (b.betType - 2001) / 4 == (b.betType_2 - 2001) / 4);
		}

		/// <summary>The digits a bet of the 4D play reads.</summary>
		static int Digits(int betType) { return betType % 20 == 1 ? 4 : betType % 20 == 2 ? 3 : 2; }

		/// <summary>Whether a prize's number wins a bet, by its play's rule.</summary>
		static bool Wins(string number, Bet b)
		{
			if (b.roomType <= 2)
			{
				int t = b.betType % 20;
				return number.Substring(t == 3 ? 0 : t == 4 ? 1 : 4 - Digits(t), Digits(t)) == b.betNumber;
			}
			if (b.roomType >= 8)
			{
				return QuickWins(number, b);
			}
			if (b.betType >= 101 && b.betType <= 104)
			{
				return b.betNumber.Length == 1 && number[b.betType - 101] == b.betNumber[0];
			}
			if (b.betType == 301)
			{
				return b.betNumber.Length == 2 && number.IndexOf(b.betNumber[0]) >= 0 && number.Remove(number.IndexOf(b.betNumber[0]), 1).IndexOf(b.betNumber[1]) >= 0;
			}
			return Ends(number, b.betNumber);
		}

		static bool Ends(string number, string bet) { return !string.IsNullOrEmpty(bet) && bet.All(char.IsDigit) && number.EndsWith(bet); }

		// ------------------------------------------------------------------ the country page

		[Game(GameId, SubCountryList)]
		static void OnCountryList(Session s, Msg m)
		{
			if (s.Account == null)
			{
				return;
			}
			DrawDue();
			var list = countries.Skip(1).Select(c => new
			{
				countryType = c.Type, showName = Countries[c.Type], roomTypeList = new[] { 1, 2 }.Concat(OtherPlays).ToArray(), betIsOpen = true,
				openLeftSecond = (int)(c.Next - DateTime.UtcNow).TotalSeconds, openShowStr = "PERIODE " + c.Periode, notOpenShowStr = "", notOpenShowDate = ""
			}).ToArray();
			var video = countries.Skip(1).Take(2).Select(c => new { countryType = c.Type, countryName = Countries[c.Type], videoStatus = 2, timeVedioAddress = "", timeVedioTime = new[] { c.Next.ToString("HH:mm") } }).ToArray();
			s.SendGame(GameId, SubCountryList, new { result = true, reason = "", haveCountryTypes = list.Select(c => c.countryType).ToArray(), countryList = list, vidioShow = video });
		}

		[Cmd(LobbyWord)]
		static void OnLobbyWord(Session s, Msg m)
		{
			if (s.Account != null && m.Str("gameId") == GameId)
			{
				s.Send(new { cmd = LobbyWord, body = new { word = s.Account.Coin < MinBet ? "Not enough coins to bet" : "" } });
			}
		}

		// ------------------------------------------------------------------ entering and leaving a country

		[Cmd(RoomEnter)]
		static void OnRoomEnter(Session s, Msg m)
		{
			if (s.Account == null || m.Str("gameid") != GameId)
			{
				return;
			}
			if (!int.TryParse(m.Str("roomid"), out int c) || c <= 0 || c >= countries.Length)
			{
				s.Send(new { cmd = RoomEnter, body = new { result = false, errmsg = "No such country", gameid = GameId } });
				return;
			}
			State.SitDown(s.Account, State.GetRoom(GameId, c.ToString(), 1000));
			modeA[s.Account] = m.Int("roomtype") != 1;
			SendEnter(s, false);
		}

		[Cmd(Cmds.RevertGame)]
		static void OnRevertGame(Session s, Msg m)
		{
			if (CountryOf(s.Account) != null)
			{
				SendEnter(s, true);
			}
		}

		static void SendEnter(Session s, bool reconnect)
		{
			Account a = s.Account;
			Country c = CountryOf(a);
			DrawDue();
			object status = new { countryType = c.Type, isPlayModeA = ModeA(a), gameUniqueId = c.Periode.ToString(), dateStr = c.Next.ToString("yyyy-MM-dd HH:mm"), logicSeq = NextSeq(a), roomLists = Rooms(ModeA(a)) };
			s.Send(new
			{
				cmd = RoomEnter,
				body = new
				{
					result = true, errmsg = "", gameid = GameId, roomid = c.Type.ToString(), isReconnect = reconnect,
					roomInfo = new { roomtype = ModeA(a) ? 0 : 1, fixRoomPrivate = System.Text.Json.JsonSerializer.Serialize(status, status.GetType(), fields) },
					memberlist = new[] { new { id = a.Id, name = a.NickName, icon = a.Icon, chair = 0, jetton = a.Coin } }
				}
			});
		}

		[Cmd(BackLobby)]
		static void OnBackLobby(Session s, Msg m)
		{
			Account a = s.Account;
			if (CountryOf(a) == null)
			{
				return;
			}
			State.StandUp(a);
			s.SendGame(GameId, SubBackLobby, new { result = true, levelPlayerId = a.Id, jetton = a.Coin, reason = "" });
		}

		// ------------------------------------------------------------------ the slip and the balance

		[Game(GameId, SubSendBet)]
		static void OnSendBet(Session s, Msg m)
		{
			Account a = s.Account;
			Country c = CountryOf(a);
			if (c == null)
			{
				return;
			}
			DrawDue();
			List<Play> rooms = Rooms(ModeA(a));
			List<Bet> bets = new List<Bet>();
			string error = "";
			foreach (System.Text.Json.Nodes.JsonNode line in m.Data?["betLists"]?.AsArray() ?? new System.Text.Json.Nodes.JsonArray())
			{
				Bet b = new Bet
				{
					Owner = a, countryType = c.Type, periode = c.Periode.ToString(), time = DateTime.UtcNow.ToString("yyyy-MM-dd HH:mm:ss"),
					roomType = (int)line["roomType"], betType = (int)line["betType"], betType_2 = (int?)line["betType_2"] ?? 0,
					betNumber = (string)line["betNumber"] ?? "", betJetton = (long)line["betJetton"]
				};
				error = Check(b, rooms);
				if (error.Length > 0)
				{
					break;
				}
				bets.Add(b);
			}
			long total = bets.Sum(b => b.betActualJetton);
			if (error.Length == 0 && bets.Count == 0)
			{
				error = "The slip is empty";
			}
			else if (error.Length == 0 && total > a.Coin)
			{
				error = "Not enough coins";
			}
			if (error.Length == 0)
			{
				State.ChangeCoin(a, -total);
				Bets.AddRange(bets);
			}
			var lines = bets.Select(b => new { b.countryType, b.roomType, b.betType, b.betType_2, b.betNumber, b.odds, b.odds_1, b.odds_2, b.disc, b.betJetton, b.betActualJetton }).ToArray();
			s.SendGame(GameId, SubSendBet, new { isOk = error.Length == 0, error, playerid = a.Id, totalJetton = a.Coin, periode = c.Periode.ToString(), betLists = error.Length == 0 ? lines : lines.Take(0).ToArray(), logicSeq = NextSeq(a) });
		}

		/// <summary>Takes a line's odds and discount from its play, or tells why the play refuses it.</summary>
		static string Check(Bet b, List<Play> rooms)
		{
			Play room = rooms.FirstOrDefault(r => r.roomType == b.roomType);
			if (room == null)
			{
				return "This country has no such play";
			}
			Odds odds = room.odds.FirstOrDefault(o => o.betType == b.betType);
			if (odds == null)
			{
				return "This play has no such bet";
			}
			if (b.roomType <= 2 && (b.betNumber.Length < 2 || b.betNumber.Length > 4 || !b.betNumber.All(char.IsDigit) || Digits(b.betType) != b.betNumber.Length))
			{
				return "A 4D, 3D or 2D bet takes as many digits";
			}
			if (room.blockNum.Any(k => k.betType == b.betType && k.detail.Any(d => d.specalNum == b.betNumber)))
			{
				return "The number " + b.betNumber + " takes no bet";
			}
			if (b.betJetton < MinBet || b.betJetton > MaxBet)
			{
				return "A bet is " + MinBet + " to " + MaxBet;
			}
			if (TakesOnePlace(b))
			{
				return "A Kombinasi bet takes two places";
			}
			b.odds = odds.odds;
			b.odds_1 = odds.odds_1;
			b.odds_2 = odds.odds_2;
			b.disc = b.roomType > 2 ? room.disc.disc_normal : b.betNumber.Length == 4 ? room.disc.disc_4d : b.betNumber.Length == 3 ? room.disc.disc_3d : room.disc.disc_2d;
			b.betActualJetton = b.betJetton - b.betJetton * b.disc / 10000;
			return "";
		}

		[Game(GameId, SubBalance)]
		static void OnBalance(Session s, Msg m)
		{
			if (CountryOf(s.Account) != null)
			{
				s.SendGame(GameId, SubBalance, new { allPacketJetton = s.Account.Coin, logicSeq = NextSeq(s.Account) });
			}
		}

		// ------------------------------------------------------------------ history, winning numbers, winners

		[Cmd(History)]
		static void OnHistory(Session s, Msg m)
		{
			Account a = s.Account;
			if (a == null)
			{
				return;
			}
			DrawDue();
			int country = m.Int("countryType");
			bool betList = m.Bool("isBetList");
			var list = Bets.Where(b => b.Owner == a && (country == 0 || b.countryType == country) && (!betList || b.status == "wait")).Reverse()
				.Select(b => new { b.time, b.countryType, b.periode, b.roomType, b.betType, b.betNumber, b.betJetton, b.betActualJetton, b.winJetton, b.status }).ToArray();
			s.Send(new { cmd = History, hisBriefEntrys = list });
		}

		[Cmd(WinNumber)]
		static void OnWinNumber(Session s, Msg m)
		{
			if (s.Account == null)
			{
				return;
			}
			DrawDue();
			int country = m.Int("countryType");
			var lists = countries.Where(c => country == 0 || c.Type == country).SelectMany(c => c.Draws).Select(d => new
			{
				d.periode, d.date, d.number1st, d.number2st, d.number3st, d.countryType, d4d3d2 = true, d3d3d2Specail = true, jitu = true, bebas = true, bebas2d = true, naga = true,
				shio = true, tepi = true, dasar = true, s5050 = true, silangHomo = true, kembangKempis = true, kombinasi = true, shioWinBetType = int.Parse(d.number1st.Substring(2)) % 12 + 1
			}).ToArray();
			s.Send(new { cmd = WinNumber, countryType = country, lists });
		}

		[Cmd(WinWinner)]
		static void OnWinWinner(Session s, Msg m)
		{
			if (s.Account == null)
			{
				return;
			}
			string periode = m.Str("periode");
			int country = m.Int("countryType");
			var detail = Bets.Where(b => b.countryType == country && b.periode == periode && b.status == "win")
				.Select(b => new { gameShow = b.betNumber.Length + "D " + b.betNumber, winner = b.Owner.NickName + " " + b.winJetton }).ToArray();
			s.Send(new { cmd = WinWinner, periode, countryType = country, detail });
		}
	}
}
