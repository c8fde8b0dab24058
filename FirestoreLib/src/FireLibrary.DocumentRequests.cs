/*
 * Builds a node's document requests as F# async values: a create by POST, a patch by PATCH, a
 * delete and a fetch. Each request class's Invoke builds an address from the RootNode's url or
 * refUrl and starts the call on the shared client. A Bind class then passes the awaited
 * HttpResponseMessage to a handler class. The handler turns it into a FireDocument.ResponseType
 * with the node's getResponse and returns an async whose activation completes at once with that
 * value through OnSuccess. Create runs its post behind builder.Delay, so nothing is sent until the
 * returned async runs; patch, delete and fetch send as soon as their Invoke is called.
 */
using System;
using Newtonsoft.Json;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Control;
using System.Net.Http;
using Microsoft.FSharp.Collections;
using System.Collections.Generic;

namespace FirestoreLib
{
	public static partial class FireLibrary
	{
		internal sealed partial class FieldsAction : FSharpFunc<Unit, FSharpAsync<FireDocument.ResponseType>>
		{
			public FieldsAction(RootNode @this, FireDocument.Field[] fields, FSharpAsyncBuilder asyncBuilder)
			{
				this.@this = @this;
				this.fields = fields;
				this.AsyncBuilder = asyncBuilder;
			}
			/// <summary>
			/// Both masks come from the same fields array: the DocumentMask's dictionary becomes
			/// the body through getPostContent, and the UpdateMask's fields string is joined
			/// straight onto the node's url, with no separator added here. The request is started
			/// on this call, not when the returned async runs; the response then flows through
			/// DocumentBindContinuation to DocumentResponseMapper.
			/// </summary>
			public override FSharpAsync<FireDocument.ResponseType> Invoke(Unit unitVar)
			{
				FireDocument.DocumentMask mask = new FireDocument.DocumentMask(fields);
				StringContent content = this.@this.getPostContent<Dictionary<string, object>>(mask.fields);
				FireDocument.UpdateMask updateMask = new FireDocument.UpdateMask(fields);
				Uri uri = new Uri(this.@this.url + updateMask.fields);
				// The verb is built from its name, and the body set on the next lines rides on
				// this request message.
				var method = new HttpMethod("PATCH");
				var request = new HttpRequestMessage(method, uri);
				request.Content = content;
				// SendAsync starts the request here; AwaitTask only wraps the task already
				// running.
				var task = client.SendAsync(request);
				var awaitTask = FSharpAsync.AwaitTask(task);
				var handler = new DocumentResponseMapper(this.@this, this.AsyncBuilder);
				return AsyncPrimitives.MakeAsync<FireDocument.ResponseType>(new DocumentBindContinuation(awaitTask, handler));
			}
		}

