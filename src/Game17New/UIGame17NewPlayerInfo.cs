/*
 * Drives one player's seat display in two mirrored layouts, a horizontal set and an optional
 * vertical set, keeping head icon, name and chip count in step across both. The chip total lives
 * in _curChipsCount; a separately stored server value only replaces it when a sync method is
 * called, so callers set the server value first and sync afterwards. Every displayed amount is
 * derived from _curChipsCount through the room's getRoomType divisor, shown either at once or
 * rolled by a DOTween tweener whose completion callback writes the final text. While the
 * horizontal tweener exists, Update refits the text background every fifth frame so it follows the
 * changing digits.
 */
using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
//此脚本解决的问题：加载头像 加载名字 加载筹码 加减筹码 分正在使用的角色信息和旁观或其他玩家的信息
namespace Game17New
{
    using SoundEffect = FiveDragonNewSoundId;
    /// <summary>
    /// The horizontal name text, chips text and text background are used without null checks, so
    /// they must be assigned. Vertical references are skipped when null, except in ShowChipsOrName
    /// and SetChipsVisible, which touch every chips and name object directly.
    /// </summary>
    internal sealed class UIGame17NewPlayerInfo : MonoBehaviour
    {
        [Header("Horizontal")]
        [SerializeField] private GameObject m_PlayerRoot;
        [SerializeField] private Image m_PlayerHeadImg;
        [SerializeField] private Image m_PlayerChipsImg;
        [SerializeField] private Text m_PlayerChipsText;
        [SerializeField] private Text m_PlayerNameText;
        /// <summary>
        /// Only the horizontal layout has a text background; FitTextBackground sizes it to
        /// whichever of the chips or name text is active.
        /// </summary>
        [SerializeField] private RectTransform m_PlayerTextBg;

        [Header("Vertical")]
        [SerializeField] private GameObject m_PlayerRootV;
        [SerializeField] private Image m_PlayerHeadImgV;
        [SerializeField] private Image m_PlayerChipsImgV;
        [SerializeField] private Text m_PlayerChipsTextV;
        [SerializeField] private Text m_PlayerNameTextV;

        private string _curIcon = string.Empty;
        /// <summary>
        /// Holds the last value passed to SetServerChips or SetChipsFromServer; nothing on screen
        /// changes until SyncChipsFromServer or ApplyServerChips copies it into _curChipsCount.
        /// </summary>
        private long _curChipsCountFromServer;
        /// <summary>
        /// Local chip total that the add and reduce methods change at once; every displayed amount
        /// is computed from it.
        /// </summary>
        private long _curChipsCount;
        /// <summary>
        /// Target value of the current display, already divided by the room divisor; completion
        /// callbacks write it as the final text.
        /// </summary>
        private long _chipsCountForShow;
        /// <summary>
        /// Non-null while the horizontal tween runs; Update treats this as its signal to keep
        /// refitting the background, and the completion callback clears it.
        /// </summary>
        private Tweener _textJumpTweener;
        private Tweener _textJumpTweenerV;

        /// <summary>
        /// 初始化
        /// </summary>
        internal void Init(string icon, long chips, string playerName)
        {
            // 玩家的信息 存下来
            ShowPlayer();
            // Stores the icon id and chip total but leaves the server chip value untouched, so a
            // later sync still needs a server value set first.
            _curIcon = icon;
            _curChipsCount = chips;
            // 不管是旁观还是正在游戏的玩家的Icon根据服务器Icon ID设置当前显示的Icon
            LoadHeadIcon(_curIcon);

            // 只设置名字
            m_PlayerNameText.text = playerName;
            if (m_PlayerNameTextV != null)  // 竖屏幕类
            {
                m_PlayerNameTextV.text = playerName; // 显示名字
            }

            // No jump here: the initial amount is written straight away and any running tween is
            // killed.
            RefreshChips();
        }

