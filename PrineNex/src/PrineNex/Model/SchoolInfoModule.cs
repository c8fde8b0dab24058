/*
 * Reads a school's settings document and flattens it into plain values. Newtonsoft.Json fills
 * SchoolDocument.m_field from the "fields" object, and each Fields member holds one Firestore
 * typed value. getDoc unwraps every wrapper into a new SchoolInfoModel and turns the terms array
 * into a list of strings. getImgStr reads only the parent background value, without building the
 * model.
 */
using System.Collections.Generic;
using FirestoreLib;

namespace PrineNex.Model
{
    public static class SchoolInfoModule
    {
        /// <summary>
        /// Each member maps one key of the document's fields object: the counts are integer
        /// wrappers, terms is an array wrapper, and the rest are string wrappers.
        /// </summary>
        public class Fields
        {
            [Newtonsoft.Json.JsonProperty("current_session")]
            internal FireDocument.StringVal m_currentSession;
            [Newtonsoft.Json.JsonProperty("current_term")]
            internal FireDocument.StringVal m_currentTerm;
            [Newtonsoft.Json.JsonProperty("no_staff")]
            internal FireDocument.IntVal m_noStaff;
            [Newtonsoft.Json.JsonProperty("no_student")]
            internal FireDocument.IntVal m_noStudent;
            [Newtonsoft.Json.JsonProperty("no_parent")]
            internal FireDocument.IntVal m_noParent;
            [Newtonsoft.Json.JsonProperty("no_terms")]
            internal FireDocument.IntVal m_noTerms;
            [Newtonsoft.Json.JsonProperty("parent_bg")]
            internal FireDocument.StringVal m_parentBg;

            [Newtonsoft.Json.JsonProperty("address")]
            internal FireDocument.StringVal m_address;
            [Newtonsoft.Json.JsonProperty("city")]
            internal FireDocument.StringVal m_city;
            [Newtonsoft.Json.JsonProperty("state")]
            internal FireDocument.StringVal m_state;
            [Newtonsoft.Json.JsonProperty("email")]
            internal FireDocument.StringVal m_email;
            [Newtonsoft.Json.JsonProperty("id")]
            internal FireDocument.StringVal m_id;
            [Newtonsoft.Json.JsonProperty("logo")]
            internal FireDocument.StringVal m_logo;
            [Newtonsoft.Json.JsonProperty("name")]
            internal FireDocument.StringVal m_name;
            [Newtonsoft.Json.JsonProperty("tel")]
            internal FireDocument.StringVal m_tel;
            [Newtonsoft.Json.JsonProperty("website")]
            internal FireDocument.StringVal m_website;
            [Newtonsoft.Json.JsonProperty("terms")]
            internal FireDocument.StrArrayVal m_terms;
            [Newtonsoft.Json.JsonProperty("admin_access")]
            internal FireDocument.StringVal m_adminAccess;
            [Newtonsoft.Json.JsonProperty("subscription")]
            internal FireDocument.StringVal m_subscription;
        }

        /// <summary>
        /// Unwrapped copy of Fields, filled by getDoc. m_terms and m_noTerms are copied
        /// independently, so the list's length need not equal m_noTerms.
        /// </summary>
        public class SchoolInfoModel
        {
            internal string m_name;
            internal string m_address;
            internal string m_city;
            internal string m_email;
            internal string m_id;
            internal string m_state;
            internal string m_tel;
            internal string m_website;
            internal int m_noStudent;
            internal int m_noStaff;
            internal int m_noParent;
            internal int m_noTerms;
            internal string m_current_session;
            internal string m_current_term;
            internal List<string> m_terms;
            internal string m_logo;
            internal string m_parent_bg;
        }

        public class SchoolDocument
        {
            [Newtonsoft.Json.JsonProperty("fields")]
            internal Fields m_field;

            /// <summary>
            /// Needs both m_field and its parent_bg wrapper to be present, since both are
            /// dereferenced.
            /// </summary>
            public string getImgStr()
            {
                return m_field.m_parentBg.stringValue;
            }

            public SchoolInfoModel getDoc()
            {
                var doc = new SchoolInfoModel();
                // The terms wrapper and its arrayValue must be present, but values may be null; in
                // that case m_terms ends as an empty list rather than null.
                var term = m_field.m_terms.arrayValue.values;
                var sessions = new List<string>();
                if (term != null)
                {
                    // The foreach type casts each element to StringVal, and the list keeps the
                    // elements' text in stored order, so two stored terms give two strings.
                    foreach (FireDocument.StringVal lst in term) sessions.Add(lst.stringValue);
                }

                doc.m_current_session = m_field.m_currentSession.stringValue;
                doc.m_current_term = m_field.m_currentTerm.stringValue;
                // Counts are copied as stored, with no check against each other or against the
                // terms list.
                doc.m_noStaff = m_field.m_noStaff.integerValue;
                doc.m_noStudent = m_field.m_noStudent.integerValue;
                doc.m_noParent = m_field.m_noParent.integerValue;
                doc.m_noTerms = m_field.m_noTerms.integerValue;
                doc.m_address = m_field.m_address.stringValue;
                doc.m_city = m_field.m_city.stringValue;
                doc.m_state = m_field.m_state.stringValue;
                doc.m_email = m_field.m_email.stringValue;
                doc.m_id = m_field.m_id.stringValue;
                doc.m_name = m_field.m_name.stringValue;
                doc.m_tel = m_field.m_tel.stringValue;
                doc.m_website = m_field.m_website.stringValue;
                doc.m_logo = m_field.m_logo.stringValue;
                doc.m_terms = sessions;
                doc.m_parent_bg = m_field.m_parentBg.stringValue;
                return doc;
            }
        }
    }
}
