using System;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Threading;
using NationalInstruments.Restricted.Core;
using DispatcherPriority = System.Windows.Threading.DispatcherPriority;

namespace NationalInstruments.Core
{
    /// <summary>
    /// Provides a platform independent API into a thread message loop and its associated queue.
    /// This is a thread affinity API and thus can only be acquired by a given thread at a given time.
    /// During execution a `PlatformDispatcher` instance has either has no affinity (if `Dispatcher`
    /// returns `null`) or it has an affinity to a specific thread of execution. When an instance does
    /// have an affinity it can be queried by the current thread to see if it is associated with the thread of
    /// execution.
    /// </summary>
    public abstract class PlatformDispatcher
    {
        /// <summary>
        /// An empty instance.
        /// This should be use in places where you would normally pass a <c>null</c> value.
        /// It will make call along non-critical paths transparently succeed instead of causing a NRE.
        /// Calls along critical paths will still cause a warning log.
        /// </summary>
        public static readonly PlatformDispatcher EmptyDispatcher = NationalInstruments.Restricted.Core.EmptyDispatcher.Instance;
        /// <summary>
        /// One lock guards both the handler list and the hook into the WPF dispatcher, so
        /// subscribing and unsubscribing stay consistent with each other.
        /// </summary>
        private readonly object _eventLock = new object();

        /// <summary>
        /// Enqueue some work for asynchronous execution
        /// </summary>
        /// <param name="priority">Priority of work, this determines what should happen before and after</param>
        /// <param name="isValid">A delegate to determine if this work should still be scheduled when it gets called</param>
        /// <param name="action">The action to execute</param>
        /// <param name="description">A name describing the work, used for instrumentation.</param>
        public abstract void BeginInvoke(
            PlatformDispatcherPriority priority,
            CheckAsyncOperationValid isValid,
            Action action,
            [CallerMemberName] string description = "");

        /// <summary>
        /// Enqueue some work for asynchronous execution with low level cancellation support.
        /// </summary>
        /// <remarks>Cancelling will not execute the work, but will try and cancel early if possible, otherwise it will no-op. Use this when you are scheduling work that is somehow involved with system shutdown.</remarks>
        /// <param name="priority">Priority of work, this determines what should happen before and after</param>
        /// <param name="isValid">A delegate to determine if this work should still be scheduled when it gets called</param>
        /// <param name="action">The action to execute</param>
        /// <param name="cancellationToken">Cancellation Token</param>
        /// <param name="description">A name describing the work, used for instrumentation.</param>
        public abstract Task InvokeAsync(
            PlatformDispatcherPriority priority,
            CheckAsyncOperationValid isValid,
            Action action,
            CancellationToken cancellationToken,
            [CallerMemberName] string description = "");

        /// <summary>
        /// Enqueue some work for asynchronous execution with low level cancellation support.
        /// </summary>
        /// <remarks>Cancelling will not execute the work, but will try and cancel early if possible, otherwise it will no-op. Use this when you are scheduling work that is somehow involved with system shutdown.</remarks>
        /// <param name="priority">Priority of work, this determines what should happen before and after</param>
        /// <param name="isValid">A delegate to determine if this work should still be scheduled when it gets called, null defaults to always true</param>
        /// <param name="func">The function to execute</param>
        /// <param name="cancellationToken">Cancellation Token</param>
        /// <param name="description">A name describing the work, used for instrumentation.</param>
        /// <typeparam name="T">The type of the object to return</typeparam>
        /// <returns>Returns a task that will be completed when the code is executed. The task will have the result of the action that was executed.</returns>
        public abstract Task<T> InvokeAsync<T>(
            PlatformDispatcherPriority priority,
            CheckAsyncOperationValid isValid,
            Func<T> func,
            CancellationToken cancellationToken,
            [CallerMemberName] string description = "");

        /// <summary>
        /// Execute some work synchronously
        /// </summary>
        /// <remarks>If the calling thread is the message loop thread this will cause the message loop to be executed reentrantly. If the `PlatformDispatcher` is running in the context of a managed host we will _not_ reenter the message loop.</remarks>
        /// <param name="action">The action to execute</param>
        public abstract void Invoke(
            Action action,
            [CallerMemberName] string description = "");

        /// <summary>
        /// Execute some work synchronously with a prioirty level
        /// </summary>
        /// <remarks>If the calling thread is the message loop thread this will cause the message loop to be executed reentrantly. If the `PlatformDispatcher` is running in the context of a managed host we will _not_ reenter the message loop.</remarks>
        /// <param name="priority">The Priority to invoke the action with</param>
        /// <param name="action">The action to execute</param>
        /// <param name="description">A name describing the work, used for instrumentation.</param>
        public abstract void Invoke(
            PlatformDispatcherPriority priority,
            Action action,
            [CallerMemberName] string description = "");

