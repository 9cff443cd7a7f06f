/*
 * Turns touch and mouse gestures into camera panning, pinch zoom and taps or long presses on map
 * objects for an orthographic 2D camera over a grid map. Start subscribes OnDrag, OnPinch, OnTap
 * and OnLongPress to their recognizers, and Update samples each new press first to record whether
 * it lands on UI and whether it hits a built object, which switches mapOperation between panning
 * the map and dragging an object. Every camera move passes through CorrectPosition so the view
 * stays inside the map rectangle computed in Start. Taps and long presses are routed by
 * GameData.GameState and player model into events sent through EntranceSceneCtrl, and a long press
 * sets isLongPress so that the following tap is handled differently.
 */
using UnityEngine;
using System;
using DG.Tweening;
using UnityEngine.EventSystems;
using System.Collections.Generic;

/// <summary>
/// Chooses what a drag does: pan the camera, or move a selected object with the camera
/// edge-scrolling behind it.
/// </summary>
public enum MapOperation
{
    DragMap,
    DragObject,
}

/// <summary>
/// Single scene-wide instance published through Instance in Awake; also registered as an event
/// listener for the two map-operation events handled in HandleEvent.
/// </summary>
public class MapMgr : EventNode, IEventListener
{
    public DragRecognizer drag;
    public PinchRecognizer pinch;
    public TapRecognizer tap;
    public LongPressRecognizer longPress;

    public Camera gameCamera;
    public MapOperation mapOperation;

    public const float NORMAL_ORTHOGRAPHIC_SIZE = 3.5f;
    public const float ENTER_GAME_ORTHOGRAPHIC_SIZE = 4f;
    public const float BACK_FROM_FRIEND_ORTHOGRAPHIC_SIZE = 5f;
    /// <summary>
    /// Duration used for the edge-scroll and include-target camera tweens; MoveCamera may still
    /// stretch short moves to 0.3 seconds.
    /// </summary>
    private float cameraMoveTimeForDragging = 0.2f;

    /// <summary>
    /// Scales the pinch delta before it changes orthographicSize, so zoom responds at less than one
    /// world unit per pinched pixel.
    /// </summary>
    private const float pinchSpeed = 0.4f;
    private const float correctOrthographicSizeTime = 0.25f;
    /// <summary>
    /// Pinch may overshoot maxOrthographicSize by this much while fingers are down; on release the
    /// size tweens back to the maximum.
    /// </summary>
    private const float maxOrthographicSizeExceed = 1f;
    /// <summary>
    /// Pinch may undershoot minOrthographicSize by this much before springing back on release.
    /// </summary>
    private const float minOrthographicSizeExceed = 0.5f;

    public static Action<int> Event_GameTerrainEditor_Drag;
    public static Action<int> Event_GameTerrainEditor_DragStart;
    public static Action<int> Event_GameTerrainEditor_Tap;
    /// <summary>
    /// Set while an arrow tip from a long press is shown and cleared by ArrowTipHide; readable by
    /// other classes.
    /// </summary>
    public static bool IsBuildingLongPress = false;

    /// <summary>
    /// The grid dimensions below fix the map size in world units; Start turns them into
    /// mapUnitWidth and mapUnitHeight.
    /// </summary>
    private int mapGridPixelWidth = 128;
    private int mapGridPixelHeight = 64;
    private float mapGridPixelPerUnit = 100;
    private int mapGridWidthCount = 48;
    private int mapGridHeightCount = 58;

    private float mapUnitWidth;
    private float mapUnitHeight;
    private bool isPlayingCameraScaleIn;
    /// <summary>
    /// Last drag movement in screen pixels, decayed toward zero in Update to give the camera
    /// inertia after release.
    /// </summary>
    private Vector2 dragEndDeltaMove = new Vector2();
    private bool shouldMoveAfterDragEnd;
    private bool isCameraMoving;
    /// <summary>
    /// Captured once per press in Update so every gesture belonging to that press is ignored if it
    /// began on UI.
    /// </summary>
    private bool isTouchOnUGUI;
    /// <summary>
    /// Name compared against the tapped building so the scale tween for UI-bearing buildings is not
    /// replayed on the same target.
    /// </summary>
    private string nextClick = string.Empty;
    private UpArrowTips arrowTips;
    /// <summary>
    /// Set by a long press (or by a hidden arrow tip) and cleared at the end of OnTap, so it
    /// changes handling of exactly the next tap.
    /// </summary>
    private bool isLongPress;

    /// <summary>
    /// World units per screen pixel on the vertical axis: the view height (2 × size) over pixel
    /// height; size 3.5 on a 1080-pixel screen gives 7 / 1080 ≈ 0.0065.
    /// </summary>
    private float PixelToOrthographicSizeRatio { get { return gameCamera.orthographicSize * 2 / gameCamera.pixelHeight; } }
    /// <summary>
    /// Half view width derived from orthographicSize with a fixed divisor instead of the camera's
    /// live aspect ratio, so clamping and edge scrolling assume that fixed screen shape.
    /// </summary>
    private float CameraOrthoHalfWidth
    {
        get
        {
            return gameCamera.orthographicSize / 0.5622189f;
        }
    }
    private float CameraOrthoHalfHeight
    {
        get
        {
            return gameCamera.orthographicSize;
        }
    }

