using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;

namespace NationalInstruments.Core
{
   /// <summary>
   /// DispatcherPeriodicUpdateManager is a class that provides a centralized mechanism for generating periodic update events
   /// on the UI dispatcher. It is particularly useful for generating refreshes for Measurement Studio
   /// WPF controls and visualizations. It also keeps track of performance stats.
   /// </summary>
   /// <remarks>
   /// Two timers are used: a fast timer running at background priority, and a slow timer running at normal priority
   /// whose interval is adjusted from the time it takes to update all of the listeners.
   /// </remarks>
   public static class DispatcherPeriodicUpdateManager
   {
      /// <summary>
      /// The performance counter registration.
      /// </summary>
      /// <returns>The platform performance counter registry</returns>
      static PlatformPerformanceCounter RegisterCounters()
      {
         // Add a new category to the system's Performance Counters
         var counter = new PlatformPerformanceCounter("Periodic Update Manager");

         // Add new counters to the Performance Counters
         _updateTimeCounter = counter.AddCounter(
            "Periodic Update Manager Update Time",
            "The Total Time it took to update the data during a timer tick");

         _maxUpdateTimeCounter = counter.AddCounter(
            "Periodic Update Manager Maximum Update Time",
            "The Maximum Total Time it took to update the data during a timer tick");

         _updateIntervalCounter = counter.AddCounter(
            "Periodic Update Manager Update Interval",
            "The total time between data update starts, this is the interval at which we are receiving timer ticks");

         _maxUpdateIntervalCounter = counter.AddCounter(
            "Periodic Update Manager Maximum Update Interval",
            "The maximum time between update starts, this is the interval at which we are receiving timer ticks");

         // Add the new counters to the Performance Counters Category
         counter.Register();
         return counter;
      }

      /// <summary>
      /// The minimum interval of the slow timer.
      /// </summary>
      static double _minSlowTimerInterval = 100;

      /// <summary>
      /// The minimum interval of the fast timer.
      /// </summary>
      static double _defaultFastTimerInterval = 15;

      /// <summary>
      /// The interval at which the fast timer is firing.
      /// </summary>
      static TimeSpan _fastTimerInterval = TimeSpan.FromMilliseconds(_defaultFastTimerInterval);

      /// <summary>
      /// A private dictionary containing the addition information of the object such as: the listener, as its key, and the update condition as the values.
      /// </summary>
      static readonly Dictionary<IPeriodicUpdateListener, PeriodicUpdateCondition> _listeners = new Dictionary<IPeriodicUpdateListener, PeriodicUpdateCondition>();

      /// <summary>
      /// The current slow timer interval.
      /// </summary>
      static double _currentSlowInterval = _minSlowTimerInterval;

      /// <summary>
      /// The current fast timer interval.
      /// </summary>
      static double _currentFastInterval = _defaultFastTimerInterval;

      /// <summary>
      /// The platform performance counter, with the added counters specific to this settings category. 
      /// </summary>
      static readonly PlatformPerformanceCounter _counter = RegisterCounters();

      /// <summary>
      /// The instance of the fast timer.
      /// </summary>
      static PlatformDispatcherTimer _fastTimer;

      /// <summary>
      /// The instance of the slow timer.
      /// </summary>
      static PlatformDispatcherTimer _slowTimer;

      /// <summary>
      ///  The date and time of the last firing of the timer.
      /// </summary>
      static DateTime _lastFireTime;

      /// <summary>
      /// An average of the fast timer.
      /// </summary>
      static double _fastTimerMovingAverage;

      /// <summary>
      /// The current counter for the update time counter.
      /// </summary>
      static int _updateTimeCounter;

      /// <summary>
      /// The current counter for the maximum update time counter.
      /// </summary>
      static int _maxUpdateTimeCounter;

      /// <summary>
      /// The current counter for the update interval counter.
      /// </summary>
      static int _updateIntervalCounter;

      /// <summary>
      ///  The current counter for the maximum update interval counter.
      /// </summary>
      static int _maxUpdateIntervalCounter;

      /// <summary>
      /// Registers an <see cref="IPeriodicUpdateListener"/> to receive timed periodic refresh events
      /// on the UI dispatcher. Registering a listener again resets its update condition.
      /// </summary>
      /// <param name="listener">A pointer to an object that implements IPeriodicUpdateListener</param>
      static readonly List<Task> _pendingNotifications = new List<Task>();

