/*
 * Fills one store row with a chip label, the product's localized price and currency code, and a
 * sprite. It also wires the buy button to hand the product id to the given action.
 */
using System;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;

public class UIStorePageItem : MonoBehaviour
{
	[SerializeField]
	private Text m_ChipsValueText;

	[SerializeField]
	private Text m_ChipsMoneyText;

	[SerializeField]
	private Text m_CurrencyCodeText;

	[SerializeField]
	private Image m_ChipsShowImage;

	[SerializeField]
	private Button m_BuyButton;

	public void Initialize(string _chipsValue, Product _product, Action<string> _action, Sprite _picSprite)
	{
		this.m_ChipsValueText.text = _chipsValue;
		this.m_ChipsMoneyText.text = _product.metadata.localizedPrice.ToString();
		this.m_CurrencyCodeText.text = _product.metadata.isoCurrencyCode;
		this.m_ChipsShowImage.sprite = _picSprite;
		// Each Initialize call adds another listener; the action is skipped when it is null or the
		// id is empty.
		this.m_BuyButton.onClick.AddListener(delegate ()
		{
			if (_action != null && !string.IsNullOrEmpty(_product.definition.id))
			{
				_action(_product.definition.id);
			}
		});
	}
}