        // 加钱 不播放数值跳动
        internal void AddChipsWithoutJump(long count)
        {
            Debug.Log(DragonTigerUtility.Format(1, "before add chips count is " + count + " total is " + _curChipsCount));
            // Zero or negative amounts are ignored with no sound. The total rises but the text
            // keeps its old value until RefreshChips or UpdateChips is called.
            if (count > 0)
            {
                RenteZo<SoundManager>.GetInstance().Play_SE_ByEnum<SoundEffect>(SoundEffect.FIVEDRAGON_CREDIT_WIN);
                _curChipsCount += count;
            }
            Debug.Log(DragonTigerUtility.Format(2, "after add chips count is " + count + " total is " + _curChipsCount));
        }

        // 加钱
        internal void AddChips(long count)
        {
            Debug.Log(DragonTigerUtility.Format(1, "before add chips count is " + count + " total is " + _curChipsCount));
            if (count > 0)
            {
                RenteZo<SoundManager>.GetInstance().Play_SE_ByEnum<SoundEffect>(SoundEffect.FIVEDRAGON_CREDIT_WIN);
                _curChipsCount += count;
                // The tween starts from the number currently shown in the horizontal text, not
                // from the old total, so a jump that was cut off continues from where it stopped.
                PlayChipsJump();
            }
            Debug.Log(DragonTigerUtility.Format(2, "after add chips count is " + count + " total is " + _curChipsCount));
        }

        // 隐藏
        internal void HidePlayer()
        {
            // Hiding only deactivates the roots; stored chips, icon and any running tween stay as
            // they are.
            if (m_PlayerRoot != null)
            {
                m_PlayerRoot.SetActive(false);
            }

            if (m_PlayerRootV != null)
            {
                m_PlayerRootV.SetActive(false);
            }
        }

        private void Update()
        {
            // Refits only on every fifth frame, e.g. frames 100, 105, 110, so the background can
            // trail digit changes by up to four frames; only the horizontal tweener is checked.
            if (_textJumpTweener != null && Time.frameCount % 5 == 0)
            {
                FitTextBackground();
            }
        }

        internal void RefreshChips(bool playJump = false)
        {
            // Both paths recompute the display value from _curChipsCount; this flag only picks
            // animated or immediate.
            if (playJump)
            {
                PlayChipsJump();
            }
            else
            {
                ShowChipsImmediately();
            }
        }

        /// <summary>
        /// 只设置服务器的Chips，不会播放动画
        /// </summary>
        internal void SetServerChips(long count)
        {
            _curChipsCountFromServer = count;
        }

        private void OnVerticalJumpDone()
        {
            // Clears the reference and writes the exact target, so the text ends on the final
            // value whatever the last tween step showed.
            _textJumpTweenerV = null;
            m_PlayerChipsTextV.text = WelrovoUtils.CountByDot(_chipsCountForShow);
        }

        // 显示
        internal void Show()
        {
            if (m_PlayerRoot != null)
            {
                // Activates each root that is assigned; Init and SetPlayerInfo do the same through
                // ShowPlayer before filling in the data.
                m_PlayerRoot.SetActive(true);
            }

            if (m_PlayerRootV != null)
            {
                m_PlayerRootV.SetActive(true);
            }
        }

        // 根据服务器和本地筹码的状态改变本地筹码 
        internal void SyncChipsFromServer(bool playJump)
        {
            // Overwrites local changes made since the server value was stored, so unsynced adds or
            // reductions are discarded. If no server value was ever set the field is 0 and the
            // total becomes 0.
            _curChipsCount = _curChipsCountFromServer;
            RefreshChips(playJump);
        }

        private void OnVerticalJumpComplete()
        {
            // Registered as the vertical tween's completion callback in PlayChipsJump and
            // PlayChipsJumpTween.
            _textJumpTweenerV = null;
            m_PlayerChipsTextV.text = WelrovoUtils.CountByDot(_chipsCountForShow);
        }

