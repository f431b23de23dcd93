/*
 * Runs the tutorial page, whose back button hides the page and whose play button opens an external
 * tutorial video. Both buttons get their listeners in OnEnable and lose them in OnDisable, so the
 * page can be shown and hidden many times without duplicating clicks. InitGameList reads the game
 * list from LoginManager and visits each entry's name.
 */
using UnityEngine;
using UnityEngine.UI;

public class UITutorialPage : MonoBehaviour
{
    #region UI
    [SerializeField]
    private Button mBackButton;
    [SerializeField]
    private Button mPlayButton;

    [SerializeField]
    private GameObject mRootObj;

    [SerializeField]
    private GameObject mItemPrefab;

    #endregion

    #region 生命周期
    private void OnEnable()
    {
        mBackButton.onClick.AddListener(OnClickCloseButton);
        mPlayButton.onClick.AddListener(OnClickPlayButton);
    }


    // Use this for initialization
    void Start () {
		
	}

    private void OnDestroy()
    {

        // Unity calls OnDisable before OnDestroy, so the listeners are removed while these
        // references are still set.
        mBackButton = null;
        mPlayButton = null;

        mRootObj = null;
        mItemPrefab = null;
    }

    #endregion

    private void OnDisable()
    {
        mBackButton.onClick.RemoveListener(OnClickCloseButton);
        mPlayButton.onClick.RemoveListener(OnClickPlayButton);
    }

    public void InitGameList()
    {
        ClientProto.SC_CMD_GAMELIST_body gameList = LoginManager.Instance.GetGameList();
        // A null body or a null array skips the loop, and an empty array runs it zero times.
        if (gameList != null && gameList.gamelist != null)
        {
            for (int i = 0; i < gameList.gamelist.Length; i++)
            {
                ClientProto.GameDefineInfo info = gameList.gamelist[i];
                string gameName = info.name;
            }
        }
    }

    /// <summary>
    /// 关闭
    /// </summary>
    private void OnClickCloseButton()
    {
        Debug.Log("关闭邮件");
        SoundManager.Instance.Play_SE(CommonSound.CLOSE);
        UIManager.HidePage(UIManager.Tutorial_PATH);
    }

    private void OnClickPlayButton()
    {
        SoundManager.Instance.Play_SE(CommonSound.CLICK);
        Debug.Log("打开教程链接");

        // The link opens in the system's default handler, and the tutorial page stays open behind
        // it.
        Application.OpenURL("https://youtu.be/FEnRBKoZjcc");
    }
}
