/*
 * Rolls one digit text from curNum to targetNum, one step every mJumpDelay seconds, wrapping
 * between 9 and 0. StarTextAnimation and StarTextAnimations start the JumpResult coroutine. Each
 * step calls Init, which writes the current and next digit into two Text objects and tweens them
 * one textHeigh apart through JumpTween. The tweens are kept in mJumpTweenerLst so the next step
 * can snap them to their end first.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class TextAnimationtest : MonoBehaviour
{
	[SerializeField]
	private List<Text> mCenterText;

	[SerializeField]
	private List<Text> mOtherText;

	[SerializeField]
	private Text mCurText;

	[SerializeField]
	private Text mTargetText;

	private List<Tweener> mJumpTweenerLst = new List<Tweener>();

	private float mJumpDelay = 0.1f;

	private int textHeigh = 40;

	private int curNum;

	private int targetNum;

	private Coroutine coroutine;

	private void Start()
	{
	}

	public void TruncateMad(int num)
	{
		// JumpResult rereads targetNum on every step, so calling this or SetTargetNum during a
		// roll changes where it stops.
		this.targetNum = num;
	}

	public void SetTargetNum(int num)
	{
		this.targetNum = num;
	}

	private IEnumerator JumpResult(bool _isUp)
	{
		while (this.mJumpTweenerLst.Count > 0)
		{
			this.mJumpTweenerLst[0].Complete();
			this.mJumpTweenerLst.RemoveAt(0);
		}
		// The first step runs before the target is checked, so a roll from 5 to 5 makes a full
		// turn of ten steps.
		this.Init(this.curNum, _isUp);
		if (_isUp)
		{
			this.curNum++;
		}
		else
		{
			this.curNum--;
		}
		if (this.curNum < 0)
		{
			this.curNum = 9;
		}
		else if (this.curNum > 9)
		{
			this.curNum = 0;
		}
		yield return new WaitForSeconds(this.mJumpDelay);
		// Going up from 3 to 5 takes two steps; going down from 3 to 5 takes eight, through 0 and
		// 9.
		while (this.curNum != this.targetNum)
		{
			while (this.mJumpTweenerLst.Count > 0)
			{
				this.mJumpTweenerLst[0].Complete();
				this.mJumpTweenerLst.RemoveAt(0);
			}
			this.Init(this.curNum, _isUp);
			if (_isUp)
			{
				this.curNum++;
			}
			else
			{
				this.curNum--;
			}
			if (this.curNum < 0)
			{
				this.curNum = 9;
			}
			else if (this.curNum > 9)
			{
				this.curNum = 0;
			}
			yield return new WaitForSeconds(this.mJumpDelay);
		}
	}

	public void StarTextAnimations(int currentNum, int targetNum, bool _isUp, bool _isHCur = true)
	{
		// With _isHCur false, the roll starts from the digit the previous roll left in curNum.
		if (_isHCur)
		{
			this.curNum = currentNum;
		}
		this.targetNum = targetNum;
		this.coroutine = base.StartCoroutine(this.JumpResult(_isUp));
	}

	private void Init(int _curNum, bool _isUpJump)
	{
		this.mCurText.text = _curNum.ToString();
		int num;
		if (_isUpJump)
		{
			if (_curNum + 1 > 9)
			{
				num = 0;
			}
			else
			{
				num = _curNum + 1;
			}
		}
		else if (_curNum - 1 < 0)
		{
			num = 9;
		}
		else
		{
			num = _curNum - 1;
		}
		this.mTargetText.text = num.ToString();
		this.mCurText.rectTransform.anchoredPosition = new Vector2(this.mCurText.rectTransform.anchoredPosition.x, 0f);
		// On an up step the next digit starts 40 units above and the current one moves to 40
		// below; a down step mirrors this.
		this.mTargetText.rectTransform.anchoredPosition = new Vector2(this.mTargetText.rectTransform.anchoredPosition.x, (float)(_isUpJump ? 1 : -1) * (float)this.textHeigh);
		this.JumpTween(this.mCurText, (float)((!_isUpJump) ? 1 : -1) * (float)this.textHeigh, this.mJumpDelay);
		this.JumpTween(this.mTargetText, 0f, this.mJumpDelay);
	}

	private Tween JumpTween(Text target, float endNum, float jumpDelay)
	{
		Tweener tweener = DOTween.To(() => target.rectTransform.anchoredPosition, delegate(Vector2 x)
		{
			target.rectTransform.anchoredPosition = x;
		}, new Vector2(target.rectTransform.anchoredPosition.x, endNum), jumpDelay).SetEase(Ease.Linear);
		this.mJumpTweenerLst.Add(tweener);
		return tweener;
	}

	private void Update()
	{
	}

	public void StarTextAnimation(int currentNum, int targetNum, bool _isUp, bool _isHCur = true)
	{
		if (_isHCur)
		{
			this.curNum = currentNum;
		}
		this.targetNum = targetNum;
		this.coroutine = base.StartCoroutine(this.JumpResult(_isUp));
	}
}
