/*
 * Drives a settings popup that has a settings page and a mailbox page. OnCreate wires the buttons,
 * fills localized labels from TableMgr and sets the music, sound and frame-rate widgets from saved
 * values. It also hides the parents of the setting and email tab buttons, so the settings page is
 * what shows. The mailbox runs in three steps: EnterEmailPanelFirst sizes the recycled list from
 * EmailModel, EnterEmailPanelSecond scrolls to the first unread mail, and EnterEmailPanelThird
 * shows one mail with its attachments and marks it read. The currentData field holds the mail on
 * screen for the delete and receive buttons.
 */
using DG.Tweening;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PanelSettingUICtrl : UGUIUIBase
{
    /// <summary>
    /// Raised by the account manager button; if nothing is subscribed, the click does nothing.
    /// </summary>
    public static Action Event_OpenAccounUI;

    /// <summary>
    /// Only two target frame rates are offered, and the toggle switches between these two values.
    /// </summary>
    private const int Low_FPS = 30;
    private const int High_FPS = 60;

    /// <summary>
    /// Local positions of the selection marker over the low and high frame-rate labels.
    /// </summary>
    private readonly Vector3 Logo_Low_FPS_Pos = new Vector3(-65f, -1.5f, 0f);
    private readonly Vector3 Logo_High_FPS_Pos = new Vector3(64f, -1.5f, 0f);

    /// <summary>
    /// Text color for the unselected frame-rate label and outline color for the selected one.
    /// </summary>
    private readonly Color Unselect_Text_Color = new Color(0.84705883f, 0.84705883f, 0.84705883f, 1f);
    private readonly Color Select_FPS_Outline = new Color(0.1764706f, 0.40784314f, 0.039215688f, 1f);

    public UIAppearAnimation selfAnimation;

    //---菜单栏---
    public Button closeButton;

    public ContentSizeFitter contentView;

    public Button maskButton;

    public Button settingButton;
    public GameObject settingSelect;

    public Button emailButton;
    public GameObject redPoint;
    public Text redPointCount;
    public GameObject emailSelect;

    //---设置界面---
    public GameObject settingPanel;
    //Fps
    public Text fpsTitle;
    public Button fpsButton;
    public Transform fpsSelected;
    public Text lowFpsText;
    public Text highFpsText;
    public Outline lowFpsTextOutline;
    public Outline highFpsTextOutline;
    public Button fpsTipButton;
    public Image fpsTipBg;
    public Text fpsTipText;

    public Button musicButton;
    public Image[] musicImageArray;

    public Button voiceButton;
    public Image[] voiceImageArray;

    public Button needHelpButton;
    public Text needHelpText;

    public Button contactUsButton;
    public Text contactUsText;

    public Button rateUsButton;
    public Text rateUsText;

    public Button gameNewButton;
    public Text gameNewText;

    public Button screenShotButton;
    public Text screenShotText;

    //---邮件界面---
    public GameObject emailPanel;

    public GameObject haveEmail;
    public Text noneEmail;
    public UIWrapContent wrapContent;

    public Text emailTitle;
    public Text senderName;
    public Text timeText;
    public Text emailContent;
    public Button deleteButton;

    public GameObject annexPanel;
    public Button receiveButton;
    /// <summary>
    /// The mail now shown; only EnterEmailPanelThird sets it, and the delete and receive handlers
    /// read it.
    /// </summary>
    private EmailItemData currentData;

    /// <summary>
    /// Pool of attachment views. It only grows; views beyond the current mail's attachment count
    /// are hidden, not destroyed.
    /// </summary>
    private List<AnnexItem> annexItemList = new List<AnnexItem>();

    private TimeSpan timeSpan;
    //---账户管理---
    public Button accountManagerButton;
    public Text accountManagerText;

    /// <summary>
    /// No names are supplied to the base class through this list.
    /// </summary>
    protected override List<string> FindNames
    {
        get
        {
            return new List<string>();
        }
    }

    protected override void OnCreate()
    {
        closeButton.onClick.AddListener(OnCloseButtonClick);
        maskButton.onClick.AddListener(OnCloseButtonClick);

        settingButton.onClick.AddListener(OnSettingButtonClick);

        emailButton.onClick.AddListener(OnEmailButtonClick);

        musicButton.onClick.AddListener(OnMusicButtonClick);

        voiceButton.onClick.AddListener(OnVoiceButtonClick);

        screenShotButton.onClick.AddListener(OnScreenShotButtonClick);
        screenShotText.text = TableMgr.GetLanguageValue(641);

        gameNewButton.onClick.AddListener(OnGameNewButtonClick);
        gameNewText.text = TableMgr.GetLanguageValue(637);

        rateUsButton.onClick.AddListener(OnRateUsButtonClick);
        rateUsText.text = TableMgr.GetLanguageValue(638);

        needHelpButton.onClick.AddListener(OnNeedHelpButtonClick);
        needHelpText.text = TableMgr.GetLanguageValue(639);

        contactUsButton.onClick.AddListener(OnContactButtonClick);
        contactUsText.text = TableMgr.GetLanguageValue(640);

        accountManagerButton.onClick.AddListener(() =>
        {
            if(Event_OpenAccounUI != null)
            {
                Event_OpenAccounUI();
            }
        });

        receiveButton.onClick.AddListener(OnReceiveButtonClick);
        deleteButton.onClick.AddListener(OnDeleteButtonClick);

        // The list recycles cells: onCreateItem runs once for each new cell to hook its read
        // event, and onInitializeItem binds a cell to the mail at a data index each time it is
        // reused.
        wrapContent.onInitializeItem += InitializeEmailItem;
        wrapContent.onCreateItem += CreatEmailItem;

        InitMusicAndVoice();
        InitFps();

        // The tab button containers are hidden, so the settings page is the only page visible on
        // open.
        settingButton.transform.parent.gameObject.SetActive(false);
        settingPanel.gameObject.SetActive(true);
        emailButton.transform.parent.gameObject.SetActive(false);
        emailPanel.gameObject.SetActive(false);

        accountManagerText.text = TableMgr.GetLanguageValue(695);
    }

    protected override void OnShow(object param1)
    {
        SoundMgr.Instance.PlaySound("UI_open");
        selfAnimation.PlayAnimation(UIAppearAnimationEnum.BigToScale, 0, null, null, 0, true);
    }

    #region 邮件相关数据

    /// <summary>
    /// Shows the red dot with the count when it is above zero, so 3 shows "3"; zero or less hides
    /// the dot.
    /// </summary>
    private void RefreshEmailTipCount(int count)
    {
        if (count > 0)
        {
            redPoint.gameObject.SetActive(true);
            redPointCount.text = count.ToString();
        }
        else
        {
            redPoint.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// The index comes from wrapContent, which EnterEmailPanelFirst sized to
    /// EmailModel.EmailDataList.Count.
    /// </summary>
    private void InitializeEmailItem(GameObject go, int dataIndex)
    {
        var item = go.GetComponent<EmailItem>();
        item.Data = EmailModel.EmailDataList[dataIndex];
    }

    /// <summary>
    /// Runs once for each created cell, so a reused cell subscribes to ReadEmailItem only once.
    /// </summary>
    private void CreatEmailItem(GameObject go)
    {
        var item = go.GetComponent<EmailItem>();
        item.Event_ReadEmailItem += ReadEmailItem;
    }

    private void ReadEmailItem(int id)
    {
        EnterEmailPanelThird(id);
    }

    private void Update()
    {
        // Any click or tap while the frame-rate tip is visible dismisses it. Running tweens are
        // killed first so the open animation does not fight the close; the tip then fades to
        // MathUtilLite.ColorA and shrinks to zero over 0.15 s before it is deactivated.
        if (fpsTipBg.gameObject.activeSelf && Input.GetMouseButtonDown(0))
        {
            fpsTipBg.transform.DOKill();
            fpsTipBg.DOKill();

            fpsTipBg.DOColor(MathUtilLite.ColorA, 0.15f);
            fpsTipBg.transform.DOScale(Vector3.zero, 0.15f).OnComplete(() =>
            {
                fpsTipBg.gameObject.SetActive(false);
            });
        }
    }
    #endregion 

    #region 按钮点击事件

    private void OnCloseButtonClick()
    {
        SoundMgr.Instance.PlayOneShot("UI_close", 1f);

        // The panel is hidden only when the shrink tween completes.
        var disTween = selfAnimation.PlayAnimation(UIAppearAnimationEnum.SmallToScale, 0, null, null, 0, true);
        if(disTween != null)
        {
            disTween.OnComplete(() =>
            {
                CloseThisUI();
            });
        }
    }

    private void OnVoiceButtonClick()
    {
        SoundMgr.Instance.PlaySound("UI_tap");

        // Flips the stored sound setting, then swaps the icon and background sprites to match;
        // SetNativeSize fits the icon to its new sprite.
        AppMgr.Instance.SoundValue = !AppMgr.Instance.SoundValue;
        if (AppMgr.Instance.SoundValue)
        {
            voiceImageArray[0].sprite = ComUtil.GetSpriteForGUI_AtlasBySpriteName("Setting_sound_on_button");
            voiceImageArray[1].sprite = ComUtil.GetSpriteForGUI_AtlasBySpriteName("Usual_button_02");
        }
        else
        {
            voiceImageArray[0].sprite = ComUtil.GetSpriteForGUI_AtlasBySpriteName("Setting_sound_off_button");
            voiceImageArray[1].sprite = ComUtil.GetSpriteForGUI_AtlasBySpriteName("Setting_unavailable_button");
        }
        voiceImageArray[0].SetNativeSize();
    }

    private void OnMusicButtonClick()
    {
        SoundMgr.Instance.PlaySound("UI_tap");

        // Turning music on restarts the bgm track asynchronously and turning it off stops it; the
        // sprites follow the same on/off pattern as the sound button.
        AppMgr.Instance.MusicValue = !AppMgr.Instance.MusicValue;
        if (AppMgr.Instance.MusicValue)
        {
            BGMMgr.Instance.PlayBGMAsync("bgm");
            musicImageArray[0].sprite = ComUtil.GetSpriteForGUI_AtlasBySpriteName("Setting_music_on_button");
            musicImageArray[1].sprite = ComUtil.GetSpriteForGUI_AtlasBySpriteName("Usual_button_02");
        }
        else
        {
            musicImageArray[0].sprite = ComUtil.GetSpriteForGUI_AtlasBySpriteName("Setting_music_off_button");
            musicImageArray[1].sprite = ComUtil.GetSpriteForGUI_AtlasBySpriteName("Setting_unavailable_button");
            BGMMgr.Instance.StopBGM();
        }
        musicImageArray[0].SetNativeSize();
    }

    private void OnEmailButtonClick()
    {
        // false selects the mailbox page; the tab bar squashes to 0.9 height and springs back over
        // 0.3 s in all.
        SetButtonState(false);

        emailButton.transform.parent.DOScaleY(0.9f, 0.15f).OnComplete(() =>
        {
            emailButton.transform.parent.DOScaleY(1f, 0.15f);
        });

        EnterEmailPanelFirst();
    }

    private void OnSettingButtonClick()
    {
        SetButtonState(true);

        settingButton.transform.parent.DOScaleY(0.9f, 0.15f).OnComplete(() =>
        {
            settingButton.transform.parent.DOScaleY(1f, 0.15f);
        });
    }

    private void OnScreenShotButtonClick()
    {
        SoundMgr.Instance.PlaySound("UI_tap");

        // Hides this panel and opens the capture UI, and hides any active tutorial indicators when
        // a tutorial UI exists.
        UIMgr.Instance.HideUI(UIName);
        UIMgr.Instance.ShowUI<CaptureUICtrl>("CaptureUI");

        if(TutorialUICtrl.Instance != null)
        {
            TutorialUICtrl.Instance.HideAllActiveIndicator();
        }
    }

    private void OnGameNewButtonClick()
    {
        SoundMgr.Instance.PlaySound("UI_tap");
        SdkToU3d.ShowPost();
    }

    private void OnRateUsButtonClick()
    {
        SoundMgr.Instance.PlaySound("UI_tap");
        SdkToU3d.RateUs();
    }

    private void OnNeedHelpButtonClick()
    {
        SoundMgr.Instance.PlaySound("UI_tap");
        SdkToU3d.ShowHelp();
    }

    private void OnContactButtonClick()
    {
        SoundMgr.Instance.PlaySound("UI_tap");
    }

    /// <summary>
    /// Kills running tweens and resets scale and color first, so repeated clicks restart the press
    /// bounce and the tip's open animation from zero scale and the transparent color.
    /// </summary>
    private void OnFpsTipButtonClick()
    {
        fpsTipButton.transform.DOKill();
        fpsTipButton.transform.localScale = Vector3.one;
        fpsTipButton.transform.DOScale(new Vector3(0.9f, 0.9f, 0f), 0.1f).OnComplete(() =>
        {
            fpsTipButton.transform.DOScale(Vector3.one, 0.1f);
        });

        fpsTipBg.gameObject.SetActive(true);
        fpsTipBg.DOKill();
        fpsTipBg.transform.DOKill();

        fpsTipBg.transform.localScale = Vector3.zero;
        fpsTipBg.transform.DOScale(Vector3.one, 0.15f);

        fpsTipBg.color = MathUtilLite.ColorA;
        fpsTipBg.DOColor(Color.white, 0.15f);
    }

    private void OnFpsButtonClcik()
    {
        // Any saved rate other than 30 counts as high, so a click then stores 30, and from 30 it
        // stores 60. The marker slides to the matching label while colors and outlines swap.
        if(PlayerProfile.LoadTargetFrameRate() == Low_FPS)
        {
            PlayerProfile.SaveTargetFrameRate(High_FPS);

            fpsSelected.DOLocalMove(Logo_High_FPS_Pos, 0.1f);
            lowFpsTextOutline.enabled = false;
            lowFpsText.color = Unselect_Text_Color;

            highFpsText.color = Color.white;
            highFpsTextOutline.enabled = true;
            highFpsTextOutline.effectColor = Select_FPS_Outline;
        }
        else
        {
            PlayerProfile.SaveTargetFrameRate(Low_FPS);

            fpsSelected.DOLocalMove(Logo_Low_FPS_Pos, 0.1f);
            lowFpsTextOutline.enabled = true;
            lowFpsText.color = Color.white;
            lowFpsTextOutline.effectColor = Select_FPS_Outline;

            highFpsTextOutline.enabled = false;
            highFpsText.color = Unselect_Text_Color;
        }
    }

    #endregion 

    private void OnDeleteButtonClick()
    {
        // After deletion the mailbox is rebuilt from the start, which selects the first unread
        // mail again or shows the empty message.
        EmailModel.DeleteEmail(currentData);
        EnterEmailPanelFirst();
    }

    private void OnReceiveButtonClick()
    {
        // Each attachment flies into the warehouse from the position of its matching pooled view.
        // EnterEmailPanelThird keeps annexItemList at least as long as the mail's attachment list,
        // so index i always exists here.
        for (int i = 0; i < currentData.Annexlist.Count; i++)
        {
            var itemData = currentData.Annexlist[i];
            WarehouseModel.AddItemWithFlyAnimation(itemData.ID, itemData.Count, annexItemList[i].transform.position, default(Vector2));

            annexItemList[i].Data = null;
        }

        // The model is updated after the items are added, and the same mail is then shown again
        // from the model.
        EmailModel.ReceiveEmailAnnex(currentData.OnlyID);
        EnterEmailPanelThird(currentData.OnlyID);
    }

    private void TimeOverDeleteEmail()
    {
        EnterEmailPanelFirst();
    }

    private void EnterEmailPanelFirst()
    {
        // With no mail, only the empty message shows and no mail is selected.
        if (EmailModel.EmailDataList.Count > 0)
        {
            haveEmail.gameObject.SetActive(true);
            noneEmail.gameObject.SetActive(false);

            wrapContent.Init(EmailModel.EmailDataList.Count);

            EnterEmailPanelSecond();
        }
        else
        {
            haveEmail.gameObject.SetActive(false);
            noneEmail.gameObject.SetActive(true);
        }
    }

    private void EnterEmailPanelSecond()
    {
        var index = EmailModel.GetFirstUnreadIndex();

        // Scroll target y for the first unread mail: with cellHeight 100, cellHeightSpace 10 and
        // index 3, it is 100*3 + 10*2 = 320.
        Vector2 pos = new Vector2(wrapContent.content.anchoredPosition.x, wrapContent.cellHeight * index + wrapContent.cellHeightSpace * (index - 1));

        Vector2 containerSize = wrapContent.GetComponent<RectTransform>().rect.size;
        Vector2 contentSize = wrapContent.content.sizeDelta;

        // If the content fits in the view, y stays at 0; otherwise y is capped at content height
        // minus view height, so content 600 in a 500 view caps 320 at 100.
        if (contentSize.y <= containerSize.y)
        {
            pos = new Vector2(pos.x, 0);
        }
        else if (pos.y > contentSize.y - containerSize.y)
        {
            pos = new Vector2(pos.x, contentSize.y - containerSize.y);
        }

        wrapContent.content.DOAnchorPos(pos, 0.2f);

        // The first unread mail is also opened in the detail view.
        EnterEmailPanelThird(EmailModel.EmailDataList[index].OnlyID);
    }

    private void EnterEmailPanelThird(int id)
    {
        // The id must be a key of EmailDataDic; after the text is set, the content fitter is
        // refreshed so its height follows the new text.
        currentData = EmailModel.EmailDataDic[id];
        emailTitle.text = currentData.EmailTitle;
        senderName.text = currentData.SenderName;
        emailContent.text = currentData.EmailContent;
        emailContent.GetComponent<ContentSizeFitter>().SetLayoutVertical();

        // A mail with no attachments offers delete only; with attachments, receive takes the place
        // of delete.
        if(currentData.Annexlist == null || currentData.Annexlist.Count == 0)
        {
            annexPanel.gameObject.SetActive(false);

            receiveButton.gameObject.SetActive(false);
            deleteButton.gameObject.SetActive(true);
        }
        else
        {
            annexPanel.gameObject.SetActive(true);

            receiveButton.gameObject.SetActive(true);
            deleteButton.gameObject.SetActive(false);

            int listCount = annexItemList.Count;
            // The pool is large enough: fill the first views and hide the rest, so 5 pooled views
            // and 2 attachments show views 0-1 and hide 2-4.
            if (currentData.Annexlist.Count <= listCount)
            {
                for (int i = 0; i < listCount; i++)
                {
                    if (i < currentData.Annexlist.Count)
                    {
                        var annexItem = annexItemList[i].GetComponent<AnnexItem>();
                        annexItem.gameObject.SetActive(true);

                        annexItem.Data = currentData.Annexlist[i];
                    }
                    else
                    {
                        annexItemList[i].gameObject.SetActive(false);
                    }
                }
            }
            else
            {
                // The pool is too small: fill every pooled view, then create the missing ones, so
                // 2 pooled and 5 attachments create AnnexItem_2 to AnnexItem_4 for attachments
                // 2-4.
                for (int i = 0; i < annexItemList.Count; i++)
                {
                    annexItemList[i].gameObject.SetActive(true);
                    annexItemList[i].Data = currentData.Annexlist[i];
                }

                for (int i = 0; i < currentData.Annexlist.Count - listCount; i++)
                {
                    var itemObj = ResMgr.Instance.Load("AnnexItem", typeof(GameObject));
                    var itemGo = GameObject.Instantiate(itemObj as GameObject);
                    itemGo.name = "AnnexItem_" + (listCount + i);
                    // SetParent keeps the world transform by default, so the scale is reset to one
                    // afterwards.
                    itemGo.transform.SetParent(annexPanel.transform);
                    itemGo.transform.localScale = Vector3.one;

                    var annexItem = itemGo.GetComponent<AnnexItem>();
                    annexItemList.Add(annexItem);

                    annexItem.Data = currentData.Annexlist[listCount + i];
                }
            }
        }

        // Marks the mail read, then relays out the whole panel because its children changed.
        EmailModel.ReadEmail(currentData.OnlyID);
        contentView.SetLayoutVertical();
    }

    /// <summary>
    /// true shows the settings page and the settings tab as selected; false shows the mailbox page.
    /// Each tab shows either its button or its selected look, never both.
    /// </summary>
    private void SetButtonState(bool isShow)
    {
        settingSelect.gameObject.SetActive(isShow);
        settingButton.gameObject.SetActive(!isShow);
       
        settingPanel.gameObject.SetActive(isShow);

        emailButton.gameObject.SetActive(isShow);
        emailSelect.gameObject.SetActive(!isShow);
        emailPanel.gameObject.SetActive(!isShow);
    }

    private void CloseThisUI()
    {
        UIMgr.Instance.HideUI(UIName);
    }

    protected override void OnHide(object param1)
    {
        base.OnHide(param1);
    }

    private void InitMusicAndVoice()
    {
        if (AppMgr.Instance.MusicValue)
        {
            musicImageArray[0].sprite = ComUtil.GetSpriteForGUI_AtlasBySpriteName("Setting_music_on_button");
            musicImageArray[1].sprite = ComUtil.GetSpriteForGUI_AtlasBySpriteName("Usual_button_02");
        }
        else
        {
            musicImageArray[0].sprite = ComUtil.GetSpriteForGUI_AtlasBySpriteName("Setting_music_off_button");
            musicImageArray[1].sprite = ComUtil.GetSpriteForGUI_AtlasBySpriteName("Setting_unavailable_button");
        }

        if (AppMgr.Instance.SoundValue)
        {
            voiceImageArray[0].sprite = ComUtil.GetSpriteForGUI_AtlasBySpriteName("Setting_sound_on_button");
            voiceImageArray[1].sprite = ComUtil.GetSpriteForGUI_AtlasBySpriteName("Usual_button_02");
        }
        else
        {
            voiceImageArray[0].sprite = ComUtil.GetSpriteForGUI_AtlasBySpriteName("Setting_sound_off_button");
            voiceImageArray[1].sprite = ComUtil.GetSpriteForGUI_AtlasBySpriteName("Setting_unavailable_button");
        }
        musicImageArray[0].SetNativeSize();
        voiceImageArray[0].SetNativeSize();
    }

    private void InitFps()
    {
        fpsTitle.text = TableMgr.GetLanguageValue(679);
        fpsTipText.text = TableMgr.GetLanguageValue(680);

        fpsButton.onClick.AddListener(OnFpsButtonClcik);
        fpsTipButton.onClick.AddListener(OnFpsTipButtonClick);
        fpsTipBg.gameObject.SetActive(false);

        // As in OnFpsButtonClcik, only a saved 30 selects low and anything else shows high; here
        // only the unselected side's outline is disabled.
        if (PlayerProfile.LoadTargetFrameRate() == Low_FPS)
        {
            fpsSelected.localPosition = Logo_Low_FPS_Pos;
            lowFpsTextOutline.effectColor = Select_FPS_Outline;
            highFpsTextOutline.enabled = false;
        }
        else
        {
            fpsSelected.localPosition = Logo_High_FPS_Pos;
            lowFpsTextOutline.enabled = false;
            highFpsTextOutline.effectColor = Select_FPS_Outline;
        }
    }
}
