using Android.App;

namespace LanraNo.Droid
{
    /// <summary>The app's notification channel, and the manager that posts to it (set at start).</summary>
    public static class NotificationModule
    {
        public const string CHANNELID = "lanrano_notifications";

        public static NotificationManager notifManager;
    }
}
