/*
 * Drives the home page. On each appearance it clears the kid selection, shows the greeting and
 * school details, and asks the home and students view models for notifications and students.
 * Results come back through callback methods that cast a boxed argument and queue a handler on the
 * main thread, so the UI changes happen there. Adding a kid works through the add panel: opening
 * it focuses the id entry, submitting disables the button and shows the spinner before the
 * request, and cancelling hides the panel and clears the school id. Tapping a notification fills a
 * detail panel from the feed by index.
 */
namespace PrineNex.View
{
    using System;
    using System.Linq;

    using PrineNex.Model;
    using static PrineNex.Model.StudentModule;
    using PrineNex.Services;
    using Utils;
    using Storage;
    using Xamarin.Forms;
    using Xamarin.Essentials;

    public partial class HomeView : ContentPage
    {
        internal Image schImg;
        internal Label schLbl;
        internal Label nameLbl;
        internal CollectionView studentCol;
        internal StackLayout notificationStack;
        internal ContentView addView;
        internal Label schoolIdLbl;
        internal Entry studentIdEntry;
        internal Button submitBtn;
        internal StackLayout spinnerView;
        internal StackLayout notificationDetailView;
        internal Image notificationImg;
        internal Label notificationTitleLbl;
        internal Label notificationBodyLbl;
        internal Label notificationVenueLbl;

        /// <summary>
        /// Home view model: setWelcome reads the school's logo and name through its service chain,
        /// and getData asks it for the notifications feed.
        /// </summary>
        internal ViewModel.HomeViewModelModule.HomeViewModel vm;
        internal ViewModel.StudentsViewModelModule.StudentsViewModel studentVM;

        internal TapGestureRecognizer notificationTap;

        protected override void OnAppearing () {
            
            // Set Default view stuffs
            base.OnAppearing();
            // Resetting the selection lets the same kid be tapped again after coming back.
            studentCol.SelectedItem = null;
            this.setWelcome();
            // Data is fetched again on every appearance, not only the first, so coming back to the
            // page reloads both notifications and students.
            getData();
        }

       

        /// <summary>
        /// set welcome messages and school info
        /// </summary>
        internal void setWelcome() {

            // Set welcome string
            var user = new LocalStorage().getCurrentUserAction();
            // Only the first name is shown, and the current user is read from local storage each
            // time the page appears.
            nameLbl.Text = "Hi, " + user.firstName;

            // Set school logo and name
            try {
                // A logo address that Uri rejects throws here, and the catch leaves the image as
                // it was, while the school name below is still set.
                schImg.Source = ImageSource.FromUri(new Uri(vm.service.studentService.appService.schoolInfo.m_logo));

            } catch (Exception ex) { }

            schLbl.Text = vm.service.studentService.appService.schoolInfo.m_name;

        }

        /// <summary>
        /// get all data from multiple API
        /// </summary>
        internal void getData() {
            vm.getNotificationsFeed();
            studentVM.getStuds();
        }



        /// <summary>
        /// toggle student add view
        /// </summary>
        /// <param name="v">true: open, false: close</param>
        internal void toggleAddKidAction(bool v) {

            addView.IsVisible = v;
            // Focus is requested for both true and false, so cancelBtnAction calls Unfocus after
            // this method to leave the entry unfocused.
            studentIdEntry.Focus();
        }

        /// <summary>
        /// add kid on submitted 
        /// </summary>
        internal void submitBtnAction() {

            // Disable button and display loader on click; the reply enables it again.
            submitBtn.IsEnabled = false;
            spinnerView.IsVisible = true;

            // Add kid to view
            studentVM.addKid(new Student { m_id = studentIdEntry.Text });

        }

        internal void cancelBtnAction() {
            toggleAddKidAction(false);
            schoolIdLbl.Text = String.Empty;
            studentIdEntry.Unfocus();
        }

        internal void addStudentCallbackAction(Object arg) {

            // arg must be a boxed bool, or the cast throws InvalidCastException before anything is
            // queued.
            var data = (bool)arg;
            MainThread.BeginInvokeOnMainThread(new global::App.Wiring.EventWiring.UpdateSubmitStateHandler { @this = this, data = data }.Invoke);
        }

        internal void studentsCallbackAction(object arg) {

            var data = (Object[])arg;
            // arg is an object array whose first element is the ResultType, and only that element
            // is passed on.
            MainThread.BeginInvokeOnMainThread(new global::App.Wiring.EventWiring.BindStudentListHandler { @this = this, resultType = (ResultType)data[0] }.Invoke);
        }

        /// <summary>
        /// Update user interface for notifications feed
        /// </summary>
        /// <param name="arg"></param>
        internal void notificationCallbackEvent(Object arg) {

            var data = (Object[])arg;
            // The rebuild is queued only when the first element is true, so a false result leaves
            // the current notifications on screen.
            if ((bool)data[0]) {
                MainThread.BeginInvokeOnMainThread(new global::App.Wiring.EventWiring.RebuildNotificationsHandler { @this = this }.Invoke);
            }
        }

        internal void notificationTapEvent(object sender) {

            var view = (NotificationItemView)sender;
            // StyleId carries the item's position in the feed as text. For example, "2" selects
            // the third notification, and a non-numeric value makes Parse throw.
            var index = Int32.Parse(view.StyleId);

            var notification = vm.getNotifications[index];
            notificationImg.Source = ImageSource.FromUri(new Uri(notification.m_notification_img));
            notificationTitleLbl.Text = notification.m_notification_title;
            notificationBodyLbl.Text = notification.m_notification_body;
            notificationVenueLbl.Text = notification.m_year;
            notificationDetailView.IsVisible = true;
        }

        internal void dismissTapEvent() {

            notificationDetailView.IsVisible = false;
        }

        /// <summary>
        /// Closes loading spinner
        /// </summary>
        /// <param name="arg"></param>
        internal void spinnerCallbackAction(Object arg) {
            var data = (Boolean)arg;

            MainThread.BeginInvokeOnMainThread(new global::App.Wiring.EventWiring.SetSpinnerVisibleHandler { @this = this, spin = data }.Invoke);
        }
    }
}
