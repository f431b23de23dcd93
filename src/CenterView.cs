using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A row of items of which one at a time stands in the centre: paging moves the row so the chosen
/// item sits at the middle of the view. The items are the children of the row (the ScrollRect's
/// content, or this object).
/// </summary>
public class CenterView : MonoBehaviour
{
	private const float PageTime = 0.3f;

	private RectTransform mContent;

	private int mCurIndex = -1;

	public void Init()
	{
		ScrollRect scroll = GetComponent<ScrollRect>();
		mContent = scroll != null && scroll.content != null ? scroll.content : (RectTransform)transform;
		mCurIndex = mContent.childCount > 0 ? 0 : -1;
	}

	/// <summary>
	/// Centres item index, at once or over a short slide; an index outside the row is ignored.
	/// </summary>
	public void Page(int index, bool immediately)
	{
		if (mContent == null || index < 0 || index >= mContent.childCount)
		{
			return;
		}
		mCurIndex = index;
		float x = -((RectTransform)mContent.GetChild(index)).anchoredPosition.x;
		mContent.DOKill();
		if (immediately)
		{
			mContent.anchoredPosition = new Vector2(x, mContent.anchoredPosition.y);
		}
		else
		{
			mContent.DOAnchorPosX(x, PageTime);
		}
	}

	public bool HasNextPage()
	{
		return mContent != null && mCurIndex + 1 < mContent.childCount;
	}

	public bool HasPrePage()
	{
		return mCurIndex > 0;
	}

	public void NextPage()
	{
		Page(mCurIndex + 1, false);
	}

	public void PrePage()
	{
		Page(mCurIndex - 1, false);
	}

	/// <summary>
	/// The item in the centre, or null before Init or in an empty row.
	/// </summary>
	public RectTransform GetCenterItem()
	{
		if (mContent == null || mCurIndex < 0 || mCurIndex >= mContent.childCount)
		{
			return null;
		}
		return (RectTransform)mContent.GetChild(mCurIndex);
	}
}
