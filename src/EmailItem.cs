using UnityEngine;
using UnityEngine.UI;
using System;

/// <summary>
/// One row in the mail list; it follows its data's state changes and forwards clicks by OnlyID.
/// </summary>
public class EmailItem : MonoBehaviour
{
    public Action<int> Event_ReadEmailItem;

    /// <summary>
    /// 未读背景框
    /// </summary>
    public GameObject unreadBg;
    public Text titleText;
    public Text nameText;
    public Text timeText;
    public GameObject unreadIcon;
    public Image senderIcon;

    public Button readButton;

    private EmailItemData data;

    public EmailItemData Data
    {
        get { return data; }
        set
        {
            // Unsubscribe from the old data first, or a reused row would keep reacting to a
            // message it no longer shows.
            if(data != null)
            {
                data.Event_OnEmailStateChanged -= OnEmailStateChanged;
            }

            data = value;
            if (data != null)
            {
                data.Event_OnEmailStateChanged += OnEmailStateChanged;
            }
            // Called even when value is null, and RefreshUI reads data without a null check.
            RefreshUI();
        }
    }

    private void Awake()
    {
        readButton.onClick.AddListener(OnReadButtonClick);
    }

    private TimeSpan timeSpan;
    private void RefreshUI()
    {
        titleText.text = data.EmailTitle;
        nameText.text = data.SenderName;

        // Unread and Unreceived both count as needing attention, matching IsUnreadOrUnreceive.
        if(data.State == EmailState.Unread || data.State == EmailState.Unreceived)
        {
            unreadBg.gameObject.SetActive(true);
            unreadIcon.gameObject.SetActive(true);
        }
        else
        {
            unreadBg.gameObject.SetActive(false);
            unreadIcon.gameObject.SetActive(false);
        }
    }

    private void OnEmailStateChanged()
    {
        if (data.State == EmailState.Unread || data.State == EmailState.Unreceived)
        {
            unreadBg.gameObject.SetActive(true);
            unreadIcon.gameObject.SetActive(true);
        }
        else
        {
            unreadBg.gameObject.SetActive(false);
            unreadIcon.gameObject.SetActive(false);
        }
    }

    private void OnReadButtonClick()
    {
        if (Event_ReadEmailItem != null)
        {
            Event_ReadEmailItem(data.OnlyID);
        }
    }

    private void Update()
    {
        if(data != null && data.EmailTimer != null)
        {
            // Remaining seconds are truncated to whole seconds; for example 90000 gives 1 day 1
            // hour, shown as "1天".
            timeSpan = new TimeSpan(0, 0, (int)data.EmailTimer.GetRemainingTime());
            // Anything under a full day, including zero, shows as "< 1 天" rather than "0天".
            if (timeSpan.Days < 1)
            {
                timeText.text = "< 1 天";
            }
            else
            {
                timeText.text = timeSpan.Days.ToString() + "天";
            }
        }
    }
}
