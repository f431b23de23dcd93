/*
 * Builds reel symbol sequences and single weighted symbols from a random generator kept in static
 * state. setRandomSeed must create mSeed before any other method runs. setRandom fills the itemNum
 * lookup that the builders index. getReelPossibleList makes runs of one to three equal symbols
 * from eight, while getReelPossibleListTwo makes single symbols 0..5 with no adjacent repeats.
 * reelRandomNumber picks one weighted symbol and shifts it up by six.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FenbeNex;

public static class NostrumGemsReelProbabilityRandom
{
    private static readonly int allItemCount = 8;
    private static readonly int randomItemCount = 6;

    /// <summary>
    /// Both list builders clear and return this same instance, so a caller's list is overwritten by
    /// the next call.
    /// </summary>
    private static List<int> reelPossibleList = new List<int>();
    private static List<int> itemNum = new List<int>();

    /// <summary>
    /// Rebuilds itemNum as 0..i-1, e.g. setRandom(6) gives [0,1,2,3,4,5], so itemNum[k] equals k.
    /// </summary>
    public static void setRandom(int i)
    {
        itemNum.Clear();
        if (itemNum.Count <= 0)
        {
            for (int index = 0; index < i; index++)
                itemNum.Add(index);

        }
    }

    /// <summary>
    /// 修改随机数值第一个值随机出相同概率，，间隔后的值出现和第一个值相同概率为first .
    /// 第三个值随机出相同概率，，间隔后的值出现和第三个值相同概率为second.
    /// 其余值为转轴随机
    /// </summary>
    /// <param name="n"></param>
    /// <param name="first"></param>
    /// <param name="second"></param>
    /// <param name="index"></param>
    /// <returns></returns>
    public static List<int> getReelPossibleList(int n, float first = 0.03f, float second = 0.12f, float index = 0.85f)
    {
        int numA = -1;


        reelPossibleList.Clear();
        int xnum = 0, ynum = 0, mnum = 0;
        // Needs itemNum to hold at least eight entries (setRandom(8)). A run adds up to three
        // items at once, so the result can exceed n by two.
        while (reelPossibleList.Count < n)
        {
            int indexNum = mSeed.Next(0, allItemCount);
            // Rejecting a repeat of the previous draw keeps two runs of the same symbol from
            // touching.
            if (numA == indexNum)
            {
                continue;
            }
            else
            {
                numA = indexNum;
                reelPossibleList.Add(itemNum[numA]);
                for (int i = 0; i < 100; i++)
                {
                    int numB = mSeed.Next(0, 100);
                    float b = first * 100;
                    float c = (first + second) * 100;
                    float d = (first + second + index) * 100;
                    // With the defaults, rolls 0–2 add two extra copies, 3–14 add one and 15–99
                    // add none. If the shares sum below 1, a miss is retried up to 100 times.
                    if ((0 <= numB) && (numB < b)) { reelPossibleList.Add(itemNum[numA]); reelPossibleList.Add(itemNum[numA]); mnum++; break; }
                    else if (b <= numB && numB < c) { reelPossibleList.Add(itemNum[numA]); ynum++; break; }
                    else if (c <= numB && numB < d) { xnum++; break; }

                }
            }
        }
        return reelPossibleList;
    }

    /// <summary>
    /// 获取结果值2,3，4
    /// </summary>
    /// <param name="n"></param>
    /// <returns></returns>
    public static List<int> getReelPossibleListTwo(int n)
    {

        int numA = -1;
        setRandom(6);
        reelPossibleList.Clear();
        while (reelPossibleList.Count < n)
        {
            // Exactly n items are added, one per pass, each in 0..5.
            int indexNum = mSeed.Next(0, randomItemCount );
            if (numA == indexNum)
            {
                continue;
            }
            else
            {
                numA = indexNum;
                reelPossibleList.Add(itemNum[numA]);

            }
        }
        return reelPossibleList;
    }

    private static Random mSeed;

    public static void setRandomSeed()
    {
        byte[] bytes = Guid.NewGuid().ToByteArray();
        // Seeds from the first four bytes of a fresh Guid, so each call starts a new sequence.
        int j = BitConverter.ToInt32(bytes, 0);

        mSeed = new Random(j);
    }

    /// <summary>
    /// 结果转轮
    /// </summary>
    /// <param name="i"></param>
    /// <returns></returns>
    public static int reelRandomNumber(int i )
    {
        setRandom(allItemCount );
        int numA = -1;
        FenbeNex.NostrumGems_ReelProbabilityItem reelProbabilityItem = RenteZo<LocManager>.GetInstance().GetNostrumGemsProbability(i );

        // Shares 0.2, 0.3 and 0.5 give bands [0,20), [20,50) and [50,100), so a roll of 35 picks
        // mFakeSymbol1.
        for (int j = 0; j < 100; j++)
        {
            int numB = mSeed.Next(0, 100);
            float a = reelProbabilityItem.mProbability0 * 100;
            float b = (reelProbabilityItem.mProbability0 + reelProbabilityItem.mProbability1) * 100;
            float c = (reelProbabilityItem.mProbability0 + reelProbabilityItem.mProbability1 + reelProbabilityItem.mProbability2) * 100;
            if ((0 <= numB) && (numB < a)) { numA = reelProbabilityItem.mFakeSymbol0; break; }
            else if (a <= numB && numB < b) { numA = reelProbabilityItem.mFakeSymbol1; break; }
            else if (b <= numB && numB < c) { numA = reelProbabilityItem.mFakeSymbol2; break; }
            else { numA =  -1; }

        }
        // If all 100 rolls miss every band, numA stays -1 and the result is 5.
        return numA + randomItemCount;
    }
}
