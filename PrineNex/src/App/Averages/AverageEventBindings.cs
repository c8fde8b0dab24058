/*
 * Pushes the integer BindingContext of three StackLayout rows of an AverageView (highest, lowest
 * and average) into that view's matching setter whenever a row's BindingContextChanged event
 * fires. Each row has one handler with the (sender, args) shape that reads the row's
 * BindingContext and calls the setter. It also has attach and detach functions that add or remove
 * an EventHandler on a StackLayout captured at construction. A converter turns a curried F#
 * callback (sender first, then args) into an EventHandler through a wrapper object. Detaching
 * removes a subscription only when it is given the same EventHandler instance that was attached,
 * because every conversion builds a new wrapper.
 */
using System;

namespace App.Averages {
    /// <summary>
    /// Holds only nested types and has no state of its own. Every binding's state lives in the
    /// instance fields of these types, so two bindings for different views or stacks never share
    /// anything.
    /// </summary>
    static class AverageEventBindings {
        /// <summary>
        /// Event target for the highest row. Invoke has the EventHandler signature but ignores both
        /// sender and args, and reads highestStack from the captured view instead. It therefore
        /// gives the same result whichever object raised the event.
        /// </summary>
        [global::System.Serializable]
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Closure)]
        internal sealed class HighestPercentageHandler
        {
            /// <summary>
            /// The view whose stack is read and whose setter is called. There is no constructor, so
            /// this public field must be assigned before Invoke runs; left null, Invoke throws
            /// NullReferenceException.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::PrineNex.View.AverageView @this;

            internal void Invoke (global::System.Object sender, global::System.EventArgs e) {
                // The cast unboxes, so BindingContext must hold a boxed Int32. A boxed 85 becomes
                // setHighestPercentage(85). Null throws NullReferenceException, and a boxed long,
                // double or string throws InvalidCastException.
                this.@this.setHighestPercentage((global::System.Int32) this.@this.highestStack.BindingContext);
            }
        }


        [global::System.Serializable]
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Closure)]
        internal sealed class LowestPercentageHandler
        {
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::PrineNex.View.AverageView @this;

            internal void Invoke (global::System.Object sender, global::System.EventArgs e) {
                // Reads lowestStack at the moment Invoke runs, so the value used is whatever
                // BindingContext holds then. The unboxing rule is the same: only a boxed Int32
                // gets through, and a boxed 0 becomes setLowestPercentage(0).
                this.@this.setLowestPercentage((global::System.Int32) this.@this.lowestStack.BindingContext);
            }
        }


        /// <summary>
        /// Handler for the average row, built like the other two. It reads averageStack and calls
        /// setAveragePercentage, and it ignores sender and args.
        /// </summary>
        [global::System.Serializable]
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Closure)]
        internal sealed class AveragePercentageHandler
        {
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::PrineNex.View.AverageView @this;

            internal void Invoke (global::System.Object sender, global::System.EventArgs e) {
                // A boxed negative or zero Int32 passes through unchanged, since no range check
                // happens here. For example, a boxed -5 becomes setAveragePercentage(-5).
                this.@this.setAveragePercentage((global::System.Int32) this.@this.averageStack.BindingContext);
            }
        }

        /// <summary>
        /// An F# function from EventHandler to unit that subscribes its argument to
        /// BindingContextChanged on the StackLayout fixed at construction. Callers then supply only
        /// the delegate, and the event source stays bound to this instance.
        /// </summary>
        [global::System.Serializable]
        internal sealed class HighestBindingContextAttachHandler : global::Microsoft.FSharp.Core.FSharpFunc<global::System.EventHandler, global::Microsoft.FSharp.Core.Unit> {
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Xamarin.Forms.StackLayout eventTarget;

            [global::System.Diagnostics.DebuggerNonUserCode]
            internal HighestBindingContextAttachHandler (global::Xamarin.Forms.StackLayout eventTarget) {
                // Stores the stack whose event both Invoke calls act on. The constructor does not
                // check for null, so a null target fails only later, at the subscription.
                this.eventTarget = eventTarget;
            }

            [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
            public override global::Microsoft.FSharp.Core.Unit Invoke (global::System.EventHandler eventDelegate) {
                // Each call adds one more subscription. Attaching the same delegate twice makes it
                // run twice per BindingContext change.
                this.eventTarget.BindingContextChanged += eventDelegate;
                // Returns null because F# represents the unit value as null at run time. Callers
                // receive no information about whether the subscription took effect.
                return null;
            }
        }

        /// <summary>
        /// Counterpart of the attach function: it unsubscribes from the captured stack's
        /// BindingContextChanged. The delegate passed in must equal the one attached, meaning the
        /// same target object and method. The EventHandler from one HighestCallbackConverter call
        /// must therefore be kept and reused here.
        /// </summary>
        [global::System.Serializable]
        internal sealed class HighestBindingContextDetachHandler : global::Microsoft.FSharp.Core.FSharpFunc<global::System.EventHandler, global::Microsoft.FSharp.Core.Unit> {
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Xamarin.Forms.StackLayout eventTarget;

            [global::System.Diagnostics.DebuggerNonUserCode]
            internal HighestBindingContextDetachHandler (global::Xamarin.Forms.StackLayout eventTarget) {
                this.eventTarget = eventTarget;
            }

            [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
            public override global::Microsoft.FSharp.Core.Unit Invoke (global::System.EventHandler eventDelegate) {
                // Removing a delegate that is not subscribed leaves the list unchanged instead of
                // failing. If the delegate was added twice, one call removes only one occurrence.
                this.eventTarget.BindingContextChanged -= eventDelegate;
                return null;
            }
        }

        /// <summary>
        /// Holds a curried F# callback and exposes it with the (object, EventArgs) signature that
        /// System.EventHandler requires. Instances are created only by HighestCallbackConverter.
        /// </summary>
        [global::System.Serializable]
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Closure)]
        internal sealed class HighestCallbackWrapper
        {
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Microsoft.FSharp.Core.FSharpFunc<global::System.Object, global::Microsoft.FSharp.Core.FSharpFunc<global::System.EventArgs, global::Microsoft.FSharp.Core.Unit>> callback;

            public HighestCallbackWrapper (global::Microsoft.FSharp.Core.FSharpFunc<global::System.Object, global::Microsoft.FSharp.Core.FSharpFunc<global::System.EventArgs, global::Microsoft.FSharp.Core.Unit>> callback) {
                this.callback = callback;
            }

            internal void Invoke (global::System.Object sender, global::System.EventArgs args) {
                // Applies the callback in two steps. Sender goes first and yields a function of
                // EventArgs, which then receives args. A null callback fails with
                // NullReferenceException when the event fires, not when the wrapper is built.
                this.callback.Invoke (sender).Invoke (args);
            }
        }

        /// <summary>
        /// Stateless F# function that converts a curried callback into an EventHandler. The
        /// resulting EventHandler is the value to pass to the highest attach and detach functions.
        /// </summary>
        [global::System.Serializable]
        internal sealed class HighestCallbackConverter : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.FSharpFunc<global::System.Object, global::Microsoft.FSharp.Core.FSharpFunc<global::System.EventArgs, global::Microsoft.FSharp.Core.Unit>>, global::System.EventHandler> {
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal HighestCallbackConverter (){
            }

            [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
            public override global::System.EventHandler Invoke (global::Microsoft.FSharp.Core.FSharpFunc<global::System.Object, global::Microsoft.FSharp.Core.FSharpFunc<global::System.EventArgs, global::Microsoft.FSharp.Core.Unit>> callback) {
                // Every call allocates a new wrapper. Converting the same callback twice gives two
                // EventHandlers that compare unequal, so the second one cannot detach the first.
                return new global::System.EventHandler(new global::App.Averages.AverageEventBindings.HighestCallbackWrapper(callback).Invoke);
            }
        }

        /// <summary>
        /// Attach function for the lowest row's stack. It behaves like the highest one but holds
        /// its own captured StackLayout.
        /// </summary>
        [global::System.Serializable]
        internal sealed class LowestBindingContextAttachHandler : global::Microsoft.FSharp.Core.FSharpFunc<global::System.EventHandler, global::Microsoft.FSharp.Core.Unit> {
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Xamarin.Forms.StackLayout eventTarget;

            [global::System.Diagnostics.DebuggerNonUserCode]
            internal LowestBindingContextAttachHandler (global::Xamarin.Forms.StackLayout eventTarget) {
                this.eventTarget = eventTarget;
            }

            [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
            public override global::Microsoft.FSharp.Core.Unit Invoke (global::System.EventHandler eventDelegate) {
                // Adds one subscription per call, so duplicate attachments produce duplicate
                // invocations.
                this.eventTarget.BindingContextChanged += eventDelegate;
                return null;
            }
        }

        /// <summary>
        /// Detach function for the lowest row. It needs the exact EventHandler instance that was
        /// given to the lowest attach function.
        /// </summary>
        [global::System.Serializable]
        internal sealed class LowestBindingContextDetachHandler : global::Microsoft.FSharp.Core.FSharpFunc<global::System.EventHandler, global::Microsoft.FSharp.Core.Unit> {
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Xamarin.Forms.StackLayout eventTarget;

            [global::System.Diagnostics.DebuggerNonUserCode]
            internal LowestBindingContextDetachHandler (global::Xamarin.Forms.StackLayout eventTarget) {
                this.eventTarget = eventTarget;
            }

            [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
            public override global::Microsoft.FSharp.Core.Unit Invoke (global::System.EventHandler eventDelegate) {
                // Has no effect when the delegate is not currently subscribed.
                this.eventTarget.BindingContextChanged -= eventDelegate;
                return null;
            }
        }

        /// <summary>
        /// Adapts a curried callback to EventHandler for the lowest row. It is created by
        /// LowestCallbackConverter.
        /// </summary>
        [global::System.Serializable]
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Closure)]
        internal sealed class LowestCallbackWrapper
        {
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Microsoft.FSharp.Core.FSharpFunc<global::System.Object, global::Microsoft.FSharp.Core.FSharpFunc<global::System.EventArgs, global::Microsoft.FSharp.Core.Unit>> callback;

            public LowestCallbackWrapper (global::Microsoft.FSharp.Core.FSharpFunc<global::System.Object, global::Microsoft.FSharp.Core.FSharpFunc<global::System.EventArgs, global::Microsoft.FSharp.Core.Unit>> callback) {
                this.callback = callback;
            }

            internal void Invoke (global::System.Object sender, global::System.EventArgs args) {
                // Applies sender, then args, to the stored curried callback, and passes both
                // unchanged.
                this.callback.Invoke (sender).Invoke (args);
            }
        }

        /// <summary>
        /// Converts a curried callback into an EventHandler for the lowest row, allocating a new
        /// wrapper each time.
        /// </summary>
        [global::System.Serializable]
        internal sealed class LowestCallbackConverter : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.FSharpFunc<global::System.Object, global::Microsoft.FSharp.Core.FSharpFunc<global::System.EventArgs, global::Microsoft.FSharp.Core.Unit>>, global::System.EventHandler> {
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal LowestCallbackConverter (){
            }

            [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
            public override global::System.EventHandler Invoke (global::Microsoft.FSharp.Core.FSharpFunc<global::System.Object, global::Microsoft.FSharp.Core.FSharpFunc<global::System.EventArgs, global::Microsoft.FSharp.Core.Unit>> callback) {
                // The returned delegate targets a new LowestCallbackWrapper, so it equals only
                // itself for later detaching.
                return new global::System.EventHandler(new global::App.Averages.AverageEventBindings.LowestCallbackWrapper(callback).Invoke);
            }
        }

        /// <summary>
        /// Attach function for the average row. It subscribes the given delegate to
        /// BindingContextChanged on the captured StackLayout.
        /// </summary>
        [global::System.Serializable]
        internal sealed class AverageBindingContextAttachHandler : global::Microsoft.FSharp.Core.FSharpFunc<global::System.EventHandler, global::Microsoft.FSharp.Core.Unit> {
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Xamarin.Forms.StackLayout eventTarget;

            [global::System.Diagnostics.DebuggerNonUserCode]
            internal AverageBindingContextAttachHandler (global::Xamarin.Forms.StackLayout eventTarget) {
                this.eventTarget = eventTarget;
            }

            [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
            public override global::Microsoft.FSharp.Core.Unit Invoke (global::System.EventHandler eventDelegate) {
                // Each call adds one subscription, and repeated calls stack up.
                this.eventTarget.BindingContextChanged += eventDelegate;
                return null;
            }
        }

        /// <summary>
        /// Detach function for the average row. The EventHandler passed in must be the same
        /// instance that was attached.
        /// </summary>
        [global::System.Serializable]
        internal sealed class AverageBindingContextDetachHandler : global::Microsoft.FSharp.Core.FSharpFunc<global::System.EventHandler, global::Microsoft.FSharp.Core.Unit> {
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Xamarin.Forms.StackLayout eventTarget;

            [global::System.Diagnostics.DebuggerNonUserCode]
            internal AverageBindingContextDetachHandler (global::Xamarin.Forms.StackLayout eventTarget) {
                this.eventTarget = eventTarget;
            }

            [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
            public override global::Microsoft.FSharp.Core.Unit Invoke (global::System.EventHandler eventDelegate) {
                // Unsubscribes one occurrence, or does nothing if the delegate is not subscribed.
                this.eventTarget.BindingContextChanged -= eventDelegate;
                return null;
            }
        }

        /// <summary>
        /// Curried-callback adapter for the average row, built by AverageCallbackConverter.
        /// </summary>
        [global::System.Serializable]
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Closure)]
        internal sealed class AverageCallbackWrapper
        {
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Microsoft.FSharp.Core.FSharpFunc<global::System.Object, global::Microsoft.FSharp.Core.FSharpFunc<global::System.EventArgs, global::Microsoft.FSharp.Core.Unit>> callback;

            public AverageCallbackWrapper (global::Microsoft.FSharp.Core.FSharpFunc<global::System.Object, global::Microsoft.FSharp.Core.FSharpFunc<global::System.EventArgs, global::Microsoft.FSharp.Core.Unit>> callback) {
                this.callback = callback;
            }

            internal void Invoke (global::System.Object sender, global::System.EventArgs args) {
                // Calls the callback with sender first and args second, matching the order of the
                // curried F# function.
                this.callback.Invoke (sender).Invoke (args);
            }
        }

        /// <summary>
        /// Stateless converter for the average row. Each Invoke returns an EventHandler bound to a
        /// new wrapper.
        /// </summary>
        [global::System.Serializable]
        internal sealed class AverageCallbackConverter : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.FSharpFunc<global::System.Object, global::Microsoft.FSharp.Core.FSharpFunc<global::System.EventArgs, global::Microsoft.FSharp.Core.Unit>>, global::System.EventHandler> {
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal AverageCallbackConverter (){
            }

            [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
            public override global::System.EventHandler Invoke (global::Microsoft.FSharp.Core.FSharpFunc<global::System.Object, global::Microsoft.FSharp.Core.FSharpFunc<global::System.EventArgs, global::Microsoft.FSharp.Core.Unit>> callback) {
                // A second conversion of the same callback does not equal this delegate, so keep
                // this result for detaching.
                return new global::System.EventHandler(new global::App.Averages.AverageEventBindings.AverageCallbackWrapper(callback).Invoke);
            }
        }
    }
}
