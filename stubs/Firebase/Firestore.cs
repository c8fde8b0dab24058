// Stand-in for Cloud Firestore's REST API, kept in memory: documents with their history (for
// readTime and transactions), listing with its options, create, patch with an update mask,
// delete, runQuery, beginTransaction, and listen answered once with the current state.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Microsoft.AspNetCore.Http;
using Newtonsoft.Json.Linq;

namespace FirebaseStub
{
    public partial class Backend
    {
        internal sealed class Version
        {
            public DateTime time, created;
            public JObject fields; // null: deleted
        }

        /// <summary>Each document path (under ".../documents/") with its versions, oldest first.</summary>
        readonly Dictionary<string, List<Version>> docs = new Dictionary<string, List<Version>>();
        readonly Dictionary<string, DateTime> transactions = new Dictionary<string, DateTime>();
        DateTime clock = DateTime.MinValue;

        /// <summary>Each write gets its own, later time.</summary>
        DateTime Now()
        {
            DateTime now = DateTime.UtcNow;
            clock = now > clock ? new DateTime(now.Ticks - now.Ticks % 10, DateTimeKind.Utc) : clock.AddTicks(10);
            return clock;
        }

        static string Stamp(DateTime t)
        {
            return t.ToString("yyyy-MM-dd'T'HH:mm:ss.ffffff'Z'", CultureInfo.InvariantCulture);
        }

        static DateTime ParseStamp(string s)
        {
            return DateTime.Parse(s, CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal);
        }

        /// <summary>The fields of the document at path, now or as they were at a time.</summary>
        public JObject Read(string path, DateTime? at = null)
        {
            lock (gate)
            {
                Version v = VersionAt(path, at);
                return v?.fields;
            }
        }

        /// <summary>Writes a whole document, as the seed and a PATCH without mask do.</summary>
        public void Write(string path, JObject fields)
        {
            lock (gate)
            {
                Version old = VersionAt(path, null);
                DateTime now = Now();
                if (!docs.TryGetValue(path, out List<Version> versions)) docs[path] = versions = new List<Version>();
                versions.Add(new Version { time = now, created = old?.created ?? now, fields = Normalize(fields) });
            }
        }

        /// <summary>The paths of the documents that exist now directly in a collection.</summary>
        public List<string> Documents(string collection)
        {
            lock (gate) return LivePaths(null).Where(p => Parent(p) == collection).ToList();
        }

        /// <summary>Deletes a document, as a DELETE does.</summary>
        public void Delete(string path)
        {
            lock (gate)
            {
                if (VersionAt(path, null) != null) docs[path].Add(new Version { time = Now() });
            }
        }

        Version VersionAt(string path, DateTime? at)
        {
            if (!docs.TryGetValue(path, out List<Version> versions)) return null;
            Version v = versions.LastOrDefault(x => at == null || x.time <= at);
            return v?.fields == null ? null : v;
        }

        IEnumerable<string> LivePaths(DateTime? at)
        {
            return docs.Keys.Where(p => VersionAt(p, at) != null).OrderBy(p => p, StringComparer.Ordinal);
        }

        static string Parent(string path)
        {
            int i = path.LastIndexOf('/');
            return i < 0 ? "" : path.Substring(0, i);
        }

        JObject DocJson(string prefix, string path, Version v, JArray mask = null)
        {
            JObject fields = v.fields;
            if (mask != null)
            {
                // Firestore's mask.fieldPaths may name nested fields such as a.b. Here a path
                // keeps only a top-level field with exactly that name, so a dotted path selects
                // nothing.
                fields = new JObject(fields.Properties().Where(p => mask.Any(m => (string)m == p.Name)).Select(p => new JProperty(p.Name, p.Value.DeepClone())));
            }
            return new JObject { ["name"] = prefix + path, ["fields"] = fields.DeepClone(), ["createTime"] = Stamp(v.created), ["updateTime"] = Stamp(v.time) };
        }

