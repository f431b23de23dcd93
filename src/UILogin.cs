/*
 * Starts the login screen. It hands the lobby and game music clips to LoginManager and plays the
 * login music when the stored setting is 0. It then reads the first IP entry from the config,
 * labels the screen and starts a connection.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UILogin : MonoBehaviour
{
    #region UI
    [SerializeField]
    private Text showTestWord;
    #endregion

    //大厅背景音乐
    [SerializeField]
    private AudioClip mLobbyBGMClip = null;
    //游戏背景音乐
    [SerializeField]
    private AudioClip mGameBGMClip = null;

    // Use this for initialization
    void Start()
    {

        //加载音频数据
        LoginManager.Instance.SetBackMusic(mLobbyBGMClip, mGameBGMClip);


        // A missing key returns the default 0, so music plays on first launch.
        int musicOpen = PlayerPrefs.GetInt(GameDefine.BGM_SETTING_KEY, 0);
        if(musicOpen == 0)
        {
            SoundManager.Instance.Play_BGM(CommonSound.BGM_LOGIN, false);
        }

        //初始化IP地址
        InitIPAddress();
    }

    //初始化IP
    private void InitIPAddress()
    {
        JosnConfigData jsonData = GameManager.Instance.ConfigData;

        if (jsonData == null)
        {
            return;
        }

        List<IPData> ipList = jsonData.ip_data;

        // Only the first entry is used; a null config or an empty or null list leaves the label
        // unchanged and starts no connection.
        if (ipList != null && ipList.Count > 0)
        {

            IPData ipData = ipList[0];

            //如果不是测试IP，标示为测试
            if (ipData.ip != null && ipData.ip != string.Empty)
            {
                showTestWord.text = "Test Mode";
            }
            else
            {
                showTestWord.text = string.Empty;
            }

            UIManager.HidePage(UIManager.WaitTipsPage_PATH);



            //请求服务器IP地址
            if(ipData.ip == null || ipData.ip == string.Empty)
            {
                NetManager.StartConnect(ipData.ip, ipData.port);
            } else
            {
                //主动发次连接
                Boot.Instance.OnConnect(ipData.ip, ipData.port);
            }

        }
    }
}
