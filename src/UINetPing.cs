/*
 * Shows network quality as an icon. OnEnable takes the first configured IP, creates a Unity Ping
 * to it and starts a coroutine. Every mCurFlashingRate seconds the coroutine checks whether the
 * ping has finished. If it has, it stores the time in mCurPing, maps it to a sprite index and
 * starts a fresh ping to mCurIp.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UINetPing : MonoBehaviour
{
    [SerializeField] Sprite[] mSpriteArray;

    [SerializeField] Image mNetImage;

    Ping mPing;

    bool mIsPing = true;

    /// <summary>
    /// Seconds between checks of the running ping. A new ping can start no sooner than this.
    /// </summary>
    int mCurFlashingRate = 1;

    public int mCurPing = 0;

    public string mCurIp = string.Empty;

    /// <summary>
    /// Upper bounds in milliseconds for the icon bands. For example, 150 ms is above 110 and within
    /// 220, so GetPicIndex returns 3.
    /// </summary>
    int mLevel1 = 110;
    int mLevel2 = 220;
    int mLevel3 = 330;
    int mLevel4 = 460;

    /// <summary>
    /// 定时刷新Ping
    /// </summary>
    System.Collections.IEnumerator Ping()
    {
        // Each pass reads a finished ping and then starts a new one, so the shown value follows
        // later results.
        while (mIsPing)
        {
            if (mPing.isDone)
            {
                mCurPing = mPing.time;
                SetPingValue(mPing.time);
                // The finished ping is released before it is replaced, so each cycle keeps only
                // one live Ping.
                mPing.DestroyPing();
                mPing = new Ping(mCurIp);
            }
            yield return new WaitForSeconds(mCurFlashingRate);
        }
    }

    /// <summary>
    /// 设置Ping值
    /// </summary>
    public void SetPingValue(int pingValue)
    {
        int picIndex = GetPicIndex(pingValue);
        // GetPicIndex returns 1 to 4, so mSpriteArray needs at least five entries.
        mNetImage.sprite = mSpriteArray[picIndex];
    }

    void Update()
    {
    }

    void OnDestroy()
    {
        mSpriteArray = null;
        mNetImage = null;
    }

    void OnEnable()
    {
        JosnConfigData configData = GameManager.GetInstance().ConfigData;
        if (configData != null)
        {
            List<IPData> ipList = configData.ip_data;
            // With no config or an empty IP list, no ping runs and the icon stays as set in the
            // editor.
            if (ipList != null && ipList.Count > 0)
            {
                IPData ipData = ipList[0];
                mCurIp = ipData.ip;
                mPing = new Ping(ipData.ip);
                StartCoroutine(Ping());
            }
        }
    }

    int GetPicIndex(int ping)
    {
        // A lower ping gives a higher index, and anything above mLevel3 falls to 1.
        if (ping <= mLevel1)
        {
            return 4;
        }
        else if (ping <= mLevel2 && ping > mLevel1)
        {
            return 3;
        }
        else if (ping <= mLevel3 && ping > mLevel2)
        {
            return 2;
        }
        else
        {
            return 1;
        }
    }

    void OnDisable()
    {
    }
}
