using System;
using System.Diagnostics;
using System.Globalization;
using System.Runtime.InteropServices;
using NationalInstruments.Skyline.MessageBus;

namespace NationalInstruments.Skyline.SkylineUtilities
{
    /// <summary>
    /// A helper class to make a process as a child of the monitoring service process
    ///
    /// ProcessMonitor.Instance.AddProcess(childProcess.Handle);
    /// The above command adds the child process to the parent process monitoring service.
    /// As long as the parent process is alive; this child process will be alive.
    /// If the parent process dies; all its children also die.
    /// </summary>
    public sealed class ProcessMonitor : IDisposable
    {
        /// <summary>
        /// Lazy&lt;T&gt; in its default mode builds one job per process even under concurrent first
        /// access. If the constructor throws, the same exception is rethrown on every later access.
        /// </summary>
        private static readonly Lazy<ProcessMonitor> LazySingleton = new Lazy<ProcessMonitor>(() => new ProcessMonitor());

        private IntPtr _handle;
        private bool _disposed;

        public static ProcessMonitor Instance
        {
            get
            {
                return LazySingleton.Value;
            }
        }

        private ProcessMonitor()
        {
            _handle = NativeMethods.CreateJobObject(IntPtr.Zero, null);

            // Every process assigned to the job gets these limit flags.
            var basicLimitInformation = new JOBOBJECT_BASIC_LIMIT_INFORMATION()
            {
                LimitFlags = 0x2000 | 0x0800
            };

            var extendedLimitInformation = new JOBOBJECT_EXTENDED_LIMIT_INFORMATION()
            {
                BasicLimitInformation = basicLimitInformation
            };

            // The native call needs the unmanaged size of the struct, which can differ from its
            // managed size.
            int length = Marshal.SizeOf(typeof(JOBOBJECT_EXTENDED_LIMIT_INFORMATION));
            IntPtr extendedInfoPtr = Marshal.AllocHGlobal(length);
            try
            {
                // The block was just allocated and holds no old structure, so nothing is deleted
                // first.
                Marshal.StructureToPtr(extendedLimitInformation, extendedInfoPtr, false);

                if (!NativeMethods.SetInformationJobObject(_handle, JobObjectInfoType.ExtendedLimitInformation, extendedInfoPtr, (uint)length))
                {
                    // Read the error code right after the failed call, before another call can
                    // overwrite it.
                    int lastError = Marshal.GetLastWin32Error();
                    throw new SkylineException(string.Format(CultureInfo.InvariantCulture, "Unable to set information.  Error: {0}", lastError));
                }
            }
            finally
            {
                Marshal.FreeHGlobal(extendedInfoPtr);
            }
        }

        public bool AddProcess(IntPtr processHandle)
        {
            return NativeMethods.AssignProcessToJobObject(_handle, processHandle);
        }

        public bool AddProcess(int processId)
        {
            // Process.GetProcessById throws ArgumentException if no process has this id.
            using (Process process = Process.GetProcessById(processId))
            {
                return AddProcess(process.Handle);
            }
        }

        public void Dispose()
        {
            Dispose(true);
            // Without this, the finalizer would run Dispose(false) again after an explicit
            // Dispose.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The flag makes repeat calls do nothing, so the handle is closed only once. Both the
        /// Dispose and finalizer paths close it.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                NativeMethods.CloseHandle(_handle);
                _handle = IntPtr.Zero;
                _disposed = true;
            }
        }

        // use C# destructor syntax for finalization code.
        ~ProcessMonitor()
        {
            // Simply call Dispose(false).
            Dispose(false);
        }
    }
}
