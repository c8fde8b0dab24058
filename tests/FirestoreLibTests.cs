/*
 * xUnit tests that run FirestoreLib's document, query, listen, auth and storage calls against the
 * one in-process back end shared through BackendFixture. Each test seeds or inspects that back end
 * directly with backend.Write and backend.Read, calls the library, and checks either the success
 * payload or the error pair. Every test works under its own top-level collection name (lib_read,
 * lib_list, lib_query and so on), so tests that share one back end do not see each other's
 * documents. Ok, Fail and Names unwrap the library's ResponseType results, and Run blocks on each
 * F# async computation.
 */
using System;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;
using FirebaseStub;
using FirestoreLib;
using Microsoft.FSharp.Core;
using Newtonsoft.Json.Linq;
using Xunit;
using static FirestoreLib.FireAuthModel;
using static FirestoreLib.FireDocument;
using static FirestoreLib.FireLibrary;
using static FirestoreLib.FireQueryModule;
using static FirestoreLib.ListenDocument;
using static PrineNex.Tests.BackendFixture;

namespace PrineNex.Tests
{
    /// <summary>
    /// Joining the "backend" collection makes xUnit build BackendFixture first, so the backend
    /// address and FireLibrary.init are already set before any library call here.
    /// </summary>
    [Collection("backend")]
    public class FirestoreLibTests
    {
        /// <summary>
        /// Prefix the back end puts before each document path in resource names, so "lib_read/r1"
        /// comes back as "projects/prinenex-local/databases/(default)/documents/lib_read/r1"; name
        /// assertions and by-reference calls build full names from it.
        /// </summary>
        const string Documents = "projects/" + ProjectId + "/databases/(default)/documents/";
        readonly Backend backend;

        public FirestoreLibTests(BackendFixture fixture)
        {
            backend = fixture.Backend;
        }

        /// <summary>
        /// TitleFields, TitleDoc, TitleList and QueryRow mirror the REST JSON: a document is {name,
        /// fields:{title:{stringValue}}}, a listing holds a documents array, and each runQuery row
        /// wraps one document.
        /// </summary>
        public class TitleFields
        {
            public StringVal title;
        }

        public class TitleDoc
        {
            public string name;
            public TitleFields fields;
        }

        public class TitleList
        {
            public TitleDoc[] documents;
        }

        public class QueryRow
        {
            public TitleDoc document;
        }

        /// <summary>
        /// Builds a Firestore fields map: an int becomes {"integerValue":"1"} (a string, as the
        /// REST JSON encodes integers), and anything else is cast to string as a stringValue, so
        /// passing any other type throws InvalidCastException.
        /// </summary>
        static JObject Fields(params (string name, object value)[] fields)
        {
            return new JObject(fields.Select(f => new JProperty(f.name, f.value is int i ? new JObject { ["integerValue"] = i.ToString() } : new JObject { ["stringValue"] = (string)f.value })));
        }

        /// <summary>
        /// Asserts success, with the whole response as the failure message, and returns the
        /// payload; the cast to string fails for typed calls, which therefore cast their Success
        /// item themselves.
        /// </summary>
        static string Ok(ResponseType response)
        {
            Assert.True(response.IsSuccess, response.ToString());
            return (string)((ResponseType.Success)response).Item;
        }

        /// <summary>
        /// Tests read item 0 as the HTTP status and item 1 as the message or error code, for
        /// example {400, "INVALID_PASSWORD"}.
        /// </summary>
        static object[] Fail(ResponseType response)
        {
            Assert.True(response.IsError, response.ToString());
            return (object[])((ResponseType.Error)response).Item;
        }

        /// <summary>
        /// Returns the last path segment of each listed document; a reply without a "documents"
        /// key, as for an empty result, gives an empty array instead of throwing.
        /// </summary>
        static string[] Names(string json)
        {
            return (JObject.Parse(json)["documents"] ?? new JArray()).Select(d => ((string)d["name"]).Split('/').Last()).ToArray();
        }

