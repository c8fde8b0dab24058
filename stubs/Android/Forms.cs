// Stand-in for the Xamarin.Forms Android platform: a headless platform with no renderers. Work
// for the UI thread waits in UiLoop until the phone (or a test) drains it; timers fire when due
// (or when a test fires them); animations run to their end; the page at the front is told that it
// appears, as a renderer would.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms.Internals;

namespace Xamarin.Forms
{
    public static class Forms
    {
        public static void Init(global::Android.Content.Context activity, global::Android.OS.Bundle bundle)
        {
            Device.PlatformServices = new Platform.Android.HeadlessPlatformServices();
            DependencyService.Register<ISystemResourcesProvider, Platform.Android.SystemResources>();
            Xamarin.Essentials.MainThread.Dispatcher = Platform.Android.UiLoop.Post;
        }
    }
}

namespace Xamarin.Forms.Platform.Android
{
    public class FormsAppCompatActivity : global::Android.App.Activity
    {
        protected void LoadApplication(Application application)
        {
            UiLoop.App = application;
        }
    }

    /// <summary>The phone's UI thread: a queue of work, the timers and the page at the front.</summary>
    public static class UiLoop
    {
        static readonly ConcurrentQueue<Action> queue = new ConcurrentQueue<Action>();
        static readonly List<(DateTime due, TimeSpan interval, Func<bool> callback)> timers = new List<(DateTime, TimeSpan, Func<bool>)>();

        public static Application App { get; internal set; }

        /// <summary>The page at the front, once it has been told that it appears.</summary>
        public static Page FrontPage { get; private set; }

        /// <summary>Raised with each page that comes to the front.</summary>
        public static event Action<Page> PageShown;

        public static void Post(Action action) => queue.Enqueue(action);

        /// <summary>Runs the queued work, and what that work queues, until none is left.</summary>
        public static int Drain()
        {
            int n = 0;
            do
            {
                while (queue.TryDequeue(out Action action))
                {
                    action();
                    n++;
                }
                ShowFrontPage();
            }
            while (!queue.IsEmpty);
            return n;
        }

        /// <summary>Drains the queue until done() holds, waiting for background work, up to the timeout.</summary>
        public static bool RunUntil(Func<bool> done, TimeSpan timeout)
        {
            DateTime end = DateTime.UtcNow + timeout;
            while (true)
            {
                Drain();
                if (done()) return true;
                if (DateTime.UtcNow > end) return false;
                Thread.Sleep(10);
            }
        }

        internal static void AddTimer(TimeSpan interval, Func<bool> callback)
        {
            lock (timers) timers.Add((DateTime.UtcNow + interval, interval, callback));
        }

        /// <summary>Runs the timers whose time has come (all of them with force), as time passing would.</summary>
        public static void RunTimers(bool force = false)
        {
            List<(DateTime due, TimeSpan interval, Func<bool> callback)> due;
            lock (timers)
            {
                due = timers.Where(t => force || t.due <= DateTime.UtcNow).ToList();
                timers.RemoveAll(t => due.Contains(t));
            }
            foreach (var t in due)
            {
                if (t.callback()) AddTimer(t.interval, t.callback);
            }
            Drain();
        }

        static void ShowFrontPage()
        {
            Page front = Front(App?.MainPage);
            if (front == null || front == FrontPage) return;
            Page old = FrontPage;
            FrontPage = front;
            ((IPageController)old)?.SendDisappearing();
            ((IPageController)front).SendAppearing();
            PageShown?.Invoke(front);
        }

        static Page Front(Page page)
        {
            if (page == null) return null;
            IReadOnlyList<Page> modals = page.Navigation.ModalStack;
            return Top(modals.Count > 0 ? modals[modals.Count - 1] : page);
        }

        /// <summary>The page a shell or navigation page shows; other pages show themselves.</summary>
        static Page Top(Page page)
        {
            if (page is Shell shell)
            {
                ShellContent content = shell.CurrentItem?.CurrentItem?.CurrentItem;
                if (content != null) ((IShellContentController)content).GetOrCreateContent();
                return shell.CurrentPage;
            }
            if (page is NavigationPage navigation) return navigation.CurrentPage;
            return page;
        }
    }

    public sealed class HeadlessPlatformServices : IPlatformServices
    {
        public bool IsInvokeRequired => false;
        public void BeginInvokeOnMainThread(Action action) => UiLoop.Post(action);
        public void StartTimer(TimeSpan interval, Func<bool> callback) => UiLoop.AddTimer(interval, callback);
        public Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies();
        public OSAppTheme RequestedTheme => OSAppTheme.Unspecified;
        public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes) =>
            size switch { NamedSize.Micro => 10, NamedSize.Small => 12, NamedSize.Large => 20, NamedSize.Title => 24, _ => 14 };
        public Ticker CreateTicker() => new HeadlessTicker();
        public IIsolatedStorageFile GetUserStoreForApplication() => new NoStore();
        public string RuntimePlatform => Device.Android;
        public string GetHash(string input) => input.GetHashCode().ToString("x");
        public string GetMD5Hash(string input) => GetHash(input);
        public Color GetNamedColor(string name) => Color.Default;
        public Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken) => Task.FromResult<Stream>(new MemoryStream());
        public void OpenUriAction(Uri uri) { }
        public void QuitApplication() { }
        public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint) => new SizeRequest(Size.Zero);
    }

    /// <summary>Once started, steps every running animation to its end on the UI loop.</summary>
    sealed class HeadlessTicker : Ticker
    {
        bool on;
        protected override void EnableTimer()
        {
            on = true;
            UiLoop.Post(() => { for (int i = 0; on && i < 1000; i++) SendSignals(100000); });
        }
        protected override void DisableTimer() => on = false;
    }

    /// <summary>Image sources check their cache folder here; nothing is cached.</summary>
    sealed class NoStore : IIsolatedStorageFile
    {
        public Task CreateDirectoryAsync(string path) => Task.CompletedTask;
        public Task<bool> GetDirectoryExistsAsync(string path) => Task.FromResult(true);
        public Task<bool> GetFileExistsAsync(string path) => Task.FromResult(false);
        public Task<DateTimeOffset> GetLastWriteTimeAsync(string path) => Task.FromResult(DateTimeOffset.MinValue);
        public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access) => Task.FromResult<Stream>(new MemoryStream());
        public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access, FileShare share) => Task.FromResult<Stream>(new MemoryStream());
    }

    public sealed class SystemResources : ISystemResourcesProvider
    {
        public IResourceDictionary GetSystemResources() => new ResourceDictionary();
    }
}
