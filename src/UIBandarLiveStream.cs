/// <summary>
/// Runs a live video panel. MyStart must be called to cache the UMP player and RawImage, wire the
/// three buttons and show the wait texture; the click handlers and application callbacks rely on
/// those cached references. Each frame Update slides the control strip back after its timeout and
/// polls IsPlaying to toggle the live-off info, asking UIGame8Root to check the connection while
/// that info shows. IsShowWaiteTexture ties these together: each (re)start of playback sets it, and
/// it is cleared once the player plays or is stopped.
/// </summary>
[UnityEngine.RequireComponent(typeof(UMP.UniversalMediaPlayer))]
public class UIBandarLiveStream : UnityEngine.MonoBehaviour {
    // Instance Fields
    private bool IsShowLiveOffText = true;
    /// <summary>
    /// Seconds the control strip stays open, measured on realtimeSinceStartup so timeScale does not
    /// affect it.
    /// </summary>
    private readonly float VedioButtonShowTime = 10;
    /// <summary>
    /// Local x of the strip when hidden; 0 is the shown position.
    /// </summary>
    private readonly float VideoButtonHideX = 60;
    private float ShowTweenTime = 0.3f;
    /// <summary>
    /// Seconds the network tip stays visible after a play or restart click.
    /// </summary>
    private float WaitTipsShowTime = 3;
    [UnityEngine.SerializeField]
    private UnityEngine.GameObject m_LiveOffInfoGo;
    [UnityEngine.SerializeField]
    private UnityEngine.GameObject m_NetTipsRootGo;
    [UnityEngine.SerializeField]
    private UnityEngine.UI.Button m_VedioPlayButton;
    [UnityEngine.SerializeField]
    private UnityEngine.UI.Button m_VedioRefreshButton;
    [UnityEngine.SerializeField]
    private UnityEngine.UI.Button m_LiveStreamButtom;
    [UnityEngine.SerializeField]
    private UnityEngine.RectTransform m_MoveVideoRoot;
    [UnityEngine.SerializeField]
    private UnityEngine.Texture2D m_WaiteTexture;
    private UMP.UniversalMediaPlayer m_UMPPlayer;
    private UnityEngine.UI.RawImage m_RawImage;
    /// <summary>
    /// True from a play request until IsPlaying is reported; while true, Update keeps the live-off
    /// info hidden.
    /// </summary>
    private bool IsShowWaiteTexture;
    /// <summary>
    /// Absolute realtimeSinceStartup deadline for auto-hiding the strip.
    /// </summary>
    private float CurButtonShowTime;
    private bool IsVedioButtonShow;
    /// <summary>
    /// Kept so a running slide can be killed before a new one starts, keeping two tweens from
    /// moving the same root.
    /// </summary>
    private DG.Tweening.Tweener VideoButtonTweener;
    private UnityEngine.Coroutine ShowNetTipsCor;

    // Methods
    internal void SetVideoType(string mediaPlayerPath, bool isOnline) {
        // Path is only reassigned when the new string differs (CompareTo returns nonzero).
        if(0 != m_UMPPlayer.Path.CompareTo(mediaPlayerPath)) {
            m_UMPPlayer.Path = mediaPlayerPath;
        }
    }
    
    internal void MyStart() {
        m_UMPPlayer = GetComponent<UMP.UniversalMediaPlayer>();
        m_RawImage = GetComponent<UnityEngine.UI.RawImage>();
        // Starts hidden to match IsVedioButtonShow being false.
        m_VedioPlayButton.transform.parent.localPosition = new UnityEngine.Vector2(VideoButtonHideX, 0);
        m_VedioPlayButton.onClick.AddListener(ClickStopPlayVedio);
        m_VedioRefreshButton.onClick.AddListener(ClickReStartPlayVedio);
        m_LiveStreamButtom.onClick.AddListener(ClickVedioButtonShowOrHide);
        m_NetTipsRootGo.SetActive(false);
        m_RawImage.texture = m_WaiteTexture;
        IsShowWaiteTexture = true;
    }
    
    private void Update() {
        // Example: opened at realtime 100, the deadline is 110, and the first frame after 110
        // slides the strip back.
        if(IsVedioButtonShow && CurButtonShowTime < UnityEngine.Time.realtimeSinceStartup) {
            IsVedioButtonShow = false;
            VideoTweenMoveX(VideoButtonHideX);
        }
        if(null != m_UMPPlayer && null != m_LiveOffInfoGo) {
            if(m_UMPPlayer.IsPlaying && IsShowWaiteTexture) {
                IsShowWaiteTexture = false;
            }
            // Live-off info stays hidden while playing or while still waiting for the stream.
            if((m_UMPPlayer.IsPlaying && IsShowLiveOffText) || (IsShowLiveOffText && IsShowWaiteTexture)) {
                m_LiveOffInfoGo.SetActive(false);
                IsShowLiveOffText = false;
            }
            else if(m_UMPPlayer.IsPlaying == false && false == IsShowLiveOffText && false == IsShowWaiteTexture) {
                m_LiveOffInfoGo.SetActive(true);
                IsShowLiveOffText = true;
            }
            if(IsShowLiveOffText) {
                // Polled every frame for as long as the live-off info is shown.
                CheckConnectionResultWait();
            }
        }
    }
    
