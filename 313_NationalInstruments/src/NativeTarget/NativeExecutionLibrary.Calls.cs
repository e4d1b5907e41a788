using System;
using System.Runtime.InteropServices;
using NationalInstruments.Composition;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.NativeTarget.Runtime;
using NationalInstruments.NativeTarget.Runtime.Marshaling;
using NationalInstruments.Restricted.NativeTarget.Runtime;

namespace NationalInstruments.NativeTarget
{
    /// <summary>
    /// The calls of the execution library over entry points it loads (NCGGetErrorMessage, NCGFlattenTdrData,
    /// NCGStartPanelRecording) that its callers name: the error message of a VI, a TDR's flattened data, and the start of
    /// a panel recording.
    /// </summary>
    public sealed partial class NativeExecutionLibrary
    {
        /// <summary>
        /// Gets the runtime's error message for a VI (NativeTargetDeployer reports it when a deployed VI doesn't run).
        /// </summary>
        public string GetErrorMessage(VIReference viReference)
        {
            return Utf8Marshaler.NativeToString(_getErrorMessage(viReference));
        }

        /// <summary>
        /// Copies the data at a TDR data pointer of a type into its flattened bytes.
        /// </summary>
        public byte[] FlattenTdrData(NativeDataType nativeType, IntPtr sourceTdrDataPointer)
        {
            _flattenTdrData(nativeType.TdrPointer, sourceTdrDataPointer, out var size, out var flattened).ThrowIfError("NCGFlattenTdrData");
            var bytes = new byte[size];
            if (flattened != IntPtr.Zero)
            {
                Marshal.Copy(flattened, bytes, 0, bytes.Length);
                DSDisposePointer(flattened);
            }
            return bytes;
        }

        /// <summary>
        /// Starts recording a VI's panel into a log file from a time stamp; the runtime calls <paramref name="recordComplete"/>
        /// when the recording ends. The time stamp goes to the runtime in its native 16-byte form (the fractions of a second,
        /// then the seconds), as the marshaler's timestamp copier writes it.
        /// </summary>
        public RuntimeErrorCode StartPanelRecording(
            ICompositionHost host,
            VIReference viReference,
            string logFilePath,
            PrecisionDateTime timestamp,
            string[] compiledControlNames,
            string[] controlNames,
            RecordCompleteCallback recordComplete,
            NativeMarshal marshaler)
        {
            timestamp.ToUniversalTime().ToLabViewTime(out long seconds, out ulong fractions);
            IntPtr nativeTimestamp = Marshal.AllocHGlobal(16);
            try
            {
                Marshal.WriteInt64(nativeTimestamp, (long)fractions);
                Marshal.WriteInt64(nativeTimestamp, 8, seconds);
                return _startRecording(viReference, logFilePath, nativeTimestamp, compiledControlNames, controlNames, compiledControlNames.Length, recordComplete);
            }
            catch (Exception ex)
            {
                Log.ReportError(NcgExceptions.ExceptionAcrossBoundariesErrorMessage, ex);
                throw;
            }
            finally
            {
                Marshal.FreeHGlobal(nativeTimestamp);
            }
        }
    }
}
