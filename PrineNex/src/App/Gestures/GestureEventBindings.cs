/*
 * Connects three Xamarin.Forms TapGestureRecognizer Tapped events (assign, test and exam) to the
 * matching tap action of a SegmentedControl. Each tap has attach and detach functions that add or
 * remove an EventHandler on a recognizer captured at construction. It also has a converter that
 * wraps a curried F# callback (sender first, then args) into an EventHandler. An action function
 * takes only EventArgs and calls assignTapAction, testTapAction or examTapAction on the captured
 * control. A subscription is removed only by passing the same EventHandler instance that was
 * attached, since each conversion creates a new wrapper.
 */
using System;

namespace App.Gestures {
    /// <summary>
    /// Holds only nested types and no state of its own. All captured recognizers, controls and
    /// callbacks live in instance fields of these types.
    /// </summary>
    static class GestureEventBindings {
        /// <summary>
        /// F# function from EventHandler to unit that subscribes its argument to the Tapped event
        /// of the recognizer fixed at construction.
        /// </summary>
        [global::System.Serializable]
        internal sealed class AssignTapAttachHandler : global::Microsoft.FSharp.Core.FSharpFunc<global::System.EventHandler, global::Microsoft.FSharp.Core.Unit> {
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Xamarin.Forms.TapGestureRecognizer eventTarget;

            [global::System.Diagnostics.DebuggerNonUserCode]
            internal AssignTapAttachHandler (global::Xamarin.Forms.TapGestureRecognizer eventTarget) {
                // Stores the recognizer without checking it. A null target only fails later, when
                // Invoke subscribes.
                this.eventTarget = eventTarget;
            }

            [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
            public override global::Microsoft.FSharp.Core.Unit Invoke (global::System.EventHandler eventDelegate) {
                // Each call adds another subscription. Attaching the same delegate twice runs the
                // handler twice per tap.
                this.eventTarget.Tapped += eventDelegate;
                // Returns null because F# represents the unit value as null at run time.
                return null;
            }
        }

        /// <summary>
        /// Counterpart to the assign attach function. It unsubscribes from the same kind of
        /// recognizer, and it works only with an EventHandler equal to the attached one, meaning
        /// the same wrapper object and method.
        /// </summary>
        [global::System.Serializable]
        internal sealed class AssignTapDetachHandler : global::Microsoft.FSharp.Core.FSharpFunc<global::System.EventHandler, global::Microsoft.FSharp.Core.Unit> {
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Xamarin.Forms.TapGestureRecognizer eventTarget;

            [global::System.Diagnostics.DebuggerNonUserCode]
            internal AssignTapDetachHandler (global::Xamarin.Forms.TapGestureRecognizer eventTarget) {
                this.eventTarget = eventTarget;
            }

            [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
            public override global::Microsoft.FSharp.Core.Unit Invoke (global::System.EventHandler eventDelegate) {
                // Removing a delegate that is not subscribed has no effect. If it was added twice,
                // one call removes one occurrence.
                this.eventTarget.Tapped -= eventDelegate;
                return null;
            }
        }

        /// <summary>
        /// Holds a curried F# callback and exposes it with the (object, EventArgs) signature that
        /// Tapped needs. Instances come from AssignTapCallbackConverter.
        /// </summary>
        [global::System.Serializable]
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Closure)]
        internal sealed class AssignTapCallbackWrapper
        {
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Microsoft.FSharp.Core.FSharpFunc<global::System.Object, global::Microsoft.FSharp.Core.FSharpFunc<global::System.EventArgs, global::Microsoft.FSharp.Core.Unit>> callback;

            public AssignTapCallbackWrapper (global::Microsoft.FSharp.Core.FSharpFunc<global::System.Object, global::Microsoft.FSharp.Core.FSharpFunc<global::System.EventArgs, global::Microsoft.FSharp.Core.Unit>> callback) {
                this.callback = callback;
            }

