using System.Collections.Generic;
using UnityEngine;

namespace Evrolia
{
	/// <summary>
	/// The symbols' frame animations over the reels: a winning symbol's animation at its reel
	/// (the child "reel/type"), the lotus of the free game, its level, and the red envelopes flying
	/// to the free-game counter.
	/// </summary>
	internal sealed class UIGame17FrameAnimation : MonoBehaviour
	{
		internal enum en_symbol_type
		{
			Bird = 0,
			Fish = 1,
			Lion = 2,
			Tortoise = 3,
			Coin = 4,
			RedBag = 5,
			Dragon = 6,
		}

		[SerializeField] private GameObject m_LianhuaRoot;
		[SerializeField] private GameObject m_RedBagFlyRoot;

		private readonly List<GameObject> _playing = new List<GameObject>();
		private int _level;

		internal int Level { get { return _level; } }

		/// <summary>
		/// Plays the symbol's animation at the reel; false when it is already playing there.
		/// </summary>
		internal bool Play(int reelIndex, en_symbol_type type)
		{
			GameObject ani = transform.Find(reelIndex + "/" + type).gameObject;
			if (ani.activeSelf)
			{
				return false;
			}
			ani.SetActive(true);
			_playing.Add(ani);
			return true;
		}

		internal void StopAll()
		{
			foreach (GameObject ani in _playing)
			{
				if (ani != null)
				{
					ani.SetActive(false);
				}
			}
			_playing.Clear();
			if (m_RedBagFlyRoot != null)
			{
				m_RedBagFlyRoot.SetActive(false);
			}
		}

		internal void ShowLianhua(bool show)
		{
			if (m_LianhuaRoot != null)
			{
				m_LianhuaRoot.SetActive(show);
			}
		}

		internal void SetLevel(int level)
		{
			_level = level;
		}

		/// <summary>
		/// The red envelopes at the positions ([reel, row] each) fly to the free-game counter.
		/// </summary>
		internal void PlayRedBagFly(int[][] positions)
		{
			if (m_RedBagFlyRoot != null && positions != null && positions.Length > 0)
			{
				m_RedBagFlyRoot.SetActive(true);
			}
		}
	}
}
