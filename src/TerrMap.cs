/*
 * Runs building placement and editing on the farm's tile grid. It builds the grid's TerrainInfo
 * entries and creates saved buildings, reusing pooled instances where it can. It then reacts to UI
 * events to place shop items, lift, drag, rotate, confirm, cancel or recycle a building. The
 * building being edited lives in operatingBuilding and is parented to selectItem while it moves.
 * Each move or rotation goes through CheckIsCanPlace, which recomputes the covered cells, colours
 * the tip cells and sets GameData.isPlace_Building_Status. A confirm or cancel event then commits
 * the move (locally or through a server callback) or restores originalGrid and dir, and finally
 * clears operatingBuilding.
 */
using GameEvent;
using System;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using System.Collections;
using RALREREL;

public class TerrMap : MapBase, IEventListener
{
    /// <summary>
    /// Set in Awake and read through Instance; returnConstructState dereferences it, so calling
    /// that before Awake throws a NullReferenceException.
    /// </summary>
    private static TerrMap instance;

    /// <summary>
    /// Small upward lift added to a grid's position when a building or the selector rests on it;
    /// EditorMoveBuilding starts the flags this much lower and tweens both up by it, which produces
    /// the lift motion.
    /// </summary>
    private readonly Vector3 offsetPos = new Vector3(0, 0.2f, 0);

    /// <summary>
    /// The edited building is parented to this transform at local zero, so moving the selector
    /// moves the building; when nothing is being edited it is parked at selectV3.
    /// </summary>
    public Transform selectItem;

    /// <summary>
    /// Box collider on the selector. SetTipSprite gives it an offset and size from
    /// checkOffsets/checkSizes by footprint, and SetTipDirection mirrors its x scale with the
    /// building's direction.
    /// </summary>
    private BoxCollider2D rayCheckTrans;
    private Transform tipFlage;
    private Transform showTrans;
    private Transform selectTipTrans;
    /// <summary>
    /// Carries a building across steps. In the confirm branch it keeps the placed building after
    /// operatingBuilding is cleared. In EditBulidingMove it holds the newly tapped building, which
    /// MoveBuildingToServerTotal then makes the operating one.
    /// </summary>
    private BuildingBase tmpBuilding;

    /// <summary>
    /// Read in pairs with checkSizes at the same index, chosen by footprint in SetTipSprite: index
    /// 0 for 1 cell, 1 for 2, 2 for 4, 3 for 6, 4 for 9 and 5 for 16.
    /// </summary>
    private Vector2[] checkOffsets = new Vector2[]
    {
        new Vector2(0.0f,-0.2f),
        new Vector2(-0.35f, 0.15f),
        new Vector2(0, 0.32f),
        new Vector2(-0.3f, 0.45f),
        new Vector2(0, 0.54f),
        new Vector2(0, 1.0f)
    };

    /// <summary>
    /// Same indexing as checkOffsets; the box grows with the footprint, from 1.36 by 0.7 for one
    /// cell up to 4.5 by 2.5 for sixteen.
    /// </summary>
    private Vector2[] checkSizes = new Vector2[]
    {
        new Vector2(1.36f, 0.7f),
        new Vector2(1.9f, 1.0f),
        new Vector2(2.5f,1.30f),
        new Vector2(2.7f, 1.5f),
        new Vector2(3.6f, 2.1f),
        new Vector2(4.5f, 2.5f)
    };

    /// <summary>
    /// All 16 child renderers of tipSprite and showSprite, in child order. The smaller arrays below
    /// are filled in Awake with references to these same renderers, so enabling or recolouring
    /// through any array changes the shared renderer.
    /// </summary>
    private SpriteRenderer[] selectTipList_4X4 = new SpriteRenderer[16];
    private SpriteRenderer[] showTipList_4X4 = new SpriteRenderer[16];

    /// <summary>
    /// Filled in Awake with the 4x4 children whose index i is below 12 and for which (i+1)%4 is not
    /// zero, that is children 0,1,2,4,5,6,8,9,10: the top-left 3 by 3 block.
    /// </summary>
    private SpriteRenderer[] selectTipList = new SpriteRenderer[9];
    private SpriteRenderer[] showTipList = new SpriteRenderer[9];

    /// <summary>
    /// Entries 0 and 3 of the 3x3 set, which are 4x4 children 0 and 4.
    /// </summary>
    private SpriteRenderer[] selectTipList_Two = new SpriteRenderer[2];
    private SpriteRenderer[] showTipList_Two = new SpriteRenderer[2];

    /// <summary>
    /// Entries 0, 1, 3 and 4 of the 3x3 set, which are 4x4 children 0, 1, 4 and 5.
    /// </summary>
    private SpriteRenderer[] selectTipList_Four = new SpriteRenderer[4];
    private SpriteRenderer[] showTipList_Four = new SpriteRenderer[4];

    /// <summary>
    /// 3x3 entries whose running index plus one is not a multiple of three, so children
    /// 0,1,4,5,8,9: three rows of two cells, used for 6-cell footprints.
    /// </summary>
    private SpriteRenderer[] selectTipList_Thrre = new SpriteRenderer[6];
    private SpriteRenderer[] showTipList_Thrre = new SpriteRenderer[6];

    /// <summary>
    /// Four flag transforms found under tipFlage/1 to tipFlage/4. They are placed from
    /// ComUtil.GetFlagArray each time the footprint or direction changes, so that array must hold
    /// at least four points.
    /// </summary>
    private Transform[] tipFalgArroy = new Transform[4];

    /// <summary>
    /// Grid the edited building started from. Cancel and invalid placements restore it, and it is
    /// sent with dir to the server as the move's source; MoveBuildingToServerTotal resets it to the
    /// newly selected building's grid.
    /// </summary>
    public int originalGrid = -1;
    /// <summary>
    /// Direction (1 or -1) of the edited building when editing began, used to undo a rotation on
    /// cancel and to decide whether a rotation alone needs a server move.
    /// </summary>
    private int dir = 1;

    /// <summary>
    /// Inactive BuildingBase instances keyed by building id. GetBuildingBaseInstance takes from the
    /// end of each list and the recycle methods append.
    /// </summary>
    private Dictionary<int, List<BuildingBase>> buildingPool = new Dictionary<int, List<BuildingBase>>();
    /// <summary>
    /// Own buildings keyed by their anchor grid id. allFriendBuildings holds the same for a
    /// friend's map, chosen by GameData.curPlayerModel.
    /// </summary>
    private Dictionary<int, BuildingBase> allBuildings = new Dictionary<int, BuildingBase>();
    private Dictionary<int, BuildingBase> allFriendBuildings = new Dictionary<int, BuildingBase>();
    public List<TmpPool> friendObjectList = new List<TmpPool>();

    /// <summary>
    /// Last grid checked by CheckIsCanPlace, paired with temDir. Edits reset it to -1 and temDir to
    /// 0 when they end, so the next check always runs: 0 never matches the 1 or -1 set by rotation.
    /// </summary>
    private int upId = -1;
   
    private int temDir = 1;

    private const string redSprite = "BuildingEdit_cant_block_icon";

    private const string greedSprite = "BuildingEdit_can_block_icon";

    /// <summary>
    /// Grid ids covered by the operating building at its current grid and direction.
    /// CheckIsCanPlace and the edit entry points recompute it, and it is the list whose occupancy
    /// is set or cleared.
    /// </summary>
    private int[] buildingHaveList;

    private GameObject seaPlane;

    /// <summary>
    /// White, the resting tint every edit restores on the building when the colour pulse stops.
    /// </summary>
    private Color colorEnd = Color.white;

    private BuildingBase operatingBuilding;

    private Vector3[] flagArray;

    /// <summary>
    /// Scratch value: a world point from an event's param1, converted to this transform's local
    /// space with z zeroed before GetGridIdByPos.
    /// </summary>
    private Vector3 v3child;

    /// <summary>
    /// While set, Update pulses the operating building's colour between white and
    /// MathUtilLite.BuildingRedColor.
    /// </summary>
    bool isColorRun = false;

    private bool isWhite = true;

    private Color newColor;

    /// <summary>
    /// Parking spot away from the map for the selector and flags while no building is being edited.
    /// </summary>
    private readonly Vector3 selectV3 = new Vector3(-5.0f, -5.0f, -5.0f);

    /// <summary>
    /// Period passed to Mathf.PingPong in Update, so the pulse factor runs 0 to 1 and back over 2
    /// seconds.
    /// </summary>
    private const float duration = 1.0f;

    /// <summary>
    /// Countdown that must reach zero before EditBulidingMove or EditorOperationMove is accepted.
    /// It is set to 0.1 when editing starts and 0.5 after switching buildings, and only falls in
    /// Update while isEditor_Move_Start is true.
    /// </summary>
    private float editor_Move_Time = 0.5f;

    /// <summary>
    /// Switched on by a timer 0.5 s after EditorMoveBuilding; it gates EditObjectRotate and the
    /// editor_Move_Time countdown, and edit-ending branches clear it.
    /// </summary>
    private bool isEditor_Move_Start = false;

    public static TerrMap Instance
    {
        get { return instance; }
    }

    public bool IsEditor_Move_Start
    {
        get { return isEditor_Move_Start; }
    }
    static public int returnConstructState(int gridID)
    {
        // Looks only at the player's own buildings: returns the buildingState of the building
        // anchored at gridID, or -1 when none is anchored there; friend buildings are not
        // consulted.
        if (Instance.allBuildings.ContainsKey(gridID))
        {
            return Instance.allBuildings[gridID].buildingState;
        }
        return -1;
    }

    public BuildingBase GetOperatingBuilding()
    {
        return operatingBuilding;
    }

    private void BildingEdiotr_UpAnimatiorCall()
    {
        
         // Only roads and fences react: lifting sets their animation to 2, while the Down
         // counterpart sets 1 when they are set down. Both require operatingBuilding to be
         // non-null.
         switch (operatingBuilding.mCurBuildingType)
         {
             case BuildingType.Building_Road:
             case BuildingType.Building_Fence:
                 operatingBuilding.AnimatiorChange(2);
                 break;
         }
        
    }

    private void BildingEdiotr_DownAnimatiorCall()
    {
        switch (operatingBuilding.mCurBuildingType)
        {
            case BuildingType.Building_Road:
            case BuildingType.Building_Fence:
                operatingBuilding.AnimatiorChange(1);
                break;
        }
    }

