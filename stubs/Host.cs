// Stand-in for the phone itself: it opens the app's first page, raises the lifetime events and hands
// the pages a player's actions, one line each (tap, type, wait, back, switch, show).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Navigation;
using System.Windows.Threading;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Shell;

namespace PhoneStandIn
{
    public class Phone
    {
        private readonly PhoneApplicationFrame _Frame;

        /// <summary>
        /// Opens the first page, then raises Launching.
        /// </summary>
        public Phone(PhoneApplicationFrame frame, Uri firstPage)
        {
            _Frame = frame;
            Dispatcher.Reset();
            Guard(() =>
            {
                // The first page is made and shown before Launching is raised, whereas on a phone
                // Launching comes first and the page is made afterwards, so anything the app sets
                // up in its Launching handler is not yet there when the page's constructor and
                // OnNavigatedTo run here.
                frame.Navigate(firstPage);
                PhoneApplicationService.Current.RaiseLaunching();
                Dispatcher.Pump();
                return true;
            });
        }

        /// <summary>
        /// Runs the app on the lines of input; an exception that the app leaves unhandled ends it
        /// with exit code 1.
        /// </summary>
        public static int Run(PhoneApplicationFrame frame, Uri firstPage, TextReader input)
        {
            try
            {
                Phone phone = new Phone(frame, firstPage);
                string line;
                while ((line = input.ReadLine()) != null && phone.Do(line))
                {
                }
                return 0;
            }
            catch (Exception e)
            {
                Console.Error.WriteLine("Unhandled exception: " + e);
                return 1;
            }
        }

        /// <summary>
        /// One player's action; false when it closed the app.
        /// </summary>
        public bool Do(string line)
        {
            return Guard(() =>
            {
                string[] words = line.Trim().Split(new char[] { ' ' }, 2);
                string argument = words.Length > 1 ? words[1] : "";
                PhoneApplicationPage page = _Frame.Content;
                switch (words[0])
                {
                    case "tap":
                        FrameworkElement element = Find(page, argument);
                        if (element == null)
                        {
                            Console.WriteLine("Nothing to tap: " + argument);
                        }
                        else
                        {
                            element.Press();
                        }
                        break;
                    case "type":
                        string[] nameAndText = argument.Split(new char[] { ' ' }, 2);
                        TextBox box = page.FindName(nameAndText[0]) as TextBox;
                        if (box == null)
                        {
                            Console.WriteLine("No text box: " + nameAndText[0]);
                        }
                        else
                        {
                            box.Text = nameAndText.Length > 1 ? nameAndText[1] : "";
                        }
                        break;
                    case "wait":
                        DateTime end = DateTime.UtcNow.AddSeconds(double.Parse(argument, System.Globalization.CultureInfo.InvariantCulture));
                        while (DateTime.UtcNow < end)
                        {
                            Dispatcher.Pump();
                            Thread.Sleep(5);
                        }
                        break;
                    case "back":
                        if (!_Frame.CanGoBack)
                        {
                            PhoneApplicationService.Current.RaiseClosing();
                            return false;
                        }
                        _Frame.GoBack();
                        break;
                    case "switch":
                        // The same page instance is left and then entered again, as on a resume
                        // with the app kept in memory; the page is never rebuilt here, unlike a
                        // phone resuming an app it had dropped from memory.
                        PhoneApplicationService.Current.RaiseDeactivated();
                        page.OnNavigatedFrom(new NavigationEventArgs());
                        PhoneApplicationService.Current.RaiseActivated();
                        page.OnNavigatedTo(new NavigationEventArgs());
                        break;
                    case "show":
                        Show(page);
                        break;
                    case "":
                        break;
                    default:
                        Console.WriteLine("Unknown action: " + words[0]);
                        break;
                }
                Dispatcher.Pump();
                return true;
            });
        }

        /// <summary>
        /// An exception that escapes the app's handlers goes to Application.UnhandledException;
        /// unless a handler marks it handled, it is thrown on.
        /// </summary>
        private static bool Guard(Func<bool> action)
        {
            try
            {
                return action();
            }
            catch (Exception e)
            {
                Exception inner = e is TargetInvocationException ? e.InnerException : e;
                if (!Application.Current.RaiseUnhandledException(inner))
                {
                    ExceptionDispatchInfo.Throw(inner);
                }
                return true;
            }
        }

        /// <summary>
        /// What a player sees: collapsed elements and closed popups are left out with their contents.
        /// </summary>
        private static IEnumerable<FrameworkElement> Visible(FrameworkElement element)
        {
            Popup popup = element as Popup;
            if (element.Visibility == Visibility.Collapsed || (popup != null && !popup.IsOpen))
            {
                return Enumerable.Empty<FrameworkElement>();
            }
            return new FrameworkElement[] { element }.Concat(element.Children.SelectMany(Visible));
        }

        /// <summary>
        /// The element named so, else the Button whose Content or Tag is so, else the HubTile whose
        /// Title is so.
        /// </summary>
        private static FrameworkElement Find(PhoneApplicationPage page, string text)
        {
            List<FrameworkElement> elements = Visible(page).ToList();
            return elements.FirstOrDefault(e => e.Name == text)
                ?? elements.OfType<Button>().FirstOrDefault(b => Convert.ToString(b.Content) == text || Convert.ToString(b.Tag) == text)
                ?? (FrameworkElement)elements.OfType<HubTile>().FirstOrDefault(h => h.Title == text);
        }

        private static void Show(PhoneApplicationPage page)
        {
            Console.WriteLine("== " + page.GetType().Name + " ==");
            foreach (FrameworkElement element in Visible(page).Skip(1))
            {
                string text = element is TextBox ? ((TextBox)element).Text
                    : element is TextBlock ? ((TextBlock)element).Text
                    : element is Button ? Convert.ToString(((Button)element).Content)
                    : element is HubTile ? ((HubTile)element).Title
                    : element is ToggleSwitch ? (((ToggleSwitch)element).IsChecked == true ? "On" : "Off")
                    : null;
                if (element.Name != null || text != null || element is ListBox)
                {
                    Console.WriteLine(element.GetType().Name + (element.Name != null ? " " + element.Name : "") + (text != null ? ": " + text : ""));
                }
                ListBox list = element as ListBox;
                if (list != null && list.ItemsSource != null)
                {
                    foreach (object item in list.ItemsSource)
                    {
                        Console.WriteLine("  " + string.Join(", ", item.GetType().GetProperties().Select(p => p.Name + "=" + p.GetValue(item))));
                    }
                }
            }
        }
    }
}
