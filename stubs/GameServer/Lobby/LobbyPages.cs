// Stand-in for the game's server: the lobby pages' requests (bank, mail, jackpot winners, quick
// seat, password, log out, store receipts), each answered from the request and the server's state.
using System;
using System.Collections.Generic;
using System.Linq;

namespace GameServer
{
	public static class LobbyPages
	{
		const int QueryMailbox = 39;
		const int ReadMail = 40;
		const int SendMail = 41;
		const int QueryBank = 60;
		const int BankWithdraw = 61;
		const int QueryJackpotWinList = 62;
		const int QuickSeatInfo = 63;
		const int QuickSeat = 64;
		const int Logout = 68;
		const int UpdatePassword = 69;
		const int AddChips = 96;
		const int QueryGameHistory = 49;
		const int QuerySlotStatus = 70;
		const int QueryTrans = 67, QueryNumberGameTrans = 88;
		const int Broadcast = 65;
		static readonly string[] SlotGames = { "17", "18", "19", "20", "21", "25" };

		/// <summary>A round the player played, as the account's records list it (the client's TransRound); numberGame:
		/// listed by cmd 88, else by 67.</summary>
		public sealed class Round
		{
			public string time; public string periode; public string table; public string chair; public string category;
			public string before; public string change; public string after; public string refStr; public string card;
			[System.Text.Json.Serialization.JsonIgnore] public bool numberGame;
		}

		/// <summary>A record of the bank page (the client's BankTrans).</summary>
		public sealed class BankTrans { public string time; public string ket; public string nominal; public string status; }

		/// <summary>A mail (the client's MailItem); the sender's copy stands in the outbox.</summary>
		public sealed class Mail { public string mailid; public string title; public string information; public string date; public bool isReaded; }

		/// <summary>A jackpot won at a table: type 1 to 4 is the hand (Texas: royal flush, straight flush,
		/// four of a kind, full house; Domino: six god, twin, big and small series).</summary>
		public sealed class JackpotWin { public int type; public string date; public string name; public long win; public int roomId; }

		/// <summary>A kind of table a game keeps open (the quick-seat picker's choices).</summary>
		public sealed class Table { public int roomType; public int maxPlayer; public bool isFast; }

		/// <summary>The kinds of table the games open: Texas tables (Games/Poker.cs) seat six at room types 2 to 4.</summary>
		public static readonly Dictionary<string, Table[]> Tables = new Dictionary<string, Table[]>
		{
			["4"] = new[] { new Table { roomType = 2, maxPlayer = 6 }, new Table { roomType = 3, maxPlayer = 6 }, new Table { roomType = 4, maxPlayer = 6 } },
			// Big2 tables seat four, at every room type (Games/Big2.cs takes the rooms this names)
			["14"] = new[]
			{
				new Table { roomType = 2, maxPlayer = 4 }, new Table { roomType = 2, maxPlayer = 4, isFast = true }, new Table { roomType = 3, maxPlayer = 4 },
				new Table { roomType = 4, maxPlayer = 4 }, new Table { roomType = 5, maxPlayer = 4 }, new Table { roomType = 6, maxPlayer = 4 },
			},
			// Domino (and the point) tables: one a stake, room types 2 to 6 (Games/Domino.cs)
			[Domino.GameId] = Enumerable.Range(2, Domino.Blinds.Length).Select(t => new Table { roomType = t, maxPlayer = Domino.Seats }).ToArray(),
		};

		public static readonly Dictionary<Account, List<Round>> Rounds = new Dictionary<Account, List<Round>>();
		public static readonly Dictionary<Account, List<BankTrans>> BankRecords = new Dictionary<Account, List<BankTrans>>();
		public static readonly Dictionary<Account, List<Mail>> Inbox = new Dictionary<Account, List<Mail>>();
		public static readonly Dictionary<Account, List<Mail>> Outbox = new Dictionary<Account, List<Mail>>();
		/// <summary>The jackpot wins of each game, oldest first; the games add theirs with AddJackpotWin.</summary>
		public static readonly Dictionary<string, List<JackpotWin>> Jackpots = new Dictionary<string, List<JackpotWin>>();
		static int nextMailId;

		static List<T> Of<T>(Dictionary<Account, List<T>> table, Account a)
		{
			if (!table.TryGetValue(a, out List<T> list))
			{
				table[a] = list = new List<T>();
			}
			return list;
		}

		static string Now()
		{
			return DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
		}

		/// <summary>A game records a jackpot the player won at table roomId.</summary>
		public static void AddJackpotWin(string gameId, int type, Account a, int roomId, long win)
		{
			if (!Jackpots.TryGetValue(gameId, out List<JackpotWin> list))
			{
				Jackpots[gameId] = list = new List<JackpotWin>();
			}
			list.Add(new JackpotWin { type = type, date = Now(), name = a.NickName, win = win, roomId = roomId });
		}

