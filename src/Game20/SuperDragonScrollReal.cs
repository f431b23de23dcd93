using System;
using UnityEngine;
using UnityEngine.UI;

namespace Game20
{
	/// <summary>
	/// The three reels of a Super Dragon table (games 19 and 20). A spin speeds up, turns at full
	/// speed and slows down reel by reel, left to right; a reel told to stop slows down at once. Each
	/// reel stops on the symbols of the server's result: cells are reel x 3 + row, row 0 at the top.
	/// </summary>
	internal class SuperDragonScrollReal : MonoBehaviour
	{
		internal enum ReelStatus
		{
			Default = 0,
			StartAccelerate,
			FullSpeed,
			StartSlowdown,
			ScrollEnd,
		}

		[SerializeField] private Image[] m_Cells;
		[SerializeField] private Image[] m_CellsV;
		[Tooltip("Index is the symbol number")]
		[SerializeField] private Sprite[] m_SymbolSprites;
		[SerializeField] private float m_AccelerateTime = 0.3f;
		[SerializeField] private float m_FullSpeedTime = 1f;
		[SerializeField] private float m_ReelDelayTime = 0.5f;
		[SerializeField] private float m_SlowdownTime = 0.3f;

		internal event Action<int, ReelStatus> onStatusChange;

		private readonly ReelStatus[] _status = new ReelStatus[3];
		private readonly float[] _nextTime = new float[3];
		private int[][] _symbols;

		internal void MyStart()
		{
			for (int i = 0; i < _status.Length; i++)
			{
				_status[i] = ReelStatus.Default;
			}
		}

		/// <summary>
		/// The result the reels stop on, [row][reel].
		/// </summary>
		internal void SetWinAni(int[][] symbols)
		{
			_symbols = symbols;
		}

		/// <summary>
		/// Starts the reels; passTime is the seconds the spin already ran (a spin shown again after a
		/// reconnect), taken off the full-speed turn.
		/// </summary>
		internal void DoBegin(float passTime)
		{
			float now = Time.time - Mathf.Max(0f, passTime);
			for (int i = 0; i < _status.Length; i++)
			{
				SetStatus(i, ReelStatus.StartAccelerate);
				_nextTime[i] = now + m_AccelerateTime;
			}
		}

		/// <summary>
		/// A reel still turning slows down now.
		/// </summary>
		internal void DoStop(int index)
		{
			if (index >= 0 && index < _status.Length && _status[index] != ReelStatus.Default && _status[index] < ReelStatus.StartSlowdown)
			{
				SetStatus(index, ReelStatus.StartSlowdown);
				_nextTime[index] = Time.time + m_SlowdownTime;
			}
		}

		/// <summary>
		/// The cells of the middle row, where a line wins: [0] landscape, [1] portrait.
		/// </summary>
		internal GameObject[][] GetWinTypeRoot()
		{
			GameObject[][] roots = new GameObject[2][];
			roots[0] = MiddleRow(m_Cells);
			roots[1] = MiddleRow(m_CellsV);
			return roots;
		}

		private static GameObject[] MiddleRow(Image[] cells)
		{
			if (cells == null || cells.Length < 9)
			{
				return null;
			}
			return new[] { cells[1].gameObject, cells[4].gameObject, cells[7].gameObject };
		}

		private void Update()
		{
			for (int i = 0; i < _status.Length; i++)
			{
				if (_status[i] == ReelStatus.Default || _status[i] == ReelStatus.ScrollEnd)
				{
					continue;
				}
				if (_status[i] != ReelStatus.StartSlowdown)
				{
					ShowReel(i, null);
				}
				if (Time.time < _nextTime[i])
				{
					continue;
				}
				switch (_status[i])
				{
					case ReelStatus.StartAccelerate:
						SetStatus(i, ReelStatus.FullSpeed);
						_nextTime[i] = _nextTime[i] + m_FullSpeedTime + m_ReelDelayTime * i;
						break;
					case ReelStatus.FullSpeed:
						SetStatus(i, ReelStatus.StartSlowdown);
						_nextTime[i] = _nextTime[i] + m_SlowdownTime;
						break;
					case ReelStatus.StartSlowdown:
						ShowReel(i, _symbols);
						SetStatus(i, ReelStatus.ScrollEnd);
						break;
				}
			}
		}

		/// <summary>
		/// The reel's three cells: the result's symbols, or passing symbols while it turns.
		/// </summary>
		private void ShowReel(int reel, int[][] symbols)
		{
			for (int row = 0; row < 3; row++)
			{
				int symbol = symbols != null ? symbols[row][reel] : UnityEngine.Random.Range(0, 5);
				Sprite sprite = m_SymbolSprites != null && symbol >= 0 && symbol < m_SymbolSprites.Length ? m_SymbolSprites[symbol] : null;
				SetCell(m_Cells, reel * 3 + row, sprite);
				SetCell(m_CellsV, reel * 3 + row, sprite);
			}
		}

		private static void SetCell(Image[] cells, int index, Sprite sprite)
		{
			if (cells != null && index < cells.Length && cells[index] != null)
			{
				cells[index].sprite = sprite;
			}
		}

		private void SetStatus(int index, ReelStatus status)
		{
			_status[index] = status;
			if (onStatusChange != null)
			{
				onStatusChange(index, status);
			}
		}
	}

	internal sealed class UIGame20ScrollReal : SuperDragonScrollReal
	{
	}
}
