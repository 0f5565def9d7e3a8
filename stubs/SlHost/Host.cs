// Stand-in for the Silverlight plug-in: sets up the UI thread's dispatcher, creates the application,
// raises Startup, gives the root visual the plug-in's size and runs the dispatcher loop until stopped.
using System;
using System.Threading;
using System.Windows;
using System.Windows.Threading;

namespace SlHost
{
    public static class Host
    {
        public static SlImage.App Start(double width, double height)
        {
            new Dispatcher();
            SlImage.App app = new SlImage.App();
            app.RaiseStartup();
            FrameworkElement root = (FrameworkElement)app.RootVisual;
            root.Width = width;
            root.Height = height;
            return app;
        }

        static void Main()
        {
            SlImage.App app = Start(1024, 768);
            Console.CancelKeyPress += (sender, e) =>
            {
                e.Cancel = true;
                Deployment.Current.Dispatcher.Stop();
            };
            Console.WriteLine("SlHost: {0} running; Ctrl+C stops it", app.RootVisual.GetType().Name);
            Deployment.Current.Dispatcher.Run(() => false, Timeout.InfiniteTimeSpan);
            app.RaiseExit();
        }
    }
}