        [Fact]
        public void ReadsDocumentsAndCollections()
        {
            // Seeding goes straight into the back end so only reads are under test here.
            backend.Write("lib_read/r1", Fields(("title", "First")));
            backend.Write("lib_read/r2", Fields(("title", "Second")));

            string doc = Ok(Run(new RootNode().Collection("lib_read").Document("r1").getDocuments()));
            Assert.Equal(Documents + "lib_read/r1", (string)JObject.Parse(doc)["name"]);
            // The listing is expected in document-id order: r1 before r2.
            Assert.Equal(new[] { "r1", "r2" }, Names(Ok(Run(new RootNode().Collection("lib_read").getDocuments()))));

            // The typed calls take a fresh instance and hand back the filled object as the Success
            // item, which is cast back to the same type.
            TitleDoc typed = (TitleDoc)((ResponseType.Success)Run(new RootNode().Collection("lib_read").Document("r2").getObjectDocument(new TitleDoc()))).Item;
            Assert.Equal("Second", typed.fields.title.stringValue);
            // Holding the node as ICollection, and below as IDocument, covers the interface
            // overloads as well as the RootNode ones.
            ICollection collection = new RootNode().Collection("lib_read");
            TitleList list = (TitleList)((ResponseType.Success)Run(collection.getDocuments(new TitleList()))).Item;
            Assert.Equal(new[] { "First", "Second" }, list.documents.Select(d => d.fields.title.stringValue));
            IDocument r1 = new RootNode().Collection("lib_read").Document("r1");
            Assert.Equal("First", ((TitleDoc)((ResponseType.Success)Run(r1.getDocument(new TitleDoc()))).Item).fields.title.stringValue);

            // A missing document comes back as an error pair, not an exception: status 404 and a
            // message naming the path.
            object[] missing = Fail(Run(new RootNode().Collection("lib_read").Document("nope").getDocuments()));
            Assert.Equal(404, missing[0]);
            Assert.Contains("lib_read/nope", (string)missing[1]);
            // A 9000-character collection name makes the request URL too long; both the string and
            // the typed call must report exactly the pair {414, "URI Too Long"}.
            string tooLong = new string('x', 9000);
            Assert.Equal(new object[] { 414, "URI Too Long" }, Fail(Run(new RootNode().Collection(tooLong).getDocuments())));
            Assert.Equal(new object[] { 414, "URI Too Long" }, Fail(Run(new RootNode().Collection(tooLong).getObjectDocument(new TitleDoc()))));
        }

        [Fact]
        public void ListingOptionsPageOrderMaskAndShowMissing()
        {
            // The n values are out of id order (a=1, b=3, c=2) so ordering can be told apart from
            // the default id order.
            backend.Write("lib_list/a", Fields(("n", 1), ("extra", "x")));
            backend.Write("lib_list/b", Fields(("n", 3), ("extra", "y")));
            backend.Write("lib_list/c", Fields(("n", 2), ("extra", "z")));
            // Only a subcollection document exists under lib_list/ghost, so ghost itself has no
            // fields and is listed only when missing documents are requested.
            backend.Write("lib_list/ghost/sub/s", Fields(("n", 9)));

            RootNode first = new RootNode().Collection("lib_list");
            // Three documents with page size 2 give [a, b] with a nextPageToken, then [c].
            first.addFilter(FilterParam.PageSize, 2, ParamType.First);
            JObject page = JObject.Parse(Ok(Run(first.getDocuments())));
            Assert.Equal(new[] { "a", "b" }, Names(page.ToString()));
            RootNode second = new RootNode().Collection("lib_list");
            second.addFilter(FilterParam.PageSize, 2, ParamType.First);
            // This is the second parameter on the node, so it uses ParamType.Other where the page
            // size used ParamType.First.
            second.addFilter(FilterParam.PageToken, (string)page["nextPageToken"], ParamType.Other);
            Assert.Equal(new[] { "c" }, Names(Ok(Run(second.getDocuments()))));

            RootNode ordered = new RootNode().Collection("lib_list");
            // Descending by n: b(3), c(2), a(1).
            ordered.addFilter(FilterParam.OrderBy, "n desc", ParamType.First);
            Assert.Equal(new[] { "b", "c", "a" }, Names(Ok(Run(ordered.getDocuments()))));

            RootNode masked = new RootNode().Collection("lib_list");
            // The mask keeps only the field n, so "extra" must be absent from the returned fields.
            masked.addFilter(FilterParam.Mask, new[] { "n" }, ParamType.First);
            JObject fields = (JObject)JObject.Parse(Ok(Run(masked.getDocuments())))["documents"][0]["fields"];
            Assert.Equal(new[] { "n" }, fields.Properties().Select(p => p.Name));

            RootNode missing = new RootNode().Collection("lib_list");
            missing.addFilter(FilterParam.ShowMissing, "true", ParamType.First);
            // showMissing adds ghost after the three real documents.
            Assert.Equal(new[] { "a", "b", "c", "ghost" }, Names(Ok(Run(missing.getDocuments()))));
        }

