/*
 * Runs the oil well panel: OnShow keeps the well's grid id, and every button handler reads that
 * well's drills from OilWellDataModel through CurrentWell. Collect, upgrade, skip and add-drill
 * each check the player's gold or diamonds first and send a NetMgr request. Gold, diamonds and
 * drill data change only inside the success callback. Each callback then calls Refresh, which
 * rewrites the drill list and sends the building its new state.
 */
using UnityEngine;
using UnityEngine.UI;
using RALREREL;

/// <summary>
/// 油井界面 (prefab "PanelOilUICtrl", opened by Building_Oil with the well's grid). It joins the
/// drills of OilWellDataModel to the NetMgr helpers: collect the oil of the drills that are done
/// (281), upgrade a drill with gold (311), finish the running drills with diamonds (285) and add a
/// drill with gold (283). Each change is made on the drill data once the server has taken it.
/// </summary>
public class OilWellUICtrl : UGUIUIBase
{
    public Button collectButton;
    public Button upgradeButton;
    public Button skipButton;
    public Button addDrillButton;
    public Button closeButton;
    public Text drillText;

    /// <summary>
    /// Grid id of the open well, set in OnShow; every lookup and request uses it, so OnShow must
    /// run before any button is used.
    /// </summary>
    private int mGridID;

    protected override void OnCreate()
    {
        collectButton.onClick.AddListener(OnCollectButtonClick);
        upgradeButton.onClick.AddListener(OnUpgradeButtonClick);
        skipButton.onClick.AddListener(OnSkipButtonClick);
        addDrillButton.onClick.AddListener(OnAddDrillButtonClick);
        closeButton.onClick.AddListener(OnCloseButtonClick);
    }

    protected override void OnShow(object param1)
    {
        mGridID = (int)param1;
        Refresh();
    }

    /// <summary>
    /// Looked up again on every access, so callbacks that arrive later still see the model's
    /// current well.
    /// </summary>
    OilWellData CurrentWell
    {
        get { return OilWellDataModel.GetOilWellDataByGridID(mGridID); }
    }

    /// <summary>Seconds a drill of that level runs: each level above 1 takes 10% off.</summary>
    int DrillTime(OilWellDrillData drill)
    {
        // The float result is cut down to whole seconds; for example, eatTime 600 at level 3 gives
        // 600 * (1 - 0.2) = 480.
        return (int)(CurrentWell.OilWellDrillInfo.eatTime * (1.0f - (drill.DrillLevel - 1) * 0.1f));
    }

    /// <summary>Sets the drill running again from now.</summary>
    void RestartDrill(OilWellDrillData drill)
    {
        if (drill.ProductDelayTimer != null)
        {
            // The old countdown is detached first, so only the new timer ends this drill.
            TimeDelay.DetachTimeDelay(drill.ProductDelayTimer);
        }
        // The end time is absolute: server time now plus the level-scaled run time.
        drill.DrillProductOverTime = DrillTime(drill) + GameData.mServerTimestamp;
        drill.CurrentDrillStatus = Drill_status.DRILL_STATUS_RUNNING;
        OilWellDataModel.OilWellCountDown(mGridID, drill);
    }

    void OnCollectButtonClick()
    {
        // One request goes out for each drill in the reap state; each reply restarts only its own
        // drill.
        foreach (OilWellDrillData drill in CurrentWell.DrillDict.Values)
        {
            if (drill.CurrentDrillStatus != Drill_status.DRILL_STATUS_REAP)
            {
                continue;
            }
            // Each callback keeps its own drill in this local.
            OilWellDrillData reaped = drill;
            NetMgr.Client_Request_ReapOilProduct(mGridID, drill.DrillPosIndex, delegate (int msgID, object obj, bool isSucceed)
            {
                if (isSucceed)
                {
                    SoundMgr.Instance.PlayOneShot("UI_tap");
                    WarehouseModel.AddItemWithFlyAnimation(CurrentWell.OilWellDrillInfo.productId, 1, collectButton.transform.position);
                    RestartDrill(reaped);
                    Refresh();
                }
            });
        }
    }

