/*
 * Runs one editor panel in three modes, picked by the GameState passed to OnShow: editing a placed
 * building, placing a building bought from the shop, and editing terrain, which includes
 * drag-painting grids. OnUGUIComponentInit matches each child by name against mFindNames and
 * caches or wires it, HandleEvent reacts to three UI events, and sub-panels slide between the
 * offscreen initPos and their show heights with DOTween. Confirming a placement goes through cost
 * checks and asynchronous NetMgr requests, guarded by the static isNetRequesting flag and the
 * mTime cooldown that Update counts down. Drag-painting keeps a pooled marker and the previous
 * terrain type for each painted grid, so the session can be saved or reverted.
 */
using RALREREL;
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Read by OnHide: NormalClose means the panel was closed through HideBuildingEditr or
/// HideTerrEditor, and any other value makes OnHide run AbnormalShutdownHideGameEditorUI.
/// </summary>
public enum GameEditorUICloseState
{
    None = 0,
    NormalClose,
}

public class PanelGameEditorUICtrl : UGUIUIBase, IEventListener
{
    #region public 

    //物体编辑器锚点状态
    public static GameEditorUICloseState closeState = GameEditorUICloseState.None;
    //避边所需要的组件
    public RectTransform outline;
    #endregion

    /// <summary>
    /// Passed with each cost to MathUtilLite.GetStringAdd to build the cost label in the shop
    /// strip.
    /// </summary>
    private const string SYMBOL = "x";
    /// <summary>
    /// Local position of the description text in shop mode; when the building is in stock the x is
    /// halved, giving (-44.4, 159, 0).
    /// </summary>
    private readonly Vector3 DESCRIBE_TEXT_INIT_POS = new Vector3(-88.8f, 159f, 0f);
    /// <summary>
    /// Local Y that the terrain editor slides to; ShowTerrEditor compares against it so an editor
    /// already in place is not animated again.
    /// </summary>
    private const int SHOW_EDIT_TERRAIN_POS_Y = -35;
    /// <summary>
    /// Local Y that the cost strip and the building editor slide to in shop mode; edit-building
    /// mode uses the literal -35 instead.
    /// </summary>
    private const int SHOW_EDIT_BUILDDING_POS_Y = 22;
    /// <summary>
    /// Offscreen resting position (y = -500) for every sliding panel; IsBuildingPlact compares the
    /// strip's y with this value.
    /// </summary>
    private Vector3 initPos = new Vector3(0f, -500f, 0f);
    /// <summary>
    /// Grid id copied from buildingInfo just before a create request, so the success callback
    /// reports the grid that was actually sent.
    /// </summary>
    private int currentBuildingGrid = 0;
    #region 地块操作
    /// <summary>
    /// Resource name loaded through ResMgr in OnCreate to make the drag marker template.
    /// </summary>
    private const string PREFAB_NAME = "dragTerrainPrefab";
    /// <summary>
    /// Inactive template instance; GetTerrainPrefabPool clones it when the pool is empty.
    /// </summary>
    private Transform dragTerrainPrefab;
    /// <summary>
    /// Panel holding the drag OK and Cancel buttons; it is always shown in place of mTerrEditor,
    /// and the two swap back together.
    /// </summary>
    private GameObject dragEditorTerrain;
    private Button dragOk;
    private Button dragCancel;
    #endregion

    //高度像素
    private const float PLACE_SHOP_MODE_BUILDING_EDITOR_SIZEDELTA_Y = 418f;
    /// <summary>
    /// Building editor heights for shop placement and edit modes; only the y of sizeDelta is set
    /// here, because ShowBuildingEditor changes the width.
    /// </summary>
    private const float EDITOR_MODE_BUILDING_EDITOR_SIZEDELTA_Y = 423f;
    //基础底板宽度像素
    private const float BASEWITH = 132.75f;

    /// <summary>
    /// Top padding of the building editor's HorizontalLayoutGroup in each mode, set in OnShow
    /// together with the matching height.
    /// </summary>
    private const int EDITOR_MODE_HORIZONTALGROUP_PADDING_TOP = 37;
    private const int PLACE_SHOP_MODE_HORIZONTALGROUP_PADDING_TOP = 107;

