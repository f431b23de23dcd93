/*
 * Holds fixed tables and timing values shared by a game screen, plus small helpers built on
 * DOTween and Unity UI. The tween helpers set any needed start state, then return the DOTween
 * Tweener so callers can chain or kill it. The number tweens count a long from one value to
 * another and write each step into a Text or a UIGame17ImageNumberText. The particle helpers shift
 * renderer sorting orders above a Canvas. The bank helpers open one of two bank pages through
 * UIManager, chosen by app identifier and platform, and several methods exist twice with identical
 * bodies, once as an extension method and once as a plain static call.
 */
using System;
using UnityEngine;
using Evrolia;
using UnityEngine.UI;
using DG.Tweening;

/// <summary>
/// The class is static, which lets the methods with a this-parameter act as extension methods on
/// Text, RectTransform, ParticleSystem and UIGame17ImageNumberText.
/// </summary>
internal static class GameHelper{
    /// <summary>
    /// There are 31 entries of five integers each, and every entry after the first uses only 0, 1
    /// and 2. Readonly fixes only the outer reference, so any code in the assembly can still change
    /// an inner array, and every reader would see that change.
    /// </summary>
    internal static readonly int[][] PayLines = new int[][] { new int[] { 7, 7, 7, 7, 7 },
                                                    new int[] { 1, 1, 1, 1, 1 },
                                                    new int[] { 2, 2, 2, 2, 2 },
                                                    new int[] { 0, 0, 0, 0, 0 },
                                                    new int[] {2,1,0,1,2},
                                                    new int[] {0,1,2,1,0},
                                                    new int[] {2,2,1,0,0},
                                                    new int[] {0,0,1,2,2},
                                                    new int[] {1,2,1,0,1},
                                                    new int[] {1,0,1,2,1},
                                                    new int[] {2,1,1,1,0},
                                                    new int[] {0,1,1,1,2},
                                                    new int[] {1,2,2,1,0},
                                                    new int[] {1,0,0,1,2},
                                                    new int[] {1,1,2,1,0},
                                                    new int[] {1,1,0,1,2},
                                                    new int[] {2,2,1,0,1},
                                                    new int[] {0,0,1,2,1},
                                                    new int[] {1,2,1,0,0},
                                                    new int[] {1,0,1,2,2},
                                                    new int[] {2,2,2,1,0},
                                                    new int[] {0,0,0,1,2},
                                                    new int[] {2,1,0,0,0},
                                                    new int[] {0,1,2,2,2},
                                                    new int[] {2,1,2,1,2},
                                                    new int[] {0,1,0,1,0},
                                                    new int[] {2,1,1,1,2},
                                                    new int[] {0,1,1,1,0},
                                                    new int[] {1,2,2,2,1},
                                                    new int[] {1,0,0,0,1},
                                                    new int[] {2,1,2,1,0}, };

    /// <summary>
    /// These numbered values are static readonly, so they cannot be reassigned after the class
    /// initialises.
    /// </summary>
    internal static readonly float Setting01 = 10f;
    /// <summary>
    /// There are five names, at indexes 0 to 4.
    /// </summary>
    internal static readonly string[] SymbolColorNames = new string[] { "White", "Red", "Black", "Blue", "Yellow" };
    internal static readonly float Setting02 = 2f;
    internal static readonly int Setting03 = 5;
    internal static readonly float Setting04 = 3f;
    internal static readonly float Setting05 = 0.1f;
    internal static readonly float Setting06 = 1.5f;
    internal static readonly float Setting07 = 0.5f;
    internal static readonly float Setting08 = 0.3f;
    internal static readonly float Setting09 = 0.5f;
    internal static readonly int Setting10 = 10;
    internal static readonly float Setting11 = 1f;
    internal static readonly float Setting12 = 3f;
    internal static readonly float Setting13 = 0.2f;
    internal static readonly float Setting14 = 0.2f;
    internal static readonly float Setting15 = 6.5f;
    internal static readonly float Setting16 = 0.3f;
    internal static readonly float Setting17 = 0.05f;
    internal static readonly float Setting18 = 0.6f;
    internal static readonly int Setting19 = 10;
    internal static readonly float RotateDuration = 0.25f;
    internal static readonly float Setting20 = 1f;
    internal static readonly float Setting21 = 1f;
    internal static readonly float Setting22 = 20f;
    internal static readonly float Setting23 = 1f;
    internal static readonly float Setting24 = 2f;
    internal static readonly float Setting25 = 3f;
    internal static readonly float Setting26 = 0.5f;
    internal static readonly float Setting27 = 1f;
    internal static readonly float Setting28 = 0.5f;
    internal static readonly float Setting29 = 2f;
    internal static readonly float Setting30 = 2f;
    internal static readonly float Setting31 = 0.5f;
    internal static readonly float Setting32 = 4f;
    /// <summary>
    /// Both offset arrays are symmetric around index 2, and every large value is twice the small
    /// value at the same index (60 to 120, 75 to 150). As with the other readonly arrays, their
    /// elements stay writable.
    /// </summary>
    internal static readonly float[] OffsetsSmall = new float[] { 0f, 60f, 75f, 60f, 0f };
    internal static readonly float[] OffsetsLarge = new float[] { 0f, 120f, 150f, 120f, 0f };
    internal static readonly float Setting33 = 3f;
    /// <summary>
    /// The six colours use components in the 0 to 1 range. Entry 0 has alpha 0, so it is fully
    /// transparent, and entries 3 and 5 hold the same colour.
    /// </summary>
    internal static readonly Color[] HighlightColors = new Color[] { new Color(1f,1f,1f,0f),
                                                    new Color(1f,0.89411765f,0.17254902f,1),
                                                    new Color(0.8627451f,0.17254902f,1,1f),
                                                    new Color(0.17254902f,0.7882353f,1,1f),
                                                    new Color(0.5254902f,1,0.17254902f,1f),
                                                    new Color(0.17254902f,0.7882353f,1,1f) };