        [Fact]
        public void ReadTimeAndTransactionReadEarlierState()
        {
            backend.Write("lib_time/t", Fields(("title", "before")));
            // Both the read time and the transaction are taken before the write of "after", so
            // each one pins the "before" state; moving that write earlier would make all three
            // reads see "after".
            string readTime = (string)Backend.Parse(Ok(Run(new RootNode().Collection("lib_time").Document("t").getDocuments())))["updateTime"];
            string transaction;
            using (HttpClient http = new HttpClient())
            {
                // beginTransaction is called over raw HTTP, on the database path without its
                // trailing slash followed by ":beginTransaction".
                HttpResponseMessage begun = http.PostAsync(backend.Address + "/v1/" + Documents.TrimEnd('/') + ":beginTransaction", new StringContent("{}")).Result;
                transaction = (string)JObject.Parse(begun.Content.ReadAsStringAsync().Result)["transaction"];
            }
            backend.Write("lib_time/t", Fields(("title", "after")));

            RootNode atTime = new RootNode().Collection("lib_time").Document("t");
            atTime.addConsistencySelector(ConsistencySel.Readtime, readTime, ParamType.First);
            Assert.Contains("before", Ok(Run(atTime.getDocuments())));
            RootNode inTransaction = new RootNode().Collection("lib_time").Document("t");
            // The transaction id is escaped before it goes into the query string, since such ids
            // may contain characters like '+', '/' and '='.
            inTransaction.addConsistencySelector(ConsistencySel.Transaction, Uri.EscapeDataString(transaction), ParamType.First);
            Assert.Contains("before", Ok(Run(inTransaction.getDocuments())));
            Assert.Contains("after", Ok(Run(new RootNode().Collection("lib_time").Document("t").getDocuments())));

            RootNode unknown = new RootNode().Collection("lib_time").Document("t");
            // A transaction id the back end never issued must be rejected with status 400.
            unknown.addConsistencySelector(ConsistencySel.Transaction, "bm9uZQ==", ParamType.First);
            Assert.Equal(400, Fail(Run(unknown.getDocuments()))[0]);
        }

        /// <summary>
        /// Equality query on title over one collection; false leaves out descendant collections,
        /// and the null order, limit and QueryValue arguments are F# options left as None.
        /// </summary>
        static QueryValue TitleIs(string collection, string title)
        {
            QueryFilter where = FieldFilter("title", "EQUAL", new Field("title", FireType.StringValue, title));
            return new QueryValue(new QueryField(collection, false, FSharpOption<QueryFilter>.Some(where), null, null), null, null);
        }

