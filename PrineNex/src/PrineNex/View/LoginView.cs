using System;
using PrineNex.Login.Wiring;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PrineNex.View
{
    /// <summary>
    /// The entry page: its two buttons each push a new LoginActionView modally, in login or sign-up
    /// mode.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.ObjectType)]
    public class LoginView : ContentPage
    {
        internal ContentPage view;

        public LoginView()
        {
            this.LoadFromXaml(typeof(LoginView));
            view = this;
            Button loginBut = this.FindByName<Button>("loginBut");
            Button signUpBut = this.FindByName<Button>("signUpBut");
            EventSubscription.subscribe(new EventWiring.LoginButtonClickSubscriber(loginBut), new EventWiring.LoginButtonClickUnsubscriber(loginBut), new EventWiring.LoginButtonHandlerFactory(), new EventWiring.LoginViewLoginForwarder { @this = this });
            EventSubscription.subscribe(new EventWiring.SignUpButtonClickSubscriber(signUpBut), new EventWiring.SignUpButtonClickUnsubscriber(signUpBut), new EventWiring.SignUpButtonHandlerFactory(), new EventWiring.LoginViewSignUpForwarder { @this = this });
        }

        /// <summary>
        /// The login form closed after a success: when this page was reached through the shell,
        /// it leaves the shell's stack too.
        /// </summary>
        internal void viewCallbackAction(object arg)
        {
            // With no shell hosting the app there is nothing to pop, and the call is skipped; the
            // pop is posted to the main thread because the callback may arrive from a pool thread.
            if (Shell.Current != null)
            {
                MainThread.BeginInvokeOnMainThread(new Action(EventWiring.ShellPopper.Invoke));
            }
        }

        internal void loginAction()
        {
            LoginActionView loginActionView = new LoginActionView(Utils.AuthProcess.Login);
            Utils.Callbacks parentCallback = loginActionView.parentCallback;
            // The form's parentCallback is subscribed before the form is pushed. Each call makes a
            // new form with its own callback, so subscriptions do not pile up on one source.
            CommonExtensions.AddToObservable<object>(
                (IObservable<object>)RuntimeHelpers.CreateEvent<FSharpHandler<object>, object>(
                    new EventWiring.LoginFormCallbackAddHandler(parentCallback),
                    new EventWiring.LoginFormCallbackRemoveHandler(parentCallback),
                    new EventWiring.LoginFormCallbackHandlerFactory()),
                new EventWiring.LoginFormCallbackForwarder { @this = this });
            // Not awaited; the method returns before the form is shown.
            view.Navigation.PushModalAsync(loginActionView);
        }

        internal void signUpAction()
        {
            // Same as loginAction, but opens the form in Register mode with its own forwarder.
            LoginActionView loginActionView = new LoginActionView(Utils.AuthProcess.Register);
            Utils.Callbacks parentCallback = loginActionView.parentCallback;
            CommonExtensions.AddToObservable<object>(
                (IObservable<object>)RuntimeHelpers.CreateEvent<FSharpHandler<object>, object>(
                    new EventWiring.SignUpFormCallbackAddHandler(parentCallback),
                    new EventWiring.SignUpFormCallbackRemoveHandler(parentCallback),
                    new EventWiring.SignUpFormCallbackHandlerFactory()),
                new EventWiring.SignUpFormCallbackForwarder { @this = this });
            view.Navigation.PushModalAsync(loginActionView);
        }
    }
}
