using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Short message over a Bandar table that hides itself after its time.
/// </summary>
public class UIGameBDPrompt : MonoBehaviour
{
    [SerializeField]
    private Text mContentText;

    private float mHideTime;

    public void ShowToast(string text, float seconds)
    {
        mContentText.text = text;
        mHideTime = Time.time + seconds;
        gameObject.SetActive(true);
    }

    private void Update()
    {
        if (Time.time > mHideTime)
        {
            gameObject.SetActive(false);
        }
    }
}
