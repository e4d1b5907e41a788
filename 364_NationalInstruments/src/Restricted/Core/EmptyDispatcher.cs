using System;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Threading;
using NationalInstruments.Core;

namespace NationalInstruments.Restricted.Core
{
    /// <summary>
    /// An empty dispatcher used if there is no UI in the system.
    /// </summary>
    internal class EmptyDispatcher : PlatformDispatcher
    {
        /// <summary>
        /// The constructor is private and there is one static instance, which matches Equals
        /// treating all instances as equal.
        /// </summary>
        private static readonly EmptyDispatcher _singletonInstance = new EmptyDispatcher();

        /// <summary>
        /// Provides access to the one instance of this class. This instance can
        /// be freely shared by multiple threads.
        /// </summary>
        public static EmptyDispatcher Instance => _singletonInstance;

        private EmptyDispatcher()
        {
        }

        private static System.Exception CreateEmptyDispatcherException()
        {
            return new InvalidOperationException("Cannot invoke methods on the empty dispatcher.");
        }

        /// <summary>
        /// Begins to execute an action with the specified priority and operation description.
        /// </summary>
        /// <param name="priority">Priority by which to schedule the operation.</param>
        /// <param name="isValid">Delegate that determines if the operation becomes noop/redundant in the context of arriving updates.</param>
        /// <param name="action">Delegate to execute.</param>
        /// <param name="description">Optional description for the operation (e.g., "Synchronize FPProperties write").</param>
        public override void BeginInvoke(NationalInstruments.Core.PlatformDispatcherPriority priority, CheckAsyncOperationValid isValid, Action action, [CallerMemberName] string description = "")
        {
            // Queued async work has nowhere to run without a UI thread, so this overload fails
            // instead of running inline.
            throw CreateEmptyDispatcherException();
        }

        /// <summary>
        /// Executes an delegate on the UI thread with the specified priority and operation description if necessary, but first checks if this is the UI thread.
        /// </summary>
        /// <param name="isValid">Delegate that determines if the operation becomes noop/redundant in the context of arriving updates.</param>
        /// <param name="action">Delegate to execute that requires UI thread access.</param>
        /// <param name="description">Optional description for the operation.</param>
        public override void BeginInvokeIfNecessary(CheckAsyncOperationValid isValid, Action action, [CallerMemberName] string description = "")
        {
            // CheckAccess is always true, so the "if necessary" overloads always run inline on the
            // caller and ignore isValid.
            action();
        }

        /// <summary>
        /// Executes an delegate on the UI thread with the specified priority and operation description if necessary, but first checks if this is the UI thread.
        /// </summary>
        /// <param name="priority">Priority by which to schedule the operation.</param>
        /// <param name="isValid">Delegate that determines if the operation becomes noop/redundant in the context of arriving updates.</param>
        /// <param name="action">Delegate to execute that requires UI thread access.</param>
        /// <param name="description">Optional description for the operation.</param>
        public override void BeginInvokeIfNecessary(NationalInstruments.Core.PlatformDispatcherPriority priority, CheckAsyncOperationValid isValid, Action action, [CallerMemberName] string description = "")
        {
            action();
        }

        /// <summary>
        /// Executes an delegate on the UI thread with the specified priority and operation description if necessary, but first checks if this is the UI thread.
        /// </summary>
        /// <param name="priority">Priority by which to schedule the operation.</param>
        /// <param name="isValid">Delegate that determines if the operation becomes noop/redundant in the context of arriving updates.</param>
        /// <param name="action">Delegate to execute that requires UI thread access.</param>
        /// <param name="description">Optional description for the operation.</param>
        public override void BeginInvokeIfNecessary(AsyncTaskPriority priority, CheckAsyncOperationValid isValid, Action action, [CallerMemberName] string description = "")
        {
            action();
        }
        /// <summary>
        /// Executes an action on the UI thread if not being executed on the UI thread, otherwise does nothing.
        /// </summary>
        /// <param name="isValid">Delegate that determines if the operation becomes noop/redundant in the context of arriving updates.</param>
        /// <param name="action">Delegate to execute that requires UI thread access.</param>
        /// <param name="description">Optional description for the operation (e.g., "Synchronize FPProperties write").</param>
        public override void InvokeIfNecessary(CheckAsyncOperationValid isValid, Action action, [CallerMemberName] string description = "")
        {
            action();
        }

        /// <summary>
        /// Executes an action on the UI thread if not being executed on the UI thread, otherwise does nothing.
        /// </summary>
        /// <param name="priority">Priority by which to schedule the operation.</param>
        /// <param name="action">Delegate to execute that requires UI thread access.</param>
        /// <param name="description">Optional description for the operation (e.g., "Synchronize FPProperties write").</param>
        public override void InvokeIfNecessary(NationalInstruments.Core.PlatformDispatcherPriority priority, Action action, [CallerMemberName] string description = "")
        {
            action();
        }

        /// <summary>
        /// Executes an action on the UI thread.
        /// </summary>
        /// <param name="action">Delegate to execute that requires UI thread access.</param>
        /// <param name="description">Optional description for the operation (e.g., "Synchronize FPProperties write").</param>
        public override void Invoke(Action action, [CallerMemberName] string description = "")
        {
            action();
        }