    /// <summary>
    /// Hard zoom bounds applied during a pinch; the upper one is set to half the map height in
    /// Start.
    /// </summary>
    private float minOrthographicSizeLimit = 1f;
    private float maxOrthographicSizeLimit;
    /// <summary>
    /// Soft zoom bounds the camera settles back to after a pinch; GameStateChanged switches the
    /// maximum between 6 and the hard limit.
    /// </summary>
    private float maxOrthographicSize = 6f;
    private float minOrthographicSize = 2.5f;

    /// <summary>
    /// Priority reported to the event system; always 0.
    /// </summary>
    public int EventProority
    {
        get
        {
            return 0;
        }
    }
    public static MapMgr Instance { get; private set; }

    /// <summary>
    /// Runs before Start, so Instance and the starting camera pose exist before other objects'
    /// Start methods query them.
    /// </summary>
    void Awake()
    {
        Instance = this;

        //初始化为主场景中心的位置
        Vector3 centerPos = MapBase.GetGridPosById(210040);
        // Z of -10 keeps the camera in front of the map sprites; MoveCamera forces the same value.
        gameCamera.transform.position = new Vector3(centerPos.x, centerPos.y, -10);
        gameCamera.orthographicSize = ENTER_GAME_ORTHOGRAPHIC_SIZE;

        GameData.Event_GameStateChanged += GameStateChanged;
    }

    /// <summary>
    /// Subscribes gesture handlers and computes map bounds; CorrectPosition depends on mapUnitWidth
    /// and mapUnitHeight, so no camera move should be clamped before this runs.
    /// </summary>
    void Start()
    {
        drag.OnGesture += OnDrag;
        pinch.OnGesture += OnPinch;
        tap.OnGesture += OnTap;
        longPress.OnGesture += OnLongPress;
        EntranceSceneCtrl.Instance.AttachEventListener(new ushort[] { EventID.MapMgr_SetMapOperationAsDragMap, EventID.MapMgr_SetMapOperationAsDragObject }, this);

        // With the field values, height is 58 × 64 / 100 = 37.12 units and width 48 × 128 / 100 =
        // 61.44 units; the max size limit becomes 18.56, showing the full map height.
        mapUnitHeight = mapGridHeightCount * mapGridPixelHeight / mapGridPixelPerUnit;
        mapUnitWidth = mapGridWidthCount * mapGridPixelWidth / mapGridPixelPerUnit;
        maxOrthographicSizeLimit = mapUnitHeight / 2;
        maxOrthographicSize = maxOrthographicSizeLimit;
    }

    void Update()
    {
        // On each new press: record the UI hit, cancel any remaining inertia, and in normal play
        // check whether the press starts on a built object.
        if (Input.GetMouseButtonDown(0))
        {
            isTouchOnUGUI = IsTouchOnUGUI();
            shouldMoveAfterDragEnd = false;
            dragEndDeltaMove = Vector2.zero;

            if (GameData.GameState != GameState.OpenUI && mapOperation == MapOperation.DragMap)
            {
                shouldMoveAfterDragEnd = false;
                dragEndDeltaMove = Vector2.zero;

                // Casts from the pressed world point along +Z, up to 100 units, against the
                // BuiltObject layer only; a hit turns the upcoming drag into an object drag.
                RaycastHit2D ray_hit_building = Physics2D.Raycast(gameCamera.ScreenToWorldPoint(Input.mousePosition), Vector3.forward, 100, 1 << LayerMask.NameToLayer("BuiltObject"));
                if (ray_hit_building && ray_hit_building.transform != null)
                {
                    mapOperation = MapOperation.DragObject;
                }
            }
        }
        // Releasing always returns to map panning, so DragObject lasts at most one press unless an
        // event sets it again.
        if (Input.GetMouseButtonUp(0))
        {
            mapOperation = MapOperation.DragMap;
        }

        // Inertia: each frame the stored pixel delta springs toward zero and the camera moves by
        // it, converted to world units, in the direction of a drag.
        if (shouldMoveAfterDragEnd)
        {
            dragEndDeltaMove = MathUtilLite.SpringLerp(dragEndDeltaMove, Vector2.zero, 5, Time.deltaTime);
            Vector3 targetPos = gameCamera.transform.position;
            targetPos.x -= dragEndDeltaMove.x * PixelToOrthographicSizeRatio;
            targetPos.y -= dragEndDeltaMove.y * PixelToOrthographicSizeRatio;

            MoveCameraInstant(targetPos);

            // Once the delta falls below one pixel, inertia stops and the same check event as a
            // slow drag end is sent.
            if (dragEndDeltaMove.magnitude < 1)
            {
                shouldMoveAfterDragEnd = false;
                dragEndDeltaMove = Vector2.zero;
                EntranceSceneCtrl.Instance.SendEvent(EventID.MapMgr_CheckAndPopNewBuilding);
            }
        }
    }