    private void SelfSetBuildingNoHave(int[] _list)
    {
        // Clears the occupancy flag on each listed grid, so a lifted building's own cells do not
        // count as taken while it is checked; every id must exist in gridItemInfo or the indexer
        // throws KeyNotFoundException.
        for (int i = 0; i < _list.Length; i++)
        {
            GameData.gridItemInfo[_list[i]].SetBuidingAttribute(false);
        }
    }
    private void SelfSetBuildingIsHave(int[] _list)
    {
        for (int i = 0; i < _list.Length; i++)
        {
            GameData.gridItemInfo[_list[i]].SetBuidingAttribute(true);
        }
    }
    private void SetTipDirection()
    {
        // Mirrors the tip, collider and show layers by mDir, except for uiType 0 and 5, which stay
        // unmirrored; CreatBuilding applies the same exception to the building's own scale.
        if (operatingBuilding.mBuildingInfo.uiType != 5 && operatingBuilding.mBuildingInfo.uiType != 0)
        {
            selectTipTrans.localScale = new Vector3(operatingBuilding.mDir, 1.0f, 1.0f);
            rayCheckTrans.transform.localScale = new Vector3(operatingBuilding.mDir, 1.0f, 1.0f);
            showTrans.localScale = new Vector3(operatingBuilding.mDir, 1.0f, 1.0f);
        }
    }
    private void SetTipInfo()
    {
        // Direction is applied before the sprite set so the collider box picked by SetTipSprite is
        // already mirrored correctly.
        SetTipDirection();
        SetTipSprite();
    }

    private void SetTipSprite()
    {
        // For footprints other than 1 and 16, all 16 renderers are switched off first so only the
        // subset enabled below shows; sizes 1 and 16 set all 16 themselves. A needGrid without a
        // case, such as 3, leaves every tip hidden and the collider unchanged.
        if (operatingBuilding.mBuildingInfo.needGrid != 16 && operatingBuilding.mBuildingInfo.needGrid != 1)
        {
            for (int i = 0; i < selectTipList_4X4.Length; i++)
            {
                selectTipList_4X4[i].enabled = false;
                showTipList_4X4[i].enabled = false;
            }
        }
        switch (operatingBuilding.mBuildingInfo.needGrid)
        {
            // Example for needGrid 4: everything is hidden, then children 0, 1, 4 and 5 are
            // enabled, and the collider takes offset (0, 0.32) and size (2.5, 1.3) from index 2.
            case 6:
                rayCheckTrans.offset = checkOffsets[3];
                rayCheckTrans.size = checkSizes[3];
                for (int i = 0; i < selectTipList_Thrre.Length; i++)
                {
                    selectTipList_Thrre[i].enabled = true;
                    showTipList_Thrre[i].enabled = true;
                }
                break;
            case 4:
                rayCheckTrans.offset = checkOffsets[2];
                rayCheckTrans.size = checkSizes[2];
                for (int i = 0; i < selectTipList_Four.Length; i++)
                {
                    selectTipList_Four[i].enabled = true;
                    showTipList_Four[i].enabled = true;
                }
                break;
            case 1:
            case 16:
                if (operatingBuilding.mBuildingInfo.needGrid == 1)
                {
                    rayCheckTrans.offset = checkOffsets[0];
                    rayCheckTrans.size = checkSizes[0];
                }
                else
                {
                    rayCheckTrans.offset = checkOffsets[5];
                    rayCheckTrans.size = checkSizes[5];
                }
                // Enables the first needGrid children: for a single cell only child 0 shows, for
                // sixteen cells all of them.
                for (int i = 0; i < selectTipList_4X4.Length; i++)
                {
                    if (i >= operatingBuilding.mBuildingInfo.needGrid)
                    {
                        selectTipList_4X4[i].enabled = false;
                        showTipList_4X4[i].enabled = false;
                    }
                    else
                    {
                        selectTipList_4X4[i].enabled = true;
                        showTipList_4X4[i].enabled = true;
                    }
                }
               

                break;
            case 2:
               rayCheckTrans.offset = checkOffsets[1];
               rayCheckTrans.size = checkSizes[1];
                for (int i = 0; i < selectTipList_Two.Length; i++)
                {
                    selectTipList_Two[i].enabled = true;
                    showTipList_Two[i].enabled = true;
                }
                break;
            case 9:
                rayCheckTrans.offset = checkOffsets[4];
                rayCheckTrans.size = checkSizes[4];
                for (int i = 0; i < selectTipList.Length; i++)
                {
                    selectTipList[i].enabled = true;
                    showTipList[i].enabled = true;
                }
                break;
        }
    }

    private void SetTipInfoColor(int _ids,bool isRed)
    {
        // _ids is a position in buildingHaveList order. When the building is mirrored (mDir -1), a
        // fixed table remaps it to another tip renderer before the red or green sprite is set;
        // indices missing from a table keep their value. Sizes 1 and 2 are never remapped.
        switch (operatingBuilding.mBuildingInfo.needGrid)
        {
            case 4:
                // 2 by 2 footprint: 1 and 2 swap, while 0 and 3 stay, which transposes the 2 by 2
                // block.
                if (operatingBuilding.mDir == -1)
                {
                    switch (_ids)
                    {
                        case 1:
                            _ids = 2;
                            break;
                        case 2:
                            _ids = 1;
                            break;
                    }
                }       
                if(isRed)
                {
                    selectTipList_Four[_ids].sprite = ComUtil.GetSpriteForGUI_AtlasBySpriteName(redSprite);
                }
                else
                {
                    selectTipList_Four[_ids].sprite= ComUtil.GetSpriteForGUI_AtlasBySpriteName(greedSprite);
                }
                break;
            case 6:
                // Six-cell footprint: 1 becomes 2, 3 becomes 1, 2 becomes 4 and 4 becomes 3, while
                // 0 and 5 keep their index.
                if (operatingBuilding.mDir == -1)
                {
                    switch (_ids)
                    {
                        case 1:
                            _ids = 2;
                            break;
                        case 3:
                            _ids = 1;
                            break;
                        case 2:
                            _ids = 4;
                            break;
                        case 4:
                            _ids = 3;
                            break;
                    }
                }
                if (isRed)
                {
                    selectTipList_Thrre[_ids].sprite = ComUtil.GetSpriteForGUI_AtlasBySpriteName(redSprite);
                }
                else
                {
                    selectTipList_Thrre[_ids].sprite = ComUtil.GetSpriteForGUI_AtlasBySpriteName(greedSprite);
                }
                break;
            case 2:
                if (isRed)
                {
                    selectTipList_Two[_ids].sprite = ComUtil.GetSpriteForGUI_AtlasBySpriteName(redSprite);
                }
                else
                {
                    selectTipList_Two[_ids].sprite = ComUtil.GetSpriteForGUI_AtlasBySpriteName(greedSprite);
                }
                break;
            case 16:
                // The table transposes a 4 by 4 index: i = row*4+col becomes col*4+row. For
                // example 6 (row 1, col 2) becomes 9, and the diagonal cells 0, 5, 10 and 15 stay
                // put.
                if (operatingBuilding.mDir == -1)
                {
                    switch (_ids)
                    {
                        case 1:
                            _ids = 4;
                            break;
                        case 2:
                            _ids = 8;
                            break;
                        case 3:
                            _ids = 12;
                            break;
                        case 4:
                            _ids = 1;
                            break;
                        case 5:
                            _ids = 5;
                            break;
                        case 6:
                            _ids = 9;
                            break;
                        case 7:
                            _ids = 13;
                            break;
                        case 8:
                            _ids = 2;
                            break;
                        case 9:
                            _ids = 6;
                            break;
                        case 10:
                            _ids = 10;
                            break;
                        case 11:
                            _ids = 14;
                            break;
                        case 12:
                            _ids = 3;
                            break;
                        case 13:
                            _ids = 7;
                            break;
                        case 14:
                            _ids = 11;
                            break;
                    }
                }
                if (isRed)
                {
                    selectTipList_4X4[_ids].sprite = ComUtil.GetSpriteForGUI_AtlasBySpriteName(redSprite);
                }
                else
                {
                    selectTipList_4X4[_ids].sprite = ComUtil.GetSpriteForGUI_AtlasBySpriteName(greedSprite);
                }
                break;
            case 1:
                if (isRed)
                {
                    selectTipList_4X4[_ids].sprite = ComUtil.GetSpriteForGUI_AtlasBySpriteName(redSprite);
                }
                else
                {
                    selectTipList_4X4[_ids].sprite = ComUtil.GetSpriteForGUI_AtlasBySpriteName(greedSprite);
                }
                break;
            case 9:
                // Same transpose on 3 by 3: i = row*3+col becomes col*3+row, so 5 (row 1, col 2)
                // becomes 7; 0 and 4 are unlisted and keep their index.
                if (operatingBuilding.mDir == -1)
                {
                    switch (_ids)
                    {
                        case 1:
                            _ids = 3;
                            break;
                        case 2:
                            _ids = 6;
                            break;
                        case 3:
                            _ids = 1;
                            break;
                        case 5:
                            _ids = 7;
                            break;
                        case 6:
                            _ids = 2;
                            break;
                        case 7:
                            _ids = 5;
                            break;
                        case 8:
                            _ids = 8;
                            break;
                    }
                }
                if (isRed)
                {
                    selectTipList[_ids].sprite = ComUtil.GetSpriteForGUI_AtlasBySpriteName(redSprite);
                }
                else
                {
                    selectTipList[_ids].sprite = ComUtil.GetSpriteForGUI_AtlasBySpriteName(greedSprite);
                }
                break;
        }
    }

