/*
 * Shows one trader's row in a recycling list: head icon, name, and one box chosen from the
 * trader's goods. Assigning ItemData moves the row's subscription from the old data to the new
 * data and redraws at once. After that, the row redraws whenever the data's BoxDict is reassigned,
 * since that setter raises Event_PortOfEntryDataChanged. RefreshItemData makes up to three passes
 * over the boxes and shows the first match by priority: selling and unlocked for the player's
 * level, then selling but still locked, then sold.
 */
using UnityEngine;
using UnityEngine.UI;
using QUABEVEX;
using DG.Tweening;

public class PortOfEntryItem : UIWrapContentItem
{
    public Image playerIconImage;               //玩家头像
    public Text playerNameText;                 //玩家名字
    public Image goodIconImage;
    public Text goodMountText;                  //商品数量
    public Text goodPriceText;                  //单价 
    private PortOfEntryItemData itemData;

    public PortOfEntryItemData ItemData
    {
        get
        {
            return itemData;
        }
        set
        {
            // Unsubscribing first keeps a recycled row from being redrawn by changes to data it no
            // longer shows.
            if (itemData != null)
            {
                itemData.Event_PortOfEntryDataChanged -= itemData_Event_PortOfEntryDataChanged;
            }
            itemData = value;

            RefreshItemData();

            if (itemData != null)
            {
                itemData.Event_PortOfEntryDataChanged += itemData_Event_PortOfEntryDataChanged;
            }
        }
    }

    public void itemData_Event_PortOfEntryDataChanged(PortOfEntryItemData changeItemData)
    {
        RefreshItemData();
    }

    /// <summary>
    /// Each pass indexes BoxDict by 0..Count-1, which are the keys ParseFromProtobuffData builds.
    /// Example: with boxes [sold, selling needing level 10, selling needing level 3] and player
    /// level 5, the first pass shows index 2. If no box matches in any pass, the good icon and
    /// texts keep what they showed before.
    /// </summary>
    public void RefreshItemData()
    {
        IconLoadCache.LoadHeadImage(itemData.IconIndex, itemData.FaceBookLink, playerIconImage, "Import_picture_default");
        playerNameText.text = itemData.UserName;
        TradeMarketBoxData data;
        productinfo pdata;
        for (int i = 0; i < itemData.BoxDict.Count; i++)
        {
            data = itemData.BoxDict[i];
			pdata = TableMgr.Instance.GetProductinInfoById(data.ProductId);
			// Boxes whose product has no table entry are skipped here and in the second pass, but
			// the sold pass below does no table lookup.
			if(pdata==null)
                continue;
			if(data.STATUS == COMMODITY_STATUS.COMMODITY_STATUS_SELLING && GamePlayerModel.UserData.Level >= pdata.UnLevel)
            {
                goodIconImage.sprite = ComUtil.GetSpriteForProductIcon_AtlasBySpriteName(data.ProductId.ToString());
                goodIconImage.SetNativeSize();
                goodMountText.text = "x" + data.ProductCount.ToString();
                goodPriceText.text = data.Price.ToString();
                return;
            }
        }
		for (int i = 0; i < itemData.BoxDict.Count; i++)
		{
			data = itemData.BoxDict[i];
			pdata = TableMgr.Instance.GetProductinInfoById(data.ProductId);
			if(pdata==null)
				continue;
			if(data.STATUS == COMMODITY_STATUS.COMMODITY_STATUS_SELLING && GamePlayerModel.UserData.Level < pdata.UnLevel)
			{
				goodIconImage.sprite = ComUtil.GetSpriteForProductIcon_AtlasBySpriteName(data.ProductId.ToString());
				goodIconImage.SetNativeSize();
				goodMountText.text = "x" + data.ProductCount.ToString();
				goodPriceText.text = data.Price.ToString();
				return;
			}
		}
        for (int i = 0; i < itemData.BoxDict.Count; i++)
        {
            data = itemData.BoxDict[i];
			if(data.STATUS == COMMODITY_STATUS.COMMODITY_STATUS_SELLED)
            {
                goodIconImage.sprite = ComUtil.GetSpriteForProductIcon_AtlasBySpriteName(data.ProductId.ToString());
                goodIconImage.SetNativeSize();
                goodMountText.text = "x" + data.ProductCount.ToString();
                goodPriceText.text = data.Price.ToString();
                return;
            }
        }
    }
}
