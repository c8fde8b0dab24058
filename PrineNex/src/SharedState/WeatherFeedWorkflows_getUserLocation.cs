/*
 * Resolves the device location as an F# async workflow, falling back to one fixed coordinate pair
 * whenever location cannot be used. LocationPermissionWorkflow creates a ref cell holding null and
 * checks the when-in-use location permission, then binds the status into
 * LocationPermissionHandler. If permission is not granted, the handler writes the fallback into
 * the cell. If it is granted, the handler runs a guarded geolocation request:
 * SetLocationContinuation stores the result, and HandleLocationError stores the fallback on any
 * exception. Only after that step finishes does ReadFoundLocation read the cell, so all these
 * closures share the same cell and must run in this order.
 */
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using System;
using System.Diagnostics;
using Xamarin.Essentials;

namespace SharedState
{
    internal static partial class WeatherFeedWorkflows
    {
        /// <summary>
        /// Catch filter for the guarded geolocation request: it ignores the exception and writes
        /// the fallback coordinates into the shared cell, replacing any earlier value. Returning
        /// Some tells AsyncPrimitives.TryWith that the exception is handled, and the empty Zero
        /// computation then completes the step normally; returning None would rethrow instead.
        /// </summary>
        internal static FSharpOption<FSharpAsync<Unit>> HandleLocationError(FSharpRef<Location> foundLocation, Exception exn)
        {
            foundLocation.contents = new Location(6.5244, 3.3792);
            return FSharpOption<FSharpAsync<Unit>>.Some(ExtraTopLevelOperators.DefaultAsyncBuilder.Zero());
        }

        /// <summary>
        /// Continuation bound after the awaited geolocation task; it receives the location the
        /// request produced.
        /// </summary>
        [Serializable]
        internal sealed class SetLocationContinuation : FSharpFunc<Location, FSharpAsync<Unit>>
        {
            [DebuggerNonUserCode]
            internal SetLocationContinuation(FSharpRef<Location> foundLocation)
            {
                this.foundLocation = foundLocation;
            }

            public override FSharpAsync<Unit> Invoke(Location location)
            {
                // Stores the result exactly as returned, so the later read sees this value rather
                // than the initial null.
                this.foundLocation.contents = location;
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
            }

            public FSharpRef<Location> foundLocation;
        }

        /// <summary>
        /// Bind step that runs the geolocation computation and passes its result to the binder (a
        /// SetLocationContinuation).
        /// </summary>
        [Serializable]
        internal sealed class BindLocationStep : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            [DebuggerNonUserCode]
            internal BindLocationStep(FSharpAsync<Location> computation, FSharpFunc<Location, FSharpAsync<Unit>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return AsyncPrimitives.Bind<Unit, Location>(ctxt, this.computation, this.binder);
            }

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpAsync<Location> computation;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<Location, FSharpAsync<Unit>> binder;
        }

