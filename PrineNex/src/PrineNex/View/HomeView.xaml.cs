/*
 * Builds the home page from XAML and looks up its named controls. It links them to two view
 * models: a new HomeViewModel of its own for the notification feed, and the students view model
 * that the student pages also share. Each tap, click and selection, and each view-model callback,
 * goes through EventSubscription to a handler object that holds this page. Every control and view
 * model must be assigned before the wiring, because the wiring reads them as event sources.
 */
namespace PrineNex.View
{
    using System;
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;
    using Wiring = global::App.Wiring.EventWiring;

    public partial class HomeView
    {
        public HomeView()
        {
            // LoadFromXaml must come first. FindByName only finds elements that the loaded XAML
            // has created.
            this.LoadFromXaml(typeof(HomeView));
            schImg = this.FindByName<Image>("schImg");
            schLbl = this.FindByName<Label>("schLbl");
            nameLbl = this.FindByName<Label>("nameLbl");
            studentCol = this.FindByName<CollectionView>("studentCol");
            notificationStack = this.FindByName<StackLayout>("notificationStack");
            addView = this.FindByName<ContentView>("addView");
            schoolIdLbl = this.FindByName<Label>("schoolIdLbl");
            studentIdEntry = this.FindByName<Entry>("studentIdEntry");
            submitBtn = this.FindByName<Button>("submitBtn");
            spinnerView = this.FindByName<StackLayout>("spinnerView");
            notificationDetailView = this.FindByName<StackLayout>("notificationDetailView");
            notificationImg = this.FindByName<Image>("notificationImg");
            notificationTitleLbl = this.FindByName<Label>("notificationTitleLbl");
            notificationBodyLbl = this.FindByName<Label>("notificationBodyLbl");
            notificationVenueLbl = this.FindByName<Label>("notificationVenueLbl");
            // addTap, cancelBtn and dismissTap are only needed as event sources, so they stay
            // local instead of becoming fields.
            TapGestureRecognizer addTap = this.FindByName<TapGestureRecognizer>("addTap");
            Button cancelBtn = this.FindByName<Button>("cancelBtn");
            TapGestureRecognizer dismissTap = this.FindByName<TapGestureRecognizer>("dismissTap");
            // Each HomeView gets its own HomeViewModel. studentVM is the single sharedViewModel
            // that StudentView, ReportView and StudentDetailsView also use, so their kid state is
            // shared.
            vm = new ViewModel.HomeViewModelModule.HomeViewModel();
            studentVM = ViewModel.StudentsViewModelModule.sharedViewModel;
            // notificationTap is made in code rather than found in the XAML, and its Tapped event
            // is wired below.
            notificationTap = new TapGestureRecognizer();
            // subscribe adds a one-argument action closure as an observer of the event. addHandler
            // is used further down, where the handler is a full EventHandler delegate that takes a
            // sender and event args.
            EventSubscription.subscribe(new Wiring.AddKidTapAddHandler(addTap), new Wiring.AddKidTapRemoveHandler(addTap), new Wiring.AddKidTapHandlerFactory(), new Wiring.ShowAddKidHandler { @this = this });
            EventSubscription.subscribe(new Wiring.SubmitClickAddHandler(submitBtn), new Wiring.SubmitClickRemoveHandler(submitBtn), new Wiring.SubmitClickHandlerFactory(), new Wiring.SubmitHandler { @this = this });
            EventSubscription.subscribe(new Wiring.AddCancelClickedHandler(cancelBtn), new Wiring.RemoveCancelClickedHandler(cancelBtn), new Wiring.CancelClickHandlerFactory(), new Wiring.CancelHandler { @this = this });
            // Selection changes need the SelectionChangedEventArgs, so this handler is added as a
            // typed EventHandler delegate.
            EventSubscription.addHandler(new Wiring.AddSelectionChangedHandler(studentCol), new Wiring.RemoveSelectionChangedHandler(studentCol), new Wiring.SelectionChangedFactory(), new EventHandler<SelectionChangedEventArgs>(new Wiring.StudentSelectionHandler { @this = this }.Invoke));
            // The next three subscriptions attach to events of the shared students view model.
            // Each HomeView that is built adds another handler to those shared events.
            EventSubscription.subscribe(new Wiring.AddKidCallbackAddHandler(studentVM.AddKidCallback), new Wiring.AddKidCallbackRemoveHandler(studentVM.AddKidCallback), new Wiring.AddKidCallbackHandlerFactory(), new Wiring.AddStudentCallbackHandler { @this = this });
            EventSubscription.subscribe(new Wiring.StudentsCallbackAddHandler(studentVM.ViewCallback), new Wiring.StudentsCallbackRemoveHandler(studentVM.ViewCallback), new Wiring.StudentsCallbackHandlerFactory(), new Wiring.StudentsCallbackHandler { @this = this });
            EventSubscription.subscribe(new Wiring.SpinnerCallbackAddHandler(studentVM.SpinnerCallback), new Wiring.SpinnerCallbackRemoveHandler(studentVM.SpinnerCallback), new Wiring.SpinnerCallbackHandlerFactory(), new Wiring.SpinnerCallbackHandler { @this = this });
            // The notification feed's results come through this page's own view model, not the
            // shared one.
            EventSubscription.subscribe(new Wiring.NotificationCallbackAddHandler(vm.NotificationCallback), new Wiring.NotificationCallbackRemoveHandler(vm.NotificationCallback), new Wiring.NotificationCallbackHandlerFactory(), new Wiring.NotificationCallbackHandler { @this = this });
            EventSubscription.addHandler(new Wiring.AddNotificationTapHandler(notificationTap), new Wiring.RemoveNotificationTapHandler(notificationTap), new Wiring.NotificationTapHandlerFactory(), new EventHandler(new Wiring.NotificationTapHandler { @this = this }.Invoke));
            EventSubscription.subscribe(new Wiring.AddDismissTapHandler(dismissTap), new Wiring.RemoveDismissTapHandler(dismissTap), new Wiring.DismissTapHandlerFactory(), new Wiring.DismissTapHandler { @this = this });
        }
    }
}
