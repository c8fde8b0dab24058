/*
 * Converts the parent's profile between its Firestore document form and UserDetails. getDetails
 * reads the typed fields of a fetched document, and getFieldsAction builds the field list for
 * writing under the same names that Fields maps, so a profile that is read, edited and written
 * back keeps its shape.
 */
using System;
using Microsoft.FSharp.Core;
using Newtonsoft.Json;
using static FirestoreLib.FireDocument;

namespace PrineNex.Model
{
    /// <summary>
    /// The parent's profile document, with the field names that User.getUserFields writes at
    /// sign-up.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Module)]
    public static class UserDetailsModule
    {
        [Serializable]
        public class UserDetails
        {
            internal string m_firstname;
            internal string m_lastname;
            internal string m_address;
            internal string m_phoneNo;
            internal string m_email;
            /// <summary>
            /// Written as a Number field and read back through that field's integer value.
            /// </summary>
            internal int m_no_kids;
            internal string m_occupation;
            internal string m_photoUrl;

            /// <summary>
            /// Lists all eight fields on each call, empty strings included.
            /// </summary>
            internal Field[] getFieldsAction()
            {
                return new Field[]
                {
                    new Field("firstname", FireType.StringValue, m_firstname),
                    new Field("lastname", FireType.StringValue, m_lastname),
                    new Field("address", FireType.StringValue, m_address),
                    new Field("phone_no", FireType.StringValue, m_phoneNo),
                    new Field("email", FireType.StringValue, m_email),
                    new Field("no_kids", FireType.Number, m_no_kids),
                    new Field("occupation", FireType.StringValue, m_occupation),
                    new Field("photoUrl", FireType.StringValue, m_photoUrl),
                };
            }
        }

        public class UserDetailsDocument
        {
            [JsonProperty("fields")]
            internal Fields m_fields;

            /// <summary>
            /// First and last name stay null when absent; the other text fields fall back to empty
            /// strings and the kid count to 0, so a later getFieldsAction writes empty strings
            /// rather than nulls for them.
            /// </summary>
            internal UserDetails getDetails() => new UserDetails
            {
                m_firstname = m_fields.m_firstname?.stringValue,
                m_lastname = m_fields.m_lastname?.stringValue,
                m_address = m_fields.m_address?.stringValue ?? "",
                m_phoneNo = m_fields.m_phoneNo?.stringValue ?? "",
                m_email = m_fields.m_email?.stringValue ?? "",
                m_no_kids = m_fields.m_no_kids?.integerValue ?? 0,
                m_occupation = m_fields.m_occupation?.stringValue ?? "",
                m_photoUrl = m_fields.m_photoUrl?.stringValue ?? "",
            };
        }

        public class Fields
        {
            [JsonProperty("firstname")]
            internal StringVal m_firstname;
            [JsonProperty("lastname")]
            internal StringVal m_lastname;
            [JsonProperty("address")]
            internal StringVal m_address;
            /// <summary>
            /// Stored as phone_no while photoUrl is camelCase; these JSON names must stay equal to
            /// the names getFieldsAction writes or saved values will not read back.
            /// </summary>
            [JsonProperty("phone_no")]
            internal StringVal m_phoneNo;
            [JsonProperty("email")]
            internal StringVal m_email;
            [JsonProperty("no_kids")]
            internal IntVal m_no_kids;
            [JsonProperty("occupation")]
            internal StringVal m_occupation;
            [JsonProperty("photoUrl")]
            internal StringVal m_photoUrl;
        }
    }
}
