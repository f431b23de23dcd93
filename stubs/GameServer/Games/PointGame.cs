// Stand-in for the game's server: the point hall (the domino game "5" as the skin-11 client shows it).
// Its rooms are the domino tables (Games/Domino.cs), one a stake: room "201" is the table of stake 2
// (tier 1), "301" of stake 3, and so on. The hall asks with sub-command 20 (the rooms of a stake) and
// 21 (the players seated in them), each with the jackpot; entering a room by its number takes the player to that table.
using System;
using System.Linq;

namespace GameServer
{
	public static class PointGame
	{
		const int SubRoomList = 20, SubRoomPlayerCount = 21;

		/// <summary>The domino tables' jackpot, which the hall shows with its last winner: the house's fund to start,
		/// the players' jackpot stakes in, the wins out (Domino.Settle).</summary>
		public static long Jackpot = 1000000;
		public static string JackpotWinner = "";

		/// <summary>The domino tier of a hall room number ("201" -> 1), null for another id.</summary>
		public static int? RoomType(string roomId)
		{
			return int.TryParse(roomId, out int n) && n % 100 == 1 ? n / 100 - 1 : null;
		}

		/// <summary>The tier of the stake asked for; the hall's first query (a stake below 2) gets the lowest.</summary>
		static int Tier(Msg m)
		{
			return Math.Clamp(m.Int("roomType") - 1, 1, Domino.Blinds.Length);
		}

		/// <summary>The room id the hall names the stake's table by (RoomType reads it back).</summary>
		internal static string HallRoomId(int tier)
		{
			return ((tier + 1) * 100 + 1).ToString();
		}

		static object Count(int tier)
		{
			Room room = Domino.TableRoom(tier);
			return new { startRoomId = HallRoomId(tier), count = room.Seats.Count(a => a != null).ToString() };
		}

		[Game(Domino.GameId, SubRoomList)]
		static void OnRoomList(Session s, Msg m)
		{
			int tier = Tier(m);
			if (s.Account == null)
			{
				return;
			}
			string id = ((tier + 1) * 100 + 1).ToString();
			long blind = Domino.Blinds[tier - 1];
			string[] bySeats = new string[Domino.Seats + 1].Select((_, n) => n == Domino.Seats ? id : "").ToArray();
			s.SendGame(Domino.GameId, SubRoomList, new
			{
				gameid = Domino.GameId, roomType = tier + 1, willShowMessage = "", haveJackpot = true, jackpotCoin = Jackpot, jackpotName = JackpotWinner, allCoin = s.Account.Coin,
				roomList = new
				{
					roomId = id, fastRoom = "", maxMemberRoomId = bySeats,
					minMax = new[] { new { room = id, min = blind * 10, max = blind * 200 } },
					blind = new[] { new { room = id, small = blind, big = blind } }
				},
				playerCount = Count(tier)
			});
		}

		[Game(Domino.GameId, SubRoomPlayerCount)]
		static void OnRoomPlayerCount(Session s, Msg m)
		{
			int tier = Tier(m);
			if (s.Account != null)
			{
				s.SendGame(Domino.GameId, SubRoomPlayerCount, new { jackpotCoin = Jackpot, jackpotName = JackpotWinner, roomList = Count(tier) });
			}
		}
	}
}
