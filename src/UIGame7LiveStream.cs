/*
 * Drives a live video panel backed by a UniversalMediaPlayer: it shows a waiting texture while a
 * stream connects, toggles a live-off notice from the playback state each frame, and slides a root
 * of video buttons in and out with DOTween. MyStart must run before the panel works, since it
 * caches the player and RawImage and wires the three button listeners; until then m_UMPPlayer is
 * null and Update skips the status block. Every handler that starts or stops playback also sets
 * IsShowWaiteTexture to match the texture it assigns.
 */
using DG.Tweening;
using System.Collections;
using UMP;
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(UniversalMediaPlayer))]
public class UIGame7LiveStream : MonoBehaviour
{
    [SerializeField] private GameObject m_LiveOffInfoGo;

    private bool IsShowLiveOffText = true;

    [SerializeField] private GameObject m_NetTipsRootGo;

    [SerializeField] private Button m_VedioPlayButton;
    [SerializeField] private Button m_VedioRefreshButton;
    [SerializeField] private Button m_LiveStreamButtom;
    [SerializeField] private RectTransform m_MoveVideoRoot;

    [SerializeField] private Texture2D m_WaiteTexture;


    private UniversalMediaPlayer m_UMPPlayer;
    private RawImage m_RawImage;

    private bool IsShowWaiteTexture = false;


    private readonly float VedioButtonShowTime = 10.0f;
    private readonly float VideoButtonHideY = -50.0f;

    private float CurButtonShowTime = 0;

    private bool IsVedioButtonShow = false;

    private float ShowTweenTime = 0.3f;

    private Tweener VideoButtonTweener;

    private float WaitTipsShowTime = 3.0f;

    private Coroutine ShowNetTipsCor;


    #region Vedio Control

    IEnumerator ShowNetRefeshButtonTips()
    {
        m_NetTipsRootGo.SetActive(true);
        // WaitForSeconds uses scaled time, so the tips stay up for 3 seconds of game time.
        yield return new WaitForSeconds(WaitTipsShowTime);
        m_NetTipsRootGo.SetActive(false);
        // Clearing the handle lets later calls know no tip coroutine is running.
        ShowNetTipsCor = null;
    }

    private void SwitchButtonOn(float value)
    {
        // Killing the running tween first keeps a show and a hide from moving the root at the same
        // time.
        if (VideoButtonTweener != null)
        {
            VideoButtonTweener.Kill();
            VideoButtonTweener = null;
        }

        VideoButtonTweener = m_MoveVideoRoot.DOLocalMoveY(value, ShowTweenTime).OnComplete(() =>
        {
            // Snaps to the exact target and resets x to 0 once the tween ends.
            m_MoveVideoRoot.localPosition = new Vector2(0f, value);
        });
    }

    #endregion


    internal void MyStart()
    {
        m_UMPPlayer = GetComponent<UniversalMediaPlayer>();
        m_RawImage = GetComponent<RawImage>();

        // Starts the button root at the hidden offset, so the first toggle slides it up to 0.
        m_VedioPlayButton.transform.parent.localPosition = new Vector2(0, VideoButtonHideY);

        m_VedioPlayButton.onClick.AddListener(VedioPlayButtonOnClick);
        m_VedioRefreshButton.onClick.AddListener(VedioRefreshButtonOnClick);
        m_LiveStreamButtom.onClick.AddListener(LiveStreamButtonOnClick);

        m_NetTipsRootGo.SetActive(false);

        m_RawImage.texture = m_WaiteTexture;
        IsShowWaiteTexture = true;
    }

    void Update()
    {
        // Real time ignores Time.timeScale; for example, opened at 100 s, the buttons hide on the
        // first frame after 110 s.
        if (IsVedioButtonShow && CurButtonShowTime < UnityEngine.Time.realtimeSinceStartup)
        {
            IsVedioButtonShow = false;
            SwitchButtonOn(VideoButtonHideY);
        }

        if (m_UMPPlayer != null && m_LiveOffInfoGo != null)
        {
            // The waiting flag is cleared once frames play, so a later stop can bring the notice
            // back.
            if (m_UMPPlayer.IsPlaying && IsShowWaiteTexture)
                IsShowWaiteTexture = false;

            // The notice is hidden while playing or while connecting, and shown only when neither
            // holds; IsShowLiveOffText mirrors its active state, so SetActive is called only when
            // that state changes.
            if ((m_UMPPlayer.IsPlaying && IsShowLiveOffText) || (IsShowLiveOffText && IsShowWaiteTexture))
            {
                m_LiveOffInfoGo.SetActive(false);
                IsShowLiveOffText = false;
            }
            else if (!m_UMPPlayer.IsPlaying && !IsShowLiveOffText && !IsShowWaiteTexture)
            {
                m_LiveOffInfoGo.SetActive(true);
                IsShowLiveOffText = true;
            }
        }
    }

