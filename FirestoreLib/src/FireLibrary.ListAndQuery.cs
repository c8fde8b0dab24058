/*
 * Sends Firestore-style document reads, structured queries and listen requests over HTTP, and
 * turns each reply into a ResponseType, with the F# async plumbing written out by hand as
 * FSharpFunc subclasses. An action class (Unit to async) runs when its delayed async is started.
 * It builds the URL and body from the owning RootNode and starts the request on the shared client.
 * A bind continuation then awaits the HttpResponseMessage and passes it to a mapper, which calls
 * getResponse and hands the result to a success continuation that completes the async.
 * getDataResponse is a blocking variant that deserializes a reply into a caller-chosen type or
 * builds an error payload.
 */
using System;
using System.Diagnostics;
using System.Net.Http;
using System.Runtime.CompilerServices;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Control;
using Newtonsoft.Json;
using Microsoft.FSharp.Collections;

namespace FirestoreLib
{
    using static FireDocument;
    using static ErrorResponseModule;
    using static ListenDocument;
    using static FireQueryModule;

    public static partial class FireLibrary
    {
        public partial class RootNode : IRoot
        {
            /// <summary>
            /// Turns a reply into Success with the body deserialized as TData, or into Error with a
            /// two-element payload. The body is read synchronously in both branches, so this blocks
            /// the calling thread until the content has arrived. The t argument is only passed in;
            /// the code never reads it.
            /// </summary>
            internal ResponseType getDataResponse<TData>(HttpResponseMessage resp, TData t)
            {
                if (resp.IsSuccessStatusCode)
                {
                    string body = FSharpAsync.RunSynchronously(FSharpAsync.AwaitTask(resp.Content.ReadAsStringAsync()), null, null);
                    return ResponseType.NewSuccess(JsonConvert.DeserializeObject<TData>(body));
                }
                else
                {
                    // HttpStatusCode is int-backed and an int's hash code is the int itself, so
                    // this yields the numeric status, for example NotFound gives 404.
                    int statusCode = resp.StatusCode.GetHashCode();
                    string str = FSharpAsync.RunSynchronously(FSharpAsync.AwaitTask(resp.Content.ReadAsStringAsync()), null, null);
                    ErrorDocument errorResponse = null;
                    // The error body is first parsed as a single object, the shape of a plain
                    // error reply.
                    try
                    {
                        errorResponse = JsonConvert.DeserializeObject<ErrorDocument>(str);
                    }
                    catch (Exception)
                    {
                        ErrorDocument[] documentDeserialized = null;
                        // If the single-object parse throws, the body is parsed as an array and
                        // its first element is used. An empty array makes the indexing throw, and
                        // a failure of this second parse is not caught, so it propagates to the
                        // caller.
                        documentDeserialized = JsonConvert.DeserializeObject<ErrorDocument[]>(str);
                        errorResponse = documentDeserialized[0];
                    }
                    // Consumers read the payload by position: index 0 is the int status, and index
                    // 1 is the message string, the status line's reason when the body is empty.
                    return 
                        ResponseType.NewError(new object[]{
                            statusCode, errorResponse == null ? resp.ReasonPhrase : errorResponse.error.message
                        });
                }
            }

            /// <summary>
            /// Delay wraps the request so nothing is sent when this method returns; the work runs
            /// only when the returned async is started, and again on each start.
            /// </summary>
            internal FSharpAsync<ResponseType> getObjectDocumentsAction<TData>(TData t)
            {
                FSharpAsyncBuilder builder = ExtraTopLevelOperators.DefaultAsyncBuilder;
                return builder.Delay<ResponseType>(new GetRequestAsync<TData>(this, t, builder));
            }

            /// <summary>
            /// Same deferral as above, for a query described by query.
            /// </summary>
            internal FSharpAsync<ResponseType> runObjectQueryAction<TData>(QueryValue query, TData t)
            {
                FSharpAsyncBuilder builder = ExtraTopLevelOperators.DefaultAsyncBuilder;
                return builder.Delay<ResponseType>(new RunQueryRequest<TData>(this, query, t, builder));
            }

