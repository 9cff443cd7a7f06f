/*
 * Displays one trade-market slot. Assigning SelfData makes the base class call InitDater, which
 * shows or hides child objects according to the commodity status. Pointer down and enter events on
 * the box are forwarded, with this box as argument, to whoever subscribed to the two Action
 * fields.
 */
using System;
using QUABEVEX;
using UnityEngine;
using UnityEngine.UI;

public class TradeMarketBox : TradeMarketBoxBase
{
	public Action<TradeMarketBox> Event_RequireBoxPointerDown;
	public Action<TradeMarketBox> Event_RequireBoxPointerEnter;
	public GameObject OndisplayGameObejct;
	public Image coinImage;
	public Image iconImage;
	public Text iconText;
	public Text bothMount;
	public GameObject getWuPin;
	public Image getWuPinFackBookImage;
	public Text getWuPinFackBookName;
	public Text getWuPinBothCoin;
	public void Awake()
	{
		// The handlers are assigned rather than combined, so they replace any delegates already
		// set on this object's listener.
		EventTriggerListener eventTriggerListener = EventTriggerListener.Get(base.gameObject);
		eventTriggerListener.onDown = new EventTriggerListener.VoidDelegate(this.OnDown);
		eventTriggerListener.onEnter = new EventTriggerListener.VoidDelegate(this.OnEnter);
	}
	public override void InitDater()
	{
		// Idle shows only the display object. Selling adds the product icon, price (X), count (x)
		// and coin. Sold hides the display and shows the buyer's name, the price and a head image
		// loaded from the buyer's icon and Facebook id. Any other status changes nothing.
		switch (this.SelfData.STATUS)
		{
		case COMMODITY_STATUS.COMMODITY_STATUS_IDLE:
			this.getWuPin.gameObject.SetActive(false);
			this.coinImage.gameObject.SetActive(false);
			this.OndisplayGameObejct.SetActive(true);
			this.iconImage.gameObject.SetActive(false);
			this.bothMount.transform.parent.gameObject.SetActive(false);
			break;
		case COMMODITY_STATUS.COMMODITY_STATUS_SELLING:
			this.bothMount.transform.parent.gameObject.SetActive(true);
			this.getWuPin.gameObject.SetActive(false);
			this.iconImage.sprite = ComUtil.GetSpriteForProductIcon_AtlasBySpriteName(this.selfData.ProductId.ToString());
			this.iconImage.SetNativeSize();
			this.iconText.text = "X" + this.selfData.Price.ToString();
			this.bothMount.text = "x" + this.selfData.ProductCount.ToString();
			this.OndisplayGameObejct.SetActive(true);
			this.iconImage.gameObject.SetActive(true);
			this.coinImage.gameObject.SetActive(true);
			break;
		case COMMODITY_STATUS.COMMODITY_STATUS_SELLED:
			this.bothMount.transform.parent.gameObject.SetActive(false);
			this.getWuPin.gameObject.SetActive(true);
			this.OndisplayGameObejct.SetActive(false);
			this.getWuPinFackBookName.text = this.selfData.BuyerName;
			this.getWuPinBothCoin.text = "X" + this.selfData.Price.ToString();
			this.getWuPinFackBookImage.transform.localScale = Vector3.one;
			IconLoadCache.LoadHeadImage(this.selfData.BuyerIcon, this.selfData.BuyerFaceBookId, this.getWuPinFackBookImage, "picture_default");
			break;
		}
	}
	public void OnDown(GameObject DownGameObject)
	{
		if (this.Event_RequireBoxPointerDown != null)
		{
			this.Event_RequireBoxPointerDown(this);
		}
	}
	public void OnEnter(GameObject DownGameObject)
	{
		if (this.Event_RequireBoxPointerEnter != null)
		{
			this.Event_RequireBoxPointerEnter(this);
		}
	}
}
