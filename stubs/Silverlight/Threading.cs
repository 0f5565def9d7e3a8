// Stand-in for Silverlight's System.Windows.Threading: one dispatcher queue for the UI thread, run by
// the host's loop or a test, with a SynchronizationContext that posts to it.
using System;
using System.Collections.Generic;
using System.Threading;

namespace System.Windows.Threading
{
    public class Dispatcher
    {
        internal static Dispatcher ui;

        readonly Queue<Action> queue = new Queue<Action>();
        internal readonly List<DispatcherTimer> timers = new List<DispatcherTimer>();
        bool stopped;

        // Makes the calling thread the UI thread, with no application yet.
        public Dispatcher()
        {
            ui = this;
            Application.Current = null;
            SynchronizationContext.SetSynchronizationContext(new DispatcherSynchronizationContext(this));
        }

        /// <summary>
        /// Nothing is returned, where Silverlight returns a DispatcherOperation. The action runs
        /// later on the thread inside Run.
        /// </summary>
        public void BeginInvoke(Action a)
        {
            lock (queue)
            {
                queue.Enqueue(a);
                Monitor.Pulse(queue);
            }
        }

        public void Stop()
        {
            BeginInvoke(() => stopped = true);
        }

        // Runs queued actions and due timer ticks until Stop, until the condition holds or the time is up.
        public bool Run(Func<bool> until, TimeSpan timeout)
        {
            DateTime end = timeout == Timeout.InfiniteTimeSpan ? DateTime.MaxValue : DateTime.UtcNow + timeout;
            while (!stopped && !until())
            {
                DateTime now = DateTime.UtcNow;
                if (now >= end)
                    break;
                DateTime wake = end;
                Action next = null;
                foreach (DispatcherTimer timer in timers.ToArray())
                    if (timer.due <= now)
                    {
                        timer.due = now + timer.Interval;
                        next = timer.RaiseTick;
                        break;
                    }
                    else if (timer.due < wake)
                        wake = timer.due;
                lock (queue)
                {
                    if (next == null && queue.Count > 0)
                        next = queue.Dequeue();
                    if (next == null)
                    {
                        Monitor.Wait(queue, TimeSpan.FromMilliseconds(Math.Min((wake - now).TotalMilliseconds, 100)));
                        continue;
                    }
                }
                UIElement.Raise(next);
            }
            stopped = false;
            return until();
        }
    }

    class DispatcherSynchronizationContext : SynchronizationContext
    {
        readonly Dispatcher dispatcher;

        public DispatcherSynchronizationContext(Dispatcher dispatcher) { this.dispatcher = dispatcher; }

        public override void Post(SendOrPostCallback d, object state) { dispatcher.BeginInvoke(() => d(state)); }
        public override SynchronizationContext CreateCopy() { return this; }
    }

    /// <summary>
    /// There is no IsEnabled property, which Silverlight's DispatcherTimer has. Ticks come only
    /// while Run is looping.
    /// </summary>
    public class DispatcherTimer
    {
        readonly Dispatcher dispatcher = Dispatcher.ui;
        internal DateTime due;

        public TimeSpan Interval { get; set; }
        public event EventHandler Tick;

        public void Start()
        {
            due = DateTime.UtcNow + Interval;
            if (!dispatcher.timers.Contains(this))
                dispatcher.timers.Add(this);
        }

        public void Stop() { dispatcher.timers.Remove(this); }

        internal void RaiseTick() { Tick?.Invoke(this, EventArgs.Empty); }
    }
}
