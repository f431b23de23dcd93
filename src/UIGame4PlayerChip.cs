/*
 * Shows a player's bet chip on a poker table: one type icon from an array indexed by the pokerenum
 * value, an amount label, and a background sized to fit it. UpdateChip records type and count,
 * picks the icon, sizes the background through SetBg, then grows the chip root with a scale tween
 * unless skipped. PlayChipCollectAni later moves the root to the table chip position and hides it.
 * Both share chipTween and mCachePos: any running tween is killed first, and the root's anchored
 * position is cached once and restored after each collect.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public partial class UIGame4PlayerChip: UnityEngine.MonoBehaviour
{
    /// <summary>
    /// The single tween running on the chip root, either the scale-in or the collect move;
    /// ChipTweenKill stops and clears it.
    /// </summary>
    private DG.Tweening.Tween chipTween;
    [UnityEngine.SerializeField]
    private UnityEngine.GameObject[] mTypeArray;
    [UnityEngine.SerializeField]
    private UnityEngine.UI.Text mValueText;
    [UnityEngine.SerializeField]
    private UnityEngine.Transform mTableChipRootTrans;
    [UnityEngine.SerializeField]
    private UnityEngine.UI.Image mPlayerChipRootImage;
    /// <summary>
    /// Vector3.zero means not yet captured, so a root that really sits at zero is never cached or
    /// restored.
    /// </summary>
    private Vector3 mCachePos = Vector3.zero;
    private pokerenum mChipType;
    private long mChipCount;
	/// <summary>
	/// Kill(false) stops without completing, so OnComplete does not fire; restoring mCachePos here
	/// puts an interrupted collect move back in place.
	/// </summary>
	private void ChipTweenKill()
    {
        if (chipTween != null)
        {
            chipTween.Kill(false);
            chipTween = null;
            if (mCachePos != Vector3.zero)
            {
                this.mPlayerChipRootImage.rectTransform.anchoredPosition3D = mCachePos;
            }
        }
    }
	public void StartUp()
    {
		Debug.LogError((object)("StartUp:" + mValueText.gameObject.activeSelf));
        if (mValueText.gameObject.activeSelf)
        {
            for (int i = 0; i < this.mTypeArray.Length; i++)
            {
                this.mTypeArray[i].gameObject.SetActive(false);
            }
            // Needs at least four entries in mTypeArray; only the icon at index 3 stays visible.
            this.mTypeArray[3].gameObject.SetActive(true);
            return;
        }
    }
	public void StartUpCheck()
    {
        StartUp();
    }
	void Start()
    {
    }
	public void PlayChipCollectAni()
    {
        ChipTweenKill();
        if (mCachePos == Vector3.zero)
        {
            mCachePos = this.mPlayerChipRootImage.rectTransform.anchoredPosition3D;
        }
        // A CHECK, or a FOLD with zero chips, hides at once without moving.
        if (mChipType == pokerenum.CHECK || (mChipCount == 0L && mChipType == pokerenum.FOLD))
        {
            this.mPlayerChipRootImage.gameObject.SetActive(false);
            this.mPlayerChipRootImage.rectTransform.anchoredPosition3D = mCachePos;
        }
        else
        {
            this.mPlayerChipRootImage.rectTransform.anchoredPosition3D = mCachePos;
            // Moves to the table root's world position over 0.6 s; on completion it hides and
            // restores the cached position so the next UpdateChip starts from the original place.
            chipTween = this.mPlayerChipRootImage.rectTransform.DOMove(this.mTableChipRootTrans.position, 0.6f, false).SetEase(Ease.OutQuad).OnComplete(delegate
            {
                this.mPlayerChipRootImage.gameObject.SetActive(false);
                this.mPlayerChipRootImage.rectTransform.anchoredPosition3D = mCachePos;
            });
        }
    }
	public void PlayChipCollect()
    {
        PlayChipCollectAni();
    }
	public void UpdateChip(pokerenum type, long count, bool isSkip = false)
    {
        mChipType = type;
        mChipCount = count;
        for (int i = 0; i < this.mTypeArray.Length; i++)
        {
            this.mTypeArray[i].gameObject.SetActive(false);
        }
        // The enum value indexes mTypeArray directly, so the array order must match the pokerenum values.
        this.mTypeArray[(int)type].gameObject.SetActive(true);
        if (count == 0L)
        {
            mValueText.gameObject.SetActive(false);
        }
        else
        {
            mValueText.gameObject.SetActive(true);
        }
        // The text is set even for zero so SetBg can measure its preferred width.
        this.mValueText.text = NumberFormatter.Format(count);
        base.gameObject.SetActive(true);
        SetBg();
        // Zero count centres the icon at x = 0 and drops the root image alpha to 1/255, nearly
        // invisible while still active.
        if (count == 0L)
        {
            this.mTypeArray[(int)type].transform.transform.localPosition = new Vector3(0f, mTypeArray[(int)type].transform.transform.localPosition.y, mTypeArray[(int)type].transform.transform.localPosition.z);
            this.mPlayerChipRootImage.color = new Color(1f, 1f, 1f, 1f / 255f);
            mValueText.gameObject.SetActive(false);
        }
        else
        {
            // Puts the icon at the left edge using the width SetBg just set: a 100-wide chip gives
            // x = -(50 - 6) = -44.
            this.mTypeArray[(int)type].transform.transform.localPosition = new Vector3((float)(-1f * (base.transform.GetComponent<RectTransform>().sizeDelta.x / 2f - 6f)), mTypeArray[(int)type].transform.transform.localPosition.y, mTypeArray[(int)type].transform.transform.localPosition.z);
            this.mPlayerChipRootImage.color = new Color(1f, 1f, 1f, 1f);
            mValueText.gameObject.SetActive(true);
        }
        ChipTweenKill();
        if (isSkip)
        {
            this.mPlayerChipRootImage.transform.localScale = new Vector3(1f, 1f, 1f);
        }
        else
        {
            // Scales Y to 1 from its current value, which is 0 after Init or SimpleHide.
            chipTween = this.mPlayerChipRootImage.rectTransform.DOScaleY(1f, 0.4f);
        }
    }
	public void UpdateChipDisplay(pokerenum type, long count, bool isSkip = false)
    {
        UpdateChip(type, count, isSkip);
    }
	void OnDestroy()
    {
		this.mTypeArray = null;
		this.mValueText = null;
		this.mTableChipRootTrans = null;
		this.mPlayerChipRootImage = null;
    }
	void OnDisable()
    {
    }
	/// <summary>
	/// Shows the icon without hiding the others.
	/// </summary>
	public void UpdateShowImage(pokerenum type)
    {
        this.mTypeArray[(int)type].gameObject.SetActive(true);
    }
	/// <summary>
	/// Text width has a floor of 66: a preferred width of 80 sets the text rect to 125 and the chip
	/// to 124; 66 or less gives 66 and 100.
	/// </summary>
	private void SetBg()
    {
        if (mValueText.preferredWidth > 66f)
        {
            mValueText.GetComponent<RectTransform>().sizeDelta = new Vector2(44f + mValueText.preferredWidth + 1f, mValueText.GetComponent<RectTransform>().sizeDelta.y);
            base.transform.GetComponent<RectTransform>().sizeDelta = new Vector2(44f + mValueText.preferredWidth, this.transform.GetComponent<RectTransform>().sizeDelta.y);
        }
        else
        {
            mValueText.GetComponent<RectTransform>().sizeDelta = new Vector2(66f, mValueText.GetComponent<RectTransform>().sizeDelta.y);
            this.transform.GetComponent<RectTransform>().sizeDelta = new Vector2(100f, this.transform.GetComponent<RectTransform>().sizeDelta.y);
        }
    }
	public void ShowTypeImage(pokerenum type)
    {
        this.mTypeArray[(int)type].gameObject.SetActive(true);
    }
	public void SimpleHide()
    {
        ChipTweenKill();
        for (int i = 0; i < this.mTypeArray.Length; i++)
        {
            this.mTypeArray[i].gameObject.SetActive(false);
        }
        // Y scale 0 lets the next UpdateChip tween grow the chip from nothing.
        this.mPlayerChipRootImage.rectTransform.localScale = new Vector3(1f, 0f, 1f);
        this.mValueText.gameObject.SetActive(false);
        base.gameObject.SetActive(false);
    }
	void OnEnable()
    {
		
    }
    /// <summary>
    /// Same reset as SimpleHide: tween killed, icons and label hidden, Y scale 0, object inactive.
    /// </summary>
    public  void Init()
    {
        ChipTweenKill();
        for (int i = 0; i < this.mTypeArray.Length; i++)
        {
            this.mTypeArray[i].gameObject.SetActive(false);
        }
        this.mPlayerChipRootImage.rectTransform.localScale = new Vector3(1f, 0f, 1f);
        this.mValueText.gameObject.SetActive(false);
        base.gameObject.SetActive(false);
    }
}
