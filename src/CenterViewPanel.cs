/*
 * Drives a paged CenterView found among the child objects. The left and right buttons step a page
 * only when one exists on that side. Selecting opens a lobby page chosen by the centered item's
 * GameObject name. Start must run before any button or selection call, because _centerView stays
 * null until it does.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
 
///  滚动方块 
public class CenterViewPanel : MonoBehaviour
{
    [SerializeField]
    Button mLeftButton;
    [SerializeField]
    Button mRightButton;
 
    public int initPageIndex;
    CenterView _centerView = null;
 
    IEnumerator Start()
    {
        // Init and the jump to initPageIndex run only after the end of the first frame; until then
        // _centerView is null.
        yield return new WaitForEndOfFrame();
        _centerView = this.GetComponentInChildren<CenterView>();
        _centerView.Init();
        this._centerView.Page(initPageIndex, true);
    }
    /// <summary>
    /// 下一页
    /// </summary>
    private void OnRightButtonClicked()
    {
        if (_centerView.HasNextPage())  
            _centerView.NextPage();
    }
 
 
    /// <summary>
    /// 上一页
    /// </summary>
    private void OnLeftButtonClicked()
    {
        if(_centerView.HasPrePage())   
            _centerView.PrePage();
    }
 
    /// <summary>
    /// Listeners are added on each enable and removed on disable, so repeated enable cycles keep a
    /// single handler per button.
    /// </summary>
    void OnEnable()
    {
        if (mLeftButton)
        mLeftButton.onClick.AddListener(OnLeftButtonClicked);
        if(mRightButton)
        mRightButton.onClick.AddListener(OnRightButtonClicked);
    }
 
 
    /// <summary>
    /// RemoveAllListeners clears every runtime-added listener on these buttons, not only the two
    /// added in OnEnable; listeners set in the inspector are persistent and stay.
    /// </summary>
    void OnDisable()
    {
        if (mLeftButton)
            mLeftButton.onClick.RemoveAllListeners();
        if (mRightButton)
            mRightButton.onClick.RemoveAllListeners();
    }
	
 
	/// <summary>
	/// Plays the click sound, then maps the centered item's name to a page. The names "4", "5", "6"
	/// and "7" open with -10, and "100" opens with no argument. Any other name only plays the
	/// sound, and nothing opens while UILobby.Ins is null.
	/// </summary>
	public void OnSelectItem()
 	{
            RenteZo<SoundManager>.GetInstance().Play_SE(CommonSound.CLICK);
            if (_centerView.GetCenterItem().name == "4")
            {
                if (UILobby.Ins != null)
                {
                    UILobby.Ins.OpenPage4(-10);
                }
            }
            else if (_centerView.GetCenterItem().name == "5")
            {
                if (UILobby.Ins != null)
                {
                    UILobby.Ins.OpenPage5(-10);
                }
            }
            else if (_centerView.GetCenterItem().name == "100")
            {
                if (UILobby.Ins != null)
                {
                    UILobby.Ins.OpenPage100();
                }
            }
            else if (_centerView.GetCenterItem().name == "6")
            {
                if (UILobby.Ins != null)
                {
                    UILobby.Ins.OpenPage6(-10);
                }
            }
            else if (_centerView.GetCenterItem().name == "7")
            {
                if (UILobby.Ins != null)
                {
                    UILobby.Ins.OpenPage7(-10);
                }
            }
 	}
    
    /// <summary>
    /// Repeats the mapping in OnSelectItem, so a name added to one method must be added to the
    /// other.
    /// </summary>
    public void SelectCurrentItem()
    {
        RenteZo<SoundManager>.GetInstance().Play_SE(CommonSound.CLICK);
            if (_centerView.GetCenterItem().name == "4")
            {
                if (UILobby.Ins != null)
                {
                    UILobby.Ins.OpenPage4(-10);
                }
            }
            else if (_centerView.GetCenterItem().name == "5")
            {
                if (UILobby.Ins != null)
                {
                    UILobby.Ins.OpenPage5(-10);
                }
            }
            else if (_centerView.GetCenterItem().name == "100")
            {
                if (UILobby.Ins != null)
                {
                    UILobby.Ins.OpenPage100();
                }
            }
            else if (_centerView.GetCenterItem().name == "6")
            {
                if (UILobby.Ins != null)
                {
                    UILobby.Ins.OpenPage6(-10);
                }
            }
            else if (_centerView.GetCenterItem().name == "7")
            {
                if (UILobby.Ins != null)
                {
                    UILobby.Ins.OpenPage7(-10);
                }
            }
    }
}
