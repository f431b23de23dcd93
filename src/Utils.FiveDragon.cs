using DG.Tweening;
using UnityEngine;

// The new five-dragon slot's calls on Utils.
internal partial class Utils
{
	/// <summary>
	/// Opens the cashier over the game: the store for an account that plays with chips, else the
	/// bank (UIManager.BankPagePath picks the page).
	/// </summary>
	internal static void OpenBankPage(bool inGame)
	{
		GameObject page = UIManager.ShowPage(UIManager.BankPagePath, false);
		if (page != null && !RenteZo<LoginManager>.GetInstance().IsShowChips() && !LoginManager.IsBankRequireRule)
		{
			page.GetComponent<UIBankPage>().OpenBankPage(false, !inGame, string.Empty);
		}
	}

	/// <summary>
	/// Turns the image round and round until the tween is killed; onComplete is kept for a turn
	/// that ends.
	/// </summary>
	internal static Tweener SetTween360(RectTransform target, TweenCallback onComplete)
	{
		return target.DOLocalRotate(new Vector3(0f, 0f, -360f), 1f).SetEase(Ease.Linear).SetLoops(-1).OnComplete(onComplete);
	}
}
