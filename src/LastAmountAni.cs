using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One digit of LastAmountManager's row: it stands at an x position, shows or hides, and rolls its
/// digit up from one value to another a step at a time, telling its listeners when the roll ends.
/// </summary>
public class LastAmountAni : MonoBehaviour
{
	public delegate void Listenr();

	[SerializeField]
	private Text mNumText;

	private Listenr mListenr;

	private int mNum;

	private Coroutine mRoll;

	private readonly float mStepTime = 0.1f;

	public void AddLisner(LastAmountAni.Listenr listenr)
	{
		this.mListenr += listenr;
	}

	public void RemoveAddLisner(LastAmountAni.Listenr listenr)
	{
		this.mListenr -= listenr;
	}

	public void SetPosition(int x)
	{
		RectTransform rect = base.transform as RectTransform;
		rect.anchoredPosition = new Vector2((float)x, rect.anchoredPosition.y);
	}

	/// <summary>
	/// Shows the slot with the digit given (one the roll leaves as it is), or hides it.
	/// </summary>
	public void SetOuthNum(bool isShow, char num = '0')
	{
		this.mNumText.text = num.ToString();
		base.gameObject.SetActive(isShow);
	}

	public void SetValue(int from, int to)
	{
		this.ResetLocalAmount();
		base.gameObject.SetActive(true);
		this.mRoll = base.StartCoroutine(this.Roll(from, to));
	}

	public void ResetLocalAmount()
	{
		if (this.mRoll != null)
		{
			base.StopCoroutine(this.mRoll);
			this.mRoll = null;
		}
	}

	private IEnumerator Roll(int from, int to)
	{
		this.mNum = from;
		this.mNumText.text = this.mNum.ToString();
		while (this.mNum != to)
		{
			yield return new WaitForSeconds(this.mStepTime);
			this.mNum = (this.mNum + 1) % 10;
			this.mNumText.text = this.mNum.ToString();
		}
		this.mRoll = null;
		if (this.mListenr != null)
		{
			this.mListenr();
		}
	}
}
