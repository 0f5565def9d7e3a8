// Stand-in for Silverlight's System.Windows core types: no drawing, no layout. Built from the
// project's calls and Silverlight's documented behaviour; see README.md.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Windows.Input;

namespace System.Windows
{
    public struct Point
    {
        public Point(double x, double y) { X = x; Y = y; }
        public double X { get; set; }
        public double Y { get; set; }
        public static bool operator ==(Point a, Point b) { return a.X == b.X && a.Y == b.Y; }
        public static bool operator !=(Point a, Point b) { return !(a == b); }
        public override bool Equals(object o) { return o is Point && (Point)o == this; }
        public override int GetHashCode() { return X.GetHashCode() ^ Y.GetHashCode(); }
    }

    public struct Rect
    {
        /// <summary>
        /// A negative width or height is kept here. Silverlight's Rect throws ArgumentException for
        /// it.
        /// </summary>
        public Rect(double x, double y, double width, double height) { X = x; Y = y; Width = width; Height = height; }
        public Rect(Point a, Point b)
            : this(Math.Min(a.X, b.X), Math.Min(a.Y, b.Y), Math.Abs(a.X - b.X), Math.Abs(a.Y - b.Y)) { }
        public double X { get; set; }
        public double Y { get; set; }
        public double Width { get; set; }
        public double Height { get; set; }
        public double Left { get { return X; } }
        public double Top { get { return Y; } }
        public double Right { get { return X + Width; } }
        public double Bottom { get { return Y + Height; } }
    }

    public struct Thickness
    {
        public Thickness(double uniform) : this(uniform, uniform, uniform, uniform) { }
        public Thickness(double left, double top, double right, double bottom) { Left = left; Top = top; Right = right; Bottom = bottom; }
        public double Left { get; set; }
        public double Top { get; set; }
        public double Right { get; set; }
        public double Bottom { get; set; }
    }

    public enum Visibility { Visible, Collapsed }
    public enum HorizontalAlignment { Left, Center, Right, Stretch }
    public enum VerticalAlignment { Top, Center, Bottom, Stretch }

    public class RoutedEventArgs : EventArgs { }
    public delegate void RoutedEventHandler(object sender, RoutedEventArgs e);

    public class DependencyObject
    {
        internal object toolTip;
    }

    public class UIElement : DependencyObject
    {
        public Visibility Visibility { get; set; }
        public double Opacity { get; set; } = 1;

        /// <summary>
        /// Each event goes only to this element's handlers. Silverlight routes these mouse events
        /// up through the parents until one is handled.
        /// </summary>
        public event MouseButtonEventHandler MouseLeftButtonDown;
        public event MouseButtonEventHandler MouseLeftButtonUp;
        public event MouseEventHandler MouseMove;
        public event MouseWheelEventHandler MouseWheel;

        /// <summary>
        /// This always reports success and capture changes nothing. In Silverlight, CaptureMouse
        /// can return false, and a captured element gets the moves made outside it.
        /// </summary>
        public bool CaptureMouse() { return true; }
        public void ReleaseMouseCapture() { }

        // Input as the plug-in raises it; a host or a test calls these.
        public void RaiseMouseLeftButtonDown(Point position) { Raise(() => MouseLeftButtonDown?.Invoke(this, new MouseButtonEventArgs(position))); }
        public void RaiseMouseMove(Point position) { Raise(() => MouseMove?.Invoke(this, new MouseEventArgs(position))); }
        public void RaiseMouseLeftButtonUp(Point position) { Raise(() => MouseLeftButtonUp?.Invoke(this, new MouseButtonEventArgs(position))); }
        public bool RaiseMouseWheel(int delta)
        {
            MouseWheelEventArgs e = new MouseWheelEventArgs(delta);
            Raise(() => MouseWheel?.Invoke(this, e));
            return e.Handled;
        }

        internal static void Raise(Action input)
        {
            try { input(); }
            catch (Exception ex) { Application.OnUnhandledException(ex); }
        }
    }

