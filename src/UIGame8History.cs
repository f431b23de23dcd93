using ClientProto;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// History panel of a Bandar table: the player's last rounds at the game (round, table, bet, what
/// was won or lost, the player's and the bandar's dice or cards), asked from the server when it
/// opens.
/// </summary>
public class UIGame8History : MonoBehaviour
{
    /// <summary>
    /// The sub-command the records are asked with, and the reply carries.
    /// </summary>
    public const int SUBCMD_HISTORY = 14;

    [SerializeField]
    private Text mRecordText;
    [SerializeField]
    private Button mCloseButton;

    private string mGameID;

    private void OnEnable()
    {
        mCloseButton.onClick.AddListener(OnCloseClick);
    }

    private void OnDisable()
    {
        mCloseButton.onClick.RemoveListener(OnCloseClick);
    }

    private void OnDestroy()
    {
        if (!string.IsNullOrEmpty(mGameID))
        {
            NetManager.RemoveSubCmdHandler(mGameID, SUBCMD_HISTORY, OnRecordRES);
        }
    }

    public void request_get_record()
    {
        mGameID = RenteZo<LobbyManager>.GetInstance().GetAtGameType();
        mRecordText.text = string.Empty;
        NetManager.AddSubCmdHandler(mGameID, SUBCMD_HISTORY, OnRecordRES);
        UIManager.SendGameMessage(ServerCmd.CMD_GAME_MESSAGE, mGameID, SUBCMD_HISTORY, "{}");
    }

    private void OnRecordRES(NetPkgMsg msg)
    {
        SC_SUBS_BANDAR_HISTORY history = JsonUtility.FromJson<SC_SUBS_BANDAR_HISTORY>(msg.Parse<SC_CMD_GAME_MESSAGE>().body.privatedata);
        System.Text.StringBuilder text = new System.Text.StringBuilder();
        for (int i = 0; i < history.records.Length; i++)
        {
            BandarHistoryItem item = history.records[i];
            text.Append(item.gameUniqueId).Append(' ').Append(item.roomId)
                .Append(' ').Append(WelrovoUtils.CountByDot(item.bet))
                .Append(' ').Append(item.winJetton > 0 ? "+" : string.Empty).Append(WelrovoUtils.CountByDot(item.winJetton))
                .Append(" [").Append(string.Join(",", item.cards)).Append("] [").Append(string.Join(",", item.bandarCards)).Append("]\n");
        }
        mRecordText.text = text.ToString();
    }

    private void OnCloseClick()
    {
        RenteZo<SoundManager>.GetInstance().Play_SE(CommonSound.CLOSE);
        gameObject.SetActive(false);
    }
}
