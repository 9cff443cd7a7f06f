using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Static store for all messages; the dictionary and list must hold the same objects, with the list
/// giving display order and the dictionary lookup by OnlyID.
/// </summary>
public static class EmailModel
{
    public static Action<int> Event_OnUnreadCountChanged;
    public static Action Event_TimeOverAutoDeleteEmail;

    private static int unreadCount;

    private static Dictionary<int, EmailItemData> emailDataDic = new Dictionary<int, EmailItemData>();
    private static List<EmailItemData> emailDataList = new List<EmailItemData>();


    public static Dictionary<int, EmailItemData> EmailDataDic
    {
        get
        {
            return emailDataDic;
        }
    }
    public static List<EmailItemData> EmailDataList
    {
        get
        {
            return emailDataList;
        }
    }

    public static int UnreadCount
    {
        get
        {
            return unreadCount;
        }

        set
        {
            unreadCount = value;
            if (Event_OnUnreadCountChanged != null)
            {
                Event_OnUnreadCountChanged(unreadCount);
            }
        }
    }

    public static void InitializeData()
    {
        // Timers are detached before clearing, or an old timer would later delete a message from
        // the refilled collections.
        if(emailDataDic != null || emailDataDic.Count > 0)
        {
            foreach (var item in emailDataDic.Values)
            {
                if (item.EmailTimer != null)
                {
                    TimeDelay.DetachTimeDelay(item.EmailTimer);
                    item.EmailTimer = null;
                }
            }
        }
        emailDataDic.Clear();

        // The list holds the same objects as the dictionary, so these timers were usually detached
        // already; the null check keeps this pass harmless.
        if (emailDataList != null || emailDataList.Count > 0)
        {
            foreach (var item in emailDataList)
            {
                if (item.EmailTimer != null)
                {
                    TimeDelay.DetachTimeDelay(item.EmailTimer);
                    item.EmailTimer = null;
                }
            }
        }
        emailDataList.Clear();

        // Builds eight sample messages with IDs 1 to 8; index 4 has three attachments and index 6
        // has five, two of them duplicates.
        for (int i = 0; i < 8; i++)
        {
            EmailItemData _data = new EmailItemData();
            _data.OnlyID = i + 1;
            _data.SenderName = "不知道发件人" + i;
            _data.EmailTitle = "不知道标题" + i;
            _data.EmailContent = "不知道内容" + i;
            if (i == 4)
            {
                GameItemData data1 = new GameItemData(101001, 10);
                GameItemData data2 = new GameItemData(101003, 5);
                GameItemData data3 = new GameItemData(101004, 3);
                _data.Annexlist.Add(data1);
                _data.Annexlist.Add(data2);
                _data.Annexlist.Add(data3);
                _data.State = EmailState.Unread;
                _data.TimeStamp = 1520218800;
            }
            else if (i == 6)
            {
                _data.EmailContent = "不知道内容" + i + "dgjfdkgjhfdjkgkjdfgkjdfhgjkdfkjgjfdknm,xvnjkxcnvijjakldlksdjfldmnsmgnoisjflkjsalkfmldsmngknfdkjgnkfdn,mgnmf,dnmgkjkodsjoiwjfklds";
                GameItemData data1 = new GameItemData(111002, 10);
                GameItemData data2 = new GameItemData(111004, 5);
                GameItemData data3 = new GameItemData(113001, 3);
                GameItemData data4 = new GameItemData(113001, 3);
                GameItemData data5 = new GameItemData(113001, 3);
                _data.Annexlist.Add(data1);
                _data.Annexlist.Add(data2);
                _data.Annexlist.Add(data3);
                _data.Annexlist.Add(data4);
                _data.Annexlist.Add(data5);
                _data.State = EmailState.Unread;
                _data.TimeStamp = 1520219040;
            }
            else
            {
                _data.Annexlist = null;
                _data.State = EmailState.Read;
            }

            // Overrides the per-message timestamps set above, so every sample expires at the same
            // moment.
            _data.TimeStamp = 1520391600;                              /**   写死just for test!!!!! **/
            // Delay is the expiry timestamp minus the current server time; for example 1520391600
            // − 1520218800 = 172800 seconds, two days.
            _data.EmailTimer = TimeDelay.Delay(_data.TimeStamp - GameData.mServerTimestamp, TimeOverCallBack, _data);

            _data.Type = EmailType.SystemEmail;
            // Add throws on a duplicate OnlyID, so IDs must stay unique.
            emailDataDic.Add(_data.OnlyID, _data);
            emailDataList.Add(_data);
        }
    }

