/*
 * Builds student records for binding from a Firestore query reply. Newtonsoft.Json fills Documents
 * with an array of StudentDocuments, each with a Fields that holds a student reference. getDocCol
 * drops documents marked as not existing, using StudentExistsFilter, and turns each remaining one
 * into a Student with ToStudent. Student is a property-backed record whose derived properties
 * (name, classStr, frameColor) compute their text or colour on each read.
 */
namespace PrineNex.Model
{
    using Microsoft.FSharp.Core;
    using System;
    using System.Collections.ObjectModel;
    using Xamarin.Forms;

    [CompilationMapping(SourceConstructFlags.Module)]
    public static partial class StudentModule
    {
        [Serializable, CompilationMapping(SourceConstructFlags.ObjectType)]
        public class Student
        {
            internal string m_id;
            internal string m_studentRef;
            internal DateTime m_dob;
            internal string m_current_class;
            internal string m_first;
            internal string m_last;
            internal string m_team;
            internal string m_schoolId;
            /// <summary>
            /// This stays null unless it is assigned through the subjects property, because
            /// ToStudent does not set it.
            /// </summary>
            internal ObservableCollection<SubjectModule.Subject> m_subjects;
            internal string m_status;
            internal string m_class_group;
            internal string m_photo;
            internal bool m_currentKid;

            public string Id { get => m_id; set => m_id = value; }

            public string student_ref { get => m_studentRef; set => m_studentRef = value; }

            public DateTime DOB { get => m_dob; set => m_dob = value; }

            public string current_class { get => m_current_class; set => m_current_class = value; }

            public string first_name { get => m_first; set => m_first = value; }

            public string last_name { get => m_last; set => m_last = value; }

            public string team { get => m_team; set => m_team = value; }

            public string schoolId { get => m_schoolId; set => m_schoolId = value; }

            public ObservableCollection<SubjectModule.Subject> subjects { get => m_subjects; set => m_subjects = value; }

            public string status { get => m_status; set => m_status = value; }

            public string class_group { get => m_class_group; set => m_class_group = value; }

            public bool isCurrent { get => m_currentKid; set => m_currentKid = value; }

            public string photo { get => m_photo; set => m_photo = value; }
            /// <summary>
            /// The two names are joined with one space, and a null first or last name becomes
            /// empty, so only the space remains if both are null.
            /// </summary>
            public string name => m_first + " " + m_last;

            public string getClass() => getClassAction();

            public Color frameColor => getFrameColorAction();

            public string classStr => getClassAction();

            /// <summary>
            /// Returns the part of current_class before the first underscore, so "JSS1_A" gives
            /// "JSS1" and a value with no underscore comes back whole. Split always yields at least
            /// one element, so the catch only handles a null current_class, which gives an empty
            /// string.
            /// </summary>
            internal string getClassAction()
            {
                string result;
                try
                {
                    result = m_current_class.Split('_')[0];
                }
                catch (Exception ex)
                { result = string.Empty; }

                return result;
            }
            
            /// <summary>
            /// The current student gets the fixed dark colour and every other student gets green.
            /// The colour is worked out again each time frameColor is read.
            /// </summary>
            internal Color getFrameColorAction()
            {
                if (m_currentKid)
                {
                    return Color.FromHex("#232342");
                }

                return Color.Green;
            }
        }

        [Serializable, CompilationMapping(SourceConstructFlags.ObjectType)]
        public partial class StudentDocuments
        {
            [Newtonsoft.Json.JsonProperty("fields")]
            internal Fields m_fields;
            [Newtonsoft.Json.JsonProperty("name")]
            internal string m_name;
            [Newtonsoft.Json.JsonProperty("exists")]
            internal bool m_exists;

            /// <summary>A document exists unless its JSON says otherwise.</summary>
            public StudentDocuments()
            {
                m_exists = true;
            }

            /// <summary>
            /// Fills only the id, from getId(), and the reference value from the student_ref field.
            /// Every other Student field keeps its default: null strings, DateTime.MinValue and
            /// false. A document without fields or without student_ref throws
            /// NullReferenceException.
            /// </summary>
            internal Student ToStudent()
            {
                return new Student
                {
                    m_id = getId(),
                    m_studentRef = m_fields.m_ref.referenceValue
                };
            }
        }

        [Serializable, CompilationMapping(SourceConstructFlags.ObjectType)]
        public class Documents
        {
            [Newtonsoft.Json.JsonProperty("documents")]
            internal StudentDocuments[] m_documents;

            /// <summary>
            /// Returns a new collection on each call, in the order of the filtered document array.
            /// </summary>
            public ObservableCollection<Student> getDocCol()
            {
                ObservableCollection<Student> result = new ObservableCollection<Student>();

                foreach (StudentDocuments doc in this.getSortedDoc())
                {
                    result.Add(doc.ToStudent());
                }

                return result;
            }

            /// <summary>
            /// Despite the name, this only drops documents whose exists flag is false; the
            /// remaining documents keep their order. An empty collection (no document array) gives
            /// none.
            /// </summary>
            internal StudentDocuments[] getSortedDoc()
            {
                return Microsoft.FSharp.Collections.ArrayModule.Filter<StudentDocuments>(new StudentExistsFilter(), m_documents ?? new StudentDocuments[0]);
            }
        }

        /// <summary>
        /// This is the predicate object handed to ArrayModule.Filter, which calls Invoke once per
        /// document and keeps those that return true.
        /// </summary>
        [Serializable]
        internal sealed class StudentExistsFilter : FSharpFunc<StudentDocuments, bool>
        {
            internal StudentExistsFilter()
            {
            }

            public override bool Invoke(StudentDocuments document)
            {
                return document.m_exists;
            }
        }

        [Serializable, CompilationMapping(SourceConstructFlags.ObjectType)]
        public class Fields {
            [Newtonsoft.Json.JsonProperty("student_ref")]
            internal FirestoreLib.FireDocument.RefVal m_ref;
        }
    }
}
