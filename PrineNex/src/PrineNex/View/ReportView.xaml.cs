namespace PrineNex.View
{
    using System;
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;

    public partial class ReportView
    {
        public ReportView()
        {
            this.LoadFromXaml(typeof(ReportView));
            termPicker = this.FindByName<Picker>("termPicker");
            studentName = this.FindByName<Label>("studentName");
            reportCol = this.FindByName<CollectionView>("reportCol");
            closeBtn = this.FindByName<Button>("closeBtn");
            vm = ViewModel.StudentsViewModelModule.sharedViewModel;
            termPicker.SelectedIndexChanged += (sender, e) => termPickerAction();
            vm.ReportCallback.@event.Publish.AddHandler((sender, arg) => reportCallbackAction(arg));
        }

        /// <summary>
        /// Asks for the term's report of each of the kid's subjects in the class; replies to an
        /// earlier pick are not kept.
        /// </summary>
        internal void getReport(string term)
        {
            reportCol.ItemsSource = null;
            // A kid with no class, or whose subjects never loaded, has no report to ask for.
            if (p_kidClass == null || vm.getSubjectCol == null) return;
            foreach (Model.SubjectModule.Subject subject in vm.getSubjectCol)
            {
                subject.m_report = null;
                subject.m_reportTerm = term;
                vm.getReport(subject, term, p_kidClass);
            }
        }
    }
}
