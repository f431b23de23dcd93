/*
 * Shows one player's avatar, name and chip balance on a Game21 table, keeping a horizontal and a
 * vertical set of UI objects in step. The balance lives in _curChipsCount, and a separate
 * server-reported value is staged in _curChipsCountFromServer until a Restore or Sync call copies
 * it over. Chip changes either update the text at once or start DOTween number tweens, which first
 * kill any running tween so two never write the same label. The shown number is the balance
 * divided by UIGame21Root.Instance.PlayType, so that instance must exist with a nonzero PlayType
 * before any chip refresh.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

namespace Game21
{
    internal sealed class UIGame21PlayerInfo : MonoBehaviour
    {
        /// <summary>
        /// Fields under this header make up the horizontal layout; every visible update also writes
        /// the matching field under the Vertical header when that field is assigned.
        /// </summary>
        [Header("Horizontal")]
        [SerializeField]
        private GameObject m_PlayerRoot;
        [SerializeField]
        private GameObject m_PlayModeRoot;
        [SerializeField]
        private GameObject m_ViewModeRoot;
        [SerializeField]
        private Image m_PlayerHeadImg;
        [SerializeField]
        private Text m_PlayerChipsText;
        [SerializeField]
        private Text m_PlayerNameText;
        [SerializeField]
        private Text m_PlayerNameInViewModeText;

        [Header("Vertical")]
        [SerializeField]
        private GameObject m_PlayerRootV;
        [SerializeField]
        private GameObject m_PlayModeRootV;
        [SerializeField]
        private GameObject m_ViewModeRootV;
        [SerializeField]
        private Image m_PlayerHeadImgV;
        [SerializeField]
        private Text m_PlayerChipsTextV;
        [SerializeField]
        private Text m_PlayerNameTextV;
        [SerializeField]
        private Text m_PlayerNameInViewModeTextV;

        /// <summary>
        /// Icon id as a numeric string; null or empty maps to sprite id 0 when loaded.
        /// </summary>
        private string _curIcon = string.Empty;
        /// <summary>
        /// Staged balance from the server; it has no effect on the display until
        /// RestoreChipsFromServer or SyncChipsFromServer copies it into _curChipsCount.
        /// </summary>
        private long _curChipsCountFromServer = 0L;
        /// <summary>
        /// Balance in raw units; CanAfford, HasEnoughChips and every add or deduct method read or
        /// change this value.
        /// </summary>
        private long _curChipsCount = 0L;
        /// <summary>
        /// Last computed display value (balance divided by PlayType); tween completion callbacks
        /// write it as the final exact text.
        /// </summary>
        private long _chipsCountForShow = 0L;
        /// <summary>
        /// Running number tween for each layout's chip label, kept so it can be killed before a new
        /// update starts.
        /// </summary>
        private Tweener _textJumpTweener = null;
        private Tweener _textJumpTweenerV = null;

        internal void HidePlayer()
        {
            if (m_PlayerRoot != null)
                m_PlayerRoot.SetActive(false);
            if (m_PlayerRootV != null)
                m_PlayerRootV.SetActive(false);
        }
        internal void HidePlayerRoot()
        {
            if (m_PlayerRoot != null)
                m_PlayerRoot.SetActive(false);
            if (m_PlayerRootV != null)
                m_PlayerRootV.SetActive(false);
        }
        internal void ShowPlayer()
        {
            if (m_PlayerRoot != null)
                m_PlayerRoot.SetActive(true);
            if (m_PlayerRootV != null)
                m_PlayerRootV.SetActive(true);
        }
        internal void ShowPlayerRoot()
        {
            if (m_PlayerRoot != null)
                m_PlayerRoot.SetActive(true);
            if (m_PlayerRootV != null)
                m_PlayerRootV.SetActive(true);
        }
        /// <summary>
        /// Stores the icon and balance, fills in the name labels in both layouts, then snaps the
        /// chip text with no tween. The view-mode name labels have no null check, so both must be
        /// assigned in the inspector.
        /// </summary>
        internal void SetPlayerInfo(string icon, long chips, string playerName)
        {
            ShowPlayer();

            _curIcon = icon;
            _curChipsCount = chips;

            UpdateHeadIcon(_curIcon);

            m_PlayerNameText.text = playerName;
            if (m_PlayerNameTextV != null)
                m_PlayerNameTextV.text = playerName;

            m_PlayerNameInViewModeText.text = playerName; 
            m_PlayerNameInViewModeTextV.text = playerName; 

            RefreshChips(false);
        }
        internal void InitPlayerInfo(string icon, long chips, string playerName)
        {
            ShowPlayer();

            _curIcon = icon;
            _curChipsCount = chips;

            UpdateHeadIcon(_curIcon);

            m_PlayerNameText.text = playerName;
            if (m_PlayerNameTextV != null)
                m_PlayerNameTextV.text = playerName;

            m_PlayerNameInViewModeText.text = playerName;
            m_PlayerNameInViewModeTextV.text = playerName;

            RefreshChips(false);
        }
        /// <summary>
        /// Replaces the local balance with the last server value; call SetServerChips or
        /// UpdateServerChips first, or the balance resets to the staged value (0 if nothing was
        /// staged).
        /// </summary>
        internal void RestoreChipsFromServer(bool animate)
        {
            _curChipsCount = _curChipsCountFromServer;
            RefreshChips(animate);
        }
        internal void SyncChipsFromServer(bool animate)
        {
            _curChipsCount = _curChipsCountFromServer;
            RefreshChips(animate);
        }
        internal void SetServerChips(long chips)
        {
            _curChipsCountFromServer = chips;
        }
        internal void UpdateServerChips(long chips)
        {
            _curChipsCountFromServer = chips;
        }
        /// <summary>
        /// Accepts amounts from 0 up to the current balance inclusive; a balance of 500 accepts 500
        /// and 0 but rejects 501 and -1.
        /// </summary>
        internal bool CanAfford(long chips)
        {
            if (chips >= 0L && chips <= _curChipsCount)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        internal bool HasEnoughChips(long chips)
        {
            if (chips >= 0L && chips <= _curChipsCount)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// Chooses between a tweened count from the currently shown number and an immediate
        /// overwrite; both recompute the display value from the current balance.
        /// </summary>
        internal void RefreshChips(bool animate = false)
        {
            if(animate)
            {
                AnimateChipsText();
            }
            else
            {
                SetChipsTextImmediately();

            }
        }
        private void ShowChipsImmediately()
        {
            // Integer division truncates, so a balance of 1050 with PlayType 100 shows 10.
            _chipsCountForShow = _curChipsCount / UIGame21Root.Instance.PlayType;

            if(_textJumpTweener != null)
            {
                // Killing with complete set to false stops the tween without firing its OnComplete
                // callback, so a stale final value is never written over the new one.
                DG.Tweening.TweenExtensions.Kill(_textJumpTweener, false);
            }
            if(_textJumpTweenerV != null)
            {
                DG.Tweening.TweenExtensions.Kill(_textJumpTweenerV, false);
            }
            if(m_PlayerChipsText != null)
            {
                m_PlayerChipsText.text = WelrovoUtils.CountByDot(_chipsCountForShow);
            }
            if(m_PlayerChipsTextV != null)
            {
                m_PlayerChipsTextV.text = WelrovoUtils.CountByDot(_chipsCountForShow);
            }
        }
        private void SetChipsTextImmediately()
        {
            _chipsCountForShow = _curChipsCount / UIGame21Root.Instance.PlayType;

            if(_textJumpTweener != null)
            {
                DG.Tweening.TweenExtensions.Kill(_textJumpTweener, false);
            }
            if(_textJumpTweenerV != null)
            {
                DG.Tweening.TweenExtensions.Kill(_textJumpTweenerV, false);
            }
            if(m_PlayerChipsText != null)
            {
                m_PlayerChipsText.text = WelrovoUtils.CountByDot(_chipsCountForShow);
            }
            if(m_PlayerChipsTextV != null)
            {
                m_PlayerChipsTextV.text = WelrovoUtils.CountByDot(_chipsCountForShow);
            }
        }
        private void PlayChipsJump()
        {
            if(_textJumpTweener != null)
            {
                DG.Tweening.TweenExtensions.Kill(_textJumpTweener, false);
            }
            if(_textJumpTweenerV != null)
            {
                DG.Tweening.TweenExtensions.Kill(_textJumpTweenerV, false);
            }

            _chipsCountForShow = _curChipsCount / UIGame21Root.Instance.PlayType;

            long shownChips = 0L;
            // Reads the starting point back from the label with commas removed, so "1,250" parses
            // as 1250; if parsing fails, shownChips stays 0 and the tween counts up from zero.
            long.TryParse(m_PlayerChipsText.text.Replace(",", string.Empty), out shownChips);

            if(m_PlayerChipsText)
            {
                // Both layouts tween from the value parsed from the horizontal label, so they stay
                // in step.
                _textJumpTweener = TextTween.JumpNumber(m_PlayerChipsText, shownChips, _chipsCountForShow, false).OnComplete(OnChipsTextTweenComplete);
            }
            if (m_PlayerChipsTextV)
            {
                _textJumpTweenerV = TextTween.JumpNumber(m_PlayerChipsTextV, shownChips, _chipsCountForShow, false).OnComplete(OnChipsTextTweenCompleteV);
            }
        }
        private void OnChipsJumpComplete()
        {
            _textJumpTweener = null;
            m_PlayerChipsText.text = WelrovoUtils.CountByDot(_chipsCountForShow);
        }
        private void OnChipsJumpCompleteV()
        {
            _textJumpTweenerV = null;
            m_PlayerChipsTextV.text = WelrovoUtils.CountByDot(_chipsCountForShow);
        }
        /// <summary>
        /// Kills both tweens, recomputes the display value, then starts a number tween per label
        /// from the horizontal label's current number to the new value. On completion each tween
        /// clears its field and writes the exact formatted value.
        /// </summary>
        private void AnimateChipsText()
        {
            if(_textJumpTweener != null)
            {
                DG.Tweening.TweenExtensions.Kill(_textJumpTweener, false);
            }
            if(_textJumpTweenerV != null)
            {
                DG.Tweening.TweenExtensions.Kill(_textJumpTweenerV, false);
            }

            _chipsCountForShow = _curChipsCount / UIGame21Root.Instance.PlayType;

            long shownChips = 0L;
            // The horizontal label is read before its null check below, so m_PlayerChipsText must
            // be assigned for the animated path.
            long.TryParse(m_PlayerChipsText.text.Replace(",", string.Empty), out shownChips);

            if(m_PlayerChipsText)
            {
                _textJumpTweener = TextTween.JumpNumber(m_PlayerChipsText, shownChips, _chipsCountForShow, false).OnComplete(OnChipsTextTweenComplete);
            }
            if (m_PlayerChipsTextV)
            {
                _textJumpTweenerV = TextTween.JumpNumber(m_PlayerChipsTextV, shownChips, _chipsCountForShow, false).OnComplete(OnChipsTextTweenCompleteV);
            }
        }
        /// <summary>
        /// Writes the final formatted value after the tween ends, so the label ends on the exact
        /// display number.
        /// </summary>
        private void OnChipsTextTweenComplete()
        {
            _textJumpTweener = null;
            m_PlayerChipsText.text = WelrovoUtils.CountByDot(_chipsCountForShow);
        }
        private void OnChipsTextTweenCompleteV()
        {
            _textJumpTweenerV = null;
            m_PlayerChipsTextV.text = WelrovoUtils.CountByDot(_chipsCountForShow);
        }
        /// <summary>
        /// Shows either the play-mode or the view-mode objects in both layouts, never both at once;
        /// none of the four roots is null-checked, so all must be assigned.
        /// </summary>
        internal void SetPlayMode(bool isPlaying)
        {
            m_PlayModeRoot.gameObject.SetActive(isPlaying);
            m_PlayModeRootV.gameObject.SetActive(isPlaying);

            m_ViewModeRoot.gameObject.SetActive(!isPlaying);
            m_ViewModeRootV.gameObject.SetActive(!isPlaying);
        }
        internal void SwitchPlayMode(bool isPlaying)
        {
            m_PlayModeRoot.gameObject.SetActive(isPlaying);
            m_PlayModeRootV.gameObject.SetActive(isPlaying);

            m_ViewModeRoot.gameObject.SetActive(!isPlaying);
            m_ViewModeRootV.gameObject.SetActive(!isPlaying);
        }
        /// <summary>
        /// Subtracts a positive amount, clamps at zero and tweens the label; a balance of 300
        /// reduced by 500 ends at 0. Zero or negative amounts leave the balance and text unchanged
        /// but are still logged.
        /// </summary>
        internal void ReduceChips(long chips)
        {
            UnityEngine.Debug.Log(GameDefine.ColorText(1, "before reduce chips count is " + chips + " total is " + _curChipsCount));
            if (chips > 0)
            {
                _curChipsCount -= chips;
                if (_curChipsCount < 0)
                {
                    _curChipsCount = 0;
                }

                AnimateChipsText();
            }
            UnityEngine.Debug.Log(GameDefine.ColorText(2, "after reduce chips count is " + chips + " total is " + _curChipsCount));
        }
        internal void DeductChips(long chips)
        {
            UnityEngine.Debug.Log(GameDefine.ColorText(1, "before reduce chips count is " + chips + " total is " + _curChipsCount));
            if (chips > 0)
            {
                _curChipsCount -= chips;
                if (_curChipsCount < 0)
                {
                    _curChipsCount = 0;
                }

                AnimateChipsText();
            }
            UnityEngine.Debug.Log(GameDefine.ColorText(2, "after reduce chips count is " + chips + " total is " + _curChipsCount));
        }
        /// <summary>
        /// Turns the icon string into a sprite id: null or empty gives 0, anything else goes
        /// through int.Parse, which throws on non-numeric text. The sprite is applied only when the
        /// lookup returns one and the horizontal image exists; the vertical image is updated only
        /// inside that branch.
        /// </summary>
        internal void SetHeadIcon(string icon)
        {
            int iconId = 0;
            switch (icon)
            {
                case null:
                case "":
                    {
                        iconId = 0;
                    }
                    break;
                default:
                    {
                        iconId = int.Parse(icon);
                    }
                    break;
            }

            Sprite sprite = UIManager.GetHeadIconSprite(iconId);
            if(sprite != null && m_PlayerHeadImg != null)
            {
                m_PlayerHeadImg.sprite = sprite;

                if (m_PlayerHeadImgV != null)
                {
                    m_PlayerHeadImgV.sprite = sprite;
                }
            }
        }
        internal void UpdateHeadIcon(string icon)
        {
            int iconId = 0;
            switch (icon)
            {
                case null:
                case "":
                    {
                        iconId = 0;
                    }
                    break;
                default:
                    {
                        iconId = int.Parse(icon);
                    }
                    break;
            }

            Sprite sprite = UIManager.GetHeadIconSprite(iconId);
            if (sprite != null && m_PlayerHeadImg != null)
            {
                m_PlayerHeadImg.sprite = sprite;

                if(m_PlayerHeadImgV != null)
                {
                    m_PlayerHeadImgV.sprite = sprite;
                }
            }
        }
        /// <summary>
        /// Adds a positive amount and tweens the label from its shown number to the new total.
        /// </summary>
        internal void AddChipsAnimated(long chips)
        {
            UnityEngine.Debug.Log(GameDefine.ColorText(1, "before add chips count is " + chips + " total is " + _curChipsCount));
            if (chips > 0)
            {
                _curChipsCount += chips;
                AnimateChipsText();
            }
            UnityEngine.Debug.Log(GameDefine.ColorText(2, "after add chips count is " + chips + " total is " + _curChipsCount));
        }
        /// <summary>
        /// Changes only the stored balance; the label keeps its old number until RefreshChips or
        /// RefreshChipsDisplay is called, and a later tween starts from that old shown value.
        /// </summary>
        internal void AddChips(long chips)
        {
            UnityEngine.Debug.Log(GameDefine.ColorText(1, "before add chips count is " + chips + " total is " + _curChipsCount));
            if (chips > 0)
            {
                _curChipsCount += chips;
            }
            UnityEngine.Debug.Log(GameDefine.ColorText(2, "after add chips count is " + chips + " total is " + _curChipsCount));
        }
        /// <summary>
        /// Same choice as RefreshChips: an animated tween from the shown number, or an immediate
        /// overwrite that also cancels running tweens.
        /// </summary>
        internal void RefreshChipsDisplay(bool animate = false)
        {
            if (animate)
            {
                AnimateChipsText();
            }
            else
            {
                SetChipsTextImmediately();

            }
        }
        /// <summary>
        /// Adds to the balance without touching the label, so CanAfford sees the new total at once
        /// while the display lags until the next refresh.
        /// </summary>
        internal void AddChipsSilently(long chips)
        {
            UnityEngine.Debug.Log(GameDefine.ColorText(1, "before add chips count is " + chips + " total is " + _curChipsCount));
            if (chips > 0)
            {
                _curChipsCount += chips;
            }
            UnityEngine.Debug.Log(GameDefine.ColorText(2, "after add chips count is " + chips + " total is " + _curChipsCount));
        }
        /// <summary>
        /// Adds a positive amount and tweens the label; zero or negative amounts are ignored apart
        /// from the logs.
        /// </summary>
        internal void IncreaseChips(long chips)
        {
            UnityEngine.Debug.Log(GameDefine.ColorText(1, "before add chips count is " + chips + " total is " + _curChipsCount));
            if (chips > 0)
            {
                _curChipsCount += chips;

                AnimateChipsText();
            }
            UnityEngine.Debug.Log(GameDefine.ColorText(2, "after add chips count is " + chips + " total is " + _curChipsCount));
        }
    }
}
