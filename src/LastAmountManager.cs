/*
 * Drives a per-digit rolling display of an amount, where each slot in localBouns is a
 * LastAmountAni that is positioned and then either rolled from an old digit to a new one or shown
 * as a fixed digit. SetPosAndValue or SetValue starts a display and stores the target. HidenObj or
 * ReadBouns resets the first four slots, hands the target to UIGame40Root.ReadBouns and hides this
 * object. The callback registered on slot 0 while enabled, and an unchanged amount, both end in
 * UIGame40Root.RecoverGameUI.
 */
using DG.Tweening;
using UnityEngine;

public class LastAmountManager : MonoBehaviour
{
	[SerializeField]
	private LastAmountAni[] localBouns;
	[SerializeField]
	private TextAnimationtest[] localBounS;

	private int pos1;

	/// <summary>
	/// Slot positions for two, three and four digits, indexed by slot; a single digit uses pos1,
	/// which stays 0.
	/// </summary>
	private int[] pos2 = new int[]
	{
		-37,
		34
	};

	private int[] pos3 = new int[]
	{
		-77,
		-2,
		72
	};

	private int[] pos4 = new int[]
	{
		-113,
		-40,
		35,
		110
	};

	/// <summary>
	/// Amount passed to UIGame40Root.ReadBouns when the display is dismissed; each SetPosAndValue
	/// or SetValue call overwrites it, even when the amount is unchanged.
	/// </summary>
	private int target = 12345;

	private bool isH = true;

	private void OnEnable()
	{
		this.localBouns[0].AddLisner(new LastAmountAni.Listenr(this.recoverState));
	}

	private void recoverState()
	{
		UIGame40Root.GetInstance().RecoverGameUI();
	}

	private void Update()
	{
	}

	public void HidenObj()
	{
		// Assumes localBouns holds at least four slots.
		for (int i = 0; i < 4; i++)
		{
			this.localBouns[i].ResetLocalAmount();
		}
		UIGame40Root.GetInstance().ReadBouns(this.target);
		base.gameObject.SetActive(false);
	}

	private void OnDisable()
	{
		this.localBouns[0].RemoveAddLisner(new LastAmountAni.Listenr(this.recoverState));
	}

	private void Start()
	{
	}

	public void SetPosAndValue(int _digit = 4, int _from = 0, int _to = 9999)
	{
		this.target = _to;
		// An unchanged amount skips the roll and restores the game UI at once.
		if (_from == _to)
		{
			this.recoverState();
			return;
		}
		// Both amounts are left-padded to _digit characters and only the first _digit of them are
		// compared, so with _digit 4 a change from 1234 to 1299 keeps slots 0 and 1 fixed on '1'
		// and '2' and rolls slot 2 from 3 to 9 and slot 3 from 4 to 9.
		char[] array = _to.ToString().PadLeft(_digit, '0').ToCharArray();
		char[] array2 = _from.ToString().PadLeft(_digit, '0').ToCharArray();
		for (int i = 0; i < this.localBouns.Length; i++)
		{
			this.localBouns[i].SetOuthNum(false);
		}
		switch (_digit)
		{
		case 1:
			this.localBouns[0].SetPosition(this.pos1);
			break;
		case 2:
			this.localBouns[0].SetPosition(this.pos2[0]);
			this.localBouns[1].SetPosition(this.pos2[1]);
			break;
		case 3:
			this.localBouns[0].SetPosition(this.pos3[0]);
			this.localBouns[1].SetPosition(this.pos3[1]);
			this.localBouns[2].SetPosition(this.pos3[2]);
			break;
		case 4:
			this.localBouns[0].SetPosition(this.pos4[0]);
			this.localBouns[1].SetPosition(this.pos4[1]);
			this.localBouns[2].SetPosition(this.pos4[2]);
			this.localBouns[3].SetPosition(this.pos4[3]);
			break;
		}
		for (int j = 0; j < _digit; j++)
		{
			if (array2[j] != array[j])
			{
				this.localBouns[j].SetValue(int.Parse(array2[j].ToString()), int.Parse(array[j].ToString()));
			}
			else
			{
				this.localBouns[j].SetOuthNum(true, array[j]);
			}
		}
	}

	public void SetValue(int _digit = 4, int _from = 0, int _to = 9999)
	{
		this.target = _to;
		if (_from == _to)
		{
			this.recoverState();
			return;
		}
		char[] array = _to.ToString().PadLeft(_digit, '0').ToCharArray();
		char[] array2 = _from.ToString().PadLeft(_digit, '0').ToCharArray();
		for (int i = 0; i < this.localBouns.Length; i++)
		{
			this.localBouns[i].SetOuthNum(false);
		}
		switch (_digit)
		{
		case 1:
			this.localBouns[0].SetPosition(this.pos1);
			break;
		case 2:
			this.localBouns[0].SetPosition(this.pos2[0]);
			this.localBouns[1].SetPosition(this.pos2[1]);
			break;
		case 3:
			this.localBouns[0].SetPosition(this.pos3[0]);
			this.localBouns[1].SetPosition(this.pos3[1]);
			this.localBouns[2].SetPosition(this.pos3[2]);
			break;
		case 4:
			this.localBouns[0].SetPosition(this.pos4[0]);
			this.localBouns[1].SetPosition(this.pos4[1]);
			this.localBouns[2].SetPosition(this.pos4[2]);
			this.localBouns[3].SetPosition(this.pos4[3]);
			break;
		}
		for (int j = 0; j < _digit; j++)
		{
			if (array2[j] != array[j])
			{
				this.localBouns[j].SetValue(int.Parse(array2[j].ToString()), int.Parse(array[j].ToString()));
			}
			else
			{
				this.localBouns[j].SetOuthNum(true, array[j]);
			}
		}
	}

	public void ReadBouns()
	{
		for (int i = 0; i < 4; i++)
		{
			this.localBouns[i].ResetLocalAmount();
		}
		UIGame40Root.GetInstance().ReadBouns(this.target);
		base.gameObject.SetActive(false);
	}
}
