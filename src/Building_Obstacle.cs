/*
 * Drives a renewable obstacle through staged sprites, touch outlines and friend help. On the
 * player's own farm it listens for stage updates, renew prompts, mouse events and touch events. On
 * a friend's island it listens only for the advertise events. AnimatiorChange is the one place
 * where state changes. It stores the value in buildingState, resets and maybe enables a
 * Building_Shake, and picks a sprite either from modleName with -1 to -4 or from the table's
 * obstaclesId. It then reshapes the PolygonCollider2D from that sprite's name. ClenaUp instead
 * awards exp, removes the building from farm data and returns it to the pool after two tweens. A
 * help request is sent only for state 6 and only while no other request is pending. On success the
 * callback moves the obstacle to Flowering after 0.8 seconds.
 */
using UnityEngine;
using DG.Tweening;

public class Building_Obstacle : Building_Outline, IEventListener
{
    /// <summary>
    /// Assigned in InitData from the child named "isHelp". InitDataForDB does not assign it, which
    /// is why some uses check it for null.
    /// </summary>
    public GameObject helpTip;

    /// <summary>
    /// Set in both init paths; AnimatiorChange writes its points after every state except ClenaUp.
    /// </summary>
    private PolygonCollider2D polygon;
    /// <summary>
    /// Records whether the outline was on when the last non-bool GetTouch_Out arrived, so that
    /// GetTouch_Down can bring it back.
    /// </summary>
    private bool shouldRestoreOutline;
    /// <summary>
    /// The type argument is ignored; the base always receives BuildingType.Building_Obstacle.
    /// </summary>
    public Building_Obstacle(BuildingType type) : base(BuildingType.Building_Obstacle)
    {
    }

    #region Override
    protected override void RegisterEvent()
    {
        // A friend's island only needs the help flow, so it subscribes to the two advertise events
        // and nothing else.
        if (GameData.curPlayerModel == PlayerModel.FirendModel)
        {
            BuildingManager.Instance.AttachEventListener(new ushort[] { (ushort)EventName.AdvertiseBuilding, (ushort)EventName.ExitAdvertiseBuilding }, this);
        } 
        else
        {
            BuildingManager.Instance.AttachEventListener(new ushort[] { (ushort)EventName.UpdateBuildingStage, (ushort)EventName.ShowRenewBuilding,(ushort)EventName.MouseDown,(ushort)EventName.MouseOut,(ushort) EventName.GetTouch_Over, (ushort) EventName.GetTouch_Out, (ushort)EventName.GetTouch_Down},this);
        }
    }

    protected override void UnRegisterEvent()
    {
        if (GameData.curPlayerModel == PlayerModel.FirendModel)
        {
            if (BuildingManager.Instance)
            {
                BuildingManager.Instance.DetachEventListener(new ushort[] { (ushort)EventName.AdvertiseBuilding, (ushort)EventName.ExitAdvertiseBuilding }, this);
            }
        }
        else
        {
            if (BuildingManager.Instance)
            {
                // The event array must match the one passed to AttachEventListener in
                // RegisterEvent, or some subscriptions would remain.
                BuildingManager.Instance.DetachEventListener(new ushort[] { (ushort)EventName.UpdateBuildingStage, (ushort)EventName.ShowRenewBuilding, (ushort)EventName.MouseDown, (ushort)EventName.MouseOut ,(ushort) EventName.GetTouch_Over, (ushort)EventName.GetTouch_Out,(ushort)EventName.GetTouch_Down}, this);
            }
        }
      
    }

    public bool HandleEvent(int id, object param1 = null, object param2 = null)
    {
        switch ((EventName)id)
        {
            case EventName.ExitAdvertiseBuilding:
                // param1 is the grid id and param2 the new state, which is passed straight to
                // AnimatiorChange.
                if (mGridId == (int) param1)
                {
                    AnimatiorChange(param2);
                }
                break;
            case EventName.AdvertiseBuilding:
                // Set below and cleared in HelpFriendCallBack, so repeated advertise events cannot
                // send a second request while one is pending.
                if (isNetRequesting)
                {
                    return false;
                }
                // Only the obstacle on the advertised grid, and only while its state is 6, asks
                // the server for help.
                if ((int) param1 == mGridId && buildingState == 6)
                {
                    isNetRequesting = true;
                    NetMgr.Client_Request_Help_Friend(APFriendIsLandModel.Instance.CurrentActiveFriendId,
                        PRITANIA.CLIENT_REQUEST_HELP_TYPE.CLIENT_REQUEST_HELP_TYPE_RENEWABLE, mGridId,
                        HelpFriendCallBack);
                }
                break;
            case EventName.MouseDown:
                // No grid check is made, so every obstacle in state 6 shows its tip on any
                // MouseDown; MouseOut hides them the same way.
                if (buildingState == 6)
                {
                    helpTip.gameObject.SetActive(true);
                }
                break;

            case EventName.MouseOut:
                if (buildingState == 6)
                {
                    helpTip.gameObject.SetActive(false);
                }
                break;
            case EventName.UpdateBuildingStage:
                if ((int)param1 == mGridId)
                {
                    // param2 carries the new stage value.
                    AnimatiorChange(param2);
                }       //动画更改
                break;
            case EventName.ShowRenewBuilding:
                if ((int)param1 == mGridId)
                {
                    // Passes the grid id through as the payload for the renew panel.
                    EventResponse(param1);
                }
                break;
            case EventName.GetTouch_Over:
                if (mGridId == (int)param1)
                {
                    ShowOutline();
                }
                break;
            case EventName.GetTouch_Out:
                // A bool payload keeps the earlier shouldRestoreOutline value; any other payload
                // records the current outline state. Either way, every obstacle then hides its
                // outline, because no grid check is made.
                if (param1 is bool)
                {
                }
                else
                {
                    shouldRestoreOutline = isOutlined;
                }

                HideOutline();
                break;
            case EventName.GetTouch_Down:
                // Brings the outline back only if it was on at the last recorded touch-out and is
                // not already shown.
                if (shouldRestoreOutline)
                {
                    if (!isOutlined)
                    {
                        ShowOutline();
                    }
                }
                break;
        }
        return false;
    }