        internal void SetPlayerInfo(string icon, long chips, string playerName)
        {
            // 玩家的信息 存下来
            ShowPlayer();
            _curIcon = icon;
            // Same sequence as Init: show roots, store icon and chips, load icon, set names, write
            // chips immediately.
            _curChipsCount = chips;
            // 不管是旁观还是正在游戏的玩家的Icon根据服务器Icon ID设置当前显示的Icon
            LoadHeadIcon(_curIcon);

            // 只设置名字
            m_PlayerNameText.text = playerName;
            if (m_PlayerNameTextV != null)
            {
                m_PlayerNameTextV.text = playerName;
            }

            RefreshChips();
        }

        // 设置头像
        internal void LoadHeadIcon(string icon)
        {
            // Null or empty icon strings map to id 0; any other text goes through int.Parse, which
            // throws on non-numeric text.
            int num = 0;
            var text = icon;
            if (text == null || (text != null && text.Length == 0))
            {
                num = 0;
            }
            else
            {
                num = int.Parse(text);
            }

            //根据服务器Icon ID设置当前显示的Icon
            var sprite = UIManager.GetHeadIconSprite(num);
            // The vertical image is only updated inside this branch, so it keeps its old sprite
            // when the horizontal image is missing or no sprite is found.
            if (sprite != null && m_PlayerHeadImg != null)
            {
                m_PlayerHeadImg.sprite = sprite;

                if (m_PlayerHeadImgV != null)
                {
                    m_PlayerHeadImgV.sprite = sprite;
                }
            }
        }

        // 刷新筹码显示
        internal void UpdateChips(bool playJump = false)
        {
            // Same choice as RefreshChips between the jump and the immediate write.
            if (playJump)
            {
                PlayChipsJump();
            }
            else
            {
                ShowChipsImmediately();
            }
        }

        // 检查筹码是否足够
        internal bool CanReduceChips(long count)
        {
            // Accepts 0 up to the full total inclusive; with 500 chips, 500 passes while 501 and
            // -1 fail.
            if (count >= 0 && count <= _curChipsCount)
            {
                return true;
            }
            return false;
        }

        // 减钱
        internal void ReduceChips(long count)
        {
            Debug.Log(DragonTigerUtility.Format(1, "before reduce chips count is " + count + " total is " + _curChipsCount));
            // Non-positive amounts change nothing and play no sound. Larger reductions clamp, e.g.
            // 300 minus 500 leaves 0 rather than -200.
            if (count > 0)
            {
                RenteZo<SoundManager>.GetInstance().Play_SE_ByEnum<SoundEffect>(SoundEffect.FIVEDRAGON_CREDIT_CHANGE);
                _curChipsCount -= count;
                if (_curChipsCount < 0) // 减到小于0直接设为0
                {
                    _curChipsCount = 0;
                }
                PlayChipsJump();

            }
            Debug.Log(DragonTigerUtility.Format(2, "after reduce chips count is " + count + " total is " + _curChipsCount));
        }

        // 减钱
        internal void SubtractChips(long count)
        {
            Debug.Log(DragonTigerUtility.Format(1, "before reduce chips count is " + count + " total is " + _curChipsCount));
            // Same effect as ReduceChips, including the clamp at zero and the jump.
            if (count > 0)
            {
                RenteZo<SoundManager>.GetInstance().Play_SE_ByEnum<SoundEffect>(SoundEffect.FIVEDRAGON_CREDIT_CHANGE);
                _curChipsCount -= count;
                if (_curChipsCount < 0) // 减到小于0直接设为0
                {
                    _curChipsCount = 0;
                }
                PlayChipsJump();
            }
            Debug.Log(DragonTigerUtility.Format(2, "after reduce chips count is " + count + " total is " + _curChipsCount));
        }

        internal void ShowPlayer()
        {
            // Activates both roots when present; stored data and text are not touched.
            if (m_PlayerRoot != null)
            {
                m_PlayerRoot.SetActive(true);
            }

            if (m_PlayerRootV != null)
            {
                m_PlayerRootV.SetActive(true);
            }
        }

