/// <summary>
/// Puts a localized string from LocManager into the sibling UI Text on Start, on every enable and
/// whenever the id changes, turning "&lt;br&gt;" into line breaks; a positive locID takes
/// precedence over the serialized locType.
/// </summary>
public class UGUIGame8LocText : UnityEngine.MonoBehaviour {
    // Instance Fields
    public int locID;
    public BanderDaDuTextId locType;

    // Methods
    private void Start() {
        ReSetText();
    }
    
    private void OnEnable() {
        ReSetText();
    }
    
    public void SetLocType(BanderDaDuTextId type) {
        locID = (int)type;
        ReSetText();
    }
    
    public void SetLocID(int id) {
        locID = id;
        ReSetText();
    }
    
    public void ReSetText() {
        string str = string.Empty;
        // Zero or negative locID counts as unset, so locType is used; SetLocType writes through
        // locID, so its value wins over locType.
        if(locID > 0) {
            str = RenteZo<LocManager>.GetInstance().GetText((BanderDaDuTextId)locID);
        }
        else {
            str = RenteZo<LocManager>.GetInstance().GetText(locType);
        }
        // A null or empty lookup blanks the label instead of keeping text from an earlier id.
        if((str != null) && (str.Length > 0)) {
            GetComponent<UnityEngine.UI.Text>().text = str.Replace("<br>", "\n");
        }
        else {
            GetComponent<UnityEngine.UI.Text>().text = string.Empty;
        }
    }
}
