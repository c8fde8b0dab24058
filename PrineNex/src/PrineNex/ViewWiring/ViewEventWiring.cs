/*
 * Adapts Xamarin.Forms controls and F# events to F# function values for a StudentView. Add and
 * remove function objects attach a given delegate to, or detach it from, a button's Clicked event,
 * a CollectionView's SelectionChanged event or the event held by a Callbacks instance. Factory
 * objects turn a curried F# callback of sender and event arguments into the matching .NET delegate
 * by wrapping it in a small holder whose Invoke applies both arguments at once. Invoker, handler
 * and updater objects forward to StudentView members such as toggleResultView, subjectColAction
 * and the callback actions, or set ItemsSource, SelectedItem and IsVisible on its controls.
 * Objects with a public @this, data, arg or spin field and no constructor must have those fields
 * assigned before Invoke runs.
 */
using System;

using System.Collections;

using System.Collections.Generic;

using System.Collections.ObjectModel;

using System.Diagnostics;

using System.Linq;

using System.Runtime.CompilerServices;

using System.Runtime.InteropServices;

using System.Threading.Tasks;

using Microsoft.FSharp.Control;

using Microsoft.FSharp.Core;

using Xamarin.Forms;

using static PrineNex.Model.SubjectModule;

using PrineNex.Utils;

using PrineNex.View;

using static PrineNex.Model.KidClassModule;

using static PrineNex.Model.StudentModule;

namespace PrineNex.ViewWiring
{
  /// <summary>
  /// Static container for the nested function-object classes; it declares no static fields, so all
  /// state lives in the fields of the nested instances.
  /// </summary>
  internal static class ViewEventWiring
  {
    /// <summary>
    /// Attaches the given EventHandler to the captured image button's Clicked event.
    /// RemoveBackButtonClickHandler undoes this only when it receives an equal delegate, so callers
    /// keep the instance they added.
    /// </summary>
    [Serializable]
    internal sealed class AddBackButtonClickHandler : FSharpFunc<EventHandler, Unit>
    {
      /// <summary>
      /// Public and read again on every Invoke, so reassigning it makes later subscriptions target
      /// the new button.
      /// </summary>
      public ImageButton backBtn;
      [DebuggerNonUserCode]
      internal AddBackButtonClickHandler(ImageButton backBtn)
      {
        this.backBtn = backBtn;
      }

      public override Unit Invoke(EventHandler eventDelegate)
      {
        ImageButton backBtn = this.backBtn;
        backBtn.Clicked += eventDelegate;
        // The F# unit value is represented as null, so returning null hands unit back to the F#
        // caller.
        return null;
      }
    }

    /// <summary>
    /// Detaches a handler from the button's Clicked event. Delegates compare equal only with the
    /// same target and method, so a handler rebuilt by a second BackButtonHandlerFactory call has a
    /// different wrapper target and will not match the one that was added.
    /// </summary>
    [Serializable]
    internal sealed class RemoveBackButtonClickHandler : FSharpFunc<EventHandler, Unit>
    {
      public ImageButton backBtn;
      [DebuggerNonUserCode]
      internal RemoveBackButtonClickHandler(ImageButton backBtn)
      {
        this.backBtn = backBtn;
      }

      public override Unit Invoke(EventHandler eventDelegate)
      {
        ImageButton backBtn = this.backBtn;
        backBtn.Clicked -= eventDelegate;
        return null;
      }
    }

    /// <summary>
    /// Holds a curried F# callback that takes the sender and then the EventArgs; its Invoke has the
    /// EventHandler signature, so it can serve as the target of a .NET delegate.
    /// </summary>
    [Serializable, StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto), SpecialName, CompilationMapping(SourceConstructFlags.Closure)]
    internal sealed class BackButtonInvoker
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpFunc<object, FSharpFunc<EventArgs, Unit>> callback;
      public BackButtonInvoker(FSharpFunc<object, FSharpFunc<EventArgs, Unit>> callback)
      {
        this.callback = callback;
      }

