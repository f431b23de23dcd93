/*
 * Shows localized text in the UI Text component on the same GameObject, looked up through
 * LocManager for Game17NewManager. The key is either a numeric id or an enum value. Both
 * UpdateLocText overloads store the new id and then call UpdateText. OnEnable also calls
 * UpdateText, so the text refreshes each time the object is activated.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Game17New
{
    using LocManagerType = Game17NewLocKey;
    public class UGUIGame17NewLocText : MonoBehaviour
    {
        public int locID = 0;
        public LocManagerType locType;

        public void UpdateLocText(Game17NewLocKey updateLocID)
        {
            locID = (int)updateLocID;
            UpdateText();
        }

        void Start()
        {

        }

        public void UpdateLocText(int updateLocID)
        {
            locID = updateLocID;
            UpdateText();
        }

        public void UpdateText()
        {
            string temp = "";
            // Any locID above zero takes priority. Zero or a negative id falls back to locType
            // cast to int, so resetting locID to 0 switches back to the enum key.
            if (locID > 0)
                temp = RenteZo<LocManager>.GetInstance().GetText<Game17NewManager>(locID);
            else
                temp = RenteZo<LocManager>.GetInstance().GetText<Game17NewManager>((int)locType);

            if (temp != null && temp.Length > 0)
            {
                // Line breaks and commas are stored in the table as the tokens <br> and <cm>, and
                // they are turned into real characters here before display.
                temp = temp.Replace("<br>", "\n");
                temp = temp.Replace("<cm>", ",");
                if (this.GetComponent<Text>() != null)
                {
                    this.GetComponent<Text>().text = temp;
                }
                else
                {
                    UnityEngine.Debug.Log("-------------loc error---------" + this.gameObject.name);
                }
            }
            else
            {
                // A null or empty lookup result clears the label rather than leaving the previous
                // text visible.
                this.GetComponent<Text>().text = string.Empty;
            }
        }

        void OnEnable()
        {
            UpdateText();
        }
    }
}
