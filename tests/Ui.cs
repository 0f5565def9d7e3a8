/*
 * Test helpers that run a test body on a separate thread and rethrow any exception it threw on the
 * calling thread, and wait on the current deployment's dispatcher for a condition with a timeout
 * in seconds. They also start the image service on a new temporary copy of the sample files, and
 * route standard error into a writer the test can read.
 */
using System;
using System.IO;
using System.ServiceModel;
using System.Threading;
using System.Windows;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true, MaxParallelThreads = -1)]

namespace Tests
{
    static class Ui
    {
        // Runs a test on a thread of its own, which the test makes the UI thread.
        public static void OnUiThread(Action test)
        {
            Exception failure = null;
            Thread thread = new Thread(() =>
            {
                try { test(); }
                catch (Exception ex) { failure = ex; }
            });
            thread.Start();
            // Join blocks until the test body ends, so failure is fully written before it is
            // checked.
            thread.Join();
            if (failure != null)
                throw new Exception(failure.Message, failure);
        }

        public static bool RunUntil(Func<bool> condition, double seconds = 10)
        {
            return Deployment.Current.Dispatcher.Run(condition, TimeSpan.FromSeconds(seconds));
        }

        // The image service on a copy of the sample folder.
        public static ServiceHost StartService(out string folder)
        {
            // A fresh GUID per call gives each service its own folder, so tests never share or
            // overwrite copied files.
            folder = Path.Combine(Path.GetTempPath(), "slimage-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            foreach (string file in Directory.GetFiles(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "samples")))
                File.Copy(file, Path.Combine(folder, Path.GetFileName(file)));
            return SlSvc.Service.Start(folder);
        }

        public static StringWriter CaptureErrors()
        {
            StringWriter errors = new StringWriter();
            // The redirect stays in effect after this returns, so later error output in the
            // process also lands in this writer.
            Console.SetError(errors);
            return errors;
        }
    }
}
