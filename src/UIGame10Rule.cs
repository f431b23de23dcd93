/*
 * Shows a localized rules page for game 10, with separate horizontal and vertical close buttons.
 * Start fills three title texts once; either close button plays a sound and hides the page by its
 * path.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIGame10Rule : MonoBehaviour
{

    [SerializeField]
    private Button close;

    [SerializeField]
    private Button close_v;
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
    private Text title3;

    private void OnCloseClicked()
    {
        // The close sound is looked up through the localization manager, so it can vary by locale.
        RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(BanderADuQSoundId.BANDERADuQ_UICLOSE));
        UIManager.HidePage(UIManager.DA_DU_ZHUANG_A_DU_Q_RULE_PAGE_PATH);
    }

    // Use this for initialization
    void Start()
    {
        RenRoom = GameObject.Find("ButtonHoom");
        string str1 = RenteZo<LocManager>.GetInstance().GetText(BanderADuQTextId.KEY_GAME10BDADuQ_TITLE1);
        string str2 = RenteZo<LocManager>.GetInstance().GetText(BanderADuQTextId.KEY_GAME10BDADuQ_TITLE2);
        string str3 = RenteZo<LocManager>.GetInstance().GetText(BanderADuQTextId.KEY_GAME10BDADuQ_TITLE3);
        // Localized text marks commas as "{CM}", and every occurrence is replaced, so "A{CM}B"
        // becomes "A,B".
        title1.text = str1.Replace("{CM}", ",");
        title2.text = str2.Replace("{CM}", ",");
        title3.text = str3.Replace("{CM}", ",");

    }

    private void OnEnable()
    {
        // Listeners are added here and removed in OnDisable, so re-enabling the page never stacks
        // a second handler.
        close.onClick.AddListener(OnCloseClicked);
        close_v.onClick.AddListener(OnCloseClicked);
    }

    // Update is called once per frame
    void Update()
    {

    }

    private void OnDisable()
    {
        close.onClick.RemoveListener(OnCloseClicked);
        close_v.onClick.RemoveListener(OnCloseClicked);
    }
}
