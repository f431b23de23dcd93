/*
 * Slides a tip panel down with a message and offers two exits. Both exits slide the panel back up
 * before hiding the page through UIManager. Button listeners exist only while the object is
 * active. The new-table exit also leaves the current room and starts a quick match of the same
 * room type.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;


/*
 * description：弹窗提示界面
 */

public class UIGame4TopTipsPage : MonoBehaviour
{
    [SerializeField]
    private Button mNewTableButton;

    [SerializeField]
    private Button mCloseButton;

    [SerializeField]
    private Text mContentText;

    [SerializeField]
    private Image mRootImage;

    void OnDestroy()
    {
        mNewTableButton = null;
        mCloseButton = null;
        mContentText = null;
        mRootImage = null;
    }

    private void OnDisable()
    {
        // Removing here pairs with OnEnable, so re-enabling does not add a second call per click.
        mNewTableButton.onClick.RemoveListener(_onNewTableButtonClick);
        mCloseButton.onClick.RemoveListener(_onCloseButtonClick);
    }

    private void _onNewTableButtonClick()
    {

        RenteZo<SoundManager>.GetInstance().Play_SE(CommonSound.CLICK);

        // The panel rises to local Y 368 from the shown Y of 278. The room actions run only after
        // the 0.1 s delay plus the 0.4 s move.
        Tweener _tx = mRootImage.rectTransform.DOLocalMoveY(368f, 0.4f).SetDelay(0.1f).SetEase(Ease.OutQuad);
        _tx.OnComplete(delegate ()
        {
            // The leave request is sent first, and the new match reuses the room type read from
            // the current room entry.
            RenteZo<LobbyManager>.GetInstance().SendParameterLeaveRoom(-1);

            //创建新房间
            RenteZo<LobbyManager>.GetInstance().StartQuickMatch("4", RenteZo<LobbyManager>.GetInstance().GetRoomEnterBody().roomInfo.roomtype, -1, -1);


            UIManager.HidePage(UIManager.TopTips4_PATH);
        });
    }

    /// <summary>
    /// 展示提示窗口
    /// </summary>
    /// <param name="_text"></param>
    public void showTipsPage(string _text)
    {
        // The text is set before the slide starts, so it is visible during the move.
        mContentText.text = _text;
        Tweener tx = mRootImage.rectTransform.DOLocalMoveY(278f, 0.4f).SetDelay(0.1f).SetEase(Ease.OutQuad);
        tx.OnComplete(delegate ()
        {//动画结束
        });
    }

    private void OnEnable()
    {
        mNewTableButton.onClick.AddListener(_onNewTableButtonClick);
        mCloseButton.onClick.AddListener(_onCloseButtonClick);
    }

    private void _onCloseButtonClick()
    {
        RenteZo<SoundManager>.GetInstance().Play_SE(CommonSound.CLICK);

        Tweener _tx = mRootImage.rectTransform.DOLocalMoveY(368f, 0.4f).SetDelay(0.1f).SetEase(Ease.OutQuad);
        _tx.OnComplete(delegate ()
        {
            UIManager.HidePage(UIManager.TopTips4_PATH);
        });
    }
}
