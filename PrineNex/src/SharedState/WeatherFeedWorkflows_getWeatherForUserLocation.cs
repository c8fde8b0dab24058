/*
 * Fetches a weather forecast for the device location and reports the outcome through a callback
 * event. FetchWeatherWorkflow awaits the service's location computation and passes the location to
 * RequestWeatherStep, which builds the request URL and issues an HTTP GET. WeatherResponseHandler
 * then reads the response body either way: a success status deserializes it into a WeatherObject
 * and raises the event with Success, while any other status raises it with Error carrying the raw
 * body. Each Bind… class only connects one awaited value to the next handler, and all handlers
 * share one Callbacks instance.
 */
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using System;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using PrineNex.Services;
using static PrineNex.Model.WeatherModule;
using PrineNex.Utils;
using Newtonsoft.Json;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace SharedState
{
    internal static partial class WeatherFeedWorkflows
    {
        /// <summary>
        /// Handles a successful response body. It turns the JSON into a WeatherObject and reports
        /// it through the callback event.
        /// </summary>
        [Serializable]
        internal sealed class DeserializeWeatherHandler : FSharpFunc<string, FSharpAsync<Unit>>
        {
            [DebuggerNonUserCode]
            internal DeserializeWeatherHandler(Callbacks weatherFeedCallback)
            {
                this.weatherFeedCallback = weatherFeedCallback;
            }

            public override FSharpAsync<Unit> Invoke(string body)
            {
                // Newtonsoft throws on malformed JSON. That exception is not caught in this chain,
                // so it reaches whoever runs the workflow.
                var weatherObj = JsonConvert.DeserializeObject<WeatherObject>(body);
                // Success events carry two arguments, the result tag and the parsed object, in
                // that order.
                object[] parameters = new object[] {ResultType.Success, weatherObj};
                this.weatherFeedCallback.@event.Trigger(parameters);
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
            }

            public Callbacks weatherFeedCallback;
        }

        /// <summary>
        /// Bind step that awaits the success body and hands the text to DeserializeWeatherHandler.
        /// </summary>
        [Serializable]
        internal sealed class BindWeatherBody : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            [DebuggerNonUserCode]
            internal BindWeatherBody(FSharpAsync<string> computation, FSharpFunc<string, FSharpAsync<Unit>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return AsyncPrimitives.Bind(ctxt, this.computation, this.binder);
            }

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpAsync<string> computation;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<string, FSharpAsync<Unit>> binder;
        }

        /// <summary>
        /// Handles a non-success response by forwarding the raw body text to the callback event
        /// inside an Error result.
        /// </summary>
        [Serializable]
        internal sealed class WeatherErrorHandler : FSharpFunc<string, FSharpAsync<Unit>>
        {
            [DebuggerNonUserCode]
            internal WeatherErrorHandler(Callbacks weatherFeedCallback)
            {
                this.weatherFeedCallback = weatherFeedCallback;
            }

            public override FSharpAsync<Unit> Invoke(string errorBody)
            {
                // Error events carry a single argument, unlike the two-element success array.
                object[] parameters = new object[] {ResultType.NewError(errorBody)};
                weatherFeedCallback.@event.Trigger(parameters);
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
            }

            public Callbacks weatherFeedCallback;
        }

        /// <summary>
        /// Bind step that awaits the error body and hands the text to WeatherErrorHandler.
        /// </summary>
        [Serializable]
        internal sealed class BindErrorBody : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            [DebuggerNonUserCode]
            internal BindErrorBody(FSharpAsync<string> computation, FSharpFunc<string, FSharpAsync<Unit>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return AsyncPrimitives.Bind(ctxt, this.computation, this.binder);
            }

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpAsync<string> computation;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<string, FSharpAsync<Unit>> binder;
        }

        /// <summary>
        /// Picks the body handler based on the HTTP status of the response.
        /// </summary>
        [Serializable]
        internal sealed class WeatherResponseHandler : FSharpFunc<System.Net.Http.HttpResponseMessage, FSharpAsync<Unit>>
        {
            [DebuggerNonUserCode]
            internal WeatherResponseHandler(Callbacks weatherFeedCallback)
            {
                this.weatherFeedCallback = weatherFeedCallback;
            }

            public override FSharpAsync<Unit> Invoke(System.Net.Http.HttpResponseMessage response)
            {
                FSharpAsync<string> computation;
                FSharpFunc<string, FSharpAsync<Unit>> binder;
                // IsSuccessStatusCode is true only for status codes 200 through 299. For example,
                // a 404 or 500 goes to the error path below.
                if (response.IsSuccessStatusCode)
                {
                    computation = FSharpAsync.AwaitTask<string>(response.Content.ReadAsStringAsync());
                    binder = new WeatherFeedWorkflows.DeserializeWeatherHandler(this.weatherFeedCallback);
                    return AsyncPrimitives.MakeAsync<Unit>(new WeatherFeedWorkflows.BindWeatherBody(computation, binder));
                }
                // The body is read on this path too, so the listener gets the server's error text
                // rather than just the status.
                computation = FSharpAsync.AwaitTask<string>(response.Content.ReadAsStringAsync());
                binder = new WeatherFeedWorkflows.WeatherErrorHandler(this.weatherFeedCallback);
                return AsyncPrimitives.MakeAsync<Unit>(new WeatherFeedWorkflows.BindErrorBody(computation, binder));
            }

            public Callbacks weatherFeedCallback;
        }

        /// <summary>
        /// Bind step that awaits the HTTP response and hands it to WeatherResponseHandler.
        /// </summary>
        [Serializable]
        internal sealed class BindWeatherResponse : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            [DebuggerNonUserCode]
            internal BindWeatherResponse(FSharpAsync<System.Net.Http.HttpResponseMessage> computation, FSharpFunc<System.Net.Http.HttpResponseMessage, FSharpAsync<Unit>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return AsyncPrimitives.Bind(ctxt, this.computation, this.binder);
            }

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpAsync<System.Net.Http.HttpResponseMessage> computation;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<System.Net.Http.HttpResponseMessage, FSharpAsync<Unit>> binder;
        }

        [Serializable]
        internal sealed partial class RequestWeatherStep : FSharpFunc<Xamarin.Essentials.Location, FSharpAsync<Unit>>
        {
            /// <summary>
            /// Turns a location into the forecast URL, sends the GET request through the service's
            /// client, and binds the response to the status handler.
            /// </summary>
            public override FSharpAsync<Unit> Invoke(Xamarin.Essentials.Location location)
            {
                // The invariant culture keeps the decimal point regardless of device locale. For
                // example, latitude 6.5244 stays "6.5244" and never becomes "6,5244", which would
                // break the comma-separated pair.
                string latitude = location.Latitude.ToString(CultureInfo.InvariantCulture);
                string longitude = location.Longitude.ToString(CultureInfo.InvariantCulture);
                // The URL is the base URL, the api segment, "latitude,longitude" and the parameter
                // suffix, all joined with no extra separators. For example, the coordinates above
                // give "…6.5244,3.3792…".
                var url = new Uri(string.Concat(new string[]
                {
                    this.@this.utils.m_baseUrl,
                    this.@this.utils.m_api,
                    latitude,
                    ",",
                    longitude,
                    this.@this.utils.m_param
                }));
                // Exceptions from GetAsync are not caught in this chain, so they reach whoever
                // runs the workflow.
                return AsyncPrimitives.MakeAsync<Unit>(new WeatherFeedWorkflows.BindWeatherResponse(FSharpAsync.AwaitTask<System.Net.Http.HttpResponseMessage>(this.@this.client.GetAsync(url)), new WeatherFeedWorkflows.WeatherResponseHandler(this.weatherFeedCallback)));
            }

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public DarkSkyService @this;

            public Callbacks weatherFeedCallback;
        }

        /// <summary>
        /// Bind step that awaits the service's location computation and hands the location to
        /// RequestWeatherStep.
        /// </summary>
        [Serializable]
        internal sealed class BindWeatherLocation : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            [DebuggerNonUserCode]
            internal BindWeatherLocation(FSharpAsync<Xamarin.Essentials.Location> computation, FSharpFunc<Xamarin.Essentials.Location, FSharpAsync<Unit>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return AsyncPrimitives.Bind(ctxt, this.computation, this.binder);
            }

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpAsync<Xamarin.Essentials.Location> computation;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<Xamarin.Essentials.Location, FSharpAsync<Unit>> binder;
        }

        /// <summary>
        /// Entry point of the weather fetch. Running it resolves the location first, then performs
        /// the request and reports through the callback.
        /// </summary>
        [Serializable]
        internal sealed class FetchWeatherWorkflow : FSharpFunc<Microsoft.FSharp.Core.Unit, FSharpAsync<Unit>>
        {
            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                // The location computation is obtained from the service each time Invoke runs, and
                // RequestWeatherStep then consumes whatever location it produces.
                FSharpAsync<Xamarin.Essentials.Location> computation = this.@this.getLocation();
                FSharpFunc<Xamarin.Essentials.Location, FSharpAsync<Unit>> binder = new RequestWeatherStep(this.@this, this.weatherFeedCallback);
                return AsyncPrimitives.MakeAsync<Unit>(new BindWeatherLocation(computation, binder));
            }

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public DarkSkyService @this;

            public Callbacks weatherFeedCallback;
        }
    }
}
