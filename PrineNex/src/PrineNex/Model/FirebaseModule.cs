/*
 * Json.NET maps the embedded configuration onto these classes. Firebase holds project_info and the
 * client array, each client holds its api_key entries, and each entry carries current_key.
 */
using System;
using Microsoft.FSharp.Core;
using Newtonsoft.Json;

namespace PrineNex.Model
{
    /// <summary>
    /// The app's Firebase configuration, read from the embedded google-services.json: the
    /// project id and the clients' API keys.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Module)]
    public static class FirebaseModule
    {
        [Serializable]
        public class Firebase
        {
            /// <summary>
            /// m_project_id holds the whole project_info object; the id string itself is that
            /// object's project_id field.
            /// </summary>
            [JsonProperty("project_info")]
            internal ProjectInfo m_project_id;
            [JsonProperty("client")]
            internal Client[] m_clients;

            /// <summary>Reads the configuration embedded beside this assembly's code.</summary>
            internal static Firebase load()
            {
                // The resource name is the assembly's namespace plus the file name. If no resource
                // has that name, GetManifestResourceStream returns null and the StreamReader
                // constructor throws ArgumentNullException.
                using (System.IO.Stream stream = typeof(Firebase).Assembly.GetManifestResourceStream("PrineNex.google-services.json"))
                using (System.IO.StreamReader reader = new System.IO.StreamReader(stream))
                {
                    // JsonProperty lets Json.NET fill these internal fields. Keys absent from the
                    // file leave their fields null, and keys with no matching field are ignored.
                    return JsonConvert.DeserializeObject<Firebase>(reader.ReadToEnd());
                }
            }
        }

        [Serializable]
        public class ProjectInfo
        {
            [JsonProperty("project_id")]
            internal string project_id;
        }

        [Serializable]
        public class Client
        {
            /// <summary>
            /// A client may list several keys, kept in file order.
            /// </summary>
            [JsonProperty("api_key")]
            internal ApiKey[] m_key;
        }

        [Serializable]
        public class ApiKey
        {
            [JsonProperty("current_key")]
            internal string current_key;
        }
    }
}
