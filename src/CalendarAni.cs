using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The lucky-number roll on a digit cell of the bet rows: its text counts from the cell's digit up
/// to the picked one, a step a frame, and stops there; stopping early shows the picked digit at once.
/// </summary>
public class CalendarAni : MonoBehaviour
{
    private Text digit;

    private int cur = -1;

    private int target = -1;

    /// <summary>Rolls from the digit shown to the picked one (0 to 9).</summary>
    public void PlayAni(int from, int to)
    {
        digit = GetComponentInChildren<Text>();
        gameObject.SetActive(true);
        cur = from < 0 ? 0 : from;
        target = to;
    }

    /// <summary>Ends the roll on the picked digit.</summary>
    public void StopAni()
    {
        if (target >= 0 && digit != null)
        {
            digit.text = target.ToString();
        }
        cur = target = -1;
    }

    private void Update()
    {
        if (target < 0)
        {
            return;
        }
        cur = (cur + 1) % 10;
        digit.text = cur.ToString();
        if (cur == target)
        {
            StopAni();
        }
    }

    // The rows' names for the two steps above.
    public void DoPreview(int from, int to) { PlayAni(from, to); }
    public void CtlAnimation(int from, int to) { PlayAni(from, to); }
    public void ClackSeat(int from, int to) { PlayAni(from, to); }
    public void CloseTrans(int from, int to) { PlayAni(from, to); }
    public void PlayRotation(int from, int to) { PlayAni(from, to); }
    public void SetFlashAni(int from, int to) { PlayAni(from, to); }
    public void PlayEnterAni() { StopAni(); }
    public void StopLucky() { StopAni(); }
    public void JiSuan() { StopAni(); }
    public void BanAnim() { StopAni(); }
    public void ShowSelect() { StopAni(); }
    public void StopFlashAni() { StopAni(); }
}