        Reply Firestore(HttpRequest req, string rest, string body)
        {
            // No security rules are evaluated here, unlike Firestore: a request with no token, or
            // with any user's live token, may read and write every document.
            if (Unauthorised(req)) return Unauthenticated();
            // rest: projects/{p}/databases/{db}/documents[/path...][:verb]
            string verb = null;
            int colon = rest.LastIndexOf(':');
            if (colon > rest.LastIndexOf('/')) { verb = rest.Substring(colon + 1); rest = rest.Substring(0, colon); }
            string[] parts = rest.Split('/').Select(Uri.UnescapeDataString).ToArray();
            if (parts.Length < 5 || parts[0] != "projects" || parts[2] != "databases" || parts[4] != "documents")
            {
                return Error(404, "NOT_FOUND", "Unknown resource: " + rest);
            }
            string prefix = string.Join("/", parts.Take(5)) + "/";
            // Documents are keyed without the project and database, so every project and database
            // named in a path shares one set of documents, where Firestore keeps them apart.
            string path = string.Join("/", parts.Skip(5));
            int depth = path == "" ? 0 : parts.Length - 5;
            string method = req.Method;
            if (verb != null)
            {
                if (method != "POST") return Error(405, "INVALID_ARGUMENT", "Method not allowed");
                // Firestore's other database verbs, such as commit, batchGet and rollback, get a
                // 404 here.
                switch (verb)
                {
                    case "runQuery": return RunQuery(prefix, path, Parse(body));
                    case "listen": return Listen(prefix, Parse(body));
                    case "beginTransaction":
                        string id = Convert.ToBase64String(Guid.NewGuid().ToByteArray());
                        // A transaction here only pins the time it began, so later reads with it
                        // see that moment. It takes no locks and is never committed, ended or
                        // expired.
                        transactions[id] = Now();
                        return Json(200, new JObject { ["transaction"] = id });
                    default: return Error(404, "NOT_FOUND", "Unknown method: " + verb);
                }
            }
            if (!ReadTime(req.Query["readTime"], req.Query["transaction"], out DateTime? at, out Reply bad)) return bad;
            bool isDoc = depth > 0 && depth % 2 == 0;
            if (method == "GET" && isDoc)
            {
                Version v = VersionAt(path, at);
                if (v == null) return NotFound(prefix + path);
                JArray mask = req.Query.ContainsKey("mask.fieldPaths") ? new JArray(req.Query["mask.fieldPaths"].ToArray()) : null;
                return Json(200, DocJson(prefix, path, v, mask));
            }
            if (method == "GET" && !isDoc)
            {
                return List(req, prefix, path, at);
            }
            if (method == "POST" && !isDoc && depth > 0)
            {
                string id = req.Query["documentId"];
                string target = path + "/" + (string.IsNullOrEmpty(id) ? NewId(20) : id);
                if (VersionAt(target, null) != null) return Error(409, "ALREADY_EXISTS", "Document already exists: " + prefix + target);
                Write(target, (JObject)Parse(body)["fields"] ?? new JObject());
                return Json(200, DocJson(prefix, target, VersionAt(target, null)));
            }
            if (method == "PATCH" && isDoc)
            {
                JObject incoming = (JObject)Parse(body)["fields"] ?? new JObject();
                // Firestore reads a dotted mask path as a nested field, but this code removes or
                // sets the top-level field whose whole name is that path. Preconditions such as
                // currentDocument.exists are not checked here, unlike Firestore.
                if (req.Query.ContainsKey("updateMask.fieldPaths"))
                {
                    // Only the masked fields change: present in the body, they are set; absent,
                    // they are removed.
                    JObject merged = (JObject)(VersionAt(path, null)?.fields.DeepClone() ?? new JObject());
                    foreach (string field in req.Query["updateMask.fieldPaths"])
                    {
                        merged.Remove(field);
                        if (incoming[field] != null) merged[field] = incoming[field];
                    }
                    incoming = merged;
                }
                Write(path, incoming);
                return Json(200, DocJson(prefix, path, VersionAt(path, null)));
            }
            if (method == "DELETE" && isDoc)
            {
                Delete(path);
                return Json(200, new JObject());
            }
            return Error(400, "INVALID_ARGUMENT", method + " is not valid on " + prefix + path);
        }

        static Reply NotFound(string name)
        {
            return Error(404, "NOT_FOUND", "Document \"" + name + "\" not found.");
        }

