/*
 * Shows the reconnect or notice dialog. InitialData sets the title and content and chooses which
 * single button appears. OnCreate wires both buttons. Clicks either retry the network, close the
 * dialog for account errors, or open the notice URL in a browser.
 */
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;

public class ReconnectUICtrl : UGUIUIBase
{
    public const int CNMax_Byte_Count = 104;//计算的是byte长度
    public const int ENMax_Byte_Count = 208;//计算的是byte长度

    public Text titleText;
    public Button reconnectButton;
    public Button announcementInterfaceButton;
    public Text announcementText;
    public Text infoText;
    public GameObject infoGameObject;
    public Text sliderInfoText;
    public GameObject sliderInfoGameObject;

    bool isNetConnet = false;

    RecnnectType currentRecnnectType;

    public string noticeUrl = string.Empty;
    List<string> mFindNames = new List<string>(0);
    /// <summary>
    /// The override returns an empty list, so no names are supplied.
    /// </summary>
    protected override List<string> FindNames { get { return mFindNames; } }

    void Start()
    {
    }

    public void InitialData(RecnnectType type, bool isConnect, string title, string content, string url = "", string buttonText = "")
    {
        currentRecnnectType = type;
        noticeUrl = url;

        // Connect dialogs show only the reconnect button, and all others show only the
        // announcement button.
        announcementInterfaceButton.gameObject.SetActive(!isConnect);
        announcementText.text = buttonText;

        reconnectButton.gameObject.SetActive(isConnect);
        titleText.text = title;
        sliderInfoGameObject.SetActive(false);
        infoGameObject.SetActive(false);
        // Language value 2 selects the longer English limit, and every other language uses the
        // shorter one.
        if (AppMgr.Instance.LanguageValue == 2)//英语
            InfoTextLayout(content, ENMax_Byte_Count);
        else
            InfoTextLayout(content, CNMax_Byte_Count);
    }
    void InfoTextLayout(string content, int maxCount)
    {
        // Compares content.Length with the limit. Longer text goes into the scrolling slider area
        // and shorter text into the plain info text, so 150 characters would scroll under the
        // Chinese limit but not under the English one.
        if (content.Length > maxCount)
        {
            sliderInfoGameObject.SetActive(true);
            sliderInfoText.text = content;
        }
        else
        {
            infoGameObject.SetActive(true);
            infoText.text = content;
        }
    }

    void ReconnectButtonOnClick()
    {
        switch (currentRecnnectType)
        {
            case RecnnectType.Recnnect:
                // isNetConnet blocks repeated taps: after one reconnect attempt, further clicks
                // are ignored for 3 seconds or until the dialog hides. No attempt is made while
                // the device reports no network.
                if (!isNetConnet && Application.internetReachability != NetworkReachability.NotReachable)
                {
                    isNetConnet = true;
                    Timer.AddDelayFunc(3, () => { isNetConnet = false; }, true);
                    NetMgr.Instance.Reconnect();
                }
                break;
            case RecnnectType.AccountsOrPassIsNull:
            case RecnnectType.AccountsOrPassIsError:
            case RecnnectType.FacebookUnBoth:
                UIMgr.Instance.HideUI("ReconnectUI", null);
                break;
        }
    }

    void AnnouncementInterfaceButtonOnClick()
    {
        //打开手机浏览器
        Log.Warning("前往facebook连接地址");
        Application.OpenURL(noticeUrl);
    }

    protected override void OnCreate()
    {
        reconnectButton.onClick.AddListener(ReconnectButtonOnClick);
        announcementInterfaceButton.onClick.AddListener(AnnouncementInterfaceButtonOnClick);
    }

    protected override void OnHide(object param1)
    {
        // Clears the guard so a reopened dialog can retry at once, even if the 3-second timer has
        // not fired yet.
        isNetConnet = false;
    }
}
