/*
 * Provides debug-only checks that code runs on the thread it expects. A thread marks itself as the
 * UI thread through DebugRecordCurrentThreadIsUIThread, after which DebugVerifyOnUIThread and
 * DebugVerifyOnBackgroundThread test that mark, and DebugVerify compares the current thread with a
 * captured one. Each failed check throws an InvalidOperation exception that names the caller's
 * file and member. Because of the Conditional attribute, calls to these methods are removed when
 * DEBUG is not defined.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows;
using NationalInstruments.DataInfrastructure;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Internal
{
    internal static class ThreadUtilities
    {
        public const int BackgroundThreadTimeoutMilliseconds = 10000; // 10 seconds
        
        /// <summary>
        /// Each thread has its own copy, which stays false until that same thread records itself,
        /// so no locking is needed.
        /// </summary>
        [ThreadStatic]
        private static bool _isUIThread;

        [Conditional("DEBUG")]
        public static void DebugRecordCurrentThreadIsUIThread(DependencyObject uiThreadObject) {
            _isUIThread = true;
        }

        [Conditional("DEBUG")]
        public static void DebugVerifyOnUIThread([CallerFilePath]string callerPath = null, [CallerMemberName]string callerMember = null) {
            if (!IsUIThread) {
                throw ExceptionBuilderBase.InvalidOperation(GetCallerName(callerPath, callerMember) + " not called on the UI thread");
            }
        }

        [Conditional("DEBUG")]
        public static void DebugVerifyOnBackgroundThread([CallerFilePath]string callerPath = null, [CallerMemberName]string callerMember = null) {
            // The current thread must be marked as a background thread and must not be recorded as
            // the UI thread.
            if (IsUIThread || !Thread.CurrentThread.IsBackground) {
                throw ExceptionBuilderBase.InvalidOperation(GetCallerName(callerPath, callerMember) + " called on the UI thread");
            }
        }

        private static string GetCallerName(string callerPath, string callerMember) {
            // Keeps the text from the last backslash onward, so a path ending in \Graph.cs with
            // member Render gives \Graph.cs:Render.
            return callerPath.Substring(callerPath.LastIndexOf("\\")) + ":" + callerMember;
        }

        private static bool IsUIThread {
            get { return _isUIThread; }
        }
        
        [Conditional("DEBUG")]
        public static void DebugVerify(this Thread originalThread, [CallerFilePath]string callerPath = null, [CallerMemberName]string callerMember = null) {
            // Thread uses reference equality, so this check passes only on the captured thread
            // itself, and a null originalThread always throws.
            if (!Thread.CurrentThread.Equals(originalThread)) {
                throw ExceptionBuilderBase.InvalidOperation(GetCallerName(callerPath, callerMember) + " not called on thread " + originalThread?.ManagedThreadId);
            }
        }
    }
}