        /// <summary>
        /// Helper method that always reports the work as valid.
        /// </summary>
        /// <remarks>Defaults to always performing the work</remarks>
        public static bool AsyncOperationAlwaysValid() => true;

        /// <summary>
        /// Enqueue some work for asynchronous execution
        /// </summary>
        /// <param name="isValid">A delegate to determine if this work should still be scheduled when it gets called</param>
        /// <param name="action">The action to execute</param>
        /// <param name="description">A name describing the work, used for instrumentation.</param>
        public void BeginInvoke(CheckAsyncOperationValid isValid, Action action,
            [CallerMemberName] string description = "")
        {
            BeginInvoke(PlatformDispatcherPriority.Normal, isValid, action, description);
        }

        /// <summary>
        /// Enqueue some work for asynchronous execution
        /// </summary>
        /// <param name="priority">Priority of work, this determines what should happen before and after</param>
        /// <param name="isValid">A delegate to determine if this work should still be scheduled when it gets called. Null always evaluates to true.</param>
        /// <param name="action">The action to execute</param>
        /// <param name="description">A name describing the work, used for instrumentation.</param>
        public Task InvokeAsync(AsyncTaskPriority priority, CheckAsyncOperationValid isValid, Action action, CancellationToken cancellationToken,
           [CallerMemberName] string description = "")
        {
            return InvokeAsync((PlatformDispatcherPriority)MapPriorityToDispatcherPriority(priority), isValid, action,
                cancellationToken, description);
        }

        /// <summary>
        /// Enqueue some work for asynchronous execution
        /// </summary>
        /// <param name="priority">Priority of work, this determines what should happen before and after</param>
        /// <param name="isValid">A delegate to determine if this work should still be scheduled when it gets called. Null always evaluates to true.</param>
        /// <param name="func">The function to execute</param>
        /// <param name="description">A name describing the work, used for instrumentation.</param>
        public Task<T> InvokeAsync<T>(AsyncTaskPriority priority, CheckAsyncOperationValid isValid, Func<T> func, CancellationToken cancellationToken,
            [CallerMemberName] string description = "")
        {
            return InvokeAsync((PlatformDispatcherPriority)MapPriorityToDispatcherPriority(priority), isValid, func,
                cancellationToken, description);
        }

        /// <summary>
        /// Enqueue some work for asynchronous execution
        /// </summary>
        /// <param name="priority">Priority of work, this determines what should happen before and after</param>
        /// <param name="isValid">A delegate to determine if this work should still be scheduled when it gets called</param>
        /// <param name="action">The action to execute</param>
        /// <param name="description">A name describing the work, used for instrumentation.</param>
        public void BeginInvoke(AsyncTaskPriority priority, CheckAsyncOperationValid isValid, Action action,
            [CallerMemberName] string description = "")
        {
            BeginInvoke((PlatformDispatcherPriority)MapPriorityToDispatcherPriority(priority), isValid, action, description);
        }

        /// <summary>
        /// Enqueue some work for asynchronous execution, if the calling thread is the same as the queueHandle's thread abandon the enqueue and just execute.
        /// </summary>
        /// <param name="isValid">A delegate to determine if this work should still be executed, null defaults to true</param>
        /// <param name="action">The action to execute</param>
        /// <param name="description">A name describing the work, used for instrumentation.</param>
        public abstract void BeginInvokeIfNecessary(
            CheckAsyncOperationValid isValid,
            Action action,
            [CallerMemberName] string description = "");

        /// <summary>
        /// Enqueue some work for asynchronous execution, if the calling thread is the same as the queueHandle's thread abandon the enqueue and just execute.
        /// </summary>
        /// <param name="priority">Priority of work, this determines what should happen before and after if the work is deffered.</param>
        /// <param name="isValid">A delegate to determine if this work should still be executed, null defaults to true</param>
        /// <param name="action">The action to execute</param>
        /// <param name="description">A name describing the work, used for instrumentation.</param>
        public abstract void BeginInvokeIfNecessary(
            PlatformDispatcherPriority priority,
            CheckAsyncOperationValid isValid,
            Action action,
            [CallerMemberName] string description = "");