        [Fact]
        public void RunsQueriesThatMatchAndThatMatchNothing()
        {
            backend.Write("lib_query/q1", Fields(("title", "alpha")));
            backend.Write("lib_query/q2", Fields(("title", "beta")));

            // Exactly one row matches beta, and its document name is the full resource name of q2.
            JArray rows = JArray.Parse(Ok(Run(new RootNode().runQuery(TitleIs("lib_query", "beta")))));
            Assert.Equal(Documents + "lib_query/q2", (string)rows.Single()["document"]["name"]);
            JArray none = JArray.Parse(Ok(Run(new RootNode().runQuery(TitleIs("lib_query", "gamma")))));
            // With no match the reply is still one row, but that row has no "document" key.
            Assert.Null(none.Single()["document"]);

            // The empty QueryRow array only tells the library which type to fill; the result comes
            // back as a new array.
            QueryRow[] typed = (QueryRow[])((ResponseType.Success)Run(new RootNode().runObjectQuery(TitleIs("lib_query", "alpha"), new QueryRow[0]))).Item;
            Assert.Equal("alpha", typed.Single().document.fields.title.stringValue);
            IDocument root = new RootNode();
            QueryRow[] viaInterface = (QueryRow[])((ResponseType.Success)Run(root.runQuery(TitleIs("lib_query", "beta"), new QueryRow[0]))).Item;
            Assert.Equal("beta", viaInterface.Single().document.fields.title.stringValue);
        }

        [Fact]
        public void QueryCompositeFilterOrderLimitAndDescendants()
        {
            // Descendant query over every "kids" collection: red and age > 7 keeps k2(9), k3(11)
            // and k5(8), dropping k1 (7 is not greater than 7) and k4 (blue).
            backend.Write("lib_deep/p/kids/k1", Fields(("age", 7), ("team", "red")));
            backend.Write("lib_deep/p/kids/k2", Fields(("age", 9), ("team", "red")));
            backend.Write("lib_deep/p/kids/k3", Fields(("age", 11), ("team", "red")));
            backend.Write("lib_deep/p/kids/k4", Fields(("age", 10), ("team", "blue")));
            backend.Write("lib_other/kids/k5", Fields(("age", 8), ("team", "red")));

            QueryFilter where = CompositeFilter("AND", new[]
            {
                FieldFilter("team", "EQUAL", new Field("team", FireType.StringValue, "red")),
                FieldFilter("age", "GREATER_THAN", new Field("age", FireType.Number, 7)),
            });
            var order = FSharpOption<Tuple<string, string>[]>.Some(new[] { Tuple.Create("age", "DESCENDING") });
            // Ordered by age descending this gives k3, k2, k5, and the limit of 2 cuts it to k3
            // and k2, so k5 from another parent never shows.
            QueryValue query = new QueryValue(new QueryField("kids", true, FSharpOption<QueryFilter>.Some(where), order, FSharpOption<int>.Some(2)), null, null);
            JArray rows = JArray.Parse(Ok(Run(new RootNode().runQuery(query))));
            Assert.Equal(new[] { "k3", "k2" }, rows.Select(r => ((string)r["document"]["name"]).Split('/').Last()));

            QueryValue direct = new QueryValue(new QueryField("kids", false, null, null, null), null, null);
            // Run from the lib_deep/p node without descendants, the query sees only that parent's
            // kids: k1 to k4, four rows.
            Assert.Equal(4, JArray.Parse(Ok(Run(new RootNode().Collection("lib_deep").Document("p").runQuery(direct)))).Count);
        }

        [Fact]
        public void CreatesDocumentsWithAndWithoutId()
        {
            // FireType.Number with 4 is stored as integerValue "4", as the Read below checks.
            Field[] fields = { new Field("title", FireType.StringValue, "made"), new Field("count", FireType.Number, 4) };
            ICollection collection = new RootNode().Collection("lib_create");
            string named = Ok(Run(collection.createDocument("given", fields)));
            Assert.Equal(Documents + "lib_create/given", (string)JObject.Parse(named)["name"]);
            Assert.Equal("4", (string)backend.Read("lib_create/given")["count"]["integerValue"]);

            // The generated id must differ from "given", and the document must be stored under it.
            string auto = Ok(Run(((ICollection)new RootNode().Collection("lib_create")).createAutoIDDocument(fields)));
            string id = ((string)JObject.Parse(auto)["name"]).Split('/').Last();
            Assert.NotEqual("given", id);
            Assert.Equal("made", (string)backend.Read("lib_create/" + id)["title"]["stringValue"]);

            // The FSharpOption overload with an id that already exists must fail with 409, not
            // overwrite.
            Assert.Equal(409, Fail(Run(new RootNode().Collection("lib_create").createDocument(FSharpOption<string>.Some("given"), fields)))[0]);
            // Reusing the earlier collection node checks that a previous create leaves nothing on
            // it that spoils the next one.
            Ok(Run(collection.createDocument("second", fields)));
            Assert.Equal("made", (string)backend.Read("lib_create/second")["title"]["stringValue"]);
        }

