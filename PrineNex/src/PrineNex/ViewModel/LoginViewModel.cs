/*
 * Starts the auth service's sign-in, sign-up and password-reset workflows for the login page
 * without waiting for them. Each workflow reports its outcome on the Callbacks passed in.
 */
using System;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using PrineNex.Services;
using PrineNex.Utils;
using static PrineNex.Model.UserModule;

namespace PrineNex.ViewModel
{
    [CompilationMapping(SourceConstructFlags.Module)]
    public static class LoginViewModelModule
    {
        /// <summary>
        /// Hands the login page's requests to the auth service; each result comes back on the
        /// callback given.
        /// </summary>
        [Serializable]
        public class LoginViewModel
        {
            /// <summary>
            /// The shared ServiceModule instance, so every login view model talks to the same auth
            /// service.
            /// </summary>
            internal ServiceModule.Service service = ServiceModule.sharedInstance;

            /// <summary>
            /// FSharpAsync.Start runs the workflow on the thread pool and returns at once. The user
            /// and the callback go to the service packed together in an object array.
            /// </summary>
            public void signIn(User user, Callbacks callback) => FSharpAsync.Start(service.authService.signInAction(new object[] { user, callback }), null);

            public void createAccount(User user, Callbacks callback) => FSharpAsync.Start(service.authService.signUpAction(new object[] { user, callback }), null);

            public void forgotPassword(User user, Callbacks callback) => FSharpAsync.Start(service.authService.forgotPasswordAction(new object[] { user, callback }), null);
        }
    }
}
