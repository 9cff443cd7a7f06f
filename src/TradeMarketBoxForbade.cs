/*
 * A tappable box view that draws only while another player's market is open. It shows the product
 * icon, the count and a status line for a selling or sold box, and forwards a pointer-down on its
 * game object to Event_RequireBoxPointerDown.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
public class TradeMarketBoxForbade : TradeMarketBoxBase
{
    public Action<TradeMarketBoxForbade> Event_RequireBoxPointerDown;
    public Image iconImage;
    public Text iconText;
    public Text levelTextOrGetText;
   

	/// <summary>
	/// Registers OnDown with the EventTriggerListener on this game object; assigning onDown
	/// replaces any handler already set there.
	/// </summary>
	public void Awake()
	{
		EventTriggerListener trigger = EventTriggerListener.Get(gameObject);
        trigger.onDown = OnDown;
	}
	public override void InitDater()
	{
        // In the player's own market nothing is drawn, and statuses other than selling or sold
        // also leave the widgets unchanged.
        if (TradeMarketModel.ACTION_STATE == TM_OPENSTATE.OTHER_PLAYER)
        {
            switch (selfData.STATUS)
            {
                case QUABEVEX.COMMODITY_STATUS.COMMODITY_STATUS_SELLING:  
                    this.iconImage.sprite = ComUtil.GetSpriteForProductIcon_AtlasBySpriteName(selfData.ProductId.ToString());
                    this.iconImage.SetNativeSize();
                    // The count gets an X prefix, so a count of 5 reads X5.
                    this.iconText.text = "X" + selfData.ProductCount;
                    productinfo productInfo = TableMgr.Instance.GetProductinInfoById(selfData.ProductId);
                    levelTextOrGetText.text = string.Format(TableMgr.GetLanguageValue(532), productInfo.UnLevel);
                    break;
                case QUABEVEX.COMMODITY_STATUS.COMMODITY_STATUS_SELLED:
                    this.iconImage.sprite = ComUtil.GetSpriteForProductIcon_AtlasBySpriteName(selfData.ProductId.ToString());
                    this.iconImage.SetNativeSize();
                    this.iconText.text = "X" + selfData.ProductCount;
                    levelTextOrGetText.text = TableMgr.GetLanguageValue(529);
                    break;
            }
        }
	}

    public void OnDown(GameObject DownGameObject) {
        if (Event_RequireBoxPointerDown != null)
        {
            Event_RequireBoxPointerDown(this);
        }
    }
}
