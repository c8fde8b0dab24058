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
            vm.RepotCallback.@event.Publish.AddHandler((sender, arg) => reportCallbackAction(arg));
        }

        /// <summary>Asks for the term's report of each of the kid's subjects in the class.</summary>
        internal void getReport(string term)
        {
            reportCol.ItemsSource = null;
            foreach (Model.SubjectModule.Subject subject in vm.getSubjectCol)
            {
                subject.m_report = null;
                vm.getReport(subject, term, p_kidClass);
            }
        }
    }
}