    private bool CheckIsCanPlace(int _gridId, bool isInit = false)
    {
        // Returns false without evaluating when there is no building, when grid and direction
        // equal the last check, or when the grid is unknown. Otherwise it returns true even if the
        // placement is invalid, and callers read GameData.isPlace_Building_Status for the verdict.
        // The isInit path skips every guard, so operatingBuilding must already be set.
        if (!isInit)
        {
            if(null == operatingBuilding)
            {
                return false;
            }
            if (upId == _gridId && temDir == operatingBuilding.mDir)
            {
                return false;
            }
            if(!GameData.gridItemInfo.ContainsKey(_gridId))
            {
                return false;
            }
            temDir = operatingBuilding.mDir;
            upId = _gridId;
        }
        else
        {
            temDir = operatingBuilding.mDir;
            upId = _gridId;
        }
        operatingBuilding.mGridId = _gridId;
        // The built objects attached to the building are renamed to the current grid id so they
        // keep matching the grid the building now sits on.
        if (null != operatingBuilding.beginBuilt)
        {
            operatingBuilding.beginBuilt.mBuilt.name = _gridId.ToString();
            operatingBuilding.beginBuilt.mDoneAnimal.name = _gridId.ToString();
        }

        buildingHaveList = ComUtil.GetBuildingListIdByGridNumberAndDir(operatingBuilding.mBuildingInfo.needGrid, operatingBuilding.mDir, operatingBuilding.mGridId);

        // Reset before the loop so the verdict reflects only this footprint. A locked cell sets
        // IsLock unconditionally, a terrain mismatch sets OnlyWater or OnlyLand unless IsLock is
        // set, and an occupied cell sets TakeUp only if nothing was found yet.
        GameData.isPlace_Building_Status = IsPlace_Building.None;

        // Example: a 4-cell footprint whose cell 0 is occupied and cell 2 locked passes TakeUp and
        // ends IsLock. Cells 0 and 2 get the red sprite and cells 1 and 3 the green one.
        for (int i = 0; i < buildingHaveList.Length; i++)
        {
            if (GameData.gridItemInfo[buildingHaveList[i]].GetTerrainAttribute() != (int)TerrainAttribute.isLocal)
            {
                SetTipInfoColor(i, true);
                GameData.isPlace_Building_Status = IsPlace_Building.IsLock;
                continue;
            }
            if (!GameData.gridItemInfo[buildingHaveList[i]].IsBuiltType(operatingBuilding.mBuildingInfo.needTerr))
            {
                SetTipInfoColor(i, true);
                if (GameData.isPlace_Building_Status != IsPlace_Building.IsLock)
                {
                    if (operatingBuilding.mBuildingInfo.needTerr == (int)TerrainType.WAter)
                    {
                        GameData.isPlace_Building_Status = IsPlace_Building.OnlyWater;
                    }
                    else
                    {
                        GameData.isPlace_Building_Status = IsPlace_Building.OnlyLand;
                    }
                }
                continue;
            }
            else if (GameData.gridItemInfo[buildingHaveList[i]].GetBuidingAttribute())
            {
                SetTipInfoColor(i, true);
                if (GameData.isPlace_Building_Status == IsPlace_Building.None)
                {
                    GameData.isPlace_Building_Status = IsPlace_Building.TakeUp;
                }
              
                continue;
            }
            else
            {
                SetTipInfoColor(i,false);
                continue;
            }
        }
        // Only the tip layer's depth depends on the verdict: z 1 when every cell is free, z -2
        // when any cell failed.
        if (GameData.isPlace_Building_Status == IsPlace_Building.None)
        {
            selectTipTrans.localPosition = new Vector3(0, 0, 1);
        }
        else
        {
            selectTipTrans.localPosition = new Vector3(0, 0,- 2);
        }

        // Announces the new verdict so listeners can read the status just stored in GameData.
        EntranceSceneCtrl.Instance.SendEvent(UIEventDefineEnum.CheckPlaceBuildingIsCorrect);
        return true;
        
    }
    public void RecycleAllBuildings()
    {
        // Deactivates every own building, clears its beginBuilt, appends it to buildingPool under
        // its building id, and then empties allBuildings; grid occupancy flags are left as they
        // are.
        foreach (var item in allBuildings)
        {
           int _id = item.Value.mBuildingInfo.buildingId;
            item.Value.ClearBeginBuilt();
            item.Value.gameObject.SetActive(false);
            if (buildingPool.ContainsKey(_id))
            {
                buildingPool[_id].Add(item.Value);
            }
            else
            {
                buildingPool.Add(_id, new List<BuildingBase>());
                buildingPool[_id].Add(item.Value);
            }
        }
        allBuildings.Clear();
    }
    public void BuildingBackPool(int buildingId, BuildingBase building)
    {
        // Pools one building the same way as RecycleAllBuildings, but allBuildings is not touched
        // here, so any entry for it has to be removed elsewhere.
        building.gameObject.SetActive(false);
        if (buildingPool.ContainsKey(buildingId))
        {
            buildingPool[buildingId].Add(building);
        }
        else
        {
            buildingPool.Add(buildingId, new List<BuildingBase>());
            buildingPool[buildingId].Add(building);
        }
    }
    //刷新所有建筑的状态
    private void RefreshAllBuildingState()
    {
        // Settles any building that was mid-edit. An operatingBuilding not found in allBuildings
        // (an unconfirmed shop placement) is destroyed. A tracked one gets back its starting
        // direction, is set down on its current mGridId and has its cells occupied. Then the loop
        // syncs every saved building.
        PanelGameEditorUICtrl.IsNetRequesting = false;

		if (null != operatingBuilding && !allBuildings.ContainsValue(operatingBuilding))
		{
			GameObject.Destroy(operatingBuilding.gameObject);
		}
		else if(null!=operatingBuilding)
		{
			if (operatingBuilding.mDir != dir)
			{
				operatingBuilding.mCacheTransfrom.localScale = new Vector3(dir, 1, 1);
				operatingBuilding.mDir = dir;
			}
			operatingBuilding.mCacheTransfrom.SetParent(MapBase.GameBuilding);
			operatingBuilding.CacheTransFromScaleDoTween();
			operatingBuilding.SetBuildingLayer(buildingHaveList, operatingBuilding.mGridId);
			BildingEdiotr_DownAnimatiorCall();
			SelfSetBuildingIsHave(buildingHaveList);
			operatingBuilding.mCacheTransfrom.position = GetGridPosById(operatingBuilding.mGridId);
			operatingBuilding.ShowCollider();
		}

        SelectItmeInit();
        operatingBuilding = null;
		List<ExistBuildingInfo> allInfo = PlayerDate.Instance.FarmingBuildingMode.GetAllBuildingInfo();
        foreach (ExistBuildingInfo item in allInfo)
        {
            #region 已存在的建筑只更新数据
            // Buildings whose state is CountDownING or later restart their timers through
            // InitStart; earlier states only refresh their skip time.
            if (allBuildings.ContainsKey(item.mGrid))
            {
                allBuildings[item.mGrid].InitDataForReconnection(item);
                if(allBuildings[item.mGrid].buildingState >= (int)BuildingState.CountDownING)
                {
                    allBuildings[item.mGrid].InitStart();
                }
                else
                {
                    allBuildings[item.mGrid].RefreshSkipTime();
                }
            }
            else
            {
                CreatBuilding(item);
            }
            #endregion
            // The indexer requires the building to be in allBuildings, which CreatBuilding only
            // does when curPlayerModel is PlayerModel.None.
            item.buildingEntity = allBuildings[item.mGrid];
           
        }
    }

    private void CreatBuilding(ExistBuildingInfo existInfo)
    {
        // Takes a pooled or newly loaded instance, sets it on its grid plus offsetPos under
        // GameBuilding, and computes its footprint from needGrid, direction and grid. Own
        // buildings mark their cells occupied and join allBuildings; in friend mode the building
        // joins allFriendBuildings and no occupancy is set. Dictionary.Add throws on a duplicate
        // grid.
        BuildingBase building = GetBuildingBaseInstance(existInfo);
        building.InitDataForDB(existInfo);
        if (building.mBuildingInfo.uiType != 0 && building.mBuildingInfo.uiType != 5)
        {
            building.mCacheTransfrom.localScale = new Vector3(building.mDir, 1, 1);
        }
        building.mCacheTransfrom.position = GetGridPosById(building.mGridId) + offsetPos;
        building.mCacheTransfrom.SetParent(MapBase.GameBuilding);
        existInfo.buildingEntity = building;
        int[] indexs = ComUtil.GetBuildingListIdByGridNumberAndDir(existInfo.mData.needGrid, existInfo.mDir, existInfo.mGrid);

        if(GameData.curPlayerModel == PlayerModel.None)
        {
            SelfSetBuildingIsHave(indexs);
        }

        building.SetBuildingLayer(indexs,existInfo.mGrid);
        if (GameData.curPlayerModel == PlayerModel.None)
        {
            allBuildings.Add(existInfo.mGrid, building);
        }
        else
        {
            allFriendBuildings.Add(existInfo.mGrid, building);
        }
        
    }

