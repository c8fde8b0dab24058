/*
 * Holds the closures behind ProfileService's F# async workflows, which load the user's details or
 * profile document, update the profile, or upload a logo, each handing its response to a handler.
 * Each *BindAsync class pairs a computation with a continuation and runs them through
 * AsyncPrimitives.Bind; building one runs nothing, and the work happens only when the async made
 * by MakeAsync is run. LoadUserDetailsHandler and LogoUploadResultHandler treat an Error whose
 * first payload element is 401 by calling appService.reAuth() and binding its bool to a *Starter.
 * On true the Starter starts the whole action again with FSharpAsync.Start and returns at once; on
 * false the profile-data, update and logo Starters report an error through the callback. Every
 * Invoke here returns Zero(), so results reach callers through callback.event or through fields
 * written on appService.localUser.
 */
using System;
using System.Diagnostics;
using System.IO;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using PrineNex;
using PrineNex.Services;

namespace SharedState
{
	internal static partial class ProfileServiceClosures
	{
		[Serializable]
		internal sealed partial class UserInfoStarter : FSharpFunc<bool, FSharpAsync<Unit>>
		{
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			public ProfileService @this;
			/// <summary>
			/// This is the continuation after reAuth for the user-info load. On true the load is
			/// started again as a separate async that is not awaited, so this async ends at once.
			/// On false nothing is reported and the load is not retried.
			/// </summary>
			public override FSharpAsync<Unit> Invoke(bool signedIn)
			{
				if (signedIn)
				{
					FSharpAsync<Unit> action = @this.getUserInfoForMessageAction();
					FSharpAsync.Start(action, null);
					
					return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
				}
				
				return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
			}
		}
		