      /// <summary>
      /// Holds the updates back until <paramref name="notification"/>, work that a listener started in an update
      /// (such as a batch sent to a browser), has completed, so notifications do not go out faster than they are
      /// handled.
      /// </summary>
      public static void RegisterNotificationCompletion(Task notification)
      {
         lock (_pendingNotifications)
         {
            _pendingNotifications.Add(notification);
         }
      }

      public static void Register(IPeriodicUpdateListener listener)
      {
         lock (_listeners)
         {
            _listeners[listener] = PeriodicUpdateCondition.OnlyUpdateWithSubscribers;
            // Only the transition from zero to one listener starts the timers. Re-registering an
            // existing listener keeps the count unchanged, so it does not restart them.
            if (_listeners.Count == 1)
            {
               RegisterTimers();
            }
         }
      }

      /// <summary>
      /// Unregister a previously registered <see cref="IPeriodicUpdateListener"/>. The timers
      /// are stopped when no listener remains.
      /// </summary>
      /// <param name="listener">A pointer to an object that implements IPeriodicUpdateListener</param>
      public static void Unregister(IPeriodicUpdateListener listener)
      {
         lock (_listeners)
         {
            _listeners.Remove(listener);
            // Removing a listener that was never registered leaves the count unchanged. The timers
            // are stopped only when the last listener is removed.
            if (_listeners.Count == 0)
            {
               UnregisterTimers();
            }
         }
      }

      /// <summary>
      /// If a control is not bound to anything, we need to update them everytime.
      /// Normally, we only update the controls when their properties change or when others 
      /// are subscribed to it.
      /// </summary>
      /// <param name="listener">A pointer to an object that implements IPeriodicUpdateListener</param>
      public static void UpdateNonBoundForRegisteredListener(IPeriodicUpdateListener listener)
      {
         lock (_listeners)
         {
            // Listeners that are not registered are ignored, so this call never adds a listener or
            // starts the timers.
            if (_listeners.ContainsKey(listener))
            {
               _listeners[listener] = PeriodicUpdateCondition.UpdateAlways;
            }
         }
      }

      /// <summary>
      /// Initializes the two timers needed for the manager. 
      /// Please notice the singleton pattern for the initialization of the timers. 
      /// </summary>
      static void RegisterTimers()
      {
         // Both timers are created on the UI dispatcher even if Register runs on another thread.
         // The Start calls are then marshalled to that dispatcher.
         var dispatcher = PlatformDispatcher.UIDispatcher;
         if (_fastTimer == null)
         {
            _fastTimer = new PlatformDispatcherTimer(_fastTimerInterval, dispatcher, PlatformDispatcherPriority.Background, FastTimerElapsed);
         }

         if (_slowTimer == null)
         {
            _slowTimer = new PlatformDispatcherTimer(
               TimeSpan.FromMilliseconds(_minSlowTimerInterval),
               dispatcher,
               PlatformDispatcherPriority.Normal,
               SlowTimerElapsed);
         }

         StartTimer(_fastTimer);
         StartTimer(_slowTimer);
      }

      /// <summary>
      /// Stops the two timers owned by the manager. 
      /// Resets the counters for the timers. 
      /// </summary>
      static void UnregisterTimers()
      {
         _counter.SetCounterValue(_updateTimeCounter, 0);
         _counter.SetCounterValue(_maxUpdateTimeCounter, 0);
         _counter.SetCounterValue(_updateIntervalCounter, 0);
         _counter.SetCounterValue(_maxUpdateIntervalCounter, 0);
         StopTimer(_fastTimer);
         // The field is cleared at once, even when the Stop call was only queued to the
         // dispatcher. A later Register then creates a new timer instead of reusing the one being
         // stopped.
         _fastTimer = null;

         StopTimer(_slowTimer);
         _slowTimer = null;
      }

      /// <summary>
      /// Obsolete. Do not use.
      /// Test mode is no longer needed. Any call to this method is a compile error,
      /// with a message to remove the call to this method.  
      /// </summary>
      [Obsolete("Test mode is no longer needed. You should delete this call.", true)]
      public static void SwitchToTestMode()
      {
      }

      /// <summary>
      /// Gets whether no listener is registered.
      /// </summary>
      internal static bool IsIdle => _listeners.Any() ==false; 

      /// <summary>
      /// Clears the listeners in the manager.
      /// </summary>
      public static void ClearListeners()
      {
         lock (_listeners)
         {
            // The timers are stopped before the dictionary is emptied, while the lock is still
            // held, so a concurrent Register cannot start timers that are then cleared.
            UnregisterTimers();
            _listeners.Clear();
         }
      }

