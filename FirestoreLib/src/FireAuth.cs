using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net.Http;
using System.Text;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Newtonsoft.Json;
using static FirestoreLib.FireAuthModel;
using static FirestoreLib.FireDocument;
using static FirestoreLib.FireQueryModule;

namespace FirestoreLib
{
    public static partial class FireLibrary
    {
        /// <summary>
        /// Email and password accounts of Firebase Auth. A successful sign-up, sign-in or refresh
        /// stores the tokens in the shared state and puts the id token on the shared clients, so
        /// every later Firestore and Storage request is authorised.
        /// </summary>
        [Serializable]
        public class FireAuth
        {
            public FSharpAsync<ResponseType> signUp(Credential cred)
            {
                return this.accountAction(FireLibrary.utils.signUpUrl, cred);
            }

            public FSharpAsync<ResponseType> signIn(Credential cred)
            {
                return this.accountAction(FireLibrary.utils.signInUrl, cred);
            }

            /// <summary>
            /// Asks for a password-reset mail; true when the service accepted the address.
            /// </summary>
            public FSharpAsync<bool> forgotPassword(string email)
            {
                FSharpAsyncBuilder builder = ExtraTopLevelOperators.DefaultAsyncBuilder;
                return builder.Delay(FuncConvert.FromFunc<Unit, FSharpAsync<bool>>(unitVar =>
                {
                    Dictionary<string, object> body = new Dictionary<string, object> { { "requestType", "PASSWORD_RESET" }, { "email", email } };
                    FSharpAsync<HttpResponseMessage> post = FSharpAsync.AwaitTask(client.PostAsync(new Uri(this.addKey(FireLibrary.utils.forgotPasswordUrl)), this.jsonContent(body)));
                    return builder.Bind(post, FuncConvert.FromFunc<HttpResponseMessage, FSharpAsync<bool>>(resp => builder.Return(resp.IsSuccessStatusCode)));
                }));
            }

            /// <summary>
            /// Trades the stored refresh token for new tokens. Success carries the stored
            /// AuthResponse with the new tokens.
            /// </summary>
            public FSharpAsync<ResponseType> reAuth()
            {
                FSharpAsyncBuilder builder = ExtraTopLevelOperators.DefaultAsyncBuilder;
                return builder.Delay(new RefreshTokenFlow { @this = this, Builder = builder });
            }

            /// <summary>
            /// Puts back a session saved before a restart, so that reAuth and the shared clients
            /// use its tokens.
            /// </summary>
            public void restore(AuthResponse auth)
            {
                FireLibrary.authResponse = auth;
                FireLibrary.accessToken = auth.idToken;
                FireLibrary.authenticate();
                FireLibrary.authenticateStorage();
            }

            internal FSharpAsync<ResponseType> accountAction(string url, Credential cred)
            {
                FSharpAsyncBuilder builder = ExtraTopLevelOperators.DefaultAsyncBuilder;
                return builder.Delay(FuncConvert.FromFunc<Unit, FSharpAsync<ResponseType>>(unitVar =>
                {
                    // The service names the user's address "email"; the credential calls it
                    // username.
                    Dictionary<string, object> body = new Dictionary<string, object> { { "email", cred.username }, { "password", cred.password }, { "returnSecureToken", cred.returnSecureToken } };
                    FSharpAsync<HttpResponseMessage> post = FSharpAsync.AwaitTask(client.PostAsync(new Uri(this.addKey(url)), this.jsonContent(body)));
                    return builder.Bind(post, FuncConvert.FromFunc<HttpResponseMessage, FSharpAsync<ResponseType>>(resp =>
                    {
                        ResponseType result = this.getResponse(resp);
                        if (result is ResponseType.Success success)
                        {
                            this.restore(JsonConvert.DeserializeObject<AuthResponse>((string)success.item));
                            result = ResponseType.NewSuccess(FireLibrary.authResponse);
                        }
                        return builder.Return(result);
                    }));
                }));
            }

            internal StringContent jsonContent(Dictionary<string, object> body)
            {
                return new StringContent(JsonConvert.SerializeObject(body), Encoding.UTF8, FireLibrary.mediaType);
            }

            /// <summary>
            /// Auth replies carry the same error document as Firestore's, so they are read the
            /// same way.
            /// </summary>
            internal ResponseType getResponse(HttpResponseMessage resp)
            {
                return new RootNode().getResponse(resp);
            }

            internal Dictionary<string, string> getRefreshDict(AuthResponse auth)
            {
                return new Dictionary<string, string> { { "grant_type", "refresh_token" }, { "refresh_token", auth.refreshToken } };
            }

            internal string addKey(string url)
            {
                return url + "?key=" + FireLibrary.authKey;
            }
        }

        /// <summary>
        /// A place in the project's Cloud Storage bucket. folder appends one path segment to this
        /// same object and returns it, as RootNode's path calls do; uploadFile appends the file
        /// name, so getDownloadUrl afterwards names the uploaded file.
        /// </summary>
        [Serializable]
        public class FireStorage
        {
            internal string path = "";

            internal StorageDocument.MimeType mime = StorageDocument.MimeType.Bin;