    private void HelpFriendCallBack(int msgID, object data,bool isSucceed)
    {
        // Cleared before checking success, so a failed request can be retried.
        isNetRequesting = false;
        if (isSucceed)
        {
            // The friendship reward comes from the renewable resource row found by
            // mBuildingInfo.biologicalId, and it is shown at this building's position.
            GamePlayerModel.ChangePlayerData(APPlayerDaterEnum.friendshipPoint,
                TableMgr.Instance.GetRenewableResourceInfoDataByGrid(mBuildingInfo.biologicalId).reward_friendship,
                transform.position);
            PlayerDate.Instance.mFriendIsLandModel.ClearHelpedFriendData(mGridId);

            EntranceSceneCtrl.Instance.simplePool.GetGo<Effect_Watering>().InitData(MapBase.GetGridPosById(mGridId));
            SoundMgr.Instance.PlaySound("watering");

                // After a 0.8 second delay the state becomes Flowering and a squash tween runs: Y
                // scales to 0.8, then to 1.2, then Y returns to 1 while X goes to 1.1, after which
                // Y is set to 1 once more. Each step lasts 0.25 seconds.
                Timer.AddDelayFunc(0.8f, () =>
                {
                    AnimatiorChange(ObstacleState.Flowering);           //动画更改
                    mChild.DOScaleY(0.8f, 0.25f).OnComplete(() =>
                    {
                        mChild.DOScaleY(1.2f, 0.25f).OnComplete(() =>
                        {
                            mChild.DOScaleY(1f, 0.25f);
                            mChild.DOScaleX(1.1f, 0.25f).OnComplete(() => { mChild.DOScaleY(1f, 0.25f); });
                        });
                    });
                }, true);
          
            

        }

    }

    public override void EventResponse(object obj)
    {
        // Moves the camera to show this building, highlights it and opens PanelRenewResourcesUI,
        // passing obj (the grid id) to the panel.
        MapMgr.Instance.MoveCameraToIncludePosition(gameObject);
        ShowOutline();
        UIMgr.Instance.ShowUI("PanelRenewResourcesUI", typeof(PanelRenewResourcesUICtrl), obj);
    }