        bool ReadTime(string readTime, string transaction, out DateTime? at, out Reply bad)
        {
            at = null;
            bad = null;
            if (!string.IsNullOrEmpty(readTime))
            {
                // Any time DateTime.TryParse accepts is taken here, however far back. Firestore
                // takes only RFC 3339 timestamps within a limited window before now.
                if (!DateTime.TryParse(readTime, CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal, out DateTime t))
                {
                    bad = Error(400, "INVALID_ARGUMENT", "Invalid value at 'read_time' (type.googleapis.com/google.protobuf.Timestamp), Field 'readTime', Illegal timestamp format");
                    return false;
                }
                at = t;
            }
            if (!string.IsNullOrEmpty(transaction))
            {
                if (!transactions.TryGetValue(transaction, out DateTime t))
                {
                    bad = Error(400, "INVALID_ARGUMENT", "Invalid transaction.");
                    return false;
                }
                at = t;
            }
            return true;
        }

        Reply List(HttpRequest req, string prefix, string collection, DateTime? at)
        {
            List<string> paths = LivePaths(at).Where(p => Parent(p) == collection).ToList();
            if (req.Query["showMissing"] == "true")
            {
                // Documents that do not exist but have documents below them are listed by name.
                paths.AddRange(docs.Keys.Where(p => VersionAt(p, at) != null)
                    .Select(p => p.Split('/')).Where(s => s.Length > collection.Split('/').Length + 1)
                    .Select(s => string.Join("/", s.Take(collection.Split('/').Length + 1)))
                    .Where(p => Parent(p) == collection && VersionAt(p, at) == null).Distinct());
            }
            IEnumerable<string> ordered = paths.OrderBy(p => p, StringComparer.Ordinal);
            string orderBy = req.Query["orderBy"];
            if (!string.IsNullOrEmpty(orderBy))
            {
                JArray orders = new JArray(orderBy.Split(',').Select(o => o.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries))
                    .Select(o => new JObject { ["field"] = new JObject { ["fieldPath"] = o[0] }, ["direction"] = o.Length > 1 && o[1].ToLowerInvariant() == "desc" ? "DESCENDING" : "ASCENDING" }));
                ordered = Order(prefix, paths.Where(p => VersionAt(p, at) != null), orders, at);
            }
            // Firestore's page token is opaque. Here it is the count of entries already returned,
            // so after a first page of 20 the next request sends pageToken 20 and skips the first
            // 20 of the ordered list.
            int offset = int.TryParse(req.Query["pageToken"], out int token) ? token : 0;
            int size = int.TryParse(req.Query["pageSize"], out int n) ? n : int.MaxValue;
            List<string> page = ordered.Skip(offset).Take(size).ToList();
            JArray mask = req.Query.ContainsKey("mask.fieldPaths") ? new JArray(req.Query["mask.fieldPaths"].ToArray()) : null;
            JObject result = new JObject();
            if (page.Count > 0)
            {
                result["documents"] = new JArray(page.Select(p => VersionAt(p, at) is Version v ? DocJson(prefix, p, v, mask) : new JObject { ["name"] = prefix + p }));
            }
            if (offset + page.Count < ordered.Count())
            {
                result["nextPageToken"] = (offset + page.Count).ToString();
            }
            return Json(200, result);
        }

        Reply RunQuery(string prefix, string parent, JObject body)
        {
            if (!ReadTime((string)body["readTime"], (string)body["transaction"], out DateTime? at, out Reply bad)) return bad;
            JObject query = (JObject)body["structuredQuery"];
            if (query == null) return Error(400, "INVALID_ARGUMENT", "structuredQuery is required");
            DateTime readTime = at ?? Now();
            JArray rows = new JArray(Select(prefix, parent, query, at).Select(p => new JObject { ["document"] = DocJson(prefix, p, VersionAt(p, at)), ["readTime"] = Stamp(readTime) }));
            if (rows.Count == 0) rows.Add(new JObject { ["readTime"] = Stamp(readTime) });
            return Json(200, rows);
        }