            /// <summary>
            /// Same deferral as above, for a lookup by the refParam reference.
            /// </summary>
            internal FSharpAsync<ResponseType> getObjectDataFromReferenceAction<TData>(string refParam, TData t)
            {
                FSharpAsyncBuilder builder = ExtraTopLevelOperators.DefaultAsyncBuilder;
                return builder.Delay<ResponseType>(new GetByReferenceRequest<TData>(this, refParam, t, builder));
            }
        }

        /// <summary>
        /// An F# function object that takes a (filter, value, param type) tuple and forwards it to
        /// the root's addFilterAction, so it can be passed wherever F# expects a callback over such
        /// tuples.
        /// </summary>
        [Serializable]
        internal sealed class FilterAction : FSharpFunc<Tuple<FilterParam, object, ParamType>, Microsoft.FSharp.Core.Unit>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public RootNode Root;

            [DebuggerNonUserCode]
            internal FilterAction(RootNode root)
            {
                Root = root;
            }

            public override Microsoft.FSharp.Core.Unit Invoke(Tuple<FilterParam, object, ParamType> tupledArg)
            {
                FilterParam filter = tupledArg.Item1;
                object value = tupledArg.Item2;
                ParamType paramType = tupledArg.Item3;
                Root.addFilterAction(filter, value, paramType);
                // F# represents unit as null, so returning null is the unit result.
                return null;
            }
        }

        /// <summary>
        /// Completes an async at once with a ResponseType computed earlier, by calling the
        /// activation's success continuation.
        /// </summary>
        [Serializable]
        internal sealed class ValueSuccessContinuation : FSharpFunc<AsyncActivation<ResponseType>, AsyncReturn>
        {
            public ResponseType value;

            internal ValueSuccessContinuation(ResponseType value)
            {
                this.value = value;
            }

            public override AsyncReturn Invoke(AsyncActivation<ResponseType> ctxt)
            {
                return ctxt.OnSuccess(value);
            }
        }

        /// <summary>
        /// Binder for the listen reply: it converts the HttpResponseMessage with the root's
        /// getResponse and wraps the result in an async that succeeds with it.
        /// </summary>
        [Serializable]
        internal sealed class ListenResponseMapper : FSharpFunc<HttpResponseMessage, FSharpAsync<ResponseType>>
        {
            public RootNode @this;

            public FSharpAsyncBuilder AsyncBuilder;

            internal ListenResponseMapper(RootNode @this, FSharpAsyncBuilder asyncBuilder)
            {
                this.@this = @this;
                this.AsyncBuilder = asyncBuilder;
            }

            public override FSharpAsync<ResponseType> Invoke(HttpResponseMessage httpResponse)
            {
                // The conversion happens here, before the async is built, so any exception from
                // getResponse is thrown from the binder itself.
                ResponseType response = @this.getResponse(httpResponse);
                return AsyncPrimitives.MakeAsync(new ValueSuccessContinuation(response));
            }
        }

        /// <summary>
        /// Chains the listen POST and its mapper: when started, it awaits computation and feeds the
        /// response to binder.
        /// </summary>
        [Serializable]
        internal sealed class ListenBindContinuation : FSharpFunc<AsyncActivation<ResponseType>, AsyncReturn>
        {
            public FSharpAsync<HttpResponseMessage> computation;

            public FSharpFunc<HttpResponseMessage, FSharpAsync<ResponseType>> binder;

            internal ListenBindContinuation(FSharpAsync<HttpResponseMessage> computation, FSharpFunc<HttpResponseMessage, FSharpAsync<ResponseType>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<ResponseType> ctxt)
            {
                // Bind runs computation under ctxt; success goes to binder, and errors or
                // cancellation follow ctxt's own handlers.
                return AsyncPrimitives.Bind(ctxt, computation, binder);
            }
        }

