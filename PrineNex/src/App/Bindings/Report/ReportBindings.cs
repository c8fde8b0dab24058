/*
 * Builds the list that the report view shows from its view model's subjects, and refreshes it only
 * while keepSearching is set.
 */
namespace App.Bindings.Report
{
    internal static class ReportBindings
    {
        /// <summary>
        /// Shows the subjects whose report for the term arrived; a failed reply changes nothing.
        /// </summary>
        [global::System.Serializable]
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Closure)]
        internal sealed class ReportItemsSourceUpdater
        {
            public global::PrineNex.View.ReportView @this;
            public bool keepSearching;

            internal ReportItemsSourceUpdater(global::PrineNex.View.ReportView @this, bool keepSearching)
            {
                this.@this = @this;
                this.keepSearching = keepSearching;
            }

            internal void Invoke()
            {
                if (keepSearching)
                {
                    // ToList takes a snapshot of the subjects whose m_report is not null. Later
                    // changes to getSubjectCol stay off screen until the next Invoke assigns a
                    // fresh list.
                    @this.reportCol.ItemsSource = global::System.Linq.Enumerable.ToList(global::System.Linq.Enumerable.Where(@this.vm.getSubjectCol, s => s.m_report != null));
                }
            }
        }
    }
}
