using System.Collections.Generic;
using FirestoreLib;

namespace PrineNex.Model
{
    public static class SchoolInfoModule
    {
        public class Fields
        {
            internal FireDocument.StringVal m_currentSession;
            internal FireDocument.StringVal m_currentTerm;
            internal FireDocument.IntVal m_noStaff;
            internal FireDocument.IntVal m_noStudent;
            internal FireDocument.IntVal m_noParent;
            internal FireDocument.IntVal m_noTerms;
            internal FireDocument.StringVal m_parentBg;

            internal FireDocument.StringVal m_address;
            internal FireDocument.StringVal m_city;
            internal FireDocument.StringVal m_state;
            internal FireDocument.StringVal m_email;
            internal FireDocument.StringVal m_id;
            internal FireDocument.StringVal m_logo;
            internal FireDocument.StringVal m_name;
            internal FireDocument.StringVal m_tel;
            internal FireDocument.StringVal m_website;
            internal FireDocument.StrArrayVal m_terms;
            internal FireDocument.StringVal m_adminAccess;
            internal FireDocument.StringVal m_subscription;
        }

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

        /// <summary>
        /// Wraps the school profile document and flattens its typed values into plain strings,
        /// numbers and a term list.
        /// </summary>
        public class SchoolDocument
        {
            internal Fields m_field;

            public string getImgStr()
            {
                // Returns the parent background string alone, without building the full model.
                return m_field.m_parentBg.stringValue;
            }

            public SchoolInfoModel getDoc()
            {
                var doc = new SchoolInfoModel();
                // The term array may hold no values; a null list yields an empty term list instead
                // of failing the loop.
                var term = m_field.m_terms.arrayValue.values;
                var sessions = new List<string>();
                if (term != null)
                {
                    // Each element is cast to StringVal, so a non-string entry in the array
                    // throws.
                    foreach (FireDocument.StringVal lst in term) sessions.Add(lst.stringValue);
                }

                doc.m_current_session = m_field.m_currentSession.stringValue;
                doc.m_current_term = m_field.m_currentTerm.stringValue;
                // Counts are copied as integers straight from the document's integer values.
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
                // Terms come from the array field and can be empty even when the count of terms is
                // non-zero, as nothing ties them together.
                doc.m_terms = sessions;
                doc.m_parent_bg = m_field.m_parentBg.stringValue;
                return doc;
            }
        }
    }
}
