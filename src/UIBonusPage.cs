/*
 * Drives a bonus panel with a back button and a share button. Their listeners exist only while the
 * panel is enabled. Back plays a close sound and hides the page through UIManager; share only
 * plays a click sound and logs.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIBonusPage : MonoBehaviour
{
    [SerializeField]
    private Button mBackButton;

    [SerializeField]
    private Button mShareButton;

	void OnDestroy()
	{
        mBackButton = null;
        mShareButton = null;
	}

	void Start () {
		
	}
	
	void OnEnable()
	{
        mBackButton.onClick.AddListener(CloseCloseButtonHandler);
        mShareButton.onClick.AddListener(ShareButtonHandler);
	}

    void CloseCloseButtonHandler()
    {
        Debug.Log("关闭Bonus");
        SoundManager.Instance.Play_SE(CommonSound.CLOSE);
        UIManager.HidePage(UIManager.BonusPage_PATH);
    }

    void ShareButtonHandler()
    {
        SoundManager.Instance.Play_SE(CommonSound.CLICK);
        Debug.Log("分享");
    }

    void OnDisable()
    {
        mBackButton.onClick.RemoveListener(CloseCloseButtonHandler);
        mShareButton.onClick.RemoveListener(ShareButtonHandler);
    }

    public void BonusHandler()
    {
    }
};