    /// <summary>
    /// In CaptureScreen the soft maximum rises to the hard limit so the whole map height can fit;
    /// any other state restores 6.
    /// </summary>
    void GameStateChanged(GameState newState, GameState oldState)
    {
        if (newState == GameState.CaptureScreen)
        {
            maxOrthographicSize = maxOrthographicSizeLimit;
        }
        else
        {
            maxOrthographicSize = 6;
        }
    }

    /// <summary>
    /// Tweens the camera to a clamped target and returns the tweener, or returns null when moveTime
    /// is 0 and the move is instant; the z of the target is always replaced with -10.
    /// </summary>
    public Tweener MoveCamera(Vector3 targetPosition, float moveTime = 0.2f, Action endCallback = null, Ease easeType = Ease.OutQuad)
    {
        targetPosition.z = -10;
        targetPosition = CorrectPosition(targetPosition);
        if (moveTime == 0)
        {
            MoveCameraInstant(targetPosition);
            return null;
        }

        //根据要移动的距离调整需要的时间
        float distance = Vector3.Distance(gameCamera.transform.position, targetPosition);
        // Moves shorter than the view half-height get proportionally less time, but never under
        // 0.3 s: with size 3.5, a distance of 1.75 halves 0.2 to 0.1, which is raised to 0.3.
        if (distance < gameCamera.orthographicSize)
        {
            moveTime *= distance / gameCamera.orthographicSize;
            if (moveTime < 0.3f)
            {
                moveTime = 0.3f;
            }
        }
        // isCameraMoving stays true until OnComplete runs; OnDrag relies on it to avoid stacking
        // edge-scroll tweens.
        isCameraMoving = true;
        Tweener tweenCore = gameCamera.transform.DOMove(targetPosition, moveTime).OnComplete(delegate ()
        {
            isCameraMoving = false;
            if (endCallback != null)
                endCallback();
        }).SetEase(easeType);
        return tweenCore;
    }

    /// <summary>
    /// Clamps every position via CorrectPosition, so no caller can put the view outside the map.
    /// </summary>
    void MoveCameraInstant(Vector3 targetPosition)
    {
        gameCamera.transform.position = CorrectPosition(targetPosition);
    }

    /// <summary>
    /// Moves the camera only as far as needed for the union of the target's renderer bounds to fit
    /// inside the view; returns without moving when there are no renderers.
    /// </summary>
    public void MoveCameraToIncludePosition(GameObject target)
    {
        Renderer[] renderers = target.GetComponentsInChildren<Renderer>();
        int length = renderers.Length;
        if (length == 0)
        {
            return;
        }

        // The first renderer seeds the union even if it has zero size; later zero-width or
        // zero-height bounds are skipped.
        Bounds targetBounds = renderers[0].bounds;
        for (int i = 1; i < length; i++)
        {
            if (renderers[i].bounds.size.x == 0 || renderers[i].bounds.size.y == 0)
            {
                continue;
            }

            Vector2 targetMin = targetBounds.min;
            Vector2 targetMax = targetBounds.max;
            targetMin.x = Mathf.Min(targetMin.x, renderers[i].bounds.min.x);
            targetMin.y = Mathf.Min(targetMin.y, renderers[i].bounds.min.y);
            targetMax.x = Mathf.Max(targetMax.x, renderers[i].bounds.max.x);
            targetMax.y = Mathf.Max(targetMax.y, renderers[i].bounds.max.y);
            targetBounds.min = targetMin;
            targetBounds.max = targetMax;
        }

        // Half-extents left for the target's center: a 12-unit-wide view and a 2-unit-wide target
        // leave 6 − 1 = 5 units on each side.
        float halfWidth = CameraOrthoHalfWidth - targetBounds.size.x / 2;
        float halfHeight = CameraOrthoHalfHeight - targetBounds.size.y / 2;
        Vector3 totalMove = targetBounds.center - gameCamera.transform.position;
        totalMove.z = 0;
        // Amount by which the center lies beyond that margin; with the center 7 units right of the
        // camera and margin 5, xExceed is 2 and the camera shifts 2 units right.
        float xExceed = Mathf.Abs(totalMove.x) - halfWidth;
        float yExceed = Mathf.Abs(totalMove.y) - halfHeight;
        int symbolX = totalMove.x > 0 ? 1 : -1;
        int symbolY = totalMove.y > 0 ? 1 : -1;

        Vector3 exceedMove = Vector3.zero;
        if (xExceed > 0)
        {
            exceedMove.x = xExceed * symbolX;
        }
        if (yExceed > 0)
        {
            exceedMove.y = yExceed * symbolY;
        }

        Vector3 destination = gameCamera.transform.position + exceedMove;
        MoveCamera(destination, cameraMoveTimeForDragging);
    }

    /// <summary>
    /// Re-clamps the current position, for use after the view size has changed.
    /// </summary>
    private void CorrectCameraPosition()
    {
        MoveCameraInstant(gameCamera.transform.position);
    }

