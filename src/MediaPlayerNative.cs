/*
 * Exposes a native media player through the IPlayer, IPlayerAudio and IPlayerSpu interfaces, and
 * forwards most properties directly to NativePlayerWrapper. Play starts event listening and a
 * coroutine on the host MonoBehaviour that runs once per frame. When the native frame counter
 * moves, that coroutine lazily creates the pixel buffer and texture, then hands each new frame to
 * the render thread through GL.IssuePluginEvent. It also raises ImageReady, Prepared and Playing
 * or Paused events. Stop resets every flag and counter and drops the buffer, so the next Play
 * starts over. IsPlaying is kept only by the Playing and Paused listeners hooked up in the
 * constructor.
 */
using System;
using System.Collections;
using System.Linq;
using UnityEngine;
using UMP;

public class MediaPlayerNative : IPlayer, IPlayerAudio, IPlayerSpu
{
    private MonoBehaviour _host;
    private NativePlayerWrapper _wrapper;
    /// <summary>
    /// Native frame counter value seen on the coroutine's previous new-frame pass; a mismatch is
    /// what triggers a frame update.
    /// </summary>
    private int _frame;
    /// <summary>
    /// Frames counted in the last measuring window; _fpsTime is the game time when that window
    /// began and _fpsFrames is the counter value at that moment.
    /// </summary>
    private float _frameRate;
    private float _fpsTime;
    private int _fpsFrames;
    /// <summary>
    /// Volume to restore on unmute; Volume writes made while muted land here instead of reaching
    /// the native player.
    /// </summary>
    private int _mutedVolume;
    /// <summary>
    /// True from a successful PlayerPlay until Stop; it gates Stop's cleanup and whether Play
    /// restarts the event listener.
    /// </summary>
    private bool _setup;
    private bool _isPlaying;
    private bool _startPaused;
    private bool _isReady;
    private bool _imageReady;
    private bool _isMute;
    /// <summary>
    /// While false, the coroutine builds a fresh texture on the next new frame; Stop(false) leaves
    /// it true so the old texture stays in use.
    /// </summary>
    private bool _hasTexture;
    private string _location;
    /// <summary>
    /// Created lazily on the first new frame and dropped by Stop, so it is null before playback
    /// produces a frame.
    /// </summary>
    private PlayerBufferVideo _videoBuffer;
    private PlayerManagerEvents _playerEvents;
    private PlayerOptionsStandalone _mediaAttributes;
    private Texture2D _texture;
    private GameObject[] _mediaTargets;
    private IEnumerator _updateRoutine;

    public string Location
    {
        get { return _location; }
        set
        {
            _location = value;
            // Hands the formatted path to the native player straight away; assigning this does not
            // stop or restart current playback.
            _wrapper.SetDataSource(MediaPlayerHelper.FormatPath(_location), null);
        }
    }

    public bool IsPlaying
    {
        get { return _isPlaying; }
    }

    public bool IsReady
    {
        get { return _isReady; }
    }

    public bool AbleToPlay
    {
        // True for any non-null, non-empty location; ToString on a string returns the same string.
        get { return _location != null && !string.IsNullOrEmpty(_location.ToString()); }
    }

    public float PlaybackRate
    {
        get { return _wrapper.PlayerGetRate(null); }
        set { _wrapper.PlayerSetRate(value, null); }
    }

    public long Length
    {
        get { return _wrapper.PlayerGetLength(null); }
    }

    public long Time
    {
        set { _wrapper.PlayerSetTime(value, null); }
        get { return _wrapper.PlayerGetTime(null); }
    }

    public float Position
    {
        set { _wrapper.PlayerSetPosition(value, null); }
        get { return _wrapper.PlayerGetPosition(null); }
    }

    public int Volume
    {
        get
        {
            // While muted the native volume is 0, so the stored pre-mute volume is reported
            // instead.
            if (_isMute)
            {
                return _mutedVolume;
            }

            return _wrapper.PlayerGetVolume(null);
        }
        set
        {
            // While muted, a new volume is only stored, and unmuting applies it.
            if (_isMute)
            {
                _mutedVolume = value;
                return;
            }

            _wrapper.PlayerSetVolume(value, null);
        }
    }

    public bool Mute
    {
        get { return _isMute; }
        set
        {
            if (value)
            {
                // The flag is cleared first so the Volume getter and setter reach the native
                // player: the real level is saved, then 0 is written. For example, a volume of 80
                // gives _mutedVolume 80 and native 0, and unmuting writes 80 back.
                _isMute = false;
                _mutedVolume = Volume;
                Volume = 0;
                _isMute = true;
            }
            else
            {
                _isMute = false;

                // A negative stored value is not written back, which leaves the native volume
                // unchanged.
                if (_mutedVolume >= 0)
                {
                    Volume = _mutedVolume;
                }
            }
        }
    }