        [Fact]
        public void UpdateChangesOnlyTheMaskedFields()
        {
            backend.Write("lib_update/u", Fields(("title", "old"), ("keep", "kept")));
            // Only title is sent, so "keep" must survive; updates write just the listed fields.
            Ok(Run(new RootNode().Collection("lib_update").Document("u").updateDocument(new[] { new Field("title", FireType.StringValue, "new") })));
            JObject stored = backend.Read("lib_update/u");
            Assert.Equal("new", (string)stored["title"]["stringValue"]);
            Assert.Equal("kept", (string)stored["keep"]["stringValue"]);
        }

        [Fact]
        public void DeletesDocuments()
        {
            backend.Write("lib_delete/d", Fields(("title", "gone")));
            // After a delete the document is gone from the back end and a read gives 404.
            Ok(Run(((IDocument)new RootNode().Collection("lib_delete").Document("d")).deleteDocument()));
            Assert.Null(backend.Read("lib_delete/d"));
            Assert.Equal(404, Fail(Run(new RootNode().Collection("lib_delete").Document("d").getDocuments()))[0]);
        }

        [Fact]
        public void ReadsAndWritesByReference()
        {
            backend.Write("lib_ref/r", Fields(("title", "referenced"), ("other", "x")));
            Assert.Contains("referenced", Ok(Run(new RootNode().getDataFromReference(Documents + "lib_ref/r"))));
            TitleDoc typed = (TitleDoc)((ResponseType.Success)Run(new RootNode().getObjectDataFromReference(Documents + "lib_ref/r", new TitleDoc()))).Item;
            Assert.Equal("referenced", typed.fields.title.stringValue);

            // Unlike updateDocument, setting by reference replaces the whole document, so "other"
            // disappears.
            Ok(Run(new RootNode().setDataToReference(Documents + "lib_ref/r", new[] { new Field("title", FireType.StringValue, "set") })));
            JObject stored = backend.Read("lib_ref/r");
            Assert.Equal("set", (string)stored["title"]["stringValue"]);
            Assert.Null(stored["other"]);
        }

        [Fact]
        public void ListensToDocumentsAndQueryTargets()
        {
            backend.Write("lib_listen/l1", Fields(("title", "watched")));
            backend.Write("lib_listen/l2", Fields(("title", "other")));

            var docs = FSharpOption<DocumentsTarget>.Some(new DocumentsTarget(FSharpOption<string[]>.Some(new[] { Documents + "lib_listen/l1" })));
            // A documents target naming only l1, with target id 3.
            Target byName = new Target(null, null, FSharpOption<bool>.Some(true), FSharpOption<int>.Some(3), docs, null);
            JArray changes = JArray.Parse(Ok(Run(new RootNode().listen(new ListenRequest(null, null, FSharpOption<Target>.Some(byName))))));
            Assert.Equal(new[] { Documents + "lib_listen/l1" }, changes.Select(c => (string)c["documentChange"]?["document"]?["name"]).Where(n => n != null));
            // The first change echoes the target id, and of the two seeded documents only l1 is
            // reported.
            Assert.Equal(3, (int)changes.First()["targetChange"]["targetIds"][0]);

            QueryFilter where = FieldFilter("title", "EQUAL", new Field("title", FireType.StringValue, "other"));
            // A query target needs the documents path without its trailing slash as parent; the
            // filter on title "other" matches only l2, under target id 4.
            QueryTarget query = new QueryTarget(FSharpOption<string>.Some(Documents.TrimEnd('/')), FSharpOption<QueryField>.Some(new QueryField("lib_listen", false, FSharpOption<QueryFilter>.Some(where), null, null)));
            Target byQuery = new Target(null, FSharpOption<QueryTarget>.Some(query), null, FSharpOption<int>.Some(4), null, null);
            JArray queried = JArray.Parse(Ok(Run(new RootNode().listen(new ListenRequest(null, null, FSharpOption<Target>.Some(byQuery))))));
            Assert.Equal(new[] { Documents + "lib_listen/l2" }, queried.Select(c => (string)c["documentChange"]?["document"]?["name"]).Where(n => n != null));
        }