    /// <summary>
    /// When the tutorial section is complete, tweens zoom to the normal size over one second and
    /// blocks pinch and drag meanwhile; otherwise it snaps straight to the normal size.
    /// </summary>
    public void PlayEnterGameCameraScaleIn()
    {
        if (TutorialModel.IsTutorialComplete(TutorialSection.Limit))
        {
            isPlayingCameraScaleIn = true;
            DOTween.To(() => gameCamera.orthographicSize, x => gameCamera.orthographicSize = x, MapMgr.NORMAL_ORTHOGRAPHIC_SIZE, 1).OnComplete(delegate ()
            {
                isPlayingCameraScaleIn = false;
            });
        }
        else
        {
            isPlayingCameraScaleIn = false;
            gameCamera.orthographicSize = MapMgr.NORMAL_ORTHOGRAPHIC_SIZE;
        }
    }

    /// <summary>
    /// Sets the wider return size, pans to _pos and then zooms in; MoveCamera uses its default 0.2
    /// s here, so it returns a tweener rather than null.
    /// </summary>
    public void PlayVisitIslandCameraScaleIn(Vector3 _pos)
    {
        gameCamera.orthographicSize = BACK_FROM_FRIEND_ORTHOGRAPHIC_SIZE;
        Tweener t = MoveCamera(_pos);
        // DOTween keeps one OnComplete callback, so this replaces the one set in MoveCamera;
        // isCameraMoving must therefore be cleared here as well.
        t.OnComplete(delegate()
        {
            isCameraMoving = false;
            PlayEnterGameCameraScaleIn();
        });
    }

    /// <summary>
    /// Clamps a camera center so the view stays inside the map rectangle from (0, 0) to
    /// (mapUnitWidth, mapUnitHeight); z passes through unchanged.
    /// </summary>
    private Vector3 CorrectPosition(Vector3 originPosition)
    {
        // top and bottom are the lowest and highest allowed center Y: at size 3.5 the center Y
        // stays within 3.5 and 37.12 − 3.5 = 33.62.
        float top = CameraOrthoHalfHeight;
        float bottom = mapUnitHeight - CameraOrthoHalfHeight;
        float left = CameraOrthoHalfWidth;
        float right = mapUnitWidth - CameraOrthoHalfWidth;
        float minX, maxX, minY, maxY;
        // When the view is wider than the map the range is inverted, so the camera is pinned to
        // the map's middle instead.
        if (left > right)
        {
            minX = maxX = (right + left) / 2;
        }
        else
        {
            minX = left;
            maxX = right;
        }
        // Same for height: at size 20, top 20 exceeds bottom 17.12, so Y is fixed at 18.56.
        if (top > bottom)
        {
            minY = maxY = (bottom + top) / 2;
        }
        else
        {
            minY = top;
            maxY = bottom;
        }

        originPosition.x = Mathf.Clamp(originPosition.x, minX, maxX);
        originPosition.y = Mathf.Clamp(originPosition.y, minY, maxY);

        return originPosition;
    }