        IEnumerable<string> Select(string prefix, string parent, JObject query, DateTime? at)
        {
            JObject from = (JObject)((JArray)query["from"])?.FirstOrDefault() ?? new JObject();
            string collectionId = (string)from["collectionId"];
            bool allDescendants = (bool?)from["allDescendants"] ?? false;
            string under = parent == "" ? "" : parent + "/";
            IEnumerable<string> paths = LivePaths(at).Where(p => p.StartsWith(under) && p.Split('/') is string[] s && s[s.Length - 2] == collectionId
                && (allDescendants || Parent(p) == under + collectionId));
            JObject where = (JObject)query["where"];
            if (where != null) paths = paths.Where(p => Matches(where, VersionAt(p, at), prefix + p));
            if (query["orderBy"] is JArray orders && orders.Count > 0) paths = Order(prefix, paths, orders, at);
            // Only where, orderBy and limit are applied. The select projection, offset, startAt
            // and endAt, which Firestore's structured query also takes, are ignored here, so every
            // field of every matching document is returned.
            if (query["limit"] != null) paths = paths.Take((int)query["limit"]);
            return paths.ToList();
        }

        /// <summary>
        /// Firestore's order: documents without an ordered field are left out, then each field in
        /// turn, then the document name.
        /// </summary>
        IEnumerable<string> Order(string prefix, IEnumerable<string> paths, JArray orders, DateTime? at)
        {
            List<(string path, JObject[] keys)> rows = paths.Select(p => (p, orders.Select(o => Field(VersionAt(p, at), prefix + p, (string)o["field"]["fieldPath"])).ToArray()))
                .Where(r => r.Item2.All(k => k != null)).ToList();
            rows.Sort((a, b) =>
            {
                for (int i = 0; i < orders.Count; i++)
                {
                    int c = Compare(a.keys[i], b.keys[i]);
                    if (c != 0) return (string)orders[i]["direction"] == "DESCENDING" ? -c : c;
                }
                return string.CompareOrdinal(a.path, b.path);
            });
            return rows.Select(r => r.path);
        }

        static JObject Field(Version v, string name, string fieldPath)
        {
            if (fieldPath == "__name__") return new JObject { ["referenceValue"] = name };
            JObject fields = v.fields;
            JObject value = null;
            foreach (string part in fieldPath.Split('.'))
            {
                value = fields?[part] as JObject;
                fields = value?["mapValue"]?["fields"] as JObject;
            }
            return value;
        }

        bool Matches(JObject filter, Version v, string name)
        {
            if (filter["compositeFilter"] is JObject composite)
            {
                IEnumerable<bool> results = ((JArray)composite["filters"]).Select(f => Matches((JObject)f, v, name));
                return (string)composite["op"] == "OR" ? results.Any(r => r) : results.All(r => r);
            }
            JObject field = (JObject)filter["fieldFilter"];
            // A unaryFilter (IS_NULL, IS_NAN and their negations) is not read here, so it lets
            // every document through, unlike Firestore.
            if (field == null) return true;
            JObject actual = Field(v, name, (string)field["field"]["fieldPath"]);
            JObject wanted = Normalize((JObject)field["value"]);
            if (actual == null) return false;
            IEnumerable<JObject> Items(JObject array) => (array["arrayValue"]?["values"] as JArray ?? new JArray()).Cast<JObject>();
            switch ((string)field["op"])
            {
                case "EQUAL": return Compare(actual, wanted) == 0;
                case "NOT_EQUAL": return Compare(actual, wanted) != 0;
                case "LESS_THAN": return Rank(actual) == Rank(wanted) && Compare(actual, wanted) < 0;
                case "LESS_THAN_OR_EQUAL": return Rank(actual) == Rank(wanted) && Compare(actual, wanted) <= 0;
                case "GREATER_THAN": return Rank(actual) == Rank(wanted) && Compare(actual, wanted) > 0;
                case "GREATER_THAN_OR_EQUAL": return Rank(actual) == Rank(wanted) && Compare(actual, wanted) >= 0;
                case "ARRAY_CONTAINS": return Items(actual).Any(x => Compare(x, wanted) == 0);
                case "ARRAY_CONTAINS_ANY": return Items(actual).Any(x => Items(wanted).Any(w => Compare(x, w) == 0));
                case "IN": return Items(wanted).Any(w => Compare(actual, w) == 0);
                case "NOT_IN": return !Items(wanted).Any(w => Compare(actual, w) == 0);
                default: return false;
            }
        }

        static readonly string[] ranks = { "nullValue", "booleanValue", "integerValue", "doubleValue", "timestampValue", "stringValue", "bytesValue", "referenceValue", "geoPointValue", "arrayValue", "mapValue" };