		/// <summary>The Texas hands each player was dealt in, oldest first (the last 20): the client's GameHistory as JSON.</summary>
		public static readonly Dictionary<Account, List<string>> TexasHands = new Dictionary<Account, List<string>>();

		/// <summary>A Texas table keeps a hand the player was dealt in.</summary>
		public static void AddTexasHand(Account a, string hand)
		{
			List<string> list = Of(TexasHands, a);
			list.Add(hand);
			if (list.Count > 20)
			{
				list.RemoveAt(0);
			}
		}

		/// <summary>A game records a round the player played: his coins before and after it.</summary>
		public static void AddRound(Account a, bool numberGame, string category, string refStr, string table, string periode, int chair, long before, long after, string card)
		{
			Of(Rounds, a).Add(new Round
			{
				time = Now(), periode = periode, table = table, chair = chair.ToString(), category = category, before = before.ToString(),
				change = (after - before).ToString(), after = after.ToString(), refStr = refStr, card = card, numberGame = numberGame
			});
		}

		/// <summary>The account's records: without a date its days (deposits, withdrawals, the rounds' win-lose), newest
		/// first; with one, that day's rounds ten a page (cmd 67 the lobby's games, 88 the number games).</summary>
		[Cmd(QueryTrans), Cmd(QueryNumberGameTrans)]
		static void OnQueryTrans(Session s, Msg m)
		{
			if (s.Account == null)
			{
				return;
			}
			string date = m.Str("queryDate") ?? "";
			List<Round> rounds = Of(Rounds, s.Account).Where(r => r.numberGame == (m.Cmd == QueryNumberGameTrans)).ToList();
			if (date == "")
			{
				List<BankTrans> bank = m.Cmd == QueryTrans ? Of(BankRecords, s.Account) : new List<BankTrans>();
				var days = rounds.Select(r => Day(r.time)).Concat(bank.Select(b => Day(b.time))).Distinct().OrderByDescending(d => d).Select(d => new
				{
					transdate = d, dep = "0",
					wd = bank.Where(b => Day(b.time) == d).Sum(b => long.Parse(b.nominal.Replace(",", ""))).ToString(),
					wl = rounds.Where(r => Day(r.time) == d).Sum(r => long.Parse(r.change)).ToString()
				}).ToArray();
				s.Send(new { cmd = m.Cmd, body = new { queryDate = "", info = days } });
				return;
			}
			List<Round> ofDay = rounds.Where(r => Day(r.time) == date).Reverse().ToList();
			int page = Math.Max(1, m.Int("page"));
			s.Send(new { cmd = m.Cmd, body = new { queryDate = date, hal = page, totalrec = ofDay.Count, info = ofDay.Skip((page - 1) * 10).Take(10).ToArray() } });
		}

		static string Day(string time)
		{
			return time.Split(' ')[0];
		}

		/// <summary>The slot lobby's list: each slot game the server offers with the players in its rooms (the five
		/// dragons with their jackpot pools).</summary>
		[Cmd(QuerySlotStatus)]
		static void OnQuerySlotStatus(Session s, Msg m)
		{
			var units = State.Data.games.Where(g => SlotGames.Contains(g.gameid)).Select(g => new
			{
				gameId = g.gameid,
				playerCnt = State.Accounts.Count(a => a.Session != null && a.Room != null && a.Room.GameId == g.gameid),
				privateData = g.gameid == FiveDragonNew.Game
					? System.Text.Json.JsonSerializer.Serialize(new { grandJackpot = FiveDragonNew.Jackpots()[0], majorJackPot = FiveDragonNew.Jackpots()[1] }) : ""
			}).ToArray();
			s.Send(new { cmd = QuerySlotStatus, body = new { soltUnits = units } });
		}

		/// <summary>A line of the broadcast marquee to a player, for every game (gameId null) or for one: the client's
		/// marquee drops a line that doesn't start with its game's id ('0's as long as the id: every game; the lobby's
		/// is "0"), and the roulette's takes a table after it ("00": any). jackpot: the Five Joker online jackpot.</summary>
		public static void SendBroadcast(Session s, string gameId, string text, long jackpot)
		{
			string at = s.Account?.Room?.GameId ?? "0";
			if (gameId != null && gameId != at)
			{
				return;
			}
			string prefix = (gameId ?? new string('0', at.Length)) + (at == "7" ? "00" : "");
			s.Send(new { cmd = Broadcast, body = new { content = prefix + text, jackpot } });
		}

