/*
 * Keeps one action button's selected flag and shows it by tinting its mark image, button image and
 * text. Select sets the flag and applies the colour RGB 253, 222, 15 out of 255; UnSelect clears
 * it and restores opaque white; IsSelect reports it. PlayClickAnimator is independent of the
 * selection state.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// user按钮按下
/// </summary>
public class UIGame4UserBarItem : MonoBehaviour {
    [SerializeField]
    private Image mButtonImage;
    [SerializeField]
    private Text mButtonText;
    [SerializeField]
    private Image mMarkImage;

    [SerializeField]
    private Animator mAnimator;
    /// <summary>
    /// 是否选中
    /// </summary>
    private bool mIsSelected = false;

    private void Start()
    {
    }

    private void OnEnable()
    {
    }

    private void OnDisable()
    {
    }

    /// <summary>
    /// 按下动画
    /// </summary>
    public void PlayClickAnimator()
    {
        if (mAnimator != null)
        {
            // Restarts state "ui_quan" on layer 0 from its beginning, so rapid clicks replay it
            // each time.
            mAnimator.Play("ui_quan",0,0f);
        }
    }
   /// <summary>
   /// 解除选中
   /// </summary>
    public void UnSelect()
    {
        mIsSelected = false;
        // Each graphic is optional and skipped when unassigned, while the flag is always updated.
        if (mMarkImage != null)
        {
            mMarkImage.color = new Color(1f, 1f, 1f, 1f);
        }
        if (mButtonImage != null)
        {
            mButtonImage.color = new Color(1f, 1f, 1f, 1f);
          
        }
        if (mButtonText != null)
        {
            mButtonText.color = new Color(1f, 1f, 1f, 1f);
        }
    }

    /// <summary>
    /// 是不是选中
    /// </summary>
    /// <returns></returns>
    public bool IsSelect()
    {
        return mIsSelected;
    }

    private void OnDestroy()
    {
        mButtonImage = null;
        mButtonText = null;
        mMarkImage = null;
        mAnimator = null;
    }

    /// <summary>
    /// 选中
    /// </summary>
    public void Select()
    {
        mIsSelected = true;
      
        if (mMarkImage != null)
        {
            mMarkImage.color = new Color(253f/255, 222f / 255, 15f / 255, 1f);
        }
        if (mButtonImage != null)
        {
            mButtonImage.color = new Color(253f / 255, 222f / 255, 15f / 255, 1f);
           
        }
        if (mButtonText != null)
        {
            mButtonText.color = new Color(253f / 255, 222f / 255, 15f / 255, 1f);
        }
    }
}
