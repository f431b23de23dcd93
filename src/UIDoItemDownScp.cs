/*
 * Drives the download overlay of one item. It works out which game the item stands for, asks the
 * GameManager singleton whether that game is installed or being fetched, and switches the overlay
 * roots, progress bar and default particle effect to match. Init or Reinit must run first, because
 * they set _enCurItemStatus, which DownFlag, NeedsDownload, TryDownload and PromptFlag read.
 * OnDownloadProgress or UpdateProgress move the item into StartDownload before drawing each value,
 * and MarkDownloaded or SetDownloaded end it as installed. Status switches either clear
 * UIDoItemDownPageScp's cache or push progress to it through TryRx.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

internal sealed partial class UIDoItemDownScp : MonoBehaviour
{
    [SerializeField]
    private GameDefine.GameEnum m_EnGameName;
    [SerializeField]
    private GameObject m_DownloadUIRootGo;
    [SerializeField]
    private GameObject m_DownloadNeedRootGo;
    [SerializeField]
    private GameObject m_DownLoadingRootGo;
    [SerializeField]
    private Image m_DownloadProgressImg;
    [SerializeField]
    private Text m_DownloadProgressText;
    [SerializeField]
    private ParticleSystem m_ItemDefaultPS;

    [SerializeField]
    private ItemStatus _enCurItemStatus = ItemStatus.NeedDownload;
    /// <summary>
    /// Set only when TryDownload or PromptFlag start a download from NeedDownload, and replaced on
    /// each such call.
    /// </summary>
    private Action _tryDownloadCallback;
    private bool _bIsDownloadInitiator;

    /// <summary>
    /// Picks the starting status; when the state checks both pass, the later one wins, so a
    /// download in progress takes precedence over installed. The result is always applied through
    /// ApplyStatus.
    /// </summary>
    internal void Init()
    {
        _enCurItemStatus = ItemStatus.NeedDownload;
        if (m_EnGameName == GameDefine.GameEnum.无)
        {
            // TryParse writes 0 to num when the name is not a number, so the 1019 preset only
            // survives a successful parse of 1019 itself.
            int num = 1019;
            int.TryParse(base.gameObject.name, out num);
            // The parsed number is kept only if it lies above the value of 无 and below 1019. For
            // example, a name of "1005" passes when 无 is below 1005, while "1019", "2000" or an
            // unparsable name that fails the lower bound all become End.
            if ((int)m_EnGameName < num && num < 1019)
            {
                m_EnGameName = (GameDefine.GameEnum)num;
            }
            else
            {
                m_EnGameName = GameDefine.GameEnum.End;
            }
        }
        // An End item logs an error and is shown as NeedDownload through ApplyStatus. It never reaches the
        // installed or in-progress checks.
        if (m_EnGameName == GameDefine.GameEnum.End)
        {
            if (m_DownloadUIRootGo != null)
            {
                m_DownloadUIRootGo.SetActive(false);
            }
            UIDoItemDownPageScp.DestroyCache();
            Debug.LogError("Init download item error. Item name is " + base.gameObject.name);
            ApplyStatus(_enCurItemStatus);
            return;
        }
        if (IsDownloaded())
        {
            _enCurItemStatus = ItemStatus.HavenDownload;
        }
        if (IsDownloading())
        {
            _enCurItemStatus = ItemStatus.StartDownload;
        }
        ApplyStatus(_enCurItemStatus);
    }

    /// <summary>
    /// Compares the GameObject's name with each entry by exact, case-sensitive match. An empty list
    /// gives false.
    /// </summary>
    private bool IsInDownloadedList()
    {
        List<string> list = RenteZo<GameManager>.GetInstance().GetDownloadedGames();
        foreach (string text in list)
        {
            if (text.Equals(base.gameObject.name))
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Like ApplyStatus but without the unconditional first step. The effect is played only for
    /// HavenDownload, and on that branch the child roots are left as they were, since their parent
    /// is hidden.
    /// </summary>
    private void ShowStatus(ItemStatus status)
    {
        if (status == ItemStatus.HavenDownload)
        {
            if (m_DownloadUIRootGo != null)
            {
                m_DownloadUIRootGo.SetActive(false);
            }
            UIDoItemDownPageScp.DestroyCache();
            if (m_ItemDefaultPS != null)
            {
                m_ItemDefaultPS.gameObject.SetActive(true);
                m_ItemDefaultPS.Play();
            }
        }
        else if (status == ItemStatus.NeedDownload)
        {
            if (m_DownloadUIRootGo != null)
            {
                m_DownloadUIRootGo.SetActive(true);
            }
            UIDoItemDownPageScp.DestroyCache();
            if (m_DownloadNeedRootGo != null)
            {
                m_DownloadNeedRootGo.SetActive(true);
            }
            if (m_DownLoadingRootGo != null)
            {
                m_DownLoadingRootGo.SetActive(false);
            }
            if (m_ItemDefaultPS != null)
            {
                m_ItemDefaultPS.gameObject.SetActive(false);
            }
        }
        else if (status == ItemStatus.StartDownload)
        {
            if (m_DownloadUIRootGo != null)
            {
                m_DownloadUIRootGo.SetActive(true);
            }
            if (m_DownloadNeedRootGo != null)
            {
                m_DownloadNeedRootGo.SetActive(false);
            }
            if (m_DownLoadingRootGo != null)
            {
                m_DownLoadingRootGo.SetActive(true);
            }
            ShowProgress(0f);
            if (m_ItemDefaultPS != null)
            {
                m_ItemDefaultPS.gameObject.SetActive(false);
            }
        }
        // The status is stored only after the visuals are switched, so code reached from ShowProgress
        // during StartDownload still sees the previous status.
        _enCurItemStatus = status;
    }

    /// <summary>
    /// Clamps first, so the fill and the text always stay between 0 and 100 percent. For example,
    /// 0.423 gives a fill of 0.423 and the text "43%" because CeilToInt rounds 42.3 up. An input of
    /// 1.2 becomes 1 and shows "100%".
    /// </summary>
    private void SetProgress(float progress)
    {
        progress = Mathf.Clamp01(progress);
        if (m_DownloadProgressImg != null)
        {
            m_DownloadProgressImg.fillAmount = progress;
        }
        if (m_DownloadProgressText != null)
        {
            m_DownloadProgressText.text = Mathf.CeilToInt(progress * 100f) + "%";
        }
        UIDoItemDownPageScp.TryRx(progress);
    }

    /// <summary>
    /// Same steps as SetProgress. Rounding up means any progress above zero, such as 0.001, already
    /// reads "1%", while 0 reads "0%".
    /// </summary>
    private void ShowProgress(float progress)
    {
        progress = Mathf.Clamp01(progress);
        if (m_DownloadProgressImg != null)
        {
            m_DownloadProgressImg.fillAmount = progress;
        }
        if (m_DownloadProgressText != null)
        {
            m_DownloadProgressText.text = Mathf.CeilToInt(progress * 100f) + "%";
        }
        UIDoItemDownPageScp.TryRx(progress);
    }

    /// <summary>
    /// Performs exactly the same steps as ShowStatus, including writing the status only after the
    /// visuals.
    /// </summary>
    private void SetStatus(ItemStatus status)
    {
        if (status == ItemStatus.HavenDownload)
        {
            if (m_DownloadUIRootGo != null)
            {
                m_DownloadUIRootGo.SetActive(false);
            }
            UIDoItemDownPageScp.DestroyCache();
            if (m_ItemDefaultPS != null)
            {
                m_ItemDefaultPS.gameObject.SetActive(true);
                m_ItemDefaultPS.Play();
            }
        }
        else if (status == ItemStatus.NeedDownload)
        {
            if (m_DownloadUIRootGo != null)
            {
                m_DownloadUIRootGo.SetActive(true);
            }
            UIDoItemDownPageScp.DestroyCache();
            if (m_DownloadNeedRootGo != null)
            {
                m_DownloadNeedRootGo.SetActive(true);
            }
            if (m_DownLoadingRootGo != null)
            {
                m_DownLoadingRootGo.SetActive(false);
            }
            if (m_ItemDefaultPS != null)
            {
                m_ItemDefaultPS.gameObject.SetActive(false);
            }
        }
        else if (status == ItemStatus.StartDownload)
        {
            if (m_DownloadUIRootGo != null)
            {
                m_DownloadUIRootGo.SetActive(true);
            }
            if (m_DownloadNeedRootGo != null)
            {
                m_DownloadNeedRootGo.SetActive(false);
            }
            if (m_DownLoadingRootGo != null)
            {
                m_DownLoadingRootGo.SetActive(true);
            }
            ShowProgress(0f);
            if (m_ItemDefaultPS != null)
            {
                m_ItemDefaultPS.gameObject.SetActive(false);
            }
        }
        _enCurItemStatus = status;
    }

    /// <summary>
    /// This method first shows the download root unless installed, and plays the default effect for every status. The
    /// branches below then undo the effect for the two statuses that are not installed.
    /// </summary>
    private void ApplyStatus(ItemStatus status)
    {
        // The download root is shown for a NeedDownload or StartDownload item and hidden once
        // installed, so the child roots below become visible.
        if (m_DownloadUIRootGo != null)
        {
            m_DownloadUIRootGo.SetActive(status != ItemStatus.HavenDownload);
        }
        if (m_ItemDefaultPS != null)
        {
            m_ItemDefaultPS.gameObject.SetActive(true);
            m_ItemDefaultPS.Play();
        }
        if (status == ItemStatus.HavenDownload)
        {
            UIDoItemDownPageScp.DestroyCache();
        }
        else if (status == ItemStatus.NeedDownload)
        {
            UIDoItemDownPageScp.DestroyCache();
            if (m_DownloadNeedRootGo != null)
            {
                m_DownloadNeedRootGo.SetActive(true);
            }
            if (m_DownLoadingRootGo != null)
            {
                m_DownLoadingRootGo.SetActive(false);
            }
            if (m_ItemDefaultPS != null)
            {
                m_ItemDefaultPS.gameObject.SetActive(false);
            }
        }
        else if (status == ItemStatus.StartDownload)
        {
            if (m_DownloadNeedRootGo != null)
            {
                m_DownloadNeedRootGo.SetActive(false);
            }
            if (m_DownLoadingRootGo != null)
            {
                m_DownLoadingRootGo.SetActive(true);
            }
            // Resets the bar to 0% on every switch into StartDownload, including the switch that
            // OnDownloadProgress/UpdateProgress makes just before the first real progress value.
            ShowProgress(0f);
            if (m_ItemDefaultPS != null)
            {
                m_ItemDefaultPS.gameObject.SetActive(false);
            }
        }
        _enCurItemStatus = status;
    }

    /// <summary>
    /// Repeats Init step for step. A name-derived game is kept, because m_EnGameName is no longer 无
    /// on a second call. The status is recomputed from the installed and in-progress checks, so it
    /// can move back from HavenDownload to NeedDownload if the game left the downloaded list.
    /// </summary>
    internal void Reinit()
    {
        _enCurItemStatus = ItemStatus.NeedDownload;
        if (m_EnGameName == GameDefine.GameEnum.无)
        {
            int num = 1019;
            int.TryParse(base.gameObject.name, out num);
            if ((int)m_EnGameName < num && num < 1019)
            {
                m_EnGameName = (GameDefine.GameEnum)num;
            }
            else
            {
                m_EnGameName = GameDefine.GameEnum.End;
            }
        }
        if (m_EnGameName == GameDefine.GameEnum.End)
        {
            if (m_DownloadUIRootGo != null)
            {
                m_DownloadUIRootGo.SetActive(false);
            }
            UIDoItemDownPageScp.DestroyCache();
            Debug.LogError("Init download item error. Item name is " + base.gameObject.name);
            ApplyStatus(_enCurItemStatus);
            return;
        }
        if (IsDownloaded())
        {
            _enCurItemStatus = ItemStatus.HavenDownload;
        }
        if (IsDownloading())
        {
            _enCurItemStatus = ItemStatus.StartDownload;
        }
        ApplyStatus(_enCurItemStatus);
    }

    /// <summary>
    /// Gives the same answer as NeedsDownload: true for NeedDownload and StartDownload, false once
    /// installed.
    /// </summary>
    internal bool DownFlag()
    {
        if (_enCurItemStatus == ItemStatus.HavenDownload)
        {
            return false;
        }
        if (_enCurItemStatus == ItemStatus.NeedDownload)
        {
            return true;
        }
        if (_enCurItemStatus == ItemStatus.StartDownload)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Same lookup as IsInDownloadedList. Init and Reinit use it to decide HavenDownload.
    /// </summary>
    private bool IsDownloaded()
    {
        List<string> list = RenteZo<GameManager>.GetInstance().GetDownloadedGames();
        foreach (string text in list)
        {
            if (text.Equals(base.gameObject.name))
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Differs from ApplyStatus only in hiding the download root for every status. Child roots and
    /// the effect switch as in ApplyStatus but stay invisible under the hidden parent.
    /// </summary>
    private void ApplyStatusRootHidden(ItemStatus status)
    {
        if (m_DownloadUIRootGo != null)
        {
            m_DownloadUIRootGo.SetActive(false);
        }
        if (m_ItemDefaultPS != null)
        {
            m_ItemDefaultPS.gameObject.SetActive(true);
            m_ItemDefaultPS.Play();
        }
        if (status == ItemStatus.HavenDownload)
        {
            UIDoItemDownPageScp.DestroyCache();
        }
        else if (status == ItemStatus.NeedDownload)
        {
            UIDoItemDownPageScp.DestroyCache();
            if (m_DownloadNeedRootGo != null)
            {
                m_DownloadNeedRootGo.SetActive(true);
            }
            if (m_DownLoadingRootGo != null)
            {
                m_DownLoadingRootGo.SetActive(false);
            }
            if (m_ItemDefaultPS != null)
            {
                m_ItemDefaultPS.gameObject.SetActive(false);
            }
        }
        else if (status == ItemStatus.StartDownload)
        {
            if (m_DownloadNeedRootGo != null)
            {
                m_DownloadNeedRootGo.SetActive(false);
            }
            if (m_DownLoadingRootGo != null)
            {
                m_DownLoadingRootGo.SetActive(true);
            }
            ShowProgress(0f);
            if (m_ItemDefaultPS != null)
            {
                m_ItemDefaultPS.gameObject.SetActive(false);
            }
        }
        _enCurItemStatus = status;
    }

    /// <summary>
    /// The first value after another status goes through ApplyStatus, which resets the bar to 0%
    /// and then is overwritten by the real value. Later calls only redraw the bar.
    /// </summary>
    private void OnDownloadProgress(float progress)
    {
        if (_enCurItemStatus != ItemStatus.StartDownload)
        {
            ApplyStatus(ItemStatus.StartDownload);
        }
        ShowProgress(progress);
    }

    /// <summary>
    /// Only a NeedDownload item stores the callback and answers the download prompt with OK
    /// directly, so no message box is shown. An item already downloading returns true without
    /// replacing the stored callback, and an installed item returns false with nothing changed.
    /// </summary>
    internal bool TryDownload(string itemName, Action callback)
    {
        if (_enCurItemStatus == ItemStatus.HavenDownload)
        {
            return false;
        }
        if (_enCurItemStatus == ItemStatus.NeedDownload)
        {
            _tryDownloadCallback = callback;
            OnDownloadPromptAnswer(enMessageBoxCallBackEvent.OK);
            return true;
        }
        if (_enCurItemStatus == ItemStatus.StartDownload)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Through ApplyStatus this hides the download root, clears the page cache and leaves the
    /// default effect active and playing.
    /// </summary>
    internal void MarkDownloaded()
    {
        ApplyStatus(ItemStatus.HavenDownload);
    }

    /// <summary>
    /// Behaves exactly like OnDownloadProgress: it switches into StartDownload on the first value,
    /// then draws the clamped progress.
    /// </summary>
    private void UpdateProgress(float progress)
    {
        if (_enCurItemStatus != ItemStatus.StartDownload)
        {
            ApplyStatus(ItemStatus.StartDownload);
        }
        ShowProgress(progress);
    }

    /// <summary>
    /// Same result as MarkDownloaded.
    /// </summary>
    internal void SetDownloaded()
    {
        ApplyStatus(ItemStatus.HavenDownload);
    }

    /// <summary>
    /// True while the item is not yet installed, whether or not a download has begun.
    /// </summary>
    internal bool NeedsDownload()
    {
        return _enCurItemStatus == ItemStatus.NeedDownload ||
            _enCurItemStatus == ItemStatus.StartDownload;
    }

    /// <summary>
    /// Same flow as TryDownload. The itemName argument is not read; the item is still matched by
    /// its GameObject name.
    /// </summary>
    internal bool PromptFlag(string itemName, Action callback)
    {
        if (_enCurItemStatus == ItemStatus.HavenDownload)
        {
            return false;
        }
        if (_enCurItemStatus == ItemStatus.NeedDownload)
        {
            _tryDownloadCallback = callback;
            OnDownloadPromptAnswer(enMessageBoxCallBackEvent.OK);
            return true;
        }
        if (_enCurItemStatus == ItemStatus.StartDownload)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// HavenDownload is the zero value, so default(ItemStatus) reads as installed. The field's
    /// initializer and Init avoid relying on that default.
    /// </summary>
    private enum ItemStatus
    {
        HavenDownload,
        NeedDownload,
        StartDownload
    }
}
