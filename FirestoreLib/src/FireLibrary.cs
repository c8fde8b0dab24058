/*
 * Builds Firestore REST request URLs and turns HTTP replies into results, using settings and HTTP
 * clients shared by the whole process. The static members hold the project id, API key,
 * environment, bearer token and the two shared clients. Call init before creating a RootNode,
 * because the constructor reads projectId. Each RootNode keeps one mutable url: Collection,
 * Document and the filter methods append path segments and query parameters to it and return the
 * same node. The action methods then wrap the node in deferred F# async computations, and
 * getResponse turns each HTTP reply into either a Success carrying the body or an Error carrying
 * the status code and message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using Microsoft.FSharp.Core;
using Microsoft.FSharp.Control;

using Microsoft.FSharp.Collections;

namespace FirestoreLib
{
    public static partial class FireLibrary
    {
        /// <summary>
        /// Every RootNode shares this one client, so the Authorization header set by authenticate
        /// applies to every request sent through it.
        /// </summary>
        internal static System.Net.Http.HttpClient client { get; }
            = Session.SessionState.PrimaryHttpClient;

        /// <summary>
        /// A second shared client whose Authorization header is set only by authenticateStorage,
        /// not by authenticate.
        /// </summary>
        internal static System.Net.Http.HttpClient storageClient { get; }
            = Session.SessionState.StorageHttpClient;

        /// <summary>
        /// Supplies baseUrl, documentStr and m_firestoreBaseUrl, which the RootNode constructor
        /// joins into the starting URLs.
        /// </summary>
        internal static ServiceUtils.Constants utils { get; }
            = Session.SessionState.UrlConstants;

        /// <summary>
        /// Read when each RootNode is constructed, so a later init does not change nodes that
        /// already exist. If it is still null, C# string concatenation treats it as empty.
        /// </summary>
        internal static string projectId { get; set; }

        /// <summary>
        /// Set by init together with projectId and env.
        /// </summary>
        internal static string authKey { get; set; }

        internal static string env { get; set; }

        /// <summary>
        /// Read only when authenticate or authenticateStorage builds a header, so assigning a new
        /// token has no effect on requests until one of those is called again.
        /// </summary>
        internal static string accessToken { get; set; }

        internal static FireAuthModel.AuthResponse authResponse { get; set; }

        /// <summary>
        /// Request bodies are JSON, and path segments are joined with a slash.
        /// </summary>
        internal static string mediaType = "application/json";

        internal static string slash = "/";

        /// <summary>
        /// Chooses the Firebase project and its web API key for every later request.
        /// </summary>
        public static void init(string projectId, string apiKey, string env)
        {
            FireLibrary.projectId = projectId;
            FireLibrary.authKey = apiKey;
            FireLibrary.env = env;
        }

        /// <summary>
        /// Puts the current id token on the shared clients. The header is replaced, not added, so
        /// a refreshed token takes the place of the old one.
        /// </summary>
        internal static void authenticate()
        {
            client.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", accessToken);
        }

        internal static void authenticateStorage()
        {
            // The storage client keeps its own header, so after a token change both this method
            // and authenticate must run for both clients to carry the new token.
            storageClient.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", accessToken);
        }

        /// <summary>
        /// The path, query and storage objects that every caller builds from.
        /// </summary>
        public interface IRoot : ICollection, IDocument
        {
            /// <summary>
            /// Returns the node itself through its self-reference, including any segments already
            /// appended; it does not reset to the documents root.
            /// </summary>
            ICollection Root();
        }

        [Serializable]
        public partial class RootNode : FireLibrary.IRoot
        {
            /// <summary>
            /// Self-reference cell. It is created empty and filled as the constructor's last step,
            /// so that Root and formUrl can return this node through CheckThis.
            /// </summary>
            internal Microsoft.FSharp.Core.FSharpRef<FireLibrary.RootNode> @this;

            /// <summary>
            /// Grows with every segment and query parameter and is never reset, so a node describes
            /// a single path; start from a new node for each new path.
            /// </summary>
            internal string url;
            internal string refUrl;
            
            /// <summary>
            /// Copy of the starting documents-root URL, which stays unchanged while url grows.
            /// </summary>
            internal string databaseUrl;

            /// <summary>
            /// A new node stands at the project's documents root, so each path is built on a
            /// fresh node. References are full resource names ("projects/…") read from refUrl.
            /// </summary>
            public RootNode()
            {
                this.@this = new Microsoft.FSharp.Core.FSharpRef<FireLibrary.RootNode>(null);
                // With projectId "p" this is baseUrl + "p" + documentStr, the collection-free root
                // that each later path segment is appended to.
                this.url = FireLibrary.utils.baseUrl + FireLibrary.projectId + FireLibrary.utils.documentStr;
                this.databaseUrl = this.url;
                this.refUrl = FireLibrary.utils.m_firestoreBaseUrl;
                this.@this.contents = this;
            }

            public FireLibrary.ICollection Root()
            {
                return LanguagePrimitives.IntrinsicFunctions.CheckThis<FireLibrary.RootNode>(this.@this.contents);
            }

            public void addFilter<T>(FireDocument.FilterParam q, T v, FireDocument.ParamType p)
            {
                // Passes the value boxed inside a tuple to FilterAction. The ICollection version
                // of addFilter instead calls addFilterAction directly.
                FSharpFunc<Tuple<FireDocument.FilterParam, object, FireDocument.ParamType>, Microsoft.FSharp.Core.Unit> filter = new FireLibrary.FilterAction(this);
                filter.Invoke(new Tuple<FireDocument.FilterParam, object, FireDocument.ParamType>(q, v, p));
            }

            public void addConsistencySelector(FireDocument.ConsistencySel c, string v, FireDocument.ParamType p)
            {
                this.addConsistencySelectorAction(c, v, p);
            }

            /// <summary>
            /// Collection and Document both only append the name, so
            /// Collection("users").Document("alice") turns url into root + "/users/alice". Nothing
            /// checks that segments alternate between collections and documents.
            /// </summary>
            public FireLibrary.RootNode Collection(string name)
            {
                return this.formUrl(name);
            }

            public FireLibrary.RootNode Document(string name)
            {
                return this.formUrl(name);
            }

            public FSharpAsync<FireDocument.ResponseType> listen(ListenDocument.ListenRequest req)
            {
                return this.listenAction(req);
            }

            public FSharpAsync<FireDocument.ResponseType> getDocuments()
            {
                return this.getDocumentsAction();
            }

            public FSharpAsync<FireDocument.ResponseType> runQuery(FireQueryModule.QueryValue query)
            {
                return this.runQueryAction(query);
            }

            public FSharpAsync<FireDocument.ResponseType> updateDocument(FireDocument.Field[] fields)
            {
                return this.updateDocumentAction(fields);
            }

            /// <summary>
            /// Some(id) requests a document with that id, while a null option (None) is passed by
            /// createAutoIDDocument.
            /// </summary>
            public FSharpAsync<FireDocument.ResponseType> createDocument(FSharpOption<string> id, FireDocument.Field[] fields)
            {
                return this.createDocumentAction(id, fields);
            }

            public FSharpAsync<FireDocument.ResponseType> deleteDocument()
            {
                return this.deleteDocumentAction();
            }

            public FSharpAsync<FireDocument.ResponseType> getDataFromReference(string refParam)
            {
                return this.getDataFromReferenceAction(refParam);
            }

            public FSharpAsync<FireDocument.ResponseType> setDataToReference(string refParam, FireDocument.Field[] fields)
            {
                return this.setDataToReferenceAction(refParam, fields);
            }

            public FSharpAsync<FireDocument.ResponseType> getObjectDocument<T>(T t)
            {
                return this.getObjectDocumentsAction<T>(t);
            }

            public FSharpAsync<FireDocument.ResponseType> runObjectQuery<T>(FireQueryModule.QueryValue query, T t)
            {
                return this.runObjectQueryAction<T>(query, t);
            }

            public FSharpAsync<FireDocument.ResponseType> getObjectDataFromReference<T>(string refParam, T t)
            {
                return this.getObjectDataFromReferenceAction<T>(refParam, t);
            }

            /// <summary>
            /// The explicit interface forms also return this same mutated node, now typed as the
            /// interface.
            /// </summary>
            FireLibrary.IDocument FireLibrary.ICollection.Doc(string name)
            {
                return this.formUrl(name);
            }

            FireLibrary.ICollection FireLibrary.IDocument.Col(string name)
            {
                return this.formUrl(name);
            }

            FSharpAsync<FireDocument.ResponseType> FireLibrary.IDocument.getDocument<T>(T t)
            {
                return this.getObjectDocumentsAction<T>(t);
            }

            /// <summary>
            /// Reading one document and reading a collection as typed objects both go through
            /// getObjectDocumentsAction; only the url built so far tells them apart.
            /// </summary>
            FSharpAsync<FireDocument.ResponseType> FireLibrary.ICollection.getDocuments<T>(T t)
            {
                return this.getObjectDocumentsAction<T>(t);
            }

            FSharpAsync<FireDocument.ResponseType> FireLibrary.ICollection.createDocument(string ID, FireDocument.Field[] fields)
            {
                return this.createDocumentAction(FSharpOption<string>.Some(ID), fields);
            }

            FSharpAsync<FireDocument.ResponseType> FireLibrary.ICollection.createAutoIDDocument(FireDocument.Field[] fields)
            {
                // In F#, null is how the option None is represented, so no id is supplied here.
                FSharpOption<string> noId = null;
                return this.createDocumentAction(noId, fields);
            }

            FSharpAsync<FireDocument.ResponseType> FireLibrary.IDocument.updateDocument(FireDocument.Field[] fields)
            {
                return this.updateDocumentAction(fields);
            }

            FSharpAsync<FireDocument.ResponseType> FireLibrary.IDocument.deleteDocument()
            {
                return this.deleteDocumentAction();
            }

            FSharpAsync<FireDocument.ResponseType> FireLibrary.IDocument.runQuery<T>(FireQueryModule.QueryValue query, T t)
            {
                return this.runObjectQueryAction<T>(query, t);
            }

            void FireLibrary.ICollection.addFilter(FireDocument.FilterParam q, object v, FireDocument.ParamType p)
            {
                this.addFilterAction(q, v, p);
            }

            void FireLibrary.ICollection.addConsistencySelector(FireDocument.ConsistencySel c, string v, FireDocument.ParamType p)
            {
                this.addConsistencySelectorAction(c, v, p);
            }

            internal System.Net.Http.StringContent getPostContent<T>(T dict)
            {
                // Uses Json.NET with its default settings; the result is sent as UTF-8 with the
                // JSON media type.
                string json = Newtonsoft.Json.JsonConvert.SerializeObject(dict);
                System.Net.Http.StringContent content = new System.Net.Http.StringContent(json, Encoding.UTF8, FireLibrary.mediaType);
                return content;
            }

            internal string addParam(string p_Id, string p_Val)
            {
                // Returns a new string and leaves url untouched. It always uses "?", so
                // addParam("key", "k") yields url + "?key=k".
                return string.Concat(this.url + "?" + p_Id + "=", p_Val);
            }

            internal string getParamType(FireDocument.ParamType param)
            {
                // The first parameter on a URL must be marked First so the query string starts
                // with "?"; every later parameter is joined with "&".
                if (param.IsFirst)
                {
                    return "?";
                }
                return "&";
            }

            internal void addFilterParam(string p_Id, string p_Val, FireDocument.ParamType param)
            {
                // Starting from ".../users", adding pageSize 10 as First gives
                // ".../users?pageSize=10", and then orderBy "name" gives
                // ".../users?pageSize=10&orderBy=name".
                this.url = string.Concat(this.url + this.getParamType(param) + p_Id + "=", p_Val);
            }

            internal FireLibrary.RootNode formUrl(string name)
            {
                this.url = string.Concat(this.url, FireLibrary.slash) + name;
                return LanguagePrimitives.IntrinsicFunctions.CheckThis<FireLibrary.RootNode>(this.@this.contents);
            }

            /// <summary>
            /// Maps each filter kind to its REST query parameter name, converting the value with
            /// ToString except for masks.
            /// </summary>
            internal void addFilterAction(FireDocument.FilterParam q, object v, FireDocument.ParamType param)
            {
                if (q.IsPageToken)
                {
                    this.addFilterParam("pageToken", v.ToString(), param);
                    return;
                }
                else if (q.IsOrderBy)
                {
                    this.addFilterParam("orderBy", v.ToString(), param);
                    return;
                }
                else if (q.IsMask)
                {
                    // The mask value must be a string[], because any other type makes this cast
                    // throw. Each field path after the first comes with its own parameter name.
                    this.addFilterParam("mask.fieldPaths", (new FireDocument.Mask((string[])v)).fields, param);
                    return;
                }
                else if (q.IsShowMissing)
                {
                    this.addFilterParam("showMissing", v.ToString(), param);
                    return;
                }
                else
                {
                    // Reached for pageSize and for any FilterParam case not tested above.
                    this.addFilterParam("pageSize", v.ToString(), param);
                    return;
                }
            }

            internal void addConsistencySelectorAction(FireDocument.ConsistencySel c, string v, FireDocument.ParamType param)
            {
                // Readtime becomes readTime; any other selector is sent as transaction.
                if (c.IsReadtime)
                {
                    this.addFilterParam("readTime", v, param);
                    return;
                }
                this.addFilterParam("transaction", v, param);
            }

            internal FireDocument.ResponseType getResponse(System.Net.Http.HttpResponseMessage resp)
            {
                if (resp.IsSuccessStatusCode)
                {
                    // Blocks the calling thread until the whole body has been read, then returns
                    // the raw JSON text unparsed.
                    string body = FSharpAsync.RunSynchronously<string>(FSharpAsync.AwaitTask<string>(resp.Content.ReadAsStringAsync()), null, null);
                    return FireDocument.ResponseType.NewSuccess(body);
                }
                // GetHashCode on the status enum gives its underlying number, for example 404 for
                // NotFound.
                int statuscode = resp.StatusCode.GetHashCode();
                string str;
                str = FSharpAsync.RunSynchronously<string>(FSharpAsync.AwaitTask<string>(resp.Content.ReadAsStringAsync()), null, null);
                ErrorResponseModule.ErrorDocument errorDocument;
                try
                {
                    // Tries a single error object first, then falls back to an array and takes its
                    // first element. If the array parse also fails, its exception propagates, and
                    // an empty array throws on indexing.
                    errorDocument = Newtonsoft.Json.JsonConvert.DeserializeObject<ErrorResponseModule.ErrorDocument>(str);
                }
                catch (Exception)
                {
                    ErrorResponseModule.ErrorDocument[] errorDocuments;
                    errorDocuments = Newtonsoft.Json.JsonConvert.DeserializeObject<ErrorResponseModule.ErrorDocument[]>(str);
                    errorDocument = errorDocuments[0];
                }
                // An empty body parses to null; the status line's reason then stands as the message.
                return FireDocument.ResponseType.NewError(new object[] { statuscode, errorDocument == null ? resp.ReasonPhrase : errorDocument.error.message });
            }

            internal FSharpAsync<FireDocument.ResponseType> listenAction(ListenDocument.ListenRequest req)
            {
                // Delay postpones the computation until the returned async is started, and each
                // start runs it again against this node.
                FSharpAsyncBuilder builder = ExtraTopLevelOperators.DefaultAsyncBuilder;
                return builder.Delay<FireDocument.ResponseType>(new FireLibrary.ListenPostAction(this, req, builder));
            }

            internal FSharpAsync<FireDocument.ResponseType> getDocumentsAction()
            {
                FSharpAsyncBuilder builder = ExtraTopLevelOperators.DefaultAsyncBuilder;
                return builder.Delay<FireDocument.ResponseType>(new FireLibrary.GetDocumentAction(this, builder));
            }

            internal FSharpAsync<FireDocument.ResponseType> runQueryAction(FireQueryModule.QueryValue query)
            {
                FSharpAsyncBuilder builder = ExtraTopLevelOperators.DefaultAsyncBuilder;
                return builder.Delay<FireDocument.ResponseType>(new FireLibrary.QueryPostAction(this, query, builder));
            }

            internal FSharpAsync<FireDocument.ResponseType> updateDocumentAction(FireDocument.Field[] fields)
            {
                FSharpAsyncBuilder builder = ExtraTopLevelOperators.DefaultAsyncBuilder;
                // Like the other actions, this only packages the node and its arguments into a
                // deferred computation; nothing is sent when this method returns.
                return builder.Delay<FireDocument.ResponseType>(new FireLibrary.FieldsAction(this, fields, builder));
            }
            
            internal FSharpAsync<FireDocument.ResponseType> createDocumentAction(FSharpOption<string> id, FireDocument.Field[] fields)
            {
                FSharpAsyncBuilder builder = ExtraTopLevelOperators.DefaultAsyncBuilder;
                return builder.Delay<FireDocument.ResponseType>(new FireLibrary.CreateDocumentComputation(this, id, fields, builder));
            }
            
            internal FSharpAsync<FireDocument.ResponseType> deleteDocumentAction()
            {
                FSharpAsyncBuilder builder = ExtraTopLevelOperators.DefaultAsyncBuilder;
                return builder.Delay<FireDocument.ResponseType>(new FireLibrary.DeleteDocumentComputation(this, builder));
            }
            
            internal FSharpAsync<FireDocument.ResponseType> getDataFromReferenceAction(string refParam)
            {
                FSharpAsyncBuilder builder = ExtraTopLevelOperators.DefaultAsyncBuilder;
                // Reference actions receive refParam together with the node, whose refUrl holds
                // the base for full resource names.
                return builder.Delay<FireDocument.ResponseType>(new FireLibrary.GetDocumentComputation(this, refParam, builder));
            }

            internal FSharpAsync<FireDocument.ResponseType> setDataToReferenceAction(string refParam, FireDocument.Field[] fields)
            {
                FSharpAsyncBuilder builder = ExtraTopLevelOperators.DefaultAsyncBuilder;
                // Writing to a reference follows the same deferred pattern, carrying both the
                // reference and the fields to write.
                return builder.Delay<FireDocument.ResponseType>(new FireLibrary.PatchDocumentRequest(this, refParam, fields, builder));
            }
        }
    }
}
