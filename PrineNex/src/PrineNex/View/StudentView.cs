/*
 * Shows a kid's profile, classes and subjects. setUI fills the labels and photo from the kid, then
 * asks the students view model for the kid's classes. Selecting a class requests that class's
 * subjects, and selecting a subject opens a detail page with the class currently selected. Results
 * arrive through callbacks that cast the argument and queue an update on the main thread. The
 * report panel hides the tab bar while it is open and is set up with the selected class.
 */
namespace PrineNex.View
{
    using System;

    using Model;
    using static PrineNex.Model.StudentModule;
    using static PrineNex.Model.SubjectModule;
    using static PrineNex.Model.KidClassModule;
    using Services;
    using Utils;
    using Storage;

    using Xamarin.Forms;
    using System.Net.Http;
    using Xamarin.Essentials;

    using Microsoft.FSharp.Core;

    public partial class StudentView : ContentPage
    {
        internal Label firstLbl;
        internal Label lastLbl;
        internal Label classLbl;
        internal ImageButton kidImg;
        internal Label classInLbl;
        internal Label statusLbl;
        internal Label subClassLbl;
        internal CollectionView subjectCol;
        internal CollectionView classCol;
        internal ContentView reportFrame;
        internal ReportView reportView;
        internal StackLayout spinnerView;

        internal ViewModel.StudentsViewModelModule.StudentsViewModel vm;

        internal int ExtraValue;

        /// <summary>
        /// Set the ui elements of students
        /// </summary>
        /// <param name="kid"></param>
        internal void setUI(Student kid) {

            firstLbl.Text = kid.m_first;
            lastLbl.Text = kid.m_last;
            // getClassAction is called once for each label, and both labels show the same
            // upper-cased class text.
            classLbl.Text = kid.getClassAction().ToUpper();
            classInLbl.Text = kid.getClassAction().ToUpper();
            statusLbl.Text = kid.m_status.ToUpper();
            subClassLbl.Text = kid.m_class_group.ToUpper();
            try {
                // A null or malformed photo address makes the Uri constructor throw, and the
                // bundled profile icon is shown instead.
                kidImg.Source = ImageSource.FromUri(new Uri(kid.m_photo));
            }
            catch (Exception ex) {
                kidImg.Source = ImageSource.FromFile("profileIcon.png");
            }

            // Classes are requested last, after the profile labels and photo are set.
            vm.getKidClass();
        }

        internal void subjectCallbackAction(object arg) {

            var data = (ResultType)arg;
            MainThread.BeginInvokeOnMainThread(new ViewWiring.ViewEventWiring.SubjectListUpdater { @this = this, data = data }.Invoke);
        }

                /// <summary>
        /// when subject is clicked, push student details page stack
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void subjectColAction(
            object sender, SelectionChangedEventArgs e) {
            if (e.CurrentSelection.Count != 0) {

                var subject = (Subject)e.CurrentSelection[0];
                // With no class selected this is null, and the detail page receives a null class.
                var kidClass = (KidClass)classCol.SelectedItem;
                var detailPage = new StudentDetailsView();
                detailPage.init(subject, kidClass);
                Shell.Current.Navigation.PushAsync(detailPage);
                // Clearing the selection lets the same subject be tapped again, and the resulting
                // empty selection is skipped by the check above.
                subjectCol.SelectedItem = null;
            }
        }

        internal void toggleResultView(bool v) {

            // The tab bar is visible exactly when the report panel is hidden.
            var show = !v;
            Shell.SetTabBarIsVisible(this, show);
            reportFrame.IsVisible = v;

            if (v) {
                try {
                    // The report is set up only when the panel opens. Any exception it throws is
                    // dropped, and the panel stays visible.
                    reportView.initAction((KidClass)classCol.SelectedItem );
                } catch (Exception e) { }
            }
        }

        internal void classColAction(
            object s, SelectionChangedEventArgs e) {
            if (e.CurrentSelection.Count != 0) {

                var classView = (KidClass)e.CurrentSelection[0];
                // Subjects are fetched by the id of the class just selected.
                vm.getSubjects(classView.m_id);
            }
        }

        internal void kidClassCallbackAction( object arg) {

            // arg is the view model's boxed bool: the classes loaded or not.
            MainThread.BeginInvokeOnMainThread(new ViewWiring.ViewEventWiring.ClassListUpdater { @this = this, arg = arg }.Invoke);

        }

        internal void spinnerCallbackAction(Object arg) {
            // arg must be a boxed bool, and its value is handed unchanged to the handler queued on
            // the main thread.
            var data = (bool)arg;

            MainThread.BeginInvokeOnMainThread(new ViewWiring.ViewEventWiring.SpinnerVisibilityUpdater { @this = this, spin = data }.Invoke);
        }
    }
}