        /// <summary>
        /// Body of the delayed listen request: posts the listen mask for req and maps the reply
        /// through ListenResponseMapper.
        /// </summary>
        [Serializable]
        internal sealed class ListenPostAction : FSharpFunc<Microsoft.FSharp.Core.Unit, FSharpAsync<ResponseType>>
        {
            public RootNode @this;

            public ListenRequest req;

            public FSharpAsyncBuilder AsyncBuilder;

            internal ListenPostAction(RootNode @this, ListenRequest req, FSharpAsyncBuilder asyncBuilder)
            {
                this.@this = @this;
                this.req = req;
                this.AsyncBuilder = asyncBuilder;
            }

            public override FSharpAsync<ResponseType> Invoke(Microsoft.FSharp.Core.Unit unitVar)
            {
                // The listen endpoint hangs off databaseUrl, unlike the query and get requests,
                // which use the node's url.
                Uri listenPathURL = new Uri(@this.databaseUrl + ":listen");
                StringContent content = @this.getPostContent(new ListenValue(req).getRequestMask);
                FSharpAsync<HttpResponseMessage> postRequest;
                // PostAsync starts the HTTP call as soon as Invoke runs; AwaitTask only waits for
                // that task to finish.
                postRequest = FSharpAsync.AwaitTask(client.PostAsync(listenPathURL, content));
                FSharpFunc<HttpResponseMessage, FSharpAsync<ResponseType>> binder = new ListenResponseMapper(@this, AsyncBuilder);
                return AsyncPrimitives.MakeAsync(new ListenBindContinuation(postRequest, binder));
            }
        }

        /// <summary>
        /// Completes the get-document async with the ResponseType already produced by
        /// GetResponseMapper.
        /// </summary>
        [Serializable]
        internal sealed class ResultSuccessContinuation : FSharpFunc<AsyncActivation<ResponseType>, AsyncReturn>
        {
            public ResponseType value;

            internal ResultSuccessContinuation(ResponseType value)
            {
                this.value = value;
            }

            public override AsyncReturn Invoke(AsyncActivation<ResponseType> ctxt)
            {
                return ctxt.OnSuccess(value);
            }
        }

        /// <summary>
        /// Binder for the GET reply; it converts the response with getResponse and wraps it in
        /// ResultSuccessContinuation.
        /// </summary>
        [Serializable]
        internal sealed class GetResponseMapper : FSharpFunc<HttpResponseMessage, FSharpAsync<ResponseType>>
        {
            public RootNode @this;

            public FSharpAsyncBuilder AsyncBuilder;

            internal GetResponseMapper(RootNode @this, FSharpAsyncBuilder asyncBuilder)
            {
                this.@this = @this;
                this.AsyncBuilder = asyncBuilder;
            }

            public override FSharpAsync<ResponseType> Invoke(HttpResponseMessage httpResponse)
            {
                ResponseType response = @this.getResponse(httpResponse);
                return AsyncPrimitives.MakeAsync(new ResultSuccessContinuation(response));
            }
        }

        /// <summary>
        /// Awaits the GET task, then passes the response to GetResponseMapper through
        /// AsyncPrimitives.Bind.
        /// </summary>
        [Serializable]
        internal sealed class GetBindContinuation : FSharpFunc<AsyncActivation<ResponseType>, AsyncReturn>
        {
            public FSharpAsync<HttpResponseMessage> computation;

            public FSharpFunc<HttpResponseMessage, FSharpAsync<ResponseType>> binder;

            internal GetBindContinuation(FSharpAsync<HttpResponseMessage> computation, FSharpFunc<HttpResponseMessage, FSharpAsync<ResponseType>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<ResponseType> ctxt)
            {
                return AsyncPrimitives.Bind(ctxt, computation, binder);
            }
        }