    /// <summary>
    /// Handles a completed tap: ignores it during OpenUI or when the press began on UI, then
    /// dispatches by debug setting, player model and game state; isLongPress is always cleared at
    /// the end, except on the early returns.
    /// </summary>
    public virtual void OnTap(TapGesture gesture)
    {
        if (GameData.GameState == GameState.OpenUI || isTouchOnUGUI) return;

        Vector3 playPosition = gameCamera.ScreenToWorldPoint(Input.mousePosition);
        // While the debug recycle setting is on, a tap on a layer-8 object recycles normal
        // buildings (server request, local model removal, object destroyed) and shows a tip for
        // others; no other tap handling happens.
        if (PlayerProfile.LoadDebugIsClickRecyli())
        {
            if (gesture.Selection.layer == 8)
            {
                BuildingBase buildMode = gesture.Selection.transform.parent.GetComponent<BuildingBase>();

                if (buildMode.mBuildingInfo.buildingType == (int)BuildingType.Building_NomallyBuilding)
                {
                    RALREREL.Client_request_recyle data = new RALREREL.Client_request_recyle();
                    data.grid = (uint)buildMode.mGridId;
                    data.recyle_id = (uint)buildMode.mBuildingInfo.buildingId;
                    NetMgr.Instance.Send(ProtoIndexes.Client_request_recyle, data);
                    PlayerDate.Instance.FarmingBuildingMode.RemoveBuildingByGrid(buildMode.mGridId, buildMode.mBuildingInfo.buildingId);
                    GameObject.Destroy(buildMode.gameObject);
                }
                else
                {
                    UIEventManger.Instance.SendEvent(UIEventID.UIMgr_TipCtrl_AddNewTip, "这建筑不能回收！！！", gameCamera.ScreenToWorldPoint(Input.mousePosition) - new Vector3(-1, 1));
                }
            }
            return;
        }

        // On a friend's island only an opening event is possible; the grid id comes from the
        // parent's name and the building id from the object's name.
        if (GameData.curPlayerModel == PlayerModel.FirendModel)
        {
            if (gesture.Selection)
            {
                if (gesture.Selection.layer == 14
                    || gesture.Selection.layer == 11
                    || gesture.Selection.layer == 13)
                    return;

                int gridId = 0;
                int buildingId = 0;
                // TryParse leaves 0 in the id when a name is not a number, and that 0 is passed to
                // IsCanOpenBuilding.
                int.TryParse(gesture.Selection.transform.parent.name, out gridId);
                int.TryParse(gesture.Selection.name, out buildingId);

                if (PlayerDate.Instance.mFriendIsLandModel.IsCanOpenBuilding(gridId, buildingId))
                {
                    EntranceSceneCtrl.Instance.SendEvent(EventID.HomePage_HomePageScreenClicked, gridId, buildingId);
                }
            }
        }
        else
        {
            switch (GameData.GameState)
            {
                case GameState.HomePage:
                case GameState.PlantingAndHarvest:
                    {
                        // Any tap first dismisses an open arrow tip; its hide callback may set
                        // isLongPress, which is read immediately below.
                        if (arrowTips != null)
                            ArrowTipHide();

                        if (!isLongPress)
                        {
                            if (gesture.Selection != null)
                            {
                                if (gesture.Selection.layer == 14
                                    || gesture.Selection.layer == 12
                                    || gesture.Selection.layer == 5)
                                    return;

                                if (gesture.Selection.layer == 11)
                                {
                                    gesture.Selection.transform.parent.GetComponent<RandomReward>().OnDes();
                                }
                                else if (gesture.Selection.layer == 13)
                                {
                                    UIEventManger.Instance.SendEvent(UIEventID.UIMgr_TipCtrl_AddNewTip, TableMgr.GetLanguageValue(564), playPosition);
                                    SoundMgr.Instance.PlaySound("UI_negtive");

                                    // The squash-and-return tween only starts when none is running
                                    // on the object, so rapid taps do not restart it.
                                    if (!DOTween.IsTweening(gesture.Selection.transform))
                                    {
                                        gesture.Selection.transform.DOKill();
                                        gesture.Selection.transform.DOScale(new Vector3(1.035f, 0.965f, 1), 0.2f).OnComplete(delegate ()
                                            {
                                                gesture.Selection.transform.DOScale(Vector3.one, 0.1f);
                                            });
                                    }
                                }
                                else if (gesture.Selection.layer == 15)//雪堆
                                {
                                    // The parent's name and the object's name are parsed as
                                    // integers with int.Parse, which throws if either is not
                                    // numeric.
                                    EntranceSceneCtrl.Instance.SendEvent(45, int.Parse(gesture.Selection.transform.parent.name), int.Parse(gesture.Selection.name));
                                }
                                else if (gesture.Selection.name == "100001" && !gesture.Selection.transform.GetChild(0).gameObject.activeSelf)
                                {//清除水
                                    playPosition.z = 0;

                                    EntranceSceneCtrl.Instance.simplePool.GetGo<Effect_Water>().InitData(playPosition);
                                    EntranceSceneCtrl.Instance.SendEvent(45, int.Parse(gesture.Selection.transform.parent.name), int.Parse(gesture.Selection.name));
                                }
                                else
                                {
                                    BuildingBase nowBuildingScript = gesture.Selection.transform.parent.GetComponent<BuildingBase>();
                                    if (nowBuildingScript.mCurBuildingType == BuildingType.Building_DecoraTionSkeleton || nowBuildingScript.mCurBuildingType == BuildingType.Housing
                                        || nowBuildingScript.mCurBuildingType == BuildingType.Building_PlantingResources || nowBuildingScript.mCurBuildingType == BuildingType.Building_Obstacle)
                                    {
                                        SoundMgr.Instance.PlaySound("tap-Funitrue");
                                    }
                                    
                                    // Making-resource buildings play the scale tween when not
                                    // already tweening, plus a negative sound when in state 1 and
                                    // level[0] is above the player's level.
                                    if (nowBuildingScript.mBuildingInfo.buildingType == (int)BuildingType.Building_MakingResources && !DOTween.IsTweening(nowBuildingScript.mCacheTransfrom)) 
                                    {
                                        nowBuildingScript.CacheTransFromScaleDoTween();
                                        if (nowBuildingScript.buildingState == 1 && nowBuildingScript.mBuildingInfo.level[0] > GamePlayerModel.UserData.Level)
                                        {
                                            SoundMgr.Instance.PlaySound("UI_negtive");
                                        }
                                    }

                                    // For buildings whose uiType is neither of the two listed
                                    // types, the scale tween plays when nextClick differs from the
                                    // cached transform's name; nextClick then takes the parent's
                                    // name.
                                    if (nowBuildingScript.mBuildingInfo.uiType != (int)CommonUiType.CommonUiType_ClickForUI
                                        && nowBuildingScript.mBuildingInfo.uiType != (int)CommonUiType.CommonUiType_NoForUI
                                        && nowBuildingScript.mBuildingInfo.buildingType != (int)BuildingType.Building_MakingResources
                                        && nextClick != nowBuildingScript.mCacheTransfrom.name)
                                    {
                                        nextClick = gesture.Selection.transform.parent.name;
                                        nowBuildingScript.CacheTransFromScaleDoTween();
                                    }

                                    // Every building tap sends both event 45 and the common click
                                    // event, after the feedback above.
                                    EntranceSceneCtrl.Instance.SendEvent(45, nowBuildingScript.mGridId, nowBuildingScript.mBuildingInfo.buildingId);
                                    EntranceSceneCtrl.Instance.SendEvent(EventID.CommonClick_HomePage, nowBuildingScript.mGridId, playPosition);
                                }

                            }
                            else
                            {
                                // An empty-ground tap converts the world point to a grid id;
                                // gridItemInfo is indexed with it directly.
                                playPosition.z = 0;
                                int gridid = MapBase.GetGridIdByPos(playPosition);
                                if (GameData.gridItemInfo[gridid].GetTerrainType() == (int)TerrainType.TerrainType_Snow)
                                {
                                    EntranceSceneCtrl.Instance.simplePool.GetGo<Effect_Water>().InitData(playPosition);
                                }
                                else
                                {
                                    SoundMgr.Instance.PlaySound("TapGround");
                                    EntranceSceneCtrl.Instance.simplePool.GetGo<Effect_Terrain>().InitData(playPosition);
                                }

                                EntranceSceneCtrl.Instance.SendEvent((int)EventID.PlantingRelated_TouchTerrain_HomePage, gridid);
                            }
                        }
                        else if (!UIMgr.Instance.isOpenUI("PlantingfieldUI") && !UIMgr.Instance.isOpenUI("PanelRenewResourcesUI"))
                        {
                            EntranceSceneCtrl.Instance.SendEvent((int)EventID.PlantingRelated_TouchTerrain_HomePage, MapBase.GetGridIdByPos(playPosition));
                        }

                    }
                    break;
                case GameState.PlaceShopItem:
                    {
                        EntranceSceneCtrl.Instance.SendEvent((int)EventID.Shop_PlaceItemMapInput, playPosition);
                    }
                    break;
                case GameState.EditTerrain_Drag:
                    {
                        if (Event_GameTerrainEditor_Tap != null)
                        {
                            Event_GameTerrainEditor_Tap(MapBase.GetGridIdByPos(playPosition));
                        }
                    }
                    break;
                case GameState.EditBuilding:
                    {
                        // Building edit: taps following a long press are ignored; otherwise
                        // movable layer-8 buildings become focused and anything else sends the
                        // show-movable-building event.
                        if (!isLongPress)
                        {
                            if (gesture.Selection != null && gesture.Selection.layer == 8)
                            {
                                BuildingBase nowBuildingScript = gesture.Selection.transform.parent.GetComponent<BuildingBase>();

                                if (nowBuildingScript.mBuildingInfo.isCanMove == 1)
                                {
                                    // This building id is focusable only once buildingState
                                    // reaches 4.
                                    if (nowBuildingScript.mBuildingInfo.buildingId == 60006)
                                    {
                                        if (nowBuildingScript.buildingState >= 4)
                                        {
                                            EntranceSceneCtrl.Instance.SendEvent((int)EventID.BuildingMode_SetFocusBuilding, nowBuildingScript);
                                        }
                                        else
                                        {
                                            EntranceSceneCtrl.Instance.SendEvent((int)EventID.HomePageMode_HandleStateSwitch_ShowNowMovableBuilding, playPosition);
                                        }
                                    }
                                    else
                                    {
                                        EntranceSceneCtrl.Instance.SendEvent((int)EventID.BuildingMode_SetFocusBuilding, nowBuildingScript);
                                    }
                                }
                                else
                                {
                                    EntranceSceneCtrl.Instance.SendEvent((int)EventID.HomePageMode_HandleStateSwitch_ShowNowMovableBuilding, playPosition);
                                }
                            }
                            else
                            {
                                EntranceSceneCtrl.Instance.SendEvent((int)EventID.HomePageMode_HandleStateSwitch_ShowNowMovableBuilding, playPosition);
                            }
                        }
                    }
                    break;
                case GameState.GMEdit:
                    {
                        EntranceSceneCtrl.Instance.SendEvent(EventID.GMMgr_GetEditBuilding, playPosition);
                    }
                    break;
            }
        }
        isLongPress = false;
    }

