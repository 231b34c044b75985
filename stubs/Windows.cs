// Stand-in for the Silverlight part of the Windows Phone 8 platform (System.Windows): only the types
// and members that PanoramaApp2 and its XAML use, each doing its plain work. Nothing is drawn.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Reflection;
using System.Windows.Interop;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Resources;
using System.Windows.Threading;

namespace System.Windows
{
    /// <summary>
    /// The running application: the last one made is Current. Its resources hold the phone theme,
    /// dark unless a caller changes it.
    /// </summary>
    public class Application
    {
        public Application()
        {
            Current = this;
            Resources = new Dictionary<string, object>();
            Resources["PhoneDarkThemeVisibility"] = Visibility.Visible;
            Resources["PhoneAccentColor"] = Color.FromArgb(255, 27, 161, 226);
            Host = new SilverlightHost();
        }

        public static Application Current { get; private set; }
        public Dictionary<string, object> Resources { get; private set; }
        public SilverlightHost Host { get; private set; }
        public UIElement RootVisual { get; set; }
        public event EventHandler<ApplicationUnhandledExceptionEventArgs> UnhandledException;

        /// <summary>
        /// Raises UnhandledException and tells whether a handler marked the exception handled.
        /// </summary>
        internal bool RaiseUnhandledException(Exception exception)
        {
            ApplicationUnhandledExceptionEventArgs e = new ApplicationUnhandledExceptionEventArgs(exception);
            if (UnhandledException != null)
            {
                UnhandledException(this, e);
            }
            return e.Handled;
        }

        /// <summary>
        /// Reads the XAML embedded as "path" in the assembly that "/Assembly;component/path" names
        /// into the component.
        /// </summary>
        public static void LoadComponent(object component, Uri resourceLocator)
        {
            string[] parts = resourceLocator.OriginalString.TrimStart('/').Split(new string[] { ";component/" }, StringSplitOptions.None);
            using (Stream stream = Assembly.Load(parts[0]).GetManifestResourceStream(parts[1]))
            {
                XamlLoader.Load(component, stream);
            }
        }

        /// <summary>
        /// The content file at that path beside the app, or null when there is none.
        /// </summary>
        public static StreamResourceInfo GetResourceStream(Uri uriResource)
        {
            string path = Path.Combine(AppContext.BaseDirectory, uriResource.OriginalString.TrimStart('/'));
            return File.Exists(path) ? new StreamResourceInfo(File.OpenRead(path)) : null;
        }
    }

    public class ApplicationUnhandledExceptionEventArgs : EventArgs
    {
        public ApplicationUnhandledExceptionEventArgs(Exception exception)
        {
            ExceptionObject = exception;
        }

        public Exception ExceptionObject { get; private set; }
        public bool Handled { get; set; }
    }

    public enum Visibility { Visible, Collapsed }

    public class RoutedEventArgs : EventArgs
    {
    }

    public delegate void RoutedEventHandler(object sender, RoutedEventArgs e);

    /// <summary>
    /// The phone's message box: the message is printed.
    /// </summary>
    public static class MessageBox
    {
        public static void Show(string messageBoxText)
        {
            Console.WriteLine("[MessageBox] " + messageBoxText);
        }
    }

    public class UIElement
    {
        public Visibility Visibility { get; set; }
        public event EventHandler<Input.GestureEventArgs> Tap;

        /// <summary>
        /// What a player's touch does to this element; Button and ToggleSwitch do their own.
        /// </summary>
        internal virtual void Press()
        {
            if (Tap != null)
            {
                Tap(this, new Input.GestureEventArgs());
            }
        }
    }

    /// <summary>
    /// An element of a XAML tree. The element a XAML file is read into keeps the names and
    /// bindings of that file; its bindings follow its DataContext.
    /// </summary>
    public class FrameworkElement : UIElement
    {
        internal readonly List<FrameworkElement> Children = new List<FrameworkElement>();
        internal readonly Dictionary<string, object> Names = new Dictionary<string, object>();
        internal readonly List<XamlBinding> Bindings = new List<XamlBinding>();
        private object _DataContext;

