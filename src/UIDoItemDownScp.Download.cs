using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The download of a slot game's package: from the config's assetbundle_url, /the game's id (the
/// item's name); the item shows its progress and, once the package is kept, the game as installed.
/// </summary>
internal sealed partial class UIDoItemDownScp
{
    /// <summary>
    /// The games whose download runs, shared by every item of the same game.
    /// </summary>
    private static readonly HashSet<GameDefine.GameEnum> sDownloading = new HashSet<GameDefine.GameEnum>();

    private bool IsDownloading()
    {
        return sDownloading.Contains(m_EnGameName);
    }

    /// <summary>
    /// The answer to the download prompt: OK starts the download, unless it runs already.
    /// </summary>
    private void OnDownloadPromptAnswer(enMessageBoxCallBackEvent result)
    {
        if (result != enMessageBoxCallBackEvent.OK || IsDownloading())
        {
            return;
        }
        sDownloading.Add(m_EnGameName);
        _bIsDownloadInitiator = true;
        StartCoroutine(Download());
    }

    private IEnumerator Download()
    {
        WWW www = new WWW(RenteZo<GameManager>.GetInstance().ConfigData.assetbundle_url + "/" + base.gameObject.name);
        while (!www.isDone)
        {
            OnDownloadProgress(www.progress);
            yield return null;
        }
        sDownloading.Remove(m_EnGameName);
        _bIsDownloadInitiator = false;
        if (!string.IsNullOrEmpty(www.error))
        {
            Debug.LogError("download " + base.gameObject.name + ": " + www.error);
            ApplyStatus(ItemStatus.NeedDownload);
            yield break;
        }
        RenteZo<GameManager>.GetInstance().AddDownloadedGame(base.gameObject.name, www.bytes);
        OnDownloadProgress(1f);
        MarkDownloaded();
        if (_tryDownloadCallback != null)
        {
            _tryDownloadCallback();
            _tryDownloadCallback = null;
        }
    }

    /// <summary>
    /// Another item of a game whose download started shows it as downloading too.
    /// </summary>
    internal void ChangePageFlag()
    {
        ApplyStatus(ItemStatus.StartDownload);
    }
}
