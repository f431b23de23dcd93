/*
 * Shows one row of a move list: SetInfo splits a slash-separated string and shows either
 * game-start text or a seat's head icon with its move text.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIBig2GameMoveItem : MonoBehaviour {
    [SerializeField] private Text gameStart;
    [SerializeField] private Text playMove;
    [SerializeField] private Image head;
    [SerializeField] private GameObject infoParent;

    [HideInInspector]
    public string mFixPlayInfo;
    [HideInInspector]
    public int mCurNum;
    /// <param name="playInfo">格式: seat/paysArray | *(type)/what(score)</param>
    public void SetInfo(string playInfo, int curNum) {
        transform.name = curNum.ToString();
        mCurNum = curNum;
        mFixPlayInfo = playInfo;
        string[] infoArray = playInfo.Split('/');
        if (infoArray[0] == "*") {
            infoParent.SetActive(false);
            gameStart.gameObject.SetActive(true);
            gameStart.text = infoArray[1];
        } else {
            infoParent.SetActive(true);
            gameStart.gameObject.SetActive(false);
            // "*1" shifts the fields by one, so "*1/3/pass" and "3/pass" both show seat 3's icon
            // and "pass"; a non-numeric seat makes int.Parse throw.
            if (infoArray[0] == "*1") {
                head.sprite = UIManager.GetHeadIconSprite(int.Parse(infoArray[1]));
                playMove.text = infoArray[2];
            } else {
                head.sprite = UIManager.GetHeadIconSprite(int.Parse(infoArray[0]));
                playMove.text = infoArray[1];
            }
        }
    }
}