		/// <summary>
		/// Defers a bind of a bool computation, the result of reAuth, to its continuation. When the
		/// enclosing async runs, Bind runs the computation in the same activation and passes its
		/// result to binder.
		/// </summary>
		[Serializable]
		internal sealed class UserInfoBindAsync : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
		{
			[DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
			public FSharpAsync<bool> computation;
			[DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
			public FSharpFunc<bool, FSharpAsync<Unit>> binder;
			[DebuggerNonUserCode]
			internal UserInfoBindAsync(FSharpAsync<bool> computation, FSharpFunc<bool, FSharpAsync<Unit>> binder)
			{
				this.computation = computation;
				this.binder = binder;
			}
			public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
			{
				return AsyncPrimitives.Bind<Unit, bool>(ctxt, computation, binder);
			}
		}
		
		[Serializable]
		internal sealed partial class LoadUserDetailsHandler : FSharpFunc<FirestoreLib.FireDocument.ResponseType, FSharpAsync<Unit>>
		{
			[DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
			public ProfileService @this;
			/// <summary>
			/// Handles the user document response. On Success the JSON is deserialized and the
			/// first and last names are copied into appService.localUser. Of the Error cases only
			/// status 401 is acted on; any other error is dropped without telling anyone.
			/// </summary>
			public override FSharpAsync<Unit> Invoke(FirestoreLib.FireDocument.ResponseType response)
			{
				if (response is FirestoreLib.FireDocument.ResponseType.Error)
				{
					FirestoreLib.FireDocument.ResponseType.Error error = (FirestoreLib.FireDocument.ResponseType.Error)response;
					object item = error.Item;
					// The Error payload must be an object array whose first element is a boxed int
					// status code. Any other shape, or an empty array, makes these casts or this
					// index throw.
					object[] array = (object[])item;
					int num = (int)array[0];
					if (num.Equals(401))
					{
						// Example: a 401 here builds reAuth() bound to UserInfoStarter. If reAuth
						// yields true, FetchUserDocumentAsync's work is started afresh through
						// getUserInfoForMessageAction.
						FSharpAsync<bool> computation = @this.appService.reAuth();
						FSharpFunc<bool, FSharpAsync<Unit>> binder = new UserInfoStarter(@this);
						return AsyncPrimitives.MakeAsync<Unit>(new UserInfoBindAsync(computation, binder));
					}
					
					return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
				}
				// Any response that is not Error is cast straight to Success.
				FirestoreLib.FireDocument.ResponseType.Success success = (FirestoreLib.FireDocument.ResponseType.Success)response;
				string text = (string)success.Item;
				PrineNex.Model.UserDetailsModule.UserDetailsDocument userDetailsDocument = Newtonsoft.Json.JsonConvert.DeserializeObject<PrineNex.Model.UserDetailsModule.UserDetailsDocument>(text);
				PrineNex.Model.UserDetailsModule.Fields mFields = userDetailsDocument.m_fields;
				// The names are read from the deserialized document's fields, each through its
				// stringValue.
				@this.appService.localUser.firstName = mFields.m_firstname.stringValue;
				@this.appService.localUser.lastName = mFields.m_lastname.stringValue;
				
				return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
			}
		}
		
		/// <summary>
		/// Has the same deferred-bind shape as UserInfoBindAsync, but over a document response.
		/// FetchUserDocumentAsync uses it to route getDocuments into LoadUserDetailsHandler.
		/// </summary>
		[Serializable]
		internal sealed class ResponseBindAsync : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
		{
			[DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
			public FSharpAsync<FirestoreLib.FireDocument.ResponseType> computation;
			[DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
			public FSharpFunc<FirestoreLib.FireDocument.ResponseType, FSharpAsync<Unit>> binder;
			[DebuggerNonUserCode]
			internal ResponseBindAsync(FSharpAsync<FirestoreLib.FireDocument.ResponseType> computation, FSharpFunc<FirestoreLib.FireDocument.ResponseType, FSharpAsync<Unit>> binder)
			{
				this.computation = computation;
				this.binder = binder;
			}
			public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
			{
				return AsyncPrimitives.Bind<Unit, FirestoreLib.FireDocument.ResponseType>(ctxt, computation, binder);
			}
		}
		
		[Serializable]
		internal sealed partial class FetchUserDocumentAsync : FSharpFunc<Unit, FSharpAsync<Unit>>
		{
			[DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
			public ProfileService @this;
			/// <summary>
			/// Resolves the logged-in user's node and binds its getDocuments response to
			/// LoadUserDetailsHandler. The response is handled only when the returned async runs.
			/// </summary>
			public override FSharpAsync<Unit> Invoke(Unit unitVar)
			{
				FirestoreLib.FireLibrary.RootNode loggedInUserNode = @this.getLoggedInUserNode();
				FSharpAsync<FirestoreLib.FireDocument.ResponseType> documents = loggedInUserNode.getDocuments();
				FSharpFunc<FirestoreLib.FireDocument.ResponseType, FSharpAsync<Unit>> binder = new LoadUserDetailsHandler(@this);
				return AsyncPrimitives.MakeAsync<Unit>(new ResponseBindAsync(documents, binder));
			}
		}
		
		[Serializable]
		internal sealed partial class ProfileDataStarter : FSharpFunc<bool, FSharpAsync<Unit>>
		{
			[DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
			public ProfileService @this;
			/// <summary>
			/// This callback is handed on to getProfileDataAction on a retry, so the restarted load
			/// reports to the same caller that gets the error below.
			/// </summary>
			public PrineNex.Utils.Callbacks callback;
			public override FSharpAsync<Unit> Invoke(bool signedIn)
			{
				if (signedIn)
				{
					FSharpAsync<Unit> action = @this.getProfileDataAction(callback);
					FSharpAsync.Start(action, null);
					
					return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
				}
				// Signing in again failed: the caller is told the load failed.
				callback.@event.Trigger(new object[] { PrineNex.Utils.ResultType.NewError("An error occurred") });
				return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
			}
		}
		
		/// <summary>
		/// Defers a bind of a bool computation to a continuation, with the same shape as
		/// UserInfoBindAsync.
		/// </summary>
		[Serializable]
		internal sealed class ProfileDataBindAsync : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
		{
			[DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
			public FSharpAsync<bool> computation;
			[DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
			public FSharpFunc<bool, FSharpAsync<Unit>> binder;
			[DebuggerNonUserCode]
			internal ProfileDataBindAsync(FSharpAsync<bool> computation, FSharpFunc<bool, FSharpAsync<Unit>> binder)
			{
				this.computation = computation;
				this.binder = binder;
			}
			public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
			{
				return AsyncPrimitives.Bind<Unit, bool>(ctxt, computation, binder);
			}
		}
		
		/// <summary>
		/// Binds the profile document response to ProfileDataResponseHandler, as built in
		/// GetProfileDataAsync.
		/// </summary>
		[Serializable]
		internal sealed class ProfileDataFetchBindAsync : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
		{
			[DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
			public FSharpAsync<FirestoreLib.FireDocument.ResponseType> computation;
			[DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
			public FSharpFunc<FirestoreLib.FireDocument.ResponseType, FSharpAsync<Unit>> binder;
			[DebuggerNonUserCode]
			internal ProfileDataFetchBindAsync(FSharpAsync<FirestoreLib.FireDocument.ResponseType> computation, FSharpFunc<FirestoreLib.FireDocument.ResponseType, FSharpAsync<Unit>> binder)
			{
				this.computation = computation;
				this.binder = binder;
			}
			public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
			{
				return AsyncPrimitives.Bind<Unit, FirestoreLib.FireDocument.ResponseType>(ctxt, computation, binder);
			}
		}
		
		[Serializable]
		internal sealed partial class GetProfileDataAsync : FSharpFunc<Unit, FSharpAsync<Unit>>
		{
			[DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
			public ProfileService @this;
			public PrineNex.Utils.Callbacks callback;
			/// <summary>
			/// Does the same fetch as FetchUserDocumentAsync, but the response goes to
			/// ProfileDataResponseHandler along with the caller's callback instead of to
			/// LoadUserDetailsHandler.
			/// </summary>
			public override FSharpAsync<Unit> Invoke(Unit unitVar)
			{
				FirestoreLib.FireLibrary.RootNode loggedInUserNode = @this.getLoggedInUserNode();
				FSharpAsync<FirestoreLib.FireDocument.ResponseType> documents = loggedInUserNode.getDocuments();
				FSharpFunc<FirestoreLib.FireDocument.ResponseType, FSharpAsync<Unit>> binder = new ProfileDataResponseHandler(@this, callback);
				return AsyncPrimitives.MakeAsync<Unit>(new ProfileDataFetchBindAsync(documents, binder));
			}
		}
		
		[Serializable]
		internal sealed partial class UpdateUserProfileStarter : FSharpFunc<bool, FSharpAsync<Unit>>
		{
			[DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
			public ProfileService @this;
			public PrineNex.Model.UserDetailsModule.UserDetails user;
			public PrineNex.Utils.Callbacks callback;
			/// <summary>
			/// Restarts updateUserProfile with the user object and callback captured at the first
			/// attempt, so the retry sends whatever that user holds when it runs.
			/// </summary>
			public override FSharpAsync<Unit> Invoke(bool signedIn)
			{
				if (signedIn)
				{
					FSharpAsync<Unit> action = @this.updateUserProfile(user, callback);
					FSharpAsync.Start(action, null);
					
					return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
				}
				// Signing in again failed: the caller is told the save failed.
				callback.@event.Trigger(new object[] { PrineNex.Utils.ResultType.NewError("An error occurred") });
				return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
			}
		}
		
		/// <summary>
		/// Defers a bind of a bool computation to a continuation, with the same shape as
		/// UserInfoBindAsync.
		/// </summary>
		[Serializable]
		internal sealed class UpdateProfileBindAsync : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
		{
			[DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
			public FSharpAsync<bool> computation;
			[DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
			public FSharpFunc<bool, FSharpAsync<Unit>> binder;
			[DebuggerNonUserCode]
			internal UpdateProfileBindAsync(FSharpAsync<bool> computation, FSharpFunc<bool, FSharpAsync<Unit>> binder)
			{
				this.computation = computation;
				this.binder = binder;
			}
			public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
			{
				return AsyncPrimitives.Bind<Unit, bool>(ctxt, computation, binder);
			}
		}
		
		/// <summary>
		/// Binds the updateDocument response to UpdateProfileResponseHandler, as built in
		/// UpdateUserDocumentAsync.
		/// </summary>
		[Serializable]
		internal sealed class UpdateDocumentBindAsync : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
		{
			[DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
			public FSharpAsync<FirestoreLib.FireDocument.ResponseType> computation;
			[DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
			public FSharpFunc<FirestoreLib.FireDocument.ResponseType, FSharpAsync<Unit>> binder;
			[DebuggerNonUserCode]
			internal UpdateDocumentBindAsync(FSharpAsync<FirestoreLib.FireDocument.ResponseType> computation, FSharpFunc<FirestoreLib.FireDocument.ResponseType, FSharpAsync<Unit>> binder)
			{
				this.computation = computation;
				this.binder = binder;
			}
			public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
			{
				return AsyncPrimitives.Bind<Unit, FirestoreLib.FireDocument.ResponseType>(ctxt, computation, binder);
			}
		}
		
		[Serializable]
		internal sealed partial class UpdateUserDocumentAsync : FSharpFunc<Unit, FSharpAsync<Unit>>
		{
			[DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
			public ProfileService @this;
			public PrineNex.Model.UserDetailsModule.UserDetails user;
			public PrineNex.Utils.Callbacks callback;
			/// <summary>
			/// user.getFieldsAction() supplies the Field array that updateDocument writes to the
			/// logged-in user's node. The response goes to UpdateProfileResponseHandler along with
			/// user and callback.
			/// </summary>
			public override FSharpAsync<Unit> Invoke(Unit unitVar)
			{
				FirestoreLib.FireLibrary.RootNode loggedInUserNode = @this.getLoggedInUserNode();
				FirestoreLib.FireDocument.Field[] fieldsAction = user.getFieldsAction();
				FSharpAsync<FirestoreLib.FireDocument.ResponseType> obj = loggedInUserNode.updateDocument(fieldsAction);
				FSharpFunc<FirestoreLib.FireDocument.ResponseType, FSharpAsync<Unit>> binder = new UpdateProfileResponseHandler(@this, user, callback);
				return AsyncPrimitives.MakeAsync<Unit>(new UpdateDocumentBindAsync(obj, binder));
			}
		}
		
		[Serializable]
		internal sealed partial class UploadLogoStarter : FSharpFunc<bool, FSharpAsync<Unit>>
		{
			[DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
			public ProfileService @this;
			/// <summary>
			/// This is the same array that UploadLogoFileAsync unpacks. Index 1 holds the Stream
			/// that is disposed below when reAuth fails.
			/// </summary>
			public object[] logoObj;
			public PrineNex.Utils.Callbacks callback;
			/// <summary>
			/// This is the continuation after reAuth for a logo upload that got a 401.
			/// LogoUploadResultHandler has already rewound the stream, so the restarted upload
			/// reads it from the start.
			/// </summary>
			public override FSharpAsync<Unit> Invoke(bool signedIn)
			{
				if (signedIn)
				{
					FSharpAsync<Unit> action = @this.uploadImgLogo(logoObj, callback);
					FSharpAsync.Start(action, null);
					
					return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
				}
				// Signing in again failed: the stream is released and the caller told, as for any
				// other failed upload.
				((Stream)logoObj[1]).Dispose();
				// The error payload is [ImagePath, Error] with no URL. The success path adds the
				// URL as a third element, so listeners must check the result type before reading
				// it.
				callback.@event.Trigger(new object[] { PrineNex.Utils.ImageType.ImagePath, PrineNex.Utils.ResultType.NewError("An error occurred") });
				return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
			}
		}
		
		/// <summary>
		/// Binds reAuth's bool to UploadLogoStarter for the retry built in LogoUploadResultHandler.
		/// </summary>
		[Serializable]
		internal sealed class UploadLogoBindAsync : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
		{
			[DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
			public FSharpAsync<bool> computation;
			[DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
			public FSharpFunc<bool, FSharpAsync<Unit>> binder;
			[DebuggerNonUserCode]
			internal UploadLogoBindAsync(FSharpAsync<bool> computation, FSharpFunc<bool, FSharpAsync<Unit>> binder)
			{
				this.computation = computation;
				this.binder = binder;
			}
			public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
			{
				return AsyncPrimitives.Bind<Unit, bool>(ctxt, computation, binder);
			}
		}
		
		[Serializable]
		internal sealed partial class LogoUploadResultHandler : FSharpFunc<FirestoreLib.FireDocument.ResponseType, FSharpAsync<Unit>>
		{
			[DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
			public ProfileService @this;
			public object[] logoObj;
			public PrineNex.Utils.Callbacks callback;
			/// <summary>
			/// This is the same Stream as logoObj[1]. It is rewound on a 401 and disposed on any
			/// other outcome.
			/// </summary>
			public Stream stream;
			/// <summary>
			/// The storage folder the upload went to, reused to build the download URL.
			/// </summary>
			public FirestoreLib.FireLibrary.FireStorage folder;
			public override FSharpAsync<Unit> Invoke(FirestoreLib.FireDocument.ResponseType response)
			{
				if (response is FirestoreLib.FireDocument.ResponseType.Error)
				{
					FirestoreLib.FireDocument.ResponseType.Error error = (FirestoreLib.FireDocument.ResponseType.Error)response;
					object item = error.Item;
					object[] array = (object[])item;
					int num = (int)array[0];
					// On 401 the whole upload is restarted from logoObj after signing in again, so
					// the stream in logoObj is read a second time, from its start.
					if (num.Equals(401))
					{
						// Setting Position needs a seekable stream; a stream that is not seekable
						// throws NotSupportedException here.
						stream.Position = 0;
						FSharpAsync<bool> computation = @this.appService.reAuth();
						FSharpFunc<bool, FSharpAsync<Unit>> binder = new UploadLogoStarter(@this, logoObj, callback);
						return AsyncPrimitives.MakeAsync<Unit>(new UploadLogoBindAsync(computation, binder));
					}
					// Any error other than 401 ends the upload: the stream is released, then the
					// callback gets [ImagePath, Error].
					object[] errorPayload = new object[]
					{
						PrineNex.Utils.ImageType.ImagePath,
						PrineNex.Utils.ResultType.NewError("An error occurred")
					};
					stream.Dispose();
					callback.@event.Trigger(errorPayload);
					return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
				}
				FirestoreLib.FireDocument.ResponseType.Success success = (FirestoreLib.FireDocument.ResponseType.Success)response;
				// The stream is disposed once the upload is done with, but not on a 401, so the
				// retry can still read it.
				stream.Dispose();
				string text = (string)success.Item;
				FirestoreLib.StorageDocument.StorageResponse storageResponse = Newtonsoft.Json.JsonConvert.DeserializeObject<FirestoreLib.StorageDocument.StorageResponse>(text);
				// Example: if getDownloadUrl() returns U and downloadTokens is T, the URL is
				// U?alt=media&token=T. The token is appended as received, with no escaping.
				string downloadUrl = string.Concat(folder.getDownloadUrl(), "?alt=media&token=", storageResponse.downloadTokens);
				object[] payload = new object[]
				{
					PrineNex.Utils.ImageType.ImagePath,
					PrineNex.Utils.ResultType.Success,
					downloadUrl
				};
				// Listeners get three elements: ImagePath, Success and the URL string.
				callback.@event.Trigger(payload);
				return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
			}
		}
		
		/// <summary>
		/// Binds the storage upload response to LogoUploadResultHandler, as built in
		/// UploadLogoFileAsync.
		/// </summary>
		[Serializable]
		internal sealed class UploadFileBindAsync : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
		{
			[DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
			public FSharpAsync<FirestoreLib.FireDocument.ResponseType> computation;
			[DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
			public FSharpFunc<FirestoreLib.FireDocument.ResponseType, FSharpAsync<Unit>> binder;
			[DebuggerNonUserCode]
			internal UploadFileBindAsync(FSharpAsync<FirestoreLib.FireDocument.ResponseType> computation, FSharpFunc<FirestoreLib.FireDocument.ResponseType, FSharpAsync<Unit>> binder)
			{
				this.computation = computation;
				this.binder = binder;
			}
			public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
			{
				return AsyncPrimitives.Bind<Unit, FirestoreLib.FireDocument.ResponseType>(ctxt, computation, binder);
			}
		}
		
		[Serializable]
		internal sealed partial class UploadLogoFileAsync : FSharpFunc<Unit, FSharpAsync<Unit>>
		{
			[DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
			public ProfileService @this;
			public object[] logoObj;
			public PrineNex.Utils.Callbacks callback;
			/// <summary>
			/// Unpacks logoObj as [1] Stream, [2] MIME type text and [3] storage location; element
			/// 0 is not read here. The MIME type is set on the folder before the upload is built.
			/// </summary>
			public override FSharpAsync<Unit> Invoke(Unit unitVar)
			{
				Stream stream = (Stream)logoObj[1];
				string mimeType = (string)logoObj[2];
				string location = (string)logoObj[3];
				FirestoreLib.FireLibrary.FireStorage logoFolder = @this.getLogoFolder();
				logoFolder.setMime(FirestoreLib.StorageDocument.getMimeType(mimeType));
				FSharpAsync<FirestoreLib.FireDocument.ResponseType> obj = logoFolder.uploadFile(stream, location);
				// The handler gets the stream and folder directly, so it can rewind or dispose the
				// stream and build the download URL from the same folder.
				FSharpFunc<FirestoreLib.FireDocument.ResponseType, FSharpAsync<Unit>> binder = new LogoUploadResultHandler(@this, logoObj, callback, stream, logoFolder);
				return AsyncPrimitives.MakeAsync<Unit>(new UploadFileBindAsync(obj, binder));
			}
		}
	}
}
