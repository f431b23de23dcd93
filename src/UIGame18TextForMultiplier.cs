/*
 * Drives a strip of multiplier labels where one index is lit as the middle, the indices on either
 * side as neighbors and the rest as default. Each state is a pair of text colour and backing image
 * colour. LightMultiplier stops any running animation and starts a coroutine that sweeps the lit
 * position back and forth, bouncing off the ends a set number of times before it stops on the
 * requested index. That index then pulses in scale through a looping tween. Kill, SetNow and the
 * reset methods repaint the strip at once, and _curIndex and _jumpDirection carry over so each
 * sweep starts where the last one ended.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;







using DG.Tweening;


internal sealed class UIGame18TextForMultiplier : MonoBehaviour
{
    /// <summary>
    /// Labels in strip order; the full-strip repaints act only when there are more than three.
    /// </summary>
    [SerializeField]
    private Text[] m_MultiplierTextAry;
    /// <summary>
    /// Backing images paired with the labels by index; ResetColor expects at least as many as there
    /// are labels.
    /// </summary>
    [SerializeField]
    private Image[] m_MultiplierTextImgArg;

    /// <summary>
    /// Running sweep, or null; the coroutine clears it itself when it finishes.
    /// </summary>
    private Coroutine _jumpCor;

    

    /// <summary>
    /// Endless scale tween on the final image of a sweep; only Kill and KillForceIdle stop it.
    /// </summary>
    private Tweener _flickTw;

    /// <summary>
    /// +1 sweeps toward higher indices, -1 toward lower; it flips at each end and on arrival, and
    /// is kept between sweeps.
    /// </summary>
    private int _jumpDirection = 1;
    /// <summary>
    /// Set to the target as soon as a sweep starts, so Kill paints the target even if the sweep is
    /// cut short.
    /// </summary>
    private int _curIndex = 1;

    private float _jumpClipTime = 0.05f;
    private float _flickTime = 0.2f;
    /// <summary>
    /// End bounces a sweep makes before it heads for its target.
    /// </summary>
    private int _jumpLaps = 4;

    /// <summary>
    /// Puts the lit index back to 1 moving upward and paints indices 0 to 2 as neighbor, middle,
    /// neighbor, with everything above as default.
    /// </summary>
    internal void Init()
    {
        _curIndex = 1;
        _jumpDirection = 1;
        if (m_MultiplierTextAry != null && m_MultiplierTextAry.Length > 3)
        {
            ResetColor(0, StateTextImage.Neighbor);
            ResetColor(1, StateTextImage.Middle);
            ResetColor(2, StateTextImage.Neighbor);

            for (int i = 3; i < m_MultiplierTextAry.Length; ++i)
            {
                ResetColor(i, StateTextImage.Default);
            }
        }
    }


    /// <summary>
    /// Same reset as Init; it does not stop a running sweep or pulse.
    /// </summary>
    internal void KillStateForClickSkip()
    {
        _curIndex = 1;
        _jumpDirection = 1;
        if (m_MultiplierTextAry != null && m_MultiplierTextAry.Length > 3)
        {
            ResetColor(0, StateTextImage.Neighbor);
            ResetColor(1, StateTextImage.Middle);
            ResetColor(2, StateTextImage.Neighbor);

            for (int i = 3; i < m_MultiplierTextAry.Length; ++i)
            {
                ResetColor(i, StateTextImage.Default);
            }
        }
    }

    /// <summary>
    /// Stops the sweep and pulse, then repaints around _curIndex; ResetColor's scale reset also
    /// undoes the pulse growth.
    /// </summary>
    internal void Kill()
    {
        if (_jumpCor != null)
        {
            StopCoroutine(_jumpCor);
            _jumpCor = null;
        }

        if (_flickTw != null)
        {
            _flickTw.Kill();
            _flickTw = null;
        }

        /// Color
        if (m_MultiplierTextAry != null && m_MultiplierTextAry.Length > 3)
        {
            for (int i = 0; i < m_MultiplierTextAry.Length; ++i)
            {
                var type = StateTextImage.Default;
                // With _curIndex 3, indices 2 and 4 become neighbors, 3 is middle, and all others
                // are default.
                if (Mathf.Abs(_curIndex - i) == 1)
                {
                    type = StateTextImage.Neighbor;
                }
                else if (_curIndex - i == 0)
                {
                    type = StateTextImage.Middle;
                }
                else
                {
                    type = StateTextImage.Default;
                }

                ResetColor(i, type);
            }
        }
    }

    /// <summary>
    /// Same stop-and-repaint as Kill.
    /// </summary>
    internal void KillForceIdle()
    {
        if (_jumpCor != null)
        {
            StopCoroutine(_jumpCor);
            _jumpCor = null;
        }

        if (_flickTw != null)
        {
            _flickTw.Kill();
            _flickTw = null;
        }

        /// Color
        if (m_MultiplierTextAry != null && m_MultiplierTextAry.Length > 3)
        {
            for (int i = 0; i < m_MultiplierTextAry.Length; ++i)
            {
                var type = StateTextImage.Default;
                if (Mathf.Abs(_curIndex - i) == 1)
                {
                    type = StateTextImage.Neighbor;
                }
                else if (_curIndex - i == 0)
                {
                    type = StateTextImage.Middle;
                }
                else
                {
                    type = StateTextImage.Default;
                }

                ResetColor(i, type);
            }
        }
    }
    

    /// <summary>
    /// Paints label a for state b and restores unit scale; out-of-range indices are ignored, so the
    /// sweep can paint past either end.
    /// </summary>
    private void ResetColor(int a, StateTextImage b)
    {
        if (m_MultiplierTextAry == null || m_MultiplierTextImgArg == null)
        {
            return;
        }

        if (a < 0 || m_MultiplierTextAry.Length <= a)
        {
            return;
        }

        var textColor = Color.white;
        var textImgColor = Color.white;
        switch (b)
        {
            case StateTextImage.Default:
                textColor = new Color(0, 109 / 255f, 1, 1);
                textImgColor = new Color(0, 0, 0, 0);
                break;
            case StateTextImage.Neighbor:
                textColor = Color.white;
                textImgColor = new Color(0, 0, 0, 0);
                break;
            case StateTextImage.Middle:
                textColor = new Color(0, 0, 0, 0);
                textImgColor = Color.white;
                break;
            default:
                break;
        }
        m_MultiplierTextAry[a].color = textColor;
        m_MultiplierTextImgArg[a].color = textImgColor;
        m_MultiplierTextImgArg[a].rectTransform.localScale = Vector3.one;
    }

    /// <summary>
    /// Paints the strip as if a were lit, leaving _curIndex, the direction and any animation
    /// untouched; an out-of-range a changes nothing.
    /// </summary>
    internal void SetNow(int a)
    {
        if (0 <= a && a < m_MultiplierTextAry.Length)
        {
            var type = StateTextImage.Default;
            if (m_MultiplierTextAry != null && m_MultiplierTextAry.Length > 3)
            {
                for (int i = 0; i < m_MultiplierTextAry.Length; ++i)
                {
                    if (Mathf.Abs(a - i) == 1)
                    {
                        type = StateTextImage.Neighbor;
                    }
                    else if (a - i == 0)
                    {
                        type = StateTextImage.Middle;
                    }
                    else
                    {
                        type = StateTextImage.Default;
                    }

                    ResetColor(i, type);
                }
            }
        }
    }

    internal void SetNowForceIdle(int a)
    {
        if (0 <= a && a < m_MultiplierTextAry.Length)
        {
            var type = StateTextImage.Default;
            if (m_MultiplierTextAry != null && m_MultiplierTextAry.Length > 3)
            {
                for (int i = 0; i < m_MultiplierTextAry.Length; ++i)
                {
                    if (Mathf.Abs(a - i) == 1)
                    {
                        type = StateTextImage.Neighbor;
                    }
                    else if (a - i == 0)
                    {
                        type = StateTextImage.Middle;
                    }
                    else
                    {
                        type = StateTextImage.Default;
                    }

                    ResetColor(i, type);
                }
            }
        }
    }

    /// <summary>
    /// Unity cannot start coroutines on an inactive object, hence the early return; Kill first
    /// keeps one sweep and one pulse at most.
    /// </summary>
    internal void LightMultiplier(int a)
    {
        if (!gameObject.activeSelf)
        {
            return;
        }

        Kill();

        if (0 <= a && a < m_MultiplierTextAry.Length)
        {
            _jumpCor = StartCoroutine(jumpToCoroutine(a));
        }
    }

    internal void LightMultiplierForceIdle(int a)
    {
        if (!gameObject.activeSelf)
        {
            return;
        }

        Kill();

        if (0 <= a && a < m_MultiplierTextAry.Length)
        {
            _jumpCor = StartCoroutine(jumpToCoroutine(a));
        }
    }

    private IEnumerator jumpToCoroutine(int a)
    {
        // tw0 is where the sweep next turns: the far end in the current direction, or the target
        // once no bounces remain.
        var tw0 = _jumpDirection > 0 ? m_MultiplierTextAry.Length - 1 : 0;

        // With 6 labels, start 1 and target 3, the sweep runs 1→5, 4→0, 1→5, 4→0, then 1→3: 23
        // steps, about 1.15 s.
        var jummerGo = _jumpLaps;
        var curIndex = _curIndex;
        _curIndex = a;
        tw0 = jummerGo > 0 ? tw0 : a;
        // Each step clears the index two behind, so the lit trail moves with the sweep.
        do
        {
            // trace -2 start
            ResetColor(curIndex - _jumpDirection * 2, StateTextImage.Default);

            // trace -1
            ResetColor(curIndex - _jumpDirection, StateTextImage.Neighbor);

            // trace 0 cur 
            ResetColor(curIndex, StateTextImage.Middle);

            // trace +1
            ResetColor(curIndex + _jumpDirection, StateTextImage.Neighbor);

            // cur and last
            if (curIndex == tw0 || curIndex < 0 || curIndex >= m_MultiplierTextAry.Length)
            {
                // Reaching the turn index, or stepping past the strip, uses a bounce and reverses
                // direction.
                jummerGo--;
                _jumpDirection *= -1;
                tw0 = _jumpDirection > 0 ? m_MultiplierTextAry.Length - 1 : 0;
                tw0 = jummerGo > 0 ? tw0 : a;
                // Stops when the new turn index is where the sweep stands, which also ends early
                // if the last bounce lands on the target.
                if (curIndex == tw0)
                {
                    jummerGo = -1;
                }
            }

            curIndex += _jumpDirection;

            #region Performance
            yield return new WaitForSeconds(_jumpClipTime);
            #endregion
        }
        while (jummerGo >= 0);

        // Grows the target image to 1.3 and restarts endlessly; _curIndex equals a here.
        _flickTw = m_MultiplierTextImgArg[_curIndex].rectTransform.DOScale(1.3f, _flickTime).SetLoops(-1);
        _jumpCor = null;
    }

    private enum StateTextImage
    {
        Default,
        Neighbor,
        Middle
    }
}
