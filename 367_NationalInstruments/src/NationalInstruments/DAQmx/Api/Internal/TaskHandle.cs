/*
 * Wraps a native DAQmx task handle so that release clears the task; a zero handle is invalid and
 * is never released.
 */
using System;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using Microsoft.Win32.SafeHandles;

namespace NationalInstruments.DAQmx.Api.Internal
{
    sealed class TaskHandle : SafeHandle
    {
        public TaskHandle() : base(IntPtr.Zero, true)
        {
        }

        public override bool IsInvalid
        {
            get { return handle == IntPtr.Zero; }
        }

        [ReliabilityContract(Consistency.WillNotCorruptState, Cer.MayFail)]
        protected sealed override bool ReleaseHandle()
        {
            // Any non-negative status counts as success, matching the failure rule in IsFailed.
            return (RawNative.DAQmxClearTask(handle) >= 0);
        }
    }
}
