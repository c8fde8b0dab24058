/*
 * Gives the profile closures their constructors, each only storing the service and the request's
 * arguments for later steps, and defines the handlers for the replies to loading the parent's
 * profile and to saving it. Both handlers work alike. An Error reply whose first item is 401
 * chains appService.reAuth with a starter that runs the same request again with the same
 * arguments. Any other error triggers the callback's event with [Error message], and a success
 * triggers it with [Success, details].
 */
using System.IO;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using PrineNex.Services;
using PrineNex.Utils;
using static FirestoreLib.FireDocument;
using static PrineNex.Model.UserDetailsModule;

namespace SharedState
{
    internal static partial class ProfileServiceClosures
    {
        internal sealed partial class FetchUserDocumentAsync { internal FetchUserDocumentAsync(ProfileService @this) { this.@this = @this; } }

        internal sealed partial class GetProfileDataAsync { internal GetProfileDataAsync(ProfileService @this, Callbacks callback) { this.@this = @this; this.callback = callback; } }

        internal sealed partial class UpdateUserDocumentAsync { internal UpdateUserDocumentAsync(ProfileService @this, UserDetails user, Callbacks callback) { this.@this = @this; this.user = user; this.callback = callback; } }

        internal sealed partial class UploadLogoFileAsync { internal UploadLogoFileAsync(ProfileService @this, object[] logoObj, Callbacks callback) { this.@this = @this; this.logoObj = logoObj; this.callback = callback; } }

        internal sealed partial class UserInfoStarter { internal UserInfoStarter(ProfileService @this) { this.@this = @this; } }

        internal sealed partial class LoadUserDetailsHandler { internal LoadUserDetailsHandler(ProfileService @this) { this.@this = @this; } }

        internal sealed partial class UploadLogoStarter { internal UploadLogoStarter(ProfileService @this, object[] logoObj, Callbacks callback) { this.@this = @this; this.logoObj = logoObj; this.callback = callback; } }

        internal sealed partial class ProfileDataStarter { internal ProfileDataStarter(ProfileService @this, Callbacks callback) { this.@this = @this; this.callback = callback; } }

        internal sealed partial class UpdateUserProfileStarter { internal UpdateUserProfileStarter(ProfileService @this, UserDetails user, Callbacks callback) { this.@this = @this; this.user = user; this.callback = callback; } }

        internal sealed partial class LogoUploadResultHandler
        {
            /// <summary>
            /// Only stores its arguments: besides the upload's service, logo arguments and
            /// callback, it keeps the open stream and the FireStorage folder for the step that
            /// handles the upload result.
            /// </summary>
            internal LogoUploadResultHandler(ProfileService @this, object[] logoObj, Callbacks callback, Stream stream, FirestoreLib.FireLibrary.FireStorage folder)
            {
                this.@this = @this;
                this.logoObj = logoObj;
                this.callback = callback;
                this.stream = stream;
                this.folder = folder;
            }
        }

        /// <summary>The parent's profile document: [Success, UserDetails] or [Error].</summary>
        [System.Serializable]
        internal sealed class ProfileDataResponseHandler : FSharpFunc<ResponseType, FSharpAsync<Unit>>
        {
            /// <summary>
            /// The service handed on to the retry starter, whose appService signs in again.
            /// </summary>
            public ProfileService @this;
            /// <summary>
            /// Its event receives the result as an object array whose first element is a
            /// ResultType.
            /// </summary>
            public Callbacks callback;

            internal ProfileDataResponseHandler(ProfileService @this, Callbacks callback) { this.@this = @this; this.callback = callback; }

            public override FSharpAsync<Unit> Invoke(ResponseType response)
            {
                if (response is ResponseType.Error error)
                {
                    // A 401 is not reported to the callback here; ProfileDataStarter, chained
                    // after reAuth, reruns the load with the same service and callback.
                    if (StudentAsyncFlows.Unauthorised(error))
                    {
                        return AsyncPrimitives.MakeAsync(new ProfileDataBindAsync(@this.appService.reAuth(), new ProfileDataStarter(@this, callback)));
                    }
                    // Other errors end the load with a one-element array, so the caller gets no
                    // details object.
                    callback.@event.Trigger(new object[] { ResultType.NewError(AuthWorkflows.ErrorMessage(error)) });
                    return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
                }
                // A success carries the document's JSON text as its item.
                string json = (string)((ResponseType.Success)response).Item;
                // The JSON is read as a UserDetailsDocument, and getDetails turns it into the
                // UserDetails sent as the second element.
                callback.@event.Trigger(new object[] { ResultType.Success, Newtonsoft.Json.JsonConvert.DeserializeObject<UserDetailsDocument>(json).getDetails() });
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
            }
        }

        /// <summary>The saved profile: [Success, UserDetails] or [Error].</summary>
        [System.Serializable]
        internal sealed class UpdateProfileResponseHandler : FSharpFunc<ResponseType, FSharpAsync<Unit>>
        {
            public ProfileService @this;
            public UserDetails user;
            public Callbacks callback;

            internal UpdateProfileResponseHandler(ProfileService @this, UserDetails user, Callbacks callback) { this.@this = @this; this.user = user; this.callback = callback; }

            public override FSharpAsync<Unit> Invoke(ResponseType response)
            {
                if (response is ResponseType.Error error)
                {
                    if (StudentAsyncFlows.Unauthorised(error))
                    {
                        // A 401 saves the same user again after reAuth, and this handler reports
                        // nothing in that case.
                        return AsyncPrimitives.MakeAsync(new UpdateProfileBindAsync(@this.appService.reAuth(), new UpdateUserProfileStarter(@this, user, callback)));
                    }
                    callback.@event.Trigger(new object[] { ResultType.NewError(AuthWorkflows.ErrorMessage(error)) });
                    return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
                }
                // The body of a successful save reply is not read; the callback gets back the user
                // object that was sent.
                callback.@event.Trigger(new object[] { ResultType.Success, user });
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
            }
        }
    }
}
