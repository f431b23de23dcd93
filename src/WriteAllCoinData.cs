/*
 * Static helpers that write integer amounts into UI Text fields and map numeric ids to display
 * names for lottery rooms and bet types. Int amounts are divided by 10000 and written either as
 * the quotient with an "x" suffix or as a plain three-decimal number. Long amounts are written as
 * number.D(). The short wrappers at the end each forward to one of the two int formatters, and the
 * name lookups return a fallback string for unknown ids. Start and Update are empty, so as a
 * component the class does nothing.
 */
using UnityEngine;
using UnityEngine.UI;

public class WriteAllCoinData : MonoBehaviour
{
	/// <summary>
	/// The division is done in float, so 15000 gives "1.5x" and 12345 gives "1.2345x". Whatever the
	/// length check finds, the text is the quotient followed by x, and the text is then centred.
	/// </summary>
	public static void HuanSuanOdds_CoinToString_shujuOdds(Text Odds, int number)
	{
		if ((number / 10000f).ToString().Length <= 5)
		{
			Odds.text = number / 10000f + "x";
		}
		else
		{
			Odds.text = (number / 10000f).ToString() + "x";
		}
		Odds.alignment = TextAnchor.MiddleCenter;
	}

	public static void HuanSuanBetCoin_CoinToString_shujuBetCoinbei(Text BetCoin, long number)
	{
		BetCoin.text = number.D();
	}

	public static void HuanSuanJuzhongBetCoin_CoinToString_shujuJuZHongBetCoinbei(Text JuzhongBetCoin, int number)
	{
		// The "f3" format always shows three decimals, so 15000 gives "1.500"; the decimal
		// separator follows the current culture.
		JuzhongBetCoin.text = (number / 10000f).ToString("f3");
	}

	/// <summary>
	/// Gives the same text and centring as HuanSuanOdds_CoinToString_shujuOdds.
	/// </summary>
	public static void HuanSuanBetCoin_CoinToString_shujuBetCoin(Text BetCoin, int number)
	{
		if ((number / 10000f).ToString().Length <= 5)
		{
			BetCoin.text = number / 10000f + "x";
		}
		else
		{
			BetCoin.text = (number / 10000f).ToString() + "x";
		}
		BetCoin.alignment = TextAnchor.MiddleCenter;
	}

	/// <summary>
	/// This and the other empty static methods below have no effect when called.
	/// </summary>
	public static void ChannelId_CoinToString_shujuChannelId()
	{
	}

	public static void HuanSuanOdds_CoinToString_shujuLongOdds(Text Odds, long number)
	{
		Odds.text = number.D();
	}

	public static void get_react_ChannelId()
	{
	}

	/// <summary>
	/// Returns a newly constructed roomOdds; neither argument is read.
	/// </summary>
	public static LotteryProto.roomOdds Get_Gear_Schem_By_Data(int ClassificationDominationLine, int GearSchemeId)
	{
		LotteryProto.roomOdds roomOdds = new LotteryProto.roomOdds();
		return roomOdds;
	}

	/// <summary>
	/// getAllCoinForData_0 does the same with its parameters in a different order, so callers must
	/// match the order of whichever one they call.
	/// </summary>
	public void getAllCoinForData(Text Odds, Text JuzhongBetCoin, Text BetCoin, long numberOdds, long numberJuzhongBetCoin, long numberBetCoin)
	{
		Odds.text = numberOdds.D();
		JuzhongBetCoin.text = numberJuzhongBetCoin.D();
		BetCoin.text = numberBetCoin.D();
	}

	public static void getProductId_CoinToString_shujuLogicData()
	{
	}

	public void getAllCoinForData_0(Text BetCoin, Text JuzhongBetCoin, Text Odds, long numberBetCoin, long numberJuzhongBetCoin, long numberOdds)
	{
		BetCoin.text = numberBetCoin.D();
		JuzhongBetCoin.text = numberJuzhongBetCoin.D();
		Odds.text = numberOdds.D();
	}

	public static void PageSelect_CoinToString_shujuRoomDataInfo()
	{
	}

	/// <summary>
	/// Like Get_Gear_Schem_By_Data, returns a new roomOdds without reading its arguments.
	/// </summary>
	public static LotteryProto.roomOdds Get_Gear_Schem_By_Data_0(int ClassificationDominationLine, int GearSchemeId)
	{
		LotteryProto.roomOdds roomOdds = new LotteryProto.roomOdds();
		return roomOdds;
	}

	public static void RefreshCoinData()
	{
	}

	/// <summary>
	/// Ids 1 to 6 give a room name; any other id, including 0 or a negative one, leaves the empty
	/// string.
	/// </summary>
	public static string HuanSuanLotteryRoomName(int LotteryRoomId)
	{
		string result = string.Empty;
		switch (LotteryRoomId)
		{
		case 3:
			result = "CHINA4D";
			break;
		case 1:
			result = "INDOLOTERE 11.30";
			break;
		case 2:
			result = "KOREA";
			break;
		case 4:
			result = "SINGAPORE";
			break;
		case 5:
			result = "SINGAPORE49";
			break;
		case 6:
			result = "INDOLOTERE 17.30";
			break;
		}
		return result;
	}

	/// <summary>
	/// Plain three-decimal form, with no x suffix and the alignment left unchanged.
	/// </summary>
	public static void _CoinToString_shujuByChannelId(Text Odds, int number)
	{
		Odds.text = (number / 10000f).ToString("f3");
	}