    /// <summary>
    /// 状态改变
    /// </summary>
    /// <param name="obj"></param>
    public override void AnimatiorChange(object obj)
    {
        // Stored first so that event handlers reading buildingState see the new stage.
        buildingState = (int)obj;
        // The shake component is added to the sprite's GameObject on first use and reset to not
        // shaking every call, so only Maturity leaves it shaking.
        Building_Shake shake = mSprite.gameObject.GetComponent<Building_Shake>();
        if (shake == null)
        {
            shake = mSprite.gameObject.AddComponent<Building_Shake>();
        }
        shake.IsShaking = false;

        switch ((ObstacleState)buildingState)
        {
            case ObstacleState.Seeding:
                // Seeding, Growth, Flowering and Maturity build the sprite name from modleName
                // with -1, -2, -3 and -4 respectively.
                mSprite.sprite = ComUtil.GetSpriteForGameFile_AtlasBySpriteName(MathUtilLite.GetStringAdd(mBuildingInfo.modleName, -1));
                break;
            case ObstacleState.Growth:
                mSprite.sprite = ComUtil.GetSpriteForGameFile_AtlasBySpriteName(MathUtilLite.GetStringAdd(mBuildingInfo.modleName, -2));
                break;
            case ObstacleState.Flowering:
                helpTip.SetActive(false);
                mSprite.sprite = ComUtil.GetSpriteForGameFile_AtlasBySpriteName(MathUtilLite.GetStringAdd(mBuildingInfo.modleName, -3));
                break;
            case ObstacleState.Maturity:
                mSprite.sprite = ComUtil.GetSpriteForGameFile_AtlasBySpriteName(MathUtilLite.GetStringAdd(mBuildingInfo.modleName, -4));
                shake.IsShaking = true;
                break;
            case ObstacleState.WaitWater:
                // The help tip is shown only when curPlayerModel's underlying value is 0 and a tip
                // object exists.
                if ((int)GameData.curPlayerModel == 0 && helpTip != null)
                {
                    helpTip.SetActive(true);
                }
                // WaitWater and Obstacle both use the table's obstaclesId, turned into a string,
                // as the sprite name.
                RenewableResources info = TableMgr.Instance.GetRenewableResourceInfoDataByGrid(mBuildingInfo.biologicalId);
                mSprite.sprite = ComUtil.GetSpriteForGameFile_AtlasBySpriteName(info.obstaclesId.ToString());
                break;
            case ObstacleState.Obstacle:
                RenewableResources info1 = TableMgr.Instance.GetRenewableResourceInfoDataByGrid(mBuildingInfo.biologicalId);
                mSprite.sprite = ComUtil.GetSpriteForGameFile_AtlasBySpriteName(info1.obstaclesId.ToString());
                break;
            case ObstacleState.ClenaUp:
                RenewableResources info2 = TableMgr.Instance.GetRenewableResourceInfoDataByGrid(mBuildingInfo.biologicalId);
                int arm_id = info2.obstaclesId;
                // The exp reward comes from the obstacle table row for obstaclesId.
                int exp = TableMgr.Instance.GetObstacleTableInfoByObstaclesId(arm_id).getExp;
                // Clearing the restore flag and the outline keeps a later GetTouch_Down from
                // outlining an object that is on its way back to the pool.
                shouldRestoreOutline = false;
                HideOutline();
                helpTip.SetActive(false);
                GamePlayerModel.ChangePlayerData(APPlayerDaterEnum.exp, exp, transform.position);

                // Removed from the farm data before the tweens finish, while the GameObject is
                // still shown as it fades.
                PlayerDate.Instance.FarmingBuildingMode.RemoveBuildingByGrid(mGridId,mBuildingInfo.buildingId);

                // Punch rotation for 0.5 seconds, then a 0.5 second fade to MathUtilLite.ColorA,
                // and only after both does the building go back to the pool.
                mCacheTransfrom.DOPunchRotation(new Vector3(1, 1, 25), 0.5f, 10, 1).OnComplete(() =>
                {
                    mSprite.DOColor(MathUtilLite.ColorA, 0.5f).OnComplete(() =>
                    {
                        TerrMap.Instance.BuildingBackPool(mBuildingInfo.buildingId, this);
                    });
                });
            
                // Returns early, so the collider update below is skipped for a building that is
                // being pooled.
                return;
        }
        // The collider outline is looked up by the new sprite's name, so every sprite needs a row
        // in the collision body table.
        polygon.points = TableMgr.Instance.GetCollisionBodyTableInfo(mSprite.sprite.name);
    }

    public override void InitData(buildinginfo info)
    {
        base.InitData(info);
        mSprite = mChild.GetComponent<SpriteRenderer>();
        // A new obstacle starts with allowsNumber 1 and the -1 (Seeding) sprite.
        allowsNumber = 1;
        mSprite.sprite = ComUtil.GetSpriteForGameFile_AtlasBySpriteName(MathUtilLite.GetStringAdd(mBuildingInfo.modleName, -1));
        polygon = mChild.GetComponent<PolygonCollider2D>();
        helpTip = mCacheTransfrom.Find("isHelp").gameObject;
    }

    public override void InitDataForDB(ExistBuildingInfo _buildingInfo)
    {
        base.InitData(_buildingInfo.mData);

        mSprite = mChild.GetComponent<SpriteRenderer>();
        polygon = mChild.GetComponent<PolygonCollider2D>();
        mGridId = _buildingInfo.mGrid;
        mDir = _buildingInfo.mDir;
        mOnlyId = _buildingInfo.mOnlyId;
        allowsNumber = _buildingInfo.mAllowsNumber;

        // A friend's island maps the stored state to a display state: 1 becomes 3, 5 stays 5, and
        // any other value has 2 added, so a stored 2 becomes 4.
        if (GameData.curPlayerModel == PlayerModel.FirendModel)
        {
            //显示代替
            if (_buildingInfo.mState == 1)
            {
                buildingState = 3;
            }
            else if (_buildingInfo.mState == 5)
            {
                buildingState = 5;
            }
            else
            {
                buildingState = _buildingInfo.mState + 2;   //转成charState
            }
            AnimatiorChange(buildingState);
        }
        else
        {
            allowsNumber = _buildingInfo.mAllowsNumber;
        }

        // The tip starts hidden, even after a friend-mode AnimatiorChange above.
        if (helpTip != null)
        {
            helpTip.SetActive(false);
        }
    }

    public override void InitDataForReconnection(ExistBuildingInfo _buildingInfo)
    {
    }

    public override void SetBuildingColor(Color _color)
    {
        mSprite.color = _color;
    }
    #endregion
    #region Intreface
    public int EventProority
    {
        // Always returns priority 0.
        get { return 0; } //事件优先级
    }
    #endregion
}
