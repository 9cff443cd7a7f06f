/*
 * Runs a screenshot mode: on show it slides in the player's island name banner and the capture
 * buttons, and on capture it renders the main camera into a texture, shows it in a frame tweened
 * to a fitted size, writes it as a JPEG and passes that path to SdkToU3d. Two button panels,
 * capturing and captured, are swapped by DOTween slides whose completion callbacks chain the next
 * step. A shared isAnimating flag is set by every animation and checked by every button handler,
 * so taps during a slide are ignored apart from their sounds. Closing plays the active panel's
 * exit slide and then restores the map, the main UI and the camera.
 */
using System.Collections.Generic;
using System.IO;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;


public class CaptureUICtrl : UGUIUIBase
{
    /// <summary>
    /// Anchored Y positions for the name banner: it starts at the hidden value, which lies above
    /// the shown one, and slides down to it. Button panels slide between their recorded origin Y
    /// and ISLAND_BUTTON_HIDE_Y_POS, and every slide lasts HIDE_OR_SHOW_TIME seconds.
    /// </summary>
    public const int ISLAND_NAME_HIDE_Y_POS = 223;
    public const int ISLAND_NAME_SHOW_Y_POS = 40;
    public const int ISLAND_BUTTON_HIDE_Y_POS = -300;
    public const float HIDE_OR_SHOW_TIME = 0.3f;

    /// <summary>
    /// Target size of the captured image frame; CaptureScreen keeps one side at this value and
    /// scales the other from the screen aspect.
    /// </summary>
    public const int CAPTURED_DESIGN_WIDTH = 782;
    public const int CAPTURED_DESIGN_HEIGHT = 440;

    //保存图片的文字显示
    private const string SAVE_ENGLISH_SPRITE = "Saved_en";
    private const string SAVE_CHINA_SPRITE = "Saved_cn";

    public RectTransform outline;
    public RectTransform islandNameBG;
    public Text islandNameLabel;

    public GameObject capturing;
    public Button exitButtonInCapturing;
    public Button toggleNameVisibleButton;
    public Image toggleNameVisibleButtonImage;
    public Button captureButton;

    public GameObject captured;
    public Button continueButton;
    public Button shareButton;
    public Button exitButtonInCaptured;
    public RectTransform capturedImageBG;
    public RawImage capturedRawImage;

    public Image saveFrame;
    public Image saveSuccess;
    public Image saveTextImge;

    /// <summary>
    /// Fixed path in persistent data, so each capture overwrites the previous file.
    /// </summary>
    private string capturedFilePath;
    /// <summary>
    /// Texture currently shown in capturedRawImage; it is kept so it can be destroyed when the next
    /// capture replaces it.
    /// </summary>
    private Texture2D capturedTexture;

    /// <summary>
    /// True while a slide, resize or save animation runs; button handlers return early while it is
    /// set.
    /// </summary>
    private bool isAnimating;
    private bool isNameVisible;
    /// <summary>
    /// Each panel's buttons with their anchored positions, recorded in OnCreate; entries at the
    /// same index belong together, so both lists must be filled in the same order.
    /// </summary>
    private List<RectTransform> capturingButtonRectTransformList = new List<RectTransform>();
    private List<Vector2> capturingButtonOriginPos = new List<Vector2>();
    private List<RectTransform> capturedButtonRectTransformList = new List<RectTransform>();
    private List<Vector2> capturedButtonOriginPos = new List<Vector2>();

    public int EventProority
    {
        get { return 0; }
    }

    protected override List<string> FindNames
    {
        get { return new List<string>(0); }
    }

    void Awake()
    {
        GameData.AdjustUILayoutOnIPhoneX(outline, false);
    }

