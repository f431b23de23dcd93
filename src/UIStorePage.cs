/*
 * Runs an in-app chip store page on Unity Purchasing. Start picks the display labels and store
 * ids, registers the ids as consumables and initializes with this component as listener.
 * OnInitialized keeps the controller in a static field and builds one UIStorePageItem per product,
 * whose buy buttons call back into PurchaseButtonClick. A confirmed buy reaches ProcessPurchase,
 * which forwards the receipt to the game server. Global event 27 then reaches ClosePayOutPurchase,
 * which shows the granted chips and confirms the pending product. The static controller and
 * pending product are shared by every instance of the page.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.Purchasing;
using UnityEngine.Purchasing.Extension;
using UnityEngine.UI;

public class UIStorePage : MonoBehaviour, IStoreListener
{
	[SerializeField]
	private Button m_CloseButton;

	[SerializeField]
	private GameObject m_ProductContent;

	[SerializeField]
	private GameObject m_ProductItemPrefab;

	[SerializeField]
	private Sprite[] m_ChipsImageSprites;

	/// <summary>
	/// Default store ids, used when no invite environment name is set. Index i here lines up with
	/// index i of the label tables, and PurchaseButtonClick searches this array to find a product's
	/// label.
	/// </summary>
	private readonly string[] m_ProductIds = new string[]
	{
		"com.alsatro.chi.new.10000gold",
		"com.alsatro.chi.new.25000gold",
		"com.alsatro.chi.new.50000gold",
		"com.alsatro.chi.new.100000gold",
		"com.alsatro.chi.new.200000gold",
		"com.alsatro.chi.new.500000gold"
	};

	/// <summary>
	/// Start replaces the "PF" text in these ids with the invite environment name for skins 5 and
	/// 6, rewriting the array in place.
	/// </summary>
	private string[] m_NameChangeProductIds = new string[]
	{
		"PF.new.10000gold",
		"PF.new.25000gold",
		"PF.new.50000gold",
		"PF.new.100000gold",
		"PF.new.200000gold",
		"PF.new.500000gold"
	};

	private string[] m_NameChangeProductIds_2 = new string[]
	{
		"PF.new2.10000gold",
		"PF.new2.25000gold",
		"PF.new2.50000gold",
		"PF.new2.100000gold",
		"PF.new2.200000gold",
		"PF.new2.500000gold"
	};

	private readonly string[] m_ProductNames = new string[]
	{
		"10000gold",
		"25000gold",
		"50000gold",
		"100000gold",
		"200000gold",
		"500000gold"
	};

	/// <summary>
	/// One display label per product index; Start copies one of the three label tables into
	/// _realProductNamesForShow.
	/// </summary>
	private readonly string[] m_ProductNamesForShow = new string[]
	{
		"100,000",
		"275,000",
		"650,000",
		"1,400,000",
		"3,000,000",
		"8,000,000"
	};

	private readonly string[] m_ProductNamesShowForSkin5AndSkin6 = new string[]
	{
		"100,000",
		"275,000",
		"650,000",
		"1,400,000",
		"3,000,000",
		"8,000,000"
	};

	/// <summary>
	/// Labels one hundredth of the other tables, so 100,000 is shown as 1,000. ClosePayOutPurchase
	/// likewise divides granted chips by 100 when the invite-id flag is set on skin 6 or for a
	/// natural-month user.
	/// </summary>
	private readonly string[] m_ProductNamesShowForSkin6 = new string[]
	{
		"1,000",
		"2,750",
		"6,500",
		"14,000",
		"30,000",
		"80,000"
	};

	/// <summary>
	/// Static, so it outlives one page. Start skips initialization while it is non-null, and
	/// OnDestroy resets it so a later page initializes again.
	/// </summary>
	public static IStoreController m_Controller = null;

	private Dictionary<string, UIStorePageItem> m_ProductItemsDic = new Dictionary<string, UIStorePageItem>();

	private IGooglePlayStoreExtensions m_GooglePlayStoreExtensions;

	private ITransactionHistoryExtensions m_TransactionHistoryExtensions;

	/// <summary>
	/// Product whose receipt has been sent to the server; while it is non-null, PurchaseButtonClick
	/// refuses to start another purchase.
	/// </summary>
	public static Product m_ProductWaitServer;

	private bool m_IsGooglePlayStoreSelected;

	private bool m_IsCloudMoolahStoreSelected;

	private bool m_FetchReceiptPayloadOnPurchase;

	/// <summary>
	/// Set when the player confirms a buy and cleared by ProcessPurchase or OnPurchaseFailed; it
	/// blocks a second InitiatePurchase in between.
	/// </summary>
	private bool m_PurchaseInProgress;

	/// <summary>
	/// Label table chosen in Start, indexed by product position in both InitializeItemView and
	/// PurchaseButtonClick.
	/// </summary>
	private string[] _realProductNamesForShow;

	/// <summary>
	/// Called by Unity Purchasing for a bought product. Logs any payouts defined on it, then sends
	/// the id, receipt and transaction id as JSON with command code 96 through
	/// MobilePlatformMgr.BuyProduct.
	/// </summary>
	public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
	{
		UnityEngine.Debug.Log("Purchase OK: " + args.purchasedProduct.definition.id);
		UnityEngine.Debug.Log("Receipt: " + args.purchasedProduct.receipt);
		this.m_PurchaseInProgress = false;
		if (args.purchasedProduct.definition.payouts != null)
		{
			UnityEngine.Debug.Log("Purchase complete, paying out based on defined payouts");
			foreach (PayoutDefinition current in args.purchasedProduct.definition.payouts)
			{
				UnityEngine.Debug.Log(string.Format("Granting {0} {1} {2} {3}", new object[]
				{
					current.quantity,
					current.typeString,
					current.subtype,
					current.data
				}));
			}
		}
		UIStorePage.m_ProductWaitServer = args.purchasedProduct;
		ClientProto.CS_SUBS_ADD_CHIPS cS_SUBS_ADD_CHIPS = new ClientProto.CS_SUBS_ADD_CHIPS
		{
			cmd = 96,
			productId = args.purchasedProduct.definition.id,
			receipt = args.purchasedProduct.receipt,
			transactionID = args.purchasedProduct.transactionID
		};
		string packageText = JsonUtility.ToJson(cS_SUBS_ADD_CHIPS);
		MobilePlatformMgr.BuyProduct(packageText, false);
		UIStorePage.m_ProductWaitServer = null;
		// Complete tells Unity Purchasing the transaction is finished on the app's side.
		return PurchaseProcessingResult.Complete;
	}

	/// <summary>
	/// Receives the product id from an item's buy button. Guards run in order: a product still
	/// awaiting the server, a purchase in flight, an uninitialized controller, then an id the
	/// controller does not know. Any match stops the purchase.
	/// </summary>
	public void PurchaseButtonClick(string _productId)
	{
		if (UIStorePage.m_ProductWaitServer != null)
		{
			this.ShowLiuHaiMessageBox(enMessageBoxType.enMessageBoxType_OK, "Purchasing", "Please wait. Purchasing is in progress.", delegate (enMessageBoxCallBackEvent style)
			{
				UIManager.HidePage(UIManager.MessageBoxPagePath);
			});
			return;
		}
		if (this.m_PurchaseInProgress)
		{
			UnityEngine.Debug.Log("Please wait, purchase in progress");
			return;
		}
		if (UIStorePage.m_Controller == null)
		{
			UnityEngine.Debug.LogError("Purchasing is not initialized");
			this.ShowTip("Store error");
			return;
		}
		if (UIStorePage.m_Controller.products.WithID(_productId) == null)
		{
			UnityEngine.Debug.LogError("No product has id " + _productId);
			this.ShowTip("Store error");
			return;
		}
		string nameForShow = string.Empty;
		// Finds the label by the id's position in m_ProductIds; an id not found there leaves the
		// label empty, so the prompt shows no number.
		for (int i = 0; i < this.m_ProductIds.Length; i++)
		{
			if (this.m_ProductIds[i].Equals(_productId))
			{
				nameForShow = this._realProductNamesForShow[i];
			}
		}
		this.ShowLiuHaiMessageBox(enMessageBoxType.enMessageBoxType_OKCANCEL, "BUY", string.Format("Do you want to buy {0} chips ?", nameForShow), delegate (enMessageBoxCallBackEvent style)
		{
			UIManager.HidePage(UIManager.MessageBoxPagePath);
			switch (style)
			{
			case enMessageBoxCallBackEvent.OK:
				// Set before InitiatePurchase so further taps are ignored until the store reports
				// back.
				this.m_PurchaseInProgress = true;
				UIStorePage.m_Controller.InitiatePurchase(UIStorePage.m_Controller.products.WithID(_productId), "developerPayload");
				break;
			case enMessageBoxCallBackEvent.CANCEL:
				break;
			default:
				break;
			}
		});
	}

	public void OnInitialized(IStoreController _controller, IExtensionProvider _extensions)
	{
		UnityEngine.Debug.Log("initialized success");
		UIStorePage.m_Controller = _controller;
		this.m_GooglePlayStoreExtensions = _extensions.GetExtension<IGooglePlayStoreExtensions>();
		this.m_TransactionHistoryExtensions = _extensions.GetExtension<ITransactionHistoryExtensions>();
		this.InitUI();
		UnityEngine.Debug.Log("Available items:");
		Product[] all = _controller.products.all;
		foreach (Product product in all)
		{
			if (product.availableToPurchase)
			{
				UnityEngine.Debug.Log(string.Join("-", new string[]
				{
					product.metadata.localizedTitle,
					product.metadata.localizedDescription,
					product.metadata.isoCurrencyCode,
					product.metadata.localizedPrice.ToString(),
					product.metadata.localizedPriceString,
					product.transactionID,
					product.receipt
				}));
			}
		}
		// Items are built in the order of products.all and matched to labels and sprites by that
		// index.
		this.InitializeItemView(UIStorePage.m_Controller.products.all);
		this.LogProductDefinitions();
		UIStorePage.m_ProductWaitServer = null;
	}

	/// <summary>
	/// Only logs the reason; no items are built on this path.
	/// </summary>
	public void OnInitializeFailed(InitializationFailureReason error)
	{
		UnityEngine.Debug.Log("Billing failed to initialize!");
		switch (error)
		{
		case InitializationFailureReason.AppNotKnown:
			UnityEngine.Debug.LogError("Is your App correctly uploaded on the relevant publisher console?");
			break;
		case InitializationFailureReason.PurchasingUnavailable:
			UnityEngine.Debug.Log("Billing disabled!");
			break;
		case InitializationFailureReason.NoProductsAvailable:
			UnityEngine.Debug.Log("No products available for purchase!");
			break;
		}
		UIStorePage.m_ProductWaitServer = null;
	}

	/// <summary>
	/// Logs the store's error details and shows a failure box, then clears both guards so the
	/// player can try again.
	/// </summary>
	public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
	{
		UnityEngine.Debug.Log("purcase faild" + product.definition.id);
		UnityEngine.Debug.Log(failureReason);
		UnityEngine.Debug.Log("Store specific error code: " + this.m_TransactionHistoryExtensions.GetLastStoreSpecificPurchaseErrorCode());
		if (this.m_TransactionHistoryExtensions.GetLastPurchaseFailureDescription() != null)
		{
			UnityEngine.Debug.Log("Purchase failure description message: " + this.m_TransactionHistoryExtensions.GetLastPurchaseFailureDescription().message);
		}
		this.ShowLiuHaiMessageBox(enMessageBoxType.enMessageBoxType_OK, "Purchase Failed", string.Format("Purchase failed", new object[0]), delegate (enMessageBoxCallBackEvent style)
		{
			UIManager.HidePage(UIManager.MessageBoxPagePath);
		});
		this.m_PurchaseInProgress = false;
		UIStorePage.m_ProductWaitServer = null;
	}

	/// <summary>
	/// Clears earlier items first so repeated calls do not stack duplicates. Each product gets the
	/// label at its index and a sprite at the same index, clamped to the last one: with 6 sprites,
	/// index 6 uses sprite 5.
	/// </summary>
	private void InitializeItemView(Product[] _products)
	{
		this.CloseItemView();
		if (_products == null)
		{
			UnityEngine.Debug.LogError("Have no products form server.");
		}
		for (int i = 0; i < _products.Length; i++)
		{
			GameObject gameObject = UnityEngine.Object.Instantiate<GameObject>(this.m_ProductItemPrefab.gameObject);
			gameObject.transform.SetParent(this.m_ProductContent.transform, false);
			gameObject.SetActive(true);
			UIStorePageItem component = gameObject.GetComponent<UIStorePageItem>();
			component.Initialize(this._realProductNamesForShow[i], _products[i], new Action<string>(this.PurchaseButtonClick), this.m_ChipsImageSprites[(i < this.m_ChipsImageSprites.Length) ? i : this.m_ChipsImageSprites.Length - 1]);
			this.m_ProductItemsDic[_products[i].definition.id] = component;
		}
	}

	private void InitUI()
	{
		this.CloseItemView();
	}

	private void LogProductDefinitions()
	{
		Product[] all = UIStorePage.m_Controller.products.all;
		foreach (Product product in all)
		{
			UnityEngine.Debug.Log(string.Format("id: {0}\nstore-specific id: {1}\ntype: {2}\nenabled: {3}\n", new object[]
			{
				product.definition.id,
				product.definition.storeSpecificId,
				product.definition.type.ToString(),
				product.definition.enabled ? "enabled" : "disabled"
			}));
		}
	}

	/// <summary>
	/// Resetting the static controller makes a page opened later build a fresh configuration; the
	/// event-27 listener added in Start is removed too.
	/// </summary>
	private void OnDestroy()
	{
		this._realProductNamesForShow = null;
		UIStorePage.m_Controller = null;
		GlobalEventNotify.GetInstanceWithoutCreate().RemoveListener(27, new GlobalEventCallback(this.ClosePayOutPurchase));
	}

	/// <summary>
	/// If the message-box page or its UIMessageBoxPage component is missing, nothing is shown and
	/// the callback never runs.
	/// </summary>
	private void ShowLiuHaiMessageBox(enMessageBoxType type, string title, string text, enMessageBoxCallBack callback)
	{
		GameObject mb = UIManager.ShowPage(UIManager.MessageBoxPagePath, false);
		if (mb)
		{
			UIMessageBoxPage component = mb.GetComponent<UIMessageBoxPage>();
			if (component != null)
			{
				component.SetMsgBox(type, title, text, callback);
			}
		}
	}

	private void ShowTip(string tipMsg)
	{
		GameObject obj = UIManager.ShowPage(UIManager.TipsPagePath, false);
		if (obj)
		{
			UITipsPage component = obj.GetComponent<UITipsPage>();
			if (component != null)
			{
				component.OpenTipsPage(tipMsg, 1f);
			}
		}
	}

	/// <summary>
	/// The label table must be chosen before UnityPurchasing.Initialize, because OnInitialized
	/// builds items that read it.
	/// </summary>
	private void Start()
	{
		this.m_CloseButton.onClick.AddListener(new UnityAction(this.OnCloseBtnClick));
		// An existing controller ends Start here, so no ids are registered again and the event-27
		// listener is not added.
		if (UIStorePage.m_Controller != null)
		{
			UnityEngine.Debug.Log("initialized ok");
			return;
		}
		// Skins 5 and 6 use their table unless the invite-id flag is set on skin 6. Other skins
		// use the default table unless the flag is set for a natural-month user. Both exceptions
		// use the hundredth-scale table.
		if (LoginManager.IsSkin5 || LoginManager.IsSkin6)
		{
			this._realProductNamesForShow = this.m_ProductNamesShowForSkin5AndSkin6;
			if (LoginManager.GetInstance().hasWeChatInviteId && LoginManager.IsSkin6)
			{
				this._realProductNamesForShow = this.m_ProductNamesShowForSkin6;
			}
		}
		else
		{
			this._realProductNamesForShow = this.m_ProductNamesForShow;
			if (LoginManager.GetInstance().hasWeChatInviteId && LoginManager.isNaturalMonthUser())
			{
				this._realProductNamesForShow = this.m_ProductNamesShowForSkin6;
			}
		}
		StandardPurchasingModule module = StandardPurchasingModule.Instance();
		ConfigurationBuilder builder = ConfigurationBuilder.Instance(module, new IPurchasingModule[0]);
		this.m_IsGooglePlayStoreSelected = (Application.platform == RuntimePlatform.Android && module.appStore == AppStore.GooglePlay);
		this.m_IsCloudMoolahStoreSelected = false;
		string inviteIdInvironmentName = LoginManager.GetInstance().InviteIdInvironmentName;
		string[] array = null;
		// Without an invite environment name the default ids are used. Otherwise "PF" is replaced
		// with that name, so "PF.new.10000gold" with name E becomes "E.new.10000gold".
		if (string.IsNullOrEmpty(inviteIdInvironmentName))
		{
			array = this.m_ProductIds;
		}
		else if (LoginManager.IsSkin5 || LoginManager.IsSkin6)
		{
			for (int i = 0; i < this.m_NameChangeProductIds.Length; i++)
			{
				this.m_NameChangeProductIds[i] = this.m_NameChangeProductIds[i].Replace("PF", inviteIdInvironmentName);
			}
			array = this.m_NameChangeProductIds;
		}
		else
		{
			for (int j = 0; j < this.m_NameChangeProductIds_2.Length; j++)
			{
				this.m_NameChangeProductIds_2[j] = this.m_NameChangeProductIds_2[j].Replace("PF", inviteIdInvironmentName);
			}
			array = this.m_NameChangeProductIds_2;
		}
		// Each id is registered as a consumable, with the same string as its GooglePlay-specific
		// id.
		for (int k = 0; k < array.Length; k++)
		{
			builder.AddProduct(array[k], ProductType.Consumable, new IDs
			{
				{
					array[k],
					new string[]
					{
						"GooglePlay"
					}
				}
			});
		}
		// The result arrives later through OnInitialized or OnInitializeFailed.
		UnityPurchasing.Initialize(this, builder);
		UnityEngine.Debug.Log("start initiialize now");
		// ClosePayOutPurchase casts this event's data to a purchase-success response.
		GlobalEventNotify.GetInstanceWithoutCreate().AddListener(27, new GlobalEventCallback(this.ClosePayOutPurchase));
	}

	private void CloseItemView()
	{
		foreach (KeyValuePair<string, UIStorePageItem> current in this.m_ProductItemsDic)
		{
			UnityEngine.Object.Destroy(current.Value.gameObject);
		}
		this.m_ProductItemsDic.Clear();
	}

	private void OnCloseBtnClick()
	{
		UnityEngine.Object.Destroy(base.gameObject);
	}

	/// <summary>
	/// Updates the charge total, shows the granted chips, then confirms the pending product with
	/// the controller before clearing it. The data argument must be a
	/// UI_RESPONSE_PURCHASE_CHIPS_SUCCESS for the cast to succeed.
	/// </summary>
	private void ClosePayOutPurchase(int eventid, object data)
	{
		UI_RESPONSE_PURCHASE_CHIPS_SUCCESS ui_RESPONSE_PURCHASE_CHIPS_SUCCESS = (UI_RESPONSE_PURCHASE_CHIPS_SUCCESS)data;
		RenteZo<LoginManager>.GetInstance().updateChargeTotal(ui_RESPONSE_PURCHASE_CHIPS_SUCCESS.chargeTotal);
		if (LoginManager.GetInstance().hasWeChatInviteId && (LoginManager.IsSkin6 || LoginManager.isNaturalMonthUser()))
		{
			// Matches the hundredth-scale labels, so 275000 becomes 2750; integer division drops
			// any remainder.
			ui_RESPONSE_PURCHASE_CHIPS_SUCCESS.chips /= 100L;
		}
		this.ShowLiuHaiMessageBox(enMessageBoxType.enMessageBoxType_OK, "Purchase Success", string.Format("Purchase {0} success.", WelrovoUtils.CountByDot(ui_RESPONSE_PURCHASE_CHIPS_SUCCESS.chips)), delegate (enMessageBoxCallBackEvent style)
		{
			// Event 18 fires only when the player dismisses the success box.
			GlobalEventNotify.GetInstance().FireEvent(18, null);
			UIManager.HidePage(UIManager.MessageBoxPagePath);
		});
		UIStorePage.m_Controller.ConfirmPendingPurchase(UIStorePage.m_ProductWaitServer);
		UIStorePage.m_ProductWaitServer = null;
	}

	private void OnApplicationFocus(bool focus)
	{
		if (focus)
		{
			MobilePlatformMgr.reSetPerchaseFun();
		}
	}
}
