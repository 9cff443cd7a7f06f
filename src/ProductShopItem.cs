/*
 * Draws one card in a building shop list from a ProductShopData, and flips the card between its
 * front face and a hint panel. Assigning Self_Data moves four subscriptions from the old data to
 * the new. Three of them trigger RefreshUI and the hint-state change triggers RefreshHintUI.
 * RefreshUI fills in the name, prosperity bonus, count or lock requirement, price, red-point badge
 * and click mask. It then overrides several of these for buildings the table marks as special
 * decorations. Pressing the card raises Event_OnProductShopItemClick; for special decorations this
 * happens only while stock is above zero. The hint controls change state through
 * PanelTheShopModel.UpdateHintState, and the resulting IsShow event drives the flip.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class ProductShopItem : UIWrapContentItem
{
    public Button backGround;//背景

    public Image titleImage;//建筑名称底部图片

    public Transform activeIconImage;//活跃图标

    public Image waterImage;//水域图片

    public Text nameText;//建筑名称
    #region 繁荣度

    public Transform prosperity;//繁荣度

    public Text prosperityText;//繁荣度内容
    #endregion

    #region Item

    public Image itemImage;//物品图片

    public Text itemCountText;//物品数量

    public Text lockedDesText;//锁定描述文本

    public Text lockedLevelText;//锁定等级文本
    #endregion
    #region 花费

    public Transform notFreeCharge;//需要花费

    public Image currencyImage;//货币

    public Text priceText;//价格

    public Text freeChargeText;//免费描述文本
    #endregion
    #region 红点

    public Transform redPoint;

    public Text redPointText;
    #endregion
    #region 提示面板

    public Transform hintImage;//提示按钮

    public Transform maskImage;//遮罩

    public Button hintButton;//提示按钮

    public Button hintPanel;//提示面板

    public Text hintText;//提示文本
    #endregion

    private ProductShopData self_Data;
    /// <summary>
    /// Works like the PieceItem setter, with the hint event added. RefreshUI runs before
    /// subscribing and dereferences self_Data, so a null value cannot be assigned.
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
                self_Data.Event_OnHintPanelStateChanged -= RefreshHintUI;
            }
            self_Data = value;
            RefreshUI();
            if (self_Data != null)
            {
                self_Data.Event_OnExistCountChanged += RefreshUI;
                self_Data.Event_OnRepertoryCountChanged += RefreshUI;
                self_Data.Event_OnIsUnlockChanged += RefreshUI;
                self_Data.Event_OnHintPanelStateChanged += RefreshHintUI;
            }
        }
    }

    /// <summary>
    /// Raised by OnBackGroundButtonClick with this card as the argument.
    /// </summary>
    public Action<ProductShopItem> Event_OnProductShopItemClick;//item 点击事件

    /// <summary>
    /// Raised after the hint state has been passed to PanelTheShopModel, with the card's data as
    /// the argument.
    /// </summary>
    public Action<ProductShopData> Event_OnHintButtonClick;//item按钮点击

    /// <summary>
    /// Listeners are added once per component, so repeated data assignment does not stack them.
    /// </summary>
    void Start()
    {
        hintButton.onClick.AddListener(OnHintButtonClick);
        hintPanel.onClick.AddListener(OnHintPanelClick);
        backGround.onClick.AddListener(OnBackGroundButtonClick);
    }

    //刷新视图
    public void RefreshUI()
    {
        // Both faces are reset to zero rotation, and only the face that IsShow selects is shown,
        // with no animation. A reused card therefore shows a face that matches its new data.
        backGround.gameObject.SetActive(!self_Data.IsShow);
        backGround.transform.localRotation = Quaternion.Euler(Vector3.zero);
        hintPanel.gameObject.SetActive(self_Data.IsShow);
        hintPanel.transform.localRotation = Quaternion.Euler(Vector3.zero);
        #region 基础显示部分
        nameText.text = TableMgr.GetLanguageValue(self_Data.BuildingInfor.buildingName);
        titleImage.sprite = ComUtil.GetSpriteForGUI_AtlasBySpriteName("Building_normal_name_frame");
        activeIconImage.gameObject.SetActive(false);
        // The water marker is shown when needTerr is 0.
        waterImage.gameObject.SetActive(self_Data.BuildingInfor.needTerr == 0);
        // The prosperity bonus is shown only for unlocked buildings. Its index rule matches
        // PieceItem: curProsperity at ExistCount, clamped, or the first entry when maxUp is -1.
        if (self_Data.IsUnlock)
        {
            //是否开放繁荣度
            if (self_Data.BuildingInfor.curProsperity.Length > 0)
            {
                prosperity.gameObject.SetActive(true);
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
        }
        else
        {
            prosperity.gameObject.SetActive(false);
        }
        itemImage.sprite = ComUtil.GetSpriteForBuildingIcon_AtlasBySpriteName(self_Data.BuildingInfor.modleName);
        itemImage.SetNativeSize();
        if (self_Data.IsUnlock)
        {
            //是否开放数量限制
            if (self_Data.BuildingInfor.maxUp == -1)
            {
                itemCountText.gameObject.SetActive(false);
                if (self_Data.BuildingInfor.buildingId == 10001 && self_Data.ExistCount == self_Data.BuildingInfor.prosperity.Length)
                {
                    lockedDesText.gameObject.SetActive(true);
                    lockedDesText.text = TableMgr.GetLanguageValue(611);
                    lockedLevelText.text = null;
                }
                else
                {
                    lockedDesText.gameObject.SetActive(false);
                    itemCountText.gameObject.SetActive(false);
                }
            }
            else
            {
                lockedDesText.gameObject.SetActive(false);
                itemCountText.gameObject.SetActive(true);
                // Otherwise the card shows built/allowed, for example 2/3.
                itemCountText.text = self_Data.ExistCount + "/" + self_Data.CanBuildCount;
            }
        }
        else
        {
            // Locked cards show the requirement for the next copy. For 10001, this is the
            // prosperity threshold at ExistCount, or entry 611 once every threshold is used. For
            // the others, it is the level threshold at ExistCount, clamped: level {5,10,20} with
            // ExistCount 1 shows 10.
            itemCountText.gameObject.SetActive(false);
            lockedDesText.gameObject.SetActive(true);
            if (self_Data.BuildingInfor.buildingId == 10001)
            {
                if (self_Data.ExistCount >= self_Data.BuildingInfor.prosperity.Length)
                {
                    lockedDesText.text = TableMgr.GetLanguageValue(611);
                    lockedLevelText.text = null;
                }
                else
                {
                    lockedDesText.text = TableMgr.GetLanguageValue(460);
                    int index = Mathf.Clamp(self_Data.ExistCount, 0, self_Data.BuildingInfor.prosperity.Length - 1);
                    lockedLevelText.text = self_Data.BuildingInfor.prosperity[index].ToString();
                }
            }
            else
            {
                lockedDesText.text = TableMgr.GetLanguageValue(345);
                int index = Mathf.Clamp(self_Data.ExistCount, 0, self_Data.BuildingInfor.level.Length - 1);
                lockedLevelText.text = self_Data.BuildingInfor.level[index].ToString();
            }
        }
        //判断是否是库存物品
        if (self_Data.RepertoryCount > 0)
        {
            notFreeCharge.gameObject.SetActive(false);
            freeChargeText.gameObject.SetActive(true);
            freeChargeText.text = TableMgr.GetLanguageValue(538) + self_Data.RepertoryCount;
        }
        else if (self_Data.IsFreeCharge)
        {
            notFreeCharge.gameObject.SetActive(false);
            freeChargeText.gameObject.SetActive(true);
            freeChargeText.text = TableMgr.GetLanguageValue(453);
        }
        else
        {
            notFreeCharge.gameObject.SetActive(true);
            freeChargeText.gameObject.SetActive(false);
            if (self_Data.BuildingInfor.dic > 0)
            {
                currencyImage.sprite = ComUtil.GetSpriteForProductIcon_AtlasBySpriteName("150017");
                currencyImage.SetNativeSize();
                priceText.text = self_Data.BuildingInfor.dic.ToString();
            }
            else
            {
                currencyImage.sprite = ComUtil.GetSpriteForProductIcon_AtlasBySpriteName("150016");
                if (self_Data.BuildingInfor.buildingId == 60004)
                {
                    int index = Mathf.Clamp(self_Data.RepairCount, 0, self_Data.BuildingInfor.gold.Length - 1);
                    priceText.text = self_Data.BuildingInfor.gold[index].ToString();
                }
                else
                {
                    int index = Mathf.Clamp(self_Data.ExistCount, 0, self_Data.BuildingInfor.gold.Length - 1);
                    priceText.text = self_Data.BuildingInfor.gold[index].ToString();
                }
            }
        }
        // Unlimited buildings use the badge only to mark a card not yet clicked, with no number.
        // Others show how many more copies can be placed, CanBuildCount - ExistCount -
        // RepertoryCount: 5 allowed, 2 built and 1 stocked gives 2.
        if (self_Data.IsUnlock)
        {
            if ((self_Data.BuildingInfor.maxUp == -1 && self_Data.BuildingInfor.buildingId != 10001) || self_Data.BuildingInfor.uiType == 2)
            {
                redPoint.gameObject.SetActive(!self_Data.IsClick);
                redPointText.text = null;
            }
            else if (self_Data.CanBuildCount - self_Data.ExistCount - self_Data.RepertoryCount > 0)
            {
                redPoint.gameObject.SetActive(true);
                redPointText.text = (self_Data.CanBuildCount - self_Data.ExistCount - self_Data.RepertoryCount).ToString();
            }
            else
            {
                redPoint.gameObject.SetActive(false);
            }
        }
        else
        {
            redPoint.gameObject.SetActive(false);
        }
        // buildingContent serves both as the flag for having a hint and as the language key
        // RefreshHintUI shows.
        hintImage.gameObject.SetActive(self_Data.BuildingInfor.buildingContent > 0);
        hintButton.gameObject.SetActive(self_Data.BuildingInfor.buildingContent > 0);
        // The mask and backGround's raycast target both follow IsCanBuild, so a masked card does
        // not receive presses.
        maskImage.gameObject.SetActive(!self_Data.IsCanBuild);
        backGround.GetComponent<Image>().raycastTarget = self_Data.IsCanBuild;
        #endregion
        #region 特殊建筑
        // This runs last, so it overrides the badge, count, price and mask set above. The count
        // reads built/(built+stock), so 1 built and 2 stocked shows 1/3. The card accepts presses
        // only while stock is above zero.
        if (TableMgr.Instance.GetIsSpecialDecorateById(self_Data.BuildingInfor.buildingId))
        {
            redPoint.gameObject.SetActive(false);
            itemCountText.gameObject.SetActive(true);
            lockedDesText.gameObject.SetActive(false);
            //物品数量
            itemCountText.text = self_Data.ExistCount + "/" + (self_Data.ExistCount + self_Data.RepertoryCount);
            //花费
            notFreeCharge.gameObject.SetActive(false);
            freeChargeText.gameObject.SetActive(true);
            freeChargeText.text = TableMgr.GetLanguageValue(538) + self_Data.RepertoryCount;
            //上层遮罩和点击
            if (self_Data.RepertoryCount > 0)
            {
                maskImage.gameObject.SetActive(false);
                backGround.GetComponent<Image>().raycastTarget = !maskImage.gameObject.activeSelf;
            }
            else
            {
                maskImage.gameObject.SetActive(true);
                backGround.GetComponent<Image>().raycastTarget = !maskImage.gameObject.activeSelf;
            }
        }
        #endregion
    }

    /// <summary>
    /// 点击背景
    /// </summary>
    private void OnBackGroundButtonClick()
    {
        // The stock test repeats the raycast rule from RefreshUI, so a press that still reaches an
        // empty special card raises nothing.
        if (TableMgr.Instance.GetIsSpecialDecorateById(self_Data.BuildingInfor.buildingId))
        {//如果为特殊建筑
            if (self_Data.RepertoryCount > 0)
            {//而且库存数大于0
                if (Event_OnProductShopItemClick != null)
                {//执行外部回调
                    Event_OnProductShopItemClick(this);
                }
            }
        }
        else
        {//不为特殊建筑则直接执行外部回调
            if (Event_OnProductShopItemClick != null)
            {
                Event_OnProductShopItemClick(this);
            }
        }
    }

    #region 提示面板

    /// <summary>
    /// 提示面板点击时
    /// </summary>
    public void OnHintPanelClick()
    {
        // The card does not change IsShow here. It flips back only when
        // Event_OnHintPanelStateChanged fires, which happens whenever IsShow is set.
        PanelTheShopModel.UpdateHintState(self_Data, false);
    }

    /// <summary>
    /// 点击按钮
    /// </summary>
    private void OnHintButtonClick()
    {
        // The state update comes before the external callback, so handlers run after the model has
        // been told to show the hint.
        PanelTheShopModel.UpdateHintState(self_Data, true);
        if (Event_OnHintButtonClick != null)
        {
            Event_OnHintButtonClick(self_Data);
        }
    }
    /// <summary>
    /// 更新提示面板状态
    /// </summary>
    /// <param name="isShow"></param>
    public void RefreshHintUI(Boolean isShow)
    {
        // Each direction is two 0.3 s tweens. The outgoing face turns edge-on to ±90° on Y and is
        // hidden. The incoming face is placed at the opposite 90° and turns back to 0, becoming
        // visible when its tween starts. The hint text is filled in at that moment, so it follows
        // the current data.
        if (isShow)
        {
            backGround.transform.DORotate(new Vector3(0, -90, 0), 0.3f, RotateMode.Fast).OnComplete(() =>
            {
                backGround.gameObject.SetActive(false);
                hintPanel.transform.localRotation = Quaternion.Euler(0, 90, 0);
                hintPanel.transform.DORotate(Vector3.zero, 0.3f).OnStart(() =>
                {
                    hintPanel.gameObject.SetActive(true);
                    hintText.text = TableMgr.GetLanguageValue(self_Data.BuildingInfor.buildingContent);
                });
            });
        }
        else
        {
            hintPanel.transform.DORotate(new Vector3(0, 90, 0), 0.3f, RotateMode.Fast).OnComplete(() =>
            {
                hintPanel.gameObject.SetActive(false);
                backGround.transform.localRotation = Quaternion.Euler(0, -90, 0);
                backGround.transform.DORotate(Vector3.zero, 0.3f).OnStart(() =>
                {
                    backGround.gameObject.SetActive(true);
                });
            });
        }

    }
    #endregion

}
