/*
 * Fills two UI lists, one horizontal and one vertical, with one row per bet category taken from a
 * PayoutData object. SetData first destroys the old rows, then builds the same rows under both
 * containers from their matching prefabs. For each of eight category arrays, WriteData adds a row
 * only when the array has two entries and its second entry is nonzero. CreateItem writes the
 * category label into the row and formats the pair according to CurType.
 */
using System;
using UnityEngine.UI;
using UnityEngine;

namespace Game7
{
	public class UIGame7DataPayout : UIGame7DataBase
	{
		public enum PayoutOrLimit
		{
			Payout,
			Limit
		}
		/// <summary>
		/// Must be set before SetData, because CreateItem reads it for every row it builds.
		/// </summary>
		public UIGame7DataPayout.PayoutOrLimit CurType;

		[SerializeField]
		private GameObject mContentH;

		[SerializeField]
		private GameObject mContentV;

		[SerializeField]
		private GameObject mItemPrefabH;

		[SerializeField]
		private GameObject mItemPrefabV;

		/// <summary>
		/// These placeholders are replaced in the localized payout template by the first and second
		/// array values.
		/// </summary>
		private readonly string STR_TYPE_LEFT = "{0}";

		private readonly string STR_TYPE_RIGHT = "{1}";

		public override void SetData(object a)
		{
			PayoutData bhf = (PayoutData)a;
			ClearAllChild();
			WriteData(bhf, this.mContentH, this.mItemPrefabH);
			WriteData(bhf, this.mContentV, this.mItemPrefabV);
		}

		private void OnEnable()
		{
		}

		private void ClearAllChild()
		{
			// Unity's Destroy takes effect at the end of the frame, so childCount stays the same
			// during this loop and every child is visited.
			for (int i = 0; i < this.mContentH.transform.childCount; i++)
			{
				UnityEngine.Object.Destroy(this.mContentH.transform.GetChild(i).gameObject);
			}
			for (int j = 0; j < this.mContentV.transform.childCount; j++)
			{
				UnityEngine.Object.Destroy(this.mContentV.transform.GetChild(j).gameObject);
			}
		}

		private void Start()
		{
		}

		private void OnDestroy()
		{
			this.mContentH = null;
			this.mContentV = null;
			this.mItemPrefabH = null;
			this.mItemPrefabV = null;
		}

		private void CreateItem(float[] a, GameObject b, GameObject c, string d)
		{
			GameObject gameObject = UnityEngine.Object.Instantiate<GameObject>(c, b.transform);
			gameObject.SetActive(true);
			// The prefab must contain at least two Text components. The first one gets the label
			// and the second one gets the value.
			gameObject.GetComponentsInChildren<Text>(true)[0].text = d;
			string text = string.Empty;
			switch (this.CurType)
			{
			case UIGame7DataPayout.PayoutOrLimit.Payout:
				text = RenteZo<LocManager>.GetInstance().GetText(RouletteTextId.KEY_GAME7_PAYOUT_TYPE_VALUE);
				// For example, a = {1, 35} replaces {0} with "1" and {1} with "35".
				text = text.Replace(this.STR_TYPE_LEFT, a[0] + string.Empty);
				text = text.Replace(this.STR_TYPE_RIGHT, a[1] + string.Empty);
				break;
			case UIGame7DataPayout.PayoutOrLimit.Limit:
				// The cast to int truncates, so 10.7 becomes 10 before it is formatted.
				text = UIGame7Config.GetKg((int)a[0]) + " - " + UIGame7Config.GetKg((int)a[1]);
				break;
			}
			gameObject.GetComponentsInChildren<Text>(true)[1].text = text;
		}

		private void WriteData(PayoutData a, GameObject b, GameObject c)
		{
			// Rows are added in this fixed order. A null array, a wrong-length array, or a zero
			// second value skips that category.
			if (a.straight != null && a.straight.Length == 2 && a.straight[1] != 0f)
			{
				CreateItem(a.straight, b, c, RenteZo<LocManager>.GetInstance().GetText(RouletteTextId.KEY_GAME7_PAYOUT_TYPE_STRAIGHTSINGLE));
			}
			if (a.redblack != null && a.redblack.Length == 2 && a.redblack[1] != 0f)
			{
				CreateItem(a.redblack, b, c, RenteZo<LocManager>.GetInstance().GetText(RouletteTextId.KEY_GAME7_PAYOUT_TYPE_REDBLACK));
			}
			if (a.smallbig != null && a.smallbig.Length == 2 && a.smallbig[1] != 0f)
			{
				CreateItem(a.smallbig, b, c, RenteZo<LocManager>.GetInstance().GetText(RouletteTextId.KEY_GAME7_PAYOUT_TYPE_SMALLBIG));
			}
			if (a.evenodd != null && a.evenodd.Length == 2 && a.evenodd[1] != 0f)
			{
				CreateItem(a.evenodd, b, c, RenteZo<LocManager>.GetInstance().GetText(RouletteTextId.KEY_GAME7_PAYOUT_TYPE_EVENODD));
			}
			if (a.dozen != null && a.dozen.Length == 2 && a.dozen[1] != 0f)
			{
				CreateItem(a.dozen, b, c, RenteZo<LocManager>.GetInstance().GetText(RouletteTextId.KEY_GAME7_PAYOUT_TYPE_DOZEN));
			}
			if (a.head != null && a.head.Length == 2 && a.head[1] != 0f)
			{
				CreateItem(a.head, b, c, RenteZo<LocManager>.GetInstance().GetText(RouletteTextId.KEY_GAME7_PAYOUT_TYPE_HEAD));
			}
			if (a.evenoddbig != null && a.evenoddbig.Length == 2 && a.evenoddbig[1] != 0f)
			{
				CreateItem(a.evenoddbig, b, c, RenteZo<LocManager>.GetInstance().GetText(RouletteTextId.KEY_GAME7_PAYOUT_TYPE_BIGEVENODD));
			}
			if (a.evenoddsmall != null && a.evenoddsmall.Length == 2 && a.evenoddsmall[1] != 0f)
			{
				CreateItem(a.evenoddsmall, b, c, RenteZo<LocManager>.GetInstance().GetText(RouletteTextId.KEY_GAME7_PAYOUT_TYPE_SMALLEVENODD));
			}
		}
	}
}
