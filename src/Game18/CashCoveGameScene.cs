using ClientProto;
using UnityEngine;

namespace Game18
{
    /// <summary>
    /// Starts the Cash Cove table when its scene ("18") is loaded: the room form closes, the game's
    /// messages go to the root as its events (enGlobalEvents.GAME_MESSAGE_NOTIFY with a
    /// PrivateDataBase), and the root starts.
    /// </summary>
    public sealed class CashCoveGameScene : MonoBehaviour
    {
        private string mGameID;

        private void Start()
        {
            UIManager.HidePage(UIManager.GAME18_SETTING_PAGE_PATH);
            UIGame18Root.Instance.MyStart();
            mGameID = UIGame18Root.Instance.gameid;
            foreach (SUB_GAME sub in System.Enum.GetValues(typeof(SUB_GAME)))
            {
                NetManager.AddSubCmdHandler(mGameID, (int)sub, OnGameMessage);
            }
        }

        private void OnDestroy()
        {
            foreach (SUB_GAME sub in System.Enum.GetValues(typeof(SUB_GAME)))
            {
                NetManager.RemoveSubCmdHandler(mGameID, (int)sub, OnGameMessage);
            }
        }

        private void OnGameMessage(NetPkgMsg msg)
        {
            SC_CMD_GAME_MESSAGE message = msg.Parse<SC_CMD_GAME_MESSAGE>();
            PrivateDataBase data = PrivateDataBase.Parse(message.subcmd, message.body.privatedata);
            RenteZo<GlobalEventNotify>.GetInstance().FireEvent((int)enGlobalEvents.GAME_MESSAGE_NOTIFY, data);
        }
    }
}