            internal void Invoke (global::System.Object sender, global::System.EventArgs args) {
                // Applies sender first, which yields a function of EventArgs, and then applies
                // args to that function. A null callback fails here, when the tap fires, rather
                // than at construction.
                this.callback.Invoke (sender).Invoke (args);
            }
        }

        /// <summary>
        /// Stateless converter from a curried callback to an EventHandler. Its result is what the
        /// assign attach and detach functions expect.
        /// </summary>
        [global::System.Serializable]
        internal sealed class AssignTapCallbackConverter : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.FSharpFunc<global::System.Object, global::Microsoft.FSharp.Core.FSharpFunc<global::System.EventArgs, global::Microsoft.FSharp.Core.Unit>>, global::System.EventHandler> {
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal AssignTapCallbackConverter (){
            }

            [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
            public override global::System.EventHandler Invoke (global::Microsoft.FSharp.Core.FSharpFunc<global::System.Object, global::Microsoft.FSharp.Core.FSharpFunc<global::System.EventArgs, global::Microsoft.FSharp.Core.Unit>> callback) {
                // Allocates a new wrapper on every call. Two conversions of one callback produce
                // unequal delegates, so keep the first one in order to detach it.
                return new global::System.EventHandler(new global::App.Gestures.GestureEventBindings.AssignTapCallbackWrapper(callback).Invoke);
            }
        }

        /// <summary>
        /// An F# function of EventArgs alone, the same shape as the inner function the wrappers
        /// apply second. It ignores its argument and calls assignTapAction on the captured control.
        /// </summary>
        [global::System.Serializable]
        internal sealed class AssignTapActionHandler : global::Microsoft.FSharp.Core.FSharpFunc<global::System.EventArgs, global::Microsoft.FSharp.Core.Unit> {
            /// <summary>
            /// The control whose action runs. There is no constructor, so this field must be
            /// assigned before Invoke; left null, Invoke throws NullReferenceException.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::PrineNex.View.SegmentedControl @this;

            [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
            public override global::Microsoft.FSharp.Core.Unit Invoke (global::System.EventArgs args) {
                // The EventArgs value is not forwarded. The action takes no arguments, so every
                // tap triggers the same call regardless of args.
                this.@this.assignTapAction ();
                return null;
            }
        }

        /// <summary>
        /// Attach function for the test tap. It subscribes the given delegate to Tapped on its own
        /// captured recognizer.
        /// </summary>
        [global::System.Serializable]
        internal sealed class TestTapAttachHandler : global::Microsoft.FSharp.Core.FSharpFunc<global::System.EventHandler, global::Microsoft.FSharp.Core.Unit> {
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Xamarin.Forms.TapGestureRecognizer eventTarget;

            [global::System.Diagnostics.DebuggerNonUserCode]
            internal TestTapAttachHandler (global::Xamarin.Forms.TapGestureRecognizer eventTarget) {
                this.eventTarget = eventTarget;
            }

            [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
            public override global::Microsoft.FSharp.Core.Unit Invoke (global::System.EventHandler eventDelegate) {
                // Adds one subscription per call, so duplicates run the handler more than once per
                // tap.
                this.eventTarget.Tapped += eventDelegate;
                return null;
            }
        }

        /// <summary>
        /// Detach function for the test tap. It needs the exact EventHandler instance passed to the
        /// test attach function.
        /// </summary>
        [global::System.Serializable]
        internal sealed class TestTapDetachHandler : global::Microsoft.FSharp.Core.FSharpFunc<global::System.EventHandler, global::Microsoft.FSharp.Core.Unit> {
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Xamarin.Forms.TapGestureRecognizer eventTarget;

            [global::System.Diagnostics.DebuggerNonUserCode]
            internal TestTapDetachHandler (global::Xamarin.Forms.TapGestureRecognizer eventTarget) {
                this.eventTarget = eventTarget;
            }

