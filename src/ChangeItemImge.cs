/*
 * Polls a CenterView every fixed step for its centered item, swaps that item's Image sprite
 * between selected and unselected, and shows the object group tied to the item's name. FixedUpdate
 * keeps the last center in mCurCenterTF and acts only when GetCenterItem returns something
 * different, so sprite writes and UpdatePrefabs run once per change rather than every step.
 * UpdatePrefabs hides all four groups and then shows the one matching the name "4" to "7".
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ChangeItemImge : MonoBehaviour
{
	[SerializeField]
	private Sprite mSelectImg;

	[SerializeField]
	private Sprite mUnSelectImg;

	[SerializeField]
	private CenterView mCV;

	private RectTransform mCurCenterTF;

	[SerializeField]
	private List<ChangeItemImge.PrefabGo> mGame4PreformGo = new List<ChangeItemImge.PrefabGo>
	{
		new ChangeItemImge.PrefabGo
		{
			Go = null,
			isShow = true
		}
	};

	[SerializeField]
	private List<ChangeItemImge.PrefabGo> mGame5PreformGo = new List<ChangeItemImge.PrefabGo>
	{
		new ChangeItemImge.PrefabGo
		{
			Go = null,
			isShow = true
		}
	};

	[SerializeField]
	private List<ChangeItemImge.PrefabGo> mGame6PreformGo = new List<ChangeItemImge.PrefabGo>
	{
		new ChangeItemImge.PrefabGo
		{
			Go = null,
			isShow = true
		}
	};

	[SerializeField]
	private List<ChangeItemImge.PrefabGo> mGame7PreformGo = new List<ChangeItemImge.PrefabGo>
	{
		new ChangeItemImge.PrefabGo
		{
			Go = null,
			isShow = true
		}
	};

	private void FixedUpdate()
	{
		// Until a center exists, this branch retries on every step.
		if (this.mCurCenterTF == null)
		{
			this.mCurCenterTF = this.mCV.GetCenterItem();
			if (this.mCurCenterTF != null)
			{
				// Sprites change only when both sprites are assigned; otherwise only the groups
				// are updated.
				if (this.mSelectImg != null && this.mUnSelectImg != null)
				{
					this.mCurCenterTF.GetComponent<Image>().sprite = this.mSelectImg;
				}
				this.UpdatePrefabs(this.mCurCenterTF);
			}
		}
		else if (this.mCurCenterTF != this.mCV.GetCenterItem())
		{
			// The old center is kept so its sprite can be reset; a null new center leaves every
			// group hidden, and the next step takes the first branch.
			Transform transform = this.mCurCenterTF;
			this.mCurCenterTF = this.mCV.GetCenterItem();
			if (this.mSelectImg != null && this.mUnSelectImg != null)
			{
				transform.GetComponent<Image>().sprite = this.mUnSelectImg;
				if (this.mCurCenterTF != null)
				{
					this.mCurCenterTF.GetComponent<Image>().sprite = this.mSelectImg;
				}
			}
			this.UpdatePrefabs(this.mCurCenterTF);
		}
	}

	private void UpdatePrefabs(Transform center)
	{
		// All four lists must be non-null and non-empty, or nothing is hidden or shown.
		if (this.mGame4PreformGo != null && this.mGame4PreformGo.Count > 0 && this.mGame5PreformGo != null && this.mGame5PreformGo.Count > 0 && this.mGame6PreformGo != null && this.mGame6PreformGo.Count > 0 && this.mGame7PreformGo != null && this.mGame7PreformGo.Count > 0)
		{
			this.SetPrefabsActive(this.mGame4PreformGo, false);
			this.SetPrefabsActive(this.mGame5PreformGo, false);
			this.SetPrefabsActive(this.mGame6PreformGo, false);
			this.SetPrefabsActive(this.mGame7PreformGo, false);
			if (this.mCurCenterTF != null)
			{
				string name = center.gameObject.name;
				if (name != null)
				{
					if (!(name == "4"))
					{
						if (!(name == "5"))
						{
							if (!(name == "6"))
							{
								if (name == "7")
								{
									this.SetPrefabsActive(this.mGame7PreformGo, true);
								}
							}
							else
							{
								this.SetPrefabsActive(this.mGame6PreformGo, true);
							}
						}
						else
						{
							this.SetPrefabsActive(this.mGame5PreformGo, true);
						}
					}
					else
					{
						this.SetPrefabsActive(this.mGame4PreformGo, true);
					}
				}
			}
		}
	}

	private void SetPrefabsActive(List<ChangeItemImge.PrefabGo> prefabs, bool selected)
	{
		for (int i = 0; i < prefabs.Count; i++)
		{
			if (prefabs[i].Go == null)
			{
				break;
			}
			// An entry is active when selected equals isShow: selected true with isShow true gives
			// flag false and SetActive(true), while isShow false entries show only when not
			// selected. The first null Go ends the loop and skips later entries.
			bool flag = selected ^ prefabs[i].isShow;
			prefabs[i].Go.SetActive(!flag);
		}
	}

	[Serializable]
	public class PrefabGo
	{
		public GameObject Go;

		public bool isShow;
	}
}