    public int EventProority
    {
        get
        {
            // Constant priority 0 reported to the event system.
            return 0;
        }
    }
    public bool HandleEvent(int id, object param1 = null, object param2 = null)
    {
        // Dispatches the editor events registered in Start and the login-resume event; every path,
        // including each early exit, returns false.
        switch (id)
        {
            //从商城创建一个物体
            case (int)UIEventDefineEnum.CreatOnePlaceItem:
                {
                    // Cleared first because the new building only exists once the asynchronous
                    // load below calls back; param1 is the buildinginfo and param2 the starting
                    // grid id.
                    operatingBuilding = null;
                    buildinginfo info = param1 as buildinginfo;
                    ResMgr.Instance.LoadAsync (info.modleName, typeof (BuildingBase), (UnityEngine.Object obj) =>
                    {
                        operatingBuilding = GameObject.Instantiate (obj) as BuildingBase;
                        operatingBuilding.InitData (info);
                        operatingBuilding.mCacheTransfrom.SetParent (selectItem);
                        operatingBuilding.mCacheTransfrom.localPosition = Vector3.zero;
                        SetTipInfo ();
                        if (!UIMgr.Instance.isOpenUI ("PanelGameEditorUI"))
                        {
                            UIMgr.Instance.ShowUI ("PanelGameEditorUI", typeof (PanelGameEditorUICtrl), new object[] { GameState.PlaceShopItem, operatingBuilding });
                        }
                        else
                        {
                        	UIEventManger.Instance.SendEvent (UIEventDefineEnum.OprBuildingChanged, operatingBuilding);
                        }
                        // The footprint is computed before the isInit check, which then assigns
                        // the grid and evaluates it even if upId and temDir still match an earlier
                        // check.
                        buildingHaveList = ComUtil.GetBuildingListIdByGridNumberAndDir (operatingBuilding.mBuildingInfo.needGrid, operatingBuilding.mDir, (int)param2);
                        CheckIsCanPlace ((int)param2, true);
                        // The selector starts 5 units above the grid and the flags 4.8 units
                        // above, then both tween down over 0.3 s to grid plus offsetPos; the
                        // colour pulse starts when the selector lands.
                        selectItem.position = GetGridPosById (operatingBuilding.mGridId) + new Vector3 (0, 5.0f, 0);
                        operatingBuilding.CacheTransFromScaleDoTween ();
                        operatingBuilding.HideCollider ();
                        flagArray = ComUtil.GetFlagArray (buildingHaveList, operatingBuilding.mDir);
                        for (int i = 0; i < tipFalgArroy.Length; i++)
                        {
                            tipFalgArroy [i].position = flagArray [i] + new Vector3 (0, 4.8f, 0);
                        }


                        tipFlage.DOMove (
                            GetGridPosById (operatingBuilding.mGridId) + offsetPos, 0.3f);
                        selectItem.DOMove (
                                GetGridPosById (operatingBuilding.mGridId) + offsetPos, 
                                0.3f).OnComplete (() => 
                            {
                                isColorRun = true;
                            });
                    });
                }
                break;
            //能否放置建筑
            case (int)UIEventDefineEnum.ShopIsCheckPlace:
                {
                    // param1 is a world point. The placement flag is stored, the sound played and
                    // the selector snapped only when CheckIsCanPlace reports that the grid or
                    // direction changed.
                    if (!PanelGameEditorUICtrl.IsCanMove())
                    {
                        return false;
                    }
                    v3child = transform.InverseTransformPoint((Vector3)param1);
                    v3child.z = 0.0f;
                    if (CheckIsCanPlace(GetGridIdByPos(v3child)))
                    {
						PlayerDate.Instance.FarmingBuildingMode.SetPlaceFalg(operatingBuilding.mGridId);
                        SoundMgr.Instance.PlaySound("editstart", false, null);
                        selectItem.position = GetGridPosById(operatingBuilding.mGridId) + offsetPos;
                        flagArray = ComUtil.GetFlagArray(buildingHaveList, operatingBuilding.mDir);
                        for (int i = 0; i < tipFalgArroy.Length; i++)
                        {
                            tipFalgArroy[i].position = flagArray[i];
                        }
                    }
                }
                break;
            //是否可以旋转建筑
            case (int)UIEventDefineEnum.ShopIsRotate:
                {
                    if (!PanelGameEditorUICtrl.IsCanMove())
                    {
                        return false;
                    }
                    // Rotation toggles mDir between 1 and -1 together with the x scale. Because
                    // the direction now differs from temDir, the recheck at the same grid is not
                    // skipped; SetTipInfo then mirrors the tips and the flags are recomputed.
                    if (operatingBuilding.mDir == 1)
                    {
                        operatingBuilding.mCacheTransfrom.localScale = MathUtilLite.DirX;
                        operatingBuilding.mDir = -1;
                    }
                    else
                    {
                        operatingBuilding.mCacheTransfrom.localScale = Vector3.one;
                        operatingBuilding.mDir = 1;
                    }
                    CheckIsCanPlace(operatingBuilding.mGridId);
                    SetTipInfo();
                    flagArray = ComUtil.GetFlagArray(buildingHaveList, operatingBuilding.mDir);
                    for (int i = 0; i < tipFalgArroy.Length; i++)
                    {
                        tipFalgArroy[i].position = flagArray[i];
                    }
                }
                break;
            //确认建筑的放置位置
            case (int)UIEventDefineEnum.ShopConfirmPlaceItem:
                if (null == operatingBuilding)
                {
                    return false;
                }
                // Only the first cost kind present is charged, tested in order: gold array,
                // diamonds, special goods, items. A failed charge ends the confirm, and a building
                // with none of these costs is placed for free.
                if (operatingBuilding.mBuildingInfo.gold.Length > 0)
                {
                    if(!IsCheckBuildingGold(1))
                    {
                        return false;
                    }
                }
                else if(operatingBuilding.mBuildingInfo.dic > 0)
                {
                    if (!IsCheckBuildingGold(2))
                    {
                        return false;
                    }
                }
                else if(operatingBuilding.mBuildingInfo.specialGoodsCost > 0)
                {
                    if (!IsCheckBuildingGold(3))
                    {
                        return false;
                    }
                }
                else if(operatingBuilding.mBuildingInfo.itemsCost.Length > 0)
                {
                    if (!IsCheckBuildingGold(4))
                    {
                        return false;
                    }
                }
                if(operatingBuilding.mBuildingInfo.comTime.Length > 0)
                {
                    SoundMgr.Instance.PlaySound("buildstart", false, null);
                }
                SoundMgr.Instance.PlaySound("editcomfirm", false, null);
                switch (operatingBuilding.mBuildingInfo.uiType)
                {
                    case (int)BuildingType.Build_FARTERING: //耕地+1;
                        if (operatingBuilding.mBuildingInfo.buildingId == (int)BuildingIdEnum.ID_Fertile_lands)
                        {
                            TownHallModel.AddAchievement(AchievementType.Infinitefertileland, 1);
                        }
                        break;
                    case (int)BuildingType.Build_LABORATORY: //实验室+1
                        TownHallModel.AddAchievement(AchievementType.ScienceAndTechnology, 1);
                        break;
                    case (int)BuildingType.Build_DECORATION:
                    case (int)BuildingType.Build_Gree:   //绿化
                        // IsCheckBuildingGold charges nothing when the product's RepertoryCount is
                        // positive, so requiring a count of 0 means gold[0] is credited to this
                        // achievement only when the placement was paid in gold.
                        if(operatingBuilding.mBuildingInfo.gold.Length > 0)
                        {
                            if (operatingBuilding.mBuildingInfo.gold[0] > 0)
                                if (PanelTheShopModel.GetProductShopData(operatingBuilding.mBuildingInfo.buildingId).RepertoryCount == 0)
                                {
                                    TownHallModel.AddAchievement(AchievementType.LandscapeArchitecture, operatingBuilding.mBuildingInfo.gold[0]);
                                }
                        }
                        break;
                }

                operatingBuilding.mCacheTransfrom.SetParent(MapBase.GameBuilding);
                // param1 carries the final grid id. The building occupies buildingHaveList from
                // the most recent check and is registered in allBuildings only if that grid has no
                // entry yet.
                int gridId = (int)param1;
                GetGridIdByPos(selectItem.position);
                operatingBuilding.mGridId = gridId;
                operatingBuilding.CacheTransFromScaleDoTween();
                operatingBuilding.SetBuildingLayer(buildingHaveList, gridId);
                BildingEdiotr_DownAnimatiorCall();
                SelfSetBuildingIsHave(buildingHaveList);
                SelectItmeInit();
                isColorRun = false;
                // tmpBuilding keeps the placed building so it can be recoloured, given its
                // collider and announced after operatingBuilding is cleared.
                tmpBuilding = operatingBuilding;
                operatingBuilding = null;
                tmpBuilding.SetBuildingColor(colorEnd);
                tmpBuilding.ShowCollider();
                if (!allBuildings.ContainsKey(gridId))
                {
                    allBuildings.Add(gridId, tmpBuilding);
                }

                EntranceSceneCtrl.Instance.SendEvent(UIEventDefineEnum.ShopPlaceOneBuildingSucceed, tmpBuilding);
                upId = -1;
                temDir = 0;
                break;
            //删除一个正在创建的建筑
            case (int)UIEventDefineEnum.ClearCreatingOneBuilding:
                {
                    // Abandons an unconfirmed building: the game object is destroyed rather than
                    // pooled, the pulse stops and the selector is parked. IsCheckBuildingGold also
                    // raises this event after a failed gold or diamond charge.
                    PlayerDate.Instance.FarmingBuildingMode.isConsecutivelyBuilt = false;
                    isColorRun = false;
                    SelectItmeInit();
                    if (null != operatingBuilding)
                    {
                        operatingBuilding.SetBuildingColor(colorEnd);
                        Destroy(operatingBuilding.gameObject);
                    }
                    operatingBuilding = null;
                    upId = -1;
                    temDir = 0;
                }
                break;
            case (int)UIEventDefineEnum.ChangeTerrian:
                {
                    // param1 is a world point. Only grids whose CheckTerrainAttribute is isLocal
                    // change; natural and locked grids are left alone.
                    v3child = transform.InverseTransformPoint((Vector3)param1);
                    v3child.z = 0.0f;
                    int gridId1 = GetGridIdByPos(v3child);

                    if (GameData.gridItemInfo.ContainsKey(gridId1))
                    {

                        switch ( GameData.gridItemInfo[gridId1].CheckTerrainAttribute())
                        {                           
                            case (int)TerrainAttribute.isLocal:
                                // A free grid simply takes GameData.mTerrainId. The sprite is
                                // refreshed, the change is cached through MapBase.SetTerrainCache
                                // as unlocked, and TableMgr's initial terrain data is updated to
                                // match.
                                if (!GameData.gridItemInfo[gridId1].GetBuidingAttribute())
                                {
                                    GameData.gridItemInfo[gridId1].SetTerrainType(GameData.mTerrainId);
										GameData.gridItemInfo[gridId1].SetTerrSprite();
                                       
										MapBase.SetTerrainCache (new Client_request_terrain () {
											grid = (uint)gridId1 , 
											terrain_type = (TERRAIN_TYPE)GameData.mTerrainId,
											unlock_type = TERRAIN_UNLOCK_TYPE.IS_UNLOCK
										
										});
										TableMgr.Instance.InitializeTerrainChange (gridId1, GameData.mTerrainId, (int)TerrainAttribute.isLocal);
									
                                }
								else if(PlayerDate.Instance.FarmingBuildingMode.IsTerrainChange(gridId1, GameData.mTerrainId == (int)TerrainType.LAnd? (int)TerrainType.WAter : (int)TerrainType.LAnd))
                                {
                                	GameData.gridItemInfo[gridId1].SetTerrainType(GameData.mTerrainId);
									GameData.gridItemInfo[gridId1].SetTerrSprite();

									MapBase.SetTerrainCache (new Client_request_terrain () {
										grid = (uint)gridId1 , 
										terrain_type = (TERRAIN_TYPE)GameData.mTerrainId,
										unlock_type = TERRAIN_UNLOCK_TYPE.IS_UNLOCK

									});
									TableMgr.Instance.InitializeTerrainChange (gridId1, GameData.mTerrainId, (int)TerrainAttribute.isLocal);

                                }

                                break;
                            case (int)TerrainAttribute.isNatural:
								break;
                            case (int)TerrainAttribute.isLock:
                                break;
                        }
                    }
                }
                break;

            case (int)UIEventDefineEnum.EditorMoveBuilding:
                // Lifting an existing building. Moves are refused until the 0.5 s timer sets
                // isEditor_Move_Start and the 0.1 s countdown runs out, so roughly 0.6 s pass
                // before dragging is accepted.
                editor_Move_Time = 0.1f;
                Timer.AddDelayFunc (0.5f,()=>{isEditor_Move_Start = true;} ,true);
                MapMgr.Instance.mapOperation = MapOperation.DragObject;
                operatingBuilding = (BuildingBase)param1;
                operatingBuilding.HideCollider();
                isColorRun = true;
                UIMgr.Instance.ShowUI("PanelGameEditorUI", typeof(PanelGameEditorUICtrl), new object[] { GameState.EditBuilding, operatingBuilding });
                // The start grid and direction are recorded, then the building's own cells are
                // freed so its footprint does not read as taken by itself during CheckIsCanPlace.
                originalGrid = operatingBuilding.mGridId;
                dir = operatingBuilding.mDir;
                buildingHaveList = ComUtil.GetBuildingListIdByGridNumberAndDir(operatingBuilding.mBuildingInfo.needGrid, operatingBuilding.mDir, operatingBuilding.mGridId);
                SelfSetBuildingNoHave(buildingHaveList);
                selectItem.position = GetGridPosById(operatingBuilding.mGridId);
                SetTipInfo();
                CheckIsCanPlace(operatingBuilding.mGridId);
                operatingBuilding.mCacheTransfrom.SetParent(selectItem);
                operatingBuilding.mCacheTransfrom.localPosition = Vector3.zero;
                BildingEdiotr_UpAnimatiorCall();
                SoundMgr.Instance.PlaySound("Liftbuild", false, null);
                operatingBuilding.CacheTransFromScaleDoTween();
                flagArray = ComUtil.GetFlagArray(buildingHaveList, operatingBuilding.mDir);
                // The flags start at the selector minus offsetPos, and both the flags and the
                // selector tween up by offsetPos over 0.3 s to show the building being lifted.
                tipFlage.position = selectItem.position;
                for (int i = 0; i < tipFalgArroy.Length; i++)
                {
                    tipFalgArroy[i].position = flagArray[i] - offsetPos;
                }

                tipFlage.DOMove(
                    selectItem.position + offsetPos, 0.3f);
                selectItem.DOMove(
                        selectItem.position + offsetPos

                        , 0.3f);
                break;
            case (int)UIEventDefineEnum.EditBulidingMove:
                // param1 is another building tapped during an edit. A building whose grid equals
                // originalGrid, the one already being edited, is ignored. The current building is
                // settled, at its new spot if valid or back at its origin if not, before editing
                // switches to the tapped one.
                if (PanelGameEditorUICtrl.IsNetRequesting ||editor_Move_Time >0.0f || operatingBuilding == null)
                {
                   return false;
                }
                tmpBuilding = (BuildingBase)param1;
                
                if(originalGrid == tmpBuilding.mGridId)
                {
                    return false;
                }
                if(GameData.isPlace_Building_Status == IsPlace_Building.None)
                {
                    // A rotation alone needs the server only for uiTypes other than 0 and 5, which
                    // are the types that are mirrored. The callback finishes the switch after the
                    // server answers.
                    if (operatingBuilding.mGridId != originalGrid || (operatingBuilding.mDir != dir && operatingBuilding.mBuildingInfo.uiType != 0 && operatingBuilding.mBuildingInfo.uiType != 5))
                    {
                        SoundMgr.Instance.PlaySound("editcomfirm", false, null);
                        PanelGameEditorUICtrl.IsNetRequesting = true;


                        NetMgr.Move_Building_ToServer(originalGrid, dir, operatingBuilding, MoveBuildingToServerCallBack); 
                        
                    }
                    else
                    {
                        // Nothing changed, so the building is set down locally on its unchanged
                        // cells and editing switches at once.
                        selectItem.position = GetGridPosById(operatingBuilding.mGridId) + offsetPos;
                        operatingBuilding.mCacheTransfrom.SetParent(MapBase.GameBuilding);
                        SelfSetBuildingIsHave(buildingHaveList);

                        MoveBuildingToServerTotal();
                    }
                }
                else
                {
                    SoundMgr.Instance.PlaySound("editcomfirm", false, null);
                    // Invalid placement: the original grid and direction are restored and the
                    // original cells occupied again before switching.
                    selectItem.position = GetGridPosById(originalGrid) + offsetPos;
                    operatingBuilding.mGridId = originalGrid;
                    if (operatingBuilding.mDir != dir)
                    {
                        operatingBuilding.mCacheTransfrom.localScale = new Vector3(dir, 1, 1);
                        operatingBuilding.mDir = dir;
                    }
                    if (null != operatingBuilding.beginBuilt)
                    {
                        operatingBuilding.beginBuilt.mBuilt.name = originalGrid.ToString();
                        operatingBuilding.beginBuilt.mDoneAnimal.name = originalGrid.ToString();
                    }
                    
                    operatingBuilding.mCacheTransfrom.SetParent(MapBase.GameBuilding);
                    buildingHaveList = ComUtil.GetBuildingListIdByGridNumberAndDir(operatingBuilding.mBuildingInfo.needGrid, operatingBuilding.mDir, operatingBuilding.mGridId);
                    SelfSetBuildingIsHave(buildingHaveList);
                    MoveBuildingToServerTotal();
                }
                break;
                //地块长按
            case (int)UIEventDefineEnum.EditorOperationMove:
                {
                    // param1 is a world point. Dragging is ignored until the countdown ends or
                    // while a request is pending; the selector and flags move only when
                    // CheckIsCanPlace reports a new grid or direction.
                    if (editor_Move_Time > 0f || PanelGameEditorUICtrl.IsNetRequesting)
                    {
                        return false;
                    }
                    v3child = transform.InverseTransformPoint((Vector3)param1);
                    v3child.z = 0.0f;
                    int gridId1 = GetGridIdByPos(v3child);
                    if (!GameData.gridItemInfo.ContainsKey(gridId1))
                    {
                        return false;
                    }
                    operatingBuilding.mGridId = gridId1;
                    if (null != operatingBuilding.beginBuilt)
                    {
                        operatingBuilding.beginBuilt.mBuilt.name = gridId1.ToString();
                        operatingBuilding.beginBuilt.mDoneAnimal.name = gridId1.ToString();
                    }
                    if (CheckIsCanPlace(gridId1))
                    {
                        SoundMgr.Instance.PlaySound("editstart", false, null);
                        selectItem.position = GetGridPosById(operatingBuilding.mGridId) + offsetPos; 
                        flagArray = ComUtil.GetFlagArray(buildingHaveList, operatingBuilding.mDir);
                        for (int i = 0; i < tipFalgArroy.Length; i++)
                        {
                            tipFalgArroy[i].position = flagArray[i];
                        }
                    }
                }
                break;
            case (int)UIEventDefineEnum.EditObjectRotate:
                {
                    // Gated by isEditor_Move_Start rather than the countdown; otherwise the
                    // rotation mirrors the shop rotation branch.
                    if (!isEditor_Move_Start || PanelGameEditorUICtrl.IsNetRequesting)
                    {
                        return false;
                    }
                    if (operatingBuilding.mDir == 1)
                    {
                        operatingBuilding.mCacheTransfrom.localScale = MathUtilLite.DirX;
                        operatingBuilding.mDir = -1;
                    }
                    else
                    {
                        operatingBuilding.mCacheTransfrom.localScale = Vector3.one;
                        operatingBuilding.mDir = 1;
                    }
                    CheckIsCanPlace(operatingBuilding.mGridId);
                    SetTipInfo();
                    flagArray = ComUtil.GetFlagArray(buildingHaveList, operatingBuilding.mDir);
                    for (int i = 0; i < tipFalgArroy.Length; i++)
                    {
                        tipFalgArroy[i].position = flagArray[i];
                    }
                }
                break;
            case (int)UIEventDefineEnum.EditorOperationRecycle:
                {
                    if (PanelGameEditorUICtrl.IsNetRequesting)
                    {
                        return false;
                    }
                    isEditor_Move_Start = false;
                    // Only reward-type buildings flagged isRecyCling 1 are recycled. The model
                    // record at originalGrid is removed and the instance is pooled; its cells were
                    // freed when it was lifted and stay free.
                    if (operatingBuilding.mBuildingInfo.isRecyCling == 1 && operatingBuilding.mBuildingInfo.buildingType == (int)BuildingType.Build_REWARD)
                    {
                        SelectItmeInit();
                        PlayerDate.Instance.FarmingBuildingMode.RemoveBuildingByGrid(originalGrid, operatingBuilding.mBuildingInfo.buildingId);
                        BuildingBackPool(operatingBuilding.mBuildingInfo.buildingId, operatingBuilding);
                        isColorRun = false;
                        operatingBuilding = null;
                        upId = -1;
                        temDir = 0;
                    }
                    else
                    {
                        Log.Error("不应该有这个选项~!~!~!~!~!");
                    }
                }
                break;
            case (int)UIEventDefineEnum.designatedPosition:
                if(PanelGameEditorUICtrl.IsNetRequesting)
                {
                    return false;
                }
                // Ends the edit. The server is called when the grid changed, or when the direction
                // changed for a building that is neither road nor fence. This test uses
                // mCurBuildingType, whereas EditBulidingMove tests uiType. Otherwise the building
                // is set down locally.
                if (operatingBuilding.mGridId != originalGrid || (operatingBuilding.mDir != dir && operatingBuilding.mCurBuildingType != BuildingType.Building_Road && operatingBuilding.mCurBuildingType != BuildingType.Building_Fence))
                {
                    PanelGameEditorUICtrl.IsNetRequesting = true;


                    NetMgr.Move_Building_ToServer(originalGrid, dir, operatingBuilding, MoveBuildingToServerCallBack2);
                    
                }
                else
                {
                    isEditor_Move_Start = false;
                    SoundMgr.Instance.PlaySound("editcomfirm", false, null);
                    operatingBuilding.mCacheTransfrom.SetParent(MapBase.GameBuilding);
                    SelfSetBuildingIsHave(buildingHaveList);
                    SelectItmeInit();
                    operatingBuilding.SetBuildingLayer(buildingHaveList, operatingBuilding.mGridId);
                    operatingBuilding.CacheTransFromScaleDoTween();
                    BildingEdiotr_DownAnimatiorCall();
                    operatingBuilding.ShowCollider();
                    isColorRun = false;
                    operatingBuilding.SetBuildingColor(colorEnd);
                    PlayerDate.Instance.FarmingBuildingMode.ShowBuildingTip();
                    UIEventManger.Instance.SendEvent(UIEventDefineEnum.HideGameEditor);
                    operatingBuilding = null;
                    upId = -1;
                    temDir = 0;
                }
               
                break;
            case (int)UIEventDefineEnum.canclePosition:
                // Cancels the edit with no server call: the original grid and direction are
                // restored, the original cells occupied and the building set down; then the
                // tutorial arrow is repositioned.
                SoundMgr.Instance.PlaySound("editcomfirm", false, null);
                isEditor_Move_Start = false;
               
                if (operatingBuilding.mDir != dir)
                {
                    operatingBuilding.mCacheTransfrom.localScale = new Vector3(dir, 1, 1);
                    operatingBuilding.mDir = dir;
                }
                selectItem.position = GetGridPosById(originalGrid) + offsetPos;
                operatingBuilding.mGridId = originalGrid;
                if (null != operatingBuilding.beginBuilt)
                {
                    operatingBuilding.beginBuilt.mBuilt.name = originalGrid.ToString();
                    operatingBuilding.beginBuilt.mDoneAnimal.name = originalGrid.ToString();
                }
                operatingBuilding.mCacheTransfrom.SetParent(MapBase.GameBuilding);
                buildingHaveList = ComUtil.GetBuildingListIdByGridNumberAndDir(operatingBuilding.mBuildingInfo.needGrid, operatingBuilding.mDir, operatingBuilding.mGridId);
               
                SelfSetBuildingIsHave(buildingHaveList);
                operatingBuilding.SetBuildingLayer(buildingHaveList, operatingBuilding.mGridId);
                operatingBuilding.CacheTransFromScaleDoTween();
                BildingEdiotr_DownAnimatiorCall();
                operatingBuilding.ShowCollider();
                isColorRun = false;
                operatingBuilding.SetBuildingColor(colorEnd);
                upId = -1;
                temDir = 0;
                SelectItmeInit();
                operatingBuilding = null;
                TutorialUICtrl.Instance.RefreshWareHouseArrowPos();
               
                break;
            case (int)EventEnum.LoginServerResume:
            	// After a successful re-login, when getFaceBookLoginAward is set, the whole map is
            	// rebuilt. The saved list is read first, every building is pooled, each grid is
            	// reset from TableMgr's initial terrain, and buildings are recreated from the
            	// list. A failed re-login runs the full first-load coroutine instead.
            	if(NetMgr.Instance.IsReLoginSucceed)
            	{
					if(NetMgr.Instance.getFaceBookLoginAward)
					{
						List<ExistBuildingInfo> buildingInfos = PlayerDate.Instance.FarmingBuildingMode.GetAllBuildingInfo();
						RecycleAllBuildings();
						
						foreach(KeyValuePair<int,InitializeTerrainData> item in TableMgr.Instance.initializeTerrain)
						{
							GameData.gridItemInfo[item.Key].SetTerrainAttribute(item.Value.status);
							GameData.gridItemInfo[item.Key].SetTerrainType(item.Value.type);
						}
						foreach (KeyValuePair<int, TerrainInfo> item in GameData.gridItemInfo)
						{
							item.Value.SetTerrSprite();
						}
						CreatFaceBookLoginBuildings(buildingInfos);
					}
            		// Runs for both re-login paths; in the rebuild path every building is already
            		// in allBuildings, so it only refreshes their data and timers.
            		RefreshAllBuildingState();
					PlayerDate.Instance.SendEvent(UIEventDefineEnum.InitializeObjOver);
					EntranceSceneCtrl.Instance.AttachEventListener(UIEventDefineEnum.ReturnLoginScene,this);
				}
            	else
            	{
            		StartCoroutine(CreatAllGrid());
            	}
                break;
        }

        return false;
    }