        /// <summary>
        /// Executes an action on the UI thread.
        /// </summary>
        /// <param name="priority">Priority by which to schedule the operation.</param>
        /// <param name="action">Delegate to execute that requires UI thread access.</param>
        /// <param name="description">Optional description for the operation (e.g., "Synchronize FPProperties write").</param>
        public override void Invoke(NationalInstruments.Core.PlatformDispatcherPriority priority, Action action, string description = "")
        {
            // Like the Invoke overload without a priority, this one runs inline.
            action();
        }

        /// <summary>
        /// Executes a method on the UI thread.
        /// </summary>
        /// <param name="isValid">Delegate that determines if the operation becomes noop/redundant in the context of arriving updates.</param>
        /// <param name="method">Delegate to execute that requires UI thread access.</param>
        /// <param name="args">The parameters to pass to the dispatched method.</param>
        /// <returns>The method's return value.</returns>
        public override object Invoke(CheckAsyncOperationValid isValid, Delegate method, params object[] args)
        {
            // isValid is ignored, so the method always runs synchronously.
            return DynamicInvokeHelper(method, args);
        }

        /// <summary>
        /// Executes a method on the UI thread if not being executed on the UI thread, otherwise does nothing and returns null.
        /// </summary>
        /// <param name="isValid">Delegate that determines if the operation becomes noop/redundant in the context of arriving updates.</param>
        /// <param name="method">Delegate to execute that requires UI thread access.</param>
        /// <param name="args">The parameters to pass to the dispatched method.</param>
        /// <returns>The method's return value.</returns>
        public override object InvokeIfNecessary(CheckAsyncOperationValid isValid, Delegate method, params object[] args)
        {
            return DynamicInvokeHelper(method, args);
        }

        private static object DynamicInvokeHelper(Delegate method, object[] args)
        {
            // To get around a bug in Invoke() with an empty array for the parameter
            if (args == null || args.Length == 0)
            {
                // A null or empty args array becomes an empty array, so both reach DynamicInvoke
                // in the same way.
                return method.DynamicInvoke(Array.Empty<object>());
            }

            return method.DynamicInvoke(args);
        }

        /// <summary>
        /// Asynchronously executes an action with the specified priority on the UI thread.
        /// </summary>
        /// <param name="priority">Priority with which to execute the action.</param>
        /// <param name="isValid">Delegate that determines if the operation becomes noop/redundant in the context of arriving updates.</param>
        /// <param name="action">Delegate to execute.</param>
        /// <param name="cancellationToken">Observes to cancel the operation before it starts.</param>
        /// <param name="description">Optional description for the operation (e.g., "Synchronize FPProperties write").</param>
        /// <returns>The task corresponding to the operation.</returns>
        public override Task InvokeAsync(NationalInstruments.Core.PlatformDispatcherPriority priority, CheckAsyncOperationValid isValid, Action action, CancellationToken cancellationToken, [CallerMemberName] string description = "")
        {
            // The action runs synchronously before returning. The cancellation token is not
            // checked, and exceptions propagate to the caller and are not placed on the task.
            action();

            return AsyncHelpers.CompletedTask;
        }

        /// <summary>
        /// Asynchronously executes a func with the specified priority on the UI thread.
        /// </summary>
        /// <typeparam name="T">The return type of func.</typeparam>
        /// <param name="priority">Priority with which to execute the func.</param>
        /// <param name="isValid">Delegate that determines if the operation becomes noop/redundant in the context of arriving updates.</param>
        /// <param name="func">Delegate to execute.</param>
        /// <param name="cancellationToken">Observes to cancel the operation before it starts.</param>
        /// <param name="description">Optional description for the operation (e.g., "Synchronize FPProperties write").</param>
        /// <returns>The task corresponding to the operation.</returns>
        public override Task<T> InvokeAsync<T>(NationalInstruments.Core.PlatformDispatcherPriority priority, CheckAsyncOperationValid isValid, Func<T> func, CancellationToken cancellationToken, [CallerMemberName] string description = "")
        {
            // An exception from func is thrown to the caller and is not stored in the returned
            // task.
            return Task.FromResult(func());
        }

        /// <summary>
        /// Pushes a frame into the dispatcher
        /// </summary>
        /// <param name="frame">The frame to push</param>
        public override void PushFrame(DispatcherFrame frame)
        {
        }

        /// <summary>
        /// Determines whether the calling thread has access to this object.
        /// </summary>
        /// <returns>True if the calling thread has access; otherwise false.</returns>
        public override bool CheckAccess()
        {
            // Every thread counts as the dispatcher thread, so callers never marshal calls.
            return true;
        }

        /// <summary>
        /// Determines whether the specified object is a <see cref="EmptyDispatcher"/>.
        /// </summary>
        /// <param name="other">The object to compare tothe current <see cref="EmptyDispatcher"/>.</param>
        /// <returns>True if the specified object is a <see cref="EmptyDispatcher"/>; otherwise, false.</returns>
        public override bool Equals(object other)
        {
            return other is EmptyDispatcher;
        }

        /// <summary>
        /// Gets the <see cref="EmptyDispatcher"/> hash code.
        /// </summary>
        /// <returns>Hashcode</returns>
        public override int GetHashCode()
        {
            return typeof(EmptyDispatcher).GetHashCode();
        }

        /// <summary>
        /// No real thread owns this dispatcher; zero is never the id of a managed thread.
        /// </summary>
        public override int ManagedThreadId => 0;
    }
}
