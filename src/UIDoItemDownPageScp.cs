/*
 * Shows a single download-progress page that is loaded on demand from a prefab path and cached in
 * a static field. TryEnter finds the nearest ancestor whose name marks horizontal or vertical
 * layout, clones the item that sits under the given object into the matching display area,
 * switches the clone into page mode and resets progress to zero. TryRx sends progress to both
 * orientations' sliders and labels, creating the page first if needed. DestroyCache hides the page
 * and clears the cache, so the next call loads it again.
 */
using UnityEngine;
using UnityEngine.UI;

internal class UIDoItemDownPageScp : MonoBehaviour {
    private static string _path = "Prefabs/Special/UIDoItemDownPage";
    private static UIDoItemDownPageScp _ptr = null;

    [SerializeField]
    RectTransform m_DisareaTfH = null;
    [SerializeField]
    Slider m_SliderH = null;
    [SerializeField]
    Text m_ProcessTxtH = null;

    [SerializeField]
    RectTransform m_DisareaTfV = null;
    [SerializeField]
    Slider m_SliderV = null;
    [SerializeField]
    Text m_ProcessTxtV = null;

    /// <summary>
    /// 重置容器大小
    /// </summary>
    /// <param name="_tf"></param>
    void ResetRT(GameObject _tf, RectTransform _target) {
        // Offsets the container by (0.5 - anchorMin) times the target size; anchorMin.x 0 and a
        // target width 800 give x 400. The scale fits the container's larger side to the target: a
        // 200x100 container on an 800-wide target scales by 4.
        RectTransform ui = _tf.transform as RectTransform;
        // 调整大小
        Vector2 sizedIn = Vector2.zero;
        Vector2 posIn = Vector2.zero;
        // 按偏移比例计算相对位置
        sizedIn.x = (0.5f - ui.anchorMin.x) * _target.sizeDelta.x;
        sizedIn.y = (0.5f - ui.anchorMin.y) * _target.sizeDelta.y;
        ui.anchoredPosition = sizedIn;
        // 按大小比列调整缩放
        var containSize = ui.sizeDelta;
        float scale = containSize.x > containSize.y
            ? _target.sizeDelta.x / containSize.x
            : _target.sizeDelta.y / containSize.y;
        ui.localScale = Vector3.one * scale;
    }

    /// <summary>
    /// 重置容器大小
    /// </summary>
    /// <param name="_tf"></param>
    void ResetRTSize(GameObject _tf, RectTransform _target, float index) {
        // The content size leaves out the anchored offset on both sides: a 220x120 size with
        // offset (10,10) gives 200x100. A nonzero index scales the result to 75% and becomes the y
        // position, so a scale of 4 becomes 3, and x becomes 30.
        RectTransform ui = _tf.transform as RectTransform;
        // 调整大小
        Vector2 sizedIn = ui.anchoredPosition;
        Vector2 containSize = ui.sizeDelta - sizedIn * 2;
        float scale = containSize.x > containSize.y
            ? _target.sizeDelta.x / containSize.x
            : _target.sizeDelta.y / containSize.y;
        scale *= index != 0 ? 0.75f : 1;
        ui.localScale = Vector3.one * scale;
        sizedIn.x *= scale;
        sizedIn.y = index;
        ui.anchoredPosition = sizedIn;
    }

    /// <summary>
    /// Walks up at most 50 ancestors, starting at the parent. The first name ending in "_h" or "_v"
    /// decides the direction, and Horizontal is used when neither is found.
    /// </summary>
    UIWhirlScp.DisplayDirection WhirlTypeCheck(GameObject _tr) {
        Transform target = _tr.transform.parent;
        int maxTry = 0;
        int mayDeep = 50;
        UIWhirlScp.DisplayDirection ret = UIWhirlScp.DisplayDirection.Horizontal;
        while (target != null && maxTry++ < mayDeep) {
            if (target.name.EndsWith("_h")) {
                ret = UIWhirlScp.DisplayDirection.Horizontal;
                break;
            }
            else if (target.name.EndsWith("_v")) {
                ret = UIWhirlScp.DisplayDirection.Vertical;
                break;
            }
            target = target.parent;
        }

        return ret;
    }

    /// <summary>
    /// 移除残留的句柄
    /// </summary>
    /// <param name="_tr"></param>
    void RemoveRemainingPoint(GameObject _tr) {
        // Only the first Image, the object itself included, whose sprite is named "new" is
        // destroyed.
        Image[] imgs = _tr.transform.GetComponentsInChildren<Image>();
        Transform tr = null;
        for (int i = 0; i < imgs.Length; i++) {
            if (imgs[i].sprite != null && imgs[i].sprite.name == "new") {
                tr = imgs[i].transform;
                break;
            }
        }

        if (tr != null) {
            Destroy(tr.gameObject);
        }
    }

    internal static bool TryInitialize() {
        if (_ptr == null)
        {
            // Shown once and cached; a missing page or component leaves _ptr null, so callers do
            // nothing.
            GameObject obj = UIManager.ShowPage(_path, false);
            if (obj != null)
            {
                _ptr = obj.GetComponent<UIDoItemDownPageScp>();
            }
        }

        return _ptr != null;
    }

    internal static void TryEnter(GameObject _tf) {
        if (_tf == null) { return; }
        if (!TryInitialize()) { return; }
        _ptr.TryEnterInternal(_tf);
    }

    internal static void DestroyCache() {
        if (_ptr != null) {
            UIManager.HidePage(_path);
            _ptr = null;
        }
    }

    /// <summary>
    /// 尝试进入弹出下页
    /// </summary>
    void TryEnterInternal( GameObject _tf) {
        RectTransform contain = null;
        UIWhirlScp.DisplayDirection checkType= WhirlTypeCheck(_tf);
        if (checkType == UIWhirlScp.DisplayDirection.Horizontal) {
            contain = m_DisareaTfH;
        }
        else if (checkType == UIWhirlScp.DisplayDirection.Vertical) {
            contain = m_DisareaTfV;
        }

        if (contain == null) {
            return;
        }
        // 非空即返回
        if (contain.childCount > 0) {
            return;
        }

        GameObject target = null;
        // Any failure, such as no item component under _tf, destroys the partial clone and logs
        // the error instead of throwing.
        try {
            var inDowndpage = _tf.GetComponentInChildren<UIDoItemDownpageDispayItem>();
            // 创建下载页条目
            target = Instantiate(
                inDowndpage.GetTheRoot(),
                contain);

            target.SetActive(true);
            var trInScp = target.GetComponent<UIDoItemDownpageDispayItem>();
            // EnterPage resets the clone's local transform so it sits at the container's origin.
            trInScp.EnterPage();
            SetProgress(0);
        }
        catch (System.Exception _ex) {
            if (target != null) {
                Destroy(target);
            }
            Debug.LogError("download page : " + _ex.Message);
        }
    }

    void SetProgress(float _val) {
        _val = Mathf.Clamp01(_val);

        if (m_SliderH != null)
        {
            m_SliderH.value = _val;
        }
        if (m_SliderV != null)
        {
            m_SliderV.value = _val;
        }

        // Truncates rather than rounds: 0.456 shows "45% loading...", and an input of 1.3 is
        // clamped to "100% loading...".
        string _txt = ((int)(_val * 100)).ToString() + "% loading...";

        if (m_ProcessTxtH != null) {
            m_ProcessTxtH.text = _txt;
        }
        if (m_ProcessTxtV != null) {
            m_ProcessTxtV.text = _txt;
        }
    }

    internal static void TryRx(float _val) {
        if (!TryInitialize()) { return; }
        _ptr.SetProgress(_val);
    }
}
