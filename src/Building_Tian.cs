/*
 * Planting field built from a base sprite and a child crop sprite. The crop image follows a
 * TianState and a product id, and shakes when ripe. In host mode, state comes as {product, state}
 * arrays through event 44, alongside tap and outline events. A visitor in friend mode listens only
 * to event 47, which carries the server's plant info. Both paths set buildingState and then call
 * the two-argument AnimatiorChange. The init paths set ids and the base sprite but leave the crop
 * image to those events.
 */
using UnityEngine;

public class Building_Tian : Building_Outline, IEventListener
{
    /// <summary>
    /// Crop sprite: the first child of mChild, set up in both init paths.
    /// </summary>
    private SpriteRenderer panltSprite;

    /// <summary>
    /// Holds whether the outline was showing when event 5 hid it, so event 4 can restore it.
    /// </summary>
    private bool shouldRestoreOutline = false;

    public Building_Tian(BuildingType type) : base(BuildingType.Tian)
    {
    }

    public int EventProority
    {
        get { return 0; }
    }

    protected override void RegisterEvent()
    {
        if (GameData.curPlayerModel == PlayerModel.FirendModel)
        {
            // Friend mode attaches only 47, and UnRegisterEvent detaches that same single id
            // behind the same check.
            BuildingManager.Instance.AttachEventListener(new ushort[]
                                                         {
                                                             47
                                                         }, this);
            return;
        }
        //注册拖动和点击事件监听
        BuildingManager.Instance.AttachEventListener(new ushort[]
                                                     {
                                                         44,
                                                         45,
                                                         5,
                                                         2,
                                                         3,
                                                         4
                                                     }, this);
    }

    protected override void UnRegisterEvent()
    {
        if (GameData.curPlayerModel == PlayerModel.FirendModel)
        {
            if(BuildingManager.Instance)
            {
                BuildingManager.Instance.DetachEventListener(new ushort[]
                                                         {
                                                             47
                                                         }, this);
            }
            return;
        }
        //注销拖动和点击事件监听
        if (BuildingManager.Instance)
        {
            BuildingManager.Instance.DetachEventListener(new ushort[]
                                                         {
                                                             44,
                                                             45,
                                                             5,
                                                             2,
                                                             3,
                                                             4
                                                         }, this);
        }
    }

    public bool HandleEvent(int id, object param1 = null, object param2 = null)
    {
        switch (id)
        {
            case 47:
            {
                int targetId = (int)param1;
                if (targetId == mGridId)
                {
                    // param2 must be a Game_data_plant_info for this grid.
                    RALREREL.Game_data_plant_info _plantInfo = (RALREREL.Game_data_plant_info)param2;
                    HideOutline();
                    // Idle, planting and ripe map to 1, 4 and 5. Any other status keeps the
                    // previous buildingState.
                    switch (_plantInfo.status)
                    {
                        case RALREREL.Farmland_status.FARMLAND_STATUS_IDLE:
                            {
                                buildingState = 1;
                                break;
                            }
                        case RALREREL.Farmland_status.FARMLAND_STATUS_PLANTING:
                            {
                                buildingState = 4;
                                break;
                            }
                        case RALREREL.Farmland_status.FARMLAND_STATUS_RIPE:
                            {
                                buildingState = 5;
                                break;
                            }
                    }
                    AnimatiorChange((TianState)buildingState, (int)_plantInfo.product_id);
                }
                break;
            }
            case 44:
            {
                int targetId = (int)param1;
                if (targetId == mGridId)
                {
                    // param2 is {product, state}.
                    int[] objArray = param2 as int[];
                    // The outline is hidden when a field at 5 goes back to 1, or when a field
                    // becomes 5; other changes keep it.
                    if (buildingState == 5 && objArray[1] == 1)
                    {
                        HideOutline();
                    }
                    if (objArray[1] == 5)
                    {
                        HideOutline();
                    }
                    buildingState = objArray[1];
                    AnimatiorChange((TianState)buildingState, objArray[0]);
                }
                break;
            }
            case 45:
            {
                int targetId = (int)param1;
                if (targetId == mGridId)
                {
					// Event 2 goes out through EntranceSceneCtrl before this field outlines itself
					// and opens its UI.
					EntranceSceneCtrl.Instance.SendEvent(2, null, null);
                    ShowOutline();
                    EventResponse(param1);
                }
                break;
            }
            case 5:
            {
                // Only save the outline state if we're not in dragging mode
                if (!HarvestDrag.IS_DRAGGING && !TintFieldImageButton.StartDragGesture) {
                    // While a drag is in progress, event 5 leaves the flag and the outline
                    // untouched.
                    shouldRestoreOutline = isOutlined;
                    HideOutline();
                }
                break;
            }
            case 2:
            {
                HideOutline();
                // Event 2 also drops any saved outline, so a later event 4 does not bring it back.
                shouldRestoreOutline = false;
                break;
            }
            case 3:
            {
                int targetId = (int)param1;
                if (targetId == mGridId)
                {
                    ShowOutline();
                }
                break;
            }
            case 4:
            {
                // Only restore outline if it was shown before dragging
                if (shouldRestoreOutline && !isOutlined) {
                    shouldRestoreOutline = false;
                    ShowOutline();
                }
                break;
            }
        }
        return false;
    }