    /// <summary>
    /// Ignored for UI touches, a friend's island and the OpenUI state; it acts only in HomePage and
    /// only on layer-8 objects while neither planting UI is open.
    /// </summary>
    public virtual void OnLongPress(LongPressGesture gesture)
    {
        if (isTouchOnUGUI || GameData.curPlayerModel == PlayerModel.FirendModel || GameData.GameState == GameState.OpenUI)
            return;

        if (gesture.Selection != null && GameData.GameState == GameState.HomePage)
        {
            if (gesture.Selection.layer != 8)
            {
                return;
            }
            if (UIMgr.Instance.isOpenUI("PlantingfieldUI") || UIMgr.Instance.isOpenUI("PanelRenewResourcesUI"))
                return;
          
            BuildingBase nowBuildingScript = gesture.Selection.transform.parent.GetComponent<BuildingBase>();
       
            // Objects with this building id get no long-press response.
            if (nowBuildingScript.mBuildingInfo.buildingId == 100001) return;

            //预告建筑建造中状态长按提示
            if (nowBuildingScript.mBuildingInfo.isCanMove == 0 
                || (nowBuildingScript.mBuildingInfo.buildingType == (int)BuildingType.Building_MakingResources 
                    && nowBuildingScript.buildingState == 1))
            {
                // Setting isLongPress here makes the tap that ends this press skip normal HomePage
                // handling.
                isLongPress = true;

                UIEventManger.Instance.SendEvent(UIEventID.UIMgr_TipCtrl_AddNewTip, TableMgr.GetLanguageValue(349), nowBuildingScript.mCacheTransfrom.position);
                SoundMgr.Instance.PlaySound("UI_negtive");
            }
            else if (arrowTips == null)
            {
                IsBuildingLongPress = true;
                arrowTips = EntranceSceneCtrl.Instance.simplePool.GetGo<UpArrowTips>();
                arrowTips.InitData(nowBuildingScript, ArrowTipHide);
            }
        }
    }

