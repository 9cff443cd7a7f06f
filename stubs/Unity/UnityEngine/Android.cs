// Stand-in for Unity's AndroidJavaClass/AndroidJavaObject: the Android activity behind SdkToU3d. Device questions
// are answered from this machine; sign-in, friends, shares and purchases answer through the APCallBack object.
using System;
using System.Globalization;

namespace UnityEngine
{
    public class AndroidJavaObject : IDisposable
    {
        // A test may set this so that purchases answer as verified instead of failed.
        public static bool PurchaseSucceeds;

        readonly string className;

        public AndroidJavaObject(string className, params object[] args) { this.className = className; }

        /// <summary>
        /// Any field other than currentActivity is only logged and gives default(T), where Unity
        /// reads the static Java field.
        /// </summary>
        public T GetStatic<T>(string fieldName)
        {
            if (typeof(T) == typeof(AndroidJavaObject) && fieldName == "currentActivity") return (T)(object)new AndroidJavaObject("currentActivity");
            Debug.Log("AndroidJavaObject.GetStatic " + className + "." + fieldName);
            return default(T);
        }

        public T Get<T>(string fieldName) { return GetStatic<T>(fieldName); }

        public void CallStatic(string methodName, params object[] args) { Call(methodName, args); }

        public T CallStatic<T>(string methodName, params object[] args) { return Call<T>(methodName, args); }

        /// <summary>
        /// Only two method names give values here, taken from this machine's culture; every other
        /// call is logged and gives default(T), where Unity calls the Java method.
        /// </summary>
        public T Call<T>(string methodName, params object[] args)
        {
            object r = null;
            switch (methodName)
            {
                case "GetCountryAbbreviation":
                    r = CultureInfo.CurrentCulture.Name.Length == 0 ? "US" : new RegionInfo(CultureInfo.CurrentCulture.Name).TwoLetterISORegionName;
                    break;
                case "GetEquipmentLanguage":
                    r = CultureInfo.CurrentCulture.Name.Length == 0 ? "en" : CultureInfo.CurrentCulture.Name;
                    break;
                default:
                    Debug.Log("AndroidJavaObject.Call<" + typeof(T).Name + "> " + methodName + "(" + string.Join(", ", args) + ")");
                    break;
            }
            return r is T t ? t : default(T);
        }

        public void Call(string methodName, params object[] args)
        {
            Debug.Log("AndroidJavaObject.Call " + methodName + "(" + string.Join(", ", args) + ")");
            string fbId = Environment.GetEnvironmentVariable("FACEBOOK_USER_ID");
            string fbName = Environment.GetEnvironmentVariable("FACEBOOK_USER_NAME") ?? fbId;
            string facebookUser = string.IsNullOrEmpty(fbId) ? null : "{\"id\":\"" + Escape(fbId) + "\",\"name\":\"" + Escape(fbName) + "\",\"picture\":{\"data\":{\"url\":\"\"}}}";
            switch (methodName)
            {
                case "FacebookLogin":
                    if (facebookUser != null) Answer("facebookLoadCallBack", facebookUser);
                    else Answer("facebookLoginFailed", "Facebook sign-in is not available");
                    break;
                case "GetFacebookHeadUrlInfo":
                    if (facebookUser != null) Answer("UpdateFaceBookHeadUrl", facebookUser);
                    break;
                case "GetFaceBookFriendList":
                    Answer("FaceBookFriendListCallBack", "{\"data\":[]}");
                    break;
                case "FacebookShare":
                case "FacebookShareCapture":
                    Answer("FacebookShareFailed", null);
                    break;
                case "GetGameCenterName":
                    var gc = Environment.GetEnvironmentVariable("GAMECENTER_USER_NAME");
                    if (!string.IsNullOrEmpty(gc)) Answer("gameCenterLoadCallBack", gc);
                    break;
                case "Buy":
                case "ActivityPurchase":
                    if (PurchaseSucceeds) Answer("SendVerifyDataToPHPFinished", "{}");
                    else Answer("PurchaseFailed", "purchase failed");
                    break;
            }
        }

        static string Escape(string s) { return s.Replace("\\", "\\\\").Replace("\"", "\\\""); }

        // Like UnitySendMessage: delivered on the main thread in the next frame to the APCallBack object.
        static void Answer(string method, string arg)
        {
            Host.RunMainThread(() =>
            {
                var go = GameObject.Find("APCallBack");
                if (go == null)
                    foreach (var c in Host.LiveComponents())
                        if (c.GetType().Name == "APCallBack") { go = c.gameObject; break; }
                if (go == null) { Debug.LogError("AndroidJavaObject: no APCallBack object for " + method); return; }
                go.SendMessage(method, arg);
            });
        }

        /// <summary>
        /// Empty: no Java reference is held here, unlike Unity's object, which releases its global
        /// reference.
        /// </summary>
        public void Dispose() { }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}
