/*
 * Copies the text of a set of source labels into a set of display labels shortly after the object
 * is enabled. Sources that are disabled or inactive give empty strings, and display labels left
 * without data are hidden. A copy placed on the download page through EnterPage keeps its first
 * child visible; otherwise Start hides it.
 */
using UnityEngine;
using UnityEngine.UI;

///
/// 下载页条目
/// 
public class UIDoItemDownpageDispayItem : MonoBehaviour {
    [Header("Data From")]
    [SerializeField]
    Text[] m_TxtFrom = null;

    [Header("Data Show")]
    [SerializeField]
    Text[] m_TxtShow = null;

    private bool _isInPage = false;

    void UpdateDataDisplay() {
        ItemData d = GetItemData();
        UpdateView(d.data);
    }

    // Use this for initialization
    void Start () {
        if (!_isInPage) {
            // When the page clones this item and calls EnterPage in the same frame, Start runs
            // afterwards with _isInPage already true, so the clone stays visible.
            transform.GetChild(0).gameObject.SetActive(false);
        }
    }

    void OnEnable() {
        // Runs 0.1 s after every enable, not just the first one.
        Invoke("UpdateDataDisplay", 0.1f);
    }

    void UpdateView(string[] _data) {
        // With 3 values and 5 display labels, 3 are filled and shown and 2 are hidden.
        int mindp = Mathf.Min(_data.Length, m_TxtShow.Length);
        for (int i = 0; i < mindp; i++) {
            m_TxtShow[i].text = _data[i];
            m_TxtShow[i].gameObject.SetActive(true);
        }

        for (int i = mindp; i < m_TxtShow.Length; i++) {
            m_TxtShow[i].gameObject.SetActive(false);
        }
    }

    public struct ItemData {
        public string[] data;
    }
    ItemData GetItemData() {
        return new ItemData() {
            data = GetDataFromValueKey()
        };
    }

    internal GameObject GetTheRoot() {
        return transform.gameObject;
    }

    internal void EnterPage() {
        _isInPage = true;
        var rtr = this.transform as RectTransform;
        rtr.anchoredPosition3D = Vector3.zero;
        transform.localRotation = Quaternion.identity;
        transform.localScale = Vector3.one;
        transform.GetChild(0).gameObject.SetActive(true);
    }

    string[] GetDataFromValueKey() {
        string[] results = new string[m_TxtFrom.Length];
        for (int i = 0; i < m_TxtFrom.Length; i++) {
            // activeSelf checks only the label's own flag, not whether its parents are active.
            results[i] = m_TxtFrom[i].enabled && m_TxtFrom[i].gameObject.activeSelf ? m_TxtFrom[i].text : string.Empty;
        }
        return results;
    }
}
