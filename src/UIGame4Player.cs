/*
 * Drives one seat at a poker table, holding local seat state (chair, room, player id and name, a
 * running turn chip total, bet state and a playing flag) and forwarding most card, chip and
 * animation calls to one of two poker-view children. The view is chosen by mMode: Game mode uses
 * the game view and Watch mode uses the watch view. Seat layout switches between a poker root, an
 * invite root and a sit-down root, depending on whether a member occupies the seat and on the
 * mode. Call InitGame or InitMode before SetPlayer or InitSeat, because their branching reads
 * mMode. The invite and sit-down buttons are wired in OnEnable and unwired in OnDisable.
 */
using ClientProto;
using DG.Tweening;
using TexaspokerProto;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class UIGame4Player : MonoBehaviour
{
	/// <summary>
	/// Stays -1 until SetPlayer or InitSeat assigns it. It is returned by GetChairID and
	/// GetChairIndex, and SitdownCallback passes it to the take-coin page.
	/// </summary>
	private int mChairID = -1;

	/// <summary>
	/// Reset to empty by InitPlayerInfo and filled from RoomMember.id when a member is seated.
	/// </summary>
	private string mID = string.Empty;

	private string mName = string.Empty;

	/// <summary>
	/// Receives the forwarded calls while mMode is Game. Several methods compare this reference
	/// with the watch view, so the same component may be assigned to both fields.
	/// </summary>
	[SerializeField]
	private UIGame4PlayerPoker mUIGame4PlayerPokerGame;

	/// <summary>
	/// Receives the forwarded calls while mMode is Watch.
	/// </summary>
	[SerializeField]
	private UIGame4PlayerPoker mUIGame4PlayerPokerWatch;

	/// <summary>
	/// For an occupied seat the poker root is on and the invite and sit-down roots are off. For an
	/// empty seat the poker root is off and either invite (Game mode) or sit-down (Watch mode) is
	/// on.
	/// </summary>
	[SerializeField]
	private GameObject mPokerRootObj;

	[SerializeField]
	private GameObject mInviteRootObj;

	[SerializeField]
	private GameObject mSitdownRootObj;

	[SerializeField]
	private Button mInviteButton;

	[SerializeField]
	private Button mSitdownButton;

	[SerializeField]
	private UIGame4Talk mTalk;

	/// <summary>
	/// Chip stack beside the seat. RefreshUI places an amount on it, FlyToPot sends it away, and
	/// InitControl or InitChip resets it. It is used without null checks.
	/// </summary>
	[SerializeField]
	private UIGame4PlayerChip mPlayerStartUpChip;

	/// <summary>
	/// Set only by InitGame or InitMode. If it is neither Game nor Watch, the forwarding methods do
	/// nothing and the getters return 0 or null.
	/// </summary>
	private EnPlayerMode mMode;

	private string mRoomID;

	/// <summary>
	/// Running total of chips for the current turn. AddTurnChip and AddBetChip add to it,
	/// SetTurnChip and SetTurnAllChip overwrite it, and ClearTurnChip, ResetTurnChip and
	/// InitPlayerInfo zero it.
	/// </summary>
	private long mTurnAllChip;

	/// <summary>
	/// Holds an enTPBetState cast to int. InitPlayerInfo does not reset it, so it survives a
	/// standby until SetNoneBetState or ClearBetState.
	/// </summary>
	private int mBetState;

	/// <summary>
	/// Read by RefreshPlayerChips and UpdatePlayerChips as the second argument to RefreshChips, and
	/// by IsActivePlaying and IsInGame.
	/// </summary>
	private bool mIsPlaying;

	/// <summary>
	/// Only stores the field. Unlike SetIsPlaying, it tells neither view.
	/// </summary>
	public void InitIsPlaying(bool isplaying)
	{
		mIsPlaying = isplaying;
	}

	public void SetPlaying(bool isPlaying)
	{
		mIsPlaying = isPlaying;
	}

	/// <summary>
	/// Replaces the total rather than accumulating, and writes the value to the error log channel.
	/// </summary>
	public void SetTurnChip(long iTurnChip)
	{
		Debug.LogError("SetTurnChip：" + iTurnChip);
		mTurnAllChip = iTurnChip;
	}

	public void SetTurnAllChip(long iTurnChip)
	{
		Debug.LogError("SetTurnChip：" + iTurnChip);
		mTurnAllChip = iTurnChip;
	}

	/// <summary>
	/// Unlike most forwarders there is no null check here, so the view for the current mode must be
	/// assigned.
	/// </summary>
	public void OpenHandCard(float time = 0f)
	{
		if (mMode == EnPlayerMode.enPlayerMode_Game)
		{
			mUIGame4PlayerPokerGame.OpenHandCard(time);
		}
		else if (mMode == EnPlayerMode.enPlayerMode_Watch)
		{
			mUIGame4PlayerPokerWatch.OpenHandCard(time);
		}
	}

	public void ShowHandCard(float time = 0f)
	{
		if (mMode == EnPlayerMode.enPlayerMode_Game)
		{
			mUIGame4PlayerPokerGame.OpenHandCard(time);
		}
		else if (mMode == EnPlayerMode.enPlayerMode_Watch)
		{
			mUIGame4PlayerPokerWatch.OpenHandCard(time);
		}
	}

	/// <summary>
	/// Accumulates the turn total and pushes the new total to the selected view. Example: a total
	/// of 200 with an add of 100 sends 300 to RefreshTurnChip with eBetState. A zero or negative
	/// add is still summed in, but it never refreshes the chip stack.
	/// </summary>
	public void AddTurnChip(enTPBetState eBetState, long iTurnAddChip)
	{
		// Stays true only when both poker views are missing or inactive. Only then does the
		// standalone chip stack display the added amount, without the fly animation.
		bool flag = true;
		if (mUIGame4PlayerPokerGame != null && mUIGame4PlayerPokerGame.gameObject.activeSelf)
		{
			flag = false;
		}
		if (mUIGame4PlayerPokerWatch != null && mUIGame4PlayerPokerWatch.gameObject.activeSelf)
		{
			flag = false;
		}
		if (flag && iTurnAddChip > 0)
		{
			mPlayerStartUpChip.RefreshUI(pokerenum.FOLD, iTurnAddChip, false);
		}
		Debug.LogError("AddTurnChip：" + iTurnAddChip);
		mTurnAllChip += iTurnAddChip;
		mBetState = (int)eBetState;
		if (mMode == EnPlayerMode.enPlayerMode_Game)
		{
			if (mUIGame4PlayerPokerGame != null)
			{
				mUIGame4PlayerPokerGame.RefreshTurnChip(eBetState, mTurnAllChip);
			}
		}
		else if (mMode == EnPlayerMode.enPlayerMode_Watch && mUIGame4PlayerPokerWatch != null)
		{
			mUIGame4PlayerPokerWatch.RefreshTurnChip(eBetState, mTurnAllChip);
		}
	}

	/// <summary>
	/// Behaves the same as AddTurnChip, including the log text.
	/// </summary>
	public void AddBetChip(enTPBetState eBetState, long iTurnAddChip)
	{
		bool flag = true;
		if (mUIGame4PlayerPokerGame != null && mUIGame4PlayerPokerGame.gameObject.activeSelf)
		{
			flag = false;
		}
		if (mUIGame4PlayerPokerWatch != null && mUIGame4PlayerPokerWatch.gameObject.activeSelf)
		{
			flag = false;
		}
		if (flag && iTurnAddChip > 0)
		{
			mPlayerStartUpChip.RefreshUI(pokerenum.FOLD, iTurnAddChip, false);
		}
		Debug.LogError("AddTurnChip：" + iTurnAddChip);
		mTurnAllChip += iTurnAddChip;
		mBetState = (int)eBetState;
		if (mMode == EnPlayerMode.enPlayerMode_Game)
		{
			if (mUIGame4PlayerPokerGame != null)
			{
				mUIGame4PlayerPokerGame.RefreshTurnChip(eBetState, mTurnAllChip);
			}
		}
		else if (mMode == EnPlayerMode.enPlayerMode_Watch && mUIGame4PlayerPokerWatch != null)
		{
			mUIGame4PlayerPokerWatch.RefreshTurnChip(eBetState, mTurnAllChip);
		}
	}

	/// <summary>
	/// Forwards the flag to the selected view only. mIsPlaying is left unchanged, so
	/// RefreshPlayerChips and IsActivePlaying keep using the old value until SetPlaying or
	/// InitIsPlaying is called.
	/// </summary>
	public void SetIsPlaying(bool isPlaying)
	{
		if (mMode == EnPlayerMode.enPlayerMode_Game)
		{
			if (mUIGame4PlayerPokerGame != null)
			{
				mUIGame4PlayerPokerGame.SetIsPlaying(isPlaying);
			}
		}
		else if (mMode == EnPlayerMode.enPlayerMode_Watch && mUIGame4PlayerPokerWatch != null)
		{
			mUIGame4PlayerPokerWatch.SetIsPlaying(isPlaying);
		}
	}

	public void RefreshIsPlaying(bool isPlaying)
	{
		if (mMode == EnPlayerMode.enPlayerMode_Game)
		{
			if (mUIGame4PlayerPokerGame != null)
			{
				mUIGame4PlayerPokerGame.SetIsPlaying(isPlaying);
			}
		}
		else if (mMode == EnPlayerMode.enPlayerMode_Watch && mUIGame4PlayerPokerWatch != null)
		{
			mUIGame4PlayerPokerWatch.SetIsPlaying(isPlaying);
		}
	}

	public long GetTurnTotalChip()
	{
		return mTurnAllChip;
	}

	public long GetTurnAllChip()
	{
		return mTurnAllChip;
	}

	public void SetBetState(int iBetState)
	{
		mBetState = iBetState;
	}

	public void UpdateBetState(int iBetState)
	{
		mBetState = iBetState;
	}

	public int GetBetState()
	{
		return mBetState;
	}

	public int GetCurrentBetState()
	{
		return mBetState;
	}

	/// <summary>
	/// Writes 0, which GetBetState returns until the next AddTurnChip, AddBetChip or SetBetState.
	/// </summary>
	public void SetNoneBetState()
	{
		mBetState = 0;
	}

	public void ClearBetState()
	{
		mBetState = 0;
	}

	/// <summary>
	/// Switches to the game view whatever mMode is, then uses bIsSet to choose the layout. When
	/// bIsSet is true, the member info goes to the game view's SetSitDown; when it is false, the
	/// game view gets SetSitUp and the invite root is shown. The game view is dereferenced without
	/// a null check.
	/// </summary>
	public void SetSitDown(hisMemberInfo _memberInfo, bool _bIDEntry)
	{
		if (mUIGame4PlayerPokerWatch != null)
		{
			mUIGame4PlayerPokerWatch.gameObject.SetActive(false);
		}
		if (mUIGame4PlayerPokerGame != null)
		{
			mUIGame4PlayerPokerGame.gameObject.SetActive(true);
		}
		if (_memberInfo.bIsSet)
		{
			if (mPokerRootObj != null)
			{
				mPokerRootObj.gameObject.SetActive(true);
			}
			if (mInviteRootObj != null)
			{
				mInviteRootObj.gameObject.SetActive(false);
			}
			if (mSitdownRootObj != null)
			{
				mSitdownRootObj.gameObject.SetActive(false);
			}
			mUIGame4PlayerPokerGame.SetSitDown(_memberInfo, _bIDEntry);
		}
		else
		{
			if (mPokerRootObj != null)
			{
				mPokerRootObj.gameObject.SetActive(false);
			}
			if (mInviteRootObj != null)
			{
				mInviteRootObj.gameObject.SetActive(true);
			}
			if (mSitdownRootObj != null)
			{
				mSitdownRootObj.gameObject.SetActive(false);
			}
			mUIGame4PlayerPokerGame.SetSitUp();
		}
	}

	/// <summary>
	/// Behaves the same as SetSitDown.
	/// </summary>
	public void SitDown(hisMemberInfo _memberInfo, bool _bIDEntry)
	{
		if (mUIGame4PlayerPokerWatch != null)
		{
			mUIGame4PlayerPokerWatch.gameObject.SetActive(false);
		}
		if (mUIGame4PlayerPokerGame != null)
		{
			mUIGame4PlayerPokerGame.gameObject.SetActive(true);
		}
		if (_memberInfo.bIsSet)
		{
			if (mPokerRootObj != null)
			{
				mPokerRootObj.gameObject.SetActive(true);
			}
			if (mInviteRootObj != null)
			{
				mInviteRootObj.gameObject.SetActive(false);
			}
			if (mSitdownRootObj != null)
			{
				mSitdownRootObj.gameObject.SetActive(false);
			}
			mUIGame4PlayerPokerGame.SetSitDown(_memberInfo, _bIDEntry);
		}
		else
		{
			if (mPokerRootObj != null)
			{
				mPokerRootObj.gameObject.SetActive(false);
			}
			if (mInviteRootObj != null)
			{
				mInviteRootObj.gameObject.SetActive(true);
			}
			if (mSitdownRootObj != null)
			{
				mSitdownRootObj.gameObject.SetActive(false);
			}
			mUIGame4PlayerPokerGame.SetSitUp();
		}
	}

	/// <summary>
	/// Swaps the invite and sit-down roots, but only when the root being hidden is currently
	/// active. Calling it with true on an occupied seat, where invite is already off, therefore
	/// changes nothing. Passing false turns sit-down back into invite.
	/// </summary>
	public void ShowSitdown(bool flag)
	{
		if (flag)
		{
			if (mInviteRootObj != null && mInviteRootObj.gameObject.activeSelf)
			{
				mInviteRootObj.gameObject.SetActive(false);
				if (mSitdownRootObj != null)
				{
					// SetSitDownShow activates the sit-down root and sets its arrow according to
					// the account's coins.
					SetSitDownShow();
				}
			}
		}
		else if (mSitdownRootObj != null && mSitdownRootObj.gameObject.activeSelf)
		{
			mSitdownRootObj.gameObject.SetActive(false);
			if (mInviteRootObj != null)
			{
				mInviteRootObj.gameObject.SetActive(true);
			}
		}
	}

	/// <summary>
	/// Behaves the same as ShowSitdown.
	/// </summary>
	public void ShowSitdownButton(bool flag)
	{
		if (flag)
		{
			if (mInviteRootObj != null && mInviteRootObj.gameObject.activeSelf)
			{
				mInviteRootObj.gameObject.SetActive(value: false);
				if (mSitdownRootObj != null)
				{
					SetSitDownShow();
				}
			}
		}
		else if (mSitdownRootObj != null && mSitdownRootObj.gameObject.activeSelf)
		{
			mSitdownRootObj.gameObject.SetActive(value: false);
			if (mInviteRootObj != null)
			{
				mInviteRootObj.gameObject.SetActive(value: true);
			}
		}
	}

	/// <summary>
	/// Resets the chip stack first, then initialises each view once, and finally puts both views
	/// into _playerStay.
	/// </summary>
	public void Init()
	{
		InitControl();
		if (mUIGame4PlayerPokerGame != null)
		{
			mUIGame4PlayerPokerGame.Init();
		}
		// The reference comparison keeps a component that is assigned to both fields from being
		// initialised twice.
		if (mUIGame4PlayerPokerWatch != mUIGame4PlayerPokerGame && mUIGame4PlayerPokerWatch != null)
		{
			mUIGame4PlayerPokerWatch.Init();
		}
		ResetPokers();
	}

	/// <summary>
	/// Behaves the same as Init.
	/// </summary>
	public void InitView()
	{
		InitControl();
		if (mUIGame4PlayerPokerGame != null)
		{
			mUIGame4PlayerPokerGame.Init();
		}
		if (mUIGame4PlayerPokerWatch != mUIGame4PlayerPokerGame && mUIGame4PlayerPokerWatch != null)
		{
			mUIGame4PlayerPokerWatch.Init();
		}
		ResetPokers();
	}

	/// <summary>
	/// Chair and room are stored before Init, so they survive the reset, and Init runs before the
	/// member data is applied, so the views start from a clean state.
	/// </summary>
	public void SetPlayer(RoomMember _lMember, int chairID, string lRoomID)
	{
		mChairID = chairID;
		mRoomID = lRoomID;
		Init();
		// A non-null member marks the seat as occupied. mMode then decides which view is shown and
		// receives InitPlayer, and the other view is hidden.
		if (_lMember != null)
		{
			mID = _lMember.id;
			mName = _lMember.name;
			if (mPokerRootObj != null)
			{
				mPokerRootObj.gameObject.SetActive(true);
			}
			if (mInviteRootObj != null)
			{
				mInviteRootObj.gameObject.SetActive(false);
			}
			if (mSitdownRootObj != null)
			{
				mSitdownRootObj.gameObject.SetActive(false);
			}
			if (mMode == EnPlayerMode.enPlayerMode_Game)
			{
				if (mUIGame4PlayerPokerWatch != null)
				{
					mUIGame4PlayerPokerWatch.gameObject.SetActive(false);
				}
				if (mUIGame4PlayerPokerGame != null)
				{
					mUIGame4PlayerPokerGame.gameObject.SetActive(true);
					mUIGame4PlayerPokerGame.InitPlayer(_lMember);
				}
			}
			else if (mMode == EnPlayerMode.enPlayerMode_Watch)
			{
				if (mUIGame4PlayerPokerGame != null)
				{
					mUIGame4PlayerPokerGame.gameObject.SetActive(false);
				}
				if (mUIGame4PlayerPokerWatch != null)
				{
					mUIGame4PlayerPokerWatch.gameObject.SetActive(true);
					mUIGame4PlayerPokerWatch.InitPlayer(_lMember);
				}
			}
		}
		else
		{
			// Empty seat: the poker root is hidden, and the game view is activated and the watch
			// view hidden regardless of mode.
			if (mPokerRootObj != null)
			{
				mPokerRootObj.gameObject.SetActive(false);
			}
			if (mUIGame4PlayerPokerGame != null)
			{
				mUIGame4PlayerPokerGame.gameObject.SetActive(true);
			}
			if (mUIGame4PlayerPokerWatch != null)
			{
				mUIGame4PlayerPokerWatch.gameObject.SetActive(false);
			}
			// In Game mode an empty seat offers invite; in Watch mode it offers sit-down through
			// SetSitDownShow.
			if (mMode == EnPlayerMode.enPlayerMode_Game)
			{
				if (mInviteRootObj != null)
				{
					mInviteRootObj.gameObject.SetActive(true);
				}
				if (mSitdownRootObj != null)
				{
					mSitdownRootObj.gameObject.SetActive(false);
				}
			}
			else if (mMode == EnPlayerMode.enPlayerMode_Watch)
			{
				if (mInviteRootObj != null)
				{
					mInviteRootObj.gameObject.SetActive(false);
				}
				if (mSitdownRootObj != null)
				{
					SetSitDownShow();
				}
			}
		}
	}

	/// <summary>
	/// Behaves the same as SetPlayer.
	/// </summary>
	public void InitSeat(RoomMember _lMember, int chairID, string lRoomID)
	{
		mChairID = chairID;
		mRoomID = lRoomID;
		Init();
		if (_lMember != null)
		{
			mID = _lMember.id;
			mName = _lMember.name;
			if (mPokerRootObj != null)
			{
				mPokerRootObj.gameObject.SetActive(true);
			}
			if (mInviteRootObj != null)
			{
				mInviteRootObj.gameObject.SetActive(false);
			}
			if (mSitdownRootObj != null)
			{
				mSitdownRootObj.gameObject.SetActive(false);
			}
			if (mMode == EnPlayerMode.enPlayerMode_Game)
			{
				if (mUIGame4PlayerPokerWatch != null)
				{
					mUIGame4PlayerPokerWatch.gameObject.SetActive(false);
				}
				if (mUIGame4PlayerPokerGame != null)
				{
					mUIGame4PlayerPokerGame.gameObject.SetActive(true);
					mUIGame4PlayerPokerGame.InitPlayer(_lMember);
				}
			}
			else if (mMode == EnPlayerMode.enPlayerMode_Watch)
			{
				if (mUIGame4PlayerPokerGame != null)
				{
					mUIGame4PlayerPokerGame.gameObject.SetActive(false);
				}
				if (mUIGame4PlayerPokerWatch != null)
				{
					mUIGame4PlayerPokerWatch.gameObject.SetActive(true);
					mUIGame4PlayerPokerWatch.InitPlayer(_lMember);
				}
			}
		}
		else
		{
			if (mPokerRootObj != null)
			{
				mPokerRootObj.gameObject.SetActive(false);
			}
			if (mUIGame4PlayerPokerGame != null)
			{
				mUIGame4PlayerPokerGame.gameObject.SetActive(true);
			}
			if (mUIGame4PlayerPokerWatch != null)
			{
				mUIGame4PlayerPokerWatch.gameObject.SetActive(false);
			}
			if (mMode == EnPlayerMode.enPlayerMode_Game)
			{
				if (mInviteRootObj != null)
				{
					mInviteRootObj.gameObject.SetActive(true);
				}
				if (mSitdownRootObj != null)
				{
					mSitdownRootObj.gameObject.SetActive(false);
				}
			}
			else if (mMode == EnPlayerMode.enPlayerMode_Watch)
			{
				if (mInviteRootObj != null)
				{
					mInviteRootObj.gameObject.SetActive(false);
				}
				if (mSitdownRootObj != null)
				{
					SetSitDownShow();
				}
			}
		}
	}

	public int GetChairID()
	{
		return mChairID;
	}

	public int GetChairIndex()
	{
		return mChairID;
	}

	/// <summary>
	/// Logs the chair and amount, then sets the chips on the view for the current mode only.
	/// </summary>
	public void SetChips(long lChips)
	{
		Debug.LogError("SetChips:" + GetChairID() + ":" + lChips);
		if (mMode == EnPlayerMode.enPlayerMode_Game)
		{
			if (mUIGame4PlayerPokerGame != null)
			{
				mUIGame4PlayerPokerGame.SetChips(lChips);
			}
		}
		else if (mMode == EnPlayerMode.enPlayerMode_Watch && mUIGame4PlayerPokerWatch != null)
		{
			mUIGame4PlayerPokerWatch.SetChips(lChips);
		}
	}

	public void ApplyChips(long lChips)
	{
		Debug.LogError("SetChips:" + GetChairID() + ":" + lChips);
		if (mMode == EnPlayerMode.enPlayerMode_Game)
		{
			if (mUIGame4PlayerPokerGame != null)
			{
				mUIGame4PlayerPokerGame.SetChips(lChips);
			}
		}
		else if (mMode == EnPlayerMode.enPlayerMode_Watch && mUIGame4PlayerPokerWatch != null)
		{
			mUIGame4PlayerPokerWatch.SetChips(lChips);
		}
	}

	/// <summary>
	/// The second argument is the mIsPlaying field, not the view's own flag, so SetPlaying should
	/// run first for the right value.
	/// </summary>
	public void RefreshPlayerChips(long lChips)
	{
		if (mMode == EnPlayerMode.enPlayerMode_Game)
		{
			if (mUIGame4PlayerPokerGame != null)
			{
				mUIGame4PlayerPokerGame.RefreshChips(lChips, mIsPlaying);
			}
		}
		else if (mMode == EnPlayerMode.enPlayerMode_Watch && mUIGame4PlayerPokerWatch != null)
		{
			mUIGame4PlayerPokerWatch.RefreshChips(lChips, mIsPlaying);
		}
	}

	public void UpdatePlayerChips(long lChips)
	{
		if (mMode == EnPlayerMode.enPlayerMode_Game)
		{
			if (mUIGame4PlayerPokerGame != null)
			{
				mUIGame4PlayerPokerGame.RefreshChips(lChips, mIsPlaying);
			}
		}
		else if (mMode == EnPlayerMode.enPlayerMode_Watch && mUIGame4PlayerPokerWatch != null)
		{
			mUIGame4PlayerPokerWatch.RefreshChips(lChips, mIsPlaying);
		}
	}

	/// <summary>
	/// Reads the chips from the selected view. It returns 0 when the mode is unset or the view is
	/// missing, which cannot be told apart from a real empty stack.
	/// </summary>
	public long GetChips()
	{
		if (mMode == EnPlayerMode.enPlayerMode_Game)
		{
			if (mUIGame4PlayerPokerGame != null)
			{
				return mUIGame4PlayerPokerGame.GetChips();
			}
		}
		else if (mMode == EnPlayerMode.enPlayerMode_Watch && mUIGame4PlayerPokerWatch != null)
		{
			return mUIGame4PlayerPokerWatch.GetChips();
		}
		return 0L;
	}

	public long GetPlayerChips()
	{
		if (mMode == EnPlayerMode.enPlayerMode_Game)
		{
			if (mUIGame4PlayerPokerGame != null)
			{
				return mUIGame4PlayerPokerGame.GetChips();
			}
		}
		else if (mMode == EnPlayerMode.enPlayerMode_Watch && mUIGame4PlayerPokerWatch != null)
		{
			return mUIGame4PlayerPokerWatch.GetChips();
		}
		return 0L;
	}

	/// <summary>
	/// Clears the identity, the turn total and the playing flag, but keeps the chair, room, bet
	/// state and mode.
	/// </summary>
	private void InitPlayerInfo()
	{
		mID = string.Empty;
		mName = string.Empty;
		mTurnAllChip = 0L;
		mIsPlaying = false;
	}

	/// <summary>
	/// Removes exactly the two handlers that OnEnable adds, so each enable/disable cycle leaves the
	/// buttons with no leftover listeners from this seat.
	/// </summary>
	private void FreeEventListener()
	{
		if (mInviteButton != null)
		{
			mInviteButton.onClick.RemoveListener(InviteCallback);
		}
		if (mSitdownButton != null)
		{
			mSitdownButton.onClick.RemoveListener(SitdownCallback);
		}
	}

	/// <summary>
	/// Only the chip stack is reset here; the views are initialised by Init.
	/// </summary>
	public void InitControl()
	{
		mPlayerStartUpChip.Init();
	}

	public void InitChip()
	{
		mPlayerStartUpChip.Init();
	}

	public void ClearTurnChip()
	{
		Debug.LogError("clearTurnChip");
		mTurnAllChip = 0L;
	}

	public void ResetTurnChip()
	{
		Debug.LogError("clearTurnChip");
		mTurnAllChip = 0L;
	}

	public bool IsPlaying()
	{
		return mIsPlaying;
	}

	public bool GetIsPlaying()
	{
		return mIsPlaying;
	}

	/// <summary>
	/// Uses activeSelf, this object's own flag, not its active state in the hierarchy, combined
	/// with mIsPlaying.
	/// </summary>
	public bool IsActivePlaying()
	{
		bool flag = false;
		if (gameObject.activeSelf && mIsPlaying)
		{
			flag = true;
		}
		return flag;
	}

	public bool IsInGame()
	{
		bool flag = false;
		if (gameObject.activeSelf && mIsPlaying)
		{
			flag = true;
		}
		return flag;
	}

	/// <summary>
	/// The log fires when isCPS is true, that is when the two view fields reference different
	/// objects. The bets array and the check flag then go to the selected view.
	/// </summary>
	public void RefreshTurnChip(int[] bets, bool check)
	{
		if (isCPS())
		{
			Debug.LogError("该Player是0的玩家:" + mChairID + ":" + mID + ":");
		}
		if (mMode == EnPlayerMode.enPlayerMode_Game)
		{
			if (mUIGame4PlayerPokerGame != null)
			{
				mUIGame4PlayerPokerGame.RefreshTurnChip(bets, check);
			}
		}
		else if (mMode == EnPlayerMode.enPlayerMode_Watch && mUIGame4PlayerPokerWatch != null)
		{
			mUIGame4PlayerPokerWatch.RefreshTurnChip(bets, check);
		}
	}

	/// <summary>
	/// Behaves the same as RefreshTurnChip(int[], bool).
	/// </summary>
	public void RefreshBetChip(int[] bets, bool check)
	{
		if (isCPS())
		{
			Debug.LogError("该Player是0的玩家:" + mChairID + ":" + mID + ":");
		}
		if (mMode == EnPlayerMode.enPlayerMode_Game)
		{
			if (mUIGame4PlayerPokerGame != null)
			{
				mUIGame4PlayerPokerGame.RefreshTurnChip(bets, check);
			}
		}
		else if (mMode == EnPlayerMode.enPlayerMode_Watch && mUIGame4PlayerPokerWatch != null)
		{
			mUIGame4PlayerPokerWatch.RefreshTurnChip(bets, check);
		}
	}

	/// <summary>
	/// Calls _playerStay on both views regardless of mode. If both fields reference one component,
	/// it receives the call twice.
	/// </summary>
	public void ResetPokers()
	{
		if (mUIGame4PlayerPokerGame != null)
		{
			mUIGame4PlayerPokerGame._playerStay();
		}
		if (mUIGame4PlayerPokerWatch != null)
		{
			mUIGame4PlayerPokerWatch._playerStay();
		}
	}

	/// <summary>
	/// Behaves the same as ResetPokers.
	/// </summary>
	public void _playerStay()
	{
		if (mUIGame4PlayerPokerGame != null)
		{
			mUIGame4PlayerPokerGame._playerStay();
		}
		if (mUIGame4PlayerPokerWatch != null)
		{
			mUIGame4PlayerPokerWatch._playerStay();
		}
	}

	private void OnDisable()
	{
		FreeEventListener();
	}

	/// <summary>
	/// Only plays the click sound and logs; no invite request is sent from here.
	/// </summary>
	private void InviteCallback()
	{
		SoundManager.GetInstance().Play_SE(CommonSound.CLICK);
		Debug.Log("邀请好友");
	}

	private void OnEnable()
	{
		if (mInviteButton != null)
		{
			mInviteButton.onClick.AddListener(InviteCallback);
		}
		if (mSitdownButton != null)
		{
			mSitdownButton.onClick.AddListener(SitdownCallback);
		}
	}

	/// <summary>
	/// Parses the room's fixRoomPrivate JSON into FixRoomTexasInfo and gates sitting down on
	/// minGold. Example: with minGold 1000, a coin balance of 800 shows the localized tip, while
	/// 5000 opens the take-coin page with the balance, minGold, maxGold, game id, this room and
	/// this chair.
	/// </summary>
	private void SitdownCallback()
	{
		SC_CMD_ROOM_ENTER_body roomEnterBodyInfo = LobbyManager.GetInstance().GetRoomEnterBody();
		FixRoomTexasInfo fixRoomTexasInfo = JsonUtility.FromJson<FixRoomTexasInfo>(roomEnterBodyInfo.roomInfo.fixRoomPrivate);
		if (LoginManager.GetInstance().GetAccountBaseInfo().coin < fixRoomTexasInfo.minGold)
		{
			UIGame4Root.GetInstance().UIPopTip(LocManager.GetInstance().GetText(GeneralTextId.KEY_GAME4_SITDOWN_MONEY_NOT_ENOUGH));
		}
		else
		{
			Debug.Log("坐下:" + mChairID);
			SoundManager.GetInstance().Play_SE(CommonSound.CLICK);
			long coins = LoginManager.GetInstance().GetAccountBaseInfo().coin;
			// ShowPage may return null and the page may lack the component, so both are checked
			// before the event is raised.
			GameObject gameObject = UIManager.ShowPage(UIManager.TakeCoinPagePath, false);
			if (gameObject != null)
			{
				UITakeCoinPage takeCoinPage = gameObject.GetComponent<UITakeCoinPage>();
				if (takeCoinPage != null)
				{
					takeCoinPage.HandleOpenCoinPageEvent(coins, fixRoomTexasInfo.minGold, fixRoomTexasInfo.maxGold, roomEnterBodyInfo.gameid, mRoomID, 1, mChairID, true, 0L);
				}
			}
		}
	}

	/// <summary>
	/// Shows the sit-down root and toggles its child named "jiantou" against twice the base bet.
	/// Example: with a base bet of 50, a coin balance of 99 is below 100, so the child is hidden;
	/// at 100 it is shown.
	/// </summary>
	public void SetSitDownShow()
	{
		if (mSitdownRootObj != null)
		{
			mSitdownRootObj.gameObject.SetActive(value: true);
			if (LoginManager.GetInstance().GetAccountBaseInfo().coin < UIGame4Root.GetInstance().GetBaseBet() * 2)
			{
				// Both branches enable the button, so only the child's visibility depends on the
				// coin check. Transform.Find returns null if that child is absent.
				mSitdownButton.enabled = true;
				mSitdownRootObj.transform.Find("jiantou").gameObject.SetActive(value: false);
			}
			else
			{
				mSitdownButton.enabled = true;
				mSitdownRootObj.transform.Find("jiantou").gameObject.SetActive(value: true);
			}
		}
	}

	/// <summary>
	/// Behaves the same as SetSitDownShow.
	/// </summary>
	public void ShowSitdownRoot()
	{
		if (mSitdownRootObj != null)
		{
			mSitdownRootObj.gameObject.SetActive(value: true);
			if (LoginManager.GetInstance().GetAccountBaseInfo().coin < UIGame4Root.GetInstance().GetBaseBet() * 2)
			{
				mSitdownButton.enabled = true;
				mSitdownRootObj.transform.Find("jiantou").gameObject.SetActive(value: false);
			}
			else
			{
				mSitdownButton.enabled = true;
				mSitdownRootObj.transform.Find("jiantou").gameObject.SetActive(value: true);
			}
		}
	}

	/// <summary>
	/// Constant false; it does not look at the views as isCPS does.
	/// </summary>
	public bool IsCPS()
	{
		return false;
	}

	public bool IsCPSPlayer()
	{
		return false;
	}

	/// <summary>
	/// True whenever the two view fields reference different objects, including when one is null
	/// and the other is not.
	/// </summary>
	public bool isCPS()
	{
		if (mUIGame4PlayerPokerWatch != mUIGame4PlayerPokerGame)
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Behaves the same as isCPS.
	/// </summary>
	public bool _isSCP()
	{
		if (mUIGame4PlayerPokerWatch != mUIGame4PlayerPokerGame)
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Forwards the three values unchanged to the selected view's ShowChipCircle.
	/// </summary>
	public void ShowChipCircle(long id, long circleId, long circleCount)
	{
		if (mMode == EnPlayerMode.enPlayerMode_Game)
		{
			if (mUIGame4PlayerPokerGame != null)
			{
				mUIGame4PlayerPokerGame.ShowChipCircle(id, circleId, circleCount);
			}
		}
		else if (mMode == EnPlayerMode.enPlayerMode_Watch && mUIGame4PlayerPokerWatch != null)
		{
			mUIGame4PlayerPokerWatch.ShowChipCircle(id, circleId, circleCount);
		}
	}

	public void ShowChipRound(long id, long circleId, long circleCount)
	{
		if (mMode == EnPlayerMode.enPlayerMode_Game)
		{
			if (mUIGame4PlayerPokerGame != null)
			{
				mUIGame4PlayerPokerGame.ShowChipCircle(id, circleId, circleCount);
			}
		}
		else if (mMode == EnPlayerMode.enPlayerMode_Watch && mUIGame4PlayerPokerWatch != null)
		{
			mUIGame4PlayerPokerWatch.ShowChipCircle(id, circleId, circleCount);
		}
	}

	/// <summary>
	/// Drops the serialized references when the object is destroyed. Any call after this finds the
	/// views null and either does nothing or returns 0 or null.
	/// </summary>
	private void ClearControl()
	{
		mUIGame4PlayerPokerGame = null;
		mUIGame4PlayerPokerWatch = null;
		mPokerRootObj = null;
		mInviteRootObj = null;
		mSitdownRootObj = null;
		mInviteButton = null;
		mSitdownButton = null;
	}

	private void OnDestroy()
	{
		ClearControl();
	}

	private void Start()
	{
	}

	/// <summary>
	/// Clears the player info and sets the mode before changing activation. Activating an inactive
	/// object runs OnEnable, which adds the button listeners.
	/// </summary>
	public void InitGame(EnPlayerMode mode, bool active)
	{
		InitPlayerInfo();
		mMode = mode;
		gameObject.SetActive(active);
	}

	public void InitMode(EnPlayerMode mode, bool active)
	{
		InitPlayerInfo();
		mMode = mode;
		gameObject.SetActive(active);
	}

	/// <summary>
	/// Forwards the chair and id to the selected view's SetSitUp. Unlike SetSitDown, it leaves the
	/// seat roots untouched.
	/// </summary>
	public void SetSitUp(int chairID, int _id)
	{
		if (mMode == EnPlayerMode.enPlayerMode_Game)
		{
			if (mUIGame4PlayerPokerGame != null)
			{
				mUIGame4PlayerPokerGame.SetSitUp(chairID, _id);
			}
		}
		else if (mMode == EnPlayerMode.enPlayerMode_Watch && mUIGame4PlayerPokerWatch != null)
		{
			mUIGame4PlayerPokerWatch.SetSitUp(chairID, _id);
		}
	}

	public void SitUp(int chairID, int _id)
	{
		if (mMode == EnPlayerMode.enPlayerMode_Game)
		{
			if (mUIGame4PlayerPokerGame != null)
			{
				mUIGame4PlayerPokerGame.SetSitUp(chairID, _id);
			}
		}
		else if (mMode == EnPlayerMode.enPlayerMode_Watch && mUIGame4PlayerPokerWatch != null)
		{
			mUIGame4PlayerPokerWatch.SetSitUp(chairID, _id);
		}
	}

	/// <summary>
	/// Calls InitOption(true) on the selected view.
	/// </summary>
	public void InitCheck()
	{
		if (mMode == EnPlayerMode.enPlayerMode_Game)
		{
			if (mUIGame4PlayerPokerGame != null)
			{
				mUIGame4PlayerPokerGame.InitOption(flag: true);
			}
		}
		else if (mMode == EnPlayerMode.enPlayerMode_Watch && mUIGame4PlayerPokerWatch != null)
		{
			mUIGame4PlayerPokerWatch.InitOption(flag: true);
		}
	}

	public void InitOption()
	{
		if (mMode == EnPlayerMode.enPlayerMode_Game)
		{
			if (mUIGame4PlayerPokerGame != null)
			{
				mUIGame4PlayerPokerGame.InitOption(flag: true);
			}
		}
		else if (mMode == EnPlayerMode.enPlayerMode_Watch && mUIGame4PlayerPokerWatch != null)
		{
			mUIGame4PlayerPokerWatch.InitOption(flag: true);
		}
	}

	public string _getPlayerID()
	{
		return mID;
	}

	public string GetPlayerID()
	{
		return mID;
	}

	public string GetPlayerName()
	{
		return mName;
	}

	public string _getPlayerName()
	{
		return mName;
	}

	/// <summary>
	/// Forwards the compared player and result array to the selected view's ShowPutid.
	/// </summary>
	public void _setPalyer(CmpPlayer _putid, int[] _result)
	{
		if (mMode == EnPlayerMode.enPlayerMode_Game)
		{
			if (mUIGame4PlayerPokerGame != null)
			{
				mUIGame4PlayerPokerGame.ShowPutid(_putid, _result);
			}
		}
		else if (mMode == EnPlayerMode.enPlayerMode_Watch && mUIGame4PlayerPokerWatch != null)
		{
			mUIGame4PlayerPokerWatch.ShowPutid(_putid, _result);
		}
	}

	public void ShowPutid(CmpPlayer _putid, int[] _result)
	{
		if (mMode == EnPlayerMode.enPlayerMode_Game)
		{
			if (mUIGame4PlayerPokerGame != null)
			{
				mUIGame4PlayerPokerGame.ShowPutid(_putid, _result);
			}
		}
		else if (mMode == EnPlayerMode.enPlayerMode_Watch && mUIGame4PlayerPokerWatch != null)
		{
			mUIGame4PlayerPokerWatch.ShowPutid(_putid, _result);
		}
	}

	/// <summary>
	/// Independent of mode. mTalk is used without a null check.
	/// </summary>
	public void ShowTalk(bool isEmoji, string content, Sprite[] sprites)
	{
		mTalk.ShowContent(isEmoji, content, sprites);
	}

	public void ShowChat(bool isEmoji, string content, Sprite[] sprites)
	{
		mTalk.ShowContent(isEmoji, content, sprites);
	}

	/// <summary>
	/// Returns null when the mode is unset or the view is missing, so callers must check before
	/// using the transform.
	/// </summary>
	public Transform GetCardPos()
	{
		if (mMode == EnPlayerMode.enPlayerMode_Game)
		{
			if (mUIGame4PlayerPokerGame != null)
			{
				return mUIGame4PlayerPokerGame.GetCardPos();
			}
		}
		else if (mMode == EnPlayerMode.enPlayerMode_Watch && mUIGame4PlayerPokerWatch != null)
		{
			return mUIGame4PlayerPokerWatch.GetCardPos();
		}
		return null;
	}

	/// <summary>
	/// Despite the name, returns the same card position as GetCardPos.
	/// </summary>
	public Transform GetBtnCardPlatePos()
	{
		if (mMode == EnPlayerMode.enPlayerMode_Game)
		{
			if (mUIGame4PlayerPokerGame != null)
			{
				return mUIGame4PlayerPokerGame.GetCardPos();
			}
		}
		else if (mMode == EnPlayerMode.enPlayerMode_Watch && mUIGame4PlayerPokerWatch != null)
		{
			return mUIGame4PlayerPokerWatch.GetCardPos();
		}
		return null;
	}

	public void ShowResultCard()
	{
		if (mMode == EnPlayerMode.enPlayerMode_Game)
		{
			if (mUIGame4PlayerPokerGame != null)
			{
				mUIGame4PlayerPokerGame.ShowResultCard();
			}
		}
		else if (mMode == EnPlayerMode.enPlayerMode_Watch && mUIGame4PlayerPokerWatch != null)
		{
			mUIGame4PlayerPokerWatch.ShowResultCard();
		}
	}

	public void ShowCardResult()
	{
		if (mMode == EnPlayerMode.enPlayerMode_Game)
		{
			if (mUIGame4PlayerPokerGame != null)
			{
				mUIGame4PlayerPokerGame.ShowResultCard();
			}
		}
		else if (mMode == EnPlayerMode.enPlayerMode_Watch && mUIGame4PlayerPokerWatch != null)
		{
			mUIGame4PlayerPokerWatch.ShowResultCard();
		}
	}

	public void HideResultCard()
	{
		if (mMode == EnPlayerMode.enPlayerMode_Game)
		{
			if (mUIGame4PlayerPokerGame != null)
			{
				mUIGame4PlayerPokerGame.HideResultCard();
			}
		}
		else if (mMode == EnPlayerMode.enPlayerMode_Watch && mUIGame4PlayerPokerWatch != null)
		{
			mUIGame4PlayerPokerWatch.HideResultCard();
		}
	}

	public void CloseResultCard()
	{
		if (mMode == EnPlayerMode.enPlayerMode_Game)
		{
			if (mUIGame4PlayerPokerGame != null)
			{
				mUIGame4PlayerPokerGame.HideResultCard();
			}
		}
		else if (mMode == EnPlayerMode.enPlayerMode_Watch && mUIGame4PlayerPokerWatch != null)
		{
			mUIGame4PlayerPokerWatch.HideResultCard();
		}
	}

	public void HideCard()
	{
		if (mMode == EnPlayerMode.enPlayerMode_Game)
		{
			if (mUIGame4PlayerPokerGame != null)
			{
				mUIGame4PlayerPokerGame.HideCard();
			}
		}
		else if (mMode == EnPlayerMode.enPlayerMode_Watch && mUIGame4PlayerPokerWatch != null)
		{
			mUIGame4PlayerPokerWatch.HideCard();
		}
	}

	public void HideHandCard()
	{
		if (mMode == EnPlayerMode.enPlayerMode_Game)
		{
			if (mUIGame4PlayerPokerGame != null)
			{
				mUIGame4PlayerPokerGame.HideCard();
			}
		}
		else if (mMode == EnPlayerMode.enPlayerMode_Watch && mUIGame4PlayerPokerWatch != null)
		{
			mUIGame4PlayerPokerWatch.HideCard();
		}
	}

	public void ResetCard()
	{
		if (mMode == EnPlayerMode.enPlayerMode_Game)
		{
			if (mUIGame4PlayerPokerGame != null)
			{
				mUIGame4PlayerPokerGame.ResetCard();
			}
		}
		else if (mMode == EnPlayerMode.enPlayerMode_Watch && mUIGame4PlayerPokerWatch != null)
		{
			mUIGame4PlayerPokerWatch.ResetCard();
		}
	}

	public void ResetHandCard()
	{
		if (mMode == EnPlayerMode.enPlayerMode_Game)
		{
			if (mUIGame4PlayerPokerGame != null)
			{
				mUIGame4PlayerPokerGame.ResetCard();
			}
		}
		else if (mMode == EnPlayerMode.enPlayerMode_Watch && mUIGame4PlayerPokerWatch != null)
		{
			mUIGame4PlayerPokerWatch.ResetCard();
		}
	}

	/// <summary>
	/// FlyToPot runs only when the chip stack's y scale is exactly 1. The view's turn chip is then
	/// cleared, but mTurnAllChip is not; ClearTurnChip zeroes that separately.
	/// </summary>
	public void CollectTurnChip()
	{
		if (mPlayerStartUpChip.transform.localScale.y == 1f)
		{
			mPlayerStartUpChip.FlyToPot();
		}
		if (mMode == EnPlayerMode.enPlayerMode_Game)
		{
			if (mUIGame4PlayerPokerGame != null)
			{
				mUIGame4PlayerPokerGame.ClearTurnChip();
			}
		}
		else if (mMode == EnPlayerMode.enPlayerMode_Watch && mUIGame4PlayerPokerWatch != null)
		{
			mUIGame4PlayerPokerWatch.ClearTurnChip();
		}
	}

	public void CollectChip()
	{
		if (mPlayerStartUpChip.transform.localScale.y == 1f)
		{
			mPlayerStartUpChip.FlyToPot();
		}
		if (mMode == EnPlayerMode.enPlayerMode_Game)
		{
			if (mUIGame4PlayerPokerGame != null)
			{
				mUIGame4PlayerPokerGame.ClearTurnChip();
			}
		}
		else if (mMode == EnPlayerMode.enPlayerMode_Watch && mUIGame4PlayerPokerWatch != null)
		{
			mUIGame4PlayerPokerWatch.ClearTurnChip();
		}
	}

	/// <summary>
	/// With show true, returns the tween from the view for the current mode. With show false, both
	/// views hide their bet tween and the result is null. A null return also means the mode is
	/// unset or the view is missing.
	/// </summary>
	public Tween ShowBetTween(bool show, Transform target, bool flag = false)
	{
		if (show)
		{
			if (mMode == EnPlayerMode.enPlayerMode_Game)
			{
				if (mUIGame4PlayerPokerGame != null)
				{
					return mUIGame4PlayerPokerGame.ShowBetTween(true, target, flag);
				}
			}
			else if (mMode == EnPlayerMode.enPlayerMode_Watch && mUIGame4PlayerPokerWatch != null)
			{
				return mUIGame4PlayerPokerWatch.ShowBetTween(true, target, flag);
			}
		}
		else
		{
			if (mUIGame4PlayerPokerGame != null)
			{
				mUIGame4PlayerPokerGame.ShowBetTween(false, null, false);
			}
			if (mUIGame4PlayerPokerWatch != null)
			{
				mUIGame4PlayerPokerWatch.ShowBetTween(false, null, false);
			}
		}
		return null;
	}

	/// <summary>
	/// Behaves the same as ShowBetTween.
	/// </summary>
	public Tween PlayChipTween(bool show, Transform target, bool flag = false)
	{
		if (show)
		{
			if (mMode == EnPlayerMode.enPlayerMode_Game)
			{
				if (mUIGame4PlayerPokerGame != null)
				{
					return mUIGame4PlayerPokerGame.ShowBetTween(true, target, flag);
				}
			}
			else if (mMode == EnPlayerMode.enPlayerMode_Watch && mUIGame4PlayerPokerWatch != null)
			{
				return mUIGame4PlayerPokerWatch.ShowBetTween(true, target, flag);
			}
		}
		else
		{
			if (mUIGame4PlayerPokerGame != null)
			{
				mUIGame4PlayerPokerGame.ShowBetTween(false, null, false);
			}
			if (mUIGame4PlayerPokerWatch != null)
			{
				mUIGame4PlayerPokerWatch.ShowBetTween(false, null, false);
			}
		}
		return null;
	}

	/// <summary>
	/// The log fires when both fields share one component. The cards, open flag and delay then go
	/// to the selected view's _setHandCard without a null check.
	/// </summary>
	public void ShowCardGroupInfo(int[] bestCardGroup, bool flag = false, float time = 0f)
	{
		if (!isCPS())
		{
			Debug.LogError("该Player不是0的玩家:" + mChairID + ":" + mID + ":");
		}
		if (mMode == EnPlayerMode.enPlayerMode_Game)
		{
			mUIGame4PlayerPokerGame._setHandCard(bestCardGroup, flag, time);
		}
		else if (mMode == EnPlayerMode.enPlayerMode_Watch)
		{
			mUIGame4PlayerPokerWatch._setHandCard(bestCardGroup, flag, time);
		}
	}

	public void _setHandCard(int[] _card, bool _openCard = false, float time = 0f)
	{
		if (!isCPS())
		{
			Debug.LogError("该Player不是0的玩家:" + mChairID + ":" + mID + ":");
		}
		if (mMode == EnPlayerMode.enPlayerMode_Game)
		{
			mUIGame4PlayerPokerGame._setHandCard(_card, _openCard, time);
		}
		else if (mMode == EnPlayerMode.enPlayerMode_Watch)
		{
			mUIGame4PlayerPokerWatch._setHandCard(_card, _openCard, time);
		}
	}

	/// <summary>
	/// Runs only in Game mode and only when the two view fields are different objects; Watch mode
	/// gets no speak animation from here.
	/// </summary>
	public void RefreshSpeak(string type, float remainTime)
	{
		if (!(mUIGame4PlayerPokerGame == mUIGame4PlayerPokerWatch) && mMode == EnPlayerMode.enPlayerMode_Game)
		{
			mUIGame4PlayerPokerGame.RefreshSpeakAni(type, remainTime);
		}
	}

	public void RefreshSpeakAni(string type, float remainTime)
	{
		if (!(mUIGame4PlayerPokerGame == mUIGame4PlayerPokerWatch) && mMode == EnPlayerMode.enPlayerMode_Game)
		{
			mUIGame4PlayerPokerGame.RefreshSpeakAni(type, remainTime);
		}
	}

	/// <summary>
	/// Returns the seat to its empty layout for the current mode, then resets both views and clears
	/// the identity, turn total and playing flag.
	/// </summary>
	public void _playerStandby(long iTurnJetton)
	{
		mIsPlaying = false;
		if (mPokerRootObj != null)
		{
			mPokerRootObj.gameObject.SetActive(value: false);
		}
		if (mMode == EnPlayerMode.enPlayerMode_Game)
		{
			if (mInviteRootObj != null)
			{
				mInviteRootObj.gameObject.SetActive(value: true);
			}
			if (mSitdownRootObj != null)
			{
				mSitdownRootObj.gameObject.SetActive(value: false);
			}
		}
		else if (mMode == EnPlayerMode.enPlayerMode_Watch)
		{
			if (mInviteRootObj != null)
			{
				mInviteRootObj.gameObject.SetActive(value: false);
			}
			if (mSitdownRootObj != null)
			{
				SetSitDownShow();
			}
		}
		ResetPokers();
		InitPlayerInfo();
		Debug.LogError("iTurnJetton:" + iTurnJetton);
		// Because InitPlayerInfo has already zeroed mTurnAllChip, the amount to animate comes from
		// the argument. Example: 300 makes the chip stack show 300 and fly; 0 or less shows
		// nothing.
		if (iTurnJetton > 0)
		{
			mPlayerStartUpChip.RefreshUI(pokerenum.FOLD, iTurnJetton, isFly: true);
		}
		if (mUIGame4PlayerPokerWatch != null)
		{
			mUIGame4PlayerPokerWatch.Init();
		}
		// This avoids a second Init when both fields share one component. If they differ, the game
		// view is dereferenced without a null check.
		if (mUIGame4PlayerPokerGame != mUIGame4PlayerPokerWatch)
		{
			mUIGame4PlayerPokerGame.Init();
		}
		// The watch view ends inactive after standby, whatever the mode.
		if (mUIGame4PlayerPokerWatch != null)
		{
			mUIGame4PlayerPokerWatch.gameObject.SetActive(value: false);
		}
	}

	/// <summary>
	/// Behaves the same as _playerStandby.
	/// </summary>
	public void PlayerStandby(long iTurnJetton)
	{
		mIsPlaying = false;
		if (mPokerRootObj != null)
		{
			mPokerRootObj.gameObject.SetActive(value: false);
		}
		if (mMode == EnPlayerMode.enPlayerMode_Game)
		{
			if (mInviteRootObj != null)
			{
				mInviteRootObj.gameObject.SetActive(value: true);
			}
			if (mSitdownRootObj != null)
			{
				mSitdownRootObj.gameObject.SetActive(value: false);
			}
		}
		else if (mMode == EnPlayerMode.enPlayerMode_Watch)
		{
			if (mInviteRootObj != null)
			{
				mInviteRootObj.gameObject.SetActive(value: false);
			}
			if (mSitdownRootObj != null)
			{
				SetSitDownShow();
			}
		}
		ResetPokers();
		InitPlayerInfo();
		Debug.LogError("iTurnJetton:" + iTurnJetton);
		if (iTurnJetton > 0)
		{
			mPlayerStartUpChip.RefreshUI(pokerenum.FOLD, iTurnJetton, isFly: true);
		}
		if (mUIGame4PlayerPokerWatch != null)
		{
			mUIGame4PlayerPokerWatch.Init();
		}
		if (mUIGame4PlayerPokerGame != mUIGame4PlayerPokerWatch)
		{
			mUIGame4PlayerPokerGame.Init();
		}
		if (mUIGame4PlayerPokerWatch != null)
		{
			mUIGame4PlayerPokerWatch.gameObject.SetActive(value: false);
		}
	}

	/// <summary>
	/// Returns null when the mode is unset or the selected view is missing.
	/// </summary>
	public UIGame4SendCardAnimation GetSendCardAnimation()
	{
		if (mMode == EnPlayerMode.enPlayerMode_Game)
		{
			if (mUIGame4PlayerPokerGame != null)
			{
				return mUIGame4PlayerPokerGame.GetSendCardAnimation();
			}
		}
		else if (mMode == EnPlayerMode.enPlayerMode_Watch && mUIGame4PlayerPokerWatch != null)
		{
			return mUIGame4PlayerPokerWatch.GetSendCardAnimation();
		}
		return null;
	}

	public UIGame4SendCardAnimation GetCardAnimation()
	{
		if (mMode == EnPlayerMode.enPlayerMode_Game)
		{
			if (mUIGame4PlayerPokerGame != null)
			{
				return mUIGame4PlayerPokerGame.GetSendCardAnimation();
			}
		}
		else if (mMode == EnPlayerMode.enPlayerMode_Watch && mUIGame4PlayerPokerWatch != null)
		{
			return mUIGame4PlayerPokerWatch.GetSendCardAnimation();
		}
		return null;
	}

	/// <summary>
	/// Goes through GetSendCardAnimation, so only the animation of the view for the current mode is
	/// stopped.
	/// </summary>
	public void StopSendCardAnimation()
	{
		UIGame4SendCardAnimation sendCardAnimation = GetSendCardAnimation();
		if (sendCardAnimation != null)
		{
			sendCardAnimation.stopAnimation();
		}
	}

	public void StopSendCard()
	{
		UIGame4SendCardAnimation sendCardAnimation = GetSendCardAnimation();
		if (sendCardAnimation != null)
		{
			sendCardAnimation.stopAnimation();
		}
	}

	/// <summary>
	/// This overload passes the pot comparison result through, unlike the parameterless
	/// ShowResultCard.
	/// </summary>
	public void ShowResultCard(PotCmpRes potCmp)
	{
		if (mMode == EnPlayerMode.enPlayerMode_Game)
		{
			if (mUIGame4PlayerPokerGame != null)
			{
				mUIGame4PlayerPokerGame.ShowResultCard(potCmp);
			}
		}
		else if (mMode == EnPlayerMode.enPlayerMode_Watch && mUIGame4PlayerPokerWatch != null)
		{
			mUIGame4PlayerPokerWatch.ShowResultCard(potCmp);
		}
	}

	public void ShowPotResult(PotCmpRes potCmp)
	{
		if (mMode == EnPlayerMode.enPlayerMode_Game)
		{
			if (mUIGame4PlayerPokerGame != null)
			{
				mUIGame4PlayerPokerGame.ShowResultCard(potCmp);
			}
		}
		else if (mMode == EnPlayerMode.enPlayerMode_Watch && mUIGame4PlayerPokerWatch != null)
		{
			mUIGame4PlayerPokerWatch.ShowResultCard(potCmp);
		}
	}

	/// <summary>
	/// The seat's chips after the jackpot page has counted the win up.
	/// </summary>
	public void ResetCarMoney(long lChips)
	{
		// Goes through SetChips, so the amount is logged and only the view for the current mode is
		// updated.
		SetChips(lChips);
	}
}
