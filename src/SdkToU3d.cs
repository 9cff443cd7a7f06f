/*
 * Forwards game requests to the Android activity that hosts Unity, calling Java methods by name
 * through JNI. Both static fields are set when the class is first used. jc must be set before jo,
 * because jo is read from jc's currentActivity. Most methods return nothing. Some read a string
 * back with Call<string>, and a few answer without Java: the device identifier, the host echoed
 * unchanged and the app version.
 */
using UnityEngine;

public static class SdkToU3d
{
    static AndroidJavaClass jc = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
    static AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
    public static void GetFacebookHeadUrlInfo(string userId)
    {
        // The untyped Call expects a void Java method with this exact name and a matching
        // parameter list.
        jo.Call ("GetFacebookHeadUrlInfo",userId);
    }
    public static void ShowPost()
    {
        jo.Call ("ShowPost");
    }
    public static void ShowHelp()
    {
        jo.Call ("ShowHelp");
    }
    public static void GetBuyPrice( string phpHost)
    {
        jo.Call ("GetBuyPrice", phpHost);
    }
    public static void ReportScore(int score)
    {
        jo.Call ("ReportScore", score);
    }
    public static void SendEmail()
    {
        jo.Call ("SendEmail");
    }
    public static void Buy(int productIndex, string level, string productname = "", string payTpye = "DEFAULT")
    {
        // Arguments are passed in this order: int, then three strings.
        jo.Call ("Buy", productIndex,level,productname,payTpye);
    }
    public static void ActivityPurchase(int activityId, string level, string productname = "", string payTpye = "DEFAULT")
    {
        jo.Call ("ActivityPurchase",activityId,level,productname,payTpye);
    }
    public static void EnterGame(string uid, string level, bool isDebugMode, string phpHost)
    {
        // phpHost is passed before isDebugMode, so the Java method must declare them in that
        // order.
        jo.Call ("EnterGame", uid, level, phpHost,isDebugMode);
    }
    public static void FacebookLogin()
    {
        jo.Call ("FacebookLogin");
    }
    public static void FacebookShare()
    {
        jo.Call ("FacebookShare");
    }
    public static void FacebookShareCapture(string filePath)
    {
        jo.Call ("FacebookShareCapture", filePath);
    }
    public static void GetFaceBookFriendList(string userId)
    {
        jo.Call ("GetFaceBookFriendList", userId);
    }
    public static void RateUs()
    {
        jo.Call ("RateUs");
    }

    public static string GetADCode()
    {
        // Returns Unity's device identifier without calling Java.
        return SystemInfo.deviceUniqueIdentifier;
    }
    public static string GetCountryAbbreviation()
    {
        return jo.Call<string> ("GetCountryAbbreviation");
    }
    public static string GetEquipmentLanguage()
    {
        return jo.Call<string> ("GetEquipmentLanguage");
    }
    public static void GetGameCenterName()
    {
        jo.Call ("GetGameCenterName");
    }
    public static void OpenGameCenter()
    {
        jo.Call ("OpenGameCenter");
    }
    
    /// <summary>
    /// Returns the host unchanged.
    /// </summary>
    public static string GetIPV6Address(string host)
    {
        return host;
    }

    public static string GetTheVersionNumber()
    {
        return Application.version;
    }

    public static void SaveAccountImage(string filePath)
    {
        // The Java method name is saveImageToAlbum, not the C# name.
        jo.Call ("saveImageToAlbum", filePath);
    }
}
