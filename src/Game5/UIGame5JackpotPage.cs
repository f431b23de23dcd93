using UnityEngine;
using UnityEngine.UI;

namespace Game5
{
    /// <summary>
    /// The table's jackpot: the three stakes the room offers to buy into it, the one bought marked.
    /// </summary>
    public class UIGame5JackpotPage : MonoBehaviour
    {
        [SerializeField]
        private UIGame5BuyJackpot mBuyJackpot;
        [SerializeField]
        private Button mCloseButton;

        private void OnEnable()
        {
            mCloseButton.onClick.AddListener(OnCloseButtonClick);
        }

        private void OnDisable()
        {
            mCloseButton.onClick.RemoveListener(OnCloseButtonClick);
        }

        public void SetRoomInfo(DominoProto.FixRoomTexasInfo info)
        {
            mBuyJackpot.Init();
            mBuyJackpot.SetJackpotMoney(info.jackpotBuy[0], info.jackpotBuy[1], info.jackpotBuy[2]);
            mBuyJackpot.UpdateCheckState(info.jackpotVal);
        }

        private void OnCloseButtonClick()
        {
            RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(DominoSoundId.DOMINO_CLOSE));
            UIManager.HidePage(UIManager.JACKPOT_PAGE_PATH_G5);
        }
    }

    /// <summary>
    /// The page of a player who waits for the next round to be dealt in.
    /// </summary>
    public class UIGame5WaitNextPage : MonoBehaviour
    {
        public Text mText;
    }
}