        // 直接设置筹码数值
        private void SetChipsTextImmediately()
        {
            // Same steps as ShowChipsImmediately: recompute the display value, stop both tweens,
            // write both texts, then refit the background.
            _chipsCountForShow = Game17NewDefine.ConvertToLong(_curChipsCount / UIGame17NewRoot.Instance.getRoomType());

            if (_textJumpTweener != null)
            {
                _textJumpTweener.Kill();
            }

            if (_textJumpTweenerV != null)
            {
                _textJumpTweenerV.Kill();
            }

            if (m_PlayerChipsText != null)
            {
                m_PlayerChipsText.text = WelrovoUtils.CountByDot(_chipsCountForShow);
            }

            if (m_PlayerChipsTextV != null)
            {
                m_PlayerChipsTextV.text = WelrovoUtils.CountByDot(_chipsCountForShow);
            }

            FitTextBackground();
        }

        private void FitTextBackground()
        {
            // Chips text takes priority over name text. The active one is set to its preferred
            // width plus 5, and the background adds 80 around chips or 40 around the name; e.g.
            // chips preferredWidth 120 gives text 125 and background 205. If neither is active
            // nothing changes, and the background height is always kept.
            if (m_PlayerChipsText.gameObject.activeSelf)
            {
                var sizeDelta = m_PlayerChipsText.rectTransform.sizeDelta;
                sizeDelta.x = m_PlayerChipsText.preferredWidth + 5;
                m_PlayerChipsText.rectTransform.sizeDelta = sizeDelta;
                m_PlayerTextBg.sizeDelta = new Vector2(sizeDelta.x + 80, m_PlayerTextBg.sizeDelta.y);
            }
            else if (m_PlayerNameText.gameObject.activeSelf)
            {
                var sizeDelta = m_PlayerNameText.rectTransform.sizeDelta;
                sizeDelta.x = m_PlayerNameText.preferredWidth + 5;
                m_PlayerNameText.rectTransform.sizeDelta = sizeDelta;
                m_PlayerTextBg.sizeDelta = new Vector2(sizeDelta.x + 40, m_PlayerTextBg.sizeDelta.y);
            }
        }

        private void RefreshTextBackgroundOnFrame()
        {
            // Same throttled refit as Update, but it runs only when called.
            if (_textJumpTweener != null && Time.frameCount % 5 == 0)
            {
                FitTextBackground();
            }
        }

        // 这个方法是用来额外给角色加钱的 MaxJackpot乐透奖池结算等
        internal void AddExtraChips(long count)
        {
            Debug.Log(DragonTigerUtility.Format(1, "before add chips count is " + count + " total is " + _curChipsCount));
            // Same effect as AddChips: sound, total increase and a jump, ignoring non-positive
            // amounts.
            if (count > 0)
            {
                RenteZo<SoundManager>.GetInstance().Play_SE_ByEnum<SoundEffect>(SoundEffect.FIVEDRAGON_CREDIT_WIN);
                _curChipsCount += count;
                PlayChipsJump();
            }
            Debug.Log(DragonTigerUtility.Format(2, "after add chips count is " + count + " total is " + _curChipsCount));
        }

        // 检查筹码是否足够
        internal bool HasEnoughChips(long count)
        {
            // Same inclusive range as CanReduceChips.
            if (count >= 0 && count <= _curChipsCount)
            {
                return true;
            }
            return false;
        }

        // 隐藏
        internal void Hide()
        {
            // Same as HidePlayer.
            if (m_PlayerRoot != null)
            {
                m_PlayerRoot.SetActive(false);
            }

            if (m_PlayerRootV != null)
            {
                m_PlayerRootV.SetActive(false);
            }

        }

