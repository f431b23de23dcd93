/*
 * Switches a UILotteryPage between two video choices using two buttons, each showing its own
 * ImageCheck child when chosen, and closes the page with a third button. Listeners are added in
 * OnEnable and removed in OnDisable. The first Update after each enable starts video 0, marks cn1
 * and lets the page fill both button labels.
 */
using UnityEngine;
using UnityEngine.UI;

public class UILotteryLiveInit : MonoBehaviour
{
	private bool isStart = false;

	[SerializeField]
	private UILotteryPage lp;

	[SerializeField]
	private Button cn1;

	[SerializeField]
	private Button cn2;

	[SerializeField]
	private Button close;

	private void onclickRep()
	{
		// Both buttons need children named ImageCheck, and SetRedBtnText needs children named
		// Text; Transform.Find returns null otherwise.
		this.cn1.transform.Find("ImageCheck").gameObject.SetActive(true);
		this.cn2.transform.Find("ImageCheck").gameObject.SetActive(false);
		this.lp.SelectVideo(0);
	}

	private void onclickMulTi()
	{
		this.cn1.transform.Find("ImageCheck").gameObject.SetActive(false);
		this.cn2.transform.Find("ImageCheck").gameObject.SetActive(true);
		this.lp.SelectVideo(1);
	}

	private void SetRedBtnText()
	{
		this.lp.SetTitle(this.cn1.transform.Find("Text").GetComponent<Text>(), this.cn2.transform.Find("Text").GetComponent<Text>());
	}

	private void onclickClose()
	{
		this.lp.CloseVideo();
	}

	private void OnEnable()
	{
		// Resetting the flag makes the setup in Update run again on every re-enable.
		this.isStart = false;
		this.cn1.onClick.AddListener(new UnityEngine.Events.UnityAction(this.onclickRep));
		this.cn2.onClick.AddListener(new UnityEngine.Events.UnityAction(this.onclickMulTi));
		this.close.onClick.AddListener(new UnityEngine.Events.UnityAction(this.onclickClose));
	}

	private void Update()
	{
		if (!this.isStart)
		{
			this.isStart = true;
			this.lp.InitVideo(0);
			this.cn1.transform.Find("ImageCheck").gameObject.SetActive(true);
			this.cn2.transform.Find("ImageCheck").gameObject.SetActive(false);
			this.SetRedBtnText();
		}
	}

	private void OnDisable()
	{
		this.cn1.onClick.RemoveListener(new UnityEngine.Events.UnityAction(this.onclickRep));
		this.cn2.onClick.RemoveListener(new UnityEngine.Events.UnityAction(this.onclickMulTi));
		this.close.onClick.RemoveListener(new UnityEngine.Events.UnityAction(this.onclickClose));
	}

	private void Start()
	{
	}
}
