/*
 * Shows one home-feed notification by copying a NotificationFeeds record's day, month, title and
 * body into four labels loaded from XAML.
 */
using System;
using PrineNex.Model;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PrineNex.View
{
    /// <summary>One notification of the home feed: its date, title and the start of its text.</summary>
    [Serializable]
    public class NotificationItemView : ContentView
    {
        /// <summary>
        /// These labels are null until the constructor has loaded the XAML, so setUI must not run
        /// before construction finishes.
        /// </summary>
        internal Label dayLbl;
        internal Label monthLbl;
        internal Label titleLbl;
        internal Label bodyLbl;

        public NotificationItemView()
        {
            this.LoadFromXaml(typeof(NotificationItemView));
            dayLbl = this.FindByName<Label>("dayLbl");
            monthLbl = this.FindByName<Label>("monthLbl");
            titleLbl = this.FindByName<Label>("titleLbl");
            bodyLbl = this.FindByName<Label>("bodyLbl");
        }

        /// <summary>
        /// Copies the four fields as they are, with no formatting. The feed must not be null.
        /// </summary>
        internal void setUI(NotificationModule.NotificationFeeds feed)
        {
            dayLbl.Text = feed.day;
            monthLbl.Text = feed.month;
            titleLbl.Text = feed.notification_title;
            bodyLbl.Text = feed.notification_body;
        }
    }
}
