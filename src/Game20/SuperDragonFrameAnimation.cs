using UnityEngine;

namespace Game20
{
	/// <summary>
	/// The animations over a Super Dragon table (games 19 and 20): one per reel cell (cell = reel x 3
	/// + row) or win type, the coins flying to the balance, the coin rain of a win and the big win.
	/// </summary>
	internal class SuperDragonFrameAnimation : MonoBehaviour
	{
		/// <summary>
		/// What a cell's animation shows: a winning dragon, or the fire over a line's win type.
		/// </summary>
		internal enum AniType
		{
			Win = 0,
			Fire = 1,
		}

		[SerializeField] private GameObject[] m_CellAniGo;
		[SerializeField] private GameObject[] m_FireAniGo;
		[SerializeField] private GameObject m_CoinFlyGo;
		[SerializeField] private GameObject m_WinCoinGo;
		[SerializeField] private GameObject m_BigWinGo;

		/// <summary>
		/// Starts a cell's animation; false when the cell has none.
		/// </summary>
		internal bool PlayFrameAni(int index, AniType aniType)
		{
			return aniType == AniType.Fire ? PlayFireAni(index) : Play(m_CellAniGo, index);
		}

		internal bool PlayFireAni(int index)
		{
			return Play(m_FireAniGo, index);
		}

		internal void PlayCoinFlyAni()
		{
			SetActive(m_CoinFlyGo, true);
		}

		internal void StopCoinFlyAni()
		{
			SetActive(m_CoinFlyGo, false);
		}

		internal void PlayWinCoinAni()
		{
			SetActive(m_WinCoinGo, true);
		}

		internal void PlayBigWinAni()
		{
			SetActive(m_BigWinGo, true);
		}

		internal void StopBigWinAni()
		{
			SetActive(m_BigWinGo, false);
		}

		internal void StopAllAni()
		{
			foreach (GameObject[] group in new[] { m_CellAniGo, m_FireAniGo })
			{
				if (group != null)
				{
					foreach (GameObject go in group)
					{
						SetActive(go, false);
					}
				}
			}
			SetActive(m_CoinFlyGo, false);
			SetActive(m_WinCoinGo, false);
			SetActive(m_BigWinGo, false);
		}

		private static bool Play(GameObject[] group, int index)
		{
			if (group == null || index < 0 || index >= group.Length || group[index] == null)
			{
				return false;
			}
			group[index].SetActive(true);
			return true;
		}

		private static void SetActive(GameObject go, bool active)
		{
			if (go != null)
			{
				go.SetActive(active);
			}
		}
	}

	internal sealed class UIGame20FrameAnimation : SuperDragonFrameAnimation
	{
	}

	/// <summary>
	/// The reel's special animation holder of the prefab; the reels run on UIGame20ScrollReal.
	/// </summary>
	internal sealed class UIGame20SpecialAniForScroll : MonoBehaviour
	{
	}
}
