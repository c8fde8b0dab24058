/*
 * Connects HomeView's controls and the app's Callbacks events to HomeView actions, and applies
 * results back to the page. Most UI sources get four cooperating pieces: an add function and a
 * remove function that subscribe or unsubscribe a delegate, a factory that wraps a curried F#
 * callback into that delegate through an invoker object, and a handler that forwards the event to
 * a HomeView method. Every forwarding handler reaches the page through the same HomeView reference
 * it holds in its @this field. The remaining closures take no arguments and apply an outcome to
 * the page's controls: the submit result, the student list binding, the notification list and the
 * spinner. Unsubscribing needs the same delegate instance that was subscribed.
 */
namespace App.Wiring {
  using System;
  using System.Runtime.CompilerServices;
  using System.Collections.Generic;
  using Microsoft.FSharp.Core;
  using Microsoft.FSharp.Control;
  using Xamarin.Forms;
  internal static class EventWiring {
    /// <summary>
    /// Reacts to a selection in the student list: it stores the chosen student on the view model,
    /// then opens a StudentView. Unlike most handlers here it is a plain (sender, args) method, so
    /// it can be bound directly as a SelectionChanged delegate without an invoker.
    /// </summary>
    [Serializable, global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Closure)]
    internal sealed class StudentSelectionHandler {
      
      public PrineNex.View.HomeView @this;
      internal void Invoke(object sender, global::Xamarin.Forms.SelectionChangedEventArgs e) {
        // A selection change can leave nothing selected, for example when the selection is
        // cleared. Without this check, reading index 0 of an empty CurrentSelection would throw
        // ArgumentOutOfRangeException.
        if (e.CurrentSelection.Count > 0) {
          // Only the first selected item is used. The unbox is a cast, so an item that is not a
          // Student makes it throw InvalidCastException.
          PrineNex.Model.StudentModule.Student student = global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<PrineNex.Model.StudentModule.Student>(e.CurrentSelection[0]);
          // The student is assigned before the page is created and pushed, so the shared view
          // model already holds it when navigation starts.
          this.@this.studentVM.currentStudent = student;
          System.Threading.Tasks.Task pushTask;
          PrineNex.View.StudentView studentView = new PrineNex.View.StudentView();
          // Navigation goes through the current Shell's navigation stack. The returned task is
          // kept only in a local and is not awaited, so Invoke returns as soon as the push has
          // started.
          pushTask = Shell.Current.Navigation.PushAsync(studentView);
        }
      }
    }
    
    /// <summary>
    /// Exposes the add-kid tap recognizer's Tapped event as a curried function that takes a handler
    /// and subscribes it. This lets the event be passed around as a value, paired with
    /// AddKidTapRemoveHandler for the reverse step.
    /// </summary>
    [Serializable]
    internal sealed class AddKidTapAddHandler : global::Microsoft.FSharp.Core.FSharpFunc<global::System.EventHandler, global::Microsoft.FSharp.Core.Unit> {
      
      public global::Xamarin.Forms.TapGestureRecognizer addTap;
      /// <summary>
      /// Captures the recognizer once. Both methods act on whatever object the public field holds
      /// at call time.
      /// </summary>
      internal AddKidTapAddHandler(global::Xamarin.Forms.TapGestureRecognizer addTap) {
        this.addTap = addTap; }
      
      public override Unit Invoke(global::System.EventHandler eventDelegate) {
        // Subscribing the same delegate twice makes it run twice for each tap.
        this.addTap.Tapped += eventDelegate;
        // Unit is represented by null, so returning null is how this function yields unit.
        return null;
      }
    }
    
    /// <summary>
    /// The unsubscribe counterpart of AddKidTapAddHandler, acting on the same kind of recognizer
    /// field.
    /// </summary>
    [Serializable]
    internal sealed class AddKidTapRemoveHandler : global::Microsoft.FSharp.Core.FSharpFunc<global::System.EventHandler, global::Microsoft.FSharp.Core.Unit> {
      
      public global::Xamarin.Forms.TapGestureRecognizer addTap;
      internal AddKidTapRemoveHandler(global::Xamarin.Forms.TapGestureRecognizer addTap) {
        this.addTap = addTap; }
      
      public override Unit Invoke(global::System.EventHandler eventDelegate) {
        // Removal only matches a delegate equal to one that was added, meaning the same target
        // object and method. A delegate built by a separate factory call wraps a new invoker, so
        // removing it does nothing.
        this.addTap.Tapped -= eventDelegate;
        return null;
      }
    }
    