    private void OnDestroy() {
        // Removes the listeners MyStart added and stops playback and any pending tip coroutine.
        m_VedioPlayButton.onClick.RemoveAllListeners();
        m_VedioRefreshButton.onClick.RemoveAllListeners();
        m_LiveStreamButtom.onClick.RemoveAllListeners();
        if(null != m_UMPPlayer) {
            m_UMPPlayer.Stop();
        }
        m_UMPPlayer = null;
        m_VedioPlayButton = null;
        m_VedioRefreshButton = null;
        m_LiveStreamButtom = null;
        if(ShowNetTipsCor != null) {
            StopCoroutine(ShowNetTipsCor);
        }
        ShowNetTipsCor = null;
    }
    
    /// <summary>
    /// Regaining focus restarts playback, unless the user turned the video off, and shows the wait texture until video arrives; pausing
    /// stops the player and clears the image.
    /// </summary>
    private void OnApplicationFocus(bool hasFocus) {
        if(hasFocus && m_RawImage.enabled) {
            m_UMPPlayer.Play();
            m_RawImage.texture = m_WaiteTexture;
            IsShowWaiteTexture = true;
        }
    }
    
    private void OnApplicationPause(bool isPaused) {
        if(isPaused) {
            m_UMPPlayer.Stop();
            m_RawImage.texture = null;
            IsShowWaiteTexture = false;
        }
    }
    
    private void ShowNetTips() {
        // Restarting the coroutine resets the timer, so an earlier tip cannot hide a newer one
        // early.
        if(ShowNetTipsCor != null) {
            StopCoroutine(ShowNetTipsCor);
        }
        ShowNetTipsCor = StartCoroutine(ShowNetTipsAniCor());
    }
    
    private void VideoTweenMoveX(float moveToX) {
        if(VideoButtonTweener != null) {
            // Kill with false stops the tween without jumping to its end; OnComplete then snaps to
            // the exact target.
            DG.Tweening.TweenExtensions.Kill(VideoButtonTweener, false);
            VideoButtonTweener = null;
        }
        VideoButtonTweener = DG.Tweening.TweenSettingsExtensions.OnComplete(
            DG.Tweening.ShortcutExtensions.DOLocalMoveX(m_MoveVideoRoot, moveToX, ShowTweenTime, false),
            () => {
                m_MoveVideoRoot.localPosition = new UnityEngine.Vector2(moveToX, 0);
            });
    }
    
    /// <summary>
    /// Stop then Play restarts the stream and re-enables the image even if the user had switched
    /// video off.
    /// </summary>
    private void ClickReStartPlayVedio() {
        ShowNetTips();
        m_UMPPlayer.Stop();
        m_RawImage.enabled = true;
        m_UMPPlayer.Play();
        m_RawImage.texture = m_WaiteTexture;
        IsShowWaiteTexture = true;
    }
    
    private void ClickStopPlayVedio() {
        if(m_UMPPlayer.IsPlaying) {
            m_UMPPlayer.Stop();
            m_RawImage.texture = null;
            // A disabled image is what OnApplicationFocus checks to skip automatic restarts.
            m_RawImage.enabled = false;
            IsShowWaiteTexture = false;
        }
        else {
            ShowNetTips();
            m_UMPPlayer.Play();
            m_RawImage.enabled = true;
            m_RawImage.texture = m_WaiteTexture;
            IsShowWaiteTexture = true;
        }
    }
    
    private void CheckConnectionResultWait() {
        if(null != UIGame8Root.GetInstance()) {
            UIGame8Root.GetInstance().CheckConnectionResult();
        }
    }
    
    private System.Collections.IEnumerator ShowNetTipsAniCor() {
        m_NetTipsRootGo.SetActive(true);
        yield return new UnityEngine.WaitForSeconds(WaitTipsShowTime);
        m_NetTipsRootGo.SetActive(false);
        // Cleared at the end so ShowNetTips does not try to stop a finished coroutine.
        ShowNetTipsCor = null;
    }
    
    private void ClickVedioButtonShowOrHide() {
        if(IsVedioButtonShow) {
            VideoTweenMoveX(VideoButtonHideX);
            IsVedioButtonShow = false;
        }
        else {
            VideoTweenMoveX(0);
            IsVedioButtonShow = true;
            // Only opening sets a deadline; closing by click leaves Update nothing to do.
            CurButtonShowTime = UnityEngine.Time.realtimeSinceStartup + VedioButtonShowTime;
        }
    }
}