	/// <summary>
	/// Starts from "4D/3D/2D", so type 0 and any id outside 1 to 14 fall back to it.
	/// </summary>
	public static string HuanSuanLotteryRoomName_TypeString_Type(int type)
	{
		string result = "4D/3D/2D";
		switch (type)
		{
		case 0:
			break;
		case 1:
			result = "4D/3D/2D";
			break;
		case 2:
			result = "4D/3D/2D SPECIAL";
			break;
		case 3:
			result = "COLOK JITU";
			break;
		case 4:
			result = "COLOK BEBAS";
			break;
		case 5:
			result = "COLOK BEBAS 2D";
			break;
		case 6:
			result = "COLOK NAGA";
			break;
		case 7:
			result = "SHIO";
			break;
		case 8:
			result = "TENGAH TEPI";
			break;
		case 9:
			result = "DASAR";
			break;
		case 10:
			result = "50-50";
			break;
		case 11:
			result = "SILANG HOMO";
			break;
		case 12:
			result = "KEMBANG KEMPIS";
			break;
		case 13:
			result = "KOMBINASI";
			break;
		case 14:
			result = "QUICK BET";
			break;
		}
		return result;
	}

	public static void undefined_CoinToString_shujuundefinedbeiString(Text Betcoin1, long number)
	{
		Betcoin1.text = number.D();
	}

	private void Update()
	{
	}

	public static void react_SelectDate()
	{

	}

	public static void undefinedundefined_CoinToString_undefined(Text Odds, long number)
	{
		Odds.text = number.D();
	}

	private void Start()
	{
	}

	/// <summary>
	/// Same table as HuanSuanLotteryRoomName, with the empty string for unknown ids.
	/// </summary>
	public static string CoinToString_shujuFootballChampshipName(int LotteryRoomId)
	{
		string result = string.Empty;
		switch (LotteryRoomId)
		{
		case 3:
			result = "CHINA4D";
			break;
		case 1:
			result = "INDOLOTERE 11.30";
			break;
		case 2:
			result = "KOREA";
			break;
		case 4:
			result = "SINGAPORE";
			break;
		case 5:
			result = "SINGAPORE49";
			break;
		case 6:
			result = "INDOLOTERE 17.30";
			break;
		}
		return result;
	}

	/// <summary>
	/// Same table and fallback as HuanSuanLotteryRoomName_TypeString_Type.
	/// </summary>
	public static string CoinToString_shujuFootballPlayName(int type)
	{
		string result = "4D/3D/2D";
		switch (type)
		{
		case 0:
			break;
		case 1:
			result = "4D/3D/2D";
			break;
		case 2:
			result = "4D/3D/2D SPECIAL";
			break;
		case 3:
			result = "COLOK JITU";
			break;
		case 4:
			result = "COLOK BEBAS";
			break;
		case 5:
			result = "COLOK BEBAS 2D";
			break;
		case 6:
			result = "COLOK NAGA";
			break;
		case 7:
			result = "SHIO";
			break;
		case 8:
			result = "TENGAH TEPI";
			break;
		case 9:
			result = "DASAR";
			break;
		case 10:
			result = "50-50";
			break;
		case 11:
			result = "SILANG HOMO";
			break;
		case 12:
			result = "KEMBANG KEMPIS";
			break;
		case 13:
			result = "KOMBINASI";
			break;
		case 14:
			result = "QUICK BET";
			break;
		}
		return result;
	}
	// The names the bet panels write an odds text under (odds in parts of 10000, as above).
	public static void WriteData(Text Odds, int number) { HuanSuanOdds_CoinToString_shujuOdds(Odds, number); }
	// the quick bet's and Kembang-Kempis rows read their odds back from the text: the plain number
	public static void WritePlainOdds(Text Odds, int number) { _CoinToString_shujuByChannelId(Odds, number); }
	/// <summary>
	/// Every wrapper from here on except writeCoin writes the x-suffixed form. writeCoin differs
	/// from WriteCoin only in letter case but writes the plain three-decimal form.
	/// </summary>
	public static void WriteCoin(Text Odds, int number) { HuanSuanOdds_CoinToString_shujuOdds(Odds, number); }
	public static void writeCoin(Text Odds, int number) { _CoinToString_shujuByChannelId(Odds, number); }
	public static void SetNumUGUI(Text Odds, int number) { HuanSuanOdds_CoinToString_shujuOdds(Odds, number); }
	public static void setAllCoinNum(Text Odds, int number) { HuanSuanOdds_CoinToString_shujuOdds(Odds, number); }
	public static void WriteText(Text Odds, int number) { HuanSuanOdds_CoinToString_shujuOdds(Odds, number); }
	public static void WriteCoinChip(Text Odds, int number) { HuanSuanOdds_CoinToString_shujuOdds(Odds, number); }
	public static void coinAndroidText(Text Odds, int number) { HuanSuanOdds_CoinToString_shujuOdds(Odds, number); }
	public static void WriteCoinData(Text Odds, int number) { HuanSuanOdds_CoinToString_shujuOdds(Odds, number); }
	public static void WriteCoinDataB(Text Odds, int number) { HuanSuanOdds_CoinToString_shujuOdds(Odds, number); }
	public static void WriteOdds(Text Odds, int number) { HuanSuanOdds_CoinToString_shujuOdds(Odds, number); }
	public static void WriteCoinTxt(Text Odds, int number) { HuanSuanOdds_CoinToString_shujuOdds(Odds, number); }
	public static void UpdataCash(Text Odds, int number) { HuanSuanOdds_CoinToString_shujuOdds(Odds, number); }

	/// <summary>A coin amount as the panels' headers show it.</summary>
	public static string ConverCoinData(long number)
	{
		return number.D();
	}

	// The name of a lottery country (1 to 6) over its pool
	public static string GetGameName(int countryType)
	{
		// Ids outside that range give the empty string.
		return HuanSuanLotteryRoomName(countryType);
	}
}