		/// <summary>The player who logs in gets the server's news on the marquee.</summary>
		[Cmd(Cmds.Login)]
		static void OnLoginNews(Session s, Msg m)
		{
			Server.After(0, () =>
			{
				if (s.Account != null && State.Data.news.Length > 0)
				{
					SendBroadcast(s, null, State.Data.news, 0);
				}
			});
		}

		[Cmd(QueryGameHistory)]
		static void OnQueryGameHistory(Session s, Msg m)
		{
			string[] hands = s.Account == null ? new string[0] : Of(TexasHands, s.Account).ToArray();
			s.Send(new { cmd = QueryGameHistory, body = new { historyList = hands } });
		}

		/// <summary>Type 1: the balance a withdrawal may take; type 2: the player's records, newest first.</summary>
		[Cmd(QueryBank)]
		static void OnQueryBank(Session s, Msg m)
		{
			int type = m.Int("type");
			string error = s.Account == null ? "Not logged in" : type != 1 && type != 2 ? "Unknown bank query" : null;
			if (error != null)
			{
				s.Send(new { cmd = QueryBank, body = new { result = false, errmsg = error, type } });
			}
			else if (type == 1)
			{
				s.Send(new { cmd = QueryBank, body = new { result = true, errmsg = "", type, balance = s.Account.Coin } });
			}
			else
			{
				s.Send(new { cmd = QueryBank, body = new { result = true, errmsg = "", type, trans = Of(BankRecords, s.Account).AsEnumerable().Reverse().ToArray() } });
			}
		}

		/// <summary>Takes the amount out of the player's coins and records it; refused past the balance.</summary>
		[Cmd(BankWithdraw)]
		static void OnBankWithdraw(Session s, Msg m)
		{
			Account a = s.Account;
			long amount = m.Long("amount");
			string error = a == null ? "Not logged in"
				: amount <= 0 ? "The amount must be more than 0"
				: !State.ChangeCoin(a, -amount) ? "The amount is more than the balance" : null;
			if (error == null)
			{
				Of(BankRecords, a).Add(new BankTrans { time = Now(), ket = "Withdraw", nominal = amount.ToString("#,0"), status = "Success" });
			}
			s.Send(new { cmd = BankWithdraw, body = new { result = error == null, errmsg = error ?? "" } });
		}

		[Cmd(QueryMailbox)]
		static void OnQueryMailbox(Session s, Msg m)
		{
			bool isInBox = m.Bool("isInBox");
			Mail[] mails = s.Account == null ? new Mail[0] : Of(isInBox ? Inbox : Outbox, s.Account).AsEnumerable().Reverse().ToArray();
			s.Send(new { cmd = QueryMailbox, body = new { isInBox, mailList = mails } });
		}

		/// <summary>isRead: marks an inbox mail read; else deletes the mail from the player's box.</summary>
		[Cmd(ReadMail)]
		static void OnReadMail(Session s, Msg m)
		{
			string mailId = m.Str("mailId");
			bool isRead = m.Bool("isRead");
			Mail mail = null;
			List<Mail> box = null;
			if (s.Account != null)
			{
				box = new[] { Of(Inbox, s.Account), Of(Outbox, s.Account) }.FirstOrDefault(b => b.Any(x => x.mailid == mailId));
				mail = box?.First(x => x.mailid == mailId);
			}
			if (mail != null && isRead)
			{
				mail.isReaded = true;
				if (Writers.TryGetValue(mailId, out Account writer))
				{
					LastReadFrom[s.Account] = writer;
				}
			}
			else if (mail != null)
			{
				box.Remove(mail);
			}
			s.Send(new { cmd = ReadMail, body = new { result = mail != null, errmsg = mail == null ? "No such mail" : "", mailId, isRead } });
		}

		/// <summary>Who wrote each mail (by its id), and the writer of the mail each player read last.</summary>
		static readonly Dictionary<string, Account> Writers = new Dictionary<string, Account>();
		static readonly Dictionary<Account, Account> LastReadFrom = new Dictionary<Account, Account>();

		/// <summary>Delivers the mail to the service desk's inbox (the desk's own mail answers the writer of the
		/// mail it read last) and keeps the sender's copy.</summary>
		[Cmd(SendMail)]
		static void OnSendMail(Session s, Msg m)
		{
			string title = (m.Str("title") ?? "").Trim();
			string information = (m.Str("information") ?? "").Trim();
			Account desk = State.FindAccount(State.Data.mailDesk);
			string error = s.Account == null ? "Not logged in"
				: title.Length == 0 || information.Length == 0 ? "The title and the message must not be empty"
				: desk == null ? "No one takes mail" : null;
			if (error == null)
			{
				string id = (++nextMailId).ToString();
				Writers[id] = s.Account;
				Account to = s.Account == desk && LastReadFrom.TryGetValue(desk, out Account writer) ? writer : desk;
				Of(Outbox, s.Account).Add(new Mail { mailid = id, title = title, information = information, date = Now(), isReaded = true });
				Of(Inbox, to).Add(new Mail { mailid = id, title = title, information = s.Account.NickName + ": " + information, date = Now() });
			}
			s.Send(new { cmd = SendMail, body = new { result = error == null, errmsg = error ?? "" } });
		}

