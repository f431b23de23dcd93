/// <summary>
/// Shows the domino wording for locID when it is positive, otherwise for locType; text is refreshed on
/// Start, on every enable and when Init sets a new key.
/// </summary>
public class UGUIGame5LocText : UnityEngine.MonoBehaviour {
    public int locID;
    public DominoTextId locType;

    private void Start() {
        ReSetText();
    }

    private void OnEnable() {
        ReSetText();
    }

    public void Init(DominoTextId type) {
        locID = (int)type;
        ReSetText();
    }

    public void ReSetText() {
        string str = RenteZo<LocManager>.GetInstance().GetText(locID > 0 ? (DominoTextId)locID : locType);
        GetComponent<UnityEngine.UI.Text>().text = string.IsNullOrEmpty(str) ? string.Empty : str.Replace("<br>", "\n");
    }
}