        /// <summary>
        /// Enqueue some work for asynchronous execution, if the calling thread is the same as the queueHandle's thread abandon the enqueue and just execute.
        /// </summary>
        /// <param name="priority">Priority of work, this determines what should happen before and after if the work is deffered.</param>
        /// <param name="isValid">A delegate to determine if this work should still be executed, null defaults to true</param>
        /// <param name="action">The action to execute</param>
        /// <param name="description">A name describing the work, used for instrumentation.</param>
        public abstract void BeginInvokeIfNecessary(
            AsyncTaskPriority priority,
            CheckAsyncOperationValid isValid,
            Action action,
            [CallerMemberName] string description = "");

        /// <summary>
        /// Execute some work synchronously, if the calling thread is the same as the `PlatformDispatcher` thread abandon the enqueue and just execute.
        /// </summary>
        /// <param name="isValid">A delegate to determine if this work should still be scheduled when it gets called, null defaults to true</param>
        /// <param name="action">The action to execute</param>
        public abstract void InvokeIfNecessary(CheckAsyncOperationValid isValid, Action action,
            [CallerMemberName] string description = "");

        /// <summary>
        /// Execute a delegate synchronously, if the calling thread is the same as the `PlatformDispatcher` thread abandon the enqueue and just execute.
        /// </summary>
        /// <param name="isValid">A delegate to determine if this work should still be executed</param>
        /// <param name="method">The delegate to invoke</param>
        /// <param name="args">The delegate arguments</param>
        /// <returns>The result of the delegate</returns>
        public abstract object InvokeIfNecessary(CheckAsyncOperationValid isValid, Delegate method, params object[] args);

        /// <summary>
        /// Execute some work synchronously with a given priority, if the calling thread is the same as the `PlatformDispatcher` thread abandon the enqueue and just execute.
        /// </summary>
        /// <param name="priority">The priority to invoke with if the work is enqueued.</param>
        /// <param name="action">The action to execute</param>
        public abstract void InvokeIfNecessary(
            PlatformDispatcherPriority priority,
            Action action,
            [CallerMemberName] string description = "");

        /// <summary>
        /// Determine if the current thread the owner of the `PlatformDispatcher`.
        /// </summary>
        public abstract bool CheckAccess();

        /// <summary>
        /// Returns the cached managed thread id that was computed during inital construction.
        /// </summary>
        public abstract int ManagedThreadId { get; }

        /// <summary>
        /// Gets a value indicating whether this instance is empty
        /// </summary>
        public bool IsEmptyDispatcher => this == EmptyDispatcher;

        /// <summary>
        /// Execute a delegate synchronously.
        /// </summary>
        /// <param name="method">The method info to invoke</param>
        /// <param name="args">The method arguments</param>
        public void Invoke(Delegate method, params object[] args)
        {
            // The lambda accepts every call, the same as AsyncOperationAlwaysValid.
            Invoke(() => true, method, args);
        }

        /// <summary>
        /// Execute a delegate synchronously.
        /// </summary>
        /// <param name="isValid">A delegate to determine if this work should still be scheduled when it gets called</param>
        /// <param name="method">The method info to invoke</param>
        /// <param name="args">The method arguments</param>
        public abstract object Invoke(CheckAsyncOperationValid isValid, Delegate method, params object[] args);

        /// <summary>
        /// Enter a message loop
        /// </summary>
        /// <param name="frame">The `DispatcherFrame` that specifies the exit code of the loop</param>
        public abstract void PushFrame(DispatcherFrame frame);

        /// <summary>
        /// Used to override equality
        /// </summary>
        /// <param name="obj">The object to compare against</param>
        /// <returns>Returns true if equal</returns>
        public override bool Equals(object obj)
        {
            // Equality is by reference, but GetHashCode uses the thread id; equal objects still
            // give equal hashes, while different wrappers on one thread only collide.
            return base.Equals(obj);
        }

        /// <summary>
        /// Used to override hash code
        /// </summary>
        /// <returns>Returns the ManagedThreadId</returns>
        public override int GetHashCode()
        {
            return ManagedThreadId;
        }

        /// <summary>
        /// Used to determine if this `PlatformDispatcher` instance represents the same or different threads.
        /// </summary>
        public static bool operator ==(PlatformDispatcher dispatcher, PlatformDispatcher dispatcher2)
        {
            // The static object.Equals handles nulls on either side before it calls the virtual
            // Equals.
            return Equals(dispatcher, dispatcher2);
        }

        /// <summary>
        /// Used to determine if this `PlatformDispatcher` instance represents the same or different threads.
        /// </summary>
        public static bool operator !=(PlatformDispatcher dispatcher, PlatformDispatcher dispatcher2)
        {
            // Comparisons such as this == EmptyDispatcher go through these operators, and so
            // through reference equality.
            return !(dispatcher == dispatcher2);
        }