    void OnApplicationFocus(bool focus)
    {
        if (focus)
        {
            // Regaining focus restarts the stream and shows the waiting texture until frames
            // arrive.
            m_UMPPlayer.Play();
            m_RawImage.texture = m_WaiteTexture;
            IsShowWaiteTexture = true;
        }
    }

    void OnApplicationPause(bool pause)
    {
        if (pause)
        {
            // Clearing the texture and the waiting flag lets Update show the live-off notice while
            // paused.
            m_UMPPlayer.Stop();
            m_RawImage.texture = null;
            IsShowWaiteTexture = false;
        }
    }

    void OnDestroy()
    {
        m_VedioPlayButton.onClick.RemoveAllListeners();
        m_VedioRefreshButton.onClick.RemoveAllListeners();
        m_LiveStreamButtom.onClick.RemoveAllListeners();

        if (m_UMPPlayer != null)
        {
            m_UMPPlayer.Stop();
        }

        m_UMPPlayer = null;
        m_VedioPlayButton = null;
        m_VedioRefreshButton = null;
        m_LiveStreamButtom = null;

        // Stopping the coroutine keeps it from touching the tips object after this component is
        // gone.
        if (ShowNetTipsCor != null)
            StopCoroutine(ShowNetTipsCor);
        ShowNetTipsCor = null;
    }

    #region 点击事件

    private void VedioPlayButtonOnClick()
    {
        SoundManager.GetInstance().Play_SE(LocManager.GetInstance().GetSoundName(RouletteSoundId.ROULETTE_CLICK2));

        if (m_UMPPlayer.IsPlaying)
        {
            //暂停
            m_UMPPlayer.Stop(false);
            m_RawImage.texture = null;
            IsShowWaiteTexture = false;
        }
        else
        {
            //开始
            StartVideoConnectNetTipsText();
            m_UMPPlayer.Play();
            m_RawImage.texture = m_WaiteTexture;
            IsShowWaiteTexture = true;
        }
    }

    private void VedioRefreshButtonOnClick()
    {
        SoundManager.GetInstance().Play_SE(LocManager.GetInstance().GetSoundName(RouletteSoundId.ROULETTE_CLICK2));

        StartVideoConnectNetTipsText();
        // Stop before Play forces a fresh connection even if the stream is already playing.
        m_UMPPlayer.Stop();
        m_UMPPlayer.Play();
        m_RawImage.texture = m_WaiteTexture;
        IsShowWaiteTexture = true;
    }

    private void LiveStreamButtonOnClick()
    {
        SoundManager.GetInstance().Play_SE(LocManager.GetInstance().GetSoundName(RouletteSoundId.ROULETTE_CLICK2));

        if (IsVedioButtonShow)
        {
            SwitchButtonOn(VideoButtonHideY);
            IsVedioButtonShow = false;
        }
        else
        {
            SwitchButtonOn(0.0f);
            IsVedioButtonShow = true;
            // Records the real-time deadline that Update checks to slide the buttons back down.
            CurButtonShowTime = UnityEngine.Time.realtimeSinceStartup + VedioButtonShowTime;
        }
    }

    #endregion


    internal void SetVedioUrl(string vurl, bool isplay)
    {
        // A matching URL changes nothing, so the player is not restarted even when isplay is true.
        if (m_UMPPlayer.Path.CompareTo(vurl) != 0)
        {
            m_UMPPlayer.Path = vurl;
            if (isplay) m_UMPPlayer.Play();
        }
    }


    private void StartVideoConnectNetTipsText()
    {
        // Restarting the coroutine means repeated clicks reset the 3-second tip window instead of
        // stacking.
        if (ShowNetTipsCor != null)
            StopCoroutine(ShowNetTipsCor);
        ShowNetTipsCor = StartCoroutine(ShowNetRefeshButtonTips());
    }


}
