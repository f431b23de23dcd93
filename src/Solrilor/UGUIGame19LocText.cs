/*
 * Fills the UI Text component on this GameObject with a localized string from the LocManager
 * singleton. The key comes from locID when it is positive and from locType otherwise. Each setter
 * stores a new key in locID and then calls UpdateLoc. OnEnable repeats the lookup each time the
 * object becomes active.
 */
using UnityEngine;
using UnityEngine.UI;
namespace Solrilor
{
    public class UGUIGame19LocText : MonoBehaviour
    {
        /// <summary>
        /// A positive value overrides locType. For example, 5 looks up (SuperDragonTextId)5, while
        /// 0 or a negative value falls back to locType.
        /// </summary>
        public int locID;

        public SuperDragonTextId locType;

        private void OnEnable()
        {
            UpdateLoc();
        }

        public void SetLocalLanguage(int i)
        {
            locID = i;
            UpdateLoc();
        }

        private void Start()
        {
        }

        private void UpdateText()
        {
            UpdateLoc();
        }

        private void PlayClick()
        {
        }

        public void UpdateLoc()
        {
            string text = string.Empty;
            if (locID > 0)
            {
                text = RenteZo<LocManager>.GetInstance().GetText((SuperDragonTextId)locID);
            }
            else
            {
                text = RenteZo<LocManager>.GetInstance().GetText(locType);
            }

            if (text != null && text.Length > 0)
            {
                // Line-break markers in the stored text become real newlines, and "{CM}"
                // placeholders become commas.
                text = text.Replace("<br>", "\n");
                text = text.Replace("{CM}", ",");

                if (GetComponent<Text>() != null)
                {
                    GetComponent<Text>().text = text;
                }
                else
                {
                    // Logged only when a non-empty string has no Text component to receive it.
                    Debug.Log("-------------loc error---------" + gameObject.name);
                }
            }
            else if (GetComponent<Text>() != null)
            {
                GetComponent<Text>().text = string.Empty;
            }
        }
        public void SetLocId(int d)
        {
            locID = d;
            UpdateLoc();
        }
        /// <summary>
        /// Repeats UpdateLoc's lookup, replacements and assignment step for step.
        /// </summary>
        public void RefreshText()
        {
            string text = string.Empty;
            if (locID > 0)
            {
                text = RenteZo<LocManager>.GetInstance().GetText((SuperDragonTextId)locID);
            }
            else
            {
                text = RenteZo<LocManager>.GetInstance().GetText(locType);
            }

            if (text != null && text.Length > 0)
            {
                text = text.Replace("<br>", "\n");
                text = text.Replace("{CM}", ",");

                if (GetComponent<Text>() != null)
                {
                    GetComponent<Text>().text = text;
                }
                else
                {
                    Debug.Log("-------------loc error---------" + gameObject.name);
                }
            }
            else if (GetComponent<Text>() != null)
            {
                GetComponent<Text>().text = string.Empty;
            }
        }
        public void SetText(SuperDragonTextId locEnum)
        {
            // An enum value of 0 stores 0, so UpdateLoc ignores it and shows locType instead.
            locID = (int)locEnum;
            UpdateLoc();
        }
        public void SetLocEnum(SuperDragonTextId d)
        {
            locID = (int)d;
            UpdateLoc();
        }
    }
}
