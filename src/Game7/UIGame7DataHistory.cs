/*
 * Fills a history list from HistoryData entries, writing each entry as a row into both a
 * horizontal and a vertical content container, each from its own prefab. A SetData call with isAdd
 * false removes the existing rows before writing; otherwise the row is appended. Each row keeps
 * its room id as the object name and gets a click handler. The handler reads the period, type and
 * room id back from the row and asks UIGame7Root for that entry's details. Enabling the page moves
 * both containers back to the origin.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Game7
{
    /// <summary>
    /// 历史界面
    /// </summary>
    public class UIGame7DataHistory : UIGame7DataBase
    {
        [SerializeField]
        private GameObject mContentH;

        [SerializeField]
        private GameObject mContentV;

        [SerializeField]
        private GameObject mItemPrefabH;

        [SerializeField]
        private GameObject mItemPrefabV;

        private readonly string STR_FORMAT_WIN = "{WIN}";

        private readonly string STR_FORMAT_NUM = "{NUM}";


        #region MonoBehaviour
        private void OnDestroy()
        {
            mContentH = null;
            mContentV = null;
            mItemPrefabH = null;
            mItemPrefabV = null;
        }
        private void OnEnable()
        {
            // Runs each time the base class shows this page by activating it, so every showing
            // starts with both lists at the origin.
            mContentH.transform.localPosition = Vector2.zero;
            mContentV.transform.localPosition = Vector2.zero;
        }

        private void Start()
        {
        }
        #endregion

        #region Public Methods
        public void ClearData()
        {
            //遍历清空
            ClearAllChild();
        }


        /// <summary>
        /// Each call adds at most one row to each container, and both containers receive the same
        /// data.
        /// </summary>
        public void SetData(object a)
        {
            //写入数据

            HistoryData data = (HistoryData)a;
            if (data.isAdd == false)
            {
                ClearAllChild();
            }

            WriteData(mContentH, mItemPrefabH, data);
            WriteData(mContentV, mItemPrefabV, data);
        }

        #endregion

        #region Private Methods
        private void ClearAllChild()
        {
            // Destroy is deferred to the end of the frame, so childCount stays the same while the
            // loop runs and every child is reached.
            for (int i = 0; i < mContentH.transform.childCount; i++)
            {
                Destroy(mContentH.transform.GetChild(i).gameObject);
            }

            for (int i = 0; i < mContentV.transform.childCount; i++)
            {
                Destroy(mContentV.transform.GetChild(i).gameObject);
            }
        }





        private void WriteData(GameObject gameObject, GameObject prefab, HistoryData data)
        {
            // An entry with a null or empty period produces no row in either container.
            if (!string.IsNullOrEmpty(data.periode))
            {
                try
                {
                    GameObject item = Instantiate(prefab, gameObject.transform);

                    item.SetActive(true);

                    // The texts are found by their order in the prefab: 0 is game, 1 is period, 2
                    // is type, 3 is amount and 4 is balance.
                    item.GetComponentsInChildren<Text>()[0].text = data.game;

                    item.GetComponentsInChildren<Text>()[1].text = data.periode;


                    item.GetComponentsInChildren<Text>()[2].text = data.type;

                    item.GetComponentsInChildren<Text>()[3].text = WelrovoUtils.CountByDot(data.amount);


                    item.GetComponentsInChildren<Text>()[4].text = WelrovoUtils.CountByDot(data.balance);

                    UIGame7Config.AutoFixTextSize(item.GetComponentsInChildren<Text>()[3], 18);
                    UIGame7Config.AutoFixTextSize(item.GetComponentsInChildren<Text>()[4], 18);



                    // HandleWinLoseClick parses the room id stored in the name back into an int.
                    item.name = data.roomId.ToString();
                    // The ScrollRect sits two levels above the content, and a normalized vertical
                    // position of 1 scrolls the list to the top.
                    gameObject.transform.parent.parent.GetComponent<ScrollRect>().verticalNormalizedPosition = 1;

                    item.GetComponent<Button>().onClick.AddListener(() => { HandleWinLoseClick(item.gameObject); });
                    UIGame7Root.Instance.AddXiahuaxian(item.GetComponentsInChildren<Text>()[2]);
                }
                catch (Exception e)
                {
                    // Any failure while building the row is logged, and a row that was already
                    // instantiated stays as far as it got.
                    Debug.LogError("history write data error" + e.Message);
                }
            }
        }

        private void HandleWinLoseClick(GameObject a)
        {
            try
            {
                int periode;
                int roomId;
                // Details are requested only when both the period text and the object name parse
                // as integers; otherwise the click does nothing. The row must contain children
                // named text_periode and text_type for these lookups to find them.
                if (int.TryParse(a.transform.Find("text_periode").GetComponent<Text>().text, out periode))
                {
                    string type = a.transform.Find("text_type").GetComponent<Text>().text;
                    if (int.TryParse(a.transform.name, out roomId))
                        UIGame7Root.Instance.SendHistoryDetail(periode, type, roomId);
                }
            }
            catch (Exception e)
            {
                Debug.LogError("win lose click error " + e.Message);
            }
        }
        #endregion

    }
}
