/*
 * Loads the student page and finds its labels, lists, report panel and spinner. It wires the back
 * and result buttons, the embedded report view's close button, the subject and class selections,
 * and the shared view model's subject, spinner and kid-class callbacks to handler objects. It
 * fills the page last, from the shared view model's current student.
 */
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
            // reportView is a ReportView embedded in this page's XAML. It must be found before its
            // close button is wired below.
            reportView = this.FindByName<ReportView>("reportView");
            spinnerView = this.FindByName<StackLayout>("spinnerView");
            ImageButton backBtn = this.FindByName<ImageButton>("backBtn");
            Button resultBtn = this.FindByName<Button>("resultBtn");
            vm = ViewModel.StudentsViewModelModule.sharedViewModel;
            // PopNavigationPageHandler takes no page reference, unlike the handlers that are given
            // @this.
            EventSubscription.subscribe(new Wiring.AddBackButtonClickHandler(backBtn), new Wiring.RemoveBackButtonClickHandler(backBtn), new Wiring.BackButtonHandlerFactory(), new Wiring.PopNavigationPageHandler());
            EventSubscription.subscribe(new Wiring.SubjectCallbackAddHandler(vm.SubjectCallback), new Wiring.SubjectCallbackRemoveHandler(vm.SubjectCallback), new Wiring.SubjectCallbackHandlerFactory(), new Wiring.SubjectCallbackInvoker { @this = this });
            EventSubscription.subscribe(new Wiring.SpinnerCallbackAddHandler(vm.SpinnerCallback), new Wiring.SpinnerCallbackRemoveHandler(vm.SpinnerCallback), new Wiring.SpinnerCallbackHandlerFactory(), new Wiring.SpinnerCallbackInvoker { @this = this });
            EventSubscription.subscribe(new Wiring.KidClassCallbackAddHandler(vm.KidClassCallback), new Wiring.KidClassCallbackRemoveHandler(vm.KidClassCallback), new Wiring.KidClassCallbackHandlerFactory(), new Wiring.KidClassCallbackInvoker { @this = this });
            EventSubscription.subscribe(new Wiring.AddResultButtonClickHandler(resultBtn), new Wiring.RemoveResultButtonClickHandler(resultBtn), new Wiring.ResultButtonHandlerFactory(), new Wiring.ShowResultViewHandler { @this = this });
            // The close button belongs to the embedded ReportView, so hiding the report panel is
            // handled here rather than inside ReportView.
            EventSubscription.subscribe(new Wiring.AddCloseButtonClickHandler(reportView.close), new Wiring.RemoveCloseButtonClickHandler(reportView.close), new Wiring.CloseButtonHandlerFactory(), new Wiring.HideResultViewHandler { @this = this });
            EventSubscription.addHandler(new Wiring.SubjectSelectionAddHandler(subjectCol), new Wiring.SubjectSelectionRemoveHandler(subjectCol), new Wiring.SubjectSelectionHandlerFactory(), new EventHandler<SelectionChangedEventArgs>(new Wiring.SubjectSelectionInvoker { @this = this }.Invoke));
            EventSubscription.addHandler(new Wiring.ClassSelectionAddHandler(classCol), new Wiring.ClassSelectionRemoveHandler(classCol), new Wiring.ClassSelectionHandlerFactory(), new EventHandler<SelectionChangedEventArgs>(new Wiring.ClassSelectionInvoker { @this = this }.Invoke));
            // Runs after every field is set and every subscription is in place, so anything setUI
            // reads or triggers finds them ready.
            setUI(vm.currentStudent);
        }
    }
}
