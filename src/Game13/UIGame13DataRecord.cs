/*
 * Drives a record panel with two pairs of 6-row by 16-column bead grids, one pair for odd/even
 * results and one for big/small, where each pair is drawn twice (the V copies) from the same data.
 * Init must run first to bind the grid cells from the children of four root objects; until then
 * the cell arrays hold nulls, which the clear methods skip over. SetData, called with null from
 * OnEnable, clears the grids and then lights cells at the row and column each supplied ball
 * carries. AddOddEven and AddBigSmall instead compute positions locally: PlaceBall picks the cell
 * for each value from the per-grid BallData lists and SetCell draws it, and occupancy is read back
 * from which cells are active.
 */
using SICBOProto;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Game13
{
    public class UIGame13DataRecord : MonoBehaviour
    {
        /// <summary>
        /// Binds every cell of the four grids to a child of its root and hides it. Each root needs
        /// at least 96 children, ordered column by column with six rows per column.
        /// </summary>
        public void Init()
        {
            // Child index is column * 6 + row, so column 2, row 3 maps to child 15.
            int tmp = 0;
            for (int i = 0; i < 16; i++)
            {
                for (int j = 0; j < 6; j++)
                {
                    mKuangKuang[j, i] = mKuangkuangRoot.transform.GetChild(tmp).gameObject;
                    mKuangKuangV[j, i] = mKuangkuangRootV.transform.GetChild(tmp).gameObject;
                    mKuangKuang[j, i].SetActive(false);
                    mKuangKuangV[j, i].SetActive(false);
                    tmp++;
                }
            }

            int tmp2 = 0;
            for (int i = 0; i < 16; i++)
            {
                for (int j = 0; j < 6; j++)
                {
                    mQuanQuan[j, i] = mQuanQuanRoot.transform.GetChild(tmp2).gameObject;
                    mQuanQuanV[j, i] = mQuanQuanRootV.transform.GetChild(tmp2).gameObject;
                    mQuanQuan[j, i].SetActive(false);
                    mQuanQuanV[j, i].SetActive(false);
                    tmp2++;
                }
            }
        }

        /// <summary>
        /// Cell grids are indexed [row, column], with rows 0..5 and columns 0..15; every method
        /// here uses that order.
        /// </summary>
        GameObject[,] mKuangKuang = new GameObject[6, 16];

        GameObject[,] mKuangKuangV = new GameObject[6, 16];

        GameObject[,] mQuanQuan = new GameObject[6, 16];

        GameObject[,] mQuanQuanV = new GameObject[6, 16];

        /// <summary>
        /// Odd and Even cells use the kuangkuang sprites, Big and Small cells the quanquan ones;
        /// see SetCell for the exact pairing.
        /// </summary>
        [SerializeField]
        Sprite mKuangKuangRed;
        [SerializeField]
        Sprite mKuangKuangBlue;


        [SerializeField]
        Sprite mQuanQuanRed;
        [SerializeField]
        Sprite mQuanQuanBlue;

        /// <summary>
        /// Each root's children must follow the layout Init expects.
        /// </summary>
        [SerializeField]
        GameObject mKuangkuangRoot;
        [SerializeField]
        GameObject mKuangkuangRootV;

        [SerializeField]
        GameObject mQuanQuanRoot;
        [SerializeField]
        GameObject mQuanQuanRootV;


        [SerializeField]
        Button m_close;

        /// <summary>
        /// These sibling panels are hidden whenever this record panel is opened.
        /// </summary>
        [SerializeField]
        GameObject m_history;
        [SerializeField]
        GameObject m_rule;
        [SerializeField]
        GameObject m_payment;


        /// <summary>
        /// SetCell and PlaceBall compare against these values, so Odd/Even entries only ever go to
        /// the kuangkuang grids and Big/Small to the quanquan grids.
        /// </summary>
        enum BallType
        {
            Odd, // 单
            Even, // 双
            Big, // 大
            Small, // 小

        }

        /// <summary>
        /// Each inner list is one run of same-type balls, in placement order. Its first entry
        /// always sits at row 0 and marks the column where the run began.
        /// </summary>
        List<List<BallData>> CurDataKuangKuangLst = new List<List<BallData>>();
        List<List<BallData>> CurDataQuanQuanLst = new List<List<BallData>>();
        List<List<BallData>> CurDataKuangKuangLstV = new List<List<BallData>>();
        List<List<BallData>> CurDataQuanQuanLstV = new List<List<BallData>>();
        /// <summary>
		/// 如果已激活则返回false，否则打开界面并绑定关闭按钮
		/// </summary>
        internal bool IsShowRecord(bool checkActive)
        {
            // Passing checkActive as false reopens the panel and rebinds the close button even
            // when it is already visible.
            if (checkActive && this.gameObject.activeSelf)
            {
                return false;
            }
            m_history.SetActive(false);
            m_rule.SetActive(false);
            m_payment.SetActive(false);
            this.gameObject.SetActive(true);
            // Each call adds one more listener. IsHideRecord removes them all with
            // RemoveAllListeners.
            m_close.onClick.AddListener(() =>
            {
                UIGame13Root.Instance.isShowDataHistory(DataPanelType.CloseAll);
            });
            return true;
        }

        /// <summary>
        /// Once the arrays are nulled, the clear methods return at their null checks instead of
        /// touching destroyed cells.
        /// </summary>
        private void OnDestroy()
        {
            mKuangKuangRed = null;
            mKuangKuangBlue = null;

            mQuanQuanRed = null;
            mQuanQuanBlue = null;

            mKuangkuangRoot = null;
            mQuanQuanRoot = null;
            mKuangkuangRootV = null;
            mQuanQuanRootV = null;

            mKuangKuang = null;
            mQuanQuan = null;

            mKuangKuangV = null;
            mQuanQuanV = null;
            CurDataKuangKuangLst = null;
            CurDataQuanQuanLst = null;
        }

        /// <summary>
        /// A value at or above middle counts as Big and anything lower as Small; with middle 11, 11
        /// is Big and 10 is Small. Each value is placed twice, once per grid copy, and each copy
        /// has its own list, so both copies go through the same placement steps.
        /// </summary>
        private void AddBigSmall(int middle, params int[] values)
        {
            // 如果连续则放在同一竖排
            for (int i = 0; i < values.Length; i++)
            {
                BallType bT = values[i] >= middle ? BallType.Big : BallType.Small;
                BallData bDt = new BallData() { ra = values[i], type = bT, boo=false };

                bDt = PlaceBall(CurDataQuanQuanLst, bDt, mQuanQuan);

                SetCell(mQuanQuan, bDt);
            }

            for (int i = 0; i < values.Length; i++)
            {
                BallType bT = values[i] >= middle ? BallType.Big : BallType.Small;
                BallData bDt = new BallData() { ra = values[i], type = bT, boo=false };
                bDt = PlaceBall(CurDataQuanQuanLstV, bDt, mQuanQuanV);
                SetCell(mQuanQuanV, bDt);
            }
        }

        /// <summary>
        /// Builds both odd/even grid copies from raw values in the same way AddBigSmall builds the
        /// circle grids.
        /// </summary>
        private void AddOddEven(params int[] values)
        {
            // 如果连续则放在同一竖排
            for (int i = 0; i < values.Length; i++)
            {
                // A value with value % 2 == 0 gets BallType.Odd, which SetCell draws with
                // mKuangKuangBlue, the same sprite SetData gives even balls.
                BallType bT = values[i] % 2 == 0 ? BallType.Odd : BallType.Even;
                BallData bDt = new BallData() {ra = values[i],type=bT,boo=false };

                bDt = PlaceBall(CurDataKuangKuangLst, bDt,mKuangKuang);

                SetCell(mKuangKuang,bDt);
            }

            for (int i = 0; i < values.Length; i++)
            {
                BallType bT = values[i] % 2 == 0 ? BallType.Odd : BallType.Even;
                BallData bDt = new BallData() { ra = values[i], type = bT,boo=false };
                bDt = PlaceBall(CurDataKuangKuangLstV, bDt, mKuangKuangV);
                SetCell(mKuangKuangV, bDt);
            }
        }

        void OnEnable()
        {              
            // Clears both grid pairs every time the panel becomes active, so stale cells never
            // show.
            SetData(null);
        }

        /// <summary>
        /// Chooses the grid cell for one ball and records it in the run lists. A ball of the same
        /// type as the current run goes down one row. Once the run has turned or reached row 5, it
        /// goes right along the same row. A ball of a new type starts a new run at row 0 of a later
        /// column. When a step would pass column 15, every cell is hidden and placement restarts at
        /// (0, 0).
        /// </summary>
        private BallData PlaceBall(List<List<BallData>> mKuangkuangLst, BallData itemData, GameObject[,] cells)
        {

            // The first ball on an empty grid always goes to column 0, row 0.
            if (mKuangkuangLst.Count == 0)
            {
                itemData.x = 0;
                itemData.y = 0;
                itemData.boo = false;
                mKuangkuangLst.Add(new List<BallData>() { itemData });
            }
            else
            {              
                

                // The run's type is read from the first entry of the last run.
                BallType type = mKuangkuangLst[mKuangkuangLst.Count - 1][0].type;
                if (itemData.type.Equals(type) )
                {
                    bool isFull = false;
                    List<BallData> dataLst = mKuangkuangLst[mKuangkuangLst.Count - 1];
                    BallData lastData = dataLst[dataLst.Count - 1];
                    //如果数据和游戏界面列数一致，清空并开启下一列
                    if (lastData.x < 16 && lastData.y < 6)
                    {
                        // The run goes down only while it has not yet turned right and is above
                        // the bottom row.
                        if (!lastData.boo && lastData.y < 5)
                        {
                            itemData.x = lastData.x;
                            itemData.y = lastData.y + 1;
                            // An active cell below means an earlier run's tail already holds it,
                            // so this run turns right on its current row and is marked as turned.
                            // Example: from (3, 2) with (3, 3) taken, the ball goes to (4, 2).
                            if (cells[itemData.y, itemData.x].activeSelf)
                            {
                                if (lastData.x == 15)
                                {
                                    isFull = true;                                    
                                }
                                else
                                {
                                    itemData.x = lastData.x + 1;
                                    itemData.y = lastData.y;
                                    itemData.boo = true;
                                }

                            }
                        }
                        else
                        {
                            // A turned run, or one sitting at row 5, keeps growing one column to
                            // the right on the same row.
                            if (lastData.x == 15)
                            {
                                isFull = true;
                            }
                            else
                            {
                                itemData.x = lastData.x + 1;
                                itemData.y = lastData.y;
                                itemData.boo = true;
                            }
                        }

                        // When there is no room past column 15, the grid is wiped and this ball
                        // starts a fresh run at (0, 0).
                        if (!isFull)
                        {
                            dataLst.Add(itemData);
                        }
                        else
                        {
                            
                            dataLst = null;

                            foreach (GameObject item in cells)
                            {
                                item.gameObject.SetActive(false);
                            }
                            mKuangkuangLst.Clear();

                            itemData.x  = 0;
                            itemData.y = 0;                            
                            dataLst = new List<BallData>();
                            dataLst.Add(itemData);
                            mKuangkuangLst.Add(dataLst);



                        }

                    }
                }
                //如果不一致判断上列是否填满，然后顺延所在行，开启下一列
                else
                {
                    // A run that began in column 15 leaves no column for the next run, so the grid
                    // is wiped and the new run starts at (0, 0).
                    if (mKuangkuangLst[mKuangkuangLst.Count - 1][0].x == 15)
                    {
                        foreach (GameObject item in cells)
                        {
                            item.gameObject.SetActive(false);
                        }
                        mKuangkuangLst.Clear();

                            itemData.x = 0;
                        itemData.y = 0;
                        List<BallData> dataLst = new List<BallData>();
                        dataLst.Add(itemData);
                        mKuangkuangLst.Add(dataLst);

                    }
                    else
                    {
                        List<BallData> dataLst = mKuangkuangLst[mKuangkuangLst.Count - 1];
                        BallData lastData = dataLst[dataLst.Count - 1];

                        // The first entry is always at row 0, so this tests whether the run stayed
                        // on the top row. If it did, any rightward tail lies on row 0, and the new
                        // run starts one column past that tail.
                        if (dataLst[0].y == lastData.y)
                        {
                            if (lastData.x == 15)
                            {
                                dataLst = null;

                                foreach (GameObject item in cells)
                                {
                                    item.gameObject.SetActive(false);
                                }
                                mKuangkuangLst.Clear();

                                itemData.x = 0;
                            }
                            else
                            {
                                itemData.x = dataLst[dataLst.Count - 1].x + 1;
                            }
                        }
                        else
                        {
                            // Otherwise the new run starts one column right of where the previous
                            // run began. Example: a run at (0,0), (0,1), (0,2) followed by a new
                            // type starts the new run at (1, 0).
                            itemData.x = mKuangkuangLst[mKuangkuangLst.Count - 1][0].x + 1;
                        }


                        // Every new run starts on the top row.
                        itemData.y = 0;
                        mKuangkuangLst.Add(new List<BallData>() { itemData });
                    }

                }
            }

           // BallData is a struct, so the caller has to use this returned copy to get the chosen
           // coordinates.
           return itemData;
        }

        /// <summary>
        /// Shows the cell at the ball's position and writes its value there. GetComponentInChildren
        /// also searches the cell's own object, so the first Text and Image found there or below it
        /// get updated.
        /// </summary>
        private void SetCell(GameObject[,] cells, BallData ball)
        {
            
                cells[ball.y, ball.x].SetActive(true);
                cells[ball.y, ball.x].GetComponentInChildren<Text>().text = ball.ra + string.Empty;
                if (ball.type == BallType.Big)
                {
                    cells[ball.y, ball.x].GetComponentInChildren<Image>().sprite = mQuanQuanBlue;
                }
                else if (ball.type == BallType.Small)
                {
                    cells[ball.y, ball.x].GetComponentInChildren<Image>().sprite = mQuanQuanRed;
                }
                else if (ball.type == BallType.Odd)
                {
                    cells[ball.y, ball.x].GetComponentInChildren<Image>().sprite = mKuangKuangBlue;
                }
                else
                {
                    cells[ball.y, ball.x].GetComponentInChildren<Image>().sprite = mKuangKuangRed;
                }
            

        }
        /// <summary>
        /// One placed ball. x is its column (0..15), y its row (0..5), type its category and ra the
        /// value shown.
        /// </summary>
        struct BallData
        {
            public int x;
            public int y;
            public BallType type;
            /// <summary>
            /// True once the run has turned right; PlaceBall then keeps the run moving right
            /// instead of down.
            /// </summary>
            public bool boo;
            public int ra;
        }
        
        /// <summary>
        /// Passing null only clears both grids. Otherwise data must be a BoardRoadData. row and column come
        /// from each historyBall and are used directly as indexes, so they must lie within 0..5 and
        /// 0..15.
        /// </summary>
        public void SetData(object data)
        {
            // Both grid pairs and all run lists are cleared before the data is read, so even a
            // null argument leaves empty grids. SetData does not fill the run lists, so they stay
            // empty afterwards.
            ClearKuangKuang();
            ClearQuanQuan();
            BoardRoadData ntx = new BoardRoadData();
            if (data == null)
            {
                return;
            }
            // Any other non-null object type throws an InvalidCastException here.
            ntx =  (BoardRoadData)data;
            foreach ( SICBOProto.historyBall item in ntx.evenLists)
            {
                mKuangKuang[item.row, item.column].SetActive(true);
                mKuangKuangV[item.row, item.column].SetActive(true);
                // Even balls get the blue square sprite and odd balls the red one, in both copies
                // of the grid.
                if (item.ball % 2 == 0)
                {
                    mKuangKuang[item.row, item.column].GetComponentInChildren<Image>().sprite = mKuangKuangBlue;
                    mKuangKuangV[item.row, item.column].GetComponentInChildren<Image>().sprite = mKuangKuangBlue;
                }
                else
                {
                    mKuangKuang[item.row, item.column].GetComponentInChildren<Image>().sprite = mKuangKuangRed;
                    mKuangKuangV[item.row, item.column].GetComponentInChildren<Image>().sprite = mKuangKuangRed;
                }
                mKuangKuang[item.row, item.column].GetComponentInChildren<Text>().text = item.ball + string.Empty;
                mKuangKuangV[item.row, item.column].GetComponentInChildren<Text>().text = item.ball + string.Empty;
            }
            foreach (SICBOProto.historyBall ball in ntx.bigLists)
            {
                mQuanQuan[ball.row, ball.column].SetActive(true);
                mQuanQuanV[ball.row, ball.column].SetActive(true);
                // Values below 11 get the red circle and 11 or above the blue one; for example 10
                // is red and 11 is blue.
                if (ball.ball < 11)
                {
                    mQuanQuan[ball.row, ball.column].GetComponentInChildren<Image>().sprite = mQuanQuanRed;
                    mQuanQuanV[ball.row, ball.column].GetComponentInChildren<Image>().sprite = mQuanQuanRed;
                }
                else
                {
                    mQuanQuan[ball.row, ball.column].GetComponentInChildren<Image>().sprite = mQuanQuanBlue;
                    mQuanQuanV[ball.row, ball.column].GetComponentInChildren<Image>().sprite = mQuanQuanBlue;
                }
                mQuanQuan[ball.row, ball.column].GetComponentInChildren<Text>().text = ball.ball + string.Empty;
                mQuanQuanV[ball.row, ball.column].GetComponentInChildren<Text>().text = ball.ball + string.Empty;
            }
        }
        /// <summary>
        /// Hides every odd/even cell in both copies and empties their run lists. If the main array
        /// is null, the method returns before the V grid or the lists are touched.
        /// </summary>
        private void ClearKuangKuang() 
        {
            if (mKuangKuang == null || mKuangKuang.Length == 0)
            {
                return;
            }
            for (int i = 0; i < 6; i++)
            {
                for (int j = 0; j < 16; j++)
                {
                    // Cells are still null until Init binds them, and OnEnable can clear the grids
                    // before that.
                    if (mKuangKuang[i, j] != null)
                    {
                        mKuangKuang[i, j].SetActive(false);
                    }
                }
            }
            if (mKuangKuangV == null || mKuangKuangV.Length == 0)
            {
                return;
            }
            for (int i = 0; i < 6; i++)
            {
                for (int j = 0; j < 16; j++)
                {
                    if (mKuangKuangV[i, j] != null)
                    {
                        mKuangKuangV[i, j].SetActive(false);
                    }
                }
            }

            CurDataKuangKuangLst.Clear();
            CurDataKuangKuangLstV.Clear();
        }

        /// <summary>
        /// Compares the placed values with values, reading both from the end backward across all
        /// runs. It returns false when values.Length differs from the number of runs or when there
        /// are no runs. A run holding several entries makes index drop below zero, which also
        /// returns false. Example: runs [[3], [4]] against values [3, 4] match and return true.
        /// </summary>
        private bool IsSameData(List<List<BallData>> mKuangkuangLst, int[] values)
        {
            if (values.Length != mKuangkuangLst.Count)
            {
                return false;
            }
            if (mKuangkuangLst.Count == 0)
            {
                return false;
            }
            int index = values.Length - 1;
            for (int i = mKuangkuangLst.Count - 1; i >= 0; i--)
            {
                for (int j = mKuangkuangLst[i].Count - 1; j >= 0; j--)
                {
                    if (index < 0 || mKuangkuangLst[i][j].ra != values[index])
                    {
                        return false;
                    }
                    index--;
                }
            }
            return true;
        }

        private void Start()
        {
        }

        #region 自造接口
        /// <summary>
        /// Does the same as ClearKuangKuang for the two big/small circle grids and their run lists.
        /// </summary>
        private void ClearQuanQuan()
        {
            
            if (mQuanQuan == null || mQuanQuan.Length == 0)
            {
                return;
            }
            for (int i = 0; i < 6; i++)
            {
                for (int j = 0; j < 16; j++)
                {
                    if (mQuanQuan[i, j] != null)
                    {
                        mQuanQuan[i, j].SetActive(false);
                    }
                }
            }
            if (mQuanQuanV == null || mQuanQuanV.Length == 0)
            {
                return;
            }
            for (int i = 0; i < 6; i++)
            {
                for (int j = 0; j < 16; j++)
                {
                    if (mQuanQuanV[i, j] != null)
                    {
                        mQuanQuanV[i, j].SetActive(false);
                    }
                }
            }
            CurDataQuanQuanLst.Clear();
            CurDataQuanQuanLstV.Clear();
        }

        /// <summary>
        /// Removes every close-button listener added by IsShowRecord, then hides the panel.
        /// </summary>
        internal void IsHideRecord()
        {
            m_close.onClick.RemoveAllListeners();
            this.gameObject.SetActive(false);
        }

        #endregion
    }
}
