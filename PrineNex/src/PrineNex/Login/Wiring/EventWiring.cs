using PrineNex.Utils;
using PrineNex.View;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using System;
using System.Diagnostics;
using Xamarin.Forms;

namespace PrineNex.Login.Wiring
{
    /// <summary>
    /// Small function objects that bridge F# events and Xamarin.Forms events to the login views.
    /// They come in groups: a subscriber and an unsubscriber bound to one event source, a factory
    /// that turns a curried F# callback into a delegate, and a forwarder that calls one member on a
    /// view.
    /// </summary>
    internal static class EventWiring
    {
        /// <summary>
        /// Adds an F# handler to the Publish side of the event on the Callbacks instance given at
        /// construction.
        /// </summary>
        [Serializable]
        internal sealed class CallbackAddHandlerA : FSharpFunc<FSharpHandler<object>, Unit>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public Callbacks eventTarget;

            [DebuggerNonUserCode]
            internal CallbackAddHandlerA(Callbacks eventTarget)
            {
                this.eventTarget = eventTarget;
            }

            /// <summary>
            /// Add and remove must be given the same delegate instance, or removal will leave the
            /// handler attached.
            /// </summary>
            public override Unit Invoke(FSharpHandler<object> eventDelegate)
            {
                eventTarget.@event.Publish.AddHandler(eventDelegate);
                return null;
            }
        }

        /// <summary>
        /// Removes an F# handler from the event on the Callbacks instance given at construction;
        /// the counterpart of CallbackAddHandlerA.
        /// </summary>
        [Serializable]
        internal sealed class CallbackRemoveHandlerA : FSharpFunc<FSharpHandler<object>, Unit>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public Callbacks eventTarget;

            [DebuggerNonUserCode]
            internal CallbackRemoveHandlerA(Callbacks eventTarget)
            {
                this.eventTarget = eventTarget;
            }

