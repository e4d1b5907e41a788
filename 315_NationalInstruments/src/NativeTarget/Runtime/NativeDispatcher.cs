using System;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Threading;

#pragma warning disable 618
using NationalInstruments.Core;
using NationalInstruments.Restricted.NativeTarget.Runtime;

namespace NationalInstruments.NativeTarget.Runtime
{
    /// <summary>
    /// Class to provide the native dispatcher functionality
    /// </summary>
    public sealed class NativeDispatcher : PlatformDispatcher
    {
        /// <summary>
        /// Every call is forwarded to this inner dispatcher; this class only adds exception
        /// wrapping.
        /// </summary>
        private readonly PlatformDispatcher _dispatcher;

        /// <summary>
        /// Constructs a new instance of <see cref="NativeDispatcher"/>.
        /// </summary>
        /// <param name="dispatcher">The dispatcher that will actually be used for the invokes.</param>
        public NativeDispatcher(PlatformDispatcher dispatcher)
        {
            _dispatcher = dispatcher;
        }

        /// <summary>
        /// Specifies the method to execute as a delegate on another UI thread. Execution is asynchronous.
        /// Exceptions that occur while running the action after the invoke call are logged.
        /// </summary>
        public void BeginInvokeLogMgErr(string nativeMethod, CheckAsyncOperationValid isValid, Func<RuntimeErrorCode> func)
        {
            // The native error code is turned into an exception inside the queued work, so a
            // failure reaches the wrapper's logging path rather than the caller.
            BeginInvoke(isValid, () => MgErrExtensions.ThrowIfError(func(), nativeMethod));
        }

        /// <summary>
        /// Specifies the method to execute as a delegate on another UI thread. Execution is asynchronous.
        /// This method will defer execution until all prior DispatcherPriority.Input + 1 messages are finished.
        /// Exceptions that occur while running the action AFTER the invoke call are logged.
        /// </summary>
        public void BeginInvokeIfNecessaryLogMgErr(string nativeMethod, CheckAsyncOperationValid isValid, Func<RuntimeErrorCode> func)
        {
            BeginInvokeIfNecessary(isValid, () => MgErrExtensions.ThrowIfError(func(), nativeMethod));
        }

        /// <summary>
        /// Gets the ID of the managed (CLR) thread for the calling thread.
        /// </summary>
        public override int ManagedThreadId
        {
            get
            {
                // Reports the thread of the inner dispatcher, since that is the thread that really
                // runs the work.
                return _dispatcher.ManagedThreadId;
            }
        }

        /// <summary>
        /// Executes the action asynchronously at the specified priority. This method wraps the
        /// action in another method. Before the action is executed, the call stack associated with calling the BeginInvoke
        /// is saved. This project is built as a native DLL in override build environments, and when an exception is thrown,
        /// the native stack trace are from Dispatcher.Invoke calls that are not helpful. To provide meaningful and correct
        /// trace, the wrapper saves the stack of the calling thread along with the exception.
        /// </summary>
        public override void BeginInvoke(PlatformDispatcherPriority priority, CheckAsyncOperationValid isValid, Action action, [CallerMemberName] string description = "")
        {
            // The caller's stack is captured now, before queuing, because once the action runs
            // asynchronously the caller's frames are gone.
            var wrapper = new Wrapper(action, Environment.StackTrace);
            // No rethrow follows: the caller has already moved on, so the wrapper logs a failure
            // instead of surfacing it.
            _dispatcher.BeginInvoke(priority, isValid, wrapper.Invoke, description);
        }

        /// <summary>
        /// Invokes the action asynchronously at the specified priority. This overload provides a way to know
        /// when the action is completed. This method wraps the action in another method so that an exception
        /// thrown by the action is rethrown to the caller as a <see cref="NativeDispatcherException"/>.
        /// </summary>
        public override async Task InvokeAsync(PlatformDispatcherPriority priority, CheckAsyncOperationValid isValid, Action action, CancellationToken cancellationToken, [CallerMemberName] string description = "")
        {
            // No outer stack trace is captured; the failure is rethrown to the awaiting caller,
            // whose own stack is still meaningful.
            var wrapper = new Wrapper(action);
            await _dispatcher.InvokeAsync(priority, isValid, wrapper.Invoke, cancellationToken, description);
            // The rethrow happens on the awaiting side, so the exception surfaces from the await
            // and not on the UI thread.
            wrapper.RethrowIfNecessary();
        }

        /// <summary>
        /// Invokes the function asynchronously at the specified priority. This overload provides a way to know
        /// when the function is completed. This method wraps the function in another method so that an exception
        /// thrown by the function is rethrown to the caller as a <see cref="NativeDispatcherException"/>.
        /// </summary>
        public override async Task<T> InvokeAsync<T>(PlatformDispatcherPriority priority, CheckAsyncOperationValid isValid, Func<T> func, CancellationToken cancellationToken, [CallerMemberName] string description = "")
        {
            var wrapper = new ResultWrapper<T>(func);
            await _dispatcher.InvokeAsync(priority, isValid, wrapper.Invoke, cancellationToken, description);
            // Rethrow comes before reading Result, so a failed func never yields a default value
            // to the caller.
            wrapper.RethrowIfNecessary();
            return wrapper.Result;
        }