    /// <summary>
    /// Pinch pans by the fingers' movement and zooms by the pinch delta, both converted from pixels
    /// to world units; it is skipped during the enter-game zoom tween.
    /// </summary>
    private void OnPinch(PinchGesture gesture)
    {
        if (GameData.GameState == GameState.OpenUI || GameData.GameState == GameState.EditTerrain_Drag)
            return;

        if (isTouchOnUGUI) return;
        if (!isPlayingCameraScaleIn)
        {
            if (gesture.Phase == ContinuousGesturePhase.Updated)
            {
                Vector3 targetPos = gameCamera.transform.position;

                targetPos.x -= gesture.DeltaMove.x * PixelToOrthographicSizeRatio;
                targetPos.y -= gesture.DeltaMove.y * PixelToOrthographicSizeRatio;

                gameCamera.orthographicSize -= gesture.Delta * PixelToOrthographicSizeRatio * pinchSpeed;
                // The first clamp allows a soft overshoot, the second a hard range: with maximum 6
                // the size may reach 7 during the pinch, but never beyond 18.56.
                gameCamera.orthographicSize = Mathf.Clamp(gameCamera.orthographicSize,
                    minOrthographicSize - minOrthographicSizeExceed, maxOrthographicSize + maxOrthographicSizeExceed);

                gameCamera.orthographicSize = Mathf.Clamp(gameCamera.orthographicSize, minOrthographicSizeLimit, maxOrthographicSizeLimit);

                MoveCameraInstant(targetPos);
            }
            // On release an over- or under-zoom tweens back to the soft bound over 0.25 s; the
            // last pinch movement is stored in dragEndDeltaMove.
            if (gesture.Phase == ContinuousGesturePhase.Ended)
            {
                if (gameCamera.orthographicSize > maxOrthographicSize)
                {
                    DOTween.To(() => gameCamera.orthographicSize, x => gameCamera.orthographicSize = x, maxOrthographicSize, correctOrthographicSizeTime);
                }
                else if (gameCamera.orthographicSize < minOrthographicSize)
                {
                    DOTween.To(() => gameCamera.orthographicSize, x => gameCamera.orthographicSize = x, minOrthographicSize, correctOrthographicSizeTime);
                }
                dragEndDeltaMove = gesture.DeltaMove;
            }
        }
    }

