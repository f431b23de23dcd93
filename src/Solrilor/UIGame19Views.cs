using Game20;
using UnityEngine;
using UnityEngine.UI;

namespace Solrilor
{
	// The Super Dragon table's views: Super Dragon Deluxe's (Game20) with this game's odds.

	internal sealed class UIGame19PlayerInfo : SuperDragonPlayerInfo
	{
	}

	internal sealed class UIGame19Text : SuperDragonText
	{
		internal void ActionSetOddsInfo(SuperDragonProto.GameOddsUnit[] odds)
		{
			if (odds == null)
			{
				return;
			}
			foreach (SuperDragonProto.GameOddsUnit unit in odds)
			{
				SetOdds(unit.type, unit.odds);
			}
		}
	}

	internal sealed class UIGame19FrameAnimation : SuperDragonFrameAnimation
	{
	}

	internal sealed class UIGame19ScrollReal : SuperDragonScrollReal
	{
	}

	/// <summary>
	/// The reel's special animation holder of the prefab; the reels run on UIGame19ScrollReal.
	/// </summary>
	internal sealed class UIGame19SpecialAniForScroll : MonoBehaviour
	{
	}

	/// <summary>
	/// A symbol of a reel strip: its picture is the first child's image.
	/// </summary>
	internal sealed class UIGame19ScrollWhirlItem : MonoBehaviour
	{
		internal Sprite sprite
		{
			get { return Icon().sprite; }
			set
			{
				Image icon = Icon();
				icon.sprite = value;
				icon.color = value != null ? Color.white : new Color(0f, 0f, 0f, 0f);
			}
		}

		/// <summary>
		/// Lights the symbol up, as a symbol that won.
		/// </summary>
		internal void LuckRainbow()
		{
			Icon().color = Color.white;
			transform.localScale = Vector3.one;
		}

		private Image Icon()
		{
			return transform.GetChild(0).GetComponent<Image>();
		}
	}
}

namespace Solrilor
{
	internal sealed class UIGame19Button : SuperDragonButton
	{
		protected override void OnBack() { UIGame19Root.Instance.OnBackClick(); }
		protected override void OnRule() { UIGame19Root.Instance.OpenRule(); }
		protected override void OnRefreshBalance() { UIGame19Root.Instance.RequestRefreshBalance(); }
		protected override void OnBetStep(int step) { UIGame19Root.Instance.ChangeBetStep(step); }
		protected override void OnBetIndex(int index) { UIGame19Root.Instance.ChangeBetByIndex(index); }
		protected override void OnAutoTimes(int times) { UIGame19Root.Instance.SetAutoTimes(times); }
		protected override void OnStopAuto() { UIGame19Root.Instance.StopAuto(); }
		protected override void OnPauseAuto() { UIGame19Root.Instance.PauseAuto(); }
		protected override void OnReel(int reel) { UIGame19Root.Instance.SpinOrHoldReel(reel); }
	}
}
