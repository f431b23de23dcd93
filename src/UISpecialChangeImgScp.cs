/*
 * For VIP users only, replaces up to five scene images with sprites fetched by game id. If no id
 * is set in the inspector, it uses the active scene's name. Array slots 0 to 4 map in order to the
 * background, the two tables, the chair and the vertical background. A missing image or a null
 * sprite leaves that image unchanged.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public sealed class UISpecialChangeImgScp : MonoBehaviour
{
	[SerializeField]
	private string m_GameId = string.Empty;

	[Header("horizontal")]
	[SerializeField]
	private Image m_ChangeBgImg;

	[SerializeField]
	private Image m_ChangeTable0Img;

	[SerializeField]
	private Image m_ChangeTable1Img;

	[SerializeField]
	private Image m_ChangeChairImg;

	[Header("Vertical")]
	[SerializeField]
	private Image m_ChangeBgImgV;

	private void Start()
	{
		if (string.IsNullOrEmpty(m_GameId))
		{
			m_GameId = SceneManager.GetActiveScene().name;
		}
		if (LoginManager.GetInstance().LocalUserIsVip())
		{
			LoadVipUIResource();
		}
	}

	private void LoadVipUIResource()
	{
		// The array must hold at least five entries; a shorter one throws when indexed below.
		Sprite[] vipUISprites = Boot.GetInstance().GetVipUISprites(m_GameId);
		if (m_ChangeBgImg != null && vipUISprites[0] != null)
		{
			m_ChangeBgImg.sprite = vipUISprites[0];
		}
		if (m_ChangeTable0Img != null && vipUISprites[1] != null)
		{
			m_ChangeTable0Img.sprite = vipUISprites[1];
		}
		if (m_ChangeTable1Img != null && vipUISprites[2] != null)
		{
			m_ChangeTable1Img.sprite = vipUISprites[2];
		}
		if (m_ChangeChairImg != null && vipUISprites[3] != null)
		{
			m_ChangeChairImg.sprite = vipUISprites[3];
		}
		if (m_ChangeBgImgV != null && vipUISprites[4] != null)
		{
			m_ChangeBgImgV.sprite = vipUISprites[4];
		}
	}
}