            [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
            public override global::Microsoft.FSharp.Core.Unit Invoke (global::System.EventHandler eventDelegate) {
                // Does nothing when the delegate is not currently subscribed.
                this.eventTarget.Tapped -= eventDelegate;
                return null;
            }
        }

        /// <summary>
        /// Wraps a curried callback for the test tap so that it fits the EventHandler signature.
        /// </summary>
        [global::System.Serializable]
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Closure)]
        internal sealed class TestTapCallbackWrapper
        {
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Microsoft.FSharp.Core.FSharpFunc<global::System.Object, global::Microsoft.FSharp.Core.FSharpFunc<global::System.EventArgs, global::Microsoft.FSharp.Core.Unit>> callback;

            public TestTapCallbackWrapper (global::Microsoft.FSharp.Core.FSharpFunc<global::System.Object, global::Microsoft.FSharp.Core.FSharpFunc<global::System.EventArgs, global::Microsoft.FSharp.Core.Unit>> callback) {
                this.callback = callback;
            }

            internal void Invoke (global::System.Object sender, global::System.EventArgs args) {
                // Passes sender and then args to the curried callback, unchanged and in that
                // order.
                this.callback.Invoke (sender).Invoke (args);
            }
        }

        /// <summary>
        /// Converts a curried callback for the test tap, creating a new TestTapCallbackWrapper on
        /// each call.
        /// </summary>
        [global::System.Serializable]
        internal sealed class TestTapCallbackConverter : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.FSharpFunc<global::System.Object, global::Microsoft.FSharp.Core.FSharpFunc<global::System.EventArgs, global::Microsoft.FSharp.Core.Unit>>, global::System.EventHandler> {
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal TestTapCallbackConverter (){
            }

            [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
            public override global::System.EventHandler Invoke (global::Microsoft.FSharp.Core.FSharpFunc<global::System.Object, global::Microsoft.FSharp.Core.FSharpFunc<global::System.EventArgs, global::Microsoft.FSharp.Core.Unit>> callback) {
                // The returned delegate equals only itself, because its target is a new wrapper,
                // so it is the one to hand to the detach function.
                return new global::System.EventHandler(new global::App.Gestures.GestureEventBindings.TestTapCallbackWrapper(callback).Invoke);
            }
        }

        /// <summary>
        /// Action function for the test tap. It discards its EventArgs and calls testTapAction on
        /// the captured control.
        /// </summary>
        [global::System.Serializable]
        internal sealed class TestTapActionHandler : global::Microsoft.FSharp.Core.FSharpFunc<global::System.EventArgs, global::Microsoft.FSharp.Core.Unit> {

            /// <summary>
            /// Must be assigned before Invoke runs, since Invoke dereferences it without a check.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::PrineNex.View.SegmentedControl @this;

            [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
            public override global::Microsoft.FSharp.Core.Unit Invoke (global::System.EventArgs args) {
                // Unit is returned as null right after the action, and any exception from
                // testTapAction propagates to the caller of Invoke.
                this.@this.testTapAction ();
                return null;
            }
        }

        /// <summary>
        /// Attach function for the exam tap. It subscribes the given delegate to Tapped on its
        /// captured recognizer.
        /// </summary>
        [global::System.Serializable]
        internal sealed class ExamTapAttachHandler : global::Microsoft.FSharp.Core.FSharpFunc<global::System.EventHandler, global::Microsoft.FSharp.Core.Unit> {
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Xamarin.Forms.TapGestureRecognizer eventTarget;

            [global::System.Diagnostics.DebuggerNonUserCode]
            internal ExamTapAttachHandler (global::Xamarin.Forms.TapGestureRecognizer eventTarget) {
                this.eventTarget = eventTarget;
            }

            [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
            public override global::Microsoft.FSharp.Core.Unit Invoke (global::System.EventHandler eventDelegate) {
                // Each call adds one subscription, so repeated attaching makes a single tap run
                // the handler several times.
                this.eventTarget.Tapped += eventDelegate;
                return null;
            }
        }