    internal static readonly float Setting34 = 1f;
    internal static readonly float Setting35 = 0.7f;
    internal static readonly float Setting36 = 600f;
    internal static readonly float Setting37 = 2f;
    internal static readonly float Setting38 = 4f;
    /// <summary>
    /// TweenNumber and TweenTextNumber pick the short 0.25 s or the long 3 s duration from their
    /// slow flag, and the two Default variants always use the 2 s NumberTweenDuration.
    /// </summary>
    internal static readonly float NumberTweenShortDuration = 0.25f;
    internal static readonly float NumberTweenLongDuration = 3f;
    internal static readonly float NumberTweenDuration = 2f;
    internal static readonly float ScaleDuration = 1f;
    internal static readonly float Setting39 = 0.9f;
    internal static readonly float Setting40 = 1.5f;
    internal static readonly float Setting41 = 1.5f;
    internal static readonly float Setting42 = 3f;
    /// <summary>
    /// All five line colours are opaque, with alpha 1.
    /// </summary>
    internal static readonly Color[] LineColors = new Color[] { new Color(0.0f,1.0f,1.0f,1.0f), 
                                                  new Color(0.6666667f,1.0f,0.08627451f,1.0f),
                                                  new Color(0.8745098f,0.36078432f,0.101960786f,1.0f), 
                                                  new Color(1.0f,0.105882354f,0.101960786f,1.0f), 
                                                  new Color(1.0f,0.8901961f,0.11764706f,1.0f) };

    /// <summary>
    /// The rect snaps to fromScale before DOScale starts, because DOScale animates from the current
    /// scale. Without that step the tween would begin from whatever scale the rect already had.
    /// </summary>
    internal static Tweener ScaleRect(RectTransform rect, Vector3 fromScale, Vector3 toScale, float duration)
    {
        rect.localScale = fromScale;
        return rect.DOScale((Vector3)toScale, duration);
    }

/// <summary>
/// Every renderer from index 1 onward is moved so that renderers[1] lands one above the canvas, and
/// the gaps between the renderers are kept. Nothing happens for a null canvas or for fewer than two
/// renderers.
/// </summary>
internal static void SortParticlesAboveCanvas(ParticleSystem particles, Canvas canvas)
    {
        if (canvas!= null)
        {
            // Passing true includes renderers on inactive children, so disabled parts are
            // re-sorted as well.
            Renderer[] renderers = particles.GetComponentsInChildren<Renderer>(true);
            if (renderers != null && renderers.Length > 1)
            {
                int canvasOrder = canvas.sortingOrder;
                // The base comes from index 1, so renderers[0] is neither shifted nor used as the
                // base. The Length > 1 check guards this read.
                int baseOrder = renderers[1].sortingOrder;
                for (int i = 1; i < renderers.Length; i++)
                {
                    // Example: with canvas order 5 and base 2, renderers[1] becomes 2 - 2 + 5 + 1
                    // = 6, and a renderer at 4 becomes 8.
                    renderers[i].sortingOrder = renderers[i].sortingOrder - baseOrder + canvasOrder + 1;
                }
            }
        }
    }

