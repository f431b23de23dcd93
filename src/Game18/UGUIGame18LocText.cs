/*
 * Shows a localized string on the sibling Text component. OnEnable, or any setter, triggers a
 * lookup in the LocManager instance obtained through RenteZo. A positive locID takes priority over
 * the serialized locType. Before display, "<br>" becomes a line break and "{CM}" becomes a comma.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Game18
{
    public class UGUIGame18LocText : MonoBehaviour
    {
        /// <summary>
        /// Any value above zero is cast to CashCoveTextId and used; zero or below makes the lookup
        /// fall back to locType.
        /// </summary>
        public int locID;
        public CashCoveTextId locType;

        void OnEnable()
        {
            UpdateComponent();
        }

        /// <summary>
        /// Writes the cast into locID, not locType, so the new id wins on every later refresh; an
        /// enum value of 0 leaves locID at 0 and the serialized locType is used instead.
        /// </summary>
        public void SetLocType(CashCoveTextId type)
        {
            locID = (int)type;
            UpdateComponent();
        }

        public void UpdateComponent()
        {
            string text = string.Empty;
            // Chooses the key: locID 12 looks up (CashCoveTextId)12, locID 0 or -1 looks up
            // locType.
            if (locID > 0)
            {
                text = RenteZo<LocManager>.GetInstance().GetText((CashCoveTextId)locID);
            }
            else
            {
                text = RenteZo<LocManager>.GetInstance().GetText(locType);
            }

            if (text != null && text.Length > 0)
            {
                // Both markers are swapped after lookup, so the stored strings can hold them.
                text = text.Replace("<br>", "\n");
                text = text.Replace("{CM}", ",");

                // With no Text component, a non-empty string is only logged together with the
                // object's name, so the failing object can be found.
                if (GetComponent<Text>() != null)
                    GetComponent<Text>().text = text;
                else
                {
                    Debug.Log("-------------loc error---------" + gameObject.name);
                }
            }
            else
            {
                GetComponent<Text>().text = string.Empty;
            }
        }

        private void Prepare()
        {
        }

        void Start()
        {

        }

        public void SetStringID(CashCoveTextId localID)
        {
            locID = (int)localID;
            UpdateComponent();
        }

        /// <summary>
        /// Takes a raw int with no range check; a non-positive value falls back to locType.
        /// </summary>
        public void SetStringID2(int localID)
        {
            locID = localID;
            UpdateComponent();
        }

        private void Refresh()
        {
            UpdateComponent();
        }

        public void SetStringID1(int localID)
        {
            locID = localID;
            UpdateComponent();
        }

        /// <summary>
        /// Runs the same lookup, replacement and assignment as UpdateComponent.
        /// </summary>
        public void SetStringID3()
        {
            string text = string.Empty;
            if (locID > 0)
            {
                text = RenteZo<LocManager>.GetInstance().GetText((CashCoveTextId)locID);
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
                    GetComponent<Text>().text = text;
                else
                {
                    Debug.Log("-------------loc error---------" + gameObject.name);
                }
            }
            else
            {
                GetComponent<Text>().text = string.Empty;
            }
        }
    }
}