      /// <summary>
      /// Stops the timer, and invokes the timer if needed.  
      /// </summary>
      /// <param name="timer">The platform dispatcher timer to stop.</param>
      static void StopTimer(PlatformDispatcherTimer timer)
      {
         if (timer == null)
            return;

         if (timer.Dispatcher.CheckAccess())
         {
            timer.Stop();
         }
         else
         {
            // Stop is queued on the timer's dispatcher when called from another thread, because a
            // dispatcher timer must be changed on its own thread. The stop therefore takes effect
            // later, not before this method returns.
            timer.Dispatcher.BeginInvoke(new CheckAsyncOperationValid(PlatformDispatcher.AsyncOperationAlwaysValid), new Action(timer.Stop), "StopTimer");
         }
      }

      /// <summary>
      /// Starts the timer used in the manager, and invokes the timer if needed. 
      /// Starting the timer also sets the date and time of the last firing of the 
      /// timer, which is used to help moderate the fast and slow timers.  
      /// </summary>
      /// <param name="timer">The platform dispatcher timer to start.</param>
      static void StartTimer(PlatformDispatcherTimer timer)
      {
         if (timer == null)
            return;

         if (timer.Dispatcher.CheckAccess())
         {
            timer.Start();
            // _lastFireTime is reset whenever the timer starts, whether the start runs
            // synchronously or is queued to the dispatcher.
            _lastFireTime = DateTime.UtcNow;
         }
         else
         {
            timer.Dispatcher.BeginInvoke(new CheckAsyncOperationValid(PlatformDispatcher.AsyncOperationAlwaysValid), new Action(() =>
            {
               timer.Start();
               _lastFireTime = DateTime.UtcNow;
            }), "StartTimer");
         }
      }

      /// <summary>
      /// Sets the interval of the input timer, and invokes the timer if needed. 
      /// </summary>
      /// <param name="timer">The platform dispatcher timer, which the interval is set for. </param>
      /// <param name="interval">The interval that the timer should be set to.</param>
      static void SetTimerInterval(PlatformDispatcherTimer timer, double interval)
      {
         if (timer == null)
            return;

         if (timer.Dispatcher.CheckAccess())
         {
            timer.Interval = TimeSpan.FromMilliseconds(interval);
         }
         else
         {
            timer.Dispatcher.BeginInvoke(new CheckAsyncOperationValid(PlatformDispatcher.AsyncOperationAlwaysValid), new Action(() =>
            {
               timer.Interval = TimeSpan.FromMilliseconds(interval);
            }), "SetTimerInterval");
         }
      }

      /// <summary>
      /// Sets the interval of the slow timer.  
      /// </summary>
      /// <param name="interval">The interval that the timer should be set to.</param>
      /// <param name="resetInteval">Determine if the current interval value needs to be reset.</param>
      static void SetSlowInterval(double interval, bool resetInteval)
      {
         // The interval is never below the minimum of the slow timer, and the timer
         // is only changed when the interval differs or a reset is requested.
         if (interval < _minSlowTimerInterval)
         {
            interval = _minSlowTimerInterval;
         }

         // Differences of 0.1 ms or less are ignored, so the timer is not touched on every tick. A
         // reset forces the write even when the value is unchanged. The non-short-circuit | is
         // needed so both sides are always evaluated.
         if (Math.Abs(_currentSlowInterval - interval) > 0.1 | resetInteval)
         {
            _currentSlowInterval = interval;
            SetTimerInterval(_slowTimer, _currentSlowInterval);
         }
      }

      /// <summary>
      /// Sets the interval of the fast timer.  
      /// </summary>
      /// <param name="interval">The interval that the timer should be set to.</param>
      /// <param name="resetInteval">Determine if the current interval value needs to be reset.</param>
      static void SetFastInterval(double interval, bool resetInteval)
      {
         // See note in SetSlowInterval for more information about these numbers. 
         if (interval < _defaultFastTimerInterval)
         {
            interval = _defaultFastTimerInterval;
         }

         if (Math.Abs(_currentFastInterval - interval) > 0.1 | resetInteval)
         {
            _currentFastInterval = interval;
            SetTimerInterval(_fastTimer, _currentFastInterval);
         }
      }

