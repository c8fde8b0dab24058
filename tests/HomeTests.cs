/*
 * Drives the Home tab end to end for the seeded parent. Each test starts the app with cleared
 * preferences, logs in through the login form and waits until the kids list has at least two rows.
 * It then reads or changes the view through its named controls. OpenHome and Kids are reused by
 * the other test classes, so their waiting rules hold there too. The back end handle reads stored
 * documents to check what the app wrote, and a finally block deletes what a test added so later
 * tests see the seeded state.
 */
using System.Collections;
using System.Linq;
using FirebaseStub;
using PrineNex.View;
using Xamarin.Forms;
using Xunit;
using static PrineNex.Tests.Phone;
using Student = PrineNex.Model.StudentModule.Student;

namespace PrineNex.Tests
{
    /// <summary>The Home tab of the seeded parent, from MainActivity against the back end.</summary>
    [Collection("backend")]
    public class HomeTests
    {
        /// <summary>
        /// Taken from the fixture shared by the backend collection; used to read and delete stored
        /// documents directly, outside the app.
        /// </summary>
        readonly Backend backend;

        public HomeTests(BackendFixture fixture)
        {
            backend = fixture.Backend;
        }

        /// <summary>Logs in as the seeded parent and waits for the kids list.</summary>
        internal static HomeView OpenHome()
        {
            StartFresh();
            LogIn(SignInTests.School, SignInTests.ParentEmail, SignInTests.ParentPassword);
            HomeView home = WaitFor<HomeView>();
            // Waits for two rows because the seed gives the parent two kids; waiting only for the
            // page would race the list's background load and could see an empty source.
            Until(() => Kids(home).Length >= 2, "the kids list");
            return home;
        }

        /// <summary>
        /// Returns an empty array while the list has no items source yet, so callers can poll it
        /// inside Until without a null check.
        /// </summary>
        internal static Student[] Kids(HomeView home) => Items<Student>(home, "studentCol");

        [Fact]
        public void GreetsAndShowsTheSchool()
        {
            HomeView home = OpenHome();
            Assert.Equal("Hi, Ada", home.FindByName<Label>("nameLbl").Text);
            Assert.Equal("Lanra Model College", home.FindByName<Label>("schLbl").Text);
            // The cast expects the logo as a remote address; the view setting any other kind of
            // image source fails here with a cast error.
            Assert.Equal("https://images.example.org/lanra/logo.png", ((UriImageSource)home.FindByName<Image>("schImg").Source).Uri.ToString());
        }

        [Fact]
        public void ListsTheParentsKids()
        {
            Student[] kids = Kids(OpenHome());
            Assert.Contains(kids, k => k.name == "Tobi Obi" && k.classStr == "JSS2");
            Assert.Contains(kids, k => k.name == "Kemi Obi" && k.classStr == "JSS1");
        }

