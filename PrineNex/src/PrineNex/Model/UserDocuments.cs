using FirestoreLib;
using Microsoft.FSharp.Core;
using Newtonsoft.Json;
using static FirestoreLib.FireQueryModule;

namespace PrineNex.Model
{
    public static partial class UserModule
    {
        /// <summary>
        /// The school's collection of signed-up users: {userId, schoolId, firstName, cat}, kept
        /// under the same id as the user's parent document.
        /// </summary>
        internal const string AuthorizedCollection = "authorized_users";

        /// <summary>The school's collection of parent profile documents.</summary>
        internal const string ParentsCollection = "parents";

        /// <summary>The last segment of a document's resource name.</summary>
        internal static string docId(string name) => name.Substring(name.LastIndexOf('/') + 1);

        public partial class UserDocument
        {
            internal string getId() => docId(m_name);
        }

        /// <summary>The document that creating a parent profile answers with.</summary>
        public class UserDocuments
        {
            [JsonProperty("name")]
            internal string m_name;

            internal string getId() => docId(m_name);
        }

        /// <summary>The authorized user whose userId is uid.</summary>
        internal static QueryValue getUserIDQueryField(string uid)
        {
            QueryFilter where = FieldFilter("userId", "EQUAL", new FireDocument.Field("userId", FireDocument.FireType.StringValue, uid));
            return new QueryValue(new QueryField(AuthorizedCollection, false, FSharpOption<QueryFilter>.Some(where), null, null), null, null);
        }
    }
}