            internal string bucket = FireLibrary.projectId + ".appspot.com";

            public FireStorage folder(string name)
            {
                this.path = this.path == "" ? name : this.path + FireLibrary.slash + name;
                return this;
            }

            public void setMime(StorageDocument.MimeType mime)
            {
                this.mime = mime;
            }

            /// <summary>
            /// Uploads the whole stream as the file name in this folder. Success carries the
            /// reply's JSON text (a StorageResponse).
            /// </summary>
            public FSharpAsync<ResponseType> uploadFile(Stream stream, string name)
            {
                this.folder(name);
                string url = FireLibrary.utils.m_baseStorage + this.bucket + "/o?name=" + Uri.EscapeDataString(this.path);
                FSharpAsyncBuilder builder = ExtraTopLevelOperators.DefaultAsyncBuilder;
                return builder.Delay(FuncConvert.FromFunc<Unit, FSharpAsync<ResponseType>>(unitVar =>
                {
                    StreamContent content = new StreamContent(stream);
                    content.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue(StorageDocument.getMime(this.mime));
                    FSharpAsync<HttpResponseMessage> post = FSharpAsync.AwaitTask(storageClient.PostAsync(new Uri(url), content));
                    return builder.Bind(post, FuncConvert.FromFunc<HttpResponseMessage, FSharpAsync<ResponseType>>(resp => builder.Return(new RootNode().getResponse(resp))));
                }));
            }

            public string getDownloadUrl()
            {
                return FireLibrary.utils.m_baseStorage + this.bucket + "/o/" + Uri.EscapeDataString(this.path);
            }
        }

        internal sealed partial class ReAuthResponseHandler
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FireAuth @this;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpAsyncBuilder Builder;

            [DebuggerNonUserCode]
            internal ReAuthResponseHandler(FireAuth @this, FSharpAsyncBuilder builder)
            {
                this.@this = @this;
                this.Builder = builder;
            }
        }

        /// <summary>
        /// Completes the refresh with the result the reply handler made.
        /// </summary>
        [Serializable]
        internal sealed class ReturnErrorState : FSharpFunc<AsyncActivation<ResponseType>, AsyncReturn>
        {
            public ResponseType value;
            internal ReturnErrorState(ResponseType value) { this.value = value; }
            public override AsyncReturn Invoke(AsyncActivation<ResponseType> ctxt) => ctxt.OnSuccess(value);
        }

        [Serializable]
        internal sealed class ReturnSuccessState : FSharpFunc<AsyncActivation<ResponseType>, AsyncReturn>
        {
            public ResponseType value;
            internal ReturnSuccessState(ResponseType value) { this.value = value; }
            public override AsyncReturn Invoke(AsyncActivation<ResponseType> ctxt) => ctxt.OnSuccess(value);
        }

        /// <summary>
        /// The refresh request is a form post.
        /// </summary>
        [Serializable]
        internal sealed class ReAuthContentBuilder : FSharpFunc<IEnumerable<KeyValuePair<string, string>>, FormUrlEncodedContent>
        {
            public FireAuth @this;
            internal ReAuthContentBuilder(FireAuth @this) { this.@this = @this; }
            public override FormUrlEncodedContent Invoke(IEnumerable<KeyValuePair<string, string>> pairs) => new FormUrlEncodedContent(pairs);
        }