        /// <summary>Firestore orders values first by kind; integers and doubles are one kind.</summary>
        static int Rank(JObject value)
        {
            int i = Array.IndexOf(ranks, value.Properties().First().Name);
            return i == 3 ? 2 : i;
        }

        static int Compare(JObject a, JObject b)
        {
            int rank = Rank(a).CompareTo(Rank(b));
            if (rank != 0) return rank;
            JToken x = a.Properties().First().Value, y = b.Properties().First().Value;
            switch (Rank(a))
            {
                case 1: return ((bool)x).CompareTo((bool)y);
                // Integers are compared as doubles here, so two integers above 2^53 that round to
                // the same double count as equal, where Firestore tells them apart.
                case 2: return double.Parse((string)x, CultureInfo.InvariantCulture).CompareTo(double.Parse((string)y, CultureInfo.InvariantCulture));
                case 4: return ParseStamp((string)x).CompareTo(ParseStamp((string)y));
                // Firestore orders strings by their UTF-8 bytes. Ordinal UTF-16 comparison agrees
                // with that except between characters U+E000 to U+FFFF and characters beyond
                // U+FFFF, which it puts first.
                case 5: case 7: return string.CompareOrdinal((string)x, (string)y);
                // Arrays, maps, bytes and geopoints are compared here by their JSON text.
                // Firestore compares arrays element by element, maps key by key, and geopoints by
                // latitude then longitude.
                default: return string.CompareOrdinal(x.ToString(), y.ToString());
            }
        }

        /// <summary>
        /// Stores values as Firestore answers them: integers as decimal text, timestamps in UTC
        /// RFC 3339.
        /// </summary>
        static JObject Normalize(JObject fields)
        {
            JObject copy = (JObject)fields.DeepClone();
            foreach (JProperty p in copy.Descendants().OfType<JProperty>().ToList())
            {
                if (p.Name == "integerValue") p.Value = Convert.ToInt64(((JValue)p.Value).Value, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);
                if (p.Name == "doubleValue" && p.Value.Type == JTokenType.String) p.Value = double.Parse((string)p.Value, CultureInfo.InvariantCulture);
                if (p.Name == "timestampValue") p.Value = Stamp(ParseStamp((string)p.Value));
            }
            return copy;
        }

        Reply Listen(string prefix, JObject body)
        {
            JArray changes = new JArray();
            if (body["removeTarget"] != null)
            {
                changes.Add(new JObject { ["targetChange"] = new JObject { ["targetChangeType"] = "REMOVE", ["targetIds"] = new JArray((int)body["removeTarget"]) } });
            }
            if (body["addTarget"] is JObject target)
            {
                int id = (int?)target["targetId"] ?? 1;
                if (!ReadTime((string)target["readTime"], null, out DateTime? at, out Reply bad)) return bad;
                IEnumerable<string> paths;
                if (target["documents"]?["documents"] is JArray names)
                {
                    paths = names.Select(n => ((string)n).StartsWith(prefix) ? ((string)n).Substring(prefix.Length) : null)
                        .Where(p => p != null && VersionAt(p, at) != null);
                }
                else if (target["query"] is JObject query && query["structuredQuery"] is JObject structured)
                {
                    string parent = ((string)query["parent"] ?? prefix).TrimEnd('/') + "/";
                    paths = parent.StartsWith(prefix) || parent == prefix ? Select(prefix, parent.Length > prefix.Length ? parent.Substring(prefix.Length).TrimEnd('/') : "", structured, at) : Enumerable.Empty<string>();
                }
                else
                {
                    return Error(400, "INVALID_ARGUMENT", "addTarget needs documents or query");
                }
                changes.Add(new JObject { ["targetChange"] = new JObject { ["targetChangeType"] = "ADD", ["targetIds"] = new JArray(id) } });
                foreach (string p in paths)
                {
                    changes.Add(new JObject { ["documentChange"] = new JObject { ["document"] = DocJson(prefix, p, VersionAt(p, at)), ["targetIds"] = new JArray(id) } });
                }
                changes.Add(new JObject { ["targetChange"] = new JObject { ["targetChangeType"] = "CURRENT", ["targetIds"] = new JArray(id), ["readTime"] = Stamp(at ?? Now()) } });
            }
            return Json(200, changes);
        }
    }
}
