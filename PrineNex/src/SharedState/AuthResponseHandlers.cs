/*
 * Holds the continuations of the auth workflows that run once the auth request answers. Each
 * handler is an F# function from the library's ResponseType to the next async step. On Error it
 * triggers the caller's callback with the AuthProcess case and the error message, then ends with
 * an empty async. On Success it stores the tokens through the service's LocalStorage and copies
 * localId into localUser.uid. From there, sign-up creates the parent's document and chains to the
 * user-document handler. Sign-in looks up the user, saves it, reports success and defers to
 * FinishSignIn.
 */
namespace SharedState
{
    using PrineNex.Model;
    using static PrineNex.Model.UserModule;
    using PrineNex.Services;
    using PrineNex.Utils;
    using static FirestoreLib.FireAuthModel;
    using static FirestoreLib.FireDocument;
    using Microsoft.FSharp.Control;
    using Microsoft.FSharp.Core;

    internal static partial class AuthWorkflows
    {
        internal sealed partial class SchoolDocumentHandler
        {
            /// <summary>
            /// These constructors only capture the service, and where needed the user and callback,
            /// for steps that run later.
            /// </summary>
            internal SchoolDocumentHandler(AuthService @this) { this.@this = @this; }
        }

        internal sealed partial class ApplyUserDocument
        {
            internal ApplyUserDocument(AuthService @this, UserModule.Document[] userDoc) { this.@this = @this; this.userDoc = userDoc; }
        }

        internal sealed partial class UserDocumentHandler
        {
            internal UserDocumentHandler(AuthService @this) { this.@this = @this; }
        }

        internal sealed partial class FinishSignIn
        {
            internal FinishSignIn(AuthService @this) { this.@this = @this; }
        }

        internal sealed partial class SignUpCredentialStep
        {
            /// <summary>
            /// The user and callback captured here let the credential step build the matching
            /// response handler.
            /// </summary>
            internal SignUpCredentialStep(User user, Callbacks callback, AuthService @this) { this.user = user; this.callback = callback; this.@this = @this; }
        }

        internal sealed partial class SignInCredentialStep
        {
            internal SignInCredentialStep(User user, Callbacks callback, AuthService @this) { this.user = user; this.callback = callback; this.@this = @this; }
        }

        /// <summary>The message of a library Error: [status, message].</summary>
        internal static string ErrorMessage(ResponseType.Error error) => (string)((object[])error.Item)[1];

        /// <summary>
        /// The account exists now: keep its tokens, create the parent's profile document, then
        /// the authorized-user document under the same id, and finish signing in.
        /// </summary>
        [global::System.Serializable]
        internal sealed class SignUpResponseHandler : FSharpFunc<ResponseType, FSharpAsync<Unit>>
        {
            public User user;
            public Callbacks callback;
            public AuthService @this;

            internal SignUpResponseHandler(User user, Callbacks callback, AuthService @this) { this.user = user; this.callback = callback; this.@this = @this; }

            public override FSharpAsync<Unit> Invoke(ResponseType response)
            {
                // The callback payload is always a two-item array of the AuthProcess case and a
                // ResultType.
                if (response is ResponseType.Error error)
                {
                    callback.@event.Trigger(new object[] { AuthProcess.Register, ResultType.NewError(ErrorMessage(error)) });
                    // Zero is an async that does nothing, so the workflow ends here.
                    return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
                }
                // A Success item is assumed to be an AuthResponse. Any other payload makes this
                // cast throw.
                AuthResponse auth = (AuthResponse)((ResponseType.Success)response).Item;
                @this.storage.setTokenAction(auth);
                // Set before getUserFields is called, so the new account's id is in place when the
                // profile fields are read.
                @this.localUser.uid = auth.localId;
                // F# asyncs do not run until started, so this only describes the request. It runs
                // when the step returned below is run.
                FSharpAsync<ResponseType> create = @this.appService.getParentNode().createDocument(null, @this.localUser.getUserFields());
                // Success is reported once the account exists, before the profile document is
                // written.
                callback.@event.Trigger(new object[] { AuthProcess.Register, ResultType.Success });
                // ResponseUnitBindStep runs create and passes its ResponseType to
                // UserDocumentResponseHandler, which continues the chain.
                return AsyncPrimitives.MakeAsync(new ResponseUnitBindStep(create, new UserDocumentResponseHandler { @this = @this }));
            }
        }

        /// <summary>
        /// Signed in to the account: keep its tokens, find the user at this school, save it and
        /// finish signing in. An account that has no user at the school is an error.
        /// </summary>
        [global::System.Serializable]
        internal sealed class SignInResponseHandler : FSharpFunc<ResponseType, FSharpAsync<Unit>>
        {
            public Callbacks callback;
            public AuthService @this;

            internal SignInResponseHandler(Callbacks callback, AuthService @this) { this.callback = callback; this.@this = @this; }

            public override FSharpAsync<Unit> Invoke(ResponseType response)
            {
                if (response is ResponseType.Error error)
                {
                    callback.@event.Trigger(new object[] { AuthProcess.Login, ResultType.NewError(ErrorMessage(error)) });
                    return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
                }
                AuthResponse auth = (AuthResponse)((ResponseType.Success)response).Item;
                @this.storage.setTokenAction(auth);
                @this.localUser.uid = auth.localId;
                // getUserAction returns a bool and finishes before this returns. If school_id is
                // "S1" and no user matches, the page gets "We could not find your account at
                // school ID S1".
                if (!@this.getUserAction())
                {
                    // The tokens stored above stay saved even on this path, because they were
                    // written first.
                    callback.@event.Trigger(new object[] { AuthProcess.Login, ResultType.NewError("We could not find your account at school ID " + @this.localUser.school_id) });
                    return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
                }
                @this.storage.saveUserAction(@this.localUser);
                // The service and the app service now refer to the same User object.
                @this.appService.localUser = @this.localUser;
                callback.@event.Trigger(new object[] { AuthProcess.Login, ResultType.Success });
                // Delay defers FinishSignIn until the returned async is run, after Success has
                // already been reported.
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(new FinishSignIn(@this));
            }
        }
    }
}
