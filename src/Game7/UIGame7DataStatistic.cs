/*
 * Shows number history as two strips of text slots and two grids of 6 rows by 16 columns of cell
 * objects. One grid is coloured by even or odd, and the other by comparing each value with a
 * middle number for the current table. SetData runs on every OnEnable. It hides both grids, reads
 * history, even and big lists from UIGame7Root.Instance.BigballList under a lock, fills the text
 * strips, then lights each grid cell at the row and column its entry carries. Init must bind the
 * grids to the roots' children before any cell can be shown. A second path places values itself:
 * AddKuangKuangData and AddQuanQuanData classify each value, AddNextData picks its cell and
 * records it in a run list, and SetTargetValue draws it.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;

namespace Game7
{
    public class UIGame7DataStatistic : UIGame7DataBase
    {
        /// <summary>
        /// Inspector-assigned cell sprites: in each pair, blue marks Even or Big and red marks Odd
        /// or Small, in both SetTargetValue and SetData.
        /// </summary>
        [SerializeField] private Sprite mKuangKuangRed;
        [SerializeField] private Sprite mKuangKuangBlue;
        [SerializeField] private Sprite mQuanQuanRed;
        [SerializeField] private Sprite mQuanQuanBlue;
        /// <summary>
        /// Bubble backgrounds for history slots, chosen in SetHistoryData by the colour
        /// GetNumberColor returns for the value.
        /// </summary>
        [SerializeField] private Sprite mTextBgBlack;
        [SerializeField] private Sprite mTextBgRed;
        [SerializeField] private Sprite mTextBgBlue;

        /// <summary>
        /// Init takes cells from these roots' children in order, so each root needs at least 96
        /// children, one per grid cell.
        /// </summary>
        [SerializeField] private GameObject mKuangkuangRoot;
        [SerializeField] private GameObject mQuanQuanRoot;
        /// <summary>
        /// History text slots; in bubble mode each slot's parent must carry an Image, whose sprite
        /// is swapped per value.
        /// </summary>
        [SerializeField] private Text[] mHistoryTestsH;
        [SerializeField] private Text[] mHistoryTextsV;

        /// <summary>
        /// Odd and Even come from parity in AddKuangKuangData; Big and Small come from comparing
        /// with midNum in AddQuanQuanData.
        /// </summary>
        private enum enDataType
        {
            Odd, Even, Big, Small
        }
        /// <summary>
        /// One placed value: x is the column (0 to 15), y the row (0 to 5), and isRight marks that
        /// its run has turned right, so later values of that run keep moving right instead of down.
        /// </summary>
        private struct Data
        {
            public int x;
            public int y;

            public int val;
            public enDataType type;

            public bool isRight;
        }
        /// <summary>
        /// Writes vals into the slots oldest to newest, left to right, colouring either the text
        /// itself or, in bubble mode, the background of its parent.
        /// </summary>
        private void SetHistoryData(Text[] textArray, int[] vals, bool bubble)
        {
            try
            {
                // j is the index into vals of the first value shown. When there are more values
                // than text slots, it skips the oldest so the newest fill the slots. For example,
                // with 20 values and 10 texts, j starts at 10. j is never below 0, so the
                // newest values always fill the last slots.
                int j = Mathf.Max(vals.Length - textArray.Length, 0);
                for (int i = 0; i < textArray.Length; i++)
                {
                    // Slots past the number of values are blanked; for example, with 3 values and
                    // 10 slots, slots 3 to 9 are emptied.
                    if (i < vals.Length)
                    {
                        Color color = UIGame7Root.Instance.GetNumberColor(vals[j]);
                        textArray[i].text = vals[j] + string.Empty;
                        UIGame7Config.AutoFixTextSize(textArray[i], 18);
                        // In bubble mode the text is always white and the colour only picks the
                        // background; a colour other than black, red or blue leaves the previous
                        // sprite in place.
                        if (bubble)
                        {
                            textArray[i].color = Color.white;
                            if (color == Color.black)
                            {
                                textArray[i].transform.parent.GetComponent<Image>().sprite = mTextBgBlack;
                            }
                            else if (color == Color.red)
                            {
                                textArray[i].transform.parent.GetComponent<Image>().sprite = mTextBgRed;
                            }
                            else if (color == Color.blue)
                            {
                                textArray[i].transform.parent.GetComponent<Image>().sprite = mTextBgBlue;
                            }
                        }
                        else
                        {
                            textArray[i].color = color;
                        }
                    }
                    else
                    {
                        textArray[i].text = string.Empty;
                        if (bubble)
                        {
                            // An empty bubble slot also drops its background sprite, so no bubble
                            // from an earlier fill is left showing.
                            textArray[i].transform.parent.GetComponent<Image>().sprite = null;
                        }
                    }
                    j++;
                }
            }
            catch (Exception ex)
            {
                // Any exception, such as a slot whose parent has no Image, is logged and stops the
                // loop, so later slots keep their earlier text.
                Debug.LogError("报错了 ::: " + ex.Message);
            }
        }


        /// <summary>
        /// Indexed [row, column]. Entries stay null until Init fills them, and SetData,
        /// SetTargetValue and AddNextData all rely on them being set.
        /// </summary>
        private GameObject[,] mKuangKuang = new GameObject[6, 16];
        private GameObject[,] mQuanQuan = new GameObject[6, 16];
        /// <summary>
        /// 当前下注数据的矿矿数据
        /// </summary>
        private List<List<Data>> CurDataKuangKuangLst = new List<List<Data>>();
        /// <summary>
        /// 当前下注数据的圈圈数据
        /// </summary>
        private List<List<Data>> CurDataQuanQuanLst = new List<List<Data>>();


        /// <summary>
        /// Walks the children column by column, so child i lands at column i / 6 and row i % 6. For
        /// example, child 7 goes to column 1, row 1. Every cell starts hidden.
        /// </summary>
        public void Init()
        {
            int i = 0;
            for (int x = 0; x < 16; x++)
            {
                for (int y = 0; y < 6; y++)
                {
                    mKuangKuang[y, x] = mKuangkuangRoot.transform.GetChild(i).gameObject;
                    mQuanQuan[y, x] = mQuanQuanRoot.transform.GetChild(i).gameObject;

                    mKuangKuang[y, x].SetActive(false);
                    mQuanQuan[y, x].SetActive(false);

                    i++;
                }
            }
        }

        /// <summary>
        /// Even values become Even and all others Odd; each value is placed against the runs
        /// already stored, then drawn at the cell it gets.
        /// </summary>
        private void AddKuangKuangData(params int[] vals)
        {
            for (int i = 0; i < vals.Length; i++)
            {
                enDataType type = vals[i] % 2 == 0 ? enDataType.Even : enDataType.Odd;
                var item = new Data
                {
                    val = vals[i],
                    type = type,
                    isRight = false
                };
                item = AddNextData(CurDataKuangKuangLst, item, mKuangKuang);
                SetTargetValue(mKuangKuang, item);
            }
        }
        private void AddQuanQuanData(int midNum, params int[] vals)
        {
            for (int i = 0; i < vals.Length; i++)
            {
                // Values equal to midNum count as Big; with midNum 25, 25 is Big and 24 is Small.
                enDataType type = vals[i] >= midNum ? enDataType.Big : enDataType.Small;
                var item = new Data
                {
                    val = vals[i],
                    type = type,
                    isRight = false
                };
                item = AddNextData(CurDataQuanQuanLst, item, mQuanQuan);
                SetTargetValue(mQuanQuan, item);
            }
        }
        /// <summary>
        /// Hides every cell and empties the run list, so the next AddNextData starts again at
        /// column 0, row 0. The null checks let this run before Init or after OnDestroy without
        /// throwing.
        /// </summary>
        private void ClearAllQuanquan()
        {
            if (mQuanQuan == null || mQuanQuan.Length == 0)
            {
                return;
            }
            for (int j = 0; j < 6; j++)
            {
                for (int k = 0; k < 16; k++)
                {
                    if(mQuanQuan[j, k] != null)
                    {
                        mQuanQuan[j, k].SetActive(false);
                    }
                }
            }
            CurDataQuanQuanLst.Clear();
        }
        /// <summary>
        /// Shows the cell, writes the value and sets the first child Image's sprite by type.
        /// Anything not Big, Small or Even is drawn as Odd with the red sprite.
        /// </summary>
        private void SetTargetValue(GameObject[,] arrry, Data mData)
        {
            arrry[mData.y, mData.x].SetActive(true);
            arrry[mData.y, mData.x].GetComponentInChildren<Text>().text = mData.val + string.Empty;
            if (mData.type == enDataType.Big)
            {
                arrry[mData.y, mData.x].GetComponentInChildren<Image>().sprite = mQuanQuanBlue;
            }
            else if (mData.type == enDataType.Small)
            {
                arrry[mData.y, mData.x].GetComponentInChildren<Image>().sprite = mQuanQuanRed;
            }
            else if (mData.type == enDataType.Even)
            {
                arrry[mData.y, mData.x].GetComponentInChildren<Image>().sprite = mKuangKuangBlue;
            }
            else
            {
                arrry[mData.y, mData.x].GetComponentInChildren<Image>().sprite = mKuangKuangRed;
            }
        }



        /// <summary>
        /// Places values in runs: each inner list holds consecutive values of one type, and its
        /// first entry sits on row 0. A value of the same type as the current run goes down one
        /// row. It goes right along the same row instead once the run is on row 5, has already
        /// turned, or the cell below is lit. A value of a new type starts a new run on row 0.
        /// Running out of columns clears the grid and the run list and puts the value at 0,0. The
        /// result carries the chosen x and y for the caller to draw.
        /// </summary>
        private Data AddNextData(List<List<Data>> allDatas, Data mData, GameObject[,] objArry)
        {
            //第一个数据
            if (allDatas.Count == 0)
            {
                mData.x = 0;
                mData.y = 0;
                mData.isRight = false;
                allDatas.Add(new List<Data> { mData });
            }
            else
            {
                //上一个数据的类型
                enDataType tmpType = allDatas[allDatas.Count - 1][0].type;

                //如果本次的类型 == 上一次类型 需要依附在上一个数据后面
                if (mData.type.Equals(tmpType))
                {
                    bool isNextItem = false;
                    List<Data> lastLst = allDatas[allDatas.Count - 1];
                    Data lastData = lastLst[lastLst.Count - 1];
                    if (lastData.x < 16 && lastData.y < 6)
                    {
                        //如果当前在 第一步 && 当前y <5  则要检测是向下 还是向右移动
                        if (lastData.isRight == false && lastData.y < 5)
                        {
                            mData.x = lastData.x;
                            mData.y = lastData.y + 1;
                            //判断 下一个是向下还是向右
                            //向下
                            if (objArry[mData.y, mData.x].activeSelf)
                            {
                                //检测限制向右
                                if (lastData.x == 15)
                                {
                                    // Moving right from column 15 has no room left, so the whole
                                    // grid is restarted.
                                    isNextItem = true;
                                }
                                else
                                {
                                    mData.x = lastData.x + 1;
                                    mData.y = lastData.y;
                                    mData.isRight = true;
                                }
                            }
                        }
                        //向右
                        else
                        {
                            //检测限制向右
                            if (lastData.x == 15)
                            {
                                isNextItem = true;
                            }
                            else
                            {
                                mData.x = lastData.x + 1;
                                mData.y = lastData.y;
                                mData.isRight = true;
                            }
                        }

                        //添加数据
                        if (!isNextItem)
                        {
                            lastLst.Add(mData);
                        }
                        else
                        {
                            // Every cell in objArry is hidden without a null check, so all cells
                            // must have been bound by Init.
                            lastLst = null;

                            //清空当前界面数据
                            GameObject obj;
                            GameObject[,] objects = objArry;
                            int objRow = objects.GetLength(0);
                            int objList = objects.GetLength(1);
                            for (int i = 0; i < objRow; i++)
                            {
                                for (int j = 0; j < objList; j++)
                                {
                                    obj = objects[i, j];
                                    obj.gameObject.SetActive(false);
                                }
                            }
                            allDatas.Clear();

                            //新数据的索引
                            mData.x = 0;
                            mData.y = 0;
                            lastLst = new List<Data> { mData };
                            allDatas.Add(lastLst);
                        }
                    }

                }
                //与之前的数据不同 重新换了一列显示
                else
                {
                    //检测是否超出边界 如果超出边界 则清空后重新开始
                    if (true && allDatas[allDatas.Count - 1][0].x == 15)
                    {
                        //清空当前界面数据
                        GameObject obj;
                        GameObject[,] objects = objArry;
                        int objRow = objects.GetLength(0);
                        int objList = objects.GetLength(1);
                        for (int i = 0; i < objRow; i++)
                        {
                            for (int j = 0; j < objList; j++)
                            {
                                obj = objects[i, j];
                                obj.gameObject.SetActive(false);
                            }
                        }
                        allDatas.Clear();

                        //新数据的索引
                        mData.x = 0;
                        mData.y = 0;
                        allDatas.Add(new List<Data> { mData });
                    }
                    //正常添加 新数据
                    else
                    {
                        //更新上一个数据的x
                        List<Data> lastLst = allDatas[allDatas.Count - 1];
                        Data lastData = lastLst[lastLst.Count - 1];

                        //检测上一个数据的lastLst[0]的y 是否跟lastData的y相同 不同 则说明刚刚换过行
                        if (lastLst[0].y == lastData.y)
                        {
                            //检测是否超出边界 如果超出边界 则清空后重新开始
                            if (lastData.x == 15)
                            {
                                lastLst = null;

                                //清空当前界面数据
                                GameObject obj;
                                GameObject[,] objects = objArry;
                                int objRow = objects.GetLength(0);
                                int objList = objects.GetLength(1);
                                for (int i = 0; i < objRow; i++)
                                {
                                    for (int j = 0; j < objList; j++)
                                    {
                                        obj = objects[i, j];
                                        obj.gameObject.SetActive(false);
                                    }
                                }
                                allDatas.Clear();

                                //新数据的索引
                                mData.x = 0;
                            }
                            else
                            {
                                mData.x = lastLst[lastLst.Count - 1].x + 1;
                            }
                        }
                        else
                        {
                            //新数据的索引
                            mData.x = allDatas[allDatas.Count - 1][0].x + 1;
                        }
                        mData.y = 0;
                        allDatas.Add(new List<Data> { mData });
                    }
                }
            }
            return mData;
        }
        /// <summary>
        /// Compares stored values from newest back with vals from its end. It is true only if
        /// vals.Length equals the number of runs, every stored value matches in that order, and
        /// vals is not used up before the stored values are; it is false when nothing is stored.
        /// </summary>
        private bool JudgeValueSame(List<List<Data>> allDatas, int[] vals)
        {
            if (vals.Length != allDatas.Count)
            {
                return false;
            }
            if (allDatas.Count == 0)
            {
                return false;
            }
            int index = vals.Length - 1;
            for (int i = allDatas.Count - 1; i >= 0; i--)
            {
                for (int j = allDatas[i].Count - 1; j >= 0; j--)
                {
                    if (index < 0 || allDatas[i][j].val != vals[index])
                    {
                        return false;
                    }
                    index--;
                }
            }
            return true;
        }
        /// <summary>
        /// 当下注信息返回时 该方法会主动调用
        /// </summary>
        /// <param name="param0"></param>
        public void SetData(object param0)
        {
            // Both grids are hidden and their run lists emptied first, so no cells from an earlier
            // draw remain. The early returns below leave the grids empty and the history texts
            // unchanged.
            ClearAllKuangKuang();
            ClearAllQuanquan();

            if (UIGame7Root.Instance == null)
                return;

            StatisticData data;
            data = new StatisticData();
            if (UIGame7Root.Instance.BigballList == null)
            {
                return;
            }
            // The three references are read while holding the list's lock, so they come from one
            // state of it, as far as other code also locks the same object.
            lock (UIGame7Root.Instance.BigballList)
            {
                if (UIGame7Root.Instance.BigballList.evenLists != null)
                {
                    data.evenLst = UIGame7Root.Instance.BigballList.evenLists;
                }

                if (UIGame7Root.Instance.BigballList.bigLists != null)
                {
                    data.bigLst = UIGame7Root.Instance.BigballList.bigLists;
                }


                data.historys = UIGame7Root.Instance.BigballList.balls;
            }

            //历史数据
            if (data.historys != null)
            {
                // The same history values fill the horizontal and the vertical strip; when there
                // is no history, both are blanked, including their bubble sprites.
                SetHistoryData(mHistoryTestsH, data.historys, true);
                Debug.Log("mHistoryTestsH over Have data");
                SetHistoryData(mHistoryTextsV, data.historys, true);
                Debug.Log("mHistoryTestsV over Have data");
            }
            else
            {
                SetHistoryData(mHistoryTestsH, new int[] { }, true);
                Debug.Log("mHistoryTestsH over No data");

                SetHistoryData(mHistoryTextsV, new int[] { }, true);
                Debug.Log("mHistoryTestsV over No data");
            }
            //矿矿
            foreach (var cur in data.evenLst)
            {
                // Each entry's row and column index the grid directly, so row must be 0 to 5 and
                // column 0 to 15. Even balls get the blue sprite and odd balls the red one.
                mKuangKuang[cur.row, cur.column].SetActive(true);
                if (cur.ball % 2 == 0)
                {
                    mKuangKuang[cur.row, cur.column].GetComponentInChildren<Image>().sprite = mKuangKuangBlue;
                }
                else
                {
                    mKuangKuang[cur.row, cur.column].GetComponentInChildren<Image>().sprite = mKuangKuangRed;
                }
                mKuangKuang[cur.row, cur.column].GetComponentInChildren<Text>().text = cur.ball + string.Empty;
            }
            //圈圈
            int midValue = UIGame7Config.GetTableMidNum(UIGame7Root.Instance.CurTableType);
            foreach (var cur in data.bigLst)
            {
                mQuanQuan[cur.row, cur.column].SetActive(true);
                if (cur.ball <= midValue)
                {
                    mQuanQuan[cur.row, cur.column].GetComponentInChildren<Image>().sprite = mQuanQuanRed;
                }
                else
                {
                    mQuanQuan[cur.row, cur.column].GetComponentInChildren<Image>().sprite = mQuanQuanBlue;
                }
                mQuanQuan[cur.row, cur.column].GetComponentInChildren<Text>().text = cur.ball + string.Empty;
            }
        }

        void OnEnable()
        {
            // The panel is redrawn from the root's current lists every time it is enabled.
            SetData(null);
        }

        #region 为空混淆取消
        public UIGame7DataStatistic()
        {

        }
        #endregion

        #region OnDestroy混淆消除
        /// <summary>
        /// Drops the component's references to sprites, roots, text arrays, grids and lists; the
        /// Clear methods then return early on the null grids.
        /// </summary>
        private void OnDestroy()
        {
            mKuangKuangRed = null;
            mKuangKuangBlue = null;
            mQuanQuanRed = null;
            mQuanQuanBlue = null;
            mKuangkuangRoot = null;
            mQuanQuanRoot = null;
            mHistoryTestsH = null;
            mHistoryTextsV = null;
            mKuangKuang = null;
            mQuanQuan = null;
            CurDataKuangKuangLst = null;
            CurDataQuanQuanLst = null;
        }
        #endregion

        #region Start混淆清理
        void Start() 
        {

        }
        #endregion


        /// <summary>
        /// Same as ClearAllQuanquan, but for the even/odd grid and its run list.
        /// </summary>
        private void ClearAllKuangKuang()
        {
            if (mKuangKuang == null || mKuangKuang.Length == 0)
            {
                return;
            }
            for (int j = 0; j < 6; j++)
            {
                for (int k = 0; k < 16; k++)
                {
                    if(mKuangKuang[j, k] != null)
                    {
                        mKuangKuang[j, k].SetActive(false);
                    }
                }
            }
            CurDataKuangKuangLst.Clear();
        }
    }
}
