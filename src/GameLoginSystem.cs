/*
 * Drives a Unity login and account panel in one of two modes, chosen by the isLoading flag passed
 * to InitData. In loading mode it shows the start and switch-account buttons and opens a
 * switch-account page. Otherwise it shows a save-account page with the stored account, password,
 * name and head image. Button clicks are forwarded to Action fields that outside code assigns, and
 * labels come from TableMgr language ids.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class GameLoginSystem : MonoBehaviour
{
    /// <summary>
    /// Static, so every instance shares one handler. Both log-out buttons on the save page raise
    /// it.
    /// </summary>
    public static Action Event_SaveQuitGameButtonClick;

    /// <summary>
    /// Receives the user id and password exactly as typed, read from the input fields at click
    /// time.
    /// </summary>
    public Action<string, string> Event_AccountLoginButtonClick;
    public Action Event_StartGameButtonClick;
    public Action Event_FaceBookLoginButtonClick;
    public Action Event_SaveAccountButtonClick;
    public Action Event_CloseSaveAccountButtonClick;
    public Action Event_SwichAccountButtonClick;

    // 页面1
    public Text loginTitleText;
    public Button switchAccountsButton;
    public Text startGameText;
    public Button startGameButton;    
    public GameObject switchAccountPageGameObject;

    // 页面2
    public Text userIDText;
    public Text userIDPlaceholderText;
    public InputField userIDInputField;
    public Text userPassText;
    public Text userPassPlaceholderText;
    public InputField userPassInputField;
    public Text accountLoginText;
    public Button accountLoginButton;
    public Image facebookHeadImage;
    public Text facebookLoginText;
    public Button facebookLoginButton;
    public Button switchAccountPageCloseButton;

    // 保存账号页面
    public GameObject SaveSuccessObject;
    public Text saveUserIdTipText;
    public Text saveUserIDText;
    public Text saveUserPasswordTipText;
    public Text saveUserPasswordText;
    public Text saveAccountButtonText;
    public Button saveAccountButton;
    public Text saveAccountLogOutButtonText;
    public Button saveAccountLogOutButton;
    public Image playerHeadImage;
    public Text saveFacebookLogOutButtonText;
    public Button saveFacebookLogOutButton;
    public Text playerNameText;
    public Text AccountTitleNameText;
    public Button closeSaveAccountUIButton;
    public Image saveFram;
    public Image saveSuccess;
    public Image saveTextImage;
    public Transform itemBackGround;
    public GameObject facebookShowGameObject;
    public GameObject AccountShowGameObject;

    public Sprite initHeadSprite;
    public Sprite defaultHeadSprite;

    /// <summary>
    /// Shows the account section when no Facebook id is stored and the Facebook section otherwise.
    /// GamePlayerModel.UserData must already be set, because its Name is read without a null check.
    /// </summary>
    public void RefshUI()
    {
        ReSetSaveImageColor();

        if (string.IsNullOrEmpty(PlayerProfile.LoadFaceBookID()))
        {
            AccountShowGameObject.SetActive(true);
            facebookShowGameObject.SetActive(false);
        }
        else
        {
            AccountShowGameObject.SetActive(false);
            facebookShowGameObject.SetActive(true);
        }

        playerNameText.text = GamePlayerModel.UserData.Name;

        saveUserIDText.text = PlayerProfile.LoadUserAccount().ToString();
        saveUserPasswordText.text = PlayerProfile.LoadUserPasswrod();
    }

    /// <summary>
    /// Listeners are added, not replaced, so each call attaches another handler to every button it
    /// touches. Wiring common to both modes (the close button, the labels, start, account login and
    /// Facebook login) runs after the mode branch.
    /// </summary>
    public void InitData(bool isLoading)
    {
        RefshHeadImage(isLoading);

        if (isLoading == false)
        {
            ReSetSaveImageColor();

            AccountTitleNameText.text = TableMgr.GetLanguageValue(695);
            closeSaveAccountUIButton.onClick.AddListener(CloseSaveAccountUIButtonClick);
            RefshUI();

            saveFacebookLogOutButtonText.text = TableMgr.GetLanguageValue(703);
            saveAccountLogOutButtonText.text = TableMgr.GetLanguageValue(703);
            saveUserIdTipText.text = TableMgr.GetLanguageValue(698);
            saveUserPasswordTipText.text = TableMgr.GetLanguageValue(699);
            saveAccountButtonText.text = TableMgr.GetLanguageValue(697);
            // In-game mode hides the start and switch-account buttons that loading mode shows.
            startGameButton.gameObject.SetActive(false);
            switchAccountsButton.gameObject.SetActive(false);

            saveAccountButton.onClick.AddListener(() =>
            {
                if (Event_SaveAccountButtonClick != null)
                {
                    Event_SaveAccountButtonClick();
                }
            });

            saveFacebookLogOutButton.onClick.AddListener(() =>
            {
                if (Event_SaveQuitGameButtonClick != null)
                {
                    Event_SaveQuitGameButtonClick();
                }
            });

            saveAccountLogOutButton.onClick.AddListener(() =>
            {
                if (Event_SaveQuitGameButtonClick != null)
                {
                    Event_SaveQuitGameButtonClick();
                }
            });

            switchAccountsButton.onClick.AddListener(() =>
            {
                // Passing true applies the loading-style Facebook head and label before the switch
                // handler runs.
                RefshHeadImage(true);
                if (Event_SwichAccountButtonClick != null)
                {
                    Event_SwichAccountButtonClick();
                }
            });

        }
        else
        {
            startGameButton.gameObject.SetActive(true);
            switchAccountsButton.gameObject.SetActive(true);

            switchAccountsButton.onClick.AddListener(() =>
            {
                RefshHeadImage(true);
                SoundMgr.Instance.PlayOneShot("UI_tap", 1, null);
                // Loading mode opens the switch-account page here instead of raising
                // Event_SwichAccountButtonClick.
                switchAccountPageGameObject.SetActive(true);
            });
        }

        // The lambda captures isLoading, so the same close button hides the switch page in loading
        // mode and the save-success object otherwise.
        switchAccountPageCloseButton.onClick.AddListener(() =>
        {
            SoundMgr.Instance.PlayOneShot("UI_tap", 1, null);
            if (isLoading)
            {
                switchAccountPageGameObject.SetActive(false);
            }
            else
            {
                SaveSuccessObject.SetActive(false);
            }
        });

        loginTitleText.text = TableMgr.GetLanguageValue(695);
        userIDPlaceholderText.text = TableMgr.GetLanguageValue(700);
        userPassPlaceholderText.text = TableMgr.GetLanguageValue(701);
        userIDText.text = TableMgr.GetLanguageValue(698);
        userPassText.text = TableMgr.GetLanguageValue(699);
        accountLoginText.text = TableMgr.GetLanguageValue(694);
        startGameText.text = TableMgr.GetLanguageValue(696);

        startGameButton.onClick.AddListener(() =>
        {
            if(Event_StartGameButtonClick != null)
            {
                Event_StartGameButtonClick();
            }
        });
        
        accountLoginButton.onClick.AddListener(() =>
        {
            if(Event_AccountLoginButtonClick != null)
            {
                Event_AccountLoginButtonClick(userIDInputField.text, userPassInputField.text);
            }
        });        

        facebookLoginButton.onClick.AddListener(() =>
        {
            // The login event is raised only when no Facebook id is stored yet.
            if (string.IsNullOrEmpty(PlayerProfile.LoadFaceBookID()) && Event_FaceBookLoginButtonClick != null)
            {
                Event_FaceBookLoginButtonClick();
            }
            //解决等待状态下锁死
            LoadingUI.isNetRequesting = false;
        });
    }

    private void CloseSaveAccountUIButtonClick()
    {
        // Restores the item background scale to 1 before the close event is raised.
        itemBackGround.localScale = Vector3.one;
        if(Event_CloseSaveAccountButtonClick !=null)
        {
            Event_CloseSaveAccountButtonClick();
        }
    }

    /// <summary>
    /// 设置头像
    /// </summary>
    public void RefshHeadImage(bool isLoading)
    {
        // The defaults are icon id -1 and facebookHeadImage. Loading mode keeps them. In-game mode
        // switches to the player's icon and playerHeadImage, but only when UserData exists.
        int iconID = -1;
        Image image = facebookHeadImage;

        if (isLoading)
        {
            // With no Facebook id, the login prompt (language id 693) is shown at font size 22
            // with initHeadSprite, and the method returns before any image load. With an id, it
            // uses language id 689 at size 30 and then loads the head.
            if (string.IsNullOrEmpty(PlayerProfile.LoadFaceBookID()))
            {
                facebookLoginText.text = TableMgr.GetLanguageValue(693);
                facebookHeadImage.sprite = initHeadSprite;
                facebookLoginText.fontSize = 22;
                return;
            }
            facebookLoginText.text = TableMgr.GetLanguageValue(689);
            facebookLoginText.fontSize = 30;
        }
        else
        {
            if (GamePlayerModel.UserData != null)
            {
                iconID = GamePlayerModel.UserData.Icon;
                image = playerHeadImage;
            }
        }

        // The icon id, the stored Facebook head URL, the target image and "picture_default" are
        // passed through as they are.
        IconLoadCache.LoadHeadImage(iconID, PlayerProfile.LoadFaceBookHeadUrl(), image, "picture_default");
    }

    public void ReSetSaveImageColor()
    {
        // All three save images get the same MathUtilLite.ColorA. RefshUI and the in-game branch
        // of InitData call this before anything else.
        saveFram.color = MathUtilLite.ColorA;
        saveSuccess.color = MathUtilLite.ColorA;
        saveTextImage.color = MathUtilLite.ColorA;
    }
}