    /// <summary>
    /// The body is the same as SortParticlesAboveCanvas, and this version can be called as
    /// particles.SortAboveCanvas(canvas).
    /// </summary>
    internal static void SortAboveCanvas(this ParticleSystem particles, Canvas canvas)
    {
        if (canvas != null)
        {
            Renderer[] renderers = particles.GetComponentsInChildren<Renderer>(true);
            if (renderers != null && renderers.Length > 1)
            {
                int canvasOrder = canvas.sortingOrder;
                int baseOrder = renderers[1].sortingOrder;
                for (int i = 1; i < renderers.Length; i++)
                {
                    renderers[i].sortingOrder = renderers[i].sortingOrder - baseOrder + canvasOrder + 1;
                }
            }
        }
    }

    /// <summary>
    /// Writes the plain ToString of each value, with no WelrovoUtils.CountByDot formatting, unlike the Text tweens.
    /// </summary>
    internal static Tweener TweenImageNumber(UIGame17ImageNumberText target, long from, long to, float duration) {
        long startValue=from;
         
        // The getter always returns from because startValue is never reassigned, and the length of
        // the count comes from the caller's duration.
        return DOTween.To(() => startValue, delegate(long value)
        {
            target.text = value.ToString();
        }, to, duration);
    }
/// <summary>
/// The vertical bank page is used when the identifier is not the live app ID or when running as a
/// Windows player. Otherwise the Gartaro page is used. If the object or component is missing,
/// nothing opens and no error is raised.
/// </summary>
internal static void OpenBankPage(bool a)
    {
        if (UnityEngine.Application.identifier != LoginManager.NORMAL_APP_LIVE_ID || UnityEngine.Application.platform == RuntimePlatform.WindowsPlayer)
        {
            // In this branch the identifier differs from LoginManager.NORMAL_APP_LIVE_ID, or the
            // game runs as a Windows player.
            GameObject pageObject = UIManager.ShowPage(UIManager.BankPagePath, false);
            if (pageObject != null)
            {
                UIBankPageForVertical page = pageObject.GetComponent<UIBankPageForVertical>();
                if (page != null)
                {
                    // The flag a becomes the first argument, and the other arguments are fixed.
                    page.OpenBankPage(a, true, string.Empty, false);
                }
            }
        }
        else
        {
            GameObject gartaroObject = UIManager.ShowPage(UIManager.BankPage2Path, false);
            if (gartaroObject != null)
            {
                UIBankGartaroPage gartaroPage = gartaroObject.GetComponent<UIBankGartaroPage>();
                if (gartaroPage != null)
                {
                    // The Gartaro page takes three arguments rather than four, and a is again
                    // passed first.
                    gartaroPage.OpenBankPage(a, true, string.Empty);
                }
            }
        }
    }
    /// <summary>
    /// The logic matches OpenBankPage: the same platform test, the same pages, and flag forwarded
    /// as the first argument.
    /// </summary>
    internal static void ShowBankPage(bool flag) {
        if (UnityEngine.Application.identifier != LoginManager.NORMAL_APP_LIVE_ID || UnityEngine.Application.platform == RuntimePlatform.WindowsPlayer)
        {
            GameObject pageObject = UIManager.ShowPage(UIManager.BankPagePath, false);
            if (pageObject != null)
            {
                UIBankPageForVertical page = pageObject.GetComponent<UIBankPageForVertical>();
                if (page != null)
                {
                    page.OpenBankPage(flag, true, string.Empty, false);
                }
            }
        }
        else
        {
            GameObject gartaroObject = UIManager.ShowPage(UIManager.BankPage2Path, false);
            if (gartaroObject != null)
            {
                UIBankGartaroPage gartaroPage = gartaroObject.GetComponent<UIBankGartaroPage>();
                if (gartaroPage != null)
                {
                    gartaroPage.OpenBankPage(flag, true, string.Empty);
                }
            }
        }
    }
    //自訂數值動畫方法
    internal static Tweener TweenNumber(this Text text, long from, long to, bool slow = false)
    {
        long startValue = from;
        // Example: TweenNumber(0, 1000) counts from 0 to 1000 in 0.25 s, and with slow set to true
        // it takes 3 s.
        float duration = slow ? NumberTweenLongDuration : NumberTweenShortDuration;
        // The getter returns the captured start value, so the count starts at from. Each step text
        // is written through WelrovoUtils.CountByDot.
        return DOTween.To(()=> startValue, delegate(long value)
        {
            text.text = WelrovoUtils.CountByDot(value);
        }, to, duration);

    }

    /// <summary>
    /// The cast truncates toward zero, so 2.9 becomes 2 and -2.9 becomes -2. C# leaves the result
    /// unspecified for NaN or for values outside the long range.
    /// </summary>
    internal static long ToLong(this double value)
    {
        long result = 0L;
        result = (long)value;
        return result;
    }