		/// <summary>
		/// Last step of the create chain: when activated it completes at once with the value stored
		/// at construction and does no further I/O.
		/// </summary>
		[Serializable]
		internal sealed class PatchSuccess : FSharpFunc<AsyncActivation<FireDocument.ResponseType>, AsyncReturn>
		{
			public FireDocument.ResponseType value;
			internal PatchSuccess(FireDocument.ResponseType value)
			{
				this.value = value;
			}
			public override AsyncReturn Invoke(AsyncActivation<FireDocument.ResponseType> ctxt)
			{
				return ctxt.OnSuccess(value);
			}
		}
		/// <summary>
		/// Binder for the create post, called only once the awaited post has produced a message;
		/// its getResponse result ends the chain through PatchSuccess.
		/// </summary>
		[Serializable]
		internal sealed class PostResponseHandler : FSharpFunc<HttpResponseMessage, FSharpAsync<FireDocument.ResponseType>>
		{
			public FireLibrary.RootNode @this;
			public FSharpAsyncBuilder Builder;
			public PostResponseHandler(RootNode @this, FSharpAsyncBuilder builder)
			{
				this.@this = @this;
				this.Builder = builder;
			}
			public override FSharpAsync<FireDocument.ResponseType> Invoke(HttpResponseMessage message)
			{
				HttpResponseMessage res = message;
				FireDocument.ResponseType value = this.@this.getResponse(res);
				return AsyncPrimitives.MakeAsync<FireDocument.ResponseType>(new PatchSuccess(value));
			}
		}
		/// <summary>
		/// Runs computation within ctxt and hands its message to binder; if the awaited post
		/// faults, the fault takes ctxt's exception path and binder never runs.
		/// </summary>
		[Serializable]
		internal sealed class BindPostResponse : FSharpFunc<AsyncActivation<FireDocument.ResponseType>, AsyncReturn>
		{
			public FSharpAsync<HttpResponseMessage> computation;
			public FSharpFunc<HttpResponseMessage, FSharpAsync<FireDocument.ResponseType>> binder;
			internal BindPostResponse(FSharpAsync<HttpResponseMessage> computation, FSharpFunc<HttpResponseMessage, FSharpAsync<FireDocument.ResponseType>> binder)
			{
				this.computation = computation;
				this.binder = binder;
			}
			public override AsyncReturn Invoke(AsyncActivation<FireDocument.ResponseType> ctxt)
			{
				return AsyncPrimitives.Bind<FireDocument.ResponseType, HttpResponseMessage>(ctxt, this.computation, this.binder);
			}

		}
		/// <summary>
		/// url is not set by the constructor and has to be assigned before Invoke, as
		/// CreateDocumentComputation does with an initializer; new Uri throws on a null string.
		/// </summary>
		[Serializable]
		internal sealed class PostDocumentComputation : FSharpFunc<Unit, FSharpAsync<FireDocument.ResponseType>>
		{
			public FireLibrary.RootNode @this;
			public FSharpAsyncBuilder Builder;
			public StringContent content;
			public string url;
			public PostDocumentComputation(RootNode @this, FSharpAsyncBuilder builder, StringContent content)
			{
				this.@this = @this;
				this.Builder = builder;
				this.content = content;
			}
			public override FSharpAsync<FireDocument.ResponseType> Invoke(Unit unitVar)
			{
				// The create request's own url, which the node's url does not keep.
				Uri uri = new Uri(this.url);
				var request = Tuple.Create(uri, this.content);
				// PostAsync starts the post as soon as this line runs, which is only when the
				// Delay around this class is run.
				FSharpAsync<HttpResponseMessage> post = FSharpAsync.AwaitTask(client.PostAsync(request.Item1, request.Item2));

				var handler = new PostResponseHandler(this.@this, this.Builder);
				return AsyncPrimitives.MakeAsync<FireDocument.ResponseType>(new BindPostResponse(post, handler));
			}
		}
		/// <summary>
		/// Adapts an async that is already built to the Unit-to-async function Bind needs for its
		/// second step; every call hands back the same stored computation.
		/// </summary>
		[Serializable]
		internal sealed class ComputationWrapper : FSharpFunc<Unit, FSharpAsync<FireDocument.ResponseType>>
		{
			public FSharpAsync<FireDocument.ResponseType> computation;
			internal ComputationWrapper(FSharpAsync<FireDocument.ResponseType> computation)
			{
				this.computation = computation;
			}
			public override FSharpAsync<FireDocument.ResponseType> Invoke(Unit unitVar)
			{
				return computation;
			}
		}
		/// <summary>
		/// Runs computation1 for its effect, then on its Unit result asks part2 for the next async
		/// and continues in the same ctxt; CreateDocumentComputation uses it to put its prelude
		/// before the post.
		/// </summary>
		[Serializable]
		internal sealed class SequenceComputation : FSharpFunc<AsyncActivation<FireDocument.ResponseType>, AsyncReturn>
		{
			public FSharpAsync<Unit> computation1;
			public FSharpFunc<Unit, FSharpAsync<FireDocument.ResponseType>> part2;
			internal SequenceComputation(FSharpAsync<Unit> computation1, FSharpFunc<Unit, FSharpAsync<FireDocument.ResponseType>> part2)
			{
				this.computation1 = computation1;
				this.part2 = part2;
			}
			public override AsyncReturn Invoke(AsyncActivation<FireDocument.ResponseType> ctxt)
			{
				return AsyncPrimitives.Bind<FireDocument.ResponseType, Unit>(ctxt, this.computation1, this.part2);
			}

		}
		[Serializable]
		internal sealed class CreateDocumentComputation : FSharpFunc<Unit, FSharpAsync<FireDocument.ResponseType>>
		{
			public RootNode @this;
			public FSharpOption<string> DocumentId;
			public FireDocument.Field[] fields;
			public FSharpAsyncBuilder Builder;
			public CreateDocumentComputation(RootNode @this, FSharpOption<string> documentId, FireDocument.Field[] fields, FSharpAsyncBuilder builder)
			{
				this.@this = @this;
				this.DocumentId = documentId;
				this.fields = fields;
				this.Builder = builder;
			}
			/// <summary>
			/// Serializes the body once from the fields' DocumentMask, then picks the target
			/// address. With no DocumentId the target is the node's url; with Some "a1" it is
			/// whatever addParam("documentId", "a1") returns.
			/// </summary>
			public override FSharpAsync<FireDocument.ResponseType> Invoke(Unit unitVar)
			{
				FireDocument.DocumentMask mask = new FireDocument.DocumentMask(fields);
				StringContent content = this.@this.getPostContent<Dictionary<string, object>>(mask.fields);
				var builder = this.Builder;
				FSharpAsync<Unit> prelude;
				FSharpOption<string> match = this.DocumentId;
				string target = this.@this.url;
				// An FSharpOption's None is represented as null, so this branch is the case with
				// no document id.
				if (match == null)
				{
					prelude = builder.Zero();
				}
				else
				{
					string value = match.Value;
					// The document id goes on this request's url only; the node's url stays as it
					// was, so later requests built from that node do not carry it.
					target = this.@this.addParam("documentId", value);
					prelude = builder.Zero();
				}
				// Both branches yield Zero, so the first half of the sequence does nothing and the
				// result is just the delayed post.
				// The post is delayed, and sent to the url chosen above.
				FSharpAsync<FireDocument.ResponseType> computation = builder.Delay<FireDocument.ResponseType>(new PostDocumentComputation(this.@this, this.Builder, content) { url = target });
				FSharpFunc<Unit, FSharpAsync<FireDocument.ResponseType>> part2 = new ComputationWrapper(computation);
				return AsyncPrimitives.MakeAsync<FireDocument.ResponseType>(new SequenceComputation(prelude, part2));
			}
		}
		/// <summary>
		/// Completes at once with its stored value; DeleteResponseHandler ends the delete chain
		/// with it.
		/// </summary>
		[Serializable]
		internal sealed class CreateSuccess : FSharpFunc<AsyncActivation<FireDocument.ResponseType>, AsyncReturn>
		{
			public FireDocument.ResponseType value;
			internal CreateSuccess(FireDocument.ResponseType value)
			{
				this.value = value;
			}
			public override AsyncReturn Invoke(AsyncActivation<FireDocument.ResponseType> ctxt)
			{
				return ctxt.OnSuccess(this.value);
			}
		}
		/// <summary>
		/// Binder for the delete, called once the awaited DeleteAsync gives a message; it maps the
		/// response through getResponse and completes through CreateSuccess.
		/// </summary>
		[Serializable]
		internal sealed class DeleteResponseHandler : FSharpFunc<HttpResponseMessage, FSharpAsync<FireDocument.ResponseType>>
		{
			public FireLibrary.RootNode @this;
			public FSharpAsyncBuilder Builder;
			public DeleteResponseHandler(RootNode @this, FSharpAsyncBuilder builder)
			{
				this.@this = @this;
				this.Builder = builder;
			}
			public override FSharpAsync<FireDocument.ResponseType> Invoke(HttpResponseMessage message)
			{
				HttpResponseMessage res = message;
				FireDocument.ResponseType value = this.@this.getResponse(res);
				return AsyncPrimitives.MakeAsync<FireDocument.ResponseType>(new CreateSuccess(value));
			}
		}
		/// <summary>
		/// Same shape as BindPostResponse: the awaited delete runs within ctxt, then binder gets
		/// its message, and a faulted task skips binder.
		/// </summary>
		[Serializable]
		internal sealed class BindDeleteResponse : FSharpFunc<AsyncActivation<FireDocument.ResponseType>, AsyncReturn>
		{
			public FSharpAsync<HttpResponseMessage> computation;
			public FSharpFunc<HttpResponseMessage, FSharpAsync<FireDocument.ResponseType>> binder;
			internal BindDeleteResponse(FSharpAsync<HttpResponseMessage> computation, FSharpFunc<HttpResponseMessage, FSharpAsync<FireDocument.ResponseType>> binder)
			{
				this.computation = computation;
				this.binder = binder;
			}
			public override AsyncReturn Invoke(AsyncActivation<FireDocument.ResponseType> ctxt)
			{
				return AsyncPrimitives.Bind<FireDocument.ResponseType, HttpResponseMessage>(ctxt, this.computation, this.binder);
			}
		}
		/// <summary>
		/// The delete sends no body and no mask, and it starts on Invoke rather than when the
		/// returned async runs.
		/// </summary>
		[Serializable]
		internal sealed class DeleteDocumentComputation : FSharpFunc<Unit, FSharpAsync<FireDocument.ResponseType>>
		{
			public RootNode @this;
			public FSharpAsyncBuilder Builder;
			public DeleteDocumentComputation(RootNode @this, FSharpAsyncBuilder builder)
			{
				this.@this = @this;
				this.Builder = builder;
			}
			public override FSharpAsync<FireDocument.ResponseType> Invoke(Unit unitVar)
			{
				// The delete goes to url exactly as it stands.
				Uri uri = new Uri(this.@this.url);
				// DeleteAsync starts the request at once.
				var task = client.DeleteAsync(uri);
				var awaitTask = FSharpAsync.AwaitTask(task);
				var handler = new DeleteResponseHandler(this.@this, this.Builder);
				return AsyncPrimitives.MakeAsync<FireDocument.ResponseType>(new BindDeleteResponse(awaitTask, handler));
			}
		}
		/// <summary>
		/// Completes at once with its stored value; GetResponseHandler ends the fetch chain with
		/// it.
		/// </summary>
		[Serializable]
		internal sealed class DeleteSuccess : FSharpFunc<AsyncActivation<FireDocument.ResponseType>, AsyncReturn>
		{
			public FireDocument.ResponseType value;
			internal DeleteSuccess(FireDocument.ResponseType value)
			{
				this.value = value;
			}
			public override AsyncReturn Invoke(AsyncActivation<FireDocument.ResponseType> ctxt)
			{
				return ctxt.OnSuccess(this.value);
			}

		}
		/// <summary>
		/// Binder for the fetch: maps the awaited response through getResponse and completes
		/// through DeleteSuccess.
		/// </summary>
		[Serializable]
		internal sealed class GetResponseHandler : FSharpFunc<HttpResponseMessage, FSharpAsync<FireDocument.ResponseType>>
		{
			public FireLibrary.RootNode @this;
			public FSharpAsyncBuilder Builder;
			public GetResponseHandler(RootNode @this, FSharpAsyncBuilder builder)
			{
				this.@this = @this;
				this.Builder = builder;
			}
			public override FSharpAsync<FireDocument.ResponseType> Invoke(HttpResponseMessage message)
			{
				HttpResponseMessage res = message;
				FireDocument.ResponseType value = this.@this.getResponse(res);
				return AsyncPrimitives.MakeAsync<FireDocument.ResponseType>(new DeleteSuccess(value));
			}
		}
		/// <summary>
		/// Runs the awaited GetAsync within ctxt and passes its message to binder; a fault goes to
		/// the exception path instead.
		/// </summary>
		[Serializable]
		internal sealed class BindGetResponse : FSharpFunc<AsyncActivation<FireDocument.ResponseType>, AsyncReturn>
		{
			public FSharpAsync<HttpResponseMessage> computation;
			public FSharpFunc<HttpResponseMessage, FSharpAsync<FireDocument.ResponseType>> binder;
			internal BindGetResponse(FSharpAsync<HttpResponseMessage> computation, FSharpFunc<HttpResponseMessage, FSharpAsync<FireDocument.ResponseType>> binder)
			{
				this.computation = computation;
				this.binder = binder;
			}
			public override AsyncReturn Invoke(AsyncActivation<FireDocument.ResponseType> ctxt)
			{
				return AsyncPrimitives.Bind<FireDocument.ResponseType, HttpResponseMessage>(ctxt, this.computation, this.binder);
			}
		}
		/// <summary>
		/// Reads from refUrl rather than url, with refParam chosen by the caller for each request.
		/// </summary>
		[Serializable]
		internal sealed class GetDocumentComputation : FSharpFunc<Unit, FSharpAsync<FireDocument.ResponseType>>
		{
			public RootNode @this;
			public string refParam;
			public FSharpAsyncBuilder Builder;
			public GetDocumentComputation(RootNode @this, string refParam, FSharpAsyncBuilder builder)
			{
				this.@this = @this;
				this.refParam = refParam;
				this.Builder = builder;
			}
			public override FSharpAsync<FireDocument.ResponseType> Invoke(Unit unitVar)
			{
				// refParam is joined with no separator, so it must carry its own; an empty
				// refParam fetches refUrl itself.
				string url = this.@this.refUrl + this.refParam;
				Uri uri = new Uri(url);
				// GetAsync starts the fetch when Invoke runs.
				var task = client.GetAsync(uri);
				var awaitTask = FSharpAsync.AwaitTask(task);
				var handler = new GetResponseHandler(this.@this, this.Builder);
				return AsyncPrimitives.MakeAsync<FireDocument.ResponseType>(new BindGetResponse(awaitTask, handler));
			}
		}
		/// <summary>
		/// Completes at once with its stored value; DocumentResponseHandler ends its chain with it.
		/// </summary>
		[Serializable]
		internal sealed class GetSuccess : FSharpFunc<AsyncActivation<FireDocument.ResponseType>, AsyncReturn>
		{
			public FireDocument.ResponseType value;
			internal GetSuccess(FireDocument.ResponseType value)
			{
				this.value = value;
			}
			public override AsyncReturn Invoke(AsyncActivation<FireDocument.ResponseType> ctxt)
			{
				return ctxt.OnSuccess(this.value);
			}
		}
		/// <summary>
		/// Maps an awaited response through getResponse and completes through GetSuccess, with no
		/// I/O of its own.
		/// </summary>
		[Serializable]
		internal sealed class DocumentResponseHandler : FSharpFunc<HttpResponseMessage, FSharpAsync<FireDocument.ResponseType>>
		{
			public FireLibrary.RootNode @this;
			public FSharpAsyncBuilder Builder;
			public DocumentResponseHandler(RootNode @this, FSharpAsyncBuilder builder)
			{
				this.@this = @this;
				this.Builder = builder;
			}
			public override FSharpAsync<FireDocument.ResponseType> Invoke(HttpResponseMessage message)
			{
				HttpResponseMessage res = message;
				FireDocument.ResponseType rt = this.@this.getResponse(res);
				return AsyncPrimitives.MakeAsync<FireDocument.ResponseType>(new GetSuccess(rt));
			}
		}
		/// <summary>
		/// Runs computation within ctxt and hands the message to binder; binder runs only if the
		/// awaited task succeeds.
		/// </summary>
		[Serializable]
		internal sealed class BindDocumentResponse : FSharpFunc<AsyncActivation<FireDocument.ResponseType>, AsyncReturn>
		{
			public FSharpAsync<HttpResponseMessage> computation;
			public FSharpFunc<HttpResponseMessage, FSharpAsync<FireDocument.ResponseType>> binder;
			internal BindDocumentResponse(FSharpAsync<HttpResponseMessage> computation, FSharpFunc<HttpResponseMessage, FSharpAsync<FireDocument.ResponseType>> binder)
			{
				this.computation = computation;
				this.binder = binder;
			}
			public override AsyncReturn Invoke(AsyncActivation<FireDocument.ResponseType> ctxt)
			{
				return AsyncPrimitives.Bind<FireDocument.ResponseType, HttpResponseMessage>(ctxt, this.computation, this.binder);
			}
		}
		[Serializable]
		internal sealed partial class PatchDocumentRequest : FSharpFunc<Unit, FSharpAsync<FireDocument.ResponseType>>
		{
			/// <summary>
			/// Keeps the node, a refParam string, the fields array and the async builder, the same
			/// inputs the fetch and patch classes above keep.
			/// </summary>
			public FireLibrary.RootNode @this;
			public string refParam;
			public FireDocument.Field[] fields;
			public FSharpAsyncBuilder Builder;
		}
	}
}
