/*
 * Shared constants and static helpers for a roulette-style board in three sizes, chosen by
 * enTableType as T24, T36 or T50. Sorted number tables hold each size's two colored sets, and the
 * color lookups search them by binary search. The index helpers map a number to its column or its
 * band of twelve or ten, and the size helpers give each board's top and middle numbers. Layout
 * offsets, tween times, bet-start numbers and history tags sit beside text helpers that shorten
 * large amounts with a k suffix or shrink a Text until it fits.
 */
using UnityEngine;
using UnityEngine.UI;



namespace Game7
{
    public class UIGame7Config
    {
        /// <summary>
        /// Every number table must stay sorted ascending, because FindNumInArray runs a binary
        /// search over it; a number placed out of order could be reported as missing.
        /// </summary>
        static public readonly int[] NUM_TABLE_24_BLACK = new int[] { 2, 4, 6, 8, 10, 11, 13, 15, 17, 20, 22, 24 };
        static public readonly int[] NUM_TABLE_24_RED = new int[] { 1, 3, 5, 7, 9, 12, 14, 16, 18, 19, 21, 23 };

        static public readonly int[] NUM_TABLE_36_BLACK = new int[] { 2, 4, 6, 8, 10, 11, 13, 15, 17, 20, 22, 24, 26, 28, 29, 31, 33, 35 };
        static public readonly int[] NUM_TABLE_36_RED = new int[] { 1, 3, 5, 7, 9, 12, 14, 16, 18, 19, 21, 23, 25, 27, 30, 32, 34, 36 };

        /// <summary>
        /// Between them the two T50 tables cover 0 to 49. 0 is in the blue set and 50 is in
        /// neither, so the color lookups give 50 yellow.
        /// </summary>
        static public readonly int[] NUM_TABLE_50_BLUE = new int[] { 0, 2, 4, 6, 8, 11, 13, 15, 17, 19, 20, 22, 24, 26, 28, 31, 33, 35, 37, 39, 40, 42, 44, 46, 48 };
        static public readonly int[] NUM_TABLE_50_RED = new int[] { 1, 3, 5, 7, 9, 10, 12, 14, 16, 18, 21, 23, 25, 27, 29, 30, 32, 34, 36, 38, 41, 43, 45, 47, 49 };

        public static readonly float MoveBgYH = -100f;
        public static readonly float MoveBGYV = -100f;

        public static readonly float MoveBtnBetYH = -100f;
        public static readonly float MoveBtnBetXV = 150f;

        public static readonly float MoveBtnChips = -100f;



        public static readonly Vector2 Table3DPositionH = new Vector2(0f, -25f);
        public static readonly Vector2 Table3DPositionV = new Vector2(34f, -146f);
        public static readonly Vector2 Table3DRotationH = new Vector2(16f, 0f);
        public static readonly Vector3 Table3DScaleH = new Vector3(0.93f, 0.93f, 1.0f);
        public static readonly Vector3 Table3DScaleV = new Vector3(0.8f, 0.8f, 1.0f);
        public static readonly float TWEEN_TIME_TEXTJUMP = 0.5f;              // Tween time - 텍스트 애니매이션 (시들어갔다 커졌다 하면서 바뀐다.)
        public static readonly float TWEEN_CHIP_FLYTIME = 0.5f;              // Tween time - 칩이 날아간다.


        public static readonly int BET_START_RED = 1;
        public static readonly int BET_START_BLACK = 2;

        public static readonly int BET_START_SMALL = 1;
        public static readonly int BET_START_BIG_2436 = 20;
        public static readonly int BET_START_BIG_50 = 49;

        public static readonly int BET_START_EVEN = 2;
        public static readonly int BET_START_ODD = 1;

        public static readonly int BET_START_TWOTOONE1 = 1;
        public static readonly int BET_START_TWOTOONE2 = 2;
        public static readonly int BET_START_TWOTOONE3 = 3;

        public static readonly int BET_START_BIGEVEN_2436 = 20;
        public static readonly int BET_START_BIGEVEN_50 = 48;

        public static readonly int BET_START_BIGODD_2436 = 19;
        public static readonly int BET_START_BIGODD_50 = 49;

        public static readonly int BET_START_SMALLEVEN = 2;
        public static readonly int BET_START_SMALLODD = 1;

        public static readonly int BET_START_HEAD0 = 1;
        public static readonly int BET_START_HEAD1 = 11;
        public static readonly int BET_START_HEAD2 = 21;
        public static readonly int BET_START_HEAD3 = 31;
        public static readonly int BET_START_HEAD4 = 41;

        public static readonly int BET_START_FIRSTTWELVE = 1;
        public static readonly int BET_START_SECONDTWELVE = 13;
        public static readonly int BET_START_THIRDTWELVE = 31;


        public static readonly string HISTORY_SPECIAL_TYEP_BET = "BET";
        public static readonly string HISTORY_SPECIAL_TYEP_WIN = "WIN";

