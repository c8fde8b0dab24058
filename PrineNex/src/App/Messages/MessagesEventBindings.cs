namespace App.Messages
{
    #pragma warning disable 1591

    /// <summary>
    /// Holds the paired subscribe and unsubscribe functions, handler factories and forwarders that
    /// connect the messages view's controls and callback event to its handlers. Each subscriber and
    /// unsubscriber pair must wrap the same control for detaching to work.
    /// </summary>
    internal static class MessagesEventBindings
    {
        [global::System.Serializable()]
        internal sealed class ViewCallbackSubscriber : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Control.FSharpHandler<global::System.Object>, global::Microsoft.FSharp.Core.Unit>
        {
            /// <summary>
            /// The Callbacks instance whose event ViewCallbackSubscriber attaches to. The matching
            /// unsubscriber must hold the same instance for removal to work.
            /// </summary>
            public PrineNex.Utils.Callbacks viewCallback;
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal ViewCallbackSubscriber(PrineNex.Utils.Callbacks viewCallback)
            {
                this.viewCallback = viewCallback;
            }
            public override Microsoft.FSharp.Core.Unit Invoke(Microsoft.FSharp.Control.FSharpHandler<global::System.Object> eventDelegate)
            {
                // Publish exposes the event for attaching handlers. Adding the same delegate twice
                // makes it run twice per trigger.
                this.viewCallback.@event.Publish.AddHandler(eventDelegate);
                // F# represents unit as null, so null is the expected result here and not a
                // failure signal.
                return null;
            }
        }
        
        [global::System.Serializable()]
        internal sealed class ViewCallbackUnsubscriber : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Control.FSharpHandler<global::System.Object>, global::Microsoft.FSharp.Core.Unit>
        {
            public PrineNex.Utils.Callbacks viewCallback;
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal ViewCallbackUnsubscriber(PrineNex.Utils.Callbacks viewCallback)
            {
                this.viewCallback = viewCallback;
            }
            public override Microsoft.FSharp.Core.Unit Invoke(Microsoft.FSharp.Control.FSharpHandler<global::System.Object> eventDelegate)
            {
                // Removal matches on delegate target and method. A handler rebuilt by
                // ViewCallbackHandlerFactory has a different target, so removing it does nothing
                // and raises no error.
                this.viewCallback.@event.Publish.RemoveHandler(eventDelegate);
                // Null stands for unit. The call has no result to report.
                return null;
            }
        }
        
        [global::System.Serializable()]
        [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Auto, CharSet=global::System.Runtime.InteropServices.CharSet.Auto)]
        [global::System.Runtime.CompilerServices.SpecialName()]
        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Closure)]
        internal sealed class ViewCallbackInvoker
        {
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public Microsoft.FSharp.Core.FSharpFunc<global::System.Object, Microsoft.FSharp.Core.FSharpFunc<global::System.Object, global::Microsoft.FSharp.Core.Unit>> callback;
            public ViewCallbackInvoker(Microsoft.FSharp.Core.FSharpFunc<global::System.Object, Microsoft.FSharp.Core.FSharpFunc<global::System.Object, global::Microsoft.FSharp.Core.Unit>> callback)
            {
                this.callback = callback;
            }
            internal void Invoke(global::System.Object sender, global::System.Object args)
            {
                // The callback is curried. Applying sender returns a second function, which then
                // receives args. A null callback throws only when the event fires, not when the
                // handler is built.
                this.callback.Invoke(sender).Invoke(args);
            }
        }
        
        [global::System.Serializable()]
        internal sealed class ViewCallbackHandlerFactory : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.FSharpFunc<global::System.Object, Microsoft.FSharp.Core.FSharpFunc<global::System.Object, global::Microsoft.FSharp.Core.Unit>>, global::Microsoft.FSharp.Control.FSharpHandler<global::System.Object>>
        {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal ViewCallbackHandlerFactory()
            {
            }
            public override Microsoft.FSharp.Control.FSharpHandler<global::System.Object> Invoke(Microsoft.FSharp.Core.FSharpFunc<global::System.Object, Microsoft.FSharp.Core.FSharpFunc<global::System.Object, global::Microsoft.FSharp.Core.Unit>> callback)
            {
                // Each call wraps the callback in a new ViewCallbackInvoker, so two calls with the
                // same callback return delegates that are not equal. The delegate passed to
                // ViewCallbackUnsubscriber must be the same instance that was passed to
                // ViewCallbackSubscriber. Otherwise RemoveHandler finds no match and the old
                // handler stays attached.
                return new Microsoft.FSharp.Control.FSharpHandler<global::System.Object>(new global::App.Messages.MessagesEventBindings.ViewCallbackInvoker(callback).Invoke);
            }
        }
        
        [global::System.Serializable()]
        internal sealed class ViewCallbackForwarder : Microsoft.FSharp.Core.FSharpFunc<global::System.Object, global::Microsoft.FSharp.Core.Unit>
        {
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public PrineNex.View.MessagesView @this;
            public override Microsoft.FSharp.Core.Unit Invoke(global::System.Object arg)
            {
                // The argument is forwarded to the view as is, with no type check or filtering.
                this.@this.viewCallbackEvent(arg);
                return null;
            }
        }
        
        [global::System.Serializable()]
        internal sealed class OpenContactClickedSubscriber : Microsoft.FSharp.Core.FSharpFunc<global::System.EventHandler, global::Microsoft.FSharp.Core.Unit>
        {
            public global::Xamarin.Forms.Button openContactBtn;
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal OpenContactClickedSubscriber(Xamarin.Forms.Button openContactBtn)
            {
                this.openContactBtn = openContactBtn;
            }
            public override Microsoft.FSharp.Core.Unit Invoke(global::System.EventHandler eventDelegate)
            {
                // Adding the same delegate twice makes the click run it twice.
                this.openContactBtn.Clicked += eventDelegate;
                return null;
            }
        }
        
        [global::System.Serializable()]
        internal sealed class OpenContactClickedUnsubscriber : Microsoft.FSharp.Core.FSharpFunc<global::System.EventHandler, global::Microsoft.FSharp.Core.Unit>
        {
            public global::Xamarin.Forms.Button openContactBtn;
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal OpenContactClickedUnsubscriber(Xamarin.Forms.Button openContactBtn)
            {
                this.openContactBtn = openContactBtn;
            }
            public override Microsoft.FSharp.Core.Unit Invoke(global::System.EventHandler eventDelegate)
            {
                // If the delegate was never added, -= leaves Clicked unchanged and throws nothing.
                // A missed detach therefore goes unnoticed.
                this.openContactBtn.Clicked -= eventDelegate;
                return null;
            }
        }
        
        [global::System.Serializable()]
        [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Auto, CharSet=global::System.Runtime.InteropServices.CharSet.Auto)]
        [global::System.Runtime.CompilerServices.SpecialName()]
        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Closure)]
        internal sealed class OpenContactInvoker
        {
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public Microsoft.FSharp.Core.FSharpFunc<global::System.Object, Microsoft.FSharp.Core.FSharpFunc<global::System.EventArgs, global::Microsoft.FSharp.Core.Unit>> callback;
            public OpenContactInvoker(Microsoft.FSharp.Core.FSharpFunc<global::System.Object, Microsoft.FSharp.Core.FSharpFunc<global::System.EventArgs, global::Microsoft.FSharp.Core.Unit>> callback)
            {
                this.callback = callback;
            }
            internal void Invoke(global::System.Object sender, global::System.EventArgs args)
            {
                // Curried call: sender first, then the click args. Both are passed through
                // unchanged.
                this.callback.Invoke(sender).Invoke(args);
            }
        }
        
        [global::System.Serializable()]
        internal sealed class OpenContactHandlerFactory : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.FSharpFunc<global::System.Object, Microsoft.FSharp.Core.FSharpFunc<global::System.EventArgs, global::Microsoft.FSharp.Core.Unit>>, global::System.EventHandler>
        {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal OpenContactHandlerFactory()
            {
            }
            public override global::System.EventHandler Invoke(Microsoft.FSharp.Core.FSharpFunc<global::System.Object, Microsoft.FSharp.Core.FSharpFunc<global::System.EventArgs, global::Microsoft.FSharp.Core.Unit>> callback)
            {
                // Every call builds a new OpenContactInvoker, so the resulting EventHandler only
                // equals itself. Keep the returned instance if the Clicked handler must later be
                // detached through OpenContactClickedUnsubscriber.
                return new global::System.EventHandler(new global::App.Messages.MessagesEventBindings.OpenContactInvoker(callback).Invoke);
            }
        }
        
        [global::System.Serializable()]
        internal sealed class OpenContactHandler : Microsoft.FSharp.Core.FSharpFunc<global::System.EventArgs, global::Microsoft.FSharp.Core.Unit>
        {
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public PrineNex.View.MessagesView @this;
            public override Microsoft.FSharp.Core.Unit Invoke(global::System.EventArgs args)
            {
                // The click args are ignored. Opening the contact depends only on the view's own
                // state.
                this.@this.openContact();
                return null;
            }
        }
        
        [global::System.Serializable()]
        internal sealed class CloseClickedSubscriber : Microsoft.FSharp.Core.FSharpFunc<global::System.EventHandler, global::Microsoft.FSharp.Core.Unit>
        {
            public global::Xamarin.Forms.Button closeBtn;
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal CloseClickedSubscriber(Xamarin.Forms.Button closeBtn)
            {
                this.closeBtn = closeBtn;
            }
            public override Microsoft.FSharp.Core.Unit Invoke(global::System.EventHandler eventDelegate)
            {
                // Adding the same delegate twice makes the close action run twice per click.
                this.closeBtn.Clicked += eventDelegate;
                return null;
            }
        }
        
        [global::System.Serializable()]
        internal sealed class CloseClickedUnsubscriber : Microsoft.FSharp.Core.FSharpFunc<global::System.EventHandler, global::Microsoft.FSharp.Core.Unit>
        {
            public global::Xamarin.Forms.Button closeBtn;
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal CloseClickedUnsubscriber(Xamarin.Forms.Button closeBtn)
            {
                this.closeBtn = closeBtn;
            }
            public override Microsoft.FSharp.Core.Unit Invoke(global::System.EventHandler eventDelegate)
            {
                // Same rule as the other unsubscribers: the delegate must be the instance that was
                // added, or the close handler stays subscribed.
                this.closeBtn.Clicked -= eventDelegate;
                return null;
            }
        }
        
        [global::System.Serializable()]
        [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Auto, CharSet=global::System.Runtime.InteropServices.CharSet.Auto)]
        [global::System.Runtime.CompilerServices.SpecialName()]
        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Closure)]
        internal sealed class CloseContactInvoker
        {
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public Microsoft.FSharp.Core.FSharpFunc<global::System.Object, Microsoft.FSharp.Core.FSharpFunc<global::System.EventArgs, global::Microsoft.FSharp.Core.Unit>> callback;
            public CloseContactInvoker(Microsoft.FSharp.Core.FSharpFunc<global::System.Object, Microsoft.FSharp.Core.FSharpFunc<global::System.EventArgs, global::Microsoft.FSharp.Core.Unit>> callback)
            {
                this.callback = callback;
            }
            internal void Invoke(global::System.Object sender, global::System.EventArgs args)
            {
                // Curried call: sender first, then the click args. Both are passed through
                // unchanged.
                this.callback.Invoke(sender).Invoke(args);
            }
        }
        
        [global::System.Serializable()]
        internal sealed class CloseContactHandlerFactory : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.FSharpFunc<global::System.Object, Microsoft.FSharp.Core.FSharpFunc<global::System.EventArgs, global::Microsoft.FSharp.Core.Unit>>, global::System.EventHandler>
        {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal CloseContactHandlerFactory()
            {
            }
            public override global::System.EventHandler Invoke(Microsoft.FSharp.Core.FSharpFunc<global::System.Object, Microsoft.FSharp.Core.FSharpFunc<global::System.EventArgs, global::Microsoft.FSharp.Core.Unit>> callback)
            {
                // Every call builds a new CloseContactInvoker. Detaching through
                // CloseClickedUnsubscriber works only with the exact delegate this call returned.
                return new global::System.EventHandler(new global::App.Messages.MessagesEventBindings.CloseContactInvoker(callback).Invoke);
            }
        }
        
        [global::System.Serializable()]
        internal sealed class CloseContactHandler : Microsoft.FSharp.Core.FSharpFunc<global::System.EventArgs, global::Microsoft.FSharp.Core.Unit>
        {
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public PrineNex.View.MessagesView @this;
            public override Microsoft.FSharp.Core.Unit Invoke(global::System.EventArgs args)
            {
                // The click args are ignored. Closing depends only on the view's own state.
                this.@this.closeContact();
                return null;
            }
        }
        
        [global::System.Serializable()]
        internal sealed class ContactSelectionSubscriber : Microsoft.FSharp.Core.FSharpFunc<global::System.EventHandler<global::Xamarin.Forms.SelectionChangedEventArgs>, global::Microsoft.FSharp.Core.Unit>
        {
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Xamarin.Forms.CollectionView eventTarget;
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal ContactSelectionSubscriber(Xamarin.Forms.CollectionView eventTarget)
            {
                this.eventTarget = eventTarget;
            }
            public override Microsoft.FSharp.Core.Unit Invoke(global::System.EventHandler<global::Xamarin.Forms.SelectionChangedEventArgs> eventDelegate)
            {
                // Subscribing twice means each selection change invokes the handler twice.
                this.eventTarget.SelectionChanged += eventDelegate;
                return null;
            }
        }
        
        [global::System.Serializable()]
        internal sealed class ContactSelectionUnsubscriber : Microsoft.FSharp.Core.FSharpFunc<global::System.EventHandler<global::Xamarin.Forms.SelectionChangedEventArgs>, global::Microsoft.FSharp.Core.Unit>
        {
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Xamarin.Forms.CollectionView eventTarget;
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal ContactSelectionUnsubscriber(Xamarin.Forms.CollectionView eventTarget)
            {
                this.eventTarget = eventTarget;
            }
            public override Microsoft.FSharp.Core.Unit Invoke(global::System.EventHandler<global::Xamarin.Forms.SelectionChangedEventArgs> eventDelegate)
            {
                // Removing a delegate that is not subscribed is silently ignored.
                this.eventTarget.SelectionChanged -= eventDelegate;
                return null;
            }
        }
        
        [global::System.Serializable()]
        [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Auto, CharSet=global::System.Runtime.InteropServices.CharSet.Auto)]
        [global::System.Runtime.CompilerServices.SpecialName()]
        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Closure)]
        internal sealed class ContactSelectionInvoker
        {
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public Microsoft.FSharp.Core.FSharpFunc<global::System.Object, Microsoft.FSharp.Core.FSharpFunc<global::Xamarin.Forms.SelectionChangedEventArgs, global::Microsoft.FSharp.Core.Unit>> callback;
            public ContactSelectionInvoker(Microsoft.FSharp.Core.FSharpFunc<global::System.Object, Microsoft.FSharp.Core.FSharpFunc<global::Xamarin.Forms.SelectionChangedEventArgs, global::Microsoft.FSharp.Core.Unit>> callback)
            {
                this.callback = callback;
            }
            internal void Invoke(global::System.Object sender, global::Xamarin.Forms.SelectionChangedEventArgs args)
            {
                // Curried call: sender first, then the selection args.
                this.callback.Invoke(sender).Invoke(args);
            }
        }
        
        [global::System.Serializable()]
        internal sealed class ContactSelectionHandlerFactory : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.FSharpFunc<global::System.Object, Microsoft.FSharp.Core.FSharpFunc<global::Xamarin.Forms.SelectionChangedEventArgs, global::Microsoft.FSharp.Core.Unit>>, global::System.EventHandler<global::Xamarin.Forms.SelectionChangedEventArgs>>
        {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal ContactSelectionHandlerFactory()
            {
            }
            public override global::System.EventHandler<global::Xamarin.Forms.SelectionChangedEventArgs> Invoke(Microsoft.FSharp.Core.FSharpFunc<global::System.Object, Microsoft.FSharp.Core.FSharpFunc<global::Xamarin.Forms.SelectionChangedEventArgs, global::Microsoft.FSharp.Core.Unit>> callback)
            {
                // A new invoker is created per call, so the SelectionChanged subscription can only
                // be removed with the delegate returned here, not with one rebuilt from the same
                // callback.
                return new global::System.EventHandler<global::Xamarin.Forms.SelectionChangedEventArgs>(new global::App.Messages.MessagesEventBindings.ContactSelectionInvoker(callback).Invoke);
            }
        }
        
        [global::System.Serializable()]
        [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Auto, CharSet=global::System.Runtime.InteropServices.CharSet.Auto)]
        [global::System.Runtime.CompilerServices.SpecialName()]
        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Closure)]
        internal sealed class MessageColSelectionForwarder
        {
            /// <summary>
            /// Must be assigned before the first selection change, because Invoke uses it
            /// unchecked.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public PrineNex.View.MessagesView @this;
            internal void Invoke(global::System.Object s, global::Xamarin.Forms.SelectionChangedEventArgs e)
            {
                // The sender is dropped. messageColEvent receives only the selection args, so it
                // cannot tell which collection raised the change.
                this.@this.messageColEvent(e);
            }
        }
        
        [global::System.Serializable()]
        internal sealed class MessageColSubscriber : Microsoft.FSharp.Core.FSharpFunc<global::System.EventHandler<global::Xamarin.Forms.SelectionChangedEventArgs>, global::Microsoft.FSharp.Core.Unit>
        {
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Xamarin.Forms.CollectionView eventTarget;
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal MessageColSubscriber(Xamarin.Forms.CollectionView eventTarget)
            {
                this.eventTarget = eventTarget;
            }
            public override Microsoft.FSharp.Core.Unit Invoke(global::System.EventHandler<global::Xamarin.Forms.SelectionChangedEventArgs> eventDelegate)
            {
                // Subscribing twice means each selection change invokes the handler twice.
                this.eventTarget.SelectionChanged += eventDelegate;
                return null;
            }
        }
        
        [global::System.Serializable()]
        internal sealed class MessageColUnsubscriber : Microsoft.FSharp.Core.FSharpFunc<global::System.EventHandler<global::Xamarin.Forms.SelectionChangedEventArgs>, global::Microsoft.FSharp.Core.Unit>
        {
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Xamarin.Forms.CollectionView eventTarget;
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal MessageColUnsubscriber(Xamarin.Forms.CollectionView eventTarget)
            {
                this.eventTarget = eventTarget;
            }
            public override Microsoft.FSharp.Core.Unit Invoke(global::System.EventHandler<global::Xamarin.Forms.SelectionChangedEventArgs> eventDelegate)
            {
                // Removing a delegate that is not subscribed is silently ignored.
                this.eventTarget.SelectionChanged -= eventDelegate;
                return null;
            }
        }
        
        [global::System.Serializable()]
        [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Auto, CharSet=global::System.Runtime.InteropServices.CharSet.Auto)]
        [global::System.Runtime.CompilerServices.SpecialName()]
        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Closure)]
        internal sealed class MessageColSelectionInvoker
        {
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public Microsoft.FSharp.Core.FSharpFunc<global::System.Object, Microsoft.FSharp.Core.FSharpFunc<global::Xamarin.Forms.SelectionChangedEventArgs, global::Microsoft.FSharp.Core.Unit>> callback;
            public MessageColSelectionInvoker(Microsoft.FSharp.Core.FSharpFunc<global::System.Object, Microsoft.FSharp.Core.FSharpFunc<global::Xamarin.Forms.SelectionChangedEventArgs, global::Microsoft.FSharp.Core.Unit>> callback)
            {
                this.callback = callback;
            }
            internal void Invoke(global::System.Object sender, global::Xamarin.Forms.SelectionChangedEventArgs args)
            {
                // Curried call: sender first, then the selection args.
                this.callback.Invoke(sender).Invoke(args);
            }
        }
        
        [global::System.Serializable()]
        internal sealed class MessageColSelectionHandlerFactory : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.FSharpFunc<global::System.Object, Microsoft.FSharp.Core.FSharpFunc<global::Xamarin.Forms.SelectionChangedEventArgs, global::Microsoft.FSharp.Core.Unit>>, global::System.EventHandler<global::Xamarin.Forms.SelectionChangedEventArgs>>
        {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal MessageColSelectionHandlerFactory()
            {
            }
            public override global::System.EventHandler<global::Xamarin.Forms.SelectionChangedEventArgs> Invoke(Microsoft.FSharp.Core.FSharpFunc<global::System.Object, Microsoft.FSharp.Core.FSharpFunc<global::Xamarin.Forms.SelectionChangedEventArgs, global::Microsoft.FSharp.Core.Unit>> callback)
            {
                // As with the other factories, the returned delegate is the only value that
                // ContactSelectionUnsubscriber or MessageColUnsubscriber can later remove.
                return new global::System.EventHandler<global::Xamarin.Forms.SelectionChangedEventArgs>(new global::App.Messages.MessagesEventBindings.MessageColSelectionInvoker(callback).Invoke);
            }
        }
        
        [global::System.Serializable()]
        [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Auto, CharSet=global::System.Runtime.InteropServices.CharSet.Auto)]
        [global::System.Runtime.CompilerServices.SpecialName()]
        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Closure)]
        internal sealed class ContactSelectedForwarder
        {
            /// <summary>
            /// Must be assigned before the first selection change, because Invoke uses it
            /// unchecked.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public PrineNex.View.MessagesView @this;
            internal void Invoke(global::System.Object s, global::Xamarin.Forms.SelectionChangedEventArgs e)
            {
                // Only the selection args reach contactColSelected. The sender is discarded.
                this.@this.contactColSelected(e);
            }
        }
        
        [global::System.Serializable()]
        [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Auto, CharSet=global::System.Runtime.InteropServices.CharSet.Auto)]
        [global::System.Runtime.CompilerServices.SpecialName()]
        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Closure)]
        internal sealed class MessageListRefresher
        {
            /// <summary>
            /// Both this field and resultType are set after construction. Invoke reads them without
            /// null checks.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public PrineNex.View.MessagesView @this;
            public PrineNex.Utils.ResultType resultType;
            /// <summary>
            /// Only a ResultType.Error case is singled out. Every other case replaces ItemsSource
            /// with the view model's current list, while an error keeps whatever list was shown
            /// before.
            /// </summary>
            internal void Invoke()
            {
                // This is a type test, so any subclass of ResultType.Error also skips the refresh.
                // The error itself is not reported here.
                if (resultType is global::PrineNex.Utils.ResultType.Error)
                {
                }
                else
                {
                    // The list is read at refresh time, not when this closure is built. A refresh
                    // therefore always shows the view model's latest collection.
                    global::System.Collections.Generic.List<PrineNex.Model.MessageModule.Message> messages = @this.vm.getMsgCol;
                    @this.messageCol.ItemsSource = messages;
                }
            }
        }
        
        [global::System.Serializable()]
        [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Auto, CharSet=global::System.Runtime.InteropServices.CharSet.Auto)]
        [global::System.Runtime.CompilerServices.SpecialName()]
        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Closure)]
        internal sealed class MessageIdMatcher
        {
            /// <summary>
            /// The message whose m_id the predicate looks for. It is fixed when the matcher is
            /// constructed.
            /// </summary>
            public PrineNex.Model.MessageModule.Message cnt;
            public MessageIdMatcher(PrineNex.Model.MessageModule.Message cnt)
            {
                this.cnt = cnt;
            }
            internal global::System.Boolean Invoke(global::PrineNex.Model.MessageModule.Message v)
            {
                // Messages match on m_id alone, so every message sharing that id satisfies the
                // predicate, whatever its other fields hold. A null cnt or a null v throws here
                // instead of returning false.
                return v.m_id.Equals(cnt.m_id);
            }
        }
    }
}