    private void MoveBuildingToServerTotal()
    {
        // Sets the current building down and hands editing to tmpBuilding, which must be set.
        // Callers occupy the old building's cells beforehand. The countdown is reset to 0.5 s
        // while isEditor_Move_Start stays true, so the new selection cannot be dragged at once.
        SoundMgr.Instance.PlaySound("Liftbuild", false, null);
        isColorRun = false;
        operatingBuilding.SetBuildingColor(colorEnd);
        operatingBuilding.SetBuildingLayer(buildingHaveList, operatingBuilding.mGridId);

        BildingEdiotr_DownAnimatiorCall();
        editor_Move_Time = 0.5f;
        operatingBuilding.ShowCollider();
        operatingBuilding = tmpBuilding;
        tmpBuilding = null;
        operatingBuilding.HideCollider();
        isColorRun = true;
        // The newly selected building becomes the edit's origin, and its cells are freed before
        // CheckIsCanPlace, as in EditorMoveBuilding.
        originalGrid = operatingBuilding.mGridId;
        dir = operatingBuilding.mDir;
        UIEventManger.Instance.SendEvent(UIEventDefineEnum.OprBuildingChanged, operatingBuilding);
        buildingHaveList = ComUtil.GetBuildingListIdByGridNumberAndDir(operatingBuilding.mBuildingInfo.needGrid, operatingBuilding.mDir, operatingBuilding.mGridId);
        SelfSetBuildingNoHave(buildingHaveList);
        SetTipInfo();
        CheckIsCanPlace(operatingBuilding.mGridId);
        selectItem.position = GetGridPosById(operatingBuilding.mGridId);
        operatingBuilding.mCacheTransfrom.SetParent(selectItem);
        operatingBuilding.mCacheTransfrom.localPosition = Vector3.zero;
        BildingEdiotr_UpAnimatiorCall();
        operatingBuilding.CacheTransFromScaleDoTween();

        // If the selector is still tweening from an earlier lift, the tween is killed and the
        // flags are placed directly; otherwise the lift animation is replayed from offsetPos
        // below.
        if (DOTween.IsTweening(selectItem))
        {
            selectItem.DOKill();
            flagArray = ComUtil.GetFlagArray(buildingHaveList, operatingBuilding.mDir);
            for (int i = 0; i < tipFalgArroy.Length; i++)
            {
                tipFalgArroy[i].position = flagArray[i];
            }
        }
        else
        {
            flagArray = ComUtil.GetFlagArray(buildingHaveList, operatingBuilding.mDir);
            tipFlage.position = selectItem.position;
            for (int i = 0; i < tipFalgArroy.Length; i++)
            {
                tipFalgArroy[i].position = flagArray[i] - offsetPos;
            }

            tipFlage.DOMove(
                selectItem.position + offsetPos, 0.3f);
            selectItem.DOMove(
                    selectItem.position + offsetPos

                    , 0.3f);
        }
            
        
    }

