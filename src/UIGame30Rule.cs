/*
 * Drives a paged rules panel that exists as two parallel copies: obj with tabT, and objS with
 * tabTS. Both copies always show the same page. Enabling resets both to page 0, shows each page's
 * child "2" or "1" by language, and wires the buttons. Disabling unwires them. Previous and next
 * move the shared page index within bounds and swap the title sprites, and close hides the page
 * through UIManager.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIGame30Rule : MonoBehaviour {

    [SerializeField]
    GameObject[] obj;
    [SerializeField]
    Sprite[] title;
    [SerializeField]
    Button left;
    [SerializeField]
    Button right;
    [SerializeField]
    Button Close;
    [SerializeField]
    Image tabT;

    [SerializeField]
    GameObject[] objS;
    [SerializeField]
    Button leftS;
    [SerializeField]
    Button rightS;
    [SerializeField]
    Button CloseS;
    [SerializeField]
    Image tabTS;

    LanguageType lan;
    /// <summary>
    /// Indexes obj, objS and title together, so objS and title need at least obj.Length entries.
    /// </summary>
    int curPage = 0;

    /// <summary>
    /// Pairs with the AddListener calls in OnEnable; without this, each re-enable would add another
    /// handler copy and one click would move several pages.
    /// </summary>
    private void OnDisable() { 

        left.onClick.RemoveListener(PrevResult);
        right.onClick.RemoveListener(NextResult);
        Close.onClick.RemoveListener(CloseRuleUI);

        leftS.onClick.RemoveListener(PrevResult);
        rightS.onClick.RemoveListener(NextResult);
        CloseS.onClick.RemoveListener(CloseRuleUI);
    }

    // Update is called once per frame
    void Update () {
		
	}

    private void OnEnable()
    {
        curPage = 0;
        tabT.sprite = title[curPage];
        tabTS.sprite = title[curPage];
        // Only page 0 starts visible; every page must have children named "1" and "2" for the
        // lookups below.
        for( int i =0; i < obj.Length; ++i)
        {
            obj[i].SetActive(i == 0 ? true : false);
            objS[i].SetActive(i == 0 ? true : false);

            // For KEY_IN, child "2" is shown and "1" hidden; any other language gets the reverse.
            if( RenteZo<LocManager>.GetInstance().GetLanguage() == LanguageType.KEY_IN)
            {
                obj[i].transform.Find("2").gameObject.SetActive(true);
                obj[i].transform.Find("1").gameObject.SetActive(false);

                objS[i].transform.Find("2").gameObject.SetActive(true);
                objS[i].transform.Find("1").gameObject.SetActive(false);
            }
            else
            {
                obj[i].transform.Find("2").gameObject.SetActive(false);
                obj[i].transform.Find("1").gameObject.SetActive(true);

                objS[i].transform.Find("2").gameObject.SetActive(false);
                objS[i].transform.Find("1").gameObject.SetActive(true);
            }
        }

        left.onClick.AddListener(PrevResult);
        right.onClick.AddListener(NextResult);
        Close.onClick.AddListener(CloseRuleUI);

        leftS.onClick.AddListener(PrevResult);
        rightS.onClick.AddListener(NextResult);
        CloseS.onClick.AddListener(CloseRuleUI);
    }


    void PrevResult()
    {
        // On page 0 the click does nothing.
        if( curPage > 0)
        {
            obj[curPage].SetActive(false);
            objS[curPage].SetActive(false);
            --curPage;
            obj[curPage].SetActive(true);
            objS[curPage].SetActive(true);
            tabT.sprite = title[curPage];
            tabTS.sprite = title[curPage];
        }
    }

    void NextResult()
    {
        // With 3 pages, curPage stops at 2 and further clicks are ignored.
        if( curPage < obj.Length -1)
        {
            obj[curPage].SetActive(false);
            objS[curPage].SetActive(false);
            ++curPage;
            obj[curPage].SetActive(true);
            objS[curPage].SetActive(true);
            tabT.sprite = title[curPage];
            tabTS.sprite = title[curPage];
        }
    }

    void CloseRuleUI()
    {
        UIManager.HidePage(UIManager.GAME30_RULE_PAGE_PATH);
    }
}
