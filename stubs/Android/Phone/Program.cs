// Stand-in for the phone: creates the app's MainActivity, calls OnCreate as Android does, then runs
// the UI thread (queued work and due timers) until stopped, printing each page that comes to the
// front. Lines on standard input stand in for the touch screen, on the named controls of the page
// at the front, and of the views with their own names inside it:
//   type NAME TEXT   enter text      click NAME        press a button
//   tap NAME         tap a gesture   select NAME N     pick item N (from 0) of a list or picker
//   tap NAME N       tap item N (from 0) of a layout through its own tap gesture
//   show NAME        print what the screen shows: a label's, entry's or editor's text, an image's
//                    source, a list's or layout's items (or another view) with their labels'
//                    texts, or (hidden) for what is off screen or no longer on the page
//   show             print the visible labels' texts and images' sources of the whole page, in order
//   go ROUTE         switch tab (//home, //messages, //profile) where the front page shows the tab bar
//   back             press the phone's back button
using System;
using System.Collections;
using System.Collections.Generic;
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
            if (line.Trim() == "back") UiLoop.App?.MainPage?.SendBackButtonPressed();
            if (line.Trim() == "show" && UiLoop.FrontPage != null)
            {
                foreach (string text in Leaves(UiLoop.FrontPage)) Console.WriteLine("  " + text);
            }
            if (words.Length < 2) return;
            if (words[0] == "go")
            {
                // Only a tab bar on the front page can switch tabs, as with a finger.
                if (Shell.Current != null && Shell.GetTabBarIsVisible(UiLoop.FrontPage)) Shell.Current.GoToAsync(words[1]);
                else Console.WriteLine("no tab bar on " + UiLoop.FrontPage?.GetType().Name);
                return;
            }
            object control = UiLoop.FrontPage == null ? null : Find(UiLoop.FrontPage, words[1]);
            string rest = words.Length > 2 ? words[2] : "";
            switch (words[0], control)
            {
                case ("type", InputView input): input.Text = rest; break;
                case ("click", Button button): button.SendClicked(); break;
                case ("click", ImageButton button): button.SendClicked(); break;
                case ("tap", TapGestureRecognizer tap): tap.SendTapped((Xamarin.Forms.View)tap.Parent); break;
                case ("tap", Layout<Xamarin.Forms.View> layout) when int.TryParse(rest, out int n) && n < layout.Children.Count:
                    Xamarin.Forms.View child = layout.Children[n];
                    child.GestureRecognizers.OfType<TapGestureRecognizer>().First().SendTapped(child);
                    break;
                case ("select", CollectionView list) when int.TryParse(rest, out int n) && n >= 0 && ((IEnumerable)list.ItemsSource ?? new object[0]).Cast<object>().Skip(n).Any():
                    list.SelectedItem = ((IEnumerable)list.ItemsSource).Cast<object>().ElementAt(n);
                    break;
                case ("select", Picker picker) when int.TryParse(rest, out int n) && n >= 0 && n < picker.Items.Count: picker.SelectedIndex = n; break;
                case ("show", Element element) when !OnScreen(element): Console.WriteLine(words[1] + ": (hidden)"); break;
                case ("show", Label label): Console.WriteLine(words[1] + ": " + label.Text); break;
                case ("show", InputView input): Console.WriteLine(words[1] + ": " + input.Text); break;
                case ("show", Image image): Console.WriteLine(words[1] + ": " + Source(image.Source)); break;
                case ("show", ImageButton image): Console.WriteLine(words[1] + ": " + Source(image.Source)); break;
                case ("show", CollectionView list):
                    foreach (object item in (IEnumerable)list.ItemsSource ?? new object[0])
                    {
                        Console.WriteLine("  " + (list.ItemTemplate == null
                            ? string.Join(" | ", item.GetType().GetProperties().Where(p => p.PropertyType == typeof(string) && p.GetIndexParameters().Length == 0).Select(p => p.Name + "=" + p.GetValue(item)))
                            : Texts(Shown(list, item))));
                    }
                    break;
                case ("show", Layout<Xamarin.Forms.View> layout):
                    foreach (Xamarin.Forms.View item in layout.Children.Where(c => c.IsVisible)) Console.WriteLine("  " + Texts(item));
                    break;
                case ("show", Xamarin.Forms.View view): Console.WriteLine(words[1] + ": " + Texts(view)); break;
                default: Console.WriteLine("no " + words[0] + " for " + words[1] + " on " + UiLoop.FrontPage?.GetType().Name); break;
            }
        }

        /// <summary>A name of the element's own XAML, else of the views with their own XAML inside it.</summary>
        static object Find(Element element, string name)
        {
            object found = Xamarin.Forms.Internals.NameScope.GetNameScope(element) == null ? null : element.FindByName<object>(name);
            foreach (Element child in ((IElementController)element).LogicalChildren)
            {
                found = found ?? Find(child, name);
            }
            return found;
        }

        /// <summary>On screen: the element and each view that holds it, up to the front page, are visible.</summary>
        static bool OnScreen(Element element) => element == UiLoop.FrontPage || element != null && (!(element is VisualElement visual) || visual.IsVisible) && OnScreen(element.Parent);

        static string Source(ImageSource source) => source is UriImageSource uri ? uri.Uri.ToString() : source is FileImageSource file ? file.File : "(none)";

        /// <summary>The view a list's template makes for one item, as the list shows it.</summary>
        static Element Shown(CollectionView list, object item)
        {
            DataTemplate template = list.ItemTemplate is DataTemplateSelector selector ? selector.SelectTemplate(item, list) : list.ItemTemplate;
            Element view = (Element)template.CreateContent();
            view.BindingContext = item;
            return view;
        }

        /// <summary>The texts of the visible labels (and images' sources) in a view, in order.</summary>
        static string Texts(Element view) => string.Join(" | ", Leaves(view));

        static IEnumerable<string> Leaves(Element view)
        {
            if (view is VisualElement visual && !visual.IsVisible) return new string[0];
            string own = view is Label label ? label.Text : view is Image image ? Source(image.Source) : null;
            return new[] { own }.Concat(((IElementController)view).LogicalChildren.SelectMany(Leaves)).Where(t => !string.IsNullOrEmpty(t));
        }
    }
}