    public void AnimatiorChange(TianState state, int name)
    {
        // Building_Shake is added on first use and reused afterwards.
        Building_Shake shake = panltSprite.gameObject.GetComponent<Building_Shake>();
        if (shake == null)
        {
            shake = panltSprite.gameObject.AddComponent<Building_Shake>();
        }
        // Shaking is switched off on every call and back on only for ripe.
        shake.IsShaking = false;
        switch (state)
        {
            case TianState.idle:
                // Idle clears the crop image, leaving only the base field.
                panltSprite.sprite = null;
                break;
            case TianState.seeding:
                // Each stage from seeding to ripe passes the product id with -1 to -4 to
                // MathUtilLite.GetStringAdd, so each stage looks up its own sprite name.
                panltSprite.sprite = ComUtil.GetSpriteForGameFile_AtlasBySpriteName(MathUtilLite.GetStringAdd(name, -1));
                break;
            case TianState.wroking1:
                panltSprite.sprite = ComUtil.GetSpriteForGameFile_AtlasBySpriteName(MathUtilLite.GetStringAdd(name, -2));
                break;
            case TianState.wroking2:
                panltSprite.sprite = ComUtil.GetSpriteForGameFile_AtlasBySpriteName(MathUtilLite.GetStringAdd(name, -3));
                break;
            case TianState.ripe:
                panltSprite.sprite = ComUtil.GetSpriteForGameFile_AtlasBySpriteName(MathUtilLite.GetStringAdd(name, -4));
                shake.IsShaking = true;
                break;
        }
    }

    public override void EventResponse(object obj)
    {
        MapMgr.Instance.MoveCameraToIncludePosition(gameObject);
		// No grid check here; HandleEvent checks the grid before calling.
		UIMgr.Instance.ShowUI("PlantingfieldUI", typeof (PlantingfieldUICtrl), obj);
    }

    public override void SetBuildingLayer(int[] allGridList, int _grid)
    {
        base.SetBuildingLayer(allGridList, _grid);
    }

	public override void InitData(buildinginfo info)
    {
        base.InitData(info);
        panltSprite = mChild.GetChild(0).GetComponent<SpriteRenderer>();
        // The crop sprite sits at -0.001 in z against the base sprite; both init paths set this.
        panltSprite.transform.localPosition = new Vector3(0, 0, -0.001f);
        mSprite = mChild.GetComponent<SpriteRenderer>();

        allowsNumber = 1;
        mSprite.sprite = ComUtil.GetSpriteForGameFile_AtlasBySpriteName(info.modleName);
    }

    public override void InitDataForDB(ExistBuildingInfo _buildingInfo)
    {
        // Calls base.InitData, then restores the saved grid, direction, count and id. The crop
        // stays empty until event 44 or 47 arrives.
        base.InitData(_buildingInfo.mData);
        panltSprite = mChild.GetChild(0).GetComponent<SpriteRenderer>();
        panltSprite.transform.localPosition = new Vector3(0, 0, -0.001f);
        mSprite = mChild.GetComponent<SpriteRenderer>();

        mGridId = _buildingInfo.mGrid;
        mDir = _buildingInfo.mDir;
        allowsNumber = _buildingInfo.mAllowsNumber;
        mOnlyId = _buildingInfo.mOnlyId;
        mSprite.sprite = ComUtil.GetSpriteForGameFile_AtlasBySpriteName(_buildingInfo.mData.modleName);
    }

    public override void InitDataForReconnection(ExistBuildingInfo _buildingInfo)
    {

    }

    public override void SetBuildingColor(Color _color)
    {
        mSprite.color = _color;
        // Both sprites get the same tint, so the crop and the field match.
        panltSprite.color = _color;
    }
}
