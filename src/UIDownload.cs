/*
 * Drives a loading screen that shows the same progress on a horizontal and a vertical set of bars
 * and percentage labels. Start records the bars' original sizes, then either runs the
 * cached-resource check or initialises GameRes and starts the download coroutine. Each successful
 * bundle load advances CurGameIndex, and per-item progress passed to SetDownloadProgress is mapped
 * into that item's slice of the overall bar. Once the index passes GameCount, the bar is filled
 * and the game switches to the login state. Failures go to CheckCurResult or, through the message
 * box, to a retry or quit, and RestartApp hands a downloaded APK to the Android installer.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.IO;

internal sealed partial class UIDownload : MonoBehaviour
{
    [Header("Horizontal")]
    [SerializeField]
    private Image mDownloadImage;
    [SerializeField]
    private Text mDownloadText;
    [SerializeField]
    private Text mDownloadingInfoText;

    [Space(10)]
    [Header("Vertical")]
    [SerializeField]
    private Image mDownloadImageV;
    [SerializeField]
    private Text mDownloadTextV;
    [SerializeField]
    private Text mDownloadingInfoTextV;

    /// <summary>
    /// One-based index of the item currently loading; it is compared against GameCount to detect
    /// the end and to place progress in its slice of the bar.
    /// </summary>
    private int CurGameIndex = 0;
    private bool IsLoading = false;

    /// <summary>
    /// Set on the first load-finished callback, whether that load succeeded or failed.
    /// </summary>
    private bool IsOneLoad = false;

    private MobileDownloader DownloadProgress = null;

    private List<string> s_gameNameFormZipLst;

    private int GameCount = 2;

    /// <summary>
    /// Final step after every item has loaded: it waits briefly, shows 100%, resets the Boot
    /// instance's data, then waits again so the full bar stays visible before switching to the
    /// login state.
    /// </summary>
    IEnumerator StartCheckGameResource()
    {
        Debug.Log("进入结束处理");
        yield return new WaitForSeconds(0.1f);
        //进度条百分之百
        UpdateProgress(1f);

        IsLoading = false;

        RenteZo<Boot>.GetInstance().ResetData();

        yield return new WaitForSeconds(0.5f);
        StateManager.ChangeState("CStateLogin", false);
    }



    //下载进度   
    internal void SetDownloadProgress(float progress)
    {
        if (Time.frameCount % 30 == 0)
        {
            Debug.Log("process is " + progress);
        }
        // Scales the item's 0..1 progress into its share of the whole bar; because of operator
        // precedence the offset is (CurGameIndex - 1) / GameCount. With GameCount 2, CurGameIndex
        // 2 and progress 0.5, the result is 0.5 * 0.5 + 1 / 2 = 0.75.
        progress = progress * (1 * 1.0f / GameCount) + (CurGameIndex - 1 * 1f) / GameCount;
        if (Time.frameCount % 30 == 0)
        {
            Debug.Log("process with calc is " + progress + " " + GameCount + " " + CurGameIndex);
        }
        UpdateProgress(progress);
    }




	//重启 
	void RestartApp()
    {
        // The APK is expected at this fixed path under persistentDataPath; the intent below hands
        // it to the system for installation.
        string apkFile = Application.persistentDataPath + "/newVersion.apk"; // 采用在线更新
        try
        {
            AndroidJavaClass up = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject currentActivity = up.GetStatic<AndroidJavaObject>("currentActivity");
            AndroidJavaObject context = currentActivity.Call<AndroidJavaObject>("getApplicationContext");
            string packageName = context.Call<string>("getPackageName");
            string authName = packageName + ".fileprovider";
            AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
            string actionView = intentClass.GetStatic<string>("ACTION_VIEW");

            AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent", actionView);
            int intentFlagActivityNewTask = intentClass.GetStatic<int>("FLAG_ACTIVITY_NEW_TASK");
            int intentFlagGrantReadUriPermission = intentClass.GetStatic<int>("FLAG_GRANT_READ_URI_PERMISSION");
            AndroidJavaObject fileObj = new AndroidJavaObject("java.io.File", apkFile);
            AndroidJavaObject uri = null;
            AndroidJavaClass version = new AndroidJavaClass("android.os.Build$VERSION");
            int sdkInt = version.GetStatic<int>("SDK_INT");
            Debug.Log("sdk value is " + sdkInt);

            if (sdkInt >= 24)
            {
                // 大于或者等于24的时候运行到这里
                AndroidJavaClass jc2 = new AndroidJavaClass("android.support.v4.content.FileProvider");
                
                uri = jc2.CallStatic<AndroidJavaObject>("getUriForFile", context, authName, fileObj);
                intentObject.Call<AndroidJavaObject>("setDataAndType", uri, "application/vnd.android.package-archive");
                intentObject.Call<AndroidJavaObject>("addFlags", intentFlagActivityNewTask);
                intentObject.Call<AndroidJavaObject>("addFlags", intentFlagGrantReadUriPermission);
                Debug.Log("运行的大于24");
            }
            else
            {
                // 小于24的时候运行到这里
                AndroidJavaClass jc2 = new AndroidJavaClass("android.net.Uri");
                uri = jc2.CallStatic<AndroidJavaObject>("fromFile", fileObj);
                intentObject.Call<AndroidJavaObject>("setDataAndType", uri, "application/vnd.android.package-archive");
                intentObject.Call<AndroidJavaObject>("addFlags", intentFlagActivityNewTask);
                // On older versions the intent names the package installer activity directly and
                // passes a plain file URI.
                intentObject.Call<AndroidJavaObject>("setClassName", "com.android.packageinstaller", "com.android.packageinstaller.PackageInstallerActivity");
                intentObject.Call<AndroidJavaObject>("setDataAndType", uri, "application/vnd.android.package-archive");
                Debug.Log("运行的小于24");
            }
            context.Call("startActivity", intentObject);
            // The app quits right after handing off to the installer, so nothing after this runs
            // in the current session.
            UnityEngine.Application.Quit();
        }
        catch (Exception e)
        {
            // Any failure in the Java calls ends up here; the message box shows the exception
            // text, and its OK callback also quits the app.
            GameObject oMsgBox = UIManager.ShowPage(UIManager.MessageBoxPagePath, false);
            if (oMsgBox)
            {
                UIMessageBoxPage msgBoxPage = oMsgBox.GetComponent<UIMessageBoxPage>();
                msgBoxPage.SetMsgBox(enMessageBoxType.enMessageBoxType_OK, "DOWNLOAD ERROR", e.Message,
                    new enMessageBoxCallBack((type) =>
                    {
                        UnityEngine.Application.Quit();
                    }));
            }
        }

    }

    //setTextProgress
    void UpdateProgress(float progress)
    {
        //下载进度条
        if (mDownloadImage != null)
        {
            if (mDownloadImage.type == Image.Type.Filled)
            {

                mDownloadImage.fillAmount = progress;
            }
            else
            {
                // Non-filled images show progress by width: the width captured in Start is scaled
                // and the height is kept, so a 400-wide bar at 0.25 becomes 100 wide.
                mDownloadImage.rectTransform.sizeDelta = new Vector2(_progressSizeDeltaSRT.x * progress, _progressSizeDeltaSRT.y);
            }
        }

        //下载进度条Vertical
        if (mDownloadImageV != null)
        {
            if (mDownloadImageV.type == Image.Type.Filled)
            {

                mDownloadImageV.fillAmount = progress;
            }
            else
            {
                mDownloadImageV.rectTransform.sizeDelta = new Vector2(_progressSizeDeltaSRTV.x * progress, _progressSizeDeltaSRTV.y);
            }
        }

        //下载进度 text
        if (mDownloadText != null)
        {
            // The percentage is truncated, not rounded, so 0.756 shows as "75%".
            mDownloadText.text = (int)(progress * 100f) + "%";
        }

        //下载进度 text
        if (mDownloadTextV != null)
        {
            mDownloadTextV.text = (int)(progress * 100f) + "%";
        }

    }

    //下载失败弹出框回调
    void OnDownloadFailMsgBoxClick(enMessageBoxCallBackEvent type)
    {
        UIManager.HidePage(UIManager.MessageBoxPagePath);
        switch (type)
        {
            case enMessageBoxCallBackEvent.OK:
                // OK retries by running the resource check again; Cancel exits the app.
                StartCoroutine(CheckGameResource());
                break;
            case enMessageBoxCallBackEvent.CANCEL:
                Application.Quit();
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// 包初始化完毕
    /// </summary>
    /// <param name="isSuccess"></param>
    internal void OnAssetBundleInitFinish(bool isSuccess,string errorMsg)
    {
        Debug.Log("game load finish : "+isSuccess);
        IsOneLoad = true;
        if (isSuccess)
        {
            // A success moves on to the next item; once the index passes GameCount, every item has
            // loaded and the final sequence starts.
            CurGameIndex++;
            Debug.Log("CurGameIndex is "+CurGameIndex);
            if (CurGameIndex > GameCount)
            {
                DownloadProgress = null;
                StartCoroutine(StartCheckGameResource());                
            }
            else
            {
                if (DownloadProgress != null)
                {
                    // For items that are not the last, the downloader's MProcess is set to 1
                    // instead.
                    DownloadProgress.MProcess = 1;
                }               
            }               

        }
        else
        {
            Debug.Log("OnAssetBundleInitFinish Failed : " + errorMsg);
            // A failed load is handed to CheckCurResult, and the index is not advanced.
            CheckCurResult();

        }
    }

    /// <summary>
    /// Original bar sizes recorded in Start; they stay zero when the matching image is not
    /// assigned, and UpdateProgress only reads each one when its image is set.
    /// </summary>
    Vector2 _progressSizeDeltaSRT = Vector2.zero;
    Vector2 _progressSizeDeltaSRTV = Vector2.zero;

    private void Start()
    {
        if (mDownloadImage != null)
        {
            _progressSizeDeltaSRT = mDownloadImage.rectTransform.sizeDelta;
        }
        if (mDownloadImageV != null)
        {
            _progressSizeDeltaSRTV = mDownloadImageV.rectTransform.sizeDelta;
        }
        Debug.Log("down load page ");
        UpdateProgress(0);
        // When the cache is ready, only the resource check runs; otherwise the index starts at 1
        // and the count at 0 before GameRes is initialised and the download coroutine begins.
        if(RenteZo<LoginManager>.GetInstance().CheckResCacheReady() == true)
        {
            StartCoroutine(CheckGameResource());
        }
        else
        {
            CurGameIndex = 1;
            GameCount = 0;
            GameRes.Init();
            IEnumerator enumerator = GameResourceDownLoads();
            StartCoroutine(enumerator);
        }
    }
    private void OnDestroy()
    {
        // Drops the UI references so later progress updates from pending callbacks skip the
        // null-checked widgets.
        mDownloadImage = null;
        mDownloadImageV = null;

        mDownloadText = null;
        mDownloadTextV = null;
    }
}