    #region COMMPONENT
    /// <summary>
    /// Called once per found child. Each branch is chosen by comparing the child's name with a
    /// fixed index of mFindNames, so reordering that list rewires buttons to the wrong handlers.
    /// Fields cached here, such as mBtn_Ok, stateTrans and dragOk, stay null if their child is not
    /// found, and later code uses them without checks.
    /// </summary>
    protected override void OnUGUIComponentInit(FindComponent com)
    {
        if (com.CacheGameobject.name == mFindNames[0])
        {
            com.GetListener().onDown = OnPlantingUp;
            com.GetListener().onUp = OnPlantingDown;
            // Cached as the terrain editor root; OnShow and HideTerrEditor move it, and drag mode
            // hides it.
            mTerrEditor = com;
        }
        else if (com.CacheGameobject.name == mFindNames[1])
        {
            com.GetListener().onClick = OnBtn_HideBuildingClick;
        }
        else if (com.CacheGameobject.name == mFindNames[2])
        {
            com.GetListener().onClick = OnBtn_EditorDoneClick;
        }
        else if (com.CacheGameobject.name == mFindNames[3])
        {
            // Terrain buttons "1" to "6": a click plays a tap and enters drag-painting with a
            // terrain id, and press and release scale the button, because their names are one
            // character long.
            com.YKButton.onClick.AddListener(
                () =>
                { 
                    SoundMgr.Instance.PlayOneShot("UI_tap");
                    OnSelectEditorTerrainClick(1, com.CacheTransform);
                });
            com.GetListener().onDown = OnPlantingDown;
            com.GetListener().onUp = OnPlantingUp;
        }
        else if (com.CacheGameobject.name == mFindNames[4])
        {
            com.YKButton.onClick.AddListener(
                () =>
                {
                    SoundMgr.Instance.PlayOneShot("UI_tap");
                    OnSelectEditorTerrainClick(2, com.CacheTransform);
                });
            com.GetListener().onDown = OnPlantingDown;
            com.GetListener().onUp = OnPlantingUp;
        }
        else if (com.CacheGameobject.name == mFindNames[5])
        {
            com.YKButton.onClick.AddListener(
                () =>
                {
                    SoundMgr.Instance.PlayOneShot("UI_tap");
                    // The ids do not follow the button names: "3" selects 5, "4" selects 3 and "5"
                    // selects 4, while "1", "2" and "6" select their own numbers.
                    OnSelectEditorTerrainClick(5, com.CacheTransform);
                });
            com.GetListener().onDown = OnPlantingDown;
            com.GetListener().onUp = OnPlantingUp;
        }
        else if (com.CacheGameobject.name == mFindNames[6])
        {
            com.YKButton.onClick.AddListener(
                () =>
                {
                    SoundMgr.Instance.PlayOneShot("UI_tap");
                    OnSelectEditorTerrainClick(3, com.CacheTransform);
                });
            com.GetListener().onDown = OnPlantingDown;
            com.GetListener().onUp = OnPlantingUp;
        }
        else if (com.CacheGameobject.name == mFindNames[7])
        {
            com.YKButton.onClick.AddListener(
                () =>
                {
                    SoundMgr.Instance.PlayOneShot("UI_tap");
                    OnSelectEditorTerrainClick(4, com.CacheTransform);
                });
            com.GetListener().onDown = OnPlantingDown;
            com.GetListener().onUp = OnPlantingUp;
        }
        else if (com.CacheGameobject.name == mFindNames[8])
        {
            com.YKButton.onClick.AddListener(
                () =>
                {
                    SoundMgr.Instance.PlayOneShot("UI_tap");
                    OnSelectEditorTerrainClick(6, com.CacheTransform);
                });
            com.GetListener().onDown = OnPlantingDown;
            com.GetListener().onUp = OnPlantingUp;
        }
        else if (com.CacheGameobject.name == mFindNames[9])
        {
            com.GetListener().onClick = OnBtn_LeftClick;
        }
        else if (com.CacheGameobject.name == mFindNames[10])
        {
            com.GetListener().onClick = OnBtn_RightClick;
        }
        else if (com.CacheGameobject.name == mFindNames[11])
        {
            com.GetListener().onDown = OnPlantingUp;
            com.GetListener().onUp = OnPlantingDown;
            mBundingEdiotr = com;
            // The layout group's top padding changes with the mode in OnShow.
            horizontalGroup = com.CacheGameobject.GetComponent<HorizontalLayoutGroup>();
        }
        else if (com.CacheGameobject.name == mFindNames[12])
        {
            com.GetListener().onClick = OnBtn_EditorCancelClick;
        }
        else if (com.CacheGameobject.name == mFindNames[13])
        {
            // Cached buttons: ShowBuildingEditor shows or hides income and rotation, and the OK
            // button's material shows the placement status.
            mBtn_Income = com;
            com.GetListener().onClick = OnBtn_IncomeClick;
        }
        else if (com.CacheGameobject.name == mFindNames[14])
        {
            mBtn_Rotation = com;
            com.GetListener().onClick = OnBtn_RotationClick;
        }
        else if (com.CacheGameobject.name == mFindNames[15])
        {
            mBtn_Ok = com;
            com.GetListener().onClick = OnBtn_EditorOkClick;
        }
        else if (com.CacheGameobject.name == mFindNames[16])
        { 
        }
        else if (com.CacheGameobject.name == mFindNames[17])
        { 
        }
        else if (com.CacheGameobject.name == mFindNames[18])
        {
            // Cost strip widgets, filled in by BuildingModelOnShowManage.
            text_Describe = com.YKText;
        }
        else if (com.CacheGameobject.name == mFindNames[19])
        {
            icon = com.YKImage;
        }
        else if (com.CacheGameobject.name == mFindNames[20])
        {
            text_Number = com.YKText;
        }
        else if (com.CacheGameobject.name == mFindNames[21])
        {
            // Strip that slides in with the building editor in shop mode; IsBuildingPlact reads
            // its position.
            stateTrans = com;
        }
        else if (com.CacheGameobject.name == mFindNames[22])
        {
            text_Free = com.YKText;
        }
        else if (com.CacheGameobject.name == mFindNames[23])
        { 
        }
        else if (com.CacheGameobject.name == mFindNames[24])
        {
            // Drag panel objects; OnCreate adds listeners to the two buttons.
            dragEditorTerrain = com.gameObject;
        }
        else if (com.CacheGameobject.name == mFindNames[25])
        {
            dragOk = com.YKButton;
        }
        else if (com.CacheGameobject.name == mFindNames[26])
        {
            dragCancel = com.YKButton;
        }
        else if (com.CacheGameobject.name == mFindNames[27])
        {
            // The two drag tip labels are set once from language ids 616 and 617.
            com.SetTextCtx(TableMgr.GetLanguageValue(616));
        }
        else if (com.CacheGameobject.name == mFindNames[28])
        {
            com.SetTextCtx(TableMgr.GetLanguageValue(617));
        }
    }
    /// <summary>
    /// Returns the same list whose indices OnUGUIComponentInit matches against.
    /// </summary>
    protected override List<string> FindNames
    {
        get { return mFindNames; }
    }
    #endregion
    /// <summary>
    /// Constant priority of 0 reported to the event system.
    /// </summary>
    public int EventProority
    {
        get { return 0; }
    }
    /// <summary>
    /// The summary that follows belongs to mBundingEdiotr, not to this field.
    /// </summary>
    private FindComponent mTerrEditor;/// <summary>
    /// 地块编辑器按钮
    /// </summary>
    private FindComponent mBundingEdiotr;

    //材料按钮
    private FindComponent mBtn_Rotation;
    private FindComponent mBtn_Income;
    private FindComponent mBtn_Ok;
    private Text text_Free;
    private Text text_Describe;
    private UnityEngine.UI.Image icon;
    private Text text_Number;
    private FindComponent stateTrans;


    private HorizontalLayoutGroup horizontalGroup;

    /// <summary>
    /// Building being edited or placed, set from OnShow's item[1] or from
    /// RefreshGameEditorUIState's param1; the building-mode methods use it without null checks.
    /// </summary>
    private BuildingBase buildingInfo = null;

