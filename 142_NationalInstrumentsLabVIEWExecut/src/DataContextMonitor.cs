/*
 * Periodically tells every registered data context to fire its change events. It is driven both by
 * WPF's per-frame CompositionTarget.Rendering event and by a one-second DispatcherTimer. The first
 * Register attaches both sources and the last Unregister detaches them. Both sources end in
 * FireNotifications, which snapshots the list under a lock before calling out.
 */
using System;
using System.Collections.Generic;
using System.Windows.Media;
using System.Windows.Threading;
using NationalInstruments.LabVIEW.ExecutionFramework.Interfaces;

namespace NationalInstruments.LabVIEW.ExecutionFramework
{
    internal static class DataContextMonitor
    {
        private static TimeSpan _timerInterval = new TimeSpan(0, 0, 1);
        private static DispatcherTimer _timer = null;
        private static EventHandler _callback = new EventHandler(RenderingCallback);
        //By using the list instead of a threadsafe collection, we remove dependency on /unsafe
        //Everyone using DataContextMonitor should have the dispatcher as its parent, so good
        //chance of non-contention.
        private static List<IDataContext> _contexts = new List<IDataContext>();

        static DataContextMonitor()
        {
            _timer = new DispatcherTimer();
            _timer.Interval = _timerInterval;
            _timer.Tick += TimerElapsed;
        }

        public static void Register(IDataContext context)
        {
            lock (_contexts)
            {
                _contexts.Add(context);
                // Handlers are attached only on the change from zero to one context, so later
                // registrations don't subscribe again. Registering the same context twice adds it
                // to the list twice.
                if (_contexts.Count == 1)
                {
                    CompositionTarget.Rendering += _callback;
                    _timer.Start();
                }
            }
        }

        public static void Unregister(IDataContext context)
        {
            lock (_contexts)
            {
                _contexts.Remove(context);
                if (_contexts.Count == 0)
                {
                    CompositionTarget.Rendering -= _callback;
                    _timer.Stop();
                }
            }
        }

        private static void TimerElapsed(object sender, EventArgs e)
        {
            FireNotifications();
        }

        private static void RenderingCallback(object sender, EventArgs e)
        {
            FireNotifications();
            //Restart the timer...
            _timer.Interval = _timerInterval;
        }

        private static void FireNotifications()
        {
            IList<IDataContext> fireList;
            lock (_contexts)
            {
                // Callbacks run on this copy outside the lock, so contexts added or removed while
                // firing take effect on the next round.
                fireList = _contexts.ToArray();
            }
            foreach (IDataContext context in fireList)
            {
                context.FireDataContextChangedEvents();
            }
        }
    }
}