        /// <summary>
        /// Body of a delayed document fetch: GETs the node's url and maps the reply to a
        /// ResponseType.
        /// </summary>
        [Serializable]
        internal sealed class GetDocumentAction : FSharpFunc<Microsoft.FSharp.Core.Unit, FSharpAsync<ResponseType>>
        {
            public RootNode @this;

            public FSharpAsyncBuilder AsyncBuilder;

            internal GetDocumentAction(RootNode @this, FSharpAsyncBuilder asyncBuilder)
            {
                this.@this = @this;
                this.AsyncBuilder = asyncBuilder;
            }

            public override FSharpAsync<ResponseType> Invoke(Microsoft.FSharp.Core.Unit unitVar)
            {
                Uri docPath = new Uri(@this.url);
                // The GET is sent when this line runs, not when the bind continuation later awaits
                // it.
                FSharpAsync<HttpResponseMessage> getRequest = FSharpAsync.AwaitTask(client.GetAsync(docPath));
                FSharpFunc<HttpResponseMessage, FSharpAsync<ResponseType>> binder = new GetResponseMapper(@this, AsyncBuilder);
                return AsyncPrimitives.MakeAsync(new GetBindContinuation(getRequest, binder));
            }
        }

        /// <summary>
        /// Completes the query async with the ResponseType produced by QueryResponseMapper.
        /// </summary>
        [Serializable]
        internal sealed class DataSuccessContinuation : FSharpFunc<AsyncActivation<ResponseType>, AsyncReturn>
        {
            public ResponseType value;

            internal DataSuccessContinuation(ResponseType value)
            {
                this.value = value;
            }

            public override AsyncReturn Invoke(AsyncActivation<ResponseType> ctxt)
            {
                return ctxt.OnSuccess(value);
            }
        }

        /// <summary>
        /// Binder for the runQuery reply; it converts it with getResponse and wraps it in
        /// DataSuccessContinuation.
        /// </summary>
        [Serializable]
        internal sealed class QueryResponseMapper : FSharpFunc<HttpResponseMessage, FSharpAsync<ResponseType>>
        {
            public RootNode @this;

            public FSharpAsyncBuilder AsyncBuilder;

            internal QueryResponseMapper(RootNode @this, FSharpAsyncBuilder asyncBuilder)
            {
                this.@this = @this;
                this.AsyncBuilder = asyncBuilder;
            }

            public override FSharpAsync<ResponseType> Invoke(HttpResponseMessage httpResponse)
            {
                ResponseType response = @this.getResponse(httpResponse);
                return AsyncPrimitives.MakeAsync(new DataSuccessContinuation(response));
            }
        }

        /// <summary>
        /// Awaits the runQuery POST and passes the response to QueryResponseMapper.
        /// </summary>
        [Serializable]
        internal sealed class QueryBindContinuation : FSharpFunc<AsyncActivation<ResponseType>, AsyncReturn>
        {
            public FSharpAsync<HttpResponseMessage> computation;

            public FSharpFunc<HttpResponseMessage, FSharpAsync<ResponseType>> binder;

            internal QueryBindContinuation(FSharpAsync<HttpResponseMessage> computation, FSharpFunc<HttpResponseMessage, FSharpAsync<ResponseType>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<ResponseType> ctxt)
            {
                return AsyncPrimitives.Bind(ctxt, computation, binder);
            }
        }

        /// <summary>
        /// Body of a delayed query: posts the query mask built from query to the node's url with
        /// ":runQuery" appended, then maps the reply.
        /// </summary>
        [Serializable]
        internal sealed class QueryPostAction : FSharpFunc<Microsoft.FSharp.Core.Unit, FSharpAsync<ResponseType>>
        {
            public RootNode @this;

            public QueryValue query;

            public FSharpAsyncBuilder AsyncBuilder;

