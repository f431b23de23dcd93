/*
 * Displays one row of result cards. SetPokerData or ShowResult writes each card's text, plays the
 * particle effect if one is assigned, sets the suit image from the first card, then activates the
 * row.
 */
using UnityEngine;
using UnityEngine.UI;

namespace PointGame
{
public class UIPointResultItem : MonoBehaviour
{
	[SerializeField]
	private Text[] mPokerArray;

	[SerializeField]
	private Image mFlushImage;

	[SerializeField]
	private GameObject mPaticObj;

	private void Start()
	{
	}

	/// <summary>
	/// Each text slot takes the card at the same index. Slots past the end of the data keep their
	/// old text, and an error is logged for each one. The flush image reads element 0, so the data
	/// needs at least one card when that image is set.
	/// </summary>
	public void SetPokerData(int[] dataList, int maxValue)
	{
		for (int i = 0; i < mPokerArray.Length; i++)
		{
			if (i < dataList.Length)
			{
				mPokerArray[i].text = UIPokerCardManager.GetCardText(dataList[i]);
			}
			else
			{
				Debug.LogError("数据不一致 ！！！");
			}
		}
		if (mPaticObj != null)
		{
			mPaticObj.SetActive(true);
			ParticleSystem component = mPaticObj.GetComponent<ParticleSystem>();
			if (component != null)
			{
				component.Play();
			}
		}
		if (mFlushImage != null)
		{
			mFlushImage.sprite = UIPokerCardManager.GetColorImage(dataList[0]);
		}
		base.gameObject.SetActive(true);
	}

	private void OnEnable()
	{
	}

	/// <summary>
	/// Runs the same steps as SetPokerData.
	/// </summary>
	public void ShowResult(int[] _pokerValues, int _maxValue)
	{
		for (int i = 0; i < mPokerArray.Length; i++)
		{
			if (i < _pokerValues.Length)
			{
				mPokerArray[i].text = UIPokerCardManager.GetCardText(_pokerValues[i]);
			}
			else
			{
				Debug.LogError("数据不一致 ！！！");
			}
		}
		if (mPaticObj != null)
		{
			mPaticObj.SetActive(true);
			ParticleSystem component = mPaticObj.GetComponent<ParticleSystem>();
			if (component != null)
			{
				component.Play();
			}
		}
		if (mFlushImage != null)
		{
			mFlushImage.sprite = UIPokerCardManager.GetColorImage(_pokerValues[0]);
		}
		base.gameObject.SetActive(true);
	}

	private void OnDisable()
	{
	}

	private void OnDestroy()
	{
		mPokerArray = null;
		mFlushImage = null;
		mPaticObj = null;
	}
}
}
