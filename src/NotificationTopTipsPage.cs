#region using
using DG.Tweening;
using Multimedia;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
#endregion
public class NotificationTopTipsPage : MonoBehaviour
{
    #region 获取组件信息
    [SerializeField]
    private Button mCloseButton;
    [SerializeField]
    private Text mContentText;
    [SerializeField]
    private Image mRootImage;
    #endregion

    #region Mono
    private void Start()
    {
    }


    private float closeTime = -1f;


    private void OnEnable()
    {
        // The listener is added on enable and removed on disable, so repeated activation never
        // stacks handlers.
        mCloseButton.onClick.AddListener(OnCloseClicked);
    }

     private void OnCloseClicked()
    {
        RenteZo<SoundManager>.GetInstance().cbb(mt.xu);
        mRootImage.rectTransform.DOAnchorPosY(0f,0.4f).SetDelay(0.1f).SetEase(Ease.OutQuad).OnComplete(()=>{
            mn.bas(mn.sz);
        });
    }

    private void OnDisable()
    {
        mCloseButton.onClick.RemoveListener(OnCloseClicked);
    }

    public void cbk(string content)
    {
        // Real time is used, so the five-second auto close still runs when timeScale is changed or
        // zero.
        closeTime = Time.realtimeSinceStartup + 5f;
        mContentText.text = content;
        // Moving up by the banner's own height slides it fully into view from its rest position at
        // y 0.
        float targetValue = mRootImage.rectTransform.sizeDelta.y * -1f;
        Tweener tw = (mRootImage.rectTransform.DOAnchorPosY(targetValue, 0.4f).SetDelay(0.1f).SetEase(Ease.OutQuad));

        tw.OnComplete(()=>{
        });
    }
    private void OnDestroy()
    {
        mCloseButton = null;
        mContentText = null;
        mRootImage = null;
    }
    private void Update()
    {
        // A negative closeTime means no close is pending; resetting it first keeps the close tween
        // from starting again every frame.
        if(closeTime >= 0f && Time.realtimeSinceStartup > closeTime)
        {
            closeTime = -1f;
           
            mRootImage.rectTransform.DOAnchorPosY(0f,0.4f).SetDelay(0.1f).SetEase(Ease.OutQuad).OnComplete(()=>{
                mn.bas(mn.sz);
            });
        }
    }

    #endregion

}
