/*
 * Shows the result of the table's last round. While enabled, the page listens for the history
 * sub-command under the current game ID. QueryHistory sends the request. OnHistoryMsg parses the
 * reply's privatedata, hides the wait tips page, writes the round number and fills one seat view
 * per member. Handlers are added in OnEnable and removed in OnDisable, so a reply that arrives
 * while the page is disabled is not shown here.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Game5
{
    /// <summary>
    /// The table's last round: each seat as it ended, its tiles face up and the chips it won. The page
    /// asks the server for the round when it opens.
    /// </summary>
    public class UIGame5HistoryPage : MonoBehaviour
    {
        public const int SUB_QUERY_HISTORY = 10;

        [SerializeField]
        private UIGame5Player[] mHistoryPlayers;
        [SerializeField]
        private Text mGameNumText;
        [SerializeField]
        private Button mCloseButton;

        private void OnEnable()
        {
            // The request in QueryHistory and this handler use the same SUB_QUERY_HISTORY number.
            // OnDisable removes the handler under the game ID it reads at that moment.
            NetManager.AddSubCmdHandler(UIGame5Root.GetInstance().mGameID, SUB_QUERY_HISTORY, OnHistoryMsg);
            mCloseButton.onClick.AddListener(OnCloseButtonClick);
        }

        private void OnDisable()
        {
            NetManager.RemoveSubCmdHandler(UIGame5Root.GetInstance().mGameID, SUB_QUERY_HISTORY, OnHistoryMsg);
            mCloseButton.onClick.RemoveListener(OnCloseButtonClick);
        }

        public void QueryHistory()
        {
            UIManager.SendGameMessage(ServerCmd.CMD_GAME_MESSAGE, UIGame5Root.GetInstance().mGameID, SUB_QUERY_HISTORY, JsonUtility.ToJson(new DominoProto.CS_SUBS_QUERY_HISTORY()));
        }

        private void OnHistoryMsg(NetPkgMsg msg)
        {
            DominoProto.SC_SUBS_QUERY_HISTORY history = JsonUtility.FromJson<DominoProto.SC_SUBS_QUERY_HISTORY>(msg.Parse<ClientProto.SC_CMD_GAME_MESSAGE>().body.privatedata);
            // The wait tips page is hidden as soon as the reply arrives, before any field is
            // written.
            UIManager.HidePage(UIManager.WaitTipsPage_PATH);
            mGameNumText.text = history.gameNum.ToString();
            int myChair = RenteZo<LobbyManager>.GetInstance().GetCharId();
            for (int i = 0; i < mHistoryPlayers.Length; i++)
            {
                // Views beyond the member count get an empty hisMemberInfo and are hidden, so
                // members fill the views in order. For example, 3 members and 4 views leave view 3
                // hidden.
                DominoProto.hisMemberInfo info = i < history.members.Length ? history.members[i] : new DominoProto.hisMemberInfo();
                mHistoryPlayers[i].gameObject.SetActive(i < history.members.Length);
                // The local player's seat uses the self variant. In both branches the dealer flag
                // comes from comparing the chair with history.dealer.
                if (info.iChairId == myChair)
                {
                    mHistoryPlayers[i].SetSelfPlayerPokerObjPanel(info, info.iChairId == history.dealer, true);
                }
                else
                {
                    mHistoryPlayers[i].SetPlayerPokerObjPanel(info, info.iChairId == history.dealer, true);
                }
            }
        }

        private void OnCloseButtonClick()
        {
            RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(DominoSoundId.DOMINO_CLOSE));
            UIManager.HidePage(UIManager.HISTORY_PAGE_PATH_G5);
        }
    }
}
