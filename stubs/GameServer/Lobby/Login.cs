// Stand-in for the game's server: login, register, heartbeat, reconnect and the lobby's first queries.
using System;
using System.Linq;

namespace GameServer
{
	public static class Login
	{
		/// <summary>The client's AccountBaseInfo of an account.</summary>
		public static object Info(Account a)
		{
			return new { id = a.Id, name = a.NickName, icon = a.Icon, coin = a.Coin, token = a.Token };
		}

		/// <summary>"329" is the client's own code for a version older than the server takes.</summary>
		static string CheckVersion(Msg m)
		{
			return m.Int("version") < State.Data.minVersion ? "329" : null;
		}

		[Cmd(Cmds.Login)]
		static void OnLogin(Session s, Msg m)
		{
			Account a = State.FindAccount(m.Str("account"));
			string error = CheckVersion(m) ?? (a == null || a.Password != m.Str("password") ? "Wrong account or password" : null);
			if (error != null)
			{
				s.Send(new { cmd = Cmds.Login, body = new { result = false, errmsg = error, updateUrl = State.Data.updateUrl } });
				return;
			}
			if (a.Session != null && a.Session != s)
			{
				a.Session.Close();
			}
			s.Account = a;
			s.Language = m.Str("language");
			a.Session = s;
			a.Token = Guid.NewGuid().ToString("N");
			int[] games = State.Data.games.Select(g => int.Parse(g.gameid)).ToArray();
			s.Send(new
			{
				cmd = Cmds.Login,
				body = new
				{
					result = true, errmsg = "", updateUrl = "", data = Info(a), gameId = games, newIconGameId = new int[0], centerGameId = games.FirstOrDefault(),
					isShowCashier = false, isShowChat = true, isShowChat_game5 = true, isChips = a.Chips, logoUrl = "", gameDownloadUrlBase = ""
				}
			});
			s.Send(new { cmd = Cmds.ServerList, body = new { serverlist = new[] { new { ip = "127.0.0.1", port = Server.Port } } } });
			s.Send(new { cmd = Cmds.GameList, body = new { gamelist = State.Data.games } });
		}

		[Cmd(Cmds.Register)]
		static void OnRegister(Session s, Msg m)
		{
			string account = m.Str("account") ?? "";
			string password = m.Str("password") ?? "";
			string error = CheckVersion(m)
				?? (account.Length == 0 || password.Length == 0 ? "Account and password must not be empty"
				: State.FindAccount(account) != null ? "Account already exists" : null);
			if (error == null)
			{
				State.AddAccount(account, password, State.Data.startCoin);
			}
			s.Send(new { cmd = Cmds.Register, body = new { result = error == null, errmsg = error ?? "" } });
		}

		[Cmd(Cmds.Heartbeat)]
		static void OnHeartbeat(Session s, Msg m)
		{
			s.Send(new { cmd = Cmds.Heartbeat, body = new { logicSeq = m.Int("logicSeq"), time = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() } });
		}

		/// <summary>Takes the player back after a dropped link: the id and the token given at login must match.</summary>
		[Cmd(Cmds.ReconnectLogin)]
		static void OnReconnectLogin(Session s, Msg m)
		{
			Account a = State.Accounts.FirstOrDefault(x => x.Id == m.Str("playerId"));
			if (a == null || a.Token == null || a.Token != m.Str("token"))
			{
				s.Send(new { cmd = Cmds.ReconnectLogin, body = new { result = false, errmsg = "Please log in again" } });
				return;
			}
			if (a.Session != null && a.Session != s)
			{
				a.Session.Close();
			}
			s.Account = a;
			a.Session = s;
			s.Send(new { cmd = Cmds.ReconnectLogin, body = new { result = true, errmsg = "", data = Info(a), isInRoom = a.Room != null, gameid = a.Room?.GameId ?? "", roomid = a.Room?.Id ?? "" } });
		}

		[Cmd(Cmds.QueryCurrentFixRoom)]
		static void OnQueryCurrentFixRoom(Session s, Msg m)
		{
			Room room = s.Account?.Room;
			s.Send(new { cmd = Cmds.QueryCurrentFixRoom, body = new { isInRoom = room != null, gameid = room?.GameId ?? m.Str("gameid"), roomid = room?.Id ?? "" } });
		}

		[Cmd(Cmds.RulesNews)]
		static void OnRulesNews(Session s, Msg m)
		{
			bool isRules = m.Bool("isRules");
			s.Send(new { cmd = Cmds.RulesNews, body = new { result = true, isRules, content = isRules ? State.Data.rules : State.Data.news } });
		}

		[Cmd(Cmds.GetUrlAd)]
		static void OnGetUrlAd(Session s, Msg m)
		{
			s.Send(new { cmd = Cmds.GetUrlAd, isShow = State.Data.adUrl.Length > 0, url = State.Data.adUrl });
		}

		[Cmd(Cmds.LanguageChoose)]
		static void OnLanguageChoose(Session s, Msg m)
		{
			s.Language = m.Str("language");
		}

		/// <summary>The name (3 to 12 characters, not taken) and the icon the player picks on the input-name page.</summary>
		[Cmd(Cmds.SetPlayerInfo)]
		static void OnSetPlayerInfo(Session s, Msg m)
		{
			Account a = s.Account;
			string name = m.Str("name");
			string icon = m.Str("icon");
			string error = a == null ? "Not logged in"
				: name != null && (name.Length < 3 || name.Length > 12) ? "The name must have 3 to 12 characters"
				: name != null && State.Accounts.Any(x => x != a && x.NickName == name) ? "The name is taken" : null;
			if (error == null)
			{
				a.NickName = name ?? a.NickName;
				a.Icon = icon ?? a.Icon;
			}
			s.Send(new { cmd = Cmds.SetPlayerInfo, body = new { result = error == null, errmsg = error ?? "", data = a == null ? null : Info(a) } });
		}
	}
}
