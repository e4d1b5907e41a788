/*
 * Declares two delegate shapes for asking a task which channels report a fault, and six static
 * methods in three pairs that forward power-supply, input-limits and overcurrent fault queries
 * directly to the native DAQmx library with the task handle. Within each pair, one method matches
 * each delegate signature.
 */
namespace NationalInstruments.DAQmx.Api.Internal
{
    using HANDLE = System.UIntPtr;
    using NationalInstruments.Internal.NativeUtilities;
    using NationalInstruments.Internal;
    using System;

    /// <summary>
    /// Represents a handle to a DAQmx Task object and facilitates accessor methods.
    /// </summary>
    sealed partial class DaqTask : IDisposable, IDaqTask
    {
        /// <summary>
        /// The null handle.
        /// </summary>
        public static readonly HANDLE NullHandle;

        /// <summary>
        /// Fills a caller-supplied byte buffer of the stated size with the faulted channel names;
        /// the int result is the native status code.
        /// </summary>
        private delegate int FaultChansDelegate(HANDLE taskHandle, byte[] data, UInt32 dataBufferSize);
        /// <summary>
        /// Reports through the ref argument whether any channel has this fault, leaving the return
        /// value for the status code.
        /// </summary>
        private delegate int FaultChansExistDelegate(HANDLE taskHandle, ref int data);

        private static int PowerSupplyFaultChans(HANDLE taskHandle, byte[] chansWithFault, UInt32 arraySize) => Native.DAQmxGetReadPowerSupplyFaultChans(taskHandle, chansWithFault, arraySize);

        private static int PowerSupplyFaultChansExist(HANDLE taskHandle, ref int faultsExist) => Native.DAQmxGetReadPowerSupplyFaultChansExist(taskHandle, ref faultsExist);

        private static int InputLimitsFaultChans(HANDLE taskHandle, byte[] chansWithFault, UInt32 arraySize) => Native.DAQmxGetReadInputLimitsFaultChans(taskHandle, chansWithFault, arraySize);

        private static int InputLimitsChansExist(HANDLE taskHandle, ref int faultsExist) => Native.DAQmxGetReadInputLimitsFaultChansExist(taskHandle, ref faultsExist);

        /// <summary>
        /// Forwards to the native overcurrent query, whose name lacks the Fault word used by the
        /// other two kinds.
        /// </summary>
        private static int OvercurrentFaultChans(HANDLE taskHandle, byte[] chansWithFault, UInt32 arraySize) => Native.DAQmxGetReadOvercurrentChans(taskHandle, chansWithFault, arraySize);

        private static int OvercurrentChansExist(HANDLE taskHandle, ref int faultsExist) => Native.DAQmxGetReadOvercurrentChansExist(taskHandle, ref faultsExist);
    }
}