    public int FramesCounter
    {
        get { return _wrapper.PlayerVideoFramesCounter(null); }
    }

    public float FrameRate
    {
        get { return _frameRate; }
    }

    public int VideoWidth
    {
        get
        {
            int width = _wrapper.PlayerVideoWidth(null);

            if (_videoBuffer != null)
            {
                // The native width is used unless it is not positive or a fixed size is
                // configured; in those cases the buffer width wins. Before the buffer exists, the
                // native value is returned as is, which may be 0.
                if (width <= 0 || _mediaAttributes.FixedVideoSize != Vector2.zero)
                {
                    width = _videoBuffer.Width;
                }
            }

            return width;
        }
    }

    public int VideoHeight
    {
        get
        {
            int height = _wrapper.PlayerVideoHeight(null);

            if (_videoBuffer != null)
            {
                if (height <= 0 || _mediaAttributes.FixedVideoSize != Vector2.zero)
                {
                    height = _videoBuffer.Height;
                }
            }

            return height;
        }
    }

    public Vector2 VideoSize
    {
        get { return new Vector2(VideoWidth, VideoHeight); }
    }

    public PlayerState State
    {
        get { return _wrapper.PlayerGetState(); }
    }

    public object StateValue
    {
        get { return _wrapper.PlayerGetStateValue(); }
    }

    public object PlatformPlayer
    {
        get { return _wrapper.GetPlatformPlayer(); }
    }

    public PlayerManagerEvents EventManager
    {
        get { return _playerEvents; }
    }

    public PlayerOptions Options
    {
        get { return _mediaAttributes; }
    }

    public PlayerOptionsStandalone StandaloneOptions
    {
        get { return _mediaAttributes; }
    }

    public GameObject[] RenderingObjects
    {
        get { return _mediaTargets; }
        set
        {
            _mediaTargets = value;
            MediaPlayerHelper.ApplyTextureToRenderingObjects(_texture, _mediaTargets);
        }
    }

    public MediaTrackInfo[] AudioTracks
    {
        get { return _wrapper.PlayerAudioGetTracks(null); }
    }

    public MediaTrackInfo AudioTrack
    {
        get
        {
            int id = _wrapper.PlayerAudioGetTrack(null);
            // Matches the native current track id against the track list. SingleOrDefault gives
            // the default value when nothing matches and throws if more than one track has that
            // id.
            return AudioTracks.Where(track => track.Id == id).SingleOrDefault();
        }
        set { _wrapper.PlayerAudioSetTrack(value.Id, null); }
    }

    public MediaTrackInfo[] SpuTracks
    {
        get { return _wrapper.PlayerSpuGetTracks(null); }
    }

    public MediaTrackInfo SpuTrack
    {
        get
        {
            int id = _wrapper.PlayerSpuGetTrack(null);
            return SpuTracks.Where(track => track.Id == id).SingleOrDefault();
        }
        set { _wrapper.PlayerSpuSetTrack(value.Id, null); }
    }

    public byte[] FramesBuffer
    {
        get
        {
            // Asks the native side to copy the latest pixels into the buffer first. Only valid
            // once the coroutine has created _videoBuffer.
            _wrapper.NativeUpdatePixelsBuffer();
            return _videoBuffer.FramePixels;
        }
    }

    public bool SetSubtitleFile(Uri path)
    {
        return _wrapper.PlayerSpuSetFile(path);
    }

    public void AddMediaListener(IMediaListener listener)
    {
        // Does nothing after Release has nulled the event manager; adding the same listener twice
        // makes each handler run twice.
        if (_playerEvents != null)
        {
            _playerEvents.PlayerOpeningListener += listener.OnPlayerOpening;
            _playerEvents.PlayerBufferingListener += listener.OnPlayerBuffering;
            _playerEvents.PlayerImageReadyListener += listener.OnPlayerImageReady;
            _playerEvents.PlayerPreparedListener += listener.OnPlayerPrepared;
            _playerEvents.PlayerPlayingListener += listener.OnPlayerPlaying;
            _playerEvents.PlayerPausedListener += listener.OnPlayerPaused;
            _playerEvents.PlayerStoppedListener += listener.OnPlayerStopped;
            _playerEvents.PlayerEndReachedListener += listener.OnPlayerEndReached;
            _playerEvents.PlayerEncounteredErrorListener += listener.OnPlayerEncounteredError;
        }
    }

