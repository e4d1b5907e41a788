/*
 * Wraps a WPF Dispatcher as a PlatformDispatcher, translating PlatformDispatcherPriority values to
 * System.Windows.Threading priorities and forwarding calls to DispatcherExtensions. The
 * IfNecessary methods first ask CheckAccess: on the dispatcher's own thread they check isValid and
 * run the work inline, otherwise they hand it to BeginInvoke or Invoke with the given priority.
 * Each inline path installs a DispatcherSynchronizationContext for the length of the call and
 * restores the previous context afterwards. Equality, hashing and ManagedThreadId all come from
 * the wrapped Dispatcher.
 */
#region Using Directives

using System;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Threading;
using SysDispatcherPriority = System.Windows.Threading.DispatcherPriority;
using NationalInstruments.Core;

#endregion

namespace NationalInstruments.Restricted.Core
{
    internal class ConcreteDispatcher : PlatformDispatcher
    {
        /// <summary>
        /// Rejecting null here lets every other member use UnderlyingDispatcher without a null
        /// check.
        /// </summary>
        public ConcreteDispatcher(Dispatcher dispatcher)
        {
            if (dispatcher == null)
            {
                throw new ArgumentNullException("dispatcher", "Dispatcher cannot be null");
            }

            UnderlyingDispatcher = dispatcher;
        }

        public Dispatcher UnderlyingDispatcher { get; private set; }

        public override void BeginInvoke(PlatformDispatcherPriority priority, CheckAsyncOperationValid isValid, Action action, [CallerMemberName] string description = "")
        {
            DispatcherExtensions.BeginInvoke(UnderlyingDispatcher, priority.ToPlatformSpecificDispatcherPriority(),
                isValid, action, description);
        }

        public override void BeginInvokeIfNecessary(
            CheckAsyncOperationValid isValid,
            Action action,
            [CallerMemberName] string description = "")
        {
            // Normal is converted to a PlatformDispatcherPriority only so that the overload below
            // can convert it back, and the priority matters only when the action has to be
            // marshalled.
            BeginInvokeIfNecessary(SysDispatcherPriority.Normal.ToPlatformDispatcherPriority(), isValid, action, description);
        }

        public override void BeginInvokeIfNecessary(PlatformDispatcherPriority priority, CheckAsyncOperationValid isValid, Action action, [CallerMemberName] string description = "")
        {
            // On the dispatcher thread the action runs synchronously before this method returns
            // and the priority is ignored; only calls from other threads go through
            // DispatcherExtensions.BeginInvoke.
            if (UnderlyingDispatcher.CheckAccess())
            {
                // A null isValid counts as valid; when isValid returns false the action is dropped
                // with no queuing.
                if (isValid == null || isValid())
                {
                    // Temporarily set the synchronization context to a Dispatcher context
                    // because async/await operations prefer the synchronization context over the task scheduler.
                    SynchronizationContext originalSynchronizationContext =
                        SynchronizationContext.Current;
                    // The context is swapped only when
                    // AsyncHelpers.DispatcherFromSynchronizationContext returns a dispatcher;
                    // otherwise the current context is left untouched.
                    bool shouldSetDispatcherSynchronizationContext =
                        AsyncHelpers.DispatcherFromSynchronizationContext() != null;
                    try
                    {
                        if (shouldSetDispatcherSynchronizationContext)
                        {
                            // A fresh context bound to UnderlyingDispatcher means continuations of
                            // awaits started inside the action are posted to this dispatcher.
                            SynchronizationContext.SetSynchronizationContext(
                                new DispatcherSynchronizationContext(UnderlyingDispatcher));
                        }
                        action();
                    }
                    finally
                    {
                        // Restoring in finally puts the caller's context back even if the action
                        // throws; the exception still propagates to the caller.
                        if (shouldSetDispatcherSynchronizationContext)
                        {
                            SynchronizationContext.SetSynchronizationContext(originalSynchronizationContext);
                        }
                    }
                }
            }
            else
            {
                DispatcherExtensions.BeginInvoke(UnderlyingDispatcher, priority.ToPlatformSpecificDispatcherPriority(),
                    isValid,
                    action,
                    description);
            }
        }

        public override void BeginInvokeIfNecessary(AsyncTaskPriority priority, CheckAsyncOperationValid isValid, Action action, [CallerMemberName] string description = "")
        {
            // The cast keeps the numeric value returned by MapPriorityToDispatcherPriority and
            // reads it as a PlatformDispatcherPriority.
            BeginInvokeIfNecessary((PlatformDispatcherPriority)MapPriorityToDispatcherPriority(priority), isValid, action, description);
        }

        public override void InvokeIfNecessary(
            CheckAsyncOperationValid isValid,
            Action action,
            [CallerMemberName] string description = "")
        {
            DoInvokeIfNecessary(PlatformDispatcherPriority.Normal, isValid, action, description);
        }

        public override void InvokeIfNecessary(PlatformDispatcherPriority priority, Action action, [CallerMemberName] string description = "")
        {
            DoInvokeIfNecessary(priority, AsyncOperationAlwaysValid, action, description);
        }