    /// <summary>
    /// The conversion is the same as ToLong, but written as a plain static call.
    /// </summary>
    internal static long DoubleToLong(double value)
    {
        long result = 0L;
        result = (long)value;
        return result;
    }

    /// <summary>
    /// The duration is always NumberTweenDuration (2 s), and each step is formatted through
    /// WelrovoUtils.CountByDot like the other Text tweens.
    /// </summary>
    internal static Tweener TweenNumberDefault(this Text text, long from, long to) {
        long startValue = from;
        return DOTween.To(() => startValue, delegate (long value) {
            text.text = WelrovoUtils.CountByDot(value);
        }, to, NumberTweenDuration);
    }

    /// <summary>
    /// The body matches TweenNumber, with the same 0.25 s or 3 s choice, but this is a plain static
    /// method rather than an extension.
    /// </summary>
    internal static Tweener TweenTextNumber(Text text, long from, long to, bool slow = false) {
        long startValue = from;
        float duration = slow ? NumberTweenLongDuration : NumberTweenShortDuration;
        return DOTween.To(() => startValue, delegate (long value) {
            text.text = WelrovoUtils.CountByDot(value);
        }, to, duration);
    }
    /// <summary>
    /// The rect rotates to 90 degrees on z and back, then its rotation is forced to zero and
    /// onComplete runs if one was given.
    /// </summary>
    internal static Tweener Shake(this RectTransform rect, Action onComplete = null){
        // Two yoyo loops of 0.25 s each give one pass out to 90 degrees and one pass back, so the
        // tween lasts 0.5 s in total.
        return rect.DORotateQuaternion(Quaternion.Euler(new Vector3(0,0,90)), 0.25f).SetLoops(2,LoopType.Yoyo).OnComplete(delegate {
            // The rotation is reset to zero whatever it was before, so a rect that started at 30
            // degrees ends at 0.
            rect.localRotation = Quaternion.Euler(new Vector3(0, 0,0));
            if (onComplete!=null)
            {
                onComplete();
            }
            });
    }
    /// <summary>
    /// The text's transform scales uniformly to scale over 1 s. A single loop means no yoyo return,
    /// so the text stays at scale.
    /// </summary>
    internal static Tweener Pulse(this Text text, float scale) {
        return text.transform.DOScale(scale, 1f).SetLoops(1, LoopType.Yoyo);
    }

    /// <summary>
    /// The body is the same as Pulse, but written as a plain static method.
    /// </summary>
    internal static Tweener PulseText(Text text, float scale) {
        return text.transform.DOScale(scale, 1f).SetLoops(1, LoopType.Yoyo);
    }
    /// <summary>
    /// The body is the same as Shake: it rotates out and back in 0.5 s, resets to zero, then calls
    /// onComplete if it is set.
    /// </summary>
    internal static Tweener ShakeRect(RectTransform rect, Action onComplete = null) {
        return rect.DORotateQuaternion(Quaternion.Euler(new Vector3(0, 0, 90)), 0.25f).SetLoops(2, LoopType.Yoyo).OnComplete(delegate
        {
            rect.localRotation = Quaternion.Euler(new Vector3(0, 0, 0));
            if (onComplete != null)
            {
                onComplete();
            }
        });
    }
    /// <summary>
    /// The body is the same as ScaleRect. This extension form snaps the rect to fromScale first so
    /// the tween starts there.
    /// </summary>
    internal static Tweener ScaleFromTo(this RectTransform rect, Vector3 fromScale, Vector3 toScale, float duration) {
        rect.localScale = fromScale;
        return rect.DOScale(toScale, duration);
    }

    /// <summary>
    /// The body is the same as TweenNumberDefault, with the fixed 2 s duration, but written as a
    /// plain static call.
    /// </summary>
    internal static Tweener TweenTextNumberDefault(Text text, long from, long to) {
        long startValue = from;
        return DOTween.To(() => startValue, delegate (long value) {
            text.text = WelrovoUtils.CountByDot(value);
        }, to, NumberTweenDuration);
    }

    /// <summary>
    /// The body is the same as TweenImageNumber, and each step is written with plain ToString, so
    /// 1234567 shows as "1234567" with no CountByDot grouping.
    /// </summary>
    internal static Tweener AnimateNumber(this UIGame17ImageNumberText target, long from, long to, float duration){//自訂ImageNumber數值動畫方法
        long startValue = from;
        return DOTween.To(()=>startValue,
            delegate(long value)
        {
            target.text = value.ToString();
        },to,duration);
    }
}