      internal void Invoke(object sender, EventArgs args)
      {
        // InvokeFast applies both arguments in a single call when the callback is an optimized
        // two-argument closure; otherwise it applies sender, then applies args to the function
        // that returns. The resulting unit is discarded.
        FSharpFunc<object, EventArgs>.InvokeFast<Unit>(this.callback, sender, args);
      }
    }

    /// <summary>
    /// Converts an F# callback into an EventHandler. Each call builds a new BackButtonInvoker, so
    /// two calls with the same callback give delegates that are not equal; the returned delegate
    /// must be kept in order to unsubscribe it later.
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

    /// <summary>
    /// Ignores its EventArgs and pops the top page from the navigation stack of the current Shell.
    /// </summary>
    [Serializable]
    internal sealed class PopNavigationPageHandler : FSharpFunc<EventArgs, Unit>
    {
      [DebuggerNonUserCode]
      internal PopNavigationPageHandler()
      {
      }

      public override Unit Invoke(EventArgs args)
      {
        // The Task from PopAsync is kept in a local and not awaited, so Invoke returns before the
        // navigation completes. If Shell.Current is null, the cast yields null and the Navigation
        // access throws NullReferenceException.
        Task<Page> task = ((NavigableElement) Shell.Current).Navigation.PopAsync();
        return null;
      }
    }

    /// <summary>
    /// Attaches an FSharpHandler&lt;object&gt; to the event held by a Callbacks instance, through
    /// the IDelegateEvent view of that event's Publish property.
    /// </summary>
    [Serializable]
    internal sealed class SubjectCallbackAddHandler : FSharpFunc<FSharpHandler<object>, Unit>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public Callbacks eventTarget;
      [DebuggerNonUserCode]
      internal SubjectCallbackAddHandler(Callbacks eventTarget)
      {
        this.eventTarget = eventTarget;
      }

      public override Unit Invoke(FSharpHandler<object> eventDelegate)
      {
        Callbacks eventTarget = this.eventTarget;
        // @event is read from eventTarget each time Invoke runs, not when this object is
        // constructed.
        var @event = eventTarget.@event;
        ((IDelegateEvent<FSharpHandler<object>>) @event.Publish).AddHandler(eventDelegate);
        return null;
      }
    }

    /// <summary>
    /// Detaches a handler from the Callbacks event. RemoveHandler matches by delegate equality, so
    /// it must receive the instance that SubjectCallbackHandlerFactory returned and that was added
    /// earlier.
    /// </summary>
    [Serializable]
    internal sealed class SubjectCallbackRemoveHandler : FSharpFunc<FSharpHandler<object>, Unit>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public Callbacks eventTarget;
      [DebuggerNonUserCode]
      internal SubjectCallbackRemoveHandler(Callbacks eventTarget)
      {
        this.eventTarget = eventTarget;
      }

      public override Unit Invoke(FSharpHandler<object> eventDelegate)
      {
        Callbacks eventTarget = this.eventTarget;
        var @event = eventTarget.@event;
        ((IDelegateEvent<FSharpHandler<object>>) @event.Publish).RemoveHandler(eventDelegate);
        return null;
      }
    }

    /// <summary>
    /// Adapts a curried callback of sender and payload, both typed object, to the two-parameter
    /// shape that FSharpHandler&lt;object&gt; expects.
    /// </summary>
    [Serializable, StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto), SpecialName, CompilationMapping(SourceConstructFlags.Closure)]
    internal sealed class SubjectCallbackWrapper
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpFunc<object, FSharpFunc<object, Unit>> callback;
      public SubjectCallbackWrapper(FSharpFunc<object, FSharpFunc<object, Unit>> callback)
      {
        this.callback = callback;
      }

      internal void Invoke(object sender, object args)
      {
        // Both arguments are passed through as object, so any cast of the payload to a concrete
        // type happens inside the callback.
        FSharpFunc<object, object>.InvokeFast<Unit>(this.callback, sender, args);
      }
    }

    /// <summary>
    /// Wraps an F# callback in a new SubjectCallbackWrapper on every call and returns a handler
    /// bound to that wrapper's Invoke.
    /// </summary>
    [Serializable]
    internal sealed class SubjectCallbackHandlerFactory : FSharpFunc<FSharpFunc<object, FSharpFunc<object, Unit>>, FSharpHandler<object>>
    {
      [DebuggerNonUserCode]
      internal SubjectCallbackHandlerFactory()
      {
      }

      public override FSharpHandler<object> Invoke(FSharpFunc<object, FSharpFunc<object, Unit>> callback)
      {
        return new FSharpHandler<object>(new SubjectCallbackWrapper(callback).Invoke);
      }
    }

    [Serializable]
    internal sealed class SubjectCallbackInvoker : FSharpFunc<object, Unit>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public StudentView @this;
      public override Unit Invoke(object arg)
      {
        this.@this.subjectCallbackAction(arg);
        return null;
      }
    }

    [Serializable]
    internal sealed class SpinnerCallbackAddHandler : FSharpFunc<FSharpHandler<object>, Unit>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public Callbacks eventTarget;
      [DebuggerNonUserCode]
      internal SpinnerCallbackAddHandler(Callbacks eventTarget)
      {
        this.eventTarget = eventTarget;
      }

      public override Unit Invoke(FSharpHandler<object> eventDelegate)
      {
        Callbacks eventTarget = this.eventTarget;
        var @event = eventTarget.@event;
        ((IDelegateEvent<FSharpHandler<object>>) @event.Publish).AddHandler(eventDelegate);
        return null;
      }
    }

    /// <summary>
    /// Removes a handler from the Callbacks event; it must receive the delegate that
    /// SpinnerCallbackHandlerFactory returned and that was added earlier.
    /// </summary>
    [Serializable]
    internal sealed class SpinnerCallbackRemoveHandler : FSharpFunc<FSharpHandler<object>, Unit>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public Callbacks eventTarget;
      [DebuggerNonUserCode]
      internal SpinnerCallbackRemoveHandler(Callbacks eventTarget)
      {
        this.eventTarget = eventTarget;
      }

      public override Unit Invoke(FSharpHandler<object> eventDelegate)
      {
        Callbacks eventTarget = this.eventTarget;
        var @event = eventTarget.@event;
        ((IDelegateEvent<FSharpHandler<object>>) @event.Publish).RemoveHandler(eventDelegate);
        return null;
      }
    }

    /// <summary>
    /// Adapts a curried sender-and-payload callback to the FSharpHandler&lt;object&gt; signature
    /// for the spinner subscription.
    /// </summary>
    [Serializable, StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto), SpecialName, CompilationMapping(SourceConstructFlags.Closure)]
    internal sealed class SpinnerCallbackWrapper
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpFunc<object, FSharpFunc<object, Unit>> callback;
      public SpinnerCallbackWrapper(FSharpFunc<object, FSharpFunc<object, Unit>> callback)
      {
        this.callback = callback;
      }

      internal void Invoke(object sender, object args)
      {
        FSharpFunc<object, object>.InvokeFast<Unit>(this.callback, sender, args);
      }
    }

    /// <summary>
    /// Creates a new SpinnerCallbackWrapper per call, so each returned handler is a distinct
    /// delegate for removal purposes.
    /// </summary>
    [Serializable]
    internal sealed class SpinnerCallbackHandlerFactory : FSharpFunc<FSharpFunc<object, FSharpFunc<object, Unit>>, FSharpHandler<object>>
    {
      [DebuggerNonUserCode]
      internal SpinnerCallbackHandlerFactory()
      {
      }

      public override FSharpHandler<object> Invoke(FSharpFunc<object, FSharpFunc<object, Unit>> callback)
      {
        return new FSharpHandler<object>(new SpinnerCallbackWrapper(callback).Invoke);
      }
    }

    [Serializable]
    internal sealed class SpinnerCallbackInvoker : FSharpFunc<object, Unit>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public StudentView @this;
      public override Unit Invoke(object arg)
      {
        this.@this.spinnerCallbackAction(arg);
        return null;
      }
    }

    /// <summary>
    /// Subscribes a handler to the event of a Callbacks instance for kid-class notifications, in
    /// the same way as the subject and spinner variants.
    /// </summary>
    [Serializable]
    internal sealed class KidClassCallbackAddHandler : FSharpFunc<FSharpHandler<object>, Unit>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public Callbacks eventTarget;
      [DebuggerNonUserCode]
      internal KidClassCallbackAddHandler(Callbacks eventTarget)
      {
        this.eventTarget = eventTarget;
      }

      public override Unit Invoke(FSharpHandler<object> eventDelegate)
      {
        Callbacks eventTarget = this.eventTarget;
        var @event = eventTarget.@event;
        ((IDelegateEvent<FSharpHandler<object>>) @event.Publish).AddHandler(eventDelegate);
        return null;
      }
    }

    /// <summary>
    /// Detaches a kid-class handler; removal succeeds only for a delegate equal to the one that was
    /// added.
    /// </summary>
    [Serializable]
    internal sealed class KidClassCallbackRemoveHandler : FSharpFunc<FSharpHandler<object>, Unit>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public Callbacks eventTarget;
      [DebuggerNonUserCode]
      internal KidClassCallbackRemoveHandler(Callbacks eventTarget)
      {
        this.eventTarget = eventTarget;
      }

      public override Unit Invoke(FSharpHandler<object> eventDelegate)
      {
        Callbacks eventTarget = this.eventTarget;
        var @event = eventTarget.@event;
        ((IDelegateEvent<FSharpHandler<object>>) @event.Publish).RemoveHandler(eventDelegate);
        return null;
      }
    }

    /// <summary>
    /// Adapts a curried sender-and-payload callback to the FSharpHandler&lt;object&gt; signature
    /// for the kid-class subscription.
    /// </summary>
    [Serializable, StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto), SpecialName, CompilationMapping(SourceConstructFlags.Closure)]
    internal sealed class KidClassCallbackWrapper
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpFunc<object, FSharpFunc<object, Unit>> callback;
      public KidClassCallbackWrapper(FSharpFunc<object, FSharpFunc<object, Unit>> callback)
      {
        this.callback = callback;
      }

      internal void Invoke(object sender, object args)
      {
        FSharpFunc<object, object>.InvokeFast<Unit>(this.callback, sender, args);
      }
    }

    /// <summary>
    /// Creates a new KidClassCallbackWrapper per call and returns a handler bound to its Invoke.
    /// </summary>
    [Serializable]
    internal sealed class KidClassCallbackHandlerFactory : FSharpFunc<FSharpFunc<object, FSharpFunc<object, Unit>>, FSharpHandler<object>>
    {
      [DebuggerNonUserCode]
      internal KidClassCallbackHandlerFactory()
      {
      }

      public override FSharpHandler<object> Invoke(FSharpFunc<object, FSharpFunc<object, Unit>> callback)
      {
        return new FSharpHandler<object>(new KidClassCallbackWrapper(callback).Invoke);
      }
    }

    [Serializable]
    internal sealed class KidClassCallbackInvoker : FSharpFunc<object, Unit>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public StudentView @this;
      public override Unit Invoke(object arg)
      {
        this.@this.kidClassCallbackAction(arg);
        return null;
      }
    }

    /// <summary>
    /// Attaches an EventHandler to a Button's Clicked event; it follows the same pattern as the
    /// back-button pair, but for a Button rather than an ImageButton.
    /// </summary>
    [Serializable]
    internal sealed class AddResultButtonClickHandler : FSharpFunc<EventHandler, Unit>
    {
      public Button resultBtn;
      [DebuggerNonUserCode]
      internal AddResultButtonClickHandler(Button resultBtn)
      {
        this.resultBtn = resultBtn;
      }

      public override Unit Invoke(EventHandler eventDelegate)
      {
        Button resultBtn = this.resultBtn;
        resultBtn.Clicked += eventDelegate;
        return null;
      }
    }

    /// <summary>
    /// Detaches a handler from the result button's Clicked event; it must receive the delegate
    /// instance that was added.
    /// </summary>
    [Serializable]
    internal sealed class RemoveResultButtonClickHandler : FSharpFunc<EventHandler, Unit>
    {
      public Button resultBtn;
      [DebuggerNonUserCode]
      internal RemoveResultButtonClickHandler(Button resultBtn)
      {
        this.resultBtn = resultBtn;
      }

      public override Unit Invoke(EventHandler eventDelegate)
      {
        Button resultBtn = this.resultBtn;
        resultBtn.Clicked -= eventDelegate;
        return null;
      }
    }

    /// <summary>
    /// Holds a curried sender-then-EventArgs callback for the result button and exposes it with the
    /// EventHandler signature.
    /// </summary>
    [Serializable, StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto), SpecialName, CompilationMapping(SourceConstructFlags.Closure)]
    internal sealed class ResultButtonInvoker
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpFunc<object, FSharpFunc<EventArgs, Unit>> callback;
      public ResultButtonInvoker(FSharpFunc<object, FSharpFunc<EventArgs, Unit>> callback)
      {
        this.callback = callback;
      }

      internal void Invoke(object sender, EventArgs args)
      {
        FSharpFunc<object, EventArgs>.InvokeFast<Unit>(this.callback, sender, args);
      }
    }

    /// <summary>
    /// Creates a new ResultButtonInvoker per call, so the caller keeps the returned EventHandler
    /// for later removal.
    /// </summary>
    [Serializable]
    internal sealed class ResultButtonHandlerFactory : FSharpFunc<FSharpFunc<object, FSharpFunc<EventArgs, Unit>>, EventHandler>
    {
      [DebuggerNonUserCode]
      internal ResultButtonHandlerFactory()
      {
      }

      public override EventHandler Invoke(FSharpFunc<object, FSharpFunc<EventArgs, Unit>> callback)
      {
        return new EventHandler(new ResultButtonInvoker(callback).Invoke);
      }
    }

    [Serializable]
    internal sealed class ShowResultViewHandler : FSharpFunc<EventArgs, Unit>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public StudentView @this;
      public override Unit Invoke(EventArgs args)
      {
        this.@this.toggleResultView(true);
        return null;
      }
    }

    /// <summary>
    /// Attaches an EventHandler to the Clicked event of the captured close Button.
    /// </summary>
    [Serializable]
    internal sealed class AddCloseButtonClickHandler : FSharpFunc<EventHandler, Unit>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public Button eventTarget;
      [DebuggerNonUserCode]
      internal AddCloseButtonClickHandler(Button eventTarget)
      {
        this.eventTarget = eventTarget;
      }

      public override Unit Invoke(EventHandler eventDelegate)
      {
        Button eventTarget = this.eventTarget;
        eventTarget.Clicked += eventDelegate;
        return null;
      }
    }

    /// <summary>
    /// Detaches a handler from the close Button's Clicked event; only a delegate equal to the added
    /// one is removed.
    /// </summary>
    [Serializable]
    internal sealed class RemoveCloseButtonClickHandler : FSharpFunc<EventHandler, Unit>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public Button eventTarget;
      [DebuggerNonUserCode]
      internal RemoveCloseButtonClickHandler(Button eventTarget)
      {
        this.eventTarget = eventTarget;
      }

      public override Unit Invoke(EventHandler eventDelegate)
      {
        Button eventTarget = this.eventTarget;
        eventTarget.Clicked -= eventDelegate;
        return null;
      }
    }

    /// <summary>
    /// Holds a curried sender-then-EventArgs callback for the close button and exposes it with the
    /// EventHandler signature.
    /// </summary>
    [Serializable, StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto), SpecialName, CompilationMapping(SourceConstructFlags.Closure)]
    internal sealed class CloseButtonInvoker
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpFunc<object, FSharpFunc<EventArgs, Unit>> callback;
      public CloseButtonInvoker(FSharpFunc<object, FSharpFunc<EventArgs, Unit>> callback)
      {
        this.callback = callback;
      }

      internal void Invoke(object sender, EventArgs args)
      {
        FSharpFunc<object, EventArgs>.InvokeFast<Unit>(this.callback, sender, args);
      }
    }

    /// <summary>
    /// Creates a new CloseButtonInvoker per call and returns an EventHandler bound to it.
    /// </summary>
    [Serializable]
    internal sealed class CloseButtonHandlerFactory : FSharpFunc<FSharpFunc<object, FSharpFunc<EventArgs, Unit>>, EventHandler>
    {
      [DebuggerNonUserCode]
      internal CloseButtonHandlerFactory()
      {
      }

      public override EventHandler Invoke(FSharpFunc<object, FSharpFunc<EventArgs, Unit>> callback)
      {
        return new EventHandler(new CloseButtonInvoker(callback).Invoke);
      }
    }

    [Serializable]
    internal sealed class HideResultViewHandler : FSharpFunc<EventArgs, Unit>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public StudentView @this;
      public override Unit Invoke(EventArgs args)
      {
        this.@this.toggleResultView(false);
        return null;
      }
    }

    /// <summary>
    /// Attaches a typed handler to the SelectionChanged event of the captured CollectionView.
    /// </summary>
    [Serializable]
    internal sealed class SubjectSelectionAddHandler : FSharpFunc<EventHandler<SelectionChangedEventArgs>, Unit>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public CollectionView eventTarget;
      [DebuggerNonUserCode]
      internal SubjectSelectionAddHandler(CollectionView eventTarget)
      {
        this.eventTarget = eventTarget;
      }

      public override Unit Invoke(EventHandler<SelectionChangedEventArgs> eventDelegate)
      {
        CollectionView eventTarget = this.eventTarget;
        eventTarget.SelectionChanged += eventDelegate;
        return null;
      }
    }

    /// <summary>
    /// Detaches a SelectionChanged handler from the captured CollectionView; it must receive the
    /// delegate that was added.
    /// </summary>
    [Serializable]
    internal sealed class SubjectSelectionRemoveHandler : FSharpFunc<EventHandler<SelectionChangedEventArgs>, Unit>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public CollectionView eventTarget;
      [DebuggerNonUserCode]
      internal SubjectSelectionRemoveHandler(CollectionView eventTarget)
      {
        this.eventTarget = eventTarget;
      }

      public override Unit Invoke(EventHandler<SelectionChangedEventArgs> eventDelegate)
      {
        CollectionView eventTarget = this.eventTarget;
        eventTarget.SelectionChanged -= eventDelegate;
        return null;
      }
    }

    /// <summary>
    /// Wraps a curried callback whose second argument is typed SelectionChangedEventArgs, so the
    /// callback can read PreviousSelection and CurrentSelection without a cast.
    /// </summary>
    [Serializable, StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto), SpecialName, CompilationMapping(SourceConstructFlags.Closure)]
    internal sealed class SubjectSelectionWrapper
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpFunc<object, FSharpFunc<SelectionChangedEventArgs, Unit>> callback;
      public SubjectSelectionWrapper(FSharpFunc<object, FSharpFunc<SelectionChangedEventArgs, Unit>> callback)
      {
        this.callback = callback;
      }

      internal void Invoke(object sender, SelectionChangedEventArgs args)
      {
        FSharpFunc<object, SelectionChangedEventArgs>.InvokeFast<Unit>(this.callback, sender, args);
      }
    }

    /// <summary>
    /// Creates a new SubjectSelectionWrapper per call and returns an
    /// EventHandler&lt;SelectionChangedEventArgs&gt; bound to it.
    /// </summary>
    [Serializable]
    internal sealed class SubjectSelectionHandlerFactory : FSharpFunc<FSharpFunc<object, FSharpFunc<SelectionChangedEventArgs, Unit>>, EventHandler<SelectionChangedEventArgs>>
    {
      [DebuggerNonUserCode]
      internal SubjectSelectionHandlerFactory()
      {
      }

      public override EventHandler<SelectionChangedEventArgs> Invoke(FSharpFunc<object, FSharpFunc<SelectionChangedEventArgs, Unit>> callback)
      {
        return new EventHandler<SelectionChangedEventArgs>(new SubjectSelectionWrapper(callback).Invoke);
      }
    }

    [Serializable, StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto), SpecialName, CompilationMapping(SourceConstructFlags.Closure)]
    internal sealed class SubjectSelectionInvoker
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public StudentView @this;
      internal void Invoke(object sender, SelectionChangedEventArgs args)
      {
        this.@this.subjectColAction(sender, args);
      }
    }

    /// <summary>
    /// Attaches a typed SelectionChanged handler to the CollectionView used for class selection.
    /// </summary>
    [Serializable]
    internal sealed class ClassSelectionAddHandler : FSharpFunc<EventHandler<SelectionChangedEventArgs>, Unit>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public CollectionView eventTarget;
      [DebuggerNonUserCode]
      internal ClassSelectionAddHandler(CollectionView eventTarget)
      {
        this.eventTarget = eventTarget;
      }

      public override Unit Invoke(EventHandler<SelectionChangedEventArgs> eventDelegate)
      {
        CollectionView eventTarget = this.eventTarget;
        eventTarget.SelectionChanged += eventDelegate;
        return null;
      }
    }

    /// <summary>
    /// Detaches a class-selection handler; only a delegate equal to the added one is removed.
    /// </summary>
    [Serializable]
    internal sealed class ClassSelectionRemoveHandler : FSharpFunc<EventHandler<SelectionChangedEventArgs>, Unit>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public CollectionView eventTarget;
      [DebuggerNonUserCode]
      internal ClassSelectionRemoveHandler(CollectionView eventTarget)
      {
        this.eventTarget = eventTarget;
      }

      public override Unit Invoke(EventHandler<SelectionChangedEventArgs> eventDelegate)
      {
        CollectionView eventTarget = this.eventTarget;
        eventTarget.SelectionChanged -= eventDelegate;
        return null;
      }
    }

    /// <summary>
    /// Wraps a curried callback of sender and SelectionChangedEventArgs for the class
    /// CollectionView.
    /// </summary>
    [Serializable, StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto), SpecialName, CompilationMapping(SourceConstructFlags.Closure)]
    internal sealed class ClassSelectionWrapper
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpFunc<object, FSharpFunc<SelectionChangedEventArgs, Unit>> callback;
      public ClassSelectionWrapper(FSharpFunc<object, FSharpFunc<SelectionChangedEventArgs, Unit>> callback)
      {
        this.callback = callback;
      }

      internal void Invoke(object sender, SelectionChangedEventArgs args)
      {
        FSharpFunc<object, SelectionChangedEventArgs>.InvokeFast<Unit>(this.callback, sender, args);
      }
    }

    /// <summary>
    /// Creates a new ClassSelectionWrapper per call and returns a typed delegate bound to it.
    /// </summary>
    [Serializable]
    internal sealed class ClassSelectionHandlerFactory : FSharpFunc<FSharpFunc<object, FSharpFunc<SelectionChangedEventArgs, Unit>>, EventHandler<SelectionChangedEventArgs>>
    {
      [DebuggerNonUserCode]
      internal ClassSelectionHandlerFactory()
      {
      }

      public override EventHandler<SelectionChangedEventArgs> Invoke(FSharpFunc<object, FSharpFunc<SelectionChangedEventArgs, Unit>> callback)
      {
        return new EventHandler<SelectionChangedEventArgs>(new ClassSelectionWrapper(callback).Invoke);
      }
    }

    [Serializable, StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto), SpecialName, CompilationMapping(SourceConstructFlags.Closure)]
    internal sealed class ClassSelectionInvoker
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public StudentView @this;
      internal void Invoke(object sender, SelectionChangedEventArgs args)
      {
        this.@this.classColAction(sender, args);
      }
    }

    [Serializable, StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto), SpecialName, CompilationMapping(SourceConstructFlags.Closure)]
    internal sealed class SubjectListUpdater
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public StudentView @this;
      /// <summary>
      /// Result that decides whether the subject list is rebound; its Error case suppresses the
      /// update.
      /// </summary>
      public ResultType data;
      internal void Invoke()
      {
        // On the Error case, subjectCol keeps whatever ItemsSource it already had; any other case
        // rebinds it to the current student's m_subjects.
        if (data is ResultType.Error)
        {
          return;
        }
        // The collection is bound by reference, so later adds and removes on m_subjects reach the
        // CollectionView through ObservableCollection change notifications.
        this.@this.subjectCol.ItemsSource = this.@this.vm.currentStudent.m_subjects;
      }
    }

    /// <summary>
    /// Tests whether a KidClass is the student's current class by calling Equals on its m_id. For
    /// example, a student whose m_current_class is 7 matches the KidClass whose m_id is 7.
    /// </summary>
    [Serializable, StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto), SpecialName, CompilationMapping(SourceConstructFlags.Closure)]
    internal sealed class KidClassMatchPredicate
    {
      public Student kid;
      public KidClassMatchPredicate(Student kid)
      {
        this.kid = kid;
      }

      internal bool Invoke(KidClass e)
      {
        // kid is captured at construction, so the test uses that student even if vm.currentStudent
        // changes afterwards.
        return e.m_id.Equals(this.kid.m_current_class);
      }
    }

    /// <summary>
    /// Always rebinds classCol to vm.kidClassCol; when arg is true, it also selects the class the
    /// current student belongs to.
    /// </summary>
    [Serializable, StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto), SpecialName, CompilationMapping(SourceConstructFlags.Closure)]
    internal sealed class ClassListUpdater
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public StudentView @this;
      /// <summary>
      /// Held as object and unboxed to bool in Invoke; a value that is not a boxed bool makes the
      /// cast throw InvalidCastException, and null throws NullReferenceException.
      /// </summary>
      public object arg;
      internal void Invoke()
      {
        // ItemsSource is set first, so the item picked below belongs to the collection that
        // classCol now shows.
        this.@this.classCol.ItemsSource = this.@this.vm.kidClassCol;
        // When arg is false, the method stops after the rebind and does not assign SelectedItem.
        if (!(bool) this.arg)
        {
          return;
        }
        Student kid = this.@this.vm.currentStudent;
        // ToList copies kidClassCol into a List so that List.Find can be used; the search sees the
        // items as they are at this moment.
        List<KidClass> kidClasses = Enumerable.ToList(this.@this.vm.kidClassCol);
        // Find returns the first match in list order, or default(KidClass) when no class matches,
        // and SelectedItem receives that default value.
        this.@this.classCol.SelectedItem = kidClasses.Find(new Predicate<KidClass>(new KidClassMatchPredicate(kid).Invoke));
        return;
      }
    }

    [Serializable, StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto), SpecialName, CompilationMapping(SourceConstructFlags.Closure)]
    internal sealed class SpinnerVisibilityUpdater
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public StudentView @this;
      public bool spin;
      internal void Invoke()
      {
        this.@this.spinnerView.IsVisible = spin;
      }
    }
  }
}
