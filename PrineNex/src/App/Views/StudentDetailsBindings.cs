/*
 * Wires a student details view to its tap gestures, its assessment callback event and its list
 * bindings, using F# function objects. The back tap and three assessment tap gestures each have an
 * add and a remove handler. Each also has a factory that turns a curried sender-then-args callback
 * into an EventHandler, and a wrapper whose Invoke forwards the two arguments to that callback.
 * The Callbacks event gets the same set of types for FSharpHandler<object>. Action objects hold a
 * StudentDetailsView in a public field and, when invoked, call getAssessmentAction with one
 * AssessmentType, forward a value to assessmentCallbackEvent, or pop the current Shell page.
 * AverageViewBuilder builds one bound AverageView per call, and StudentDetailsRefresher hides the
 * spinner and fills the class average list.
 */
using PrineNex.Utils;
using PrineNex.ViewModel;
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using System.Collections.Generic;
using System.Collections;
using PrineNex.Model;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;

namespace App.Views
{
    /// <summary>
    /// Holds each function object as a nested type; none keeps any state beyond the fields set
    /// through its constructor or assigned directly by the caller.
    /// </summary>
    internal static class StudentDetailsBindings
    {

        /// <summary>
        /// Subscribes a given EventHandler to the Tapped event of the back gesture captured at
        /// construction; it returns null, which is how the F# unit value is represented.
        /// </summary>
        [System.Serializable]
        internal sealed class AddBackTapHandler : FSharpFunc<EventHandler,Unit>
        {
            [System.Diagnostics.DebuggerNonUserCode]
            internal AddBackTapHandler(TapGestureRecognizer backTap)
            {
                this.backTap = backTap;
            }
            public override Unit Invoke(System.EventHandler eventDelegate)
            {

                // Adding the same delegate twice subscribes it twice, so it would then run twice
                // for every tap.
                backTap.Tapped += eventDelegate;
                return null;
            }

            public TapGestureRecognizer backTap;
        }

        /// <summary>
        /// Undoes AddBackTapHandler, so it must be built with the same TapGestureRecognizer
        /// instance as the add half for the removal to reach the right event.
        /// </summary>
        [System.Serializable]
        internal sealed class RemoveBackTapHandler : FSharpFunc<EventHandler, Unit>
        {
            [System.Diagnostics.DebuggerNonUserCode]
            internal RemoveBackTapHandler(TapGestureRecognizer backTap)
            {
                this.backTap = backTap;
            }
            public override Unit Invoke(System.EventHandler eventDelegate)
            {
                backTap.Tapped -= eventDelegate;
                return null;
            }

            public TapGestureRecognizer backTap;
        }