        private void ResizeTextBackground()
        {
            // Same sizing rules as FitTextBackground.
            if (m_PlayerChipsText.gameObject.activeSelf)
            {
                var sizeDelta = m_PlayerChipsText.rectTransform.sizeDelta;
                sizeDelta.x = m_PlayerChipsText.preferredWidth + 5;
                m_PlayerChipsText.rectTransform.sizeDelta = sizeDelta;
                m_PlayerTextBg.sizeDelta = new Vector2(sizeDelta.x + 80, m_PlayerTextBg.sizeDelta.y);
            }
            else if (m_PlayerNameText.gameObject.activeSelf)
            {
                var sizeDelta = m_PlayerNameText.rectTransform.sizeDelta;
                sizeDelta.x = m_PlayerNameText.preferredWidth + 5;
                m_PlayerNameText.rectTransform.sizeDelta = sizeDelta;
                m_PlayerTextBg.sizeDelta = new Vector2(sizeDelta.x + 40, m_PlayerTextBg.sizeDelta.y);
            }
        }

        // 显示筹码或显示名字
        internal void ShowChipsOrName(bool showChips)
        {
            // Chips and name are shown exclusively. This choice also decides which branch
            // FitTextBackground takes, but the background is not refit here.
            m_PlayerChipsImg.gameObject.SetActive(showChips);
            m_PlayerChipsImgV.gameObject.SetActive(showChips);
            m_PlayerChipsText.gameObject.SetActive(showChips);
            m_PlayerChipsTextV.gameObject.SetActive(showChips);

            //名字和筹码反着来
            m_PlayerNameText.gameObject.SetActive(!showChips);
            m_PlayerNameTextV.gameObject.SetActive(!showChips);
        }

        private void OnHorizontalJumpDone()
        {
            // Clears the horizontal reference so Update stops refitting, then writes the exact
            // target text.
            _textJumpTweener = null;
            m_PlayerChipsText.text = WelrovoUtils.CountByDot(_chipsCountForShow);
        }

        /// <summary>
        /// 根据服务器和本地筹码的状态改变本地筹码
        /// </summary>
        internal void ApplyServerChips(bool playJump)
        {
            // Same as SyncChipsFromServer: the stored server value replaces the local total before
            // the refresh.
            _curChipsCount = _curChipsCountFromServer;
            RefreshChips(playJump);
        }

        // 直接显示筹码数值
        private void ShowChipsImmediately()
        {
            // The display value is the internal chip count divided by the root's getRoomType() and then
            // passed through Game17NewDefine.ConvertToLong. The text therefore never shows _curChipsCount directly.
            _chipsCountForShow = Game17NewDefine.ConvertToLong(_curChipsCount / UIGame17NewRoot.Instance.getRoomType());

            // 防止之前的tweener还在继续
            if (_textJumpTweener != null)
            {
                // Kill without arguments does not fire OnComplete, so the completion callbacks are
                // skipped and the text below is written directly instead.
                _textJumpTweener.Kill();
            }

            if (_textJumpTweenerV != null)
            {
                _textJumpTweenerV.Kill();
            }

            if (m_PlayerChipsText != null)
            {
                m_PlayerChipsText.text = WelrovoUtils.CountByDot(_chipsCountForShow);
            }

            if (m_PlayerChipsTextV != null)
            {
                m_PlayerChipsTextV.text = WelrovoUtils.CountByDot(_chipsCountForShow);
            }

            // Refit now because the text width may have changed and no running tween is left to
            // trigger the Update refit.
            FitTextBackground();
        }

        // 播放筹码的数值跳动
        private void PlayChipsJumpTween()
        {
            // Same steps as PlayChipsJump.
            if (_textJumpTweener != null)
            {
                _textJumpTweener.Kill();
            }

            if (_textJumpTweenerV != null)
            {
                _textJumpTweenerV.Kill();
            }
            _chipsCountForShow = Game17NewDefine.ConvertToLong(_curChipsCount / UIGame17NewRoot.Instance.getRoomType());
            long result = 0;
            long.TryParse(m_PlayerChipsText.text.Replace(",", string.Empty), out result);
            if (m_PlayerChipsText)
            {
                _textJumpTweener = Game17NewDefine.isq(m_PlayerChipsText, result, _chipsCountForShow).OnComplete(OnHorizontalJumpComplete);
            }

            if (m_PlayerChipsTextV)
            {
                _textJumpTweenerV = Game17NewDefine.isq(m_PlayerChipsTextV, result, _chipsCountForShow).OnComplete(OnVerticalJumpComplete);
            }
        }