    public void RemoveMediaListener(IMediaListener listener)
    {
        if (_playerEvents != null)
        {
            _playerEvents.PlayerOpeningListener -= listener.OnPlayerOpening;
            _playerEvents.PlayerBufferingListener -= listener.OnPlayerBuffering;
            _playerEvents.PlayerImageReadyListener -= listener.OnPlayerImageReady;
            _playerEvents.PlayerPreparedListener -= listener.OnPlayerPrepared;
            _playerEvents.PlayerPlayingListener -= listener.OnPlayerPlaying;
            _playerEvents.PlayerPausedListener -= listener.OnPlayerPaused;
            _playerEvents.PlayerStoppedListener -= listener.OnPlayerStopped;
            _playerEvents.PlayerEndReachedListener -= listener.OnPlayerEndReached;
            _playerEvents.PlayerEncounteredErrorListener -= listener.OnPlayerEncounteredError;
        }
    }

    public void Prepare()
    {
        // Makes the coroutine pause as soon as the native player reports ready, and raise Prepared
        // instead of Playing.
        _startPaused = true;
        Play();
    }

    public bool Play()
    {
        // The event listener is started only on the first Play since setup or the last Stop.
        if (!_setup && _playerEvents != null)
        {
            _playerEvents.StartListener();
        }

        // Recreated when Pause has stopped the coroutine or when none has run yet.
        if (_updateRoutine == null)
        {
            _updateRoutine = UpdateVideoTexture();
            _host.StartCoroutine(_updateRoutine);
        }

        _setup = _wrapper.PlayerPlay(null);

        if (_setup)
        {
            // When already ready, the coroutine will not raise Playing again, so a resume raises
            // it here; on a first play the coroutine raises it once ready.
            if (_isReady && !_isPlaying)
            {
                _playerEvents.SetEvent(PlayerState.Playing);
            }
        }
        else
        {
            // A failed play tears down the coroutine and state; _setup is raised first so that
            // Stop runs its cleanup and leaves it false again.
            _setup = true;
            Stop();
        }

        return _setup;
    }

    public void Pause()
    {
        // The coroutine is stopped only when there are no rendering objects; with targets it keeps
        // polling while paused, and Play restarts it otherwise.
        if (_mediaTargets == null && _updateRoutine != null)
        {
            _host.StopCoroutine(_updateRoutine);
            _updateRoutine = null;
        }

        _wrapper.PlayerPause(null);
    }

    public void Stop()
    {
        Stop(true);
    }

    public void Stop(bool clearTexture)
    {
        // Does nothing unless a Play succeeded, so repeated Stop calls are harmless.
        if (_setup)
        {
            _wrapper.PlayerStop(null);

            if (_updateRoutine != null)
            {
                _host.StopCoroutine(_updateRoutine);
                _updateRoutine = null;
            }

            // Reset state.
            _frame = 0;
            _frameRate = 0f;
            _fpsFrames = 0;
            _fpsTime = 0f;
            _setup = _isPlaying = false;
            _startPaused = _isReady = _imageReady = false;
            // With clearTexture false, the texture survives and is marked as present, so the
            // coroutine reuses it on the next playback.
            _hasTexture = !clearTexture;

            if (clearTexture && _texture != null)
            {
                UnityEngine.Object.Destroy(_texture);
                _texture = null;
            }

            if (_videoBuffer != null)
            {
                // The next new frame allocates a new buffer, sized from the video at that time.
                _videoBuffer.ClearFramePixels();
                _videoBuffer = null;
            }

            if (_playerEvents != null)
            {
                _playerEvents.StopListener();
            }
        }
    }

    public void Release()
    {
        // Stops first, then detaches every handler and nulls the manager, so later listener calls
        // are no-ops. The native player is released last.
        Stop();

        if (_playerEvents != null)
        {
            _playerEvents.RemoveAllEvents();
            _playerEvents = null;
        }

        _wrapper.PlayerRelease(null);
    }

    public string GetFormattedLength(bool detail)
    {
        // Length is in milliseconds. Hours excludes whole days, so lengths of 24 hours or more
        // wrap. For example, 3723456 ms formats as 01:02:03:456 with detail and 01:02:03 without.
        TimeSpan length = TimeSpan.FromMilliseconds(Length);
        string format = detail ? "{0:D2}:{1:D2}:{2:D2}:{3:D3}" : "{0:D2}:{1:D2}:{2:D2}";
        return string.Format(format, length.Hours, length.Minutes, length.Seconds, length.Milliseconds);
    }

