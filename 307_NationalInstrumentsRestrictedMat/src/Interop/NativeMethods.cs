using System;
using System.Runtime.InteropServices;

namespace NationalInstruments.Restricted.Matlab.Interop
{
    /// <summary>
    /// Defines managed interface to unmanaged ole32.dll
    /// </summary>
    static class NativeMethods
    {
        /// <summary>
        /// The CoEnableCallCancellation function registers the calling thread
        /// as being cancelable, so that COM can perform blocking call cancellation. 
        /// COM automatically registers all threads that have called CoInitialize and 
        /// that might have outgoing, blocking cross-apartment calls for call cancellation.
        /// 
        /// See: http://msdn.microsoft.com/en-us/library/windows/desktop/ms687218(v=vs.85).aspx
        /// </summary>
        [DllImport("ole32.dll", ExactSpelling = true, PreserveSig = false)]
        internal static extern void CoEnableCallCancellation(IntPtr pvReserved);
        
        /// <summary>
        /// The CoDisableCallCancellation function disables call cancellation
        /// for the current thread. COM disables call cancellation automatically
        /// when a thread uninitializes itself.
        /// 
        /// See: http://msdn.microsoft.com/en-us/library/windows/desktop/ms680984
        /// </summary>
        [DllImport("ole32.dll", ExactSpelling = true, PreserveSig = false)]
        internal static extern void CoDisableCallCancellation(IntPtr pvReserved);

        /// <summary>
        /// The CoCancelCall function cancels an outgoing COM call or all outgoing COM calls on a specified thread.
        /// 
        /// See: http://msdn.microsoft.com/en-us/library/windows/desktop/ms679686
        /// </summary>
        [DllImport("ole32.dll", ExactSpelling = true, PreserveSig = false)]
        internal static extern void CoCancelCall(uint dwThreadID, uint ulTimeout);
    }
}
