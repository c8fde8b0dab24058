using System;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using PrineNex.Model;
using PrineNex.Storage;
using PrineNex.Utils;
using SharedState;
using static FirestoreLib.FireLibrary;
using static PrineNex.Model.UserModule;

namespace PrineNex.Services
{
    /// <summary>
    /// Signing up, in and out, and the saved session. Results reach the app through authCallback:
    /// [true, user] once signed in, [false, AuthError] when the login page is needed.
    /// </summary>
    [Serializable]
    public class AuthService
    {
        internal User localUser;
        internal AppServiceModule.AppService appService = AppServiceModule.sharedAppService;
        internal SchoolInfoModule.SchoolInfoModel schoolInfo;
        internal LocalStorage storage;
        internal bool shellLoaded;
        internal Callbacks authCallback = new Callbacks("authCallback");
        internal FireAuth fireAuth;

        public AuthService()
        {
            storage = appService.storage;
            fireAuth = appService.fireAuth;
        }

        internal RootNode getSchoolNode() => appService.getSchoolNode();

        internal RootNode getAuthorizedNode() => getSchoolNode().Collection(AuthorizedCollection);

        /// <summary>Loads the school of localUser into schoolInfo; false when it cannot be read.</summary>
        internal bool getSchoolInfoAction()
        {
            return FSharpAsync.RunSynchronously(ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(new AuthWorkflows.FetchSchoolDocuments { @this = this }), null, null);
        }

        /// <summary>Writes localUser's authorized-user document.</summary>
        internal bool setUserIn()
        {
            return FSharpAsync.RunSynchronously(ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(new AuthWorkflows.UpdateAuthDocument { @this = this }), null, null);
        }

        /// <summary>Finds localUser's authorized-user document by uid and copies it in.</summary>
        internal bool getUserAction()
        {
            return FSharpAsync.RunSynchronously(ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(new AuthWorkflows.QueryUserDocuments { @this = this }), null, null);
        }

        /// <summary>cred: [User, Callbacks]. RegisterCallbackHandler is the one that signs in.</summary>
        internal FSharpAsync<Unit> signInAction(object cred)
        {
            return ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(new AuthWorkflows.RegisterCallbackHandler { @this = this, cred = cred });
        }

        /// <summary>cred: [User, Callbacks]. SignInCallbackHandler is the one that signs up.</summary>
        internal FSharpAsync<Unit> signUpAction(object cred)
        {
            return ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(new AuthWorkflows.SignInCallbackHandler { @this = this, cred = cred });
        }

        internal FSharpAsync<Unit> forgotPasswordAction(object cred)
        {
            return ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(new AuthWorkflows.ForgotPasswordHandler { @this = this, cred = cred });
        }

        /// <summary>
        /// At start: a saved session is restored (user, tokens, school) and reported signed in;
        /// otherwise the login page is asked for, NotSignedIn or SessionExpired.
        /// </summary>
        internal FSharpAsync<Unit> checkSessionAction()
        {
            return ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(FuncConvert.FromFunc<Unit, FSharpAsync<Unit>>(unitVar =>
            {
                if (!storage.isSignedInAction())
                {
                    authCallback.@event.Trigger(new object[] { false, AuthError.NotSignedIn });
                    return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
                }
                localUser = storage.getCurrentUserAction();
                appService.localUser = localUser;
                fireAuth.restore(storage.getTokenAction());
                // The saved token may have run out since: refresh it once and read again. When
                // neither works, the session can't be restored and the login page is asked for.
                if (!getSchoolInfoAction() && !(FSharpAsync.RunSynchronously(appService.reAuth(), null, null) && getSchoolInfoAction()))
                {
                    authCallback.@event.Trigger(new object[] { false, AuthError.SessionExpired });
                    return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
                }
                shellLoaded = true;
                authCallback.@event.Trigger(new object[] { true, localUser });
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
            }));
        }

        /// <summary>Forgets the saved session; the next start asks to log in.</summary>
        internal void signOutAction()
        {
            storage.clearAction();
            localUser = null;
            appService.localUser = null;
            shellLoaded = false;
        }
    }
}
