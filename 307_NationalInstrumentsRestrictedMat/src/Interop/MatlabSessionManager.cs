using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.MocCommon.SourceModel;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;
using NationalInstruments.Restricted.Matlab.Resources;

namespace NationalInstruments.Restricted.Matlab.Interop
{
    /// <summary>
    /// Shared export that lets only one caller at a time hold a MATLAB session, and keeps one MLApp
    /// instance per TestMatlabVersion.
    /// </summary>
    [Export]
    public sealed class MatlabSessionManager : IDisposable
    {
        // Having multiple MLApp objects causes a lockup, so we have to residence such an object per version
        private Dictionary<string, MLApp.DIMLApp> _mlApps = new Dictionary<string, MLApp.DIMLApp>();

        /// <summary>
        /// Holds a value only while a caller has exclusive access. The cancel loop polls it and
        /// stops once it becomes null.
        /// </summary>
        private int? _matlabThreadId;
        /// <summary>
        /// Count of 1, so a second caller blocks in BeginExclusiveAccessInternal until the current
        /// session is disposed.
        /// </summary>
        private SemaphoreSlim _exclusiveAccess = new SemaphoreSlim(1);
        /// <summary>
        /// Starts signalled. It is reset while a cancel is pending, so new callers wait for the
        /// cancel loop to finish instead of being cancelled by it.
        /// </summary>
        private ManualResetEvent _noPendingCancel = new ManualResetEvent(true);
        private Task _cancelOnExitTask;
        private bool _disposed = false;

        public static MatlabSession BeginExclusiveAccess(ICompositionHost host)
        {
            return host.GetSharedExportedValue<MatlabSessionManager>().BeginExclusiveAccessInternal(host);
        }

        public static void CancelRunningMatlabCall(ICompositionHost host)
        {
            var instance = host.GetSharedExportedValue<MatlabSessionManager>();
            // Reset before the cancel loop is scheduled, so a caller that arrives meanwhile cannot
            // take access and then have its own call cancelled.
            instance._noPendingCancel.Reset();
            host.GetSharedExportedValue<IScheduledActivityManager>().RunBackgroundActivityAsync("CancelRunningMatlabCallAsync", instance.CancelRunningMatlabCallAsync).IgnoreAwait();
        }

        internal static bool IsWaitingForMatlab(ICompositionHost host)
        {
            return host.GetSharedExportedValue<MatlabSessionManager>()._matlabThreadId.HasValue;
        }

        internal void EndExclusiveAccess()
        {
            // Cleared before the semaphore is released. Otherwise the next owner could set its id
            // and then have it wiped here, and the cancel loop could stop early.
            _matlabThreadId = null;

            //Disable cross-apartment call
            NativeMethods.CoDisableCallCancellation(IntPtr.Zero);

            //Stop the thread from being migrateable, which would allow the CLR to choose a different thread
            //to switch to for each tiny bit of work.  This causes many COM exceptions since we're stuck in
            //a Single-Threaded-Apartment
            Thread.EndThreadAffinity();

            _exclusiveAccess.Release();
        }

        private MatlabSession BeginExclusiveAccessInternal(ICompositionHost host)
        {
            //This approach is similar to LabVIEW's STARecursiveReentrantAccess
            _noPendingCancel.WaitOne();
            _exclusiveAccess.Wait();

            //Make logical thread from entirely migrateable to single threaded apartment
            //Only OS threads can be in single-threaded apartments.  The CLR would break the association on awaits.
            //This means that all MATLAB interaction must be done synchronously.

            Thread.BeginThreadAffinity();

            //Enable cross-apartment call
            NativeMethods.CoEnableCallCancellation(IntPtr.Zero);

            //Remember the ID to allow others to cancel it
            _matlabThreadId = AppDomain.GetCurrentThreadId();

            try
            {
                // Disposing the session runs EndExclusiveAccess. That must happen on this same
                // thread, because EndThreadAffinity must pair with BeginThreadAffinity on the
                // thread that called it.
                return new MatlabSession(CreateMatlabSession(host), new DisposeAction(EndExclusiveAccess));
            }
            catch (MatlabInteropException)
            {
                // Undo the affinity and release the semaphore before rethrowing, so a failed open
                // does not leave the lock held.
                EndExclusiveAccess();
                throw;
            }        
        }