        /// <summary>
        /// Executes the action on the UI thread. This method wraps the action in another method so that
        /// an exception thrown by the action is rethrown to the caller as a <see cref="NativeDispatcherException"/>.
        /// </summary>
        public override void Invoke(Action action, [CallerMemberName] string description = "")
        {
            var wrapper = new Wrapper(action);
            // The inner Invoke only returns after the wrapper has run, so the check on the next
            // line sees any captured exception.
            _dispatcher.Invoke(wrapper.Invoke, description);
            wrapper.RethrowIfNecessary();
        }

        /// <summary>
        /// Executes the specified action at the specified priority. This method wraps the action in another
        /// method so that an exception thrown by the action is rethrown to the caller as a
        /// <see cref="NativeDispatcherException"/>.
        /// </summary>
        public override void Invoke(PlatformDispatcherPriority priority, Action action, [CallerMemberName] string description = "")
        {
            var wrapper = new Wrapper(action);
            _dispatcher.Invoke(priority, wrapper.Invoke, description);
            wrapper.RethrowIfNecessary();
        }

        /// <summary>
        /// Executes the specified method with the specified arguments on the UI thread. This method wraps the
        /// call in another method so that an exception thrown by it is rethrown to the caller as a
        /// <see cref="NativeDispatcherException"/>.
        /// </summary>
        public override object Invoke(CheckAsyncOperationValid isValid, Delegate method, params object[] args)
        {
            // DynamicInvoke wraps exceptions from the target in TargetInvocationException, and
            // that is then wrapped again as the inner exception.
            var wrapper = new ResultWrapper<object>(() => method.DynamicInvoke(args));
            _dispatcher.Invoke(isValid, wrapper.Invoke);
            wrapper.RethrowIfNecessary();
            return wrapper.Result;
        }

        /// <summary>
        /// Specifies the method to execute as a delegate on another UI thread. Execution is asynchronous.
        /// This method will defer execution until all prior DispatcherPriority.Normal messages are finished.
        /// This method wraps the action in another method. Before the action is executed, the call stack
        /// associated with calling the BeginInvokeIfNecessary is saved. This project is built as a native DLL in
        /// override build environments, and when an exception is thrown,
        /// the native stack trace are from Dispatcher.Invoke calls that are not helpful. To provide meaningful and correct
        /// trace, the wrapper saves the stack of the calling thread along with the exception.
        /// </summary>
        public override void BeginInvokeIfNecessary(CheckAsyncOperationValid isValid, Action action, [CallerMemberName] string description = "")
        {
            // Work may run later, after this call has returned, so the stack is captured for
            // logging in the same way as BeginInvoke.
            var wrapper = new Wrapper(action, Environment.StackTrace);
            _dispatcher.BeginInvokeIfNecessary(isValid, wrapper.Invoke, description);
        }

        /// <summary>
        /// Specifies the method to execute as a delegate on another UI thread with specified priority.
        /// Execution is asynchronous.
        /// This method wraps the action in another method. Before the action is executed, the call
        /// stack associated with calling the BeginInvoke is saved. This project is built as a native DLL in override
        /// build environments, and when an exception is thrown,
        /// the native stack trace are from Dispatcher.Invoke calls that are not helpful. To provide meaningful and correct
        /// trace, the wrapper saves the stack of the calling thread along with the exception.
        /// </summary>
        public override void BeginInvokeIfNecessary(PlatformDispatcherPriority priority, CheckAsyncOperationValid isValid, Action action, [CallerMemberName] string description = "")
        {
            var wrapper = new Wrapper(action, Environment.StackTrace);
            _dispatcher.BeginInvokeIfNecessary(priority, isValid, wrapper.Invoke, description);
        }

        /// <summary>
        /// Specifies the method to execute as a delegate on another UI thread with specified priority.
        /// Execution is asynchronous.
        /// This method wraps the action in another method. Before the action is executed, the call
        /// stack associated with calling the BeginInvoke is saved. This project is built as a native DLL in override
        /// build environments, and when an exception is thrown,
        /// the native stack trace are from Dispatcher.Invoke calls that are not helpful. To provide meaningful and correct
        /// trace, the wrapper saves the stack of the calling thread along with the exception.
        /// </summary>
        public override void BeginInvokeIfNecessary(AsyncTaskPriority priority, CheckAsyncOperationValid isValid, Action action, [CallerMemberName] string description = "")
        {
            var wrapper = new Wrapper(action, Environment.StackTrace);
            _dispatcher.BeginInvokeIfNecessary(priority, isValid, wrapper.Invoke, description);
        }