        public string Name { get; set; }
        public object Tag { get; set; }
        public event RoutedEventHandler Loaded;

        public Dispatcher Dispatcher
        {
            get
            {
                return Dispatcher.UIThread;
            }
        }

        public object DataContext
        {
            get
            {
                return _DataContext;
            }
            set
            {
                _DataContext = value;
                foreach (XamlBinding binding in Bindings)
                {
                    binding.Update(value);
                }
                INotifyPropertyChanged source = value as INotifyPropertyChanged;
                if (source != null)
                {
                    source.PropertyChanged += (sender, e) =>
                    {
                        foreach (XamlBinding binding in Bindings)
                        {
                            if (binding.Watches(e.PropertyName))
                            {
                                binding.Update(sender);
                            }
                        }
                    };
                }
            }
        }

        public object FindName(string name)
        {
            object element;
            Names.TryGetValue(name, out element);
            return element;
        }

        internal void RaiseLoaded()
        {
            if (Loaded != null)
            {
                Loaded(this, new RoutedEventArgs());
            }
        }
    }
}

namespace System.Windows.Interop
{
    public class SilverlightHost
    {
        private readonly Settings _Settings = new Settings();

        public Settings Settings
        {
            get
            {
                return _Settings;
            }
        }
    }

    public class Settings
    {
        public bool EnableFrameRateCounter { get; set; }
    }
}

namespace System.Windows.Resources
{
    public class StreamResourceInfo
    {
        public StreamResourceInfo(Stream stream)
        {
            Stream = stream;
        }

        public Stream Stream { get; private set; }
    }
}

namespace System.Windows.Input
{
    public class GestureEventArgs : RoutedEventArgs
    {
    }
}

namespace System.Windows.Threading
{
    /// <summary>
    /// The one UI thread: calls queued by BeginInvoke and the ticks of started timers run when the
    /// phone stand-in pumps it.
    /// </summary>
    public class Dispatcher
    {
        internal static readonly Dispatcher UIThread = new Dispatcher();
        internal static readonly List<DispatcherTimer> Timers = new List<DispatcherTimer>();
        private static readonly Queue<Action> _Queue = new Queue<Action>();

        public void BeginInvoke(Action a)
        {
            _Queue.Enqueue(a);
        }

        /// <summary>
        /// Runs every queued call, those they queue included, then ticks each timer that is due.
        /// </summary>
        internal static void Pump()
        {
            RunQueued();
            foreach (DispatcherTimer timer in Timers.ToArray())
            {
                timer.TickIfDue(DateTime.UtcNow);
            }
            RunQueued();
        }

        private static void RunQueued()
        {
            while (_Queue.Count > 0)
            {
                _Queue.Dequeue()();
            }
        }

        internal static void Reset()
        {
            _Queue.Clear();
            Timers.Clear();
        }
    }

    public class DispatcherTimer
    {
        private DateTime _Due;

        public TimeSpan Interval { get; set; }
        public event EventHandler Tick;

        public void Start()
        {
            _Due = DateTime.UtcNow + Interval;
            if (!Dispatcher.Timers.Contains(this))
            {
                Dispatcher.Timers.Add(this);
            }
        }

        public void Stop()
        {
            Dispatcher.Timers.Remove(this);
        }

        internal void TickIfDue(DateTime now)
        {
            if (now >= _Due && Dispatcher.Timers.Contains(this))
            {
                _Due = now + Interval;
                if (Tick != null)
                {
                    Tick(this, EventArgs.Empty);
                }
            }
        }
    }
}

namespace System.Windows.Navigation
{
    /// <summary>
    /// A page's way to its frame.
    /// </summary>
    public class NavigationService
    {
        private readonly Microsoft.Phone.Controls.PhoneApplicationFrame _Frame;