            public override Unit Invoke(FSharpHandler<object> eventDelegate)
            {
                eventTarget.@event.Publish.RemoveHandler(eventDelegate);
                return null;
            }
        }

        /// <summary>
        /// Holds a curried two-argument F# callback so it can be exposed as a plain two-argument
        /// delegate method.
        /// </summary>
        [Serializable]
        [CompilationMapping(SourceConstructFlags.Closure)]
        internal sealed class ObjectPairInvokerA
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<object, FSharpFunc<object, Unit>> callback;

            public ObjectPairInvokerA(FSharpFunc<object, FSharpFunc<object, Unit>> callback)
            {
                this.callback = callback;
            }

            /// <summary>
            /// InvokeFast passes both arguments in one call, which avoids building an intermediate
            /// partial function for each event.
            /// </summary>
            internal void Invoke(object delegateArg0, object delegateArg1)
            {
                FSharpFunc<object, object>.InvokeFast<Unit>(callback, delegateArg0, delegateArg1);
            }
        }

        /// <summary>
        /// Turns a curried (sender, argument) callback into an FSharpHandler. Each call creates a
        /// new delegate, so a handler made here can only be removed by passing this same instance
        /// back.
        /// </summary>
        [Serializable]
        internal sealed class ObjectPairHandlerFactoryA : FSharpFunc<FSharpFunc<object, FSharpFunc<object, Unit>>, FSharpHandler<object>>
        {
            [DebuggerNonUserCode]
            internal ObjectPairHandlerFactoryA()
            {
            }

            public override FSharpHandler<object> Invoke(FSharpFunc<object, FSharpFunc<object, Unit>> callback)
            {
                return new FSharpHandler<object>(new ObjectPairInvokerA(callback).Invoke);
            }
        }

        [Serializable]
        internal sealed class LoginActionViewCallbackForwarder : FSharpFunc<object, Unit>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public LoginActionView @this;

            public override Unit Invoke(object arg)
            {
                @this.viewCallbackEvent(arg);
                return null;
            }
        }

        /// <summary>
        /// Same as CallbackAddHandlerA, bound to a separate Callbacks instance for the password
        /// flow.
        /// </summary>
        [Serializable]
        internal sealed class CallbackAddHandlerB : FSharpFunc<FSharpHandler<object>, Unit>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public Callbacks eventTarget;

            [DebuggerNonUserCode]
            internal CallbackAddHandlerB(Callbacks eventTarget)
            {
                this.eventTarget = eventTarget;
            }

            public override Unit Invoke(FSharpHandler<object> eventDelegate)
            {
                eventTarget.@event.Publish.AddHandler(eventDelegate);
                return null;
            }
        }

        /// <summary>
        /// Removes a handler added through CallbackAddHandlerB.
        /// </summary>
        [Serializable]
        internal sealed class CallbackRemoveHandlerB : FSharpFunc<FSharpHandler<object>, Unit>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public Callbacks eventTarget;

            [DebuggerNonUserCode]
            internal CallbackRemoveHandlerB(Callbacks eventTarget)
            {
                this.eventTarget = eventTarget;
            }

            public override Unit Invoke(FSharpHandler<object> eventDelegate)
            {
                eventTarget.@event.Publish.RemoveHandler(eventDelegate);
                return null;
            }
        }

        /// <summary>
        /// Two-argument bridge used by ObjectPairHandlerFactoryB.
        /// </summary>
        [Serializable]
        [CompilationMapping(SourceConstructFlags.Closure)]
        internal sealed class ObjectPairInvokerB
        {
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            public FSharpFunc<object, FSharpFunc<object, Unit>> callback;

            public ObjectPairInvokerB(FSharpFunc<object, FSharpFunc<object, Unit>> callback)
            {
                this.callback = callback;
            }

            internal void Invoke(object delegateArg0, object delegateArg1)
            {
                FSharpFunc<object, object>.InvokeFast<Unit>(callback, delegateArg0, delegateArg1);
            }
        }

        /// <summary>
        /// Builds the FSharpHandler used for the password callback event.
        /// </summary>
        [Serializable]
        internal sealed class ObjectPairHandlerFactoryB : FSharpFunc<FSharpFunc<object, FSharpFunc<object, Unit>>, FSharpHandler<object>>
        {
            [DebuggerNonUserCode]
            internal ObjectPairHandlerFactoryB()
            {
            }

            public override FSharpHandler<object> Invoke(FSharpFunc<object, FSharpFunc<object, Unit>> callback)
            {
                return new FSharpHandler<object>(new ObjectPairInvokerB(callback).Invoke);
            }
        }

        /// <summary>
        /// Passes the callback argument to passwordCallbackEvent on the LoginActionView.
        /// </summary>
        [Serializable]
        internal sealed class LoginActionViewPasswordForwarder : FSharpFunc<object, Unit>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public LoginActionView @this;

            public override Unit Invoke(object arg)
            {
                @this.passwordCallbackEvent(arg);
                return null;
            }
        }

        /// <summary>
        /// Attaches a Clicked handler to the back ImageButton.
        /// </summary>
        [Serializable]
        internal sealed class ImageButtonClickSubscriber : FSharpFunc<EventHandler, Unit>
        {
            public ImageButton backButton;

            [DebuggerNonUserCode]
            internal ImageButtonClickSubscriber(ImageButton backButton)
            {
                this.backButton = backButton;
            }

            public override Unit Invoke(EventHandler eventDelegate)
            {
                backButton.Clicked += eventDelegate;
                return null;
            }
        }

        /// <summary>
        /// Detaches a Clicked handler from the back ImageButton; it needs the same delegate
        /// instance that was attached.
        /// </summary>
        [Serializable]
        internal sealed class ImageButtonClickUnsubscriber : FSharpFunc<EventHandler, Unit>
        {
            public ImageButton backButton;

            [DebuggerNonUserCode]
            internal ImageButtonClickUnsubscriber(ImageButton backButton)
            {
                this.backButton = backButton;
            }

            public override Unit Invoke(EventHandler eventDelegate)
            {
                backButton.Clicked -= eventDelegate;
                return null;
            }
        }

        /// <summary>
        /// Adapts a curried (sender, EventArgs) callback to the EventHandler signature that
        /// Xamarin.Forms events expect.
        /// </summary>
        [Serializable]
        [CompilationMapping(SourceConstructFlags.Closure)]
        internal sealed class EventArgsInvokerA
        {
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            public FSharpFunc<object, FSharpFunc<EventArgs, Unit>> callback;

            public EventArgsInvokerA(FSharpFunc<object, FSharpFunc<EventArgs, Unit>> callback)
            {
                this.callback = callback;
            }

            internal void Invoke(object delegateArg0, EventArgs delegateArg1)
            {
                FSharpFunc<object, EventArgs>.InvokeFast<Unit>(callback, delegateArg0, delegateArg1);
            }
        }

        /// <summary>
        /// Creates a new EventHandler for each call, so keep the instance if it will need to be
        /// unsubscribed later.
        /// </summary>
        [Serializable]
        internal sealed class EventArgsHandlerFactoryA : FSharpFunc<FSharpFunc<object, FSharpFunc<EventArgs, Unit>>, EventHandler>
        {
            [DebuggerNonUserCode]
            internal EventArgsHandlerFactoryA()
            {
            }

            public override EventHandler Invoke(FSharpFunc<object, FSharpFunc<EventArgs, Unit>> callback)
            {
                return new EventHandler(new EventArgsInvokerA(callback).Invoke);
            }
        }

        /// <summary>
        /// Back button handler. The event arguments are ignored and backBtnAction is run.
        /// </summary>
        [Serializable]
        internal sealed class LoginActionViewBackForwarder : FSharpFunc<EventArgs, Unit>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public LoginActionView @this;

            public override Unit Invoke(EventArgs _arg3)
            {
                @this.backBtnAction();
                return null;
            }
        }

        /// <summary>
        /// Attaches a Tapped handler to the forgot-password gesture recognizer.
        /// </summary>
        [Serializable]
        internal sealed class TapGestureSubscriber : FSharpFunc<EventHandler, Unit>
        {
            public TapGestureRecognizer forgotPasswordTap;

            [DebuggerNonUserCode]
            internal TapGestureSubscriber(TapGestureRecognizer forgotPasswordTap)
            {
                this.forgotPasswordTap = forgotPasswordTap;
            }

            public override Unit Invoke(EventHandler eventDelegate)
            {
                forgotPasswordTap.Tapped += eventDelegate;
                return null;
            }
        }

        /// <summary>
        /// Detaches a Tapped handler from the forgot-password gesture recognizer.
        /// </summary>
        [Serializable]
        internal sealed class TapGestureUnsubscriber : FSharpFunc<EventHandler, Unit>
        {
            public TapGestureRecognizer forgotPasswordTap;

            [DebuggerNonUserCode]
            internal TapGestureUnsubscriber(TapGestureRecognizer forgotPasswordTap)
            {
                this.forgotPasswordTap = forgotPasswordTap;
            }

            public override Unit Invoke(EventHandler eventDelegate)
            {
                forgotPasswordTap.Tapped -= eventDelegate;
                return null;
            }
        }

        /// <summary>
        /// EventHandler bridge for the forgot-password tap.
        /// </summary>
        [Serializable]
        [CompilationMapping(SourceConstructFlags.Closure)]
        internal sealed class EventArgsInvokerB
        {
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            public FSharpFunc<object, FSharpFunc<EventArgs, Unit>> callback;

            public EventArgsInvokerB(FSharpFunc<object, FSharpFunc<EventArgs, Unit>> callback)
            {
                this.callback = callback;
            }

            internal void Invoke(object delegateArg0, EventArgs delegateArg1)
            {
                FSharpFunc<object, EventArgs>.InvokeFast<Unit>(callback, delegateArg0, delegateArg1);
            }
        }

        /// <summary>
        /// Builds the EventHandler used for the forgot-password tap.
        /// </summary>
        [Serializable]
        internal sealed class EventArgsHandlerFactoryB : FSharpFunc<FSharpFunc<object, FSharpFunc<EventArgs, Unit>>, EventHandler>
        {
            [DebuggerNonUserCode]
            internal EventArgsHandlerFactoryB()
            {
            }

            public override EventHandler Invoke(FSharpFunc<object, FSharpFunc<EventArgs, Unit>> callback)
            {
                return new EventHandler(new EventArgsInvokerB(callback).Invoke);
            }
        }

        /// <summary>
        /// Switches the LoginActionView into forgot-password mode by passing true; the tap
        /// arguments are ignored.
        /// </summary>
        [Serializable]
        internal sealed class LoginActionViewForgotPasswordForwarder : FSharpFunc<EventArgs, Unit>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public LoginActionView @this;

            public override Unit Invoke(EventArgs _arg4)
            {
                @this.forgotPasswordView(true);
                return null;
            }
        }

        /// <summary>
        /// Attaches a Clicked handler to the Button given at construction.
        /// </summary>
        [Serializable]
        internal sealed class ButtonClickSubscriber : FSharpFunc<EventHandler, Unit>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public Button eventTarget;

            [DebuggerNonUserCode]
            internal ButtonClickSubscriber(Button eventTarget)
            {
                this.eventTarget = eventTarget;
            }

            public override Unit Invoke(EventHandler eventDelegate)
            {
                eventTarget.Clicked += eventDelegate;
                return null;
            }
        }

        /// <summary>
        /// Detaches a Clicked handler from the Button given at construction.
        /// </summary>
        [Serializable]
        internal sealed class ButtonClickUnsubscriber : FSharpFunc<EventHandler, Unit>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public Button eventTarget;

            [DebuggerNonUserCode]
            internal ButtonClickUnsubscriber(Button eventTarget)
            {
                this.eventTarget = eventTarget;
            }

            public override Unit Invoke(EventHandler eventDelegate)
            {
                eventTarget.Clicked -= eventDelegate;
                return null;
            }
        }

        /// <summary>
        /// EventHandler bridge for the LoginActionView login button.
        /// </summary>
        [Serializable]
        [CompilationMapping(SourceConstructFlags.Closure)]
        internal sealed class EventArgsInvokerC
        {
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            public FSharpFunc<object, FSharpFunc<EventArgs, Unit>> callback;

            public EventArgsInvokerC(FSharpFunc<object, FSharpFunc<EventArgs, Unit>> callback)
            {
                this.callback = callback;
            }

            internal void Invoke(object delegateArg0, EventArgs delegateArg1)
            {
                FSharpFunc<object, EventArgs>.InvokeFast<Unit>(callback, delegateArg0, delegateArg1);
            }
        }

        /// <summary>
        /// Builds the EventHandler for the LoginActionView login button.
        /// </summary>
        [Serializable]
        internal sealed class EventArgsHandlerFactoryC : FSharpFunc<FSharpFunc<object, FSharpFunc<EventArgs, Unit>>, EventHandler>
        {
            [DebuggerNonUserCode]
            internal EventArgsHandlerFactoryC()
            {
            }

            public override EventHandler Invoke(FSharpFunc<object, FSharpFunc<EventArgs, Unit>> callback)
            {
                return new EventHandler(new EventArgsInvokerC(callback).Invoke);
            }
        }

        /// <summary>
        /// Starts a login on the LoginActionView; the click arguments are ignored.
        /// </summary>
        [Serializable]
        internal sealed class LoginActionViewLoginForwarder : FSharpFunc<EventArgs, Unit>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public LoginActionView @this;

            public override Unit Invoke(EventArgs _arg5)
            {
                @this.loginAction();
                return null;
            }
        }

        /// <summary>
        /// Applies a login result to the LoginActionView. On error it shows a message in errorLbl;
        /// otherwise it dismisses the modal and notifies the parent through parentCallback. Both
        /// fields must be set before Invoke is called.
        /// </summary>
        [Serializable]
        [CompilationMapping(SourceConstructFlags.Closure)]
        internal sealed class LoginResultHandler
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public LoginActionView @this;

            public ResultType resultType;

            internal void Invoke()
            {
                // The spinner is hidden before branching so it goes away on both success and
                // failure; moving this into one branch would leave it spinning on the other.
                @this.spinnerView.IsVisible = false;
                // Any result that is not an Error, whatever its case, is treated as a successful
                // login and closes the screen.
                if (resultType is ResultType.Error)
                {
                    string item = ((ResultType.Error)resultType).item;
                    // Only a count of exactly 3 replaces the error text with the lockout warning;
                    // any other count, including counts above 3, shows the error item carried by
                    // the result instead.
                    if (@this.loginCount.Equals(3))
                    {
                        @this.errorLbl.Text = "Too many login attempts on this device, please try again later";
                    }
                    else
                    {
                        @this.errorLbl.Text = item;
                    }

                    @this.errorLbl.IsVisible = true;
                }
                else
                {
                    // The modal is popped before the parent callback fires, so handlers on the
                    // parent see the login screen already on its way out. The returned task is not
                    // awaited, so the trigger runs without waiting for the pop animation to
                    // finish.
                    System.Threading.Tasks.Task<Xamarin.Forms.Page> task = @this.view.Navigation.PopModalAsync();
                    Callbacks callbacks = @this.parentCallback;
                    // The parent event is raised with a null argument, so parent handlers must not
                    // rely on the payload.
                    callbacks.@event.Trigger(null);
                }
            }
        }

        /// <summary>
        /// Applies a password reset result to the LoginActionView. Both outcomes reuse errorLbl as
        /// the message area, so the label shows success text as well as errors.
        /// </summary>
        [Serializable]
        [CompilationMapping(SourceConstructFlags.Closure)]
        internal sealed class ForgotPasswordResultHandler
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public LoginActionView @this;

            public ResultType resultType;

            internal void Invoke()
            {
                // The error item carried by the result is not shown here; every Error case gets
                // the same fixed message.
                if (resultType is ResultType.Error)
                {
                    @this.errorLbl.Text = "We could not find your any account associated with the email you provided!";
                }
                else
                {
                    @this.errorLbl.Text = "Password reset link has been sent to your email!";
                }

                // The label is made visible after either branch sets its text, so both outcomes
                // are displayed.
                @this.errorLbl.IsVisible = true;
            }
        }

        /// <summary>
        /// Attaches a Clicked handler to the LoginView login button.
        /// </summary>
        [Serializable]
        internal sealed class LoginButtonClickSubscriber : FSharpFunc<EventHandler, Unit>
        {
            public Button loginBut;

            [DebuggerNonUserCode]
            internal LoginButtonClickSubscriber(Button loginBut)
            {
                this.loginBut = loginBut;
            }

            public override Unit Invoke(EventHandler eventDelegate)
            {
                loginBut.Clicked += eventDelegate;
                return null;
            }
        }

        /// <summary>
        /// Detaches a Clicked handler from the LoginView login button.
        /// </summary>
        [Serializable]
        internal sealed class LoginButtonClickUnsubscriber : FSharpFunc<EventHandler, Unit>
        {
            public Button loginBut;

            [DebuggerNonUserCode]
            internal LoginButtonClickUnsubscriber(Button loginBut)
            {
                this.loginBut = loginBut;
            }

            public override Unit Invoke(EventHandler eventDelegate)
            {
                loginBut.Clicked -= eventDelegate;
                return null;
            }
        }

        /// <summary>
        /// EventHandler bridge for the LoginView login button.
        /// </summary>
        [Serializable]
        [CompilationMapping(SourceConstructFlags.Closure)]
        internal sealed class EventArgsInvokerD
        {
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            public FSharpFunc<object, FSharpFunc<EventArgs, Unit>> callback;

            public EventArgsInvokerD(FSharpFunc<object, FSharpFunc<EventArgs, Unit>> callback)
            {
                this.callback = callback;
            }

            internal void Invoke(object delegateArg0, EventArgs delegateArg1)
            {
                FSharpFunc<object, EventArgs>.InvokeFast<Unit>(callback, delegateArg0, delegateArg1);
            }
        }

        /// <summary>
        /// Builds the EventHandler for the LoginView login button.
        /// </summary>
        [Serializable]
        internal sealed class EventArgsHandlerFactoryD : FSharpFunc<FSharpFunc<object, FSharpFunc<EventArgs, Unit>>, EventHandler>
        {
            [DebuggerNonUserCode]
            internal EventArgsHandlerFactoryD()
            {
            }

            public override EventHandler Invoke(FSharpFunc<object, FSharpFunc<EventArgs, Unit>> callback)
            {
                return new EventHandler(new EventArgsInvokerD(callback).Invoke);
            }
        }

        /// <summary>
        /// Starts a login on the LoginView, which is separate from the LoginActionView login path.
        /// </summary>
        [Serializable]
        internal sealed class LoginViewLoginForwarder : FSharpFunc<EventArgs, Unit>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public LoginView @this;

            public override Unit Invoke(EventArgs _arg7)
            {
                @this.loginAction();
                return null;
            }
        }

        /// <summary>
        /// Attaches a Clicked handler to the sign-up button.
        /// </summary>
        [Serializable]
        internal sealed class SignUpButtonClickSubscriber : FSharpFunc<EventHandler, Unit>
        {
            public Button signUpBut;

            [DebuggerNonUserCode]
            internal SignUpButtonClickSubscriber(Button signUpBut)
            {
                this.signUpBut = signUpBut;
            }

            public override Unit Invoke(EventHandler eventDelegate)
            {
                signUpBut.Clicked += eventDelegate;
                return null;
            }
        }

        /// <summary>
        /// Detaches a Clicked handler from the sign-up button.
        /// </summary>
        [Serializable]
        internal sealed class SignUpButtonClickUnsubscriber : FSharpFunc<EventHandler, Unit>
        {
            public Button signUpBut;

            [DebuggerNonUserCode]
            internal SignUpButtonClickUnsubscriber(Button signUpBut)
            {
                this.signUpBut = signUpBut;
            }

            public override Unit Invoke(EventHandler eventDelegate)
            {
                signUpBut.Clicked -= eventDelegate;
                return null;
            }
        }

        /// <summary>
        /// EventHandler bridge for the sign-up button.
        /// </summary>
        [Serializable]
        [CompilationMapping(SourceConstructFlags.Closure)]
        internal sealed class EventArgsInvokerE
        {
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            public FSharpFunc<object, FSharpFunc<EventArgs, Unit>> callback;

            public EventArgsInvokerE(FSharpFunc<object, FSharpFunc<EventArgs, Unit>> callback)
            {
                this.callback = callback;
            }

            internal void Invoke(object delegateArg0, EventArgs delegateArg1)
            {
                FSharpFunc<object, EventArgs>.InvokeFast<Unit>(callback, delegateArg0, delegateArg1);
            }
        }

        /// <summary>
        /// Builds the EventHandler for the sign-up button.
        /// </summary>
        [Serializable]
        internal sealed class EventArgsHandlerFactoryE : FSharpFunc<FSharpFunc<object, FSharpFunc<EventArgs, Unit>>, EventHandler>
        {
            [DebuggerNonUserCode]
            internal EventArgsHandlerFactoryE()
            {
            }

            public override EventHandler Invoke(FSharpFunc<object, FSharpFunc<EventArgs, Unit>> callback)
            {
                return new EventHandler(new EventArgsInvokerE(callback).Invoke);
            }
        }

        /// <summary>
        /// Runs signUpAction on the LoginView; the click arguments are ignored.
        /// </summary>
        [Serializable]
        internal sealed class LoginViewSignUpForwarder : FSharpFunc<EventArgs, Unit>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public LoginView @this;

            public override Unit Invoke(EventArgs _arg8)
            {
                @this.signUpAction();
                return null;
            }
        }

        /// <summary>
        /// Pops the top page of the current Shell navigation stack. It relies on Shell.Current
        /// being set, so it only applies when the app runs inside a Shell.
        /// </summary>
        [Serializable]
        [CompilationMapping(SourceConstructFlags.Closure)]
        internal static class ShellPopper
        {
            internal static void Invoke()
            {
                // PopAsync is called directly here, so the pop is started at this point; the async
                // value returned by AwaitTask is not run or kept.
                FSharpAsync.AwaitTask(Shell.Current.Navigation.PopAsync());
            }
        }

        /// <summary>
        /// Adds a handler to a Callbacks event consumed by the LoginView.
        /// </summary>
        [Serializable]
        internal sealed class CallbackAddHandlerC : FSharpFunc<FSharpHandler<object>, Unit>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public Callbacks eventTarget;

            [DebuggerNonUserCode]
            internal CallbackAddHandlerC(Callbacks eventTarget)
            {
                this.eventTarget = eventTarget;
            }

            public override Unit Invoke(FSharpHandler<object> eventDelegate)
            {
                eventTarget.@event.Publish.AddHandler(eventDelegate);
                return null;
            }
        }

        /// <summary>
        /// Removes a handler added through CallbackAddHandlerC.
        /// </summary>
        [Serializable]
        internal sealed class CallbackRemoveHandlerC : FSharpFunc<FSharpHandler<object>, Unit>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public Callbacks eventTarget;

            [DebuggerNonUserCode]
            internal CallbackRemoveHandlerC(Callbacks eventTarget)
            {
                this.eventTarget = eventTarget;
            }

            public override Unit Invoke(FSharpHandler<object> eventDelegate)
            {
                eventTarget.@event.Publish.RemoveHandler(eventDelegate);
                return null;
            }
        }

        /// <summary>
        /// Two-argument bridge used by ObjectPairHandlerFactoryC.
        /// </summary>
        [Serializable]
        [CompilationMapping(SourceConstructFlags.Closure)]
        internal sealed class ObjectPairInvokerC
        {
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            public FSharpFunc<object, FSharpFunc<object, Unit>> callback;

            public ObjectPairInvokerC(FSharpFunc<object, FSharpFunc<object, Unit>> callback)
            {
                this.callback = callback;
            }

            internal void Invoke(object delegateArg0, object delegateArg1)
            {
                FSharpFunc<object, object>.InvokeFast<Unit>(callback, delegateArg0, delegateArg1);
            }
        }

        /// <summary>
        /// Builds the FSharpHandler for the first LoginView callback subscription.
        /// </summary>
        [Serializable]
        internal sealed class ObjectPairHandlerFactoryC : FSharpFunc<FSharpFunc<object, FSharpFunc<object, Unit>>, FSharpHandler<object>>
        {
            [DebuggerNonUserCode]
            internal ObjectPairHandlerFactoryC()
            {
            }

            public override FSharpHandler<object> Invoke(FSharpFunc<object, FSharpFunc<object, Unit>> callback)
            {
                return new FSharpHandler<object>(new ObjectPairInvokerC(callback).Invoke);
            }
        }

        /// <summary>
        /// Passes the callback argument to viewCallbackAction on the LoginView.
        /// </summary>
        [Serializable]
        internal sealed class LoginViewCallbackForwarder : FSharpFunc<object, Unit>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public LoginView @this;

            public override Unit Invoke(object arg)
            {
                @this.viewCallbackAction(arg);
                return null;
            }
        }

        /// <summary>
        /// Adds a handler to a second Callbacks event consumed by the LoginView.
        /// </summary>
        [Serializable]
        internal sealed class CallbackAddHandlerD : FSharpFunc<FSharpHandler<object>, Unit>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public Callbacks eventTarget;

            [DebuggerNonUserCode]
            internal CallbackAddHandlerD(Callbacks eventTarget)
            {
                this.eventTarget = eventTarget;
            }

            public override Unit Invoke(FSharpHandler<object> eventDelegate)
            {
                eventTarget.@event.Publish.AddHandler(eventDelegate);
                return null;
            }
        }

        /// <summary>
        /// Removes a handler added through CallbackAddHandlerD.
        /// </summary>
        [Serializable]
        internal sealed class CallbackRemoveHandlerD : FSharpFunc<FSharpHandler<object>, Unit>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public Callbacks eventTarget;

            [DebuggerNonUserCode]
            internal CallbackRemoveHandlerD(Callbacks eventTarget)
            {
                this.eventTarget = eventTarget;
            }

            public override Unit Invoke(FSharpHandler<object> eventDelegate)
            {
                eventTarget.@event.Publish.RemoveHandler(eventDelegate);
                return null;
            }
        }

        /// <summary>
        /// Two-argument bridge used by ObjectPairHandlerFactoryD.
        /// </summary>
        [Serializable]
        [CompilationMapping(SourceConstructFlags.Closure)]
        internal sealed class ObjectPairInvokerD
        {
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            public FSharpFunc<object, FSharpFunc<object, Unit>> callback;

            public ObjectPairInvokerD(FSharpFunc<object, FSharpFunc<object, Unit>> callback)
            {
                this.callback = callback;
            }

            internal void Invoke(object delegateArg0, object delegateArg1)
            {
                FSharpFunc<object, object>.InvokeFast<Unit>(callback, delegateArg0, delegateArg1);
            }
        }

        /// <summary>
        /// Builds the FSharpHandler for the second LoginView callback subscription.
        /// </summary>
        [Serializable]
        internal sealed class ObjectPairHandlerFactoryD : FSharpFunc<FSharpFunc<object, FSharpFunc<object, Unit>>, FSharpHandler<object>>
        {
            [DebuggerNonUserCode]
            internal ObjectPairHandlerFactoryD()
            {
            }

            public override FSharpHandler<object> Invoke(FSharpFunc<object, FSharpFunc<object, Unit>> callback)
            {
                return new FSharpHandler<object>(new ObjectPairInvokerD(callback).Invoke);
            }
        }

        /// <summary>
        /// Routes this second event to the same viewCallbackAction as LoginViewCallbackForwarder,
        /// so both sources share one handling path.
        /// </summary>
        [Serializable]
        internal sealed class LoginViewCallbackRelay : FSharpFunc<object, Unit>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public LoginView @this;

            public override Unit Invoke(object arg)
            {
                @this.viewCallbackAction(arg);
                return null;
            }
        }
    }
}
