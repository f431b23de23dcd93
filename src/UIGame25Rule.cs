/*
 * Drives a two-page rules panel that exists as two parallel widget sets, a plain set and an "S"
 * set, and every handler updates both. OnEnable attaches the same three handlers to both sets'
 * buttons, and OnDisable removes them, so listeners don't stack up when the panel is re-enabled.
 * Previous and next clamp pageN to 1..2, swap the visible page objects and write "n/2" into both
 * labels. Return hides the panel through UIManager. UpDate_Pyimg fills both icon arrays from odds
 * data using the shared icon table on UIGame25Root.root.
 */
using UnityEngine;
using UnityEngine.UI;
using NostrumProto;
public class UIGame25Rule : MonoBehaviour {
    [SerializeField]
    private Button returnBtn;
    [SerializeField]
    private Button previousBtn;   //上一页（右侧点击浏览）
    [SerializeField]
    private Button nextBtn;   //下一页（右侧点击浏览）
    [SerializeField]
    private Image[] imgAll;
    [SerializeField]
    private Text pageTxt;
    [SerializeField]
    private GameObject page1;
    [SerializeField]
    private GameObject page2;

    [SerializeField]
    private Button returnBtnS;
    [SerializeField]
    private Button previousBtnS;   //上一页（右侧点击浏览）
    [SerializeField]
    private Button nextBtnS;   //下一页（右侧点击浏览）
    [SerializeField]
    private Image[] imgAllS;
    [SerializeField]
    private Text pageTxtS;
    [SerializeField]
    private GameObject page1S;
    [SerializeField]
    private GameObject page2S;

    /// <summary>
    /// Current page, kept within 1..2 by the handlers; it starts at 1 to match the "1/2" labels
    /// Start writes.
    /// </summary>
    private int pageN = 1;

    void OnEnable()
    {
        returnBtn.onClick.AddListener(OnReturnBtnClick);
        previousBtn.onClick.AddListener(OnPreviousBtnClick);
        nextBtn.onClick.AddListener(OnNextBtnClick);
        returnBtnS.onClick.AddListener(OnReturnBtnClick);
        previousBtnS.onClick.AddListener(OnPreviousBtnClick);
        nextBtnS.onClick.AddListener(OnNextBtnClick);

    }
    // Use this for initialization
    void Start()
    {
        pageTxtS.text = "1/2";
        pageTxt.text = "1/2";
    }

    /// <summary>
    /// 返回游戏
    /// </summary>
    private void OnReturnBtnClick()
    {
        UIManager.HidePage(UIManager.GAME25_RULE_PAGE_PATH);
    }

    /// <summary>
    /// 上一页
    /// </summary>
    private void OnPreviousBtnClick()
    {
        pageN--;
        // From page 1 the decrement gives 0, which is reset to 1, so repeated presses stay on page
        // 1 and still show page1.
        if (pageN <= 1)
        {
            pageN = 1;
        }
       onPage1(true);
        pageTxtS.text = pageN + "/2";
        pageTxt.text = pageN + "/2";
    }

    /// <summary>
    /// 下一页
    /// </summary>
    private void OnNextBtnClick()
    {
        pageN++;
        // From page 2 the increment gives 3, which is reset to 2, so the label never reads beyond
        // "2/2".
        if (pageN >= 2)
        {
            pageN = 2;
        }
        onPage1(false);
        pageTxtS.text = pageN + "/2";
        pageTxt.text = pageN + "/2";
    }
   /// <summary>
   /// 更新py图片
   /// </summary>
   /// <param name="odds"></param>
    public void UpDate_Pyimg(GameOddsUnit[] odds)
    {
        // Index a is used for odds, imgAll and imgAllS alike, so both image arrays need at least
        // odds.Length entries. The type is 1-based: type 1 picks icon 0. Each image needs a child
        // named "TextCoin" with a Text component for the odds value.
        for (int a = 0; a < odds.Length; a++)
        {
           imgAll[a].sprite = UIGame25Root.root.m_BothScrollIcon[odds[a].type-1];
           imgAll[a].transform.Find("TextCoin").GetComponent<Text>().text = odds[a].odds.ToString();


            imgAllS[a].sprite = UIGame25Root.root.m_BothScrollIcon[odds[a].type - 1];
            imgAllS[a].transform.Find("TextCoin").GetComponent<Text>().text = odds[a].odds.ToString();
        }
    }

    /// <summary>
    /// When on is true, page1 is shown and page2 hidden in both sets; when false, the reverse.
    /// </summary>
    void onPage1(bool on)
    {
        page1.SetActive(on);
        page2.SetActive(!on);
        page1S.SetActive(on);
        page2S.SetActive(!on);
    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnDisable()
    {
        returnBtn.onClick.RemoveListener(OnReturnBtnClick);
        previousBtn.onClick.RemoveListener(OnPreviousBtnClick);
        nextBtn.onClick.RemoveListener(OnNextBtnClick);
        returnBtnS.onClick.RemoveListener(OnReturnBtnClick);
        previousBtnS.onClick.RemoveListener(OnPreviousBtnClick);
        nextBtnS.onClick.RemoveListener(OnNextBtnClick);
    }
}
