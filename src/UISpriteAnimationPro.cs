/*
 * Plays a sprite list as frames on the attached Image, with a Yoyo flag checked before Loop at
 * either end. Yoyo bounces between the ends with an explicit direction, Loop wraps to the opposite
 * end, and otherwise playback stops. Update advances a frame once more than 1/FPS seconds have
 * built up. It plays eventAudio when leaving eventFrame and passes every shown index through
 * OnChangeSprite to curDelegete.
 */
using System.Collections.Generic;
using UnityEngine;

[RequireComponent(typeof(UnityEngine.UI.Image))]
/// <summary>
/// 序列帧动画脚本
/// </summary>
public class UISpriteAnimationPro : MonoBehaviour
{
    public delegate void Delegate(int index);

    public UISpriteAnimationPro.Delegate curDelegete = null;

    UnityEngine.UI.Image mImage;

    int mIndex;

    float mElapesdTime;

    public float FPS = 5;

    /// <summary>
    /// 放序列帧的连续动画用这个数组就行
    /// </summary>
    public List<Sprite> SpriteFrames;

    public bool IsPlaying = false;

    public bool Foward = true;

    public bool AutoPlay = false;

    public bool Loop = false;

    /// <summary>
    /// Takes precedence over Loop and keeps bouncing even when Loop is false.
    /// </summary>
    public bool Yoyo = false;

    int eventFrame = -1;

    string eventAudio = string.Empty;

    bool isSetSize = true;

    public int SpriteFramesCount
    {
        get { return SpriteFrames.Count; }
    }

    public void PlayAndRemoveMaterial()
    {
        mIndex = 0;
        OnChangeSprite(mIndex);
        Play();
    }

    /// <summary>
    /// Restarts from frame 0 moving forward and sets whether frames resize the Image. AutoPlay is
    /// read only in Start.
    /// </summary>
    public void PlayAndRemoveMarginisSetSize(bool jut = true)
    {
        isSetSize = jut;
        mIndex = 0;
        OnChangeSprite(mIndex);
        IsPlaying = true;
        Foward = true;
        AutoPlay = true;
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

    public void PlayBackFrom()
    {
        // Changes direction only; the index stays where it is.
        IsPlaying = true;
        Foward = false;
    }

    public void Play()
    {
        IsPlaying = true;
        Foward = true;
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

    public void DoPlay()
    {
        if (IsPlaying == false)
        {
            IsPlaying = true;
        }
    }

    public void SetColor(Color jvb)
    {
        if (mImage != null)
        {
            mImage.color = jvb;
        }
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
            // Leftover time is dropped rather than carried, so frames can run slightly slower than
            // FPS.
            mElapesdTime = 0;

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
                if (Yoyo)
                {
                    // With 4 frames, reaching index 4 sets it to 2 and turns backward, so the last
                    // frame is not shown twice.
                    mIndex = SpriteFramesCount - 2;
                    if (mIndex < 0) mIndex = 0;
                    Foward = false;
                }
                else if (Loop)
                {
                    mIndex = 0;
                }
                else
                {
                    // Playback stops without redrawing, leaving the previously shown frame in
                    // place.
                    IsPlaying = false;
                    return;
                }
            }
            else if (mIndex < 0)
            {
                if (Yoyo)
                {
                    // Mirror of the upper bounce: falling to -1 resumes at 1 moving forward. With
                    // one frame it clamps to 0.
                    mIndex = 1;
                    if (mIndex >= SpriteFramesCount) mIndex = SpriteFramesCount - 1;
                    Foward = true;
                }
                else if (Loop)
                {
                    mIndex = SpriteFramesCount - 1;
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
}
