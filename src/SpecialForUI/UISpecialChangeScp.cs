/*
 * At Start, decides one flag and applies it to two inspector lists, enabling one list and
 * disabling the other. The flag is true only for the chips type when the saved PlayerPrefs value
 * equals its default, which includes an unset key because GetInt then returns that default.
 * Subclasses override ChangeClipState to add effects on top of the list toggling.
 */
using System.Collections.Generic;
using UnityEngine;

namespace SpecialForUI
{
	public class UISpecialChangeScp : MonoBehaviour
	{
		[SerializeField]
		private ChangeType m_ChangeType;

		[SerializeField]
		private List<GameObject> m_ShowLst = new List<GameObject>();

		[SerializeField]
		private List<GameObject> m_HideLst = new List<GameObject>();

		protected bool _isChange;

		protected virtual void Start()
		{
			_isChange = GetCurrentClipChange();
			ChangeClipState();
		}

		protected virtual bool GetCurrentClipChange()
		{
			bool result = false;
			if (m_ChangeType == ChangeType.Type_Chips)
			{
				result = IsChangeType();
			}
			return result;
		}

		protected virtual bool IsChangeType()
		{
			return PlayerPrefs.GetInt(StrKeyManager.PkEngineSelectTag, StrKeyManager.PkEngineSelectDefValue) == StrKeyManager.PkEngineSelectDefValue;
		}

		/// <summary>
		/// Every list entry must be assigned; an empty slot throws when SetActive is called on it.
		/// </summary>
		protected virtual void ChangeClipState()
		{
			m_ShowLst.ForEach(delegate(GameObject element)
			{
				element.SetActive(_isChange);
			});
			m_HideLst.ForEach(delegate(GameObject element)
			{
				element.SetActive(!_isChange);
			});
		}

		public enum ChangeType
		{
			Type_Chips = 0
		}
	}
}
