namespace NationalInstruments.Restricted
{
  using System;
  using System.Collections.Concurrent;
  using System.Collections.Generic;
  using System.ComponentModel;
  using System.Globalization;
  using System.Linq;
  using System.Threading;

  using NationalInstruments.Internal;
  using NationalInstruments.Logging;

  /// <summary>
  /// Defines a helper class to send NationalInstruments.Logging.NILogMessage instances to interested parties.
  /// </summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  public static class NILog
  {
    /// <summary>
    /// Represents the maximum number of formatted but unprocessed NILogMessage items we can retain in the buffer.
    /// </summary>
    internal const int MaximumUnprocessedMessages = 1024;

    /// <summary>
    /// Called to decide if a message coming from the current location and having the passed level is worth processing
    /// by logging code.
    /// </summary>
    /// <param name="level">Log message level of attempted message.</param>
    /// <returns>True if the log is set to process messages of given level.</returns>
    public static bool IsLevelEnabled(NILogMessageLevel level)
    {
      // Reading the singleton once keeps the null check and the level read on the same dispatcher,
      // even if the last logger unregisters in between. With no dispatcher, nothing is enabled.
      LogDispatcher dispatcher = LogDispatcher.Instance;
      // A dispatcher exists only while at least one logger is registered, and its MinimumLevel is
      // the lowest level of any registration. A message passes here if any logger could want it;
      // each logger filters again on the dispatch thread.
      return dispatcher != null && level >= dispatcher.MinimumLevel;
    }

    /// <summary>
    /// Adds this logger to the logging infrastructure. A log should be added only once.
    /// </summary>
    /// <param name="logger">Logger to add.</param>
    /// <param name="minimumLevel">The minimum log level.</param>
    /// <returns>A registration expression to unregister this logger.</returns>
    internal static ILoggerRegistration RegisterLogger(
      NILoggerBase logger,
      NILogMessageLevel minimumLevel)
    {
      // Validation runs before the dispatcher lock is taken, so a null logger or undefined level
      // throws without creating the dispatcher.
      logger.GuardParam("logger").NotNull();
      minimumLevel.GuardParam("minimumLevel").EnumIsDefined();

      // Registering a logger that is already registered does not add a second entry. It updates
      // the existing registration's level and returns that same registration object.
      return LogDispatcher.RegisterLoggerCore(logger, minimumLevel);
    }

    /// <summary>
    /// Send a message to the logging infrastructure.
    /// </summary>
    /// <param name="level">The message level.</param>
    /// <param name="category">The message category.</param>
    /// <param name="message">The message content.</param>
    private static void SendMessage(NILogMessageLevel level, string category, string message)
    {
      // The dispatcher may be torn down between the level check and this call, so it is fetched
      // again and a null result drops the message.
      var dispatcher = LogDispatcher.Instance;
      if (null != dispatcher)
      {
        var logMessage = new NILogMessage(level, category, message);
        dispatcher.QueueMessage(logMessage);
      }
    }

    /// <summary>
    /// Send a message to the logging infrastructure.
    /// </summary>
    /// <param name="level">The message level.</param>
    /// <param name="category">The message category.</param>
    /// <param name="message">The message content.</param>
    public static void Message(NILogMessageLevel level, string category, string message)
    {
      if (IsLevelEnabled(level))
      {
        SendMessage(level, category, message);
      }
    }

    /// <summary>
    /// Send a message to the logging infrastructure.
    /// </summary>
    /// <param name="level">The message level.</param>
    /// <param name="category">The message category.</param>
    /// <param name="format">The message content.</param>
    /// <param name="arg1">First formatting argument.</param>
    public static void Message(NILogMessageLevel level, string category, string format, object arg1)
    {
      if (IsLevelEnabled(level))
      {
        // A null format or argument becomes the literal text "<null>" instead of failing inside
        // string.Format. A format error such as "{1}" with one argument still throws
        // FormatException to the caller.
        var message = string.Format(CultureInfo.InvariantCulture, format ?? "<null>", arg1 ?? "<null>");
        SendMessage(level, category, message);
      }
    }

    /// <summary>
    /// Send a message to the logging infrastructure.
    /// </summary>
    /// <param name="level">The message level.</param>
    /// <param name="category">The message category.</param>
    /// <param name="format">The message content.</param>
    /// <param name="arg1">First formatting argument.</param>
    /// <param name="arg2">Second formatting argument.</param>
    public static void Message(NILogMessageLevel level, string category, string format, object arg1, object arg2)
    {
      if (IsLevelEnabled(level))
      {
        // Same null substitution as the one-argument overload, applied to each argument
        // separately.
        var message = string.Format(CultureInfo.InvariantCulture, format ?? "<null>", arg1 ?? "<null>", arg2 ?? "<null>");
        SendMessage(level, category, message);
      }
    }

    /// <summary>
    /// Send a message to the logging infrastructure.
    /// </summary>
    /// <param name="level">The message level.</param>
    /// <param name="category">The message category.</param>
    /// <param name="format">The message content.</param>
    /// <param name="arg1">First formatting argument.</param>
    /// <param name="arg2">Second formatting argument.</param>
    /// <param name="arg3">Third formatting argument.</param>
    public static void Message(NILogMessageLevel level, string category, string format, object arg1, object arg2, object arg3)
    {
      if (IsLevelEnabled(level))
      {
        // Same null substitution as the one-argument overload, applied to each argument
        // separately.
        var message = string.Format(CultureInfo.InvariantCulture, format ?? "<null>", arg1 ?? "<null>", arg2 ?? "<null>", arg3 ?? "<null>");
        SendMessage(level, category, message);
      }
    }

    /// <summary>
    /// Send a message to the logging infrastructure.
    /// </summary>
    /// <param name="level">The message level.</param>
    /// <param name="category">The message category.</param>
    /// <param name="format">The message content.</param>
    /// <param name="args">Formatting arguments.</param>
    public static void Message(NILogMessageLevel level, string category, string format, params object[] args)
    {
      if (IsLevelEnabled(level))
      {
        // This loop writes "<null>" into the caller's array, so an array passed directly will have
        // those entries changed. A null args array or a null format is not replaced here and
        // fails.
        for (int index = 0; index < args.Length; index++)
        {
          if (null == args[index])
          {
            args[index] = "<null>";
          }
        }

        // Unlike the fixed-arity overloads, format is passed through unchanged, so a null format
        // throws.
        var message = string.Format(CultureInfo.InvariantCulture, format, args);
        SendMessage(level, category, message);
      }
    }

    /// <summary>
    /// Defines a registration expression that can unregister the provided logger from receiving log messages.
    /// </summary>
    private sealed class LoggerRegistration : ILoggerRegistration
    {
      /// <summary>
      /// The registered logger instance.
      /// </summary>
      private readonly NILoggerBase logger;

      /// <summary>
      /// The dispatcher associated with this registration.
      /// </summary>
      private LogDispatcher dispatcher;

      /// <summary>
      /// Initializes a new instance of the LoggerRegistration class.
      /// </summary>
      /// <param name="dispatcher">The dispatcher.</param>
      /// <param name="logger">The logger expression to unregister upon disposal.</param>
      /// <param name="minimumLevel">The initial minimum log level.</param>
      public LoggerRegistration(
        LogDispatcher dispatcher,
        NILoggerBase logger,
        NILogMessageLevel minimumLevel)
      {
        // The dispatcher reference doubles as the active flag: Dispose clears it, and a cleared
        // reference means unregistered.
        this.logger = logger;
        this.dispatcher = dispatcher;
        this.MinimumLevel = minimumLevel;
      }

      /// <summary>
      /// Gets a value indicating whether this registration is still active.
      /// </summary>
      public bool IsRegistered
      {
        // This becomes false after the first Dispose, even if the dispatcher still has other
        // loggers.
        get { return null != this.dispatcher; }
      }

      /// <summary>
      /// Gets the registered logger.
      /// </summary>
      public NILoggerBase Logger
      {
        get { return this.logger; }
      }

      /// <summary>
      /// Gets or sets the minimum log level this registration will record.
      /// </summary>
      public NILogMessageLevel MinimumLevel { get; set; }

      /// <summary>
      /// Removes the registration of this logger from the logging infrastructure.
      /// </summary>
      public void Dispose()
      {
        // acquire dispatcher interlocked
        LogDispatcher dispatcher = Interlocked.CompareExchange(ref this.dispatcher, null, this.dispatcher);

        // unregister if dispatching is still active
        if (null != dispatcher)
        {
          // The compare-exchange swaps in null and hands back the previous reference, so only one
          // of several concurrent Dispose calls gets a non-null dispatcher and unregisters. Later
          // calls do nothing.
          dispatcher.UnregisterLogger(this);
        }
      }

      /// <summary>
      /// Returns the string representation for this object.
      /// </summary>
      /// <returns>A string representation.</returns>
      public override string ToString()
      {
        // wrap the provided string in a Format call
        return "Registration: Logger={0}, MinimumLevel={1}"
          .FormatWithCurrentCulture(this.Logger, this.MinimumLevel);
      }
    }

    /// <summary>
    /// Threaded mechanism for dispatching NILogMessage items to all registered consumers in NILog.
    /// </summary>
    private sealed class LogDispatcher
    {
      /// <summary>
      /// Synchronizes registration and unregistration operations.
      /// </summary>
      private static readonly object synchronizationObject = new object();

      /// <summary>
      /// The true singleton instance unique to each AppDomain.
      /// </summary>
      /// <remarks>
      /// The instance is only created when there at least one registered logger.
      /// </remarks>
      private static LogDispatcher instance;

      /// <summary>
      /// Threadsafe collection used to queue messages for output in a bounded buffer.
      /// </summary>
      private readonly BlockingCollection<NILogMessage> queue = new BlockingCollection<NILogMessage>(MaximumUnprocessedMessages);

      /// <summary>
      /// Thread used to dequeue log items and send to the loggers.
      /// </summary>
      private Thread dispatchThread;

      /// <summary>
      /// Map of all registered loggers.
      /// </summary>
      private readonly Dictionary<int, LoggerRegistration> registrations = new Dictionary<int, LoggerRegistration>();

      /// <summary>
      /// Track the "unique" keys assigned to loggers for their registrations.
      /// </summary>
      private int nextRegistrationKey;

      /// <summary>
      /// Counts register and unregister operations so the dispatch thread knows when to refresh its cached registrations.
      /// </summary>
      private int registrationVersion;

      /// <summary>
      /// The current found minimum of all registered loggers minimum log levels.
      /// </summary>
      private NILogMessageLevel minimumLevel = NILogMessageLevel.Error;

      /// <summary>
      /// Initializes a new instance of the LogDispatcher class.
      /// </summary>
      private LogDispatcher()
      {
      }

      /// <summary>
      /// Gets the singleton instance.
      /// </summary>
      public static LogDispatcher Instance
      {
        get
        {
          // The interlocked read gives a fresh value of the field, which register and unregister
          // replace from other threads. The plain null test beforehand skips the interlocked
          // operation when logging is off.
          return (null != instance) ? Interlocked.CompareExchange(ref instance, null, null) : null;
        }
      }

      /// <summary>
      /// Gets the global log message filter.
      /// </summary>
      public NILogMessageLevel MinimumLevel
      {
        get { return this.minimumLevel; }
      }

      /// <summary>
      /// Adds the provided logger to this dispatcher. Duplicate registrations receive separate callback delegates.
      /// </summary>
      /// <param name="logger">Logger to add.</param>
      /// <param name="loggerMinimumLevel">The initial minimum log level.</param>
      /// <returns>An expression token used to unregister the logger.</returns>
      public static ILoggerRegistration RegisterLoggerCore(NILoggerBase logger, NILogMessageLevel loggerMinimumLevel)
      {
        // Both values are assigned under the lock, but the logger callbacks further down run
        // outside it. A logger's OnRegister can therefore log or register without deadlocking on
        // synchronizationObject.
        LoggerRegistration registration;
        NILogMessageLevel? previousLevel;

        lock (synchronizationObject)
        {
          // Singleton -- valid to assume not null
          var dispatcher = instance;

          // create the global log dispatcher and dispatch thread lazily
          if (null == dispatcher)
          {
            // Creation happens only under synchronizationObject, so exactly one dispatcher is
            // made. The compare-exchange publishes the reference for lock-free readers in
            // Instance.
            Interlocked.CompareExchange(ref instance, new LogDispatcher(), null);
            dispatcher = instance;
          }

          // must create registration here under same lock to prevent unregister before RegisterLogger returns
          // Note: the registration is guaranteed to be in a valid state before the reference escapes this method.
          if (logger.RegistrationKey.TryGetValue(out int key))
          {
            // The key stored on the logger must still be in this dispatcher's map.
            // UnregisterLogger clears the key whenever it removes the entry, which keeps the two
            // in step.
            registration = dispatcher.registrations[key];
            previousLevel = registration.MinimumLevel;
            registration.MinimumLevel = loggerMinimumLevel;
            // If this registration held the global minimum, raising its level may raise the
            // minimum, so the whole minimum is recomputed. Otherwise the level can only pull the
            // minimum down. Example: the global minimum is Debug, held by this logger; moving it
            // to Error recomputes from all registrations.
            if (dispatcher.minimumLevel == previousLevel)
            {
              // need to recompute minimum level
              dispatcher.minimumLevel = dispatcher.FindNewMinimumLog();
            }
            else if (loggerMinimumLevel < dispatcher.minimumLevel)
            {
              dispatcher.minimumLevel = loggerMinimumLevel;
            }
          }
          else
          {
            // This registration reaches the map and the caller only while the lock is held.
            // Dispose therefore cannot run against a half-built registration.
            registration = new LoggerRegistration(dispatcher, logger, loggerMinimumLevel);
            previousLevel = null;
            int newKey = dispatcher.GetNextRegistrationKey();
            dispatcher.registrations.Add(newKey, registration);
            // Bumping the version makes the dispatch thread re-snapshot the registrations before
            // it delivers its next message.
            dispatcher.registrationVersion++;
            logger.RegistrationKey = newKey;

            // determine if this registration affects the overall minimum log level
            if (loggerMinimumLevel < dispatcher.minimumLevel)
            {
              dispatcher.minimumLevel = loggerMinimumLevel;
            }
          }
        }

        // Callbacks fire only when the level actually changes. A new registration always fires,
        // because previousLevel is null. A re-registration at the same level fires nothing.
        if (loggerMinimumLevel != previousLevel)
        {
          if (previousLevel != null)
          {
            // The old level is reported as unregistered before the new one is registered, so the
            // logger sees an unregister/register pair for a level change.
            logger.OnUnregister(previousLevel.Value);
          }

          logger.OnRegister(loggerMinimumLevel);
        }

        return registration;
      }

      /// <summary>
      /// Removes an existing logger registration from the dispatcher.
      /// </summary>
      /// <param name="registration">The log registration to cancel.</param>
      public void UnregisterLogger(LoggerRegistration registration)
      {
        // remove the registration and stop dispatching if it is empty
        // calling Dispose is guaranteed to occur after RegisterLogger returns.
        NILoggerBase logger = registration.Logger;
        lock (synchronizationObject)
        {
          // The logger must still carry its key here. A Dispose that passed its compare-exchange
          // implies a matching entry exists.
          int key = logger.RegistrationKey.AssertValue();
          logger.RegistrationKey = null;
          this.registrations.Remove(key);
          this.registrationVersion++;

          // When the last logger leaves, the singleton is cleared only if it still points to this
          // instance. CompleteAdding then lets the dispatch thread drain the queue and exit. A
          // later registration creates a fresh dispatcher and queue.
          if (0 == this.registrations.Count)
          {
            // ready to shutdown the dispatcher and dispatch thread -- dispatcher can die asynchronously
            Interlocked.CompareExchange(ref instance, null, this);
            this.queue.CompleteAdding();
          }
          else if (registration.MinimumLevel == this.minimumLevel)
          {
            // need to recompute minimum level
            this.minimumLevel = this.FindNewMinimumLog();
          }
        }

        // This runs outside the lock, matching RegisterLoggerCore, so logger callbacks never
        // execute while synchronizationObject is held.
        logger.OnUnregister(registration.MinimumLevel);
      }

      /// <summary>
      /// Called to create and send a log message to all active dispatchers.
      /// </summary>
      /// <param name="logMessage">Log message to dispatch.</param>
      public void QueueMessage(NILogMessage logMessage)
      {
        try
        {
          // Messages sent after shutdown began are dropped quietly instead of throwing from the
          // bounded collection.
          if (this.queue.IsAddingCompleted)
          {
            return;
          }

          // TryAdd with no timeout returns false immediately when 1024 messages are waiting, so a
          // full queue drops the message instead of blocking the logging thread.
          this.queue.TryAdd(logMessage);

          // create the dispatcher thread lazily
          if (null == this.dispatchThread)
          {
            // The thread is created only after the first message is queued. A dispatcher that
            // never receives a message never starts a thread.
            var thread = new Thread(this.DispatchCallback)
            {
              Name = "NI Log Message dispatcher",
              IsBackground = true,
              Priority = ThreadPriority.BelowNormal
            };

            // thread started on first assignment
            var previousThread = Interlocked.CompareExchange(ref this.dispatchThread, thread, null);
            // Only the thread that won the compare-exchange starts it. Losing threads discard
            // their unstarted Thread object, so Start runs exactly once.
            if (null == previousThread)
            {
              this.dispatchThread.Start();
            }
          }
        }
        catch (InvalidOperationException)
        {
          // Log threw exception between IsAddingComplete and TryAdd.
        }
      }

      /// <summary>
      /// Acts as the dispatch thread's delegate.
      /// </summary>
      /// <remarks>
      /// Once called, this thread will die once the queue has been shutdown.
      /// </remarks>
      private void DispatchCallback()
      {
        // Starting one below the current version forces a snapshot before the first message is
        // delivered.
        int index = this.registrationVersion - 1;
        LoggerRegistration[] cachedRegistrations = null;

        // This enumeration blocks until messages arrive. It ends only after CompleteAdding has
        // been called and the queue is empty, so messages queued before shutdown are still
        // delivered.
        foreach (var logMessage in this.queue.GetConsumingEnumerable())
        {
          // check for new registrations
          if (index != this.registrationVersion)
          {
            // Taking a snapshot under the lock lets delivery iterate the array without holding the
            // lock while loggers run. Register and unregister are therefore not blocked by slow
            // loggers.
            lock (synchronizationObject)
            {
              // re-cache registrations on any current register/unregister operations
              cachedRegistrations = this.registrations.Values.ToArray();
              index = this.registrationVersion;
            }
          }

          // dispatch message to all registered loggers for appropriate log level
          foreach (var registration in cachedRegistrations)
          {
            // Each registration's current level is read at delivery time, so a level change made
            // by re-registration takes effect without a new snapshot.
            if (logMessage.Level >= registration.MinimumLevel)
            {
              // An exception thrown by a logger is caught here so it cannot end this dispatch
              // thread.
              try
              {
                registration.Logger.Log(logMessage);
              }
              catch (Exception)
              {
                // Delivery continues with the remaining loggers and messages.
              }
            }
          }
        }

        // shutdown the bounded collection
        this.queue.Dispose();
      }

      /// <summary>
      /// Returns the current registration key, guaranteed to be unique in this dispatcher.
      /// </summary>
      /// <returns>A unique key.</returns>
      private int GetNextRegistrationKey()
      {
        // Keys are reused: the counter only moves past keys that are still taken, so a freed key
        // below the counter is not handed out again, while the key at the counter is reused once
        // it is freed.
        while (this.registrations.ContainsKey(this.nextRegistrationKey))
        {
          this.nextRegistrationKey++;
        }

        return this.nextRegistrationKey;
      }

      /// <summary>
      /// Internal method to recompute the dispatcher's global minimum log level.
      /// </summary>
      /// <returns>The new minimum log level.</returns>
      private NILogMessageLevel FindNewMinimumLog()
      {
        // Aggregate with no seed throws on an empty sequence. Callers invoke this only while at
        // least one registration remains.
        return this.registrations.Values
          .Select(r => r.MinimumLevel)
          .Aggregate((left, right) => (left < right) ? left : right);
      }
    }
  }
}
