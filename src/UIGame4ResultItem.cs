/*
 * Fills one round's result row with cards. Each Text slot gets the value at the same index,
 * converted by GamePokerManager.transToString. If the particle object is present it is switched on
 * and played. The flush sprite is chosen from the first value, and the row is shown last. showItem
 * and showNormalResult run the same steps on their array argument.
 */
using UnityEngine;
using UnityEngine.UI;

/*
 * description:结算界面展示牌（每一局出现的）
 */
public class UIGame4ResultItem : MonoBehaviour {

    [SerializeField]
    private Text[] mPokerArray;

    [SerializeField]
    private Image mFlushImage;

    [SerializeField]
    private GameObject mPaticObj;

    // Use this for initialization
    void Start() {

    }

    /// <summary>
    /// 展示牌数据
    /// </summary>
    /// <param name="_data"></param>
    public void showItem(int[] _data, int _finalCardIndex) {
        for (int i = 0; i < mPokerArray.Length; i++) {
            // Slots past the end of the data keep their old text and log one error each; five
            // slots with three values log two errors.
            if (i < _data.Length) {
                mPokerArray[i].text = GamePokerManager.transToString(_data[i]);
            }
            else {
                Debug.LogError("数据不一致 ！！！");
            }
        }
        if (mPaticObj != null) {
            mPaticObj.SetActive(true);
            // The object may have no particle system, in which case it is only activated and
            // nothing is played.
            ParticleSystem ps = mPaticObj.GetComponent<ParticleSystem>();
            if (ps != null) {
                ps.Play();
            }
        }
        if (mFlushImage != null) {
            // Only the first value decides the flush image.
            mFlushImage.sprite = GamePokerManager.getFlushCard(_data[0]);
        }
        // Activating last means the row appears only after every text and the sprite are set.
        gameObject.SetActive(true);
    }

    void OnDestroy() {
        mPokerArray = null;
        mFlushImage = null;
        mPaticObj = null;
    }

    #region "超牌界面结算动画专用（不修改之前的）"

    private void OnEnable() {
        return;
    }


    private void OnDisable() {
        return;
    }


    public void showNormalResult(int[] _shortCard, int _finalCardIndex) {
        for (int i = 0; i < mPokerArray.Length; i++) {
            // The same slot-by-slot fill as showItem, logging one error per slot that has no
            // value.
            if (i < _shortCard.Length) {
                mPokerArray[i].text = GamePokerManager.transToString(_shortCard[i]);
            }
            else {
                Debug.LogError("数据不一致 ！！！");
            }
        }
        if (mPaticObj != null) {
            mPaticObj.SetActive(true);
            ParticleSystem ps = mPaticObj.GetComponent<ParticleSystem>();
            if (ps != null) {
                ps.Play();
            }
        }
        if (mFlushImage != null) {
            mFlushImage.sprite = GamePokerManager.getFlushCard(_shortCard[0]);
        }
        gameObject.SetActive(true);
    }
    #endregion
}
