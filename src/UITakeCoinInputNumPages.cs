/// <summary>
/// Numeric keypad popup: after Init wires the digit, close, OK and delete buttons, digits build up
/// a long in mNowNum, shown formatted through WelrovoUtils.CountByDot. OK hides the panel and hands
/// the value to onInputOk; close only hides it, and neither resets the value, which Clear does.
/// </summary>
public class UITakeCoinInputNumPages : UnityEngine.MonoBehaviour {
    // Nested Types
    public delegate void InputOk(long Num);

    // Instance Fields
    public UITakeCoinInputNumPages.InputOk onInputOk;
    [UnityEngine.SerializeField]
    private UnityEngine.UI.Button mCloseBtn;
    [UnityEngine.SerializeField]
    private UnityEngine.UI.Button mOkBtn;
    [UnityEngine.SerializeField]
    private UnityEngine.UI.Button mDeleteBtn;
    [UnityEngine.SerializeField]
    private UnityEngine.UI.Button[] mNumberButton;
    [UnityEngine.SerializeField]
    private UnityEngine.UI.Text mNumText;
    private long mNowNum;

    // Methods
    private void Start() {
    }
    
    public void Init() {
        for(var i = 0; i < mNumberButton.Length; i++) {
            EventTriggerListener.Get(mNumberButton[i].gameObject).onClick += onClickButton;
        }
        mCloseBtn.onClick.AddListener(onClickClose);
        mOkBtn.onClick.AddListener(onClickOk);
        mDeleteBtn.onClick.AddListener(onClickDelete);
        mNumText.text = string.Empty;
    }
    
    private void Update() {
    }
    
    private void onClickButton(UnityEngine.GameObject go, UnityEngine.EventSystems.PointerEventData eventData) {
        RenteZo<SoundManager>.GetInstance().Play_SE(CommonSound.CLICK);
        // The cap counts characters of the displayed text, so any characters the formatting adds
        // count toward the 18.
        if(mNumText.text.Length < 18) {
            // The digit comes from the button's GameObject name; a non-numeric name makes Parse
            // throw. Example: 12 then "3" gives 123.
            var iNum = System.Int32.Parse(go.name);
            mNowNum = (mNowNum * 10) + iNum;
            UpdateText();
        }
    }
    
    private void onClickClose() {
        RenteZo<SoundManager>.GetInstance().Play_SE(CommonSound.CLOSE);
        base.gameObject.SetActive(false);
    }
    
    private void UpdateText() {
        // Zero shows blank rather than "0", so a leading 0 press leaves the value 0 and the label
        // empty.
        if(mNowNum == 0) {
            mNumText.text = string.Empty;
        }
        else {
            mNumText.text = WelrovoUtils.CountByDot(mNowNum);
        }
    }
    
    private void onClickDelete() {
        RenteZo<SoundManager>.GetInstance().Play_SE(CommonSound.CLICK);
        // Integer division drops the last digit: 123 becomes 12, and 0 stays 0.
        mNowNum = mNowNum / 10;
        UpdateText();
    }
    
    public void Clear() {
        mNowNum = 0;
        UpdateText();
    }
    
    private void onClickOk() {
        RenteZo<SoundManager>.GetInstance().Play_SE(CommonSound.CLICK);
        // The panel is hidden before the callback runs, and mNowNum keeps its value until Clear.
        base.gameObject.SetActive(false);
        if(onInputOk != null) {
            onInputOk(mNowNum);
        }
    }
}
