/*
 * Shows a rule page with two close buttons and four localized title texts. Start fills the titles
 * once from LocManager, turning each "{CM}" placeholder into a comma. OnEnable subscribes onCLic
 * to both buttons and OnDisable removes it, so a click on either button plays the close sound and
 * hides the page through UIManager.
 */
using UnityEngine;
using UnityEngine.UI;
public class UIGame11Rule : MonoBehaviour
{

    [SerializeField] private Button close;
    [SerializeField] private Button close_v;
    [SerializeField] private GameObject RenRoom;
    [SerializeField] private GameObject Root_h;
    [SerializeField] private GameObject Root_v;
    //字串 ====================================
    [SerializeField] private Text title1;
    [SerializeField] private Text title2;
    [SerializeField] private Text title3;
    [SerializeField] private Text title4;

    void Update()
    {
    }

    // Use this for initialization
    private void Start()
    {
        // Replaces any serialized RenRoom value with the result of a scene lookup, which is null
        // if no active object named "ButtonHoom" exists.
        RenRoom = GameObject.Find("ButtonHoom");

        // The placeholder swap turns, for example, "A{CM}B" into "A,B".
        title1.text = RenteZo<LocManager>.GetInstance().GetText(BanderSKTextId.Key_GAME11BDSK_RULE_TITLE1).Replace("{CM}", ",");
        title2.text = RenteZo<LocManager>.GetInstance().GetText(BanderSKTextId.Key_GAME11BDSK_RULE_TITLE2).Replace("{CM}", ",");
        title3.text = RenteZo<LocManager>.GetInstance().GetText(BanderSKTextId.Key_GAME11BDSK_RULE_TITLE3).Replace("{CM}", ",");
        title4.text = RenteZo<LocManager>.GetInstance().GetText(BanderSKTextId.Key_GAME11BDSK_RULE_TITLE4).Replace("{CM}", ",");
    }

    //委派 按下事件
    private void addCloseListeners()
    {
        close.onClick.AddListener(onCLic);
        close_v.onClick.AddListener(onCLic);
    }

    //委派 按下事件
    private void removeCloseListeners()
    {
        close.onClick.RemoveListener(onCLic);
        close_v.onClick.RemoveListener(onCLic);
    }
    //無作用
    private void handleBack()
    {
    }

    //按鈕按下事件 關閉玩法頁
    private void closeRule()
    {
        RenteZo<SoundManager>.GetInstance()
            .Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(BanderSKSoundId.BANDERSK_UICLOSE));
        UIManager.HidePage(UIManager.SA_KONG_RULE_PAGE_PATH);
    }

    public UIGame11Rule()
    {
    }

    void OnEnable()
    {
        // Listeners are added on every enable. The matching removal in OnDisable keeps one
        // subscription per enable cycle, so re-enabling the page does not stack duplicate onCLic
        // calls.
        close.onClick.AddListener(onCLic);
        close_v.onClick.AddListener(onCLic);
    }

    void OnDisable()
    {
        removeAction();
    }

    private void onCLic()
    {
        // Looks up the close sound name from LocManager and plays it, then hides the page
        // registered at SA_KONG_RULE_PAGE_PATH.
        RenteZo<SoundManager>.GetInstance()
            .Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(BanderSKSoundId.BANDERSK_UICLOSE));
        UIManager.HidePage(UIManager.SA_KONG_RULE_PAGE_PATH);
    }

    private void removeAction()
    {
        close.onClick.RemoveListener(onCLic);
        close_v.onClick.RemoveListener(onCLic);
    }

    /// <summary>
    /// Repeats Start's lookup and text fill, so calling it reapplies the current localized strings
    /// to all four titles.
    /// </summary>
    private void refreshTitles()
    {
        RenRoom = GameObject.Find("ButtonHoom");

        title1.text = RenteZo<LocManager>.GetInstance().GetText(BanderSKTextId.Key_GAME11BDSK_RULE_TITLE1).Replace("{CM}", ",");
        title2.text = RenteZo<LocManager>.GetInstance().GetText(BanderSKTextId.Key_GAME11BDSK_RULE_TITLE2).Replace("{CM}", ",");
        title3.text = RenteZo<LocManager>.GetInstance().GetText(BanderSKTextId.Key_GAME11BDSK_RULE_TITLE3).Replace("{CM}", ",");
        title4.text = RenteZo<LocManager>.GetInstance().GetText(BanderSKTextId.Key_GAME11BDSK_RULE_TITLE4).Replace("{CM}", ",");
    }
}
