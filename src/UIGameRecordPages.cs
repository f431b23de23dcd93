using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A slot game's record page as the account's records open it (UIBankRecordPage.ShowRecord): the
/// table and round of the row chosen; its back button closes the page. The games' own record
/// pages below are this page.
/// </summary>
internal class UIGameRecordPage : MonoBehaviour
{
	[SerializeField]
	private Text m_RoomIdText;

	[SerializeField]
	private Text m_PeriodeText;

	[SerializeField]
	private Button m_CloseButton;

	internal void ShowRecord(string roomId, string recordId)
	{
		m_RoomIdText.text = roomId;
		m_PeriodeText.text = recordId;
		m_CloseButton.onClick.RemoveListener(Close);
		m_CloseButton.onClick.AddListener(Close);
	}

	private void Close()
	{
		RenteZo<SoundManager>.GetInstance().Play_SE(CommonSound.CLOSE);
		UIManager.HidePage(gameObject.name);
	}
}

internal sealed class UIGame25RecordPage : UIGameRecordPage
{
}

namespace Evrolia
{
	internal sealed class UIGame17RecordPage : UIGameRecordPage
	{
	}
}

namespace Game18
{
	internal sealed class UIGame18RecordPage : UIGameRecordPage
	{
	}
}

namespace Solrilor
{
	internal sealed class UIGame19RecordPage : UIGameRecordPage
	{
	}
}

namespace Game20
{
	internal sealed class UIGame20RecordPage : UIGameRecordPage
	{
	}
}

namespace Game21
{
	internal sealed class UIGame21RecordPage : UIGameRecordPage
	{
	}
}
