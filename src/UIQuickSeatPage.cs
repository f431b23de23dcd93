/*
 * Runs a quick-seat page where the player picks a table type, a player count and a speed from
 * three rows of tab buttons, then asks the lobby to seat them. OpenQuickSeatPage wires the buttons
 * and the SC_QUICKSEAT_INFO event. It then either requests the quick-seat config for the game or,
 * if one for the same game is already held, filters at once. RefreshGame reads that config to show
 * only the player-count and speed tabs offered for the chosen table type, moving the static
 * selections to the lowest offered option when needed. The search button is locked for one second
 * after each request.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class UIQuickSeatPage : MonoBehaviour
{
    [SerializeField]
    private Button mSearchBtn;
    [SerializeField]
    private Button[] mTableLimitTapBar;
    [SerializeField]
    private Button[] mPlayerLimitTapBar;
    [SerializeField]
    private Button[] mSpeedLimitTapBar;
    [SerializeField]
    private Button mCloseButton;
    /// <summary>
    /// Text colours for the selected (black) and unselected (white) tab.
    /// </summary>
    private Color mTextChooseBlack = new Color(0, 0, 0, 1);
    private Color mTextUnChooseWhite = new Color(1, 1, 1, 1);
    /// <summary>
    /// Selections are static, so they outlive this instance and are restored on the next open.
    /// Table and player indices are offset by 2 from roomType and maxPlayer; the speed index is 0
    /// for normal and 1 for isFast.
    /// </summary>
    public static int sTableLimitIndex = 0;
    public static int sPlayerLimitIndex = 0;
    public static int sSpeedLimitIndex = 0;
    private string mGameId = string.Empty;
    /// <summary>
    /// -1 means no pending unlock; a positive value is the realtime at which the search button is
    /// enabled again.
    /// </summary>
    private float mNextShowSearchButtonTime = -1f;
    private void Start()
    {
    }

    private void OnEnable()
    {
    }

    private void Update()
    {
        // realtimeSinceStartup is not scaled by Time.timeScale, so the one-second lock still runs
        // out while the game is paused.
        if (mNextShowSearchButtonTime > 0 && Time.realtimeSinceStartup > mNextShowSearchButtonTime)
        {
            mNextShowSearchButtonTime = -1;
            mSearchBtn.enabled = true;
        }
    }
    //打开界面
    public void OpenQuickSeatPage(string gameId) 
    {
        mGameId = gameId;
        RenteZo<GlobalEventNotify>.GetInstance().AddListener((int)GlobalEventType.SC_QUICKSEAT_INFO, OnQuickSeatInfo);
        for (int i = 0; i < mTableLimitTapBar.Length; i++)
        {
            // Copying into locals inside the loop gives each lambda its own button rather than a
            // shared loop variable.
            var index = i;
            var tableLimit = mTableLimitTapBar[index];
            // The selected value is the button's GameObject name parsed as an int. int.Parse
            // throws if the name is not a number, and the value is compared with array positions,
            // so names must match positions.
            mTableLimitTapBar[index].onClick.AddListener(() => OnTableLimitClick(int.Parse(tableLimit.gameObject.name)));
        }

        for (int i = 0; i < mPlayerLimitTapBar.Length; i++)
        {
            var index = i;
            var playerLimit = mPlayerLimitTapBar[index];
            mPlayerLimitTapBar[index].onClick.AddListener(() => OnPlayerLimitClick(int.Parse(playerLimit.gameObject.name)));
        }

        for (int i = 0; i < mSpeedLimitTapBar.Length; i++)
        {
            var index = i;
            var speedLimit = mSpeedLimitTapBar[index];
            mSpeedLimitTapBar[index].onClick.AddListener(() => OnSpeedLimitClick(int.Parse(speedLimit.gameObject.name)));
        }
        mSearchBtn.onClick.AddListener(OnQuickSeatBtnClick);
        mCloseButton.onClick.AddListener(OnCloseQuickSeatPage);
        Debug.LogError("OpenQuickSeatPage");

        // Highlight the stored static selections before any config arrives.
        RefreshTableLimit();
        RefreshPlayerLimit();
        RefreshSpeedLimit();

        // With no config, or one loaded for another game, a fresh one is requested;
        // OnQuickSeatInfo later calls RefreshGame when SC_QUICKSEAT_INFO fires.
        if (RenteZo<LobbyManager>.GetInstance().GetQuickSeatConfig() == null || RenteZo<LobbyManager>.GetInstance().getQuickSeatGameId().CompareTo(gameId) != 0)
        {
            RenteZo<LobbyManager>.GetInstance().getDataFromGameServer(gameId);
            RenteZo<LobbyManager>.GetInstance().GetQuickSeatGameTableLimit(mGameId);
        }else
        { 
            RefreshGame();
        }
    }
    //桌型
    private void OnTableLimitClick(int value) 
    {
        Debug.LogError("onClick:" + value);
        RenteZo<SoundManager>.GetInstance().Play_SE(CommonSound.CLICK);
        sTableLimitIndex = value;
        RefreshTableLimit();
        // A new table type changes which player counts and speeds exist, so the filter runs again.
        RefreshGame();
    }
    private void RefreshTableLimitBar(Button value, bool isOn) 
    {
        // All three rows share this routine: the "Image" child acts as the check mark and the
        // "Text" child changes colour. A missing child is skipped.
        var checkTrans = value.transform.Find("Image");
        if (checkTrans != null)
        {
            if (isOn)
            {
                checkTrans.gameObject.SetActive(true);
            }
            else
            {
                checkTrans.gameObject.SetActive(false);
            }
        }

        var textTrans = value.transform.Find("Text");
        if (textTrans != null)
        {
            if (isOn)
            {
                textTrans.GetComponent<Text>().color = mTextChooseBlack;
            }
            else
            {
                textTrans.GetComponent<Text>().color = mTextUnChooseWhite;
            }
        }
    }
 
    /// <summary>
    /// 数据更新需要刷新界面
    /// </summary>
    void OnQuickSeatInfo(int iEvtType, object src) 
    {
        ClientProto.SC_CMD_QUICKSEAT_INFO_body info = RenteZo<LobbyManager>.GetInstance().GetQuickSeatConfig();
        if (info != null)
        {
            RefreshGame();
        }
    }
    private void OnDestroy()
    {
        // GetInstanceWithoutCreate is checked first, so RemoveListener runs only when the notifier
        // already exists.
        if (GlobalEventNotify.GetInstanceWithoutCreate() != null)
        {
            GlobalEventNotify.GetInstance().RemoveListener((int)GlobalEventType.SC_QUICKSEAT_INFO, OnQuickSeatInfo);
        }
    }
    void OnPlayerLimitClick(int value) 
    {
        Debug.LogError("onClick:"+value);
        RenteZo<SoundManager>.GetInstance().Play_SE(CommonSound.CLICK);
        sPlayerLimitIndex = value;
        RefreshPlayerLimit();
        RefreshGame();
    }
    void OnSpeedLimitClick(int value) 
    {
        Debug.LogError("onClick:"+value);
        RenteZo<SoundManager>.GetInstance().Play_SE(CommonSound.CLICK);
        sSpeedLimitIndex = value;
        // Speed does not limit other choices, so no RefreshGame is needed here.
        RefreshSpeedLimit();
    }
    private void RefreshPlayerLimit() 
    {
        Debug.LogError("UIQuickSeatPage.sPlayerLimitIndex" + sPlayerLimitIndex);
        for (int i = 0; i < mPlayerLimitTapBar.Length; i++)
        {
            RefreshTableLimitBar(mPlayerLimitTapBar[i], i == sPlayerLimitIndex);
        }
    }
    private void RefreshTableLimit() 
    {
        for (int i = 0; i < mTableLimitTapBar.Length; i++)
        {
            RefreshTableLimitBar(mTableLimitTapBar[i], i == sTableLimitIndex);
        }
    }
    private void RefreshSpeedLimit() 
    {
        for (int i = 0; i < mSpeedLimitTapBar.Length; i++)
        {
            RefreshTableLimitBar(mSpeedLimitTapBar[i], i == sSpeedLimitIndex);
        }
    }
    void OnQuickSeatBtnClick() 
    {
        mSearchBtn.enabled = false;
        // Update re-enables the button one second from now.
        mNextShowSearchButtonTime = Time.realtimeSinceStartup + 1;
        RenteZo<SoundManager>.GetInstance().Play_SE(CommonSound.CLICK);
        //服务器处理结果至少需要1秒钟
        RenteZo<LobbyManager>.GetInstance().TryQuickSeat(mGameId, sTableLimitIndex+2, sPlayerLimitIndex+2, sSpeedLimitIndex);
    }
    void OnCloseQuickSeatPage() 
    {
        RenteZo<SoundManager>.GetInstance().Play_SE(CommonSound.CLOSE);
        UIManager.HidePage(UIManager.QuickSeatPage_PATH);
        
    }
    private void OnDisable()
    {
    }
    /// <summary>
    /// 刷新
    /// </summary>
    void RefreshGame()
    {
        ClientProto.SC_CMD_QUICKSEAT_INFO_body info = RenteZo<LobbyManager>.GetInstance().GetQuickSeatConfig();
        if (info != null)
        {
            //流程是这样的，每个玩家人数为一组，如果配置中有，则设置按钮，如果没有则删除按钮
            bool bFindPlayer = false;
            // 10000 is a sentinel; if it stays above 100, nothing matched and the selection falls
            // back to 0.
            int min = 10000;
            // Hide every player and speed tab, then re-show only those the config offers.
            for (int index = 0; index < mPlayerLimitTapBar.Length; index++)
            {
                mPlayerLimitTapBar[index].gameObject.SetActive(false);
            }
            for (int index = 0; index < mSpeedLimitTapBar.Length; index++)
            {
                mSpeedLimitTapBar[index].gameObject.SetActive(false);
            }
            for (int i=0; i< info.openThings.Length;i ++)
            {
                // Only maxPlayer 2 to 9 passes, so maxPlayer-2 indexes buttons 0 to 7 of
                // mPlayerLimitTapBar.
                if (sTableLimitIndex + 2 == info.openThings[i].roomType && info.openThings[i].maxPlayer < 10 && info.openThings[i].maxPlayer > 1)
                {
                    if (info.openThings[i].maxPlayer-2 == sPlayerLimitIndex)
                    {
                        bFindPlayer = true;
                    }
                    if (min > info.openThings[i].maxPlayer-2)
                    {
                        min = info.openThings[i].maxPlayer - 2;
                    }
                    if (!mPlayerLimitTapBar[info.openThings[i].maxPlayer - 2].gameObject.activeSelf)
                    {
                        mPlayerLimitTapBar[info.openThings[i].maxPlayer - 2].gameObject.SetActive(true);
                    }
                }
            }
            Debug.LogError("player:" + sPlayerLimitIndex + ":"  + bFindPlayer + ":"+min);
            // Example: roomType 2 offers 6 and 9 players while 4 players (index 2) is selected. No
            // match is found and min is 4, so the selection moves to 6 players.
            if (!bFindPlayer)
            {
                if (min > 100)
                {
                    sPlayerLimitIndex = 0;
                }
                else 
                {
                    sPlayerLimitIndex = min;
                }
            }
            bool bFindSpeed = false;
            int minS = 10000;
            for (int i = 0; i < info.openThings.Length; i++)
            {
                // This pass uses the player index as corrected above, so the speed tabs shown
                // belong to the final player count.
                if (sTableLimitIndex + 2 == info.openThings[i].roomType && sPlayerLimitIndex+2 == info.openThings[i].maxPlayer)
                {
                    // Maps isFast onto the speed tab index, so mSpeedLimitTapBar needs at least
                    // two buttons.
                    int speed = info.openThings[i].isFast ? 1 : 0;
                    if (sSpeedLimitIndex == speed)
                    {
                        bFindSpeed = true;
                    }
                    if (minS > speed)
                    {
                        minS = speed;
                    }
                    if (!mSpeedLimitTapBar[speed].gameObject.activeSelf)
                    {
                        mSpeedLimitTapBar[speed].gameObject.SetActive(true);
                    }
                }
            }
            // When both speeds exist and the current one is missing, minS chooses normal (0) over
            // fast.
            if (!bFindSpeed)
            {
                if (minS > 100)
                {
                    sSpeedLimitIndex = 0;
                }
                else 
                {
                    sSpeedLimitIndex = minS;
                }
            }

            // The indices may have changed above, so the highlights are repainted.
            RefreshPlayerLimit();
            RefreshSpeedLimit();
        }
    }
}
