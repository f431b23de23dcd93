/*
 * Shared static helpers and tuning constants. It includes DOTween extensions that animate a number
 * label from a start value to a target, and number formatting and truncation helpers. It also
 * stores the background-music preference, opens the bank page that fits the build and platform,
 * and maps a free-spin count to a game id.
 */
using FenbeNex;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

internal static class UObjectUtility
{
    internal static readonly int TWEEN_TYPE_NUM = 3;
    internal static readonly float COIN_FLY_TIME_SHORT = 0.25f;
    internal static readonly float COIN_FLY_TIME = 3.0f;
    internal static readonly float TICKET_PABLO_FLY_TIME = 0.5f;

    internal static readonly long COIN_FLY_SCORE = 80;

    internal static readonly float SCORE_TIME_ADD_PERIOD = 3.0f;
    internal static readonly float SCORE_TIME_FIXED = 1.0f;

    internal static readonly float SCORE_ADD_TIME_LINE_SHORT = 0.5f;

    internal static readonly float DOTWEEN_SCALE_X = 0.5f;
    internal static readonly float DOTWEEN_CATCHING_LINE_SCALE_X = 1.0f;
    internal static readonly float DOTWEEN_SCALE_Y = 0.5f;

    //DOTween獲取數值
    internal static DG.Tweening.Tweener DOtweenNumber_text(this Text _text, long _value, long _targetvalue, bool isLong = false)
    {
        float _time = isLong ? UObjectUtility.COIN_FLY_TIME : COIN_FLY_TIME_SHORT;
        var _tween = DOTween.To(() => _value, (x) =>

        {
            _text.text = NumberTool.DoubleFormat(x);
        }, _targetvalue, _time);

        return _tween;
    }

    /// <summary>
    /// Same counting tween, but it writes the plain integer with no formatting and takes the
    /// duration from the caller.
    /// </summary>
    internal static DG.Tweening.Tweener DOtweenStepNumber_text(this Game18.UIGame18ImageNumberText _text, long _value, long _targetvalue, float _time)
    {
        var _tween = DOTween.To(() => _value, (x) =>

        {
            _text.text = x.ToString();
        }, _targetvalue, _time);

        return _tween;
    }

    internal static string DoubleTo2StringFormat(this double doubleNum)
    {
        // N2 gives two decimals with group separators in the current culture. For example, 1234.5
        // becomes "1,234.50" under en-US.
        return doubleNum.ToString("N2");
    }

    internal static string FloatTo2StringFormat(this float floatNum)
    {
        return floatNum.ToString("N2");
    }

    internal static long DoubleToLong(this double doubleNum)
    {
        // The cast truncates toward zero, so 2.9 becomes 2 and -2.9 becomes -2.
        return (long)(doubleNum);
    }

    internal static long FloatToLong(this float floatNum)
    {
        return (long)floatNum;
    }

    /// <summary>
    /// Stores 1 when isOpen is true and 0 otherwise, then asks SoundManager to re-apply the mute
    /// state. IsSoundOpen reads the same key.
    /// </summary>
    internal static void SetBGMOff(bool isOpen)
    {
        int _isopenInt = isOpen ? 1 : 0;
        PlayerPrefs.SetInt(GameDefine.BGM_PLAY_OR_NOT, _isopenInt);
        RenteZo<SoundManager>.GetInstance().Refresh_BGM_Mute();
    }

    internal static void OpenBankPage(bool _isShowCell)
    {
        // Any build whose identifier differs from the live id, and any Windows player, gets the
        // vertical bank page. Only the live id on other platforms gets the Gartaro page.
        if (Application.identifier != LoginManager.NORMAL_APP_LIVE_ID || Application.platform == RuntimePlatform.WindowsPlayer)
        {
            // Both branches check the page object and its component for null, so a failed ShowPage
            // simply opens nothing.
            GameObject _obj = UIManager.ShowPage(UIManager.BankPagePath, false);
            if (_obj != null)
            {
                UIBankPageForVertical _bankPage = _obj.GetComponent<UIBankPageForVertical>();
                if (_bankPage != null)
                {
                    _bankPage.OpenBankPage(_isShowCell,true,string.Empty, false);
                }
            }
        }
        else
        {

            GameObject _obj = UIManager.ShowPage(UIManager.BankPage2Path, false);
            if (_obj != null)
            {
                UIBankGartaroPage _bankPage = _obj.GetComponent<UIBankGartaroPage>();
                if (_bankPage != null)
                {
                    _bankPage.OpenBankPage(_isShowCell, true, string.Empty);
                }
            }
        }
    }

    /// <summary>
    /// A count of 1 maps to 4 and 2 maps to 5. Every other value, including 0, 3 and negatives,
    /// maps to 6.
    /// </summary>
    internal static int GetFreeTimesToGameId(int freeTimes)
    {
        if (freeTimes == 1)
            return 4;
        if (freeTimes == 2)
            return 5;
        return 6;
    }

    internal static bool IsSoundOpen()
    {
        int _isSoundOpen = 0;
        // A missing key reads as 0. Zero or any negative value returns true, and a positive value
        // returns false.
        _isSoundOpen = PlayerPrefs.GetInt(GameDefine.BGM_PLAY_OR_NOT, 0);
        if (_isSoundOpen <= 0)
            return true;
        return false;
    }
}
