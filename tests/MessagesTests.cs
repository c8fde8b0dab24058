/*
 * Covers the Messages tab and a single conversation. OpenMessages opens Home first so the sign-in
 * completes, then routes the shell to the messages tab and waits for the two seeded conversations.
 * Tests compare what the page shows with the documents under the parent's conversations path, read
 * through the shared back end. Any document a test writes there is deleted in a finally block.
 */
using System.Collections;
using System.Linq;
using FirebaseStub;
using Newtonsoft.Json.Linq;
using PrineNex.View;
using Xamarin.Forms;
using Xunit;
using static PrineNex.Tests.Phone;
using Message = PrineNex.Model.MessageModule.Message;

namespace PrineNex.Tests
{
    /// <summary>The Messages tab and a conversation, reached from the seeded parent's shell.</summary>
    [Collection("backend")]
    public class MessagesTests
    {
        /// <summary>
        /// Path prefix of the parent's conversations; a staff ID and /messages are appended to
        /// reach one conversation's messages.
        /// </summary>
        const string Conversations = "school_collections/LANRA01/parents/PAR0001/conversations/";
        readonly Backend backend;

        public MessagesTests(BackendFixture fixture)
        {
            backend = fixture.Backend;
        }

        static Message[] Listed(MessagesView page) => Items<Message>(page, "messageCol");

        static MessagesView OpenMessages()
        {
            HomeTests.OpenHome();
            // The returned task is not awaited; WaitFor runs the UI loop until the navigation has
            // finished.
            Shell.Current.GoToAsync("//messages");
            MessagesView page = WaitFor<MessagesView>();
            Until(() => Listed(page).Length == 2, "the conversations");
            return page;
        }

        [Fact]
        public void ListsTheConversations()
        {
            Message[] listed = Listed(OpenMessages());
            Assert.Contains(listed, m => m.name == "Grace Eze" && m.subject == "Mathematics");
            Assert.Contains(listed, m => m.name == "Musa Bello" && m.subject == "English");
        }

        [Fact]
        public void AContactIsAddedOnce()
        {
            MessagesView page = OpenMessages();
            Click(page, "openContactBtn");
            Assert.True(page.FindByName<StackLayout>("contactView").IsVisible);
            CollectionView contacts = page.FindByName<CollectionView>("contactCol");
            Message[] staff = ((IEnumerable)contacts.ItemsSource).Cast<Message>().ToArray();
            // The contact picker lists three staff members, one of whom already has a
            // conversation.
            Assert.Equal(3, staff.Length);

            contacts.SelectedItem = staff.First(m => m.name == "Ngozi Okafor");
            Drain();
            // Selecting a staff member with no conversation yet adds one row and closes the
            // picker.
            Assert.Equal(3, Listed(page).Length);
            Assert.False(page.FindByName<StackLayout>("contactView").IsVisible);

            Click(page, "openContactBtn");
            contacts.SelectedItem = staff.First(m => m.name == "Grace Eze");
            Drain();
            // Selecting a staff member who already has a conversation leaves the count at three,
            // so a contact is never listed twice.
            Assert.Equal(3, Listed(page).Length);
        }

        [Fact]
        public void ConversationShowsMessagesAndSendsAReply()
        {
            MessagesView list = OpenMessages();
            // Read from the back end first, because the page must show one bubble per stored
            // message document.
            int stored = backend.Documents(Conversations + "STF02/messages").Count;
            list.FindByName<CollectionView>("messageCol").SelectedItem = Listed(list).First(m => m.name == "Musa Bello");
            MessageDetailsView page = WaitFor<MessageDetailsView>();
            StackLayout bubbles = (StackLayout)page.FindByName<StackLayout>("msgView");
            Until(() => bubbles.Children.Count == stored, "the messages");
            Frame received = (Frame)((StackLayout)bubbles.Children[0]).Children[0];
            // Each bubble is a StackLayout wrapping a Frame; received messages align to Start and
            // sent ones to End.
            Assert.Equal(LayoutOptions.Start, received.HorizontalOptions);

            Tap(page, "editorTap");
            Editor editor = page.FindByName<Editor>("editor");
            editor.Text = "Thank you, she will hand it in.";
            Click(page, "sendBtn");
            // Asserted right after the click without waiting, so the bubble is expected to be
            // added before the store write, which is polled for separately below.
            Assert.Equal(stored + 1, bubbles.Children.Count);
            Frame sent = (Frame)((StackLayout)bubbles.Children[stored]).Children[0];
            Assert.Equal(LayoutOptions.End, sent.HorizontalOptions);
            Assert.Equal("", editor.Text);
            Until(() => backend.Documents(Conversations + "STF02/messages").Any(m => (string)backend.Read(m)["body"]["stringValue"] == "Thank you, she will hand it in."), "the stored message");
        }

        [Fact]
        public void RefreshShowsNewMessagesAndKeepsTheEditor()
        {
            MessagesView list = OpenMessages();
            list.FindByName<CollectionView>("messageCol").SelectedItem = Listed(list).First(m => m.name == "Grace Eze");
            MessageDetailsView page = WaitFor<MessageDetailsView>();
            int stored = backend.Documents(Conversations + "STF01/messages").Count;
            Until(() => page.FindByName<StackLayout>("msgView").Children.Count == stored, "the messages");

            // A message written straight into the store, outside the app, which the open
            // conversation has not yet seen.
            backend.Write(Conversations + "STF01/messages/M99", new JObject
            {
                ["body"] = new JObject { ["stringValue"] = "Please see me on Monday." },
                ["time"] = new JObject { ["timestampValue"] = "2026-12-12T09:00:00Z" },
                ["reply"] = new JObject { ["booleanValue"] = true },
            });
            // Forces the platform timers to fire now, so the page's refresh runs without waiting
            // for its interval.
            Xamarin.Forms.Platform.Android.UiLoop.RunTimers(force: true);
            try
            {
                // The list shown is the scroll view's content, whichever list that now is.
                Until(() => ((StackLayout)((ScrollView)((StackLayout)page.Content).Children[0]).Content).Children.Count == stored + 1, "the new message");
                // The editor must still sit under the page content after the refresh, so
                // rebuilding the list keeps the input in place.
                Assert.Same(page.Content, page.FindByName<StackLayout>("editorStack").Parent);
            }
            finally
            {
                // Removed even when a check fails, so the conversation keeps its seeded message
                // count for later tests.
                backend.Delete(Conversations + "STF01/messages/M99");
            }
        }
    }
}