    protected override void OnCreate()
    {
        base.OnCreate();

        exitButtonInCapturing.onClick.AddListener(OnExitButtonInCapturingClick);
        toggleNameVisibleButton.onClick.AddListener(OnToggleNameVisibleButtonClick);
        captureButton.onClick.AddListener(OnCaptureButtonClick);

        continueButton.onClick.AddListener(OnContinueButtonClick);
        shareButton.onClick.AddListener(OnShareButtonClick);
        exitButtonInCaptured.onClick.AddListener(OnExitButtonInCapturedClick);

        // Origin positions are read once here, so enter slides always return the buttons to where
        // the layout placed them at creation.
        capturingButtonRectTransformList.Add(exitButtonInCapturing.GetComponent<RectTransform>());
        capturingButtonRectTransformList.Add(toggleNameVisibleButton.GetComponent<RectTransform>());
        capturingButtonRectTransformList.Add(captureButton.GetComponent<RectTransform>());
        foreach (var rectTransform in capturingButtonRectTransformList)
        {
            capturingButtonOriginPos.Add(rectTransform.anchoredPosition);
        }

        capturedButtonRectTransformList.Add(continueButton.GetComponent<RectTransform>());
        capturedButtonRectTransformList.Add(shareButton.GetComponent<RectTransform>());
        capturedButtonRectTransformList.Add(exitButtonInCaptured.GetComponent<RectTransform>());
        foreach (var rectTransform in capturedButtonRectTransformList)
        {
            capturedButtonOriginPos.Add(rectTransform.anchoredPosition);
        }

        capturedFilePath = Path.Combine(Application.persistentDataPath, "screen_capture.jpg");

        // A reconnection closes the UI at once through DoClose, skipping the exit slides.
        LoadingUI.Event_RECONNECTION+=Recnnection;

    }
    void Recnnection()
    {
        DoClose();
    }

    protected override void OnShow(object param1)
    {
        base.OnShow(param1);
        // Resets the save-result images to MathUtilLite.ColorA on every showing.
        ReSetSaveImageColor();
        SoundMgr.Instance.PlaySound("UI_open");
        GameData.GameState = GameState.CaptureScreen;

        Input.multiTouchEnabled = true;

        islandNameBG.gameObject.SetActive(true);

        captured.SetActive(false);
        capturing.SetActive(true);
        PanelMainUICtrl.instance.InitMainUI();
        PlayerDate.Instance.FarmingBuildingMode.HideBuildingTip();

        // Banner text is language entry 649 formatted with the player's name.
        islandNameLabel.text = string.Format(TableMgr.GetLanguageValue(649),  GamePlayerModel.UserData.Name);
        // Starts visible, which matches the enter slide played next.
        ChangeNameVisible(true);

        PlayNameEnterAnimation();
        PlayCapturingEnterAnimation();
    }

    public void OnExitButtonInCapturingClick()
    {
        SoundMgr.Instance.PlaySound("UI_tap");
        if (isAnimating)
        {
            return;
        }

        CloseThisUI();
    }

    public void OnToggleNameVisibleButtonClick()
    {
        SoundMgr.Instance.PlaySound("UI_tap");
        if (isAnimating)
        {
            return;
        }

        // The flag flips only in the slide's completion callback, so the icon changes after the
        // banner has finished moving.
        if (isNameVisible)
        {
            PlayNameExitAnimation(() =>
            {
                ChangeNameVisible(!isNameVisible);
            });
        }
        else
        {
            PlayNameEnterAnimation(() =>
            {
                ChangeNameVisible(!isNameVisible);
            });
        }
    }

    public void OnCaptureButtonClick()
    {
        // Both sounds play before the isAnimating check, so a blocked tap still plays the shutter
        // sound.
        SoundMgr.Instance.PlaySound("UI_tap");
        SoundMgr.Instance.PlaySound("ScreenShots");
        if (isAnimating)
        {
            return;
        }

        capturedImageBG.gameObject.SetActive(true);
        // CaptureScreen runs as the completion callback of the capturing buttons' exit slide.
        PlayCapturingExitAnimation(CaptureScreen);
    }

    public void OnContinueButtonClick()
    {
        SoundMgr.Instance.PlaySound("UI_tap");
        if (isAnimating)
        {
            return;
        }

        // Returns to capturing mode: the captured buttons slide out, then the panels swap and the
        // capturing buttons slide back in.
        PlayCapturedExitAnimation(() =>
        {
            captured.SetActive(false);
            capturing.SetActive(true);
            PlayCapturingEnterAnimation();
        });
    }

    #region UIBtnEvent
    public void OnShareButtonClick()
    {
        SoundMgr.Instance.PlaySound("UI_tap");
        if (isAnimating)
        {
            return;
        }

        NetMgr.Instance.DisablePauseTimeoutReconnect = true;
        SdkToU3d.FacebookShare();

    }

