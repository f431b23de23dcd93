/*
 * Shows a jackpot win amount that counts up from zero to the won sum, and then closes the page
 * after a set delay. Show stores the player, the final chip total and a count-up window that ends
 * two seconds before the close. It then starts a coroutine that, after the full delay, passes the
 * chip total to the player's ResetCarMoney and hides the page through UIManager. Update rewrites
 * the number every frame. A click on the close mask while the count is running jumps to the full
 * amount, and any later click closes the page early.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class UIGame4WinJackpotPage : MonoBehaviour
{
    [SerializeField] private Text mContentText ;
    [SerializeField] private GameObject mAnimatorGameObject;
    [SerializeField] private Button mCloseMask;
    
    /// <summary>
    /// Both times use Time.realtimeSinceStartup, so the count-up ignores Time.timeScale. Show sets
    /// the end time two seconds before the page closes itself.
    /// </summary>
    private float mShowNumberEndTime = 0;
    private float mShowNumberStartTime = 0;
    private int mShowMoney = 0;
    /// <summary>
    /// The close handlers take the skip branch only while this value is zero.
    /// </summary>
    int mClosetTouchTime = 0;

    /// <summary>
    /// Chip total passed to the player's ResetCarMoney when the page closes, whether the timer or a
    /// click closes it.
    /// </summary>
    long mFinalJetton = 0;
    UIGame4Player mMyselfPlayer = null;

    /// <summary>
    /// Started once per Show call. After the whole display time it finishes the page in the same
    /// way as a closing click.
    /// </summary>
    IEnumerator WaitCallBack(float time)
    {
        yield return new WaitForSeconds(time);
        if (mMyselfPlayer != null)
        {
            mMyselfPlayer.ResetCarMoney(mFinalJetton);
        }

        UIManager.HidePage(UIManager.WinJackpotPage_PATH);
        
    }
    
    private void Start()
    {
        mCloseMask.onClick.AddListener(OnCloseButtonClick);
    }

    void OnDestroy()
    {
        mContentText = null;
        mAnimatorGameObject = null;
    }

    private void OnCloseButtonClick()
    {
        // A click before the count ends, or within 0.2 s after it ends, only skips the animation.
        // Moving the end time one second into the past makes UpdateShowNumber show the full amount
        // at once, and the animator object is hidden. Any later click applies the chips and closes
        // the page.
        if (mClosetTouchTime == 0&& Time.realtimeSinceStartup < mShowNumberEndTime+0.2f)
        {
            mShowNumberEndTime = Time.realtimeSinceStartup-1;
            UpdateShowNumber();
            mAnimatorGameObject.SetActive(false);
        }
        else
        {
            if (mMyselfPlayer != null)
            {
                mMyselfPlayer.ResetCarMoney(mFinalJetton);
            }

            UIManager.HidePage(UIManager.WinJackpotPage_PATH);
            
        }
        
    }

    void OnDisable()
    {

    }

    private void OnCloseButtonClick1()
    {
       
        if (mClosetTouchTime == 0&& Time.realtimeSinceStartup < mShowNumberEndTime+0.2f)
        {
            mShowNumberEndTime = Time.realtimeSinceStartup-1;
            UpdateShowNumber();
            mAnimatorGameObject.SetActive(false);
        }
        else
        {
            if (mMyselfPlayer != null)
            {
                mMyselfPlayer.ResetCarMoney(mFinalJetton);
            }

            UIManager.HidePage(UIManager.WinJackpotPage_PATH);
            
        }

        
    }

    void InitButtonEvent_1()
    {
        mCloseMask.onClick.AddListener(OnCloseButtonClick);

    }

    void UpdateContentText1()
    {
        UpdateShowNumber();
    }

    public void Show_Init(int Win,float dieTime, long jeeton, UIGame4Player playerinfo)
    {
        mMyselfPlayer = playerinfo;
        mFinalJetton = jeeton;
        mShowNumberEndTime = dieTime-2+Time.realtimeSinceStartup;
        mShowNumberStartTime = Time.realtimeSinceStartup;
        mShowMoney = Win;
        UpdateShowNumber();
        StartCoroutine( WaitCallBack(dieTime));
    }

    /// <summary>
    /// The count runs for dieTime - 2 seconds and the page closes after dieTime seconds, so the
    /// final number stays visible for about two seconds. For example, with dieTime 5 the count ends
    /// at start+3 and the page hides at start+5. When dieTime is 2 or less, the end is not after
    /// the start, so the full amount shows at once.
    /// </summary>
    public void Show(int Win,float dieTime, long jeeton, UIGame4Player playerinfo)
    {
        mMyselfPlayer = playerinfo;
        mFinalJetton = jeeton;
        mShowNumberEndTime = dieTime - 2 + Time.realtimeSinceStartup;
        mShowNumberStartTime = Time.realtimeSinceStartup;
        mShowMoney = Win;
        UpdateShowNumber();
        StartCoroutine(WaitCallBack(dieTime));
    }

    void Show_1()
    {
    }

    void UpdateContentText_1()
    {
        // This is the same count-up computation as UpdateShowNumber.
        int number = (int)(Mathf.Lerp(0, mShowMoney, (Time.realtimeSinceStartup - mShowNumberStartTime) / (mShowNumberEndTime - mShowNumberStartTime)));
        if (Time.realtimeSinceStartup >= mShowNumberEndTime)
        {
            number = mShowMoney;
        }
                    
        int numberBits = mShowMoney.ToString().Length;
        mContentText.text = number.ToString().PadLeft( numberBits, '0');
    }
    
    void InitContentText_1()
    {
    }

    /// <summary>
    /// Does the same delayed finish as WaitCallBack: after dieTime seconds it applies the final
    /// chips and hides the page.
    /// </summary>
    private IEnumerator InitContentText_2(float dieTime)
    {
        yield return new WaitForSeconds(dieTime);
        if (mMyselfPlayer != null)
        {
            mMyselfPlayer.ResetCarMoney(mFinalJetton);
        }

        UIManager.HidePage(UIManager.WinJackpotPage_PATH);
    }

    void OnEnable()
    {

    }

    void DestoryImmediate()
    {
        mContentText = null;
        mAnimatorGameObject = null;
    }

    private void Update()
    {
        UpdateShowNumber();
    }

    void UpdateShowNumber()
    {
        // Mathf.Lerp clamps the elapsed fraction to 0..1, and the cast truncates. With Win 12345
        // and a 3 s window, at 1.5 s the fraction is 0.5 and the result is 6172.
        int number = (int)(Mathf.Lerp(0, mShowMoney, (Time.realtimeSinceStartup - mShowNumberStartTime) / (mShowNumberEndTime - mShowNumberStartTime)));
        // Forces the exact amount once the end time has passed. This also covers a window of zero
        // or negative length.
        if (Time.realtimeSinceStartup >= mShowNumberEndTime)
        {
            number = mShowMoney;
        }
            
        // Pads the number to the digit count of the final amount so its width stays fixed while
        // counting. For example, 6172 of 12345 shows as 06172.
        int numberBits = mShowMoney.ToString().Length;
        mContentText.text = number.ToString().PadLeft( numberBits, '0');
        
    }
    
}
