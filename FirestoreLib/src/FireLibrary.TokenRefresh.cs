/*
 * Refreshes the signed-in session's tokens by chaining F# async steps. First the
 * RemoveAuthThenComplete step runs under a try/with, then a POST of form-encoded refresh data goes
 * to the token endpoint. The POST and the handling of its reply run inside a second try/with that
 * turns any exception into an Error result holding 0 and the exception, so the returned async
 * reports failure as a value. On success the reply's JSON gives new ID and refresh tokens, which
 * are written into the shared FireLibrary.authResponse and accessToken before authenticate and
 * authenticateStorage are called. The last part builds the service base URLs, optionally pointed
 * at one back end by an environment variable, and holds process-wide session fields.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Net.Http;
using FirestoreLib;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Newtonsoft.Json;
using static FirestoreLib.FireAuthModel;
using static FirestoreLib.FireDocument;
using static FirestoreLib.FireQueryModule;
using static FirestoreLib.ServiceUtils;

namespace FirestoreLib
{
    public static partial class FireLibrary
    {
        internal sealed partial class ReAuthResponseHandler : FSharpFunc<HttpResponseMessage, FSharpAsync<ResponseType>>
        {
            /// <summary>
            /// Receives the raw HTTP reply once the token POST completes. Nothing here catches
            /// exceptions, but it runs inside the try/with set up by RefreshRequestBuilder, so a
            /// failed JSON parse ends as an Error result rather than a thrown exception.
            /// </summary>
            public override FSharpAsync<ResponseType> Invoke(HttpResponseMessage response)
            {
                // getResponse on the same FireAuth instance classifies the reply, and the branch
                // below depends only on whether it is Error.
                ResponseType result = this.@this.getResponse(response);

                // An error is rebuilt as a new Error around the same item, and no shared token
                // field is touched on this path.
                if (result is ResponseType.Error error)
                {
                    ResponseType errorResult = ResponseType.NewError(error.item);
                    return AsyncPrimitives.MakeAsync<ResponseType>(new ReturnErrorState(errorResult));
                }
                else
                {
                    // Any result that is not Error is treated as Success carrying a string; if it
                    // were another case or payload type, the cast would throw and the enclosing
                    // try/with would map that to an Error.
                    ResponseType.Success success = (ResponseType.Success) result;
                    string json = (string) success.item;
                    ReAuthResponse reAuth = JsonConvert.DeserializeObject<ReAuthResponse>(json);
                    // These writes come before the two authenticate calls, so anything those calls
                    // read from authResponse or accessToken already holds the new tokens.
                    FireLibrary.authResponse.idToken = reAuth.id_token;
                    FireLibrary.authResponse.refreshToken = reAuth.refresh_token;
                    FireLibrary.accessToken = reAuth.id_token;
                    FireLibrary.authenticate();
                    FireLibrary.authenticateStorage();
                    // Success carries FireLibrary.authResponse, which by now holds both new
                    // tokens.
                    ResponseType successResult = ResponseType.NewSuccess(FireLibrary.authResponse);
                    return AsyncPrimitives.MakeAsync<ResponseType>(new ReturnSuccessState(successResult));
                }
            }
        }

        /// <summary>
        /// Async step that runs computation and passes its HttpResponseMessage to binder in the
        /// same activation context; PostFormContinuation uses it to chain the POST to
        /// ReAuthResponseHandler.
        /// </summary>
        [Serializable]
        internal sealed class BindAsyncStep : FSharpFunc<AsyncActivation<ResponseType>, AsyncReturn>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpAsync<HttpResponseMessage> computation;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<HttpResponseMessage, FSharpAsync<ResponseType>> binder;
            [DebuggerNonUserCode]
            internal BindAsyncStep(FSharpAsync<HttpResponseMessage> computation,
                        FSharpFunc<HttpResponseMessage, FSharpAsync<ResponseType>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            /// <summary>
            /// Bind starts computation and hands its result to binder; an exception from either
            /// goes through ctxt to the enclosing try/with.
            /// </summary>
            public override AsyncReturn Invoke(AsyncActivation<ResponseType> ctxt)
            {
                return AsyncPrimitives
                    .Bind<ResponseType, HttpResponseMessage>(ctxt, this.computation, this.binder);
            }
        }

        /// <summary>
        /// Delayed body that sends the refresh form. Because it is wrapped in Builder.Delay,
        /// PostAsync is called only when the async is started, not when it is built, and each start
        /// posts the same uri and content again.
        /// </summary>
        [Serializable]
        internal sealed class PostFormContinuation : FSharpFunc<Unit, FSharpAsync<ResponseType>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FireAuth @this;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpAsyncBuilder Builder;
            public Uri uri;
            public FormUrlEncodedContent content;

            [DebuggerNonUserCode]
            internal PostFormContinuation(FireAuth @this, FSharpAsyncBuilder builder, Uri uri, FormUrlEncodedContent content)
            {
                this.@this = @this;
                this.Builder = builder;
                this.uri = uri;
                this.content = content;
            }

            public override FSharpAsync<ResponseType> Invoke(Unit unitVar)
            {
                // AwaitTask turns the PostAsync task into an F# async, so a faulted request shows
                // up as an exception inside the async, where the enclosing try/with catches it.
                HttpClient httpClient = FireLibrary.client;
                FSharpAsync<HttpResponseMessage> postResponse =
                    FSharpAsync.AwaitTask<HttpResponseMessage>(httpClient.PostAsync(uri, content));

                // The handler gets the same FireAuth so that it can call getResponse on it.
                FSharpFunc<HttpResponseMessage, FSharpAsync<ResponseType>> responseHandler =
                    new ReAuthResponseHandler(this.@this, Builder);

                return AsyncPrimitives
                    .MakeAsync<ResponseType>(new BindAsyncStep(postResponse, responseHandler));
            }
        }

        /// <summary>
        /// Async that completes at once with a fixed value through the success continuation and
        /// does no other work; ExceptionToErrorHandler uses it to return a prebuilt Error.
        /// </summary>
        [Serializable]
        internal sealed class SuccessResult : FSharpFunc<AsyncActivation<ResponseType>, AsyncReturn>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public ResponseType value;
            [DebuggerNonUserCode]
            internal SuccessResult(ResponseType value)
            {
                this.value = value;
            }

            public override AsyncReturn Invoke(AsyncActivation<ResponseType> ctxt)
            {
                return ctxt.OnSuccess(value);
            }
        }

        /// <summary>
        /// Maps any exception to an ordinary Error result instead of rethrowing it.
        /// </summary>
        [Serializable]
        internal sealed class ExceptionToErrorHandler : FSharpFunc<Exception, FSharpAsync<ResponseType>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpAsyncBuilder Builder;
            [DebuggerNonUserCode]
            internal ExceptionToErrorHandler(FSharpAsyncBuilder builder)
            {
                Builder = builder;
            }

            public override FSharpAsync<ResponseType> Invoke(Exception exception)
            {
                // The payload is a two-element array of the integer 0 and the caught exception.
                // For example, an HttpRequestException from PostAsync becomes Error of that array,
                // and the async completes normally.
                ResponseType errorResult = ResponseType.NewError(new object[] { 0, exception });
                return AsyncPrimitives
                    .MakeAsync<ResponseType>(new SuccessResult(errorResult));
            }
        }

        /// <summary>
        /// Adapts an exception handler to the option-returning shape TryWith expects. It always
        /// returns Some, so every exception counts as handled and none is rethrown.
        /// </summary>
        [Serializable]
        internal sealed class CatchToOptionHandler : FSharpFunc<Exception, FSharpOption<FSharpAsync<ResponseType>>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<Exception, FSharpAsync<ResponseType>> catchHandler;

            [DebuggerNonUserCode]
            internal CatchToOptionHandler(FSharpFunc<Exception, FSharpAsync<ResponseType>> catchHandler)
            {
                this.catchHandler = catchHandler;
            }

            public override FSharpOption<FSharpAsync<ResponseType>> Invoke(Exception exn)
            {
                return FSharpOption<FSharpAsync<ResponseType>>.Some(this.catchHandler.Invoke(exn));
            }
        }

        /// <summary>
        /// Passes each exception straight to the wrapped function. A None from that function would
        /// let the exception propagate, but in this flow the wrapped function is a
        /// CatchToOptionHandler, which never returns None.
        /// </summary>
        [Serializable]
        internal sealed class CatchHandler : FSharpFunc<Exception, FSharpOption<FSharpAsync<ResponseType>>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<Exception, FSharpOption<FSharpAsync<ResponseType>>> catchFunction;
            [DebuggerNonUserCode]
            internal CatchHandler(FSharpFunc<Exception, FSharpOption<FSharpAsync<ResponseType>>> catchFunction)
            {
                this.catchFunction = catchFunction;
            }

            public override FSharpOption<FSharpAsync<ResponseType>> Invoke(Exception edi)
            {
                return this.catchFunction.Invoke(edi);
            }
        }

        /// <summary>
        /// Runs computation under TryWith, so exceptions raised while it runs, including those in
        /// steps bound inside it, go to catchFunction.
        /// </summary>
        [Serializable]
        internal sealed class TryWithStep : FSharpFunc<AsyncActivation<ResponseType>, AsyncReturn>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpAsync<ResponseType> computation;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<Exception, FSharpOption<FSharpAsync<ResponseType>>> catchFunction;
            [DebuggerNonUserCode]
            internal TryWithStep(FSharpAsync<ResponseType> computation,
                        FSharpFunc<Exception, FSharpOption<FSharpAsync<ResponseType>>> catchFunction)
            {
                this.computation = computation;
                this.catchFunction = catchFunction;
            }

            public override AsyncReturn Invoke(AsyncActivation<ResponseType> ctxt)
            {
                return AsyncPrimitives
                    .TryWith<ResponseType>(ctxt, this.computation, new CatchHandler(this.catchFunction));
            }
        }

        /// <summary>
        /// Delayed body that builds the refresh request when started. RefreshTokenFlow sequences it
        /// after the RemoveAuthThenComplete step, so getRefreshDict reads FireLibrary.authResponse
        /// only after that step has finished.
        /// </summary>
        [Serializable]
        internal sealed class RefreshRequestBuilder : FSharpFunc<Unit, FSharpAsync<ResponseType>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FireAuth @this;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpAsyncBuilder Builder;
            public Uri uri;

            [DebuggerNonUserCode]
            internal RefreshRequestBuilder(FireAuth @this, FSharpAsyncBuilder builder, Uri uri)
            {
                this.@this = @this;
                this.Builder = builder;
                this.uri = uri;
            }

            public override FSharpAsync<ResponseType> Invoke(Unit unitVar)
            {
                Dictionary<string, string> refreshDict = this.@this.getRefreshDict(FireLibrary.authResponse);
                FSharpFunc<IEnumerable<KeyValuePair<string, string>>, FormUrlEncodedContent> contentBuilder =
                    new ReAuthContentBuilder(this.@this);
                // The form content is built before the try/with created below, so an exception
                // from getRefreshDict or ReAuthContentBuilder is not turned into an Error result
                // here and escapes this async.
                FormUrlEncodedContent content = contentBuilder.Invoke(refreshDict);

                // Delay keeps PostFormContinuation from running until TryWithStep starts it, which
                // places both the POST and the reply handling inside the exception mapping.
                FSharpAsync<ResponseType> postRequest =
                    Builder.Delay<ResponseType>(new PostFormContinuation(this.@this, Builder, uri, content));
                FSharpFunc<Exception, FSharpAsync<ResponseType>> errorHandler = new ExceptionToErrorHandler(Builder);
                FSharpFunc<Exception, FSharpOption<FSharpAsync<ResponseType>>> catchHandler =
                    new CatchToOptionHandler(errorHandler);

                return AsyncPrimitives
                    .MakeAsync<ResponseType>(new TryWithStep(postRequest, catchHandler));
            }
        }

        /// <summary>
        /// Returns the same prebuilt async on every call and ignores the unit argument; serves as
        /// the continuation after the unit step, so the refresh request starts only once that step
        /// completes.
        /// </summary>
        [Serializable]
        internal sealed class ReturnComputation : FSharpFunc<Unit, FSharpAsync<ResponseType>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpAsync<ResponseType> computation;

            [DebuggerNonUserCode]
            internal ReturnComputation(FSharpAsync<ResponseType> computation)
            {
                this.computation = computation;
            }

            public override FSharpAsync<ResponseType> Invoke(Unit unitVar)
            {
                return this.computation;
            }
        }

        /// <summary>
        /// Runs computation1 to completion, then starts the async that part2 returns; an exception
        /// that escapes computation1 means part2 never runs.
        /// </summary>
        [Serializable]
        internal sealed class SequenceStep : FSharpFunc<AsyncActivation<ResponseType>, AsyncReturn>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpAsync<Unit> computation1;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<Unit, FSharpAsync<ResponseType>> part2;

            [DebuggerNonUserCode]
            internal SequenceStep(FSharpAsync<Unit> computation1,
                        FSharpFunc<Unit, FSharpAsync<ResponseType>> part2)
            {
                this.computation1 = computation1;
                this.part2 = part2;
            }

            public override AsyncReturn Invoke(AsyncActivation<ResponseType> ctxt)
            {
                return AsyncPrimitives.Bind<ResponseType, Unit>(ctxt,
                                                                this.computation1, this.part2);
            }
        }

        /// <summary>
        /// Entry flow for a token refresh: it builds the token endpoint URI, then sequences the
        /// guarded RemoveAuthThenComplete step before the refresh request.
        /// </summary>
        [Serializable]
        internal sealed class RefreshTokenFlow : FSharpFunc<Unit, FSharpAsync<ResponseType>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FireAuth @this;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpAsyncBuilder Builder;

            public override FSharpAsync<ResponseType> Invoke(Unit unitVar)
            {
                // The refresh URL passes through addKey before parsing; new Uri throws
                // UriFormatException on a malformed string, and it does so when this body runs,
                // before any request is sent.
                string refreshUrl = this.@this.addKey(FireLibrary.utils.refreshTokenUrl);
                Uri refreshUri = new Uri(refreshUrl);

                FSharpAsync<Unit> removeAuth = Builder.Delay<Unit>(new RemoveAuthThenComplete(Builder));
                FSharpFunc<Exception, FSharpAsync<Unit>> ignoreHandler = new IgnoreExceptionHandler(Builder);
                FSharpFunc<Exception, FSharpOption<FSharpAsync<Unit>>> catchHandler = new SomeCatchHandlerAsync(ignoreHandler);

                FSharpAsync<Unit> safeRemoveAuth =
                    AsyncPrimitives.MakeAsync<Unit>(new TryWithUnitAsync(removeAuth, catchHandler));

                // Creating refreshRequest sends nothing, because Delay holds back
                // RefreshRequestBuilder until SequenceStep reaches it after safeRemoveAuth.
                FSharpAsync<ResponseType> refreshRequest =
                    Builder.Delay<ResponseType>(new RefreshRequestBuilder(this.@this, Builder, refreshUri));
                FSharpFunc<Unit, FSharpAsync<ResponseType>> continuation = new ReturnComputation(refreshRequest);

                return AsyncPrimitives
                    .MakeAsync<ResponseType>(new SequenceStep(safeRemoveAuth, continuation));
            }
        }

        /// <summary>
        /// Interface which is used for collection of documents  
        /// </summary>
        [CompilationMapping(SourceConstructFlags.ObjectType)]
        public interface ICollection
        {
            /// <summary>
            /// Creates the path for document using key and returns interface. Key must be same with document name in firestore path  
            /// </summary>
            IDocument Doc(string name);
            /// <summary>
            /// Return array of documents by path with using filter. 
            /// If you want to use filter take the help of addFilter method first 
            /// </summary>
            FSharpAsync<ResponseType> getDocuments<T>(T t);
            /// <summary>
            /// For creating document, you have to give document name and desired document field 
            /// </summary>
            FSharpAsync<ResponseType> createDocument(string id, Field[] fields);
            /// <summary>
            /// For creating document with auto generated id  
            /// </summary>
            FSharpAsync<ResponseType> createAutoIDDocument(Field[] fields);
            /// <summary>
            /// This is helper method that can be used filtering the documents 
            /// </summary>
            void addFilter(FilterParam filter, object value, ParamType paramType);
            /// <summary>
            /// This is helper method without any request. Using as synchronous 
            /// </summary>
            void addConsistencySelector(ConsistencySel selector, string value, ParamType paramType);
        }

        /// <summary>
        /// Interface which is used for document  
        /// </summary>
        [CompilationMapping(SourceConstructFlags.ObjectType)]
        public interface IDocument
        {
            /// <summary>
            /// Creates the collection path for document using key and returns interface. Key must be same with collection path at firestore   
            /// </summary>
            ICollection Col(string name);
            /// <summary>
            /// Returns the document 
            /// </summary>
            FSharpAsync<ResponseType> getDocument<T>(T t);
            /// <summary>
            /// Update the document 
            /// </summary>
            FSharpAsync<ResponseType> updateDocument(Field[] fields);
            /// <summary>
            /// Delete full document 
            /// </summary>
            FSharpAsync<ResponseType> deleteDocument();
            /// <summary>
            /// Using for structured query 
            /// </summary>
            FSharpAsync<ResponseType> runQuery<T>(QueryValue query, T t);
        }
    }

    [CompilationMapping(SourceConstructFlags.Module)]
    public static class ServiceUtils
    {
        /// <summary>
        /// Holds the URL pieces for the auth, token, Firestore and Storage services, all fixed when
        /// the constructor runs.
        /// </summary>
        [Serializable, CompilationMapping(SourceConstructFlags.ObjectType)]
        public class Constants
        {
            /// <summary>
            /// m_authUrl ends with "accounts:", so the operation name that signInUrl, signUpUrl and
            /// forgotPasswordUrl append follows the colon directly.
            /// </summary>
            internal string m_authUrl;
            internal string m_signIn;
            internal string m_signUp;
            internal string m_forgotPassword;
            internal string m_update;
            internal string m_refreshUrl;
            internal string m_firestoreBaseUrl;
            internal string m_proj;
            internal string m_database;
            internal string m_documents;
            internal string m_baseStorage;

            /// <summary>
            /// The Google hosts, unless the setting PRINENEX_BACKEND (an environment variable)
            /// names a base address such as http://127.0.0.1:9000: then every host is that one
            /// back end, with the path layout of the Firebase emulator suite.
            /// </summary>
            public Constants()
            {
                // The variable is read once per Constants instance, so a value set after
                // construction has no effect on that instance; an empty value counts as unset.
                string backend = Environment.GetEnvironmentVariable(BackendSetting);
                bool local = !string.IsNullOrEmpty(backend);
                // The back-end value is joined by plain concatenation, so a trailing slash in it
                // gives a doubled slash: a value B/ yields
                // B//identitytoolkit.googleapis.com/v1/accounts:.
                this.m_authUrl = (local ? backend + "/identitytoolkit.googleapis.com" : "https://identitytoolkit.googleapis.com") + "/v1/accounts:";
                this.m_signIn = "signInWithPassword";
                this.m_signUp = "signUp";
                this.m_forgotPassword = "sendOobCode";
                this.m_update = "update";
                this.m_refreshUrl = (local ? backend + "/securetoken.googleapis.com" : "https://securetoken.googleapis.com") + "/v1/token";
                // The Firestore and Storage bases use the back-end value with no host segment,
                // unlike the auth and token URLs, which keep the Google host name as a path
                // prefix.
                this.m_firestoreBaseUrl = (local ? backend : "https://firestore.googleapis.com") + "/v1/";
                this.m_proj = "projects/";
                // "(default)" names the default Firestore database; documentStr joins it with
                // "documents".
                this.m_database = "/databases/(default)/";
                this.m_documents = "documents";
                this.m_baseStorage = (local ? backend : "https://firebasestorage.googleapis.com") + "/v0/b/";
            }

            /// <summary>
            /// Name of the environment variable the constructor reads; it is public, so callers can
            /// set the variable through the same constant.
            /// </summary>
            public const string BackendSetting = "PRINENEX_BACKEND";

            /// <summary>
            /// With the variable unset, signInUrl is the identity toolkit host followed by
            /// /v1/accounts:signInWithPassword.
            /// </summary>
            public string signInUrl => this.m_authUrl + this.m_signIn;

            public string signUpUrl => this.m_authUrl + this.m_signUp;

            public string forgotPasswordUrl => this.m_authUrl + this.m_forgotPassword;

            /// <summary>
            /// Returns the token endpoint without any key; RefreshTokenFlow passes it through
            /// addKey before use.
            /// </summary>
            public string refreshTokenUrl => this.m_refreshUrl;

            /// <summary>
            /// The result ends in "projects/", so appending a project ID p and then documentStr
            /// gives a path ending in /v1/projects/p/databases/(default)/documents.
            /// </summary>
            public string baseUrl
            {
                get
                {
                    return this.m_firestoreBaseUrl + this.m_proj;
                }
            }

            public string documentStr
            {
                get
                {
                    return this.m_database + this.m_documents;
                }
            }
        }
    }
}
namespace Session
{
    /// <summary>
    /// Process-wide session holder: two separate HttpClient instances and one Constants instance,
    /// created once by the static constructor, plus mutable token and user fields shared by all
    /// code in the assembly.
    /// </summary>
    internal static class SessionState
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly HttpClient PrimaryHttpClient;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly HttpClient StorageHttpClient;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly Constants UrlConstants;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static string SessionIdToken;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static string SessionRefreshToken;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static string SessionAccessToken;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static string SessionUserId;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static AuthResponse SessionAuthResponse;
        /// <summary>
        /// Not set in the static constructor, so it starts at the int default of 0.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static int SessionRetryCount;

        /// <summary>
        /// Runs once before SessionState is first used, so UrlConstants reads the back-end variable
        /// at that moment, and later changes to the variable do not alter it.
        /// </summary>
        static SessionState()
        {
            PrimaryHttpClient = new HttpClient();
            StorageHttpClient = new HttpClient();
            UrlConstants = new Constants();
            // Token, user and auth fields start null, and nothing in this class assigns them
            // afterwards.
            SessionIdToken = null;
            SessionRefreshToken = null;
            SessionAccessToken = null;
            SessionUserId = null;
            SessionAuthResponse = null;
        }
    }
}