    public void OnExitButtonInCapturedClick()
    {
        SoundMgr.Instance.PlaySound("UI_tap");
        if (isAnimating)
        {
            return;
        }

        CloseThisUI();
    }
    #endregion
    /// <summary>
    /// The icon shows the opposite state: the _off icon while the name is visible, the _on icon
    /// while it is hidden.
    /// </summary>
    private void ChangeNameVisible(bool visible)
    {
        isNameVisible = visible;
        if (isNameVisible)
        {
            toggleNameVisibleButtonImage.sprite = ComUtil.GetSpriteForGUI_AtlasBySpriteName("ScreenShot_showname_off_icon");
        }
        else
        {
            toggleNameVisibleButtonImage.sprite = ComUtil.GetSpriteForGUI_AtlasBySpriteName("ScreenShot_showname_on_icon");
        }
    }

    private void PlayNameEnterAnimation(System.Action endCallback = null)
    {
        isAnimating = true;

        Tweener twner = null;
        // Snaps the banner to its hidden Y first, so the slide always starts from the hidden
        // position even if the banner was part way.
        islandNameBG.anchoredPosition = new Vector2(0, ISLAND_NAME_HIDE_Y_POS);
        twner = islandNameBG.DOAnchorPosY(ISLAND_NAME_SHOW_Y_POS, HIDE_OR_SHOW_TIME, false);
        twner.OnComplete(() =>
        {
            isAnimating = false;

            if (endCallback != null)
            {
                endCallback();
            }
        });
    }

    private void PlayNameExitAnimation(System.Action endCallback = null)
    {
        isAnimating = true;

        Tweener twner = null;
        twner = islandNameBG.DOAnchorPosY(ISLAND_NAME_HIDE_Y_POS, HIDE_OR_SHOW_TIME, false);
        twner.OnComplete(() =>
        {
            isAnimating = false;

            if (endCallback != null)
            {
                endCallback();
            }
        });
    }

    private void PlayCapturingEnterAnimation(System.Action endCallback = null)
    {
        isAnimating = true;

        Tweener twner = null;
        int i = 0;
        // Every button gets a tween of the same length, and the completion callback is attached
        // only to the last tween created, which stands for the whole group.
        foreach (var rectTransform in capturingButtonRectTransformList)
        {
            rectTransform.anchoredPosition = new Vector2(rectTransform.anchoredPosition.x, ISLAND_BUTTON_HIDE_Y_POS);
            twner = rectTransform.DOAnchorPosY(capturingButtonOriginPos[i].y, HIDE_OR_SHOW_TIME, false);
            i++;
        }
        twner.OnComplete(() =>
        {
            isAnimating = false;

            if (endCallback != null)
            {
                endCallback();
            }
        });
    }

    private void PlayCapturingExitAnimation(System.Action endCallback = null)
    {
        isAnimating = true;

        Tweener twner = null;
        int i = 0;
        foreach (var rectTransform in capturingButtonRectTransformList)
        {
            // Only Y is tweened; X keeps its current value, and the index i has no other use here.
            twner = rectTransform.DOAnchorPosY(ISLAND_BUTTON_HIDE_Y_POS, HIDE_OR_SHOW_TIME, false);
            i++;
        }
        twner.OnComplete(() =>
        {
            isAnimating = false;

            if (endCallback != null)
            {
                endCallback();
            }
        });
    }

    private void PlayCapturedEnterAnimation(System.Action endCallback = null)
    {
        isAnimating = true;

        Tweener twner = null;
        int i = 0;
        foreach (var rectTransform in capturedButtonRectTransformList)
        {
            // Buttons are snapped to the hidden Y first, then each slides back to its own recorded
            // origin Y.
            rectTransform.anchoredPosition = new Vector2(rectTransform.anchoredPosition.x, ISLAND_BUTTON_HIDE_Y_POS);
            twner = rectTransform.DOAnchorPosY(capturedButtonOriginPos[i].y, HIDE_OR_SHOW_TIME, false);
            i++;
        }
        twner.OnComplete(() =>
        {
            isAnimating = false;

            if (endCallback != null)
            {
                endCallback();
            }
        });
    }

    private void PlayCapturedExitAnimation(System.Action endCallback = null)
    {
        isAnimating = true;

        Tweener twner = null;
        int i = 0;
        foreach (var rectTransform in capturedButtonRectTransformList)
        {
            twner = rectTransform.DOAnchorPosY(ISLAND_BUTTON_HIDE_Y_POS, HIDE_OR_SHOW_TIME, false);
            i++;
        }
        twner.OnComplete(() =>
        {
            isAnimating = false;

            if (endCallback != null)
            {
                endCallback();
            }
        });
    }

