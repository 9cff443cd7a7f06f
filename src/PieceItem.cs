/*
 * Shows one entry in a scrolling list of buildings paid for with a special item, and turns a press
 * of its build button into either a callback or a shortage tip. Assigning Self_Data moves the
 * RefreshUI subscription from the old data object's three change events to the new one's, so the
 * entry redraws when the built count, stock count or unlock flag changes. RefreshUI works out the
 * prosperity bonus, the built/allowed count and either the price or the full state from the
 * building info. OnBuildButtonClick checks the player's item count against that same price before
 * raising Event_OnProductShopItemClick.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 特殊建筑
/// </summary>
public class PieceItem : UIWrapContentItem
{
    #region UI
    public Text nameText;

    public Text prosperityText;

    public Image prosperity;

    public Image itemImage;

    public Text itemCountText;

    public Image itemNumberImage;

    public Button buildItemBtn;

    public Text priceText;

    public Image currencyImage;

    //达上限
    public Text fullText;

    #endregion

    private ProductShopData self_Data;
    /// <summary>
    /// The old data is unsubscribed before it is replaced, so a reused entry stops redrawing for
    /// data it no longer shows. RefreshUI runs before the new subscriptions are added, and it reads
    /// self_Data without a null check, so the assigned value has to be non-null.
    /// </summary>
    public ProductShopData Self_Data
    {
        get { return self_Data; }
        set
        {
            if (self_Data != null)
            {
                self_Data.Event_OnExistCountChanged -= RefreshUI;
                self_Data.Event_OnRepertoryCountChanged -= RefreshUI;
                self_Data.Event_OnIsUnlockChanged -= RefreshUI;
            }
            self_Data = value;
            RefreshUI();
            if (self_Data != null)
            {
                self_Data.Event_OnExistCountChanged += RefreshUI;
                self_Data.Event_OnRepertoryCountChanged += RefreshUI;
                self_Data.Event_OnIsUnlockChanged += RefreshUI;
            }
        }
    }

    /// <summary>
    /// Raised by OnBuildButtonClick only when the player holds enough of the cost item. If no
    /// handler is attached, a press does nothing, not even the shortage tip.
    /// </summary>
    public System.Action<PieceItem> Event_OnProductShopItemClick;//item 点击事件

    /// <summary>
    /// The listener is added once for the lifetime of the component, not each time the entry is
    /// refilled.
    /// </summary>
    void Start()
    {
        buildItemBtn.onClick.AddListener(OnBuildButtonClick);
    }

    //刷新视图
    public void RefreshUI()
    {
        nameText.text = TableMgr.GetLanguageValue(self_Data.BuildingInfor.buildingName);
        if (self_Data.BuildingInfor.curProsperity.Length > 0)
        {
            prosperity.gameObject.SetActive(true);
            // Buildings with maxUp -1 always show the first bonus. Others show the bonus at
            // ExistCount, clamped to the last entry: with curProsperity {5,8,12} and ExistCount 4,
            // the text is +12.
            if (self_Data.BuildingInfor.maxUp == -1)//大桥，长 墙
            {
                //只增加0等级繁荣度
                prosperityText.text = "+" + self_Data.BuildingInfor.curProsperity[0];
            }
            else
            {
                int index = Mathf.Clamp(self_Data.ExistCount, 0, self_Data.BuildingInfor.curProsperity.Length - 1);
                prosperityText.text = "+" + self_Data.BuildingInfor.curProsperity[index];
            }
        }
        else
        {
            prosperity.gameObject.SetActive(false);
        }
        itemImage.sprite = ComUtil.GetSpriteForBuildingIcon_AtlasBySpriteName(self_Data.BuildingInfor.modleName);
        if (self_Data.BuildingInfor.maxUp == -1)
        {
            itemCountText.text = string.Empty;
            itemNumberImage.enabled = false;
        }
        else
        {
            itemCountText.text = self_Data.ExistCount + "/" + self_Data.CanBuildCount;
            itemNumberImage.enabled = true;
        }
        // At the limit, the price is hidden and the button is greyed out and disabled. The else
        // branch has to restore the material and the interactable state, because entries are
        // reused for other data.
        if (self_Data.ExistCount >= self_Data.CanBuildCount)
        {//是否达到上限
            currencyImage.gameObject.SetActive(false);
            buildItemBtn.image.material = GameData.mPutGreyMaterial;
            buildItemBtn.interactable = false;
            fullText.text = TableMgr.GetLanguageValue(611);
            fullText.gameObject.SetActive(true);
        }
        else
        {
            // itemsCost[1] is the amount compared with the player's count in OnBuildButtonClick;
            // itemsCost[0] is the value PiecesShop.InitData matches against SPECIAL_COST_INDEX.
            // The next line moves the currency icon 7 units left for each digit beyond two. A
            // 2-digit price puts it at x = -25, and a 4-digit price at -25 - 14 = -39.
            priceText.text = self_Data.BuildingInfor.itemsCost[1].ToString();
            //根据价格位数判断
            currencyImage.transform.localPosition = new Vector3(-25 - ((priceText.text.Length - 2) * 7), 0, 0);
            currencyImage.gameObject.SetActive(true);
            fullText.gameObject.SetActive(false);
            buildItemBtn.image.material = null;
            buildItemBtn.interactable = true;
        }
    }
    /// <summary>
    /// 点击建造按钮
    /// </summary>
    private void OnBuildButtonClick()
    {
        if (Event_OnProductShopItemClick != null)
        {
            // If the count is short, the callback is skipped and a tip event is sent instead. It
            // carries the button's world position as startPos and its local position as endPos.
            if (BackpackModel.GetItemCount((int)DailyTaskDataModel.SPECIAL_COST_INDEX) >= self_Data.BuildingInfor.itemsCost[1])
                Event_OnProductShopItemClick(this);
            else
            {
                PositionStruct positionStruct = new PositionStruct();
                positionStruct.startPos = buildItemBtn.transform.position;
                positionStruct.endPos = buildItemBtn.transform.localPosition;
                UIEventManger.Instance.SendEvent((int)UIEvent.TIPS_PROPLACK, TableMgr.GetLanguageValue(647), positionStruct);
            }
        }
    }
}
