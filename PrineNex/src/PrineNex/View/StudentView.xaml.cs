namespace PrineNex.View
{
    using System;
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;
    using Wiring = PrineNex.ViewWiring.ViewEventWiring;

    public partial class StudentView
    {
        /// <summary>Shows the current kid of the shared view model.</summary>
        public StudentView()
        {
            this.LoadFromXaml(typeof(StudentView));
            firstLbl = this.FindByName<Label>("firstLbl");
            lastLbl = this.FindByName<Label>("lastLbl");
            classLbl = this.FindByName<Label>("classLbl");
            kidImg = this.FindByName<ImageButton>("kidImg");
            classInLbl = this.FindByName<Label>("classInLbl");
            statusLbl = this.FindByName<Label>("statusLbl");
            subClassLbl = this.FindByName<Label>("subClassLbl");
            subjectCol = this.FindByName<CollectionView>("subjectCol");
            classCol = this.FindByName<CollectionView>("classCol");
            reportFrame = this.FindByName<ContentView>("reportFrame");
            reportView = this.FindByName<ReportView>("reportView");
            spinnerView = this.FindByName<StackLayout>("spinnerView");
            ImageButton backBtn = this.FindByName<ImageButton>("backBtn");
            Button resultBtn = this.FindByName<Button>("resultBtn");
            vm = ViewModel.StudentsViewModelModule.sharedViewModel;
            EventSubscription.subscribe(new Wiring.AddBackButtonClickHandler(backBtn), new Wiring.RemoveBackButtonClickHandler(backBtn), new Wiring.EventHandlerFactory(), new Wiring.PopNavigationPageHandler());
            EventSubscription.subscribe(new Wiring.CallbackEventSubscriber(vm.SubjectCallback), new Wiring.CallbackEventUnsubscriber(vm.SubjectCallback), new Wiring.ObjectPairHandlerFactory(), new Wiring.SubjectCallbackInvoker { @this = this });
            EventSubscription.subscribe(new Wiring.CallbackEventAttacher(vm.SpinnerCallback), new Wiring.CallbackEventRemover(vm.SpinnerCallback), new Wiring.ObjectPairHandlerBuilder(), new Wiring.SpinnerCallbackInvoker { @this = this });
            EventSubscription.subscribe(new Wiring.CallbackEventBinder(vm.KidClassCallback), new Wiring.CallbackEventDetacher(vm.KidClassCallback), new Wiring.ObjectPairHandlerCreator(), new Wiring.KidClassCallbackInvoker { @this = this });
            EventSubscription.subscribe(new Wiring.AddResultButtonClickHandler(resultBtn), new Wiring.RemoveResultButtonClickHandler(resultBtn), new Wiring.EventArgsHandlerFactory(), new Wiring.ShowResultViewHandler { @this = this });
            EventSubscription.subscribe(new Wiring.ButtonClickSubscriber(reportView.close), new Wiring.ButtonClickUnsubscriber(reportView.close), new Wiring.EventArgsHandlerBuilder(), new Wiring.HideResultViewHandler { @this = this });
            EventSubscription.addHandler(new Wiring.SelectionChangedSubscriber(subjectCol), new Wiring.SelectionChangedUnsubscriber(subjectCol), new Wiring.SelectionChangedHandlerFactory(), new EventHandler<SelectionChangedEventArgs>(new Wiring.SubjectSelectionInvoker { @this = this }.Invoke));
            EventSubscription.addHandler(new Wiring.SelectionChangedAttacher(classCol), new Wiring.SelectionChangedDetacher(classCol), new Wiring.SelectionChangedHandlerBuilder(), new EventHandler<SelectionChangedEventArgs>(new Wiring.ClassSelectionInvoker { @this = this }.Invoke));
            setUI(vm.currentStudent);
        }
    }
}
