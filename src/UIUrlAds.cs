/*
 * Shows an advert image downloaded from a URL. OpenUrlAds records two deadlines on the realtime
 * clock and starts the download. When it finishes, the texture goes into the RawImage and the
 * loading circle is hidden. The button and the mask both close the page through UIManager.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class UIUrlAds : MonoBehaviour
{
    [SerializeField]
    private RawImage mShowImg;

    [SerializeField]
    private Button mCloseBtn;
    [SerializeField]
    private Button mCloseMask;

    [SerializeField]
    private GameObject mCircle;

    private float mClosePageTime;

    private float mCanCloseTime ;

    // Use this for initialization
    void Start ()
    {
        mCloseBtn.onClick.AddListener( OnCloseClick );
        mCloseMask.onClick.AddListener(OnCloseClick);
    }

    public void OpenUrlAds( string url )
    {
        // realtimeSinceStartup is unaffected by Time.timeScale, so these deadlines fall 3 and 2
        // real seconds after opening even if the game is paused.
        mClosePageTime =  Time.realtimeSinceStartup + 3.0f;
        mCanCloseTime = Time.realtimeSinceStartup + 2.0f;

        StartCoroutine(DownLoadTexture(url));
    }

    IEnumerator DownLoadTexture(string url)
    {
        WWW txtWWW = new WWW(url);
        yield return txtWWW;

        mShowImg.texture = txtWWW.texture;

        mCircle.gameObject.SetActive(false);
    }
    void OnCloseClick()
    {
        UIManager.HidePage(UIManager.UrlAdsPage_PATH);
    }
    // Update is called once per frame
    void Update () {
	
	}
}