        internal NavigationService(Microsoft.Phone.Controls.PhoneApplicationFrame frame)
        {
            _Frame = frame;
        }

        public bool Navigate(Uri source)
        {
            return _Frame.Navigate(source);
        }

        public void GoBack()
        {
            _Frame.GoBack();
        }
    }

    public class NavigationContext
    {
        internal NavigationContext(IDictionary<string, string> queryString)
        {
            QueryString = queryString;
        }

        public IDictionary<string, string> QueryString { get; private set; }
    }

    public class NavigationEventArgs : EventArgs
    {
    }

    public class NavigationFailedEventArgs : EventArgs
    {
    }
}

namespace System.Windows.Media
{
    public struct Color
    {
        public byte A;
        public byte R;
        public byte G;
        public byte B;

        public static Color FromArgb(byte a, byte r, byte g, byte b)
        {
            return new Color { A = a, R = r, G = g, B = b };
        }

        public override string ToString()
        {
            return string.Format("#{0:X2}{1:X2}{2:X2}{3:X2}", A, R, G, B);
        }
    }

    public class Brush
    {
    }

    public class ImageSource
    {
    }

    public class ImageBrush : Brush
    {
        public ImageSource ImageSource { get; set; }
        public Stretch Stretch { get; set; }
    }

    public enum Stretch { None, Fill, Uniform, UniformToFill }
}

namespace System.Windows.Media.Imaging
{
    public class BitmapImage : ImageSource
    {
        public BitmapImage(Uri uriSource)
        {
            UriSource = uriSource;
        }

        public Uri UriSource { get; private set; }
    }
}

namespace System.Windows.Media.Animation
{
    /// <summary>
    /// An animation: there is nothing to draw, so Begin does nothing.
    /// </summary>
    public class Storyboard
    {
        public void Begin()
        {
        }
    }
}

namespace System.Windows.Controls
{
    public class Button : FrameworkElement
    {
        public object Content { get; set; }
        public event RoutedEventHandler Click;

        internal override void Press()
        {
            if (Click != null)
            {
                Click(this, new RoutedEventArgs());
            }
        }
    }

    public class TextBlock : FrameworkElement
    {
        public string Text { get; set; }
    }

    public class TextBox : FrameworkElement
    {
        private string _Text = "";

        public event EventHandler<TextChangedEventArgs> TextChanged;

        public string Text
        {
            get
            {
                return _Text;
            }
            set
            {
                if (value != _Text)
                {
                    _Text = value;
                    if (TextChanged != null)
                    {
                        TextChanged(this, new TextChangedEventArgs());
                    }
                }
            }
        }
    }

    public class TextChangedEventArgs : RoutedEventArgs
    {
    }

    public class ListBox : FrameworkElement
    {
        public IEnumerable ItemsSource { get; set; }
    }

    public class Grid : FrameworkElement
    {
    }

    public class Canvas : FrameworkElement
    {
    }

    public class StackPanel : FrameworkElement
    {
    }
}

namespace System.Windows.Controls.Primitives
{
    /// <summary>
    /// A panel over the page, shown while IsOpen; its XAML content is its Child.
    /// </summary>
    public class Popup : FrameworkElement
    {
        public bool IsOpen { get; set; }

        public FrameworkElement Child
        {
            get
            {
                return Children.Count > 0 ? Children[0] : null;
            }
        }
    }
}

// Namespaces that src/ imports and never calls: each holds one empty type so that the import compiles.
namespace System.Windows.Ink
{
    public class Stroke
    {
    }
}

namespace System.Windows.Automation
{
    public class AutomationProperties
    {
    }
}

namespace System.Windows.Automation.Peers
{
    public class AutomationPeer
    {
    }
}

namespace System.Windows.Automation.Provider
{
    public interface IInvokeProvider
    {
    }
}