            internal QueryPostAction(RootNode @this, QueryValue query, FSharpAsyncBuilder asyncBuilder)
            {
                this.@this = @this;
                this.query = query;
                this.AsyncBuilder = asyncBuilder;
            }

            public override FSharpAsync<ResponseType> Invoke(Microsoft.FSharp.Core.Unit unitVar)
            {
                // The suffix is appended directly to url, so url must name the parent path the
                // query runs against, with no trailing slash or query string.
                Uri queryPath = new Uri(this.@this.url + ":runQuery");
                // QueryMask turns the query value into the request body, and getPostContent wraps
                // it as StringContent for the POST.
                StringContent content = this.@this.getPostContent(new QueryMask(query).getQueryMask);
                FSharpAsync<HttpResponseMessage> postRequest;
                postRequest = FSharpAsync.AwaitTask(client.PostAsync(queryPath, content));
                FSharpFunc<HttpResponseMessage, FSharpAsync<ResponseType>> binder = new QueryResponseMapper(@this, AsyncBuilder);
                return AsyncPrimitives.MakeAsync(new QueryBindContinuation(postRequest, binder));
            }
        }

        /// <summary>
        /// Completes an async with a ResponseType produced by DocumentResponseMapper.
        /// </summary>
        [Serializable]
        internal sealed class ResponseSuccessContinuation : FSharpFunc<AsyncActivation<ResponseType>, AsyncReturn>
        {
            public ResponseType value;

            internal ResponseSuccessContinuation(ResponseType value)
            {
                this.value = value;
            }

            public override AsyncReturn Invoke(AsyncActivation<ResponseType> ctxt)
            {
                return ctxt.OnSuccess(value);
            }
        }

        /// <summary>
        /// Binder that converts a reply with getResponse and wraps it in
        /// ResponseSuccessContinuation.
        /// </summary>
        [Serializable]
        internal sealed class DocumentResponseMapper : FSharpFunc<HttpResponseMessage, FSharpAsync<ResponseType>>
        {
            public RootNode @this;

            public FSharpAsyncBuilder AsyncBuilder;

            internal DocumentResponseMapper(RootNode @this, FSharpAsyncBuilder asyncBuilder)
            {
                this.@this = @this;
                this.AsyncBuilder = asyncBuilder;
            }

            public override FSharpAsync<ResponseType> Invoke(HttpResponseMessage httpResponse)
            {
                ResponseType response = @this.getResponse(httpResponse);
                return AsyncPrimitives.MakeAsync(new ResponseSuccessContinuation(response));
            }
        }

        /// <summary>
        /// Awaits an HTTP task and passes the response to DocumentResponseMapper, the same bind
        /// step as the other continuation classes.
        /// </summary>
        [Serializable]
        internal sealed class DocumentBindContinuation : FSharpFunc<AsyncActivation<ResponseType>, AsyncReturn>
        {
            public FSharpAsync<HttpResponseMessage> computation;

            public FSharpFunc<HttpResponseMessage, FSharpAsync<ResponseType>> binder;

            internal DocumentBindContinuation(FSharpAsync<HttpResponseMessage> computation, FSharpFunc<HttpResponseMessage, FSharpAsync<ResponseType>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<ResponseType> ctxt)
            {
                return AsyncPrimitives.Bind(ctxt, computation, binder);
            }
        }

        [Serializable]
        internal sealed partial class FieldsAction : FSharpFunc<Microsoft.FSharp.Core.Unit, FSharpAsync<ResponseType>>
        {
            /// <summary>
            /// Root node whose url, client settings and getResponse the fields request depends on.
            /// </summary>
            public RootNode @this;

            /// <summary>
            /// Field descriptions that go into this request, held until the action's Invoke runs.
            /// </summary>
            public Field[] fields;

            /// <summary>
            /// Async builder captured with the closure, as in the other action classes.
            /// </summary>
            public FSharpAsyncBuilder AsyncBuilder;
        }
    }
}
