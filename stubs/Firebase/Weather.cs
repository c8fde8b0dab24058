// Stand-in for the weather forecast service (a plain stand-in): for the asked position, the days
// of the forecast in the seed's "weather" part, dated from today. An unknown key is refused.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace FirebaseStub
{
    public partial class Backend
    {
        JObject weather;

        /// <summary>The key the forecast service accepts.</summary>
        public string WeatherKey => (string)weather?["key"];

        /// <summary>The positions forecasts were asked for, as "latitude,longitude".</summary>
        public List<string> ForecastRequests { get; } = new List<string>();

        Reply Forecast(string rest)
        {
            // rest: {key}/{latitude},{longitude}
            string[] parts = rest.Split('/');
            if (parts.Length != 2 || parts[0] != WeatherKey)
            {
                return Error(403, "PERMISSION_DENIED", "The API key is not valid.");
            }
            string[] position = Uri.UnescapeDataString(parts[1]).Split(',');
            if (position.Length != 2 || !double.TryParse(position[0], NumberStyles.Float, CultureInfo.InvariantCulture, out double latitude)
                || !double.TryParse(position[1], NumberStyles.Float, CultureInfo.InvariantCulture, out double longitude))
            {
                return Error(400, "INVALID_ARGUMENT", "The given location is invalid.");
            }
            ForecastRequests.Add(parts[1]);
            long today = new DateTimeOffset(DateTime.UtcNow.Date).ToUnixTimeSeconds();
            JArray days = new JArray(((JArray)weather["days"]).Select((day, i) => new JObject
            {
                ["time"] = today + i * 86400,
                ["summary"] = day["summary"],
                ["icon"] = day["icon"],
                ["temperatureMax"] = day["temperatureMax"],
            }));
            return Json(200, new JObject { ["latitude"] = latitude, ["longitude"] = longitude, ["daily"] = new JObject { ["data"] = days } });
        }
    }
}
