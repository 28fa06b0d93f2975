// Stand-in for the TalkingData game analytics SDK (TalkingDataGA, TDGAAccount, TDGAMission, TDGAItem,
// TDGAVirtualCurrency): nothing is reported; each call is logged with Debug.Log.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class TalkingDataGA
{
    public static void OnStart(string appId, string channelId)
    {
        Debug.Log("TalkingData: OnStart " + appId + " " + channelId);
    }

    public static void OnEnd()
    {
        Debug.Log("TalkingData: OnEnd");
    }

    public static string GetDeviceId()
    {
        return SystemInfo.deviceUniqueIdentifier;
    }

    public static void OnEvent(string actionId, Dictionary<string, object> parameters)
    {
        Debug.Log("TalkingData: OnEvent " + actionId + " {" + string.Join(", ", parameters.Select(p => p.Key + "=" + p.Value).ToArray()) + "}");
    }
}

public class TDGAAccount
{
    private readonly string accountId;

    private TDGAAccount(string accountId)
    {
        this.accountId = accountId;
    }

    public static TDGAAccount SetAccount(string accountId)
    {
        Debug.Log("TalkingData: SetAccount " + accountId);
        return new TDGAAccount(accountId);
    }

    public void SetLevel(int level)
    {
        Debug.Log("TalkingData: SetLevel " + accountId + " " + level);
    }
}

public static class TDGAMission
{
    public static void OnBegin(string missionId)
    {
        Debug.Log("TalkingData: mission OnBegin " + missionId);
    }

    public static void OnCompleted(string missionId)
    {
        Debug.Log("TalkingData: mission OnCompleted " + missionId);
    }
}

public static class TDGAItem
{
    public static void OnPurchase(string item, int itemNumber, double priceInVirtualCurrency)
    {
        Debug.Log("TalkingData: item OnPurchase " + item + " x" + itemNumber + " at " + priceInVirtualCurrency);
    }
}

public static class TDGAVirtualCurrency
{
    public static void OnChargeRequest(string orderId, string iapId, double currencyAmount, string currencyType, double virtualCurrencyAmount, string paymentType)
    {
        Debug.Log("TalkingData: OnChargeRequest " + orderId + " " + iapId + " " + currencyAmount + " " + currencyType + " " + virtualCurrencyAmount + " " + paymentType);
    }

    public static void OnChargeSuccess(string orderId)
    {
        Debug.Log("TalkingData: OnChargeSuccess " + orderId);
    }
}