        /// <summary>
        /// The token service must not see the expired id token, so the refresh first takes the
        /// Authorization header off the shared client.
        /// </summary>
        [Serializable]
        internal sealed class RemoveAuthThenComplete : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            public FSharpAsyncBuilder Builder;
            internal RemoveAuthThenComplete(FSharpAsyncBuilder builder) { this.Builder = builder; }
            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                client.DefaultRequestHeaders.Authorization = null;
                return Builder.Zero();
            }
        }

        [Serializable]
        internal sealed class IgnoreExceptionHandler : FSharpFunc<Exception, FSharpAsync<Unit>>
        {
            public FSharpAsyncBuilder Builder;
            internal IgnoreExceptionHandler(FSharpAsyncBuilder builder) { this.Builder = builder; }
            public override FSharpAsync<Unit> Invoke(Exception exn) => Builder.Zero();
        }

        [Serializable]
        internal sealed class SomeCatchHandlerAsync : FSharpFunc<Exception, FSharpOption<FSharpAsync<Unit>>>
        {
            public FSharpFunc<Exception, FSharpAsync<Unit>> catchHandler;
            internal SomeCatchHandlerAsync(FSharpFunc<Exception, FSharpAsync<Unit>> catchHandler) { this.catchHandler = catchHandler; }
            public override FSharpOption<FSharpAsync<Unit>> Invoke(Exception exn) => FSharpOption<FSharpAsync<Unit>>.Some(catchHandler.Invoke(exn));
        }

        [Serializable]
        internal sealed class TryWithUnitAsync : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            public FSharpAsync<Unit> computation;
            public FSharpFunc<Exception, FSharpOption<FSharpAsync<Unit>>> catchFunction;
            internal TryWithUnitAsync(FSharpAsync<Unit> computation, FSharpFunc<Exception, FSharpOption<FSharpAsync<Unit>>> catchFunction)
            {
                this.computation = computation;
                this.catchFunction = catchFunction;
            }
            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) => AsyncPrimitives.TryWith(ctxt, computation, catchFunction);
        }

        /// <summary>
        /// Maps a reply through getDataResponse, so a success carries the body read as TData.
        /// </summary>
        [Serializable]
        internal sealed class DataResponseMapper<TData> : FSharpFunc<HttpResponseMessage, FSharpAsync<ResponseType>>
        {
            public RootNode @this;
            public TData t;
            internal DataResponseMapper(RootNode @this, TData t) { this.@this = @this; this.t = t; }
            public override FSharpAsync<ResponseType> Invoke(HttpResponseMessage resp) => AsyncPrimitives.MakeAsync(new DataSuccessContinuation(@this.getDataResponse(resp, t)));
        }

        /// <summary>
        /// GET of the node's url, read as TData.
        /// </summary>
        [Serializable]
        internal sealed class GetRequestAsync<TData> : FSharpFunc<Unit, FSharpAsync<ResponseType>>
        {
            public RootNode @this;
            public TData t;
            public FSharpAsyncBuilder AsyncBuilder;
            internal GetRequestAsync(RootNode @this, TData t, FSharpAsyncBuilder asyncBuilder) { this.@this = @this; this.t = t; this.AsyncBuilder = asyncBuilder; }
            public override FSharpAsync<ResponseType> Invoke(Unit unitVar)
            {
                FSharpAsync<HttpResponseMessage> getRequest = FSharpAsync.AwaitTask(client.GetAsync(new Uri(@this.url)));
                return AsyncPrimitives.MakeAsync(new GetBindContinuation(getRequest, new DataResponseMapper<TData>(@this, t)));
            }
        }

        /// <summary>
        /// runQuery under the node's url, read as TData.
        /// </summary>
        [Serializable]
        internal sealed class RunQueryRequest<TData> : FSharpFunc<Unit, FSharpAsync<ResponseType>>
        {
            public RootNode @this;
            public QueryValue query;
            public TData t;
            public FSharpAsyncBuilder AsyncBuilder;
            internal RunQueryRequest(RootNode @this, QueryValue query, TData t, FSharpAsyncBuilder asyncBuilder) { this.@this = @this; this.query = query; this.t = t; this.AsyncBuilder = asyncBuilder; }
            public override FSharpAsync<ResponseType> Invoke(Unit unitVar)
            {
                StringContent content = @this.getPostContent(new QueryMask(query).getQueryMask);
                FSharpAsync<HttpResponseMessage> postRequest = FSharpAsync.AwaitTask(client.PostAsync(new Uri(@this.url + ":runQuery"), content));
                return AsyncPrimitives.MakeAsync(new QueryBindContinuation(postRequest, new DataResponseMapper<TData>(@this, t)));
            }
        }

        /// <summary>
        /// GET of a document by its full reference, read as TData.
        /// </summary>
        [Serializable]
        internal sealed class GetByReferenceRequest<TData> : FSharpFunc<Unit, FSharpAsync<ResponseType>>
        {
            public RootNode @this;
            public string refParam;
            public TData t;
            public FSharpAsyncBuilder AsyncBuilder;
            internal GetByReferenceRequest(RootNode @this, string refParam, TData t, FSharpAsyncBuilder asyncBuilder) { this.@this = @this; this.refParam = refParam; this.t = t; this.AsyncBuilder = asyncBuilder; }
            public override FSharpAsync<ResponseType> Invoke(Unit unitVar)
            {
                FSharpAsync<HttpResponseMessage> getRequest = FSharpAsync.AwaitTask(client.GetAsync(new Uri(@this.refUrl + refParam)));
                return AsyncPrimitives.MakeAsync(new BindGetResponse(getRequest, new DataResponseMapper<TData>(@this, t)));
            }
        }

        internal sealed partial class PatchDocumentRequest
        {
            public PatchDocumentRequest(RootNode @this, string refParam, FireDocument.Field[] fields, FSharpAsyncBuilder builder)
            {
                this.@this = @this;
                this.refParam = refParam;
                this.fields = fields;
                this.Builder = builder;
            }

            /// <summary>
            /// Writes the document named by refParam with exactly these fields (a PATCH with no
            /// update mask replaces the whole document, or creates it).
            /// </summary>
            public override FSharpAsync<ResponseType> Invoke(Unit unitVar)
            {
                StringContent content = this.@this.getPostContent<Dictionary<string, object>>(new DocumentMask(fields).fields);
                HttpRequestMessage request = new HttpRequestMessage(new HttpMethod("PATCH"), new Uri(this.@this.refUrl + this.refParam));
                request.Content = content;
                FSharpAsync<HttpResponseMessage> awaitTask = FSharpAsync.AwaitTask(client.SendAsync(request));
                return AsyncPrimitives.MakeAsync(new BindDocumentResponse(awaitTask, new DocumentResponseHandler(this.@this, this.Builder)));
            }
        }
    }
}