      /// <summary>
      /// Handles the event of the fast timer elapsing. 
      /// </summary>
      /// <param name="sender">The source of the event (the timer).</param>
      /// <param name="e">The event args for this timer.</param>
      static void FastTimerElapsed(object sender, EventArgs e)
      {
         // Each fast tick resets the slow timer to its minimum interval. This undoes any back-off
         // from an expensive slow pass as long as the background-priority fast timer keeps getting
         // to run.
         SetSlowInterval(_minSlowTimerInterval, true);
         FireNotifications();
      }

      /// <summary>
      ///  Handles the event of the slow timer elapsing. 
      /// </summary>
      /// <param name="sender">The source of the event (the timer).</param>
      /// <param name="e">The event args for this timer.</param>
      static void SlowTimerElapsed(object sender, EventArgs e)
      {
         // Skip this tick while input is pending.
         if (NativeMessagePump.CheckForPendingInputEvents(false))
         {
            // No interval change happens on a skipped tick, so the slow timer keeps its current
            // period.
            return;
         }

         // Each pass is given about twice its own update time, rounded down to a multiple of 100
         // ms. For example, an update taking 160 ms gives 320 / 100 = 3.2, truncated to 3, so 300
         // ms. Anything below 50 ms gives 0, which SetSlowInterval raises to the 100 ms minimum.
         SetSlowInterval((int)(FireNotifications() * 2 / 100) * 100, false);
      }

      /// <summary>
      /// Loop through all of the listeners and update them.
      /// The method returns the number of milleseconds it takes to update them.
      /// </summary>
      /// <returns>How long it takes to update all of the listeners, in ms.</returns>
      static double FireNotifications()
      {
         var stopwatch = new Stopwatch();
         stopwatch.Start();
         var currentTime = DateTime.UtcNow;
         // This is the time since the previous notification from either timer, not from one timer
         // alone.
         var ellapsedTime = (currentTime - _lastFireTime).TotalMilliseconds;

         _counter.UpdateMaxCounter(_maxUpdateIntervalCounter, (long)ellapsedTime);
         _counter.SetCounterValue(_updateIntervalCounter, (long)ellapsedTime);

         _lastFireTime = currentTime;

         // The moving average must be updated before the listeners run, so it measures tick
         // spacing and not update cost.
         CalculateMovingAverage(ellapsedTime);

         lock (_pendingNotifications)
         {
            _pendingNotifications.RemoveAll(notification => notification.IsCompleted);
            if (_pendingNotifications.Count != 0)
            {
               return stopwatch.Elapsed.TotalMilliseconds;
            }
         }

         // Copy the listeners so they are updated outside of the lock.
         List<KeyValuePair<IPeriodicUpdateListener, PeriodicUpdateCondition>> listeners;
         lock (_listeners)
         {
            // A snapshot is taken so listeners can Register or Unregister during Update without
            // changing the collection while it is being enumerated. A listener removed meanwhile
            // may still get one more update.
            listeners = _listeners.ToList();
         }

         foreach (KeyValuePair<IPeriodicUpdateListener, PeriodicUpdateCondition> entry in listeners)
         {
            entry.Key.Update(entry.Value);
         }

         // Update the time counter
         stopwatch.Stop();

         var time = stopwatch.Elapsed.TotalMilliseconds;

         _counter.UpdateMaxCounter(_maxUpdateTimeCounter, (long)time);
         // The update-time counter is stored times 100, so it carries hundredths of a millisecond.
         // The maximum counter is in whole milliseconds.
         _counter.SetCounterValue(_updateTimeCounter, (long)(time * 100));
         return time;
      }

      /// <summary>
      /// Calculate the moving average of the timer.
      /// A missed render is logged when the average exceeds twice the fast interval.
      /// </summary>
      /// <param name="ellapsedTime">The time since the previous firing, in ms.</param>
      static void CalculateMovingAverage(double ellapsedTime)
      {
         // The first sample seeds the average, so it does not climb up from zero.
         if (_fastTimerMovingAverage == 0)
         {
            _fastTimerMovingAverage = ellapsedTime;
         }

         // This is an exponential average with weight 1/20 on each new sample. For example, an
         // average of 15 ms followed by a 35 ms tick gives 15 - 0.75 + 1.75 = 16 ms.
         _fastTimerMovingAverage -= _fastTimerMovingAverage / 20;
         _fastTimerMovingAverage += ellapsedTime / 20;
         // A missed render is logged on every tick while the average stays above twice the current
         // fast interval, for example above 30 ms at the default 15 ms.
         if (_fastTimerMovingAverage > _currentFastInterval * 2)
         {
            CoreEventSource.Log.MissedRender(ellapsedTime, _currentFastInterval);
         }
      }
   }
}
