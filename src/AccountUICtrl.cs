/*
 * Drives the account panel: InitData hooks it to login-widget, settings-panel, level, tutorial and
 * UI-hide events, and the handlers then play its open or shrink animation and toggle the
 * switch-accounts button. Awake publishes the instance statically. Nothing is wired until InitData
 * runs, so no handler reacts before that call.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class AccountUICtrl : MonoBehaviour
{
    public static AccountUICtrl Instance;

    public UIAppearAnimation selfAnimation;


    public GameLoginSystem gameLoginSystemGameObject;
    public Transform itemBackGround;

    public Image maskImage;

    void Awake()
    {
        Instance = this;
    }
    public void InitData()
    {
        gameLoginSystemGameObject.InitData(false);
        gameLoginSystemGameObject.Event_SaveAccountButtonClick += SaveAccountButtonClick;
        gameLoginSystemGameObject.Event_CloseSaveAccountButtonClick += CloseSaveAccountButtonClick;
        gameLoginSystemGameObject.Event_SwichAccountButtonClick += OpenUI;
        PanelSettingUICtrl.Event_OpenAccounUI += OpenUI;
        GamePlayerModel.UserData.Delegate_LevelChanged += LevelChanged;
        TutorialModel.Event_TutorialComplete += TutorialComplete;
        UIMgr.Instance.Event_UIHide += HideUI;
        // Applies the switch-button rule to the current level right away instead of waiting for a
        // level-change event.
        LevelChanged(GamePlayerModel.UserData.Level);
    }

    void QuitGame()
    {
        gameLoginSystemGameObject.switchAccountsButton.gameObject.SetActive(false);
        selfAnimation.PlayAnimation(UIAppearAnimationEnum.SmallToScale);
    }
    void HideUI(string arg1, UIBase arg2)
    {
        // Only the settings panel closing matters here: the mask is reset to MathUtilLite.ColorA
        // and hidden, and the item background collapses to zero scale.
        if (arg1 == "PanelSettingUI")
        {
            maskImage.color = MathUtilLite.ColorA;
            maskImage.gameObject.SetActive(false);
            itemBackGround.localScale = Vector3.zero;
        }
    }

    void SaveAccountButtonClick()
    {
        // The shrink animation and the save-success effect run inside the capture callback, so
        // they happen only once ComUtil.SaveAccountCapture calls back.
        ComUtil.SaveAccountCapture(() =>
        {
            selfAnimation.PlayAnimation(UIAppearAnimationEnum.SmallToScale);
            ComUtil.SaveSuccessAnimation(
             gameLoginSystemGameObject.saveFram,
             gameLoginSystemGameObject.saveSuccess,
             gameLoginSystemGameObject.saveTextImage, () =>
              {
                  gameLoginSystemGameObject.ReSetSaveImageColor();
              });
        });
    }

    void CloseSaveAccountButtonClick()
    {
        selfAnimation.PlayAnimation(UIAppearAnimationEnum.SmallToScale);
    }

    void OpenUI()
    {
        gameLoginSystemGameObject.RefshHeadImage(false);
        gameLoginSystemGameObject.RefshUI();
        selfAnimation.PlayAnimation(UIAppearAnimationEnum.BigToScale);
    }

    void TutorialComplete(TutorialSection obj)
    {
        // The Limit section's progress feeds the rule in LevelChanged, so finishing that section
        // re-evaluates the switch button.
        if (obj == TutorialSection.Limit)
        {
            LevelChanged(GamePlayerModel.UserData.Level);
        }
    }
    void LevelChanged(int obj)
    {
        // Shows the switch button only while the level is below 4 and the Limit section index is
        // below 76. For example, level 3 at index 10 shows it, while level 4 hides it.
        if (obj < 4 && TutorialModel.GetSectionIndex(TutorialSection.Limit) < 76)
        {
            gameLoginSystemGameObject.switchAccountsButton.gameObject.SetActive(true);
        }
        else
        {
            gameLoginSystemGameObject.switchAccountsButton.gameObject.SetActive(false);
            // Once hidden, the switch-account event no longer opens this panel, and nothing here
            // subscribes it again. The settings-panel route still opens it.
            gameLoginSystemGameObject.Event_SwichAccountButtonClick -= OpenUI;
        }
    }
}
