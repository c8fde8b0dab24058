/*
 * Loads the subject detail page and finds its title label, class-average list and spinner. It uses
 * the students view model shared with the other student pages. The back tap, the view model's
 * assessment callback and the three taps of a SegmentedControl are routed through
 * EventSubscription to handler objects. Rows of the class-average list are built by
 * AverageViewBuilder.
 */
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
            // segmentControl stays local. Only its three tap recognizers are needed, as event
            // sources below.
            SegmentedControl segmentControl = this.FindByName<SegmentedControl>("segmentControl");
            vm = ViewModel.StudentsViewModelModule.sharedViewModel;
            // PopPageAction is made without a page reference, unlike the other handlers here.
            EventSubscription.subscribe(new Bindings.AddBackTapHandler(backTap), new Bindings.RemoveBackTapHandler(backTap), new Bindings.BackTapHandlerFactory(), new Bindings.PopPageAction());
            EventSubscription.subscribe(new Bindings.AssessmentCallbackAddHandler(vm.AssessmentCallback), new Bindings.AssessmentCallbackRemoveHandler(vm.AssessmentCallback), new Bindings.AssessmentCallbackHandlerFactory(), new Bindings.AssessmentCallbackForwarder { @this = this });
            // The control's firstTap, secondTap and thirdTap go to the assignments, tests and
            // examinations actions, in that order.
            EventSubscription.subscribe(new Bindings.AddAssignmentsTapHandler(segmentControl.firstTap), new Bindings.RemoveAssignmentsTapHandler(segmentControl.firstTap), new Bindings.AssignmentsTapHandlerFactory(), new Bindings.AssignmentsTapAction { @this = this });
            EventSubscription.subscribe(new Bindings.AddTestsTapHandler(segmentControl.secondTap), new Bindings.RemoveTestsTapHandler(segmentControl.secondTap), new Bindings.TestsTapHandlerFactory(), new Bindings.TestsTapAction { @this = this });
            EventSubscription.subscribe(new Bindings.AddExaminationsTapHandler(segmentControl.thirdTap), new Bindings.RemoveExaminationsTapHandler(segmentControl.thirdTap), new Bindings.ExaminationsTapHandlerFactory(), new Bindings.ExaminationsTapAction { @this = this });
            // DataTemplate calls the builder each time the list needs a new row view.
            classAverageCol.ItemTemplate = new DataTemplate(new Func<object>(Bindings.AverageViewBuilder.Invoke));
        }
    }
}
