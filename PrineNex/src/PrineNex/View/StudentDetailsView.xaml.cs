namespace PrineNex.View
{
    using System;
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;
    using Bindings = global::App.Views.StudentDetailsBindings;

    public partial class StudentDetailsView
    {
        public StudentDetailsView()
        {
            this.LoadFromXaml(typeof(StudentDetailsView));
            subjectTitleLbl = this.FindByName<Label>("subjectTitleLbl");
            classAverageCol = this.FindByName<CollectionView>("classAverageCol");
            spinnerView = this.FindByName<StackLayout>("spinnerView");
            TapGestureRecognizer backTap = this.FindByName<TapGestureRecognizer>("backTap");
            SegmentedControl segmentControl = this.FindByName<SegmentedControl>("segmentControl");
            vm = ViewModel.StudentsViewModelModule.sharedViewModel;
            EventSubscription.subscribe(new Bindings.AddBackTapHandler(backTap), new Bindings.RemoveBackTapHandler(backTap), new Bindings.EventHandlerFactory(), new Bindings.PopPageAction());
            EventSubscription.subscribe(new Bindings.AddCallbackFsHandler(vm.AssessmentCallback), new Bindings.RemoveCallbackFsHandler(vm.AssessmentCallback), new Bindings.FsHandlerFactory(), new Bindings.AssessmentCallbackForwarder { @this = this });
            EventSubscription.subscribe(new Bindings.AddTapGestureHandler(segmentControl.firstTap), new Bindings.RemoveTapGestureHandler(segmentControl.firstTap), new Bindings.EventArgsHandlerFactory(), new Bindings.AssignmentsTapAction { @this = this });
            EventSubscription.subscribe(new Bindings.AddTapGestureSubscription(segmentControl.secondTap), new Bindings.RemoveTapGestureSubscription(segmentControl.secondTap), new Bindings.EventArgsForwarderFactory(), new Bindings.TestsTapAction { @this = this });
            EventSubscription.subscribe(new Bindings.AddTapGestureListener(segmentControl.thirdTap), new Bindings.RemoveTapGestureListener(segmentControl.thirdTap), new Bindings.EventArgsHandlerFactoryB(), new Bindings.ExaminationsTapAction { @this = this });
            classAverageCol.ItemTemplate = new DataTemplate(new Func<object>(Bindings.AverageViewBuilder.Invoke));
        }
    }
}
