// Stand-in for the phone: creates the app's MainActivity, calls OnCreate as Android does, then runs
// the UI thread (queued work and due timers) until stopped, printing each page that comes to the
// front. Lines on standard input stand in for the touch screen, on the named controls of the page
// at the front:
//   type NAME TEXT   enter text      click NAME        press a button
//   tap NAME         tap a gesture   select NAME N     pick item N (from 0) of a list or picker
//   show NAME        print a label's text or a list's items
//   go ROUTE         switch tab (//home, //messages, //profile) where the front page shows the tab bar
using System;
using System.Collections;
using System.Linq;
using System.Threading;
using LanraNo.Droid;
using Xamarin.Forms;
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
            new Thread(() =>
            {
                string line;
                while ((line = Console.ReadLine()) != null)
                {
                    string command = line;
                    UiLoop.Post(() => Touch(command));
                }
            }) { IsBackground = true }.Start();
            while (!stop)
            {
                UiLoop.Drain();
                UiLoop.RunTimers();
                Thread.Sleep(20);
            }
        }

        static void Touch(string line)
        {
            string[] words = line.Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length < 2) return;
            if (words[0] == "go")
            {
                // Only a tab bar on the front page can switch tabs, as with a finger.
                if (Shell.Current != null && Shell.GetTabBarIsVisible(UiLoop.FrontPage)) Shell.Current.GoToAsync(words[1]);
                else Console.WriteLine("no tab bar on " + UiLoop.FrontPage?.GetType().Name);
                return;
            }
            object control = UiLoop.FrontPage?.FindByName<object>(words[1]);
            string rest = words.Length > 2 ? words[2] : "";
            switch (words[0], control)
            {
                case ("type", InputView input): input.Text = rest; break;
                case ("click", Button button): button.SendClicked(); break;
                case ("click", ImageButton button): button.SendClicked(); break;
                case ("tap", TapGestureRecognizer tap): tap.SendTapped((Xamarin.Forms.View)tap.Parent); break;
                case ("select", CollectionView list): list.SelectedItem = ((IEnumerable)list.ItemsSource).Cast<object>().ElementAt(int.Parse(rest)); break;
                case ("select", Picker picker): picker.SelectedIndex = int.Parse(rest); break;
                case ("show", Label label): Console.WriteLine(words[1] + ": " + (label.IsVisible ? label.Text : "(hidden)")); break;
                case ("show", CollectionView list):
                    foreach (object item in (IEnumerable)list.ItemsSource ?? new object[0])
                    {
                        Console.WriteLine("  " + string.Join(" | ", item.GetType().GetProperties().Where(p => p.PropertyType == typeof(string) && p.GetIndexParameters().Length == 0).Select(p => p.Name + "=" + p.GetValue(item))));
                    }
                    break;
                default: Console.WriteLine("no " + words[0] + " for " + words[1] + " on " + UiLoop.FrontPage?.GetType().Name); break;
            }
        }
    }
}
