/*
 * Writes localized text into the Text component on the same GameObject. A locID above zero is used
 * as the key; otherwise locType is used. The text is reloaded on Start and on every OnEnable, and
 * each setter changes locID and applies it at once.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class UGUIGame11LocText : MonoBehaviour
{
    public int locID;
    public BanderSKTextId locType;

    public void SetKey(BanderSKTextId _Key)
    {
        this.locID = (int)_Key;
        _LocText();
    }

    /// <summary>
    /// Turns "&lt;br&gt;" into a newline. A null or empty lookup clears the text, so the label
    /// never shows stale content.
    /// </summary>
    public void _LocText()
    {
        string value = string.Empty;
        if (locID > 0)
        {
            value = RenteZo<LocManager>.GetInstance().GetText((BanderSKTextId)locID);
        }
        else
        {
            value = RenteZo<LocManager>.GetInstance().GetText(locType);
        }
        if (value != null && value.Length > 0)
        {
            this.GetComponent<Text>().text = value.Replace("<br>", "\n");
        }
        else {
            this.GetComponent<Text>().text = String.Empty;
        }
    }

    void Start()
    {
        _LocText();
    }

    void OnEnable() {
        _LocText();
    }

    /// <summary>
    /// Does the same lookup and write as _LocText.
    /// </summary>
    public void RefreshText()
    {
        string value = string.Empty;
        if (locID > 0)
        {
            value = RenteZo<LocManager>.GetInstance().GetText((BanderSKTextId)locID);
        }
        else
        {
            value = RenteZo<LocManager>.GetInstance().GetText(locType);
        }
        if (value != null && value.Length > 0)
        {
            this.GetComponent<Text>().text = value.Replace("<br>", "\n");
        }
        else {
            this.GetComponent<Text>().text = String.Empty;
        }
    }
    /// <summary>
    /// Passing 0 or a negative number makes later lookups use locType.
    /// </summary>
    public void SetLocID(int _ID)
    {
        this.locID = _ID;
        _LocText();
    }
    public void SetLocKey(BanderSKTextId _Key)
    {
        this.locID = (int)_Key;
        _LocText();
    }
    public void SetID(int _ID)
    {
        this.locID = _ID;
        _LocText();
    }
}
