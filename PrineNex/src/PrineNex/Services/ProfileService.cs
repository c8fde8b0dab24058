/*
 * Provides profile operations as F# async workflows over an app service taken from a module-level
 * shared value. Each action method wraps a closure object holding this service, and sometimes a
 * user, logo data and a callback, in DefaultAsyncBuilder.Delay, so no work runs until a caller
 * starts the returned workflow. getProfileData is the one method that starts its own workflow, and
 * it reports results through the callback, not a return value.
 */
using System;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Control;
using static Microsoft.FSharp.Core.ExtraTopLevelOperators;

namespace PrineNex.Services
{
    [Serializable]
    public class ProfileService
    {
        /// <summary>
        /// Read from AppServiceModule.sharedAppService when the service is constructed; the user
        /// node and the logo folder both come from it.
        /// </summary>
        internal AppServiceModule.AppService appService;

        public ProfileService()
        {
            appService = AppServiceModule.sharedAppService;
        }

        internal FirestoreLib.FireLibrary.RootNode getLoggedInUserNode() => appService.getLoggedInUserNode();

        /// <summary>The parent's own folder, so each parent's photo has its own place.</summary>
        internal FirestoreLib.FireLibrary.FireStorage getLogoFolder() => appService.profileFolder();

        /// <summary>
        /// Starts the workflow immediately and does not wait for it; null means no cancellation
        /// token is passed.
        /// </summary>
        public void getProfileData(Utils.Callbacks callback) => FSharpAsync.Start(getProfileDataAction(callback), null);
        internal FSharpAsync<Unit> getUserInfoForMessageAction()
        {
            return DefaultAsyncBuilder.Delay(new SharedState.ProfileServiceClosures.FetchUserDocumentAsync(this));
        }

        internal FSharpAsync<Unit> getProfileDataAction(Utils.Callbacks callback)
        {
            return DefaultAsyncBuilder.Delay(new SharedState.ProfileServiceClosures.GetProfileDataAsync(this, callback));
        }

        internal FSharpAsync<Unit> updateUserProfile(Model.UserDetailsModule.UserDetails user, Utils.Callbacks callback)
        {
            return DefaultAsyncBuilder.Delay(new SharedState.ProfileServiceClosures.UpdateUserDocumentAsync(this, user, callback));
        }

        internal FSharpAsync<Unit> uploadImgLogo(object[] logoObj, Utils.Callbacks callback)
        {
            return DefaultAsyncBuilder.Delay(new SharedState.ProfileServiceClosures.UploadLogoFileAsync(this, logoObj, callback));
        }
    }
}
