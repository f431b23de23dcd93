/*
 * Brief message popup. OpenTipsPage sets the text and the display time and scales the content
 * image up vertically over a quarter second, while Update hides the page once that time has passed
 * since Start.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class UITipsPage : MonoBehaviour {

    [SerializeField]
    Text mContentText;
    [SerializeField]
    Image mContentImage;


    float mStartPlayTime;
    float mCloseCD = 1.0f;

    

    private void OnDisable()
    {
    }

    void Start() {
        mStartPlayTime = Time.time;
    }
    private static void HandleOpenComplete()
    {
        
    }
    // Update is called once per frame
    void Update()
    {
        // The delay counts from Start, not from the OpenTipsPage call, so a later call changes
        // only the duration.
        if (Time.time - mStartPlayTime > mCloseCD) {
            UIManager.HidePage(UIManager.TipsPagePath);
        }
    }
    public void OpenTipsPage(string content, float cd = 1.0f) {
        this.mContentText.text = content;
        mCloseCD = cd;
        Tweener scaleTw = mContentImage.rectTransform.DOScaleY(1f, 0.25f).SetEase(Ease.OutQuad);
        scaleTw.OnComplete(HandleOpenComplete);
        Debug.LogError("OpenTipsPage:" + content+cd);
    }
    private void OnDestroy()
    {
        mContentText = null;
        mContentImage = null;
    }
    private void OnEnable()
    {
    }
}