    private void CaptureScreen()
    {
        isAnimating = true;

        // Renders the main camera into an offscreen RenderTexture of screen size, then copies it
        // into a Texture2D with ReadPixels from the active render texture.
        RenderTexture rt = new RenderTexture(Screen.width, Screen.height, 24);
        AppMgr.Instance.mainCamera.targetTexture = rt;
        AppMgr.Instance.mainCamera.Render();

        RenderTexture.active = rt;
        Texture2D tex = new Texture2D(Screen.width, Screen.height);
        tex.ReadPixels(new Rect(0, 0, Screen.width, Screen.height), 0, 0);
        tex.Apply();

        // The camera target and the active render texture are cleared before rt is destroyed, so
        // neither still points to it.
        AppMgr.Instance.mainCamera.targetTexture = null;
        RenderTexture.active = null;
        Destroy(rt);

        // The previous capture's texture is destroyed before it is replaced, so each capture does
        // not keep the old one in memory.
        if (capturedTexture != null)
        {
            Destroy(capturedTexture);
        }
        capturedTexture = tex;
        capturedRawImage.texture = tex;
        RectTransform oRectTransform = GetComponent<RectTransform>();
        // The frame starts at the root size plus a 20-unit border and then tweens to the fitted
        // size below.
        capturedImageBG.sizeDelta = oRectTransform.sizeDelta + new Vector2(20, 20);

        // The screen's height/width ratio is compared with 440/782, about 0.5627. Taller screens
        // keep width 782: 1280x1024 gives 0.8 and height round(0.8*782)=626. Wider screens keep
        // height 440: 2436x1125 gives about 0.4618 and width round(440/0.4618)=953, while
        // 1920x1080 gives 0.5625 and width 782.
        float screenWithDivHeight = Screen.height * 1.0f / Screen.width;
        float desginWithDivHeight = 0.56265985839851958269925282499568f;

        int width;
        int height;
        if (screenWithDivHeight > desginWithDivHeight)
        {
            width = CAPTURED_DESIGN_WIDTH;
            height = Mathf.RoundToInt(screenWithDivHeight * CAPTURED_DESIGN_WIDTH);
        }
        else
        {
            width = Mathf.RoundToInt(CAPTURED_DESIGN_HEIGHT / screenWithDivHeight);
            height = CAPTURED_DESIGN_HEIGHT;
        }

        // The frame grows with an overshooting OutBack ease, and when that ends the save-success
        // animation plays and then clears isAnimating. PlayCapturedEnterAnimation below also
        // clears the flag when its slide ends.
        capturedImageBG.DOSizeDelta(new Vector2(width, height), 0.5f, false).SetEase(Ease.OutBack).OnComplete(()=>
            {
                ComUtil.SaveSuccessAnimation(saveFrame, saveSuccess, saveTextImge, () => isAnimating = false);
            });
        captured.SetActive(true);
        PlayCapturedEnterAnimation();

        // The JPEG is written synchronously, and its path is then passed to SdkToU3d.
        File.WriteAllBytes(capturedFilePath, tex.EncodeToJPG());

        SdkToU3d.SaveAccountImage(capturedFilePath);
    }

    private void CloseThisUI()
    {
        SoundMgr.Instance.PlayOneShot("UI_close");
        capturedImageBG.gameObject.SetActive(false);
        // Picks the exit slide of whichever panel is active; DoClose runs when that slide
        // completes.
        if (capturing.activeSelf)
        {
            PlayCapturingExitAnimation(DoClose);
        }
        else
        {
            PlayCapturedExitAnimation(DoClose);
        }
    }

    private void DoClose()
    {
        if (TutorialUICtrl.Instance != null)
        {
            TutorialUICtrl.Instance.ShowAllActiveIndicator();
        }

        // Puts the building root back at the origin and undoes OnShow's HideBuildingTip before
        // hiding this UI and re-initialising the main UI.
        MapBase.mGameBuilding.position = Vector3.zero;
        PlayerDate.Instance.FarmingBuildingMode.ShowBuildingTip();
        UIMgr.Instance.HideUI(UIName);
        PanelMainUICtrl.instance.InitMainUI();
        MapMgr.Instance.PlayEnterGameCameraScaleIn();
    }

    private void ReSetSaveImageColor()
    {
        saveFrame.color = MathUtilLite.ColorA;
        saveSuccess.color = MathUtilLite.ColorA;
        saveTextImge.color = MathUtilLite.ColorA;
    }

}
