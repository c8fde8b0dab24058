/*
 * Shows one student's report for a chosen term inside a parent view. initAction clears the list,
 * fills the term picker with the school's terms and leaves it unselected. termPickerAction fetches
 * a report once a term is chosen. The report callback then schedules an items-source update on the
 * main thread.
 */
using System;
using PrineNex.Model;
using Microsoft.FSharp.Core;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace PrineNex.View
{
    [Serializable]
    public partial class ReportView : ContentView
    {
        internal Picker termPicker;
        internal Label studentName;
        internal CollectionView reportCol;
        internal Button closeBtn;
        internal ViewModel.StudentsViewModelModule.StudentsViewModel vm;
        internal KidClassModule.KidClass p_kidClass;
        public void init(KidClassModule.KidClass kidClass)
        {
            initAction(kidClass);
        }

        public Button close {
            get {
                return closeBtn;
            }
        }

        internal void termPickerAction()
        {
            // -1 means nothing is selected. initAction leaves the picker in that state, so the
            // reset there does not trigger a fetch.
            if (termPicker.SelectedIndex > -1)
            {
                getReport((string)termPicker.SelectedItem);
            }
        }

        internal void reportCallbackAction(object arg)
        {
            // arg must be a boxed bool. The flag is handed to the updater, which runs on the main
            // thread.
            var keepSearching = (bool)arg;
            MainThread.BeginInvokeOnMainThread(new Action(new global::App.Bindings.Report.ReportBindings.ReportItemsSourceUpdater(this, keepSearching).Invoke));
        }

        internal void initAction(KidClassModule.KidClass kidClass)
        {
            // Cleared first so the previous student's report is not shown before a term is picked.
            reportCol.ItemsSource = null;
            var student = vm.currentStudent;
            var terms = vm.schoolInfo().m_terms;
            termPicker.ItemsSource = terms;
            termPicker.SelectedIndex = -1;
            this.p_kidClass = kidClass;
            studentName.Text = student.m_first + " " + student.m_last;
        }

    }
}