    private void SelectItmeInit()
    {
        // Tweens are killed before parking so an unfinished DOMove cannot drag the selector or
        // flags back onto the map.
        selectItem.DOKill();
        selectItem.position = selectV3;
        tipFlage.DOKill();
        tipFlage.position = selectItem.position;
    }

	private void MoveBuildingToServerCallBack(int msgID, object data, bool isSucceed)
    {
        // On failure only the request flag is cleared and the building stays on the selector. On
        // success the new cells are occupied, the model is updated, a grid change is broadcast,
        // the allBuildings key moves from originalGrid to the new grid, and editing switches to
        // tmpBuilding.
        SoundMgr.Instance.PlaySound("Liftbuild", false, null);
        PanelGameEditorUICtrl.IsNetRequesting = false;
        if (isSucceed)
        {
            selectItem.position = GetGridPosById(operatingBuilding.mGridId) + offsetPos;
            operatingBuilding.mCacheTransfrom.SetParent(MapBase.GameBuilding);
            SelfSetBuildingIsHave(buildingHaveList);
           
            PlayerDate.Instance.FarmingBuildingMode.BuildingPosChangeByGrid(originalGrid,operatingBuilding.mGridId, operatingBuilding.mDir);
            if (operatingBuilding.mGridId != originalGrid)
            {
                PlayerDate.Instance.SendEvent(UIEventDefineEnum.BuildingPosChange, originalGrid, operatingBuilding.mGridId);
                PlantingfieldModel.ChangeBuiltMove(originalGrid, operatingBuilding.mGridId);
            }
            //更新列表
            if (allBuildings.ContainsKey(originalGrid))
            {
                allBuildings.Remove(originalGrid);
            }
            // Dictionary.Add throws if another building is already keyed at the new grid.
            allBuildings.Add(operatingBuilding.mGridId, operatingBuilding);

            MoveBuildingToServerTotal();
        }
    }

    private void MoveBuildingToServerCallBack2(int msgID, object data, bool isSucceed)
    {
        // Same commit as the first callback, but instead of switching to another building it ends
        // the edit, hides the editor and resets the check cache.
        PanelGameEditorUICtrl.IsNetRequesting = false;

        if (isSucceed)
        {

            if (allBuildings.ContainsKey(originalGrid))
            {
                allBuildings.Remove(originalGrid);
            }
            allBuildings.Add(operatingBuilding.mGridId, operatingBuilding);

            isEditor_Move_Start = false;
            SoundMgr.Instance.PlaySound("editcomfirm", false, null);
            operatingBuilding.mCacheTransfrom.SetParent(MapBase.GameBuilding);
            SelfSetBuildingIsHave(buildingHaveList);
            SelectItmeInit();
            PlayerDate.Instance.FarmingBuildingMode.BuildingPosChangeByGrid(originalGrid, operatingBuilding.mGridId, operatingBuilding.mDir);
            PlayerDate.Instance.FarmingBuildingMode.ShowBuildingTip();
            if (operatingBuilding.mGridId != originalGrid)
            {
                PlayerDate.Instance.SendEvent(UIEventDefineEnum.BuildingPosChange, originalGrid, operatingBuilding.mGridId);
                PlantingfieldModel.ChangeBuiltMove(originalGrid, operatingBuilding.mGridId);
            }
            operatingBuilding.SetBuildingLayer(buildingHaveList, operatingBuilding.mGridId);
            operatingBuilding.CacheTransFromScaleDoTween();
            BildingEdiotr_DownAnimatiorCall();
            operatingBuilding.ShowCollider();
            isColorRun = false;
            operatingBuilding.SetBuildingColor(colorEnd);
            UIEventManger.Instance.SendEvent(UIEventDefineEnum.HideGameEditor);
            operatingBuilding = null;
            upId = -1;
            temDir = 0;
        }
    }

    public void RecycleAllFriendObjectPool()
    {
        for (int i = 0; i < friendObjectList.Count; i--,i++)
        {
            // Returns each entry to simplePool by objName and removes it from the list; entries
            // with any other objName stay in the list.
            switch (friendObjectList[i].objName)
            {
                case "Effect_SmallKing_Built":
                    EntranceSceneCtrl.Instance.simplePool.DesGo<Effect_Samllking_Unlock>(friendObjectList[i].effect_unlock);
                    friendObjectList.Remove(friendObjectList[i]);
                    break;
                case "BuildFinish_33":
                    EntranceSceneCtrl.Instance.simplePool.DesGo<BeginBuiltFive>(friendObjectList[i].built);
                    friendObjectList.Remove(friendObjectList[i]);
                    break;
            }
        }
    }

