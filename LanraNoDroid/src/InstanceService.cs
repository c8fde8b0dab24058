/*
 * Receives Firebase Cloud Messaging callbacks: new registration tokens are only logged, and
 * incoming messages carrying a notification payload become local Android notifications. Tapping
 * one opens MainActivity, and the code relies on the channel ID and manager held by
 * NotificationModule.
 */
using System;
using Android.App;
using Android.Content;
using Android.Util;
using Firebase.Messaging;

namespace LanraNo.Droid
{
    [Service]
    [IntentFilter(new string[] { "com.google.firebase.INSTANCE_ID_EVENT", "com.google.firebase.MESSAGING_EVENT" })]
    public class InstanceService : FirebaseMessagingService
    {
        // Counter used as the notification ID; it starts at 0, so the first notification gets ID
        // 1, and each later one gets a fresh ID instead of replacing the previous one.
        int msgID;

        public override void OnNewToken(string token)
        {
            base.OnNewToken(token);
            Log.Debug("MyFirebaseIIDService", "FirebaseToken " + token);
        }

        public override void OnMessageReceived(RemoteMessage msg)
        {
            base.OnMessageReceived(msg);
            var n = msg.GetNotification();
            // Data-only messages have no notification payload, so nothing is shown for them.
            if (n == null)
                return;
            sendLocalNotification(n);
        }

        internal void sendLocalNotification(RemoteMessage.Notification n)
        {
            msgID = msgID + 1;
            var intent = new Intent(this, typeof(MainActivity));
            // If MainActivity is already in the task, the activities above it are closed instead
            // of a new copy being stacked.
            intent.AddFlags(ActivityFlags.ClearTop);
            // OneShot lets this pending intent fire only once.
            var pendingIntent = PendingIntent.GetActivity(this, 0, intent, PendingIntentFlags.OneShot);
            var builder = new Notification.Builder(this, NotificationModule.CHANNELID);
            builder.SetContentTitle(n.Title);
            builder.SetContentText(n.Body);
            builder.SetSmallIcon(Resources.Drawable.icon);
            // Auto-cancel removes the notification when the user taps it.
            builder.SetAutoCancel(true);
            builder.SetShowWhen(false);
            builder.SetContentIntent(pendingIntent);

            var notification = builder.Build();
            // An exception from Notify is logged, and the message is not shown. msgID has already
            // advanced by then.
            try
            {
                NotificationModule.notifManager.Notify(msgID, notification);
            }
            catch (Exception e)
            {
                Log.Error("MyFirebaseIIDService", "Notify failed: " + e.Message);
            }
        }
    }
}