        private EventHandler<PlatformDispatcherUnhandledExceptionEventArgs> _unhandledException;

        /// <summary>
        /// Raised when work executed on the dispatcher throws an unhandled exception.
        /// </summary>
        public event EventHandler<PlatformDispatcherUnhandledExceptionEventArgs> UnhandledException
        {
            add
            {
                lock (_eventLock)
                {
                    // The WPF event gets one subscription, made when the first handler is added;
                    // later handlers only join the local list.
                    if (Dispatcher != null && _unhandledException == null)
                    {
                        Dispatcher.UnhandledException += OnDispatcherUnhandledException;
                    }

                    _unhandledException += value;
                }
            }

            remove
            {
                lock (_eventLock)
                {
                    _unhandledException -= value;

                    // The WPF subscription is dropped when the last handler is removed, so an idle
                    // wrapper leaves no handler on the WPF dispatcher.
                    if (Dispatcher != null && _unhandledException == null)
                    {
                        Dispatcher.UnhandledException -= OnDispatcherUnhandledException;
                    }
                }
            }
        }

        /// <summary>
        /// Called when work executed on the dispatcher throws an unhandled exception.
        /// Should provide the chance for the next owner to handle this.
        /// </summary>
        /// <param name="sender">The current dispatcher</param>
        /// <param name="args">The arguments for the exception.</param>
        protected virtual void OnUnhandledException(object sender, PlatformDispatcherUnhandledExceptionEventArgs args)
        {
            // Handlers run while the lock is held, so a handler that subscribes or unsubscribes on
            // another thread blocks until they finish.
            lock (_eventLock)
            {
                if (_unhandledException != null)
                {
                    _unhandledException(sender, args);
                }
            }
        }

        private void OnDispatcherUnhandledException(object sender, DispatcherUnhandledExceptionEventArgs e)
        {
            // The event args and sender carry this wrapper rather than the WPF dispatcher, so
            // handlers see the platform type.
            var args = new PlatformDispatcherUnhandledExceptionEventArgs(this, e.Exception);

            // Let concrete instances handle the event.
            OnUnhandledException(this, args);

            // If concrete instance handled it too, let the WPF code know as well.
            if (args.Handled)
            {
                // WPF is only told the exception is handled when some handler set Handled;
                // otherwise its default handling goes on.
                e.Handled = true;
            }
        }

        /// <summary>
        /// Gets the actual WPF based dispatcher if one is available. May return null if there is no
        /// actual WPF dispatcher being used.
        /// </summary>
        /// <remarks>
        /// Only exists to help trasition NationalInstruments.Core to ND3+. No NationalInstruments.Core specific code should depend on this.
        /// </remarks>
        public Dispatcher Dispatcher =>
            (this as ConcreteDispatcher)?.UnderlyingDispatcher;

        /// <summary>
        /// volatile so the unlocked check in Create sees a value published by another thread.
        /// </summary>
        private static volatile Dispatcher _theRealDispatcher;
        private static readonly object _theRealDispatcherLock = new object();
        private static PlatformDispatcher _theRealDispatcherWrapper;
        private static Func<PlatformDispatcher> _getUIDispatcher;
        /// <summary>
        /// One instance per thread; a static initializer would run only for the first thread, so
        /// the field is assigned lazily.
        /// </summary>
        [ThreadStatic]
        private static PlatformDispatcher _currentThreadDispatcher;

        /// <summary>
        /// The current `PlatformDispatcher`. This will be lazily initialized if no other `PlatformDispatcher` has claimed the thread yet.
        /// </summary>
        public static PlatformDispatcher Current
        {
            get
            {
                if (_currentThreadDispatcher == null)
                {
                    // Dispatcher.CurrentDispatcher creates a WPF dispatcher for the calling thread
                    // if it has none, so reading Current can give a worker thread a dispatcher.
                    _currentThreadDispatcher = new ConcreteDispatcher(System.Windows.Threading.Dispatcher.CurrentDispatcher);
                }

                return _currentThreadDispatcher;
            }
        }

