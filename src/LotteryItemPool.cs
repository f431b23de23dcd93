/*
 * Keeps free GameObjects in one list per ItemPoolType so items can be reused. InitPools, or
 * ClearNumber which does the same, must run before any take or put, because the other methods
 * index allPool directly and a missing key throws. GetItem and TakeItem hand out the oldest item,
 * or null when that list is empty. PutItem and ReturnItem append to the list, so reuse is first
 * in, first out.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class LotteryItemPool : MonoBehaviour
{
	public Dictionary<LotteryItemPool.ItemPoolType, List<GameObject>> allPool = new Dictionary<LotteryItemPool.ItemPoolType, List<GameObject>>();

	private List<GameObject> tempPool;

	public GameObject GetItem(LotteryItemPool.ItemPoolType _type)
	{
		GameObject result = null;
		if (this.allPool[_type].Count > 0)
		{
			result = this.allPool[_type][0];
			this.allPool[_type].RemoveAt(0);
		}
		return result;
	}

	public GameObject TakeItem(LotteryItemPool.ItemPoolType _type)
	{
		GameObject result = null;
		if (this.allPool[_type].Count > 0)
		{
			result = this.allPool[_type][0];
			this.allPool[_type].RemoveAt(0);
		}
		return result;
	}

	public void PutItem(GameObject _value, LotteryItemPool.ItemPoolType _type)
	{
		this.allPool[_type].Add(_value);
	}

	public void ReturnItem(GameObject _value, LotteryItemPool.ItemPoolType _type)
	{
		this.allPool[_type].Add(_value);
	}

	private void Start()
	{
	}

	private void Update()
	{
	}

	public void RefreshPools()
	{
	}

	public void ReleasePools()
	{
	}

	public void ClearItem()
	{
		// Empties each list but keeps the keys; the GameObjects themselves are not destroyed.
		foreach (List<GameObject> list in this.allPool.Values)
		{
			list.Clear();
		}
	}

	public void ResetItems()
	{
		foreach (List<GameObject> list in this.allPool.Values)
		{
			list.Clear();
		}
	}

	public void InitPools()
	{
		this.allPool.Clear();
		// Creates an empty list for every enum member, dropping any items held before.
		foreach (LotteryItemPool.ItemPoolType key in Enum.GetValues(typeof(LotteryItemPool.ItemPoolType)))
		{
			this.tempPool = new List<GameObject>();
			this.allPool.Add(key, this.tempPool);
		}
	}

	public void ClearNumber()
	{
		this.allPool.Clear();
		foreach (LotteryItemPool.ItemPoolType key in Enum.GetValues(typeof(LotteryItemPool.ItemPoolType)))
		{
			this.tempPool = new List<GameObject>();
			this.allPool.Add(key, this.tempPool);
		}
	}

	public enum ItemPoolType
	{
		/// <summary>
		/// Values start at 1, so the default value 0 is never a key in allPool.
		/// </summary>
		D4_D3_D2 = 1,
		COLOK_JITU2,
		COLOK_BEBAS,
		COLOK_BEBAS_2D,
		COLOK_NAGA,
		SHIO,
		TENGAH_TEPI,
		DASAR,
		D5050,
		SILANG_HOMO,
		KEMBANG_KEMPIS,
		KOMBINASI,
		Money,
		Title
	}
}
