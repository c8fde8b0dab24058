/*
 * Checks the Profile tab of the seeded parent: the details shown, changing the photo and signing
 * out. OpenProfile signs in through Home, routes the shell to the profile tab and waits until the
 * name label is filled. The photo test saves the parent document first and, in finally, writes it
 * back, clears the picked-file variable and deletes the temp file, so later tests start from the
 * seeded profile.
 */
using System;
using System.IO;
using FirebaseStub;
using Newtonsoft.Json.Linq;
using PrineNex.View;
using Xamarin.Forms;
using Xunit;
using static PrineNex.Tests.Phone;

namespace PrineNex.Tests
{
    /// <summary>The Profile tab of the seeded parent.</summary>
    [Collection("backend")]
    public class ProfileTests
    {
        const string Parent = "school_collections/LANRA01/parents/PAR0001";
        readonly Backend backend;

        public ProfileTests(BackendFixture fixture)
        {
            backend = fixture.Backend;
        }

        static ProfileView OpenProfile()
        {
            HomeTests.OpenHome();
            Shell.Current.GoToAsync("//profile");
            ProfileView page = WaitFor<ProfileView>();
            // The name label is polled because the profile loads after navigation ends; the other
            // labels are read once it is filled.
            Until(() => page.FindByName<Label>("nameLbl").Text == "Ada Obi", "the profile");
            return page;
        }

        [Fact]
        public void ShowsTheParentsDetails()
        {
            ProfileView page = OpenProfile();
            Assert.Equal("2", page.FindByName<Label>("kidsCountLbl").Text);
            Assert.Equal("+234 803 555 0101", page.FindByName<Label>("contactLbl").Text);
            Assert.Equal("ada.obi@example.com", page.FindByName<Label>("emailLbl").Text);
            Assert.Equal("4 Marina Road, Lagos", page.FindByName<Label>("addressLbl").Text);
        }

        [Fact]
        public void ChangesThePhotoToThePickedImage()
        {
            JObject saved = backend.Read(Parent);
            // Named with the process ID so concurrent test processes never write the same temp
            // file.
            string picked = Path.Combine(Path.GetTempPath(), "prinenex-photo-" + Environment.ProcessId + ".png");
            byte[] photo = { 137, 80, 78, 71, 1, 2, 3 };
            File.WriteAllBytes(picked, photo);
            try
            {
                ProfileView page = OpenProfile();
                ImageButton image = page.FindByName<ImageButton>("profileImg");

                Environment.SetEnvironmentVariable("ESSENTIALS_PICKED_FILE", null);
                image.SendClicked();
                Settle();
                // With no file picked, the click changes nothing and the stored photo address
                // stays empty.
                Assert.Equal("", (string)backend.Read(Parent)["photoUrl"]["stringValue"]);

                // The token has run out: the upload is refused, then sent again in full.
                backend.ExpireTokens();
                // The picked-file variable is set only after expiring the tokens, so the upload is
                // the request that meets the refusal.
                Environment.SetEnvironmentVariable("ESSENTIALS_PICKED_FILE", picked);
                image.SendClicked();
                // Only the final stored address is visible here, after the refused attempt and the
                // resend.
                Until(() => (string)backend.Read(Parent)["photoUrl"]["stringValue"] != "", "the new photo address");
                string url = (string)backend.Read(Parent)["photoUrl"]["stringValue"];
                Assert.StartsWith(backend.Address + "/v0/b/prinenex-local.appspot.com/o/schools%2FLANRA01%2Fprofile%2FPAR0001%2Fprofile_pic?alt=media&token=", url);
                // Compared byte for byte with the file written above.
                Assert.Equal(photo, backend.File("prinenex-local.appspot.com", "schools/LANRA01/profile/PAR0001/profile_pic"));
                Until(() => (image.Source as UriImageSource)?.Uri.OriginalString == url, "the profile image");
                // The stored address must also serve those bytes when fetched, showing that the
                // token in it is accepted.
                Assert.Equal(photo, new System.Net.Http.HttpClient().GetByteArrayAsync(url).Result);
            }
            finally
            {
                Environment.SetEnvironmentVariable("ESSENTIALS_PICKED_FILE", null);
                backend.Write(Parent, saved);
                File.Delete(picked);
            }
        }

        [Fact]
        public void SignOutGoesToLoginAndStaysSignedOut()
        {
            ProfileView page = OpenProfile();
            Click(page, "signOutBtn");
            WaitFor<LoginView>();
            // A new start with the stored preferences left untouched must still open the login
            // page, showing that sign-out cleared the saved session.
            Start();
            WaitFor<LoginView>();
            Assert.IsType<LoginView>(Application.Current.MainPage);
        }

        [Fact]
        public void TheLoginPageAfterSignOutCoversTheTabsAndLogsInAgain()
        {
            Click(OpenProfile(), "signOutBtn");
            // The login page must hide the tab bar, so the tabs cannot be reached while signed
            // out.
            Assert.False(Shell.GetTabBarIsVisible(WaitFor<LoginView>()));
            LogIn(SignInTests.School, SignInTests.ParentEmail, SignInTests.ParentPassword);
            // One poll checks both the page type and the kid count, so logging in again must reach
            // Home with both kids loaded.
            Until(() => Front is HomeView home && HomeTests.Kids(home).Length == 2, "the kids after logging in again");
        }
    }
}
