using JokerPokerProto;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The Five Joker gamble (UIManager.GAME30_GAMBLE_PAGE_PATH): the win at stake is doubled by
/// guessing the next card big (8 to king) or small (ace to 6), and lost on a wrong guess or a 7.
/// Take ends the gamble with what is at stake.
/// </summary>
public class UIGame30GamblePage : MonoBehaviour
{
    private const int SELECT_SMALL = 1;
    private const int SELECT_BIG = 2;

    [SerializeField] private Text mAmountText;
    [SerializeField] private Text mResultText;
    [SerializeField] private Image mCardImage;
    [SerializeField] private Sprite[] mCardSprites = new Sprite[54];
    [SerializeField] private Button mBigButton;
    [SerializeField] private Button mSmallButton;
    [SerializeField] private Button mTakeButton;

    private long mAmount;

    private void Awake()
    {
        mBigButton.onClick.AddListener(() => Guess(SELECT_BIG));
        mSmallButton.onClick.AddListener(() => Guess(SELECT_SMALL));
        mTakeButton.onClick.AddListener(OnTake);
    }

    public void Open(long amount)
    {
        mAmount = amount;
        mAmountText.text = WelrovoUtils.CountByDot(amount);
        mResultText.text = string.Empty;
        SetGuessing(true);
    }

    /// <summary>
    /// The card drawn for the guess; a win goes on with the doubled amount, a loss leaves nothing
    /// to take.
    /// </summary>
    public void ShowResult(Gamble_Scene scene)
    {
        mCardImage.sprite = scene.card == 66 ? mCardSprites[mCardSprites.Length - 1] : mCardSprites[scene.card / 16 * 13 + scene.card % 16 - 1];
        mAmount = scene.GambleAmount;
        mAmountText.text = WelrovoUtils.CountByDot(mAmount);
        mResultText.text = scene.win ? "WIN" : "LOSE";
        SetGuessing(scene.win);
    }

    private void SetGuessing(bool on)
    {
        mBigButton.interactable = on;
        mSmallButton.interactable = on;
    }

    private void Guess(int select)
    {
        RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(FivePokerSoundId.FivePoker_CLICK));
        SetGuessing(false);
        UIManager.SendGameMessage(ServerCmd.CMD_GAME_MESSAGE, "30", 13, JsonUtility.ToJson(new CS_SUBS_GAMBLE { select = select }));
    }

    private void OnTake()
    {
        RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(FivePokerSoundId.FivePoker_CLICK));
        UIManager.SendGameMessage(ServerCmd.CMD_GAME_MESSAGE, "30", 17, JsonUtility.ToJson(new CS_SUBS_GAME_START { iBet = (int)mAmount }));
    }
}
