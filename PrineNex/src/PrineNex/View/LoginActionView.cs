using System;
using PrineNex.Login.Wiring;
using PrineNex.Utils;
using PrineNex.View;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;
using static PrineNex.Model.UserModule;

namespace PrineNex.View
{
    /// <summary>
    /// One modal page serves login, sign-up and forgot password; viewState says which form is
    /// showing and decides what the main button and the back button do.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.ObjectType)]
    public class LoginActionView : ContentPage
    {
        /// <summary>
        /// The mode the page was opened in; init reads it once, after which viewState takes over.
        /// </summary>
        internal AuthProcess authProcess;

        internal ContentPage view;

        internal Entry usernameEntry;

        internal Entry firstnameEntry;

        internal Entry lastnameEntry;

        internal Entry passwordEntry;

        internal Entry repasswordEntry;

        internal Entry schoolIdEntry;

        internal Button loginBut;

        internal Label forgotPasswordLabel;

        internal Label errorLbl;

        internal StackLayout spinnerView;

        internal AuthProcess viewState;

		/// <summary>
		/// Set to Parent in the constructor and sent as user_category with every sign-in and
		/// sign-up.
		/// </summary>
		internal UserCategory cat;

        internal Callbacks viewCallback;

        internal Callbacks passwordCallback;

        /// <summary>
        /// Exposed so the opening page can subscribe before it pushes this one.
        /// </summary>
        internal Callbacks parentCallback;

        /// <summary>
        /// Counts sign-in requests sent to the service, not successful ones.
        /// </summary>
        internal int loginCount = 0;

		internal PrineNex.ViewModel.LoginViewModelModule.LoginViewModel viewModel;

        public LoginActionView(AuthProcess authProcess)
        {
            // Must run before the FindByName calls, which return null until the XAML is loaded.
            this.LoadFromXaml(typeof(LoginActionView));
            this.authProcess = authProcess;
            view = this;
            usernameEntry = this.FindByName<Entry>("usernameEntry");
            firstnameEntry = this.FindByName<Entry>("firstnameEntry");
            lastnameEntry = this.FindByName<Entry>("lastnameEntry");
            passwordEntry = this.FindByName<Entry>("passwordEntry");
            repasswordEntry = this.FindByName<Entry>("repasswordEntry");
            schoolIdEntry = this.FindByName<Entry>("schoolIdEntry");
            loginBut = this.FindByName<Button>("loginBut");
            forgotPasswordLabel = this.FindByName<Label>("forgotPasswordLabel");
            errorLbl = this.FindByName<Label>("errorLbl");
            spinnerView = this.FindByName<StackLayout>("spinnerView");
            ImageButton backButton = this.FindByName<ImageButton>("backButton");
            TapGestureRecognizer forgotPasswordTap = this.FindByName<TapGestureRecognizer>("forgotPasswordTap");
            viewCallback = new Callbacks("loginViewCallback");
            passwordCallback = new Callbacks("passwordCallback");
            parentCallback = new Callbacks("parentCallback");
            viewModel = new PrineNex.ViewModel.LoginViewModelModule.LoginViewModel();
            cat = UserCategory.Parent;
            EventSubscription.subscribe(new EventWiring.ViewCallbackAddHandler(viewCallback), new EventWiring.ViewCallbackRemoveHandler(viewCallback), new EventWiring.ViewCallbackHandlerFactory(), new EventWiring.LoginActionViewCallbackForwarder { @this = this });
            EventSubscription.subscribe(new EventWiring.PasswordCallbackAddHandler(passwordCallback), new EventWiring.PasswordCallbackRemoveHandler(passwordCallback), new EventWiring.PasswordCallbackHandlerFactory(), new EventWiring.LoginActionViewPasswordForwarder { @this = this });
            EventSubscription.subscribe(new EventWiring.ImageButtonClickSubscriber(backButton), new EventWiring.ImageButtonClickUnsubscriber(backButton), new EventWiring.BackButtonHandlerFactory(), new EventWiring.LoginActionViewBackForwarder { @this = this });
            EventSubscription.subscribe(new EventWiring.TapGestureSubscriber(forgotPasswordTap), new EventWiring.TapGestureUnsubscriber(forgotPasswordTap), new EventWiring.ForgotPasswordTapHandlerFactory(), new EventWiring.LoginActionViewForgotPasswordForwarder { @this = this });
            EventSubscription.subscribe(new EventWiring.ButtonClickSubscriber(loginBut), new EventWiring.ButtonClickUnsubscriber(loginBut), new EventWiring.SubmitButtonHandlerFactory(), new EventWiring.LoginActionViewLoginForwarder { @this = this });
            // Runs last, because the form methods it calls use the entries found above.
            init();
        }

        public Callbacks ParentCallback
        {
            get
            {
                return parentCallback;
            }
        }

        protected override void OnDisappearing()
        {
            // Hides a spinner left showing when the page goes away before a request has answered.
            spinnerView.IsVisible = false;
            base.OnDisappearing();
        }

