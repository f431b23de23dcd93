using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace Game17New
{
    /// <summary>
    /// The choose-dragon page of the free game (the game's extra page 0): one button a dragon
    /// (Game17NewDefine.FiveDargonLevelName) and the picks left. A pick goes to the server; its
    /// answer shows the dragon chosen, then the page hands back to the game.
    /// </summary>
    internal sealed class UIGame17NewChoiceDragonPage : MonoBehaviour
    {
        private const float RESULT_SECONDS = 1.5f;

        [SerializeField]
        private Button[] m_DragonButtons;
        [SerializeField]
        private Text m_TimesText;
        [SerializeField]
        private GameObject m_ResultRoot;
        [SerializeField]
        private Text m_ResultText;

        private Coroutine _resultCor;
        private bool _bIsWaitResult;

        private void Awake()
        {
            for (int i = 0; i < m_DragonButtons.Length && i < Game17NewDefine.FiveDargonLevelName.Length; i++)
            {
                string dragon = Game17NewDefine.FiveDargonLevelName[i];
                m_DragonButtons[i].onClick.AddListener(() => OnDragonClick(dragon));
            }
        }

        /// <summary>
        /// Opens the page for the picks left.
        /// </summary>
        internal void initData(int times)
        {
            _CancelNowHaveSelectPanel();
            _bIsWaitResult = false;
            if (m_TimesText != null)
            {
                m_TimesText.text = times.ToString();
            }
            if (m_ResultRoot != null)
            {
                m_ResultRoot.SetActive(false);
            }
        }

        internal void _SetUseLastGameData(int times)
        {
            initData(times);
        }

        private void OnDragonClick(string dragon)
        {
            if (_bIsWaitResult || UIGame17NewRoot.Instance == null)
            {
                return;
            }
            RenteZo<SoundManager>.GetInstance().Play_SE_ByEnum(FiveDragonNewSoundId.FIVEDRAGON_CLICK);
            _bIsWaitResult = UIGame17NewRoot.Instance.IsMyPlayNow;
            UIGame17NewRoot.Instance.SelectDragon(dragon);
        }

        /// <summary>
        /// Shows the dragon the server took, then calls finished.
        /// </summary>
        internal void showSelectResult(string dragon, Action finished)
        {
            _CancelNowHaveSelectPanel();
            if (m_ResultRoot != null)
            {
                m_ResultRoot.SetActive(true);
            }
            if (m_ResultText != null)
            {
                m_ResultText.text = dragon;
            }
            _resultCor = StartCoroutine(ResultCoroutine(finished));
        }

        private IEnumerator ResultCoroutine(Action finished)
        {
            yield return new WaitForSeconds(RESULT_SECONDS);
            _resultCor = null;
            _bIsWaitResult = false;
            if (finished != null)
            {
                finished();
            }
        }

        /// <summary>
        /// Stops a result still showing.
        /// </summary>
        internal void _CancelNowHaveSelectPanel()
        {
            if (_resultCor != null)
            {
                StopCoroutine(_resultCor);
                _resultCor = null;
            }
        }
    }
}
