using System.Collections.Generic;
using System;
using UnityEngine;

/// <summary>
/// Holds one message; State is the only property that raises an event, so views only see state
/// changes.
/// </summary>
public class EmailItemData
{
    public Action Event_OnEmailStateChanged;

    private int onlyID;
    private EmailType type;
    private int senderID;
    private string senderName;
    private string emailTitle;
    private string emailContent;
    private int timeStamp;
    private TimeDelayData emailTimer;
    /// <summary>
    /// New messages start Unread without firing the event, since no listener exists yet.
    /// </summary>
    private EmailState state = EmailState.Unread;
    private List<GameItemData> annexList = new List<GameItemData>();

    public int OnlyID
    {
        get
        {
            return onlyID;
        }

        set
        {
            onlyID = value;
        }
    }

    public EmailType Type
    {
        get
        {
            return type;
        }

        set
        {
            type = value;
        }
    }

    public EmailState State
    {
        get
        {
            return state;
        }

        set
        {
            state = value;
            // Fires on every assignment, even when the state is unchanged.
            if(Event_OnEmailStateChanged != null)
            {
                Event_OnEmailStateChanged();
            }
        }
    }

    public int SenderID
    {
        get
        {
            return senderID;
        }

        set
        {
            senderID = value;
        }
    }

    public string SenderName
    {
        get
        {
            return senderName;
        }

        set
        {
            senderName = value;
        }
    }

    public string EmailTitle
    {
        get
        {
            return emailTitle;
        }

        set
        {
            emailTitle = value;
        }
    }

    public string EmailContent
    {
        get
        {
            return emailContent;
        }

        set
        {
            emailContent = value;
        }
    }

    public int TimeStamp
    {
        get
        {
            return timeStamp;
        }

        set
        {
            timeStamp = value;
        }
    }

    public TimeDelayData EmailTimer
    {
        get
        {
            return emailTimer;
        }

        set
        {
            emailTimer = value;
        }
    }

    /// <summary>
    /// May be null: messages without attachments and claimed messages have it set to null rather
    /// than emptied, so callers must check both null and Count.
    /// </summary>
    public List<GameItemData> Annexlist
    {
        get
        {
            return annexList;
        }

        set
        {
            annexList = value;
        }
    }

    public bool IsUnreadOrUnreceive { get { return State == EmailState.Unread || State == EmailState.Unreceived; } }

    public static EmailItemData ChangeDataFormat()
    {
        EmailItemData a = new EmailItemData();
        return a;
    }
}
