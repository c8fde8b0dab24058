/*
 * Reads a student's own document into an existing Student, overlaying only the fields the document
 * carries, and gives student list documents their ids from their resource names. fill changes and
 * returns the instance it is given, so it can follow earlier reads of the same kid without losing
 * their values.
 */
using System;
using Newtonsoft.Json;
using static FirestoreLib.FireDocument;

namespace PrineNex.Model
{
    public static partial class StudentModule
    {
        public partial class StudentDocuments
        {
            /// <summary>
            /// The id is everything after the last slash of the resource name.
            /// </summary>
            internal string getId() => UserModule.docId(m_name);
        }

        /// <summary>
        /// A student's own document (the one a kid's student_ref points at). Fields that are
        /// absent leave the Student's value as it was.
        /// </summary>
        public class StudentInfoDocument
        {
            [JsonProperty("name")]
            internal string m_name;
            [JsonProperty("fields")]
            internal StudentInfoFields m_fields;

            internal Student fill(Student kid)
            {
                // A document with no fields object leaves every value of the kid unchanged instead
                // of failing.
                StudentInfoFields f = m_fields ?? new StudentInfoFields();
                kid.m_first = f.m_first?.stringValue ?? kid.m_first;
                kid.m_last = f.m_last?.stringValue ?? kid.m_last;
                kid.m_current_class = f.m_current_class?.stringValue ?? kid.m_current_class;
                // The date of birth is stored as read, with no conversion to local time.
                kid.m_dob = f.m_dob?.timestampValue ?? kid.m_dob;
                kid.m_team = f.m_team?.stringValue ?? kid.m_team;
                kid.m_schoolId = f.m_schoolId?.stringValue ?? kid.m_schoolId;
                kid.m_status = f.m_status?.stringValue ?? kid.m_status;
                kid.m_class_group = f.m_class_group?.stringValue ?? kid.m_class_group;
                kid.m_photo = f.m_photo?.stringValue ?? kid.m_photo;
                // Returns the same instance it was given, not a copy.
                return kid;
            }
        }

        public class StudentInfoFields
        {
            [JsonProperty("first_name")]
            internal StringVal m_first;
            [JsonProperty("last_name")]
            internal StringVal m_last;
            [JsonProperty("current_class")]
            internal StringVal m_current_class;
            [JsonProperty("DOB")]
            internal DateVal m_dob;
            [JsonProperty("team")]
            internal StringVal m_team;
            [JsonProperty("schoolId")]
            internal StringVal m_schoolId;
            [JsonProperty("status")]
            internal StringVal m_status;
            [JsonProperty("class_group")]
            internal StringVal m_class_group;
            [JsonProperty("photo")]
            internal StringVal m_photo;
        }
    }
}
