/*
 * Asks DarkSkyService for the forecast at the user's location and reads the reply from a Callbacks
 * publish event. The reply is an object array holding the result type and then the weather object.
 * Permission state and device position are supplied through environment variables. The stub
 * Backend records each forecast request.
 */
using System;
using System.Linq;
using System.Threading;
using FirebaseStub;
using PrineNex.Model;
using PrineNex.Services;
using PrineNex.Utils;
using Xunit;

namespace PrineNex.Tests
{
    /// <summary>The weather for the user's location, asked as the app's callers ask it.</summary>
    [Collection("backend")]
    public class WeatherTests
    {
        readonly Backend backend;

        public WeatherTests(BackendFixture fixture)
        {
            backend = fixture.Backend;
        }

        static object[] Ask(DarkSkyService service, string permission, string location)
        {
            // The permission and location are set before the call, because the service reads them
            // while it runs.
            Environment.SetEnvironmentVariable("ESSENTIALS_PERMISSION", permission);
            Environment.SetEnvironmentVariable("ESSENTIALS_LOCATION", location);
            object[] result = null;
            Callbacks callback = new Callbacks("weather");
            // The handler keeps the published argument; element 0 is a ResultType and element 1,
            // on success, the weather object.
            callback.@event.Publish.AddHandler((sender, arg) => result = (object[])arg);
            service.getWeatherForUserLocation(callback);
            // Polls until the callback fires or Phone.Timeout passes, failing with "no forecast"
            // on timeout.
            Assert.True(SpinWait.SpinUntil(() => result != null, Phone.Timeout), "no forecast");
            // Both variables are cleared so the next call starts without them.
            Environment.SetEnvironmentVariable("ESSENTIALS_PERMISSION", null);
            Environment.SetEnvironmentVariable("ESSENTIALS_LOCATION", null);
            return result;
        }

        [Fact]
        public void ForecastForTheGrantedPosition()
        {
            object[] result = Ask(ServiceModule.sharedInstance.darkSkyService, "Granted", "6.4541,3.3947");
            Assert.Same(ResultType.Success, result[0]);
            // The request carries the position as "latitude,longitude", exactly as given.
            Assert.Equal("6.4541,3.3947", backend.ForecastRequests.Last());
            WeatherModule.DailyWeather[] days = ((WeatherModule.WeatherObject)result[1]).daily.getCol().ToArray();
            Assert.Equal(4, days.Length);
            // The stub returns four days, labelled from today in UTC, each as a long date string
            // in the current culture.
            Assert.Equal(DateTime.UtcNow.Date.ToLongDateString(), days[0].date);
            Assert.Equal(("Light rain in the afternoon.", "rain", 29.4), (days[0].summary, days[0].icon, days[0].temperatureMax));
            Assert.Equal(DateTime.UtcNow.Date.AddDays(1).ToLongDateString(), days[1].date);
        }

        [Fact]
        public void WithoutPermissionTheDefaultPositionIsAsked()
        {
            object[] result = Ask(ServiceModule.sharedInstance.darkSkyService, "Denied", "6.4541,3.3947");
            Assert.Same(ResultType.Success, result[0]);
            // With permission denied the given position is ignored and a fixed default position is
            // asked instead.
            Assert.Equal("6.5244,3.3792", backend.ForecastRequests.Last());
        }

        [Fact]
        public void AnErrorReplyReachesTheCallerWithItsText()
        {
            // The key is read when the service is constructed. Setting a bad key only around this
            // constructor gives one faulty service and restores the real key for every other
            // service and test.
            Environment.SetEnvironmentVariable("PRINENEX_WEATHER_KEY", "not-a-key");
            DarkSkyService service = new DarkSkyService();
            Environment.SetEnvironmentVariable("PRINENEX_WEATHER_KEY", backend.WeatherKey);
            object[] result = Ask(service, "Granted", "6.4541,3.3947");
            // An error result carries its text in Item, which must include the back end's message.
            Assert.Contains("The API key is not valid.", ((ResultType.Error)result[0]).Item);
        }
    }
}
