/*
 * Displays the logged-in parent's profile and lets the parent change the photo or sign out. The
 * constructor binds the named XAML controls and subscribes to the shared profile view model's
 * callback event, then calls getProfile. When that event carries true, the view reads the model's
 * profile data and copies it to the labels and image on the main thread.
 */
using System;
using PrineNex.Model;
using PrineNex.Services;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Control;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using static Microsoft.FSharp.Control.FSharpAsync;
using static Microsoft.FSharp.Core.ExtraTopLevelOperators;

namespace PrineNex.View
{
    [Serializable]
    public class ProfileView : ContentPage
    {
        internal Label nameLbl;
        internal ImageButton profileImg;
        internal Label kidsCountLbl;
        internal Label contactLbl;
        internal Label emailLbl;
        internal Label addressLbl;
        internal ViewModel.ProfileViewModelModule.ProfileViewModel vm;

        /// <summary>Asks for the parent's profile as soon as it is made.</summary>
        public ProfileView()
        {
            this.LoadFromXaml(typeof(ProfileView));
            nameLbl = this.FindByName<Label>("nameLbl");
            profileImg = this.FindByName<ImageButton>("profileImg");
            kidsCountLbl = this.FindByName<Label>("kidsCountLbl");
            contactLbl = this.FindByName<Label>("contactLbl");
            emailLbl = this.FindByName<Label>("emailLbl");
            addressLbl = this.FindByName<Label>("addressLbl");
            Button signOutBtn = this.FindByName<Button>("signOutBtn");
            vm = ViewModel.ProfileViewModelModule.sharedInstance;
            // Subscribed before getProfile is called, so a reply raised during or after that call
            // reaches profileCallbackEvent.
            vm.ViewCallback.@event.Publish.AddHandler((sender, arg) => profileCallbackEvent(arg));
            profileImg.Clicked += (sender, e) => openPicker();
            signOutBtn.Clicked += (sender, e) => signOut();
            vm.getProfile();
        }

        internal void setUI(UserDetailsModule.UserDetails u)
        {
            nameLbl.Text = u.m_firstname + " " + u.m_lastname;
            kidsCountLbl.Text = u.m_no_kids.ToString();
            // An empty phone, email or address leaves the label's current text in place instead of
            // blanking it.
            if (!string.Equals(u.m_phoneNo, ""))
            {
                contactLbl.Text = u.m_phoneNo;
            }
            if (!string.Equals(u.m_email, ""))
            {
                emailLbl.Text = u.m_email;
            }
            if (!string.Equals(u.m_address, ""))
            {
                addressLbl.Text = u.m_address;
            }
            // A null or malformed photo URL makes the Uri constructor throw. The catch keeps the
            // current image, and the labels already set stay as they are.
            try
            {
                profileImg.Source = ImageSource.FromUri(new Uri(u.m_photoUrl));
            }
            catch (Exception)
            {
            }
        }

        internal void openPicker()
        {
            vm.openPicker();
        }

        internal void navigateTo(string page)
        {
            // GoToAsync starts navigation when it is called. The async wrapped in res is never
            // run, so this method returns without waiting for navigation to finish.
            var res = FSharpAsync.AwaitTask(Shell.Current.GoToAsync(new ShellNavigationState(page)));
        }

        internal void signOut()
        {
            // Signs out before navigating to the login route.
            vm.service.authService.signOutAction();
            navigateTo("loginPage");
        }

        internal void profileCallbackEvent(object arg)
        {
            // arg must be a boxed bool or the cast throws; false is ignored. The profile is read
            // on the callback's thread, and only the UI update is marshalled to the main thread.
            if ((bool)arg)
            {
                var u = vm.m_profileData;
                MainThread.BeginInvokeOnMainThread(new Action(() => setUI(u)));
            }
        }

    }
}
