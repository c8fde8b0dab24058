/*
 * Holds a daily weather forecast deserialized with Newtonsoft.Json and prepares it for display.
 * WeatherObject.daily holds a WeekWeather, whose data array has one DailyWeather per day; getCol
 * copies these into an ObservableCollection. Each DailyWeather derives a readable date when its
 * Unix time is set, builds a short label from its icon code, and chooses one of its image sources
 * by that code.
 */
using System;
using System.Collections.ObjectModel;
using Xamarin.Forms;

namespace PrineNex.Model
{
    public static class WeatherModule
    {
        public class DailyWeather
        {
            internal int m_time;
            internal string m_icon;
            internal string m_summary;
            internal double m_temperatureMax;
            internal string m_date;
            internal ImageSource cloudyImg;
            internal ImageSource mostlyCloudyImg;
            internal ImageSource DefaultImg;
            internal ImageSource rainyImg;
            internal ImageSource sunnyImg;

            /// <summary>
            /// Setting the time also fills m_date. The seconds are read as UTC, and that UTC
            /// calendar date is formatted with the current culture's long date pattern, so the
            /// local time zone does not shift the day.
            /// </summary>
            public int time
            {
                get { return m_time; }
                set
                {
                    m_time = value;
                    var d = DateTimeOffset.FromUnixTimeSeconds(m_time);
                    m_date = d.DateTime.ToLongDateString();
                }
            }

            public string icon
            {
                get { return m_icon; }
                set { m_icon = value; }
            }

            public string summary
            {
                get { return m_summary; }
                set { m_summary = value; }
            }

            public double temperatureMax
            {
                get { return m_temperatureMax; }
                set { m_temperatureMax = value; }
            }

            public string date
            {
                get { return m_date; }
            }

            /// <summary>
            /// Turns the icon code into a label: "partly-cloudy-day" gives "partly cloudy " and
            /// "clear-day" gives "clear ", each with a trailing space, while "rain" stays "rain".
            /// </summary>
            public string tempStr
            {
                get { return m_icon.Replace("-", " ").Replace("day", ""); }
            }

            public ImageSource getIconImg
            {
                get { return getImg(m_icon); }
            }

            /// <summary>
            /// Matches are exact and case-sensitive. "cloudy" maps to mostlyCloudyImg and
            /// "partly-cloudy-day" to cloudyImg; any other code, null included, gets DefaultImg.
            /// </summary>
            internal ImageSource getImg(string value)
            {
                if (String.Equals(value, "rain")) return rainyImg;
                else if (String.Equals(value, "cloudy")) return mostlyCloudyImg;
                else if (String.Equals(value, "partly-cloudy-day")) return cloudyImg;
                else if (String.Equals(value, "clear-day")) return sunnyImg;
                else return DefaultImg;
            }
        }

        public class WeekWeather
        {
            [Newtonsoft.Json.JsonProperty("data")]
            internal DailyWeather[] m_data;

            /// <summary>
            /// The collection holds the same DailyWeather objects, in the array's order, not
            /// copies.
            /// </summary>
            public ObservableCollection<DailyWeather> getCol()
            {
                var data = new ObservableCollection<DailyWeather>();
                foreach (DailyWeather e in m_data)
                {
                    data.Add(e);
                }
                return data;
            }
        }

        /// <summary>The forecast reply: its daily part holds one entry per day.</summary>
        public class WeatherObject
        {
            internal WeekWeather m_daily;

            /// <summary>
            /// Newtonsoft.Json binds the reply's "daily" key to this public property, since m_daily
            /// has no attribute of its own.
            /// </summary>
            public WeekWeather daily { get => m_daily; set => m_daily = value; }
        }
    }
}
