/*
 * Shows the rules announcement fetched from the server and decides when the player may dismiss it.
 * OnSet registers RequestCallBack for the rules-news reply, hides both buttons, starts a
 * five-second timer and sends the request. A successful rules reply fills the text and shows the
 * yes button, and a failed reply shows the close button at once. If neither has happened, Update
 * shows the close button when the timer runs out. The yes button closes the page and moves on to
 * the game, while the close button only hides the page.
 */
using UnityEngine;
using UnityEngine.UI;


public class UIAnnouncementPage : MonoBehaviour
{
    #region UI
    [SerializeField]
    private Button mCloseButton;
    [SerializeField]
    private Button mYesButton;

    [SerializeField]
    private Text mContentText;

    #endregion

    /// <summary>
    /// A value of -1 means no timer is running; a positive value is the Time.time after which the
    /// close button appears.
    /// </summary>
    private float showCloseButtonTime = -1;

    public void OnSet(string a)
    {
        // The handler is registered before the request is sent so the reply can reach
        // RequestCallBack, and OnDestroy removes it.
        NetManager.AddCmdHandler(ServerCmd.CMD_QUERY_RULES_NEWS, RequestCallBack);

        mCloseButton.gameObject.SetActive(false);
        mYesButton.gameObject.SetActive(false);

        // For example, OnSet at Time.time 12 sets 17, so Update shows the close button after 17
        // unless the yes button is already showing.
        showCloseButtonTime = Time.time + 5f;
        requestAnnouncement();
    }

    private void Update()
    {
        if (showCloseButtonTime > 0) {
            // While the yes button is visible the timer is not cleared, so the close button stays
            // hidden for as long as the announcement can be confirmed.
            if(!mYesButton.gameObject.activeSelf) {
                if(Time.time > showCloseButtonTime) {
                    mCloseButton.gameObject.SetActive(true);
                    showCloseButtonTime = -1;
                }
            }

        }
    }

    #region 生命周期
    private void OnDestroy()
    {
        NetManager.RemoveCmdHandler(ServerCmd.CMD_QUERY_RULES_NEWS, RequestCallBack);

        // Unity calls OnDisable before OnDestroy, so the listeners are removed while these
        // references are still set.
        mYesButton = null;
        mCloseButton = null;

        mContentText = null;
    }

    private void OnEnable()
    {
        mYesButton.onClick.AddListener(OnClickCloseYesButton);
        mCloseButton.onClick.AddListener(OnClickCloseButton);
    }

    private void OnDisable()
    {
        mYesButton.onClick.RemoveListener(OnClickCloseYesButton);
        mCloseButton.onClick.RemoveListener(OnClickCloseButton);
    }

    #endregion
    
    /// <summary>
    /// 请求公告
    /// </summary>
    public void requestAnnouncement()
    {

        UIManager.HidePage(UIManager.WaitTipsPage_PATH);

        ClientProto.CS_CMD_RULES_NEWS announcementRequest = new ClientProto.CS_CMD_RULES_NEWS();
        announcementRequest.cmd = 66;

        //添加实体元素
        announcementRequest.body = new ClientProto.CS_CMD_RULES_NEWS_body();
        announcementRequest.body.isRules = true;



        // The request is serialised with Unity's JsonUtility and sent as a JSON string.
        string json = JsonUtility.ToJson(announcementRequest);
        NetManager.Send(json, false);
    }


    void Start () {
	}

    public void RequestCallBack(NetPkgMsg sc)
    {
        UIManager.HidePage(UIManager.WaitTipsPage_PATH);

        if (sc != null)
        {
            ClientProto.SC_CMD_RULES_NEWS ret = sc.Parse<ClientProto.SC_CMD_RULES_NEWS>();
            // A true result with isRules false changes nothing here, so the Update timer still
            // shows the close button.
            if (ret.body.result)
            {
                if (ret.body.isRules)
                {
                    mContentText.text = ret.body.content;
                    mYesButton.gameObject.SetActive(true);
                }
            } else
            {
                mCloseButton.gameObject.SetActive(true);
            }

        }
    }

    //关闭公告
    private void OnClickCloseYesButton()
    {
        Debug.Log("关闭公告");
        SoundManager.Instance.Play_SE(CommonSound.CLOSE);
        UIManager.HidePage(UIManager.AnnouncementPage_PATH);

        // The wait-tips page is hidden too, and a non-null room list sends the player into the
        // game state instead of the default game view.
        UIManager.HidePage(UIManager.WaitTipsPage_PATH);
        //判断进入大厅还是游戏界面
        //对重新登录和断网进行处理
        if (LobbyManager.Instance.GetRoomList() != null)
        {
            StateManager.ChangeState("CStateGame", false);
        }
        else
        {
            LoginManager.Instance.GotoGameViewAtDefaultState();
        }
    }

    private void OnClickCloseButton()
    {
        Debug.Log("关闭公告");
        SoundManager.Instance.Play_SE(CommonSound.CLOSE);
        UIManager.HidePage(UIManager.AnnouncementPage_PATH);
    }

}
