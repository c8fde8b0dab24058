// Stand-in for Xamarin.Essentials on this machine: the members the app calls, with the device
// behind them taken from settings (environment variables):
//   ESSENTIALS_PREFERENCES  file that keeps Preferences (default: preferences.json beside the app)
//   ESSENTIALS_LOCATION     "latitude,longitude" that Geolocation answers (unset: no location)
//   ESSENTIALS_PERMISSION   status of every permission check (default: Granted)
//   ESSENTIALS_PICKED_FILE  the file MediaPicker returns (unset: the user cancels)
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace Xamarin.Essentials
{
    /// <summary>
    /// The host (the stand-in phone) sets Dispatcher to post onto its UI loop; unset, the action
    /// runs at once.
    /// </summary>
    public static class MainThread
    {
        public static Action<Action> Dispatcher { get; set; }

        public static void BeginInvokeOnMainThread(Action action)
        {
            if (Dispatcher != null) Dispatcher(action); else action();
        }
    }

    /// <summary>Key and value pairs kept in a JSON file, so they outlive the app.</summary>
    public static class Preferences
    {
        static readonly object gate = new object();

        static string FilePath => Environment.GetEnvironmentVariable("ESSENTIALS_PREFERENCES") ?? Path.Combine(AppContext.BaseDirectory, "preferences.json");

        static Dictionary<string, string> Load()
        {
            // A missing or empty file holds no preferences.
            return (File.Exists(FilePath) ? JsonConvert.DeserializeObject<Dictionary<string, string>>(File.ReadAllText(FilePath)) : null) ?? new Dictionary<string, string>();
        }

        public static string Get(string key, string defaultValue)
        {
            lock (gate) return Load().TryGetValue(key, out string value) ? value : defaultValue;
        }

        public static void Set(string key, string value)
        {
            lock (gate)
            {
                Dictionary<string, string> all = Load();
                all[key] = value;
                File.WriteAllText(FilePath, JsonConvert.SerializeObject(all));
            }
        }

        public static void Clear()
        {
            lock (gate) File.Delete(FilePath);
        }
    }

    public enum GeolocationAccuracy { Default = 0, Lowest = 1, Low = 2, Medium = 3, High = 4, Best = 5 }

    public class GeolocationRequest
    {
        public GeolocationRequest(GeolocationAccuracy accuracy) { DesiredAccuracy = accuracy; }
        public GeolocationAccuracy DesiredAccuracy { get; set; }
    }

    public class Location
    {
        public Location(double latitude, double longitude) { Latitude = latitude; Longitude = longitude; }
        public double Latitude { get; set; }
        public double Longitude { get; set; }
    }

    public class FeatureNotSupportedException : NotSupportedException
    {
        public FeatureNotSupportedException(string message) : base(message) { }
    }

    /// <summary>The device's position is the one ESSENTIALS_LOCATION names.</summary>
    public static class Geolocation
    {
        public static Task<Location> GetLocationAsync(GeolocationRequest request)
        {
            string setting = Environment.GetEnvironmentVariable("ESSENTIALS_LOCATION");
            if (string.IsNullOrEmpty(setting)) return Task.FromException<Location>(new FeatureNotSupportedException("Location services are off."));
            string[] parts = setting.Split(',');
            return Task.FromResult(new Location(double.Parse(parts[0], CultureInfo.InvariantCulture), double.Parse(parts[1], CultureInfo.InvariantCulture)));
        }
    }

    public enum PermissionStatus { Unknown = 0, Denied = 1, Disabled = 2, Granted = 3, Restricted = 4 }

    public static class Permissions
    {
        public static Task<PermissionStatus> CheckStatusAsync<TPermission>() where TPermission : BasePermission, new()
        {
            string setting = Environment.GetEnvironmentVariable("ESSENTIALS_PERMISSION");
            return Task.FromResult(string.IsNullOrEmpty(setting) ? PermissionStatus.Granted : Enum.Parse<PermissionStatus>(setting));
        }

        public abstract class BasePermission { }

        public class LocationWhenInUse : BasePermission { }
    }
}

namespace Xamarin.Essentials
{
    public class FileResult
    {
        public FileResult(string fullPath) { FullPath = fullPath; }
        public string FullPath { get; }
        public string FileName => Path.GetFileName(FullPath);
        public string ContentType => Path.GetExtension(FullPath).ToLowerInvariant() switch
        {
            ".png" => "image/png",
            ".jpg" or ".jpeg" => "image/jpeg",
            ".gif" => "image/gif",
            _ => "application/octet-stream",
        };
        public Task<Stream> OpenReadAsync() => Task.FromResult<Stream>(File.OpenRead(FullPath));
    }

    /// <summary>The user "picks" the file ESSENTIALS_PICKED_FILE names; unset, the pick is cancelled.</summary>
    public static class MediaPicker
    {
        public static Task<FileResult> PickPhotoAsync()
        {
            string setting = Environment.GetEnvironmentVariable("ESSENTIALS_PICKED_FILE");
            return Task.FromResult(string.IsNullOrEmpty(setting) ? null : new FileResult(setting));
        }
    }
}
