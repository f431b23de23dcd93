/*
 * Displays the logged-in account's head icon, name and coin count. Start fills all three from
 * LoginManager's account info. While the component is enabled, it listens on GlobalEventNotify for
 * a head change, which refreshes icon and name, and for event 18, which refreshes coins. The head
 * button opens the profile page. Listeners are added in OnEnable and removed in OnDisable, so they
 * pair up across enable cycles.
 */
using System;
using ClientProto;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class UIPlayerInfo : MonoBehaviour
{
    [SerializeField]
    Button mHeadButton;

    [SerializeField]
    Image mHeadImage;

    [SerializeField]
    Text mNameText;

    [SerializeField]
    Text mChipsText;

    /// <summary>
    /// When this is 6, coin values are shown divided by 100 with integer division, so 12345 becomes
    /// 123.
    /// </summary>
    [SerializeField]
    int CurId = 0;

    private void OnEventUserInfo(int rid, object data)
    {
        int iconID = 0;
        AccountBaseInfo baseInfo = LoginManager.GetInstance().GetAccountBaseInfo();
        if (baseInfo != null)
        {
            string icon = baseInfo.icon;
            // A null or empty icon string maps to icon 0. Any other value goes through int.Parse,
            // which throws if it is not a number.
            if (icon == null || (icon != null && icon.Length == 0))
            {
                iconID = 0;
            }
            else
            {
                iconID = int.Parse(icon);
            }
        }

        // This runs even when no account info exists, and then icon 0 is looked up.
        Sprite iconSprite = UIManager.GetHeadIconSprite(iconID);
        if (iconSprite != null)
        {
            if (mHeadImage != null)
            {
                mHeadImage.sprite = iconSprite;
            }
        }

        if (baseInfo != null)
        {
            mNameText.text = baseInfo.name;
        }
    }

    void OnDisable()
    {
        // The no-create accessor is used, so removal is skipped rather than creating a notifier
        // when none exists.
        if (GlobalEventNotify.GetInstanceWithoutCreate() != null)
        {
            GlobalEventNotify.GetInstanceWithoutCreate().RemoveListener(ObSystemEventType.ChangeMasterHead, OnEventUserInfo);
            GlobalEventNotify.GetInstanceWithoutCreate().RemoveListener(18, OnEventRefreshUserCoin);
        }

        mHeadButton.onClick.RemoveListener(UserInfoClickEvent);
    }

    void OnEventRefreshUserCoin(int rid, object data)
    {
        AccountBaseInfo baseInfo = LoginManager.GetInstance().GetAccountBaseInfo();
        if (baseInfo != null)
        {
            Int64 coin = baseInfo.coin;
            if (CurId == 6)
            {
                coin = coin / 100;
            }
            mChipsText.text = WelrovoUtils.CountByDot(coin);
        }
    }

    void UserInfoClickEvent()
    {
        UnityEngine.Debug.Log("弹出用户详情");
        SoundManager.GetInstance().Play_SE(CommonSound.CLICK);
        // The profile page is asked to fill itself only when it was shown and carries a
        // UIProfilePage component.
        GameObject obj = UIManager.ShowPage(UIManager.ProfilePage_PATH, false);
        if (obj != null)
        {
            UIProfilePage page = obj.GetComponent<UIProfilePage>();
            if (page != null)
            {
                page.SetData();
            }
        }
    }

    void OnEnable()
    {
        GlobalEventNotify.GetInstance().AddListener(ObSystemEventType.ChangeMasterHead, OnEventUserInfo);
        GlobalEventNotify.GetInstance().AddListener(18, OnEventRefreshUserCoin);
        mHeadButton.onClick.AddListener(UserInfoClickEvent);
    }

    // Use this for initialization
    void Start()
    {
        AccountBaseInfo baseInfo = LoginManager.GetInstance().GetAccountBaseInfo();
        if (baseInfo != null)
        {
            string userNameStr = baseInfo.name;
            mNameText.text = userNameStr;

            // This is the same conversion as in OnEventRefreshUserCoin, so the first display and
            // later updates agree.
            Int64 coin = baseInfo.coin;
            if (CurId == 6)
            {
                coin = coin / 100;
            }

            mChipsText.text = WelrovoUtils.CountByDot(coin);

            int iconID = 0;
            string icon = baseInfo.icon;
            if (icon == null || (icon != null && icon.Length == 0))
            {
                iconID = 0;
            }
            else
            {
                iconID = int.Parse(icon);
            }
            Sprite iconSprite = UIManager.GetHeadIconSprite(iconID);
            if (iconSprite != null)
            {
                mHeadImage.sprite = iconSprite;
            }
        }
    }

    void OnDestroy()
    {
        mHeadButton = null;
        mHeadImage = null;
        mNameText = null;
        mChipsText = null;
    }
}
