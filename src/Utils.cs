/*
 * Shared UI helpers and constants. SetTextFont and bato shrink a Text's font until it fits its
 * width. batn and FormatK shorten large counts with a "k" suffix. fcq and batm return a fixed
 * number. The rest are readonly integer tables, positions, scales and status strings used
 * elsewhere.
 */
using UnityEngine.UI;
using UnityEngine;

internal partial class Utils
{
	/// <summary>
	/// Each pass lowers the size by 2 while the text is wider than its rect, checking size &gt; 10
	/// first. Size 17 can step 15, 13, 11, 9 and stop at 9, while size 20 stops at 10. A start at
	/// 10 or below is never checked.
	/// </summary>
	internal static void SetTextFont(Text text, int size) {
		text.fontSize = size;
		int i = size;
		while ( i > 10){
			if (text.preferredWidth > text.rectTransform.sizeDelta.x) {
				text.fontSize -= 2;
				i = text.fontSize;
			}
			else {
				break;
			}
		}
	}

	//룰렛 보드판 배치(도박 숫자)
	internal static readonly int[] blx = new int[] { 2, 4, 6, 8, 10, 11, 13, 15, 17, 20, 22, 24 };
	/// <summary>
	/// readonly fixes only the array reference; elements can still be changed at runtime by any
	/// caller.
	/// </summary>
	internal static readonly int[] bly = new int[] { 1, 3, 5, 7, 9, 12, 14, 16, 18, 19, 21, 23 };

	internal static readonly int[] blz = new int[] { 2, 4, 6, 8, 10, 11, 13, 15, 17, 20, 22, 24, 26, 28, 29, 31, 33, 35 };
	internal static readonly int[] bma = new int[] { 1, 3, 5, 7, 9, 12, 14, 16, 18, 19, 21, 23, 25, 27, 30, 32, 34, 36 }; // 25 ~ 36

	internal static readonly int[] bmb = new int[] { 0, 2, 4, 6, 8, 11, 13, 15, 17, 19, 20, 22, 24, 26, 28, 31, 33, 35, 37, 39, 40, 42, 44, 46, 48 };
	internal static readonly int[] bmc = new int[] { 1, 3, 5, 7, 9, 10, 12, 14, 16, 18, 21, 23, 25, 27, 29, 30, 32, 34, 36, 38, 41, 43, 45, 47, 49 };

	internal static readonly int[] bmd = new int[] { 123, 1345, 2345, 3124 }; //3꾼
	internal static readonly int[] bmf = new int[] { 1, 2, 3, 4, 5, 12, 13, 14, 15, 23, 24, 25, 34, 35, 45 }; //5fix

	internal static readonly float video_btn_pos_y_for_cfy = -100f;
	internal static readonly float vc_history_btn_pos_y = -100f; //충전중 재로딩 알림발동조절
	internal static readonly float cfy_btn_pos_y = -100f; //충전중 재로딩 알림발동조절

	internal static readonly float vc_cfy_btn_pos_x = 150f;
	internal static readonly float chips_btn_pos_y_for_cfy = -100f;


	internal static readonly Vector2 bmm = new Vector2(0, 17);
	internal static readonly Vector2 bmn = new Vector2(34, -166);
	internal static readonly Vector2 bmo = new Vector2(16, 0);

	internal static readonly Vector3 bmp = new Vector3(0.95f, 0.95f, 1f);
	internal static readonly Vector3 bmq = new Vector3(0.75f, 0.75f, 1f);

	internal static readonly float bmr = 0.5f;
	internal static readonly float bms = 0.5f;

	internal static readonly int bmt = 1;
	internal static readonly int bmu = 2;
	internal static readonly int bmv = 1;
	internal static readonly int bmw = 20;
	internal static readonly int bmx = 49;
	internal static readonly int bmy = 2;
	internal static readonly int bmz = 1;
	internal static readonly int bna = 1;
	internal static readonly int bnb = 2;
	internal static readonly int bnc = 3;
	internal static readonly int bnd = 20;
	internal static readonly int bne = 48;
	internal static readonly int bnf = 19;
	internal static readonly int bng = 49;
	internal static readonly int bnh = 2;
	internal static readonly int bni = 1;
	internal static readonly int bnj = 1;
	internal static readonly int bnk = 11;
	internal static readonly int bnl = 21;
	internal static readonly int bnm = 31;
	internal static readonly int bnn = 41;
	internal static readonly int bno = 1;
	internal static readonly int bnp = 13;
	internal static readonly int bnq = 31;

	internal static readonly string bnr = "BET";
	internal static readonly string bns = "WIN";
	internal static readonly string bnt = "VOID";
	internal static readonly string bnu = "PENDING";

	internal static readonly float FastPanel = 0.5f;
	internal static readonly float bnw = 0.5f;

	/// <summary>
	/// Values under 1000, including all negatives, print as plain numbers. Larger values are
	/// integer-divided, so 1999 becomes 1, which is passed to WelrovoUtils.CountByDot with "k"
	/// appended.
	/// </summary>
	internal static string batn(long value) {
		string result = string.Empty;
		if (value < 1000) {
			result = value.ToString();
		} else {
			value /= 1000;
			result = WelrovoUtils.CountByDot(value) + "k";
		}
		return result;
	}

	internal static int fcq() {
		// Always returns 51.
		return 30 + 21;
	}

	/// <summary>
	/// Same shrink-to-fit loop as SetTextFont.
	/// </summary>
	internal static void bato(Text text, int size) {
		text.fontSize = size;
		int i = size;
		while ( i > 10){
			if (text.preferredWidth > text.rectTransform.sizeDelta.x) {
				text.fontSize -= 2;
				i = text.fontSize;
			}
			else {
				break;
			}
		}
	}

	internal static int batm() {
		// Returns the same 51 as fcq.
		return 30 + 21;
	}

	/// <summary>
	/// Same rule as batn.
	/// </summary>
	internal static string FormatK(long value) {
		string result = string.Empty;
		if (value < 1000) {
			result = value.ToString();
		} else {
			value /= 1000;
			result = WelrovoUtils.CountByDot(value) + "k";
		}
		return result;
	}
}
