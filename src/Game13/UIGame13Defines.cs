using SICBOProto;

namespace Game13
{
    /// <summary>
    /// The side panels of the sicbo table: ball history, bet record (payment), road (record) and
    /// rules; CloseAll shuts them.
    /// </summary>
    public enum DataPanelType
    {
        History,
        Payment,
        Record,
        Rule,
        CloseAll
    }

    /// <summary>
    /// The dice of the last rounds for the history panel: balls[i, 0..2] and periods[i] of count
    /// rounds.
    /// </summary>
    public class BallHistoryData
    {
        public int[,] balls;
        public int[] periods;
        public int count;
    }

    /// <summary>
    /// The road of the record panel: the sums, and their places in the odd/even and big/small grids.
    /// </summary>
    public class BoardRoadData
    {
        public int[] balls;
        public historyBall[] evenLists = new historyBall[0];
        public historyBall[] bigLists = new historyBall[0];
    }

    internal static class Kits
    {
        /// <summary>
        /// The highest face of a die.
        /// </summary>
        internal static int GetMaxDiceNumber()
        {
            return 6;
        }
    }
}
