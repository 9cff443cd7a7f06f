/*
 * Runs a five-step warehouse tutorial on an overlay canvas. The step is kept in CurrentState, read
 * at start from the warouseProgress PlayerPrefs key with a default of 1, and nothing is shown
 * unless it is 1. resfseState applies each step's look, and TipOnePlace or TipOpenWarehouse
 * advance the step. stopTip acts as a cooldown: Update counts Jishi down and hides stopTip once it
 * drops below zero, and taps are ignored while stopTip is active.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class WarouseHelp : UGUIUIBase
{
    public static WarouseHelp Instance;

    public Text DialogText;

    public ChangeSpriteMater SpriteImage;

    public GameObject XianZhiTip;

    public GameObject XianZhiTip2;
    public GameObject DialogClickArea;

    public int CurrentState = 0;

    public Vector3 TipPostion;
    /// <summary>
    /// Seconds left before Update hides stopTip. It starts at 2, and each step re-arms it from
    /// WaitTime or a fixed value.
    /// </summary>
    float Jishi = 2f;
    float WaitTime = 0.5f;

    public Image marrow;
    public GameObject stopTip;
    private List<string> mFindNames = new List<string>(0);

    protected override List<string> FindNames
    {
        get
        {
            return mFindNames;
        }
    }


    private void Awake()
    {
        Instance = this;
    }


    void Update()
    {
        // Jishi keeps falling below zero, so stopTip stays hidden until a step sets Jishi again
        // and reactivates it.
        Jishi -= Time.deltaTime;
        if (Jishi < 0)
        {
            stopTip.SetActive(false);
        }
    }

    /// <summary>
	/// 控件创建时调用
	/// </summary>
	protected override void OnCreate()
    {

    }

    /// <summary>
    /// 控件显示时调用
    /// </summary>
    protected override void OnShow(object param1)
    {
        DialogClickArea.SetActive(false);
        XianZhiTip.SetActive(false);
        XianZhiTip2.SetActive(false);
        // Attaching the canvas to the main camera on the UI sorting layer at order 1008 draws the
        // tutorial over lower-ordered UI.
        Canvas mTempCnavas = GetComponent<Canvas>();
        //关键代码
        mTempCnavas.worldCamera = Camera.main;
        //加层级
        mTempCnavas.sortingLayerName = "UI";
        mTempCnavas.sortingOrder = 1008;
        // With any saved step other than 1, every tip object stays hidden and the tutorial does
        // not start.
        CurrentState = PlayerPrefs.GetInt("warouseProgress", 1);
        if (CurrentState == 1)
        {
            DialogClickArea.SetActive(true);
            XianZhiTip.SetActive(false);
            StartNewDialogText(TableMgr.GetLanguageValue(938));
            resfseState();
            GameDef.StartStoreHouse = true;
        }
    }

    protected override void OnHide(object param1)
    {
        base.OnHide(param1);
        Log.Debug("sa");
        GameDef.StartStoreHouse = false;
    }





    /// <summary>
    /// Performs the same setup as OnShow, but first returns the UI to the home page.
    /// </summary>
    public void StartWarouseHelp()
    {
        DialogClickArea.SetActive(false);
        XianZhiTip.SetActive(false);
        XianZhiTip2.SetActive(false);
        UIMgr.Instance.PopToHomePage();
        Canvas mTempCnavas = GetComponent<Canvas>();
        //关键代码
        mTempCnavas.worldCamera = Camera.main;
        //加层级
        mTempCnavas.sortingLayerName = "UI";
        mTempCnavas.sortingOrder = 1008;
        CurrentState = PlayerPrefs.GetInt("warouseProgress", 1);
        if (CurrentState == 1)
        {
            DialogClickArea.SetActive(true);
            XianZhiTip.SetActive(false);
            StartNewDialogText(TableMgr.GetLanguageValue(938));
            resfseState();
            GameDef.StartStoreHouse = true;
        }
    }

    public void StartNewDialogText(string Text, Sprite ChangeSprite = null)
    {
        DialogText.text = Text;
        if (ChangeSprite != null)
        {
            SpriteImage.GetComponent<Image>().sprite = ChangeSprite;
        }
        // ChangeSpriteCircle runs on every text change, whether or not a new sprite was given.
        SpriteImage.ChangeSpriteCircle();
    }

    /// <summary>
    /// Applies the current step's look. Step 1 keeps the caller's dialog, step 2 shows text 939,
    /// step 3 points XianZhiTip2 at building 60002, step 4 shows text 940, and step 5 points
    /// XianZhiTip at the warehouse upgrade button. Other values change nothing.
    /// </summary>
    public void resfseState()
    {
        if (CurrentState == 1)
        {

            Jishi = WaitTime;
            stopTip.SetActive(true);
            DialogClickArea.SetActive(true);
            XianZhiTip.SetActive(false);
        }
        else if (CurrentState == 2)
        {
            Jishi = 1f;
            stopTip.SetActive(true);
            DialogClickArea.SetActive(true);
            XianZhiTip.SetActive(false);
            StartNewDialogText(TableMgr.GetLanguageValue(939));
        }
        else if (CurrentState == 3)
        {
            // The marker sits 2 units above the grid position of building 60002, with z set to 0
            // for the overlay.
            int a = PlayerDate.Instance.FarmingBuildingMode.GetGridIdByBuildingID(60002);
            Vector3 TagertPostion = MapBase.GetGridPosById(a);
            TagertPostion = new Vector3(TagertPostion.x, TagertPostion.y + 2, -10);
            DialogClickArea.SetActive(false);
            XianZhiTip2.SetActive(true);
            XianZhiTip2.transform.position = new Vector3(TagertPostion.x, TagertPostion.y, 0);
            Jishi = WaitTime;
            stopTip.SetActive(true);
        }
        else if (CurrentState == 4)
        {
            Jishi = WaitTime;
            stopTip.SetActive(true);
            DialogClickArea.SetActive(true);
            XianZhiTip.SetActive(false);
            XianZhiTip2.SetActive(false);
            StartNewDialogText(TableMgr.GetLanguageValue(940));
        }
        else if (CurrentState == 5)
        {
            DialogClickArea.SetActive(false);
            // Needs an active WarehouseUICtrl in the scene, such as the one opened in step 3;
            // otherwise FindObjectOfType returns null and this line throws.
            XianZhiTip.transform.position = UnityEngine.Object.FindObjectOfType<WarehouseUICtrl>().upgradeButton.transform.position;
            XianZhiTip.SetActive(true);
            Jishi = WaitTime;
            stopTip.SetActive(true);
        }
    }

    public void TipOpenWarehouse()
    {

        // Acts only in step 3: opens the warehouse window and moves to step 4.
        if (CurrentState == 3)
        {
            UIMgr.Instance.ShowUI("WarehouseUI", typeof(WarehouseUICtrl));
            CurrentState++;
            Jishi = 1f;
            stopTip.SetActive(true);
            resfseState();
        }


    }


    public void TipOnePlace()
    {
        // Taps during the cooldown are dropped. In step 1 the camera glides for 1 second to 2
        // units above building 60002 at z -10. The 1.5 second cooldown outlasts the move, so no
        // second tap lands before OnComplete advances the step.
        if (!stopTip.activeSelf)
        {
            if (CurrentState == 1)
            {
                Jishi = 1.5f;
                stopTip.SetActive(true);
                int a = PlayerDate.Instance.FarmingBuildingMode.GetGridIdByBuildingID(60002);
                Vector3 TagertPostion = MapBase.GetGridPosById(a);
                TagertPostion = new Vector3(TagertPostion.x, TagertPostion.y + 2, -10);
                Camera.main.transform.DOMove(TagertPostion, 1, false).OnComplete(() =>
                 {
                     CurrentState++;
                     Jishi = 1.5f;
                     stopTip.SetActive(true);
                     resfseState();
                 });
            }
            else if (CurrentState == 2)
            {
                CurrentState++;
                Jishi = WaitTime;
                stopTip.SetActive(true);
                resfseState();
            }
            else if (CurrentState == 3)
            {
                // Tapping in step 3 also reaches step 4, but without opening the warehouse. Step 5
                // and above ignore taps.
                CurrentState++;
                Jishi = WaitTime;
                stopTip.SetActive(true);
                resfseState();
            }
            else if (CurrentState == 4)
            {
                CurrentState++;
                Jishi = WaitTime;
                stopTip.SetActive(true);
                resfseState();
            }
        }
    }


}
