/*
 * Shows a row of betting-action buttons, keeps at most one of them pre-selected, and slides the
 * bar's root image between y 0 and y -110. Clicks reach the click handler through
 * EventTriggerListener handlers added in OnEnable and removed in OnDisable. The handler maps the
 * clicked object's name to a slot index, toggles that slot, stores the choice through
 * UIGame4Root.SetSelectUser and forwards it to an optional second bar. ShowUserBar picks the
 * visible slots for a type, adjusts the stored choice to fit, re-marks it and starts the slide
 * tween.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

/// <summary>
/// user点击
/// </summary>
public class UIGame4UserBar : MonoBehaviour
{
    /// <summary>
    /// Slots are addressed by index: 1 to 6 match the button names in the click handler, and
    /// ShowUserBar reads slots 0 to 7, so the array needs at least eight entries.
    /// </summary>
    [SerializeField]
    private UIGame4UserBarItem[] mUserBarItemArray;
    [SerializeField]
    private Image mRootImage;
    /// <summary>
    /// The second bar's OnSelectUserHandle only redraws and does not report back, so the two bars
    /// do not call each other in a loop.
    /// </summary>
    [SerializeField]
    private UIGame4UserBar mSyncAnotherUserBar;

    /// <summary>
    /// Holds the latest slide tween so CloseUserBar can stop it; only OpenUserBar's tween clears it
    /// on completion.
    /// </summary>
    private Tween mCloseTween = null;

    /// <summary>
    /// Values for ShowUserBar's type argument, which compares against the literals 0, 1 and 2.
    /// </summary>
    public const int TYPE_OPEN_BET = 0;
    public const int TYPE_OPEN_CALL = 1;
    public const int TYPE_OPEN_ALLIN = 2;

    private void OnDestroy()
    {
        mUserBarItemArray = null;
        mRootImage = null;
    }
 

    /// <summary>
    /// 关闭
    /// </summary>
    public void CloseUserBar()
    {
        if (mCloseTween != null)
        {
            // Killing without completing skips the OnComplete callback; the y position is then
            // snapped directly.
            mCloseTween.Kill(false);
            mCloseTween = null;
        }
        mRootImage.rectTransform.localPosition = new Vector3(mRootImage.rectTransform.localPosition.x, -110f, mRootImage.rectTransform.localPosition.z);
    }
   
    void OnEnable()
    {//单一操作不支持多选
        // Slot 0 also gets the handler; the matching removal in OnDisable keeps repeated enables
        // from adding it twice.
        for (int nIndex = 0; nIndex < mUserBarItemArray.Length; nIndex++)
        {
            if (mUserBarItemArray[nIndex] != null)
            {  //按钮设置监听方法
                EventTriggerListener.Get(mUserBarItemArray[nIndex].gameObject).onClick += On_UserBarItem_onClick;
            }
        }
    }
    private void On_UserBarItem_onClick(GameObject go, PointerEventData eventData)
    {
        SoundManager.GetInstance().Play_SE(CommonSound.CLICK);
        UIGame4UserBarItem tempItem = go.GetComponent<UIGame4UserBarItem>();
        if (tempItem != null)
        {
            tempItem.PlayClickAnimator();
        }

        // A name matching none of the six leaves nIndex at 0, so the toggle below acts on slot 0.
        string strname = go.name;
        int nIndex = 0;
        if (strname.Equals("FoldButton"))
        {
            nIndex = 1;
        }
        else if (strname.Equals("CheckFoldButton"))
        {
            nIndex = 2;
        }
        else if (strname.Equals("CheckButton"))
        {
            nIndex = 3;
        }
        else if (strname.Equals("CallAnyButton"))
        {
            nIndex = 4;
        }
        else if (strname.Equals("CallButton"))
        {
            nIndex = 5;
        }
        else if (strname.Equals("AllInButton"))
        {
            nIndex = 6;
        }

        // Clears every other slot from 1 upward so only one choice stays marked.
        for (int i = 1; i < mUserBarItemArray.Length; i++)
        {
            if (i != nIndex)
            {
                if (mUserBarItemArray[i] != null)
                {
                    mUserBarItemArray[i].UnSelect();
                }
            }
        }

        // A second click on the selected slot clears it and reports 0; otherwise it becomes the
        // choice, e.g. clicking CallButton stores 5 and sends selectRes 5.
        if (nIndex < mUserBarItemArray.Length)
        {
            if (mUserBarItemArray[nIndex].IsSelect())
            {
                Debug.Log("UnSelcet:" + nIndex);
                mUserBarItemArray[nIndex].UnSelect();
                UIGame4Root.GetInstance().SetSelectUser(0);

                if (mSyncAnotherUserBar != null)
                {
                    mSyncAnotherUserBar.OnSelectUserHandle(new TexaspokerProto.SC_SUBS_PRE_SELECTION
                    {
                        selectRes = 0
                    });
                }
            }
            else
            {
                mUserBarItemArray[nIndex].Select();
                Debug.Log("Select:" + nIndex);
                UIGame4Root.GetInstance().SetSelectUser(nIndex);

                if (mSyncAnotherUserBar != null)
                {
                    mSyncAnotherUserBar.OnSelectUserHandle(new TexaspokerProto.SC_SUBS_PRE_SELECTION
                    {
                        selectRes = nIndex
                    });
                }
            }
        }
    }

    public void OnSelectUserHandle(TexaspokerProto.SC_SUBS_PRE_SELECTION message)
    {
        for (int i = 0; i < mUserBarItemArray.Length; i++)
        {
            if (mUserBarItemArray[i] != null)
            {
                mUserBarItemArray[i].UnSelect();
            }
        }

        // 0 means no choice; a positive value is used directly as the slot index.
        int nIndex = message.selectRes;
        if (nIndex > 0)
        {
            mUserBarItemArray[nIndex].Select();
        }
    }
    private void OnDisable()
    {
        for (int nIndex = 0; nIndex < mUserBarItemArray.Length; nIndex++)
        { //去掉按钮监听
            if (mUserBarItemArray[nIndex] != null)
            {
                EventTriggerListener.Get(mUserBarItemArray[nIndex].gameObject).onClick -= On_UserBarItem_onClick;
            }
        }
    }
    public void ShowUserBar(int type)
    {
        // Read once before the remaps below, so each check tests the choice as it was on entry.
        int _t = UIGame4Root.GetInstance().GetUserSelectIndex();
        // One flag per slot 0 to 7; unflagged slots are hidden, so a type other than 0, 1 or 2
        // hides all of them.
        bool[] _enables = new bool[8];
        if (type == 0)
        { //打开下注
            _enables[1] = true;
            _enables[2] = true;
            _enables[3] = true;
            _enables[4] = true;

        }
        else if (type == 1)
        { //打开call
            _enables[1] = true;
            _enables[4] = true;
            _enables[5] = true;


            // A stored CheckFoldButton choice (2) becomes FoldButton (1), and a stored CheckButton
            // choice (3) is cleared.
            if (_t == 2)
            {
                UIGame4Root.GetInstance().SetSelectUser(1);
            }
            if (_t == 3)
            {
                UIGame4Root.GetInstance().SetSelectUser(0);
            }

        }
        else if (type == 2)
        { //都可以
            _enables[1] = true;
            _enables[6] = true;


            if (_t == 2)
            {
                UIGame4Root.GetInstance().SetSelectUser(1);
            }
            if (_t == 3)
            {
                UIGame4Root.GetInstance().SetSelectUser(0);
            }

            // CallAnyButton (4) becomes AllInButton (6) and CallButton (5) is cleared.
            if (_t == 4)
            {
                UIGame4Root.GetInstance().SetSelectUser(6);
            }
            if (_t == 5)
            {
                UIGame4Root.GetInstance().SetSelectUser(0);
            }
        }

        for (int i = 0; i < mUserBarItemArray.Length; i++)
        {
            if (mUserBarItemArray[i] != null)
            {
                mUserBarItemArray[i].UnSelect();
            }
        }
        for (int i = 0; i < _enables.Length; i++)
        {
            if (mUserBarItemArray[i] != null)
            {
                if (_enables[i])
                {
                    mUserBarItemArray[i].gameObject.SetActive(true);
                }
                else
                {
                    mUserBarItemArray[i].gameObject.SetActive(false);
                }
            }
        }

        // Reads the choice after the remaps, so for type 1 with a stored 2 the FoldButton slot
        // ends up marked.
        if (UIGame4Root.GetInstance().GetUserSelectIndex() > 0)
        {
            mUserBarItemArray[UIGame4Root.GetInstance().GetUserSelectIndex()].Select();
        }

        // Slides to y 0 over 0.4 s after a 0.1 s delay; the empty callback leaves mCloseTween set
        // afterwards.
        mCloseTween = mRootImage.rectTransform.DOLocalMoveY(0f, 0.4f).SetDelay(0.1f).SetEase(Ease.OutQuad).OnComplete(() => { });
    }

    public void OpenUserBar()
    {
        // Moves to the same y that CloseUserBar snaps to, with the same timing as ShowUserBar.
        mCloseTween = mRootImage.rectTransform.DOLocalMoveY(-110, 0.4f).SetDelay(0.1f).SetEase(Ease.OutQuad).OnComplete(() => { mCloseTween = null; });
    }

    void Start()
    {
    }
}
