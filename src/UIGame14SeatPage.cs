/*
 * Lets the player pick a table limit and a speed for quick seating in one game, then asks
 * LobbyManager to find a seat. OpenQuickSeatPage wires up the buttons, then either requests the
 * quick-seat config or filters against the cached one. RefreshConditionChanged limits the
 * player-count and speed choices to the config's openThings entries, and the Refresh*Bar methods
 * redraw the tab highlights. The chosen indices live in UIQuickSeatPage's static fields, so that
 * class shares them and they persist across openings. A click disables the search button, and
 * Update re-enables it a second later.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIGame14SeatPage : MonoBehaviour
{
	[SerializeField]
	private Button mSearchBtn;

	[SerializeField]
	private Button[] mTableLimitTapBar;

	[SerializeField]
	private Button[] mSpeedLimitTapBar;

	[SerializeField]
	private Button mCloseButton;

	public static int sTableLimitIndex = 0;

	public static int sPlayerLimitIndex = 0;

	public static int sSpeedLimitIndex = 0;

	private Color mTextChooseBlack = new Color(0f, 0f, 0f, 1f);

	private Color mTextUnChooseWhite = new Color(1f, 1f, 1f, 1f);

	private string mGameId = string.Empty;

	/// <summary>
	/// Real-time moment at which Update re-enables the search button; -1 means no re-enable is
	/// pending.
	/// </summary>
	private float mNextShowSearchButtonTime = -1f;

	private void RefreshTableLimitBar()
	{
		for (int i = 0; i < mTableLimitTapBar.Length; i++)
		{
			SetLimitButtonSelect(mTableLimitTapBar[i], i == UIQuickSeatPage.sTableLimitIndex);
		}
	}

	private void Update()
	{
		// The 0f check keeps the -1 sentinel from matching, and setting it back to -1 makes the
		// re-enable happen once per click.
		if (0f < mNextShowSearchButtonTime && Time.realtimeSinceStartup > mNextShowSearchButtonTime)
		{
			mNextShowSearchButtonTime = -1f;
			mSearchBtn.enabled = true;
		}
	}

	private void OnSpeedButtonClick(int index)
	{
		Debug.LogError("onClick:" + index);
		RenteZo<SoundManager>.GetInstance().Play_SE(CommonSound.CLICK);
		UIQuickSeatPage.sSpeedLimitIndex = index;
		RefreshSpeedLimitBar();
	}

	private void OnDisable()
	{
	}

	public void OpenQuickSeatPage(string gameId)
	{
		mGameId = gameId;
		RenteZo<GlobalEventNotify>.GetInstance().AddListener(19, OnBaseInfoChanged);
		for (int i = 0; i < mTableLimitTapBar.Length; i++)
		{
			Button tableButton = mTableLimitTapBar[i];
			// Each button's GameObject name must be an integer string, which becomes its index,
			// and int.Parse throws if it is not; the per-iteration local tableButton lets each
			// lambda capture its own button.
			mTableLimitTapBar[i].onClick.AddListener(() => { OnTableButtonClick(int.Parse(tableButton.gameObject.name)); });
		}
		for (int j = 0; j < mSpeedLimitTapBar.Length; j++)
		{
			Button speedButton = mSpeedLimitTapBar[j];
			mSpeedLimitTapBar[j].onClick.AddListener(() => { OnSpeedButtonClick(int.Parse(speedButton.gameObject.name)); });
		}
		mSearchBtn.onClick.AddListener(OnSearchClick);
		mCloseButton.onClick.AddListener(onCloseClick);
		Debug.LogError("OpenQuickSeatPage");
		RefreshTableLimitBar();
		RefreshSpeedLimitBar();
		// The server is asked for data when nothing is cached or the cache belongs to another
		// game; otherwise the cached config is filtered right away.
		if (RenteZo<LobbyManager>.GetInstance().GetQuickSeatConfig() == null ||
		    RenteZo<LobbyManager>.GetInstance().getQuickSeatGameId().CompareTo(gameId) != 0)
		{
			RenteZo<LobbyManager>.GetInstance().getDataFromGameServer(gameId);
			RenteZo<LobbyManager>.GetInstance().GetQuickSeatGameTableLimit(mGameId);
		}
		else
		{
			RefreshConditionChanged();
		}
	}

	private void OnDestroy()
	{
		// Checked first so that teardown does not go through GetInstance when no notifier exists.
		if (RenteZo<GlobalEventNotify>.GetInstanceWithoutCreate() != null)
		{
			RenteZo<GlobalEventNotify>.GetInstance().RemoveListener(19, OnBaseInfoChanged);
		}
	}

	private void SetLimitButtonSelect(Button btn, bool select)
	{
		// A button without an "Image" or "Text" child is skipped for that part.
		Transform transform = btn.transform.Find("Image");
		if (transform != null)
		{
			if (select)
			{
				transform.gameObject.SetActive(true);
			}
			else
			{
				transform.gameObject.SetActive(false);
			}
		}
		Transform transform2 = btn.transform.Find("Text");
		if (transform2 != null)
		{
			if (select)
			{
				transform2.GetComponent<Text>().color = mTextChooseBlack;
			}
			else
			{
				transform2.GetComponent<Text>().color = mTextUnChooseWhite;
			}
		}
	}

	private void OnSearchClick()
	{
		mSearchBtn.enabled = false;
		mNextShowSearchButtonTime = Time.realtimeSinceStartup + 1f;
		RenteZo<SoundManager>.GetInstance().Play_SE(CommonSound.CLICK);
		// Indices are offset by 2 to give the room type and player count, e.g. table index 1 gives
		// 3 and player index 0 gives 2; speed is passed as is.
		RenteZo<LobbyManager>.GetInstance().TryQuickSeat(mGameId, UIQuickSeatPage.sTableLimitIndex + 2, UIQuickSeatPage.sPlayerLimitIndex + 2, UIQuickSeatPage.sSpeedLimitIndex);
	}

	private void onCloseClick()
	{
		RenteZo<SoundManager>.GetInstance().Play_SE(CommonSound.CLOSE);
		UIManager.HidePage(UIManager.BIG2_SEAT_PATH);
	}

	private void OnTableButtonClick(int index)
	{
		Debug.LogError("onClick:" + index);
		RenteZo<SoundManager>.GetInstance().Play_SE(CommonSound.CLICK);
		UIQuickSeatPage.sTableLimitIndex = index;
		RefreshTableLimitBar();
		RefreshConditionChanged();
	}

	private void RefreshConditionChanged()
	{
		// A null config leaves buttons and indices unchanged.
		ClientProto.SC_CMD_QUICKSEAT_INFO_body quickSeatInfo = RenteZo<LobbyManager>.GetInstance().GetQuickSeatConfig();
		if (quickSeatInfo != null)
		{
			bool flag = false;
			int num = 10000;
			for (int i = 0; i < mSpeedLimitTapBar.Length; i++)
			{
				mSpeedLimitTapBar[i].gameObject.SetActive(false);
			}
			// Finds the smallest player index among entries of the chosen room type with 2 to 9
			// players, and whether the current player index is among them. Example: table index 1
			// (room type 3) with entries of maxPlayer 4 and 6 gives num 2, so a current index of 3
			// is replaced by 2.
			for (int j = 0; j < quickSeatInfo.openThings.Length; j++)
			{
				if (UIQuickSeatPage.sTableLimitIndex + 2 == quickSeatInfo.openThings[j].roomType && quickSeatInfo.openThings[j].maxPlayer < 10 &&
				    quickSeatInfo.openThings[j].maxPlayer > 1)
				{
					if (quickSeatInfo.openThings[j].maxPlayer - 2 == UIQuickSeatPage.sPlayerLimitIndex)
					{
						flag = true;
					}
					if (num > quickSeatInfo.openThings[j].maxPlayer - 2)
					{
						num = quickSeatInfo.openThings[j].maxPlayer - 2;
					}
				}
			}
			Debug.LogError("player:" + UIQuickSeatPage.sPlayerLimitIndex + ":" + flag + ":" + num);
			if (!flag)
			{
				// num still above 100 means no entry matched, so the player index falls back to 0.
				if (100 < num)
				{
					UIQuickSeatPage.sPlayerLimitIndex = 0;
				}
				else
				{
					UIQuickSeatPage.sPlayerLimitIndex = num;
				}
			}
			bool flag2 = false;
			int num2 = 10000;
			// Each entry matching the room type and player count maps isFast to speed index 1,
			// otherwise 0, and shows that speed button. All speed buttons were hidden above, so
			// only offered speeds stay visible. If the current speed is not offered, the smallest
			// offered one is chosen, or 0 when none is.
			for (int k = 0; k < quickSeatInfo.openThings.Length; k++)
			{
				if (UIQuickSeatPage.sTableLimitIndex + 2 == quickSeatInfo.openThings[k].roomType && UIQuickSeatPage.sPlayerLimitIndex + 2 == quickSeatInfo.openThings[k].maxPlayer)
				{
					int num3 = ((!quickSeatInfo.openThings[k].isFast) ? 0 : 1);
					if (UIQuickSeatPage.sSpeedLimitIndex == num3)
					{
						flag2 = true;
					}
					if (num2 > num3)
					{
						num2 = num3;
					}
					if (!mSpeedLimitTapBar[num3].gameObject.activeSelf)
					{
						mSpeedLimitTapBar[num3].gameObject.SetActive(true);
					}
				}
			}
			if (!flag2)
			{
				if (100 < num2)
				{
					UIQuickSeatPage.sSpeedLimitIndex = 0;
				}
				else
				{
					UIQuickSeatPage.sSpeedLimitIndex = num2;
				}
			}
			RefreshSpeedLimitBar();
		}
	}

	/// <summary>
	/// Ignores ntype and data and re-reads the config from LobbyManager.
	/// </summary>
	private void OnBaseInfoChanged(int ntype, object data)
	{
		ClientProto.SC_CMD_QUICKSEAT_INFO_body quickSeatInfo = RenteZo<LobbyManager>.GetInstance().GetQuickSeatConfig();
		if (quickSeatInfo != null)
		{
			RefreshConditionChanged();
		}
	}

	private void RefreshSpeedLimitBar()
	{
		for (int i = 0; i < mSpeedLimitTapBar.Length; i++)
		{
			SetLimitButtonSelect(mSpeedLimitTapBar[i], i == UIQuickSeatPage.sSpeedLimitIndex);
		}
	}

    void Start()
    {
    }

    private void OnEnable()
    {
    }
}
