// Stand-in for the Windows Phone 8 SDK and toolkit types (Microsoft.Phone) and the phone's vibration
// motor (Microsoft.Devices), as PanoramaApp2 and its XAML use them.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Navigation;
using System.Xml.Linq;

namespace Microsoft.Phone.Controls
{
    public class PhoneApplicationPage : FrameworkElement
    {
        public NavigationService NavigationService { get; internal set; }
        public NavigationContext NavigationContext { get; internal set; }

        protected internal virtual void OnNavigatedTo(NavigationEventArgs e)
        {
        }

        protected internal virtual void OnNavigatedFrom(NavigationEventArgs e)
        {
        }
    }

    /// <summary>
    /// Shows one page at a time and keeps the pages before it for GoBack.
    /// </summary>
    public class PhoneApplicationFrame : FrameworkElement
    {
        private readonly Stack<PhoneApplicationPage> _BackStack = new Stack<PhoneApplicationPage>();

        /// <summary>
        /// Typed as a page and set only by navigation, whereas the platform frame's Content is an
        /// object that app code can also set.
        /// </summary>
        public PhoneApplicationPage Content { get; private set; }
        public event EventHandler<NavigationEventArgs> Navigated;
        public event EventHandler<NavigationFailedEventArgs> NavigationFailed;

        public bool CanGoBack
        {
            get
            {
                return _BackStack.Count > 0;
            }
        }

        /// <summary>
        /// Makes the page whose XAML (in the app's assembly) is at the path, its x:Class, and
        /// hands it the query string.
        /// </summary>
        public bool Navigate(Uri source)
        {
            string[] parts = source.OriginalString.Split('?');
            Assembly assembly = Application.Current.GetType().Assembly;
            string className;
            using (Stream stream = assembly.GetManifestResourceStream(parts[0].TrimStart('/')))
            {
                if (stream == null)
                {
                    if (NavigationFailed != null)
                    {
                        NavigationFailed(this, new NavigationFailedEventArgs());
                    }
                    return false;
                }
                className = XElement.Load(stream).Attribute(XName.Get("Class", XamlLoader.XamlNamespace)).Value;
            }
            PhoneApplicationPage page = (PhoneApplicationPage)Activator.CreateInstance(assembly.GetType(className));
            page.NavigationService = new NavigationService(this);
            page.NavigationContext = new NavigationContext(parts.Length < 2 ? new Dictionary<string, string>() :
                parts[1].Split('&').Select(pair => pair.Split('=')).ToDictionary(pair => pair[0], pair => Uri.UnescapeDataString(pair[1])));
            if (Content != null)
            {
                _BackStack.Push(Content);
            }
            Show(page);
            return true;
        }

        public void GoBack()
        {
            Show(_BackStack.Pop());
        }

        private void Show(PhoneApplicationPage page)
        {
            NavigationEventArgs e = new NavigationEventArgs();
            if (Content != null)
            {
                Content.OnNavigatedFrom(e);
            }
            Content = page;
            page.OnNavigatedTo(e);
            page.RaiseLoaded();
            if (Navigated != null)
            {
                Navigated(this, e);
            }
        }
    }

    public class TransitionFrame : PhoneApplicationFrame
    {
    }

    public class Panorama : FrameworkElement
    {
        public Brush Background { get; set; }
    }

    public class PanoramaItem : FrameworkElement
    {
    }

    public class HubTile : FrameworkElement
    {
        public string Title { get; set; }
        public ImageSource Source { get; set; }
    }

    /// <summary>
    /// An on/off switch: Checked or Unchecked is raised whenever IsChecked changes; a touch flips it.
    /// </summary>
    public class ToggleSwitch : FrameworkElement
    {
        private bool? _IsChecked = false;

        public event EventHandler<RoutedEventArgs> Checked;
        public event EventHandler<RoutedEventArgs> Unchecked;

        public bool? IsChecked
        {
            get
            {
                return _IsChecked;
            }
            set
            {
                if (value != _IsChecked)
                {
                    _IsChecked = value;
                    // A null value raises Unchecked here, whereas the toolkit's switch raises its
                    // separate Indeterminate event for null.
                    EventHandler<RoutedEventArgs> handler = value == true ? Checked : Unchecked;
                    if (handler != null)
                    {
                        handler(this, new RoutedEventArgs());
                    }
                }
            }
        }

        internal override void Press()
        {
            // A touch only flips IsChecked here; the toolkit's switch also raises a Click event,
            // which this class does not have.
            IsChecked = IsChecked != true;
        }
    }
}

namespace Microsoft.Phone.Shell
{
    /// <summary>
    /// The app's lifetime events, raised by the phone stand-in; made by App.xaml.
    /// </summary>
    public class PhoneApplicationService
    {
        public PhoneApplicationService()
        {
            Current = this;
        }

        public static PhoneApplicationService Current { get; private set; }
        public IdleDetectionMode UserIdleDetectionMode { get; set; }
        public event EventHandler<LaunchingEventArgs> Launching;
        public event EventHandler<ActivatedEventArgs> Activated;
        public event EventHandler<DeactivatedEventArgs> Deactivated;
        public event EventHandler<ClosingEventArgs> Closing;

        internal void RaiseLaunching()
        {
            Raise(Launching, new LaunchingEventArgs());
        }

        internal void RaiseActivated()
        {
            Raise(Activated, new ActivatedEventArgs());
        }

        internal void RaiseDeactivated()
        {
            Raise(Deactivated, new DeactivatedEventArgs());
        }

        internal void RaiseClosing()
        {
            Raise(Closing, new ClosingEventArgs());
        }

        private void Raise<T>(EventHandler<T> handler, T e)
        {
            if (handler != null)
            {
                handler(this, e);
            }
        }
    }

    public enum IdleDetectionMode { Enabled, Disabled }

    public class LaunchingEventArgs : EventArgs
    {
    }

    /// <summary>
    /// It has no IsApplicationInstancePreserved, which the platform's ActivatedEventArgs carries,
    /// so the app cannot tell a resume in memory from a rebuild.
    /// </summary>
    public class ActivatedEventArgs : EventArgs
    {
    }

    public class DeactivatedEventArgs : EventArgs
    {
    }

    public class ClosingEventArgs : EventArgs
    {
    }
}

namespace Microsoft.Devices
{
    /// <summary>
    /// The phone's vibration motor, a device: it prints that it vibrates and for how long.
    /// </summary>
    public class VibrateController
    {
        private static readonly VibrateController _Default = new VibrateController();

        public static VibrateController Default
        {
            get
            {
                return _Default;
            }
        }

        public void Start(TimeSpan duration)
        {
            // Only prints the duration; no device vibrates.
            Console.WriteLine("[Vibrate] " + duration.TotalMilliseconds + " ms");
        }
    }
}
