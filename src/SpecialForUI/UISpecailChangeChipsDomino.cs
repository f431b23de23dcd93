/*
 * At Start, reads a saved PlayerPrefs integer and, for the chips change type, turns a flag on when
 * it equals the default value. It then enables the show list and disables the hide list, or the
 * reverse. When the flag is on, it also sets the domino room page's chip to "5". The virtual
 * methods let subclasses replace the test or the applied state.
 */
using System.Collections.Generic;
using UnityEngine;

namespace SpecialForUI
{
	public class UISpecailChangeChipsDomino : MonoBehaviour
	{
		public UIRoomDuominoPage dominoRoomPage;

		[SerializeField]
		private ChangeType m_ChangeType;

		[SerializeField]
		private List<GameObject> m_ShowLst = new List<GameObject>();

		[SerializeField]
		private List<GameObject> m_HideLst = new List<GameObject>();

		protected bool _isChange;

		protected virtual bool IsChangeType()
		{
			return PlayerPrefs.GetInt(StrKeyManager.PkEngineSelectTag, StrKeyManager.PkEngineSelectDefValue) == StrKeyManager.PkEngineSelectDefValue;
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
			// A missing room page only skips the chip change; the list toggling above still runs.
			if (_isChange && dominoRoomPage != null)
			{
				dominoRoomPage.SetChip("5");
			}
		}

		protected virtual void Start()
		{
			_isChange = GetCurrentClipChange();
			ChangeClipState();
		}

		public enum ChangeType
		{
			Type_Chips = 0
		}
	}
}
