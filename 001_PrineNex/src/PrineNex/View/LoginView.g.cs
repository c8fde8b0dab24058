using System;
using PrineNex.Login.Wiring;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace PrineNex.View
{
    [Serializable]
    [CompilationMapping(SourceConstructFlags.ObjectType)]
    public class LoginView : ContentPage
    {
        internal ContentPage view;

        internal void loginAction()
        {
            LoginActionView loginActionView = new LoginActionView(Utils.AuthProcess.Login);
            Utils.Callbacks parentCallback = loginActionView.parentCallback;
            CommonExtensions.AddToObservable<object>(
                (IObservable<object>)RuntimeHelpers.CreateEvent<FSharpHandler<object>, object>(
                    new EventWiring.CallbackAddHandlerC(parentCallback),
                    new EventWiring.CallbackRemoveHandlerC(parentCallback),
                    new EventWiring.ObjectPairHandlerFactoryC()),
                new EventWiring.LoginViewCallbackForwarder(this));
            view.Navigation.PushModalAsync(loginActionView);
        }

        internal void signUpAction()
        {
            LoginActionView loginActionView = new LoginActionView(Utils.AuthProcess.Register);
            Utils.Callbacks parentCallback = loginActionView.parentCallback;
            CommonExtensions.AddToObservable<object>(
                (IObservable<object>)RuntimeHelpers.CreateEvent<FSharpHandler<object>, object>(
                    new EventWiring.CallbackAddHandlerD(parentCallback),
                    new EventWiring.CallbackRemoveHandlerD(parentCallback),
                    new EventWiring.ObjectPairHandlerFactoryD()),
                new EventWiring.LoginViewCallbackRelay(this));
            view.Navigation.PushModalAsync(loginActionView);
        }
    }
}
