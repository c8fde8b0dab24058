// Stand-in for the Android and Firebase Messaging members that the Android head calls. The
// notification manager keeps and prints what it is given; Log prints.
using System;
using System.Collections.Generic;
using Android.Content;

namespace Android.Runtime
{
    public static class ResourceIdManager
    {
        /// <summary>
        /// Does nothing in this stub, while the Xamarin.Android version updates the app's generated
        /// resource ids.
        /// </summary>
        public static void UpdateIdValues() { }
    }
}

namespace Android.OS
{
    public class Bundle { }
}

namespace Android.Util
{
    public static class Log
    {
        public static List<string> Lines { get; } = new List<string>();

        /// <summary>
        /// Returns 0 and keeps each line in Lines, while Android's Log returns the number of bytes
        /// written.
        /// </summary>
        public static int Debug(string tag, string msg) => Print("D/" + tag + ": " + msg);

        public static int Error(string tag, string msg) => Print("E/" + tag + ": " + msg);

        static int Print(string line)
        {
            Lines.Add(line);
            Console.WriteLine(line);
            return 0;
        }
    }
}

namespace Android.Content
{
    public abstract class Context
    {
        public const string NotificationService = "notification";

        static readonly App.NotificationManager notificationManager = new App.NotificationManager();

        /// <summary>The device's one notification manager.</summary>
        public object GetSystemService(string name) => name == NotificationService ? notificationManager : null;
    }

    public class ContextWrapper : Context { }

    [Flags]
    public enum ActivityFlags { ClearTop = 0x04000000, NewTask = 0x10000000, SingleTop = 0x20000000 }

    public class Intent
    {
        /// <summary>An intent for the activity of the given type in this app.</summary>
        public Intent(Context packageContext, Type type) { ActivityType = type; }

        public Type ActivityType { get; }

        public ActivityFlags Flags { get; private set; }

        public Intent AddFlags(ActivityFlags flags)
        {
            Flags |= flags;
            return this;
        }
    }
}

namespace Android.App
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Label { get; set; }
        public bool MainLauncher { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ServiceAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class IntentFilterAttribute : Attribute
    {
        public IntentFilterAttribute(string[] actions) { Actions = actions; }
        public string[] Actions { get; }
    }

    public abstract class Activity : ContextWrapper
    {
        protected virtual void OnCreate(OS.Bundle savedInstanceState) { }

        /// <summary>What Android does to start the activity.</summary>
        public void PerformCreate(OS.Bundle savedInstanceState) => OnCreate(savedInstanceState);
    }

    public abstract class Service : ContextWrapper { }

    [Flags]
    public enum PendingIntentFlags { OneShot = 0x40000000, UpdateCurrent = 0x08000000 }

    public sealed class PendingIntent
    {
        public Context Context { get; private set; }
        public Intent Intent { get; private set; }
        public PendingIntentFlags Flags { get; private set; }

        /// <summary>
        /// The request code is dropped in this stub, while Android uses it to tell apart pending
        /// intents for the same intent.
        /// </summary>
        public static PendingIntent GetActivity(Context context, int requestCode, Intent intent, PendingIntentFlags flags) =>
            new PendingIntent { Context = context, Intent = intent, Flags = flags };
    }

    public enum NotificationImportance { Default = 3, High = 4 }

    public class NotificationChannel
    {
        public NotificationChannel(string id, string name, NotificationImportance importance) { Id = id; Name = name; Importance = importance; }
        public string Id { get; }
        public string Name { get; }
        public NotificationImportance Importance { get; }
    }

    public class Notification
    {
        public string ChannelId, Title, Text;
        public int SmallIcon;
        public bool AutoCancel, ShowWhen = true;
        public PendingIntent ContentIntent;

        public class Builder
        {
            readonly Notification n = new Notification();

            public Builder(Context context, string channelId) { n.ChannelId = channelId; }
            public Builder SetContentTitle(string title) { n.Title = title; return this; }
            public Builder SetContentText(string text) { n.Text = text; return this; }
            public Builder SetSmallIcon(int icon) { n.SmallIcon = icon; return this; }
            public Builder SetAutoCancel(bool autoCancel) { n.AutoCancel = autoCancel; return this; }
            public Builder SetShowWhen(bool show) { n.ShowWhen = show; return this; }
            public Builder SetContentIntent(PendingIntent intent) { n.ContentIntent = intent; return this; }
            public Notification Build() => n;
        }
    }

    /// <summary>Keeps the channels and the posted notifications, and prints each one posted.</summary>
    public class NotificationManager
    {
        public Dictionary<string, NotificationChannel> Channels { get; } = new Dictionary<string, NotificationChannel>();
        public Dictionary<int, Notification> Posted { get; } = new Dictionary<int, Notification>();

        public void CreateNotificationChannel(NotificationChannel channel) => Channels[channel.Id] = channel;

        public virtual void Notify(int id, Notification notification)
        {
            if (!Channels.ContainsKey(notification.ChannelId)) throw new InvalidOperationException("No channel " + notification.ChannelId);
            Posted[id] = notification;
            Console.WriteLine($"notification {id} [{notification.ChannelId}] {notification.Title}: {notification.Text}");
        }
    }
}

namespace Firebase.Messaging
{
    public class FirebaseMessagingService : Android.App.Service
    {
        public virtual void OnNewToken(string token) { }
        public virtual void OnMessageReceived(RemoteMessage message) { }
    }

    public class RemoteMessage
    {
        readonly Notification notification;

        /// <summary>A message; a data-only one has no notification part.</summary>
        public RemoteMessage(Notification notification) { this.notification = notification; }

        public Notification GetNotification() => notification;

        public class Notification
        {
            public Notification(string title, string body) { Title = title; Body = body; }
            public string Title { get; }
            public string Body { get; }
        }
    }
}