    public void RecycleAllFriendBuildings()
    {
        // Friend-map counterpart of RecycleAllBuildings: the friend effects are returned first,
        // then each friend building is pooled by building id and allFriendBuildings is emptied.
        RecycleAllFriendObjectPool();
        foreach (var item in allFriendBuildings)
        {
            int _id = item.Value.mBuildingInfo.buildingId;
            item.Value.ClearBeginBuilt();
            item.Value.gameObject.SetActive(false);
            if (buildingPool.ContainsKey(_id))
            {
                buildingPool[_id].Add(item.Value);
            }
            else
            {
                buildingPool.Add(_id, new List<BuildingBase>());
                buildingPool[_id].Add(item.Value);
            }
        }
        allFriendBuildings.Clear();
    }

    public IEnumerator CreateAllBuildings(List<ExistBuildingInfo> allBuildingInfos, bool isInitialize, TimeCallBack callBack = null)
    {
        // Clearing drops only dictionary entries; the instances are neither pooled nor deactivated
        // here.
        if (GameData.curPlayerModel == PlayerModel.None)
        {
            allBuildings.Clear();
        }
        else
        {
            allFriendBuildings.Clear();
        }

        var dic = allBuildingInfos.GetEnumerator();
        float buildingCount = 0;
        int totoalBuidlingCount = allBuildingInfos.Count;
        while (dic.MoveNext())
        {
            // Entries with a grid of 10000 or less are logged and skipped, and they do not advance
            // buildingCount.
            if (dic.Current.mGrid <= 10000)
            {
                Log.Error("这是个错误的ID" + dic.Current.mGrid);
                continue;
            }
            CreatBuilding(dic.Current);
            if (isInitialize)
            {
                buildingCount++;
                // Buildings fill the last third of the loading bar: with 40 buildings, after the
                // 20th the progress is 20/40/3 + 0.66666, about 0.833.
                float progress = buildingCount / totoalBuidlingCount / 3 + 0.66666f;
                EntranceSceneCtrl.Instance.SendEvent(UIEventDefineEnum.ObjInitializeProgress, progress);
            }
            else
            {
                buildingCount++;
            }
            // Yields one frame after every 20 counted buildings to spread creation across frames.
            if (buildingCount % 20 == 0)
            {
                yield return Yielders.GetWaitForEndOfFrame();
            }
        }
        if(null != callBack)
        {
            callBack();
        }
    }

    public void CreatFaceBookLoginBuildings(List<ExistBuildingInfo> allbuildingInfos)
    {
        // Creates without yielding or progress, skips grids of 10000 or less without logging, and
        // sends a CreatOneBuildingIsTip event for each building created; dictionaries are not
        // cleared first.
        var dic = allbuildingInfos.GetEnumerator();
        while (dic.MoveNext())
        {
            if (dic.Current.mGrid <= 10000)
            {
                continue;
            }
            CreatBuilding(dic.Current);
			TableMgr.Instance.SendEvent (UIEventDefineEnum.CreatOneBuildingIsTip, dic.Current.mBuildingId, (int)TipDefine.Exist);
        }
    }

    private BuildingBase GetBuildingBaseInstance(ExistBuildingInfo existBuildingInfo)
    {
        BuildingBase building= null;
        int _id = existBuildingInfo.mBuildingId;
        // Takes the last pooled instance for the building id; the entry is removed even when it is
        // null, and a null entry falls through to loading a new instance.
        if (buildingPool.ContainsKey(_id))
        {
            List<BuildingBase> _list = buildingPool[_id];
            if (_list.Count > 0)
            {
                building = _list[_list.Count - 1];
                if (null == building)
                {
                    Log.Error("致命错误 ---- 需要排查的位置 谁看到了喊一下 Kai");
                }
                _list.RemoveAt(_list.Count-1);
            }
        }
        if (null == building)
        {
            // When the pool is empty, mData must be non-null, or building stays null and SetActive
            // below throws.
            if (existBuildingInfo.mData != null)
            {
                string modelName = ResMgr.Instance.GetFullName(existBuildingInfo.mData.modleName);
                building = GameObject.Instantiate<BuildingBase>(Resources.Load<BuildingBase>(modelName));
            }
        }
        building.gameObject.SetActive(true);
        return building;
    }

    private void Update()
    {
        // editor_Move_Time falls only after the start timer has fired, so the 0.1 s or 0.5 s delay
        // begins counting then.
        if (isEditor_Move_Start)
        {
            editor_Move_Time -= Time.deltaTime;
        }
        if (isColorRun)
        {
            // _t runs 0 to 1 and back every 2 seconds, e.g. 0.25 at time 0.25 (25% toward red
            // while isWhite is set). The lerp direction flips only when the lerped colour exactly
            // equals an end colour.
            float _t = Mathf.PingPong(Time.time, duration) / duration;
            if (isWhite)
            {
                newColor = Color.Lerp(colorEnd, MathUtilLite.BuildingRedColor, _t);
                if (newColor.Equals(colorEnd))
                {
                    isWhite = false;
                }
            }
            else
            {
                newColor = Color.Lerp(MathUtilLite.BuildingRedColor, colorEnd, _t);
                if (newColor.Equals(MathUtilLite.BuildingRedColor))
                {
                    isWhite = true;
                }
            }
           if (null != operatingBuilding)
            {
                operatingBuilding.SetBuildingColor(newColor);
            }
        }
    }

    private void EventRemoveAllBuildingBase(int _grid)
    {
        // Handler for APBuildingModel.Event_RemoveBuilding: it drops the allBuildings entry only,
        // without pooling or changing grid occupancy.
        if (allBuildings.ContainsKey(_grid))
        {
            allBuildings.Remove(_grid);
        }
    }

    private void Awake()
    {
        // The singleton and the static event subscriptions are set first. The scene must contain
        // GameBuilding, SelectItem and Game_Water, and the item, map1 to map16 and selector
        // children looked up below.
        instance = this;
        
        GameLoginSystem.Event_SaveQuitGameButtonClick += QuitGameButtonClick;
        APBuildingModel.Event_RemoveBuilding += EventRemoveAllBuildingBase;

        parent = transform;
        item = parent.Find("item").GetComponent<SpriteRenderer>();
        // parentList[k] holds the child named map(k+1), so index 0 is map1 and index 15 is map16.
        parentList = new Transform[16];
        for (int i = 1; i <= 16; i++)
        {
            parentList[i - 1] = parent.Find("map" + i);
        }

        GameBuilding = GameObject.Find("GameBuilding").transform;
        selectItem = GameObject.Find("SelectItem").transform;
        selectItem.position = selectV3;
        rayCheckTrans = selectItem.Find("rayCheck").GetComponent<BoxCollider2D>();
        Transform gameWater = GameObject.Find("Game_Water").transform;
        selectTipTrans = selectItem.Find("tipSprite");
        showTrans = selectItem.Find("showSprite");
        tipFlage = selectItem.Find("tipFlage");
        tipFalgArroy[0] = selectItem.Find("tipFlage/1");
        tipFalgArroy[1] = selectItem.Find("tipFlage/2");
        tipFalgArroy[2] = selectItem.Find("tipFlage/3");
        tipFalgArroy[3] = selectItem.Find("tipFlage/4");


        // Builds the subsets from the 4x4 renderers, indexed row*4+col. Skipping column 3 and row
        // 3 gives the 3x3 block; within it, skipping every third entry (column 2) leaves three
        // rows of two for selectTipList_Thrre.
        int _3x3Count = 0;
        int _3x4Count = 0;
        for (int i = 0; i < selectTipList_4X4.Length; i++)
        {
            selectTipList_4X4[i] = selectTipTrans.GetChild(i).GetComponent<SpriteRenderer>();
            showTipList_4X4[i] = showTrans.GetChild(i).GetComponent<SpriteRenderer>();
            if ((i + 1) % 4 != 0 && i < 12)
            {
                selectTipList[_3x3Count] = selectTipList_4X4[i];
                showTipList[_3x3Count] = showTipList_4X4[i];
                if ((_3x3Count + 1) % 3 != 0)
                {
                    selectTipList_Thrre[_3x4Count] = selectTipList_4X4[i];
                    showTipList_Thrre[_3x4Count] = showTipList_4X4[i];
                    _3x4Count++;
                }
                _3x3Count++;
            }
        }

        // Four is the top-left 2 by 2 of the 3x3 block and Two is its first column over two rows,
        // all the same renderer objects.
        selectTipList_Four[0] = selectTipList[0];
        selectTipList_Four[1] = selectTipList[1];
        selectTipList_Four[2] = selectTipList[3];
        selectTipList_Four[3] = selectTipList[4];

        showTipList_Four[0] = showTipList[0];
        showTipList_Four[1] = showTipList[1];
        showTipList_Four[2] = showTipList[3];
        showTipList_Four[3] = showTipList[4];

        selectTipList_Two[0] = selectTipList[0];
        selectTipList_Two[1] = selectTipList[3];

        showTipList_Two[0] = showTipList[0];
        showTipList_Two[1] = showTipList[3];
        string modelName = ResMgr.Instance.GetFullName("water_prefab");
        // The water prefab is instantiated once and placed under Game_Water at a fixed local
        // position.
        seaPlane = Instantiate(Resources.Load(modelName)) as GameObject;
        seaPlane.transform.SetParent(gameWater);
        seaPlane.transform.localPosition = new Vector3(31, 25, 150);
    }

    private void QuitGameButtonClick()
    {
        // Besides pooling buildings, each terrain is cleared and gridItemInfo emptied, so a later
        // CreatAllGrid can Add fresh entries without duplicate-key exceptions.
        RecycleAllBuildings();
        foreach (TerrainInfo item in GameData.gridItemInfo.Values)
        {
            item.CleraTerrain();
        }
        GameData.gridItemInfo.Clear();
    }

