/*
 * Scene-level singleton that clears saved login details on wake, hands shared font, kerning and
 * account image to ComUtil, and shows the loading UI on start. It offers static helpers for a
 * one-second black fade overlay, an input-blocking overlay, and a rewarded Unity Ads video whose
 * result calls back the caller's delegate.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using Spine.Unity;
using Spine;

using UnityEngine.Advertisements;


public class GameSystem : MonoBehaviour
{
    public Image fadeInfadeOutPanelMask;

    public Transform terrainObjectContainer;

    public GameObject screenBlock;

    public GameObject achievementPrompt;

    public static SDKCallbackDelegate callbackMethod = null;

    public Texture2D accountImage;

    public Font costFont;

    public static GameSystem Instance { get; private set; }

    void Awake()
    {
        // Account 0 and an empty password overwrite any stored login before other scripts start.
        PlayerProfile.SaveUserAccount(0);
        PlayerProfile.SaveUserPasswrod(string.Empty);

        Instance = this;

        ComUtil.kerningValue = transform.GetComponent<KerningValue>();
        ComUtil.accountImage = accountImage;

        ComUtil.constFont = costFont;
    }

    void Start()
    {
        UIMgr.Instance.ShowUI<LoadingUI>("LoadingUI");
        screenBlock.SetActive(false);
        Advertisement.Initialize(Advertisement.gameId);
    }

    public static void ScreenFadeIn(TweenCallback finishCallback = null)
    {
        GameSystem.Instance.fadeInfadeOutPanelMask.gameObject.SetActive(true);
        // The mask catches clicks while fading, so input is blocked until it is deactivated at the
        // end.
        GameSystem.Instance.fadeInfadeOutPanelMask.raycastTarget = true;
        GameSystem.Instance.fadeInfadeOutPanelMask.color = Color.black;

        Color transparentColor = GameSystem.Instance.fadeInfadeOutPanelMask.color;
        transparentColor.a = 0f;

        GameSystem.Instance.fadeInfadeOutPanelMask.DOColor(transparentColor, 1.0f).SetEase(Ease.Linear).OnComplete(() =>
        {
            GameSystem.Instance.fadeInfadeOutPanelMask.gameObject.SetActive(false);

            if (finishCallback != null)
                finishCallback();
        });
    }

    /// <summary>
    /// The mask stays active and fully black after this fade; ScreenFadeIn is what hides it again.
    /// </summary>
    public static void ScreenFadeOut(TweenCallback finishCallback = null)
    {
        GameSystem.Instance.fadeInfadeOutPanelMask.gameObject.SetActive(true);
        Color colorTan = Color.black;
        colorTan.a = 0f;
        GameSystem.Instance.fadeInfadeOutPanelMask.color = colorTan;
        GameSystem.Instance.fadeInfadeOutPanelMask.DOColor(Color.black, 1.0f).SetEase(Ease.Linear).OnComplete(() =>
        {
            if (finishCallback != null)
                finishCallback();
        });
    }

    public static void ScreenBlock(bool blockEnabled)
    {
        Instance.screenBlock.SetActive(blockEnabled);
    }

    /// <summary>
    /// The same placement is used for the readiness check and for Show.
    /// </summary>
    public static string placementID = "rewardedVideo";

    public static void ShowUnityVideo(SDKCallbackDelegate method = null)
    {
        if (Advertisement.IsReady(placementID))
        {
            // Pause timeout reconnect stays off while the ad plays; HandleShowResult turns it back
            // on when the ad result arrives.
            NetMgr.Instance.DisablePauseTimeoutReconnect = true;

            if (method != null)
            {
                var options = new ShowOptions { resultCallback = HandleShowResult };
                callbackMethod = method;
                Advertisement.Show(placementID, options);
            }
            else
            {
                // Clearing the callback stops a delegate left from an earlier call from running
                // after this ad.
                callbackMethod = null;
                Advertisement.Show(placementID, new ShowOptions { resultCallback = HandleShowResult });
            }
        }


        else
        {
            // When no ad is ready, a notice UI is shown instead and no callback runs.
            UIMgr.Instance.ShowUI("InformUI", typeof(InformUICtrl), new int[] { 601, 625, 1 });
        }
    }

    public static void HandleShowResult(ShowResult result)
    {
        NetMgr.Instance.DisablePauseTimeoutReconnect = false;

        // On failure the delegate is not called and stays stored; any other result, including a
        // skipped ad, calls it with an empty string once and then clears it.
        if (result == ShowResult.Failed)
        {
            Debug.LogWarning("Video failed to show");
        }
        else if (callbackMethod != null)
        {
            callbackMethod(string.Empty);
            callbackMethod = null;
        }


    }
}