    /// <summary>
    /// Static, so it is shared by every instance. It is set before each NetMgr request and cleared
    /// in the callbacks and in ResetingIsNetRequesting; while it is set, most buttons do nothing
    /// and the mTime countdown pauses.
    /// </summary>
    private static bool isNetRequesting = false;
    /// <summary>
    /// Cooldown in seconds, reset to 0.5 on show and after each shop OK press. Shop OK and rotation
    /// need it below 0, and IsCanMove needs it at or below 0; at 60 fps it runs out after about 30
    /// frames without a request.
    /// </summary>
    private static float mTime = 0.5f;
    /// <summary>
    /// Hidden marker transforms ready for reuse; markers return here rather than being destroyed.
    /// </summary>
    private List<Transform> prefabPool = new List<Transform>();
    /// <summary>
    /// Grid id to marker for each grid painted in the current drag session; having a key means that
    /// grid is currently changed.
    /// </summary>
    private Dictionary<int, Transform> dragTerrainDict = new Dictionary<int, Transform>();
    /// <summary>
    /// Grid id to the terrain type it had before painting, restored on unpaint; it holds the same
    /// keys as dragTerrainDict.
    /// </summary>
    private Dictionary<int, int> tempDragTerrainDict = new Dictionary<int, int>();
    public static bool IsNetRequesting
    {
        get { return isNetRequesting; }
        set { isNetRequesting = value; }
    }
    /// <summary>
    /// Exact float comparison with -500, so the strip counts as placed only while it sits exactly
    /// offscreen and not during a tween.
    /// </summary>
    public bool IsBuildingPlact
    {
        get { return stateTrans.CacheRectTransform.anchoredPosition.y == initPos.y; }
    }
    /// <summary>
    /// The order is fixed: OnUGUIComponentInit uses indices 0 to 28, with "1" to "6" at 3 to 8 as
    /// the terrain buttons.
    /// </summary>
    private List<string> mFindNames = new List<string>()
    { 
        "BundingEdiotrBackGround", 
        "Btn_HideBuilding", 
        "Btn_EditorDone", 
        "1", "2", "3", "4", "5", "6",
        "Btn_Left", 
        "Btn_Right", 
        "TerrEditro", 
        "Btn_EditorCancel",
        "Btn_Income", 
        "Btn_Rotation", 
        "Btn_EditorOk", 
        "selectPint",
        "highLight",
        "Describe_Text",
        "Icon",
        "Number_Text",
        "state",
        "Text_Free",
        "BundingEdiotr",
        "DragEditorTerrain",
        "Btn_DragOk",
        "Btn_DragCancel",
        "Text_DragTip",
        "Text_DragTip1"
    };
    /// <summary>
    /// Returns false on every path.
    /// </summary>
    public bool HandleEvent(int id, object param1 = null, object param2 = null)
    {
        switch (id)
        {
            case (int)EventId.RefreshGameEditorUIMenu:
                {
                    // Greys the OK button unless the placement status is None, the same rule
                    // OnShow applies.
                    if (GameData.isPlace_Building_Status == IsPlace_Building.None)
                    {
                        mBtn_Ok.SetYKImageMat(null);
                    }
                    else
                    {
                        mBtn_Ok.SetYKImageMat(GameData.mPutGreyMaterial);
                    }
                }
                break;
            case (int)EventId.CloseGameEditorUI:
                {
                    // While drag-painting, a close request only cancels the drag session and the
                    // panel stays open.
                    if (GameData.GameState == GameState.EditTerrain_Drag)
                    {
                        OnDragTerrainCancel();
                        return false;
                    }
                    // Markers are pooled without saving, and HideBuildingEditr sets NormalClose so
                    // that OnHide skips the abnormal shutdown path.
                    ReclaimPool(false);
                    HideBuildingEditr();
                }
                break;
            case (int)EventId.RefreshGameEditorUIState:
                {
                    // buildingType 5 shows the income button; any other type hides it. Outside
                    // edit-building mode the shop cost strip is rebuilt for the new building.
                    buildingInfo = param1 as BuildingBase;
                    if (GameData.GameState == GameState.EditBuilding)
                    {
                        if (buildingInfo.mBuildingInfo.buildingType == 5)
                        {
                            ShowBuildingEditor(false);
                        }
                        else
                        {
                            ShowBuildingEditor(true);
                        }
                    }
                    else
                    {
                        BuildingModelOnShowManage();
                    }
                }
                break;
            default:
                break;
        }
        return false;
    }
    #region 父类
    void Awake()
    { 
        // Lets GameData adjust the outline rect's layout before the panel is used.
        GameData.AdjustUILayoutOnIPhoneX(this.outline);
    }
    protected override void OnCreate()
    {

        // Subscribes to the three events HandleEvent handles, and to LoadingUI's reconnection
        // event so that unsaved terrain is reverted and the request flag is cleared.
        UIEventManger.Instance.AttachEventNode(this);
        AttachEventListener(new ushort[] { (ushort)EventId.RefreshGameEditorUIMenu,
                                           (ushort)EventId.CloseGameEditorUI,
                                           (ushort)EventId.RefreshGameEditorUIState}, this);
        LoadingUI.Event_RECONNECTION += ResetingIsNetRequesting;
        dragEditorTerrain.SetActive(false); 
        dragCancel.onClick.AddListener(OnDragTerrainCancel);
        dragOk.onClick.AddListener(OnDragTerrainOk);
        // Makes an inactive template from the loaded resource; each drag marker is a clone of it.
        dragTerrainPrefab = Instantiate(ResMgr.Instance.Load(PREFAB_NAME, typeof(Transform))) as Transform;
        dragTerrainPrefab.gameObject.SetActive(false);
        // Plain assignment, so these MapMgr callbacks replace any handler set earlier.
        MapMgr.Event_GameTerrainEditor_Drag = Event_TerrainEditor_Drag;
        MapMgr.Event_GameTerrainEditor_DragStart = Event_GameTerrainEditor_DragStart;
        MapMgr.Event_GameTerrainEditor_Tap = Event_TerrainEditor_Tap;
    }
    /// <summary>
    /// Detaches the same three event ids attached in OnCreate and unsubscribes from reconnection.
    /// </summary>
    protected override void OnDestroy()
    {
        DetachEventListener(new ushort[] { (ushort)EventId.RefreshGameEditorUIMenu,
                                           (ushort)EventId.RefreshGameEditorUIState, 
                                           (ushort)EventId.CloseGameEditorUI }, this);
        LoadingUI.Event_RECONNECTION -= ResetingIsNetRequesting;
        // DetachEventNode runs only while the manager instance still exists.
        if (UIEventManger.Instance != null)
            UIEventManger.Instance.DetachEventNode(this);
    }
    /// <summary>
    /// param1 must be an object[] with a GameState at [0], plus a BuildingBase at [1] for
    /// EditBuilding and PlaceShopItem. Tweens are killed and every panel snaps to initPos first, so
    /// reopening during an animation always slides in from the same place.
    /// </summary>
    protected override void OnShow(object param1)
    {
        mTime = 0.5f;
        object[] item = param1 as object[];
        GameData.GameState = (GameState)item[0];
        stateTrans.DOKill();
        mTerrEditor.DOKill();
        mBundingEdiotr.DOKill();

        dragEditorTerrain.SetActive(false);
        mTerrEditor.CacheGameobject.SetActive(true);
        mTerrEditor.CacheRectTransform.anchoredPosition = initPos;
        mBundingEdiotr.CacheRectTransform.anchoredPosition = initPos;
        stateTrans.CacheRectTransform.anchoredPosition = initPos;
        if (GameData.isPlace_Building_Status == IsPlace_Building.None)
        {
            mBtn_Ok.SetYKImageMat(null);
        }
        else
        {
            mBtn_Ok.SetYKImageMat(GameData.mPutGreyMaterial);
        }
        switch (GameData.GameState)
        {
            case GameState.EditBuilding:
                buildingInfo = item[1] as BuildingBase;
                horizontalGroup.padding.top = EDITOR_MODE_HORIZONTALGROUP_PADDING_TOP;
                mBundingEdiotr.CacheRectTransform.sizeDelta =
                    new Vector2(mBundingEdiotr.CacheRectTransform.sizeDelta.x,
                    EDITOR_MODE_BUILDING_EDITOR_SIZEDELTA_Y);
                BuildingEditorModelOnShowManage();
                break;
            case GameState.EditTerrain:
                {
                    // Terrain mode records the terrain before any change through PlayerDate, then
                    // shows the terrain editor with LAND selected.
                    PlayerDate.Instance.SendEvent((ushort)EventOrder.RecordTheTerrainBeforeChange, null, null);
                    EditorModelOnShowManage();
                }
                break;
            case GameState.PlaceShopItem:
                buildingInfo = item[1] as BuildingBase;
                horizontalGroup.padding.top = PLACE_SHOP_MODE_HORIZONTALGROUP_PADDING_TOP;
                mBundingEdiotr.CacheRectTransform.sizeDelta =
                          new Vector2(mBundingEdiotr.CacheRectTransform.sizeDelta.x,
                          PLACE_SHOP_MODE_BUILDING_EDITOR_SIZEDELTA_Y);

                BuildingModelOnShowManage();
                break;
        }
    }
    protected override void OnHide(object param1)
    {
        // Must run before the state reset below, because AbnormalShutdownHideGameEditorUI reads
        // GameData.GameState.
        if (closeState != GameEditorUICloseState.NormalClose)
            AbnormalShutdownHideGameEditorUI();
        closeState = GameEditorUICloseState.None;
        // Reverts unsaved terrain, empties the marker pool dictionaries and the terrain cache, and
        // clears the request flag before the state returns to HomePage.
        ResetingIsNetRequesting();
        GameData.GameState = GameState.HomePage;
    }
    #endregion

