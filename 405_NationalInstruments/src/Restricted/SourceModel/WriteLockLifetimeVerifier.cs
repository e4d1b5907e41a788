using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Threading;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using System.Text;

namespace NationalInstruments.Restricted.SourceModel
{
    // This is not guaranteed thread-safe.
    internal sealed class WriteLockLifetimeVerifier : IDisposable
    {
        private readonly PlatformDispatcher _dispatcher;
        private readonly bool _enableVerbose;
        private static WriteLockLifetimeVerifier _instance;
        /// <summary>
        /// Prefix that marks section and nested lines in the violation report.
        /// </summary>
        private const string SectionPrefix = " ##";

        /// <summary>
        /// Enables the write lock "lifetime" violation detector, which will throw an exception if write locks
        /// are held while the dispatcher yields.
        /// </summary>
        /// <param name="dispatcher">Dispatcher.</param>
        /// <param name="enableVerbose">If true, more verbose error data will be logged when a violation is detected.
        /// Acquire stack traces will be included.</param>
        public static void Enable(PlatformDispatcher dispatcher, bool enableVerbose)
        {
            // Only one verifier may be active at a time; Enable and Disable must be called in
            // pairs.
            if (_instance != null)
            {
                throw new InvalidOperationException("Write lock violation detector is already enabled.");
            }
            _instance = new WriteLockLifetimeVerifier(dispatcher, enableVerbose);
        }

        /// <summary>
        /// Disables the write lock violation detector.
        /// </summary>
        public static void Disable()
        {
            if (_instance == null)
            {
                throw new InvalidOperationException("Write lock violation detector is not enabled.");
            }

            _instance.Dispose();
            _instance = null;
        }

        private WriteLockLifetimeVerifier(PlatformDispatcher dispatcher, bool enableVerbose)
        {
            // Turn the lock diagnostics stuff on, if needed.
            if (enableVerbose)
            {
                // Raises the shared verbose count; Dispose lowers it only when it was raised here.
                LockDiagnostics.EnableVerbose = true;
            }

            // Subscribe to the dispatcher HOOK - do NOT subscribe to the dispatcher as we need to get called
            // back BEFORE all Dispatcher frames have exited (i.e., return from Dispatcher.Run method calls.)
            // The Hook event fires too late on its own, as the dispatcher has already yielded by the time
            // the Hook event fires.
            dispatcher.Dispatcher.Hooks.OperationCompleted += OnDispatcherOperationCompleted;

            _dispatcher = dispatcher;
            _enableVerbose = enableVerbose;
        }

        public void Dispose()
        {
            if (_enableVerbose)
            {
                LockDiagnostics.EnableVerbose = false;
            }
            UnhookDispatcher();
        }

        private void UnhookDispatcher()
        {
            _dispatcher.Dispatcher.Hooks.OperationCompleted -= OnDispatcherOperationCompleted;
        }

        private void OnDispatcherOperationCompleted(object sender, DispatcherHookEventArgs e)
        {
            // Runs after every dispatcher operation; only a write lock held on this thread when an
            // operation completes counts as a violation.
            if (!SourceModelLock.CurrentThreadWriteLocks.Any())
            {
                return;
            }

            // Unhooks before throwing so the report fires once instead of on every following
            // operation.
            UnhookDispatcher();

            var builder = new StringBuilder();
            builder.AppendLine(FormattableString.Invariant(
                $"Write lock(s) held while yielding to UI thread! Count: {SourceModelLock.CurrentThreadWriteLocks.Count()}"));

            builder.AppendLine(FormattableString.Invariant(
                $"{SectionPrefix} BEGIN LIST OF ACTIVE LOCKS"));

            foreach (var lockHolder in SourceModelLock.CurrentThreadWriteLocks)
            {
                builder.AppendLine(FormattableString.Invariant(
                    $"Lock name: {((IDiagnosticLock)lockHolder).LockName}"));

                // Every listed lock is held on this thread, so its acquire history exists.
                AppendAcquireHistory(
                    LockDiagnostics.GetCurrentThreadWriteLockAcquireHistory(lockHolder),
                    builder,
                    _enableVerbose);
            }

            builder.AppendLine(FormattableString.Invariant(
                $"{SectionPrefix} END LIST OF ACTIVE LOCKS"));

            throw new InvalidOperationException(builder.ToString());
        }

        private static void AppendAcquireHistory(
            Stack<LockAcquireHistoryEntry> acquireHistory,
            StringBuilder builder, bool verbose)
        {
            // History is only pushed when requested, so this depth can be lower than the real
            // recursion count.
            var recursionDepth = acquireHistory.Count;

            if (verbose)
            {
                builder.AppendLine(FormattableString.Invariant(
                    $"{SectionPrefix} Acquire history listed below in reverse order; recursion depth: {recursionDepth}"));

                // The show must go on, no matter how many locks were acquired for this lock.
                foreach (var h in acquireHistory)
                {
                    builder.AppendLine(FormattableString.Invariant(
                        $"{SectionPrefix}{SectionPrefix} Recursion level: {recursionDepth}"));

                    builder.AppendLine(FormattableString.Invariant(
                        $"{SectionPrefix}{SectionPrefix} Stack trace at acquire time:"));

                    builder.AppendLine(FormattableString.Invariant(
                        $"{h.Stack}"));

                    recursionDepth--;
                }
            }
            else
            {
                builder.AppendLine(FormattableString.Invariant(
                    $"{SectionPrefix}{SectionPrefix} Acquire recursion depth: {recursionDepth}"));
            }
        }
    }
}
