/*
 * A rule page with horizontal and vertical layouts that wires both close buttons while enabled,
 * fills odds values into per-type number displays, and closes itself through the game root.
 * SetOdds writes each odds value into both layouts' slots for that type, or resets every slot to
 * "0" if anything throws.
 */
using Game18;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Solrilor
{
	internal sealed class UIGame19RulePage : MonoBehaviour
	{
		/// <summary>
		/// RemoveAllListeners clears every runtime listener on both buttons, so the AddListener
		/// calls in OnEnable do not stack across repeated enable and disable cycles.
		/// </summary>
		private void OnDisable()
		{
			bool flag = this.m_RuleCloseButton != null;
			if (flag)
			{
				this.m_RuleCloseButton.onClick.RemoveAllListeners();
			}
			bool flag2 = this.m_RuleCloseButtonV != null;
			if (flag2)
			{
				this.m_RuleCloseButtonV.onClick.RemoveAllListeners();
			}
		}

		private void OnRuleCloseClicked()
		{
			// The click sound is played before the page is closed.
			RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(SuperDragonSoundId.SUPERDRAGON_CLICK));
			UIGame19Root.Instance.CloseRule();
		}

		internal void SetOdds(SuperDragonProto.GameOddsUnit[] odds)
		{
			try
			{
				// Each unit's type, cast to int, picks the slot in both arrays. For example, a
				// unit with type 2 and odds 50 sets slot 2 of each array to "50".
				for (int i = 0; i < odds.Length; i++)
				{
					bool flag = this.m_OddsText[(int)odds[i].type] != null;
					if (flag)
					{
						this.m_OddsText[(int)odds[i].type].text = odds[i].odds.ToString();
					}
					bool flag2 = this.m_OddsTextV[(int)odds[i].type] != null;
					if (flag2)
					{
						// The vertical slot copies the horizontal slot's text, not the raw value,
						// so both layouts show the same string.
						this.m_OddsTextV[(int)odds[i].type].text = this.m_OddsText[(int)odds[i].type].text;
					}
				}
			}
			catch
			{
				// Any exception, such as null odds or a type past an array's end, lands here.
				// Every existing slot in both arrays is then reset to "0", including values
				// already written in this call.
				bool flag3 = this.m_OddsText != null;
				if (flag3)
				{
					for (int j = 0; j < this.m_OddsText.Length; j++)
					{
						bool flag4 = this.m_OddsText[j] != null;
						if (flag4)
						{
							this.m_OddsText[j].text = "0";
						}
					}
				}
				bool flag5 = this.m_OddsTextV != null;
				if (flag5)
				{
					for (int k = 0; k < this.m_OddsTextV.Length; k++)
					{
						bool flag6 = this.m_OddsTextV[k] != null;
						if (flag6)
						{
							this.m_OddsTextV[k].text = "0";
						}
					}
				}
			}
		}

		private void OnEnable()
		{
			bool flag = this.m_RuleCloseButton != null;
			if (flag)
			{
				this.m_RuleCloseButton.onClick.AddListener(new UnityAction(this.OnRuleCloseClicked));
			}
			bool flag2 = this.m_RuleCloseButtonV != null;
			if (flag2)
			{
				this.m_RuleCloseButtonV.onClick.AddListener(new UnityAction(this.OnRuleCloseClicked));
			}
			bool flag3 = this.m_whirlScp != null;
			if (flag3)
			{
				this.m_whirlScp.onWhirlChange += new UIWhirlScp.ChangeEvent(this.OnWhirl);
			}
		}

		private void OnWhirl(UIWhirlScp.DisplayDirection state)
		{
		}

		[Header("Horizontal")]
		[SerializeField]
		private Button m_RuleCloseButton;

		[Tooltip("It's index must be same with enWinSuperDragonDeluxeType")]
		[SerializeField]
		private UIGame18ImageNumberText[] m_OddsText;

		[Header("Vertical")]
		[SerializeField]
		private Button m_RuleCloseButtonV;

		[Tooltip("It's index must be same with enWinSuperDragonDeluxeType")]
		[SerializeField]
		private UIGame18ImageNumberText[] m_OddsTextV;

		[Header("Special")]
		[SerializeField]
		private UIWhirlScp m_whirlScp;
	}
}