    #region 其他方法
    /// <summary>
    /// 如果有异常事件关掉GameEditorUI
    /// </summary>
    private void AbnormalShutdownHideGameEditorUI()
    {
        // Level is checked first: below 3 the field switch is sent even in edit-building mode.
        // Otherwise shop placement switches the field and edit-building cancels the edit. Marker
        // and outline hiding and the tap sound happen in every case.
        if (GamePlayerModel.UserData.Level < 3)
            EntranceSceneCtrl.Instance.SendEvent((ushort)EventOrder.SwitchPlantFieldToFarmingField);
        else if (GameData.GameState == GameState.PlaceShopItem)
            EntranceSceneCtrl.Instance.SendEvent((ushort)EventOrder.SwitchPlantFieldToFarmingField);
        else if (GameData.GameState == GameState.EditBuilding)
        {
            EntranceSceneCtrl.Instance.SendEvent((ushort)EventId.EditBuildingOptionCancelHandle);
        }
        EntranceSceneCtrl.Instance.SendEvent((ushort)EventOrder.hideMarker);
        EntranceSceneCtrl.Instance.SendEvent((ushort)EventOrder.HideBuildingOutlineAtlasForHideGameEditorUI);
        SoundMgr.Instance.PlayOneShot("UI_tap");
    }
    /// <summary>
    /// 编辑地板
    /// </summary>
    private void EditorModelOnShowManage()
    {
        // Entering terrain mode resets the selected terrain to LAND.
        ShowTerrEditor();
        GameData.mTerrainId = (int)TERRAIN_TYPE.LAND;
    }
    /// <summary>
    /// 编辑建筑
    /// </summary>
    private void BuildingEditorModelOnShowManage()
    {
        // buildingType 5 shows the income button, the same rule as RefreshGameEditorUIState.
        if (buildingInfo.mBuildingInfo.buildingType == 5)
        {
            ShowBuildingEditor(false);
        }
        else
        {
            ShowBuildingEditor(true);
        }
        // Slides to -35, the same value as SHOW_EDIT_TERRAIN_POS_Y.
        mBundingEdiotr.CacheTransform.DOLocalMoveY(-35f, 0.3f);
    }
    /// <summary>
    /// 商店模式管理者
    /// </summary>
    private void BuildingModelOnShowManage()
    {
        // Builds the shop cost strip. Style and position are reset first, then one branch is
        // chosen: activity currency (only when there is no gold price and no diamond price), gold,
        // diamond, item, or free. If the building is in stock, the gold, diamond and item branches
        // show the stock count with text 538 instead of a price.
        ShowBuildingEditor(true);
        text_Number.GetComponent<UnityEngine.UI.Outline>().enabled = false;
        text_Number.color = Color.white;
        text_Number.transform.localPosition = new Vector3(160f, text_Number.transform.localPosition.y, 0);
        // Looked up once; only the gold, diamond and item branches read it.
        ProductShopData item = PanelTheShopModel.GetProductShopData(buildingInfo.mBuildingInfo.buildingId);
        text_Describe.text = TableMgr.GetLanguageValue(559);
        text_Describe.transform.localPosition = DESCRIBE_TEXT_INIT_POS;
        if (buildingInfo.mBuildingInfo.specialGoodsCost > 0 && buildingInfo.mBuildingInfo.gold.Length == 0 && buildingInfo.mBuildingInfo.dic <= 0)//活动建筑消耗
        {
            text_Number.gameObject.SetActive(true);
            text_Describe.gameObject.SetActive(true);
            icon.gameObject.SetActive(true);
            text_Free.gameObject.SetActive(false);
            icon.sprite = ComUtil.GetSpriteForProductIcon_AtlasBySpriteName("150031");
            icon.SetNativeSize();
            text_Number.text = MathUtilLite.GetStringAdd(SYMBOL, buildingInfo.mBuildingInfo.specialGoodsCost);
            text_Number.GetComponent<UnityEngine.UI.Outline>().enabled = false;
            text_Number.color = Color.white;
        }
        else if (buildingInfo.mBuildingInfo.gold.Length > 0)//钱币
        {
            // In stock, the count replaces the price: the icon is hidden, the number moves to x
            // 115 and the description to x -44.4.
            if (item.RepertoryCount > 0)
            {
                text_Number.transform.localPosition = new Vector3(115f, text_Number.transform.localPosition.y, 0);
                text_Describe.text = TableMgr.GetLanguageValue(538);
                Vector3 pos = DESCRIBE_TEXT_INIT_POS;
                pos.x *= 0.5f;
                text_Describe.transform.localPosition = pos;
                text_Number.gameObject.SetActive(true);
                text_Describe.gameObject.SetActive(true);
                icon.gameObject.SetActive(false);
                text_Free.gameObject.SetActive(false);
                text_Number.text = item.RepertoryCount.ToString();
            }
            else
            {
                // The price step comes from how many already exist, clamped into the array: with
                // gold {100, 200, 400}, ExistCount 0 gives 100 and ExistCount 5 gives index 2, so
                // 400.
                int index = Mathf.Clamp(PanelTheShopModel.GetProductShopData(buildingInfo.mBuildingInfo.buildingId).ExistCount, 0, buildingInfo.mBuildingInfo.gold.Length - 1);
                // A zero price at that step shows the free label instead of a cost.
                if (buildingInfo.mBuildingInfo.gold[index] == 0)
                {
                    text_Number.gameObject.SetActive(false);
                    text_Describe.gameObject.SetActive(false);
                    icon.gameObject.SetActive(false);
                    text_Free.gameObject.SetActive(true);
                    text_Free.text = TableMgr.GetLanguageValue(453);
                }
                else
                {
                    text_Number.gameObject.SetActive(true);
                    text_Describe.gameObject.SetActive(true);
                    icon.gameObject.SetActive(true);
                    text_Free.gameObject.SetActive(false);
                    icon.sprite = ComUtil.GetSpriteForProductIcon_AtlasBySpriteName("150016");
                    icon.SetNativeSize();
                    int moneyValue = 0;
                    // The price is the multiplier times the step, floored: 333 × 0.9 = 299.7
                    // becomes 299. With one element, index is clamped to 0, so both branches use
                    // gold[0].
                    if (buildingInfo.mBuildingInfo.gold.Length > 1)
                    {
                        //产品
                        moneyValue = Mathf.FloorToInt(buildingInfo.mBuildingInfo.gold[index] *
                                                        OperahouseSystem.instance.GetBuffType_Value(OperahouseBuffType.BuildingPrice));
                        text_Number.text = MathUtilLite.GetStringAdd(SYMBOL, moneyValue);
                    }
                    else
                    {
                        //道路
                        moneyValue = Mathf.FloorToInt(buildingInfo.mBuildingInfo.gold[0] * OperahouseSystem.instance.GetBuffType_Value(OperahouseBuffType.BuildingPrice));
                        text_Number.text = MathUtilLite.GetStringAdd(SYMBOL, moneyValue);
                    }
                    // An exact multiplier of 1 keeps the plain white label; any other value shows
                    // the price in orange (255, 126, 0) with an outline.
                    if (OperahouseSystem.instance.GetBuffType_Value(OperahouseBuffType.BuildingPrice) == 1)
                    {
                        text_Number.GetComponent<UnityEngine.UI.Outline>().enabled = false;
                        text_Number.color = Color.white;
                    }
                    else
                    {
                        text_Number.GetComponent<UnityEngine.UI.Outline>().enabled = true;
                        text_Number.color = new Color(1f, 126f / 255f, 0f, 1f);
                    }

                }
            }
        }
        else if (buildingInfo.mBuildingInfo.dic > 0)//钻石
        {
            if (item.RepertoryCount > 0)
            {
                // The diamond stock count sits at x 52.5, unlike the 115 used for gold and items.
                text_Number.transform.localPosition = new Vector3(52.5f, text_Number.transform.localPosition.y, 0);
                text_Describe.text = TableMgr.GetLanguageValue(538);
                Vector3 pos = DESCRIBE_TEXT_INIT_POS;
                pos.x *= 0.5f;
                text_Describe.transform.localPosition = pos;
                text_Number.gameObject.SetActive(true);
                text_Describe.gameObject.SetActive(true);
                icon.gameObject.SetActive(false);
                text_Free.gameObject.SetActive(false);
                text_Number.text = item.RepertoryCount.ToString();
            }
            else
            {
                text_Number.gameObject.SetActive(true);
                text_Describe.gameObject.SetActive(true);
                icon.gameObject.SetActive(true);
                text_Free.gameObject.SetActive(false);
                icon.sprite = ComUtil.GetSpriteForProductIcon_AtlasBySpriteName("150017");
                icon.SetNativeSize();
                text_Number.text = MathUtilLite.GetStringAdd(SYMBOL, buildingInfo.mBuildingInfo.dic);
            }
        }
        else if (buildingInfo.mBuildingInfo.itemsCost.Length > 0)//道具口红
        {
            if (item.RepertoryCount > 0)
            {
                text_Number.transform.localPosition = new Vector3(115f, text_Number.transform.localPosition.y, 0);
                text_Describe.text = TableMgr.GetLanguageValue(538);
                Vector3 pos = DESCRIBE_TEXT_INIT_POS;
                pos.x *= 0.5f;
                text_Describe.transform.localPosition = pos;
                text_Number.gameObject.SetActive(true);
                text_Describe.gameObject.SetActive(true);
                icon.gameObject.SetActive(false);
                text_Free.gameObject.SetActive(false);
                text_Number.text = item.RepertoryCount.ToString();
            }
            else
            {
                text_Number.gameObject.SetActive(true);
                text_Describe.gameObject.SetActive(true);
                icon.gameObject.SetActive(true);
                text_Free.gameObject.SetActive(false);
                // itemsCost[0] names the icon sprite and itemsCost[1] is the amount, so this
                // branch needs at least two elements.
                icon.sprite = ComUtil.GetSpriteForProductIcon_AtlasBySpriteName((buildingInfo.mBuildingInfo.itemsCost[0]).ToString());
                icon.SetNativeSize();
                text_Number.text = MathUtilLite.GetStringAdd(SYMBOL, buildingInfo.mBuildingInfo.itemsCost[1]);
            }
        }
        else//免费
        {
            // No cost field matched, so only the free label is shown.
            text_Number.gameObject.SetActive(false);
            text_Describe.gameObject.SetActive(false);
            icon.gameObject.SetActive(false);
            text_Free.gameObject.SetActive(true);
            text_Free.text = TableMgr.GetLanguageValue(453);
        }
        // Both panels slide to y 22 over 0.3 s.
        stateTrans.CacheTransform.DOLocalMoveY(SHOW_EDIT_BUILDDING_POS_Y, 0.3f);
        mBundingEdiotr.CacheTransform.DOLocalMoveY(SHOW_EDIT_BUILDDING_POS_Y, 0.3f);
    }

