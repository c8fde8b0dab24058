using System;
using System.Linq;
using LanraNo.Droid;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Xunit;

namespace PrineNex.Tests
{
    /// <summary>Starts the app as the phone does, and drives its UI thread.</summary>
    public static class Phone
    {
        public static readonly TimeSpan Timeout = TimeSpan.FromSeconds(15);

        /// <summary>A new start of the app (MainActivity.OnCreate) on the phone's stored preferences.</summary>
        public static void Start()
        {
            new MainActivity().PerformCreate(null);
            UiLoop.Drain();
        }

        /// <summary>A phone with nothing stored: no saved session.</summary>
        public static void StartFresh()
        {
            Xamarin.Essentials.Preferences.Clear();
            Start();
        }

        public static Page Front => UiLoop.FrontPage;

        /// <summary>Runs the UI thread until done() holds.</summary>
        public static void Until(Func<bool> done, string what)
        {
            Assert.True(UiLoop.RunUntil(done, Timeout), "timed out waiting for " + what + "; front page: " + Front?.GetType().Name);
        }

        public static T WaitFor<T>() where T : Page
        {
            Until(() => Front is T, typeof(T).Name);
            return (T)Front;
        }

        /// <summary>The items a list shows.</summary>
        public static T[] Items<T>(Element page, string name) => (page.FindByName<CollectionView>(name).ItemsSource as System.Collections.IEnumerable)?.Cast<T>().ToArray() ?? new T[0];

        public static void Drain() => UiLoop.Drain();

        /// <summary>Lets background work that should change nothing run for a second.</summary>
        public static void Settle() => UiLoop.RunUntil(() => false, TimeSpan.FromSeconds(1));

        public static void Click(Page page, string name)
        {
            page.FindByName<Button>(name).SendClicked();
            UiLoop.Drain();
        }

        public static void Tap(Page page, string name)
        {
            TapGestureRecognizer tap = page.FindByName<TapGestureRecognizer>(name);
            tap.SendTapped((Xamarin.Forms.View)tap.Parent);
            UiLoop.Drain();
        }

        public static void Type(Page page, string name, string text)
        {
            page.FindByName<InputView>(name).Text = text;
        }

        /// <summary>Logs in through the login page, as the parent would.</summary>
        public static void LogIn(string school, string email, string password)
        {
            Page login = WaitFor<PrineNex.View.LoginView>();
            Click(login, "loginBut");
            Page form = WaitFor<PrineNex.View.LoginActionView>();
            Type(form, "schoolIdEntry", school);
            Type(form, "usernameEntry", email);
            Type(form, "passwordEntry", password);
            Click(form, "loginBut");
        }
    }
}
