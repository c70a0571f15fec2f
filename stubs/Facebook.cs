// Stand-in for the Facebook SDK (Facebook.Unity): the share dialog posts at once, unless the host says the user cancels.
using System;

namespace Facebook.Unity
{
    public enum ShareDialogMode { AUTOMATIC, NATIVE, WEB, FEED }

    public interface IShareResult
    {
        bool Cancelled { get; }
        string Error { get; }
    }

    public delegate void FacebookDelegate<T>(T result);

    public static class FB
    {
        public static bool userCancels;

        public static class Mobile
        {
            public static ShareDialogMode ShareDialogMode { get; set; }
        }

        class ShareResult : IShareResult
        {
            public bool Cancelled { get; set; }
            public string Error => null;
        }

        public static void FeedShare(string toId = "", Uri link = null, string linkName = "", string linkCaption = "",
            string linkDescription = "", Uri picture = null, string mediaSource = "", FacebookDelegate<IShareResult> callback = null)
        {
            Console.WriteLine(userCancels ? "[facebook] share cancelled" : "[facebook] story shared: " + linkName + ": " + linkDescription.Split('\n')[0]);
            callback?.Invoke(new ShareResult { Cancelled = userCancels });
        }
    }
}