        /// <summary>
        /// Adapts a curried F# function taking sender and then EventArgs to the two-parameter shape
        /// of EventHandler, so that its Invoke method can become a delegate.
        /// </summary>
        [Serializable]
        [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
        [CompilationMapping(SourceConstructFlags.Closure)]
        internal sealed class BackTapInvoker
        {
            /// <summary>
            /// The curried callback the delegate forwards to; set only by the constructor.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public FSharpFunc<object,FSharpFunc<System.EventArgs,Unit>> callback;

            public BackTapInvoker(FSharpFunc<object, FSharpFunc<System.EventArgs, Unit>> callback)
            {
                this.callback = callback;
            }
            internal void Invoke(object sender, System.EventArgs e)
            {

                // InvokeFast applies both arguments in one step, calling the callback with sender
                // and then e, and the unit result is dropped.
                FSharpFunc<object, System.EventArgs>.InvokeFast<Unit>(callback, sender, e);
            }
        }

        /// <summary>
        /// Maps a curried callback to an EventHandler that AddBackTapHandler and
        /// RemoveBackTapHandler can take.
        /// </summary>
        [Serializable]
        internal sealed class BackTapHandlerFactory : FSharpFunc<FSharpFunc<object, FSharpFunc<System.EventArgs, Unit>>,System.EventHandler>
        {
            [System.Diagnostics.DebuggerNonUserCode]
            internal BackTapHandlerFactory() { }
            public override System.EventHandler Invoke(FSharpFunc<object, FSharpFunc<System.EventArgs, Unit>> callback)
            {
                // A new BackTapInvoker is made for each callback, so each returned delegate
                // is a distinct instance. Removing a handler only works with the exact delegate
                // that was added.
                return new System.EventHandler(new BackTapInvoker(callback).Invoke);
            }
        }

        /// <summary>
        /// Handles a back tap by popping the top page from the navigation stack of the current
        /// Shell; the event args are not read.
        /// </summary>
        [Serializable]
        internal sealed class PopPageAction : FSharpFunc<System.EventArgs, Unit>
        {
            [System.Diagnostics.DebuggerNonUserCode]
            internal PopPageAction() { }
            public override Unit Invoke(System.EventArgs args)
            {
                // The Task from PopAsync is kept in a local but not awaited, so Invoke returns
                // before the navigation has finished.
                var t = Shell.Current.Navigation.PopAsync();
                return null;
            }
        }


        /// <summary>
        /// This pairs with AssessmentCallbackRemoveHandler so the callback event can be subscribed and
        /// unsubscribed with the same delegate.
        /// </summary>
        [Serializable]
        internal sealed class AssessmentCallbackAddHandler : FSharpFunc<FSharpHandler<object>, Unit>
        {
            /// <summary>
            /// The Callbacks object whose event this half subscribes to; set once by the
            /// constructor.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public Callbacks eventTarget;
            [System.Diagnostics.DebuggerNonUserCode]
            internal AssessmentCallbackAddHandler(Callbacks eventTarget)
            {
                this.eventTarget = eventTarget;
            }
            public override Unit Invoke(FSharpHandler<object> eventDelegate)
            {
                // Publish exposes the subscribable side of the F# event held in the @event field,
                // and handlers are attached through it.
                eventTarget.@event.Publish.AddHandler(eventDelegate);
                return null;
            }
        }

        /// <summary>
        /// Must be built with the same Callbacks instance as AssessmentCallbackAddHandler, because
        /// it removes from that object's event only.
        /// </summary>
        [Serializable]
        internal sealed class AssessmentCallbackRemoveHandler : FSharpFunc<FSharpHandler<object>, Unit>
        {
            [System.Diagnostics.DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public Callbacks eventTarget;
            [System.Diagnostics.DebuggerNonUserCode]
            internal AssessmentCallbackRemoveHandler(Callbacks eventTarget)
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
        /// This has the same role as BackTapInvoker, but for FSharpHandler&lt;object&gt;
        /// instead of EventHandler.
        /// </summary>
        [Serializable]
        [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
        [CompilationMapping(SourceConstructFlags.Closure)]
        internal sealed class AssessmentCallbackWrapper
        {
            /// <summary>
            /// The curried callback that receives the sender and the raised value in turn.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsable(DebuggerBrowsableState.Never)]
        
        
            public FSharpFunc<object, FSharpFunc<object, Unit>> callback;

            public AssessmentCallbackWrapper(FSharpFunc<object, FSharpFunc<object, Unit>> callback)
            {
                this.callback = callback;
            }
            internal void Invoke(object sender, object e)
            {
                // Both arguments are applied in one call; the value raised by the event is passed
                // through as object without conversion.
                FSharpFunc<object, object>.InvokeFast<Unit>(callback, sender, e);
            }
        }

        /// <summary>
        /// Turns a curried callback into the FSharpHandler&lt;object&gt; that the add and remove
        /// halves for the Callbacks event expect.
        /// </summary>
        [Serializable]
        internal sealed class AssessmentCallbackHandlerFactory : FSharpFunc<FSharpFunc<object,FSharpFunc<object,Unit>>,FSharpHandler<object>>
        {
            [System.Diagnostics.DebuggerNonUserCode]
            internal AssessmentCallbackHandlerFactory() { }
            public override FSharpHandler<object> Invoke(FSharpFunc<object, FSharpFunc<object, Unit>> callback)
            {
                // Each call wraps the callback in its own AssessmentCallbackWrapper. To unsubscribe, the
                // same FSharpHandler that was added must be kept and passed back.
                return new FSharpHandler<object>(new AssessmentCallbackWrapper(callback).Invoke);
            }
        }


        [Serializable]
        internal sealed class AssessmentCallbackForwarder : FSharpFunc<object, Unit>
        {
            [System.Diagnostics.DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public PrineNex.View.StudentDetailsView @this;
            /// <summary>
            /// Invoke returns null only after assessmentCallbackEvent has returned; an exception
            /// thrown by the view propagates to whoever raised the event.
            /// </summary>
            public override Unit Invoke(object arg)
            {
                @this.assessmentCallbackEvent(arg);
                return null;
            }
        }

        /// <summary>
        /// Subscribes a delegate to the Tapped event of the first assessment gesture, the one whose
        /// action asks for assignments.
        /// </summary>
        [Serializable]
        internal sealed class AddAssignmentsTapHandler : FSharpFunc<EventHandler, Unit>
        {
            [System.Diagnostics.DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public Xamarin.Forms.TapGestureRecognizer eventTarget;
            [System.Diagnostics.DebuggerNonUserCode]
            internal AddAssignmentsTapHandler(TapGestureRecognizer eventTarget)
            {
                this.eventTarget = eventTarget;
            }
            public override Unit Invoke(EventHandler eventDelegate)
            {
                eventTarget.Tapped += eventDelegate;
                return null;
            }
        }

        /// <summary>
        /// Takes the gesture it removes from at construction, so it needs the same recognizer that
        /// AddAssignmentsTapHandler was given.
        /// </summary>
        [Serializable]
        internal sealed class RemoveAssignmentsTapHandler : FSharpFunc<EventHandler, Unit>
        {
            [System.Diagnostics.DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public TapGestureRecognizer eventTarget;
            [System.Diagnostics.DebuggerNonUserCode]
            internal RemoveAssignmentsTapHandler(TapGestureRecognizer eventTarget)
            {
                this.eventTarget = eventTarget;
            }
            public override Unit Invoke(EventHandler eventDelegate)
            {
                // This must receive the same delegate instance that was given to
                // AddAssignmentsTapHandler, or the subscription stays in place.
                this.eventTarget.Tapped -= eventDelegate;
                return null;
            }
        }

        /// <summary>
        /// Forwards the sender and EventArgs from the assignments gesture to a curried callback; it
        /// has the same shape as BackTapInvoker.
        /// </summary>
        [Serializable]
        [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
        [CompilationMapping(SourceConstructFlags.Closure)]
        internal sealed class AssignmentsTapCallbackHandler
        {
            /// <summary>
            /// The callback given to the constructor; Invoke reads it on every tap.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsable(DebuggerBrowsableState.Never)]


            public FSharpFunc<object, FSharpFunc<System.EventArgs, Unit>> callback;

            public AssignmentsTapCallbackHandler(FSharpFunc<object, FSharpFunc<System.EventArgs, Unit>> callback)
            {
                this.callback = callback;
            }
            internal void Invoke(object sender, System.EventArgs e)
            {

                FSharpFunc<object, System.EventArgs>.InvokeFast<Unit>(callback, sender, e);
            }
        }

        /// <summary>
        /// Creates a new delegate on every call, so the result must be kept if it is to be
        /// unsubscribed later.
        /// </summary>
        [Serializable]
        internal sealed class AssignmentsTapHandlerFactory : FSharpFunc<FSharpFunc<object, FSharpFunc<System.EventArgs, Unit>>, System.EventHandler>
        {
            [System.Diagnostics.DebuggerNonUserCode]
            internal AssignmentsTapHandlerFactory()
            {
            }
            public override System.EventHandler Invoke(FSharpFunc<object, FSharpFunc<System.EventArgs, Unit>> callback)
            {
                return new System.EventHandler(new AssignmentsTapCallbackHandler(callback).Invoke);
            }
        }

        /// <summary>
        /// Reacts to the first tap gesture by asking the view for assignments; the event args are
        /// ignored. TestsTapAction and ExaminationsTapAction differ from it only in the
        /// AssessmentType they pass.
        /// </summary>
        [Serializable]
        internal sealed class AssignmentsTapAction : FSharpFunc<System.EventArgs, Unit>
        {
            /// <summary>
            /// The view whose getAssessmentAction runs on tap; it is assigned directly and must be
            /// set before Invoke.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public PrineNex.View.StudentDetailsView @this;
            public override Unit Invoke(System.EventArgs args)
            {
                @this.getAssessmentAction(AssessmentType.Assignments);
                return null;
            }
        }

        /// <summary>
        /// Subscribes a delegate to the Tapped event of the tests gesture held in eventTarget.
        /// </summary>
        [Serializable]
        internal sealed class AddTestsTapHandler : FSharpFunc<EventHandler, Unit>
        {
            [System.Diagnostics.DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public Xamarin.Forms.TapGestureRecognizer eventTarget;
            [System.Diagnostics.DebuggerNonUserCode]
            internal AddTestsTapHandler(Xamarin.Forms.TapGestureRecognizer eventTarget)
            {
                this.eventTarget = eventTarget;
            }
            public override Unit Invoke(EventHandler eventDelegate)
            {
                // This is the add half for the second tap gesture; the matching remove is
                // RemoveTestsTapHandler.
                eventTarget.Tapped += eventDelegate;
                return null;
            }
        }

        /// <summary>
        /// Removes a delegate from the tests gesture, so it must be built with the same recognizer
        /// as AddTestsTapHandler.
        /// </summary>
        [Serializable]
        internal sealed class RemoveTestsTapHandler : FSharpFunc<EventHandler, Unit>
        {
            [System.Diagnostics.DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public Xamarin.Forms.TapGestureRecognizer eventTarget;
            [System.Diagnostics.DebuggerNonUserCode]
            internal RemoveTestsTapHandler(TapGestureRecognizer eventTarget)
            {
                this.eventTarget = eventTarget;
            }
            public override Unit Invoke(EventHandler eventDelegate)
            {
                this.eventTarget.Tapped -= eventDelegate;
                return null;
            }
        }

        /// <summary>
        /// Forwards the sender and EventArgs from the tests gesture to a curried callback.
        /// </summary>
        [Serializable]
        [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
        [CompilationMapping(SourceConstructFlags.Closure)]
        internal sealed class TestsTapCallbackHandler
        {
            [System.Diagnostics.DebuggerBrowsable(DebuggerBrowsableState.Never)]


            public FSharpFunc<object, FSharpFunc<System.EventArgs, Unit>> callback;

            public TestsTapCallbackHandler(FSharpFunc<object, FSharpFunc<System.EventArgs, Unit>> callback)
            {
                this.callback = callback;
            }
            internal void Invoke(object sender, System.EventArgs e)
            {

                FSharpFunc<object, System.EventArgs>.InvokeFast<Unit>(callback, sender, e);
            }
        }

        /// <summary>
        /// Wraps a curried callback in its own TestsTapCallbackHandler and returns that wrapper's
        /// Invoke as an EventHandler.
        /// </summary>
        [Serializable]
        internal sealed class TestsTapHandlerFactory : FSharpFunc<FSharpFunc<object, FSharpFunc<System.EventArgs, Unit>>, System.EventHandler>
        {
            [System.Diagnostics.DebuggerNonUserCode]
            internal TestsTapHandlerFactory()
            {
            }
            public override System.EventHandler Invoke(FSharpFunc<object, FSharpFunc<System.EventArgs, Unit>> callback)
            {
                return new System.EventHandler(new TestsTapCallbackHandler(callback).Invoke);
            }
        }

        /// <summary>
        /// Requests the tests data from the view when the second gesture is tapped, passing
        /// AssessmentType.Tests.
        /// </summary>
        [Serializable]
        internal sealed class TestsTapAction : FSharpFunc<System.EventArgs, Unit>
        {
            [System.Diagnostics.DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public PrineNex.View.StudentDetailsView @this;
            public override Unit Invoke(System.EventArgs args)
            {
                @this.getAssessmentAction(AssessmentType.Tests);
                return null;
            }
        }

        /// <summary>
        /// Subscribes a delegate to the Tapped event of the examinations gesture held in
        /// eventTarget.
        /// </summary>
        [Serializable]
        internal sealed class AddExaminationsTapHandler : FSharpFunc<EventHandler, Unit>
        {
            [System.Diagnostics.DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public Xamarin.Forms.TapGestureRecognizer eventTarget;
            [System.Diagnostics.DebuggerNonUserCode]
            internal AddExaminationsTapHandler(TapGestureRecognizer eventTarget)
            {
                this.eventTarget = eventTarget;
            }
            public override Unit Invoke(EventHandler eventDelegate)
            {
                // This is the add half for the third tap gesture; the matching remove is
                // RemoveExaminationsTapHandler.
                eventTarget.Tapped += eventDelegate;
                return null;
            }
        }

        /// <summary>
        /// Removes a delegate from the examinations gesture; it must be given the recognizer and
        /// delegate that were used to add it.
        /// </summary>
        [Serializable]
        internal sealed class RemoveExaminationsTapHandler : FSharpFunc<EventHandler, Unit>
        {
            [System.Diagnostics.DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public Xamarin.Forms.TapGestureRecognizer eventTarget;
            [System.Diagnostics.DebuggerNonUserCode]
            internal RemoveExaminationsTapHandler(TapGestureRecognizer eventTarget)
            {
                this.eventTarget = eventTarget;
            }
            public override Unit Invoke(EventHandler eventDelegate)
            {
                eventTarget.Tapped -= eventDelegate;
                return null;
            }
        }

        /// <summary>
        /// Forwards the sender and EventArgs from the examinations gesture to a curried callback.
        /// </summary>
        [Serializable]
        [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
        [CompilationMapping(SourceConstructFlags.Closure)]
        internal sealed class ExaminationsTapCallbackHandler
        {
            [System.Diagnostics.DebuggerBrowsable(DebuggerBrowsableState.Never)]


            public FSharpFunc<object, FSharpFunc<System.EventArgs, Unit>> callback;

            public ExaminationsTapCallbackHandler(FSharpFunc<object, FSharpFunc<System.EventArgs, Unit>> callback)
            {
                this.callback = callback;
            }
            internal void Invoke(object sender, System.EventArgs e)
            {

                FSharpFunc<object, System.EventArgs>.InvokeFast<Unit>(callback, sender, e);
            }
        }

        /// <summary>
        /// Each call yields a distinct delegate wrapping a new ExaminationsTapCallbackHandler.
        /// </summary>
        [Serializable]
        internal sealed class ExaminationsTapHandlerFactory : FSharpFunc<FSharpFunc<object, FSharpFunc<System.EventArgs, Unit>>, System.EventHandler>
        {
            [System.Diagnostics.DebuggerNonUserCode]
            internal ExaminationsTapHandlerFactory()
            {
            }
            public override System.EventHandler Invoke(FSharpFunc<object, FSharpFunc<System.EventArgs, Unit>> callback)
            {
                return new System.EventHandler(new ExaminationsTapCallbackHandler(callback).Invoke);
            }
        }

        /// <summary>
        /// Requests the examinations data from the view when the third gesture is tapped, passing
        /// AssessmentType.Examinations.
        /// </summary>
        [Serializable]
        internal sealed class ExaminationsTapAction : FSharpFunc<System.EventArgs, Unit>
        {
            [System.Diagnostics.DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public PrineNex.View.StudentDetailsView @this;
            public override Unit Invoke(System.EventArgs args)
            {
                @this.getAssessmentAction(AssessmentType.Examinations);
                return null;
            }
        }

        /// <summary>
        /// Builds a new AverageView on each call and returns it as object, which matches the
        /// Func&lt;object&gt; that a Xamarin.Forms DataTemplate accepts. All bindings are relative,
        /// so they resolve against whatever item later becomes the view's BindingContext.
        /// </summary>
        [Serializable]
        [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
        [CompilationMapping(SourceConstructFlags.Closure)]
        internal static class AverageViewBuilder
        {
            internal static object Invoke()
            {
                var _this = new PrineNex.View.AverageView();
                // Each of the three stacks rebinds its own BindingContext to the high, low or aver
                // member of the item, so the bindings of that stack's children are resolved
                // against the sub-object rather than against the whole item.
                _this.highestStack.SetBinding(BindableObject.BindingContextProperty, new Binding("high"));
                _this.lowestStack.SetBinding(BindableObject.BindingContextProperty, new Binding("low"));
                _this.averageStack.SetBinding(BindableObject.BindingContextProperty, new Binding("aver"));
                // These paths are looked up on each label's BindingContext, which is the item
                // itself unless the label sits inside one of the rebound stacks, in which case
                // highest, lowest and average are read from that sub-object.
                _this.highLbl.SetBinding(Label.TextProperty, new Binding("highest"));
                _this.lowLbl.SetBinding(Label.TextProperty, new Binding("lowest"));
                _this.avLbl.SetBinding(Label.TextProperty, new Binding("average"));
                // name and term are read from the item's context; a Xamarin.Forms binding whose
                // path is missing on the source leaves the text unset instead of throwing.
                _this.titleLbl.SetBinding(Label.TextProperty, new Binding("name"));
                _this.termLbl.SetBinding(Label.TextProperty, new Binding("term"));
                return _this;
            }
        }

        [Serializable]
        [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
        [CompilationMapping(SourceConstructFlags.Closure)]
        internal sealed class StudentDetailsRefresher
        {
            [System.Diagnostics.DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public PrineNex.View.StudentDetailsView @this;
             
            internal void Invoke()
            {
                
                    // Both statements change UI elements, so Invoke should run on the UI thread,
                    // as Xamarin.Forms view changes generally require.
                    @this.spinnerView.IsVisible = false;
                    // The cast targets the non-generic IEnumerable that ItemsSource takes; a null
                    // sessionAssessment passes the cast and leaves the list empty, while a value
                    // that is not enumerable makes the cast throw InvalidCastException.
                    @this.classAverageCol.ItemsSource = (System.Collections.IEnumerable)@this.vm.sessionAssessment;
                
            }
        }
    }
}