    public class FrameworkElement : UIElement
    {
        readonly Dictionary<string, object> names = new Dictionary<string, object>();

        public double Width { get; set; } = double.NaN;
        public double Height { get; set; } = double.NaN;
        /// <summary>
        /// With no layout, an unset Width takes the parent's ActualWidth, or 0 with no parent.
        /// Margins are not taken off, as Silverlight's layout would do.
        /// </summary>
        public double ActualWidth { get { return !double.IsNaN(Width) ? Width : (Parent as FrameworkElement)?.ActualWidth ?? 0; } }
        public Thickness Margin { get; set; }
        public HorizontalAlignment HorizontalAlignment { get; set; }
        public VerticalAlignment VerticalAlignment { get; set; }
        public DependencyObject Parent { get; internal set; }
        public object DataContext { get; set; }

        public object FindName(string name)
        {
            object found;
            return names.TryGetValue(name, out found) ? found : null;
        }
        internal void RegisterName(string name, object element) { names[name] = element; }

        internal void Adopt(object child)
        {
            FrameworkElement element = child as FrameworkElement;
            if (element != null)
                element.Parent = this;
        }
    }

    public delegate void StartupEventHandler(object sender, StartupEventArgs e);
    public class StartupEventArgs : EventArgs { }

    public class ApplicationUnhandledExceptionEventArgs : EventArgs
    {
        public ApplicationUnhandledExceptionEventArgs(Exception ex, bool handled) { ExceptionObject = ex; Handled = handled; }
        public Exception ExceptionObject { get; set; }
        public bool Handled { get; set; }
    }

    public class Application
    {
        public Application() { Current = this; }

        public static Application Current { get; internal set; }
        public UIElement RootVisual { get; set; }

        public event StartupEventHandler Startup;
        public event EventHandler Exit;
        public event EventHandler<ApplicationUnhandledExceptionEventArgs> UnhandledException;

        public static void LoadComponent(object component, Uri resourceLocator)
        {
            Xaml.LoadComponent(component, resourceLocator);
        }

        // The plug-in's part; the host calls these.
        public void RaiseStartup() { Startup?.Invoke(this, new StartupEventArgs()); }
        public void RaiseExit() { Exit?.Invoke(this, EventArgs.Empty); }

        // An exception that escapes input or a queued action; unless a handler marks it handled it goes on.
        internal static void OnUnhandledException(Exception ex)
        {
            ApplicationUnhandledExceptionEventArgs e = new ApplicationUnhandledExceptionEventArgs(ex, false);
            Application app = Current;
            if (app != null && app.UnhandledException != null)
                app.UnhandledException(app, e);
            if (!e.Handled)
                ExceptionDispatchInfo.Capture(ex).Throw();
        }
    }

    public class Deployment
    {
        public static Deployment Current { get; } = new Deployment();
        public System.Windows.Threading.Dispatcher Dispatcher { get { return System.Windows.Threading.Dispatcher.ui; } }
    }

    public enum MessageBoxButton { OK }
    public enum MessageBoxResult { OK }

    public static class MessageBox
    {
        // There is no page: the message goes to standard error and is answered OK.
        public static MessageBoxResult Show(string messageBoxText, string caption, MessageBoxButton button)
        {
            Console.Error.WriteLine("MessageBox: " + caption + ": " + messageBoxText);
            return MessageBoxResult.OK;
        }
    }
}

namespace System.Windows.Browser
{
    public static class HtmlPage
    {
        public static HtmlWindow Window { get; } = new HtmlWindow();
    }

    public class HtmlWindow
    {
        // There is no page: the script is written to standard error.
        public object Eval(string code)
        {
            Console.Error.WriteLine(code);
            return null;
        }
    }
}

// Namespaces that the project imports and uses nothing from.
namespace System.Windows.Ink { class NamespacePlaceholder { } }
namespace System.Windows.Documents { class NamespacePlaceholder { } }
namespace System.Windows.Media.Animation { class NamespacePlaceholder { } }