    public static bool GetHaveUnreadOrUnreceiveEmail()
    {
        foreach (var item in emailDataDic.Values)
        {
            if (item.IsUnreadOrUnreceive)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Returns 0 both when the first message is unread and when none are, so callers cannot tell
    /// those cases apart.
    /// </summary>
    public static int GetFirstUnreadIndex()
    {
        for (int i = 0; i < emailDataList.Count; i++)
        {
            if (emailDataList[i].State == EmailState.Unread || emailDataList[i].State == EmailState.Unreceived)
            {
                return i;
            }
        }
        return 0;
    }

    public static int GetUreadAndUnreceivedCount()
    {
        int _i = 0;
        foreach (var item in emailDataDic.Values)
        {
            if(item.State == EmailState.Unread || item.State == EmailState.Unreceived)
            {
                ++_i;
            }
        }
        return _i;
    }

    /// <summary>
    /// Opening a message with attachments moves it to Unreceived, so it still counts until claimed;
    /// without attachments it becomes Read.
    /// </summary>
    public static void ReadEmail(int id)
    {
        if (emailDataDic.ContainsKey(id))
        {
            if (emailDataDic[id].Annexlist != null && emailDataDic[id].Annexlist.Count > 0)
            {
                emailDataDic[id].State = EmailState.Unreceived;
            }
            else
            {
                emailDataDic[id].State = EmailState.Read;
            }
            // The count is recomputed from scratch rather than decremented, so repeated reads
            // cannot drive it wrong.
            UnreadCount = GetUreadAndUnreceivedCount();
        }
        else
        {
            Log.Error("请求操作未知邮件" + id);
        }
    }

    public static void ReceiveEmailAnnex(int id)
    {
        if (emailDataDic.ContainsKey(id))
        {
            if (emailDataDic[id].Annexlist != null && emailDataDic[id].Annexlist.Count > 0)
            {
                // Set State before clearing the list: listeners fire while the attachments are
                // still present.
                emailDataDic[id].State = EmailState.Received;
                emailDataDic[id].Annexlist = null;
            }
            else
            {
                Log.Error("该邮件没有附件" + id);
            }
            // Recomputed even when there was nothing to claim, which also re-fires the count
            // event.
            UnreadCount = GetUreadAndUnreceivedCount();
        }
        else
        {
            Log.Error("请求操作未知邮件" + id);
        }
    }

    public static void DeleteEmail(EmailItemData data)
    {
        // Lookup is by OnlyID but list removal is by reference, so the object passed must be the
        // stored instance.
        if (emailDataDic.ContainsKey(data.OnlyID))
        {
            emailDataDic.Remove(data.OnlyID);
            emailDataList.Remove(data);
            UnreadCount = GetUreadAndUnreceivedCount();
        }
        else
        {
            Log.Error("请求操作未知邮件" + data.OnlyID);
        }
    }

    /// <summary>
    /// Runs when a message's timer expires; the timer is detached and cleared before deletion so
    /// nothing refers to a finished timer.
    /// </summary>
    private static void TimeOverCallBack(object callbackObj)
    {
        EmailItemData _data = (EmailItemData)callbackObj;
        TimeDelay.DetachTimeDelay(_data.EmailTimer);
        _data.EmailTimer = null;
        DeleteEmail(_data);
        // Raised after deletion so listeners rebuilding the view no longer see the expired
        // message.
        if (Event_TimeOverAutoDeleteEmail != null)
        {
            Event_TimeOverAutoDeleteEmail();
        }
    }


}
