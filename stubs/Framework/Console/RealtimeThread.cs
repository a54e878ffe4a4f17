// Stand-in for the maker's realtime status thread (Talrelor.DALLENOR.RealtimeThread): while updates
// are enabled, a background thread asks for status (RealTimeThreadEvent) every Interval ms and hands
// the result to the owner control's UI thread (DisplayStatusDataEvent, through BeginInvoke).
using System;
using System.Threading;
using System.Windows.Forms;

namespace Talrelor.DALLENOR
{
    public class RealtimeThread
    {
        /// <summary>Fetches status off the UI thread.</summary>
        public delegate void RealTimeThreadHandler(out object status);

        /// <summary>Shows fetched status on the UI thread.</summary>
        public delegate void DisplayStatusDataHandler(object status);

        /// <summary>Milliseconds between two polls of every realtime thread.</summary>
        public static int Interval = 1000;

        readonly Control owner;
        readonly object sync = new object();
        Thread thread;
        bool enabled;

        public event RealTimeThreadHandler RealTimeThreadEvent;
        public event DisplayStatusDataHandler DisplayStatusDataEvent;

        public RealtimeThread(Control owner)
        {
            this.owner = owner;
            owner.Disposed += delegate { EnableUpdates = false; };
            // A window just made can show status at once: wake the thread for a poll.
            owner.HandleCreated += delegate { lock (sync) Monitor.PulseAll(sync); };
        }

        /// <summary>True starts polling, false stops it after the poll under way.</summary>
        public bool EnableUpdates
        {
            get { lock (sync) return enabled; }
            set
            {
                lock (sync)
                {
                    enabled = value;
                    if (enabled && thread == null)
                    {
                        thread = new Thread(Run);
                        thread.IsBackground = true;
                        thread.Name = "RealtimeThread " + owner.Name;
                        thread.Start();
                    }
                    Monitor.PulseAll(sync);
                }
            }
        }

        void Run()
        {
            // Status can only be shown once the owner has a window: until then the first poll waits
            // (for the window, or one interval), which also lets the owner finish its construction.
            bool first = !owner.IsHandleCreated;
            while (true)
            {
                lock (sync)
                {
                    if (first && enabled)
                        Monitor.Wait(sync, Interval);
                    first = false;
                    if (!enabled)
                    {
                        thread = null;
                        return;
                    }
                }
                Poll();
                lock (sync)
                {
                    if (enabled)
                        Monitor.Wait(sync, Interval);
                }
            }
        }

        void Poll()
        {
            object status = null;
            try
            {
                RealTimeThreadHandler fetch = RealTimeThreadEvent;
                if (fetch != null)
                    fetch(out status);
                DisplayStatusDataHandler display = DisplayStatusDataEvent;
                // A control without a window (not shown yet, or closed) has no UI thread to hand to.
                if (display != null && owner.IsHandleCreated && !owner.IsDisposed)
                    owner.BeginInvoke(display, status);
            }
            catch (Exception e)
            {
                // The owner closing between the check and BeginInvoke, or a failing fetch: the next poll tries again.
                TraceLog.WriteException(e, "RealtimeThread");
            }
        }
    }
}
