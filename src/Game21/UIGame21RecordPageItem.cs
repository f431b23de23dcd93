/*
 * Fills one record entry: a title, a fixed set of bottom texts, and a grid of icon tiles. SetData
 * and SetDataAll each clone a hidden template once per icon, under the template's own parent, then
 * pass the clones to _Init. _Init hides the templates, writes the texts and calls _Deploy, which
 * scales the clones and places them inside that parent panel. Clones are not removed here, so each
 * call adds tiles beside any earlier ones.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace Game21
{
    public class UIGame21RecordPageItem : MonoBehaviour
    {
        [SerializeField] private Text          m_TitleTxt    = null;
        [SerializeField] private Text[]        m_BotDisTxt   = null;
        [SerializeField] private GameObject    m_WinDisPrefabGo     = null;
        [SerializeField] private GameObject    m_NoWinDisPrefabGo     = null;

        void _Init(string titleContent, string[] botDisContent, List<GameObject> winDisGos, bool isColumn2)
        {
            // The clones were activated one by one in the SetData methods, so hiding the templates
            // now leaves only the clones visible.
            m_WinDisPrefabGo.SetActive(false);
            m_NoWinDisPrefabGo.SetActive(false);

            m_TitleTxt.text = titleContent;
            // Slots past the end of botDisContent are blanked, and extra entries in botDisContent
            // are ignored.
            for (var i = 0; i < m_BotDisTxt.Length; i++)
            {
                if (i < botDisContent.Length) {
                    m_BotDisTxt[i].text = botDisContent[i];
                } else {
                    m_BotDisTxt[i].text = string.Empty;
                }
            }

            _Deploy(winDisGos, isColumn2);
        }

        internal void SetData(string record, string[] text, Sprite[] icons, int[] nums)
        {
            var winDisGos = new List<GameObject>();

            // nums needs at least icons.Length entries. Each tile shows its count as, for example,
            // "x3".
            for( int i=0;i<icons.Length;i++){
                GameObject winDisCpGo             = GameObject.Instantiate(m_WinDisPrefabGo, m_WinDisPrefabGo.transform.parent);
                winDisCpGo.transform.Find("image_icon").GetComponent<Image>().sprite = icons[i];
                winDisCpGo.transform.Find("text_count").GetComponent<Text>().text = string.Format("x{0}",nums[i]);
                winDisCpGo.SetActive(true);
                winDisGos.Add(winDisCpGo);
            }

            _Init(record, text, winDisGos, false);
        }
        internal void SetDataAll(string record, string[] text, Sprite[] icons )
        {
            var winDisGos = new List<GameObject>();

            for( int i=0;i<icons.Length;i++){
                // These tiles have no count text. Passing true gives them the square-grid layout
                // in _Deploy.
                GameObject winDisCpGo             = GameObject.Instantiate(m_NoWinDisPrefabGo, m_NoWinDisPrefabGo.transform.parent);
                winDisCpGo.transform.Find("image_icon").GetComponent<Image>().sprite = icons[i];
                winDisCpGo.SetActive(true);
                winDisGos.Add(winDisCpGo);
            }

            _Init(record, text, winDisGos, true);
        }

        private void _Deploy(List<GameObject> objs, bool isColumn2) {
            // An empty list skips layout. The first clone's parent is treated as the panel and its
            // size as every tile's size.
            if(objs == null || objs.Count == 0) {
                return;
            }

            var panelRectTransform = objs[0].transform.parent as RectTransform;
            var panelWidth = panelRectTransform.sizeDelta.x;
            var panelHeight = panelRectTransform.sizeDelta.y;
            var objRectTransform =  objs[0].transform as RectTransform;
            var width = objRectTransform.sizeDelta.x;
            var height = objRectTransform.sizeDelta.y;

            var instanceNumColumn = 0;
            var instanceNumRow = 0;
            var scale = 1f;
            if (isColumn2)
            {
                // Square grid: 5 tiles give ceil(sqrt 5) = 3, so a 3x3 grid scaled to fill the
                // panel width. Height is not checked.
                instanceNumColumn = instanceNumRow = Mathf.CeilToInt(Mathf.Sqrt(objs.Count));
                scale = panelWidth / (width * instanceNumColumn);
            }
            else
            {
                // Tries scales 1.0, 0.9 and so on until the rows fit the panel height. With a
                // 400x200 panel, 100x100 tiles and 10 tiles: 1.0 gives 4 columns and 3 rows (300
                // tall); 0.9 gives 270; 0.8 gives 5 columns and 2 rows (160), which fits. If
                // nothing fits, the last scale tried is kept.
                for (var curScale = 1f; curScale > 0; curScale -= 0.1f) {
                    scale = curScale;
                    var fixedWidth = width * curScale;
                    instanceNumColumn = Mathf.FloorToInt(panelWidth / fixedWidth);
                    instanceNumRow = Mathf.CeilToInt((float)objs.Count / (float)instanceNumColumn);

                    var curHeight  = height * curScale * instanceNumRow;
                    if (curHeight <= panelHeight) {
                        break;
                    }
                }
            }

            width *= scale;
            height *= scale;

            // Top-left anchors make anchoredPosition count from the panel's top-left corner, so
            // rows go down as negative y.
            objs.ForEach(a => {
                a.transform.localScale = Vector3.one * scale;
                (a.transform as RectTransform).anchorMin = new Vector2(0,1);
                (a.transform as RectTransform).anchorMax = new Vector2(0,1);
            });

            // Centres the grid on the panel, using integer division of the column count. With a
            // 300-wide panel and 100-wide tiles, 3 columns land at 50, 150 and 250. For 2 columns
            // the start shifts half a tile, giving 100 and 200, centred on 150.
            var startPosX = panelWidth / 2;
            if (instanceNumColumn % 2 == 0) {
                startPosX += width / 2;
            }
            var startPosY = panelHeight / 2;
            if (instanceNumRow % 2 == 0) {
                startPosY += height / 2;
            }
            var startX = startPosX - instanceNumColumn / 2 * width;
            var startY = startPosY - instanceNumRow / 2 * height;
            var curPos = Vector2.one * 0;

            var instanIndex = 0;
            for (int row = 0; row < instanceNumRow; ++row) {
                curPos.y = -(startY + row * height) ;
                for (int column = 0; column < instanceNumColumn; ++column) {
                    curPos.x = startX + column * width;
                    (objs[instanIndex].transform as RectTransform).anchoredPosition = curPos;
                    // Stops once every tile is placed, so the last row may be partly filled.
                    if (++instanIndex >= objs.Count) {
                        return;
                    }
                }
            }
        }
    }
}
