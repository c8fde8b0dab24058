using System;
using System.Collections.ObjectModel;
using System.Linq;
using Microsoft.FSharp.Core;
using Newtonsoft.Json;

namespace PrineNex.Model
{
    /// <summary>
    /// An assessment a kid took in a subject (…/subject_col/{subject}/{assignments|tests|
    /// examinations}/{id}); its class statistics are kept under the same id in the session.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Module)]
    public static class AssessmentModule
    {
        [Serializable]
        public class Assessment
        {
            internal string m_id;
        }

        public class AssessmentDocument
        {
            [JsonProperty("name")]
            internal string m_name;
        }

        public class Documents
        {
            [JsonProperty("documents")]
            internal AssessmentDocument[] m_documents;

            public ObservableCollection<Assessment> getDocCol() => new ObservableCollection<Assessment>((m_documents ?? new AssessmentDocument[0]).Select(d => new Assessment { m_id = UserModule.docId(d.m_name) }));
        }
    }
}