        /// <summary>
        /// Detach function for the exam tap. It removes a subscription only when given the same
        /// EventHandler instance that was attached.
        /// </summary>
        [global::System.Serializable]
        internal sealed class ExamTapDetachHandler : global::Microsoft.FSharp.Core.FSharpFunc<global::System.EventHandler, global::Microsoft.FSharp.Core.Unit> {
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Xamarin.Forms.TapGestureRecognizer eventTarget;

            [global::System.Diagnostics.DebuggerNonUserCode]
            internal ExamTapDetachHandler (global::Xamarin.Forms.TapGestureRecognizer eventTarget) {
                this.eventTarget = eventTarget;
            }

            [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
            public override global::Microsoft.FSharp.Core.Unit Invoke (global::System.EventHandler eventDelegate) {
                // Has no effect if the delegate is not subscribed, and removes only one occurrence
                // if it was added more than once.
                this.eventTarget.Tapped -= eventDelegate;
                return null;
            }
        }

        /// <summary>
        /// Adapter from a curried callback to EventHandler for the exam tap, built by
        /// ExamTapCallbackConverter.
        /// </summary>
        [global::System.Serializable]
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Closure)]
        internal sealed class ExamTapCallbackWrapper
        {
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Microsoft.FSharp.Core.FSharpFunc<global::System.Object, global::Microsoft.FSharp.Core.FSharpFunc<global::System.EventArgs, global::Microsoft.FSharp.Core.Unit>> callback;

            public ExamTapCallbackWrapper (global::Microsoft.FSharp.Core.FSharpFunc<global::System.Object, global::Microsoft.FSharp.Core.FSharpFunc<global::System.EventArgs, global::Microsoft.FSharp.Core.Unit>> callback) {
                this.callback = callback;
            }

            internal void Invoke (global::System.Object sender, global::System.EventArgs args) {
                // Applies the callback to sender, then applies the resulting function to args.
                this.callback.Invoke (sender).Invoke (args);
            }
        }

        /// <summary>
        /// Stateless converter for the exam tap. Each Invoke returns an EventHandler bound to a new
        /// wrapper.
        /// </summary>
        [global::System.Serializable]
        internal sealed class ExamTapCallbackConverter : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.FSharpFunc<global::System.Object, global::Microsoft.FSharp.Core.FSharpFunc<global::System.EventArgs, global::Microsoft.FSharp.Core.Unit>>, global::System.EventHandler> {
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal ExamTapCallbackConverter (){
            }

            [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
            public override global::System.EventHandler Invoke (global::Microsoft.FSharp.Core.FSharpFunc<global::System.Object, global::Microsoft.FSharp.Core.FSharpFunc<global::System.EventArgs, global::Microsoft.FSharp.Core.Unit>> callback) {
                // Converting the same callback again gives an unequal delegate, so keep this
                // result to detach the subscription later.
                return new global::System.EventHandler(new global::App.Gestures.GestureEventBindings.ExamTapCallbackWrapper(callback).Invoke);
            }
        }

        /// <summary>
        /// Action function for the exam tap. It ignores its EventArgs and calls examTapAction on
        /// the captured control.
        /// </summary>
        [global::System.Serializable]
        internal sealed class ExamTapActionHandler : global::Microsoft.FSharp.Core.FSharpFunc<global::System.EventArgs, global::Microsoft.FSharp.Core.Unit> {

            /// <summary>
            /// Has no constructor, so this field must be set before Invoke or the call throws
            /// NullReferenceException.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::PrineNex.View.SegmentedControl @this;

            [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
            public override global::Microsoft.FSharp.Core.Unit Invoke (global::System.EventArgs args) {
                // Runs the exam action once per Invoke. Nothing from args reaches the control.
                this.@this.examTapAction ();
                return null;
            }
        }
    }
}
