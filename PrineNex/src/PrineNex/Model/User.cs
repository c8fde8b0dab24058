/*
 * Converts between an app user and the Firestore documents that describe it. For writes, User
 * builds two field arrays: getUserFields for the profile, and getAuthFieldsAction for the record
 * linking the account to a school and category. For reads, Newtonsoft.Json fills Document or
 * UserDocument from a reply. UserDocument.doc then turns the stored fields back into a User
 * carrying first name, id, category and account id.
 */
using System;
using PrineNex.Utils;
using FirestoreLib;

namespace PrineNex.Model
{
    public static partial class UserModule
    {
        public class User
        {
            internal string username;
            internal string password;
            internal string firstName;
            internal string lastName;
            internal string uid;
            internal UserCategory user_category;
            internal string id;
            internal string school_id;
            internal string m_cat;

            internal FireDocument.Field[] getUserFields()
            {
                // The profile starts with only the two names set; address, phone, email,
                // occupation and photo are empty strings, and no_kids is the number 0.
                var f = new FireDocument.Field[]
                {
                    new FireDocument.Field("firstname", FireDocument.FireType.StringValue, firstName),
                    new FireDocument.Field("lastname", FireDocument.FireType.StringValue, lastName),
                    new FireDocument.Field("address", FireDocument.FireType.StringValue, String.Empty),
                    new FireDocument.Field("phone_no", FireDocument.FireType.StringValue, String.Empty),
                    new FireDocument.Field("email", FireDocument.FireType.StringValue, String.Empty),
                    new FireDocument.Field("no_kids", FireDocument.FireType.Number, 0),
                    new FireDocument.Field("occupation", FireDocument.FireType.StringValue, String.Empty),
                    new FireDocument.Field("photoUrl", FireDocument.FireType.StringValue, String.Empty)
                };
                return f;
            }

            /// <summary>
            /// The authorized-user document: which account, school and category this user is.
            /// </summary>
            internal FireDocument.Field[] getAuthFieldsAction()
            {
                // The cat value prefers the m_cat text and falls back to user_category's ToString.
                // When both are null, the field is given null.
                return new FireDocument.Field[]
                {
                    new FireDocument.Field("userId", FireDocument.FireType.StringValue, uid),
                    new FireDocument.Field("schoolId", FireDocument.FireType.StringValue, school_id),
                    new FireDocument.Field("firstName", FireDocument.FireType.StringValue, firstName),
                    new FireDocument.Field("cat", FireDocument.FireType.StringValue, m_cat ?? user_category?.ToString())
                };
            }
        }

        /// <summary>
        /// Wrapper for replies that carry a single user document under the "document" key.
        /// </summary>
        public class Document
        {
            [Newtonsoft.Json.JsonProperty("document")]
            internal UserDocument m_documents;
        }

        /// <summary>
        /// Typed values of the authorized-user document; the keys match the names
        /// getAuthFieldsAction writes.
        /// </summary>
        public class Fields
        {
            [Newtonsoft.Json.JsonProperty("userId")]
            internal FireDocument.StringVal m_userId;
            [Newtonsoft.Json.JsonProperty("schoolId")]
            internal FireDocument.StringVal m_schoolId;
            [Newtonsoft.Json.JsonProperty("firstName")]
            internal FireDocument.StringVal m_firstName;
            [Newtonsoft.Json.JsonProperty("cat")]
            internal FireDocument.StringVal m_cat;
        }

        public partial class UserDocument
        {
            [Newtonsoft.Json.JsonProperty("fields")]
            internal Fields m_fields;
            [Newtonsoft.Json.JsonProperty("name")]
            internal string m_name;
            [Newtonsoft.Json.JsonProperty("exists")]
            internal bool m_exists;

            /// <summary>A document exists unless its JSON says otherwise.</summary>
            public UserDocument()
            {
                m_exists = true;
            }

            /// <summary>
            /// The first name is read with no guard, so m_fields and its firstName wrapper must
            /// exist. Category and account id are each read in their own try block, so a missing
            /// one leaves that User member null without stopping the other.
            /// </summary>
            internal User doc()
            {
                var user = new User();
                user.firstName = m_fields.m_firstName.stringValue;
                user.id = getId();
                try
                {
                    user.m_cat = m_fields.m_cat.stringValue;
                }
                catch (Exception)
                {
                }

                try
                {
                    user.uid = m_fields.m_userId.stringValue;
                }
                catch (Exception)
                {
                }

                return user;
            }
        }
    }
}
