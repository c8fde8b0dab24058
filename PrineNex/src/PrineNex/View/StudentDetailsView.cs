/*
 * Shows one subject's assessments for a kid's class. init stores the subject and class, sets the
 * upper-cased title and requests assignments. Each request shows the spinner first, and the
 * callback queues a refresh on the main thread.
 */
namespace PrineNex.View
{
    using System;

    using Model;
    using static PrineNex.Model.SubjectModule;
    using static PrineNex.Model.KidClassModule;

    using Newtonsoft.Json;
    using Services;
    using Utils;
    using Storage;
    using Xamarin.Forms;
    using Xamarin.Essentials;

    public partial class StudentDetailsView : ContentPage
    { 
        internal Label subjectTitleLbl;
        internal CollectionView classAverageCol;
        internal StackLayout spinnerView;

        internal ViewModel.StudentsViewModelModule.StudentsViewModel vm;

        /// <summary>
        /// Kept so that later requests for another assessment type reuse the same subject and
        /// class.
        /// </summary>
        internal Subject p_subject;
        internal KidClass p_kidClass;

        public void init(Subject subject, KidClass kidClass) {
            initAction(subject, kidClass);
        }

        internal void assessmentCallbackEvent(object arg) {

            // arg must be a boxed bool, or the cast throws.
            var data = (bool)arg;
            MainThread.BeginInvokeOnMainThread(new global::App.Views.StudentDetailsBindings.StudentDetailsRefresher { @this = this }.Invoke);
        }

        /// <summary>
        /// show loader and request assessments of the selected subject
        /// </summary>
        /// <param name="assessType"></param>
        internal void getAssessmentAction(AssessmentType assessType) {

            spinnerView.IsVisible = true;
            vm.getAssessment(p_kidClass, p_subject, assessType);
        }

        internal void initAction(Subject subject, KidClass kidClass) {

            p_subject = subject;
            p_kidClass = kidClass;
            // Throws if the subject name is null, before any assessment is requested.
            subjectTitleLbl.Text = subject.m_subject.ToUpper();
            getAssessmentAction(AssessmentType.Assignments);
        }
    }
}