    private void Start()
    {
        // Registers for LoginServerResume on PlayerDate and for the UI events handled in
        // HandleEvent; OnDestroy detaches the same list.
        PlayerDate.Instance.AttachEventListener(EventEnum.LoginServerResume, this);
        PlayerDate.Instance.AttachEventNode(this);
        AttachEventListener(new ushort[]
        {
            14,
            UIEventDefineEnum.CreatOnePlaceItem,
            UIEventDefineEnum.ChangeTerrian,
            UIEventDefineEnum.ChangePanel,
            UIEventDefineEnum.ShopIsCheckPlace,
            UIEventDefineEnum.ShopIsRotate,
            UIEventDefineEnum.ShopConfirmPlaceItem,
            UIEventDefineEnum.ClearCreatingOneBuilding,
            UIEventDefineEnum.EditBulidingMove,
            UIEventDefineEnum.EditorOperationMove,
            UIEventDefineEnum.EditObjectRotate,
            UIEventDefineEnum.EditorMoveBuilding,
            UIEventDefineEnum.EditorOperationRecycle,
            UIEventDefineEnum.designatedPosition,
            UIEventDefineEnum.canclePosition,
        }, this);
    }
    private void OnDestroy()
    {
        PlayerDate.Instance.DetachEventListener(EventEnum.LoginServerResume, this);
        DetachEventListener(new ushort[]
        {
            14,
            UIEventDefineEnum.CreatOnePlaceItem,
            UIEventDefineEnum.ChangeTerrian,
            UIEventDefineEnum.ChangePanel,
            UIEventDefineEnum.ShopIsCheckPlace,
            UIEventDefineEnum.ShopIsRotate,
            UIEventDefineEnum.ShopConfirmPlaceItem,
            UIEventDefineEnum.ClearCreatingOneBuilding,
            UIEventDefineEnum.EditBulidingMove,
            UIEventDefineEnum.EditorOperationMove,
            UIEventDefineEnum.EditObjectRotate,
            UIEventDefineEnum.EditorMoveBuilding,
            UIEventDefineEnum.EditorOperationRecycle,
            UIEventDefineEnum.designatedPosition,
            UIEventDefineEnum.canclePosition,
        }, this);
        // Only DetachEventNode is guarded against a missing PlayerDate instance.
        if (null != PlayerDate.Instance)
        {
            PlayerDate.Instance.DetachEventNode(this);
        }
    }

    private IEnumerator CreatAllGrid()
    {
        // First load in three phases, each one third of the progress bar: TerrainInfo entries from
        // TableMgr.initializeTerrain, then terrain sprites, then buildings via CreateAllBuildings.
        // Each of the first two phases yields a frame every 500 grids.
        int check = 0;
        float createTerrainCount = 0;
        var tableTerrainData = TableMgr.Instance.initializeTerrain.GetEnumerator();
        int totalTerrainCount = TableMgr.Instance.initializeTerrain.Count;
        while (tableTerrainData.MoveNext())
        {
            check++;
            createTerrainCount++;
            GetMapBlockLine(tableTerrainData.Current.Value.grid, tableTerrainData.Current.Value);
            if (check >= 500)
            {
                // Example with 1500 terrain rows: the first report after 500 grids is 500/1500/3,
                // about 0.111.
                float loadingProgress = (createTerrainCount/totalTerrainCount) / 3;
                EntranceSceneCtrl.Instance.SendEvent(UIEventDefineEnum.ObjInitializeProgress, loadingProgress);
                check = 0;
                yield return Yielders.GetWaitForEndOfFrame();
            }
        }


        check = 0;
        createTerrainCount = 0;
        var terrainDic = GameData.gridItemInfo.GetEnumerator();
        while (terrainDic.MoveNext())
        {
            check++;
            createTerrainCount++;
            terrainDic.Current.Value.SetTerrSprite();
            if (check >= 500)
            {
                // Divides by TableMgr's count, so this phase's progress assumes gridItemInfo holds
                // one entry per table row.
                float loadingProgress = (createTerrainCount / totalTerrainCount) / 3 + 0.33333f;
                EntranceSceneCtrl.Instance.SendEvent(UIEventDefineEnum.ObjInitializeProgress, loadingProgress);
                check = 0;
                yield return Yielders.GetWaitForEndOfFrame();
            }
        }
        List<ExistBuildingInfo> buildingList = PlayerDate.Instance.FarmingBuildingMode.GetAllBuildingInfo();
        yield return CreateAllBuildings(buildingList, true);
        PlayerDate.Instance.SendEvent(UIEventDefineEnum.InitializeObjOver);
    }
    private void GetMapBlockLine(int _id, InitializeTerrainData infos)
    {
        if (_id % 10000 <= 35)
        {
            GetMapBlockRow(_id, 0,infos);
        }
        else if (_id % 10000 <= 70)
        {
            GetMapBlockRow(_id, 1,infos);
        }
        else if (_id % 10000 <= 115)
        {
            GetMapBlockRow(_id, 2,infos);
        }

    }

    private void GetMapBlockRow(int _id, int line, InitializeTerrainData infos)
    {
        // id*0.0001 chooses the offset: up to 20 adds 0, 40 adds 3, 60 adds 6, 80 adds 9. Grid
        // 250040 gives 25.004 and remainder 40, so it goes to parentList[1+3], the child map5; ids
        // above 80 create nothing.
        if (_id * 0.0001 <= 20)
        {
            CreatItem(_id, parentList[line],true,infos);
        }
        else if (_id * 0.0001 <= 40)
        {
            CreatItem(_id, parentList[line + 3], true,infos);
        }
        else if (_id * 0.0001 <= 60)
        {
            CreatItem(_id, parentList[line + 6], true, infos);
        }
        else if (_id * 0.0001 <= 80)
        {
            CreatItem(_id, parentList[line + 9], true, infos);
        }

    }

    private void CreatItem(int gridId, Transform _panert,bool isEditor=false, InitializeTerrainData info=null)
    {
         // Dictionary.Add throws on a duplicate grid, and info must be non-null despite its
         // default value.
         GameData.gridItemInfo.Add(gridId, new TerrainInfo(gridId, _panert,info.type, info.status));
    }

    private bool IsCheckBuildingGold(int type)
    {
        // A positive RepertoryCount makes the placement free: true is returned and nothing is
        // charged.
        if(PanelTheShopModel.GetProductShopData(operatingBuilding.mBuildingInfo.buildingId).RepertoryCount > 0)
        {
            return true;
        }
        switch (type)
        {
            case 1:
                int gold;
                // A single price is used as is; otherwise the price is taken from the gold array
                // at the product's ExistCount. It is then multiplied by the opera-house money buff
                // and floored, e.g. 100 times 0.8 gives 80 gold.
                if (operatingBuilding.mBuildingInfo.gold.Length == 1)
                {
                    gold = operatingBuilding.mBuildingInfo.gold[0];
                }
                else
                {
                    gold = operatingBuilding.mBuildingInfo.gold[PanelTheShopModel
                        .GetProductShopData(operatingBuilding.mBuildingInfo.buildingId).ExistCount];
                }
                gold = Mathf.FloorToInt(gold * OperahouseSystem.instance.GetBuffType_Value(OperahouseSystem.pm_MoneyDecorative));
                if (GamePlayerModel.UserData.Gold >= gold)
                {
                    GamePlayerModel.ChangePlayerData(APPlayerDaterEnum.gold, -gold, selectItem.position);
                    TownHallModel.AddAchievement(AchievementType.SpendGold, gold);
                    return true;
                }
                else
                {
                    // With too little gold the cover tip is shown, the editor hidden and
                    // ClearCreatingOneBuilding raised, which destroys the pending building; the
                    // diamond branch does the same.
                    infoStruct _info = new infoStruct(null, 0, transform, gold);
                    UIEventManger.Instance.SendEvent(UIEventDefineEnum.ChangeCoverTip, _info);
                    UIEventManger.Instance.SendEvent(UIEventDefineEnum.HideGameEditor);
                    SendEvent(UIEventDefineEnum.ClearCreatingOneBuilding);
                }
                break;
            case 2:
                gold = operatingBuilding.mBuildingInfo.dic;

                if (GamePlayerModel.UserData.Diamond >= gold)
                {
                    // The diamond spend is reported to the analytics model only when the price is
                    // positive; a zero price still passes and deducts nothing.
                    if(gold > 0)
                    {
                        TDGAModel.ExpendDiamondConsume(gold, ExpendDiamondType.BuiltBuilding);
                    }
                    GamePlayerModel.ChangePlayerData(APPlayerDaterEnum.diamond, -gold, selectItem.position);
                    return true;
                }
                else
                {
                    infoStruct _info = new infoStruct(null, 1, transform, gold);
                    UIEventManger.Instance.SendEvent(UIEventDefineEnum.ChangeCoverTip, _info);
                    UIEventManger.Instance.SendEvent(UIEventDefineEnum.HideGameEditor);
                    SendEvent(UIEventDefineEnum.ClearCreatingOneBuilding);
                }
                break;
            case 3:
                gold = operatingBuilding.mBuildingInfo.specialGoodsCost;
                if (GamePlayerModel.UserData.ActivityCurrency >= gold)
                {
                    GamePlayerModel.ChangePlayerData(APPlayerDaterEnum.activityMonetary, -gold, selectItem.position);
                    return true;
                }
                else
                {
                    // On a shortfall the get-pool panel receives a fixed id, the currency owned,
                    // the cost and the missing amount; the pending building stays in place.
                    List<int> list = new List<int>();
                    list.Add(150031);
                    list.Add(GamePlayerModel.UserData.ActivityCurrency);
                    list.Add(operatingBuilding.mBuildingInfo.specialGoodsCost);
                    list.Add(operatingBuilding.mBuildingInfo.specialGoodsCost - GamePlayerModel.UserData.ActivityCurrency);
                    infoStruct _info = new infoStruct(list, 2, transform, 0);
                    UIEventManger.Instance.SendEvent(UIEventDefineEnum.OPENGETPOOL, _info, 0);
                }
                break;
            case 4:
                // itemsCost holds an item id and a count. With 3 owned and 5 needed the panel
                // receives the id, 3, 5 and 2.
                int _itemId = operatingBuilding.mBuildingInfo.itemsCost[0];
                gold = operatingBuilding.mBuildingInfo.itemsCost[1];
                if(BackpackModel.GetItemCount(_itemId) >= gold)
                {
                    BackpackModel.RemoveItem(_itemId, gold);
                    return true;
                }
                else
                {
                    List<int> list = new List<int>();
                    list.Add(_itemId);
                    list.Add(BackpackModel.GetItemCount(_itemId));
                    list.Add(gold);
                    list.Add(gold - BackpackModel.GetItemCount(_itemId));
                    infoStruct _info = new infoStruct(list, 2, transform, 0);
                    UIEventManger.Instance.SendEvent(UIEventDefineEnum.OPENGETPOOL, _info, 0);
                }
                break;
        }
        return false;
    }
}
