/*
 * Keeps one player's hand in a Unity scene, stores each card as suit*100+rank after converting the
 * server's codes, and mirrors changes onto two parallel layouts (cardNormal/groupCard and their S
 * twins). Selected cards can be moved into up to six groups and broken up again, and each
 * selection or group is classified into a hand type that drives the group button and handCType.
 * For hints, ChangeButtonState runs a NoModelScreen* builder that fills position lists over
 * originalCopy, a snapshot with A and 2 lifted to 14 and 15, and then a selector raises one
 * candidate. The cursors index and start let repeated hints step through further candidates, and
 * OutOfLastCard then checks whether the chosen cards beat the previous play.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Positions in cardIndex, in the candidate lists and in the cardNormal children all refer to the
/// same places, because originalCopy is copied from originalCard in order and the slots are filled
/// in that order. cardGroup keys run 1..Count with no gaps: SortFullHouse takes the lowest free key
/// and CardDown shifts later keys down. Grouped cards leave originalCard, so OriginalNumber counts
/// only loose cards.
/// </summary>
public class CardDataManager : MonoBehaviour
{
    //玩家手牌存储
    private List<int> originalCard = new List<int>();

    //手牌拖拽后快照  用来获取8种牌型和筛选大的牌
    private List<int> originalCopy = new List<int>();

    //玩家选中卡牌存储
    [HideInInspector]
    public List<int> cardIndex = new List<int>();

    //组合卡组 用来存储  将原始卡组拖拽成一个个的组合卡组
    [HideInInspector]
    public Dictionary<int, List<int>> cardGroup = new Dictionary<int, List<int>>();
    
    //存储当前手牌所有大于上家的牌型
    private  Dictionary<int, List<int>> lastCardType = new Dictionary<int, List<int>>();

    //存储当前手牌所有 数字相等的二维集合
    private Dictionary<int, List<int>> fairType = new Dictionary<int, List<int>>();

    //存储当前手牌所有数字大于上家的二维集合
    private Dictionary<int, List<int>> fiveCardType = new Dictionary<int, List<int>>();

    //原始卡组
    [SerializeField]
    private Transform cardNormal;

    //组合卡组
    [SerializeField]
    private Transform groupCard;

    //组合卡按钮
    [SerializeField]
    private Button groupBtn;

    //按钮图片
    [SerializeField]
    private Sprite[] img;

    //组合按钮
    [SerializeField]
    private GameObject[] gruopButton;

    //接受牌
    private List<int> acceptCard = new List<int>();

    //第一张牌位置
    private Vector3 firstCard = new Vector3(-342f, 0f, 0f);

    //普通卡牌父根节点
    [SerializeField]
    private Transform cardNormalS;

    //组合卡牌父根节点
    [SerializeField]
    private Transform groupCardS;

    //横向组合卡按钮
    [SerializeField]
    private Button groupBtnS;

    //牌的类型
    enum CardType
    {
        //普通
        normal,

        //多选
        group,
    }

    //组合卡牌组存储物
    private int groupIndex = 0;

    //是否是筛选状态
    private bool screenCard;
    /// <summary>
    /// Set to true by the SFlush, Flush, FourKind, Straight and FullHouse selectors when neither
    /// the hand nor the groups give a candidate.
    /// </summary>
    [HideInInspector]
    //打出牌按钮是否为不可能状态
    public bool isClickBth;

    //是否不变
    [HideInInspector]
    public bool isOutOfLastCard;

    //是否大于上家(必须大于)
    [HideInInspector]
    public bool MThanL;

    //牌型
    private CardType type;

    //出牌 临时存储上家的牌型  方便刷新手牌时筛选使用
    private handCardType pType;

    //手牌类型 方便服务器验证
    [HideInInspector]
    public handCardType handCType = handCardType.zero;
    [SerializeField]
    private GameObject[] gruopButtonS;

    //当前必须出的牌
    private int mustHCard;

    //同花色筛选时可用的牌数
    private int Length;

    /// <summary>
    /// 将手牌标识应用到对应位置
    /// </summary>
    /// <param name="第一张牌"></param>
    public void SetPTypeFlag(int mustFirstCard)
    {
        // Works as a toggle: a call while a required card is already stored lowers every group and
        // card, drops the selection and forgets the stored card, whatever value is passed in.
        if (mustHCard != 0)
        {
            GroupCardDown();
            CancelUp();
            mustHCard = 0;
            groupIndex = 0;
            cardIndex.Clear();
        }
        else
        {
            //记录当前必须手上有的牌
            mustHCard = mustFirstCard;

            // Group keys run 1..Count, so this visits every group. mustFirstCard is compared with
            // stored suit*100+rank values, so it only matches when it is in that form.
            for (int i = 1; i < cardGroup.Count + 1; i++)
            {
                //如果传进来的牌 在组合卡组中存在 那么把该卡组排列起来
                for (int j = 0; j < cardGroup[i].Count; j++)
                {
                    if (mustFirstCard == cardGroup[i][j])
                    {
                        //把选择的组合卡组排列起来
                        groupIndex = i;

                        // A matching group is lifted to y 34 in both layouts and each of its cards
                        // gets its back highlight. Only groupIndex records the choice and
                        // cardIndex stays empty, which is how GetSelectCard and OutOfLastCard know
                        // to read the group. The return means a card found in a group is not also
                        // searched for among the loose cards.
                        groupCard.Find(i.ToString()).localPosition = new Vector3(groupCard.Find(i.ToString()).localPosition.x, 34f, 0);

                        groupCardS.Find(i.ToString()).localPosition = new Vector3(groupCardS.Find(i.ToString()).localPosition.x, 34f, 0);

                        for (int z = 0; z < cardGroup[i].Count; z++)
                        {
                            groupCard.Find(i.ToString()).GetChild(z).Find("back").gameObject.SetActive(true);

                            groupCardS.Find(i.ToString()).GetChild(z).Find("back").gameObject.SetActive(true);
                        }
                        return;
                    }
                }
            }

            //把选择的原始卡牌排列起来
            for (int i = 0; i < originalCard.Count; i++)
            {
                // Position i in originalCard is also child i of cardNormal and cardNormalS, so the
                // same number raises the matching slot in both layouts and is what cardIndex
                // stores.
                if (mustFirstCard == originalCard[i])
                {
                    cardIndex.Add(i);

                    cardNormal.GetChild(i).localPosition = new Vector3(cardNormal.GetChild(i).localPosition.x, 34, 0);

                    cardNormalS.GetChild(i).localPosition = new Vector3(cardNormalS.GetChild(i).localPosition.x, 34, 0);


                    cardNormal.GetChild(i).Find("back").gameObject.SetActive(true);

                    cardNormalS.GetChild(i).Find("back").gameObject.SetActive(true);

                    return;
                }
            }
        }
        
    }

    /// <summary>
    /// 组合卡组下出牌
    /// </summary>
    private void CardDown()
    {
        // Returns the cards of group groupIndex to the loose hand and closes the gap in the keys.
        // groupIndex must name an existing group, and it is cleared to 0 at the end.
        Debug.Log("当前要移除的组合数组为 " + groupIndex);

        //把组合卡组存储的数字 从新存储到原始卡组中
        for (int i = 0; i < cardGroup[groupIndex].Count; i++)
        {
            //还原数值
            if (cardGroup[groupIndex][i] % 100 == 14 || cardGroup[groupIndex][i] % 100 == 15)
                cardGroup[groupIndex][i] = cardGroup[groupIndex][i] - 13;

            // Ranks 14 and 15 have been folded back to 1 and 2 just above (e.g. 414 becomes 401),
            // so originalCard only receives ranks 1..13.
            originalCard.Add(cardGroup[groupIndex][i]);
        }

        // Removing the highest key needs no shifting. Otherwise each later group moves down one
        // key: with groups 1..3 and groupIndex 2, group 3 becomes key 2 and key 3 is removed, so
        // the keys stay 1..Count.
        if (groupIndex == cardGroup.Count) 
        {
            cardGroup.Remove(groupIndex);
        }
        else
        {
            for (int i = groupIndex; i < cardGroup.Count; i++)
            {
                //后面的组合卡组依次前移
                cardGroup[i] = cardGroup[i + 1];
            }
            cardGroup.Remove(cardGroup.Count);
        }

        // The loose hand is re-sorted and redrawn, slots for the returned cards are reactivated,
        // and the group layout is rebuilt. The object passed has a numeric name, so
        // SetGroupCardData takes its relayout branch and hides the slot at Count+1 that the shift
        // left empty.
        SortCard();
        SetNormalCard(cardNormal);
        SetGroupCardData(groupCard.Find(groupIndex.ToString()).gameObject, null);

        groupIndex = 0;
    }

    /// <summary>
    /// 对传入的卡牌进行排序
    /// </summary>
    /// <param name="cars">传入的卡牌值</param>
    /// <returns>排序后的卡牌值</returns>
    private List<int> SortCardNumber(List<int> cars,handCardType tcType)
    {
        //存储是否为A2345的牌型
        bool isJQKA = false;

        // Sorts the list in place and returns the same list. Only five-card lists get their aces
        // lifted to 14, so A ranks above K; shorter lists keep A at 1, and LastCardMaxNumber lifts
        // it afterwards. A 2 is never lifted here.
        if (cars.Count == 5)
        {
            for (int i = 0; i < 5; i++)
            {
                if (cars[i] % 100 == 3)
                    isJQKA = true;

                //如果是A +13后确定位置
                if (cars[i] % 100 == 1)
                    cars[i] = cars[i] + 13;
            }
        }

        // In a low straight or low straight flush, the first A is put back to 1, so A2345
        // sorts with A as its lowest card.
        if (isJQKA && (tcType == handCardType.straight || tcType == handCardType.SFlush))
        {
            // Only the first lifted ace found is folded back. Example: [102,303,104,105,401] as a
            // straight: 401 becomes 414 in the first loop, a 3 is present, so it returns to 401,
            // and the result is [401,102,303,104,105] with the 5 last.
            for (int i = 0; i < 5; i++)
            {
                //如果是，A还原 再进行排序
                if (cars[i] % 100 == 14)
                {
                    cars[i] = cars[i] - 13;
                    break;
                }
            }
           
        }
        //数组排序 便于跟上家比较
        for (int j = 0; j < cars.Count - 1; j++)
        {
            // Bubble sort by rank only (value % 100), so the suit digit plays no part in this
            // pass.
            for (int k = 0; k < cars.Count - 1 - j; k++)
            {
                if ((cars[k] % 100) > (cars[k + 1] % 100))
                {
                    int temp = cars[k];
                    cars[k] = cars[k + 1];
                    cars[k + 1] = temp;
                }
            }
        }

        //如果有相同的值 那么按花色升序排序
        for (int j = 0; j < cars.Count - 1; j++)
        {
            // Swaps only neighbours of equal rank, so the rank order from the first pass is kept,
            // and within a rank the lower suit digit comes first, e.g. 313 and 113 end as 113,
            // 313.
            for (int k = 0; k < cars.Count - 1 - j; k++)
            {
                if ((cars[k] % 100) == (cars[k + 1] % 100) && (cars[k]/100) > (cars[k + 1] / 100))
                {
                    int temp = cars[k];
                    cars[k] = cars[k + 1];
                    cars[k + 1] = temp;
                }
            }
        }

        return cars;
    }

    /// <summary>
    /// 判断是否是对子的方法
    /// </summary>
    /// <param name="刚开始筛选的牌型"></param>
    /// <returns></returns>
    private bool PairSureOrder(List<int> a)
    {
        // Besides answering, it sets handCType to pair as a side effect. GourpCardButtonShow
        // relies on that and lets its later checks overwrite it.
        if (a.Count == 2)
        {
            if (a[0] % 100 == a[1] % 100)
            {
                handCType = handCardType.pair;
                Debug.Log("是对子");
                return true;
            }
        }

        return false;
    }
    /// <summary>
    /// 判断是否是三条的方法
    /// </summary>
    /// <param name="刚开始筛选的牌型"></param>
    /// <returns></returns>
    private bool ThreeSureOrder(List<int> a)
    {
        // Needs exactly three cards of one rank. Like PairSureOrder, it writes handCType (triple)
        // when it matches.
        if (a.Count == 3)
        {
            if (a[0] % 100 == a[1] % 100 && a[2] % 100 == a[1] % 100)
            {
                handCType = handCardType.triple;
                Debug.Log("是三条");
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// 进入同花模式 判断最大的牌
    /// </summary>
    private void NoModelScreenCardNormalFlush(int lastNum)
    {
        
        // Each call after the first moves the cursor to the next flush candidate. There is no
        // wrap-around here, so Flush treats an index past the list as having no hand candidate and
        // moves on to the groups.
        if (index > -1)
            index++;

        // screenCard is true once ChangeButtonState has built the lists for the current previous
        // play, so they are reused rather than rebuilt.
        if (screenCard)
        {
            Debug.Log("手牌没有发生变化 不需要从新筛选");
            return;
        }

        //按花色对手牌进行分类后筛选
        NoModelScreenCardInit();
    }

    /// <summary>
    /// 进入对子模式判断最大的牌
    /// </summary>
    private void NoModelScreenPairCard(int lastNum)
    {
        // Cursor step for repeated hints: move to the next stored pair. After the last one, index
        // becomes -1, so PairScreen skips the hand and looks in the groups.
        if (index > -1)
        {
            index++;

            if (index >= lastCardType.Count)
            {
                index = -1;
                return;
            }
        }

        Debug.Log("index" + index);

        if (screenCard)
        {
            Debug.Log("手牌没有发生变化 不需要从新筛选");

            // -2 is left by PairScreen when the hand and the groups are both used up. Turning it
            // into 0 makes the next hint start again from the first stored pair.
            if (index == -2)
                index = 0;
            return;
        }

        // i starts one step ahead of j and both advance each pass, while the branches below can
        // move j back so that one card is paired with several later cards of the same rank.
        // originalCopy is in rank order with A and 2 lifted, so equal ranks sit next to each
        // other.
        int i = 1;

        //对卡牌进行筛选 判断是否有相同值的卡牌
        //提示 i为数组下标 注sort 且下标<Count-1(否则报错)
        for (int j = 0; j < originalCopy.Count - 1; j++)
        {
            // Clamps i to the last position so the lookups below stay in range.
            if (i >= originalCopy.Count)
                i = originalCopy.Count - 1;

            //如果当前值相等 下标的值相等 且大于上家
            if (originalCopy[j] % 100 == originalCopy[i] % 100 && originalCopy[i] % 100 == lastNum % 100)
            {
                // For the same rank as the previous play, a pair only beats it when its second
                // card has a higher suit digit. Example: previous 310 and hand cards 110 and 410
                // give 4 > 3, and positions (j, i) are stored.
                if (originalCopy[i] / 100 > lastNum / 100)
                {
                    List<int> s = new List<int>();

                    index++;

                    lastCardType.Add(index, s);

                    //存储下标
                    lastCardType[index].Add(j);
                    lastCardType[index].Add(i);
                }
            }
            //不相等 j 向前进一位
            else if (originalCopy[j] % 100 == originalCopy[i] % 100 && originalCopy[i] % 100 > lastNum % 100)
            {
                // A pair of higher rank always beats the previous play. After storing it, j is
                // pulled back by one when the next card has the same rank too, so the next pass
                // pairs card j with that card; otherwise j jumps so the next pass compares card i
                // with card i+1. Example: ranks [5,5,5,7] above the previous play store (0,1) and
                // then (0,2).
                List<int> s = new List<int>();

                index++;

                lastCardType.Add(index, s);

                //存储下标
                lastCardType[index].Add(j);
                lastCardType[index].Add(i);

                //是一副牌中最后两个牌了  而且他两值相同 那么就结束
                if (i + 1 >= originalCopy.Count)
                    break;

                if (originalCopy[j] % 100 == originalCopy[i + 1] % 100)
                    j--;
                else
                    j = i - 1;
            }

            i++;
        }
        //从第一个下标重新开始
        index = 0;
        Debug.Log(lastCardType.Count);
    }

    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    #region 判断牌型是否符合
    //判断是否是3带2
    private bool FullHouse(List<int> a)
    {
        // Expects five cards with equal ranks next to each other: either the first three share a
        // rank and the last two match, or the first two match and the last three share a rank.
        // Example: [107,207,307,111,211] passes the first branch and [104,204,112,212,312] passes
        // the second.
        if (a.Count != 5)
            return false;

        Debug.Log("当前是否是三代二 ：" + a[0] + a[1] + a[2] + a[3] + a[4]);

        // In a 3+2 or a 2+3 order, a[2] always belongs to the three of a kind, so comparing it
        // with a[0] tells which side the triple is on.
        if (a[2] % 100 == a[0] % 100)
        {
            if (a[2] % 100 == a[1] % 100 && a[3] % 100 == a[4] % 100)
            {
                Debug.Log("是三代二");
                return true;
            }
        }
        else
        {
            if (a[2] % 100 == a[4] % 100 && a[2] % 100 == a[3] % 100 && a[1] % 100 == a[0] % 100)
            {
                Debug.Log("是三代二");
                return true;
            }
        }

        return false;
    }
    #endregion

    #region 牌型模式判断最大的牌
    /// <summary>
    /// 进入三代二模式判断最大的牌
    /// </summary>
    private void NoModelScreenCardFullHouse(int lastNum)
    {
        // Same cursor rule as the pair builder, but over fiveCardType, which holds the combined
        // triple-plus-pair position lists.
        if (index > -1)
        {
            index++;

            if (index >= fiveCardType.Count)
            {
                index = -1;
                return;
            }
        }

        if (screenCard)
        {
            Debug.Log("手牌没有发生变化 不需要从新筛选");

            if (index == -2)
                index = 0;
            return;
        }

        // First lists every triple above lastNum in lastCardType, then every pair of any rank in
        // fairType. Both scans leave index at -1 when they finish, so the combined lists below are
        // keyed from 0.
        NoModelScreenCardFullHouseT(0, 1, lastNum);
        PairScreenCard(0, 1);

        for (int i = 0; i < lastCardType.Count; i++)
        {
            for (int j = 0; j < fairType.Count; j++)
            {
                // Both scans keep their first position on the first card of a same-rank run, so a
                // pair that starts where the triple starts is from the triple's own rank and is
                // skipped. Example: ranks [4,4,9,9,9] give triple (2,3,4) and pairs (0,1), (2,3)
                // and (2,4), and only [2,3,4,0,1] is stored.
                if (lastCardType[i][0] != fairType[j][0])
                {
                    List<int> s = new List<int>();

                    index++;

                    fiveCardType.Add(index, s);

                    fiveCardType[index].Add(lastCardType[i][0]);
                    fiveCardType[index].Add(lastCardType[i][1]);
                    fiveCardType[index].Add(lastCardType[i][2]);

                    fiveCardType[index].Add(fairType[j][0]);
                    fiveCardType[index].Add(fairType[j][1]);
                }
            }
        }
        // The FullHouse selector shows the combination at index, so 0 makes the first hint show
        // the first stored one.
        index = 0;
    }
    /// <summary>
    /// 单选模式
    /// </summary>
    private void Single(bool getMt)
    {
        // Works on the position that NoModelScreenCard left in index. -1 means either no card
        // beats the previous play or the cursor has just wrapped, and then nothing is raised. In
        // probe mode (getMt) it only records that a beating card exists.
        if (index != -1)
        {
            if (getMt)
            {
                MThanL = true;
                return;
            }

            // The index is a position in originalCopy, which matches originalCard and the slot
            // order, so it goes straight into cardIndex and picks the child directly.
            cardIndex.Add(index);

            cardNormal.GetChild(index).localPosition = new Vector3(cardNormal.GetChild(index).localPosition.x, 34, 0);

            // The group buttons are hidden for a single card, and handCType is set to single below
            // because GourpCardButtonShow is not called on this path.
            groupBtn.gameObject.SetActive(false);


            cardNormalS.GetChild(index).localPosition = new Vector3(cardNormalS.GetChild(index).localPosition.x, 34, 0);

            groupBtnS.gameObject.SetActive(false);
            handCType = handCardType.single;
        }
    }
    #endregion

    /// <summary>
    /// 点击牌后让牌组进入抬起或落下时的操作
    /// </summary>
    public void DownUpCardGourp(int gIndex)
    {
        // Must run after GroupClickDownUpCard for the same click: that method decides raise or
        // lower from the groupIndex still holding the old choice, and this one then updates
        // groupIndex. cardIndex is cleared so that GetSelectCard and OutOfLastCard, which prefer
        // loose cards, read the group. Choosing a new group evaluates its type and shows UNGROUP;
        // clicking the selected group again only clears groupIndex.
        type = CardType.group;

        cardIndex.Clear();

        //点击选择组合的卡组
        if (groupIndex == 0 || groupIndex != gIndex)
        {
            GourpCardButtonShow(type, gIndex.ToString());
            groupIndex = gIndex;
        }
        //选择为同一拍 先赶手牌再执行点击效果
        else
            groupIndex = 0;
    }

    /// <summary>
    /// 进入无选择模式 判断最大的属于四带一
    /// </summary>
    private void NoModelScreenCardFourKind(int lastNum)
    {
        // Same cursor rule as the full-house builder, over fiveCardType.
        if (index > -1)
        {
            index++;

            if (index >= fiveCardType.Count)
            {
                index = -1;
                return;
            }
        }

        if (screenCard)
        {
            Debug.Log("手牌没有发生变化 不需要从新筛选");

            if (index == -2)
                index = 0;

            return;
        }

        // Collects every four of a kind above lastNum into lastCardType, then combines each one
        // with every card of another rank as the fifth card. Example: ranks [6,6,6,6,9,11] give
        // [0,1,2,3,4] and [0,1,2,3,5].
        NoModelScreenCardFullHouseTT(0, 1, lastNum);

        //四张相同的牌 加上一张不同的牌
        for (int i = 0; i < lastCardType.Count; i++)
        {
            for (int j = 0; j < originalCopy.Count; j++)
            {
                if (originalCopy[lastCardType[i][0]] % 100 != originalCopy[j] % 100)
                {
                    List<int> s = new List<int>();

                    index++;

                    fiveCardType.Add(index, s);

                    fiveCardType[index].Add(lastCardType[i][0]);
                    fiveCardType[index].Add(lastCardType[i][1]);
                    fiveCardType[index].Add(lastCardType[i][2]);
                    fiveCardType[index].Add(lastCardType[i][3]);

                    fiveCardType[index].Add(j);
                }
            }
        }

        index = 0;
    }
    /// <summary>
    /// 不选择拍类型的手牌 开始计算三条
    /// </summary>
    private void NoModelScreenCardFullHouseT(int first, int second, int lastNum)
    {
        //如果第二个值 已经超出数组范围 当前为不可选择 归零后重新开启筛选判断
        if (second >= originalCopy.Count)
        {
            // End of the recursion: start2 goes back to 1 for the next builder and index to -1.
            // The callers set index again afterwards.
            start2 = 1;

            index = -1;
            return;
        }

        //第一个下标的值 等于 第二个下标的值 且第二个下标值大于上家的值
        if (originalCopy[first] % 100 == originalCopy[second] % 100 && originalCopy[second] % 100 > lastNum % 100)
        {
            // start2 counts how many cards of first's rank have been seen, so it must be 1 when
            // the recursion starts. From the third equal card on, each one adds the triple (first,
            // first+1, second). Example: ranks [7,7,7,7] above the previous play give (0,1,2) and
            // (0,1,3).
            start2++;
            if (start2 >= 3)
            {
                List<int> s = new List<int>();

                index++;

                lastCardType.Add(index, s);

                //存储下标
                lastCardType[index].Add(first);
                lastCardType[index].Add(first + 1);
                lastCardType[index].Add(second);
            }
        }
        else
        {
            // A different rank, or a rank not above lastNum, starts a new run at second. The
            // recursion makes one call per card, so its depth grows with the hand.
            start2 = 1;

            //如果第一个和第二个下标的值不相等 那么将第二个赋值给第一个继续筛选
            first = second;
        }

        //递归循环
        NoModelScreenCardFullHouseT(first, second + 1, lastNum);
    }

    /// <summary>
    /// 进入无选择模式 判断最大的属于三条
    /// </summary>
    private void NoModelScreenCardThreeKind(int lastNum)
    {
        // Cursor step with wrap-around to -1, as in the pair builder.
        if (index > -1)
        {
            index++;

            if (index >= lastCardType.Count)
            {
                index = -1;
                return;
            }
        }

        Debug.Log("index" + index);

        if (screenCard)
        {
            Debug.Log("手牌没有发生变化 不需要从新筛选");

            if (index == -2)
                index = 0;

            return;
        }

        // Triples are the only candidates here. index 0 points ThreeScreen at the first one, which
        // is the lowest because originalCopy is in rank order.
        NoModelScreenCardFullHouseT(0, 1, lastNum);
        index = 0;
        Debug.Log(lastCardType.Count);
    }

    /// <summary>
    /// 不选择拍类型的手牌 开始计算四张相同的牌
    /// </summary>
    private void NoModelScreenCardFullHouseTT(int first, int second, int lastNum)
    {
        //如果第二个值 已经超出数组范围 当前为不可选择 归零后重新开启筛选判断
        if (second >= originalCopy.Count)
        {
            start2 = 1;

            index = -1;
            return;
        }

        //第一个下标的值 等于 第二个下标的值 且第二个下标值大于上家的值
        if (originalCopy[first] % 100 == originalCopy[second] % 100 && originalCopy[second] % 100 > lastNum % 100)
        {
            // Same run counting as the triple builder. A quad (first, first+1, first+2, second) is
            // stored once start2 reaches 4.
            start2++;
            if (start2 >= 4)
            {
                List<int> s = new List<int>();

                index++;

                lastCardType.Add(index, s);

                //存储下标
                lastCardType[index].Add(first);
                lastCardType[index].Add(first + 1);
                lastCardType[index].Add(first + 2);
                lastCardType[index].Add(second);
            }
        }
        else
        {
            start2 = 1;

            //如果第一个和第二个下标的值不相等 那么将第二个赋值给第一个继续筛选
            first = second;
        }

        //递归循环
        NoModelScreenCardFullHouseTT(first, second + 1, lastNum);
    }



    /// <summary>
    /// 进入无选择模式 判断最大的牌五连
    /// </summary>
    private void NoModelScreenCardStraight(int lastNum)
    {
        // Cursor step without wrap-around; Straight treats an index past the list as having no
        // hand candidate. Straights are listed regardless of the previous play, and the Straight
        // selector picks the first one that beats it.
        if (index > -1)
            index++;

        if (screenCard)
        {
            Debug.Log("手牌没有发生变化 不需要从新筛选");
            return;
        }

        NoModelScreenStraightAll();
    }

    /// <summary>
    /// 将原始卡组中指定数字的牌移动到末尾
    /// </summary>
    private void SortCardLess(int cardNumber)
    {
        // Moves each card of the given rank toward the end of originalCard by shifting the rest
        // left. SortCard calls it for 1 and then for 2, so the loose hand reads 3..K, then aces,
        // then twos. This is the same order originalCopy has after lifting A to 14 and 2 to 15.
        for (int i = 0; i < originalCard.Count - 1; i++)
        {
            for (int j = 0; j < originalCard.Count - 1 - i; j++)
            {
                if (originalCard[j] % 100 == cardNumber && originalCard[j] / 10 % 10 == 0)
                {
                    int temp = originalCard[j];
                    for (int k = j; k < originalCard.Count - 1; k++)
                        originalCard[k] = originalCard[k + 1];

                    originalCard[originalCard.Count - 1] = temp;
                }
            }
        }
    }

    /// <summary>
    /// 多选组合卡组按钮显示
    /// </summary>
    private void GourpCardButtonShow(CardType t, string name = null)
    {
        //存储发送给后台的多选卡牌
        List<int> sg = new List<int>();

        // Both buttons start hidden and are shown again only if the selection forms a recognised
        // multi-card type.
        groupBtn.gameObject.SetActive(false);
        groupBtnS.gameObject.SetActive(false);

        if (t == CardType.normal)
        {
            groupBtn.transform.Find("Image").GetComponent<Image>().sprite = img[0];
            groupBtn.transform.Find("Text").GetComponent<Text>().text = "GROUP";

            groupBtnS.transform.Find("Image").GetComponent<Image>().sprite = img[0];
            groupBtnS.transform.Find("Text").GetComponent<Text>().text = "GROUP";


            // SortSmallInt orders positions from high to low. cardIndex itself is reordered, so
            // OutOfLastCard later reads the highest slot as cars[0].
            if (cardIndex.Count >= 2)
                cardIndex.Sort(SortSmallInt);

            for (int i = 0; i < cardIndex.Count; i++)
            {
                Debug.Log("当前点击起来的数为" + cardIndex[i] + "转换后为" + originalCard[cardIndex[i]]);
                sg.Add(originalCard[cardIndex[i]]);
            }
        }
        else
        {
            groupBtn.transform.Find("Image").GetComponent<Image>().sprite = img[1];
            groupBtn.transform.Find("Text").GetComponent<Text>().text = "UNGROUP";


            groupBtnS.transform.Find("Image").GetComponent<Image>().sprite = img[1];
            groupBtnS.transform.Find("Text").GetComponent<Text>().text = "UNGROUP";

            // Group slot names end in their key and only the last character is read, which fits
            // keys 1..6.
            int i = int.Parse(name.Substring(name.Length - 1, 1));

            for (int j = 0; j < cardGroup[i].Count; j++)
                sg.Add(cardGroup[i][j]);
        }

        bool isFlush = false;
        bool isStraight = false;
        // Each matching check below overwrites handCType, so the last match wins: a straight that
        // is also a flush ends as SFlush. Straight also reorders sg in place by rank, and the
        // four-of-a-kind and full-house checks that follow read that order.
        handCType = handCardType.zero;

        if (sg.Count >= 2)
        {
            //判断是否是对子
            if (PairSureOrder(sg))
            {
                groupBtn.gameObject.SetActive(true);
                groupBtnS.gameObject.SetActive(true);
                Debug.Log("是对子");
            }
                

            //判断是否是三条
            if (ThreeSureOrder(sg))
            {
                groupBtn.gameObject.SetActive(true);
                groupBtnS.gameObject.SetActive(true);
                Debug.Log("是三条");
            }
                

            //判断是否是5连
            if (Straight(sg))
            {
                handCType = handCardType.straight;
                groupBtn.gameObject.SetActive(true);
                groupBtnS.gameObject.SetActive(true);
                isStraight = true;
                Debug.Log("是顺子");
            }
                

            //判断是否是同花
            if (Flush(sg))
            {
                handCType = handCardType.flush;
                groupBtn.gameObject.SetActive(true);
                groupBtnS.gameObject.SetActive(true);
                isFlush = true;
                Debug.Log("是同花");
            }
                

            //如果是5连  且是同花
            if (isStraight && isFlush)
            {
                handCType = handCardType.SFlush;
                groupBtn.gameObject.SetActive(true);
                groupBtnS.gameObject.SetActive(true);
                Debug.Log("是同花顺");
            }


            //判断是否是四带一
            if (FourKindSureOrder(sg))
            {
                handCType = handCardType.fourKind;
                groupBtn.gameObject.SetActive(true);
                groupBtnS.gameObject.SetActive(true);
                Debug.Log("是四带一");
            }
                

            //判断是否是3+2
            if (FullHouse(sg))
            {
                handCType = handCardType.fullHouse;
                groupBtn.gameObject.SetActive(true);
                groupBtnS.gameObject.SetActive(true);
                Debug.Log("是三代二");
            }

        }
        else if (sg.Count == 1)
        {
            // A single card sets handCType to single without showing a button.
            handCType = handCardType.single;
        }
        else
        {
            // With no cards, handCType stays zero.
            Debug.Log("什么牌型都不是");
            handCType = handCardType.zero;

        }


    }
    /// <summary>
    /// 筛选比上家大的同花顺
    /// </summary>
    private void SFlush(int lastNum, bool getMt, handCardType lastctype)
    {
        // With index -1, the hand's straight flushes in lastCardType are scanned for the first
        // whose top card beats lastNum. It beats by higher rank, or by equal rank and a larger
        // value, which means a higher suit digit. Example: a previous top of 309 is beaten by a
        // run topped by 409.
        if (index == -1)
        {
            for (int i = 0; i < lastCardType.Count; i++)
            {
                List<int> d = new List<int>();

                int lenght = 0;
                for (int j = 0; j < 5; j++)
                {
                    // Lifted A and 2 values are folded back before sorting, so the SFlush sort
                    // puts A low in an A2345 run.
                    d.Add(originalCopy[lastCardType[i][j]] % 100 > 13 ? originalCopy[lastCardType[i][j]] - 13 : originalCopy[lastCardType[i][j]]);
                }
                // SortCardNumber with SFlush puts A low in A2345 and lifts it to 14 otherwise, so
                // d[4] is the top card. For 10-J-Q-K-A holding 401 this gives 414, which is
                // comparable with a lifted lastNum such as 114.
                lenght = SortCardNumber(d,handCardType.SFlush)[4];
                if (lenght % 100 > lastNum % 100)
                {
                    index = i;
                    break;
                }
                else if (lenght  % 100 == lastNum % 100 && lenght  > lastNum)
                {
                    index = i;
                    break;
                }
            }
        }

        // When a hand candidate exists, probe mode only sets MThanL. Otherwise its five positions
        // are raised in both layouts and added to cardIndex, and GourpCardButtonShow classifies
        // them and shows the GROUP button.
        if (lastCardType.Count > 0 && index > -1 && index < lastCardType.Count)
        {
            if (getMt)
            {
                MThanL = true;
                return;
            }

            for (int i = 0; i < 5; i++)
            {
                //类型如果符合  下标 加入手牌数组中
                cardIndex.Add(lastCardType[index][i]);

                cardNormal.GetChild(lastCardType[index][i]).localPosition = new Vector3(cardNormal.GetChild(lastCardType[index][i]).localPosition.x, 34, 0);

                cardNormalS.GetChild(lastCardType[index][i]).localPosition = new Vector3(cardNormalS.GetChild(lastCardType[index][i]).localPosition.x, 34, 0);
            }

            type = CardType.normal;

            GourpCardButtonShow(type);
        }
        else if (cardGroup.Count > 0 && start > -1)
        {
            // With no hand candidate, groups are scanned from key start on, so repeated hints step
            // through the groups. start -1 means the last matching group was already shown.
            for (int i = start; i <= cardGroup.Count; i++)
            {

                // In probe mode the type order decides first: a previous type later in
                // handCardType cannot be beaten, an earlier one always can, and only an equal type
                // falls through to the rank comparison.
                if (getMt && Flush(cardGroup[i]) && Straight(cardGroup[i]))
                {
                    if (lastctype > handCardType.SFlush)
                    {
                        Debug.Log("我有同花顺   上家的牌型也不能大于同花");
                        return;
                    }
                    else if (lastctype < handCardType.SFlush)
                    {
                        MThanL = true;
                        Debug.Log("我有同花顺   上家的牌型小于同花顺");
                        return;
                    }
                    else
                    {
                        Debug.Log("组合牌组  上家的牌型等于同花顺");
                    }
                }


                // Flush is tested first, and Straight then reorders the group in place into rank
                // order, which is why index 4 holds its top card. An ace there is lifted by 13
                // before the comparison.
                if (Flush(cardGroup[i]) && Straight(cardGroup[i]))
                {
                    if ((cardGroup[i][4] % 100 == 1 ? (cardGroup[i][4] + 13) % 100 : cardGroup[i][4] % 100) > lastNum % 100)
                    {
                        if (getMt)
                        {
                            MThanL = true;
                            return;
                        }

                        // The group is raised and then selected, in that order. start moves past
                        // it so the next hint continues with the following group, and past the
                        // last key start becomes -1.
                        GroupClickDownUpCard(groupCard.Find(i.ToString()).gameObject);
                        DownUpCardGourp(i);

                        start = i + 1;

                        if (start > cardGroup.Count)
                            start = -1;

                        break;
                    }
                }

                // An equal top rank with a larger value, meaning a higher suit digit, also beats
                // the previous play.
                if (Flush(cardGroup[i]) && Straight(cardGroup[i]) && cardGroup[i][4] % 100 == lastNum % 100 && cardGroup[i][4] > lastNum)
                {
                    if (getMt)
                    {
                        MThanL = true;
                        return;
                    }

                    GroupClickDownUpCard(groupCard.Find(i.ToString()).gameObject);
                    DownUpCardGourp(i);

                    start = i + 1;

                    if (start > cardGroup.Count)
                        start = -1;

                    break;
                }



                // Reached only on the last key without a match: the buttons are hidden, isClickBth
                // is set, and the cursors go back to their start so a later hint begins again.
                if (i >= cardGroup.Count)
                {
                    groupBtn.gameObject.SetActive(false);
                    groupBtnS.gameObject.SetActive(false);
                    isClickBth = true;

                    start = 1;
                    index = -1;
                    groupIndex = 0;
                }
            }
        }
        else
        {
            // Neither the hand nor the groups have a candidate, or the group scan is exhausted, so
            // the same reset is applied.
            groupBtn.gameObject.SetActive(false);
            groupBtnS.gameObject.SetActive(false);
            isClickBth = true;

            start = 1;
            index = -1;
            groupIndex = 0;
        }

        Debug.Log(isClickBth);
    }

    /// <summary>
    /// 筛选比上家大的同花
    /// </summary>
    private void Flush(int lastNum, bool getMt, handCardType lastctype)
    {
        Debug.Log("在同花顺中判断同花的 index为:" + index + " 当前的typelast" + lastctype);

        // Candidates come from NoModelScreenFlushFive in slot order within one suit, so position 4
        // of each is its highest card. The first whose top card beats lastNum by rank, or by suit
        // digit at equal rank, becomes index.
        if (index == -1)
        {
            for (int i = 0; i < fiveCardType.Count; i++)
            {
                if (originalCopy[fiveCardType[i][4]] % 100 > lastNum % 100)
                {
                    index = i;
                    break;
                }

                if (originalCopy[fiveCardType[i][4]] % 100 == lastNum % 100 && originalCopy[fiveCardType[i][4]] / 100 > lastNum / 100)
                {
                    index = i;
                    break;
                }
            }
        }

        // Same hand-then-groups order as SFlush. In probe mode it logs and sets MThanL.
        if (fiveCardType.Count > 0 && index > -1 && index < fiveCardType.Count)
        {
            if (getMt)
            {
                Debug.Log("手牌同花能大于上家");
                MThanL = true;
                return;
            }

            for (int i = 0; i < 5; i++)
            {
                //类型如果符合  下标 加入手牌数组中
                cardIndex.Add(fiveCardType[index][i]);

                cardNormal.GetChild(fiveCardType[index][i]).localPosition = new Vector3(cardNormal.GetChild(fiveCardType[index][i]).localPosition.x, 34, 0);

                cardNormalS.GetChild(fiveCardType[index][i]).localPosition = new Vector3(cardNormalS.GetChild(fiveCardType[index][i]).localPosition.x, 34, 0);
            }

            type = CardType.normal;

            GourpCardButtonShow(type);
        }
        else if (cardGroup.Count > 0 && start > -1)
        {
            // Group scan as in SFlush. Flush does not reorder the group, so the top card comes
            // from FlushTopCard, which lifts an ace.
            for (int i = start; i <= cardGroup.Count; i++)
            {
                if (getMt && Flush(cardGroup[i]))
                {
                    if (lastctype > handCardType.flush)
                    {
                        Debug.Log("我有同花   上家的牌型大于同花");
                        return;
                    }
                    else if (lastctype < handCardType.flush)
                    {
                        MThanL = true;
                        Debug.Log("我有同花   上家的牌型小于同花");
                        return;
                    }
                    else
                    {
                        Debug.Log("组合牌组  上家的牌型等于同花");
                    }
                }

                if (Flush(cardGroup[i]))
                {
                    if (FlushTopCard(cardGroup[i]) % 100 > lastNum % 100)
                    {
                        if (getMt)
                        {
                            Debug.Log("组合卡组 同花 中  数字大于上家");
                            MThanL = true;
                            return;
                        }

                        GroupClickDownUpCard(groupCard.Find(i.ToString()).gameObject);
                        DownUpCardGourp(i);

                        start = i + 1;

                        if (start > cardGroup.Count)
                            start = -1;

                        break;
                    }
                }

                if (Flush(cardGroup[i]) && FlushTopCard(cardGroup[i]) % 100 == lastNum % 100 && FlushTopCard(cardGroup[i]) > lastNum)
                {
                    if (getMt)
                    {
                        Debug.Log("组合卡组 同花 中  花色大于上家");
                        MThanL = true;
                        return;
                    }

                    GroupClickDownUpCard(groupCard.Find(i.ToString()).gameObject);
                    DownUpCardGourp(i);

                    start = i + 1;

                    if (start > cardGroup.Count)
                        start = -1;

                    break;
                }

                if (i >= cardGroup.Count)
                {
                    groupBtn.gameObject.SetActive(false);
                    groupBtnS.gameObject.SetActive(false);
                    isClickBth = true;

                    start = 1;
                    index = -1;
                    groupIndex = 0;
                }
            }
        }
        else
        {
            groupBtn.gameObject.SetActive(false);
            groupBtnS.gameObject.SetActive(false);
            isClickBth = true;

            start = 1;
            index = -1;
            groupIndex = 0;
        }
    }

    /// <summary>
    /// 将服务器发来的牌转换为 花色*100+数字 的形式
    /// </summary>
    /// <param name="最大筛选"></param>
    /// <returns></returns>
    public int TheStartOver(int c)
    {
        // Server codes come in four blocks, 1-13, 17-29, 33-45 and 49-61. Each block is reduced to
        // a rank 1..13 and given a hundreds digit. Example: 20 gives 20-16 = 4 plus 300, so 304;
        // 35 gives 3 plus 200, so 203. Anything outside the blocks is logged and returns -1.
        int temp = 0;

        //黑桃
        if (c >= 1 && c <= 13)
        {
            temp = c;
            return temp + 100;

        }
        //红桃
        if (c >= 17 && c <= 29)
        {
            temp = c - 16;
            return temp + 300;
        }
        //草花
        if (c >= 33 && c <= 45)
        {

            temp = c - 32;
            return temp + 200;

        }
        //方片
        if (c >= 49 && c <= 61)
        {

            temp = c - 48;
            return temp + 400;

        }
        Debug.LogError("服务器发送下来的数字为++++++++++++++++++++ " + c);
        return -1;
    }

    /// <summary>
    /// 重置所有值状态
    /// </summary>
    public void ResetIndex()
    {
        // index is the cursor into the current candidate list. -1 means no candidate is picked
        // yet, so the selectors search. -2 is left when a hint cycle has run out, and the builders
        // turn it into 0 on the next call.
        index = -1;
        // start is the next group key a selector looks at (1-based, -1 once past the last). The
        // A2345 and 23456 builders also borrow it as the rank they are looking for, and
        // NoModelScreenStraightTwo puts it back to 1.
        start = 1;
        // start2 counts equal or consecutive ranks in the recursive builders and must be 1 before
        // they run.
        start2 = 1;
    }

    /// <summary>
    /// 进入无选择模式 判断最大的属于同花五连
    /// </summary>
    private void NoModelScreenCardSFlush(int lastNum)
    {
        // Cursor step without wrap-around; SFlush treats an index past the list as having no hand
        // candidate.
        if (index > -1)
            index++;

        if (screenCard)
        {
            Debug.Log("手牌没有发生变化 不需要从新筛选");
            return;
        }

        // All straights are listed in fiveCardType first. Each is then read back as card values
        // into copy, and it is kept in lastCardType under keys 0, 1, ... when its five cards share
        // a suit.
        NoModelScreenStraightAll();

        //从所有五连中筛选出同花
        List<int> copy = new List<int>();
        for (int i = 0; i < fiveCardType.Count; i++)
        {
            for (int j = 0; j < fiveCardType[i].Count; j++)
                copy.Add(originalCopy[fiveCardType[i][j]]);

            if (Flush(copy))
            {
                if (index == -1)
                    index++;

                // The list object from fiveCardType is stored by reference, so both dictionaries
                // share it.
                lastCardType.Add(index, fiveCardType[i]);


                index++;
            }

            copy.Clear();
        }

        // index goes back to -1 so SFlush runs its own search for the first straight flush that
        // beats the previous play.
        index = -1;
    }

    /// <summary>
    /// 点击原始卡组 处理卡组抬起和落下 花色图片重叠
    /// </summary>
    public void YuanClickDownUpCard(GameObject trl)
    {
        // Slot names are 1-based positions, so name-1 is the matching cardIndex entry. Only the
        // slot and its back highlight move here; cardIndex itself is not changed.
        Debug.Log("点击原始卡组  要把组合卡组归零");
        //如果该卡牌被点击抬起过 再次点击进行落下
        if (!cardIndex.Contains(int.Parse(trl.name) - 1))
        {

            Debug.Log("原始卡组抬起++++++++");

            trl.transform.Find("back").gameObject.SetActive(true);

            trl.transform.localPosition = new Vector3(trl.transform.localPosition.x, 34, 0);               
        }
        else
        {

            Debug.Log("原始卡组放下++++++++++++");

            trl.transform.localPosition = new Vector3(trl.transform.localPosition.x, 0, 0);

            trl.transform.Find("back").gameObject.SetActive(false);

        }
    }

    /// <summary>
    /// 点击组合卡组 处理卡组抬起和落下
    /// </summary>
    public void GroupClickDownUpCard(GameObject trl)
    {
        // The object name is the group key. A group other than the selected one is raised with its
        // highlight in both layouts, and the selected group is lowered with the buttons hidden.
        // groupIndex is read but not changed, so DownUpCardGourp must follow to record the choice.
        int gIndex = int.Parse(trl.name);

        Debug.Log("当前组合卡组为:" + gIndex + "当前的groupIndex" + groupIndex);

        if (groupIndex == 0 || groupIndex != gIndex)
        {
            Debug.Log("组合卡组抬起");

            groupCard.Find(gIndex.ToString()).localPosition = new Vector3(groupCard.Find(gIndex.ToString()).localPosition.x, 34, 0);
            groupCardS.Find(gIndex.ToString()).localPosition = new Vector3(groupCardS.Find(gIndex.ToString()).localPosition.x, 34, 0);

            ScriptsGroupCard(groupCard.Find(gIndex.ToString()).gameObject, true);
            ScriptsGroupCard(groupCardS.Find(gIndex.ToString()).gameObject, true);
        }
        else if (groupIndex == gIndex)
        {
            Debug.Log("组合卡组放下");

            groupCard.Find(gIndex.ToString()).localPosition = new Vector3(groupCard.Find(gIndex.ToString()).localPosition.x, 0, 0);
            groupCardS.Find(gIndex.ToString()).localPosition = new Vector3(groupCardS.Find(gIndex.ToString()).localPosition.x, 0, 0);

            ScriptsGroupCard(groupCard.Find(gIndex.ToString()).gameObject, false);
            ScriptsGroupCard(groupCardS.Find(gIndex.ToString()).gameObject, false);

            groupBtn.gameObject.SetActive(false);
            groupBtnS.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// 判断五张牌是否为同一花色
    /// </summary>
    /// <param name="要判断的牌组集合（手牌）"></param>
    /// <returns></returns>
    private bool Flush(List<int> a)
    {
        // True only for exactly five cards whose hundreds digits all match. Lifting A or 2 by 13
        // keeps the hundreds digit (401 to 414), so lifted and plain values both work. Any other
        // count returns false.
        bool sameOrder = false;

        if (a.Count == 5)
        {
            for (int i = 0; i < 4; i++)
            {
                if (a[i] / 100 == a[i + 1] / 100)
                    sameOrder = true;
                else
                {
                    sameOrder = false;
                    break;
                }
            }
        }

        return sameOrder;
    }

    /// <summary>
    /// 获取同花中最大的牌 A提升后比较
    /// </summary>
    private int FlushTopCard(List<int> a)
    {
        // Returns the card with the highest rank, with ties broken by the larger value and an ace
        // counted as rank 14. Example: [302,305,309,301,312] returns 314. A 2 stays at rank 2
        // here.
        int top = 0;
        for (int i = 0; i < a.Count; i++)
        {
            int v = a[i] % 100 == 1 ? a[i] + 13 : a[i];
            if (v % 100 > top % 100 || (v % 100 == top % 100 && v > top))
                top = v;
        }
        return top;
    }

    /// <summary>
    /// 重置组合卡组
    /// </summary>
    public void GroupCardDown()
    {
        // Expects the scene to have group slots named 1..6 and card slots 1..13 in both layouts.
        // All of them go back to y 0 with their highlights hidden, while cardIndex and groupIndex
        // are left as they are.
        for (int i = 1; i <= 6; i++)
        {
            groupCard.Find(i.ToString()).localPosition = new Vector3(groupCard.Find(i.ToString()).localPosition.x, 0, 0);
            ScriptsGroupCard(groupCard.Find(i.ToString()).gameObject, false);

            groupCardS.Find(i.ToString()).localPosition = new Vector3(groupCardS.Find(i.ToString()).localPosition.x, 0, 0);
            ScriptsGroupCard(groupCardS.Find(i.ToString()).gameObject, false);
        }
        for (int i = 1; i <= 13; i++)
        {
            cardNormal.Find(i.ToString()).localPosition = new Vector3(cardNormal.Find(i.ToString()).localPosition.x, 0, 0);

            cardNormal.Find(i.ToString() + "/back").gameObject.SetActive(false);

            cardNormalS.Find(i.ToString()).localPosition = new Vector3(cardNormalS.Find(i.ToString()).localPosition.x, 0, 0);

            cardNormalS.Find(i.ToString() + "/back").gameObject.SetActive(false);

        }
    }
    /// <summary>
    /// 重置所有设定
    /// </summary>
    public void CancleAccessory()
    {
        // Clears every candidate list, the cursors and the scratch list, and marks the hand as not
        // screened. The next hint then rebuilds the lists, and ClearScreen may refresh
        // originalCopy again.
        ResetIndex();
        screenCard = false;

        fairType.Clear();
        lastCardType.Clear();
        fiveCardType.Clear();
        copy.Clear();
    }
    /// <summary>
    /// 筛选比上家大的四带一
    /// </summary>
    private void FourKind(int lastNum, bool getMt, handCardType lastctype)
    {
        // The hand candidate at index is shown when the list has entries and index is not -1.
        // NoModelScreenCardFourKind set index and turns a leftover -2 into 0.
        if (fiveCardType.Count > 0 && index != -1)
        {
            if (getMt)
            {
                MThanL = true;
                return;
            }

            for (int i = 0; i < 5; i++)
            {

                //类型如果符合  下标 加入手牌数组中
                cardIndex.Add(fiveCardType[index][i]);

                cardNormal.GetChild(fiveCardType[index][i]).localPosition = new Vector3(cardNormal.GetChild(fiveCardType[index][i]).localPosition.x, 34, 0);

                cardNormalS.GetChild(fiveCardType[index][i]).localPosition = new Vector3(cardNormalS.GetChild(fiveCardType[index][i]).localPosition.x, 34, 0);
            }

            type = CardType.normal;

            GourpCardButtonShow(type);
        }
        else if (cardGroup.Count > 0 && start > -1)
        {
            // Groups are scanned from key start, as in the other selectors.
            for (int i = start; i <= cardGroup.Count; i++)
            {
                if (getMt && FourKindSureOrder(cardGroup[i]))
                {
                    if (lastctype > handCardType.fourKind)
                    {
                        Debug.Log("我有四带一  上家的牌型大于四带一");
                        return;
                    }
                    else if (lastctype < handCardType.fourKind)
                    {
                        MThanL = true;
                        Debug.Log("我有四带一  上家的牌型小于四带一");
                        return;
                    }
                }

                if (FourKindSureOrder(cardGroup[i]))
                {
                    // Five-card groups keep equal ranks together, so index 2 falls inside the
                    // four. A and 2 are lifted: 302 gives (302+13)%100 = 15, and a strictly higher
                    // rank is required.
                    if ((cardGroup[i][2] % 100 == 1 || cardGroup[i][2] % 100 == 2 ? (cardGroup[i][2] + 13) % 100 : cardGroup[i][2] % 100) > lastNum % 100)
                    {
                        if (getMt)
                        {
                            MThanL = true;
                            return;
                        }

                        GroupClickDownUpCard(groupCard.Find(i.ToString()).gameObject);
                        DownUpCardGourp(i);

                        start = i + 1;

                        if (start > cardGroup.Count)
                            start = -1;

                        break;
                    }
                }

                if (i >= cardGroup.Count)
                {
                    groupBtn.gameObject.SetActive(false);
                    groupBtnS.gameObject.SetActive(false);
                    isClickBth = true;

                    start = 1;
                    // -2 marks the cycle as used up. On the next hint the builder turns it into 0,
                    // so the hand's first four of a kind is shown again.
                    index = -2;
                    groupIndex = 0;
                }
            }
        }
        else
        {
            groupBtn.gameObject.SetActive(false);
            groupBtnS.gameObject.SetActive(false);
            isClickBth = true;

            start = 1;
            index = -2;
            groupIndex = 0;
        }

        Debug.Log("index++++++++++" + index + start);
    }

    /// <summary>
    /// 暂时保存手牌 使用传入的卡牌集合
    /// </summary>
    /// <param name="发送过来的卡牌集合"></param>
    public void SetOriginalCard(List<int> sendCardData)
    {
        //清空手牌卡组
        originalCard.Clear();

        //清空筛选状态
        CancleAccessory();

        //清空组合卡组
        cardGroup.Clear();
        cardIndex.Clear();
        groupIndex = 0;


        //存储手牌
        for (int i = 0; i < sendCardData.Count; i++)
        {
            // Each server code is converted with TheStartOver. Nothing is sorted or drawn here,
            // and originalCopy is rebuilt later through ClearScreen or AddHandCard.
            originalCard.Add(TheStartOver(sendCardData[i]));
        }
    }

    /// <summary>
    /// 根据上家的牌型筛选并抬起可以出的牌
    /// </summary>
    /// <param name="type"></param>
    /// <param name="sendCardType"></param>
    public void ChangeButtonState(handCardType type , List<int> sendCardType, handCardType pType = handCardType.zero, bool isMt = false)
    {
        // Entry point for hints. lastN becomes the comparison card of the previous play (0 when
        // there is none), acceptCard holds that play converted and sorted, and isMt turns the call
        // into a probe that only sets MThanL without moving any slot.
        int lastN = 0;

        acceptCard.Clear();

        if(sendCardType.Count != 0)
        {
            for(int i = 0; i < sendCardType.Count; i++)
            {
                acceptCard.Add(TheStartOver(sendCardType[i]));
            }


            //为了锁三 所需 将数组进行排序 方便读取上家
            acceptCard = SortCardNumber(acceptCard, type);
            Debug.Log("当前上家出的牌最大的数为.." + acceptCard[acceptCard.Count - 1]);

            if(acceptCard.Count == 5)
            {
                Debug.Log("修改后上家的牌为：" + acceptCard[0] + acceptCard[1] + acceptCard[2] + acceptCard[3] + acceptCard[4]);
            }

            //找出当前手牌大于上家的牌
            LastCardMaxNumber(type, sendCardType, ref lastN);

            Debug.Log("当前上家最大的数为.." + lastN);
        }

        //放下所有手牌
        if(!isMt)
            GroupCardDown();

        //如果当前不是筛选状态 或者当前的牌型发生过变化 进入状态重置
        if (!screenCard || this.pType != type || lastNum != lastN)
        {
            // The lists are rebuilt when the hand is not screened, when the requested type differs
            // from the one screened last time, or when the previous play's card has changed.
            // Otherwise the cursors keep their place and the next hint moves on.
            Debug.Log("进入状态重置");

            //回收筛选
            CancleAccessory();

            this.pType = type;
        }

        // The field lastNum keeps this value for the comparison on the next call.
        lastNum = lastN;

        Debug.Log("当前牌组类型为  " + type + "   当前getMt为" + isMt);

        //如果为无选择状态
        if (type == handCardType.zero)
        {
            // Type zero means there is no previous play to beat, so anything may be led and no
            // candidate is searched.
            MThanL = true;
            return;
        }

        // Each case runs a builder, which fills the candidate lists or only advances the cursor
        // when they are already built, and then the matching selector.
        switch (type)
        {
            case handCardType.single:
                NoModelScreenCard(lastN);
                Single(isMt);
                break;
            case handCardType.pair:
                NoModelScreenPairCard(lastN);
                PairScreen(lastN, isMt);
                break;
            case handCardType.triple:
                NoModelScreenCardThreeKind(lastN);
                ThreeScreen(lastN, isMt);
                break;
            case handCardType.fullHouse:
                // For five-card types, when pType comes before the requested type in handCardType,
                // any hand of the requested type beats it. lastN 0 then lets every candidate pass,
                // e.g. asking for a full house after a straight.
                if(pType < handCardType.fullHouse)
                    lastN = 0;
                NoModelScreenCardFullHouse(lastN);
                FullHouse(lastN, isMt,pType);
                break;
            case handCardType.fourKind:
                if (pType < handCardType.fourKind)
                    lastN = 0;
                NoModelScreenCardFourKind(lastN);
                FourKind(lastN, isMt,pType);
                break;
            case handCardType.straight:
                NoModelScreenCardStraight(lastN);
                Straight(lastN, isMt,pType);
                break;
            case handCardType.flush:
                if (pType < handCardType.flush)
                    lastN = 0;
                NoModelScreenCardNormalFlush(lastN);
                Flush(lastN, isMt,pType);
                break;
            case handCardType.SFlush:
                if (pType < handCardType.SFlush)
                    lastN = 0;
                NoModelScreenCardSFlush(lastN);
                SFlush(lastN, isMt,pType);
                break;
           
        }

        // Marks the lists as built. Later calls with the same type and lastN reuse them, and
        // ClearScreen keeps the snapshot they point into.
        screenCard = true;
    }
    /// <summary>
    /// 筛选比上家对应牌型大的数
    /// </summary>
    /// <param name="牌型"></param>
    /// <param name="上家出的卡组"></param>
    private void LastCardMaxNumber(handCardType type , List<int> sendCardType ,ref int lastNum)
    {
        //如果上家要不起 那么上家卡组的最大值变为0 当前手牌依然为最小的牌
        if (lastNum == 0 && sendCardType.Count == 0)
            return;

        //上家为单牌 或者 对子 或者 三条时 直接使用上家的出牌的数组中的最后一个值比较大小
        if (sendCardType.Count < 5)
        {
            // With fewer than five cards, acceptCard is sorted with A and 2 at plain rank, so its
            // last card is the comparison card, e.g. pair [113,313] gives 313. For a five-card
            // full house or four of a kind, index Count-3 is the middle card, which sorted order
            // always places in the three or four; other five-card types use index 4, the top card.
            lastNum = acceptCard[acceptCard.Count - 1];
        }
        else if(type == handCardType.fullHouse || type == handCardType.fourKind)
        {
            //如果上家的卡组是三代二 或者 四带一 使用倒数第三个值
            lastNum = acceptCard[acceptCard.Count - 3];
        }
        else
        {
            //如果上家的卡组是五连 或者 同花是 使用下标为 下标为4的值
            lastNum = acceptCard[4];
        }

        // A and 2 are lifted by 13 to match originalCopy, e.g. 302 becomes 315 and 101 becomes
        // 114.
        if (lastNum % 100 == 1 || lastNum % 100 == 2)
            lastNum = lastNum + 13;
    }

    /// <summary>
    /// 对原始卡组排序并重新展示
    /// </summary>
    public void SortCard()
    {
        // Sorts by rank with A and 2 still low, then moves aces and then twos to the end, so the
        // slots read 3..K, A, 2. ShowNormalCard then redraws them and refreshes originalCopy when
        // the hand is not screened.
        originalCard = SortCardNumber(originalCard,handCardType.zero);
        SortCardLess(1);
        SortCardLess(2);
        ShowNormalCard(originalCard);
    }

    /// <summary>
    /// 筛选对子
    /// </summary>
    private void PairScreenCard(int first, int second)
    {
        //如果第二个值 已经超出数组范围 当前为不可选择 归零后重新开启筛选判断
        if (second >= originalCopy.Count)
        {
            // Past the last card the recursion stops and leaves index at -1 for the caller.
            index = -1;
            return;
        }

        //第一个下标的值 等于 第二个下标的值
        if (originalCopy[first] % 100 == originalCopy[second] % 100)
        {

            // Unlike the triple builder there is no rank limit, so every pair in the hand is
            // listed, and first stays on the first card of a rank run. Example: ranks [4,4,4,9,9]
            // give (0,1), (0,2) and (3,4).
            List<int> s = new List<int>();

            index++;

            fairType.Add(index, s);

            fairType[index].Add(first);
            fairType[index].Add(second);
        }
        else
        {
            //如果第一个和第二个下标的值不相等 那么将第二个赋值给第一个继续筛选
            first = second;
        }

        //递归循环
        PairScreenCard(first, second + 1);
    }

    /// <summary>
    /// 卡牌点击抬起手牌后重置所有组合卡组
    /// </summary>
    public void CancelUp()
    {
        // Lowers only the group recorded in groupIndex, in both layouts, and then clears the group
        // choice. Loose cards are not touched.
        if (groupIndex != 0)
        {
            groupCard.Find(groupIndex.ToString()).localPosition = new Vector3(groupCard.Find(groupIndex.ToString()).localPosition.x, 0, 0);
            ScriptsGroupCard(groupCard.Find(groupIndex.ToString()).gameObject, false);

            groupCardS.Find(groupIndex.ToString()).localPosition = new Vector3(groupCardS.Find(groupIndex.ToString()).localPosition.x, 0, 0);
            ScriptsGroupCard(groupCardS.Find(groupIndex.ToString()).gameObject, false);
        }

        groupIndex = 0;

    }

    /// <summary>
    /// 索引
    /// </summary>
    private int index = -1;
    /// <summary>
    /// 第二次遍历寻找值是否与第一个相等
    /// </summary>
    private int start = 1;
    /// <summary>
    /// 第二次遍历寻找值是否与第一个相等
    /// </summary>
    private int start2 = 1;

    /// <summary>
    /// 上一次筛选时上家的值
    /// </summary>
    private int lastNum = -1;

    /// <summary>
    /// 筛选组合卡组中五张牌的牌型
    /// </summary>
    /// <returns> 返回牌型的集合</returns>
    public List<int> SortFlush()
    {

        // Adds one code per matching type for each five-card group, so a straight flush adds 4, 0
        // and 1 in that order and a group matching nothing adds none. Groups of other sizes are
        // skipped. Straight also reorders each checked group in cardGroup in place.
        int tempFlush = -1;


        List<int> flushConut = new List<int>();

        //先计算组合卡牌的中五连个数
        if (cardGroup.Count > 0)
        {
            /* 
             * 开始遍历组合卡组 如果组合卡组的个数为五个
             * 0：五连  1： 同花  2：三代二  3：四带一  4：同花顺
             */
            for (int i = 1; i <= cardGroup.Count; i++)
            {
                if (cardGroup[i].Count == 5)
                {
                    //是否是同花顺
                    if (Straight(cardGroup[i]) && Flush(cardGroup[i]))
                    {
                        tempFlush = 4;
                        flushConut.Add(tempFlush);
                    }


                    //如果是五连
                    if (Straight(cardGroup[i]))
                    {
                        tempFlush = 0;
                        flushConut.Add(tempFlush);
                    }

                    //如果花色相等
                    if (Flush(cardGroup[i]))
                    {
                        tempFlush = 1;
                        flushConut.Add(tempFlush);
                    }

                    if (FullHouse(cardGroup[i]))
                    {
                        tempFlush = 2;
                        flushConut.Add(tempFlush);
                    }


                    if (FourKindSureOrder(cardGroup[i]))
                    {
                        tempFlush = 3;
                        flushConut.Add(tempFlush);
                    }
                }
            }
        }



        return flushConut;
    }

    /// <summary>
    /// 判断当前手牌中是否有指定的五张牌型
    /// </summary>
    /// <param name="cardType">4五连 5同花 6三代二 7四带一 8同花顺</param>
    public bool HasCardType(int cardType)
    {
        // Starts from a cleared state and runs only the builder, with lastNum 0 so any hand of the
        // type counts. Cases 4 to 7 answer from fiveCardType and case 8 from lastCardType; any
        // other code finds fiveCardType empty and returns false. The lists stay filled but
        // screenCard stays false, so the next ChangeButtonState rebuilds them.
        CancleAccessory();

        switch (cardType)
        {
            case 4:
                NoModelScreenCardStraight(0);
                break;
            case 5:
                NoModelScreenCardNormalFlush(0);
                break;
            case 6:
                NoModelScreenCardFullHouse(0);
                break;
            case 7:
                NoModelScreenCardFourKind(0);
                break;
            case 8:
                Debug.Log("进入同花顺判断");
                NoModelScreenCardSFlush(0);
                Debug.Log("当前有多少个同花顺" + lastCardType.Count);
                if (lastCardType.Count > 0)
                    return true;
                return false;
        }

        if (fiveCardType.Count > 0)
        {
            Debug.Log("Type为" + cardType);
            return true;
        }

        return false;
    }

    /// <summary>
    /// 判断是否是五张牌中顺子的判断（连续）
    /// </summary>
    /// <param name="对要进行筛选的卡组"></param>
    /// <returns>是否符合（5张为true   !=5张为false）</returns>
    private bool Straight(List<int> a)
    {
        // Needs exactly five cards and reorders the caller's list in place. Afterwards the list is
        // sorted by rank with any value above 13 folded back, and for 10-J-Q-K-A the ace sits at
        // the end.
        if (a.Count != 5)
            return false;

        //按数字从小到大排序  为了开始计算5连是否正确
        a.Sort(SortBigInt2);
        Debug.Log("排序后的数组为 ：" + a[0] + a[1] + a[2] + a[3] + a[4]);

        // An ace together with a king makes the ace high, so it moves to the end as rank 14.
        // Example: [110,211,112,313,401] becomes [110,211,112,313,414]. There is no wrap through
        // 2: J-Q-K-A-2 sorts as ranks [1,2,11,12,13], becomes [2,11,12,13,14] and fails.
        if ((a[0] % 100 == 1 && a[4] % 100 == 13))
        {
            int temp = a[0] + 13;

            for (int i = 0; i < 4; i++)
            {
                a[i] = a[i + 1];
            }

            a[4] = temp;
        }

        Debug.Log("如果是10JQKA ：" + a[0] + a[1] + a[2] + a[3] + a[4]);

        // On the sorted list, equal gaps with the first gap being 1 mean five consecutive ranks. A
        // duplicate rank gives a gap of 0 and fails, while A-2-3-4-5 passes as [1,2,3,4,5].
        if (Math.Abs(a[4] % 100 - a[3] % 100) == Math.Abs(a[3] % 100 - a[2] % 100) &&
           Math.Abs(a[3] % 100 - a[2] % 100) == Math.Abs(a[2] % 100 - a[1] % 100) &&
           Math.Abs(a[2] % 100 - a[1] % 100) == Math.Abs(a[1] % 100 - a[0] % 100) &&
           Math.Abs(a[1] % 100 - a[0] % 100) == 1)
        {

            // SortCardLess folds any value above 13 back before returning, on both the true and
            // the false path.
            SortCardLess(a);
            return true;
        }

        SortCardLess(a);

        return false;
    }

    /// <summary>
    /// 判断选中的牌是否能出
    /// </summary>
    /// <param 发送出牌类型="a"></param>
    /// <param 当前手牌中所有牌组的集合="b"></param>
    /// <param 需要判断的上家的牌组="c"></param>
    /// <returns></returns>
    public void OutOfLastCard(handCardType type, List<int> sendCardType, int jCard = 0)
    {
        // Sets isOutOfLastCard for the current selection. Loose cards in cardIndex take
        // precedence, otherwise a copy of the selected group is used, and with nothing selected
        // the flag stays false. handCType must already describe the selection, as
        // GourpCardButtonShow sets it.
        int lastN = 0;

        acceptCard.Clear();
        isOutOfLastCard = false;


        //所有的牌组
        List<int> cars = new List<int>();

        //存储选中的牌
        if (cardIndex.Count > 0)
        {

            for (int i = 0; i < cardIndex.Count; i++)
            {
                cars.Add(originalCard[cardIndex[i]]);

            }
        }
        else if (groupIndex != 0)
        {
            //当前选中的牌组
            cars = new List<int>(cardGroup[groupIndex]);
        }


        if (cars.Count == 0)
            return;



        // jCard is a card that must be in the play. If it is missing, the method returns with the
        // flag false; if it is present, the flag is set to true at once.
        if (jCard > 0)
        {
            for (int i = 0; i < cars.Count; i++)
            {
                if (jCard == cars[i])
                {
                    isOutOfLastCard = true;
                    break;
                }
                else if (i == cars.Count - 1)
                {
                    Debug.Log("当前必须包含" + jCard);
                    return;
                }

            }
        }





        // The previous play is converted and sorted the same way as in ChangeButtonState, so lastN
        // is comparable with lifted ranks.
        if (sendCardType.Count > 0)
        {
            for (int i = 0; i < sendCardType.Count; i++)
            {
                acceptCard.Add(TheStartOver(sendCardType[i]));
            }

            //为了锁三 所需 将数组进行排序 方便读取上家
            acceptCard = SortCardNumber(acceptCard, type);
            Debug.Log("当前上家出的牌最大1的数为" + acceptCard[acceptCard.Count - 1]);

            //找出当前手牌大于上家的牌
            LastCardMaxNumber(type, sendCardType, ref lastN);

            Debug.Log("当前上家出的牌最大2的数为" + lastN);
        }


        //如果当前朱时最大的 那么直接返回不获取最大的牌
        if (handCType == handCardType.zero)
        {
            // The required card alone counts as a single; any other selection of no kind cannot be played.
            if (jCard > 0 && cars.Count == 1)
            {
                jCard = 0;
                handCType = handCardType.single;
            }
            else
                isOutOfLastCard = false;
           

            return;
        }

        //如果当前为五张
        if (sendCardType.Count == 5)
        {
            
            // For a five-card comparison the selection is sorted with its own type, which puts A
            // low in A2345, and then SortBigInt3 moves higher ranks forward.
            cars = SortCardNumber(cars, handCType);
            cars.Sort(SortBigInt3);

            //如果我有三代二同花四带一
            if (handCType == type)
            {
                // Full house and four of a kind compare only the middle card, which lies in the
                // three or four of a kind, with A and 2 counted as 14 and 15.
                if (handCType == handCardType.fullHouse || handCType == handCardType.fourKind) 
                {
                    if(lastN % 100 < (cars[2] % 100 == 2 ? 15 : cars[2] % 100 == 1 ? 14 : cars[2] % 100))
                    {
                        isOutOfLastCard = true;
                    }
                }

                else if (handCType == handCardType.straight || handCType == handCardType.flush || handCType == handCardType.SFlush)
                {
                    Debug.Log("当前我的最大值为：" + cars[0]);
                    // Straights and flushes compare the first card by rank, and by suit digit when
                    // the ranks are equal.
                    if(lastN % 100 < cars[0] % 100)
                    {
                        isOutOfLastCard = true;
                    }
                    else if(lastN % 100 == cars[0] % 100)
                    {
                        if(lastN /100 < cars[0] / 100)
                        {
                            isOutOfLastCard = true;
                        }
                    }

                }
                
            }
            else if (handCType > type)
            {
                // A different five-card type counts only when handCType comes after the previous
                // type in handCardType.
                isOutOfLastCard = true;
            }


        }
        else if (handCType == type)
        {
            // For the same type with fewer than five cards, the first selected card, with A as 14
            // and 2 as 15, must beat lastN by rank, or match its rank with a higher suit digit.
            // Example: lastN 313 and a selected 101 give 14 > 13.
            if (lastN % 100 < (cars[0] % 100 == 2 ? 15 : cars[0] % 100 == 1 ? 14 : cars[0] % 100))
            {
                isOutOfLastCard = true;
            }
            else if (lastN % 100 == (cars[0] % 100 == 2 ? 15 : cars[0] % 100 == 1 ? 14 : cars[0] % 100))
            {
                if (lastN / 100 < cars[0] / 100)
                {
                    isOutOfLastCard = true;
                }
            }

        }
        else if (type == handCardType.zero && handCType != handCardType.zero)
        {
            // With no previous play (type zero), any recognised selection may lead.
            isOutOfLastCard = true;
        }
    }

    /// <summary>
    /// Scratch list shared by the straight, flush and straight-flush builders. It holds the
    /// positions of the run being built, and CancleAccessory empties it.
    /// </summary>
    private List<int> copy = new List<int>();

    /// <summary>
    /// 筛选比上家对应牌型大的牌五连
    /// </summary>
    /// <param name="比较的值"></param>
    private void Straight(int sNum, bool getMt, handCardType lastctype)
    {

        Debug.Log("当前原始手牌是否有能大于上家的五连" + fiveCardType.Count);

        // Same search as SFlush, over fiveCardType: each straight's cards are folded back to plain
        // ranks and sorted with A low only in A2345, so element 4 is the top card. The first that
        // beats sNum by rank, or by value at equal rank, becomes index.
        if (index == -1)
        {
            for (int i = 0; i < fiveCardType.Count; i++)
            {
                List<int> d = new List<int>();

                int lenght = 0;
                for (int j = 0; j < 5; j++)
                {
                    d.Add(originalCopy[fiveCardType[i][j]] % 100 > 13 ? originalCopy[fiveCardType[i][j]] - 13 : originalCopy[fiveCardType[i][j]]);
                }
                lenght = SortCardNumber(d, handCardType.SFlush)[4];
                if (lenght % 100 > sNum % 100)
                {
                    index = i;
                    break;
                }
                else if (lenght % 100 == sNum % 100 && lenght > sNum)
                {
                    index = i;
                    break;
                }
            }
        }

        if (fiveCardType.Count > 0 && index > -1 && index < fiveCardType.Count)
        {

            if (getMt)
            {
                Debug.Log("手牌五连能大于上家");
                MThanL = true;
                return;
            }

            for (int i = 0; i < 5; i++)
            {
                //类型如果符合  下标 加入手牌数组中
                cardIndex.Add(fiveCardType[index][i]);

                cardNormal.GetChild(fiveCardType[index][i]).localPosition = new Vector3(cardNormal.GetChild(fiveCardType[index][i]).localPosition.x, 34, 0);

                cardNormalS.GetChild(fiveCardType[index][i]).localPosition = new Vector3(cardNormalS.GetChild(fiveCardType[index][i]).localPosition.x, 34, 0);
            }

            type = CardType.normal;

            GourpCardButtonShow(type);
        }
        else if (cardGroup.Count > 0 && start > -1)
        {
            // Groups are scanned from key start. Straight(cardGroup[i]) reorders the group in
            // place, so index 4 is its top card when it is compared below.
            for (int i = start; i <= cardGroup.Count; i++)
            {
                if(Straight(cardGroup[i]))
                    Debug.Log("如果我有五连  那么数组中第一个数为"+cardGroup[i][0]+"最后一个数为"+ cardGroup[i][4]);
                if (getMt && Straight(cardGroup[i]))
                {
                    if (lastctype > handCardType.straight)
                    {
                        Debug.Log("我有五连   上家的牌型大于五连");
                        return;
                    }
                    else if(lastctype < handCardType.straight)
                    {
                        MThanL = true;
                        Debug.Log("我有五连   上家的牌型也不会小于五连");
                        return;
                    }
                    else
                    {
                        Debug.Log("组合牌组  上家的牌型等于五连");
                    }
                }


                if (Straight(cardGroup[i]))
                {
                    if ((cardGroup[i][4] % 100 == 1 ? (cardGroup[i][4] + 13) % 100 : cardGroup[i][4] % 100) > sNum % 100)
                    {
                        if (getMt)
                        {
                            Debug.Log("组合牌组五连能大于上家  数字大于上家");
                            MThanL = true;
                            return;
                        }

                        GroupClickDownUpCard(groupCard.Find(i.ToString()).gameObject);
                        DownUpCardGourp(i);

                        start = i + 1;

                        if (start > cardGroup.Count)
                            start = -1;

                        break;
                    }
                }

                if (Straight(cardGroup[i]) && cardGroup[i][4] % 100 == sNum % 100 && cardGroup[i][4] > sNum)
                {
                    if (getMt)
                    {
                        Debug.Log("组合牌组五连能大于上家  花色大于上家");
                        MThanL = true;
                        return;
                    }

                    GroupClickDownUpCard(groupCard.Find(i.ToString()).gameObject);
                    DownUpCardGourp(i);

                    start = i + 1;

                    if (start > cardGroup.Count)
                        start = -1;

                    break;
                }


                if (i >= cardGroup.Count)
                {
                    groupBtn.gameObject.SetActive(false);
                    groupBtnS.gameObject.SetActive(false);
                    isClickBth = true;

                    start = 1;
                    index = -1;
                    groupIndex = 0;
                }
            }
        }
        else
        {
            groupBtnS.gameObject.SetActive(false);
            groupBtn.gameObject.SetActive(false);
            isClickBth = true;

            start = 1;
            index = -1;
            groupIndex = 0;
        }
    }

    /// <summary>
    /// 大牌显示
    /// </summary>
    /// <param name="比上家大的牌"></param>
    private void FullHouse(int fNum, bool getMt, handCardType lastctype)
    {
        // Shows the combination at index built by NoModelScreenCardFullHouse; in probe mode it
        // only sets MThanL.
        if (fiveCardType.Count > 0 && index != -1)
        {

            if (getMt)
            {
                MThanL = true;
                return;
            }

            for (int i = 0; i < 5; i++)
            {
                //类型如果符合  下标 加入手牌数组中
                cardIndex.Add(fiveCardType[index][i]);

                cardNormal.GetChild(fiveCardType[index][i]).localPosition = new Vector3(cardNormal.GetChild(fiveCardType[index][i]).localPosition.x, 34, 0);

                cardNormalS.GetChild(fiveCardType[index][i]).localPosition = new Vector3(cardNormalS.GetChild(fiveCardType[index][i]).localPosition.x, 34, 0);
            }

            type = CardType.normal;

            GourpCardButtonShow(type);
        }
        else if (cardGroup.Count > 0 && start > -1)
        {
            for (int i = start; i <= cardGroup.Count; i++)
            {
                if (getMt && FullHouse(cardGroup[i]))
                {
                    if (lastctype > handCardType.fullHouse)
                    {
                        Debug.Log("上家的牌型 大于 三代二");
                        return;
                    }
                    else if(lastctype < handCardType.fullHouse)
                    {
                        MThanL = true;
                        Debug.Log("上家的牌型 小于 三代二");
                        return;
                    }
                    

                }

                if (FullHouse(cardGroup[i]))
                {
                    // In a five-card group with equal ranks together, index 2 is in the three of a
                    // kind, so its rank decides, with A and 2 lifted (e.g. 101 gives 14). A
                    // strictly higher rank is required.
                    if ((cardGroup[i][2] % 100 == 1 || cardGroup[i][2] % 100 == 2 ? (cardGroup[i][2] + 13) % 100 : cardGroup[i][2] % 100) > fNum % 100)
                    {
                        if (getMt)
                        {
                            MThanL = true;
                            Debug.Log("组合卡组 三代二 能大于上家");
                            return;
                        }

                        GroupClickDownUpCard(groupCard.Find(i.ToString()).gameObject);
                        DownUpCardGourp(i);

                        start = i + 1;

                        if (start > cardGroup.Count)
                            start = -1;

                        break;
                    }
                }

                if (i >= cardGroup.Count)
                {
                    groupBtn.gameObject.SetActive(false);
                    groupBtnS.gameObject.SetActive(false);
                    isClickBth = true;

                    start = 1;
                    // -2 marks the cycle as used up, and the next hint restarts from the hand's
                    // first full house.
                    index = -2;
                }
            }
        }
        else
        {
            groupBtn.gameObject.SetActive(false);
            groupBtnS.gameObject.SetActive(false);
            isClickBth = true;

            start = 1;
            index = -2;
            groupIndex = 0;
        }

        Debug.Log("index++++++++++" + index + start);
    }

    /// <summary>
    /// 筛选五连的方法
    /// </summary>
    /// <param name="first">数组首个下标</param>
    /// <param name="second">与之比较的下标</param>
    private void NoModelScreenCardFullHouseS(int first, int second)
    {
        //如果下标数字超出数组下标范围 同时当前为不可选择状态
        if (second >= originalCopy.Count)
        {
            // At the end of the hand, start2 goes back to 1 and index to -1.
            start2 = 1;
            index = -1;

            return;
        }

        //如果第一个值 +计算次数 等于第二个值
        if (originalCopy[first] % 100 + start2 == originalCopy[second] % 100 && originalCopy[second] % 100 < 15)
        {
            // The card extends the run when its rank is first's rank plus the run length so far.
            // Rank 15 (the 2s) never matches, and a 2 at second fits none of the three branches,
            // so the recursion ends there because the 2s sit last.
            start2++;

            // copy holds the run's positions and was seeded with position 0 by
            // NoModelScreenStraightAll. The fifth card is not added to it; it goes straight into
            // the list as second.
            copy.Add(second);

            // Example: ranks [3,4,5,6,7,7] store (0,1,2,3,4) and, through ContinueAddCard,
            // (0,1,2,3,5).
            if (start2 >= 5)
            {
                List<int> s = new List<int>();

                index++;

                Debug.Log("当前五连的idenx为" + index);
                fiveCardType.Add(index, s);

                //存储下标
                fiveCardType[index].Add(copy[0]);
                fiveCardType[index].Add(copy[1]);
                fiveCardType[index].Add(copy[2]);
                fiveCardType[index].Add(copy[3]);
                fiveCardType[index].Add(second);

                start2 = 1;

                ContinueAddCard(ref index, ref second);


                // The scan then restarts at the first card whose rank differs from first's, so the
                // next window begins one rank higher, e.g. after 3-7 it tries 4-8.
                for (int j = first + 1; j < originalCopy.Count; j++)
                {
                    //找到与当前first的值不相等的牌 作为新的起点
                    if (originalCopy[j] % 100 != originalCopy[first] % 100)
                    {
                        first = j;

                        copy.Clear();

                        copy.Add(first);

                        NoModelScreenCardFullHouseS(first, first + 1);
                        return;
                    }

                }
            }


            //递归循环
            NoModelScreenCardFullHouseS(first, second + 1);
        }
        else if (originalCopy[first] % 100 + start2 > originalCopy[second] % 100 && originalCopy[second] % 100 < 15)
        {
            //递归循环
            NoModelScreenCardFullHouseS(first, second + 1);
        }
        else if (originalCopy[second] % 100 < 15)
        {
            // A duplicate of a rank already in the run was skipped by the branch above. A gap
            // starts a new run at second, with copy holding just that position.
            start2 = 1;

            //既不相等也不相连 那么将第二个赋值给第一个继续筛选
            first = second;

            copy.Clear();

            copy.Add(first);

            Debug.Log("此时既不相等也不相连");

            //递归循环
            NoModelScreenCardFullHouseS(first, second + 1);
        }
    }
    /// <summary>
    /// 在当前方法中 添加新的五张牌 当第五张牌后面有相同的值时 就顺便添加进去
    /// </summary>
    /// <param name="listKey"></param>
    /// <param name="数组末尾位置"></param>
    private void ContinueAddCard(ref int listKey, ref int endFlag)
    {
        // Adds one more five-card list for each following card that shares the fifth card's rank,
        // reusing copy[0..3]. Both refs advance, so the caller's key and position move past the
        // added entries.
        if (endFlag + 1 >= originalCopy.Count)
            return;

        if (originalCopy[endFlag] % 100 == originalCopy[endFlag + 1] % 100)
        {
            endFlag = endFlag + 1;

            listKey = listKey + 1;

            List<int> s = new List<int>();

            fiveCardType.Add(listKey, s);

            fiveCardType[listKey].Add(copy[0]);
            fiveCardType[listKey].Add(copy[1]);
            fiveCardType[listKey].Add(copy[2]);
            fiveCardType[listKey].Add(copy[3]);

            fiveCardType[listKey].Add(endFlag);

            ContinueAddCard(ref listKey, ref endFlag);
        }
    }

    /// <summary>
    /// 点击对子
    /// </summary>
    /// <param name="所有对子"></param>
    private void PairScreen(int pNum,bool getMt)
    {
        // Hand pairs come first: the two positions at index are raised in both layouts and added
        // to cardIndex, and GourpCardButtonShow then sets the pair type and the button.
        if (lastCardType.Count > 0 && index != -1)
        {
            if (getMt)
            {
                MThanL = true;
                return;
            }

            cardNormal.GetChild(lastCardType[index][0]).localPosition = new Vector3(cardNormal.GetChild(lastCardType[index][0]).localPosition.x, 34, 0);

            cardNormal.GetChild(lastCardType[index][1]).localPosition = new Vector3(cardNormal.GetChild(lastCardType[index][1]).localPosition.x, 34, 0);


            cardNormalS.GetChild(lastCardType[index][0]).localPosition = new Vector3(cardNormalS.GetChild(lastCardType[index][0]).localPosition.x, 34, 0);

            cardNormalS.GetChild(lastCardType[index][1]).localPosition = new Vector3(cardNormalS.GetChild(lastCardType[index][1]).localPosition.x, 34, 0);


            cardIndex.Add(lastCardType[index][0]);
            cardIndex.Add(lastCardType[index][1]);

            type = CardType.normal;

            Debug.Log("点击对子++++++++++++");

            GourpCardButtonShow(type);
        }
        else if (cardGroup.Count > 0 && start > -1)
        {
            int max = 0;

            for (int i = start; i <= cardGroup.Count; i++)
            {
                // A two-card group whose rank equals the previous pair's and whose first card has
                // a higher suit digit beats it.
                if (cardGroup[i].Count == 2 && cardGroup[i][0] % 100 == pNum % 100 && cardGroup[i][0] / 100 > pNum / 100)
                {
                    if (getMt)
                    {
                        MThanL = true;
                        return;
                    }

                    GroupClickDownUpCard(groupCard.Find(i.ToString()).gameObject);
                    DownUpCardGourp(i);

                    start = i + 1;

                    if (start > cardGroup.Count)
                        start = -1;

                    break;
                }
                else if (cardGroup[i].Count == 2)
                {
                    // Otherwise a two-card group wins with a higher rank, A and 2 lifted:
                    // [102,302] gives (102+13)%100 = 15.
                    int sNum = cardGroup[i][0] % 100 == 1 || cardGroup[i][0] % 100 == 2 ? (cardGroup[i][0] + 13) % 100 : cardGroup[i][0] % 100;
                    max = sNum;

                    if (sNum > pNum % 100)
                    {
                        if (getMt)
                        {
                            MThanL = true;
                            return;
                        }

                        GroupClickDownUpCard(groupCard.Find(i.ToString()).gameObject);
                        DownUpCardGourp(i);

                        start = i + 1;

                        if (start > cardGroup.Count)
                            start = -1;

                        break;
                    }
                }

                if (i >= cardGroup.Count)
                {
                    Debug.Log("进入pair隐藏组合按钮了");
                    groupBtn.gameObject.SetActive(false);
                    groupBtnS.gameObject.SetActive(false);
                    start = 1;
                    // -2 marks the cycle as used up, and NoModelScreenPairCard turns it into 0 on
                    // the next hint.
                    index = -2;
                    groupIndex = 0;
                }
            }
        }
        else
        {
            Debug.Log("进入pair隐藏组合按钮了");
            groupBtn.gameObject.SetActive(false);
            groupBtnS.gameObject.SetActive(false);
            start = 1;
            index = -2;
            groupIndex = 0;
        }

        Debug.Log("index++++++++++" + index + start);
    }

    /// <summary>
    /// 点击三条
    /// </summary>
    /// <param name="tNum">上家的值</param>
    private void ThreeScreen(int tNum, bool getMt)
    {
        // Same hand-then-groups order as PairScreen, with three positions per candidate.
        if (lastCardType.Count > 0 && index != -1)
        {
            if (getMt)
            {
                MThanL = true;
                return;
            }

            for (int i = 0; i < 3; i++)
            {
                //类型如果符合  下标 加入手牌数组中
                cardIndex.Add(lastCardType[index][i]);

                cardNormal.GetChild(lastCardType[index][i]).localPosition = new Vector3(cardNormal.GetChild(lastCardType[index][i]).localPosition.x, 34, 0);

                cardNormalS.GetChild(lastCardType[index][i]).localPosition = new Vector3(cardNormalS.GetChild(lastCardType[index][i]).localPosition.x, 34, 0);
            }

            type = CardType.normal;

            GourpCardButtonShow(type);
        }
        else if (cardGroup.Count > 0 && start > -1)
        {
            for (int i = start; i <= cardGroup.Count; i++)
            {
                if (cardGroup[i].Count == 3)
                {
                    // Three-card groups compare their first card's rank, with A and 2 lifted; only
                    // a strictly higher rank counts.
                    if ((cardGroup[i][0] % 100 == 1 || cardGroup[i][0] % 100 == 2 ? (cardGroup[i][0] + 13) % 100 : cardGroup[i][0] % 100) > tNum % 100)
                    {
                        if (getMt)
                        {
                            MThanL = true;
                            return;
                        }

                        GroupClickDownUpCard(groupCard.Find(i.ToString()).gameObject);
                        DownUpCardGourp(i);

                        start = i + 1;

                        if (start > cardGroup.Count)
                            start = -1;

                        break;
                    }
                }

                if (i >= cardGroup.Count)
                {
                    groupBtn.gameObject.SetActive(false);
                    groupBtnS.gameObject.SetActive(false);
                    start = 1;
                    index = -2;
                    groupIndex = 0;
                }
            }
        }
        else
        {
            groupBtn.gameObject.SetActive(false);
            groupBtnS.gameObject.SetActive(false);
            start = 1;
            index = -2;
            groupIndex = 0;
        }

        Debug.Log("index++++++++++" + index + start);
    }

    /// <summary>
    /// 筛选A2345的五连
    /// </summary>
    private void NoModelScreenStraightA()
    {
        // Looks for A-2-3-4-5 with start as the next rank wanted, so start must be 1 on entry
        // (ResetIndex). Ranks 14 and 15 are read back as 1 and 2. Each hit records its position
        // and restarts the scan from the front, so the first card of each rank in slot order is
        // used.
        copy.Clear();

        for (int i = 0; i < originalCopy.Count; i++)
        {
            //A和2还原为原来的数字
            int cardNum = originalCopy[i] % 100 == 14 || originalCopy[i] % 100 == 15 ? originalCopy[i] % 100 - 13 : originalCopy[i] % 100;

            if (cardNum == start)
            {
                start++;

                copy.Add(i);

                // start reaching 6 means all five ranks are found. ContinueAddCard then adds
                // variants that use later cards equal in rank to the last one found.
                if (start == 6)
                {
                    index++;

                    List<int> s = new List<int>();

                    fiveCardType.Add(index, s);

                    fiveCardType[index].Add(copy[0]);
                    fiveCardType[index].Add(copy[1]);
                    fiveCardType[index].Add(copy[2]);
                    fiveCardType[index].Add(copy[3]);
                    fiveCardType[index].Add(copy[4]);

                    ContinueAddCard(ref index, ref i);
                    break;
                }

                //从头开始寻找下一个数字
                i = -1;
            }
        }

        // start is left at 2 for NoModelScreenStraightTwo, whatever was found.
        start = 2;
    }

    /// <summary>
    /// 筛选23456的五连
    /// </summary>
    private void NoModelScreenStraightTwo()
    {
        // 2-3-4-5-6 is searched the same way, with start running from 2 to 7. It must run after
        // NoModelScreenStraightA, which sets start to 2.
        copy.Clear();

        for (int i = 0; i < originalCopy.Count; i++)
        {
            //A和2还原为原来的数字
            int cardNum = originalCopy[i] % 100 == 14 || originalCopy[i] % 100 == 15 ? originalCopy[i] % 100 - 13 : originalCopy[i] % 100;

            if (cardNum == start)
            {
                start++;

                copy.Add(i);

                if (start == 7)
                {
                    index++;

                    List<int> s = new List<int>();

                    fiveCardType.Add(index, s);

                    fiveCardType[index].Add(copy[0]);
                    fiveCardType[index].Add(copy[1]);
                    fiveCardType[index].Add(copy[2]);
                    fiveCardType[index].Add(copy[3]);
                    fiveCardType[index].Add(copy[4]);

                    ContinueAddCard(ref index, ref i);
                    break;
                }

                //从头开始寻找下一个数字
                i = -1;
            }
        }

        // start goes back to 1 because the selectors read it as the first group key to try.
        copy.Clear();
        start = 1;
    }

    /// <summary>
    /// 筛选手牌中所有的五连
    /// </summary>
    private void NoModelScreenStraightAll()
    {
        // Order: A2345, then 23456, then all other runs up to 10-J-Q-K-A. index carries on across
        // the three, so fiveCardType keys run 0, 1, 2, ... without gaps. The general scan needs
        // copy seeded with position 0 and start2 at 1.
        NoModelScreenStraightA();
        NoModelScreenStraightTwo();

        copy.Add(0);
        NoModelScreenCardFullHouseS(0, 1);

        // -1 tells the selectors to search the list for the first straight that beats the previous
        // play.
        index = -1;
    }

    /// <summary>
    /// 按花色对手牌进行分类 用来筛选同花
    /// </summary>
    private void NoModelScreenCardInit()
    {
        // Buckets the positions of the loose hand by hundreds digit into fairType keys 1..4, in
        // slot order, which means by rising rank within each suit. Values with any other hundreds
        // digit are left out.
        fairType.Add(1, new List<int>());
        fairType.Add(2, new List<int>());
        fairType.Add(3, new List<int>());
        fairType.Add(4, new List<int>());

        for (int i = 0; i < originalCard.Count; i++)
        {
            int suit = originalCard[i] / 100;

            if (suit >= 1 && suit <= 4)
                fairType[suit].Add(i);
        }

        // Five-card lists are numbered from index+1, which is 0 after a reset.
        NoModelScreenFlushFive(1, index + 1);
    }

    /// <summary>
    /// 从同一花色的牌中组合出五张同花
    /// </summary>
    /// <param name="suit">花色</param>
    /// <param name="key">存储的下标</param>
    private void NoModelScreenFlushFive(int suit, int key)
    {
        // A suit needs at least five cards to give a flush.
        if (fairType.ContainsKey(suit) && fairType[suit].Count >= 5)
        {
            copy.Clear();

            Length = fairType[suit].Count;

            //如果同花色的牌多于五张 不使用该花色的2
            if (fairType[suit].Count >= 6)
            {
                // With six or more cards, a 2 (rank 15 in originalCopy) shortens the range by one.
                // The 2s sit last in slot order, so the last position is the one left out.
                for (int i = 0; i < fairType[suit].Count; i++)
                {
                    if (originalCopy[fairType[suit][i]] % 100 == 15)
                    {
                        Length = fairType[suit].Count - 1;
                        break;
                    }
                }
            }

            // Slides over the suit's positions while keeping the first four: once five are
            // collected the list is stored and the fifth is dropped, so the next card takes its
            // place. Example: positions a..f give [a,b,c,d,e] and [a,b,c,d,f].
            for (int j = 0; j < Length; j++)
            {
                copy.Add(fairType[suit][j]);

                if (copy.Count == 5)
                {
                    List<int> s = new List<int>();

                    fiveCardType.Add(key, s);

                    fiveCardType[key].Add(copy[0]);
                    fiveCardType[key].Add(copy[1]);
                    fiveCardType[key].Add(copy[2]);
                    fiveCardType[key].Add(copy[3]);
                    fiveCardType[key].Add(copy[4]);

                    key++;

                    copy.RemoveAt(4);
                }
            }
        }

        // The recursion runs for suits 1 to 5 and stops after 5. key carries on, so all suits
        // share one numbering.
        if (suit > 4)
            return;

        NoModelScreenFlushFive(suit + 1, key);
    }

    /// <summary>
    /// 售后处理 只要点击完上家以后的手牌 回收要进行修改
    /// </summary>
    public void CancleAuto()
    {
        // Applies the GROUP or UNGROUP action to the current selection. screenCard is cleared so
        // the next hint rebuilds its lists from the changed hand, and the matching sound is
        // played.
        screenCard = false;
        groupBtn.gameObject.SetActive(false);
        groupBtnS.gameObject.SetActive(false);

        GroupCardDown();
        switch (type)
        {
            case CardType.normal:
                // The cardNormal name routes SetGroupCardData to SortFullHouse, which stores the
                // selected cards as a new group and removes them from the loose hand.
                // SetNormalCard then shows any group slot not yet active.
                SetGroupCardData(cardNormal.gameObject, cardIndex);
                SetNormalCard(groupCard);
                RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(BigTwoSoundId.BigTwo_Group));
                break;
            case CardType.group:
                CardDown();
                RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(BigTwoSoundId.BigTwo_UnGroup));
                break;
        }
    }

    /// <summary>
    /// 点击原始卡组或者组合卡组 ，展示牌型所以计算个数 参数为原始卡组或者组合卡组
    /// </summary>
    /// /// <param name="点击的原始卡组或组合卡牌组"></param>
    private void SetGroupCardData(GameObject gb, List<int> s)
    {
        // The branch depends on the object's name: the loose-card container named CardNormal
        // stores a new group, and any other object relays out all groups.
        if (gb.name == "CardNormal")
        {
            //将选中的原始卡牌组合成组合卡组
            SortFullHouse(s);
        }
        else
        {
            //先隐藏最后一副 组合卡组
            groupCard.Find((cardGroup.Count + 1).ToString()).gameObject.SetActive(false);

            // Both layouts hide the slot at Count+1, which is the one left empty after an ungroup
            // shifts the keys down.
            groupCardS.Find((cardGroup.Count + 1).ToString()).gameObject.SetActive(false);


            foreach (int num in cardGroup.Keys)
            {
                GameObject ob = groupCard.Find(num.ToString()).gameObject;

                ob.SetActive(true);

                // Group 1 keeps its scene position, and each later group is placed left of the
                // previous one by a width taken from that group's card count. Example: a previous
                // group at x 0 with 5 cards gives 0 - (5*21+70) + 10 = -165.
                if (num > 1)
                {
                    //设置从第二副牌开始显示
                    ob.transform.localPosition = new Vector3(groupCard.Find((num - 1).ToString()).localPosition.x - (cardGroup[num - 1].Count * 21 + 70) + 10, 0, 0);
                }

                //显示图片
                SetSprite(ob.transform, cardGroup[num]);


                //展示横向的组合
                GameObject obj = groupCardS.Find(num.ToString()).gameObject;

                obj.SetActive(true);

                // The horizontal layout uses its own spacing: a previous group of 5 cards gives
                // -((5-2)*30+140) = -230 from its x.
                if (num > 1)
                {
                    //设置从第二副牌开始显示
                    obj.transform.localPosition = new Vector3(groupCardS.Find((num - 1).ToString()).localPosition.x - ((cardGroup[num - 1].Count - 2) * 30 + 140), 0, 0);
                }

                //显示图片
                SetSprite(obj.transform, cardGroup[num]);

            }
        }
    }

    /// <summary>
    /// 将选中的牌存储为组合卡组
    /// </summary>
    /// <param name="s">选中的原始卡组下标</param>
    private void SortFullHouse(List<int> s)
    {
        // Positions are turned into values first, because removing cards from originalCard below
        // shifts the positions.
        List<int> land = new List<int>();

        //将选中的下标转换为卡牌数字
        for (int i = 0; i < s.Count; i++)
        {
            land.Add(originalCard[s[i]]);
        }

        //五张牌时 按数字从大到小排序
        if (land.Count == 5)
        {
            // Five-card groups are stored with rank falling (a bubble sort on value % 100);
            // smaller groups keep the order of cardIndex.
            for (int i = 0; i < land.Count - 1; i++)
            {
                for (int j = 0; j < land.Count - 1 - i; j++)
                {
                    if (land[j] % 100 < land[j + 1] % 100)
                    {
                        int temp = land[j];
                        land[j] = land[j + 1];
                        land[j + 1] = temp;
                    }
                }
            }


            for (int i = 0; i < land.Count; i++)
            {
                Debug.Log("当前存入的组合卡组为" + land[i]);
            }
        }


        //存储到组合卡组Dictionary数组中  第一个下标为1 最多六个
        for (int i = 1; i <= 6; i++)
        {
            // The group goes under the lowest free key from 1 to 6, and the list itself is stored.
            // cardIndex is cleared because its positions are no longer valid.
            if (!cardGroup.ContainsKey(i))
            {
                cardGroup.Add(i, land);

                cardIndex.Clear();
                break;
            }
        }



        //从原始卡组中移除当前卡牌
        for (int i = 0; i < land.Count; i++)
        {
            // Removal is by value, deleting the first matching entry in originalCard.
            originalCard.Remove(land[i]);
        }

        // Redraws the shortened hand, and slots past its length are hidden.
        ShowNormalCard(originalCard);
    }

    /// <summary>
    /// 显示隐藏的原始卡组或组合卡组
    /// </summary>
    private void SetNormalCard(Transform trans)
    {
        if (trans.name == "CardNormal")
        {
            // Reactivates hidden slots 1..Count of the loose hand in both layouts, for example
            // after an ungroup returns cards. Their sprites come from ShowNormalCard.
            for (int i = 1; i <= originalCard.Count; i++)
            {
                if (!cardNormal.Find(i.ToString()).gameObject.activeSelf)
                {
                    cardNormal.Find(i.ToString()).gameObject.SetActive(true);
                    cardNormalS.Find(i.ToString()).gameObject.SetActive(true);
                }
            }
        }
        else
        {
            if (cardGroup.Count == 0)
                return;

            // Only group slots that are still hidden get a position and sprites, so groups already
            // shown keep their place.
            foreach (int num in cardGroup.Keys)
            {
                GameObject ob = groupCard.Find(num.ToString()).gameObject;

                if (!ob.activeSelf)
                {
                    ob.SetActive(true);

                    if (num > 1)
                        ob.transform.localPosition = new Vector3(groupCard.Find((num - 1).ToString()).localPosition.x - (cardGroup[num - 1].Count * 21 + 70) + 10, 0, 0);

                    SetSprite(ob.transform, cardGroup[num]);
                }

                GameObject obj = groupCardS.Find(num.ToString()).gameObject;

                if (!obj.activeSelf)
                {
                    obj.SetActive(true);

                    if (num > 1)
                        obj.transform.localPosition = new Vector3(groupCardS.Find((num - 1).ToString()).localPosition.x - (cardGroup[num - 1].Count * 27 + 113), 0, 0);

                    SetSprite(obj.transform, cardGroup[num]);
                }
            }
        }
    }

    /// <summary>
    /// 展示原始卡组
    /// </summary>
    /// <param name="cardData">要展示的卡牌 为空时展示原始卡组</param>
    public void ShowNormalCard(List<int> cardData)
    {
        if (cardData == null)
            cardData = originalCard;

        //放下所有组合卡组
        for (int i = 0; i < 6; i++)
        {
            // The highlights of all six groups are cleared in both layouts first.
            ScriptsGroupCard(groupCard.Find((i + 1).ToString()).gameObject, false);
            ScriptsGroupCard(groupCardS.Find((i + 1).ToString()).gameObject, false);
        }

        for (int j = 0; j < 13; j++)
        {
            cardNormal.Find((j + 1).ToString() + "/back").gameObject.SetActive(false);
            cardNormalS.Find((j + 1).ToString() + "/back").gameObject.SetActive(false);

            // Slots beyond the hand's length are hidden, and the slot count is fixed at 13.
            if (j >= cardData.Count)
            {
                cardNormal.Find((j + 1).ToString()).gameObject.SetActive(false);
                cardNormalS.Find((j + 1).ToString()).gameObject.SetActive(false);
                continue;
            }

            int spriteNum = -1;

            // Inverse of TheStartOver: the hundreds digit picks the block offset, e.g. 304 gives
            // 4+16 = 20 and 203 gives 3+32 = 35, and that server code selects the sprite. A value
            // with any other hundreds digit keeps its old sprite.
            switch (cardData[j] / 100)
            {
                case 1:
                    spriteNum = cardData[j] % 100;
                    break;
                case 2:
                    spriteNum = cardData[j] % 100 + 32;
                    break;
                case 3:
                    spriteNum = cardData[j] % 100 + 16;
                    break;
                case 4:
                    spriteNum = cardData[j] % 100 + 48;
                    break;
            }

            if (spriteNum != -1)
            {
                Sprite sprite = UIGame14Root.GetInstance().GetCardSprite(spriteNum);
                cardNormal.Find((j + 1).ToString()).gameObject.GetComponent<Image>().sprite = sprite;
                cardNormalS.Find((j + 1).ToString()).gameObject.GetComponent<Image>().sprite = sprite;
            }
        }

        // ClearScreen clears the selection and, when the hand is not screened, refreshes
        // originalCopy from the hand just shown.
        ClearScreen();
    }

    /// <summary>
    /// 显示组合卡组的图片
    /// </summary>
    private void SetSprite(Transform trans, List<int> cards)
    {
        // Fills Image1..Image5 and hides the images past the card count. Any 14 or 15 in the
        // passed list is folded back to 1 or 2 in place before the sprite is picked with the same
        // mapping as ShowNormalCard.
        for (int i = 0; i < 5; i++)
        {
            GameObject image = trans.Find("Image" + (i + 1)).gameObject;

            if (i >= cards.Count)
            {
                image.SetActive(false);
                continue;
            }

            image.SetActive(true);

            //还原数值
            if (cards[i] % 100 == 14 || cards[i] % 100 == 15)
                cards[i] -= 13;

            switch (cards[i] / 100)
            {
                case 1:
                    image.GetComponent<Image>().sprite = UIGame14Root.GetInstance().GetCardSprite(cards[i] % 100);
                    break;
                case 2:
                    image.GetComponent<Image>().sprite = UIGame14Root.GetInstance().GetCardSprite(cards[i] % 100 + 32);
                    break;
                case 3:
                    image.GetComponent<Image>().sprite = UIGame14Root.GetInstance().GetCardSprite(cards[i] % 100 + 16);
                    break;
                case 4:
                    image.GetComponent<Image>().sprite = UIGame14Root.GetInstance().GetCardSprite(cards[i] % 100 + 48);
                    break;
            }
        }
    }

    /// <summary>
    /// 显示或隐藏组合卡组的选中背景
    /// </summary>
    private void ScriptsGroupCard(GameObject groupObj, bool isShow)
    {
        // Expects each group object to have at least five children, each with a back child, even
        // when the group holds fewer cards.
        for (int i = 0; i < 5; i++)
        {
            groupObj.transform.GetChild(i).Find("back").gameObject.SetActive(isShow);
        }
    }

    private static int SortBigInt2(int a, int b)
    {
        // Orders by rank only; equal ranks compare as 0, so their relative order after List.Sort
        // is not fixed.
        if (a % 100 > b % 100)
            return 1;
        else if (a % 100 < b % 100)
            return -1;
        return 0;
    }

    private static int SortBigInt3(int a, int b)
    {
        // Returns -1 when a has the higher rank and 0 otherwise, so it never gives a positive
        // result.
        if (a % 100 > b % 100)
            return -1;
        return 0;
    }

    /// <summary>
    /// 清空快照值
    /// </summary>
    public void ClearScreen()
    {
        // The selection is always cleared. The snapshot is kept while screened, because the
        // candidate lists hold positions into it.
        cardIndex.Clear();

        if (screenCard)
            return;

        originalCopy.Clear();

        for (int i = 0; i < originalCard.Count; i++)
        {
            originalCopy.Add(originalCard[i]);
        }

        for (int i = 0; i < originalCopy.Count; i++)
        {
            // Ranks 1 and 2 become 14 and 15 (e.g. 401 to 414 and 302 to 315), so originalCopy
            // ranks A and 2 above K while keeping the same slot order as originalCard.
            if (originalCopy[i] % 100 <= 2)
                originalCopy[i] += 13;
        }


    }



    /// <summary>
    /// 筛选炸弹的中个数为4的数组
    /// </summary>
    /// <param name="要筛选的牌组"></param>
    /// <returns></returns>
    private bool FourKindSureOrder(List<int> a)
    {
        if (a.Count != 5)
            return false;

        // Expects rank order, with the four in a[0]..a[3] or in a[1]..a[4]. Example:
        // [105,205,305,405,109] passes the first branch and [103,109,209,309,409] passes the
        // second.
        if (a[0] % 100 == a[2] % 100)
        {
            if (a[0] % 100 == a[1] % 100 && a[2] % 100 == a[3] % 100)
            {
                Debug.Log("四带一");
                return true;
            }
        }
        else
        {
            if (a[4] % 100 == a[2] % 100 && a[4] % 100 == a[3] % 100 && a[1] % 100 == a[2] % 100)
            {
                Debug.Log("四带一");
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// 从原始卡组中移除传入的牌并重新展示
    /// </summary>
    private void AddHandCard(List<int> s)
    {
        //从原始卡组中移除传入的牌
        for (int i = 0; i < s.Count; i++)
        {
            // The played cards are removed by value from the loose hand.
            originalCard.Remove(s[i]);
        }
        //对当前手牌进行快照
        originalCopy.Clear();
        // The snapshot is rebuilt here directly, because ClearScreen, which ShowNormalCard calls,
        // keeps the old snapshot while screenCard is true.
        for (int i = 0; i < originalCard.Count; i++)
        {
            originalCopy.Add(originalCard[i]);
        }
        //锁三 添加
        for (int i = 0; i < originalCopy.Count; i++)
        {
            if (originalCopy[i] % 100 <= 2)
                originalCopy[i] += 13;
        }

        //清空选中的卡牌
        cardIndex.Clear();

        //重新展示原始卡牌
        ShowNormalCard(originalCard);
    }

    /// <summary>
    /// 移除打出的牌 如果打出的牌在组合卡组中 先把该组合卡组拆开
    /// </summary>
    /// <param name="outCards">服务器发来的打出的牌</param>
    public void RemoveOutCard(int[] outCards)
    {
        bool isRemoved = false;

        List<int> cards = new List<int>();

        // Server codes are converted first so they can be matched against the stored values.
        for (int i = 0; i < outCards.Length; i++)
        {
            cards.Add(TheStartOver(outCards[i]));
        }

        if (cardGroup.Count > 0)
        {
            // A group holding a played card is broken up with CardDown, which returns its cards to
            // originalCard, so AddHandCard can then remove the played cards from the loose hand.
            for (int i = 0; i < cardGroup.Count; i++)
            {
                for (int j = 0; j < cardGroup[i + 1].Count; j++)
                {
                    for (int k = 0; k < outCards.Length; k++)
                    {
                        if (cards[k] == cardGroup[i + 1][j])
                        {
                            groupIndex = i + 1;
                            CardDown();
                            isRemoved = true;
                            break;
                        }
                    }

                    if (isRemoved)
                        break;
                }
            }
        }

        // Everything is lowered before the hand is redrawn.
        GroupCardDown();
        AddHandCard(cards);
    }

    /// <summary>
    /// 获取当前选中的牌
    /// </summary>
    public List<int> GetSelectCard()
    {
        List<int> cards = new List<int>();

        // The loose selection wins. Otherwise the selected group's cards are copied, and null
        // means nothing is selected.
        if (cardIndex.Count != 0)
        {
            foreach (int i in cardIndex)
            {
                cards.Add(originalCard[i]);
            }
            return cards;
        }

        if (groupIndex == 0)
            return null;

        for (int i = 0; i < cardGroup[groupIndex].Count; i++)
        {
            cards.Add(cardGroup[groupIndex][i]);
        }

        if (cards.Count == 0)
            return null;

        return cards;
    }

    /// <summary>
    /// 设置选中的原始卡牌下标
    /// </summary>
    public void SetCardIndex(List<int> indexes)
    {
        // Replaces the selection with the given positions and classifies it; the slots themselves
        // are not raised here.
        cardIndex.Clear();
        type = CardType.normal;

        for (int i = 0; i < indexes.Count; i++)
        {
            cardIndex.Add(indexes[i]);
        }

        GourpCardButtonShow(type);
    }

    /// <summary>
    /// 清空选中的牌
    /// </summary>
    public void ClearSelect()
    {
        cardIndex.Clear();
        groupIndex = 0;
    }

    private static int SortSmallInt(int cart1, int card2)
    {
        // Orders integers from high to low.
        if (cart1 > card2)
            return -1;

        if (cart1 < card2)
            return 1;

        return 0;
    }


    private void Awake()
    {
        // The last instance to run Awake is the one GetInstance returns, and before any Awake it
        // returns null.
        _instence = this;
    }
    private static CardDataManager _instence;
    /// <summary>
    /// 获取该类实例
    /// </summary>
    /// <returns></returns>
    public static CardDataManager GetInstance()
    {
        return _instence;
    }

    /// <summary>
    /// 属性 获取原始卡组的个数
    /// </summary>
    public int OriginalNumber
    {
        // Counts loose cards only, because grouped cards are not in originalCard.
        get { return originalCard.Count; }
    }
    /// <summary>
    /// 添加卡组时凡是A的信息都还原
    /// </summary>
    private void SortCardLess(List<int> a)
    {
        // Reads exactly five entries, so the list must have at least five; Straight calls it only
        // after its count check.
        for (int i = 0; i < 5; i++)
        {
            if (a[i] % 100 > 13)
                a[i] = a[i] - 13;
        }
    }

    /// <summary>
    /// 进入单选模式 计算最大的牌
    /// </summary>
    /// <param name="上家的值"></param>
    private void NoModelScreenCard(int lastNum)
    {
        // Cursor step: move past the current card. Past the end, index is reset to -1 and the
        // method returns, so that hint raises nothing and the next one starts over.
        if (index != -1)
        {
            index++;

            if (index >= originalCopy.Count)
            {
                index = -1;
                return;
            }
        }

        // Searches from the cursor for the first card that beats lastNum. originalCopy runs in
        // rising strength, so the first hit is the weakest beating card and later hints move
        // upward. Example: with lastNum 310, a 410 in the hand is picked before any jack (same
        // rank, suit digit 4 > 3).
        for (int i = index == -1 ? 0 : index; i < originalCopy.Count; i++)
        {
            //如果当前值相等 但花色大于上家 较大值
            if (originalCopy[i] % 100 == lastNum % 100 && originalCopy[i] / 100 > lastNum / 100)
            {
                index = i;
                return;
            }
            else if (originalCopy[i] % 100 > lastNum % 100)
            {
                index = i;
                return;
            }
        }
    }




}
