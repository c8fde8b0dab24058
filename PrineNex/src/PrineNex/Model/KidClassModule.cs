using System;
using System.Collections.ObjectModel;
using System.Linq;
using Microsoft.FSharp.Core;
using Newtonsoft.Json;
using static FirestoreLib.FireDocument;

namespace PrineNex.Model
{
    /// <summary>
    /// A class a kid is or was in (students/{kid}/class_col/{class id}); session_info is the full
    /// reference of that class's school session, under which the class statistics are kept.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Module)]
    public static class KidClassModule
    {
        [Serializable]
        public class KidClass
        {
            internal string m_id;
            internal string m_session_info;

            /// <summary>The class id as shown, e.g. "JSS1_A" as "JSS1 A".</summary>
            public string name => m_id.Replace('_', ' ');
        }

        public class KidClassDocument
        {
            [JsonProperty("name")]
            internal string m_name;
            [JsonProperty("fields")]
            internal Fields m_fields;

            internal KidClass ToKidClass() => new KidClass { m_id = UserModule.docId(m_name), m_session_info = m_fields?.m_sessionInfo?.referenceValue };
        }

        public class Fields
        {
            [JsonProperty("session_info")]
            internal RefVal m_sessionInfo;
        }

        public class Documents
        {
            [JsonProperty("documents")]
            internal KidClassDocument[] m_documents;

            /// <summary>An empty collection lists no documents at all.</summary>
            public ObservableCollection<KidClass> getDocCol() => new ObservableCollection<KidClass>((m_documents ?? new KidClassDocument[0]).Select(d => d.ToKidClass()));
        }
    }
}
