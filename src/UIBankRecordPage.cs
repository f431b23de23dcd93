/*
 * Shows a player's bank transaction records and a paged win/lose detail list, both filled from
 * server replies. Opening the panel sends a page-1 query through LobbyManager, and the reply comes
 * back as global event 22 or 23 to handQueryTransEvent. That handler sends a full-transaction
 * reply to ProcessQueryBank and a win/lose reply to ProcessQueryBankWl. ProcessQueryBankWl stores
 * the page number and query date that NextPage and PrePage reuse, so paging only works once a
 * win/lose reply has arrived. Win/lose rows can decode card strings or link to per-game record
 * pages through ShowRecord.
 */
using System;
using System.Collections.Generic;
using System.Timers;
using Evrolia;
using Game17New;
using Game18;
using Solrilor;
using Game20;
using Game21;
using Game6;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class UIBankRecordPage : MonoBehaviour
{
	private void Start()
	{
	}

	/// <summary>
	/// Runs on every activation, so the title, event listeners, build-specific visibility and
	/// button listeners are all set up again each time the page is shown.
	/// </summary>
	private void OnEnable()
	{
		string text = RenteZo<LocManager>.GetInstance().GetText(GeneralTextId.KEY_TRANSACTION_TRANSACTION_FOR);
		// The localized template carries a {NAME} placeholder, which is replaced with the
		// logged-in account's name.
		text = text.Replace("{NAME}", RenteZo<LoginManager>.GetInstance().GetAccountBaseInfo().name);
		this.mTransforTitleText.text = text;
		// Events 22 and 23 both go to the same handler, which tells them apart by which field of
		// the event data is set, not by the event id.
		RenteZo<GlobalEventNotify>.GetInstance().AddListener(22, new GlobalEventCallback(this.handQueryTransEvent));
		RenteZo<GlobalEventNotify>.GetInstance().AddListener(23, new GlobalEventCallback(this.handQueryTransEvent));
		// Chooses which group of objects to show. On the live app id on any platform except
		// iPhone, oldApkThings are shown and glxApkThings hidden; everywhere else it is the other
		// way round. Null array entries are skipped.
		if (Application.identifier == LoginManager.NORMAL_APP_LIVE_ID && Application.platform != RuntimePlatform.IPhonePlayer)
		{
			bool flag = true;
			for (int i = 0; i < this.oldApkThings.Length; i++)
			{
				if (this.oldApkThings[i] != null)
				{
					this.oldApkThings[i].gameObject.SetActive(flag);
				}
			}
			for (int j = 0; j < this.glxApkThings.Length; j++)
			{
				if (this.glxApkThings[j] != null)
				{
					this.glxApkThings[j].gameObject.SetActive(!flag);
				}
			}
		}
		else
		{
			bool flag2 = false;
			for (int k = 0; k < this.oldApkThings.Length; k++)
			{
				if (this.oldApkThings[k] != null)
				{
					this.oldApkThings[k].gameObject.SetActive(flag2);
				}
			}
			for (int l = 0; l < this.glxApkThings.Length; l++)
			{
				if (this.glxApkThings[l] != null)
				{
					this.glxApkThings[l].gameObject.SetActive(!flag2);
				}
			}
		}
		// Runs after the block above and overrides it: a Facebook login always hides oldApkThings
		// and shows glxApkThings, whatever the platform.
		if (RenteZo<LoginManager>.GetInstance().IsLoginByFacebook())
		{
			bool flag3 = false;
			for (int m = 0; m < this.oldApkThings.Length; m++)
			{
				if (this.oldApkThings[m] != null)
				{
					this.oldApkThings[m].gameObject.SetActive(flag3);
				}
			}
			for (int n = 0; n < this.glxApkThings.Length; n++)
			{
				if (this.glxApkThings[n] != null)
				{
					this.glxApkThings[n].gameObject.SetActive(!flag3);
				}
			}
		}
		// These are added on every enable and removed in OnDisable, so each click gets exactly one
		// handler as long as enable and disable stay paired.
		this.mBackButton.onClick.AddListener(new UnityAction(this.__CloseBack));
		this.mWinloseCloseBtn.onClick.AddListener(new UnityAction(this.__CloseWinLoseCB));
		this.nextBtn.onClick.AddListener(new UnityAction(this.NextPage));
		this.preBtn.onClick.AddListener(new UnityAction(this.PrePage));
	}

	private void OnDisable()
	{
		// A new UnityAction still removes the listener added in OnEnable, because delegates
		// compare equal when their target and method match.
		this.mBackButton.onClick.RemoveListener(new UnityAction(this.__CloseBack));
		this.mWinloseCloseBtn.onClick.RemoveListener(new UnityAction(this.__CloseWinLoseCB));
		this.nextBtn.onClick.RemoveListener(new UnityAction(this.NextPage));
		this.preBtn.onClick.RemoveListener(new UnityAction(this.PrePage));
		// Removal is skipped when GetInstanceWithoutCreate returns null, so disabling never calls
		// GetInstance on a notifier that does not exist.
		if (RenteZo<GlobalEventNotify>.GetInstanceWithoutCreate() != null)
		{
			RenteZo<GlobalEventNotify>.GetInstance().RemoveListener(22, new GlobalEventCallback(this.handQueryTransEvent));
			RenteZo<GlobalEventNotify>.GetInstance().RemoveListener(23, new GlobalEventCallback(this.handQueryTransEvent));
		}
	}

	private void OnDestroy()
	{
		// Drops the serialized references so that nothing left holding this component keeps the UI
		// objects alive.
		this.mBackButton = null;
		this.mWlButton = null;
		this.mTransItemContent = null;
		this.mTransItemTemplate = null;
		this.mBottleTotal = null;
		this.mBottleTotalWl = null;
		this.mWlItemContent = null;
		this.mWlItemTemplate = null;
		this.mWinLoseWindow = null;
		this.m_WinLoseWindowSync = null;
		this.mWinloseCloseBtn = null;
	}

	/// <summary>
	/// The page activates itself first, so a reply that arrives while the page is hidden still
	/// shows it. If both reply fields are set, only transAll is processed.
	/// </summary>
	private void handQueryTransEvent(int eventId, object data)
	{
		gameObject.SetActive(true);
		// The direct cast throws if data is not a QueryTransEventData.
		QueryTransEventData eventData = (QueryTransEventData)data;
		MonoBehaviour.print("handQueryTransEvent" + (eventData.transAll != null) + ":" + (eventData.transWinLose != null));
		if (eventData.transAll != null)
		{
			this.ProcessQueryBank(eventData.transAll);
		}
		else if (eventData.transWinLose != null)
		{
			this.ProcessQueryBankWl(eventData.transWinLose);
		}
	}

	private void __CloseBack()
	{
		UnityEngine.Debug.Log("关闭银行记录");
		RenteZo<SoundManager>.GetInstance().Play_SE(CommonSound.CLOSE);
		UIManager.HidePage(UIManager.RecordPagePath);
	}

	private void __CloseWinLoseCB()
	{
		RenteZo<SoundManager>.GetInstance().Play_SE(CommonSound.CLOSE);
		this.mWinLoseWindow.SetActive(false);
		if (this.m_WinLoseWindowSync != null)
		{
			this.m_WinLoseWindowSync.SetActive(false);
		}
	}

	/// <summary>
	/// Same steps as ShowBankRecordPanel: remembers the page type, then queries page 1 with an
	/// empty date and zeroes the totals until the reply arrives. Any other ClickType sends no query
	/// but still sets CurPageType.
	/// </summary>
	internal void IndexOfBankRecord(UIBankRecordPageWlClick.ClickType curPrePage = UIBankRecordPageWlClick.ClickType.Lobby)
	{
		this.CurPageType = curPrePage;
		switch (curPrePage)
		{
		case UIBankRecordPageWlClick.ClickType.Lobby:
			RenteZo<LobbyManager>.GetInstance().QueryBankByPage(67, string.Empty, 1);
			break;
		case UIBankRecordPageWlClick.ClickType.NumberGame:
			RenteZo<LobbyManager>.GetInstance().QueryBankByPage(88, string.Empty, 1);
			break;
		}
		this.ShowTakeTatolResult(0L, 0L, 0L);
	}

	internal void ShowBankRecordPanel(UIBankRecordPageWlClick.ClickType curPrePage = UIBankRecordPageWlClick.ClickType.Lobby)
	{
		this.CurPageType = curPrePage;
		switch (curPrePage)
		{
		case UIBankRecordPageWlClick.ClickType.Lobby:
			RenteZo<LobbyManager>.GetInstance().QueryBankByPage(67, string.Empty, 1);
			break;
		case UIBankRecordPageWlClick.ClickType.NumberGame:
			RenteZo<LobbyManager>.GetInstance().QueryBankByPage(88, string.Empty, 1);
			break;
		}
		this.ShowTakeTatolResult(0L, 0L, 0L);
	}

	/// <summary>
	/// Asks for the page after nowPage with the stored queryDate. Both values come from the last
	/// win/lose reply, so before any reply this requests page 1 with an empty date.
	/// </summary>
	private void NextPage()
	{
		if (this.CurPageType == UIBankRecordPageWlClick.ClickType.Lobby)
		{
			RenteZo<LobbyManager>.GetInstance().QueryBankByPage(67, this.queryDate, this.nowPage + 1);
		}
		else if (this.CurPageType == UIBankRecordPageWlClick.ClickType.NumberGame)
		{
			RenteZo<LobbyManager>.GetInstance().QueryBankByPage(88, this.queryDate, this.nowPage + 1);
		}
	}

	/// <summary>
	/// Asks for the page before nowPage. preBtn is hidden on page 1, so the query for page 0 is
	/// only reachable if the button is shown some other way.
	/// </summary>
	private void PrePage()
	{
		if (this.CurPageType == UIBankRecordPageWlClick.ClickType.Lobby)
		{
			RenteZo<LobbyManager>.GetInstance().QueryBankByPage(67, this.queryDate, this.nowPage - 1);
		}
		else if (this.CurPageType == UIBankRecordPageWlClick.ClickType.NumberGame)
		{
			RenteZo<LobbyManager>.GetInstance().QueryBankByPage(88, this.queryDate, this.nowPage - 1);
		}
	}

	/// <summary>
	/// Writes the three totals into child Text objects named deposit, withdraw and winlose under
	/// mBottleTotal, formatted by WelrovoUtils.CountByDot. A missing child throws.
	/// </summary>
	private void ShowTakeTatolResult(long dep, long withdraw, long winlose)
	{
		this.mBottleTotal.transform.Find("deposit").GetComponent<Text>().text = WelrovoUtils.CountByDot(dep);
		this.mBottleTotal.transform.Find("withdraw").GetComponent<Text>().text = WelrovoUtils.CountByDot(withdraw);
		this.mBottleTotal.transform.Find("winlose").GetComponent<Text>().text = WelrovoUtils.CountByDot(winlose);
	}

	/// <summary>
	/// Rebuilds the transaction list from scratch, one template copy per record, and sums each
	/// column for the totals row.
	/// </summary>
	private void ProcessQueryBank(ClientProto.SC_CMD_QUERY_TRANS_ALL msg)
	{
		this.ClearTransItemContent();
		GameObject gameObject = null;
		long num = 0L;
		long num2 = 0L;
		long num3 = 0L;
		for (int i = 0; i < msg.body.info.Length; i++)
		{
			// The template stays in the scene as the source for every copy, so it must keep the
			// deposit, withdraw, time and winlose children that are looked up by name below.
			gameObject = UnityEngine.Object.Instantiate<GameObject>(this.mTransItemTemplate);
			gameObject.SetActive(true);
			gameObject.transform.SetParent(this.mTransItemContent.transform);
			// Scale, position and rotation are reset after SetParent, so each row matches its
			// layout parent instead of carrying the template's transform values.
			gameObject.transform.localScale = new Vector3(1f, 1f, 1f);
			gameObject.transform.localPosition = Vector3.zero;
			gameObject.transform.localRotation = Quaternion.Euler(Vector3.zero);
			gameObject.transform.Find("deposit").GetComponent<Text>().text = msg.body.info[i].dep;
			gameObject.transform.Find("withdraw").GetComponent<Text>().text = msg.body.info[i].wd;
			Transform transform = gameObject.transform.Find("time");
			transform.GetComponent<Text>().text = msg.body.info[i].transdate;
			// The time and winlose cells each carry a UIBankRecordPageWlClick that is told the
			// current page type, so a click on them can query the matching kind of record.
			transform.GetComponent<UIBankRecordPageWlClick>().SetClickType(this.CurPageType);
			// Stretches the time cell's first child image to the text's preferred width, so the
			// image spans the whole date string.
			this.SetRightImage(transform.GetComponent<Text>(), transform.GetChild(0).GetComponent<Image>());
			transform = gameObject.transform.Find("winlose");
			transform.GetComponent<Text>().text = msg.body.info[i].wl;
			transform.GetComponent<UIBankRecordPageWlClick>().SetClickType(this.CurPageType);
			// Each amount is parsed as a double and then truncated toward zero when cast to long:
			// "12.7" adds 12 and "-3.9" adds -3. Text that is not a number throws and stops the
			// loop partway.
			num3 += (long)double.Parse(msg.body.info[i].dep);
			num2 += (long)double.Parse(msg.body.info[i].wd);
			num += (long)double.Parse(msg.body.info[i].wl);
		}
		this.ShowTakeTatolResult(num3, num2, num);
	}

	/// <summary>
	/// Fills the win/lose window for one page of results and stores the page number and date that
	/// the paging buttons reuse.
	/// </summary>
	private void ProcessQueryBankWl(ClientProto.SC_CMD_QUERY_TRANS_WINLOSE msg)
	{
		Debug.LogError("ProcessQueryBank:" + msg.body.info);
		this.mWinLoseWindow.SetActive(true);
		this.ClearWlItemContentWl();
		GameObject gameObject = null;
		// hal is the 1-based page number of this reply.
		this.nowPage = msg.body.hal;
		this.queryDate = msg.body.queryDate;
		string text = string.Empty;
		string empty = string.Empty;
		// Rows are built from mWlItemTemplate and filled by child name. The card column is built
		// into two parts: text holds community cards and empty holds everything else. The two are
		// joined at the end of each row.
		for (int i = 0; i < msg.body.info.Length; i++)
		{
			gameObject = UnityEngine.Object.Instantiate<GameObject>(this.mWlItemTemplate);
			gameObject.SetActive(true);
			gameObject.transform.SetParent(this.mWlItemContent.transform);
			gameObject.transform.localScale = new Vector3(1f, 1f, 1f);
			gameObject.transform.localPosition = Vector3.zero;
			gameObject.transform.Find("time").GetComponent<Text>().text = msg.body.info[i].time;
			gameObject.transform.Find("periode").GetComponent<Text>().text = msg.body.info[i].periode;
			gameObject.transform.Find("table").GetComponent<Text>().text = msg.body.info[i].table;
			gameObject.transform.Find("sit").GetComponent<Text>().text = msg.body.info[i].chair;
			gameObject.transform.Find("category").GetComponent<Text>().text = msg.body.info[i].category;
			gameObject.transform.Find("before").GetComponent<Text>().text = msg.body.info[i].before;
			gameObject.transform.Find("change").GetComponent<Text>().text = msg.body.info[i].change;
			gameObject.transform.Find("after").GetComponent<Text>().text = msg.body.info[i].after;
			gameObject.transform.Find("ref").GetComponent<Text>().text = msg.body.info[i].refStr;
			gameObject.transform.Find("card").GetComponent<Text>().text = string.Empty;
			text = string.Empty;
			empty = string.Empty;
			// A non-empty card string takes priority: the SA..SH and GL record links below are
			// only attached to rows without card data.
			if (msg.body.info[i].card != null && msg.body.info[i].card != string.Empty)
			{
				// The first characters of refStr decide how the card string is decoded: QQ and MM
				// use the converters below, PK is parsed inline, and any other prefix shows the
				// raw string.
				if (msg.body.info[i].refStr.StartsWith("QQ"))
				{
					empty = this.QQCardConvert(msg.body.info[i].card);
				}
				else if (msg.body.info[i].refStr.StartsWith("MM"))
				{
					empty = this.MMCardConvert(msg.body.info[i].card);
				}
				else if (msg.body.info[i].refStr.StartsWith("PK"))
				{
					// PK card strings are read as comma-separated seat:cards pairs, with the cards
					// in each pair separated by '-'. The brackets are removed before splitting.
					string value = msg.body.info[i].card.Replace("[", string.Empty);
					value = value.Replace("]", string.Empty);
					string[] array = value.Split(new char[]
					{
						','
					});
					for (int j = 0; j < array.Length; j++)
					{
						string[] array2 = array[j].Split(new char[]
						{
							':'
						});
						if (array2.Length > 1)
						{
							// Seat "0" holds the community cards. Only the pair whose seat matches
							// this row's chair becomes the hold cards, and all other seats are
							// ignored.
							if (array2[0] == "0")
							{
								string[] array3 = array2[1].Split(new char[]
								{
									'-'
								});
								text = "Community Cards: [";
								for (int k = 0; k < array3.Length; k++)
								{
									// Each card keeps only its first character as the rank and
									// gets a suit symbol from CARD_TYPE_SHOW by its last letter: D
									// uses index 0, H 1, C 2, S 3. A card ending in any other
									// letter is dropped. For example, "AH" adds CARD_TYPE_SHOW[1]
									// + "A" + ",".
									if (array3[k].EndsWith("H"))
									{
										text = string.Concat(new string[]
										{
											text,
											UIGame4ChatPage.CARD_TYPE_SHOW[1],
											array3[k].Remove(1),
											","
										});
									}
									else if (array3[k].EndsWith("C"))
									{
										text = string.Concat(new string[]
										{
											text,
											UIGame4ChatPage.CARD_TYPE_SHOW[2],
											array3[k].Remove(1),
											","
										});
									}
									else if (array3[k].EndsWith("D"))
									{
										text = string.Concat(new string[]
										{
											text,
											UIGame4ChatPage.CARD_TYPE_SHOW[0],
											array3[k].Remove(1),
											","
										});
									}
									else if (array3[k].EndsWith("S"))
									{
										text = string.Concat(new string[]
										{
											text,
											UIGame4ChatPage.CARD_TYPE_SHOW[3],
											array3[k].Remove(1),
											","
										});
									}
								}
								// A rank written as "0" becomes "10" here. The Replace acts on the
								// whole built string, so any other '0' in it changes too.
								text = text.Replace("0", "10");
								// Drops the trailing comma left by the last card before the
								// bracket is closed.
								if (text.EndsWith(","))
								{
									text = text.Remove(text.Length - 1);
								}
								text += "]   ";
							}
							else if (array2[0] == msg.body.info[i].chair)
							{
								string[] array3 = array2[1].Split(new char[]
								{
									'-'
								});
								empty = "Hold Cards: [";
								for (int l = 0; l < array3.Length; l++)
								{
									if (array3[l].EndsWith("H"))
									{
										empty = string.Concat(new string[]
										{
											empty,
											UIGame4ChatPage.CARD_TYPE_SHOW[1],
											array3[l].Remove(1),
											","
										});
									}
									else if (array3[l].EndsWith("C"))
									{
										empty = string.Concat(new string[]
										{
											empty,
											UIGame4ChatPage.CARD_TYPE_SHOW[2],
											array3[l].Remove(1),
											","
										});
									}
									else if (array3[l].EndsWith("D"))
									{
										empty = string.Concat(new string[]
										{
											empty,
											UIGame4ChatPage.CARD_TYPE_SHOW[0],
											array3[l].Remove(1),
											","
										});
									}
									else if (array3[l].EndsWith("S"))
									{
										empty = string.Concat(new string[]
										{
											empty,
											UIGame4ChatPage.CARD_TYPE_SHOW[3],
											array3[l].Remove(1),
											","
										});
									}
								}
								empty = empty.Replace("0", "10");
								if (empty.EndsWith(","))
								{
									empty = empty.Remove(empty.Length - 1);
								}
								empty += "] ";
							}
						}
					}
				}
				else
				{
					empty = msg.body.info[i].card;
				}
			}
			else if (msg.body.info[i].refStr.StartsWith("SA"))
			{
				empty = RenteZo<LocManager>.GetInstance().GetText(FiveDragonTextId.KEY_EVROLIA_RECORDS_CLICK_FOR_DETAILS);
				// These locals are declared inside the loop body, so each lambda captures the
				// values from its own row rather than the last row.
				string sroomId = msg.body.info[i].table;
				string speriode = msg.body.info[i].periode;
				gameObject.GetComponent<Button>().onClick.AddListener(delegate()
				{
					this.ShowRecord("17", sroomId, speriode);
				});
			}
			else if (msg.body.info[i].refStr.StartsWith("SB"))
			{
				empty = RenteZo<LocManager>.GetInstance().GetText(FiveDragonTextId.KEY_EVROLIA_RECORDS_CLICK_FOR_DETAILS);
				string sroomId = msg.body.info[i].table;
				string speriode = msg.body.info[i].periode;
				gameObject.GetComponent<Button>().onClick.AddListener(delegate()
				{
					this.ShowRecord("18", sroomId, speriode);
				});
			}
			else if (msg.body.info[i].refStr.StartsWith("SC"))
			{
				empty = RenteZo<LocManager>.GetInstance().GetText(FiveDragonTextId.KEY_EVROLIA_RECORDS_CLICK_FOR_DETAILS);
				string sroomId = msg.body.info[i].table;
				string speriode = msg.body.info[i].periode;
				gameObject.GetComponent<Button>().onClick.AddListener(delegate()
				{
					this.ShowRecord("19", sroomId, speriode);
				});
			}
			else if (msg.body.info[i].refStr.StartsWith("SD"))
			{
				empty = RenteZo<LocManager>.GetInstance().GetText(FiveDragonTextId.KEY_EVROLIA_RECORDS_CLICK_FOR_DETAILS);
				string sroomId = msg.body.info[i].table;
				string speriode = msg.body.info[i].periode;
				gameObject.GetComponent<Button>().onClick.AddListener(delegate()
				{
					this.ShowRecord("20", sroomId, speriode);
				});
			}
			else if (msg.body.info[i].refStr.StartsWith("HR"))
			{
				empty = RenteZo<LocManager>.GetInstance().GetText(FiveDragonTextId.KEY_EVROLIA_RECORDS_CLICK_FOR_DETAILS);
				string sroomId = msg.body.info[i].table;
				string speriode = msg.body.info[i].periode;
				gameObject.GetComponent<Button>().onClick.AddListener(delegate()
				{
					this.ShowRecord("30", sroomId, speriode);
				});
			}
			else if (msg.body.info[i].refStr.StartsWith("GL"))
			{
				empty = RenteZo<LocManager>.GetInstance().GetText(FiveDragonTextId.KEY_EVROLIA_RECORDS_CLICK_FOR_DETAILS);
				string sroomId = msg.body.info[i].table;
				// GL rows pass the whole refStr as the record id instead of the periode.
				string splay_id = msg.body.info[i].refStr;
				gameObject.GetComponent<Button>().onClick.AddListener(delegate()
				{
					this.ShowRecord("40", sroomId, splay_id);
				});
			}
			else if (msg.body.info[i].refStr.StartsWith("SE"))
			{
				empty = RenteZo<LocManager>.GetInstance().GetText(FiveDragonTextId.KEY_EVROLIA_RECORDS_CLICK_FOR_DETAILS);
				string sroomId = msg.body.info[i].table;
				string speriode = msg.body.info[i].periode;
				gameObject.GetComponent<Button>().onClick.AddListener(delegate()
				{
					this.ShowRecord("21", sroomId, speriode);
				});
			}
			else if (msg.body.info[i].refStr.StartsWith("SH"))
			{
				empty = RenteZo<LocManager>.GetInstance().GetText(FiveDragonTextId.KEY_EVROLIA_RECORDS_CLICK_FOR_DETAILS);
				string sroomId = msg.body.info[i].table;
				string speriode = msg.body.info[i].periode;
				gameObject.GetComponent<Button>().onClick.AddListener(delegate()
				{
					this.ShowRecord("25", sroomId, speriode);
				});
			}
			gameObject.transform.Find("card").GetComponent<Text>().text = text + empty;
		}
		// Hides PrePage on page 1.
		if (msg.body.hal == 1)
		{
			this.preBtn.gameObject.SetActive(false);
		}
		else
		{
			this.preBtn.gameObject.SetActive(true);
		}
		// Page count assumes 10 records per page and rounds up: totalrec 25 gives Ceil(2.5) = 3
		// pages, so on hal 3 the next button is hidden.
		int num = (int)Mathf.Ceil((float)msg.body.totalrec / 10f);
		if (msg.body.hal >= num)
		{
			this.nextBtn.gameObject.SetActive(false);
		}
		else
		{
			this.nextBtn.gameObject.SetActive(true);
		}
		// An empty page hides both buttons, whatever hal and totalrec say.
		if (msg.body.info.Length == 0)
		{
			this.nextBtn.gameObject.SetActive(false);
			this.preBtn.gameObject.SetActive(false);
		}
		this.pageShowText.text = RenteZo<LocManager>.GetInstance().GetText(GeneralTextId.KEY_TRANSACTION_INPAGE_PAGE_TEXT_PRE) + this.nowPage + "/" + num;
	}

	/// <summary>
	/// Opens the detail view for one record. It does nothing if GameManager reports that the game
	/// id is not available, and nothing for ids it does not handle.
	/// </summary>
	private void ShowRecord(string gameId, string roomId, string recordId)
	{
		if (!RenteZo<GameManager>.GetInstance().BHaveGameNameCheck(gameId))
		{
			return;
		}
		// Game 17 opens one of two record pages depending on CyveraConst.NewVersionFourDragon. The
		// two pages are set up through different methods, Init and ShowRecord.
		if (gameId == "17")
		{
			if (CyveraConst.NewVersionFourDragon)
			{
				GameObject gameObject = UIManager.LoadScratchPage(GameUtility.Game.FiveDragonNew, UIManager.ScratchPageName.RecordPage, 0);
				if (gameObject != null)
				{
					UIGame17NewRecordPage component = gameObject.GetComponent<UIGame17NewRecordPage>();
					if (component != null)
					{
						component.Init(roomId, recordId);
					}
				}
			}
			else
			{
				GameObject gameObject2 = CUIUtility.Instantiate(UIManager.EVROLIA_RECORD_PAGE_PATH, CyveraConst.FiveDragonGameName);
				if (gameObject2 != null)
				{
					UIGame17RecordPage component2 = gameObject2.GetComponent<UIGame17RecordPage>();
					if (component2 != null)
					{
						component2.ShowRecord(roomId, recordId);
					}
				}
			}
		}
		else if (gameId == "18")
		{
			GameObject gameObject3 = CUIUtility.Instantiate(UIManager.GAME18_RECORD_PAGE_PATH, GameUtility.Game.CashCove.ToString());
			if (gameObject3 != null)
			{
				UIGame18RecordPage component3 = gameObject3.GetComponent<UIGame18RecordPage>();
				if (component3 != null)
				{
					component3.ShowRecord(roomId, recordId);
				}
			}
		}
		else if (gameId == "19")
		{
			GameObject gameObject4 = CUIUtility.Instantiate(UIManager.SOLRILOR_RECORD_PAGE_PATH, GameUtility.Game.SuperDragon.ToString());
			if (gameObject4 != null)
			{
				UIGame19RecordPage component4 = gameObject4.GetComponent<UIGame19RecordPage>();
				if (component4 != null)
				{
					component4.ShowRecord(roomId, recordId);
				}
			}
		}
		else if (gameId == "20")
		{
			GameObject gameObject5 = CUIUtility.Instantiate(UIManager.GAME20_RECORD_PAGE_PATH, GameUtility.Game.SuperDragonDeluxe.ToString());
			if (gameObject5 != null)
			{
				UIGame20RecordPage component5 = gameObject5.GetComponent<UIGame20RecordPage>();
				if (component5 != null)
				{
					component5.ShowRecord(roomId, recordId);
				}
			}
		}
		else if (gameId == "21")
		{
			GameObject gameObject6 = CUIUtility.Instantiate(UIManager.GAME21_RECORD_PAGE_PATH, GameUtility.Game.BirdsParty.ToString());
			if (gameObject6 != null)
			{
				UIGame21RecordPage component6 = gameObject6.GetComponent<UIGame21RecordPage>();
				if (component6 != null)
				{
					component6.ShowRecord(roomId, recordId);
				}
			}
		}
		else if (gameId == "25")
		{
			GameObject gameObject7 = CUIUtility.Instantiate(UIManager.GAME25_RECORD_PAGE_PATH, CyveraConst.NostrumGemsGameName);
			if (gameObject7 != null)
			{
				UIGame25RecordPage component7 = gameObject7.GetComponent<UIGame25RecordPage>();
				if (component7 != null)
				{
					component7.ShowRecord(roomId, recordId);
				}
			}
		}
		else if (gameId == "30")
		{
			// Game 30 reuses a page shown through UIManager instead of instantiating a prefab, and
			// calls OpenDetail rather than ShowRecord.
			GameObject gameObject8 = UIManager.ShowPage(UIManager.GAME30_RECORD_PAGE_PATH, false);
			if (gameObject8 != null)
			{
				UIGame30RecordPage component8 = gameObject8.GetComponent<UIGame30RecordPage>();
				if (component8 != null)
				{
					component8.OpenDetail(roomId, recordId);
				}
			}
		}
		else if (gameId == "40")
		{
			// Game 40 only opens the lottery page and sends a detail request, serialized with
			// JsonUtility, that carries the record reference. Nothing here waits for or handles
			// the reply.
			UIManager.ShowPage(UIManager.GAME40_LOTTERYPAGE_PATH, false);
			ClientProto.CS_SUBS_QUERY_LOTTERY_TRANSATION_DETAIL cs_SUBS_QUERY_LOTTERY_TRANSATION_DETAIL = new ClientProto.CS_SUBS_QUERY_LOTTERY_TRANSATION_DETAIL();
			cs_SUBS_QUERY_LOTTERY_TRANSATION_DETAIL.cmd = 111;
			cs_SUBS_QUERY_LOTTERY_TRANSATION_DETAIL.refStr = recordId;
			string message = JsonUtility.ToJson(cs_SUBS_QUERY_LOTTERY_TRANSATION_DETAIL);
			NetManager.Send(message, false);
		}
	}

	/// <summary>
	/// If the second character is ':', the two-character prefix is dropped. Dashes are then removed
	/// and the string is split on both brackets. For example, "3:[A-K]" becomes "[AK]" and splits
	/// into "", "AK", "". The input must be at least two characters long, or the index throws.
	/// </summary>
	private string MMCardConvert(string mmcard)
	{
		if (mmcard[1].CompareTo(':') == 0)
		{
			mmcard = mmcard.Remove(0, 2);
		}
		mmcard = mmcard.Replace("-", string.Empty);
		string[] strCards = mmcard.Split(new char[]
		{
			'[',
			']'
		});
		return UIGame6Config.GetPokerString(strCards);
	}

	/// <summary>
	/// Reformats seat:[cards] groups with a chain of replacements whose order matters. Tracing
	/// "1:[AB],2:[CD]": "1:[AB]]\t2:[CD]", then "1:AB]]\t2:CD]", then "1:AB; ; \t2:CD; ", then
	/// "1:[AB; ; \t2:[CD; ", then "1:[AB] \t2:[CD; ". The last two characters are cut, and the
	/// result is "1:[AB] \t2:[CD]".
	/// </summary>
	private string QQCardConvert(string qqCard)
	{
		qqCard = qqCard.Replace(",", "]\t");
		qqCard = qqCard.Replace("-", string.Empty);
		qqCard = qqCard.Replace(";", ",");
		qqCard = qqCard.Replace("[", string.Empty);
		qqCard = qqCard.Replace("]", "; ");
		qqCard = qqCard.Replace(":", ":[");
		// Runs only after the ':' replacement, so that the "; ;" left between groups becomes the
		// closing bracket of each group except the last.
		qqCard = qqCard.Replace("; ;", "]");
		qqCard = qqCard.Remove(qqCard.Length - 1);
		qqCard = qqCard.Remove(qqCard.Length - 1);
		return qqCard + "]";
	}

	private void ClearWlItemContentWl()
	{
		// Walks the children backwards so that each index stays valid while children are queued
		// for destruction. Destroy takes effect at the end of the frame.
		for (int i = this.mWlItemContent.transform.childCount - 1; i >= 0; i--)
		{
			UnityEngine.Object.Destroy(this.mWlItemContent.transform.GetChild(i).gameObject);
		}
	}

	/// <summary>
	/// Only the image's width follows the text; its height is kept.
	/// </summary>
	private void SetRightImage(Text text, Image image)
	{
		Vector2 sizeDelta = image.rectTransform.sizeDelta;
		sizeDelta.x = text.preferredWidth;
		image.rectTransform.sizeDelta = sizeDelta;
	}

	private void ClearTransItemContent()
	{
		for (int i = this.mTransItemContent.transform.childCount - 1; i >= 0; i--)
		{
			UnityEngine.Object.Destroy(this.mTransItemContent.transform.GetChild(i).gameObject);
		}
		// Clearing the rows also zeroes the totals row, so an empty reply shows zeros rather than
		// the previous totals.
		this.ShowTakeTatolResult(0L, 0L, 0L);
	}

	[SerializeField]
	private Button mBackButton;

	[SerializeField]
	private Button mWlButton;

	[SerializeField]
	private GameObject mTransItemContent;

	[SerializeField]
	private GameObject mTransItemTemplate;

	[SerializeField]
	private GameObject mBottleTotal;

	/// <summary>
	/// These two groups are shown or hidden opposite to each other in OnEnable, depending on the
	/// app id, the platform and the Facebook login.
	/// </summary>
	[SerializeField]
	private GameObject[] glxApkThings;

	[SerializeField]
	private GameObject[] oldApkThings;

	[SerializeField]
	private GameObject mBottleTotalWl;

	[SerializeField]
	private GameObject mWlItemContent;

	[SerializeField]
	private GameObject mWlItemTemplate;

	[SerializeField]
	private GameObject mWinLoseWindow;

	/// <summary>
	/// Optional companion of mWinLoseWindow. It is only hidden on close and may be null.
	/// </summary>
	[SerializeField]
	private GameObject m_WinLoseWindowSync;

	[SerializeField]
	private Button nextBtn;

	[SerializeField]
	private Button preBtn;

	[SerializeField]
	private Text pageShowText;

	[SerializeField]
	private Button mWinloseCloseBtn;

	/// <summary>
	/// Page number of the last win/lose reply, used as the base for NextPage and PrePage.
	/// </summary>
	private int nowPage;

	/// <summary>
	/// Date of the last win/lose reply. It starts empty, and empty is also what the initial page-1
	/// queries send.
	/// </summary>
	private string queryDate = string.Empty;

	/// <summary>
	/// Chooses which of the two query ids the open and paging calls send. It is set by
	/// IndexOfBankRecord and ShowBankRecordPanel and is passed to each row's click component.
	/// </summary>
	private UIBankRecordPageWlClick.ClickType CurPageType;

	[SerializeField]
	private Text mTransforTitleText;
}