    /// <summary>Upgrades the first drill below the top level, for that level's gold.</summary>
    void OnUpgradeButtonClick()
    {
        int[] levelGold = CurrentWell.OilWellDrillInfo.dirllLevelGold;
        foreach (OilWellDrillData drill in CurrentWell.DrillDict.Values)
        {
            // Drills past the last priced level are skipped; for example, with three prices a
            // level 3 drill costs levelGold[2] and a level 4 drill is passed over.
            if (drill.DrillLevel > levelGold.Length)
            {
                continue;
            }
            int gold = levelGold[drill.DrillLevel - 1];
            if (GamePlayerModel.UserData.Gold < gold)
            {
                // The code sends event 80 with 0 and the needed gold here, and with 1 and the
                // needed diamonds when skipping.
                UIEventManger.Instance.SendEvent(80, new infoStruct(null, 0, transform, gold), null);
                return;
            }
            OilWellDrillData upgraded = drill;
            NetMgr.Client_Request_UpgradeDrill(mGridID, drill.DrillPosIndex, delegate (int msgID, object obj, bool isSucceed)
            {
                if (isSucceed)
                {
                    GamePlayerModel.ChangePlayerData(APPlayerDaterEnum.gold, -gold, upgradeButton.transform.position);
                    upgraded.DrillLevel++;
                    Refresh();
                }
            });
            // Only one drill is upgraded per tap.
            return;
        }
    }

    /// <summary>Finishes the running drills at once for the diamonds their remaining time costs.</summary>
    void OnSkipButtonClick()
    {
        foreach (OilWellDrillData drill in CurrentWell.DrillDict.Values)
        {
            if (drill.CurrentDrillStatus != Drill_status.DRILL_STATUS_RUNNING)
            {
                continue;
            }
            // The cost comes from the drill's seconds left against server time.
            int diamond = ComUtil.GetSkipDiamondByTime((int)(drill.DrillProductOverTime - GameData.mServerTimestamp));
            if (GamePlayerModel.UserData.Diamond < diamond)
            {
                UIEventManger.Instance.SendEvent(80, new infoStruct(null, 1, transform, diamond), null);
                // Returns at the first drill the player cannot afford; requests already sent for
                // earlier drills still go through.
                return;
            }
            OilWellDrillData skipped = drill;
            NetMgr.Client_Request_SkipOilByDiamond(mGridID, drill.DrillPosIndex, delegate (int msgID, object obj, bool isSucceed)
            {
                if (isSucceed)
                {
                    GamePlayerModel.ChangePlayerData(APPlayerDaterEnum.diamond, -diamond, skipButton.transform.position);
                    if (skipped.ProductDelayTimer != null)
                    {
                        TimeDelay.DetachTimeDelay(skipped.ProductDelayTimer);
                    }
                    // The countdown is detached above, and the drill is ended here the same way an
                    // expired timer would end it.
                    OilWellDataModel.ProductOver(new int[] { mGridID, skipped.DrillPosIndex });
                    Refresh();
                }
            });
        }
    }

    /// <summary>Adds one more drill for the gold of the next place.</summary>
    void OnAddDrillButtonClick()
    {
        int[] expandGold = CurrentWell.OilWellDrillInfo.expandGold;
        int count = CurrentWell.DrillDict.Count;
        if (count > expandGold.Length)
        {
            return;
        }
        // The price follows the current drill count; for example, with 2 drills the player pays
        // expandGold[1].
        int gold = expandGold[count - 1];
        if (GamePlayerModel.UserData.Gold < gold)
        {
            UIEventManger.Instance.SendEvent(80, new infoStruct(null, 0, transform, gold), null);
            return;
        }
        NetMgr.Client_Request_ExtendDrill(mGridID, false, delegate (int msgID, object obj, bool isSucceed)
        {
            if (isSucceed)
            {
                GamePlayerModel.ChangePlayerData(APPlayerDaterEnum.gold, -gold, addDrillButton.transform.position);
                // The new drill takes the old count as both its key and its place.
                CurrentWell.DrillDict.Add(count, OilWellDrillData.CreateNewDrill(count, CurrentWell.OilWellDrillInfo.eatTime, mGridID));
                Refresh();
            }
        });
    }

    void OnCloseButtonClick()
    {
        SoundMgr.Instance.PlayOneShot("UI_close");
        UIMgr.Instance.HideUI(UIName);
    }

    /// <summary>One line a drill: level, then the seconds left or "ready".</summary>
    void Refresh()
    {
        string text = string.Empty;
        foreach (OilWellDrillData drill in CurrentWell.DrillDict.Values)
        {
            text += "Lv" + drill.DrillLevel + " " + (drill.CurrentDrillStatus == Drill_status.DRILL_STATUS_REAP ? "ready" : (drill.DrillProductOverTime - GameData.mServerTimestamp) + "s") + "\n";
        }
        drillText.text = text;
        // Sends the grid id and OilWellHelper's state so the building's look follows its drills.
        BuildingManager.Instance.SendEvent((int)WorldExpoModel.WorldExpoEventId.Event_Lottery_collectOil, mGridID, OilWellHelper.GetOilState(mGridID));
    }
}
