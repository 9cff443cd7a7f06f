// Stand-in for the TalkingData Game Analytics SDK: every call is accepted and logged, nothing is sent.
using System.Collections.Generic;
using UnityEngine;

public static class TalkingDataGA
{
    public static void OnStart(string appId, string channelId) { Debug.Log("TalkingDataGA.OnStart " + appId + " " + channelId); }

    public static void OnEnd() { Debug.Log("TalkingDataGA.OnEnd"); }

    public static string GetDeviceId() { return SystemInfo.deviceUniqueIdentifier; }

    public static void OnEvent(string actionId, Dictionary<string, object> parameters)
    {
        var parts = new List<string>();
        if (parameters != null) foreach (var p in parameters) parts.Add(p.Key + "=" + p.Value);
        Debug.Log("TalkingDataGA.OnEvent " + actionId + " {" + string.Join(", ", parts) + "}");
    }
}

public class TDGAAccount
{
    readonly string accountId;

    TDGAAccount(string accountId) { this.accountId = accountId; }

    public static TDGAAccount SetAccount(string accountId)
    {
        Debug.Log("TDGAAccount.SetAccount " + accountId);
        return new TDGAAccount(accountId);
    }

    public void SetAccountName(string accountName) { Debug.Log("TDGAAccount.SetAccountName " + accountId + " " + accountName); }

    public void SetLevel(int level) { Debug.Log("TDGAAccount.SetLevel " + accountId + " " + level); }
}

public static class TDGAVirtualCurrency
{
    public static void OnChargeRequest(string orderId, string iapId, double currencyAmount, string currencyType, double virtualCurrencyAmount, string paymentType)
    {
        Debug.Log("TDGAVirtualCurrency.OnChargeRequest " + orderId + " " + iapId + " " + currencyAmount + " " + currencyType + " " + virtualCurrencyAmount + " " + paymentType);
    }

    public static void OnChargeSuccess(string orderId) { Debug.Log("TDGAVirtualCurrency.OnChargeSuccess " + orderId); }

    public static void OnReward(double virtualCurrencyAmount, string reason) { Debug.Log("TDGAVirtualCurrency.OnReward " + virtualCurrencyAmount + " " + reason); }
}

public static class TDGAItem
{
    public static void OnPurchase(string item, int itemNumber, double priceInVirtualCurrency)
    {
        Debug.Log("TDGAItem.OnPurchase " + item + " " + itemNumber + " " + priceInVirtualCurrency);
    }
}

public static class TDGAMission
{
    public static void OnBegin(string missionId) { Debug.Log("TDGAMission.OnBegin " + missionId); }

    public static void OnCompleted(string missionId) { Debug.Log("TDGAMission.OnCompleted " + missionId); }
}
