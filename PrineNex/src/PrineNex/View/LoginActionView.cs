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
    [Serializable]
    [CompilationMapping(SourceConstructFlags.ObjectType)]
    public class LoginActionView : ContentPage
    {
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

		internal UserCategory cat;

        internal Callbacks viewCallback;

        internal Callbacks passwordCallback;

        internal Callbacks parentCallback;

        internal int loginCount = 0;

		internal PrineNex.ViewModel.LoginViewModelModule.LoginViewModel viewModel;

        public LoginActionView(AuthProcess authProcess)
        {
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
            EventSubscription.subscribe(new EventWiring.CallbackAddHandlerA(viewCallback), new EventWiring.CallbackRemoveHandlerA(viewCallback), new EventWiring.ObjectPairHandlerFactoryA(), new EventWiring.LoginActionViewCallbackForwarder { @this = this });
            EventSubscription.subscribe(new EventWiring.CallbackAddHandlerB(passwordCallback), new EventWiring.CallbackRemoveHandlerB(passwordCallback), new EventWiring.ObjectPairHandlerFactoryB(), new EventWiring.LoginActionViewPasswordForwarder { @this = this });
            EventSubscription.subscribe(new EventWiring.ImageButtonClickSubscriber(backButton), new EventWiring.ImageButtonClickUnsubscriber(backButton), new EventWiring.EventArgsHandlerFactoryA(), new EventWiring.LoginActionViewBackForwarder { @this = this });
            EventSubscription.subscribe(new EventWiring.TapGestureSubscriber(forgotPasswordTap), new EventWiring.TapGestureUnsubscriber(forgotPasswordTap), new EventWiring.EventArgsHandlerFactoryB(), new EventWiring.LoginActionViewForgotPasswordForwarder { @this = this });
            EventSubscription.subscribe(new EventWiring.ButtonClickSubscriber(loginBut), new EventWiring.ButtonClickUnsubscriber(loginBut), new EventWiring.EventArgsHandlerFactoryC(), new EventWiring.LoginActionViewLoginForwarder { @this = this });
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
            spinnerView.IsVisible = false;
            base.OnDisappearing();
        }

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
            switch (viewState.Tag)
            {
                default:
                    if (!string.Equals(usernameEntry.Text, (string)null) && !string.Equals(passwordEntry.Text, (string)null))
                    {
                        loginCount++;
                        user.username = usernameEntry.Text;
                        user.password = passwordEntry.Text;
                        user.user_category = cat;
                        user.school_id = schoolIdEntry.Text;
                        Callbacks callback = viewCallback;
                        viewModel.signIn(user, callback);
                        break;
                    }
                    spinnerView.IsVisible = false;
                    errorLbl.IsVisible = true;
                    break;
                case 1:
                    // The password must be typed the same twice.
                    if (!string.Equals(usernameEntry.Text, (string)null) && !string.Equals(passwordEntry.Text, (string)null) && string.Equals(passwordEntry.Text, repasswordEntry.Text))
                    {
                        user.username = usernameEntry.Text;
                        user.password = passwordEntry.Text;
                        user.user_category = cat;
                        user.firstName = firstnameEntry.Text;
                        user.lastName = lastnameEntry.Text;
                        user.school_id = schoolIdEntry.Text;
                        Callbacks callback2 = viewCallback;
                        viewModel.createAccount(user, callback2);
                    }
                    else
                    {
                        spinnerView.IsVisible = false;
                        errorLbl.IsVisible = true;
                    }
                    break;
                case 2:
                    if (!string.Equals(usernameEntry.Text, (string)null))
                    {
                        user.username = usernameEntry.Text;
                        Callbacks callback3 = passwordCallback;
                        viewModel.forgotPassword(user, callback3);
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
            LoginActionView loginActionView = this;
            switch (viewState.Tag)
            {
                default:
                    loginActionView.loginView(true);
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
            Action act = new EventWiring.LoginResultHandler { @this = this, resultType = resultType }.Invoke;

            MainThread.BeginInvokeOnMainThread(act);            
        }

        internal void passwordCallbackEvent(object arg)
        {
            object[] objArray = (object[])arg;
            ResultType resultType = LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<ResultType>(objArray[0]);
            Action act = new EventWiring.ForgotPasswordResultHandler { @this = this, resultType = resultType }.Invoke;

            MainThread.BeginInvokeOnMainThread(act);
        }

        internal void init()
        {
            LoginActionView loginActionView = this;
            switch (authProcess.Tag)
            {
                default:
                    loginActionView.loginView(true);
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
