/*
 * Maps notification documents, deserialized with Newtonsoft.Json, to display cards.
 * Documents.getDocCol filters the documents array down to those flagged as existing. Each
 * NotificationDocument.doc call then turns its Fields into a NotificationFeeds card, with an
 * upper-cased title and date parts derived from the timestamp. A missing documents array yields an
 * empty collection, and a document whose JSON has no exists key counts as existing.
 */
using System;
using System.Collections.ObjectModel;
using System.Globalization;
using FirestoreLib;
using PrineNex.Utils;

namespace PrineNex.Model
{
    public static class NotificationModule
    {
        public class NotificationFeeds
        {
            internal string m_notification_body;
            internal DateTime m_notification_date;
            internal string m_notification_title;
            internal string m_notification_img;
            internal string m_day;
            internal string m_month;
            internal string m_year;
            internal string m_dayOfWeek;

            public string notification_body
            {
                get { return m_notification_body; }
                set { m_notification_body = value; }
            }

            public string notification_img
            {
                get { return m_notification_img; }
                set { m_notification_img = value; }
            }

            /// <summary>
            /// As with event cards, this setter is the only path that fills m_day, m_month, m_year
            /// and m_dayOfWeek; doc relies on it to derive them.
            /// </summary>
            public DateTime notification_date
            {
                get { return m_notification_date; }
                set
                {
                    m_notification_date = value;
                    getDateDay();
                    getDateMnth();
                    getDateYear();
                    getDayOfWeek();
                }
            }

            /// <summary>
            /// Titles set through here are stored upper-cased with the current culture's rules, so
            /// the getter returns no mixed case for them.
            /// </summary>
            public string notification_title
            {
                get { return m_notification_title; }
                set { m_notification_title = value.ToUpper(); }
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

            public string dayOfWeek
            {
                get { return m_dayOfWeek; }
            }

            /// <summary>
            /// Unpadded day number in the current culture's integer format; day 7 gives "7".
            /// </summary>
            public void getDateDay()
            {
                m_day = m_notification_date.Day.ToString();
            }

            /// <summary>
            /// Stores the text DateMonthString.getMonth returns for the month number, not the
            /// number.
            /// </summary>
            public void getDateMnth()
            {
                var m = new DateMonthString();
                m_month = m.getMonth(m_notification_date.Month);
            }

            public void getDateYear()
            {
                m_year = m_notification_date.Year.ToString();
            }

            public void getDayOfWeek()
            {
                var m = new DateMonthString();
                m_dayOfWeek = m.getDayStr(m_notification_date.DayOfWeek);
            }
        }

        public class Fields
        {
            [Newtonsoft.Json.JsonProperty("notification_body")]
            internal FireDocument.StringVal m_notification_body;
            /// <summary>
            /// Carries no JsonProperty attribute; the JSON "notification_date" value reaches this
            /// field through the public write-only property below, which Newtonsoft.Json binds by
            /// name.
            /// </summary>
            internal FireDocument.DateVal m_notification_date;
            [Newtonsoft.Json.JsonProperty("notification_title")]
            internal FireDocument.StringVal m_notification_title;
            [Newtonsoft.Json.JsonProperty("notification_img")]
            internal FireDocument.StringVal m_notification_img;
            internal string m_day;
            internal string m_month;
            internal string m_year;
            internal string m_dayOfWeek;

            /// <summary>
            /// Besides storing the value, splits the timestamp: day and year become
            /// invariant-culture numbers, while month and weekday become the strings
            /// DateMonthString gives. Unlike the event Fields, m_month here is text, matching the
            /// cards.
            /// </summary>
            public FireDocument.DateVal notification_date
            {
                set
                {
                    m_notification_date = value;
                    DateTime d = m_notification_date.timestampValue;
                    m_day = d.Day.ToString("", CultureInfo.InvariantCulture);
                    m_month = new DateMonthString().getMonth(d.Month);
                    m_year = d.Year.ToString("", CultureInfo.InvariantCulture);
                    m_dayOfWeek = new DateMonthString().getDayStr(d.DayOfWeek);
                }
            }
        }

        public class NotificationDocument
        {
            [Newtonsoft.Json.JsonProperty("fields")]
            internal Fields m_fields;
            [Newtonsoft.Json.JsonProperty("exists")]
            internal bool m_exists;

            /// <summary>A document exists unless its JSON says otherwise.</summary>
            public NotificationDocument()
            {
                m_exists = true;
            }

            /// <summary>
            /// Writes the backing fields directly, which bypasses the title setter, so the title is
            /// upper-cased here instead. The date goes through notification_date so the card's date
            /// parts get filled. All four field wrappers are dereferenced and must be non-null.
            /// </summary>
            internal NotificationFeeds doc()
            {
                var card = new NotificationFeeds();
                card.m_notification_title = m_fields.m_notification_title.stringValue.ToUpper();
                card.m_notification_body = m_fields.m_notification_body.stringValue;
                card.notification_date = m_fields.m_notification_date.timestampValue;
                card.m_notification_img = m_fields.m_notification_img.stringValue;
                return card;
            }
        }

        public class Documents
        {
            [Newtonsoft.Json.JsonProperty("documents")]
            internal NotificationDocument[] m_documents;

            /// <summary>
            /// Builds a fresh collection on every call, in the order the filtered documents array
            /// holds.
            /// </summary>
            public ObservableCollection<NotificationFeeds> getDocCol()
            {
                var data = new ObservableCollection<NotificationFeeds>();
                var docs = getSortedDoc();
                foreach (var i in docs)
                {
                    data.Add(i.doc());
                }
                return data;
            }

            /// <summary>
            /// Despite the name, this only drops documents whose exists flag is false; input order
            /// is kept. An empty collection (no document array) gives none.
            /// </summary>
            internal NotificationDocument[] getSortedDoc()
            {
                return Array.FindAll(m_documents ?? new NotificationDocument[0], e => e.m_exists);
            }
        }
    }
}
