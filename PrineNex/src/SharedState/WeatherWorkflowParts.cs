/*
 * Builds the weather request step, keeping the DarkSky service and the callback that receives the
 * weather feed.
 */
using PrineNex.Services;
using PrineNex.Utils;

namespace SharedState
{
    internal static partial class WeatherFeedWorkflows
    {
        internal sealed partial class RequestWeatherStep
        {
            internal RequestWeatherStep(DarkSkyService @this, Callbacks weatherFeedCallback)
            {
                this.@this = @this;
                this.weatherFeedCallback = weatherFeedCallback;
            }
        }
    }
}