        private MLApp.DIMLApp CreateMatlabSession(ICompositionHost host)
        {
            // An empty TestMatlabVersion is the key for the default ProgID.
            var app = _mlApps.ContainsKey(TestMatlabVersion) ? _mlApps[TestMatlabVersion] : null;
            if (app != null)
            {
                //Test for out-of-process crash
                try
                {
                    // Cheap command used as a liveness probe. A SystemException means the
                    // out-of-process server is gone, and a new instance is created below.
                    app.Execute("ver");
                }
                catch (SystemException)
                {
                    app = null;
                }
            }

            if (app == null)
            {
                // For example, version "9.5" gives "Matlab.Application.9.5", and an empty version
                // gives "Matlab.Application".
                var type = Type.GetTypeFromProgID(String.IsNullOrEmpty(TestMatlabVersion) ? "Matlab.Application" : "Matlab.Application." + TestMatlabVersion);
                if (type == null)
                {
                    throw new MatlabInteropException(LocalizedStrings.MatlabInteropException_ProgIDInvalid);
                }
                try
                {
                    app = (MLApp.DIMLApp)Activator.CreateInstance(type);
                    // The path is embedded in a single-quoted MATLAB literal, so quotes are
                    // doubled. For example, C:\a'b becomes addpath('C:\a''b');
                    string cmd = "addpath('" + GetMFilesPath().Replace("'", "''") + "');";
                    app.Execute(cmd);
                }
                catch (SystemException ex)
                {
                    throw new MatlabInteropException(LocalizedStrings.MatlabInteropException_FailedToOpen, ex);
                }
            }

            _mlApps[TestMatlabVersion] = app;

            // Started once per manager, on the first session creation, and then kept running until
            // the host cancels its token.
            if (_cancelOnExitTask == null)
            {
                var shm = host.GetSharedExportedValue<IScheduledActivityManager>();
                _cancelOnExitTask = shm.RunActivityAsync(ActivityResourceAffinities.ThreadConsumingBackground, AsyncTaskPriorityHelpers.WorkerNormalOrInheritedPriority, 
                    "CancelMatlabCallOnLabVIEWExitAsync", PlatformDispatcher.AsyncOperationAlwaysValid, CancelMatlabCallOnLabVIEWExitAsync);
            }

            return app;
        }

        private string GetMFilesPath()
        {
            var assemblyLocation = Assembly.GetExecutingAssembly().Location;
            // Resolves to <assembly folder>\Win64\mfiles.
            return  NationalInstruments.Core.IO.LongPath.Combine(NationalInstruments.Core.IO.LongPath.GetDirectoryName(assemblyLocation), "Win64", "mfiles");
        }

        private async Task CancelRunningMatlabCallAsync()
        {
            try
            {
                // Keeps requesting cancellation every 50 ms until the holder ends exclusive
                // access.
                int? threadId;
                while ((threadId = _matlabThreadId) != null)
                {
                    try
                    {
                        NativeMethods.CoCancelCall((uint)threadId, 0);
                    }
                    catch (COMException ex) when (ex.HResult == -2147417826 /*Client Thread or Server Thread Did Not Setup For Cancelation*/)
                    {
                        /* Rationale for catch-and-ignore the HResult:
                         * It's a transient state between when the actual COM call from LV threadpool into MATLAB
                         * assigns the thread the flag to allow cancellation, and MATLAB actually recognizing these arbitrary
                         * point inside of this C code.
                         * We need to suspend execution of this call for 50ms anyways since there is no race-free way to tell when
                         * MATLAB picks up on the change.
                         * We want to use the HResult to differentiatiate this error from things like failed RPC attempts since
                         * most other COM errors are systemic and would result in an infinite loop here, polling the cancel flag and
                         * consistently failing.
                         */
                    }
                    //The signalling mechanism does not allow us to check whether LabVIEW's async task was cancelled, whether 
                    //the AutoResetEvent was tripped in the CancelMatlabCallOnLabVIEWExitAsync subtask or whether we are 
                    //told to cancel from the main LV loop.  
                    //THererefore, we must always poll since there is no way to resolve the race and knowing when MATLAB picks up the flag.
                    await Task.Delay(50);
                }
            }
            finally
            {
                // Always re-signalled, even if the loop throws, so callers blocked in
                // BeginExclusiveAccessInternal can proceed.
                _noPendingCancel.Set();
            }
        }

        /// <summary>
        /// Blocks until the host cancels the token, then cancels any running MATLAB call.
        /// </summary>
        private Task CancelMatlabCallOnLabVIEWExitAsync(CancellationToken token)
        {
            //Reduce the rate-of-incidence of hanging forever in the async activity manager by offloading
            //the thread we're holding onto to a separate thread.
            token.WaitHandle.WaitOne();
            // Reset first so no new caller starts a call while the exit cancel runs.
            _noPendingCancel.Reset();
            return CancelRunningMatlabCallAsync();
        }

        internal string TestMatlabVersion { get; set; } = String.Empty;

        /// <summary>
        /// A second call does nothing.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                if (disposing)
                {
                    if (_cancelOnExitTask?.IsCompleted == true) _cancelOnExitTask.Dispose();
                    _exclusiveAccess.Dispose();
                    _noPendingCancel.Dispose();
                    _mlApps.Clear();
                }

                _disposed = true;
            }
        }

        public void Dispose()
        {
            Dispose(true);
        }
    }
}
