using System;
using System.Collections.ObjectModel;
using System.Linq;
using Microsoft.FSharp.Core;
using Newtonsoft.Json;
using Xamarin.Forms;
using static FirestoreLib.FireDocument;
using static PrineNex.Model.MessageDetailsModule;

namespace PrineNex.Model
{
    /// <summary>
    /// A conversation of the parent with one member of staff, or a member of staff to start one
    /// with. m_id is the staff member's id, which is also the conversation's id.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Module)]
    public static class MessageModule
    {
        [Serializable]
        public class Message
        {
            internal string m_cat;
            internal string m_id;
            internal string m_first;
            internal string m_last;
            internal string m_subject;
            internal ObservableCollection<MessageDetail> m_messages;
            internal Color m_catColor;

            public string name => m_first + " " + m_last;
            public string subject => m_subject;
            public Color catColor => m_catColor;
            public string lastMessage => m_messages?.LastOrDefault()?.m_body;

            /// <summary>Teachers are shown blue, other staff green.</summary>
            internal void setCatColor()
            {
                m_catColor = string.Equals(m_cat, "teacher", StringComparison.OrdinalIgnoreCase) ? Color.FromHex("#007aff") : Color.FromHex("#34c759");
            }
        }

        /// <summary>What getMessages answers: the result, and the conversations on success.</summary>
        [Serializable]
        public class MessageResult
        {
            internal Utils.ResultType m_result;
            internal Message[] m_data;
        }

        /// <summary>A conversation or staff document: the other person's names, subject and category.</summary>
        public class MessageDocument
        {
            [JsonProperty("name")]
            internal string m_name;
            [JsonProperty("fields")]
            internal Fields m_fields;

            internal Message ToMessage()
            {
                Message message = new Message
                {
                    m_id = UserModule.docId(m_name),
                    m_first = m_fields.m_first?.stringValue,
                    m_last = m_fields.m_last?.stringValue,
                    m_subject = m_fields.m_subject?.stringValue,
                    m_cat = m_fields.m_cat?.stringValue,
                    m_messages = new ObservableCollection<MessageDetail>(),
                };
                message.setCatColor();
                return message;
            }
        }

        public class Fields
        {
            [JsonProperty("first_name")]
            internal StringVal m_first;
            [JsonProperty("last_name")]
            internal StringVal m_last;
            [JsonProperty("subject")]
            internal StringVal m_subject;
            [JsonProperty("cat")]
            internal StringVal m_cat;
        }

        public class Documents
        {
            [JsonProperty("documents")]
            internal MessageDocument[] m_documents;

            public Message[] getDocCol() => (m_documents ?? new MessageDocument[0]).Select(d => d.ToMessage()).ToArray();
        }
    }
}
