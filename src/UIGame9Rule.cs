/*
 * A Unity rule popup that fills three text labels with localized rule titles, swaps the "{CM}"
 * token for commas, and shows or hides a set of title objects according to the stored currency
 * preference. Start does this setup once, when the object first becomes active. The horizontal and
 * vertical close buttons are wired in OnEnable and unwired in OnDisable. Both buttons play the
 * UI-close sound and hide the rule page through UIManager.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIGame9Rule : MonoBehaviour
{
    [SerializeField]
    private Button close;
    [SerializeField]
    private Button close_v;
    [SerializeField]
    private GameObject RenRoom;
    [SerializeField]
    private GameObject Root_h;
    [SerializeField]
    private GameObject Root_v;

    [SerializeField]
    private Text title1;

    [SerializeField]
    private Text title2;

    [SerializeField]
    private GameObject[] titleAll;
    [SerializeField]
    private Text titleMain;
    /// <summary>
    /// Decides whether every titleAll entry is shown; Start recomputes it from the stored currency.
    /// </summary>
    private bool isIn =true;

    void init() {
        RenRoom = GameObject.Find("ButtonHoom");

        #region Thong bao language
        string thongbao = RenteZo<LocManager>.GetInstance().GetText(BanderQTextId.KEY_GAME9BDQ_RULE_TITLE2);
        string thongbaoLast = RenteZo<LocManager>.GetInstance().GetText(BanderQTextId.KEY_GAME9BDQ_RULE_TITLE3);
        string titleMainText = RenteZo<LocManager>.GetInstance().GetText(BanderQTextId.KEY_GAME9BDQ_RULE_TITLE1);

        title1.text = thongbao.Replace("{CM}", ",");
        title2.text = thongbaoLast.Replace("{CM}", ",");
        titleMain.text = titleMainText.Replace("{CM}", ",");

        if (PlayerPrefs.GetString(PlayerPrefData.currency).Contains("IN")) {
           isIn = false;
        } else {
            isIn = true;
        }

        for (int i = 0; i < titleAll.Length; i++)
        {
            titleAll[i].SetActive(isIn);
        }
        #endregion
    }

    void Start()
    {
        // GameObject.Find matches by name and returns null when no active object has that name;
        // its result overwrites any value set in the inspector.
        RenRoom = GameObject.Find("ButtonHoom");

        #region Thong bao language
        string thongbao = RenteZo<LocManager>.GetInstance().GetText(BanderQTextId.KEY_GAME9BDQ_RULE_TITLE2);
        string thongbaoLast = RenteZo<LocManager>.GetInstance().GetText(BanderQTextId.KEY_GAME9BDQ_RULE_TITLE3);
        string titleMainText = RenteZo<LocManager>.GetInstance().GetText(BanderQTextId.KEY_GAME9BDQ_RULE_TITLE1);

        // Every "{CM}" occurrence becomes a comma, so the localized text "A{CM} B" shows as "A,
        // B".
        title1.text = thongbao.Replace("{CM}", ",");
        title2.text = thongbaoLast.Replace("{CM}", ",");
        titleMain.text = titleMainText.Replace("{CM}", ",");

        // This is a case-sensitive substring test: a stored "INR" sets isIn to false and hides the
        // titles, while "USD" or "inr" keeps them visible.
        if (PlayerPrefs.GetString(PlayerPrefData.currency).Contains("IN"))
        {
            isIn = false;
        }
        else
        {
            isIn = true;
        }
        for (int i = 0; i < titleAll.Length; i++)
        {
            titleAll[i].SetActive(isIn);
        }
        #endregion

    }

    void OnClosePopup()
    {
        // The sound name is resolved through LocManager and played before the page is hidden.
        RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(BanderQSoundId.BANDERQ_UICLOSE));
        UIManager.HidePage(UIManager.DA_DU_ZHUANG_Q_RULE_PAGE_PATH);
    }

    private void RegisterUIEvents()
    {
        close.onClick.AddListener(OnClosePopup);
        close_v.onClick.AddListener(OnClosePopup);
    }
    void OnClosePopupo()
    {
        RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(BanderQSoundId.BANDERQ_UICLOSE));
        UIManager.HidePage(UIManager.DA_DU_ZHUANG_Q_RULE_PAGE_PATH);
    }

    private void DeRegisterUIEvents()
    {
        close.onClick.RemoveListener(OnClosePopup);
        close_v.onClick.RemoveListener(OnClosePopup);
    }


    private void returnMenu()
    {
    }

    void Update()
    {

    }

    /// <summary>
    /// Each enable adds both close listeners again; each disable removes them, so a button
    /// triggers closing once.
    /// </summary>
    private void OnEnable()
    {
        close.onClick.AddListener(OnClosePopup);
        close_v.onClick.AddListener(OnClosePopup);
    }

    private void OnDisable()
    {
        UnregisterCloseButtons();
    }

    private void UnregisterCloseButtons()
    {
        // Removal matches OnClosePopup on this instance, so it undoes exactly the listeners
        // OnEnable added.
        close.onClick.RemoveListener(OnClosePopup);
        close_v.onClick.RemoveListener(OnClosePopup);
    }
}
