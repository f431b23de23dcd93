/*
 * Builds a simple drop-down from UI buttons. Any of three buttons toggles a list panel. On
 * opening, the panel is filled with one prefab instance per stored string, stacked downward, and
 * on closing those instances are destroyed. Clicking an item copies its label into the current
 * text, passes that string to onValueChange, closes the list and then reports the index of the
 * first matching value through onItemEvent. AddValue and Clear maintain the values, and static
 * helpers turn a stored or system language into a code string and an enum.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public class UIDropDown : MonoBehaviour
{
    /// <summary>
    /// Spacing between stacked items and the height each item adds to the panel; for example, three
    /// values give a panel 96 high with items at y 0, -32 and -64.
    /// </summary>
    const int mItemHeight = 32;
    const int mListViewEmptyHeight = 8;

    [SerializeField]
    private Button mDropDownBtn;
    [SerializeField]
    private Button mDropDownImgBtn;
    [SerializeField]
    private GameObject mListViewGo;
    [SerializeField]
    private GameObject mItemPrefab;
    [SerializeField]
    public Text mCurText;
    [SerializeField]
    private Button hideImageBtn;
    [SerializeField]
    private  List<string> valueLists;

    public delegate void OnItemEvent(int a);
    public OnItemEvent onItemEvent;

    public delegate void OnValueChange(string a);
    public OnValueChange onValueChange;

    void Awake()
    {
    }

    void OnDestroy()
    {
        mDropDownBtn = null;
        mDropDownImgBtn = null;
        mListViewGo = null;
        mItemPrefab = null;
        mCurText = null;
        hideImageBtn = null;
    }

    /// <summary>
    /// Listeners added here are removed in OnDisable, so each enable leaves one subscription per
    /// button; the hide button stays inactive until the list opens.
    /// </summary>
    void OnEnable()
    {
        mDropDownBtn.onClick.AddListener(this.OnClick);
        mDropDownImgBtn.onClick.AddListener(this.OnClick);
        hideImageBtn.onClick.AddListener(this.OnClick);
        hideImageBtn.gameObject.SetActive(false);
    }

    void OnDisable()
    {
        mDropDownBtn.onClick.RemoveListener(this.OnClick);
        mDropDownImgBtn.onClick.RemoveListener(this.OnClick);
        hideImageBtn.onClick.RemoveListener(this.OnClick);
    }

    void OnDropDownHide()
    {
        hideImageBtn.gameObject.SetActive(false);

        // Destroy takes effect only at the end of the frame, so childCount and GetChild(i) stay
        // stable while this loop runs.
        for (int i = 0; i < mListViewGo.transform.childCount; ++i)
        {
            var index = i;
            mListViewGo.transform.GetChild(i).GetComponent<Button>().onClick.RemoveListener(() =>
            {
                OnItemClick(mListViewGo.transform.GetChild(index).gameObject);
            });

            Object.Destroy(mListViewGo.transform.GetChild(i).gameObject);
        }

        mListViewGo.SetActive(false);
    }

    void OnDropDownShow()
    {
        hideImageBtn.gameObject.SetActive(true);

        // With no values, the panel keeps its width and uses the fixed empty height instead of
        // zero.
        if (valueLists.Count == 0)
        {
            mListViewGo.GetComponent<RectTransform>().sizeDelta = new Vector2(mListViewGo.GetComponent<RectTransform>().sizeDelta.x, mListViewEmptyHeight);
        }
        else
        {
            for (int i = 0; i < valueLists.Count; ++i)
            {
                var tmpTrans = Instantiate(mItemPrefab, mListViewGo.transform).transform;
                tmpTrans.localPosition = new Vector3(0, mItemHeight * i * -1, 0);
                OnItemInit(tmpTrans, i);
            }

            mListViewGo.GetComponent<RectTransform>().sizeDelta = new Vector2(mListViewGo.GetComponent<RectTransform>().sizeDelta.x, mItemHeight * valueLists.Count);
        }

        mListViewGo.SetActive(true);
    }

    void OnItemClick(GameObject aGo)
    {
        // Expects the item prefab to have a child named Item_Text holding the label.
        mCurText.text = aGo.transform.Find("Item_Text").GetComponent<Text>().text;

        if (onValueChange != null)
        {
            onValueChange(mCurText.text);
        }

        OnDropDownHide();

        // The index is found by comparing text, so with duplicate values the first match is
        // reported, and nothing fires if the text is not in the list.
        if (onItemEvent != null)
        {
            for (int i = 0; i < valueLists.Count; ++i)
            {
                if (mCurText.text == valueLists[i])
                {
                    onItemEvent(i);
                    break;
                }
            }
        }
    }

    void OnItemInit(Transform aTrans, int aIndex)
    {
        var button = aTrans.Find("Item_Checkmark").GetComponent<Image>();
        aTrans.GetComponentInChildren<Text>().text = valueLists[aIndex];
        if (valueLists[aIndex] == mCurText.text)
        {
            button.enabled = true;
        }
        else
        {
            button.enabled = false;
        }
        aTrans.GetComponent<Button>().onClick.AddListener(() => OnItemClick(aTrans.gameObject) );
        // The instance is named after its index, so the third item is named "2".
        aTrans.name = aIndex + string.Empty;
        aTrans.gameObject.SetActive(true);
    }

    void OnClick()
    {
        // Whether the panel is active is the only open or closed state.
        if (mListViewGo.activeSelf)
        {
            OnDropDownHide();
        }
        else
        {
            OnDropDownShow();
        }
    }

    // 드라비 언어
    public static DraviLanguageType GetDraviLanguageType()
    {
        var language = GetLanguageString();

        // Any stored code other than EN, TH or IN falls back to the IN value.
        var type = DraviLanguageType.enLanguage_IN;
        switch (language)
        {
            case "EN":
                type = DraviLanguageType.enLanguage_EN;
                break;
            case "TH":
                type = DraviLanguageType.enLanguage_TH;
                break;
            case "IN":
                type = DraviLanguageType.enLanguage_IN;
                break;
        }
        return type;
    }

    // 드라비 언어
    public static string GetLanguageString()
    {
        // A saved preference wins; only when it is missing or empty does the device language
        // decide, and any language other than Indonesian or Thai gives "EN".
        var type = PlayerPrefs.GetString(TableManager.APP_LANGS, string.Empty);
        if (string.IsNullOrEmpty(type))
        {
            if (Application.systemLanguage == SystemLanguage.Indonesian)
                type = "IN";
            else if (Application.systemLanguage == SystemLanguage.Thai)
                type = "TH";
            else
                type = "EN";
        }

        return type;
    }

    public void AddValue(string aValue)
    {
        if (valueLists == null)
        {
            valueLists = new List<string>();
        }

        if (valueLists != null)
        {
            valueLists.Add(aValue);
        }

        // The first value added while nothing is shown becomes the displayed value.
        if (mCurText.text == string.Empty)
        {
            mCurText.text = aValue;
        }
    }

    public void Clear()
    {
        if (valueLists == null)
        {
            valueLists = new List<string>();
        }
        valueLists.Clear();
        // Emptying the text means the next AddValue call becomes the displayed value.
        mCurText.text = string.Empty;
    }
}
