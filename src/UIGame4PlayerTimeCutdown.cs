/*
 * Runs a radial countdown image. ShowCutdown or StartCutdown backdates a start time so that
 * elapsed over total equals the share already used. Update then raises fillAmount from there
 * toward 1 in real time and recolours it through ComputeColor. Once elapsed time exceeds the
 * total, the image and this GameObject deactivate themselves. Because fill grows as time runs out,
 * a high fill selects redColor.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class UIGame4PlayerTimeCutdown : MonoBehaviour
{


    private static Color redColor = new Color( 229.0f / 255.0f, 77.0f / 255.0f, 77.0f / 255.0f, 1 );

    private static Color yellowColor = new Color( 234.0f / 255.0f, 222.0f / 255.0f, 62.0f / 255.0f, 1 );

    private static Color blueColor = new Color( 97.0f / 255.0f, 236.0f / 255.0f, 110.0f / 255.0f, 1 );


    [SerializeField]
    private Image mCutTimeImage2;//倒计时

    private float mStartChangeTime;//开始计时时间

    private float mTotalTime;//计时总计

    /// <summary>
    /// True from a start call until timeout; while false, Update changes nothing.
    /// </summary>
    private bool mIsStartFillAmount;

    //计算当前显示颜色


    public void ComputeColor( )
    {
        // Fill bands: at 0.75 and above it is solid red; from 0.5 to 0.75 it is yellow, blending
        // toward red above 0.625 (0.6875 is halfway); below 0.5 it is blueColor, blending toward
        // yellow above 0.25 (0.375 is halfway).
        if (mCutTimeImage2.fillAmount >= 0.75f)
        {
            mCutTimeImage2.color = redColor;
        }
        else if (mCutTimeImage2.fillAmount >= 0.5f)
        {
            mCutTimeImage2.color = yellowColor;
            mCutTimeImage2.color = Color.Lerp(yellowColor, redColor, (mCutTimeImage2.fillAmount < 0.625f) ? 0 : (mCutTimeImage2.fillAmount - 0.625f) * 8);
        }
        else
        {
            mCutTimeImage2.color = blueColor;
            mCutTimeImage2.color = Color.Lerp(blueColor, yellowColor, (mCutTimeImage2.fillAmount < 0.25f) ? 0 : (mCutTimeImage2.fillAmount - 0.25f) * 4);
        }
    }

    void Update( )
    {
        // Uses real time, so the countdown keeps going while Time.timeScale is 0; deactivating
        // this GameObject stops Update until a start call reactivates it.
        if (mIsStartFillAmount && Time.realtimeSinceStartup - mStartChangeTime > mTotalTime)
        {
            mIsStartFillAmount = false;
            mCutTimeImage2.gameObject.SetActive(false);
            gameObject.SetActive(false);
        }
        else
        {
            if (mIsStartFillAmount)
            {
                mCutTimeImage2.fillAmount = (Time.realtimeSinceStartup - mStartChangeTime) / mTotalTime;
                ComputeColor();
            }
        }
    }

    public void ShowCutdown( int remainTime, int totalTime )
    {
        mIsStartFillAmount = true;
        // Both arguments are milliseconds: a total of 10000 with 4000 left backdates the start 6
        // s, so fill begins at 1 - 4000/10000 = 0.6 and reaches 1 after 4 s.
        mStartChangeTime = Time.realtimeSinceStartup - (totalTime - remainTime) / 1000.0f;
        mTotalTime = totalTime / 1000.0f;
        gameObject.SetActive(true);
        mCutTimeImage2.gameObject.SetActive(true);
        mCutTimeImage2.fillAmount = 1 - (float)remainTime / (float)totalTime * 1;
        ComputeColor();
    }

    public void HideCutDown( )
    {
        // Kills DOTween tweens targeting the image without completing them, then hides the whole
        // countdown.
        mCutTimeImage2.DOKill( false );
        gameObject.SetActive( false );
    }

    void Start( )
    {

    }

    /// <summary>
    /// Same timeout and fill step as Update.
    /// </summary>
    private void UpdateFill( )
    {
        if (mIsStartFillAmount && Time.realtimeSinceStartup - mStartChangeTime > mTotalTime)
        {
            mIsStartFillAmount = false;
            mCutTimeImage2.gameObject.SetActive(false);
            gameObject.SetActive(false);
        }
        else
        {
            if (mIsStartFillAmount)
            {
                mCutTimeImage2.fillAmount = (Time.realtimeSinceStartup - mStartChangeTime) / mTotalTime;
                ComputeColor();
            }
        }
    }

    private void ClearImage( )
    {
        mCutTimeImage2 = null;
    }
    private void OnDestroy( )
    {
        mCutTimeImage2 = null;
    }

    private void Prepare( )
    {

    }

    /// <summary>
    /// Same as ShowCutdown.
    /// </summary>
    public void StartCutdown( int remainTime, int totalTime )
    {
        mIsStartFillAmount = true;
        mStartChangeTime = Time.realtimeSinceStartup - (totalTime - remainTime) / 1000.0f;
        mTotalTime = totalTime / 1000.0f;
        gameObject.SetActive(true);
        mCutTimeImage2.gameObject.SetActive(true);
        mCutTimeImage2.fillAmount = 1 - (float)remainTime / (float)totalTime * 1;
        ComputeColor();
    }
    /// <summary>
    /// Same colour bands as ComputeColor.
    /// </summary>
    public void ComputeFillColor( )
    {
        if ( mCutTimeImage2.fillAmount >= 0.75f )
        {
            mCutTimeImage2.color = redColor;
        }
        else if ( mCutTimeImage2.fillAmount >= 0.5f )
        {
            mCutTimeImage2.color = yellowColor;
            mCutTimeImage2.color = Color.Lerp( yellowColor, redColor, (mCutTimeImage2.fillAmount < 0.625f) ? 0 : (mCutTimeImage2.fillAmount - 0.625f) * 8 );
        }
        else
        {
            mCutTimeImage2.color = blueColor;
            mCutTimeImage2.color = Color.Lerp( blueColor, yellowColor, (mCutTimeImage2.fillAmount < 0.25f) ? 0 : (mCutTimeImage2.fillAmount - 0.25f) * 4 );
        }
    }
    /// <summary>
    /// Same as HideCutDown.
    /// </summary>
    public void StopCutdown( )
    {
        mCutTimeImage2.DOKill( false );
        gameObject.SetActive( false );
    }
}
