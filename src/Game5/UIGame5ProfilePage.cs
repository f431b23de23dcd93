/*
 * Fills and animates a slide-in profile panel for one room member. ShowPanel picks an avatar from
 * the member's icon string, writes the member's jetton and name, and, only for the logged-in
 * account, also shows coin minus jetton. Each number label's width and background are resized to
 * fit the text, and then the root slides to local x 418. The close button and the mask both lead
 * to ClosePanel, which plays a sound and slides the root out to x 718. Only after that slide ends
 * does UIManager hide the page.
 */
using UnityEngine;
using UnityEngine.UI;
using ClientProto;
using DG.Tweening;

namespace Game5
{
    /// <summary>
    /// 五宝
    /// 游戏玩家信息展示界面
    /// </summary>
    public class UIGame5ProfilePage : MonoBehaviour
    {
        [SerializeField]
        Image mRootImage; //根节点

        [SerializeField]
        Button mCloseButton;

        [SerializeField]
        Button mCloseMask; //自动点击关闭按钮MASK

        [SerializeField]
        Image mHeadIconImage; //用户头像

        [SerializeField]
        Text mNameText; //用户昵称

        [SerializeField]
        Text mChips; //下注输赢码量

        [SerializeField]
        Text mChipsAll; //总共码量


        /// <summary>
        /// The close handlers added here are removed in OnDisable, so each enable adds only one
        /// ClosePanel handler per button.
        /// </summary>
        void OnEnable()
        {
            //关闭界面事件
            mCloseMask.onClick.AddListener(ClosePanel);
            mCloseButton.onClick.AddListener(ClosePanel);
        }

        void OnDisable()
        {
            mCloseMask.onClick.RemoveListener(ClosePanel);
            mCloseButton.onClick.RemoveListener(ClosePanel);
        }

        //显示当前用户信息
        public void ShowPanel(RoomMember roomMember)
        {
            // A null or empty icon string falls back to avatar 0. Otherwise the string is parsed
            // as an integer, for example "3" gives 3, and int.Parse throws on non-numeric text.
            int icon = 0;
            if (roomMember.icon == null || (roomMember.icon != null && roomMember.icon.Length == 0))
            {
                icon = 0;
            }
            else
            {
                icon = int.Parse(roomMember.icon);
            }

            //玩家头像
            mHeadIconImage.sprite =
                UIManager.GetHeadIconSprite(icon);

            // Only the logged-in account sees the total row, whose value is account coin minus
            // this member's jetton; for example, coin 1000 and jetton 300 give a formatted 700.
            if (roomMember.id == RenteZo<LoginManager>.GetInstance().GetAccountBaseInfo().id)
            {
                mChipsAll.transform.parent.gameObject.SetActive(true);
                mChipsAll.text = NumberFormatter.Format(RenteZo<LoginManager>.GetInstance().GetAccountBaseInfo().coin - roomMember.jetton);
                updateTextBkg(mChipsAll);
            }
            else
            {
                // Hiding the parent removes the whole total row, background included, and not just
                // its text.
                mChipsAll.transform.parent.gameObject.SetActive(false);
            }
            //圈码量
            mChips.text = NumberFormatter.Format(roomMember.jetton);
            // The resize comes after the text is set because preferredWidth depends on the current
            // text.
            updateTextBkg(mChips);
            //用户昵称
            mNameText.text = roomMember.name;

            // After a 0.1s delay the root eases to local x 418 over 0.4s, and the completion
            // callback does nothing.
            mRootImage.rectTransform.DOLocalMoveX(418, 0.4f).SetDelay(0.1f).SetEase(Ease.OutQuad).OnComplete(() =>
            {
                
            });
        }

        void OnDestroy()
        {
            mCloseMask = null;
            mRootImage = null;
            mCloseButton = null;
            mHeadIconImage = null;
            mNameText = null;
            mChips = null;
        }
        void Start()
        {

        }

        /// <summary>
        /// The sound name comes from LocManager for the close sound id, and then the exit animation
        /// runs.
        /// </summary>
        void ClosePanel()
        {
            RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(DominoSoundId.DOMINO_CLOSE));
            HidePanel();
        }

        //关闭动画
        public void HidePanel()
        {
            // The page is hidden only when the 0.3s slide finishes, so the exit movement stays
            // visible.
            mRootImage.rectTransform.DOLocalMoveX(718, 0.3f).SetEase(Ease.OutQuad).OnComplete(() =>
            {
                UIManager.HidePage(UIManager.ProfilePagePath_G5);
            });
        }

        /// <summary>
        /// Text is at least 66 wide. For a preferred width w above 66, the text gets 44+w+1 and
        /// sibling "bkg" gets 44+w; for example, w=80 gives 125 and 124. Otherwise the text gets 66
        /// and "bkg" gets 100. The height of "bkg" is taken from sibling "Image".
        /// </summary>
        private void updateTextBkg(Text chips)
        {
            float preferredWidth = chips.preferredWidth;
            if (preferredWidth > 66)
            {
                chips.GetComponent<RectTransform>().sizeDelta = new Vector2(44 + preferredWidth + 1, chips.GetComponent<RectTransform>().sizeDelta.y);
                chips.transform.parent.Find("bkg").GetComponent<RectTransform>().sizeDelta = new Vector2(44 + preferredWidth, chips.transform.parent.Find("Image").GetComponent<RectTransform>().sizeDelta.y);
            }
            else
            {
                chips.GetComponent<RectTransform>().sizeDelta = new Vector2(66, chips.GetComponent<RectTransform>().sizeDelta.y);
                chips.transform.parent.Find("bkg").GetComponent<RectTransform>().sizeDelta = new Vector2(100, chips.transform.parent.Find("Image").GetComponent<RectTransform>().sizeDelta.y);
            }
        }
    }
}
