/*
 * Takes broadcast messages from the lobby manager's queue and scrolls them as marquee text across
 * a horizontal and a vertical banner at the same time. Update polls the queue; TryPlayNext filters
 * each message by game id and runs the per-game steps TestTable and DisPackageType before Play
 * starts the tweens. The bPlaying flag is the shared state that keeps messages from overlapping.
 * When a tween finishes, it clears the flag and pulls the next message at once, without waiting
 * for the next poll.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class UIBroadcastForVertical : MonoBehaviour {
    [SerializeField]
    GameObject m_ShowRootH = null;
    [SerializeField]
    GameObject m_ShowRootV = null;
    [SerializeField]
    Text m_ValueTextH = null;
    [SerializeField]
    Text m_ValueTextV = null;

    public string mCurGameId = "-1";
    bool bPlaying;
    Tweener _showHTw;
    Tweener _showVTw;

    void Start() {
        // "-1" means no id was set in the inspector, so the active scene name is used as the game
        // id.
        if (mCurGameId == "-1") {
            mCurGameId = UnityEngine.SceneManagement.SceneManager.GetActiveScene().name;
        }
    }

    void OnDestroy() {
        m_ValueTextH = null;
        m_ValueTextV = null;
    }

    void Update() {
        // Polls every tenth frame; for example, frame 20 checks the queue and frame 21 does not.
        if (UnityEngine.Time.frameCount % 10 == 0) {
            TryPlayNext();
        }
    }

    bool TryPlayNext() {
        // While a message is playing nothing is dequeued, so later messages wait in the queue.
        if (RenteZo<LobbyManager>.GetInstance().GetBroadcastQueue().Count > 0 && !bPlaying) {
            string sdata = RenteZo<LobbyManager>.GetInstance().GetBroadcastQueue().Dequeue();

            if (string.IsNullOrEmpty(sdata)) { return false; }
            // A message is the game id followed by the payload; for example, with id "7", "7Big
            // win" gives the prefix "7". A message starting with '0' passes whatever its prefix
            // is, but the id's length is still stripped from it.
            string temp = sdata.Substring(0, mCurGameId.Length);
            if (sdata[0] != '0' && temp != mCurGameId) { sdata = null; return false; }
            sdata = sdata.Remove(0, mCurGameId.Length);
            // A rejected message has already been dequeued, so it is dropped, not retried.
            if (!TestTable(ref sdata)) { return false; }
            if (!DisPackageType(ref sdata)) { return false; }
            bPlaying = true;
            Play(sdata);
            return true;
        }

        return false;
    }

    // 解包广播类型
    bool DisPackageType(ref string _str) {
        // For game "17" the payload is split on '`'; the first part goes to the game's message
        // display and the second becomes the banner text. For example, "hi`Jackpot" shows "hi" and
        // scrolls "Jackpot"; parts after the second are dropped. This check always accepts.
        bool ret = true;
        switch (mCurGameId) {
            case "17":
                string[] arr = _str.Split('`');
                if (arr.Length > 1) {
                    var ctr = Evrolia.UIGame17Root.Instance();
                    if (ctr != null) {
                        ctr.ShowMessage(arr[0]);
                    }
                    _str = arr[1];
                }
                else {
                    _str = arr[0];
                }
                break;
            default:
                break;
        }

        return ret;
    }

    /// <summary>
    /// For game "7" the first two characters must match the current table type: "24", "36" and "50"
    /// select T24, T36 and T50, "00" matches any table, and anything else is rejected. On success
    /// the code is stripped, so "36Big win" on a T36 table leaves "Big win".
    /// </summary>
    bool TestTable(ref string _str) {
        bool ret = true;
        switch (mCurGameId) {
            case "7":
                if (_str.StartsWith("24")) {
                    if (Game7.UIGame7Root.Instance.CurTableType != Game7.enTableType.T24) {
                        _str = null;
                        ret = false;
                    }
                }
                else if (_str.StartsWith("36")) {
                    if (Game7.UIGame7Root.Instance.CurTableType != Game7.enTableType.T36) {
                        _str = null;
                        ret = false;
                    }
                }
                else if (_str.StartsWith("50")) {
                    if (Game7.UIGame7Root.Instance.CurTableType != Game7.enTableType.T50) {
                        _str = null;
                        ret = false;
                    }
                }
                else if (_str.StartsWith("00")) {
                    ret = true;
                }
                else {
                    _str = null;
                    ret = false;
                }

                if (ret) {
                    _str = _str.Remove(0, 2);
                }
                break;
            default:
                break;
        }

        return ret;
    }

    public void OnBroadValue(string iv) {
    }

    /// <summary>
    /// Places the text just right of the viewport and moves it linearly left until it is fully off
    /// the left edge, at 60 units per second. For example, a 600-wide viewport and 400-wide text
    /// give start 650, end -450 and a duration of 1100 / 60 ≈ 18.3 s per loop. Both banners take
    /// width and duration from the horizontal text and its parent.
    /// </summary>
    Tweener ShowBroad(Text _target, GameObject _root, string _word) {
        if (_target == null || _root == null) { return null; }
        _root.SetActive(true);
        // 文本
        _target.text = _word;
        float width = m_ValueTextH.transform.parent.GetComponent<RectTransform>().rect.width;
        float space = 100.0f;
        float allwidth = m_ValueTextH.preferredWidth + width + space;
        float timespan = allwidth / 60;
        float start = width + space / 2;
        float endPos = -(_target.preferredWidth + space / 2);
        Vector3 pos = _target.rectTransform.anchoredPosition;
        pos.x = start;
        _target.rectTransform.anchoredPosition = pos;
        // OnComplete runs after all three loops. It frees the player and starts the next message
        // right away, and hides the root only when none could be played.
        return _target.rectTransform.DOAnchorPosX(endPos, timespan).SetEase(Ease.Linear).SetLoops(3).OnComplete(() => {
            bPlaying = false;
            if (!TryPlayNext()) {
                _root.SetActive(false);
            }
        });
    }

    public void Play(string a) {
        // The text before the first '^' is displayed; for game "6" the second part names a jackpot
        // sound.
        string[] strArr = a.Split('^');
        switch (mCurGameId) {
            case "6":
                if (strArr.Length >= 2) {
                    if (UIGame6Root.GetInstance() != null) {
                        UIGame6Root.GetInstance().PlayJackpotSoundByName(strArr[1]);
                    }
                }
                break;
            default:
                break;
        }

        // Running tweens are killed first, so a new message never shares its text with an old
        // tween.
        if (_showHTw != null) {
            _showHTw.Kill();
        }
        if (_showVTw != null) {
            _showVTw.Kill();
        }
        _showHTw = ShowBroad(m_ValueTextH, m_ShowRootH, strArr[0]);
        _showVTw = ShowBroad(m_ValueTextV, m_ShowRootV, strArr[0]);
    }
}
