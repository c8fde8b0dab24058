/*
 * Starts the app through the Phone helpers and drives the Xamarin.Forms pages by element name, as
 * a user would. It then checks both the screen and what the stub Backend recorded. StartFresh
 * begins with no saved session, while Start restarts and keeps the stored tokens. Waits go through
 * Until, because page text and back-end writes arrive asynchronously.
 */
using System.Linq;
using FirebaseStub;
using PrineNex.View;
using Xamarin.Forms;
using Xunit;
using static PrineNex.Tests.Phone;

namespace PrineNex.Tests
{
    /// <summary>The app's start and its sign-in pages, from MainActivity against the back end.</summary>
    [Collection("backend")]
    public class SignInTests
    {
        /// <summary>
        /// School, email and password of the parent the back end is seeded with.
        /// LogsInTheSeededParent and the restart tests depend on this account existing.
        /// </summary>
        public const string School = "LANRA01";
        public const string ParentEmail = "ada.obi@example.com";
        public const string ParentPassword = "parent123";
        readonly Backend backend;

        public SignInTests(BackendFixture fixture)
        {
            backend = fixture.Backend;
        }

        /// <summary>
        /// Returns null while the label is hidden, so an Until comparing against this never matches
        /// stale text left in a hidden label.
        /// </summary>
        static string Error(Page form) => form.FindByName<Label>("errorLbl").IsVisible ? form.FindByName<Label>("errorLbl").Text : null;

        [Fact]
        public void StartsAtTheLoginPageWithoutASavedSession()
        {
            StartFresh();
            Assert.IsType<LoginView>(WaitFor<LoginView>());
        }

        [Fact]
        public void SignsUpANewParent()
        {
            StartFresh();
            // On the start page the sign-up button opens the same LoginActionView form used for
            // logging in, here in sign-up mode.
            Click(WaitFor<LoginView>(), "signUpBut");
            LoginActionView form = WaitFor<LoginActionView>();
            Type(form, "schoolIdEntry", School);
            Type(form, "firstnameEntry", "Bola");
            Type(form, "lastnameEntry", "Ade");
            Type(form, "usernameEntry", "bola.ade@example.com");
            Type(form, "passwordEntry", "secret123");
            Type(form, "repasswordEntry", "secret123");
            Click(form, "loginBut");

            HomeView home = WaitFor<HomeView>();
            Until(() => home.FindByName<Label>("nameLbl").Text == "Hi, Bola", "the greeting");
            // The wait ends only when ItemsSource is a collection with zero items; a null source
            // keeps it waiting.
            Until(() => home.FindByName<CollectionView>("studentCol").ItemsSource is System.Collections.ICollection kids && kids.Count == 0, "the empty kids list");
            Assert.True(backend.HasAccount("bola.ade@example.com"));
            // Field values are read in Firestore's REST shape, a map keyed by value type. The
            // document id is the last path segment, and Single fails unless exactly one parent is
            // named Bola.
            string parentId = backend.Documents("school_collections/" + School + "/parents").Single(p => (string)backend.Read(p)["firstname"]["stringValue"] == "Bola").Split('/').Last();
            Assert.Equal("Ade", (string)backend.Read("school_collections/" + School + "/parents/" + parentId)["lastname"]["stringValue"]);
            // The authorized user is keyed by the same id as the parent document and may be
            // written after the home page appears, hence the wait.
            Until(() => backend.Read("school_collections/" + School + "/authorized_users/" + parentId) != null, "the authorized user");
            Assert.Equal("parent", (string)backend.Read("school_collections/" + School + "/authorized_users/" + parentId)["cat"]["stringValue"]);
        }

        [Fact]
        public void SignUpWithoutPasswordOrWithTwoDifferentPasswordsShowsTheErrorAndSendsNothing()
        {
            StartFresh();
            Click(WaitFor<LoginView>(), "signUpBut");
            LoginActionView form = WaitFor<LoginActionView>();
            Type(form, "schoolIdEntry", School);
            Type(form, "usernameEntry", "no.password@example.com");
            Click(form, "loginBut");
            // This first round checks right after the click, with no Settle. The error must
            // therefore be showing by the time Click returns.
            Assert.True(form.FindByName<Label>("errorLbl").IsVisible);
            Assert.False(form.FindByName<StackLayout>("spinnerView").IsVisible);
            Assert.Same(form, Front);
            Assert.False(backend.HasAccount("no.password@example.com"));

            Type(form, "passwordEntry", "secret123");
            // The repeated password differs by one character, so only the mismatch rule can stop
            // this attempt.
            Type(form, "repasswordEntry", "secret124");
            Click(form, "loginBut");
            Settle();
            Assert.True(form.FindByName<Label>("errorLbl").IsVisible);
            Assert.False(form.FindByName<StackLayout>("spinnerView").IsVisible);
            Assert.Same(form, Front);
            Assert.False(backend.HasAccount("no.password@example.com"));
        }

