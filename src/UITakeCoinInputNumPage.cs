/*
 * Number keypad that builds a non-negative long from digit presses and hands it to a listener.
 * Init wires the buttons once, and HandleInitEvent clears the value before each showing. The digit
 * and delete buttons edit mNowNum and refresh the text. OK hides the page and then passes mNowNum
 * to onInputOk, while close hides it without calling back.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class UITakeCoinInputNumPage : MonoBehaviour {

	public delegate void OnInputOk(long num);
	public OnInputOk onInputOk;

	[SerializeField]private Button mCloseBtn;
	[SerializeField]private Button mOkBtn;
	[SerializeField]private Button mDeleteBtn;
	[SerializeField]private Button[] mNumberButton;
	[SerializeField]private Text mNumText;



    #region 数字输入键盘
    /// <summary>
    /// Digits are appended in base ten: 12 followed by "3" gives 123, and delete divides by ten, so
    /// 123 becomes 12 again.
    /// </summary>
    private long mNowNum=0;
	#region 私有方法

    private void OnNumberButton(GameObject tempObj, UnityEngine.EventSystems.PointerEventData ped)
    {
        SoundManager.GetInstance().Play_SE(CommonSound.CLICK);
        // The cap is on the length of the displayed text, not on the count of digits.
        if (mNumText.text.Length < 18)
        {
            // Each digit button's GameObject name must parse as an integer, and that number is the
            // digit appended.
            int mPutNum = int.Parse(tempObj.name);
            mNowNum = mNowNum * 10 + mPutNum;
            ShowNumberText();
        }
    }
    private void ShowNumberText()
    {
        if (mNowNum == 0)
        {
            mNumText.text = string.Empty;
        }
        else {
            mNumText.text = WelrovoUtils.CountByDot(mNowNum);
        }
    }
    #endregion
    #region 公有方法
    public void Init() {
        for (int i = 0; i < mNumberButton.Length; ++i)
        {
            EventTriggerListener.Get(mNumberButton[i].gameObject).onClick += OnNumberButton;
        }

        mCloseBtn.onClick.AddListener(HandleColsePageEvent);
        mOkBtn.onClick.AddListener(HandleOkEvent);
        mDeleteBtn.onClick.AddListener(HandleDeleteEvent);

        mNumText.text = string.Empty;
    }
    public void HandleInitEvent() {
        mNowNum = 0;
        ShowNumberText();
    }
    #endregion
    private void HandleColsePageEvent() {
        SoundManager.GetInstance().Play_SE(CommonSound.CLICK);
        this.gameObject.SetActive(false);
    }
	private void HandleOkEvent()
    {
		SoundManager.GetInstance().Play_SE(CommonSound.CLICK);
        this.gameObject.SetActive(false);
        if (onInputOk != null) {
            onInputOk(mNowNum);
        }
	}
    private void Start () {
	
	}
    private void Update() {
    }
    private void HandleDeleteEvent() {
        SoundManager.GetInstance().Play_SE(CommonSound.CLICK);
        mNowNum = mNowNum / 10;
        ShowNumberText();
    }
    #endregion
}