    /// <summary>
    /// 基础引导
    /// </summary>
    private void ShowInstruction()
    {
    }
    /// <summary>
    /// 建筑编辑器显示
    /// </summary>
    /// <param name="isInfo"></param>
    private void ShowBuildingEditor(bool isInfo)
    {
        // isInfo true hides the income button and false shows it. Each visibility change adds or
        // removes 132.75 from the editor width, so the width follows the visible buttons, and the
        // activeSelf checks keep repeated calls from changing it twice. For example, width 400
        // with income shown becomes 267.25 once hidden, and stays there on later calls.
        if (isInfo)
        {
            if (mBtn_Income.CacheGameobject.activeSelf)
            {
                Vector2 sizeDelta = this.mBundingEdiotr.CacheRectTransform.sizeDelta;
                sizeDelta.x -= BASEWITH;
                this.mBundingEdiotr.CacheRectTransform.sizeDelta = sizeDelta;
                mBtn_Income.CacheGameobject.SetActive(false);
            }
        }
        else
        {
            if (!mBtn_Income.CacheGameobject.activeSelf)
            {
                Vector2 sizeDelta = this.mBundingEdiotr.CacheRectTransform.sizeDelta;
                sizeDelta.x += BASEWITH;
                this.mBundingEdiotr.CacheRectTransform.sizeDelta = sizeDelta;
                mBtn_Income.CacheGameobject.SetActive(true);
            }
        }

        // Rotation is offered unless the building's uiType is the plant or decoration menu.
        if (buildingInfo.mBuildingInfo.uiType != (int)EvraRixMenuUI.PlantMenuUI
                   && this.buildingInfo.mBuildingInfo.uiType != (int)EvraRixMenuUI.DecMenuUI)
        {
            if (!mBtn_Rotation.CacheGameobject.activeSelf)
            {
                Vector2 sizeDelta = this.mBundingEdiotr.CacheRectTransform.sizeDelta;
                sizeDelta.x += BASEWITH;
                this.mBundingEdiotr.CacheRectTransform.sizeDelta = sizeDelta;
                mBtn_Rotation.CacheGameobject.SetActive(true);
            }
        }
        else
        {
            if (mBtn_Rotation.CacheGameobject.activeSelf)
            {
                Vector2 sizeDelta = this.mBundingEdiotr.CacheRectTransform.sizeDelta;
                sizeDelta.x -= BASEWITH;
                this.mBundingEdiotr.CacheRectTransform.sizeDelta = sizeDelta;
                mBtn_Rotation.CacheGameobject.SetActive(false);
            }
        }
        PanelMainUICtrl.instance.SendEvent((ushort)EventId.leftBg_new);
    }
    /// <summary>
    /// 地块编辑器显示
    /// </summary>
    private void ShowTerrEditor()
    {
        // Moves the editor and notifies the main UI only when it is not already at -35.
        if (!MathUtilLite.IsEqualFloatRaw(mTerrEditor.CacheTransform.localPosition.y, SHOW_EDIT_TERRAIN_POS_Y))
        {
            mTerrEditor.CacheTransform.DOLocalMoveY(SHOW_EDIT_TERRAIN_POS_Y, 0.3f);
            PanelMainUICtrl.instance.SendEvent((ushort)EventId.leftBg_new);
        }
    }
    /// <summary>
    /// 隐藏建筑编辑器
    /// </summary>
    private void HideBuildingEditr()
    {
        // NormalClose must be set before CloseThisUI, because hiding triggers OnHide, which reads
        // it.
        closeState = GameEditorUICloseState.NormalClose;
        // The strip is reset only in shop mode, because edit-building mode does not slide it in.
        if (GameData.GameState == GameState.PlaceShopItem)
        {
            stateTrans.CacheTransform.localPosition = initPos;
        }
        mBundingEdiotr.CacheTransform.localPosition = initPos;
        CloseThisUI(null);
    }
    /// <summary>
    /// 隐藏地块编辑器
    /// </summary>
    private void HideTerrEditor()
    {
        closeState = GameEditorUICloseState.NormalClose;
        mTerrEditor.CacheTransform.localPosition = initPos;
        CloseThisUI(null);
    }
    public void OnPublicClick(GameObject go)
    {
    }
    private void OnPublicPress(GameObject go, bool state)
    {
    }
    #endregion