        //-- Button Animation 상수
        public static readonly float TweenTime = 0.5f;
        public static readonly float TweenShanShuoTime = 0.5f;


        
        /// <summary>
        /// Values below 1000 print as they are, negatives included. From 1000 up the value is
        /// divided by 1000 with integer division, so the remainder is dropped before formatting:
        /// 1999 gives the formatted 1 plus k, and 250000 gives the formatted 250 plus k.
        /// </summary>
        public static string GetKg(long kg)
        {
            string src = "";
            if (kg < 1000)
            {
                src = kg.ToString();
            }
            else
            {
                kg = kg / 1000;
                src = WelrovoUtils.CountByDot(kg) + "k";
            }
            return src;
        }
        /// <summary>
        /// Binary search over an ascending array: the range [start, end] is halved until the middle
        /// element matches or the range is empty. Example: searching for 13 in the 24 black table
        /// checks index 5 (11), then index 8 (17), then index 6 (13), and returns true. An empty
        /// array returns false at once.
        /// </summary>
        static bool FindNumInArray(int[] array, int value)
        {
            int start = 0;
            int end = array.Length - 1;
            while (start <= end)
            {
                int mid = (start + end) / 2;
                if (array[mid] == value)
                {
                    return true;
                }
                else if (array[mid] > value)
                {
                    end = mid - 1;
                }
                else
                {
                    start = mid + 1;
                }
            }
            return false;
        }
        /// <summary>
        /// Same rule as GetKg: under 1000 the plain number, otherwise the truncated thousands with
        /// k appended.
        /// </summary>
        public static string GetKR(long value) {
            string src = "";
            if (value < 1000L)
            {
                src = value.ToString();
            }
            else
            {
                value /= 1000L;
                src = WelrovoUtils.CountByDot(value) + "k";
            }
            return src;
        }
        /// <summary>
        /// Starts at startSize and takes 2 points off while the text's preferredWidth exceeds
        /// sizeDelta.x and the last size is above 10. sizeDelta.x equals the rect's width only when
        /// its anchors do not stretch horizontally. Example: a startSize of 15 on a text that never
        /// fits goes 15, 13, 11, 9 and stops at 9, so the result can fall below 10. A startSize of
        /// 10 or less is kept unchanged.
        /// </summary>
        public static void AutoFixTextSize(Text txt, int startSize)
        {
            txt.fontSize = startSize;
            int temp = startSize;
            while (temp > 10)
            {
                if (txt.preferredWidth > txt.rectTransform.sizeDelta.x)
                {
                    txt.fontSize -= 2;
                    temp = txt.fontSize;
                }
                else
                    break;
            }
        }
        /// <summary>
        /// For T24 and T36 the column comes from num mod 3: remainders 1, 2 and 0 give 0, 1 and 2.
        /// So 14 gives 1, 36 gives 2, and 0 also lands in 2. T50 has no columns here and gets -1.
        /// </summary>
        public static int GetColumnIndex(enTableType TableType, int num)
        {
            if (TableType != enTableType.T50)
            {
                if (num % 3 == 1)
                    return 0;
                else if (num % 3 == 2)
                    return 1;
                else
                    return 2;
            }
            return -1;
        }


        /// <summary>
        /// T36 splits by twelves: up to 12 is 0 (0 included), 13 to 24 is 1, and the rest is 2. T50
        /// splits by tens, with 0 to 9 and 50 in band 0, 40 to 49 in band 4, and -1 above 50. T24
        /// and any other type fall through the switch to -1.
        /// </summary>
        public static int GetDozenIndex(enTableType TableType, int num)
        {
            switch (TableType)
            {
                case enTableType.T36:
                    if (num <= 12)
                        return 0;
                    else if (num <= 24)
                        return 1;
                    else
                        return 2;
                case enTableType.T50:
                    if (0 <= num && num <= 9 || num == 50)
                        return 0;
                    else if (num <= 19)
                        return 1;
                    else if (num <= 29)
                        return 2;
                    else if (num <= 39)
                        return 3;
                    else if (num <= 49)
                        return 4;
                    else
                        return -1;

            }
            return -1;
        }
        /// <summary>
        /// Copies the board's two tables, then tests the first set and then the second. A hit in
        /// the first set reads blue on T50 and black otherwise, and a hit in the second reads red.
        /// A number in neither, such as 0 on T24 or T36 or 50 on T50, reads yellow, and types
        /// outside the three sizes use the T24 tables.
        /// </summary>
        public static Color GetNumColor(enTableType tabletype, int num)
        {
            int[] a;
            int[] b;
            switch (tabletype)
            {
                case enTableType.T24:
                    a = NUM_TABLE_24_BLACK.Clone() as int[];
                    b = NUM_TABLE_24_RED.Clone() as int[];
                    break;
                case enTableType.T36:
                    a = NUM_TABLE_36_BLACK.Clone() as int[];
                    b = NUM_TABLE_36_RED.Clone() as int[];
                    break;
                case enTableType.T50:
                    a = NUM_TABLE_50_BLUE.Clone() as int[];
                    b = NUM_TABLE_50_RED.Clone() as int[];
                    break;
                default:
                    a = NUM_TABLE_24_BLACK.Clone() as int[];
                    b = NUM_TABLE_24_RED.Clone() as int[];
                    break;
            }
            if (FindNumInArray(a, num))
            {
                if (tabletype == enTableType.T50)
                    return Color.blue;
                else
                    return Color.black;
            }
            else if (FindNumInArray(b, num))
            {
                return Color.red;
            }
            else
            {
                return Color.yellow;
            }
        }
        /// <summary>
        /// Middle number of each board, half its top number: 12, 18 or 25. An unknown type gives
        /// -1, unlike GetMaxNum, which defaults to the T24 value.
        /// </summary>
        public static int GetMidNum(enTableType type)
        {
            if (type == enTableType.T24)
                return 12;
            else if (type == enTableType.T36)
                return 18;
            else if (type == enTableType.T50)
                return 25;
            return -1;
        }
        /// <summary>
        /// Same shrink loop as AutoFixTextSize, ending at the first size that fits or once the size
        /// is 10 or less.
        /// </summary>
        public static void FitTextSize(Text txt, int startSize) {
            txt.fontSize = startSize;
            int temp = startSize;
            while (temp > 10) {
                if (txt.preferredWidth > txt.rectTransform.sizeDelta.x) {
                    txt.fontSize -= 2;
                    temp = txt.fontSize;
                }
                else {
                    break;
                }
            }
        }

