/*
 * Holds the shop state of one building: its table info, built count, stock count, unlock flag and
 * hint-panel flag. It notifies views when these change. Setting ExistCount, RepertoryCount,
 * IsUnlock or IsShow stores the value and then invokes the matching Action, which is how PieceItem
 * and ProductShopItem keep their rows current. The remaining properties are computed on every
 * read. CanBuildCount compares player prosperity or level with threshold arrays, IsFreeCharge uses
 * the gold price array, and IsCanBuild combines the unlock flag with CanBuildCount. RepairCount
 * and IsClick come from PlayerProfile. Setting BuildingInfor raises no event.
 */
using System;
using UnityEngine;

public class ProductShopData
{
    public Action Event_OnExistCountChanged;

    public Action Event_OnRepertoryCountChanged;

    public Action Event_OnIsUnlockChanged;

    /// <summary>
    /// Receives the new value of IsShow. ProductShopItem uses it to decide which way to flip.
    /// </summary>
    public Action<Boolean> Event_OnHintPanelStateChanged;

    private buildinginfo buildingInfor;//建筑信息

    private int existCount;//存在数

    private int repertoryCount;//库存数

    private Boolean isUnlock;//解锁

    private Boolean isShow;//显示提示面板

    public ProductShopData()
    {

    }

    #region 数据

    public buildinginfo BuildingInfor
    {
        get
        {
            return buildingInfor;
        }
        set
        {
            buildingInfor = value;
        }
    }

    /// <summary>
    /// 是否能免费购买
    /// </summary>
    public Boolean IsFreeCharge
    {
        get
        {
            // Building 60004 indexes its gold array by repair count, and the others index it by
            // built count. Both indexes are clamped to the last entry, so gold {0,100,200} with
            // ExistCount 5 reads 200 and is not free. With no gold entries, a positive dic makes
            // the building paid; otherwise it counts as free.
            if (buildingInfor.buildingId == 60004)
            {
                int index = Mathf.Clamp(RepairCount, 0, buildingInfor.gold.Length - 1);
                return buildingInfor.gold[index] == 0;
            }
            else if (BuildingInfor.gold.Length > 0)
            {
                int index = Mathf.Clamp(ExistCount, 0, buildingInfor.gold.Length - 1);
                return buildingInfor.gold[index] == 0;
            }
            else if (BuildingInfor.dic > 0)
            {
                return false;
            }
            return true;
        }
    }
    /// <summary>
    /// 可建数量
    /// </summary>
    public int CanBuildCount
    {
        get
        {
            // For building 10001, the result is the index of the first prosperity threshold the
            // player has not reached. With thresholds {100,300,600}, a prosperity of 350 returns
            // 2, and 600 or more returns 3.
            if (buildingInfor.buildingId == 10001)
            {
                for (int i = 0; i < buildingInfor.prosperity.Length; i++)
                {
                    if (GamePlayerModel.UserData.Prosperity < buildingInfor.prosperity[i])
                    {
                        return i;
                    }
                }
                return buildingInfor.prosperity.Length;
            }
            if (buildingInfor.uiType == 2 || buildingInfor.maxUp == -1)
            {
                // Here the limit is one more than built plus stocked. For example, 3 built and 1
                // stocked give 5, so the built count stays below the limit as long as stock is not
                // negative.
                return existCount + repertoryCount + 1;
            }
            else
            {
                // Same scan over level thresholds: with {5,10,20}, a player at level 12 may have
                // 2.
                for (int i = 0; i < buildingInfor.level.Length; i++)
                {
                    if (GamePlayerModel.UserData.Level < buildingInfor.level[i])
                    {
                        return i;
                    }
                }
                return buildingInfor.level.Length;
            }
        }
    }
    /// <summary>
    /// 修复次数
    /// </summary>
    public int RepairCount
    {
        get
        {
            // Read from the profile on every access and not cached, so IsFreeCharge and the price
            // shown follow the stored value.
            return PlayerProfile.LoadRepairBuildingCount(buildingInfor.buildingId);
        }
    }
    /// <summary>
    /// 是否能建造
    /// </summary>
    public Boolean IsCanBuild
    {
        get
        {
            if (IsUnlock)
            {
                // Locked buildings return false. Unlocked buildings with maxUp -1 (other than
                // 10001), or with uiType 2, are buildable with no count check. All others are
                // buildable only while existCount is below CanBuildCount.
                if ((buildingInfor.maxUp == -1 && buildingInfor.buildingId != 10001) || buildingInfor.uiType == 2)
                {
                    return true;
                }
                else if (existCount < CanBuildCount)
                {
                    return true;
                }
            }
            return false;
        }

    }
    /// <summary>
    /// 存在数
    /// </summary>
    public int ExistCount
    {
        get
        {
            return existCount;
        }
        set
        {
            // The value is stored before the event fires, so handlers see the new count. Assigning
            // the same value again still fires the event.
            existCount = value;
            if (Event_OnExistCountChanged != null)
                Event_OnExistCountChanged();
        }
    }
    /// <summary>
    /// 库存数
    /// </summary>
    public int RepertoryCount
    {
        get
        {
            return repertoryCount;
        }
        set
        {
            repertoryCount = value;
            if (Event_OnRepertoryCountChanged != null)
                Event_OnRepertoryCountChanged();
        }
    }
    /// <summary>
    /// 是否解锁
    /// </summary>
    public Boolean IsUnlock
    {
        get
        {
            return isUnlock;
        }
        set
        {
            isUnlock = value;
            if (Event_OnIsUnlockChanged != null)
                Event_OnIsUnlockChanged();
        }
    }
    /// <summary>
    /// 是否点击过
    /// </summary>
    public Boolean IsClick
    {
        get
        {
            return PlayerProfile.LoadDecorateBuildingIsClickValue(buildingInfor.buildingId);
        }
    }
    /// <summary>
    /// 是否显示提示面板
    /// </summary>
    public Boolean IsShow
    {
        get
        {
            return isShow;
        }
        set
        {
            isShow = value;
            if (Event_OnHintPanelStateChanged != null)
                Event_OnHintPanelStateChanged(isShow);
        }
    }
    #endregion
}
