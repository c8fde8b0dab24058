using System;
using System.Net.Http;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using PrineNex.Utils;
using SharedState;
using static Microsoft.FSharp.Core.ExtraTopLevelOperators;

namespace PrineNex.Services
{
    /// <summary>
    /// The weather forecast for the user's location: [Success, WeatherObject] or [Error body] on
    /// the callback.
    /// </summary>
    [Serializable]
    public class DarkSkyService
    {
        internal WeatherUrls utils = new WeatherUrls();
        internal HttpClient client = new HttpClient();

        internal FSharpAsync<Xamarin.Essentials.Location> getLocation() => DefaultAsyncBuilder.Delay(new WeatherFeedWorkflows.LocationPermissionWorkflow());

        internal FSharpAsync<Unit> getWeatherForUserLocationAction(Callbacks weatherFeedCallback) =>
            DefaultAsyncBuilder.Delay(new WeatherFeedWorkflows.FetchWeatherWorkflow { @this = this, weatherFeedCallback = weatherFeedCallback });

        public void getWeatherForUserLocation(Callbacks weatherFeedCallback) => FSharpAsync.Start(getWeatherForUserLocationAction(weatherFeedCallback), null);
    }

    /// <summary>
    /// The pieces of a forecast address, joined around "latitude,longitude". The host follows the
    /// same setting as the Firebase hosts (PRINENEX_BACKEND); the key is the setting
    /// PRINENEX_WEATHER_KEY.
    /// </summary>
    [Serializable]
    public class WeatherUrls
    {
        internal string m_baseUrl;
        internal string m_api;
        internal string m_param;

        public WeatherUrls()
        {
            string backend = Environment.GetEnvironmentVariable(FirestoreLib.ServiceUtils.Constants.BackendSetting);
            m_baseUrl = (string.IsNullOrEmpty(backend) ? "https://api.darksky.net" : backend) + "/forecast/";
            m_api = Environment.GetEnvironmentVariable("PRINENEX_WEATHER_KEY") + "/";
            m_param = "?units=si&exclude=currently,minutely,hourly,alerts,flags";
        }
    }
}
