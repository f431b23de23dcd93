using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

internal sealed partial class UIDownload
{
    /// <summary>
    /// The packages are in the cache: each one is reported ready in turn, and the last one starts
    /// the end handling.
    /// </summary>
    private IEnumerator CheckGameResource()
    {
        IsLoading = true;
        while (CurGameIndex <= GameCount)
        {
            yield return null;
            SetDownloadProgress(1f);
            OnAssetBundleInitFinish(true, string.Empty);
        }
    }

    /// <summary>
    /// Fetches the package of each game the app carries from the config's asset bundle address
    /// into the app's data folder, one after the other; a failed fetch stops and is reported.
    /// </summary>
    private IEnumerator GameResourceDownLoads()
    {
        IsLoading = true;
        s_gameNameFormZipLst = new List<string>(RenteZo<GameManager>.GetInstance().HaveGames);
        GameCount = s_gameNameFormZipLst.Count;
        string baseUrl = RenteZo<GameManager>.GetInstance().ConfigData.assetbundle_url;
        while (CurGameIndex <= GameCount)
        {
            string gameName = s_gameNameFormZipLst[CurGameIndex - 1];
            DownloadProgress = new MobileDownloader();
            WWW www = new WWW(baseUrl + "/" + gameName);
            while (!www.isDone)
            {
                SetDownloadProgress(www.progress);
                yield return null;
            }
            if (www.error != null)
            {
                OnAssetBundleInitFinish(false, www.error);
                yield break;
            }
            File.WriteAllBytes(Path.Combine(Application.persistentDataPath, gameName), www.bytes);
            OnAssetBundleInitFinish(true, string.Empty);
        }
    }

    /// <summary>
    /// A package failed: the player may try the check again or quit.
    /// </summary>
    private void CheckCurResult()
    {
        IsLoading = false;
        GameObject oMsgBox = UIManager.ShowPage(UIManager.MessageBoxPagePath, false);
        if (oMsgBox != null)
        {
            UIMessageBoxPage msgBoxPage = oMsgBox.GetComponent<UIMessageBoxPage>();
            msgBoxPage.SetMsgBox(enMessageBoxType.enMessageBoxType_OKCANCEL, "DOWNLOAD ERROR", "DOWNLOAD ERROR", OnDownloadFailMsgBoxClick);
        }
    }
}
