using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using PrineNex;
using PrineNex.Utils;
using PrineNex.View;
using Bridge;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;
using static PrineNex.Model.UserModule;

namespace PrineNex
{
    [Serializable]
    [CompilationMapping(SourceConstructFlags.ObjectType)]
    public class App : Application
    {
        /// <summary>
        /// Holds this instance so that AuthResultHandler can reach setPage through app.contents
        /// after the constructor has returned.
        /// </summary>
        internal FSharpRef<App> app;

        /// <summary>
        /// Set to 1 only as the constructor's last step. setPage fails if it runs before that.
        /// </summary>
        internal int initCount;

        /// <summary>
        /// Shows a blank page until the saved session is checked; the check's answer on
        /// authCallback sets the real first page.
        /// </summary>
        public App()
        {
            // The reference starts empty and is pointed at this on the next line.
            app = new FSharpRef<App>(null);
            app.contents = this;
            // A blank page, so MainPage is set while the saved session is still being checked.
            base.MainPage = new ContentPage();
            Callbacks authCallback = Services.ServiceModule.sharedInstance.authService.authCallback;
            // Subscribing before the check starts means the check's answer cannot be raised before
            // a handler is attached.
            View.EventSubscription.subscribe(new AppWiring.EventSubscriber(authCallback), new AppWiring.EventUnsubscriber(authCallback), new AppWiring.EventHandlerFactory(), new AppWiring.AppCallbackForwarder { @this = this });
            // Start runs the check in the background without waiting, so the constructor returns
            // at once.
            FSharpAsync.Start(Services.ServiceModule.sharedInstance.authService.checkSessionAction(), null);
            initCount = 1;
        }

        internal void setPage(FSharpOption<AuthError> authError)
        {
            // Guards against an auth answer arriving before construction has finished.
            if (initCount < 1)
            {
                LanguagePrimitives.IntrinsicFunctions.FailInit();
            }

            // None means the user is signed in, so the shell is shown.
            if (authError == null)
            {
                base.MainPage = new AppShell();
            }
            else
            {
                // Tags 1 and 2 both show the login page. Any other tag leaves MainPage as it was,
                // which at startup is the blank page.
                switch (authError.Value.Tag)
                {
                    case 1:
                        base.MainPage = new LoginView();
                        break;
                    case 2:
                        base.MainPage = new LoginView();
                        break;
                }
            }
        }

        internal void appCallback(object arg)
        {
            // arg must be an object[] holding [isSignedIn, User or AuthError]. Any other shape
            // throws here.
            object[] data = (object[])arg;
            bool isSignedIn = (bool)data[0];
            Action act = new AppWiring.AuthResultHandler { @this = this, data = data, isSignedIn = isSignedIn }.Invoke;

            // The event can be raised on the background thread that ran the check, and page
            // changes must run on the main thread.
            MainThread.BeginInvokeOnMainThread(act);
        }
    }
}

namespace Bridge
{
    internal static class AppWiring
    {
        [Serializable]
        internal sealed class EventSubscriber : FSharpFunc<FSharpHandler<object>, Unit>
        {
            public Callbacks authCallback;

            [DebuggerNonUserCode]
            internal EventSubscriber(Callbacks authCallback)
            {
                this.authCallback = authCallback;
            }

            public override Unit Invoke(FSharpHandler<object> eventDelegate)
            {
                // Each subscription adds one handler to the auth event. EventUnsubscriber removes
                // that same handler.
                authCallback.@event.Publish.AddHandler(eventDelegate);
                return null;
            }
        }
        [Serializable]
        internal sealed class EventUnsubscriber : FSharpFunc<FSharpHandler<object>, Unit>
        {
            public Callbacks authCallback;

            [DebuggerNonUserCode]
            internal EventUnsubscriber(Callbacks authCallback)
            {
                this.authCallback = authCallback;
            }

            public override Unit Invoke(FSharpHandler<object> eventDelegate)
            {
                authCallback.@event.Publish.RemoveHandler(eventDelegate);
                return null;
            }
        }
        [Serializable]
        [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
        [SpecialName]
        [CompilationMapping(SourceConstructFlags.Closure)]
        internal sealed class CallbackDelegateWrapper
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<object, FSharpFunc<object, Unit>> callback;

            public CallbackDelegateWrapper(FSharpFunc<object, FSharpFunc<object, Unit>> callback)
            {
                this.callback = callback;
            }

            internal void Invoke(object sender, object args)
            {
                // Applies the two-stage callback to sender and args in one call.
                FSharpFunc<object, object>.InvokeFast<Unit>(callback, sender, args);
            }
        }
        [Serializable]
        internal sealed class EventHandlerFactory : FSharpFunc<FSharpFunc<object, FSharpFunc<object, Unit>>, FSharpHandler<object>>
        {
            [DebuggerNonUserCode]
            internal EventHandlerFactory()
            {
            }

            public override FSharpHandler<object> Invoke(FSharpFunc<object, FSharpFunc<object, Unit>> callback)
            {
                // Turns the two-stage function into an ordinary two-argument event handler.
                return new FSharpHandler<object>(new CallbackDelegateWrapper(callback).Invoke);
            }
        }
        [Serializable]
        internal sealed class AppCallbackForwarder : FSharpFunc<object, Unit>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public PrineNex.App @this;

            public override Unit Invoke(object arg)
            {
                @this.appCallback(arg);
                return null;
            }
        }
        [Serializable]
        [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
        [SpecialName]
        [CompilationMapping(SourceConstructFlags.Closure)]
        internal sealed class AuthResultHandler
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public PrineNex.App @this;

            public object[] data;

            public bool isSignedIn;

            internal void Invoke()
            {
                User user;
                FSharpOption<AuthError> authError = null;
                if (isSignedIn)
                {
                    // A signed-in answer carries the User in data[1]. setPage receives None, which
                    // shows the shell.
                    user = LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<User>(data[1]);
                    LanguagePrimitives.IntrinsicFunctions.CheckThis(@this.app.contents).setPage(authError);
                    return;
                }
                // Otherwise data[1] must be an AuthError. Unboxing throws if it holds anything
                // else.
                AuthError error = LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<AuthError>(data[1]);
                authError = FSharpOption<AuthError>.Some(error);
                LanguagePrimitives.IntrinsicFunctions.CheckThis(@this.app.contents).setPage(authError);
            }
        }
    }
}
