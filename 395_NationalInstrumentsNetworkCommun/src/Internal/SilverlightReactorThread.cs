/*
 * Runs timers and queued notification callbacks on one background thread, under a critical section
 * shared with callers. The constructor starts the thread. ThreadProc wakes when the event is
 * signalled or after at most one tick, then takes the mutex. It fires every timer whose fire time
 * has passed, in order, from a linked list kept sorted by fire time, and puts timers that may
 * recur back into the list. It then runs queued notifiers with the mutex released. ScheduleTimer,
 * CancelTimer and ScheduleNotification take no lock themselves, while ThreadProc reads the same
 * collections under Mutex.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Threading;

namespace NationalInstruments.NetworkCommunication.LogosXT.Internal
{
    internal class SilverlightReactorThread : IDisposable
    {
        /// <summary>
        /// Longest the loop waits before rechecking, so timers are polled at least every 10 ms even
        /// when nothing signals the event.
        /// </summary>
        const int TickMilliseconds = 10;

        /// <summary>
        /// Guards the timer and notifier collections and _shutdown, and is exposed through Mutex so
        /// callers can hold the same lock.
        /// </summary>
        private LogosXT.DSC.OSDependencies.CriticalSection _mutex;
        private Thread _runReactor;
        private AutoResetEvent _evt;

        /// <summary>
        /// Time of the previous timer pass, compared with the current time to detect the clock
        /// moving backwards.
        /// </summary>
        private DateTime _lastFireTime;

        private List<LogosXTTimer> _allTimers;
        /// <summary>
        /// Pending timers sorted ascending by FireTime, so First is always the next one due.
        /// </summary>
        private LinkedList<LogosXTTimer> _timersToFire;
        private Queue<NotifierDelegate> _notifiers;

        private bool _shutdown;

        internal delegate void NotifierDelegate();

        internal SilverlightReactorThread(LogosXT.DSC.OSDependencies.CriticalSection mutex)
        {
            _mutex = mutex;

            _evt = new AutoResetEvent(false);

            _lastFireTime = DateTime.UtcNow;

            _allTimers = new List<LogosXTTimer>();
            _timersToFire = new LinkedList<LogosXTTimer>();
            _notifiers = new Queue<NotifierDelegate>();

            _shutdown = false;

            _runReactor = new Thread(ThreadProc);
            _runReactor.Name = "Logos XT Reactor Thread";
            _runReactor.Start();
        }

        public void Dispose()
        {
            // The flag check and set happen under the mutex, so only the first call proceeds and
            // later calls return at once.
            using (LogosXT.DSC.OSDependencies.CriticalSection.Guard guard = new LogosXT.DSC.OSDependencies.CriticalSection.Guard(_mutex))
            {
                if (_shutdown)
                {
                    return;
                }

                _shutdown = true;
                _evt.Set();
            }

            // Joining from the reactor thread itself, for example inside a callback, would wait on
            // its own exit forever, so the join is skipped there.
            if (Thread.CurrentThread != _runReactor)
            {
                _runReactor.Join();
            }
            // The event is closed only after the thread has stopped waiting on it, unless Dispose
            // ran on the reactor thread.
            _evt.Close();
            GC.SuppressFinalize(this);
        }

        internal LogosXT.DSC.OSDependencies.CriticalSection Mutex
        {
            get { return _mutex; }
        }

        internal void ScheduleTimer(LogosXTTimer newTimer)
        {
            if (_shutdown)
            {
                return;
            }

            _allTimers.Add(newTimer);
            // The fire time is recalculated inside the insert before the timer is placed in the
            // sorted list.
            InsertTimerIntoPriorityQueue(new LinkedListNode<LogosXTTimer>(newTimer));
        }

        internal void CancelTimer(LogosXTTimer timer)
        {
            if (_shutdown)
            {
                return;
            }

            _allTimers.Remove(timer);
            // Both removals compare by value and scan linearly, removing the first match.
            _timersToFire.Remove(timer);
        }

        internal void ScheduleNotification(NotifierDelegate notifier)
        {
            if (_shutdown)
            {
                return;
            }

            _notifiers.Enqueue(notifier);
            // Signalling wakes the thread at once instead of letting the notifier wait out the
            // rest of the tick.
            _evt.Set();
        }

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Exceptions are logged; Policy is to not accept exceptions from callbacks and not to leak exceptions into C# worker threads")]
        private void ThreadProc()
        {
            try
            {
                int waitTimeMilliseconds = TickMilliseconds;

                for(;;)
                {
                    // The AutoResetEvent resets itself, so one Set wakes exactly one pass of the
                    // loop.
                    _evt.WaitOne(waitTimeMilliseconds);

                    using (LogosXT.DSC.OSDependencies.CriticalSection.Guard guard = new LogosXT.DSC.OSDependencies.CriticalSection.Guard(_mutex))
                    {
                        if (_shutdown)
                        {
                            return;
                        }

                        waitTimeMilliseconds = TickMilliseconds;

                        if (_allTimers.Count > 0)
                        {
                            DateTime now = DateTime.UtcNow;
                            if (DateTime.Compare(now, _lastFireTime) < 0)
                            {
                                // if time has gone backwards (DST adjustment or manual clock adjustment or whatever) fixup all pending timers
                                // if recurring or relative timers don't get fixed up, then we process one firing event for every clock tick the clock has 
                                // gone ahead. Anticipating clients not wanting that behavior, we auto-fixup here.
                                FixupFireTimes(_lastFireTime - now);
                            }

                            while (_timersToFire.Count > 0)
                            {
                                LinkedListNode<LogosXTTimer> node = _timersToFire.First;

                                // Since the list is sorted, the first timer that is not yet due
                                // ends the scan.
                                if (DateTime.Compare(now, node.Value.FireTime) >= 0)
                                {
                                    // The node is detached before OnTick so the same node can be
                                    // reinserted if the timer recurs.
                                    _timersToFire.RemoveFirst();      

                                    bool mayOccurAgain = node.Value.OnTick();
                                    // OnTick runs under the mutex and may have shut the reactor
                                    // down, so nothing more is touched after that.
                                    if (_shutdown)
                                    {
                                        return;
                                    }

                                    if (mayOccurAgain)
                                    {
                                        InsertTimerIntoPriorityQueue(node);
                                    }
                                    else
                                    {
                                        _allTimers.Remove(node.Value);
                                    }
                                }
                                else
                                {
                                    // A timer due in 4 ms gives a 4 ms wait and one due in 30 ms
                                    // gives 10 ms. A gap under 1 ms truncates to 0, so the next
                                    // wait returns immediately.
                                    waitTimeMilliseconds = Math.Min(TickMilliseconds, (int) (node.Value.FireTime - now).TotalMilliseconds);
                                    break;
                                }
                            }

                            _lastFireTime = now;
                        }

                        while (_notifiers.Count > 0)
                        {
                            NotifierDelegate notifier = _notifiers.Dequeue();

                            // The mutex is released while the callback runs and retaken
                            // afterwards, so the queue count and _shutdown are rechecked under the
                            // lock.
                            using (LogosXT.DSC.OSDependencies.CriticalSection.Unguard unguard = new LogosXT.DSC.OSDependencies.CriticalSection.Unguard(_mutex))
                            {
                                notifier();
                            }

                            if (_shutdown)
                            {
                                return;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception ends the thread after it is logged. Timers and notifiers are not
                // processed after that.
                TraceTags.UnhandledException("SilverlightReactorThread.ThreadProc", ex);
            }
        }

        /// <summary>
        /// delta is how far the clock went back. Only timers still in the pending list are shifted.
        /// </summary>
        private void FixupFireTimes(TimeSpan delta)
        {
            foreach (var timer in _timersToFire)
            {
                timer.FixupFireTime(delta);
            }
        }

        private void InsertTimerIntoPriorityQueue(LinkedListNode<LogosXTTimer> newTimerNode)
        {
            DateTime fireTime = newTimerNode.Value.ReCalculateFireTime();
            for (LinkedListNode<LogosXTTimer> node = _timersToFire.First; node != null; node = node.Next)
            {
                // Strictly later fire times win, so a new timer goes after existing timers with an
                // equal time. With pending times 5, 7, 7, 9, a new 7 lands before the 9.
                if (DateTime.Compare(node.Value.FireTime, fireTime) > 0)
                {
                    _timersToFire.AddBefore(node, newTimerNode);
                    return;
                }
            }

            _timersToFire.AddLast(newTimerNode);
        }
    }
}