        [Fact]
        public void LogsInTheSeededParent()
        {
            StartFresh();
            LogIn(School, ParentEmail, ParentPassword);
            HomeView home = WaitFor<HomeView>();
            // A successful login replaces the main page with AppShell, which hosts the home view.
            Assert.IsType<AppShell>(Application.Current.MainPage);
            Until(() => home.FindByName<Label>("nameLbl").Text == "Hi, Ada", "the greeting");
        }

        [Fact]
        public void LogInErrorsStayOnTheForm()
        {
            StartFresh();
            LogIn(School, ParentEmail, "wrong-password");
            LoginActionView form = WaitFor<LoginActionView>();
            // The back end's error code is expected on the form unchanged.
            Until(() => Error(form) == "INVALID_PASSWORD", "the wrong-password error");
            Assert.Same(form, Front);

            // The email from the failed attempt stays in place. With the school changed and the
            // password corrected, the unknown school is the only fault left.
            Type(form, "schoolIdEntry", "NOSUCH");
            Type(form, "passwordEntry", ParentPassword);
            Click(form, "loginBut");
            Until(() => Error(form) == "We could not find any school with school ID NOSUCH", "the unknown-school error");
            Assert.Same(form, Front);
        }

        [Fact]
        public void ForgotPasswordReportsSentOrUnknown()
        {
            StartFresh();
            Click(WaitFor<LoginView>(), "loginBut");
            LoginActionView form = WaitFor<LoginActionView>();
            // Tapping the forgotten-password link switches the same form into reset mode, which
            // the button text shows.
            Tap(form, "forgotPasswordTap");
            Assert.Equal("RESET", form.FindByName<Button>("loginBut").Text);
            Type(form, "usernameEntry", ParentEmail);
            Click(form, "loginBut");
            Until(() => Error(form) == "Password reset link has been sent to your email!", "the reset confirmation");
            // The stub records each address a reset mail was sent to.
            Assert.Equal(ParentEmail, backend.ResetMails.Last());

            Type(form, "usernameEntry", "nobody@example.com");
            Click(form, "loginBut");
            Until(() => Error(form) == "We could not find your any account associated with the email you provided!", "the reset error");
        }

        [Fact]
        public void RestartKeepsTheSessionAndRefreshesAnExpiredToken()
        {
            StartFresh();
            LogIn(School, ParentEmail, ParentPassword);
            WaitFor<HomeView>();

            // The token is kept before the back end expires it, so the last assert can prove a new
            // one was stored.
            string expired = Xamarin.Essentials.Preferences.Get("auth.idToken", null);
            backend.ExpireTokens();
            Start();
            HomeView home = WaitFor<HomeView>();
            Assert.IsType<AppShell>(Application.Current.MainPage);
            // The school name only loads once the expired token has been refreshed, so seeing it
            // confirms the refresh path worked.
            Until(() => home.FindByName<Label>("schLbl").Text == "Lanra Model College", "the school name after the refresh");
            Assert.NotEqual(expired, Xamarin.Essentials.Preferences.Get("auth.idToken", null));
        }

        [Fact]
        public void ASavedSessionTheBackEndDoesNotKnowOpensTheLoginPage()
        {
            StartFresh();
            LogIn(School, ParentEmail, ParentPassword);
            WaitFor<HomeView>();

            // Both stored tokens are replaced with values the back end has never issued. The
            // restart must then fall back to the login page, where LogIn can run again.
            Xamarin.Essentials.Preferences.Set("auth.idToken", "unknown-id-token");
            Xamarin.Essentials.Preferences.Set("auth.refreshToken", "unknown-refresh-token");
            Start();
            LogIn(School, ParentEmail, ParentPassword);
            HomeView home = WaitFor<HomeView>();
            Until(() => home.FindByName<Label>("schLbl").Text == "Lanra Model College", "the school name");
            Assert.NotEqual("unknown-id-token", Xamarin.Essentials.Preferences.Get("auth.idToken", null));
        }
    }
}