    #region 事件方法
    /// <summary>
    /// 关闭界面
    /// </summary>
    /// <param name="go"></param>
    private void CloseThisUI(GameObject go)
    {
        // Hides this panel by its UIName through UIMgr, which leads to OnHide.
        UIMgr.Instance.HideUI(this.UIName);
    } 
    private void OnBtn_HideBuildingClick(GameObject go)
    {
    }
    private void OnBtn_EditorDoneClick(GameObject go)
    {
        // The close sound plays even when a request blocks the action.
        SoundMgr.Instance.PlayOneShot("UI_close");
        if (isNetRequesting)
            return;
        // Sends the land save before closing.
        PlayerDate.Instance.SendEvent((ushort)NetMessage.SAVE_LANDS_INFOR, null, null);
        HideTerrEditor();
    }
    private void On2Click(GameObject go)
    {
        Log.Error("name " + go.name);
    }
    private void OnBtn_LeftClick(GameObject go)
    {
    }
    private void OnBtn_RightClick(GameObject go)
    {
    }
    private void OnBtn_EditorCancelClick(GameObject go)
    {
        SoundMgr.Instance.PlayOneShot("UI_tap");
        // Ignored while a request is pending; after that it cancels the edit or leaves shop
        // placement, depending on the state.
        if (isNetRequesting)
            return;
        if (GameData.GameState == GameState.EditBuilding)
        {
            HideBuildingEditr();
            EntranceSceneCtrl.Instance.SendEvent((ushort)EventId.EditBuildingOptionCancelHandle);
        }
        else if (GameData.GameState == GameState.PlaceShopItem)
        {
            HideBuildingEditr();
            EntranceSceneCtrl.Instance.SendEvent((ushort)EventOrder.SwitchPlantFieldToFarmingField);
        }

        // Cancelling at a tutorial confirm step moves that section back to its earlier step:
        // confirm-wild-flowers back to open-shop-for-decoration, confirm-plant-field back to
        // open-shop-for-farm, and the Operahouse confirm back to the building button.
        if (TutorialModel.GetSectionIndex(TutorialSection.ExtendPlantField) == TutorialModel.Index_ConfirmBuildWildFlowers)
        {
            TutorialModel.SetStep(TutorialModel.Index_OpenBuildingShopForDecoration, TutorialSection.ExtendPlantField);
        }
        if (TutorialModel.GetSectionIndex(TutorialSection.ExtendPlantField) == TutorialModel.Index_ConfirmBuildPlantField)
        {
            TutorialModel.SetStep(TutorialModel.Index_OpenBuildingShopForFarm, TutorialSection.ExtendPlantField);
        }
        //运营馆
        if (TutorialModel.GetSectionIndex(TutorialSection.Operahouse) == TutorialModel.Index_ClickEnsureBuildButton)
        {
            TutorialModel.SetStep(TutorialModel.Index_ClickBuildingButton, TutorialSection.Operahouse);
        }
    }
    private void OnBtn_IncomeClick(GameObject go)
    {
        SoundMgr.Instance.PlayOneShot("UI_tap");
        if (isNetRequesting)
            return;
        // The flag is set before the request; RecyleDecCallBack clears it whatever the result.
        isNetRequesting = true;
        NetMgr.Building_Recyle_Dec_ToServer(buildingInfo, RecyleDecCallBack);
    }

