using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace Game6
{
	/// <summary>
	/// The seven cards of the seven-card poker table, as card faces or, in the sport view, as
	/// number images in the suit's colour: dealt one by one, the winning cards lit and the others
	/// greyed, with the logo while no round runs and the win marks of a result.
	/// </summary>
	public class UIGame6Poker : MonoBehaviour
	{
		[SerializeField]
		private Image[] mCardImages;

		[SerializeField]
		private GameObject mLogoObj;

		[SerializeField]
		private GameObject mWinImgObj;

		[SerializeField]
		private GameObject mFulWinObj;

		[SerializeField]
		private bool mIsSport;

		private int[] mCards = new int[0];

		public void Init(int[] cards, bool showLogo)
		{
			StopCardAnimator();
			ShowLogo(showLogo);
			SetHandCard(cards);
		}

		public void ShowLogo(bool show)
		{
			mLogoObj.SetActive(show);
		}

		public void ShowWinImg()
		{
			mWinImgObj.SetActive(true);
		}

		public void ShowFulWin()
		{
			mFulWinObj.SetActive(true);
		}

		/// <summary>
		/// Takes the win marks off and shows every card at full colour.
		/// </summary>
		public void StopCardAnimator()
		{
			mWinImgObj.SetActive(false);
			mFulWinObj.SetActive(false);
			for (int i = 0; i < mCardImages.Length; i++)
			{
				mCardImages[i].color = Color.white;
			}
		}

		/// <summary>
		/// Shows the cards at once; the places past them are empty.
		/// </summary>
		public void SetHandCard(int[] cards)
		{
			mCards = cards ?? new int[0];
			for (int i = 0; i < mCardImages.Length; i++)
			{
				ShowCard(i, i < mCards.Length ? mCards[i] : 0);
			}
		}

		public void GetPokerFromServer(int[] cards, bool showLogo)
		{
			ShowLogo(showLogo);
			SetHandCard(cards);
		}

		public void ShowPokerAni(int[] cards)
		{
			SetHandCard(cards);
		}

		/// <summary>
		/// Shows the fifth to seventh cards of the hand: at the deal's end (true) and, without the
		/// animation, on a win that stopped the dealing (false).
		/// </summary>
		public void ShowLastThreeCard(bool animate)
		{
			for (int i = 4; i < mCardImages.Length; i++)
			{
				ShowCard(i, i < mCards.Length ? mCards[i] : 0);
			}
		}

		/// <summary>
		/// Deals the cards not yet shown one at a time, then calls done.
		/// </summary>
		public IEnumerator ShowCardAni2(int[] cards, float cardDelay, Action done)
		{
			ShowLogo(false);
			int shown = Mathf.Min(mCards.Length, cards.Length);
			mCards = cards;
			for (int i = 0; i < mCardImages.Length; i++)
			{
				ShowCard(i, i < shown ? cards[i] : 0);
			}
			for (int i = shown; i < cards.Length && i < mCardImages.Length; i++)
			{
				yield return new WaitForSeconds(UIGame6Config.TWEEN_SHOWCARD_TIME);
				ShowCard(i, cards[i]);
			}
			if (done != null)
			{
				done();
			}
		}

		/// <summary>
		/// Greys the cards that are not among the winning ones.
		/// </summary>
		public IEnumerator SelectWinCard(int[] winCards)
		{
			yield return null;
			for (int i = 0; i < mCardImages.Length && i < mCards.Length; i++)
			{
				mCardImages[i].color = winCards != null && Array.IndexOf(winCards, mCards[i]) >= 0 ? Color.white : Color.gray;
			}
		}

		private void ShowCard(int index, int card)
		{
			Image image = mCardImages[index];
			image.gameObject.SetActive(card > 0);
			if (card <= 0)
			{
				return;
			}
			if (mIsSport)
			{
				Sprite numSprite;
				Sprite manSprite;
				Color color;
				UIGame6Root.GetInstance().GetSportModeSprite(card, out numSprite, out manSprite, out color);
				image.sprite = numSprite;
				image.color = color;
			}
			else
			{
				image.sprite = UIGame6Root.GetCardSprite(card);
			}
		}
	}
}
