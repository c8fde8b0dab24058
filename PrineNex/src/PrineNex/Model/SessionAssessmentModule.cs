/*
 * Turns an assessment statistics document into display values: each mark as invariant-culture text
 * and as a bar length. The document's highest, lowest, average and max are all read through one
 * numeric helper, and every bar is scaled against max.
 */
using System;
using System.Globalization;
using Microsoft.FSharp.Core;
using Newtonsoft.Json;
using static FirestoreLib.FireDocument;

namespace PrineNex.Model
{
    /// <summary>
    /// The class statistics of one assessment, as the averages list shows them: the marks as
    /// text, and each mark as a bar of 0 to 10 segments of the assessment's maximum mark.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Module)]
    public static class SessionAssessmentModule
    {
        [Serializable]
        public class SessionAssessment
        {
            internal string m_name;
            internal string m_term;
            internal double m_highest;
            internal double m_lowest;
            internal double m_average;
            internal double m_max;

            public string name => m_name;
            public string term => m_term;
            public string highest => m_highest.ToString(CultureInfo.InvariantCulture);
            public string lowest => m_lowest.ToString(CultureInfo.InvariantCulture);
            /// <summary>
            /// At most one decimal: 12.34 shows as 12.3 and 12 shows as 12.
            /// </summary>
            public string average => m_average.ToString("0.#", CultureInfo.InvariantCulture);
            public int high => bar(m_highest);
            public int low => bar(m_lowest);
            public int aver => bar(m_average);

            /// <summary>
            /// Clamps the mark to the maximum, scales it to tenths and rounds half to even: with
            /// max 20, mark 13 gives 6.5, which rounds to 6, and mark 25 gives 10. A max of zero or
            /// less gives 0 instead of dividing by it.
            /// </summary>
            internal int bar(double mark) => m_max > 0 ? (int)Math.Round(Math.Min(mark, m_max) * 10 / m_max) : 0;
        }

        public class SessionAssessmentDocument
        {
            [JsonProperty("fields")]
            internal Fields m_fields;

            /// <summary>
            /// Takes the larger of the double and integer readings, so a mark stored as either kind
            /// comes through when the other reads zero; an absent field gives 0.
            /// </summary>
            static double number(IntVal v) => v == null ? 0 : Math.Max(v.doubleValue, v.integerValue);

            internal SessionAssessment ToSessionAssessment() => new SessionAssessment
            {
                m_name = m_fields.m_name?.stringValue,
                m_term = m_fields.m_term?.stringValue,
                m_highest = number(m_fields.m_highest),
                m_lowest = number(m_fields.m_lowest),
                m_average = number(m_fields.m_average),
                m_max = number(m_fields.m_max),
            };
        }

        public class Fields
        {
            [JsonProperty("name")]
            internal StringVal m_name;
            [JsonProperty("term")]
            internal StringVal m_term;
            [JsonProperty("highest")]
            internal IntVal m_highest;
            [JsonProperty("lowest")]
            internal IntVal m_lowest;
            [JsonProperty("average")]
            internal IntVal m_average;
            [JsonProperty("max")]
            internal IntVal m_max;
        }
    }
}
