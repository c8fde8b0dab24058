// Stand-in for Cloud Storage for Firebase's REST API, kept in memory: upload into a bucket path,
// and download with the token the upload answered.
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Http;
using Newtonsoft.Json.Linq;

namespace FirebaseStub
{
    public partial class Backend
    {
        internal sealed class StoredFile
        {
            public byte[] bytes;
            public string contentType, token;
            public DateTime time;
        }

        readonly Dictionary<string, StoredFile> files = new Dictionary<string, StoredFile>();

        /// <summary>The bytes stored at bucket/path, or null.</summary>
        public byte[] File(string bucket, string path)
        {
            lock (gate) return files.TryGetValue(bucket + "/" + path, out StoredFile f) ? f.bytes : null;
        }

        Reply Storage(HttpRequest req, string rest, byte[] uploaded)
        {
            if (Unauthorised(req)) return Unauthenticated();
            // rest: {bucket}/o?name=… (upload) or {bucket}/o/{encoded path} (download)
            string[] parts = rest.Split('/', 3);
            if (parts.Length < 2 || parts[1] != "o") return Error(404, "NOT_FOUND", "Unknown resource: " + rest);
            string bucket = parts[0];
            string name = parts.Length == 3 ? Uri.UnescapeDataString(parts[2]) : req.Query["name"].ToString();
            if (string.IsNullOrEmpty(name)) return Error(400, "INVALID_ARGUMENT", "Object name is required");
            string key = bucket + "/" + name;
            if (req.Method == "POST")
            {
                StoredFile file = new StoredFile { bytes = uploaded, contentType = req.ContentType ?? "application/octet-stream", token = Guid.NewGuid().ToString(), time = DateTime.UtcNow };
                files[key] = file;
                return Json(200, Metadata(bucket, name, file));
            }
            if (req.Method == "GET")
            {
                if (!files.TryGetValue(key, out StoredFile file)) return Error(404, "NOT_FOUND", "Not Found.");
                if (req.Query["alt"] != "media") return Json(200, Metadata(bucket, name, file));
                // Any non-empty Authorization header skips the token check in this stub; the real
                // service judges such a download by the bucket's security rules.
                if (req.Query["token"] != file.token && string.IsNullOrEmpty(req.Headers.Authorization))
                {
                    return Error(403, "PERMISSION_DENIED", "Permission denied.");
                }
                return new Reply { status = 200, contentType = file.contentType, bytes = file.bytes };
            }
            return Error(405, "INVALID_ARGUMENT", req.Method + " is not valid on " + rest);
        }

        static JObject Metadata(string bucket, string name, StoredFile file)
        {
            return new JObject
            {
                ["name"] = name,
                ["bucket"] = bucket,
                ["contentType"] = file.contentType,
                ["size"] = file.bytes.Length.ToString(),
                ["timeCreated"] = Stamp(file.time),
                ["downloadTokens"] = file.token,
            };
        }
    }
}
