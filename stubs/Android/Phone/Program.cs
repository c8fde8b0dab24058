// Stand-in for the phone: creates the app's MainActivity, calls OnCreate as Android does, then runs
// the UI thread (queued work and due timers) until stopped, printing each page that comes to the
// front.
using System;
using System.Threading;
using LanraNo.Droid;
using Xamarin.Forms.Platform.Android;

namespace Phone
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            bool stop = false;
            Console.CancelKeyPress += (sender, e) => { e.Cancel = true; stop = true; };
            UiLoop.PageShown += page => Console.WriteLine("page: " + page.GetType().Name);
            new MainActivity().PerformCreate(null);
            while (!stop)
            {
                UiLoop.Drain();
                UiLoop.RunTimers();
                Thread.Sleep(20);
            }
        }
    }
}
