/*
 * Drives the Android InstanceService directly, as Firebase Messaging would, with a made-up token
 * and hand-built RemoteMessage objects. It then checks what reached the debug log and the shared
 * NotificationManager. Counts are taken against a "before" value, so earlier notifications do not
 * upset the checks.
 */
using System.Linq;
using Android.App;
using Android.Content;
using Android.Util;
using Firebase.Messaging;
using LanraNo.Droid;
using Xunit;

namespace PrineNex.Tests
{
    /// <summary>The Android head's push-message service, called as Firebase Messaging calls it.</summary>
    [Collection("backend")]
    public class PushMessageTests
    {
        /// <summary>
        /// xUnit builds a new instance per test, so this reset runs before every fact. The fixture
        /// is taken only so the class joins the backend collection.
        /// </summary>
        public PushMessageTests(BackendFixture fixture)
        {
            Phone.StartFresh();
        }

        [Fact]
        public void ANewTokenIsLogged()
        {
            new InstanceService().OnNewToken("token-42");
            // The expected line is the priority letter, the tag and the message, so changing the
            // tag or the text breaks this match.
            Assert.Equal("D/MyFirebaseIIDService: FirebaseToken token-42", Log.Lines.Last());
        }

        [Fact]
        public void EachNotificationMessageIsPostedUnderItsOwnId()
        {
            NotificationManager manager = NotificationModule.notifManager;
            InstanceService service = new InstanceService();
            int before = manager.Posted.Count;
            service.OnMessageReceived(new RemoteMessage(new RemoteMessage.Notification("Sports day", "Friday at the main field")));
            service.OnMessageReceived(new RemoteMessage(new RemoteMessage.Notification("PTA meeting", "Saturday at 10am")));

            Assert.Equal(before + 2, manager.Posted.Count);
            // The two notifications are read back under keys 1 and 2, so the test relies on
            // numbering starting afresh after StartFresh.
            Notification first = manager.Posted[1], second = manager.Posted[2];
            Assert.Equal(("Sports day", "Friday at the main field"), (first.Title, first.Text));
            Assert.Equal(("PTA meeting", "Saturday at 10am"), (second.Title, second.Text));
            Assert.Equal(NotificationModule.CHANNELID, first.ChannelId);
            Assert.True(first.AutoCancel);
            Assert.Equal(Resources.Drawable.icon, first.SmallIcon);
            Assert.Same(service, first.ContentIntent.Context);
            // Masking with ClearTop checks only that bit, so other flags on the intent still pass.
            Assert.Equal(ActivityFlags.ClearTop, first.ContentIntent.Intent.Flags & ActivityFlags.ClearTop);
            Assert.Equal(typeof(MainActivity), first.ContentIntent.Intent.ActivityType);
        }

        [Fact]
        public void ADataOnlyMessagePostsNothing()
        {
            NotificationManager manager = NotificationModule.notifManager;
            int before = manager.Posted.Count;
            // A message with no notification part must post nothing and must not throw.
            new InstanceService().OnMessageReceived(new RemoteMessage(null));
            Assert.Equal(before, manager.Posted.Count);
        }
    }
}