		/// <summary>The winners of each jackpot type, as a ring whose next slot follows the newest.</summary>
		[Cmd(QueryJackpotWinList)]
		static void OnQueryJackpotWinList(Session s, Msg m)
		{
			string gameid = m.Str("gameid");
			Jackpots.TryGetValue(gameid ?? "", out List<JackpotWin> wins);
			var groups = Enumerable.Range(1, 4).Select(type =>
			{
				JackpotWin[] items = (wins ?? new List<JackpotWin>()).Where(w => w.type == type).ToArray();
				return new { jackPotType = type, nextSaveIndex = items.Length, itemList = items };
			}).ToArray();
			s.Send(new { cmd = QueryJackpotWinList, body = new { gameid, jackpotGroupList = groups } });
		}

		[Cmd(QuickSeatInfo)]
		static void OnQuickSeatInfo(Session s, Msg m)
		{
			string gameid = m.Str("gameid");
			Tables.TryGetValue(gameid ?? "", out Table[] tables);
			s.Send(new { cmd = QuickSeatInfo, body = new { gameid, openThings = tables ?? new Table[0] } });
		}

		/// <summary>Finds a table of the chosen kind with a free seat: a Texas table of the stake, the domino table
		/// of the stake, else a new room when all are full.</summary>
		[Cmd(QuickSeat)]
		static void OnQuickSeat(Session s, Msg m)
		{
			string gameid = m.Str("gameid");
			if (!Tables.ContainsKey(gameid ?? ""))
			{
				return;  // a game this file lists no tables of seats the player from its own file (Games/Bandar.cs)
			}
			int roomType = m.Int("roomType");
			int maxPlayer = m.Int("maxPlayer");
			bool isFast = m.Bool("isFast");
			Tables.TryGetValue(gameid ?? "", out Table[] tables);
			bool open = tables != null && tables.Any(t => t.roomType == roomType && t.maxPlayer == maxPlayer && t.isFast == isFast);
			string roomid = null;
			if (open && gameid == Poker.Texas)
			{
				roomid = TexasTable.Free(roomType)?.Room.Id;
			}
			else if (open && gameid == Domino.GameId)
			{
				roomid = Domino.TableRoom(roomType - 1).Seats.Contains(null) ? PointGame.HallRoomId(roomType - 1) : null;
			}
			else
			{
				for (int n = 1; open && roomid == null; n++)
				{
					string id = roomType + "-" + maxPlayer + (isFast ? "F" : "") + "-" + n;
					if (State.GetRoom(gameid, id, maxPlayer).Seats.Contains(null))
					{
						roomid = id;
					}
				}
			}
			string error = s.Account == null ? "Not logged in" : !open ? "No such table is open" : roomid == null ? "No table is free" : null;
			s.Send(new { cmd = QuickSeat, body = new { result = error == null, errmsg = error ?? "", gameid, roomid = error == null ? roomid : "" } });
		}

		[Cmd(UpdatePassword)]
		static void OnUpdatePassword(Session s, Msg m)
		{
			string newPassword = m.Str("newPassword") ?? "";
			string error = s.Account == null ? "Not logged in"
				: s.Account.Password != m.Str("oldPassword") ? "The old password is wrong"
				: newPassword.Length == 0 ? "The new password must not be empty" : null;
			if (error == null)
			{
				s.Account.Password = newPassword;
			}
			s.Send(new { cmd = UpdatePassword, body = new { result = error == null, errmsg = error ?? "" } });
		}

		/// <summary>The player leaves: the connection stays, with no account on it.</summary>
		[Cmd(Logout)]
		static void OnLogout(Session s, Msg m)
		{
			if (s.Account != null && s.Account.Session == s)
			{
				s.Account.Session = null;
			}
			s.Account = null;
		}

		/// <summary>A store receipt: no store can confirm one to this server, so no chips are given.</summary>
		[Cmd(AddChips)]
		static void OnAddChips(Session s, Msg m)
		{
			s.Send(new { cmd = AddChips, body = new { result = false, errmsg = "The store did not confirm the purchase", chips = 0, chargeTotal = 0 } });
		}
	}
}
