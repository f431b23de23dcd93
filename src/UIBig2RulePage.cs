/*
 * Rules panel with a horizontal and a vertical layout. Its two close buttons share one handler
 * that plays the close sound and hides the rules page, with listeners added in OnEnable and
 * removed in OnDisable.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class UIBig2RulePage : MonoBehaviour
{
    [SerializeField]
    private Button btnClose;

    [SerializeField]
    private Button btnCloseS;

    [SerializeField]
    private GameObject horizontalRoot;

    [SerializeField]
    private GameObject verticalRoot;

    private void OnDisable()
    {
        btnClose.onClick.RemoveListener(OnCloseButtonClick);
        btnCloseS.onClick.RemoveListener(OnCloseButtonClick);
    }

    private void Update()
    {
        // Checked every frame so rotating the screen swaps layouts; the unused root is flattened
        // to zero Y scale rather than deactivated, so both stay active.
        if (Screen.width > Screen.height)
        {
            horizontalRoot.transform.localScale = new Vector3(1, 1, 1);
            verticalRoot.transform.localScale = new Vector3(1, 0, 1);
        }
        else
        {
            horizontalRoot.transform.localScale = new Vector3(1, 0, 1);
            verticalRoot.transform.localScale = new Vector3(1, 1, 1);
        }
    }

    private void OnCloseButtonClick()
    {
        RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(BigTwoSoundId.BigTwo_Close));
        UIManager.HidePage(UIManager.GAME14_RULE_PAGE_PATH);
    }

    private void OnEnable()
    {
        btnClose.onClick.AddListener(OnCloseButtonClick);
        btnCloseS.onClick.AddListener(OnCloseButtonClick);
    }

    // Use this for initialization
    void Start()
    {

    }
}
