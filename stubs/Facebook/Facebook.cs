// Sign-in and share stand-in for the Facebook SDK (Facebook.Unity). Nobody is signed in, so a login answers
// cancelled, and a share answers cancelled, unless a test's own call says otherwise (FB.SignIn(first, last),
// FB.ShareGoesThrough = true); nothing else sets them. FB.Reset() puts everything back.
using System;
using System.Collections.Generic;

namespace Facebook.Unity
{
    public delegate void InitDelegate();
    public delegate void HideUnityDelegate(bool isGameShown);
    public delegate void FacebookDelegate<T>(T result) where T : IResult;
    public enum HttpMethod { GET }

    public interface IResult
    {
        string Error { get; }
        IDictionary<string, object> ResultDictionary { get; }
    }

    public interface ILoginResult : IResult { }

    public interface IShareResult : IResult
    {
        bool Cancelled { get; }
        string PostId { get; }
    }

    class Result : ILoginResult, IShareResult
    {
        public string Error { get; set; }
        public IDictionary<string, object> ResultDictionary { get; set; } = new Dictionary<string, object>();
        public bool Cancelled { get; set; }
        public string PostId { get; set; }
    }

    public static class FB
    {
        static string firstName, lastName;

        // Set only by a test's own call: the next shares go through.
        public static bool ShareGoesThrough;
        // Messages of the app requests sent, for a test to read.
        public static readonly List<string> SentRequests = new List<string>();
        public static int AppActivations { get; private set; }

        public static bool IsInitialized { get; private set; }
        public static bool IsLoggedIn => firstName != null;

        // Only a test's own call signs a user in.
        public static void SignIn(string first, string last) { firstName = first; lastName = last; }

        public static void Reset()
        {
            firstName = lastName = null;
            ShareGoesThrough = false;
            SentRequests.Clear();
            AppActivations = 0;
            IsInitialized = false;
        }

        public static void Init(InitDelegate onInitComplete, HideUnityDelegate onHideUnity)
        {
            IsInitialized = true;
            onInitComplete?.Invoke();
        }

        public static void ActivateApp() { AppActivations++; }

        public static void LogInWithReadPermissions(IEnumerable<string> permissions, FacebookDelegate<ILoginResult> callback)
        {
            callback?.Invoke(new Result { Cancelled = !IsLoggedIn });
        }

        public static void API(string query, HttpMethod method, FacebookDelegate<IResult> callback, IDictionary<string, string> formData)
        {
            var result = new Result();
            if (query.Split('?')[0] != "/me") result.Error = "Unknown path: " + query;
            else if (!IsLoggedIn) result.Error = "No user signed in";
            else
            {
                result.ResultDictionary["first_name"] = firstName;
                result.ResultDictionary["last_name"] = lastName;
            }
            callback?.Invoke(result);
        }

        public static void ShareLink(Uri contentURL, string contentTitle, string contentDescription, Uri photoURL, FacebookDelegate<IShareResult> callback)
        {
            callback?.Invoke(new Result { Cancelled = !ShareGoesThrough });
        }

        public static void AppRequest(string message, IEnumerable<string> to, IEnumerable<object> filters, IEnumerable<string> excludeIds,
            int? maxRecipients, string data, string title, FacebookDelegate<IResult> callback)
        {
            SentRequests.Add(message);
            callback?.Invoke(new Result());
        }

        public static void LogOut() { firstName = lastName = null; }
    }
}
