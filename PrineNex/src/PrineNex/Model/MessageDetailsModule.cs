/*
 * Maps a conversation's message documents from the Firestore REST shape, where each field is
 * wrapped in a typed value, into MessageDetail objects, and turns a MessageDetail back into fields
 * for writing. Reading converts the stored time to local time and writing converts it back to UTC,
 * so a message read and written again keeps the same instant.
 */
using System;
using System.Linq;
using Microsoft.FSharp.Core;
using Newtonsoft.Json;
using static FirestoreLib.FireDocument;

namespace PrineNex.Model
{
    /// <summary>
    /// One message of a conversation: its text, when it was sent, and whether it is the staff
    /// member's reply (true) or the parent's own message.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Module)]
    public static class MessageDetailsModule
    {
        [Serializable]
        public class MessageDetail
        {
            internal string m_body;
            internal DateTime m_time;
            internal bool m_isReply;

            /// <summary>
            /// The field names match the JSON names in Fields, so a message written here reads back
            /// through ToMessageDetail.
            /// </summary>
            internal Field[] getFields() => new[]
            {
                new Field("body", FireType.StringValue, m_body),
                new Field("time", FireType.TimeStamp, m_time.ToUniversalTime()),
                new Field("reply", FireType.Bool, m_isReply),
            };
        }

        public class MessageDetailDocument
        {
            [JsonProperty("fields")]
            internal Fields m_fields;

            /// <summary>
            /// A missing time becomes DateTime.MinValue, which sorts such messages first; a missing
            /// reply counts as the parent's own message.
            /// </summary>
            internal MessageDetail ToMessageDetail() => new MessageDetail
            {
                m_body = m_fields.m_body?.stringValue,
                m_time = (m_fields.m_time?.timestampValue ?? DateTime.MinValue).ToLocalTime(),
                m_isReply = m_fields.m_reply?.booleanValue ?? false,
            };
        }

        public class Fields
        {
            [JsonProperty("body")]
            internal StringVal m_body;
            [JsonProperty("time")]
            internal DateVal m_time;
            [JsonProperty("reply")]
            internal BoolVal m_reply;
        }

        public class Documents
        {
            /// <summary>
            /// Null when the collection holds no documents; getDocCol treats that as an empty list.
            /// </summary>
            [JsonProperty("documents")]
            internal MessageDetailDocument[] m_documents;

            /// <summary>Oldest first.</summary>
            public MessageDetail[] getDocCol() => (m_documents ?? new MessageDetailDocument[0]).Select(d => d.ToMessageDetail()).OrderBy(d => d.m_time).ToArray();
        }
    }
}