        /// <summary>
        /// Builds the geolocation request when it runs, not when the workflow is built, because it
        /// is wrapped in Delay by LocationPermissionHandler.
        /// </summary>
        [Serializable]
        internal sealed class RequestLocationStep : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            [DebuggerNonUserCode]
            internal RequestLocationStep(FSharpRef<Location> foundLocation)
            {
                this.foundLocation = foundLocation;
            }

            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                // Starts the platform request at medium accuracy and wraps the task, so a fault or
                // cancellation surfaces as an exception inside the enclosing try.
                Microsoft.FSharp.Control.FSharpAsync<Xamarin.Essentials.Location> computation =
                    Microsoft.FSharp.Control.FSharpAsync.AwaitTask<Xamarin.Essentials.Location>(
                        Xamarin.Essentials.Geolocation.GetLocationAsync(
                            new Xamarin.Essentials.GeolocationRequest(Xamarin.Essentials.GeolocationAccuracy.Medium)));
                // The continuation shares this step's cell, so the request's result lands where
                // ReadFoundLocation will look.
                FSharpFunc<Location, FSharpAsync<Unit>> binder = new SetLocationContinuation(this.foundLocation);
                return AsyncPrimitives.MakeAsync<Unit>(new BindLocationStep(computation, binder));
            }

            public FSharpRef<Location> foundLocation;
        }

        /// <summary>
        /// Adapts the F# exception-filter function shape to HandleLocationError and carries the
        /// shared cell into it.
        /// </summary>
        [Serializable]
        internal sealed class LocationErrorHandler : FSharpFunc<Exception, FSharpOption<FSharpAsync<Unit>>>
        {
            [DebuggerNonUserCode]
            internal LocationErrorHandler(FSharpRef<Location> foundLocation)
            {
                this.foundLocation = foundLocation;
            }

            public override FSharpOption<FSharpAsync<Unit>> Invoke(Exception edi)
            {
                return WeatherFeedWorkflows.HandleLocationError(this.foundLocation, edi);
            }

            public FSharpRef<Location> foundLocation;
        }

        /// <summary>
        /// Runs the delayed geolocation request under TryWith so no location failure escapes this
        /// workflow.
        /// </summary>
        [Serializable]
        internal sealed class TryLocationStep : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            [DebuggerNonUserCode]
            internal TryLocationStep(FSharpRef<Location> foundLocation, FSharpAsync<Unit> computation)
            {
                this.foundLocation = foundLocation;
                this.computation = computation;
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                // Because the request is delayed, even a synchronous throw from GetLocationAsync
                // happens inside this try and reaches the handler.
                return AsyncPrimitives.TryWith<Unit>(ctxt, this.computation, new WeatherFeedWorkflows.LocationErrorHandler(this.foundLocation));
            }

            public FSharpRef<Location> foundLocation;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpAsync<Unit> computation;
        }

        /// <summary>
        /// Completes the async immediately with a value that was already captured.
        /// </summary>
        [Serializable]
        internal sealed class ReturnLocation : FSharpFunc<AsyncActivation<Location>, AsyncReturn>
        {
            [DebuggerNonUserCode]
            internal ReturnLocation(Location value)
            {
                this.value = value;
            }

            public override AsyncReturn Invoke(AsyncActivation<Location> ctxt)
            {
                return ctxt.OnSuccess(this.value);
            }

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public Location value;
        }

        /// <summary>
        /// Reads the shared cell and returns its contents as the workflow's result.
        /// </summary>
        [Serializable]
        internal sealed class ReadFoundLocation : FSharpFunc<Unit, FSharpAsync<Location>>
        {
            [DebuggerNonUserCode]
            internal ReadFoundLocation(FSharpRef<Location> foundLocation)
            {
                this.foundLocation = foundLocation;
            }

            public override FSharpAsync<Location> Invoke(Unit unitVar)
            {
                // The read happens when this closure runs, so by then the cell holds the device
                // location or the fallback.
                Location value = this.foundLocation.contents;
                return AsyncPrimitives.MakeAsync<Location>(new WeatherFeedWorkflows.ReturnLocation(value));
            }

            public FSharpRef<Location> foundLocation;
        }

        /// <summary>
        /// Ignores its unit argument and hands back an already built computation, letting it serve
        /// as the second half of a sequence.
        /// </summary>
        [Serializable]
        internal sealed class ReturnLocationAsync : FSharpFunc<Unit, FSharpAsync<Location>>
        {
            [DebuggerNonUserCode]
            internal ReturnLocationAsync(FSharpAsync<Location> computation)
            {
                this.computation = computation;
            }

            public override FSharpAsync<Location> Invoke(Unit unitVar)
            {
                return this.computation;
            }

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpAsync<Location> computation;
        }

        /// <summary>
        /// Runs computation1 for its side effect on the cell, then continues with part2, which
        /// produces the location.
        /// </summary>
        [Serializable]
        internal sealed class SequenceLocationStep : FSharpFunc<AsyncActivation<Location>, AsyncReturn>
        {
            [DebuggerNonUserCode]
            internal SequenceLocationStep(FSharpAsync<Unit> computation1, FSharpFunc<Unit, FSharpAsync<Location>> part2)
            {
                this.computation1 = computation1;
                this.part2 = part2;
            }

            public override AsyncReturn Invoke(AsyncActivation<Location> ctxt)
            {
                return AsyncPrimitives.Bind<Location, Unit>(ctxt, this.computation1, this.part2);
            }

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpAsync<Unit> computation1;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<Unit, FSharpAsync<Location>> part2;
        }

        /// <summary>
        /// Chooses how the cell gets filled based on the permission status, then returns a
        /// computation that fills it and reads it back.
        /// </summary>
        [Serializable]
        internal sealed class LocationPermissionHandler : FSharpFunc<Xamarin.Essentials.PermissionStatus, FSharpAsync<Location>>
        {
            [DebuggerNonUserCode]
            internal LocationPermissionHandler(FSharpRef<Location> foundLocation)
            {
                this.foundLocation = foundLocation;
            }

            public override FSharpAsync<Location> Invoke(Xamarin.Essentials.PermissionStatus status)
            {
                FSharpAsync<Unit> computation;
                // Every status other than Granted takes this branch and never calls the
                // geolocation API. For example, with status Denied the cell becomes (6.5244,
                // 3.3792) and the workflow returns that pair.
                if (status != Xamarin.Essentials.PermissionStatus.Granted)
                {
                    this.foundLocation.contents = new Location(6.5244, 3.3792);
                    computation = ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
                }
                else
                {
                    // Delay postpones building RequestLocationStep until the try is entered, which
                    // is what lets TryWith catch its failures.
                    computation = AsyncPrimitives.MakeAsync<Unit>(
                        new WeatherFeedWorkflows.TryLocationStep(this.foundLocation, ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(new WeatherFeedWorkflows.RequestLocationStep(this.foundLocation))));
                }
                // Delayed as well: a direct read here would run at build time and capture the
                // initial null.
                FSharpAsync<Location> readLocation =
                    ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Location>(new WeatherFeedWorkflows.ReadFoundLocation(this.foundLocation));
                FSharpFunc<Unit, FSharpAsync<Location>> part = new ReturnLocationAsync(readLocation);
                // Fill first, then read. If the order were reversed, the caller would receive
                // null.
                return AsyncPrimitives.MakeAsync<Location>(new WeatherFeedWorkflows.SequenceLocationStep(computation, part));
            }

            public FSharpRef<Location> foundLocation;
        }

        /// <summary>
        /// Bind step that awaits the permission check and passes the status to
        /// LocationPermissionHandler.
        /// </summary>
        [Serializable]
        internal sealed class BindPermissionStep : FSharpFunc<AsyncActivation<Location>, AsyncReturn>
        {
            [DebuggerNonUserCode]
            internal BindPermissionStep(FSharpAsync<Xamarin.Essentials.PermissionStatus> computation,
                FSharpFunc<Xamarin.Essentials.PermissionStatus, FSharpAsync<Location>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<Location> ctxt)
            {
                return AsyncPrimitives.Bind<Location, Xamarin.Essentials.PermissionStatus>(ctxt, this.computation,
                    this.binder);
            }

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpAsync<Xamarin.Essentials.PermissionStatus> computation;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<Xamarin.Essentials.PermissionStatus, FSharpAsync<Location>> binder;
        }

        /// <summary>
        /// Entry point of the location workflow. It takes unit and returns an async that produces
        /// the location.
        /// </summary>
        [Serializable]
        internal sealed class LocationPermissionWorkflow : FSharpFunc<Unit, FSharpAsync<Location>>
        {
            [DebuggerNonUserCode]
            internal LocationPermissionWorkflow()
            {
            }

            public override FSharpAsync<Location> Invoke(Unit unitVar)
            {
                // One cell per call to Invoke, shared by every closure built below. Null only
                // marks that nothing has been written yet.
                FSharpRef<Location> foundLocation = new FSharpRef<Location>(null);
                // CheckStatusAsync only reads the current status and does not show a permission
                // prompt.
                var permissionAwait = FSharpAsync.AwaitTask<Xamarin.Essentials.PermissionStatus>(
                    Xamarin.Essentials.Permissions.CheckStatusAsync<Xamarin.Essentials.Permissions.LocationWhenInUse>());
                FSharpFunc<Xamarin.Essentials.PermissionStatus, FSharpAsync<Location>> binder = new WeatherFeedWorkflows.LocationPermissionHandler(foundLocation);
                return AsyncPrimitives.MakeAsync<Location>(new WeatherFeedWorkflows.BindPermissionStep(permissionAwait, binder));
            }
        }
    }
}