        /// <summary>
        /// The value applies to the three login entries only; the fields hidden by the other forms
        /// are not touched here.
        /// </summary>
        internal void loginView(bool value)
        {
            usernameEntry.IsVisible = value;
            schoolIdEntry.IsVisible = value;
            passwordEntry.IsVisible = value;
            loginBut.Text = "LOGIN";
            forgotPasswordLabel.IsVisible = true;
            errorLbl.IsVisible = false;
            viewState = AuthProcess.Login;
        }

        /// <summary>
        /// Only the username entry follows the value; school ID and password are always hidden in
        /// this form.
        /// </summary>
        internal void forgotPasswordView(bool value)
        {
            usernameEntry.IsVisible = value;
            schoolIdEntry.IsVisible = false;
            passwordEntry.IsVisible = false;
            loginBut.Text = "RESET";
            forgotPasswordLabel.IsVisible = false;
            errorLbl.IsVisible = false;
            viewState = AuthProcess.ForgotPassword;
        }

        internal void signUpView(bool value)
        {
            usernameEntry.IsVisible = value;
            schoolIdEntry.IsVisible = value;
            passwordEntry.IsVisible = value;
            firstnameEntry.IsVisible = value;
            lastnameEntry.IsVisible = value;
            repasswordEntry.IsVisible = value;
            loginBut.Text = "SIGN UP";
            forgotPasswordLabel.IsVisible = false;
            errorLbl.IsVisible = false;
            viewState = AuthProcess.Register;
        }

        internal void loginAction()
        {
            User user = new User();
            spinnerView.IsVisible = true;
            errorLbl.IsVisible = false;
            // Tag 1 is Register and 2 is ForgotPassword, as in init; Login and any other tag take
            // the default branch.
            switch (viewState.Tag)
            {
                default:
                    // string.Equals against null rejects only a null text, so an entry holding an
                    // empty string still goes to the service.
                    if (!string.Equals(usernameEntry.Text, null) && !string.Equals(passwordEntry.Text, null))
                    {
                        // Counted before the request is sent, so failed sign-ins count too.
                        loginCount++;
                        user.username = usernameEntry.Text;
                        user.password = passwordEntry.Text;
                        user.user_category = cat;
                        user.school_id = schoolIdEntry.Text;
                        viewModel.signIn(user, viewCallback);
                        break;
                    }
                    // Undoes the spinner shown above and shows the error label instead; no request
                    // is sent.
                    spinnerView.IsVisible = false;
                    errorLbl.IsVisible = true;
                    break;
                case 1:
                    // The password must be typed the same twice.
                    if (!string.Equals(usernameEntry.Text, null) && !string.Equals(passwordEntry.Text, null) && string.Equals(passwordEntry.Text, repasswordEntry.Text))
                    {
                        user.username = usernameEntry.Text;
                        user.password = passwordEntry.Text;
                        user.user_category = cat;
                        user.firstName = firstnameEntry.Text;
                        user.lastName = lastnameEntry.Text;
                        user.school_id = schoolIdEntry.Text;
                        // The first and last names are sent without being checked.
                        viewModel.createAccount(user, viewCallback);
                    }
                    else
                    {
                        spinnerView.IsVisible = false;
                        errorLbl.IsVisible = true;
                    }
                    break;
                case 2:
                    if (!string.Equals(usernameEntry.Text, null))
                    {
                        user.username = usernameEntry.Text;
                        // Forgot password answers on passwordCallback, whose payload has the
                        // result at index 0 rather than index 1.
                        viewModel.forgotPassword(user, passwordCallback);
                    }
                    else
                    {
                        spinnerView.IsVisible = false;
                        errorLbl.IsVisible = true;
                    }
                    break;
            }
        }

        internal void backBtnAction()
        {
            // From the forgot-password form, back returns to the login form on the same page; from
            // login or sign-up it closes the modal without awaiting the pop.
            switch (viewState.Tag)
            {
                default:
                    loginView(true);
                    break;
                case 0:
                case 1:
                    view.Navigation.PopModalAsync();
                    break;
            }
        }

        internal void viewCallbackEvent(object arg)
        {
            // The services report [AuthProcess, ResultType].
            ResultType resultType = LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<ResultType>(((object[])arg)[1]);
            // The result is raised from the async service work on a pool thread, so the UI changes
            // are posted to the main thread.
            Action act = new EventWiring.LoginResultHandler { @this = this, resultType = resultType }.Invoke;

            MainThread.BeginInvokeOnMainThread(act);            
        }

        internal void passwordCallbackEvent(object arg)
        {
            // Here the result is the first element of the payload.
            object[] payload = (object[])arg;
            ResultType resultType = LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<ResultType>(payload[0]);
            Action act = new EventWiring.ForgotPasswordResultHandler { @this = this, resultType = resultType }.Invoke;

            MainThread.BeginInvokeOnMainThread(act);
        }

        /// <summary>
        /// Tag 1 opens sign-up, 2 opens forgot password, and any other value opens login; each of
        /// these also sets viewState.
        /// </summary>
        internal void init()
        {
            switch (authProcess.Tag)
            {
                default:
                    loginView(true);
                    break;
                case 1:
                    signUpView(true);
                    break;
                case 2:
                    forgotPasswordView(true);
                    break;
            }
        }
    }
}
