using UnityEngine;
using UnityEngine.UI;

namespace Evrolia
{
	/// <summary>
	/// The rule page (UIManager.EVROLIA_RULE_PAGE_PATH): its pages of rules, one ViewForDragons a layout, opened on
	/// the first, and the close buttons, which take the page off.
	/// </summary>
	internal sealed class UIGame17RulePage : MonoBehaviour
	{
		[SerializeField] private Button m_RuleCloseButton;
		[SerializeField] private ViewForDragons m_ViewForDragon;
		[SerializeField] private Button m_RuleCloseButtonV;
		[SerializeField] private ViewForDragons m_ViewForDragonV;

		private void OnEnable()
		{
			foreach (Button close in new[] { this.m_RuleCloseButton, this.m_RuleCloseButtonV })
			{
				close.onClick.AddListener(this.OnRuleCloseClicked);
			}
			foreach (ViewForDragons view in new[] { this.m_ViewForDragon, this.m_ViewForDragonV })
			{
				view.MyStart();
				view.ForceUpdate(0);
			}
		}

		private void OnDisable()
		{
			this.m_RuleCloseButton.onClick.RemoveAllListeners();
			this.m_RuleCloseButtonV.onClick.RemoveAllListeners();
		}

		private void OnRuleCloseClicked()
		{
			RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(FiveDragonSoundId.FIVEDRAGON_CLICK));
			UIManager.HidePage(UIManager.EVROLIA_RULE_PAGE_PATH);
		}
	}
}
