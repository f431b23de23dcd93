/*
 * Extends the base show/hide switch by also swapping an Image's sprite and image type between
 * normal and changed variants, and reapplies the whole state once more shortly after Start.
 */
using UnityEngine;
using UnityEngine.UI;

namespace SpecialForUI
{
	public class UISpecialChangeBGScp : UISpecialChangeScp
	{
		[SerializeField]
		private Image m_TargetImg;

		[SerializeField]
		private Sprite m_NormalBGImgSpt;

		[SerializeField]
		private Image.Type m_NormalBGImgSptType;

		[SerializeField]
		private Sprite m_ChangeBGImgSpt;

		[SerializeField]
		private Image.Type m_ChangeBGImgSptType;

		private int _invokeTime;

		protected override void Start()
		{
			base.Start();
			// Example: Start on frame 10 stores 13, so Update applies on frame 14 and then zeroes
			// the stamp so it runs only once.
			_invokeTime = Time.frameCount + 3;
		}

		private void Update()
		{
			if (_invokeTime != 0 && _invokeTime < Time.frameCount)
			{
				_invokeTime = 0;
				ChangeClipState();
			}
		}

		protected override void ChangeClipState()
		{
			base.ChangeClipState();
			// All three references are needed; if any is missing the image is left untouched.
			if (!(m_TargetImg == null) && !(m_NormalBGImgSpt == null) && !(m_ChangeBGImgSpt == null))
			{
				m_TargetImg.sprite = ((!_isChange) ? m_NormalBGImgSpt : m_ChangeBGImgSpt);
				m_TargetImg.type = ((!_isChange) ? m_NormalBGImgSptType : m_ChangeBGImgSptType);
			}
		}
	}
}
