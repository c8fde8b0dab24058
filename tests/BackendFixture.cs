using System;
using FirebaseStub;
using FirestoreLib;
using Microsoft.FSharp.Control;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PrineNex.Tests
{
    /// <summary>
    /// One back end for the whole run, on a free loopback port; the library's hosts point at it
    /// through the setting, before the library first reads it.
    /// </summary>
    public sealed class BackendFixture : IDisposable
    {
        public const string ProjectId = "prinenex-local";

        public Backend Backend { get; }

        public BackendFixture()
        {
            Backend = Backend.StartAsync(new[] { "--urls", "http://127.0.0.1:0" }).GetAwaiter().GetResult();
            Environment.SetEnvironmentVariable(ServiceUtils.Constants.BackendSetting, Backend.Address);
            Environment.SetEnvironmentVariable("PRINENEX_WEATHER_KEY", Backend.WeatherKey);
            Environment.SetEnvironmentVariable("ESSENTIALS_PREFERENCES", System.IO.Path.Combine(System.IO.Path.GetTempPath(), "prinenex-tests-" + Environment.ProcessId + ".json"));
            FireLibrary.init(ProjectId, Backend.ApiKey, "test");
        }

        public void Dispose()
        {
            Backend.App.StopAsync().GetAwaiter().GetResult();
        }

        public static T Run<T>(FSharpAsync<T> computation)
        {
            return FSharpAsync.RunSynchronously(computation, null, null);
        }
    }

    [CollectionDefinition("backend")]
    public sealed class BackendCollection : ICollectionFixture<BackendFixture> { }
}
