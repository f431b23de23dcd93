using UnityEngine;

namespace Game6
{
	/// <summary>
	/// Base of the seven-card poker dialogs (message box, tips, FUL setting, chips), which open
	/// over the table and close through UIGame6PageMgr or the root; the dialogs add their own
	/// start and clean-up to these.
	/// </summary>
	public class UIGame6DialogBase : MonoBehaviour
	{
		protected virtual void Start()
		{
		}

		protected virtual void OnDestroy()
		{
		}
	}
}