    /// <summary>
    /// Pans the map, reports terrain-editor drags, or moves the dragged object with edge scrolling,
    /// depending on mapOperation and game state.
    /// </summary>
    public virtual void OnDrag(DragGesture gesture)
    {
        if (GameData.GameState == GameState.OpenUI || isTouchOnUGUI || isPlayingCameraScaleIn)
            return;

        Vector3 playPosition = gameCamera.ScreenToWorldPoint(Input.mousePosition);
        // playPosition gets a z of 10 before it is sent to the object-placement events and grid
        // lookups below.
        playPosition.z = 10;

        // A drag start dismisses the arrow tip, reports the touched grid in map mode, and tells
        // the terrain editor which grid the stroke began on.
        if (gesture.Phase == ContinuousGesturePhase.Started)
        {
            if (arrowTips != null)
                ArrowTipHide();

            if (mapOperation == MapOperation.DragMap)
            {
                EntranceSceneCtrl.Instance.SendEvent((int)EventID.PlantingRelated_TouchTerrain_HomePage, MapBase.GetGridIdByPos(gameCamera.ScreenToWorldPoint(Input.mousePosition)), true);
            }
            else if (GameData.GameState == GameState.EditBuilding)//开始拖拽的时候弹起按钮
            {
                EntranceSceneCtrl.Instance.SendEvent((int)EventID.HomePageMode_HandleStateSwitch_ShowNowMovableBuilding, playPosition);
            }
            if (GameData.GameState == GameState.EditTerrain_Drag && Event_GameTerrainEditor_DragStart != null)
            {
                Vector3 playPos = gameCamera.ScreenToWorldPoint(Input.mousePosition);
                playPos.z = 0;
                Event_GameTerrainEditor_DragStart(MapBase.GetGridIdByPos(playPos));
            }
        }
        if (gesture.Phase == ContinuousGesturePhase.Updated)
        {
            if (mapOperation == MapOperation.DragMap)
            {
                // In terrain editing, drags paint grids instead of panning, so the camera stays
                // still.
                if (GameData.GameState == GameState.EditTerrain_Drag)
                {
                    if (Event_GameTerrainEditor_Drag != null)
                    {
                        Event_GameTerrainEditor_Drag(MapBase.GetGridIdByPos(playPosition));
                    }
                }
                else
                {
                    Vector3 targetPos = gameCamera.transform.position;
                    targetPos.x -= gesture.DeltaMove.x * PixelToOrthographicSizeRatio;
                    targetPos.y -= gesture.DeltaMove.y * PixelToOrthographicSizeRatio;

                    MoveCameraInstant(targetPos);
                }
            }
            else if (mapOperation == MapOperation.DragObject)
            {
                // Edge scrolling: pointer offset from the camera center versus the half-view size;
                // with half width 6, an offset of 5.7 leaves 0.3 ≤ 0.5, so the camera tweens 2.85
                // units toward the pointer.
                float xOverWidth = playPosition.x - gameCamera.transform.position.x;
                float yOverHeight = playPosition.y - gameCamera.transform.position.y;
                float actualXOver = CameraOrthoHalfWidth - Mathf.Abs(xOverWidth);
                float actualYOver = CameraOrthoHalfHeight - Mathf.Abs(yOverHeight);
                if (actualXOver <= 0.5f || actualYOver <= 0.5f)
                {
                    // Waits for the current tween to finish, so only one edge-scroll move runs at
                    // a time.
                    if (!isCameraMoving)
                    {
                        Vector3 destination = gameCamera.transform.position;
                        destination.x += xOverWidth * 0.5f;
                        destination.y += yOverHeight * 0.5f;
                        MoveCamera(destination, cameraMoveTimeForDragging, null, Ease.Linear);
                    }
                }

                if (GameData.GameState == GameState.PlaceShopItem)
                {
                    EntranceSceneCtrl.Instance.SendEvent((int)EventID.Shop_PlaceItemMapInput, playPosition);
                }
                else if (GameData.GameState == GameState.EditBuilding)
                {
                    EntranceSceneCtrl.Instance.SendEvent((int)EventID.HomePageMode_HandleStateSwitch_ShowNowMovableBuilding, playPosition);
                }
            }
        }
        else if (gesture.Phase == ContinuousGesturePhase.Ended)
        {
            if (mapOperation == MapOperation.DragMap)
            {
                // A fast release (more than one pixel of last movement) starts inertia in Update;
                // a slow one sends the new-building check at once.
                dragEndDeltaMove = gesture.DeltaMove;

                if (dragEndDeltaMove.sqrMagnitude > 1)
                {
                    shouldMoveAfterDragEnd = true;
                }
                else
                {
                    EntranceSceneCtrl.Instance.SendEvent(EventID.MapMgr_CheckAndPopNewBuilding);
                }
            }
        }
    }

    /// <summary>
    /// Switches mapOperation for the two registered events and always returns false.
    /// </summary>
    public bool HandleEvent(int id, object param1 = null, object param2 = null)
    {
        switch (id)
        {
            case EventID.MapMgr_SetMapOperationAsDragMap:
                mapOperation = MapOperation.DragMap;
                break;
            case EventID.MapMgr_SetMapOperationAsDragObject:
                mapOperation = MapOperation.DragObject;
                break;
        }
        return false;
    }

    /// <summary>
    /// Disables the pinch recognizer component until PinchEnable is called.
    /// </summary>
    public void PinchDisable()
    {
        pinch.enabled = false;
    }

    public void PinchEnable()
    {
        pinch.enabled = true;
    }

    /// <summary>
    /// Used both as the arrow tip's hide callback and called directly; it clears the tip reference
    /// so another long press can show a new one.
    /// </summary>
    void ArrowTipHide()
    {
        // If the tip reports it was hidden, the next tap is treated as following a long press.
        if (arrowTips.GetHide())
        {
            isLongPress = true;
        }
        IsBuildingLongPress = false;
        arrowTips = null;
    }

    /// <summary>
    /// Returns true when the pointer is over any EventSystem raycast target, and also whenever
    /// TutorialModel.CurrentIndex has not passed Index_CloseEditName, which blocks all map input
    /// until then.
    /// </summary>
    protected bool IsTouchOnUGUI()
    {
        PointerEventData eventData = new PointerEventData(EventSystem.current);
        Vector2 point = Input.mousePosition;
        eventData.position = point;
        eventData.pressPosition = point;
        List<RaycastResult> results = new List<RaycastResult>();
        EventSystem.current.RaycastAll(eventData, results);
        return (results.Count > 0) || !(TutorialModel.CurrentIndex > TutorialModel.Index_CloseEditName);
    }
}

/// <summary>
/// Pairs a name with one payload; each constructor sets only one of the two references, leaving the
/// other null.
/// </summary>
public class TmpPool
{
    public string objName;
    public Effect_Samllking_Unlock effect_unlock;
    public BeginBuiltFive built;

    public TmpPool(string _objName, Effect_Samllking_Unlock _effect)
    {
        objName = _objName;
        effect_unlock = _effect;
    }
    public TmpPool(string _objName, BeginBuiltFive _built)
    {
        objName = _objName;
        built = _built;
    }
}
