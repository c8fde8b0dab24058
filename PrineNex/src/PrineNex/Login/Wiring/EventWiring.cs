/*
 * Exposes Xamarin.Forms control events and the F# events held by Callbacks objects as function
 * values, and routes each firing to one method on LoginActionView or LoginView. Each event source
 * has a set of small objects: one function adds a handler and a matching one removes it. A factory
 * turns a curried F# callback of sender then args into a delegate by way of an invoker object. A
 * forwarder drops whatever the view does not need and calls a single view method. Two further
 * closures apply the outcome of a login or forgot-password request to the view's error label,
 * spinner and navigation. Targets come in through constructors, but the view and result fields are
 * public and must be assigned before Invoke runs.
 */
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
    /// Holds only nested types, each either an FSharpFunc subclass or an object whose Invoke method
    /// can back a delegate. This lets F# code receive them as ordinary function values.
    /// </summary>
    internal static class EventWiring
    {
        /// <summary>
        /// Adds an F# handler to the event exposed by the Callbacks instance given at construction.
        /// It is paired with ViewCallbackRemoveHandler, which must be given the same handler
        /// instance to undo this.
        /// </summary>
        [Serializable]
        internal sealed class ViewCallbackAddHandler : FSharpFunc<FSharpHandler<object>, Unit>
        {
            /// <summary>
            /// DebuggerBrowsable(Never) hides this field from debugger variable windows; code can
            /// still read and write it, since it is public.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public Callbacks eventTarget;

            [DebuggerNonUserCode]
            internal ViewCallbackAddHandler(Callbacks eventTarget)
            {
                // The target is not checked for null here; a null target fails only when Invoke
                // later dereferences it.
                this.eventTarget = eventTarget;
            }

            public override Unit Invoke(FSharpHandler<object> eventDelegate)
            {
                // Publish is the subscribe side of the event, so the handler is registered on the
                // event object itself and not on the Callbacks wrapper.
                eventTarget.@event.Publish.AddHandler(eventDelegate);
                // F# represents its unit value as null in .NET, so returning null is how this
                // function completes.
                return null;
            }
        }

        /// <summary>
        /// Removes an F# handler from the event on the Callbacks instance given at construction;
        /// the counterpart of ViewCallbackAddHandler.
        /// </summary>
        [Serializable]
        internal sealed class ViewCallbackRemoveHandler : FSharpFunc<FSharpHandler<object>, Unit>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public Callbacks eventTarget;

            [DebuggerNonUserCode]
            internal ViewCallbackRemoveHandler(Callbacks eventTarget)
            {
                // The remove side keeps its own reference, so it must be built on the same
                // Callbacks instance as the add side or the handler will not be found.
                this.eventTarget = eventTarget;
            }

            public override Unit Invoke(FSharpHandler<object> eventDelegate)
            {
                // Removal matches by delegate equality. A handler built again by
                // ViewCallbackHandlerFactory for the same callback wraps a new
                // ViewCallbackInvoker, so it is a different target and does not match the one that
                // was added.
                eventTarget.@event.Publish.RemoveHandler(eventDelegate);
                return null;
            }
        }

        /// <summary>
        /// Holds a curried F# callback that takes the sender and then the event argument. It
        /// exposes that callback as a two-parameter method so it can serve as the target of an
        /// FSharpHandler delegate.
        /// </summary>
        [Serializable]
        [CompilationMapping(SourceConstructFlags.Closure)]
        internal sealed class ViewCallbackInvoker
        {
            /// <summary>
            /// The curried callback supplied by the handler factory; it is set once in the
            /// constructor and only read afterwards.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<object, FSharpFunc<object, Unit>> callback;

            public ViewCallbackInvoker(FSharpFunc<object, FSharpFunc<object, Unit>> callback)
            {
                this.callback = callback;
            }

            internal void Invoke(object sender, object args)
            {
                // InvokeFast applies both arguments in one call. If the callback is an optimized
                // two-argument closure, no intermediate partial application is built; otherwise
                // sender is applied first and args to the result.
                FSharpFunc<object, object>.InvokeFast<Unit>(callback, sender, args);
            }
        }

        /// <summary>
        /// Converts a curried callback into an FSharpHandler&lt;object&gt; by wrapping it in a
        /// fresh ViewCallbackInvoker. Each call yields a distinct delegate instance, even for the
        /// same callback.
        /// </summary>
        [Serializable]
        internal sealed class ViewCallbackHandlerFactory : FSharpFunc<FSharpFunc<object, FSharpFunc<object, Unit>>, FSharpHandler<object>>
        {
            [DebuggerNonUserCode]
            internal ViewCallbackHandlerFactory()
            {
            }

            public override FSharpHandler<object> Invoke(FSharpFunc<object, FSharpFunc<object, Unit>> callback)
            {
                // The delegate's first parameter is the sender and its second the event argument,
                // the same order in which the invoker passes them to the callback.
                return new FSharpHandler<object>(new ViewCallbackInvoker(callback).Invoke);
            }
        }

        [Serializable]
        internal sealed class LoginActionViewCallbackForwarder : FSharpFunc<object, Unit>
        {
            /// <summary>
            /// There is no constructor; the creating code assigns this field, and Invoke throws
            /// NullReferenceException if it is still null.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public LoginActionView @this;

            public override Unit Invoke(object arg)
            {
                @this.viewCallbackEvent(arg);
                return null;
            }
        }

        /// <summary>
        /// Same as ViewCallbackAddHandler, bound to a separate Callbacks instance for the password
        /// flow.
        /// </summary>
        [Serializable]
        internal sealed class PasswordCallbackAddHandler : FSharpFunc<FSharpHandler<object>, Unit>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public Callbacks eventTarget;

            [DebuggerNonUserCode]
            internal PasswordCallbackAddHandler(Callbacks eventTarget)
            {
                // Holds its own Callbacks reference, separate from the view-callback adapters, so
                // the password flow's subscriptions live on a different event.
                this.eventTarget = eventTarget;
            }

            public override Unit Invoke(FSharpHandler<object> eventDelegate)
            {
                // Same registration as the view-callback variant, applied to the password flow's
                // event.
                eventTarget.@event.Publish.AddHandler(eventDelegate);
                return null;
            }
        }

        /// <summary>
        /// Removes a handler added through PasswordCallbackAddHandler.
        /// </summary>
        [Serializable]
        internal sealed class PasswordCallbackRemoveHandler : FSharpFunc<FSharpHandler<object>, Unit>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public Callbacks eventTarget;

            [DebuggerNonUserCode]
            internal PasswordCallbackRemoveHandler(Callbacks eventTarget)
            {
                // Must receive the same Callbacks instance as PasswordCallbackAddHandler for the
                // removal below to find the handler.
                this.eventTarget = eventTarget;
            }

            public override Unit Invoke(FSharpHandler<object> eventDelegate)
            {
                // Matches by delegate equality, so pass the exact FSharpHandler that was added.
                eventTarget.@event.Publish.RemoveHandler(eventDelegate);
                return null;
            }
        }

        /// <summary>
        /// Two-argument bridge used by PasswordCallbackHandlerFactory.
        /// </summary>
        [Serializable]
        [CompilationMapping(SourceConstructFlags.Closure)]
        internal sealed class PasswordCallbackInvoker
        {
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            public FSharpFunc<object, FSharpFunc<object, Unit>> callback;

            public PasswordCallbackInvoker(FSharpFunc<object, FSharpFunc<object, Unit>> callback)
            {
                this.callback = callback;
            }

            internal void Invoke(object sender, object args)
            {
                // Applies sender then args to the stored callback in one step, as in
                // ViewCallbackInvoker.
                FSharpFunc<object, object>.InvokeFast<Unit>(callback, sender, args);
            }
        }

        /// <summary>
        /// Wraps each curried callback in a new PasswordCallbackInvoker and returns it as an
        /// FSharpHandler&lt;object&gt;. The returned instance is the one to keep for later removal.
        /// </summary>
        [Serializable]
        internal sealed class PasswordCallbackHandlerFactory : FSharpFunc<FSharpFunc<object, FSharpFunc<object, Unit>>, FSharpHandler<object>>
        {
            [DebuggerNonUserCode]
            internal PasswordCallbackHandlerFactory()
            {
            }

            public override FSharpHandler<object> Invoke(FSharpFunc<object, FSharpFunc<object, Unit>> callback)
            {
                return new FSharpHandler<object>(new PasswordCallbackInvoker(callback).Invoke);
            }
        }

        [Serializable]
        internal sealed class LoginActionViewPasswordForwarder : FSharpFunc<object, Unit>
        {
            /// <summary>
            /// Assigned by the creating code, since no constructor sets it; it must be non-null
            /// before Invoke runs.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public LoginActionView @this;

            public override Unit Invoke(object arg)
            {
                @this.passwordCallbackEvent(arg);
                return null;
            }
        }

        /// <summary>
        /// Attaches a standard EventHandler to the Clicked event of the ImageButton given at
        /// construction, using C# event syntax instead of an F# event object.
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
                // Each call adds another subscription, so invoking this twice with one delegate
                // makes it run twice per click.
                backButton.Clicked += eventDelegate;
                return null;
            }
        }

        /// <summary>
        /// The removal side for ImageButtonClickSubscriber; it must hold the same ImageButton as
        /// the subscriber.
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
                // The delegate must be the instance passed to the subscriber; a new one from
                // BackButtonHandlerFactory wraps a different invoker and does not match.
                backButton.Clicked -= eventDelegate;
                return null;
            }
        }

        /// <summary>
        /// Holds a curried callback of sender and EventArgs so it can be the target of a plain
        /// EventHandler delegate for the image button.
        /// </summary>
        [Serializable]
        [CompilationMapping(SourceConstructFlags.Closure)]
        internal sealed class BackButtonInvoker
        {
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            public FSharpFunc<object, FSharpFunc<EventArgs, Unit>> callback;

            public BackButtonInvoker(FSharpFunc<object, FSharpFunc<EventArgs, Unit>> callback)
            {
                this.callback = callback;
            }

            internal void Invoke(object sender, EventArgs args)
            {
                // The second type argument is EventArgs here, matching EventHandler's signature,
                // unlike the object-typed invokers used for Callbacks events.
                FSharpFunc<object, EventArgs>.InvokeFast<Unit>(callback, sender, args);
            }
        }

        /// <summary>
        /// Builds an EventHandler over a new BackButtonInvoker for each callback passed in.
        /// </summary>
        [Serializable]
        internal sealed class BackButtonHandlerFactory : FSharpFunc<FSharpFunc<object, FSharpFunc<EventArgs, Unit>>, EventHandler>
        {
            [DebuggerNonUserCode]
            internal BackButtonHandlerFactory()
            {
            }

            public override EventHandler Invoke(FSharpFunc<object, FSharpFunc<EventArgs, Unit>> callback)
            {
                return new EventHandler(new BackButtonInvoker(callback).Invoke);
            }
        }

        [Serializable]
        internal sealed class LoginActionViewBackForwarder : FSharpFunc<EventArgs, Unit>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public LoginActionView @this;

            public override Unit Invoke(EventArgs args)
            {
                @this.backBtnAction();
                return null;
            }
        }

        /// <summary>
        /// Attaches an EventHandler to the Tapped event of the TapGestureRecognizer given at
        /// construction.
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
                // Tapped has the same EventHandler shape as Clicked, so the shared invoker and
                // factory pattern applies unchanged.
                forgotPasswordTap.Tapped += eventDelegate;
                return null;
            }
        }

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
                // Needs the delegate instance that was attached, for the same reason as the button
                // unsubscribers.
                forgotPasswordTap.Tapped -= eventDelegate;
                return null;
            }
        }

        /// <summary>
        /// Curried-callback holder that backs the tap gesture's EventHandler.
        /// </summary>
        [Serializable]
        [CompilationMapping(SourceConstructFlags.Closure)]
        internal sealed class ForgotPasswordTapInvoker
        {
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            public FSharpFunc<object, FSharpFunc<EventArgs, Unit>> callback;

            public ForgotPasswordTapInvoker(FSharpFunc<object, FSharpFunc<EventArgs, Unit>> callback)
            {
                this.callback = callback;
            }

            internal void Invoke(object sender, EventArgs args)
            {
                // Passes sender and EventArgs through in one application.
                FSharpFunc<object, EventArgs>.InvokeFast<Unit>(callback, sender, args);
            }
        }

        /// <summary>
        /// Creates a new ForgotPasswordTapInvoker and its EventHandler per callback.
        /// </summary>
        [Serializable]
        internal sealed class ForgotPasswordTapHandlerFactory : FSharpFunc<FSharpFunc<object, FSharpFunc<EventArgs, Unit>>, EventHandler>
        {
            [DebuggerNonUserCode]
            internal ForgotPasswordTapHandlerFactory()
            {
            }

            public override EventHandler Invoke(FSharpFunc<object, FSharpFunc<EventArgs, Unit>> callback)
            {
                return new EventHandler(new ForgotPasswordTapInvoker(callback).Invoke);
            }
        }

        [Serializable]
        internal sealed class LoginActionViewForgotPasswordForwarder : FSharpFunc<EventArgs, Unit>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public LoginActionView @this;

            public override Unit Invoke(EventArgs args)
            {
                @this.forgotPasswordView(true);
                return null;
            }
        }

        /// <summary>
        /// Attaches an EventHandler to the Clicked event of the Button given at construction.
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
                // Repeated calls with the same delegate stack up subscriptions.
                eventTarget.Clicked += eventDelegate;
                return null;
            }
        }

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

            /// <summary>
            /// Pass the delegate instance that ButtonClickSubscriber received.
            /// </summary>
            public override Unit Invoke(EventHandler eventDelegate)
            {
                eventTarget.Clicked -= eventDelegate;
                return null;
            }
        }

        /// <summary>
        /// Curried-callback holder that backs the EventHandler built by SubmitButtonHandlerFactory.
        /// </summary>
        [Serializable]
        [CompilationMapping(SourceConstructFlags.Closure)]
        internal sealed class SubmitButtonInvoker
        {
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            public FSharpFunc<object, FSharpFunc<EventArgs, Unit>> callback;

            public SubmitButtonInvoker(FSharpFunc<object, FSharpFunc<EventArgs, Unit>> callback)
            {
                this.callback = callback;
            }

            internal void Invoke(object sender, EventArgs args)
            {
                // Applies sender then EventArgs to the stored callback.
                FSharpFunc<object, EventArgs>.InvokeFast<Unit>(callback, sender, args);
            }
        }

        /// <summary>
        /// Produces a fresh EventHandler over a new SubmitButtonInvoker for each callback.
        /// </summary>
        [Serializable]
        internal sealed class SubmitButtonHandlerFactory : FSharpFunc<FSharpFunc<object, FSharpFunc<EventArgs, Unit>>, EventHandler>
        {
            [DebuggerNonUserCode]
            internal SubmitButtonHandlerFactory()
            {
            }

            public override EventHandler Invoke(FSharpFunc<object, FSharpFunc<EventArgs, Unit>> callback)
            {
                return new EventHandler(new SubmitButtonInvoker(callback).Invoke);
            }
        }

        [Serializable]
        internal sealed class LoginActionViewLoginForwarder : FSharpFunc<EventArgs, Unit>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public LoginActionView @this;

            public override Unit Invoke(EventArgs args)
            {
                @this.loginAction();
                return null;
            }
        }

        [Serializable]
        [CompilationMapping(SourceConstructFlags.Closure)]
        internal sealed class LoginResultHandler
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public LoginActionView @this;

            /// <summary>
            /// The outcome of the request; the code below treats the Error case as failure and
            /// every other case as success.
            /// </summary>
            public ResultType resultType;

            internal void Invoke()
            {
                // The spinner is hidden before the branch, so it disappears on both failure and
                // success.
                @this.spinnerView.IsVisible = false;
                if (resultType is ResultType.Error)
                {
                    // The type test above guarantees this cast succeeds; the Error case carries
                    // its message in item.
                    string item = ((ResultType.Error)resultType).item;
                    // When loginCount equals 3, the fixed throttling text replaces item. For
                    // example, a count of 3 shows the fixed message, while a count of 2 shows the
                    // returned message. The count is only read here, not changed.
                    if (@this.loginCount.Equals(3))
                    {
                        @this.errorLbl.Text = "Too many login attempts on this device, please try again later";
                    }
                    else
                    {
                        @this.errorLbl.Text = item;
                    }

                    // The label is shown only after its text is set, in both error branches.
                    @this.errorLbl.IsVisible = true;
                }
                else
                {
                    // Pops the modal page from the view's Navigation. The returned task is kept in
                    // a local and not awaited, so the trigger below can fire while the pop is
                    // still running.
                    System.Threading.Tasks.Task<Xamarin.Forms.Page> task = @this.view.Navigation.PopModalAsync();
                    Callbacks callbacks = @this.parentCallback;
                    // Fires parentCallback's event with a null argument, so its handlers must
                    // accept null as the event value.
                    callbacks.@event.Trigger(null);
                }
            }
        }

        /// <summary>
        /// A closure run when a forgot-password request finishes. It picks one of two fixed
        /// messages by result case and does not read the Error's item or change the spinner.
        /// </summary>
        [Serializable]
        [CompilationMapping(SourceConstructFlags.Closure)]
        internal sealed class ForgotPasswordResultHandler
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public LoginActionView @this;

            /// <summary>
            /// Only its case is tested; no payload is read from it.
            /// </summary>
            public ResultType resultType;

            internal void Invoke()
            {
                if (resultType is ResultType.Error)
                {
                    @this.errorLbl.Text = "We could not find your any account associated with the email you provided!";
                }
                else
                {
                    @this.errorLbl.Text = "Password reset link has been sent to your email!";
                }

                // The label is made visible on both outcomes, after the text is chosen.
                @this.errorLbl.IsVisible = true;
            }
        }

        /// <summary>
        /// Attaches an EventHandler to Clicked on the Button given at construction, for the
        /// LoginView side.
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
                // Each call adds a further subscription.
                loginBut.Clicked += eventDelegate;
                return null;
            }
        }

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
                // Must receive the instance that LoginButtonClickSubscriber attached.
                loginBut.Clicked -= eventDelegate;
                return null;
            }
        }

        /// <summary>
        /// Curried-callback holder behind LoginButtonHandlerFactory's EventHandler.
        /// </summary>
        [Serializable]
        [CompilationMapping(SourceConstructFlags.Closure)]
        internal sealed class LoginButtonInvoker
        {
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            public FSharpFunc<object, FSharpFunc<EventArgs, Unit>> callback;

            public LoginButtonInvoker(FSharpFunc<object, FSharpFunc<EventArgs, Unit>> callback)
            {
                this.callback = callback;
            }

            internal void Invoke(object sender, EventArgs args)
            {
                // Applies sender then EventArgs in one step.
                FSharpFunc<object, EventArgs>.InvokeFast<Unit>(callback, sender, args);
            }
        }

        /// <summary>
        /// Wraps each callback in a new LoginButtonInvoker and returns the resulting EventHandler.
        /// </summary>
        [Serializable]
        internal sealed class LoginButtonHandlerFactory : FSharpFunc<FSharpFunc<object, FSharpFunc<EventArgs, Unit>>, EventHandler>
        {
            [DebuggerNonUserCode]
            internal LoginButtonHandlerFactory()
            {
            }

            public override EventHandler Invoke(FSharpFunc<object, FSharpFunc<EventArgs, Unit>> callback)
            {
                return new EventHandler(new LoginButtonInvoker(callback).Invoke);
            }
        }

        [Serializable]
        internal sealed class LoginViewLoginForwarder : FSharpFunc<EventArgs, Unit>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public LoginView @this;

            public override Unit Invoke(EventArgs args)
            {
                @this.loginAction();
                return null;
            }
        }

        /// <summary>
        /// Attaches an EventHandler to Clicked on the sign-up Button given at construction.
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
                // Repeated calls add repeated subscriptions.
                signUpBut.Clicked += eventDelegate;
                return null;
            }
        }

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
                // Removal needs the delegate instance that was added.
                signUpBut.Clicked -= eventDelegate;
                return null;
            }
        }

        /// <summary>
        /// Curried-callback holder behind SignUpButtonHandlerFactory's EventHandler.
        /// </summary>
        [Serializable]
        [CompilationMapping(SourceConstructFlags.Closure)]
        internal sealed class SignUpButtonInvoker
        {
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            public FSharpFunc<object, FSharpFunc<EventArgs, Unit>> callback;

            public SignUpButtonInvoker(FSharpFunc<object, FSharpFunc<EventArgs, Unit>> callback)
            {
                this.callback = callback;
            }

            internal void Invoke(object sender, EventArgs args)
            {
                // Applies sender then EventArgs in one step.
                FSharpFunc<object, EventArgs>.InvokeFast<Unit>(callback, sender, args);
            }
        }

        /// <summary>
        /// Builds a new SignUpButtonInvoker and its EventHandler for each callback.
        /// </summary>
        [Serializable]
        internal sealed class SignUpButtonHandlerFactory : FSharpFunc<FSharpFunc<object, FSharpFunc<EventArgs, Unit>>, EventHandler>
        {
            [DebuggerNonUserCode]
            internal SignUpButtonHandlerFactory()
            {
            }

            public override EventHandler Invoke(FSharpFunc<object, FSharpFunc<EventArgs, Unit>> callback)
            {
                return new EventHandler(new SignUpButtonInvoker(callback).Invoke);
            }
        }

        [Serializable]
        internal sealed class LoginViewSignUpForwarder : FSharpFunc<EventArgs, Unit>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public LoginView @this;

            public override Unit Invoke(EventArgs args)
            {
                @this.signUpAction();
                return null;
            }
        }

        /// <summary>
        /// Captures no state, so it is a static class with a static Invoke; it pops the top page of
        /// the current Shell's navigation stack.
        /// </summary>
        [Serializable]
        [CompilationMapping(SourceConstructFlags.Closure)]
        internal static class ShellPopper
        {
            internal static void Invoke()
            {
                // Shell.Current is read at call time, so the app's main page must be a Shell when
                // this runs. PopAsync starts the pop as soon as it is called.
                FSharpAsync.AwaitTask(Shell.Current.Navigation.PopAsync());
            }
        }

        /// <summary>
        /// Adds an F# handler to the event on the Callbacks instance given at construction, for the
        /// login form's callback.
        /// </summary>
        [Serializable]
        internal sealed class LoginFormCallbackAddHandler : FSharpFunc<FSharpHandler<object>, Unit>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public Callbacks eventTarget;

            [DebuggerNonUserCode]
            internal LoginFormCallbackAddHandler(Callbacks eventTarget)
            {
                this.eventTarget = eventTarget;
            }

            public override Unit Invoke(FSharpHandler<object> eventDelegate)
            {
                // Registers on the event's Publish side, as in the other Callbacks adapters.
                eventTarget.@event.Publish.AddHandler(eventDelegate);
                return null;
            }
        }

        /// <summary>
        /// Removes a handler added through LoginFormCallbackAddHandler.
        /// </summary>
        [Serializable]
        internal sealed class LoginFormCallbackRemoveHandler : FSharpFunc<FSharpHandler<object>, Unit>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public Callbacks eventTarget;

            [DebuggerNonUserCode]
            internal LoginFormCallbackRemoveHandler(Callbacks eventTarget)
            {
                // Must hold the same Callbacks instance as LoginFormCallbackAddHandler.
                this.eventTarget = eventTarget;
            }

            public override Unit Invoke(FSharpHandler<object> eventDelegate)
            {
                // Removes by delegate equality, so pass the exact handler that was added.
                eventTarget.@event.Publish.RemoveHandler(eventDelegate);
                return null;
            }
        }

        /// <summary>
        /// Two-argument bridge used by LoginFormCallbackHandlerFactory.
        /// </summary>
        [Serializable]
        [CompilationMapping(SourceConstructFlags.Closure)]
        internal sealed class LoginFormCallbackInvoker
        {
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            public FSharpFunc<object, FSharpFunc<object, Unit>> callback;

            public LoginFormCallbackInvoker(FSharpFunc<object, FSharpFunc<object, Unit>> callback)
            {
                this.callback = callback;
            }

            internal void Invoke(object sender, object args)
            {
                // Applies sender then args to the stored callback in one step.
                FSharpFunc<object, object>.InvokeFast<Unit>(callback, sender, args);
            }
        }

        /// <summary>
        /// Returns a new FSharpHandler&lt;object&gt; over a new LoginFormCallbackInvoker per
        /// callback; keep that instance for removal.
        /// </summary>
        [Serializable]
        internal sealed class LoginFormCallbackHandlerFactory : FSharpFunc<FSharpFunc<object, FSharpFunc<object, Unit>>, FSharpHandler<object>>
        {
            [DebuggerNonUserCode]
            internal LoginFormCallbackHandlerFactory()
            {
            }

            public override FSharpHandler<object> Invoke(FSharpFunc<object, FSharpFunc<object, Unit>> callback)
            {
                return new FSharpHandler<object>(new LoginFormCallbackInvoker(callback).Invoke);
            }
        }

        [Serializable]
        internal sealed class LoginFormCallbackForwarder : FSharpFunc<object, Unit>
        {
            /// <summary>
            /// No constructor sets this field; it must be assigned before Invoke.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public LoginView @this;

            public override Unit Invoke(object arg)
            {
                @this.viewCallbackAction(arg);
                return null;
            }
        }

        /// <summary>
        /// Adds an F# handler to the event on the Callbacks instance given at construction, for the
        /// sign-up form's callback.
        /// </summary>
        [Serializable]
        internal sealed class SignUpFormCallbackAddHandler : FSharpFunc<FSharpHandler<object>, Unit>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public Callbacks eventTarget;

            [DebuggerNonUserCode]
            internal SignUpFormCallbackAddHandler(Callbacks eventTarget)
            {
                this.eventTarget = eventTarget;
            }

            public override Unit Invoke(FSharpHandler<object> eventDelegate)
            {
                // Registers on the event's Publish side.
                eventTarget.@event.Publish.AddHandler(eventDelegate);
                return null;
            }
        }

        /// <summary>
        /// Removes a handler added through SignUpFormCallbackAddHandler.
        /// </summary>
        [Serializable]
        internal sealed class SignUpFormCallbackRemoveHandler : FSharpFunc<FSharpHandler<object>, Unit>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public Callbacks eventTarget;

            [DebuggerNonUserCode]
            internal SignUpFormCallbackRemoveHandler(Callbacks eventTarget)
            {
                // Must hold the same Callbacks instance as SignUpFormCallbackAddHandler.
                this.eventTarget = eventTarget;
            }

            public override Unit Invoke(FSharpHandler<object> eventDelegate)
            {
                // Removes by delegate equality, so pass the exact handler that was added.
                eventTarget.@event.Publish.RemoveHandler(eventDelegate);
                return null;
            }
        }

        /// <summary>
        /// Two-argument bridge used by SignUpFormCallbackHandlerFactory.
        /// </summary>
        [Serializable]
        [CompilationMapping(SourceConstructFlags.Closure)]
        internal sealed class SignUpFormCallbackInvoker
        {
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            public FSharpFunc<object, FSharpFunc<object, Unit>> callback;

            public SignUpFormCallbackInvoker(FSharpFunc<object, FSharpFunc<object, Unit>> callback)
            {
                this.callback = callback;
            }

            internal void Invoke(object sender, object args)
            {
                // Applies sender then args in one step.
                FSharpFunc<object, object>.InvokeFast<Unit>(callback, sender, args);
            }
        }

        /// <summary>
        /// Wraps each callback in a new SignUpFormCallbackInvoker and returns it as an
        /// FSharpHandler&lt;object&gt;.
        /// </summary>
        [Serializable]
        internal sealed class SignUpFormCallbackHandlerFactory : FSharpFunc<FSharpFunc<object, FSharpFunc<object, Unit>>, FSharpHandler<object>>
        {
            [DebuggerNonUserCode]
            internal SignUpFormCallbackHandlerFactory()
            {
            }

            public override FSharpHandler<object> Invoke(FSharpFunc<object, FSharpFunc<object, Unit>> callback)
            {
                return new FSharpHandler<object>(new SignUpFormCallbackInvoker(callback).Invoke);
            }
        }

        /// <summary>
        /// Routes this second event to the same viewCallbackAction as LoginFormCallbackForwarder,
        /// so both sources share one handling path.
        /// </summary>
        [Serializable]
        internal sealed class SignUpFormCallbackForwarder : FSharpFunc<object, Unit>
        {
            /// <summary>
            /// Assigned by the creating code, since there is no constructor; it must be non-null
            /// before Invoke.
            /// </summary>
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
