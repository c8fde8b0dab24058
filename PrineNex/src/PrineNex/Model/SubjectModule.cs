/*
 * Builds subject entries from a Firestore query reply in the same way as student documents.
 * Documents holds the deserialized array, getSortedDoc keeps only documents whose exists flag is
 * true, and ToSubject turns each one into a Subject. ToSubject sets the subject id first and then
 * calls setInfo, which parses that id into a display name and class, so these two steps must stay
 * in that order.
 */
namespace PrineNex.Model
{
    using PrineNex.Model;
    using Microsoft.FSharp.Core;
    using System;
    using System.Collections.ObjectModel;
    using System.Net.Http;
    using Xamarin.Forms;

    [CompilationMapping(SourceConstructFlags.Module)]
    public static partial class SubjectModule
    {
        [Serializable, CompilationMapping(SourceConstructFlags.ObjectType)]
        public class Subject
        {
            internal string m_subjectId;
            internal string m_classRef;
            internal object m_subjectRef;
            internal string m_subject;
            internal string m_classIn;
            internal ReportModule.Report m_report;
            /// <summary>The term whose report was last asked for; only its reply sets m_report.</summary>
            internal string m_reportTerm;

            public string subject => m_subject;
            public string classIn => m_classIn;
            public ReportModule.Report report => m_report;

            /// <summary>
            /// Splits m_subjectId on underscores. Three or more parts join the first two as the
            /// subject and take the third as the class, so "Basic_Science_JSS2" gives "Basic
            /// Science" and "JSS2", and any parts after the third are dropped. Two parts give
            /// "Maths_JSS1" as "Maths" and "JSS1". An id with no underscore throws
            /// IndexOutOfRangeException, and a null id throws NullReferenceException.
            /// </summary>
            internal void setInfo()
            {
                var sub = m_subjectId.Split('_');

                if (sub.Length > 2)
                {
                    m_subject = sub[0] + " " + sub[1];
                    m_classIn = sub[2];
                }
                else
                {
                    m_subject = sub[0];
                    m_classIn = sub[1];
                }
            }
        }

        [Serializable, CompilationMapping(SourceConstructFlags.ObjectType)]
        public partial class StudentDocument
        {
            [Newtonsoft.Json.JsonProperty("fields")]
            internal Fields m_fields;
            [Newtonsoft.Json.JsonProperty("name")]
            internal string m_name;
            [Newtonsoft.Json.JsonProperty("exists")]
            internal bool m_exists;

            /// <summary>A document exists unless its JSON says otherwise.</summary>
            public StudentDocument()
            {
                m_exists = true;
            }

            /// <summary>
            /// Needs both fields and class_info to be present. m_subjectRef and m_report stay null,
            /// so the report property is null until some other caller assigns it.
            /// </summary>
            internal Subject ToSubject()
            {
                Subject subject = new Subject();
                subject.m_subjectId = getId();
                subject.setInfo();
                subject.m_classRef = m_fields.m_classInfo.referenceValue;
                return subject;
            }
        }

        [Serializable, CompilationMapping(SourceConstructFlags.ObjectType)]
        public class Documents
        {
            [Newtonsoft.Json.JsonProperty("documents")]
            internal StudentDocument[] m_documents;

            public ObservableCollection<Subject> getDocCol()
            {
                ObservableCollection<Subject> result = new ObservableCollection<Subject>();

                foreach (StudentDocument doc in this.getSortedDoc())
                {
                    result.Add(doc.ToSubject());
                }

                return result;
            }

            /// <summary>
            /// Nothing is sorted here despite the name, and a missing documents array is treated as
            /// empty.
            /// </summary>
            internal StudentDocument[] getSortedDoc()
            {
                return Microsoft.FSharp.Collections.ArrayModule.Filter<StudentDocument>(new SubjectExistsFilter(), m_documents ?? new StudentDocument[0]);
            }
        }

        [Serializable]
        internal sealed class SubjectExistsFilter : FSharpFunc<StudentDocument, bool>
        {
            internal SubjectExistsFilter()
            {
            }

            public override bool Invoke(StudentDocument document)
            {
                return document.m_exists;
            }
        }

        [Serializable, CompilationMapping(SourceConstructFlags.ObjectType)]
        public class Fields {
            [Newtonsoft.Json.JsonProperty("class_info")]
            internal FirestoreLib.FireDocument.RefVal m_classInfo;
        }
    }
}
