/*
 * Shows a top notice panel with a message and two buttons. Both buttons play a close sound and
 * slide the panel back up before they act: one starts a quick match for a new table in the current
 * room type and then hides the page, the other just hides the page. Listeners are added on enable
 * and removed on disable, so they are not stacked when the page is shown again.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using DG.Tweening;

namespace PointGame
{
    public class UIPointTopTipsPage : MonoBehaviour
    {
        [SerializeField]
        Button mNewTableButton;
        [SerializeField]
        Button mCloseButton;
        [SerializeField]
        Text mContentText;
        [SerializeField]
        Image mRootImage;

        public void SetContent(string contentStr)
        {
            mContentText.text = contentStr;
            // Slides the panel down to local y 278 after 0.1 s; both buttons send it back to 368.
            mRootImage.rectTransform.DOLocalMoveY(278, 0.4f).SetDelay(0.1f).SetEase(Ease.OutQuad).OnComplete(() =>
            {
                
            });
        }
        void Start()
        {
        }
        void OnEnable()
        {
            mNewTableButton.onClick.AddListener(new UnityAction(OnClickTableButton));
            mCloseButton.onClick.AddListener(new UnityAction(OnClose));
        }
        void OnDisable()
        {
            // A new delegate for the same method compares equal, so this removes the listener
            // added in OnEnable.
            mNewTableButton.onClick.RemoveListener(new UnityAction(OnClickTableButton));
            mCloseButton.onClick.RemoveListener(new UnityAction(OnClose));
        }
        void OnDestroy()
        {
            mNewTableButton = null;
            mCloseButton = null;
            mContentText = null;
            mRootImage = null;
        }

        private void OnClickTableButton()
        {
            RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(DominoSoundId.DOMINO_CLOSE));
            mRootImage.rectTransform.DOLocalMoveY(368, 0.4f).SetDelay(0.1f).SetEase(Ease.OutQuad).OnComplete(() =>
            {
                OnNewTable();
            });
        }
        /// <summary>
        /// Clears the seat choice with -1, then asks for a quick match using the roomtype of the
        /// room just entered.
        /// </summary>
        static void OnNewTable()
        {
            RenteZo<LobbyManager>.GetInstance().SetSelectSeat(-1);
            RenteZo<LobbyManager>.GetInstance().StartQuickMatch("5", RenteZo<LobbyManager>.GetInstance().GetRoomEnterBody().roomInfo.roomtype, -1, -1);
            UIManager.HidePage(UGUIHelper.S_TOPTIPSPAGE_POINTGAME);
        }
        private void OnClose()
        {
            RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(DominoSoundId.DOMINO_CLOSE));
            mRootImage.rectTransform.DOLocalMoveY(368, 0.4f).SetDelay(0.1f).SetEase(Ease.OutQuad).OnComplete(() =>
            {
                UIManager.HidePage(UGUIHelper.S_TOPTIPSPAGE_POINTGAME);
            });
        }
    }
}
