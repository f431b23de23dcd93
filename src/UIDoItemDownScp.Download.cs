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

    private bool mki()
    {
        return sDownloading.Contains(m_EnGameName);
    }

    /// <summary>
    /// The answer to the download prompt: OK starts the download, unless it runs already.
    /// </summary>
    private void mkj(enMessageBoxCallBackEvent result)
    {
        if (result != enMessageBoxCallBackEvent.OK || mki())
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
            blen(www.progress);
            yield return null;
        }
        sDownloading.Remove(m_EnGameName);
        _bIsDownloadInitiator = false;
        if (!string.IsNullOrEmpty(www.error))
        {
            Debug.LogError("download " + base.gameObject.name + ": " + www.error);
            mkd(UIDoItemDownScp.a.NeedDownload);
            yield break;
        }
        RenteZo<GameManager>.GetInstance().AddDownloadedGame(base.gameObject.name, www.bytes);
        blen(1f);
        mkc();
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
        mkd(UIDoItemDownScp.a.StartDownload);
    }
}