        [Fact]
        public void AddsAKidByStudentIdOrSaysItIsUnknown()
        {
            HomeView home = OpenHome();
            // Counted before adding, so the later checks show exactly one row added for the valid
            // ID and none for the unknown one.
            int before = Kids(home).Length;
            ContentView panel = home.FindByName<ContentView>("addView");
            Button submit = home.FindByName<Button>("submitBtn");
            try
            {
                // The add panel opens from the addTap gesture, not from the submit button, and
                // must be visible before the ID is typed.
                Tap(home, "addTap");
                Assert.True(panel.IsVisible);
                Type(home, "studentIdEntry", "STU1003");
                Click(home, "submitBtn");
                // Both the new row and the re-enabled, hidden panel are polled rather than
                // asserted, because the request completes on the UI loop after the click's drain
                // returns.
                Until(() => Kids(home).Any(k => k.name == "Femi Obi"), "the added kid");
                Until(() => submit.IsEnabled && !panel.IsVisible, "the panel to close");
                Assert.Equal(before + 1, Kids(home).Length);
                // Checks that the link was stored under the parent's kids collection, not only
                // shown; the finally block deletes this same path.
                Assert.NotNull(backend.Read("school_collections/LANRA01/parents/PAR0001/kids_col/STU1003"));

                Tap(home, "addTap");
                Type(home, "studentIdEntry", "STU9999");
                Click(home, "submitBtn");
                // For an unknown ID the panel stays open, the count stays the same and schoolIdLbl
                // shows the not-found text.
                Until(() => submit.IsEnabled, "submit to be enabled again");
                Assert.True(panel.IsVisible);
                Assert.Equal("Your child's student ID could not be found", home.FindByName<Label>("schoolIdLbl").Text);
                Assert.Equal(before + 1, Kids(home).Length);

                Click(home, "cancelBtn");
                Assert.False(panel.IsVisible);

                // A session the back end no longer knows: signing in again fails, and that is said.
                new FirestoreLib.FireLibrary.FireAuth().restore(new FirestoreLib.FireAuthModel.AuthResponse { idToken = "unknown-id-token", refreshToken = "unknown-refresh-token" });
                // The valid ID is submitted again after the session swap; the failed sign-in must
                // end in the same not-found text rather than adding the kid a second time.
                Tap(home, "addTap");
                Type(home, "studentIdEntry", "STU1003");
                Click(home, "submitBtn");
                Until(() => submit.IsEnabled, "submit to be enabled after the failed sign-in");
                Assert.Equal("Your child's student ID could not be found", home.FindByName<Label>("schoolIdLbl").Text);
            }
            finally
            {
                // Runs even when an assertion fails, so the kid added here does not raise the
                // count that other tests in the collection wait for.
                backend.Delete("school_collections/LANRA01/parents/PAR0001/kids_col/STU1003");
            }
        }

        [Fact]
        public void ShowsNotificationsAndTheirDetail()
        {
            HomeView home = OpenHome();
            StackLayout feed = home.FindByName<StackLayout>("notificationStack");
            // Two notifications are seeded; child 0 is taken as the newest, so the feed is
            // expected in newest-first order.
            Until(() => feed.Children.Count == 2, "the notifications");
            NotificationItemView newest = (NotificationItemView)feed.Children[0];
            Assert.Equal("PTA MEETING", newest.FindByName<Label>("titleLbl").Text);

            ((TapGestureRecognizer)newest.GestureRecognizers[0]).SendTapped(newest);
            // The tap goes straight to the item's first recognizer, which has no name Phone.Tap
            // could look up; Drain then runs what the tap queued before the detail view is
            // checked.
            Drain();
            Assert.True(home.FindByName<StackLayout>("notificationDetailView").IsVisible);
            Assert.Equal("PTA MEETING", home.FindByName<Label>("notificationTitleLbl").Text);
            Assert.Equal("The PTA meets on Saturday at 10am in the school hall.", home.FindByName<Label>("notificationBodyLbl").Text);
            Assert.Equal("https://images.example.org/lanra/pta.png", ((UriImageSource)home.FindByName<Image>("notificationImg").Source).Uri.ToString());

            Tap(home, "dismissTap");
            Assert.False(home.FindByName<StackLayout>("notificationDetailView").IsVisible);
        }

        [Fact]
        public void TappingAKidOpensItsPage()
        {
            HomeView home = OpenHome();
            // Setting SelectedItem stands in for a finger on the row and should push the kid's
            // page.
            home.FindByName<CollectionView>("studentCol").SelectedItem = Kids(home).First(k => k.name == "Tobi Obi");
            StudentView page = WaitFor<StudentView>();
            Assert.Equal("Tobi", page.FindByName<Label>("firstLbl").Text);

            page.FindByName<ImageButton>("backBtn").SendClicked();
            // Back must return to the same Home instance, not a new one.
            Assert.Same(home, WaitFor<HomeView>());
            home.FindByName<CollectionView>("studentCol").SelectedItem = Kids(home).First(k => k.name == "Tobi Obi");
            // Selecting the same kid again must build a new StudentView, so a page is not reused
            // across visits.
            Assert.NotSame(page, WaitFor<StudentView>());
        }
    }
}
