/*
 * Shows the payout multipliers for royal flush, straight flush, four of a kind and full house from
 * a FixRoomTexasInfo, and hides the jackpot page when its button is clicked. The click handler is
 * added in OnEnable and removed in OnDisable, so re-enabling the page does not stack it.
 */
using DG.Tweening;
using ClientProto;
using UnityEngine;
using UnityEngine.UI;

public class UIGame4JackpotPage : MonoBehaviour
{
    #region Variable

    [SerializeField] private Button mCloseButton;

    /// <summary>
    /// Needs at least four labels, filled in the order royal flush, straight flush, four of a kind,
    /// full house.
    /// </summary>
    [SerializeField] private Text[] mTimesValuesWord;

    #endregion

    private void OnEnable()
    {
        mCloseButton.onClick.AddListener(OnClickClose);
    }

    public void OnShow(FixRoomTexasInfo type)
    {
        // A null info leaves the labels as they were; otherwise a royalFlushTimes of 100 reads "=
        // 100x".
        if (type == null)
        {
            return;
        }
        mTimesValuesWord[0].text ="= "+ type.royalFlushTimes +"x";
        mTimesValuesWord[1].text = "= " + type.straightFlushTimes + "x";
        mTimesValuesWord[2].text = "= " + type.fourKindTimes + "x";
        mTimesValuesWord[3].text = "= " + type.fullHouseTimes + "x";
    }

    #region EventHandler

    private void OnClickClose()
    {
        RenteZo<SoundManager>.GetInstance().Play_SE(CommonSound.CLICK);
        UIManager.HidePage(UIManager.Jackpot4_PATH);
    }

    #endregion

    private void OnDisable()
    {
        mCloseButton.onClick.RemoveListener(OnClickClose);
    }

    #region Life Cycle

    private void OnDestroy()
    {
    }

    // Use this for initialization
    void Start()
    {
    }

    #endregion
}
