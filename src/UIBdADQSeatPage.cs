/*
 * Drives a quick-seat panel built twice, as a horizontal and a vertical layout, each with its own
 * search button, close button and two tab bars. OpenQuickSeatPage wires every button, refreshes
 * the tab highlights and asks the lobby for a room list when needed. Tab clicks store the chosen
 * index in static fields shared by both layouts, then repaint the highlights. The player tab also
 * fixes the seat count. Search locks both search buttons for one second and asks the lobby for a
 * quick seat. Update unlocks them and picks the visible layout from another scene object's
 * vertical scale.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIBdADQSeatPage : MonoBehaviour
{
	[SerializeField]
	private Button mSearchBtn;

	[SerializeField]
	private Button[] mTableLimitTapBar;

	[SerializeField]
	private Button[] mPlayerLimitTapBar;

	[SerializeField]
	private Button mCloseButton;

	[SerializeField]
	private Button mSearchBtn_v;

	[SerializeField]
	private Button[] mTableLimitTapBar_v;

	[SerializeField]
	private Button[] mPlayerLimitTapBar_v;

	[SerializeField]
	private Button mCloseButton_v;

	private GameObject RenRoom;

	[SerializeField]
	private GameObject Root_h;

	[SerializeField]
	private GameObject Root_v;

	private string mGameId;

	/// <summary>
	/// Static, so the chosen table tab outlives this instance and reopening the page starts on the
	/// last choice; both layouts compare their tab positions against it.
	/// </summary>
	public static int sTableLimitIndex = 0;

	public static int sPlayerLimitIndex = 0;

	/// <summary>
	/// Seat count sent with a quick seat request. Start sets 5, and the player-tab refresh maps
	/// index 0 to 5 and index 1 to 9; any other index leaves it unchanged.
	/// </summary>
	private int people = 0;

	private Color mTextChooseBlack = new Color(0f, 0f, 0f, 1f);

	private Color mTextUnChooseWhite = new Color(1f, 1f, 1f, 1f);

	/// <summary>
	/// Realtime moment after which the search buttons come back; -1 means no unlock is pending.
	/// </summary>
	private float mNextShowSearchButtonTime = -1f;

	private void InitTableLimitTapIndex(int index)
	{
		Debug.LogError("onClick:" + index);
		RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(BanderADuQSoundId.BANDERADuQ_UICLICK));
		sTableLimitIndex = index;
		RefreshTableLimitTapBarStatus();
	}

	private void InitPlayerLimitTapIndex(int index)
	{
		Debug.LogError("onClick:" + index);
		RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(BanderADuQSoundId.BANDERADuQ_UICLICK));
		sPlayerLimitIndex = index;
		RefreshPlayerLimitTapBarStatus();
	}

	/// <summary>
	/// The selected tab shows its child named Image and gets black text; every other tab hides it
	/// and gets white text. Either child may be missing and is then skipped.
	/// </summary>
	private void SetTabBarStatus(Button button, bool isOpen)
	{
		Transform transform = button.transform.Find("Image");
		if (transform != null)
		{
			if (isOpen)
			{
				transform.gameObject.SetActive(value: true);
			}
			else
			{
				transform.gameObject.SetActive(value: false);
			}
		}
		Transform transform2 = button.transform.Find("Text");
		if (transform2 != null)
		{
			if (isOpen)
			{
				transform2.GetComponent<Text>().color = mTextChooseBlack;
			}
			else
			{
				transform2.GetComponent<Text>().color = mTextUnChooseWhite;
			}
		}
	}

	public void OpenQuickSeatPage(string gameId)
	{
		mGameId = gameId;
		// Each listener captures its own copy of the button and parses the button's GameObject
		// name as the tab index. Tabs must therefore be named with integers matching their
		// highlight position, such as 0 and 1, or int.Parse throws on click.
		for (int i = 0; i < mTableLimitTapBar.Length; i++)
		{
			Button tableButton = mTableLimitTapBar[i];
			mTableLimitTapBar[i].onClick.AddListener(delegate
			{
				InitTableLimitTapIndex(int.Parse(tableButton.gameObject.name));
			});
		}
		for (int j = 0; j < mPlayerLimitTapBar.Length; j++)
		{
			Button playerButton = mPlayerLimitTapBar[j];
			mPlayerLimitTapBar[j].onClick.AddListener(delegate
			{
				InitPlayerLimitTapIndex(int.Parse(playerButton.gameObject.name));
			});
		}
		for (int k = 0; k < mTableLimitTapBar_v.Length; k++)
		{
			Button tableButtonV = mTableLimitTapBar_v[k];
			mTableLimitTapBar_v[k].onClick.AddListener(delegate
			{
				InitTableLimitTapIndex(int.Parse(tableButtonV.gameObject.name));
			});
		}
		for (int l = 0; l < mPlayerLimitTapBar_v.Length; l++)
		{
			Button playerButtonV = mPlayerLimitTapBar_v[l];
			mPlayerLimitTapBar_v[l].onClick.AddListener(delegate
			{
				InitPlayerLimitTapIndex(int.Parse(playerButtonV.gameObject.name));
			});
		}
		mSearchBtn.onClick.AddListener(OnSearchGameBtnClk);
		mCloseButton.onClick.AddListener(OnCloseButtonclk);
		mSearchBtn_v.onClick.AddListener(OnSearchGameBtnClk);
		mCloseButton_v.onClick.AddListener(OnCloseButtonclk);
		RefreshTableLimitTapBarStatus();
		RefreshPlayerLimitTapBarStatus();
		// The room list is requested only when none is cached or the cached game id differs from
		// this one. The game id is set first, so later openings for the same game skip the
		// request.
		if (RenteZo<LobbyManager>.GetInstance().GetCurRoomList() == null || RenteZo<LobbyManager>.GetInstance().GetCurGameID().CompareTo(gameId) != 0)
		{
			RenteZo<LobbyManager>.GetInstance().SetCurGameID(gameId);
			RenteZo<LobbyManager>.GetInstance().SendRoomListReq(mGameId);
		}
	}

	private void Start()
	{
		// Update reads this object's vertical scale every frame to choose between Root_h and
		// Root_v.
		RenRoom = GameObject.Find("TableButton");
		people = 5;
		RefreshPlayerLimitTapBarStatus();
	}

	private void OnSearchGameBtnClk()
	{
		mSearchBtn.enabled = false;
		mSearchBtn_v.enabled = false;
		// Uses the realtime clock, so the one-second lockout is unaffected by time scale.
		mNextShowSearchButtonTime = Time.realtimeSinceStartup + 1f;
		RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(BanderADuQSoundId.BANDERADuQ_UICLICK));
		// The table tab index is offset by 2, so tab 0 sends 2 and tab 1 sends 3; people carries 5
		// or 9 from the player tab.
		RenteZo<LobbyManager>.GetInstance().TryQuickSeat(mGameId, sTableLimitIndex + 2, people, -1);
	}

	private void RefreshPlayerLimitTapBarStatus()
	{
		// Index 0 means 5 seats and index 1 means 9.
		switch (sPlayerLimitIndex)
		{
		case 0:
			people = 5;
			break;
		case 1:
			people = 9;
			break;
		}
		// One index highlights the matching tab in each layout's bar; an index past a bar's length
		// leaves all of that bar's tabs unselected.
		for (int i = 0; i < mPlayerLimitTapBar.Length; i++)
		{
			if (i == sPlayerLimitIndex)
			{
				SetTabBarStatus(mPlayerLimitTapBar[i], isOpen: true);
			}
			else
			{
				SetTabBarStatus(mPlayerLimitTapBar[i], isOpen: false);
			}
		}
		for (int j = 0; j < mPlayerLimitTapBar_v.Length; j++)
		{
			if (j == sPlayerLimitIndex)
			{
				SetTabBarStatus(mPlayerLimitTapBar_v[j], isOpen: true);
			}
			else
			{
				SetTabBarStatus(mPlayerLimitTapBar_v[j], isOpen: false);
			}
		}
	}

	private void RefreshTableLimitTapBarStatus()
	{
		for (int i = 0; i < mTableLimitTapBar.Length; i++)
		{
			if (i == sTableLimitIndex)
			{
				SetTabBarStatus(mTableLimitTapBar[i], isOpen: true);
			}
			else
			{
				SetTabBarStatus(mTableLimitTapBar[i], isOpen: false);
			}
		}
		for (int j = 0; j < mTableLimitTapBar_v.Length; j++)
		{
			if (j == sTableLimitIndex)
			{
				SetTabBarStatus(mTableLimitTapBar_v[j], isOpen: true);
			}
			else
			{
				SetTabBarStatus(mTableLimitTapBar_v[j], isOpen: false);
			}
		}
	}

	private void OnCloseButtonclk()
	{
		RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(BanderADuQSoundId.BANDERADuQ_UICLOSE));
		UIManager.HidePage(UIManager.DA_DU_ZHUANG_A_DU_Q_SEAT_PAGE_PATH);
	}

	private void Update()
	{
		// The > 0 check keeps the -1 sentinel from firing; the time is reset so the buttons are
		// re-enabled once per search.
		if (mNextShowSearchButtonTime > 0f && Time.realtimeSinceStartup > mNextShowSearchButtonTime)
		{
			mNextShowSearchButtonTime = -1f;
			// Both search buttons are re-enabled.
			mSearchBtn.enabled = true;
			mSearchBtn_v.enabled = true;
		}
		// Exact comparisons: scale 1 shows the horizontal root and 0 shows the vertical one; any
		// value in between leaves both roots as they were.
		if (RenRoom.transform.localScale.y == 1f)
		{
			Root_h.SetActive(value: true);
			Root_v.SetActive(value: false);
		}
		else if (RenRoom.transform.localScale.y == 0f)
		{
			Root_v.SetActive(value: true);
			Root_h.SetActive(value: false);
		}
	}
}