        /// <summary>
        /// Same as SetServerChips.
        /// </summary>
        internal void SetChipsFromServer(long count)
        {
            _curChipsCountFromServer = count;
        }

        // 播放筹码的数值跳动
        private void PlayChipsJump()
        {
            if (_textJumpTweener != null)
            {
                // Killing first keeps one tween per text; the new tween then starts from whatever
                // intermediate number the old one last wrote.
                _textJumpTweener.Kill();
            }

            if (_textJumpTweenerV != null)
            {
                _textJumpTweenerV.Kill();
            }

            _chipsCountForShow = Game17NewDefine.ConvertToLong(_curChipsCount / UIGame17NewRoot.Instance.getRoomType());
            long result = 0;
            // Commas are stripped before the shown text is parsed as the start value, e.g.
            // "12,345" starts at 12345. If parsing fails, TryParse leaves 0 and the roll starts
            // from 0. The vertical tween also starts from this horizontal value.
            long.TryParse(m_PlayerChipsText.text.Replace(",", string.Empty), out result);
            if (m_PlayerChipsText)
            {
                // The tweener is stored so Update can detect the running animation; its completion
                // callback clears it.
                _textJumpTweener = Game17NewDefine.isq(m_PlayerChipsText, result, _chipsCountForShow).OnComplete(OnHorizontalJumpComplete);
            }

            if (m_PlayerChipsTextV)
            {
                _textJumpTweenerV = Game17NewDefine.isq(m_PlayerChipsTextV, result, _chipsCountForShow).OnComplete(OnVerticalJumpComplete);
            }
        }

        private void OnHorizontalJumpComplete()
        {
            // Writes the exact target at the end, so the final text always matches
            // _chipsCountForShow.
            _textJumpTweener = null;
            m_PlayerChipsText.text = WelrovoUtils.CountByDot(_chipsCountForShow);
        }

        // 设置头像
        internal void SetHeadIcon(string icon)
        {
            // Same parsing and sprite rules as LoadHeadIcon, including the exception from
            // int.Parse on non-numeric text.
            int num = 0;
            var text = icon;
            if (text == null || (text != null && text.Length == 0))
            {
                num = 0;
            }
            else
            {
                num = int.Parse(text);
            }

            //根据服务器Icon ID设置当前显示的Icon
            var sprite = UIManager.GetHeadIconSprite(num);
            if (sprite != null && m_PlayerHeadImg != null)
            {
                m_PlayerHeadImg.sprite = sprite;

                if (m_PlayerHeadImgV != null)
                {
                    m_PlayerHeadImgV.sprite = sprite;
                }
            }
        }

        // 加钱 不播放数值跳动
        internal void AddChipsCountOnly(long count)
        {
            Debug.Log(DragonTigerUtility.Format(1, "before add chips count is " + count + " total is " + _curChipsCount));
            // As in AddChipsWithoutJump, the total and sound change but the text is not updated
            // here.
            if (count > 0)
            {
                RenteZo<SoundManager>.GetInstance().Play_SE_ByEnum<SoundEffect>(SoundEffect.FIVEDRAGON_CREDIT_WIN);
                _curChipsCount += count;
            }
            Debug.Log(DragonTigerUtility.Format(2, "after add chips count is " + count + " total is " + _curChipsCount));
        }

        // 显示筹码或显示名字
        internal void SetChipsVisible(bool showChips)
        {
            // Same effect as ShowChipsOrName, with no null checks on either layout.
            m_PlayerChipsImg.gameObject.SetActive(showChips);
            m_PlayerChipsImgV.gameObject.SetActive(showChips);
            m_PlayerChipsText.gameObject.SetActive(showChips);
            m_PlayerChipsTextV.gameObject.SetActive(showChips);

            //名字和筹码反着来
            m_PlayerNameText.gameObject.SetActive(!showChips);
            m_PlayerNameTextV.gameObject.SetActive(!showChips);
        }
    }
}