    private void OnBtn_RotationClick(GameObject go)
    {
        SoundMgr.Instance.PlayOneShot("UI_tap");
        if (isNetRequesting)
            return;
        // Shop rotation waits for the cooldown, and edit rotation waits until TerrMap reports that
        // the edit move has started.
        if (GameData.GameState == GameState.PlaceShopItem)
        {
            if (mTime < 0)
                EntranceSceneCtrl.Instance.SendEvent((ushort)EventOrder.Building_Rotation);
        }
        else if (GameData.GameState == GameState.EditBuilding)
        {
            if (TerrMap.Instance.IsEditor_Move_Start)
                EntranceSceneCtrl.Instance.SendEvent((ushort)EventOrder.Building_Edit_Rotation);
        }
    }
    private void OnBtn_EditorOkClick(GameObject go)
    {
        SoundMgr.Instance.PlayOneShot("UI_tap");
        // Only status None can confirm; TakeUp does nothing, and the other statuses show tips 584,
        // 585 or 586 at the building.
        switch (GameData.isPlace_Building_Status)
        {
            case IsPlace_Building.None:
                {
                    // Edit mode hands confirmation to the scene, and only shop placement goes
                    // through checks and requests here.
                    if (GameData.GameState == GameState.EditBuilding)
                    {
                        EntranceSceneCtrl.Instance.SendEvent((ushort)EventId.EditBuildingOKHandle);
                    }
                    else
                    {
                        if (mTime < 0 && !isNetRequesting)
                        {
                            // The cooldown restarts before the grid and cost checks, so a rejected
                            // press still waits another 0.5 s.
                            mTime = 0.5f;
                            // A grid id of 10000 or less stops the confirmation with no feedback.
                            if (buildingInfo.mGridId <= 10000)
                                return;
                            // Stock is placed from inventory with no cost check.
                            if (PanelTheShopModel.GetProductShopData(buildingInfo.mBuildingInfo.buildingId).RepertoryCount > 0)
                            {
                                isNetRequesting = true;
                                currentBuildingGrid = buildingInfo.mGridId;
                                NetMgr.BuildingCreatByRepertoryToServer(buildingInfo, CreatRepertoryBuildingCallBack);
                            }
                            else
                            {
                                // The check order (gold, diamond, special goods, item) is the
                                // order TerrMap charges in, and the price shown is the same one.
                                if (buildingInfo.mBuildingInfo.gold.Length > 0)
                                {
                                    // On shortage, IsCheckBuildingGold has already shown feedback;
                                    // the field is switched back and the request is not sent. If
                                    // no cost field is set, the request is sent without a check.
                                    if (!IsCheckBuildingGold(1))
                                    {
                                        EntranceSceneCtrl.Instance.SendEvent((ushort)EventOrder.SwitchPlantFieldToFarmingField);
                                        return;
                                    }
                                }
                                else if (buildingInfo.mBuildingInfo.dic > 0)
                                {
                                    if (!IsCheckBuildingGold(2))
                                    {
                                        EntranceSceneCtrl.Instance.SendEvent((ushort)EventOrder.SwitchPlantFieldToFarmingField);
                                        return;
                                    }
                                }
                                else if (buildingInfo.mBuildingInfo.specialGoodsCost > 0)
                                {
                                    if (!IsCheckBuildingGold(3))
                                    {
                                        EntranceSceneCtrl.Instance.SendEvent((ushort)EventOrder.SwitchPlantFieldToFarmingField);
                                        return;
                                    }
                                }
                                else if (buildingInfo.mBuildingInfo.itemsCost.Length > 0)
                                {
                                    if (!IsCheckBuildingGold(4))
                                    {
                                        EntranceSceneCtrl.Instance.SendEvent((ushort)EventOrder.SwitchPlantFieldToFarmingField);
                                        return;
                                    }
                                }
                                // The grid is captured for CreatBuildingCallBack before the
                                // asynchronous request.
                                isNetRequesting = true;
                                currentBuildingGrid = buildingInfo.mGridId;
                                NetMgr.BuildingCreatToServer(buildingInfo, CreatBuildingCallBack);
                            }
                        }
                    }
                }
                break;
            case IsPlace_Building.TakeUp:
                break;
            case IsPlace_Building.OnlyLand:
                UIEventManger.Instance.SendEvent((ushort)EventId.ShowTipHandle,
                    TableMgr.GetLanguageValue(584), buildingInfo.mCacheTransfrom.position);
                break;
            case IsPlace_Building.OnlyWater:
                UIEventManger.Instance.SendEvent((ushort)EventId.ShowTipHandle,
                    TableMgr.GetLanguageValue(585), buildingInfo.mCacheTransfrom.position);
                break;
            case IsPlace_Building.IsLock:
                UIEventManger.Instance.SendEvent((ushort)EventId.ShowTipHandle,
                    TableMgr.GetLanguageValue(586), buildingInfo.mCacheTransfrom.position);
                break;
            default:
                break;
        }
    }
    private void RecyleDecCallBack(int msgID, object data, bool isSucceed)
    {
        // Clears the flag whether or not the request succeeded; only success refreshes income and
        // closes the panel.
        isNetRequesting = false;
        if (isSucceed)
        {
            EntranceSceneCtrl.Instance.SendEvent((ushort)EventId.RefreshIncome);
            HideBuildingEditr();
        }
    }
    private void CreatRepertoryBuildingCallBack(int msgID, object data, bool isSucceed)
    {
        isNetRequesting = false;
        if (isSucceed)
        {
            // Passes the grid captured before the request.
            EntranceSceneCtrl.Instance.SendEvent((ushort)EventOrder.SwitchFarmingFieldToPlantField, param1: currentBuildingGrid);
        }
    }
    private void CreatBuildingCallBack(int msgID, object data, bool isSucceed)
    {
        isNetRequesting = false;
        if (isSucceed)
        {
            EntranceSceneCtrl.Instance.SendEvent((ushort)EventOrder.SwitchFarmingFieldToPlantField, param1: currentBuildingGrid);
            // On success, the tutorial steps forward where its index matches, and building id
            // 10001 also advances ExtendPlantField if that section is not complete.
            if (TutorialModel.CurrentIndex == TutorialModel.Index_ConfirmPlaceWineFactory)
            {
                TutorialModel.NextStep(TutorialSection.Limit);
            }
            if (buildingInfo.mBuildingInfo.buildingId == 10001)
            {
                if (!TutorialModel.IsTutorialComplete(TutorialSection.ExtendPlantField))
                {
                    TutorialModel.SetStep(TutorialModel.Index_ConfirmBuildPlantField, TutorialSection.ExtendPlantField);
                    TutorialModel.NextStep(TutorialSection.ExtendPlantField);
                }
            }
            //运营馆
            if (TutorialModel.GetSectionIndex(TutorialSection.Operahouse) == TutorialModel.Index_ClickEnsureBuildButton)
            {
                // Advances Operahouse only when its index is still at the confirm-build step.
                TutorialModel.NextStep(TutorialSection.Operahouse);
            }
        }
    }
    public static bool IsCanMove()
    {
        // True once mTime reaches 0 or below, which is earlier than the strict below-0 test used
        // by shop OK and rotation.
        return mTime <= 0 ? true : false;
    }
    #endregion
    private void Update()
    {
        // Counts down only while no request is pending, and stops on the first frame mTime drops
        // to 0 or below.
        if (mTime > 0)
        {
            if (!isNetRequesting)
            {
                mTime -= Time.deltaTime;
            }
        }
    }
    private bool IsCheckBuildingGold(int type)
    {
        // type 1 gold, 2 diamond, 3 activity currency, 4 item. Returns true only when the balance
        // covers the cost; a shortage or an unknown type returns false.
        infoStruct item;
        switch (type)
        {
            case 1:
                {
                    int money = 0;
                    if (buildingInfo.mBuildingInfo.gold.Length == 1)
                    {
                        money = buildingInfo.mBuildingInfo.gold[0];
                    }
                    else
                    {
                        // Same index rule as the displayed price: ExistCount clamped into the gold
                        // array.
                        money = buildingInfo.mBuildingInfo.gold[Mathf.Clamp(PanelTheShopModel.GetProductShopData(buildingInfo.mBuildingInfo.buildingId).ExistCount, 0, buildingInfo.mBuildingInfo.gold.Length - 1)];
                    }
                    // Same floored multiplier as the label, so the checked amount matches the
                    // displayed one.
                    money = Mathf.FloorToInt(money * OperahouseSystem.instance.GetBuffType_Value(OperahouseBuffType.BuildingPrice));
                    if (GamePlayerModel.UserData.Gold >= money)
                    {
                        return true;
                    }
                    else
                    {

                        // Gold, diamond and item shortages send a particle event with the index 0,
                        // 1 or 3 and the required amount, then close_hand.
                        item = new infoStruct(null, 0, this.transform, money);
                        UIEventManger.Instance.SendEvent((ushort)EventOrder.PlayParticle, item);
                        UIEventManger.Instance.SendEvent((ushort)EventId.close_hand);
                    }
                }
                break;
            case 2:
                {
                    int diamond = buildingInfo.mBuildingInfo.dic;
                    if (GamePlayerModel.UserData.Diamond >= diamond)
                    {
                        return true;
                    }
                    else
                    {
                        item = new infoStruct(null, 1, this.transform, diamond);
                        UIEventManger.Instance.SendEvent((ushort)EventOrder.PlayParticle, item);
                        UIEventManger.Instance.SendEvent((ushort)EventId.close_hand);
                    }
                }
                break;
            case 3:
                {
                    int specialGoodsCount = buildingInfo.mBuildingInfo.specialGoodsCost;
                    if (GamePlayerModel.UserData.ActivityCurrency >= specialGoodsCount)
                    {
                        return true;
                    }
                    else
                    {
                        // The activity-currency shortage opens a buy tip with a fixed id, the
                        // balance, the cost and the shortfall; with a cost of 50 and a balance of
                        // 30, the list ends 30, 50, 20.
                        List<int> costSpecialGoodsList = new List<int>();
                        costSpecialGoodsList.Add(150031);
                        costSpecialGoodsList.Add(GamePlayerModel.UserData.ActivityCurrency);
                        costSpecialGoodsList.Add(buildingInfo.mBuildingInfo.specialGoodsCost);
                        costSpecialGoodsList.Add(buildingInfo.mBuildingInfo.specialGoodsCost - GamePlayerModel.UserData.ActivityCurrency);
                        item = new infoStruct(costSpecialGoodsList, 2, this.transform, 0);
                        UIEventManger.Instance.SendEvent((ushort)EventId.ShowTipUIAndBuy, item, 0);
                    }
                }
                break;
            case 4:
                {
                    int itemCount = buildingInfo.mBuildingInfo.itemsCost[1];
                    if (BackpackModel.GetItemCount(buildingInfo.mBuildingInfo.itemsCost[0]) >= itemCount)
                    {
                        return true;
                    }
                    else
                    {
                        item = new infoStruct(null, 3, this.transform, itemCount);
                        UIEventManger.Instance.SendEvent((ushort)EventOrder.PlayParticle, item);
                        UIEventManger.Instance.SendEvent((ushort)EventId.close_hand);
                    }
                }
                break;
        }
        return false;
    }

    private void OnPlantingDown(GameObject go)
    {
        // Only one-character names, the terrain buttons "1" to "6", get press feedback: the tween
        // is killed, the scale reset to 1, then tweened to 0.8 over 0.2 s.
        if (go.name.Length == 1)
        {
            go.transform.DOKill();
            go.transform.localScale = Vector3.one;
            // Shrinks to 0.8 over 0.2 s.
            go.transform.DOScale(0.8F, 0.2F);
        }
    }
    private void OnPlantingUp(GameObject go)
    {
        if (go.name.Length == 1)
        {
            go.transform.DOKill();
            go.transform.localScale = Vector3.one;
            go.transform.DOScale(1F, 0.2F);
        }
    }

