/*
 * Plays a list of sprites on the attached Image as a frame animation. Update advances one frame
 * each time more than 1/FPS seconds have built up, moving forward or backward. At either end it
 * stops, wraps, or turns around when startToEndToStart is set. Each shown frame goes through
 * OnChangeSprite, which can resize the Image and passes the index to curDelegete. Public methods
 * such as Play, Stop, SetSize and DummyBuilding only set the index and flags that Update reads.
 */
using System.Collections.Generic;
using UnityEngine;

[RequireComponent(typeof(UnityEngine.UI.Image))]
/// <summary>
/// 序列帧动画脚本
/// </summary>
public class UISpriteAnimation : MonoBehaviour
{
    public delegate void Delegate(int index);

    public UISpriteAnimation.Delegate curDelegete = null;

    UnityEngine.UI.Image mImage = null;

    int mIndex = 0;

    float mElapesdTime = 0;

    public float FPS = 5;

    /// <summary>
    /// 放序列帧的连续动画用这个数组就行
    /// </summary>
    public List<Sprite> SpriteFrames;

    public bool IsPlaying = false;

    public bool Foward = true;

    public bool startToEndToStart = false;

    public bool AutoPlay = false;

    public bool Loop = false;

    /// <summary>
    /// Frame index whose departure triggers eventAudio. The value -1 matches no frame, so by
    /// default nothing plays.
    /// </summary>
    int eventFrame = -1;

    string eventAudio = string.Empty;

    /// <summary>
    /// When true, each frame change resizes the Image to the sprite's native size.
    /// </summary>
    bool isSetSize = true;

    public int SpriteFramesCount
    {
        // Assumes SpriteFrames is assigned.
        get { return SpriteFrames.Count; }
    }

    public void SetSize(bool a = true)
    {
        isSetSize = a;
        mIndex = 0;
        OnChangeSprite(mIndex);
        IsPlaying = true;
        Foward = true;
        AutoPlay = true;
        startToEndToStart = false;
    }

    /// <summary>
    /// 停在最后一帧并且停止播放
    /// </summary>
    public void SetStopFrames()
    {
        // Needs at least one frame, since the index is Count - 1.
        mIndex = SpriteFrames.Count - 1;
        OnChangeSprite(mIndex);
        IsPlaying = false;
    }

    public void SetEventAudio(int frame, string value)
    {
        eventFrame = frame;
        eventAudio = value;
    }

    void Awake()
    {
        mImage = GetComponent<UnityEngine.UI.Image>();
    }

    void Start()
    {
        if (AutoPlay)
        {
            Play();
        }
        else
        {
            IsPlaying = false;
        }
    }

    void OnChangeSprite(int index)
    {
        // Fetches the Image here in case this is called before Awake has cached it.
        if (mImage == null)
            mImage = GetComponent<UnityEngine.UI.Image>();
        mImage.sprite = SpriteFrames[index];
        if (isSetSize)
            mImage.SetNativeSize();
        if (curDelegete != null)
        {
            curDelegete(index);
        }

    }

    public void PlayBackFrom()
    {
        IsPlaying = true;
        Foward = false;
        startToEndToStart = false;
    }

    public void SetColor(Color a)
    {
        if (mImage != null)
        {
            mImage.color = a;
        }
    }

    /// <summary>
    /// 外部调用播放
    /// </summary>
    public void DoPlay()
    {
        if (IsPlaying == false)
        {
            IsPlaying = true;
        }
    }

    /// <summary>
    ///  播放
    /// </summary>
    public void Play()
    {
        IsPlaying = true;
        Foward = true;
        startToEndToStart = false;
    }

    public void Stop()
    {
        mIndex = 0;
        OnChangeSprite(mIndex);
        IsPlaying = false;
    }

    public void Pause()
    {
        IsPlaying = false;
    }

    public void PlayAndRemoveMaterial()
    {
        mIndex = 0;
        OnChangeSprite(mIndex);
        Play();
    }

    public void DummyBuilding(bool jut = true)
    {
        isSetSize = jut;
        mIndex = 0;
        OnChangeSprite(mIndex);
        IsPlaying = true;
        Foward = true;
        AutoPlay = true;
        startToEndToStart = true;
    }

    void Update()
    {
        if (!IsPlaying || SpriteFramesCount == 0)
        {
            return;
        }

        mElapesdTime += Time.deltaTime;
        if (mElapesdTime > 1.0f / FPS)
        {
            // The timer resets to zero rather than subtracting the interval, so leftover time is
            // dropped. At FPS 5 the interval is 0.2 s.
            mElapesdTime = 0;

            // This is checked before the index moves, so the sound plays as the event frame is
            // left.
            if (mIndex == eventFrame)
            {
                SoundManager.GetInstance().Play_SE(eventAudio);
            }

            if (Foward)
            {
                mIndex++;
            }
            else
            {
                mIndex--;
            }
            if (mIndex >= SpriteFramesCount)
            {

                if (Loop)
                {
                    if (startToEndToStart)
                    {
                        // Ping-pong turn at the end. With 5 frames, 0 to 4 is followed by 3, 2, 1,
                        // 0, and then the lower branch turns at 1.
                        mIndex = SpriteFramesCount - 2;
                        if (mIndex < 0) mIndex = 0;
                        Foward = !Foward;
                    }
                    else
                    {
                        mIndex = 0;
                    }
                }
                else
                {
                    // Playback stops without redrawing, so the last frame shown in the playing
                    // direction stays.
                    IsPlaying = false;
                    return;
                }
            }
            else if (mIndex < 0)
            {
                if (Loop)
                {
                    if (startToEndToStart)
                    {
                        mIndex = 1;
                        if (mIndex >= SpriteFramesCount) mIndex = SpriteFramesCount - 1;
                        Foward = !Foward;
                    }
                    else
                    {
                        mIndex = SpriteFramesCount - 1;
                    }
                }
                else
                {
                    IsPlaying = false;
                    return;
                }
            }
            OnChangeSprite(mIndex);
        }
    }

    /// <summary>
    /// Plays the frames from the first; with no frames there is nothing to play.
    /// </summary>
    public void ResetToBeginning(bool isReverse)
    {
        mIndex = 0;
        IsPlaying = SpriteFrames != null && SpriteFrames.Count > 0;
        // With isReverse, the next step goes below 0. Loop then wraps to the last frame, and
        // otherwise playback stops.
        Foward = !isReverse;
        if (IsPlaying)
        {
            OnChangeSprite(mIndex);
        }
    }
}