        /// <summary>
        /// The UI thread dispatcher. This is THE main thread for applications. Never use this as a default
        /// value.
        /// </summary>
        public static PlatformDispatcher UIDispatcher
        {
            get
            {
                // Double-checked locking; once the delegate is set, later reads need no lock.
                if (_getUIDispatcher == null)
                {
                    lock (_theRealDispatcherLock)
                    {
                        if (_getUIDispatcher == null)
                        {
                            if (Application.Current != null)
                            {
                                var dispatcher = new ConcreteDispatcher(Application.Current.Dispatcher);
                                // The wrapper is captured once, so every later call returns the
                                // same instance, which works with reference equality.
                                _getUIDispatcher = () => dispatcher;
                            }
                            else if (GlobalTestingState.UIDispatcherForTests != null)
                            {
                                Log.Assert(2977729863u, GlobalTestingState.IsInTestCode, "Should only have test dispatcher during tests");
                                // The test property is read on every call, so tests can swap the
                                // dispatcher after the first access.
                                _getUIDispatcher = () => GlobalTestingState.UIDispatcherForTests;
                            }
                            else
                            {
                                // Nothing is cached on failure, so a later call can succeed once
                                // an Application exists.
                                throw new InvalidOperationException("Failed to acquire UIDispatcher from Application or testing state.");
                            }
                        }
                    }
                }

                return _getUIDispatcher();
            }
        }

        /// <summary>
        /// Creates a dispatcher from a given WPF dispatcher suitable for use in NationalInstruments.Core.
        /// </summary>
        /// <remarks>
        /// The wrapper created for the first WPF dispatcher is kept and returned again whenever that same
        /// WPF dispatcher is passed in. Other WPF dispatchers get a new wrapper each time.
        ///
        /// If given a null WPF dispatcher, this will return EmptyDispatcher.
        /// </remarks>
        /// <param name="dispatcher">The WPF Dispatcher.</param>
        /// <returns>A PlatformDispatcher suitable for use in the ND3 platform.</returns>
        public static PlatformDispatcher Create(System.Windows.Threading.Dispatcher dispatcher)
        {
            if (dispatcher == null)
            {
                return EmptyDispatcher;
            }

            // Only the first non-null WPF dispatcher passed here is remembered; it is never
            // replaced later.
            if (_theRealDispatcher == null)
            {
                lock (_theRealDispatcherLock)
                {
                    if (_theRealDispatcher == null)
                    {
                        // The wrapper is assigned before the volatile field, so a thread that sees
                        // _theRealDispatcher set also sees the wrapper.
                        _theRealDispatcherWrapper = new ConcreteDispatcher(dispatcher);
                        _theRealDispatcher = dispatcher;
                    }
                }
            }

            if (_theRealDispatcher == dispatcher)
            {
                return _theRealDispatcherWrapper;
            }

            // A new wrapper each time means two calls for the same non-first dispatcher compare as
            // unequal with ==.
            return new ConcreteDispatcher(dispatcher);
        }

        /// <summary>
        /// Maps `AsyncTaskPriority` to the WPF DispatcherPriority.
        /// </summary>
        internal static DispatcherPriority MapPriorityToDispatcherPriority(AsyncTaskPriority priority)
        {
            switch (priority)
            {
                case AsyncTaskPriority.Priority9:
                    return DispatcherPriority.Send;
                // Unknown enum values fall through to Normal, the same result as Priority8.
                default:
                case AsyncTaskPriority.Priority8:
                    return DispatcherPriority.Normal;
                case AsyncTaskPriority.Priority7:
                    return DispatcherPriority.DataBind;
                case AsyncTaskPriority.Priority6:
                    return DispatcherPriority.Render;
                case AsyncTaskPriority.Priority5:
                    return DispatcherPriority.Loaded;
                case AsyncTaskPriority.Priority4:
                    return DispatcherPriority.Input;
                case AsyncTaskPriority.Priority3:
                    return DispatcherPriority.Background;
                case AsyncTaskPriority.Priority2:
                    return DispatcherPriority.ContextIdle;
                case AsyncTaskPriority.Priority1:
                    return DispatcherPriority.ApplicationIdle;
                case AsyncTaskPriority.Priority0:
                    return DispatcherPriority.SystemIdle;
            }
        }

        /// <summary>
        /// Converts a PlatformDispatcher to a WPF one.
        /// </summary>
        public static implicit operator Dispatcher(PlatformDispatcher dispatcher)
        {
            // Throws NullReferenceException when the argument is null; gives null for wrappers
            // that are not ConcreteDispatcher.
            return dispatcher.Dispatcher;
        }

        /// <summary>
        /// Converts a WPF Dispatcher to a PlatformDispatcher.
        /// </summary>
        public static implicit operator PlatformDispatcher(System.Windows.Threading.Dispatcher dispatcher)
        {
            // A null WPF dispatcher converts to EmptyDispatcher, not null.
            return Create(dispatcher);
        }
    }
}
