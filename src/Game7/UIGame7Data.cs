namespace Game7
{
    /// <summary>
    /// The payout page's rows (a pair per bet type: 1 and the odds) or the limit page's rows (the
    /// lowest and highest stake).
    /// </summary>
    public class PayoutData
    {
        public float[] straight;
        public float[] redblack;
        public float[] smallbig;
        public float[] evenodd;
        public float[] dozen;
        public float[] head;
        public float[] evenoddbig;
        public float[] evenoddsmall;
    }

    /// <summary>
    /// One row of the history page: a bet or win of the player.
    /// </summary>
    public class HistoryData
    {
        public string game;
        public string periode;
        public string type;
        public long amount;
        public long balance;
        public int roomId;
        public bool isAdd;
    }

    /// <summary>
    /// The statistics page's data: the last balls and their odd/even and big/small roads.
    /// </summary>
    public class StatisticData
    {
        public int[] historys;
        public RouletteProto.historyBall[] evenLst = new RouletteProto.historyBall[0];
        public RouletteProto.historyBall[] bigLst = new RouletteProto.historyBall[0];
    }
}