    /// <summary>
    /// Adapts a curried callback of the form sender -&gt; args -&gt; unit to the two-argument shape
    /// that EventHandler needs. An instance of this class is the delegate's target.
    /// </summary>
    [Serializable, global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Closure)]
    internal sealed class AddKidTapInvoker {
      
      /// <summary>
      /// Hidden from debugger variable windows; it holds the callback the delegate ultimately runs.
      /// </summary>
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public global::Microsoft.FSharp.Core.FSharpFunc<object, global::Microsoft.FSharp.Core.FSharpFunc<global::System.EventArgs, global::Microsoft.FSharp.Core.Unit>> callback;
      public AddKidTapInvoker(global::Microsoft.FSharp.Core.FSharpFunc<object, global::Microsoft.FSharp.Core.FSharpFunc<global::System.EventArgs, global::Microsoft.FSharp.Core.Unit>> callback) {
        this.callback = callback;
      }
      
      internal void Invoke(object sender, global::System.EventArgs args) {
        // InvokeFast applies sender and args in one step. When the callback is an optimized
        // two-argument closure it is called directly; otherwise it is applied to sender and the
        // resulting function is applied to args.
        FSharpFunc<object, global::System.EventArgs>.InvokeFast<global::Microsoft.FSharp.Core.Unit>(this.callback, sender, args);
      }
    }
    
    /// <summary>
    /// Turns a curried callback into an EventHandler for the add-kid tap. Each call builds a new
    /// invoker, so two calls with the same callback produce unequal delegates. Keep the delegate
    /// returned here if it must later be removed.
    /// </summary>
    [Serializable]
    internal sealed class AddKidTapHandlerFactory : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.FSharpFunc<object, global::Microsoft.FSharp.Core.FSharpFunc<global::System.EventArgs, global::Microsoft.FSharp.Core.Unit>>, global::System.EventHandler> {
      
      internal AddKidTapHandlerFactory() {}
      
      public override global::System.EventHandler Invoke(global::Microsoft.FSharp.Core.FSharpFunc<object, global::Microsoft.FSharp.Core.FSharpFunc<global::System.EventArgs, global::Microsoft.FSharp.Core.Unit>> callback) {
        return new global::System.EventHandler(new AddKidTapInvoker(callback).Invoke);
      }
    }
    
    /// <summary>
    /// Forwards the add-kid tap to HomeView, always passing true to toggleAddKidAction. The event
    /// arguments are ignored.
    /// </summary>
    [Serializable]
    internal sealed class ShowAddKidHandler : global::Microsoft.FSharp.Core.FSharpFunc<global::System.EventArgs, global::Microsoft.FSharp.Core.Unit> {
      
      public PrineNex.View.HomeView @this;
      public override global::Microsoft.FSharp.Core.Unit Invoke(global::System.EventArgs args) {
        this.@this.toggleAddKidAction(true);
        return null;
      }
    }
    
    /// <summary>
    /// Subscribes a handler to the submit button's Clicked event. It is one half of the add/remove
    /// pair for that button.
    /// </summary>
    [Serializable]
    internal sealed class SubmitClickAddHandler : global::Microsoft.FSharp.Core.FSharpFunc<global::System.EventHandler, global::Microsoft.FSharp.Core.Unit> {
      
      public global::Xamarin.Forms.Button eventTarget;
      internal SubmitClickAddHandler(global::Xamarin.Forms.Button eventTarget) {
        this.eventTarget = eventTarget; }
      
      public override Unit Invoke(global::System.EventHandler eventDelegate) {
        // Each += adds another invocation. Wiring the same delegate twice would run the submit
        // action twice for each click.
        this.eventTarget.Clicked += eventDelegate;
        return null;
      }
    }
    
    /// <summary>
    /// Unsubscribes from the submit button's Clicked event. It only takes effect for the exact
    /// delegate instance that was added.
    /// </summary>
    [Serializable]
    internal sealed class SubmitClickRemoveHandler : global::Microsoft.FSharp.Core.FSharpFunc<global::System.EventHandler, global::Microsoft.FSharp.Core.Unit> {
      
      public global::Xamarin.Forms.Button eventTarget;
      internal SubmitClickRemoveHandler(global::Xamarin.Forms.Button eventTarget) {
        this.eventTarget = eventTarget; }
      
      public override Unit Invoke(global::System.EventHandler eventDelegate) {
        this.eventTarget.Clicked -= eventDelegate;
        return null;
      }
    }
    
    /// <summary>
    /// The delegate target for submit clicks. It bridges EventHandler's (sender, EventArgs) call to
    /// the curried callback.
    /// </summary>
    [Serializable, global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Closure)]
    internal sealed class SubmitClickInvoker {
      
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public global::Microsoft.FSharp.Core.FSharpFunc<object, global::Microsoft.FSharp.Core.FSharpFunc<global::System.EventArgs, global::Microsoft.FSharp.Core.Unit>> callback;
      public SubmitClickInvoker(global::Microsoft.FSharp.Core.FSharpFunc<object, global::Microsoft.FSharp.Core.FSharpFunc<global::System.EventArgs, global::Microsoft.FSharp.Core.Unit>> callback) {
        this.callback = callback;
      }
      
      internal void Invoke(object sender, global::System.EventArgs args) {
        // Both arguments go through unchanged. The callback decides what to do with sender and
        // args.
        FSharpFunc<object, global::System.EventArgs>.InvokeFast<global::Microsoft.FSharp.Core.Unit>(this.callback, sender, args);
      }
    }
    
    /// <summary>
    /// Builds the EventHandler used for submit clicks from a curried callback, creating a new
    /// SubmitClickInvoker for each call.
    /// </summary>
    [Serializable]
    internal sealed class SubmitClickHandlerFactory : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.FSharpFunc<object, global::Microsoft.FSharp.Core.FSharpFunc<global::System.EventArgs, global::Microsoft.FSharp.Core.Unit>>, global::System.EventHandler> {
      
      internal SubmitClickHandlerFactory() {}
      
      public override global::System.EventHandler Invoke(global::Microsoft.FSharp.Core.FSharpFunc<object, global::Microsoft.FSharp.Core.FSharpFunc<global::System.EventArgs, global::Microsoft.FSharp.Core.Unit>> callback) {
        return new global::System.EventHandler(new SubmitClickInvoker(callback).Invoke);
      }
    }
    
    /// <summary>
    /// Forwards a submit click to HomeView.submitBtnAction with no arguments.
    /// UpdateSubmitStateHandler is the piece that sets submitBtn.IsEnabled back to true and hides
    /// spinnerView once a boolean result is known.
    /// </summary>
    [Serializable]
    internal sealed class SubmitHandler : global::Microsoft.FSharp.Core.FSharpFunc<global::System.EventArgs, global::Microsoft.FSharp.Core.Unit> {
      
      public PrineNex.View.HomeView @this;
      public override global::Microsoft.FSharp.Core.Unit Invoke(global::System.EventArgs args) {
        this.@this.submitBtnAction();
        return null;
      }
    }
    
    /// <summary>
    /// Subscribes a handler to the cancel button's Clicked event, capturing the button at
    /// construction.
    /// </summary>
    [Serializable]
    internal sealed class AddCancelClickedHandler : global::Microsoft.FSharp.Core.FSharpFunc<global::System.EventHandler, global::Microsoft.FSharp.Core.Unit> {
      
      public global::Xamarin.Forms.Button cancelBtn;
      internal AddCancelClickedHandler(global::Xamarin.Forms.Button cancelBtn) {
        this.cancelBtn = cancelBtn; }
      
      public override Unit Invoke(global::System.EventHandler eventDelegate) {
        this.cancelBtn.Clicked += eventDelegate;
        return null;
      }
    }
    
    /// <summary>
    /// Removes a handler from the cancel button's Clicked event. It is a no-op when the delegate is
    /// not currently subscribed.
    /// </summary>
    [Serializable]
    internal sealed class RemoveCancelClickedHandler : global::Microsoft.FSharp.Core.FSharpFunc<global::System.EventHandler, global::Microsoft.FSharp.Core.Unit> {
      
      public global::Xamarin.Forms.Button cancelBtn;
      internal RemoveCancelClickedHandler(global::Xamarin.Forms.Button cancelBtn) {
        this.cancelBtn = cancelBtn; }
      
      public override Unit Invoke(global::System.EventHandler eventDelegate) {
        this.cancelBtn.Clicked -= eventDelegate;
        return null;
      }
    }
    
    /// <summary>
    /// The delegate target for cancel clicks. It forwards sender and args together to the stored
    /// curried callback.
    /// </summary>
    [Serializable, global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Closure)]
    internal sealed class CancelClickInvoker {
      
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public global::Microsoft.FSharp.Core.FSharpFunc<object, global::Microsoft.FSharp.Core.FSharpFunc<global::System.EventArgs, global::Microsoft.FSharp.Core.Unit>> callback;
      public CancelClickInvoker(global::Microsoft.FSharp.Core.FSharpFunc<object, global::Microsoft.FSharp.Core.FSharpFunc<global::System.EventArgs, global::Microsoft.FSharp.Core.Unit>> callback) {
        this.callback = callback;
      }
      
      internal void Invoke(object sender, global::System.EventArgs args) {
        FSharpFunc<object, global::System.EventArgs>.InvokeFast<global::Microsoft.FSharp.Core.Unit>(this.callback, sender, args);
      }
    }
    
    /// <summary>
    /// Produces the cancel-click EventHandler. The result has to be kept, because removal needs
    /// that same delegate instance.
    /// </summary>
    [Serializable]
    internal sealed class CancelClickHandlerFactory : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.FSharpFunc<object, global::Microsoft.FSharp.Core.FSharpFunc<global::System.EventArgs, global::Microsoft.FSharp.Core.Unit>>, global::System.EventHandler> {
      
      internal CancelClickHandlerFactory() {}
      
      public override global::System.EventHandler Invoke(global::Microsoft.FSharp.Core.FSharpFunc<object, global::Microsoft.FSharp.Core.FSharpFunc<global::System.EventArgs, global::Microsoft.FSharp.Core.Unit>> callback) {
        return new global::System.EventHandler(new CancelClickInvoker(callback).Invoke);
      }
    }
    
    /// <summary>
    /// Forwards a cancel click to HomeView.cancelBtnAction, discarding the event arguments.
    /// </summary>
    [Serializable]
    internal sealed class CancelHandler : global::Microsoft.FSharp.Core.FSharpFunc<global::System.EventArgs, global::Microsoft.FSharp.Core.Unit> {
      
      public PrineNex.View.HomeView @this;
      public override global::Microsoft.FSharp.Core.Unit Invoke(global::System.EventArgs args) {
        this.@this.cancelBtnAction();
        return null;
      }
    }
    
    /// <summary>
    /// Exposes a CollectionView's SelectionChanged event as a subscribe function taking the typed
    /// EventHandler&lt;SelectionChangedEventArgs&gt;.
    /// </summary>
    [Serializable]
    internal sealed class AddSelectionChangedHandler : global::Microsoft.FSharp.Core.FSharpFunc<global::System.EventHandler<global::Xamarin.Forms.SelectionChangedEventArgs>, global::Microsoft.FSharp.Core.Unit> {
      
      public global::Xamarin.Forms.CollectionView eventTarget;
      internal AddSelectionChangedHandler(global::Xamarin.Forms.CollectionView eventTarget) {
        this.eventTarget = eventTarget; }
      
      /// <summary>
      /// The event is declared on SelectableItemsView, which CollectionView derives from, so this
      /// upcast always succeeds and only selects the declaring type.
      /// </summary>
      public override Unit Invoke(global::System.EventHandler<global::Xamarin.Forms.SelectionChangedEventArgs> eventDelegate) {
        ((global::Xamarin.Forms.SelectableItemsView)this.eventTarget).SelectionChanged += eventDelegate;
        return null;
      }
    }
    
    /// <summary>
    /// The unsubscribe counterpart for SelectionChanged, using the same upcast to reach the event.
    /// </summary>
    [Serializable]
    internal sealed class RemoveSelectionChangedHandler : global::Microsoft.FSharp.Core.FSharpFunc<global::System.EventHandler<global::Xamarin.Forms.SelectionChangedEventArgs>, global::Microsoft.FSharp.Core.Unit> {
      
      public global::Xamarin.Forms.CollectionView eventTarget;
      internal RemoveSelectionChangedHandler(global::Xamarin.Forms.CollectionView eventTarget) {
        this.eventTarget = eventTarget; }
      
      public override Unit Invoke(global::System.EventHandler<global::Xamarin.Forms.SelectionChangedEventArgs> eventDelegate) {
        ((global::Xamarin.Forms.SelectableItemsView)this.eventTarget).SelectionChanged -= eventDelegate;
        return null;
      }
    }
    
    /// <summary>
    /// Like the click invokers, but typed for SelectionChangedEventArgs, so the callback receives
    /// CurrentSelection and PreviousSelection without a cast.
    /// </summary>
    [Serializable, global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Closure)]
    internal sealed class SelectionChangedInvoker {
      
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public global::Microsoft.FSharp.Core.FSharpFunc<object, global::Microsoft.FSharp.Core.FSharpFunc<global::Xamarin.Forms.SelectionChangedEventArgs, global::Microsoft.FSharp.Core.Unit>> callback;
      public SelectionChangedInvoker(global::Microsoft.FSharp.Core.FSharpFunc<object, global::Microsoft.FSharp.Core.FSharpFunc<global::Xamarin.Forms.SelectionChangedEventArgs, global::Microsoft.FSharp.Core.Unit>> callback) {
        this.callback = callback;
      }
      
      internal void Invoke(object sender, global::Xamarin.Forms.SelectionChangedEventArgs args) {
        FSharpFunc<object, global::Xamarin.Forms.SelectionChangedEventArgs>.InvokeFast<global::Microsoft.FSharp.Core.Unit>(this.callback, sender, args);
      }
    }
    
    /// <summary>
    /// Wraps a curried selection callback into an EventHandler&lt;SelectionChangedEventArgs&gt;,
    /// creating a new invoker for each call.
    /// </summary>
    [Serializable]
    internal sealed class SelectionChangedFactory : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.FSharpFunc<object, global::Microsoft.FSharp.Core.FSharpFunc<global::Xamarin.Forms.SelectionChangedEventArgs, global::Microsoft.FSharp.Core.Unit>>, global::System.EventHandler<global::Xamarin.Forms.SelectionChangedEventArgs>> {
      
      internal SelectionChangedFactory() {}
      
      public override global::System.EventHandler<global::Xamarin.Forms.SelectionChangedEventArgs> Invoke(global::Microsoft.FSharp.Core.FSharpFunc<object, global::Microsoft.FSharp.Core.FSharpFunc<global::Xamarin.Forms.SelectionChangedEventArgs, global::Microsoft.FSharp.Core.Unit>> callback) {
        return new global::System.EventHandler<global::Xamarin.Forms.SelectionChangedEventArgs>(new SelectionChangedInvoker(callback).Invoke);
      }
    }
    
    /// <summary>
    /// Subscribes through the Publish view of the event held by a Callbacks instance. AddHandler
    /// takes an FSharpHandler&lt;object&gt; rather than a .NET EventHandler.
    /// </summary>
    [Serializable]
    internal sealed class AddKidCallbackAddHandler : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Control.FSharpHandler<object>, global::Microsoft.FSharp.Core.Unit> {
      
      public PrineNex.Utils.Callbacks eventTarget;
      internal AddKidCallbackAddHandler(PrineNex.Utils.Callbacks eventTarget) {
        this.eventTarget = eventTarget; }
      
      public override Unit Invoke(global::Microsoft.FSharp.Control.FSharpHandler<object> eventDelegate) {
        // The handler is attached to the published event, not to the Callbacks object itself, so
        // the Callbacks instance passed in decides which notifications arrive.
        this.eventTarget.@event.Publish.AddHandler(eventDelegate);
        return null;
      }
    }
    
    /// <summary>
    /// Detaches an FSharpHandler&lt;object&gt; from the same published event. As with .NET events,
    /// only an equal delegate instance is removed.
    /// </summary>
    [Serializable]
    internal sealed class AddKidCallbackRemoveHandler : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Control.FSharpHandler<object>, global::Microsoft.FSharp.Core.Unit> {
      
      public PrineNex.Utils.Callbacks eventTarget;
      internal AddKidCallbackRemoveHandler(PrineNex.Utils.Callbacks eventTarget) {
        this.eventTarget = eventTarget; }
      
      public override Unit Invoke(global::Microsoft.FSharp.Control.FSharpHandler<object> eventDelegate) {
        this.eventTarget.@event.Publish.RemoveHandler(eventDelegate);
        return null;
      }
    }
    
    /// <summary>
    /// Adapts a curried callback to FSharpHandler&lt;object&gt;. Sender and payload are both typed
    /// object.
    /// </summary>
    [Serializable, global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Closure)]
    internal sealed class AddKidCallbackInvoker {
      
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public global::Microsoft.FSharp.Core.FSharpFunc<object, global::Microsoft.FSharp.Core.FSharpFunc<object, global::Microsoft.FSharp.Core.Unit>> callback;
      public AddKidCallbackInvoker(global::Microsoft.FSharp.Core.FSharpFunc<object, global::Microsoft.FSharp.Core.FSharpFunc<object, global::Microsoft.FSharp.Core.Unit>> callback) {
        this.callback = callback;
      }
      
      internal void Invoke(object sender, object args) {
        FSharpFunc<object, object>.InvokeFast<global::Microsoft.FSharp.Core.Unit>(this.callback, sender, args);
      }
    }
    
    /// <summary>
    /// Builds the FSharpHandler&lt;object&gt; for the add-kid callback event, creating a new
    /// invoker for each call.
    /// </summary>
    [Serializable]
    internal sealed class AddKidCallbackHandlerFactory : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.FSharpFunc<object, global::Microsoft.FSharp.Core.FSharpFunc<object, global::Microsoft.FSharp.Core.Unit>>, global::Microsoft.FSharp.Control.FSharpHandler<object>> {
      
      internal AddKidCallbackHandlerFactory() {}
      
      public override global::Microsoft.FSharp.Control.FSharpHandler<object> Invoke(global::Microsoft.FSharp.Core.FSharpFunc<object, global::Microsoft.FSharp.Core.FSharpFunc<object, global::Microsoft.FSharp.Core.Unit>> callback) {
        return new global::Microsoft.FSharp.Control.FSharpHandler<object>(new AddKidCallbackInvoker(callback).Invoke);
      }
    }
    
    /// <summary>
    /// Forwards the event payload unchanged to HomeView.addStudentCallbackAction. Because the
    /// payload is typed object, any type checking is left to that action.
    /// </summary>
    [Serializable]
    internal sealed class AddStudentCallbackHandler : global::Microsoft.FSharp.Core.FSharpFunc<object, global::Microsoft.FSharp.Core.Unit> {
      
      public PrineNex.View.HomeView @this;
      public override global::Microsoft.FSharp.Core.Unit Invoke(object arg) {
        this.@this.addStudentCallbackAction(arg);
        return null;
      }
    }
    
    /// <summary>
    /// Same subscribe pattern as the add-kid callback. The only difference is the Callbacks
    /// instance captured, whose event feeds the students action.
    /// </summary>
    [Serializable]
    internal sealed class StudentsCallbackAddHandler : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Control.FSharpHandler<object>, global::Microsoft.FSharp.Core.Unit> {
      
      public PrineNex.Utils.Callbacks eventTarget;
      internal StudentsCallbackAddHandler(PrineNex.Utils.Callbacks eventTarget) {
        this.eventTarget = eventTarget; }
      
      public override Unit Invoke(global::Microsoft.FSharp.Control.FSharpHandler<object> eventDelegate) {
        this.eventTarget.@event.Publish.AddHandler(eventDelegate);
        return null;
      }
    }
    
    /// <summary>
    /// Unsubscribes from the captured Callbacks event. The delegate must be the instance that was
    /// added.
    /// </summary>
    [Serializable]
    internal sealed class StudentsCallbackRemoveHandler : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Control.FSharpHandler<object>, global::Microsoft.FSharp.Core.Unit> {
      
      public PrineNex.Utils.Callbacks eventTarget;
      internal StudentsCallbackRemoveHandler(PrineNex.Utils.Callbacks eventTarget) {
        this.eventTarget = eventTarget; }
      
      public override Unit Invoke(global::Microsoft.FSharp.Control.FSharpHandler<object> eventDelegate) {
        this.eventTarget.@event.Publish.RemoveHandler(eventDelegate);
        return null;
      }
    }
    
    /// <summary>
    /// Delegate target that relays student-list callback notifications as one two-argument call.
    /// </summary>
    [Serializable, global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Closure)]
    internal sealed class StudentsCallbackInvoker {
      
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public global::Microsoft.FSharp.Core.FSharpFunc<object, global::Microsoft.FSharp.Core.FSharpFunc<object, global::Microsoft.FSharp.Core.Unit>> callback;
      public StudentsCallbackInvoker(global::Microsoft.FSharp.Core.FSharpFunc<object, global::Microsoft.FSharp.Core.FSharpFunc<object, global::Microsoft.FSharp.Core.Unit>> callback) {
        this.callback = callback;
      }
      
      internal void Invoke(object sender, object args) {
        FSharpFunc<object, object>.InvokeFast<global::Microsoft.FSharp.Core.Unit>(this.callback, sender, args);
      }
    }
    
    /// <summary>
    /// Builds the FSharpHandler&lt;object&gt; for the students callback event.
    /// </summary>
    [Serializable]
    internal sealed class StudentsCallbackHandlerFactory : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.FSharpFunc<object, global::Microsoft.FSharp.Core.FSharpFunc<object, global::Microsoft.FSharp.Core.Unit>>, global::Microsoft.FSharp.Control.FSharpHandler<object>> {
      
      internal StudentsCallbackHandlerFactory() {}
      
      public override global::Microsoft.FSharp.Control.FSharpHandler<object> Invoke(global::Microsoft.FSharp.Core.FSharpFunc<object, global::Microsoft.FSharp.Core.FSharpFunc<object, global::Microsoft.FSharp.Core.Unit>> callback) {
        return new global::Microsoft.FSharp.Control.FSharpHandler<object>(new StudentsCallbackInvoker(callback).Invoke);
      }
    }
    
    /// <summary>
    /// Passes the untyped payload to HomeView.studentsCallbackAction. Sender is not forwarded.
    /// </summary>
    [Serializable]
    internal sealed class StudentsCallbackHandler : global::Microsoft.FSharp.Core.FSharpFunc<object, global::Microsoft.FSharp.Core.Unit> {
      
      public PrineNex.View.HomeView @this;
      public override global::Microsoft.FSharp.Core.Unit Invoke(object arg) {
        this.@this.studentsCallbackAction(arg);
        return null;
      }
    }
    
    /// <summary>
    /// Subscribes to the event of the Callbacks instance used for spinner notifications.
    /// </summary>
    [Serializable]
    internal sealed class SpinnerCallbackAddHandler : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Control.FSharpHandler<object>, global::Microsoft.FSharp.Core.Unit> {
      
      public PrineNex.Utils.Callbacks eventTarget;
      internal SpinnerCallbackAddHandler(PrineNex.Utils.Callbacks eventTarget) {
        this.eventTarget = eventTarget; }
      
      public override Unit Invoke(global::Microsoft.FSharp.Control.FSharpHandler<object> eventDelegate) {
        this.eventTarget.@event.Publish.AddHandler(eventDelegate);
        return null;
      }
    }
    
    /// <summary>
    /// Removes a handler from that spinner Callbacks event.
    /// </summary>
    [Serializable]
    internal sealed class SpinnerCallbackRemoveHandler : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Control.FSharpHandler<object>, global::Microsoft.FSharp.Core.Unit> {
      
      public PrineNex.Utils.Callbacks eventTarget;
      internal SpinnerCallbackRemoveHandler(PrineNex.Utils.Callbacks eventTarget) {
        this.eventTarget = eventTarget; }
      
      public override Unit Invoke(global::Microsoft.FSharp.Control.FSharpHandler<object> eventDelegate) {
        this.eventTarget.@event.Publish.RemoveHandler(eventDelegate);
        return null;
      }
    }
    
    /// <summary>
    /// Relays spinner notifications from FSharpHandler&lt;object&gt; to the curried callback.
    /// </summary>
    [Serializable, global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Closure)]
    internal sealed class SpinnerCallbackInvoker {
      
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public global::Microsoft.FSharp.Core.FSharpFunc<object, global::Microsoft.FSharp.Core.FSharpFunc<object, global::Microsoft.FSharp.Core.Unit>> callback;
      public SpinnerCallbackInvoker(global::Microsoft.FSharp.Core.FSharpFunc<object, global::Microsoft.FSharp.Core.FSharpFunc<object, global::Microsoft.FSharp.Core.Unit>> callback) {
        this.callback = callback;
      }
      
      internal void Invoke(object sender, object args) {
        FSharpFunc<object, object>.InvokeFast<global::Microsoft.FSharp.Core.Unit>(this.callback, sender, args);
      }
    }
    
    /// <summary>
    /// Builds the FSharpHandler&lt;object&gt; for spinner notifications.
    /// </summary>
    [Serializable]
    internal sealed class SpinnerCallbackHandlerFactory : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.FSharpFunc<object, global::Microsoft.FSharp.Core.FSharpFunc<object, global::Microsoft.FSharp.Core.Unit>>, global::Microsoft.FSharp.Control.FSharpHandler<object>> {
      
      internal SpinnerCallbackHandlerFactory() {}
      
      public override global::Microsoft.FSharp.Control.FSharpHandler<object> Invoke(global::Microsoft.FSharp.Core.FSharpFunc<object, global::Microsoft.FSharp.Core.FSharpFunc<object, global::Microsoft.FSharp.Core.Unit>> callback) {
        return new global::Microsoft.FSharp.Control.FSharpHandler<object>(new SpinnerCallbackInvoker(callback).Invoke);
      }
    }
    
    /// <summary>
    /// Hands the payload to HomeView.spinnerCallbackAction. SetSpinnerVisibleHandler applies a
    /// visibility flag directly.
    /// </summary>
    [Serializable]
    internal sealed class SpinnerCallbackHandler : global::Microsoft.FSharp.Core.FSharpFunc<object, global::Microsoft.FSharp.Core.Unit> {
      
      public PrineNex.View.HomeView @this;
      public override global::Microsoft.FSharp.Core.Unit Invoke(object arg) {
        this.@this.spinnerCallbackAction(arg);
        return null;
      }
    }
    
    /// <summary>
    /// Subscribes to the event of the Callbacks instance that carries notification updates.
    /// </summary>
    [Serializable]
    internal sealed class NotificationCallbackAddHandler : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Control.FSharpHandler<object>, global::Microsoft.FSharp.Core.Unit> {
      
      public PrineNex.Utils.Callbacks eventTarget;
      internal NotificationCallbackAddHandler(PrineNex.Utils.Callbacks eventTarget) {
        this.eventTarget = eventTarget; }
      
      public override Unit Invoke(global::Microsoft.FSharp.Control.FSharpHandler<object> eventDelegate) {
        this.eventTarget.@event.Publish.AddHandler(eventDelegate);
        return null;
      }
    }
    
    /// <summary>
    /// Removes a handler from the notification Callbacks event.
    /// </summary>
    [Serializable]
    internal sealed class NotificationCallbackRemoveHandler : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Control.FSharpHandler<object>, global::Microsoft.FSharp.Core.Unit> {
      
      public PrineNex.Utils.Callbacks eventTarget;
      internal NotificationCallbackRemoveHandler(PrineNex.Utils.Callbacks eventTarget) {
        this.eventTarget = eventTarget; }
      
      public override Unit Invoke(global::Microsoft.FSharp.Control.FSharpHandler<object> eventDelegate) {
        this.eventTarget.@event.Publish.RemoveHandler(eventDelegate);
        return null;
      }
    }
    
    /// <summary>
    /// Relays notification callbacks as a single two-argument application of the curried callback.
    /// </summary>
    [Serializable, global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Closure)]
    internal sealed class NotificationCallbackInvoker {
      
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public global::Microsoft.FSharp.Core.FSharpFunc<object, global::Microsoft.FSharp.Core.FSharpFunc<object, global::Microsoft.FSharp.Core.Unit>> callback;
      public NotificationCallbackInvoker(global::Microsoft.FSharp.Core.FSharpFunc<object, global::Microsoft.FSharp.Core.FSharpFunc<object, global::Microsoft.FSharp.Core.Unit>> callback) {
        this.callback = callback;
      }
      
      internal void Invoke(object sender, object args) {
        FSharpFunc<object, object>.InvokeFast<global::Microsoft.FSharp.Core.Unit>(this.callback, sender, args);
      }
    }
    
    /// <summary>
    /// Builds the FSharpHandler&lt;object&gt; for notification callbacks.
    /// </summary>
    [Serializable]
    internal sealed class NotificationCallbackHandlerFactory : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.FSharpFunc<object, global::Microsoft.FSharp.Core.FSharpFunc<object, global::Microsoft.FSharp.Core.Unit>>, global::Microsoft.FSharp.Control.FSharpHandler<object>> {
      
      internal NotificationCallbackHandlerFactory() {}
      
      public override global::Microsoft.FSharp.Control.FSharpHandler<object> Invoke(global::Microsoft.FSharp.Core.FSharpFunc<object, global::Microsoft.FSharp.Core.FSharpFunc<object, global::Microsoft.FSharp.Core.Unit>> callback) {
        return new global::Microsoft.FSharp.Control.FSharpHandler<object>(new NotificationCallbackInvoker(callback).Invoke);
      }
    }
    
    /// <summary>
    /// Forwards the payload to HomeView.notificationCallbackEvent. Sender is dropped.
    /// </summary>
    [Serializable]
    internal sealed class NotificationCallbackHandler : global::Microsoft.FSharp.Core.FSharpFunc<object, global::Microsoft.FSharp.Core.Unit> {
      
      public PrineNex.View.HomeView @this;
      public override global::Microsoft.FSharp.Core.Unit Invoke(object arg) {
        this.@this.notificationCallbackEvent(arg);
        return null;
      }
    }
    
    /// <summary>
    /// Subscribes to a notification tap recognizer's Tapped event. RebuildNotificationsHandler
    /// attaches HomeView.notificationTap to every item view.
    /// </summary>
    [Serializable]
    internal sealed class AddNotificationTapHandler : global::Microsoft.FSharp.Core.FSharpFunc<global::System.EventHandler, global::Microsoft.FSharp.Core.Unit> {
      
      public global::Xamarin.Forms.TapGestureRecognizer eventTarget;
      internal AddNotificationTapHandler(global::Xamarin.Forms.TapGestureRecognizer eventTarget) {
        this.eventTarget = eventTarget; }
      
      public override Unit Invoke(global::System.EventHandler eventDelegate) {
        this.eventTarget.Tapped += eventDelegate;
        return null;
      }
    }
    
    /// <summary>
    /// Unsubscribes from that tap recognizer's Tapped event.
    /// </summary>
    [Serializable]
    internal sealed class RemoveNotificationTapHandler : global::Microsoft.FSharp.Core.FSharpFunc<global::System.EventHandler, global::Microsoft.FSharp.Core.Unit> {
      
      public global::Xamarin.Forms.TapGestureRecognizer eventTarget;
      internal RemoveNotificationTapHandler(global::Xamarin.Forms.TapGestureRecognizer eventTarget) {
        this.eventTarget = eventTarget; }
      
      public override Unit Invoke(global::System.EventHandler eventDelegate) {
        this.eventTarget.Tapped -= eventDelegate;
        return null;
      }
    }
    
    /// <summary>
    /// Bridges notification taps from EventHandler to the curried callback.
    /// </summary>
    [Serializable, global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Closure)]
    internal sealed class NotificationTapInvoker {
      
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public global::Microsoft.FSharp.Core.FSharpFunc<object, global::Microsoft.FSharp.Core.FSharpFunc<global::System.EventArgs, global::Microsoft.FSharp.Core.Unit>> callback;
      public NotificationTapInvoker(global::Microsoft.FSharp.Core.FSharpFunc<object, global::Microsoft.FSharp.Core.FSharpFunc<global::System.EventArgs, global::Microsoft.FSharp.Core.Unit>> callback) {
        this.callback = callback;
      }
      
      internal void Invoke(object sender, global::System.EventArgs args) {
        FSharpFunc<object, global::System.EventArgs>.InvokeFast<global::Microsoft.FSharp.Core.Unit>(this.callback, sender, args);
      }
    }
    
    /// <summary>
    /// Builds the EventHandler for notification taps, creating a new invoker for each call.
    /// </summary>
    [Serializable]
    internal sealed class NotificationTapHandlerFactory : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.FSharpFunc<object, global::Microsoft.FSharp.Core.FSharpFunc<global::System.EventArgs, global::Microsoft.FSharp.Core.Unit>>, global::System.EventHandler> {
      
      internal NotificationTapHandlerFactory() {}
      
      public override global::System.EventHandler Invoke(global::Microsoft.FSharp.Core.FSharpFunc<object, global::Microsoft.FSharp.Core.FSharpFunc<global::System.EventArgs, global::Microsoft.FSharp.Core.Unit>> callback) {
        return new global::System.EventHandler(new NotificationTapInvoker(callback).Invoke);
      }
    }
    
    /// <summary>
    /// A plain (sender, args) method, so it can serve as a Tapped handler without a factory. It
    /// passes only the sender, which is the tapped view, to notificationTapEvent and drops the
    /// args.
    /// </summary>
    [Serializable, global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Closure)]
    internal sealed class NotificationTapHandler {
      
      public PrineNex.View.HomeView @this;
      internal void Invoke(object s, global::System.EventArgs e) {
        this.@this.notificationTapEvent(s);
      }
    }
    
    /// <summary>
    /// Subscribes to the dismiss tap recognizer's Tapped event.
    /// </summary>
    [Serializable]
    internal sealed class AddDismissTapHandler : global::Microsoft.FSharp.Core.FSharpFunc<global::System.EventHandler, global::Microsoft.FSharp.Core.Unit> {
      
      public global::Xamarin.Forms.TapGestureRecognizer dismissTap;
      internal AddDismissTapHandler(global::Xamarin.Forms.TapGestureRecognizer dismissTap) {
        this.dismissTap = dismissTap; }
      
      public override Unit Invoke(global::System.EventHandler eventDelegate) {
        this.dismissTap.Tapped += eventDelegate;
        return null;
      }
    }
    
    /// <summary>
    /// Removes a handler from the dismiss tap recognizer's Tapped event.
    /// </summary>
    [Serializable]
    internal sealed class RemoveDismissTapHandler : global::Microsoft.FSharp.Core.FSharpFunc<global::System.EventHandler, global::Microsoft.FSharp.Core.Unit> {
      
      public global::Xamarin.Forms.TapGestureRecognizer dismissTap;
      internal RemoveDismissTapHandler(global::Xamarin.Forms.TapGestureRecognizer dismissTap) {
        this.dismissTap = dismissTap; }
      
      public override Unit Invoke(global::System.EventHandler eventDelegate) {
        this.dismissTap.Tapped -= eventDelegate;
        return null;
      }
    }
    
    /// <summary>
    /// Bridges dismiss taps from EventHandler to the curried callback.
    /// </summary>
    [Serializable, global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Closure)]
    internal sealed class DismissTapInvoker {
      
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public global::Microsoft.FSharp.Core.FSharpFunc<object, global::Microsoft.FSharp.Core.FSharpFunc<global::System.EventArgs, global::Microsoft.FSharp.Core.Unit>> callback;
      public DismissTapInvoker(global::Microsoft.FSharp.Core.FSharpFunc<object, global::Microsoft.FSharp.Core.FSharpFunc<global::System.EventArgs, global::Microsoft.FSharp.Core.Unit>> callback) {
        this.callback = callback;
      }
      
      internal void Invoke(object sender, global::System.EventArgs args) {
        FSharpFunc<object, global::System.EventArgs>.InvokeFast<global::Microsoft.FSharp.Core.Unit>(this.callback, sender, args);
      }
    }
    
    /// <summary>
    /// Builds the EventHandler for dismiss taps.
    /// </summary>
    [Serializable]
    internal sealed class DismissTapHandlerFactory : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.FSharpFunc<object, global::Microsoft.FSharp.Core.FSharpFunc<global::System.EventArgs, global::Microsoft.FSharp.Core.Unit>>, global::System.EventHandler> {
      
      internal DismissTapHandlerFactory() {}
      
      public override global::System.EventHandler Invoke(global::Microsoft.FSharp.Core.FSharpFunc<object, global::Microsoft.FSharp.Core.FSharpFunc<global::System.EventArgs, global::Microsoft.FSharp.Core.Unit>> callback) {
        return new global::System.EventHandler(new DismissTapInvoker(callback).Invoke);
      }
    }
    
    /// <summary>
    /// Calls HomeView.dismissTapEvent with no arguments on each dismiss tap.
    /// </summary>
    [Serializable]
    internal sealed class DismissTapHandler : global::Microsoft.FSharp.Core.FSharpFunc<global::System.EventArgs, global::Microsoft.FSharp.Core.Unit> {
      
      public PrineNex.View.HomeView @this;
      public override global::Microsoft.FSharp.Core.Unit Invoke(global::System.EventArgs args) {
        this.@this.dismissTapEvent();
        return null;
      }
    }
    
    /// <summary>
    /// Applies a submit outcome to the page. It takes no arguments and reads only captured fields,
    /// so it fits an Action-shaped callback. Because it sets view properties, it has to run on the
    /// UI thread.
    /// </summary>
    [Serializable, global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Closure)]
    internal sealed class UpdateSubmitStateHandler {
      
      public PrineNex.View.HomeView @this;
      /// <summary>
      /// The outcome flag: true when the submitted student ID was accepted, false otherwise.
      /// </summary>
      public bool data;
      internal void Invoke() {
        // The button is re-enabled and the spinner hidden on both outcomes, so the user can submit
        // again.
        this.@this.submitBtn.IsEnabled = true;
        this.@this.spinnerView.IsVisible = false;
        // Example: with data true the add-kid area is toggled with false. With data false the
        // toggle is skipped and schoolIdLbl shows the not-found message in its place, so the form
        // stays up for correction.
        if (this.data == true) {
          this.@this.toggleAddKidAction(false);
        } else {
          this.@this.schoolIdLbl.Text = "Your child\'s student ID could not be found";
        }
      }
    }
    
    /// <summary>
    /// Binds the student list once a load result arrives. It is a no-argument closure over the page
    /// and the result.
    /// </summary>
    [Serializable, global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Closure)]
    internal sealed class BindStudentListHandler {
      
      public PrineNex.View.HomeView @this;
      /// <summary>
      /// Only the Error case is tested; every other ResultType case leads to binding.
      /// </summary>
      public PrineNex.Utils.ResultType resultType;
      internal void Invoke() {
        // On Error the method returns before touching ItemsSource, so whatever the list showed
        // before stays in place.
        if (this.resultType is PrineNex.Utils.ResultType.Error) {
          return;
        }
        // Assigns the view model's collection itself. If that collection raises change
        // notifications, the CollectionView tracks later edits without another assignment.
        this.@this.studentCol.ItemsSource = this.@this.studentVM.studCol;
      }
    }
    
    /// <summary>
    /// Rebuilds the notification area from the view model: one NotificationItemView per feed, in
    /// list order.
    /// </summary>
    [Serializable, global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Closure)]
    internal sealed class RebuildNotificationsHandler {
      
      public PrineNex.View.HomeView @this;
      /// <summary>
      /// The existing children are removed first, so calling this again replaces the list and does
      /// not append duplicates.
      /// </summary>
      internal void Invoke() {
        ((global::Xamarin.Forms.Layout<global::Xamarin.Forms.View>)this.@this.notificationStack).Children.Clear();
        // The list is read once and enumerated directly. If it is changed during the loop, the
        // enumerator's next MoveNext throws InvalidOperationException.
        global::System.Collections.Generic.List<PrineNex.Model.NotificationModule.NotificationFeeds> feeds = this.@this.vm.getNotifications;
        global::System.Collections.Generic.List<PrineNex.Model.NotificationModule.NotificationFeeds>.Enumerator enumerator = feeds.GetEnumerator();
        try {
          while (enumerator.MoveNext()) {
            PrineNex.Model.NotificationModule.NotificationFeeds feed = enumerator.Current;
            // The position comes from IndexOf on the same list. For example, the third feed yields
            // 2.
            int index = feeds.IndexOf(feed);
            PrineNex.View.NotificationItemView itemView;
            PrineNex.View.NotificationItemView created = new PrineNex.View.NotificationItemView();
            // The position is stored as text in StyleId, so each item view carries its feed's
            // index, for example "2".
            created.StyleId = index.ToString();
            itemView = created;
            // One recognizer instance is shared by every item. A tap reports the tapped item as
            // sender, which NotificationTapHandler forwards.
            global::Xamarin.Forms.TapGestureRecognizer tap = this.@this.notificationTap;
            ((global::Xamarin.Forms.View)itemView).GestureRecognizers.Add(tap);
            // setUI is called before the view is added to the stack, so it is filled in before it
            // appears.
            itemView.setUI(feed);
            ((global::Xamarin.Forms.Layout<global::Xamarin.Forms.View>)this.@this.notificationStack).Children.Add(itemView);
          }
        } finally {
          // The enumerator is disposed in finally, so this runs even when setUI or a layout call
          // throws.
          enumerator.Dispose();
        }
      }
    }
    
    /// <summary>
    /// Shows or hides the spinner overlay. This is a no-argument closure that copies the captured
    /// flag onto spinnerView.IsVisible, for example spin false hides it.
    /// </summary>
    [Serializable, global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Closure)]
    internal sealed class SetSpinnerVisibleHandler {
      
      public PrineNex.View.HomeView @this;
      public bool spin;
      internal void Invoke() {
        this.@this.spinnerView.IsVisible = this.spin;
      }
    }
  }
}
