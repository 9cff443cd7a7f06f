/*
 * Drives the building shop window, which has two views: a category view (storePanel) with four
 * category buttons and red-point counters, and a recycled scrolling list (productPanel, filled
 * through wrapContent) of ProductShopData for the chosen category. OnShow resets both views.
 * Depending on param1, it then stays on the categories or jumps straight into the decoration or
 * special list; category buttons slide from the categories into a list with DOTween, and the back
 * button slides back. building_type tells InitializeProductShopItem which PanelTheShopModel list
 * to read, while panel_type and isOpen gate input during animations. Picking an item saves the
 * scroll position and plays the close animation; when that finishes, scene event 21 is sent to
 * place the building. Tutorial sections are advanced, hidden, shown or stepped back at each of
 * these transitions.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class PanelTheShopUICtrl : UGUIUIBase, IEventListener
{
    /// <summary>
    /// Set in OnCreate, so Instance returns the most recently created panel.
    /// </summary>
    private static PanelTheShopUICtrl instance;

    public static PanelTheShopUICtrl Instance
    {
        get
        {
            return instance;
        }
    }
    /// <summary>
    /// Full-screen button behind the window that closes the shop like closeButton; its Image alpha
    /// follows backGround's scale during open and close animations.
    /// </summary>
    public Button maskButton;
    /// <summary>
    /// Overlay faded in and out while sliding between the category and list views; raycastTarget is
    /// switched on for each slide to swallow clicks and off when the slide ends.
    /// </summary>
    public Image maskImage;
    public Transform backGround;
    public Text titleText;
    public Button closeButton;

    public Text goldText;
    public Button goldButton;
    public Text diamondText;
    public Button diamondButton;
    /// <summary>
    /// Category view; it slides to x = -40 to leave and back to x = 0 to return.
    /// </summary>
    public Transform storePanel;
    /// <summary>
    /// List view; it ends at x = 0 on entry and at x = 40 after the back button, so the next entry
    /// slides in from the right.
    /// </summary>
    public ScrollRect productPanel;
    public CanvasGroup productPanelBar;
    public Button factoryButton;
    public Text factoryNameText;
    /// <summary>
    /// Shown only while its category's new-unlock count is non-zero; the text beside it shows that
    /// count.
    /// </summary>
    public Transform factoryRedPoint;
    public Text factoryRedPointText;
    public Button farmingButton;
    public Text farmingNameText;
    public Transform farmingRedPoint;
    public Text farmingRedPointText;
    public Button decorateButton;
    public Text decorateNameText;
    public Transform decorateRedPoint;
    public Text decorateRedPointText;
    public Button specialButton;
    public Text specialNameText;
    public Transform speciaRedPoint;
    public Text speciaRedPointText;

    public Button backButton;
    /// <summary>
    /// Recycling list: it creates its item objects once (onCreateItem) and re-binds them to data
    /// indexes as they scroll (onInitializeItem), so anything attached to an item object, such as a
    /// tutorial arrow, can travel to another entry.
    /// </summary>
    public UIWrapContent wrapContent;
    public UIAppearAnimation selfAnimation;

    /// <summary>
    /// List index EnterChildrenPanelThird last scrolled to; it keeps its old value when no matching
    /// entry is found.
    /// </summary>
    private int currentIndex;
    protected override List<string> FindNames
    {
        // A new empty list on each read.
        get { return new List<string>(); }
    }
    /// <summary>
    /// A BuildingType value cast to int. It picks the PanelTheShopModel list
    /// InitializeProductShopItem reads, so it must be set before wrapContent builds the list.
    /// </summary>
    private int building_type;
    public bool isJump;
    /// <summary>
    /// Item picked in OnProductShopItemClick; EnterGameEditorPanel reads it after the close
    /// animation ends.
    /// </summary>
    private ProductShopItem buildingItem;
    /// <summary>
    /// True once an open or slide animation has completed. ClosePanelTween does nothing while it is
    /// false, so close requests made during those animations do not play the close animation.
    /// </summary>
    private bool isOpen;
    /// <summary>
    /// Set when an item is picked so that the close animation's completion goes on to place the
    /// building; it is cleared there.
    /// </summary>
    private bool isBuilding;
    /// <summary>
    /// Scroll content position per building type, saved by RecordPosition when a list is left and
    /// reused by EnterChildrenPanelThird when there is no newly unlocked entry to jump to; it lasts
    /// as long as this panel object.
    /// </summary>
    private Dictionary<int, Vector3> lastClosePosDic = new Dictionary<int, Vector3>();
    /// <summary>
    /// Parent means the category view is active and the category buttons respond; Child means a
    /// list is shown or entering; None is set when the close animation ends.
    /// </summary>
    private Panel_Type panel_type = Panel_Type.Parent;

    /// <summary>
    /// Fixed priority of 0; HandleEvent returns false for every id, so this listener never consumes
    /// an event.
    /// </summary>
    public int EventProority { get { return 0; } }
    public Panel_Type Panel_Type { get { return panel_type; } }
    public bool HandleEvent(int id, object param1 = null, object param2 = null) { return false; }

    /// <summary>
    /// Every frame while the tutorial index lies between opening the shop for the factory and
    /// choosing the wine factory, list scrolling is switched off so the list stays where the
    /// tutorial put it; OnShow switches it back on.
    /// </summary>
    private void Update()
    {
        if (TutorialModel.CurrentIndex >= TutorialModel.Index_OpenBuildingShopForFactory
            && TutorialModel.CurrentIndex <= TutorialModel.Index_ChooseWineFactory)
        {
            wrapContent.scrollRect.enabled = false;
        }
    }

    /// <summary>
    /// Runs once per panel object: it hooks the recycled-list callbacks, sets the localized
    /// category names, adds the button handlers and subscribes UpdateBuildingTipCount to the
    /// model's tip-count event.
    /// </summary>
    protected override void OnCreate()
    {
        instance = this;
        wrapContent.onInitializeItem += InitializeProductShopItem;
        wrapContent.onCreateItem += CreatProductShopItem;
        factoryNameText.text = TableMgr.GetLanguageValue(146);
        farmingNameText.text = TableMgr.GetLanguageValue(147);
        decorateNameText.text = TableMgr.GetLanguageValue(148);
        specialNameText.text = TableMgr.GetLanguageValue(149);
        maskButton.onClick.AddListener(OnCloseButtonClick);
        closeButton.onClick.AddListener(OnCloseButtonClick);
        goldButton.onClick.AddListener(OnGoldButtonClick);
        diamondButton.onClick.AddListener(OnDiamondButtonClick);
        backButton.onClick.AddListener(OnBackButtonClick);
        factoryButton.onClick.AddListener(OnFactoryButtonClick);
        farmingButton.onClick.AddListener(OnFarmingButtonClick);
        decorateButton.onClick.AddListener(OnDecroateButtonClick);
        specialButton.onClick.AddListener(OnSpecialButtonClick);
        PanelTheShopModel.Event_OnTipCountChanged += UpdateBuildingTipCount;
    }

    /// <summary>
    /// Resets the window to the category view at the origin, then chooses how to open from param1.
    /// The value true opens straight into the decoration list, and CloseState.toBuildingShop opens
    /// straight into the special list. Any other CloseState, or any value that is neither a bool
    /// nor a CloseState, opens on the categories. Both direct-entry paths set building_type before
    /// EnterChildrenPanelSecond builds the list, because InitializeProductShopItem reads it to bind
    /// items.
    /// </summary>
    protected override void OnShow(object param1)
    {
        base.OnShow(param1);
        //播放打开背包UI的音效
        SoundMgr.Instance.PlaySound("UI_open", false, null);
        
        // Opening the shop completes the tutorial step that asks the player to open it for the
        // factory.
        if (TutorialModel.CurrentIndex == TutorialModel.Index_OpenBuildingShopForFactory)
        {
            TutorialModel.NextStep(TutorialSection.Limit);
        }
        // The same applies to the two shop-opening steps of the plant-field section.
        if (TutorialModel.GetSectionIndex(TutorialSection.ExtendPlantField) == TutorialModel.Index_OpenBuildingShopForDecoration
            || TutorialModel.GetSectionIndex(TutorialSection.ExtendPlantField) == TutorialModel.Index_OpenBuildingShopForFarm)
        {//教学
            TutorialModel.NextStep(TutorialSection.ExtendPlantField);
        }
        if (TutorialModel.GetSectionIndex(TutorialSection.Operahouse) == TutorialModel.Index_ClickBuildingButton)
        {
            TutorialModel.NextStep(TutorialSection.Operahouse);
        }
        // Recomputes the model's new-unlock counts each time the shop opens.
        PanelTheShopModel.UpdateNewUnlockTipCount();
        UpdatePlayerInformation();
        titleText.text = TableMgr.GetLanguageValue(143);
        storePanel.gameObject.SetActive(true);
        storePanel.transform.localPosition = Vector3.zero;
        productPanel.gameObject.SetActive(false);
        productPanel.transform.localPosition = Vector3.zero;
        // Re-enables scrolling, which Update may have switched off during the tutorial range.
        wrapContent.scrollRect.enabled = true;
        backButton.gameObject.SetActive(false);
        // The bool form opens the decoration list directly; with false, only the reset above
        // applies.
        if (param1 is bool)
        {
            if ((bool)param1)//deco
            {
                // Direct entry skips the category buttons, so the tutorial pointer for a category
                // page is hidden here, just as EnterChildrenPanelFirst hides it.
                if (TutorialModel.GetSectionIndex(TutorialSection.ExtendPlantField) == TutorialModel.Index_OpenDecorationPage
                    || TutorialModel.GetSectionIndex(TutorialSection.ExtendPlantField) == TutorialModel.Index_OpenFarmPage)
                {//教学
                    TutorialModel.HideCurrentStep(TutorialSection.ExtendPlantField);
                }
                if (TutorialModel.GetSectionIndex(TutorialSection.Operahouse) == TutorialModel.Index_ClickSpecialBuildingButton)
                {
                    TutorialModel.HideCurrentStep(TutorialSection.Operahouse);
                }
                maskButton.gameObject.SetActive(true);
                storePanel.gameObject.SetActive(false);
                productPanel.gameObject.SetActive(true);
                backButton.gameObject.SetActive(true);
                titleText.text = TableMgr.GetLanguageValue(148);
                TableMgr.GetLanguageValue(148);
                building_type = (int)BuildingType.Decoration;
                EnterChildrenPanelSecond(PanelTheShopModel.DecorateList);
                EnterChildrenPanelThird(PanelTheShopModel.DecorateList);
                // isOpen stays false until the pop-in finishes, so ClosePanelTween ignores clicks
                // until then; panel_type becomes Child at the same moment.
                isOpen = false;
                selfAnimation.PlayAnimation(UIAppearAnimationEnum.BigToScale).OnComplete(() =>
                {
                    isOpen = true;
                    panel_type = Panel_Type.Child;
                });
            }
            else
            {
            }
        }
        else if (param1.GetType() == typeof(CloseState))
        {
            if ((CloseState)param1 == CloseState.toBuildingShop)
            {
                if (TutorialModel.GetSectionIndex(TutorialSection.ExtendPlantField) == TutorialModel.Index_OpenDecorationPage
                    || TutorialModel.GetSectionIndex(TutorialSection.ExtendPlantField) == TutorialModel.Index_OpenFarmPage)
                {//教学
                    TutorialModel.HideCurrentStep(TutorialSection.ExtendPlantField);
                }
                if (TutorialModel.GetSectionIndex(TutorialSection.Operahouse) == TutorialModel.Index_ClickSpecialBuildingButton)
                {
                    TutorialModel.HideCurrentStep(TutorialSection.Operahouse);
                }
                maskButton.gameObject.SetActive(true);
                storePanel.gameObject.SetActive(false);
                productPanel.gameObject.SetActive(true);
                backButton.gameObject.SetActive(true);
                titleText.text = TableMgr.GetLanguageValue(149);
                building_type = (int)BuildingType.Opera;
                EnterChildrenPanelSecond(PanelTheShopModel.SpecialList);
                EnterChildrenPanelThird(PanelTheShopModel.SpecialList);
                isOpen = false;
                selfAnimation.PlayAnimation(UIAppearAnimationEnum.BigToScale).OnUpdate(() =>
                {
                    // Mask alpha tracks backGround's x scale, capped at 171/255 (about 0.67): at
                    // scale 0.5 the alpha is 0.5, and at scale 1 it is about 0.67.
                    maskButton.GetComponent<Image>().color = new Color(0, 0, 0, Mathf.Clamp(backGround.localScale.x, 0, 171f /
                        255f));
                }).OnComplete(() =>
                {
                    isOpen = true;
                    panel_type = Panel_Type.Child;
                });
            }
            else
            {
                // panel_type is Parent from the start, so the category buttons respond during the
                // pop-in; only isOpen waits for the animation to end.
                panel_type = Panel_Type.Parent;
                selfAnimation.PlayAnimation(UIAppearAnimationEnum.BigToScale).OnStart(() =>
                {
                    maskButton.gameObject.SetActive(true);
                    isOpen = false;
                }).OnUpdate(() =>
                {
                    maskButton.GetComponent<Image>().color = new Color(0, 0, 0, Mathf.Clamp(backGround.localScale.x, 0, 171f /
                        255f));
                }).OnComplete(() =>
                {
                    isOpen = true;
                });
            }
        }
        else
        {
            panel_type = Panel_Type.Parent;
            selfAnimation.PlayAnimation(UIAppearAnimationEnum.BigToScale).OnStart(() =>
            {
                maskButton.gameObject.SetActive(true);
                isOpen = false;
            }).OnUpdate(() =>
            {
                maskButton.GetComponent<Image>().color = new Color(0, 0, 0,
                    Mathf.Clamp(backGround.localScale.x, 0, 171f / 255f));
            }).OnComplete(() =>
            {
                isOpen = true;
            });
        }
    }

    /// <summary>
    /// Steps the tutorial back to match a shop that is no longer open, undoing the advances made in
    /// OnShow and EnterChildrenPanelSecond.
    /// </summary>
    protected override void OnHide(object param1)
    {
        base.OnHide(param1);
        if (TutorialModel.GetSectionIndex(TutorialSection.ExtendPlantField) == TutorialModel.Index_OpenDecorationPage
            || TutorialModel.GetSectionIndex(TutorialSection.ExtendPlantField) == TutorialModel.Index_OpenFarmPage)
        {//教学
            TutorialModel.PreviousStep(TutorialSection.ExtendPlantField);
        }
        // A choose step sits two advances past the shop-opening step (one in OnShow and one on
        // entering the page), so it is stepped back twice.
        if (TutorialModel.GetSectionIndex(TutorialSection.ExtendPlantField) == TutorialModel.Index_ChooseWildFlowers
            || TutorialModel.GetSectionIndex(TutorialSection.ExtendPlantField) == TutorialModel.Index_ChoosePlantField)
        {//教学
            TutorialModel.PreviousStep(TutorialSection.ExtendPlantField);
            TutorialModel.PreviousStep(TutorialSection.ExtendPlantField);
        }
        if (TutorialModel.GetSectionIndex(TutorialSection.Operahouse) == TutorialModel.Index_ClickSpecialBuildingButton)
        {
            TutorialModel.PreviousStep(TutorialSection.Operahouse);
        }
        // The opera step is likewise two advances past the step that opens the shop, so it is
        // stepped back twice.
        if (TutorialModel.GetSectionIndex(TutorialSection.Operahouse) == TutorialModel.Index_ClickOperaHouse)
        {
            TutorialModel.PreviousStep(TutorialSection.Operahouse);
            TutorialModel.PreviousStep(TutorialSection.Operahouse);
        }
    }

    /// <summary>
    /// CloseOrBack runs first, while the list items are still present, to save the scroll position
    /// and refresh counts; ClosePanelTween then shrinks the window and hides it at the end. The
    /// tutorial rewinds below mirror those in OnHide.
    /// </summary>
    private void OnCloseButtonClick()
    {
        CloseOrBack();
        ClosePanelTween();
        //播放关闭背包UI的音效
        SoundMgr.Instance.PlayOneShot("UI_close", 1f, null);
        if (TutorialModel.GetSectionIndex(TutorialSection.ExtendPlantField) == TutorialModel.Index_OpenDecorationPage
            || TutorialModel.GetSectionIndex(TutorialSection.ExtendPlantField) == TutorialModel.Index_OpenFarmPage)
        {//教学
            TutorialModel.PreviousStep(TutorialSection.ExtendPlantField);
        }
        if (TutorialModel.GetSectionIndex(TutorialSection.ExtendPlantField) == TutorialModel.Index_ChooseWildFlowers
            || TutorialModel.GetSectionIndex(TutorialSection.ExtendPlantField) == TutorialModel.Index_ChoosePlantField)
        {//教学
            TutorialModel.PreviousStep(TutorialSection.ExtendPlantField);
            TutorialModel.PreviousStep(TutorialSection.ExtendPlantField);
        }
        if (TutorialModel.GetSectionIndex(TutorialSection.Operahouse) == TutorialModel.Index_ClickSpecialBuildingButton)
        {
            TutorialModel.PreviousStep(TutorialSection.Operahouse);
        }
        if (TutorialModel.GetSectionIndex(TutorialSection.Operahouse) == TutorialModel.Index_ClickOperaHouse)
        {
            TutorialModel.PreviousStep(TutorialSection.Operahouse);
            TutorialModel.PreviousStep(TutorialSection.Operahouse);
        }
    }
    /// <summary>
    /// Saves the list state, then slides from the list back to the categories.
    /// </summary>
    private void OnBackButtonClick()
    {
        SoundMgr.Instance.PlayOneShot("UI_tap", 1.0f, null);
        
        CloseOrBack();
        BackPanelTween();
    }
    private void OnGoldButtonClick()
    {
        SoundMgr.Instance.PlayOneShot("UI_tap", 1.0f, null);
        
        // The buy panel receives backGround and 0; the diamond button sends 1 instead, so the
        // second element tells that panel which button opened it.
        object[] parames = new object[] { backGround, 0 };
        UIMgr.Instance.ShowUI("PanelBuyShopUICtrl", typeof(PanelBuyShopUICtrlCtrl), parames);
    }
    private void OnDiamondButtonClick()
    {
        SoundMgr.Instance.PlayOneShot("UI_tap", 1.0f, null);
        
        object[] parames = new object[] { backGround, 1 };
        UIMgr.Instance.ShowUI("PanelBuyShopUICtrl", typeof(PanelBuyShopUICtrlCtrl), parames);
    }

    /// <summary>
    /// Acts only from the category view; while a list is shown or entering, panel_type is Child and
    /// the click is ignored, which also prevents a second entry during the slide.
    /// </summary>
    private void OnFactoryButtonClick()
    {
        if (panel_type == Panel_Type.Parent)
        {
            SoundMgr.Instance.PlayOneShot("UI_tap", 1.0f, null);
            
            // Set before the slide starts because the list is built in the slide's completion, and
            // InitializeProductShopItem reads it then.
            building_type = (int)BuildingType.Factory;
            titleText.text = TableMgr.GetLanguageValue(146);
            EnterChildrenPanelFirst(PanelTheShopModel.FactoryList);
        }
    }
    private void OnFarmingButtonClick()
    {
        if (panel_type == Panel_Type.Parent)
        {
            SoundMgr.Instance.PlayOneShot("UI_tap", 1.0f, null);
            
            building_type = (int)BuildingType.Farm;
            titleText.text = TableMgr.GetLanguageValue(147);
            EnterChildrenPanelFirst(PanelTheShopModel.FarmingList);
        }
    }
    private void OnDecroateButtonClick()
    {
        if (panel_type == Panel_Type.Parent)
        {
            SoundMgr.Instance.PlayOneShot("UI_tap", 1.0f, null);
            
            building_type = (int)BuildingType.Decoration;
            titleText.text = TableMgr.GetLanguageValue(148);
            EnterChildrenPanelFirst(PanelTheShopModel.DecorateList);
        }
    }
    private void OnSpecialButtonClick()
    {
        if (panel_type == Panel_Type.Parent)
        {
            SoundMgr.Instance.PlayOneShot("UI_tap", 1.0f, null);
            
            building_type = (int)BuildingType.Opera;
            titleText.text = TableMgr.GetLanguageValue(149);
            EnterChildrenPanelFirst(PanelTheShopModel.SpecialList);
        }
    }

    /// <summary>
    /// wrapContent calls this to bind a pooled item object to the data at index in the current
    /// category. It first clears any arrow left on the object from its previous binding, then
    /// assigns the new data, then attaches the arrow if the new entry is the current tutorial
    /// target.
    /// </summary>
    private void InitializeProductShopItem(GameObject go, int index)
    {
        var productShopItem = go.GetComponent<ProductShopItem>();
        // Self_Data is null only before an object's first binding; if the old data was the target,
        // the arrow parented to this object is hidden before the object shows another entry.
        if (TutorialModel.GetSectionIndex(TutorialSection.ExtendPlantField) == TutorialModel.Index_ChooseWildFlowers
            && productShopItem.Self_Data != null && productShopItem.Self_Data.BuildingInfor.buildingId == 50008)
        {
            TutorialUICtrl.Instance.GetSectionActiveIndicator(TutorialSection.ExtendPlantField).arrow.gameObject.SetActive(false);
        }
        if (TutorialModel.GetSectionIndex(TutorialSection.ExtendPlantField) == TutorialModel.Index_ChoosePlantField
            && productShopItem.Self_Data != null && productShopItem.Self_Data.BuildingInfor.buildingId == 10001)
        {
            TutorialUICtrl.Instance.GetSectionActiveIndicator(TutorialSection.ExtendPlantField).arrow.gameObject.SetActive(false);
        }
        if (TutorialModel.GetSectionIndex(TutorialSection.Operahouse) == TutorialModel.Index_ClickOperaHouse
            && productShopItem.Self_Data != null && productShopItem.Self_Data.BuildingInfor.buildingId == 60011)
        {
            TutorialUICtrl.Instance.GetSectionActiveIndicator(TutorialSection.Operahouse).arrow.gameObject.SetActive(false);
        }

        // For example, with building_type Farm and index 3, the item shows FarmingList[3]; any
        // other building_type leaves Self_Data unchanged.
        switch (building_type)
        {
            case (int)BuildingType.Factory:
                productShopItem.Self_Data = PanelTheShopModel.FactoryList[index];
                break;
            case (int)BuildingType.Farm:
                productShopItem.Self_Data = PanelTheShopModel.FarmingList[index];
                break;
            case (int)BuildingType.Decoration:
                productShopItem.Self_Data = PanelTheShopModel.DecorateList[index];
                break;
            case (int)BuildingType.Opera:
                productShopItem.Self_Data = PanelTheShopModel.SpecialList[index];
                break;
        }

        // Moves the section's arrow under the target item without keeping its world position and
        // sets it 87 units above the anchor; reparenting is skipped when the arrow is already
        // there, but the arrow is shown again on every binding.
        if (TutorialModel.GetSectionIndex(TutorialSection.ExtendPlantField) == TutorialModel.Index_ChooseWildFlowers
            && productShopItem.Self_Data.BuildingInfor.buildingId == 50008)
        {
            var itemIndicator = TutorialUICtrl.Instance.GetSectionActiveIndicator(TutorialSection.ExtendPlantField);
            if (itemIndicator.arrow.transform.parent != productShopItem.transform)
            {
                itemIndicator.arrow.transform.SetParent(productShopItem.transform, false);
                itemIndicator.arrow.anchoredPosition = new Vector2(0, 87f);
            }
            itemIndicator.arrow.gameObject.SetActive(true);
        }
        if (TutorialModel.GetSectionIndex(TutorialSection.ExtendPlantField) == TutorialModel.Index_ChoosePlantField
            && productShopItem.Self_Data.BuildingInfor.buildingId == 10001)
        {
            var itemIndicator = TutorialUICtrl.Instance.GetSectionActiveIndicator(TutorialSection.ExtendPlantField);
            if (itemIndicator.arrow.transform.parent != productShopItem.transform)
            {
                itemIndicator.arrow.transform.SetParent(productShopItem.transform, false);
                itemIndicator.arrow.anchoredPosition = new Vector2(0, 87f);
            }
            itemIndicator.arrow.gameObject.SetActive(true);
        }
        if (TutorialModel.GetSectionIndex(TutorialSection.Operahouse) == TutorialModel.Index_ClickOperaHouse
            && productShopItem.Self_Data.BuildingInfor.buildingId == 60011)
        {
            var itemIndicator = TutorialUICtrl.Instance.GetSectionActiveIndicator(TutorialSection.Operahouse);
            if (itemIndicator.arrow.transform.parent != productShopItem.transform)
            {
                itemIndicator.arrow.transform.SetParent(productShopItem.transform, false);
                itemIndicator.arrow.anchoredPosition = new Vector2(0, 87f);
            }
            itemIndicator.arrow.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Called once per pooled object, so item events are subscribed once per object rather than on
    /// every re-bind.
    /// </summary>
    private void CreatProductShopItem(GameObject go)
    {
        var productShopItem = go.GetComponent<ProductShopItem>();
        productShopItem.Event_OnProductShopItemClick += OnProductShopItemClick;
        productShopItem.Event_OnHintButtonClick += UpdateHintPanelState;
    }

    /// <summary>
    /// Copies the player's gold and diamond totals into the labels; it runs from OnShow.
    /// </summary>
    private void UpdatePlayerInformation()
    {
        goldText.text = GamePlayerModel.UserData.Gold.ToString();
        diamondText.text = GamePlayerModel.UserData.Diamond.ToString();
    }
    /// <summary>
    /// Keys 2, 1, 5 and 6 of the model's count dictionary drive the factory, farming, decoration
    /// and special red points. A missing key leaves that red point as it was, and a count of 0
    /// hides it. For example, {2: 3} shows "3" on the factory button and leaves the others
    /// untouched.
    /// </summary>
    private void UpdateBuildingTipCount()
    {
        int count = 0;
        var dic = PanelTheShopModel.NewUnlockTipCount;
        if (dic.TryGetValue(2, out count))
        {
            factoryRedPoint.gameObject.SetActive(count != 0);
            factoryRedPointText.text = count.ToString();
        }
        if (dic.TryGetValue(1, out count))
        {
            farmingRedPoint.gameObject.SetActive(count != 0);
            farmingRedPointText.text = count.ToString();
        }
        if (dic.TryGetValue(5, out count))
        {
            decorateRedPoint.gameObject.SetActive(count != 0);
            decorateRedPointText.text = count.ToString();
        }
        if (dic.TryGetValue(6, out count))
        {
            speciaRedPoint.gameObject.SetActive(count != 0);
            speciaRedPointText.text = count.ToString();
        }
    }

    /// <summary>
    /// Determines which category the list shows from the first active ProductShopItem under the
    /// content (GetComponentsInChildren skips inactive objects by default). It saves that
    /// category's scroll position and runs the per-category refreshes. With no active items,
    /// nothing is saved.
    /// </summary>
    private void CloseOrBack()
    {
        ProductShopItem[] shopItems = wrapContent.content.GetComponentsInChildren<ProductShopItem>();
        if (shopItems != null && shopItems.Length >= 1)
        {
            switch (shopItems[0].Self_Data.BuildingInfor.buildingType)
            {
                case (int)BuildingType.Factory:
                    RecordPosition((int)BuildingType.Factory);
                    break;
                case (int)BuildingType.Farm:
                    // Farm and Decoration refresh their model counts on leaving; Factory and Opera
                    // only save the position.
                    PanelTheShopModel.UpdateFarmingCount();
                    RecordPosition((int)BuildingType.Farm);
                    break;
                case (int)BuildingType.Decoration:
                    PanelTheShopModel.UpdateDecorateCount();
                    RecordPosition((int)BuildingType.Decoration);
                    break;
                case (int)BuildingType.Opera:
                    RecordPosition((int)BuildingType.Opera);
                    // Closes every hint that is still open in the special list, so none is showing
                    // when the list is entered again.
                    foreach (var item in PanelTheShopModel.SpecialList)
                    {
                        if (item.IsShow)
                            PanelTheShopModel.UpdateHintState(item, false);
                    }
                    break;
            }
        }
    }

    /// <summary>
    /// isBuilding and buildingItem must be set before ClosePanelTween, because its completion
    /// callback reads them to send the placement event. The counts for the picked item's own type
    /// are refreshed, and tutorial steps for picking their target building advance.
    /// </summary>
    private void OnProductShopItemClick(ProductShopItem data)
    {
        //播放点击背包中某个建筑的音效
        SoundMgr.Instance.PlayOneShot("UI_tap", 1f, null);
        
        isBuilding = true;
        buildingItem = data;
        CloseOrBack();
        ClosePanelTween();
        if (data.Self_Data.BuildingInfor.buildingType == (int)BuildingType.Decoration)
        {
            PanelTheShopModel.UpdateDecorateCount();
        }
        if (data.Self_Data.BuildingInfor.buildingType == (int)BuildingType.Farm)
        {
            PanelTheShopModel.UpdateFarmingCount();
        }
        if (TutorialModel.CurrentIndex == TutorialModel.Index_ChooseWineFactory)
        {//教学
            TutorialModel.NextStep(TutorialSection.Limit);
        }
        // Only the specific target building advances the step; picking any other item leaves the
        // section where it is.
        if (TutorialModel.GetSectionIndex(TutorialSection.ExtendPlantField) == TutorialModel.Index_ChooseWildFlowers
            && data.Self_Data.BuildingInfor.buildingId == 50008)
        {
            TutorialModel.NextStep(TutorialSection.ExtendPlantField);
        }
        if (TutorialModel.GetSectionIndex(TutorialSection.ExtendPlantField) == TutorialModel.Index_ChoosePlantField
            && data.Self_Data.BuildingInfor.buildingId == 10001)
        {
            TutorialModel.NextStep(TutorialSection.ExtendPlantField);
        }
        if (TutorialModel.GetSectionIndex(TutorialSection.Operahouse) == TutorialModel.Index_ClickOperaHouse
            && data.Self_Data.BuildingInfor.buildingId == 60011)
        {
            TutorialModel.NextStep(TutorialSection.Operahouse);
        }
    }

    /// <summary>
    /// Sends scene event 21 with the chosen building's info and a grid to place it on. During the
    /// place-wine-factory tutorial step, the grid comes from that step's tutorial table row;
    /// otherwise it comes from the farming building mode's initial placement grid for that
    /// building.
    /// </summary>
    private void EnterGameEditorPanel()
    {
        if (TutorialModel.CurrentIndex == TutorialModel.Index_PlaceWineFactory)
        {
            var td = TableMgr.Instance.GetTutorialTableData(TutorialModel.CurrentIndex);
            EntranceSceneCtrl.Instance.SendEvent(21, buildingItem.Self_Data.BuildingInfor, td.GridID);
        }
        else
        {//创建默认位置
            EntranceSceneCtrl.Instance.SendEvent(21, buildingItem.Self_Data.BuildingInfor,
                PlayerDate.Instance.FarmingBuildingMode.GetPlanetPlaceGridAtInit(buildingItem.Self_Data.BuildingInfor));
        }
    }

    /// <summary>
    /// Delegates to wrapContent, which scrolls so the entry at index sits in a position the list
    /// allows.
    /// </summary>
    private void SetPosition(int index)
    {
        wrapContent.MoveLegalPositionAccordingToIndex(index);
    }

    #region Animation
    /// <summary>
    /// Category-to-list transition. panel_type becomes Child at once, and the mask takes clicks for
    /// the whole slide. storePanel moves to x = -40 over 0.3 s; on completion the views swap, the
    /// list is built and positioned, and productPanel moves to x = 0 over 0.3 s. isOpen turns true
    /// and the mask releases clicks only when both slides are done.
    /// </summary>
    private void EnterChildrenPanelFirst(List<ProductShopData> list)
    {
        panel_type = Panel_Type.Child;
        isOpen = false;
        maskImage.raycastTarget = true;
        storePanel.transform.DOLocalMoveX(-40, 0.3f).OnUpdate(() =>
        {
            maskImage.DOColor(new Color(1f, 1f, 1f, 1f), 0.3f);
        })
            .OnComplete(() =>
            {
                storePanel.gameObject.SetActive(false);
                // Content is reset to the start before the list is built so
                // EnterChildrenPanelThird positions it from a known place.
                wrapContent.content.localPosition = Vector3.zero;
                productPanel.gameObject.SetActive(true);
                backButton.gameObject.SetActive(true);
                EnterChildrenPanelSecond(list);
                EnterChildrenPanelThird(list);
                // productPanel is at 0 after OnShow and at 40 after BackPanelTween, so it either
                // stays put or slides in from the right.
                productPanel.transform.DOLocalMoveX(0f, 0.3f).OnUpdate(() =>
                {
                    maskImage.DOColor(new Color(1f, 1f, 1f, 0f), 0.3f);
                })
                    .OnComplete(() =>
                    {
                        isOpen = true;
                        maskImage.raycastTarget = false;
                    });
            });
        // The pointer at the category button is hidden as soon as the slide starts;
        // EnterChildrenPanelSecond then advances to the choose step.
        if (TutorialModel.GetSectionIndex(TutorialSection.ExtendPlantField) == TutorialModel.Index_OpenDecorationPage
            || TutorialModel.GetSectionIndex(TutorialSection.ExtendPlantField) == TutorialModel.Index_OpenFarmPage)
        {//教学
            TutorialModel.HideCurrentStep(TutorialSection.ExtendPlantField);
        }
        if (TutorialModel.GetSectionIndex(TutorialSection.Operahouse) == TutorialModel.Index_ClickSpecialBuildingButton)
        {
            TutorialModel.HideCurrentStep(TutorialSection.Operahouse);
        }
    }
    /// <summary>
    /// Advances a tutorial step when the opened list is the one the step asks for; lists are
    /// compared by reference with the model's lists. It then initializes the recycled list with one
    /// slot per entry; a null list skips that initialization.
    /// </summary>
    private void EnterChildrenPanelSecond(List<ProductShopData> list)
    {
        if (TutorialModel.CurrentIndex == TutorialModel.Index_OpenFactoryPage)
        {
            TutorialModel.NextStep(TutorialSection.Limit);
        }
        if (TutorialModel.GetSectionIndex(TutorialSection.ExtendPlantField) == TutorialModel.Index_OpenDecorationPage
            && PanelTheShopModel.DecorateList == list)
        {
            TutorialModel.NextStep(TutorialSection.ExtendPlantField);
        }
        if (TutorialModel.GetSectionIndex(TutorialSection.ExtendPlantField) == TutorialModel.Index_OpenFarmPage
            && PanelTheShopModel.FarmingList == list)
        {
            TutorialModel.NextStep(TutorialSection.ExtendPlantField);
        }
        if (TutorialModel.GetSectionIndex(TutorialSection.Operahouse) == TutorialModel.Index_ClickSpecialBuildingButton
            && PanelTheShopModel.SpecialList == list)
        {
            TutorialModel.NextStep(TutorialSection.Operahouse);
        }
        if (list != null)
            wrapContent.Init(list.Count, false);
    }
    /// <summary>
    /// Chooses where the list starts scrolled. The category comes from list[0], so the list must
    /// not be empty. Priority: the decoration tutorial target first; then a newly unlocked entry
    /// whenever GetNewUnlockIndex returns anything other than -5; otherwise the saved position for
    /// this category, or the start.
    /// </summary>
    private void EnterChildrenPanelThird(List<ProductShopData> list)
    {
        if (list[0].BuildingInfor.buildingType == (int)BuildingType.Decoration
            && TutorialModel.GetSectionIndex(TutorialSection.ExtendPlantField) == TutorialModel.Index_ChooseWildFlowers)
        {
            // Scans for the entry with id 50008; if several match, the last one wins, and if none
            // matches, currentIndex keeps its previous value.
            int i = 0;
            foreach (var item in list)
            {
                if (item.BuildingInfor.buildingId == 50008)
                {
                    currentIndex = i;
                }
                i++;
            }
            SetPosition(currentIndex);
        }
        else if (PanelTheShopModel.GetNewUnlockIndex(list) != -5)
        {
            if (list[0].BuildingInfor.buildingType == (int)BuildingType.Decoration)
            {
                if (TutorialModel.GetSectionIndex(TutorialSection.ExtendPlantField) == TutorialModel.Index_ChooseWildFlowers)
                {
                    int i = 0;
                    foreach (var item in list)
                    {
                        if (item.BuildingInfor.buildingId == 50008)
                        {
                            currentIndex = i;
                        }
                        i++;
                    }
                    SetPosition(currentIndex);
                }
                else
                {
                    currentIndex = PanelTheShopModel.GetNewUnlockIndex(list);
                    SetPosition(currentIndex);
                }

            }
            else if (list[0].BuildingInfor.buildingType == (int)BuildingType.Opera)
            {
                if (TutorialModel.GetSectionIndex(TutorialSection.Operahouse) == TutorialModel.Index_ClickOperaHouse)
                {
                    // In the opera tutorial step the list moves to index 4, then the arrow is
                    // attached to whichever active pooled item holds id 60011.
                    currentIndex = 4;
                    SetPosition(currentIndex);
                    if (TutorialModel.GetSectionIndex(TutorialSection.Operahouse) == TutorialModel.Index_ClickOperaHouse)
                    {
                        for (int i = 0; i < wrapContent.ListItem.Count; i++)
                        {
                            if (wrapContent.ListItem[i].GetComponent<ProductShopItem>().Self_Data.BuildingInfor.buildingId == 60011
                                && wrapContent.ListItem[i].gameObject.activeSelf)
                            {
                                var itemIndicator = TutorialUICtrl.Instance.GetSectionActiveIndicator(TutorialSection.Operahouse);
                                if (itemIndicator.arrow.transform.parent != wrapContent.ListItem[i].transform)
                                {
                                    itemIndicator.arrow.transform.SetParent(wrapContent.ListItem[i].transform, false);
                                    itemIndicator.arrow.anchoredPosition = new Vector2(0, 87f);
                                }
                                itemIndicator.arrow.gameObject.SetActive(true);
                            }
                        }
                    }
                }
                else
                {
                    currentIndex = PanelTheShopModel.GetNewUnlockIndex(list);
                    SetPosition(currentIndex);
                }
            }
            else
            {
                currentIndex = PanelTheShopModel.GetNewUnlockIndex(list);
                SetPosition(currentIndex);
            }
        }
        else
        {
            // Restores only the saved x through a tween of zero duration; y and z of the saved
            // position are ignored.
            if (lastClosePosDic.ContainsKey(list[0].BuildingInfor.buildingType))
            {
                wrapContent.content.DOLocalMoveX(lastClosePosDic[list[0].BuildingInfor.buildingType].x, 0f);
            }
            else
            {
                wrapContent.content.DOLocalMoveX(0, 0f);
            }
        }
    }
    /// <summary>
    /// Stores the content's current local position under type, overwriting any earlier value.
    /// </summary>
    private void RecordPosition(int type)
    {
        if (lastClosePosDic.ContainsKey(type))
        {
            lastClosePosDic[type] = wrapContent.content.localPosition;
        }
        else
        {
            lastClosePosDic.Add(type, wrapContent.content.localPosition);
        }
    }
    /// <summary>
    /// List-to-categories transition. productPanel moves to x = 40 over 0.3 s while storePanel is
    /// held at x = -40. On completion the views swap, the title returns to the shop name,
    /// storePanel moves back to x = 0, and the tutorial is rolled back to the category step.
    /// </summary>
    private void BackPanelTween()
    {
        isOpen = false;
        maskImage.raycastTarget = true;
        productPanel.transform.DOLocalMoveX(40, 0.3f).OnUpdate(() =>
        {
            maskImage.DOColor(new Color(1f, 1f, 1f, 1f), 0.3f);
            storePanel.localPosition = new Vector3(-40, 0f);
        }).OnComplete(() =>
        {
            productPanel.gameObject.SetActive(false);
            backButton.gameObject.SetActive(false);
            titleText.text = TableMgr.GetLanguageValue(143);
            storePanel.gameObject.SetActive(true);
            // panel_type returns to Parent only after the list has left, so the category buttons
            // stay inert during the slide-out.
            panel_type = Panel_Type.Parent;
            storePanel.DOLocalMoveX(0f, 0.3f).OnUpdate(() =>
            {
                maskImage.DOColor(new Color(1f, 1f, 1f, 0f), 0.3f);
            }).OnComplete(() =>
            {
                isOpen = true;
                maskImage.raycastTarget = false;
            });
            // Leaving a list undoes the entry step: a choose step moves back one to its page step,
            // and the checks below then show that step's pointer on the category button again.
            if (TutorialModel.GetSectionIndex(TutorialSection.ExtendPlantField) == TutorialModel.Index_ChooseWildFlowers
            || TutorialModel.GetSectionIndex(TutorialSection.ExtendPlantField) == TutorialModel.Index_ChoosePlantField)
            {//教学
                TutorialModel.PreviousStep(TutorialSection.ExtendPlantField);
            }
            if (TutorialModel.GetSectionIndex(TutorialSection.ExtendPlantField) == TutorialModel.Index_OpenDecorationPage)
            {
                TutorialModel.ShowCurrentStep(TutorialSection.ExtendPlantField);
            }
            if (TutorialModel.GetSectionIndex(TutorialSection.ExtendPlantField) == TutorialModel.Index_OpenFarmPage)
            {
                TutorialModel.ShowCurrentStep(TutorialSection.ExtendPlantField);
            }
            if (TutorialModel.GetSectionIndex(TutorialSection.Operahouse) == TutorialModel.Index_ClickOperaHouse)
            {
                TutorialModel.PreviousStep(TutorialSection.Operahouse);
            }
            if (TutorialModel.GetSectionIndex(TutorialSection.Operahouse) == TutorialModel.Index_ClickSpecialBuildingButton)
            {
                TutorialModel.ShowCurrentStep(TutorialSection.Operahouse);
            }
        });
    }
    /// <summary>
    /// Runs only once the window has finished opening. It plays the shrink animation and fades the
    /// mask with the scale. When the animation ends it hides this UI by name and, if an item was
    /// picked, clears isBuilding and starts placement. If PlayAnimation returns null, nothing
    /// happens and the UI stays visible.
    /// </summary>
    private void ClosePanelTween()
    {
        if (isOpen)
        {
            Tweener t = selfAnimation.PlayAnimation(UIAppearAnimationEnum.SmallToScale);
            if (t != null)
            {
                t.OnUpdate(() =>
                {
                    maskButton.GetComponent<Image>().color = new Color(0, 0, 0, Mathf.Clamp(backGround.localScale.x, 0, 171f / 255f));
                }).OnComplete(() =>
                {
                    isOpen = true;
                    panel_type = Panel_Type.None;
                    UIMgr.Instance.HideUI(UIName);
                    if (isBuilding)
                    {
                        isBuilding = false;
                        EnterGameEditorPanel();
                    }
                });
            }
        }
    }
    /// <summary>
    /// When an item's hint button is clicked, every other open hint in the special list is closed;
    /// the clicked entry's own hint state is not changed here.
    /// </summary>
    private void UpdateHintPanelState(ProductShopData data)
    {
        SoundMgr.Instance.PlayOneShot("UI_tap", 1.0f, null);
        
        foreach (var item in PanelTheShopModel.SpecialList)
        {
            if (item.IsShow && item.BuildingInfor.buildingId != data.BuildingInfor.buildingId)
            {
                PanelTheShopModel.UpdateHintState(item, false);
            }
        }
    }
    #endregion
}
