/*
 * Drives a slot game's control bar, which exists twice, as a horizontal (H) and a vertical (V)
 * copy of each button, and keeps both copies in step. MyStart must run first: it closes the menu,
 * binds the click handlers and builds the auto-spin count picker, and OnDestroy removes most of
 * those handlers again. Most clicks play a click sound and forward to the UIGame17NewRoot
 * singleton, while the auto, turbo and auto-count choices go out through the three delegate
 * fields. The owner pushes state back in through SetBetState, InitBetMenu, SetGambleBtn and
 * ChangeBankInteractable, which choose spin artwork, enable or disable buttons and rebuild the bet
 * list. The menu's open flag is the active state of the horizontal mask, and two-slot tween arrays
 * track the running animations.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

namespace Game17New
{
    using EffectTypeId = FiveDragonNewSoundId;
    internal sealed partial class UIGame17NewButton : MonoBehaviour
    {
        #region UI事件

        /// <summary>
        /// Asked on an auto-button click after the canSpin check: true makes the click stop auto
        /// spin and switch the badge off, and false toggles the count picker. When unset, the click
        /// does nothing past the sound.
        /// </summary>
        internal Func<bool> onAutoClickCheck;
        /// <summary>
        /// Invoked on a turbo click once canSpin allows it; the turbo state itself is kept by
        /// whoever subscribes.
        /// </summary>
        internal Action onTurboClick;
        /// <summary>
        /// Receives the spin count picked in the auto-select panel, one of the values in _spinCnt,
        /// after both panels are closed.
        /// </summary>
        internal Action<int> onAutoSelectClick;

        #endregion UI事件
        #region 目錄開啟

        #region UI介面
        [Header("Menu - H")]
        [SerializeField]
        private GameObject m_MenuRootGoH;
        [SerializeField]
        private GameObject m_MenuBtnMaskGoH;
        [SerializeField]
        private Button m_MenuBtnH;
        [SerializeField]
        private Button m_LeaveButtonH;
        [SerializeField]
        private Button m_MusicButtonH;
        [SerializeField]
        private Button m_BankButtonH;
        [SerializeField]
        private Button m_RuleBtnH;

        [Header("Menu - V")]
        [SerializeField]
        private GameObject m_MenuRootGoV;
        [SerializeField]
        private GameObject m_MenuBtnMaskGoV;
        [SerializeField]
        private Button m_MenuBtnV;
        [SerializeField]
        private Button m_LeaveButtonV;
        [SerializeField]
        private Button m_MusicButtonV;
        [SerializeField]
        private Button m_BankButtonV;
        [SerializeField]
        private Button m_RuleBtnV;

        [Header("Gamble")]
        [SerializeField]
        private Button m_GambleButtonH;
        [SerializeField]
        private Button m_GambleButtonV;
        #endregion

        /// <summary>
        /// Outside the main game the click is ignored, and no sound plays either.
        /// </summary>
        private void OnGambleClick()
        {
            if (UIGame17NewRoot.Instance.IsInMainGame())
            {
                SoundManager.GetInstance().Play_SE_ByEnum<EffectTypeId>(EffectTypeId.FIVEDRAGON_CLICK);
                UIGame17NewRoot.Instance.RequestGamble();
            }
        }

        private void OnLeaveClick()
        {
            SoundManager.GetInstance().Play_SE_ByEnum<EffectTypeId>(EffectTypeId.FIVEDRAGON_CLICK);
            ShowMenuTable(false);
            UIGame17NewRoot.Instance.RequestExit();
        }

        /// <summary>
        /// An active horizontal mask means the menu is open, so the click closes both copies;
        /// otherwise it opens both.
        /// </summary>
        private void OnMenuClick()
        {
            SoundManager.GetInstance().Play_SE_ByEnum<EffectTypeId>(EffectTypeId.FIVEDRAGON_CLICK);
            ShowMenuTable(!m_MenuBtnMaskGoH.activeSelf);
        }

        /// <summary>
        /// Flips the background music mute on SoundManager and updates the icons in both copies to
        /// match; unlike the other menu items, no click sound plays here.
        /// </summary>
        private void OnMusicClick()
        {
            if (SoundManager.GetInstance().IsBGMMute())
            {
                SoundManager.GetInstance().SetBGMMute(false);
                SetMusicIcon(true);
            }
            else
            {
                SoundManager.GetInstance().SetBGMMute(true);
                SetMusicIcon(false);
            }
        }

        /// <summary>
        /// Like the rule and leave items, closes the menu before moving to the other page.
        /// </summary>
        private void OnBankClick()
        {
            SoundManager.GetInstance().Play_SE_ByEnum<EffectTypeId>(EffectTypeId.FIVEDRAGON_CLICK);
            ShowMenuTable(false);
            Utils.OpenBankPage(true);
        }

        private void OnRuleClick()
        {
            SoundManager.GetInstance().Play_SE_ByEnum<EffectTypeId>(EffectTypeId.FIVEDRAGON_CLICK);
            ShowMenuTable(false);
            UIGame17NewRoot.Instance.OpenRulePage();
        }

        #region Func

        /// <summary>
        /// Opens or closes both menu copies together. A request that matches the current state, as
        /// judged by the horizontal mask, returns at once, so a repeated click does not restart the
        /// animation. Each branch kills the running tween in that orientation's _menuTw slot
        /// without completing it, so the new 0.1 second animation between _menuHide and _menuShow
        /// replaces it. The OnComplete callback clears the slot when the tween finishes.
        /// </summary>
        private void ShowMenuTable(bool show)
        {
            if (show)
            {
                if (m_MenuBtnMaskGoH.activeSelf)
                {
                    return;
                }
                m_MenuBtnMaskGoH.SetActive(true);
                m_MenuBtnMaskGoV.SetActive(true);

                // The roots are activated before the tween so that it plays on visible objects;
                // closing leaves them active and relies on the tween toward _menuHide.
                m_MenuRootGoH.SetActive(true);
                m_MenuRootGoV.SetActive(true);
                if (_menuTw[0] != null)
                {
                    _menuTw[0].Kill(complete: false);
                }
                RectTransform transform = m_MenuRootGoH.transform as RectTransform;
                _menuTw[0] = transform.PlayDotweenTransAni(_menuHide, _menuShow, 0.1f).OnComplete(delegate
                {
                    _menuTw[0] = null;
                });
                if (_menuTw[1] != null)
                {
                    _menuTw[1].Kill(complete: false);
                }
                RectTransform transform2 = m_MenuRootGoV.transform as RectTransform;
                _menuTw[1] = transform2.PlayDotweenTransAni(_menuHide, _menuShow, 0.1f).OnComplete(delegate
                {
                    _menuTw[1] = null;
                });
            }
            else
            {
                if (!m_MenuBtnMaskGoH.activeSelf)
                {
                    return;
                }
                m_MenuBtnMaskGoH.SetActive(false);
                m_MenuBtnMaskGoV.SetActive(false);
                if (_menuTw[0] != null)
                {
                    _menuTw[0].Kill(complete: false);
                }
                RectTransform transform = m_MenuRootGoH.transform as RectTransform;
                _menuTw[0] = transform.PlayDotweenTransAni(_menuShow, _menuHide, 0.1f).OnComplete(delegate
                {
                    _menuTw[0] = null;
                });
                if (_menuTw[1] != null)
                {
                    _menuTw[1].Kill(complete: false);
                }
                RectTransform transform2 = m_MenuRootGoV.transform as RectTransform;
                _menuTw[1] = transform2.PlayDotweenTransAni(_menuShow, _menuHide, 0.1f).OnComplete(delegate
                {
                    _menuTw[1] = null;
                });
            }
        }

        /// <summary>
        /// Both copies are updated from the same argument. Transform.Find returns null for a
        /// missing child; the resulting exception is caught and logged, and any children set before
        /// it keep their new state.
        /// </summary>
        internal void SetMusicIcon(bool isMute)
        {
            try
            {
                m_MusicButtonH.transform.Find("ic_on").gameObject.SetActive(!isMute);
                m_MusicButtonH.transform.Find("ic_off").gameObject.SetActive(isMute);
                m_MusicButtonV.transform.Find("ic_on").gameObject.SetActive(!isMute);
                m_MusicButtonV.transform.Find("ic_off").gameObject.SetActive(isMute);
            }
            catch (Exception ex)
            {
                Debug.LogError("change mute button image error ." + ex.Message);
            }
        }

        /// <summary>
        /// 啟用關閉Gamble 按鈕
        /// </summary>
        /// <param name="_active">是否啟用</param>
        internal void SetGambleBtn(bool _active)
        {
            // Gamble is forced off when the root exists and its OpenGamble is false; with no root
            // instance, the caller's value is used unchanged.
            if (UIGame17NewRoot.Instance != null)
            {
                if (!UIGame17NewRoot.Instance.OpenGamble)
                {
                    _active = false;
                }
            }
            m_GambleButtonH.gameObject.SetActive(_active);
            m_GambleButtonV.gameObject.SetActive(_active);
        }

        /// <summary>
        /// 是否開啟銀行
        /// </summary>
        internal void ChangeBankInteractable(bool _newVal)
        {
            // Shows or hides the bank buttons rather than changing their interactable flag, and
            // the optional refresh button follows the same value.
            m_BankButtonH.gameObject.SetActive(_newVal);
            m_BankButtonV.gameObject.SetActive(_newVal);
            // 刷新Button SetActive開啟關閉
            if (m_RefreshButton != null)
            {
                m_RefreshButton.gameObject.SetActive(_newVal);
            }
        }

        private void SetBankButtonActive()
        {
            m_BankButtonH.gameObject.SetActive(LoginManager.GetInstance().IsShowCashier());
            m_BankButtonH.gameObject.SetActive(!LoginManager.GetInstance().IsOfflineMode());

            m_BankButtonV.gameObject.SetActive(LoginManager.GetInstance().IsShowCashier());
            m_BankButtonV.gameObject.SetActive(!LoginManager.GetInstance().IsOfflineMode());
        }

        #endregion

        #endregion

        #region 下注

        #region UI介面

        [Header("Bet - H")]
        [SerializeField]
        private Button m_BetAddButtonH;
        [SerializeField]
        private Button m_BetCutButtonH;
        [SerializeField]
        private Button m_BetMenuButtonH;
        [SerializeField]
        private GameObject m_BetMenuRootH;
        [SerializeField]
        private GameObject m_BetMenuButtonPrefabH;
        [Header("Bet - V")]
        [SerializeField]
        private Button m_BetAddButtonV;
        [SerializeField]
        private Button m_BetCutButtonV;

        #endregion

        /// <summary>
        /// Bet list buttons by bet index, filled by InitBetMenu. The horizontal array is also the
        /// bound for SelectBetByIndex and the list that ShowBetMenuH highlights.
        /// </summary>
        private Button[] _BetMenuButtonsH;
        private Button[] _BetMenuButtonsV;

        /// <summary>
        /// Only the horizontal bet menu opener is shown or hidden; the vertical layout has no bet
        /// menu button.
        /// </summary>
        internal void DefaultBtn(bool isOpen)
        {
            m_BetMenuButtonH.gameObject.SetActive(isOpen);
        }

        /// 安全版 不會出現Call錯誤
        internal void SafeShowBet()
        {
            SetBetBtnClickable(true);
        }

        internal void SafeHideBet()
        {
            SetBetBtnClickable(false);
        }

        /// <summary>
        /// Routes to ShowBetMenuH with hide set, which closes the list without the canChangeBet
        /// check.
        /// </summary>
        internal void HideBetMenuH()
        {
            ShowBetMenuH(true);
        }

        /// <summary>
        /// Add and cut send steps of +1 and -1 to the root, which holds the current bet.
        /// </summary>
        private void OnBetAddClick()
        {
            SoundManager.GetInstance().Play_SE_ByEnum<EffectTypeId>(EffectTypeId.FIVEDRAGON_CLICK);
            UIGame17NewRoot.Instance.ChangeBet(1);
        }

        private void OnBetCutClick()
        {
            SoundManager.GetInstance().Play_SE_ByEnum<EffectTypeId>(EffectTypeId.FIVEDRAGON_CLICK);
            UIGame17NewRoot.Instance.ChangeBet(-1);
        }

        /// <summary>
        /// Bound per button by DynamicCreateAutoSelectButton with that button's bet index; it plays
        /// no click sound and leaves the list open.
        /// </summary>
        private void OnBetMenuItemClick(int index)
        {
            UIGame17NewRoot.Instance.SendChangeBet(index);
        }

        /// <summary>
        /// Indexes outside the horizontal button array are dropped; for example, with 5 buttons
        /// only 0 to 4 reach SendChangeBet.
        /// </summary>
        private void SelectBetByIndex(int index)
        {
            if (index < 0 || index >= _BetMenuButtonsH.Length)
            {
                return;
            }
            UIGame17NewRoot.Instance.SendChangeBet(index);
        }

        /// <summary>
        /// 沿用到獨立刻畫機
        /// 下注功能修改為下注列表
        /// 1. Add , Cut 2個按鈕存在
        /// 2. betTxt 2個文字存在
        /// 3. 永遠開啟下注功能
        /// </summary>
        /// <param name="_betarr"></param>
        internal void InitBetMenu(int[] _betarr)
        {
            // A null or empty list, or a missing prefab or root, leaves any existing buttons as
            // they are.
            if (_betarr == null || _betarr.Length == 0)
            {
                return;
            }
            if (m_BetMenuButtonPrefabH == null || m_BetMenuRootH == null)
            {
                return;
            }

            // The arrays grow when a later call brings a longer bet list, and keep the buttons
            // they already hold.
            if (_BetMenuButtonsH == null || _BetMenuButtonsH.Length < _betarr.Length) Array.Resize(ref _BetMenuButtonsH, _betarr.Length);
            if (_BetMenuButtonsV == null || _BetMenuButtonsV.Length < _betarr.Length) Array.Resize(ref _BetMenuButtonsV, _betarr.Length);
            // Walks from the last bet down to the first. Existing slots get new text and are
            // shown, and empty slots get a new button whose sibling index is Length - i. With 5
            // bets, index 4 goes to sibling 1 and index 0 to sibling 5, so the highest index comes
            // first after any child already at sibling 0.
            for (int i = _betarr.Length - 1; i >= 0; i--)
            {
                // Bets are shown divided by ten and truncated: 250 gives "25", 15 gives "1" and 5
                // gives "0".
                string _buttonText = GetBetRealNum(_betarr[i] / 10f);
                if (_BetMenuButtonsH[i] != null)
                {
                    _BetMenuButtonsH[i].GetComponentInChildren<Text>().text = _buttonText;
                    _BetMenuButtonsH[i].gameObject.SetActive(true);
                }
                else
                {
                    // A failed creation stores null here, so the next InitBetMenu call tries that
                    // slot again.
                    _BetMenuButtonsH[i] = DynamicCreateAutoSelectButton(m_BetMenuButtonPrefabH,
                        m_BetMenuRootH, _betarr.Length - i, i, _buttonText);
                }
            }
            // Slots left over from a longer earlier list are hidden rather than destroyed, so a
            // later longer list can reuse them.
            for (int i = _betarr.Length; i < _BetMenuButtonsH.Length; i++)
            {
                _BetMenuButtonsH[i].gameObject.SetActive(false);
                if (_BetMenuButtonsV[i] != null)
                {
                    _BetMenuButtonsV[i].gameObject.SetActive(false);
                }
            }
        }

        /// <summary>
        /// Instantiates one bet list button under the root and names it with its label text, which
        /// ShowBetMenuH later compares with the current bet. It then binds a click to
        /// OnBetMenuItemClick with the captured index. Any exception is logged, the partly built
        /// object is destroyed and null is returned.
        /// </summary>
        private Button DynamicCreateAutoSelectButton(GameObject _prefab, GameObject _root, int _siblingIndex, int _index, string _text)
        {
            GameObject _go = null;
            try
            {
                _go = Instantiate(_prefab, _root.transform);
                _go.name = _text;
                _go.SetActive(true);
                _go.transform.localScale = Vector3.one;
                _go.transform.SetSiblingIndex(_siblingIndex);
                Button _button = _go.GetComponent<Button>();
                _button.onClick.AddListener(() => OnBetMenuItemClick(_index));
                _button.GetComponentInChildren<Text>().text = _text;
                return _button;
            }
            catch (Exception ex)
            {
                Debug.LogError("error : " + ex.Message);
                if (_go != null)
                {
                    Destroy(_go);
                }
            }
            return null;
        }

        private void OnBetMenuInfiClick()
        {
            SoundManager.GetInstance().Play_SE_ByEnum<EffectTypeId>(EffectTypeId.FIVEDRAGON_CLICK);   // [button control] BetSelect
            ShowBetMenuH();
        }

        /// <summary>
        /// Acts as a toggle: an open list, or hide set to true, closes it without further checks.
        /// Opening needs canChangeBet. It then shows img_on only on the button whose object name
        /// equals the current bet text, which marks that bet as selected.
        /// </summary>
        private void ShowBetMenuH(bool hide = false)
        {
            if (m_BetMenuRootH.activeSelf || hide)
            {
                m_BetMenuRootH.SetActive(false);
                return;
            }
            if (!UIGame17NewRoot.Instance.canChangeBet())
            {
                return;
            }
            m_BetMenuRootH.SetActive(true);
            var curBetName = GetBetRealNum(UIGame17NewRoot.Instance.GetBetCount());
            for (int i = 0; i < _BetMenuButtonsH.Length; i++)
            {
                _BetMenuButtonsH[i].transform.Find("img_on").gameObject.SetActive(_BetMenuButtonsH[i].gameObject.name == curBetName);
            }
        }

        /// <summary>
        /// Truncates toward zero, so 12.9 becomes "12" and -0.5 becomes "0".
        /// </summary>
        private string GetBetRealNum(float _num)
        {
            return ((int)_num).ToString();
        }

        /// <summary>
        /// Covers the horizontal bet menu opener and both the add pair and the cut pair.
        /// </summary>
        private void SetBetBtnClickable(bool value)
        {
            m_BetMenuButtonH.interactable = value;
            m_BetCutButtonH.interactable = value;
            m_BetCutButtonV.interactable = value;
            m_BetAddButtonH.interactable = value;
            m_BetAddButtonV.interactable = value;
        }

        #endregion 下注

        #region 自動旋轉

        #region UI介面

        [Header("Auto - H")]
        [SerializeField]
        private Button m_AutoButtonH;
        [SerializeField]
        private Text m_AutoTimesTxtH;
        [SerializeField]
        private GameObject m_AutoSelectRootGoH;
        [SerializeField]
        private GameObject m_AutoSelectItemPrefabH;

        [Header("Auto - V")]
        [SerializeField]
        private Button m_AutoButtonV;
        [SerializeField]
        private Text m_AutoTimesTxtV;
        [SerializeField]
        private GameObject m_AutoSelectRootGoV;
        [SerializeField]
        private GameObject m_AutoSelectItemPrefabV;
        #endregion

        /// <summary>
        /// Auto-spin counts offered in the picker, in item order; InitAutoSelect shows a count of
        /// -1 as _spinInfinity.
        /// </summary>
        private int[] _spinCnt = new int[] { 999, 500, 200, 100, 50 };
        private string _spinInfinity = "∞";

        /// <summary>
        /// Picker item objects per orientation, kept between calls so that InitAutoSelect only
        /// instantiates the shortfall.
        /// </summary>
        private List<GameObject> _autoSelectItemCacheH = new List<GameObject>();
        private List<GameObject> _autoSelectItemCacheV = new List<GameObject>();

        private void CreateAutoSelectButton()
        {
            InitAutoSelect(m_AutoSelectItemPrefabH, m_AutoSelectRootGoH, _autoSelectItemCacheH);
            InitAutoSelect(m_AutoSelectItemPrefabV, m_AutoSelectRootGoV, _autoSelectItemCacheV);
        }

        /// <summary>
        /// The picker root is hidden first in every case past the null check, and equal counts then
        /// return early. When the cache is shorter, the prefab fills the gap: 2 cached items and 5
        /// counts add 3 at the end, while a missing prefab returns with the cache still short. Item
        /// i then gets the label and click for _spinCnt[i]. Extra cached items beyond _spinCnt are
        /// left as they are.
        /// </summary>
        private void InitAutoSelect(GameObject _prefab, GameObject _root, List<GameObject> _cache)
        {
            if (_root == null)
            {
                return;
            }
            _root.SetActive(false);
            if (_spinCnt.Length == _cache.Count)
            {
                return;
            }
            if (_spinCnt.Length > _cache.Count)
            {
                if (_prefab == null)
                {
                    return;
                }
                int _addCount = _spinCnt.Length - _cache.Count;
                GameObject _item = null;
                for (int i = 0; i < _addCount; i++)
                {
                    _item = Instantiate(_prefab, _root.transform);
                    _item.transform.localScale = Vector3.one;
                    _item.transform.SetAsLastSibling();
                    _cache.Add(_item);
                }
            }
            for (int i = 0; i < _spinCnt.Length; i++)
            {
                // Copying the count into a variable local to each pass gives every listener its
                // own value rather than one shared loop variable.
                int _times = _spinCnt[i];
                _cache[i].transform.GetComponentInChildren<Text>().text = _times == -1 ? _spinInfinity : _times.ToString();
                _cache[i].transform.GetComponent<Button>().onClick.AddListener(() => OnAutoSelectClick(_times));
                _cache[i].SetActive(true);
            }
        }

        /// <summary>
        /// The canSpin gate runs before the click sound, so a blocked click is silent.
        /// </summary>
        private void OnAutoClick()
        {
            // 進行檢查，如果不可按那就return
            if (!UIGame17NewRoot.Instance.canSpin())
            {
                return;
            }
            SoundManager.GetInstance().Play_SE_ByEnum<EffectTypeId>(EffectTypeId.FIVEDRAGON_CLICK);    // [button control] Auto
            if (onAutoClickCheck != null) //做Auto狀態判斷
            {
                if (!onAutoClickCheck())
                {
                    // ShowAutoSelect(false) toggles rather than forces the picker open, so an open
                    // picker closes on this click.
                    ShowAutoSelect(false);
                }
                else
                {
                    UIGame17NewRoot.Instance.stopAutoSpin();
                    UpdateAutoButtonStatus(false); //改變介面狀態
                }
            }
        }

        /// <summary>
        /// Closes both pickers before forwarding, whichever orientation was clicked.
        /// </summary>
        private void OnAutoSelectClick(int times)
        {
            SoundManager.GetInstance().Play_SE_ByEnum<EffectTypeId>(EffectTypeId.FIVEDRAGON_CLICK);   // [button control] AutoSelect
            m_AutoSelectRootGoH.SetActive(false);
            m_AutoSelectRootGoV.SetActive(false);
            if (onAutoSelectClick != null)
            {
                onAutoSelectClick(times);
            }
        }

        /// <summary>
        /// The badge and counter follow inAutoMode in both copies. The counter text is written even
        /// when hidden, so the default -1 reads "-1" if shown. A missing img_auto_on child throws,
        /// and the exception is caught and logged.
        /// </summary>
        private void UpdateAutoButtonStatus(bool inAutoMode, int leftTimes = -1)
        {
            try
            {
                m_AutoButtonH.transform.Find("img_auto_on").gameObject.SetActive(inAutoMode);
                m_AutoButtonV.transform.Find("img_auto_on").gameObject.SetActive(inAutoMode);
                m_AutoTimesTxtH.gameObject.SetActive(inAutoMode);
                m_AutoTimesTxtH.text = leftTimes.ToString();
                m_AutoTimesTxtV.gameObject.SetActive(inAutoMode);
                m_AutoTimesTxtV.text = leftTimes.ToString();
            }
            catch (Exception ex)
            {
                Debug.LogError("set auto button error! " + ex.Message);
            }
        }

        private void SetAutoBtnClickable(bool value)
        {
            m_AutoButtonH.interactable = value;
            m_AutoButtonV.interactable = value;
        }

        /// <summary>
        /// The horizontal panel's state decides for both: if it is open, or hide is true, both
        /// close; otherwise both open.
        /// </summary>
        internal void ShowAutoSelect(bool hide = false)
        {
            if (m_AutoSelectRootGoH.activeSelf || hide)
            {
                m_AutoSelectRootGoH.SetActive(false);
                m_AutoSelectRootGoV.SetActive(false);
            }
            else
            {
                m_AutoSelectRootGoH.SetActive(true);
                m_AutoSelectRootGoV.SetActive(true);
            }
        }

        #endregion 自動旋轉
        #region 快轉開關

        #region UI介面
        [Header("Trubo")]
        [SerializeField]
        private Button m_TurboH;
        [SerializeField]
        private Button m_TurboV;
        #endregion
        /// <summary>
        /// Silent and ignored while canSpin is false.
        /// </summary>
        private void OnTurboClick()
        {
            // 這邊需要多一個判斷，根據目前的動畫狀態是否可以Spin，如果UIGameRoot的動畫狀態不符合要求，那就return。
            if (!UIGame17NewRoot.Instance.canSpin())
            {
                return;
            }
            SoundManager.GetInstance().Play_SE_ByEnum<EffectTypeId>(EffectTypeId.FIVEDRAGON_CLICK);      // [button control] Turbo
            if (onTurboClick != null)
            {
                onTurboClick();
            }
        }

        private void SetTurboBtnClickable(bool value)
        {
            m_TurboH.interactable = value;
            m_TurboV.interactable = value;
        }

        /// <summary>
        /// On shows the turbo images in white; off tints them light grey at half alpha.
        /// </summary>
        private void SetTurboIcon(bool isOn)
        {
            Color color = isOn ? Color.white : new Color(0.78431374f, 0.78431374f, 0.78431374f, 0.5f);
            m_TurboH.GetComponent<Image>().color = color;
            m_TurboV.GetComponent<Image>().color = color;
        }

        #endregion
        #region 轉

        #region UI介面
        [Header("Spin")]
        [SerializeField]
        private Button m_SpinButtonH;
        [SerializeField]
        private List<GameObject> m_SpinImgGoLstH = new List<GameObject>();
        [SerializeField]
        private Button m_SpinButtonV;
        [SerializeField]
        private List<GameObject> m_SpinImgGoLstV = new List<GameObject>();

        /// <summary>
        /// Rotation tweens on the icon_stop image, slot 0 for horizontal and slot 1 for vertical.
        /// </summary>
        private Tweener[] _spinTurnTW = new Tweener[2];
        #endregion

        /// <summary>
        /// Chooses one artwork entry per orientation from the mode flags, and the first match wins.
        /// isT with autoMode gives 4, autoMode alone gives 2 and isT alone gives 3; otherwise the
        /// entry is 0 with no table selected and 1 with one. For example, autoMode true with isT
        /// false gives 2. Both lists need at least five entries. The chosen entry shows icon_stop
        /// while the reels spin and icon_spin otherwise. Any exception is logged and leaves the
        /// state partly applied.
        /// </summary>
        private void SetSpinState(bool isSelecteTable, bool isReelSpinning,
        bool autoMode, bool isT, int leftTimes, bool playerTurboOn)
        {
            try
            {
                // Old tweens are killed with completion, so the icons reach their end pose before
                // the artwork changes.
                for (int i = 0; i < _spinTurnTW.Length; i++)
                {
                    if (_spinTurnTW[i] != null)
                    {
                        _spinTurnTW[i].Kill(true);
                        _spinTurnTW[i] = null;
                    }
                }


                // Every entry is hidden first, so only the chosen one is visible after the switch.
                m_SpinImgGoLstH.ForEach((a) => { a.SetActive(false); });
                m_SpinImgGoLstV.ForEach((a) => { a.SetActive(false); });
                int sImgIndex = 0;
                if (isT && autoMode)
                {
                    sImgIndex = 4;
                }
                else if (autoMode)
                {
                    sImgIndex = 2;
                }
                else if (isT)
                {
                    sImgIndex = 3;
                }
                else if (!isSelecteTable)
                {
                    sImgIndex = 0;
                }
                else
                {
                    sImgIndex = 1;
                }
                m_SpinImgGoLstH[sImgIndex].SetActive(true);
                m_SpinImgGoLstH[sImgIndex].transform.Find("icon_spin").gameObject.SetActive(!isReelSpinning);
                m_SpinImgGoLstH[sImgIndex].transform.Find("icon_stop").gameObject.SetActive(isReelSpinning);

                m_SpinImgGoLstV[sImgIndex].SetActive(true);
                m_SpinImgGoLstV[sImgIndex].transform.Find("icon_spin").gameObject.SetActive(!isReelSpinning);
                m_SpinImgGoLstV[sImgIndex].transform.Find("icon_stop").gameObject.SetActive(isReelSpinning);

                // Disabling the Button components stops both the spin buttons and the skip buttons
                // from handling clicks while no table is selected; their images stay as set above.
                m_SpinButtonH.enabled = isSelecteTable;
                m_SpinButtonV.enabled = isSelecteTable;

                m_SpecialForSkipAniButtonH.enabled = isSelecteTable;
                m_SpecialForSkipAniButtonV.enabled = isSelecteTable;



                // The stop icon spins through Utils.SetTween360 only when both playerTurboOn and
                // isT are true.
                if (playerTurboOn && isT)
                {
                    _spinTurnTW[0] = Utils.SetTween360(m_SpinImgGoLstH[sImgIndex].transform.Find("icon_stop") as RectTransform, null);
                    _spinTurnTW[1] = Utils.SetTween360(m_SpinImgGoLstV[sImgIndex].transform.Find("icon_stop") as RectTransform, null);
                }
            }
            catch (Exception ex)
            {
                Debug.LogError("set spain button error! " + ex.Message);
            }
        }

        /// <summary>
        /// No sound and no gate here; the root decides what a spin click does.
        /// </summary>
        private void OnSpinClick()
        {
            UIGame17NewRoot.Instance.OnClickSpin();
        }

        #endregion
        #region FinalTime

        #region UI介面
        [Header("Free")]
        [SerializeField]
        private Button m_FreeGameButtonH;
        [SerializeField]
        private Button m_FreeGameButtonV;
        #endregion
        private void OnFreeGameButtonClick()
        {
            if (UIGame17NewRoot.Instance.IsInMainGame())
            {
                SoundManager.GetInstance().Play_SE_ByEnum<EffectTypeId>(EffectTypeId.FIVEDRAGON_CLICK);    // [button control]  FreeGame
                UIGame17NewRoot.Instance.sendFreeGameStart();
            }
        }

        #endregion
        #region 影響動畫速度特例按鈕

        #region UI介面
        [Header("Special")]
        [SerializeField]
        private Button m_SpecialForSkipAniButtonH;
        [SerializeField]
        private Button m_SpecialForSkipAniButtonV;
        #endregion
        /// <summary>
        /// Does the same as a spin click, but is gated by IsInMainGame and plays a click sound.
        /// SetSpinState enables and disables these buttons together with the spin buttons.
        /// </summary>
        private void OnSpecialForSkipAniButtonClick()
        {
            if (UIGame17NewRoot.Instance.IsInMainGame())
            {
                SoundManager.GetInstance().Play_SE_ByEnum<EffectTypeId>(EffectTypeId.FIVEDRAGON_CLICK);
                UIGame17NewRoot.Instance.OnClickSpin();
            }
        }
        #endregion

        #region menuAni
        /// <summary>
        /// Running menu tweens, slot 0 for horizontal and slot 1 for vertical; a slot is null when
        /// no tween runs.
        /// </summary>
        private DG.Tweening.Tweener[] _menuTw = new DG.Tweening.Tweener[2];
        /// <summary>
        /// The shown and hidden values differ only in Y, 1 against 0.
        /// </summary>
        private Vector3 _menuShow = new Vector3(1, 1, 1);
        private Vector3 _menuHide = new Vector3(1, 0, 1);
        #endregion


        /// <summary>
        /// Must run once before the bar is used, because AddListener stacks and a second call would
        /// bind every handler again. It starts the menu closed, which the mask-based toggle relies
        /// on. It also sets the music icons and bank visibility and builds the auto-spin picker.
        /// The refresh button is optional.
        /// </summary>
        internal void MyStart()
        {
            m_MenuRootGoH.SetActive(false);
            m_MenuRootGoV.SetActive(false);

            m_MenuBtnMaskGoH.SetActive(false);
            m_MenuBtnMaskGoV.SetActive(false);
            #region 目錄開啟
            m_MenuBtnH.onClick.AddListener(OnMenuClick);
            m_MenuBtnV.onClick.AddListener(OnMenuClick);
            m_LeaveButtonH.onClick.AddListener(OnLeaveClick);
            m_LeaveButtonV.onClick.AddListener(OnLeaveClick);
            SetMusicIcon(!SoundManager.GetInstance().IsBGMMute());
            m_MusicButtonH.onClick.AddListener(OnMusicClick);
            m_MusicButtonV.onClick.AddListener(OnMusicClick);
            SetBankButtonActive();
            m_BankButtonH.onClick.AddListener(OnBankClick);
            m_BankButtonV.onClick.AddListener(OnBankClick);
            m_RuleBtnH.onClick.AddListener(OnRuleClick);
            m_RuleBtnV.onClick.AddListener(OnRuleClick);


            m_GambleButtonH.onClick.AddListener(OnGambleClick);
            m_GambleButtonV.onClick.AddListener(OnGambleClick);
            #endregion
            #region 下注
            m_BetAddButtonH.onClick.AddListener(OnBetAddClick);
            m_BetAddButtonV.onClick.AddListener(OnBetAddClick);
            m_BetCutButtonH.onClick.AddListener(OnBetCutClick);
            m_BetCutButtonV.onClick.AddListener(OnBetCutClick);
            m_BetMenuButtonH.onClick.AddListener(OnBetMenuInfiClick);
            // The auto-spin picker is built here together with the bet bindings, and the auto
            // buttons are bound just below.
            CreateAutoSelectButton();
            #endregion
            #region 自動旋轉
            m_AutoButtonH.onClick.AddListener(OnAutoClick);
            m_AutoButtonV.onClick.AddListener(OnAutoClick);
            #endregion 自動旋轉 
            #region 快轉開關
            m_TurboH.onClick.AddListener(OnTurboClick);
            m_TurboV.onClick.AddListener(OnTurboClick);
            #endregion 快轉開關
            #region 轉
            m_SpinButtonH.onClick.AddListener(OnSpinClick);
            m_SpinButtonV.onClick.AddListener(OnSpinClick);
            #endregion 轉
            #region FinalTime
            m_FreeGameButtonH.onClick.AddListener(OnFreeGameButtonClick);
            m_FreeGameButtonV.onClick.AddListener(OnFreeGameButtonClick);
            #endregion FinalTime
            #region 影響動畫速度特例按鈕
            m_SpecialForSkipAniButtonH.onClick.AddListener(OnSpecialForSkipAniButtonClick);
            m_SpecialForSkipAniButtonV.onClick.AddListener(OnSpecialForSkipAniButtonClick);
            #endregion 影響動畫速度特例按鈕
            if (m_RefreshButton != null)
            {
                m_RefreshButton.onClick.AddListener(OnRefreshButtonClick);
            }
        }

        [SerializeField]
        private Button m_RefreshButton;





        /// <summary>
        /// Menu and gamble handlers are removed one by one. The other groups are cleared with
        /// RemoveAllListeners, which also drops any other listener on those buttons.
        /// </summary>
        private void OnDestroy()
        {
            #region 目錄開啟
            m_MenuBtnH.onClick.RemoveListener(OnMenuClick);
            m_MenuBtnV.onClick.RemoveListener(OnMenuClick);
            m_LeaveButtonH.onClick.RemoveListener(OnLeaveClick);
            m_LeaveButtonV.onClick.RemoveListener(OnLeaveClick);
            m_MusicButtonH.onClick.RemoveListener(OnMusicClick);
            m_MusicButtonV.onClick.RemoveListener(OnMusicClick);
            m_BankButtonH.onClick.RemoveListener(OnBankClick);
            m_BankButtonV.onClick.RemoveListener(OnBankClick);
            m_RuleBtnH.onClick.RemoveListener(OnRuleClick);
            m_RuleBtnV.onClick.RemoveListener(OnRuleClick);


            m_GambleButtonH.onClick.RemoveListener(OnGambleClick);
            m_GambleButtonV.onClick.RemoveListener(OnGambleClick);
            #endregion
            #region 下注 
            m_BetAddButtonH.onClick.RemoveAllListeners();
            m_BetAddButtonV.onClick.RemoveAllListeners();
            m_BetCutButtonH.onClick.RemoveAllListeners();
            m_BetCutButtonV.onClick.RemoveAllListeners();
            m_BetMenuButtonH.onClick.RemoveAllListeners();
            #endregion 下注
            #region 快轉開關
            m_TurboH.onClick.RemoveAllListeners();
            m_TurboV.onClick.RemoveAllListeners();
            #endregion 快轉開關
            #region 轉
            m_SpinButtonH.onClick.RemoveAllListeners();
            m_SpinButtonV.onClick.RemoveAllListeners();
            #endregion 轉
            #region 影響動畫速度特例按鈕
            m_SpecialForSkipAniButtonH.onClick.RemoveAllListeners();
            m_SpecialForSkipAniButtonV.onClick.RemoveAllListeners();
            #endregion 影響動畫速度特例按鈕
            #region FinalTime
            m_FreeGameButtonH.onClick.RemoveAllListeners();
            m_FreeGameButtonV.onClick.RemoveAllListeners();
            #endregion FinalTime
        }
        private void OnRefreshButtonClick()
        {
            SoundManager.GetInstance().Play_SE_ByEnum<EffectTypeId>(EffectTypeId.FIVEDRAGON_CLICK);
            UIGame17NewRoot.Instance.sendRefreshBalance();
        }
        /// <summary>
        /// Single entry point for the owner to push spin state. The auto badge and counter follow
        /// isT with leftTimes, and the auto buttons stay clickable while isT is true or the reels
        /// are still. The turbo tint follows autoMode, and turbo is clickable only while the reels
        /// are still. For example, spinning reels with isT false make both auto and turbo
        /// unclickable.
        /// </summary>
        internal void SetBetState(bool isSelecteTable, bool isReelSpinning,
            bool autoMode, bool isT, int leftTimes, bool playerTurboOn)
        {
            SetSpinState(isSelecteTable, isReelSpinning, autoMode, isT, leftTimes, playerTurboOn);
            UpdateAutoButtonStatus(isT, leftTimes);
            SetAutoBtnClickable(isT || !isReelSpinning);
            SetTurboIcon(autoMode);
            SetTurboBtnClickable(!isReelSpinning);
        }
    }
}
