using System;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;

namespace PrineNex.View
{
    /// <summary>
    /// F#'s event wiring: an event made from its add, remove and delegate-factory closures, and
    /// either an action closure added as an observer or a delegate added as a handler.
    /// </summary>
    internal static class EventSubscription
    {
        internal static void subscribe<D, A>(FSharpFunc<D, Unit> add, FSharpFunc<D, Unit> remove, FSharpFunc<FSharpFunc<object, FSharpFunc<A, Unit>>, D> create, FSharpFunc<A, Unit> action) where D : Delegate
        {
            CommonExtensions.AddToObservable((IObservable<A>)RuntimeHelpers.CreateEvent(add, remove, create), action);
        }

        internal static void addHandler<D, A>(FSharpFunc<D, Unit> add, FSharpFunc<D, Unit> remove, FSharpFunc<FSharpFunc<object, FSharpFunc<A, Unit>>, D> create, D handler) where D : Delegate
        {
            ((IDelegateEvent<D>)RuntimeHelpers.CreateEvent(add, remove, create)).AddHandler(handler);
        }
    }
}
