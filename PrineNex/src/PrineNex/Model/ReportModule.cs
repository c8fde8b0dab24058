/*
 * Turns a deserialized Firestore document holding a student's scores into a plain Report of four
 * doubles. Newtonsoft.Json fills ReportDocument and its Fields from the document's fields, name
 * and exists keys. getDocAction then reads each score and copies one number per score into a new
 * Report, whose read-only properties expose it for display.
 */
namespace PrineNex.Model
{
    using Microsoft.FSharp.Core;
    using System;
    using System.Net.Http;
    using Xamarin.Forms;

    [CompilationMapping(SourceConstructFlags.Module)]
    public static class ReportModule
    {
        [Serializable, CompilationMapping(SourceConstructFlags.ObjectType)]
        public class ReportDocument
        {
            [Newtonsoft.Json.JsonProperty("fields")]
            internal Fields m_fields;
            [Newtonsoft.Json.JsonProperty("name")]
            internal string m_name;
            [Newtonsoft.Json.JsonProperty("exists")]
            internal bool m_exists;

            /// <summary>A document exists unless its JSON says otherwise.</summary>
            public ReportDocument()
            {
                m_exists = true;
            }

            /// <summary>
            /// Requires m_fields and all four score values to be non-null, or a
            /// NullReferenceException is thrown. Each score takes whichever of doubleValue and
            /// integerValue is larger, so a value stored in either form comes through. For example,
            /// doubleValue 0 with integerValue 42 gives 42.0, and doubleValue 17.5 with
            /// integerValue 0 gives 17.5.
            /// </summary>
            internal Report getDocAction()
            {
                Report report = new Report();

                report.m_assignment = m_fields.m_assignment.doubleValue > m_fields.m_assignment.integerValue ? m_fields.m_assignment.doubleValue : m_fields.m_assignment.integerValue;
                report.m_test = m_fields.m_test.doubleValue > m_fields.m_test.integerValue ? m_fields.m_test.doubleValue : m_fields.m_test.integerValue;
                report.m_exam = m_fields.m_exam.doubleValue > m_fields.m_exam.integerValue ? m_fields.m_exam.doubleValue : m_fields.m_exam.integerValue;
                report.m_total = m_fields.m_total.doubleValue > m_fields.m_total.integerValue ? m_fields.m_total.doubleValue : m_fields.m_total.integerValue;

                return report;
            }
        }

        [Serializable, CompilationMapping(SourceConstructFlags.ObjectType)]
        public class Fields {
            [Newtonsoft.Json.JsonProperty("assignment")]
            internal FirestoreLib.FireDocument.IntVal m_assignment;
            [Newtonsoft.Json.JsonProperty("test")]
            internal FirestoreLib.FireDocument.IntVal m_test;
            [Newtonsoft.Json.JsonProperty("exam")]
            internal FirestoreLib.FireDocument.IntVal m_exam;
            [Newtonsoft.Json.JsonProperty("total")]
            internal FirestoreLib.FireDocument.IntVal m_total;
        }

        [Serializable, CompilationMapping(SourceConstructFlags.ObjectType)]
        public class Report {
            /// <summary>
            /// These fields are set only by getDocAction, since the public properties below have no
            /// setters.
            /// </summary>
            internal double m_assignment;
            internal double m_test;
            internal double m_exam;
            internal double m_total;

            public double assignment => m_assignment;
            public double test => m_test;
            public double exam => m_exam;
            public double total => m_total;
        }
    }
}
