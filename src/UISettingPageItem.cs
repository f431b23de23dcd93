/*
 * Represents one selectable language row. InitUI stores the language tag and a callback, and a
 * click passes this item to that callback so the receiver can read the tag through GetTag.
 * SetMarkShow shows or hides the selection mark and switches the label between white and black.
 * The click listener exists only while the object is enabled.
 */
using UnityEngine.UI;
using UnityEngine;

public class UISettingPageItem : MonoBehaviour
{
    [SerializeField]
    private Button mItemButton;
    [SerializeField]
    private Text mLanguageText;
    [SerializeField]
    private Image mMarkImage;
    private string mLanguageTag = string.Empty;
    public delegate void OnItemEvent(UISettingPageItem item);
    public OnItemEvent onItemEvent;

    public void InitUI(FenbeNex.LocalizationItem item,OnItemEvent call_back)
    {
        mLanguageTag = item.mLanguage;
        onItemEvent = call_back;
        mLanguageText.text = item.mLanguageDes;
    }

    void OnDestroy()
    {
        onItemEvent = null;

        mItemButton =null;
        mLanguageText =null;
        mMarkImage =null;
    }

    void OnDisable()
    {
        mItemButton.onClick.RemoveListener(OnClickItemButton);
    }

    public string GetTag()
    {
        return mLanguageTag;
    }

    void OnClickItemButton()
    {
        // Clicks do nothing until InitUI sets a callback.
        if(onItemEvent != null)
        {
            onItemEvent.Invoke(this);
        }
    }

    void OnEnable()
    {             
        mItemButton.onClick.AddListener(OnClickItemButton);
    }

    public void SetMarkShow(bool state)
    {
        mMarkImage.gameObject.SetActive(state);
        if(state)
        {
            mLanguageText.color = Color.white;
        }
        else
        {
            mLanguageText.color = Color.black;
        }
    }

    // Use this for initialization
    void Start()
    {

    }
}
