/*
 * Turns fetched event documents into display cards for a bound list. Documents holds the document
 * array, and getDocCol keeps the documents flagged as existing. It asks each EventDocument to
 * build an EventFeeds card from its Fields and collects the cards, in input order, in an
 * ObservableCollection. A card's date parts (day, month text, year and weekday) are recomputed
 * each time its event_date is set, so they always follow the stored date.
 */
using System;
using System.Collections.ObjectModel;
using System.Globalization;
using Xamarin.Forms;
using FirestoreLib;
using PrineNex.Utils;

namespace PrineNex.Model
{
    public static class EventModule
    {
        /// <summary>
        /// Display card for one event; apart from the date parts, its values are plain pass-through
        /// properties over the m_ backing fields.
        /// </summary>
        public class EventFeeds
        {
            internal DateTime m_event_date;
            internal string m_event_name;
            internal string m_event_venue;
            internal string m_event_img;
            internal string m_day;
            internal string m_month;
            internal string m_year;
            internal string m_dayOfWeek;
            internal ImageSource m_imgSource;

            /// <summary>
            /// Setting the date is the only path that fills m_day, m_month, m_year and m_dayOfWeek;
            /// writing m_event_date directly leaves those four stale.
            /// </summary>
            public DateTime event_date
            {
                get { return m_event_date; }
                set
                {
                    m_event_date = value;
                    getDateDay();
                    getDateMnth();
                    getDateYear();
                    getDayOfWeek();
                }
            }

            public string event_name
            {
                get { return m_event_name; }
                set { m_event_name = value; }
            }

            public string event_venue
            {
                get { return m_event_venue; }
                set { m_event_venue = value; }
            }

            public string event_img
            {
                get { return m_event_img; }
                set { m_event_img = value; }
            }

            public ImageSource img_source
            {
                get { return m_imgSource; }
                set { m_imgSource = value; }
            }

            public string dayOfWeek
            {
                get { return m_dayOfWeek; }
            }

            public string day
            {
                get { return m_day; }
            }

            public string month
            {
                get { return m_month; }
            }

            public string year
            {
                get { return m_year; }
            }

            /// <summary>
            /// Formatted on every read with the current culture's long date pattern, unlike the
            /// other date parts, which the setter caches.
            /// </summary>
            public string longDate
            {
                get { return m_event_date.ToLongDateString(); }
            }

            /// <summary>
            /// Day of month without padding, so day 5 becomes "5", not "05".
            /// </summary>
            public void getDateDay()
            {
                m_day = m_event_date.Day.ToString();
            }

            /// <summary>
            /// Stores the text DateMonthString.getMonth returns for the month number (1 to 12), not
            /// the number itself.
            /// </summary>
            public void getDateMnth()
            {
                var m = new DateMonthString();
                m_month = m.getMonth(m_event_date.Month);
            }

            public void getDateYear()
            {
                m_year = m_event_date.Year.ToString();
            }

            public void getDayOfWeek()
            {
                var m = new DateMonthString();
                m_dayOfWeek = m.getDayStr(m_event_date.DayOfWeek);
            }
        }

        /// <summary>
        /// Raw Firestore field values of an event document. Setting event_date also splits the
        /// timestamp into invariant-culture day, month and year strings, where the month stays a
        /// number (month 3 gives "3"), plus a weekday string.
        /// </summary>
        public class Fields
        {
            internal FireDocument.StringVal m_eventName;
            internal FireDocument.DateVal m_eventDate;
            internal FireDocument.StringVal m_eventVenue;
            internal FireDocument.StringVal m_eventImg;
            internal string m_day;
            internal string m_month;
            internal string m_year;
            internal string m_dayOfWeek;

            public FireDocument.DateVal event_date
            {
                set
                {
                    m_eventDate = value;
                    DateTime d = m_eventDate.timestampValue;
                    m_day = d.Day.ToString("", CultureInfo.InvariantCulture);
                    m_month = d.Month.ToString("", CultureInfo.InvariantCulture);
                    m_year = d.Year.ToString("", CultureInfo.InvariantCulture);
                    m_dayOfWeek = new DateMonthString().getDayStr(d.DayOfWeek);
                }
            }
        }

        public class EventDocument
        {
            internal Fields m_fields;
            internal bool m_exists;

            /// <summary>
            /// Copies the text values straight into the card's backing fields, but sets the date
            /// through event_date so the card's date parts get derived. All four field wrappers are
            /// dereferenced, so each must be non-null.
            /// </summary>
            internal EventFeeds doc()
            {
                var card = new EventFeeds();
                card.m_event_name = m_fields.m_eventName.stringValue;
                card.event_date = m_fields.m_eventDate.timestampValue;
                card.m_event_venue = m_fields.m_eventVenue.stringValue;
                card.m_event_img = m_fields.m_eventImg.stringValue;
                return card;
            }
        }

        public class Documents
        {
            internal EventDocument[] m_documents;

            /// <summary>
            /// Builds a fresh collection on every call, so cards from an earlier call are not
            /// updated by later ones.
            /// </summary>
            public ObservableCollection<EventFeeds> getDocCol()
            {
                var data = new ObservableCollection<EventFeeds>();
                var docs = getSortedDoc();
                foreach (var i in docs)
                {
                    data.Add(i.doc());
                }
                return data;
            }

            /// <summary>
            /// Only filters: documents whose m_exists is false are dropped, and the rest keep their
            /// array order.
            /// </summary>
            internal EventDocument[] getSortedDoc()
            {
                return Array.FindAll(m_documents, e => e.m_exists);
            }
        }
    }
}