        /// <summary>
        /// Highest number on each board; an unknown type falls back to 24 rather than a sentinel.
        /// </summary>
        public static int GetMaxNum(enTableType tabletype) {
            switch (tabletype) {
                case enTableType.T24:
                    return 24;
                case enTableType.T36:
                    return 36;
                case enTableType.T50:
                    return 50;
                default:
                    return 24;
            }
        }

        //-- 테이블타입에 따른 맥스 인덱스
        public static int GetMaxIndex(enTableType tabletype)
        {
            // Same values as GetMaxNum, including the fallback to 24 for an unknown type.
            switch (tabletype)
            {
                case enTableType.T24:
                    return 24;      // 0~24
                case enTableType.T36:
                    return 36;      // 0~36
                case enTableType.T50:
                    return 50;      // 0~50
                default:
                    return 24;
            }
        }

        //-- 타입별 미들 숫자 
        public static int GetTableMidNum(enTableType type)
        {
            // Same values as GetMidNum, including -1 for an unknown type.
            if (type == enTableType.T24)
                return 12;
            else if (type == enTableType.T36)
                return 18;
            else if (type == enTableType.T50)
                return 25;
            return -1;
        }

        //-- 테이블타입과 넘버에 따른 2to1 타입 Get (0,1,2  0->1열, 1->2열, 2->3열)
        public static int Get2To1Index(enTableType TableType, int num)
        {
            // Same mod-3 column mapping as GetColumnIndex, with -1 for T50.
            if (TableType != enTableType.T50)
            {
                if (num % 3 == 1)
                    return 0;
                else if (num % 3 == 2)
                    return 1;
                else
                    return 2;
            }
            return -1;
        }

        //-- 테이블타입과 넘버에 따른 타입 Get (3가지)
        public static int GetDozenOrHeadIndex(enTableType TableType, int num)
        {
            // Same bands as GetDozenIndex: three for T36, five for T50, and -1 for T24.
            switch (TableType)
            {
                case enTableType.T36:
                    if (num <= 12)
                        return 0;
                    else if (num <= 24)
                        return 1;
                    else
                        return 2;
                case enTableType.T50:
                    if (0 <= num && num <= 9 || num == 50)
                        return 0;
                    else if (num <= 19)
                        return 1;
                    else if (num <= 29)
                        return 2;
                    else if (num <= 39)
                        return 3;
                    else if (num <= 49)
                        return 4;
                    else
                        return -1;

            }
            return -1;
        }

        //-- 타입과 숫자에 따른 숫자 색깔 Get
        public static Color GetNumberColor(enTableType tabletype, int num)
        {
            // Same lookup as GetNumColor; on T50 the blue table sits in blackTable, so a hit there
            // returns blue, not black.
            int[] blackTable;
            int[] redTable;
            switch (tabletype)
            {
                case enTableType.T24:
                    blackTable = NUM_TABLE_24_BLACK.Clone() as int[];
                    redTable = NUM_TABLE_24_RED.Clone() as int[];
                    break;
                case enTableType.T36:
                    blackTable = NUM_TABLE_36_BLACK.Clone() as int[];
                    redTable = NUM_TABLE_36_RED.Clone() as int[];
                    break;
                case enTableType.T50:
                    blackTable = NUM_TABLE_50_BLUE.Clone() as int[];
                    redTable = NUM_TABLE_50_RED.Clone() as int[];
                    break;
                default:
                    blackTable = NUM_TABLE_24_BLACK.Clone() as int[];
                    redTable = NUM_TABLE_24_RED.Clone() as int[];
                    break;
            }
            if (FindNumInArray(blackTable, num))
            {
                if (tabletype == enTableType.T50)
                    return Color.blue;
                else
                    return Color.black;
            }
            else if (FindNumInArray(redTable, num))
            {
                return Color.red;
            }
            else
            {
                return Color.yellow;
            }
        }
    }

}