        /// <summary>
        /// Specifies the method to execute as a delegate on another UI thread. Execution is synchronous.
        /// This method wraps the action in another method so that an exception thrown by the action is
        /// rethrown to the caller as a <see cref="NativeDispatcherException"/>.
        /// </summary>
        public override void InvokeIfNecessary(CheckAsyncOperationValid isValid, Action action, [CallerMemberName] string description = "")
        {
            var wrapper = new Wrapper(action);
            _dispatcher.InvokeIfNecessary(isValid, wrapper.Invoke, description);
            wrapper.RethrowIfNecessary();
        }

        /// <summary>
        /// Executes the specified method with the specified arguments if executed on a thread
        /// other than the one the Dispatcher is associated with. This method wraps the call in another
        /// method so that an exception thrown by it is rethrown to the caller as a
        /// <see cref="NativeDispatcherException"/>.
        /// </summary>
        public override object InvokeIfNecessary(CheckAsyncOperationValid isValid, Delegate method, params object[] args)
        {
            var wrapper = new ResultWrapper<object>(() => method.DynamicInvoke(args));
            // The description is fixed here because this overload has no CallerMemberName
            // parameter.
            _dispatcher.InvokeIfNecessary(isValid, wrapper.Invoke, "InvokeIfNecessary");
            wrapper.RethrowIfNecessary();
            return wrapper.Result;
        }

        /// <summary>
        /// Executes the specified method if executed on a
        /// thread other than the one the Dispatcher is associated with. This called with
        /// the specified priority. This method wraps the action in another method so that an exception
        /// thrown by the action is rethrown to the caller as a <see cref="NativeDispatcherException"/>.
        /// </summary>
        public override void InvokeIfNecessary(PlatformDispatcherPriority priority, Action action, [CallerMemberName] string description = "")
        {
            var wrapper = new Wrapper(action);
            _dispatcher.InvokeIfNecessary(priority, wrapper.Invoke, description);
            wrapper.RethrowIfNecessary();
        }

        /// <summary>
        /// Determines whether the calling thread has access to this Dispatcher.
        /// </summary>
        public override bool CheckAccess()
        {
            return _dispatcher.CheckAccess();
        }

        /// <summary>
        /// Creates a nested message loop.
        /// </summary>
        public override void PushFrame(DispatcherFrame frame)
        {
            _dispatcher.PushFrame(frame);
        }

        /// <summary>
        /// Runs an action while capturing any exception it throws. Given an outer stack, the
        /// exception is logged when caught, for fire-and-forget use; without one, it is kept for
        /// RethrowIfNecessary.
        /// </summary>
        private class Wrapper
        {
            private readonly Action _action;
            private readonly string _outerStackTrace;
            /// <summary>
            /// Holds the failure from the last Invoke; it is never cleared, so each wrapper is
            /// meant for a single call.
            /// </summary>
            private Exception _wrappedException;

            public Wrapper(Action action)
            {
                _action = action;
            }

            public Wrapper(Action action, string outerStackTrace)
            {
                _action = action;
                _outerStackTrace = outerStackTrace;
            }

            public void Invoke()
            {
                try
                {
                    _action();
                }
                catch (Exception exception)
                {
                    // Only asynchronous callers pass an outer stack. With no one to rethrow to,
                    // logging is the only way the error is seen.
                    if (_outerStackTrace is not null)
                    {
                        _wrappedException = new NativeDispatcherException(_outerStackTrace, exception);
                        Log.ReportError(3364694511u, _wrappedException, NcgExceptions.ExceptionAcrossBoundariesErrorMessage);
                    }
                    else
                    {
                        _wrappedException = new NativeDispatcherException(exception);
                    }
                }
            }

            /// <summary>
            /// Throwing the stored exception keeps the inner exception intact, and the reported
            /// stack comes from NativeDispatcherException.StackTrace.
            /// </summary>
            public void RethrowIfNecessary()
            {
                if (_wrappedException is not null)
                {
                    throw _wrappedException;
                }
            }
        }

        /// <summary>
        /// Same capture-and-rethrow scheme as Wrapper, without logging; Result keeps its default
        /// value when func throws.
        /// </summary>
        private class ResultWrapper<T>
        {
            private readonly Func<T> _func;
            private Exception _wrappedException;
            public T Result { get; private set; }

            public ResultWrapper(Func<T> func)
            {
                _func = func;
            }

            public void Invoke()
            {
                try
                {
                    Result = _func();
                }
                catch (Exception exception)
                {
                    _wrappedException = new NativeDispatcherException(exception);
                }
            }

            public void RethrowIfNecessary()
            {
                if (_wrappedException is not null)
                {
                    throw _wrappedException;
                }
            }
        }
    }
}