    /// <summary>
    /// //拖动编辑地板--------------------
    /// </summary>
    /// <returns></returns>
    bool isChangeTerrain = true;
    /// <summary>
    /// The first grid of a drag fixes the mode for the whole drag in isChangeTerrain: starting on a
    /// painted grid only unpaints, and starting elsewhere only paints.
    /// </summary>
    void Event_GameTerrainEditor_DragStart(int obj)
    {
        if (dragTerrainDict.ContainsKey(obj))
        {
            isChangeTerrain = false;
            Event_TerrainEditor_Drag(obj);
        }
        else
        {
            isChangeTerrain = true;
            Event_TerrainEditor_Drag(obj);
        }
    }
    void Event_TerrainEditor_Drag(int gridID)
    {
        if (isChangeTerrain)
        {
            // Paints only a grid that is not painted yet, that exists in gridItemInfo and that
            // allows terrain editing.
            if (!dragTerrainDict.ContainsKey(gridID) && GameData.gridItemInfo.ContainsKey(gridID)
             && GameData.gridItemInfo[gridID].IsCanEditorTerrain())
            {
                if (GameData.gridItemInfo[gridID].GetBuidingAttribute())
                {
                    // On a grid with a building, FarmingBuildingMode must accept the change: a
                    // LAND change when LAND is selected, otherwise a WATER change.
                    if (!PlayerDate.Instance.FarmingBuildingMode.IsTerrainChange(gridID, GameData.mTerrainId == (int)TERRAIN_TYPE.LAND ? (int)TERRAIN_CHANGE.LAND : (int)TERRAIN_CHANGE.WATER))
                    {
                        return;
                    }
                }
                SoundMgr.Instance.PlaySound("ChangeGround");
                SetTerrainEditorDict(gridID);
                MapMgr.Instance.MoveCameraToIncludePosition(dragTerrainDict[gridID].gameObject);
            }
        }
        else
        {
            // The camera moves before SetTerrainEditorDict here, because unpainting removes the
            // dictionary entry the camera call reads.
            if (dragTerrainDict.ContainsKey(gridID))
            {
                SoundMgr.Instance.PlaySound("ChangeGround");
                MapMgr.Instance.MoveCameraToIncludePosition(dragTerrainDict[gridID].gameObject);
                SetTerrainEditorDict(gridID);
            }
        }
    }
    /// <summary>
    /// A tap uses the same toggle as a drag start: a painted grid is unpainted, any other grid is
    /// painted.
    /// </summary>
    void Event_TerrainEditor_Tap(int obj)
    {
        if (dragTerrainDict.ContainsKey(obj))
        {
            isChangeTerrain = false;
            Event_TerrainEditor_Drag(obj);
        }
        else
        {
            isChangeTerrain = true;
            Event_TerrainEditor_Drag(obj);
        }
    }
    void SetTerrainEditorDict(int obj)
    {
        // Painting caches an unlock request with the selected terrain, takes a marker, stores the
        // old type and applies the new one. Add throws on a duplicate key, so callers check
        // ContainsKey first.
        if (isChangeTerrain)
        {
            MapBase.SetTerrainCache(new Client_request_terrain
            {
                grid = (uint)obj,
                terrain_type = (TERRAIN_TYPE)(GameData.mTerrainId),
                unlock_type = TERRAIN_UNLOCK_TYPE.IS_UNLOCK
            });
            dragTerrainDict.Add(obj, GetTerrainPrefabPool());
            dragTerrainDict[obj].position = MapBase.GetGridPosById(obj);
            // Stores the type the grid had before painting, so unpainting can restore it.
            tempDragTerrainDict.Add(obj, GameData.gridItemInfo[obj].GetTerrainType());
            GameData.gridItemInfo[obj].SetTerrainType(GameData.mTerrainId);
            GameData.gridItemInfo[obj].SetTerrSprite();
        }
        else
        {
            // Unpainting removes the cached request, returns the marker to the pool and restores
            // the stored type.
            MapBase.RemoveTerrainCache(obj);
            dragTerrainDict[obj].gameObject.SetActive(false);
            prefabPool.Add(dragTerrainDict[obj]);
            dragTerrainDict[obj] = null;
            dragTerrainDict.Remove(obj);
            GameData.gridItemInfo[obj].SetTerrainType(tempDragTerrainDict[obj]);
            GameData.gridItemInfo[obj].SetTerrSprite();
            tempDragTerrainDict.Remove(obj);
        }
    }
    Transform GetTerrainPrefabPool()
    {
        // Reuses the first pooled marker, otherwise clones the template; either way the marker is
        // activated.
        Transform obj = null;
        if (prefabPool.Count > 0)
        {
            obj = prefabPool[0];
            prefabPool.RemoveAt(0);
        }
        else
        {
            obj = Instantiate(dragTerrainPrefab);
        }
        obj.gameObject.SetActive(true);
        return obj;
    }
    /// <summary>
    /// 清理池
    /// </summary>
    void ReclaimPool(bool isEditorOk)
    {
        // Pools every marker and empties both dictionaries. With isEditorOk, each painted grid is
        // first passed to InitializeTerrainChange with the current mTerrainId. Grid terrain types
        // are not changed here.
        foreach (var item in dragTerrainDict)
        {
            if (isEditorOk)
            {
                TableMgr.Instance.InitializeTerrainChange(item.Key, GameData.mTerrainId, 1);
            }
            item.Value.gameObject.SetActive(false);
            prefabPool.Add(item.Value);
        }
        tempDragTerrainDict.Clear();
        dragTerrainDict.Clear();
    }
    void OnDragTerrainOk()
    {
        SoundMgr.Instance.PlayOneShot("UI_tap");
        // Ignored while a request is pending.
        if (isNetRequesting)
            return;
        dragEditorTerrain.SetActive(false);
        mTerrEditor.CacheGameobject.SetActive(true);
        // Markers are recorded and pooled before MapBase saves the terrain.
        ReclaimPool(true);
        MapBase.SaveTerrain();
        GameData.GameState = GameState.EditTerrain;
    }
    /// <summary>
    /// Reverts every grid whose type differs from the initialize table, not only the grids painted
    /// in this session.
    /// </summary>
    void OnDragTerrainCancel()
    {
        SoundMgr.Instance.PlayOneShot("UI_tap");
        dragEditorTerrain.SetActive(false);
        mTerrEditor.CacheGameobject.SetActive(true);
        InitializeTerrainData initializeTerrainData;
        foreach (var item in GameData.gridItemInfo.Values)
        {
            initializeTerrainData = TableMgr.Instance.initializeTerrain[item.GetGrid()];
            if (item.GetTerrainType() != TableMgr.Instance.GetInitializeTerrainTypeByGrid(item.GetGrid()))
            {
                item.SetTerrainType(initializeTerrainData.type);
                item.SetTerrSprite();
            }
        }
        // Markers go back to the pool without being recorded, and the terrain cache is cleared.
        ReclaimPool(false);

        MapBase.ClearTerrainCache();
        GameData.GameState = GameState.EditTerrain;
    }
    /// <summary>
    /// Selects the terrain id and swaps in the drag panel; in the drag state, CloseGameEditorUI
    /// cancels painting instead of closing.
    /// </summary>
    void OnSelectEditorTerrainClick(int _index, Transform tran)
    {
        GameData.mTerrainId = _index;
        dragEditorTerrain.SetActive(true);
        mTerrEditor.CacheGameobject.SetActive(false);
        GameData.GameState = GameState.EditTerrain_Drag;
    }

    /// <summary>
    /// Runs on reconnection and on hide; it does the same revert as OnDragTerrainCancel but leaves
    /// GameState and the panels as they are.
    /// </summary>
    void ResetingIsNetRequesting()
    {
        InitializeTerrainData initializeTerrainData;
        foreach (var item in GameData.gridItemInfo.Values)
        {
            initializeTerrainData = TableMgr.Instance.initializeTerrain[item.GetGrid()];
            if (item.GetTerrainType() != TableMgr.Instance.GetInitializeTerrainTypeByGrid(item.GetGrid()))
            {
                item.SetTerrainType(initializeTerrainData.type);
                item.SetTerrSprite();
            }
        }
        ReclaimPool(false);

        MapBase.ClearTerrainCache();
        // Cleared last, after the terrain is reverted.
        isNetRequesting = false;
    }
}