    public MediaPlayerNative(MonoBehaviour host, GameObject[] mediaTargets, PlayerOptionsStandalone mediaAttributes)
    {
        _host = host;
        _mediaTargets = mediaTargets;
        _mediaAttributes = mediaAttributes;

        // Initialize video player.
        _wrapper = new NativePlayerWrapper(_mediaAttributes);

        // A negative native index means no native player was obtained; construction logs the
        // problem and throws.
        if (_wrapper.GetNativeIndex() < 0)
        {
            Debug.LogError("Don't support video playback on current platform or you use incorrect UMP libraries!");
            throw new Exception();
        }

        // Media player events support.
        _playerEvents = new PlayerManagerEvents(_host, this);
        // These handlers keep _isPlaying in step with the events, since IsPlaying is never read
        // from the native player.
        _playerEvents.PlayerPlayingListener += OnPlayerPlaying;
        _playerEvents.PlayerPausedListener += OnPlayerPaused;
    }

    private void UpdateFpsCounter()
    {
        float elapsed = UnityEngine.Time.time;
        // Clamped to 0 when game time has not moved past the window start.
        elapsed = elapsed > _fpsTime ? elapsed - _fpsTime : 0f;

        if (elapsed >= 1f)
        {
            // The count is not divided by elapsed time. For example, counter 130 with _fpsFrames
            // 100 gives 30, even if the window lasted 1.5 seconds.
            _frameRate = FramesCounter - _fpsFrames;
            _fpsFrames = FramesCounter;
            _fpsTime = UnityEngine.Time.time;
        }
    }

    private IEnumerator UpdateVideoTexture()
    {
        while (true)
        {
            // Work happens only when the native counter has changed since the last new-frame pass.
            if (FramesCounter != _frame)
            {
                _frame = FramesCounter;
                UpdateFpsCounter();

                if (_videoBuffer == null)
                {
                    // A configured fixed size sets the buffer dimensions; a zero vector falls back
                    // to the reported video size.
                    int width = (int)_mediaAttributes.FixedVideoSize.x;
                    int height = (int)_mediaAttributes.FixedVideoSize.y;

                    if (_mediaAttributes.FixedVideoSize == Vector2.zero)
                    {
                        width = VideoWidth;
                        height = VideoHeight;
                    }

                    _videoBuffer = new PlayerBufferVideo(width, height);
                    // Passes the buffer's pixel address so native decoding writes into it.
                    _wrapper.NativeSetPixelsBuffer(_videoBuffer.FramePixelsAddr, _videoBuffer.Width, _videoBuffer.Height);
                }

                if (!_hasTexture)
                {
                    if (_texture != null)
                    {
                        UnityEngine.Object.Destroy(_texture);
                        _texture = null;
                    }

                    _texture = MediaPlayerHelper.GenVideoTexture(_videoBuffer.Width, _videoBuffer.Height);
                    MediaPlayerHelper.ApplyTextureToRenderingObjects(_texture, _mediaTargets);
                    _wrapper.NativeSetTexture(_texture.GetNativeTexturePtr());
                    _hasTexture = true;
                    // Reset so that ImageReady fires again with the new texture.
                    _imageReady = false;
                }

                _wrapper.NativeUpdateFrameBuffer();
                // Uploads the frame on the render thread through the plugin callback, keyed by
                // this player's native index.
                GL.IssuePluginEvent(_wrapper.NativeGetUnityRenderCallback(), _wrapper.GetNativeIndex());

                if (!_imageReady)
                {
                    _playerEvents.SetEvent(PlayerState.ImageReady, _texture);
                    _imageReady = true;
                }
            }

            // Checked every frame whether or not a new frame arrived; it is handled once per setup
            // because Stop clears _isReady.
            if (_wrapper.PlayerIsReady(null) && !_isReady)
            {
                _isReady = true;

                if (_startPaused)
                {
                    // Raises Prepared with the video size through ReplaceEvent; calling Pause here
                    // can stop this very coroutine when there are no rendering objects.
                    _playerEvents.ReplaceEvent(PlayerState.Paused, PlayerState.Prepared, new Vector2(VideoWidth, VideoHeight));
                    Pause();
                }
                else
                {
                    _playerEvents.SetEvent(PlayerState.Prepared, new Vector2(VideoWidth, VideoHeight));
                    _playerEvents.SetEvent(PlayerState.Playing);
                }
            }

            // Yields once per frame, so polling follows the game's frame rate.
            yield return null;
        }
    }

    private void OnPlayerPlaying()
    {
        _isPlaying = true;
    }

    private void OnPlayerPaused()
    {
        _isPlaying = false;
    }
}