        [Fact]
        public void AuthSignsUpSignsInResetsAndRefreshes()
        {
            FireAuth auth = new FireAuth();
            // Sign-up must return a local id and create the account in the back end; the same
            // address again must fail with EMAIL_EXISTS.
            ResponseType signedUp = Run(auth.signUp(new Credential("lib.new@example.com", "secret123", true)));
            Assert.True(signedUp.IsSuccess, signedUp.ToString());
            Assert.False(string.IsNullOrEmpty(((AuthResponse)((ResponseType.Success)signedUp).Item).localId));
            Assert.True(backend.HasAccount("lib.new@example.com"));
            Assert.Equal("EMAIL_EXISTS", Fail(Run(auth.signUp(new Credential("lib.new@example.com", "secret123", true))))[1]);

            object[] wrong = Fail(Run(auth.signIn(new Credential("lib.new@example.com", "wrong-pass", true))));
            Assert.Equal(new object[] { 400, "INVALID_PASSWORD" }, wrong);
            ResponseType signedIn = Run(auth.signIn(new Credential("lib.new@example.com", "secret123", true)));
            Assert.Equal("lib.new@example.com", ((AuthResponse)((ResponseType.Success)signedIn).Item).email);

            Assert.True(Run(auth.forgotPassword("lib.new@example.com")));
            // forgotPassword is true for a known address and false for an unknown one.
            Assert.False(Run(auth.forgotPassword("nobody@example.com")));
            // The unknown address was tried last, yet the last recorded mail is the known one, so
            // a failed reset records nothing.
            Assert.Equal("lib.new@example.com", backend.ResetMails.Last());

            backend.Write("lib_auth/a", Fields(("title", "private")));
            // After the back end drops its tokens, the token the library got from the sign-in
            // above is refused with 401; reAuth must get a new one before the same read works.
            backend.ExpireTokens();
            Assert.Equal(401, Fail(Run(new RootNode().Collection("lib_auth").Document("a").getDocuments()))[0]);
            ResponseType refreshed = Run(auth.reAuth());
            Assert.True(refreshed.IsSuccess, refreshed.ToString());
            Assert.Contains("private", Ok(Run(new RootNode().Collection("lib_auth").Document("a").getDocuments())));
        }

        [Fact]
        public void StorageUploadsAndDownloadsByToken()
        {
            byte[] picture = Encoding.UTF8.GetBytes("not really a png");
            FireStorage folder = new FireStorage().folder("schools").folder("s1");
            // The chosen MIME type must reach the back end, which stores the upload's content type
            // and echoes it as "image/png".
            folder.setMime(StorageDocument.MimeType.Png);
            string reply = Ok(Run(folder.uploadFile(new MemoryStream(picture), "pic.png")));
            StorageDocument.StorageResponse stored = Newtonsoft.Json.JsonConvert.DeserializeObject<StorageDocument.StorageResponse>(reply);
            Assert.Contains("\"image/png\"", reply);

            using HttpClient http = new HttpClient();
            // A plain HttpClient sends no Authorization header, so this download succeeds only
            // because the token from the upload reply matches.
            HttpResponseMessage download = http.GetAsync(folder.getDownloadUrl() + "?alt=media&token=" + stored.downloadTokens).Result;
            Assert.Equal(picture, download.Content.ReadAsByteArrayAsync().Result);
        }
    }
}
