/*
 * Non-interactive variant of the box view. In another player's market it renders a selling box
 * with the product's level requirement, and a sold box with language entry 531 as its status line.
 * It has no pointer handling.
 */
using UnityEngine;
using UnityEngine.UI;

public class TradeMarketForbade : TradeMarketBoxBase
{
    public Image iconImage;
    public Text iconText;
    public Text levelTextOrGetText;


    public override void InitDater()
    {
        // Does nothing unless the opened market belongs to another player; statuses other than
        // selling or sold leave the widgets as they were.
        if (TradeMarketModel.ACTION_STATE == TM_OPENSTATE.OTHER_PLAYER)
        {
            switch (selfData.STATUS)
            {
                case QUABEVEX.COMMODITY_STATUS.COMMODITY_STATUS_SELLING:
                    this.iconImage.sprite = ComUtil.GetSpriteForProductIcon_AtlasBySpriteName(selfData.ProductId.ToString());
                    this.iconImage.SetNativeSize();
                    this.iconText.text = "X" + selfData.ProductCount;
                    productinfo productInfo = TableMgr.Instance.GetProductinInfoById(selfData.ProductId);
                    // Language entry 532 is used as a format string whose first placeholder
                    // receives the product's UnLevel from the product table.
                    levelTextOrGetText.text = string.Format(TableMgr.GetLanguageValue(532), productInfo.UnLevel);
                    break;
                case QUABEVEX.COMMODITY_STATUS.COMMODITY_STATUS_SELLED:
                    this.iconImage.sprite = ComUtil.GetSpriteForProductIcon_AtlasBySpriteName(selfData.ProductId.ToString());
                    this.iconImage.SetNativeSize();
                    this.iconText.text = "X" + selfData.ProductCount;
                    levelTextOrGetText.text = TableMgr.GetLanguageValue(531);
                    break;
            }
        }
    }
}
