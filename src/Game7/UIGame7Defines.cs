namespace Game7
{
    /// <summary>
    /// The three roulette tables. Each takes two table sprites in the whirl manager (landscape at
    /// its value, portrait at the next), so the values step by two.
    /// </summary>
    public enum enTableType
    {
        T24 = 0,
        T36 = 2,
        T50 = 4
    }

    /// <summary>
    /// The room types the server gives the roulette tables.
    /// </summary>
    public enum enRoomType
    {
        enRoomType_24ball = 1,
        enRoomType_36ball = 2,
        enRoomType_50ball = 3
    }

    /// <summary>
    /// The outside bet cells, numbered as the root's table indexes (red is 60, the third dozen 80).
    /// </summary>
    public enum enExternalType
    {
        Begin = 59,
        Red,
        Black,
        Small,
        Big,
        Even,
        Odd,
        TwoToOne1,
        TwoToOne2,
        TwoToOne3,
        BigEven,
        BigOdd,
        SmallEven,
        SmallOdd,
        Head0,
        Head1,
        Head2,
        Head3,
        Head4,
        FirstTwelve,
        SecondTwelve,
        ThirdTwelve,
        End
    }

    /// <summary>
    /// The sub-commands of the number games' messages (roulette, oglok and sicbo share them).
    /// </summary>
    public enum subSub
    {
        enSubBet = 1,
        enSubBetConfirm = 2,
        enSubBetUndo = 3,
        enSubBetClear = 4,
        enSubBetSameGame = 5,
        enSubBet2X = 6,
        enSubGameRes = 7,
        enSubGameStart = 8,
        enSubGameStopBet = 9,
        enSubGameDealing = 10,
        enSubQueryRoomList = 11,
        enSubRoomBackLobby = 12,
        enSubHistory = 13,
        enSubRowHistory = 14,
        enSubHistoryDetail = 15,
        enSubBallHistory = 16,
        enSubBetError = 17
    }
}