        private void DoInvokeIfNecessary(
            PlatformDispatcherPriority priority,
            CheckAsyncOperationValid isValid,
            Action action,
            string description)
        {
            // Unlike BeginInvokeIfNecessary, the cross-thread branch goes through
            // DispatcherExtensions.Invoke instead of BeginInvoke; the inline branch and its
            // context handling are the same.
            if (UnderlyingDispatcher.CheckAccess())
            {
                if (isValid == null || isValid())
                {
                    // Temporarily set the synchronization context to a Dispatcher context
                    // because async/await operations prefer the synchronization context over the task scheduler.
                    SynchronizationContext originalSynchronizationContext =
                        SynchronizationContext.Current;
                    bool shouldSetDispatcherSynchronizationContext =
                        AsyncHelpers.DispatcherFromSynchronizationContext() != null;
                    try
                    {
                        if (shouldSetDispatcherSynchronizationContext)
                        {
                            SynchronizationContext.SetSynchronizationContext(
                                new DispatcherSynchronizationContext(UnderlyingDispatcher));
                        }
                        action();
                    }
                    finally
                    {
                        if (shouldSetDispatcherSynchronizationContext)
                        {
                            SynchronizationContext.SetSynchronizationContext(originalSynchronizationContext);
                        }
                    }
                }
            }
            else
            {
                DispatcherExtensions.Invoke(UnderlyingDispatcher, priority.ToPlatformSpecificDispatcherPriority(), isValid, action, description);
            }
        }

        public override void Invoke(Action action, [CallerMemberName] string description = "")
        {
            // The lambda always returns true, so this overload never skips the action for
            // validity, and even on the dispatcher thread the call is routed through
            // DispatcherExtensions.Invoke rather than the inline path.
            DispatcherExtensions.Invoke(UnderlyingDispatcher, SysDispatcherPriority.Normal, () => true, action, description);
        }

#pragma warning disable 618
        public override void Invoke(PlatformDispatcherPriority priority, Action action, string description = "")
        {
            DispatcherExtensions.Invoke(UnderlyingDispatcher, priority.ToPlatformSpecificDispatcherPriority(), () => true, action, description);
        }
#pragma warning restore 618

        public override object Invoke(CheckAsyncOperationValid isValid, Delegate method, params object[] args)
        {
            // There is no CheckAccess test here: the call always goes through
            // DispatcherExtensions.Invoke, which also receives isValid.
            return DispatcherExtensions.Invoke(UnderlyingDispatcher, isValid, method, args);
        }

        public override object InvokeIfNecessary(CheckAsyncOperationValid isValid, Delegate method, params object[] args)
        {
            if (UnderlyingDispatcher.CheckAccess())
            {
                // A false isValid skips the delegate and yields null, the same result as a
                // delegate that returns null, so callers cannot tell the two apart.
                if (isValid == null || isValid())
                {
                    // Temporarily set the synchronization context to a Dispatcher context
                    // because async/await operations prefer the synchronization context over the task scheduler.
                    SynchronizationContext originalSynchronizationContext =
                        SynchronizationContext.Current;
                    bool shouldSetDispatcherSynchronizationContext =
                        AsyncHelpers.DispatcherFromSynchronizationContext() != null;

                    try
                    {
                        if (shouldSetDispatcherSynchronizationContext)
                        {
                            SynchronizationContext.SetSynchronizationContext(
                                new DispatcherSynchronizationContext(UnderlyingDispatcher));
                        }
                        // DynamicInvoke binds args to the delegate's parameters at run time, and
                        // an exception thrown by the delegate reaches the caller wrapped in
                        // TargetInvocationException.
                        return method.DynamicInvoke(args);
                    }
                    finally
                    {
                        if (shouldSetDispatcherSynchronizationContext)
                        {
                            SynchronizationContext.SetSynchronizationContext(originalSynchronizationContext);
                        }
                    }
                }
                return null;
            }
            else
            {
                return DispatcherExtensions.Invoke(UnderlyingDispatcher, isValid, method, args);
            }
        }

        public override async Task InvokeAsync(
            PlatformDispatcherPriority priority,
            CheckAsyncOperationValid isValid,
            Action action,
            CancellationToken cancellationToken, [CallerMemberName] string description = "")
        {
            // Both async overloads only convert the priority and await
            // DispatcherExtensions.InvokeAsync, so cancellation and isValid handling are decided
            // there.
            await DispatcherExtensions.InvokeAsync(UnderlyingDispatcher, priority.ToPlatformSpecificDispatcherPriority(),
                isValid, action, cancellationToken, description);
        }

        public override async Task<T> InvokeAsync<T>(
            PlatformDispatcherPriority priority,
            CheckAsyncOperationValid isValid,
            Func<T> func,
            CancellationToken cancellationToken, [CallerMemberName] string description = "")
        {
            return await DispatcherExtensions.InvokeAsync(UnderlyingDispatcher, priority.ToPlatformSpecificDispatcherPriority(),
                isValid, func, cancellationToken, description);
        }

        public override void PushFrame(DispatcherFrame frame)
        {
            // This is the static Dispatcher.PushFrame, so the frame's loop runs on the calling
            // thread's dispatcher, not necessarily on UnderlyingDispatcher.
            Dispatcher.PushFrame(frame);
        }

        public override bool CheckAccess()
        {
            return UnderlyingDispatcher.CheckAccess();
        }

        public override bool Equals(object obj)
        {
            ConcreteDispatcher platformDispatcher = obj as ConcreteDispatcher;
            if (platformDispatcher == null)
            {
                return false;
            }

            // Two wrappers around the same Dispatcher are equal, which matches GetHashCode below,
            // so wrappers work as dictionary keys per dispatcher.
            return UnderlyingDispatcher == platformDispatcher.UnderlyingDispatcher;
        }

        public override int GetHashCode()
        {
            return UnderlyingDispatcher.GetHashCode();
        }

        public override int ManagedThreadId
        {
            get
            {
                // This is the ID of the thread that owns the wrapped dispatcher, the thread on
                // which CheckAccess returns true.
                return UnderlyingDispatcher.Thread.ManagedThreadId;
            }
        }
    }
}
